namespace OAuthHelper
{
    /// <summary>
    /// The service environments that OAuthSettings.SetEnvironment selects.
    /// </summary>
    public enum OAuthEnvironment
    {
        Production,
        RTB,
        QA
    }
}
