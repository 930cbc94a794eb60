/*
 * Builds OAuth 1.0 HMAC-SHA1 signatures and attaches them either as an Authorization header on an
 * HttpWebRequest or as query-string parameters on a URL. Each instance keeps its parameters twice:
 * in insertion order for query strings, and in a dictionary keyed by encoded name and sorted by
 * key for the signature base string and the header. The constructor adds the protocol parameters,
 * callers may add more, and then one of the Generate methods signs and emits them. Exceptions
 * during signing, encoding or request creation are logged and turned into null or empty results.
 */
using ElvoRio;
using BFClientTools.BFPublicEnums;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace OAuth
{
	public class OAuthHelper
	{
		private readonly string consumerKey = "";
		private readonly string consumerSecret = "";
		private readonly string token = "";
		private readonly string tokenSecret = "";
		/// <summary>
		/// Kept only when the constructor receives a null or empty version; the constructor's own
		/// default is "1.0".
		/// </summary>
		private readonly string version = "OAuth";
		private readonly List<Parameter> parameters = new();
		/// <summary>
		/// Its sorted order feeds both the signature base string and the header, and its key set is
		/// what makes repeated names no-ops in AddParameter.
		/// </summary>
		private readonly SortedDictionary<string, string> encodedParameters = new();
		/// <summary>
		/// Nonce and timestamp are fixed once here for the life of the instance, and oauth_token is
		/// left out when token is null or empty.
		/// </summary>
		public OAuthHelper(string consumerKey, string consumerSecret, string token, string tokenSecret, string version = "1.0") {
			this.consumerKey = consumerKey;
			this.consumerSecret = consumerSecret;
			this.token = token;
			this.tokenSecret = tokenSecret;
			if (!string.IsNullOrEmpty(version))
			{
				this.version = version;
			}
			AddParameter("oauth_consumer_key", this.consumerKey, false);
			AddParameter("oauth_nonce", GenerateNonce(), false);
			AddParameter("oauth_signature_method", "HMAC-SHA1", false);
			AddParameter("oauth_timestamp", GenerateTimestamp(), false);
			if (!string.IsNullOrEmpty(this.token))
			{
				AddParameter("oauth_token", this.token, false);
			}
			AddParameter("oauth_version", this.version, false);
		}

		/// <summary>
		/// A null collection is ignored and null values are added as "".
		/// </summary>
		public void AddParameters(NameValueCollection collection) {
			if (collection == null)
			{
				return;
			}
			foreach (string s in collection.Keys)
			{
				AddParameter(s, collection[s] ?? "", false);
			}
		}

		/// <summary>
		/// The first value added under a name wins; a later add with the same encoded name is
		/// dropped from both collections.
		/// </summary>
		public void AddParameter(string name, string value, bool encode = false) {
			Parameter parameter = new Parameter(name, value, encode);
			string key = URLEncode(parameter.Name);
			if (!encodedParameters.ContainsKey(key))
			{
				encodedParameters[key] = parameter.EncodedValue;
				parameters.Add(parameter);
			}
		}

		/// <summary>
		/// The signature is computed before BuildAuthorizationHeader adds oauth_signature, so it
		/// covers only the parameters present so far, and it signs url as given, without the
		/// appended query string.
		/// </summary>
		public HttpWebRequest GenerateOAuthWebRequest(string url, HttpRequestMethodEnum httpRequestMethod, bool includeQueryString) {
			try
			{
				HttpWebRequest httpWebRequest;
				string text = "";
				if (includeQueryString)
				{
					text = BuildQueryString();
				}
				string value = GenerateOauthSignature10_HMACSHA1(url, httpRequestMethod, consumerSecret, tokenSecret, encodedParameters);
				httpWebRequest = (HttpWebRequest)WebRequest.Create(url + text);
				httpWebRequest.Method = httpRequestMethod.ToString();
				httpWebRequest.Headers.Add(HttpRequestHeader.Authorization, BuildAuthorizationHeader(value));
				return httpWebRequest;
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
			}
			return null;
		}

		public string GenerateOAuthURL(string baseUrl, HttpRequestMethodEnum httpRequestMethod) {
			try
			{
				// Adds the signature only to the ordered list, not the sorted dictionary, so it
				// ends the query string: with a=1 already present the result is
				// baseUrl?a=1&oauth_signature=value.
				parameters.Add(new Parameter("oauth_signature", GenerateOauthSignature10_HMACSHA1(baseUrl, httpRequestMethod, consumerSecret, tokenSecret, encodedParameters), true));
				return baseUrl + BuildQueryString();
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return "";
			}
		}

		private string BuildAuthorizationHeader(string signature) {
			AddParameter("oauth_signature", signature, true);
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("OAuth ");
			foreach (KeyValuePair<string, string> item in encodedParameters)
			{
				stringBuilder.Append(item.Key);
				stringBuilder.Append("=\"");
				stringBuilder.Append(item.Value);
				stringBuilder.Append("\", ");
			}
			// Drops the trailing ", " so entries a=1 and b=2 give OAuth a="1", b="2".
			stringBuilder.Remove(stringBuilder.Length - 2, 2);
			return stringBuilder.ToString();
		}

		private string BuildQueryString() {
			StringBuilder stringBuilder = new StringBuilder();
			// The separator starts as ? and becomes & after the first pair; an empty list yields
			// an empty string.
			string text = "?";
			foreach (Parameter item in parameters)
			{
				stringBuilder.Append(text);
				stringBuilder.Append(item.Name);
				stringBuilder.Append("=");
				stringBuilder.Append(item.EncodedValue);
				text = "&";
			}
			return stringBuilder.ToString();
		}

		private static string GenerateNonce() {
			byte[] random = new byte[4];
			using (RandomNumberGenerator generator = RandomNumberGenerator.Create()) generator.GetBytes(random);
			// Four random bytes read as an unsigned 32-bit value and reduced modulo 1000, so the
			// nonce is a decimal string from 0 to 999.
			return (BitConverter.ToUInt32(random, 0) % 1000).ToString();
		}

		private static string GenerateTimestamp() {
			// Whole seconds since the Unix epoch in UTC; Convert.ToInt64 rounds the fractional
			// part to the nearest integer instead of truncating it.
			return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds, CultureInfo.CurrentCulture).ToString(CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// The base string is METHOD&amp;encoded(url)&amp;encoded(k1=v1&amp;k2=v2...) with pairs in
		/// the dictionary's sorted order, and the key is
		/// encoded(consumerSecret)&amp;encoded(tokenSecret), so an empty token secret leaves the
		/// key ending in &amp;. Returns the Base64 digest, or "" after logging an exception.
		/// </summary>
		public static string GenerateOauthSignature10_HMACSHA1(string baseUrl, HttpRequestMethodEnum httpRequestMethod, string consumerSecret, string tokenSecret, SortedDictionary<string, string> parametersEncoded) {
			try
			{
				StringBuilder stringBuilder = new StringBuilder();
				string text = "";
				foreach (KeyValuePair<string, string> item in parametersEncoded)
				{
					stringBuilder.Append(text).Append(item.Key).Append("=")
						.Append(item.Value);
					text = "&";
				}
				StringBuilder stringBuilder2 = new StringBuilder(httpRequestMethod.ToString());
				stringBuilder2.Append("&").Append(URLEncode(baseUrl));
				stringBuilder2.Append("&").Append(URLEncode(stringBuilder.ToString()));
				string s = URLEncode(consumerSecret) + "&" + URLEncode(tokenSecret);
				HMACSHA1 hMACSHA = new HMACSHA1(Encoding.UTF8.GetBytes(s));
				return Convert.ToBase64String(hMACSHA.ComputeHash(Encoding.UTF8.GetBytes(stringBuilder2.ToString())));
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return "";
			}
		}

		public static string URLEncode(string value) {
			try
			{
				if (string.IsNullOrEmpty(value))
				{
					return "";
				}
				value = Uri.EscapeDataString(value);
				// Upper-cases any lowercase hex escape, so %2f becomes %2F.
				value = Regex.Replace(value, "(%[0-9a-f][0-9a-f])", (Match c) => c.Value.ToUpper());
				// Replaces any of these characters still left unescaped with its Uri.HexEscape
				// form, for example : becomes %3A.
				foreach (string str in charsToEscape)
				{
					value = value.Replace(str, Uri.HexEscape(str[0]));
				}
				// Spaces escaped as %20 above end up as +, so "a b" becomes "a+b".
				value = value.Replace("%20", "+");
				return value;
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return "";
			}
		}

		/// <summary>
		/// Holds the raw name and value plus the value used in output, which is the value itself or
		/// its URLEncode result when encode is true; the name is never encoded here.
		/// </summary>
		private class Parameter
		{
			internal readonly string Name;

			internal readonly string Value;

			internal readonly string EncodedValue;

			internal Parameter(string name, string value, bool encode) {
				Name = "";
				Value = "";
				EncodedValue = "";
				Name = name;
				Value = value;
				if (!encode)
				{
					EncodedValue = value;
				}
				else
				{
					EncodedValue = URLEncode(value);
				}
			}

			/// <summary>
			/// Uses the raw value, not EncodedValue.
			/// </summary>
			public override string ToString() {
				return Name + "=" + Value;
			}
		}

		private static readonly string[] charsToEscape = new string[5] { "\"", "\\", "/", "=", ":" };
	}
}
