/*
 * Registers the shared Nexus module forms in a module factory built for this category, and lets a
 * property grid edit the NexusSettings held in the context. After each edit in the grid, the
 * settings are reapplied.
 */
using Telterex.Framework;
using System.ComponentModel;
using System.Windows.Forms;

namespace Telterex.Nexus.Launcher
{
    [DisplayName("Nexus")]
    [Description("Common Nexus modules for all categories")]
    class NexusCategoryMain : INexusCategory, IPropertyGridDescriptor
    {
        public NexusCategoryMain()
        {
            // The factory receives this category before any module is added, so it must exist
            // before the Add calls.
            ModuleFactory = new ModuleFactory(this);
            ModuleFactory.Add<AssetBrowserForm>();
            ModuleFactory.Add<ExceptionBrowserForm>();
            ModuleFactory.Add<ScriptBrowserForm>();
            ModuleFactory.Add<EditPluginsMode>();
        }

        // ----------------------------------------------------------------------
        public void OnNexusAttach(NexusContextEventArgs e) { }
        /// <summary>
        /// Attaching and detaching need no work here.
        /// </summary>
        public void OnNexusDetach() { }

        // ----------------------------------------------------------------------
        public ModuleFactory ModuleFactory { get; private set; }

        // ----------------------------------------------------------------------
        public void OnEnterDescriptor(PropertyGrid propertyGrid)
        {
            propertyGrid.SelectedObject = Context.Get<NexusSettings>();
        }

        // ----------------------------------------------------------------------
        public void OnPropertyChanged(PropertyGrid propertyGrid, PropertyValueChangedEventArgs e)
        {
            NexusSettings settings = Context.Get<NexusSettings>();
            // A null Find result means the launcher is not yet registered, so bounds are saved
            // only when docking is first switched on, not on later edits while docked.
            if (settings.DockToWorkspace && Context.Get<AppBarHelper>().Find(Context.Get<NexusLauncher>()) == null)
            {
                // When docking starts, the launcher's floating bounds are saved before applying, so
                // the position it held before docking is the one kept in the settings.
                settings.LauncherLocation = Context.Get<NexusLauncher>().Bounds;
            }
            // Runs after every property edit, whichever property changed.
            settings.ApplySettings();
        }
    }
}
