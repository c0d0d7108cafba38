/*
 * Base for new transactions: typed properties write straight into the inherited field collection,
 * except Person, whose names and address are copied in only when ToQueryString runs. Booleans are
 * sent as "1" or "0", integers and amounts through ToString, and the tender and payment types as
 * their enumeration values. Several setters ignore null or empty input, so those fields can be set
 * but not cleared through the property.
 */
using System;

using Soltera.Data;

namespace Soltera.Web.Client
{
	public abstract class TransactionRequest : Request
	{
		protected TransactionRequest()
		{}

		protected TransactionRequest(SolteraAccount account) : base(account)
		{	}

		/// <summary>
		/// Held only as a reference; nothing reaches the request fields until ToQueryString copies
		/// it, so Lookup of first_name returns null before that.
		/// </summary>
		public Person Person { get; set; }

        public Soltera.Web.Client.TenderType TenderType
        {

            get
            {
                return TenderType.Lookup(Lookup(TENDER_TYPE));
            }
            // A null value is ignored, so the stored tender type can't be cleared here.
            protected set
            {
                if (value != null) this[TENDER_TYPE] = value.Value;
            }
        }

		Soltera.Data.SolteraAmount amount;
		public Soltera.Data.SolteraAmount Amount
		{
			get
			{
				return amount;
			}
			// Unlike the tokenized request, a null-like amount resets the backing field to null
			// and removes transaction_amount entirely.
			set
			{
				amount = value;
				if (Soltera.Data.SolteraAmount.IsNull(value))
				{
					amount = null;
					Remove(TRANSACTION_AMOUNT);
				}
				else
				{
					this[TRANSACTION_AMOUNT] = value.ToString();
				}
			}
		}

		public string Group
		{
			get
			{
				return Lookup(GROUP);
			}
			set
			{
				this[GROUP] = value;
			}
		}

		public string TransactionID
		{
			get
			{
				return Lookup(TRANSACTION_ID);
			}
			// Null or empty input is ignored, so an existing transaction_id is never cleared
			// through this setter; Description behaves the same.
			set
			{
				if (!String.IsNullOrEmpty(value))
				{
					this[TRANSACTION_ID] = value;
				}
			}
		}

		public string TokenID
		{
			get
			{
				return Lookup(TOKEN_ID);
			}
			// Setting a token also sets reissue to "true"; both stay once set, since empty input
			// is ignored.
			set
			{
                if (!string.IsNullOrEmpty(value))
                {
                    this[TOKEN_ID] = value;
                    this[REISSUE] = "true";
    			}
			}
		}

		public string Description
		{
			get
			{
				return Lookup(TRANSACTION_DESCRIPTION);
			}
			set
			{
				if (!String.IsNullOrEmpty(value))
				{
					this[TRANSACTION_DESCRIPTION] = value;
				}
			}
		}

		public string Cashier
		{
			get
			{
				return Lookup(CASHIER);
			}
			set
			{
				this[CASHIER] = value;
			}
		}

		public string IPAddress
		{
			get
			{
				return Lookup(IP_ADDRESS);
			}
			set
			{
				this[IP_ADDRESS] = value;
			}
		}

		Soltera.Data.SolteraBoolean allowPartial;
		public Soltera.Data.SolteraBoolean AllowPartial
		{
			// Writes "1" or "0"; null keeps the key with a null value via Set, so it is still
			// emitted as "allow_partial=". The other SolteraBoolean properties below follow the
			// same rule.
			set
			{
				allowPartial = value;
				if (value != null)
				{
					this[ALLOW_PARTIAL] = value.Value ? "1" : "0";
				}
				else
				{
					Set(ALLOW_PARTIAL, null);
				}
			}

			get
			{
				return allowPartial;
			}
		}

		public string Currency
		{
			get
			{
				return Lookup(CURRENCY);
			}

			set
			{
				this[CURRENCY] = value;
			}
		}

		Soltera.Data.SolteraBoolean disableAvs;
		public Soltera.Data.SolteraBoolean DisableAvs
		{
			set
			{
				disableAvs = value;
				if (value != null)
				{
					this[DISABLE_AVS] = value.Value ? "1" : "0";
				}
				else
				{
					Set(DISABLE_AVS, null);
				}
			}
			get
			{
				return disableAvs;
			}
		}

		Soltera.Data.SolteraBoolean disableCvv;
		public Soltera.Data.SolteraBoolean DisableCvv
		{
			get
			{
				return disableCvv;
			}
			set
			{
				disableCvv = value;
				if (value != null)
				{
					this[DISABLE_CVV] = value.Value ? "1" : "0";
				}
				else
				{
					Set(DISABLE_CVV, null);
				}
			}
		}

        public PaymentType PaymentType
        {
            get
            {
                return PaymentType.Lookup(Lookup(PAYMENT_TYPE));
            }

            // The value must not be null; a null throws NullReferenceException when Value is read.
            set
            {
                this[PAYMENT_TYPE] = value.Value;
            }
        }

		Soltera.Data.SolteraBoolean disableFraudFirewall;
		public Soltera.Data.SolteraBoolean DisableFraudFirewall
		{
			get
			{
				return disableFraudFirewall;
			}

			set
			{
				disableFraudFirewall = value;
				if (value != null)
				{
					this[DISABLE_FRAUD_FIREWALL] = value.Value ? "1" : "0";
				}
				else
				{
					Set(DISABLE_FRAUD_FIREWALL, null);
				}
			}
		}

		Soltera.Data.SolteraBoolean sendCustomerReceipt;
		public Soltera.Data.SolteraBoolean SendCustomerReceipt
		{
			get
			{
				return sendCustomerReceipt;
			}
			set
			{
				sendCustomerReceipt = value;
				if (value != null)
				{
					this[SEND_CUSTOMER_RECEIPT] = value.Value ? "1" : "0";
				}
				else
				{
					Set(SEND_CUSTOMER_RECEIPT, null);
				}
			}
		}

		Soltera.Data.SolteraBoolean sendMerchantReceipt;
		public Soltera.Data.SolteraBoolean SendMerchantReceipt
		{
			get
			{
				return sendMerchantReceipt;
			}
			set
			{
				sendMerchantReceipt = value;
				if (value != null)
				{
					this[SEND_MERCHANT_RECEIPT] = value.Value ? "1" : "0";
				}
				else
				{
					Set(SEND_MERCHANT_RECEIPT, null);
				}
			}
		}

		Soltera.Data.SolteraInteger installmentNumber;
		public Soltera.Data.SolteraInteger InstallmentNumber
		{
			get
			{
				return installmentNumber;
			}
			// A null-like number keeps the key with a null value rather than removing it;
			// InstallmentCount does the same.
			set
			{
				installmentNumber = value;
				if (Soltera.Data.SolteraInteger.IsNull(value))
				{
					Set(INSTALLMENT_NUMBER, null);
				}
				else
				{
					this[INSTALLMENT_NUMBER] = value.ToString();
				}
			}
		}

		Soltera.Data.SolteraInteger installmentCount;
		public Soltera.Data.SolteraInteger InstallmentCount
		{
			get
			{
				return installmentCount;
			}
			set
			{
				installmentCount = value;
				if (Soltera.Data.SolteraInteger.IsNull(value))
				{
					Set(INSTALLMENT_COUNT, null);
				}
				else
				{
					this[INSTALLMENT_COUNT] = value.ToString();
				}
			}
		}

        public string AuthorizationCode
        {
            get
            {
                return Lookup(AUTHORIZATION_CODE);
            }
            set
            {
                this[AUTHORIZATION_CODE] = value;
            }
        }
            
        /// <summary>
        /// Copies Person's fields into the collection on every call before serializing; null or
        /// empty Person values remove their keys through the indexer. With Person null nothing is
        /// copied, so values from an earlier call stay in place.
        /// </summary>
        internal override string ToQueryString()
        {
            if (Person != null)
            {
				this[FIRST_NAME] = Person.FirstName;
				this[LAST_NAME] = Person.LastName;
				this[PHONE] = Person.Phone;
				this[EMAIL] = Person.Email;
                // Address is optional; without it no address keys are touched.
                if (Person.Address != null)
                {
                    var address = Person.Address;
                    this[STREET_ADDRESS_1] = address.StreetAddress1;
                    this[STREET_ADDRESS_2] = address.StreetAddress2;
                    this[CITY] = address.City;
                    this[STATE] = address.State;
                    this[ZIP] = address.Zip;
                    this[COUNTRY] = address.Country;
                }
            }

            return base.ToQueryString();
        }
	}
}
