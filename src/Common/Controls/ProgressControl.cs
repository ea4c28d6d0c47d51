/*
 * Turns change messages from a progress object into repaints of a hand-drawn bar. The listener
 * made in the constructor is pointed at whichever progress is assigned. Each assignment or message
 * recomputes a cached percent, and the Paint handler of the bar panel draws only from that cached
 * value. Dispose disconnects the listener again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Common.Controls
{
    /// <summary>
    /// Shows a Common.Progress as a bar (its progressValue in percent) with a cancel button that
    /// calls Progress.CancelAction.
    /// </summary>
    public class ProgressControl : UserControl
    {
        private Panel panel_Bar;
        private Button button_Cancel;
        private MessageListenerHelper messageListener = null;
        private Progress progress = null;
        private int percent = 0;
        private Color borderColor = SystemColors.ActiveBorder;
        private Color progressBackColor = Color.White;
        private Color valueColor = Color.Lime;

        public ProgressControl()
        {
            InitializeComponent();
            messageListener = new MessageListenerHelper(this, new ChangeMessageEventHandler(DoChangeEventHandlerControl), "ProgressControl");
        }

        /// <summary>
        /// The progress shown; null shows an empty bar.
        /// </summary>
        public Progress Progress
        {
            get { return progress; }
            set
            {
                progress = value;
                // Re-targets the single listener to the new progress, null included; the
                // constructor has already created messageListener, so it is never null here.
                messageListener.SingleConnect(progress);
                UpdateValue();
            }
        }

        public bool HideCancelButton
        {
            get { return !button_Cancel.Visible; }
            set { button_Cancel.Visible = !value; }
        }

        public Color BorderColor { get { return borderColor; } set { borderColor = value; panel_Bar.Invalidate(); } }
        public Color ProgressBackColor { get { return progressBackColor; } set { progressBackColor = value; panel_Bar.Invalidate(); } }
        public Color ValueColor { get { return valueColor; } set { valueColor = value; panel_Bar.Invalidate(); } }

        // runs on the UI thread (MessageListenerHelper)
        private void DoChangeEventHandlerControl(ChangeMessage message)
        {
            UpdateValue();
        }

        private void UpdateValue()
        {
            try
            {
                // Capped at 100; if the value is fractional, the cast drops the fraction, so 42.7
                // shows as 42. Any exception while reading the value shows an empty bar instead.
                percent = (progress != null) ? Math.Min(100, (int)progress.progressValue.Wert) : 0;
            }
            catch
            {
                percent = 0;
            }
            // Only invalidates; drawing happens later in panel_Bar_Paint from the cached percent.
            panel_Bar.Invalidate();
        }

        private void panel_Bar_Paint(object sender, PaintEventArgs e)
        {
            // One pixel smaller than the client area, because DrawRectangle covers Width+1 by
            // Height+1 pixels and the right and bottom border lines would otherwise fall outside.
            Rectangle rc = new Rectangle(0, 0, panel_Bar.ClientSize.Width - 1, panel_Bar.ClientSize.Height - 1);

            if ((rc.Width <= 0) || (rc.Height <= 0))
            {
                return;
            }
            // Transparent skips the fill, so the panel's own background shows through.
            if (progressBackColor != Color.Transparent)
            {
                using (SolidBrush brush = new SolidBrush(progressBackColor))
                {
                    e.Graphics.FillRectangle(brush, rc);
                }
            }
            using (SolidBrush brush = new SolidBrush(valueColor))
            {
                // Multiplying before dividing keeps integer precision: a width of 149 at 40
                // percent gives 149*40/100 = 59 pixels.
                e.Graphics.FillRectangle(brush, rc.X, rc.Y, (rc.Width * percent) / 100, rc.Height);
            }
            using (Pen pen = new Pen(borderColor))
            {
                // The border is drawn last, so it lies over the filled part.
                e.Graphics.DrawRectangle(pen, rc);
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            if (progress != null)
            {
                progress.CancelAction();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (messageListener != null))
            {
                messageListener.Disconnect();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel_Bar = new System.Windows.Forms.Panel();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // panel_Bar
            // 
            this.panel_Bar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Bar.Name = "panel_Bar";
            this.panel_Bar.TabIndex = 0;
            this.panel_Bar.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Bar_Paint);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(20, 20);
            this.button_Cancel.TabIndex = 1;
            this.button_Cancel.Text = "X";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // ProgressControl
            // 
            this.Controls.Add(this.panel_Bar);
            this.Controls.Add(this.button_Cancel);
            this.Name = "ProgressControl";
            this.Size = new System.Drawing.Size(150, 20);
            this.ResumeLayout(false);
        }
    }
}
