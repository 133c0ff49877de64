// Stand-in for the instrument framework's soft-panel model (Agilent.SA.Application): a panel declares its keys;
// the container shows it as a SoftPanel, connecting its events while it is shown.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;

namespace Agilent.SA.Application
{
    /// <summary>Names a panel to open: a SoftPanelInfo type (built with the container's dictionary) or a SoftPanel type.</summary>
    public class SoftPanelActivationInfo
    {
        public SoftPanelActivationInfo(Type panelType, params object[] args)
        {
            PanelType = panelType;
            Args = args ?? new object[0];
        }

        public Type PanelType { get; private set; }

        public object[] Args { get; private set; }

        public object CreatePanel(IDataDictionary data)
        {
            if (typeof(SoftPanelInfo).IsAssignableFrom(PanelType))
            {
                if (Args.Length > 0 && PanelType.GetConstructor(new[] { typeof(IDataDictionary), typeof(object[]) }) != null)
                {
                    return Activator.CreateInstance(PanelType, data, Args);
                }
                return Activator.CreateInstance(PanelType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { data }, null);
            }
            return Activator.CreateInstance(PanelType, Args);
        }
    }

    public class OneOfNInfoList
    {
        private IParameter _bound;

        public OneOfNInfoList(params IOneOfNSelectionInfo[] infos)
        {
            Infos = new List<IOneOfNSelectionInfo>(infos);
            foreach (IOneOfNSelectionInfo info in infos)
            {
                SoftKeyInfo k = info as SoftKeyInfo;
                if (k != null)
                {
                    k.Group = this;
                }
            }
        }

        public List<IOneOfNSelectionInfo> Infos { get; private set; }

        public int Count
        {
            get { return Infos.Count; }
        }

        public IOneOfNSelectionInfo this[int index]
        {
            get { return Infos[index]; }
        }

        /// <summary>The parameter the group edits: a press writes the key's ButtonData into it.</summary>
        public IParameter BindParameter
        {
            get { return _bound; }
            set
            {
                if (_bound != null)
                {
                    _bound.AfterValueChanged -= OnValueChanged;
                }
                _bound = value;
                if (_bound != null)
                {
                    _bound.AfterValueChanged += OnValueChanged;
                }
                UpdateSelection();
            }
        }

        internal void Choose(SoftKeyInfo key)
        {
            if (_bound != null && key.ButtonData != null)
            {
                _bound.Value = key.ButtonData;
            }
            UpdateSelection();
        }

        /// <summary>Marks the key whose ButtonData equals the bound value as selected.</summary>
        public void UpdateSelection()
        {
            if (_bound == null)
            {
                return;
            }
            object value = _bound.Value;
            foreach (IOneOfNSelectionInfo info in Infos)
            {
                info.SelectedKeyState = Matches(info.ButtonData, value);
            }
        }

        private static bool Matches(object data, object value)
        {
            if (data == null || value == null)
            {
                return false;
            }
            if (data.GetType().IsEnum && value.GetType().IsEnum)
            {
                return Convert.ToInt64(data) == Convert.ToInt64(value);
            }
            return data.Equals(value) || data.ToString() == value.ToString();
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            UpdateSelection();
        }
    }

    public class OneOfNInfoListCollection : List<OneOfNInfoList> { }

    public abstract class SoftPanelInfo : IDisposable
    {
        /// <summary>A branch to this goes back to the previous panel.</summary>
        public static readonly SoftPanelActivationInfo ReturnToPrevious = new SoftPanelActivationInfo(typeof(SoftPanelInfo));

        private static readonly object PageBreak = new object();

        protected IDataDictionary _dataDictionary;
        private readonly List<object> _items = new List<object>();
        private readonly List<Tuple<IParameter, EventHandler, string>> _eventInfos = new List<Tuple<IParameter, EventHandler, string>>();
        private SoftPanel _softPanel;
        private bool _connected;
        private IActiveFunctionSoftKeyInfo _activeFunction;

        protected SoftPanelInfo(IDataDictionary data)
        {
            _dataDictionary = data;
            OneOfNInfoListCollection = new OneOfNInfoListCollection();
        }

        protected SoftPanelInfo(IDataDictionary data, object[] args) : this(data)
        {
        }

        public string Title { get; set; }
        public string Name { get; set; }
        public int HelpContext { get; set; }
        public EventHandler ActiveContext { get; set; }
        public EventHandler InactiveContext { get; set; }
        public OneOfNInfoListCollection OneOfNInfoListCollection { get; private set; }

        /// <summary>The container showing the panel (set when it is first shown).</summary>
        public Control ParentControl { get; private set; }

        /// <summary>The panel on screen while it is shown, else null.</summary>
        public SoftPanel SoftPanel
        {
            get { return _softPanel; }
        }

        public IEnumerable<ISoftKeyInfo> InfoList
        {
            get
            {
                foreach (object o in _items)
                {
                    ISoftKeyInfo k = o as ISoftKeyInfo;
                    if (k != null)
                    {
                        yield return k;
                    }
                }
            }
        }

        /// <summary>Makes a key the active function when the panel is shown.</summary>
        public IActiveFunctionSoftKeyInfo ActiveFunction
        {
            get { return _activeFunction; }
            set
            {
                _activeFunction = value;
                SoftPanelContainer container = ParentControl as SoftPanelContainer;
                if (container != null && _softPanel != null && value != null)
                {
                    container.Activate(value.LabelText1, value.SelectedDataParameter);
                    _softPanel.CurrentActiveFunction = value.SoftKey as ActiveFunctionButton;
                }
            }
        }

        #region Building

        public void Add(ISoftKeyInfo info)
        {
            SoftKeyInfo k = info as SoftKeyInfo;
            if (k != null)
            {
                k.Panel = this;
            }
            _items.Add(info);
        }

        public void AddPageBreak()
        {
            _items.Add(PageBreak);
        }

        public void AddBlankKey()
        {
            IImmediateActionSoftKeyInfo blank = SoftKeyInfoFactory.CreateInstance<IImmediateActionSoftKeyInfo>(null);
            blank.Enabled = false;
            Add(blank);
        }

        public IImmediateActionSoftKeyInfo AddImmediateActionKey(ImmediateActionStyle style, string label)
        {
            return AddKey<IImmediateActionSoftKeyInfo>(style, label);
        }

        public IAlertImmediateActionSoftKeyInfo AddAlertImmediateActionKey(ImmediateActionStyle style, string label)
        {
            return AddKey<IAlertImmediateActionSoftKeyInfo>(style, label);
        }

        public IOneOfNSelectionSoftKeyInfo AddOneOfnSelectionKey(ImmediateActionStyle style, string label)
        {
            return AddKey<IOneOfNSelectionSoftKeyInfo>(style, label);
        }

        private T AddKey<T>(ImmediateActionStyle style, string label) where T : class, IImmediateActionSoftKeyInfo
        {
            T key = SoftKeyInfoFactory.CreateInstance<T>(null);
            key.ButtonStyle = style;
            key.SetMultilineLabels(label);
            Add(key);
            return key;
        }

        /// <summary>Hooks a handler to a parameter event (by name) while the panel is shown.</summary>
        public void AddEventInfo(IParameter parameter, EventHandler handler, string eventName, bool unused)
        {
            _eventInfos.Add(Tuple.Create(parameter, handler, eventName));
            if (_connected)
            {
                Hook(_eventInfos[_eventInfos.Count - 1], true);
            }
        }

        private static void Hook(Tuple<IParameter, EventHandler, string> e, bool add)
        {
            if (e.Item1 == null)
            {
                return;
            }
            EventInfo ev = typeof(IParameter).GetEvent(e.Item3) ?? e.Item1.GetType().GetEvent(e.Item3);
            if (ev != null)
            {
                if (add)
                {
                    ev.AddEventHandler(e.Item1, e.Item2);
                }
                else
                {
                    ev.RemoveEventHandler(e.Item1, e.Item2);
                }
            }
        }

        #endregion

        #region Shown by the container

        /// <summary>Builds the panel's keys into pages and returns the panel to show.</summary>
        public SoftPanel Open(Control container)
        {
            ParentControl = container;
            if (_softPanel == null)
            {
                _softPanel = new SoftPanel();
            }
            _softPanel.Title = Title;
            _softPanel.HelpContext = HelpContext;
            _softPanel.SetPages(Layout());
            return _softPanel;
        }

        /// <summary>
        /// Places the keys in slots: a key with a Position takes that slot, others follow the previous
        /// key. A page ends at a page break, when a visible key's slot is taken, or after the seventh slot.
        /// With more than one page the seventh slot is More, so pages then hold six keys.
        /// </summary>
        private List<SoftKey[]> Layout()
        {
            List<SoftKey[]> pages = Layout(SoftPanel.SlotCount);
            if (pages.Count > 1)
            {
                pages = Layout(SoftPanel.SlotCount - 1);
            }
            return pages;
        }

        private List<SoftKey[]> Layout(int capacity)
        {
            List<SoftKeyInfo[]> pages = new List<SoftKeyInfo[]>();
            SoftKeyInfo[] page = new SoftKeyInfo[SoftPanel.SlotCount];
            int next = 0;
            foreach (object item in _items)
            {
                if (item == PageBreak)
                {
                    pages.Add(page);
                    page = new SoftKeyInfo[SoftPanel.SlotCount];
                    next = 0;
                    continue;
                }
                SoftKeyInfo key = item as SoftKeyInfo;
                int slot = key.AskedPosition >= 0 ? key.AskedPosition : next;
                bool taken = slot < capacity && page[slot] != null && page[slot].Visible;
                if (slot >= capacity || (taken && key.Visible))
                {
                    pages.Add(page);
                    page = new SoftKeyInfo[SoftPanel.SlotCount];
                    slot = key.AskedPosition >= 0 && key.AskedPosition < capacity ? key.AskedPosition : 0;
                }
                if (page[slot] == null || !page[slot].Visible)
                {
                    page[slot] = key;
                }
                next = slot + 1;
            }
            pages.Add(page);
            List<SoftKey[]> result = new List<SoftKey[]>();
            foreach (SoftKeyInfo[] p in pages)
            {
                if (Array.Exists(p, k => k != null && k.Visible) || result.Count == 0 && pages.Count == 1)
                {
                    result.Add(Array.ConvertAll(p, k => k == null ? null : k.CreateSoftKey()));
                }
            }
            return result;
        }

        /// <summary>The panel became current: connect its events, then raise ActiveContext.</summary>
        public void Activate(bool isPrevious)
        {
            if (!_connected)
            {
                _connected = true;
                foreach (Tuple<IParameter, EventHandler, string> e in _eventInfos)
                {
                    Hook(e, true);
                }
                ConnectEvents();
            }
            foreach (OneOfNInfoList list in OneOfNInfoListCollection)
            {
                list.UpdateSelection();
            }
            if (_activeFunction != null)
            {
                ActiveFunction = _activeFunction;
            }
            ActiveContext?.Invoke(this, new ActiveContextEventArgs(isPrevious));
        }

        /// <summary>The panel left the screen: disconnect its events.</summary>
        public void Close()
        {
            if (_connected)
            {
                _connected = false;
                foreach (Tuple<IParameter, EventHandler, string> e in _eventInfos)
                {
                    Hook(e, false);
                }
                DisconnectEvents();
            }
            InactiveContext?.Invoke(this, EventArgs.Empty);
            _softPanel = null;
        }

        #endregion

        #region Navigation

        public void Previous()
        {
            SoftPanelContainer container = ParentControl as SoftPanelContainer;
            if (container != null)
            {
                container.Previous();
            }
        }

        public void NextPage()
        {
            if (_softPanel != null)
            {
                _softPanel.NextPage();
            }
        }

        #endregion

        protected virtual void ConnectEvents()
        {
        }

        protected virtual void DisconnectEvents()
        {
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
