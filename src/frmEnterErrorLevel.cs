/*
 * Shows a fixed-size dialog with one text box. The buttons set the dialog result, so OK or Enter
 * and Cancel or Escape close the dialog when it is shown modally. The caller then reads the entry
 * through getErrorLevel.
 */
using System;
using System.Windows.Forms;

namespace ROC800_Error_Log_Tool.NET
{
    /// <summary>
    /// Dialog that asks for the error level to set on the ROC.
    /// </summary>
    public class frmEnterErrorLevel : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelErrorLevel;
        private System.Windows.Forms.TextBox textBoxErrorLevel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// Main Constructor
        /// </summary>
        public frmEnterErrorLevel()
        {
            // This creates the text box that getErrorLevel reads, so it has to come first.
            InitializeComponent();
        }

        /// <summary>
        /// Returns the error level typed, or an empty string.
        /// </summary>
        public string getErrorLevel()
        {
            // Returns raw text, not a number: an empty box gives an empty string, so parsing and
            // range checks fall to the caller.
            return textBoxErrorLevel.Text;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelErrorLevel = new System.Windows.Forms.Label();
            this.textBoxErrorLevel = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelErrorLevel
            // 
            this.labelErrorLevel.AutoSize = true;
            this.labelErrorLevel.Location = new System.Drawing.Point(12, 15);
            this.labelErrorLevel.Name = "labelErrorLevel";
            this.labelErrorLevel.Text = "Error Level";
            // 
            // textBoxErrorLevel
            // 
            this.textBoxErrorLevel.Location = new System.Drawing.Point(110, 12);
            this.textBoxErrorLevel.Name = "textBoxErrorLevel";
            this.textBoxErrorLevel.Size = new System.Drawing.Size(100, 22);
            this.textBoxErrorLevel.TabIndex = 0;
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
            // frmEnterErrorLevel
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(230, 90);
            this.Controls.Add(this.labelErrorLevel);
            this.Controls.Add(this.textBoxErrorLevel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEnterErrorLevel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Error Level";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
