/*
 * Shows protocol entries in the status area. The constructor connects a listener to the global
 * protocol container. Each added element carrying the display flag is shown in a colour chosen by
 * its category, and in non-static mode a timer blanks both labels after 10000 ms. Terminate stops
 * the timer and disconnects the listener, and Dispose calls it before disposing the timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common.Interfaces;

namespace Common.Controls
{
    /// <summary>
    /// Status area of the main window: shows the latest protocol item meant for the display, in
    /// the colour of its category, with its additional text below.
    /// </summary>
    public class StatusControl : UserControl
    {
        private Label label_Status;
        private Label label_Additional;
        private PictureBox pictureBox;
        private Timer timerClear;
        private MessageListenerHelper messageListener = null;

        private Color colorStatusTxt = Color.Black;
        private Color colorWarningTxt = Color.Orange;
        private Color colorErrorTxt = Color.Red;
        private Color colorAdditionalTxt = Color.Red;
        private bool isStatic = true;

        public StatusControl()
        {
            InitializeComponent();
            messageListener = new MessageListenerHelper(this, new ChangeMessageEventHandler(DoChangeEventHandlerControl), "StatusControl");
            // Connected at construction, so entries are shown from the moment the control exists.
            messageListener.SingleConnect(ProtocolCenter.protocolContainer);
        }

        public Color ColorStatusTxt { get { return colorStatusTxt; } set { colorStatusTxt = value; } }
        public Color ColorWarningTxt { get { return colorWarningTxt; } set { colorWarningTxt = value; } }
        public Color ColorErrorTxt { get { return colorErrorTxt; } set { colorErrorTxt = value; } }
        /// <summary>
        /// Only this colour is applied at once; the other three take effect with the next shown
        /// item.
        /// </summary>
        public Color ColorAdditionalTxt { get { return colorAdditionalTxt; } set { colorAdditionalTxt = value; label_Additional.ForeColor = value; } }

        public Image Picture
        {
            get { return pictureBox.Image; }
            set
            {
                pictureBox.Image = value;
                // A hidden control docked to the right takes no space, so the status label fills
                // the full width when there is no picture.
                pictureBox.Visible = (value != null);
            }
        }

        /// <summary>
        /// True: a message stays until the next one. False: it is cleared after some seconds.
        /// </summary>
        public bool Static { get { return isStatic; } set { isStatic = value; } }

        /// <summary>
        /// Stops listening; called before the main window closes.
        /// </summary>
        public void Terminate()
        {
            try
            {
                // Any exception from stopping or disconnecting is ignored; Dispose calls this
                // again after an explicit Terminate.
                timerClear.Stop();
                if (messageListener != null)
                {
                    messageListener.Disconnect();
                }
            }
            catch { }
        }

        // runs on the UI thread (MessageListenerHelper)
        private void DoChangeEventHandlerControl(ChangeMessage message)
        {
            try
            {
                // Only added elements count; every other message type leaves the display
                // unchanged.
                if (message.type == TypeMessage.AddElement)
                {
                    ProtocolItem pi = message.element as ProtocolItem;
                    // The flag is a bit test, so an item logged to several targets is shown as
                    // long as DISPLAY is one of them.
                    if ((pi != null) && ((pi.loggingType & LogbookTypes.Logging.DISPLAY) != 0))
                    {
                        ShowItem(pi);
                    }
                }
            }
            catch { }
        }

        private void ShowItem(ProtocolItem parItem)
        {
            switch (parItem.protocolType)
            {
                case LogbookTypes.RaiseCategory.WARNING:
                    label_Status.ForeColor = colorWarningTxt;
                    break;
                case LogbookTypes.RaiseCategory.ERROR:
                // FATAL shares the error colour, and every other category falls to the status
                // colour.
                case LogbookTypes.RaiseCategory.FATAL:
                    label_Status.ForeColor = colorErrorTxt;
                    break;
                default:
                    label_Status.ForeColor = colorStatusTxt;
                    break;
            }
            label_Status.Text = parItem.text;
            label_Additional.Text = parItem.textAdditional;

            // Stopping before starting restarts the countdown, so each new message gets the full
            // interval; in static mode a countdown still running from an earlier message is
            // cancelled.
            timerClear.Stop();
            if (!isStatic)
            {
                timerClear.Start();
            }
        }

        private void timerClear_Tick(object sender, EventArgs e)
        {
            // Stopped here so that clearing happens once per message instead of on every interval.
            timerClear.Stop();
            label_Status.Text = string.Empty;
            label_Additional.Text = string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Terminate();
                // The timer was created without a container, so it is disposed explicitly.
                timerClear.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label_Status = new System.Windows.Forms.Label();
            this.label_Additional = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.timerClear = new System.Windows.Forms.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Status
            // 
            this.label_Status.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.label_Status.Name = "label_Status";
            this.label_Status.TabIndex = 0;
            this.label_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Additional
            // 
            this.label_Additional.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label_Additional.Name = "label_Additional";
            this.label_Additional.Size = new System.Drawing.Size(300, 16);
            this.label_Additional.TabIndex = 1;
            // 
            // pictureBox
            // 
            this.pictureBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(120, 48);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabStop = false;
            this.pictureBox.Visible = false;
            // 
            // timerClear
            // 
            this.timerClear.Interval = 10000;
            this.timerClear.Tick += new System.EventHandler(this.timerClear_Tick);
            // 
            // StatusControl
            // 
            this.Controls.Add(this.label_Status);
            this.Controls.Add(this.label_Additional);
            this.Controls.Add(this.pictureBox);
            this.Name = "StatusControl";
            this.Size = new System.Drawing.Size(400, 48);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
