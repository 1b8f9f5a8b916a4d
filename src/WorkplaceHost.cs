/*
 * Supplies the platform host for the Workplace service as two shared instances, created on first
 * use, that differ only in connection scheme. The hostname is read from the active OAuthSettings
 * on every access, so both instances follow environment switches. MakeDbidUrl joins scheme,
 * hostname, "/db/" and the id.
 */
using Intuit.Platform.Client.Core;

namespace OAuthHelper
{
    /// <summary>
    /// Defines the secure and unsecure endpoints for Workplace platform service.
    /// </summary>
    public class WorkplaceHost : IPlatformHost
    {
        /// <summary>
        /// Fixed at construction; picks the https or http scheme.
        /// </summary>
        private readonly bool m_secure;

        private static IPlatformHost s_secureHost;
        public static IPlatformHost WorkplaceSecure
        {
            get
            {
                if (s_secureHost == null)
                {
                    s_secureHost = new WorkplaceHost(true);
                }
                return s_secureHost;
            }
        }

        private static IPlatformHost s_unsecureHost;
        public static IPlatformHost WorkplaceUnsecure
        {
            get
            {
                if (s_unsecureHost == null)
                {
                    s_unsecureHost = new WorkplaceHost(false);
                }
                return s_unsecureHost;
            }
        }

        private const string kConnectionSchemeSecure = "https://"; 
        private const string kConnectionSchemeUnsecure = "http://";

        private const string kCustomerFacingName = "Intuit App Center";

        /// <summary>
        /// Private, so WorkplaceSecure and WorkplaceUnsecure are the only ways to get an instance.
        /// </summary>
        private WorkplaceHost(bool secure)
        {
            m_secure = secure;
        }

        public string ConnectionScheme
        {
            get
            {
                return m_secure ? kConnectionSchemeSecure : kConnectionSchemeUnsecure;
            }
        }

        public string CustomerFacingName
        {
            get { return kCustomerFacingName; }
        }

        public string Hostname
        {
            get
            {
                // Read on each access rather than stored, so it changes with
                // OAuthSettings.Environment.
                return OAuthSettings.Settings.IPP_HOST_DOMAIN;
            }
        }

        public bool UseSecureConnectionScheme
        {
            get { return m_secure; }
        }

        #region URL builders
        /// <summary>
        /// Generate URI for integration test with a QBO company
        /// </summary>
        /// <param name="dbid"></param>
        /// <returns></returns>
        public System.Uri MakeDbidUrl(string dbid)
        {
            return new System.Uri(this.ConnectionScheme + this.Hostname + "/db/" + dbid);
        }
        #endregion
    }
}
