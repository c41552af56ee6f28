/*
 * Shows a small fixed-size dialog that collects one line of text. InitializeComponent builds a
 * label, a text box and OK/Cancel buttons. Enter acts as OK and Escape acts as Cancel. After the
 * dialog closes, the caller reads the text with getProcessName.
 */
using System;
using System.Windows.Forms;

namespace ROC800_Error_Log_Tool.NET
{
    /// <summary>
    /// Dialog that asks for the name of the process whose id is read from the ROC.
    /// </summary>
    public class ProcessNameEntry : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelProcessName;
        private System.Windows.Forms.TextBox textBoxProcessName;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// Main Constructor
        /// </summary>
        public ProcessNameEntry()
        {
            // This must run before getProcessName, because the text box only exists once
            // InitializeComponent has created it.
            InitializeComponent();
        }

        /// <summary>
        /// Returns the process name typed.
        /// </summary>
        public string getProcessName()
        {
            // Returns the text exactly as typed, untrimmed and unchecked, even if the dialog was
            // cancelled, so check the dialog result first.
            return textBoxProcessName.Text;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelProcessName = new System.Windows.Forms.Label();
            this.textBoxProcessName = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelProcessName
            // 
            this.labelProcessName.AutoSize = true;
            this.labelProcessName.Location = new System.Drawing.Point(12, 15);
            this.labelProcessName.Name = "labelProcessName";
            this.labelProcessName.Text = "Process Name";
            // 
            // textBoxProcessName
            // 
            this.textBoxProcessName.Location = new System.Drawing.Point(110, 12);
            this.textBoxProcessName.Name = "textBoxProcessName";
            this.textBoxProcessName.Size = new System.Drawing.Size(100, 22);
            this.textBoxProcessName.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(30, 50);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(120, 50);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            // 
            // ProcessNameEntry
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(230, 90);
            this.Controls.Add(this.labelProcessName);
            this.Controls.Add(this.textBoxProcessName);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProcessNameEntry";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Get PID";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
