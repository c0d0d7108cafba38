/*
 * Builds transaction status queries, sends them through the inherited Process and wraps the reply
 * string in a response object. Status requests carry a transaction id and the
 * GET_TRANSACTION_STATUS action. Initiate requests carry only the GET_TRANSACTION_ID action, and
 * their reply becomes an InitiateTransactionResponse. Each public call has one overload that
 * passes a SolteraAccount to the Request base constructor and one that does not. The action is
 * stored as a plain request field under the ACTION key and turned back into an ActionType by
 * looking that text up again.
 */
using System;
using System.Linq;
using Soltera.Data;

namespace Soltera.Web.Client
{
    /// <summary>
    /// Encapsulate the Soltera transaction status query Tasks
    /// </summary>
    class TransactionStatusGateway : Gateway
    {
        /// <summary>
        /// Names this gateway's API "tsapi"; the APIVersion override just returns the Gateway
        /// result.
        /// </summary>
        internal override String APIType() { return "tsapi"; }
        internal override String APIVersion() { return base.APIVersion(); }


        internal TransactionStatusGateway() { }

        /// <summary>
        /// Gets the transction status for the given transaction
        /// in server side stored account model
        /// </summary>
        /// <param name="transactionID">Soltera transactionID</param>
        /// <returns>Amount of the transaction, found, timestamp, is approved</returns>
        public TransactionStatusResponse Status(String transactionID)
        {
            TransactionStatusRequest request =
                new TransactionStatusRequest(transactionID);

            // Process returns the raw reply string; the response constructor reads the amount and
            // the found flag out of it, leaving both null when the reply lacks them.
            return new TransactionStatusResponse(Process(request));
        }

        /// <summary>
        /// Gets the transaction status for the given transaction
        /// in given Soltera merchant account model
        /// </summary>
        /// <param name="transactionID">Soltera transacionID</param>
        /// <param name="account">Soltera merchant account</param>
        /// <returns>Amount of the transaction, found, timestamp, is approved</returns>
        public TransactionStatusResponse Status(String transactionID, SolteraAccount account)
        {
            TransactionStatusRequest request =
                new TransactionStatusRequest(transactionID, account);

            return new TransactionStatusResponse(Process(request));
        }

        public InitiateTransactionResponse Initiate()
        {
            TransactionStatusRequest request =
                 new TransactionStatusRequest();

            return _Initiate(request);
        }

        public InitiateTransactionResponse Initiate(SolteraAccount account)
        {
            TransactionStatusRequest request =
                 new TransactionStatusRequest(account);

            return _Initiate(request);
        }

        /// <summary>
        /// Shared by both Initiate overloads so the send-and-wrap step exists once; it accepts any
        /// Request, not only status requests.
        /// </summary>
        internal InitiateTransactionResponse _Initiate(Request request)
        {
            String response = Process(request);
            return new InitiateTransactionResponse(response);
        }

        private class ActionType : SolteraEnumeration
        {
            public static readonly ActionType
                GET_TRANSACTION_ID = new ActionType("GET_TRANSACTION_ID"),
                GET_TRANSACTION_STATUS = new ActionType("GET_TRANSACTION_STATUS");

            /// <summary>
            /// Matches by exact, case-sensitive string equality; null, empty or unrecognized text
            /// yields null.
            /// </summary>
            public static ActionType Lookup(String value)
            {
                ActionType instance = null;
                if (!String.IsNullOrEmpty(value))
                {
                    if (GET_TRANSACTION_ID.Value.Equals(value))
                        instance = GET_TRANSACTION_ID;
                    else if (GET_TRANSACTION_STATUS.Value.Equals(value))
                        instance = GET_TRANSACTION_STATUS;
                }
                return instance;
            }

            private ActionType(String value) : base(value) { }

            /// <summary>
            /// With this key, ToQueryString renders an instance as action=GET_TRANSACTION_ID or
            /// action=GET_TRANSACTION_STATUS.
            /// </summary>
            protected override string Key { get { return "action"; } }
        }

        private class TransactionStatusRequest : Request
        {
            public TransactionStatusRequest()
                : base() 
            {
                ActionType = ActionType.GET_TRANSACTION_ID;
            }
            public TransactionStatusRequest(SolteraAccount account) : base(account)
            {
                ActionType = ActionType.GET_TRANSACTION_ID;
            }

            public TransactionStatusRequest(String transactionID)
                : base()
            {
                this[TRANSACTION_ID] = transactionID;
                ActionType = ActionType.GET_TRANSACTION_STATUS;
            }

            public TransactionStatusRequest(String transactionID, SolteraAccount account)
                : base(account)
            {
                this[TRANSACTION_ID] = transactionID;
                ActionType = ActionType.GET_TRANSACTION_STATUS;
            }

            public ActionType ActionType
            {
                // Reads the stored action text back into one of the two instances; a missing or
                // unrecognized value gives null.
                get { return ActionType.Lookup(Lookup(ACTION)); }
                // Stores the enumeration's text under ACTION, not the object itself.
                protected set { this[ACTION] = value.Value; }
            }
        }
    }
}
