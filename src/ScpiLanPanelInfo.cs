/*
 * Builds the SCPI LAN panel with five two-state keys that switch the Telnet, socket, SICL and
 * HiSLIP remote servers and automatic device clear on disconnect. Initialize first reads the port
 * and device numbers from the SCPI server's session info and writes them into the key labels; when
 * there is no server service, built-in fallback numbers are used instead. It then binds each key
 * to a boolean parameter from the system data service and hides any key whose parameter has
 * DefaultEnableState false. The auto device clear key starts hidden and is shown only when its
 * parameter exists.
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.AppCommon;
using Agilent.SA.BaseInterfaces;
using Agilent.SA.InstInterfaces;
using Keysight.SA.InstConfInterfaces;
using Keysight.SA.Data;


namespace Agilent.SA.IACUI
{
    /// <summary>
    /// This class defines the SCPI LAN panel, which turns the LAN remote control
    /// servers of the analyzer on and off.
    /// </summary>
    internal sealed class ScpiLanPanelInfo : SoftPanelInfo
    {
        /// <summary>
        /// One rotary key per switch; Initialize binds each key to the boolean parameter field of
        /// the same role below.
        /// </summary>
        private IRotarySoftKeyInfo _telnet;
        private IRotarySoftKeyInfo _socket;
        private IRotarySoftKeyInfo _siclServer;
        private IRotarySoftKeyInfo _hiSLIPServer;
        private IRotarySoftKeyInfo _autoDevClearOnDisconnect;

        /// <summary>
        /// Set only when an IScpiServer service exists, and taken from that same object through its
        /// IScpiSession view.
        /// </summary>
        private IScpiSession _scpiSession;
        private IScpiInfo _scpiInfo;

        private IBooleanParameter _telnetParam;
        private IBooleanParameter _socketParam;
        private IBooleanParameter _siclServerParam;
        private IBooleanParameter _hiSLIPServerParam;
        private IBooleanParameter _autoDeviceClearOnDisconnectParam;
        public ScpiLanPanelInfo(IDataDictionary data) : base(data) { Initialize(); }

        private void Initialize()
        {

            IxSAConfiguration systemConfiguration = InstrumentServiceProvider.GetService<IxSAConfiguration>();
            // Fallback numbers for the labels when no IScpiServer service is available; otherwise
            // they are overwritten from the session info.
            int scpiTelnetPort = 5023;
            int scpiSocketPort = 5025;
            int scpiDeviceNumber = 0;
            
            IScpiServer scpiServer = InstrumentServiceProvider.GetService<IScpiServer>();
            if(scpiServer != null)
            {
                // SessionInfo, reached through the session view, supplies the real Telnet and
                // socket ports and the HiSLIP device number.
                _scpiSession = scpiServer as IScpiSession;
                _scpiInfo = _scpiSession.SessionInfo;
                scpiTelnetPort = _scpiInfo.TelnetPort;
                scpiSocketPort = _scpiInfo.SocketPort;
                scpiDeviceNumber = _scpiInfo.HiSlipDeviceNumber;
            }

            Title = SoftpanelResources.ScpiLanTitle;
            Name = typeof(ScpiLanPanelInfo).Name;
            HelpContext = 2102;

            // SCPI Telnet button.
            _telnet = SoftKeyInfoFactory.CreateInstance(_telnet);
            _telnet.Name = @"_telnet";
            _telnet.ButtonStyle = RotaryStyle.TwoState;
            // The format resource inserts the port number into the label text, e.g. 5023 when the
            // fallback is kept.
            _telnet.SetMultilineLabels(string.Format(SoftpanelResources.ScpiTelnetPortFormat, scpiTelnetPort));
            _telnet.HelpContext = 2103;

            Add(_telnet);

            // SCPI Socket button
            _socket = SoftKeyInfoFactory.CreateInstance(_socket);
            _socket.Name = @"_socket";
            _socket.ButtonStyle = RotaryStyle.TwoState;
            _socket.SetMultilineLabels(string.Format(SoftpanelResources.ScpiSocketPortFormat, scpiSocketPort));
            _socket.HelpContext = 2104;
            

            Add(_socket);

            // SCPI Sicl Server button
            _siclServer = SoftKeyInfoFactory.CreateInstance(_siclServer);
            _siclServer.Name = @"_siclServer";
            _siclServer.ButtonStyle = RotaryStyle.TwoState;
            // The SICL and HiSLIP labels both take the HiSLIP device number from the session info.
            _siclServer.SetMultilineLabels(string.Format(SoftpanelResources.SiclServerDeviceFormat, scpiDeviceNumber));
            _siclServer.HelpContext = 2106;            
            // Hidden in a standalone app; the later DefaultEnableState check can also hide this
            // key but never makes it visible again.
            _siclServer.Visible = !systemConfiguration.IsStandaloneApp;
            
            Add(_siclServer);

            // SCPI HiSLIP Server button
            _hiSLIPServer = SoftKeyInfoFactory.CreateInstance(_hiSLIPServer);
            _hiSLIPServer.Name = @"_hiSLIPServer";
            _hiSLIPServer.ButtonStyle = RotaryStyle.TwoState;
            _hiSLIPServer.SetMultilineLabels(string.Format(SoftpanelResources.HiSlipServerDeviceFormat, scpiDeviceNumber));
            _hiSLIPServer.HelpContext = 50007;
            
            Add(_hiSLIPServer);

            // SCPI Auto Device Clear on Disconnect Button
            _autoDevClearOnDisconnect = SoftKeyInfoFactory.CreateInstance(_autoDevClearOnDisconnect);
            _autoDevClearOnDisconnect.Name = @"_autoDevClearOnDisconnect";
            _autoDevClearOnDisconnect.ButtonStyle = RotaryStyle.TwoState;
            _autoDevClearOnDisconnect.SetMultilineLabels(SoftpanelResources.DeviceClearOnDisconnect);
            // Starts hidden and becomes visible only if the AutoDeviceClearOnDisconnect parameter
            // is found below.
            _autoDevClearOnDisconnect.Visible = false;
            _autoDevClearOnDisconnect.HelpContext = -1;
            Add(_autoDevClearOnDisconnect);

            var systemDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
            // Without this service, the keys keep their labels but get no On/Off elements and no
            // bound parameters.
            if (systemDataService != null)
            {
                // Scpi Telnet parameter
                _telnetParam = systemDataService["ScpiTelnet"] as IBooleanParameter;
                // Each two-state key gets On and Off elements and then its boolean parameter; the
                // socket, SICL and HiSLIP keys follow the same steps.
                _telnet.AddElement(SoftpanelResources.On, SoftpanelResources.Off);
                _telnet.SelectedBooleanParameter = _telnetParam;

                // A parameter whose DefaultEnableState is false hides its key; the same check
                // repeats for socket, SICL and HiSLIP.
                if (_telnetParam.DefaultEnableState == false)
                {
                    _telnet.Visible = false;
                }


                // Socket parameter
                _socketParam = systemDataService["ScpiSocket"] as IBooleanParameter;
                _socket.AddElement(SoftpanelResources.On, SoftpanelResources.Off);
                _socket.SelectedBooleanParameter = _socketParam;

                if (_socketParam.DefaultEnableState == false)
                {
                    _socket.Visible = false;
                }

                // SICL Server Parameter
                _siclServerParam = systemDataService["SiclServer"] as IBooleanParameter;
                _siclServer.AddElement(SoftpanelResources.On, SoftpanelResources.Off);
                _siclServer.SelectedBooleanParameter = _siclServerParam;

                if (_siclServerParam.DefaultEnableState == false)
                {
                    _siclServer.Visible = false;
                }

                // HiSLIP Server Parameter
                _hiSLIPServerParam = systemDataService["HiSLIPServer"] as IBooleanParameter;
                _hiSLIPServer.AddElement(SoftpanelResources.On, SoftpanelResources.Off);
                _hiSLIPServer.SelectedBooleanParameter = _hiSLIPServerParam;

                if (_hiSLIPServerParam.DefaultEnableState == false)
                {
                    _hiSLIPServer.Visible = false;
                }

                // Auto Device Clear On Disconnect parameter
                _autoDeviceClearOnDisconnectParam = systemDataService["AutoDeviceClearOnDisconnect"] as IBooleanParameter;
                // Only this parameter is checked for null; when it is absent the key stays hidden
                // with no elements.
                if (_autoDeviceClearOnDisconnectParam != null)
                {
                    _autoDevClearOnDisconnect.AddElement(SoftpanelResources.On, SoftpanelResources.Off);
                    _autoDevClearOnDisconnect.SelectedBooleanParameter = _autoDeviceClearOnDisconnectParam;
                    _autoDevClearOnDisconnect.Visible = true;
                }
            }

        }
    }
}
