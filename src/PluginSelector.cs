/*
 * Lets the user choose which plug-in DLLs load. Each time it becomes visible, it lists every DLL
 * under the Plugins folder beside the executable as a relative path, checking those already in the
 * settings' plug-in list. OK rewrites that list from the checked entries and asks the launcher to
 * reload, while Defaults hands the choice to the launcher. The settings' PluginList, reached
 * through Context, is the state they share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Telterex.Framework;

namespace Telterex.Nexus.Launcher
{
    /// <summary>
    /// Chooses the plug-ins to load: the DLLs in Plugins, those of the settings' list checked
    /// </summary>
    public class PluginSelector : Form
    {
        CheckedListBox m_Plugins = new CheckedListBox();

        /// <summary>
        /// Constructor
        /// </summary>
        public PluginSelector()
        {
            Text = "Select Plugins";
            StartPosition = FormStartPosition.CenterScreen;
            m_Plugins.Dock = DockStyle.Fill;
            m_Plugins.CheckOnClick = true;

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button defaults = new Button { Text = "Defaults" };
            ok.Click += OnOk;
            defaults.Click += OnDefaults;
            AcceptButton = ok;
            CancelButton = cancel;

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { cancel, ok, defaults });
            Controls.Add(m_Plugins);
            Controls.Add(buttons);
        }

        /// <summary>
        /// Lists the plug-ins each time the dialog opens; listed ones outside Plugins are kept too
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // This is also raised on hiding, so return there rather than rebuild the list as the
            // dialog closes.
            if (!Visible)
            {
                return;
            }

            List<string> list = Context.Get<NexusSettings>().PluginList;
            string folder = Path.Combine(Program.ExecutableDirectory, "Plugins");
            m_Plugins.Items.Clear();
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*.dll", SearchOption.AllDirectories))
                {
                    // Strips the folder and its separator: with folder C:\App\Plugins, the file
                    // C:\App\Plugins\Sub\A.dll becomes .\Plugins\Sub\A.dll, the form that is
                    // compared with the list's entries.
                    string plugin = @".\Plugins\" + file.Substring(folder.Length + 1);
                    m_Plugins.Items.Add(plugin, list.Contains(plugin));
                }
            }
            // Listed entries not found under Plugins are added checked, so OK does not drop them.
            foreach (string plugin in list)
            {
                if (!m_Plugins.Items.Contains(plugin))
                {
                    m_Plugins.Items.Add(plugin, true);
                }
            }
        }

        void OnOk(object sender, EventArgs e)
        {
            List<string> list = Context.Get<NexusSettings>().PluginList;
            list.Clear();
            foreach (string plugin in m_Plugins.CheckedItems)
            {
                list.Add(plugin);
            }
            // This comes after the list is refilled, since reloading reads the settings' list.
            Context.Get<INexusLauncher>().ReloadPlugins();
        }

        void OnDefaults(object sender, EventArgs e)
        {
            Context.Get<INexusLauncher>().ResetDefaultPlugins();
            Close();
        }
    }
}
