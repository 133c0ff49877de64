// Stand-in for the presentation library's alignment helpers (Xsa.Presentation): they run the instrument's
// alignments through IAlignmentService and show on the pressed key that an alignment runs.
using System;
using System.Threading;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;

namespace Xsa.Presentation
{
    public delegate void AlignmentAction();

    public interface ICharacterizeClock
    {
        void ShowDialog();
    }

    public interface IMpaAlign
    {
        bool ShowDialog();
        void SetMpaPreampFeature(bool visible);
    }

    /// <summary>
    /// Runs one alignment off the UI thread: the key shows Running until it ends, then the follow-on
    /// action runs.
    /// </summary>
    public class SoftPanelAlignmentExecutor
    {
        private readonly IAlignmentService _service;
        private readonly SoftKeyBase _button;
        private readonly Action _followon;

        public SoftPanelAlignmentExecutor(IAlignmentService service, SoftKeyBase button, Action followon)
        {
            _service = service;
            _button = button;
            _followon = followon;
        }

        /// <summary>Raised on the worker thread when the alignment and its follow-on are done.</summary>
        public static event EventHandler Finished;

        public void Start(AlignmentAction action, object context)
        {
            SoftKey key = _button as SoftKey;
            SoftKeyStates before = key != null ? key.KeyState : SoftKeyStates.Normal;
            if (key != null)
            {
                key.KeyState = SoftKeyStates.Running;
            }
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    if (_service != null)
                    {
                        lock (_service.StateLock)
                        {
                            action();
                        }
                    }
                    else
                    {
                        action();
                    }
                }
                finally
                {
                    if (key != null)
                    {
                        key.KeyState = before;
                    }
                    _followon?.Invoke();
                    Finished?.Invoke(this, EventArgs.Empty);
                }
            });
        }
    }

    /// <summary>The alignment keys that several panels share: texts, visibility and the alignments themselves.</summary>
    public class AlignmentHelper
    {
        private readonly ICharacterizeClock _clock;
        private readonly IMpaAlign _mpa;

        public AlignmentHelper(ICharacterizeClock clock, IMpaAlign mpa)
        {
            _clock = clock;
            _mpa = mpa;
        }

        private static IAlignmentService Service
        {
            get { return InstrumentServiceProvider.GetService<IAlignmentService>(); }
        }

        private static void Run(Action<IAlignmentService> alignment)
        {
            IAlignmentService s = Service;
            if (s != null)
            {
                alignment(s);
            }
        }

        public string CharPreselTitle() { return "Characterize Preselector"; }
        public string CharPreselMessage() { return "Characterizing the preselector takes several minutes. Disconnect all inputs before continuing."; }
        public string CharNFloorTitle() { return "Characterize Noise Floor"; }
        public string CharNFloorMessage() { return "Characterizing the noise floor takes several minutes. Disconnect all inputs before continuing."; }

        public bool ShowCharacterizeMPAdapterPreampAlignment()
        {
            return IoUtils.SystemPlatformDatabase.SafeGet("CharacterizeMPAAvailable", false);
        }

        public bool ShowCharacterizeClock()
        {
            return IoUtils.SystemPlatformDatabase.SafeGet("CharacterizeRefClockAvailable", false);
        }

        public void CharacterizePreselector() { Run(s => s.CharacterizePreselector()); }
        public void CharacterizeNoiseFloor() { Run(s => s.CharacterizeNoiseFloor()); }
        public void OnTDS() { Run(s => s.AlignTDS()); }
        public void OnAdc() { Run(s => s.AlignADC()); }
        public void OnLo() { Run(s => s.AlignLO()); }
        public void OnRf() { Run(s => s.AlignRF()); }
        public void OnIF() { Run(s => s.AlignIF()); }
        public void OnCurrentSysGain() { Run(s => s.AlignCurrentSystemGain()); }
        public void OnLoPnAdjust() { Run(s => s.AlignLOPhaseNoise()); }
        public void OnCurrentIFFlatness() { Run(s => s.AlignCurrentIFFlatness()); }

        /// <summary>Asks through the clock dialog, then characterizes the reference clock.</summary>
        public void CharacterizeClock()
        {
            if (_clock != null)
            {
                _clock.ShowDialog();
            }
            Run(s => s.CharacterizeReferenceClock());
        }

        /// <summary>Runs the preamp characterization only after the adapter popup is confirmed.</summary>
        public void CharacterizeMPAdapterPreamp()
        {
            if (_mpa != null && _mpa.ShowDialog())
            {
                Run(s => s.CharacterizeMPAdapterPreamp());
            }
        }
    }
}
