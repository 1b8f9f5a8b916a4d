// Stand-in for the platform client's host interface: only the members that WorkplaceHost implements.
namespace Intuit.Platform.Client.Core
{
    /// <summary>
    /// A platform service host: its name, address and connection scheme.
    /// </summary>
    public interface IPlatformHost
    {
        string ConnectionScheme { get; }
        string CustomerFacingName { get; }
        string Hostname { get; }
        bool UseSecureConnectionScheme { get; }
    }
}
