using System;
using System.Linq;
using Soltera.Data;

namespace Soltera.Web.Client
{
    /// <summary>
    /// Encapsulates a transaction status query response
    /// </summary>
    public class TransactionStatusResponse : Response
    {
        /// <summary>
        /// Constructs the transaction status response from the response string
        /// </summary>
        /// <param name="responseString">Response string</param>
        internal TransactionStatusResponse(String responseString)
            : base(responseString)
        {
            // The base constructor has already parsed the response, so fields are read from it
            // here.
            String stransactionamount = this[Request.TRANSACTION_AMOUNT];
            if (!String.IsNullOrEmpty(stransactionamount))
                amount = new SolteraAmount(Double.Parse(stransactionamount, System.Globalization.CultureInfo.InvariantCulture));
            String sfound = this[Request.FOUND];
            if (!String.IsNullOrEmpty(sfound))
                found = new SolteraBoolean(AsBoolean(sfound));
        }

        /// <summary>
        /// Constructs the transaction status response from the failure (negative)
        /// response code and response message.
        /// All the transaction status responses are in query-string format and 
        /// by default HTTP-200 (OK). This constructor leverages the soltera error 
        /// codes and messages to create the transction status response in failure
        /// (negative) state.
        /// </summary>
        /// <param name="errorCode">Soltera transaction processing error code</param>
        /// <param name="errorMessage">Soltera transaction processing error message</param>
        internal TransactionStatusResponse(int errorCode, String errorMessage)
            : base(errorCode, errorMessage)
        { }

        private SolteraBoolean found = null;
        private SolteraAmount amount = null;

        /// <summary>
        /// Transaction ID given to the transaction in Soltera transaction processing system
        /// </summary>
        public String TransactionID { get { return Lookup(Request.TRANSACTION_ID); } }

        /// <summary>
        /// Was the transaction ever found in the server side stored 
        /// Soltera account or not
        /// </summary>
        public Boolean Found { get { return ((found != null) ? found.Value : false); } }

        /// <summary>
        /// In the case where the transaction was found, was it APPROVED 
        /// from the transaction procesing system => SolteraGateway 
        /// </summary>
        public Boolean Approved { get { return AsBoolean(Lookup(Request.IS_APPROVED)); } }

        /// <summary>
        /// The date time of the approved or non-approved transaction
        /// resposne from SolteraGateway
        /// </summary>
        public String TransactionTimestamp { get { return Lookup(Request.TRANSACTION_TIMESTAMP); } }
        
        /// <summary>
        /// Additional response messages from the transaciton processng platform.
        /// Conveys information about the reason for decline of transaction. 
        /// </summary>
        public String AuthorizationMessage { get { return Lookup(Request.AUTHORIZATION_MESSAGE); } }

        /// <summary>
        /// The amount of the transction approved from SolteraGateway
        /// </summary>
        public SolteraAmount Amount { get { return amount; } }

        /// <summary>
        /// Cashier name
        /// </summary>
        public String Cashier { get { return Lookup(Request.CASHIER); } }
    }
}
