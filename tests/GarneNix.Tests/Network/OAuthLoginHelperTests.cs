/*
 * Tests OAuthLoginHelper.GetValidAccessToken with refresh-token and expiry settings made by
 * Setting. When the stored expiry has passed, the helper posts the refresh token, the client
 * secret and the application id to a token address that ServeOnce answers once on 127.0.0.1. It
 * then returns the new access token, passes it to the callback, and stores the new refresh token
 * and an expiry in ticks. When the expiry lies ahead, the stored access token comes back and no
 * request is made.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using CalroRelHelperLib.CalroRel.Support;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.Network
{
    // The OAuth sign-in's token refresh: the sign-in service is a plain stand-in on 127.0.0.1 that
    // answers one POST with a token response. The response's names are hidden strings in the
    // program, so the stand-in answers with the same placeholders the program asks for.
    public class OAuthLoginHelperTests
    {
        /// <summary>
        /// Each key name is computed at run time by the same call the program uses, so the JSON
        /// reply carries the names the helper reads.
        /// </summary>
        private static readonly string AccessTokenName = InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -1650415761 ^ BnLs.inLf.pn4Q.cnWU);
        private static readonly string RefreshTokenName = InH5.AnHh.KnQX(181262066 >> 3 ^ 1495480366 ^ BnLs.inLf.pn4Q.An4B);
        private static readonly string ExpiresInName = InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 344424274 ^ BnLs.inLf.pn4Q.Nn4J);

        private static DIml.FIyz Setting(string name, string value)
        {
            // Each setting sits under GarneNixTests\OAuth with the given name and no encryption;
            // its starting value is applied through CIZK before the setting is returned.
            var setting = new DIml.FIyz(BFSettingModeEnum.Registry_LoadSaveCached, null, @"GarneNixTests\OAuth", name, "", "", BFSettingEncryptionModeEnum.NotEncrypted, BFOSVersionEnum.NULL, BFSettingCacheModeEnum.NoCaching);
            setting.CIZK(value);
            return setting;
        }

        private static OAuthLoginHelper Helper(ValtaRel.ThemedForm host, Action<string> onAccessToken)
        {
            // The login address must start with the (hidden) prefix the helper checks for.
            string loginUrl = InH5.AnHh.KnQX(746894496 ^ 1784599465 ^ BnLs.inLf.pn4Q.Yn4U) + "/login";
            // The access-token callback passes each token on to onAccessToken and reports true.
            return new OAuthLoginHelper(host, "app-1", loginUrl, "", token => { onAccessToken(token); return true; }, "Sign in", "http://127.0.0.1/redirect");
        }

        // Serves one request on the listener and gives back its body.
        private static Task<string> ServeOnce(TcpListener listener, string json)
        {
            return Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    int length = 0;
                    string line;
                    // Headers are read up to the blank line; only Content-Length is kept, so the
                    // body can be read to its exact size.
                    while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                    {
                        if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                        {
                            // 15 is the length of "Content-Length:", so the substring is the
                            // number after the colon.
                            length = int.Parse(line.Substring(15).Trim());
                        }
                    }
                    char[] body = new char[length];
                    int read = 0;
                    // Read may return fewer characters than asked, so the loop continues until the
                    // whole body is in; with the ASCII reader each byte gives one character, so
                    // the header's byte count is also the character count.
                    while (read < length)
                    {
                        read += reader.Read(body, read, length - read);
                    }
                    byte[] content = Encoding.UTF8.GetBytes(json);
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(content, 0, content.Length);
                    stream.Flush();
                    return new string(body);
                }
            });
        }

        [Fact]
        public void GetValidAccessToken_ExpiredToken_PostsTheRefreshToken_AndStoresTheNewTokensAndExpiryTicks()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The helper is built around a host form, which is disposed only after the listener
            // has been stopped.
            using (var host = new ValtaRel.ThemedForm(zIfU.BFData.TIsX ?? zIfU.BFData.aIfv(), "OAuthHost", false))
            {
                try
                {
                    int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                    // expires-in is 3600 seconds, which the stored expiry is checked against
                    // below.
                    Task<string> served = ServeOnce(listener, "{\"" + AccessTokenName + "\":\"access-2\",\"" + RefreshTokenName + "\":\"refresh-2\",\"" + ExpiresInName + "\":3600}");
                    string handedOn = null;
                    DIml.FIyz refresh = Setting("refresh", "refresh-1");
                    // An expiry of 0 ticks lies in the past, which makes the helper refresh.
                    DIml.FIyz expiry = Setting("expiry", "0");

                    // The expected expiry is now plus 3600 seconds in ticks; reading the clock
                    // before and after the call lets the stored value be checked without knowing
                    // when exactly the helper read it.
                    long before = DateTime.UtcNow.AddSeconds(3600).Ticks;
                    string token = Helper(host, t => handedOn = t).GetValidAccessToken("http://127.0.0.1:" + port + "/token", "secret-1", "access-1", refresh, expiry);
                    long after = DateTime.UtcNow.AddSeconds(3600).Ticks;

                    Assert.Equal("access-2", token);
                    Assert.Equal("access-2", handedOn);
                    Assert.Equal("refresh-2", refresh.GetValue());
                    long ticks = long.Parse(expiry.GetValue());
                    Assert.InRange(ticks, before, after);
                    // The posted body must carry the old refresh token, the secret passed to the
                    // call and the application id given to the helper.
                    string body = served.Result;
                    Assert.Contains("refresh-1", body);
                    Assert.Contains("secret-1", body);
                    Assert.Contains("app-1", body);
                }
                finally
                {
                    listener.Stop();
                }
            }
        }

        [Fact]
        public void GetValidAccessToken_TokenNotYetExpired_IsReusedWithoutARequest()
        {
            using (var host = new ValtaRel.ThemedForm(zIfU.BFData.TIsX ?? zIfU.BFData.aIfv(), "OAuthHost", false))
            {
                DIml.FIyz refresh = Setting("refresh", "refresh-1");
                // An expiry one hour ahead is still valid, so the helper must return the stored
                // access token without refreshing.
                DIml.FIyz expiry = Setting("expiry", DateTime.UtcNow.AddHours(1).Ticks.ToString());

                // Nothing listens on port 1, so any request would fail and give "".
                string token = Helper(host, t => { }).GetValidAccessToken("http://127.0.0.1:1/token", "secret-1", "access-1", refresh, expiry);

                Assert.Equal("access-1", token);
                // The refresh setting still holds its old value, so nothing was stored from a
                // refresh.
                Assert.Equal("refresh-1", refresh.GetValue());
            }
        }
    }
}
