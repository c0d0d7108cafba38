namespace Soltera.Web.Client
{
	/// <summary>
	/// Custom data set to (optionally) support gift card brand transactions in
	/// <see cref="Soltera.Web.Client.QuickSwipeGateway">QuickSwipe authorization gateway</see>.
	/// </summary>
	public class GiftCardTransactionRequest : CardTransactionRequest
	{

		/// <summary>
		/// Constructs a new instance and sets the `Soltera.Web.Client.TenderType` to `Soltera.Web.Client.TenderType.GIFT`.
		/// </summary>
		public GiftCardTransactionRequest() : base()
		{
			// Overwrites the CARD tender type set by the CardTransactionRequest constructor.
			this[Request.TENDER_TYPE] = TenderType.GIFT.Value;
		}

		/// <summary>
		/// Constructs a new instance `account` initially.
		/// `Soltera.Web.Client.TenderType` is set to `Soltera.Web.Client.TenderType.GIFT`.
		/// </summary>
		/// <param name="account"><see cref="Soltera.Data.SolteraAccount" /></param>
		public GiftCardTransactionRequest(Soltera.Data.SolteraAccount account) : base(account)
		{
			// The account is applied by the base chain, then the tender type becomes GIFT.
			this[Request.TENDER_TYPE] = TenderType.GIFT.Value;
		}

	}
}
