/*
 * Drives the Show Errors soft panel. The paging, refresh and clear-queue keys raise static
 * ErrorEvents. A pair of one-of-N keys chooses between the history and status error lists through
 * a private enum parameter, and a rotary key binds to the system's error verbosity setting.
 * ConnectEvents switches the system display to the error view and subscribes to the list
 * parameter. DisconnectEvents undoes both, setting the display selection to Off. Whenever the
 * panel becomes the active context, the selection is reset to history.
 */
using System;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.IACUI;
using Agilent.SA.Types;
using Keysight.SA.Data;


namespace Agilent.SA.IACUI
{
    class ErrorsPanelInfo : SoftPanelInfo
    {
        // Private enums
        private enum ErrorListType { history, status }


        #region Constructor

        /// <summary>
        /// The list parameter is created before Initialize, because Initialize binds it to the
        /// history/status key list.
        /// </summary>
        public ErrorsPanelInfo(IDataDictionary data)
			: base(data)
		{
			// New enum parameter for the history/status list.
            _histStat = new EnumParameter<ErrorListType>(true);
			Initialize();
			// Runs each time this panel becomes the active context. The handler forces the list
			// choice back to history.
			ActiveContext = new EventHandler(OnActiveContext);
		}

        #endregion


        #region Initialization

		private void Initialize()
		{
			Name = typeof(ErrorsPanelInfo).Name;
			Title = ResourceCatalog.SoftpanelResources.ShowErrorsTitle;
			HelpContext = 3487;

			_prevPage = SoftKeyInfoFactory.CreateInstance(_prevPage);
			_prevPage.ButtonStyle = ImmediateActionStyle.NormalMultiline;
			_prevPage.Enabled = true;
			_prevPage.KeyState = SoftKeyStates.Normal;
			_prevPage.Name = "_prevPage";
			_prevPage.UserEnabled = false;
			_prevPage.Visible = true;
			_prevPage.SetMultilineLabels(ResourceCatalog.SoftpanelResources.PreviousPage);
			_prevPage.ButtonData = false;
			_prevPage.HelpContext = 3629;
			_prevPage.Click += new EventHandler(OnPrevPage);
			Add(_prevPage);

			_nextPage = SoftKeyInfoFactory.CreateInstance(_nextPage);
			_nextPage.ButtonStyle = ImmediateActionStyle.NormalMultiline;
			_nextPage.Enabled = true;
			_nextPage.KeyState = SoftKeyStates.Normal;
			_nextPage.Name = "_nextPage";
			_nextPage.UserEnabled = false;
			_nextPage.Visible = true;
			_nextPage.SetMultilineLabels(ResourceCatalog.SoftpanelResources.NextPage);
			_nextPage.ButtonData = false;
			_nextPage.HelpContext = 2671;
			_nextPage.Click += new EventHandler(OnNextPage);
			Add(_nextPage);

			_history = SoftKeyInfoFactory.CreateInstance(_history);
			_history.ButtonStyle = ImmediateActionStyle.NormalMultiline;
			_history.HelpContext = 2672;
			_history.Enabled = true;
			_history.KeyState = SoftKeyStates.Normal;
			_history.Name = "_history";
			_history.UserEnabled = false;
			_history.Visible = true;
			_history.SetMultilineLabels(ResourceCatalog.SoftpanelResources.History);
			// ButtonData holds the enum member this key stands for in the one-of-N list bound to
			// the list parameter. The status key holds the status member.
			_history.ButtonData = ErrorListType.history;
			Add(_history);

			_status = SoftKeyInfoFactory.CreateInstance(_status);
			_status.ButtonStyle = ImmediateActionStyle.NormalNumeric;
			_status.HelpContext = 2672;
			_status.Enabled = true;
			_status.KeyState = SoftKeyStates.Normal;
			_status.Name = "_status";
			_status.UserEnabled = false;
			_status.Visible = true;
			_status.SetMultilineLabels(ResourceCatalog.SoftpanelResources.Status);
			_status.ButtonData = ErrorListType.status;
			Add(_status);
			
			// Grouping the two keys into one list bound to the list parameter makes them mutually
			// exclusive. Selecting one writes its ButtonData member to the parameter.
			OneOfNInfoList histStatBtnList = new OneOfNInfoList(new IOneOfNSelectionInfo[] {_history, _status });
			histStatBtnList.BindParameter = _histStat;
			OneOfNInfoListCollection.Add(histStatBtnList);

			_verboseScpi = SoftKeyInfoFactory.CreateInstance(_verboseScpi);
			_verboseScpi.Name = "_verboseScpi";
			_verboseScpi.ButtonStyle = RotaryStyle.LabelsSelectable;
			_verboseScpi.Enabled = true;
			_verboseScpi.KeyState = SoftKeyStates.Normal;
			_verboseScpi.UserEnabled = false;
			_verboseScpi.Visible = true;
			_verboseScpi.SetMultilineLabels(ResourceCatalog.SoftpanelResources.VerboseScpi);
			_verboseScpi.HelpContext = 2673;
			_verboseScpi.ButtonData = false;
			Add(_verboseScpi);

			ISystemDataService SysData = InstrumentServiceProvider.GetService<ISystemDataService>();
			// The verbosity key gets On/Off labels. Its selection is bound to the system "Error
			// Verbosity" entry, and the `as` cast yields null if that entry is not an
			// IBooleanParameter.
			_verboseScpi.AddElement(ResourceCatalog.SoftpanelResources.On, ResourceCatalog.SoftpanelResources.Off);
			_verboseScpi.SelectedBooleanParameter = SysData["Error Verbosity"] as IBooleanParameter;
			
			
			_refresh = SoftKeyInfoFactory.CreateInstance(_refresh);
			_refresh.ButtonStyle = ImmediateActionStyle.NormalMultiline;
			_refresh.Enabled = true;
			_refresh.KeyState = SoftKeyStates.Normal;
			_refresh.Name = "_refresh";
			_refresh.UserEnabled = false;
			_refresh.Visible = true;
			_refresh.SetMultilineLabels(ResourceCatalog.SoftpanelResources.Refresh);
			_refresh.ButtonData = false;
			_refresh.HelpContext = 2674;
			_refresh.Click += new EventHandler(OnRefresh);
			Add(_refresh);

			_clearErrors = SoftKeyInfoFactory.CreateInstance(_clearErrors);
			_clearErrors.ButtonStyle = ImmediateActionStyle.NormalMultilineShifted;
			_clearErrors.Enabled = true;
			_clearErrors.KeyState = SoftKeyStates.Normal;
			_clearErrors.Name = "_clearErrors";
			_clearErrors.UserEnabled = false;
			_clearErrors.Visible = true;
			_clearErrors.SetMultilineLabels(ResourceCatalog.SoftpanelResources.ClearErrorQueue);
			_clearErrors.ButtonData = false;
			_clearErrors.HelpContext = 2675;
			_clearErrors.Click += new EventHandler(OnClearErrors);
			Add(_clearErrors);

		}

		/// <summary>
		/// Base wiring runs first. Then the system display is pointed at the error view, and only
		/// after that does the panel start listening for list changes.
		/// </summary>
		protected override void ConnectEvents()
		{
			base.ConnectEvents();

			ISystemDataService mSystemDataService = InstrumentServiceProvider.GetService<ISystemDataService>();

			// Set the system display to the error panel display.
			mSystemDataService["Select System"].Value = SystemSelections.SystemError;

			// History/Status events.
			_histStat.ValueChanged += new EventHandler(OnHistStat_ValueChanged);
		}

		/// <summary>
		/// Mirrors ConnectEvents in reverse. Removing a new delegate instance works because C#
		/// delegate equality compares the target object and method. The service and entry are
		/// null-checked before the display selection is set to Off.
		/// </summary>
		protected override void DisconnectEvents()
		{
			base.DisconnectEvents();

			// History/Status events.
			_histStat.ValueChanged -= new EventHandler(OnHistStat_ValueChanged);

			ISystemDataService mSystemDataService = InstrumentServiceProvider.GetService<ISystemDataService>();

			if (mSystemDataService != null)
			{
				IDataObject data = mSystemDataService["Select System"];
				if (data != null)
				{
					data.Value = SystemSelections.Off;
				}
			}
		}

		#endregion


		#region Page Up/Down events

		private void OnPrevPage(object sender, EventArgs e)
		{
			ErrorEvents.RaisePageUp();
		}

		private void OnNextPage(object sender, EventArgs e)
		{
			ErrorEvents.RaisePageDown();
		}

		#endregion


		#region Refresh event

		private void OnRefresh(object sender, EventArgs e)
		{
			ErrorEvents.RaiseRefreshShowErrorsPage();
		}

		#endregion


		#region Clear Errors event

		private void OnClearErrors(object sender, EventArgs e)
		{
            ErrorEvents.RaiseClearErrors();
		}

		#endregion


		#region History/Status events

		/// <summary>
		/// Translates the parameter's current value into the matching list event. A value that is
		/// neither enum member raises nothing.
		/// </summary>
		private void OnHistStat_ValueChanged(object sender, EventArgs e)
		{
			switch ((ErrorListType)_histStat.Value)
			{
				case ErrorListType.history:
					ErrorEvents.RaiseHistoryList();
					break;
				case ErrorListType.status:
					ErrorEvents.RaiseStatusList();
					break;
			}
		}

		/// <summary>
		/// Assigns through the parameter rather than the keys, so while subscribed, any resulting
		/// ValueChanged is turned into a history-list event.
		/// </summary>
		private void OnActiveContext(object sender, EventArgs e)
		{
			// Always switch to the History list when the softpanel container comes up.
			_histStat.Value = ErrorListType.history;
		}

		#endregion


        #region Public properties

        /// <summary>
        /// Defeats the ButtonText binding to set the status item count.
        /// </summary>
        public int StatusItemCount
        {
            // Write-only. It puts the count in brackets on the status key's button, so a value of
            // 3 shows "[3]". It has no effect until the key has been given a SoftKey.
            set
            {
                if (_status.SoftKey != null)
                {
                    (_status.SoftKey as OneOfNSelectionButton).SupplementalText = "[" + value.ToString() + "]";
                }
            }
        }

        #endregion


        #region Fields

		// Page buttons.
		private IImmediateActionSoftKeyInfo _prevPage;
		private IImmediateActionSoftKeyInfo _nextPage;

		// Verbose SCPI button.
		private IRotarySoftKeyInfo _verboseScpi;

		// Error type buttons.
		private IOneOfNSelectionSoftKeyInfo _history;
		private IOneOfNSelectionSoftKeyInfo _status;

		// Refresh stats
		private IImmediateActionSoftKeyInfo _refresh;

		// Clear Errors
		private IImmediateActionSoftKeyInfo _clearErrors;

		/// <summary>
		/// Holds an ErrorListType value and is created in the constructor.
		/// </summary>
		private IEnumParameter _histStat;
	
	    #endregion
    }
}
