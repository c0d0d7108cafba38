/*
 * Runs a card sale of 25.00, refunds 10.00 of it by the sale's transaction ID, then requests
 * today's transactions as CSV and prints each row's ID, date, type, tender, amount and name.
 */
using System;
using Soltera.Data;
using Soltera.Web.Client;

namespace Soltera.Example
{
    /// <summary>
    /// A card sale, a refund of part of it, and today's transactions report, row by row.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var sale = new CardTransactionRequest
            {
                CardNumber = "4111111111111111", CardExpiration = "2812",
                Amount = new SolteraAmount(25.00), Person = new Person("Ann", "Lee")
            };
            CardTransactionResponse saleResponse = SolteraGateway.Transaction.Sale(sale);
            Console.WriteLine("Sale {0}: approved {1}, amount {2}, card {3} {4} {5}", saleResponse.TransactionID, saleResponse.Approved,
                saleResponse.Amount, saleResponse.CardBrand, saleResponse.LastFour, saleResponse.ErrorMessage);

            // The refund depends on the sale's TransactionID. Like the sale, it prints whatever
            // came back, ErrorMessage included, without checking success.
            TransactionResponse refund = SolteraGateway.Transaction.Refund(new RefundTransactionRequest(saleResponse.TransactionID, 10.00));
            Console.WriteLine("Refund {0} of {1}: approved {2}, amount {3} {4}", refund.TransactionID, refund.OriginalTransactionID,
                refund.Approved, refund.Amount, refund.ErrorMessage);

            // Start and end date are the same day as yyyy-MM-dd, so the report covers today only.
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            var report = new TransactionsReportRequest { StartDate = today, EndDate = today, ReportFormat = ReportFormat.CSV };
            TransactionsReportResponse reportResponse = SolteraGateway.Report.Transactions(report);
            // A failed report prints its ErrorMessage and ends Main before any row is read.
            if (!reportResponse.Success())
            {
                Console.WriteLine("Report failed: {0}", reportResponse.ErrorMessage);
                return;
            }
            Console.WriteLine("Today's transactions:");
            foreach (Transaction row in reportResponse.Details)
            {
                Console.WriteLine("  {0} {1} {2} {3} {4} {5}", row.transaction_id, row.authorization_date, row.transaction_type,
                    row.tender_type, row.transaction_amount, row.name);
            }
        }
    }
}
