/*
 * Event data carrying a control to invoke on and a plugin factory for INexusCategory types.
 */
using System;
using System.Windows.Forms;
using Telterex.Framework;

namespace Telterex.Nexus.Launcher
{
    public class NexusContextEventArgs : EventArgs
    {
        public NexusContextEventArgs(Control invokeTarget)
        {
            InvokeTarget = invokeTarget;
			CategoryFactory = new PluginFactory(typeof(INexusCategory));
			// This runs in the constructor, so every new instance scans the executing assembly
			// again.
			CategoryFactory.ScanAssembly(System.Reflection.Assembly.GetExecutingAssembly());
		}
		
		public Control InvokeTarget { get; private set; }
		public PluginFactory CategoryFactory { get; private set; }
	}
}
