/*
 * Defines a fixed set of EBT type instances, built only through the private constructor, and maps
 * field text back to the matching shared instance.
 */
using System;

using Soltera.Data;

namespace Soltera.Web.Client
{

	/// <summary>
	/// EBT Types for dual funding sources
	/// </summary>
	public class EBTType : SolteraEnumeration {

		protected override string Key {
			get { return Request.EBT_TYPE; }
		}

		/// <summary />
		/// <remarks />
		public static EBTType FOOD = new EBTType("FOOD");

		/// <summary />
		/// <remarks />
		public static EBTType CASH = new EBTType("CASH");

		private EBTType(string value) : base(value) { }

		/// <summary />
		/// <remarks />
		public static EBTType Lookup(string value) {
			EBTType result = null;
			// Null, empty or unmatched text gives null; matching is exact and case-sensitive.
			if (!string.IsNullOrEmpty(value)) {
				if (FOOD.Value.Equals(value)) {
					result = FOOD;
				} else if (CASH.Value.Equals(value)) {
					result = CASH;
				}
			}
			return result;
		}
	}

}
