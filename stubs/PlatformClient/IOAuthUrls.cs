// Stand-in for the platform client's OAuth url interface: only the members that WorkplaceOAuthUrls implements.
namespace Intuit.Platform.Client.OAuth
{
    /// <summary>
    /// The urls of the OAuth service.
    /// </summary>
    public interface IOAuthUrls
    {
        string AccessTokenUrl { get; }
        string AuthorizeRequestUrl { get; }
        string DynamicKeyRetrievalUrl { get; }
        string RequestTokenUrl { get; }
    }
}
