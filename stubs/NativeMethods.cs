// Stand-in for the Windows calls that the framework wraps (user32's FindWindow, IsIconic, ShowWindowAsync,
// SetForegroundWindow, PeekMessage). user32 is not on this machine: windows are reached through
// WindowMessager's channel, and MessagePending asks Mono's own window system for what waits.
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Timer = System.Windows.Forms.Timer;
using System.Windows.Forms;

namespace Telterex.Framework
{
    /// <summary>
    /// The window calls.
    /// </summary>
    public static class NativeMethods
    {
        /// <summary>
        /// ShowWindowAsync command that restores a minimized window.
        /// </summary>
        public const int SW_RESTORE = 9;

        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
        static readonly Type s_X11 = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11");
        static readonly FieldInfo s_Display = s_X11.GetField("DisplayHandle", Any);
        static readonly FieldInfo s_Queues = s_X11.GetField("MessageQueues", Any);
        static readonly Type s_Queue = s_X11.Assembly.GetType("System.Windows.Forms.XEventQueue");
        static readonly PropertyInfo s_Count = s_Queue.GetProperty("Count", Any);
        static readonly PropertyInfo s_Paint = s_Queue.GetProperty("Paint", Any);
        static readonly PropertyInfo s_PaintCount = s_Paint.PropertyType.GetProperty("Count", Any);
        static readonly FieldInfo s_Timers = s_Queue.GetField("timer_list", Any);
        static readonly PropertyInfo s_Expires = typeof(Timer).GetProperty("Expires", Any);
        static readonly FieldInfo s_Busy = typeof(Timer).GetField("Busy", Any);

        [DllImport("libX11.so.6")]
        static extern int XPending(IntPtr display);

        /// <summary>
        /// The window with that title, or IntPtr.Zero; the class name is not used.
        /// </summary>
        public static IntPtr FindWindow(IntPtr className, string windowName)
        {
            return WindowMessager.Find(windowName);
        }

        /// <summary>
        /// True when the window is minimized.
        /// </summary>
        public static bool IsIconic(IntPtr hWnd)
        {
            return WindowMessager.Call(hWnd, "IsIconic", IntPtr.Zero, null) == bool.TrueString;
        }

        /// <summary>
        /// Asks the window's process to show it so; SW_RESTORE is the command carried out.
        /// </summary>
        public static bool ShowWindowAsync(IntPtr hWnd, int command)
        {
            return command == SW_RESTORE && WindowMessager.Call(hWnd, "Restore", IntPtr.Zero, null) != null;
        }

        /// <summary>
        /// Asks the window's process to bring it forward and activate it.
        /// </summary>
        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            return WindowMessager.Call(hWnd, "Foreground", IntPtr.Zero, null) != null;
        }

        /// <summary>
        /// True when input, a message, a paint or a due timer waits for this thread.
        /// </summary>
        public static bool MessagePending
        {
            get
            {
                if (XPending((IntPtr)s_Display.GetValue(null)) > 0)
                {
                    return true;
                }

                object queue = ((Hashtable)s_Queues.GetValue(null))[Thread.CurrentThread];
                if (queue == null)
                {
                    return false;
                }

                if ((int)s_Count.GetValue(queue, null) > 0 || (int)s_PaintCount.GetValue(s_Paint.GetValue(queue, null), null) > 0)
                {
                    return true;
                }

                foreach (Timer timer in (ArrayList)s_Timers.GetValue(queue))
                {
                    if (timer.Enabled && !(bool)s_Busy.GetValue(timer) && (DateTime)s_Expires.GetValue(timer, null) <= DateTime.UtcNow)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
