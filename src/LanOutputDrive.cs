/*
 * Shows five mutually exclusive soft keys that choose which instrument event drives one LAN
 * output, and stores the choice in a string parameter. The constructor creates the buttons and
 * then binds them. Binding finds this event's string parameter inside a keyed parameter from the
 * dictionary, registers the buttons with a one-of-N collection, and lights the key whose
 * ButtonData equals the parameter's current value. Each click handler writes its own event name
 * into the parameter, marks the pressed key selected and returns context to the parent panel.
 */
using System;
using System.Collections;
using System.Drawing;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.SystemApp.WinFormsExtensions;
using Keysight.SA.Data;
using Agilent.SA.Types;

namespace Agilent.SA.IACUI
{
    internal class LanOutputDrive : SoftPanel
    {

        private OneOfNSelectionButton _waitingForTrigger;
        private OneOfNSelectionButton _measuring;
        private OneOfNSelectionButton _sweeping;
        private OneOfNSelectionButton _operationComplete;
        private OneOfNSelectionButton _recalling;


        private OneOfNButtonCollection _instrumentEvents;

        private IDataDictionary _dict;

		/// <summary>
		/// Key that picks this panel's entry out of the keyed output-source parameter.
		/// </summary>
		string _eventString;
		IStringParameter _lanOutputSource;
		/// <summary>
		/// Maps each ButtonData string to its button, so the parameter's stored value can be turned
		/// back into the key to highlight.
		/// </summary>
		private Hashtable _enumToKey = null;
		private SoftPanel _parentPanel;

        /// <summary>
        /// InitializeComponent must run before BindParameters, because the buttons that the binding
        /// configures are created there.
        /// </summary>
        public LanOutputDrive(IDataDictionary dict, string eventString, SoftPanel parentPanel)
        {
            _dict = dict;

			_eventString = eventString;
			_parentPanel = parentPanel;

            InitializeComponent();

            BindParameters();
        }
       

		private void OnInstrumentEventSelected(object sender, EventArgs e)
		{
			SoftKey key = sender as SoftKey;
			if (key == null)
				return;
			key.KeyState = SoftKeyStates.Selected;
            SysPanelsProvider.Instance.PanelContainer.SetContext(_parentPanel);
		}

        private void BindParameters()
        {
             // These strings are the values stored in the parameter and must equal the literals
             // the click handlers write, or the startup lookup below finds no key.
             _waitingForTrigger.ButtonData = "WaitingForTrigger";
            _measuring.ButtonData = "Measuring";
            _sweeping.ButtonData = "Sweeping";
            _operationComplete.ButtonData = "OperationComplete";
            _recalling.ButtonData = "Recalling";

			
            // The output source is a keyed parameter holding one string parameter per event
            // string; the as casts leave _lanOutputSource null if the entry is not of the expected
            // type.
            KeyedStringParameter eventList = _dict[LxiNames.outputLanSourceKey] as KeyedStringParameter;
            if (eventList != null)
                _lanOutputSource = eventList.GetKeyedParameter(_eventString) as IStringParameter;



			_instrumentEvents = new OneOfNButtonCollection();

            _instrumentEvents.Add(_waitingForTrigger);
			_instrumentEvents.Add(_measuring);
			_instrumentEvents.Add(_sweeping);
			_instrumentEvents.Add(_operationComplete);
			_instrumentEvents.Add(_recalling);
			_instrumentEvents.SelectedStringParameter = _lanOutputSource;
			OneOfNButtonList = _instrumentEvents;

			_enumToKey = new Hashtable();
			_enumToKey[_waitingForTrigger.ButtonData] = _waitingForTrigger;
			_enumToKey[_measuring.ButtonData] = _measuring;
			_enumToKey[_sweeping.ButtonData] = _sweeping;
			_enumToKey[_operationComplete.ButtonData] = _operationComplete;
            _enumToKey[_recalling.ButtonData] = _recalling;

            _waitingForTrigger.Click += new EventHandler(OnWaitingForTriggerClicked);
            _measuring.Click += new EventHandler(OnMeasuringClicked);
			_sweeping.Click += new EventHandler(OnSweepingClicked);
			_operationComplete.Click += new EventHandler(OnOperationCompleteClicked);
            _recalling.Click += new EventHandler(OnRecallingClicked);
            
            // Hashtable returns null for a value matching none of the five names, and the loop
            // then marks every key NotSelected; a value of "Sweeping" selects only _sweeping.
            SoftKey selectedKey = _enumToKey[_lanOutputSource.Value] as SoftKey;

			foreach (SoftKey key in _instrumentEvents)
			{
				if (key == selectedKey)
					key.KeyState = SoftKeyStates.Selected;
				else
					key.KeyState = SoftKeyStates.NotSelected;
			}
        }

        
		
		/// <summary>
		/// Each handler writes the parameter before calling OnInstrumentEventSelected, so the new
		/// source is already stored when context moves to the parent panel.
		/// </summary>
		private void OnRecallingClicked(object sender, EventArgs e)
		{
			_lanOutputSource.Value = "Recalling";
			OnInstrumentEventSelected(sender, e);
		}

		private void OnOperationCompleteClicked(object sender, EventArgs e)
		{
			_lanOutputSource.Value = "OperationComplete";
			OnInstrumentEventSelected(sender,e);
		}

		private void OnSweepingClicked(object sender, EventArgs e)
		{
            _lanOutputSource.Value = "Sweeping";
			OnInstrumentEventSelected(sender,e);
		}


		private void OnMeasuringClicked(object sender, EventArgs e)
		{
            _lanOutputSource.Value = "Measuring";
			OnInstrumentEventSelected(sender,e);
		}

		private void OnWaitingForTriggerClicked(object sender, EventArgs e)
		{
            _lanOutputSource.Value = "WaitingForTrigger";
			OnInstrumentEventSelected(sender,e);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._waitingForTrigger = new OneOfNSelectionButton();
			this._measuring = new OneOfNSelectionButton();
			this._sweeping = new OneOfNSelectionButton();
			this._operationComplete = new OneOfNSelectionButton();
			this._recalling = new OneOfNSelectionButton();
			this.SuspendLayout();
			// 
			// m_waitingForTrigger
            // 
            this._waitingForTrigger.BoolEnabled = false;
            this._waitingForTrigger.BoolValue = false;
            this._waitingForTrigger.BranchContextInfo = null;
            this._waitingForTrigger.ButtonStyle = ImmediateActionStyle.ActionOnPress;
            this._waitingForTrigger.DataEnabled = false;
            this._waitingForTrigger.DataText = "DataText";
            this._waitingForTrigger.EnumEnabled = false;
            this._waitingForTrigger.EnumValue = null;
            this._waitingForTrigger.HelpContext = 3611;
            this._waitingForTrigger.Hint = "";
            this._waitingForTrigger.KeyState = SoftKeyStates.NotSelected;
            this._waitingForTrigger.LabelText1 = "Waiting For";
            this._waitingForTrigger.LabelText2 = "Trigger";
            this._waitingForTrigger.Location = new System.Drawing.Point(1, 40);
            this._waitingForTrigger.Name = "m_waitingForTrigger";
            this._waitingForTrigger.SelectedBooleanParameter = null;
            this._waitingForTrigger.SelectedDataParameter = null;
            this._waitingForTrigger.SelectedEnumParameter = null;
            this._waitingForTrigger.SelectedKeyState = false;
            this._waitingForTrigger.SelectedStringParameter = null;
            this._waitingForTrigger.Size = new System.Drawing.Size(153, 81);
            this._waitingForTrigger.SupplementalText = "(Supplemental)";
            this._waitingForTrigger.SupplementalText2 = "(Supplemental2)";
            this._waitingForTrigger.TabIndex = 0;
            this._waitingForTrigger.Text = "oneOfNSelectionButton1";
            this._waitingForTrigger.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this._waitingForTrigger.UserEnabled = false;
			this._waitingForTrigger.UseVisualStyleBackColor = true;

			
			// 
			// m_measuring
			// 
			this._measuring.BoolEnabled = false;
			this._measuring.BoolValue = false;
            this._measuring.BranchContextInfo = null;
			this._measuring.DataEnabled = false;
			this._measuring.DataText = "DataText";
			this._measuring.EnumEnabled = false;
            this._measuring.EnumValue = null;
			this._measuring.HelpContext = 3611;
			this._measuring.Hint = "";
			this._measuring.KeyState = SoftKeyStates.NotSelected;
			this._measuring.LabelText1 = "Measuring";
			this._measuring.Location = new System.Drawing.Point(1, 135);
			this._measuring.Name = "m_measuring";
			this._measuring.Position = SoftKeyPosition.Key2;
			this._measuring.SelectedBooleanParameter = null;
			this._measuring.SelectedDataParameter = null;
			this._measuring.SelectedEnumParameter = null;
			this._measuring.SelectedKeyState = false;
			this._measuring.SelectedStringParameter = null;
			this._measuring.Size = new System.Drawing.Size(153, 81);
			this._measuring.SupplementalText = "(Supplemental)";
			this._measuring.SupplementalText2 = "(Supplemental2)";
			this._measuring.TabIndex = 1;
			this._measuring.Text = "oneOfNSelectionButton2";
			this._measuring.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this._measuring.UserEnabled = false;
			this._measuring.UseVisualStyleBackColor = true;
			
			// 
			// m_sweeping
			// 
			this._sweeping.BoolEnabled = false;
			this._sweeping.BoolValue = false;
            this._sweeping.BranchContextInfo = null;
			this._sweeping.DataEnabled = false;
			this._sweeping.DataText = "DataText";
			this._sweeping.EnumEnabled = false;
            this._sweeping.EnumValue = null;
			this._sweeping.HelpContext = 3611;
			this._sweeping.Hint = "";
			this._sweeping.KeyState = SoftKeyStates.NotSelected;
			this._sweeping.LabelText1 = "Sweeping";
			this._sweeping.Location = new System.Drawing.Point(1, 230);
			this._sweeping.Name = "m_sweeping";
			this._sweeping.Position = SoftKeyPosition.Key3;
			this._sweeping.SelectedBooleanParameter = null;
			this._sweeping.SelectedDataParameter = null;
			this._sweeping.SelectedEnumParameter = null;
			this._sweeping.SelectedKeyState = false;
			this._sweeping.SelectedStringParameter = null;
			this._sweeping.Size = new System.Drawing.Size(153, 81);
			this._sweeping.SupplementalText = "(Supplemental)";
			this._sweeping.SupplementalText2 = "(Supplemental2)";
			this._sweeping.TabIndex = 2;
			this._sweeping.Text = "oneOfNSelectionButton3";
			this._sweeping.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this._sweeping.UserEnabled = false;
			this._sweeping.UseVisualStyleBackColor = true;
			
			// 
			// m_operationComplete
			// 
			this._operationComplete.BoolEnabled = false;
			this._operationComplete.BoolValue = false;
            this._operationComplete.BranchContextInfo = null;
			this._operationComplete.ButtonStyle = ImmediateActionStyle.ActionOnPress;
			this._operationComplete.DataEnabled = false;
			this._operationComplete.DataText = "DataText";
			this._operationComplete.EnumEnabled = false;
            this._operationComplete.EnumValue = null;
			this._operationComplete.HelpContext = 3611;
			this._operationComplete.Hint = "";
			this._operationComplete.KeyState = SoftKeyStates.NotSelected;
			this._operationComplete.LabelText1 = "Operation";
			this._operationComplete.LabelText2 = "Complete";
			this._operationComplete.Location = new System.Drawing.Point(1, 325);
			this._operationComplete.Name = "m_operationComplete";
			this._operationComplete.Position = SoftKeyPosition.Key4;
			this._operationComplete.SelectedBooleanParameter = null;
			this._operationComplete.SelectedDataParameter = null;
			this._operationComplete.SelectedEnumParameter = null;
			this._operationComplete.SelectedKeyState = false;
			this._operationComplete.SelectedStringParameter = null;
			this._operationComplete.Size = new System.Drawing.Size(153, 81);
			this._operationComplete.SupplementalText = "(Supplemental)";
			this._operationComplete.SupplementalText2 = "(Supplemental2)";
			this._operationComplete.TabIndex = 3;
			this._operationComplete.Text = "oneOfNSelectionButton4";
			this._operationComplete.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this._operationComplete.UserEnabled = false;
			this._operationComplete.UseVisualStyleBackColor = true;

			this._recalling.BoolEnabled = false;
			this._recalling.BoolValue = false;
            this._recalling.BranchContextInfo = null;
			this._recalling.DataEnabled = false;
			this._recalling.DataText = "DataText";
			this._recalling.EnumEnabled = false;
            this._recalling.EnumValue = null;
			this._recalling.HelpContext = 3611;
			this._recalling.Hint = "";
			this._recalling.KeyState =SoftKeyStates.NotSelected;
			this._recalling.LabelText1 = "Recalling";
			this._recalling.LabelText2 = "";
			this._recalling.Location = new System.Drawing.Point(1, 420);
			this._recalling.Name = "m_recalling";
			this._recalling.Position = SoftKeyPosition.Key5;
			this._recalling.SelectedBooleanParameter = null;
			this._recalling.SelectedDataParameter = null;
			this._recalling.SelectedEnumParameter = null;
			this._recalling.SelectedKeyState = false;
			this._recalling.SelectedStringParameter = null;
			this._recalling.Size = new System.Drawing.Size(153, 81);
			this._recalling.SupplementalText = "(Supplemental)";
			this._recalling.SupplementalText2 = "(Supplemental2)";
			this._recalling.TabIndex = 3;
			this._recalling.Text = "oneOfNSelectionButton4";
			this._recalling.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this._recalling.UserEnabled = false;
			this._recalling.UseVisualStyleBackColor = true;

			// 
			// LanOutputDrive
			// 
			this.Controls.Add(this._recalling);
			this.Controls.Add(this._operationComplete); 
			this.Controls.Add(this._sweeping);
			this.Controls.Add(this._measuring);
			this.Controls.Add(this._waitingForTrigger);
			this.Name = "LanOutputDrive";
			this.Size = new System.Drawing.Size(156, 688);
            this.Title = "LAN Output Source";
            this.ResumeLayout(false);
		}
		#endregion
    }
}
