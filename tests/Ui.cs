/*
 * Test harness shared by all test classes: it seeds the registry with a plug-in list, creates and
 * shows a launcher, pumps Windows messages, reaches private members by reflection, and closes or
 * answers modal windows through a timer. Test parallelization is switched off for the assembly
 * since every test shares the registry key, Boxes, and the static settings and error state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Telterex.Framework;
using Telterex.Nexus.Launcher;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Nexus.Tests
{
    // Starts the launcher as Program does and plays the user: pumps the UI and answers modal windows.
    static class Ui
    {
        /// <summary>
        /// Resolved from the test binaries' folder four levels up into the build's Plugins folder;
        /// GetFullPath makes it the absolute path stored in settings and compared in tests.
        /// </summary>
        public static readonly string SamplePlugin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../bin/Plugins/SamplePlugin.dll"));

        // Caption and text of each modal window answered since the last launch.
        public static readonly List<string> Boxes = new List<string>();

        public static NexusLauncher Launch(params string[] plugins)
        {
            // Each launch wipes the whole Nexus key so settings from an earlier test cannot leak
            // in; false keeps a missing key from throwing.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Nexus", false);
            // Paths are joined with semicolons, the form PluginList splits back; no arguments give
            // an empty string.
            RegistryObject.Save(new NexusSettings { Plugins = string.Join(";", plugins) }, @"Software\Nexus\Settings");
            Boxes.Clear();
            return Start();
        }

        public static NexusLauncher Start()
        {
            NexusLauncher launcher = new NexusLauncher();
            // Showing runs inside Answer so windows raised while loading plug-ins are recorded and
            // closed instead of blocking the test.
            Answer(() =>
            {
                launcher.Show();
                Pump(100);
            });
            return launcher;
        }

        public static bool Shown(string text)
        {
            return Boxes.Any(box => box.Contains(text));
        }

        // Runs the action; each modal window that opens meanwhile is kept in Boxes, then handed to answer when it
        // is no message box, or else closed.
        public static void Answer(Action action, Action<Form> answer = null)
        {
            // A Windows Forms timer fires on the UI thread whenever messages are pumped, which a
            // modal loop does, so Tick runs while action is blocked inside a modal window.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // The list is copied first because closing a form changes Application.OpenForms
                // during iteration.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    // Message boxes are recognized by a private msgbox_text field on the form
                    // type; other modal forms have none and are recorded with an empty text.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Boxes.Add(form.Text + ": " + (text != null ? text.GetValue(form) : null));
                    if (answer != null && text == null)
                    {
                        answer(form);
                    }
                    else
                    {
                        form.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // The timer is disposed even when action throws, so no later code has its modal
                // windows closed behind it.
                timer.Dispose();
            }
        }

        public static void Pump(int milliseconds)
        {
            // At least one DoEvents runs even for zero milliseconds, since the time check comes
            // after the first pass.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            while (DateTime.Now < end);
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Only non-public instance methods of the runtime type are searched, so a public or
            // static name gives null and the Invoke call then throws.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }
    }
}
