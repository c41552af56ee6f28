// Replacement for SerialStream, the outside Win32 serial port stream that this program used and that
// no registry serves. It works on a Unix serial device file (a real port or a pty made by socat) and
// sets the line up with stty. Only the members that frmMain calls are here.
using System;
using System.Diagnostics;
using System.IO;

namespace ROC800_Error_Log_Tool.NET
{
    /// <summary>
    /// A stream on a serial port.
    /// </summary>
    public class SerialStream : Stream
    {
        public enum FlowControl { None }
        public enum Parity { None }

        private FileAccess access;
        private string port;
        private FileStream reader;
        private FileStream writer;

        public SerialStream(FileAccess access)
        {
            this.access = access;
        }

        /// <summary>
        /// True while no port is open.
        /// </summary>
        public bool Closed
        {
            get { return reader == null && writer == null; }
        }

        /// <summary>
        /// Opens the port's device file; on failure the stream stays closed.
        /// </summary>
        public void Open(string port)
        {
            this.port = port;
            try
            {
                if ((access & FileAccess.Read) != 0)
                    reader = new FileStream(port, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                if ((access & FileAccess.Write) != 0)
                    writer = new FileStream(port, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
            }
            catch (Exception)
            {
                Close();
            }
        }

        /// <summary>
        /// Sets the baud rate, raw mode and no echo; closes the stream if the line can't be set.
        /// </summary>
        public void SetPortSettings(uint baudRate, FlowControl flowControl, Parity parity)
        {
            Stty(baudRate + " raw -echo");
        }

        /// <summary>
        /// Takes the Win32 timeouts in milliseconds. A read waits for its first byte, then returns
        /// when its count is met or the line has been quiet for the read interval.
        /// </summary>
        public void SetTimeouts(int readInterval, int readMultiplier, int readConstant, int writeMultiplier, int writeConstant)
        {
            Stty("min 255 time " + Math.Max(1, (readInterval + 99) / 100));
        }

        private void Stty(string settings)
        {
            if (Closed)
                return;
            Process stty = Process.Start(new ProcessStartInfo("stty", "-F " + port + " " + settings) { UseShellExecute = false });
            stty.WaitForExit();
            if (stty.ExitCode != 0)
                Close();
        }

        public override void Close()
        {
            if (reader != null)
                reader.Close();
            if (writer != null)
                writer.Close();
            reader = null;
            writer = null;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return reader.Read(buffer, offset, count);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            writer.Write(buffer, offset, count);
        }

        public override void Flush()
        {
            writer.Flush();
        }

        public override bool CanRead { get { return (access & FileAccess.Read) != 0; } }
        public override bool CanWrite { get { return (access & FileAccess.Write) != 0; } }
        public override bool CanSeek { get { return false; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
