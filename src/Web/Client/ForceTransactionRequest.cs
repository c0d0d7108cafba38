using System;

using Soltera.Data;

namespace Soltera.Web.Client
{

	/// <summary>
	/// NOTICE: This transaction type is no longer actively supported.
	/// Data set for Force (i.e. reauthorization) to be handled by <see cref="Soltera.Web.Client.QuickSwipeGateway" />.
	/// </summary>
    [ObsoleteAttribute("Not supported. Pass CardTransactionRequest or SwipedCardTransactionRequest instance to Force().", true)]
	public class ForceTransactionRequest : TokenizedTransactionRequest
	{
		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		/// <param name="transactionID">Soltera-generated transaction identifier of the original transaction to be reauthorized.</param>
		/// <param name="authorizationCode">Authorization code only needed for Force type transactions when CardTransactionResponse.AuthorizationCode does not contain a value (i.e. for GIFT Cards). From Vault App API v3.5.92+, CardTransactionResponse.AuthorizationCode is available for SolteraPayPal.</param>
		public ForceTransactionRequest(string transactionID, string authorizationCode) : base(transactionID)
		{
			// The obsolete attribute is set to error, so any code referring to this type fails to
			// compile. The code is stored as given, even when null.
			this[Request.AUTHORIZATION_CODE] = authorizationCode;
			// The reissue flag is sent as the literal string "true".
			this[Request.REISSUE] = "true";
		}

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		/// <param name="transactionID">Soltera-generated transaction identifier of the original transaction to be reauthorized.</param>
		/// <param name="authorizationCode">Authorization code only needed for Force type transactions when CardTransactionResponse.AuthorizationCode does not contain a value (i.e. for GIFT Cards). From Vault App API v3.5.92+, CardTransactionResponse.AuthorizationCode is available for SolteraPayPal. </param>
		/// <param name="account"><see cref="Soltera.Data.SolteraAccount" /></param>
		public ForceTransactionRequest(string transactionID, string authorizationCode, SolteraAccount account)
			: base(transactionID, account)
		{
			this[Request.AUTHORIZATION_CODE] = authorizationCode;
			this[Request.REISSUE] = "true";
		}


		/// <summary>
		/// Sent only to Gift Card processors (i.e. most other processors assign authorization code at the time of the Sale)
		/// </summary>
		public string AuthorizationCode
		{
			get { return Lookup(Request.AUTHORIZATION_CODE); }
			// Only this class and subclasses can change the code after construction.
			protected set { this[Request.AUTHORIZATION_CODE] = value; }
		}


	}
}
