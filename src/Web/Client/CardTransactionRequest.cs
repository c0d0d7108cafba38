using Soltera.Data;

namespace Soltera.Web.Client
{
	/// <summary>
	/// Custom data set for sale transaction requests handled by 
	/// the <see cref="Soltera.Web.Client.QuickSwipeGateway">QuickSwipe authorization gateway</see>.
	/// This class inclues all of the optional members that must be set 
	/// when the customer's card does not have a magnetic stripe and they have to 'key' the account number by hand.
	/// </summary>
	public class CardTransactionRequest : TransactionRequest
	{
		/// <summary>
		/// Typed copies of the two amounts. Their setters also write the string form into the field
		/// set, so the getter and the sent value agree as long as the property is used.
		/// </summary>
		private SolteraAmount level2Tax;
		private SolteraAmount restaurantGratuity;

		/// <summary>
		/// Constructs a new instance and sets the `Soltera.Web.Client.TenderType` to `Soltera.Web.Client.TenderType.CARD` (default).
		/// `Soltera.Data.SolteraAccount` must be set prior to submitting request to gateway.
		/// </summary>
		public CardTransactionRequest() : base()
		{
			// This runs after the base constructor, so it replaces whatever tender type the base
			// left. Subclass constructors overwrite it again, and the last one to run decides what
			// is sent.
			this[Request.TENDER_TYPE] = TenderType.CARD.Value;
		}

		/// <summary>
		/// Constructs a new instance and sets the `account` initially. 
		/// `Soltera.Web.Client.TenderType` us set to `Soltera.Web.Client.TenderType.CARD` (default).
		/// </summary>
		/// <param name="account"><see cref="Soltera.Data.SolteraAccount" /></param>
		public CardTransactionRequest(SolteraAccount account) : base(account)
		{
			// Same as the default constructor: the account is applied by the base first, then the
			// tender type is forced to CARD.
			this[Request.TENDER_TYPE] = TenderType.CARD.Value;
		}

		/// <summary>
		/// Card account number
		/// </summary>
		public string CardNumber {
			get { return Lookup(Request.CARD_NUMBER); }
			set { this[Request.CARD_NUMBER] = value; }
		}

		/// <summary>
		/// Card expiration date.
		/// Expected format: YYMM
		/// </summary>
		public string CardExpiration {
			// Stored exactly as given. The YYMM format is not checked here.
			get { return Lookup(Request.CARD_EXPIRATION); }
			set { this[Request.CARD_EXPIRATION] = value; }
		}
		
		/// <summary>
		/// Card verification (i.e. card verification value, card verification code)
		/// </summary>
		public string CardVerification {
			get { return Lookup(Request.CARD_VERIFICATION); }
			set { this[Request.CARD_VERIFICATION] = value; }
		}


		/// <summary>
		/// Elective amount in US currency to be timestamped for level 2 parameter settlements.
		/// </summary>
		public SolteraAmount Level2Tax {
			// Returns the cached object, not the field set. A value written straight to the
			// LEVEL2_TAX key through the indexer does not show up here.
			get { return this.level2Tax; }
			set {
				this.level2Tax = value;
				// A null amount goes through Set with null instead of being formatted with
				// ToString. The cached field keeps the null either way.
				if(SolteraAmount.IsNull(value)) {
					Set(Request.LEVEL2_TAX, null);
				} else {
					// The wire format is whatever SolteraAmount.ToString produces.
					this[Request.LEVEL2_TAX] = value.ToString();
				}	
			}
		}
		
		/// <summary>
		/// Elective numerical US postal code of the cardholder or the recipient of the goods purchased for level 2 parameter settlements.
		/// </summary>		
		public string Level2Zip {
			get { return Lookup(Request.LEVEL2_ZIP); }
			set { this[Request.LEVEL2_ZIP] = value; }
		}
		
		
		/// <summary>
		/// Elective alphanumeric identification number timestamped by the customer for level 2 parameter settlements.
		/// </summary>		
		public string Level2OrderID {
			get { return Lookup(Request.LEVEL2_ORDER_ID); }
			set { this[Request.LEVEL2_ORDER_ID] = value; }
		}
		
		
		/// <summary>
		/// Elective alphanumeric customer-supplier reconciliation identification number which overrides Tax ID for level 2 parameter settlements.
		/// </summary>		
		public string Level2MerchantReference {
			get { return Lookup(Request.LEVEL2_MERCHANT_REFERENCE); }
			set { this[Request.LEVEL2_MERCHANT_REFERENCE] = value; }
		}
		
		
		/// <summary>
		/// Enables server access to edit tab in Soltera Vault for restaurants.
		/// Records input of server identification number of the staff member who processed the sale.
		/// This is also available in routing search, grouped transfer and line item reports.
		/// </summary>		
		public string RestaurantServerID {
			get { return Lookup(Request.RESTAURANT_SERVER_ID); }
			set { this[Request.RESTAURANT_SERVER_ID] = value; }
		}
		
		/// <summary>
		/// Additional amount in US currency to be applied to the request `Amount` by and for the staff member serving the cardholder customers.
		/// </summary>
		public SolteraAmount RestaurantGratuity
		{
			// Same rule as Level2Tax: the getter returns the cached object, and the setter keeps
			// it and the field set in step.
			get { return this.restaurantGratuity; }
			set { 
				this.restaurantGratuity = value;
				// A null gratuity is passed to Set as null rather than formatted.
				if(SolteraAmount.IsNull(value)) {
					Set(Request.RESTAURANT_GRATUITY, null);
				} else {
					this[Request.RESTAURANT_GRATUITY] = value.ToString();
				}
			}
		}
		
	}
}
