/*
 * Checks plug-in loading: missing and unreadable assemblies are reported while the rest load,
 * disabled categories get no tab and a display-name provider titles its tab, the Select Plugins
 * dialog rewrites the list and reloads, an empty list falls back to the Plugins folder, and a
 * plug-in can reach the launcher through Context and cancel its closing. The test assembly serves
 * as a second plug-in, since it holds the test categories.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Telterex.Framework;
using Telterex.Nexus.Launcher;
using Xunit;

namespace Nexus.Tests
{
    public class PluginTests
    {
        /// <summary>
        /// The test assembly's path, used as a plug-in whose only enabled category is
        /// TitledCategory.
        /// </summary>
        static readonly string Tests = typeof(PluginTests).Assembly.Location;

        static string[] Tabs(NexusLauncher launcher)
        {
            return launcher.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
        }

        [Fact]
        public void AMissingOrBrokenPluginIsReportedAndTheOthersLoad()
        {
            string broken = Path.Combine(Path.GetTempPath(), "Broken.dll");
            // A text file named .dll gives an assembly that exists but cannot load, unlike the
            // missing path.
            File.WriteAllText(broken, "not an assembly");
            using (var launcher = Ui.Launch("/nowhere/Missing.dll", broken, Ui.SamplePlugin))
            {
                Assert.Contains("Error: Failed to load plug-in.  Cannot find assembly:\n/nowhere/Missing.dll", Ui.Boxes);
                Assert.True(Ui.Shown("Failed to load plug-in.  Error loading assembly."));
                // Both failures are expected as separate messages, and the sample plug-in still
                // loads after them.
                Assert.Equal(new[] { "Nexus", "Sample Plug-in" }, Tabs(launcher));
            }
        }

        [Fact]
        public void ADisabledCategoryGetsNoTabAndAProviderTitlesItsTab()
        {
            using (var launcher = Ui.Launch(Ui.SamplePlugin))
            {
                // Three tabs after LoadPlugin show that GameCategory and PlainCategory, both
                // disabled, added none, while TitledCategory's tab took its FullDisplayName.
                Assert.True(launcher.LoadPlugin(typeof(PluginTests).Assembly));
                Assert.Equal(new[] { "Nexus", "Sample Plug-in", "Titled in full" }, Tabs(launcher));
            }
        }

        [Fact]
        public void SelectPluginsOkKeepsTheCheckedOnesAndReloads()
        {
            using (var launcher = Ui.Launch(Ui.SamplePlugin, Tests))
            {
                EditPluginsMode plugins = launcher.Modules.OfType<EditPluginsMode>().Single();
                launcher.ActiveControl = plugins.Button;
                // The dialog is no message box, so Answer hands it to this callback, which
                // unchecks the sample plug-in and confirms.
                Ui.Answer(plugins.Button.PerformClick, form =>
                {
                    CheckedListBox list = form.Controls.OfType<CheckedListBox>().Single();
                    Assert.Equal(new object[] { Ui.SamplePlugin, Tests }, list.CheckedItems.Cast<object>());
                    list.SetItemChecked(0, false);
                    form.AcceptButton.PerformClick();
                });
                // Only the still-checked path remains in the settings, the tabs are rebuilt from
                // it, and the reload does not duplicate the common modules.
                Assert.Equal(new[] { Tests }, Context.Get<NexusSettings>().PluginList);
                Assert.Equal(new[] { "Nexus", "Titled in full" }, Tabs(launcher));
                Assert.Single(launcher.Modules.OfType<EditPluginsMode>());
            }
        }

        [Fact]
        public void AnEmptyListLoadsThePluginsInSubfoldersOfPlugins()
        {
            string folder = Path.Combine(Program.ExecutableDirectory, "Plugins");
            // The plug-in sits in a subfolder, not directly in Plugins, which is where the empty
            // list is expected to look.
            Directory.CreateDirectory(Path.Combine(folder, "Sub"));
            File.Copy(Ui.SamplePlugin, Path.Combine(folder, "Sub", "SamplePlugin.dll"), true);
            try
            {
                // No paths are passed, so the stored plug-in list is an empty string.
                using (var launcher = Ui.Launch())
                {
                    Assert.Equal(new[] { "Nexus", "Sample Plug-in" }, Tabs(launcher));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void APluginReachesTheLauncherAndAClosingListenerThatCancelsKeepsItOpenUnsaved()
        {
            using (var launcher = Ui.Launch(Ui.SamplePlugin))
            {
                INexusLauncher face = Context.Get<INexusLauncher>();
                Assert.Same(launcher, face);
                // The listener cancels every close, so Close below leaves the form visible.
                face.NexusLauncherClosing += (sender, e) => e.Cancel = true;
                launcher.Bounds = new Rectangle(10, 20, 450, 210);
                face.MainForm.Close();
                Assert.True(launcher.Visible);
                // The registry still holds 100, 100, 335, 200 rather than the new 10, 20, 450,
                // 210, so the cancelled close wrote no bounds.
                Assert.Equal("100, 100, 335, 200", Registry.CurrentUser.OpenSubKey(@"Software\Nexus\Settings").GetValue("LauncherLocation"));
            }
        }
    }
}
