/*
 * Holds the launcher's settings and applies them to the launcher window. The constructor fills in
 * defaults, and plugin names live in one list that is exposed both as a semicolon-joined string
 * and as the live list. ApplySettings fetches the launcher and AppBarHelper from Context. It then
 * either docks the launcher to a workspace edge, or undocks it and fits the saved LauncherLocation
 * within the window's size limits and the virtual screen.
 */
using Telterex.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telterex.Nexus.Launcher
{
    /// <summary>
    /// Container for settings that can be load/saved between launcher instances
    /// </summary>
    public class NexusSettings
    {
        /// <summary>
        /// Backing list for both Plugins and PluginList; PluginList returns this same instance, so
        /// changes made through it show up in the Plugins string.
        /// </summary>
        List<string> m_Plugins = new List<string>();

        /// <summary>
        /// Constructor
        /// </summary>
        public NexusSettings()
        {
            SetDefaults();
        }

        /// <summary>
        /// Set properties to default values
        /// </summary>
        public void SetDefaults()
        {
            DockToWorkspace = false;
            DockStyle = AppBarHelper.AppDockStyle.Left;
            MonitorIndex = 0;
            LauncherLocation = new Rectangle(100, 100, 335, 200);
            // AssetBrowserLocation is not set here, so it keeps the default empty Rectangle.
            SettingsLocation = new Rectangle(200, 200, 356, 297);
        }

        [Category("Docking")]
        [Description("Set to True to enable docking to the edge of the workspace")]
        [DefaultValue(false)]
        public bool DockToWorkspace { get; set; }

        [Category("Docking")]
        [Description("Display index for For multi-monitor system when dock to workspace is enabled")]
        [DefaultValue(0)]
        public int MonitorIndex { get; set; }

        [DisplayName("Location")]
        [Category("Docking")]
        [Description("Workspace edge to dock")]
        [DefaultValue(AppBarHelper.AppDockStyle.Left)]
        public AppBarHelper.AppDockStyle DockStyle { get; set; }

        [Browsable(false)]
        public Rectangle LauncherLocation { get; set; }

        [Browsable(false)]
        public Rectangle SettingsLocation { get; set; }

        [Browsable(false)]
        public Rectangle AssetBrowserLocation { get; set; }

        [Browsable(false)]
        public string Plugins
        {
            // Joins entries with ';', e.g. ["a","b"] gives "a;b". The separator test checks the
            // text built so far, so ["","b"] gives "b" rather than ";b".
            get
            {
                string str = string.Empty;
                foreach (string plugin in m_Plugins)
                {
                    if (str == string.Empty)
                    {
                        str += plugin;
                    }
                    else
                    {
                        str += (";" + plugin);
                    }
                }
                return str;
            }
            set
            {
                m_Plugins.Clear();
                // Null or empty leaves the list empty; otherwise every piece is kept, so "a;;b"
                // yields three entries, the middle one empty.
                if (!string.IsNullOrEmpty(value))
                {
                    // Split pieces are appended to the cleared shared list, so any PluginList
                    // reference sees the new contents.
                    m_Plugins.AddRange(value.Split(';'));
                }
            }
        }

        [RegistryObject.Ignore]
        [Browsable(false)]
        public List<string> PluginList
        {
            get
            {
                return m_Plugins;
            }
        }

        /// <summary>
        /// Validate the settings and apply them to the Launcher
        /// </summary>
        public void ApplySettings()
        {
            // Get the launcher
            NexusLauncher launcher = Context.Get<NexusLauncher>();
            AppBarHelper appbar = Context.Get<AppBarHelper>();

            // The launcher is removed first so it returns to normal size before being re-added at
            // the chosen edge and monitor.
            if (DockToWorkspace)
            {
                // Return the launcher size to normal
                appbar.Remove(launcher);

                // Enable docking
                appbar.Add(launcher, DockStyle, new Size(126, 69), MonitorIndex);

                // re-register the application desktop toolbar edge
                // this recalculates the correct layout of the launcher
                appbar.Find(launcher).UpdatePosition();
            }
            else
            {
                // Undocking happens before the bounds are computed, so the launcher is no longer
                // held to a workspace edge.
                appbar.Remove(launcher);

                // Clamps against the virtual screen, which takes in monitors left of or above the
                // primary.
                Rectangle displayRect = SystemInformation.VirtualScreen;
                Rectangle launcherRect = LauncherLocation;

                // Size is limited before position so the edge checks below use the final width and
                // height, e.g. width 50 with a minimum of 100 becomes 100.
                if (launcherRect.Width < launcher.MinimumSize.Width)
                {
                    launcherRect.Width = launcher.MinimumSize.Width;
                }
                else if (launcherRect.Width > launcher.MaximumSize.Width)
                {
                    launcherRect.Width = launcher.MaximumSize.Width;
                }

                if (launcherRect.Height < launcher.MinimumSize.Height)
                {
                    launcherRect.Height = launcher.MinimumSize.Height;
                }
                else if (launcherRect.Height > launcher.MaximumSize.Height)
                {
                    launcherRect.Height = launcher.MaximumSize.Height;
                }

                // The left edge wins over the right: with a screen from 0 to 1920, X 1800 and
                // width 335 end at 2135, so X becomes 1920 - 335 = 1585.
                if (launcherRect.X < displayRect.Left)
                {
                    launcherRect.X = displayRect.Left;
                }
                else if (launcherRect.X + launcherRect.Width > displayRect.Right)
                {
                    launcherRect.X = displayRect.Right - launcherRect.Width;
                }

                if (launcherRect.Y < displayRect.Top)
                {
                    launcherRect.Y = displayRect.Top;
                }
                else if (launcherRect.Y + launcherRect.Height > displayRect.Bottom)
                {
                    launcherRect.Y = displayRect.Bottom - launcherRect.Height;
                }

                // Bounds moves and resizes the window in one assignment; LauncherLocation itself
                // is left unchanged.
                launcher.Bounds = launcherRect;
            }
        }
    }
}
