// Stand-in for the instrument's state manager (IStateManager): a preset returns the parameters of its group,
// as the table below lists them, to their defaults.
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;

namespace StandIn
{
    public class StateManager : IStateManager
    {
        private static readonly string[] Alignment =
        {
            "Auto Align Type", "Auto Align Mode", "Alert Mode", "Timebase DAC", "Timebase User Selected Value",
            "Align Source Type", "Align Source User", "Align Source Start Frequency", "Align Source Stop Frequency"
        };

        /// <summary>The parameters each preset returns to their defaults.</summary>
        private static readonly Dictionary<PresetType, string[]> Groups = new Dictionary<PresetType, string[]>
        {
            { PresetType.Alignment, Alignment },
            { PresetType.HardwareOnly, Alignment },
        };

        private readonly StandInInstrument _instrument;

        public StateManager(StandInInstrument instrument)
        {
            _instrument = instrument;
        }

        public void Preset(PresetType presetType)
        {
            string[] names;
            if (Groups.TryGetValue(presetType, out names))
            {
                foreach (string name in names)
                {
                    _instrument.Parameter(name).Reset();
                }
            }
        }
    }
}
