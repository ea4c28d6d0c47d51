/*
 * Application-wide message filter that watches left and right mouse-button releases aimed at one
 * control's window. It reports them to a MouseEventHandler with the control as sender. It always
 * returns false, so every message still reaches its normal destination.
 */
using System.Windows.Forms;

namespace Common.Controls
{
  public class PropertyGridMessageFilter : IMessageFilter
  {
    #region Fields
    public Control Control;
    public MouseEventHandler MouseUp;
    #endregion

    #region Constructor
    public PropertyGridMessageFilter(Control c, MouseEventHandler meh)
    {
      Control = c;
      MouseUp = meh;
    }
    #endregion

    #region IMessageFilter Members

    public bool PreFilterMessage(ref System.Windows.Forms.Message m)
    {
      bool res = false;
      if (Control != null)
      {
        // Comparing HWnd limits the filter to messages for this control itself, not to its child
        // windows.
        if (!Control.IsDisposed && m.HWnd == Control.Handle)
        {
          if (MouseUp != null)
          {
            MouseButtons buttons = MouseButtons.None;
            switch (m.Msg)
            {
              case (int)Win32.WM.LBUTTONUP:
                buttons = MouseButtons.Left;
                break;
              case (int)Win32.WM.RBUTTONUP:
                buttons = MouseButtons.Right;
                break;
            }

            if (buttons != MouseButtons.None)
            {
              // The low 16 bits of LParam give x and the upper bits give y; for example,
              // 0x00320014 yields x 20 and y 50. The click count is fixed at 1 and the wheel delta
              // at 0.
              MouseEventArgs e = new MouseEventArgs(buttons, 1, m.LParam.ToInt32() & 0xffff, m.LParam.ToInt32() >> 16, 0);
              MouseUp(Control, e);
            }

          }
        }
      }
      return res;
    }

    #endregion
  }
}
