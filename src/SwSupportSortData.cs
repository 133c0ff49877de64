/*
 * Holds one process-wide enum parameter under key SwSupportInfoSortBy, built once by the static
 * constructor with its value set to the default BySwStatus.
 */
using Keysight.SA.Data;
using Agilent.SA.Types;

namespace Agilent.SA.IACUI
{
    internal class SwSupportSortData
    {
        public static IEnumParameter<SwSupportSortEnum> SortBy { get; private set; }

        static SwSupportSortData()
        {
            SortBy = new EnumParameter<SwSupportSortEnum>();
            SortBy.Key = "SwSupportInfoSortBy";
            SortBy.DefaultValue = SwSupportSortEnum.BySwStatus;
            SortBy.Value = SortBy.DefaultValue;
        }
    }
}
