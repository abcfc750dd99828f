using System.Drawing;
using System.Windows.Forms;

namespace Telterex.Nexus.Launcher
{
    /// <summary>
    /// A module that is a window: its button fills and shows it, and closing it only hides it
    /// </summary>
    public abstract class ModuleForm : Form, INexusModule
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected ModuleForm()
        {
            Button = new ModuleButton(this);
            Text = Button.Text;
        }

        /// <summary>
        /// Button to trigger the module
        /// </summary>
        public ModuleButton Button { get; private set; }

        /// <summary>
        /// Category the module belongs to
        /// </summary>
        public INexusCategory Category { get; set; }

        /// <summary>
        /// Fills the window anew and shows it
        /// </summary>
        public void OnClickedModule()
        {
            Fill();
            Show();
            Activate();
        }

        /// <summary>
        /// Fills the window with what it shows now
        /// </summary>
        protected abstract void Fill();

        /// <summary>
        /// Lays out the list along that edge and a read-only text filling the rest; returns the text
        /// </summary>
        protected TextBox AddListAndText(ListBox list, DockStyle edge)
        {
            TextBox text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
            Size = new Size(640, 400);
            list.Dock = edge;
            Controls.Add(text);
            Controls.Add(list);
            return text;
        }

        /// <summary>
        /// The user's close hides the window, so that the module can show it again
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
