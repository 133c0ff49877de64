/*
 * Subclasses a native window but passes each message unchanged to NativeWindow.
 */
using System.Windows.Forms;

namespace Agilent.SA.IACUI
{
    public class AudioWnd : NativeWindow
    {
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }
    }
}
