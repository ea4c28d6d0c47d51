/*
 * Hosts one text box that edits a single integer, shown either in decimal or as four-digit hex
 * with a 0x prefix. The format is picked from a context menu whose visible entries follow
 * InputFilter and InputMaskEnable. Keystrokes are screened in KeyDown and suppressed in KeyPress.
 * The text is parsed back into wert on Enter, on leaving the box, or on a mouse click after
 * typing, then clamped to MinWert..MaxWert or replaced by DefaultWert. Redraws go through
 * UpdateText, which runs DlgUpdate on the UI thread; with masking on, any value at or above 0xFF00
 * is shown as MASK.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Common.Controls {
  /// <summary>
  /// IntControl anzeige fuer Hex oder Dezimal zahlen
  /// </summary>
  public class IntControl : System.Windows.Forms.UserControl {
    #region Files

    /// <summary>
    /// Backing delegate for OnWertChange, raised with the control and the current wert from both
    /// ParseText and DlgUpdate.
    /// </summary>
    private WertIntChangeEventHandler bd;
    /// <summary>
    /// Backing delegate for OnKeyEnter, raised after the Enter key has been parsed.
    /// </summary>
    private EnterEventHandler be;
    private TextBox text;
    private ContextMenuStrip contextMenuStrip;
    private ToolStripMenuItem menuItemDecimal;
    private ToolStripMenuItem menuItemHex;
    /// <summary>
    /// Set in KeyDown for a rejected key and read in the KeyPress that follows, which swallows the
    /// character; each accepted key resets it so later keys are not dropped.
    /// </summary>
    private bool invalidKey = false;
    /// <summary>
    /// Records typing since the last mouse-triggered parse, so a click into the box only reparses
    /// text that was edited.
    /// </summary>
    private bool keyHit = false;
    private bool readOnly = false;
    private TypByteFormatInputMode inputMode = TypByteFormatInputMode.Decimal;
    private TypByteFormatInputFilter inputFilter = TypByteFormatInputFilter.DecimalHex;
    /// <summary>
    /// When true, text containing m or M parses to 0xFF00, and any wert at or above 0xFF00 is
    /// displayed as MASK.
    /// </summary>
    private bool inputMask = true;
    private bool inputMaskEnable = true;
    private int defaultWert = 0;
    private int minWert = 0;
    private int maxWert = 65535;
    private int wert = 0;
    /// <summary>
    /// Set by Clear to show an empty box; the next read of Wert or any value setter resets it.
    /// </summary>
    private bool flagIsClear = false;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private ToolStripSeparator toolStripSeperator;
    private ToolStripMenuItem menuItemMask;

    #endregion
    #region Initialization

    /// <summary>
    /// Konstruktor
    /// </summary>
    public IntControl() {
      InitializeComponent();
    }

    #endregion
    #region Properties

    /// <summary>
    /// der Textbackcolor
    /// </summary>
    public Color TextBackColor {
      get { return text.BackColor; }
      set {
        text.BackColor = value;
      }
    }

    /// <summary>
    /// der Nur lese
    /// </summary>
    public bool ReadOnly {
      get { return readOnly; }
      set { readOnly = value; }
    }

    /// <summary>
    /// der Eingabemodus
    /// </summary>
    public TypByteFormatInputMode InputMode {
      get { return inputMode; }
      // The byte AND accepts a mode only if its bits overlap the current filter; otherwise Decimal
      // is forced.
      set { if (((byte)value & (byte)inputFilter) == 0) value = TypByteFormatInputMode.Decimal;
        inputMode = value;
        menuItemHex.Checked = false;
        menuItemDecimal.Checked = false;
        switch (inputMode) {
          case TypByteFormatInputMode.Hex: menuItemHex.Checked = true; break;
          default: menuItemDecimal.Checked = true; break; // Dezimal
        }
        // DlgUpdate is called directly here, not through UpdateText, so this setter has to run on
        // the UI thread.
        DlgUpdate();
      }
    }

    /// <summary>
    /// der Eingabefilter
    /// </summary>
    public TypByteFormatInputFilter InputFilter {
      get { return inputFilter; }
      // Only Decimal and DecimalHex are accepted; any other filter becomes DecimalHex.
      set { if (value != TypByteFormatInputFilter.Decimal && value != TypByteFormatInputFilter.DecimalHex) value = TypByteFormatInputFilter.DecimalHex;
        inputFilter = value;
        // UpdateMenu resets inputMode to Decimal whenever the filter includes Decimal, so
        // InputMode must be set after InputFilter, InputMask and InputMaskEnable; the shown text
        // is not reformatted until the next update.
        UpdateMenu();
      }
    }
    /// <summary>
    /// der Eingabemaske
    /// </summary>
    public bool InputMask {
      get { return inputMask; }
      set {
        inputMask = value;
        UpdateMenu();
      }
    }
    /// <summary>
    /// zeigt welche Eintraege in Kontextmenu stehen sollen
    /// </summary>
    public bool InputMaskEnable {
      get { return inputMaskEnable; }
      set {
        inputMaskEnable = value;
        // Hiding the mask option also turns masking off, since the menu entry that could re-enable
        // it is no longer visible.
        if (!inputMaskEnable) inputMask = false;
        UpdateMenu();
      }
    }
    /// <summary>
    /// der Default
    /// </summary>
    public int DefaultWert {
      get { return defaultWert; }
      // Clamped only against the range in force at assignment; e.g. with MinWert 10 and MaxWert
      // 20, setting 5 stores 10, and a later range change does not reclamp it.
      set { defaultWert = value < minWert ? minWert : value > maxWert ? maxWert : value; }
    }
    /// <summary>
    /// der Minwert
    /// </summary>
    public int MinWert {
      get { return minWert; }
      set {
        minWert = value;
        // Keeps minWert <= maxWert by raising the maximum; e.g. a minimum of 100 with a maximum of
        // 50 makes the maximum 100.
        if (maxWert < minWert) maxWert = minWert;
        // Goes through the Wert setter so the current value is clamped and redrawn.
        if (wert < minWert) Wert = minWert;
      }
    }
    /// <summary>
    /// der Maxwert
    /// </summary>
    public int MaxWert {
      get { return maxWert; }
      set {
        maxWert = value;
        // Mirror of MinWert: lowering the maximum below the minimum drags the minimum down with
        // it.
        if (minWert > maxWert) minWert = maxWert;
        if (wert > maxWert) Wert = maxWert;
      }
    }
    /// <summary>
    /// der Wert
    /// </summary>
    public int Wert {
      get {
        // After Clear, the first read replaces the blank with DefaultWert and redraws it, so
        // reading Wert has a visible side effect.
        if (flagIsClear) {
          flagIsClear = false;
          wert = defaultWert;
          UpdateText();
        }
        return wert;
      }
      set {
        flagIsClear = false;
        // The nested conditional clamps to minWert..maxWert; e.g. with the default range 0..65535,
        // -5 stores 0 and 70000 stores 65535.
        wert = value < minWert ? minWert : value > maxWert ? maxWert : value;
        UpdateText();
      }
    }

    /// <summary>
    /// DTR1
    /// </summary>
    public byte Dtr1 {
      // Low byte of wert; e.g. 0x1234 gives 0x34.
      get { return (byte)(wert & 0xFF); }
      set { flagIsClear = false;
        wert += value;
        UpdateText();
      }
    }

    /// <summary>
    /// DTR2
    /// </summary>
    public byte Dtr2 {
      // High byte of wert; e.g. 0x1234 gives 0x12.
      get { return (byte)(wert >> 8); }
      set { flagIsClear = false;
        // Replaces wert with the byte moved into the high position, zeroing the low byte, and does
        // not pass through the MinWert/MaxWert clamp.
        wert = value << 8;
        UpdateText();
      }
    }

    /// <summary>
    /// der Setvalidint16
    /// </summary>
    public ValidUInt16 SetValidInt16 {
      set { flagIsClear = false;
        // Takes value.Wert directly, without the range clamp the Wert setter applies.
        wert = value.Wert;
        UpdateText();
      }
    }

    #endregion
    #region Events

    /// <summary>
    /// Private event wrapping the bd delegate; the public OnWertChange only forwards to it.
    /// </summary>
    private event WertIntChangeEventHandler m_OnWertChange {
      add { bd += value; }
      remove { bd -= value; }
    }

    /// <summary>
    /// Ereignis bei Wert veraenderung
    /// </summary>
    public event WertIntChangeEventHandler OnWertChange {
      add { this.m_OnWertChange += value; }
      remove { this.m_OnWertChange -= value; }
    }

    private event EnterEventHandler m_OnKeyEnter {
      add { be += value; }
      remove { be -= value; }
    }

    /// <summary>
    /// Enter gedrueckt
    /// </summary>
    public event EnterEventHandler OnKeyEnter {
      add { this.m_OnKeyEnter += value; }
      remove { this.m_OnKeyEnter -= value; }
    }

    #endregion
    #region Public Methodes

    /// <summary>
    /// setzt den String auf leer
    /// </summary>
    public void Clear() {
      // Only the display is blanked; wert keeps its old value until Wert is read, which
      // substitutes DefaultWert.
      flagIsClear = true;
      UpdateText();
    }

    #endregion
    #region Private Methodes
    
    // wird bei jedem Tastendruck im Eingabefeld aufgerufen
    private void text_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      // In read-only mode every key is rejected, so KeyPress swallows all typed characters.
      if (readOnly) {
        invalidKey = true;
      }
      else {
        keyHit = true;
        invalidKey = false;
        // Enter parses at once and then notifies OnKeyEnter listeners with the parsed value
        // already stored; the key then reaches the rejection at the end, so its KeyPress character
        // is suppressed.
        if (e.KeyCode == Keys.Return) {
          ParseText();
          if (be != null) be(this);
        }
        if (inputMask) {
          // M, A, S and K are let through so the word MASK can be typed; A also serves as a hex
          // digit below.
          if (e.KeyCode == Keys.M || e.KeyCode == Keys.A || e.KeyCode == Keys.S || e.KeyCode == Keys.K) return; // m=mask
        }
        // Digits from both the top row and the number pad, plus Backspace, are accepted in every
        // mode.
        if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || e.KeyCode == Keys.Back) return; // 0-9
        if (inputMode == TypByteFormatInputMode.Hex) {
          // X is let through so a 0x prefix can be typed; KeyCode ignores case, so lowercase a-f
          // pass as well.
          if ((e.KeyCode >= Keys.A && e.KeyCode <= Keys.F) || e.KeyCode == Keys.X) return; // 0x , A, B, C, D, E, F (a, b .. f)
        }
        invalidKey = true;
      }
    }

    // wird bei jedem Tastendruck im Eingabefeld aufgerufen
    private void text_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
      if (invalidKey) {
        e.Handled = true;
      }
    }

    // wird bei verlassen des Eingabefelds aufgerufen
    private void text_Leave(object sender, System.EventArgs e) {
      ParseText();
    }

    // wird bei Mausklick ins Eingabefeld aufgerufen
    private void text_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
      if (keyHit) {
        // Reparses only when keys were typed since the previous click, then resets the flag.
        ParseText();
        keyHit = false;
      }
    }

    private void ParseText() {
      // A read-only control keeps its value whatever the text holds.
      if (readOnly) return;
      string parseText = text.Text;
      int pos = 0;
      bool maskiert = false;
      if (inputMask) {
        // An m or M anywhere in the text selects the masked value 0xFF00, which skips both parsing
        // and clamping.
        if (parseText.IndexOf('m') >= 0 || parseText.IndexOf('M') >= 0) { // Maskiert
          wert = 0xFF00;
          maskiert = true;
        }
      }
      if (!maskiert) {
        bool ok = false;
        switch (inputMode) {
          case TypByteFormatInputMode.Decimal:
            try {
              // A failed or empty parse throws, is swallowed, and leaves ok false so DefaultWert
              // is used.
              wert = int.Parse(text.Text);
              ok = true;
            }
            catch { }
            break;
          case TypByteFormatInputMode.Hex:
            // Skips an optional 0x prefix in either case before accumulating hex digits.
            if (parseText.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) pos = 2;
            wert = 0x00;
            for (int i = pos; i < parseText.Length; i++) {
              // Each character shifts the accumulator by one hex digit; e.g. 0x1A gives 1, then
              // 0x10 + 10 = 26.
              wert <<= 4; // x*4 Bits
              if (parseText[i] >= '0' && parseText[i] <= '9') {
                wert += (int)parseText[i] - 0x30; // 0-9
                ok = true;
              }
              else if (parseText[i] >= 'a' && parseText[i] <= 'f') {
                wert += (int)parseText[i] - 0x61; // a-f
                wert += 10;
                ok = true;
              }
              else if (parseText[i] >= 'A' && parseText[i] <= 'F') {
                wert += (int)parseText[i] - 0x41; // A-F
                wert += 10;
                ok = true;
			}
            }
            break;
          default:
            ok = false;
            break;
        }
        // Text with no usable digit, such as an empty box or a lone 0x, falls back to DefaultWert,
        // which is not clamped again here.
        if (!ok) wert = defaultWert;
        else {
          // Parsed values are clamped to minWert..maxWert; e.g. 0x1FFFF with the default maximum
          // becomes 65535.
          wert = wert < minWert ? minWert : wert > maxWert ? maxWert : wert;
        }
      }
      flagIsClear = false;
      UpdateText();
      // Raised here even for a masked value, where DlgUpdate returns before raising it; for other
      // values DlgUpdate has already raised it once for the same wert.
      if (bd != null) bd(this, wert);
    }

    private void UpdateText() {
      // Called from a worker thread, Invoke runs DlgUpdate synchronously on the control's UI
      // thread, since the text box may only be changed there.
      if (text.InvokeRequired) {
        TypeDlgUpdate parameter = new TypeDlgUpdate(DlgUpdate);
        this.Invoke(parameter, null);
      }
      else {
        DlgUpdate();
      }
    }

    private delegate void TypeDlgUpdate();

    private void DlgUpdate() {
      // The cleared state takes precedence over the mask and number formats and raises no change
      // event.
      if (flagIsClear) {
        text.Text = "";
      }
      else {
        if (inputMask) {
          // The mask check returns before formatting, so masked values raise no OnWertChange and
          // leave the caret where it was.
          if (wert >= 0xFF00) { // Maskiert
            text.Text = "MASK";
            return;
          }
        }
        switch (inputMode) {
          default:
            text.Text = wert.ToString();
            break;
          case TypByteFormatInputMode.Hex:
            // Four-digit uppercase hex with a 0x prefix; e.g. 26 is shown as 0x001A.
            text.Text = "0x" + wert.ToString("X4");
            break;
        }
        // Raised on every redraw of a number, including property sets and menu switches, not only
        // after user input.
        if (bd != null) bd(this, wert);
        // Moves the caret past the last character so further typing appends.
        text.Select(text.Text.Length, 1);
      }
    }

    private void UpdateMenu() {
      menuItemMask.Visible = inputMaskEnable;
      toolStripSeperator.Visible = inputMaskEnable;
      menuItemMask.Checked = inputMask;
      bool IsSelect = false;
      // Decimal takes priority: if the filter includes it, Decimal becomes the checked, active
      // mode, and Hex is chosen only when the filter lacks Decimal.
      if ((inputFilter & TypByteFormatInputFilter.Decimal) != 0) {
        menuItemDecimal.Visible = true;
        IsSelect = true;
        menuItemDecimal.Checked = true;
        inputMode = TypByteFormatInputMode.Decimal;
      }
      else {
        menuItemDecimal.Visible = false;
      }
      if ((inputFilter & TypByteFormatInputFilter.Hex) != 0) {
        menuItemHex.Visible = true;
        if (!IsSelect) {
          IsSelect = true;
          menuItemHex.Checked = true;
          inputMode = TypByteFormatInputMode.Hex;
        }
      }
      else {
        menuItemHex.Visible = false;
      }
    }

    private void MenuItemDecimal_Click(object sender, EventArgs e) {
      // CheckOnClick toggles the item before Click runs; if that unchecked Decimal it is checked
      // again, otherwise Hex is unchecked, so Decimal always ends up selected.
      if (!menuItemDecimal.Checked) menuItemDecimal.Checked = true;
      else menuItemHex.Checked = false;
      inputMode = TypByteFormatInputMode.Decimal;
      DlgUpdate();
    }

    private void MenuItemHex_Click(object sender, EventArgs e) {
      // Checked here means the click just selected Hex; unchecking Hex instead returns to Decimal.
      if (menuItemHex.Checked) {
        menuItemDecimal.Checked = false;
        inputMode = TypByteFormatInputMode.Hex;
        DlgUpdate();
      }
      else {
        SetDefaultInputMode();
      }
    }

    private void MenuItemMask_Click(object sender, EventArgs e) {
      // The item's check state, already toggled by CheckOnClick, becomes the mask setting.
      inputMask = menuItemMask.Checked;
      DlgUpdate();
    }

    private void SetDefaultInputMode() {
      // Checking Decimal first makes MenuItemDecimal_Click take its branch that unchecks Hex.
      menuItemDecimal.Checked = true;
      MenuItemDecimal_Click(null, null);
    }

    #endregion

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // components owns the context menu strip, so disposing it also releases the menu.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.text = new System.Windows.Forms.TextBox();
      this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.menuItemDecimal = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemHex = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeperator = new System.Windows.Forms.ToolStripSeparator();
      this.menuItemMask = new System.Windows.Forms.ToolStripMenuItem();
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
      this.text.MouseDown += new System.Windows.Forms.MouseEventHandler(this.text_MouseDown);
      this.text.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_KeyDown);
      this.text.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_KeyPress);
      this.text.Leave += new System.EventHandler(this.text_Leave);
      // 
      // contextMenuStrip
      // 
      this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemDecimal,
            this.menuItemHex,
            this.toolStripSeperator,
            this.menuItemMask});
      this.contextMenuStrip.Name = "contextMenuStrip";
      this.contextMenuStrip.Size = new System.Drawing.Size(122, 76);
      // 
      // menuItemDecimal
      // 
      this.menuItemDecimal.CheckOnClick = true;
      this.menuItemDecimal.Name = "menuItemDecimal";
      this.menuItemDecimal.Size = new System.Drawing.Size(121, 22);
      this.menuItemDecimal.Text = "Decimal";
      this.menuItemDecimal.Click += new System.EventHandler(this.MenuItemDecimal_Click);
      // 
      // menuItemHex
      // 
      this.menuItemHex.CheckOnClick = true;
      this.menuItemHex.Name = "menuItemHex";
      this.menuItemHex.Size = new System.Drawing.Size(121, 22);
      this.menuItemHex.Text = "Hex";
      this.menuItemHex.Click += new System.EventHandler(this.MenuItemHex_Click);
      // 
      // toolStripSeperator
      // 
      this.toolStripSeperator.Name = "toolStripSeperator";
      this.toolStripSeperator.Size = new System.Drawing.Size(118, 6);
      // 
      // menuItemMask
      // 
      this.menuItemMask.CheckOnClick = true;
      this.menuItemMask.Name = "menuItemMask";
      this.menuItemMask.Size = new System.Drawing.Size(121, 22);
      this.menuItemMask.Text = "MASK";
      this.menuItemMask.Click += new System.EventHandler(this.MenuItemMask_Click);
      // 
      // IntControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.text);
      this.MaximumSize = new System.Drawing.Size(150, 20);
      this.MinimumSize = new System.Drawing.Size(20, 20);
      this.Name = "IntControl";
      this.Size = new System.Drawing.Size(76, 20);
      this.contextMenuStrip.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

  }
}
