/*
 * Builds the I/O configuration soft-key panel. It has keys that branch to GPIB, SCPI-LAN, LXI and
 * IDN-response sub-panels, plus an immediate key that opens a password-reset dialog. The
 * constructor stores the data dictionary, takes an ApplicationView from args when one is given,
 * and looks up the "SystemIdnType" enum parameter. It then builds the keys in Initialize and fills
 * the IDN key's readback once. While the panel's events are connected, every change to that
 * parameter refreshes the readback. Which keys are visible is decided once, in Initialize, from
 * services and the product family.
 */
using System;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Keysight.SA.Data;
using Keysight.SA.InstConfInterfaces;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Application.Controls;
using Agilent.SA.Application.ResourceCatalog;
using StandardNames = Agilent.SA.Instrument.Shared.StandardNames;
using Agilent.SA.Utils;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// The System Tasks Configuration Panel Info
    /// </summary>
    internal sealed class ConfigIOPanelInfo : SoftPanelInfo
    {
        private IImmediateActionSoftKeyInfo _password = null;
        private IBranchSoftKeyInfo _scpiLan = null;
        private IBranchSoftKeyInfo _gpib = null;
        private IBranchSoftKeyInfo _lxiConfig = null;
        private IOneOfNBranchSoftKeyInfo _systIdnResponse = null;
        private IDataDictionary _data = null;
        /// <summary>
        /// Static, so every instance shares it. A construction without args keeps whatever view an
        /// earlier instance stored, and that view is what gets forwarded to the IDN response
        /// sub-panel.
        /// </summary>
        private static ApplicationView _appView = null;
        private IEnumParameter _idnType;

        /// <summary>
        /// The Config IO Panel Info
        /// </summary>
        /// <param name="data"></param>
        public ConfigIOPanelInfo(IDataDictionary data) : this(data, null) { }

        /// <summary>
        /// The Config IO Panel Info - Benefits from the args param.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="args"></param>
        public ConfigIOPanelInfo(IDataDictionary data, object[] args) : base(data, args)
        {
            _data = data;
            if (args != null && args.Length > 0) 
            {
                // Only args[0] is read. It must be an ApplicationView, or the cast throws
                // InvalidCastException.
                _appView = (ApplicationView)args[0];
            }
            _idnType = _data.SafeGet<IEnumParameter>("SystemIdnType");
            Initialize();
            // Must run after Initialize, because it writes to _systIdnResponse, which Initialize
            // creates. Calling it earlier would dereference a null field.
            OnIdnTypeChanged(null, null);
        }

        private void Initialize()
        {
            IxSAConfiguration xsaConfig = InstrumentServiceProvider.GetService<IxSAConfiguration>();

            //
            // Set titlebar values and context ID
            //
            Title = SoftpanelResources.ConfigIOTitle;
            Name = typeof(ConfigIOPanelInfo).Name;            
            HelpContext = 2100;

            //
            // GPIB
            //
            _gpib = SoftKeyInfoFactory.CreateInstance(_gpib);
            _gpib.Name = "_gpib";
            _gpib.ButtonStyle = BranchStyle.ResourceOn;
            _gpib.SetMultilineLabels(SoftpanelResources.GPIB);
            _gpib.BranchContext = new SoftPanelActivationInfo(typeof(GpibPanelInfo));
            _gpib.HelpContext = 3625;
            // The key is hidden when multiple instances are allowed. The product-family check
            // further down can also hide it, so GPIB shows only if both checks pass.
            _gpib.Visible = !xsaConfig.AllowMultiInstance;
            Add(_gpib);

            //
            // SCPI-LAN
            //
            _scpiLan = SoftKeyInfoFactory.CreateInstance(_scpiLan);
            _scpiLan.Name = "_scpiLan";
            _scpiLan.ButtonStyle = BranchStyle.ResourceOn;
            _scpiLan.SetMultilineLabels(SoftpanelResources.ScpiLan);
            _scpiLan.BranchContext = new SoftPanelActivationInfo(typeof(ScpiLanPanelInfo));
            _scpiLan.HelpContext = 2102;
            Add(_scpiLan);

            //
            // RESET PASSWORD
            //
            _password = SoftKeyInfoFactory.CreateInstance(_password);
            _password.Name = "_password";
            _password.ButtonStyle = ImmediateActionStyle.RestoreSettings;
            _password.SetMultilineLabels(SoftpanelResources.ResetWebPassword);
            _password.HelpContext = 3600;
            _password.Click = OnResetPwdClick;
            Add(_password);

            //
            // LXI
            //
            _lxiConfig = SoftKeyInfoFactory.CreateInstance(_lxiConfig);
            _lxiConfig.Name = "_lxiConfig";
            _lxiConfig.ButtonStyle = BranchStyle.ResourceOn;
            _lxiConfig.SetMultilineLabels(SoftpanelResources.LXI);
            _lxiConfig.BranchContext = new SoftPanelActivationInfo(typeof(LxiConfigPanelInfo));
            _lxiConfig.HelpContext = 3606;
            Add(_lxiConfig);

            //
            // System Info Response
            //
            _systIdnResponse = SoftKeyInfoFactory.CreateInstance(_systIdnResponse);
            _systIdnResponse.Name = "_systIdnResponse";
            _systIdnResponse.ButtonStyle = OneOfNBranchStyle.BranchMultilineOneLineReadback;
            _systIdnResponse.SetMultilineLabels(SoftpanelResources.SystemIdnResponse);
            // The current static _appView travels as args[0], which SystemIdnResponsePanelInfo's
            // constructor stores for opening its text editor.
            _systIdnResponse.BranchContext = new SoftPanelActivationInfo(typeof(SystemIdnResponsePanelInfo), new object[] { _appView });
            _systIdnResponse.HelpContext = 3667;
            Add(_systIdnResponse);

            // If used N6900 materices for building non-LAN Xsa products, then we want the GPIB (and any other visible Non-LAN interfaces) to be invisible
            if (ProductNames.ProductFamilyHasAnyAttribute(Agilent.SA.Utils.LicenseUtil.InstrumentProductFamily, XFamilyUsage.WXGN6900))
            {
                // Runs after the multi-instance setting, so a matching product family hides the
                // key whatever that setting chose.
                if ( _gpib != null ) {
                   _gpib.Visible = false;
                }
            }

            // LXI config and reset password button should be hidden unless the instrument is LXI compliant
            ISystemApplication sysApp = InstrumentServiceProvider.GetService<ISystemApplication>();
            // If the service is unavailable, the LXI and password keys keep the visibility they
            // had when created.
            if (sysApp != null)
            {
                _lxiConfig.Visible = sysApp.LxiCompliant;
                _password.Visible =  sysApp.LxiCompliant;
            }
        }

        private void OnResetPwdClick(object sender, EventArgs e)
        {
            // A new dialog object is created on every click.
            LXIPassword lxipassword = new LXIPassword();
            lxipassword.ShowDialog();
        }

        protected override void ConnectEvents()
        {
            base.ConnectEvents();
            // The same handler instance is removed in DisconnectEvents; a change made meanwhile
            // (e.g. in the IDN response panel) is read back on connect.
            _idnType.AfterValueChanged += OnIdnTypeChanged;
            OnIdnTypeChanged(null, null);
        }
        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            // Removing the same method group detaches the handler added in ConnectEvents. Without
            // it, the parameter would keep calling this panel and updating a key that is no longer
            // shown.
            _idnType.AfterValueChanged -= OnIdnTypeChanged;
        }
        private void OnIdnTypeChanged(object sender, EventArgs e)
        {
            //no expectation that sender is anything
            IdnResponseType idnType = (IdnResponseType)_idnType.Value;
            // The enum's own name is passed as the second argument to GetGuiShortName. For
            // example, when the value is User, the readback shows the text GetGuiShortName returns
            // for User with "User" supplied.
            _systIdnResponse.SetMultilineReadback(EnumUtils.GetGuiShortName(idnType, idnType.ToString()));
        }
    }
}
