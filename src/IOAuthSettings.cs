namespace OAuthHelper
{
    /// <summary>
    /// The settings of one environment, as OAuthSettings.Settings returns them.
    /// </summary>
    public interface IOAuthSettings
    {
        string URL_REQUEST_TOKEN { get; set; }
        string URL_AUTHORIZE_REQUEST { get; set; }
        string URL_ACCESS_TOKEN { get; set; }
        string URL_DYNAMIC_KEY { get; set; }
        string IPP_HOST_DOMAIN { get; set; }
        string CONSUMER_KEY { get; set; }
        string CONSUMER_SECRET { get; set; }
        string ACCESS_TOKEN { get; set; }
        string ACCESS_TOKEN_SECRET { get; set; }
        string VERIFIER_CODE { get; set; }

        /// <summary>
        /// Stores the user-scoped values for the next process.
        /// </summary>
        void Save();
    }
}
