using Telterex.Framework;
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace Telterex.Nexus.Launcher
{
    static class Program
    {
        public static string ExecutableDirectory
        {
            get { return Path.GetDirectoryName(Application.ExecutablePath); }
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Figure out the name of the executing process
            ErrorHandling.AppName = Application.ProductName;
            ErrorHandling.AppVersion = ApplicationHelper.ProductVersion;
            ErrorHandling.ErrorReportRecipients.Add("reports.one@mail.example");
            ErrorHandling.ErrorReportRecipients.Add("reports.two@mail.example");
            ErrorHandling.CatchUnhandledExceptions();

            // Set this thread to have the friendly name "Main Thread"
            Thread.CurrentThread.Name = "Main Thread";

            // Ensure the app can only run as a single instance
            bool running;
            Mutex mutex = null;

            try
            {
                // Named mutex held for the process lifetime; running is false when another process
                // already owns it.
                mutex = new Mutex(true, "Nexus", out running);
                if (!running)
                {
                    // Another instance is already running
                    IntPtr hWnd = NativeMethods.FindWindow(IntPtr.Zero, "Nexus");
                    if (hWnd != IntPtr.Zero)
                    {
                        // Check if window is iconic (minimized)
                        if (NativeMethods.IsIconic(hWnd))
                        {
                            // If the form is minimized, restore it to normal size.
                            NativeMethods.ShowWindowAsync(hWnd, NativeMethods.SW_RESTORE);
                        }
                        else
                        {
                            // Bring other instance to front and activate.
                            NativeMethods.SetForegroundWindow(hWnd);
                        }

                        // Handle any command line arguements                    
                        WindowMessager.Send(hWnd, Environment.CommandLine);
                    }

                    // Cancel any further processing
                    return;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new NexusLauncher());
            }
            finally
            {
                // Null when the Mutex constructor threw; Close releases the handle so a new
                // instance can start.
                if (mutex != null)
                    mutex.Close();
            }
        }
    }
}
