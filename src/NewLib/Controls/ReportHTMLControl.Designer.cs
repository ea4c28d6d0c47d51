namespace NewLib.Controls
{
  partial class ReportHTMLControl
  {
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.WebBrowser webBrowser1;
    private System.ComponentModel.IContainer components = null;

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
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.webBrowser1 = new System.Windows.Forms.WebBrowser();
      this.toolStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip1
      // 
      this.toolStrip1.Location = new System.Drawing.Point(0, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.Size = new System.Drawing.Size(515, 25);
      this.toolStrip1.TabIndex = 0;
      this.toolStrip1.Text = "toolStrip1";
      // 
      // webBrowser1
      // 
      this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.webBrowser1.Location = new System.Drawing.Point(0, 25);
      this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
      this.webBrowser1.Name = "webBrowser1";
      this.webBrowser1.Size = new System.Drawing.Size(515, 364);
      this.webBrowser1.TabIndex = 1;
      // 
      // ReportHTMLControl
      // 
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.webBrowser1);
      this.Controls.Add(this.toolStrip1);
      this.Name = "ReportHTMLControl";
      this.Size = new System.Drawing.Size(515, 389);
      this.Load += new System.EventHandler(this.ReportHTMLControl_Load);
      this.toolStrip1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
