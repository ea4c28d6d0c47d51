/*
 * A WinForms text box for one ushort value that can be shown and typed in decimal or hex, or as
 * the word MASK. Setters keep wert within MinWert..MaxWert and call UpdateText, which redraws the
 * box on the UI thread. Typed text goes into the value only through ParseText, on Return or when
 * focus leaves. Keystrokes are filtered in two steps: KeyDown decides whether the key is allowed
 * and sets invalidKey, and KeyPress for the same keystroke drops the character when that flag is
 * set. The context menu switches the mode and the mask display through the same properties.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Common.Controls {
  /// <summary>
  /// UShortControl anzeige fuer Hex oder Dezimal zahlen (0..65535), the ushort twin of IntControl
  /// </summary>
  public class UShortControl : System.Windows.Forms.UserControl {
    #region Files

    private TextBox text;
    private ContextMenuStrip contextMenuStrip;
    private ToolStripMenuItem menuItemDecimal;
    private ToolStripMenuItem menuItemHex;
    private ToolStripSeparator toolStripSeperator;
    private ToolStripMenuItem menuItemMask;
    /// <summary>
    /// Shared between the two key handlers: KeyDown writes it and the following KeyPress of the
    /// same keystroke reads it.
    /// </summary>
    private bool invalidKey = false;
    private bool readOnly = false;
    private TypUShortFormatInputMode inputMode = TypUShortFormatInputMode.Decimal;
    private bool inputMask = true;
    private bool inputMaskEnable = true;
    private bool valid = false;
    private bool validEnable = false;
    /// <summary>
    /// Used by ParseText when the text cannot be read; it is clamped to the range only at the time
    /// it is set.
    /// </summary>
    private ushort defaultWert = 0;
    private ushort minWert = 0;
    private ushort maxWert = 65535;
    /// <summary>
    /// Copied into the text box only by DlgUpdate; nothing reads the text back except ParseText.
    /// </summary>
    private ushort wert = 0;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #endregion
    #region Initialization

    /// <summary>
    /// Konstruktor
    /// </summary>
    public UShortControl() {
      InitializeComponent();
    }

    #endregion
    #region Properties

    /// <summary>
    /// der Textbackcolor
    /// </summary>
    public Color TextBackColor {
      get { return text.BackColor; }
      set { text.BackColor = value; }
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
    public TypUShortFormatInputMode InputMode {
      get { return inputMode; }
      set {
        inputMode = value;
        // The two menu checks stay mutually exclusive, with Decimal checked whenever the mode is
        // not Hex.
        menuItemHex.Checked = (inputMode == TypUShortFormatInputMode.Hex);
        menuItemDecimal.Checked = !menuItemHex.Checked;
        UpdateText();
      }
    }

    /// <summary>
    /// der Eingabemaske: 0xFF00 and above show as MASK
    /// </summary>
    public bool InputMask {
      get { return inputMask; }
      set {
        inputMask = value;
        UpdateMenu();
      }
    }

    /// <summary>
    /// zeigt ob MASK im Kontextmenu steht
    /// </summary>
    public bool InputMaskEnable {
      get { return inputMaskEnable; }
      set {
        inputMaskEnable = value;
        // Turning the feature off also turns masking off, so no MASK display or 'm' parsing
        // remains while the menu entry is hidden.
        if (!inputMaskEnable) inputMask = false;
        UpdateMenu();
      }
    }

    /// <summary>
    /// With ValidEnable, a value that is not Valid shows as invalid.
    /// </summary>
    [Browsable(false)]
    public bool Valid {
      get { return valid; }
      set {
        valid = value;
        UpdateText();
      }
    }

    [Browsable(false)]
    public bool ValidEnable {
      get { return validEnable; }
      set {
        validEnable = value;
        UpdateText();
      }
    }

    /// <summary>
    /// der Default
    /// </summary>
    public ushort DefaultWert {
      get { return defaultWert; }
      // Clamped against the current bounds; for example, with MinWert 10 a default of 3 is stored
      // as 10.
      set { defaultWert = value < minWert ? minWert : value > maxWert ? maxWert : value; }
    }

    /// <summary>
    /// der Minwert
    /// </summary>
    public ushort MinWert {
      get { return minWert; }
      set {
        minWert = value;
        // Raising the minimum above the maximum moves the maximum with it. For example, with min
        // 0, max 100 and wert 50, setting MinWert to 200 gives max 200, and then Wert is set to
        // 200, which clamps and redraws.
        if (maxWert < minWert) maxWert = minWert;
        // Goes through the Wert setter so the value is re-clamped and the text is refreshed.
        if (wert < minWert) Wert = minWert;
      }
    }

    /// <summary>
    /// der Maxwert
    /// </summary>
    public ushort MaxWert {
      get { return maxWert; }
      set {
        maxWert = value;
        // This mirrors MinWert: a maximum below the minimum pulls the minimum down to it.
        if (minWert > maxWert) minWert = maxWert;
        if (wert > maxWert) Wert = maxWert;
      }
    }

    /// <summary>
    /// der Wert
    /// </summary>
    public ushort Wert {
      get { return wert; }
      set {
        // Out-of-range values are clamped, not rejected; for example, with max 1000, setting 5000
        // stores 1000.
        wert = value < minWert ? minWert : value > maxWert ? maxWert : value;
        UpdateText();
      }
    }

    /// <summary>
    /// high byte of the value; setting it clears the low byte (set High before Low)
    /// </summary>
    public byte High {
      get { return (byte)(wert >> 8); }
      set {
        wert = (ushort)(value << 8);
        UpdateText();
      }
    }

    /// <summary>
    /// low byte of the value
    /// </summary>
    public byte Low {
      get { return (byte)(wert & 0xFF); }
      set {
        wert = (ushort)((wert & 0xFF00) | value);
        UpdateText();
      }
    }

    /// <summary>
    /// DTR1 = low byte
    /// </summary>
    public byte Dtr1 {
      get { return Low; }
      set { Low = value; }
    }

    /// <summary>
    /// DTR2 = high byte
    /// </summary>
    public byte Dtr2 {
      get { return High; }
      set { High = value; }
    }

    #endregion
    #region Private Methodes

    // wird bei jedem Tastendruck im Eingabefeld aufgerufen
    private void text_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      if (readOnly) {
        invalidKey = true;
      }
      else {
        invalidKey = false;
        // Return commits the text but falls through, so the key itself is still checked by the
        // rules below.
        if (e.KeyCode == Keys.Return) {
          ParseText();
        }
        if (inputMask) {
          // These letters are let through so that "MASK" can be typed; ParseText only looks for an
          // 'm'.
          if (e.KeyCode == Keys.M || e.KeyCode == Keys.A || e.KeyCode == Keys.S || e.KeyCode == Keys.K) return; // m=mask
        }
        if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || e.KeyCode == Keys.Back) return; // 0-9
        if (inputMode == TypUShortFormatInputMode.Hex) {
          // X is allowed for the "0x" prefix. In Decimal mode these letters are blocked unless
          // masking already let them through.
          if ((e.KeyCode >= Keys.A && e.KeyCode <= Keys.F) || e.KeyCode == Keys.X) return; // 0x , A-F
        }
        invalidKey = true;
      }
    }

    private void text_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
      if (invalidKey) {
        // Suppressing KeyPress drops the character only; the key is still seen by other handlers.
        e.Handled = true;
      }
    }

    private void text_Leave(object sender, System.EventArgs e) {
      ParseText();
    }

    /// <summary>
    /// Reads the typed text (decimal, or hex with optional 0x) into the value within
    /// MinWert..MaxWert. Text with 'm' is the mask 0xFF00; unreadable text gives DefaultWert.
    /// </summary>
    private void ParseText() {
      // In read-only mode the shown text is left as it is and never turns into a value.
      if (readOnly) return;
      string parseText = text.Text.Trim();
      int value = 0;
      bool ok = false;

      // With masking on, any 'm' anywhere in the text, for example "mask" or "1m", stores 0xFF00
      // and skips the range clamp.
      if (inputMask && (parseText.IndexOf('m') >= 0 || parseText.IndexOf('M') >= 0)) {
        wert = 0xFF00;
      }
      else {
        if (inputMode == TypUShortFormatInputMode.Hex) {
          // TryParse with HexNumber does not accept a "0x" prefix, so it is removed first. For
          // example, "0x1A" becomes "1A" and is read as 26.
          if (parseText.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) parseText = parseText.Substring(2);
          ok = int.TryParse(parseText, System.Globalization.NumberStyles.HexNumber, null, out value);
        }
        else {
          ok = int.TryParse(parseText, out value);
        }
        // Empty or unreadable text falls back to the default, which still passes the clamp below.
        if (!ok) value = defaultWert;
        // The value is parsed as an int so that text above 65535 can be clamped instead of
        // failing. For example, "70000" with max 65535 stores 65535.
        wert = (ushort)(value < minWert ? minWert : value > maxWert ? maxWert : value);
      }
      UpdateText();
    }

    private void UpdateText() {
      if (text.InvokeRequired) {
        // Invoke runs DlgUpdate on the thread that owns the box and waits for it, so setters can
        // be called from worker threads.
        this.Invoke(new MethodInvoker(DlgUpdate));
      }
      else {
        DlgUpdate();
      }
    }

    private void DlgUpdate() {
      // The order decides which display wins: the invalid text comes first, then MASK for any
      // value from 0xFF00 up, then hex, then decimal.
      if (validEnable && !valid) {
        text.Text = Resource.GetString("IDS_Invalid");
      }
      else if (inputMask && wert >= 0xFF00) {
        text.Text = "MASK";
      }
      else if (inputMode == TypUShortFormatInputMode.Hex) {
        // X4 pads to four hex digits; for example, 26 is shown as "0x001A".
        text.Text = "0x" + wert.ToString("X4");
      }
      else {
        text.Text = wert.ToString();
      }
    }

    private void UpdateMenu() {
      menuItemMask.Visible = inputMaskEnable;
      toolStripSeperator.Visible = inputMaskEnable;
      menuItemMask.Checked = inputMask;
      UpdateText();
    }

    private void MenuItemDecimal_Click(object sender, EventArgs e) {
      InputMode = TypUShortFormatInputMode.Decimal;
    }

    private void MenuItemHex_Click(object sender, EventArgs e) {
      InputMode = TypUShortFormatInputMode.Hex;
    }

    private void MenuItemMask_Click(object sender, EventArgs e) {
      // CheckOnClick has already toggled Checked before Click runs, so the new state is read from
      // the menu item.
      inputMask = menuItemMask.Checked;
      UpdateText();
    }

    #endregion

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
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
      this.menuItemDecimal.Checked = true;
      this.menuItemDecimal.Name = "menuItemDecimal";
      this.menuItemDecimal.Size = new System.Drawing.Size(121, 22);
      this.menuItemDecimal.Text = "Decimal";
      this.menuItemDecimal.Click += new System.EventHandler(this.MenuItemDecimal_Click);
      // 
      // menuItemHex
      // 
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
      // UShortControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.text);
      this.MaximumSize = new System.Drawing.Size(150, 20);
      this.MinimumSize = new System.Drawing.Size(20, 20);
      this.Name = "UShortControl";
      this.Size = new System.Drawing.Size(76, 20);
      this.contextMenuStrip.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

  }
}
