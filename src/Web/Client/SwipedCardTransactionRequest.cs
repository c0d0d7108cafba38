using System;
using System.Linq;
using Soltera.Data;

namespace Soltera.Web.Client
{
    /// <summary>
    /// Encapsulates a Soltera Transaction Processing request for an EMV cardholder
    /// </summary>
    public class SwipedCardTransactionRequest : TransactionRequest
    {
        /// <summary>
        /// Constructs a Soltera Swipe transaction to be initialized and encrypted for processing
        /// </summary>
        public SwipedCardTransactionRequest() { this[TENDER_TYPE] = TenderType.CARD.Value; }

        /// <summary>
        /// Constructs a Soltera Swipe transaction to be initialized and encrypted for processing
        /// over the provided Soltera account.
        /// </summary>
        /// <param name="account">Account server side stored acredentials</param>
        public SwipedCardTransactionRequest(SolteraAccount account) : base(account) { this[TENDER_TYPE] = TenderType.CARD.Value; }

        /// <summary>
        /// PIN block, for debit card transactions
        /// </summary>
        public String PINBlock
        {
            // Both constructors fix the tender type to CARD, so the PIN block and key serial
            // number for debit are sent inside a CARD request.
            get { return Lookup(PIN_BLOCK); }
            set { this[PIN_BLOCK] = value; }
        }

        /// <summary>
        /// Key Serial Number, for debit card transactions
        /// </summary>        
        public String KeySerialNumber
        {
            get { return Lookup(KEY_SERIAL_NUMBER); }
            set { this[KEY_SERIAL_NUMBER] = value; }
        }

        /// <summary>
        /// EMV Card Tracks, for point-of-sale entered transactions
        /// </summary>        
        public String CardTracks
        {
            // Track data is stored exactly as given and is not parsed or checked here.
            get { return Lookup(CARD_TRACKS); }
            set { this[CARD_TRACKS] = value; }
        }
    }
}
