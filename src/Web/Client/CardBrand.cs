/*
 * Defines the fixed card brand values as shared instances and maps a brand string back to one of
 * them, returning UNRECOGNIZED for any non-empty string that matches none; Key ties them to the
 * card_brand request field.
 */
using System;
using System.Linq;

namespace Soltera.Web.Client
{
	public class CardBrand : Soltera.Data.SolteraEnumeration
	{
		public static CardBrand VISA;
		public static CardBrand MASTERCARD;
		public static CardBrand AMEX;
		public static CardBrand DISCOVER;
		public static CardBrand ACH;
		public static CardBrand EBT;
        public static CardBrand UNRECOGNIZED;

		private CardBrand(string value)
			: base(value)
		{
		}


		static CardBrand()
		{
			VISA = new CardBrand("VISA");
			MASTERCARD = new CardBrand("MASTERCARD");
			// The stored value is the full text "AMERICAN EXPRESS", so Lookup("AMEX") yields
			// UNRECOGNIZED.
			AMEX = new CardBrand("AMERICAN EXPRESS");
			DISCOVER = new CardBrand("DISCOVER");
			ACH = new CardBrand("ACH");
			EBT = new CardBrand("EBT");
            UNRECOGNIZED = new CardBrand("UNRECOGNIZED");
		}

		protected override string Key { get { return Soltera.Web.Client.Request.CARD_BRAND; } }

		/// <summary>
		/// Unlike the account type and opcode lookups, only null or empty input returns null; any
		/// other unmatched string, including a different case such as "visa", returns UNRECOGNIZED.
		/// </summary>
		public static CardBrand Lookup(string value)
		{
			CardBrand cb = null;

			if (string.IsNullOrEmpty(value))
			{
				return cb;
			}

			if (VISA.Value.Equals(value))
			{
				cb = CardBrand.VISA;
			}
			else if (MASTERCARD.Value.Equals(value))
			{
				cb = CardBrand.MASTERCARD;
			}
			else if (AMEX.Value.Equals(value))
			{
				cb = CardBrand.AMEX;
			}
			else if (DISCOVER.Value.Equals(value))
			{
				cb = CardBrand.DISCOVER;
			}
			else if (ACH.Value.Equals(value))
			{
				cb = CardBrand.ACH;
			}
			else if (EBT.Value.Equals(value))
			{
				cb = CardBrand.EBT;
			}
			else
			{
                cb = UNRECOGNIZED;
			}

			return cb;
    }
  }

}
