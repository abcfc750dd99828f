// Stand-in for the framework's WindowMessager, which passes text between windows as Windows messages
// (WM_COPYDATA). user32 is not on this machine: a window that has a WindowMessager is listed by a file in the
// temp folder and answered by its own process over loopback; the text is delivered on the window's UI thread
// into its WndProc through Mono's own window system.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Telterex.Framework
{
    /// <summary>
    /// Carries the text of a window message.
    /// </summary>
    public class WindowMessageRecievedArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public WindowMessageRecievedArgs(string message)
        {
            Message = message;
        }

        /// <summary>
        /// The text.
        /// </summary>
        public string Message { get; private set; }
    }

    /// <summary>
    /// Sends text to windows and receives it in a window's WndProc. A window handle from another process
    /// carries that process's port in its upper 32 bits.
    /// </summary>
    public class WindowMessager
    {
        const int WM_COPYDATA = 0x004A;
        static readonly string s_Folder = Path.Combine(Path.GetTempPath(), "Telterex.WindowMessager");
        static readonly Dictionary<long, Control> s_Windows = new Dictionary<long, Control>();
        static readonly MethodInfo s_SendMessage = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI")
            .GetMethod("SendMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new Type[] { typeof(Message).MakeByRefType() }, null);
        static TcpListener s_Listener;
        static long s_Port;

        IntPtr m_Handle;

        /// <summary>
        /// Raised by HandleWindowMessage for text sent by another messager.
        /// </summary>
        public event EventHandler<WindowMessageRecievedArgs> MessageRecieved;

        /// <summary>
        /// Raised by ProcessWindowMessage for text sent with Send.
        /// </summary>
        public static event EventHandler<WindowMessageRecievedArgs> RecievedMessage;

        /// <summary>
        /// Makes the window reachable from this and other processes.
        /// </summary>
        public WindowMessager(IntPtr handle)
        {
            m_Handle = handle;
            Control control = Control.FromHandle(handle);

            lock (s_Windows)
            {
                if (s_Listener == null)
                {
                    s_Listener = new TcpListener(IPAddress.Loopback, 0);
                    s_Listener.Start();
                    s_Port = ((IPEndPoint)s_Listener.LocalEndpoint).Port;
                    new Thread(Listen) { IsBackground = true }.Start();
                }
                s_Windows[(long)handle] = control;
            }

            Directory.CreateDirectory(s_Folder);
            string file = Path.Combine(s_Folder, s_Port + "-" + (long)handle);
            File.WriteAllText(file, string.Empty);
            control.HandleDestroyed += delegate
            {
                lock (s_Windows)
                {
                    s_Windows.Remove((long)handle);
                }
                File.Delete(file);
            };
        }

        /// <summary>
        /// Sends text from this messager's window; it reaches the target's HandleWindowMessage.
        /// </summary>
        public bool SendMessage(IntPtr hWnd, string message)
        {
            return Call(hWnd, "Message", m_Handle, message) != null;
        }

        /// <summary>
        /// Sends text from no window; it reaches the target's ProcessWindowMessage.
        /// </summary>
        public static bool Send(IntPtr hWnd, string message)
        {
            return Call(hWnd, "Message", IntPtr.Zero, message) != null;
        }

        /// <summary>
        /// Raises MessageRecieved for text sent by a messager; true when the message was one.
        /// </summary>
        public bool HandleWindowMessage(ref Message m)
        {
            if (m.Msg != WM_COPYDATA || m.WParam == IntPtr.Zero)
            {
                return false;
            }

            if (MessageRecieved != null)
            {
                MessageRecieved(this, new WindowMessageRecievedArgs((string)GCHandle.FromIntPtr(m.LParam).Target));
            }
            return true;
        }

        /// <summary>
        /// Raises RecievedMessage for text sent with Send; true when the message was one.
        /// </summary>
        public static bool ProcessWindowMessage(Message m)
        {
            if (m.Msg != WM_COPYDATA || m.WParam != IntPtr.Zero)
            {
                return false;
            }

            if (RecievedMessage != null)
            {
                RecievedMessage(null, new WindowMessageRecievedArgs((string)GCHandle.FromIntPtr(m.LParam).Target));
            }
            return true;
        }

        /// <summary>
        /// The first reachable window with that title, or IntPtr.Zero. Entries of windows that are gone are removed.
        /// </summary>
        internal static IntPtr Find(string title)
        {
            string[] files = Directory.Exists(s_Folder) ? Directory.GetFiles(s_Folder) : new string[0];
            foreach (string file in files)
            {
                string[] parts = Path.GetFileName(file).Split('-');
                long port = long.Parse(parts[0]);
                IntPtr hWnd = (IntPtr)(port == s_Port ? long.Parse(parts[1]) : port << 32 | long.Parse(parts[1]));

                string text = Call(hWnd, "Title", IntPtr.Zero, null);
                if (text == null)
                {
                    File.Delete(file);
                }
                else if (text == title)
                {
                    return hWnd;
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Carries out the operation on the window, in its own process; null when there is no such window.
        /// </summary>
        internal static string Call(IntPtr hWnd, string operation, IntPtr sender, string text)
        {
            long port = (long)hWnd >> 32;
            long window = (long)hWnd & 0xFFFFFFFF;
            if (port == 0)
            {
                return Perform(window, operation, sender, text ?? string.Empty);
            }

            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, (int)port);
                    client.ReceiveTimeout = 5000;
                    BinaryWriter writer = new BinaryWriter(client.GetStream());
                    writer.Write(operation);
                    writer.Write(window);
                    writer.Write(sender == IntPtr.Zero ? 0 : s_Port << 32 | (long)sender);
                    writer.Write(text ?? string.Empty);
                    BinaryReader reader = new BinaryReader(client.GetStream());
                    return reader.ReadBoolean() ? reader.ReadString() : null;
                }
            }
            catch (Exception error) when (error is IOException || error is SocketException)
            {
                return null;
            }
        }

        static string Perform(long window, string operation, IntPtr sender, string text)
        {
            Control control;
            lock (s_Windows)
            {
                if (!s_Windows.TryGetValue(window, out control))
                {
                    return null;
                }
            }

            Form form = control as Form;
            switch (operation)
            {
                case "Title":
                    return control.Text;
                case "IsIconic":
                    return (form != null && form.WindowState == FormWindowState.Minimized).ToString();
                case "Restore":
                    control.BeginInvoke(new MethodInvoker(() => form.WindowState = FormWindowState.Normal));
                    break;
                case "Foreground":
                    control.BeginInvoke(new MethodInvoker(() => form.Activate()));
                    break;
                default:
                    control.BeginInvoke(new MethodInvoker(() => Deliver(control, sender, text)));
                    break;
            }
            return operation;
        }

        static void Deliver(Control control, IntPtr sender, string text)
        {
            GCHandle data = GCHandle.Alloc(text);
            try
            {
                Message m = Message.Create(control.Handle, WM_COPYDATA, sender, GCHandle.ToIntPtr(data));
                s_SendMessage.Invoke(null, new object[] { m });
            }
            finally
            {
                data.Free();
            }
        }

        static void Listen()
        {
            while (true)
            {
                using (TcpClient client = s_Listener.AcceptTcpClient())
                {
                    try
                    {
                        BinaryReader reader = new BinaryReader(client.GetStream());
                        string operation = reader.ReadString();
                        long window = reader.ReadInt64();
                        IntPtr sender = (IntPtr)reader.ReadInt64();
                        string reply = Perform(window, operation, sender, reader.ReadString());

                        BinaryWriter writer = new BinaryWriter(client.GetStream());
                        writer.Write(reply != null);
                        if (reply != null)
                        {
                            writer.Write(reply);
                        }
                    }
                    catch (Exception)
                    {
                        // the caller went away, or the window closed meanwhile: no answer
                    }
                }
            }
        }
    }
}
