/*
 * Lets the user pick a level between Minimum and Maximum and shows the matching color, blended
 * linearly between ColorMin and ColorMax, in a swatch label. The vertical slider, the numeric box
 * and the Value properties all lead into SetValue. SetValue stores the number in the DataInfo
 * object kept in Tag, syncs the other input and recolors the swatch. Tag must hold a DataInfo
 * before any setter reaches SetValue, so the constructor creates it first. Numeric-box changes are
 * moved to the UI thread before SetValue runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Common.Controls;


namespace Common.Controls
{
    public partial class ColorSelectControl : UserControl
    {
        /// <summary>
        /// Raised by CallValueChanged with the DataInfo from Tag as sender, not this control, so
        /// handlers read the level and color from that object.
        /// </summary>
        [Category("Action")]
        [Description("Event fires when the Value property changes")]
        public event EventHandler ValueChanged;

        /// <summary>
        /// An exception from one subscriber stops the remaining subscribers but does not reach
        /// SetValue.
        /// </summary>
        private void CallValueChanged()
        {
			try
			{
                if (ValueChanged != null)
                {
                    ValueChanged((Global.DataInfo)Tag, new EventArgs());
                }
            }
			catch
			{
			}
        }

        #region Attributes
        /// <summary>
        /// Cached Maximum minus Minimum; both limit setters refresh it, and SetValue divides by it
        /// to get the blend fraction.
        /// </summary>
        private double range = 100;
        private double minimum = 0;
        private bool showColor = true;
        private double maximum = 100;
        private Color colorMin = Color.Black; // Darkest value
        private bool selected = false;
        private Color colorMax = Color.White; // Brightest value
        #endregion

        /// <summary>
        /// Signature of DlgUpdateColorInfo, needed to pass that method to Invoke when a numeric-box
        /// change arrives on another thread.
        /// </summary>
        private delegate void TypDlgUpdateColorValue(double parValue);
        #region Constructors
        public ColorSelectControl()
        {
            // Must run before anything reaches SetValue, which casts Tag to DataInfo.
            InitData();
            InitializeComponent();
            // The designer leaves the slider disabled and hidden; it is switched on here at
            // runtime.
            colorSlider.Enabled = true;
            colorSlider.Visible = true;

            // Reassigning the field defaults pushes them into the children: the slider range
            // becomes 0 to 100 instead of the designer's 255 maximum, the numeric box gets the
            // same limits, and the bar colors become black to white.
            Minimum = minimum;
            Maximum = maximum;
            ColorMin = colorMin;
            ColorMax = colorMax;
            // Sets DataDouble, numeric box, slider and swatch to the minimum level and raises
            // ValueChanged.
            Value = 0;

            // From here on, changes in the numeric box reach SetValue through UpdateColorValue.
            colorValue.Change += new DoubleChangeEventHandler(UpdateColorValue);
        }
        #endregion Constructors


        /// <summary>
        /// Creates the object that backs Value and receives the chosen color in Data2; the level
        /// starts at 0.
        /// </summary>
        private void InitData()
        {
            Global.DataInfo Info = new Global.DataInfo();
            Info.DataDouble = 0;
            Info.TypeInfo = Professional.DataType.Ballast;

            this.Tag = Info;
        }

        [Browsable(false)]
        public Global.DataInfo DataInfo
        {
            get
            {
                return (Global.DataInfo)Tag;
            }
            // Copies the given data into the existing Tag instance through Set instead of
            // replacing it, so the object passed as sender to ValueChanged stays the same.
            set
            {
                ((Global.DataInfo)Tag).Set(value);
            }
        }

        #region Properties

        /// <summary>
        /// Minimum Levelvalue
        /// </summary>
        [Category("ColorSelectControl")]
        [Description("Set minimum")]
        [DefaultValue(typeof(int), "0.0")]
        public double Minimum
        {
            get
            {
                return minimum;
            }
            // Only recomputes range and forwards the limit; the stored Value is not re-clamped and
            // the swatch keeps its color until the next SetValue.
            set
            {
                minimum = value;
                range = maximum - minimum;
                colorSlider.Minimum = value;
                colorValue.MinWert = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Show Colorfield(max, min)
        /// </summary>
        [Category("ColorSelectControl")]
        [Description("Show color field")]
        [DefaultValue(typeof(bool), "true")]
        public bool ShowColor
        {
            get
            {
                return showColor;
            }
            set
            {
                showColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Title text
        /// </summary>
        public string Title
        {
            get
            {
                return colorTitle.Text;
            }
            set
            {
                colorTitle.Text = value;
            }
        }

        /// <summary>
        /// Set Value
        /// </summary>
        [Category("ColorSelectControl")]
        [Description("Set value")]
        [DefaultValue(0.0)]
        public double Value
        {
            get
            {
                return ((Global.DataInfo)Tag).DataDouble;
            }
            // Clamps to the limits, then updates slider, box and swatch and raises ValueChanged.
            set
            {
                value = GetValidValue(value);

                SetValue(value, true, true);
            }
        }

        public double ValueNoEvent
        {
            get
            {
                return ((Global.DataInfo)Tag).DataDouble;
            }
            // Same path as Value, but subscribers to ValueChanged are not notified.
            set
            {
                value = GetValidValue(value);

                SetValue(value, true, false);
            }
        }

        /// <summary>
        /// Clamps into [Minimum, Maximum]: with 0 and 100, -5 gives 0 and 150 gives 100. The
        /// maximum test runs last, so if Minimum exceeds Maximum every input ends at Maximum.
        /// </summary>
        public double GetValidValue(double val)
        {
            if (val < Minimum)
            {
                val = Minimum;
            }
            if (val > Maximum)
            {
                val = Maximum;
            }
            return val;
        }

        /// <summary>
        /// Maximum Levelvalue
        /// </summary>
        [Category("ColorSelectControl")]
        [Description("Set maximum")]
        [DefaultValue(typeof(int), "100.0")]
        public double Maximum
        {
            get
            {
                return maximum;
            }
            set
            {
                maximum = value;
                range = maximum - minimum;
                colorSlider.Maximum = value;
                colorValue.MaxWert = value;

                Invalidate();
            }
        }

        /// <summary>
        /// Minimum color
        /// </summary>
        [Category("ColorSelectControl")]
        [Description("Set minimum color")]
        [DefaultValue(typeof(Color), "Black")]
        public Color ColorMin
        {
            get
            {
                return colorMin;
            }
            set
            {
                colorMin = value;
                colorSlider.BarStartColor = value;

                // Re-applies the current box value so the swatch is recomputed with the new start
                // color; this also raises ValueChanged.
                SetValue(colorValue.Wert, true, true);

                Invalidate();
            }
        }

        /// <summary>
        /// Selected
        /// </summary>
        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                // Selection is shown only through the border style.
                selected = value;
                if (selected)
                {
                    BorderStyle = BorderStyle.FixedSingle;
                }
                else
                {
                    BorderStyle = BorderStyle.None;
                }
            }
        }

        /// <summary>
        /// Maximum color
        /// </summary>
        [Category("ColorSelectControl")]
        [Description("Set maximum color")]
        [DefaultValue(typeof(Color), "White")]
        public Color ColorMax
        {
            get
            {
                return colorMax;
            }
            set
            {
                colorMax = value;
                colorSlider.BarEndColor = value;

                // Recomputes the swatch for the new end color, as ColorMin does.
                SetValue(colorValue.Wert, true, true);

                Invalidate();
            }
        }

        #endregion

        #region User Defined Methods

        #region Slider
        private void colorSlider_ValueChanged(object sender, EventArgs e)
        {
            NewLib.Controls.Slider slider = sender as NewLib.Controls.Slider;
            double value = slider.Value;
            value = GetValidValue(value);

            // Passing setSlider false keeps SetValue from writing the value back into the slider
            // that just reported it. ValueString is refreshed only when something changed, but
            // ValueChanged fires either way.
            if (SetValue(value, false, true))
            {
                ((Global.DataInfo)Tag).ValueString = value.ToString();
            }
        }
        #endregion

        #region SetColor
        /// <summary>
        /// Returns true when the numeric box, the slider or the swatch color changed; DataDouble is
        /// written in every case.
        /// </summary>
        private bool SetValue(double val, bool setSlider, bool callEvent)
        {
            bool res = false;
            try
            {
                // The fraction is taken from val minus Minimum, so it matches the slider position.
                // Example: val 50, Minimum 0, range 100 gives
                // 0.5.
                double val2 = (val - minimum) / range;
                ((Global.DataInfo)Tag).DataDouble = val;

                // Clamps the fraction to [0,1], so levels at or past the limits give the pure end
                // colors.
                val2 = (val2 < 0.0) ? 0.0 : ((val2 > 1.0) ? 1.0 : val2);

                if (colorValue.Wert != val)
                {
                    colorValue.WertNoEvent = val;
                    res = true;
                }
                if (setSlider)
                {
                    if (colorSlider.ValueNoEvent != val)
                    {
                        colorSlider.ValueNoEvent = val;
                        res = true;
                    }
                }

                // Each channel is blended separately and cast to int, which truncates toward zero.
                // Black to White at 0.5 gives 255*0.5=127.5, cut to 127, so the swatch is
                // (127,127,127). White to Black gives -127 and 255-127=128.
                int valr = (int)((ColorMax.R - ColorMin.R) * val2);
                int valg = (int)((ColorMax.G - ColorMin.G) * val2);
                int valb = (int)((ColorMax.B - ColorMin.B) * val2);
                int valr2 = ColorMin.R + valr;
                int valg2 = ColorMin.G + valg;
                int valb2 = ColorMin.B + valb;

                // Keeps each channel within the 0 to 255 range that Color.FromArgb accepts.
                valr2 = Math.Max(valr2, 0);
                valr2 = Math.Min(valr2, 255);
                valg2 = Math.Max(valg2, 0);
                valg2 = Math.Min(valg2, 255);
                valb2 = Math.Max(valb2, 0);
                valb2 = Math.Min(valb2, 255);

                Color colSelected = Color.FromArgb(valr2, valg2, valb2);
                // Only a new color updates the swatch and the Data2 copy in Tag.
                if (colorSelected.BackColor != colSelected)
                {
                    colorSelected.BackColor = colSelected;
                    ((Global.DataInfo)Tag).Data2 = colSelected;
                    res = true;
                }
                // Fires whenever requested, even if nothing changed.
                if (callEvent)
                {
                    CallValueChanged();
                }
            }
			catch
			{
			}
            return res;
        }

        private void UpdateColorValue(object sender, double parValue)
        {
            // Invoke blocks, so SetValue finishes on the UI thread before the numeric box's change
            // notification returns.
            if (colorValue.InvokeRequired)
            {
                this.Invoke(new TypDlgUpdateColorValue(this.DlgUpdateColorInfo), new object[] { parValue });
            }
            else
            {
                DlgUpdateColorInfo(parValue);
            }
        }

        private void DlgUpdateColorInfo(double parValue)
        {
            // Clamps the typed value and, unlike the slider path, also moves the slider.
            parValue = GetValidValue(parValue);

            if (SetValue(parValue, true, true))
            {
                ((Global.DataInfo)Tag).ValueString = parValue.ToString();
            }
        }
        #endregion
        #endregion

    }
}
