/*
 * Builds the soft-key menu for the LXI event log: two paging keys, a Clear key, and three keys
 * bound to event log settings (circular mode, enabled state and size) read from the system data
 * dictionary. The constructor creates all keys first and only then binds parameters to them. The
 * paging and Clear keys only raise static events for other listeners. While the panel's events are
 * connected, it listens for the log gaining focus and then removes any active-function highlight
 * left on the Size key.
 */
using System;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Xsa.Presentation;
using Keysight.SA.Data;

namespace Agilent.SA.IACUI
{
    internal sealed class LxiEventLogPanelInfo : SoftPanelInfo
    {
        /// <summary>
        /// These descriptors are created in Initialize; the three setting keys get their parameters
        /// only in the constructor, and only when the matching dictionary entry exists.
        /// </summary>
        private IImmediateActionSoftKeyInfo _nextPage;
        private IRotarySoftKeyInfo _circular;
        private IImmediateActionSoftKeyInfo _clear;
        private IActiveFunctionSoftKeyInfo _size;
        private IRotarySoftKeyInfo _enabled;
        private IImmediateActionSoftKeyInfo _prevPage;

        #region - Constructor -
        public LxiEventLogPanelInfo(IDataDictionary data) : base(data)
        {
            // The lookup may return null; the keys are still created, but none of the three
            // setting keys gets a parameter.
            ISystemDataService dataService = (ISystemDataService)InstrumentServiceProvider.GetService(typeof(ISystemDataService));
            // Must run before the bindings below, because they write into the key objects that
            // Initialize creates.
            Initialize();
            
            // Hook up the events if we have the data service
            if (dataService != null)
            {
                IDataDictionary msrmDataDictionary = dataService.DataDictionary;

                // Event Log Circular Parameterization
                IBooleanParameter circular = msrmDataDictionary[LxiNames.eventLogCircularKey] as IBooleanParameter;  
                // The as-cast yields null when the entry is missing or has another type, which
                // leaves the Circular key unbound.
                if (circular != null)
                {
                    _circular.SelectedBooleanParameter = circular;
                }

                // Enabled and Disabled On/Off state for the Event Log
                IOnOffParameter eventEnable = msrmDataDictionary[LxiNames.eventLogStateKey] as IOnOffParameter;  
                if (eventEnable != null)
                {
                    // The on/off parameter is shown as a Yes/No choice, with Yes mapped to On and
                    // No to Off; the elements are added before the parameter is selected.
                    _enabled.AddElement("Yes", OnOffValue.On);
                    _enabled.AddElement("No", OnOffValue.Off);
                    _enabled.SelectedEnumParameter = eventEnable;
                }
                
                // Event Log Size Para
                IIntParameter eventSize = msrmDataDictionary[LxiNames.eventLogSizeKey] as IIntParameter;
                if (eventSize != null)
                {
                        _size.SelectedDataParameter = eventSize;
                }
                
            } // end if (dataService != null)
        }

        #endregion  - Constructor -
		
		#region -- overriden methods --
        protected override void ConnectEvents()
        {
            base.ConnectEvents ();
			
            // LogFocused is a static event, so this subscription must be removed in
            // DisconnectEvents; otherwise the handler keeps the panel reachable and keeps running
            // after the panel is disconnected.
            LxiEventLogEvents.LogFocused += OnLogFocused;
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents ();
            LxiEventLogEvents.LogFocused -= OnLogFocused;
        }
		
		#endregion -- overriden methods --

        /// <summary>
        /// Log is focused either internally or externally.  
        /// I need to make sure that the event log panel isn't highlighted in this case.
        /// 
        /// In other words, this method ensures that the presence of a main app UI event log
        /// isn't matched by an accompanying highlighted panel.
        /// </summary>
        private void OnLogFocused (object sender, EventArgs e)
        {
            SoftPanelContainer spc = this.ParentControl as SoftPanelContainer;

            if (spc != null && spc.ActiveFunction != null)
            {
                IParameter selectedObj = spc.ActiveFunction.SelectedObject;

                // This is a reference comparison, so an active function on any other parameter is
                // left alone. If no size parameter was bound, it matches only a null selection.
                if (selectedObj == _size.SelectedDataParameter)
                {
                    spc.ActiveFunction.SelectedObject = null;

                    if (SoftPanel != null)
                    {
                        SoftPanel.CurrentActiveFunction = null;
                    }

                    if (_size.SoftKey != null)
                    {
                        _size.SoftKey.KeyState = SoftKeyStates.Normal;
                    }
                }
            }
        }

        #region Helper Methods

        private void Initialize()
        {
            Title = "LXI Event Log";
            Name = typeof(LxiEventLogPanelInfo).Name;
            HelpContext = 3601;  // help IDs

            // Prev Page type Softkey:
            _prevPage = SoftKeyInfoFactory.CreateInstance(_prevPage);
            _prevPage.Name = "_prevPage";
            _prevPage.ButtonStyle = ImmediateActionStyle.Normal;
            _prevPage.LabelText1 = "Prev Page";
            // Paging uses the ErrorEvents page-up and page-down events rather than an event
            // specific to this log, so the listeners of those events do the scrolling.
            _prevPage.Click += OnPrevPage;
            Add(_prevPage);

            // Next Page type Softkey:
            _nextPage = SoftKeyInfoFactory.CreateInstance(_nextPage);
            _nextPage.Name = "_nextPage";
            _nextPage.ButtonStyle = ImmediateActionStyle.Normal;
            _nextPage.LabelText1 = "Next Page";
            _nextPage.Click += OnNextPage;
            Add(_nextPage);

        // Circular Type Softkey:
            _circular = SoftKeyInfoFactory.CreateInstance(_circular);
            _circular.Name = "_circular";
            // Circular and Enabled have no Click handler; they act only through their bound
            // parameters and stay unbound if the constructor found none.
            _circular.ButtonStyle = RotaryStyle.TrueFalse;
            _circular.LabelText1 = "Circular";
            _circular.HelpContext = 3602;
            Add(_circular);

            // Clear Type Softkey:
            _clear = SoftKeyInfoFactory.CreateInstance(_clear);
            _clear.Name = "_clear";
            _clear.ButtonStyle = ImmediateActionStyle.Normal;
            _clear.LabelText1 = "Clear";
            _clear.HelpContext = 3603;
            _clear.Click += OnClear;
            Add(_clear);

            // Size Type Softkey:
            _size = SoftKeyInfoFactory.CreateInstance(_size);
            _size.Name = "_size";
            _size.ButtonStyle = ActiveFunctionStyle.ActiveFunction;
            _size.LabelText1 = "Size";
            _size.HelpContext = 3604;
            Add(_size);

            // Enabled Type Softkey:
            _enabled = SoftKeyInfoFactory.CreateInstance(_enabled);
            _enabled.Name = "_enabled";
            _enabled.ButtonStyle = RotaryStyle.TrueFalse;
            _enabled.LabelText1 = "Enabled";
            _enabled.HelpContext = 3605;
            Add(_enabled);
        }

        private void OnClear(object sender, EventArgs e)
        {
            // Clear changes no log data here; it only raises the static clear event for the log's
            // listeners.
            LxiEventLogEvents.RaiseEventLogClear();
        }
        private void OnNextPage(object sender, EventArgs e)
        {
            ErrorEvents.RaisePageDown();
        }
        private void OnPrevPage(object sender, EventArgs e)
        {
            ErrorEvents.RaisePageUp();
        }
        #endregion
    }
}
