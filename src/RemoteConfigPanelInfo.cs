/*
 * Three soft-key panels for managing a list of remote analyzers through
 * IRemoteConnectionInfoManager. RemoteConfigPanelInfo sets the "Select System" entry of
 * ISystemDataService to RemoteConfig when its events connect. It sets it back to Main when they
 * disconnect, unless the static _disableView flag is true. The click handlers for its add and move
 * keys set that flag, and their BranchContext opens AddRemotePanelInfo or MoveRemotePanelInfo.
 * Each of those sub-panels clears the flag when its own events disconnect. AddRemotePanelInfo
 * edits the "RemoteIPAddress" string parameter and hands its value to InsertRemoteIp.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
namespace Agilent.SA.IACUI
{
    public class RemoteConfigPanelInfo : SoftPanelInfo
    {
        IImmediateActionSoftKeyInfo _selUnsel;
        IBranchSoftKeyInfo _move;
        IImmediateActionSoftKeyInfo _delete;
        IImmediateActionSoftKeyInfo _deleteAll;
        IBranchSoftKeyInfo _add;
        IImmediateActionSoftKeyInfo _verify;
        ISystemDataService _isd;
        IMessageService _messageService;
        IRemoteConnectionInfoManager _remoteConnInfoManager;
        /// <summary>
        /// Public and static, so it is shared by all three panel classes and every instance. While
        /// it is true, RemoteConfigPanelInfo's DisconnectEvents leaves "Select System" unchanged.
        /// </summary>
        public static bool _disableView;

        public RemoteConfigPanelInfo(IDataDictionary data)
            : this(data, null)
        {
        }

        public RemoteConfigPanelInfo(IDataDictionary data, object[] args)
            : base(data, args)
        {
            // The services are fetched before Initialize and before any ConnectEvents call.
            // ConnectEvents and DisconnectEvents dereference _isd, and the click handlers
            // dereference _remoteConnInfoManager.
            _isd = InstrumentServiceProvider.GetService<ISystemDataService>();
            _remoteConnInfoManager = InstrumentServiceProvider.GetService<IRemoteConnectionInfoManager>();
            _messageService = InstrumentServiceProvider.GetService<IMessageService>();

            Initialize();
        }

        protected  override void ConnectEvents()
        {
            base.ConnectEvents();
            // Assigns only when the value differs, so reconnecting while already in RemoteConfig
            // performs no write.
            if ((SystemSelections)_isd["Select System"].Value != SystemSelections.RemoteConfig)
            {
                _isd["Select System"].Value = SystemSelections.RemoteConfig;
            }
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            // Example: the add key's click sets the flag to true, so this panel's disconnect keeps
            // RemoteConfig. When AddRemotePanelInfo later disconnects, the flag becomes false
            // again, so this panel's next disconnect switches back to Main.
            if (!_disableView)
            {
                _isd["Select System"].Value = SystemSelections.Main;
            }
        }

        void Initialize()
        {
            Name = typeof(RemoteConfigPanelInfo).Name;
            Title = "Select Analyzer";

            // All six keys are created before any property is set, and then configured one by one.
            _selUnsel = SoftKeyInfoFactory.CreateInstance(_selUnsel);
            _move = SoftKeyInfoFactory.CreateInstance(_move);
            _delete = SoftKeyInfoFactory.CreateInstance(_delete);
            _deleteAll = SoftKeyInfoFactory.CreateInstance(_deleteAll);
            _add = SoftKeyInfoFactory.CreateInstance(_add);
            _verify = SoftKeyInfoFactory.CreateInstance(_verify);

            _selUnsel.ButtonStyle = ImmediateActionStyle.Multiline;
            _selUnsel.LabelText1 = "Select/Unselect";
            _selUnsel.LabelText2 = "Highlighted";
            _selUnsel.LabelText3 = "Analyzer";
            _selUnsel.HelpContext = 3625;
            _selUnsel.Click = SelectUnselectRemoteBtn_Click;

            _move.ButtonStyle = BranchStyle.MultiLine;
            _move.LabelText1 = "Move";
            _move.LabelText2 = "Hignlighted";
            _move.LabelText3 = "Analzyer";
            _move.BranchContext = new SoftPanelActivationInfo(typeof(MoveRemotePanelInfo));
            _move.HelpContext = 3625;
            _move.Click = MoveRemoteBtn_Click;

            _delete.ButtonStyle = ImmediateActionStyle.Multiline;
            _delete.LabelText1 = "Delete";
            _delete.LabelText2 = "Highlighted";
            _delete.LabelText3 = "Analyzer";
            _delete.HelpContext = 3625;
            _delete.Click = DeleteRemoteBtn_Click;

            _deleteAll.ButtonStyle = ImmediateActionStyle.RestoreSettings;
            _deleteAll.LabelText1 = "Delete All";
            _deleteAll.LabelText2 = "Analyzers";
            _deleteAll.HelpContext = 3625;
            _deleteAll.Click = DeleteAllRemoteBtn_Click;

            _add.ButtonStyle = BranchStyle.Multiline;
            _add.LabelText1 = "Add Analyzer";
            _add.LabelText2 = "To List";
            _add.BranchContext = new SoftPanelActivationInfo(typeof(AddRemotePanelInfo));
            _add.HelpContext = 3625;
            _add.Click = AddRemoteBtn_Click;

            _verify.ButtonStyle = ImmediateActionStyle.Multiline;
            _verify.LabelText1 = "Verify";
            _verify.LabelText2 = "Highlighted";
            _verify.LabelText3 = "Analyzer";
            _verify.HelpContext = 3625;
            _verify.Click = VerifyRemoteBtn_Click;

            // The panel receives seven slots in this order: select/unselect, blank, delete, delete
            // all, add, blank, verify.
            this.Add(_selUnsel);
            this.AddBlankKey();
            this.Add(_delete);
            this.Add(_deleteAll);
            this.Add(_add);
            this.AddBlankKey();
            this.Add(_verify);
        }
        
        void SelectUnselectRemoteBtn_Click(object sender, EventArgs e)
        {
            // No entry is passed here. The manager itself decides which entry to toggle.
            _remoteConnInfoManager.SelectUnselectRemote();
        }

        void MoveRemoteBtn_Click(object sender, EventArgs e)
        {
            // This only sets the shared flag. Opening the sub-panel comes from the key's
            // BranchContext, not from this handler.
            _disableView = true;
        }

        void DeleteRemoteBtn_Click(object sender, EventArgs e)
        {
            _remoteConnInfoManager.DeleteRemote("");
        }

        void DeleteAllRemoteBtn_Click(object sender, EventArgs e)
        {
            // The whole list is handed to the manager in one call, with no confirmation step in
            // this panel.
            _remoteConnInfoManager.DeleteAllRemote();
        }

        void AddRemoteBtn_Click(object sender, EventArgs e)
        {
            // Same as the move handler: this sets the flag so that leaving for AddRemotePanelInfo
            // keeps the RemoteConfig selection.
            _disableView = true;
        }

        void VerifyRemoteBtn_Click(object sender, EventArgs e)
        {
            _remoteConnInfoManager.VerifyRemote("", -1);
        }
    }

    public class MoveRemotePanelInfo : SoftPanelInfo
    {
        IImmediateActionSoftKeyInfo _moveUp;
        IImmediateActionSoftKeyInfo _moveDown;
        ISystemDataService _isd;
        IRemoteConnectionInfoManager _remoteConnInfoManager;

        public MoveRemotePanelInfo(IDataDictionary data)
            : base(data)
        {
            // _isd is fetched here but not read anywhere in this class.
            _isd = InstrumentServiceProvider.GetService<ISystemDataService>();
            _remoteConnInfoManager = InstrumentServiceProvider.GetService<IRemoteConnectionInfoManager>();

            Initialize();
        }

        void Initialize()
        {
            Name = typeof(MoveRemotePanelInfo).Name;
            Title = "Move Analzyer";

            _moveUp = SoftKeyInfoFactory.CreateInstance(_moveUp);
            _moveDown = SoftKeyInfoFactory.CreateInstance(_moveDown);

            _moveUp.ButtonStyle = ImmediateActionStyle.Normal;
            _moveUp.LabelText1 = "Move Up";
            _moveUp.HelpContext = 3625;
            _moveUp.Click = MoveUpBtn_Click;

            _moveDown.ButtonStyle = ImmediateActionStyle.Normal;
            _moveDown.LabelText1 = "Move Down";
            _moveDown.HelpContext = 3625;
            _moveDown.Click = MoveDownBtn_Click;

            Add(_moveUp);
            Add(_moveDown);
        }
        protected override void ConnectEvents()
        {
            base.ConnectEvents();
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            // Clearing the shared flag here means RemoteConfigPanelInfo's next disconnect restores
            // Main.
            RemoteConfigPanelInfo._disableView = false;
        }

        private void MoveUpBtn_Click(object sender, EventArgs e)
        {
          
        }

        private void MoveDownBtn_Click(object sender, EventArgs e)
        {
           
        }
    }

    public class AddRemotePanelInfo : SoftPanelInfo
    {
        IActiveFunctionSoftKeyInfo _remoteIp;
        IImmediateActionSoftKeyInfo _remoteAdd;
        ISystemDataService _isd;
        IStringParameter _remoteIpString;
        IRemoteConnectionInfoManager _remoteConnInfoManager;

        public AddRemotePanelInfo(IDataDictionary data)
            : base(data)
        {
            _isd = InstrumentServiceProvider.GetService<ISystemDataService>();
            _remoteConnInfoManager = InstrumentServiceProvider.GetService<IRemoteConnectionInfoManager>();

            // The same "RemoteIPAddress" entry is also bound to the _remoteIp key in Initialize.
            // The text typed there is therefore what AddRemoteBtn_Click reads. The cast throws if
            // the entry is not an IStringParameter.
            _remoteIpString = (IStringParameter)_isd["RemoteIPAddress"];

            Initialize();

            // Set after Initialize, because _remoteIp is null until Initialize creates it.
            ActiveFunction = _remoteIp;
        }

        void Initialize()
        {
            Name = typeof(AddRemotePanelInfo).Name;
            Title = "Add Analzyer";

            _remoteIp = SoftKeyInfoFactory.CreateInstance(_remoteIp);
            _remoteAdd = SoftKeyInfoFactory.CreateInstance(_remoteAdd);

            _remoteIp.ButtonStyle = ActiveFunctionStyle.StringMultiline;
            _remoteIp.LabelText1 = "IP Address";
            _remoteIp.HelpContext = 3625;
            _remoteIp.SelectedDataParameter = (IStringParameter)_isd["RemoteIPAddress"];

            _remoteAdd.ButtonStyle = ImmediateActionStyle.Normal;
            _remoteAdd.LabelText1 = "Add";
            _remoteAdd.HelpContext = 3625;
            _remoteAdd.Click = AddRemoteBtn_Click;
            // After the click handler inserts the address, the panel returns to the one it was
            // opened from.
            _remoteAdd.BranchContext = ReturnToPrevious;

            Add(_remoteIp);
            Add(_remoteAdd);
        }

        protected override void ConnectEvents()
        {
            base.ConnectEvents();
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            // Clears the flag set by RemoteConfigPanelInfo's add handler, so later disconnects of
            // that panel switch "Select System" back to Main.
            RemoteConfigPanelInfo._disableView = false;
        }

        private void AddRemoteBtn_Click(object sender, EventArgs e)
        {
            _remoteConnInfoManager.InsertRemoteIp(_remoteIpString.Value, true);
        }
    }
}
