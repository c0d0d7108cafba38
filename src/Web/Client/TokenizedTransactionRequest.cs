/*
 * Base for requests acting on an existing token: the token goes into token_id and an optional
 * amount into transaction_amount. Constructors without an account leave credentials unset, so the
 * shared access query is prepended when serialized.
 */
using Soltera.Data;

namespace Soltera.Web.Client
{
	public abstract class TokenizedTransactionRequest : Request
	{
		/// <summary>
		/// Chains to the token-only constructor first, then sets Amount, so token_id is stored
		/// before transaction_amount.
		/// </summary>
		protected TokenizedTransactionRequest(string tokenID, double amount)
			: this(tokenID)
		{
			Amount = new Soltera.Data.SolteraAmount(amount);
		}

		protected TokenizedTransactionRequest(string tokenID, double amount, SolteraAccount account)
			: this(tokenID, account)
		{
			Amount = new Soltera.Data.SolteraAmount(amount);
		}

		protected TokenizedTransactionRequest(string tokenID)
		{
			TokenID = tokenID;
		}

		protected TokenizedTransactionRequest(string tokenID, SolteraAccount account)
			: base(account)
		{
			TokenID = tokenID;
		}

		public string TokenID
		{
			get
			{
				return Lookup(TOKEN_ID);
			}
			protected set
			{
				this[TOKEN_ID] = value;
			}
		}

		private Soltera.Data.SolteraAmount amount;

		public Soltera.Data.SolteraAmount Amount
		{
			get
			{
				return amount;
			}
			set
			{
				// A null-like amount stores the key with a null value instead of removing it, so
				// the query still carries "transaction_amount=".
				amount = value;
				if (Soltera.Data.SolteraAmount.IsNull(value))
				{
					Set(TRANSACTION_AMOUNT, null);
				}
				else
				{
					this[TRANSACTION_AMOUNT] = value.ToString();
				}
			}
		}

	}


	public class CaptureTransactionRequest : TokenizedTransactionRequest
	{
		/// <summary>
		/// The transactionID argument is stored as TokenID, under token_id.
		/// </summary>
		public CaptureTransactionRequest(string transactionID, double amount)
			: base(transactionID, amount)
		{ }

		public CaptureTransactionRequest(string transactionID, double amount, SolteraAccount account)
			: base(transactionID, amount, account)
		{ }

		public CaptureTransactionRequest( string tokenID )
			: base(tokenID)
		{ }

		public CaptureTransactionRequest(string tokenID, SolteraAccount account)
			: base(tokenID, account)
		{ }
	}

}
