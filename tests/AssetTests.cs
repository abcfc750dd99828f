/*
 * Drives the launcher's asset features through the Ui helper: a start with the Mods folder moved
 * away, the asset and script browsers, and asset ids given as a command line. Each test launches
 * with only the sample plug-in, reaches private handlers by reflection through Ui.Call, and reads
 * the captions and texts of answered modal windows from Ui.Boxes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telterex.Framework;
using Telterex.Nexus.Launcher;
using Xunit;

namespace Nexus.Tests
{
    public class AssetTests
    {
        [Fact]
        public void AStartWithoutTheModsFolderReportsTheAssetPaths()
        {
            string mods = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Mods");
            // The Mods folder beside the test binaries is renamed rather than deleted, so the
            // finally block can restore it even when the assertion fails.
            Directory.Move(mods, mods + ".away");
            try
            {
                // The launcher is disposed at once; only the error window raised while starting
                // matters here.
                Ui.Launch(Ui.SamplePlugin).Dispose();
                Assert.True(Ui.Shown("Error establishing asset paths."));
            }
            finally
            {
                Directory.Move(mods + ".away", mods);
            }
        }

        [Fact]
        public void TheAssetBrowserListsAssetsThenViewersLaunchesOnDoubleClickAndKeepsItsBounds()
        {
            using (var launcher = Ui.Launch(Ui.SamplePlugin))
            {
                var browser = launcher.Modules.OfType<AssetBrowserForm>().Single();
                browser.OnClickedModule();
                ListBox list = browser.Controls.OfType<ListBox>().Single();
                // Assets are expected before viewers, each listed by its IAssetTarget name.
                Assert.Equal(new[] { "Sample Asset", "Sample Viewer" }, list.Items.Cast<IAssetTarget>().Select(t => t.Name));
                list.SelectedIndex = 1;
                // The double-click is raised through the protected OnDoubleClick, and Answer
                // closes the message box the viewer opens, recording it as caption and text.
                Ui.Answer(() => Ui.Call(list, "OnDoubleClick", EventArgs.Empty));
                Assert.Contains("Sample Viewer: Opened Sample Viewer.", Ui.Boxes);

                // Setting Bounds is expected to update the shared settings at once, with no close
                // or save step in between.
                browser.Bounds = new Rectangle(30, 40, 300, 200);
                Assert.Equal(browser.Bounds, Context.Get<NexusSettings>().AssetBrowserLocation);
                browser.Dispose();
            }
        }

        [Fact]
        public void TheScriptBrowserListsTheScriptsAndShowsTheChosenOnesText()
        {
            using (var launcher = Ui.Launch(Ui.SamplePlugin))
            {
                var browser = launcher.Modules.OfType<ScriptBrowserForm>().Single();
                browser.OnClickedModule();
                ListBox list = browser.Controls.OfType<ListBox>().Single();
                // The script list holds FileInfo items, so names are compared without their
                // folder.
                Assert.Equal(new[] { "Sample.lua" }, list.Items.Cast<FileInfo>().Select(f => f.Name));
                list.SelectedIndex = 0;
                TextBox text = browser.Controls.OfType<TextBox>().Single();
                Assert.Contains("Hello from the sample script", text.Text);
                Assert.True(text.ReadOnly);
                browser.Dispose();
            }
        }

        [Fact]
        public void AnAssetIdOnTheCommandLineIsLaunchedAndAnUnknownOneReported()
        {
            using (var launcher = Ui.Launch(Ui.SamplePlugin))
            {
                Ui.Boxes.Clear();
                // The first token is the executable path, quoted because it contains a space, and
                // the second is the asset id; "sample" is expected to open the sample asset and
                // "nothing" to be reported, giving exactly two boxes in that order.
                Ui.Answer(() => Ui.Call(launcher, "LaunchTokenizedAsset", "\"C:\\Program Files\\Nexus.exe\" sample"));
                Ui.Answer(() => Ui.Call(launcher, "LaunchTokenizedAsset", "Nexus.exe nothing"));
                Assert.Equal("Sample Asset: Opened Sample Asset.", Ui.Boxes[0]);
                Assert.Contains("Unable to launch asset.", Ui.Boxes[1]);
                Assert.Equal(2, Ui.Boxes.Count);
            }
        }
    }
}
