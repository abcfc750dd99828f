// Stand-in for the connection to the running game. No game is here and none is rebuilt: Connect, Shutdown,
// Crash and LoseConnection stand for what the game reports, and AddClient stands for the game creating a mode.
using System;
using System.Windows.Forms;

namespace Telterex.Nexus
{
    /// <summary>
    /// A mode that runs in the game.
    /// </summary>
    public interface INexusMode
    {
    }

    /// <summary>
    /// Tells of a mode.
    /// </summary>
    public class NexusFrameworkEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A client asked of the game.
    /// </summary>
    public interface INexusClientHandle
    {
        /// <summary>
        /// Raised when the game has created the client's mode.
        /// </summary>
        event EventHandler<NexusFrameworkEventArgs> ModeCreated;
    }

    /// <summary>
    /// The connection to the game; it starts disconnected.
    /// </summary>
    public class NexusFramework
    {
        /// <summary>
        /// Raised when the game shuts down.
        /// </summary>
        public event EventHandler GameShutdown;

        /// <summary>
        /// Raised when the game crashes.
        /// </summary>
        public event EventHandler GameCrashed;

        /// <summary>
        /// Raised when the connection to the game is lost.
        /// </summary>
        public event EventHandler ConnectionLost;

        /// <summary>
        /// Raised when a game connects.
        /// </summary>
        public event EventHandler ConnectionEstablished;

        /// <summary>
        /// True while a game is connected.
        /// </summary>
        public bool GameConnected { get; private set; }

        /// <summary>
        /// A game connects.
        /// </summary>
        public void Connect()
        {
            GameConnected = true;
            Raise(ConnectionEstablished);
        }

        /// <summary>
        /// The game shuts down.
        /// </summary>
        public void Shutdown()
        {
            GameConnected = false;
            Raise(GameShutdown);
        }

        /// <summary>
        /// The game crashes.
        /// </summary>
        public void Crash()
        {
            GameConnected = false;
            Raise(GameCrashed);
        }

        /// <summary>
        /// The connection to the game is lost.
        /// </summary>
        public void LoseConnection()
        {
            GameConnected = false;
            Raise(ConnectionLost);
        }

        /// <summary>
        /// False, with the reason, while no game is connected.
        /// </summary>
        public bool CanAddClient(Type modeType, out string reason)
        {
            reason = GameConnected ? string.Empty : "No game is connected.";
            return GameConnected;
        }

        /// <summary>
        /// Asks the game for a client running the mode. As a game takes a moment to load it, its ModeCreated is
        /// raised half a second later on this thread, if the game is still connected then.
        /// </summary>
        public INexusClientHandle AddClient(Type modeType)
        {
            ClientHandle handle = new ClientHandle();
            // the game makes the mode, then takes a moment before it reports it
            Activator.CreateInstance(modeType);
            Timer answer = new Timer { Interval = 500 };
            answer.Tick += delegate
            {
                answer.Dispose();
                if (GameConnected)
                {
                    handle.OnModeCreated();
                }
            };
            answer.Start();
            return handle;
        }

        void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        class ClientHandle : INexusClientHandle
        {
            public event EventHandler<NexusFrameworkEventArgs> ModeCreated;

            public void OnModeCreated()
            {
                if (ModeCreated != null)
                {
                    ModeCreated(this, new NexusFrameworkEventArgs());
                }
            }
        }
    }
}
