namespace Agilent.SA.IACUI
{
    /// <summary>
    /// The orders of the Software Support Information list, chosen with Sort By.
    /// </summary>
    public enum SwSupportSortEnum
    {
        BySwStatus,
        ByExpDate,
        ByFeature
    }
}
