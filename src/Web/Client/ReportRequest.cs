using System;
using Soltera.Data;

namespace Soltera.Web.Client
{
    /// <summary>
    /// Base for report requests; adds persist mode, target file name and report format to the
    /// common request fields.
    /// </summary>
    public abstract class ReportRequest : Request
    {
		#region Persist Mode
		/// <summary>
		/// Report persist options, implement "FILE" | "MEMORY"
		/// </summary>
		[Flags]
		public enum PersistModeOptions
		{
			/// <summary>	
			/// Store the report in memory, use in combination with FILE if storing in file is required
			/// </summary>
			MEMORY = 0x01,
			/// <summary>	
			/// Store the report in file, use in combination with MEMORY if store in memory report is required
			/// </summary>
			FILE = 0x02
		}

		/// <summary>
		/// Specify where to store the report, "MEMORY" | "FILE" is in combination
		/// </summary>
		private ReportRequest.PersistModeOptions persistMode = ReportRequest.PersistModeOptions.MEMORY;
		/// <summary>
		/// Gets or sets the persist mode: whether to keep the detail report in memory,
		/// the FILE and MEMORY value apply in combination
		/// </summary>
		public ReportRequest.PersistModeOptions PersistMode
		{
			get { return persistMode; }
			set { persistMode = value; }
		}

		/// <summary>
		/// Gets or sets the name of the file in which the detail report is saved
		/// </summary>
		public string FileName
		{
			get;
			set;
		}
		#endregion

        protected ReportRequest()
        {
        }

        protected ReportRequest(SolteraAccount account)
            : base(account)
        {
        }

        /// <summary>
        /// Gets or sets the format of the report: CSV/JSON/XML
        /// </summary>
        public ReportFormat ReportFormat
        {
            // Returns null when the stored format is missing or not one of CSV, JSON or XML.
            get
            {
                return ReportFormat.Lookup(Lookup(Request.RESPONSE_FORMAT));
            }
            set
            {
                // Assigning null clears the format entry instead of storing a value.
                this[Request.RESPONSE_FORMAT] = value == null ? null : value.Value;
            }
        }

		/// <summary>
		/// Base validation runs first; the file check applies only when FILE is among the persist
		/// flags, whatever MEMORY is.
		/// </summary>
		public override bool IsValid(ref string errorMessage)
		{
			bool valid = base.IsValid(ref errorMessage);
			if (!valid)
			{
				return valid;
			}
			if (((PersistMode & PersistModeOptions.FILE) == (PersistModeOptions.FILE)) && string.IsNullOrEmpty(FileName))
			{
				valid = false;
				errorMessage = "API: FileName is missing";
			}

			return valid;
		}
    }
}
