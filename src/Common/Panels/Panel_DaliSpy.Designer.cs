using Common.Controls;
namespace Common.Panels
{
    partial class Panel_DaliSpy
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Vom Komponenten-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            DataItemDiscriptorList dataItemDiscriptorList1 = new DataItemDiscriptorList();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Panel_DaliSpy));
            this.baseListControl_DataItem = new Common.Controls.BaseListControl();
            this.groupBox_Channel = new System.Windows.Forms.GroupBox();
            this.checkBox_D = new System.Windows.Forms.CheckBox();
            this.checkBox_C = new System.Windows.Forms.CheckBox();
            this.checkBox_B = new System.Windows.Forms.CheckBox();
            this.checkBox_A = new System.Windows.Forms.CheckBox();
            this.label_Channel = new System.Windows.Forms.Label();
            this.btn_SpyOnlySignal = new System.Windows.Forms.Button();
            this.btn_SpyOff = new System.Windows.Forms.Button();
            this.btn_SpyOn = new System.Windows.Forms.Button();
            this.btn_ResetTime = new System.Windows.Forms.Button();
            this.labelControl_LogFile = new LabelControl();
            this.checkBox_RecordEnabled = new System.Windows.Forms.CheckBox();
            this.btn_ResetCommunikation = new System.Windows.Forms.Button();
            this.btn_OpenDataItemDiscriptorListDialog = new System.Windows.Forms.Button();
            this.groupBox_Channel.SuspendLayout();
            this.SuspendLayout();
            // 
            // baseListControl_DataItem
            // 
            this.baseListControl_DataItem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.baseListControl_DataItem.BackColor = System.Drawing.Color.Transparent;
            this.baseListControl_DataItem.BlockGoAutoToTheFirstLine = false;
            this.baseListControl_DataItem.DataItemList = dataItemDiscriptorList1;
            this.baseListControl_DataItem.DiagnosticName = "Spy";
            this.baseListControl_DataItem.DragEnabled = false;
            this.baseListControl_DataItem.Element = null;
            this.baseListControl_DataItem.IndexVisible = false;
            this.baseListControl_DataItem.Location = new System.Drawing.Point(0, 40);
            this.baseListControl_DataItem.MenuVisible = true;
            this.baseListControl_DataItem.MinimalUpdateTime = System.TimeSpan.Parse("00:00:00");
            this.baseListControl_DataItem.Name = "baseListControl_DataItem";
            this.baseListControl_DataItem.SelectElement = null;
            this.baseListControl_DataItem.Size = new System.Drawing.Size(1148, 187);
            this.baseListControl_DataItem.TabIndex = 9;
            // 
            // groupBox_Channel
            // 
            this.groupBox_Channel.Controls.Add(this.checkBox_D);
            this.groupBox_Channel.Controls.Add(this.checkBox_C);
            this.groupBox_Channel.Controls.Add(this.checkBox_B);
            this.groupBox_Channel.Controls.Add(this.checkBox_A);
            this.groupBox_Channel.Controls.Add(this.label_Channel);
            this.groupBox_Channel.Location = new System.Drawing.Point(272, 0);
            this.groupBox_Channel.Name = "groupBox_Channel";
            this.groupBox_Channel.Size = new System.Drawing.Size(244, 36);
            this.groupBox_Channel.TabIndex = 10;
            this.groupBox_Channel.TabStop = false;
            // 
            // checkBox_D
            // 
            this.checkBox_D.AutoSize = true;
            this.checkBox_D.Checked = true;
            this.checkBox_D.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_D.Location = new System.Drawing.Point(196, 16);
            this.checkBox_D.Name = "checkBox_D";
            this.checkBox_D.Size = new System.Drawing.Size(34, 17);
            this.checkBox_D.TabIndex = 8;
            this.checkBox_D.Text = "D";
            this.checkBox_D.UseVisualStyleBackColor = true;
            this.checkBox_D.Click += new System.EventHandler(this.checkBox_Click);
            // 
            // checkBox_C
            // 
            this.checkBox_C.AutoSize = true;
            this.checkBox_C.Checked = true;
            this.checkBox_C.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_C.Location = new System.Drawing.Point(152, 16);
            this.checkBox_C.Name = "checkBox_C";
            this.checkBox_C.Size = new System.Drawing.Size(33, 17);
            this.checkBox_C.TabIndex = 7;
            this.checkBox_C.Text = "C";
            this.checkBox_C.UseVisualStyleBackColor = true;
            this.checkBox_C.Click += new System.EventHandler(this.checkBox_Click);
            // 
            // checkBox_B
            // 
            this.checkBox_B.AutoSize = true;
            this.checkBox_B.Checked = true;
            this.checkBox_B.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_B.Location = new System.Drawing.Point(108, 16);
            this.checkBox_B.Name = "checkBox_B";
            this.checkBox_B.Size = new System.Drawing.Size(33, 17);
            this.checkBox_B.TabIndex = 6;
            this.checkBox_B.Text = "B";
            this.checkBox_B.UseVisualStyleBackColor = true;
            this.checkBox_B.Click += new System.EventHandler(this.checkBox_Click);
            // 
            // checkBox_A
            // 
            this.checkBox_A.AutoSize = true;
            this.checkBox_A.Checked = true;
            this.checkBox_A.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_A.Location = new System.Drawing.Point(64, 16);
            this.checkBox_A.Name = "checkBox_A";
            this.checkBox_A.Size = new System.Drawing.Size(33, 17);
            this.checkBox_A.TabIndex = 5;
            this.checkBox_A.Text = "A";
            this.checkBox_A.UseVisualStyleBackColor = true;
            this.checkBox_A.Click += new System.EventHandler(this.checkBox_Click);
            // 
            // label_Channel
            // 
            this.label_Channel.AutoSize = true;
            this.label_Channel.Location = new System.Drawing.Point(8, 16);
            this.label_Channel.Name = "label_Channel";
            this.label_Channel.Size = new System.Drawing.Size(49, 13);
            this.label_Channel.TabIndex = 4;
            this.label_Channel.Text = "Channel:";
            // 
            // btn_SpyOnlySignal
            // 
            this.btn_SpyOnlySignal.Location = new System.Drawing.Point(88, 8);
            this.btn_SpyOnlySignal.Name = "btn_SpyOnlySignal";
            this.btn_SpyOnlySignal.Size = new System.Drawing.Size(75, 23);
            this.btn_SpyOnlySignal.TabIndex = 64;
            this.btn_SpyOnlySignal.Text = "Spy Signal";
            this.btn_SpyOnlySignal.UseVisualStyleBackColor = true;
            this.btn_SpyOnlySignal.Click += new System.EventHandler(this.btn_SpyOnlySignal_Click);
            // 
            // btn_SpyOff
            // 
            this.btn_SpyOff.Location = new System.Drawing.Point(168, 8);
            this.btn_SpyOff.Name = "btn_SpyOff";
            this.btn_SpyOff.Size = new System.Drawing.Size(75, 23);
            this.btn_SpyOff.TabIndex = 63;
            this.btn_SpyOff.Text = "Spy Off";
            this.btn_SpyOff.UseVisualStyleBackColor = true;
            this.btn_SpyOff.Click += new System.EventHandler(this.btn_SpyOff_Click);
            // 
            // btn_SpyOn
            // 
            this.btn_SpyOn.Location = new System.Drawing.Point(8, 8);
            this.btn_SpyOn.Name = "btn_SpyOn";
            this.btn_SpyOn.Size = new System.Drawing.Size(75, 23);
            this.btn_SpyOn.TabIndex = 62;
            this.btn_SpyOn.Text = "Spy On";
            this.btn_SpyOn.UseVisualStyleBackColor = true;
            this.btn_SpyOn.Click += new System.EventHandler(this.btn_SpyOn_Click);
            // 
            // btn_ResetTime
            // 
            this.btn_ResetTime.Location = new System.Drawing.Point(536, 8);
            this.btn_ResetTime.Name = "btn_ResetTime";
            this.btn_ResetTime.Size = new System.Drawing.Size(75, 23);
            this.btn_ResetTime.TabIndex = 65;
            this.btn_ResetTime.Text = "Reset";
            this.btn_ResetTime.UseVisualStyleBackColor = true;
            this.btn_ResetTime.Click += new System.EventHandler(this.btn_ResetTime_Click);
            // 
            // labelControl_LogFile
            // 
            this.labelControl_LogFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.labelControl_LogFile.Location = new System.Drawing.Point(536, 8);
            this.labelControl_LogFile.Name = "labelControl_LogFile";
            this.labelControl_LogFile.SaveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.labelControl_LogFile.Size = new System.Drawing.Size(511, 23);
            this.labelControl_LogFile.TabIndex = 66;
            this.labelControl_LogFile.Text = "DALI Log-File: Off";
            this.labelControl_LogFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelControl_LogFile.Click += new System.EventHandler(this.labelControl_LogFile_Click);
            // 
            // checkBox_RecordEnabled
            // 
            this.checkBox_RecordEnabled.AutoSize = true;
            this.checkBox_RecordEnabled.Location = new System.Drawing.Point(944, 12);
            this.checkBox_RecordEnabled.Name = "checkBox_RecordEnabled";
            this.checkBox_RecordEnabled.Size = new System.Drawing.Size(103, 17);
            this.checkBox_RecordEnabled.TabIndex = 67;
            this.checkBox_RecordEnabled.Text = "Record Enabled";
            this.checkBox_RecordEnabled.UseVisualStyleBackColor = true;
            this.checkBox_RecordEnabled.Click += new System.EventHandler(this.checkBox_RecordEnabled_Click);
            // 
            // btn_ResetCommunikation
            // 
            this.btn_ResetCommunikation.Location = new System.Drawing.Point(616, 8);
            this.btn_ResetCommunikation.Name = "btn_ResetCommunikation";
            this.btn_ResetCommunikation.Size = new System.Drawing.Size(75, 23);
            this.btn_ResetCommunikation.TabIndex = 68;
            this.btn_ResetCommunikation.Text = "!!!!";
            this.btn_ResetCommunikation.UseVisualStyleBackColor = true;
            this.btn_ResetCommunikation.Click += new System.EventHandler(this.btn_ResetCommunikation_Click);
            // 
            // btn_OpenDataItemDiscriptorListDialog
            // 
            this.btn_OpenDataItemDiscriptorListDialog.Location = new System.Drawing.Point(1064, 8);
            this.btn_OpenDataItemDiscriptorListDialog.Name = "btn_OpenDataItemDiscriptorListDialog";
            this.btn_OpenDataItemDiscriptorListDialog.Size = new System.Drawing.Size(75, 23);
            this.btn_OpenDataItemDiscriptorListDialog.TabIndex = 69;
            this.btn_OpenDataItemDiscriptorListDialog.Text = "Spalten";
            this.btn_OpenDataItemDiscriptorListDialog.UseVisualStyleBackColor = true;
            this.btn_OpenDataItemDiscriptorListDialog.Click += new System.EventHandler(this.btn_OpenDataItemDiscriptorListDialog_Click);
            // 
            // Panel_DaliSpy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1149, 229);
            this.Controls.Add(this.btn_OpenDataItemDiscriptorListDialog);
            this.Controls.Add(this.btn_ResetCommunikation);
            this.Controls.Add(this.checkBox_RecordEnabled);
            this.Controls.Add(this.labelControl_LogFile);
            this.Controls.Add(this.btn_ResetTime);
            this.Controls.Add(this.btn_SpyOnlySignal);
            this.Controls.Add(this.btn_SpyOff);
            this.Controls.Add(this.btn_SpyOn);
            this.Controls.Add(this.groupBox_Channel);
            this.Controls.Add(this.baseListControl_DataItem);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Panel_DaliSpy";
            this.TabText = "DALI - Spy";
            this.Text = "DALI-Spy";
            this.Load += new System.EventHandler(this.Panel_DaliSpy_Load);
            this.groupBox_Channel.ResumeLayout(false);
            this.groupBox_Channel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// DlgBaseList.
        /// </summary>
        private Common.Controls.BaseListControl baseListControl_DataItem;
        private System.Windows.Forms.GroupBox groupBox_Channel;
        private System.Windows.Forms.Label label_Channel;
        private System.Windows.Forms.CheckBox checkBox_A;
        private System.Windows.Forms.CheckBox checkBox_D;
        private System.Windows.Forms.CheckBox checkBox_C;
        private System.Windows.Forms.CheckBox checkBox_B;
        private System.Windows.Forms.Button btn_SpyOnlySignal;
        private System.Windows.Forms.Button btn_SpyOff;
        private System.Windows.Forms.Button btn_SpyOn;
        private System.Windows.Forms.Button btn_ResetTime;
        private LabelControl labelControl_LogFile;
        private System.Windows.Forms.CheckBox checkBox_RecordEnabled;
        private System.Windows.Forms.Button btn_ResetCommunikation;
        private System.Windows.Forms.Button btn_OpenDataItemDiscriptorListDialog;
    }
}
