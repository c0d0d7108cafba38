/*
 * A refund request that adds nothing of its own: its four constructors pass a token, with or
 * without an amount and with or without an account, to TokenizedTransactionRequest.
 */
using Soltera.Data;

namespace Soltera.Web.Client
{
	public class RefundTransactionRequest : TokenizedTransactionRequest
	{
		public RefundTransactionRequest(string tokenID, double amount)
			: base(tokenID, amount)
		{
		}

		public RefundTransactionRequest(string tokenID, double amount, SolteraAccount account)
			: base(tokenID, amount, account)
		{
		}

		public RefundTransactionRequest(string tokenID)
			: base(tokenID)
		{
		}

		public RefundTransactionRequest(string tokenID, SolteraAccount account)
			: base(tokenID, account)
		{
		}
	}
}
