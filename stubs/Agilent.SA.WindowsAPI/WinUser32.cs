// Stand-in for the instrument framework's Win32 wrappers (Agilent.SA.WindowsAPI). There is no user32 here:
// the page-scroll message is carried out on the WinForms control the handle belongs to.
using System;
using System.Windows.Forms;

namespace Agilent.SA.WindowsAPI
{
    public static class WinUser32
    {
        public const int WM_VSCROLL = 0x115;
        public const int SB_PAGEUP = 2;
        public const int SB_PAGEDOWN = 3;

        public enum MSGF
        {
            WM_VSCROLL = 0x115
        }

        public enum SB_
        {
            SB_PAGEUP = 2,
            SB_PAGEDOWN = 3
        }

        public static IntPtr SendMessageA(IntPtr hWnd, int msg, int wParam, IntPtr lParam)
        {
            return SendMessageA(hWnd, msg, (IntPtr)wParam, lParam);
        }

        /// <summary>WM_VSCROLL with SB_PAGEUP/SB_PAGEDOWN scrolls a list view or text box by one page.</summary>
        public static IntPtr SendMessageA(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            // Unlike Win32 SendMessage, which passes any message to the window procedure and
            // returns its result, this stub acts only on WM_VSCROLL page up/down for a WinForms
            // control and always returns zero.
            Control c = Control.FromHandle(hWnd);
            int code = wParam.ToInt32();
            if (c == null || msg != WM_VSCROLL || (code != SB_PAGEUP && code != SB_PAGEDOWN))
            {
                return IntPtr.Zero;
            }
            int direction = code == SB_PAGEDOWN ? 1 : -1;
            ListView list = c as ListView;
            if (list != null && list.Items.Count > 0)
            {
                int rowHeight = Math.Max(1, list.GetItemRect(0).Height);
                int page = Math.Max(1, list.ClientSize.Height / rowHeight - 1);
                int top = list.TopItem != null ? list.TopItem.Index : 0;
                int target = Math.Max(0, Math.Min(list.Items.Count - 1, top + direction * page));
                list.TopItem = list.Items[target];
                return IntPtr.Zero;
            }
            TextBoxBase text = c as TextBoxBase;
            if (text != null && text.TextLength > 0)
            {
                int line = text.GetLineFromCharIndex(text.GetCharIndexFromPosition(new System.Drawing.Point(1, 1)));
                int lines = Math.Max(1, text.ClientSize.Height / Math.Max(1, text.Font.Height) - 1);
                int targetLine = Math.Max(0, line + direction * lines);
                int index = text.GetFirstCharIndexFromLine(Math.Min(targetLine, text.Lines.Length - 1));
                if (index >= 0)
                {
                    // The stub scrolls a text box by moving its caret, which a real WM_VSCROLL
                    // leaves in place.
                    text.SelectionStart = index;
                    text.ScrollToCaret();
                }
            }
            return IntPtr.Zero;
        }
    }

    /// <summary>Messages shown while the instrument works.</summary>
    public static class SAWindowsMessages
    {
        public static string LastMessage { get; private set; }

        public static void LoadingApplicationMessage()
        {
            LastMessage = "Loading application...";
        }
    }
}
