/*
 * Reports the four OAuth endpoint URLs of the active environment, reading OAuthSettings.Settings
 * on every get, so an instance follows later environment changes.
 */
using Intuit.Platform.Client.OAuth;

namespace OAuthHelper
{
    /// <summary>
    /// Defines the URLs used in workplace OAuth for the current environment.
    /// </summary>
    public class WorkplaceOAuthUrls : IOAuthUrls
    {
        public string AccessTokenUrl
        {
            get { return OAuthSettings.Settings.URL_ACCESS_TOKEN; }
        }

        public string AuthorizeRequestUrl
        {
            get { return OAuthSettings.Settings.URL_AUTHORIZE_REQUEST; }
        }

        public string DynamicKeyRetrievalUrl
        {
            get { return OAuthSettings.Settings.URL_DYNAMIC_KEY; }
        }

        public string RequestTokenUrl
        {
            get { return OAuthSettings.Settings.URL_REQUEST_TOKEN; }
        }
    }
}
