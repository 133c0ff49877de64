/*
 * Builds a service soft-key panel with a rotary On/Off key for the key recorder and a key that
 * opens the recorded keystroke history in Notepad. The rotary key is bound to the
 * "KeyRecorderState" boolean parameter taken from the system data service, so it reads and changes
 * that parameter directly. Both keys are disabled at construction if no key recorder service is
 * registered. The history key looks the service up again on each click to get the current history
 * file path.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Diagnostics;

using Agilent.SA.IACUI;
using Agilent.SA.Application;
using Agilent.SA.Application.Controls;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.LicenseHandlerInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.Types;
using Keysight.SA.Data;

using Agilent.SA.CdfApiWrapper.FrontPanel;

namespace Agilent.SA.IACUI.Service
{
    class KeyRecorderPanelInfo : SoftPanelInfo
    {
        private IRotarySoftKeyInfo _keyRecorderBtn;
        private IImmediateActionSoftKeyInfo _showKeyHistoryBtn;

        public KeyRecorderPanelInfo(IDataDictionary data)
            : base(data)
        {
            Initialize();
        }

        /// <summary>
        /// Initializes the panel structure
        /// </summary>
        private void Initialize()
        {
            this.Title = "Key Recorder";
            this.Name = typeof(KeyRecorderPanelInfo).Name;

            // The factory is handed the still-null field, so the instance's type comes from the
            // field's declared type.
            _keyRecorderBtn = SoftKeyInfoFactory.CreateInstance(_keyRecorderBtn);
            _showKeyHistoryBtn = SoftKeyInfoFactory.CreateInstance(_showKeyHistoryBtn);

            _keyRecorderBtn.ButtonStyle = RotaryStyle.Default;
            _keyRecorderBtn.Enabled = true;
            _keyRecorderBtn.HelpContext = -1;
            _keyRecorderBtn.KeyState = SoftKeyStates.Normal;
            _keyRecorderBtn.Name = "_keyRecorderBtn";
            _keyRecorderBtn.UserEnabled = false;
            _keyRecorderBtn.Visible = true;
            _keyRecorderBtn.LabelText1 = "Key Recorder";
            _keyRecorderBtn.ButtonData = false;

            _showKeyHistoryBtn.ButtonStyle = ImmediateActionStyle.Default;
            _showKeyHistoryBtn.Enabled = true;
            _showKeyHistoryBtn.HelpContext = -1;
            _showKeyHistoryBtn.KeyState = SoftKeyStates.Normal;
            _showKeyHistoryBtn.Name = "_showKeyHistoryBtn";
            _showKeyHistoryBtn.UserEnabled = false;
            _showKeyHistoryBtn.Visible = true;
            _showKeyHistoryBtn.LabelText1 = "Show Keystroke";
            _showKeyHistoryBtn.ButtonData = false;
            _showKeyHistoryBtn.Click += OnShowKeyHistoryClick;

            this.Add(_keyRecorderBtn);
            this.Add(_showKeyHistoryBtn);

            ISystemDataService systemData = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (systemData != null)
            {

                // The `as` cast yields null when the entry is missing or is not a boolean
                // parameter, and the key is then bound to null.
                IBooleanParameter enabled = systemData["KeyRecorderState"] as IBooleanParameter;
                _keyRecorderBtn.SelectedBooleanParameter = enabled;
                // Adds the two labels the rotary key shows for the bound boolean.
                _keyRecorderBtn.AddElement("On", "Off");
            }

            IKeyRecorderService kr = InstrumentServiceProvider.GetService<IKeyRecorderService>();

            // The service is checked only once here, so a service registered later leaves both
            // keys disabled for the life of this panel.
            if (kr == null)
            {
                _keyRecorderBtn.Enabled = false;              
                _showKeyHistoryBtn.Enabled = false;
            }
        }

        private void OnShowKeyHistoryClick(object sender, EventArgs e)
        {
            IKeyRecorderService kr = InstrumentServiceProvider.GetService<IKeyRecorderService>();

            if (kr != null)
            {
                // KeyHistoryFile is read at click time, so Notepad opens whatever file the
                // recorder is currently writing.
                string keyRecordFile = kr.KeyHistoryFile;
                Process p = new Process();
                p.StartInfo.FileName = "notepad";
                // A null or empty path is passed through unchanged. Otherwise embedded quotes are
                // stripped and the path is wrapped in quotes, so a path with spaces reaches
                // Notepad as one argument: C:\My Logs\keys.txt becomes "C:\My Logs\keys.txt".
                p.StartInfo.Arguments = String.IsNullOrEmpty(keyRecordFile) ? keyRecordFile : "\"" + keyRecordFile.Replace("\"", String.Empty) + "\"";
                p.Start();
                // Disposing right after Start only releases this process handle. Notepad keeps
                // running and is not waited on.
                p.Dispose();
            }
        }

    }
}
