// Stand-in for the instrument framework's soft panels (Agilent.SA.AppCommon): a column of up to seven soft
// keys under a title, in pages; with more than one page the seventh key is "More".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Keysight.SA.Data;

namespace Agilent.SA.AppCommon
{
    public class SoftPanel : UserControl
    {
        public const int SlotCount = 7;

        private readonly Label _titleLabel;
        private string _title;
        private List<SoftKey[]> _pages;
        private int _page;
        private MoreButton _more;
        private ActiveFunctionButton _activeFunction;

        public SoftPanel()
        {
            Size = new Size(156, 688);
            BackColor = Color.FromArgb(40, 40, 40);
            _titleLabel = new Label();
            _titleLabel.Location = new Point(0, 0);
            _titleLabel.Size = new Size(156, 38);
            _titleLabel.ForeColor = Color.White;
            _titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            _titleLabel.Font = new Font(FontFamily.GenericSansSerif, 9F, FontStyle.Bold);
            Controls.Add(_titleLabel);
            OneOfNButtonList = new OneOfNButtonCollection();
        }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                _titleLabel.Text = value;
            }
        }

        public int HelpContext { get; set; }

        /// <summary>The container that shows this panel.</summary>
        public Control ParentControl
        {
            get
            {
                Control c = Parent;
                while (c != null && !(c is SoftPanelContainer))
                {
                    c = c.Parent;
                }
                return c ?? Parent;
            }
        }

        public OneOfNButtonCollection OneOfNButtonList { get; set; }

        /// <summary>The active key: numeric entry edits its parameter (null: none).</summary>
        public ActiveFunctionButton CurrentActiveFunction
        {
            get { return _activeFunction; }
            set
            {
                _activeFunction = value;
                SoftPanelContainer container = ParentControl as SoftPanelContainer;
                if (container != null)
                {
                    container.Activate(value == null ? null : value.LabelText1, value == null ? null : value.SelectedDataParameter);
                }
            }
        }

        public event EventHandler ActiveContext;
        public event EventHandler InActivePreviousContext;

        public void RaiseActiveContext(EventArgs e)
        {
            ActiveContext?.Invoke(this, e);
        }

        public void RaiseInActivePreviousContext()
        {
            InActivePreviousContext?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Sets the keys of a panel built from key infos: seven slots a page.</summary>
        public void SetPages(List<SoftKey[]> pages)
        {
            _pages = pages;
            if (_pages.Count > 1 && _more == null)
            {
                _more = new MoreButton();
                _more.Click += (s, e) => NextPage();
            }
            ShowPage(Math.Min(_page, Math.Max(0, _pages.Count - 1)));
        }

        public int PageCount
        {
            get { return _pages == null ? 1 : _pages.Count; }
        }

        public int CurrentPage
        {
            get { return _page; }
        }

        public void NextPage()
        {
            ShowPage(PageCount == 0 ? 0 : (_page + 1) % PageCount);
        }

        public void ShowPage(int page)
        {
            if (_pages == null)
            {
                return;
            }
            SuspendLayout();
            foreach (Control c in new ArrayList(Controls))
            {
                if (c is SoftKey)
                {
                    Controls.Remove(c);
                }
            }
            _page = page;
            if (_pages.Count > 0)
            {
                SoftKey[] slots = _pages[page];
                for (int i = 0; i < slots.Length; i++)
                {
                    if (slots[i] != null)
                    {
                        slots[i].Location = new Point(1, SoftKey.KeyTop + i * SoftKey.KeyPitch);
                        slots[i].Position = (SoftKeyPosition)i;
                        Controls.Add(slots[i]);
                    }
                }
                if (_more != null)
                {
                    _more.LabelText1 = "More";
                    _more.LabelText2 = (page + 1) + " of " + _pages.Count;
                    _more.Location = new Point(1, SoftKey.KeyTop + (SlotCount - 1) * SoftKey.KeyPitch);
                    Controls.Add(_more);
                }
            }
            ResumeLayout();
        }

        /// <summary>The visible key in a slot of the current page, or null.</summary>
        public SoftKey this[SoftKeyPosition position]
        {
            get
            {
                int slot = SoftKey.SlotOf(position);
                foreach (Control c in Controls)
                {
                    SoftKey key = c as SoftKey;
                    if (key != null && key.Visible && SlotOfControl(key) == slot)
                    {
                        return key;
                    }
                }
                return null;
            }
        }

        public void PerformClick(SoftKeyPosition position)
        {
            SoftKey key = this[position];
            if (key != null)
            {
                key.Press();
            }
        }

        /// <summary>The keys shown now, top to bottom.</summary>
        public IList<SoftKey> VisibleKeys
        {
            get
            {
                List<SoftKey> keys = new List<SoftKey>();
                for (int slot = 0; slot < SlotCount; slot++)
                {
                    SoftKey k = this[(SoftKeyPosition)slot];
                    if (k != null)
                    {
                        keys.Add(k);
                    }
                }
                return keys;
            }
        }

        private static int SlotOfControl(SoftKey key)
        {
            return Math.Max(0, (key.Top - SoftKey.KeyTop + SoftKey.KeyPitch / 2) / SoftKey.KeyPitch);
        }
    }

    public class OneOfNButtonCollection : ArrayList
    {
        private IStringParameter _string;

        /// <summary>The text the keys choose: the key whose ButtonData it equals shows as selected.</summary>
        public IStringParameter SelectedStringParameter
        {
            get { return _string; }
            set
            {
                if (_string != null)
                {
                    _string.AfterValueChanged -= OnStringChanged;
                }
                _string = value;
                if (_string != null)
                {
                    _string.AfterValueChanged += OnStringChanged;
                }
            }
        }

        private void OnStringChanged(object sender, EventArgs e)
        {
            foreach (SoftKey key in this)
            {
                key.KeyState = Equals(key.ButtonData, _string.Value) ? SoftKeyStates.Selected : SoftKeyStates.NotSelected;
            }
        }

        public IBooleanParameter SelectedBooleanParameter { get; set; }

        public void SetOrder(ValueType[] values)
        {
            for (int i = 0; i < Count && i < values.Length; i++)
            {
                SoftKey key = this[i] as SoftKey;
                if (key != null)
                {
                    key.ButtonData = values[i];
                }
            }
        }
    }
}
