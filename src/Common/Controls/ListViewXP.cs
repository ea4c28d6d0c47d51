using Common;
using System.Windows.Forms;

namespace Common.Controls
{
  /// <summary>
  /// zeigt ListView an
  /// </summary>
  public class ListViewXP : ListView
  {
    /// <summary>
    /// Konstruktor
    /// </summary>
    public ListViewXP()
    {
      // Double buffering and full repaint on resize avoid flicker.
      this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
    }

    /// <summary>
    /// prüft ob das Ende der Grid angezeigt wird 
    /// </summary>
    /// <returns>gibt true wenn das ende an gezeigt wird sonst false</returns>
    public bool isEndShown()
    {
      bool ret = false;
      bool horz = false;
      // Vertical bar. Example: nPos 78, nPage 20, nMax 99 gives -1, counted as the end.
      Windows.ScrollInfo si = Windows.GetScrollInfo(this, horz);
      int delta = (int)(si.nPos + si.nPage - si.nMax);
      ret = (delta > -3);
      return ret;
    }
  }
}
