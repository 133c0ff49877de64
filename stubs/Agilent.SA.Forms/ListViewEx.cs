// Stand-in for the instrument framework's printable list view (Agilent.SA.Forms) and rich text box
// (Agilent.SA.AppCommon): Prepare() lays the rows out under a title and header for PrintDoc.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Agilent.SA.Forms
{
    public class ListViewEx : ListView
    {
        private List<string[]> _printRows = new List<string[]>();
        private int _nextRow;

        public ListViewEx()
        {
            PrintDoc = new PrintDocument();
            PrintDoc.BeginPrint += (s, e) => _nextRow = 0;
            PrintDoc.PrintPage += OnPrintPage;
        }

        public string Title { get; set; }
        public string Header { get; set; }
        public bool FitToPage { get; set; }
        public PrintDocument PrintDoc { get; private set; }

        /// <summary>The rows as they will print, each cell as shown.</summary>
        public IList<string[]> PrintRows
        {
            get { return _printRows; }
        }

        /// <summary>Takes the rows to print from the items; call before printing PrintDoc.</summary>
        public void Prepare()
        {
            _printRows = new List<string[]>();
            foreach (ListViewItem item in Items)
            {
                string[] cells = new string[item.SubItems.Count];
                for (int i = 0; i < cells.Length; i++)
                {
                    cells[i] = item.SubItems[i].Text;
                }
                _printRows.Add(cells);
            }
            PrintDoc.DocumentName = Title ?? string.Empty;
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, 9F))
            using (Font bold = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold))
            {
                float y = e.MarginBounds.Top;
                if (_nextRow == 0)
                {
                    e.Graphics.DrawString(Title ?? string.Empty, bold, Brushes.Black, e.MarginBounds.Left, y);
                    y += bold.GetHeight(e.Graphics) * 1.5f;
                    e.Graphics.DrawString(Header ?? string.Empty, font, Brushes.Black, e.MarginBounds.Left, y);
                    y += font.GetHeight(e.Graphics) * 2;
                }
                float width = 0;
                foreach (ColumnHeader c in Columns)
                {
                    width += c.Width;
                }
                float scale = FitToPage && width > e.MarginBounds.Width ? e.MarginBounds.Width / width : 1f;
                while (_nextRow < _printRows.Count && y + font.GetHeight(e.Graphics) < e.MarginBounds.Bottom)
                {
                    float x = e.MarginBounds.Left;
                    string[] row = _printRows[_nextRow++];
                    for (int i = 0; i < row.Length && i < Columns.Count; i++)
                    {
                        float w = Columns[i].Width * scale;
                        e.Graphics.DrawString(row[i], font, Brushes.Black, new RectangleF(x, y, w, font.GetHeight(e.Graphics)));
                        x += w;
                    }
                    y += font.GetHeight(e.Graphics);
                }
                e.HasMorePages = _nextRow < _printRows.Count;
            }
        }
    }
}

namespace Agilent.SA.AppCommon
{
    public class RichTextBoxEx : RichTextBox
    {
        public Color HiglightColor { get; set; }
        public Color TextColor { get; set; }

        /// <summary>Appends text in a font.</summary>
        public void InsertTextAsRtf(string text, Font font)
        {
            SelectionStart = TextLength;
            SelectionLength = 0;
            SelectionFont = font;
            SelectionColor = TextColor.IsEmpty ? ForeColor : TextColor;
            SelectedText = text;
        }
    }
}
