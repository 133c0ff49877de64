/*
 * Shows one active-function key, "Band Lock", that edits the integer "Bandlock" parameter of the
 * active measurement. On each mode switch, and once when events connect, the key is enabled and
 * bound to that parameter if the measurement data has it, and disabled otherwise. When the panel
 * is active, the key is made the current active function.
 */
using System;
using System.Windows.Forms;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.AppPresentation;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using InstConfInterfaces;
using Keysight.SA.Data;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// Summary description for BandLockPanelInfo.
    /// </summary>
    internal sealed class BandLockPanelInfo : SoftPanelInfo
    {
        private IActiveFunctionSoftKeyInfo _band;
        private IIntParameter _previousParam;
        /// <summary>
        /// Fetched in the constructor because ConnectEvents and DisconnectEvents use it to add and
        /// remove the mode-switch listener.
        /// </summary>
        private IModeMeasSwitchNotifier _modeMeasSwitchNotifier;

        public BandLockPanelInfo(IDataDictionary data)
            : base(data)
        {
            _modeMeasSwitchNotifier = InstrumentServiceProvider.GetService<IModeMeasSwitchNotifier>();

            Initialize();
            // Runs UpdateActiveFunction whenever the panel becomes active.
            ActiveContext = UpdateActiveFunction;
        }

        private void Initialize()
        {
            this.Title = "Band Lock";
            this.Name = typeof(BandLockPanelInfo).Name;

            _band = SoftKeyInfoFactory.CreateInstance(_band);
            ((ISoftKeyInfo)_band).Name = "_band";
            _band.LabelText1 = "Band Lock";
            // The text tells the user that -1 means no lock; this class itself does not check the
            // value.
            _band.SupplementalText = "(-1 for no lock)";
            _band.ButtonStyle = ActiveFunctionStyle.Parameter;
            this.Add(_band);
        }

        #region Overrides

        protected override void ConnectEvents()
        {
            base.ConnectEvents();
            // Listens for mode switches and then runs the handler once, so the key matches the
            // current measurement right away.
            _modeMeasSwitchNotifier.AddListener(NotificationCategory.Mode, OnModeMeasSwitched);
            OnModeMeasSwitched();
        }

        private void OnModeMeasSwitched()
        {
            var activeData = _modeMeasSwitchNotifier.ActiveMeasData; // use this as instrument state might not be proper
            if (activeData == null)
                return;

            // Null when the measurement data has no "Bandlock" entry or it is not an
            // IIntParameter; that case disables the key.
            var paramBandlock = activeData["Bandlock"] as IIntParameter;
            if (paramBandlock != null)
            {
                ((ISoftKeyInfo)_band).Enabled = true;
                _previousParam = paramBandlock;
                if (SoftPanel != null)
                {
                    // Binding the parameter and setting the active function happen only when a
                    // SoftPanel exists, and they go through ControlsHelper.SafeBeginInvoke;
                    // without a panel, only the Enabled flag changes.
                    ControlsHelper.SafeBeginInvoke(SoftPanel, new MethodInvoker(delegate
                    {
                        _band.SelectedDataParameter = paramBandlock;
                        SoftPanel.CurrentActiveFunction = ((ISoftKeyInfo)_band).SoftKey as ActiveFunctionButton;
                    }));
                }
            }
            else
            {
                ((ISoftKeyInfo)_band).Enabled = false;
            }
        }


        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            _modeMeasSwitchNotifier.RemoveListener(NotificationCategory.Mode, OnModeMeasSwitched);
        }

        #endregion

        #region SoftPanelInfo members

        private void UpdateActiveFunction(object sender, EventArgs e)
        {
            // Raises the measurement-bar event, then makes the Band Lock button the panel's active
            // function.
            ShowEvents.RaiseShowMeasurementBar();
            if (SoftPanel != null)
            {
                SoftPanel.CurrentActiveFunction = ((ISoftKeyInfo)_band).SoftKey as ActiveFunctionButton;
            }
        }

        #endregion
    }
}
