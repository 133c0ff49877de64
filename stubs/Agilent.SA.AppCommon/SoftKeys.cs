// Stand-in for the instrument framework's soft-key buttons (Agilent.SA.AppCommon): a Button that shows its
// labels and state. A key built from a key info (Agilent.SA.Application) hands its presses to that info.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Keysight.SA.Data;

namespace Agilent.SA.AppCommon
{
    /// <summary>What a key does when pressed, supplied by the key info it was built from.</summary>
    public interface ISoftKeyOwner
    {
        void Press(SoftKey key);
        void PressDisabled(SoftKey key);
    }

    public class SoftKeyBase : Button
    {
        public static readonly Size KeySize = new Size(153, 81);
        public const int KeyTop = 40;
        public const int KeyPitch = 95;

        public SoftKeyBase()
        {
            Size = KeySize;
            FlatStyle = FlatStyle.Flat;
            TextAlign = ContentAlignment.MiddleCenter;
            Font = new Font(FontFamily.GenericSansSerif, 9F);
            SetStyle(ControlStyles.Selectable, false);
        }
    }

    public class SoftKey : SoftKeyBase
    {
        private string _label1, _label2, _label3, _labelText, _supp, _supp2, _indirect, _indirect2, _readback1, _readback2;
        private SoftKeyStates _keyState;
        private bool _selected;
        private bool _enabled = true;
        private string _elementsText;

        public SoftKey()
        {
            UpdateLook();
        }

        public ISoftKeyOwner Owner { get; set; }

        public string LabelText1 { get { return _label1; } set { _label1 = value; UpdateText(); } }
        public string LabelText2 { get { return _label2; } set { _label2 = value; UpdateText(); } }
        public string LabelText3 { get { return _label3; } set { _label3 = value; UpdateText(); } }
        public string LabelText { get { return _labelText; } set { _labelText = value; UpdateText(); } }
        public string SupplementalText { get { return _supp; } set { _supp = value; UpdateText(); } }
        public string SupplementalText2 { get { return _supp2; } set { _supp2 = value; UpdateText(); } }
        public string IndirectText { get { return _indirect; } set { _indirect = value; UpdateText(); } }
        public string IndirectText2 { get { return _indirect2; } set { _indirect2 = value; UpdateText(); } }
        public string Readback1 { get { return _readback1; } set { _readback1 = value; UpdateText(); } }
        public string Readback2 { get { return _readback2; } set { _readback2 = value; UpdateText(); } }

        /// <summary>A key shows its labels; a text set from outside (designer code) is not shown.</summary>
        public override string Text { get { return base.Text; } set { } }

        /// <summary>The values a rotary key steps through, the current one in brackets.</summary>
        public string ElementsText { get { return _elementsText; } set { _elementsText = value; UpdateText(); } }

        public SoftKeyStates KeyState { get { return _keyState; } set { _keyState = value; UpdateLook(); } }
        public bool SelectedKeyState { get { return _selected; } set { _selected = value; UpdateLook(); } }

        /// <summary>
        /// A disabled key stays pressable (it is drawn grey), so that a press can report itself through
        /// the key info's DisabledClick.
        /// </summary>
        public new bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    UpdateLook();
                    OnEnabledChanged(EventArgs.Empty);
                }
            }
        }

        public object ButtonData { get; set; }
        public int HelpContext { get; set; }
        public string Hint { get; set; }
        public bool UserEnabled { get; set; }
        public SoftKeyPosition Position { get; set; }
        public string DataText { get; set; }
        public bool BoolEnabled { get; set; }
        public bool BoolValue { get; set; }
        public bool DataEnabled { get; set; }
        public bool EnumEnabled { get; set; }
        public object EnumValue { get; set; }
        public object BranchContextInfo { get; set; }
        public IBooleanParameter SelectedBooleanParameter { get; set; }
        public IParameter SelectedDataParameter { get; set; }
        public IEnumParameter SelectedEnumParameter { get; set; }
        public IStringParameter SelectedStringParameter { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public StringCollection ScpiCommands { get; set; }
        public StringCollection ScpiQueries { get; set; }

        /// <summary>The slot (0..6) this key takes on its page.</summary>
        public int Slot
        {
            get { return SlotOf(Position); }
        }

        public static int SlotOf(SoftKeyPosition position)
        {
            return (int)position % 10;
        }

        /// <summary>Presses the key as the front panel does.</summary>
        public void Press()
        {
            if (!_enabled)
            {
                if (Owner != null)
                {
                    Owner.PressDisabled(this);
                }
                return;
            }
            if (Owner != null)
            {
                Owner.Press(this);
            }
            else
            {
                OnPress();
                base.OnClick(EventArgs.Empty);
            }
        }

        /// <summary>What a hand-built key of this kind does when pressed, before its Click.</summary>
        protected virtual void OnPress()
        {
        }

        protected override void OnClick(EventArgs e)
        {
            Press();
        }

        /// <summary>The text the key shows: its labels, then its readback lines.</summary>
        public string DisplayText
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (string s in new[] { _label1, _label2, _label3, _labelText, _elementsText, _indirect, _indirect2, _readback1, _readback2, _supp, _supp2 })
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append('\n');
                        }
                        sb.Append(s);
                    }
                }
                return sb.ToString();
            }
        }

        private void UpdateText()
        {
            Run(() => { base.Text = DisplayText.Replace("&", "&&"); Invalidate(); });
        }

        private void UpdateLook()
        {
            Run(() =>
            {
                bool on = _selected || _keyState == SoftKeyStates.Selected;
                BackColor = on ? Color.SteelBlue : _keyState == SoftKeyStates.Active || _keyState == SoftKeyStates.Running ? Color.SeaGreen : SystemColors.Control;
                ForeColor = !_enabled ? Color.Gray : on || _keyState == SoftKeyStates.Active || _keyState == SoftKeyStates.Running ? Color.White : Color.Black;
            });
        }

        private void Run(MethodInvoker action)
        {
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }
    }

    public class ImmediateActionButton : SoftKey { }

    public class AlertImmediateActionButton : ImmediateActionButton { }

    public class ImmediateActionButtonWithImage : ImmediateActionButton { }

    public class AutoButton : ImmediateActionButton { }

    public class MoreButton : ImmediateActionButton
    {
        /// <summary>The panel the key opens.</summary>
        public object MoreContext { get; set; }
    }

    public class OneOfNSelectionButton : ImmediateActionButton
    {
        public ImmediateActionStyle ButtonStyle { get; set; }
    }

    public class AlertOneOfNSelectionButton : SoftKey { }

    public class AutoOneOfNButton : SoftKey { }

    public class GreenButton : SoftKey { }

    public class AlertGreenButton : GreenButton { }

    public class ActiveFunctionButton : SoftKey
    {
        public string BinaryLeftText { get; set; }
    }

    public class ActiveOneOfNSelectionButton : ActiveFunctionButton { }

    public class BinaryRotaryButton : SoftKey { }

    public class RotaryButton : SoftKey
    {
        private readonly ArrayList _elements = new ArrayList();

        public void AddElement(string label, Enum value)
        {
            _elements.Add(new DictionaryEntry(label, value));
            ShowElements();
        }

        /// <summary>Steps the enum parameter to the next element.</summary>
        protected override void OnPress()
        {
            if (SelectedEnumParameter != null && _elements.Count > 0)
            {
                int i = 0;
                while (i < _elements.Count && !Equals(((DictionaryEntry)_elements[i]).Value, SelectedEnumParameter.Value))
                {
                    i++;
                }
                SelectedEnumParameter.Value = ((DictionaryEntry)_elements[(i + 1) % _elements.Count]).Value;
                ShowElements();
            }
        }

        private void ShowElements()
        {
            ArrayList parts = new ArrayList();
            foreach (DictionaryEntry e in _elements)
            {
                parts.Add(SelectedEnumParameter != null && Equals(e.Value, SelectedEnumParameter.Value) ? "[" + e.Key + "]" : e.Key);
            }
            ElementsText = string.Join(" ", (string[])parts.ToArray(typeof(string)));
        }

        public ArrayList Elements
        {
            get { return _elements; }
        }
    }

    public class OneOfNFanoutButton : SoftKey { }

    public class OneOfNBranchButton : SoftKey { }

    public class OneOfNSelectionBranchButton : BranchButton { }

    public class BranchButton : SoftKey
    {
        public BranchStyle ButtonStyle { get; set; }

        /// <summary>The panel the key opens: a SoftPanel or a SoftPanelActivationInfo.</summary>
        public object BranchContext { get; set; }
    }

    public class BranchButtonIndirect : SoftKey { }
}
