using System;
using System.Windows.Forms;
using Agilent.SA.InstInterfaces;
using Keysight.Ccl.Api.Lxi;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// Asks whether to reset the LXI web password. OK resets it in the instrument's LAN settings;
    /// Cancel, or closing the dialog, leaves it as it is.
    /// </summary>
    public class LXIPassword : Form
    {
        #region private members

        private Label _messageLbl;
        private Button _okBtn;
        private Button _cancelBtn;

        #endregion // private members

        #region Constructor

        public LXIPassword()
        {
            InitializeComponent();
        }

        #endregion // Constructor

        #region Event handlers

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // This runs after the form has closed, so only the OK button or Enter (the
            // AcceptButton) gets here; Escape, Cancel and the close box leave DialogResult other
            // than OK.
            if (DialogResult == DialogResult.OK)
            {
                ILanSettings lanSettings = InstrumentServiceProvider.GetService<ILanSettings>();
                // Without a LAN settings service, nothing is reset even though the dialog ended
                // with OK.
                if (lanSettings != null)
                {
                    lanSettings.ResetWebPassword();
                }
            }
        }

        #endregion // Event handlers

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._messageLbl = new System.Windows.Forms.Label();
            this._okBtn = new System.Windows.Forms.Button();
            this._cancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _messageLbl
            // 
            this._messageLbl.Location = new System.Drawing.Point(12, 12);
            this._messageLbl.Name = "_messageLbl";
            this._messageLbl.Size = new System.Drawing.Size(300, 40);
            this._messageLbl.Text = "Reset the LXI web password to its default?";
            // 
            // _okBtn
            // 
            this._okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._okBtn.Location = new System.Drawing.Point(156, 60);
            this._okBtn.Name = "_okBtn";
            this._okBtn.Size = new System.Drawing.Size(75, 25);
            this._okBtn.Text = "OK";
            // 
            // _cancelBtn
            // 
            this._cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelBtn.Location = new System.Drawing.Point(237, 60);
            this._cancelBtn.Name = "_cancelBtn";
            this._cancelBtn.Size = new System.Drawing.Size(75, 25);
            this._cancelBtn.Text = "Cancel";
            // 
            // LXIPassword
            // 
            this.AcceptButton = this._okBtn;
            this.CancelButton = this._cancelBtn;
            this.ClientSize = new System.Drawing.Size(324, 97);
            this.Controls.Add(this._messageLbl);
            this.Controls.Add(this._okBtn);
            this.Controls.Add(this._cancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LXIPassword";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reset Web Password";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
