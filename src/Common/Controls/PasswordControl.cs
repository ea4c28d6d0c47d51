/*
 * A user control that pairs a caption label with a text box masked by '*', laid out by
 * InitializeComponent; Password and Title hand out the inner TextBox and Label themselves, so
 * callers read the text or change the caption directly.
 */
namespace Common.Controls
{
  using System.Windows.Forms;
  using System.Drawing;

  public class PasswordControl : UserControl
  {
    #region <<<<< Variables >>>>>
    private System.Windows.Forms.TextBox textBox_Password;
    private System.Windows.Forms.Label label_Password;
    private System.ComponentModel.IContainer components = null;
    #endregion

    #region <<<<< --------- >>>>>
    public PasswordControl()
    {
      // Double-buffered user painting is turned on before the child controls are created.
      this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

      InitializeComponent();
    }
    #endregion

    #region <<<<< Properties >>>>>
    public TextBox Password
    {
      get
      {
        return this.textBox_Password;
      }
    }
    public Label Title
    {
      get
      {
        return this.label_Password;
      }
    }
    #endregion

    #region <<<<< DesignerGenerated >>>>>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
      this.textBox_Password = new System.Windows.Forms.TextBox();
      this.label_Password = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // textBox_Password
      // 
      this.textBox_Password.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
      this.textBox_Password.Location = new System.Drawing.Point(163, 2);
      this.textBox_Password.Name = "textBox_Password";
      this.textBox_Password.PasswordChar = '*';
      this.textBox_Password.Size = new System.Drawing.Size(231, 20);
      this.textBox_Password.TabIndex = 25;
      // 
      // label_Password
      // 
      this.label_Password.AutoSize = true;
      this.label_Password.Location = new System.Drawing.Point(10, 5);
      this.label_Password.Name = "label_Password";
      this.label_Password.Size = new System.Drawing.Size(53, 13);
      this.label_Password.TabIndex = 26;
      this.label_Password.Text = "Password";
      // 
      // PasswordControl
      // 
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.BackColor = Color.Transparent;
      this.Controls.Add(this.textBox_Password);
      this.Controls.Add(this.label_Password);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "PasswordControl";
      this.Padding = new Padding(10);
      this.Size = new System.Drawing.Size(407, 26);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
