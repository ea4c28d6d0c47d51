/*
 * Lets the user pick a color temperature by keeping a slider, a numeric box, a color swatch and a
 * state checkbox in step, and raises ValueChanged with the value and the checkbox state. Every
 * write path ends in SetValue: the public value setters, the slider's change through
 * Slider_ValueChanged, and the numeric box's change through DlgUpdateColorInfo. SetValue stores
 * the value, mirrors it to the numeric box and slider, colors the swatch via
 * ColorTemperature2RGB.GetColor, and optionally raises the event. Minimum and Maximum live in the
 * slider, floored at 1300 and capped at 8000, and each change rebuilds the slider's gradient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace NewLib.Controls
{
    /// <summary>
    /// Tuneable white light
    /// </summary>
    public partial class SliderTuneableWhite : UserControl
    {
        /// <summary>
        /// Value changed event handler delegate
        /// </summary>
        public delegate void SliderTuneableWhiteValueChangedEventHandler(object sender, SliderTuneableWhiteValueChangedEventArgs e);

        /// <summary>
        /// reference on the event handler, which has to be executed, if the value in the event-controls property has been changed.
        /// </summary>
        SliderTuneableWhiteValueChangedEventHandler sSliderTuneableWhiteValueChanged = null;

        /// <summary>
        /// Raised every time
        /// </summary>
        public event SliderTuneableWhiteValueChangedEventHandler ValueChanged
        {
            // Lock-free add: it combines the handler with the current list and publishes the
            // result with CompareExchange, retrying if another thread replaced the field in
            // between, so no concurrent subscription is lost.
            add
            {
                SliderTuneableWhiteValueChangedEventHandler newDelegate;
                SliderTuneableWhiteValueChangedEventHandler oldDelegate = sSliderTuneableWhiteValueChanged;

                do
                {
                    newDelegate = oldDelegate;
                    SliderTuneableWhiteValueChangedEventHandler combinedDelegate = (SliderTuneableWhiteValueChangedEventHandler)Delegate.Combine(newDelegate, value);
                    oldDelegate = System.Threading.Interlocked.CompareExchange<SliderTuneableWhiteValueChangedEventHandler>(ref sSliderTuneableWhiteValueChanged, combinedDelegate, newDelegate);
                }
                while (oldDelegate != newDelegate);
            }
            // Uses the same compare-and-swap retry as add, with Delegate.Remove in place of
            // Combine.
            remove
            {
                SliderTuneableWhiteValueChangedEventHandler newDelegate;
                SliderTuneableWhiteValueChangedEventHandler oldDelegate = sSliderTuneableWhiteValueChanged;

                do
                {
                    newDelegate = oldDelegate;
                    SliderTuneableWhiteValueChangedEventHandler removedDelegate = (SliderTuneableWhiteValueChangedEventHandler)Delegate.Remove(newDelegate, value);
                    oldDelegate = System.Threading.Interlocked.CompareExchange<SliderTuneableWhiteValueChangedEventHandler>(ref sSliderTuneableWhiteValueChanged, removedDelegate, newDelegate);
                }
                while (oldDelegate != newDelegate);
            }
        }

        /// <summary>
        /// Signature used to marshal DlgUpdateColorInfo onto the control's thread with Invoke.
        /// </summary>
        private delegate void TypDlgUpdateColorValue(double parValue);
        /// <summary>
        /// Shared by SetValue and DlgUpdateColorInfo; both reset it to false after use, so it
        /// suppresses at most the next numeric-box change.
        /// </summary>
        private bool ignoreChange = false;
        /// <summary>
        /// Holds the current clamped value; the value getters and the event arguments read it.
        /// </summary>
        private double dataDouble = 0;
        private bool showColor = true;
        private bool selected = false;

        /// <summary>
        /// Sends the current value and checkbox state to subscribers. It does nothing without
        /// subscribers, and any exception thrown by a subscriber is swallowed here.
        /// </summary>
        private void CallValueChanged()
        {
            try
            {
                if (sSliderTuneableWhiteValueChanged != null)
                {
                    SliderTuneableWhiteValueChangedEventArgs parArgs = new SliderTuneableWhiteValueChangedEventArgs(dataDouble, checkBox_DontChange.CheckState);
                    sSliderTuneableWhiteValueChanged(this, parArgs);
                }
            }
            catch { }
        }
        // -----------------------------------------------------------------------------------------------------------------

        public SliderTuneableWhite()
        {
            try
            {
                // InitializeComponent must run before the property writes below, because they read
                // and write the child controls it creates.
                InitData();
                InitializeComponent();

                slider.Enabled = true;
                slider.Visible = true;
                // Each bound setter rebuilds the gradient from the current pair; at this point the
                // slider's maximum is still the designer's 8000.
                Minimum = 1300.0;
                Maximum = 8000.0;
                ColorMin = Color.Black;
                ColorMax = Color.White;
                // GetValidValue clamps 0 up to Minimum, so the control starts at 1300.
                this.Value = 0.0;
                // Attached last, so the numeric-box changes made during construction do not route
                // back through DlgUpdateColorInfo.
                this.numericValue.ValueChanged += new EventHandler(numericValue_ValueChanged);
            }
            catch { }
        }

        private void CreateSliderColorTable()
        {
            try
            {
                Color[] parColors = null;
                float[] parPositions = null;
                // The bounds are rounded to whole kelvin for the table. If GetColorBlendArray
                // throws before filling the arrays, they stay null and the slider receives null.
                ColorTemperature2RGB.GetColorBlendArray((int)Math.Round(Minimum, 0), (int)Math.Round(Maximum, 0), ref parColors, ref parPositions);
                this.slider.Colors = parColors;
                this.slider.Positions = parPositions;
            }
            catch { }
        }

        private void numericValue_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // A change may be reported from another thread; Invoke runs DlgUpdateColorInfo
                    // on the control's thread and blocks until it returns.
                    if (numericValue.InvokeRequired)
                    {
                        TypDlgUpdateColorValue del = new TypDlgUpdateColorValue(DlgUpdateColorInfo);
                        this.Invoke(del, (double)numericValue.Value);
                    }
                    else
                    {
                        DlgUpdateColorInfo((double)numericValue.Value);
                    }
                }
                catch { }
            }
            catch { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitData()
        {
            dataDouble = 0.0;
        }
        /// <summary>
        /// Set decimals
        /// </summary>
        [Category("SliderTuneableWhite")]
        [Description("Set decimals")]
        [DefaultValue(1)]
        public int Decimals
        {
            // Affects only the numeric box; the slider keeps the Decimals set in the designer.
            get
            {
                return numericValue.DecimalPlaces;
            }
            set
            {
                numericValue.DecimalPlaces = value;
            }
        }

        /// <summary>
        /// Set minimum
        /// </summary>
        [Category("SliderTuneableWhite")]
        [Description("Set minimum")]
        [DefaultValue((double)(1300.0))]
        public double Minimum
        {
            get
            {
                return slider.Minimum;
            }
            set
            {
                // Values below 1300 become 1300 (1000 → 1300); the same floor goes to the numeric
                // box, so both controls accept the same range.
                double minimum = Math.Max(value, 1300.0);
                slider.Minimum = minimum;
                numericValue.Minimum = (decimal)minimum;

                CreateSliderColorTable();

                this.Invalidate();
            }
        }

        /// <summary>
        /// Show color
        /// </summary>
        [Category("SliderTuneableWhite")]
        [Description("Show color field")]
        [DefaultValue(true)]
        public bool ShowColor
        {
            get
            {
                return showColor;
            }
            set
            {
                showColor = value;

                this.Invalidate();
            }
        }
        /// <summary>
        /// Show don`t change
        /// </summary>
        [Category("SliderTuneableWhite")]
        [Description("Show don`t change field")]
        [DefaultValue(true)]
        public bool ShowDontChange
        {
            // Reports whether the checkbox is checked, not whether it is shown.
            get
            {
                return checkBox_DontChange.Checked;
            }
            set
            {
                checkBox_DontChange.Visible = false;    // inhomo-functionality has been disabled. --> can't use it for the moment...
                // false clears the check and re-enables the other controls; true leaves the check
                // state as it is.
                if (value == false)
                {
                    checkBox_DontChange.CheckState = CheckState.Unchecked;
                    SetControls();
                }

                this.Invalidate();
            }
        }

        public string Title
        {
            set
            {
                this.title.Text = value;
            }
            get
            {
                return this.title.Text;
            }
        }

        /// <summary>
        /// Set value
        /// </summary>
        [Category("SliderTuneableWhite")]
        [Description("Set value")]
        [DefaultValue((double)2000.0)]
        public double Value
        {
            set
            {
                // Clamps the value into [Minimum, Maximum], writes it to the slider and numeric
                // box, and raises ValueChanged.
                value = GetValidValue(value);
                SetValue(value, true, true);
            }
            get
            {
                return dataDouble;
            }
        }

        public double ValueNoEvent
        {
            set
            {
                // Does the same clamping and writes as Value but raises no ValueChanged;
                // ignoreChange keeps the numeric box's own event from calling SetValue again.
                value = GetValidValue(value);
                SetValue(value, true, false);
            }
            get
            {
                return dataDouble;
            }
        }

        public CheckState DontChange
        {
            set
            {
                // When the Checked flag flips, CheckedChanged raises ValueChanged; SetControls
                // runs here either way.
                checkBox_DontChange.CheckState = value;
                SetControls();
            }
            get
            {
                return this.checkBox_DontChange.CheckState;
            }
        }

        /// <summary>
        /// Clamps to the slider's range: with 1300..8000, 9000 gives 8000 and 1000 gives 1300. The
        /// maximum check runs last, so it wins if the bounds are ever inverted.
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
        /// Set maximum
        /// </summary>
        [Category("SliderTuneableWhite")]
        [Description("Set maximum")]
        [DefaultValue((double)(8000.0))]
        public double Maximum
        {
            get
            {
                return slider.Maximum;
            }
            set
            {
                // Caps the value at 8000 with no floor; the numeric box gets the same cap.
                double maximum = Math.Min(value, 8000);
                slider.Maximum = maximum;

                numericValue.Maximum = (decimal)maximum;

                CreateSliderColorTable();

                this.Invalidate();
            }
        }

        /// <summary>
        /// Set minimum color
        /// </summary>
        [Category("SliderTuneableWhite")]
        [Description("Set minimum color")]
        [DefaultValue(typeof(Color), "Black")]
        public Color ColorMin
        {
            get
            {
                return slider.BarStartColor;
            }
            set
            {
                // Re-applies the numeric box's current value through SetValue, which also raises
                // ValueChanged.
                slider.BarStartColor = value;
                SetValue((double)numericValue.Value, true, true);
                this.Invalidate();
            }
        }

        /// <summary>
        /// set selected
        /// </summary>
        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                selected = value;
                if (selected == true)
                {
                    this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                }
                else
                {
                    this.BorderStyle = System.Windows.Forms.BorderStyle.None;
                }
            }
        }


        /// <summary>
        /// Set maximum color
        /// </summary>
        [Category("SliderTuneableWhite")]
        [Description("Set maximum color")]
        [DefaultValue(typeof(Color), "White")]
        public Color ColorMax
        {
            get
            {
                return slider.BarEndColor;
            }
            set
            {
                // Like ColorMin, this re-applies the numeric box's value and raises ValueChanged.
                slider.BarEndColor = value;
                SetValue((double)numericValue.Value, true, true);
                this.Invalidate();
            }
        }

        private void Slider_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                Slider slider = sender as Slider;
                
                // The local variable shadows the field; this check skips a sender that is not a
                // Slider.
                if (slider != null)
                {
                    double value = GetValidValue(slider.Value);
                    // setSlider is false because the value came from the slider itself.
                    SetValue(value, false, true);
                }
            }
            catch { }
        }

        private void SetValue(double val, bool setSlider, bool callEvent)
        {
            try
            {
                double range = (Maximum - Minimum);
                double convValue = val / range;

                // Stored before the numeric box is written, so a nested SetValue from the box's
                // ValueChanged, and CallValueChanged, both see the new value.
                dataDouble = val;
                // When no event is wanted, this flag makes the numeric box's own ValueChanged,
                // triggered below, skip DlgUpdateColorInfo once; it is cleared after the write.
                ignoreChange = !callEvent;

                convValue = (convValue < 0) ? 0 : (convValue > 1) ? 1 : convValue;

                // Skipping an equal value avoids a change event from the numeric box. When
                // callEvent is true, the write does fire it, and DlgUpdateColorInfo runs SetValue
                // again before this call continues. A value outside the box's Minimum..Maximum
                // makes the write throw, and the catch ends this call before the slider, swatch
                // and event are updated.
                if ((double)numericValue.Value != val)
                {
                    numericValue.Value = (decimal)val;
                }
                ignoreChange = false;

                // reload control
                if (setSlider == true)
                {
                    if (slider.ValueNoEvent != val)
                    {
                        // ValueNoEvent keeps the slider from raising ValueChanged and calling back
                        // into Slider_ValueChanged.
                        slider.ValueNoEvent = val;
                    }
                }

                // The cast truncates: 2000.9 looks up 2000, which gives (247, 133, 20).
                Color convColor = ColorTemperature2RGB.GetColor((int)val);
                if (colorSelected.BackColor != convColor)
                {
                    colorSelected.BackColor = convColor;
                }

                if (callEvent == true)
                {
                    CallValueChanged();
                }
            }
            catch { }
        }

        private void DlgUpdateColorInfo(double parValue)
        {
            try
            {
                // Skips the update once when SetValue marked the write as silent; the flag is
                // cleared either way.
                if (ignoreChange == false)
                {
                    parValue = GetValidValue(parValue);
                    SetValue(parValue, true, true);
                }
                ignoreChange = false;
            }
            catch { }
        }

        private void checkBox_DontChange_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Subscribers learn the new check state first; SetControls then enables or
                // disables the other controls.
                CallValueChanged();
                SetControls();
            }
            catch { }
        }

        private void SetControls()
        {
            try
            {
                // Only Checked disables the controls; Unchecked and Indeterminate keep them
                // enabled.
                bool isEnabled = (checkBox_DontChange.CheckState != CheckState.Checked) ? true : false;
                slider.Enabled = isEnabled;
                colorSelected.Enabled = isEnabled;
                numericValue.Enabled = isEnabled;
                title.Enabled = isEnabled;
            }
            catch { }
        }
    }

    /// <summary>
    /// Carries the clamped value and the checkbox state at the moment of the event, as public
    /// fields.
    /// </summary>
    public class SliderTuneableWhiteValueChangedEventArgs : EventArgs
    {
        public double sliderValue = 0;
        public System.Windows.Forms.CheckState dontChange = CheckState.Unchecked;
        public SliderTuneableWhiteValueChangedEventArgs(double parValue, System.Windows.Forms.CheckState parDontChange)
        {
            this.sliderValue = parValue;
            this.dontChange = parDontChange;
        }
    }
}
