/*
 * Soft-key panel for choosing the IDN response type stored in the "SystemIdnType" enum parameter.
 * It has three keys: two that set fixed values, and a user key bound to the
 * "SystemDataKeys.CustomIdn" string. OnIdnTypeChanged marks the key that matches the current value
 * as Running and the others as Normal. It runs at construction, as the panel's ActiveContext, and
 * on each AfterValueChanged while events are connected. The user key also places an
 * AlphaEditorPanel into the parent SoftPanelContainer. The done or cancel handler then restores
 * the parameter display, detaches its handlers and disposes the editor.
 */
using System;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Keysight.SA.Data;
using Keysight.SA.InstConfInterfaces;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Application.Controls;
using Agilent.SA.Application.ResourceCatalog;
using StandardNames = Agilent.SA.Instrument.Shared.StandardNames;
using Agilent.SA.Utils;
using EnumUtils = Agilent.SA.Utils.EnumUtils;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// The System IDN Response Panel Info
    /// </summary>
    public class SystemIdnResponsePanelInfo : SoftPanelInfo
    {
        private IDataDictionary _data = null;
        private IOneOfNSelectionSoftKeyInfo _factory = null;
        private IOneOfNSelectionSoftKeyInfo _agilent = null;
        private IActiveOneOfNSelectionSoftKeyInfo _user = null;
        /// <summary>
        /// Static and separate from ConfigIOPanelInfo's field of the same name. It keeps the last
        /// view passed in args, and OnUserClick needs it to be set before the user key is pressed.
        /// </summary>
        private static ApplicationView _appView = null;

        private IEnumParameter _idnType;
        private IStringParameter _custIdn;

		/// <summary>
		/// The SystemIdnResponse Panel
		/// </summary>
		/// <param name="data"></param>
		public SystemIdnResponsePanelInfo(IDataDictionary data) : this(data, null) { }

        /// <summary>
        /// The SystemIdnResponse Panel - Benefits from the args param.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="args"></param>
        public SystemIdnResponsePanelInfo(IDataDictionary data, object[] args)
            : base(data, args)
        {
            _data = data;
            if (args != null && args.Length > 0)
            {
                _appView = (ApplicationView)args[0];
            }
            _idnType = _data.SafeGet<IEnumParameter>("SystemIdnType");
            // This string is shown on the user key, seeded into the editor, and overwritten by
            // OnEditDoneEvent.
            _custIdn = _data.SafeGet<IStringParameter>("SystemDataKeys.CustomIdn");

            //
            // Set titlebar values and context ID
            //
            Title = SoftpanelResources.IdnResponseTitle;
            Name = typeof(SystemIdnResponsePanelInfo).Name;            
            HelpContext = 3667;

            //
            // FACTORY
            //
            _factory = SoftKeyInfoFactory.CreateInstance(_factory);
            _factory.Name = "_factory";
            _factory.ButtonStyle = ImmediateActionStyle.Normal;
            _factory.SetMultilineLabels(EnumUtils.GetSoftkeyLabel(IdnResponseType.Factory, IdnResponseType.Factory.ToString()));
            _factory.Click = OnFactoryClick;
            // After the click sets the type, the panel returns to the one it was opened from.
            // ConfigIOPanelInfo, for instance, rereads the type when its events reconnect.
            _factory.BranchContext = ReturnToPrevious;
            _factory.HelpContext = 3665;
            Add(_factory);

            //
            // USER
            // Userstring during click will change to ALPHAEDIT, during complete change to real value.
            //
            _user = SoftKeyInfoFactory.CreateInstance(_user);
            _user.Name = "_user";
            _user.ButtonStyle = ActiveOneOfNSelectionStyle.ActiveStringMultiline;
            _user.SetMultilineLabels(EnumUtils.GetSoftkeyLabel(IdnResponseType.User, IdnResponseType.User.ToString()));
            _user.Click += OnUserClick;
            // Binding the custom string to the key lets the key display the current user text.
            _user.SelectedDataParameter = _custIdn;
            _user.HelpContext = 3666;
            Add(_user);

            //
            // AGILENT
            //
            _agilent = SoftKeyInfoFactory.CreateInstance(_agilent);
            _agilent.Name = "_agilent";
            _agilent.ButtonStyle = ImmediateActionStyle.Normal;
            _agilent.SetMultilineLabels(EnumUtils.GetSoftkeyLabel(IdnResponseType.Keysight, IdnResponseType.Keysight.ToString()));
            // Unlike the other two keys, the user key has no BranchContext, so choosing it keeps
            // this panel open while the editor is shown.
            _agilent.Click = OnAgilentClick;
            _agilent.BranchContext = ReturnToPrevious;
            _agilent.HelpContext = -1;
            Add(_agilent);

            //
            // Initial condition for key state.
            //
            OnIdnTypeChanged(null, null);

            //
            // ActiveContext
            //
            ActiveContext = OnIdnTypeChanged;
        }

        private void OnFactoryClick(object sender, EventArgs e)
        {
            _idnType.Value = IdnResponseType.Factory;
        }
        private void OnAgilentClick(object sender, EventArgs e)
        {
            _idnType.Value = IdnResponseType.Keysight;
        }
        private void OnUserClick(object sender, EventArgs e)
        {
            // With help mode on, the click only shows help for the key: the type stays and no
            // editor opens.
            if (AppHelpProvider.State) //help is on, just jump to the context
                return;
            // The type becomes User before the editor opens, so it stays User even if the edit is
            // later cancelled.
            _idnType.Value = IdnResponseType.User;

            // If the parent is not a SoftPanelContainer, only the type changes and no editor
            // opens.
            SoftPanelContainer container = ParentControl as SoftPanelContainer;
            if (container != null)
            {
                // Requires _appView to have been set by an earlier construction with args, and its
                // active view must be a MeasurementViewContainer for the cast to succeed.
                MeasurementViewContainer mView = (MeasurementViewContainer)_appView.ActiveMeasurementView;
                AlphaEditorPanel panel = new AlphaEditorPanel(mView);
                // The active function's parameter display is hidden while the editor is shown.
                // Both OnEditDoneEvent and OnCancelEvent make it visible again.
                container.ActiveFunction.ParameterVisible = false;
                panel.ShowEditBox(_custIdn.Value);
                // These handlers are attached to each new editor, and both the done and cancel
                // paths detach them before disposing it.
                panel.DoneEvent += OnEditDoneEvent;
                panel.CancelEvent += OnCancelEvent;
                container.SetContext(panel);
            }
        }
        private void OnEditDoneEvent(object sender, EventArgs e)
        {
            // With help mode on, a done event changes nothing: the string, the parameter display
            // and the editor all stay as they are.
            if (AppHelpProvider.State)
                return;

            // Only StringEventArgs carries the edited text. Any other argument type returns
            // without changes.
            StringEventArgs args = e as StringEventArgs;
            if (args == null)
                return;

            // Only the custom string is written here. The type was already set to User when the
            // key was clicked.
            _custIdn.Value = args.Value;

            SoftPanelContainer container = ParentControl as SoftPanelContainer;
            if (container != null)
            {
                container.ActiveFunction.ParameterVisible = true;
            }

            AlphaEditorPanel panel = sender as AlphaEditorPanel;
            if (panel != null)
            {
                panel.DoneEvent -= OnEditDoneEvent;
                panel.CancelEvent -= OnCancelEvent;
                panel.Dispose();
            }
        }
        private void OnCancelEvent(object sender, EventArgs e)
        {
            // Cancel ignores help mode and never touches _custIdn or _idnType. It only restores
            // the display and releases the editor.
            SoftPanelContainer container = ParentControl as SoftPanelContainer;
            if (container != null)
            {
                container.ActiveFunction.ParameterVisible = true;
            }

            AlphaEditorPanel panel = sender as AlphaEditorPanel;
            if (panel != null)
            {
                panel.DoneEvent -= OnEditDoneEvent;
                panel.CancelEvent -= OnCancelEvent;
                panel.Dispose();
            }
        }

        protected override void ConnectEvents()
        {
            base.ConnectEvents();
            // While connected, a change made anywhere, including ConfigIOPanelInfo or this panel's
            // own clicks, updates the key states straight away.
            _idnType.AfterValueChanged += OnIdnTypeChanged;
        }
        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            // Detaching the handler stops the parameter from updating this panel's keys while it
            // is not shown. ActiveContext still refreshes them when the panel becomes active
            // again.
            _idnType.AfterValueChanged -= OnIdnTypeChanged;
        }
        private void OnIdnTypeChanged(object sender, EventArgs e)
        {
            //no expectation that sender is anything
            _factory.KeyState = SoftKeyStates.Normal;
            _user.KeyState = SoftKeyStates.Normal;
            _agilent.KeyState = SoftKeyStates.Normal;

            IdnResponseType idnType = (IdnResponseType)_idnType.Value;
            // All keys were reset to Normal first, so only the matching key ends up Running. For
            // example, Factory leaves _factory Running and the other two Normal. An unlisted value
            // takes the default branch and leaves all three Normal.
            switch (idnType)
            {
                default:
                    break;
                case IdnResponseType.User:
                    _user.KeyState = SoftKeyStates.Running;
                    break;
                case IdnResponseType.Factory:
                    _factory.KeyState = SoftKeyStates.Running;
                    break;
                case IdnResponseType.Keysight:
                    _agilent.KeyState = SoftKeyStates.Running;
                    break;
            }
        }
    }
}
