namespace Common.Forms
{
    partial class PasswordForm
    {
        private Common.Controls.PasswordControl passwordControl_Current;
        private Common.Controls.PasswordControl passwordControl_New;
        private Common.Controls.PasswordControl passwordControl_Repeat;
        private System.Windows.Forms.Label label_Error;
        private System.Windows.Forms.Button button_Ok;
        private System.Windows.Forms.Button button_Cancel;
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
            this.passwordControl_Current = new Common.Controls.PasswordControl();
            this.passwordControl_New = new Common.Controls.PasswordControl();
            this.passwordControl_Repeat = new Common.Controls.PasswordControl();
            this.label_Error = new System.Windows.Forms.Label();
            this.button_Ok = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // passwordControl_Current
            // 
            this.passwordControl_Current.Dock = System.Windows.Forms.DockStyle.Top;
            this.passwordControl_Current.Location = new System.Drawing.Point(5, 10);
            this.passwordControl_Current.Name = "passwordControl_Current";
            this.passwordControl_Current.Size = new System.Drawing.Size(407, 30);
            this.passwordControl_Current.TabIndex = 0;
            // 
            // passwordControl_New
            // 
            this.passwordControl_New.Dock = System.Windows.Forms.DockStyle.Top;
            this.passwordControl_New.Location = new System.Drawing.Point(5, 40);
            this.passwordControl_New.Name = "passwordControl_New";
            this.passwordControl_New.Size = new System.Drawing.Size(407, 30);
            this.passwordControl_New.TabIndex = 1;
            // 
            // passwordControl_Repeat
            // 
            this.passwordControl_Repeat.Dock = System.Windows.Forms.DockStyle.Top;
            this.passwordControl_Repeat.Location = new System.Drawing.Point(5, 70);
            this.passwordControl_Repeat.Name = "passwordControl_Repeat";
            this.passwordControl_Repeat.Size = new System.Drawing.Size(407, 30);
            this.passwordControl_Repeat.TabIndex = 2;
            // 
            // label_Error
            // 
            this.label_Error.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Error.ForeColor = System.Drawing.Color.Red;
            this.label_Error.Location = new System.Drawing.Point(5, 100);
            this.label_Error.Name = "label_Error";
            this.label_Error.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.label_Error.Size = new System.Drawing.Size(407, 22);
            this.label_Error.TabIndex = 3;
            this.label_Error.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_Ok
            // 
            this.button_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Ok.Location = new System.Drawing.Point(15, 131);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(102, 32);
            this.button_Ok.TabIndex = 4;
            this.button_Ok.Text = "IDS_OK";
            this.button_Ok.UseVisualStyleBackColor = true;
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(305, 131);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(102, 32);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "IDS_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // PasswordForm
            // 
            this.AcceptButton = this.button_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(417, 175);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.label_Error);
            this.Controls.Add(this.passwordControl_Repeat);
            this.Controls.Add(this.passwordControl_New);
            this.Controls.Add(this.passwordControl_Current);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasswordForm";
            this.Padding = new System.Windows.Forms.Padding(5, 10, 5, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Password";
            this.Load += new System.EventHandler(this.PasswordForm_Load);
            this.Shown += new System.EventHandler(this.PasswordForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
