using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NewLib.Controls
{
	/// <summary>
	/// Summary description for SliderEdit.
	/// </summary>
	partial class SliderEdit
	{
		#region Fields (10) 

		private System.ComponentModel.IContainer components = null;
		private double dataDouble = 0.0;
		private System.Windows.Forms.CheckBox checkBox_DontChange;
		private System.Windows.Forms.Label colorSelected;
		private System.Windows.Forms.NumericUpDown numericValue;
		private bool ignoreChange = false;
		private bool showColor = true;
		private bool selected = false;
		private Slider slider;
		private System.Windows.Forms.Label title;

		#endregion Fields 

		#region Constructors (1) 

		public SliderEdit()
		{
			try
			{
				this.InitData();

				InitializeComponent();

				this.slider.Enabled = true;
				this.slider.Visible = true;
				this.Minimum = 0.0;
				this.Maximum = 100.0;

				this.ColorMin = Color.Black;
				this.ColorMax = Color.White;

				this.Value = 0.0;

				this.numericValue.ValueChanged += new EventHandler(numericValue_ValueChanged);
			}
			catch
			{
			}
		}

		#endregion Constructors 

		#region Destructors 

		protected override void Dispose(bool disposing)
		{
			if (disposing && ( components != null ))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		private void numericValue_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				try
				{
					if (this.numericValue.InvokeRequired)
					{ // Invoke Dialog thread for access dlg-controls
						TypDlgUpdateColorValue del = new TypDlgUpdateColorValue(this.DlgUpdateColorInfo);
						this.Invoke(del, new object[] { (double)this.numericValue.Value });
					}
					else
					{ // Direct access dlg-controls
						this.DlgUpdateColorInfo((double)this.numericValue.Value);
					}
				}
				catch
				{ ;}
			}
			catch
			{ ;}
		}

		#region Propertys (12) 

		[Category("SliderEdit"),
		Description("Set decimals"),
		DefaultValue(typeof(Int32), "1")]
		public Int32 Decimals
		{
			get
			{
				return this.numericValue.DecimalPlaces;
			}
			set
			{
				this.numericValue.DecimalPlaces = (int)value;
			}
		}

		[Category("SliderEdit"),
		Description("Set minimum"),
		DefaultValue(typeof(Double), "0.0")]
		public Double Minimum
		{
			get
			{
				return this.slider.Minimum;
			}
			set
			{
				this.slider.Minimum = (double)value;
				this.numericValue.Minimum = (decimal)(double)value;
				this.Invalidate();
			}
		}

		[Category("SliderEdit"),
		Description("Show color field"),
		DefaultValue(typeof(Boolean), "true")]
		public Boolean ShowColor
		{
			get
			{
				return this.showColor;
			}
			set
			{
				this.showColor = (bool)value;
				this.Invalidate();

			}
		}

		[Category("SliderEdit"),
		Description("Show don`t change field"),
		DefaultValue(typeof(Boolean), "true")]
		public Boolean ShowDontChange
		{
			get
			{
				return this.checkBox_DontChange.Checked;
			}
			set
			{
				this.checkBox_DontChange.Visible = false;
				if ((bool)value == false)
				{
					this.checkBox_DontChange.CheckState = CheckState.Unchecked;
					SetControls();
				}
				this.Invalidate();
				
			}
		}
		public string Title
		{
			get
			{
				return this.title.Text;
			}
			set
			{
				this.title.Text = value;
			}
		}

		[Category("SliderEdit"),
		Description("Set value"),
		DefaultValue((Double)0.0)]
		public Double Value
		{
			get
			{
				return this.dataDouble;
			}
			set
			{
				value = GetValidValue(value);
				this.SetValue(value, true, true);
			}
		}

		public Double ValueNoEvent
		{
			get
			{
				return this.dataDouble;
			}
			set
			{
				value = GetValidValue(value);
				this.SetValue(value, true, false);
			}
		}

		public CheckState DontChange
		{
			get
			{
				return this.checkBox_DontChange.CheckState;
			}
			set
			{
				this.checkBox_DontChange.CheckState = value;
				this.SetControls();
			}
		}
		public Double GetValidValue(Double val)
		{
			if (val < this.Minimum)
			{
				val = this.Minimum;
			}
			if (val > this.Maximum)
			{
				val = this.Maximum;
			}
			return val;
		}

		[Category("SliderEdit"), 
		Description("Set maximum"),
		DefaultValue(typeof(Double), "1000000000.0")]
		public Double Maximum
		{
			get
			{
				return this.slider.Maximum;
			}
			set
			{
				this.slider.Maximum = (double)value;
				this.numericValue.Maximum = (decimal)(double)value;
				this.Invalidate();
			}
		}

		[Category("SliderEdit"),
		Description("Set minimum color"),
		DefaultValue(typeof(Color), "Black")]
		public Color ColorMin
		{
			get
			{
				return this.slider.BarStartColor;
			}
			set
			{
				this.slider.BarStartColor = (System.Drawing.Color)value;

				this.SetValue((double)(double)this.numericValue.Value, true, true);
				this.Invalidate();
			}
		}

		public bool Selected
		{
			get
			{
				return this.selected;
			}
			set
			{
				this.selected = (bool)value;

				if (this.selected)
				{
					this.BorderStyle = BorderStyle.FixedSingle;
				}
				else
				{
					this.BorderStyle = BorderStyle.None;
				}
			}
		}

		[Category("SliderEdit"),
		Description("Set maximum color"),
		DefaultValue(typeof(Color), "White")]
		public Color ColorMax
		{
			get
			{
				return this.slider.BarEndColor;
			}
			set
			{
				this.slider.BarEndColor = (System.Drawing.Color)value;

				this.SetValue((double)(double)this.numericValue.Value, true, true);
				this.Invalidate();
			}
		}

		#endregion Propertys 

		#region Methods (7) 

		private void Slider_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				Slider slider = sender as Slider;
				if (slider != null)
				{
					Double val = this.GetValidValue((Double)slider.Value);
					this.SetValue(val, false, true);
				}
			}
			catch
			{ ;}
		}
		// Set new value
		private void SetValue(Double val, Boolean setSlider, Boolean callEvent)
		{
			try
			{
				Color value;
				Double percent = (val - this.Minimum) / (this.Maximum - this.Minimum);
				this.ignoreChange = !callEvent;

				this.dataDouble = val;

				percent = percent < 0 ? 0 : percent > 1 ? 1 : percent;

				if ((double)this.numericValue.Value != val)
				{
					this.numericValue.Value = (decimal)val;
				}
				this.ignoreChange = false;

				if (setSlider)
				{
					if (this.slider.ValueNoEvent != val)
					{
						this.slider.ValueNoEvent = val;
					}
				}

				int diffR = (int)((ColorMax.R - ColorMin.R) * percent);
				int diffG = (int)((ColorMax.G - ColorMin.G) * percent);
				int diffB = (int)((ColorMax.B - ColorMin.B) * percent);
				int valueR = ColorMin.R + diffR;
				int valueG = ColorMin.G + diffG;
				int valueB = ColorMin.B + diffB;

				valueR = Math.Max(valueR, 0);
				valueR = Math.Min(valueR, 255);

				valueG = Math.Max(valueG, 0);
				valueG = Math.Min(valueG, 255);

				valueB = Math.Max(valueB, 0);
				valueB = Math.Min(valueB, 255);

				value = Color.FromArgb(valueR, valueG, valueB);

				if (this.colorSelected.BackColor != value)
				{
					this.colorSelected.BackColor = value;
				}

				if (callEvent)
				{
					CallValueChanged();
				}
			}
			catch
			{ ;}
		}
		private delegate void TypDlgUpdateColorValue(Double parValue);

		// Update with values from Dlg
		private void DlgUpdateColorInfo(Double parValue)
		{
			try
			{
				if (this.ignoreChange == false)
				{
					parValue = this.GetValidValue(parValue);
					SetValue(parValue, true, true);
				}
				this.ignoreChange = false;
			}
			catch
			{ ;}
		}
		private void InitData()
		{
			this.dataDouble = 0.0;
		}
		private void checkBox_DontChange_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				this.CallValueChanged();
				SetControls();
			}
			catch
			{ ;}
		}
		private void SetControls()
		{
			try
			{
				Boolean value = this.checkBox_DontChange.CheckState != CheckState.Checked;
				this.slider.Enabled = value;
				this.colorSelected.Enabled = value;
				this.numericValue.Enabled = value;
				this.title.Enabled = value;
			}
			catch
			{
			}
		}

		// Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.colorSelected = new System.Windows.Forms.Label();
			this.checkBox_DontChange = new System.Windows.Forms.CheckBox();
			this.title = new System.Windows.Forms.Label();
			this.numericValue = new System.Windows.Forms.NumericUpDown();
			this.slider = new NewLib.Controls.Slider();
			((System.ComponentModel.ISupportInitialize)(this.numericValue)).BeginInit();
			this.SuspendLayout();
			// 
			// colorSelected
			// 
			this.colorSelected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
			this.title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
			this.slider.BarColorMode = NewLib.Controls.Slider.ColorMode.LinearBar;
			this.slider.BarEndColor = System.Drawing.Color.Red;
			this.slider.BarStartColor = System.Drawing.Color.Black;
			this.slider.BorderRoundRectSize = new System.Drawing.Size(8, 8);
			this.slider.Decimals = 1;
			this.slider.Enabled = false;
			this.slider.LargeChange = ((uint)(5u));
			this.slider.Location = new System.Drawing.Point(77, 53);
			this.slider.Maximum = 255;
			this.slider.Name = "slider";
			this.slider.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.slider.Size = new System.Drawing.Size(28, 289);
			this.slider.SmallChange = ((uint)(1u));
			this.slider.TabIndex = 6;
			this.slider.Text = "slider1";
			this.slider.ThumbRoundRectSize = new System.Drawing.Size(8, 8);
			this.slider.ThumbSlider = NewLib.Controls.Slider.SliderType.Default;
			this.slider.ThumpSliderOverlap = -1;
			this.slider.Value = 50.1;
			this.slider.ValueNoEvent = 50.1;
			this.slider.Visible = false;
			this.slider.ValueChanged += new System.EventHandler(this.Slider_ValueChanged);
			// 
			// SliderEdit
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
			this.Name = "SliderEdit";
			this.Size = new System.Drawing.Size(179, 396);
			((System.ComponentModel.ISupportInitialize)(this.numericValue)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion Methods 
	}
}
