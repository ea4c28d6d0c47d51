/*
 * Edits a numeric level in a drop-down: a slider and a number box show the same value, and a
 * change in either goes through the Level setter. ShowValue then clamps the value to the range,
 * rounds it to Decimals and writes it back to both controls. While ShowValue writes the controls
 * the updating flag is raised, so their ValueChanged events do not feed back into Level. A derived
 * editor colours the slider bar through ShowBar. When the form closes by either button, the editor
 * service in _wfes is told to close the drop-down.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace PropertyGridEx
{
    /// <summary>
    /// Drop-down editor of a level: a slider and a number box between MinLevel and MaxLevel.
    /// frmColorTemperature is the same editor with a colour bar.
    /// </summary>
    public class frmLevel : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set by the code that opens the drop-down; frmLevel_Closed calls it, so it must be
        /// assigned before the form closes.
        /// </summary>
        public System.Windows.Forms.Design.IWindowsFormsEditorService _wfes = null;
        private System.Windows.Forms.Label label_Title;
        protected NewLib.Controls.Slider slider_Level;
        private System.Windows.Forms.NumericUpDown numericUpDown_Level;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private double minLevel;
        private double maxLevel;
        private double level;
        private int decimals = 1;
        /// <summary>
        /// True while ShowValue writes the controls; the ValueChanged handlers ignore events raised
        /// in that time.
        /// </summary>
        private bool updating = false;

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmLevel() : this(0, 100)
        {
        }

        /// <summary>
        /// An editor of another range; the value starts at its minimum.
        /// </summary>
        protected frmLevel(double minimum, double maximum)
        {
            minLevel = minimum;
            maxLevel = maximum;
            level = minimum;
            // The fields are set first and ShowValue runs last, because ShowValue writes to the
            // controls that InitializeComponent creates.
            InitializeComponent();
            // Not a top-level window, so it can be placed inside the drop-down as a control.
            TopLevel = false;
            // Shown and made here, where Mono scales it, so the drop-down opens at its (scaled) size
            Visible = true;
            CreateControl();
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
            this.slider_Level = new NewLib.Controls.Slider();
            this.numericUpDown_Level = new System.Windows.Forms.NumericUpDown();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Level)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.Location = new System.Drawing.Point(12, 9);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(234, 18);
            this.label_Title.TabIndex = 0;
            this.label_Title.Text = "IDS_Level";
            // 
            // slider_Level
            // 
            this.slider_Level.BackColor = System.Drawing.Color.Transparent;
            this.slider_Level.BarColorMode = NewLib.Controls.Slider.ColorMode.LinearBar;
            this.slider_Level.BarEndColor = System.Drawing.Color.Yellow;
            this.slider_Level.BarStartColor = System.Drawing.Color.Black;
            this.slider_Level.BorderRoundRectSize = new System.Drawing.Size(8, 8);
            this.slider_Level.LargeChange = ((uint)(5u));
            this.slider_Level.Location = new System.Drawing.Point(12, 30);
            this.slider_Level.Name = "slider_Level";
            this.slider_Level.Size = new System.Drawing.Size(234, 30);
            this.slider_Level.SmallChange = ((uint)(1u));
            this.slider_Level.TabIndex = 1;
            this.slider_Level.ThumbRoundRectSize = new System.Drawing.Size(8, 8);
            this.slider_Level.ThumbSlider = NewLib.Controls.Slider.SliderType.Default;
            this.slider_Level.ThumpSliderOverlap = -1;
            this.slider_Level.ValueChanged += new System.EventHandler(this.slider_Level_ValueChanged);
            // 
            // numericUpDown_Level
            // 
            this.numericUpDown_Level.Location = new System.Drawing.Point(12, 70);
            this.numericUpDown_Level.Name = "numericUpDown_Level";
            this.numericUpDown_Level.Size = new System.Drawing.Size(80, 20);
            this.numericUpDown_Level.TabIndex = 2;
            this.numericUpDown_Level.ValueChanged += new System.EventHandler(this.numericUpDown_Level_ValueChanged);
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
            // frmLevel
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(258, 104);
            this.ControlBox = false;
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.numericUpDown_Level);
            this.Controls.Add(this.slider_Level);
            this.Controls.Add(this.label_Title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLevel";
            this.ShowInTaskbar = false;
            this.Closed += new System.EventHandler(this.frmLevel_Closed);
            this.Load += new System.EventHandler(this.frmLevel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Level)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion

        public string Title
        {
            get { return label_Title.Text; }
            set { label_Title.Text = value; }
        }

        public double MinLevel
        {
            get { return minLevel; }
            set { minLevel = value; ShowValue(); }
        }

        public double MaxLevel
        {
            get { return maxLevel; }
            set { maxLevel = value; ShowValue(); }
        }

        public int Decimals
        {
            get { return decimals; }
            // Negative counts become 0, meaning whole numbers.
            set { decimals = Math.Max(0, value); ShowValue(); }
        }

        /// <summary>
        /// The level, kept between MinLevel and MaxLevel and rounded to Decimals.
        /// </summary>
        public double Level
        {
            get { return level; }
            // The value is stored as given and ShowValue then clamps and rounds it, so the getter
            // can return something other than what was set: 123.456 in the range 0 to 100 with one
            // decimal reads back as 100.
            set { level = value; ShowValue(); }
        }

        private void ShowValue()
        {
            updating = true;
            try
            {
                // With an inverted range (minimum above maximum) the value is not clamped.
                if (minLevel <= maxLevel)
                {
                    level = Math.Max(minLevel, Math.Min(maxLevel, level));
                }
                // Math.Round accepts at most 15 digits; for example 42.46 with Decimals 1 becomes
                // 42.5.
                level = Math.Round(level, Math.Min(decimals, 15));

                slider_Level.Decimals = decimals;
                slider_Level.Minimum = minLevel;
                slider_Level.Maximum = maxLevel;
                slider_Level.ValueNoEvent = level;
                ShowBar();

                numericUpDown_Level.DecimalPlaces = Math.Min(decimals, 10);
                // One step in the last shown place: 2 places give 0.01, 0 places give 1.
                numericUpDown_Level.Increment = (decimal)Math.Pow(10, -numericUpDown_Level.DecimalPlaces);
                // The limits are opened wide before Value is set, so the new value is not checked
                // against the old range; then they are narrowed to the new one.
                numericUpDown_Level.Minimum = decimal.MinValue;
                numericUpDown_Level.Maximum = decimal.MaxValue;
                numericUpDown_Level.Value = (decimal)level;
                numericUpDown_Level.Minimum = (decimal)minLevel;
                numericUpDown_Level.Maximum = (decimal)maxLevel;
            }
            catch { }
            // Any exception during the update, such as a level too large for decimal, is
            // swallowed, and the flag is lowered either way.
            updating = false;
        }

        /// <summary>
        /// Colours the slider bar for the current range; the level bar keeps its designer colours.
        /// </summary>
        protected virtual void ShowBar()
        {
        }

        private void slider_Level_ValueChanged(object sender, System.EventArgs e)
        {
            if (!updating)
            {
                // Goes through the setter so the slider value is rounded and copied to the number
                // box as well.
                Level = slider_Level.Value;
            }
        }

        private void numericUpDown_Level_ValueChanged(object sender, System.EventArgs e)
        {
            if (!updating)
            {
                // Same path for the number box, which then also moves the slider.
                Level = (double)numericUpDown_Level.Value;
            }
        }

        private void frmLevel_Closed(object sender, System.EventArgs e)
        {
            _wfes.CloseDropDown();
        }

        private void button_OK_Click(object sender, System.EventArgs e)
        {
            // OK and Cancel both only close the form; they differ only in the DialogResult the
            // designer gives each button.
            Close();
        }

        private void button_Cancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void frmLevel_Load(object sender, System.EventArgs e)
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
