/*
 * Three shared format values, CSV, JSON and XML, are built once in the static constructor, and
 * Lookup maps a string back to the matching instance; ReportRequest stores the string under
 * RESPONSE_FORMAT and reads it back this way.
 */
namespace Soltera.Web.Client
{
	public class ReportFormat : Soltera.Data.SolteraEnumeration
	{
		public static readonly ReportFormat CSV = null;
        public static readonly ReportFormat JSON = null;
        public static readonly ReportFormat XML = null;

        /// <summary>
        /// An exact, case-sensitive match; null, empty or any other text such as "csv" yields null.
        /// </summary>
        public static ReportFormat Lookup(string value)
        {
            ReportFormat response = null;
            if (!string.IsNullOrEmpty(value))
            {
                if (CSV.Value.Equals(value))
                {
                    response = CSV;
                }
                else if (JSON.Value.Equals(value))
                {
                    response = JSON;
                }
                else if (XML.Value.Equals(value))
                {
                    response = XML;
                }
            }
            return response;
        }

		static ReportFormat()
		{
            CSV = new ReportFormat("CSV");
            JSON = new ReportFormat("JSON");
            XML = new ReportFormat("XML");
		}
		protected override string Key
		{
			get
			{
				return Request.RESPONSE_FORMAT;
			}
		}

		private ReportFormat(string value)
			: base(value)
		{
		}
	}
}
