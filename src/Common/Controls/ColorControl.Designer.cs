namespace Common.Controls
{
	partial class ColorControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox text_Mired;
		private System.Windows.Forms.TextBox text_T;
		private System.Windows.Forms.Label label9;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
            this.text_Mired = new System.Windows.Forms.TextBox();
            this.text_T = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // text_Mired
            // 
            this.text_Mired.Location = new System.Drawing.Point(60, 0);
            this.text_Mired.Name = "text_Mired";
            this.text_Mired.Size = new System.Drawing.Size(52, 20);
            this.text_Mired.TabIndex = 184;
            this.text_Mired.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.text_Mired.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_Mired_KeyDown);
            this.text_Mired.Leave += new System.EventHandler(this.text_Mired_Leave);
            this.text_Mired.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Text_Mired_KeyUp);
            this.text_Mired.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_Mired_KeyPress);
            // 
            // text_T
            // 
            this.text_T.Location = new System.Drawing.Point(0, 0);
            this.text_T.MaximumSize = new System.Drawing.Size(52, 20);
            this.text_T.MinimumSize = new System.Drawing.Size(52, 20);
            this.text_T.Name = "text_T";
            this.text_T.Size = new System.Drawing.Size(52, 20);
            this.text_T.TabIndex = 182;
            this.text_T.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.text_T.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_T_KeyDown);
            this.text_T.Leave += new System.EventHandler(this.text_T_Leave);
            this.text_T.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Text_T_KeyUp);
            this.text_T.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_T_KeyPress);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.label9.Location = new System.Drawing.Point(48, 4);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 185;
            // 
            // ColorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.text_Mired);
            this.Controls.Add(this.text_T);
            this.Controls.Add(this.label9);
            this.Name = "ColorControl";
            this.Size = new System.Drawing.Size(112, 20);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion
	}
}
