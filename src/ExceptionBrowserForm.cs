using System.ComponentModel;
using System.Windows.Forms;
using Telterex.Framework;

namespace Telterex.Nexus.Launcher
{
    /// <summary>
    /// Lists the errors reported in this run; choosing one shows its whole exception
    /// </summary>
    [DisplayName("Exception Browser")]
    public class ExceptionBrowserForm : ModuleForm
    {
        ListBox m_Errors = new ListBox();
        TextBox m_Exception;

        /// <summary>
        /// Constructor
        /// </summary>
        public ExceptionBrowserForm()
        {
            m_Exception = AddListAndText(m_Errors, DockStyle.Top);
            m_Errors.Height = 150;
            m_Errors.SelectedIndexChanged += (sender, e) =>
            {
                m_Exception.Text = m_Errors.SelectedIndex < 0 ? string.Empty : ErrorHandling.Errors[m_Errors.SelectedIndex].Exception.ToString();
            };
        }

        /// <summary>
        /// Lists the errors, newest last
        /// </summary>
        protected override void Fill()
        {
            m_Errors.Items.Clear();
            m_Exception.Text = string.Empty;
            foreach (ErrorReport error in ErrorHandling.Errors)
            {
                m_Errors.Items.Add(string.Format("{0:T}  {1}  {2}: {3}", error.Time, error.Message, error.Exception.GetType().Name, error.Exception.Message));
            }
        }
    }
}
