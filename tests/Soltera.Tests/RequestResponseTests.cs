/*
 * Checks both directions of a card transaction. A CardTransactionRequest must give the
 * form-encoded query string sent to the gateway, and a CardTransactionResponse is parsed from a
 * form-encoded answer, including ones it cannot parse.
 */
using Soltera.Data;
using Soltera.Web.Client;
using Xunit;

namespace Soltera.Tests
{
    public class RequestResponseTests
    {
        [Fact]
        public void CardRequest_GivesTheQueryStringSent_WithConfiguredCredentialsOnlyWhenItHasNone()
        {
            var request = new CardTransactionRequest();
            request.CardNumber = "4111111111111111";
            request.CardExpiration = "2812";
            request.Amount = new SolteraAmount(12.5);
            request.Person = new Person("Ann", "Lee") { Address = new Address { StreetAddress1 = "1 Main St", City = "Austin", Zip = "78701" } };
            string fields = "tender_type=CARD&card_number=4111111111111111&card_expiration=2812&transaction_amount=12.5"
                + "&first_name=Ann&last_name=Lee&street_address1=1+Main+St&city=Austin&zip=78701";

            // Fields come out in a fixed order with spaces encoded as '+'. The amount 12.5 prints
            // without a trailing zero.
            Assert.Equal(fields, request.ToQueryString());
            Assert.Equal("account_id=a&api_accesskey=k&" + fields, request.ToQueryString("account_id=a&api_accesskey=k"));

            var own = new CardTransactionRequest(new SolteraAccount("mine", "secret"));
            // A request built with its own account keeps those credentials and ignores the ones
            // passed in. With nothing else set, only tender_type follows them.
            Assert.Equal("account_id=mine&api_accesskey=secret&tender_type=CARD", own.ToQueryString("account_id=a&api_accesskey=k"));
        }

        [Fact]
        public void GatewayAnswer_GivesCardResponse_AndMalformedAnswerGivesError1000()
        {
            var response = new CardTransactionResponse("error=false&error_code=0&transaction_type=SALE&transaction_approved=1"
                + "&transaction_amount=12.50&card_brand=AMERICAN+EXPRESS&first_name=Ann&last_name=Lee&transaction_timestamp=2026-12-14+10%3a00%3a00");

            Assert.True(response.Success());
            Assert.True(response.Approved.Value);
            Assert.Equal(12.5, response.Amount.Value);
            // Assert.Same requires the brand text AMERICAN EXPRESS to map onto the shared
            // CardBrand.AMEX instance.
            Assert.Same(CardBrand.AMEX, response.CardBrand);
            Assert.Equal("Lee", response.Person.LastName);
            Assert.Same(TransactionType.SALE, response.TransactionType);
            // The answer's '+' and %3a must come back as a space and a colon.
            Assert.Equal("2026-12-14 10:00:00", response.TransactionTimestamp);

            var malformed = new CardTransactionResponse("approved");
            Assert.False(malformed.Success());
            Assert.True(malformed.Error);
            // An answer with no key=value pair sets Error and code 1000 instead of throwing.
            Assert.Equal(1000, malformed.ErrorCode);
            Assert.False(new CardTransactionResponse("").Success());
        }
    }
}
