/*
 * Builds and shows a modal message box with an optional check box, following the pattern of the
 * MessageBox.Show overloads. Every shorter Show overload forwards to the six-argument one. That
 * overload creates a fresh form, places an icon, lays out the chosen buttons in a five-column
 * strip, adds the check box if text is given, and then blocks in ShowDialog. Each button handler
 * stores its DialogResult on the form, which ends ShowDialog, and check_changed records the box
 * state in isChecked. The return value merges the dialog result with a Checked flag, so a caller
 * can test both from one value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Common.Forms
{
    /// <summary>
    /// Controls are built by InitializeComponent and then filled in by the static Show, which
    /// creates its own instance on every call.
    /// </summary>
    public class MessageBoxCheckable : Form
    {
        /// <summary>
        /// Outer grid with 14 px margin columns and the content in column 1. The message area is in
        /// row 1, the check box in row 3, a spacer in row 4, the buttons in row 5, and a 12 px
        /// bottom margin in row 6.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Single-row, five-column button strip; Show rewrites its column styles for each button
        /// set.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Two columns: the icon picture goes in column 0, and tableLayoutPanel4 with the message
        /// fills column 1.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel3;
        /// <summary>
        /// Single column with a 12 px top spacer row and the message label in row 2; Show collapses
        /// the spacer when no icon is shown.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel4;
        private Label msg;
        /// <summary>
        /// Mirrors the check box: check_changed writes it and Show reads it after ShowDialog
        /// returns. It stays false when no check box was added or the box was never ticked.
        /// </summary>
        bool isChecked = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only builds the designer layout; the icon, buttons and check box are added afterwards by
        /// Show.
        /// </summary>
        public MessageBoxCheckable()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shortest form: empty caption, an OK button only, no icon and no check box.
        /// </summary>
        public static DialogResultEx Show(string message)
        {
            return Show(message, string.Empty);
        }

        public static DialogResultEx Show(string message, string caption)
        {
            return Show(message, caption, MessageBoxButtons.OK);
        }

        public static DialogResultEx Show(string message, string caption, MessageBoxButtons buttons)
        {
            // Picks Button1 and no icon; like the other short overloads, it ends up passing null
            // check-box text, which means no check box.
            return Show(message, caption, buttons, MessageBoxDefaultButton.Button1, MessageBoxIcon.None);
        }

        public static DialogResultEx Show(string message, string caption, MessageBoxButtons buttons,
                                        MessageBoxDefaultButton defaultButton)
        {
            return Show(message, caption, buttons, defaultButton, MessageBoxIcon.None, null);
        }

        public static DialogResultEx Show(string message, string caption, MessageBoxButtons buttons,
                                        MessageBoxDefaultButton defaultButton, MessageBoxIcon icon)
        {
            return Show(message, caption, buttons, defaultButton, icon, null);
        }

        /// <summary>
        /// Every other Show call lands here. A null checkBoxText omits the check box, while any
        /// non-null text, even an empty one, adds it.
        /// </summary>
        public static DialogResultEx Show(string message, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon, string checkBoxText)
        {
            MessageBoxCheckable msgBox = new MessageBoxCheckable();
            msgBox.Text = caption;
            msgBox.msg.Text = message;

            // One PictureBox is created up front, but it is only added to the form when an icon is
            // chosen.
            PictureBox pb = new PictureBox();
            // Information, Error, Stop and Warning share enum values with Asterisk, Hand and
            // Exclamation, so those aliases reach the same cases.
            switch (icon)
            {
                case MessageBoxIcon.Asterisk:
                    pb.Image = Resource.GetBitmap("MsgBox_Information", "LibrarySyrovio") as Bitmap;
                    pb.SizeMode = PictureBoxSizeMode.AutoSize;
                    msgBox.tableLayoutPanel3.Controls.Add(pb, 0, 0);
                    break;
                case MessageBoxIcon.Hand:
                    pb.Image = Resource.GetBitmap("MsgBox_Error", "LibrarySyrovio") as Bitmap;
                    pb.SizeMode = PictureBoxSizeMode.AutoSize;
                    msgBox.tableLayoutPanel3.Controls.Add(pb, 0, 0);
                    break;
                case MessageBoxIcon.Question:
                    pb.Image = Resource.GetBitmap("MsgBox_Question", "LibrarySyrovio") as Bitmap;
                    pb.SizeMode = PictureBoxSizeMode.AutoSize;
                    msgBox.tableLayoutPanel3.Controls.Add(pb, 0, 0);
                    break;
                case MessageBoxIcon.Exclamation:
                    pb.Image = Resource.GetBitmap("MsgBox_Warning", "LibrarySyrovio") as Bitmap;
                    pb.SizeMode = PictureBoxSizeMode.AutoSize;
                    msgBox.tableLayoutPanel3.Controls.Add(pb, 0, 0);
                    break;
                case MessageBoxIcon.None:
                    // With no icon, the 12 px spacer row above the message becomes auto-size and,
                    // being empty, collapses.
                    msgBox.tableLayoutPanel4.RowStyles[0].SizeType = SizeType.AutoSize;
                    break;
            }

            // The title-bar close box is turned off for every button set, and only the OK case
            // turns it back on.
            msgBox.ControlBox = false;
            Button abortButton, retryButton, yesButton, noButton, okButton, cancelButton, ignoreButton;
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    okButton = new Button();
                    okButton.Text = Resource.GetString("OK");
                    okButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    okButton.Anchor = AnchorStyles.Top;
                    msgBox.tableLayoutPanel2.Controls.Add(okButton, 2, 0);

                    // One button sits in column 2 between two 50% columns, which split the
                    // leftover width evenly around it, with 10 px fixed outer columns.
                    msgBox.tableLayoutPanel2.ColumnStyles[0].SizeType = SizeType.Absolute;
                    msgBox.tableLayoutPanel2.ColumnStyles[1].SizeType = SizeType.Percent;
                    msgBox.tableLayoutPanel2.ColumnStyles[2].SizeType = SizeType.AutoSize;
                    msgBox.tableLayoutPanel2.ColumnStyles[3].SizeType = SizeType.Percent;
                    msgBox.tableLayoutPanel2.ColumnStyles[4].SizeType = SizeType.Absolute;

                    msgBox.tableLayoutPanel2.ColumnStyles[0].Width = 10f;
                    msgBox.tableLayoutPanel2.ColumnStyles[1].Width = 50f;
                    msgBox.tableLayoutPanel2.ColumnStyles[3].Width = 50f;
                    msgBox.tableLayoutPanel2.ColumnStyles[4].Width = 10f;

                    // The handlers belong to the new form instance, so a click sets that form's
                    // own DialogResult.
                    okButton.Click += new EventHandler(msgBox.okay_clicked);
                    msgBox.ControlBox = true;
                    // The default-button choice is expressed only through TabIndex; no
                    // AcceptButton or CancelButton is assigned anywhere in Show.
                    if (defaultButton == MessageBoxDefaultButton.Button1)
                    {
                        okButton.TabIndex = 1;
                    }
                    break;
                case MessageBoxButtons.OKCancel:
                    // Two buttons: the 50% outer columns absorb spare width equally, the buttons
                    // in columns 1 and 3 take their own size, and column 2 is a fixed 10 px gap
                    // between them.
                    msgBox.tableLayoutPanel2.ColumnStyles[0].SizeType = SizeType.Percent;
                    msgBox.tableLayoutPanel2.ColumnStyles[1].SizeType = SizeType.AutoSize;
                    msgBox.tableLayoutPanel2.ColumnStyles[2].SizeType = SizeType.Absolute;
                    msgBox.tableLayoutPanel2.ColumnStyles[3].SizeType = SizeType.AutoSize;
                    msgBox.tableLayoutPanel2.ColumnStyles[4].SizeType = SizeType.Percent;

                    msgBox.tableLayoutPanel2.ColumnStyles[0].Width = 50f;
                    msgBox.tableLayoutPanel2.ColumnStyles[2].Width = 10f;
                    msgBox.tableLayoutPanel2.ColumnStyles[4].Width = 50f;

                    okButton = new Button();
                    okButton.Text = Resource.GetString("OK");
                    okButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    okButton.Anchor = AnchorStyles.Top;
                    msgBox.tableLayoutPanel2.Controls.Add(okButton, 1, 0);
                    okButton.Click += new EventHandler(msgBox.okay_clicked);
                    
                    cancelButton = new Button();
                    cancelButton.Text = Resource.GetString("Cancel");
                    cancelButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    cancelButton.Anchor = AnchorStyles.Top;
                    msgBox.tableLayoutPanel2.Controls.Add(cancelButton, 3, 0);
                    cancelButton.Click += new EventHandler(msgBox.cancel_clicked);

					if (defaultButton == MessageBoxDefaultButton.Button1)
                    {
                        okButton.TabIndex = 1;
                    }
                    else if (defaultButton == MessageBoxDefaultButton.Button2)
                    {
                        // For Button2, Cancel gets the lower index of the two and OK moves to 2.
                        cancelButton.TabIndex = 1;
                        okButton.TabIndex = 2;
                    }
                    break;
                // Same two-button layout as OKCancel, with Yes in column 1 and No in column 3.
                case MessageBoxButtons.YesNo:
                    msgBox.tableLayoutPanel2.ColumnStyles[0].SizeType = SizeType.Percent;
                    msgBox.tableLayoutPanel2.ColumnStyles[1].SizeType = SizeType.AutoSize;
                    msgBox.tableLayoutPanel2.ColumnStyles[2].SizeType = SizeType.Absolute;
                    msgBox.tableLayoutPanel2.ColumnStyles[3].SizeType = SizeType.AutoSize;
                    msgBox.tableLayoutPanel2.ColumnStyles[4].SizeType = SizeType.Percent;

                    msgBox.tableLayoutPanel2.ColumnStyles[0].Width = 50f;
                    msgBox.tableLayoutPanel2.ColumnStyles[2].Width = 10f;
                    msgBox.tableLayoutPanel2.ColumnStyles[4].Width = 50f;

                    yesButton = new Button();
                    yesButton.Text = Resource.GetString("IDS_Yes");
                    yesButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    yesButton.Anchor = AnchorStyles.Top;
                    msgBox.tableLayoutPanel2.Controls.Add(yesButton, 1, 0);
                    yesButton.Click += new EventHandler(msgBox.yes_clicked);

                    noButton = new Button();
                    noButton.Text = Resource.GetString("IDS_No");
                    noButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    noButton.Anchor = AnchorStyles.Top;
                    msgBox.tableLayoutPanel2.Controls.Add(noButton, 3, 0);
                    noButton.Click += new EventHandler(msgBox.no_clicked);

					if (defaultButton == MessageBoxDefaultButton.Button1)
                    {
                        yesButton.TabIndex = 1;
                    }
                    else if (defaultButton == MessageBoxDefaultButton.Button2)
                    {
                        noButton.TabIndex = 1;
                        yesButton.TabIndex = 2;
                    }
                    break;
                case MessageBoxButtons.YesNoCancel:
                    // Three buttons fill columns 1 to 3 at their own size between 10 px fixed
                    // outer columns; no column here is percent-sized.
                    msgBox.tableLayoutPanel2.ColumnStyles[0].SizeType = SizeType.Absolute;
                    msgBox.tableLayoutPanel2.ColumnStyles[1].SizeType = SizeType.AutoSize;
                    msgBox.tableLayoutPanel2.ColumnStyles[2].SizeType = SizeType.AutoSize;
                    msgBox.tableLayoutPanel2.ColumnStyles[3].SizeType = SizeType.AutoSize;
                    msgBox.tableLayoutPanel2.ColumnStyles[4].SizeType = SizeType.Absolute;

                    msgBox.tableLayoutPanel2.ColumnStyles[0].Width = 10f;
                    msgBox.tableLayoutPanel2.ColumnStyles[4].Width = 10f;

                    yesButton = new Button();
                    yesButton.Text = Resource.GetString("IDS_Yes");
                    yesButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    yesButton.Anchor = AnchorStyles.Top;
                    msgBox.tableLayoutPanel2.Controls.Add(yesButton, 1, 0);
                    yesButton.Click += new EventHandler(msgBox.yes_clicked);

                    noButton = new Button();
                    noButton.Text = Resource.GetString("IDS_No");
                    noButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    noButton.Anchor = AnchorStyles.Top;
                    msgBox.tableLayoutPanel2.Controls.Add(noButton, 2, 0);
                    noButton.Click += new EventHandler(msgBox.no_clicked);

                    cancelButton = new Button();
                    cancelButton.Text = Resource.GetString("Cancel");
                    cancelButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    cancelButton.Anchor = AnchorStyles.Top;
                    msgBox.tableLayoutPanel2.Controls.Add(cancelButton, 3, 0);
                    cancelButton.Click += new EventHandler(msgBox.cancel_clicked);

                    if (defaultButton == MessageBoxDefaultButton.Button1)
                    {
                        yesButton.TabIndex = 1;
                    }
                    else if (defaultButton == MessageBoxDefaultButton.Button2)
                    {
                        // Unlike the two-button cases, only the chosen button's TabIndex is set
                        // here and the other buttons' indexes are left unchanged.
                        noButton.TabIndex = 1;
                    }
                    else if (defaultButton == MessageBoxDefaultButton.Button3)
                    {
                        cancelButton.TabIndex = 1;
                    }
                    break;
                case MessageBoxButtons.RetryCancel:
                    // Same two-button layout as OKCancel, with Retry in column 1 and Cancel in
                    // column 3.
                    msgBox.tableLayoutPanel2.ColumnStyles[0].SizeType = SizeType.Percent;
                    msgBox.tableLayoutPanel2.ColumnStyles[1].SizeType = SizeType.AutoSize;
                    msgBox.tableLayoutPanel2.ColumnStyles[2].SizeType = SizeType.Absolute;
                    msgBox.tableLayoutPanel2.ColumnStyles[3].SizeType = SizeType.AutoSize;
                    msgBox.tableLayoutPanel2.ColumnStyles[4].SizeType = SizeType.Percent;

                    msgBox.tableLayoutPanel2.ColumnStyles[0].Width = 50f;
                    msgBox.tableLayoutPanel2.ColumnStyles[2].Width = 10f;
                    msgBox.tableLayoutPanel2.ColumnStyles[4].Width = 50f;

                    retryButton = new Button();
                    retryButton.Text = Resource.GetString("IDS_Retry");
                    retryButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    retryButton.Anchor = AnchorStyles.Top;
                    msgBox.tableLayoutPanel2.Controls.Add(retryButton, 1, 0);
                    retryButton.Click += new EventHandler(msgBox.retry_clicked);

                    cancelButton = new Button();
                    cancelButton.Text = Resource.GetString("Cancel");
                    cancelButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    cancelButton.Anchor = AnchorStyles.Top;
                    msgBox.tableLayoutPanel2.Controls.Add(cancelButton, 3, 0);
                    cancelButton.Click += new EventHandler(msgBox.cancel_clicked);
					if (defaultButton == MessageBoxDefaultButton.Button1)
                    {
                        retryButton.TabIndex = 1;
                    }
                    else if (defaultButton == MessageBoxDefaultButton.Button2)
                    {
                        cancelButton.TabIndex = 1;
                        retryButton.TabIndex = 2;
                    }
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    // Same three-column layout as YesNoCancel, with Abort, Retry and Ignore in
                    // columns 1 to 3.
                    msgBox.tableLayoutPanel2.ColumnStyles[0].SizeType = SizeType.Absolute;
                    msgBox.tableLayoutPanel2.ColumnStyles[1].SizeType = SizeType.AutoSize;
                    msgBox.tableLayoutPanel2.ColumnStyles[2].SizeType = SizeType.AutoSize;
                    msgBox.tableLayoutPanel2.ColumnStyles[3].SizeType = SizeType.AutoSize;
                    msgBox.tableLayoutPanel2.ColumnStyles[4].SizeType = SizeType.Absolute;

                    msgBox.tableLayoutPanel2.ColumnStyles[0].Width = 10f;
                    msgBox.tableLayoutPanel2.ColumnStyles[4].Width = 10f;

                    abortButton = new Button();
                    abortButton.Text = Resource.GetString("IDS_Abort");
                    abortButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    abortButton.Anchor = AnchorStyles.Top;
                    msgBox.tableLayoutPanel2.Controls.Add(abortButton, 1, 0);
                    abortButton.Click += new EventHandler(msgBox.abort_clicked);

                    retryButton = new Button();
                    retryButton.Text = Resource.GetString("IDS_Retry");
                    retryButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    retryButton.Anchor = AnchorStyles.Top;
                    msgBox.tableLayoutPanel2.Controls.Add(retryButton, 2, 0);
                    retryButton.Click += new EventHandler(msgBox.retry_clicked);

                    ignoreButton = new Button();
                    ignoreButton.Text = Resource.GetString("IDS_Ignore");
                    ignoreButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    ignoreButton.Anchor = AnchorStyles.Top;
                    msgBox.tableLayoutPanel2.Controls.Add(ignoreButton, 3, 0);
                    ignoreButton.Click += new EventHandler(msgBox.ignore_clicked);


                    if (defaultButton == MessageBoxDefaultButton.Button1)
                    {
                        abortButton.TabIndex = 1;
                    }
                    else if (defaultButton == MessageBoxDefaultButton.Button2)
                    {
                        retryButton.TabIndex = 1;
                    }
                    else if (defaultButton == MessageBoxDefaultButton.Button3)
                    {
                        ignoreButton.TabIndex = 1;
                    }
                    break;
            }

            // The check box goes in outer row 3, below the message and above the buttons, and row
            // 4 becomes a 14 px gap. Without a check box, both rows stay auto-size and empty, so
            // they take no height.
            if (checkBoxText != null)
            {
                CheckBox checkBox = new CheckBox();
                checkBox.Text = checkBoxText;
                checkBox.AutoSize = true;
                msgBox.tableLayoutPanel1.Controls.Add(checkBox, 1, 3);
                msgBox.tableLayoutPanel1.RowStyles[4].SizeType = SizeType.Absolute;
                msgBox.tableLayoutPanel1.RowStyles[4].Height = 14;
                // Every toggle updates isChecked, so the state at close is what gets reported.
                checkBox.CheckedChanged += new EventHandler(msgBox.check_changed);
            }

            // ShowDialog blocks until a handler sets DialogResult. Its value is cast to
            // DialogResultEx and OR-ed with Checked when the box is ticked, so Yes with the box
            // ticked returns Yes | Checked, and an unticked box adds 0.
            return (DialogResultEx)msgBox.ShowDialog() | (msgBox.isChecked ? DialogResultEx.Checked : 0);
        }

        /// <summary>
        /// Each click handler sets the result that ShowDialog returns in Show and then disposes the
        /// form.
        /// </summary>
        void okay_clicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Dispose();
        }

        void cancel_clicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Dispose();
        }

        void yes_clicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Dispose();
        }

        void no_clicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Dispose();
        }

        void retry_clicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Retry;
            Dispose();
        }

        void abort_clicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Abort;
            Dispose();
        }

        void ignore_clicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Ignore;
            Dispose();
        }

        /// <summary>
        /// Casts the sender to CheckBox; the only control Show wires to this handler is the check
        /// box it creates.
        /// </summary>
        void check_changed(object sender, EventArgs e)
        {
            isChecked = (sender as CheckBox).Checked;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit dispose, then lets Form release
            // its own controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed skeleton: the outer grid, the icon and message panels, and an empty
        /// five-column button panel in row 5 whose 1 px design height grows once Show adds buttons.
        /// Layout is suspended while the panels are configured and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.msg = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(396, 126);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(17, 111);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(362, 1);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(17, 17);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(362, 74);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.msg, 0, 2);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(356, 68);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // msg
            // 
            this.msg.AutoSize = true;
            this.msg.Location = new System.Drawing.Point(3, 12);
            this.msg.Name = "msg";
            this.msg.Size = new System.Drawing.Size(35, 13);
            this.msg.TabIndex = 0;
            this.msg.Text = "label1";
            this.msg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MessageBoxCheckable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(396, 126);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxCheckable";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Caption";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
