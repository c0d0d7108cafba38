using System;

using Soltera.Data;

namespace Soltera.Web.Client
{
	/// <summary>
	/// Parses typed fields once in the constructor; string fields are read from the query on every
	/// access.
	/// </summary>
	public class SchedulingResponse : Response
	{
		private SolteraAmount recurringPaymentAmount = null;
		private SolteraInteger recurringPaymentsRemaining = null;
		private SolteraDate startDate = null;
		private SolteraDate nextRecurringPaymentDate = null;
		private Person person = null;

		internal SchedulingResponse(String responseString)
			: base(responseString)
		{
			String value = Lookup(RECURRING_PAYMENT_AMOUNT);
			if (!string.IsNullOrEmpty(value))
			{
				// double.Parse reads a dot as the decimal mark in any culture; it and int.Parse
				// throw on malformed values, so a bad field fails the whole constructor.
				recurringPaymentAmount = new SolteraAmount(double.Parse(value, System.Globalization.CultureInfo.InvariantCulture));
			}
			value = Lookup(RECURRING_PAYMENTS_REMAINING);
			if (!string.IsNullOrEmpty(value))
			{
				recurringPaymentsRemaining = new SolteraInteger(int.Parse(value));
			}
			value = Lookup(START_DATE);
			if (!string.IsNullOrEmpty(value))
			{
				// DateTime.Parse accepts any recognised format, while the next payment date must
				// be exactly yyyy-MM-dd or parsing throws.
				startDate = new SolteraDate(DateTime.Parse(value));
			}
			value = Lookup(NEXT_RECURRING_PAYMENT_DATE);
			if (!string.IsNullOrEmpty(value))
			{
				nextRecurringPaymentDate = new SolteraDate(DateTime.ParseExact(value, "yyyy-MM-dd", null));
			}
			String first = Lookup(FIRST_NAME);
			String last = Lookup(LAST_NAME);
			// A Person is created when either name is present, so one of its names may be null or
			// empty.
			if (!string.IsNullOrEmpty(first) || !string.IsNullOrEmpty(last))
			{
				person = new Person(first, last);
			}
		}

		/// <summary>
		/// Gets a string that indicates the unique ID which is assigned to this recurring transaction
		/// </summary>
		public string RecurringID
		{
			get
			{
				return Lookup(RECURRING_ID);
			}
		}

		/// <summary>
		/// Gets the status of the recurring transaction
		/// </summary>
		public ScheduleStatus Status
		{
			get
			{
				return ScheduleStatus.Lookup(Lookup(STATUS));
			}
		}

		/// <summary>
		/// Gets a string that consists of the TokenID of the specified credit card, the same as
		/// the TokenID in the CardTransaction
		/// </summary>
		public string TokenID
		{
			get
			{
				return Lookup(TOKEN_ID);
			}
		}

		/// <summary>
		/// Gets a Soltera.Data.SolteraAmount value contains the amount
		/// to debit per interval
		/// </summary>
		public SolteraAmount RecurringPaymentAmount
		{
			get
			{
				return recurringPaymentAmount;
			}
		}

		/// <summary>
		/// Gets a Soltera.Data.SolteraInteger value contains the number
		/// of times remaining to bill the card
		/// </summary>
		public SolteraInteger RecurringPaymentsRemaining
		{
			get
			{
				return recurringPaymentsRemaining;
			}
		}

		/// <summary>
		/// Gets the QUARTERLY, MONTHLY, WEEKLY, etc., schedule
		/// </summary>
		public RecurringSchedule RecurringSchedule
		{
			get
			{
				return RecurringSchedule.Lookup(Lookup(RECURRING_SCHEDULE));
			}
		}

		/// <summary>
		/// Gets a string that displays the schedule name in human readable format.
		/// </summary>
		public string RecurringScheduleDescription
		{
			get
			{
				return Lookup(RECURRING_SCHEDULE_DESCRIPTION);
			}
		}

		/// <summary>
		/// Gets a Soltera.Data.SolteraDate value contains the date on
		/// which the recurring payment schedule begins, greater than today
		/// </summary>
		public SolteraDate StartDate
		{
			get
			{
				return startDate;
			}
		}

		/// <summary>
		/// Gets a string that adds a simple merchant defined label to the transaction
		/// </summary>
		public string Label
		{
			get
			{
				return Lookup(LABEL);
			}
		}

		/// <summary>
		/// Gets a Soltera.Data.SolteraDate value contains the date of the next
		/// recurring transaction event
		/// </summary>
		public SolteraDate NextRecurringPaymentDate
		{
			get
			{
				return nextRecurringPaymentDate;
			}
		}

		/// <summary>
		/// Gets the Person object contains the first name and last name
		/// </summary>
		public Person Person
		{
			get
			{
				return person;
			}
		}

		/// <summary>
		/// Gets a string representing the last four digits of the card number
		/// </summary>
		public String LastFour
		{
			get
			{
				return Lookup(LAST_4);
			}
		}

	}
}
