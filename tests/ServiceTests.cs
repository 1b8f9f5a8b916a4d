/*
 * Runs the OAuth helper's network jobs end to end against a local OAuthService. Each test instance
 * starts the service on a free loopback port, selects QA, clears the saved credentials and points
 * QA's request-token, authorize, access-token and dynamic-key urls and host domain at the service;
 * Dispose puts the saved values back. The tests chain the real flow: a dynamic consumer key, a
 * request token, a verifier from Grant, an access token, and then signed requests whose responses
 * must contain the token.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using DevDefined.OAuth.Consumer;
using DevDefined.OAuth.Framework;
using OAuthServer;
using Xunit;

namespace OAuthHelper.Tests
{
    /// <summary>
    /// The jobs that talk to the OAuth service, against the stand-in service on a free localhost port.
    /// </summary>
    public class ServiceTests : IDisposable
    {
        private readonly OAuthService m_service = new OAuthService();
        private readonly OAuthLib m_lib = new OAuthLib();
        private readonly string m_baseUrl;
        /// <summary>
        /// Holds QA's five values in the order SetUrls takes them, so Dispose can restore them.
        /// </summary>
        private readonly string[] m_savedUrls;

        public ServiceTests()
        {
            // Binding to port 0 lets the system pick a free port; the probe is stopped before the
            // service takes that port, so runs do not clash over a fixed port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string host = "localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            m_baseUrl = "http://" + host + "/";
            m_service.Start(m_baseUrl);

            // QA is selected first because OAuthSettings.Settings returns a separate object per
            // environment, and the saved and overwritten values must be QA's.
            OAuthSettings.SetEnvironment(OAuthEnvironment.QA);
            IOAuthSettings settings = OAuthSettings.Settings;
            m_savedUrls = new[] { settings.URL_REQUEST_TOKEN, settings.URL_AUTHORIZE_REQUEST, settings.URL_ACCESS_TOKEN, settings.URL_DYNAMIC_KEY, settings.IPP_HOST_DOMAIN };
            // Clears stored credentials so each test starts without a consumer key or access
            // token.
            m_lib.DisposeOAuthSettings();
            SetUrls(m_baseUrl + "oauth/v1/get_request_token", m_baseUrl + "AuthMgr/Authorize", m_baseUrl + "oauth/v1/get_access_token",
                m_baseUrl + "oauth/v1/create_consumer?appToken=", host);
        }

        public void Dispose()
        {
            // Urls are restored while QA is still selected; switching to Production first would
            // write QA's saved values into Production's settings.
            SetUrls(m_savedUrls);
            m_lib.DisposeOAuthSettings();
            OAuthSettings.SetEnvironment(OAuthEnvironment.Production);
            m_service.Stop();
        }

        [Fact]
        public void DynamicConsumerKeyIsSetOnlyWhenIssued()
        {
            IOAuthSettings settings = OAuthSettings.Settings;
            OAuthUtils.GetDynamicConsumerKeyAndSecret("app");
            string key = settings.CONSUMER_KEY;
            // A nonempty key shows the service issued one, and the request-token call then shows
            // the key is usable.
            Assert.NotEmpty(key);
            IToken requestToken;
            OAuthUtils.GetRequestToken(out requestToken);

            // An empty app token must not throw; the final assertion also shows that this call
            // left the key alone.
            OAuthUtils.GetDynamicConsumerKeyAndSecret("");
            // Renaming the query parameter means the service receives no appToken, so it rejects
            // the request.
            settings.URL_DYNAMIC_KEY = m_baseUrl + "oauth/v1/create_consumer?other=";
            Assert.Throws<WebException>(() => OAuthUtils.GetDynamicConsumerKeyAndSecret("app"));
            Assert.Equal(key, settings.CONSUMER_KEY);
        }

        [Fact]
        public void VerifierFromTheGrantIsExchangedForAnAccessToken()
        {
            OAuthUtils.GetDynamicConsumerKeyAndSecret("app");
            IToken requestToken;
            IOAuthSession session = OAuthUtils.GetRequestToken(out requestToken);
            // An empty verifier fails with exactly the base Exception type and this message, while
            // a wrong verifier fails as a WebException.
            var error = Assert.Throws<Exception>(() => OAuthUtils.GetAccessToken(session, requestToken, ""));
            Assert.Equal("Missing or invalid Verifier Code", error.Message);
            string verifier = Grant(session, requestToken);
            Assert.Throws<WebException>(() => OAuthUtils.GetAccessToken(session, requestToken, verifier + "x"));

            IToken accessToken = OAuthUtils.GetAccessToken(session, requestToken, verifier);
            // The access token signs a GET to the dbid url through query parameters, and the reply
            // is expected to contain that token.
            string url = OAuthUtils.GenerateOAuthUriWithQueryParams(accessToken, Dbid());
            Assert.Contains(accessToken.Token, Send("GET", url, null));
        }

        [Fact]
        public void StoredAccessTokenReturnsAtOnce()
        {
            // With an access token already stored, GetAccessToken returns true without fetching a
            // consumer key, which stays empty from the constructor's clearing.
            OAuthSettings.Settings.ACCESS_TOKEN = "stored";
            Assert.True(m_lib.GetAccessToken("app"));
            Assert.Equal("", OAuthSettings.Settings.CONSUMER_KEY);
        }

        [Fact]
        public void SignedPostAndGetAreAcceptedForTheirMethodOnly()
        {
            OAuthUtils.GetDynamicConsumerKeyAndSecret("app");
            IToken requestToken;
            IOAuthSession session = OAuthUtils.GetRequestToken(out requestToken);
            IToken accessToken = OAuthUtils.GetAccessToken(session, requestToken, Grant(session, requestToken));
            OAuthSettings.Settings.ACCESS_TOKEN = accessToken.Token;
            OAuthSettings.Settings.ACCESS_TOKEN_SECRET = accessToken.TokenSecret;
            // The query holds a percent-encoded space and plus sign, so the signature must hold up
            // with encoded characters.
            string url = Dbid() + "?name=a%20b%2Bc";

            string header = m_lib.GetOAuthHeader(url);
            Assert.Contains(accessToken.Token, Send("POST", url, header));
            // The same header fails on GET, since the HTTP method is part of what an OAuth
            // signature covers.
            Assert.Throws<WebException>(() => Send("GET", url, header));
            Assert.Contains(accessToken.Token, Send("GET", m_lib.GetOAuthUriWithQueryParams(url), null));
        }

        /// <summary>
        /// Plays the grant window: opens the authorization url with OAuthLib's callback and reads the
        /// verifier from the redirect.
        /// </summary>
        private static string Grant(IOAuthSession session, IToken requestToken)
        {
            var request = (HttpWebRequest)WebRequest.Create(session.GetUserAuthorizationUrlForToken(requestToken, UriUtility.UrlEncode("callback_oauth_verifier")));
            // Redirects are not followed, so the Location header carrying the verifier can be read
            // from this response.
            request.AllowAutoRedirect = false;
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                var location = new Uri(response.Headers["Location"]);
                Assert.Equal("/AuthMgr/callback_oauth_verifier", location.AbsolutePath);
                return System.Web.HttpUtility.ParseQueryString(location.Query)["oauth_verifier"];
            }
        }

        private static string Dbid()
        {
            // The unsecure host yields an http url under /db/42 on the configured host domain, so
            // it reaches the local http service.
            return ((WorkplaceHost)OAuthUtils.GetUnsecurePlatformHost()).MakeDbidUrl("42").AbsoluteUri;
        }

        private static string Send(string method, string url, string authorization)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            // A POST here carries no body, so an explicit zero content length is sent.
            if (method == "POST")
                request.ContentLength = 0;
            if (authorization != null)
                request.Headers[HttpRequestHeader.Authorization] = authorization;
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Takes values in the order of m_savedUrls: request token, authorize, access token,
        /// dynamic key, host domain; fewer than five throws IndexOutOfRangeException.
        /// </summary>
        private static void SetUrls(params string[] values)
        {
            IOAuthSettings settings = OAuthSettings.Settings;
            settings.URL_REQUEST_TOKEN = values[0];
            settings.URL_AUTHORIZE_REQUEST = values[1];
            settings.URL_ACCESS_TOKEN = values[2];
            settings.URL_DYNAMIC_KEY = values[3];
            settings.IPP_HOST_DOMAIN = values[4];
        }
    }
}
