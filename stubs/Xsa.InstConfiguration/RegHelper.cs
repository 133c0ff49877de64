// Stand-in for the instrument's registry helper (Xsa.InstConfiguration): there is no Windows registry here, so
// the values are the stand-in instrument's "Registry.<key>.<name>" settings.
using System;
using System.ComponentModel;
using StandIn;

namespace Xsa.InstConfiguration
{
    public enum RegistryKeys
    {
        HKEY_LOCAL_MACHINE, ProgramAlignHistory
    }

    public static class RegHelper
    {
        public static bool TryGetKeyValue<T>(RegistryKeys key, string name, out T value, T defaultValue)
        {
            string text = StandInInstrument.Current.Settings["Registry." + key + "." + name];
            if (text == null)
            {
                value = defaultValue;
                return false;
            }
            value = (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
            return true;
        }
    }
}
