/*
 * Draws connector lines between child controls, plus decorative frame lines. UtilityGroupBox
 * parses a ControlNames string into LineSet entries and, on each paint after the caption is drawn,
 * links consecutive matching children through the edge midpoints from LocationInfor.
 * MeasurementGroupBox adds a thick steel-blue and a thin white outline placed from two other group
 * boxes given at construction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing;

namespace Agilent.SA.IACUI
{
    public class UtilityGroupBox : FrontPanelGroupBox
    {
        /// <summary>
        /// Scratch list refilled for each LineSet during painting.
        /// </summary>
        private List<LocationInfor> subControls ;
        private List<LineSet> controlSets;

        public UtilityGroupBox() : base()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawLines(e.Graphics);
        }

        private void DrawLines(Graphics g)
        {
            if (g == null)
                return;

            // Nothing is drawn until ControlNames has been set.
            if (controlSets == null || controlSets.Count == 0)
                return;

            if (subControls == null)
                subControls = new List<LocationInfor>();

            foreach (LineSet lineSet in controlSets)
            {
                DrawLines(g, lineSet);
            }
        }

        /// <summary>
        /// Matches follow Controls order, not name order, and a repeated name adds a control twice;
        /// every child's AccessibleDescription must be non-null, since Equals is called on it.
        /// </summary>
        private void DrawLines(Graphics g, LineSet lineSet)
        {
            subControls.Clear();
            foreach(Control c in Controls)
            {
                foreach(string p in lineSet.controlNames)
                {
                    if (c.AccessibleDescription.Equals(p))
                    {
                        subControls.Add(new LocationInfor(c.Location, c.Size));
                    }
                }
            }

            // Fewer than two matches draw nothing; three matches draw two lines, each from the
            // bottom or right midpoint of one control to the top or left midpoint of the next.
            for (int i = 0; i < subControls.Count; i++)
            {
                if (i < (subControls.Count - 1))
                {
                    g.DrawLine(Pens.Black, subControls[i].GetFirstPoint(lineSet.isVertical), 
                        subControls[i+1].GetSecondPoint(lineSet.isVertical));
                }
            }
        }



        /// <summary>
        /// Write-only and replaces all sets. Each segment is names joined by commas, a colon, then
        /// an orientation starting with V for vertical or anything else for horizontal; segments
        /// are joined by semicolons, e.g. "A,B:V;C,D:H". A segment without a colon makes sets[1]
        /// throw IndexOutOfRangeException.
        /// </summary>
        public string ControlNames
        {
            set
            {
                string[] controlSets = value.Split(';');
                this.controlSets = new List<LineSet>();
                foreach(string p in controlSets)
                {
                    string[] sets = p.Split(':');
                    string[] con = sets[0].Split(',');
                    this.controlSets.Add(new LineSet(sets[1].StartsWith("V"), con));
                }
            }
        }
    }

    public class MeasurementGroupBox : UtilityGroupBox
    {
        private GroupBox setupGroupbox;
        private GroupBox markerGroupbox;
        /// <summary>
        /// Index 0 is the setup box and index 1 the marker box; the array needs at least two
        /// entries.
        /// </summary>
        public MeasurementGroupBox(GroupBox[] groupBox):base()
        {
            this.setupGroupbox = groupBox[0];
            this.markerGroupbox = groupBox[1];
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Half a text line's height puts the horizontal lines at the caption's vertical
            // middle.
            SizeF textSize = e.Graphics.MeasureString("aaa", this.Font);
            int offsetY = (int)textSize.Height / 2;
            Pen pen = new Pen(Color.SteelBlue, 5);
            e.Graphics.DrawLine(pen, new Point(ClientRectangle.Location.X + setupGroupbox.ClientSize.Width - 1, ClientRectangle.Location.Y + offsetY),
                 new Point(ClientRectangle.Location.X + ClientSize.Width, ClientRectangle.Location.Y + offsetY));

            // The bottom y converts the marker box's parent coordinates into this box's by
            // subtracting this.Location.Y, e.g. marker Y 300, height 100, this Y 50 and offsetY 7
            // give 357.
            e.Graphics.DrawLine(pen, new Point(ClientRectangle.Location.X + ClientSize.Width, ClientRectangle.Location.Y),
                new Point(ClientRectangle.Location.X + ClientSize.Width, markerGroupbox.Location.Y + markerGroupbox.ClientSize.Height - this.Location.Y + offsetY + 1));

            pen.Dispose();
            // White lines run down at the setup box's width and then along that same bottom y.
            pen = new Pen(Color.White, 2);
            e.Graphics.DrawLine(pen, new Point(ClientRectangle.Location.X + setupGroupbox.ClientSize.Width, ClientRectangle.Location.Y + offsetY + 1),
                new Point(ClientRectangle.Location.X + setupGroupbox.ClientSize.Width, markerGroupbox.Location.Y + markerGroupbox.ClientSize.Height - this.Location.Y + offsetY));

            e.Graphics.DrawLine(pen, new Point(ClientRectangle.Location.X + setupGroupbox.ClientSize.Width, markerGroupbox.Location.Y + markerGroupbox.ClientSize.Height - this.Location.Y + offsetY),
                new Point(ClientRectangle.Location.X + ClientSize.Width - 1, markerGroupbox.Location.Y + markerGroupbox.ClientSize.Height - this.Location.Y + offsetY));
            pen.Dispose();
        }

        private void ChangeLabelLocation()
        {
            if (Width == 0 || Height == 0)
                return;

            Control measLabel = null;
            Control modeLabel = null;
            foreach (Control c in Controls)
            {
                if (c.AccessibleDescription.Equals("ModeSetup"))
                {
                    modeLabel = c;
                }
                else if (c.AccessibleDescription.Equals("Measurement"))
                {
                    measLabel = c;
                }
            }

            Graphics g = Graphics.FromHwnd(measLabel.Handle);
            SizeF size = g.MeasureString(measLabel.Text, measLabel.Font);

            int x = modeLabel.Location.X + modeLabel.Width / 2 - (int)(size.Width / 2);
            measLabel.Location = new Point(x, measLabel.Location.Y);
            g.Dispose();
        }
    }
}
