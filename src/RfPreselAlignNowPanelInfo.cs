/*
 * Describes the Align Now softpanel with three immediate-action keys for the ranges 20 Hz to 30
 * MHz, 30 MHz to 3.6 GHz and 20 Hz to 3.6 GHz. Their Click events go to OnAlignConducted,
 * OnAlignRadiated and OnAlignFullBand. StartAlignment is the shared helper for running an
 * alignment. It wraps the alignment service, the softkey that started the run and an optional
 * follow-on action in a new SoftPanelAlignmentExecutor, then starts it with the requested
 * alignment.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Agilent.SA.Application;
using Agilent.SA.Application.DMMX;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Xsa.Presentation;


namespace Agilent.SA.IACUI
{
    #region RfPreselAlignNowPanelInfo

    /// <summary>
    /// The panel descriptor class for the RF Alignment Now panel
    /// </summary>
    internal partial class RfPreselAlignNowPanelInfo : SoftPanelInfo
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public RfPreselAlignNowPanelInfo(IDataDictionary data)
            : base(data)
        {
            // Initialize runs before the alignment service is stored; the keys only need their
            // handlers wired at this point, and StartAlignment reads the service from the field
            // when it runs.
            Initialize();
            _alignmentService = InstrumentServiceProvider.GetService<IAlignmentService>();
        }

        /// <summary>
        /// Initialize all the members of this descriptor
        /// </summary>
        private void Initialize()
        {
            Title = "Align Now";
            Name = typeof(RfPreselAlignNowPanelInfo).Name;
            HelpContext = 3695;

            #region Align Conducted
            _alignConducted = SoftKeyInfoFactory.CreateInstance(_alignConducted);
            // Each key gets its own help context, separate from the panel's own context set above.
            _alignConducted.HelpContext = 3673;
            _alignConducted.Name = "_alignConducted";
            _alignConducted.ButtonStyle = ImmediateActionStyle.Normal;
            _alignConducted.KeyState = SoftKeyStates.NoState;
            _alignConducted.LabelText1 = "20Hz to 30 MHz";
            _alignConducted.Click += OnAlignConducted;
            Add(_alignConducted);
            #endregion Align Conducted

            #region Align Radiated
            _alignRadiated = SoftKeyInfoFactory.CreateInstance(_alignRadiated);
            _alignRadiated.HelpContext = 3674;
            _alignRadiated.Name = "_alignRadiated";
            // MultiLine style matches the two-line label set below, while the other two keys use
            // Normal with a single label.
            _alignRadiated.ButtonStyle = ImmediateActionStyle.MultiLine;
            _alignRadiated.KeyState = SoftKeyStates.NoState;
            _alignRadiated.LabelText1 = "30 MHz to";
            _alignRadiated.LabelText2 = "3.6 GHz";
            _alignRadiated.Click += OnAlignRadiated;
            Add(_alignRadiated);
            #endregion Align Radiated

            #region Align Full Band
            _alignFullBand = SoftKeyInfoFactory.CreateInstance(_alignFullBand);
            _alignFullBand.HelpContext = 3675;
            _alignFullBand.Name = "_alignFullBand";
            _alignFullBand.ButtonStyle = ImmediateActionStyle.Normal;
            _alignFullBand.KeyState = SoftKeyStates.NoState;
            _alignFullBand.LabelText1 = "20 Hz to 3.6 GHz";
            _alignFullBand.Click += OnAlignFullBand;
            Add(_alignFullBand);
            #endregion Align Full Band
        }

        #endregion //Constructors

        #region Softkey Members

        #region Event Handlers

        /// <summary>
        /// Runs an alignment for the given softkey
        /// </summary>
        /// <param name="alignmentMethod">Alignment to run</param>
        /// <param name="button">Softkey that started the alignment</param>
        /// <param name="followonAction">Action run after the alignment</param>
        private void StartAlignment(AlignmentAction alignmentMethod, SoftKeyBase button,
            Action followonAction = null)
        {
            // A new executor is made for each call, so each alignment run carries its own button
            // and follow-on action. The service passed is whatever the field holds at that moment.
            SoftPanelAlignmentExecutor alignmentExecutor = new SoftPanelAlignmentExecutor(
                _alignmentService,
                button,
                followonAction);

            // The alignment to run is given here rather than to the constructor; the second
            // argument is passed as null.
            alignmentExecutor.Start(alignmentMethod, null);
        }

        #endregion //Event Handlers

        #endregion //Softkey Members

        #region Private Members

        #region Application objects
        /// <summary>
        /// Set in the constructor after Initialize; StartAlignment hands it to every executor it
        /// creates.
        /// </summary>
        IAlignmentService _alignmentService;
        #endregion

        #region Softkeys
        /// <summary>
        /// _alignConducted
        /// </summary>
        private IImmediateActionSoftKeyInfo _alignConducted;
        /// <summary>
        /// _alignRadiated
        /// </summary>
        private IImmediateActionSoftKeyInfo _alignRadiated;
        /// <summary>
        /// _alignFullBand
        /// </summary>
        private IImmediateActionSoftKeyInfo _alignFullBand;
        #endregion

        #endregion //Private Members
    }
    #endregion RfPreselAlignNowPanelInfo
}
