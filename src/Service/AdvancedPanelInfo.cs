/*
 * Describes the service "Advanced" soft-key panel as three explorer-style branch keys that open
 * the Sliders, Tests and Tools panels, with the title taken from the softpanel resource catalog.
 * The constructor hands the data dictionary to the base class and then runs Initialize. Initialize
 * creates each key description through the factory, gives all three the same state, help and
 * visibility settings, and points each key's branch context at the panel type it activates. The
 * keys are added to the panel in the order Sliders, Tests, Tools.
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Agilent.SA.Application.Events;


namespace Agilent.SA.IACUI.Service
{
    /// <summary>
    /// Summary description for AdvancedPanel.
    /// </summary>
    internal class AdvancedPanelInfo : SoftPanelInfo
    {
        private IBranchSoftKeyInfo _slidersKey;
        private IBranchSoftKeyInfo _testsKey;
        private IBranchSoftKeyInfo _toolsKey;

        #region Constructors

        public AdvancedPanelInfo(IDataDictionary data)
            : base(data)
        {
            Initialize();
        }

        #endregion Constructors

        private void Initialize()
        {
            Title = SoftpanelResources.AdvancedTitle;
            Name = typeof(AdvancedPanelInfo).Name;


            // Each field is null when passed in, so only its declared type matters to the factory,
            // and the returned instance is stored in its place.
            _slidersKey = SoftKeyInfoFactory.CreateInstance(_slidersKey);
            _testsKey = SoftKeyInfoFactory.CreateInstance(_testsKey);
            _toolsKey = SoftKeyInfoFactory.CreateInstance(_toolsKey);

            // All three keys get the same setup: help context -1, normal state, UserEnabled false,
            // visible and ButtonData false. Only the name, label and target panel type differ.
            _slidersKey.ButtonStyle = BranchStyle.Explorer;
            _slidersKey.Enabled = true;
            _slidersKey.HelpContext = -1;
            _slidersKey.KeyState = SoftKeyStates.Normal;
            _slidersKey.Name = "_slidersKey";
            _slidersKey.UserEnabled = false;
            _slidersKey.Visible = true;
            _slidersKey.LabelText1 = "Sliders";
            _slidersKey.ButtonData = false;
            _slidersKey.BranchContext = new SoftPanelActivationInfo(typeof(SlidersPanelInfo));


            _testsKey.ButtonStyle = BranchStyle.Explorer;
            _testsKey.Enabled = true;
            _testsKey.HelpContext = -1;
            _testsKey.KeyState = SoftKeyStates.Normal;
            _testsKey.Name = "_testsKey";
            _testsKey.UserEnabled = false;
            _testsKey.Visible = true;
            _testsKey.LabelText1 = "Tests";
            _testsKey.ButtonData = false;
            _testsKey.BranchContext = new SoftPanelActivationInfo(typeof(TestsPanelInfo));

            _toolsKey.ButtonStyle = BranchStyle.Explorer;
            _toolsKey.Enabled = true;
            _toolsKey.HelpContext = -1;
            _toolsKey.KeyState = SoftKeyStates.Normal;
            _toolsKey.Name = "_toolsKey";
            _toolsKey.UserEnabled = false;
            _toolsKey.Visible = true;
            _toolsKey.LabelText1 = "Tools";
            _toolsKey.ButtonData = false;
            _toolsKey.BranchContext = new SoftPanelActivationInfo(typeof(ToolsPanelInfo));

            Add(_slidersKey);
            Add(_testsKey);
            Add(_toolsKey);
        }
    }
}
