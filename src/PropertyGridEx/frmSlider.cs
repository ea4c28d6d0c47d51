/*
 * Edits one double value in a drop-down, using a Slider and an OK button whose caption shows the
 * current value. BarValue holds the value clamped to MinValue..MaxValue and pushes it to both the
 * slider and the caption. Moving the slider comes back through ValueChanged, rounded to Decimals.
 * Changing the range re-clamps the stored value. OK closes the form, and closing calls
 * CloseDropDown on _wfes, which must be assigned by then.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace PropertyGridEx
{
    /// <summary>
    /// Zusammendefinition für frmSlider.
    /// </summary>
    public class frmSlider : System.Windows.Forms.Form
    {
        public System.Windows.Forms.Design.IWindowsFormsEditorService _wfes = null;
        private NewLib.Controls.Slider colorSlider3;
        /// <summary>
        /// Starts at the full double range, so no value is clamped until a range is set.
        /// </summary>
        private double minValue = double.MinValue, maxValue = double.MaxValue;
        private int decimals = 1;
        private System.Windows.Forms.Button button_OK;
        private double barValue = 0.0;

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmSlider()
        {
            InitializeComponent();
            TopLevel = false;
            // Shown and made here, where Mono scales it, so the drop-down opens at its (scaled) size
            Visible = true;
            CreateControl();

            // Pushes the initial range and value 0.0 into the slider, replacing the designer's 50.
            colorSlider3.Minimum = minValue;
            colorSlider3.Maximum = maxValue;
            colorSlider3.Value = BarValue;
            // "F0" plus decimals gives e.g. "F01", which .NET reads as fixed-point with 1 digit,
            // so 3.14159 shows as 3.1; with decimals 2 the format is "F02" and the caption reads
            // 3.14.
            string str = "F0" + decimals.ToString();
            button_OK.Text = BarValue.ToString(str);
        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
            this.colorSlider3 = new NewLib.Controls.Slider();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // colorSlider3
            // 
            this.colorSlider3.BackColor = System.Drawing.Color.Transparent;
            this.colorSlider3.BarColorMode = NewLib.Controls.Slider.ColorMode.LinearBar;
            this.colorSlider3.BarEndColor = System.Drawing.Color.Black;
            this.colorSlider3.BarStartColor = System.Drawing.Color.Yellow;
            this.colorSlider3.BorderRoundRectSize = new System.Drawing.Size(8, 8);
            this.colorSlider3.Decimals = 1;
            this.colorSlider3.LargeChange = ((uint)(5u));
            this.colorSlider3.Location = new System.Drawing.Point(12, 12);
            this.colorSlider3.Name = "colorSlider3";
            this.colorSlider3.Size = new System.Drawing.Size(164, 30);
            this.colorSlider3.SmallChange = ((uint)(1u));
            this.colorSlider3.TabIndex = 6;
            this.colorSlider3.Text = "colorSlider3";
            this.colorSlider3.ThumbRoundRectSize = new System.Drawing.Size(8, 8);
            this.colorSlider3.ThumbSlider = NewLib.Controls.Slider.SliderType.Default;
            this.colorSlider3.ThumpSliderOverlap = -1;
            this.colorSlider3.Value = 50;
            this.colorSlider3.ValueNoEvent = 50;
            this.colorSlider3.ValueChanged += new System.EventHandler(this.colorSlider3_ValueChanged);
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OK.Location = new System.Drawing.Point(182, 12);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(64, 32);
            this.button_OK.TabIndex = 7;
            this.button_OK.Text = "IDS_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // frmSlider
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(258, 54);
            this.ControlBox = false;
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.colorSlider3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSlider";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmSlider_Load);
            this.Closed += new System.EventHandler(this.frmSlider_Closed);
            this.ResumeLayout(false);
        }
		#endregion

        private void btnTrack_Click(object sender, System.EventArgs e) {
            Close();
        }

        private void frmSlider_Closed(object sender, System.EventArgs e)
        {
            _wfes.CloseDropDown();
        }

        public double MinValue
        {
            get { return minValue; }
            set
            {
                // A minimum above the current maximum is ignored; otherwise a stored value at or
                // below the new minimum is raised to it before the slider gets the new bound.
                if (value <= maxValue)
                {
                    minValue = value;
                    if (BarValue <= minValue)
                    {
                        BarValue = minValue;
                    }
                    colorSlider3.Minimum = minValue;
                }
            }
        }

        public double MaxValue
        {
            get { return maxValue; }
            set
            {
                // Mirror of MinValue: a maximum below the minimum is ignored, and a stored value
                // at or above it is lowered to it.
                if (value >= minValue)
                {
                    maxValue = value;
                    if (BarValue >= maxValue)
                    {
                        BarValue = maxValue;
                    }
                    colorSlider3.Maximum = maxValue;
                }
            }
        }
        public int Decimals
        {
            get { return decimals; }
            // Only changes the precision of the slider and caption; the stored value is not
            // rounded again until the slider raises ValueChanged.
            set { decimals = value; colorSlider3.Decimals = value; }
        }
        public double BarValue
        {
            get { return barValue; }
            set
            {
                // Clamps to the range, e.g. with 0 to 10 an input of 12.5 is stored as 10 and -1
                // as 0; the slider and caption are then updated from the clamped value.
                if (value <= minValue)
                {
                    barValue = minValue;
                }
                else if (value >= maxValue)
                {
                    barValue = maxValue;
                }
                else
                {
                    barValue = value;
                }
                colorSlider3.Value = barValue;
                string str = "F0" + decimals.ToString();
                button_OK.Text = BarValue.ToString(str);
            }
        }

        private void button_OK_Click(object sender, System.EventArgs e) {
            Close();
        }

        private void colorSlider3_ValueChanged(object sender, System.EventArgs e)
        {
            // Rounds the slider position to Decimals, so a drag to 3.14159 with 1 decimal stores
            // 3.1, which is then clamped by the BarValue setter.
            BarValue = Math.Round(colorSlider3.Value, decimals); 
            string str = "F0" + decimals.ToString();
            button_OK.Text = BarValue.ToString(str);
        }

        private void frmSlider_Load(object sender, System.EventArgs e)
        {
            string str = "F0" + decimals.ToString();
            button_OK.Text = BarValue.ToString(str);
        }
    }
}
