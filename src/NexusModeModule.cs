using Telterex.Framework;
using System;
using System.Windows.Forms;

namespace Telterex.Nexus.Launcher
{
    /// <summary>
    /// Base class for any Nexus module that creates a INexusMode on the client
    /// </summary>
    public abstract class NexusModeModule : INexusModule
    {
        /// <summary>
        /// Stored even when it fails the provider check below, so a rejected category is still
        /// returned by the getter.
        /// </summary>
        INexusCategory category;
        SplashScreen m_SplashScreen = new SplashScreen();
        /// <summary>
        /// Number of clients added whose mode has not yet been created; the splash stays up while
        /// this is above zero.
        /// </summary>
        uint m_uiSplashCount;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nexusModeType">type of mode to create on the client when clicked</param>
        public NexusModeModule(Type nexusModeType)
        {
            NexusModeType = nexusModeType;

            Button = new ModuleButton(this, nexusModeType);
            Button.Enabled = false;

            m_SplashScreen.CaptionImage = Button.Image;
            m_SplashScreen.Message = "Loading " + Button.Text;
        }

        /// <summary>
        /// Launcher button for this module
        /// </summary>
        public ModuleButton Button { get; private set; }

        /// <summary>
        /// Type of mode created on the client when clicked
        /// </summary>
        public Type NexusModeType { get; private set; }

        /// <summary>
        /// Launcher category for this module
        /// </summary>
        public INexusCategory Category
        {
            get { return category; }
            set
            {
                category = value;

                // The framework events are reached through the category, so any other category
                // type cannot wire up the button.
                if (!(category is INexusFrameworkProvider))
                    throw new Exception("NexusModeModule categories must implement INexusFrameworkProvider");

                var provider = (INexusFrameworkProvider)category;
                var framework = provider.NexusFramework;

                // Crash and lost connection are handled the same as a clean shutdown: the button
                // is disabled and the splash is cleared.
                framework.GameShutdown += OnGameShutdown;
                framework.GameCrashed += OnGameShutdown;
                framework.ConnectionLost += OnGameShutdown;
                framework.ConnectionEstablished += OnConnected;

                // Picks up a connection made before the category was assigned, since
                // ConnectionEstablished would not fire again for it.
                Button.Enabled = framework.GameConnected;
            }
        }

        /// <summary>
        /// NexusFramework for the current launcher
        /// </summary>
        public NexusFramework NexusFramework
        {
            get { return ((INexusFrameworkProvider)Category).NexusFramework; }
        }

        public void OnClickedModule()
        {
            if (ReflectionHelper.IsType<INexusMode>(this.NexusModeType))
            {
                string reasonText;

                if (!NexusFramework.CanAddClient(this.NexusModeType, out reasonText))
                {
                    System.Windows.Forms.MessageBox.Show(reasonText, "Cannot Add Client");
                    return;
                }

                INexusClientHandle handle = NexusFramework.AddClient(this.NexusModeType);
                handle.ModeCreated += OnModeCreated;

                // Counted per click, so two quick clicks need two ModeCreated callbacks before the
                // splash hides.
                this.m_uiSplashCount++;

                if (!m_SplashScreen.Visible)
                {
                    m_SplashScreen.Show();
                }

            }
            else
            {
                System.Windows.Forms.MessageBox.Show("NexusModeModule requires a INexusMode type!");
            }
        }

        private void OnModeCreated(object sender, NexusFrameworkEventArgs e)
        {
            // A ModeCreated arriving after OnGameShutdown has reset the count to zero leaves it
            // there, rather than wrapping the unsigned count.
            if (m_uiSplashCount > 0)
            {
                m_uiSplashCount--;
            }

            if (m_uiSplashCount == 0)
            {
                m_SplashScreen.Hide();
            }
        }

        private void OnGameShutdown(object sender, EventArgs e)
        {
            Button.Enabled = false;

            // Pending modes from the lost session will not report back, so the count is dropped
            // rather than waited on.
            m_uiSplashCount = 0;
            if (m_SplashScreen.Visible)
            {
                m_SplashScreen.Hide();
            }
        }

        private void OnConnected(object sender, EventArgs e)
        {
            Button.Enabled = true;
        }
    }
}
