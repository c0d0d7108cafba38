namespace Soltera.Web.Client
{
	/// <summary>
	/// The `Soltera.Web.Client` API client provides a library of reusable 
	/// data sets, payload parsers, network communication, and query-string 
	/// structuring capability that aids in the transmission and retrieval of 
	/// processed transactions exchanged between the requesting client system 
	/// and the Soltera Vault API gateway servers.   
	///
	/// The client fashions a request (e.g. `CardTransactionRequest`) and the 
	/// gateway (e.g. `QuickSwipeGateway`) serves an appropriate response 
	/// (e.g. `CardTransactionResponse`) via calls such as `Sale(request)`.
	/// 
	/// The infrastructure takes care of establishing the TLS connection, sending 
	/// the URL-encoded query string to the API server and retrieving the response.
	/// </summary>
	/// <seealso cref="Soltera.Web.Client.QuickSwipeGateway" />
	/// <seealso cref="Soltera.Web.Client.Gateway" />
	/// <seealso cref="Soltera.Web.Client.Request" />
	/// <seealso cref="Soltera.Web.Client.TransactionRequest" />
	/// <seealso cref="Soltera.Web.Client.TransactionResponse" />
	/// <seealso cref="Soltera.Web.Client.TenderType" />
	/// <seealso cref="Soltera.Web.Client.CardBrand" />
	/// <seealso cref="Soltera.Web.Client.TransactionType" />
	/// <seealso cref="Soltera.Data.SolteraEnumeration"/>
	/// <seealso cref="Soltera.Data.SolteraAmount" />
	/// <seealso cref="Soltera.Data.SolteraAccount" />
	/// <seealso cref="Soltera.Data.SolteraBoolean" />
	/// <seealso cref="Soltera.Data.Person" />
	class NamespaceDoc
	{
		/// <summary>
		/// Has no behavior. The type exists to carry the namespace summary above.
		/// </summary>
		public NamespaceDoc()
		{
		}
	}
}
