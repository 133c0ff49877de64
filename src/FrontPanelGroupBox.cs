/*
 * Group box that paints its own caption: the GroupBox caption is kept empty, the text lives in
 * m_text, and each paint blanks a background-coloured strip over the frame where the caption goes
 * before drawing the caption in black with the chosen horizontal alignment.
 */
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing;

namespace Agilent.SA.IACUI
{
    public class FrontPanelGroupBox : GroupBox
    {
        protected string m_text;
        protected StringAlignment m_textAlignment;

        public FrontPanelGroupBox()
            : base()
        {
            base.Text = "";
            m_textAlignment = StringAlignment.Center;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Near;
            stringFormat.Alignment = m_textAlignment;

            // Text here is this class's property, not Control.Text; e.g. Width 200, a caption 60
            // wide and Center alignment give a strip starting at x = 70.
            SizeF textSize = e.Graphics.MeasureString(Text, this.Font);
            Brush backgroundBrush = new SolidBrush(BackColor);
            // Blanks a strip of the frame under the caption, placed as the caption is aligned.
            float stripX = m_textAlignment == StringAlignment.Near ? 0 : m_textAlignment == StringAlignment.Far ? Width - textSize.Width : (Width - textSize.Width) / 2;
            e.Graphics.FillRectangle(backgroundBrush, new RectangleF(stripX, 0,
                                                        textSize.Width, textSize.Height));
            e.Graphics.DrawString(Text, this.Font, Brushes.Black, new RectangleF(0, 0, this.Width, this.Height),
                                  stringFormat);
            backgroundBrush.Dispose();
            stringFormat.Dispose();
        }

        /// <summary>
        /// Hides rather than overrides Control.Text, so code holding a Control reference reads the
        /// empty base caption; the setter keeps that base value empty and repaints.
        /// </summary>
        public string Text
        {
            get { return m_text; }
            set
            {
                base.Text = "";
                m_text = value;
                Invalidate();
            }
        }

        public StringAlignment TextAlignment
        {
            get { return m_textAlignment; }
            set { m_textAlignment = value; Invalidate(); }
        }
    }
}
