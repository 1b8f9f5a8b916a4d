using System;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace OAuthHelper
{
    /// <summary>
    /// The embedded grant window. It shows the grant page and keeps the verifier that the service's
    /// redirect to the callback carries; closed by the user, Verifier stays empty.
    /// </summary>
    public class WebBrowserWindow : Window
    {
        #region Properties

        private readonly WebBrowser m_browser = new WebBrowser();

        private string m_verifier = string.Empty;
        public string Verifier
        {
            get { return m_verifier; }
        }

        #endregion // Properties

        /// <summary>
        /// Constructor
        /// </summary>
        public WebBrowserWindow()
        {
            Title = "Authorize";
            Width = 800;
            Height = 600;
            Content = m_browser;
            m_browser.Navigating += OnNavigating;
        }

        /// <summary>
        /// Load the grant page.
        /// </summary>
        public void Navigate(string url)
        {
            m_browser.Navigate(new Uri(url));
        }

        /// <summary>
        /// A navigation whose query carries oauth_verifier is the redirect to the callback: keep the
        /// verifier and close.
        /// </summary>
        private void OnNavigating(object sender, NavigatingCancelEventArgs e)
        {
            string verifier = e.Uri == null ? null : HttpUtility.ParseQueryString(e.Uri.Query)["oauth_verifier"];
            if (!String.IsNullOrEmpty(verifier))
            {
                m_verifier = verifier;
                e.Cancel = true;
                Close();
            }
        }
    }
}
