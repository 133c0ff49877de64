using System;
using System.IO;
using System.Windows.Forms;
using Agilent.SA.InstInterfaces;
using Agilent.SA.SystemInternal;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// The front panel state logger: from StartRecording on, every key pressed on the front panel
    /// is written to the log file, one "seq#, keycode, keyname" line each, until Mute is pressed.
    /// </summary>
    internal static class KeyLogTester
    {
        #region Fields

        private static StreamWriter _log;
        private static Form _mainForm;
        private static int _seqNum;

        #endregion

        #region Public methods

        /// <summary>
        /// Starts logging the main window's key presses to the file (appended); a logging already
        /// running ends first.
        /// </summary>
        public static void StartRecording(string file)
        {
            StopRecording();
            _mainForm = InstrumentServiceProvider.GetService<IContainerForm>() as Form;
            if (_mainForm == null)
            {
                return;
            }
            _log = File.AppendText(file);
            _log.AutoFlush = true;
            _seqNum = 0;
            _log.WriteLine("StartLogging " + DateTime.Now.ToString());
            _mainForm.KeyDown += OnKeyDown;
        }

        #endregion

        #region Private methods

        private static void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.VolumeMute)
            {
                StopRecording();
                return;
            }
            // A modifier pressed alone, or a key the keyboard cannot name, is no front-panel key.
            if (e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.Menu || e.KeyCode == Keys.None)
            {
                return;
            }
            _seqNum++;
            _log.WriteLine(new FPKeystroke(_seqNum, e.KeyData, e.KeyCode.ToString()));
        }

        private static void StopRecording()
        {
            if (_log == null)
            {
                return;
            }
            _mainForm.KeyDown -= OnKeyDown;
            _log.WriteLine("StopLogging " + DateTime.Now.ToString());
            _log.Close();
            _log = null;
        }

        #endregion
    }
}
