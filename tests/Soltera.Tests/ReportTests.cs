/*
 * Checks that transaction reports become Transaction rows. CsvSerializer is tested directly
 * through Read, and TransactionsReportResponse.FetchDetails is given the same two rows as CSV,
 * JSON and XML. Every input is an in-memory string.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Soltera.Data;
using Soltera.Utilities.Csv;
using Soltera.Web.Client;
using Xunit;

namespace Soltera.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Encodes the text as ASCII into a MemoryStream. The explicit cast throws if Deserialize
        /// returns anything other than a List&lt;Transaction&gt;.
        /// </summary>
        private static List<Transaction> Read(string csv, bool qualifier, bool lineNumbers)
        {
            var serializer = new CsvSerializer<Transaction> { UseTextQualifier = qualifier, UseLineNumbers = lineNumbers };
            return (List<Transaction>)serializer.Deserialize(new MemoryStream(Encoding.ASCII.GetBytes(csv)));
        }

        [Fact]
        public void CsvSerializer_FillsRowsByColumnName_WithQualifiersAndLineNumbers()
        {
            // The blank line after the header must not become a row. Exactly two rows are
            // expected, filled by the header names.
            var rows = Read("transaction_id,name,transaction_amount\n\n1001,Ann Lee,12.50\n1002,Bo Chan,3.00\n", false, false);
            Assert.Equal(new[] { "1001", "1002" }, rows.Select(r => r.TransactionID));
            Assert.Equal(new[] { "Ann Lee", "Bo Chan" }, rows.Select(r => r.name));

            // With line numbers on, the first field of every line, header included, is a line
            // number and not a column. With the qualifier on, the quoted comma stays inside the
            // name.
            rows = Read("1,transaction_id,name\n2,1001,\"Lee, Ann\"\n", true, true);
            Assert.Equal("1001", rows.Single().transaction_id);
            Assert.Equal("Lee, Ann", rows.Single().name);
        }

        [Fact]
        public void CsvSerializer_RejectsIgnoredColumnAndShortRow_NamingTheLine()
        {
            var ignored = Assert.Throws<InvalidCsvFormatException>(() => Read("TransactionID,name\n1001,Ann\n", false, false));
            Assert.Contains("Line 1", ignored.Message);
            var shortRow = Assert.Throws<InvalidCsvFormatException>(() => Read("transaction_id,name\n1001,Ann\n1002\n", false, false));
            Assert.Contains("Line 3", shortRow.Message);
        }

        [Theory]
        [InlineData("CSV", "transaction_id,transaction_amount\n1001,12.50\n1002,3.00\n")]
        [InlineData("JSON", "[{\"transaction_id\":\"1001\",\"transaction_amount\":\"12.50\"},{\"transaction_id\":\"1002\",\"transaction_amount\":\"3.00\"}]")]
        [InlineData("XML", "<transactions><transaction><transaction_id>1001</transaction_id><transaction_amount>12.50</transaction_amount></transaction>"
            + "<transaction><transaction_id>1002</transaction_id><transaction_amount>3.00</transaction_amount></transaction></transactions>")]
        public void FetchDetails_ReadsTheSameRowsInEveryFormat(string format, string report)
        {
            var response = new TransactionsReportResponse("error=false&error_code=0");
            response.FetchDetails(report, ReportFormat.Lookup(format));

            Assert.Equal(new[] { "1001", "1002" }, response.Details.Select(t => t.TransactionID));
            // Amounts are compared as text, so the trailing zero in 12.50 must survive every
            // format.
            Assert.Equal(new[] { "12.50", "3.00" }, response.Details.Select(t => t.transaction_amount));
        }
    }
}
