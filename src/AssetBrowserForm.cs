using System;
using System.ComponentModel;
using System.Windows.Forms;
using Telterex.Framework;

namespace Telterex.Nexus.Launcher
{
    /// <summary>
    /// Lists the asset targets; double-clicking one launches it
    /// </summary>
    [DisplayName("Asset Browser")]
    public class AssetBrowserForm : ModuleForm
    {
        ListBox m_Targets = new ListBox();

        /// <summary>
        /// Constructor
        /// </summary>
        public AssetBrowserForm()
        {
            m_Targets.Dock = DockStyle.Fill;
            m_Targets.DisplayMember = "Name";
            m_Targets.DoubleClick += (sender, e) =>
            {
                IAssetTarget target = m_Targets.SelectedItem as IAssetTarget;
                if (target != null)
                {
                    target.Launch();
                }
            };
            Controls.Add(m_Targets);

            // The bounds are kept in the settings while shown
            EventHandler keep = (sender, e) =>
            {
                if (Visible)
                {
                    Context.Get<NexusSettings>().AssetBrowserLocation = Bounds;
                }
            };
            LocationChanged += keep;
            SizeChanged += keep;
        }

        /// <summary>
        /// Lists every target of the collector and takes the kept bounds
        /// </summary>
        protected override void Fill()
        {
            m_Targets.Items.Clear();
            foreach (IAssetTarget target in Context.Get<IAssetTargetCollector>().AssetTargets)
            {
                m_Targets.Items.Add(target);
            }

            if (!Context.Get<NexusSettings>().AssetBrowserLocation.IsEmpty)
            {
                StartPosition = FormStartPosition.Manual;
                Bounds = Context.Get<NexusSettings>().AssetBrowserLocation;
            }
        }
    }
}
