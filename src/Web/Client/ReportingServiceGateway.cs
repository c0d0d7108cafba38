/*
 * Sends report requests to the gateway's DestinationURI and turns the HTTP reply into a
 * TransactionsReportResponse. Process posts the request as a form-encoded query string and then
 * handles three kinds of reply. A 200 carries the report itself; a listed set of non-standard
 * status codes carries error text in its body; any other status is reported by its description. On
 * success the body is written to FileName, parsed into the response, or both, according to the
 * request's PersistMode flags.
 */
using System;
using System.IO;
using System.Net;

using Soltera.Data;

namespace Soltera.Web.Client
{
	public class ReportingServiceGateway : Gateway
	{
		internal ReportingServiceGateway()
		{
		}

		internal override string APIType()
		{
			return "rsapi";
		}

		/// <summary>
		/// The cast holds for a TransactionsReportRequest, since every path through Process yields
		/// a TransactionsReportResponse for that type.
		/// </summary>
		public TransactionsReportResponse Transactions(TransactionsReportRequest request)
		{
			return (TransactionsReportResponse)Process(request);
		}

		internal Response Process(ReportRequest request)
		{
			Response response;
			WebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			StreamReader reader = null;

			try
			{
				webRequest = WebRequest.Create(DestinationURI());
				webRequest.Method = "POST";
				webRequest.ContentType = "application/x-www-form-urlencoded";
				string queryString = request.ToQueryString(AccessQuery());
				webRequest.ContentLength = queryString.Length;
				Stream stream = webRequest.GetRequestStream();
				stream.Write(System.Text.Encoding.UTF8.GetBytes(queryString), 0, queryString.Length);
				try
				{
					webResponse = (HttpWebResponse)webRequest.GetResponse();
				}
				catch (WebException e) when (e.Response != null)
				{
					// Error statuses throw; their response is read below like any other.
					webResponse = (HttpWebResponse)e.Response;
				}
				if (webResponse.StatusCode == HttpStatusCode.OK)
				{
					// A 200 carries only report data, so the success fields are built locally:
					// error=False, error_code=0 and the requested file name.
					string responseMessage = "error=" + bool.FalseString + "&error_code=0" + "&file_name=" + request.FileName;
					Stream responseStream = webResponse.GetResponseStream();
					reader = new StreamReader(responseStream);
					string responseDetails = reader.ReadToEnd();
					
					TransactionsReportResponse transactionsReportResponse = new TransactionsReportResponse(responseMessage);
					
					// FILE and MEMORY are independent flags: with both set, the body is saved and
					// also parsed; with the default of MEMORY only, it is parsed and nothing is
					// written to disk.
					if(ReportRequest.PersistModeOptions.FILE.Equals(request.PersistMode & ReportRequest.PersistModeOptions.FILE))
					{
						System.IO.File.WriteAllText(request.FileName, responseDetails);
					}
					if((request.PersistMode & ReportRequest.PersistModeOptions.MEMORY) == ReportRequest.PersistModeOptions.MEMORY)
					{
						transactionsReportResponse.FetchDetails(responseDetails, request.ReportFormat);
					}
					response = transactionsReportResponse;
				}
				else if (webResponse.StatusCode == (HttpStatusCode)601
					|| webResponse.StatusCode == (HttpStatusCode)607
					|| webResponse.StatusCode == (HttpStatusCode)608
					|| webResponse.StatusCode == (HttpStatusCode)611
					|| webResponse.StatusCode == (HttpStatusCode)621
					|| webResponse.StatusCode == (HttpStatusCode)622
					|| webResponse.StatusCode == (HttpStatusCode)623
					)
				{
					Stream responseStream = webResponse.GetResponseStream();
					reader = new StreamReader(responseStream);
					string responseString = reader.ReadToEnd();

					response = BuildResponse((int)webResponse.StatusCode, responseString, request);
				}
				else
				{
					// For statuses outside the listed codes no body is read, and the HTTP status
					// description becomes the message.
					response = BuildResponse((int)webResponse.StatusCode, webResponse.StatusDescription, request);
				}
			}
			catch (Exception e)
			{
				// Any failure inside the try, including a connection error with no response or a
				// failed file write, becomes a response with the fixed code 40000 and the
				// exception message.
				response = BuildResponse(40000, e.Message, request);
			}
			finally
			{
				if (null != reader)
					reader.Dispose();
				if (null != webResponse)
					webResponse.Close();
			}
			return response;
		}

		internal virtual Response BuildResponse(String queryString, ReportRequest request)
		{
			if (request is TransactionsReportRequest)
				return new TransactionsReportResponse(queryString);
			else
				throw new NotSupportedException(request.GetType().ToString());

		}

		internal virtual Response BuildResponse(int errorCode, String errorMessage, ReportRequest request)
		{
			if (request is TransactionsReportRequest)
				return new TransactionsReportResponse(errorCode, errorMessage);
			else
				throw new NotSupportedException(request.GetType().ToString());

		}
	}
}
