// Stand-in for the provider's OAuth 1.0a service (a sign-in service that cannot be had here): it issues
// consumer keys, request tokens, verifiers and access tokens, kept in memory, and checks signed calls by
// the wire contract in the project's JOBS.md. The grant is given at once, with no sign-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using DevDefined.OAuth.Framework;

namespace OAuthServer
{
    public class OAuthService
    {
        private class IssuedToken
        {
            public string Secret;
            public string ConsumerKey;
            public string Verifier;
        }

        private readonly HttpListener m_listener = new HttpListener();
        private readonly Dictionary<string, string> m_consumers = new Dictionary<string, string>();
        private readonly Dictionary<string, IssuedToken> m_requestTokens = new Dictionary<string, IssuedToken>();
        private readonly Dictionary<string, IssuedToken> m_accessTokens = new Dictionary<string, IssuedToken>();

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://localhost:8790/";
            new OAuthService().Start(prefix);
            Console.WriteLine("Listening on " + prefix + "; Ctrl+C stops.");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// Listens on the prefix and answers on a background thread until Stop.
        /// </summary>
        public void Start(string prefix)
        {
            m_listener.Prefixes.Add(prefix);
            m_listener.Start();
            new System.Threading.Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            m_listener.Close();
        }

        private void Serve()
        {
            while (m_listener.IsListening)
            {
                try
                {
                    HttpListenerContext context = m_listener.GetContext();
                    lock (m_consumers)
                    {
                        Answer(context.Request, context.Response);
                    }
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // Stop closed the listener, or Mono answered the request itself (such as 411) and
                    // disposed the response.
                }
            }
        }

        private void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            var query = UriUtility.ParseQuery(request.Url.Query).ToDictionary(p => p.Key, p => p.Value);
            switch (request.Url.AbsolutePath)
            {
                case "/oauth/v1/create_consumer":
                    string appToken;
                    if (!query.TryGetValue("appToken", out appToken) || appToken.Length == 0)
                    {
                        response.StatusCode = 400;
                        return;
                    }
                    string consumerKey = NewValue();
                    m_consumers[consumerKey] = NewValue();
                    Reply(response, "oauth_token_secret=" + m_consumers[consumerKey] + "&oauth_token=" + consumerKey);
                    return;
                case "/AuthMgr/Authorize":
                    IssuedToken requestToken;
                    string token = query.ContainsKey("oauth_token") ? query["oauth_token"] : string.Empty;
                    if (!m_requestTokens.TryGetValue(token, out requestToken))
                    {
                        response.StatusCode = 400;
                        return;
                    }
                    requestToken.Verifier = NewValue();
                    string callback;
                    if (query.TryGetValue("oauth_callback", out callback) && callback != "oob")
                    {
                        Uri target;
                        string location = Uri.TryCreate(request.Url, callback, out target) ? target.AbsoluteUri : callback;
                        response.Redirect(location + (location.Contains("?") ? "&" : "?") + "oauth_token="
                            + UriUtility.UrlEncode(token) + "&oauth_verifier=" + requestToken.Verifier);
                        return;
                    }
                    response.ContentType = "text/html";
                    Reply(response, "<html><body>Access granted. Your verifier code: <b>" + requestToken.Verifier + "</b></body></html>");
                    return;
            }
            var signed = new OAuthContext { RequestMethod = request.HttpMethod, RawUri = request.Url };
            ReadHeaderParameters(request, signed.AuthorizationParameters);
            IDictionary<string, string> parameters = signed.AuthorizationParameters.Count > 0 ? signed.AuthorizationParameters : query;
            string signedToken = parameters.ContainsKey("oauth_token") ? parameters["oauth_token"] : null;
            switch (request.Url.AbsolutePath)
            {
                case "/oauth/v1/get_request_token":
                    if (signedToken == null && IsSigned(signed, parameters, null))
                    {
                        ReplyToken(response, m_requestTokens, parameters["oauth_consumer_key"]);
                        return;
                    }
                    break;
                case "/oauth/v1/get_access_token":
                    IssuedToken granted;
                    string verifier;
                    if (signedToken != null && m_requestTokens.TryGetValue(signedToken, out granted)
                        && parameters.TryGetValue("oauth_verifier", out verifier) && verifier == granted.Verifier
                        && IsSigned(signed, parameters, granted))
                    {
                        m_requestTokens.Remove(signedToken);
                        ReplyToken(response, m_accessTokens, granted.ConsumerKey);
                        return;
                    }
                    break;
                default:
                    IssuedToken access;
                    if (signedToken != null && m_accessTokens.TryGetValue(signedToken, out access) && IsSigned(signed, parameters, access))
                    {
                        Reply(response, "Signed by consumer " + access.ConsumerKey + " with token " + signedToken);
                        return;
                    }
                    break;
            }
            response.StatusCode = 401;
        }

        /// <summary>
        /// The OAuth parameters of the Authorization header, when there is one.
        /// </summary>
        private static void ReadHeaderParameters(HttpListenerRequest request, IDictionary<string, string> parameters)
        {
            string header = request.Headers["Authorization"];
            if (header == null || !header.StartsWith("OAuth "))
                return;
            foreach (string[] pair in header.Substring(6).Split(',').Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2))
                parameters[pair[0].Trim()] = Uri.UnescapeDataString(pair[1].Trim().Trim('"'));
        }

        /// <summary>
        /// A known consumer, the token's own consumer where a token signs, and a valid HMAC-SHA1 signature.
        /// </summary>
        private bool IsSigned(OAuthContext signed, IDictionary<string, string> parameters, IssuedToken token)
        {
            string consumerKey, consumerSecret, signature;
            if (!parameters.TryGetValue("oauth_consumer_key", out consumerKey) || !m_consumers.TryGetValue(consumerKey, out consumerSecret)
                || (token != null && token.ConsumerKey != consumerKey) || !parameters.TryGetValue("oauth_signature", out signature))
                return false;
            return signed.GenerateSignature(consumerSecret, token == null ? string.Empty : token.Secret) == signature;
        }

        private static void ReplyToken(HttpListenerResponse response, Dictionary<string, IssuedToken> store, string consumerKey)
        {
            string token = NewValue();
            store[token] = new IssuedToken { Secret = NewValue(), ConsumerKey = consumerKey };
            Reply(response, "oauth_token=" + token + "&oauth_token_secret=" + store[token].Secret);
        }

        private static void Reply(HttpListenerResponse response, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        private static string NewValue()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
