using System.ComponentModel;
using System.Windows.Forms;

namespace Telterex.Nexus.Launcher
{
    /// <summary>
    /// Module for handing mod selection and loading
    /// </summary>
    [DisplayName("Select Plugins")]
    public class EditPluginsMode : INexusModule
    {
        /// <summary>
        /// Created once and reused for every click, so its state persists between dialogs.
        /// </summary>
        PluginSelector m_Selector;

        /// <summary>
        /// Button to trigger the module
        /// </summary>
        public ModuleButton Button { get; private set; }

        /// <summary>
        /// Category the module belongs to
        /// </summary>
        public INexusCategory Category { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public EditPluginsMode()
        {
            // Single-argument ModuleButton, unlike NexusModeModule, which also passes a mode type.
            Button = new ModuleButton(this);
            m_Selector = new PluginSelector();
        }

        /// <summary>
        /// Called when the button is pressed
        /// </summary>
        public void OnClickedModule()
        {
            // Modal; blocks the launcher until the selector is closed.
            m_Selector.ShowDialog();
        }
    }
}
