using System.ComponentModel;
using System.Windows.Forms;
using Telterex.Framework;
using Telterex.Framework.FirePlace;
using Telterex.Nexus;
using Telterex.Nexus.Launcher;

namespace SamplePlugin
{
    /// <summary>
    /// The sample's tab: a connection to the game, a button for its mode, one asset and one viewer
    /// </summary>
    [DisplayName("Sample")]
    [Description("The example plug-in")]
    public class SampleCategory : INexusCategory, INexusFrameworkProvider, INexusCategoryDisplayNameProvider
    {
        SampleAsset m_Asset = new SampleAsset("sample", "Sample Asset");
        SampleAsset m_Viewer = new SampleAsset(null, "Sample Viewer");

        /// <summary>
        /// Constructor
        /// </summary>
        public SampleCategory()
        {
            NexusFramework = new NexusFramework();
            ModuleFactory = new ModuleFactory(this);
            ModuleFactory.Add<SampleModeModule>();
        }

        /// <summary>
        /// The connection to the game
        /// </summary>
        public NexusFramework NexusFramework { get; private set; }

        /// <summary>
        /// Makers of the modules
        /// </summary>
        public ModuleFactory ModuleFactory { get; private set; }

        /// <summary>
        /// Title of the tab
        /// </summary>
        public string FullDisplayName
        {
            get { return "Sample Plug-in"; }
        }

        /// <summary>
        /// Connects to the game and adds the asset and the viewer
        /// </summary>
        public void OnNexusAttach(NexusContextEventArgs e)
        {
            NexusFramework.Connect();
            Context.Get<IAssetManager>().Assets.Add(m_Asset);
            Context.Get<IAssetViewerManager>().AssetViewers.Add(m_Viewer);
        }

        /// <summary>
        /// Takes the asset and the viewer away
        /// </summary>
        public void OnNexusDetach()
        {
            Context.Get<IAssetManager>().Assets.Remove(m_Asset);
            Context.Get<IAssetViewerManager>().AssetViewers.Remove(m_Viewer);
        }
    }

    /// <summary>
    /// The sample's mode in the game
    /// </summary>
    [DisplayName("Sample Mode")]
    public class SampleMode : INexusMode
    {
    }

    /// <summary>
    /// Button that starts the sample's mode
    /// </summary>
    public class SampleModeModule : NexusModeModule
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SampleModeModule() : base(typeof(SampleMode))
        {
        }
    }

    /// <summary>
    /// An asset, or a viewer when it has no id; launching it names it in a box
    /// </summary>
    public class SampleAsset : IAssetProvider, IAssetViewerProvider
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SampleAsset(string id, string name)
        {
            Id = id;
            Name = name;
        }

        /// <summary>
        /// Id of the asset
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Name shown
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Names the asset in a box
        /// </summary>
        public void Launch()
        {
            MessageBox.Show("Opened " + Name + ".", Name);
        }
    }
}
