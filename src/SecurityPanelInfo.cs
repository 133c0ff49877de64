/*
 * Builds the Security soft-key panel, whose one key branches to a USB panel and shows whether USB
 * storage is read-only or read-write. ConnectEvents looks up the system's "USB Write Protect"
 * boolean parameter. It enables the key and subscribes to value changes only when that parameter
 * is enabled, and DisconnectEvents removes the subscription. Each connect and each value change
 * refreshes the key's text through UpdateUsbLabel.
 */
using System;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Utils;
using System.Windows.Forms;
#pragma warning disable 108

namespace Agilent.SA.IACUI
{
    internal class SecurityPanelInfo : SoftPanelInfo
    {
        private IBranchSoftKeyInfo _usbBranchKeyInfo;
        private Keysight.SA.Data.IBooleanParameter _usbWriteProtect;

        /// <summary>
        /// Both calls are virtual, so a derived class's overrides run from here, before the derived
        /// constructor's own body.
        /// </summary>
        public SecurityPanelInfo(IDataDictionary dic): base(dic)
        {
            InitializePanel();
            SetHelpID();
        }

        protected virtual void InitializePanel()
        {
            Name = this.ToString();
            Title = SoftpanelResources.SecurityTitle;
            HelpContext = 3661;
            // The field is still null at this point; the factory's return value is what fills it.
            _usbBranchKeyInfo = SoftKeyInfoFactory.CreateInstance(_usbBranchKeyInfo);
            _usbBranchKeyInfo.ButtonStyle = BranchStyle.RegularWithData;
            _usbBranchKeyInfo.SetMultilineLabels(SoftpanelResources.USB);
            _usbBranchKeyInfo.Name = _usbBranchKeyInfo.ToString();
            _usbBranchKeyInfo.UserEnabled = true;
            _usbBranchKeyInfo.Enabled = false;  // Not enabled unless USB write protect is enabled
            _usbBranchKeyInfo.HelpContext = 3664;
            _usbBranchKeyInfo.BranchContext =  new SoftPanelActivationInfo(typeof(UsbPanelInfo));
            Add(_usbBranchKeyInfo);
        }

        protected virtual void SetHelpID()
        {
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            if (_usbWriteProtect != null)
            {
                _usbWriteProtect.AfterValueChanged -= OnUsbWriteProtectChanged;
            }
        }

        protected override void ConnectEvents()
        {
            base.ConnectEvents();
            ISystemDataService sysDataSvc = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (sysDataSvc != null)
            {
                // When the entry is missing or is not a boolean parameter, the as cast stores
                // null, and the key keeps the disabled state set in InitializePanel.
                _usbWriteProtect = sysDataSvc["USB Write Protect"] as Keysight.SA.Data.IBooleanParameter;
            }
            if (_usbWriteProtect != null)
            {
                // Enable the softkey if USB write protect is enabled
                if (_usbWriteProtect.Enabled)
                {
                    _usbBranchKeyInfo.Enabled = true;
                    _usbWriteProtect.AfterValueChanged += OnUsbWriteProtectChanged;
                }
                else
                {
                    _usbBranchKeyInfo.Enabled = false;  // Disable branch key
                }
            }
            UpdateUsbLabel();
        }

        private void OnUsbWriteProtectChanged(object sender, EventArgs e)
        {
           UpdateUsbLabel();
        }

        private void UpdateUsbLabel()
        {
            // With no panel there is nothing to invoke against, so the text stays as it is until
            // the next connect or value change.
            if (SoftPanel == null)
            {
                return;
            }
            // A false value maps to ReadWrite and true to ReadOnly. The update is wrapped in a
            // delegate and handed to ControlsHelper.SafeBeginInvoke with SoftPanel as its target,
            // rather than run inline.
            MethodInvoker invoker = delegate
            {
                if (_usbWriteProtect != null)
                {
                    if (!_usbWriteProtect.Value)
                    {
                        _usbBranchKeyInfo.IndirectText = SoftpanelResources.ReadWrite;
                    }
                    else
                    {
                        _usbBranchKeyInfo.IndirectText = SoftpanelResources.ReadOnly;
                    }
                }
            };
            ControlsHelper.SafeBeginInvoke(SoftPanel, invoker);
        }
    }
}
