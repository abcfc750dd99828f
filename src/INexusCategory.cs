namespace Telterex.Nexus.Launcher
{
    /// <summary>
    /// A category of modules: one tab of the launcher
    /// </summary>
    public interface INexusCategory
    {
        /// <summary>
        /// Called when the launcher attaches the category
        /// </summary>
        void OnNexusAttach(NexusContextEventArgs e);

        /// <summary>
        /// Called when the launcher unloads the category
        /// </summary>
        void OnNexusDetach();

        /// <summary>
        /// Makers of the category's modules
        /// </summary>
        ModuleFactory ModuleFactory { get; }
    }
}
