namespace OAuthHelper
{
    /// <summary>
    /// Handed in by the caller through OAuthLib.Bridge; shows the grant page in the caller's browser.
    /// </summary>
    public interface IOAuthQBBridge
    {
        void browser(OAuthData data);
    }
}
