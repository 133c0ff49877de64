/*
 * Builds the "Diagnostics" soft panel with a Show Software key and an Advanced key. Show Software
 * works in two steps: when the instrument's "Select System" setting is not Diagnostics, a press
 * switches it to Diagnostics, and only when it already is Diagnostics does a press open the
 * software panel. The Advanced key's visibility comes from the license in Initialize, can then be
 * turned off by the account check in the constructor, and is checked again in OnAdvanced.
 */
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.IACUI;
using Agilent.SA.Types;
using Agilent.SA.WebInterface;
using Agilent.SA.License;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Agilent.SA.IACUI.Service
{
    internal sealed class ServiceDiagPanelInfo : SoftPanelInfo
    {
        #region creator parameters
      // Softkeys
        IBranchSoftKeyInfo _showSwKey;
        IBranchSoftKeyInfo _advancedKey;
        #endregion

        public ServiceDiagPanelInfo(IDataDictionary data)
            : base(data)
        {
            Initilaize();
            // Check authorization
            if (Agilent.SA.IACUI.Account.IsAgilent == false && Agilent.SA.IACUI.Account.Authorize == false)
            {
                _advancedKey.Visible = false;
            }
        }

        private void Initilaize()
        {
            Title = "Diagnostics";
            Name = typeof(ServiceDiagPanelInfo).Name;

            // _showSwKey
            _showSwKey = SoftKeyInfoFactory.CreateInstance(_showSwKey);
            _showSwKey.Name = "_showSwKey";
            _showSwKey.ButtonStyle = BranchStyle.Installer;
            _showSwKey.LabelText1 = "Show";
            _showSwKey.LabelText2 = "Software";
            _showSwKey.Click = new EventHandler(OnShowSoftware);
            Add(_showSwKey);

            // _advancedKey
            _advancedKey = SoftKeyInfoFactory.CreateInstance(_advancedKey);
            _advancedKey.Name = "_advancedKey";
            _advancedKey.ButtonStyle = BranchStyle.Normal;
            _advancedKey.LabelText1 = "Advanced";
            _advancedKey.Click = new EventHandler(OnAdvanced);
            _advancedKey.Visible = LicenseUtil.IsLaunchingProgramsAllowed;

            Add(_advancedKey);
        }

        void OnShowSoftware(object sender, EventArgs e)
        {
            ISystemDataService systemData = InstrumentServiceProvider.GetService<ISystemDataService>();

            IEnumParameter selectSystemParam = systemData["Select System"] as IEnumParameter;
            // Example: with another system selected, the first press only changes the selection; a
            // later press while Diagnostics is selected opens SoftwarePanelInfo.
            if ((SystemSelections)selectSystemParam.Value != SystemSelections.Diagnostics)
            {
                selectSystemParam.Value = SystemSelections.Diagnostics;
            }
            else
            {
                SoftPanelContainer ctl = ParentControl as SoftPanelContainer;
                if (ctl != null)
                {
                    ctl.SetContext(new SoftPanelActivationInfo(typeof(SoftwarePanelInfo)));
                }
            }
        }

        private void OnAdvanced(object sender, EventArgs e)
        {
            // A click on a hidden key is ignored, so hiding the key also blocks the move to
            // AdvancedPanelInfo.
            if (!_advancedKey.Visible)
            {
                return;
            }
            SoftPanelContainer container = ParentControl as SoftPanelContainer;
            if (container != null)
            {
                container.SetContext(new SoftPanelActivationInfo(typeof(AdvancedPanelInfo)));
            }
        }
    }
}
