/*
 * Logs key presses to a keystroke history text file in a Diagnostics folder under the working
 * directory, but only while recording is on. The constructor makes sure that folder exists.
 * StartRecorder opens the file, moves a file from an earlier day aside to a backup, and writes a
 * session header. RecordSoftkey, RecordHardkey and RecordArrowKey turn key codes into labels and
 * write numbered lines to the shared stream. StopRecorder writes a closing line and releases the
 * stream. Calls made before StartRecorder succeeds, or after StopRecorder, are ignored through the
 * _recording flag, and the static DeleteFiles removes both history files.
 */
using Agilent.SA.Application.Controls;
using Agilent.SA.SystemInternal;
using System;
using System.IO;
using System.Windows.Forms;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// One instance owns one writer and one sequence counter, so all recorded lines from that
    /// instance share a single numbering that restarts at each StartRecorder.
    /// </summary>
    public class KeyRecorderService : IKeyRecorderService
    {
        // Functions required for IKeyRecorderService:
        // StartRecorder()   - starts recorder after readying files, etc.
        // StopRecorder()    - stops recorder after writing closing lines, flushing file
        // RecordSoftkey()
        // RecordHardkey()
        // RecordArrowKey()
        // Enabled     - readonly, returns whether recording is in progress


        // Keep the most recent History file and previous file
        public static string _keyHistFile = Environment.CurrentDirectory + "\\Diagnostics\\KeystrokeHistory.txt";
        
        /// <summary>
        /// Both paths are static and are built once, from the working directory at the time the
        /// type is first initialized. This path receives the current file when StartRecorder finds
        /// that the file was created before today.
        /// </summary>
        public static string _oldKeyHistFile = Environment.CurrentDirectory + "\\Diagnostics\\OldKeystrokeHistory.txt";
        
        /// <summary>
        /// Null until StartRecorder opens a file, and set back to null by StopRecorder, so
        /// StopRecorder can tell whether there is anything to close.
        /// </summary>
        private StreamWriter _recStream;
        /// <summary>
        /// Every Record method checks this flag first. It becomes true only after StartRecorder has
        /// opened the file without an exception.
        /// </summary>
        private bool _recording;
        /// <summary>
        /// It is incremented just before each line is written, so the first keystroke of a session
        /// is numbered 1.
        /// </summary>
        private int _seqNum;   // sequence number when in Record mode

        /// <summary>
        /// Only prepares the folder. No file is opened here, so recording stays off until
        /// StartRecorder is called.
        /// </summary>
        public KeyRecorderService()
        {
            // Any failure while creating the folder is published to the message logger and not
            // rethrown, so construction always completes, and StartRecorder may then fail when it
            // tries to create the file.
            try
            {
                // to be safe, check that Diagnostics directory exists First
                    string curDir = Path.GetFullPath(Environment.CurrentDirectory);
                    // The Diagnostics folder is checked and created only when the full path of the
                    // working directory is not empty.
                    if (curDir != "")
                    {
                        // This gives the same folder that the static file paths point into, as
                        // long as the working directory has not changed since those paths were
                        // built.
                        curDir = curDir + "\\Diagnostics";

                        //Create our Log Directory if it doesn't exist
                        if (!Directory.Exists(curDir))
                        {
                            // CreateDirectory also creates any missing parent folders. It sits
                            // behind the Exists check, so an existing folder is left untouched.
                            Directory.CreateDirectory(curDir);
                        }

                        // These three assignments match the field defaults. They run only when the
                        // folder step succeeds.
                        _recStream = null;// default, in case we don't open OK
                        _recording = false;
                        _seqNum = 0;   // sequence number when in Record mode
                    }
             }catch (Exception e)
            {
                // The exception is only reported. The fields keep their default values, so the
                // object is still usable.
                MessageLogger.Instance.PublishException("Keyrecorderservice::Keyrecorderservice", e);
            }
        }
        // start recording keystrokes to a text file
        public void StartRecorder()
        {
            // The try covers only the opening of the file. If anything here throws, the method
            // returns before AutoFlush, the flag and the header lines are touched.
            try
            {
                // If there is no file, create it  If the file exists and was created today then append  If it is from a day or more gone, move it to the backup file.
                if (File.Exists(_keyHistFile))
                {
                    // Only the date part of the creation time is compared. For example, a file
                    // created yesterday at 23:50 has a Date of yesterday at midnight, which is
                    // before Today, so it is rotated. A file created today at 00:01 gives Date
                    // equal to Today and is appended to.
                    if (File.GetCreationTime(_keyHistFile).Date < DateTime.Today) // if not created today, 
                    {
                        // copy it to a backup file first
                        if (File.Exists(_oldKeyHistFile))
                        {
                            // File.Move throws if its destination already exists, so the older
                            // backup is deleted first. Only one earlier day is ever kept.
                            File.Delete(_oldKeyHistFile);
                        }
                        // After the move no file exists at the current path, so the CreateText
                        // calls below start a new, empty file.
                        File.Move(_keyHistFile, _oldKeyHistFile);
                        // and empty current file
                        // seems to get an exception if file is open, so always close it
                       _recStream = File.CreateText(_keyHistFile);
                       // The empty file is closed before its creation time is set to now, so that
                       // the next StartRecorder's date check measures from this rotation and not
                       // from any earlier time.
                       _recStream.Close();
                       // Reset file creation time
                       File.SetCreationTime(_keyHistFile, DateTime.Now);
                       // reopen for writing
                       _recStream = File.CreateText(_keyHistFile);
                       // The "File created" line is written only when a new file is started.
                       // Appending to a file from today adds just the session header below.
                       _recStream.WriteLine("File created " + DateTime.Now.ToString());
                    }
                    else
                    {
                       // Keeps today's earlier sessions. New lines go after whatever StopRecorder
                       // or earlier keystrokes wrote.
                       _recStream = File.AppendText(_keyHistFile);
                    }
                }
                else  // no file, make one
                {
                    // CreateText creates the file in the Diagnostics folder. If that folder is
                    // missing, the call throws and the catch below disables recording.
                    _recStream = File.CreateText(_keyHistFile);
                    _recStream.WriteLine("File created " + DateTime.Now.ToString());
                }
            }
            catch (Exception e)
            {
                // A failure to open the file is only reported. Recording stays off, so every
                // Record call returns at once.
                MessageLogger.Instance.PublishException("Keyrecorderservice::StartRecorder", e);
                _recording = false;
                return;
            }

            // Each keystroke line is pushed to the file as it is written, so the log stays current
            // even if StopRecorder is never reached.
            _recStream.AutoFlush = true;
            // The flag is set only after the stream is ready, which keeps the Record methods from
            // ever writing to a null stream on this path.
            _recording = true;
            
            // Numbering restarts with every session, so a file appended several times on one day
            // holds several runs, each starting at 1 after its own StartRecording line.
            _seqNum = 0;   // sequence number when in Record mode
            // DateTime.ToString uses the current culture's date format, so the timestamp text
            // depends on machine settings.
            string startStr = "StartRecording " + DateTime.Now.ToString();
            _recStream.WriteLine(startStr);
            // Describes the layout of the keystroke lines that follow. Their actual text comes
            // from FPKeystroke's string form.
            _recStream.WriteLine("Format: seq#, keycode, keyname");

        }

        // stop recording keystrokes TO a text file
        public void StopRecorder ()
        {

            // The timestamp is built before the null check but written only when a stream is open.
            string endStr = "StopRecording " + DateTime.Now.ToString();
            // I think null means that we were not able to create a file or write to it
            if (_recStream != null)
            {
                // The closing line is written and flushed before Close, then the field is cleared,
                // so a second StopRecorder call writes nothing and does not touch a closed stream.
                _recStream.WriteLine(endStr);
                _recStream.Flush();
                _recStream.Close();
                _recStream = null;
            }
            // The flag is cleared even when no stream was open, so calling StopRecorder without
            // StartRecorder is harmless.
            _recording = false;
        }

        // do the work of recording the softkey
        public void RecordSoftkey(Keys keyValue, string keyText)
        {

            // this is called only when recording keystrokes and a softkey was pressed

            if (!_recording)
            {
                // We expect to get a call for every keystroke if this app is the active app
                // if recording is not on,
                return;
            }
            // The counter grows only when a line is actually written, so the numbers in the file
            // have no gaps.
            _seqNum++;
            // Only an empty label is replaced with the placeholder. A null keyText is passed
            // through unchanged.
            if (keyText == "")
            {
                keyText = "softkeyname???";
            }
            // in this case, the keyText is the Softkey label, saved as
            FPKeystroke fpKey = new FPKeystroke(_seqNum, keyValue, keyText);
            // WriteLine with an object argument writes that object's ToString result as one line.
            _recStream.WriteLine(fpKey);

        }

        // Do the work of recording the hard key
        public void RecordHardkey(Keys keyValue)
        {

            // this is called only when recording keystrokes and ahardkey press was detected
            // key values are keys constants defined in System.Windows.Form

            if (!_recording)
            {
                // this call
                // We expect to get a call for every keystroke if this app is the active app
                // if recording is not on,
                return;
            }

            // The switch compares the full Keys value, including the modifier bits, so Control+S
            // and Control+Shift+S are separate values and each one matches only its own case.
            switch (keyValue)
            {
                // The numeric-keypad digit and the top-row digit share one label, but keyValue
                // keeps the actual code, so the two can still be told apart in the log. The same
                // pattern applies to every digit case below.
                case (Keys.NumPad0):
                case (Keys.D0):
                    {
                       _seqNum++;
                       FPKeystroke d0Key = new FPKeystroke(_seqNum, keyValue, "0");
                       _recStream.WriteLine(d0Key);
                        break;
                    }
                case (Keys.NumPad1):
                case (Keys.D1):
                    {

                       _seqNum++;
                       FPKeystroke d1Key = new FPKeystroke(_seqNum, keyValue, "1");
                       _recStream.WriteLine(d1Key);
                        break;
                    }
                case (Keys.NumPad2):
                case (Keys.D2):
                    {

                       _seqNum++;
                       FPKeystroke d2Key = new FPKeystroke(_seqNum, keyValue, "2");
                       _recStream.WriteLine(d2Key);
                        break;
                    }
                case (Keys.NumPad3):
                case (Keys.D3):
                    {

                       _seqNum++;
                       FPKeystroke d3Key = new FPKeystroke(_seqNum, keyValue, "3");
                       _recStream.WriteLine(d3Key);
                        break;
                    }
                case (Keys.NumPad4):
                case (Keys.D4):
                    {

                       _seqNum++;
                       FPKeystroke d4Key = new FPKeystroke(_seqNum, keyValue, "4");
                       _recStream.WriteLine(d4Key);
                        break;
                    }
                case (Keys.NumPad5):
                case (Keys.D5):
                    {

                       _seqNum++;
                       FPKeystroke d5Key = new FPKeystroke(_seqNum, keyValue, "5");
                       _recStream.WriteLine(d5Key);
                        break;
                    }
                case (Keys.NumPad6):
                case (Keys.D6):
                    {

                       _seqNum++;
                       FPKeystroke d6Key = new FPKeystroke(_seqNum, keyValue, "6");
                       _recStream.WriteLine(d6Key);
                        break;
                    }
                case (Keys.NumPad7):
                case (Keys.D7):
                    {

                       _seqNum++;
                       FPKeystroke d7Key = new FPKeystroke(_seqNum, keyValue, "7");
                       _recStream.WriteLine(d7Key);
                        break;
                    }
                case (Keys.NumPad8):
                case (Keys.D8):
                    {

                       _seqNum++;
                       FPKeystroke d8Key = new FPKeystroke(_seqNum, keyValue, "8");
                       _recStream.WriteLine(d8Key);
                        break;
                    }
                case (Keys.NumPad9):
                case (Keys.D9):
                    {

                       _seqNum++;
                       FPKeystroke d9Key = new FPKeystroke(_seqNum, keyValue, "9");
                       _recStream.WriteLine(d9Key);
                        break;
                    }
                // Keypad Subtract and the main-keyboard minus key get different labels, unlike the
                // digits.
                case (Keys.Subtract):
                    {
                       _seqNum++;
                       FPKeystroke subKey = new FPKeystroke(_seqNum, keyValue, "Subtract");
                       _recStream.WriteLine(subKey);
                        break;
                    }
                case (Keys.OemMinus):
                    {
                       _seqNum++;
                        FPKeystroke mKey = new FPKeystroke(_seqNum, keyValue, "Minus");
                       _recStream.WriteLine(mKey);
                        break;
                    }
                // Both the main-keyboard period and the keypad decimal point are labelled
                // "Decimal", with keyValue keeping which one was pressed.
                case (Keys.OemPeriod):
                case (Keys.Decimal):
                    {

                       _seqNum++;
                       FPKeystroke decKey = new FPKeystroke(_seqNum, keyValue, "Decimal");
                       _recStream.WriteLine(decKey);
                        break;
                    }
                case (Keys.Back):
                    {

                       _seqNum++;
                       // The literal Keys.Back equals keyValue in this case, so writing the
                       // constant gives the same result as passing keyValue.
                       FPKeystroke bspKey = new FPKeystroke(_seqNum, Keys.Back, "Back");
                       _recStream.WriteLine(bspKey);
                        break;
                    }

                case (Keys.Enter):
                    {

                       _seqNum++;
                       FPKeystroke enterKey = new FPKeystroke(_seqNum, Keys.Enter, "Enter");
                       _recStream.WriteLine(enterKey);
                        break;
                    }
                case (Keys.Escape):
                    {

                       _seqNum++;
                       FPKeystroke escKey = new FPKeystroke(_seqNum, Keys.Escape, "Escape");
                       _recStream.WriteLine(escKey);
                        break;
                    }
                // Next and Prior are both labelled "File", so only the keycode field tells them
                // apart in the history.
                case (Keys.Next):
                    {

                       _seqNum++;
                       FPKeystroke dnKey = new FPKeystroke(_seqNum, keyValue, "File");
                       _recStream.WriteLine(dnKey);
                        break;
                    }
                case (Keys.Prior):
                    {

                       _seqNum++;
                       FPKeystroke upKey = new FPKeystroke(_seqNum, keyValue, "File");
                       _recStream.WriteLine(upKey);
                        break;
                    }
                case (Keys.Help):
                    {

                       _seqNum++;
                       FPKeystroke helpKey = new FPKeystroke(_seqNum, keyValue, "Help");
                       _recStream.WriteLine(helpKey);
                        break;
                    }
                case (Keys.VolumeUp):
                    {

                       _seqNum++;
                       FPKeystroke volUpKey = new FPKeystroke(_seqNum, keyValue, "VolumeUp");
                       _recStream.WriteLine(volUpKey);
                        break;
                    }
                case (Keys.VolumeDown):
                    {

                       _seqNum++;
                       FPKeystroke volDownKey = new FPKeystroke(_seqNum, keyValue, "VolumeDown");
                       _recStream.WriteLine(volDownKey);
                        break;
                    }
                case (Keys.VolumeMute):
                    {

                       _seqNum++;
                       FPKeystroke muteKey = new FPKeystroke(_seqNum, keyValue, "Mute");
                       _recStream.WriteLine(muteKey);
                        break;
                    }

                // shift hard keys

                case (Keys.Control | Keys.S):
                    {

                       // From here on each case matches one exact modifier combination, and the
                       // label written is that combination's name.
                       _seqNum++;
                       FPKeystroke s_key = new FPKeystroke(_seqNum, Keys.Control | Keys.S, "Save");
                       _recStream.WriteLine(s_key);
                        break;
                    }
                case (Keys.Control | Keys.R):
                    {

                       _seqNum++;
                       FPKeystroke r_key = new FPKeystroke(_seqNum, Keys.Control | Keys.R, "Recall");
                       _recStream.WriteLine(r_key);
                        break;
                    }
                case (Keys.Control | Keys.U):
                    {

                       _seqNum++;
                       FPKeystroke u_key = new FPKeystroke(_seqNum, Keys.Control | Keys.U, "Preset");
                       _recStream.WriteLine(u_key);
                        break;
                    }
                case (Keys.Control | Keys.L):
                    {

                       _seqNum++;
                       FPKeystroke l_key = new FPKeystroke(_seqNum, Keys.Control | Keys.L, "SplitScreen");
                       _recStream.WriteLine(l_key);
                        break;
                    }
                case (Keys.Control | Keys.M):
                    {

                       _seqNum++;
                       FPKeystroke m_key = new FPKeystroke(_seqNum, Keys.Control | Keys.M, "ModePreset");
                       _recStream.WriteLine(m_key);
                        break;
                    }

                case (Keys.Control | Keys.P):
                    {

                       _seqNum++;
                       FPKeystroke p_key = new FPKeystroke(_seqNum, Keys.Control | Keys.P, "Print");
                       _recStream.WriteLine(p_key);
                        break;
                    }
                case (Keys.Control | Keys.Shift | Keys.L):
                    {

                        _seqNum++;
                        // Control+Shift+L also uses the "File" label, making three different
                        // keycodes that share it.
                        FPKeystroke shift_l_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Shift | Keys.L, "File");
                        _recStream.WriteLine(shift_l_key);
                        break;
                    }
            

                case (Keys.Control | Keys.Shift | Keys.F):
                    {

                       _seqNum++;
                       FPKeystroke shift_f_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Shift | Keys.F, "Frequency");
                       _recStream.WriteLine(shift_f_key);
                        break;
                    }

                case (Keys.Control | Keys.Shift | Keys.S):
                    {

                       _seqNum++;
                       FPKeystroke shift_s_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Shift | Keys.S, "Span");
                       _recStream.WriteLine(shift_s_key);
                        break;
                    }

                case (Keys.Control | Keys.Shift | Keys.A):
                    {


                       _seqNum++;
                       FPKeystroke shift_a_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Shift | Keys.A, "Amplitude");
                       _recStream.WriteLine(shift_a_key);
                        break;
                    }

                case (Keys.Control | Keys.Shift | Keys.O):
                    {


                       _seqNum++;
                       FPKeystroke shift_o_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Shift | Keys.O, "Input/Output");
                       _recStream.WriteLine(shift_o_key);
                        break;
                    }
                case (Keys.Control | Keys.Shift | Keys.V):
                    {

                       _seqNum++;
                       FPKeystroke shift_v_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Shift | Keys.V, "View/Display");
                       _recStream.WriteLine(shift_v_key);
                        break;
                    }
                case (Keys.Control | Keys.Shift | Keys.C):
                    {

                       _seqNum++;
                       FPKeystroke shift_c_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Shift | Keys.C, "AutoCouple");
                       _recStream.WriteLine(shift_c_key);
                        break;
                    }
                case (Keys.Control | Keys.Shift | Keys.E):
                    {

                       _seqNum++;
                       FPKeystroke shift_e_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Shift | Keys.E, "Source");
                       _recStream.WriteLine(shift_e_key);
                        break;
                    }
                case (Keys.Control | Keys.Shift | Keys.K):
                    {

                       _seqNum++;
                       FPKeystroke shift_k_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Shift | Keys.K, "Marker");
                       _recStream.WriteLine(shift_k_key);
                        break;
                    }
                case (Keys.Control | Keys.Shift | Keys.P):
                    {

                       _seqNum++;
                       FPKeystroke shift_p_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Shift | Keys.P, "PeakSearch");
                       _recStream.WriteLine(shift_p_key);
                        break;
                    }
                case (Keys.Control | Keys.Shift | Keys.Q):
                    {


                       _seqNum++;
                       FPKeystroke shift_q_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Shift | Keys.Q, "QuickSave");
                       _recStream.WriteLine(shift_q_key);
                        break;
                    }
                case (Keys.Control | Keys.Shift | Keys.T):
                    {

                       _seqNum++;
                       FPKeystroke shift_t_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Shift | Keys.T, "Trigger");
                       _recStream.WriteLine(shift_t_key);
                        break;
                    }
                case (Keys.Control | Keys.Shift | Keys.W):
                    {

                       _seqNum++;
                       FPKeystroke shift_w_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Shift | Keys.W, "ControlSweep");
                       _recStream.WriteLine(shift_w_key);
                        break;
                    }
                // Control+Alt+R and Control+Shift+R are different values in the Keys flags enum,
                // so they are logged as "Restart" and "Return" respectively.
                case (Keys.Control | Keys.Alt | Keys.R):
                    {

                       _seqNum++;
                       FPKeystroke ctrl_alt_r_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Alt | Keys.R, "Restart");
                       _recStream.WriteLine(ctrl_alt_r_key);
                        break;
                    }
                case (Keys.Control | Keys.Shift | Keys.R):
                    {

                       _seqNum++;
                       FPKeystroke shift_r_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Shift | Keys.R, "Return");
                       _recStream.WriteLine(shift_r_key);
                        break;
                    }
                case (Keys.Control | Keys.Shift | Keys.Z):
                    {

                       _seqNum++;
                       FPKeystroke shift_z_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Shift | Keys.Z, "Zoom");
                       _recStream.WriteLine(shift_z_key);
                        break;
                    }
                case (Keys.Control | Keys.Shift | Keys.N):
                    {

                       _seqNum++;
                       FPKeystroke shift_n_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Shift | Keys.N, "NextWindow");
                       _recStream.WriteLine(shift_n_key);
                        break;
                    }
                case (Keys.Control | Keys.Alt | Keys.T):
                    {

                       _seqNum++;
                       FPKeystroke ctrl_alt_t_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Alt | Keys.T, "TraceDetector");
                       _recStream.WriteLine(ctrl_alt_t_key);
                        break;
                    }
                case (Keys.Control | Keys.Alt | Keys.B):
                    {

                       _seqNum++;
                       FPKeystroke ctrl_alt_b_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Alt | Keys.B, "Bandwidth");
                       _recStream.WriteLine(ctrl_alt_b_key);
                        break;
                    }
                case (Keys.Control | Keys.Alt | Keys.N):
                    {

                       _seqNum++;
                       FPKeystroke ctrl_alt_n_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Alt | Keys.N, "MarkerTo");
                       _recStream.WriteLine(ctrl_alt_n_key);
                        break;
                    }
                case (Keys.Control | Keys.Alt | Keys.F):
                    {

                       _seqNum++;
                       FPKeystroke ctrl_alt_f_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Alt | Keys.F, "MarkerFunction");
                       _recStream.WriteLine(ctrl_alt_f_key);
                        break;
                    }
                case (Keys.Control | Keys.Shift | Keys.M):
                    {

                       _seqNum++;
                       FPKeystroke ctrl_shift_m_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Shift | Keys.M, "Mode");
                       _recStream.WriteLine(ctrl_shift_m_key);
                        break;
                    }
                case (Keys.Control | Keys.Shift | Keys.Y):
                    {

                       _seqNum++;
                       FPKeystroke ctrl_shift_y_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Shift | Keys.Y, "System");
                       _recStream.WriteLine(ctrl_shift_y_key);
                        break;
                    }
                case (Keys.Control | Keys.Alt | Keys.E):
                    {

                       _seqNum++;
                       FPKeystroke ctrl_alt_e_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Alt | Keys.E, "ModeSetup");
                       _recStream.WriteLine(ctrl_alt_e_key);
                        break;
                    }
                case (Keys.Control | Keys.Alt | Keys.M):
                    {

                       _seqNum++;
                       FPKeystroke ctrl_alt_m_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Alt | Keys.M, "Measure");
                       _recStream.WriteLine(ctrl_alt_m_key);
                        break;
                    }
                case (Keys.Control | Keys.Alt | Keys.U):
                    {

                       _seqNum++;
                       FPKeystroke ctrl_alt_u_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Alt | Keys.U, "MeasSetup");
                       _recStream.WriteLine(ctrl_alt_u_key);
                        break;
                    }
                case (Keys.Control | Keys.Alt | Keys.S):
                    {

                       _seqNum++;
                       FPKeystroke ctrl_alt_s_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Alt | Keys.S, "Single");
                       _recStream.WriteLine(ctrl_alt_s_key);
                        break;
                    }
                case (Keys.Control | Keys.Alt | Keys.C):
                    {

                       _seqNum++;
                       FPKeystroke ctrl_alt_c_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Alt | Keys.C, "Continuous");
                       _recStream.WriteLine(ctrl_alt_c_key);
                        break;
                    }
                case (Keys.Control | Keys.Shift | Keys.B):
                    {

                       _seqNum++;
                       FPKeystroke ctrl_shift_b_key = new FPKeystroke(_seqNum, Keys.Control | Keys.Shift | Keys.B, "FullScreen");
                       _recStream.WriteLine(ctrl_shift_b_key);
                        break;
                    }
                // these keys not defined
                case (Keys.Control | Keys.Shift | Keys.D):
                // These combinations are matched on purpose and then dropped. No line is written
                // and the sequence number does not change.
                case (Keys.Control | Keys.Shift | Keys.G):
                case (Keys.Control | Keys.Shift | Keys.H):
                case (Keys.Control | Keys.Shift | Keys.I):
                case (Keys.Control | Keys.Shift | Keys.J):
                case (Keys.Control | Keys.Shift | Keys.U):
                case (Keys.Control | Keys.Shift | Keys.X):
                case (Keys.Control | Keys.Alt | Keys.D):
                case (Keys.Control | Keys.Alt | Keys.O):
                case (Keys.Control | Keys.Alt | Keys.P):
                case (Keys.Control | Keys.Alt | Keys.Q):
                    break;

            // Any key not listed above is ignored in the same way, without consuming a sequence
            // number.
            default:


                break;
            }


        }

        // do the work of recording the arrow key
        public void RecordArrowKey(Keys keyValue)
        {

            // this is called only when recording keystrokes and an arrow key press was detected
            // key values are keys constants defined in System.Windows.Form

            if (!_recording)
            {
                // We expect to get a call for every keystroke if this app is the active app
                // if recording is not on,
                return;
            }

            // There is no default case, so any value other than the six matched here falls through
            // without writing or counting.
            switch (keyValue)
            {
                case (Keys.Down):
                    {

                       _seqNum++;
                       FPKeystroke dnKey = new FPKeystroke(_seqNum, Keys.Down, "Down");
                       _recStream.WriteLine(dnKey);
                        break;
                    }
                case (Keys.Up):
                    {

                       _seqNum++;
                       FPKeystroke upKey = new FPKeystroke(_seqNum, Keys.Up, "Up");
                       _recStream.WriteLine(upKey);
                        break;
                    }

               case (Keys.Right):
               // Control+Shift+Up is recorded with the label "Right", while keyValue keeps the
               // real combination for the keycode field.
               case (Keys.Up | Keys.Control | Keys.Shift):
               {

                  _seqNum++;
                  FPKeystroke fKey = new FPKeystroke(_seqNum, keyValue, "Right");
                  _recStream.WriteLine(fKey);
                    break;
                }
               case (Keys.Left):
               // Control+Shift+Down is recorded as "Left" in the same way.
               case (Keys.Down | Keys.Control | Keys.Shift):
               {

                  _seqNum++;
                  FPKeystroke lKey = new FPKeystroke(_seqNum, keyValue, "Left");
                  _recStream.WriteLine(lKey); break;
                    }
            }

        }

        // Recording being done?
        public bool Enabled
        {
            // Returns true only between a successful StartRecorder and the next StopRecorder.
            get { return _recording; }
        }
        public string Name
        {
            // A fixed string, the same for every instance.
            get { return "KeyRecorderService"; }
        }
        //
        // file naming
        //
        public string KeyHistoryFile
        {
            // Returns the static path of the current history file, not the backup path.
            get { return _keyHistFile; }
        }
        //
        // When app stops, current history file should be deleted (including previous)
        //

        public static void DeleteFiles()
        {

          // Any exception is swallowed, so this method never reports a failure to its caller.
          try
          {
              // if our directory is missing, dont even check..we wont find the files anyway
              if (Directory.Exists(Path.GetDirectoryName(_keyHistFile)))
              {
                  // The directory check comes first because File.Delete throws when the folder is
                  // missing. A missing file inside an existing folder is simply not deleted, with
                  // no error.
                  File.Delete(_keyHistFile);
              }
              if (Directory.Exists(Path.GetDirectoryName(_oldKeyHistFile)))
              {
                  File.Delete(_oldKeyHistFile);
              }
          }
          catch (Exception)
          {
          }       
        }
    }
}
