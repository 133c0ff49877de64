using System;
using System.Windows.Forms;
using System.Xml.Serialization;

using Agilent.SA.IACUI;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.Ccl.Api.UI.Gui.Dialogs;
using System.IO;



namespace Agilent.SA.IACUI.Service
{
    /// <summary>
    /// Soft-key panel that picks a log file and starts key-press logging, presetting the instrument
    /// settings before logging begins.
    /// </summary>
    internal class KeyLogTestPanelInfo : SoftPanelInfo
    {
        private IImmediateActionSoftKeyInfo _startLoggingBtn;
        private IImmediateActionSoftKeyInfo _fileNameBtn;
        private InstrumentSaveFileDialog _fileDialog;

        /// <summary>
        /// Static, so a file chosen in the dialog survives when the panel is rebuilt and is shared
        /// by every instance.
        /// </summary>
        private static String _fileName;

        private FileDirectoryNameEntryPanel _fileDirectoryNameEntryPanel;

        public KeyLogTestPanelInfo(IDataDictionary data)
            : base(data)
        {
            Initialize();
            // Only the first instance sets the default; later instances keep whatever file was
            // chosen earlier.
            if(null == _fileName)
            {
                // The default is resolved against the working directory at construction time, so a
                // later change of directory does not move it.
                _fileName = Path.GetFullPath(Path.Combine(Directory.GetCurrentDirectory(), "FrontPanelLog.txt"));
            }
        }

        /// <summary>
        /// Initializes the panel structure
        /// </summary>

        private void Initialize()
        {
            this.Title = "FP State Logger";
            this.Name = typeof(KeyLogTestPanelInfo).Name;
            
            _startLoggingBtn = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_startLoggingBtn);
            _fileNameBtn = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_fileNameBtn);

            _startLoggingBtn.ButtonStyle = ImmediateActionStyle.Default;
            _startLoggingBtn.Enabled = true;
            _startLoggingBtn.HelpContext = -1;
            _startLoggingBtn.KeyState = SoftKeyStates.Normal;
            _startLoggingBtn.Name = "_startLoggingBtn";
            _startLoggingBtn.UserEnabled = false;
            _startLoggingBtn.Visible = true;
            _startLoggingBtn.LabelText1 = "Start Logging";
            _startLoggingBtn.Click += OnStartLoggingClick;

            _fileNameBtn.ButtonStyle = ImmediateActionStyle.Default;
            _fileNameBtn.Enabled = true;
            _fileNameBtn.HelpContext = -1;
            _fileNameBtn.KeyState = SoftKeyStates.Normal;
            _fileNameBtn.Name = "_fileNameBtn";
            _fileNameBtn.UserEnabled = false;
            _fileNameBtn.Visible = true;
            _fileNameBtn.LabelText1 = "Log File ...";
            _fileNameBtn.Click += OnFileNameBtnClick;

            this.Add(_startLoggingBtn);
            this.Add(_fileNameBtn);

            // save dialog for file name entry
            _fileDirectoryNameEntryPanel = new FileDirectoryNameEntryPanel();
            _fileDialog = new InstrumentSaveFileDialog();
            _fileDialog.AddExtension = true;

            // Configure the main menu keys - must not conflict with the standard file dialog control keys.
            _fileDialog.MainMenuSetup.SaveNowKey = 112;
            // The dialog's key numbers must stay distinct within each menu; the entry menus reuse
            // 117 and 118, which is allowed because only one menu is shown at a time.
            _fileDialog.MainMenuSetup.ChangeDirectoryKey = 113;
            _fileDialog.MainMenuSetup.EnterFileNameKey = 114;
            _fileDialog.MainMenuSetup.EnterFileTypeKey = 115;
            _fileDialog.MainMenuSetup.UpDirectoryKey = 116;
            _fileDialog.MainMenuSetup.NewFolderKey = 117;
            _fileDialog.MainMenuSetup.CancelKey = 118;

            // Configure the file name enter key menu keys
            _fileDialog.FileNameEntryMenuSetup.DoneKey = 118;
            _fileDialog.FileNameEntryMenuSetup.SpaceKey = 117;
            _fileDialog.FileNameEntryMenuSetup.AlphaEditor = _fileDirectoryNameEntryPanel.AlphaEditor;

            // Configure the folder name enter menu keys
            _fileDialog.FolderNameEntryMenuSetup.DoneKey = 118;
            _fileDialog.FolderNameEntryMenuSetup.SpaceKey = 117;
            _fileDialog.FolderNameEntryMenuSetup.AlphaEditor = _fileDirectoryNameEntryPanel.AlphaEditor;
        }

        /// <summary>
        /// Only the entry panel is disposed here; the save dialog is left to the base class or the
        /// garbage collector.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _fileDirectoryNameEntryPanel != null)
            {
                _fileDirectoryNameEntryPanel.Dispose();
            }

            base.Dispose(disposing);
        }

        private void OnStartLoggingClick(object sender, EventArgs e)
        {
            // Recording starts before the preset, so the preset itself is captured in the log.
            KeyLogTester.StartRecording(_fileName);
            IStateManager stateManager = InstrumentServiceProvider.GetService<IStateManager>();
            if (null != stateManager)
            {
                stateManager.Preset(PresetType.SettingsOnly);
            }

            // This result is not null-checked, unlike the state manager above.
            IMessageService ms = InstrumentServiceProvider.GetService<IMessageService>();
            ms.PostAdvisoryMsg("Now key press logging... Press Mute button to stop");
        }
        private void OnFileNameBtnClick(object sender, EventArgs e)
        {

            _fileDialog.Filter = "KeyLog File(*.txt)|*.txt";


            // A new file may be named as the log target; only its folder must exist.
            _fileDialog.CheckFileExists = false;
            _fileDialog.CheckPathExists = true;

            // We want the standard Save File Dialog to shown - but we also want it to show it
            // somewhat above the filename entry area (at the bottom of the screen).  So we scrunch it vertically
            // to give the user a vertical window to look through (as you are scrolling up and down the directory list
            // you want to be able to see a good number of files.
            _fileDialog.LeftPad = 168;
            _fileDialog.RightPad = 298;
            _fileDialog.TopPad = 192;
            _fileDialog.BottomPad = 192;
            _fileDialog.FileExtension = "txt";
            _fileDialog.FileNamePrefix = "KeyLog";
            _fileDialog.InitialDirectory = Directory.GetCurrentDirectory();

            DialogResult result = _fileDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                // The path is stored only on OK; a cancel keeps the previous file name.
                _fileName = Path.GetFullPath(_fileDialog.FileName);
            }


        } // end OnFileNameBtnClick


    } // end class KeyLogTestPanelInfo
} // end namespace
