/*
 * A client for the scheduling API. Each public call sends a SchedulingRequest through the
 * inherited Process together with an action parameter, then wraps the result in a
 * SchedulingResponse. Cancel and Status build a short-lived request that holds only the recurring
 * ID and dispose of it afterwards.
 */
namespace Soltera.Web.Client
{
	public class SchedulingLayerGateway : Gateway
	{
		internal SchedulingLayerGateway()
		{
		}

		/// <summary>
		/// Private action values; Key returns the parameter name "action", and DETAILS carries the
		/// text GET_DETAILS rather than its field name.
		/// </summary>
		private class SchedulingAction : Soltera.Data.SolteraEnumeration
		{
			public static readonly SchedulingAction SETUP = new SchedulingAction("SETUP");
			public static readonly SchedulingAction EDIT = new SchedulingAction("EDIT");
			public static readonly SchedulingAction CANCEL = new SchedulingAction("CANCEL");
			public static readonly SchedulingAction DETAILS = new SchedulingAction("GET_DETAILS");

			protected override string Key
			{
				get
				{
					return "action";
				}
			}

			private SchedulingAction(string value)
				: base(value)
			{
			}
		}

		public SchedulingResponse Setup(SchedulingRequest request)
		{
			return new SchedulingResponse(Process(request, SchedulingAction.SETUP.ToQueryString()));
		}

		public SchedulingResponse Edit(SchedulingRequest request)
		{
			return new SchedulingResponse(Process(request, SchedulingAction.EDIT.ToQueryString()));
		}

		public SchedulingResponse Cancel(string recurringID)
		{
			SchedulingRequest request = null;
			try
			{
				// Cancel always uses the default constructor, so unlike Status it never carries a
				// specific account.
				request = new SchedulingRequest();
				request.RecurringID = recurringID;
				return new SchedulingResponse(Process(request, SchedulingAction.CANCEL.ToQueryString()));
			}
			finally
			{
				request.Dispose();
			}
		}

		public SchedulingResponse Status(string recurringID)
		{
			return this.Status(recurringID, null);
		}

		public SchedulingResponse Status(string recurringID, Soltera.Data.SolteraAccount account)
		{
			SchedulingRequest request = null;
			try
			{
				// A null account falls back to the default constructor, which is the path
				// Status(recurringID) takes.
				request = (account == null)
					? new SchedulingRequest()
					: new SchedulingRequest(account);
				request.RecurringID = recurringID;
				return new SchedulingResponse(Process(request, SchedulingAction.DETAILS.ToQueryString()));
			}
			finally
			{
				request.Dispose();
			}
		}

		internal override string APIType()
		{
			return "slapi";
		}
	}
}
