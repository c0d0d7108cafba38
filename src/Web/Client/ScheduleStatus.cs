/*
 * The six lifecycle states a recurring schedule can report, created by field initializers;
 * SchedulingRequest and SchedulingResponse read them from the STATUS field through Lookup.
 */
namespace Soltera.Web.Client
{
	public class ScheduleStatus : Soltera.Data.SolteraEnumeration
	{
		public static readonly ScheduleStatus ENABLED = new ScheduleStatus("ENABLED");
		public static readonly ScheduleStatus DISABLED = new ScheduleStatus("DISABLED");
		public static readonly ScheduleStatus CANCELLED = new ScheduleStatus("CANCELLED");
		public static readonly ScheduleStatus RETRYING = new ScheduleStatus("RETRYING");
		public static readonly ScheduleStatus FAILED = new ScheduleStatus("FAILED");
		public static readonly ScheduleStatus FINISHED = new ScheduleStatus("FINISHED");

		/// <summary>
		/// An exact, case-sensitive match against the upper-case names; null, empty, lower-case or
		/// unknown text returns null.
		/// </summary>
		public static ScheduleStatus Lookup(string value)
		{
			ScheduleStatus response = null;
			if (!string.IsNullOrEmpty(value))
			{
				if (ENABLED.Value.Equals(value))
				{
					response = ENABLED;
				}
				else if (DISABLED.Value.Equals(value))
				{
					response = DISABLED;
				}
				else if (CANCELLED.Value.Equals(value))
				{
					response = CANCELLED;
				}
				else if (RETRYING.Value.Equals(value))
				{
					response = RETRYING;
				}
				else if (FAILED.Value.Equals(value))
				{
					response = FAILED;
				}
				else if (FINISHED.Value.Equals(value))
				{
					response = FINISHED;
				}
			}
			return response;
		}

		private ScheduleStatus(string value)
			: base(value)
		{
		}

		/// <summary>
		/// StatusType returns the same Request.STATUS key, but with lower-case values.
		/// </summary>
		protected override string Key
		{
			get
			{
				return Request.STATUS;
			}
		}
	}
}
