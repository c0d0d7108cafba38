using System;
using System.Linq;
using Soltera.Data;

namespace Soltera.Web.Client
{
    /// <summary>
    /// Encapsulates a Soltera Transactions Report request containing various
    /// search critera's for a report lookup
    /// </summary>
    public class TransactionsReportRequest : ReportRequest
    {
        private const String DATE_FORMAT = "yyyy-MM-dd HH:MM:ss";

        /// <summary>
        /// Constructs a Soltera transaction report request for Batch reports
        /// </summary>
        public TransactionsReportRequest()
            : base()
        {
            // Both constructors set the report type, so every instance asks for the transaction
            // report.
            this[REPORT_TYPE] = ReportType.TRANSACTION.Value;
        }

        /// <summary>
        /// Constructs a Soltera transaction report request for batch reports over a given 
        /// Soltera account
        /// </summary>
        /// <param name="account">Soltera transaction processing server side stored 
        /// account crendtials</param>
        public TransactionsReportRequest(SolteraAccount account)
            : base(account)
        {
            this[REPORT_TYPE] = ReportType.TRANSACTION.Value;
        }

        /// <summary>
        /// Transaction date
        /// </summary>
        public String TransactionDate
        {
            get { return Lookup(TRANSACTION_DATE); }
            set { this[TRANSACTION_DATE] = value; }
        }

        /// <summary>
        /// Action date
        /// </summary>
        public String ActionDate
        {
            get { return Lookup(ACTION_DATE); }
            set { this[ACTION_DATE] = value; }
        }

        /// <summary>
        /// Tender type 
        /// </summary>
        public TenderType TenderType
        {
            // The stored text goes back through TenderType.Lookup, so an empty or unknown stored
            // value reads as null. Assigning null stores null for the field.
            get { return TenderType.Lookup(Lookup(TENDER_TYPE)); }
            set { this[TENDER_TYPE] = (value == null ? null : value.Value); }
        }

        /// <summary>
        /// Group 
        /// </summary>
        public String Group
        {
            get { return Lookup(GROUP); }
            set { this[GROUP] = value; }
        }

        /// <summary>
        /// Start Date
        /// </summary>
        public String StartDate
        {
            get { return Lookup(START_DATE); }
            set { this[START_DATE] = value; }
        }

        /// <summary>
        /// End Date
        /// </summary>
        public String EndDate
        {
            get { return Lookup(END_DATE); }
            set { this[END_DATE] = value; }
        }

        /// <summary>
        /// Soltera assigned transaction ID
        /// </summary>
        public String TransactionID
        {
            get { return Lookup(TRANSACTION_ID); }
            // Null or empty input is ignored and any earlier ID is kept, so this setter cannot
            // clear the field.
            set { if (!String.IsNullOrEmpty(value)) this[TRANSACTION_ID] = value; }
        }

        /// <summary>
        /// Merchant System trace ID for a given transaction for the current 
        /// batch
        /// </summary>
        public String TraceID
        {
            get { return Lookup(TRACE_ID); }
            set { this[TRACE_ID] = value; }
        }

        /// <summary>
        /// Cashier name
        /// </summary>
        public String Cashier
        {
            get { return Lookup(CASHIER); }
            set { this[CASHIER] = value; }
        }

        /// <summary>
        /// Cardholder name
        /// </summary>
        public String Name
        {
            get { return Lookup(NAME); }
            set { this[NAME] = value; }
        }

        /// <summary>
        /// Hides the base Status member and maps the stored text through StatusType.Lookup.
        /// </summary>
        public new StatusType Status
        {
            get { return StatusType.Lookup(Lookup(STATUS)); }
            // A null assignment is ignored and the field is not cleared, unlike TenderType, where
            // null clears it.
            set { if (value != null) this[STATUS] = value.Value; }
        }

        /// <summary>
        /// These keep the caller's objects so the getters return them as given. The request fields
        /// hold only their string forms.
        /// </summary>
        private SolteraAmount amount = null;
        private SolteraAmount amountMin = null;
        private SolteraAmount amountMax = null;
        private SolteraBoolean batchDetail = null;

        public SolteraAmount Amount
        {
            get { return amount; }
            set 
            {
                amount = value;
                // A null reference and an amount holding double.MinValue both clear the field. Any
                // other amount is sent as double.ToString() in the invariant culture, so 12.5
                // becomes "12.5".
                if (SolteraAmount.IsNull(value))
                    Set(AMOUNT, null);
                else
                    this[AMOUNT] = value.ToString();
            }
        }

        public SolteraAmount AmountMin
        {
            get { return amountMin; }
            set
            {
                amountMin = value;
                if (SolteraAmount.IsNull(value))
                    Set(AMOUNT_MIN, null);
                else
                    this[AMOUNT_MIN] = value.ToString();
            }
        }

        public SolteraAmount AmountMax
        {
            get { return amountMax; }
            set
            {
                amountMax = value;
                if( SolteraAmount.IsNull(value))
                    Set(AMOUNT_MAX, null);
                else
                    this[AMOUNT_MAX] = value.ToString();
            }
        }

        public SolteraBoolean BatchDetail
        {
            get { return batchDetail; }
            set 
            {
                batchDetail = value;
                // Sent as "1" or "0", not as true/false. SolteraBoolean is never unset, so only a
                // null reference clears the field.
                if (value != null)
                    this[BATCH_DETAIL] = (value.Value ? "1" : "0");
                else
                    Set(BATCH_DETAIL, null);
            }
        }
    }
}
