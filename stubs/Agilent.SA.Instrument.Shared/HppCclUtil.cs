// Stand-in for the instrument's shared hardware utilities (Agilent.SA.Instrument.Shared.Utils).
namespace Agilent.SA.Instrument.Shared.Utils
{
    public static class HppCclUtil
    {
        /// <summary>A hardware routine (e.g. the RF preselector filter characterization).</summary>
        public delegate void Delegate();
    }
}

namespace Agilent.SA.Instrument.Shared
{
    /// <summary>Standard parameter names of the instrument.</summary>
    public static class StandardNames
    {
    }
}
