namespace Soltera.Web.Client
{
	/// <summary>
	/// Custom response for requests handled in the gateways <seealso cref="Soltera.Web.Client.TransactionStatusGateway">TransactionStatusGateway.Initiate()</seealso>.
	/// </summary>
	public class InitiateTransactionResponse : Response
	{

		internal InitiateTransactionResponse(string responseString) : base(responseString)
		{
		}

		/// <summary>
		/// Builds an error response locally, with no server reply. The base constructor sets the
		/// error flag, code and message.
		/// </summary>
		internal InitiateTransactionResponse(int errorCode, string errorMessage) : base(errorCode, errorMessage)
		{
		}


		/// <summary>
		/// Soltera-assigned identification for this transaction for use in future transaction requests (e.g. void, reversal, etc.).
		/// </summary>
		public string TransactionID
		{
			// Null when the reply carried no transaction ID, as with any error reply.
			get { return this.Lookup(Request.TRANSACTION_ID); }
		}

	}
}
