/*
 * Defines a fixed set of transaction type values as shared static instances and maps incoming text
 * back to them. The constructor is private, so no other code can create further instances. Through
 * the base ToQueryString, each instance renders as transaction_type=<value>.
 */
using System;
using System.Linq;
using Soltera.Data;

namespace Soltera.Web.Client
{
    /// <summary>
    /// Enumeration representing different transaction types supported 
    /// by Soltera.
    /// </summary>
    class TransactionType : SolteraEnumeration
    {
        public static TransactionType AUTHORIZATION = new TransactionType("AUTHORIZATION");
        public static TransactionType CAPTURE = new TransactionType("CAPTURE");
        public static TransactionType CREDIT = new TransactionType("CREDIT");
        public static TransactionType FORCE = new TransactionType("FORCE");
        public static TransactionType REFUND = new TransactionType("REFUND");
        public static TransactionType REVERSAL = new TransactionType("REVERSAL");
        public static TransactionType SALE = new TransactionType("SALE");
        /// <summary>
        /// This field carries the text SETTLE-BATCH, so Lookup matches "SETTLE-BATCH" and not
        /// "SETTLE".
        /// </summary>
        public static TransactionType SETTLE = new TransactionType("SETTLE-BATCH");
        public static TransactionType STORE = new TransactionType("STORE");

        private TransactionType(String value) : base(value) { }

        protected override string Key { get { return "transaction_type"; } }

        /// <summary>
        /// Verifies if the given input is one of the enumerated transaction
        /// type values
        /// </summary>
        /// <param name="value">String value for Transaction Type</param>
        /// <returns>TransactionType</returns>
        public static TransactionType Lookup(String value)
        {
            TransactionType type = null;
            // Null or empty input skips every comparison and returns null.
            if ( !String.IsNullOrEmpty(value) ) {
                // Comparisons run in declaration order with case-sensitive ordinal Equals, so
                // "sale" in lower case matches nothing and returns null, while "SALE" returns the
                // SALE instance.
                if (AUTHORIZATION.Value.Equals(value))
                    type = AUTHORIZATION;
                 else if (CAPTURE.Value.Equals(value))
                    type = CAPTURE;
                else if (CREDIT.Value.Equals(value))
                    type = CREDIT;
                else if (FORCE.Value.Equals(value))
                    type = FORCE;
                else if (REFUND.Value.Equals(value))
                    type = REFUND;
                else if ( REVERSAL.Value.Equals(value) )
                    type = REVERSAL;
                else if (SALE.Value.Equals(value))
                    type = SALE;
                else if (SETTLE.Value.Equals(value))
                    type = SETTLE;
                else if (STORE.Value.Equals(value))
                    type = STORE;
            }
            // Callers must handle null for any text outside the nine defined values.
            return type;
        }
    }
}
