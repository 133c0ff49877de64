/*
 * Builds the setup soft panel for one LAN output event. The constructor stores the state
 * dictionary and event name, creates the buttons, then BindParameters fetches that event's entry
 * from each keyed parameter (slope, drive, enabled, source) and attaches it to a button. Enabled
 * and Disabled form a one-of-N group whose click handler highlights the pressed key and writes its
 * bool to the enabled parameter. The Source button's supplemental text follows the source
 * parameter, and clicking it activates a LanOutputDrive panel registered with SysPanelsProvider
 * under a per-event key.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;

namespace Agilent.SA.IACUI
{
	/// <summary>
	/// Setup panel for a single LAN output event.
	/// </summary>
	public class LanOutputSetup : SoftPanel
	{
		private Agilent.SA.AppCommon.RotaryButton _slope;
		private string _eventString;
		private string _key;
		private Agilent.SA.AppCommon.BranchButton _source;
		private Agilent.SA.AppCommon.RotaryButton _drive;
		private Agilent.SA.AppCommon.OneOfNSelectionButton _enabled;
		private Agilent.SA.AppCommon.OneOfNSelectionButton _disabled;
		private IDataDictionary _state;
		private OneOfNButtonCollection _enabledStates;
		/// <summary>
		/// Maps true to the Enabled button and false to the Disabled button, so a stored bool can
		/// be turned into the button to mark as pressed.
		/// </summary>
		private Hashtable _enumToKey;
		private IBooleanParameter _enabledParameter;

		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="state">This is the instrument state.</param>
		public LanOutputSetup(IDataDictionary state, string eventString)
		{
			_state = state;
			_eventString = eventString;
			// InitializeComponent must run before BindParameters, because binding sets properties
			// on the button fields it creates and would otherwise dereference nulls.
			InitializeComponent();
			base.Title = eventString + " Setup";
			base.HelpContext = 3611;
			BindParameters();
		}

		/// <summary>
		/// This binds the UI elements to the instrument state.
		/// </summary>
		private void BindParameters()
		{
			LanOutputDrive driveSetup = new LanOutputDrive(_state, _eventString, this);
            // For an event named X the key is "LxiSourcePanelX"; branchButton1_Click activates the
            // panel under this same key.
            _key = "LxiSourcePanel" + _eventString;
            SysPanelsProvider.Instance.Add(_key, driveSetup);
			_source.BranchContext = driveSetup;

			KeyedEnumParameter<LxiLanSlope> keyedEnumSlopeParameter;
			keyedEnumSlopeParameter = _state[LxiNames.outputLanSlopeKey] as KeyedEnumParameter<LxiLanSlope>;
			// Each keyed lookup is skipped if the state entry is absent or of another type,
			// leaving that button without a parameter.
			if (keyedEnumSlopeParameter != null)
			{
				IEnumParameter<LxiLanSlope> slopeParm = keyedEnumSlopeParameter.GetKeyedParameter(_eventString) as IEnumParameter<LxiLanSlope>;
				if (slopeParm != null)
				{
					_slope.SelectedEnumParameter = slopeParm;
					_slope.AddElement(LxiNames.slopeNegative, LxiLanSlope.Negative);
					_slope.AddElement(LxiNames.slopePositive, LxiLanSlope.Positive);
				}
			}

			KeyedEnumParameter<LxiDrive> keyedEnumDriveParameter;
			keyedEnumDriveParameter = _state[LxiNames.outputLanDrive] as KeyedEnumParameter<LxiDrive>;
			if (keyedEnumDriveParameter != null)
			{
				IEnumParameter<LxiDrive> driveParm = keyedEnumDriveParameter.GetKeyedParameter(_eventString) as IEnumParameter<LxiDrive>;
				if (driveParm != null)
				{
					_drive.SelectedEnumParameter = driveParm;
					_drive.AddElement(LxiNames.driveOff, LxiDrive.Off);
					_drive.AddElement(LxiNames.driveOn, LxiDrive.On);
					_drive.AddElement(LxiNames.driveWOR, LxiDrive.WaitOnReady);
				}
			}

			_enabledStates = new OneOfNButtonCollection();
			_enabledStates.Add(_enabled);
			_enabledStates.Add(_disabled);
			_enabled.ButtonData = true;
			_disabled.ButtonData = false;
			// Both buttons get a bool in ButtonData here; OnEnabledStateSelected later casts it
			// back to bool.
			_enabledStates.SetOrder(new ValueType[] { true, false });

			KeyedBooleanParameter keyedBooleanParameter;
			keyedBooleanParameter = _state[LxiNames.outputLanEnabledKey] as KeyedBooleanParameter;
			if (keyedBooleanParameter != null)
			{
				_enabledParameter = keyedBooleanParameter.GetKeyedParameter(_eventString) as IBooleanParameter;
				if (_enabledParameter != null)
				{
					_enabledStates.SelectedBooleanParameter = _enabledParameter;
				}
			}

			OneOfNButtonList = _enabledStates;

			_enumToKey = new Hashtable();
			_enumToKey[true] = _enabled;
			_enumToKey[false] = _disabled;

			_enabled.Click += new EventHandler(OnEnabledStateSelected);
			_disabled.Click += new EventHandler(OnEnabledStateSelected);

			if (_enabledParameter != null)
			{
				// Passing the button that matches the current value highlights it at construction
				// and writes the same value back to the parameter.
				OnEnabledStateSelected(_enumToKey[_enabledParameter.Value], null);
			}

			KeyedStringParameter keyedStringParameter;
			keyedStringParameter = _state[LxiNames.outputLanSourceKey] as KeyedStringParameter;
			if (keyedStringParameter != null)
			{
				IStringParameter param = keyedStringParameter.GetKeyedParameter(_eventString) as IStringParameter;
				if (param != null)
				{
					param.AfterValueChanged += new EventHandler(OnSourceChanged);
					// Called once now to set the initial text; afterwards AfterValueChanged
					// refreshes it on every source change.
					OnSourceChanged(param, null);
				}
			}


			_source.Visible = true;
			// The Source button is hidden when this event is one of LxiNames.instrumentEvents.
			foreach (string e in LxiNames.instrumentEvents)
			{
				if (e == _eventString)
				{
					_source.Visible = false;
				}
			}
		}

		private void OnEnabledStateSelected(object sender, EventArgs e)
		{
			SoftKey s = sender as SoftKey;
			// Exactly the clicked key becomes Active and every other key in the group returns to
			// Normal.
			foreach (SoftKey k in _enabledStates)
			{
				if (k == s)
				{
					k.KeyState = SoftKeyStates.Active;
				}
				else
				{
					k.KeyState = SoftKeyStates.Normal;
				}
			}
			_enabledParameter.Value = (bool)s.ButtonData;
		}

		private void OnSourceChanged(object sender, EventArgs e)
		{
			IStringParameter parm = sender as IStringParameter;
			if (parm != null)
			{
				string s = string.Empty;
				switch (parm.Value)
				{
					case "Measuring":
					case "Sweeping":
					case "Recalling":
						s = "[" + parm.Value + "]";
						break;
					case "OperationComplete":
						s = "[Op Complete]";
						break;
					case "WaitingForTrigger":
						s = "[Waiting for Trig]";
						break;
					default:
						// Values up to 16 characters are shown whole; longer ones keep 13
						// characters, so "ABCDEFGHIJKLMNOPQ" (17) becomes "[ABCDEFGHIJKLM...]".
						if (parm.Value.Length > 16)
						{
							s = "[" + parm.Value.Substring(0, 13) + "...]";
						}
						else
						{
							s = "[" + parm.Value + "]";
						}
						break;
				}
				_source.SupplementalText = s;
			}
		}

		/// <summary> 
		/// Creates and lays out the controls.
		/// </summary>
		private void InitializeComponent()
		{
		    this._slope = new Agilent.SA.AppCommon.RotaryButton();
		    this._source = new Agilent.SA.AppCommon.BranchButton();
		    this._drive = new Agilent.SA.AppCommon.RotaryButton();
		    this._enabled = new Agilent.SA.AppCommon.OneOfNSelectionButton();
		    this._disabled = new Agilent.SA.AppCommon.OneOfNSelectionButton();
		    this.SuspendLayout();
		    // 
		    // m_slope
		    // 
		    this._slope.BoolEnabled = false;
		    this._slope.BoolValue = false;
		    this._slope.BranchContextInfo = null;
		    this._slope.DataEnabled = false;
		    this._slope.DataText = "DataText";
		    this._slope.EnumEnabled = false;
		    this._slope.EnumValue = null;
		    this._slope.HelpContext = 3613;
		    this._slope.Hint = "";
		    this._slope.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		    this._slope.KeyState = Agilent.SA.AppCommon.SoftKeyStates.Normal;
		    this._slope.LabelText1 = "Slope";
		    this._slope.LabelText2 = null;
		    this._slope.Location = new System.Drawing.Point(1, 230);
		    this._slope.Name = "m_slope";
		    this._slope.Position = Agilent.SA.AppCommon.SoftKeyPosition.Position2;
		    this._slope.SelectedBooleanParameter = null;
		    this._slope.SelectedDataParameter = null;
		    this._slope.SelectedEnumParameter = null;
		    this._slope.SelectedKeyState = false;
		    this._slope.Size = new System.Drawing.Size(153, 81);
		    this._slope.SupplementalText = "(Supplemental)";
		    this._slope.TabIndex = 2;
		    this._slope.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
		    this._slope.UserEnabled = false;
		    // 
		    // m_source
		    // 
		    this._source.BoolEnabled = false;
		    this._source.BoolValue = false;
		    this._source.BranchContextInfo = null;
		    this._source.ButtonStyle = Agilent.SA.AppCommon.BranchStyle.BlankArrow;
		    this._source.DataEnabled = false;
		    this._source.DataText = "DataText";
		    this._source.EnumEnabled = false;
		    this._source.EnumValue = null;
		    this._source.HelpContext = 3611;
		    this._source.Hint = "";
		    this._source.IndirectText = "[Indirect PB]";
		    this._source.KeyState = Agilent.SA.AppCommon.SoftKeyStates.Normal;
		    this._source.LabelText1 = "Source";
		    this._source.Location = new System.Drawing.Point(1, 40);
		    this._source.Name = "m_source";
		    this._source.SelectedBooleanParameter = null;
		    this._source.SelectedDataParameter = null;
		    this._source.SelectedEnumParameter = null;
		    this._source.SelectedKeyState = false;
		    this._source.Size = new System.Drawing.Size(153, 81);
		    this._source.SupplementalText = "(Supplemental)";
		    this._source.SupplementalText2 = "(Supplemental2)";
		    this._source.TabIndex = 8;
		    this._source.Text = "branchButton1";
		    this._source.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
		    this._source.UserEnabled = false;
		    this._source.UseVisualStyleBackColor = true;
		    this._source.Click += new System.EventHandler(this.branchButton1_Click);
		    // 
		    // m_drive
		    // 
		    this._drive.BoolEnabled = false;
		    this._drive.BoolValue = false;
		    this._drive.BranchContextInfo = null;
		    this._drive.DataEnabled = false;
		    this._drive.DataText = "DataText";
		    this._drive.EnumEnabled = false;
		    this._drive.EnumValue = null;
		    this._drive.HelpContext = 3612;
		    this._drive.Hint = "";
		    this._drive.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		    this._drive.KeyState = Agilent.SA.AppCommon.SoftKeyStates.Normal;
		    this._drive.LabelText1 = "Drive";
		    this._drive.LabelText2 = null;
		    this._drive.Location = new System.Drawing.Point(1, 135);
		    this._drive.Name = "m_drive";
		    this._drive.Position = Agilent.SA.AppCommon.SoftKeyPosition.Position1;
		    this._drive.SelectedBooleanParameter = null;
		    this._drive.SelectedDataParameter = null;
		    this._drive.SelectedEnumParameter = null;
		    this._drive.SelectedKeyState = false;
		    this._drive.Size = new System.Drawing.Size(153, 81);
		    this._drive.SupplementalText = "(Supplemental)";
		    this._drive.TabIndex = 10;
		    this._drive.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
		    this._drive.UserEnabled = false;
		    // 
		    // m_enabled
		    // 
		    this._enabled.BoolEnabled = false;
		    this._enabled.BoolValue = false;
		    this._enabled.BranchContextInfo = null;
		    this._enabled.DataEnabled = false;
		    this._enabled.DataText = "DataText";
		    this._enabled.EnumEnabled = false;
		    this._enabled.EnumValue = null;
		    this._enabled.HelpContext = 3615;
		    this._enabled.Hint = "";
		    this._enabled.KeyState = Agilent.SA.AppCommon.SoftKeyStates.Normal;
		    this._enabled.LabelText1 = "Enabled";
		    this._enabled.Location = new System.Drawing.Point(1, 325);
		    this._enabled.Name = "m_enabled";
		    this._enabled.Position = Agilent.SA.AppCommon.SoftKeyPosition.Position3;
		    this._enabled.SelectedBooleanParameter = null;
		    this._enabled.SelectedDataParameter = null;
		    this._enabled.SelectedEnumParameter = null;
		    this._enabled.SelectedKeyState = false;
		    this._enabled.SelectedStringParameter = null;
		    this._enabled.Size = new System.Drawing.Size(153, 81);
		    this._enabled.SupplementalText = "(Supplemental)";
		    this._enabled.SupplementalText2 = "(Supplemental2)";
		    this._enabled.TabIndex = 11;
		    this._enabled.Text = "m_enabled";
		    this._enabled.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
		    this._enabled.UserEnabled = false;
		    this._enabled.UseVisualStyleBackColor = true;
		    // 
		    // m_disabled
		    // 
		    this._disabled.BoolEnabled = false;
		    this._disabled.BoolValue = false;
		    this._disabled.BranchContextInfo = null;
		    this._disabled.DataEnabled = false;
		    this._disabled.DataText = "DataText";
		    this._disabled.EnumEnabled = false;
		    this._disabled.EnumValue = null;
		    this._disabled.HelpContext = 3615;
		    this._disabled.Hint = "";
		    this._disabled.KeyState = Agilent.SA.AppCommon.SoftKeyStates.Normal;
		    this._disabled.LabelText1 = "Disabled";
		    this._disabled.Location = new System.Drawing.Point(1, 420);
		    this._disabled.Name = "m_disabled";
		    this._disabled.Position = Agilent.SA.AppCommon.SoftKeyPosition.Position4;
		    this._disabled.SelectedBooleanParameter = null;
		    this._disabled.SelectedDataParameter = null;
		    this._disabled.SelectedEnumParameter = null;
		    this._disabled.SelectedKeyState = false;
		    this._disabled.SelectedStringParameter = null;
		    this._disabled.Size = new System.Drawing.Size(153, 81);
		    this._disabled.SupplementalText = "(Supplemental)";
		    this._disabled.SupplementalText2 = "(Supplemental2)";
		    this._disabled.TabIndex = 12;
		    this._disabled.Text = "oneOfNSelectionButton1";
		    this._disabled.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
		    this._disabled.UserEnabled = false;
		    this._disabled.UseVisualStyleBackColor = true;
		    // 
		    // LanOutputSetup
		    // 
		    this.Controls.Add(this._disabled);
		    this.Controls.Add(this._enabled);
		    this.Controls.Add(this._drive);
		    this.Controls.Add(this._source);
		    this.Controls.Add(this._slope);
		    this.Name = "LanOutputSetup";
		    this.Size = new System.Drawing.Size(156, 688);
		    this.Title = "LXI LAN Setup";
		    this.ResumeLayout(false);
		}

		private void branchButton1_Click(object sender, EventArgs e)
		{
            // Looks up the LanOutputDrive panel added in BindParameters under this event's key.
            SysPanelsProvider.Instance.ActivePanel(_key);
		}
	}
}
