using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace PropertyGridEx
{
    /// <summary>
    /// Drop-down editor of a colour temperature (kelvin): a slider showing the colours of the range
    /// and a number box between MinColorTemperature and MaxColorTemperature.
    /// </summary>
    public class frmColorTemperature : System.Windows.Forms.Form
    {
        public System.Windows.Forms.Design.IWindowsFormsEditorService _wfes = null;
        private System.Windows.Forms.Label label_Title;
        private NewLib.Controls.Slider slider_ColorTemperature;
        private System.Windows.Forms.NumericUpDown numericUpDown_ColorTemperature;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private double minColorTemperature = 2700;
        private double maxColorTemperature = 6500;
        private double colorTemperature = 2700;
        private int decimals = 1;
        private bool updating = false;

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmColorTemperature()
        {
            InitializeComponent();
            // TopLevel must be false so the grid's drop-down can host this form as a child control.
            TopLevel = false;
            ShowValue();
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
            this.label_Title = new System.Windows.Forms.Label();
            this.slider_ColorTemperature = new NewLib.Controls.Slider();
            this.numericUpDown_ColorTemperature = new System.Windows.Forms.NumericUpDown();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ColorTemperature)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.Location = new System.Drawing.Point(12, 9);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(234, 18);
            this.label_Title.TabIndex = 0;
            this.label_Title.Text = "IDS_ColorTemperature";
            // 
            // slider_ColorTemperature
            // 
            this.slider_ColorTemperature.BackColor = System.Drawing.Color.Transparent;
            this.slider_ColorTemperature.BarColorMode = NewLib.Controls.Slider.ColorMode.LinearColorBlend;
            this.slider_ColorTemperature.BarEndColor = System.Drawing.Color.LightBlue;
            this.slider_ColorTemperature.BarStartColor = System.Drawing.Color.Orange;
            this.slider_ColorTemperature.BorderRoundRectSize = new System.Drawing.Size(8, 8);
            this.slider_ColorTemperature.LargeChange = ((uint)(5u));
            this.slider_ColorTemperature.Location = new System.Drawing.Point(12, 30);
            this.slider_ColorTemperature.Name = "slider_ColorTemperature";
            this.slider_ColorTemperature.Size = new System.Drawing.Size(234, 30);
            this.slider_ColorTemperature.SmallChange = ((uint)(1u));
            this.slider_ColorTemperature.TabIndex = 1;
            this.slider_ColorTemperature.ThumbRoundRectSize = new System.Drawing.Size(8, 8);
            this.slider_ColorTemperature.ThumbSlider = NewLib.Controls.Slider.SliderType.Default;
            this.slider_ColorTemperature.ThumpSliderOverlap = -1;
            this.slider_ColorTemperature.ValueChanged += new System.EventHandler(this.slider_ColorTemperature_ValueChanged);
            // 
            // numericUpDown_ColorTemperature
            // 
            this.numericUpDown_ColorTemperature.Location = new System.Drawing.Point(12, 70);
            this.numericUpDown_ColorTemperature.Name = "numericUpDown_ColorTemperature";
            this.numericUpDown_ColorTemperature.Size = new System.Drawing.Size(80, 20);
            this.numericUpDown_ColorTemperature.TabIndex = 2;
            this.numericUpDown_ColorTemperature.ValueChanged += new System.EventHandler(this.numericUpDown_ColorTemperature_ValueChanged);
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(110, 66);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(64, 28);
            this.button_OK.TabIndex = 3;
            this.button_OK.Text = "IDS_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(182, 66);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(64, 28);
            this.button_Cancel.TabIndex = 4;
            this.button_Cancel.Text = "IDS_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // frmColorTemperature
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(258, 104);
            this.ControlBox = false;
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.numericUpDown_ColorTemperature);
            this.Controls.Add(this.slider_ColorTemperature);
            this.Controls.Add(this.label_Title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmColorTemperature";
            this.ShowInTaskbar = false;
            this.Closed += new System.EventHandler(this.frmColorTemperature_Closed);
            this.Load += new System.EventHandler(this.frmColorTemperature_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ColorTemperature)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion

        public string Title
        {
            get { return label_Title.Text; }
            set { label_Title.Text = value; }
        }

        public double MinColorTemperature
        {
            get { return minColorTemperature; }
            set { minColorTemperature = value; ShowValue(); }
        }

        public double MaxColorTemperature
        {
            get { return maxColorTemperature; }
            set { maxColorTemperature = value; ShowValue(); }
        }

        public int Decimals
        {
            get { return decimals; }
            set { decimals = Math.Max(0, value); ShowValue(); }
        }

        /// <summary>
        /// The colour temperature, kept between MinColorTemperature and MaxColorTemperature and rounded to Decimals.
        /// </summary>
        public double ColorTemperature
        {
            get { return colorTemperature; }
            set { colorTemperature = value; ShowValue(); }
        }

        private void ShowValue()
        {
            updating = true;
            try
            {
                if (minColorTemperature <= maxColorTemperature)
                {
                    colorTemperature = Math.Max(minColorTemperature, Math.Min(maxColorTemperature, colorTemperature));
                }
                colorTemperature = Math.Round(colorTemperature, Math.Min(decimals, 15));

                slider_ColorTemperature.Decimals = decimals;
                slider_ColorTemperature.Minimum = minColorTemperature;
                slider_ColorTemperature.Maximum = maxColorTemperature;
                slider_ColorTemperature.ValueNoEvent = colorTemperature;

                Color[] colors = null;
                float[] positions = null;
                NewLib.Controls.ColorTemperature2RGB.GetColorBlendArray((int)Math.Round(minColorTemperature, 0), (int)Math.Round(maxColorTemperature, 0), ref colors, ref positions);
                slider_ColorTemperature.Colors = colors;
                slider_ColorTemperature.Positions = positions;

                numericUpDown_ColorTemperature.DecimalPlaces = Math.Min(decimals, 10);
                numericUpDown_ColorTemperature.Increment = (decimal)Math.Pow(10, -numericUpDown_ColorTemperature.DecimalPlaces);
                numericUpDown_ColorTemperature.Minimum = decimal.MinValue;
                numericUpDown_ColorTemperature.Maximum = decimal.MaxValue;
                numericUpDown_ColorTemperature.Value = (decimal)colorTemperature;
                numericUpDown_ColorTemperature.Minimum = (decimal)minColorTemperature;
                numericUpDown_ColorTemperature.Maximum = (decimal)maxColorTemperature;
            }
            catch { }
            updating = false;
        }

        private void slider_ColorTemperature_ValueChanged(object sender, System.EventArgs e)
        {
            if (!updating)
            {
                ColorTemperature = slider_ColorTemperature.Value;
            }
        }

        private void numericUpDown_ColorTemperature_ValueChanged(object sender, System.EventArgs e)
        {
            if (!updating)
            {
                ColorTemperature = (double)numericUpDown_ColorTemperature.Value;
            }
        }

        private void frmColorTemperature_Closed(object sender, System.EventArgs e)
        {
            _wfes.CloseDropDown();
        }

        private void button_OK_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void button_Cancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void frmColorTemperature_Load(object sender, System.EventArgs e)
        {
            // If resource lookup fails, the designer captions stay on the buttons.
            try
            {
                this.button_OK.Text = Common.Resource.GetString("IDS_OK");
                this.button_Cancel.Text = Common.Resource.GetString("IDS_Cancel");
            }
            catch { }
        }
    }
}
