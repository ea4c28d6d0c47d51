/*
 * Provides a ListView with double-buffered, resize-redrawn painting that can report whether its
 * vertical scroll position has reached the end.
 */
using System.Windows.Forms;

using Common.Interfaces;

namespace Common
{
    public class ListViewControl : ListView
    {
        public ListViewControl() : base()
        {
            this.SetStyle(
            ControlStyles.ResizeRedraw
            | ControlStyles.AllPaintingInWmPaint
            | ControlStyles.OptimizedDoubleBuffer,
            true);
        }

        public bool IsEndShown()
        {
            bool result = false;
            bool horizontal = false;
            Windows.ScrollInfo info = Windows.GetScrollInfo(this, horizontal);
            // Distance from the end of the scroll range: nPos 90, nPage 10 and nMax 100 give 0,
            // and anything above -3 counts as the end being shown.
            int deltaScroll = (int)(info.nPos + info.nPage - info.nMax);            
            result = (deltaScroll > -3);
            return result;
        }

    }
}
