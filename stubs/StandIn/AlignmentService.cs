// Stand-in for the instrument's alignment service (IAlignmentService) and the multiport adapter alignment
// popup (IMPAdapterAlignPopup): each alignment runs under the state lock for the time the settings give
// ("AlignmentMilliseconds"), counts in the alignment statistics, is written to the alignment history file that the
// registry names (cleared first in "Align Log Mode" Clear), then reports its completion.
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;

namespace StandIn
{
    public class AlignmentService : IAlignmentService
    {
        /// <summary>The status-line condition that an Align Now All clears.</summary>
        public const string AlignAllRequired = "Align Now All required - DETECTED";

        private readonly StandInInstrument _instrument;
        private readonly object _stateLock = new object();

        public AlignmentService(StandInInstrument instrument)
        {
            _instrument = instrument;
        }

        public event EventHandler AlignmentActivityCompleted;

        public object StateLock
        {
            get { return _stateLock; }
        }

        public string Running { get; private set; }

        public void StoreTimebaseDacCalibratedValue(int value)
        {
            _instrument.Parameter("Timebase Calibrated Value").Value = value;
        }

        public void AlignAll()
        {
            Run("Align Now All");
            _instrument.Messages.SetCondition(AlignAllRequired, false);
        }

        public void AlignAllButRF() { Run("Align Now All but RF"); }
        public void AlignRF() { Run("Align Now RF"); }
        public void AlignIF() { Run("Align Now IF"); }
        public void AlignReceiver() { Run("Align Now Receiver"); }
        public void AlignSource() { Run("Align Now Source"); }
        public void AlignExternalMixer() { Run("Align Now External Mixer"); }
        public void AlignAllButRFPresel() { Run("Align Now All but RF Presel"); }
        public void AlignRFPresel() { Run("Align Now RF Presel"); }
        public void AlignRFPreselConducted() { Run("RF Presel 20 Hz to 30 MHz"); }
        public void AlignRFPreselRadiated() { Run("RF Presel 30 MHz to 3.6 GHz"); }
        public void AlignRFPreselFullBand() { Run("RF Presel 20 Hz to 3.6 GHz"); }
        public void AlignADC() { Run("ADC"); }
        public void AlignLO() { Run("LO"); }
        public void AlignCurrentSystemGain() { Run("Current System Gain"); }
        public void AlignLOPhaseNoise() { Run("LO Phase Noise"); }
        public void AlignCurrentIFFlatness() { Run("Current IF Flatness"); }
        public void AlignTDS() { Run("TDS"); }
        public void CharacterizePreselector() { Run("Characterize Preselector"); }
        public void CharacterizeMPAdapterPreamp() { Run("Characterize MPA Preamp"); }
        public void CharacterizeReferenceClock() { Run("Characterize Reference Clock"); }
        public void CharacterizeNoiseFloor() { Run("Characterize Noise Floor"); }

        /// <summary>Runs an alignment: it counts, is written to the history, and reports its completion.</summary>
        public void Run(string alignment)
        {
            lock (_stateLock)
            {
                Running = alignment;
                Thread.Sleep(int.Parse(_instrument.Settings.Get("AlignmentMilliseconds", "0")));
                _instrument.CountAlignment(alignment);
                WriteHistory(alignment);
                Running = null;
            }
            AlignmentActivityCompleted?.Invoke(this, EventArgs.Empty);
        }

        private void WriteHistory(string alignment)
        {
            string file = _instrument.Settings["Registry.ProgramAlignHistory.AlignHistoryFile"];
            if (!string.IsNullOrEmpty(file))
            {
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + alignment + Environment.NewLine;
                if ((bool)_instrument.Parameter("Align Log Mode").Value)
                {
                    File.WriteAllText(file, line);
                }
                else
                {
                    File.AppendAllText(file, line);
                }
            }
        }
    }

    /// <summary>Asks the user to connect the multiport adapter; OK goes on.</summary>
    public class MPAdapterAlignPopup : IMPAdapterAlignPopup
    {
        public DialogResult ShowPopup()
        {
            return Confirmation.Ask(null, "Connect the multiport adapter to the RF input, then press OK.",
                "Characterize Multiport Adapter Preamp", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
        }
    }
}
