using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// user32 helpers for the list views (scroll position) and the tool tips (show time). Where
    /// user32 is not there (Mono on Linux), GetScrollInfo returns an empty ScrollInfo and
    /// SetTipDelay does nothing.
    /// </summary>
    public static class Windows
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct ScrollInfo
        {
            public uint cbSize;
            public uint fMask;
            public int nMin;
            public int nMax;
            public uint nPage;
            public int nPos;
            public int nTrackPos;
        }

        private const int SB_HORZ = 0;
        private const int SB_VERT = 1;
        private const uint SIF_ALL = 0x17;
        private const int TTM_SETDELAYTIME = 0x0403;
        private const int TTDT_AUTOPOP = 2;

        [DllImport("user32.dll")]
        private static extern bool GetScrollInfo(IntPtr hwnd, int fnBar, ref ScrollInfo lpsi);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Scroll bar state of the control: the horizontal bar, else the vertical one.
        /// </summary>
        public static ScrollInfo GetScrollInfo(Control parControl, bool parHorizontal)
        {
            ScrollInfo si = new ScrollInfo();

            si.cbSize = (uint)Marshal.SizeOf(typeof(ScrollInfo));
            si.fMask = SIF_ALL;
            try
            {
                if (!GetScrollInfo(parControl.Handle, parHorizontal ? SB_HORZ : SB_VERT, ref si))
                {
                    si = new ScrollInfo();
                }
            }
            catch
            {
                si = new ScrollInfo();
            }
            return si;
        }

        /// <summary>
        /// How long the tool tip stays shown (ms), set on the tool tip window itself.
        /// </summary>
        public static void SetTipDelay(ToolTip parToolTip, int parDelay)
        {
            try
            {
                System.Reflection.PropertyInfo handle = typeof(ToolTip).GetProperty("Handle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (handle != null)
                {
                    IntPtr hwnd = (IntPtr)handle.GetValue(parToolTip, null);
                    if (hwnd != IntPtr.Zero)
                    {
                        SendMessage(hwnd, TTM_SETDELAYTIME, (IntPtr)TTDT_AUTOPOP, (IntPtr)parDelay);
                    }
                }
            }
            catch { }
        }
    }
}
