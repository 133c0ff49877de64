/*
 * Builds a panel with two immediate-action keys, IF and current IF flatness. Each click is
 * forwarded to an AlignmentHelper that is created with two null arguments. The flatness key is
 * hidden when the system application's model name starts with "E6630". The constructor sets up the
 * keys first, then wires the clicks, and creates the helper last; the helper is only used once a
 * click arrives.
 */
using System;

using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation;

namespace Agilent.SA.IACUI
{
    class IfPanelInfo : SoftPanelInfo
    {
        private AlignmentHelper _alignHelper;
        #region Members
        /// <summary>
        /// Protected, so derived panels can reach these keys after InitializePanel has created
        /// them.
        /// </summary>
        protected IImmediateActionSoftKeyInfo _ifInfo;
        protected IImmediateActionSoftKeyInfo _currentIFFlatnessInfo;
        #endregion

        #region Constructors

        public IfPanelInfo(IDataDictionary data)
            : base(data)
        {
            // Must come before the Click subscriptions because it creates the key instances that
            // those lines dereference.
            InitializePanel();
            _ifInfo.Click += OnIfBtn_Click;
            _currentIFFlatnessInfo.Click += OnCurrentIFFlatBtn_Click;

            // Created after the handlers are attached; the handlers use it only when a key is
            // clicked.
            _alignHelper = new Xsa.Presentation.AlignmentHelper(null, null);
        }
        /// <summary>
        /// Handle the current IF flatness button press
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnCurrentIFFlatBtn_Click(object sender, EventArgs e)
        {
            _alignHelper.OnCurrentIFFlatness();
        }
        private void OnIfBtn_Click(object sender, EventArgs e)
        {
            _alignHelper.OnIF();
        }

        #endregion

        #region Methods
        private void InitializePanel()
        {
            Title = SoftpanelResources.IFTitle;

            Name = (typeof(IfPanelInfo).Name);

            _ifInfo = SoftKeyInfoFactory.CreateInstance(_ifInfo);
            _currentIFFlatnessInfo = SoftKeyInfoFactory.CreateInstance(_currentIFFlatnessInfo);

            _ifInfo.ButtonStyle = ImmediateActionStyle.ServiceADCSettings;
            _ifInfo.Enabled = true;
            _ifInfo.HelpContext = -1;
            _ifInfo.KeyState = SoftKeyStates.Normal;
            _ifInfo.SetMultilineLabels(SoftpanelResources.IF);
            _ifInfo.Name = "_ifInfo";
            _ifInfo.UserEnabled = false;
            _ifInfo.ButtonData = false;

            _currentIFFlatnessInfo.ButtonStyle = ImmediateActionStyle.ServiceCurrentIFFlatness;
            _currentIFFlatnessInfo.Enabled = true;
            _currentIFFlatnessInfo.HelpContext = -1;
            _currentIFFlatnessInfo.KeyState = SoftKeyStates.Normal;
            _currentIFFlatnessInfo.SetMultilineLabels(SoftpanelResources.CurrentIfFlatness);
            _currentIFFlatnessInfo.Name = "_currentIFFlatnessInfo";
            _currentIFFlatnessInfo.UserEnabled = false;
            _currentIFFlatnessInfo.ButtonData = true;

            Add(_ifInfo);
            Add(_currentIFFlatnessInfo);
            //Visibility
            //Do not show current IF box for E6630 PFP-801 do not require this function (2013-09-22)
            var SysApp = InstrumentServiceProvider.GetService<ISystemApplication>();
            // If the service is missing, Visible keeps whatever value the factory gave the key.
            if (SysApp != null && SysApp.Model.StartsWith("E6630"))
            {
                _currentIFFlatnessInfo.Visible = false;
            }
        }
        #endregion
    }

}
