/*
 * Appends lines to a read-only multiline box. Calls from another thread are queued to the box's
 * thread with BeginInvoke, so the caller does not wait. After each append, whole lines are cut
 * from the start until the text fits the limit, and the box scrolls to the end. Clear follows the
 * same thread pattern and can be triggered by a click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Common.Controls
{
    /// <summary>
    /// Read-only output of text lines. TextOut may be called from any thread; beyond MaxCharakter
    /// the oldest lines are dropped.
    /// </summary>
    public class TextOutControl : UserControl
    {
        private TextBox textBox_Out;
        private bool clearByClick = false;
        private int maxCharakter = 32000;

        public TextOutControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A click into the text clears it.
        /// </summary>
        public bool ClearByClick
        {
            get { return clearByClick; }
            set { clearByClick = value; }
        }

        public int MaxCharakter
        {
            get { return maxCharakter; }
            set { maxCharakter = value; }
        }

        /// <summary>
        /// Appends one line.
        /// </summary>
        public void TextOut(string parText)
        {
            if (textBox_Out.InvokeRequired)
            {
                // Queued, not awaited: TextOut returns before the line appears.
                textBox_Out.BeginInvoke(new Action<string>(TextOut), parText);
                return;
            }

            string text = textBox_Out.Text + parText + Environment.NewLine;
            // A limit of 0 or less turns trimming off.
            if ((maxCharakter > 0) && (text.Length > maxCharakter))
            {
                // drop whole lines from the start
                int cut = text.IndexOf('\n', text.Length - maxCharakter);
                // Keeps everything after the first line break inside the last maxCharakter
                // characters. With a limit of 10, "aaaa\nbbbbbbbb\n" (14 characters) is searched
                // from 4, the break is found at 4, and "bbbbbbbb\n" remains.
                text = (cut >= 0) ? text.Substring(cut + 1) : text.Substring(text.Length - maxCharakter);
            }
            textBox_Out.Text = text;
            // Moving the caret to the end before ScrollToCaret keeps the newest line in view.
            textBox_Out.SelectionStart = textBox_Out.Text.Length;
            textBox_Out.ScrollToCaret();
        }

        public void Clear()
        {
            if (textBox_Out.InvokeRequired)
            {
                textBox_Out.BeginInvoke(new MethodInvoker(Clear));
                return;
            }
            textBox_Out.Clear();
        }

        private void textBox_Out_Click(object sender, EventArgs e)
        {
            if (clearByClick)
            {
                Clear();
            }
        }

        private void InitializeComponent()
        {
            this.textBox_Out = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox_Out
            // 
            this.textBox_Out.BackColor = System.Drawing.SystemColors.Control;
            this.textBox_Out.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_Out.Multiline = true;
            this.textBox_Out.Name = "textBox_Out";
            this.textBox_Out.ReadOnly = true;
            this.textBox_Out.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_Out.TabIndex = 0;
            this.textBox_Out.Click += new System.EventHandler(this.textBox_Out_Click);
            // 
            // TextOutControl
            // 
            this.Controls.Add(this.textBox_Out);
            this.Name = "TextOutControl";
            this.Size = new System.Drawing.Size(300, 100);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
