/*
 * Defines a closed set of recurring-schedule values, with one shared instance per name. The static
 * constructor reads the names of the private Enumerated enum and wraps each one in a
 * RecurringSchedule. It then points every public field at its entry by a fixed index, so the field
 * list, the enum order and those indices must stay aligned. Lookup maps a name string back to the
 * same shared instance, which is how SchedulingRequest and SchedulingResponse turn their stored
 * RECURRING_SCHEDULE text into a value. Older MONTHLY, WEEKLY and BIWEEKLY names are kept and
 * still resolve, but they are marked obsolete in favour of the PERIOD values.
 */
namespace Soltera.Web.Client
{
	public class RecurringSchedule : Soltera.Data.SolteraEnumeration
	{
		/// <summary>
		/// Each field starts as null and is replaced in the static constructor, which runs before
		/// any static member is first read, so callers never see the null.
		/// </summary>
		public static readonly RecurringSchedule PERIOD_1W = null;
		public static readonly RecurringSchedule PERIOD_2W = null;
		public static readonly RecurringSchedule PERIOD_1M = null;
		public static readonly RecurringSchedule PERIOD_2M = null;
		public static readonly RecurringSchedule PERIOD_3M = null;
		public static readonly RecurringSchedule PERIOD_6M = null;
		public static readonly RecurringSchedule PERIOD_1Y = null;
		/// <summary>
		/// Obsolete only steers callers to PERIOD_1M; the field is still assigned, and Lookup still
		/// returns it for the string "MONTHLY_1".
		/// </summary>
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_1 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_2 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_3 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_4 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_5 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_6 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_7 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_8 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_9 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_10 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_11 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_12 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_13 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_14 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_15 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_16 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_17 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_18 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_19 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_20 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_21 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_22 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_23 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_24 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_25 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_26 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_27 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_28 = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_LAST = null;
		[System.Obsolete("Use PERIOD_1M")]
		public static readonly RecurringSchedule MONTHLY_1_15 = null;
		public static readonly RecurringSchedule MONTHLY_5_20 = null;
		/// <summary>
		/// The weekly and biweekly names are likewise obsolete in favour of PERIOD_1W and
		/// PERIOD_2W, yet they stay resolvable so strings holding these names still map back.
		/// </summary>
		[System.Obsolete("Use PERIOD_1W")]
		public static readonly RecurringSchedule WEEKLY_MON = null;
		[System.Obsolete("Use PERIOD_1W")]
		public static readonly RecurringSchedule WEEKLY_TUE = null;
		[System.Obsolete("Use PERIOD_1W")]
		public static readonly RecurringSchedule WEEKLY_WED = null;
		[System.Obsolete("Use PERIOD_1W")]
		public static readonly RecurringSchedule WEEKLY_THU = null;
		[System.Obsolete("Use PERIOD_1W")]
		public static readonly RecurringSchedule WEEKLY_FRI = null;
		[System.Obsolete("Use PERIOD_1W")]
		public static readonly RecurringSchedule WEEKLY_SAT = null;
		[System.Obsolete("Use PERIOD_1W")]
		public static readonly RecurringSchedule WEEKLY_SUN = null;
		[System.Obsolete("Use PERIOD_2W")]
		public static readonly RecurringSchedule BIWEEKLY_FRI_EVEN = null;
		[System.Obsolete("Use PERIOD_2W")]
		public static readonly RecurringSchedule BIWEEKLY_FRI_ODD = null;
		public static readonly RecurringSchedule QUARTERLY_1 = null;
		public static readonly RecurringSchedule QUARTERLY_LAST = null;
		public static readonly RecurringSchedule YEARLY_Q1_1 = null;
		public static readonly RecurringSchedule YEARLY_Q2_1 = null;
		public static readonly RecurringSchedule YEARLY_Q3_1 = null;
		public static readonly RecurringSchedule YEARLY_Q4_1 = null;
		/// <summary>
		/// Holds the enum names in enum order; the name at index i belongs to the instance at
		/// allReferences[i], and Lookup depends on that pairing.
		/// </summary>
		private static string[] allValues = null;
		/// <summary>
		/// Runs parallel to allValues and holds every instance; the public fields only alias its
		/// entries.
		/// </summary>
		private static RecurringSchedule[] allReferences = null;

		/// <summary>
		/// Names the request field this enumeration's values belong to, the same RECURRING_SCHEDULE
		/// key that SchedulingRequest reads and writes.
		/// </summary>
		protected override string Key
		{
			get
			{
				return Request.RECURRING_SCHEDULE;
			}
		}

		static RecurringSchedule()
		{
			// Enum.GetNames returns names ordered by underlying value, and the members take
			// implicit values 0 to 52 in declared order, so allValues follows the declaration
			// order exactly.
			allValues = System.Enum.GetNames(typeof(Enumerated));
			allReferences = new RecurringSchedule[allValues.Length];
			for (int i = 0; i < allValues.Length; i++)
			{
				string value = allValues[i];
				// One instance is built per name here; because the constructor is private, these
				// 53 are the only instances that can exist, and every reference to a given name is
				// the same object.
				allReferences[i] = new RecurringSchedule(value);
			}
			// The indices are hard-coded: PERIOD_1W is entry 0 because it is the first enum
			// member, and MONTHLY_1 is entry 7, after the seven PERIOD members. Inserting an enum
			// member anywhere but the end shifts every later index and binds fields to the wrong
			// names; appending a member needs a new field and a new line here.
			PERIOD_1W = allReferences[0];
			PERIOD_2W = allReferences[1];
			PERIOD_1M = allReferences[2];
			PERIOD_2M = allReferences[3];
			PERIOD_3M = allReferences[4];
			PERIOD_6M = allReferences[5];
			PERIOD_1Y = allReferences[6];
			MONTHLY_1 = allReferences[7];
			MONTHLY_2 = allReferences[8];
			MONTHLY_3 = allReferences[9];
			MONTHLY_4 = allReferences[10];
			MONTHLY_5 = allReferences[11];
			MONTHLY_6 = allReferences[12];
			MONTHLY_7 = allReferences[13];
			MONTHLY_8 = allReferences[14];
			MONTHLY_9 = allReferences[15];
			MONTHLY_10 = allReferences[16];
			MONTHLY_11 = allReferences[17];
			MONTHLY_12 = allReferences[18];
			MONTHLY_13 = allReferences[19];
			MONTHLY_14 = allReferences[20];
			MONTHLY_15 = allReferences[21];
			MONTHLY_16 = allReferences[22];
			MONTHLY_17 = allReferences[23];
			MONTHLY_18 = allReferences[24];
			MONTHLY_19 = allReferences[25];
			MONTHLY_20 = allReferences[26];
			MONTHLY_21 = allReferences[27];
			MONTHLY_22 = allReferences[28];
			MONTHLY_23 = allReferences[29];
			MONTHLY_24 = allReferences[30];
			MONTHLY_25 = allReferences[31];
			MONTHLY_26 = allReferences[32];
			MONTHLY_27 = allReferences[33];
			MONTHLY_28 = allReferences[34];
			MONTHLY_LAST = allReferences[35];
			MONTHLY_1_15 = allReferences[36];
			MONTHLY_5_20 = allReferences[37];
			WEEKLY_MON = allReferences[38];
			WEEKLY_TUE = allReferences[39];
			WEEKLY_WED = allReferences[40];
			WEEKLY_THU = allReferences[41];
			WEEKLY_FRI = allReferences[42];
			WEEKLY_SAT = allReferences[43];
			WEEKLY_SUN = allReferences[44];
			BIWEEKLY_FRI_EVEN = allReferences[45];
			BIWEEKLY_FRI_ODD = allReferences[46];
			QUARTERLY_1 = allReferences[47];
			QUARTERLY_LAST = allReferences[48];
			YEARLY_Q1_1 = allReferences[49];
			YEARLY_Q2_1 = allReferences[50];
			YEARLY_Q3_1 = allReferences[51];
			YEARLY_Q4_1 = allReferences[52];
		}

		private RecurringSchedule(string value)
			: base(value)
		{
		}

		/// <summary>
		/// Returns null for null, empty or unmatched input instead of throwing. Matching is an
		/// ordinal, case-sensitive scan, so "PERIOD_1M" stops at i = 2 and returns PERIOD_1M, while
		/// "period_1m" returns null.
		/// </summary>
		public static RecurringSchedule Lookup(string keyValue)
		{
			if (string.IsNullOrEmpty(keyValue))
				return null;
			for (int i = 0; i < allReferences.Length; i++)
			{
				string key = allValues[i];
				if (keyValue.Equals(key))
					return allReferences[i];
			}
			return null;
		}

		/// <summary>
		/// Private, and used only as the source of names; its numeric values are never read, so
		/// only the member names and their order matter.
		/// </summary>
		private enum Enumerated
		{
			PERIOD_1W,
			PERIOD_2W,
			PERIOD_1M,
			PERIOD_2M,
			PERIOD_3M,
			PERIOD_6M,
			PERIOD_1Y,
			MONTHLY_1,
			MONTHLY_2,
			MONTHLY_3,
			MONTHLY_4,
			MONTHLY_5,
			MONTHLY_6,
			MONTHLY_7,
			MONTHLY_8,
			MONTHLY_9,
			MONTHLY_10,
			MONTHLY_11,
			MONTHLY_12,
			MONTHLY_13,
			MONTHLY_14,
			MONTHLY_15,
			MONTHLY_16,
			MONTHLY_17,
			MONTHLY_18,
			MONTHLY_19,
			MONTHLY_20,
			MONTHLY_21,
			MONTHLY_22,
			MONTHLY_23,
			MONTHLY_24,
			MONTHLY_25,
			MONTHLY_26,
			MONTHLY_27,
			MONTHLY_28,
			MONTHLY_LAST,
			MONTHLY_1_15,
			MONTHLY_5_20,
			WEEKLY_MON,
			WEEKLY_TUE,
			WEEKLY_WED,
			WEEKLY_THU,
			WEEKLY_FRI,
			WEEKLY_SAT,
			WEEKLY_SUN,
			BIWEEKLY_FRI_EVEN,
			BIWEEKLY_FRI_ODD,
			QUARTERLY_1,
			QUARTERLY_LAST,
			YEARLY_Q1_1,
			YEARLY_Q2_1,
			YEARLY_Q3_1,
			YEARLY_Q4_1
		};
	}
}
