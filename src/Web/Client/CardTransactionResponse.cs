namespace Soltera.Web.Client
{
	/// <summary>
	/// Custom response provided by the <see cref="Soltera.Web.Client.QuickSwipeGateway">QuickSwipe gateway</see>
	/// when requests are targeted to any of the card transaction tender types.
	/// </summary>
	public class CardTransactionResponse : TransactionResponse
	{
		/// <summary>
		/// The raw query-string reply is parsed by the Response and TransactionResponse
		/// constructors.
		/// </summary>
		internal CardTransactionResponse(string responseQueryString) : base(responseQueryString)
		{
		}

		/// <summary>
		/// Used by BuildResponse to retype an already parsed reply without parsing it again.
		/// </summary>
		internal CardTransactionResponse(TransactionResponse toCopyFrom) : base(toCopyFrom)
		{
		}


		/// <summary>
		/// Expiration date returned from the processors for this transaction.
		/// </summary>
		public string CardExpiration {
			// Reads the same key the request writes, so request and response share field names.
			get { return Lookup(Request.CARD_EXPIRATION); }
		}		
		
		/// <summary>
		/// <see cref="Soltera.Web.Client.CardBrand" />
		/// </summary>
		public CardBrand CardBrand {
			get { return Soltera.Web.Client.CardBrand.Lookup(Lookup(Request.CARD_BRAND)); }
		}
		
		/// <summary>
		/// Response text from the processor on the CVV check, if one was done.
		/// </summary>
		public string CVVResponse {
			get { return Lookup(Request.CVV_RESPONSE); }
		}


	}
}
