/*
 * Presents an editable RGB colour as three vertical sliders, three number boxes, a preview swatch,
 * a title and a don't-change checkbox. Each channel's value is kept in a private double that the
 * sliders and boxes mirror. Slider drags arrive through Slider_ValueChanged, box edits through the
 * valueX handlers and DlgUpdateColorInfo, and the public Value properties and the colour dialog
 * call SetValue directly. SetValue stores the clamped value, writes it back to the boxes and
 * optionally to the sliders, mixes the swatch colour from the sliders' bar colours, and raises
 * ValueChanged unless a NoEvent setter was used. The ignoreChange flag, shared by SetValue and
 * DlgUpdateColorInfo, stops a silent write from echoing back through a box event, and a fully
 * checked checkbox disables the editing controls through SetControls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NewLib.Controls
{
    /// <include file="SliderRGB.xml" path="//class[@name=&quot;SliderRGBValueChangedEventArgs&quot;]/*" />
    public class SliderRGBValueChangedEventArgs : EventArgs
    {
        /// <include file="SliderRGB.xml" path="//class[@name=&quot;SliderRGBValueChangedEventArgs&quot;]/member[@name=&quot;m_Red&quot;]/*" />
        public double red = 0;
        /// <include file="SliderRGB.xml" path="//class[@name=&quot;SliderRGBValueChangedEventArgs&quot;]/member[@name=&quot;m_Green&quot;]/*" />
        public double green = 0;
        /// <include file="SliderRGB.xml" path="//class[@name=&quot;SliderRGBValueChangedEventArgs&quot;]/member[@name=&quot;m_Blue&quot;]/*" />
        public double blue = 0;
        /// <include file="SliderRGB.xml" path="//class[@name=&quot;SliderRGBValueChangedEventArgs&quot;]/member[@name=&quot;m_Blue&quot;]/*" />
        public CheckState dontChange = CheckState.Unchecked;
        /// <include file="SliderRGB.xml" path="//class[@name=&quot;SliderRGBValueChangedEventArgs&quot;]/constructor[@name=&quot;ValueChangedEventArgsLoaded&quot;]/*" />
        public SliderRGBValueChangedEventArgs(double parRed,double parGreen,double parBlue,CheckState parDontChange)
        {
            // Holds the snapshot taken by CallValueChanged: the three stored channel values and
            // the checkbox state at the moment the event is raised.
            red = parRed;
            green = parGreen;
            blue = parBlue;
            dontChange = parDontChange;
        }
    }

    /// <summary>
    /// User control for displaying a rgb-slider, a don't rgb checkbox and a title for RGB Control
    /// </summary>
    public class SliderRGB : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Color type area
        /// </summary>
        public enum colType
        {
            /// <summary>Red</summary>
            Red = 0,
            /// <summary>Green</summary>
            Green = 1,
            /// <summary>Blue</summary>
            Blue = 2,
        }

        /// <include file="SliderRGB.xml" path="//delegate[@name=&quot;SliderRGBValueChangedEventHandler&quot;]/*" />
        public delegate void SliderRGBValueChangedEventHandler(object sender, SliderRGBValueChangedEventArgs e);

        /// <include file="SliderRGB.xml" path="//class[@name=&quot;SliderRGB&quot;]/event[@name=&quot;ValueChanged&quot;]/*" />
        public event SliderRGBValueChangedEventHandler ValueChanged = null;
        /// <summary>
        /// Call value changed event if exist
        /// </summary>
        private void CallValueChanged()
        {
            // ValueChanged ausführen
            try
            {
                // With no subscribers nothing happens. An exception thrown by a subscriber is
                // caught below, so it never reaches SetValue or the checkbox handler.
                if (ValueChanged != null)
                {
                    ValueChanged(this, new SliderRGBValueChangedEventArgs(dataDoubleRed, dataDoubleGreen, dataDoubleBlue, checkBox_DontChange.CheckState));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Preview swatch. SetValue sets its BackColor to the mixed colour, and a mouse click on it
        /// opens the colour dialog.
        /// </summary>
        private System.Windows.Forms.Label colorSelected;	// aktuelle farbe	

        // definitions
        private bool ignoreChange = false;	// ändern von werten ignorieren
        /// <summary>
        /// Its CheckState is sent with every ValueChanged event. When it is exactly Checked,
        /// SetControls disables the sliders, boxes, swatch and title.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox_DontChange;
        /// <summary>
        /// This field and the next two hold the stored channel values on the Minimum..Maximum
        /// scale. The getters return them, SetValue syncs the boxes and sliders to them, and all
        /// three are read again on every SetValue to mix the swatch.
        /// </summary>
        private double dataDoubleRed = 0;	// tatsächlicher wert durch min/max bestimmt
        private double dataDoubleGreen = 0;	// tatsächlicher wert durch min/max bestimmt
        private double dataDoubleBlue = 0;	// tatsächlicher wert durch min/max bestimmt

        /// <summary>
        /// Besides showing the value, each slider's BarStartColor and BarEndColor set the two ends
        /// of that channel's span in the swatch mix.
        /// </summary>
        private Slider slider_Red;
        private Slider slider_Blue;
        private Slider slider_Green;

        private bool showColor = true;
        /// <summary>
        /// Backs Selected, which shows a single-line border while it is true.
        /// </summary>
        private bool selected = false;
        private System.Windows.Forms.Label title;

        // controls
        private System.Windows.Forms.NumericUpDown value_Red;
        private System.Windows.Forms.NumericUpDown value_Green;
        private System.Windows.Forms.NumericUpDown value_Blue;


        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Initialize controls
        /// </summary>
        public SliderRGB()
        {
            // The order matters here. InitializeComponent must create the children before their
            // colours and bounds are set. The box handlers are attached last, so none of the setup
            // writes to the boxes are routed through DlgUpdateColorInfo.
            try
            {
                InitData();

                InitializeComponent();

                // colors
                this.slider_Blue.BarEndColor = Color.FromArgb(0, 0, 255);
                // Each bar runs from black to the pure channel colour, so SetValue's mix for red
                // works out to 0 + (255 - 0) * factor.
                this.slider_Blue.BarStartColor = Color.FromArgb(0, 0, 0);
                this.slider_Blue.Enabled = true;
                this.slider_Blue.Visible = true;

                this.slider_Red.BarEndColor = Color.FromArgb(255, 0, 0);
                this.slider_Red.BarStartColor = Color.FromArgb(0, 0, 0);
                this.slider_Red.Enabled = true;
                this.slider_Red.Visible = true;

                this.slider_Green.BarEndColor = Color.FromArgb(0, 255, 0);
                this.slider_Green.BarStartColor = Color.FromArgb(0, 0, 0);
                this.slider_Green.Enabled = true;
                this.slider_Green.Visible = true;

                // Replaces the designer range of 0..255 with 0..100 on all sliders and boxes.
                // Minimum is set before Maximum.
                this.Minimum = 0;
                this.Maximum = 100;
                // Zeroes each channel without raising ValueChanged. This also moves the sliders
                // off their designer value of 50.1 and makes the swatch black, because all three
                // factors become 0.
                this.ValueBlueNoEvent = 0;
                this.ValueRedNoEvent = 0;
                this.ValueGreenNoEvent = 0;

                // From here on, every box change goes through DlgUpdateColorInfo, whether the user
                // typed it or SetValue wrote the box.
                this.value_Red.ValueChanged += new EventHandler(valueRed_ValueChanged);
                this.value_Green.ValueChanged += new EventHandler(valueGreen_ValueChanged);
                this.value_Blue.ValueChanged += new EventHandler(valueBlue_ValueChanged);
            }
            catch
            {
            }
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

        /// <summary>
        /// Init data area for rgb
        /// </summary>
        void InitData()
        {
            dataDoubleRed = 0;
            dataDoubleGreen = 0;
            dataDoubleBlue = 0;
        }

        /// <summary>
        /// Set decimals
        /// </summary>
        [Description("Set decimals"),
        Category("SliderRGB"),
        DefaultValue(typeof(int), "1")]
        public int Decimals
        {
            get
            {
                // Only the red box is read. The setter keeps all three boxes equal, and the
                // sliders' own Decimals are left unchanged.
                return value_Red.DecimalPlaces;
            }

            set
            {
                value_Red.DecimalPlaces = value;
                value_Green.DecimalPlaces = value;
                value_Blue.DecimalPlaces = value;
            }
        }

        /// <summary>
        /// Set minimum
        /// </summary>
        [Description("Set minimum"),
        Category("SliderRGB"),
        DefaultValue(typeof(double), "0.0")]
        public double Minimum
        {
            get
            {
                // The range is read back from the blue slider, so GetValidValue and the factor in
                // SetValueColor both follow the blue slider's bounds.
                return (double)slider_Blue.Minimum;
            }

            set
            {
                // Only the children's bounds change here. The stored channel values and the swatch
                // are not clamped or recomputed. The decimal casts throw OverflowException for
                // NaN, infinity or magnitudes beyond decimal's range.
                slider_Red.Minimum = (double)value;
                slider_Green.Minimum = (double)value;
                slider_Blue.Minimum = (double)value;
                value_Red.Minimum = (decimal)(double)value;
                value_Green.Minimum = (decimal)(double)value;
                value_Blue.Minimum = (decimal)(double)value;
                this.Invalidate(); // redraw nur die Farbe wird übermalt
            }
        }

        /// <summary>
        /// Show color field
        /// </summary>
        [Description("Show color field"),
        Category("SliderRGB"),
        DefaultValue(typeof(bool), "true")
        ]
        public bool ShowColor
        {
            get
            {
                return showColor;
            }
            set
            {
                showColor = value;
                this.Invalidate(); // redraw nur die Farbe wird übermalt
            }
        }

        /// <summary>
        /// Show don`t change field
        /// </summary>
        [Description("Show don`t change field"),
        Category("SliderRGB"),
        DefaultValue(typeof(bool), "true")
        ]
        public bool ShowDontChange
        {
            get
            {
                // Reports whether the box is checked, not whether it is shown.
                return checkBox_DontChange.Checked;
            }
            set
            {
                // The checkbox is hidden whatever value is passed. Passing false also clears it
                // and re-enables the editing controls. If the box was checked, clearing it raises
                // CheckedChanged, which sends a ValueChanged event through the checkbox handler.
                checkBox_DontChange.Visible = false;

                if (value == false)
                {
                    checkBox_DontChange.CheckState = CheckState.Unchecked;
                    SetControls();
                }
                this.Invalidate(); // redraw nur die Farbe wird übermalt
            }
        }

        /// <summary>
        /// Set title
        /// </summary>
        public string Title
        {
            get
            {
                return title.Text;
            }

            set
            {
                title.Text = value;
            }
        }

        /// <summary>
        /// Set Blue value
        /// </summary>
        [Description("Set Blue value"),
        Category("SliderRGB"),
        DefaultValue((double)0)]
        public double ValueBlue
        {
            get
            {
                return dataDoubleBlue;
            }
            set
            {
                // Clamps before storing. With range 0..100, 130 becomes 100 and -5 becomes 0.
                // SetValue then updates the box and the slider and raises ValueChanged.
                value = GetValidValue(value);
                SetValue(colType.Blue, value, true, true);
            }
        }

        /// <summary>
        /// Set green value
        /// </summary>
        [Description("Set Green value"),
        Category("SliderRGB"),
        DefaultValue((double)0)]
        public double ValueGreen
        {
            get
            {
                return dataDoubleGreen;
            }
            set
            {
                value = GetValidValue(value);
                SetValue(colType.Green, value, true, true);
            }
        }

        /// <summary>
        /// Set red value
        /// </summary>
        [Description("Set Red value"),
        Category("SliderRGB"),
        DefaultValue((double)0)]
        public double ValueRed
        {
            get
            {
                return dataDoubleRed;
            }
            set
            {
                value = GetValidValue(value);
                SetValue(colType.Red, value, true, true);
            }
        }

        /// <summary>
        /// Set red value and don't call event
        /// </summary>
        public double ValueRedNoEvent
        {
            get
            {
                return dataDoubleRed;
            }
            set
            {
                // Works like ValueRed, but callEvent is false, so subscribers are not told.
                // SetValue's ignoreChange flag also drops the echo from the red box.
                value = GetValidValue(value);
                SetValue(colType.Red, value, true, false);
            }
        }

        /// <summary>
        /// Set green value and don't call event
        /// </summary>
        public double ValueGreenNoEvent
        {
            get
            {
                return dataDoubleGreen;
            }
            set
            {
                value = GetValidValue(value);
                SetValue(colType.Green, value, true, false);
            }
        }

        /// <summary>
        /// Set blue value and don't call event
        /// </summary>
        public double ValueBlueNoEvent
        {
            get
            {
                return dataDoubleBlue;
            }
            set
            {
                value = GetValidValue(value);
                SetValue(colType.Blue, value, true, false);
            }
        }

        /// <summary>
        /// Set don't change checkbox
        /// </summary>
        public CheckState DontChange
        {
            get
            {
                return checkBox_DontChange.CheckState;
            }
            set
            {
                // Setting CheckState raises CheckedChanged only when Checked flips. A change
                // between Checked and Indeterminate leaves Checked true, so SetControls is also
                // called directly here to update the enabling.
                checkBox_DontChange.CheckState = value;
                SetControls();
            }
        }
        /// <summary>
        /// Return valid value between min and max
        /// </summary>
        /// <returns>Return valid value between min and max</returns>
        public double GetValidValue(double val)
        {
            // Clamps to the blue slider's range. With Minimum 0 and Maximum 100, 150 returns 100,
            // -3 returns 0 and 42.5 is returned unchanged.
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
        [Description("Set maximum"),
        Category("SliderRGB"),
        DefaultValue(typeof(double), "100.0")]
        public double Maximum
        {
            get
            {
                return (double)slider_Blue.Maximum;
            }

            set
            {
                // As with Minimum, a stored value outside the new range is kept as it is. It is
                // clamped again only when that channel is next set through a setter, slider or
                // box.
                slider_Red.Maximum = (double)value;
                slider_Green.Maximum = ((double)value);
                slider_Blue.Maximum = ((double)value);
                value_Red.Maximum = (decimal)(double)value;
                value_Green.Maximum = (decimal)(double)value;
                value_Blue.Maximum = (decimal)(double)value;
                this.Invalidate(); // redraw nur die Farbe wird übermalt
            }
        }

        /// <summary>
        /// Is selected area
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

                // The selection is shown only as a border. No event is raised and focus does not
                // change.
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
        /// Event aufgetreten
        /// </summary>
        /// <param name="sender">Auslöser</param>
        /// <param name="e">Parameter</param>
        private void SliderBlue_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The three slider handlers differ only in the channel they pass. Exceptions are
                // swallowed here, so a failed update does not propagate back into the slider.
                Slider_ValueChanged(sender, colType.Blue);
            }
            catch
            {
            }
        }

        // Event aufgetreten
        /// <summary>
        /// Event aufgetreten
        /// </summary>
        /// <param name="sender">Auslöser</param>
        /// <param name="e">Parameter</param>
        private void SliderRed_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                Slider_ValueChanged(sender, colType.Red);
            }
            catch
            {
            }
        }

        // Event aufgetreten
        /// <summary>
        /// Event aufgetreten
        /// </summary>
        /// <param name="sender">Auslöser</param>
        /// <param name="e">Parameter</param>
        private void SliderGreen_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                Slider_ValueChanged(sender, colType.Green);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Event aufgetreten
        /// </summary>
        /// <param name="sender">Auslöser</param>
        /// <param name="parColType">Farbe</param>
        private void Slider_ValueChanged(object sender, colType parColType)
        {
            try
            {
                // A sender that is not a Slider is ignored.
                Slider sl = sender as Slider;
                if (sl != null)
                {
                    // The value is clamped, then stored with setSlider false, since the slider
                    // that raised the event already shows it. Because callEvent is true,
                    // ignoreChange stays false, so writing the box re-enters SetValue through
                    // DlgUpdateColorInfo.
                    double ddVal = (double)GetValidValue((double)sl.Value);
                    SetValue(parColType, ddVal, false, true);
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Set color
        /// </summary>
        /// <param name="parValue"></param>
        /// <param name="parDataDouble"></param>
        /// <param name="parFac"></param>
        /// <param name="pareditControl"></param>
        /// <param name="parSlider"></param>
        /// <param name="parSetSlider"></param>
        /// <param name="parSetValue"></param>
        private void SetValueColor(double parValue, ref double parDataDouble, ref double parFac, NumericUpDown pareditControl, Slider parSlider, bool parSetSlider, bool parSetValue)
        {
            try
            {
                // Only the channel named in SetValue takes parValue. The other two calls keep
                // their stored values but still recompute their factors, so all three factors are
                // current for the swatch mix.
                if (parSetValue)
                {
                    parDataDouble = parValue;
                }
                // The factor is the stored value divided by the range width and held within 0..1.
                // With Minimum 0 and Maximum 100, 50 gives 0.5 and 120 gives 1.
                parFac = parDataDouble / (Maximum - Minimum);
                parFac = parFac < 0 ? 0 : (parFac > 1 ? 1 : parFac);

                // The box is written only when its value differs, because each write raises the
                // box's ValueChanged. If this write throws, the catch below skips the slider step
                // even though the stored value has already changed.
                if ((double)pareditControl.Value != parDataDouble)
                {
                    pareditControl.Value = (decimal)(double)parDataDouble;
                }

                if (parSetSlider)
                {
                    if (parSlider.ValueNoEvent != parDataDouble)
                    {
                        parSlider.ValueNoEvent = parDataDouble;
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Set value
        /// </summary>
        /// <param name="parColType"></param>
        /// <param name="parValue"></param>
        /// <param name="setSlider"></param>
        /// <param name="callEvent"></param>
        private void SetValue(colType parColType, double parValue, bool setSlider, bool callEvent)
        {
            try
            {
                Color loColor;
                double fac_Red = 0;
                double fac_Green = 0;
                double fac_Blue = 0;
                // While ignoreChange is true, the next number-box ValueChanged that reaches
                // DlgUpdateColorInfo is dropped, so programmatic writes do not loop back into
                // SetValue. The flag is cleared there and again once the boxes have been written,
                // so it cannot swallow a later user edit.
                ignoreChange = !callEvent;
                // The channels are processed blue, green, red, and each call fills that channel's
                // 0..1 factor for the mix below.
                SetValueColor(parValue, ref dataDoubleBlue, ref fac_Blue, value_Blue, slider_Blue, setSlider, parColType == colType.Blue);
                SetValueColor(parValue, ref dataDoubleGreen, ref fac_Green, value_Green, slider_Green, setSlider, parColType == colType.Green);
                SetValueColor(parValue, ref dataDoubleRed, ref fac_Red, value_Red, slider_Red, setSlider, parColType == colType.Red);
                ignoreChange = false;

                // Color berechnen
                int liRed = (int)(((double)(slider_Red.BarEndColor.R - slider_Red.BarStartColor.R)) * fac_Red);
                int liGreen = (int)((double)((slider_Green.BarEndColor.G - slider_Green.BarStartColor.G)) * fac_Green);
                int liBlue = (int)((double)((slider_Blue.BarEndColor.B - slider_Blue.BarStartColor.B)) * fac_Blue);

                // Each component is the bar start plus span times factor. For example, a red bar
                // from black to 255 with factor 0.5 gives 0 + (int)(255 * 0.5) = 127. The clamps
                // below keep every component within 0..255 whatever bar colours are set.
                int chR = slider_Red.BarStartColor.R + liRed;
                int chG = slider_Green.BarStartColor.G + liGreen;
                int chB = slider_Blue.BarStartColor.B + liBlue;

                chR = System.Math.Max(chR, 0);
                chR = System.Math.Min(chR, 255);
                chG = System.Math.Max(chG, 0);
                chG = System.Math.Min(chG, 255);
                chB = System.Math.Max(chB, 0);
                chB = System.Math.Min(chB, 255);


                loColor = System.Drawing.Color.FromArgb(chR, chG, chB);
                // The swatch is assigned only when the colour actually changes, which avoids a
                // needless repaint of the label.
                if (colorSelected.BackColor != loColor)
                {
                    colorSelected.BackColor = loColor;
                }
                //Color-Changed auslösen
                if (callEvent)
                {
                    // The event is raised after the swatch is updated, so subscribers see stored
                    // values that match the swatch.
                    CallValueChanged();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Event aufgetreten
        /// </summary>
        /// <param name="sender">Auslöser</param>
        /// <param name="e">Parameter</param>
        private void valueRed_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // A box event raised off the UI thread is marshalled with Invoke, which blocks
                // until DlgUpdateColorInfo has run on the control's thread. The box value is read
                // before the hop.
                if (value_Red.InvokeRequired)
                {
                    TypDlgUpdateColorValue d = new TypDlgUpdateColorValue(DlgUpdateColorInfo);
                    this.Invoke(d, new object[] { colType.Red, (double)value_Red.Value });
                }
                else
                {
                    DlgUpdateColorInfo(colType.Red, (double)value_Red.Value);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Event aufgetreten
        /// </summary>
        /// <param name="sender">Auslöser</param>
        /// <param name="e">Parameter</param>
        private void valueGreen_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (value_Green.InvokeRequired)
                {
                    TypDlgUpdateColorValue d = new TypDlgUpdateColorValue(DlgUpdateColorInfo);
                    this.Invoke(d, new object[] { colType.Green, (double)value_Green.Value });
                }
                else
                {
                    DlgUpdateColorInfo(colType.Green, (double)value_Green.Value);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Event aufgetreten
        /// </summary>
        /// <param name="sender">Auslöser</param>
        /// <param name="e">Parameter</param>
        private void valueBlue_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (value_Blue.InvokeRequired)
                {
                    TypDlgUpdateColorValue d = new TypDlgUpdateColorValue(DlgUpdateColorInfo);
                    this.Invoke(d, new object[] { colType.Blue, (double)value_Blue.Value });
                }
                else
                {
                    DlgUpdateColorInfo(colType.Blue, (double)value_Blue.Value);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The delegate signature used to marshal box edits onto the control's thread.
        /// </summary>
        private delegate void TypDlgUpdateColorValue(colType parColType, double parValue);
        private void DlgUpdateColorInfo(colType parColType, double parValue)
        {
            try
            {
                // A dropped echo still clears the flag below, so a silent SetValue suppresses only
                // one box event.
                if (ignoreChange == false)
                {
                    // A typed value is clamped, pushed onto the slider as well (setSlider true)
                    // and reported to subscribers.
                    parValue = GetValidValue((double)parValue);
                    SetValue(parColType, parValue, true, true);
                }
                ignoreChange = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// State of checkbox changed
        /// </summary>
        private void checkBox_DontChange_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // ValueChanged is raised before SetControls runs. Subscribers therefore see the
                // new CheckState while the editing controls still have their previous enabled
                // state.
                CallValueChanged();
                SetControls();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Set enable status for controls
        /// </summary>
        private void SetControls()
        {
            try
            {
                // Only a full tick disables the controls; Indeterminate leaves everything
                // editable. The checkbox itself is not in this list, so it stays enabled and can
                // be unticked.
                bool loEnable = (checkBox_DontChange.CheckState != CheckState.Checked);

                this.slider_Red.Enabled = loEnable;
                this.slider_Green.Enabled = loEnable;
                this.slider_Blue.Enabled = loEnable;
                this.colorSelected.Enabled = loEnable;
                this.value_Red.Enabled = loEnable;
                this.value_Green.Enabled = loEnable;
                this.value_Blue.Enabled = loEnable;
                this.title.Enabled = loEnable;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mouse clicked
        /// </summary>
        private void colorSelected_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                switch (e.Button)
                {
                    // Left and right clicks open the dialog; any other button does nothing.
                    case MouseButtons.Left: case MouseButtons.Right:
                        ColorDialog MyDialog = new ColorDialog();
                        MyDialog.ShowHelp = false;
                        MyDialog.AnyColor = true;
                        MyDialog.AllowFullOpen = true;
                        MyDialog.FullOpen = true;
                        // Sets the initial color to the current values
                        MyDialog.Color = colorSelected.BackColor;

                        // Update the values if the user clicks OK 
                        if (MyDialog.ShowDialog() == DialogResult.OK)
                        {
                            // Each dialog component from 0..255 is scaled by the range width. With
                            // range 0..100, R 255 gives 100 and R 128 gives about 50.2. Each
                            // assignment raises ValueChanged on its own, so subscribers see red
                            // change before green and blue.
                            ValueRed = MyDialog.Color.R * (Maximum - Minimum) / 255.0;
                            ValueGreen = MyDialog.Color.G * (Maximum - Minimum) / 255.0;
                            ValueBlue = MyDialog.Color.B * (Maximum - Minimum) / 255.0;
                        }

                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.colorSelected = new System.Windows.Forms.Label();
            this.title = new System.Windows.Forms.Label();
            this.value_Red = new System.Windows.Forms.NumericUpDown();
            this.value_Green = new System.Windows.Forms.NumericUpDown();
            this.value_Blue = new System.Windows.Forms.NumericUpDown();
            this.checkBox_DontChange = new System.Windows.Forms.CheckBox();
            this.slider_Blue = new NewLib.Controls.Slider();
            this.slider_Green = new NewLib.Controls.Slider();
            this.slider_Red = new NewLib.Controls.Slider();
            ((System.ComponentModel.ISupportInitialize)(this.value_Red)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.value_Green)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.value_Blue)).BeginInit();
            this.SuspendLayout();
            // 
            // colorSelected
            // 
            this.colorSelected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.colorSelected.BackColor = System.Drawing.Color.Red;
            this.colorSelected.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorSelected.Location = new System.Drawing.Point(11, 29);
            this.colorSelected.Name = "colorSelected";
            this.colorSelected.Size = new System.Drawing.Size(217, 20);
            this.colorSelected.TabIndex = 0x8;
            this.colorSelected.MouseUp += new System.Windows.Forms.MouseEventHandler(this.colorSelected_MouseUp);
            // 
            // title
            // 
            this.title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.title.BackColor = System.Drawing.Color.Transparent;
            this.title.Location = new System.Drawing.Point(0, 0);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(240, 23);
            this.title.TabIndex = 0xa;
            this.title.Text = "Title";
            this.title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // value_Red
            // 
            this.value_Red.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.value_Red.DecimalPlaces = 1;
            this.value_Red.Location = new System.Drawing.Point(29, 348);
            this.value_Red.Maximum = new decimal(new int[] {
            0xff,
            0,
            0,
            0});
            this.value_Red.MaximumSize = new System.Drawing.Size(300, 0);
            this.value_Red.MinimumSize = new System.Drawing.Size(20, 0);
            this.value_Red.Name = "value_Red";
            this.value_Red.Size = new System.Drawing.Size(61, 20);
            this.value_Red.TabIndex = 14;
            this.value_Red.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // value_Green
            // 
            this.value_Green.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.value_Green.DecimalPlaces = 1;
            this.value_Green.Location = new System.Drawing.Point(90, 348);
            this.value_Green.Maximum = new decimal(new int[] {
            0xff,
            0,
            0,
            0});
            this.value_Green.MaximumSize = new System.Drawing.Size(300, 0);
            this.value_Green.MinimumSize = new System.Drawing.Size(20, 0);
            this.value_Green.Name = "value_Green";
            this.value_Green.Size = new System.Drawing.Size(61, 20);
            this.value_Green.TabIndex = 15;
            this.value_Green.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // value_Blue
            // 
            this.value_Blue.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.value_Blue.DecimalPlaces = 1;
            this.value_Blue.Location = new System.Drawing.Point(152, 348);
            this.value_Blue.Maximum = new decimal(new int[] {
            0xff,
            0,
            0,
            0});
            this.value_Blue.MaximumSize = new System.Drawing.Size(300, 0);
            this.value_Blue.MinimumSize = new System.Drawing.Size(20, 0);
            this.value_Blue.Name = "value_Blue";
            this.value_Blue.Size = new System.Drawing.Size(61, 20);
            this.value_Blue.TabIndex = 0xf;
            this.value_Blue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // checkBox_DontChange
            // 
            this.checkBox_DontChange.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.checkBox_DontChange.AutoSize = true;
            this.checkBox_DontChange.Location = new System.Drawing.Point(28, 376);
            this.checkBox_DontChange.Name = "checkBox_DontChange";
            this.checkBox_DontChange.Size = new System.Drawing.Size(90, 17);
            this.checkBox_DontChange.TabIndex = 11;
            this.checkBox_DontChange.Text = "Don\'t change";
            this.checkBox_DontChange.UseVisualStyleBackColor = true;
            this.checkBox_DontChange.CheckedChanged += new System.EventHandler(this.checkBox_DontChange_CheckedChanged);
            // 
            // slider_Blue
            //          
            this.slider_Blue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.slider_Blue.BackColor = System.Drawing.Color.Transparent;
            this.slider_Blue.BarColorMode = NewLib.Controls.Slider.ColorMode.LinearBar;
            this.slider_Blue.BarEndColor = System.Drawing.Color.Blue;
            this.slider_Blue.BarStartColor = System.Drawing.Color.Black;
            this.slider_Blue.BorderRoundRectSize = new System.Drawing.Size(8, 8);
            this.slider_Blue.Decimals = 1;
            this.slider_Blue.LargeChange = ((uint)(5u));
            this.slider_Blue.Location = new System.Drawing.Point(168, 52);
            this.slider_Blue.Maximum = 255;
            this.slider_Blue.Name = "slider_Blue";
            this.slider_Blue.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.slider_Blue.Size = new System.Drawing.Size(28, 289);
            this.slider_Blue.SmallChange = ((uint)(1u));
            this.slider_Blue.TabIndex = 6;
            this.slider_Blue.ThumbRoundRectSize = new System.Drawing.Size(8, 8);
            this.slider_Blue.ThumbSlider = NewLib.Controls.Slider.SliderType.Default;
            this.slider_Blue.ThumpSliderOverlap = -1;
            this.slider_Blue.Value = 50.1;
            this.slider_Blue.ValueNoEvent = 50.1;
            this.slider_Blue.ValueChanged += new System.EventHandler(this.SliderBlue_ValueChanged);
            // 
            // slider_Green
            // 
            this.slider_Green.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.slider_Green.BackColor = System.Drawing.Color.Transparent;
            this.slider_Green.BarColorMode = NewLib.Controls.Slider.ColorMode.LinearBar;
            this.slider_Green.BarEndColor = System.Drawing.Color.Green;
            this.slider_Green.BarStartColor = System.Drawing.Color.Black;
            this.slider_Green.BorderRoundRectSize = new System.Drawing.Size(8, 8);
            this.slider_Green.Decimals = 1;
            this.slider_Green.LargeChange = ((uint)(5u));
            this.slider_Green.Location = new System.Drawing.Point(106, 52);
            this.slider_Green.Maximum = 255;
            this.slider_Green.Name = "slider_Green";
            this.slider_Green.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.slider_Green.Size = new System.Drawing.Size(28, 289);
            this.slider_Green.SmallChange = ((uint)(1u));
            this.slider_Green.TabIndex = 12;
            this.slider_Green.ThumbRoundRectSize = new System.Drawing.Size(8, 8);
            this.slider_Green.ThumbSlider = NewLib.Controls.Slider.SliderType.Default;
            this.slider_Green.ThumpSliderOverlap = -1;
            this.slider_Green.Value = 50.1;
            this.slider_Green.ValueNoEvent = 50.1;
            this.slider_Green.ValueChanged += new System.EventHandler(this.SliderGreen_ValueChanged);
            // 
            // slider_Red
            // 
            this.slider_Red.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.slider_Red.BackColor = System.Drawing.Color.Transparent;
            this.slider_Red.BarColorMode = NewLib.Controls.Slider.ColorMode.LinearBar;
            this.slider_Red.BarEndColor = System.Drawing.Color.Red;
            this.slider_Red.BarStartColor = System.Drawing.Color.Black;
            this.slider_Red.BorderRoundRectSize = new System.Drawing.Size(8, 8);
            this.slider_Red.Decimals = 1;
            this.slider_Red.LargeChange = ((uint)(5u));
            this.slider_Red.Location = new System.Drawing.Point(45, 52);
            this.slider_Red.Maximum = 255;
            this.slider_Red.Name = "slider_Red";
            this.slider_Red.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.slider_Red.Size = new System.Drawing.Size(28, 289);
            this.slider_Red.SmallChange = ((uint)(1u));
            this.slider_Red.TabIndex = 13;
            this.slider_Red.ThumbRoundRectSize = new System.Drawing.Size(8, 8);
            this.slider_Red.ThumbSlider = NewLib.Controls.Slider.SliderType.Default;
            this.slider_Red.ThumpSliderOverlap = -1;
            this.slider_Red.Value = 50.1;
            this.slider_Red.ValueNoEvent = 50.1;
            this.slider_Red.ValueChanged += new System.EventHandler(this.SliderRed_ValueChanged);
            // 
            // SliderRGB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.value_Red);
            this.Controls.Add(this.value_Blue);
            this.Controls.Add(this.value_Green);
            this.Controls.Add(this.slider_Red);
            this.Controls.Add(this.slider_Green);
            this.Controls.Add(this.checkBox_DontChange);
            this.Controls.Add(this.title);
            this.Controls.Add(this.colorSelected);
            this.Controls.Add(this.slider_Blue);
            this.MinimumSize = new System.Drawing.Size(210, 150);
            this.Name = "SliderRGB";
            this.Size = new System.Drawing.Size(240, 396);
            ((System.ComponentModel.ISupportInitialize)(this.value_Red)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.value_Green)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.value_Blue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
