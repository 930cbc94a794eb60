/*
 * Wraps the base web client so that every request it makes carries the same setup: a text
 * encoding, an optional User-Agent, a Referer header chosen by product, proxy settings and
 * credentials, a cookie container kept per instance, a timeout, gzip/deflate decompression and a
 * certificate mode. The constructor sets the headers and the proxy once. GetWebRequest then
 * applies the per-request options and records the request in lastRequest. The two GetWebResponse
 * overrides capture the response cookies and the final URL after redirects. The public download
 * and upload wrappers rethrow any failure through Melvorix.ExceptionHelper.IsO with the address
 * attached, and the POST helpers also scan the response body for server error text. Most of the
 * members marked Obsolete with error set to true do nothing but throw.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using BFClientTools.BFPublicEnums;
using FS5;
using zcq;

namespace FI8f;

/// <summary>
/// <para>I made this class to save me some time from justing repeating this everywhere.</para>
/// <para>Automatic GZip and Deflate decompression support enabled.</para>
/// </summary>
public partial class KI8N : WebClient
{
    /// <summary>
    /// Shared default timeout, built from the decimal 5 through cSh.MSZ. The constructor falls back
    /// to it when no timeout is passed, and also when the given timeout's dgY value is 10 or less.
    /// </summary>
    public static readonly FS5.cSh tIxb = FS5.cSh.MSZ((decimal)5);

    /// <summary>
    /// Fixed in the constructor and treated as seconds. GetWebRequest multiplies it by 1000 to get
    /// milliseconds, so 30 becomes a 30000 ms request timeout.
    /// </summary>
    private readonly int timeoutSeconds;
    /// <summary>
    /// Only AllowInvalidCertificates changes behaviour. It makes GetWebRequest install a
    /// certificate callback on each HTTP request.
    /// </summary>
    private readonly BFWebClientCertificateModeEnum certMode;
    /// <summary>
    /// In this file the value only appears in the request log line. The Referer header itself comes
    /// from the product switch in the constructor.
    /// </summary>
    private readonly string referrerToUse = "";
    /// <summary>
    /// Overwritten by every GetWebRequest call, so it always holds the most recent request.
    /// GetContentType reads it.
    /// </summary>
    private WebRequest lastRequest;
    /// <summary>
    /// Static, so it is one switch for every instance in the process. It starts as true, which
    /// means requests are logged until KIxa is set to false.
    /// </summary>
    private static bool logRequests = true;
    /// <summary>
    /// One container per instance. It is attached to each HttpWebRequest, so cookies set by earlier
    /// responses are sent on later requests made through the same client.
    /// </summary>
    private readonly CookieContainer cookieContainer = new CookieContainer();
    /// <summary>
    /// Starts as an empty list and is replaced wholesale by each HTTP response rather than merged.
    /// </summary>
    private IReadOnlyList<Cookie> responseCookies = new List<Cookie>();
    /// <summary>
    /// Empty until the first response arrives, and then updated after every response.
    /// </summary>
    private string responseUri = "";

    /// <summary>
    /// Reads and writes the static logRequests flag, so setting it on one client changes logging
    /// for all clients.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public static bool KIxa
    {
        get
        {
            return logRequests;
        }
        set
        {
            logRequests = value;
        }
    }

    /// <summary>
    /// Returns the live container rather than a copy. Cookies a caller adds to it are therefore
    /// sent by this client's later requests.
    /// </summary>
    public CookieContainer rIxq()
    {
        return cookieContainer;
    }

    /// <summary>
    /// Cookies returned by the most recent HTTP response, converted through lOE.LOj.LOn. Only the
    /// GetWebResponse overrides can replace the list.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IReadOnlyList<Cookie> vIxx
    {
        get
        {
            return responseCookies;
        }
        private set
        {
            responseCookies = value;
        }
    }

    /// <summary>
    /// Holds the response URI of the last response. When redirects were followed, this differs from
    /// the address that was requested.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string UrlFinalAfterRedirects
    {
        get
        {
            return responseUri;
        }
        set
        {
            // An equal value is ignored, so setting the same string again has no effect.
            if (!(responseUri == value))
            {
                responseUri = value;
            }
        }
    }

    /// <summary>
    /// Minimal factory: no product, no target URL, no User-Agent, no Referer and secure certificate
    /// checks. Because proxy settings are not loaded, Proxy stays null and requests go out directly
    /// without credentials.
    /// </summary>
    [Gca]
    public static KI8N oI8s(Encoding encoding = null, cSh timeout = null)
    {
        return new KI8N(BFProductID.NULL, "", encoding, timeout, false, false, BFWebClientCertificateModeEnum.Secure, "");
    }

    public KI8N(BFProductID productId, string targetUrl, Encoding encoding = null, cSh timeout = null, bool setUserAgent = true, bool loadProxySettings = true, BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure, string referrer = "")
    {
        // A null encoding falls back to UTF-8. The base class uses this encoding to convert text
        // in DownloadString, UploadString and the wrappers around them.
        Encoding = encoding ?? Encoding.UTF8;
        // The client starts with no proxy and no credentials. Only the proxy branch at the end of
        // the constructor can change that.
        Proxy = null;
        Credentials = null;
        certMode = certificateMode;
        referrerToUse = referrer;
        // A missing timeout becomes the shared default before dgY is read. This keeps the
        // conversion below from seeing null.
        if (timeout == null)
        {
            timeout = tIxb;
        }
        timeoutSeconds = timeout.dgY();
        // A lower floor on the timeout: if dgY gives 8, the default's value is used instead, while
        // a value of 30 is kept as it is.
        if (timeoutSeconds <= 10)
        {
            timeoutSeconds = tIxb.dgY();
        }
        if (setUserAgent)
        {
            // The target URL can decide whether the data token and version are added to the agent.
            // An empty result, such as one produced by a "Blank" registry override, leaves the
            // User-Agent header unset.
            string userAgent = BuildRequestUserAgent(zIfU.BFData.TIsX, targetUrl);
            if (userAgent.Length > 0)
            {
                K3x.Q38.yiE(Headers, HttpHeaderEnum.User_Agent, userAgent);
            }
        }
        // Sets a product-specific Referer through K3x.Q38.yiE. NULL falls through with nothing
        // added and nothing logged.
        switch (productId)
        {
        case BFProductID.FileSeek:
            K3x.Q38.yiE(Headers, HttpHeaderEnum.Referer, "https://www.search-tool.example/");
            break;
        case BFProductID.CheckCentral:
            K3x.Q38.yiE(Headers, HttpHeaderEnum.Referer, "https://www.monitor-hub.example/");
            break;
        case BFProductID.ClipboardFusion:
            K3x.Q38.yiE(Headers, HttpHeaderEnum.Referer, "https://www.clip-tool.example/");
            break;
        case BFProductID.CloudShow:
            K3x.Q38.yiE(Headers, HttpHeaderEnum.Referer, "https://www.slides-cloud.example/");
            break;
        case BFProductID.CloudShowManager:
            K3x.Q38.yiE(Headers, HttpHeaderEnum.Referer, "https://manager.slides-cloud.example/");
            break;
        case BFProductID.CalroRel:
            K3x.Q38.yiE(Headers, HttpHeaderEnum.Referer, "https://www.multi-monitor.example/");
            break;
        case BFProductID.LogFusion:
            K3x.Q38.yiE(Headers, HttpHeaderEnum.Referer, "https://www.log-viewer.example/");
            break;
        case BFProductID.TrayStatus:
            K3x.Q38.yiE(Headers, HttpHeaderEnum.Referer, "https://www.tray-tool.example/");
            break;
        case BFProductID.VoiceBot:
            K3x.Q38.yiE(Headers, HttpHeaderEnum.Referer, "https://www.voice-tool.example/");
            break;
        case BFProductID.WallpaperFusion:
            K3x.Q38.yiE(Headers, HttpHeaderEnum.Referer, "https://www.wallpaper-tool.example/");
            break;
        // Any product that is not listed and is not NULL logs a warning with the product name, and
        // no Referer is added.
        default:
            dITI.wITl.VITc("" + productId.ToString(), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, "<Edit>", "void BFWebClient(BFProductID bfProductID, [CallerFilePath] string? callerFilePath = null, System.Text.Encoding encoding = null, FS5.cSh? timeout = null, bool setDataCollectionLanguageToEnglish = true, bool addAutoDecompressionSupport = true, bool delayProxyLoading = false, BFPublicEnums.BFWebClientCertificateModeEnum certMode = BFPublicEnums.BFWebClientCertificateModeEnum.Secure, string referrerToUse = \"\")", 115);
            break;
        case BFProductID.NULL:
            break;
        }
        // Stops here when proxy loading is off. Proxy and Credentials then keep the null values
        // set above.
        if (!loadProxySettings)
        {
            return;
        }
        // Settings are reloaded before ProxyMode is read, so each new client picks up the current
        // values. Modes other than the two handled below leave Proxy null.
        uIt5.WIth.LoadProxySettings();
        switch (uIt5.WIth.ProxyMode)
        {
        // Uses the system default proxy and the current user's default network credentials, for
        // both the proxy and the request itself.
        case BFProxyModeEnum.UseIESettings:
            Proxy = WebRequest.DefaultWebProxy;
            UseDefaultCredentials = true;
            Credentials = CredentialCache.DefaultNetworkCredentials;
            break;
        case BFProxyModeEnum.UseCustomSettings:
            // Builds a proxy from the stored host and port.
            Proxy = new WebProxy(uIt5.WIth.ProxyHost, uIt5.WIth.ProxyPort);
            // Credentials are attached only when either a user name or a password is stored.
            // Otherwise the custom proxy is used anonymously.
            if (uIt5.WIth.ProxyUsername.Length > 0 || uIt5.WIth.ProxyPassword.Length > 0)
            {
                string domain = "";
                string userName = uIt5.WIth.ProxyUsername;
                try
                {
                    // Splits a user name written with a colon into a domain and a user, cutting at
                    // the first colon. For example, " office : user1 " gives domain "office" and
                    // user "user1". A name without a colon is kept whole, with an empty domain.
                    int num = qMW.QM4.IndexOfOrdinalIgnoreCase(userName, ":", 0);
                    if (num >= 0)
                    {
                        domain = userName.Substring(0, num).Trim();
                        userName = userName.Substring(num + 1, userName.Length - num - 1).Trim();
                    }
                }
                catch (Exception ex)
                {
                    // If splitting fails, the code falls back to the unsplit stored name with no
                    // domain. It logs the error and still sets the credentials.
                    domain = "";
                    userName = uIt5.WIth.ProxyUsername;
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "<Edit>", "void BFWebClient(BFProductID bfProductID, [CallerFilePath] string? callerFilePath = null, System.Text.Encoding encoding = null, FS5.cSh? timeout = null, bool setDataCollectionLanguageToEnglish = true, bool addAutoDecompressionSupport = true, bool delayProxyLoading = false, BFPublicEnums.BFWebClientCertificateModeEnum certMode = BFPublicEnums.BFWebClientCertificateModeEnum.Secure, string referrerToUse = \"\")", 146);
                }
                // The credentials go on the proxy object, not on the client, so they answer the
                // proxy's challenge only.
                Proxy.Credentials = new NetworkCredential(userName, uIt5.WIth.ProxyPassword, domain);
            }
            break;
        }
    }

    /// <summary>
    /// Static, so it can build the agent string without an instance. The constructor calls it with
    /// zIfU.BFData.TIsX.
    /// </summary>
    [Gca]
    public static string BuildRequestUserAgent(zIfU.BFData bfData, string targetUrl)
    {
        string userAgentFinal;
        try
        {
            // Reads the "UserAgent" setting from the registry with caching off, so a changed value
            // takes effect on the next call. A null result is treated as empty.
            string userAgentOriginal = new DIml.FIyz(BFSettingModeEnum.Registry_RealTime, null, "", "UserAgent", "", "", BFSettingEncryptionModeEnum.NotEncrypted, BFOSVersionEnum.Win10, BFSettingCacheModeEnum.NoCaching).PnDx();
            if (userAgentOriginal == null)
            {
                userAgentOriginal = "";
            }
            // The literal "Blank", matched ignoring case, returns an empty string, which makes the
            // constructor send no User-Agent at all.
            if (qMW.QM4.EqualsOrdinalIgnoreCase(userAgentOriginal, new[] { "Blank" }))
            {
                return "";
            }
            // Any other non-empty override is returned verbatim, without the Mozilla wrapper or
            // any suffixes.
            if (userAgentOriginal.Length > 0)
            {
                return userAgentOriginal;
            }
            string text = "freefilesync";
            // Adds " x64" or " Arm64" for those process architectures. Any other architecture adds
            // nothing.
            switch (aIRq.lIRa.GetProcessArchitectureCurrent(false))
            {
            case ArchitectureEnum.x64:
                text += " x64";
                break;
            case ArchitectureEnum.ARM64:
                text += " Arm64";
                break;
            }
            // The data token and version are appended only when bfData is non-null, its QIBC value
            // is non-empty, a target URL is given and the host ends with one of the listed names.
            // A relative or malformed URL makes new Uri throw, which leads to the catch below.
            if (bfData != null && bfData.QIBC().Length > 0 && !string.IsNullOrEmpty(targetUrl))
            {
                Uri uri = new Uri(targetUrl);
                if (qMW.QM4.EndsWithOrdinalIgnoreCase(uri.Host, new[] { "freefilesync.org" })
                    || qMW.QM4.EndsWithOrdinalIgnoreCase(uri.Host, new[] { "monitor-hub.example" })
                    || qMW.QM4.EndsWithOrdinalIgnoreCase(uri.Host, new[] { "multi-monitor.example" })
                    || qMW.QM4.EndsWithOrdinalIgnoreCase(uri.Host, new[] { "scaling-tools.example" })
                    || qMW.QM4.EndsWithOrdinalIgnoreCase(uri.Host, new[] { "clip-tool.example" })
                    || qMW.QM4.EndsWithOrdinalIgnoreCase(uri.Host, new[] { "slides-cloud.example" })
                    || qMW.QM4.EndsWithOrdinalIgnoreCase(uri.Host, new[] { "github.com" })
                    || qMW.QM4.EndsWithOrdinalIgnoreCase(uri.Host, new[] { "personal-site.example" })
                    || qMW.QM4.EndsWithOrdinalIgnoreCase(uri.Host, new[] { "partner-one.example" })
                    || qMW.QM4.EndsWithOrdinalIgnoreCase(uri.Host, new[] { "partner-two.example" })
                    || qMW.QM4.EndsWithOrdinalIgnoreCase(uri.Host, new[] { "log-viewer.example" })
                    || qMW.QM4.EndsWithOrdinalIgnoreCase(uri.Host, new[] { "uvnc.com" })
                    || qMW.QM4.EndsWithOrdinalIgnoreCase(uri.Host, new[] { "jfkdlfklajsklf.com" })
                    || qMW.QM4.EndsWithOrdinalIgnoreCase(uri.Host, new[] { "vendor-home.example" }))
                {
                    // For example, a default text of "<name> x64" with QIBC value "abc" becomes
                    // "<name> x64 ABC " followed by the current version string in Normal format.
                    text = text + " " + bfData.QIBC().ToUpperInvariant() + " " + MUK.DUB.GetVersionCurrentString(BFVersionFormatEnum.Normal);
                }
            }
            // Wraps the assembled text in parentheses after "Mozilla/5.0". For example, "<name>
            // Arm64" becomes "Mozilla/5.0 (<name> Arm64)".
            userAgentFinal = "Mozilla/5.0 (" + text + ")";
        }
        catch (Exception e)
        {
            // Any failure, including a bad registry read or an unparsable URL, is logged. The
            // method then returns the bare fixed name, with no prefix and no architecture.
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "<Edit>", "string BuildRequestUserAgent(BFData&bfData, [Optional]&targetUrl)", 207);
            return "freefilesync";
        }
        return userAgentFinal;
    }

    /// <summary>
    /// Builds a Basic Authorization header from "user:password" encoded as ASCII and then Base64;
    /// for example, "u" and "p" give "Basic dTpw". Set replaces any earlier Authorization value,
    /// and characters that ASCII cannot encode become '?'.
    /// </summary>
    public void BI8B(string userName, string password)
    {
        Headers.Set(HttpRequestHeader.Authorization, "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(userName + ":" + password)));
    }

    /// <summary>
    /// Runs for every request the base class makes. It validates the URL first, then applies the
    /// per-request options and records the request for GetContentType.
    /// </summary>
    [Gca]
    protected override WebRequest GetWebRequest(Uri address)
    {
        // Checks that the address is absolute before any request object is created.
        uIt5.WIth.ValidateUrlAbsolute(address);
        // A null request from the base class is turned into an exception instead of being
        // returned.
        lastRequest = (base.GetWebRequest(address) ?? throw new Exception("Unable to create the web request."));
        if (lastRequest is HttpWebRequest httpWebRequest)
        {
            // Attaches the same container on every request, and only when the request type
            // supports cookies.
            if (httpWebRequest.SupportsCookieContainer)
            {
                httpWebRequest.CookieContainer = rIxq();
            }
            // Keep-alive is switched off, so each request opens its own connection.
            httpWebRequest.KeepAlive = false;
            // Converts the stored seconds to the milliseconds that HttpWebRequest.Timeout expects.
            httpWebRequest.Timeout = timeoutSeconds * 1000;
            // Gzip and deflate bodies are decompressed before the caller sees them.
            httpWebRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            if (certMode == BFWebClientCertificateModeEnum.AllowInvalidCertificates)
            {
                // In this mode the callback returns true for every certificate whatever the policy
                // errors. It is set only on this request, not process-wide.
                httpWebRequest.ServerCertificateValidationCallback = (object _, X509Certificate _, X509Chain _, SslPolicyErrors _) => true;
            }
        }
        // Controlled by the static switch, so one setting governs logging for all instances. The
        // line records the formatted timeout, the URI and the stored referrer.
        if (KIxa)
        {
            dITI.wITl.VITc($"Request timeout: {o5T.t5X.e52(timeoutSeconds, null)}, for URI: {address}, referrer: {referrerToUse}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "<Edit>", "WebRequest GetWebRequest(Uri address)", 241);
        }
        return lastRequest;
    }

    /// <summary>
    /// Used by the base class's asynchronous paths. It captures the same state as the synchronous
    /// override below.
    /// </summary>
    protected override WebResponse GetWebResponse(WebRequest request, IAsyncResult result)
    {
        // The base call throws for HTTP error statuses, and in that case the cookie list and the
        // final URL keep their previous values.
        WebResponse webResponse = base.GetWebResponse(request, result);
        if (webResponse is HttpWebResponse httpWebResponse)
        {
            // Only HTTP responses replace the cookie list. Other response types leave the previous
            // list in place.
            vIxx = lOE.LOj.LOn(httpWebResponse.Cookies);
        }
        UrlFinalAfterRedirects = webResponse.ResponseUri.ToString();
        return webResponse;
    }

    /// <summary>
    /// Used by the base class's synchronous paths, such as DownloadData, UploadData and
    /// UploadString.
    /// </summary>
    protected override WebResponse GetWebResponse(WebRequest request)
    {
        // An HTTP error status throws here, before the cookie list or the final URL is updated.
        WebResponse webResponse = base.GetWebResponse(request);
        if (webResponse is HttpWebResponse httpWebResponse)
        {
            vIxx = lOE.LOj.LOn(httpWebResponse.Cookies);
        }
        // Stores the URI the response actually came from, after any redirects were followed.
        UrlFinalAfterRedirects = webResponse.ResponseUri.ToString();
        return webResponse;
    }

    /// <summary>
    /// Needs to be used synchronously, in the same moment that a request was just performed.
    /// </summary>
    [Gca]
    public string GetContentType()
    {
        try
        {
            // Before any request exists, this throws into the catch below, so the caller gets an
            // empty string rather than an exception.
            if (lastRequest == null)
            {
                throw new Exception("Search-A-01, it's null?");
            }
            // Reads the ContentType of the last request, the one that was sent, not of the
            // response. The result is converted with G9H.L9r.ToString and trimmed.
            return G9H.L9r.ToString(lastRequest.ContentType).Trim();
        }
        catch (Exception e)
        {
            // Any failure is logged and turned into an empty string.
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "<Edit>", "string? GetContentType()", 280);
            return "";
        }
    }

    public void AddHeaders(NameValueCollection newHeaders)
    {
        // A null collection is ignored.
        if (newHeaders == null)
        {
            return;
        }
        foreach (string key in newHeaders.Keys)
        {
            // Null keys are skipped, null values are sent as empty strings, and each pair is
            // applied through K3x.Q38.m3b.
            if (key != null)
            {
                K3x.Q38.m3b(Headers, key, newHeaders[key] ?? "");
            }
        }
    }

    /// <summary>
    /// Returns response body as-is. Throws exception if body contains an error message.
    /// </summary>
    [Gca]
    public byte[] pI8O(string address, iI6N.iI6R requestData, HttpRequestMethodEnum method = HttpRequestMethodEnum.POST)
    {
        // Unlike UploadStringExt, a null payload is rejected up front with an
        // ArgumentNullException.
        if (requestData == null)
        {
            throw new ArgumentNullException(nameof(requestData));
        }
        // The payload text from pI6B is always encoded as UTF-8, whatever the client's Encoding
        // is. The enum name then becomes the HTTP method, so POST is sent as "POST".
        byte[] bytes = Encoding.UTF8.GetBytes(requestData.pI6B());
        return CheckResponseDataForErrorTHROWS(UploadDataExt(address, method.ToString(), bytes));
    }

    /// <summary>
    /// Returns response body as-is. Throws exception if body contains an error message.
    /// </summary>
    [Gca]
    public byte[] UploadStringExt(string address, string data, HttpRequestMethodEnum method = HttpRequestMethodEnum.POST)
    {
        // Always encodes as UTF-8, whatever the client's Encoding is. A null data string throws
        // from GetBytes before any request is made.
        return CheckResponseDataForErrorTHROWS(UploadDataExt(address, method.ToString(), Encoding.UTF8.GetBytes(data)));
    }

    /// <summary>
    /// Return input as-is if no error, else throws!
    /// </summary>
    [Gca]
    public byte[] CheckResponseDataForErrorTHROWS(byte[] response)
    {
        // Null or empty input returns a new empty array, so the result is never null.
        if (response == null || response.Length == 0)
        {
            return new byte[0];
        }
        string requestInfo;
        try
        {
            // Decodes the body as UTF-8 and passes it through G9H.L9r.t9D. An empty result means
            // there is nothing to inspect, and the original bytes are returned.
            if ((requestInfo = G9H.L9r.t9D(Encoding.UTF8.GetString(response))).Length == 0)
            {
                return response;
            }
        }
        catch (Exception e)
        {
            // If decoding or inspection fails, the error is logged and the body is returned
            // unchanged instead of being treated as an error.
            dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "<Edit>", "byte[]? CheckResponseDataForErrorTHROWS(byte[] response)", 360);
            return response ?? new byte[0];
        }
        HttpStatusCode httpStatusCode = HttpStatusCode.OK;
        // Forbidden is chosen only when tMB holds for both "Forbidden" and " 403".
        if (qMW.QM4.tMB(requestInfo, "Forbidden") && qMW.QM4.tMB(requestInfo, " 403"))
        {
            httpStatusCode = HttpStatusCode.Forbidden;
        }
        // Checked after the 403 case, so text that matches both ends up as InternalServerError.
        if (qMW.QM4.tMB(requestInfo, "Server Error") && qMW.QM4.tMB(requestInfo, " 500"))
        {
            httpStatusCode = HttpStatusCode.InternalServerError;
        }
        if (httpStatusCode != HttpStatusCode.OK)
        {
            // The inner HttpRequestException carries the numeric code as its message, either "403"
            // or "500". The outer aB0.jBC carries the inspected text.
            throw new aB0.jBC(requestInfo, "", new HttpRequestException(((int)httpStatusCode).ToString(), null), "", null);
        }
        return response;
    }

    /// <summary>
    /// Hides the base DownloadData(string) and fails at compile time. DownloadData is not virtual,
    /// so a call through a WebClient-typed reference still reaches the base method.
    /// </summary>
    [Obsolete("Use DownloadDataTHROWS instead.", true)]
    public byte[] DownloadData(string address)
    {
        throw new Exception("Use DownloadDataTHROWS instead.");
    }

    /// <summary>
    /// Downloads from the URI in a BYTE ARRAY
    /// </summary>
    [Gca]
    public byte[] DownloadDataTHROWS(string address)
    {
        try
        {
            // Calls base explicitly, because this class's own DownloadData overloads only throw.
            return base.DownloadData(address);
        }
        catch (Exception e)
        {
            // Whatever ExceptionHelper.IsO builds from the address and the original exception is
            // what callers catch.
            throw Melvorix.ExceptionHelper.IsO(address, e);
        }
    }

    [Obsolete("Use DownloadDataTHROWS instead.", true)]
    public byte[] DownloadData(Uri address)
    {
        throw new Exception("Use DownloadDataTHROWS instead.");
    }

    /// <summary>
    /// Downloads from the URI in a BYTE ARRAY
    /// </summary>
    [Gca]
    public byte[] DownloadDataTHROWS(Uri address)
    {
        try
        {
            // Calls base explicitly, as in the string overload. The Uri form below is wrapped the
            // same way.
            return base.DownloadData(address);
        }
        catch (Exception e)
        {
            // A null address throws from ToString inside this catch, before IsO runs.
            throw Melvorix.ExceptionHelper.IsO(address.ToString(), e);
        }
    }

    /// <summary>
    /// Only a warning, so this still compiles and forwards to DownloadDataAsync. The result arrives
    /// through the base class's completion event, and failures are not wrapped by IsO.
    /// </summary>
    [Obsolete("Use the non-async version of this method.", false)]
    public void cI8J(Uri address)
    {
        DownloadDataAsync(address);
    }

    /// <summary>
    /// Marked as an error and throws if reached. No request is started.
    /// </summary>
    [Obsolete("Use the non-async version of this method.", true)]
    public void UI8h(Uri address, object userToken)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    /// <summary>
    /// Throws right away instead of returning a faulted task.
    /// </summary>
    [Obsolete("Use the non-async version of this method.", true)]
    public Task<byte[]> RI85(string address)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public Task<byte[]> yI83(Uri address)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    /// <summary>
    /// Both DownloadFile-style members throw. Nothing in the class writes responses to disk.
    /// </summary>
    [Obsolete("Don't use DownloadFile.", true)]
    public void UI8i(string address, string fileName)
    {
        throw new Exception("Don't use DownloadFile.");
    }

    [Obsolete("Don't use DownloadFile.", true)]
    public void fI8M(Uri address, string fileName)
    {
        throw new Exception("Don't use DownloadFile.");
    }

    /// <summary>
    /// Throws, as do the other asynchronous file overloads below.
    /// </summary>
    [Obsolete("Use the non-async version of this method.", true)]
    public void kI8Z(Uri address, string fileName)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public void JI8y(Uri address, string fileName, object userToken)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public Task sI8m(string address, string fileName)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public Task xI8k(Uri address, string fileName)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    /// <summary>
    /// Compile-time error. DownloadStringTHROWS is the wrapped replacement.
    /// </summary>
    [Obsolete("Use DownloadStringTHROWS instead.", true)]
    public string MI81(string address)
    {
        throw new Exception("Use DownloadStringTHROWS instead.");
    }

    /// <summary>
    /// Downloads a string from a URI.
    /// </summary>
    [Gca]
    public string DownloadStringTHROWS(string address)
    {
        try
        {
            // The base DownloadString decodes the body with the Encoding chosen in the
            // constructor, which is UTF-8 unless another was given.
            return DownloadString(address);
        }
        catch (Exception e)
        {
            // Failures are rethrown through IsO with the address attached.
            throw Melvorix.ExceptionHelper.IsO(address, e);
        }
    }

    [Obsolete("Use DownloadStringTHROWS instead.", true)]
    public string XI8w(Uri address)
    {
        throw new Exception("Use DownloadStringTHROWS instead.");
    }

    /// <summary>
    /// Downloads a string from a URI.
    /// </summary>
    [Gca]
    public string DownloadStringTHROWS(Uri address)
    {
        try
        {
            // Same behaviour as the string overload, but for a Uri.
            return DownloadString(address);
        }
        catch (Exception e)
        {
            throw Melvorix.ExceptionHelper.IsO(address.ToString(), e);
        }
    }

    /// <summary>
    /// Throws, as do the next two asynchronous string members.
    /// </summary>
    [Obsolete("Use the non-async version of this method.", true)]
    public void YI8p(Uri address)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public void oI8e(Uri address, object userToken)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public Task<string> YI8a(string address)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    /// <summary>
    /// Downloads a string from a URI.
    /// </summary>
    [Gca]
    public async Task<string> DownloadStringTaskAsyncExt(string address)
    {
        try
        {
            // Awaits the base task, so exceptions surface here and are wrapped with the address,
            // just as in the synchronous wrappers.
            return await DownloadStringTaskAsync(address);
        }
        catch (Exception e)
        {
            throw Melvorix.ExceptionHelper.IsO(address, e);
        }
    }

    /// <summary>
    /// Throws. Only the string-address form of the task-based download is wrapped.
    /// </summary>
    [Obsolete("Use the non-async version of this method.", true)]
    public Task<string> iI8V(Uri address)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    /// <summary>
    /// Compile-time error. WI88 and RI8o are the wrapped forms.
    /// </summary>
    [Obsolete("Use UploadDataTHROWS instead.", true)]
    public byte[] SI8t(string address, byte[] data)
    {
        throw new Exception("Use UploadDataTHROWS instead.");
    }

    [Gca]
    public byte[] WI88(string address, byte[] data)
    {
        try
        {
            // Without a method argument, the base UploadData uses its default method, which is
            // POST for HTTP addresses.
            return UploadData(address, data);
        }
        catch (Exception e)
        {
            throw Melvorix.ExceptionHelper.IsO(address, e);
        }
    }

    [Obsolete("Use UploadDataTHROWS instead.", true)]
    public byte[] eI8x(Uri address, byte[] data)
    {
        throw new Exception("Use UploadDataTHROWS instead.");
    }

    [Gca]
    public byte[] RI8o(Uri address, byte[] data)
    {
        try
        {
            // Same behaviour as WI88, for a Uri address.
            return UploadData(address, data);
        }
        catch (Exception e)
        {
            throw Melvorix.ExceptionHelper.IsO(address.ToString(), e);
        }
    }

    [Obsolete("Use UploadDataTHROWS instead.", true)]
    public byte[] MI8G(string address, string method, byte[] data)
    {
        throw new Exception("Use UploadDataTHROWS instead.");
    }

    [Gca]
    public byte[] UploadDataExt(string address, string method, byte[] data)
    {
        try
        {
            // Sends the method string as given. pI8O and UploadStringExt reach the server through
            // here.
            return UploadData(address, method, data);
        }
        catch (Exception e)
        {
            // Wrapping here comes before CheckResponseDataForErrorTHROWS in those callers, so
            // transport failures and error-text failures throw different exception types.
            throw Melvorix.ExceptionHelper.IsO(address, e);
        }
    }

    [Obsolete("Use UploadDataTHROWS instead.", true)]
    public byte[] aI8b(Uri address, string method, byte[] data)
    {
        throw new Exception("Use UploadDataTHROWS instead.");
    }

    [Gca]
    public byte[] OI8z(Uri address, string method, byte[] data)
    {
        try
        {
            // Same behaviour as UploadDataExt, for a Uri address.
            return UploadData(address, method, data);
        }
        catch (Exception e)
        {
            throw Melvorix.ExceptionHelper.IsO(address.ToString(), e);
        }
    }

    /// <summary>
    /// Throws and sends nothing.
    /// </summary>
    [Obsolete("Use the non-async version of this method.", true)]
    public void kIxl(Uri address, byte[] data)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    /// <summary>
    /// Only a warning, so it forwards to UploadDataAsync. The result comes through the base class's
    /// completion event, and failures are not wrapped by IsO.
    /// </summary>
    [Obsolete("Use the non-async version of this method.", false)]
    public void DIxI(Uri address, string method, byte[] data)
    {
        UploadDataAsync(address, method, data);
    }

    /// <summary>
    /// Throws, because the user-token overload is not supported.
    /// </summary>
    [Obsolete("Use the non-async version of this method.", true)]
    public void EIxj(Uri address, string method, byte[] data, object userToken)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    /// <summary>
    /// Marked as an error at compile time, yet if reached it forwards to UploadDataTaskAsync, and
    /// any failure is not wrapped.
    /// </summary>
    [Obsolete("Use UploadDataTHROWS instead.", true)]
    public Task<byte[]> sIxE(string address, byte[] data)
    {
        return UploadDataTaskAsync(address, data);
    }

    [Gca]
    public async Task<byte[]> YIxn(string address, byte[] data)
    {
        try
        {
            // Awaited so that failures surface inside this try and are rethrown through IsO with
            // the address.
            return await UploadDataTaskAsync(address, data);
        }
        catch (Exception e)
        {
            throw Melvorix.ExceptionHelper.IsO(address.ToString(), e);
        }
    }

    /// <summary>
    /// Throws, as do the other task-based UploadData overloads below.
    /// </summary>
    [Obsolete("Use the non-async version of this method.", true)]
    public Task<byte[]> aIxc(Uri address, byte[] data)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public Task<byte[]> TIxY(string address, string method, byte[] data)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public Task<byte[]> iIx6(Uri address, string method, byte[] data)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    /// <summary>
    /// All UploadFile-style members throw. Files have to be read by the caller and sent as bytes.
    /// </summary>
    [Obsolete("Don't use UploadFile.", true)]
    public byte[] lIxd(string address, string fileName)
    {
        throw new Exception("Don't use UploadFile.");
    }

    [Obsolete("Don't use UploadFile.", true)]
    public byte[] tIxX(Uri address, string fileName)
    {
        throw new Exception("Don't use UploadFile.");
    }

    [Obsolete("Don't use UploadFile.", true)]
    public byte[] GIxT(string address, string method, string fileName)
    {
        throw new Exception("Don't use UploadFile.");
    }

    [Obsolete("Don't use UploadFile.", true)]
    public byte[] xIx2(Uri address, string method, string fileName)
    {
        throw new Exception("Don't use UploadFile.");
    }

    /// <summary>
    /// Throws, as do the asynchronous UploadFile members that follow.
    /// </summary>
    [Obsolete("Use the non-async version of this method.", true)]
    public void MIxU(Uri address, string fileName)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public void EIxS(Uri address, string method, string fileName)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public void gIxg(Uri address, string method, string fileName, object userToken)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public Task<byte[]> UIxF(string address, string fileName)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public Task<byte[]> lIxv(Uri address, string fileName)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public Task<byte[]> YIxr(string address, string method, string fileName)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public Task<byte[]> LIxH(Uri address, string method, string fileName)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    /// <summary>
    /// Compile-time error. eIxL and eIxW are the wrapped forms.
    /// </summary>
    [Obsolete("Use UploadStringTHROWS instead.", true)]
    public string MIxQ(string address, string data)
    {
        throw new Exception("Use UploadStringTHROWS instead.");
    }

    /// <summary>
    /// Uploads a string to the URI and throws an exception if not successful (instead of this being impossible), and then returns the reply as string.
    /// </summary>
    [Gca]
    public string eIxL(string address, string value)
    {
        try
        {
            // Unlike UploadStringExt, this encodes the string and decodes the reply with the
            // client's Encoding. It returns the reply as text and does not scan it for error text.
            return UploadString(address, value);
        }
        catch (Exception e)
        {
            throw Melvorix.ExceptionHelper.IsO(address, e);
        }
    }

    [Obsolete("Use UploadStringTHROWS instead.", true)]
    public string eIx4(Uri address, string data)
    {
        throw new Exception("Use UploadStringTHROWS instead.");
    }

    /// <summary>
    /// Uploads a string to the URI and throws an exception if not successful (instead of this being impossible), and then returns the reply as string.
    /// </summary>
    [Gca]
    public string eIxW(Uri address, string value)
    {
        try
        {
            // Same behaviour as eIxL, for a Uri address.
            return UploadString(address, value);
        }
        catch (Exception e)
        {
            throw Melvorix.ExceptionHelper.IsO(address.ToString(), e);
        }
    }

    [Obsolete("Use UploadStringTHROWS instead.", true)]
    public string FIxu(string address, string method, string data)
    {
        throw new Exception("Use UploadStringTHROWS instead.");
    }

    [Gca]
    public string QIxD(string address, string method, string data)
    {
        try
        {
            // Sends the given method string and returns the decoded reply without inspecting it.
            return UploadString(address, method, data);
        }
        catch (Exception e)
        {
            throw Melvorix.ExceptionHelper.IsO(address, e);
        }
    }

    [Obsolete("Use UploadStringTHROWS instead.", true)]
    public string vIxC(Uri address, string method, string data)
    {
        throw new Exception("Use UploadStringTHROWS instead.");
    }

    [Gca]
    public string lIx0(Uri address, string method, string data)
    {
        try
        {
            // Same behaviour as QIxD, for a Uri address.
            return UploadString(address, method, data);
        }
        catch (Exception e)
        {
            throw Melvorix.ExceptionHelper.IsO(address.ToString(), e);
        }
    }

    /// <summary>
    /// Throws and sends nothing.
    /// </summary>
    [Obsolete("Use the non-async version of this method.", true)]
    public void sIxA(Uri address, string data)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    /// <summary>
    /// Only a warning, so it forwards to UploadStringAsync. The reply arrives through the base
    /// class's completion event, and failures are not wrapped by IsO.
    /// </summary>
    [Obsolete("Use the non-async version of this method.", false)]
    public void cIx9(Uri address, string method, string data)
    {
        UploadStringAsync(address, method, data);
    }

    /// <summary>
    /// Throws, as do the task-based UploadString overloads below.
    /// </summary>
    [Obsolete("Use the non-async version of this method.", true)]
    public void xIxR(Uri address, string method, string data, object userToken)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public Task<string> mIxN(string address, string data)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public Task<string> xIxf(Uri address, string data)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public Task<string> NIxs(string address, string method, string data)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public Task<string> gIxB(Uri address, string method, string data)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    /// <summary>
    /// Compile-time error. hIxO and CIxJ are the wrapped forms.
    /// </summary>
    [Obsolete("Use UploadValuesTHROWS instead.", true)]
    public byte[] uIxK(string address, NameValueCollection data)
    {
        throw new Exception("Use UploadValuesTHROWS instead.");
    }

    [Gca]
    public byte[] hIxO(string address, NameValueCollection data)
    {
        try
        {
            // The base UploadValues sends the collection as form data and returns the raw reply
            // bytes, without the error-text check used by pI8O.
            return UploadValues(address, data);
        }
        catch (Exception e)
        {
            throw Melvorix.ExceptionHelper.IsO(address, e);
        }
    }

    [Obsolete("Use UploadValuesTHROWS instead.", true)]
    public byte[] DIx7(Uri address, NameValueCollection data)
    {
        throw new Exception("Use UploadValuesTHROWS instead.");
    }

    [Gca]
    public byte[] CIxJ(Uri address, NameValueCollection data)
    {
        try
        {
            // Same behaviour as hIxO, for a Uri address.
            return UploadValues(address, data);
        }
        catch (Exception e)
        {
            throw Melvorix.ExceptionHelper.IsO(address.ToString(), e);
        }
    }

    [Obsolete("Use UploadValuesTHROWS instead.", true)]
    public byte[] JIxh(string address, string method, NameValueCollection data)
    {
        throw new Exception("Use UploadValuesTHROWS instead.");
    }

    [Gca]
    public byte[] UploadValuesExt(string address, string method, NameValueCollection data)
    {
        try
        {
            // Forms with an explicit method go through here, and failures are rethrown with the
            // address.
            return UploadValues(address, method, data);
        }
        catch (Exception e)
        {
            throw Melvorix.ExceptionHelper.IsO(address, e);
        }
    }

    [Obsolete("Use UploadValuesTHROWS instead.", true)]
    public byte[] BIx3(Uri address, string method, NameValueCollection data)
    {
        throw new Exception("Use UploadValuesTHROWS instead.");
    }

    [Gca]
    public byte[] qIxi(Uri address, string method, NameValueCollection data)
    {
        try
        {
            // Same behaviour as UploadValuesExt, for a Uri address.
            return UploadValues(address, method, data);
        }
        catch (Exception e)
        {
            throw Melvorix.ExceptionHelper.IsO(address.ToString(), e);
        }
    }

    /// <summary>
    /// Throws and sends nothing.
    /// </summary>
    [Obsolete("Use the non-async version of this method.", true)]
    public void HIxM(Uri address, NameValueCollection data)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    /// <summary>
    /// Only a warning, so it forwards to UploadValuesAsync. The reply arrives through the base
    /// class's completion event, and failures are not wrapped by IsO.
    /// </summary>
    [Obsolete("Use the non-async version of this method.", false)]
    public void NIxZ(Uri address, string method, NameValueCollection data)
    {
        UploadValuesAsync(address, method, data);
    }

    /// <summary>
    /// Throws, because the user-token overload is not supported.
    /// </summary>
    [Obsolete("Use the non-async version of this method.", true)]
    public void NIxy(Uri address, string method, NameValueCollection data, object userToken)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    /// <summary>
    /// Throws immediately instead of returning a task, as do the remaining task-based UploadValues
    /// overloads.
    /// </summary>
    [Obsolete("Use the non-async version of this method.", true)]
    public Task<byte[]> lIxm(string address, NameValueCollection data)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public Task<byte[]> DIxk(string address, string method, NameValueCollection data)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    [Obsolete("Use the non-async version of this method.", true)]
    public Task<byte[]> LIx1(Uri address, NameValueCollection data)
    {
        throw new Exception("Use the non-async version of this method.");
    }

    /// <summary>
    /// The last task-based overload, which also just throws.
    /// </summary>
    [Obsolete("Use the non-async version of this method.", true)]
    public Task<byte[]> nIxw(Uri address, string method, NameValueCollection data)
    {
        throw new Exception("Use the non-async version of this method.");
    }
}
