// Stand-in for the instrument framework's printing (Keysight.Ccl.Api.UI.Printer and the print and page setup
// dialogs of Keysight.Ccl.Api.UI.Gui.Dialogs): the screen is captured and printed on one page; the print dialog is
// the standard one, the page setup dialog offers the print themes.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Keysight.Ccl.Api.UI
{
    public static class Printer
    {
        /// <summary>Captures the screen now and prints it on the document's printer, scaled to the page.</summary>
        public static void PrintScreen(bool landscape, PrintDocument document)
        {
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            using (Bitmap image = new Bitmap(screen.Width, screen.Height))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.CopyFromScreen(screen.Location, Point.Empty, screen.Size);
                }
                PrintPageEventHandler page = (s, e) =>
                {
                    Rectangle m = e.MarginBounds;
                    float scale = Math.Min((float)m.Width / image.Width, (float)m.Height / image.Height);
                    e.Graphics.DrawImage(image, m.Left, m.Top, image.Width * scale, image.Height * scale);
                };
                document.DefaultPageSettings.Landscape = landscape;
                document.PrintPage += page;
                try
                {
                    document.Print();
                }
                finally
                {
                    document.PrintPage -= page;
                }
            }
        }
    }
}

namespace Keysight.Ccl.Api.UI.Gui.Dialogs
{
    /// <summary>The standard print dialog.</summary>
    public class InstrumentPrintDialog : IDisposable
    {
        private readonly PrintDialog _dialog = new PrintDialog();

        public PrinterSettings PrinterSettings
        {
            get { return _dialog.PrinterSettings; }
            set { _dialog.PrinterSettings = value; }
        }

        public bool AllowPrintToFile
        {
            get { return _dialog.AllowPrintToFile; }
            set { _dialog.AllowPrintToFile = value; }
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            return _dialog.ShowDialog(owner);
        }

        public void Dispose()
        {
            _dialog.Dispose();
        }
    }

    /// <summary>Page setup with the choice of the theme the screen prints in.</summary>
    public class InstrumentPageSetupDialog : Form
    {
        private readonly ComboBox _themes = new ComboBox();

        public InstrumentPageSetupDialog()
        {
            Text = "Page Setup";
            ClientSize = new Size(260, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Controls.Add(new Label { Text = "Print theme", Location = new Point(10, 14), AutoSize = true });
            _themes.DropDownStyle = ComboBoxStyle.DropDownList;
            _themes.SetBounds(90, 10, 160, 21);
            Controls.Add(_themes);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            ok.SetBounds(90, 55, 75, 25);
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            cancel.SetBounds(175, 55, 75, 25);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public bool ShowHelp { get; set; }
        public PrinterSettings PrinterSettings { get; set; }

        public bool AllowTheme
        {
            get { return _themes.Enabled; }
            set { _themes.Enabled = value; }
        }

        /// <summary>The index of the theme chosen, in the order the themes were added.</summary>
        public int CurrentTheme
        {
            get { return _themes.SelectedIndex; }
            set { _themes.SelectedIndex = value; }
        }

        public int AddTheme(string name)
        {
            return _themes.Items.Add(name);
        }
    }
}
