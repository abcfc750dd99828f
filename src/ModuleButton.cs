using System;
using System.Drawing;
using System.Windows.Forms;
using Telterex.Framework;

namespace Telterex.Nexus.Launcher
{
    /// <summary>
    /// A module's button in its category's tab
    /// </summary>
    public class ModuleButton : Button
    {
        INexusModule m_Module;

        /// <summary>
        /// Button titled with the module's display name
        /// </summary>
        public ModuleButton(INexusModule module) : this(module, module.GetType())
        {
        }

        /// <summary>
        /// Button titled with the display name of the mode type
        /// </summary>
        public ModuleButton(INexusModule module, Type modeType)
        {
            m_Module = module;
            Text = ReflectionHelper.GetDisplayName(modeType);
            Size = new Size(100, 50);
            BackColor = SystemColors.Control;
            ForeColor = SystemColors.ControlText;
        }

        /// <summary>
        /// A click calls the module's OnClickedModule
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            m_Module.OnClickedModule();
        }
    }
}
