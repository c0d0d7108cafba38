/*
 * Defines the two fixed ACH account type values, CHECKING and SAVINGS, and maps a raw string back
 * to one of them. Both are created once in the static constructor, and Key ties them to the
 * ach_account_type request field.
 */
using System;
using System.Linq;

namespace Soltera.Web.Client
{
	/// <summary>
	/// Possible account type values.
	/// </summary>
	public class ACHAccountType : Soltera.Data.SolteraEnumeration
	{
		public static ACHAccountType CHECKING;
		public static ACHAccountType SAVINGS;

		private ACHAccountType(string value)
			: base(value)
		{
		}

		static ACHAccountType()
		{
			CHECKING = new ACHAccountType("CHECKING");
			SAVINGS = new ACHAccountType("SAVINGS");
		}


		protected override string Key { get { return Soltera.Web.Client.Request.ACH_ACCOUNT_TYPE; } }


        /// <summary>
        /// Uses an exact, case-sensitive match against each value; null, empty or unknown input
        /// returns null.
        /// </summary>
        public static ACHAccountType Lookup(string value)
		{
            ACHAccountType at = null;
			if (!String.IsNullOrEmpty(value))
			{
				if (CHECKING.Value.Equals(value))
				{
					at = CHECKING;
				}
				else if (SAVINGS.Value.Equals(value))
				{
					at = SAVINGS;
				}
			}

            return at;
        }

	}
}
