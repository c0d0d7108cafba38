using System;
using System.Linq;
using Soltera.Data;

namespace Soltera.Web.Client
{
    /// <summary>
    /// Enumeration representing Tender Types. Currently Soltera supports 
    /// EMV CARD, debit CARD and EBT applications, and ACH
    /// </summary>
    public class TenderType : SolteraEnumeration
    {
        /// <summary>
        /// Each value is one shared instance made by the private constructor, so Lookup returns
        /// these exact objects.
        /// </summary>
        public static TenderType CARD = new TenderType("CARD");
        public static TenderType ACH = new TenderType("ACH");
        public static TenderType EBT = new TenderType("EBT");
        public static TenderType GIFT = new TenderType("GIFT");
        public static TenderType DEBIT = new TenderType("DEBIT");

        private TenderType(String value) : base(value) { }

        /// <summary>
        /// ToQueryString pairs the value with the request's tender type field name.
        /// </summary>
        protected override string Key { get { return Request.TENDER_TYPE; } }

        /// <summary>
        /// Searches through all the defined enumerated values, to find if any value matches
        /// the given input
        /// </summary>
        /// <param name="value"> The TenderType enumeration code that is to be matched against</param>
        /// <returns>Matched TenderType, where as null when there is not match anything</returns>
        public static TenderType Lookup(String value)
        {
            TenderType type = null;
            // Null or empty input returns null. Matching is exact and case-sensitive, so "card"
            // does not match CARD.
            if ( !String.IsNullOrEmpty(value))
            {
                if (CARD.Value.Equals(value))
                    type = CARD;
                else if (ACH.Value.Equals(value))
                    type = ACH;
                else if (EBT.Value.Equals(value))
                    type = EBT;
                else if (GIFT.Value.Equals(value))
                    type = GIFT;
                else if (DEBIT.Value.Equals(value))
                    type = DEBIT;
            }
            return type;
        }

    }
}
