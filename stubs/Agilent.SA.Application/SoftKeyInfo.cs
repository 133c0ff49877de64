// Stand-in for the instrument framework's soft-key info (Agilent.SA.Application): holds what a panel declares
// about a key, keeps its button in step, and does what a press of that kind of key means.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;

namespace Agilent.SA.Application
{
    public class SoftKeyInfo : IImmediateActionSoftKeyInfo, IAlertImmediateActionSoftKeyInfo, IOneOfNSelectionSoftKeyInfo,
        IAlertOneOfNSelectionSoftKeyInfo, IAlertGreenSoftKeyInfo, IBranchSoftKeyInfo, IOneOfNSelectionBranchSoftKeyInfo,
        IActiveFunctionSoftKeyInfo, IActiveOneOfNSelectionSoftKeyInfo, IRotarySoftKeyInfo, IOneOfNBranchSoftKeyInfo,
        IOneOfNMenuSoftKeyInfo, ISoftKeyOwner
    {
        private readonly Type _kind;
        private SoftKey _softKey;
        private string _name, _label1, _label2, _label3, _supp, _supp2, _indirect, _readback1, _readback2;
        private bool _enabled = true, _visible = true, _selected;
        private int _help = -1, _position = -1;
        private SoftKeyStates _keyState;
        private object _buttonData;
        private object _style;
        private IParameter _data;
        private IBooleanParameter _bool;
        private IEnumParameter _enum;
        private readonly List<KeyValuePair<string, object>> _elements = new List<KeyValuePair<string, object>>();
        private readonly List<KeyValuePair<string, object>> _menu = new List<KeyValuePair<string, object>>();

        public SoftKeyInfo(Type kind)
        {
            _kind = kind;
            Position = -1;
        }

        /// <summary>The interface the key was created for.</summary>
        public Type Kind
        {
            get { return _kind; }
        }

        /// <summary>The panel the key was added to.</summary>
        public SoftPanelInfo Panel { get; set; }

        /// <summary>The one-of-N group the key belongs to, if any.</summary>
        public OneOfNInfoList Group { get; set; }

        #region Properties

        public string Name { get { return _name; } set { _name = value; if (_softKey != null) _softKey.Name = value ?? string.Empty; } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; if (_softKey != null) _softKey.Enabled = value; } }
        public bool Visible { get { return _visible; } set { _visible = value; if (_softKey != null) _softKey.Visible = value; } }
        public bool UserEnabled { get; set; }
        public int HelpContext { get { return _help; } set { _help = value; if (_softKey != null) _softKey.HelpContext = value; } }
        public SoftKeyStates KeyState { get { return _keyState; } set { _keyState = value; if (_softKey != null) _softKey.KeyState = value; } }
        public bool SelectedKeyState { get { return _selected; } set { _selected = value; if (_softKey != null) _softKey.SelectedKeyState = value; } }
        public object ButtonData { get { return _buttonData; } set { _buttonData = value; if (_softKey != null) _softKey.ButtonData = value; } }
        /// <summary>The slot the panel asked for (-1: after the previous key); once shown, the slot the key took.</summary>
        public KeyPosition Position { get { return _position >= 0 || _softKey == null ? _position : SoftKey.SlotOf(_softKey.Position); } set { _position = value; } }
        internal int AskedPosition { get { return _position; } }
        public string LabelText1 { get { return _label1; } set { _label1 = value; if (_softKey != null) _softKey.LabelText1 = value; } }
        public string LabelText2 { get { return _label2; } set { _label2 = value; if (_softKey != null) _softKey.LabelText2 = value; } }
        public string LabelText3 { get { return _label3; } set { _label3 = value; if (_softKey != null) _softKey.LabelText3 = value; } }
        public string SupplementalText { get { return _supp; } set { _supp = value; if (_softKey != null) _softKey.SupplementalText = value; } }
        public string SupplementalText2 { get { return _supp2; } set { _supp2 = value; if (_softKey != null) _softKey.SupplementalText2 = value; } }
        public string IndirectText { get { return _indirect; } set { _indirect = value; if (_softKey != null) _softKey.IndirectText = value; } }
        public string Readback1 { get { return _readback1; } set { _readback1 = value; if (_softKey != null) _softKey.Readback1 = value; ShowValue(); } }
        public string Readback2 { get { return _readback2; } set { _readback2 = value; if (_softKey != null) _softKey.Readback2 = value; } }
        public string DataText { get; set; }
        public SoftPanelActivationInfo BranchContext { get; set; }
        public EventHandler Click { get; set; }
        public EventHandler DisabledClick { get; set; }
        public string MsgBoxCaption { get; set; }
        public string MsgBoxMessage { get; set; }
        public MessageBoxButtons MsgBoxButtons { get; set; } = MessageBoxButtons.OKCancel;
        public MessageBoxIcon MsgBoxIcon { get; set; }
        public string MenuTitle { get; set; }

        ImmediateActionStyle IImmediateActionSoftKeyInfo.ButtonStyle { get { return Style<ImmediateActionStyle>(); } set { _style = value; } }
        GreenButtonStyle IAlertGreenSoftKeyInfo.ButtonStyle { get { return Style<GreenButtonStyle>(); } set { _style = value; } }
        BranchStyle IBranchSoftKeyInfo.ButtonStyle { get { return Style<BranchStyle>(); } set { _style = value; } }
        BranchStyle IOneOfNSelectionBranchSoftKeyInfo.ButtonStyle { get { return Style<BranchStyle>(); } set { _style = value; } }
        ActiveFunctionStyle IActiveFunctionSoftKeyInfo.ButtonStyle { get { return Style<ActiveFunctionStyle>(); } set { _style = value; } }
        ActiveOneOfNSelectionStyle IActiveOneOfNSelectionSoftKeyInfo.ButtonStyle { get { return Style<ActiveOneOfNSelectionStyle>(); } set { _style = value; } }
        RotaryStyle IRotarySoftKeyInfo.ButtonStyle { get { return Style<RotaryStyle>(); } set { _style = value; } }
        OneOfNBranchStyle IOneOfNBranchSoftKeyInfo.ButtonStyle { get { return Style<OneOfNBranchStyle>(); } set { _style = value; } }
        OneOfNBranchStyle IOneOfNMenuSoftKeyInfo.ButtonStyle { get { return Style<OneOfNBranchStyle>(); } set { _style = value; } }

        private T Style<T>()
        {
            return _style is T ? (T)_style : default(T);
        }

        public IParameter SelectedDataParameter
        {
            get { return _data; }
            set
            {
                _data = value;
                if (_softKey != null) _softKey.SelectedDataParameter = value;
            }
        }

        public IBooleanParameter SelectedBooleanParameter
        {
            get { return _bool; }
            set { Rebind(ref _bool, value); }
        }

        public IEnumParameter SelectedEnumParameter
        {
            get { return _enum; }
            set { Rebind(ref _enum, value); }
        }

        public IParameter Param
        {
            get { return _enum; }
            set { SelectedEnumParameter = value as IEnumParameter; }
        }

        private void Rebind<T>(ref T field, T value) where T : class, IParameter
        {
            if (field != null)
            {
                field.AfterValueChanged -= OnBoundValueChanged;
            }
            field = value;
            if (field != null)
            {
                field.AfterValueChanged += OnBoundValueChanged;
            }
            if (_softKey != null)
            {
                _softKey.SelectedBooleanParameter = _bool;
                _softKey.SelectedEnumParameter = _enum;
            }
            ShowValue();
        }

        #endregion

        #region Labels

        public void SetMultilineLabels(string labels)
        {
            string[] lines = SplitLines(labels);
            LabelText1 = lines.Length > 0 ? lines[0] : string.Empty;
            LabelText2 = lines.Length > 1 ? lines[1] : string.Empty;
            LabelText3 = lines.Length > 2 ? lines[2] : string.Empty;
        }

        public void SetMultilineSupplemental(string text)
        {
            string[] lines = SplitLines(text);
            SupplementalText = lines.Length > 0 ? lines[0] : string.Empty;
            SupplementalText2 = lines.Length > 1 ? lines[1] : string.Empty;
        }

        public void SetMultilineReadback(string text)
        {
            string[] lines = SplitLines(text);
            Readback1 = lines.Length > 0 ? lines[0] : string.Empty;
            Readback2 = lines.Length > 1 ? lines[1] : string.Empty;
        }

        /// <summary>Splits on line breaks, and on the written-out "\n" and "\r\n".</summary>
        public static string[] SplitLines(string text)
        {
            if (text == null)
            {
                return new string[0];
            }
            return text.Replace("\\r\\n", "\n").Replace("\\n", "\n").Replace("\r\n", "\n").Split('\n');
        }

        #endregion

        #region Rotary and menu elements

        public void AddElement(string label, object value)
        {
            _elements.Add(new KeyValuePair<string, object>(label, value));
            ShowValue();
        }

        public void AddElement(string trueLabel, string falseLabel)
        {
            AddElement(trueLabel, (object)true);
            AddElement(falseLabel, (object)false);
        }

        public void AddElement(IOnOffParameter parameter)
        {
            AddElement("On", (object)OnOffValue.On);
            AddElement("Off", (object)OnOffValue.Off);
        }

        public void Add(object enumValue, string label, int helpContext)
        {
            _menu.Add(new KeyValuePair<string, object>(label, enumValue));
            ShowValue();
        }

        /// <summary>The values the key steps through: those added, else On/Off (True/False) for a boolean.</summary>
        private List<KeyValuePair<string, object>> Elements
        {
            get
            {
                if (_elements.Count > 0 || _bool == null)
                {
                    return _elements;
                }
                bool trueFalse = Style<RotaryStyle>() == RotaryStyle.TrueFalse;
                return new List<KeyValuePair<string, object>>
                {
                    new KeyValuePair<string, object>(trueFalse ? "True" : "On", true),
                    new KeyValuePair<string, object>(trueFalse ? "False" : "Off", false),
                };
            }
        }

        private object BoundValue
        {
            get
            {
                if (_bool != null) return _bool.Value;
                return _enum != null ? _enum.Value : null;
            }
        }

        private static bool SameValue(object element, object value)
        {
            if (element == null || value == null)
            {
                return false;
            }
            if (element is bool && value is OnOffValue)
            {
                return (bool)element == ((OnOffValue)value == OnOffValue.On);
            }
            if (element is OnOffValue && value is bool)
            {
                return SameValue(value, element);
            }
            if (element.GetType() != value.GetType() && element.GetType().IsEnum && value.GetType().IsEnum)
            {
                return Convert.ToInt64(element) == Convert.ToInt64(value);
            }
            return element.Equals(value);
        }

        /// <summary>Shows the bound value on the key: the rotary elements, or the chosen menu item.</summary>
        private void ShowValue()
        {
            if (_softKey == null)
            {
                return;
            }
            object value = BoundValue;
            if (Elements.Count > 0)
            {
                List<string> parts = new List<string>();
                foreach (KeyValuePair<string, object> e in Elements)
                {
                    parts.Add(SameValue(e.Value, value) ? "[" + e.Key + "]" : e.Key);
                }
                _softKey.ElementsText = string.Join(" ", parts.ToArray());
            }
            else if (_menu.Count > 0)
            {
                KeyValuePair<string, object> chosen = _menu.Find(m => SameValue(m.Value, value));
                _softKey.ElementsText = chosen.Key == null ? null : chosen.Key.Replace("\\r\\n", " ").Replace("\r\n", " ");
            }
            else if (_enum != null && _kind == typeof(IOneOfNBranchSoftKeyInfo))
            {
                // The panel's own readback, once it sets one, takes the place of the value's name.
                EnumMemberInfo m = _enum.GetEnumMemberInfo(_enum.Value);
                _softKey.ElementsText = Readback1 != null ? null : m != null ? m.DisplayName : _enum.FormattedValue;
            }
        }

        private void OnBoundValueChanged(object sender, EventArgs e)
        {
            ShowValue();
        }

        #endregion

        #region Button

        public SoftKey SoftKey
        {
            get { return _softKey; }
        }

        public SoftKey CreateSoftKey()
        {
            if (_softKey != null)
            {
                return _softKey;
            }
            SoftKey key;
            if (_kind == typeof(IAlertImmediateActionSoftKeyInfo)) key = new AlertImmediateActionButton();
            else if (_kind == typeof(IOneOfNSelectionSoftKeyInfo)) key = new OneOfNSelectionButton();
            else if (_kind == typeof(IAlertOneOfNSelectionSoftKeyInfo)) key = new AlertOneOfNSelectionButton();
            else if (_kind == typeof(IAlertGreenSoftKeyInfo)) key = new AlertGreenButton();
            else if (_kind == typeof(IBranchSoftKeyInfo)) key = new BranchButton();
            else if (_kind == typeof(IOneOfNSelectionBranchSoftKeyInfo)) key = new OneOfNSelectionBranchButton();
            else if (_kind == typeof(IActiveFunctionSoftKeyInfo)) key = new ActiveFunctionButton();
            else if (_kind == typeof(IActiveOneOfNSelectionSoftKeyInfo)) key = new ActiveOneOfNSelectionButton();
            else if (_kind == typeof(IRotarySoftKeyInfo)) key = new RotaryButton();
            else if (_kind == typeof(IOneOfNBranchSoftKeyInfo)) key = new OneOfNBranchButton();
            else if (_kind == typeof(IOneOfNMenuSoftKeyInfo)) key = new OneOfNFanoutButton();
            else key = new ImmediateActionButton();
            key.Owner = this;
            key.Name = _name ?? string.Empty;
            key.LabelText1 = _label1;
            key.LabelText2 = _label2;
            key.LabelText3 = _label3;
            key.SupplementalText = _supp;
            key.SupplementalText2 = _supp2;
            key.IndirectText = _indirect;
            key.Readback1 = _readback1;
            key.Readback2 = _readback2;
            key.Enabled = _enabled;
            key.Visible = _visible;
            key.HelpContext = _help;
            key.KeyState = _keyState;
            key.SelectedKeyState = _selected;
            key.ButtonData = _buttonData;
            key.SelectedDataParameter = _data;
            key.SelectedBooleanParameter = _bool;
            key.SelectedEnumParameter = _enum;
            BranchButton branch = key as BranchButton;
            if (branch != null)
            {
                branch.BranchContext = BranchContext;
            }
            _softKey = key;
            ShowValue();
            return key;
        }

        #endregion

        #region Press

        private bool Is(params Type[] kinds)
        {
            return Array.IndexOf(kinds, _kind) >= 0;
        }

        public void Press(SoftKey key)
        {
            if (this is IAlertInfo && Is(typeof(IAlertImmediateActionSoftKeyInfo), typeof(IAlertOneOfNSelectionSoftKeyInfo), typeof(IAlertGreenSoftKeyInfo)))
            {
                DialogResult answer = Confirmation.Ask(key.FindForm(), MsgBoxMessage, MsgBoxCaption, MsgBoxButtons, MsgBoxIcon);
                if (answer != DialogResult.OK && answer != DialogResult.Yes)
                {
                    return;
                }
            }
            SoftPanelContainer container = Panel != null ? Panel.ParentControl as SoftPanelContainer : null;
            if (Group != null)
            {
                Group.Choose(this);
            }
            if (Elements.Count > 0 && (_bool != null || _enum != null))
            {
                Step();
            }
            if (Is(typeof(IActiveFunctionSoftKeyInfo), typeof(IActiveOneOfNSelectionSoftKeyInfo)) && container != null)
            {
                container.Activate(_label1, _data);
                if (Panel.SoftPanel != null)
                {
                    Panel.SoftPanel.CurrentActiveFunction = key as ActiveFunctionButton;
                }
            }
            if (_menu.Count > 0 && container != null)
            {
                container.SetContext(new MenuPanelInfo(this, _menu));
            }
            Click?.Invoke(key, EventArgs.Empty);
            if (BranchContext != null && container != null)
            {
                container.SetContext(BranchContext);
            }
        }

        /// <summary>A press on a disabled key: its DisabledClick, else the settings-conflict error the instrument posts.</summary>
        public void PressDisabled(SoftKey key)
        {
            if (DisabledClick != null)
            {
                DisabledClick(key, EventArgs.Empty);
                return;
            }
            IMessageService messages = InstrumentServiceProvider.GetService<IMessageService>();
            if (messages != null)
            {
                string label = string.Join(" ", new[] { _label1, _label2, _label3 }.Where(l => !string.IsNullOrEmpty(l)).ToArray());
                messages.PostErrorMsg(ScpiStatusNumber.SETTINGS_CONFLICT, "Settings conflict;" + label + " is not available");
            }
        }

        /// <summary>A rotary key steps its parameter to the element after the current one.</summary>
        private void Step()
        {
            object value = BoundValue;
            List<KeyValuePair<string, object>> elements = Elements;
            int i = elements.FindIndex(e => SameValue(e.Value, value));
            object next = elements[(i + 1) % elements.Count].Value;
            if (_bool != null)
            {
                _bool.Value = next is OnOffValue ? (OnOffValue)next == OnOffValue.On : Convert.ToBoolean(next);
            }
            else
            {
                _enum.Value = next;
            }
        }

        /// <summary>Chooses a menu item of a one-of-N menu key: writes it into the key's parameter.</summary>
        internal void ChooseMenuItem(object value)
        {
            if (_enum != null)
            {
                _enum.Value = value;
            }
        }

        #endregion
    }

    /// <summary>A key info created for an immediate-action key (IImmediateActionSoftKeyInfo and its alert form).</summary>
    public class ImmediateActionSoftKeyInfo : SoftKeyInfo
    {
        public ImmediateActionSoftKeyInfo(Type kind) : base(kind) { }
    }

    /// <summary>The panel a one-of-N menu key opens: one key per item; a choice goes back.</summary>
    internal class MenuPanelInfo : SoftPanelInfo
    {
        public MenuPanelInfo(SoftKeyInfo owner, List<KeyValuePair<string, object>> items) : base(null)
        {
            Title = owner.MenuTitle ?? owner.LabelText1;
            foreach (KeyValuePair<string, object> item in items)
            {
                IOneOfNSelectionSoftKeyInfo key = SoftKeyInfoFactory.CreateInstance<IOneOfNSelectionSoftKeyInfo>(null);
                key.SetMultilineLabels(item.Key);
                object value = item.Value;
                key.SelectedKeyState = owner.SelectedEnumParameter != null && Equals(owner.SelectedEnumParameter.Value, value);
                key.Click = (s, e) => owner.ChooseMenuItem(value);
                key.BranchContext = ReturnToPrevious;
                Add(key);
            }
        }
    }
}
