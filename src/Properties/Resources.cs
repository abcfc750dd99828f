namespace Telterex.Nexus.Launcher.Properties
{
    /// <summary>
    /// The launcher's resources
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Registry key, under HKEY_CURRENT_USER, of the launcher's settings
        /// </summary>
        internal const string SettingsRegistryPath = @"Software\Nexus\Settings";

        /// <summary>
        /// Registry key, under HKEY_CURRENT_USER, of the modules' settings
        /// </summary>
        internal const string SettingsModulesRegPath = @"Software\Nexus\Modules";
    }
}
