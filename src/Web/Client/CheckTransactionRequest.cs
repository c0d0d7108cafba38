using Soltera.Data;

namespace Soltera.Web.Client
{
	/// <summary>
	/// Custom request object to be handled by the <see cref="Soltera.Web.Client.QuickSwipeGateway">QuickSwipe authorization gateway</see>.
	/// </summary>
	public class CheckTransactionRequest : TransactionRequest
	{

		/// <summary>
		/// Constructs a new instance and sets the `Soltera.Web.Client.TenderType` to `Soltera.Web.Client.TenderType.ACH`.
		/// `Soltera.Data.SolteraAccount` must be set prior to submitting request to gateway.
		/// </summary>
		public CheckTransactionRequest() : base()
		{
			// ACH replaces the tender type the base constructor left.
			this[Request.TENDER_TYPE] = TenderType.ACH.Value;
		}

		/// <summary>
		/// Constructs a new instance and sets the `account` initially.
		/// `Soltera.Web.Client.TenderType` is set to `Soltera.Web.Client.TenderType.ACH`
		/// </summary>
		/// <param name="account"><see cref="Soltera.Data.SolteraAccount" /></param>
		public CheckTransactionRequest(SolteraAccount account) : base(account)
		{
			// The account is applied by the base first, then the tender type is forced to ACH.
			this[Request.TENDER_TYPE] = TenderType.ACH.Value;
		}



		/// <summary>
		/// Check number (optional)
		/// </summary>
		public string CheckNumber {
			get { return Lookup(Request.CHECK_NUMBER); }
			set { this[Request.CHECK_NUMBER] = value; }
		}		

		/// <summary>
		/// Bank account number (required)
		/// </summary>
		public string BankAccountNumber {
			get { return Lookup(Request.BANK_ACCOUNT_NUMBER); }
			set { this[Request.BANK_ACCOUNT_NUMBER] = value; }
		}

		/// <summary>
		/// Bank account routing number (required)
		/// </summary> 
		public string BankRoutingNumber {
			get { return Lookup(Request.BANK_ROUTING_NUMBER); }
			set { this[Request.BANK_ROUTING_NUMBER] = value; }
		}

		/// <summary>
		/// <see cref="Soltera.Web.Client.ACHAccountType" />
		/// </summary>
		public ACHAccountType ACHAccountType {
			// Returns whatever ACHAccountType.Lookup gives for the stored string, including when
			// the field is absent.
			get { return Soltera.Web.Client.ACHAccountType.Lookup(Lookup(Request.ACH_ACCOUNT_TYPE)); }
			// Only the enumeration's Value string is stored. A null argument throws
			// NullReferenceException here.
			set { this[Request.ACH_ACCOUNT_TYPE] = value.Value; }
		}



		/// <summary>
		/// <see cref="Soltera.Web.Client.SECCode" />
		/// </summary>
		public SECCode SECCode {
			// Returns whatever SECCode.Lookup gives for the stored string.
			get { return Soltera.Web.Client.SECCode.Lookup(Lookup(Request.ACH_SEC_CODE)); }
			// A null argument throws NullReferenceException, because value.Value is dereferenced.
			set { this[Request.ACH_SEC_CODE] = value.Value; }
		}


	}
}
