using System;
using System.Windows.Forms;

using System.Drawing.Printing;
using System.Threading;

using Keysight.SA.Data;

using Agilent.SA.Utils;
using Agilent.SA.IACUI;
using Agilent.SA.Data;
using Agilent.SA.Application;
using Agilent.SA.Instrument;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.ViewModel.Utilities;
using Agilent.SA.WindowsAPI;
using Agilent.SA.HostPresentation.Common;
using Keysight.Ccl.Api.UI;
using Keysight.Ccl.Api.UI.Gui.Dialogs;
using Keysight.Ccl.Api;
using System.Drawing;

namespace Agilent.SA.Printing
{
    /// <summary>
    /// Provides printing services to the sub system(s)
    /// </summary>
    public class PrintService : IPrintService
    {
        #region private member fields

        /* Note:
         * Use of the synchronization object plus the lock() {} does not seem neccessary.  I have allowed N clicks of the print button,
         * and the application does not complain or crash.  However, there is a bug with printing in that clicking the print button when a print
         * is in process causes very strange behavior.
         */ 
        private object _syncPrint = new object();

        /* Print settings for the PrintService */
        private PrinterSettings _printerSettings = null;

        /* Used to record printer properties */
        private System.Windows.Forms.Form _theOwner = null;

        private IUiThemeParameter _displayTheme = null;
        private IUiThemeParameter _printTheme = null;

        private ISAResourceManager _resourceManager = null;
        private IMessageService _msgServc = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// <param name="theOwner">The main window of the application (needed for print settings)</param>
        /// </summary>
        public PrintService(System.Windows.Forms.Form theOwner)
        {
            _theOwner = theOwner; // Note that 'theOwner' may be null

            var sysDataSrv = InstrumentServiceProvider.GetService<ISystemDataService>();

            _displayTheme = sysDataSrv.DataDictionary.SafeGet<IUiThemeParameter>("Themes");

            _printTheme = sysDataSrv.DataDictionary.SafeGet<IUiThemeParameter>("PrintTheme");

            _resourceManager = InstrumentServiceProvider.GetService<ISAResourceManagerFactory>().GetResourceManager("BaseInstrument");

            _msgServc = InstrumentServiceProvider.GetService<IMessageService>();
        }

        /// <summary>
        /// Causes current application to print the screen contents
        /// using printer information in _printerSettings (optional)
        /// </summary>
        /// <param name="obj">Set to null</param>
        private void PrintScreen(Object obj)
        {
            AssertUtil.DebugAssert(GetType().Name + ".PrintScreen", obj == null, "This method does not support state.");

            // Serializes the worker-thread print jobs so two queued prints never swap the display
            // theme at the same time.
            lock (_syncPrint)
            {
                IApplicationContainer appCon = InstrumentServiceProvider.GetService<IApplicationContainer>();
                IApplication curApp = appCon.CurrentApplication as IApplication;
                IMeasurement curMeas = curApp.CurrentMeasurement;
                // Saved before anything changes so the finally block can restore the on-screen
                // theme even when printing throws.
                Themes tempTheme = _displayTheme.Value;

                try
                {
                    if (BeginPrint != null)
                    {
                        BeginPrint(this, EventArgs.Empty);
                    }

                    // Switch the live display to the print theme so the captured screen is
                    // rendered in print colours; skipped when both already match to avoid a
                    // needless repaint.
                    if (_displayTheme.Value != _printTheme.Value) _displayTheme.Value = _printTheme.Value;

                    if (_theOwner != null)
                    {
                        // Update only repaints regions already invalidated; a null owner skips the
                        // repaint and the capture shows whatever is on screen.
                        _theOwner.Update(); /* Force owner to paint itself */
                    }

                    // Pausing keeps the trace still during the capture; the finally block always
                    // resumes it, including after an exception.
                    curMeas.Pause(); // pause any running measurement
                    PrintDocument pdTemp = new PrintDocument();
                    if (_printerSettings != null && _printerSettings.IsValid)
                    {
                        pdTemp.PrinterSettings = _printerSettings;
                    }

                    // A one second wait gives the theme change and repaint time to reach the
                    // screen before it is captured.
                    Thread.Sleep(1000);
                    Keysight.Ccl.Api.UI.Printer.PrintScreen(false, pdTemp);
                }
                catch (Exception ex)
                {
                    // Errors are shown to the user rather than rethrown, because this runs on a
                    // thread-pool thread where an unhandled exception would end the process.
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    curMeas.Resume();

                    if (EndPrint != null) EndPrint(this, EventArgs.Empty);
                    // Restores the display theme saved at entry, after EndPrint listeners have
                    // run.
                    if (tempTheme != _displayTheme.Value) _displayTheme.Value = tempTheme;
                }
            }
        }

        /// <summary>
        /// Causes current application to print the window contents
        /// using printer information in _printerSettings (optional)
        /// </summary>
        /// <param name="obj">Set to null</param>
        private void PrintWindow(Object obj)
        {
            AssertUtil.DebugAssert(GetType().Name + ".PrintWindow", obj == null, "This method does not support state.");

            lock (_syncPrint)
            {
                IApplicationContainer appCon = InstrumentServiceProvider.GetService<IApplicationContainer>();
                IApplication curApp = appCon.CurrentApplication as IApplication;
                IMeasurement curMeas = curApp.CurrentMeasurement;
                Themes tempTheme = _displayTheme.Value;
                PrintDocument pdTemp = new PrintDocument();

                try
                {
                    if (BeginPrint != null)
                    {
                        BeginPrint(this, EventArgs.Empty);
                    }

                    if (_displayTheme.Value != _printTheme.Value) _displayTheme.Value = _printTheme.Value;

                    if (_theOwner != null)
                    {
                        _theOwner.Update(); /* Force owner to paint itself */
                    }

                    curMeas.Pause(); // pause any running measurement

                    if ((_printerSettings != null) && _printerSettings.IsValid)
                    {
                        pdTemp.PrinterSettings = _printerSettings;
                    }

                    // The handler is attached for this document only and detached in finally, so
                    // the temporary document keeps no reference to this service.
                    pdTemp.PrintPage += new PrintPageEventHandler(OnPrintPage);

                    Thread.Sleep(1000);

                    pdTemp.Print();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    curMeas.Resume();

                    if (EndPrint != null) EndPrint(this, EventArgs.Empty);
                    if (tempTheme != _displayTheme.Value) _displayTheme.Value = tempTheme;

                    pdTemp.PrintPage -= OnPrintPage;
                }
            }
        }
        #endregion

        #region IPrintService implementation

        /// <summary>
        /// Invoked to start printing the application's screen
        /// </summary>
        public void PrintScreen()
        {
            // A new PrinterSettings picks up the system default printer; if none is installed it
            // stays invalid and the error branch below reports it.
            if (_printerSettings == null || !_printerSettings.IsValid)
            {
                _printerSettings = new PrinterSettings();
            }

            if (_printerSettings != null && _printerSettings.IsValid)
            {
                // Printing runs on a thread-pool thread so the caller returns at once; the state
                // argument must be null, as the worker asserts.
                ThreadPool.QueueUserWorkItem(new WaitCallback(
                        PrintScreen), null);
            }
            else
            {
                if (_msgServc != null)
                    _msgServc.PostErrorMsgGuiOnly(ScpiStatusNumber.HARDWARE_MISSING, "Printer not installed.");
            }
        }

        /// <summary>
        /// Invoked to start printing the application's window
        /// </summary>
        public void PrintWindow()
        {
            if (_theOwner == null)
                return;
            if (_printerSettings == null || !_printerSettings.IsValid)
            {
                _printerSettings = new PrinterSettings();
            }

            if (_printerSettings != null && _printerSettings.IsValid)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(
                        PrintWindow), null);
            }
            else
            {
                if (_msgServc != null)
                    _msgServc.PostErrorMsgGuiOnly(ScpiStatusNumber.HARDWARE_MISSING, "Printer not installed.");
            }
        }

        /// <summary>
        /// Invoked to obtain printer settings for this session
        /// </summary>
        public void PageSetup()
        {
            // Without an owner window the dialog has no parent, so page setup is skipped silently.
            if (_theOwner == null)
                return;

            try
            {
                using (var psd = new InstrumentPageSetupDialog())
                {
                    psd.ShowHelp = false;
                    // Themes are added in this order so a dialog index casts straight to the
                    // Themes enum; reordering these lines breaks the cast below.
                    psd.AddTheme(_resourceManager.GetMessage("IACUI.ThreeDColor"));
                    psd.AddTheme(_resourceManager.GetMessage("IACUI.FlatColor"));
                    psd.AddTheme(_resourceManager.GetMessage("IACUI.ThreeDMono"));
                    psd.AddTheme(_resourceManager.GetMessage("IACUI.FlatMono"));

                    psd.AllowTheme = true;
                    // Relies on Themes values being 0 to 3 in the same order as the themes added
                    // above.
                    psd.CurrentTheme = (int)_printTheme.Value;

                    if (_printerSettings == null || !_printerSettings.IsValid)
                    {
                        _printerSettings = new PrinterSettings();
                    }

                    psd.PrinterSettings = _printerSettings;

                    // Show the dialog storing the result.
                    if (psd.ShowDialog(_theOwner) == DialogResult.OK)
                    {
                        // Update the custom print theme - this 'should' be the only place in code that
                        // its value is changed.
                        Themes newPrintTheme = (Themes)(psd.CurrentTheme);
                        // Only the print theme changes here; the display theme is swapped in and
                        // out by each print job.
                        if (_printTheme.Value != newPrintTheme)
                            _printTheme.Value = newPrintTheme;
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Invoked to start printing the application's window
        /// </summary>
        public void PrintWithDialog()
        {
            if (_theOwner == null)
                return;
            if (_printerSettings == null || !_printerSettings.IsValid)
            {
                _printerSettings = new PrinterSettings();
            }
            DialogResult userResult = DialogResult.Cancel;

            using (var printDlg = new InstrumentPrintDialog())
            {
                printDlg.PrinterSettings = _printerSettings;
                printDlg.AllowPrintToFile = false;
                userResult = printDlg.ShowDialog(_theOwner);
            }

            if (userResult == DialogResult.OK)
            {
                // After the dialog the whole screen is printed with the settings the user chose,
                // which the dialog wrote into _printerSettings.
                ThreadPool.QueueUserWorkItem(new WaitCallback(PrintScreen), null);
            }
        }

        /// <summary>
        /// Invoked to start printing with the specific PrintDocument details provided
        /// </summary>
        public void PrintDocument(PrintDocument pd)
        {
            // Set the printer settings - note that this might already be set above in 'PrintWithDialog', but
            // the user could also be doing silent printing that would use the printer saved in the main control.
            if (_printerSettings != null && _printerSettings.IsValid)
            {
                // Settings are applied only when valid; otherwise the document keeps its own
                // printer settings.
                pd.PrinterSettings = _printerSettings;
            }
            // This appears to be a blocking call - possibly 'Control.Invoke', but this seems to limit the entire system response
            // to a screenshot - nothing else is entirely updated; no other GUI events are processed.
            if (pd.PrinterSettings.IsValid)
                pd.Print();
            else if (_msgServc != null)
                _msgServc.PostErrorMsgGuiOnly(ScpiStatusNumber.HARDWARE_MISSING, "Printer not installed.");
        }
        #endregion

        #region Print events

        /// <summary>
        /// Called when the PrintService is entering a print job
        /// </summary>
        public event EventHandler BeginPrint;

        /// <summary>
        /// Called when the PrintService is exiting a print job.
        /// </summary>
        public event EventHandler EndPrint;
        #endregion

        /// <summary>
        /// Prints one page: the owner window captured and stretched to the page. Requires
        /// a non-null owner.
        /// </summary>
        private void OnPrintPage(Object sender, PrintPageEventArgs e)
        {
            ScreenCapture cap = new ScreenCapture();
            System.Drawing.Image image = cap.CaptureWindow(this._theOwner.Handle, false /* full window*/);
            e.Graphics.DrawImage(image, e.PageBounds);
            e.HasMorePages = false;
            image.Dispose();
        }
    }

}
