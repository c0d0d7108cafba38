using Soltera.Data;

namespace Soltera.Web.Client
{
	/// <summary>
	/// Response for transaction requests handled by the <see cref="Soltera.Web.Client.QuickSwipeGateway">QuickSwipe gateway</see>.
	/// </summary>
	public class TransactionResponse : Response
	{
		/// <summary>
		/// Parsed once in the constructor. Each stays null when its field is missing or empty.
		/// </summary>
		private SolteraAmount amount;
		private SolteraAmount requestAmount;
		private SolteraBoolean approved;
		private SolteraBoolean keyed;
		private SolteraBoolean swiped;

		internal TransactionResponse(string responseString) : base(responseString)
		{
			// Runs after Response has parsed the reply or replaced it with an error. On a rejected
			// reply these fields are absent and stay null.
			string isApproved = this[Request.IS_APPROVED];
			if (!string.IsNullOrEmpty(isApproved)) {
				this.approved = new SolteraBoolean(AsBoolean(isApproved));
			}
			string isKeyed = this[Request.IS_KEYED];
			if (!string.IsNullOrEmpty(isKeyed)) {
				this.keyed = new SolteraBoolean(AsBoolean(isKeyed));
			}
			string isSwiped = this[Request.IS_SWIPED];
			if (!string.IsNullOrEmpty(isSwiped)) {
				this.swiped = new SolteraBoolean(AsBoolean(isSwiped));
			}
			string transactionAmount = this[Request.TRANSACTION_AMOUNT];
			if (!string.IsNullOrEmpty(transactionAmount)) {
				// InvariantCulture makes "12.50" parse the same on every machine locale. A
				// malformed amount throws FormatException out of the constructor and out of the
				// gateway call that built it.
				this.amount = new SolteraAmount(double.Parse(transactionAmount, System.Globalization.CultureInfo.InvariantCulture));
			}
			string requestedAmount = this[Request.REQUEST_AMOUNT];
			if (!string.IsNullOrEmpty(requestedAmount)) {
				// Same rule as the transaction amount: invariant parsing, and an exception on bad
				// input.
				this.requestAmount = new SolteraAmount(double.Parse(requestedAmount, System.Globalization.CultureInfo.InvariantCulture));
			}
			string firstName = Lookup(Request.FIRST_NAME);
			string lastName = Lookup(Request.LAST_NAME);
			// A Person is created when either name is present, for example a last name only.
			// Otherwise it stays null.
			if (!string.IsNullOrEmpty(firstName) || !string.IsNullOrEmpty(lastName)) {
				Person = new Person(firstName, lastName);
			}
		}

		/// <summary>
		/// Takes the already parsed values instead of parsing again. BuildResponse relies on this
		/// when it retypes a reply.
		/// </summary>
		internal TransactionResponse(TransactionResponse toCopyFrom) : base(toCopyFrom)
		{
			this.amount = toCopyFrom.amount;
			this.requestAmount = toCopyFrom.requestAmount;
			this.approved = toCopyFrom.approved;
			this.keyed = toCopyFrom.keyed;
			this.swiped = toCopyFrom.swiped;
			Person = toCopyFrom.Person;
		}


		/// <summary>
		/// Soltera-assigned identification for this transaction.
		/// </summary>
		public string TransactionID {
			get { return Lookup(Request.TRANSACTION_ID); }
		}

		/// <summary>
		/// Identification of the original transaction this one refers to.
		/// </summary>
		public string OriginalTransactionID {
			get { return Lookup(Request.ORIGINAL_TRANSACTION_ID); }
		}

		/// <summary>
		/// <see cref="Soltera.Web.Client.TenderType" />
		/// </summary>
		public TenderType TenderType {
			// BuildResponse uses this to choose the response subtype.
			get { return Soltera.Web.Client.TenderType.Lookup(Lookup(Request.TENDER_TYPE)); }
		}

		/// <summary>
		/// Timestamp of the transaction.
		/// </summary>
		public string TransactionTimestamp {
			get { return Lookup(Request.TRANSACTION_TIMESTAMP); }
		}

		internal TransactionType TransactionType {
			get { return Soltera.Web.Client.TransactionType.Lookup(Lookup(Request.TRANSACTION_TYPE)); }
		}

		/// <summary>
		/// Authorization code returned by the processor.
		/// </summary>
		public string AuthorizationCode {
			get { return Lookup(Request.AUTHORIZATION_CODE); }
		}

		/// <summary>
		/// Authorization message returned by the processor.
		/// </summary>
		public string AuthorizationMessage {
			get { return Lookup(Request.AUTHORIZATION_MESSAGE); }
		}

		/// <summary>
		/// Currency code of the transaction.
		/// </summary>
		public string CurrencyCode {
			get { return Lookup(Request.CURRENCY); }
		}

		/// <summary>
		/// Amount of the transaction.
		/// </summary>
		public SolteraAmount Amount {
			get { return this.amount; }
		}

		/// <summary>
		/// Amount originally requested.
		/// </summary>
		public SolteraAmount RequestAmount {
			get { return this.requestAmount; }
		}

		/// <summary>
		/// Response text from the processor on the address verification check.
		/// </summary>
		public string AVSResponse {
			get { return Lookup(Request.AVS_RESPONSE); }
		}

		/// <summary>
		/// Last four digits of the account number.
		/// </summary>
		public string LastFour {
			get { return Lookup(Request.LAST_4); }
		}

		/// <summary>
		/// Description of the transaction.
		/// </summary>
		public string Description {
			get { return Lookup(Request.TRANSACTION_DESCRIPTION); }
		}

		/// <summary>
		/// Whether the transaction was approved.
		/// </summary>
		public SolteraBoolean Approved {
			get { return this.approved; }
		}

		/// <summary>
		/// Whether the account number was keyed by hand.
		/// </summary>
		public SolteraBoolean Keyed {
			get { return this.keyed; }
		}

		/// <summary>
		/// Whether the card was swiped.
		/// </summary>
		public SolteraBoolean Swiped {
			get { return this.swiped; }
		}

		/// <summary>
		/// <see cref="Soltera.Data.Person" />
		/// </summary>
		public Person Person {
			get;
			// Set only by the constructors here or by subclasses. Callers can only read it.
			protected set;
		}

		/// <summary>
		/// IP address recorded for the transaction.
		/// </summary>
		public string IPAddress {
			get { return Lookup(Request.IP_ADDRESS); }
		}

	}
}
