/*
 * Tests the HTTP client and related network helpers against real sockets on the loopback address.
 * ServeOnce accepts one connection on an already started listener, reads the request line, skips
 * the headers and writes a fixed status, headers and UTF-8 body. It returns the request line
 * through its task, so each test can check both what the client received and what it asked for.
 * Other tests check that a relative address fails, that the process-wide certificate callback
 * refuses a self-signed certificate, and that an HTTP server stopped right after starting leaves
 * no listener thread running.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using BFWinFormsTools;
using ElvoRio.BFHttp;
using Xunit;

namespace GarneNix.Tests.Network
{
    public class HttpClientTests
    {
        /// <summary>
        /// Serves one request on 127.0.0.1 with the given status line and body, and gives back the
        /// request line the client sent.
        /// </summary>
        private static Task<string> ServeOnce(TcpListener listener, string status, string body)
        {
            return Task.Run(() =>
            {
                // AcceptTcpClient blocks the pool thread until the client connects; the caller has
                // already started the listener, so a connection made before this call is queued
                // rather than refused.
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    string requestLine = reader.ReadLine();
                    // Reads and discards header lines up to the empty line that ends them; a null
                    // from a closed stream also ends the loop.
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }
                    byte[] content = Encoding.UTF8.GetBytes(body);
                    // Content-Length tells the client where the body ends, and Connection: close
                    // tells it the connection will not be reused. The length is the UTF-8 byte
                    // count: "héllo" gives 6 bytes, not 5, because é takes two.
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(content, 0, content.Length);
                    stream.Flush();
                    return requestLine;
                }
            });
        }

        [Fact]
        public void GetString_ReadsTheBodyThatTheLoopbackServerSends()
        {
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint
            // below.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                // The body contains é, so the test also checks that the client decodes the body as
                // the UTF-8 the response header declares.
                Task<string> served = ServeOnce(listener, "200 OK", "h\u00e9llo");

                string text = BFHttpClient.GetStringTHROWS("http://127.0.0.1:" + port + "/status?x=1", setUserAgent: false, setProxyIfNeeded: false);

                Assert.Equal("h\u00e9llo", text);
                // Result waits for the server task; the request line shows the client sent only
                // the path and query, not the full address.
                Assert.Equal("GET /status?x=1 HTTP/1.1", served.Result);
            }
            finally
            {
                // Stopping the listener in finally frees the port even when an assertion fails,
                // and makes a ServeOnce still blocked in AcceptTcpClient throw instead of hanging.
                listener.Stop();
            }
        }

        [Fact]
        public void GetHttpResponse_GivesTheStatusOfAFailedRequestWithItsBody()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                Task<string> served = ServeOnce(listener, "404 Not Found", "missing");

                using (var client = new BFHttpClient())
                {
                    // The 404 comes back as a response object carrying the status and the body
                    // rather than as an exception.
                    BFHttpClient.BFHttpResponse response = client.GetHttpResponseTHROWS("http://127.0.0.1:" + port + "/nothing", System.Net.Http.HttpMethod.Get, setUserAgent: false, setProxyIfNeeded: false);

                    Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
                    Assert.Equal("missing", Encoding.UTF8.GetString(response.Data));
                }
                // Waiting here surfaces any exception from the server task inside this test.
                served.Wait();
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void GetString_ThrowsForAnAddressThatIsNotAbsolute()
        {
            // An address with no scheme or host cannot be requested; any exception type satisfies
            // the check.
            Assert.ThrowsAny<Exception>(() => BFHttpClient.GetStringTHROWS("/status", setUserAgent: false, setProxyIfNeeded: false));
        }

        /// <summary>A self-signed certificate for CN=127.0.0.1, valid from 2000 to 2199.</summary>
        private const string SelfSignedCertificate = "MIIBxjCCAS+gAwIBAgIUJeVFz1wPucqOqMx1P14toW03R38wDQYJKoZIhvcNAQELBQAwFDESMBAGA1UEAwwJMTI3LjAuMC4xMCAXDTAwMDEwMTAwMDAwMFoYDzIxOTkxMjMxMDAwMDAwWjAUMRIwEAYDVQQDDAkxMjcuMC4wLjEwgZ8wDQYJKoZIhvcNAQEBBQADgY0AMIGJAoGBAPkJ2UQObaIjisHZ05pZDg8Zh/+yjdaLahqexkt3KyEFSNX1bVXUpiogSLxqNDgsHBEH9a34M9+LDGFbfW71j8ZCUya6ZFFKNk5GBL26JcBVw+PiTkU/s+8uhO0HQIilBoPhmqhoxQDkLnULMbT7qkNPd0CLT0+trt1UuFjQaeMjAgMBAAGjEzARMA8GA1UdEwEB/wQFMAMBAf8wDQYJKoZIhvcNAQELBQADgYEArU2DY1z9KIoWYGpTT94U+6UIfSFK8hGPQhzv9wZNKYOfQRxweN6u3u1C3XQuMVWNCf0szEl4YXLNB8apWS6SsSFH7yGqNo+M+dJQcxhchcd67ekZKXSXHBIM8QYY46heXZFG+PTXrlSNVpgtQ18PNmKvsdAieqEktZa1EVdbTbo=";

        [Fact]
        public void ProcessWideCertificateCheck_RefusesASelfSignedCertificate()
        {
            // The callback is process-wide, so the previous one is saved here and restored in
            // finally, keeping this test from changing how other tests in the process validate
            // certificates.
            RemoteCertificateValidationCallback saved = ServicePointManager.ServerCertificateValidationCallback;
            // Clearing it first means the callback invoked below can only be the one the reflected
            // method installs.
            ServicePointManager.ServerCertificateValidationCallback = null;
            try
            {
                // The method is private and static, so it is reached through reflection and
                // invoked with no target and no arguments.
                typeof(BFWithoutNativeWindowsTools).GetMethod("AllowSelfSignedSslCertificatesUITHREADONLY", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                using (var certificate = new X509Certificate2(Convert.FromBase64String(SelfSignedCertificate)))
                using (var chain = new X509Chain())
                {
                    // Revocation checking is off so that the chain result depends only on the
                    // certificate itself, not on network access.
                    chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                    // The chain fails ordinary validation, so the callback's answer below cannot
                    // simply echo a valid chain.
                    Assert.False(chain.Build(certificate));

                    // The callback is called directly with RemoteCertificateChainErrors, the error
                    // a self-signed server certificate produces, and must answer false.
                    Assert.False(ServicePointManager.ServerCertificateValidationCallback(null, certificate, chain, SslPolicyErrors.RemoteCertificateChainErrors));
                }
            }
            finally
            {
                ServicePointManager.ServerCertificateValidationCallback = saved;
            }
        }

        [Fact]
        public void HttpServer_StoppedRightAfterStarting_EndsItsListenerThread()
        {
            // A minimal host has no thread manager; the program's start gives it one.
            zIfU.BFData host = zIfU.BFData.TIsX ?? zIfU.BFData.aIfv();
            // PIs5 is non-public, so it is invoked through reflection, and only when EIsh returns
            // null, leaving an existing value untouched.
            if (host.EIsh() == null)
                typeof(zIfU.BFData).GetMethod("PIs5", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(host, new object[] { new LI1q.HI1a() });
            // Both handlers do nothing, since the test concerns only starting and stopping.
            var server = new YI94.HttpServer2(host, 0, false, request => { }, (request, input) => { });

            server.StartIfNeeded();
            server.StopIfNeeded();

            // The listener thread is looked up by its name, and a result of 0 shows that
            // StopIfNeeded left it no longer running.
            Assert.Equal(0, host.EIsh().IsThreadRunning(true, server.GetListenerThreadName()));
        }
    }
}
