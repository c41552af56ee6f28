/*
 * Drives frmMain end to end through the App harness, against either the ROC800 stub (Roc800),
 * which serves the two logs below, or a Device whose replies each test scripts. Each test starts
 * its device before the form, and its using blocks dispose them in reverse order. App.Click runs a
 * button's handler while a timer answers the dialogs that open with Choose or Enter, closes any
 * others and records their captions. Results are read from the log box text, the form's controls
 * and files written under the temp folder. Serial tests put a tty path, made by the stub or by
 * socat, in the port combo box before Connect.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ROC800_Error_Log_Tool.NET.Tests
{
    public class ErrorLogToolTests
    {
        // A few KB, so that a read takes many replies.
        private static readonly string Fatal = string.Concat(Enumerable.Range(0, 60).Select(i => "FATAL " + i + ": task " + (i * 7 % 13) + " stopped\r\n"));
        /// <summary>
        /// This log ends its lines in a bare "\n". The exact string comparisons below therefore
        /// check that reading and decrypting keep every byte, line ends included.
        /// </summary>
        private static readonly string Nonfatal = string.Concat(Enumerable.Range(0, 50).Select(i => "Nonfatal " + i + ": comm " + (i % 4) + " timeout\n"));

        [Fact]
        public void CrcOfTheRocProtocolLeavesOutTheLastTwoBytes()
        {
            // CalculateCRC skips the last two bytes, so only "123456789" is summed, and 0xBB3D is
            // the well-known CRC-16/ARC check value for it. If the loop took in the two trailing
            // bytes, the result would differ.
            Assert.Equal(0xBB3D, new Crc().CalculateCRC(Encoding.ASCII.GetBytes("123456789\xFF\xFF")));
        }

        [Fact]
        public void ReadLog1OverEthernetThenDecryptGivesTheFatalLog()
        {
            // The stub gets a free loopback port and its own temp folder holding fatal.txt and
            // nonfatal.txt; Dispose kills it and deletes the folder.
            using (var roc = new Roc800(Fatal, Nonfatal))
            using (var app = new App())
            {
                app.ConnectEthernet(roc.Port);
                Assert.Contains("Ethernet Connection Successful", app.Log);
                // ReadLog saves the log to a new file, decrypts it to file + ".dec" and returns
                // that text, so equality covers the whole paged read as well as decryption.
                Assert.Equal(Fatal, app.ReadLog("buttonReadFatal", roc.Dir));
                Assert.Contains("File Decrypted", app.Log);
                app.Click("buttonCloseConnection");
                Assert.Contains("Ethernet Disconnect Successful", app.Log);
                // After a disconnect, Connect must be usable again.
                Assert.True(app.Get<Button>("buttonConnect").Enabled);
            }
        }

        [Fact]
        public void ReadLog2OverSerialGivesTheNonfatalLog()
        {
            // The stub also serves a serial line at this path, so the same logs are read over
            // serial.
            using (var roc = new Roc800(Fatal, Nonfatal, "/dev/ttyS8"))
            using (var app = new App())
            {
                app.Get<ComboBox>("comboBoxCommPort").SelectedItem = roc.Tty;
                app.Get<ComboBox>("comboBoxBaudRate").SelectedItem = "9600";
                app.Click("buttonConnect");
                Assert.Contains("Serial Connection Successful", app.Log);
                Assert.Equal(Nonfatal, app.ReadLog("buttonReadNonfatal", roc.Dir));
                app.Click("buttonCloseConnection");
                Assert.Contains("Serial Disconnect Successful", app.Log);
            }
        }

        [Fact]
        public void AReadThatTheDeviceFailsEndsWithReadLogFailed()
        {
            // Each entry is one way a read can fail: an error reply with opcode 0xFF, the
            // connection closed with no reply, or a reset, which Device makes with a zero linger
            // before closing.
            var failures = new Func<byte[], byte[][]>[]
            {
                request => new[] { Device.Reply(request, 0xFF, 1, 21) }, // an error response
                request => null, // the device closes the connection
                request => new byte[0][], // the connection is reset
            };
            foreach (var failure in failures)
                using (var device = new Device(failure))
                using (var app = new App())
                {
                    app.ConnectEthernet(device.Port);
                    // A unique file name per pass lets the save dialog be answered without
                    // clashing with an earlier pass. The file is deleted right away because only
                    // the log text matters here.
                    string file = Path.Combine(Path.GetTempPath(), "roc800-" + Guid.NewGuid().ToString("N") + ".log");
                    app.Click("buttonReadFatal", App.Choose(file));
                    File.Delete(file);
                    Assert.Contains("Read Log Failed", app.Log);
                    // Exactly one request shows that the program stops after the first failure and
                    // sends no further requests.
                    Assert.Equal(1, device.Requests);
                }
        }

        [Fact]
        public void SerialRepliesInPiecesAndShortRepliesKeepTheirFraming()
        {
            Func<byte[], byte[][]> script = request =>
            {
                if (request[13] == 0xE6) // Set Error Level: a short error response
                    return new[] { Device.Reply(request, 0xFF, 1, 21) };
                // The level, 7, is the last data byte of this reply.
                byte[] reply = Device.Reply(request, 101, 0, 0, 1, 0, 0x10, 0, 0, 0, 7);
                // Device sends the two pieces 300 ms apart, so the program must keep reading until
                // the whole header and data have arrived.
                return new[] { reply.Take(3).ToArray(), reply.Skip(3).ToArray() }; // level 7, its header in two
            };
            using (var device = new Device(script, "/dev/ttyS8"))
            using (var app = new App())
            {
                app.Get<ComboBox>("comboBoxCommPort").SelectedItem = device.Tty;
                app.Click("buttonConnect");
                app.Click("btnGetErrLevel");
                Assert.Contains("Error Level:  7", app.Log);
                app.Click("buttonSetErrorLevel", App.Enter("5"));
                // The short error reply must be taken as a failure and read to its end.
                Assert.Contains("Set Error Level Failed", app.Log);
                app.Click("btnGetErrLevel");
                // Two lines ending in level 7 show that the Get after the failed Set still parses
                // its reply. Leftover bytes from the short error reply would have shifted that
                // reply's framing.
                Assert.Equal(2, app.Log.Split('\n').Count(line => line.EndsWith("Error Level:  7")));
            }
        }

        [Fact]
        public void ClearFatalAndClearNonfatalEmptyTheirLogsOnTheDevice()
        {
            using (var roc = new Roc800(Fatal, Nonfatal))
            using (var app = new App())
            {
                app.ConnectEthernet(roc.Port);
                app.Click("buttonClearFatal");
                Assert.Contains("Log Cleared", app.Log);
                // Clearing the fatal log leaves it empty on the next read and leaves the nonfatal
                // log untouched.
                Assert.Equal("", app.ReadLog("buttonReadFatal", roc.Dir));
                Assert.Equal(Nonfatal, app.ReadLog("buttonReadNonfatal", roc.Dir));
                app.Click("buttonClearNonFatal");
                Assert.Equal("", app.ReadLog("buttonReadNonfatal", roc.Dir));
            }
        }

        [Fact]
        public void SetErrorLevelThenGetErrorLevelAndAnEmptyEntrySends4()
        {
            using (var roc = new Roc800(Fatal, Nonfatal))
            using (var app = new App())
            {
                app.ConnectEthernet(roc.Port);
                app.Click("buttonSetErrorLevel", App.Enter("7"));
                Assert.Contains("Set Status:  7", app.Log);
                app.Click("btnGetErrLevel");
                Assert.Contains("Error Level:  7", app.Log);
                // When the entry is empty, the log reports status 4, the level sent in place of a
                // typed value.
                app.Click("buttonSetErrorLevel", App.Enter(""));
                Assert.Contains("Set Status:  4", app.Log);
            }
        }

        [Fact]
        public void GetPidFindsARunningProcessOnceAndReportsAMissingOne()
        {
            // A random name gives the process a name that no other running process shares, so the
            // lookup can match only the one started here.
            string name = "rocpid" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string sleeper = Path.Combine(Path.GetTempPath(), name);
            // A symbolic link to /bin/sleep under that name makes the started process carry it.
            Process.Start("ln", "-sf /bin/sleep " + sleeper).WaitForExit();
            Process process = Process.Start(sleeper, "60");
            try
            {
                using (var roc = new Roc800(Fatal, Nonfatal))
                using (var app = new App())
                {
                    app.ConnectEthernet(roc.Port);
                    app.Click("btnGetPid", App.Enter(name));
                    // Only one modal form, the entry dialog, may open; a message box would add a
                    // second caption.
                    Assert.Single(app.Captions);
                    Assert.Contains("Status:  0", app.Log);
                    Assert.Contains("Process ID:  " + process.Id, app.Log);
                    app.Click("btnGetPid", App.Enter("no-such-process"));
                    Assert.Contains("Status:  1", app.Log);
                }
            }
            finally
            {
                // Runs even when an assertion fails, so the sleeper and its link never outlive the
                // test.
                process.Kill();
                File.Delete(sleeper);
            }
        }

        [Fact]
        public void ConnectChecksItsFieldsAndAFailedConnectLeavesConnectEnabled()
        {
            // The link exists while the form is built. It is deleted before Connect, so opening
            // the port fails.
            Process.Start("ln", "-sf /nonexistent /dev/ttyS6").WaitForExit(); // a port that won't open
            using (var app = new App())
            {
                File.Delete("/dev/ttyS6");
                app.Get<ComboBox>("comboBoxCommPort").SelectedItem = "/dev/ttyS6";
                app.Click("buttonConnect");
                Assert.Contains("Serial Connection Failed", app.Log);
                Assert.True(app.Get<Button>("buttonConnect").Enabled);
                // A refused connection must leave Connect enabled and the read buttons disabled.
                app.ConnectEthernet(1); // nothing listens on 127.0.0.1:1
                Assert.DoesNotContain("Successful", app.Log);
                Assert.True(app.Get<Button>("buttonConnect").Enabled);
                Assert.False(app.Get<Button>("buttonReadFatal").Enabled);
                // Captions collects every message box since the App was created, not only those
                // from this connect.
                Assert.Contains("Invalid IP Address", app.Captions);
                app.Get<TextBox>("textBoxIPAddress").Text = "abc";
                app.Click("buttonConnect");
                // An address that doesn't parse is replaced by the default and no connection is
                // made.
                Assert.Equal("10.0.0.1", app.Get<TextBox>("textBoxIPAddress").Text);
                Assert.DoesNotContain("Successful", app.Log);
            }
        }

        [Fact]
        public void ViewLogStartsNotepadWithTheFileChosenAndClearWindowEmptiesTheLog()
        {
            string dir = Path.Combine(Path.GetTempPath(), "roc800-view " + Guid.NewGuid().ToString("N"));
            string file = Path.Combine(dir, "error log.dec");
            Directory.CreateDirectory(dir);
            File.WriteAllText(file, Fatal);
            // A fake notepad.exe on PATH writes its arguments to file + ".args" in place of
            // starting an editor. The folder and file names contain spaces so that path quoting is
            // exercised.
            File.WriteAllText(Path.Combine(dir, "notepad.exe"), "#!/bin/sh\necho \"$*\" > \"" + file + ".args\"\n");
            Process.Start("chmod", "+x \"" + Path.Combine(dir, "notepad.exe") + "\"").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                using (var app = new App())
                {
                    // With no answer queued, the timer closes the file dialog, which cancels it,
                    // so nothing is viewed.
                    app.Click("buttonViewLog");
                    Assert.DoesNotContain("Successful View", app.Log);
                    app.Click("buttonViewLog", App.Choose(file));
                    Assert.Contains("Successful View", app.Log);
                    // The viewer starts on its own, so the test waits up to 50 × 100 ms = 5 s for
                    // the arguments file.
                    for (int i = 0; i < 50 && !File.Exists(file + ".args"); i++)
                        System.Threading.Thread.Sleep(100);
                    Assert.Equal(file + "\n", File.ReadAllText(file + ".args"));
                    app.Click("buttonClearLog");
                    Assert.Equal("", app.Log);
                }
            }
            finally
            {
                // PATH is restored and the folder removed even if an assertion fails.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ConnectionTypeSwitchesTheFields()
        {
            using (var app = new App())
            {
                app.Do(() => app.Get<RadioButton>("radioButtonEthernet").Checked = true);
                Assert.True(app.Get<TextBox>("textBoxIPAddress").Enabled && app.Get<TextBox>("textBoxIPPort").Enabled);
                Assert.False(app.Get<ComboBox>("comboBoxCommPort").Enabled || app.Get<ComboBox>("comboBoxBaudRate").Enabled);
                app.Do(() => app.Get<RadioButton>("radioButtonSerial").Checked = true);
                Assert.False(app.Get<TextBox>("textBoxIPAddress").Enabled || app.Get<TextBox>("textBoxIPPort").Enabled);
                Assert.True(app.Get<ComboBox>("comboBoxCommPort").Enabled && app.Get<ComboBox>("comboBoxBaudRate").Enabled);
            }
        }

        [Fact]
        public void FieldChecksShowTheirMessageAndRestoreTheDefault()
        {
            using (var app = new App())
            {
                // The field checks run when the text changes, so they are wrapped in Do, whose
                // timer closes each message box and records its caption.
                app.Do(() => app.Get<TextBox>("textBoxAddress").Text = "");
                app.Do(() => app.Get<TextBox>("textBoxGroup").Text = "256");
                Assert.Equal("240", app.Get<TextBox>("textBoxAddress").Text);
                Assert.Equal("240", app.Get<TextBox>("textBoxGroup").Text);
                // Setting the port text alone opens no message box; the port is checked only when
                // the box loses focus, which OnLeave triggers through reflection.
                app.Get<TextBox>("textBoxIPPort").Text = "80";
                app.Do(() => typeof(Control).GetMethod("OnLeave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(app.Get<TextBox>("textBoxIPPort"), new object[] { EventArgs.Empty }));
                Assert.Equal("4000", app.Get<TextBox>("textBoxIPPort").Text);
                app.Do(() => app.Get<TextBox>("textBoxIPAddress").Text = "255.255.255.255");
                Assert.Equal("10.0.0.1", app.Get<TextBox>("textBoxIPAddress").Text);
                // The captions, in order, show that each of the four checks fired exactly once.
                Assert.Equal(new[] { "Invalid Address", "Invalid Group", "Invalid IP Port", "Invalid IP Address" }, app.Captions);
            }
        }
    }
}
