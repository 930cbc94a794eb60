/*
 * Static helpers for HTTP requests, plus string helpers for HTML entities and form-style URL
 * encoding. Most request methods follow one path. They check the URL with ValidateUrlAbsolute and
 * build a BFWebClient for the referrer product and certificate mode. They turn off default
 * credentials, add the caller's headers and send the request. The reply bytes pass through
 * CheckResponseDataForErrorTHROWS, and any exception inside the try is logged, then rethrown as
 * the exception BFExceptionTools.CreateActionInvalidException builds around it. String and JSON
 * variants are thin wrappers that decode a data variant's bytes with the caller's response
 * encoding and, for JSON, parse them with BFJsonReader; one form method uses HttpWebRequest and
 * one upload uses HttpClient, while the encoders share the private hex, safe-character and
 * UrlDecoder pieces.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Win32;
//

using ElvoRio;
using BFClientTools.BFPublicEnums;
using BFClientTools.BFNativeEnums;
using BFForm = ValtaRel.ThemedForm;
using BFTimeout = FS5.cSh;
using BFWebClient = FI8f.KI8N;
using BFJsonWriter = iI6N.iI6R;
using BFProcess = GarneNix.ProcessTools;
using BFLog = DirectNCore.L;
using BFJsonReader = GarneNix.BattleFrontierUtil4.JsonUtil;
using BFWebTools = Melvorix.WebErrors;
using BFHttpClient = ElvoRio.BFHttp.BFHttpClient;

namespace BFWinFormsTools
{
	public abstract partial class BFWithoutNativeWindowsTools
	{
        /// <summary>
        /// Stop characters for the entity scan in DecodeHtmlFromString. The search after an '&amp;'
        /// ends at whichever of ';' or the next '&amp;' comes first, and only a ';' marks a
        /// candidate entity.
        /// </summary>
        private static readonly char[] aI8S = new char[] { ';', '&' };

		/// <summary>
		/// Returns true when a GET to the fixed check address completes without throwing, and false
		/// on any exception. elapsedMs is set on both paths from the same stopwatch, so a caller
		/// can also see how long a failed attempt ran before it gave up.
		/// </summary>
		public static bool CheckForInternetConnection(out long elapsedMs)
		{
			var stopwatch = new BFStopwatch(true, "");
			try
			{
				// The product ID of BFData.TIsX is used when that object exists; otherwise the
				// NULL product is passed as the second product argument.
				var productID = BFProductID.NULL;
				if(BFData.TIsX != null) productID = BFData.TIsX.ProductID;

				string response = BFHttpClient.GetStringTHROWS("https://connectivity-check.example/", null, BFProductID.NULL, productID, true, true, null, null, BFWebClientCertificateModeEnum.Secure, null, null, null, ClientCertificateOption.Automatic);
				elapsedMs = stopwatch.GetElapsedMilliseconds();

				// Only the first 500 characters of the response go into the log, so a large page
				// does not flood it.
				BFLog.Log($"Connection check succeeded in {elapsedMs.ToStringExtL("", true)} ms: {response.TruncateLongEnd(500)}.", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				return true;
			}
			catch(Exception e)
			{
				elapsedMs = stopwatch.GetElapsedMilliseconds();
				BFLog.Log("Connection check failed after " + elapsedMs.ToStringExtL("", true) + " ms.", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				return false;
			}
		}

		/// <summary>
		/// Installs a certificate callback on ServicePointManager for the whole process, but only
		/// when none is set yet. An existing callback is never replaced, and a second call adds
		/// nothing.
		/// </summary>
		internal static void AllowSelfSignedSslCertificatesUITHREADONLY()
		{
			try
			{
				if(ServicePointManager.ServerCertificateValidationCallback == null)
				{
					ServicePointManager.ServerCertificateValidationCallback += delegate
						(object sender, X509Certificate? aCert, X509Chain? chain, SslPolicyErrors sslPolicyErrors)
					{
						// A certificate with no policy errors passes. A name mismatch, a missing
						// certificate, or chain errors mixed with other errors is rejected. Chain
						// errors alone are examined further only when a chain object is present.
						if(sslPolicyErrors == SslPolicyErrors.None) return true;
						if(sslPolicyErrors != SslPolicyErrors.RemoteCertificateChainErrors || chain == null) return false;

						//A self-signed (untrusted root) certificate is not accepted here, as this callback holds for every request of the process; a request that takes one sets its own callback. The host name must match.
						return chain.ChainStatus.All(status => status.Status == X509ChainStatusFlags.NoError);
					};
				}
			}
			catch(Exception e)
			{
				// Any failure while setting the callback is only logged; the method never throws.
				BFLog.Log("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			}
		}

        ///<summary>This function is only designed to be used on website URLs!</summary>
		public static string GetUrlFileOrPageName(string? url)
		{
			try
			{
				// A null url throws here and ends in the catch, which logs and returns "".
				url = url!.Trim();

				if(url.StartsWithOrdinal("http"))
				{
					// A string beginning with "http" that is not an absolute URI makes the Uri
					// constructor throw, which also ends in "".
					var bUri = new Uri(url, UriKind.Absolute);
					var bFileName = bUri.Segments.LastOrDefault("").Trim('/').Trim();
					if(bFileName.Length > 0)
					{
						return bFileName;
					}

					return "";
				}

				// Input not beginning with "http" comes back trimmed but otherwise unchanged.
				return url;
			}
			catch(Exception e)
			{
				BFLog.Log("Failed TO Get File Path/Page Name From Url: " + url, e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				return "";
			}
		}

		public static SslProtocols SecurityProtocolType
		{
			get
			{
#pragma warning disable SYSLIB0039 // Type or member is obsolete
#pragma warning disable CS0618 // Type or member is obsolete
                return SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12;
#pragma warning restore CS0618 // Type or member is obsolete
#pragma warning restore SYSLIB0039 // Type or member is obsolete
            }
        }
		

		public static string DownloadStringTHROWS(string url, Encoding? encoding, BFProductID productID_ForReferrer, NameValueCollection? headers = null, BFTimeout? timeout = null, BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure)
		{
            // Same as the overload with finalUrl; the address reached after redirects is
            // discarded.
            return DownloadStringTHROWS(url, encoding, productID_ForReferrer, out var finalUrl, headers, timeout, certificateMode);
        }
        
		public static string DownloadStringTHROWS(string url, Encoding? encoding, BFProductID productID_ForReferrer, out string finalUrl, NameValueCollection? headers = null, BFTimeout? timeout = null, BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure)
		{
			// The result is trimmed of leading and trailing white space. An invalid URL or any
			// request failure is logged with urlLabel and rethrown wrapped by
			// CreateActionInvalidException.
			try
			{
				ValidateUrlAbsolute(url);

				using(var wc = new BFWebClient(productID_ForReferrer, url, encoding, timeout, true, true, certificateMode, ""))
				{
					// Default credentials are switched off before the request so the current
					// user's system credentials are not sent to the server.
					wc.UseDefaultCredentials = false;
					
                    wc.AddHeaders(headers);

                    var ret = wc.DownloadStringTHROWS(url).Trim();

                    // Read after the download, since the redirect target is known only once the
                    // response has arrived.
                    finalUrl = wc.UrlFinalAfterRedirects;
                    return ret;
				}
            }
			catch(Exception e)
			{
				BFLog.Log(urlLabel + url.CheckNull(), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				throw BFExceptionTools.CreateActionInvalidException(url, e);
			}
		}
		
		/// <summary>
		/// Like DownloadStringTHROWS, but hands back the response headers the client collected
		/// instead of the final URL.
		/// </summary>
		public static string DownloadStringWithResponseHeadersTHROWS(string url, Encoding? encoding, BFProductID productID_ForReferrer, out WebHeaderCollection responseHeaders, NameValueCollection? headers = null, BFTimeout? timeout = null, BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure)
		{
			try
			{
				ValidateUrlAbsolute(url);

				using(var wc = new BFWebClient(productID_ForReferrer, url, encoding, timeout, true, true, certificateMode, ""))
				{
					wc.UseDefaultCredentials = false;
					
                    wc.AddHeaders(headers);

                    var ret = wc.DownloadStringTHROWS(url).Trim();

                    responseHeaders = wc.ResponseHeaders;
                    return ret;
				}
            }
			catch(Exception e)
			{
				BFLog.Log("Action Failed: " + url.CheckNull(), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				throw BFExceptionTools.CreateActionInvalidException(url, e);
			}
		}
		
		/// <summary>
		/// Posts raw bytes and decodes the reply with encodingResponse. A null encoding throws
		/// inside the try and is wrapped like a request failure.
		/// </summary>
		public static string DownloadStringPostTHROWS(string url, Encoding? encodingRequest, Encoding? encodingResponse, byte[]? postData, BFProductID productID_ForReferrer = BFProductID.NULL, NameValueCollection? headers = null, BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure)
		{
			try
			{
				ValidateUrlAbsolute(url);

                using var wc = new BFWebClient(productID_ForReferrer, url, encodingRequest, null, true, true, certificateMode, "");
                
                wc.UseDefaultCredentials = false;

                wc.AddHeaders(headers);
				
                // A null body becomes an empty one, so the request still goes out as a POST with
                // no content.
                if(postData == null) postData = new byte[0]; //Default to a value if is null.

				// The reply bytes pass through CheckResponseDataForErrorTHROWS before decoding, so
				// an error it raises reaches the caller wrapped.
				return encodingResponse!.GetString(wc.CheckResponseDataForErrorTHROWS(wc.UploadDataExt(url, HttpRequestMethodEnum.POST.ToString(), postData)));
			}
			catch(Exception e)
			{
				BFLog.Log("Failed: " + url.CheckNull(), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				throw BFExceptionTools.CreateActionInvalidException(url, e);
			}
		}

		/// <summary>
		/// Wrapper over DownloadDataPostTHROWS for form values. ValidateUrlAbsolute and the
		/// decoding run outside any try here, so an invalid URL or a null encodingResponse throws
		/// its own exception, without the logging and wrapping the inner method adds.
		/// </summary>
		public static string DownloadStringPostTHROWS(string url, Encoding? encodingRequest, Encoding? encodingResponse, BFProductID productID_ForReferrer, NameValueCollection? headers, NameValueCollection? postValues, BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure)
		{
            ValidateUrlAbsolute(url);
			return encodingResponse!.GetString(DownloadDataPostTHROWS(url, encodingRequest, productID_ForReferrer, headers, postValues, HttpRequestMethodEnum.POST, certificateMode));
        }
        
		/// <summary>
		/// Sends the name-value pairs through UploadValuesExt. The method name comes from
		/// httpRequestMethod.ToString(), for example "POST" or "PUT".
		/// </summary>
		public static byte[] DownloadDataPostTHROWS(string url, Encoding? encodingRequest, BFProductID productID_ForReferrer, NameValueCollection? headers, NameValueCollection? postValues, HttpRequestMethodEnum httpRequestMethod = HttpRequestMethodEnum.POST, BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure)
		{
			try
			{
				ValidateUrlAbsolute(url);
				using(var wc = new BFWebClient(productID_ForReferrer, url, encodingRequest, null, true, true, certificateMode, ""))
				{
					wc.UseDefaultCredentials = false;

                    wc.AddHeaders(headers);

                    // A null collection is replaced by an empty one so a request without values
                    // can still be sent.
                    if(postValues == null) postValues = new NameValueCollection(); //Default to a value if is null.

                    return wc.CheckResponseDataForErrorTHROWS(wc.UploadValuesExt(url, httpRequestMethod.ToString(), postValues));
				}
			}
			catch(Exception e)
			{
				BFLog.Log("Failed: " + url.CheckNull(), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				throw BFExceptionTools.CreateActionInvalidException(url, e);
			}
		}
		
		/// <summary>
		/// Wrapper for a byte body. URL check and decoding sit outside any try, as in the other
		/// thin wrappers.
		/// </summary>
		public static string DownloadStringPostTHROWS(string url, Encoding? encodingRequest, Encoding? encodingResponse, BFProductID productID_ForReferrer, NameValueCollection? headers, byte[]? postData, BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure, string extraLoggingInfo = "")
		{
			ValidateUrlAbsolute(url);
			return encodingResponse!.GetString(DownloadDataPostTHROWS(url, encodingRequest, productID_ForReferrer, headers, postData, certificateMode, extraLoggingInfo));
		}

		/// <summary>
		/// Passes extraLoggingInfo to the BFWebClient constructor, where the other methods pass "".
		/// postData goes to UploadDataExt as given.
		/// </summary>
		public static byte[] DownloadDataPostTHROWS(string url, Encoding? encodingRequest, BFProductID productID_ForReferrer, NameValueCollection? headers, byte[]? postData, BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure, string extraLoggingInfo = "")
		{
			try
			{
				ValidateUrlAbsolute(url);
				using(var wc = new BFWebClient(productID_ForReferrer, url, encodingRequest, null, true, true, certificateMode, extraLoggingInfo))
				{
					wc.UseDefaultCredentials = false;
					
                    wc.AddHeaders(headers);

                    return wc.CheckResponseDataForErrorTHROWS(wc.UploadDataExt(url, HttpRequestMethodEnum.POST.ToString(), postData));
				}
			}
			catch(Exception e)
			{
				BFLog.Log("Failed: " + url.CheckNull(), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				throw BFExceptionTools.CreateActionInvalidException(url, e);
			}
		}
		
		/// <summary>
		/// Posts form values, decodes the reply with encodingResponse and parses it as JSON. A
		/// parse failure throws from BFJsonReader.Parse outside any try, so it is neither logged
		/// nor wrapped here.
		/// </summary>
		public static BFJsonNode DownloadJsonPostTHROWS(string url, Encoding? encodingRequest, Encoding? encodingResponse, BFProductID productID_ForReferrer, NameValueCollection? headers, NameValueCollection? postValues, HttpRequestMethodEnum httpRequestMethod = HttpRequestMethodEnum.POST, BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure)
		{
			ValidateUrlAbsolute(url);
			return BFJsonReader.Parse(encodingResponse!.GetString(DownloadDataPostTHROWS(url, encodingRequest, productID_ForReferrer, headers, postValues, httpRequestMethod, certificateMode)));
		}

		/// <summary>
		/// JSON-body counterpart. The writer goes to DownloadDataPostJsonTHROWS, and the reply is
		/// decoded and parsed the same way.
		/// </summary>
		public static BFJsonNode DownloadJsonPostTHROWS(string url, Encoding? encodingRequest, Encoding? encodingResponse, BFProductID productID_ForReferrer, NameValueCollection? headers, BFJsonWriter? json, HttpRequestMethodEnum httpRequestMethod = HttpRequestMethodEnum.POST, BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure)
		{
			ValidateUrlAbsolute(url);
			return BFJsonReader.Parse(encodingResponse!.GetString(DownloadDataPostJsonTHROWS(url, encodingRequest, productID_ForReferrer, headers, json, httpRequestMethod, certificateMode)));
		}

		/// <summary>
		/// Always sends POST; the data variant takes a httpRequestMethod parameter for other
		/// methods.
		/// </summary>
		public static string DownloadStringPostJsonTHROWS(string url, Encoding? encodingRequest, Encoding? encodingResponse, BFProductID productID_ForReferrer, NameValueCollection? headers, BFJsonWriter? json, BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure)
		{
			ValidateUrlAbsolute(url);
			return encodingResponse!.GetString(DownloadDataPostJsonTHROWS(url, encodingRequest, productID_ForReferrer, headers, json, HttpRequestMethodEnum.POST, certificateMode));
		}
        
		public static byte[] DownloadDataPostJsonTHROWS(string url, Encoding? encodingRequest, BFProductID productID_ForReferrer, NameValueCollection? headers, BFJsonWriter? json, HttpRequestMethodEnum httpRequestMethod = HttpRequestMethodEnum.POST, BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure)
		{
			try
			{
				// A null writer throws an exception whose message is EmptyValue_l followed by a
				// code that appears at no other call site in this file. The catch then logs and
				// wraps it like any other failure.
				ValidateUrlAbsolute(url);

                if(json == null) throw new Exception(EmptyValue_l + "DZNDQF0Ky4");

                using(var wc = new BFWebClient(productID_ForReferrer, url, encodingRequest, null, true, true, certificateMode, ""))
				{
                    wc.UseDefaultCredentials = false;

                    wc.AddHeaders(headers);

                    // The writer, URL and method are handed to the client's pI8O, and its bytes go
                    // through the same error check as the other uploads.
                    return wc.CheckResponseDataForErrorTHROWS(wc.pI8O(url, json, httpRequestMethod));
				}
			}
			catch(Exception e)
			{
				BFLog.Log("Failed: " + url.CheckNull(), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				throw BFExceptionTools.CreateActionInvalidException(url, e);
			}
		}
		
		/// <summary>
		/// PUT with a ready-made string body; the reply is decoded with encodingResponse.
		/// </summary>
		public static string DownloadStringPutJsonTHROWS(string url, Encoding? encodingRequest, Encoding? encodingResponse, BFProductID productID_ForReferrer, NameValueCollection? headers, string? putValues, BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure)
		{
			ValidateUrlAbsolute(url);
			return encodingResponse!.GetString(DownloadDataPutJsonTHROWS(url, encodingRequest, productID_ForReferrer, headers, putValues, certificateMode));
		}
        
		/// <summary>
		/// Sends putValues through UploadStringExt with PUT; the string is passed on as given.
		/// </summary>
		public static byte[] DownloadDataPutJsonTHROWS(string url, Encoding? encodingRequest, BFProductID productID_ForReferrer, NameValueCollection? headers, string? putValues, BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure)
		{
			try
			{
				ValidateUrlAbsolute(url);
				using(var wc = new BFWebClient(productID_ForReferrer, url, encodingRequest, null, true, true, certificateMode, ""))
				{
					wc.UseDefaultCredentials = false;

                    wc.AddHeaders(headers);

                    return wc.CheckResponseDataForErrorTHROWS(wc.UploadStringExt(url, putValues, HttpRequestMethodEnum.PUT));
				}
			}
			catch(Exception e)
			{
				BFLog.Log("Failed: " + url.CheckNull(), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				throw BFExceptionTools.CreateActionInvalidException(url, e);
			}
        }

		/// <summary>
		/// Overload taking a JSON writer instead of a string. The overload is chosen by the
		/// argument's static type, so a bare null literal for the body would be ambiguous between
		/// the two and would not compile.
		/// </summary>
		public static string DownloadStringPutJsonTHROWS(string url, Encoding? encodingRequest, Encoding? encodingResponse, BFProductID productID_ForReferrer, NameValueCollection? headers, BFJsonWriter? json, BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure)
		{
			ValidateUrlAbsolute(url);
			return encodingResponse!.GetString(DownloadDataPutJsonTHROWS(url, encodingRequest, productID_ForReferrer, headers, json, certificateMode));
		}

		/// <summary>
		/// Like DownloadDataPostJsonTHROWS with the method fixed to PUT, including the null check
		/// with its own code.
		/// </summary>
		public static byte[] DownloadDataPutJsonTHROWS(string url, Encoding? encodingRequest, BFProductID productID_ForReferrer, NameValueCollection? headers, BFJsonWriter? json, BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure)
		{
			try
			{
				ValidateUrlAbsolute(url);

				if(json == null) throw new Exception(EmptyValue_l + "9D62Y43XCu");

                using(var wc = new BFWebClient(productID_ForReferrer, url, encodingRequest, null, true, true, certificateMode, ""))
				{
                    wc.UseDefaultCredentials = false;

                    wc.AddHeaders(headers);

                    return wc.CheckResponseDataForErrorTHROWS(wc.pI8O(url, json, HttpRequestMethodEnum.PUT));
				}
			}
			catch(Exception e)
			{
				BFLog.Log("Failed: " + url.CheckNull(), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				throw BFExceptionTools.CreateActionInvalidException(url, e);
			}
		}
		
		/// <summary>
		/// DELETE wrapper that decodes the reply with encodingResponse.
		/// </summary>
		public static string DownloadStringDeleteTHROWS(string url, Encoding? encodingRequest, Encoding? encodingResponse, BFProductID productID_ForReferrer, NameValueCollection? headers)
		{
			ValidateUrlAbsolute(url);
			return encodingResponse!.GetString(DownloadDataDeleteTHROWS(url, encodingRequest, productID_ForReferrer, headers));
		}

		/// <summary>
		/// Sends DELETE with an empty byte body through UploadDataExt. The certificate mode is
		/// always Secure here, with no parameter to change it.
		/// </summary>
		public static byte[] DownloadDataDeleteTHROWS(string url, Encoding? encodingRequest, BFProductID productID_ForReferrer, NameValueCollection? headers)
		{
			try
			{
				ValidateUrlAbsolute(url);
				using(var wc = new BFWebClient(productID_ForReferrer, url, encodingRequest, null, true, true, BFWebClientCertificateModeEnum.Secure, ""))
				{
					wc.UseDefaultCredentials = false;
					
                    wc.AddHeaders(headers);

                    return wc.CheckResponseDataForErrorTHROWS(wc.UploadDataExt(url, HttpRequestMethodEnum.DELETE.ToString(), new byte[0]));
				}
			}
			catch(Exception e)
			{
				BFLog.Log("Failed: " + url.CheckNull(), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				throw BFExceptionTools.CreateActionInvalidException(url, e);
			}
		}

		///<summary>Sends the form values url-encoded in the request body and returns the trimmed response text.</summary>
		public static bool DownloadStringWithFormValuesGET(string url, NameValueCollection? headers, NameValueCollection? values, out string response)
		{
			// Returns true with the body on HTTP 200. An error status that HttpWebRequest raises
			// as a WebException returns false with the server's error body in response. Any other
			// failure, including a success code other than 200 such as 204, returns false with
			// response set to "".
			try
			{
				ValidateUrlAbsolute(url);

				var httpWebRequest = WebRequest.CreateHttp(url);
				if(httpWebRequest == null) throw new NullReferenceException("httpWebRequest == null");

				var formUrlEncodedContentValues = new List<KeyValuePair<string, string>>();
				if(values != null)
				{
					// Keys are copied in AllKeys order. A null key is skipped and a null value
					// becomes "", since the pair list needs non-null strings. A key holding
					// several values gives them joined by commas.
					string?[] allKeys = values.AllKeys;
					for(int i = 0; i < allKeys.Length; i++) //Iterate through all the "keys" in the name-value collection.
					{
						string? key = allKeys[i];

						if(key != null)
						{
							formUrlEncodedContentValues.Add(new KeyValuePair<string, string>(key, values[key] ?? ""));
						}
					}
				}

				byte[] formURlEncodedBytes;
				// FormUrlEncodedContent does the encoding. Its bytes are read synchronously so
				// their length is known before the request stream is opened.
				using(var formUrlEncodedContent = new FormUrlEncodedContent(formUrlEncodedContentValues))
				{
					formURlEncodedBytes = formUrlEncodedContent.ReadAsByteArrayAsync().Result;
				}

				//Set HttpWebRequest properties.
				httpWebRequest.Method = HttpMethod.Post.ToString();
				httpWebRequest.ContentType = "application/x-www-form-urlencoded";
				// ContentLength must equal the bytes written below and must be set before
				// GetRequestStream; HttpWebRequest refuses the change once the request has
				// started.
				httpWebRequest.ContentLength = formURlEncodedBytes.Length;

				if(headers != null)
				{
                    // Caller headers are added one at a time. A restricted header such as
                    // Content-Length makes Headers.Add throw, which the general catch turns into
                    // false.
                    foreach(string? key in headers.Keys)
                    {
                        if(key != null) httpWebRequest.Headers.Add(key, headers[key]);
                    }
				}

				using(var requestStream = httpWebRequest.GetRequestStream())
				{
					requestStream.Write(formURlEncodedBytes, 0, formURlEncodedBytes.Length);
				}

				httpWebRequest.Method = HttpMethod.Post.ToString();

				using(var httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse)
				{
					if(httpWebResponse == null) throw new Exception("httpWebResponse == null");
					// Only 200 counts as success; the status is appended to
					// ConnectInvalidHttpResponseCode_l in the message.
					if(httpWebResponse.StatusCode != HttpStatusCode.OK) throw new Exception(ConnectInvalidHttpResponseCode_l + httpWebResponse.StatusCode);

					using(var httpWebResponseStream = httpWebResponse.GetResponseStream())
					{
						if(httpWebResponseStream == null) throw new Exception("httpWebResponseStream == null");
						using var streamReader = new StreamReader(httpWebResponseStream);
						response = streamReader.ReadToEnd().Trim();
						return true;
					}
				}
			}
			catch(WebException webException)
			{
				// For error statuses the server's body is still read from the exception, so the
				// caller gets the error text along with false.
				response = BFWebTools.ReadWebExceptionResponseStreamString(webException);
				// The body doubles as the log message and is kept out of the debug console.
				BFLog.Log(response, webException, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, outputToDebugConsole: false);
				return false;
			}
			catch(Exception e)
			{
				BFLog.Log("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				response = "";
				return false;
			}
		}
		
		///<summary>The caller should dispose the returned object with the Dispose() method.</summary>
		public static HttpResponseMessage PostHttpContentTHROWS(string url, NameValueCollection? headers, HttpContent content)
		{
			try
			{
				// A new HttpClient is created and disposed for each call, and the send is
				// synchronous.
				ValidateUrlAbsolute(url); //Will throw.
				if(content == null) throw new Exception("One or more required parameters were null or empty!");

                using var httpClient = new HttpClient();
                using var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, url);
                
                // Disposing the request message at the end of the method also disposes this
                // content, so the caller's HttpContent cannot be sent again.
                httpRequestMessage.Content = content;

                // Only request headers fit here. A content header such as Content-Type makes
                // HttpRequestHeaders.Add throw, which is logged and wrapped.
                GetHeaders(headers, httpRequestMessage.Headers);
                
                // An HTTP error status comes back as a normal response, not an exception, because
                // Send does not check the status.
                return httpClient.Send(httpRequestMessage);
			}
			catch(Exception e)
			{
				BFLog.Log("Failed: " + url.CheckNull(), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				throw BFExceptionTools.CreateActionInvalidException(url, e);
			}
		}

		public static BFJsonNode DownloadJsonPostAsFormTHROWS(string url, BFProductID productID_ForReferrer, NameValueCollection? headers, BFJsonWriter? json, string fileName, byte[]? fileData, BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure)
		{
			try
			{
				// Builds a two-part multipart/form-data body, posts it as raw bytes and parses the
				// reply as UTF-8 JSON. A null encoding is given to the client.
				ValidateUrlAbsolute(url);

                if(json == null) throw new Exception(EmptyValue_l + "ZHeUCDMMDo");

                using(var wc = new BFWebClient(productID_ForReferrer, url, null, null, true, true, certificateMode, ""))
                {
                    wc.UseDefaultCredentials = false;

                    wc.AddHeaders(headers);

                    using(var mpfdc = new MultipartFormDataContent())
					{
                        // The first part is the string that json.pI6B returns, added without a
                        // field name.
                        mpfdc.Add(new StringContent(json.pI6B())); //First item is the JSON string.
                        // fileName is passed as the part's form field name. A null fileData makes
                        // the length read throw, and that is wrapped.
                        mpfdc.Add(new ByteArrayContent(fileData!, 0, fileData!.Length), fileName); //Second item is the binary file.

						// The whole multipart body, boundary lines included, is serialised here so
						// it can go through UploadDataExt.
						byte[] header = mpfdc.ReadAsByteArrayAsync().Result;
						// The Content-Type with its generated boundary is copied to the client;
						// without it the server could not split the body into its two parts.
						wc.Headers[HttpRequestHeader.ContentType] = mpfdc.Headers.ContentType!.ToString();
						byte[] data = wc.UploadDataExt(url, HttpRequestMethodEnum.POST.ToString(), header);
						// The reply goes straight to the parser, without the
						// CheckResponseDataForErrorTHROWS step the other uploads use.
						return BFJsonReader.Parse(Encoding.UTF8.GetString(data));
					}
				}
			}
			catch(Exception e)
			{
				BFLog.Log("Failed: " + url.CheckNull(), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				throw BFExceptionTools.CreateActionInvalidException(url, e);
			}
		}

        ///<summary> Sets the value of 'urlFinalAfterRedirects' regardless of whether the call failed or succeeded.
        ///The byte[] will be null on failure. </summary>
		public static byte[]? DownloadData(string url, Encoding? encoding, BFProductID productIdForReferrer, out string urlFinalAfterRedirects, NameValueCollection? headers = null, uint minimumSizeBytes = 0, bool retryWithNoRefererForMinSizeFail = false, BFTimeout? timeout = null)
		{
			try
			{
                // Non-throwing front for DownloadDataTHROWS. Any failure is logged once more here
                // and turned into null, with urlFinalAfterRedirects falling back to the requested
                // url.
                return DownloadDataTHROWS(url, encoding, productIdForReferrer, out urlFinalAfterRedirects, headers, minimumSizeBytes, retryWithNoRefererForMinSizeFail, timeout);
            }
			catch(Exception e)
            {
                BFLog.Log(urlLabel + url.CheckNull() + minimumSizeBytesLabel_l + minimumSizeBytes.ToStringExtL(), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                urlFinalAfterRedirects = url;
                return null;
            }
        }
        
		public static byte[] DownloadDataTHROWS(string url, Encoding? encoding, BFProductID productIdForReferrer, out string urlFinalAfterRedirects, NameValueCollection? headers = null, uint minimumSizeBytes = 0, bool retryWithNoRefererForMinSizeFail = false, BFTimeout? timeout = null)
		{
			try
			{
				ValidateUrlAbsolute(url);

				BFLog.Log(urlLabel + url.CheckNull() + minimumSizeBytesLabel_l + minimumSizeBytes.ToStringExtL(), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);

				using(var wc = new BFWebClient(productIdForReferrer, url, encoding, timeout, true, true, BFWebClientCertificateModeEnum.Secure, ""))
				{
                    // This method leaves UseDefaultCredentials as the client sets it and always
                    // uses the Secure certificate mode.
                    wc.AddHeaders(headers);
                
                    var data = wc.DownloadDataTHROWS(url);
                
                    // A null result from the client is treated as a failure.
                    if(data == null) throw new Exception(DataNull_l);

                    urlFinalAfterRedirects = wc.UrlFinalAfterRedirects;
                    // An empty redirect result falls back to the requested url.
                    if(urlFinalAfterRedirects.Length <= 0) urlFinalAfterRedirects = url;

                    // A minimumSizeBytes of 0 turns the size check off.
                    if(minimumSizeBytes > 0)
                    {
                        if(data.Length < minimumSizeBytes)
                        {
                            // Example: with minimumSizeBytes 1024 and a 300-byte reply, a call
                            // with retry on and a real product retries once with BFProductID.NULL.
                            // The retry passes false for retry, so the recursion stops after one
                            // level, and a second short reply throws.
                            if(retryWithNoRefererForMinSizeFail && productIdForReferrer != BFProductID.NULL) //Cannot retry it without a Referer when this function was called without one.
                            {
                                BFLog.Log(urlLabel + url, null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important);
                                // An exception from the retried call was already wrapped there,
                                // and this method's catch logs and wraps it again.
                                return DownloadDataTHROWS(url, encoding, BFProductID.NULL, out urlFinalAfterRedirects, headers, minimumSizeBytes, false, timeout); //Retry again without a Referer.
                            }

                            throw new Exception(DataSizeIncorrect_l + data.Length.ToStringExtL() + minimumSizeBytesLabel_l + minimumSizeBytes.ToStringExtL());
                        }
                    }

                    return data; //Return the response data!
                }
            }
			catch(Exception e)
			{
                BFLog.Log(urlLabel + url.CheckNull() + minimumSizeBytesLabel_l + minimumSizeBytes.ToStringExtL(), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                throw BFExceptionTools.CreateActionInvalidException(url, e);
            }
		}

		public static async Task<string> DownloadStringAsyncTHROWS(string url, Encoding? encoding, BFProductID productID_ForReferrer, NameValueCollection? headers = null, BFTimeout? timeout = null, BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure)
		{
			try
			{
				ValidateUrlAbsolute(url);

                using(var wc = new BFWebClient(productID_ForReferrer, url, encoding, timeout, true, true, certificateMode, ""))
				{
					wc.UseDefaultCredentials = false;

                    wc.AddHeaders(headers);

                    // The using block spans the await, so the client is disposed only after the
                    // download completes or fails.
                    return (await wc.DownloadStringTaskAsyncExt(url)).Trim();
                }
            }
			catch(Exception e)
			{
				BFLog.Log(urlLabel + url.CheckNull(), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				throw BFExceptionTools.CreateActionInvalidException(url, e);
			}
		}

		public static NameValueCollection ParseQueryString(string? queryString)
		{
			// A null query yields an empty, writable collection instead of throwing.
			if(queryString == null) return new NameValueCollection();
			return HttpUtility.ParseQueryString(queryString);
		}

        ///<summary> Returns "" for null and the string unchanged if it contains no '&amp;'. </summary>
        public static string HtmlStringDecode(string? html)
        {
			if(html == null) return "";
			// Text with no '&' cannot hold an entity and is returned as the same instance.
			if(html.IndexOfOrdinalIgnoreCase("&", 0) < 0) return html;

			var hsw = new StringBuilder();
			using(var sw = new StringWriter(hsw))
			{
				// DecodeHtmlFromString writes into the StringWriter, which appends to hsw.
				DecodeHtmlFromString(html, sw);
				return hsw.ToString();
			}
        }

		/// <summary>
		/// Copies html to output character by character, replacing each "&amp;name;" or
		/// "&amp;#number;" reference that it can resolve.
		/// </summary>
		private static void DecodeHtmlFromString(string? html, TextWriter output)
		{
			if(html == null) return;

			if(html.IndexOf('&') < 0)
			{
				// no entities
				output.Write(html);
				return;
			}

			int len = html.Length;
			// num is the read position. A resolved reference moves it to the ';', and the loop's
			// increment then steps past it.
			for(int num = 0; num < len; num++)
			{
				char c = html[num];
				if(c == '&')
				{
					int num2 = html.IndexOfAny(aI8S, num + 1);
					// A reference needs a ';' before any further '&'. In "a & b &amp;", the first
					// '&' reaches the second '&' first and is written as a plain character, while
					// the later "&amp;" becomes '&'.
					if(num2 > 0 && html[num2] == ';')
					{
						// str is the text between '&' and ';'. For example, "&amp;" gives "amp"
						// and "&#x41;" gives "#x41".
						var str = html.Substring(num + 1, num2 - num - 1);

						if(str.Length > 1 && str[0] == '#')
						{
							try
							{
								// "&#x41;" parses 41 as hex and "&#65;" parses 65 as decimal, both
								// giving 'A'; the number is cast to a single char.
								if(str[1] == 'x' || str[1] == 'X')
								{
									c = (char) int.Parse(str.Substring(2), NumberStyles.AllowHexSpecifier);
								}
								else
								{
									c = (char) int.Parse(str.Substring(1));
								}

								num = num2;
							}
							catch(FormatException)
							{
								num++;
							}
							catch(ArgumentException)
							{
								num++;
							}
						}
						else
						{
							// num moves to the ';' before the lookup, so the reference is consumed
							// whether or not the name is known.
							num = num2;

							char entity = HtmlEntities.Lookup(str);
							if(entity != '\0')
							{
								c = entity;
							}
							else
							{
								//Not a known HTML entity, so write it as-is.
								output.Write('&');
								output.Write(str);
								output.Write(';');
								continue;
							}
						}
					}
				}

				// Writes either the original character or the decoded one now held in c.
				output.Write(c);
			}
		}

        ///<summary> Encodes the value to make it safe to put inside an HTML attribute. </summary>
		public static string HtmlAttributeEncode(string s)
        {
			// A null argument still returns "", even though the parameter is not declared
			// nullable.
			if(s == null) return "";
			return HttpUtility.HtmlAttributeEncode(s);
        }

        ///<summary> Encodes the value to make it safe to put inside an HTML content body. </summary>
		public static string HtmlEncode(string? s)
        {
			if(s == null) return "";

			// IndexOfHtmlEncodingChars gives the next position needing work. When there is none,
			// the input is returned as the same instance.
			int index = IndexOfHtmlEncodingChars(s, 0);
			if(index == -1) return s;

			// The capacity is a starting guess of input length plus 5; the builder grows as
			// entities are appended.
			var bld = new StringBuilder(s.Length + 5);
			int len = s.Length;
			int start = 0;

			do
			{
				// Copies the plain run between the last handled character and this one.
				if(index > start) bld.Append(s, start, index - start);

				char ch = s[index];
				// Chars above '>' are written as a decimal numeric reference. For example, 'é'
				// (233) becomes "&#233;".
				if(ch > '>')
				{
					bld.Append("&#");
					bld.Append(((int) ch).ToString(NumberFormatInfo.InvariantInfo));
					bld.Append(';');
				}
				else
				{
					// '>' equals the bound, so it lands here rather than in the numeric branch and
					// becomes "&gt;".
					switch(ch)
					{
						case '<':
							bld.Append("&lt;");
							break;
						case '>':
							bld.Append("&gt;");
							break;
						case '"':
							bld.Append("&quot;");
							break;
						case '&':
							bld.Append("&amp;");
							break;
					}
				}

				// If the handled character was the last one, the builder is complete and is
				// returned at once.
				start = index + 1;
				if(start >= len) return bld.ToString();

				index = IndexOfHtmlEncodingChars(s, start);
			}
			while(index != -1);

			// Appends the tail after the last handled character once no further match exists.
			bld.Append(s, start, len - start);
			return bld.ToString();
        }

		public static string UrlEncode(string? s)
		{
			// UTF-8 form encoding: "a b/é" becomes "a+b%2f%c3%a9", with spaces as '+' and each
			// unsafe byte as lowercase %XX.
			if(s == null) return "";
			return UrlEncode(s, Encoding.UTF8).Trim();
		}

		private static string UrlEncode(string? s, Encoding e)
		{
			if(s == null) return "";
			// The encoded bytes are all ASCII, so ASCII decoding maps them back one byte per
			// character.
			return Encoding.ASCII.GetString(UrlEncodeToBytes(s, e) ?? new byte[0]).Trim();
		}

        private static byte[]? UrlEncodeToBytes(string? a, Encoding e)
        {
			if(a == null) return null;

			byte[] bytes = e.GetBytes(a); //Convert the string to bytes.

			// Passing false lets an input with nothing to escape come back as the same byte array.
			return UrlEncodeFromBytesToBytes(bytes, 0, bytes.Length, false /* alwaysCreateNewReturnValue */);
		}

		public static string UrlDecode(string? s)
		{
			// Decodes form-encoded text as UTF-8: "a+b%2f%c3%a9" gives "a b/é". The result is
			// trimmed, so "+x+" decodes to " x " and returns "x".
			if(s == null) return "";
			return UrlDecode(s, Encoding.UTF8).Trim();
		}

		private static string UrlDecode(string? s, Encoding e)
		{
			if(s == null) return "";
			return UrlDecodeStringFromStringInternal(s, e).Trim();
		}

		private static byte[] UrlEncodeFromBytesToBytes(byte[] bytes, int offset, int count, bool alwaysCreateNewReturnValue)
        {
			// The first pass counts spaces and unsafe bytes so the output can be sized exactly.
			int cSpaces = 0;
			int cUnsafe = 0;

			// count them first
			for(int i = 0; i < count; i++)
			{
				// A byte from 128 to 255 becomes a char that IsUrlSafeChar rejects, so every
				// non-ASCII byte is escaped.
				var ch = (char) bytes[offset + i];

				if(ch == ' ')
					cSpaces++;
				else if(!IsUrlSafeChar(ch))
					cUnsafe++;
			}

			// nothing to expand?
			if(!alwaysCreateNewReturnValue && cSpaces == 0 && cUnsafe == 0) return bytes;

			// expand not 'safe' characters into %XX, spaces to +s
			byte[] expandedBytes = new byte[count + cUnsafe * 2];
			// The output is sized as count plus 2 per unsafe byte, since a space stays one byte as
			// '+' and each %XX adds two. "a b/" has one space and one unsafe byte, so it needs 4 +
			// 2 = 6 bytes: "a+b%2f".
			int pos = 0;

			for(int i = 0; i < count; i++)
			{
				byte b = bytes[offset + i];
				var ch = (char) b;

				if(IsUrlSafeChar(ch))
				{
					expandedBytes[pos++] = b;
				}
				else if(ch == ' ')
				{
					expandedBytes[pos++] = (byte) '+';
				}
				else
				{
					expandedBytes[pos++] = (byte) '%';
					// High nibble, then low nibble: '/' is 0x2F, giving '2' and then 'f'.
					expandedBytes[pos++] = (byte) IntToHex((b >> 4) & 15);
					expandedBytes[pos++] = (byte) IntToHex(b & 15);
				}
			}

			return expandedBytes;
		}

		private static string UrlDecodeStringFromStringInternal(string s, Encoding e)
		{
			int count = s.Length;
			// The helper's buffers are sized to the input length. That is enough because every
			// output char or byte comes from at least one input character.
			var helper = new UrlDecoder(count, e);

			for(int pos = 0; pos < count; pos++)
			{
				char ch = s[pos];

				// '+' is decoded as a space.
				if(ch == '+')
				{
					ch = ' ';
				}
				else if(ch == '%' && pos < count - 2)
				{
					// "%u" with four hex digits gives one UTF-16 unit directly, so "%u00e9"
					// becomes 'é'. A "%u" without room for four digits goes to the two-digit
					// branch, where 'u' is not hex, so the '%' stays literal.
					if(s[pos + 1] == 'u' && pos < count - 5)
					{
						int h1 = HexToInt(s[pos + 2]);
						int h2 = HexToInt(s[pos + 3]);
						int h3 = HexToInt(s[pos + 4]);
						int h4 = HexToInt(s[pos + 5]);

						if(h1 >= 0 && h2 >= 0 && h3 >= 0 && h4 >= 0)
						{
							ch = (char) ((h1 << 12) | (h2 << 8) | (h3 << 4) | h4);
							pos += 5;

							helper.AddChar(ch);
							continue;
						}
					}
					else
					{
						int h1 = HexToInt(s[pos + 1]);
						int h2 = HexToInt(s[pos + 2]);

						if(h1 >= 0 && h2 >= 0)
						{
							// Two hex digits give one raw byte. It is kept in the byte run so that
							// a multi-byte sequence such as "%c3%a9" is decoded by the encoding as
							// a whole.
							byte b = (byte) ((h1 << 4) | h2);
							pos += 2;

							helper.AddByte(b);
							continue;
						}
					}
				}

				// Characters below 0x80 join the byte run so they decode in order with
				// neighbouring escaped bytes. Others go in as chars, which first flushes any
				// pending bytes.
				if((ch & 0xFF80) == 0)
					helper.AddByte((byte) ch);
				else
					helper.AddChar(ch);
			}

			return helper.GetString();
		}

		/// <summary>
		/// Returns the value of one hex digit in either case, or -1, which callers use to reject
		/// the escape.
		/// </summary>
		private static int HexToInt(char h)
		{
			if(h >= '0' && h <= '9') return h - '0';
			if(h >= 'a' && h <= 'f') return h - 'a' + 10;
			if(h >= 'A' && h <= 'F') return h - 'A' + 10;
			return -1;
		}

		/// <summary>
		/// Expects 0 to 15 and produces lowercase digits, so 10 gives 'a'.
		/// </summary>
		private static char IntToHex(int n)
		{
			if(n <= 9) return (char) (n + '0');
			return (char) (n - 10 + 'a');
		}

		private static bool IsUrlSafeChar(char ch)
		{
			// ASCII letters, digits and - _ . ! * ( ) ' pass unescaped. Everything else, including
			// space, '~' and '/', is escaped, with space written as '+' by the encoder.
			if((ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z') || (ch >= '0' && ch <= '9')) return true;

			switch(ch)
			{
				case '-':
				case '_':
				case '.':
				case '!':
				case '*':
				case '(':
				case ')':
				case '\'':
					return true;
			}

			return false;
		}

		internal static void GetHeaders(NameValueCollection? headers, HttpRequestHeaders requestHeaders)
		{
			// Copies each key that headers.GetAllKeysSafe yields into the request headers.
			// HttpRequestHeaders.Add throws for a content header name.
			foreach(var key in headers.GetAllKeysSafe())
			{
				requestHeaders.Add(key, headers![key]);
			}
		}

		/// <summary>
		/// Table from entity names to the characters they stand for, searched by Lookup.
		/// </summary>
		internal abstract class HtmlEntities
		{
			/// <summary>
			/// Pairs of character and name. Several names differ only in case, such as "Alpha" and
			/// "alpha", which is why Lookup compares exactly before it compares ignoring case.
			/// </summary>
			private static readonly List<(char, string)> Entities = new List<(char, string)>()
			{
				('"', "quot"), ('&', "amp"), ('<', "lt"), ('>', "gt"), ('\u00A0', "nbsp"), ('¡', "iexcl"), ('¢', "cent"), ('£', "pound"), ('¤', "curren"), ('¥', "yen"),
				('¦', "brvbar"), ('§', "sect"), ('¨', "uml"), ('©', "copy"), ('ª', "ordf"), ('«', "laquo"), ('¬', "not"), ('\u00AD', "shy"), ('®', "reg"), ('¯', "macr"),
				('°', "deg"), ('±', "plusmn"), ('²', "sup2"), ('³', "sup3"), ('´', "acute"), ('µ', "micro"), ('¶', "para"), ('·', "middot"), ('¸', "cedil"), ('¹', "sup1"),
				('º', "ordm"), ('»', "raquo"), ('¼', "frac14"), ('½', "frac12"), ('¾', "frac34"), ('¿', "iquest"), ('À', "Agrave"), ('Á', "Aacute"), ('Â', "Acirc"), ('Ã', "Atilde"),
				('Ä', "Auml"), ('Å', "Aring"), ('Æ', "AElig"), ('Ç', "Ccedil"), ('È', "Egrave"), ('É', "Eacute"), ('Ê', "Ecirc"), ('Ë', "Euml"), ('Ì', "Igrave"), ('Í', "Iacute"),
				('Î', "Icirc"), ('Ï', "Iuml"), ('Ð', "ETH"), ('Ñ', "Ntilde"), ('Ò', "Ograve"), ('Ó', "Oacute"), ('Ô', "Ocirc"), ('Õ', "Otilde"), ('Ö', "Ouml"), ('×', "times"),
				('Ø', "Oslash"), ('Ù', "Ugrave"), ('Ú', "Uacute"), ('Û', "Ucirc"), ('Ü', "Uuml"), ('Ý', "Yacute"), ('Þ', "THORN"), ('ß', "szlig"), ('à', "agrave"), ('á', "aacute"),
				('â', "acirc"), ('ã', "atilde"), ('ä', "auml"), ('å', "aring"), ('æ', "aelig"), ('ç', "ccedil"), ('è', "egrave"), ('é', "eacute"), ('ê', "ecirc"), ('ë', "euml"),
				('ì', "igrave"), ('í', "iacute"), ('î', "icirc"), ('ï', "iuml"), ('ð', "eth"), ('ñ', "ntilde"), ('ò', "ograve"), ('ó', "oacute"), ('ô', "ocirc"), ('õ', "otilde"),
				('ö', "ouml"), ('÷', "divide"), ('ø', "oslash"), ('ù', "ugrave"), ('ú', "uacute"), ('û', "ucirc"), ('ü', "uuml"), ('ý', "yacute"), ('þ', "thorn"), ('ÿ', "yuml"),
				('\u0152', "OElig"), ('\u0153', "oelig"), ('\u0160', "Scaron"), ('\u0161', "scaron"), ('\u0178', "Yuml"), ('\u0192', "fnof"), ('\u02C6', "circ"), ('\u02DC', "tilde"),
				('\u0391', "Alpha"), ('\u0392', "Beta"), ('\u0393', "Gamma"), ('\u0394', "Delta"), ('\u0395', "Epsilon"), ('\u0396', "Zeta"), ('\u0397', "Eta"), ('\u0398', "Theta"),
				('\u0399', "Iota"), ('\u039A', "Kappa"), ('\u039B', "Lambda"), ('\u039C', "Mu"), ('\u039D', "Nu"), ('\u039E', "Xi"), ('\u039F', "Omicron"), ('\u03A0', "Pi"),
				('\u03A1', "Rho"), ('\u03A3', "Sigma"), ('\u03A4', "Tau"), ('\u03A5', "Upsilon"), ('\u03A6', "Phi"), ('\u03A7', "Chi"), ('\u03A8', "Psi"), ('\u03A9', "Omega"),
				('\u03B1', "alpha"), ('\u03B2', "beta"), ('\u03B3', "gamma"), ('\u03B4', "delta"), ('\u03B5', "epsilon"), ('\u03B6', "zeta"), ('\u03B7', "eta"), ('\u03B8', "theta"),
				('\u03B9', "iota"), ('\u03BA', "kappa"), ('\u03BB', "lambda"), ('\u03BC', "mu"), ('\u03BD', "nu"), ('\u03BE', "xi"), ('\u03BF', "omicron"), ('\u03C0', "pi"),
				('\u03C1', "rho"), ('\u03C2', "sigmaf"), ('\u03C3', "sigma"), ('\u03C4', "tau"), ('\u03C5', "upsilon"), ('\u03C6', "phi"), ('\u03C7', "chi"), ('\u03C8', "psi"),
				('\u03C9', "omega"), ('\u03D1', "thetasym"), ('\u03D2', "upsih"), ('\u03D6', "piv"), ('\u2002', "ensp"), ('\u2003', "emsp"), ('\u2009', "thinsp"), ('\u200C', "zwnj"),
				('\u200D', "zwj"), ('\u200E', "lrm"), ('\u200F', "rlm"), ('\u2013', "ndash"), ('\u2014', "mdash"), ('\u2018', "lsquo"), ('\u2019', "rsquo"), ('\u201A', "sbquo"),
				('\u201C', "ldquo"), ('\u201D', "rdquo"), ('\u201E', "bdquo"), ('\u2020', "dagger"), ('\u2021', "Dagger"), ('\u2022', "bull"), ('\u2026', "hellip"), ('\u2030', "permil"),
				('\u2032', "prime"), ('\u2033', "Prime"), ('\u2039', "lsaquo"), ('\u203A', "rsaquo"), ('\u203E', "oline"), ('\u2044', "frasl"), ('\u20AC', "euro"), ('\u2111', "image"),
				('\u2118', "weierp"), ('\u211C', "real"), ('\u2122', "trade"), ('\u2135', "alefsym"), ('\u2190', "larr"), ('\u2191', "uarr"), ('\u2192', "rarr"), ('\u2193', "darr"),
				('\u2194', "harr"), ('\u21B5', "crarr"), ('\u21D0', "lArr"), ('\u21D1', "uArr"), ('\u21D2', "rArr"), ('\u21D3', "dArr"), ('\u21D4', "hArr"), ('\u2200', "forall"),
				('\u2202', "part"), ('\u2203', "exist"), ('\u2205', "empty"), ('\u2207', "nabla"), ('\u2208', "isin"), ('\u2209', "notin"), ('\u220B', "ni"), ('\u220F', "prod"),
				('\u2211', "sum"), ('\u2212', "minus"), ('\u2217', "lowast"), ('\u221A', "radic"), ('\u221D', "prop"), ('\u221E', "infin"), ('\u2220', "ang"), ('\u2227', "and"),
				('\u2228', "or"), ('\u2229', "cap"), ('\u222A', "cup"), ('\u222B', "int"), ('\u2234', "there4"), ('\u223C', "sim"), ('\u2245', "cong"), ('\u2248', "asymp"),
				('\u2260', "ne"), ('\u2261', "equiv"), ('\u2264', "le"), ('\u2265', "ge"), ('\u2282', "sub"), ('\u2283', "sup"), ('\u2284', "nsub"), ('\u2286', "sube"),
				('\u2287', "supe"), ('\u2295', "oplus"), ('\u2297', "otimes"), ('\u22A5', "perp"), ('\u22C5', "sdot"), ('\u2308', "lceil"), ('\u2309', "rceil"), ('\u230A', "lfloor"),
				('\u230B', "rfloor"), ('\u2329', "lang"), ('\u232A', "rang"), ('\u25CA', "loz"), ('\u2660', "spades"), ('\u2663', "clubs"), ('\u2665', "hearts"), ('\u2666', "diams"),
			};

			///<summary>Returns '\0' if the entity name is not known.</summary>
			internal static char Lookup(string name)
			{
				// This is a linear scan. An exact name match is tried first, then a case-insensitive
				// comparison where the first entry in list order wins.
				foreach(var entity in Entities)
				{
					// Exact pass: "&Alpha;" finds 'Α' and "&alpha;" finds 'α'.
					if(string.Equals(entity.Item2, name, StringComparison.Ordinal)) return entity.Item1;
				}

				// Fallback pass: "&AMP;" has no exact entry and matches "amp". "&Eth;" matches
				// "ETH" rather than "eth" because "ETH" comes first in the list.
				foreach(var entity in Entities)
				{
					if(entity.Item2.EqualsOrdinalIgnoreCase(name)) return entity.Item1;
				}

				return '\0';
			}
		}

        /// <summary>
        /// Collects decoded output as chars plus a pending run of bytes. The byte run is converted
        /// with the given encoding whenever a char is added or the string is requested, so output
        /// keeps input order.
        /// </summary>
        private class UrlDecoder
        {
            private readonly int _bufferSize;
            private int _numChars;
            /// <summary>
            /// Decoded characters; _numChars counts how many are filled.
            /// </summary>
            private readonly char[] _charBuffer;
            private int _numBytes;
            /// <summary>
            /// Created on the first AddByte call and reused after each flush.
            /// </summary>
            private byte[]? _byteBuffer;
            private readonly Encoding _encoding;

            internal UrlDecoder(int bufferSize, Encoding encoding)
            {
                _bufferSize = bufferSize; _encoding = encoding; _charBuffer = new char[bufferSize];
            }

            internal void AddChar(char ch)
            {
                // Pending bytes are flushed first so they stay ahead of this char in the output.
                if(_numBytes > 0) FlushBytes();
                _charBuffer[_numChars++] = ch;
            }

            internal void AddByte(byte b)
            {
                _byteBuffer ??= new byte[_bufferSize];

				// The byte count stays within the buffer because each byte comes from at least one
				// input character and the run restarts at each flush.
				_byteBuffer[_numBytes++] = b;
            }

            internal string GetString()
            {
                if(_numBytes > 0) FlushBytes();
                // Output with no characters returns "".
                return _numChars > 0 ? new string(_charBuffer, 0, _numChars) : "";
            }

            private void FlushBytes()
            {
				if(_numBytes <= 0) return;

				if(_byteBuffer != null)
					_numChars += _encoding.GetChars(_byteBuffer, 0, _numBytes, _charBuffer, _numChars);

				// The next byte run restarts at the beginning of the same buffer.
				_numBytes = 0;
			}
		}
	}
}
