namespace Soltera.Web.Client
{
	/// <summary>
	/// Custom data set for sale transaction requests handled by the 
	/// <see cref="Soltera.Web.Client.QuickSwipeGateway">QuickSwipe authorization gateway</see>.
	/// </summary>
	public class EBTTransactionRequest : CardTransactionRequest
	{

		/// <summary>
		/// Constructs a new instance and sets the `Soltera.Web.Client.TenderType` to
		/// `Soltera.Web.Client.TenderType.EBT`.
		/// </summary>
		public EBTTransactionRequest()
			: base()
		{
			// Overwrites the CARD tender type set by the base constructor.
			this[Request.TENDER_TYPE] = TenderType.EBT.Value;
		}

		/// <summary>
		/// Constructs a new instance and sets the `account` initially.
		/// `Soltera.Web.Client.TenderType` is set to `Soltera.Web.Client.TenderType.EBT`.
		/// </summary>
		/// <param name="account"><see cref="Soltera.Data.SolteraAccount" /></param>
		public EBTTransactionRequest(Soltera.Data.SolteraAccount account) : base(account)
		{
			// The account is applied by the base chain before the tender type becomes EBT.
			this[Request.TENDER_TYPE] = TenderType.EBT.Value;
		}

		/// <summary>
		/// Specifies if full EBT type is FOOD or CASH
		/// </summary>
		public EBTType EBTType {
			// Null when the field is missing, empty, or anything other than exactly FOOD or CASH.
			get { return Soltera.Web.Client.EBTType.Lookup(Lookup(Request.EBT_TYPE)); }
			// A null argument throws NullReferenceException, because value.Value is dereferenced.
			set { this[Request.EBT_TYPE] = value.Value; }
		}
	
		/// <summary>
		/// EBT voucher number
		/// </summary>
		public string EBTVoucher {
			get { return Lookup(Request.EBT_VOUCHER); }
			set { this[Request.EBT_VOUCHER] = value; }
		}
	
	}
}
