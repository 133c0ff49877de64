// Stand-in for the instrument framework's printable list view (Agilent.SA.Forms) and rich text box
// (Agilent.SA.AppCommon): PrintDoc prints the title, header and all rows; Prepare() fits the columns to the page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Agilent.SA.Forms
{
    public class ListViewEx : ListView
    {
        private List<string[]> _printRows = new List<string[]>();
        private int _nextRow;
        private bool _fit;

        public ListViewEx()
        {
            PrintDoc = new PrintDocument();
            PrintDoc.BeginPrint += OnBeginPrint;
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

        /// <summary>Lays the columns out for the page: with FitToPage they are narrowed to fit it.</summary>
        public void Prepare()
        {
            _fit = FitToPage;
        }

        /// <summary>Takes the rows to print from the items.</summary>
        private void OnBeginPrint(object sender, PrintEventArgs e)
        {
            _nextRow = 0;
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
            // laid out in points: Mono's printers place text as if their 1/100 inch units were points
            e.Graphics.PageUnit = GraphicsUnit.Point;
            RectangleF m = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
            using (Font font = new Font(FontFamily.GenericSansSerif, 9F))
            using (Font bold = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold))
            using (StringFormat cell = new StringFormat(StringFormatFlags.NoWrap))
            {
                // a column is as wide as on screen (a pixel is 3/4 point) or as its widest cell
                float[] widths = new float[Columns.Count];
                for (int i = 0; i < widths.Length; i++)
                {
                    widths[i] = Columns[i].Width * 0.75f;
                    foreach (string[] row in _printRows.Where(r => i < r.Length))
                    {
                        widths[i] = Math.Max(widths[i], e.Graphics.MeasureString(row[i], font).Width + 6);
                    }
                }
                // fitted to the page, the columns and their text shrink together
                float scale = _fit && widths.Sum() > m.Width ? m.Width / widths.Sum() : 1f;
                float y = m.Top;
                if (_nextRow == 0)
                {
                    e.Graphics.DrawString(Title ?? string.Empty, bold, Brushes.Black, m.Left, y);
                    y += bold.GetHeight(e.Graphics) * 1.5f;
                    e.Graphics.DrawString(Header ?? string.Empty, font, Brushes.Black, m.Left, y);
                    y += font.GetHeight(e.Graphics) * 2;
                }
                using (Font cellFont = new Font(FontFamily.GenericSansSerif, 9F * scale))
                {
                    float line = cellFont.GetHeight(e.Graphics);
                    while (_nextRow < _printRows.Count && y + line < m.Bottom)
                    {
                        float x = m.Left;
                        string[] row = _printRows[_nextRow++];
                        for (int i = 0; i < row.Length && i < Columns.Count; i++)
                        {
                            // one line, cut at the column's edge (the taller box keeps the descenders)
                            e.Graphics.DrawString(row[i], cellFont, Brushes.Black, new RectangleF(x, y, widths[i] * scale, line * 2), cell);
                            x += widths[i] * scale;
                        }
                        y += line;
                    }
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
