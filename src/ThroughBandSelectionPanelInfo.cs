/*
 * Builds the Through soft panel, made of four band keys labelled Band 0 to Band 3. Their
 * ButtonData values are RFPreselBandLock labels and their positions run from 0 to 3. The
 * constructor looks up the ThroughBand and RF Presel Band Lock enum parameters from the system
 * data service, when that service is available. Initialize then creates the keys and groups them
 * into one one-of-N list bound to the ThroughBand parameter. Every key uses the same click
 * handler, which copies the ThroughBand value into the RF Presel Band Lock parameter and then
 * calls Previous().
 */
using System;
using Agilent.SA.Application;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;

namespace Agilent.SA.IACUI
{
    public class ThroughBandSelectionPanelInfo : SoftPanelInfo
    {
        IOneOfNSelectionSoftKeyInfo _ThroughBandSelection1Info = null;
        IOneOfNSelectionSoftKeyInfo _ThroughBandSelection2Info = null;
        IOneOfNSelectionSoftKeyInfo _ThroughBandSelection3Info = null;
        IOneOfNSelectionSoftKeyInfo _ThroughBandSelection4Info = null;
        /// <summary>
        /// _ThroughBandLock is the parameter the radio list binds to; _RFPreselBandLock is written
        /// only in OnBandSelectionClick, where it receives a copy of the former.
        /// </summary>
        IEnumParameter _ThroughBandLock = null;
        IEnumParameter _RFPreselBandLock = null;

        public ThroughBandSelectionPanelInfo(IDataDictionary data)
            : base(data)
        {
            // If the service is not returned, both parameters keep their null initial values, and
            // Initialize still runs and binds the list to _ThroughBandLock as it stands.
            ISystemDataService systemDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (systemDataService != null)
            {
                _ThroughBandLock = systemDataService["ThroughBand"] as IEnumParameter;
                _RFPreselBandLock = systemDataService["RF Presel Band Lock"] as IEnumParameter;
            }
            // Runs after the lookups because Initialize assigns _ThroughBandLock to the radio
            // list's BindParameter.
            Initialize();
        }

        void Initialize()
        {
            this.Title = "Through";

            this.Name = typeof(ThroughBandSelectionPanelInfo).Name;
            this.HelpContext = -1;

            // Each call is passed its still-null field and the result replaces it; all four must
            // exist before the configuration below and before the OneOfNInfoList is built.
            _ThroughBandSelection1Info = SoftKeyInfoFactory.CreateInstance(_ThroughBandSelection1Info);
            _ThroughBandSelection2Info = SoftKeyInfoFactory.CreateInstance(_ThroughBandSelection2Info);
            _ThroughBandSelection3Info = SoftKeyInfoFactory.CreateInstance(_ThroughBandSelection3Info);
            _ThroughBandSelection4Info = SoftKeyInfoFactory.CreateInstance(_ThroughBandSelection4Info);

            _ThroughBandSelection1Info.ButtonStyle = AppCommon.ImmediateActionStyle.KeyNoFunction;
            _ThroughBandSelection1Info.Enabled = true;
            _ThroughBandSelection1Info.HelpContext = -1;
            _ThroughBandSelection1Info.KeyState = AppCommon.SoftKeyStates.Normal;
            _ThroughBandSelection1Info.LabelText1 = "Band 0";
            _ThroughBandSelection1Info.SupplementalText = "20Hz - 2MHz";
            _ThroughBandSelection1Info.Name = "_ThroughBandSelection1Info";
            _ThroughBandSelection1Info.ButtonData = Types.RFPreselBandLock.LabelBand0;
            // Every key starts with Enabled true, SelectedKeyState false and UserEnabled false;
            // the four blocks differ only in label, range text, name, ButtonData and Position.
            _ThroughBandSelection1Info.SelectedKeyState = false;
            _ThroughBandSelection1Info.UserEnabled = false;
            // Position matches the band number in the label and the ButtonData, so Band 0 sits at
            // position 0 and Band 3 at position 3.
            _ThroughBandSelection1Info.Position = 0;
            this.Add(_ThroughBandSelection1Info);

            _ThroughBandSelection1Info.Click += new EventHandler(OnBandSelectionClick);

            _ThroughBandSelection2Info.ButtonStyle = AppCommon.ImmediateActionStyle.KeyNoFunction;
            _ThroughBandSelection2Info.Enabled = true;
            _ThroughBandSelection2Info.HelpContext = -1;
            _ThroughBandSelection2Info.KeyState = AppCommon.SoftKeyStates.Normal;
            _ThroughBandSelection2Info.LabelText1 = "Band 1";
            _ThroughBandSelection2Info.SupplementalText = "2MHz - 30MHz";
            _ThroughBandSelection2Info.Name = "_ThroughBandSelection2Info";
            _ThroughBandSelection2Info.ButtonData = Types.RFPreselBandLock.LabelBand1;
            _ThroughBandSelection2Info.SelectedKeyState = false;
            _ThroughBandSelection2Info.UserEnabled = false;
            _ThroughBandSelection2Info.Position = 1;
            this.Add(_ThroughBandSelection2Info);
            _ThroughBandSelection2Info.Click += new EventHandler(OnBandSelectionClick);

            _ThroughBandSelection3Info.ButtonStyle = AppCommon.ImmediateActionStyle.KeyNoFunction;
            _ThroughBandSelection3Info.Enabled = true;
            _ThroughBandSelection3Info.HelpContext = -1;
            _ThroughBandSelection3Info.KeyState = AppCommon.SoftKeyStates.Normal;
            _ThroughBandSelection3Info.LabelText1 = "Band 2";
            _ThroughBandSelection3Info.SupplementalText = "30MHz - 3.6GHz";
            _ThroughBandSelection3Info.Name = "_ThroughBandSelection3Info";
            _ThroughBandSelection3Info.ButtonData = Types.RFPreselBandLock.LabelBand2;
            _ThroughBandSelection3Info.SelectedKeyState = false;
            _ThroughBandSelection3Info.UserEnabled = false;
            _ThroughBandSelection3Info.Position = 2;
            this.Add(_ThroughBandSelection3Info);
            _ThroughBandSelection3Info.Click += new EventHandler(OnBandSelectionClick);

            _ThroughBandSelection4Info.ButtonStyle = AppCommon.ImmediateActionStyle.KeyNoFunction;
            _ThroughBandSelection4Info.Enabled = true;
            _ThroughBandSelection4Info.HelpContext = -1;
            _ThroughBandSelection4Info.KeyState = AppCommon.SoftKeyStates.Normal;
            _ThroughBandSelection4Info.LabelText1 = "Band 3";
            // This range covers those of the first three bands together: 20Hz - 2MHz, 2MHz - 30MHz
            // and 30MHz - 3.6GHz join to give 20Hz - 3.6GHz.
            _ThroughBandSelection4Info.SupplementalText = "20Hz - 3.6GHz";
            _ThroughBandSelection4Info.Name = "_ThroughBandSelection4Info";
            _ThroughBandSelection4Info.ButtonData = Types.RFPreselBandLock.LabelBand3;
            _ThroughBandSelection4Info.SelectedKeyState = false;
            _ThroughBandSelection4Info.UserEnabled = false;
            _ThroughBandSelection4Info.Position = 3;
            this.Add(_ThroughBandSelection4Info);
            _ThroughBandSelection4Info.Click += new EventHandler(OnBandSelectionClick);

            // create a new instance of the One of N InfoList
            OneOfNInfoList throughBandRadioInfoList = new OneOfNInfoList(_ThroughBandSelection1Info, _ThroughBandSelection2Info, _ThroughBandSelection3Info, _ThroughBandSelection4Info);

            // this is how we define the state of the button - here it is small Radio button
            throughBandRadioInfoList.BindParameter = _ThroughBandLock;
            // The list holds the keys in Position order 0 to 3.
            OneOfNInfoListCollection.Add(throughBandRadioInfoList);
        }

        /// <summary>
        /// Shared by all four keys, and the sender is not inspected, so the value copied is
        /// whatever _ThroughBandLock holds when the handler runs. For example, if it holds
        /// LabelBand2, RF Presel Band Lock is set to LabelBand2 before Previous() is called.
        /// </summary>
        private void OnBandSelectionClick(object sender, EventArgs e)
        {
            _RFPreselBandLock.Value = _ThroughBandLock.Value;
            Previous();
        }
    }
}
