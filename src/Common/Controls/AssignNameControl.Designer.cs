namespace Common.Controls
{
	partial class AssignNameControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox textBox_Name;
		private System.Windows.Forms.ComboBox comboBox_Name;
		private System.Windows.Forms.RadioButton radioButton_NameExisting;
		private System.Windows.Forms.RadioButton radioButton_NameNew;
		private System.Windows.Forms.GroupBox groupBox_AssignName;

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
            this.textBox_Name = new System.Windows.Forms.TextBox();
            this.comboBox_Name = new System.Windows.Forms.ComboBox();
            this.radioButton_NameExisting = new System.Windows.Forms.RadioButton();
            this.radioButton_NameNew = new System.Windows.Forms.RadioButton();
            this.groupBox_AssignName = new System.Windows.Forms.GroupBox();
            this.groupBox_AssignName.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox_Name
            // 
            this.textBox_Name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Name.Location = new System.Drawing.Point(231, 11);
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.Size = new System.Drawing.Size(371, 20);
            this.textBox_Name.TabIndex = 7;
            // 
            // comboBox_Name
            // 
            this.comboBox_Name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_Name.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Name.FormattingEnabled = true;
            this.comboBox_Name.Location = new System.Drawing.Point(232, 35);
            this.comboBox_Name.Name = "comboBox_Name";
            this.comboBox_Name.Size = new System.Drawing.Size(371, 21);
            this.comboBox_Name.TabIndex = 9;
            // 
            // radioButton_NameExisting
            // 
            this.radioButton_NameExisting.AutoSize = true;
            this.radioButton_NameExisting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_NameExisting.Location = new System.Drawing.Point(14, 37);
            this.radioButton_NameExisting.Name = "radioButton_NameExisting";
            this.radioButton_NameExisting.Size = new System.Drawing.Size(128, 17);
            this.radioButton_NameExisting.TabIndex = 8;
            this.radioButton_NameExisting.TabStop = true;
            this.radioButton_NameExisting.Text = "Use existing name";
            this.radioButton_NameExisting.UseVisualStyleBackColor = true;
            this.radioButton_NameExisting.Click += new System.EventHandler(this.radioButton_NameExisting_Click);
            // 
            // radioButton_NameNew
            // 
            this.radioButton_NameNew.AutoSize = true;
            this.radioButton_NameNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_NameNew.Location = new System.Drawing.Point(14, 13);
            this.radioButton_NameNew.Name = "radioButton_NameNew";
            this.radioButton_NameNew.Size = new System.Drawing.Size(116, 17);
            this.radioButton_NameNew.TabIndex = 6;
            this.radioButton_NameNew.TabStop = true;
            this.radioButton_NameNew.Text = "Enter new name";
            this.radioButton_NameNew.UseVisualStyleBackColor = true;
            this.radioButton_NameNew.Click += new System.EventHandler(this.radioButton_NameNew_Click);
            // 
            // groupBox_AssignName
            // 
            this.groupBox_AssignName.AutoSize = true;
            this.groupBox_AssignName.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox_AssignName.BackColor = System.Drawing.Color.Transparent;
            this.groupBox_AssignName.Controls.Add(this.radioButton_NameNew);
            this.groupBox_AssignName.Controls.Add(this.radioButton_NameExisting);
            this.groupBox_AssignName.Controls.Add(this.comboBox_Name);
            this.groupBox_AssignName.Controls.Add(this.textBox_Name);
            this.groupBox_AssignName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_AssignName.Location = new System.Drawing.Point(0, 0);
            this.groupBox_AssignName.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_AssignName.MinimumSize = new System.Drawing.Size(600, 0);
            this.groupBox_AssignName.Name = "groupBox_AssignName";
            this.groupBox_AssignName.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox_AssignName.Size = new System.Drawing.Size(622, 61);
            this.groupBox_AssignName.TabIndex = 10;
            this.groupBox_AssignName.TabStop = false;
            this.groupBox_AssignName.Text = "Type";
            // 
            // AssignNameControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.groupBox_AssignName);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AssignNameControl";
            this.Size = new System.Drawing.Size(622, 61);
            this.groupBox_AssignName.ResumeLayout(false);
            this.groupBox_AssignName.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion
	}
}
