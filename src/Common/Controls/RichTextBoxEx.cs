/*
 * Prints the formatted content by hooking three PrintDocument handlers for the duration of one
 * Print call. Each PrintPage renders from the character position kept in checkPrint and stores
 * where the next page starts. EndPrint then releases the formatting data the control cached. If
 * the formatting call throws on a page, that page and every later page of the job are drawn as
 * plain text from the same position.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Common.Controls
{
    /// <summary>
    /// A rich text box that prints its formatted content page by page (EM_FORMATRANGE). Where that
    /// message is not available, the plain text is printed.
    /// </summary>
    public class RichTextBoxEx : RichTextBox
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct CHARRANGE
        {
            public int cpMin;
            public int cpMax;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct FORMATRANGE
        {
            public IntPtr hdc;
            public IntPtr hdcTarget;
            public RECT rc;
            public RECT rcPage;
            public CHARRANGE chrg;
        }

        private const int WM_USER = 0x0400;
        private const int EM_FORMATRANGE = WM_USER + 57;
        /// <summary>
        /// Bounds from PrintPageEventArgs are in hundredths of an inch, while EM_FORMATRANGE
        /// rectangles are in twips (1440 per inch), so a margin of 100 becomes 1440.
        /// </summary>
        private const double anInch = 14.4;     // 1/100 inch in twips

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        /// <summary>
        /// Index of the first character not yet printed; reset to 0 at the start of each job.
        /// </summary>
        private int checkPrint = 0;
        /// <summary>
        /// Set once the formatted path has failed; it stays set for the remaining pages of the job.
        /// </summary>
        private bool plainText = false;

        /// <summary>
        /// Prints the content on parDocument.
        /// </summary>
        public void PrintRichTextContents(PrintDocument parDocument)
        {
            checkPrint = 0;
            plainText = false;
            parDocument.BeginPrint += PrintDocument_BeginPrint;
            parDocument.PrintPage += PrintDocument_PrintPage;
            parDocument.EndPrint += PrintDocument_EndPrint;
            try
            {
                parDocument.Print();
            }
            finally
            {
                // Removed in finally so that a later call with the same document does not register
                // the handlers twice, even when Print throws.
                parDocument.BeginPrint -= PrintDocument_BeginPrint;
                parDocument.PrintPage -= PrintDocument_PrintPage;
                parDocument.EndPrint -= PrintDocument_EndPrint;
            }
        }

        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            checkPrint = 0;
        }

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (!plainText)
            {
                try
                {
                    checkPrint = FormatRange(false, e, checkPrint, this.TextLength);
                }
                catch (Exception)
                {
                    // no EM_FORMATRANGE here: print the plain text
                    plainText = true;
                }
            }
            if (plainText)
            {
                checkPrint = PrintPlain(e, checkPrint);
            }
            // Another page is requested only while the position is positive and short of the end;
            // a result of 0 ends the job after this page.
            e.HasMorePages = (checkPrint > 0) && (checkPrint < this.TextLength);
        }

        private void PrintDocument_EndPrint(object sender, PrintEventArgs e)
        {
            try
            {
                if (!plainText)
                {
                    // wParam 0 with a null lParam tells the control to free the information it
                    // cached during the rendering calls.
                    FormatRangeDone();
                }
            }
            catch (Exception) { }
        }

        // renders one page from charFrom, returns the first character not printed
        private int FormatRange(bool measureOnly, PrintPageEventArgs e, int charFrom, int charTo)
        {
            RECT rectToPrint;
            RECT rectPage;
            FORMATRANGE fmtRange;
            // The handle must be given back before the Graphics is used again, which is why
            // ReleaseHdc sits in the finally block.
            IntPtr hdc = e.Graphics.GetHdc();
            IntPtr res = IntPtr.Zero;

            rectToPrint.Top = (int)(e.MarginBounds.Top * anInch);
            rectToPrint.Bottom = (int)(e.MarginBounds.Bottom * anInch);
            rectToPrint.Left = (int)(e.MarginBounds.Left * anInch);
            rectToPrint.Right = (int)(e.MarginBounds.Right * anInch);
            rectPage.Top = (int)(e.PageBounds.Top * anInch);
            rectPage.Bottom = (int)(e.PageBounds.Bottom * anInch);
            rectPage.Left = (int)(e.PageBounds.Left * anInch);
            rectPage.Right = (int)(e.PageBounds.Right * anInch);

            // The range runs to the end of the text; the control renders what fits on the page and
            // reports where it stopped.
            fmtRange.chrg.cpMin = charFrom;
            fmtRange.chrg.cpMax = charTo;
            fmtRange.hdc = hdc;
            // The printer context serves both as the rendering target and as the measuring device.
            fmtRange.hdcTarget = hdc;
            fmtRange.rc = rectToPrint;
            fmtRange.rcPage = rectPage;

            // SendMessage takes a pointer, so the structure is copied into unmanaged memory and
            // freed right after the synchronous call.
            IntPtr lParam = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmtRange));
            try
            {
                Marshal.StructureToPtr(fmtRange, lParam, false);
                // wParam 1 renders and 0 only measures; the result is the index of the first
                // character that did not fit.
                res = SendMessage(Handle, EM_FORMATRANGE, (IntPtr)(measureOnly ? 0 : 1), lParam);
            }
            finally
            {
                Marshal.FreeCoTaskMem(lParam);
                e.Graphics.ReleaseHdc(hdc);
            }
            return res.ToInt32();
        }

        private void FormatRangeDone()
        {
            SendMessage(Handle, EM_FORMATRANGE, IntPtr.Zero, IntPtr.Zero);
        }

        // prints the plain text from charFrom as far as the page holds, returns the next character
        private int PrintPlain(PrintPageEventArgs e, int charFrom)
        {
            int chars = 0;
            int lines = 0;
            // Math.Min keeps Substring in range; at or past the end it yields an empty string.
            string text = this.Text.Substring(Math.Min(charFrom, this.TextLength));

            // Measures how many characters fit into the margin box; DrawString then draws the same
            // text clipped to that box, so both agree on where the page ends.
            e.Graphics.MeasureString(text, this.Font, e.MarginBounds.Size, StringFormat.GenericTypographic, out chars, out lines);
            e.Graphics.DrawString(text, this.Font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
            // Advancing by at least one character keeps the job from looping when nothing fits. If
            // 1200 characters fit from position 0, the next page starts at 1200.
            return charFrom + Math.Max(chars, 1);
        }
    }
}
