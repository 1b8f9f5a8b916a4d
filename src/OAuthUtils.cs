/*
 * Static helpers for each OAuth 1.0a step against the endpoints of the active OAuthSettings
 * environment. Every session comes from CreateSession, which reads the consumer key, secret and
 * three endpoint URLs at call time. The usual order is GetDynamicConsumerKeyAndSecret (when no
 * consumer key is stored), GetRequestToken, user authorization, then GetAccessToken with the same
 * session. The Generate methods build a fresh session around an existing access token to sign one
 * request. The remaining accessors hand out URL and host objects that also read the active
 * settings.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using Intuit.Platform.Client.Core;
using DevDefined.OAuth.Consumer;
using DevDefined.OAuth.Framework;
using Intuit.Platform.Client.OAuth;

namespace OAuthHelper
{
    /// <summary>
    /// Implementation of OAuth for QuickBooks partner apps.
    /// This class provides methods for each of the steps in the QuickBooks Oauth protocol, 
    /// as well as helper methods that orchestrate the process. 
    /// </summary>
    public class OAuthUtils
    {
        #region Public api

        /// <summary>
        /// Retrieve consumer key & secret for the given parent consumer key.
        /// </summary>
        /// <param name="parentConsumerKey"></param>
        public static void GetDynamicConsumerKeyAndSecret(string parentConsumerKey)
        {
            // no-op if no parent app key
            if (string.IsNullOrEmpty( parentConsumerKey ))
                return;

            try
            {
                //create the get message

                string url = OAuthSettings.Settings.URL_DYNAMIC_KEY + parentConsumerKey;

                // The parent key is appended to URL_DYNAMIC_KEY as is, with no encoding, so the
                // setting must end where the key belongs.
                HttpWebRequest dynamicConsumerKeyAndSecretRequest = (HttpWebRequest)WebRequest.Create(url);
                dynamicConsumerKeyAndSecretRequest.Method = "GET";
                dynamicConsumerKeyAndSecretRequest.ContentType = "application/xml";

                // GetResponse throws WebException for a failed request or an error status, so the
                // settings stay unchanged in that case.
                using (HttpWebResponse response = (HttpWebResponse)dynamicConsumerKeyAndSecretRequest.GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (StreamReader rdr = new StreamReader(stream))
                {
                    string data = rdr.ReadToEnd();
                    string consumerSecret, consumerKey;
                    // The out parameters come secret first, then key.
                    GetConsumerKeyAndSecret(data, out consumerSecret, out consumerKey);

                    // Set in memory only; they persist only when a later Save runs, such as
                    // SaveSettings or a successful grant.
                    OAuthSettings.Settings.CONSUMER_KEY = consumerKey;
                    OAuthSettings.Settings.CONSUMER_SECRET = consumerSecret;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The caller must keep the returned session, because the exchange has to use it together
        /// with this request token.
        /// </summary>
        public static IOAuthSession GetRequestToken(out IToken requestToken)
        {
            IOAuthSession session = CreateSession();
            requestToken = session.GetRequestToken();
            return session;
        }

        /// <summary>
        /// A null or empty verifier throws before any call to the server.
        /// </summary>
        public static IToken GetAccessToken(IOAuthSession session, IToken requestToken, string verifierCode)
        {
            if (!String.IsNullOrEmpty(verifierCode))
            {
                return session.ExchangeRequestTokenForAccessToken(requestToken, verifierCode);
            }
            else
            {
                throw new Exception("Missing or invalid Verifier Code");
            }
        }

        public static void OpenGrantPageWithDefaultBrowser(IOAuthSession session, IToken requestToken)
        {
            // Opens the URL through the shell and returns at once; no verifier is captured here.
            Process.Start(session.GetUserAuthorizationUrlForToken(requestToken));
        }

        /// <summary>
        /// The signature covers POST and this exact url, so the header is valid only for a POST to
        /// that url.
        /// </summary>
        public static string GenerateOAuthAuthorizationHeader(IToken accessToken, string url)
        {
            // A new session per call means it signs with the consumer key and secret stored at
            // this moment.
            IOAuthSession session = CreateSession();
            session.AccessToken = new TokenBase()
            {
                Token = accessToken.Token, 
                ConsumerKey = accessToken.ConsumerKey,
                TokenSecret = accessToken.TokenSecret
            };
            // Puts the OAuth parameters in the header form returned below instead of the URL.
            session.ConsumerContext.UseHeaderForOAuthParameters = true;
            return session.Request().Post().ForUrl(url).SignWithToken().Context.GenerateOAuthParametersForHeader();
        }

        public static string GenerateOAuthUriWithQueryParams(IToken accessToken, string url)
        {
            IOAuthSession session = CreateSession();
            session.AccessToken = new TokenBase()
            {
                Token = accessToken.Token, 
                ConsumerKey = accessToken.ConsumerKey,
                TokenSecret = accessToken.TokenSecret
            };           
            // Leaves UseHeaderForOAuthParameters unchanged and signs a GET, returning the full URI
            // with its query string.
            return session.Request().Get().ForUrl(url).SignWithToken().Context.GenerateUri().AbsoluteUri;          
        }

        public static void SaveSettings()
        {
            OAuthSettings.Settings.Save();
        }

        /// <summary>
        /// Returns a new object each call, but its properties read live settings, so it follows
        /// later environment changes.
        /// </summary>
        public static IOAuthUrls GetOAuthUrls()
        {
            return new WorkplaceOAuthUrls();
        }

        /// <summary>
        /// Returns the shared secure instance created on first use.
        /// </summary>
        public static IPlatformHost GetSecurePlatformHost()
        {
            return WorkplaceHost.WorkplaceSecure;
        }

        public static IPlatformHost GetUnsecurePlatformHost()
        {
            return WorkplaceHost.WorkplaceUnsecure;
        }

        #endregion Public api

        #region Internal helpers

        internal static IOAuthSession CreateSession()
        {
            // Settings are read when this runs, so changing CONSUMER_KEY or the environment
            // affects only sessions created afterwards.
            return new OAuthSession(new OAuthConsumerContext
                                        {
                                            ConsumerKey = OAuthSettings.Settings.CONSUMER_KEY,
                                            ConsumerSecret = OAuthSettings.Settings.CONSUMER_SECRET,
                                            SignatureMethod = "HMAC-SHA1"
                                        },
                                    OAuthSettings.Settings.URL_REQUEST_TOKEN,
                                    OAuthSettings.Settings.URL_AUTHORIZE_REQUEST,
                                    OAuthSettings.Settings.URL_ACCESS_TOKEN
                                    );
        }

        // parseMe expects the string in the format: oauth_token_secret=<consumer_secret>&oauth_token=<consumer_key>
        internal static void GetConsumerKeyAndSecret(string parseMe, out string consumerSecret, out string consumerKey)
        {
            // split the string at the token boundaries 
            string[] tokens = parseMe.Split('&');
            // split each token by its param value boundary
            string[] consumerSecretData = tokens[0].Split('=');
            // Position decides meaning, not names: "oauth_token_secret=S&oauth_token=K" gives
            // secret "S" and key "K". Input without an '&' or without an '=' in either pair throws
            // IndexOutOfRangeException, and a value that itself contains '=' keeps only the part
            // before it.
            string[] consumerKeyData = tokens[1].Split('=');
            consumerSecret = consumerSecretData[1];
            consumerKey = consumerKeyData[1];
        }

        #endregion // Internal helpers
    }
}
