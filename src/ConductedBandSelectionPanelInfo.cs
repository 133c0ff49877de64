using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.CdfWidget;
using Keysight.SA.Data;
using Agilent.SA.InternalSource;
using Agilent.SA.Types;
using System;
using System.IO;
using System.Resources;

// ----------------------------------------------------
// ----
// ----     This File Is Auto-Generated; Do Not Edit It!
// ----
// ----------------------------------------------------


namespace Agilent.SA.IACUI
{
    public class ConductedBandSelectionPanelInfo : SoftPanelInfo
    {
        private IOneOfNSelectionSoftKeyInfo _ConductedBand0Info;
        private IOneOfNSelectionSoftKeyInfo _ConductedBand1Info;
        private IOneOfNSelectionSoftKeyInfo _ConductedBand2Info;
        private IOneOfNSelectionSoftKeyInfo _ConductedBand3Info;
        private IOneOfNSelectionSoftKeyInfo _ConductedBand4Info;
        private IOneOfNSelectionSoftKeyInfo _ConductedBand5Info;
        private IOneOfNSelectionSoftKeyInfo _ConductedBand6Info;
        private IOneOfNSelectionSoftKeyInfo _ConductedBand7Info;
        private IOneOfNSelectionSoftKeyInfo _ConductedBand8Info;
        private IOneOfNSelectionSoftKeyInfo _ConductedBand9Info;
        private IOneOfNSelectionSoftKeyInfo _ConductedBand10Info;
        private IOneOfNSelectionSoftKeyInfo _ConductedBand11Info;
        private IOneOfNSelectionSoftKeyInfo _ConductedBand12Info;

        private Keysight.SA.Data.IEnumParameter _ConductedBandLock;
        private Keysight.SA.Data.IEnumParameter _RFPreselBandLock;

        public ConductedBandSelectionPanelInfo(Agilent.SA.InstInterfaces.IDataDictionary data)
            : base(data)
        {
            Agilent.SA.InstInterfaces.ISystemDataService sys = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<Agilent.SA.InstInterfaces.ISystemDataService>();
            if (sys != null)
            {
                _ConductedBandLock = sys["ConductedBand"] as Keysight.SA.Data.IEnumParameter;
                _RFPreselBandLock = sys["RF Presel Band Lock"] as Keysight.SA.Data.IEnumParameter;
            }
            Initialize();
        }

        private void Initialize()
        {
            // SoftPanelInfo Properties
            this.Title = "Conducted";
            this.Name = typeof(ConductedBandSelectionPanelInfo).Name;
            this.HelpContext = -1;

            _ConductedBand0Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_ConductedBand0Info);
            _ConductedBand1Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_ConductedBand1Info);
            _ConductedBand2Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_ConductedBand2Info);
            _ConductedBand3Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_ConductedBand3Info);
            _ConductedBand4Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_ConductedBand4Info);
            _ConductedBand5Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_ConductedBand5Info);
            _ConductedBand6Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_ConductedBand6Info);
            _ConductedBand7Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_ConductedBand7Info);
            _ConductedBand8Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_ConductedBand8Info);
            _ConductedBand9Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_ConductedBand9Info);
            _ConductedBand10Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_ConductedBand10Info);
            _ConductedBand11Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_ConductedBand11Info);
            _ConductedBand12Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_ConductedBand12Info);
            #region Initialize(_ConductedBand0Info)
            // SoftKeyInfo Properties
            _ConductedBand0Info.ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.Radio;
            _ConductedBand0Info.Enabled = true;
            _ConductedBand0Info.HelpContext = -1;
            _ConductedBand0Info.KeyState = Agilent.SA.AppCommon.SoftKeyStates.None;
            _ConductedBand0Info.LabelText1 = "Band 0";
            _ConductedBand0Info.SupplementalText = "20Hz - 40kHz";

            _ConductedBand0Info.Name = "_ConductedBand0Info";
            _ConductedBand0Info.SelectedKeyState = false;
            _ConductedBand0Info.UserEnabled = false;
            _ConductedBand0Info.ButtonData = Agilent.SA.Types.RFPreselBandLock.Band0;
            _ConductedBand0Info.Position = 0;
            ((ISoftKeyInfo)_ConductedBand0Info).Click += new System.EventHandler(OnBandSelectionClick);
            Add(_ConductedBand0Info);
            #endregion

            #region Initialize(_ConductedBand1Info)
            // SoftKeyInfo Properties
            _ConductedBand1Info.ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.Radio;
            _ConductedBand1Info.Enabled = true;
            _ConductedBand1Info.HelpContext = -1;
            _ConductedBand1Info.KeyState = Agilent.SA.AppCommon.SoftKeyStates.None;
            _ConductedBand1Info.LabelText1 = "Band 1";
            _ConductedBand1Info.SupplementalText = "20Hz - 150kHz";

            _ConductedBand1Info.Name = "_ConductedBand1Info";
            _ConductedBand1Info.SelectedKeyState = false;
            _ConductedBand1Info.UserEnabled = false;
            _ConductedBand1Info.ButtonData = Agilent.SA.Types.RFPreselBandLock.Band1;
            _ConductedBand1Info.Position = 1;
            ((ISoftKeyInfo)_ConductedBand1Info).Click += new System.EventHandler(OnBandSelectionClick);
            Add(_ConductedBand1Info);
            #endregion

            #region Initialize(_ConductedBand2Info)
            // SoftKeyInfo Properties
            _ConductedBand2Info.ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.Radio;
            _ConductedBand2Info.Enabled = true;
            _ConductedBand2Info.HelpContext = -1;
            _ConductedBand2Info.KeyState = Agilent.SA.AppCommon.SoftKeyStates.None;
            _ConductedBand2Info.LabelText1 = "Band 2";
            _ConductedBand2Info.SupplementalText = "150kHz - 1MHz";

            _ConductedBand2Info.Name = "_ConductedBand2Info";
            _ConductedBand2Info.SelectedKeyState = false;
            _ConductedBand2Info.UserEnabled = false;
            _ConductedBand2Info.ButtonData = Agilent.SA.Types.RFPreselBandLock.Band2;
            _ConductedBand2Info.Position = 2;
            ((ISoftKeyInfo)_ConductedBand2Info).Click += new System.EventHandler(OnBandSelectionClick);
            Add(_ConductedBand2Info);
            #endregion

            #region Initialize(_ConductedBand3Info)
            // SoftKeyInfo Properties
            _ConductedBand3Info.ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.Radio;
            _ConductedBand3Info.Enabled = true;
            _ConductedBand3Info.HelpContext = -1;
            _ConductedBand3Info.KeyState = Agilent.SA.AppCommon.SoftKeyStates.None;
            _ConductedBand3Info.LabelText1 = "Band 3";
            _ConductedBand3Info.SupplementalText = "1MHz - 2MHz";

            _ConductedBand3Info.Name = "_ConductedBand3Info";
            _ConductedBand3Info.SelectedKeyState = false;
            _ConductedBand3Info.UserEnabled = false;
            _ConductedBand3Info.ButtonData = Agilent.SA.Types.RFPreselBandLock.Band3;
            _ConductedBand3Info.Position = 3;
            ((ISoftKeyInfo)_ConductedBand3Info).Click += new System.EventHandler(OnBandSelectionClick);
            Add(_ConductedBand3Info);
            #endregion

            #region Initialize(_ConductedBand4Info)
            // SoftKeyInfo Properties
            _ConductedBand4Info.ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.Radio;
            _ConductedBand4Info.Enabled = true;
            _ConductedBand4Info.HelpContext = -1;
            _ConductedBand4Info.KeyState = Agilent.SA.AppCommon.SoftKeyStates.None;
            _ConductedBand4Info.LabelText1 = "Band 4";
            _ConductedBand4Info.SupplementalText = "2MHz - 5MHz";

            _ConductedBand4Info.Name = "_ConductedBand4Info";
            _ConductedBand4Info.SelectedKeyState = false;
            _ConductedBand4Info.UserEnabled = false;
            _ConductedBand4Info.ButtonData = Agilent.SA.Types.RFPreselBandLock.Band4;
            _ConductedBand4Info.Position = 4;
            ((ISoftKeyInfo)_ConductedBand4Info).Click += new System.EventHandler(OnBandSelectionClick);
            Add(_ConductedBand4Info);
            #endregion

            #region Initialize(_ConductedBand5Info)
            // SoftKeyInfo Properties
            _ConductedBand5Info.ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.Radio;
            _ConductedBand5Info.Enabled = true;
            _ConductedBand5Info.HelpContext = -1;
            _ConductedBand5Info.KeyState = Agilent.SA.AppCommon.SoftKeyStates.None;
            _ConductedBand5Info.LabelText1 = "Band 5";
            _ConductedBand5Info.SupplementalText = "5MHz - 8MHz";

            _ConductedBand5Info.Name = "_ConductedBand5Info";
            _ConductedBand5Info.SelectedKeyState = false;
            _ConductedBand5Info.UserEnabled = false;
            _ConductedBand5Info.ButtonData = Agilent.SA.Types.RFPreselBandLock.Band5;
            _ConductedBand5Info.Position = 5;
            ((ISoftKeyInfo)_ConductedBand5Info).Click += new System.EventHandler(OnBandSelectionClick);
            Add(_ConductedBand5Info);
            #endregion

            #region Initialize(_ConductedBand6Info)
            // SoftKeyInfo Properties
            _ConductedBand6Info.ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.Radio;
            _ConductedBand6Info.Enabled = true;
            _ConductedBand6Info.HelpContext = -1;
            _ConductedBand6Info.KeyState = Agilent.SA.AppCommon.SoftKeyStates.None;
            _ConductedBand6Info.LabelText1 = "Band 6";
            _ConductedBand6Info.SupplementalText = "8MHz - 11MHz";

            _ConductedBand6Info.Name = "_ConductedBand6Info";
            _ConductedBand6Info.SelectedKeyState = false;
            _ConductedBand6Info.UserEnabled = false;
            _ConductedBand6Info.ButtonData = Agilent.SA.Types.RFPreselBandLock.Band6;
            _ConductedBand6Info.Position = 0;
            ((ISoftKeyInfo)_ConductedBand6Info).Click += new System.EventHandler(OnBandSelectionClick);
            Add(_ConductedBand6Info);
            #endregion

            #region Initialize(_ConductedBand7Info)
            // SoftKeyInfo Properties
            _ConductedBand7Info.ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.Radio;
            _ConductedBand7Info.Enabled = true;
            _ConductedBand7Info.HelpContext = -1;
            _ConductedBand7Info.KeyState = Agilent.SA.AppCommon.SoftKeyStates.None;
            _ConductedBand7Info.LabelText1 = "Band 7";
            _ConductedBand7Info.SupplementalText = "11MHz - 14MHz";

            _ConductedBand7Info.Name = "_ConductedBand7Info";
            _ConductedBand7Info.SelectedKeyState = false;
            _ConductedBand7Info.ButtonData = Agilent.SA.Types.RFPreselBandLock.Band7;
            _ConductedBand7Info.UserEnabled = false;
            _ConductedBand7Info.Position = 1;
            ((ISoftKeyInfo)_ConductedBand7Info).Click += new System.EventHandler(OnBandSelectionClick);
            Add(_ConductedBand7Info);
            #endregion

            #region Initialize(_ConductedBand8Info)
            // SoftKeyInfo Properties
            _ConductedBand8Info.ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.Radio;
            _ConductedBand8Info.Enabled = true;
            _ConductedBand8Info.HelpContext = -1;
            _ConductedBand8Info.KeyState = Agilent.SA.AppCommon.SoftKeyStates.None;
            _ConductedBand8Info.LabelText1 = "Band 8";
            _ConductedBand8Info.SupplementalText = "14MHz - 17MHz";

            _ConductedBand8Info.Name = "_ConductedBand8Info";
            _ConductedBand8Info.SelectedKeyState = false;
            _ConductedBand8Info.UserEnabled = false;
            _ConductedBand8Info.ButtonData = Agilent.SA.Types.RFPreselBandLock.Band8;
            _ConductedBand8Info.Position = 2;
            ((ISoftKeyInfo)_ConductedBand8Info).Click += new System.EventHandler(OnBandSelectionClick);
            Add(_ConductedBand8Info);
            #endregion

            #region Initialize(_ConductedBand9Info)
            // SoftKeyInfo Properties
            _ConductedBand9Info.ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.Radio;
            _ConductedBand9Info.Enabled = true;
            _ConductedBand9Info.HelpContext = -1;
            _ConductedBand9Info.KeyState = Agilent.SA.AppCommon.SoftKeyStates.None;
            _ConductedBand9Info.LabelText1 = "Band 9";
            _ConductedBand9Info.SupplementalText = "17MHz - 20MHz";

            _ConductedBand9Info.Name = "_ConductedBand9Info";
            _ConductedBand9Info.SelectedKeyState = false;
            _ConductedBand9Info.UserEnabled = false;
            _ConductedBand9Info.ButtonData = Agilent.SA.Types.RFPreselBandLock.Band9;
            _ConductedBand9Info.Position = 3;
            ((ISoftKeyInfo)_ConductedBand9Info).Click += new System.EventHandler(OnBandSelectionClick);
            Add(_ConductedBand9Info);
            #endregion

            #region Initialize(_ConductedBand10Info)
            // SoftKeyInfo Properties
            _ConductedBand10Info.ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.Radio;
            _ConductedBand10Info.Enabled = true;
            _ConductedBand10Info.HelpContext = -1;
            _ConductedBand10Info.KeyState = Agilent.SA.AppCommon.SoftKeyStates.None;
            _ConductedBand10Info.LabelText1 = "Band 10";
            _ConductedBand10Info.SupplementalText = "20MHz - 24MHz";

            _ConductedBand10Info.Name = "_ConductedBand10Info";
            _ConductedBand10Info.SelectedKeyState = false;
            _ConductedBand10Info.UserEnabled = false;
            _ConductedBand10Info.ButtonData = Agilent.SA.Types.RFPreselBandLock.Band10;
            _ConductedBand10Info.Position = 4;
            ((ISoftKeyInfo)_ConductedBand10Info).Click += new System.EventHandler(OnBandSelectionClick);
            Add(_ConductedBand10Info);
            #endregion

            #region Initialize(_ConductedBand11Info)
            // SoftKeyInfo Properties
            _ConductedBand11Info.ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.Radio;
            _ConductedBand11Info.Enabled = true;
            _ConductedBand11Info.HelpContext = -1;
            _ConductedBand11Info.KeyState = Agilent.SA.AppCommon.SoftKeyStates.None;
            _ConductedBand11Info.LabelText1 = "Band 11";
            _ConductedBand11Info.SupplementalText = "24MHz - 28MHz";

            _ConductedBand11Info.Name = "_ConductedBand11Info";
            _ConductedBand11Info.SelectedKeyState = false;
            _ConductedBand11Info.UserEnabled = false;
            _ConductedBand11Info.ButtonData = Agilent.SA.Types.RFPreselBandLock.Band11;
            _ConductedBand11Info.Position = 5;
            ((ISoftKeyInfo)_ConductedBand11Info).Click += new System.EventHandler(OnBandSelectionClick);
            Add(_ConductedBand11Info);
            #endregion

            #region Initialize(_ConductedBand12Info)
            // SoftKeyInfo Properties
            _ConductedBand12Info.ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.Radio;
            _ConductedBand12Info.Enabled = true;
            _ConductedBand12Info.HelpContext = -1;
            _ConductedBand12Info.KeyState = Agilent.SA.AppCommon.SoftKeyStates.None;
            _ConductedBand12Info.LabelText1 = "Band 12";
            _ConductedBand12Info.SupplementalText = "28MHz - 32MHz";

            _ConductedBand12Info.Name = "_ConductedBand12Info";
            _ConductedBand12Info.SelectedKeyState = false;
            _ConductedBand12Info.UserEnabled = false;
            _ConductedBand12Info.ButtonData = Agilent.SA.Types.RFPreselBandLock.Band12;
            _ConductedBand12Info.Position = 0;
            ((ISoftKeyInfo)_ConductedBand12Info).Click += new System.EventHandler(OnBandSelectionClick);
            Add(_ConductedBand12Info);
            #endregion


            OneOfNInfoList list;

            list = new OneOfNInfoList(new IOneOfNSelectionInfo[] {
                _ConductedBand0Info,
                _ConductedBand1Info,
                _ConductedBand2Info,
                _ConductedBand3Info,
                _ConductedBand4Info,
                _ConductedBand5Info,
                _ConductedBand6Info,
                _ConductedBand7Info,
                _ConductedBand8Info,
                _ConductedBand9Info,
                _ConductedBand10Info,
                _ConductedBand11Info,
                _ConductedBand12Info,});
            list.BindParameter = _ConductedBandLock;
            OneOfNInfoListCollection.Add(list);
        }

        private void OnBandSelectionClick(object sender, System.EventArgs e)
        {
            _RFPreselBandLock.Value = _ConductedBandLock.Value;
            Previous();
        }
    }
}
