/*
 * A fixed set of eight SEC code values stored under the ACH_SEC_CODE request key; they are created
 * in the static constructor, and Lookup returns the shared instance for an exact code string.
 */
namespace Soltera.Web.Client
{
	public class SECCode : Soltera.Data.SolteraEnumeration
	{
		private SECCode(string value)
			: base(value)
		{
		}

		public static SECCode CCD = null;
		public static SECCode PPD = null;
		public static SECCode WEB = null;
		public static SECCode TEL = null;
		public static SECCode POP = null;
		public static SECCode ARC = null;
		public static SECCode RCK = null;
		public static SECCode DEF = null;

		/// <summary>
		/// Runs before the first use of any static member, so Lookup never reads a null field.
		/// </summary>
		static SECCode()
		{
			CCD = new SECCode("CCD");
			PPD = new SECCode("PPD");
			WEB = new SECCode("WEB");
			TEL = new SECCode("TEL");
			POP = new SECCode("POP");
			ARC = new SECCode("ARC");
			RCK = new SECCode("RCK");
			DEF = new SECCode("DEF");
		}

		protected override string Key
		{
			get
			{
				return Request.ACH_SEC_CODE;
			}
		}

		/// <summary>
		/// Compares the input against each code in turn, case-sensitively; "WEB" returns WEB, while
		/// "web", null, empty or an unknown code returns null.
		/// </summary>
		public static SECCode Lookup(string value)
		{
			SECCode response = null;
			if (!string.IsNullOrEmpty(value))
			{
				if (CCD.Value.Equals(value))
				{
					response = CCD;
				}
				else if (PPD.Value.Equals(value))
				{
					response = PPD;
				}
				else if (WEB.Value.Equals(value))
				{
					response = WEB;
				}
				else if (TEL.Value.Equals(value))
				{
					response = TEL;
				}
				else if (POP.Value.Equals(value))
				{
					response = POP;
				}
				else if (ARC.Value.Equals(value))
				{
					response = ARC;
				}
				else if (RCK.Value.Equals(value))
				{
					response = RCK;
				}
				else if (DEF.Value.Equals(value))
				{
					response = DEF;
				}
			}
			return response;
		}
	}
}
