/*
 * Loads connection settings once from application settings and provides the HTTP POST routine that
 * every derived gateway uses. The static constructor reads the account, key and base URL and
 * prebuilds the credential fragment. Process joins the request fields with the transaction type,
 * posts them to the URI built from BaseURL, APIType and APIVersion, and reports failures as error
 * fields instead of throwing. BuildResponse then picks the response subclass from the tender type
 * that comes back.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Soltera.Utilities.Configuration;

namespace Soltera.Web.Client
{
	/// <summary>
	/// Abstract class to initiate the TLS connections, create the necessary fields required
	/// for requests to be handles by the query-string based services, collect and return them in an
	/// appropriate abstract container class.
	/// </summary>
	public abstract class Gateway
	{
		private const string KEY_ACCOUNT_ID = "Soltera.Web.Client.AccountID";
		private const string KEY_ACCESS_KEY = "Soltera.Web.Client.AccessKey";
		private const string KEY_BASE_URL = "Soltera.Web.Client.BaseURL";
		private static readonly string apiVersion = "3.8";
		
		private static string accountID = null;
		private static string accessKey = null;
		private static string baseUrl = null;
		private static string accessQuery = null;

		static Gateway() {
			try {
				accountID = ConfigurationHelper.RequiredAppSettings(KEY_ACCOUNT_ID);
				accessKey = ConfigurationHelper.RequiredAppSettings(KEY_ACCESS_KEY);
				baseUrl = ConfigurationHelper.RequiredAppSettings(KEY_BASE_URL);
				// Ensures the base URL ends with a slash so DestinationURI can append 'api/'
				// directly, e.g. 'host' becomes 'host/'.
				if(!baseUrl.EndsWith("/"))  {
					baseUrl = baseUrl + "/";
				}
				// Built once and passed to each request's ToQueryString in Process.
				accessQuery = Request.ACCOUNT_ID + "=" + accountID + "&" + Request.API_ACCESS_KEY + "=" + accessKey;
			} catch(Exception ex) {
				throw ex;
			}
		}

        internal abstract string APIType();

		internal virtual string AccessQuery() {
			return accessQuery;
		}

		internal virtual string AccessQuery(string requestAccountID, string requestAccessKey) {
			return Request.ACCOUNT_ID + "=" + requestAccountID + "&" + Request.API_ACCESS_KEY + "=" + requestAccessKey;
		}

		internal virtual string APIVersion() {
			return apiVersion;
		}

		internal virtual string BaseURL() {
			return baseUrl;
		}
		
		internal virtual string DestinationURI() {
			// With APIType 'qsapi' and version 3.8, this gives the base URL followed by
			// 'api/qsapi/3.8/'.
			return string.Format("{0}api/{1}/{2}/", baseUrl, APIType(), APIVersion());
		}


		internal Gateway() : base()
		{
			InitiateSSLTrust();
		}

		private static void InitiateSSLTrust()
		{
			try
			{
				// Sets the protocol list for the whole process; a failure is only written to the
				// console, so construction still completes.
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
			}
			catch (Exception ex)
			{
				Console.WriteLine("Exception: {0}\n{1}", ex.Message, ex.StackTrace);
			}
		}


		internal virtual string Process(Request request, string actionOrTransactionType) {
			string response = null;
			HttpWebRequest connection = null;
			HttpWebResponse httpResponse = null;
			StreamReader streamReader = null;
			try {
				connection = (HttpWebRequest)HttpWebRequest.Create(DestinationURI()); 
				connection.Method = "POST";
				connection.ContentType = "application/x-www-form-urlencoded";
				connection.KeepAlive = false;
				string requestQueryString = request.ToQueryString(accessQuery);
				// A null or empty type sends the request fields alone; otherwise the type fragment
				// is appended after '&'.
				if (!string.IsNullOrEmpty(actionOrTransactionType))
				{
					requestQueryString = requestQueryString + '&' + actionOrTransactionType;
				}
				connection.ContentLength = requestQueryString.Length; 
				Stream requestStream = connection.GetRequestStream();
				requestStream.Write(Encoding.UTF8.GetBytes(requestQueryString), 0, requestQueryString.Length);
				try {
					httpResponse = (HttpWebResponse)connection.GetResponse();
				} catch (WebException ex) when (ex.Response != null) {
					httpResponse = (HttpWebResponse)ex.Response;
				}
				if(httpResponse.StatusCode.Equals(HttpStatusCode.OK)) {
					Stream responseStream = httpResponse.GetResponseStream(); 
					streamReader = new StreamReader(responseStream);
					response = streamReader.ReadToEnd();
				}
				else {
					// A non-OK status becomes an error query string with the numeric code and
					// description, which Response parses like a gateway reply.
					response = "error=true&error_code=" + (int)httpResponse.StatusCode + "&error_message=" + httpResponse.StatusDescription;
				}
			}
			catch(Exception ex) {
				// Any other failure, including a connection error, yields error code 40000 with
				// the exception message.
				response = "error=" + bool.TrueString + "&error_code=40000&error_message=" + ex.Message;
			}
			finally {
				if(streamReader != null) {
					streamReader.Dispose();
				}
				if(httpResponse != null) {
					httpResponse.Close();
				}
			}
			return response;
		}



		internal virtual string Process(Request request) {
			return Process(request, null);
		}

		internal virtual TransactionResponse BuildResponse(string strResponse) {
			TransactionResponse tempResponse = new TransactionResponse(strResponse);
			TransactionResponse result = tempResponse;
			// CARD, DEBIT, EBT and GIFT map to CardTransactionResponse and ACH maps to
			// CheckTransactionResponse; any other or missing tender keeps the plain
			// TransactionResponse.
			if ( result.TenderType == TenderType.CARD || result.TenderType == TenderType.DEBIT || result.TenderType == TenderType.EBT || result.TenderType == TenderType.GIFT ) {
				result = new CardTransactionResponse(tempResponse);
				tempResponse.Dispose();
			} else if( result.TenderType == TenderType.ACH ) {
				result = new CheckTransactionResponse(tempResponse);
				tempResponse.Dispose();
			}
			return result;
		}
	}
}
