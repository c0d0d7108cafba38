using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Text.Json;
using System.Xml.Linq;
using Soltera.Data;
using Soltera.Utilities.Csv;
using Soltera.Utilities.Xml;

namespace Soltera.Web.Client
{
    /// <summary>
    /// The transaction report lookup result
    /// </summary>
    public class TransactionsReportResponse : ReportResponse<Transaction>
    {
        /// <summary>
        /// Constructs the transaction report lookup result from the query-string
        /// based http response. Used internally.
        /// </summary>
        /// <param name="queryString">Query string http response</param>
        internal TransactionsReportResponse(String queryString) : base(queryString) { }

        /// <summary>
        /// Constructs the transaction report lookup response from the failure
        /// (negative) response code and response message. All the transaction report
        /// responses are in query-string format and by default HTTP-200 (OK). This 
        /// constructor leverages the soltera error codes and messages to create 
        /// the transaction response in failure (negative) state. Used internally
        /// </summary>
        /// <param name="errorCode">Soltera transaction processing error code</param>
        /// <param name="errorMessage">Soltera transaction processosing error code</param>
        internal TransactionsReportResponse(int errorCode, String errorMessage) : base(errorCode, errorMessage) { }


        /// <summary>
        /// Fully description transaction report rows returned from Soltera transaction 
        /// processing in various format
        /// </summary>
        /// <param name="strDetails">Stream containing transaction report</param>
        /// <param name="responseFormat">Format of the response</param>
        public override void FetchDetails(String strDetails, ReportFormat responseFormat)
        {
            // A null format is treated as CSV. Any format other than CSV, JSON or XML throws
            // ArgumentException.
            if (responseFormat == null || responseFormat == ReportFormat.CSV)
                FetchDetails_CSV(strDetails);
            else if (responseFormat == ReportFormat.JSON)
                FetchDetails_JSON(strDetails);
            else if (responseFormat == ReportFormat.XML)
                FetchDetails_XML(strDetails);
            else
                throw new ArgumentException("Not Supported ReportFormat Enumerated Value ");
        }

        internal void FetchDetails_CSV(String strDetails)
        {
            // Cleared first, so that rows from an earlier call are not left in details if
            // deserialization throws.
            details = null;
            // The report text is encoded as UTF-8, the encoding the serializer reads it back in.
            MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(strDetails));

            CsvSerializer<Transaction> serializer = new CsvSerializer<Transaction>();
            // Text qualifiers and line numbers are both turned off for this report layout.
            serializer.UseTextQualifier = false;
            serializer.UseLineNumbers = false;

            // The cast expects the serializer to return a List<Transaction>. Any other collection
            // type throws InvalidCastException.
            details = (List<Transaction>)serializer.Deserialize(memoryStream);
        }

        internal void FetchDetails_XML(String strDetails)
        {
            // One <transaction> element per row under the root, each read on its own.
            details = XDocument.Parse(strDetails).Root.Elements("transaction")
                .Select(element => XMLHelper.FromXml<Transaction>(element.ToString())).ToList();
        }

        internal void FetchDetails_JSON(String strDetails)
        {
            // An array of objects keyed by Transaction's property names.
            details = JsonSerializer.Deserialize<List<Transaction>>(strDetails);
        }
    }
}
