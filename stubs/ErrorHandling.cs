// Stand-in for the framework's error reporting. No mail server is here: the box names where a report
// goes, and nothing is sent.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Telterex.Framework
{
    /// <summary>
    /// Tells the user of errors and keeps them for the run.
    /// </summary>
    public static class ErrorHandling
    {
        static ErrorHandling()
        {
            ErrorReportRecipients = new List<string>();
            Errors = new List<ErrorReport>();
        }

        /// <summary>
        /// Name of the program, in the caption of the box.
        /// </summary>
        public static string AppName { get; set; }

        /// <summary>
        /// Version of the program, in the caption of the box.
        /// </summary>
        public static string AppVersion { get; set; }

        /// <summary>
        /// Where a report of an error goes.
        /// </summary>
        public static List<string> ErrorReportRecipients { get; private set; }

        /// <summary>
        /// The errors reported in this run, oldest first.
        /// </summary>
        public static List<ErrorReport> Errors { get; private set; }

        /// <summary>
        /// Sends the exceptions that nothing catches, on the UI thread and elsewhere, to Error.
        /// </summary>
        public static void CatchUnhandledExceptions()
        {
            Application.ThreadException += (sender, e) => Error(e.Exception, "Unhandled exception.");
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => Error((Exception)e.ExceptionObject, "Unhandled exception.");
        }

        /// <summary>
        /// Keeps the error and shows it in a modal box.
        /// </summary>
        public static void Error(Exception exception, string message)
        {
            Errors.Add(new ErrorReport(message, exception));
            MessageBox.Show(
                message + "\n\n" + exception.GetType().Name + ": " + exception.Message
                + "\n\nA report goes to: " + string.Join("; ", ErrorReportRecipients) + " (not sent: no mail server here).",
                AppName + " " + AppVersion, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// One reported error.
    /// </summary>
    public class ErrorReport
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ErrorReport(string message, Exception exception)
        {
            Time = DateTime.Now;
            Message = message;
            Exception = exception;
        }

        /// <summary>
        /// When it was reported.
        /// </summary>
        public DateTime Time { get; private set; }

        /// <summary>
        /// What the program was doing.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// The exception.
        /// </summary>
        public Exception Exception { get; private set; }
    }
}
