namespace Common.Controls
{
    partial class ElementExplorer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.listView_User = new System.Windows.Forms.ListView();
            this.listView_DataItem = new System.Windows.Forms.ListView();
            this.listView_Container = new System.Windows.Forms.ListView();
            this.btn_Update = new System.Windows.Forms.Button();
            this.btn_JumpToDown = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_JumpUp = new System.Windows.Forms.Button();
            this.label_ElementId = new LabelControl();
            this.label_ToString = new LabelControl();
            this.label_XmlName = new LabelControl();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btn_ContainerClear = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listView_User
            // 
            this.listView_User.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_User.FullRowSelect = true;
            this.listView_User.HideSelection = false;
            this.listView_User.Location = new System.Drawing.Point(5, 3);
            this.listView_User.MultiSelect = false;
            this.listView_User.Name = "listView_User";
            this.listView_User.Size = new System.Drawing.Size(333, 145);
            this.listView_User.TabIndex = 1;
            this.listView_User.UseCompatibleStateImageBehavior = false;
            this.listView_User.View = System.Windows.Forms.View.Details;
            this.listView_User.DoubleClick += new System.EventHandler(this.listView_User_DoubleClick);
            // 
            // listView_DataItem
            // 
            this.listView_DataItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_DataItem.FullRowSelect = true;
            this.listView_DataItem.HideSelection = false;
            this.listView_DataItem.Location = new System.Drawing.Point(4, 244);
            this.listView_DataItem.MultiSelect = false;
            this.listView_DataItem.Name = "listView_DataItem";
            this.listView_DataItem.Size = new System.Drawing.Size(334, 164);
            this.listView_DataItem.TabIndex = 2;
            this.listView_DataItem.UseCompatibleStateImageBehavior = false;
            this.listView_DataItem.View = System.Windows.Forms.View.Details;
            // 
            // listView_Container
            // 
            this.listView_Container.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_Container.FullRowSelect = true;
            this.listView_Container.HideSelection = false;
            this.listView_Container.Location = new System.Drawing.Point(3, 429);
            this.listView_Container.MultiSelect = false;
            this.listView_Container.Name = "listView_Container";
            this.listView_Container.Size = new System.Drawing.Size(335, 185);
            this.listView_Container.TabIndex = 3;
            this.listView_Container.UseCompatibleStateImageBehavior = false;
            this.listView_Container.View = System.Windows.Forms.View.Details;
            this.listView_Container.DoubleClick += new System.EventHandler(this.listView_Container_DoubleClick);
            // 
            // btn_Update
            // 
            this.btn_Update.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Update.Location = new System.Drawing.Point(348, 244);
            this.btn_Update.Name = "btn_Update";
            this.btn_Update.Size = new System.Drawing.Size(79, 23);
            this.btn_Update.TabIndex = 4;
            this.btn_Update.Text = "Update";
            this.btn_Update.UseVisualStyleBackColor = true;
            this.btn_Update.Click += new System.EventHandler(this.btn_Update_Click);
            // 
            // btn_JumpToDown
            // 
            this.btn_JumpToDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_JumpToDown.Location = new System.Drawing.Point(348, 429);
            this.btn_JumpToDown.Name = "btn_JumpToDown";
            this.btn_JumpToDown.Size = new System.Drawing.Size(79, 23);
            this.btn_JumpToDown.TabIndex = 5;
            this.btn_JumpToDown.Text = "Jump Down";
            this.btn_JumpToDown.UseVisualStyleBackColor = true;
            this.btn_JumpToDown.Click += new System.EventHandler(this.btn_JumpToDown_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 167);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Xml-N:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 190);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Text:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 216);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(19, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Id:";
            // 
            // btn_JumpUp
            // 
            this.btn_JumpUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_JumpUp.Location = new System.Drawing.Point(344, 125);
            this.btn_JumpUp.Name = "btn_JumpUp";
            this.btn_JumpUp.Size = new System.Drawing.Size(83, 23);
            this.btn_JumpUp.TabIndex = 13;
            this.btn_JumpUp.Text = "Jump Up";
            this.btn_JumpUp.UseVisualStyleBackColor = true;
            this.btn_JumpUp.Click += new System.EventHandler(this.btn_JumpUp_Click);
            // 
            // label_ElementId
            // 
            this.label_ElementId.BackColor = System.Drawing.Color.White;
            this.label_ElementId.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_ElementId.Location = new System.Drawing.Point(40, 212);
            this.label_ElementId.Name = "label_ElementId";
            this.label_ElementId.Size = new System.Drawing.Size(55, 23);
            this.label_ElementId.TabIndex = 12;
            this.label_ElementId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_ToString
            // 
            this.label_ToString.BackColor = System.Drawing.Color.White;
            this.label_ToString.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_ToString.Location = new System.Drawing.Point(40, 185);
            this.label_ToString.Name = "label_ToString";
            this.label_ToString.Size = new System.Drawing.Size(325, 23);
            this.label_ToString.TabIndex = 10;
            this.label_ToString.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_XmlName
            // 
            this.label_XmlName.BackColor = System.Drawing.Color.White;
            this.label_XmlName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_XmlName.Location = new System.Drawing.Point(40, 160);
            this.label_XmlName.Name = "label_XmlName";
            this.label_XmlName.Size = new System.Drawing.Size(136, 22);
            this.label_XmlName.TabIndex = 9;
            this.label_XmlName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.BackColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(1, 151);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(430, 2);
            this.label4.TabIndex = 14;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.BackColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(1, 411);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(430, 2);
            this.label5.TabIndex = 15;
            // 
            // btn_ContainerClear
            // 
            this.btn_ContainerClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_ContainerClear.Location = new System.Drawing.Point(348, 458);
            this.btn_ContainerClear.Name = "btn_ContainerClear";
            this.btn_ContainerClear.Size = new System.Drawing.Size(79, 23);
            this.btn_ContainerClear.TabIndex = 16;
            this.btn_ContainerClear.Text = "Clear";
            this.btn_ContainerClear.UseVisualStyleBackColor = true;
            this.btn_ContainerClear.Click += new System.EventHandler(this.btn_ContainerClear_Click);
            // 
            // ElementExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_ContainerClear);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btn_JumpUp);
            this.Controls.Add(this.label_ElementId);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label_ToString);
            this.Controls.Add(this.label_XmlName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_JumpToDown);
            this.Controls.Add(this.btn_Update);
            this.Controls.Add(this.listView_Container);
            this.Controls.Add(this.listView_DataItem);
            this.Controls.Add(this.listView_User);
            this.Name = "ElementExplorer";
            this.Size = new System.Drawing.Size(430, 617);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView listView_User;
        private System.Windows.Forms.ListView listView_DataItem;
        private System.Windows.Forms.ListView listView_Container;
        private System.Windows.Forms.Button btn_Update;
        private System.Windows.Forms.Button btn_JumpToDown;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private LabelControl label_XmlName;
        private LabelControl label_ToString;
        private LabelControl label_ElementId;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btn_JumpUp;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btn_ContainerClear;
    }
}
