// Working replacement for DevDefined.OAuth's consumer part: the session that gets request and access tokens
// from the service and signs requests, by the wire contract in the project's JOBS.md. Only what OAuthHelper
// calls.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using DevDefined.OAuth.Framework;

namespace DevDefined.OAuth.Consumer
{
    public class OAuthConsumerContext
    {
        public string ConsumerKey { get; set; }
        public string ConsumerSecret { get; set; }
        public string SignatureMethod { get; set; }
        public bool UseHeaderForOAuthParameters { get; set; }
    }

    public interface IOAuthSession
    {
        OAuthConsumerContext ConsumerContext { get; }
        IToken AccessToken { get; set; }
        IToken GetRequestToken();
        IToken ExchangeRequestTokenForAccessToken(IToken requestToken, string verificationCode);
        string GetUserAuthorizationUrlForToken(IToken token);
        string GetUserAuthorizationUrlForToken(IToken token, string callbackUrl);
        ConsumerRequest Request();
    }

    public class OAuthSession : IOAuthSession
    {
        private readonly string m_requestTokenUrl;
        private readonly string m_userAuthorizeUrl;
        private readonly string m_accessTokenUrl;

        public OAuthSession(OAuthConsumerContext consumerContext, string requestTokenUrl, string userAuthorizeUrl, string accessTokenUrl)
        {
            ConsumerContext = consumerContext;
            m_requestTokenUrl = requestTokenUrl;
            m_userAuthorizeUrl = userAuthorizeUrl;
            m_accessTokenUrl = accessTokenUrl;
        }

        public OAuthConsumerContext ConsumerContext { get; private set; }
        public IToken AccessToken { get; set; }

        public ConsumerRequest Request()
        {
            return new ConsumerRequest(this);
        }

        /// <summary>
        /// Signed with the consumer alone, oauth_callback=oob. A refusal throws WebException.
        /// </summary>
        public IToken GetRequestToken()
        {
            var request = Request().Get().ForUrl(m_requestTokenUrl);
            request.Context.AuthorizationParameters["oauth_callback"] = "oob";
            return request.SignWithToken(null).ReadToken();
        }

        /// <summary>
        /// Signed with the request token and its verifier. A refusal throws WebException.
        /// </summary>
        public IToken ExchangeRequestTokenForAccessToken(IToken requestToken, string verificationCode)
        {
            var request = Request().Get().ForUrl(m_accessTokenUrl);
            request.Context.AuthorizationParameters["oauth_verifier"] = verificationCode;
            return request.SignWithToken(requestToken).ReadToken();
        }

        public string GetUserAuthorizationUrlForToken(IToken token)
        {
            return m_userAuthorizeUrl + "?oauth_token=" + UriUtility.UrlEncode(token.Token);
        }

        /// <summary>
        /// The callback is appended as given: callers pass it already encoded.
        /// </summary>
        public string GetUserAuthorizationUrlForToken(IToken token, string callbackUrl)
        {
            return GetUserAuthorizationUrlForToken(token) + "&oauth_callback=" + callbackUrl;
        }
    }

    /// <summary>
    /// A request being built and signed for the session's consumer.
    /// </summary>
    public class ConsumerRequest
    {
        private readonly OAuthSession m_session;

        public ConsumerRequest(OAuthSession session)
        {
            m_session = session;
        }

        public OAuthContext Context { get; } = new OAuthContext();

        public ConsumerRequest Get()
        {
            Context.RequestMethod = "GET";
            return this;
        }

        public ConsumerRequest Post()
        {
            Context.RequestMethod = "POST";
            return this;
        }

        public ConsumerRequest ForUrl(string url)
        {
            Context.RawUri = new Uri(url);
            return this;
        }

        /// <summary>
        /// Signs with the session's access token.
        /// </summary>
        public ConsumerRequest SignWithToken()
        {
            return SignWithToken(m_session.AccessToken);
        }

        /// <summary>
        /// Adds the OAuth parameters and the HMAC-SHA1 signature; a null or empty token signs with the
        /// consumer alone. The token's ConsumerKey is not used.
        /// </summary>
        public ConsumerRequest SignWithToken(IToken token)
        {
            OAuthConsumerContext consumer = m_session.ConsumerContext;
            var parameters = Context.AuthorizationParameters;
            parameters["oauth_consumer_key"] = consumer.ConsumerKey;
            parameters["oauth_nonce"] = Guid.NewGuid().ToString("N");
            parameters["oauth_signature_method"] = consumer.SignatureMethod;
            parameters["oauth_timestamp"] = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString(CultureInfo.InvariantCulture);
            parameters["oauth_version"] = "1.0";
            bool withToken = token != null && !string.IsNullOrEmpty(token.Token);
            if (withToken)
                parameters["oauth_token"] = token.Token;
            parameters["oauth_signature"] = Context.GenerateSignature(consumer.ConsumerSecret, withToken ? token.TokenSecret : string.Empty);
            return this;
        }

        /// <summary>
        /// Sends the signed request and reads the form-encoded token of the reply.
        /// </summary>
        internal IToken ReadToken()
        {
            bool useHeader = m_session.ConsumerContext.UseHeaderForOAuthParameters;
            var request = (HttpWebRequest)WebRequest.Create(useHeader ? Context.RawUri : Context.GenerateUri());
            request.Method = Context.RequestMethod;
            if (useHeader)
                request.Headers[HttpRequestHeader.Authorization] = Context.GenerateOAuthParametersForHeader();
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                var reply = UriUtility.ParseQuery(reader.ReadToEnd()).ToDictionary(p => p.Key, p => p.Value);
                return new TokenBase
                {
                    Token = reply["oauth_token"],
                    TokenSecret = reply["oauth_token_secret"],
                    ConsumerKey = m_session.ConsumerContext.ConsumerKey
                };
            }
        }
    }
}
