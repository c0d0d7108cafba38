/*
 * Builds the fields of a scheduling call. Text and enumeration properties read and write the keyed
 * request store directly. Amount, count and date properties also keep a typed copy in a private
 * field, which the getter returns, and write a string form to the store; a null-valued input
 * clears the key.
 */
using System;

using Soltera.Data;

namespace Soltera.Web.Client
{
	public class SchedulingRequest : Request
	{
		/// <summary>
		/// Dates are sent as year, month and day only, so any time of day is dropped.
		/// </summary>
		private const string DATE_FORMAT = "yyyy-MM-dd";

		private SolteraAmount recurringPaymentAmount = null;
		private SolteraInteger recurringPaymentsRemaining = null;
		private SolteraDate startDate = null;
		private SolteraDate referenceDate = null;

		public SchedulingRequest()
		{
		}

		public SchedulingRequest(SolteraAccount account)
			: base(account)
		{
		}

		public ScheduleStatus Status
		{
			get
			{
				return ScheduleStatus.Lookup(Lookup(STATUS));
			}
			set
			{
				// Requires a non-null value, since it reads value.Value; the getter maps the
				// stored text back through ScheduleStatus.Lookup.
				this[STATUS] = value.Value;
			}
		}

		public string TokenID
		{
			get
			{
				return Lookup(TOKEN_ID);
			}
			set
			{
				this[TOKEN_ID] = value;
			}
		}

		public SolteraAmount RecurringPaymentAmount
		{
			get
			{
				return recurringPaymentAmount;
			}
			set
			{
				recurringPaymentAmount = value;
				// SolteraAmount.IsNull decides whether the key is cleared; the field keeps the
				// value passed in either way.
				if (SolteraAmount.IsNull(value))
				{
					Set(RECURRING_PAYMENT_AMOUNT, null);
				}
				else
				{
					this[RECURRING_PAYMENT_AMOUNT] = value.ToString();
				}
			}
		}

		public SolteraInteger RecurringPaymentsRemaining
		{
			get
			{
				return recurringPaymentsRemaining;
			}
			set
			{
				if (SolteraInteger.IsNull(value))
				{
					recurringPaymentsRemaining = null;
					Set(RECURRING_PAYMENTS_REMAINING, null);
				}
				else
				{
					recurringPaymentsRemaining = value;
					this[RECURRING_PAYMENTS_REMAINING] = value.ToString();
				}
			}
		}

		public RecurringSchedule RecurringSchedule
		{
			get
			{
				return RecurringSchedule.Lookup(Lookup(RECURRING_SCHEDULE));
			}
			set
			{
				this[RECURRING_SCHEDULE] = value.Value;
			}
		}

		public SolteraDate StartDate
		{
			get
			{
				return startDate;
			}
			set
			{
				if (SolteraDate.IsNull(value))
				{
					startDate = null;
					Remove(START_DATE);
				}
				else
				{
					DateTime date = value.Value;
					String dateString = date.ToString(DATE_FORMAT);
					this[START_DATE] = dateString;
					// The cached date is parsed back from the formatted string, so it matches what
					// is sent: a value with a time of day becomes midnight of that day.
					startDate = new SolteraDate(DateTime.ParseExact(dateString, DATE_FORMAT, null));
				}
			}
		}

		public SolteraDate ReferenceDate
		{
			get
			{
				return referenceDate;
			}
			set
			{
				if (SolteraDate.IsNull(value))
				{
					referenceDate = null;
					Remove(REFERENCE_DATE);
				}
				else
				{
					DateTime date = value.Value;
					String dateString = date.ToString(DATE_FORMAT);
					this[REFERENCE_DATE] = dateString;
					referenceDate = new SolteraDate(DateTime.ParseExact(dateString, DATE_FORMAT, null));
				}
			}
		}

		public string Label
		{
			get
			{
				return Lookup(LABEL);
			}
			set
			{
				this[LABEL] = value;
			}
		}

		public string RecurringID
		{
			get
			{
				return Lookup(RECURRING_ID);
			}
			set
			{
				this[RECURRING_ID] = value;
			}
		}
	}
}
