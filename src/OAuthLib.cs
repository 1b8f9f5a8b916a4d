/*
 * Runs the interactive OAuth grant and turns the stored credentials into signed requests. All
 * state lives in the shared OAuthSettings.Settings object, so every instance sees the same keys
 * and tokens. GetAccessToken and GetOAuthVerifier get a request token through OAuthUtils, then
 * show the authorization page in a modal window. When a verifier comes back, it is exchanged for
 * an access token and everything is saved in one step. GetOAuthHeader and
 * GetOAuthUriWithQueryParams should be called only after that, because they sign with whatever
 * ACCESS_TOKEN holds.
 */
using System;
using DevDefined.OAuth.Consumer;
using DevDefined.OAuth.Framework;


namespace OAuthHelper
{
    public class OAuthLib
    {
        #region Properties

        /// <summary>
        /// Created with the instance, so the grant helpers can write Url without a null check
        /// unless a caller assigns null.
        /// </summary>
        private OAuthData m_authData = new OAuthData();
        public OAuthData AuthData
        {
            get { return m_authData; }
            set { m_authData = value; }
        }

        #endregion // Properties

        /// <summary>
        /// Optional; while null, OpenGrantPageWithEmbeddedBrowser does nothing.
        /// </summary>
        public IOAuthQBBridge Bridge;

        #region Public API

        /// <summary>
        /// Constructor
        /// </summary>
        public OAuthLib()
        {
            // no-op
        }

        public void SetVerifierCode(string verifierCode)
        {
            OAuthSettings.Settings.VERIFIER_CODE = verifierCode;
            OAuthSettings.Settings.Save();
        }

        /// <summary>
        /// Clears the five credential values and saves. The next GetAccessToken therefore runs the
        /// full grant again, endpoint URLs and other settings are kept.
        /// </summary>
        public void DisposeOAuthSettings()
        {
            var settings = OAuthSettings.Settings;
            settings.VERIFIER_CODE = string.Empty;
            settings.CONSUMER_KEY = string.Empty;
            settings.CONSUMER_SECRET = string.Empty;
            settings.ACCESS_TOKEN = string.Empty;
            settings.ACCESS_TOKEN_SECRET = string.Empty;            
            settings.Save();
        }

        /// <summary>
        /// A stored access token short-circuits to true. If CONSUMER_KEY is empty and
        /// parentConsumerKey is also empty, the dynamic-key call returns at once and the request
        /// token is asked for with an empty consumer key.
        /// </summary>
        public bool GetAccessToken(string parentConsumerKey)
        {
            // no-op if access token has been stored away
            if (!String.IsNullOrEmpty(OAuthSettings.Settings.ACCESS_TOKEN))
                return true;

            if (string.IsNullOrEmpty( OAuthSettings.Settings.CONSUMER_KEY ))
            {
                OAuthUtils.GetDynamicConsumerKeyAndSecret(parentConsumerKey);
            }

            IToken RequestToken = null;
            // The same session and request token must reach the exchange step, so both are passed
            // on together.
            IOAuthSession session = OAuthUtils.GetRequestToken(out RequestToken);

            OpenGrantPageWithWPFBrowser(session, RequestToken);

            // A cancelled window leaves VERIFIER_CODE empty, so it returns false.
            return !String.IsNullOrEmpty(OAuthSettings.Settings.VERIFIER_CODE);
        }

        public bool GetOAuthVerifier(string oauthToken, string oauthSecret, out string oauthVerifier)
        {
             // These writes are in memory only; they are saved only if the grant succeeds and the
             // helper calls Save.
             OAuthSettings.Settings.CONSUMER_KEY = oauthToken;
             OAuthSettings.Settings.CONSUMER_SECRET = oauthSecret;

            IToken RequestToken = null;
            IOAuthSession session = OAuthUtils.GetRequestToken(out RequestToken);

            OpenGrantPageWithWPFBrowser(session, RequestToken);          

            // Empty when the window closed without a verifier, because the helper cleared
            // VERIFIER_CODE before opening it.
            oauthVerifier = OAuthSettings.Settings.VERIFIER_CODE;

            return !String.IsNullOrEmpty(OAuthSettings.Settings.VERIFIER_CODE);

        }
        public string GetOAuthHeader(string destURL)
        {
            // Signs with the stored values as they are now; before a successful grant ACCESS_TOKEN
            // is empty.
            return OAuthUtils.GenerateOAuthAuthorizationHeader(
                new TokenBase()
                {
                    Token = OAuthSettings.Settings.ACCESS_TOKEN,
                  ConsumerKey=OAuthSettings.Settings.CONSUMER_KEY,
                    TokenSecret = OAuthSettings.Settings.ACCESS_TOKEN_SECRET
                },
                destURL);
        }

        public string GetOAuthUriWithQueryParams(string destURL)
        {
            return OAuthUtils.GenerateOAuthUriWithQueryParams(
                new TokenBase()
                {
                    Token = OAuthSettings.Settings.ACCESS_TOKEN,
                    ConsumerKey = OAuthSettings.Settings.CONSUMER_KEY,
                    TokenSecret = OAuthSettings.Settings.ACCESS_TOKEN_SECRET
                },
                destURL);
        }

        #endregion // Public API

        #region Internal helpers

        /// <summary>
        /// Open the grant URL with a Embedded Browser.
        /// </summary>
        private void OpenGrantPageWithEmbeddedBrowser(IOAuthSession session, IToken requestToken)
        {            
            if (Bridge != null)
            {
                // The callback value is URL-encoded before it is put into the authorization URL;
                // Bridge then receives AuthData carrying that URL.
                AuthData.Url=session.GetUserAuthorizationUrlForToken(requestToken,
                    UriUtility.UrlEncode("qbks2://qbw:docman_oauth_verifier"));
                Bridge.browser(AuthData);
            }
        }

        /// <summary>
        /// Open the grant URL using a WPF Browser.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="requestToken"></param>
        private void OpenGrantPageWithWPFBrowser(IOAuthSession session, IToken requestToken)
        {
            // A verifier from an earlier call must not count for this grant.
            OAuthSettings.Settings.VERIFIER_CODE = string.Empty;
            // Also stored in AuthData.Url, so callers can read the last grant URL after the window
            // closes.
            AuthData.Url = session.GetUserAuthorizationUrlForToken(requestToken, UriUtility.UrlEncode("callback_oauth_verifier"));
            WebBrowserWindow oauthRequestTokenWindow = new WebBrowserWindow();
            oauthRequestTokenWindow.Navigate(AuthData.Url);
          
            // ShowDialog blocks until the window closes, so the verifier check below runs only
            // after the user has finished or cancelled.
            oauthRequestTokenWindow.ShowDialog();

            //When the verifier code is provided
            if (!String.IsNullOrEmpty(oauthRequestTokenWindow.Verifier))
            {
                // An exception here propagates to the public caller, and nothing is saved.
                IToken accessToken = OAuthUtils.GetAccessToken(session, requestToken, oauthRequestTokenWindow.Verifier);


                OAuthSettings.Settings.ACCESS_TOKEN = accessToken.Token;
                OAuthSettings.Settings.ACCESS_TOKEN_SECRET = accessToken.TokenSecret;
                // The tokens and the verifier are written first, and then a single Save persists
                // all three.
                OAuthSettings.Settings.VERIFIER_CODE = oauthRequestTokenWindow.Verifier;
                OAuthSettings.Settings.Save();

               
            }

        }
        #endregion Internal helpers
    }
}
