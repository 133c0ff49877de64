/*
 * Shows a warning dialog when resources run short and records which of up to four recovery actions
 * the user picked. The panel-container constructor attaches the dialog to an
 * InsufficientResourcesPanelInfo context, so softkeys are routed through that panel info. It also
 * loads the message texts by product family. Each button handler first calls Previous on the panel
 * info, then calls a public method that stores the choice in SelectedAction and closes the form.
 * Dispose detaches the dialog from the panel info again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.SA.Application.Controls;
using Agilent.SA.AppCommon;
using Agilent.SA.IACUI.SystemPanels;
using Agilent.SA.InstInterfaces;
using Keysight.SA.InstConfInterfaces;


namespace Agilent.SA.IACUI
{
    public class InsufficientResourcesDialog : DialogBase
    {        
        #region Constructor
        public InsufficientResourcesDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With a null container this returns at once. The labels keep their designer placeholder
        /// text, no icon or panel info is attached, and the title stays "Insufficient Resources".
        /// </summary>
        public InsufficientResourcesDialog(string scpiLongNameToLoad, SoftPanelContainer pnlContainer)
            : this()
        {
            if (null == pnlContainer)
            {
                return;
            }
            _scpiLongNameToLoad = scpiLongNameToLoad;
            _pnlContainer = pnlContainer;
            // The context must be set before reading CurrentContextInfo, because
            // AssociatedPanelInfo takes whatever context is current, and the cast on the next line
            // expects InsufficientResourcesPanelInfo.
            _pnlContainer.SetContext(typeof(SystemPanels.InsufficientResourcesPanelInfo));
            this.AssociatedPanelInfo = _pnlContainer.CurrentContextInfo;
            ((SystemPanels.InsufficientResourcesPanelInfo)this._associatedPanelInfo).ConnectDialogWindow(this);
            
            _iconPic.Image = SystemIcons.Warning.ToBitmap();

            ISAResourceManagerFactory resourceManagerFactory = InstrumentServiceProvider.GetService<ISAResourceManagerFactory>();
            ISAResourceManager resourceManager = resourceManagerFactory.GetResourceManager("BaseInstrument");

            ISystemApplication systemApplication = InstrumentServiceProvider.GetService<ISystemApplication>();


            // When no ISystemApplication service is found, neither branch runs. All four options
            // stay visible with placeholder text, though the title below is still loaded.
            if (systemApplication != null)
            {
                // Only these three families get the full four-option layout.
                if (systemApplication.ProductFamily == ProductFamilyEnum.X_Series
                     || systemApplication.ProductFamily == ProductFamilyEnum.MXA
                     || systemApplication.ProductFamily == ProductFamilyEnum.EXA)
                {
                    // Each {0} in the message text becomes a line break, which splits the message
                    // over the label's height.
                    _msg1Lbl.Text = string.Format(resourceManager.GetMessage("SystemApp.InsufficientResources_Msg1"), Environment.NewLine);
                    _option1Lbl.Text = resourceManager.GetMessage("SystemApp.InsufficientResources_Option1");
                    _option2Lbl.Text = resourceManager.GetMessage("SystemApp.InsufficientResources_Option2");
                    _option3Lbl.Text = resourceManager.GetMessage("SystemApp.InsufficientResources_Option3");
                    _option4Lbl.Text = resourceManager.GetMessage("SystemApp.InsufficientResources_Option4");
                    _msg2Lbl.Text = resourceManager.GetMessage("SystemApp.InsufficientResources_Msg2");
                }
                else
                {
                    // Other families get only two options. The third and fourth labels, their
                    // numbers and their buttons are hidden.
                    _msg1Lbl.Text = string.Format(resourceManager.GetMessage("SystemApp.InsufficientResources_MsgAlt1"), Environment.NewLine);
                    _option1Lbl.Text = resourceManager.GetMessage("SystemApp.InsufficientResources_OptionAlt1");
                    _option2Lbl.Text = resourceManager.GetMessage("SystemApp.InsufficientResources_OptionAlt2");
                    _option3Lbl.Visible = false;
                    _option4Lbl.Visible = false;
                    label3.Visible = label4.Visible = false;
                    _clearPreloadsAndRestartBtn.Visible = false;
                    _configAppsBtn.Visible = false;
                    // Moves the shut-down button to the right edge of the hidden clear-preloads
                    // button and keeps its Y of 226. With the designer values, X becomes 162 + 144
                    // = 306.
                    _shutDownAndRestartBtn.Location = new Point(_clearPreloadsAndRestartBtn.Location.X + _clearPreloadsAndRestartBtn.Width, _shutDownAndRestartBtn.Location.Y);
                }
            }      
            
            this.Text = resourceManager.GetMessage("SystemApp.InsufficientResources_Title");
        }
        #endregion //  Constructor

        #region private members

        private string _scpiLongNameToLoad;
        private SoftPanelContainer _pnlContainer;
        private IContainer components;
        private Button _cancelBtn;
        private PictureBox _iconPic;
        private Label _msg1Lbl;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label _option1Lbl;
        private Label _option2Lbl;
        private Label _option3Lbl;
        private Label _option4Lbl;
        private Label _msg2Lbl;
        private Button _shutDownAndRestartBtn;
        private Button _clearPreloadsAndRestartBtn;
        private Button _configAppsBtn;
        /// <summary>
        /// Starts as Cancel, so closing the form without pressing an action button still reports
        /// Cancel.
        /// </summary>
        private ActionType _selectedAction = ActionType.Cancel;
        
        #endregion // private members

        #region public types

        public enum ActionType
        {
            ShutDownAndRestart,
            ClearPreloadsAndRestart,
            ConfigureApplications,
            Cancel
        }
    
        #endregion // public types

        #region public properties
        
        /// <summary>
        /// Holds the last action stored by one of the public methods below.
        /// </summary>
        public ActionType SelectedAction
        {
            get { return _selectedAction; }
        }

        #endregion // public properties

        #region Public methods

        /// <summary>
        /// Each of these methods stores its choice before Close, so SelectedAction is already set
        /// while the form closes.
        /// </summary>
        public void ShutDownAndRestart()
        {
            _selectedAction = ActionType.ShutDownAndRestart;
            this.Close();
        }

        public void ClearPreloadsAndRestart()
        {
            _selectedAction = ActionType.ClearPreloadsAndRestart;
            this.Close();
        }

        public void ConfigApp()
        {
            _selectedAction = ActionType.ConfigureApplications;
            this.Close();
        }

        /// <summary>
        /// Sets the Cancel choice, since pressing Escape also reaches this method through
        /// _cancelBtn_Click.
        /// </summary>
        public void Cancel()
        {
            _selectedAction = ActionType.Cancel;
            this.Close();
        }

        #endregion //Public methods

        #region Protected methods

	    /// <summary>
	    /// This method is called every time a softkey is clicked or the equivalent front panel softkey is pressed.
	    /// The function is overriden to show the topmost panel's buttons on the softkeys.
	    /// </summary>
	    /// <param name="position">Represents the position of the soft key being clicked</param>
        protected override void ProcessSoftKeys(SoftKeyPosition position)
        {
            ((InsufficientResourcesPanelInfo)this._associatedPanelInfo)?.ProcessSoftKeys(position);

            // The panel info handles the softkey first, and then the base dialog does its own
            // processing.
            base.ProcessSoftKeys(position);
        }
		
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup and the panel-info detach happen only on an explicit Dispose, not
            // during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                //disconnect this dialog from its panel info
                if (null != _associatedPanelInfo)
                {
                    ((InsufficientResourcesPanelInfo)this._associatedPanelInfo).DisconnectDialogWindow();
                }
            }
            // The base dispose runs last, after the panel info no longer refers to this dialog.
            base.Dispose(disposing);
        }        
        #endregion //Protected methods

        #region private event handlers
        private void _shutDownAndRestartBtn_Click(object sender, EventArgs e)
        {
            // Previous runs before the dialog closes. The null-conditional skips it when the
            // dialog was built without a panel container.
            _associatedPanelInfo?.Previous();
            ShutDownAndRestart();
        }

        private void _clearPreloadsAndRestartBtn_Click(object sender, EventArgs e)
        {
            _associatedPanelInfo?.Previous();
            ClearPreloadsAndRestart();
        }

        private void _configAppsBtn_Click(object sender, EventArgs e)
        {
            _associatedPanelInfo?.Previous();
            ConfigApp();
        }

        private void _cancelBtn_Click(object sender, EventArgs e)
        {
            _associatedPanelInfo?.Previous();
            Cancel();
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The layout is laid out for a 554 by 261 client area, with the option rows about 44
        /// pixels apart. _cancelBtn is both the form's CancelButton and a DialogResult.Cancel
        /// button, so Escape raises its Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this._cancelBtn = new Button();
            this._iconPic = new PictureBox();
            this._msg1Lbl = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this._option1Lbl = new Label();
            this._option2Lbl = new Label();
            this._option3Lbl = new Label();
            this._option4Lbl = new Label();
            this._msg2Lbl = new Label();
            this._shutDownAndRestartBtn = new Button();
            this._clearPreloadsAndRestartBtn = new Button();
            this._configAppsBtn = new Button();
            ((ISupportInitialize)(this._iconPic)).BeginInit();
            this.SuspendLayout();
            // 
            // _cancelBtn
            // 
            this._cancelBtn.DialogResult = DialogResult.Cancel;
            this._cancelBtn.Location = new Point(465, 226);
            this._cancelBtn.Name = "_cancelBtn";
            this._cancelBtn.Size = new Size(75, 23);
            this._cancelBtn.TabIndex = 0;
            this._cancelBtn.Text = "Cancel";
            this._cancelBtn.UseVisualStyleBackColor = true;
            this._cancelBtn.Click += new EventHandler(this._cancelBtn_Click);
            // 
            // _iconPic
            // 
            this._iconPic.Location = new Point(12, 13);
            this._iconPic.Name = "_iconPic";
            this._iconPic.Size = new Size(32, 32);
            this._iconPic.TabIndex = 1;
            this._iconPic.TabStop = false;
            // 
            // _msg1Lbl
            // 
            this._msg1Lbl.Location = new Point(60, 12);
            this._msg1Lbl.Name = "_msg1Lbl";
            this._msg1Lbl.Size = new Size(480, 33);
            this._msg1Lbl.TabIndex = 2;
            this._msg1Lbl.Text = "msg 1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(60, 46);
            this.label1.Name = "label1";
            this.label1.Size = new Size(16, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "1.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(60, 90);
            this.label2.Name = "label2";
            this.label2.Size = new Size(16, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "2.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(60, 134);
            this.label3.Name = "label3";
            this.label3.Size = new Size(16, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "3.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(60, 168);
            this.label4.Name = "label4";
            this.label4.Size = new Size(16, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "4.";
            // 
            // _option1Lbl
            // 
            this._option1Lbl.Location = new Point(75, 46);
            this._option1Lbl.Name = "_option1Lbl";
            this._option1Lbl.Size = new Size(470, 45);
            this._option1Lbl.TabIndex = 7;
            this._option1Lbl.Text = "option 1";
            // 
            // _option2Lbl
            // 
            this._option2Lbl.Location = new Point(75, 90);
            this._option2Lbl.Name = "_option2Lbl";
            this._option2Lbl.Size = new Size(470, 45);
            this._option2Lbl.TabIndex = 8;
            this._option2Lbl.Text = "option 2";
            // 
            // _option3Lbl
            // 
            this._option3Lbl.Location = new Point(75, 134);
            this._option3Lbl.Name = "_option3Lbl";
            this._option3Lbl.Size = new Size(470, 36);
            this._option3Lbl.TabIndex = 9;
            this._option3Lbl.Text = "option 3";
            // 
            // _option4Lbl
            // 
            this._option4Lbl.Location = new Point(75, 168);
            this._option4Lbl.Name = "_option4Lbl";
            this._option4Lbl.Size = new Size(470, 22);
            this._option4Lbl.TabIndex = 10;
            this._option4Lbl.Text = "option 4";
            // 
            // _msg2Lbl
            // 
            this._msg2Lbl.Location = new Point(60, 198);
            this._msg2Lbl.Name = "_msg2Lbl";
            this._msg2Lbl.Size = new Size(485, 20);
            this._msg2Lbl.TabIndex = 11;
            this._msg2Lbl.Text = "msg 2";
            // 
            // _shutDownAndRestartBtn
            // 
            this._shutDownAndRestartBtn.AutoSize = true;
            this._shutDownAndRestartBtn.Location = new Point(12, 226);
            this._shutDownAndRestartBtn.Name = "_shutDownAndRestartBtn";
            this._shutDownAndRestartBtn.Size = new Size(129, 23);
            this._shutDownAndRestartBtn.TabIndex = 1;
            this._shutDownAndRestartBtn.Text = "Shut Down and Restart";
            this._shutDownAndRestartBtn.UseVisualStyleBackColor = true;
            this._shutDownAndRestartBtn.Click += new EventHandler(this._shutDownAndRestartBtn_Click);
            // 
            // _clearPreloadsAndRestartBtn
            // 
            this._clearPreloadsAndRestartBtn.AutoSize = true;
            this._clearPreloadsAndRestartBtn.Location = new Point(162, 226);
            this._clearPreloadsAndRestartBtn.Name = "_clearPreloadsAndRestartBtn";
            this._clearPreloadsAndRestartBtn.Size = new Size(144, 23);
            this._clearPreloadsAndRestartBtn.TabIndex = 2;
            this._clearPreloadsAndRestartBtn.Text = "Clear Preloads and Restart";
            this._clearPreloadsAndRestartBtn.UseVisualStyleBackColor = true;
            this._clearPreloadsAndRestartBtn.Click += new EventHandler(this._clearPreloadsAndRestartBtn_Click);
            // 
            // _configAppsBtn
            // 
            this._configAppsBtn.AutoSize = true;
            this._configAppsBtn.Location = new Point(327, 226);
            this._configAppsBtn.Name = "_configAppsBtn";
            this._configAppsBtn.Size = new Size(117, 23);
            this._configAppsBtn.TabIndex = 3;
            this._configAppsBtn.Text = "Configure Application";
            this._configAppsBtn.UseVisualStyleBackColor = true;
            this._configAppsBtn.Click += new EventHandler(this._configAppsBtn_Click);
            // 
            // InsufficientResourcesDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.CancelButton = this._cancelBtn;
            this.ClientSize = new Size(554, 261);
            this.Controls.Add(this._configAppsBtn);
            this.Controls.Add(this._clearPreloadsAndRestartBtn);
            this.Controls.Add(this._shutDownAndRestartBtn);
            this.Controls.Add(this._msg2Lbl);
            this.Controls.Add(this._option4Lbl);
            this.Controls.Add(this._option3Lbl);
            this.Controls.Add(this._option2Lbl);
            this.Controls.Add(this._option1Lbl);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._msg1Lbl);
            this.Controls.Add(this._iconPic);
            this.Controls.Add(this._cancelBtn);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsufficientResourcesDialog";
            this.Text = "Insufficient Resources";
            ((ISupportInitialize)(this._iconPic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
