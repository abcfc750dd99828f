namespace Telterex.Nexus.Launcher
{
    /// <summary>
    /// A category that holds the connection to a game, for its mode modules
    /// </summary>
    public interface INexusFrameworkProvider
    {
        /// <summary>
        /// The connection to the game
        /// </summary>
        NexusFramework NexusFramework { get; }
    }
}
