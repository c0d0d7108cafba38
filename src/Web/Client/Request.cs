/*
 * Holds every outgoing field of a gateway request as string pairs in one NameValueCollection and
 * serializes them to a URL query string. Wire field names come from the private VariableName enum
 * through the internal static key strings, which subclasses and the enumeration classes use as
 * keys. Typed properties read through Lookup and write through the indexer, which drops a key when
 * given null or empty, while Set and Remove create or edit the collection on demand. ToQueryString
 * builds the query from whatever is stored at call time, and Dispose empties the collection.
 */
using System;
using System.Text;
using System.Collections.Specialized;
using System.Web;


using Soltera.Data;


namespace Soltera.Web.Client
{
	public abstract class Request : IDisposable
	{
		/// <summary>
		/// Each member's name, via ToString, is the exact parameter name sent on the wire, so
		/// renaming a member changes the request; order and numeric values don't matter. Some keys
		/// differ from their field names, e.g. PIN_BLOCK is "pin" and CVV_RESPONSE is
		/// "cvv2_response".
		/// </summary>
		private enum VariableName
		{
			account_id,
			api_accesskey,
			tender_type,
			transaction_type,
			reissue,
			transaction_amount,
			group,
			token_id,
			transaction_description,
			custom_id,
			custom_data,
			card_number,
			card_expiration,
			card_verification,
			card_tracks,
			cashier,
			bank_account_number,
			bank_routing_number,
			check_number,
			first_name,
			last_name,
			street_address1,
			street_address2,
			city,
			state,
			zip,
			country,
			ach_account_type,
			authorization_code,
			pin,
			ksn,
			ebt_type,
			ebt_voucher,
			disable_avs,
			disable_cvv,
			disable_fraudfirewall,
			verification_rule,
			ach_sec_code,
			ach_opcode,
			phone,
			email,
			send_customer_receipt,
			send_merchant_receipt,
			ip_address,
			transaction_id,
			response_format,
			original_transaction_id,
			transaction_timestamp,
			card_brand,
			last4,
			authorization_message,
			avs_response,
			cvv2_response,
			error,
			error_code,
			error_message,
			keyed,
			swiped,
			transaction_approved,
			allow_partial,
			request_amount,
			level2_tax,
			level2_zip,
			level2_order_id,
			level2_merchant_reference,
			restaurant_server_id,
			restaurant_gratuity,
			currency,
			installment_number,
			installment_count,
			payment_type,
			action,
			found,
			recurring_payment_amount,
			recurring_payments_remaining,
			recurring_schedule,
			start_date,
			reference_date,
			label,
			recurring_id,
			status,
			recurring_schedule_description,
			next_recurring_payment_date,
			action_date,
			end_date,
			transaction_date,
			report_type,
			trace_id,
			name,
			amount,
			amount_min,
			amount_max,
			batch_detail
		}

		/// <summary>
		/// Computed once when the type is initialized; these strings are the keys used in Details
		/// and by every subclass property.
		/// </summary>
		internal static readonly string ACCOUNT_ID = VariableName.account_id.ToString();
		internal static readonly string API_ACCESS_KEY = VariableName.api_accesskey.ToString();
		internal static readonly string CUSTOM_ID = VariableName.custom_id.ToString();
		internal static readonly string CUSTOM_DATA = VariableName.custom_data.ToString();

		internal static readonly string ERROR = VariableName.error.ToString();
		internal static readonly string ERROR_CODE = VariableName.error_code.ToString();
		internal static readonly string ERROR_MESSAGE = VariableName.error_message.ToString();

		internal static readonly string TENDER_TYPE = VariableName.tender_type.ToString();
		internal static readonly string TRANSACTION_ID = VariableName.transaction_id.ToString();
		internal static readonly string ORIGINAL_TRANSACTION_ID = VariableName.original_transaction_id.ToString();
		internal static readonly string TRANSACTION_AMOUNT = VariableName.transaction_amount.ToString();
        internal static readonly string REISSUE = VariableName.reissue.ToString();
		internal static readonly string GROUP = VariableName.group.ToString();
		internal static readonly string TOKEN_ID = VariableName.token_id.ToString();
		internal static readonly string TRANSACTION_DESCRIPTION = VariableName.transaction_description.ToString();
		internal static readonly string TRANSACTION_TIMESTAMP = VariableName.transaction_timestamp.ToString();
		internal static readonly string TRANSACTION_TYPE = VariableName.transaction_type.ToString();

		internal static readonly string FIRST_NAME = VariableName.first_name.ToString();
		internal static readonly string LAST_NAME = VariableName.last_name.ToString();
		internal static readonly string PHONE = VariableName.phone.ToString();
		internal static readonly string EMAIL = VariableName.email.ToString();
		internal static readonly string CASHIER = VariableName.cashier.ToString();

		internal static readonly string STREET_ADDRESS_1 = VariableName.street_address1.ToString();
		internal static readonly string STREET_ADDRESS_2 = VariableName.street_address2.ToString();
		internal static readonly string CITY = VariableName.city.ToString();
		internal static readonly string STATE = VariableName.state.ToString();
		internal static readonly string ZIP = VariableName.zip.ToString();
		internal static readonly string COUNTRY = VariableName.country.ToString();

        internal static readonly string FOUND = VariableName.found.ToString();

		internal static readonly string BANK_ACCOUNT_NUMBER = VariableName.bank_account_number.ToString();
		internal static readonly string BANK_ROUTING_NUMBER = VariableName.bank_routing_number.ToString();
		internal static readonly string CHECK_NUMBER = VariableName.check_number.ToString();
		internal static readonly string ACH_SEC_CODE = VariableName.ach_sec_code.ToString();
		internal static readonly string ACH_OPCODE = VariableName.ach_opcode.ToString();
		internal static readonly string ACH_ACCOUNT_TYPE = VariableName.ach_account_type.ToString();

        internal static readonly string CARD_NUMBER = VariableName.card_number.ToString();
        internal static readonly string CARD_EXPIRATION = VariableName.card_expiration.ToString();
		internal static readonly string CARD_VERIFICATION = VariableName.card_verification.ToString();
		internal static readonly string CARD_BRAND = VariableName.card_brand.ToString();
		internal static readonly string LAST_4 = VariableName.last4.ToString();
        internal static readonly string CARD_TRACKS = VariableName.card_tracks.ToString();
        internal static readonly string PIN_BLOCK = VariableName.pin.ToString();
        internal static readonly string KEY_SERIAL_NUMBER = VariableName.ksn.ToString();

		internal static readonly string EBT_TYPE = VariableName.ebt_type.ToString();
		internal static readonly string EBT_VOUCHER = VariableName.ebt_voucher.ToString();

		internal static readonly string DISABLE_AVS = VariableName.disable_avs.ToString();
		internal static readonly string DISABLE_CVV = VariableName.disable_cvv.ToString();
		internal static readonly string DISABLE_FRAUD_FIREWALL = VariableName.disable_fraudfirewall.ToString();

		internal static readonly string AUTHORIZATION_CODE = VariableName.authorization_code.ToString();
		internal static readonly string AUTHORIZATION_MESSAGE = VariableName.authorization_message.ToString();

		internal static readonly string AVS_RESPONSE = VariableName.avs_response.ToString();
		internal static readonly string CVV_RESPONSE = VariableName.cvv2_response.ToString();
		internal static readonly string IS_KEYED = VariableName.keyed.ToString();
		internal static readonly string IS_SWIPED = VariableName.swiped.ToString();
		internal static readonly string IS_APPROVED = VariableName.transaction_approved.ToString();

		internal static readonly string IP_ADDRESS = VariableName.ip_address.ToString();

		internal static readonly string ACTION = VariableName.action.ToString();
		internal static readonly string STATUS = VariableName.status.ToString();

		internal static readonly string ALLOW_PARTIAL = VariableName.allow_partial.ToString();
		internal static readonly string REQUEST_AMOUNT = VariableName.request_amount.ToString();

		internal static readonly string LEVEL2_TAX = VariableName.level2_tax.ToString();
		internal static readonly string LEVEL2_ZIP = VariableName.level2_zip.ToString();
		internal static readonly string LEVEL2_ORDER_ID = VariableName.level2_order_id.ToString();
		internal static readonly string LEVEL2_MERCHANT_REFERENCE = VariableName.level2_merchant_reference.ToString();

		internal static readonly string RESTAURANT_SERVER_ID = VariableName.restaurant_server_id.ToString();
		internal static readonly string RESTAURANT_GRATUITY = VariableName.restaurant_gratuity.ToString();

		internal static readonly string CURRENCY = VariableName.currency.ToString();

		internal static readonly string SEND_CUSTOMER_RECEIPT = VariableName.send_customer_receipt.ToString();
		internal static readonly string SEND_MERCHANT_RECEIPT = VariableName.send_merchant_receipt.ToString();

		internal static readonly string INSTALLMENT_NUMBER = VariableName.installment_number.ToString();
		internal static readonly string INSTALLMENT_COUNT = VariableName.installment_count.ToString();

		internal static readonly string PAYMENT_TYPE = VariableName.payment_type.ToString();

		internal static readonly string RECURRING_PAYMENT_AMOUNT = VariableName.recurring_payment_amount.ToString();
		internal static readonly string RECURRING_PAYMENTS_REMAINING = VariableName.recurring_payments_remaining.ToString();
		internal static readonly string RECURRING_SCHEDULE = VariableName.recurring_schedule.ToString();
		internal static readonly string RECURRING_SCHEDULE_DESCRIPTION = VariableName.recurring_schedule_description.ToString();
		internal static readonly string START_DATE = VariableName.start_date.ToString();
		internal static readonly string REFERENCE_DATE = VariableName.reference_date.ToString();
		internal static readonly string END_DATE = VariableName.end_date.ToString();
		internal static readonly string LABEL = VariableName.label.ToString();
		internal static readonly string NEXT_RECURRING_PAYMENT_DATE = VariableName.next_recurring_payment_date.ToString();
		internal static readonly string RECURRING_ID = VariableName.recurring_id.ToString();

		internal static readonly string REPORT_TYPE = VariableName.report_type.ToString();
		internal static readonly string ACTION_DATE = VariableName.action_date.ToString();
		internal static readonly string TRANSACTION_DATE = VariableName.transaction_date.ToString();
		internal static readonly string RESPONSE_FORMAT = VariableName.response_format.ToString();
		internal static readonly string TRACE_ID = VariableName.trace_id.ToString();
		internal static readonly string NAME = VariableName.name.ToString();
		internal static readonly string AMOUNT = VariableName.amount.ToString();
		internal static readonly string AMOUNT_MIN = VariableName.amount_min.ToString();
		internal static readonly string AMOUNT_MAX = VariableName.amount_max.ToString();
		internal static readonly string BATCH_DETAIL = VariableName.batch_detail.ToString();

		public Request() { }

		/// <summary>
		/// Copies the account credentials into Details under account_id and api_accesskey; a null
		/// account throws NullReferenceException before anything is stored.
		/// </summary>
		public Request(SolteraAccount account)
		{

            if (account == null)
				throw new NullReferenceException("account");
			
			this.AccountID = account.AccountID;
			this.AccessKey = account.AccessKey;
        }

		/// <summary>
		/// Copies only the stored field pairs into a new collection, so later edits to either
		/// request don't affect the other; values held in fields outside Details aren't copied.
		/// </summary>
		internal Request(Request toCopyFrom)
		{
			if (toCopyFrom.Details != null)
				Details = new NameValueCollection(toCopyFrom.Details);
		}

        public string AccountID
        {
            get
            {
                return this.Lookup(ACCOUNT_ID);
            }
            // The setter is internal, so callers outside the assembly can supply credentials only
            // through the account constructor.
            internal set
            {
                this[ACCOUNT_ID] = value;
            }
        }

        public string AccessKey
        {
            get
            {
                return this.Lookup(API_ACCESS_KEY);
            }
            internal set
            {
                this[API_ACCESS_KEY] = value;
            }
        }

		public string CustomID
		{
			get
			{
				return this.Lookup(CUSTOM_ID);
			}
			set
			{
				this[CUSTOM_ID] = value;
			}
		}

		public string CustomData
		{
			get
			{
				return this.Lookup(CUSTOM_DATA);
			}
			set
			{
				this[CUSTOM_DATA] = value;
			}
		}

		/// <summary>
		/// Central write path: a null or empty value removes the key rather than storing it, so
		/// clearing a property through here leaves no empty "key=" in the query.
		/// </summary>
		internal string this[string key]
		{
			get
			{
				return Lookup(key);
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					Remove(key);
				}
				else
				{
					Set(key, value);
				}
			}
		}

		/// <summary>
		/// Created lazily on the first Set; it stays null for a fresh request until then, which
		/// Lookup, Remove and ToQueryString all handle.
		/// </summary>
		private NameValueCollection Details { get; set; }

		/// <summary>
		/// Returns null when nothing has been stored yet or the key is absent; a key stored with a
		/// null value also reads back as null.
		/// </summary>
		internal virtual string Lookup(string key)
		{
			string value = null;
			if (Details != null)
				value = Details[key];
			return value;
		}

		/// <summary>
		/// Merges pairs into this request. With no existing collection it copies all pairs, empty
		/// values included; otherwise it overwrites only keys whose value is non-empty, so an empty
		/// incoming value never clears an existing one.
		/// </summary>
		internal void Set(NameValueCollection keyValuePairs)
		{
			if (Details == null)
			{
				Details = new NameValueCollection(keyValuePairs);
			}
			else
			{
				for (int i = 0; i < keyValuePairs.Count; ++i)
				{
					string key = keyValuePairs.GetKey(i);
					// Get(key) returns all values for that key joined with commas, so a
					// multi-valued incoming key is stored as one string.
					string value = keyValuePairs.Get(key);
					if (!string.IsNullOrEmpty(value))
					{
						Set(key, value);
					}
				}
			}
		}

		/// <summary>
		/// Ignores a null or empty key. Replaces any existing values for the key, and unlike the
		/// indexer stores a null value as-is, keeping the key present so ToQueryString emits it as
		/// "key=".
		/// </summary>
		internal void Set(string key, string value)
		{
			if (string.IsNullOrEmpty(key))
			{
				return;
			}

			if (Details == null)
			{
				Details = new NameValueCollection();
			}
			Details.Set(key, value);
		}

		/// <summary>
		/// Does nothing when nothing has been stored; removing an absent key also does nothing.
		/// </summary>
		internal void Remove(string key)
		{
			if (Details == null)
			{
				return;
			}
			Details.Remove(key);
		}

		/// <summary>
		/// The parameterless overloads delegate to the ref overloads, so subclasses override only
		/// the ref versions to add checks; the base versions accept everything and clear the
		/// message.
		/// </summary>
		public virtual bool IsValid()
		{
			string errMsg = null;
			return IsValid(ref errMsg);
		}
		public virtual bool IsValid(ref string errorMessage)
		{
			errorMessage = null;
			return true;
		}

		public virtual bool IsSupported(ref string errorMessage)
		{
			errorMessage = null;
			return true;
		}

		public virtual bool IsSupported()
		{
			string errorMessage = null;
			return IsSupported(ref errorMessage);
		}

		/// <summary>
		/// Prepends the shared access query only when the request carries neither account_id nor
		/// api_accesskey. E.g. accessQuery "a=1" and fields "b=2" give "a=1&amp;b=2"; with no
		/// fields the result is "a=1&amp;" because the null query concatenates as empty.
		/// </summary>
		internal virtual string ToQueryString(string accessQuery)
		{
			var query = this.ToQueryString();
			if (String.IsNullOrEmpty(AccountID) && String.IsNullOrEmpty(AccessKey))
				query = accessQuery + "&" + query;
			return query;
		}

		/// <summary>
		/// Returns null when nothing is stored. Keys are written raw and values URL-encoded, with
		/// '&amp;' after each pair and the final '&amp;' cut off: {account_id=12, custom_data="a
		/// b"} becomes "account_id=12&amp;custom_data=a+b". Pairs follow the collection's insertion
		/// order.
		/// </summary>
		internal virtual string ToQueryString()
		{
			string queryStr = null;

			StringBuilder sb = null;
			if (Details != null)
			{
				if (Details.Count > 0)
				{
					sb = new StringBuilder();
					foreach (string key in this.Details.AllKeys)
					{
						sb.Append(key);
						sb.Append('=');
						// Indexing by key returns comma-joined values if a key holds several, and
						// a null value encodes to nothing, producing "key=".
						sb.Append(HttpUtility.UrlEncode(this.Details[key]));
						sb.Append('&');
					}
					queryStr = sb.ToString(0, sb.Length - 1);
				}
			}
			return queryStr;
		}

		/// <summary>
		/// Formats one "name=value," fragment, trailing comma included, e.g. ("amount", 5) gives
		/// "amount=5,"; a null object gives an empty string.
		/// </summary>
		internal virtual string ToString(string fieldName, object obj)
		{
			if (obj == null)
				return "";
			return String.Format("{0}={1},", fieldName, obj);
		}

        /// <summary>
        /// Replaces every character with 'X' while keeping the length, e.g. "4111" becomes "XXXX";
        /// null or empty input returns null, not an empty string.
        /// </summary>
        internal virtual string MaskInput(string str)
        {
            string maskedStr = null;
            if (!String.IsNullOrEmpty(str))
            {
                maskedStr = new String('X', str.Length);
            }
            return maskedStr;
        }

		/// <summary>
		/// Accepts "0" and "1" as well as anything bool.Parse takes, such as "True" or "false" in
		/// any case; null or empty yields false, and any other text throws FormatException.
		/// </summary>
		protected virtual bool AsBoolean(string str)
		{
			bool retVal = false;
			if (String.IsNullOrEmpty(str))
			{
				return retVal;
			}
			if (str.Equals("0"))
			{
				retVal = false;
			}
			else if (str.Equals("1"))
			{
				retVal = true;
			}
			else
			{
				retVal = bool.Parse(str);
			}
			return retVal;
		}

		/// <summary>
		/// Runs the same cleanup with disposing false; Dispose(bool) ignores the flag and clears
		/// Details either way.
		/// </summary>
		~Request()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			// Suppressing finalization after cleanup stops the finalizer from running the same
			// cleanup again.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Clears and drops the collection; afterwards lookups return null, and any later Set
		/// starts a fresh collection.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (Details != null)
			{
				Details.Clear();
			}
			Details = null;
		}
	}

}
