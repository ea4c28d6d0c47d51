/*
 * Provides a user control that pairs an Led with a Label inside a TableLayoutPanel filling the
 * control. Text and ChkState pass straight through to the label and the led, and the SetField and
 * GetField calls are forwarded to the led unchanged. Setting TextLedRelation rebuilds the table
 * with a new row and column arrangement. It then moves the existing led and label into the new
 * table, so their settings carry over.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Common.Controls
{
    [Serializable]
    public class LedBox : UserControl
    {
        /// <summary>
        /// Defines the position of the text relative to the Led.
        /// </summary>
        public enum TextLedRelationType
        {
            /// <summary>
            /// The text is left to the Led
            /// </summary>
            TextBeforeLed = 0,
            /// <summary>
            /// The text is right to the Led
            /// </summary>
            TextAfterLed = 1,
            /// <summary>
            /// The text is over the Led
            /// </summary>
            TextAboveLed = 2,
            /// <summary>
            /// The text is below the Led
            /// </summary>
            TextBelowLed = 3
        }

        public LedBox()
            : base()
        {
            InitializeComponent();
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            // The base control's own Text is bypassed; reading and writing go to the inner label.
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        public Led.CheckState ChkState
        {
            get { return led1.ChkState; }
            set { led1.ChkState = value; }
        }

        [Browsable(true)]
        [Description("Display relation between text and Led.")]
        public TextLedRelationType TextLedRelation
        {
            get { return textLedRelation; }
            set
            {
                // Rebuilds only on an actual change. The field starts at TextAfterLed, which
                // matches the designer layout (led in column 0, label in column 1), so setting
                // that value first does nothing.
                if (textLedRelation != value)
                {
                    Led led = null;
                    Label label = null;

                    // Recovers the led and label from the current table before it is replaced; if
                    // several of a kind exist, the last one found is kept.
                    foreach (Control c in layout.Controls)
                    {
                        if (c is Led)
                        {
                            led = c as Led;
                        }
                        else if (c is Label)
                        {
                            label = c as Label;
                        }
                    }

                    textLedRelation = value;
                    layout = new TableLayoutPanel();

                    this.SuspendLayout();
                    // RemoveAt(0) relies on the old table being the first child of this control,
                    // as InitializeComponent adds it. Adding other child controls ahead of it
                    // would remove the wrong one.
                    this.Controls.RemoveAt(0);
                    this.Controls.Add(layout);
                    layout.Dock = DockStyle.Fill;

                    // Falls back to fresh controls when none were found, giving them the same
                    // centring defaults the designer uses.
                    if (led == null)
                    {
                        led = new Led();
                        led.Anchor = AnchorStyles.None;
                    }
                    if (label == null)
                    {
                        label = new Label();
                        label.TextAlign = ContentAlignment.MiddleCenter;
                    }

                    // Vertical cases use two rows and one auto-sized column. Horizontal cases use
                    // two columns: the led column auto-sizes, the text column takes the remaining
                    // width (Percent 100), and the text is aligned toward the led.
                    switch (textLedRelation)
                    {
                        case TextLedRelationType.TextAboveLed:
                            layout.RowCount = 2;
                            layout.ColumnCount = 1;
                            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                            // Controls.Add takes the column before the row, so (0, 1) puts the led
                            // in the first column of the second row, under the label.
                            layout.Controls.Add(led, 0, 1);
                            layout.Controls.Add(label, 0, 0);

                            break;
                        case TextLedRelationType.TextAfterLed:
                            layout.RowCount = 1;
                            layout.ColumnCount = 2;
                            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                            label.TextAlign = ContentAlignment.MiddleLeft;
                            layout.Controls.Add(led, 0, 0);
                            layout.Controls.Add(label, 1, 0);

                            break;
                        case TextLedRelationType.TextBeforeLed:
                            layout.RowCount = 1;
                            layout.ColumnCount = 2;
                            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                            label.TextAlign = ContentAlignment.MiddleRight;
                            layout.Controls.Add(led, 1, 0);
                            layout.Controls.Add(label, 0, 0);

                            break;
                        case TextLedRelationType.TextBelowLed:
                            layout.RowCount = 2;
                            layout.ColumnCount = 1;
                            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                            layout.Controls.Add(led, 0, 0);
                            layout.Controls.Add(label, 0, 1);
                            break;
                        default:
                            break;
                    }
                    this.ResumeLayout();
                }
            }
        }



        /// <summary>
        /// Forwarded to the led unchanged; GetField returns its result through the ref parameter.
        /// </summary>
        public void SetField(UInt32 value, byte bit)
        {
            led1.SetField(value, bit);
        }
        public void GetField(ref UInt32 value, byte bit)
        {
            led1.GetField( ref value, bit);
        }

        public void SetField(ValueRange valueRange, byte bit)
        {
            led1.SetField(valueRange, bit);
        }
        public void SetField(ValueRange valueRange)
        {
            led1.SetField(valueRange);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.layout = new TableLayoutPanel();
            LedColorType ledColorType1 = new LedColorType();
            this.led1 = new Led();
            this.layout.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(24, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // layout
            // 
            this.layout.ColumnCount = 2;
            this.layout.ColumnStyles.Add(new ColumnStyle());
            this.layout.ColumnStyles.Add(new ColumnStyle());
            this.layout.Controls.Add(this.led1, 0, 0);
            this.layout.Controls.Add(this.label1, 1, 0);
            this.layout.Dock = DockStyle.Fill;
            this.layout.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
            this.layout.Location = new System.Drawing.Point(0, 0);
            this.layout.Name = "layout";
            this.layout.RowCount = 1;
            this.layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            this.layout.Size = new System.Drawing.Size(65, 23);
            this.layout.TabIndex = 2;
            // 
            // led1
            // 
            led1.Anchor = AnchorStyles.None;
            this.led1.BackColor = System.Drawing.Color.Transparent;
            this.led1.BlinkColorOff = System.Drawing.Color.Gray;
            this.led1.BlinkInterval = 400;
            this.led1.ChkState = Common.Controls.Led.CheckState.Unknown;
            this.led1.ForeColor = System.Drawing.Color.Green;
            this.led1.LedColor = ledColorType1;
            this.led1.LedTxt = "";
            this.led1.Location = new System.Drawing.Point(3, 4);
            this.led1.Name = "led1";
            this.led1.RightSideColor = System.Drawing.Color.Empty;
            this.led1.Size = new System.Drawing.Size(15, 15);
            this.led1.State = Common.Controls.Led.LedState.On;
            this.led1.Style = Common.Controls.Led.LedStyle.Circular;
            this.led1.TabIndex = 0;
            this.led1.Text = "led1";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.layout);
            this.Name = "LedBox";
            this.Size = new System.Drawing.Size(65, 23);
            this.layout.ResumeLayout(false);
            this.layout.PerformLayout();
            this.ResumeLayout(false);

        }



        #endregion
        private Led led1;
        private System.Windows.Forms.TableLayoutPanel layout;
        /// <summary>
        /// Default that matches the arrangement built in InitializeComponent; the setter compares
        /// against it.
        /// </summary>
        TextLedRelationType textLedRelation = TextLedRelationType.TextAfterLed;
        /// <summary>
        /// Public, so callers can style the label directly; a layout rebuild keeps this same
        /// instance.
        /// </summary>
        public System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components = null;
    }
}
