/*
 * Edits a duration held in whole seconds inside a drop-down, using four NumericUpDown fields for
 * days, hours, minutes and seconds. WaitValue clamps the seconds to the range 0..MaxValue, stores
 * them as a TimeSpan and spreads them over the fields. User edits flow back through TakeValues,
 * which combines the fields into seconds again. MaxValue also limits each field through
 * SetControlRange. Cancel restores the value captured at the first WaitValue assignment, and
 * closing calls CloseDropDown on _wfes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace PropertyGridEx
{
    /// <summary>
    /// Zusammendefinition für frmWaitTime.
    /// </summary>
    public class frmWaitTime : System.Windows.Forms.Form
    {
        public System.Windows.Forms.Design.IWindowsFormsEditorService _wfes = null;
        /// <summary>
        /// Lower bound in seconds; it stays 0 in this class.
        /// </summary>
        private int minValue = 0;
        /// <summary>
        /// -1 means nothing has been captured yet; the first WaitValue assignment stores its
        /// clamped seconds here for Cancel to restore.
        /// </summary>
        private int waitTimeAtDlgStart = -1;
        /// <summary>
        /// True while WaitValue writes the fields, so the ValueChanged handlers do not combine a
        /// half-updated set of fields.
        /// </summary>
        private bool ignoreValueChange = false;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.NumericUpDown numericUpDown_Days;
        private System.Windows.Forms.Label label_Days;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Label label_Hours;
        private System.Windows.Forms.NumericUpDown numericUpDown_Hours;
        private System.Windows.Forms.Label label_Minutes;
        private System.Windows.Forms.NumericUpDown numericUpDown_Minutes;
        private System.Windows.Forms.Label label_Seconds;
        private System.Windows.Forms.NumericUpDown numericUpDown_Seconds;
        /// <summary>
        /// The edited duration; WaitValue reads it as rounded whole seconds.
        /// </summary>
        System.TimeSpan waitValue = new TimeSpan();
        private int maxValue = int.MaxValue;

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmWaitTime() {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();

            TopLevel = false;
            // Shown and made here, where Mono scales it, so the drop-down opens at its (scaled) size
            Visible = true;
            CreateControl();
            TimeSpan ts = TimeSpan.FromSeconds(0);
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
            this.button_OK = new System.Windows.Forms.Button();
            this.numericUpDown_Days = new System.Windows.Forms.NumericUpDown();
            this.label_Days = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label_Hours = new System.Windows.Forms.Label();
            this.numericUpDown_Hours = new System.Windows.Forms.NumericUpDown();
            this.label_Minutes = new System.Windows.Forms.Label();
            this.numericUpDown_Minutes = new System.Windows.Forms.NumericUpDown();
            this.label_Seconds = new System.Windows.Forms.Label();
            this.numericUpDown_Seconds = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Days)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Hours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Minutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Seconds)).BeginInit();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(12, 128);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(105, 32);
            this.button_OK.TabIndex = 7;
            this.button_OK.Text = "IDS_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // numericUpDown_Days
            // 
            this.numericUpDown_Days.Location = new System.Drawing.Point(12, 12);
            this.numericUpDown_Days.Name = "numericUpDown_Days";
            this.numericUpDown_Days.Size = new System.Drawing.Size(90, 20);
            this.numericUpDown_Days.TabIndex = 8;
            this.numericUpDown_Days.ValueChanged += new System.EventHandler(this.numericUpDown_Days_ValueChanged);
            // 
            // label_Days
            // 
            this.label_Days.AutoSize = true;
            this.label_Days.Location = new System.Drawing.Point(118, 14);
            this.label_Days.Name = "label_Days";
            this.label_Days.Size = new System.Drawing.Size(31, 13);
            this.label_Days.TabIndex = 9;
            this.label_Days.Text = "Days";
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(158, 128);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(105, 32);
            this.button_Cancel.TabIndex = 10;
            this.button_Cancel.Text = "IDS_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // label_Hours
            // 
            this.label_Hours.AutoSize = true;
            this.label_Hours.Location = new System.Drawing.Point(118, 40);
            this.label_Hours.Name = "label_Hours";
            this.label_Hours.Size = new System.Drawing.Size(35, 13);
            this.label_Hours.TabIndex = 12;
            this.label_Hours.Text = "Hours";
            // 
            // numericUpDown_Hours
            // 
            this.numericUpDown_Hours.Location = new System.Drawing.Point(12, 38);
            this.numericUpDown_Hours.Name = "numericUpDown_Hours";
            this.numericUpDown_Hours.Size = new System.Drawing.Size(90, 20);
            this.numericUpDown_Hours.TabIndex = 11;
            this.numericUpDown_Hours.ValueChanged += new System.EventHandler(this.numericUpDown_Hours_ValueChanged);
            // 
            // label_Minutes
            // 
            this.label_Minutes.AutoSize = true;
            this.label_Minutes.Location = new System.Drawing.Point(118, 66);
            this.label_Minutes.Name = "label_Minutes";
            this.label_Minutes.Size = new System.Drawing.Size(44, 13);
            this.label_Minutes.TabIndex = 14;
            this.label_Minutes.Text = "Minutes";
            // 
            // numericUpDown_Minutes
            // 
            this.numericUpDown_Minutes.Location = new System.Drawing.Point(12, 64);
            this.numericUpDown_Minutes.Name = "numericUpDown_Minutes";
            this.numericUpDown_Minutes.Size = new System.Drawing.Size(90, 20);
            this.numericUpDown_Minutes.TabIndex = 13;
            this.numericUpDown_Minutes.ValueChanged += new System.EventHandler(this.numericUpDown_Minutes_ValueChanged);
            // 
            // label_Seconds
            // 
            this.label_Seconds.AutoSize = true;
            this.label_Seconds.Location = new System.Drawing.Point(118, 92);
            this.label_Seconds.Name = "label_Seconds";
            this.label_Seconds.Size = new System.Drawing.Size(49, 13);
            this.label_Seconds.TabIndex = 16;
            this.label_Seconds.Text = "Seconds";
            // 
            // numericUpDown_Seconds
            // 
            this.numericUpDown_Seconds.Location = new System.Drawing.Point(12, 90);
            this.numericUpDown_Seconds.Name = "numericUpDown_Seconds";
            this.numericUpDown_Seconds.Size = new System.Drawing.Size(90, 20);
            this.numericUpDown_Seconds.TabIndex = 15;
            this.numericUpDown_Seconds.ValueChanged += new System.EventHandler(this.numericUpDown_Seconds_ValueChanged);
            // 
            // frmWaitTime
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(278, 171);
            this.ControlBox = false;
            this.Controls.Add(this.label_Seconds);
            this.Controls.Add(this.numericUpDown_Seconds);
            this.Controls.Add(this.label_Minutes);
            this.Controls.Add(this.numericUpDown_Minutes);
            this.Controls.Add(this.label_Hours);
            this.Controls.Add(this.numericUpDown_Hours);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.label_Days);
            this.Controls.Add(this.numericUpDown_Days);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWaitTime";
            this.ShowInTaskbar = false;
            this.Closed += new System.EventHandler(this.frmWaitTime_Closed);
            this.Load += new System.EventHandler(this.frmWaitTime_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Days)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Hours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Minutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Seconds)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        private void btnTrack_Click(object sender, System.EventArgs e) {
            Close();
        }

        private void frmWaitTime_Closed(object sender, System.EventArgs e)
        {
            _wfes.CloseDropDown();
        }

        public int MaxValue
        {
            get { return maxValue; }
            set
            {
                // The bound must stay above minValue (0), so 0 or a negative value is ignored; a
                // current value above the new bound is cut down to it before the field ranges
                // shrink.
                if (value > minValue)
                {
                    maxValue = value;
                    if (WaitValue > maxValue)
                    {
                        WaitValue = maxValue;
                    }
                    SetControlRange();
                }
            }
        }

        /// <summary>
        /// Splits maxValue into per-field limits: a field gets its full unit range (59, 59, 23)
        /// when a larger unit remains, else the leftover count, and is disabled when that count is
        /// 0. For 90 this gives seconds 59, minutes 1, and hours and days 0 and disabled; for
        /// 100000 it gives 59, 59, 23 and days 1.
        /// </summary>
        private void SetControlRange()
        {
            int maxSec = maxValue;
            int next = 0;
            int div = 0;
            // Seconds
            div = 60;
            next = maxSec / div;
            numericUpDown_Seconds.Maximum = next != 0 ? div - 1 : maxSec;
            numericUpDown_Seconds.Enabled = maxSec > 0;
            // Minutes
            maxSec = next;
            div = 60;
            next = maxSec / div;
            numericUpDown_Minutes.Maximum = next != 0 ? div - 1 : maxSec;
            numericUpDown_Minutes.Enabled = maxSec > 0;
            // Hours
            maxSec = next;
            div = 24;
            next = maxSec / div;
            numericUpDown_Hours.Maximum = next != 0 ? div - 1 : maxSec;
            numericUpDown_Hours.Enabled = maxSec > 0;
            // Days
            maxSec = next;
            // Days take whatever count is left, since no larger unit sits above them.
            numericUpDown_Days.Maximum = maxSec != 0 ? maxSec : 0;
            numericUpDown_Days.Enabled = maxSec > 0;
        }

        public int WaitValue
        {
            get
            {
                 return (int)Math.Round(waitValue.TotalSeconds);
            }
            set
            {
                try
                {
                    // Each field write raises ValueChanged, and without this flag TakeValues would
                    // rebuild waitValue from a mix of new and old fields; finally clears the flag
                    // even when a field rejects its value.
                    ignoreValueChange = true;
                    // Clamps the input, e.g. with MaxValue 90 an input of 120 becomes 90 and -5
                    // becomes 0.
                    if (value < minValue)
                    {
                        waitValue = TimeSpan.FromSeconds(minValue);
                    }
                    else if (value > maxValue)
                    {
                        waitValue = TimeSpan.FromSeconds(maxValue);
                    }
                    else
                    {
                        waitValue = TimeSpan.FromSeconds(value);
                    }
                    // init
                    if (waitTimeAtDlgStart == -1)
                    {
                        // Only the first assignment is captured, so later clamps through MaxValue
                        // or further writes by the host do not change what Cancel restores.
                        waitTimeAtDlgStart = (int)Math.Round(waitValue.TotalSeconds, 0);
                    }
                    // set
                    numericUpDown_Seconds.Value = waitValue.Seconds;
                    // The fields receive the span's components, e.g. 93784 s gives 1 day, 2 h, 3
                    // min, 4 s; a component above a field's Maximum throws, and the catch leaves
                    // the remaining fields unchanged.
                    numericUpDown_Minutes.Value = waitValue.Minutes;
                    numericUpDown_Hours.Value = waitValue.Hours;
                    numericUpDown_Days.Value = waitValue.Days;
                }
                catch { }
                finally
                {
                    ignoreValueChange = false;
                }
            }
        }

        private void button_OK_Click(object sender, System.EventArgs e) {
            Close();
        }

        private void frmWaitTime_Load(object sender, System.EventArgs e) {
            // localize strings
            try
            {
                this.button_OK.Text = Common.Resource.GetString("IDS_OK");
                this.button_Cancel.Text = Common.Resource.GetString("IDS_Cancel");
                this.label_Days.Text = Common.Resource.GetString("IDS_Days");
                this.label_Hours.Text = Common.Resource.GetString("IDS_Hours");
                this.label_Minutes.Text = Common.Resource.GetString("IDS_Minutes");
                this.label_Seconds.Text = Common.Resource.GetString("IDS_Seconds");
            }
            catch { }
        }

        private void button_Cancel_Click(object sender, System.EventArgs e) {
            // Restores the duration captured at the first WaitValue assignment, undoing the field
            // edits; the fields themselves are not rewritten before closing.
            waitValue = TimeSpan.FromSeconds(waitTimeAtDlgStart);
            Close();
        }

        /// <summary>
        /// Each of the four fields funnels its changes into TakeValues.
        /// </summary>
        private void numericUpDown_Days_ValueChanged(object sender, System.EventArgs e)
        {
            TakeValues();
        }

        private void numericUpDown_Hours_ValueChanged(object sender, System.EventArgs e)
        {
            TakeValues();
        }

        private void numericUpDown_Minutes_ValueChanged(object sender, System.EventArgs e)
        {
            TakeValues();
        }

        private void numericUpDown_Seconds_ValueChanged(object sender, System.EventArgs e)
        {
            TakeValues();
        }

        private void TakeValues()
        {
            try
            {
                // Skipped while WaitValue is writing the fields.
                if (!ignoreValueChange)
                {
                    int total = 0;
                    // Builds the seconds as ((days*24 + hours)*60 + minutes)*60 + seconds; 1 d 2 h
                    // 3 min 4 s passes through 26, 1563 and ends at 93784.
                    total = (int)numericUpDown_Days.Value;
                    total *= 24;
                    total += (int) numericUpDown_Hours.Value;
                    total *= 60;
                    total += (int)numericUpDown_Minutes.Value;
                    total *= 60; 
                    total += (int)numericUpDown_Seconds.Value;
                    // A total over the bound goes through WaitValue, which also rewrites the
                    // fields: with MaxValue 90, an entry of 1 min 59 s (119) becomes 1 min 30 s.
                    // Otherwise only waitValue changes, and the fields stay as typed.
                    if (total > maxValue)
                    {
                        WaitValue = maxValue;
                    }
                    else
                    {
                        waitValue = TimeSpan.FromSeconds(total);
                    }
                }
            }
            catch { }
        }
    }
}
