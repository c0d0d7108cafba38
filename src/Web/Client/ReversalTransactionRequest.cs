/*
 * A reversal request that adds nothing of its own and passes a token, with or without an account,
 * to TokenizedTransactionRequest.
 */
using Soltera.Data;

namespace Soltera.Web.Client
{
	public class ReversalTransactionRequest : TokenizedTransactionRequest
	{
		public ReversalTransactionRequest(string tokenID)
			: base(tokenID)
		{
		}

		public ReversalTransactionRequest(string tokenID, SolteraAccount account)
			: base(tokenID, account)
		{
		}
	}
}
