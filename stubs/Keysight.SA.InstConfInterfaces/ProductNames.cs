// Stand-in for the instrument framework's product configuration (Keysight.SA.InstConfInterfaces): product
// families and their attributes, and the configuration service.
using System;
using System.Collections.Generic;

namespace Keysight.SA.InstConfInterfaces
{
    public enum ProductFamilyEnum
    {
        X_Series = 0, MXA, EXA, PXA, CXA, MXE, N9030, N9030A, N9060A, LX, Brooke, EMC_EE, IQDSignalAnalyzer, N6900
    }

    public enum ProductFamilies
    {
        X_Series = 0, MXA, EXA, PXA, CXA, MXE, N9030, N9030A, N9060A, LX, Brooke, EMC_EE, IQDSignalAnalyzer, N6900
    }

    /// <summary>How a family is used (e.g. built into an N6900 system).</summary>
    public enum XFamilyUsage
    {
        Standalone = 0, WXGN6900
    }

    /// <summary>The market a family is sold into.</summary>
    public enum XFamilyMarket
    {
        General = 0, BPCX
    }

    public static class ProductNames
    {
        public const string CompanyName = "Keysight Technologies";

        private static readonly Dictionary<ProductFamilyEnum, Enum[]> _attributes = new Dictionary<ProductFamilyEnum, Enum[]>
        {
            { ProductFamilyEnum.N6900, new Enum[] { XFamilyUsage.WXGN6900 } },
            { ProductFamilyEnum.CXA, new Enum[] { XFamilyMarket.BPCX } },
            { ProductFamilyEnum.EXA, new Enum[] { XFamilyMarket.BPCX } },
        };

        public static bool ProductFamilyHasAttribute(ProductFamilies family, XFamilyMarket market)
        {
            return Has((ProductFamilyEnum)family, market);
        }

        public static bool ProductFamilyHasAnyAttribute(ProductFamilyEnum family, params Enum[] attributes)
        {
            foreach (Enum a in attributes)
            {
                if (Has(family, a))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool Has(ProductFamilyEnum family, Enum attribute)
        {
            Enum[] list;
            return _attributes.TryGetValue(family, out list) && Array.IndexOf(list, attribute) >= 0;
        }
    }

    public interface IxSAConfiguration
    {
        bool AllowMultiInstance { get; }
        bool IsStandaloneApp { get; }
        ProductFamilyEnum CurrentFamilyConfigName { get; }
    }
}
