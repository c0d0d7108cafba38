/*
 * Drives the client's transaction, scheduling and report calls against the in-process gateway stub
 * and checks the parsed responses field by field. GatewayFixture starts one stub for the whole
 * gateway collection and stops it after the last test, so every test here shares its recorded
 * payments and ID counter. Report tests therefore narrow to one row by transaction ID, by a last
 * name no other test uses, or by a separate account. Tests chain calls, feeding an earlier
 * response's TransactionID into the next request.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Soltera.Data;
using Soltera.Stubs;
using Soltera.Web.Client;
using Xunit;

namespace Soltera.Tests
{
    /// <summary>
    /// Starts the stand-in gateway once, in this process, at the BaseURL of the tests' config.
    /// </summary>
    public class GatewayFixture : IDisposable
    {
        /// <summary>
        /// other-account is used only by the account-scoping test, so an unfiltered report for it
        /// holds just that test's sale.
        /// </summary>
        private readonly GatewayStub stub = new GatewayStub(TestConfig.BaseURL, new Dictionary<string, string>
        {
            { "demo-account", "demo-key" }, { "other-account", "other-key" }
        });

        /// <summary>
        /// xUnit creates this fixture once before the collection's first test and disposes it after
        /// its last, so the listener is up throughout.
        /// </summary>
        public GatewayFixture() { stub.Start(); }

        public void Dispose() { stub.Stop(); }
    }

    /// <summary>
    /// Tests in one xUnit collection run one after another, not in parallel.
    /// </summary>
    [CollectionDefinition("gateway")]
    public class GatewayCollection : ICollectionFixture<GatewayFixture> { }

    [Collection("gateway")]
    public class GatewayTests
    {
        /// <summary>
        /// Formatted once as yyyy-MM-dd, like the stub's timestamps, which the report's date
        /// filters compare by day.
        /// </summary>
        private static readonly string Today = DateTime.Now.ToString("yyyy-MM-dd");

        /// <summary>
        /// A null amount leaves Amount null, as the Store calls pass; the stub records STORE with
        /// amount 0 and never reads transaction_amount for it.
        /// </summary>
        private static CardTransactionRequest Card(string number, double? amount, string lastName = "Lee")
        {
            return new CardTransactionRequest
            {
                CardNumber = number, CardExpiration = "2812", Person = new Person("Ann", lastName),
                Amount = amount.HasValue ? new SolteraAmount(amount.Value) : null
            };
        }

        /// <summary>
        /// The stub approves ACH payments with no check-digit test and only needs the account and
        /// routing numbers present.
        /// </summary>
        private static CheckTransactionRequest Check(double amount)
        {
            return new CheckTransactionRequest { BankAccountNumber = "000123456789", BankRoutingNumber = "021000021", CheckNumber = "1042", Amount = new SolteraAmount(amount) };
        }

        [Fact]
        public void KeyedCardSale_ApprovedForAValidNumber_DeclinedForOneFailingTheCheckDigit()
        {
            // 4111111111111111 passes the stub's Luhn test: from the right, eight undoubled 1s
            // give 8, seven doubled 1s give 14 and the doubled 4 gives 8, total 30, a multiple of
            // 10.
            CardTransactionResponse sale = SolteraGateway.Transaction.Sale(Card("4111111111111111", 25.00));
            Assert.True(sale.Success());
            Assert.True(sale.Approved.Value);
            Assert.True(sale.Keyed.Value);
            Assert.Equal(25.00, sale.Amount.Value);
            Assert.Same(CardBrand.VISA, sale.CardBrand);
            Assert.Equal("1111", sale.LastFour);
            Assert.Equal("Lee", sale.Person.LastName);

            // A last digit of 2 makes the sum 31, so the stub declines; the response still
            // succeeds, with Approved false.
            CardTransactionResponse declined = SolteraGateway.Transaction.Sale(Card("4111111111111112", 25.00));
            Assert.True(declined.Success());
            Assert.False(declined.Approved.Value);
            Assert.Contains("DECLINED", declined.AuthorizationMessage);
        }

        [Fact]
        public void SwipedCardSale_ReadsTheCardFromItsTracks()
        {
            // The stub's pattern takes the digits before '=' as the number and the next four,
            // 2812, as the expiration; the 54 prefix matches 5[1-5], giving MASTERCARD.
            var request = new SwipedCardTransactionRequest { CardTracks = ";5454545454545454=28121010000000000000?", Amount = new SolteraAmount(9.99) };
            CardTransactionResponse sale = SolteraGateway.Transaction.Sale(request);
            Assert.True(sale.Approved.Value);
            Assert.True(sale.Swiped.Value);
            Assert.Same(CardBrand.MASTERCARD, sale.CardBrand);
            Assert.Equal("2812", sale.CardExpiration);
        }

        [Fact]
        public void CheckSale_GivesACheckResponse()
        {
            CheckTransactionResponse sale = SolteraGateway.Transaction.Sale(Check(40.00));
            Assert.True(sale.Approved.Value);
            Assert.Same(TenderType.ACH, sale.TenderType);
            Assert.Equal("1042", sale.CheckNumber);
            Assert.Equal(40.00, sale.Amount.Value);
        }

        [Fact]
        public void Authorize_ThenCapturePart()
        {
            // The 37 prefix is the stub's AMERICAN EXPRESS, which the test expects as
            // CardBrand.AMEX; the stub keeps all 50.00 as capturable.
            CardTransactionResponse authorization = SolteraGateway.Transaction.Authorize(Card("378282246310005", 50.00));
            Assert.Same(CardBrand.AMEX, authorization.CardBrand);

            // Capturing 30.00 leaves 20.00 on the authorization; asking for more than is left
            // would give an error response.
            TransactionResponse capture = SolteraGateway.Transaction.Capture(new CaptureTransactionRequest(authorization.TransactionID, 30.00));
            Assert.IsType<CardTransactionResponse>(capture);
            Assert.True(capture.Approved.Value);
            Assert.Equal(30.00, capture.Amount.Value);
            Assert.Equal(authorization.TransactionID, capture.OriginalTransactionID);
        }

        [Fact]
        public void Credit_GivesACardResponse()
        {
            // 6011111111111117 matches the stub's 6011 prefix for DISCOVER.
            var credit = Assert.IsType<CardTransactionResponse>(SolteraGateway.Transaction.Credit(Card("6011111111111117", 12.00)));
            Assert.True(credit.Approved.Value);
            Assert.Same(CardBrand.DISCOVER, credit.CardBrand);

            var debit = new DebitCardTransactionRequest { CardNumber = "4111111111111111", Amount = new SolteraAmount(6.00) };
            Assert.IsType<CardTransactionResponse>(SolteraGateway.Transaction.Credit(debit));
        }

        [Fact]
        public void Force_IsApproved()
        {
            CardTransactionRequest request = Card("4111111111111111", 15.00);
            // The stub records FORCE like a sale and never reads authorization_code, so approval
            // rests on the card number alone.
            request.AuthorizationCode = "123456";
            CardTransactionResponse force = SolteraGateway.Transaction.Force(request);
            Assert.True(force.Approved.Value);
            Assert.Equal(15.00, force.Amount.Value);
        }

        [Fact]
        public void Store_ThenSaleByToken()
        {
            CardTransactionResponse stored = SolteraGateway.Transaction.Store(Card("4111111111111111", null, "Stored"));
            Assert.True(stored.Approved.Value);

            // Only the token and amount are sent; the stub copies number, expiration and tender
            // from the stored record and falls back to its names, giving 1111 and Stored.
            var sale = new CardTransactionRequest { TokenID = stored.TransactionID, Amount = new SolteraAmount(8.00) };
            CardTransactionResponse byToken = SolteraGateway.Transaction.Sale(sale);
            Assert.True(byToken.Approved.Value);
            Assert.Equal(8.00, byToken.Amount.Value);
            Assert.Equal("1111", byToken.LastFour);
            Assert.Equal("Stored", byToken.Person.LastName);
        }

        [Fact]
        public void RefundOfPart_GivesTheResponseTypeOfTheOriginalTender()
        {
            CardTransactionResponse cardSale = SolteraGateway.Transaction.Sale(Card("4111111111111111", 20.00));
            // Refunding 5.00 leaves 15.00 of the sale refundable; the test expects the response
            // type to follow the sale's tender, card here and check below.
            TransactionResponse cardRefund = SolteraGateway.Transaction.Refund(new RefundTransactionRequest(cardSale.TransactionID, 5.00));
            Assert.IsType<CardTransactionResponse>(cardRefund);
            Assert.Equal(5.00, cardRefund.Amount.Value);
            Assert.Equal(cardSale.TransactionID, cardRefund.OriginalTransactionID);

            CheckTransactionResponse checkSale = SolteraGateway.Transaction.Sale(Check(40.00));
            TransactionResponse checkRefund = SolteraGateway.Transaction.Refund(new RefundTransactionRequest(checkSale.TransactionID, 10.00));
            Assert.IsType<CheckTransactionResponse>(checkRefund);
            Assert.True(checkRefund.Approved.Value);
        }

        [Fact]
        public void Reversal_ReversesTheWholeSale()
        {
            CardTransactionResponse sale = SolteraGateway.Transaction.Sale(Card("4111111111111111", 18.00));
            // With no amount sent, the stub reverses all that is left on the sale, here the full
            // 18.00.
            CardTransactionResponse reversal = SolteraGateway.Transaction.Reverse(new ReversalTransactionRequest(sale.TransactionID));
            Assert.True(reversal.Approved.Value);
            Assert.Equal(18.00, reversal.Amount.Value);
            Assert.Equal(sale.TransactionID, reversal.OriginalTransactionID);
        }

        [Fact]
        public void SettleBatch_GivesTheSaleABatch()
        {
            CardTransactionResponse sale = SolteraGateway.Transaction.Sale(Card("4111111111111111", 11.00));
            // Settling batches every approved, unbatched payment of the account, including earlier
            // tests' payments.
            Assert.True(SolteraGateway.Transaction.SettleBatch().Success());

            // Filtering on the one transaction ID keeps Assert.Single true however many payments
            // the shared stub holds.
            var request = new TransactionsReportRequest { TransactionID = sale.TransactionID, ReportFormat = ReportFormat.CSV };
            Transaction row = Assert.Single(SolteraGateway.Report.Transactions(request).Details);
            Assert.False(string.IsNullOrEmpty(row.batch_id));
        }

        [Fact]
        public void Initiate_SaleUnderThatID_ThenStatusFound_AndUnknownIDNotFound()
        {
            // The stub reserves the new ID for demo-account and accepts it once as transaction_id
            // on that account's next payment.
            InitiateTransactionResponse initiated = SolteraGateway.Transaction.Initiate();
            Assert.True(initiated.Success());
            CardTransactionRequest request = Card("4111111111111111", 21.50);
            request.TransactionID = initiated.TransactionID;
            request.Cashier = "Sam";
            Assert.Equal(initiated.TransactionID, SolteraGateway.Transaction.Sale(request).TransactionID);

            TransactionStatusResponse status = SolteraGateway.Transaction.Status(initiated.TransactionID);
            Assert.True(status.Found);
            Assert.True(status.Approved);
            Assert.Equal(21.50, status.Amount.Value);
            Assert.Equal("Sam", status.Cashier);

            // For an unknown ID the stub answers normally with found=0 rather than an error, so
            // Found is false.
            Assert.False(SolteraGateway.Transaction.Status("no-such-id").Found);
        }

        [Fact]
        public void Schedule_SetupEditStatusAndCancel()
        {
            CardTransactionResponse stored = SolteraGateway.Transaction.Store(Card("4111111111111111", null, "Monthly"));
            // The stub sets the next payment date to the start date, so both compare equal.
            DateTime start = DateTime.Today.AddDays(7);
            var setup = new SchedulingRequest
            {
                TokenID = stored.TransactionID, RecurringPaymentAmount = new SolteraAmount(15.00),
                RecurringSchedule = RecurringSchedule.PERIOD_1M, StartDate = new SolteraDate(start)
            };
            SchedulingResponse created = SolteraGateway.Schedule.Setup(setup);
            Assert.True(created.Success());
            Assert.Same(ScheduleStatus.ENABLED, created.Status);
            Assert.Equal(start, created.NextRecurringPaymentDate.Value);
            Assert.Equal("Monthly", created.Person.LastName);
            Assert.Equal("1111", created.LastFour);

            // The edit sends only the amount; the stub copies the stored record and overwrites
            // only fields the request fills, so token, schedule and start date survive its
            // required-field checks.
            var edit = new SchedulingRequest { RecurringID = created.RecurringID, RecurringPaymentAmount = new SolteraAmount(20.00) };
            Assert.Equal(20.00, SolteraGateway.Schedule.Edit(edit).RecurringPaymentAmount.Value);
            SchedulingResponse details = SolteraGateway.Schedule.Status(created.RecurringID);
            Assert.Equal(20.00, details.RecurringPaymentAmount.Value);
            Assert.Same(RecurringSchedule.PERIOD_1M, details.RecurringSchedule);

            // Cancelling only sets the status; the stub still rechecks the stored token and
            // required fields.
            Assert.Same(ScheduleStatus.CANCELLED, SolteraGateway.Schedule.Cancel(created.RecurringID).Status);
        }

        [Fact]
        public void TransactionsReport_InMemory_KeepsTheFilteredRows()
        {
            CardTransactionResponse sale = SolteraGateway.Transaction.Sale(Card("4111111111111111", 33.00, "Répörted"));
            // No other test uses the last name Répörted, so the name filter and today's dates
            // leave one row. Its non-ASCII letters must survive URL encoding and the UTF-8 report
            // body, in both JSON and CSV.
            var request = new TransactionsReportRequest { StartDate = Today, EndDate = Today, Name = "Ann Répörted", ReportFormat = ReportFormat.JSON };
            TransactionsReportResponse report = SolteraGateway.Report.Transactions(request);
            Assert.True(report.Success());
            Transaction row = Assert.Single(report.Details);
            Assert.Equal(sale.TransactionID, row.TransactionID);
            // The stub writes amounts with two decimals, and the row keeps the text 33.00.
            Assert.Equal("33.00", row.transaction_amount);

            request.ReportFormat = ReportFormat.CSV;
            Assert.Equal("Ann Répörted", Assert.Single(SolteraGateway.Report.Transactions(request).Details).name);
        }

        [Fact]
        public void TransactionsReport_ToAFile()
        {
            CardTransactionResponse sale = SolteraGateway.Transaction.Sale(Card("4111111111111111", 34.00));
            string path = Path.Combine(Path.GetTempPath(), "soltera-report-" + sale.TransactionID + ".xml");
            var request = new TransactionsReportRequest
            {
                TransactionID = sale.TransactionID, ReportFormat = ReportFormat.XML,
                PersistMode = ReportRequest.PersistModeOptions.FILE, FileName = path
            };
            TransactionsReportResponse report = SolteraGateway.Report.Transactions(request);
            Assert.True(report.Success());
            // With FILE persistence the test expects the report written to FileName and Details
            // left null.
            Assert.Null(report.Details);
            Assert.Contains("<transaction_id>" + sale.TransactionID + "</transaction_id>", File.ReadAllText(path));
            File.Delete(path);
        }

        [Fact]
        public void TransactionsReport_ForARequestsOwnAccount()
        {
            var other = new SolteraAccount("other-account", "other-key");
            CardTransactionResponse sale = SolteraGateway.Transaction.Sale(new CardTransactionRequest(other) { CardNumber = "4111111111111111", Amount = new SolteraAmount(7.00) });

            // The stub scopes records and reports by each request's account_id, so this unfiltered
            // report holds only this test's sale.
            TransactionsReportResponse report = SolteraGateway.Report.Transactions(new TransactionsReportRequest(other));
            Assert.True(report.Success());
            Transaction row = Assert.Single(report.Details);
            Assert.Equal(sale.TransactionID, row.transaction_id);
            Assert.Equal("other-account", row.account_id);
        }

        [Fact]
        public void WrongCredentials_GiveAnErrorResponse()
        {
            // A known account with the wrong key gets the stub's key/value error answer with error
            // code 100.
            var request = new CardTransactionRequest(new SolteraAccount("demo-account", "wrong-key")) { CardNumber = "4111111111111111", Amount = new SolteraAmount(5.00) };
            CardTransactionResponse sale = SolteraGateway.Transaction.Sale(request);
            Assert.False(sale.Success());
            Assert.True(sale.Error);
            Assert.NotEqual(0, sale.ErrorCode);

            // For reports the stub answers bad credentials with HTTP status 601 and the bare
            // message as the body; the test expects these as ErrorCode and ErrorMessage.
            TransactionsReportResponse report = SolteraGateway.Report.Transactions(new TransactionsReportRequest(new SolteraAccount("demo-account", "wrong-key")));
            Assert.Equal(601, report.ErrorCode);
            Assert.Contains("Unknown account_id", report.ErrorMessage);
        }

        [Fact]
        public void AmountsUnderACommaDecimalCulture_GoAndComeWithADot()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // Comma decimals with dot grouping. The original culture is restored in finally, so
            // later tests on this thread are unaffected.
            var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            comma.NumberFormat.NumberGroupSeparator = ".";
            CultureInfo.CurrentCulture = comma;
            try
            {
                // The stub reads amounts with the invariant culture and thousands allowed, so a
                // request of 12,50 would be read as 1250. Equality with 12.50 in the sale and
                // status answers, and 9.75 in the schedule answer, shows amounts travel with a
                // dot.
                CardTransactionResponse sale = SolteraGateway.Transaction.Sale(Card("4111111111111111", 12.50));
                Assert.Equal(12.50, sale.Amount.Value);
                Assert.Equal(12.50, SolteraGateway.Transaction.Status(sale.TransactionID).Amount.Value);
                var setup = new SchedulingRequest
                {
                    TokenID = sale.TransactionID, RecurringPaymentAmount = new SolteraAmount(9.75),
                    RecurringSchedule = RecurringSchedule.PERIOD_1M, StartDate = new SolteraDate(DateTime.Today.AddDays(7))
                };
                Assert.Equal(9.75, SolteraGateway.Schedule.Setup(setup).RecurringPaymentAmount.Value);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
