namespace Common.Forms
{
    partial class frmDateTime
    {
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DateTimePicker dateTimePicker_Date;
        private System.Windows.Forms.DateTimePicker dateTimePicker_Time;
        private System.Windows.Forms.CheckBox checkBox_DaylightSaving;
        private System.Windows.Forms.RadioButton radioButton_PcTime;
        private System.Windows.Forms.RadioButton radioButton_ManualAdjust;
        private System.Windows.Forms.DateTimePicker dateTimePicker_DateTimePc;
        private System.Windows.Forms.Timer timer_TimeControls;
        private System.Windows.Forms.Label label_DateTimePc;
        private System.Windows.Forms.Label label_Date;
        private System.Windows.Forms.Label label_Time;
        private System.Windows.Forms.Label label_DateTimeController;
        private System.Windows.Forms.DateTimePicker dateTimePicker_DateTimeController;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_Exit;
        private System.Windows.Forms.Button button_TimeSet;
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDateTime));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.dateTimePicker_Date = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_Time = new System.Windows.Forms.DateTimePicker();
            this.checkBox_DaylightSaving = new System.Windows.Forms.CheckBox();
            this.radioButton_PcTime = new System.Windows.Forms.RadioButton();
            this.radioButton_ManualAdjust = new System.Windows.Forms.RadioButton();
            this.dateTimePicker_DateTimePc = new System.Windows.Forms.DateTimePicker();
            this.timer_TimeControls = new System.Windows.Forms.Timer(this.components);
            this.label_DateTimePc = new System.Windows.Forms.Label();
            this.label_Date = new System.Windows.Forms.Label();
            this.label_Time = new System.Windows.Forms.Label();
            this.label_DateTimeController = new System.Windows.Forms.Label();
            this.dateTimePicker_DateTimeController = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.button_Exit = new System.Windows.Forms.Button();
            this.button_TimeSet = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dateTimePicker_Date
            // 
            this.dateTimePicker_Date.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePicker_Date.CustomFormat = "dddd dd  MMMM yyyy";
            this.dateTimePicker_Date.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_Date.Location = new System.Drawing.Point(125, 191);
            this.dateTimePicker_Date.Name = "dateTimePicker_Date";
            this.dateTimePicker_Date.ShowUpDown = true;
            this.dateTimePicker_Date.Size = new System.Drawing.Size(304, 20);
            this.dateTimePicker_Date.TabIndex = 12;
            // 
            // dateTimePicker_Time
            // 
            this.dateTimePicker_Time.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePicker_Time.CustomFormat = "HH:mm";
            this.dateTimePicker_Time.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_Time.Location = new System.Drawing.Point(127, 217);
            this.dateTimePicker_Time.Name = "dateTimePicker_Time";
            this.dateTimePicker_Time.ShowUpDown = true;
            this.dateTimePicker_Time.Size = new System.Drawing.Size(302, 20);
            this.dateTimePicker_Time.TabIndex = 12;
            // 
            // checkBox_DaylightSaving
            // 
            this.checkBox_DaylightSaving.AutoSize = true;
            this.checkBox_DaylightSaving.Location = new System.Drawing.Point(12, 262);
            this.checkBox_DaylightSaving.Name = "checkBox_DaylightSaving";
            this.checkBox_DaylightSaving.Size = new System.Drawing.Size(98, 17);
            this.checkBox_DaylightSaving.TabIndex = 16;
            this.checkBox_DaylightSaving.Text = "Daylight saving";
            this.checkBox_DaylightSaving.UseVisualStyleBackColor = true;
            // 
            // radioButton_PcTime
            // 
            this.radioButton_PcTime.AutoSize = true;
            this.radioButton_PcTime.Location = new System.Drawing.Point(12, 86);
            this.radioButton_PcTime.Name = "radioButton_PcTime";
            this.radioButton_PcTime.Size = new System.Drawing.Size(85, 17);
            this.radioButton_PcTime.TabIndex = 22;
            this.radioButton_PcTime.TabStop = true;
            this.radioButton_PcTime.Text = "radioButton1";
            this.radioButton_PcTime.UseVisualStyleBackColor = true;
            this.radioButton_PcTime.CheckedChanged += new System.EventHandler(this.radioButton_PcTime_CheckedChanged);
            // 
            // radioButton_ManualAdjust
            // 
            this.radioButton_ManualAdjust.AutoSize = true;
            this.radioButton_ManualAdjust.Location = new System.Drawing.Point(12, 161);
            this.radioButton_ManualAdjust.Name = "radioButton_ManualAdjust";
            this.radioButton_ManualAdjust.Size = new System.Drawing.Size(85, 17);
            this.radioButton_ManualAdjust.TabIndex = 23;
            this.radioButton_ManualAdjust.TabStop = true;
            this.radioButton_ManualAdjust.Text = "radioButton2";
            this.radioButton_ManualAdjust.UseVisualStyleBackColor = true;
            this.radioButton_ManualAdjust.CheckedChanged += new System.EventHandler(this.radioButton_ManualAdjust_CheckedChanged);
            // 
            // dateTimePicker_DateTimePc
            // 
            this.dateTimePicker_DateTimePc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePicker_DateTimePc.CustomFormat = "dddd dd  MMMM yyyy";
            this.dateTimePicker_DateTimePc.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_DateTimePc.Location = new System.Drawing.Point(125, 112);
            this.dateTimePicker_DateTimePc.Name = "dateTimePicker_DateTimePc";
            this.dateTimePicker_DateTimePc.ShowUpDown = true;
            this.dateTimePicker_DateTimePc.Size = new System.Drawing.Size(304, 20);
            this.dateTimePicker_DateTimePc.TabIndex = 12;
            // 
            // timer_TimeControls
            // 
            this.timer_TimeControls.Interval = 1000;
            this.timer_TimeControls.Tick += new System.EventHandler(this.timer_TimeControls_Tick);
            // 
            // label_DateTimePc
            // 
            this.label_DateTimePc.AutoSize = true;
            this.label_DateTimePc.Location = new System.Drawing.Point(42, 115);
            this.label_DateTimePc.Name = "label_DateTimePc";
            this.label_DateTimePc.Size = new System.Drawing.Size(90, 13);
            this.label_DateTimePc.TabIndex = 24;
            this.label_DateTimePc.Text = "IDS_DateTimePc";
            // 
            // label_Date
            // 
            this.label_Date.AutoSize = true;
            this.label_Date.Location = new System.Drawing.Point(44, 194);
            this.label_Date.Name = "label_Date";
            this.label_Date.Size = new System.Drawing.Size(54, 13);
            this.label_Date.TabIndex = 25;
            this.label_Date.Text = "IDS_Date";
            // 
            // label_Time
            // 
            this.label_Time.AutoSize = true;
            this.label_Time.Location = new System.Drawing.Point(44, 220);
            this.label_Time.Name = "label_Time";
            this.label_Time.Size = new System.Drawing.Size(54, 13);
            this.label_Time.TabIndex = 26;
            this.label_Time.Text = "IDS_Time";
            // 
            // label_DateTimeController
            // 
            this.label_DateTimeController.AutoSize = true;
            this.label_DateTimeController.Location = new System.Drawing.Point(9, 18);
            this.label_DateTimeController.Name = "label_DateTimeController";
            this.label_DateTimeController.Size = new System.Drawing.Size(121, 13);
            this.label_DateTimeController.TabIndex = 28;
            this.label_DateTimeController.Text = "IDS_DateTimeController";
            // 
            // dateTimePicker_DateTimeController
            // 
            this.dateTimePicker_DateTimeController.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePicker_DateTimeController.CustomFormat = "dddd dd  MMMM yyyy";
            this.dateTimePicker_DateTimeController.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_DateTimeController.Location = new System.Drawing.Point(125, 16);
            this.dateTimePicker_DateTimeController.Name = "dateTimePicker_DateTimeController";
            this.dateTimePicker_DateTimeController.ShowUpDown = true;
            this.dateTimePicker_DateTimeController.Size = new System.Drawing.Size(304, 20);
            this.dateTimePicker_DateTimeController.TabIndex = 27;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(-3, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(445, 1);
            this.label1.TabIndex = 31;
            this.label1.Text = "label1";
            // 
            // button_Exit
            // 
            this.button_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Exit.Location = new System.Drawing.Point(325, 310);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(104, 32);
            this.button_Exit.TabIndex = 33;
            this.button_Exit.Text = "IDS_Exit";
            this.button_Exit.UseVisualStyleBackColor = true;
            this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
            // 
            // button_TimeSet
            // 
            this.button_TimeSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_TimeSet.Location = new System.Drawing.Point(12, 310);
            this.button_TimeSet.Name = "button_TimeSet";
            this.button_TimeSet.Size = new System.Drawing.Size(104, 32);
            this.button_TimeSet.TabIndex = 34;
            this.button_TimeSet.Text = "IDS_TimeSet";
            this.button_TimeSet.UseVisualStyleBackColor = true;
            this.button_TimeSet.Click += new System.EventHandler(this.button_TimeSet_Click);
            // 
            // frmDateTime
            // 
            this.AcceptButton = this.button_Exit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(439, 354);
            this.ControlBox = false;
            this.Controls.Add(this.button_TimeSet);
            this.Controls.Add(this.button_Exit);
            this.Controls.Add(this.dateTimePicker_Date);
            this.Controls.Add(this.dateTimePicker_Time);
            this.Controls.Add(this.dateTimePicker_DateTimePc);
            this.Controls.Add(this.label_Date);
            this.Controls.Add(this.label_DateTimePc);
            this.Controls.Add(this.label_Time);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radioButton_PcTime);
            this.Controls.Add(this.radioButton_ManualAdjust);
            this.Controls.Add(this.label_DateTimeController);
            this.Controls.Add(this.dateTimePicker_DateTimeController);
            this.Controls.Add(this.checkBox_DaylightSaving);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDateTime";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IDS_ControllerDateTime";
            this.Load += new System.EventHandler(this.frmDateTime_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
