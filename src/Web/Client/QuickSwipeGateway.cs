using Soltera.Data;

namespace Soltera.Web.Client
{
	/// <summary>
	/// Class that directs and indexes transaction requests to the QuickSwipe query-string processing API.
	/// </summary>
	public class QuickSwipeGateway : Gateway
	{
		/// <summary>
		/// One status gateway per QuickSwipeGateway, created in the constructor. Initiate and
		/// Status calls are handed to it.
		/// </summary>
		private TransactionStatusGateway _theOnlyTSAPI;

		internal TransactionStatusGateway TransactionStatusGateway {
			// Never null once construction finishes, because the constructor always assigns it.
			get { return _theOnlyTSAPI; }
		}


		/// <summary>
		/// The base constructor runs first and sets the TLS protocol mask. On first use of Gateway
		/// the static constructor also loads the configuration, and a missing setting makes this
		/// constructor fail.
		/// </summary>
		internal QuickSwipeGateway() : base()
		{
			// The nested gateway runs Gateway's constructor again, so the protocol mask is set
			// twice.
			_theOnlyTSAPI = new TransactionStatusGateway();
		}

		internal override string APIType() {
			// Selects the query-string API path: base URL, then "api/qsapi/3.8/".
			return "qsapi";
		}


		/// <summary>
		/// Sends an authorization request to the Soltera API
		/// </summary>
		/// <returns>CardTransactionResponse</returns>
		/// <param name="request">CardTransactionRequest</param>
		/// <see cref="Soltera.Web.Client.CardTransactionResponse">CardTransactionResponse</see>
		/// <see cref="Soltera.Web.Client.CardTransactionRequest">CardTransactionRequest</see>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CardTransactionResponse Authorize(CardTransactionRequest request) {
			// All Authorize overloads send the request fields plus the AUTHORIZATION action. The
			// compiler picks the overload by static type, so an EBT request held in a
			// CardTransactionRequest variable lands here, and the outcome is the same.
			string strResponse = Process(request, TransactionType.AUTHORIZATION.ToQueryString());
			// The method's type decides the response class, not the reply's tender type. An error
			// reply is wrapped the same way and shows up through Success() and ErrorCode.
			return new CardTransactionResponse(strResponse);
		}


		/// <summary>
		/// Sends an authorization request to the Soltera API using the track2 information submitted by the SwipedCardTransactionRequests
		/// </summary>
		/// <returns>CardTransactionResponse</returns>
		/// <param name="request">SwipedCardTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.SwipedCardTransactionRequest">SwipedCardTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.CardTransactionResponse">CardTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CardTransactionResponse Authorize(SwipedCardTransactionRequest request) {
			// The swiped request carries the track data in its own fields. Only the action differs
			// from a keyed authorization.
			string strResponse = Process(request, TransactionType.AUTHORIZATION.ToQueryString());
			return new CardTransactionResponse(strResponse);
		}
		
		/// <summary>
		/// Sends an authorization request to the Soltera API using the EBTTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>CardTransactionResponse</returns>
		/// <param name="request">EBTTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.EBTTransactionRequest">EBTTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.CardTransactionResponse">CardTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CardTransactionResponse Authorize(EBTTransactionRequest request) {
			// Same action and wrapping as the card overload. The EBT type and voucher travel as
			// ordinary fields.
			string strResponse = Process(request, TransactionType.AUTHORIZATION.ToQueryString());
			return new CardTransactionResponse(strResponse);
		}
		
		/// <summary>
		/// Sends an authorization request to the Soltera API using the GiftCardTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>CardTransactionResponse</returns>
		/// <param name="request">GiftCardTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.GiftCardTransactionRequest">GiftCardTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.CardTransactionResponse">CardTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CardTransactionResponse Authorize(GiftCardTransactionRequest request) {
			// Same path as a card authorization. The tender type field already says GIFT.
			string strResponse = Process(request, TransactionType.AUTHORIZATION.ToQueryString());
			return new CardTransactionResponse(strResponse);
		}

		/// <summary>
		/// Sends an authorization request to the Soltera API using the CheckTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>CheckTransactionResponse</returns>
		/// <param name="request">CheckTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.CheckTransactionRequest">CheckTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.CheckTransactionResponse">CheckTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CheckTransactionResponse Authorize(CheckTransactionRequest request) {
			string strResponse = Process(request, TransactionType.AUTHORIZATION.ToQueryString());
			// Wrapped as a check response so CheckNumber can be read from the reply.
			return new CheckTransactionResponse(strResponse);
		}

		

		/// <summary>
		/// Sends a capture request to the Soltera API (capture of an authorized transaction).
		/// </summary>
		/// <returns>TransactionResponse</returns>
		/// <param name="request">CaptureTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.CaptureTransactionRequest">CaptureTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.TransactionResponse">TransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public TransactionResponse Capture(CaptureTransactionRequest request) {
			// The result class is picked by BuildResponse from the reply's tender type. Callers
			// cast to the card or check subtype when they need its fields.
			string strResponse = Process(request, TransactionType.CAPTURE.ToQueryString());
			return BuildResponse(strResponse);
		}

		
		/// <summary>
		/// Sends a credit request to the Soltera API using the CardTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>TransactionResponse</returns>
		/// <param name="request">CardTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.CardTransactionRequest">CardTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.TransactionResponse">TransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public TransactionResponse Credit(CardTransactionRequest request) {
			// Unlike the swiped and check overloads, this one goes through BuildResponse. The
			// result is a CardTransactionResponse only when the reply names a card tender type.
			string strResponse = Process(request, TransactionType.CREDIT.ToQueryString());
			return BuildResponse(strResponse);
		}

		/// <summary>
		/// Sends a credit request to the Soltera API using the SwipedCardTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>CardTransactionResponse</returns>
		/// <param name="request">SwipedCardTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.SwipedCardTransactionRequest">SwipedCardTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.CardTransactionResponse">CardTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CardTransactionResponse Credit(SwipedCardTransactionRequest request) {
			// Always wrapped as a card response, whatever the reply contains.
			string strResponse = Process(request, TransactionType.CREDIT.ToQueryString());
			return new CardTransactionResponse(strResponse);
		}

		/// <summary>
		/// Sends a credit request to the Soltera API using the CheckTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>CheckTransactionResponse</returns>
		/// <param name="request">CheckTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.CheckTransactionRequest">CheckTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.CheckTransactionResponse">CheckTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CheckTransactionResponse Credit(CheckTransactionRequest request) {
			// Always wrapped as a check response.
			string strResponse = Process(request, TransactionType.CREDIT.ToQueryString());
			return new CheckTransactionResponse(strResponse);
		}

		
		/// <summary>
		/// Sends a force request to the Soltera API using the CardTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>CardTransactionResponse</returns>
		/// <param name="request">CardTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.CardTransactionRequest">CardTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.CardTransactionResponse">CardTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CardTransactionResponse Force(CardTransactionRequest request) {
			// The FORCE action rides on an ordinary card request. This is the replacement the
			// obsolete ForceTransactionRequest points to.
			string strResponse = Process(request, TransactionType.FORCE.ToQueryString());
			return new CardTransactionResponse(strResponse);
		}
		
		
		/// <summary>
		/// Sends a force request to the Soltera API using the SwipedCardTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>CardTransactionResponse</returns>
		/// <param name="request">SwipedCardTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.SwipedCardTransactionRequest">SwipedCardTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.CardTransactionResponse">CardTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CardTransactionResponse Force(SwipedCardTransactionRequest request) {
			// Same FORCE action, with swiped track data instead of a keyed number.
			string strResponse = Process(request, TransactionType.FORCE.ToQueryString());
			return new CardTransactionResponse(strResponse);
		}
		
		
		/// <summary>
		/// Initiates a transaction through the transaction status gateway and returns its transaction identifier.
		/// </summary>
		/// <returns>InitiateTransactionResponse</returns>
		/// <seealso cref="Soltera.Web.Client.InitiateTransactionResponse">InitiateTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public InitiateTransactionResponse Initiate() {
			// No request is built here. The status gateway sends it with its own API type.
			return TransactionStatusGateway.Initiate();
		}

		
		/// <summary>
		/// Initiates a transaction through the transaction status gateway for the given account and returns its transaction identifier.
		/// </summary>
		/// <returns>InitiateTransactionResponse</returns>
		/// <param name="account">SolteraAccount</param>
		/// <seealso cref="Soltera.Data.SolteraAccount">SolteraAccount</seealso>
		/// <seealso cref="Soltera.Web.Client.InitiateTransactionResponse">InitiateTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public InitiateTransactionResponse Initiate(SolteraAccount account) {
			// The account is passed through so the status gateway can use those credentials.
			return TransactionStatusGateway.Initiate(account);
		}

		
		/// <summary>
		/// Sends a refund request to the Soltera API using the RefundTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>TransactionResponse</returns>
		/// <param name="request">RefundTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.RefundTransactionRequest">RefundTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.TransactionResponse">TransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public TransactionResponse Refund(RefundTransactionRequest request) {
			// The reply's tender type picks the subtype, as in Capture.
			string strResponse = Process(request, TransactionType.REFUND.ToQueryString());
			return BuildResponse(strResponse);
		}

		
		/// <summary>
		/// Sends a reversal request to the Soltera API using the ReversalTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>CardTransactionResponse</returns>
		/// <param name="request">ReversalTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.ReversalTransactionRequest">ReversalTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.CardTransactionResponse">CardTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CardTransactionResponse Reverse(ReversalTransactionRequest request) {
			// Always wrapped as a card response, whatever tender type the reply carries.
			return new CardTransactionResponse(Process(request, TransactionType.REVERSAL.ToQueryString()));
		}

		
		/// <summary>
		/// Sends a sale request to the Soltera API using the CardTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>CardTransactionResponse</returns>
		/// <param name="request">CardTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.CardTransactionRequest">CardTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.CardTransactionResponse">CardTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CardTransactionResponse Sale(CardTransactionRequest request) {
			// Also the path for debit requests, since DebitCardTransactionRequest has no overload
			// of its own.
			string strResponse = Process(request, TransactionType.SALE.ToQueryString());
			return new CardTransactionResponse(strResponse);
		}

		
		/// <summary>
		/// Sends a sale request for a bank check to the Soltera API using the CheckTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>CheckTransactionResponse</returns>
		/// <param name="request">CheckTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.CheckTransactionRequest">CheckTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.CheckTransactionResponse">CheckTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CheckTransactionResponse Sale(CheckTransactionRequest request) {
			// Sent under the same SALE action as card sales. The ACH tender type field tells the
			// server it is a check.
			string strResponse = Process(request, TransactionType.SALE.ToQueryString());
			return new CheckTransactionResponse(strResponse);
		}
		
		
		/// <summary>
		/// Sends a sale request to the Soltera API using the EBTTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>CardTransactionResponse</returns>
		/// <param name="request">EBTTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.EBTTransactionRequest">EBTTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.CardTransactionResponse">CardTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CardTransactionResponse Sale(EBTTransactionRequest request) {
			// Chosen over the card overload only when the argument's static type is
			// EBTTransactionRequest.
			string strResponse = Process(request, TransactionType.SALE.ToQueryString());
			return new CardTransactionResponse(strResponse);
		}

		
		/// <summary>
		/// Sends a sale request to the Soltera API using the GiftCardTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>CardTransactionResponse</returns>
		/// <param name="request">GiftCardTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.GiftCardTransactionRequest">GiftCardTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.CardTransactionResponse">CardTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CardTransactionResponse Sale(GiftCardTransactionRequest request) {
			// Chosen over the card overload only when the argument's static type is
			// GiftCardTransactionRequest.
			string strResponse = Process(request, TransactionType.SALE.ToQueryString());
			return new CardTransactionResponse(strResponse);
		}

		
		/// <summary>
		/// Sends a sale request to the Soltera API using the SwipedCardTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>CardTransactionResponse</returns>
		/// <param name="request">SwipedCardTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.SwipedCardTransactionRequest">SwipedCardTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.CardTransactionResponse">CardTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CardTransactionResponse Sale(SwipedCardTransactionRequest request) {
			// Track data replaces the keyed card number. The action and response type match the
			// keyed sale.
			string strResponse = Process(request, TransactionType.SALE.ToQueryString());
			return new CardTransactionResponse(strResponse);
		}

		
		/// <summary>
		/// Requests for Soltera Vault batch settlement processing to begin using the account and terminal already known.
		/// </summary>
		/// <returns>Response</returns>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public Response SettleBatch() {
			// SettleRequest adds no fields. The body carries only what the base Request puts in,
			// the configured credentials and the SETTLE action.
			Request request = new SettleRequest();
			string strResponse = Process(request, TransactionType.SETTLE.ToQueryString());
			// A plain Response, because a settlement reply is read only through its error fields.
			return new Response(strResponse);
		}

		
		/// <summary>
		/// Requests for Soltera Vault batch settlement processing to begin for the given account.
		/// </summary>
		/// <returns>Response</returns>
		/// <param name="account">SolteraAccount</param>
		/// <seealso cref="Soltera.Data.SolteraAccount">SolteraAccount</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public Response SettleBatch(SolteraAccount account) {
			// The account given here is set on the request through the base constructor.
			Request request = new SettleRequest(account);
			string strResponse = Process(request, TransactionType.SETTLE.ToQueryString());
			return new Response(strResponse);
		}
		
		
		/// <summary>
		/// Queries the transaction status for _transactionID_. 
		/// </summary>
		/// <returns>TransactionStatusResponse</returns>
		/// <param name="transactionID">Soltera-generated transaction identifier of the transaction to query.</param>
		/// <seealso cref="Soltera.Web.Client.TransactionStatusResponse">TransactionStatusResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public TransactionStatusResponse Status(string transactionID) {
			// The status gateway builds and sends the query itself.
			return TransactionStatusGateway.Status(transactionID);
		}

		
		/// <summary>
		/// Queries the transaction status for _transactionID_ using the given account.
		/// </summary>
		/// <returns>TransactionStatusResponse</returns>
		/// <param name="transactionID">Soltera-generated transaction identifier of the transaction to query.</param>
		/// <param name="account">SolteraAccount</param>
		/// <seealso cref="Soltera.Web.Client.TransactionStatusResponse">TransactionStatusResponse</seealso>
		/// <seealso cref="Soltera.Data.SolteraAccount">SolteraAccount</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public TransactionStatusResponse Status(string transactionID, SolteraAccount account) {
			return TransactionStatusGateway.Status(transactionID, account);
		}

		
		/// <summary>
		/// Sends a storage request to the Soltera API using the CardTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>CardTransactionResponse</returns>
		/// <param name="request">CardTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.CardTransactionRequest">CardTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.CardTransactionResponse">CardTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CardTransactionResponse Store(CardTransactionRequest request) {
			// STORE uses the same card fields as a sale. Only the action differs.
			string strResponse = Process(request, TransactionType.STORE.ToQueryString());
			return new CardTransactionResponse(strResponse);
		}

		
		/// <summary>
		/// Sends a storage request to the Soltera API using the SwipedCardTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>CardTransactionResponse</returns>
		/// <param name="request">SwipedCardTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.SwipedCardTransactionRequest">SwipedCardTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.CardTransactionResponse">CardTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CardTransactionResponse Store(SwipedCardTransactionRequest request) {
			// Same STORE action, with swiped track data.
			string strResponse = Process(request, TransactionType.STORE.ToQueryString());
			return new CardTransactionResponse(strResponse);
		}
		
		
		/// <summary>
		/// Sends a storage request to the Soltera API using the CheckTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>CheckTransactionResponse</returns>
		/// <param name="request">CheckTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.CheckTransactionRequest">CheckTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.CheckTransactionResponse">CheckTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CheckTransactionResponse Store(CheckTransactionRequest request) {
			// Wrapped as a check response so CheckNumber can be read.
			string strResponse = Process(request, TransactionType.STORE.ToQueryString());
			return new CheckTransactionResponse(strResponse);
		}

		
		/// <summary>
		/// Sends a storage request to the Soltera API using the EBTTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>CardTransactionResponse</returns>
		/// <param name="request">EBTTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.EBTTransactionRequest">EBTTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.CardTransactionResponse">CardTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CardTransactionResponse Store(EBTTransactionRequest request) {
			// Chosen only when the static type is EBTTransactionRequest.
			string strResponse = Process(request, TransactionType.STORE.ToQueryString());
			return new CardTransactionResponse(strResponse);
		}
		
		
		/// <summary>
		/// Sends a storage request to the Soltera API using the GiftCardTransactionRequest submitted by the requesting client.
		/// </summary>
		/// <returns>CardTransactionResponse</returns>
		/// <param name="request">GiftCardTransactionRequest</param>
		/// <seealso cref="Soltera.Web.Client.GiftCardTransactionRequest">GiftCardTransactionRequest</seealso>
		/// <seealso cref="Soltera.Web.Client.CardTransactionResponse">CardTransactionResponse</seealso>
		/// <seealso cref="System.Net.HttpWebRequest">HttpWebRequest</seealso>
		/// <seealso cref="System.Net.HttpWebResponse">HttpWebResponse</seealso>
		public CardTransactionResponse Store(GiftCardTransactionRequest request) {
			// Chosen only when the static type is GiftCardTransactionRequest.
			string strResponse = Process(request, TransactionType.STORE.ToQueryString());
			return new CardTransactionResponse(strResponse);
		}


		/// <summary />
		/// <remarks />
		private class SettleRequest : Request
		{
			/// <summary>
			/// A minimal request type for SettleBatch. It defines no fields of its own.
			/// </summary>
			public SettleRequest() : base() { }
			public SettleRequest(SolteraAccount account) : base(account) { }
		}

	}
}
