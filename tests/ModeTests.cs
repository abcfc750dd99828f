/*
 * Covers NexusModeModule, the button that creates a mode: the sample mode's splash timing, how a
 * game connection enables the button and each kind of end disables it, and the refusals for a
 * non-mode type or a category lacking a framework. The module's splash screen is read from a
 * private field by reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telterex.Framework;
using Telterex.Nexus.Launcher;
using Xunit;

namespace Nexus.Tests
{
    public class ModeTests
    {
        static Form Splash(NexusModeModule module)
        {
            // If the field is renamed, GetField returns null and the GetValue call then throws.
            return (Form)typeof(NexusModeModule).GetField("m_SplashScreen", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(module);
        }

        [Fact]
        public void TheSampleModeButtonShowsTheSplashUntilEachModeIsCreated()
        {
            using (var launcher = Ui.Launch(Ui.SamplePlugin))
            {
                NexusModeModule module = launcher.Modules.OfType<NexusModeModule>().Single();
                Assert.True(module.Button.Enabled);
                Assert.Equal("Loading Sample Mode", ((SplashScreen)Splash(module)).Message);

                // Two clicks 250 ms apart: the splash is expected still visible 400 ms after the
                // second click and gone 500 ms later, so it waits for each mode to be created.
                module.OnClickedModule();
                Ui.Pump(250);
                module.OnClickedModule();
                Ui.Pump(400);
                Assert.True(Splash(module).Visible);
                Ui.Pump(500);
                Assert.False(Splash(module).Visible);
            }
        }

        [Fact]
        public void AConnectionEnablesTheButtonAndEachEndDisablesItAndHidesTheSplash()
        {
            using (var launcher = Ui.Launch(Ui.SamplePlugin))
            {
                launcher.AttachCategory(typeof(GameCategory));
                var game = launcher.GetCategory<GameCategory>().NexusFramework;
                var module = launcher.Modules.OfType<GameModule>().Single();
                Assert.False(module.Button.Enabled);
                // Before Connect the button is disabled, yet calling the click handler directly
                // still runs and reports that no game is connected.
                Ui.Answer(module.OnClickedModule);
                Assert.Contains("Cannot Add Client: No game is connected.", Ui.Boxes);

                // Each of the three ways a game can end follows a fresh Connect, so every one is
                // checked for disabling the button and hiding an open splash.
                foreach (Action end in new Action[] { game.Shutdown, game.Crash, game.LoseConnection })
                {
                    game.Connect();
                    Assert.True(module.Button.Enabled);
                    module.OnClickedModule();
                    Assert.True(Splash(module).Visible);
                    end();
                    Assert.False(module.Button.Enabled);
                    Assert.False(Splash(module).Visible);
                }
            }
        }

        [Fact]
        public void AModeModuleRefusesATypeThatIsNoModeAndACategoryWithoutFramework()
        {
            using (var launcher = Ui.Launch(Ui.SamplePlugin))
            {
                launcher.AttachCategory(typeof(GameCategory));
                Ui.Answer(launcher.Modules.OfType<WrongTypeModule>().Single().OnClickedModule);
                Assert.Contains(": NexusModeModule requires a INexusMode type!", Ui.Boxes);

                // Attaching PlainCategory is expected to fail while creating GameModule and record
                // that in ErrorHandling; its tab, the last one, is then expected to hold no module
                // buttons.
                Ui.Answer(() => launcher.AttachCategory(typeof(PlainCategory)));
                Assert.Equal("Failed to create GameModule", ErrorHandling.Errors.Last().Message);
                Assert.Empty(launcher.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().Last().Controls[0].Controls);
            }
        }
    }
}
