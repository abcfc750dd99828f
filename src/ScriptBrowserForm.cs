using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Telterex.Framework;

namespace Telterex.Nexus.Launcher
{
    /// <summary>
    /// Lists the script files under the asset paths; choosing one shows its text
    /// </summary>
    [DisplayName("Script Browser")]
    public class ScriptBrowserForm : ModuleForm
    {
        ListBox m_Scripts = new ListBox();
        TextBox m_Script;

        /// <summary>
        /// Constructor
        /// </summary>
        public ScriptBrowserForm()
        {
            m_Script = AddListAndText(m_Scripts, DockStyle.Left);
            m_Scripts.Width = 200;
            m_Scripts.DisplayMember = "Name";
            m_Scripts.SelectedIndexChanged += (sender, e) =>
            {
                FileInfo script = m_Scripts.SelectedItem as FileInfo;
                m_Script.Text = script != null ? File.ReadAllText(script.FullName) : string.Empty;
            };
        }

        /// <summary>
        /// Lists the *.lua files under the asset paths
        /// </summary>
        protected override void Fill()
        {
            m_Scripts.Items.Clear();
            m_Script.Text = string.Empty;
            foreach (string path in Available.AssetPaths)
            {
                foreach (string file in Directory.GetFiles(path, "*.lua", SearchOption.AllDirectories))
                {
                    m_Scripts.Items.Add(new FileInfo(file));
                }
            }
        }
    }
}
