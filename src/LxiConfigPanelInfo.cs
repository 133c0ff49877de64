/*
 * Describes the LXI soft panel as five soft keys: LAN Reset, an up/down LXI Domain key, a branch
 * to the LAN output event setup, and Start/Stop Identify. Initialize creates and adds the keys,
 * then hides all but LAN Reset. The constructor then binds the domain key to an integer parameter
 * from the system data service. The click handlers call LAN utilities and catch and log any
 * exception instead of letting it leave the handler.
 */
using System;
using System.Windows.Forms;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.SystemInternal;
using Agilent.SA.Types;
using Keysight.Ccl.Api.Lxi;
using Keysight.SA.Data;

namespace Agilent.SA.IACUI
{
    sealed class LxiConfigPanelInfo : SoftPanelInfo
    {
        #region fields
        private IImmediateActionSoftKeyInfo _startIdentify;
        private IImmediateActionSoftKeyInfo _stopIdentify;
        private IActiveFunctionSoftKeyInfo _lxiDomain;
        private IBranchSoftKeyInfo _outputLanSetup;
        private IImmediateActionSoftKeyInfo _lanReset;
        #endregion

        #region constructor
        /// <summary>
        /// Initialize must run first because it creates _lxiDomain; if the system data service is
        /// unavailable, the domain key stays unbound.
        /// </summary>
        public LxiConfigPanelInfo (IDataDictionary data):
			base(data)
        {
			ISystemDataService sysDataService =  InstrumentServiceProvider.GetService<ISystemDataService>();
			Initialize();
			// bind data
			if( sysDataService != null )
			{
				// A parameter that is not an IIntParameter yields null, and that null is what gets
				// assigned to the key.
				IIntParameter lxiDomainValue = sysDataService[LxiNames.lxiDomainKey] as IIntParameter;  
                _lxiDomain.SelectedDataParameter = lxiDomainValue;
			}
        }
        #endregion

        #region private methods
        private void Initialize()
        {
            Title = "LXI";
            Name = typeof(LxiConfigPanelInfo).Name;
            HelpContext = 3606;

			// LAN Reset button
			_lanReset = SoftKeyInfoFactory.CreateInstance(_lanReset);
			_lanReset.Name = "_lanRese";
			_lanReset.ButtonStyle = ImmediateActionStyle.ActionOnRelease;
			_lanReset.LabelText1 = "LAN Reset";
			_lanReset.HelpContext = 3500;
			_lanReset.Click += OnLanReset;
			Add(_lanReset);

            _lxiDomain = SoftKeyInfoFactory.CreateInstance(_lxiDomain);
            _lxiDomain.Name = "_lxiDomain";            
            _lxiDomain.ButtonStyle = ActiveFunctionStyle.UpDown;
            _lxiDomain.LabelText1 = "LXI Domain";
            Add(_lxiDomain);

            _outputLanSetup = SoftKeyInfoFactory.CreateInstance(_outputLanSetup);
            _outputLanSetup.Name = "_outputLanSetup";
            _outputLanSetup.ButtonStyle = BranchStyle.Action;
            _outputLanSetup.LabelText1 = "LXI Ouput";
            _outputLanSetup.LabelText2 = "LAN Events";
            Add(_outputLanSetup);

			// Start Identify button
			_startIdentify = SoftKeyInfoFactory.CreateInstance(_startIdentify);
			_startIdentify.Name = "_startIdentify";
			_startIdentify.ButtonStyle = ImmediateActionStyle.ActionOnRelease;
			_startIdentify.LabelText1 = "Start Identify";
			_startIdentify.Click += OnStartIdentify;
			_startIdentify.Visible = false;
			Add(_startIdentify);


			// Stop Identify button
			_stopIdentify = SoftKeyInfoFactory.CreateInstance(_stopIdentify);
			_stopIdentify.Name = "_stopIdentify";
			_stopIdentify.ButtonStyle = ImmediateActionStyle.ActionOnRelease;
			_stopIdentify.LabelText1 = "Stop Identify";
			_stopIdentify.Click += OnStopIdentify;
			_stopIdentify.Visible = false;
			Add(_stopIdentify);

            // These keys are hidden after being added. With the Identify keys also hidden, LAN
            // Reset is the only key this class leaves visible.
            _outputLanSetup.Visible = false;
            _lxiDomain.Visible = false;
            ISystemDataService sysDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (sysDataService != null)
            {
                IDataDictionary dict = sysDataService.DataDictionary;
                // The branch opens a LanOutputPanel over the system data dictionary with the
                // output LAN event and enabled keys; without the service, no branch context is
                // set.
                _outputLanSetup.BranchContext = new SoftPanelActivationInfo(typeof(LanOutputPanel), dict, null, LxiNames.outputLanEventKey, LxiNames.outputLanEnabledKey);
            }
        }

        private void OnLanReset(object sender, EventArgs e)
        {
            try
            {
                // Without an owning SoftPanel no confirmation box is shown and nothing is reset;
                // only OK reinitializes the LAN configuration.
                if (SoftPanel != null)
                {
                    DialogResult result = MessageBox.Show(SoftPanel, "Are you sure you want to reset the LAN parameters?", "LAN Reset Warning", MessageBoxButtons.OKCancel);
                    if (result == DialogResult.OK)
                    {
                        LxiLanUtilities.LanConfigurationInitialize();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under a fixed tag and swallowed, so a failed reset never
                // propagates out of the click event.
                MessageLogger.Instance.PublishException("LXIPanel::LanResetClick", ex);
            }
        }

		private void OnStartIdentify(object sender, EventArgs e)
		{
			try
			{
				// Broadcast failures are logged the same way and not rethrown.
				LanStatusManager.BroadcastStartIdentify();
			}
			catch (Exception ex)
			{
				MessageLogger.Instance.PublishException("LXIPanel::OnStartIdentifyClick", ex);
			}
		}

		private void OnStopIdentify(object sender, EventArgs e)
		{
			try
			{
				LanStatusManager.BroadcastStopIdentify();
			}
			catch (Exception ex)
			{
				MessageLogger.Instance.PublishException("LXIPanel::OnStopIdentifyClick", ex);
			}
		}
        #endregion
    }
}
