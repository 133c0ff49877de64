namespace Agilent.SA.IACUI
{
    /// <summary>
    /// An information view shown in the main window's system display. The Previous Page and Next
    /// Page keys scroll it one page.
    /// </summary>
    public interface ISystemView
    {
        void PageUp();
        void PageDown();
    }
}
