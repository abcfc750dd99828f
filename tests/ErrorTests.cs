/*
 * Checks the shared ErrorHandling service: how an error is shown with program name, version and
 * report recipients, that unhandled UI-thread exceptions are caught and recorded, and that the
 * exception browser lists recorded errors with their stack traces.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Telterex.Framework;
using Telterex.Nexus.Launcher;
using Xunit;

namespace Nexus.Tests
{
    public class ErrorTests
    {
        /// <summary>
        /// Throws and catches so the returned exception carries a stack trace naming this method,
        /// which the browser test looks for.
        /// </summary>
        static Exception Thrown()
        {
            try
            {
                throw new InvalidOperationException("thrown");
            }
            catch (Exception error)
            {
                return error;
            }
        }

        [Fact]
        public void AnErrorIsShownWithTheProgramAndWhereItsReportGoesAndKept()
        {
            ErrorHandling.AppName = "Nexus";
            ErrorHandling.AppVersion = "1.2.3";
            ErrorHandling.ErrorReportRecipients.Add("team@mail.example");
            // Hooking unhandled exceptions here is what routes the OnThreadException call below to
            // ErrorHandling.
            ErrorHandling.CatchUnhandledExceptions();
            Ui.Boxes.Clear();

            Ui.Answer(() => ErrorHandling.Error(Thrown(), "Doing something."));
            // The expected text puts name and version before the message, then the exception type
            // and message, then the recipients with a note that nothing was sent.
            Assert.Equal("Nexus 1.2.3: Doing something.\n\nInvalidOperationException: thrown\n\nA report goes to: team@mail.example (not sent: no mail server here).", Ui.Boxes.Single());
            Assert.Equal("Doing something.", ErrorHandling.Errors.Last().Message);

            // Raising the thread exception directly copies what a failing click handler would
            // cause, and the error list is expected to keep the exception itself.
            Ui.Answer(() => Application.OnThreadException(new ApplicationException("from a click")));
            Assert.True(Ui.Shown("Unhandled exception.\n\nApplicationException: from a click"));
            Assert.Equal("from a click", ErrorHandling.Errors.Last().Exception.Message);
        }

        [Fact]
        public void TheExceptionBrowserListsTheErrorsNewestLastAndShowsTheChosenStack()
        {
            using (var launcher = Ui.Launch(Ui.SamplePlugin))
            {
                Ui.Answer(() => ErrorHandling.Error(Thrown(), "Last one."));
                var browser = launcher.Modules.OfType<ExceptionBrowserForm>().Single();
                browser.Button.PerformClick();
                ListBox list = browser.Controls.OfType<ListBox>().Single();
                Assert.Equal(ErrorHandling.Errors.Count, list.Items.Count);
                // New errors are expected at the end of the list, each entry ending in its
                // message, two spaces, then exception type and message.
                Assert.EndsWith("Last one.  InvalidOperationException: thrown", (string)list.Items[list.Items.Count - 1]);
                list.SelectedIndex = list.Items.Count - 1;
                Assert.Contains("at Nexus.Tests.ErrorTests.Thrown", browser.Controls.OfType<TextBox>().Single().Text);
                browser.Dispose();
            }
        }
    }
}
