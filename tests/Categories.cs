/*
 * Supplies test-only categories and modules: an abstract base that gives each category an empty
 * ModuleFactory and no-op attach hooks, and concrete categories that differ in whether they carry
 * a NexusFramework, a display-name provider or the DisableCategory attribute.
 */
using System.ComponentModel;
using Telterex.Nexus;
using Telterex.Nexus.Launcher;

namespace Nexus.Tests
{
    // Categories of a plug-in of the tests' own. All but TitledCategory are disabled, so that loading this
    // assembly gives one tab; the tests attach the others themselves.

    public abstract class TestCategory : INexusCategory
    {
        protected TestCategory()
        {
            // Derived constructors add their modules to this factory, so it must exist before
            // their bodies run; the base constructor runs first, which guarantees that.
            ModuleFactory = new ModuleFactory(this);
        }

        public ModuleFactory ModuleFactory { get; private set; }

        public void OnNexusAttach(NexusContextEventArgs e)
        {
        }

        public void OnNexusDetach()
        {
        }
    }

    public class TitledCategory : TestCategory, INexusCategoryDisplayNameProvider
    {
        public string FullDisplayName
        {
            get { return "Titled in full"; }
        }
    }

    [DisableCategory]
    public class GameCategory : TestCategory, INexusFrameworkProvider
    {
        public GameCategory()
        {
            NexusFramework = new NexusFramework();
            ModuleFactory.Add<GameModule>();
            ModuleFactory.Add<WrongTypeModule>();
        }

        public NexusFramework NexusFramework { get; private set; }
    }

    [DisableCategory]
    public class PlainCategory : TestCategory
    {
        public PlainCategory()
        {
            // Without INexusFrameworkProvider this category has no framework, so ModeTests expects
            // creating GameModule here to fail.
            ModuleFactory.Add<GameModule>();
        }
    }

    [DisplayName("Game Mode")]
    public class GameMode : INexusMode
    {
    }

    public class GameModule : NexusModeModule
    {
        public GameModule() : base(typeof(GameMode))
        {
        }
    }

    public class WrongTypeModule : NexusModeModule
    {
        /// <summary>
        /// string does not implement INexusMode; ModeTests expects a click on this module to report
        /// that.
        /// </summary>
        public WrongTypeModule() : base(typeof(string))
        {
        }
    }
}
