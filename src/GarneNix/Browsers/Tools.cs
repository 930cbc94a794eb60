/*
 * Finds the executable registered as the default web browser, opens URLs with it, and gets its
 * icon or image; a second namespace posts one file as multipart form data over HTTP.
 * GetDefaultWebBrowserFilename first asks the shell's application association for the current
 * default and parses a program path from the command text through
 * GetDefaultWebBrowserFilenameWORKER. If that fails, it falls back to a fixed registry key.
 * ForceDefaultBrowserOpenUrl and the two icon methods build on that lookup. DoMultipartFormPost
 * checks its input, SendMultipartFormRequest sends the request, and BuildMultipartFormData
 * assembles the body.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using ElvoRio;
using BFClientTools.BFNativeEnums;
using BFClientTools.BFPublicEnums;
using Rs = BnLs.inLf.pn4Q;
using Strings = InH5.AnHh;

namespace GarneNix.Browsers
{
    /// <summary>
    /// Has only static members and is abstract, so it is used without instances.
    /// </summary>
    public abstract class DefaultBrowserTools
    {
        [Obsolete("This should RARELY be used, and is only for forcing a non-standard protocol type to open in the default browser, like FILE:// or something.")]
        public static bool ForceDefaultBrowserOpenUrl(string url, bool forceNewWindow)
        {
            try
            {
                // The lookup returns "" instead of throwing on failure, so an empty length is the
                // only "no browser" signal here.
                string exe = GetDefaultWebBrowserFilename();
                if (exe.Length == 0)
                    throw new Exception(Strings.KnQX("<(tb:eb1d\"&ee/\"{FcHe~dq0xp{#sfrhf>bj,Pbk%<aQowg,yXi1%k~t$alhn3Nxw,f#mZ`v}p1io)'F|`e7mq"));
                else
                {
                    // Default arguments wrap the url between two fixed strings; when
                    // forceNewWindow is set they are replaced entirely by the browser-specific
                    // ones.
                    string url_params = Strings.KnQX("B`4>9") + url + Strings.KnQX("688");

                    if (forceNewWindow)
                        url_params = BuildBrowserArguments(exe, url);

                    // The process is started without waiting, so the result only reports whether
                    // the start succeeded, not whether the page loaded.
                    bool started = cINy.lINZ.StartProcessShellExecuteNoWait(exe, url_params, "", ShellExecuteVerbEnum.NULL, ShowWindowEnum.SW_SHOWNORMAL);
                    cINy.lINZ.hINk();
                    return started;
                }
            }
            catch (Exception ex)
            {
                // Every exception, including the "no browser" one thrown above, is logged here and
                // the method returns false.
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
            return false;
        }
        /// <summary>
        /// This gets the program which is set to open our default web browser protocol... See for more info:
        /// https://learn.microsoft.com/en-us/windows/win32/api/shobjidl_core/nn-shobjidl_core-iapplicationassociationregistrationui
        /// </summary>
        public static string GetDefaultWebBrowserFilename()
        {
            // The outer try keeps this method from throwing; any failure, including an empty
            // fallback registry value, ends in "".
            try
            {
                try
                {
                    // The association object is disposed when the inner try block ends, before any
                    // fallback work runs.
                    using var appAssociationRegistration = BFNativeInterfaceHelpers.GetIApplicationAssociationRegistration(true);
                    Melvorix.ExceptionHelper.esD(appAssociationRegistration.kIJ3().QueryCurrentDefault(Strings.KnQX("Hv."), 1, 1, out string retAssocStr), Strings.KnQX(1219370206 >> 2 ^ 2113992614 ^ Rs.Pn4q), "");
                    // The out string is normalised and trimmed; an empty result throws so control
                    // moves to the registry fallback below.
                    retAssocStr = G9H.L9r.ToString(retAssocStr).Trim();
                    if (retAssocStr.Length == 0) throw new Exception(Strings.KnQX("=8!q7pbmCs38!|a!*\x7F$+ec\"ncg0!w8>lqtj(>b615rb?1v$(pl2{dnp9~|"));

                    // The association value is first tried as a quoted command; the worker returns
                    // "" when it does not start with a quote, which leads to the ProgId lookup.
                    string ret = GetDefaultWebBrowserFilenameWORKER(retAssocStr, Strings.KnQX("=8!r{ga{L$%)exK`\x7F7tmpN?\x7Fd>?w\"78(1e?"), true);
                    if (ret.Length > 0)
                    {
                        // A candidate is returned only when bIcc.lIcn.sIcU with false returns
                        // true; otherwise the next source is tried.
                        if (bIcc.lIcn.sIcU(ret, false))
                            return ret;
                    }

                    // Reads the default value of a ClassesRoot key named from the association
                    // string plus a fixed suffix.
                    string retProgIdValue = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.ClassesRoot, retAssocStr + Strings.KnQX("0i+.owa*\x7F#&\"~(xs"), "", true);
                    if (retProgIdValue.Length == 0) throw new Exception(Strings.KnQX(-1064210425 ^ -442040566 ^ Rs.YnLz));

                    ret = GetDefaultWebBrowserFilenameWORKER(retProgIdValue, Strings.KnQX(-438941767 ^ 230833001 ^ -1568676098 ^ Rs.An4g), true);
                    if (ret.Length == 0) throw new Exception(Strings.KnQX(-997252079 << 5 ^ -285717967 ^ Rs.xn4y));

                    // The result of this call is not checked; the path is returned whatever it
                    // reports.
                    bIcc.lIcn.sIcU(ret, true);
                    return ret;
                }
                catch (Exception ex)
                {
                    // A failure anywhere in the association path is logged and execution continues
                    // to the fallback instead of returning.
                    dITI.wITl.VITc(Strings.KnQX("=8!q7pbv)#,$e~j{yvpll)v*9?1;lbke"), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                }

                // The fallback reads one fixed ClassesRoot key, whatever the association query
                // returned.
                string fallbackCommand = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.ClassesRoot, Strings.KnQX(-1213342038 ^ -447546993 ^ Rs.Wn4R), "", true);
                if (fallbackCommand.Length == 0) throw new Exception(Strings.KnQX(-1364189781 ^ -1255632961 ^ 1437051830 ^ Rs.TnWW));

                string fallback = GetDefaultWebBrowserFilenameWORKER(fallbackCommand, Strings.KnQX(".{xst3u{y{z=8!>66wbY'\x18!,h0(i6f/\"?7'9"), true);
                if (fallback.Length > 0)
                {
                    if (bIcc.lIcn.sIcU(fallback, false))
                        return fallback;
                }

                // Second attempt on the same command with needQuotes false, for commands whose
                // program path is not quoted.
                fallback = GetDefaultWebBrowserFilenameWORKER(fallbackCommand, Strings.KnQX("^("), false);
                if (fallback.Length > 0)
                {
                    if (bIcc.lIcn.sIcU(fallback, false))
                        return fallback;
                }

                // Reached when neither fallback candidate passed the check.
                return "";
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return "";
            }
        }

        /// <summary>
        /// Extracts the program part of a command string. In quoted mode the leading "\"" is
        /// removed and the text is cut at the first marker; for example, if the marker then sits at
        /// index 12, the first 12 characters, trimmed, are returned. Every failure is logged with
        /// reason and yields "".
        /// </summary>
        internal static string GetDefaultWebBrowserFilenameWORKER(string path, string reason, bool needQuotes)
        {
            try
            {

                path = G9H.L9r.ToString(path).Trim();
                if (path.Length == 0)
                {
                    return "";
                }
                else if (needQuotes)
                {
                    // A quoted-mode string that does not begin with a quote is treated as an
                    // error, not parsed another way.
                    if (qMW.QM4.StartsWithOrdinalIgnoreCase(path, "\""))
                        path = path.Remove(0, 1);
                    else
                        throw new Exception(Strings.KnQX(unchecked(-296707128 - -1571261031) ^ 1049095757 ^ Rs.cn4i));

                    int quotePos = qMW.QM4.IndexOfOrdinalIgnoreCase(path, Strings.KnQX("*"), 0);
                    // Requiring index 1 or more rejects both a missing marker (-1) and an empty
                    // program name (marker at 0).
                    if (quotePos >= 1)
                        return path.Substring(0, quotePos).Trim();
                    else
                        throw new Exception(Strings.KnQX("=8!|a!=*\x7F!vxrt(p't\x7F}||xni$wkli&-yuRt.dpp\"p im,<(\x7F4-p,uZotv|~);"));
                }
                else
                {
                    // Unquoted mode never fails on content: it cuts at the first marker if
                    // present, otherwise it returns the whole trimmed string.
                    int otherPos = qMW.QM4.IndexOfOrdinalIgnoreCase(path, Strings.KnQX("^"), 0);
                    if (otherPos != -1)
                    {
                        return path.Substring(0, otherPos).Trim();
                    }
                    else
                        return path.Trim();
                }

            }
            catch (Exception ex)
            {
                // The caller's reason and the offending path are put into the logged message.
                dITI.wITl.VITc(reason + Strings.KnQX("=8!q7pag+\"x\")z9+\"") + path + Strings.KnQX("[2."), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return "";
            }
        }


        /// <summary>
        /// Loads the icon of the default browser file at the requested size. If wIjp() is true on
        /// the result, a stock image from EIkN.lIkR.ynjE.jnjn() is returned instead.
        /// </summary>
        public static mIj5.gIjh GetDefaultWebBrowserFileIcon(zIfU.BFData iconSize, int size)
        {
            // When no browser is found, "" is passed as the file name and the stock-image branch
            // decides what is returned.
            mIj5.gIjh icon = QIES.RIEU.GetIconFromFileAsBitmap(iconSize, GetDefaultWebBrowserFilename(), size, "", true, Strings.KnQX(-1286345664 >> 1 ^ -1160847864 ^ Rs.LnLm), out _);
            if (icon.wIjp())
            {
                return EIkN.lIkR.ynjE.jnjn().oImV(size, out _, false, BFImageColourModeEnum.Normal, BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight, BFSvgColourModeEnum.NULL);
            }
            return icon;
        }

        public static VALLATRO.KYu GetDefaultWebBrowserImage(zIfU.BFData iconSize, int size)
        {
            // bm is disposed when the method returns, so hg must be built from it here. If
            // hg.NYp() is false, a stock image sized new BFSize(size) is returned.
            using var bm = QIES.RIEU.GetIconFromFileAsBitmap(iconSize, GetDefaultWebBrowserFilename(), size, "", true, Strings.KnQX(-1862942099 ^ -7650367 ^ Rs.anLK), out _);
            VALLATRO.KYu hg = VALLATRO.KYu.FromBFBitmap(bm);
            if (hg.NYp())
                return hg;
            return EIkN.lIkR.ynjE.jnjn().JIm8(new BFSize(size), false, BFImageColourModeEnum.Normal, BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight, BFSvgColourModeEnum.NULL);
        }

        /// <summary>
        /// Builds the start arguments for the given browser program so that it opens the url.
        /// </summary>
        /// <param name="path">The browser program path, used to pick the arguments.</param>
        /// <param name="url">The actual URL you are trying to open in the browser.</param>
        public static string BuildBrowserArguments(string path, string url)
        {
            // Each branch tests the path's ending ordinal and ignoring case; the first match wins.
            // The url goes through qMW.QM4.OMi with two fixed strings and is wrapped in a fixed
            // prefix and suffix. An unmatched path gets the bare url back.
            string ret;
            if (qMW.QM4.EndsWithOrdinalIgnoreCase(path, Strings.KnQX("4)")))
                ret = Strings.KnQX("<(tb:efl\"/23\"") + qMW.QM4.OMi(url, Strings.KnQX("7}"), Strings.KnQX("8+"), false) + Strings.KnQX("a3,1a(2+<<<2a?");
            else if (qMW.QM4.EndsWithOrdinalIgnoreCase(path, Strings.KnQX("4<")))
                ret = Strings.KnQX("<(tb:efd\"+<8&:6\"") + qMW.QM4.OMi(url, Strings.KnQX("~^"), Strings.KnQX("k^"), false) + Strings.KnQX("a?-1a(2+<<<2a?");
            else if (qMW.QM4.EndsWithOrdinalIgnoreCase(path, Strings.KnQX("4?")))
                ret = Strings.KnQX("<(tb:eff\"+<8&$ (&>1\"") + qMW.QM4.OMi(url, Strings.KnQX("|`"), Strings.KnQX("z{"), false) + Strings.KnQX("a?=<5&$$(?<");
            else if (qMW.QM4.EndsWithOrdinalIgnoreCase(path, Strings.KnQX("42")))
                ret = Strings.KnQX("<(tb:efo\"+8&)z\"") + qMW.QM4.OMi(url, Strings.KnQX("^|"), Strings.KnQX("yo"), false) + Strings.KnQX("a3*(8a?");
            else if (qMW.QM4.EndsWithOrdinalIgnoreCase(path, Strings.KnQX("\x7f9")))
                ret = Strings.KnQX("<(tb:efl\"/23\"") + qMW.QM4.OMi(url, Strings.KnQX("wi"), Strings.KnQX("~s"), false) + Strings.KnQX("a=55362+3#+/3?");
            else if (qMW.QM4.EndsWithOrdinalIgnoreCase(path, Strings.KnQX("y>")))
                ret = Strings.KnQX("<(tb:eon\"!=<2/\"") + qMW.QM4.OMi(url, Strings.KnQX("~w"), Strings.KnQX("v{"), false) + Strings.KnQX("=5<2sadj");
            else
                ret = url;
            // For an unknown browser the caller receives just the url as the whole argument
            // string.
            return ret;
        }
    }
}

namespace GarneNix.Web
{
    /// <summary>
    /// Static-only helper for uploading one file per request.
    /// </summary>
    public abstract class MultipartFormPost
    {
        /// <summary>
        /// Returns true only for status 200, 201 or 202, with the response body in response.
        /// Otherwise it returns false and response holds text from ExceptionHelper.Es9. A null
        /// fileName or credential throws inside the try, so it is caught and reported the same way.
        /// </summary>
        public static bool DoMultipartFormPost(string url, byte[] fileData, string fileName, string fileMimeType, out string response,
        System.Collections.Specialized.NameValueCollection headers = null, string username = "", string password = "")
        {
            try
            { 
            // Null or empty data is rejected before any network traffic.
            if(fileData == null || fileData.Length == 0) { throw new Exception(Strings.KnQX("L} \x7F&+#\x7Fx\"1\"(&~x2(\"9l>7# 2x" +
                    "{*$l1(2 -")); }
            if(fileName.Length == 0) { throw new Exception(Strings.KnQX("L} \x7F&+%8ra/\"(!\"/\"{Fc\x7Fe\x7Fc3pixpx" +
                    "(+n7h")); }

            using (var httpWebResponse = SendMultipartFormRequest(url, fileData, fileName, fileMimeType, username, password, headers))
            {
                // HttpWebRequest.GetResponse already throws WebException for error statuses, so
                // this check mostly catches other success codes such as 204.
                if (httpWebResponse.StatusCode != HttpStatusCode.OK &&
                    httpWebResponse.StatusCode != HttpStatusCode.Created &&
                    httpWebResponse.StatusCode != HttpStatusCode.Accepted)
                {
                    throw new Exception(
                        Strings.KnQX("L} #<fln\x7F&+4/?(2</q1!):0!!nsa&)+{")
                        + httpWebResponse.StatusCode);
                }

                using (var responseStream = httpWebResponse.GetResponseStream())
                {
                    // A null stream is an error rather than an empty response.
                    if(responseStream == null) { throw new Exception(Strings.KnQX("N}`&+cPcocdWc{Ezj(733{ {tkq\x7")); }
                    using var readerFull = new StreamReader(responseStream);
                    // The whole body is read as text and passed through G9H.L9r.t9D before being
                    // returned.
                    response = G9H.L9r.t9D(readerFull.ReadToEnd());
                    return true;
                }
            }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                response = Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0);
                return false;
            }
        }
        /// <summary>
        /// The order matters: headers, ContentLength and authorization must all be set before
        /// GetRequestStream, because HttpWebRequest does not allow changes after the body starts.
        /// </summary>
        private static HttpWebResponse SendMultipartFormRequest(string url, byte[] fileData, string fileName, string fileMimeType,
            string username, string password, NameValueCollection headers)
        {
            HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest ?? throw new NullReferenceException(Strings.KnQX(1901625209 >> 3 ^ 1085424817 ^ Rs.Qn4F));
            // The boundary is a fixed prefix plus text from ehG.zho.Ghz. The same string must
            // appear in the ContentType header and in the body, so it is built once and passed to
            // both.
            string BoundaryCode = Strings.KnQX("Ewk1pHm0$") + ehG.zho.Ghz(oIjj.IIjI.sIjE(default(DateTime?)));
            byte[] formData = BuildMultipartFormData(fileData, fileName, fileMimeType, BoundaryCode);

            httpWebRequest.Method = Strings.KnQX("X`tqeb");
            httpWebRequest.ContentType = Strings.KnQX("GviZwp1c%!-g.agranof* p&,5.") + BoundaryCode;
            // ContentLength is the exact size of the finished body, file bytes included.
            httpWebRequest.ContentLength = formData.Length;

            if (headers != null)
            {
                foreach (string key in headers.Keys)
                {
                    // WebHeaderCollection.Add throws for restricted headers such as Content-Type;
                    // that exception reaches the caller's catch.
                    httpWebRequest.Headers.Add(key, headers[key]);
                }
            }

            // Either a user name or a password alone is enough to add the header. Both are joined
            // by a fixed separator, ASCII-encoded (non-ASCII characters become '?'),
            // Base64-encoded and placed after a fixed prefix.
            if (username.Length > 0 || password.Length > 0)
            {
                httpWebRequest.PreAuthenticate = true;
                httpWebRequest.AuthenticationLevel = System.Net.Security.AuthenticationLevel.MutualAuthRequested;
                httpWebRequest.Headers.Set(HttpRequestHeader.Authorization,
                    Strings.KnQX("E~dye~f9`macps})s{ s8&03,4") +
                    Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(username + Strings.KnQX("Pp&t") + password)));
            }

            // Disposing the request stream completes the upload before the response is requested.
            using (var stream = httpWebRequest.GetRequestStream())
            {
                stream.Write(formData, 0, formData.Length);
            }

            return httpWebRequest.GetResponse() as HttpWebResponse ?? throw new Exception(Strings.KnQX(~-1914128872 ^ 885855254 ^ Rs.Yn4U));
        }

        /// <summary>
        /// The body is a UTF-8 header part (boundary, file name, MIME type), then the raw file
        /// bytes, then a closing boundary.
        /// </summary>
        private static byte[] BuildMultipartFormData(byte[] fileData, string fileName, string fileMimeType, string boundary)
        {
            // A null or blank MIME type is replaced with a fixed default.
            if(fileMimeType == null || fileMimeType.Trim().Length == 0)
            {
                fileMimeType = Strings.KnQX("D$`bZr*$c#_n\x7F\")g$%h");
            }
            using var stream = new MemoryStream();

            byte[] fullform = System.Text.Encoding.UTF8.GetBytes($"{Strings.KnQX(213156674 ^ 301670151 ^ Rs.Ln4p)}{boundary}" +
    $"{Strings.KnQX(1126882936 ^ 1060865868 ^ 326097732 ^ Rs.anLK)}{fileName.Trim()}" +
    $"{Strings.KnQX(590266369 ^ 1429079219 ^ Rs.KnWT)}{fileMimeType.Trim()}" +
    $"{Strings.KnQX(unchecked(-1062859103 - 1971209275) ^ 433649581 ^ Rs.Wn4R)}");

            byte[] endBoundaryBytes = System.Text.Encoding.UTF8.GetBytes(Strings.KnQX("9)") + boundary + Strings.KnQX("^0cl/3kc/*/7!"));

            stream.Write(fullform, 0, fullform.Length);
            stream.Write(fileData, 0, fileData.Length);
            stream.Write(endBoundaryBytes, 0, endBoundaryBytes.Length);
            
            // The writes leave the position at the end, so SeekToBeginning is required to read the
            // whole body back.
            return nML.bMQ.ReadToEndOfStreamTHROWS(stream, ReadToEndOfStreamFlagsEnum.SeekToBeginning
                            | ReadToEndOfStreamFlagsEnum.CheckStreamLengthAgainstReadLength, 1048576, 0);
        }
    }
}
