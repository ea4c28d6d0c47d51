namespace Professional.Forms
{
    partial class frmFindUnits
    {
        private System.Windows.Forms.Label label_Status;
        private System.Windows.Forms.Label label_Error;
        private System.Windows.Forms.ListView listView_Units;
        private System.Windows.Forms.ColumnHeader columnHeader_Type;
        private System.Windows.Forms.ColumnHeader columnHeader_Port;
        private System.Windows.Forms.ColumnHeader columnHeader_Address;
        private System.Windows.Forms.ColumnHeader columnHeader_Channel;
        private System.Windows.Forms.ColumnHeader columnHeader_Name;
        private System.Windows.Forms.ColumnHeader columnHeader_State;
        private Common.Controls.AssignNameControl assignNameControl;
        private System.Windows.Forms.Button button_Search;
        private System.Windows.Forms.Button button_Stop;
        private System.Windows.Forms.Button button_Assign;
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
            this.label_Status = new System.Windows.Forms.Label();
            this.label_Error = new System.Windows.Forms.Label();
            this.listView_Units = new System.Windows.Forms.ListView();
            this.columnHeader_Type = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Port = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Address = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Channel = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Name = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_State = new System.Windows.Forms.ColumnHeader();
            this.assignNameControl = new Common.Controls.AssignNameControl();
            this.button_Search = new System.Windows.Forms.Button();
            this.button_Stop = new System.Windows.Forms.Button();
            this.button_Assign = new System.Windows.Forms.Button();
            this.button_Ok = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_Search
            // 
            this.button_Search.Location = new System.Drawing.Point(15, 12);
            this.button_Search.Name = "button_Search";
            this.button_Search.Size = new System.Drawing.Size(102, 32);
            this.button_Search.TabIndex = 0;
            this.button_Search.Text = "IDS_Start";
            this.button_Search.UseVisualStyleBackColor = true;
            this.button_Search.Click += new System.EventHandler(this.button_Search_Click);
            // 
            // button_Stop
            // 
            this.button_Stop.Location = new System.Drawing.Point(125, 12);
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Size = new System.Drawing.Size(102, 32);
            this.button_Stop.TabIndex = 1;
            this.button_Stop.Text = "IDS_Stop";
            this.button_Stop.UseVisualStyleBackColor = true;
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // label_Status
            // 
            this.label_Status.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Status.Location = new System.Drawing.Point(240, 12);
            this.label_Status.Name = "label_Status";
            this.label_Status.Size = new System.Drawing.Size(397, 32);
            this.label_Status.TabIndex = 2;
            this.label_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listView_Units
            // 
            this.listView_Units.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_Units.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_Type,
            this.columnHeader_Port,
            this.columnHeader_Address,
            this.columnHeader_Channel,
            this.columnHeader_Name,
            this.columnHeader_State});
            this.listView_Units.FullRowSelect = true;
            this.listView_Units.HideSelection = false;
            this.listView_Units.Location = new System.Drawing.Point(15, 52);
            this.listView_Units.MultiSelect = false;
            this.listView_Units.Name = "listView_Units";
            this.listView_Units.Size = new System.Drawing.Size(622, 250);
            this.listView_Units.TabIndex = 3;
            this.listView_Units.UseCompatibleStateImageBehavior = false;
            this.listView_Units.View = System.Windows.Forms.View.Details;
            this.listView_Units.SelectedIndexChanged += new System.EventHandler(this.listView_Units_SelectedIndexChanged);
            // 
            // columnHeader_Type
            // 
            this.columnHeader_Type.Text = "Type";
            this.columnHeader_Type.Width = 120;
            // 
            // columnHeader_Port
            // 
            this.columnHeader_Port.Text = "Port";
            this.columnHeader_Port.Width = 50;
            // 
            // columnHeader_Address
            // 
            this.columnHeader_Address.Text = "Address";
            this.columnHeader_Address.Width = 60;
            // 
            // columnHeader_Channel
            // 
            this.columnHeader_Channel.Text = "Channel";
            this.columnHeader_Channel.Width = 60;
            // 
            // columnHeader_Name
            // 
            this.columnHeader_Name.Text = "Name";
            this.columnHeader_Name.Width = 220;
            // 
            // columnHeader_State
            // 
            this.columnHeader_State.Text = "State";
            this.columnHeader_State.Width = 90;
            // 
            // assignNameControl
            // 
            this.assignNameControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.assignNameControl.Location = new System.Drawing.Point(15, 310);
            this.assignNameControl.Name = "assignNameControl";
            this.assignNameControl.Size = new System.Drawing.Size(512, 61);
            this.assignNameControl.TabIndex = 4;
            // 
            // button_Assign
            // 
            this.button_Assign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Assign.Location = new System.Drawing.Point(535, 325);
            this.button_Assign.Name = "button_Assign";
            this.button_Assign.Size = new System.Drawing.Size(102, 32);
            this.button_Assign.TabIndex = 5;
            this.button_Assign.Text = "IDS_Name";
            this.button_Assign.UseVisualStyleBackColor = true;
            this.button_Assign.Click += new System.EventHandler(this.button_Assign_Click);
            // 
            // label_Error
            // 
            this.label_Error.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Error.ForeColor = System.Drawing.Color.Red;
            this.label_Error.Location = new System.Drawing.Point(15, 376);
            this.label_Error.Name = "label_Error";
            this.label_Error.Size = new System.Drawing.Size(622, 20);
            this.label_Error.TabIndex = 6;
            // 
            // button_Ok
            // 
            this.button_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Ok.Location = new System.Drawing.Point(15, 402);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(102, 32);
            this.button_Ok.TabIndex = 7;
            this.button_Ok.Text = "IDS_OK";
            this.button_Ok.UseVisualStyleBackColor = true;
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(535, 402);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(102, 32);
            this.button_Cancel.TabIndex = 8;
            this.button_Cancel.Text = "IDS_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // frmFindUnits
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(652, 446);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.label_Error);
            this.Controls.Add(this.button_Assign);
            this.Controls.Add(this.assignNameControl);
            this.Controls.Add(this.listView_Units);
            this.Controls.Add(this.label_Status);
            this.Controls.Add(this.button_Stop);
            this.Controls.Add(this.button_Search);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "frmFindUnits";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Search";
            this.Load += new System.EventHandler(this.frmFindUnits_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFindUnits_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
