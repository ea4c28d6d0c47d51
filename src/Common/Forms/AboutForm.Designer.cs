namespace Common.Forms
{
    partial class AboutForm
    {
        private Common.Controls.AboutControl aboutControl;
        private System.Windows.Forms.Panel panel_Buttons;
        private System.Windows.Forms.Button button_Ok;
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
            this.aboutControl = new Common.Controls.AboutControl();
            this.panel_Buttons = new System.Windows.Forms.Panel();
            this.button_Ok = new System.Windows.Forms.Button();
            this.panel_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // aboutControl
            // 
            this.aboutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aboutControl.Location = new System.Drawing.Point(0, 0);
            this.aboutControl.Name = "aboutControl";
            this.aboutControl.Size = new System.Drawing.Size(698, 399);
            this.aboutControl.TabIndex = 0;
            // 
            // panel_Buttons
            // 
            this.panel_Buttons.Controls.Add(this.button_Ok);
            this.panel_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Buttons.Location = new System.Drawing.Point(0, 399);
            this.panel_Buttons.Name = "panel_Buttons";
            this.panel_Buttons.Size = new System.Drawing.Size(698, 46);
            this.panel_Buttons.TabIndex = 1;
            // 
            // button_Ok
            // 
            this.button_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_Ok.Location = new System.Drawing.Point(584, 8);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(102, 32);
            this.button_Ok.TabIndex = 0;
            this.button_Ok.Text = "IDS_OK";
            this.button_Ok.UseVisualStyleBackColor = true;
            // 
            // AboutForm
            // 
            this.AcceptButton = this.button_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.button_Ok;
            this.ClientSize = new System.Drawing.Size(698, 445);
            this.Controls.Add(this.aboutControl);
            this.Controls.Add(this.panel_Buttons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 350);
            this.Name = "AboutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.panel_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
