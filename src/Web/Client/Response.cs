using System;
using System.Collections.Specialized;
using System.Web;

namespace Soltera.Web.Client
{
	/// <summary>
	/// Base response holding the key/value pairs returned by the gateway, including the error fields.
	/// </summary>
	public class Response : Request
	{

		/// <summary>
		/// Used for errors found on the client side. The int code is stored in its decimal string
		/// form.
		/// </summary>
		internal Response(int errorCode, string errorMessage) : base()
		{
			Set(Request.ERROR, bool.TrueString);
			Set(Request.ERROR_CODE, errorCode.ToString());
			Set(Request.ERROR_MESSAGE, errorMessage);
		}

		/// <summary>
		/// Never throws. An empty reply, an unparsable reply, or one without error fields becomes
		/// an error with code 1000 and a message.
		/// </summary>
		internal Response(string responseString) : base()
		{
			if (!string.IsNullOrEmpty(responseString)) {
				try {
					NameValueCollection fields = HttpUtility.ParseQueryString(responseString);
					if (fields.Count == 0) {
						throw new Exception("Bad response: no key/value pairs");
					}
					// A reply must carry the error flag, the error code, or both. Other fields
					// alone reject the whole reply.
					if (string.IsNullOrEmpty(fields[Request.ERROR]) && string.IsNullOrEmpty(fields[Request.ERROR_CODE])) {
						throw new Exception(string.Format("Bad response (expecting {0} or {1} or both)", Request.ERROR, Request.ERROR_CODE));
					}
					// Fields are kept only after both checks pass. A rejected reply keeps none of
					// its fields.
					Set(fields);
				} catch (Exception ex) {
					Set(Request.ERROR, bool.TrueString);
					Set(Request.ERROR_CODE, "1000");
					Set(Request.ERROR_MESSAGE, ex.Message);
				}
			} else {
				Set(Request.ERROR, bool.TrueString);
				Set(Request.ERROR_CODE, "1000");
				Set(Request.ERROR_MESSAGE, "Bad response: empty");
			}
		}

		internal Response(Response toCopyFrom) : base(toCopyFrom)
		{
		}


		/// <summary>
		/// True when no error was reported and the error code is zero.
		/// </summary>
		public bool Success() {
			// Also false when reading the fields throws. For example, a non-numeric error code
			// gives false rather than an exception.
			bool result = true;
			try {
				result = !Error && ErrorCode == 0;
			} catch (Exception) {
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Error flag returned by the gateway.
		/// </summary>
		public bool Error {
			get { return AsBoolean(Lookup(Request.ERROR)); }
		}

		/// <summary>
		/// Error code returned by the gateway (zero when none).
		/// </summary>
		public int ErrorCode {
			get {
				int result = 0;
				string code = Lookup(Request.ERROR_CODE);
				if (!string.IsNullOrEmpty(code)) {
					// Throws FormatException or OverflowException for a non-numeric or
					// out-of-range code. Success() catches this, but direct readers of ErrorCode
					// do not.
					result = int.Parse(code);
				}
				return result;
			}
		}

		/// <summary>
		/// Error message returned by the gateway.
		/// </summary>
		public string ErrorMessage {
			get { return Lookup(Request.ERROR_MESSAGE); }
		}

	}
}
