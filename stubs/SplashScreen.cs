// Stand-in for the framework's splash screen: a small borderless window with an image and a message.
using System.Drawing;
using System.Windows.Forms;

namespace Telterex.Framework
{
    /// <summary>
    /// Borderless window shown while something loads.
    /// </summary>
    public class SplashScreen : Form
    {
        Label m_Message = new Label();
        PictureBox m_CaptionImage = new PictureBox();

        /// <summary>
        /// Constructor
        /// </summary>
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(320, 80);
            BackColor = Color.Black;
            ForeColor = Color.White;

            m_Message.Dock = DockStyle.Fill;
            m_Message.TextAlign = ContentAlignment.MiddleCenter;
            m_CaptionImage.Dock = DockStyle.Left;
            m_CaptionImage.SizeMode = PictureBoxSizeMode.CenterImage;
            m_CaptionImage.Visible = false;
            Controls.Add(m_Message);
            Controls.Add(m_CaptionImage);
        }

        /// <summary>
        /// Text shown, also the window's title.
        /// </summary>
        public string Message
        {
            get { return m_Message.Text; }
            set { Text = m_Message.Text = value; }
        }

        /// <summary>
        /// Image shown left of the text; none when null.
        /// </summary>
        public Image CaptionImage
        {
            get { return m_CaptionImage.Image; }
            set
            {
                m_CaptionImage.Image = value;
                m_CaptionImage.Visible = value != null;
            }
        }
    }
}
