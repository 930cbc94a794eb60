/*
 * Checks OAuthHelper against OAuth 1.0 signing: the HMAC-SHA1 signature for a known request,
 * percent-encoding of reserved characters, and GenerateOAuthURL's output. The URL is checked for
 * parameter order, for keeping only the first value of a repeated name, for leaving out
 * oauth_token when the token is empty, and for placing the signature last.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using OAuth;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.Network
{
    public class OAuthHelperTests
    {
        [Fact]
        public void Signature_MatchesTheRfc5849Example()
        {
            // RFC 5849 section 1.2: the signed photo request and its HMAC-SHA1 signature.
            var parameters = new SortedDictionary<string, string>(System.StringComparer.Ordinal)
            {
                ["file"] = "vacation.jpg",
                ["oauth_consumer_key"] = "dpf43f3p2l4k3l03",
                ["oauth_nonce"] = "kllo9940pd9333jh",
                ["oauth_signature_method"] = "HMAC-SHA1",
                ["oauth_timestamp"] = "1191242096",
                ["oauth_token"] = "nnpp935s01sl7vtp",
                ["oauth_version"] = "1.0",
                ["size"] = "original",
            };

            string signature = OAuthHelper.GenerateOauthSignature10_HMACSHA1("http://photos.example.net/photos", HttpRequestMethodEnum.GET, "kd94hf93k423kf44", "pfkkdhi9sl3r4s00", parameters);

            // The expected value is 28 base64 characters, the encoding of a 20-byte HMAC-SHA1
            // digest.
            Assert.Equal("tR3+Ty81lMeYAr/Fid0kMTYa/WM=", signature);
        }

        [Fact]
        public void URLEncode_EscapesOnceWithUpperHex_AndSpacesAsPlus()
        {
            // Space becomes +, while /, =, : and the quote become %2F, %3D, %3A and %22 in
            // upper-case hex, each escaped only once.
            Assert.Equal("a+b%2Fc%3D%3A%22", OAuthHelper.URLEncode("a b/c=:\""));
            // A null input gives an empty string rather than throwing.
            Assert.Equal("", OAuthHelper.URLEncode(null!));
        }

        [Fact]
        public void GenerateOAuthURL_KeepsFirstValueOfAName_AndAppendsTheSignatureLast()
        {
            // The token and its secret are empty, which is why no oauth_token parameter may appear
            // in the URL.
            var helper = new OAuthHelper("key", "secret", "", "");
            helper.AddParameters(new NameValueCollection { { "q", "first" } });
            // The same name is added a second time; only the value added first may reach the URL.
            helper.AddParameter("q", "second");

            string url = helper.GenerateOAuthURL("https://localhost/api", HttpRequestMethodEnum.POST);

            // The nonce differs on every call, so only the fixed text before it is compared.
            Assert.StartsWith("https://localhost/api?oauth_consumer_key=key&oauth_nonce=", url);
            // q sorts after every oauth_ name, and the signature is appended after all the sorted
            // parameters.
            Assert.Contains("&oauth_version=1.0&q=first&oauth_signature=", url);
            Assert.DoesNotContain("second", url);
            Assert.DoesNotContain("oauth_token", url);
        }
    }
}
