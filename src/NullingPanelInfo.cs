/*
 * Builds the nulling menu with two on/off keys, one for intermodulation nulling and one for LO
 * feedthrough nulling. A key is used only when its license is active. In that case it is bound to
 * the matching on/off parameter from system data, and its enabled state is copied from that
 * parameter once at setup and again whenever the soft key's EnabledChanged event fires. Without a
 * license the key is hidden. Construction order matters: the keys come first, then the license
 * handler, then the bindings that use both.
 */
using System;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.API;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.LogicalLicenseInterfaces;
using Xsa.Presentation;
using Keysight.SA.Data;
using Agilent.SA.LicenseHandlerInterfaces;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// NullingPanelInfo: 
    /// This class stores panel information for Nulling.
    /// </summary>
    internal class NullingPanelInfo : SoftPanelInfo
    {
        /// <summary>
        /// These are the key descriptors and the parameters bound to them; the parameters stay null
        /// when the license is off or system data is unavailable.
        /// </summary>
        private IRotarySoftKeyInfo _imNullingInfo;
        private IRotarySoftKeyInfo _loNullingInfo;
        private IOnOffParameter _loNulling;
        private IOnOffParameter _imNulling;

        private ILogicalLicenseHandler _licenseHandler;

        public NullingPanelInfo(IDataDictionary data)
            : base(data)
        {
            Initialize();
            
            _licenseHandler = LicenseHandlerHelper.GetLicenseHandler();

            // If the system data service is absent, neither key is bound or hidden, so both stay
            // visible with no elements.
            AddOnOffToButtons();
        }
		
        private void Initialize()
        {
            Title = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.NullingTitle;
            Name = "NullingPanelInfo";

            _imNullingInfo = SoftKeyInfoFactory.CreateInstance(_imNullingInfo);
            _loNullingInfo = SoftKeyInfoFactory.CreateInstance(_loNullingInfo);

            // Both keys start enabled, unselected and with UserEnabled off; the binding step may
            // later overwrite Enabled.
            _imNullingInfo.Enabled = true;
            _imNullingInfo.HelpContext = -1;
            _imNullingInfo.KeyState = SoftKeyStates.Normal;
            _imNullingInfo.SetMultilineLabels(SoftpanelResources.Intermod);
            _imNullingInfo.Name = "_imNullingInfo";
            _imNullingInfo.SelectedKeyState = false;
            _imNullingInfo.SetMultilineSupplemental(SoftpanelResources.Supplemental);
            _imNullingInfo.UserEnabled = false;

            _loNullingInfo.Enabled = true;
            _loNullingInfo.HelpContext = -1;
            _loNullingInfo.KeyState = SoftKeyStates.Normal;
            _loNullingInfo.SetMultilineLabels(SoftpanelResources.LoFeedthru);
            _loNullingInfo.Name = "_loNullingInfo";
            _loNullingInfo.SelectedKeyState = false;
            _loNullingInfo.SetMultilineSupplemental(SoftpanelResources.Supplemental);
            _loNullingInfo.UserEnabled = false;

            Add(_imNullingInfo);
            Add(_loNullingInfo);
        }
		
        private void AddOnOffToButtons()
        {
            ISystemDataService sysData = (ISystemDataService)Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService(
                typeof(Agilent.SA.InstInterfaces.ISystemDataService));

            if (sysData != null)
            {
                CreateLoNulling(sysData);
                CreateImNulling(sysData);
            }
        }
        private void CreateLoNulling(ISystemDataService isd)
        {
            ILogicalLicenseInfo info = _licenseHandler.GetLicenseInfo("LoNulling");
            // Only a licensed feature gets a parameter. The license name and the data key are the
            // same fixed string.
            if (info.State)
            {
                // The as-cast gives null if the entry is missing or is not an on/off parameter.
                _loNulling = isd["LoNulling"] as IOnOffParameter;
                _loNullingInfo.AddElement(_loNulling);
                _loNullingInfo.SelectedEnumParameter = _loNulling;

                // The soft key is created here if needed, so that the EnabledChanged handler can
                // be attached during construction.
                if (_loNullingInfo.SoftKey == null)
                {
                    _loNullingInfo.CreateSoftKey();
                }

                if (_loNullingInfo.SoftKey != null)
                {
                    _loNullingInfo.SoftKey.EnabledChanged += OnLoOnOffChanged;
                    // Called directly once so the key's enabled state matches the parameter before
                    // any change event arrives.
                    OnLoOnOffChanged(this, EventArgs.Empty);
                }
            }
            else
            {
                _loNullingInfo.Visible = false;
            }

        }

        private void CreateImNulling(ISystemDataService isd)
        {
            ILogicalLicenseInfo info = _licenseHandler.GetLicenseInfo("ImNulling");
            // Same sequence as CreateLoNulling, using the ImNulling license and parameter.
            if (info.State)
            {
                _imNulling = isd["ImNulling"] as IOnOffParameter;
                _imNullingInfo.AddElement(_imNulling);
                _imNullingInfo.SelectedEnumParameter = _imNulling;

                if (_imNullingInfo.SoftKey == null)
                {
                    _imNullingInfo.CreateSoftKey();
                }

                if (_imNullingInfo.SoftKey != null)
                {
                    _imNullingInfo.SoftKey.EnabledChanged += OnImOnOffChanged;
                    OnImOnOffChanged(this, EventArgs.Empty);
                }
            }
            else
            {
                _imNullingInfo.Visible = false;
            }
        }

        private void OnImOnOffChanged(object sender, EventArgs e)
        {
            // Copies the parameter's enabled state onto the key info; it runs at setup and on the
            // soft key's EnabledChanged event.
            _imNullingInfo.Enabled = _imNulling.Enabled;
        }

        private void OnLoOnOffChanged(object sender, EventArgs e)
        {
            _loNullingInfo.Enabled = _loNulling.Enabled;
        }
    }
}
