using System;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using ElvoRio;
using BFLog = DirectNCore.L;
using BFProcess = GarneNix.ProcessTools;
using static ElvoRio.BFNativeEnums;

namespace BFWinFormsTools
{
	/// <summary>
	/// Checking and opening web addresses: the part of BFWithoutNativeWindowsTools that the main
	/// window (VirusTotal lookup) and the list view's links use.
	/// </summary>
	public abstract partial class BFWithoutNativeWindowsTools
	{
		public static void ValidateUrlAbsolute(string url, bool allowFilePrefixNOTRECOMMENDED = false)
		{
			// Only the trimmed copy is checked. Callers still pass their untrimmed url on to the
			// request.
			url = url.Trim();
			if(url.Length <= 0) throw new Exception("The url is empty!");

			// Only the scheme prefix is checked, ignoring case. The rest of the url is not parsed
			// here.
			if(url.StartsWithOrdinalIgnoreCase("http://")) return;
			if(url.StartsWithOrdinalIgnoreCase("https://")) return;
			if(url.StartsWithOrdinalIgnoreCase("ftp://")) return;
			if(url.StartsWithOrdinalIgnoreCase("ftps://")) return;
			if(url.StartsWithOrdinalIgnoreCase("mailto:")) return;
			if(allowFilePrefixNOTRECOMMENDED && url.StartsWithOrdinalIgnoreCase("file://")) return;

			throw new Exception("The url is not a valid absolute url: " + url + " (only web addresses are supported)");
		}

		public static void ValidateUrlAbsolute(Uri? uri)
		{
			if(uri == null) throw new Exception("The uri is null!");
			// The uri is rechecked through its string form, so file uris are always rejected here.
			ValidateUrlAbsolute(uri.ToString(), false);
		}

		public static bool IsValidUrlAbsolute(string url, [NotNullWhen(true)] out Uri? uri, bool allowFilePrefixNOTRECOMMENDED = false)
		{
			try
			{
				// Null or whitespace returns false without logging.
				if(string.IsNullOrWhiteSpace(url))
				{
                    uri = null;
					return false;
				}
				else
				{
					// The Uri parse runs first, so a string that is not absolute throws before the
					// scheme check. Both failures end in the catch and return false with uri null.
					uri = new Uri(url, UriKind.Absolute);
					ValidateUrlAbsolute(url, allowFilePrefixNOTRECOMMENDED);
					return true;
				}
			}
			catch(Exception e)
			{
				BFLog.Log("" + url?.CheckNull(), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                uri = null;
				return false;
			}
		}

		public static void ValidateUrlAbsolute(string url, out Uri uri, bool allowFilePrefixNOTRECOMMENDED = false)
		{
			try
			{
				// Any parse or scheme failure is rethrown wrapped with the url, so uri is assigned
				// whenever this returns normally.
				uri = new Uri(url, UriKind.Absolute);
				ValidateUrlAbsolute(url, allowFilePrefixNOTRECOMMENDED);
			}
			catch(Exception e)
			{
				throw new Exception("Failed to validate url: " + url, e);
			}
        }

		public static bool SafeOpenUrlString(BFData? bfData, Uri? uri, BFWebOpenUrlSleepModeEnum sleepMode = BFWebOpenUrlSleepModeEnum.SleepAfterOpeningUrl)
		{
			try
			{
				if(uri == null) return false;
				return SafeOpenUrlString(bfData, uri.ToString(), sleepMode);
			}
			catch(Exception e)
			{
				BFLog.Log("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				return false;
			}
		}

		public static bool SafeOpenUrlString(BFData? bfData, string url, BFWebOpenUrlSleepModeEnum sleepMode = BFWebOpenUrlSleepModeEnum.SleepAfterOpeningUrl)
		{
			try
			{
				ValidateUrlAbsolute(url);

				if(string.IsNullOrEmpty(url)) return false;

				// When a GUI form exists, opening is queued on its thread and true only means it
				// was queued, not that it opened.
				if(bfData != null && bfData.FormInvokeGUIThread != null)
				{
					bfData.FormInvokeGUIThread.BeginInvokeCustomVoid("SafeOpenUrlString", () => SafeOpenUrlStringWORKER(url, sleepMode));
					return true;
				}

				BFLog.Log("No GUI thread is available, opening the url on the current thread.", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important);
				SafeOpenUrlStringWORKER(url, sleepMode);
				return true;
			}
			catch(Exception e)
			{
				BFLog.Log("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				return false;
			}
		}

		private static void SafeOpenUrlStringWORKER(string url, BFWebOpenUrlSleepModeEnum sleepMode)
		{
			try
			{
				ValidateUrlAbsolute(url);

				// The url is passed to the shell, so the user's default handler for the scheme
				// opens it.
				BFProcess.StartProcessShellExecuteNoWait(url, "", "", ShellExecuteVerbEnum.NULL, ShowWindowEnum.SW_SHOWNORMAL);

				if(sleepMode == BFWebOpenUrlSleepModeEnum.SleepAfterOpeningUrl) BFProcess.SleepAfterOpeningUrl();
			}
			catch(Exception e)
			{
				BFLog.Log("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			}
		}

		/// <summary>
		/// The messages GetAddressParts gives back: an empty address is reported by its error code
		/// alone, an address that is not a web address with the parse failure's text.
		/// </summary>
		private const string InvParams_l = "";
		private const string IllFormed = "The address could not be parsed!";

        ///<summary>Returns false and sets 'errorMessage' if the address could not be parsed.
		///When true is returned, 'urlHost' is never empty.</summary>
		public static bool GetAddressParts(string? address, out string urlScheme, out string urlHost, out string urlHostFromIdnAsciiMapping, out int urlPort, out string urlPath, out string urlQuery, out string errorMessage)
		{
			try
			{
				address = address!.Trim();
				if(address.Length <= 0)
				{
					urlScheme = "";
					urlHost = "";
					urlHostFromIdnAsciiMapping = "";
					urlPort = 0;
					urlPath = "";
					urlQuery = "";
					errorMessage = InvParams_l + "CB623ZUpFR";
					return false;
				}

				if(address.ContainsWhitespace())
				{
					urlScheme = "";
					urlHost = "";
					urlHostFromIdnAsciiMapping = "";
					urlPort = 0;
					urlPath = "";
					urlQuery = "";
					errorMessage = "The address contains spaces!";
					return false;
				}

				if(!address.StartsWithOrdinal("http") && !address.StartsWithOrdinal("www."))
				{
					urlScheme = "";
					urlHost = "";
					urlHostFromIdnAsciiMapping = "";
					urlPort = 0;
					urlPath = "";
					urlQuery = "";
					errorMessage = IllFormed;
					return false;
				}

				if(!address.StartsWithOrdinal("http")) address = "http://" + address;

				var uri = BFConvert.ToUri(address, UriKind.Absolute);
				if(uri == null)
				{
					urlScheme = "";
					urlHost = "";
					urlHostFromIdnAsciiMapping = "";
					urlPort = 0;
					urlPath = "";
					urlQuery = "";
					errorMessage = "The address could not be parsed!";
					return false;
				}

				urlScheme = uri.Scheme.Trim().ToLowerInvariant();
				if(urlScheme.Length <= 0)
				{
					urlScheme = "";
					urlHost = "";
					urlHostFromIdnAsciiMapping = "";
					urlPort = 0;
					urlPath = "";
					urlQuery = "";
					errorMessage = "The address has no scheme!";
					return false;
				}

				urlHost = uri.Host.Trim().ToLowerInvariant();
				if(urlHost.Length <= 0)
				{
					urlScheme = "";
					urlHost = "";
					urlHostFromIdnAsciiMapping = "";
					urlPort = 0;
					urlPath = "";
					urlQuery = "";
					errorMessage = "The address has no host!";
					return false;
				}

				// IdnMapping converts non-ASCII host labels to their ASCII "xn--" form. A host
				// that is already ASCII comes back unchanged.
				urlHostFromIdnAsciiMapping = new IdnMapping().GetAscii(urlHost);
				if(urlHostFromIdnAsciiMapping.Length <= 0)
				{
					urlScheme = "";
					urlHost = "";
					urlHostFromIdnAsciiMapping = "";
					urlPort = 0;
					urlPath = "";
					urlQuery = "";
					errorMessage = "The address host could not be mapped!";
					return false;
				}

				// Uri reports the scheme's default port when none is given (80 for http, 443 for
				// https). 443 is used only when the reported value falls outside 1..65535.
				urlPort = uri.Port;
				if(urlPort <= 0) urlPort = 443;
				if(urlPort > 65535) urlPort = 443;

				// AbsolutePath starts with '/', and Query keeps its leading '?' or is "" when
				// there is none.
				urlPath = uri.AbsolutePath;
				urlQuery = uri.Query;
				errorMessage = "";
				return true;
            }
			catch(Exception e)
			{
				BFLog.Log("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				urlScheme = "";
				urlHost = "";
				urlHostFromIdnAsciiMapping = "";
				urlPort = 0;
				urlPath = "";
				urlQuery = "";
				errorMessage = e.Message;
				return false;
			}
		}
	}
}
