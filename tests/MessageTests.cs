/*
 * Tests the window-message paths: finding the running launcher by its title and handing it a
 * command line, the version check answered by a test window, and the idle event. HiddenWindow
 * replies through a WindowMessager bound to its handle, and its WndProc offers each message to the
 * messager before default handling.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Telterex.Framework;
using Xunit;

namespace Nexus.Tests
{
    public class MessageTests
    {
        // Plays the tools' hidden window: it answers "Nexus" with its version.
        class HiddenWindow : Form
        {
            WindowMessager m_Messager;

            public HiddenWindow(string version)
            {
                Text = "MuyTelterex - Hidden Window";
                // Reading Handle creates the window, so WndProc already runs before m_Messager is
                // set; the null check in WndProc covers those early messages.
                m_Messager = new WindowMessager(Handle);
                // Each received message is treated as the title of the asking window, which gets
                // the given version sent back.
                m_Messager.MessageRecieved += (sender, e) => m_Messager.SendMessage(NativeMethods.FindWindow(IntPtr.Zero, e.Message), version);
            }

            protected override void WndProc(ref Message m)
            {
                if (m_Messager == null || !m_Messager.HandleWindowMessage(ref m))
                {
                    base.WndProc(ref m);
                }
            }
        }

        [Fact]
        public void ASecondStartRestoresTheLauncherAndHandsOverItsCommandLine()
        {
            using (var launcher = Ui.Launch(Ui.SamplePlugin))
            {
                launcher.WindowState = FormWindowState.Minimized;
                // Pumping lets the minimize take effect before IsIconic is checked.
                Ui.Pump(100);
                Ui.Boxes.Clear();

                // as Program's second-start branch does
                IntPtr hWnd = NativeMethods.FindWindow(IntPtr.Zero, "Nexus");
                Assert.Equal(launcher.Handle, hWnd);
                if (NativeMethods.IsIconic(hWnd))
                {
                    NativeMethods.ShowWindowAsync(hWnd, NativeMethods.SW_RESTORE);
                }
                else
                {
                    NativeMethods.SetForegroundWindow(hWnd);
                }
                // The command line sent has the executable then the asset id, the same form
                // LaunchTokenizedAsset takes in AssetTests.
                WindowMessager.Send(hWnd, "Nexus.exe sample");

                // The launcher only acts on the message while the loop is pumped; Answer closes
                // the sample asset's message box meanwhile.
                Ui.Answer(() => Ui.Pump(200));
                Assert.Equal(FormWindowState.Normal, launcher.WindowState);
                Assert.Contains("Sample Asset: Opened Sample Asset.", Ui.Boxes);
            }
            // Disposing the launcher is expected to destroy the window the second start looked
            // for.
            Assert.Equal(IntPtr.Zero, NativeMethods.FindWindow(IntPtr.Zero, "Nexus"));
        }

        [Fact]
        public void TheToolsWindowAnsweringAnotherVersionBringsTheWarning()
        {
            // Both an outdated version and the current one are tried: only a mismatch should bring
            // the warning.
            foreach (string version in new[] { "0.0.1", ApplicationHelper.ProductVersion })
            {
                using (new HiddenWindow(version))
                using (Ui.Launch(Ui.SamplePlugin))
                {
                    Ui.Answer(() => Ui.Pump(200));
                    Assert.Equal(version != ApplicationHelper.ProductVersion, Ui.Shown("You are not running the latest stable version of Nexus."));
                }
            }
        }

        [Fact]
        public void IdleProcessRisesWhileIdleAndStopsWhenAMessageWaits()
        {
            using (var launcher = Ui.Launch(Ui.SamplePlugin))
            {
                Ui.Pump(100);
                int count = 0;
                launcher.IdleProcess += (sender, e) => count++;
                // The background thread posts an empty BeginInvoke after 200 ms, giving the idle
                // loop a pending message to stop on.
                new Thread(() =>
                {
                    Thread.Sleep(200);
                    launcher.BeginInvoke(new MethodInvoker(() => { }));
                }).Start();

                // Application_Idle is called directly and is expected to raise IdleProcess
                // repeatedly until that message is pending, then return leaving it unhandled.
                Ui.Call(launcher, "Application_Idle", null, EventArgs.Empty);
                Assert.True(count > 0);
                Assert.True(NativeMethods.MessagePending);
            }
        }
    }
}
