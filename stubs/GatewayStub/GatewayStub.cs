// Stand-in for the payment gateway, for the library's tests and example only: a plain in-memory
// HTTP server on loopback. It answers the qsapi, tsapi, slapi and rsapi requests the library
// sends, with the fields the library reads, each computed from the request and from what it
// recorded before. Nothing is kept once it stops.
// Start: dotnet run --project stubs/GatewayStub [prefix] [ID:KEY ...]
// (default prefix http://127.0.0.1:18080/, default account demo-account:demo-key)
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace Soltera.Stubs
{
    public class GatewayStub
    {
        private const int UNKNOWN_CREDENTIALS = 100, MISSING_FIELD = 200, UNKNOWN_ID = 300, BAD_REQUEST = 400;
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private static readonly string[][] Brands =
        {
            new[] { "^4", "VISA" }, new[] { "^(5[1-5]|2[2-7])", "MASTERCARD" },
            new[] { "^3[47]", "AMERICAN EXPRESS" }, new[] { "^(6011|65|64[4-9])", "DISCOVER" }
        };
        private static readonly string[] ScheduleFields =
        {
            "token_id", "recurring_payment_amount", "recurring_schedule", "start_date",
            "recurring_payments_remaining", "label", "reference_date", "status"
        };
        private static readonly string[] Columns =
        {
            "transaction_id", "account_id", "authorization_date", "transaction_type", "tender_type",
            "transaction_amount", "name", "card_brand", "last4", "card_expiration", "keyed", "swiped",
            "authorization_msg", "authorization_code", "cashier", "group", "batch_id", "batch_date"
        };

        /// <summary>One recorded transaction; its token is its transaction ID.</summary>
        private class Payment
        {
            public string Account, Id, Original, Type, Tender, Number, Expiration, First, Last, Cashier, Group;
            public string CheckNumber, Keyed, Swiped, Message, AuthCode, Timestamp, BatchId, BatchDate;
            public decimal Amount, Left;
            public bool Approved;

            public Payment Copy() { return (Payment)MemberwiseClone(); }
        }

        private class Refusal : Exception
        {
            public readonly int Code;
            public Refusal(int code, string message) : base(message) { Code = code; }
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly IDictionary<string, string> accounts;
        private readonly Dictionary<string, Payment> payments = new Dictionary<string, Payment>();
        private readonly Dictionary<string, string> reserved = new Dictionary<string, string>();
        private readonly Dictionary<string, Tuple<string, NameValueCollection>> schedules = new Dictionary<string, Tuple<string, NameValueCollection>>();
        private int lastId = 100000;

        public GatewayStub(string prefix, IDictionary<string, string> accounts)
        {
            listener.Prefixes.Add(prefix);
            this.accounts = accounts;
        }

        public static void Main(string[] args)
        {
            string prefix = "http://127.0.0.1:18080/";
            var accounts = new Dictionary<string, string>();
            foreach (string arg in args)
            {
                if (arg.StartsWith("http"))
                    prefix = arg;
                else
                    accounts[arg.Substring(0, arg.IndexOf(':'))] = arg.Substring(arg.IndexOf(':') + 1);
            }
            if (accounts.Count == 0)
                accounts["demo-account"] = "demo-key";
            new GatewayStub(prefix, accounts).Start();
            Console.WriteLine("Gateway stand-in listening on {0} (Ctrl+C stops it)", prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        /// <summary>Answers one request at a time, so the records need no lock.</summary>
        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }

                NameValueCollection request;
                using (var reader = new StreamReader(context.Request.InputStream))
                    request = HttpUtility.ParseQueryString(reader.ReadToEnd());
                string[] path = context.Request.Url.AbsolutePath.Split('/', StringSplitOptions.RemoveEmptyEntries);
                string api = path.Length > 1 ? path[1] : "";
                string account = request["account_id"] ?? "", key;
                bool known = accounts.TryGetValue(account, out key) && key == request["api_accesskey"];
                int status = 200;
                string body;
                try
                {
                    if (!known)
                        throw new Refusal(UNKNOWN_CREDENTIALS, "Unknown account_id or api_accesskey");
                    switch (api)
                    {
                        case "qsapi": body = Transaction(account, request); break;
                        case "tsapi": body = TransactionStatus(account, request); break;
                        case "slapi": body = Schedule(account, request); break;
                        case "rsapi": body = Report(account, request); break;
                        default: throw new Refusal(BAD_REQUEST, "Unknown API " + api);
                    }
                }
                catch (Exception ex)
                {
                    int code = ex is Refusal ? ((Refusal)ex).Code : BAD_REQUEST;
                    body = "error=true&error_code=" + code + "&error_message=" + HttpUtility.UrlEncode(ex.Message);
                    // Reports carry data, not key/value pairs, so their errors are 6xx statuses
                    // with the message as the body.
                    if (api == "rsapi")
                    {
                        status = code == UNKNOWN_CREDENTIALS ? 601 : 611;
                        body = ex.Message;
                    }
                }
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private string Transaction(string account, NameValueCollection request)
        {
            string type = Required(request, "transaction_type");
            switch (type)
            {
                case "SALE": case "AUTHORIZATION": case "CREDIT": case "FORCE": case "STORE":
                    return Form(Describe(Pay(account, type, request)));
                case "CAPTURE": case "REFUND": case "REVERSAL":
                    return Form(Describe(FollowUp(account, type, request)));
                case "SETTLE-BATCH":
                    string batch = NextId();
                    foreach (Payment p in payments.Values.Where(p => p.Account == account && p.Approved && p.BatchId == null))
                    {
                        p.BatchId = batch;
                        p.BatchDate = DateTime.Now.ToString("yyyy-MM-dd");
                    }
                    return Form(new NameValueCollection());
                default:
                    throw new Refusal(BAD_REQUEST, "Unknown transaction_type " + type);
            }
        }

        private Payment Pay(string account, string type, NameValueCollection request)
        {
            var p = new Payment
            {
                Account = account, Type = type, Tender = request["tender_type"], Expiration = request["card_expiration"],
                First = request["first_name"], Last = request["last_name"], Cashier = request["cashier"], Group = request["group"],
                CheckNumber = request["check_number"], Keyed = request["card_number"] != null ? "1" : "0",
                Swiped = request["card_tracks"] != null ? "1" : "0"
            };
            if (request["token_id"] != null)
            {
                Payment stored = Find(account, request["token_id"]);
                p.Tender = stored.Tender;
                p.Number = stored.Number;
                p.Expiration = stored.Expiration;
                p.First = p.First ?? stored.First;
                p.Last = p.Last ?? stored.Last;
            }
            else if (p.Tender == "ACH")
            {
                p.Number = Required(request, "bank_account_number");
                Required(request, "bank_routing_number");
            }
            else if (request["card_tracks"] != null)
            {
                // Track 2 (number=YYMM...) or track 1 (Bnumber^NAME^YYMM...).
                Match track = Regex.Match(request["card_tracks"], @"(\d{12,19})(?:=|\^[^^]*\^)(\d{4})");
                if (!track.Success)
                    throw new Refusal(BAD_REQUEST, "Unreadable card_tracks");
                p.Number = track.Groups[1].Value;
                p.Expiration = track.Groups[2].Value;
            }
            else
            {
                p.Number = Required(request, "card_number");
            }
            p.Amount = type == "STORE" ? 0 : Amount(Required(request, "transaction_amount"));
            p.Approved = p.Tender == "ACH" || Luhn(p.Number);
            p.Message = p.Approved ? "APPROVED" : "DECLINED: the card number fails the check digit test";

            string id = request["transaction_id"];
            string owner;
            if (id != null && (!reserved.TryGetValue(id, out owner) || owner != account))
                throw new Refusal(UNKNOWN_ID, "Unknown transaction_id " + id);
            if (id != null)
                reserved.Remove(id);
            return Record(p, id ?? NextId(), p.Approved ? p.Amount : 0);
        }

        /// <summary>Capture, refund or reversal of an earlier transaction, named by token_id.</summary>
        private Payment FollowUp(string account, string type, NameValueCollection request)
        {
            Payment original = Find(account, Required(request, "token_id"));
            decimal amount = type == "REVERSAL" || request["transaction_amount"] == null
                ? original.Left : Amount(request["transaction_amount"]);
            if (amount > original.Left)
                throw new Refusal(BAD_REQUEST, string.Format("Amount {0} exceeds the {1} left of transaction {2}", Money(amount), Money(original.Left), original.Id));
            original.Left -= amount;

            Payment p = original.Copy();
            p.Type = type;
            p.Original = original.Id;
            p.Amount = amount;
            p.BatchId = p.BatchDate = null;
            return Record(p, NextId(), type == "CAPTURE" ? amount : 0);
        }

        private Payment Record(Payment p, string id, decimal left)
        {
            p.Id = id;
            p.Left = left;
            p.AuthCode = p.Approved ? Random.Shared.Next(100000, 1000000).ToString(Invariant) : null;
            p.Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", Invariant);
            payments[id] = p;
            return p;
        }

        private string TransactionStatus(string account, NameValueCollection request)
        {
            string action = Required(request, "action");
            if (action == "GET_TRANSACTION_ID")
            {
                string id = NextId();
                reserved[id] = account;
                return Form(new NameValueCollection { { "transaction_id", id } });
            }
            if (action != "GET_TRANSACTION_STATUS")
                throw new Refusal(BAD_REQUEST, "Unknown action " + action);

            string transactionID = Required(request, "transaction_id");
            Payment p;
            if (!payments.TryGetValue(transactionID, out p) || p.Account != account)
                return Form(new NameValueCollection { { "transaction_id", transactionID }, { "found", "0" } });
            return Form(new NameValueCollection
            {
                { "transaction_id", p.Id }, { "found", "1" }, { "transaction_approved", p.Approved ? "1" : "0" },
                { "transaction_amount", Money(p.Amount) }, { "transaction_timestamp", p.Timestamp },
                { "authorization_message", p.Message }, { "cashier", p.Cashier }
            });
        }

        private string Schedule(string account, NameValueCollection request)
        {
            string action = Required(request, "action");
            NameValueCollection record;
            if (action == "SETUP")
            {
                record = new NameValueCollection { { "recurring_id", NextId() }, { "status", "ENABLED" } };
            }
            else
            {
                string id = Required(request, "recurring_id");
                Tuple<string, NameValueCollection> stored;
                if (!schedules.TryGetValue(id, out stored) || stored.Item1 != account)
                    throw new Refusal(UNKNOWN_ID, "Unknown recurring_id " + id);
                record = new NameValueCollection(stored.Item2);
            }

            if (action == "SETUP" || action == "EDIT")
            {
                foreach (string field in ScheduleFields.Where(field => !string.IsNullOrEmpty(request[field])))
                    record[field] = request[field];
            }
            else if (action == "CANCEL")
            {
                record["status"] = "CANCELLED";
            }
            else if (action != "GET_DETAILS")
            {
                throw new Refusal(BAD_REQUEST, "Unknown action " + action);
            }

            // Checked on the whole record, so an edit can't leave it without what setup needs.
            Payment payment = Find(account, Required(record, "token_id"));
            Amount(Required(record, "recurring_payment_amount"));
            string schedule = Required(record, "recurring_schedule");
            record["start_date"] = DateTime.Parse(Required(record, "start_date"), Invariant).ToString("yyyy-MM-dd");
            record["next_recurring_payment_date"] = record["start_date"];
            Match period = Regex.Match(schedule, "^PERIOD_([0-9]+)([WMY])$");
            record["recurring_schedule_description"] = !period.Success ? schedule.Replace('_', ' ')
                : string.Format("Every {0} {1}{2}", period.Groups[1].Value,
                    period.Groups[2].Value == "W" ? "week" : period.Groups[2].Value == "M" ? "month" : "year",
                    period.Groups[1].Value == "1" ? "" : "s");
            record["first_name"] = payment.First;
            record["last_name"] = payment.Last;
            record["last4"] = Last4(payment);
            schedules[record["recurring_id"]] = Tuple.Create(account, record);
            return Form(record);
        }

        private string Report(string account, NameValueCollection request)
        {
            if (request["report_type"] != "TRANSACTION")
                throw new Refusal(BAD_REQUEST, "Unknown report_type " + request["report_type"]);

            var filters = new Dictionary<string, Func<Payment, string, bool>>
            {
                { "start_date", (p, v) => DateTime.Parse(p.Timestamp, Invariant).Date >= DateTime.Parse(v, Invariant).Date },
                { "end_date", (p, v) => DateTime.Parse(p.Timestamp, Invariant).Date <= DateTime.Parse(v, Invariant).Date },
                { "transaction_id", (p, v) => p.Id == v },
                { "tender_type", (p, v) => p.Tender == v },
                { "status", (p, v) => (p.Approved ? "approved" : "declined") == v },
                { "name", (p, v) => Name(p).IndexOf(v, StringComparison.OrdinalIgnoreCase) >= 0 },
                { "cashier", (p, v) => p.Cashier == v },
                { "group", (p, v) => p.Group == v },
                { "amount", (p, v) => p.Amount == Amount(v) },
                { "amount_min", (p, v) => p.Amount >= Amount(v) },
                { "amount_max", (p, v) => p.Amount <= Amount(v) }
            };
            IEnumerable<Payment> rows = payments.Values.Where(p => p.Account == account);
            foreach (var filter in filters.Where(filter => !string.IsNullOrEmpty(request[filter.Key])))
                rows = rows.Where(p => filter.Value(p, request[filter.Key])).ToList();

            string[][] table = rows.Select(p => new[]
            {
                p.Id, p.Account, p.Timestamp, p.Type, p.Tender, Money(p.Amount), Name(p), Brand(p), Last4(p),
                p.Expiration, p.Keyed, p.Swiped, p.Message, p.AuthCode, p.Cashier, p.Group, p.BatchId, p.BatchDate
            }.Select(value => value ?? "").ToArray()).ToArray();

            switch (request["response_format"] ?? "CSV")
            {
                case "CSV":
                    return string.Join(",", Columns) + "\n" + string.Concat(table.Select(row => string.Join(",", row) + "\n"));
                case "JSON":
                    return JsonSerializer.Serialize(table.Select(row => Columns.Zip(row).ToDictionary(c => c.First, c => c.Second)));
                case "XML":
                    return new XElement("transactions", table.Select(row =>
                        new XElement("transaction", Columns.Zip(row, (column, value) => new XElement(column, value))))).ToString();
                default:
                    throw new Refusal(BAD_REQUEST, "Unknown response_format " + request["response_format"]);
            }
        }

        private static NameValueCollection Describe(Payment p)
        {
            return new NameValueCollection
            {
                { "transaction_id", p.Id }, { "token_id", p.Id }, { "original_transaction_id", p.Original },
                { "transaction_approved", p.Approved ? "1" : "0" }, { "authorization_message", p.Message },
                { "transaction_amount", Money(p.Amount) }, { "tender_type", p.Tender }, { "card_brand", Brand(p) },
                { "last4", Last4(p) }, { "card_expiration", p.Expiration }, { "authorization_code", p.AuthCode },
                { "transaction_timestamp", p.Timestamp }, { "first_name", p.First }, { "last_name", p.Last },
                { "keyed", p.Keyed }, { "swiped", p.Swiped }, { "check_number", p.CheckNumber }
            };
        }

        private Payment Find(string account, string id)
        {
            Payment p;
            if (!payments.TryGetValue(id, out p) || p.Account != account)
                throw new Refusal(UNKNOWN_ID, "Unknown transaction or token " + id);
            return p;
        }

        private string NextId()
        {
            return (++lastId).ToString(Invariant);
        }

        private static string Form(NameValueCollection fields)
        {
            return "error=false&error_code=0" + string.Concat(fields.AllKeys.Where(k => fields[k] != null)
                .Select(k => "&" + k + "=" + HttpUtility.UrlEncode(fields[k])));
        }

        private static string Required(NameValueCollection fields, string name)
        {
            if (string.IsNullOrEmpty(fields[name]))
                throw new Refusal(MISSING_FIELD, "Missing required field " + name);
            return fields[name];
        }

        private static decimal Amount(string value)
        {
            return decimal.Parse(value, NumberStyles.Number, Invariant);
        }

        private static string Money(decimal amount)
        {
            return amount.ToString("0.00", Invariant);
        }

        private static string Name(Payment p)
        {
            return (p.First + " " + p.Last).Trim();
        }

        private static string Last4(Payment p)
        {
            return p.Number.Length > 4 ? p.Number.Substring(p.Number.Length - 4) : p.Number;
        }

        private static string Brand(Payment p)
        {
            if (p.Tender == "ACH" || p.Tender == "EBT")
                return p.Tender;
            return Brands.Where(brand => Regex.IsMatch(p.Number, brand[0])).Select(brand => brand[1]).FirstOrDefault();
        }

        private static bool Luhn(string number)
        {
            int sum = 0;
            for (int i = 0; i < number.Length; i++)
            {
                int digit = number[number.Length - 1 - i] - '0';
                if (digit < 0 || digit > 9)
                    return false;
                if (i % 2 == 1)
                    digit = digit * 2 > 9 ? digit * 2 - 9 : digit * 2;
                sum += digit;
            }
            return sum % 10 == 0;
        }
    }
}
