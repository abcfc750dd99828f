// Stand-in for the framework's asset system: the game's asset paths, and the assets and asset viewers
// that plug-ins add.
using System;
using System.Collections.Generic;
using System.IO;
using Telterex.Framework.FirePlace;

namespace Telterex.Framework
{
    /// <summary>
    /// The game's asset paths.
    /// </summary>
    public static class Available
    {
        static Available()
        {
            AssetPaths = new List<string>();
        }

        /// <summary>
        /// Folders that hold the game's assets.
        /// </summary>
        public static List<string> AssetPaths { get; private set; }

        /// <summary>
        /// Establishes the asset paths of the game: the folder Mods\game beside the executable.
        /// </summary>
        public static void Startup(string game)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.Combine("Mods", game));
            AssetPaths.Clear();
            if (!Directory.Exists(path))
            {
                throw new DirectoryNotFoundException("No mods folder for " + game + ": " + path);
            }
            AssetPaths.Add(path);
        }
    }

    /// <summary>
    /// What the asset browser shows and launches.
    /// </summary>
    public interface IAssetTarget
    {
        /// <summary>
        /// Name shown.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Opens it.
        /// </summary>
        void Launch();
    }

    /// <summary>
    /// An asset, found by its id.
    /// </summary>
    public interface IAssetProvider : IAssetTarget
    {
        /// <summary>
        /// Id of the asset.
        /// </summary>
        string Id { get; }
    }

    /// <summary>
    /// Gathers everything that can be launched from the asset browser.
    /// </summary>
    public interface IAssetTargetCollector
    {
        /// <summary>
        /// The targets.
        /// </summary>
        IEnumerable<IAssetTarget> AssetTargets { get; }
    }

    /// <summary>
    /// Holds the assets.
    /// </summary>
    public interface IAssetManager
    {
        /// <summary>
        /// The assets.
        /// </summary>
        IList<IAssetProvider> Assets { get; }

        /// <summary>
        /// Launches the asset with that id.
        /// </summary>
        void LaunchAsset(string id);
    }

    /// <summary>
    /// Holds the assets and the asset viewers that plug-ins add.
    /// </summary>
    public class AssetManager : IAssetManager, IAssetViewerManager
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AssetManager()
        {
            Assets = new List<IAssetProvider>();
            AssetViewers = new List<IAssetViewerProvider>();
        }

        /// <summary>
        /// The assets.
        /// </summary>
        public IList<IAssetProvider> Assets { get; private set; }

        /// <summary>
        /// The asset viewers.
        /// </summary>
        public IList<IAssetViewerProvider> AssetViewers { get; private set; }

        /// <summary>
        /// Launches the asset with that id; an unknown id is reported.
        /// </summary>
        public void LaunchAsset(string id)
        {
            foreach (IAssetProvider asset in Assets)
            {
                if (asset.Id == id)
                {
                    asset.Launch();
                    return;
                }
            }

            ErrorHandling.Error(new KeyNotFoundException("No asset has the id " + id), "Unable to launch asset.");
        }
    }
}

namespace Telterex.Framework.FirePlace
{
    /// <summary>
    /// A viewer of assets.
    /// </summary>
    public interface IAssetViewerProvider : IAssetTarget
    {
    }

    /// <summary>
    /// Holds the asset viewers.
    /// </summary>
    public interface IAssetViewerManager
    {
        /// <summary>
        /// The asset viewers.
        /// </summary>
        IList<IAssetViewerProvider> AssetViewers { get; }
    }
}
