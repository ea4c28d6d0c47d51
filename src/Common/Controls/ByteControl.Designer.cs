using SYROVIO.LMS.Localization;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Forms;
namespace Common.Controls {
    public partial class ByteControl : System.Windows.Forms.UserControl {
        private bool invalidKey = false;
        private bool keyHit = false;
        private ValueRange valueRange = null;
        private TypeByteState state = TypeByteState.Clear;
        private string lastText = string.Empty;
        public OptionControlHelper optionControlHelper = null;
        private bool ignoreInvalidValues = false;
        public ByteControl() {
            InitializeComponent();
            wert = minWert;
        }
        [Browsable(true)]
        [DisplayName("Ignore invalid input values")]
        public bool IgnoreInvalidValues {
            get { return ignoreInvalidValues; }
            set {
                ignoreInvalidValues = value;	
            }
        }
        private Color textBackColor = Color.White;
        public Color TextBackColor {
            get { return textBackColor; }
            set { textBackColor = value; text.BackColor = value; }
        }
        private Color clearTextBackColor = Color.DarkGray;
        [Browsable(false)]
        public Color ClearTextBackColor {
            get { return clearTextBackColor; }
            set { clearTextBackColor = value; }
        }
        private Color invalidTextBackColor = Color.LightBlue;
        [Browsable(false)]
        public Color InvalidTextBackColor {
            get { return invalidTextBackColor; }
            set { invalidTextBackColor = value; }
        }
        bool readOnly = false;
        public bool ReadOnly {
            get { return readOnly; }
            set { readOnly = value; }
        }
        private bool startWithOne = false;
        public bool StartWithOne {
            get { return startWithOne; }
            set {
                if (startWithOne == value) return;
                startWithOne = value;
            }
        }
        private bool showDisableForMask = false;
        [Browsable(false)]
        public bool ShowDisableForMask {
            get { return showDisableForMask; }
            set {
                if (showDisableForMask == value) return;
                showDisableForMask = value;
            }
        }
        TypByteFormatInputMode inputMode = TypByteFormatInputMode.Decimal;
        public TypByteFormatInputMode InputMode {
            get { return inputMode; }
            set {
                if (((byte)value & (byte)inputFilter) == 0)
                    value = TypByteFormatInputMode.Decimal;
                inputMode = value;
                menuItemHex.Checked = false;
                menuItemBinary.Checked = false;
                menuItemAddress.Checked = false;
                menuItemDecimal.Checked = false;
                menuItemFadeTime.Checked = false;
                menuItemFadeRate.Checked = false;
                switch (inputMode) {
                    case TypByteFormatInputMode.Hex:
                        menuItemHex.Checked = true;
                        break;
                    case TypByteFormatInputMode.Binary:
                        menuItemBinary.Checked = true;
                        break;
                    case TypByteFormatInputMode.Address:
                        menuItemAddress.Checked = true;
                        break;
                    case TypByteFormatInputMode.Percent:
                        menuItemPercent.Checked = true;
                        break;
                    case TypByteFormatInputMode.FadeTime:
                        menuItemFadeTime.Checked = true;
                        break;
                    case TypByteFormatInputMode.FadeRate:
                        menuItemFadeRate.Checked = true;
                        break;
                    default:
                        menuItemDecimal.Checked = true;
                        break;
                }
                DlgUpdate();
            }
        }
        TypByteFormatInputFilter inputFilter = TypByteFormatInputFilter.DecimalHexBinary;
        public TypByteFormatInputFilter InputFilter {
            get { return inputFilter; }
            set {
                inputFilter = value;
                UpdateMenu();
            }
        }
        bool inputMask = true;
        public bool InputMask {
            get { return inputMask; }
            set {
                inputMask = value;
                UpdateMenu();
            }
        }
        bool inputMaskEnable = true;
        public bool InputMaskEnable {
            get { return inputMaskEnable; }
            set {
                inputMaskEnable = value;
                if (!inputMaskEnable) inputMask = false;
                UpdateMenu();
            }
        }
        byte defaultWert = 0;
        public byte DefaultWert
        {
            get { return defaultWert; }
            set { defaultWert = (value < minWert ? minWert : (value > maxWert ? maxWert : value)); }
        }
        byte minWert = 0;
        public byte MinWert {
            get { return minWert; }
            set {
                minWert = value;
                if (maxWert < minWert)
                    maxWert = minWert;
                if (wert < minWert)
                    Wert = minWert;
            }
        }
        byte maxWert = 255;
        public byte MaxWert {
            get { return maxWert; }
            set {
                maxWert = value;
                if (minWert > maxWert)
                    minWert = maxWert;
                if (wert > maxWert)
                    Wert = maxWert;
            }
        }
        byte wert = 0;
        [Browsable(false)]
        public byte Wert {
            get {
                if (state == TypeByteState.Clear || state == TypeByteState.Invalid || state == TypeByteState.MultiPort) {
                    state = TypeByteState.Value;
                    wert = defaultWert;
                    UpdateText();
                }
                return wert;
            }
            set {
                state = TypeByteState.Value;
                wert = (value < minWert ? minWert : (value > maxWert ? maxWert : value));
                UpdateText();
            }
        }
        [Browsable(false)]
        public byte WertIntern {
            get { return wert; }
        }
        [Browsable(false)]
        public ValidByte SetValidByte {
            set {
                if (value.Valid) {
                    wert = value.Wert;
                    state = TypeByteState.Value;
                } else {
                    wert = minWert;
                    state = TypeByteState.Invalid;
                }
                UpdateText();
            }
        }
        public enum TypeChangeByOption {
            nothing, byteControlLevelShow
        }
        private TypeChangeByOption changeByOption = TypeChangeByOption.nothing;
        public TypeChangeByOption ChangeByOption {
            get {
                return changeByOption;
            }
            set {
                changeByOption = value;
                switch (changeByOption) {
                    case TypeChangeByOption.nothing:
                        if (optionControlHelper != null)
                            optionControlHelper.SetOptionData(null);
                        break;
                    case TypeChangeByOption.byteControlLevelShow:
                        if (optionControlHelper == null) {
                            optionControlHelper = new OptionControlHelper(this);
                            optionControlHelper.ChangeByteControlLevelShow +=
                                new OptionByteControlLevelShowEventHandler(DlgOptionByteControlLevelShow);
                        }
                        optionControlHelper.SetOptionData(Options.optionData);
                        break;
                }
            }
        }

        [Browsable(false)]
        public bool ValidEnable {
            get {
                return validEnable;
            }
            set {
                validEnable = value;
                UpdateText();
            }
        }
        bool validEnable = false;
        bool valid = false;
        [Browsable(false)]
        public bool Valid {
            get {
                return valid;
            }
            set {
                valid = value;
                if (valid)
                    UpdateText();
                else
                    Invalid();
            }
        }
        bool showInvalid = false;
        [Browsable(false)]
        public bool ShowInvalid {
            get {
                return showInvalid;
            }
            set {
                showInvalid = value;
            }
        }
        private event WertByteChangeEventHandler m_OnWertChange;
        public event WertByteChangeEventHandler OnWertChange {
            add { m_OnWertChange += value; }
            remove { m_OnWertChange -= value; }
        }
        private event EnterEventHandler m_OnKeyEnter;
        public event EnterEventHandler OnKeyEnter {
            add { m_OnKeyEnter += value; }
            remove { m_OnKeyEnter -= value; }
        }
        public void Clear() {
            state = TypeByteState.Clear;
            wert = minWert;
            UpdateText();
        }
        public bool IsClear {
            get {
                if (state == TypeByteState.Clear) {
                    return true;
                } else {
                    return false;
                }
            }
        }
        public void Invalid() {
            state = TypeByteState.Invalid;
            UpdateText();
        }
        public void MultiPort() {
            state = TypeByteState.MultiPort;
            UpdateText();
        }
        public void SetReplay(TypeReply type, byte value) {
            switch (type) {
                case TypeReply.Value:
                    if (state == TypeByteState.Clear) {
                        Wert = value;
                    } else {
                        MultiPort();
                    }
                    break;
                case TypeReply.Invalid:
                    if (state == TypeByteState.Clear) {
                        Invalid();
                    } else {
                        MultiPort();
                    }
                    break;
                case TypeReply.Timeout:
                    break;
            }
        }
        public void SetValueRange(ValueRange setValueRange) {
            valueRange = null;
            switch (setValueRange.State) {
                case ValueRange.TypeValueRangeState.Clear:
                    Clear();
                    break;
                case ValueRange.TypeValueRangeState.Invalid:
                    Invalid();
                    break;
                case ValueRange.TypeValueRangeState.Value:
                    Wert = (byte)setValueRange.wertMin;
                    break;
                case ValueRange.TypeValueRangeState.Range:
                    state = TypeByteState.Range;
                    valueRange = new ValueRange(setValueRange);
                    wert = (byte)setValueRange.wertMax;
                    UpdateText();
                    break;
            }            
        }
        public void DlgOptionByteControlLevelShow(byte byteControlLevelShow) {
            switch (byteControlLevelShow) {
                case 1:
                case 2:
                case 32:
                    inputMode = (TypByteFormatInputMode)byteControlLevelShow;
                    UpdateText();
                    break;
            }
        }
        #region control event handler
        void text_KeyDown(object sender, KeyEventArgs e) {
            if (readOnly) {
                invalidKey = true;
            } else {
                keyHit = true;
                invalidKey = false;
                if (e.KeyCode == System.Windows.Forms.Keys.Return) {
                    ParseText();
                    if (m_OnKeyEnter != null)
                        m_OnKeyEnter(this);
                }
                if (inputMask) {
                    if (e.KeyCode == Keys.M || e.KeyCode == Keys.A || e.KeyCode == Keys.S || e.KeyCode == Keys.K)
                        return;
                }
                if (inputMode == TypByteFormatInputMode.Binary) {
                    if (e.KeyCode == Keys.D0 || e.KeyCode == Keys.D1 || e.KeyCode== Keys.NumPad0 || e.KeyCode == Keys.NumPad1 || e.KeyCode == Keys.B || e.KeyCode == Keys.Back) {
                        return;
                    }
                    invalidKey = true;
                } else {
                    if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || e.KeyCode == Keys.Back) {
                        return;
                    }
                    if (inputMode == TypByteFormatInputMode.Hex) {
                        if ((e.KeyCode >= Keys.A && e.KeyCode <= Keys.F) || (e.KeyCode == Keys.X)) {
                            return;
                        }
                    }
                    if(inputMode == TypByteFormatInputMode.Percent) {
                        if (e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Oemcomma || e.KeyCode == Keys.Decimal) {
                            return;
                        }
                    }
                    invalidKey = true;
                }
            }
        }
        void text_KeyPress(object sender, KeyPressEventArgs e) {
            if (invalidKey) {
                e.Handled = true;
            }
        }
        void text_Leave(object sender, EventArgs e) {
            ParseText();
        }
        void text_MouseDown(object sender, MouseEventArgs e) {
            if (keyHit) {
                ParseText();
                keyHit = false;
            }
        }
        private void ParseText() {
            if (readOnly)
                return;
            if ((state == TypeByteState.Clear || state == TypeByteState.Invalid) &&
                (text.Text.Length == 0 || text.Text == Resource.GetString("IDS_Invalid")))
                return;
            if (lastText == text.Text)
                return;
            string inputText = text.Text;
            int inputOffset = 0;
            bool wertSet = false;
            if (inputMask) {
                if (inputText.IndexOf('m') >= 0 || inputText.IndexOf('M') >= 0) {
                    wert = 255;
                    wertSet = true;
                }
            }
            if (!wertSet) {
                bool validData = false;
                switch (inputMode) {
                    case TypByteFormatInputMode.Decimal:
                        try {
                            wert = byte.Parse(text.Text);
                            validData = true;
                        }
                        catch {
                            if (ignoreInvalidValues) {
                            	validData = true;
                            }
                        }
                        break;
                    case TypByteFormatInputMode.Hex:
                        if (inputText.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) inputOffset = 2;
                        wert = 0;
                        for (int i = inputOffset; i < inputText.Length; i++) {
                            wert <<= 4;
                            if (inputText[i] >= '0' && inputText[i] <= '9') {
                                wert += (byte)(inputText[i] - '0');
                                validData = true;
                            } else if (inputText[i] >= 'a' && inputText[i] <= 'f') {
                                wert += (byte)(inputText[i] - 'a');
                                wert += 10;
                                validData = true;
                            } else if (inputText[i] >= 'A' && inputText[i] <= 'F') {
                                wert += (byte)(inputText[i] - 'A');
                                wert += 10;
                                validData = true;
                            }
                        }
                        break;
                    case TypByteFormatInputMode.Binary:
                        if (inputText.StartsWith("0b", StringComparison.OrdinalIgnoreCase)) inputOffset = 2;
                        wert = 0;
                        for (int i = inputOffset; i < inputText.Length; i++) {
                            wert <<= 1;
                            if (inputText[i] == '0')
                                validData = true;
                            if (inputText[i] == '1') {
                                wert |= 0x01;
                                validData = true;
                            }
                        }
                        break;
                    case TypByteFormatInputMode.Percent:
                        try {
                            double dString = StringUtil.ProzentStringToDouble(text.Text, true);
                            wert = DaliUtil.InverseDimmkurvePercentToDali(dString);
                            validData = true;
                        } catch {
                        }
                        break;
                    case TypByteFormatInputMode.Address:
                        if (inputText.StartsWith("0a", StringComparison.OrdinalIgnoreCase)) inputOffset = 2;
                        wert = 0;
                        try {
                            wert = (byte)byte.Parse(text.Text.Substring(inputOffset));
                            validData = true;
                            if (startWithOne)
                                wert--;
                            wert <<= 1;
                            wert |= 0x01;
                        } catch {
                        }
                        break;
                }
                if (validData == false)
                    wert = defaultWert;
                else
                    wert = (wert < minWert ? minWert : (wert > maxWert ? maxWert : wert));
            }
            state = TypeByteState.Value;
            UpdateText();
        }
        [Browsable(false)]
        public string MaskText {
            get {
                if (showDisableForMask) return "Disabled";
                return "MASK";
            }
        }
        private delegate void TypeDlgUpdate();
        private void UpdateText() {
            if (text.InvokeRequired) {
                TypeDlgUpdate dlgUpdate = new TypeDlgUpdate(DlgUpdate);
                this.Invoke(dlgUpdate, (object[])null);
            } else
                DlgUpdate();
        }
        private void DlgUpdate() {
            switch (state) {
                case TypeByteState.Clear:
                    text.Text = string.Empty;
                    if (text.BackColor != clearTextBackColor)
                        text.BackColor = clearTextBackColor;
                    break;
                case TypeByteState.Invalid:
                    text.Text = Resource.GetString("IDS_Invalid");
                    if (text.BackColor != clearTextBackColor)
                        text.BackColor = clearTextBackColor;
                    break;
                case TypeByteState.MultiPort:
                    text.Text = "Ports!";
                    lastText = text.Text;
                    if (text.BackColor != invalidTextBackColor)
                        text.BackColor = invalidTextBackColor;
                    break;
                case TypeByteState.Range:
                case TypeByteState.Value:
                    if (text.BackColor != textBackColor)
                        text.BackColor = textBackColor;
                    if (state == TypeByteState.Value && wert == 255 && inputMask) {
                        text.Text = MaskText;
                    } else {
                        switch (inputMode) {
                            case TypByteFormatInputMode.Hex:
                                if (state == TypeByteState.Value) {
                                    text.Text = "0x" + wert.ToString("X2");
                                } else {
                                    if (valueRange.wertMax == 255 && inputMask) {
                                        text.Text = "0x" + valueRange.wertMin.ToString("X2") + "..." + MaskText;
                                    } else {
                                        text.Text = "0x" + valueRange.wertMin.ToString("X2") + "...0x" + valueRange.wertMax.ToString("X2");
                                    }
                                }
                                break;
                            case TypByteFormatInputMode.Binary:
                                byte bitMask = 0x80;
                                StringBuilder binary = new StringBuilder();
                                for (int i = 0; i < 8; i++) {
                                    if ((wert & bitMask) == 0)
                                        binary.Append("0");
                                    else
                                        binary.Append("1");
                                    bitMask >>= 1;
                                }
                                text.Text = "0b" + binary.ToString();
                                break;
                            case TypByteFormatInputMode.Percent:
                                if(state == TypeByteState.Value) {
                                    if(wert < 255) {
                                        text.Text = DaliUtil.DimmkurveDaliToPercentString(wert);
                                    } else {
                                        text.Text = MaskText;
                                    }
                                } else {
                                    if(valueRange.wertMax == 255) {
                                        text.Text = DaliUtil.DimmkurveDaliToPercentString(valueRange.wertMin) + "..." + MaskText;
                                    } else {
                                        text.Text = DaliUtil.DimmkurveDaliToPercentString(valueRange.wertMin) + "..." + 
                                            DaliUtil.DimmkurveDaliToPercentString(valueRange.wertMax);
                                    }
                                }
                                break;
                            case TypByteFormatInputMode.Address:
                                { if ((wert & 0x81) != 0x01)
                                        text.Text = "Error";
                                    else {
                                        byte addr;
                                        addr = (byte)(wert >> 1);
                                        if (startWithOne) addr++;
                                        text.Text = "0a" + addr.ToString("00");
                                    }
                                }
                                break;
                            case TypByteFormatInputMode.FadeTime:
                                if (state == TypeByteState.Value) {
                                    text.Text = DaliUtil.FadeTimeToSecondsString(wert);
                                } else {
                                    text.Text = DaliUtil.FadeTimeToSecondsString((byte)valueRange.wertMin) + "..." +
                                        DaliUtil.FadeTimeToSecondsString((byte)valueRange.wertMax);
                                }
                                break;
                            case TypByteFormatInputMode.FadeRate:
                                if (state == TypeByteState.Value) {
                                    text.Text = DaliUtil.FadeRateToStepsString(wert);
                                } else {
                                    text.Text = DaliUtil.FadeRateToStepsString((byte)valueRange.wertMin) + "..." +
                                        DaliUtil.FadeRateToStepsString((byte)valueRange.wertMax);
                                }
                                break;
                            default:
                                if (state == TypeByteState.Value) {
                                    text.Text = wert.ToString();
                                } else {
                                    if (valueRange.wertMax == 255 && inputMask) {
                                        text.Text = valueRange.wertMin.ToString() + "..." + MaskText;
                                    } else {
                                        text.Text = valueRange.wertMin.ToString() + "..." + valueRange.wertMax.ToString();
                                    }
                                }
                                break;
                        }
                    }
                    text.Select(text.Text.Length, 1);
                    lastText = text.Text;
                    break;
            }
            if (m_OnWertChange != null)
                m_OnWertChange(this, wert);
        }
        void UpdateMenu() {
            menuItemMask.Visible = inputMaskEnable;
            toolStripSeperator.Visible = inputMaskEnable;
            menuItemMask.Checked = inputMask;
            bool modeSet = false;
            if ((inputFilter & TypByteFormatInputFilter.Decimal) != 0) {
                menuItemDecimal.Visible = true;
                modeSet = true;
                menuItemDecimal.Checked = true;
                inputMode = TypByteFormatInputMode.Decimal;
            } else {
                menuItemDecimal.Visible = false;
            }
            if ((inputFilter & TypByteFormatInputFilter.Percent) != 0) {
                menuItemPercent.Visible = true;
                if (!modeSet) {
                    modeSet = true;
                    menuItemPercent.Checked = true;
                    inputMode = TypByteFormatInputMode.Percent;
                }
            } else {
                menuItemPercent.Visible = false;
            }
            if ((inputFilter & TypByteFormatInputFilter.FadeRate) != 0) {
                menuItemFadeRate.Visible = true;
                if (!modeSet) {
                    modeSet = true;
                    menuItemFadeRate.Checked = true;
                    inputMode = TypByteFormatInputMode.FadeRate;
                }
            } else {
                menuItemFadeRate.Visible = false;
            }
            if ((inputFilter & TypByteFormatInputFilter.FadeTime) != 0) {
                menuItemFadeTime.Visible = true;
                if (!modeSet) {
                    modeSet = true;
                    menuItemFadeTime.Checked = true;
                    inputMode = TypByteFormatInputMode.FadeTime;
                }
            } else {
                menuItemFadeTime.Visible = false;
            }
            if ((inputFilter & TypByteFormatInputFilter.Hex ) != 0) {
                menuItemHex.Visible = true;
                if (!modeSet) {
                    modeSet = true;
                    menuItemHex.Checked = true;
                    inputMode = TypByteFormatInputMode.Hex;
                }
            } else {
                menuItemHex.Visible = false;
            }
            if ((inputFilter & TypByteFormatInputFilter.Binary) != 0) {
                menuItemBinary.Visible = true;
                if (!modeSet) {
                    modeSet = true;
                    menuItemBinary.Checked = true;
                    inputMode = TypByteFormatInputMode.Binary;
                }
            } else {
                menuItemBinary.Visible = false;
            }
            if ((inputFilter & TypByteFormatInputFilter.Address) != 0) {
                menuItemAddress.Visible = true;
                if (!modeSet) {
                    modeSet = true;
                    menuItemAddress.Checked = true;
                    menuItemMask.Visible = true;
                    menuItemMask.Checked = true;
                    inputMode = TypByteFormatInputMode.Address;
                }
            } else {
                menuItemAddress.Visible = false;
            }
        }
        void MenuItemPercent_Click(object sender, EventArgs e) {
            if (menuItemPercent.Checked) {
                menuItemFadeRate.Checked = false;
                menuItemFadeTime.Checked = false;
                menuItemDecimal.Checked = false;
                menuItemHex.Checked = false;
                menuItemBinary.Checked = false;
                menuItemAddress.Checked = false;
                inputMode = TypByteFormatInputMode.Percent;
                DlgUpdate();
            } else {
                SetDefaultInputMode();
            }
        }
        void menuItemFadeTime_Click(object sender, EventArgs e) {
            if (menuItemFadeTime.Checked) {
                menuItemPercent.Checked = false;
                menuItemFadeRate.Checked = false;
                menuItemDecimal.Checked = false;
                menuItemHex.Checked = false;
                menuItemBinary.Checked = false;
                menuItemAddress.Checked = false;
                inputMode = TypByteFormatInputMode.FadeTime;
                DlgUpdate();
            } else {
                SetDefaultInputMode();
            }
        }
        void menuItemFadeRate_Click(object sender, EventArgs e) {
            if (menuItemFadeRate.Checked) {
                menuItemPercent.Checked = false;
                menuItemFadeTime.Checked = false;
                menuItemDecimal.Checked = false;
                menuItemHex.Checked = false;
                menuItemBinary.Checked = false;
                menuItemAddress.Checked = false;
                inputMode = TypByteFormatInputMode.FadeRate;
                DlgUpdate();
            } else {
                SetDefaultInputMode();
            }
        }
        void MenuItemDecimal_Click(object sender, EventArgs e) {
            if (!menuItemDecimal.Checked) {
                menuItemDecimal.Checked = true;
            } else {
                menuItemPercent.Checked = false;
                menuItemFadeRate.Checked = false;
                menuItemFadeTime.Checked = false;
                menuItemHex.Checked = false;
                menuItemBinary.Checked = false;
                menuItemAddress.Checked = false;
            }
            inputMode = TypByteFormatInputMode.Decimal;
            DlgUpdate();
        }
        void MenuItemHex_Click(object sender, EventArgs e) {
            if (menuItemHex.Checked) {
                menuItemPercent.Checked = false;
                menuItemFadeRate.Checked = false;
                menuItemFadeTime.Checked = false;
                menuItemDecimal.Checked = false;
                menuItemBinary.Checked = false;
                menuItemAddress.Checked = false;
                inputMode = TypByteFormatInputMode.Hex;
                DlgUpdate();
            } else {
                SetDefaultInputMode();
            }
        }
        void MenuItemBinary_Click(object sender, EventArgs e) {
            if (menuItemBinary.Checked) {
                menuItemPercent.Checked = false;
                menuItemFadeRate.Checked = false;
                menuItemFadeTime.Checked = false;
                menuItemDecimal.Checked = false;
                menuItemHex.Checked = false;
                menuItemAddress.Checked = false;
                inputMode = TypByteFormatInputMode.Binary;
                DlgUpdate();
            } else {
                SetDefaultInputMode();
            }
        }
        void MenuItemAddress_Click(object sender, EventArgs e) {
            if (menuItemAddress.Checked) {
                menuItemPercent.Checked = false;
                menuItemFadeRate.Checked = false;
                menuItemFadeTime.Checked = false;
                menuItemDecimal.Checked = false;
                menuItemHex.Checked = false;
                menuItemBinary.Checked = false;
                inputMode = TypByteFormatInputMode.Address;
                DlgUpdate();
            } else {
                SetDefaultInputMode();
            }
        }
        void MenuItemMask_Click(object sender, EventArgs e) {
            inputMask = menuItemMask.Checked;
            DlgUpdate();
        }

        void SetDefaultInputMode() {
            menuItemDecimal.Checked = true;
            MenuItemDecimal_Click(null, null);
        }
        #endregion
    }
}
