using System;
using System.Reflection;
using System.Windows.Forms;
using Telterex.Framework;

namespace Telterex.Nexus.Launcher
{
    /// <summary>
    /// The launcher as plug-ins reach it, through Context.Get&lt;INexusLauncher&gt;()
    /// </summary>
    public interface INexusLauncher
    {
        /// <summary>
        /// Raised when the launcher is closing; a listener may cancel
        /// </summary>
        event FormClosingEventHandler NexusLauncherClosing;

        /// <summary>
        /// Raised when the launcher has closed
        /// </summary>
        event FormClosedEventHandler NexusLauncherClosed;

        /// <summary>
        /// Raised before the settings are saved
        /// </summary>
        event EventHandler NexusSaveSettings;

        /// <summary>
        /// Raised after the settings are loaded and applied
        /// </summary>
        event EventHandler NexusLoadSettings;

        /// <summary>
        /// Raised over and over while the launcher is idle
        /// </summary>
        event EventHandler IdleProcess;

        /// <summary>
        /// Loads the plug-in assembly at that path and attaches its categories
        /// </summary>
        bool LoadPlugin(string sAssemblyName);

        /// <summary>
        /// Attaches the categories of the assembly
        /// </summary>
        bool LoadPlugin(Assembly assembly);

        /// <summary>
        /// Unloads and loads the plug-ins of the settings' list again
        /// </summary>
        void ReloadPlugins();

        /// <summary>
        /// Loads every plug-in in the Plugins folder, which becomes the settings' list
        /// </summary>
        void ResetDefaultPlugins();

        /// <summary>
        /// Makes the category and gives it its tab
        /// </summary>
        void AttachCategory(Type categoryType);

        /// <summary>
        /// Handed to each category when attached
        /// </summary>
        NexusContextEventArgs ContextEventArgs { get; }

        /// <summary>
        /// The attached categories
        /// </summary>
        ListEvent<INexusCategory> Categories { get; }

        /// <summary>
        /// The modules made
        /// </summary>
        ListEvent<INexusModule> Modules { get; }

        /// <summary>
        /// Registry key for the module's own settings
        /// </summary>
        string GetModuleSettingsRegkey(object module);

        /// <summary>
        /// The launcher's window
        /// </summary>
        Form MainForm { get; }

        /// <summary>
        /// Shows the wait cursor
        /// </summary>
        void BeginWait();

        /// <summary>
        /// Shows the normal cursor
        /// </summary>
        void EndWait();

        /// <summary>
        /// The first attached category of type T, or null
        /// </summary>
        T GetCategory<T>() where T : class, INexusCategory;
    }
}
