// Stand-in for the instrument framework's window capture (Agilent.SA.WindowsAPI.ScreenCapture): copies a window's
// pixels from the screen.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.SA.WindowsAPI
{
    public class ScreenCapture
    {
        /// <summary>The window's pixels as on screen: its client area only, or the whole window; a part off the screen stays blank.</summary>
        public Image CaptureWindow(IntPtr handle, bool clientOnly)
        {
            Control window = Control.FromHandle(handle);
            Rectangle r = clientOnly ? window.RectangleToScreen(window.ClientRectangle) : window.Bounds;
            Rectangle shown = Rectangle.Intersect(r, Screen.PrimaryScreen.Bounds);
            Bitmap image = new Bitmap(r.Width, r.Height);
            using (Graphics g = Graphics.FromImage(image))
            {
                if (!shown.IsEmpty)
                {
                    g.CopyFromScreen(shown.Location, new Point(shown.X - r.X, shown.Y - r.Y), shown.Size);
                }
            }
            return image;
        }
    }
}
