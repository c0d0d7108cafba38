/*
 * Holds one report type value, TRANSACTION, built in the static constructor and tied to the
 * REPORT_TYPE request key.
 */
namespace Soltera.Web.Client
{
	public class ReportType : Soltera.Data.SolteraEnumeration
	{
		public static readonly ReportType TRANSACTION = null;

		static ReportType()
		{
			TRANSACTION = new ReportType("TRANSACTION");
		}
		protected override string Key
		{
			get
			{
				return Request.REPORT_TYPE;
			}
		}

		private ReportType(string value)
			: base(value)
		{
		}
	}
}
