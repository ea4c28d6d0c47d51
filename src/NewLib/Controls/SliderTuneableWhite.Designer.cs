namespace NewLib.Controls
{
    partial class SliderTuneableWhite
    {
        private System.ComponentModel.IContainer components = null;

        private Slider slider;
        private System.Windows.Forms.Label colorSelected;
        private System.Windows.Forms.NumericUpDown numericValue;
        private System.Windows.Forms.Label title;
        private System.Windows.Forms.CheckBox checkBox_DontChange;

        private void InitializeComponent()
        {
            this.colorSelected = new System.Windows.Forms.Label();
            this.checkBox_DontChange = new System.Windows.Forms.CheckBox();
            this.title = new System.Windows.Forms.Label();
            this.numericValue = new System.Windows.Forms.NumericUpDown();
            this.slider = new Slider();
            ((System.ComponentModel.ISupportInitialize)(this.numericValue)).BeginInit();
            this.SuspendLayout();
            // 
            // colorSelected
            // 
            this.colorSelected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.colorSelected.BackColor = System.Drawing.Color.Red;
            this.colorSelected.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorSelected.Location = new System.Drawing.Point(13, 29);
            this.colorSelected.Name = "colorSelected";
            this.colorSelected.Size = new System.Drawing.Size(156, 20);
            this.colorSelected.TabIndex = 8;
            // 
            // checkBox_DontChange
            // 
            this.checkBox_DontChange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_DontChange.AutoSize = true;
            this.checkBox_DontChange.Location = new System.Drawing.Point(13, 376);
            this.checkBox_DontChange.Name = "checkBox_DontChange";
            this.checkBox_DontChange.Size = new System.Drawing.Size(90, 17);
            this.checkBox_DontChange.TabIndex = 11;
            this.checkBox_DontChange.Text = "Don't change";
            this.checkBox_DontChange.UseVisualStyleBackColor = true;
            this.checkBox_DontChange.CheckedChanged += new System.EventHandler(this.checkBox_DontChange_CheckedChanged);
            // 
            // title
            // 
            this.title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.title.BackColor = System.Drawing.Color.Transparent;
            this.title.Location = new System.Drawing.Point(0, 0);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(179, 23);
            this.title.TabIndex = 10;
            this.title.Text = "Title";
            this.title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numericValue
            // 
            this.numericValue.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.numericValue.DecimalPlaces = 1;
            this.numericValue.Location = new System.Drawing.Point(49, 348);
            this.numericValue.MaximumSize = new System.Drawing.Size(300, 0);
            this.numericValue.MinimumSize = new System.Drawing.Size(20, 0);
            this.numericValue.Name = "sliderValue";
            this.numericValue.Size = new System.Drawing.Size(80, 20);
            this.numericValue.TabIndex = 9;
            this.numericValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // slider
            // 
            this.slider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.slider.BackColor = System.Drawing.Color.Transparent;
            this.slider.BarColorMode = Slider.ColorMode.LinearColorBlend;
            this.slider.BarEndColor = System.Drawing.Color.Red;
            this.slider.BarStartColor = System.Drawing.Color.Black;
            this.slider.BorderRoundRectSize = new System.Drawing.Size(8, 8);
            this.slider.Decimals = 1;
            this.slider.Enabled = false;
            this.slider.LargeChange = ((uint)(5u));
            this.slider.Location = new System.Drawing.Point(77, 53);
            this.slider.Maximum = 8000D;
            this.slider.Name = "slider";
            this.slider.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.slider.Size = new System.Drawing.Size(28, 289);
            this.slider.SmallChange = ((uint)(1u));
            this.slider.TabIndex = 6;
            this.slider.Text = "slider1";
            this.slider.ThumbRoundRectSize = new System.Drawing.Size(8, 8);
            this.slider.ThumbSlider = Slider.SliderType.Default;
            this.slider.ThumpSliderOverlap = -1;
            this.slider.Value = 50.1D;
            this.slider.ValueNoEvent = 50.1D;
            this.slider.Visible = false;
            this.slider.ValueChanged += new System.EventHandler(this.Slider_ValueChanged);
            // 
            // SliderTuneableWhite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.checkBox_DontChange);
            this.Controls.Add(this.title);
            this.Controls.Add(this.numericValue);
            this.Controls.Add(this.colorSelected);
            this.Controls.Add(this.slider);
            this.MinimumSize = new System.Drawing.Size(100, 150);
            this.Name = "SliderTuneableWhite";
            this.Size = new System.Drawing.Size(179, 396);
            ((System.ComponentModel.ISupportInitialize)(this.numericValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
