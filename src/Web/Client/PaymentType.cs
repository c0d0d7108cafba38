/*
 * Defines a fixed set of payment type instances for the payment type field, built only through the
 * private constructor and recovered from field text by Lookup.
 */
using System;

using Soltera.Data;

namespace Soltera.Web.Client
{
	/// <summary>
	/// Toggle for recurring and installment payment transactions.
	/// </summary>
	public class PaymentType : SolteraEnumeration {

		protected override string Key
		{
			get { return Request.PAYMENT_TYPE; }
		}
	
		/// <summary />
		/// <remarks />
		public static PaymentType INSTALLMENT = new PaymentType("INSTALLMENT");

		/// <summary />
		/// <remarks />
		public static PaymentType RECURRING = new PaymentType("RECURRING");

		/// <summary />
		/// <remarks />
		public static PaymentType ECOMMERCE = new PaymentType("ECOMMERCE");

		/// <summary />
		/// <remarks />
		public static PaymentType MOTO = new PaymentType("MOTO");


		private PaymentType(string value) : base(value) { }
		
		/// <summary />
		/// <remarks />
		public static PaymentType Lookup(string value) {
			PaymentType result = null;
			// Each value is compared in order with exact, case-sensitive equality, so null, empty
			// or unknown text, such as 'moto' in lower case, gives null.
			if (!string.IsNullOrEmpty(value)) {
				if (INSTALLMENT.Value.Equals(value)) { result = INSTALLMENT; }
				else if (RECURRING.Value.Equals(value)) { result = RECURRING; }
				else if (ECOMMERCE.Value.Equals(value)) { result = ECOMMERCE; }
				else if (MOTO.Value.Equals(value)) { result = MOTO; }
			}
			return result;
		}

	}
		
}
