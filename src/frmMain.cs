/*
 * Drives a Windows Forms tool that connects to a device over a serial port or TCP, sends
 * fixed-layout request frames and reports each outcome in a read-only event list. Each device
 * command builds a byte frame whose first two bytes are the address and group captured at connect
 * time. It sends the frame through send on serial or through the ethernet object, then spins until
 * a response is ready. On serial links a background thread fills the shared inBuffer and sets
 * m_dataRecv, which IsDataReady and getInBuffer read and reset on the UI thread. Log reads go to
 * disk through a DES encrypting stream, and Decrypt reverses them with the same key and IV into a
 * text file.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security;
using System.Security.Cryptography;

namespace ROC800_Error_Log_Tool.NET
{
    /// <summary>
    /// Main screen of the program
    /// </summary>
    public class frmMain : System.Windows.Forms.Form
    {
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.GroupBox groupBoxConnectionType;
        private System.Windows.Forms.RadioButton radioButtonSerial;
        private System.Windows.Forms.RadioButton radioButtonEthernet;
        private System.Windows.Forms.ComboBox comboBoxCommPort;
        private System.Windows.Forms.Label labelCommPort;
        private System.Windows.Forms.Label labelBaudRate;
        private System.Windows.Forms.ComboBox comboBoxBaudRate;
        private System.Windows.Forms.TextBox textBoxIPPort;
        private System.Windows.Forms.Label labelIPPort;
        private System.Windows.Forms.Label labelIPAddress;
        private System.Windows.Forms.GroupBox groupBoxDeviceInformation;
        private System.Windows.Forms.TextBox textBoxAddress;
        private System.Windows.Forms.Label labelAddress;
        private System.Windows.Forms.TextBox textBoxGroup;
        private System.Windows.Forms.Label labelGroup;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Button buttonCloseConnection;
        private System.Windows.Forms.Button buttonReadFatal;
        private System.Windows.Forms.Button buttonReadNonfatal;
        private System.Windows.Forms.Button buttonViewLog;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Button buttonDecrypt;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.RichTextBox richTextBoxLog;
        private System.Windows.Forms.Button buttonClearLog;
        private System.Windows.Forms.Label labelBuild;
        private System.Windows.Forms.Button buttonClearFatal;
        private System.Windows.Forms.Button buttonSetErrorLevel;
        private System.Windows.Forms.Button btnGetErrLevel;
        private System.Windows.Forms.Button btnGetPid;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.PictureBox pictureBoxLoading;
        // Serial Port Constants
        private const int SERIAL = 0;
        /// <summary>
        /// SERIAL and ETHERNET are the two values m_connectionType takes; every command branches on
        /// it to choose the serial path or the ethernet object.
        /// </summary>
        private const int ETHERNET = 1;

        private SerialStream ss;
        private BinaryWriter bw;
        /// <summary>
        /// Started on each successful serial connect and aborted on disconnect or exit; on the
        /// serial path it is the only code that writes inBuffer and sets m_dataRecv.
        /// </summary>
        private Thread responseReaderThread;
        private ethernet eth;
        public System.Windows.Forms.TextBox textBoxIPAddress;
        /// <summary>
        /// Parsed from the Address box at connect time and copied into byte 0 of every request
        /// frame; unitGroup goes into byte 1. Both stay fixed while connected because the
        /// device-information box is disabled.
        /// </summary>
        private byte unitAddress;
        private byte unitGroup;
        public char DecryptPassword;
        private System.Windows.Forms.ErrorProvider errorProviderGroup;
        private System.Windows.Forms.Button buttonClearNonFatal;
        /// <summary>
        /// Receives each serial response, with the six header bytes first and then the body from
        /// offset 6. getInBuffer returns this same array, so the next frame overwrites data an
        /// earlier caller still holds.
        /// </summary>
        private byte[] inBuffer = new byte[256];
        /// <summary>
        /// Starts as SERIAL until a radio button changes it; the connection group box is disabled
        /// while connected, so the mode cannot change mid-session.
        /// </summary>
        private int m_connectionType = SERIAL;
        /// <summary>
        /// Set true by the reader thread once a whole frame is in inBuffer and reset by
        /// getInBuffer; the UI thread polls it through IsDataReady.
        /// </summary>
        private bool m_dataRecv = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Main Constructor
        /// </summary>
        public frmMain()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Both radio buttons share one handler, which decides the mode from the sender's
            // caption.
            this.radioButtonSerial.CheckedChanged += new EventHandler(ConnectionTypeEventHandler);
            this.radioButtonEthernet.CheckedChanged += new EventHandler(ConnectionTypeEventHandler);
            // Both transports are created up front, so the exit, close and command paths can call
            // either one whatever mode is chosen; nothing connects until buttonConnect_Click.
            eth = new ethernet();
            ss = new SerialStream(FileAccess.ReadWrite);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // disposing is true only for an explicit Dispose call; during finalizer cleanup the
            // designer components are left alone.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Runs the message loop until the form closes or Application.Exit is called; the
            // STAThread attribute above is needed by the common file dialogs the log buttons open.
            Application.Run(new frmMain());
        }

        /// <summary>
        /// Handles FormClosed, so it also runs when buttonExit_Click calls Close, repeating that
        /// handler's teardown; the serial branch stops the reader thread before closing the stream
        /// that thread blocks on.
        /// </summary>
        private void frmMain_exit(object sender, EventArgs e)
        {
            if (m_connectionType == SERIAL)
            {
                if (responseReaderThread != null)
                    responseReaderThread.Abort();
                ss.Close();
            }
            else
                eth.close();

            this.Close();
            // End the application
            System.Windows.Forms.Application.Exit();
        }

        #region Initializations

        /// <summary>
        /// Determines all available serial ports on PC and populates available comm port drop down box.
        /// </summary>
        private void GetSPNames()
        {
            // Clearing first keeps a repeated call from listing ports twice; the list is built
            // once at load, so ports attached later need a restart.
            this.comboBoxCommPort.Items.Clear();
           
            foreach (string spname in System.IO.Ports.SerialPort.GetPortNames())
                this.comboBoxCommPort.Items.Add(spname);
            // Sorting is plain string order, so for example COM10 lands before COM2.
            this.comboBoxCommPort.Sorted = true;
            // With no ports the box stays empty, and its Text is an empty string when Connect is
            // pressed.
            if (this.comboBoxCommPort.Items.Count > 0)
                this.comboBoxCommPort.SelectedIndex = 0;
        }

        /// <summary>
        /// Displays the version to the main screen in the lower right corner.
        /// </summary>
        private void PrintProductVersion()
        {
            // Fixed strings; the version shown is not read from the assembly.
            lblVersion.Text = "Version";
            labelBuild.Text = "1.1.0.0";
        }

        /// <summary>
        /// Form loading operations
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            PrintProductVersion();
            // The decrypt button stays hidden, so buttonDecrypt_Click cannot be reached from this
            // form's user interface.
            this.buttonDecrypt.Visible = false;

            this.Text = Application.ProductName;

            #region Initialize resource strings
            groupBoxConnectionType.Text = "Connection Type";
            groupBoxDeviceInformation.Text = "Device Information";

            radioButtonSerial.Text = "Serial";
            radioButtonEthernet.Text = "Ethernet";


            labelBaudRate.Text = "Baud Rate";
            labelCommPort.Text = "Comm Port";

            labelIPAddress.Text = "IP Address";
            labelIPPort.Text = "IP Port";
            // Setting these texts raises the TextChanged validators; the defaults pass them, so no
            // message appears at load.
            textBoxIPAddress.Text = "10.0.0.1";
            textBoxIPPort.Text = "4000";

            labelAddress.Text = "Address";
            labelGroup.Text = "Group";
            // 240 is also the value that the validators and buttonConnect_Click restore after bad
            // input.
            textBoxAddress.Text = "240";
            textBoxGroup.Text = "240";
            #endregion // Initialize resource strings

            // 19200 is added first and selected, which matches the fallback rate in
            // buttonConnect_Click.
            comboBoxBaudRate.Items.Add("19200");
            comboBoxBaudRate.Items.Add("9600");
            comboBoxBaudRate.Items.Add("57600");
            comboBoxBaudRate.Items.Add("4800");
            comboBoxBaudRate.Items.Add("2400");
            comboBoxBaudRate.SelectedIndex = 0;

            this.buttonConnect.Text = "Connect";
            this.buttonCloseConnection.Text = "Close Connection";
            // Commands that need a connection start disabled; buttonConnect_Click enables them on
            // success and buttonCloseConnection_Click disables them again.
            this.buttonCloseConnection.Enabled = false;
            this.buttonReadFatal.Enabled = false;
            this.buttonReadNonfatal.Enabled = false;
            this.buttonViewLog.Text = "View Log";
            this.buttonExit.Text = "Exit";
            this.buttonDecrypt.Text = "Decrypt Log";
            this.buttonClearLog.Text = "Clear Window";

            buttonClearFatal.Width = 85;
            buttonClearFatal.Text = "Clear Fatal";
            buttonClearFatal.Enabled = false;
            buttonClearNonFatal.Width = 85;
            buttonClearNonFatal.Text = "Clear Nonfatal";
            buttonClearNonFatal.Enabled = false;

            buttonDecrypt.Visible = false;
            // buttonReadFatal_Click, buttonReadNonfatal_Click and readLogEventHandler compare
            // against these captions, so renaming a button here changes which log, if any, a click
            // reads.
            buttonReadNonfatal.Text = "Read Log 2";
            buttonReadFatal.Text = "Read Log 1";
            // The clear buttons are hidden, so clearLog runs only if they are made visible again;
            // buttonConnect_Click still sets them Enabled.
            buttonClearNonFatal.Visible = false;
            buttonClearFatal.Visible = false;


            GetSPNames();
        }

        #endregion

        #region event handlers 
        /// <summary>
        /// Event handler for Serial and Ethernet radio button changed.
        /// </summary>
        private void ConnectionTypeEventHandler(object sender, EventArgs e)
        {
            // we know that the sender is a RadioButton because if we get to this event handler 
            // it means the control firing was a radiobutton
            RadioButton rb = (RadioButton)sender;
            // Branches on the caption set in frmMain_Load rather than on Checked, so any sender
            // whose text is not exactly "Serial" selects ethernet. Serial mode enables only the
            // port and baud boxes, and ethernet mode enables only the IP boxes.
            if (rb.Text == "Serial")
            {
                m_connectionType = SERIAL;
                this.textBoxIPAddress.Enabled = false;
                this.textBoxIPPort.Enabled = false;
                this.comboBoxBaudRate.Enabled = true;
                this.comboBoxCommPort.Enabled = true;
            }
            else
            {
                m_connectionType = ETHERNET;
                this.textBoxIPAddress.Enabled = true;
                this.textBoxIPPort.Enabled = true;
                this.comboBoxBaudRate.Enabled = false;
                this.comboBoxCommPort.Enabled = false;
            }
        }
        /// <summary>
        /// Event handler for exit button
        /// </summary>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            // Stops the reader thread before closing the stream it reads from; Close below raises
            // FormClosed, and frmMain_exit then runs the same teardown once more.
            if (m_connectionType == SERIAL)
            {
                try
                {
                    if (responseReaderThread != null)
                        responseReaderThread.Abort();
                }
                catch (ThreadAbortException) { } // responseReaderThread Abort exception
                ss.Close();
            }
            else
                eth.close();

            this.Close();
            // End the application
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Event handler for clear log button
        /// </summary>
        private void buttonClearLog_Click(object sender, EventArgs e)
        {
            this.richTextBoxLog.Clear();
        }

        /// <summary>
        /// Event handler for view log button
        /// </summary>
        private void buttonViewLog_Click(object sender, EventArgs e)
        {
            // Stays empty when the dialog is cancelled, and that skips the viewer launch.
            String sFilePath = "";
            OpenFileDialog fileOpen = new OpenFileDialog();
            fileOpen.CheckFileExists = true;
            fileOpen.InitialDirectory = "\\My Documents";
            fileOpen.DefaultExt = "*.dec *.log";
            fileOpen.Filter = "dec files (*.dec)|*.dec|log files (*.log)|*.log";
            if (fileOpen.ShowDialog() == DialogResult.OK && fileOpen.FileName.Length > 0)
            {
                sFilePath = fileOpen.FileName;
            }
            if (sFilePath != "")
            {
                // The chosen path is passed to Notepad as its command-line argument; the
                // "Successful View" line is logged once the process starts.
                Process notepad = new Process();
                notepad.StartInfo.FileName = "notepad.exe";
                notepad.StartInfo.Arguments = sFilePath;
                notepad.Start();
                DateTime dt = DateTime.Now;
                richTextBoxLog.AppendText(dt + " - Successful View" + Environment.NewLine);
            }
        }

        /// <summary>
        /// Event handler for connect button
        /// </summary>
        private void buttonConnect_Click(object sender, EventArgs e)
        {
            // The port name is taken before the address checks, so the port used is the one shown
            // when Connect was pressed.
            string comPort = this.comboBoxCommPort.Text;
            uint baudRate = 19200; // for initialization

            try
            {
                // Convert.ToByte throws on non-numeric text or on values outside 0-255. The
                // exception is shown, the box is reset to 240, and the connect is abandoned before
                // any button changes.
                unitAddress = Convert.ToByte(textBoxAddress.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Invalid Address Format");
                textBoxAddress.Text = "240";
                textBoxAddress.SelectAll();
                return;
            }
            try
            {
                unitGroup = Convert.ToByte(textBoxGroup.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Invalid Group Format");
                textBoxGroup.Text = "240";
                textBoxGroup.SelectAll();
                return;
            }
            // Disabled first so a second click cannot start a second connection; each failure
            // branch below enables it again.
            buttonConnect.Enabled = false;
            buttonClearFatal.Enabled = true;
            buttonClearNonFatal.Enabled = true;
            DateTime dt = DateTime.Now;

            if (m_connectionType == SERIAL)
            {
                this.ss.Open(comPort);
                // An empty baud box keeps the 19200 fallback; otherwise the selected text, such as
                // "57600", is parsed.
                if (comboBoxBaudRate.Text.Length > 0)
                    baudRate = Convert.ToUInt32(comboBoxBaudRate.Text);

                ss.SetPortSettings(baudRate, SerialStream.FlowControl.None, SerialStream.Parity.None);
                // Success is judged by the stream's Closed flag after opening and configuring it,
                // not by an exception.
                if (!ss.Closed)
                {
                    ss.SetTimeouts(20, 0, 0, 0, 0);
                    // The writer and the reader thread are created for each connection; send uses
                    // the writer, and the thread starts waiting for a response header at once.
                    bw = new BinaryWriter(ss);
                    responseReaderThread = new Thread(new ThreadStart(ReadResponseThread));
                    responseReaderThread.Start();

                    buttonCloseConnection.Enabled = true;
                    buttonReadNonfatal.Enabled = true;
                    buttonReadFatal.Enabled = true;
                    // Disabling both group boxes keeps m_connectionType, unitAddress and unitGroup
                    // fixed while connected.
                    groupBoxConnectionType.Enabled = false;
                    groupBoxDeviceInformation.Enabled = false;
                    richTextBoxLog.AppendText(dt + " - Serial Connection Successful" + Environment.NewLine);
                }
                else
                {
                    buttonConnect.Enabled = true;
                    richTextBoxLog.AppendText(dt + " - Serial Connection Failed" + Environment.NewLine);
                }
            }
            else
            {
                // Convert.ToInt32 throws on non-numeric port text before connect is called; the
                // port box's Leave validator resets bad text to 4000 when focus moves off it.
                ethernet.ConnectStatus s = eth.connect(textBoxIPAddress.Text, Convert.ToInt32(textBoxIPPort.Text));
                // BAD_IP and FAIL are both reported as an invalid address, and either one resets
                // the box to 10.0.0.1.
                if ((s == ethernet.ConnectStatus.BAD_IP) || (s == ethernet.ConnectStatus.FAIL))
                {
                    MessageBox.Show("Invalid IP Address" + Environment.NewLine + Environment.NewLine + "Each octet can contain any value between 0 and 255", "Invalid IP Address", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    textBoxIPAddress.Text = "10.0.0.1";
                    textBoxIPAddress.SelectAll();
                    buttonConnect.Enabled = true;
                }
                else
                {
                    buttonCloseConnection.Enabled = true;
                    buttonReadNonfatal.Enabled = true;
                    buttonReadFatal.Enabled = true;
                    groupBoxConnectionType.Enabled = false;
                    groupBoxDeviceInformation.Enabled = false;
                    richTextBoxLog.AppendText(dt + " - Ethernet Connection Successful" + Environment.NewLine);
                }
            }
        }

        /// <summary>
        /// Modbus read of DRAM
        /// </summary>
        private void readLog(int logType)
        {
            // The 24-byte request frame holds address and group in bytes 0-1 and fixed header
            // values in 2-6. The start address takes 7-10, fixed values 11-12 and the log-type
            // word 13-16. Bytes 17-21 are zero apart from the block flag at 21, and send fills
            // 22-23.
            byte[] outByteArray = new byte[24];
            byte[] outBuffer = new byte[10];
            byte[] inArray = new byte[256];
            UInt32 startAddress;
            UInt32 readLength;
            int i;
            UInt32 lType;
            String sFilePath = "";
            SaveFileDialog fileSave = new SaveFileDialog();
            fileSave.OverwritePrompt = true;
            fileSave.DefaultExt = "*.log";
            fileSave.Filter = "LOG Files|*.log";
            if (fileSave.ShowDialog() == DialogResult.OK && fileSave.FileName.Length > 0)
            {
                sFilePath = fileSave.FileName;
            }
            
            // Cancelling the save dialog skips the device exchange entirely.
            if (sFilePath != "")
            {
                FileStream fileStream = new FileStream(sFilePath, FileMode.Create);
                // Key and IV must match Decrypt byte for byte, or files written here cannot be
                // read back; DES needs an 8-byte key and IV, which 8 ASCII characters supply.
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                des.Key = Encoding.ASCII.GetBytes("CHANGEME");
                des.IV = Encoding.ASCII.GetBytes("CHANGEME");
                ICryptoTransform encrypt = des.CreateEncryptor();
                CryptoStream stream = new CryptoStream(fileStream, encrypt, CryptoStreamMode.Write);

                // logType 0 selects 0x000101D2 and any other value 0x000101D4;
                // buttonReadNonfatal_Click passes 0 and buttonReadFatal_Click passes 1.
                if (logType == 0)
                    lType = 0x000101D2;
                else
                    lType = 0x000101D4;

                outByteArray[0] = unitAddress;
                outByteArray[1] = unitGroup;
                outByteArray[2] = 0x03;
                outByteArray[3] = 0x01;
                outByteArray[4] = 101;
                outByteArray[5] = 16;
                outByteArray[6] = 2;

                startAddress = 0x00010010;
                // BitConverter uses machine byte order, so on little-endian hardware 0x00010010
                // lands in bytes 7-10 as 10 00 01 00.
                outBuffer = BitConverter.GetBytes(startAddress);
                for (i = 0; i <= outBuffer.Length - 1; i++)
                {
                    outByteArray[7 + i] = outBuffer[i];
                }
                outByteArray[11] = 1;
                outByteArray[12] = 1;

                readLength = lType;
                outBuffer = BitConverter.GetBytes(readLength);
                for (i = 0; i <= outBuffer.Length - 1; i++)
                {
                    outByteArray[13 + i] = outBuffer[i];
                }
                outByteArray[17] = 0x00;
                outByteArray[18] = 0x00;
                outByteArray[19] = 0x00;
                outByteArray[20] = 0x00;
                outByteArray[21] = 0x00;
                byte status;
                UInt32 rSAddress, rLength;
                byte lastBlock = 0;
                Cursor.Current = Cursors.WaitCursor;
                // Requests block after block until a response sets byte 15 to a non-zero value;
                // each block's data is appended to the encrypted file in the order it arrives.
                while (lastBlock == 0)
                {
                    if (m_connectionType == SERIAL)
                        send(outByteArray);
                    else
                        eth.send(outByteArray);
                    // The first request goes out with byte 21 at 0 and every later one with 1; on
                    // the serial path send has also written bytes 22-23, and the next send
                    // overwrites them.
                    outByteArray[21] = 0x01;
                    if (m_connectionType == SERIAL)
                    {
                        // IsDataReady pumps window messages on each pass, so the form keeps
                        // repainting while it waits; the loop ends only when a frame arrives.
                        while (!IsDataReady())
                        { }
                        inArray = getInBuffer();
                    }
                    else
                    {
                        while (!eth.IsDataReady())
                        { }
                        inArray = eth.getInbuffer();
                    }

                    
                    // A 0xFF at byte 4 marks an error response; the loop stops, and the file keeps
                    // whatever blocks arrived before it.
                    if (inArray[4] == 0xFF)
                    {
                        DateTime dt;
                        if (logType == 0)
                        {
                            dt = DateTime.Now;
                            richTextBoxLog.AppendText(dt + " - Read Log Failed" + Environment.NewLine);
                        }
                        else
                        {
                            dt = DateTime.Now;
                            richTextBoxLog.AppendText(dt + " - Read Log Failed" + Environment.NewLine);
                        }
                        break;
                    }
                    else
                    {
                        // Multi-byte response fields are byte-swapped after reading, which on
                        // little-endian hardware treats them as most significant byte first; only
                        // the data length and payload are used for the file.
                        status = inArray[6];
                        rSAddress = BitConverter.ToUInt32(inArray, 7);
                        rSAddress = SwapUInt32(rSAddress);
                        rLength = BitConverter.ToUInt32(inArray, 11);
                        rLength = SwapUInt32(rLength);
                        lastBlock = inArray[15];
                        // Example: bytes 17-18 of 00 80 read as 0x8000 and swap to 0x0080, so 128
                        // bytes starting at offset 19 go to the file.
                        ushort rDataLength = BitConverter.ToUInt16(inArray, 17);
                        rDataLength = SwapUInt16(rDataLength);
                        stream.Write(inArray, 19, rDataLength);
                    }
                }
                Cursor.Current = Cursors.Default;

                // Closing the CryptoStream writes the final padded DES block; without it the file
                // would end short and fail to decrypt.
                stream.Close();
                fileStream.Close();
            }
        }

        private void readLogEventHandler(object sender, EventArgs e)
        {
            // Picks the log by caption: only "Read Nonfatal" reads log type 0, and every other
            // caption, including the "Read Log 2" set at load, reads type 1. "Log Read" is
            // appended whether the read was cancelled, failed or succeeded.
            Button button = (Button)sender;
            DateTime dt = DateTime.Now;
            if (button.Text == "Read Nonfatal")
            {
                readLog(0);
                richTextBoxLog.AppendText(dt + " - Log Read" + Environment.NewLine);
            }
            else
            {
                readLog(1);
                richTextBoxLog.AppendText(dt + " - Log Read" + Environment.NewLine);
            }
        }

        /// <summary>
        /// Decrypt a file
        /// </summary>
        private void buttonDecrypt_Click(object sender, EventArgs e)
        {
            String sFilePath = "";
            OpenFileDialog fileOpen = new OpenFileDialog();
            fileOpen.CheckFileExists = true;
            fileOpen.InitialDirectory = "\\My Documents";
            fileOpen.DefaultExt = "*.log";
            fileOpen.Filter = "LOG Files (*.log)|*.log";
            if (fileOpen.ShowDialog() == DialogResult.OK && fileOpen.FileName.Length > 0)
            {
                sFilePath = fileOpen.FileName;
            }

            // Only decrypt if file selection was valid.
            if (sFilePath != "")
            {
                DateTime dt;
                try
                {
                    // Exceptions from Decrypt, such as a cryptographic error from a wrong key or
                    // bad padding, are shown and logged as not decrypted instead of leaving the
                    // click handler.
                    Decrypt(sFilePath);
                    dt = DateTime.Now;
                    richTextBoxLog.AppendText(dt + " - File Decrypted" + Environment.NewLine);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), "Exception");
                    dt = DateTime.Now;
                    richTextBoxLog.AppendText(dt + " - File NOT Decrypted" + Environment.NewLine);
                }
            }
        }

        /// <summary>
        /// Decrypts a file using DES. Requires filepath to be passed in.
        /// Writes decrypted file to same location as encrypted file but with a .dec extension.
        /// </summary>
        public void Decrypt(string filepath)
        {
            // Must use the same key and IV as readLog, which wrote the file through an encryptor
            // built the same way.
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Key = Encoding.ASCII.GetBytes("CHANGEME");
            des.IV = Encoding.ASCII.GetBytes("CHANGEME");

            FileStream fileStream = new FileStream(filepath, FileMode.Open, FileAccess.Read);
            ICryptoTransform decrypt = des.CreateDecryptor();
            CryptoStream stream = new CryptoStream(fileStream, decrypt, CryptoStreamMode.Read);

            // The output name appends ".dec" to the full path, so "log1.log" becomes
            // "log1.log.dec" in the same folder; an existing file of that name is overwritten.
            StreamWriter sw = new StreamWriter(filepath + ".dec");
            // The whole plaintext is read into one string, decoded as text by the StreamReader and
            // encoded again by the writer, so the output is a text copy rather than a raw byte
            // copy.
            sw.Write(new StreamReader(stream).ReadToEnd());
            sw.Flush();
            sw.Close();
            fileStream.Close();
        }

        // Serial Port Thread - Waits for a response from slave devices and
        // parses the response according to the last modbus function executed.
        private void ReadResponseThread()
        {
            // Owns the read side of the serial stream for the life of the connection; the UI
            // thread only writes, through send.
            BinaryReader br = new BinaryReader(ss);
            int bytesRead;
            int bodyBytesRead = 0;
            byte[] inArray = new byte[6];
            try
            {
                for (;;)
                {
                    bytesRead = 0;
                    // Keeps reading until all six header bytes are in, because a single Read may
                    // return fewer than requested.
                    while (bytesRead < inArray.Length)
                        bytesRead += br.Read(inArray, bytesRead, inArray.Length - bytesRead);

                    inArray.CopyTo(this.inBuffer, 0);
                    // Byte 5 gives the body size less two; for example a value of 10 means 12 more
                    // bytes, stored at inBuffer offsets 6-17.
                    int responseSize = inBuffer[5] + 2;
                    // The header loop leaves bytesRead at exactly 6, so the body count starts at
                    // zero.
                    bodyBytesRead = bytesRead - 6;
                    while (bodyBytesRead < responseSize)
                    {
                        byte[] body = new byte[responseSize - bodyBytesRead];
                        bytesRead = br.Read(body, 0, (responseSize - bodyBytesRead));
                        body.CopyTo(this.inBuffer, bodyBytesRead + 6);
                        bodyBytesRead += bytesRead;
                    }
                    // Set only after both header and body are in inBuffer; getInBuffer clears it
                    // again.
                    m_dataRecv = true;
                }
            }
            catch (ThreadAbortException) { } // Serial thread Abort exception.
            catch (Exception ex) { MessageBox.Show(ex.ToString()); }
        }

        /// <summary>
        /// Fills the last two bytes of the caller's array with the check value and writes the whole
        /// array, so every frame must reserve two trailing bytes for this to overwrite.
        /// </summary>
        public void send(byte[] bArray)
        {
            Crc crc16 = new Crc();
            long sendCRC16 = crc16.CalculateCRC(bArray);
            // Low byte first: a value of 0x1234 stores 0x34 and then 0x12; Convert.ToByte throws
            // if the value is 65536 or more.
            bArray[bArray.Length - 2] = Convert.ToByte(sendCRC16 % 256);
            bArray[bArray.Length - 1] = Convert.ToByte(sendCRC16 / 256);
            bw.Write(bArray);
            bw.Flush();
        } // Serial Port Send

        public bool IsDataReady()
        {
            // Processes pending window messages before returning the flag, so the command methods'
            // spin loops keep the form responsive, and other handlers may run during the wait.
            Application.DoEvents();
            return this.m_dataRecv;
        }

        public byte[] getInBuffer()
        {
            // Clearing the flag before returning means the next wait lasts until the reader thread
            // completes another frame.
            this.m_dataRecv = false;
            return this.inBuffer;
        }

        /// <summary>
        /// Inverts the byte order from big to little endian or vice versa
        /// </summary>
        private UInt16 SwapUInt16(UInt16 data)
        {
            // Example: 0x1234 comes back as 0x3412.
            byte[] buffer = new byte[2];
            byte[] newbuffer = new byte[2];
            buffer = BitConverter.GetBytes(data);
            for (int i = 0; i < buffer.Length; i++)
            {
                newbuffer[i] = buffer[1 - i];
            }
            return BitConverter.ToUInt16(newbuffer, 0);
        }

        /// <summary>
        /// Inverts the byte order from big to little endian or vice versa
        /// </summary>
        private UInt32 SwapUInt32(UInt32 data)
        {
            // Example: 0x11223344 comes back as 0x44332211; the bytes are simply reversed,
            // whatever the machine's byte order.
            byte[] buffer = new byte[4];
            byte[] newbuffer = new byte[4];
            buffer = BitConverter.GetBytes(data);
            for (int i = 0; i < buffer.Length; i++)
            {
                newbuffer[i] = buffer[3 - i];
            }
            return BitConverter.ToUInt32(newbuffer, 0);
        }

        /// <summary>
        /// Event handler for Clear Fatal button
        /// </summary>
        private void buttonClearFatal_Click(object sender, EventArgs e)
        {
            // Log type 1 selects the 0x000101D8 word in clearLog.
            clearLog(1);
        }

        /// <summary>
        /// Modbus clear of a log
        /// </summary>
        private void clearLog(int logType)
        {
            // Modbus setting a log's "clear" message
            byte[] outByteArray = new byte[24];
            // Uses the same 24-byte layout as readLog, but bytes 13-16 carry a clear word and only
            // one request is sent; byte 21 stays 0 from array initialisation.
            byte[] outBuffer = new byte[10];
            byte[] inArray = new byte[256];
            UInt32 startAddress;
            UInt32 readLength;
            int i;
            DateTime dt = DateTime.Now;

            outByteArray[0] = unitAddress;
            outByteArray[1] = unitGroup;
            outByteArray[2] = 0x03;
            outByteArray[3] = 0x01;
            outByteArray[4] = 101;
            outByteArray[5] = 16;
            outByteArray[6] = 2;

            startAddress = 0x00010010;
            outBuffer = BitConverter.GetBytes(startAddress);
            for (i = 0; i <= outBuffer.Length - 1; i++)
            {
                outByteArray[7 + i] = outBuffer[i];
            }
            outByteArray[11] = 1;
            outByteArray[12] = 1;

            // logType 0 selects 0x000101D6 and any other value 0x000101D8.
            if (logType == 0)
                readLength = 0x000101D6;
            else
                readLength = 0x000101D8;
            outBuffer = BitConverter.GetBytes(readLength);
            for (i = 0; i <= outBuffer.Length - 1; i++)
            {
                outByteArray[13 + i] = outBuffer[i];
            }
            outByteArray[17] = 0x00;
            outByteArray[18] = 0x00;
            outByteArray[19] = 0x00;
            outByteArray[20] = 0x00;
            
            Cursor.Current = Cursors.WaitCursor;

            // send data
            if (m_connectionType == SERIAL)
                send(outByteArray);
            else
                eth.send(outByteArray);
            // end send data

            if (m_connectionType == SERIAL)
            {
                // Waits for the single response, pumping messages while it spins.
                while (!IsDataReady())
                { }
                inArray = getInBuffer();
            }
            else
            {
                while (!eth.IsDataReady())
                { }
                inArray = eth.getInbuffer();
            }

            // A 0xFF at byte 4 logs "Clear Log Failed"; "Log Cleared" is appended after either
            // branch, stamped with the time taken before the request was sent.
            if (inArray[4] == 0xFF)
            {
                richTextBoxLog.AppendText(dt + " - Clear Log Failed" + Environment.NewLine);
            }
            else
            {
                byte status = inArray[6];
                UInt32 rSAddress = BitConverter.ToUInt32(inArray, 7);
                rSAddress = SwapUInt32(rSAddress);
                UInt32 rLength = BitConverter.ToUInt32(inArray, 11);
                rLength = SwapUInt32(rLength);
            }
            Cursor.Current = Cursors.Default;
            richTextBoxLog.AppendText(dt + " - Log Cleared" + Environment.NewLine);
        }

        /// <summary>
        /// Event handler for the Set ErrorLevel button.
        /// </summary>
        private void buttonSetErrorLevel_Click(object sender, EventArgs e)
        {
            // Modbus setting the error log level
            byte[] outByteArray = new byte[23];
            // The 23-byte frame uses the readLog header with 15 at byte 5. It carries 0x000101E6
            // at 13-16, the level at 17-20 and two bytes at 21-22 for send to fill.
            byte[] outBuffer = new byte[10];
            byte[] inArray = new byte[256];
            UInt32 startAddress;
            UInt32 readLength;
            int i;
            // The level 4 is used when the dialog is cancelled or left empty, and the request is
            // still sent in that case.
            UInt32 errLevel = 4;

            frmEnterErrorLevel newForm = new frmEnterErrorLevel();
            DialogResult newResult = newForm.ShowDialog();
            // Convert.ToUInt32 on non-numeric text throws here, before anything is sent.
            if (newResult == DialogResult.OK)
            {
                // parse value from number textbox
                if (newForm.getErrorLevel().Length > 0)
                    errLevel = Convert.ToUInt32(newForm.getErrorLevel());
            }


            
            outByteArray[0] = unitAddress;
            outByteArray[1] = unitGroup;
            outByteArray[2] = 0x03;
            outByteArray[3] = 0x01;
            outByteArray[4] = 101;
            outByteArray[5] = 15;
            outByteArray[6] = 2;

            startAddress = 0x00010010;
            outBuffer = BitConverter.GetBytes(startAddress);
            for (i = 0; i <= outBuffer.Length - 1; i++)
            {
                outByteArray[7 + i] = outBuffer[i];
            }
            outByteArray[11] = 1;
            outByteArray[12] = 1;

            readLength = 0x000101E6;
            outBuffer = BitConverter.GetBytes(readLength);
            for (i = 0; i <= outBuffer.Length - 1; i++)
            {
                outByteArray[13 + i] = outBuffer[i];
            }
            // Swapping before GetBytes puts the level most significant byte first on little-endian
            // hardware: 4 becomes 00 00 00 04 in bytes 17-20.
            errLevel = SwapUInt32(errLevel);
            outBuffer = BitConverter.GetBytes(errLevel);
            for (i = 0; i <= outBuffer.Length - 1; i++)
            {
                outByteArray[17 + i] = outBuffer[i];
            }
            
            Cursor.Current = Cursors.WaitCursor;

            // send data
            if (m_connectionType == SERIAL)
                send(outByteArray);
            else
                eth.send(outByteArray);
            // end send data

            if (m_connectionType == SERIAL)
            {
                while (!IsDataReady())
                { }
                inArray = getInBuffer();
            }
            else
            {
                while (!eth.IsDataReady())
                { }
                inArray = eth.getInbuffer();
            }

            if (inArray[4] == 0xFF)
            {
                DateTime dt = DateTime.Now;
                richTextBoxLog.AppendText(dt + " - Set Error Level Failed" + Environment.NewLine);
            }
            else
            {
                byte status = inArray[6];
                UInt32 rSAddress = BitConverter.ToUInt32(inArray, 7);
                rSAddress = SwapUInt32(rSAddress);
                UInt32 rLength = BitConverter.ToUInt32(inArray, 11);
                rLength = SwapUInt32(rLength);

                // The value reported as the set status is bytes 11-14 of the response,
                // byte-swapped.
                richTextBoxLog.AppendText("Set Status:  " + rLength.ToString() + Environment.NewLine);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Event handler for Get ErrorLevel button.
        /// </summary>
        private void btnGetErrLevel_Click(object sender, EventArgs e)
        {
            // Modbus reading the error log level
            byte[] outByteArray = new byte[19];
            // The 19-byte frame uses the header with 11 at byte 5, the start address at 7-10 and
            // 0x000101E4 at 13-16, with bytes 17-18 left for send.
            byte[] outBuffer = new byte[10];
            byte[] inArray = new byte[256];
            UInt32 startAddress;
            int i;

            outByteArray[0] = unitAddress;
            outByteArray[1] = unitGroup;
            outByteArray[2] = 0x03;
            outByteArray[3] = 0x01;
            outByteArray[4] = 101;
            outByteArray[5] = 11;
            outByteArray[6] = 2;

            startAddress = 0x00010010;
            outBuffer = BitConverter.GetBytes(startAddress);
            for (i = 0; i <= outBuffer.Length - 1; i++)
            {
                outByteArray[7 + i] = outBuffer[i];
            }
            outByteArray[11] = 1;
            outByteArray[12] = 1;

            UInt32 readLength = 0x000101E4;
            outBuffer = BitConverter.GetBytes(readLength);
            for (i = 0; i <= outBuffer.Length - 1; i++)
            {
                outByteArray[13 + i] = outBuffer[i];
            }

            Cursor.Current = Cursors.WaitCursor;

            // send data
            if (m_connectionType == SERIAL)
                send(outByteArray);
            else
                eth.send(outByteArray);
            // end send data

            if (m_connectionType == SERIAL)
            {
                while (!IsDataReady())
                { }
                inArray = getInBuffer();
            }
            else
            {
                while (!eth.IsDataReady())
                { }
                inArray = eth.getInbuffer();
            }

            // This failure line carries no timestamp, unlike the other handlers' messages.
            if (inArray[4] == 0xFF)
            {
                richTextBoxLog.AppendText("Get Error Level Failed" + Environment.NewLine);
            }
            else
            {
                byte status = inArray[6];
                UInt32 rSAddress = BitConverter.ToUInt32(inArray, 7);
                rSAddress = SwapUInt32(rSAddress);
                // The level reported below is bytes 11-14 of the response, byte-swapped.
                UInt32 rLength = BitConverter.ToUInt32(inArray, 11);
                rLength = SwapUInt32(rLength);

                DateTime dt = DateTime.Now;
                richTextBoxLog.AppendText(dt + " - Error Level:  " + rLength.ToString() + Environment.NewLine);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Sends a process name and logs the status byte and 32-bit id from the reply; nothing is
        /// sent when the name dialog is cancelled.
        /// </summary>
        private void btnGetPid_Click(object sender, EventArgs e)
        {
            // Modbus reading the process ID for the given process name
            byte[] outByteArray = new byte[19];
            byte[] outBuffer = new byte[10];
            byte[] inArray = new byte[256];
            UInt32 pid;
            string processName = "";

            // prompt for a process name
            ProcessNameEntry newForm = new ProcessNameEntry();
            DialogResult newResult = newForm.ShowDialog();
            if (newResult == DialogResult.OK)
            {
                processName = newForm.getProcessName();

                // The frame size is the name length plus 10: seven header bytes, the name, a zero
                // terminator and two bytes for send. For "abc" that is 13 bytes, with 5 at byte 5
                // and the zero at byte 10; Convert.ToByte throws for names over 255 characters.
                char[] tempName = processName.ToCharArray();
                // assign templen + 10 bytes
                outByteArray = new byte[10 + Convert.ToByte(processName.Length)];

                outByteArray[0] = unitAddress;
                outByteArray[1] = unitGroup;
                outByteArray[2] = 0x03;
                outByteArray[3] = 0x01;
                outByteArray[4] = 101;
                outByteArray[5] = (byte)(2 + Convert.ToByte(processName.Length));
                outByteArray[6] = 1;

                int j;
                // Each char is cast to one byte, which keeps only its low 8 bits, so characters
                // above that range are not sent intact.
                for (j = 0; j < processName.Length; j++)
                {
                    outByteArray[7 + j] = (byte)tempName[j];
                }
                outByteArray[7 + Convert.ToByte(processName.Length)] = 0;

                Cursor.Current = Cursors.WaitCursor;

                // send data
                if (m_connectionType == SERIAL)
                    send(outByteArray);
                else
                    eth.send(outByteArray);
                // end send data

                if (m_connectionType == SERIAL)
                {
                    while (!IsDataReady())
                    { }
                    inArray = getInBuffer();
                }
                else
                {
                    while (!eth.IsDataReady())
                    { }
                    inArray = eth.getInbuffer();
                }

                // The failure text names the error level, the same wording as in the other
                // handlers.
                if (inArray[4] == 0xFF)
                {
                    DateTime dt = DateTime.Now;
                    richTextBoxLog.AppendText(dt + " - Get Error Level Failed" + Environment.NewLine);
                }
                else
                {
                    byte status = inArray[6];
                    byte procStatus = inArray[7];

                    DateTime dt = DateTime.Now;
                    richTextBoxLog.AppendText(dt + " - Status:  " + procStatus.ToString() + Environment.NewLine);

                    // Unlike the other replies, the id at bytes 8-11 is read in machine byte order
                    // without a swap.
                    pid = BitConverter.ToUInt32(inArray, 8);
                    richTextBoxLog.AppendText("Process ID:  " + pid.ToString() + Environment.NewLine);
                }
                Cursor.Current = Cursors.Default;

            }
        }

        private void buttonReadFatal_Click(object sender, EventArgs e)
        {
            // Runs readLog(1) only for the captions "Read Fatal" and "Read Log 1"; with any other
            // caption the click does nothing.
            Button button = (Button)sender;
            DateTime dt = DateTime.Now;

            if (button.Text == "Read Fatal" || button.Text == "Read Log 1")
            {
                readLog(1);
                richTextBoxLog.AppendText(dt + " - Log Read" + Environment.NewLine);
            }

        }

        private void buttonReadNonfatal_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            DateTime dt = DateTime.Now;
            // Runs readLog(0) only for the captions "Read Nonfatal" and "Read Log 2"; with any
            // other caption the click does nothing.
            if (button.Text == "Read Nonfatal" || button.Text == "Read Log 2")
            {
                readLog(0);
                richTextBoxLog.AppendText(dt + " - Log Read" + Environment.NewLine);
            }

        }
        #endregion // End Event Handlers

        /// <summary>
        /// Event handler for close connection button.
        /// </summary>
        private void buttonCloseConnection_Click(object sender, EventArgs e)
        {
            DateTime dt = DateTime.Now;
            // On serial, stops the reader thread before closing the stream it reads; the next
            // connect opens the same serial stream object again.
            if (m_connectionType == SERIAL)
            {
                try
                {
                    if (responseReaderThread != null)
                        responseReaderThread.Abort();
                }
                catch (ThreadAbortException) { } // responseReaderThread Abort exception
                ss.Close();
                richTextBoxLog.AppendText(dt + " - Serial Disconnect Successful" + Environment.NewLine);
            }
            else
            {
                eth.close();
                richTextBoxLog.AppendText(dt + " - Ethernet Disconnect Successful" + Environment.NewLine);
            }

            // Restores the pre-connect state so the transport and device settings can be edited
            // again; the hidden clear buttons keep the Enabled state set at connect.
            buttonCloseConnection.Enabled = false;
            buttonConnect.Enabled = true;
            buttonExit.Enabled = true;
            buttonReadNonfatal.Enabled = false;
            buttonReadFatal.Enabled = false;
            groupBoxConnectionType.Enabled = true;
            groupBoxDeviceInformation.Enabled = true;
        }

        /// <summary>
        /// Event handler for address changed text box.
        /// </summary>
        private void textBoxAddress_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs on every keystroke; empty text fails to parse, so deleting all the digits
                // shows the message and restores 240. The reset raises this handler again, and it
                // accepts 240; with MaxLength 3, values up to 999 reach the range check.
                UInt32 tbdata = UInt32.Parse(textBoxAddress.Text);
                // do a range check on the text
                if (tbdata < 0 || tbdata > 255)
                {
                    MessageBox.Show(tbdata + " is not a valid entry" + Environment.NewLine + Environment.NewLine + "Value must be between 0 and 255", "Invalid Address", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    textBoxAddress.Text = "240";
                    textBoxAddress.SelectAll();
                }

            }
            catch (System.FormatException)
            {
                MessageBox.Show("Invalid entry" + Environment.NewLine + Environment.NewLine + "Value must be between 0 and 255", "Invalid Address", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBoxAddress.Text = "240";
                textBoxAddress.SelectAll();
            }
            catch (System.Exception except)
            {
                // Catches the other parse failures, such as the OverflowException that text like
                // -5 raises.
                MessageBox.Show(except.ToString(), "Exception");
                textBoxAddress.Text = "240";
                textBoxAddress.SelectAll();
            }
        }

        /// <summary>
        /// Event handler for group changed text box.
        /// </summary>
        private void textBoxGroup_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Follows the address box's rules: it runs per keystroke and restores 240 on
                // empty, non-numeric or out-of-range text, and the reset re-enters this handler
                // with a valid value.
                UInt32 tbdata = UInt32.Parse(textBoxGroup.Text);
                // do a range check on the text
                if (tbdata < 0 || tbdata > 255)
                {
                    MessageBox.Show(tbdata + " is not a valid entry" + Environment.NewLine + Environment.NewLine + "Value must be between 0 and 255", "Invalid Group", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    textBoxGroup.Text = "240";
                    textBoxGroup.SelectAll();
                }

            }
            catch (System.FormatException)
            {
                MessageBox.Show("Invalid entry" + Environment.NewLine + Environment.NewLine + "Value must be between 0 and 255", "Invalid Group", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBoxGroup.Text = "240";
                textBoxGroup.SelectAll();
            }
            catch (System.Exception except)
            {
                MessageBox.Show(except.ToString(), "Exception");
                textBoxGroup.Text = "240";
                textBoxGroup.SelectAll();
            }

        }

        /// <summary>
        /// Event handler for ip address changed text box.
        /// </summary>
        private void textBoxIPAddress_TextChanged(object sender, EventArgs e)
        {
            if (textBoxIPAddress.Text == "0.0.0.0")
            {
                MessageBox.Show("Invalid/Reserved IP Address" + Environment.NewLine + Environment.NewLine + "IP address 0.0.0.0 is reserved for the default network", "Invalid IP Address", MessageBoxButtons.OK);
                textBoxIPAddress.Text = "10.0.0.1";
            }
            if (textBoxIPAddress.Text == "255.255.255.255")
            {
                MessageBox.Show("Invalid/Reserved IP Address" + Environment.NewLine + Environment.NewLine + "255.255.255.255 is used for broadcasts", "Invalid IP Address", MessageBoxButtons.OK);
                textBoxIPAddress.Text = "10.0.0.1";
            }

        }

        /// <summary>
        /// Event handler for leave ip port text box.
        /// </summary>
        private void textBoxIPPort_Leave(object sender, EventArgs e)
        {
            try
            {
                // Checked when focus leaves the box, not on each keystroke; MaxLength 5 allows up
                // to 99999, so the range check rejects 65536 and above as well as anything below
                // 1025.
                UInt32 tbdata = UInt32.Parse(textBoxIPPort.Text);
                // do a range check on the text
                if (tbdata < 1025 || tbdata > 65535)
                {
                    MessageBox.Show(tbdata + " is not a valid entry" + Environment.NewLine + Environment.NewLine + "Value must be between 1025 and 65535", "Invalid IP Port", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    textBoxIPPort.Text = "4000";
                    textBoxIPPort.SelectAll();
                }

            }
            catch (System.FormatException)
            {
                MessageBox.Show("Invalid entry" + Environment.NewLine + Environment.NewLine + "Value must be between 1025 and 65535", "Invalid IP Port", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBoxIPPort.Text = "4000";
                textBoxIPPort.SelectAll();
            }
            catch (System.Exception except)
            {
                MessageBox.Show(except.ToString(), "Exception");
                textBoxIPPort.Text = "4000";
                textBoxIPPort.SelectAll();
            }

        }

        /// <summary>
        /// Event handler for Clear Nonfatal button
        /// </summary>
        private void buttonClearNonFatal_Click(object sender, EventArgs e)
        {
            // Log type 0 selects the 0x000101D6 word in clearLog.
            clearLog(0);

        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.richTextBoxLog = new System.Windows.Forms.RichTextBox();
            this.textBoxIPPort = new System.Windows.Forms.TextBox();
            this.textBoxIPAddress = new System.Windows.Forms.TextBox();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.groupBoxConnectionType = new System.Windows.Forms.GroupBox();
            this.labelIPPort = new System.Windows.Forms.Label();
            this.labelIPAddress = new System.Windows.Forms.Label();
            this.comboBoxCommPort = new System.Windows.Forms.ComboBox();
            this.labelCommPort = new System.Windows.Forms.Label();
            this.labelBaudRate = new System.Windows.Forms.Label();
            this.comboBoxBaudRate = new System.Windows.Forms.ComboBox();
            this.radioButtonEthernet = new System.Windows.Forms.RadioButton();
            this.radioButtonSerial = new System.Windows.Forms.RadioButton();
            this.groupBoxDeviceInformation = new System.Windows.Forms.GroupBox();
            this.textBoxGroup = new System.Windows.Forms.TextBox();
            this.labelGroup = new System.Windows.Forms.Label();
            this.labelAddress = new System.Windows.Forms.Label();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.buttonCloseConnection = new System.Windows.Forms.Button();
            this.buttonReadFatal = new System.Windows.Forms.Button();
            this.buttonReadNonfatal = new System.Windows.Forms.Button();
            this.buttonViewLog = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonDecrypt = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonClearLog = new System.Windows.Forms.Button();
            this.labelBuild = new System.Windows.Forms.Label();
            this.buttonClearFatal = new System.Windows.Forms.Button();
            this.buttonSetErrorLevel = new System.Windows.Forms.Button();
            this.btnGetErrLevel = new System.Windows.Forms.Button();
            this.btnGetPid = new System.Windows.Forms.Button();
            this.lblVersion = new System.Windows.Forms.Label();
            this.pictureBoxLoading = new System.Windows.Forms.PictureBox();
            this.errorProviderGroup = new System.Windows.Forms.ErrorProvider(this.components);
            this.buttonClearNonFatal = new System.Windows.Forms.Button();
            this.groupBoxConnectionType.SuspendLayout();
            this.groupBoxDeviceInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // richTextBoxLog
            // 
            this.richTextBoxLog.DetectUrls = false;
            this.richTextBoxLog.Location = new System.Drawing.Point(17, 241);
            this.richTextBoxLog.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.richTextBoxLog.Name = "richTextBoxLog";
            this.richTextBoxLog.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.richTextBoxLog, false);
            this.richTextBoxLog.Size = new System.Drawing.Size(625, 117);
            this.richTextBoxLog.TabIndex = 9;
            this.richTextBoxLog.Text = "";
            this.toolTip.SetToolTip(this.richTextBoxLog, "List of events.");
            // 
            // textBoxIPPort
            // 
            this.helpProvider.SetHelpString(this.textBoxIPPort, "");
            this.textBoxIPPort.Location = new System.Drawing.Point(329, 87);
            this.textBoxIPPort.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxIPPort.MaxLength = 5;
            this.textBoxIPPort.Name = "textBoxIPPort";
            this.helpProvider.SetShowHelp(this.textBoxIPPort, true);
            this.textBoxIPPort.Size = new System.Drawing.Size(64, 22);
            this.textBoxIPPort.TabIndex = 5;
            this.toolTip.SetToolTip(this.textBoxIPPort, "Enter the IP Port of the ROC.\r\n\r\ne.g. 4000");
            this.textBoxIPPort.Leave += new System.EventHandler(this.textBoxIPPort_Leave);
            // 
            // textBoxIPAddress
            // 
            this.helpProvider.SetHelpString(this.textBoxIPAddress, "");
            this.textBoxIPAddress.Location = new System.Drawing.Point(329, 57);
            this.textBoxIPAddress.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxIPAddress.MaxLength = 15;
            this.textBoxIPAddress.Name = "textBoxIPAddress";
            this.helpProvider.SetShowHelp(this.textBoxIPAddress, true);
            this.textBoxIPAddress.Size = new System.Drawing.Size(124, 22);
            this.textBoxIPAddress.TabIndex = 4;
            this.toolTip.SetToolTip(this.textBoxIPAddress, "Enter the IP Address of the ROC.\r\n\r\ne.g. 10.0.0.1");
            this.textBoxIPAddress.TextChanged += new System.EventHandler(this.textBoxIPAddress_TextChanged);
            // 
            // textBoxAddress
            // 
            this.helpProvider.SetHelpString(this.textBoxAddress, "");
            this.textBoxAddress.Location = new System.Drawing.Point(119, 25);
            this.textBoxAddress.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxAddress.MaxLength = 3;
            this.textBoxAddress.Name = "textBoxAddress";
            this.helpProvider.SetShowHelp(this.textBoxAddress, true);
            this.textBoxAddress.Size = new System.Drawing.Size(53, 22);
            this.textBoxAddress.TabIndex = 6;
            this.toolTip.SetToolTip(this.textBoxAddress, "Enter the Address of the ROC.\r\n\r\nValid: 0-255");
            this.textBoxAddress.TextChanged += new System.EventHandler(this.textBoxAddress_TextChanged);
            // 
            // groupBoxConnectionType
            // 
            this.groupBoxConnectionType.Controls.Add(this.textBoxIPPort);
            this.groupBoxConnectionType.Controls.Add(this.textBoxIPAddress);
            this.groupBoxConnectionType.Controls.Add(this.labelIPPort);
            this.groupBoxConnectionType.Controls.Add(this.labelIPAddress);
            this.groupBoxConnectionType.Controls.Add(this.comboBoxCommPort);
            this.groupBoxConnectionType.Controls.Add(this.labelCommPort);
            this.groupBoxConnectionType.Controls.Add(this.labelBaudRate);
            this.groupBoxConnectionType.Controls.Add(this.comboBoxBaudRate);
            this.groupBoxConnectionType.Controls.Add(this.radioButtonEthernet);
            this.groupBoxConnectionType.Controls.Add(this.radioButtonSerial);
            this.groupBoxConnectionType.Location = new System.Drawing.Point(17, 16);
            this.groupBoxConnectionType.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBoxConnectionType.Name = "groupBoxConnectionType";
            this.groupBoxConnectionType.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBoxConnectionType.Size = new System.Drawing.Size(468, 130);
            this.groupBoxConnectionType.TabIndex = 0;
            this.groupBoxConnectionType.TabStop = false;
            this.groupBoxConnectionType.Text = "groupBoxConnectionType";
            // 
            // labelIPPort
            // 
            this.labelIPPort.AutoSize = true;
            this.labelIPPort.Location = new System.Drawing.Point(228, 92);
            this.labelIPPort.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIPPort.Name = "labelIPPort";
            this.labelIPPort.Size = new System.Drawing.Size(76, 17);
            this.labelIPPort.TabIndex = 7;
            this.labelIPPort.Text = "labelIPPort";
            // 
            // labelIPAddress
            // 
            this.labelIPAddress.AutoSize = true;
            this.labelIPAddress.Location = new System.Drawing.Point(228, 62);
            this.labelIPAddress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIPAddress.Name = "labelIPAddress";
            this.labelIPAddress.Size = new System.Drawing.Size(102, 17);
            this.labelIPAddress.TabIndex = 6;
            this.labelIPAddress.Text = "labelIPAddress";
            // 
            // comboBoxCommPort
            // 
            this.comboBoxCommPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCommPort.FormattingEnabled = true;
            this.comboBoxCommPort.Location = new System.Drawing.Point(119, 87);
            this.comboBoxCommPort.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.comboBoxCommPort.Name = "comboBoxCommPort";
            this.comboBoxCommPort.Size = new System.Drawing.Size(89, 24);
            this.comboBoxCommPort.TabIndex = 3;
            this.toolTip.SetToolTip(this.comboBoxCommPort, "Select the appropriate communication port on the PC to use.\r\n\r\nRestart the program to refresh this list.");
            // 
            // labelCommPort
            // 
            this.labelCommPort.AutoSize = true;
            this.labelCommPort.Location = new System.Drawing.Point(9, 92);
            this.labelCommPort.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCommPort.Name = "labelCommPort";
            this.labelCommPort.Size = new System.Drawing.Size(103, 17);
            this.labelCommPort.TabIndex = 4;
            this.labelCommPort.Text = "labelCommPort";
            // 
            // labelBaudRate
            // 
            this.labelBaudRate.AutoSize = true;
            this.labelBaudRate.Location = new System.Drawing.Point(9, 62);
            this.labelBaudRate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBaudRate.Name = "labelBaudRate";
            this.labelBaudRate.Size = new System.Drawing.Size(101, 17);
            this.labelBaudRate.TabIndex = 3;
            this.labelBaudRate.Text = "labelBaudRate";
            // 
            // comboBoxBaudRate
            // 
            this.comboBoxBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaudRate.FormattingEnabled = true;
            this.comboBoxBaudRate.Location = new System.Drawing.Point(119, 57);
            this.comboBoxBaudRate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.comboBoxBaudRate.Name = "comboBoxBaudRate";
            this.comboBoxBaudRate.Size = new System.Drawing.Size(89, 24);
            this.comboBoxBaudRate.TabIndex = 2;
            this.toolTip.SetToolTip(this.comboBoxBaudRate, "Select the appropriate baud rate to communicate to the ROC.");
            // 
            // radioButtonEthernet
            // 
            this.radioButtonEthernet.AutoSize = true;
            this.radioButtonEthernet.Location = new System.Drawing.Point(228, 25);
            this.radioButtonEthernet.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.radioButtonEthernet.Name = "radioButtonEthernet";
            this.radioButtonEthernet.Size = new System.Drawing.Size(156, 21);
            this.radioButtonEthernet.TabIndex = 1;
            this.radioButtonEthernet.TabStop = true;
            this.radioButtonEthernet.Text = "radioButtonEthernet";
            this.toolTip.SetToolTip(this.radioButtonEthernet, "Click here to establish an TCP/IP connection to the ROC.\r\n\r\ne.g. PC to ROC using an Ethernet cable.");
            this.radioButtonEthernet.UseVisualStyleBackColor = true;
            // 
            // radioButtonSerial
            // 
            this.radioButtonSerial.AutoSize = true;
            this.radioButtonSerial.Location = new System.Drawing.Point(9, 25);
            this.radioButtonSerial.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.radioButtonSerial.Name = "radioButtonSerial";
            this.radioButtonSerial.Size = new System.Drawing.Size(138, 21);
            this.radioButtonSerial.TabIndex = 0;
            this.radioButtonSerial.TabStop = true;
            this.radioButtonSerial.Text = "radioButtonSerial";
            this.toolTip.SetToolTip(this.radioButtonSerial, "Click here to establish a serial connection to the ROC.\r\n\r\ne.g. PC to ROC using RS232 cable.");
            this.radioButtonSerial.UseVisualStyleBackColor = true;
            // 
            // groupBoxDeviceInformation
            // 
            this.groupBoxDeviceInformation.Controls.Add(this.textBoxGroup);
            this.groupBoxDeviceInformation.Controls.Add(this.labelGroup);
            this.groupBoxDeviceInformation.Controls.Add(this.textBoxAddress);
            this.groupBoxDeviceInformation.Controls.Add(this.labelAddress);
            this.groupBoxDeviceInformation.Location = new System.Drawing.Point(17, 155);
            this.groupBoxDeviceInformation.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBoxDeviceInformation.Name = "groupBoxDeviceInformation";
            this.groupBoxDeviceInformation.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBoxDeviceInformation.Size = new System.Drawing.Size(468, 59);
            this.groupBoxDeviceInformation.TabIndex = 1;
            this.groupBoxDeviceInformation.TabStop = false;
            this.groupBoxDeviceInformation.Text = "groupBoxDeviceInformation";
            // 
            // textBoxGroup
            // 
            this.textBoxGroup.Location = new System.Drawing.Point(329, 25);
            this.textBoxGroup.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxGroup.MaxLength = 3;
            this.textBoxGroup.Name = "textBoxGroup";
            this.textBoxGroup.Size = new System.Drawing.Size(53, 22);
            this.textBoxGroup.TabIndex = 7;
            this.toolTip.SetToolTip(this.textBoxGroup, "Enter the Group of the ROC.\r\n\r\nValid: 0-255");
            this.textBoxGroup.TextChanged += new System.EventHandler(this.textBoxGroup_TextChanged);
            // 
            // labelGroup
            // 
            this.labelGroup.AutoSize = true;
            this.labelGroup.Location = new System.Drawing.Point(228, 30);
            this.labelGroup.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelGroup.Name = "labelGroup";
            this.labelGroup.Size = new System.Drawing.Size(78, 17);
            this.labelGroup.TabIndex = 2;
            this.labelGroup.Text = "labelGroup";
            // 
            // labelAddress
            // 
            this.labelAddress.AutoSize = true;
            this.labelAddress.Location = new System.Drawing.Point(9, 30);
            this.labelAddress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(90, 17);
            this.labelAddress.TabIndex = 0;
            this.labelAddress.Text = "labelAddress";
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(493, 23);
            this.buttonConnect.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(151, 28);
            this.buttonConnect.TabIndex = 8;
            this.buttonConnect.Text = "buttonConnect";
            this.toolTip.SetToolTip(this.buttonConnect, "Click here to establish a communication link to the ROC.");
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // buttonCloseConnection
            // 
            this.buttonCloseConnection.Location = new System.Drawing.Point(493, 50);
            this.buttonCloseConnection.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonCloseConnection.Name = "buttonCloseConnection";
            this.buttonCloseConnection.Size = new System.Drawing.Size(151, 28);
            this.buttonCloseConnection.TabIndex = 13;
            this.buttonCloseConnection.Text = "buttonCloseConnection";
            this.toolTip.SetToolTip(this.buttonCloseConnection, "Click here to close the current connection to the ROC.");
            this.buttonCloseConnection.UseVisualStyleBackColor = true;
            this.buttonCloseConnection.Click += new System.EventHandler(this.buttonCloseConnection_Click);
            // 
            // buttonReadFatal
            // 
            this.buttonReadFatal.Location = new System.Drawing.Point(493, 78);
            this.buttonReadFatal.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonReadFatal.Name = "buttonReadFatal";
            this.buttonReadFatal.Size = new System.Drawing.Size(151, 28);
            this.buttonReadFatal.TabIndex = 9;
            this.buttonReadFatal.Text = "buttonReadFatal";
            this.toolTip.SetToolTip(this.buttonReadFatal, "Click here to read and save a file containing Log #1.");
            this.buttonReadFatal.UseVisualStyleBackColor = true;
            this.buttonReadFatal.Click += new System.EventHandler(this.buttonReadFatal_Click);
            // 
            // buttonReadNonfatal
            // 
            this.buttonReadNonfatal.Location = new System.Drawing.Point(493, 105);
            this.buttonReadNonfatal.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonReadNonfatal.Name = "buttonReadNonfatal";
            this.buttonReadNonfatal.Size = new System.Drawing.Size(151, 28);
            this.buttonReadNonfatal.TabIndex = 10;
            this.buttonReadNonfatal.Text = "buttonReadNonfatal";
            this.toolTip.SetToolTip(this.buttonReadNonfatal, "Click here to read and save a file containing Log #2.");
            this.buttonReadNonfatal.UseVisualStyleBackColor = true;
            this.buttonReadNonfatal.Click += new System.EventHandler(this.buttonReadNonfatal_Click);
            // 
            // buttonViewLog
            // 
            this.buttonViewLog.Location = new System.Drawing.Point(493, 132);
            this.buttonViewLog.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonViewLog.Name = "buttonViewLog";
            this.buttonViewLog.Size = new System.Drawing.Size(151, 28);
            this.buttonViewLog.TabIndex = 11;
            this.buttonViewLog.Text = "buttonViewLog";
            this.toolTip.SetToolTip(this.buttonViewLog, "Click here to view a log file using the PC's default text viewer.");
            this.buttonViewLog.UseVisualStyleBackColor = true;
            this.buttonViewLog.Click += new System.EventHandler(this.buttonViewLog_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Location = new System.Drawing.Point(493, 361);
            this.buttonExit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(151, 28);
            this.buttonExit.TabIndex = 14;
            this.buttonExit.Text = "buttonExit";
            this.toolTip.SetToolTip(this.buttonExit, "Click here to exit the program.");
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // buttonDecrypt
            // 
            this.buttonDecrypt.Location = new System.Drawing.Point(493, 159);
            this.buttonDecrypt.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonDecrypt.Name = "buttonDecrypt";
            this.buttonDecrypt.Size = new System.Drawing.Size(151, 28);
            this.buttonDecrypt.TabIndex = 15;
            this.buttonDecrypt.Text = "buttonDecrypt";
            this.buttonDecrypt.UseVisualStyleBackColor = true;
            this.buttonDecrypt.Click += new System.EventHandler(this.buttonDecrypt_Click);
            // 
            // buttonClearLog
            // 
            this.buttonClearLog.Location = new System.Drawing.Point(17, 361);
            this.buttonClearLog.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonClearLog.Name = "buttonClearLog";
            this.buttonClearLog.Size = new System.Drawing.Size(113, 28);
            this.buttonClearLog.TabIndex = 12;
            this.buttonClearLog.Text = "buttonClearLog";
            this.toolTip.SetToolTip(this.buttonClearLog, "Click here to clear the event list.");
            this.buttonClearLog.UseVisualStyleBackColor = true;
            this.buttonClearLog.Click += new System.EventHandler(this.buttonClearLog_Click);
            // 
            // labelBuild
            // 
            this.labelBuild.AutoSize = true;
            this.labelBuild.Location = new System.Drawing.Point(551, 198);
            this.labelBuild.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBuild.Name = "labelBuild";
            this.labelBuild.Size = new System.Drawing.Size(69, 17);
            this.labelBuild.TabIndex = 11;
            this.labelBuild.Text = "labelBuild";
            // 
            // buttonClearFatal
            // 
            this.buttonClearFatal.Location = new System.Drawing.Point(131, 361);
            this.buttonClearFatal.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonClearFatal.Name = "buttonClearFatal";
            this.buttonClearFatal.Size = new System.Drawing.Size(113, 28);
            this.buttonClearFatal.TabIndex = 12;
            this.buttonClearFatal.Text = "buttonClearFatal";
            this.buttonClearFatal.UseVisualStyleBackColor = true;
            this.buttonClearFatal.Click += new System.EventHandler(this.buttonClearFatal_Click);
            // 
            // buttonSetErrorLevel
            // 
            this.buttonSetErrorLevel.Location = new System.Drawing.Point(136, 222);
            this.buttonSetErrorLevel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonSetErrorLevel.Name = "buttonSetErrorLevel";
            this.buttonSetErrorLevel.Size = new System.Drawing.Size(41, 12);
            this.buttonSetErrorLevel.TabIndex = 13;
            this.buttonSetErrorLevel.Text = "button1";
            this.buttonSetErrorLevel.UseVisualStyleBackColor = true;
            this.buttonSetErrorLevel.Visible = false;
            this.buttonSetErrorLevel.Click += new System.EventHandler(this.buttonSetErrorLevel_Click);
            // 
            // btnGetErrLevel
            // 
            this.btnGetErrLevel.Location = new System.Drawing.Point(185, 222);
            this.btnGetErrLevel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnGetErrLevel.Name = "btnGetErrLevel";
            this.btnGetErrLevel.Size = new System.Drawing.Size(41, 12);
            this.btnGetErrLevel.TabIndex = 14;
            this.btnGetErrLevel.Text = "button1";
            this.btnGetErrLevel.UseVisualStyleBackColor = true;
            this.btnGetErrLevel.Visible = false;
            this.btnGetErrLevel.Click += new System.EventHandler(this.btnGetErrLevel_Click);
            // 
            // btnGetPid
            // 
            this.btnGetPid.Location = new System.Drawing.Point(235, 222);
            this.btnGetPid.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnGetPid.Name = "btnGetPid";
            this.btnGetPid.Size = new System.Drawing.Size(41, 12);
            this.btnGetPid.TabIndex = 15;
            this.btnGetPid.Text = "button1";
            this.btnGetPid.UseVisualStyleBackColor = true;
            this.btnGetPid.Visible = false;
            this.btnGetPid.Click += new System.EventHandler(this.btnGetPid_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(491, 198);
            this.lblVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(70, 17);
            this.lblVersion.TabIndex = 16;
            this.lblVersion.Text = "lblVersion";
            // 
            // pictureBoxLoading
            // 
            this.pictureBoxLoading.ErrorImage = null;
            this.pictureBoxLoading.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLoading.Image")));
            this.pictureBoxLoading.Location = new System.Drawing.Point(623, 196);
            this.pictureBoxLoading.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureBoxLoading.Name = "pictureBoxLoading";
            this.pictureBoxLoading.Size = new System.Drawing.Size(21, 20);
            this.pictureBoxLoading.TabIndex = 17;
            this.pictureBoxLoading.TabStop = false;
            this.pictureBoxLoading.Visible = false;
            // 
            // errorProviderGroup
            // 
            this.errorProviderGroup.ContainerControl = this;
            // 
            // buttonClearNonFatal
            // 
            this.buttonClearNonFatal.Location = new System.Drawing.Point(244, 361);
            this.buttonClearNonFatal.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonClearNonFatal.Name = "buttonClearNonFatal";
            this.buttonClearNonFatal.Size = new System.Drawing.Size(113, 28);
            this.buttonClearNonFatal.TabIndex = 18;
            this.buttonClearNonFatal.Text = "buttonClearNonFatal";
            this.buttonClearNonFatal.UseVisualStyleBackColor = true;
            this.buttonClearNonFatal.Click += new System.EventHandler(this.buttonClearNonFatal_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 400);
            this.Controls.Add(this.buttonClearNonFatal);
            this.Controls.Add(this.pictureBoxLoading);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnGetPid);
            this.Controls.Add(this.btnGetErrLevel);
            this.Controls.Add(this.buttonSetErrorLevel);
            this.Controls.Add(this.buttonClearFatal);
            this.Controls.Add(this.labelBuild);
            this.Controls.Add(this.buttonClearLog);
            this.Controls.Add(this.richTextBoxLog);
            this.Controls.Add(this.buttonDecrypt);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonViewLog);
            this.Controls.Add(this.buttonReadNonfatal);
            this.Controls.Add(this.buttonReadFatal);
            this.Controls.Add(this.buttonCloseConnection);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.groupBoxDeviceInformation);
            this.Controls.Add(this.groupBoxConnectionType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.HelpButton = true;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmMain";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_exit);
            this.groupBoxConnectionType.ResumeLayout(false);
            this.groupBoxConnectionType.PerformLayout();
            this.groupBoxDeviceInformation.ResumeLayout(false);
            this.groupBoxDeviceInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderGroup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
