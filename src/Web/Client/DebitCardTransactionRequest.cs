namespace Soltera.Web.Client
{
	/// <summary>
	/// Custom data set to (optionally) support debit card brand transactions in
	/// <see cref="Soltera.Web.Client.QuickSwipeGateway">QuickSwipe authorization gateway</see>.
	/// </summary>
	public class DebitCardTransactionRequest : CardTransactionRequest
	{

		/// <summary>
		/// Constructs a new instance and sets the `Soltera.Web.Client.TenderType` to `Soltera.Web.Client.TenderType.DEBIT`.
		/// `Soltera.Data.SolteraAccount` must be set prior to submitting request to gateway.
		/// </summary>
		public DebitCardTransactionRequest() : base()
		{
			// Overwrites the CARD tender type written by the CardTransactionRequest constructor,
			// which runs first.
			this[Request.TENDER_TYPE] = TenderType.DEBIT.Value;
		}

		/// <summary>
		/// Constructs a new instance and sets the `account` initially.
		/// `Soltera.Web.Client.TenderType` is set to `Soltera.Web.Client.TenderType.DEBIT`
		/// </summary>
		/// <param name="account"><see cref="Soltera.Data.SolteraAccount" /></param>
		public DebitCardTransactionRequest(Soltera.Data.SolteraAccount account) : base(account)
		{
			// The account is applied by the base chain, then CARD is replaced with DEBIT.
			this[Request.TENDER_TYPE] = TenderType.DEBIT.Value;
		}
	}
}
