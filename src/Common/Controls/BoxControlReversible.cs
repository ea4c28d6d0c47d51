/*
 * Holds a start point and an end point as public fields.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Common.Controls
{
    public class BoxControlReversible
    {
        public Point ptStart = new Point();
        public Point ptEnd = new Point();
    }

}
