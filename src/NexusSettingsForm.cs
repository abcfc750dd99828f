using System;
using System.Windows.Forms;
using Telterex.Framework;

namespace Telterex.Nexus.Launcher
{
    /// <summary>
    /// Edits a category's settings in a property grid
    /// </summary>
    public class NexusSettingsForm : Form
    {
        PropertyGrid m_Grid = new PropertyGrid();
        IPropertyGridDescriptor m_Descriptor;

        /// <summary>
        /// Constructor
        /// </summary>
        public NexusSettingsForm()
        {
            StartPosition = FormStartPosition.Manual;
            m_Grid.Dock = DockStyle.Fill;
            m_Grid.PropertyValueChanged += (sender, e) =>
            {
                if (m_Descriptor != null)
                {
                    m_Descriptor.OnPropertyChanged(m_Grid, e);
                }
            };
            Controls.Add(m_Grid);

            // The bounds are kept in the settings while shown
            EventHandler keep = (sender, e) =>
            {
                if (Visible)
                {
                    Context.Get<NexusSettings>().SettingsLocation = Bounds;
                }
            };
            LocationChanged += keep;
            SizeChanged += keep;
        }

        /// <summary>
        /// Shows the object's settings; a descriptor fills the grid itself and hears each edit
        /// </summary>
        public void SelectedObject(object item)
        {
            m_Descriptor = item as IPropertyGridDescriptor;
            if (m_Descriptor != null)
            {
                m_Descriptor.OnEnterDescriptor(m_Grid);
            }
            else
            {
                m_Grid.SelectedObject = item;
            }

            Text = ReflectionHelper.GetDisplayName(item) + " Settings";
            Bounds = Context.Get<NexusSettings>().SettingsLocation;
            Show();
            Activate();
        }

        /// <summary>
        /// The user's close hides the form, so that it can be shown again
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
