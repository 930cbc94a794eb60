/*
 * Sends one HTTP request at a time through a configured HttpClientHandler and returns the status,
 * headers, final address and body as a BFHttpResponse. GetHttpResponseTHROWS does the work. It
 * validates the absolute URL and picks a timeout. It builds request headers from an optional
 * referrer product ID, an optional user agent and the caller's headers, applies proxy and
 * client-certificate settings to the shared handler, then sends synchronously and reads a seekable
 * body into bytes. The certificate mode it stores is read later by VerifyServerCertificate during
 * the TLS handshake, so the two share that field. GetStringTHROWS, GetDataTHROWS and
 * CheckExistsWithHEAD each create and dispose their own instance for a single call.
 */
using BFClientTools.BFPublicEnums;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace ElvoRio.BFHttp
{
    /// <summary>
    /// Owns one handler and one HttpClient built over it; both live until Dispose, and per-call
    /// settings are written onto them in GetHttpResponseTHROWS before each send.
    /// </summary>
    public class BFHttpClient : IDisposable
    {
        /// <summary>
        /// Timeout substituted when a call passes none or one below MinimumTimeout; assigned once
        /// in the static constructor.
        /// </summary>
        public static readonly FS5.cSh DefaultTimeout;

        /// <summary>
        /// Lower bound compared through dgY() in GetHttpResponseTHROWS; a smaller requested timeout
        /// is replaced by DefaultTimeout, not raised to this value.
        /// </summary>
        public static readonly FS5.cSh MinimumTimeout;

        private readonly HttpClient httpClient;

        private readonly HttpClientHandler httpClientHandler;

        /// <summary>
        /// Written by GetHttpResponseTHROWS at the start of each call and read by
        /// VerifyServerCertificate, so the callback applies the mode of the most recent call on
        /// this instance.
        /// </summary>
        private BFWebClientCertificateModeEnum certificateMode;

        /// <summary>
        /// Cookies are disabled so no cookie state carries between requests, redirects are followed
        /// up to 100 hops, and GZip or Deflate bodies are decompressed before the body is read.
        /// </summary>
        public BFHttpClient()
        {
            FnLg.znLS.zY7Q();
            this.httpClientHandler = new HttpClientHandler();
            this.httpClientHandler.UseCookies = false;
            this.httpClientHandler.UseDefaultCredentials = false;
            this.httpClientHandler.AllowAutoRedirect = true;
            this.httpClientHandler.MaxAutomaticRedirections = 100;
            this.httpClientHandler.MaxConnectionsPerServer = 100;
            this.httpClientHandler.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            this.httpClientHandler.SslProtocols = SslProtocols.Tls11 | SslProtocols.Tls12 | SslProtocols.Tls13;
            this.httpClientHandler.CheckCertificateRevocationList = true;
            // The handler calls this method for each server certificate it validates, which lets
            // certificateMode decide whether policy errors are tolerated.
            this.httpClientHandler.ServerCertificateCustomValidationCallback = VerifyServerCertificate;
            // disposeHandler is false, so the HttpClient does not dispose the handler itself;
            // Dispose below releases both explicitly.
            this.httpClient = new HttpClient(this.httpClientHandler, disposeHandler: false);
        }

        /// <summary>
        /// Accepts the certificate when the platform reported no policy errors; otherwise accepts
        /// it only if certificateMode is AllowInvalidCertificates, so the default Secure mode
        /// rejects any certificate with errors.
        /// </summary>
        [zcq.Gca]
        private bool VerifyServerCertificate(HttpRequestMessage httpRequestMessage, X509Certificate2 x509Certificate2, X509Chain x509Chain, SslPolicyErrors sslPolicyErrors)
        {
            try
            {
                if (sslPolicyErrors == SslPolicyErrors.None)
                {
                    return true;
                }
                return this.certificateMode == BFWebClientCertificateModeEnum.AllowInvalidCertificates;
            }
            catch (Exception exception)
            {
                // An exception here is logged and treated as a rejection, which fails the
                // connection.
                dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1862942099 ^ -1178065219 ^ BnLs.inLf.pn4Q.Tn48), InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -1568950584 ^ BnLs.inLf.pn4Q.Pn4q), 61);
                return false;
            }
        }

        /// <summary>
        /// Builds and sends one request, blocking until the full response body is read, and wraps
        /// any failure in a new exception after logging it. Referrer, user agent and caller headers
        /// are merged into one collection before being copied onto the request.
        /// </summary>
        [zcq.Gca]
        public BFHttpResponse GetHttpResponseTHROWS(
          string url,
          HttpMethod httpMethod,
          BFProductID productIdForReferrer = BFProductID.NULL,
          BFProductID productIdForUserAgent = BFProductID.NULL,
          bool setUserAgent = true,
          bool setProxyIfNeeded = true,
          NameValueCollection headers = null,
          FS5.cSh timeout = null,
          BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure,
          BFByteArrayContent httpContent = null,
          X509Certificate[] clientCertificates = null,
          ClientCertificateOption clientCertificateOptions = ClientCertificateOption.Automatic)
        {
            try
            {
                // Stored before anything else so the validation callback sees this call's mode
                // when the handshake happens inside SendAsync.
                this.certificateMode = certificateMode;
                uIt5.WIth.ValidateUrlAbsolute(url, false);
                // The URL is first validated as absolute, then parsed; a null Uri from kRd becomes
                // an exception, which the outer catch logs and wraps.
                Uri uri = G9H.L9r.kRd(url, UriKind.Absolute);
                if (uri == null)
                {
                    throw new Exception(InH5.AnHh.KnQX(1129887134 ^ 1682982030 ^ BnLs.inLf.pn4Q.bnLO));
                }
                using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage())
                {
                    httpRequestMessage.Method = httpMethod;
                    httpRequestMessage.RequestUri = uri;
                    // A null httpContent leaves the request without a body, as for GET and HEAD.
                    httpRequestMessage.Content = httpContent;

                    // A null timeout, or one whose dgY() is less than MinimumTimeout.dgY(), is
                    // replaced by DefaultTimeout; any other value is kept as given.
                    if (timeout == null || timeout.dgY() < MinimumTimeout.dgY())
                    {
                        timeout = DefaultTimeout;
                    }
                    // The timeout is set on the shared HttpClient rather than on the request, so
                    // it applies to the whole SendAsync call below.
                    this.httpClient.Timeout = timeout.JgN();

                    // A fresh collection lets referrer and user-agent entries be added even when
                    // the caller supplied no headers.
                    if (headers == null)
                    {
                        headers = new NameValueCollection();
                    }

                    // Each listed product ID adds its own Referer value through yiE; NULL adds
                    // none.
                    switch (productIdForReferrer)
                    {
                        case BFProductID.NULL:
                            break;
                        case BFProductID.CheckCentral:
                            K3x.Q38.yiE(headers, HttpHeaderEnum.Referer, InH5.AnHh.KnQX(unchecked(-(1635128217)) ^ -235441961 ^ BnLs.inLf.pn4Q.anLK));
                            break;
                        case BFProductID.ClipboardFusion:
                            K3x.Q38.yiE(headers, HttpHeaderEnum.Referer, InH5.AnHh.KnQX(1481407671 ^ 1157889780 ^ BnLs.inLf.pn4Q.Ln4p));
                            break;
                        case BFProductID.CloudShow:
                            K3x.Q38.yiE(headers, HttpHeaderEnum.Referer, InH5.AnHh.KnQX(2047571219 ^ 687098232 ^ BnLs.inLf.pn4Q.Wn4R));
                            break;
                        case BFProductID.CloudShowManager:
                            K3x.Q38.yiE(headers, HttpHeaderEnum.Referer, InH5.AnHh.KnQX(-276942087 ^ -1805818758 ^ BnLs.inLf.pn4Q.WnLy));
                            break;
                        case BFProductID.CalroRel:
                            K3x.Q38.yiE(headers, HttpHeaderEnum.Referer, InH5.AnHh.KnQX(50030686 ^ 2044214917 ^ BnLs.inLf.pn4Q.WnLy));
                            break;
                        case BFProductID.FileSeek:
                            K3x.Q38.yiE(headers, HttpHeaderEnum.Referer, InH5.AnHh.KnQX(1641767670 ^ 1989252083 ^ BnLs.inLf.pn4Q.fn4x));
                            break;
                        case BFProductID.LogFusion:
                            K3x.Q38.yiE(headers, HttpHeaderEnum.Referer, InH5.AnHh.KnQX(-185926398 ^ -930816198 ^ BnLs.inLf.pn4Q.SnW4));
                            break;
                        case BFProductID.TrayStatus:
                            K3x.Q38.yiE(headers, HttpHeaderEnum.Referer, InH5.AnHh.KnQX(~1022739090 ^ -1233785689 ^ BnLs.inLf.pn4Q.cn4i));
                            break;
                        case BFProductID.VoiceBot:
                            K3x.Q38.yiE(headers, HttpHeaderEnum.Referer, InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 1069269550 ^ BnLs.inLf.pn4Q.tnLM));
                            break;
                        case BFProductID.WallpaperFusion:
                            K3x.Q38.yiE(headers, HttpHeaderEnum.Referer, InH5.AnHh.KnQX(855390465 ^ 632735958 ^ BnLs.inLf.pn4Q.fn4x));
                            break;
                        // An unrecognised ID adds no Referer and only logs a warning that includes
                        // the enum name; the request still goes out.
                        default:
                            dITI.wITl.VITc(InH5.AnHh.KnQX(873860987 ^ 1016111440 ^ BnLs.inLf.pn4Q.NnL8) + productIdForReferrer.ToString(), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(520396443 >> 3 ^ 493299008 ^ BnLs.inLf.pn4Q.xnW0), InH5.AnHh.KnQX(1647785640 << 5 ^ 697845894 ^ BnLs.inLf.pn4Q.anLK), 130);
                            break;
                    }

                    if (setUserAgent)
                    {
                        // The user agent is built from the url, and an empty result adds nothing
                        // to headers.
                        string text = FI8f.KI8N.BuildRequestUserAgent(zIfU.BFData.TIsX, url);
                        if (text.Length > 0)
                        {
                            K3x.Q38.yiE(headers, HttpHeaderEnum.User_Agent, text);
                        }
                    }

                    // Null keys are skipped and a null value is sent as an empty string;
                    // Headers.Add throws for names that belong on content headers or for invalid
                    // values, and the outer catch wraps that.
                    foreach (string key in headers.Keys)
                    {
                        if (key != null)
                        {
                            httpRequestMessage.Headers.Add(key, headers[key] ?? "");
                        }
                    }

                    // LoadProxySettings is called on each call before ProxyMode is read, so the
                    // mode checked is whatever it has just loaded.
                    if (setProxyIfNeeded)
                    {
                        uIt5.WIth.LoadProxySettings();
                        if (uIt5.WIth.ProxyMode == BFProxyModeEnum.UseCustomSettings)
                        {
                            // Custom mode points the handler at ProxyHost and ProxyPort;
                            // credentials are attached only when a username or password is
                            // non-empty.
                            this.httpClientHandler.Proxy = new WebProxy(uIt5.WIth.ProxyHost, uIt5.WIth.ProxyPort);
                            if (uIt5.WIth.ProxyUsername.Length > 0 || uIt5.WIth.ProxyPassword.Length > 0)
                            {
                                string domain = "";
                                string userName = uIt5.WIth.ProxyUsername;
                                try
                                {
                                    // The separator is searched case-insensitively from index 0.
                                    // Example: in a 12-character name with the match at index 6,
                                    // domain is characters 0 to 5 and userName the 5 characters
                                    // from index 7, both trimmed.
                                    int separatorIndex = qMW.QM4.IndexOfOrdinalIgnoreCase(userName, InH5.AnHh.KnQX(unchecked(-(853022577)) ^ -1029187086 ^ BnLs.inLf.pn4Q.Fn4V), 0);
                                    if (separatorIndex >= 0)
                                    {
                                        domain = userName.Substring(0, separatorIndex).Trim();
                                        userName = userName.Substring(separatorIndex + 1, userName.Length - separatorIndex - 1).Trim();
                                    }
                                }
                                catch (Exception proxyException)
                                {
                                    // If splitting throws, the full stored username is used with
                                    // an empty domain and the failure is logged, so proxy
                                    // authentication is still attempted.
                                    domain = "";
                                    userName = uIt5.WIth.ProxyUsername;
                                    dITI.wITl.VITc(InH5.AnHh.KnQX(-997252079 << 5 ^ -1053411823 ^ BnLs.inLf.pn4Q.UnWX), proxyException, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1114268477 << 6 ^ -1379634966 ^ BnLs.inLf.pn4Q.InWD), InH5.AnHh.KnQX(-645596526 ^ -788375563 ^ BnLs.inLf.pn4Q.NnL8), 181);
                                }
                                this.httpClientHandler.Proxy.Credentials = new NetworkCredential(userName, uIt5.WIth.ProxyPassword, domain);
                            }
                        }
                        else if (uIt5.WIth.ProxyMode == BFProxyModeEnum.UseIESettings)
                        {
                            // In this mode the handler uses the system default proxy and the
                            // current user's default network credentials; any other mode leaves
                            // the handler's proxy as it was.
                            this.httpClientHandler.Proxy = System.Net.WebRequest.DefaultWebProxy;
                            this.httpClientHandler.UseDefaultCredentials = true;
                            this.httpClientHandler.Credentials = CredentialCache.DefaultNetworkCredentials;
                        }
                    }

                    // Non-null certificates from the array are appended to the handler's
                    // ClientCertificates collection; null entries are skipped.
                    this.httpClientHandler.ClientCertificateOptions = clientCertificateOptions;
                    if (clientCertificates != null)
                    {
                        foreach (X509Certificate x509Certificate in clientCertificates)
                        {
                            if (x509Certificate != null)
                            {
                                this.httpClientHandler.ClientCertificates.Add(x509Certificate);
                            }
                        }
                    }

                    // When KIxa is set, the chosen timeout and the URL are logged before sending.
                    if (FI8f.KI8N.KIxa)
                    {
                        dITI.wITl.VITc(InH5.AnHh.KnQX(746894496 ^ 1402915109 ^ BnLs.inLf.pn4Q.xn4y) + timeout.LgK() + InH5.AnHh.KnQX(855390465 ^ 804381004 ^ BnLs.inLf.pn4Q.HnLV) + url, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -571812172 ^ BnLs.inLf.pn4Q.Ln4p), InH5.AnHh.KnQX(-1064210425 ^ -50376675 ^ BnLs.inLf.pn4Q.SnW4), 208);
                    }

                    // Blocking with GetAwaiter().GetResult() surfaces the original exception
                    // rather than an AggregateException, and ResponseContentRead makes the call
                    // return only after the body is buffered.
                    using (HttpResponseMessage httpResponseMessage = this.httpClient.SendAsync(httpRequestMessage, HttpCompletionOption.ResponseContentRead).GetAwaiter().GetResult())
                    {
                        HttpStatusCode statusCode = httpResponseMessage.StatusCode;
                        HttpContentHeaders headers2 = httpResponseMessage.Content.Headers;
                        HttpResponseHeaders headers3 = httpResponseMessage.Headers;
                        // After redirects are followed, RequestUri holds the address the response
                        // came from; sZA combines it with the original url, and url itself is used
                        // when RequestUri or that result is null.
                        Uri requestUri = httpRequestMessage.RequestUri;
                        string b;
                        if (requestUri != null)
                        {
                            b = qMW.QM4.sZA(requestUri.ToString(), url);
                        }
                        else
                        {
                            b = null;
                        }
                        BFHttpResponse result = new BFHttpResponse(statusCode, headers2, headers3, b ?? url);
                        using (Stream stream = httpResponseMessage.Content.ReadAsStreamAsync().GetAwaiter().GetResult())
                        {
                            // Data is filled only for a seekable stream, read from its start;
                            // otherwise it stays null, which the static helpers turn into an empty
                            // array.
                            if (stream.CanSeek)
                            {
                                result.Data = nML.bMQ.ReadToEndOfStreamTHROWS(stream, ReadToEndOfStreamFlagsEnum.SeekToBeginning, 1048576, 0);
                            }
                        }
                        return result;
                    }
                }
            }
            catch (Exception exception)
            {
                dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-499308115 ^ -306566358 ^ BnLs.inLf.pn4Q.Fn4V), InH5.AnHh.KnQX(-1857822558 ^ -1851841954 ^ BnLs.inLf.pn4Q.FnWl), 226);
                // Every failure reaches the caller as a new Exception whose InnerException is the
                // original, including a null Uri, a timeout or a rejected certificate.
                throw new Exception(InH5.AnHh.KnQX(~1022739090 ^ -1230516972 ^ BnLs.inLf.pn4Q.RnLJ), exception);
            }
        }

        /// <summary>
        /// Disposes the client, then the handler, since the handler was built with disposeHandler
        /// false and is not released by the client.
        /// </summary>
        public void Dispose()
        {
            this.httpClient.Dispose();
            this.httpClientHandler.Dispose();
        }

        /// <summary>
        /// Creates a client, runs one request (GET unless httpMethod is given), decodes the body
        /// with encoding, UTF-8 by default, and passes the text through t9D. Failures are logged
        /// with the url passed through aZS and rethrown as the exception built by IsO.
        /// </summary>
        [zcq.Gca]
        public static string GetStringTHROWS(
          string url,
          Encoding encoding = null,
          BFProductID productIdForReferrer = BFProductID.NULL,
          BFProductID productIdForUserAgent = BFProductID.NULL,
          bool setUserAgent = true,
          bool setProxyIfNeeded = true,
          NameValueCollection headers = null,
          FS5.cSh timeout = null,
          BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure,
          HttpMethod httpMethod = null,
          BFByteArrayContent httpContent = null,
          X509Certificate[] clientCertificates = null,
          ClientCertificateOption clientCertificateOptions = ClientCertificateOption.Automatic)
        {
            try
            {
                if (encoding == null)
                {
                    encoding = Encoding.UTF8;
                }
                using (BFHttpClient httpClient = new BFHttpClient())
                {
                    BFHttpResponse response = httpClient.GetHttpResponseTHROWS(url, httpMethod ?? HttpMethod.Get, productIdForReferrer, productIdForUserAgent, setUserAgent, setProxyIfNeeded, headers, timeout, certificateMode, httpContent, clientCertificates, clientCertificateOptions);
                    // A null body decodes as an empty string before t9D runs.
                    return G9H.L9r.t9D(encoding.GetString(response.Data ?? new byte[0]));
                }
            }
            catch (Exception exception)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-1862942099 ^ -1399300773 ^ BnLs.inLf.pn4Q.SnW4) + qMW.QM4.aZS(url), exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -889463448 ^ BnLs.inLf.pn4Q.TnWW), InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -1830614377 ^ BnLs.inLf.pn4Q.Un4d), 56);
                throw Melvorix.ExceptionHelper.IsO(url, exception);
            }
        }

        /// <summary>
        /// Works like GetStringTHROWS but returns the raw bytes; an absent body yields an empty
        /// array rather than null.
        /// </summary>
        [zcq.Gca]
        public static byte[] GetDataTHROWS(
          string url,
          BFProductID productIdForReferrer = BFProductID.NULL,
          BFProductID productIdForUserAgent = BFProductID.NULL,
          bool setUserAgent = true,
          bool setProxyIfNeeded = true,
          NameValueCollection headers = null,
          FS5.cSh timeout = null,
          BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure,
          HttpMethod httpMethod = null,
          BFByteArrayContent httpContent = null,
          X509Certificate[] clientCertificates = null,
          ClientCertificateOption clientCertificateOptions = ClientCertificateOption.Automatic)
        {
            try
            {
                using (BFHttpClient httpClient = new BFHttpClient())
                {
                    return httpClient.GetHttpResponseTHROWS(url, httpMethod ?? HttpMethod.Get, productIdForReferrer, productIdForUserAgent, setUserAgent, setProxyIfNeeded, headers, timeout, certificateMode, httpContent, clientCertificates, clientCertificateOptions).Data ?? new byte[0];
                }
            }
            catch (Exception exception)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-499308115 ^ -1925182713 ^ BnLs.inLf.pn4Q.anLK) + qMW.QM4.aZS(url), exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-252404653 ^ -2054469059 ^ BnLs.inLf.pn4Q.cn4i), InH5.AnHh.KnQX(1771785018 ^ 487015886 ^ BnLs.inLf.pn4Q.tnLM), 102);
                throw Melvorix.ExceptionHelper.IsO(url, exception);
            }
        }

        /// <summary>
        /// Sends a HEAD request and returns true only for 200 OK; other codes return false with
        /// statusCode still set. It never throws: any failure sets statusCode to NotFound and
        /// contentLength to 0.
        /// </summary>
        [zcq.Gca]
        public static bool CheckExistsWithHEAD(
          string url,
          out HttpStatusCode statusCode,
          out long contentLength,
          BFProductID productIdForReferrer = BFProductID.NULL,
          BFProductID productIdForUserAgent = BFProductID.NULL,
          bool setUserAgent = true,
          bool setProxyIfNeeded = true,
          NameValueCollection headers = null,
          FS5.cSh timeout = null,
          BFWebClientCertificateModeEnum certificateMode = BFWebClientCertificateModeEnum.Secure)
        {
            try
            {
                using (BFHttpClient httpClient = new BFHttpClient())
                {
                    BFHttpResponse response = httpClient.GetHttpResponseTHROWS(url, HttpMethod.Head, productIdForReferrer, productIdForUserAgent, setUserAgent, setProxyIfNeeded, headers, timeout, certificateMode);
                    statusCode = response.StatusCode;
                    contentLength = response.Headers_ContentLength;
                    // A 204 or 206 response also returns false, though statusCode reports the real
                    // code.
                    return statusCode == HttpStatusCode.OK;
                }
            }
            catch (Exception exception)
            {
                dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-189008690 ^ -663333941 ^ BnLs.inLf.pn4Q.knWf), InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -324286315 ^ BnLs.inLf.pn4Q.Vn44), 48);
                // NotFound and 0 are reported for any exception, so statusCode alone cannot
                // separate a missing resource from a failed connection.
                statusCode = HttpStatusCode.NotFound;
                contentLength = 0L;
                return false;
            }
        }

        /// <summary>
        /// Runs zY7Q before building the two timeouts; DefaultTimeout comes from MSZ(5) and
        /// MinimumTimeout from QSM(10), two different factories.
        /// </summary>
        static BFHttpClient()
        {
            FnLg.znLS.zY7Q();
            DefaultTimeout = FS5.cSh.MSZ(new decimal(5));
            MinimumTimeout = FS5.cSh.QSM(new decimal(10));
        }

        /// <summary>
        /// Holds the outcome of one request; Data is assigned after construction and can stay null.
        /// </summary>
        public class BFHttpResponse
        {
            public HttpStatusCode StatusCode { get; set; }

            public HttpContentHeaders ContentHeaders { get; set; }

            public HttpResponseHeaders ResponseHeaders { get; set; }

            public string Url { get; set; }

            public byte[] Data { get; set; }

            /// <summary>
            /// Reads the content-length header from ContentHeaders and converts its value with n95;
            /// returns 0 when the header is missing, has no values, or any step throws, including a
            /// null ContentHeaders.
            /// </summary>
            public long Headers_ContentLength
            {
                get
                {
                    try
                    {
                        if (!ContentHeaders.TryGetValues(InH5.AnHh.KnQX(679816319 << 6 ^ 701434181 ^ BnLs.inLf.pn4Q.NnL8), out IEnumerable<string> values) || values == null)
                        {
                            return 0L;
                        }
                        // The loop returns on its first value, so only the first one is used.
                        foreach (string item in values)
                        {
                            return G9H.L9r.n95(item);
                        }
                        return 0L;
                    }
                    catch (Exception exception)
                    {
                        dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(994190425 << 6 ^ -1834899778 ^ BnLs.inLf.pn4Q.hnWd), InH5.AnHh.KnQX(520396443 >> 3 ^ 412325258 ^ BnLs.inLf.pn4Q.qnWE), 44);
                        return 0L;
                    }
                }
            }

            /// <summary>
            /// Data is not set here; GetHttpResponseTHROWS fills it after reading the stream.
            /// </summary>
            public BFHttpResponse(
              HttpStatusCode status_code,
              HttpContentHeaders headers,
              HttpResponseHeaders responseHeaders,
              string url)
            {
                FnLg.znLS.zY7Q();
                StatusCode = status_code;
                ContentHeaders = headers;
                ResponseHeaders = responseHeaders;
                Url = url;
            }
        }

        /// <summary>
        /// Request body built from a byte array with a fixed MIME type; its length is known up
        /// front and is written to the Content-Length header.
        /// </summary>
        public class BFByteArrayContent : HttpContent
        {
            private readonly byte[] data;

            private readonly string mimeType;

            public BFByteArrayContent(byte[] data, string mime_type)
            {
                FnLg.znLS.zY7Q();
                this.data = data;
                mimeType = mime_type;
                // data must not be null, since its Length is read here; MediaTypeHeaderValue
                // throws if mime_type is not a valid media type.
                Headers.ContentLength = this.data.Length;
                Headers.ContentType = new MediaTypeHeaderValue(mimeType);
            }

            /// <summary>
            /// Writes the whole array in one call each time the content is serialized.
            /// </summary>
            protected override async Task SerializeToStreamAsync(Stream stream, TransportContext context)
            {
                await stream.WriteAsync(data, 0, data.Length);
            }

            /// <summary>
            /// Always reports the array length, matching the Content-Length header set in the
            /// constructor.
            /// </summary>
            protected override bool TryComputeLength(out long length)
            {
                length = data.Length;
                return true;
            }
        }
    }
}
