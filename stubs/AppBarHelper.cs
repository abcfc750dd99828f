// Stand-in for the Windows application desktop toolbar (the shell's appbar): a docked form is placed
// along one edge of a monitor's working area. No space is reserved for it on this machine.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Telterex.Framework
{
    /// <summary>
    /// Docks forms to an edge of a monitor.
    /// </summary>
    public class AppBarHelper
    {
        /// <summary>
        /// Edge of the working area.
        /// </summary>
        public enum AppDockStyle
        {
            Left, Top, Right, Bottom
        }

        Dictionary<Form, AppBar> m_Bars = new Dictionary<Form, AppBar>();

        /// <summary>
        /// Docks the form to that edge of that monitor's working area; size gives the strip's thickness.
        /// </summary>
        public void Add(Form form, AppDockStyle style, Size size, int monitor)
        {
            AppBar bar = new AppBar(form, style, size, monitor);
            m_Bars[form] = bar;
            bar.UpdatePosition();
        }

        /// <summary>
        /// Undocks the form, giving it back the bounds it had before Add.
        /// </summary>
        public void Remove(Form form)
        {
            AppBar bar = Find(form);
            if (bar != null)
            {
                m_Bars.Remove(form);
                form.Bounds = bar.FloatingBounds;
            }
        }

        /// <summary>
        /// The docking of the form, or null when it is not docked.
        /// </summary>
        public AppBar Find(Form form)
        {
            AppBar bar;
            m_Bars.TryGetValue(form, out bar);
            return bar;
        }

        /// <summary>
        /// One docked form.
        /// </summary>
        public class AppBar
        {
            Form m_Form;
            AppDockStyle m_Style;
            Size m_Size;
            int m_Monitor;

            /// <summary>
            /// Constructor
            /// </summary>
            public AppBar(Form form, AppDockStyle style, Size size, int monitor)
            {
                m_Form = form;
                m_Style = style;
                m_Size = size;
                m_Monitor = monitor;
                FloatingBounds = form.Bounds;
            }

            /// <summary>
            /// Bounds of the form before it was docked.
            /// </summary>
            public Rectangle FloatingBounds { get; private set; }

            /// <summary>
            /// Places the form along its edge again; the form's minimum and maximum sizes hold.
            /// </summary>
            public void UpdatePosition()
            {
                Screen[] screens = Screen.AllScreens;
                Rectangle area = (m_Monitor >= 0 && m_Monitor < screens.Length ? screens[m_Monitor] : Screen.PrimaryScreen).WorkingArea;
                bool vertical = m_Style == AppDockStyle.Left || m_Style == AppDockStyle.Right;

                int width = Clamp(vertical ? m_Size.Width : area.Width, m_Form.MinimumSize.Width, m_Form.MaximumSize.Width);
                int height = Clamp(vertical ? area.Height : m_Size.Height, m_Form.MinimumSize.Height, m_Form.MaximumSize.Height);
                int x = m_Style == AppDockStyle.Right ? area.Right - width : area.Left;
                int y = m_Style == AppDockStyle.Bottom ? area.Bottom - height : area.Top;

                m_Form.Bounds = new Rectangle(x, y, width, height);
            }

            static int Clamp(int value, int minimum, int maximum)
            {
                return Math.Max(minimum, maximum > 0 ? Math.Min(maximum, value) : value);
            }
        }
    }
}
