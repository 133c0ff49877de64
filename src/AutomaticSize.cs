/*
 * Scales child controls in proportion to their container. Initialize records the container's
 * reference size and writes each descendant's width, height, left, top and font size into its Tag
 * as comma-separated text. ResizeControl divides the current size by that reference and rebuilds
 * every descendant from its Tag, so Initialize must run first and every control present at resize
 * time must already be tagged.
 */
namespace Agilent.SA.IACUI
{

    using System.Windows.Forms;
    using System.Drawing;
    using System;
    using System.Globalization;
    using Agilent.SA.UI.Common.IACUI.Controls;

    public class AutomaticSize : IAutomaticSize
    {
        private float width;
        private float height;

        public AutomaticSize()
        {
            width = 0;
            height = 0;
        }

        public float Height
        {
            get { return height; }
            set { height = value; }
        }

        public float Width
        {
            get { return width; }
            set { width = value; }
        }

        public void Initialize(Control control)
        {
            width = control.Width;
            height = control.Height;
            SetTag(control);
        }
        private void SetTag(Control controls)
        {

            foreach (Control con in controls.Controls)
            {
                // Font size uses the invariant culture because the Tag is split on commas, and a
                // comma decimal separator would break 8.25 into two fields. Any existing Tag is
                // overwritten.
                con.Tag = con.Width + "," + con.Height + "," + con.Left + "," + con.Top + "," + con.Font.Size.ToString(CultureInfo.InvariantCulture);
                if (con.Controls.Count > 0)
                    SetTag(con);
            }
        }

        public void ResizeControl(Control control)
        {
            // Example: 400 x 300 resized to 800 x 450 gives x = 2 and y = 1.5, so a 75 x 39 button
            // at (0, 364) becomes 150 x 58 at (0, 546).
            float x = control.Width / width;
            float y = control.Height / height;
            SetControls(x, y, control);
        }
        private void SetControls(float newX, float newY, Control controls)
        {
            foreach (Control con in controls.Controls)
            {
                string[] mytag = con.Tag.ToString().Split(new char[] { ',' });
                float a = Convert.ToSingle(mytag[0]) * newX;
                con.Width = (int)a;
                a = Convert.ToSingle(mytag[1]) * newY;
                con.Height = (int)a;
                a = Convert.ToSingle(mytag[2]) * newX;
                con.Left = (int)a;
                a = Convert.ToSingle(mytag[3]) * newY;
                con.Top = (int)a;
                // Int casts truncate sizes and positions, and the font follows only the vertical
                // ratio.
                float fontsize = Convert.ToSingle(mytag[4], CultureInfo.InvariantCulture) * newY;
                con.Font = new Font(con.Font.Name, fontsize, con.Font.Style, con.Font.Unit);
                if (con.Controls.Count > 0)
                    SetControls(newX, newY, con);
            }
        }


    }

}
