using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ROC800_Error_Log_Tool.NET.Tests
{
    /// <summary>
    /// The ROC800 stand-in of stubs/, on a free port of 127.0.0.1, holding the two logs given.
    /// </summary>
    public sealed class Roc800 : IDisposable
    {
        public static readonly string Repo = FindRepo();
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "roc800-" + Guid.NewGuid().ToString("N"));
        public readonly int Port;
        public readonly string Tty;
        private readonly Process process;

        public Roc800(string fatal, string nonfatal, string tty = null)
        {
            Directory.CreateDirectory(Dir);
            File.WriteAllText(Path.Combine(Dir, "fatal.txt"), fatal);
            File.WriteAllText(Path.Combine(Dir, "nonfatal.txt"), nonfatal);
            // Port 0 lets the system pick a free port. The listener is stopped so that roc800.py
            // can bind the same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The default tty sits inside Dir, so it goes when Dir is deleted.
            Tty = tty ?? Path.Combine(Dir, "tty");
            process = Process.Start(new ProcessStartInfo("python3",
                "\"" + Path.Combine(Repo, "stubs", "roc800.py") + "\" fatal.txt nonfatal.txt " + Port + " " + Tty)
                { UseShellExecute = false, WorkingDirectory = Dir });
            for (int i = 0; i < 100 && !(File.Exists(Tty) && Listening()); i++)
                Thread.Sleep(100);
        }

        private bool Listening()
        {
            try { using (new TcpClient("127.0.0.1", Port)) return true; }
            catch (SocketException) { return false; }
        }

        private static string FindRepo()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // This walks up from the test binaries to the first folder holding stubs. If there is
            // none, GetDirectoryName eventually gives null and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>
    /// A device of the test's own on a free port of 127.0.0.1, with a serial line for it at Tty
    /// (socat) when one is asked for. It reads each request and sends the pieces of the reply that
    /// the script gives, 300 ms apart; for null it closes the connection, for no pieces it resets it.
    /// </summary>
    public sealed class Device : IDisposable
    {
        public readonly int Port;
        public readonly string Tty;
        public int Requests;
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Process socat;

        public Device(Func<byte[], byte[][]> script, string tty = null)
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // A background thread does not keep the test process alive after the tests end.
            new Thread(() => Serve(script)) { IsBackground = true }.Start();
            if (tty == null)
                return;
            Tty = tty;
            // socat ties a pty at tty to the TCP port, so serial traffic reaches the same Serve
            // loop.
            socat = Process.Start("socat", "pty,raw,echo=0,link=" + tty + " tcp:127.0.0.1:" + Port);
            for (int i = 0; i < 50 && !File.Exists(tty); i++)
                Thread.Sleep(100);
        }

        /// <summary>
        /// A reply to the request: its addresses swapped, the opcode, the data and a CRC left at 0.
        /// </summary>
        public static byte[] Reply(byte[] request, byte opcode, params byte[] data)
        {
            // For example, Reply(request, 0xFF, 1, 21) gives 6 header bytes, 1 and 21, then 2 CRC
            // bytes: 10 bytes in all. Byte 5 holds the data length.
            return new byte[] { request[2], request[3], request[0], request[1], opcode, (byte)data.Length }
                .Concat(data).Concat(new byte[2]).ToArray();
        }

        private void Serve(Func<byte[], byte[][]> script)
        {
            try
            {
                for (;;)
                    using (Socket s = listener.AcceptSocket())
                        for (;;)
                        {
                            byte[] head = Receive(s, 6);
                            // Byte 5 of the header is the data length, and 2 CRC bytes follow the
                            // data. With head[5] = 3 this reads 5 more bytes, 11 in all.
                            byte[] request = head.Concat(Receive(s, head[5] + 2)).ToArray();
                            Requests++;
                            byte[][] pieces = script(request);
                            if (pieces == null)
                                break;
                            if (pieces.Length == 0)
                            {
                                // With linger on and a time of 0, closing sends a reset instead of
                                // a normal close.
                                s.LingerState = new LingerOption(true, 0);
                                break;
                            }
                            for (int i = 0; i < pieces.Length; i++)
                            {
                                Thread.Sleep(i == 0 ? 0 : 300);
                                s.Send(pieces[i]);
                            }
                        }
            }
            catch (SocketException) { } // stopped, or the program closed the connection
        }

        private static byte[] Receive(Socket s, int count)
        {
            byte[] buffer = new byte[count];
            for (int got = 0, n; got < count; got += n)
                if ((n = s.Receive(buffer, got, count - got, SocketFlags.None)) == 0)
                    throw new SocketException();
            return buffer;
        }

        public void Dispose()
        {
            // Stop makes a blocked AcceptSocket throw, which ends the serve thread.
            listener.Stop();
            if (socat == null)
                return;
            socat.Kill();
            socat.WaitForExit();
            File.Delete(Tty);
        }
    }

    /// <summary>
    /// frmMain as the program starts it, driven through its controls' events. A timer answers the
    /// modal forms that open (dialogs, message boxes) as a user would, and notes their captions.
    /// </summary>
    public sealed class App : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        public readonly frmMain Form = new frmMain();
        public readonly List<string> Captions = new List<string>();

        public App()
        {
            Form.Show();
            // This lets the form's Load and Shown handlers run before the first action.
            Application.DoEvents();
        }

        public T Get<T>(string field)
        {
            return (T)typeof(frmMain).GetField(field, Any).GetValue(Form);
        }

        public string Log
        {
            get { return Get<RichTextBox>("richTextBoxLog").Text; }
        }

        /// <summary>
        /// Runs an action; each modal form that opens meanwhile gets the next answer, or is closed.
        /// </summary>
        public void Do(Action action, params Action<Form>[] answers)
        {
            var queue = new Queue<Action<Form>>(answers);
            // A Forms timer ticks on this thread only while a message loop runs, which is the loop
            // of a modal dialog or message box.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            DateTime deadline = DateTime.Now.AddSeconds(30);
            timer.Tick += (s, e) =>
            {
                // The deadline stops a form that never closes from hanging the test.
                if (DateTime.Now > deadline)
                    throw new TimeoutException("still running after 30 s");
                // The list is copied because closing forms changes OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f == Form || !f.Visible)
                        continue;
                    Captions.Add(f.Text);
                    if (queue.Count > 0)
                        queue.Dequeue()(f);
                    else
                        f.Close();
                }
            };
            timer.Start();
            // The timer is disposed even on failure, so no tick reaches the forms of a later
            // action.
            try { action(); }
            finally { timer.Dispose(); }
        }

        /// <summary>
        /// Clicks a button, visible or not, as its Click event would.
        /// </summary>
        public void Click(string button, params Action<Form>[] answers)
        {
            // PerformClick does nothing for a hidden or disabled button, so OnClick is raised
            // directly.
            MethodInfo onClick = typeof(Control).GetMethod("OnClick", Any);
            Do(() => onClick.Invoke(Get<Button>(button), new object[] { EventArgs.Empty }), answers);
        }

        /// <summary>
        /// Answers a file dialog with a file name and its Open or Save button.
        /// </summary>
        public static Action<Form> Choose(string path)
        {
            return f =>
            {
                // These are private fields. If one is absent, GetField gives null and the answer
                // throws.
                object dialog = f.GetType().GetField("owner", Any).GetValue(f);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(dialog)).PerformClick();
            };
        }

        /// <summary>
        /// Answers an entry dialog with the text typed and OK.
        /// </summary>
        public static Action<Form> Enter(string text)
        {
            return f =>
            {
                // Single throws unless the dialog holds exactly one TextBox.
                f.Controls.OfType<TextBox>().Single().Text = text;
                ((Button)f.AcceptButton).PerformClick();
            };
        }

        public void ConnectEthernet(int port)
        {
            // This runs inside Do, so any modal form the switch opens is closed rather than
            // blocking the test.
            Do(() => Get<RadioButton>("radioButtonEthernet").Checked = true);
            Get<TextBox>("textBoxIPAddress").Text = "127.0.0.1";
            Get<TextBox>("textBoxIPPort").Text = port.ToString();
            Click("buttonConnect");
        }

        /// <summary>
        /// Reads a log into a new file, decrypts it with the hidden Decrypt button, and returns the text.
        /// </summary>
        public string ReadLog(string button, string dir)
        {
            // Each read gets its own file, so two reads in one test don't overwrite each other.
            string file = Path.Combine(dir, button + Guid.NewGuid().ToString("N") + ".log");
            Click(button, Choose(file));
            Click("buttonDecrypt", Choose(file));
            // Decrypt writes its output next to the input, with ".dec" added.
            return File.ReadAllText(file + ".dec");
        }

        public void Dispose()
        {
            // An open connection is closed first, so the device sees the disconnect before the
            // form goes.
            if (Get<Button>("buttonCloseConnection").Enabled)
                Click("buttonCloseConnection");
            Form.Dispose();
        }
    }
}
