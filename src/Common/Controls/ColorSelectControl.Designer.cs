namespace Common.Controls
{
    partial class ColorSelectControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode muss nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.colorSelected = new System.Windows.Forms.Label();
            this.colorTitle = new Common.Controls.LabelControl();
            this.colorValue = new DecDoubleControl();
            this.colorSlider = new NewLib.Controls.Slider();
            this.SuspendLayout();
            // 
            // colorSelected
            // 
            this.colorSelected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.colorSelected.BackColor = System.Drawing.Color.Red;
            this.colorSelected.Location = new System.Drawing.Point(13, 30);
            this.colorSelected.Name = "colorSelected";
            this.colorSelected.Size = new System.Drawing.Size(63, 20);
            this.colorSelected.TabIndex = 8;
            // 
            // colorTitle
            // 
            this.colorTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.colorTitle.BackColor = System.Drawing.Color.Transparent;
            this.colorTitle.Location = new System.Drawing.Point(0, 0);
            this.colorTitle.Name = "colorTitle";
            this.colorTitle.SaveBackColor = System.Drawing.Color.Transparent;
            this.colorTitle.Size = new System.Drawing.Size(86, 30);
            this.colorTitle.TabIndex = 10;
            this.colorTitle.Text = "Title";
            this.colorTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // colorValue
            // 
            this.colorValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.colorValue.Change = null;
            this.colorValue.DefaultWert = ((double)(0D));
            this.colorValue.Location = new System.Drawing.Point(13, 250);
            this.colorValue.MaximumSize = new System.Drawing.Size(300, 20);
            this.colorValue.MaxWert = ((double)(100D));
            this.colorValue.MinimumSize = new System.Drawing.Size(20, 20);
            this.colorValue.MinWert = ((double)(0D));
            this.colorValue.Name = "colorValue";
            this.colorValue.Size = new System.Drawing.Size(63, 20);
            this.colorValue.Stellen = 1;
            this.colorValue.TabIndex = 9;
            this.colorValue.Wert = ((double)(0D));
            this.colorValue.WertNoEvent = ((double)(0D));
            // 
            // colorSlider
            // 
            this.colorSlider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.colorSlider.BackColor = System.Drawing.Color.Transparent;
            this.colorSlider.BarColorMode = NewLib.Controls.Slider.ColorMode.LinearBar;
            this.colorSlider.BarEndColor = System.Drawing.Color.Red;
            this.colorSlider.BarStartColor = System.Drawing.Color.Black;
            this.colorSlider.BorderRoundRectSize = new System.Drawing.Size(8, 8);
            this.colorSlider.Decimals = 1;
            this.colorSlider.Enabled = false;
            this.colorSlider.LargeChange = ((uint)(5u));
            this.colorSlider.Location = new System.Drawing.Point(31, 64);
            this.colorSlider.Maximum = 255;
            this.colorSlider.Name = "colorSlider";
            this.colorSlider.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.colorSlider.Size = new System.Drawing.Size(28, 170);
            this.colorSlider.SmallChange = ((uint)(1u));
            this.colorSlider.TabIndex = 6;
            this.colorSlider.Text = "colorSlider1";
            this.colorSlider.ThumbRoundRectSize = new System.Drawing.Size(8, 8);
            this.colorSlider.ThumbSlider = NewLib.Controls.Slider.SliderType.Default;
            this.colorSlider.ThumpSliderOverlap = ((int)(-1));
            this.colorSlider.Value = 50.1;
            this.colorSlider.ValueNoEvent = 50.1;
            this.colorSlider.Visible = false;
            this.colorSlider.ValueChanged += new System.EventHandler(this.colorSlider_ValueChanged);
            // 
            // ColorSelectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.colorTitle);
            this.Controls.Add(this.colorValue);
            this.Controls.Add(this.colorSelected);
            this.Controls.Add(this.colorSlider);
            this.Name = "ColorSelectControl";
            this.Size = new System.Drawing.Size(86, 286);
            this.ResumeLayout(false);

        }

        #endregion

        private NewLib.Controls.Slider colorSlider;
        private System.Windows.Forms.Label colorSelected;
        private DecDoubleControl colorValue;
        private LabelControl colorTitle;
    }
}
