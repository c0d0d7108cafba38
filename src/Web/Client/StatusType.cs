/*
 * Two transaction outcome values, "approved" and "declined", created in the static constructor and
 * tied to the STATUS request key; Lookup maps text back to the shared instance.
 */
namespace Soltera.Web.Client
{
	public class StatusType : Soltera.Data.SolteraEnumeration
	{
		private StatusType(string value)
			: base(value)
		{
		}

		public static StatusType APPROVED = null;
		public static StatusType DECLINED = null;

		static StatusType()
		{
			APPROVED = new StatusType("approved");
			DECLINED = new StatusType("declined");
		}

		protected override string Key
		{
			get
			{
				return Request.STATUS;
			}
		}

		/// <summary>
		/// The match is case-sensitive, so "APPROVED" returns null.
		/// </summary>
		public static StatusType Lookup(string value)
		{
			StatusType response = null;
			if (!string.IsNullOrEmpty(value))
			{
				if (APPROVED.Value.Equals(value))
				{
					response = APPROVED;
				}
				else if (DECLINED.Value.Equals(value))
				{
					response = DECLINED;
				}
			}
			return response;
		}
	}
}
