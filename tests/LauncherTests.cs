/*
 * Exercises the launcher window itself: its tabs and common modules, docking driven by edits in
 * the settings grid, clamping of stored bounds onto the screen, keeping bounds across a close and
 * restart, and the RegistryObject load and save of settings. Settings are reached through
 * Context.Get, which the tests expect to return the same instance the launcher and the settings
 * form use.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Telterex.Framework;
using Telterex.Nexus.Launcher;
using Xunit;

namespace Nexus.Tests
{
    public class LauncherTests
    {
        [Fact]
        public void StartShowsTheNexusTabWithItsFourModulesThenTheSampleTab()
        {
            using (var launcher = Ui.Launch(Ui.SamplePlugin))
            {
                TabControl tabs = launcher.Controls.OfType<TabControl>().Single();
                Assert.Equal(new[] { "Nexus", "Sample Plug-in" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.Equal("Common Nexus modules for all categories", tabs.TabPages[0].ToolTipText);
                // The common modules are expected as the buttons inside the first control of the
                // Nexus tab, in alphabetical order.
                Assert.Equal(new[] { "Asset Browser", "Exception Browser", "Script Browser", "Select Plugins" },
                    tabs.TabPages[0].Controls[0].Controls.Cast<Control>().Select(b => b.Text));
            }
        }

        [Fact]
        public void SettingsEditsDockTheLauncherAtOnceAndUndockingGivesBackItsPlace()
        {
            using (var launcher = Ui.Launch(Ui.SamplePlugin))
            {
                // The floating bounds are set before docking so that undocking can be checked to
                // restore exactly them.
                Rectangle floating = new Rectangle(120, 130, 500, 250);
                launcher.Bounds = floating;
                // The settings form is opened through the private menu handler; it is not shown
                // modally, so it is found among OpenForms rather than answered.
                Ui.Call(launcher, "menuCategorySettings_Click", null, EventArgs.Empty);
                var form = (NexusSettingsForm)Application.OpenForms.OfType<NexusSettingsForm>().Last();
                PropertyGrid grid = form.Controls.OfType<PropertyGrid>().Single();
                NexusSettings settings = (NexusSettings)grid.SelectedObject;
                Assert.Same(Context.Get<NexusSettings>(), settings);

                settings.DockToWorkspace = true;
                // Changing a property on the object does not notify the grid, so each edit is
                // followed by raising the grid's protected OnPropertyValueChanged.
                Ui.Call(grid, "OnPropertyValueChanged", new PropertyValueChangedEventArgs(null, false));
                settings.DockStyle = AppBarHelper.AppDockStyle.Right;
                Ui.Call(grid, "OnPropertyValueChanged", new PropertyValueChangedEventArgs(null, AppBarHelper.AppDockStyle.Left));
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                // Docked right, the launcher is expected to take a 445-wide strip at the right of
                // the working area, as tall as the area but at most 1200; for a 1920 by 1040 area
                // with Top 0 that is (1475, 0, 445, 1040).
                Assert.Equal(new Rectangle(area.Right - 445, area.Top, 445, Math.Min(area.Height, 1200)), launcher.Bounds);

                settings.DockToWorkspace = false;
                Ui.Call(grid, "OnPropertyValueChanged", new PropertyValueChangedEventArgs(null, true));
                Assert.Equal(floating, launcher.Bounds);
                form.Dispose();
            }
        }

        [Fact]
        public void UndockedBoundsAreClampedOntoTheScreenOnEachEdge()
        {
            using (var launcher = Ui.Launch(Ui.SamplePlugin))
            {
                NexusSettings settings = Context.Get<NexusSettings>();
                Size screen = SystemInformation.VirtualScreen.Size;
                // A 10 by 10 rectangle off the top-left corner is expected to move to the origin
                // and grow to 445 by 203, so the expectation implies a minimum size as well as
                // clamping.
                settings.LauncherLocation = new Rectangle(-50, -60, 10, 10);
                settings.ApplySettings();
                Assert.Equal(new Rectangle(0, 0, 445, 203), launcher.Bounds);
                // A rectangle starting at the far corner of the virtual screen is expected to be
                // pushed back by its own size; on a 1920 by 1080 screen it lands at (1420, 780).
                settings.LauncherLocation = new Rectangle(screen.Width, screen.Height, 500, 300);
                settings.ApplySettings();
                Assert.Equal(new Rectangle(screen.Width - 500, screen.Height - 300, 500, 300), launcher.Bounds);
            }
        }

        [Fact]
        public void ClosingKeepsTheBoundsForTheNextStart()
        {
            var launcher = Ui.Launch(Ui.SamplePlugin);
            launcher.Bounds = new Rectangle(50, 60, 460, 210);
            launcher.Close();
            // Start, not Launch, is used so the registry written at close is not wiped first.
            using (var again = Ui.Start())
            {
                Assert.Equal(new Rectangle(50, 60, 460, 210), again.Bounds);
            }
        }

        [Fact]
        public void RegistryObjectKeepsThePublicPropertiesButTheIgnoredAndLeavesAbsentOnesAlone()
        {
            const string path = @"Software\Nexus\Test";
            // With false, a missing key does not throw, so the first run also starts from an empty
            // key.
            Registry.CurrentUser.DeleteSubKeyTree(path, false);
            RegistryObject.Save(new NexusSettings { Plugins = "A;B", DockStyle = AppBarHelper.AppDockStyle.Bottom, LauncherLocation = new Rectangle(1, 2, 3, 4) }, path);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path, true))
            {
                Assert.Equal("A;B", key.GetValue("Plugins"));
                // PluginList is expected to be derived from Plugins and not stored as a value of
                // its own.
                Assert.Null(key.GetValue("PluginList"));
                // Removing MonitorIndex checks that Load leaves a property alone when its value is
                // absent, so the 7 set below survives.
                key.DeleteValue("MonitorIndex");
            }

            var loaded = new NexusSettings { MonitorIndex = 7 };
            RegistryObject.Load(loaded, path);
            Assert.Equal(new[] { "A", "B" }, loaded.PluginList);
            Assert.Equal(AppBarHelper.AppDockStyle.Bottom, loaded.DockStyle);
            Assert.Equal(new Rectangle(1, 2, 3, 4), loaded.LauncherLocation);
            Assert.Equal(7, loaded.MonitorIndex);
        }
    }
}
