/*
 * Builds the LXI configuration soft panel, a Windows Forms control whose five buttons are laid out
 * by the designer code. The constructor creates the controls, binds the LXI domain key to an
 * integer parameter from the system data service, wires the click handlers, and then hides every
 * button except LAN Reset. It also creates the LAN output events panel once and registers it with
 * the shared system panel provider under a fixed key, which the output LAN setup click handler
 * later uses to activate that panel. Activating the panel shows the measurement bar, and LAN Reset
 * asks for confirmation before reinitializing the LAN configuration.
 */
using Agilent.SA.AppCommon;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.IACUI.Service;
using Agilent.SA.InstInterfaces;
using Agilent.SA.SystemInternal;
using Agilent.SA.Types;
using Keysight.Ccl.Api.Lxi;
using Keysight.SA.Data;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.SA.IACUI.SystemPanels.LxiBSystemPanels
{
    class LxiConfigPanel : SoftPanel
    {
        #region Data Members

        private ImmediateActionButton _startIdentify;
        private ImmediateActionButton _stopIdentify;
        private ActiveFunctionButton _lxiDomain;
        private BranchButton _outputLanSetup;
        private ImmediateActionButton _lanReset;

        #endregion

        #region Constructors

        public LxiConfigPanel()
        {
            // InitializeComponent has to run first because every later line, BindParameters
            // included, uses the button fields it creates.
            InitializeComponent();
            HelpContext = 3606;
            BindParameters();


            _lanReset.HelpContext = 3500;
            _lanReset.Click += OnLanResetClick;
            _startIdentify.Click += OnStartIdentifyClick;
            _stopIdentify.Click += OnStopIdentifyClick;
            _startIdentify.Visible = false;
            _stopIdentify.Visible = false;

            _outputLanSetup.Click += OnOutputLanSetupClick;
            _outputLanSetup.Visible = false;
            _lxiDomain.Visible = false;

            // The click handler builds this same key string, so the two places must stay in step.
            string strKey = LxiNames.outputLanEventKey + "1";
            // The panel is created only if nothing is registered under this key yet, so a later
            // LxiConfigPanel reuses the earlier registration and leaves its own branch context
            // unset.
            if (!SysPanelsProvider.Instance.ContainsKey(strKey))
            {
                ISystemDataService iDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
                // Without the system data service no output panel is created or registered, and
                // the click handler then asks the provider for a key it does not hold.
                if (iDataService != null)
                {
                    IDataDictionary sysData = iDataService.DataDictionary;
                    LanOutputPanel testPanel = new LanOutputPanel(sysData, null, LxiNames.outputLanEventKey, LxiNames.outputLanEnabledKey);
                    this._outputLanSetup.BranchContext = testPanel;
                    SysPanelsProvider.Instance.Add(strKey, testPanel);
                }
            }
        }

        #endregion

        #region Event Handlers

        private void OnOutputLanSetupClick(object sender, EventArgs e)
        {
            // Activation goes through the provider by key rather than through this button's branch
            // context, so it reaches the registered panel even when this instance did not create
            // it.
            string strKey = LxiNames.outputLanEventKey + "1";
            SysPanelsProvider.Instance.ActivePanel(strKey);
        }

        #endregion Event Handlers

        #region Methods

        private void BindParameters()
        {
            ISystemDataService iDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (iDataService != null)
            {
                // The as cast gives null when the entry is not an IIntParameter, which leaves the
                // domain key unbound instead of throwing.
                _lxiDomain.SelectedDataParameter = iDataService[LxiNames.lxiDomainKey] as IIntParameter;
            }
        }

        #endregion Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the contents of this method.
        /// </summary>
        private void InitializeComponent()
        {
            this._lanReset = new Agilent.SA.AppCommon.ImmediateActionButton();
            this._startIdentify = new Agilent.SA.AppCommon.ImmediateActionButton();
            this._stopIdentify = new Agilent.SA.AppCommon.ImmediateActionButton();
            this._lxiDomain = new Agilent.SA.AppCommon.ActiveFunctionButton();
            this._outputLanSetup = new Agilent.SA.AppCommon.BranchButton();
            this.SuspendLayout();
            // 
            // _lanReset
            // 
            this._lanReset.BoolEnabled = false;
            this._lanReset.BoolValue = false;
            this._lanReset.BranchContextInfo = null;
            this._lanReset.DataEnabled = false;
            this._lanReset.DataText = "DataText";
            this._lanReset.EnumEnabled = false;
            this._lanReset.EnumValue = null;
            this._lanReset.HelpContext = 3500;
            this._lanReset.Hint = "";
            this._lanReset.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._lanReset.KeyState = Agilent.SA.AppCommon.SoftKeyStates.Normal;
            this._lanReset.LabelText1 = "LAN Reset";
            this._lanReset.Location = new System.Drawing.Point(1, 40);
            this._lanReset.Name = "_lanReset";
            this._lanReset.SelectedBooleanParameter = null;
            this._lanReset.SelectedDataParameter = null;
            this._lanReset.SelectedEnumParameter = null;
            this._lanReset.SelectedKeyState = false;
            this._lanReset.Size = new System.Drawing.Size(153, 81);
            this._lanReset.SupplementalText = "(Supplemental)";
            this._lanReset.SupplementalText2 = "(Supplemental2)";
            this._lanReset.TabIndex = 1;
            this._lanReset.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this._lanReset.UserEnabled = false;
            // 
            // _startIdentify
            // 
            this._startIdentify.BoolEnabled = false;
            this._startIdentify.BoolValue = false;
            this._startIdentify.BranchContextInfo = null;
            this._startIdentify.DataEnabled = false;
            this._startIdentify.DataText = "DataText";
            this._startIdentify.EnumEnabled = false;
            this._startIdentify.EnumValue = null;
            this._startIdentify.HelpContext = -1;
            this._startIdentify.Hint = "";
            this._startIdentify.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._startIdentify.KeyState = Agilent.SA.AppCommon.SoftKeyStates.Normal;
            this._startIdentify.LabelText1 = "Start Identify";
            this._startIdentify.Location = new System.Drawing.Point(1, 325);
            this._startIdentify.Name = "_startIdentify";
            this._startIdentify.Position = Agilent.SA.AppCommon.SoftKeyPosition.Fourth;
            this._startIdentify.SelectedBooleanParameter = null;
            this._startIdentify.SelectedDataParameter = null;
            this._startIdentify.SelectedEnumParameter = null;
            this._startIdentify.SelectedKeyState = false;
            this._startIdentify.Size = new System.Drawing.Size(153, 81);
            this._startIdentify.SupplementalText = "(Supplemental)";
            this._startIdentify.SupplementalText2 = "(Supplemental2)";
            this._startIdentify.TabIndex = 2;
            this._startIdentify.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this._startIdentify.UserEnabled = false;
            // 
            // _stopIdentify
            // 
            this._stopIdentify.BoolEnabled = false;
            this._stopIdentify.BoolValue = false;
            this._stopIdentify.BranchContextInfo = null;
            this._stopIdentify.DataEnabled = false;
            this._stopIdentify.DataText = "DataText";
            this._stopIdentify.EnumEnabled = false;
            this._stopIdentify.EnumValue = null;
            this._stopIdentify.HelpContext = -1;
            this._stopIdentify.Hint = "";
            this._stopIdentify.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._stopIdentify.KeyState = Agilent.SA.AppCommon.SoftKeyStates.Normal;
            this._stopIdentify.LabelText1 = "Stop Identify";
            this._stopIdentify.Location = new System.Drawing.Point(1, 420);
            this._stopIdentify.Name = "_stopIdentify";
            this._stopIdentify.Position = Agilent.SA.AppCommon.SoftKeyPosition.Fifth;
            this._stopIdentify.SelectedBooleanParameter = null;
            this._stopIdentify.SelectedDataParameter = null;
            this._stopIdentify.SelectedEnumParameter = null;
            this._stopIdentify.SelectedKeyState = false;
            this._stopIdentify.Size = new System.Drawing.Size(153, 81);
            this._stopIdentify.SupplementalText = "(Supplemental)";
            this._stopIdentify.SupplementalText2 = "(Supplemental2)";
            this._stopIdentify.TabIndex = 3;
            this._stopIdentify.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this._stopIdentify.UserEnabled = false;
            // 
            // _lxiDomain
            // 
            this._lxiDomain.BinaryLeftText = "AAAA";
            this._lxiDomain.BoolEnabled = false;
            this._lxiDomain.BoolValue = false;
            this._lxiDomain.BranchContextInfo = null;
            this._lxiDomain.DataEnabled = false;
            this._lxiDomain.DataText = "NNNNNN AAA";
            this._lxiDomain.EnumEnabled = false;
            this._lxiDomain.EnumValue = null;
            this._lxiDomain.HelpContext = 3607;
            this._lxiDomain.Hint = "";
            this._lxiDomain.KeyState = Agilent.SA.AppCommon.SoftKeyStates.Normal;
            this._lxiDomain.LabelText1 = "LXI Domain";
            this._lxiDomain.Location = new System.Drawing.Point(1, 135);
            this._lxiDomain.Name = "m_lxiDomain";
            this._lxiDomain.Position = Agilent.SA.AppCommon.SoftKeyPosition.Second;
            this._lxiDomain.SelectedBooleanParameter = null;
            this._lxiDomain.SelectedDataParameter = null;
            this._lxiDomain.SelectedEnumParameter = null;
            this._lxiDomain.SelectedKeyState = false;
            this._lxiDomain.Size = new System.Drawing.Size(153, 81);
            this._lxiDomain.SupplementalText = "(Supplemental)";
            this._lxiDomain.TabIndex = 4;
            this._lxiDomain.Text = "activeFunctionButton1";
            this._lxiDomain.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this._lxiDomain.UserEnabled = false;
            this._lxiDomain.UseVisualStyleBackColor = true;
            // 
            // _outputLanSetup
            // 
            this._outputLanSetup.BoolEnabled = false;
            this._outputLanSetup.BoolValue = false;
            this._outputLanSetup.BranchContextInfo = null;
            this._outputLanSetup.ButtonStyle = Agilent.SA.AppCommon.BranchStyle.NoExplorer;
            this._outputLanSetup.DataEnabled = false;
            this._outputLanSetup.DataText = "DataText";
            this._outputLanSetup.EnumEnabled = false;
            this._outputLanSetup.EnumValue = null;
            this._outputLanSetup.HelpContext = 3608;
            this._outputLanSetup.Hint = "";
            this._outputLanSetup.IndirectText = "[Indirect PB]";
            this._outputLanSetup.KeyState = Agilent.SA.AppCommon.SoftKeyStates.Normal;
            this._outputLanSetup.LabelText1 = "LXI Output";
            this._outputLanSetup.LabelText2 = "LAN Events";
            this._outputLanSetup.Location = new System.Drawing.Point(1, 230);
            this._outputLanSetup.Name = "m_outputLanSetup";
            this._outputLanSetup.Position = Agilent.SA.AppCommon.SoftKeyPosition.Third;
            this._outputLanSetup.SelectedBooleanParameter = null;
            this._outputLanSetup.SelectedDataParameter = null;
            this._outputLanSetup.SelectedEnumParameter = null;
            this._outputLanSetup.SelectedKeyState = false;
            this._outputLanSetup.Size = new System.Drawing.Size(153, 81);
            this._outputLanSetup.SupplementalText = "(Supplemental)";
            this._outputLanSetup.SupplementalText2 = "(Supplemental2)";
            this._outputLanSetup.TabIndex = 5;
            this._outputLanSetup.Text = "branchButton1";
            this._outputLanSetup.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this._outputLanSetup.UserEnabled = false;
            this._outputLanSetup.UseVisualStyleBackColor = true;
            // 
            // LxiConfigPanel
            // 
            this.Controls.Add(this._outputLanSetup);
            this.Controls.Add(this._lxiDomain);
            this.Controls.Add(this._stopIdentify);
            this.Controls.Add(this._startIdentify);
            this.Controls.Add(this._lanReset);
            this.Name = "LxiConfigPanel";
            this.Size = new System.Drawing.Size(156, 544);
            this.Title = "LXI";
            this.ActiveContext += new System.EventHandler(this.OnActiveContext);
            this.InActivePreviousContext += new System.EventHandler(this.OnInActivePreviousContext);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// OnActiveContext handler
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The Event Args</param>
        private void OnActiveContext(object sender, EventArgs e)
        {
            // Raised on the ActiveContext event; the InActivePreviousContext handler below raises
            // the matching hide event.
            ShowEvents.RaiseShowMeasurementBar();
        }

        /// <summary>
        /// OnInActivePreviousContext handler
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The Event Args</param>
        private void OnInActivePreviousContext(object sender, EventArgs e)
        {
            ShowEvents.RaiseHideMeasurementBar();
        }

        #region Event handler for LAN reset soft key
        /// <summary>
        /// Event handler for the _lanReset button
        /// </summary>
        /// <param name="sender">Object generating the event</param>
        /// <param name="e">Event Variable</param>
        private void OnLanResetClick(object sender, EventArgs e)
        {
            try
            {
                // The reset runs only on OK; Cancel, or closing the box, which returns Cancel,
                // leaves the LAN configuration untouched.
                DialogResult result = MessageBox.Show(this, SoftpanelResources.LxiLanResetWarning,
                    SoftpanelResources.LxiLanResetWarnTitle, MessageBoxButtons.OKCancel);
                if (result == DialogResult.OK)
                {
                    LxiLanUtilities.LanConfigurationInitialize();
                }
            }
            catch (Exception excp)
            {
                // Any exception from the dialog or the reset is logged under this tag and does not
                // escape the click handler.
                MessageLogger.Instance.PublishException("LXIPanel::LanResetClick", excp);
            }

        }
        #endregion

        #region Event Handler for Start Identify
        /// <summary>
        /// Listens to the start identify event and calls the start identify
        /// function
        /// </summary>
        /// <param name="sender">The Sender</param>
        /// <param name="e">The Event Args</param>
        private void OnStartIdentifyClick(object sender, EventArgs e)
        {
            //send use request for start identify

            try
            {
                // Failures are logged here instead of propagating out of the click handler, and
                // the stop handler below follows the same pattern.
                LanStatusManager.BroadcastStartIdentify();
            }
            catch (Exception excp)
            {
                MessageLogger.Instance.PublishException("LXIPanel::OnStartIdentifyClick", excp);
            }
        }


        #endregion Even Handler for Start Identify

        #region Event Handler for Stop Identify
        /// <summary>
        /// Listens to the stop identify event and calls the stop identify
        /// function
        /// </summary>
        /// <param name="sender">The Sender</param>
        /// <param name="e">The Event Args</param>
        private void OnStopIdentifyClick(object sender, EventArgs e)
        {
            try
            {
                LanStatusManager.BroadcastStopIdentify();
            }
            catch (Exception excp)
            {
                MessageLogger.Instance.PublishException("LXIPanel::OnStopIdentifyClick", excp);
            }
        }


        #endregion Even Handler for Stop Identify

    }
}
