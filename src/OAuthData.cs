/*
 * Keeps the authorization-page URL that OAuthLib builds for the browser bridge, and exposes stored
 * OAuth values as properties.
 */
namespace OAuthHelper
{
    public class OAuthData
    {
        #region Properties

        /// <summary>
        /// Set by OAuthLib just before the grant page opens, so it holds the most recent
        /// authorization URL.
        /// </summary>
        private string m_url;
        public string Url 
        { 
            get { return m_url; }
            set { m_url = value; }
        }

        /// <summary>
        /// Setters discard the value, and getters read Properties.Settings.Default directly, so
        /// these values do not follow the environment chosen through OAuthSettings.
        /// </summary>
        public string Verifier
        {
            get { return Properties.Settings.Default.VERIFIER_CODE; }
            set { }
        }

        public string ConsumerKey
        {
            get { return Properties.Settings.Default.CONSUMER_KEY; }
            set { }
        }

        public string ConsumerSecret
        {
            get { return Properties.Settings.Default.CONSUMER_SECRET; }
            set { }
        }

        public string AccessTokenSecret
        {
            get { return Properties.Settings.Default.ACCESS_TOKEN_SECRET; }
            set { }
        }


        public string AccessToken
        {
            get { return Properties.Settings.Default.ACCESS_TOKEN; }
            set { }
        }

        public string AppToken
        {
            get { return Properties.Settings.Default.APP_TOKEN; }
            set { }
        }

        #endregion // Properties
    }
}
