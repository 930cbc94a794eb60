using System.Collections.Specialized;
using System.Net;
using static ElvoRio.BFPublicEnums;

namespace ClientWeb
{
    /// <summary>Downloads a URL's text with the given request headers and timeout; throws on failure.</summary>
    public static partial class WebDownloader
    {
        public static string DownloadStringTHROWS(string url, Encoding encoding, BFProductID productID_ForReferrer, NameValueCollection headers, FS5.cSh timeout, BFWebClientCertificateModeEnum certificateMode)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            if (timeout != null && timeout.mSb() >= 0)
            {
                request.Timeout = (int)Math.Min(int.MaxValue, timeout.mSb());
                request.ReadWriteTimeout = request.Timeout;
            }
            if (headers != null)
            {
                foreach (string name in headers.AllKeys)
                {
                    request.Headers[name] = headers[name];
                }
            }
            if (certificateMode != BFWebClientCertificateModeEnum.Secure)
            {
                request.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding ?? Encoding.UTF8))
            {
                return reader.ReadToEnd().Trim();
            }
        }
    }
}
