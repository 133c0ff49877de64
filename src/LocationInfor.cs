/*
 * Snapshots a control's bounds and yields edge midpoints used as line end points; LineSet pairs an
 * orientation with the names of the controls to connect.
 */
using System.Drawing;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// This class is used to describe the location and the size of a control.
    /// </summary>
    public class LocationInfor
    {
        private int x;
        private int y;
        private int width;
        private int height;

        /// <summary>
        /// Copies the values, so later moves of the control don't change it.
        /// </summary>
        public LocationInfor(Point p, Size s)
        {
            this.x = p.X;
            this.y = p.Y;
            this.width = s.Width;
            this.height = s.Height;
        }

        public Point GetFirstPoint(bool isVertical)
        {
            return GetPoint(isVertical, true);
        }

        public Point GetSecondPoint(bool isVertical)
        {
            return GetPoint(isVertical, false);
        }

        /// <summary>
        /// Vertical: first is bottom-centre, second top-centre; horizontal: first is right-middle,
        /// second left-middle. E.g. point (10,20) and size (40,30) give (30,50) and (30,20) when
        /// vertical, (50,35) and (10,35) when horizontal; odd sizes truncate when halved.
        /// </summary>
        private Point GetPoint(bool isVertical, bool isFirst)
        {
            int xx = 0;
            int yy = 0;
            if (isVertical)
            {
                xx = x + width / 2;
                yy = y;
                if (isFirst)
                {
                    yy = yy + height;
                }
            }
            else
            {
                xx = x;
                yy = y + height / 2;
                if (isFirst)
                {
                    xx = xx + width;
                }
            }

            return new Point(xx, yy);
        }

    }

    /// <summary>
    /// UtilityGroupBox matches controlNames against the AccessibleDescription of its child
    /// controls.
    /// </summary>
    public struct LineSet
    {
        public bool isVertical;
        public string[] controlNames;

        public LineSet(bool isVertical, string[] controlNames)
        {
            this.isVertical = isVertical;
            this.controlNames = controlNames;
        }
    }
}
