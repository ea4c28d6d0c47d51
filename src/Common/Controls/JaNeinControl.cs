/*
 * Shows a yes/no answer in a label using resource strings, with extra displays for an empty state,
 * an invalid answer, a multiple-ports warning and, when ValidEnable is set, an unknown ?? state.
 * Four flags decide the text, checked in DlgUpdate in the order multiport, invalid, clear, value,
 * and each public entry point resets the others. SetReplay treats the cleared state as meaning no
 * reply has arrived yet, so Clear must be called before a round of replies, and any later reply
 * switches to the ports warning. Updates reach the label on the UI thread through UpdateText.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Common.Controls {
  /// <summary>
  /// JaNeinControl anzeige fuer Ja und Nein
  /// </summary>
  public class JaNeinControl : System.Windows.Forms.UserControl {
    #region Files

    private bool valid = false;
    private bool wert = false;
    private bool validEnable = false;
    /// <summary>
    /// Marks that Clear ran and no reply has been taken yet; SetReplay uses it to tell a first
    /// reply from a later one.
    /// </summary>
    private bool flagIsClear = false;
    private bool flagIsInvalid = false;
    private bool flagIsMultiPort = false;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label text;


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
    /// der Wert
    /// </summary>
    public bool Wert {
      get {
        // Reading Wert after Clear turns the blank into No and also ends the waiting state that
        // SetReplay relies on, so it should not be read between Clear and the replies.
        if (flagIsClear) {
          flagIsClear = false;
          wert = false;
          UpdateText();
        }
        return wert;
      }
      set { flagIsClear = false;
        flagIsInvalid = false;
        flagIsMultiPort = false;
        wert = value;
        UpdateText();
      }
    }

    /// <summary>
    /// zeigt an ob die Gueltigkeit angezeigt werden soll
    /// </summary>
    public bool ValidEnable {
      get { return validEnable; }
      set { validEnable = value;
        UpdateText();
      }
    }

    /// <summary>
    /// der Valid
    /// </summary>
    public bool Valid {
      get { return valid; }
      set { valid = value;
        UpdateText();
      }
    }

    /// <summary>
    /// der Setvalidbyte
    /// </summary>
    public ValidByte SetValidByte {
      set {
        valid = value.Valid;
        // Only exactly 0xFF counts as yes; any other byte, such as 0x01, shows no.
        if (value.Wert != 0xFF) { Wert = false; }
        else { Wert = true; }
      }
    }

    /// <summary>
    /// der Setvalidbool
    /// </summary>
    public ValidBool SetValidBool {
      set {
        valid = value.Valid;
        Wert = value.Wert;
      }
    }

    #endregion
    #region Initialization

    /// <summary>
    /// Konstruktor
    /// </summary>
    public JaNeinControl() {
      InitializeComponent();
    }

    #endregion
    #region Methodes

    /// <summary>
    /// setzt den String auf leer
    /// </summary>
    public void Clear() {
      flagIsClear = true;
      flagIsInvalid = false;
      flagIsMultiPort = false;
      UpdateText();
    }

    /// <summary>
    /// zeigt ungueltige antwort an
    /// </summary>
    public void Invalid() {
      flagIsClear = false;
      flagIsInvalid = true;
      flagIsMultiPort = false;
      wert = false;
      UpdateText();
    }

    /// <summary>
    /// zeigt multiport an
    /// </summary>
    public void MultiPort() {
      flagIsClear = false;
      flagIsInvalid = false;
      flagIsMultiPort = true;
      wert = false;
      UpdateText();
    }

    /// <summary>
    /// der Setreplay
    /// </summary>
    /// <param name="type">Antwort Typ</param> 
    /// <param name="value">Wert</param> 
    public void SetReplay(TypeReply type, byte value) {
      switch (type) {
        case TypeReply.Value:
          // A value reply while still cleared is the first answer: 0xFF means yes, anything else
          // is shown as invalid; a reply arriving after that means more than one answered, so the
          // ports message is shown.
          if (flagIsClear) {
            if (value == 0xFF) { Wert = true; }
            else { Invalid(); }
          }
          else { MultiPort(); }
          break;
        // An invalid reply is shown as invalid only if it is the first; after an earlier reply it
        // also counts as a second answer.
        case TypeReply.Invalid:
          if (flagIsClear) {
            Invalid();
          }
          else { MultiPort(); }
          break;
        // A timeout shows No whatever state came before, and it ends the cleared state as well.
        case TypeReply.Timeout:
          Wert = false;
          break;
      }
    }
    
    private void UpdateText() {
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
      if (flagIsMultiPort) {
        text.Text = Resource.GetString("IDS_Ports") + "!";
      }
      else if (flagIsInvalid) {
        text.Text = Resource.GetString("IDS_Maybe");
      }
      else if (flagIsClear) {
        text.Text = "";
      }
      else {
        // Without validity display the value is always shown; with it, an invalid value is shown
        // as ??.
        if (!validEnable || (validEnable && valid)) {
          if (wert) text.Text = Resource.GetString("IDS_Yes");
          else text.Text = Resource.GetString("IDS_No");
        }
        else {
          text.Text = "??";
        }
        // The foreground color is set only while ValidEnable is on, so turning it off leaves the
        // last green or red in place.
        if (validEnable) {
          if (valid) text.ForeColor = Color.Green;
          else text.ForeColor = Color.Red;
        }
      }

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
      this.text = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // text
      // 
      this.text.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.text.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.text.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.text.Location = new System.Drawing.Point(0, 0);
      this.text.Name = "text";
      this.text.Size = new System.Drawing.Size(40, 21);
      this.text.TabIndex = 93;
      this.text.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // JaNeinControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.text);
      this.MaximumSize = new System.Drawing.Size(140, 21);
      this.MinimumSize = new System.Drawing.Size(20, 21);
      this.Name = "JaNeinControl";
      this.Size = new System.Drawing.Size(40, 21);
      this.ResumeLayout(false);

    }
    #endregion

  }
}
