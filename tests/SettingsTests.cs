/*
 * Checks how OAuthSettings picks a settings object per environment and what it persists. Urls and
 * hosts from OAuthUtils are compared with each environment's settings, and saved values are
 * checked through Reload, which brings back the last saved state. Each test starts from Production
 * with credentials cleared, and Dispose switches back to Production.
 */
using System;
using System.Configuration;
using Xunit;

// Settings are static and saved under the user's home: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OAuthHelper.Tests
{
    public class SettingsTests : IDisposable
    {
        private readonly OAuthLib m_lib = new OAuthLib();

        public SettingsTests()
        {
            OAuthSettings.SetEnvironment(OAuthEnvironment.Production);
            m_lib.DisposeOAuthSettings();
        }

        public void Dispose()
        {
            OAuthSettings.SetEnvironment(OAuthEnvironment.Production);
        }

        [Fact]
        public void UrlsAndHostsFollowTheSelectedEnvironment()
        {
            // The urls and host are fetched once, before the loop, so matching every environment
            // afterwards shows they read the current settings on each access.
            var urls = OAuthUtils.GetOAuthUrls();
            var host = OAuthUtils.GetSecurePlatformHost();
            var seen = new System.Collections.Generic.List<IOAuthSettings>();
            foreach (OAuthEnvironment environ in new[] { OAuthEnvironment.QA, OAuthEnvironment.RTB, OAuthEnvironment.Production })
            {
                OAuthSettings.Environment = environ;
                IOAuthSettings settings = OAuthSettings.Settings;
                Assert.Equal(environ, OAuthSettings.Environment);
                // Each environment must have its own settings object.
                Assert.DoesNotContain(settings, seen);
                seen.Add(settings);
                Assert.Equal(settings.URL_REQUEST_TOKEN, urls.RequestTokenUrl);
                Assert.Equal(settings.URL_AUTHORIZE_REQUEST, urls.AuthorizeRequestUrl);
                Assert.Equal(settings.URL_ACCESS_TOKEN, urls.AccessTokenUrl);
                Assert.Equal(settings.URL_DYNAMIC_KEY, urls.DynamicKeyRetrievalUrl);
                Assert.Equal(settings.IPP_HOST_DOMAIN, host.Hostname);
                Assert.Equal(new Uri("https://" + settings.IPP_HOST_DOMAIN + "/db/7"), ((WorkplaceHost)host).MakeDbidUrl("7"));
            }
            // Defaults come from property metadata, so they are checked even when a saved value
            // overrides them.
            Assert.Equal("appcenter-rtb.example", GetDefault(seen[1], "IPP_HOST_DOMAIN"));
            Assert.Equal("appcenter.example", GetDefault(seen[2], "IPP_HOST_DOMAIN"));
            Assert.Equal("http://", OAuthUtils.GetUnsecurePlatformHost().ConnectionScheme);

            // An undefined environment is stored as given, but Settings falls back to the
            // Production object.
            OAuthSettings.SetEnvironment((OAuthEnvironment)42);
            Assert.Equal((OAuthEnvironment)42, OAuthSettings.Environment);
            Assert.Same(seen[2], OAuthSettings.Settings);
        }

        [Fact]
        public void VerifierIsSavedAndDisposeClearsOnlyTheCredentials()
        {
            IOAuthSettings settings = OAuthSettings.Settings;
            string requestTokenUrl = settings.URL_REQUEST_TOKEN;
            m_lib.SetVerifierCode("v1");
            settings.CONSUMER_KEY = "k";
            settings.CONSUMER_SECRET = "s";
            settings.ACCESS_TOKEN = "t";
            settings.ACCESS_TOKEN_SECRET = "ts";
            ((ApplicationSettingsBase)settings).Reload();
            Assert.Equal("v1", settings.VERIFIER_CODE);
            Assert.Equal("", settings.CONSUMER_KEY);

            settings.CONSUMER_KEY = "k";
            settings.ACCESS_TOKEN = "t";
            // After disposal and reload the verifier and credentials are empty, while the
            // request-token url keeps its value.
            m_lib.DisposeOAuthSettings();
            ((ApplicationSettingsBase)settings).Reload();
            Assert.Equal("", settings.VERIFIER_CODE);
            Assert.Equal("", settings.CONSUMER_KEY);
            Assert.Equal("", settings.ACCESS_TOKEN);
            Assert.Equal(requestTokenUrl, settings.URL_REQUEST_TOKEN);
            Assert.Equal("YOUR_APP_TOKEN", m_lib.AuthData.AppToken);
        }

        private static string GetDefault(IOAuthSettings settings, string name)
        {
            // Returns the declared default of the named setting, not its current value; an unknown
            // name throws NullReferenceException.
            return (string)((ApplicationSettingsBase)settings).Properties[name].DefaultValue;
        }
    }
}
