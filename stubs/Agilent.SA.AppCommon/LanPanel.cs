// Stand-in for the instrument framework's LAN event list panel (Agilent.SA.AppCommon): one branch key per LAN
// event from a start index, More to the next page of events, and Disable All after the last event.
using System;
using System.Collections.Generic;
using System.Drawing;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;

namespace Agilent.SA.AppCommon
{
    public class LanPanel : SoftPanel
    {
        protected IDataDictionary _state;
        protected int _start;
        protected int _numButtons = SlotCount - 1;
        protected StringArrayParameter _lanEvents;
        protected SoftPanelContainer _panelContainer;
        protected LanPanel _firstLanTriggerPanel;
        protected string _eventListKey;
        protected string _keyedEnableKey;
        protected ImmediateActionButton _disableAll;
        private MoreButton _more;
        private readonly List<BranchButton> _eventKeys = new List<BranchButton>();

        /// <summary>A page of events from startIndex; first is the first page (null: this is the first page).</summary>
        public LanPanel(IDataDictionary state, int startIndex, SoftPanelContainer container, LanPanel first, string eventListKey, string keyedEnableKey)
        {
            _state = state;
            _start = startIndex;
            _panelContainer = container;
            _firstLanTriggerPanel = first ?? this;
            _eventListKey = eventListKey;
            _keyedEnableKey = keyedEnableKey;
            _lanEvents = state[eventListKey] as StringArrayParameter;
            InitializeComponent();
            BuildDisableAllButton();
            BuildButtonList(_lanEvents);
        }

        /// <summary>(Re)builds this page's event keys, its More key and the place of Disable All.</summary>
        public void BuildButtonList(StringArrayParameter events)
        {
            foreach (BranchButton b in _eventKeys)
            {
                Controls.Remove(b);
            }
            _eventKeys.Clear();
            string[] names = events != null ? events.Value : new string[0];
            KeyedParameter enables = _state[_keyedEnableKey] as KeyedParameter;
            int slot = 0;
            for (int i = _start; i < names.Length && slot < _numButtons; i++, slot++)
            {
                BranchButton button = new BranchButton();
                button.Name = names[i];
                button.LabelText1 = names[i];
                button.Location = SlotLocation(slot);
                button.Click += InitSetupButton;
                BuildOneButtonEntryPoint(button, names[i]);
                if (enables != null)
                {
                    IParameter enable = enables.GetKeyedParameter(names[i]);
                    button.SupplementalText = UpdateSupplemental(enable);
                    enable.AfterValueChanged += (s, e) => button.SupplementalText = UpdateSupplemental(enable);
                }
                _eventKeys.Add(button);
                Controls.Add(button);
            }
            bool paged = names.Length > _numButtons;
            if (_more == null)
            {
                _more = new MoreButton();
                _more.LabelText1 = "More";
                _more.Location = SlotLocation(SlotCount - 1);
                _more.Click += m_more_Click;
                Controls.Add(_more);
                BuildMoreButtonEntryPoint(_more);
            }
            else
            {
                UpdateMoreButtonEntryPoint(_more);
            }
            _more.Visible = paged;
            _more.LabelText2 = (_start / _numButtons + 1) + " of " + ((names.Length + _numButtons - 1) / _numButtons);
            _disableAll.Location = SlotLocation(slot);
            _disableAll.Visible = _start + _numButtons >= names.Length && (slot < _numButtons || !paged);
        }

        private static Point SlotLocation(int slot)
        {
            return new Point(1, SoftKey.KeyTop + slot * SoftKey.KeyPitch);
        }

        protected virtual void InitializeComponent()
        {
        }

        protected virtual void BuildDisableAllButton()
        {
            _disableAll = new ImmediateActionButton();
            _disableAll.Name = "_disableAll";
            _disableAll.LabelText1 = "Disable All";
            _disableAll.Click += OnDisableAll;
            Controls.Add(_disableAll);
        }

        /// <summary>Disables every LAN event of the list.</summary>
        private void OnDisableAll(object sender, EventArgs e)
        {
            KeyedParameter enables = _state[_keyedEnableKey] as KeyedParameter;
            if (enables != null && _lanEvents != null)
            {
                foreach (string name in _lanEvents.Value)
                {
                    enables.GetKeyedParameter(name).Value = false;
                }
            }
        }

        protected virtual void InitSetupButton(object sender, EventArgs e)
        {
        }

        protected virtual void m_more_Click(object sender, EventArgs e)
        {
        }

        protected virtual void BuildMoreButtonEntryPoint(MoreButton button)
        {
        }

        protected virtual void UpdateMoreButtonEntryPoint(MoreButton button)
        {
        }

        protected virtual void BuildOneButtonEntryPoint(BranchButton button, string element)
        {
        }

        protected virtual string UpdateSupplemental(IParameter p)
        {
            return p == null ? string.Empty : p.FormattedValue;
        }
    }
}
