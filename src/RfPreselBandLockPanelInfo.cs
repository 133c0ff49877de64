/*
 * Builds the Band Lock softkey panel for the RF preselector. It has three branch keys (conducted,
 * radiated and through), each opening its own selection panel, plus an Off action key, and all
 * four form one one-of-N group bound to the filter band parameter. The constructor looks up the
 * parameters by name from the system data service. While the panel is connected, changes to the
 * per-band lock parameters or the tuned frequency rebuild the keys' band text. A change of the
 * selected filter band copies that band's lock value into the RF presel band lock parameter.
 * ConnectEvents subscribes the handlers and then runs each one once, and DisconnectEvents removes
 * the same set.
 */
using System;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.LicenseHandlerInterfaces;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;

using Keysight.SA.Data;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// Information class passed to Framework for S/W Panel creation, providing information about appearance and behavior
    /// of the Panel, such as Panel name, Title, SoftKeyInfo and ParameterCollection.  
    /// </summary>
    class RfPreselBandLockPanelInfo: SoftPanelInfo
    {
        #region Private Fields

        //All the SoftkeyInfo used here.
        private IOneOfNSelectionBranchSoftKeyInfo _ConductedBandInfo;
        /// <summary>
        /// The radiated and through keys show their band as indirect text, while the conducted key
        /// shows it as supplemental text; the value-changed handlers below rebuild both kinds.
        /// </summary>
        private IOneOfNSelectionBranchSoftKeyInfo _RadiatedBandInfo; 
        private IOneOfNSelectionBranchSoftKeyInfo _ThroughBandInfo; 
        private IOneOfNSelectionSoftKeyInfo       _OffBandLockInfo; 


        //Enum parameters
        private IEnumParameter _FilterBandSelected;
        /// <summary>
        /// Per-band lock values; FilterBandSelected_ValueChanged copies whichever one matches the
        /// selected filter band into _RFPreselBandLock.
        /// </summary>
        private IEnumParameter _ConductedBandLock;
        private IEnumParameter _RadiatedBandLock;
        private IEnumParameter _ThroughBandLock;
        /// <summary>
        /// Shown next to the radiated band number, and it also drives the radiated key's text.
        /// </summary>
        private IFrequencyParameter _TunedFrequency;
        private IEnumParameter _RFPreselBandLock;

        //License handler to check the license status
        private ILogicalLicenseHandler _licenseHandler;



        #endregion

        #region Constructors
        /// <summary>
        /// Created for Panel creation as per caller request. Passes the Panel information for the Panel creation. Establishes 
        /// all the relationships with Softkeys. Establishes Enumparameter values for Softkeys.
        /// </summary>
        /// <param name="data">Dataset</param>
        public RfPreselBandLockPanelInfo(IDataDictionary data)
            : base(data)
        {

            ISystemDataService systemService = InstrumentServiceProvider.GetService<ISystemDataService>();
            // Each lookup uses "as", so a parameter that is absent or of another type leaves its
            // field null instead of throwing.
            if (systemService != null)
            {
                _RFPreselBandLock = systemService["RF Presel Band Lock"] as IEnumParameter;
                _FilterBandSelected = systemService["FilterBand"] as IEnumParameter;
                _ConductedBandLock = systemService["ConductedBand"] as IEnumParameter;
                _RadiatedBandLock = systemService["RadiatedBand"] as IEnumParameter;
                _ThroughBandLock = systemService["ThroughBand"] as IEnumParameter;
                _TunedFrequency = systemService["RF Presel TunedFrequency"] as IFrequencyParameter;
            }          
            

            // Initialize binds _FilterBandSelected to the one-of-N list, so the lookups above must
            // come first.
            Initialize();
            _licenseHandler = LicenseHandlerHelper.GetLicenseHandler();//Provides the service for checking license status
        }

        /// <summary>
        /// Initial instantiations for the Panel.
        /// Creates Softkeys, defines Softkey values,defines Enum ButtonData.
        ///</summary>
        private void Initialize()
        {

            Title = "Band Lock";
            Name = typeof(RfPreselBandLockPanelInfo).Name;
            HelpContext = 3687;

            // The still-null fields are passed so the factory call knows which softkey interface
            // to create; the returned instances replace them.
            _ConductedBandInfo = SoftKeyInfoFactory.CreateInstance(_ConductedBandInfo);
            _RadiatedBandInfo = SoftKeyInfoFactory.CreateInstance(_RadiatedBandInfo);
            _ThroughBandInfo = SoftKeyInfoFactory.CreateInstance(_ThroughBandInfo);
            _OffBandLockInfo = SoftKeyInfoFactory.CreateInstance(_OffBandLockInfo);

            // Conducted Softkey
            _ConductedBandInfo.ButtonStyle = BranchStyle.CheckBox;
            _ConductedBandInfo.Enabled = true;
            _ConductedBandInfo.HelpContext = 3687;
            _ConductedBandInfo.KeyState = SoftKeyStates.Normal;
            _ConductedBandInfo.LabelText1 = "Conducted";
            // This is only a starting text; ConductedBandLock_ValueChanged overwrites it with the
            // current conducted band once events are connected.
            _ConductedBandInfo.SupplementalText = "Band 0";
            _ConductedBandInfo.Name = "_ConductedBandInfo";
            _ConductedBandInfo.SelectedKeyState = false;
            _ConductedBandInfo.UserEnabled = false;
            // ButtonData marks this key's value within the one-of-N list, and
            // FilterBandSelected_ValueChanged switches on the same FilterBand values.
            _ConductedBandInfo.ButtonData = FilterBand.ConductedBand;
            _ConductedBandInfo.Position = 0;
            _ConductedBandInfo.BranchContext = new SoftPanelActivationInfo(typeof(ConductedBandSelectionPanelInfo));

            // Radiated Softkey
            _RadiatedBandInfo.ButtonStyle = BranchStyle.CheckBoxWithIndirectText;
            _RadiatedBandInfo.Enabled = true;
            _RadiatedBandInfo.HelpContext = 3688;
            _RadiatedBandInfo.KeyState = SoftKeyStates.Normal;
            _RadiatedBandInfo.LabelText1 = "Radiated";
            _RadiatedBandInfo.Name = "_RadiatedBandInfo";
            _RadiatedBandInfo.SelectedKeyState = false;
            _RadiatedBandInfo.UserEnabled = false;
            _RadiatedBandInfo.ButtonData = FilterBand.RadiatedBand;
            _RadiatedBandInfo.Position = 1;
            // Branches to the panel that shows the tuned frequency and the current radiated band.
            _RadiatedBandInfo.BranchContext = new SoftPanelActivationInfo(typeof(RadiatedTuningFreqPanelInfo));

            //Through Softkey
            _ThroughBandInfo.ButtonStyle = BranchStyle.CheckBoxWithIndirectText;
            _ThroughBandInfo.Enabled = true;
            _ThroughBandInfo.HelpContext = 3687;
            _ThroughBandInfo.KeyState = SoftKeyStates.Normal;
            _ThroughBandInfo.LabelText1 = "Through";
            _ThroughBandInfo.Name = "_ThroughBandInfo";
            _ThroughBandInfo.SelectedKeyState = false;
            _ThroughBandInfo.UserEnabled = false;
            _ThroughBandInfo.ButtonData = FilterBand.ThroughBand;
            _ThroughBandInfo.Position = 2;
            _ThroughBandInfo.BranchContext = new SoftPanelActivationInfo(typeof(ThroughBandSelectionPanelInfo));

            //Off Softkey
            _OffBandLockInfo.HelpContext = 3687;
            _OffBandLockInfo.Name = "_OffBandLockInfo";
            _OffBandLockInfo.ButtonStyle = ImmediateActionStyle.Default;
            _OffBandLockInfo.KeyState = SoftKeyStates.Normal;
            _OffBandLockInfo.LabelText1 = "Off";
            // Off has no branch; its TunedUnlock value makes FilterBandSelected_ValueChanged write
            // the default band lock.
            _OffBandLockInfo.ButtonData = FilterBand.TunedUnlock;

            Add(_ConductedBandInfo);
            Add(_RadiatedBandInfo);
            Add(_ThroughBandInfo);
            Add(_OffBandLockInfo);

            //Binds all the softkeyinfo with the parameter _FilterBandSelected
            OneOfNInfoList oneOfNInfoList = new OneOfNInfoList(new IOneOfNSelectionInfo[] { _ConductedBandInfo, _RadiatedBandInfo, _ThroughBandInfo, _OffBandLockInfo });
            // All four keys are grouped under one parameter, so selecting a key corresponds to the
            // FilterBand value held in its ButtonData.
            oneOfNInfoList.BindParameter = _FilterBandSelected;
            OneOfNInfoListCollection.Add(oneOfNInfoList);

        }
        #endregion

        #region EventHandling

        private void ConductedBandLock_ValueChanged(object sender, EventArgs arg)
        {
            // The label update is posted to ParentControl's thread rather than run on the thread
            // that raised the parameter event.
            ControlsHelper.SafeBeginInvoke(ParentControl,
                delegate
                {
                    if (_ConductedBandLock != null)
                    {
                        string supplemental = "";
                      
                        // Splitting the enum name on runs of non-digits leaves an empty first
                        // element when the name starts with a non-digit, so element 1 is the first
                        // digit group; for a name "AB7", this gives "", "7" and the text "Band 7".
                        supplemental = "Band " + Regex.Split(_ConductedBandLock.Value.ToString(),@"\D+")[1];

                        _ConductedBandInfo.SupplementalText = supplemental;
                    }

                });
        }
        private void RadiatedParams_ValueChanged(object sender, EventArgs e)
        {
            ControlsHelper.SafeBeginInvoke(ParentControl,
                delegate
                {
                    // Both parameters feed the text, so the handler does nothing until both were
                    // found.
                    if (_RadiatedBandLock != null && _TunedFrequency != null)
                    {
                        string indirect = "";

                        // Unlocked has no tuned frequency to show, so "--" takes its place.
                        if (((RFPreselBandLock)_RadiatedBandLock.Value) == RFPreselBandLock.Unlocked)
                        {
                            indirect = "[B"+Regex.Split(_RadiatedBandLock.Value.ToString(), @"\D+")[1] + ", -- ]";
                        }
                        else
                        {
                            // The band number is the offset from BAND_P18; a value two members
                            // past BAND_P18 gives "[B2, " followed by the formatted frequency and
                            // "]".
                            indirect = "[B" + ((int)(RFPreselBandLock)_RadiatedBandLock.Value - (int)RFPreselBandLock.BAND_P18) + ", " + _TunedFrequency.FormattedValue + "]";
                        }

                        _RadiatedBandInfo.IndirectText = indirect;
                    }

                });
        }
        private void ThroughBandLock_ValueChanged(object sender, EventArgs e)
        {
            ControlsHelper.SafeBeginInvoke(ParentControl,
                delegate
                {
                    if (_ThroughBandLock != null)
                    {
                        string indirect = "";

                        // Same digit extraction as the conducted handler, but written to the
                        // indirect text.
                        indirect = "Band " + Regex.Split(_ThroughBandLock.Value.ToString(), @"\D+")[1];

                        _ThroughBandInfo.IndirectText = indirect;
                    }

                });
        }

        private void FilterBandSelected_ValueChanged(object sender, EventArgs e)
        {
            // Unlike the other handlers this one is not posted to ParentControl; it runs on the
            // thread that raised the change.
            switch ((FilterBand)_FilterBandSelected.Value)
            {
                case FilterBand.ConductedBand:
                    _ConductedBandInfo.KeyState = SoftKeyStates.Default;
                    // Locks the preselector to whatever band is currently chosen in the conducted
                    // band parameter.
                    UpdateRFPreselBandLockValue((RFPreselBandLock)(_ConductedBandLock.Value));                  
                    break;

                case FilterBand.RadiatedBand:
                    _RadiatedBandInfo.KeyState = SoftKeyStates.Default;
                    UpdateRFPreselBandLockValue((RFPreselBandLock)(_RadiatedBandLock.Value));    
                    break;

                case FilterBand.ThroughBand:
                    _ThroughBandInfo.KeyState = SoftKeyStates.Default;
                    UpdateRFPreselBandLockValue((RFPreselBandLock)(_ThroughBandLock.Value));    
                    break;

                case FilterBand.TunedUnlock:
                    _OffBandLockInfo.KeyState = SoftKeyStates.Default;
                    // Off writes the zero-valued RFPreselBandLock member instead of any band
                    // parameter's value.
                    UpdateRFPreselBandLockValue(default(RFPreselBandLock));  
                    break;
            }
        }

        private void UpdateRFPreselBandLockValue(RFPreselBandLock bandlock)
        {
                // This is the single place that writes the shared band lock parameter; all four
                // cases above go through it.
                _RFPreselBandLock.Value = bandlock;
        }
            
        #endregion


        #region Member functions

        /// <summary>
        /// Used to add the eventhandlers for the current Panel.
        /// </summary>
        protected override void ConnectEvents()
        {
            // Subscribing happens on each connect, so DisconnectEvents must remove the same
            // handlers to avoid adding them twice.
            base.ConnectEvents();    
            //adds the Eventhandlers for the Enum values            
            _ConductedBandLock.ValueChanged += ConductedBandLock_ValueChanged;
            // The radiated text depends on both the band and the frequency, so both parameters
            // share one handler.
            _RadiatedBandLock.ValueChanged += RadiatedParams_ValueChanged;
            _TunedFrequency.ValueChanged += RadiatedParams_ValueChanged;
            _ThroughBandLock.ValueChanged += ThroughBandLock_ValueChanged;
            _FilterBandSelected.ValueChanged += FilterBandSelected_ValueChanged;

            // The handlers fire only on later changes, so each is run once here to bring the key
            // text and band lock in line with the current values.
            ConductedBandLock_ValueChanged(this, EventArgs.Empty);
            RadiatedParams_ValueChanged(this, EventArgs.Empty);
            ThroughBandLock_ValueChanged(this, EventArgs.Empty);
            // This runs last, so the band lock is set after the text handlers above have been
            // queued.
            FilterBandSelected_ValueChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// Used to remove the eventhandlers for the current Panel.
        /// </summary>
        protected override void DisconnectEvents()
        {
            // This mirrors ConnectEvents, so each subscription made there is removed here with the
            // same handler.
            base.DisconnectEvents();
            //removes the Eventhandlers for the Enum values
            _ConductedBandLock.ValueChanged -= ConductedBandLock_ValueChanged;
            _RadiatedBandLock.ValueChanged -= RadiatedParams_ValueChanged;
            // _TunedFrequency has to be unhooked as well, since it shares
            // RadiatedParams_ValueChanged with the radiated band.
            _TunedFrequency.ValueChanged -= RadiatedParams_ValueChanged;
            _ThroughBandLock.ValueChanged -= ThroughBandLock_ValueChanged;
            _FilterBandSelected.ValueChanged -= FilterBandSelected_ValueChanged;
        }



        #endregion


    }
}
