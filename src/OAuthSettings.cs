using OAuthHelper.Properties;

namespace OAuthHelper
{
    /// <summary>
    /// This class provides abstraction over setting OAuthSettings. IPP environment (QA, Prod)
    /// </summary>
    public class OAuthSettings
    {
        /// <summary>
        /// This must match the initial value of s_authSettings, which also starts at the Production
        /// settings.
        /// </summary>
        private static OAuthEnvironment s_environ = OAuthEnvironment.Production;
        public static OAuthEnvironment Environment
        {
            get
            {
                return s_environ;
            }
            set
            {
                SetEnvironment(value);
            }
        }

        /// <summary>
        /// An unlisted value falls through to default and uses the Production settings, but
        /// s_environ still keeps that unlisted value.
        /// </summary>
        public static void SetEnvironment(OAuthEnvironment environ)
        {
            s_environ = environ;
            switch (environ)
            {
                case OAuthEnvironment.Production:
                default:
                    s_authSettings = Properties.Settings.Default;
                    break;
                case OAuthEnvironment.RTB:
                    s_authSettings = RtbSettings.Default;
                    break;
                case OAuthEnvironment.QA:
                    s_authSettings = QASettings.Default;
                    break;
            }
        }

        /// <summary>
        /// For Production 
        ///    Set OAuthSettings.Environment = OAuthEnvironment.Production.
        /// For RTB
        ///    Set OAuthSettings.Environment = OAuthEnvironment.RTB.
        /// For QA
        ///    Set OAuthSettings.Environment = OAuthEnvironment.QA.
        /// </summary>
        public static IOAuthSettings Settings { get { return s_authSettings; } }

        /// <summary>
        /// Initialized here so Settings is never null before SetEnvironment is first called.
        /// </summary>
        private static IOAuthSettings s_authSettings = Properties.Settings.Default;
    }
}
