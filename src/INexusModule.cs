namespace Telterex.Nexus.Launcher
{
    /// <summary>
    /// A module of a category: one button in the category's tab
    /// </summary>
    public interface INexusModule
    {
        /// <summary>
        /// Button to trigger the module
        /// </summary>
        ModuleButton Button { get; }

        /// <summary>
        /// Category the module belongs to
        /// </summary>
        INexusCategory Category { get; set; }

        /// <summary>
        /// Called when the button is pressed
        /// </summary>
        void OnClickedModule();
    }
}
