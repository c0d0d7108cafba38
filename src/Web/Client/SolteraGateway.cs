/*
 * Hands out one lazily created instance each of the transaction, scheduling and reporting gateways
 * for the whole process, all three guarded by a single shared lock.
 */
using Soltera.Data;

namespace Soltera.Web.Client
{
	public static class SolteraGateway
	{
		private static object _theLock = new object();

		private static QuickSwipeGateway _theOnlyQSAPI = null;
		private static SchedulingLayerGateway _theOnlySLAPI = null;
		private static ReportingServiceGateway _theOnlyRSAPI = null;


		public static QuickSwipeGateway Transaction
		{
			get
			{
				// Double-checked: the outer test skips locking once the gateway exists, and the
				// test inside the lock stops two threads that both saw null from creating two
				// instances; the other two properties follow the same pattern.
				if (_theOnlyQSAPI == null)
				{
					lock (_theLock)
					{
						if (_theOnlyQSAPI == null)
							_theOnlyQSAPI = new QuickSwipeGateway();
					}
				}
				return _theOnlyQSAPI;
			}
		}

		public static SchedulingLayerGateway Schedule
		{
			get
			{
				if (_theOnlySLAPI == null)
				{
					lock (_theLock)
					{
						if (_theOnlySLAPI == null)
							_theOnlySLAPI = new SchedulingLayerGateway();
					}
				}
				return _theOnlySLAPI;
			}
		}

		public static ReportingServiceGateway Report
		{
			get
			{
				if (_theOnlyRSAPI == null)
				{
					lock (_theLock)
					{
						if (_theOnlyRSAPI == null)
							_theOnlyRSAPI = new ReportingServiceGateway();
					}
				}
				return _theOnlyRSAPI;
			}
		}
	}

}
