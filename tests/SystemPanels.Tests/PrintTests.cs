/*
 * Prints through the instrument's printer paths and checks each result by reading the PDFs that
 * the default queue writes. Printed snapshots the PDF folder and runs the print action. It then
 * pumps until a new file appears and lpstat -o reports no pending job, or until its time runs out.
 * Png and Run pass that file to poppler tools and return the image or text they produce.
 * WithoutAPrinter starts a second copy of the application in its own AppDomain and thread, with
 * CUPS pointed at a socket that does not exist; NoPrinter carries the error history back across
 * the domain boundary as a string.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Web;
using Keysight.SA.Data;
using StandIn;
using Xunit;

namespace SystemPanels.Tests
{
    /// <summary>
    /// Printing on the machine's default printer, the PDF queue, which writes each job as a PDF in
    /// ~/PDF: the tests read the printed pages back from it.
    /// </summary>
    public class PrintTests
    {
        [Fact]
        public void PrintKeyPrintsTheScreenInThePrintThemeWhileTheMeasurementPauses()
        {
            using (Ui ui = Ui.Start())
            {
                IUiThemeParameter theme = (IUiThemeParameter)ui.Startup.Instrument.Parameter("Themes");
                ((IUiThemeParameter)ui.Startup.Instrument.Parameter("PrintTheme")).Value = Themes.FlatMono;
                RunningApplication measurement = (RunningApplication)((IApplication)ui.Startup.Instrument.Applications.CurrentApplication).CurrentMeasurement;
                // Taken in screen coordinates because the page image is the whole primary screen,
                // so this point indexes the page directly.
                Point view = ui.Startup.MainForm.CurrentAppView.PointToScreen(new Point(200, 200));

                string pdf = Printed(ui, () =>
                {
                    // The assertions inside the action run while the job is still printing: the
                    // measurement is paused and the main theme has switched to the print theme.
                    ui.KeyDown(Keys.Control | Keys.P);
                    Assert.True(ui.Until(() => measurement.Paused));
                    Assert.Equal(Themes.FlatMono, theme.Value);
                });

                // Afterwards the theme is back to ThreeDColor and the measurement runs again.
                Assert.Equal(Themes.ThreeDColor, theme.Value);
                Assert.False(measurement.Paused);
                using (Bitmap page = Png("pdfimages -png", pdf))
                {
                    Assert.Equal(Screen.PrimaryScreen.Bounds.Size, page.Size);
                    // The point in the app view prints white under the flat monochrome theme,
                    // while the live view keeps its black background.
                    Assert.Equal(Color.White.ToArgb(), page.GetPixel(view.X, view.Y).ToArgb());
                }
                Assert.Equal(Color.Black, ui.Startup.MainForm.CurrentAppView.BackColor);
            }
        }

        [Fact]
        public void PrintWindowPrintsTheMainWindowScaledToThePage()
        {
            using (Ui ui = Ui.Start())
            {
                ui.Startup.MainForm.Location = Point.Empty;
                string pdf = Printed(ui, () => ui.Startup.Printer.PrintWindow());

                // pdfimages extracts the embedded image at its own pixel size, which equals the
                // main form's size; pdftoppm then renders the whole page at 20 dpi to check the
                // corners.
                using (Bitmap image = Png("pdfimages -png", pdf))
                {
                    Assert.Equal(ui.Startup.MainForm.Size, image.Size);
                }
                using (Bitmap page = Png("pdftoppm -png -r 20 -singlefile", pdf))
                {
                    // the window's dark left edge reaches the page's corners
                    Assert.True(page.GetPixel(0, 0).GetBrightness() < 0.5 && page.GetPixel(0, page.Height - 1).GetBrightness() < 0.5);
                }
            }
        }

        [Fact]
        public void PageSetupOffersThePrintThemesAndOkStoresTheChoice()
        {
            using (Ui ui = Ui.Start())
            {
                IUiThemeParameter printTheme = (IUiThemeParameter)ui.Startup.Instrument.Parameter("PrintTheme");
                string[] themes = null;
                // The first handler reads the theme names, picks index 3, Flat Monochrome, and
                // accepts. The second handler picks index 0 but cancels, so the stored theme stays
                // FlatMono.
                Ui.OnModal(f =>
                {
                    ComboBox list = Ui.Find<ComboBox>(f);
                    themes = list.Items.Cast<string>().ToArray();
                    list.SelectedIndex = 3;
                    f.DialogResult = DialogResult.OK;
                });
                ui.Startup.Printer.PageSetup();

                Assert.Equal(new[] { "3D Color", "Flat Color", "3D Monochrome", "Flat Monochrome" }, themes);
                Assert.Equal(Themes.FlatMono, printTheme.Value);

                Ui.OnModal(f =>
                {
                    Ui.Find<ComboBox>(f).SelectedIndex = 0;
                    f.DialogResult = DialogResult.Cancel;
                });
                ui.Startup.Printer.PageSetup();
                Assert.Equal(Themes.FlatMono, printTheme.Value);
            }
        }

        [Fact]
        public void PrintWithDialogPrintsTheScreenWithTheSettingsChosenOnOkAndNothingOnCancel()
        {
            using (Ui ui = Ui.Start())
            {
                Ui.OnModal(f => f.DialogResult = DialogResult.Cancel);
                // With the dialog cancelled no job is expected, so a 3 second wait is enough to
                // get null.
                Assert.Null(Printed(ui, () => ui.Startup.Printer.PrintWithDialog(), 3));

                Ui.OnModal(f =>
                {
                    // Sets the dialog's numeric field to 2 and accepts; pdfinfo then reports two
                    // pages.
                    Ui.Find<NumericUpDown>(f).Value = 2;
                    ((Button)f.AcceptButton).PerformClick();
                });
                string pdf = Printed(ui, () => ui.Startup.Printer.PrintWithDialog());
                using (Bitmap page = Png("pdfimages -png", pdf))
                {
                    Assert.Equal(Screen.PrimaryScreen.Bounds.Size, page.Size);
                }
                Assert.Matches(@"Pages:\s+2\n", Run("pdfinfo", pdf));

                // a shown page prints with the printer settings chosen
                ((IEnumParameter)ui.Startup.Instrument.Parameter("Select System")).Value = SystemSelections.Page;
                ui.Pump(1000);
                Assert.Matches(@"Pages:\s+2\n", Run("pdfinfo", Printed(ui, () => ui.Key(KeyType.Print))));
            }
        }

        [Theory]
        [InlineData(SystemSelections.Page, "Instrument System Information", "Agilent Technologies, N9020B, MY56070123, A.33.03, ")]
        [InlineData(SystemSelections.Hardware, "Instrument Hardware List", "Agilent Technologies, N9020B, MY56070123, A.33.03, ")]
        [InlineData(SystemSelections.LXI, "Instrument LXI Information", "Agilent Technologies, N9020B, MY56070123, A.33.03, ")]
        [InlineData(SystemSelections.Software, "Instrument Software List", "Agilent Technologies, N9020B, MY56070123, A.33.03, ")]
        [InlineData(SystemSelections.SoftwareSupport, "Software Support Information", "Keysight Technologies, N9020B, A.33.03, 2026-11-01, MY56070123, ")]
        [InlineData(SystemSelections.AlignStats, "Alignment Statistics", "Agilent Technologies, N9020B, MY56070123, A.33.03, ")]
        public void PrintKeyPrintsTheShownPage(SystemSelections page, string title, string header)
        {
            using (Ui ui = Ui.Start())
            {
                ui.Startup.Instrument.CountAlignment("Align Now RF");
                ((IEnumParameter)ui.Startup.Instrument.Parameter("Select System")).Value = page;
                ui.Pump(1000);

                // With -layout pdftotext keeps the columns, and the trailing - sends the text to
                // standard output, which Run returns.
                string text = Run("pdftotext", "-layout \"" + Printed(ui, () => ui.Key(KeyType.Print)) + "\" -");

                string[] lines = text.Split('\n');
                Assert.Equal(title, lines[0].Trim());
                // The second line is the header followed by today's date in the current culture's
                // short format.
                Assert.Equal(header + DateTime.Now.ToShortDateString(), lines[1].Trim());
                string[][] rows = Ui.Rows(ui.View);
                Assert.NotEmpty(rows);
                // Every non-empty first cell of the view's rows must appear in the printed text;
                // Plain is applied to both sides so the removed letters do not break the match.
                Assert.All(rows.Where(r => r[0].Length > 0), r => Assert.Contains(Plain(r[0]), Plain(text)));
            }
        }

        /// <summary>
        /// A start on a machine whose print server has no printer: in a domain of its own (the runtime keeps the
        /// printers it has seen), on a thread of its own (the print client keeps its server), with no server.
        /// </summary>
        [Fact]
        public void WithoutAPrinterPrintPostsPrinterNotInstalled()
        {
            string message = null;
            // Read by the CUPS client; pointing it at a missing socket leaves the new domain with
            // no print server.
            Environment.SetEnvironmentVariable("CUPS_SERVER", "/nonexistent/cups.sock");
            AppDomain domain = AppDomain.CreateDomain("no printer", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // NoPrinter derives from MarshalByRefObject, so CreateInstanceAndUnwrap returns a
                // proxy and Print runs inside the new domain; only its string result crosses back.
                Thread start = new Thread(() => message = ((NoPrinter)domain.CreateInstanceAndUnwrap(typeof(NoPrinter).Assembly.FullName, typeof(NoPrinter).FullName)).Print());
                start.Start();
                start.Join();
            }
            finally
            {
                // The variable is cleared and the domain unloaded in finally, so later tests see
                // the usual print server even if the start fails.
                Environment.SetEnvironmentVariable("CUPS_SERVER", null);
                AppDomain.Unload(domain);
            }
            // Two identical errors are expected: one from the screen print and one from the shown
            // page print.
            Assert.Equal("Printer not installed.|Printer not installed.", message);
        }

        public class NoPrinter : MarshalByRefObject
        {
            /// <summary>Presses Print on the screen, then on a shown page, and returns the errors posted.</summary>
            public string Print()
            {
                using (Ui ui = Ui.Start())
                {
                    // The screen print must produce no PDF within 3 seconds.
                    Assert.Null(Printed(ui, () => ui.Key(KeyType.Print), 3));
                    ((IEnumParameter)ui.Startup.Instrument.Parameter("Select System")).Value = SystemSelections.Hardware;
                    ui.Pump(1000);
                    ui.Key(KeyType.Print);
                    return string.Join("|", ui.Startup.Instrument.Messages.GetErrorHistory().Select(m => m.Message));
                }
            }
        }

        /// <summary>The PDFs the printer has written.</summary>
        private static string[] Pdfs()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // Returns an empty array while the folder does not exist, so the first job after the
            // folder is created still counts as new.
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0];
        }

        /// <summary>Runs the print and returns the PDF of the job it printed, or null when no job ends within the time.</summary>
        private static string Printed(Ui ui, Action print, int seconds = 30)
        {
            string[] before = Pdfs();
            print();
            // The loop pumps on each round so the print can progress on this thread. The first new
            // PDF counts only once lpstat -o prints nothing, that is, once no job is left in the
            // queue.
            for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; ui.Pump())
            {
                string pdf = Pdfs().Except(before).FirstOrDefault();
                if (pdf != null && Run("lpstat", "-o") == string.Empty)
                {
                    return pdf;
                }
            }
            return null;
        }

        /// <summary>The first PNG a poppler tool makes of the PDF: "pdfimages" the image printed on the page as sent, "pdftoppm" the page.</summary>
        private static Bitmap Png(string tool, string pdf)
        {
            string prefix = Path.GetRandomFileName();
            // Splits at the first space only: "pdftoppm -png -r 20 -singlefile" gives the program
            // and then all its options; a tool string with no space would fail on command[1].
            string[] command = tool.Split(new[] { ' ' }, 2);
            Run(command[0], command[1] + " \"" + pdf + "\" " + Path.Combine(Path.GetTempPath(), prefix));
            // A random prefix keeps this call's PNGs apart; Min picks the lexically first name,
            // e.g. prefix-000.png before prefix-001.png.
            string[] pngs = Directory.GetFiles(Path.GetTempPath(), prefix + "*.png");
            // Loaded from a copy in memory, so no file is held open and all the PNGs can be
            // deleted right after.
            Bitmap image = new Bitmap(new MemoryStream(File.ReadAllBytes(pngs.Min())));
            Array.ForEach(pngs, File.Delete);
            return image;
        }

        /// <summary>The text without fi and fl: pdftotext cannot read the glyphs the printed font joins them into.</summary>
        private static string Plain(string text)
        {
            // Also removes control characters 0x01 to 0x08 together with the spaces around them.
            return Regex.Replace(text, "fi|fl| *[\\x01-\\x08] *", string.Empty);
        }

        private static string Run(string program, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(start))
            {
                // Reads the output to its end before WaitForExit, so a full output pipe cannot
                // block the child process; standard error is not redirected.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }
    }
}
