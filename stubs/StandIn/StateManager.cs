// Stand-in for the instrument's state manager (IStateManager): a preset returns the parameters of its group to
// their defaults.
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

        private static readonly string[] InputOutput = { "Rf Presel Calibrator", "EMIPreselectorState" };

        private static readonly string[] PowerOn = { "PowerOn Type", "PowerOn Mode", "PowerOnFpgaPreference" };

        private static readonly string[] Misc =
        {
            "GPIB Address", "GPIB Controller Enabled", "ScpiTelnet", "ScpiSocket", "SiclServer", "HiSLIPServer",
            "AutoDeviceClearOnDisconnect", "SystemIdnType", "SystemDataKeys.CustomIdn", "Error Verbosity", "Themes",
            "PrintTheme",
        };

        /// <summary>The settings of the modes' measurements.</summary>
        private static readonly string[] AllModes = { "Bandlock", "LoBandlock", "TgBandLock", "LowNoisePathLock" };

        private static readonly string[] Every = Join(Alignment, InputOutput, PowerOn, Misc, AllModes);

        /// <summary>The parameters each preset returns to their defaults.</summary>
        private static readonly Dictionary<PresetType, string[]> Groups = new Dictionary<PresetType, string[]>
        {
            { PresetType.Alignment, Alignment },
            { PresetType.HardwareOnly, Alignment },
            { PresetType.InputOutput, InputOutput },
            { PresetType.PowerOn, PowerOn },
            { PresetType.Misc, Misc },
            { PresetType.AllModes, AllModes },
            { PresetType.SettingsOnly, Join(InputOutput, AllModes) },
            { PresetType.All, Every },
            { PresetType.AllReset, Every },
        };

        private readonly StandInInstrument _instrument;

        public StateManager(StandInInstrument instrument)
        {
            _instrument = instrument;
        }

        public void Preset(PresetType presetType)
        {
            foreach (string name in Groups[presetType])
            {
                _instrument.Parameter(name).Reset();
            }
        }

        private static string[] Join(params string[][] groups)
        {
            List<string> all = new List<string>();
            foreach (string[] g in groups)
            {
                all.AddRange(g);
            }
            return all.ToArray();
        }
    }
}
