/*
 * Builds a soft-key panel of seven keys that start an RF preselector characterization: one key for
 * all bands and one for each of six bands. Every key carries the same confirmation message box
 * settings. Each key's Click handler queues a thread-pool work item with that key's
 * FiltersTunedBand value. The work item takes the alignment service's StateLock, writes the band
 * into the "Rf Presel Tuning Band" parameter, then calls the "Filter Characterize" delegate read
 * from the data dictionary, so runs never overlap. The constructor also subscribes a handler to
 * AlignmentActivityCompleted, and that handler only removes itself.
 */
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Instrument.Shared.Utils;
using Agilent.SA.Types;
using Keysight.SA.Data;
using System;
using System.Text;
using System.Windows.Forms;

namespace Agilent.SA.IACUI
{
    class RfPreselCharacterizePanelInfo : SoftPanelInfo
    {
        /// <summary>
        /// Seven keys, one for all bands and six for bands 0 to 5. Each is created in Initialize
        /// and wired to its own Click handler.
        /// </summary>
        IAlertImmediateActionSoftKeyInfo _CharacterizeAllBands;
        IAlertImmediateActionSoftKeyInfo _CharacterizeBand0;
        IAlertImmediateActionSoftKeyInfo _CharacterizeBand1;
        IAlertImmediateActionSoftKeyInfo _CharacterizeBand2;
        IAlertImmediateActionSoftKeyInfo _CharacterizeBand3;
        IAlertImmediateActionSoftKeyInfo _CharacterizeBand4;
        IAlertImmediateActionSoftKeyInfo _CharacterizeBand5;
        /// <summary>
        /// Filled once in Initialize before any key reads it, and every key gets the same text
        /// through ToString. Text appended after the keys are set up would not reach them.
        /// </summary>
        StringBuilder _msgBoxCharRFPreselText = new StringBuilder();
        /// <summary>
        /// Taken from the instrument service provider in the constructor. Its StateLock serializes
        /// characterizations, and its AlignmentActivityCompleted event is watched at most once.
        /// </summary>
        IAlignmentService _alignmentService;
        private const string _msgboxCharRFPreselTitle = "Characterize RF Preselector";

        /// <summary>
        /// Written only inside CallImmediateActionDelegate, while StateLock is held.
        /// </summary>
        IEnumParameter m_filterTuneType;
        /// <summary>
        /// Kept so each run reads the current "Filter Characterize" entry at call time.
        /// </summary>
        IDataDictionary m_data;

        #region Constructor

        public RfPreselCharacterizePanelInfo(IDataDictionary data)
            : base(data)
        {
            // Initialize builds only the keys and the message text. It does not touch m_data,
            // m_filterTuneType or the alignment service, so it can run before they are set.
            Initialize();
            m_data = data;
            // The cast gives null if the entry is missing or of another type. Every queued
            // characterization then fails with a null reference when it sets Value.
            m_filterTuneType = m_data["Rf Presel Tuning Band"] as IEnumParameter;
            // Every queued run locks on the StateLock of the service obtained here.
            _alignmentService = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<IAlignmentService>();
            // The handler unsubscribes itself on the first completed alignment activity, so it
            // runs at most once for this panel and does nothing else.
            _alignmentService.AlignmentActivityCompleted += OnAlignAllNowReturned;
        }

        void OnAlignAllNowReturned(object sender, EventArgs e)
        {
            // Removing a handler from inside its own invocation is allowed, and later raises of
            // the event no longer reach this panel.
            _alignmentService.AlignmentActivityCompleted -= OnAlignAllNowReturned;
        }

        private void Initialize()
        {
            Title = "Characterize";
            Name = typeof(RfPreselCharacterizePanelInfo).Name;
            // Help context for the panel as a whole; every key below uses -1 instead.
            HelpContext = 3690;

            // The message is built before any key is configured, so each MsgBoxMessage assignment
            // below sees the complete string.
            _msgBoxCharRFPreselText.Append("This action will take several minutes to perform and\n");
            _msgBoxCharRFPreselText.Append("there is no way to abort this action once started.\n\n");
            _msgBoxCharRFPreselText.Append("Please do not Power Cycle the instrument while this action  \n");
            _msgBoxCharRFPreselText.Append("is in progress or else system could get corrupted.\n");
            _msgBoxCharRFPreselText.Append("Are you sure you want to do this?\n\n");
            _msgBoxCharRFPreselText.Append("Press Enter to proceed, or ESC to Cancel\n");

            // Each field is still null here and is replaced by the instance CreateInstance
            // returns.
            _CharacterizeAllBands = SoftKeyInfoFactory.CreateInstance(_CharacterizeAllBands);
            _CharacterizeBand0 = SoftKeyInfoFactory.CreateInstance(_CharacterizeBand0);
            _CharacterizeBand1 = SoftKeyInfoFactory.CreateInstance(_CharacterizeBand1);
            _CharacterizeBand2 = SoftKeyInfoFactory.CreateInstance(_CharacterizeBand2);
            _CharacterizeBand3 = SoftKeyInfoFactory.CreateInstance(_CharacterizeBand3);
            _CharacterizeBand4 = SoftKeyInfoFactory.CreateInstance(_CharacterizeBand4);
            _CharacterizeBand5 = SoftKeyInfoFactory.CreateInstance(_CharacterizeBand5);

            // The all-bands key uses a plain push-button style with no supplemental text, unlike
            // the band keys below.
            _CharacterizeAllBands.ButtonStyle = ImmediateActionStyle.PushButtonKeyObserver;
            _CharacterizeAllBands.Enabled = true;
            _CharacterizeAllBands.HelpContext = -1;
            _CharacterizeAllBands.KeyState = SoftKeyStates.Visible;
            _CharacterizeAllBands.LabelText1 = "All Bands";
            _CharacterizeAllBands.Name = "_CharacterizeAllBands";
            _CharacterizeAllBands.SelectedKeyState = false;
            _CharacterizeAllBands.UserEnabled = false;
            // Positions 0 to 6 put All Bands first and the six bands after it in ascending order.
            _CharacterizeAllBands.Position = 0;
            // Caption, message, exclamation icon and OK/Cancel buttons make up this key's
            // confirmation box. The same four settings repeat on every band key.
            _CharacterizeAllBands.MsgBoxCaption = _msgboxCharRFPreselTitle;
            _CharacterizeAllBands.MsgBoxMessage = _msgBoxCharRFPreselText.ToString();
            _CharacterizeAllBands.MsgBoxIcon = MessageBoxIcon.Exclamation;
            _CharacterizeAllBands.MsgBoxButtons = MessageBoxButtons.OKCancel;
            // Click only queues work and returns, so the UI thread is not held for the
            // characterization.
            _CharacterizeAllBands.Click += OnCharacterizeAllFilters;

            // Band keys show their frequency range as supplemental text beside the label.
            _CharacterizeBand0.ButtonStyle = ImmediateActionStyle.TitlePushButtonDataText;
            _CharacterizeBand0.Enabled = true;
            _CharacterizeBand0.HelpContext = -1;
            _CharacterizeBand0.KeyState = SoftKeyStates.Visible;
            _CharacterizeBand0.LabelText1 = "Band 0";
            _CharacterizeBand0.SupplementalText = "30MHz - 70MHz";
            _CharacterizeBand0.Name = "_CharacterizeBand0";
            _CharacterizeBand0.SelectedKeyState = false;
            _CharacterizeBand0.UserEnabled = false;
            _CharacterizeBand0.Position = 1;
            _CharacterizeBand0.MsgBoxCaption = _msgboxCharRFPreselTitle;
            _CharacterizeBand0.MsgBoxMessage = _msgBoxCharRFPreselText.ToString();
            _CharacterizeBand0.MsgBoxIcon = MessageBoxIcon.Exclamation;
            _CharacterizeBand0.MsgBoxButtons = MessageBoxButtons.OKCancel;
            _CharacterizeBand0.Click += OnCharacterizeFilter0;

            _CharacterizeBand1.ButtonStyle = ImmediateActionStyle.TitlePushButtonDataText;
            _CharacterizeBand1.Enabled = true;
            _CharacterizeBand1.HelpContext = -1;
            _CharacterizeBand1.KeyState = SoftKeyStates.Visible;
            _CharacterizeBand1.LabelText1 = "Band 1";
            _CharacterizeBand1.SupplementalText = "70MHz - 150MHz";
            _CharacterizeBand1.Name = "_CharacterizeBand1";
            _CharacterizeBand1.SelectedKeyState = false;
            _CharacterizeBand1.UserEnabled = false;
            _CharacterizeBand1.Position = 2;
            _CharacterizeBand1.MsgBoxCaption = _msgboxCharRFPreselTitle;
            _CharacterizeBand1.MsgBoxMessage = _msgBoxCharRFPreselText.ToString();
            _CharacterizeBand1.MsgBoxIcon = MessageBoxIcon.Exclamation;
            _CharacterizeBand1.MsgBoxButtons = MessageBoxButtons.OKCancel;
            _CharacterizeBand1.Click += OnCharacterizeFilter1;

            _CharacterizeBand2.ButtonStyle = ImmediateActionStyle.TitlePushButtonDataText;
            _CharacterizeBand2.Enabled = true;
            _CharacterizeBand2.HelpContext = -1;
            _CharacterizeBand2.KeyState = SoftKeyStates.Visible;
            _CharacterizeBand2.LabelText1 = "Band 2";
            _CharacterizeBand2.SupplementalText = "150MHz - 300MHz";
            _CharacterizeBand2.Name = "_CharacterizeBand2";
            _CharacterizeBand2.SelectedKeyState = false;
            _CharacterizeBand2.UserEnabled = false;
            _CharacterizeBand2.Position = 3;
            _CharacterizeBand2.MsgBoxCaption = _msgboxCharRFPreselTitle;
            _CharacterizeBand2.MsgBoxMessage = _msgBoxCharRFPreselText.ToString();
            _CharacterizeBand2.MsgBoxIcon = MessageBoxIcon.Exclamation;
            _CharacterizeBand2.MsgBoxButtons = MessageBoxButtons.OKCancel;
            _CharacterizeBand2.Click += OnCharacterizeFilter2;

            _CharacterizeBand3.ButtonStyle = ImmediateActionStyle.TitlePushButtonDataText;
            _CharacterizeBand3.Enabled = true;
            _CharacterizeBand3.HelpContext = -1;
            _CharacterizeBand3.KeyState = SoftKeyStates.Visible;
            _CharacterizeBand3.LabelText1 = "Band 3";
            _CharacterizeBand3.SupplementalText = "300MHz - 600MHz";
            _CharacterizeBand3.Name = "_CharacterizeBand3";
            _CharacterizeBand3.SelectedKeyState = false;
            _CharacterizeBand3.UserEnabled = false;
            _CharacterizeBand3.Position = 4;
            _CharacterizeBand3.MsgBoxCaption = _msgboxCharRFPreselTitle;
            _CharacterizeBand3.MsgBoxMessage = _msgBoxCharRFPreselText.ToString();
            _CharacterizeBand3.MsgBoxIcon = MessageBoxIcon.Exclamation;
            _CharacterizeBand3.MsgBoxButtons = MessageBoxButtons.OKCancel;
            _CharacterizeBand3.Click += OnCharacterizeFilter3;

            _CharacterizeBand4.ButtonStyle = ImmediateActionStyle.TitlePushButtonDataText;
            _CharacterizeBand4.Enabled = true;
            _CharacterizeBand4.HelpContext = -1;
            _CharacterizeBand4.KeyState = SoftKeyStates.Visible;
            _CharacterizeBand4.LabelText1 = "Band 4";
            _CharacterizeBand4.SupplementalText = "600MHz - 1GHz";
            _CharacterizeBand4.Name = "_CharacterizeBand4";
            _CharacterizeBand4.SelectedKeyState = false;
            _CharacterizeBand4.UserEnabled = false;
            _CharacterizeBand4.Position = 5;
            _CharacterizeBand4.MsgBoxCaption = _msgboxCharRFPreselTitle;
            _CharacterizeBand4.MsgBoxMessage = _msgBoxCharRFPreselText.ToString();
            _CharacterizeBand4.MsgBoxIcon = MessageBoxIcon.Exclamation;
            _CharacterizeBand4.MsgBoxButtons = MessageBoxButtons.OKCancel;
            _CharacterizeBand4.Click += OnCharacterizeFilter4;

            _CharacterizeBand5.ButtonStyle = ImmediateActionStyle.TitlePushButtonDataText;
            _CharacterizeBand5.Enabled = true;
            _CharacterizeBand5.HelpContext = -1;
            _CharacterizeBand5.KeyState = SoftKeyStates.Visible;
            _CharacterizeBand5.LabelText1 = "Band 5";
            _CharacterizeBand5.SupplementalText = "1GHz - 2GHz";
            _CharacterizeBand5.Name = "_CharacterizeBand5";
            _CharacterizeBand5.SelectedKeyState = false;
            _CharacterizeBand5.UserEnabled = false;
            _CharacterizeBand5.Position = 6;
            _CharacterizeBand5.MsgBoxCaption = _msgboxCharRFPreselTitle;
            _CharacterizeBand5.MsgBoxMessage = _msgBoxCharRFPreselText.ToString();
            _CharacterizeBand5.MsgBoxIcon = MessageBoxIcon.Exclamation;
            _CharacterizeBand5.MsgBoxButtons = MessageBoxButtons.OKCancel;
            _CharacterizeBand5.Click += OnCharacterizeFilter5;

            // Keys are added in the same order as their Position values.
            Add(_CharacterizeAllBands);
            Add(_CharacterizeBand0);
            Add(_CharacterizeBand1);
            Add(_CharacterizeBand2);
            Add(_CharacterizeBand3);
            Add(_CharacterizeBand4);
            Add(_CharacterizeBand5);
        }

        /// <summary>
        /// Runs on a thread-pool thread. tunedBand is the band that the pressed key queued.
        /// </summary>
        private void CallImmediateActionDelegate(object tunedBand)
        {
            // Holding StateLock for the whole call keeps queued runs one after another and also
            // excludes any other code that locks the same object. Which queued run gets the lock
            // first is up to the thread pool.
            lock (_alignmentService.StateLock)
            {
                // The delegate is read from the dictionary on every run rather than cached. The
                // explicit cast throws if the entry has another type, and a null entry fails at
                // the call below.
                HppCclUtil.Delegate selectedFilter = (HppCclUtil.Delegate)this.m_data["Filter Characterize"];
                // The delegate itself picks up the band to work on, from the "Rf Presel Tuning
                // Band" parameter, set here under the lock so a later key cannot change it mid-run.
                m_filterTuneType.Value = tunedBand;
                // The delegate runs synchronously inside the lock, so the lock is held for the
                // whole characterization. The confirmation text warns that this takes several
                // minutes and cannot be aborted.
                selectedFilter();
            }
        }
        #endregion

        #region Delegates to handle Filter Character Buttons.

        /// <summary>
        /// Each key queues its own band, so two quick clicks characterize both bands in turn.
        /// </summary>
        private void OnCharacterizeAllFilters(object sender, EventArgs e)
        {
            // The enum value is boxed as the work item's state and arrives as tunedBand; this
            // handler returns right after queuing.
            System.Threading.ThreadPool.QueueUserWorkItem(CallImmediateActionDelegate, FiltersTunedBand.AllFilters);
        }

        private void OnCharacterizeFilter0(object sender, EventArgs e)
        {
            // Same pattern as above, differing only in the band value; Filter0 matches the Band 0
            // key, 30MHz - 70MHz.
            System.Threading.ThreadPool.QueueUserWorkItem(CallImmediateActionDelegate, FiltersTunedBand.Filter0);
        }

        private void OnCharacterizeFilter1(object sender, EventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(CallImmediateActionDelegate, FiltersTunedBand.Filter1);
        }

        private void OnCharacterizeFilter2(object sender, EventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(CallImmediateActionDelegate, FiltersTunedBand.Filter2);
        }

        private void OnCharacterizeFilter3(object sender, EventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(CallImmediateActionDelegate, FiltersTunedBand.Filter3);
        }

        private void OnCharacterizeFilter4(object sender, EventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(CallImmediateActionDelegate, FiltersTunedBand.Filter4);
        }

        private void OnCharacterizeFilter5(object sender, EventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(CallImmediateActionDelegate, FiltersTunedBand.Filter5);
        }
        #endregion
    }
}
