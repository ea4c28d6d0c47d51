#region About
/*
    This control is used to display color temperature values coded as either mired, kelvin or hex
*/
#endregion
namespace Common.Controls
{
    #region Using Directives.

    using System;
    using System.Text;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.ComponentModel;

    #endregion

    /// <summary>
    /// A text box that shows one stored mired value as kelvin, mired or hex, with a right-click
    /// menu to switch modes. State moves Clear → SetHigh → Value as two byte replies arrive, and
    /// falls back to Invalid or MultiPort. Typed text is parsed back into mired when the box loses
    /// focus, Return is pressed, or it is clicked after typing.
    /// </summary>
    public class ColorTempControl : UserControl
    {
        //-----------------------------------------------------------------------------------------
        #region Member Variables
        //-----------------------------------------------------------------------------------------
        private event EnterEventHandler m_OnKeyEnter;

        private System.Windows.Forms.TextBox text;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ColorTemperature;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Hex;
        private System.Windows.Forms.ToolStripSeparator toolStripSeperator;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Mask;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Mired;

        /// <summary>
        /// Set by text_KeyDown and read by text_KeyPress to swallow the character. It only has an
        /// effect for keys that also raise KeyPress.
        /// </summary>
        private bool invalidKey = false;
        /// <summary>
        /// Records that keys were typed since the last parse, so a mouse click in the box commits
        /// the edit once.
        /// </summary>
        private bool keyHit = false;
        /// <summary>
        /// While focused, the kelvin and mired texts drop their " K" / " Mired" suffix, so the text
        /// being edited parses as a plain integer.
        /// </summary>
        private bool focus = false;

        /// <summary>
        /// Starts as Clear, so the box is blank and grey until a value is set or read.
        /// </summary>
        private TypeColorTempState state = TypeColorTempState.Clear;
        /// <summary>
        /// Holds the text last written by DlgUpdate. ParseText skips any text that still matches
        /// it, so redisplayed or suffixed text is not parsed again.
        /// </summary>
        private String lastText = String.Empty;
        private System.Drawing.Color textBackColor = System.Drawing.Color.White;
        private System.Drawing.Color clearTextBackColor = System.Drawing.Color.DarkGray;
        private System.Drawing.Color invalidTextBackColor = System.Drawing.Color.LightBlue;
        private bool readOnly = false;
        private TypColorTempControlInputMode inputMode = TypColorTempControlInputMode.ColorTemperature;
        private bool inputMask = true;
        private bool inputMaskEnable = true;

        /// <summary>
        /// Used when Mired is read outside the Value state and when typed text yields no valid
        /// number.
        /// </summary>
        private UInt16 defaultMired = 400;
        private UInt16 minMired = 1;
        private UInt16 maxMired = 65534;

        /// <summary>
        /// Kept as double so a kelvin entry keeps its fractional mired. For example, 2700 K gives
        /// 370.37, which displays back as 2700 rather than 1000000/370 = 2702. The value 65535 is
        /// kept unclamped as the mask marker.
        /// </summary>
        private double mired = 50;
        private System.ComponentModel.IContainer components=null;

        #endregion

        //-----------------------------------------------------------------------------------------
        #region Constructor
        //-----------------------------------------------------------------------------------------

        public ColorTempControl()
        {
            InitializeComponent();
            menuItem_Mask.Checked = inputMask;
        }

        #endregion

        //-----------------------------------------------------------------------------------------
        #region Properties
        //-----------------------------------------------------------------------------------------

        public System.Drawing.Color TextBackColor
        {
            // default White
            get { return textBackColor; }
            set
            {
                textBackColor = value;
                // The new colour applies at once. The other two colours take effect only on the
                // next DlgUpdate for the matching state.
                text.BackColor = value;
            }
        }

        /// <summary>
        /// Hidden from the designer's property grid, but still settable in code.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Color ClearTextBackColor
        {
            // default DarkGray
            get { return clearTextBackColor; }
            set { clearTextBackColor = value; }
        }

        [Browsable(false)]
        public System.Drawing.Color InvalidTextBackColor
        {
            // default LightBlue
            get { return invalidTextBackColor; }
            set { invalidTextBackColor = value; }
        }
        
        /// <summary>
        /// Blocks only keyboard entry and ParseText. Code can still set values through Mired, High,
        /// Low and the reply methods.
        /// </summary>
        public bool ReadOnly
        {
            // default false
            get { return readOnly; }
            set { readOnly = value; }
        }

        public TypColorTempControlInputMode InputMode
        {
            // default is ColorTemperature
            get { return inputMode; }

            // Does the same as the three menu click handlers. Any value other than Mired or Hex
            // checks the colour-temperature item.
            set
            {
                inputMode = value;
                menuItem_ColorTemperature.Checked = false;
                menuItem_Mired.Checked = false;
                menuItem_Hex.Checked = false;

                switch (inputMode)
                {
                    case TypColorTempControlInputMode.Mired:
                        menuItem_Mired.Checked = true;
                        break;
                    case TypColorTempControlInputMode.Hex:
                        menuItem_Hex.Checked = true;
                        break;
                    default:
                        menuItem_ColorTemperature.Checked = true;
                        break;
                }

                DlgUpdate();
            }
        }

        public bool InputMask
        {
            // default is true
            get { return inputMask; }
            set { inputMask = value; }
        }

        public bool InputMaskEnable
        {
            // default is true
            get { return inputMaskEnable; }
            set
            {
                inputMaskEnable = value;
                // Turning this off also clears InputMask. Turning it back on leaves InputMask
                // false until set again.
                if (!inputMaskEnable)
                    inputMask = false;
            }
        }

        public UInt16 DefaultMired
        {
            get { return defaultMired; }
            set { defaultMired = value; }
        }

        public UInt16 MinMired
        {
            get { return minMired; }
            set
            {
                minMired = value;

                // Raising the minimum above the maximum drags the maximum up with it, so that min
                // <= max always holds.
                if (maxMired < minMired)
                {
                    maxMired = minMired;
                }

                if (mired < minMired)
                {
                    // Goes through the Mired setter, which clamps and also forces the Value state.
                    Mired = minMired;
                }
            }
        }

        public UInt16 MaxMired
        {
            get { return maxMired; }
            set
            {
                maxMired = value;

                if (minMired > maxMired)
                {
                    minMired = maxMired;
                }

                // This also replaces the 65535 mask marker whenever a maximum below it is set.
                if (mired > maxMired)
                {
                    Mired = maxMired;
                }
            }
        }

        /// <summary>
        /// Interprets input and diplays as specified input mode
        /// </summary>
        public UInt16 Mired
        {
            // Reading has a side effect. In Clear, Invalid or MultiPort state it loads
            // DefaultMired, switches to Value and redraws, so a read turns a blank box into the
            // default.
            get
            {
                if (state == TypeColorTempState.Clear || state == TypeColorTempState.Invalid || state == TypeColorTempState.MultiPort)
                {
                    state = TypeColorTempState.Value;
                    mired = defaultMired;
                    UpdateText();
                }

                return (UInt16)System.Math.Round(mired, 0);
            }
            set
            {
                state = TypeColorTempState.Value;

                // 65535 bypasses the range and is stored as the mask marker. It is shown as "MASK"
                // while InputMask is on.
                if (value == 65535)
                {
                    mired = value;
                }
                else
                {
                    mired = (value < minMired) ? minMired : (value > maxMired) ? maxMired : value;
                }

                UpdateText();
            }

        }

        /// <summary>
        /// Interprets input and diplays as kelvin
        /// </summary>
        public Int32 ColorTemperatur
        {
            // Integer division of the rounded mired, e.g. 370 gives 2702. It reads through the
            // Mired getter, so the same default-loading side effect applies.
            get { return (1000000 / Mired); }
            set
            {
                // The input is clamped to 16..1000000 K, so the mired result stays in 1..62500 and
                // fits in UInt16. For example, 2700 K gives 1000000/2700 = 370 mired, which the
                // Mired setter then clamps to MinMired..MaxMired.
                Int32 tmp = (value < 16) ? 16 : (value > 1000000) ? 1000000 : value;
                Mired = (UInt16)(1000000 / tmp);
            }
        }

        public Byte High
        {
            get { return (Byte)(Mired >> 8); }
            set
            {
                state = TypeColorTempState.Value;
                // Stores the upper byte with a zero low byte and skips range clamping, e.g. 0x01
                // gives 256. The state becomes Value, though SetReplayHigh then moves it on to
                // SetHigh.
                mired = (value << 8);
                UpdateText();
            }
        }

        public Byte Dtr1
        {
            get { return (High); }
            set { High = value; }
        }

        public Byte Low
        {
            get { return (Byte)(Mired & 0x00ff); }
            set
            {
                state = TypeColorTempState.Value;
                // Adds the byte to the current value rather than replacing the low byte, so it
                // relies on High having just been set. For example, High 0x01 then Low 0x2C gives
                // 256 + 44 = 300. With 0xFF in both, the sum is 65535, which becomes the mask
                // marker.
                UInt16 tmp = (UInt16)System.Math.Round(mired, 0);
                Mired = (UInt16)(tmp + value);
            }
        }

        public Byte Dtr
        {
            get { return (Low); }
            set { Low = value; }
        }

        public Byte Dtr2
        {
            // Always reads 0 and ignores writes.
            get { return 0; }
            set {}
        }

        #endregion

        //-----------------------------------------------------------------------------------------
        #region Events
        //-----------------------------------------------------------------------------------------

        public event EnterEventHandler OnKeyEnter
        {
            add { m_OnKeyEnter += value; }
            remove { m_OnKeyEnter -= value; }
        }
        #endregion

        //-----------------------------------------------------------------------------------------
        #region Public Methods
        //-----------------------------------------------------------------------------------------

        public void Clear()
        {
            // The stored mired is kept but hidden. The next read of Mired replaces it with
            // DefaultMired.
            state = TypeColorTempState.Clear;
            UpdateText();
        }

        public void Invalid()
        {
            state = TypeColorTempState.Invalid;
            UpdateText();
        }

        public void MultiPort()
        {
            state = TypeColorTempState.MultiPort;
            UpdateText();
        }

        /// <summary>
        /// Expects to be called while the box is Clear, before SetReplayLow. A value reply stores
        /// the upper byte and moves to SetHigh. Any reply after the box already holds something
        /// (including a second high reply) marks it MultiPort, because the answers came from more
        /// than one source. Timeouts change nothing.
        /// </summary>
        public void SetReplayHigh(TypeReply type, byte value)
        {
            switch (type)
            {
                case TypeReply.Value:
                    if (state == TypeColorTempState.Clear)
                    {
                        High = value;
                        state = TypeColorTempState.SetHigh;
                    }
                    else
                    {
                        MultiPort();
                    }
                    break;
                case TypeReply.Invalid:
                    if (state == TypeColorTempState.Clear)
                    {
                        Invalid();
                    }
                    else
                    {
                        MultiPort();
                    }
                    break;
                case TypeReply.Timeout:
                    break;
            }
        }

        /// <summary>
        /// Completes a pair only in the SetHigh state, where Low adds the byte and ends in Value. A
        /// value reply while still Clear is ignored. In other states the box becomes MultiPort, and
        /// an invalid reply follows the same Clear/other split as the high side.
        /// </summary>
        public void SetReplayLow(TypeReply type, byte value)
        {
            switch (type)
            {
                case TypeReply.Value:
                    if (state == TypeColorTempState.SetHigh)
                    {
                        Low = value;
                    }
                    else if (state == TypeColorTempState.Clear)
                    {
                    }
                    else
                    {
                        MultiPort();
                    }
                    break;
                case TypeReply.Invalid:
                    if (state == TypeColorTempState.Clear)
                    {
                        Invalid();
                    }
                    else
                    {
                        MultiPort();
                    }
                    break;
                case TypeReply.Timeout:
                    break;
            }
        }

        #endregion

        //-----------------------------------------------------------------------------------------
        #region Control Callback
        //-----------------------------------------------------------------------------------------

        private void text_KeyDown(object sender, KeyEventArgs e)
        {
            if (readOnly)
            {
                invalidKey = true;
                return;
            }

            keyHit = true;
            invalidKey = false;

            // After parsing, the key falls through and is not in any allowed list, so invalidKey
            // is set and KeyPress drops the Return character.
            if (e.KeyCode == Keys.Return)
            {
                ParseText();
                if (m_OnKeyEnter != null) m_OnKeyEnter(this);
            }

            // While masking is allowed, the letters of "MASK" can be typed. ParseText only checks
            // that the text begins with m or M.
            if (inputMask)
            {
                if (e.KeyCode == Keys.M)
                    return;
                if (e.KeyCode == Keys.A)
                    return;
                if (e.KeyCode == Keys.S)
                    return;
                if (e.KeyCode == Keys.K)
                    return;
            }

            if (((e.KeyCode >= Keys.D0) && (e.KeyCode <= Keys.D9)) ||
               ((e.KeyCode >= Keys.NumPad0) && (e.KeyCode <= Keys.NumPad9)) ||
                (e.KeyCode == Keys.Back))
                return;

            // Hex mode also accepts A–F and X, so input like "0x012C" can be typed. Digits and
            // Backspace are accepted in every mode.
            if (inputMode == TypColorTempControlInputMode.Hex)
            {
                if (((e.KeyCode >= Keys.A) && (e.KeyCode <= Keys.F)) ||
                    (e.KeyCode == Keys.X))
                    return;
            }

            invalidKey = true;
        }

        private void text_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (invalidKey)
            {
                e.Handled = true;
            }
        }

        private void text_Leave(object sender, System.EventArgs e)
        {
            focus = false;
            // Commits the edit on focus loss. focus is cleared first so the redrawn text regains
            // its unit suffix.
            ParseText();
        }

        private void text_Enter(object sender, System.EventArgs e)
        {
            focus = true;
            // Redraws without the suffix so the number can be edited directly.
            UpdateText();
        }

        private void text_MouseDown(object sender, MouseEventArgs e)
        {
            if (keyHit)
            {
                ParseText();
                keyHit = false;
            }
        }

        #endregion

        //-----------------------------------------------------------------------------------------
        #region Private Methods
        //-----------------------------------------------------------------------------------------

        private void ParseText()
        {
            if (readOnly)
                return;

            // A blank or placeholder text in the Clear or Invalid state means nothing was entered.
            // Returning here keeps that state instead of loading the default.
            if ((state == TypeColorTempState.Clear ||
                 state == TypeColorTempState.Invalid) &&
                (text.Text.Length == 0 || text.Text == Resource.GetString("IDS_Invalid")))
            {
                return;
            }

            if (lastText == text.Text)
            {
                return;
            }

            String txtString = text.Text;
            int hexOffset = 0;
            bool mask = false;

            if (inputMask)
            { // Check for Mask
                // Only a leading m/M counts, so "mask", "m" and "M123" all store the mask marker.
                // No number is parsed in that case.
                if (txtString.IndexOf('m') == 0 || txtString.IndexOf('M') == 0)
                {
                    mired = 65535;
                    mask = true;
                }
            }

            if (!mask)
            {
                bool valid = false;

                switch (inputMode)
                {
                    case TypColorTempControlInputMode.ColorTemperature:
                        {
                            try
                            {
                                // Text with a suffix such as "2700 K" fails to parse, and valid
                                // stays false. A zero entry gives infinity and clamps to MaxMired.
                                // A negative entry clamps to MinMired.
                                int ct = Int32.Parse(text.Text);
                                double min = 1000000.0 / ct;
                                mired = (min < minMired) ? minMired : (min > maxMired) ? maxMired : min;
                                valid = true;
                            }
                            catch { }
                        }
                        break;
                    case TypColorTempControlInputMode.Mired:
                        {
                            try
                            {
                                // Range checks are left to the shared clamp below. A typed 65535
                                // skips that clamp and is treated as the mask marker.
                                mired = Int32.Parse(text.Text);
                                valid = true;
                            }
                            catch { }
                        }
                        break;
                    case TypColorTempControlInputMode.Hex:
                        {
                            if (txtString.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                                hexOffset = 2;

                            int hex = 0;

                            // Each character shifts four bits even when it is not a hex digit, so
                            // "1g" gives 0x10. valid needs at least one hex digit. For example,
                            // "0x012C" becomes 1, 0x12, 0x12C = 300.
                            for (int i = hexOffset; i < txtString.Length; i++)
                            {
                                hex <<= 4;

                                if ((txtString[i] >= '0') && (txtString[i] <= '9'))
                                {
                                    hex += (txtString[i] - '0');
                                    valid = true;
                                }
                                else if ((txtString[i] >= 'a') && (txtString[i] <= 'f'))
                                {
                                    hex += (txtString[i] - 'a');
                                    hex += 10;
                                    valid = true;
                                }
                                else if ((txtString[i] >= 'A') && (txtString[i] <= 'F'))
                                {
                                    hex += (txtString[i] - 'A');
                                    hex += 10;
                                    valid = true;
                                }
                            }

                            // Nine or more digits shift past the Int32 width and wrap, and the
                            // clamp then handles the resulting value.
                            mired = hex;
                        }
                        break;
                }

                // Text with no usable number falls back to DefaultMired rather than keeping the
                // previous value.
                if (!valid)
                    mired = defaultMired;
                else
                {
                    if (mired != 65535)
                        mired = (mired < minMired) ? minMired : (mired > maxMired) ? maxMired : mired;
                }
            }

            // Every successful path ends in Value. The redraw then replaces the typed text with
            // its canonical form and refreshes lastText.
            state = TypeColorTempState.Value;
            UpdateText();
        }

        private void UpdateText()
        {
            // The reply methods and property setters may be called off the UI thread. Invoke runs
            // DlgUpdate on the control's thread and waits for it to finish.
            if (text.InvokeRequired)
            {
                TypeDlgUpdate dlgUpdate = new TypeDlgUpdate(DlgUpdate);
                Invoke(dlgUpdate, null);
            }
            else
            {
                DlgUpdate();
            }
        }

        private delegate void TypeDlgUpdate();

        private void DlgUpdate()
        {
             // Picks both the text and the back colour from state. Clear and Invalid share the
             // clear colour, and MultiPort uses the invalid colour.
             switch (state)
            {
                case TypeColorTempState.Clear:
                    text.Text = String.Empty;
                    if (text.BackColor != clearTextBackColor)
                    {
                        text.BackColor = clearTextBackColor;
                    }
                    break;
                case TypeColorTempState.Invalid:
                    text.Text = Resource.GetString("IDS_Invalid");
                    if (text.BackColor != clearTextBackColor)
                    {
                        text.BackColor = clearTextBackColor;
                    }
                    break;
                case TypeColorTempState.MultiPort:
                    text.Text = "Ports!";
                    if (text.BackColor != invalidTextBackColor)
                    {
                        text.BackColor = invalidTextBackColor;
                    }
                    break;
                case TypeColorTempState.SetHigh:
                // SetHigh shows the partial value (upper byte only) until the low reply arrives.
                case TypeColorTempState.Value:
                    if (text.BackColor != textBackColor)
                    {
                        text.BackColor = textBackColor;
                    }

                    // The mask text appears only in the Value state and only while InputMask is
                    // on. With masking off, 65535 is shown as a number in the current mode.
                    if ((state == TypeColorTempState.Value) && (mired == 65535) && (inputMask))
                    {
                        text.Text = "MASK";
                    }
                    else
                    {
                        Int32 value = 0;

                        switch (inputMode)
                        {
                            case TypColorTempControlInputMode.ColorTemperature:
                                    {
                                        // Divides in double because mired is double, then rounds.
                                        // For example, 370.37 mired gives 2700 and 400 gives 2500.
                                        double ct = System.Math.Round((1000000 / mired), 0);

                                        if (focus)
                                            text.Text = ct.ToString();
                                        else
                                            text.Text = ct.ToString() + " K";
                                    }
                                break;
                            case TypColorTempControlInputMode.Mired:
                            default:
                                    {
                                        value = (Int32)System.Math.Round(mired, 0);
                                        if (focus)
                                            text.Text = value.ToString();
                                        else
                                            text.Text = value.ToString() + " Mired";
                                    }
                                break;
                            case TypColorTempControlInputMode.Hex:
                                    {
                                        value = (Int32)System.Math.Round(mired, 0);
                                        // Hex has no focus suffix and is zero-padded to four
                                        // digits, e.g. 300 becomes "0x012C".
                                        text.Text = "0x" + value.ToString("X4");
                                    }
                                break;
                        }

                        // Moves the caret to the end of the new text so typing continues after it.
                        text.Select(text.Text.Length, 1);

                    }
                    break;
            }

            // Recorded after every redraw, including Clear and Invalid, so ParseText can tell
            // whether the user changed anything since.
            lastText = text.Text;
        }

        private void menuItem_ColorTemperature_Click(object sender, EventArgs e)
        {
            menuItem_ColorTemperature.Checked = true;
            menuItem_Mired.Checked = false;
            menuItem_Hex.Checked = false;
            inputMode = TypColorTempControlInputMode.ColorTemperature;
            // The stored value is untouched. Only the display is redrawn in the new unit.
            DlgUpdate();
        }

        private void menuItem_Mired_Click(object sender, EventArgs e)
        {
            menuItem_ColorTemperature.Checked = false;
            menuItem_Mired.Checked = true;
            menuItem_Hex.Checked = false;
            inputMode = TypColorTempControlInputMode.Mired;
            DlgUpdate();
        }

        private void MenuItem_Hex_Click(object sender, EventArgs e)
        {
            menuItem_ColorTemperature.Checked = false;
            menuItem_Mired.Checked = false;
            menuItem_Hex.Checked = true;
            inputMode = TypColorTempControlInputMode.Hex;
            DlgUpdate();
        }

        private void MenuItemMask_Click(object sender, EventArgs e)
        {
            // The click toggles masking, and the check mark is then set to match the real state.
            inputMask = !inputMask;
            menuItem_Mask.Checked = inputMask;
            // Redraws so a stored 65535 switches between "MASK" and its numeric form.
            DlgUpdate();
        }
        #endregion

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the text box with the five handlers above and the context menu. The menu holds
        /// the three display modes, a separator and the mask toggle.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.text = new System.Windows.Forms.TextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem_ColorTemperature = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Mired = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Hex = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeperator = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Mask = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // text
            // 
            this.text.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.text.BackColor = System.Drawing.Color.White;
            this.text.ContextMenuStrip = this.contextMenuStrip;
            this.text.Location = new System.Drawing.Point(0, 0);
            this.text.Name = "text";
            this.text.Size = new System.Drawing.Size(76, 20);
            this.text.TabIndex = 1;
            this.text.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.text.Enter += new System.EventHandler(this.text_Enter);
            this.text.MouseDown += new System.Windows.Forms.MouseEventHandler(this.text_MouseDown);
            this.text.Leave += new System.EventHandler(this.text_Leave);
            this.text.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_KeyPress);
            this.text.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_KeyDown);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_ColorTemperature,
            this.menuItem_Mired,
            this.menuItem_Hex,
            this.toolStripSeperator,
            this.menuItem_Mask});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(165, 98);
            // 
            // menuItem_ColorTemperature
            // 
            this.menuItem_ColorTemperature.CheckOnClick = true;
            this.menuItem_ColorTemperature.Name = "menuItem_ColorTemperature";
            this.menuItem_ColorTemperature.Size = new System.Drawing.Size(164, 22);
            this.menuItem_ColorTemperature.Text = "Color Temperature";
            this.menuItem_ColorTemperature.Click += new System.EventHandler(this.menuItem_ColorTemperature_Click);
            // 
            // menuItem_Mired
            // 
            this.menuItem_Mired.Name = "menuItem_Mired";
            this.menuItem_Mired.Size = new System.Drawing.Size(164, 22);
            this.menuItem_Mired.Text = "Mired";
            this.menuItem_Mired.Click += new System.EventHandler(this.menuItem_Mired_Click);
            // 
            // menuItem_Hex
            // 
            this.menuItem_Hex.CheckOnClick = true;
            this.menuItem_Hex.Name = "menuItem_Hex";
            this.menuItem_Hex.Size = new System.Drawing.Size(164, 22);
            this.menuItem_Hex.Text = "Hex";
            this.menuItem_Hex.Click += new System.EventHandler(this.MenuItem_Hex_Click);
            // 
            // toolStripSeperator
            // 
            this.toolStripSeperator.Name = "toolStripSeperator";
            this.toolStripSeperator.Size = new System.Drawing.Size(161, 6);
            // 
            // menuItem_Mask
            // 
            this.menuItem_Mask.CheckOnClick = true;
            this.menuItem_Mask.Name = "menuItem_Mask";
            this.menuItem_Mask.Size = new System.Drawing.Size(164, 22);
            this.menuItem_Mask.Text = "MASK";
            this.menuItem_Mask.Click += new System.EventHandler(this.MenuItemMask_Click);
            // 
            // ColorTempControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.text);
            this.MaximumSize = new System.Drawing.Size(150, 200);
            this.MinimumSize = new System.Drawing.Size(20, 20);
            this.Name = "ColorTempControl";
            this.Size = new System.Drawing.Size(76, 20);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
