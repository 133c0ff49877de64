/*
 * Shows two mutually exclusive keys, disabled and enabled, grouped in a one-of-N list bound to the
 * "GPIB Controller Enabled" boolean from the system application's data dictionary. Their
 * ButtonData values, false and true, are what a selection writes to that boolean. The parameter is
 * looked up before Initialize because the binding happens there. If the lookup fails, the list
 * stays unbound.
 */
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.IACUI;
using Keysight.SA.Data;


namespace Agilent.SA.IACUI
{
	/// <summary>
	/// Panel to disable the GPIB controller.
	/// </summary>
	class GpibCtlInfo : SoftPanelInfo
	{
		public GpibCtlInfo(IDataDictionary data) : base(data)
		{
			ISystemApplication sysApplication = InstrumentServiceProvider.GetService<ISystemApplication>();
			if (sysApplication != null)
			{
				_gpibServer = sysApplication.DataDictionary["GPIB Controller Enabled"] as IBooleanParameter;
			}
            
            Initialize();

			// These overwrite the -1 help contexts that Initialize assigned, so they must stay
			// after that call.
			HelpContext = 3626;
			_disabled.HelpContext = 3627;
			_enabled.HelpContext = 3628;
		}

		private void Initialize()
		{
			// Region Title
			Title = ResourceCatalog.SoftpanelResources.GpibCtlTitle;
			Name = typeof(GpibCtlInfo).Name;

			// Initialize the _disabled and _enabled branch buttons.
			_disabled = SoftKeyInfoFactory.CreateInstance(_disabled);
			_enabled = SoftKeyInfoFactory.CreateInstance(_enabled);
			
			// Handles the _disabled button
			_disabled.ButtonStyle = ImmediateActionStyle.NormalNumeric;
			_disabled.Enabled = true;
			_disabled.HelpContext = -1;
			_disabled.KeyState = SoftKeyStates.Normal;
			_disabled.Name = "_disableGPIB";
			_disabled.UserEnabled = false;
			_disabled.Visible = true;
            _disabled.SetMultilineLabels(ResourceCatalog.SoftpanelResources.DisabledNormal);
			_disabled.ButtonData = false;

			// Handles the _enabled button
			_enabled.ButtonStyle = ImmediateActionStyle.NormalNumericShifted;
			_enabled.Enabled = true;
			_enabled.HelpContext = -1;
			_enabled.KeyState = SoftKeyStates.Normal;
			_enabled.Name = "_enableGPIB";
			_enabled.UserEnabled = false;
			_enabled.Visible = true;
			_enabled.SetMultilineLabels(ResourceCatalog.SoftpanelResources.Enabled);
			_enabled.SetMultilineSupplemental(ResourceCatalog.SoftpanelResources.DisablesAnalyzerGPIB);
			// Pairs with false on the disabled key, so each key maps to one state of the bound
			// boolean.
			_enabled.ButtonData = true;

			Add(_disabled);
			Add(_enabled);

			OneOfNInfoList controlList = new OneOfNInfoList(new IOneOfNSelectionInfo[] { _disabled, _enabled });
			OneOfNInfoListCollection.Add(controlList);

			// Skipping the binding when the parameter is missing leaves the keys grouped and
			// exclusive but tied to no setting.
			if (_gpibServer != null)
			{
				controlList.BindParameter = _gpibServer;
			}

		}

		protected IOneOfNSelectionSoftKeyInfo _disabled;
		protected IOneOfNSelectionSoftKeyInfo _enabled;

		protected IBooleanParameter _gpibServer;
    }
}
