namespace Telterex.Nexus.Launcher
{
    /// <summary>
    /// A category that gives its tab's title itself
    /// </summary>
    public interface INexusCategoryDisplayNameProvider
    {
        /// <summary>
        /// Title of the category's tab
        /// </summary>
        string FullDisplayName { get; }
    }
}
