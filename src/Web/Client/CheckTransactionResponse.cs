namespace Soltera.Web.Client
{
	/// <summary>
	/// Custom response for requests handled by <see cref="Soltera.Web.Client.QuickSwipeGateway">QuickSwipe gateway</see>
	/// when the `Soltera.Web.Client.TransactionRequest.TenderType` specified was &lt;code>Soltera.Web.Client.TenderType.ACH&lt;/code.
	/// </summary>
	public class CheckTransactionResponse : TransactionResponse
	{

		internal CheckTransactionResponse(string responseQueryString) : base(responseQueryString)
		{
		}

		/// <summary>
		/// Used by BuildResponse when the reply's tender type is ACH.
		/// </summary>
		internal CheckTransactionResponse(TransactionResponse toCopyFrom) : base(toCopyFrom)
		{
		}

		/// <summary>
		/// Check Number
		/// </summary>
		public string CheckNumber {
			// Same key as CheckTransactionRequest.CheckNumber.
			get { return Lookup(Request.CHECK_NUMBER); }
		}


	}
}
