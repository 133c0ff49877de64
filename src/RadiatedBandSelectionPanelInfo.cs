/*
 * Builds a soft-key panel titled "Radiated Band" with seven band keys grouped as one one-of-N
 * selection; each key is labelled with a frequency range and carries an RFPreselBandLock value as
 * its button data. The constructor first looks up two enum parameters in the system data service.
 * Initialize then creates and configures the keys, adds them to the panel and binds the group to
 * the "RadiatedBand" parameter. All seven keys share one click handler, which copies the current
 * "RadiatedBand" value into the "RF Presel Band Lock" parameter and then calls Previous() to
 * return to the earlier soft panel.
 */
using System;
using System.Linq;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.SA.InstConfInterfaces;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// Derives from SoftPanelInfo and uses its Title, Name, HelpContext, Add,
    /// OneOfNInfoListCollection and Previous members; the class adds only the seven key fields, two
    /// parameter fields and their setup.
    /// </summary>
    public class RadiatedBandSelectionPanelInfo : Agilent.SA.Application.SoftPanelInfo
    {
        //The field an itemInfo is backed by
        private Agilent.SA.Application.IOneOfNSelectionSoftKeyInfo _RadiatedBand0Info;
        /// <summary>
        /// Bands 1 to 6 are set up in Initialize exactly like band 0. The digit in each field name
        /// matches that key's Position, its "Band n" label and its Name string.
        /// </summary>
        private Agilent.SA.Application.IOneOfNSelectionSoftKeyInfo _RadiatedBand1Info;
        private Agilent.SA.Application.IOneOfNSelectionSoftKeyInfo _RadiatedBand2Info;
        private Agilent.SA.Application.IOneOfNSelectionSoftKeyInfo _RadiatedBand3Info;
        private Agilent.SA.Application.IOneOfNSelectionSoftKeyInfo _RadiatedBand4Info;
        private Agilent.SA.Application.IOneOfNSelectionSoftKeyInfo _RadiatedBand5Info;
        private Agilent.SA.Application.IOneOfNSelectionSoftKeyInfo _RadiatedBand6Info;

        //Information needed to register and respond to Parameter data events.
        private IEnumParameter _RadiatedBandLock;  // Using IEnumParameter out of the Shared system data service 
        /// <summary>
        /// This is the only parameter the panel writes, which happens in the click handler.
        /// _RadiatedBandLock is bound to the key list and only read here. Both fields are found by
        /// the exact strings used in the constructor, so a parameter stored under another name
        /// leaves its field null.
        /// </summary>
        private IEnumParameter _RFPreselBandLock;  // Using IEnumParameter out of the Shared system data service 

        //Constructor
        public RadiatedBandSelectionPanelInfo (Agilent.SA.InstInterfaces.IDataDictionary data) 
            : base (data)

        {
            //Get the Shared system data service so we can access the data parameters that it manages.
            ISystemDataService systemDSvc = InstrumentServiceProvider.GetService<ISystemDataService>();
            // When no system data service is available, both parameter fields stay null.
            // Initialize still runs and binds the key list to that null field.
            if(systemDSvc != null)
            {
                // `as` yields null instead of throwing when the entry is not an IEnumParameter, so
                // a type mismatch also leaves the field null rather than stopping construction.
                _RadiatedBandLock = systemDSvc["RadiatedBand"] as IEnumParameter;
                _RFPreselBandLock = systemDSvc["RF Presel Band Lock"] as IEnumParameter;
            }

            // Initialize must run after the parameter lookups because it binds _RadiatedBandLock
            // to the key list. Calling it before the lookups would bind the list to a field that
            // is still null.
            Initialize();
        }

        // Must be called from the constructor
        // More schema-defined initializations are made here
        private void Initialize ()

        {
            this.Title = "Radiated Band";
            // typeof(...).Name gives the unqualified class name, so Name becomes
            // "RadiatedBandSelectionPanelInfo".
            this.Name = typeof(RadiatedBandSelectionPanelInfo).Name;
            // The panel and each of its seven keys all use the same HelpContext value, -1.
            this.HelpContext = -1;

            // Each field is still null when it is passed to CreateInstance. The returned object is
            // later cast explicitly to IImmediateActionSoftKeyInfo, ISoftKeyInfo and
            // IOneOfNSelectionInfo, so it has to implement all three interfaces; otherwise the
            // casts throw InvalidCastException during construction.
            _RadiatedBand0Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_RadiatedBand0Info);
            _RadiatedBand1Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_RadiatedBand1Info);
            _RadiatedBand2Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_RadiatedBand2Info);
            _RadiatedBand3Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_RadiatedBand3Info);
            _RadiatedBand4Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_RadiatedBand4Info);
            _RadiatedBand5Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_RadiatedBand5Info);
            _RadiatedBand6Info = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_RadiatedBand6Info);

            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand0Info).ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.TwoLine;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand0Info).Enabled = true;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand0Info).HelpContext = -1;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand0Info).KeyState = Agilent.SA.AppCommon.SoftKeyStates.Default;
            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand0Info).LabelText1 = @"Band 0";
            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand0Info).SupplementalText = @"30MHz - 70MHz";
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand0Info).Name = "_RadiatedBand0Info";
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand0Info).SelectedKeyState = false;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand0Info).UserEnabled = false;
            ((Agilent.SA.Application.IOneOfNSelectionInfo)this._RadiatedBand0Info).ButtonData = RFPreselBandLock.BAND_P18;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand0Info).Position = 0;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand0Info).Click += new System.EventHandler(OnBandSelectionClick);
            // Band 0 maps to RFPreselBandLock.BAND_P18 and shows "30MHz - 70MHz" as its
            // supplemental text. Its Click handler is attached before Add, so the key is
            // registered with the panel fully configured.
            this.Add((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand0Info);

            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand1Info).ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.TwoLine;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand1Info).Enabled = true;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand1Info).HelpContext = -1;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand1Info).KeyState = Agilent.SA.AppCommon.SoftKeyStates.Default;
            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand1Info).LabelText1 = @"Band 1";
            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand1Info).SupplementalText = @"70MHz - 150MHz";
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand1Info).Name = "_RadiatedBand1Info";
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand1Info).SelectedKeyState = false;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand1Info).UserEnabled = false;
            ((Agilent.SA.Application.IOneOfNSelectionInfo)this._RadiatedBand1Info).ButtonData = RFPreselBandLock.BAND_P8;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand1Info).Position = 1;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand1Info).Click += new System.EventHandler(OnBandSelectionClick);
            // Band 1 repeats the band 0 setup with Position 1 and ButtonData BAND_P8. The ranges
            // are contiguous: each one starts where the previous ends, so this one starts at
            // 70MHz.
            this.Add((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand1Info);

            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand2Info).ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.TwoLine;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand2Info).Enabled = true;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand2Info).HelpContext = -1;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand2Info).KeyState = Agilent.SA.AppCommon.SoftKeyStates.Default;
            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand2Info).LabelText1 = @"Band 2";
            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand2Info).SupplementalText = @"150MHz - 300MHz";
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand2Info).Name = "_RadiatedBand2Info";
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand2Info).SelectedKeyState = false;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand2Info).UserEnabled = false;
            ((Agilent.SA.Application.IOneOfNSelectionInfo)this._RadiatedBand2Info).ButtonData = RFPreselBandLock.BAND_P6;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand2Info).Position = 2;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand2Info).Click += new System.EventHandler(OnBandSelectionClick);
            // Band 2 covers 150MHz - 300MHz and carries BAND_P6.
            this.Add((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand2Info);

            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand3Info).ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.TwoLine;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand3Info).Enabled = true;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand3Info).HelpContext = -1;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand3Info).KeyState = Agilent.SA.AppCommon.SoftKeyStates.Default;
            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand3Info).LabelText1 = @"Band 3";
            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand3Info).SupplementalText = @"300MHz - 600MHz";
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand3Info).Name = "_RadiatedBand3Info";
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand3Info).SelectedKeyState = false;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand3Info).UserEnabled = false;
            ((Agilent.SA.Application.IOneOfNSelectionInfo)this._RadiatedBand3Info).ButtonData = RFPreselBandLock.BAND_P2C11;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand3Info).Position = 3;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand3Info).Click += new System.EventHandler(OnBandSelectionClick);
            // Band 3 covers 300MHz - 600MHz and carries BAND_P2C11.
            this.Add((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand3Info);

            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand4Info).ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.TwoLine;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand4Info).Enabled = true;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand4Info).HelpContext = -1;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand4Info).KeyState = Agilent.SA.AppCommon.SoftKeyStates.Default;
            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand4Info).LabelText1 = @"Band 4";
            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand4Info).SupplementalText = @"600MHz - 1GHz";
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand4Info).Name = "_RadiatedBand4Info";
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand4Info).SelectedKeyState = false;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand4Info).UserEnabled = false;
            ((Agilent.SA.Application.IOneOfNSelectionInfo)this._RadiatedBand4Info).ButtonData = RFPreselBandLock.BAND_P1C17;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand4Info).Position = 4;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand4Info).Click += new System.EventHandler(OnBandSelectionClick);
            // Band 4 covers 600MHz - 1GHz and carries BAND_P1C17.
            this.Add((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand4Info);

            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand5Info).ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.TwoLine;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand5Info).Enabled = true;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand5Info).HelpContext = -1;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand5Info).KeyState = Agilent.SA.AppCommon.SoftKeyStates.Default;
            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand5Info).LabelText1 = @"Band 5";
            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand5Info).SupplementalText = @"1GHz - 2GHz";
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand5Info).Name = "_RadiatedBand5Info";
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand5Info).SelectedKeyState = false;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand5Info).UserEnabled = false;
            ((Agilent.SA.Application.IOneOfNSelectionInfo)this._RadiatedBand5Info).ButtonData = RFPreselBandLock.BAND_P1C5;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand5Info).Position = 5;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand5Info).Click += new System.EventHandler(OnBandSelectionClick);
            // Band 5 covers 1GHz - 2GHz and carries BAND_P1C5.
            this.Add((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand5Info);

            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand6Info).ButtonStyle = Agilent.SA.AppCommon.ImmediateActionStyle.TwoLine;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand6Info).Enabled = true;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand6Info).HelpContext = -1;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand6Info).KeyState = Agilent.SA.AppCommon.SoftKeyStates.Default;
            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand6Info).LabelText1 = @"Band 6";
            ((Agilent.SA.Application.IImmediateActionSoftKeyInfo)this._RadiatedBand6Info).SupplementalText = @"2GHz - 3.6GHz";
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand6Info).Name = "_RadiatedBand6Info";
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand6Info).SelectedKeyState = false;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand6Info).UserEnabled = false;
            ((Agilent.SA.Application.IOneOfNSelectionInfo)this._RadiatedBand6Info).ButtonData = RFPreselBandLock.BAND_P1C2;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand6Info).Position = 6;
            ((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand6Info).Click += new System.EventHandler(OnBandSelectionClick);
            // Band 6 is the last key; it covers 2GHz - 3.6GHz and carries BAND_P1C2. Across all
            // seven keys, Positions 0 to 6 follow the order of the Add calls.
            this.Add((Agilent.SA.Application.ISoftKeyInfo)this._RadiatedBand6Info);
            #region Setting up OneOfNs
            // The keys are passed in the same order as their Positions, 0 through 6. Every key's
            // Click runs the same handler, and that handler ignores its sender. It learns which
            // band was chosen only from the current value of _RadiatedBandLock, not from the key
            // that was pressed.
            OneOfNInfoList RadiatedBandList = new OneOfNInfoList(_RadiatedBand0Info, _RadiatedBand1Info, _RadiatedBand2Info, _RadiatedBand3Info, _RadiatedBand4Info, _RadiatedBand5Info, _RadiatedBand6Info);
            // The click handler copies _RadiatedBandLock.Value into _RFPreselBandLock.Value, so it
            // depends on this binding having already put the pressed key's ButtonData into
            // _RadiatedBandLock. For example, pressing Band 3 is expected to leave the parameter
            // at BAND_P2C11 before that value is copied and Previous() leaves the panel.
            RadiatedBandList.BindParameter = _RadiatedBandLock;
            // RadiatedBandList is a local variable that goes out of scope when Initialize returns.
            // After that, the panel's OneOfNInfoListCollection holds the only reference to the
            // grouping.
            this.OneOfNInfoListCollection.Add(RadiatedBandList);
#endregion

        }

        /// <summary>
        /// This method is called when a band is selected. It sets the value of the RF Preselector Band 
        /// to the selected value. RF Presel band also sets the frequency limit.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBandSelectionClick(object sender, EventArgs e)
        {
            //set the value of the RF Preselector Band to the selected band.
            _RFPreselBandLock.Value = _RadiatedBandLock.Value;
            //Go back to the previous Soft Panel
            this.Previous();
        }
    }
}
