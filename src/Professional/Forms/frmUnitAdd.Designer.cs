namespace Professional.Forms
{
    partial class frmUnitAdd
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUnitAdd));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.comboBox_units = new System.Windows.Forms.ComboBox();
            this.label_Unit_Title = new System.Windows.Forms.Label();
            this.numericUpDown_NumberOfBallasts = new System.Windows.Forms.NumericUpDown();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.panel_Top = new System.Windows.Forms.Panel();
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NumberOfBallasts)).BeginInit();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox_units
            // 
            this.comboBox_units.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_units.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_units.FormattingEnabled = true;
            this.comboBox_units.Location = new System.Drawing.Point(58, 12);
            this.comboBox_units.Name = "comboBox_units";
            this.comboBox_units.Size = new System.Drawing.Size(348, 21);
            this.comboBox_units.TabIndex = 3;
            this.comboBox_units.SelectedIndexChanged += new System.EventHandler(this.comboBox_units_SelectedIndexChanged);
            // 
            // label_Unit_Title
            // 
            this.label_Unit_Title.AutoSize = true;
            this.label_Unit_Title.Location = new System.Drawing.Point(8, 15);
            this.label_Unit_Title.Name = "label_Unit_Title";
            this.label_Unit_Title.Size = new System.Drawing.Size(26, 13);
            this.label_Unit_Title.TabIndex = 7;
            this.label_Unit_Title.Text = "Unit";
            // 
            // numericUpDown_NumberOfBallasts
            // 
            this.numericUpDown_NumberOfBallasts.Location = new System.Drawing.Point(412, 13);
            this.numericUpDown_NumberOfBallasts.Name = "numericUpDown_NumberOfBallasts";
            this.numericUpDown_NumberOfBallasts.Size = new System.Drawing.Size(62, 20);
            this.numericUpDown_NumberOfBallasts.TabIndex = 30;
            this.numericUpDown_NumberOfBallasts.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(11, 11);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(102, 34);
            this.button_OK.TabIndex = 32;
            this.button_OK.Text = "IDS_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.Location = new System.Drawing.Point(460, 11);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(102, 34);
            this.button_Cancel.TabIndex = 33;
            this.button_Cancel.Text = "IDS_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.AutoSize = true;
            this.panel_Top.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel_Top.Controls.Add(this.comboBox_units);
            this.panel_Top.Controls.Add(this.label_Unit_Title);
            this.panel_Top.Controls.Add(this.numericUpDown_NumberOfBallasts);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Top.Location = new System.Drawing.Point(0, 0);
            this.panel_Top.MinimumSize = new System.Drawing.Size(0, 50);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(574, 50);
            this.panel_Top.TabIndex = 35;
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.button_OK);
            this.panel_Bottom.Controls.Add(this.button_Cancel);
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Bottom.Location = new System.Drawing.Point(0, 464);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(574, 54);
            this.panel_Bottom.TabIndex = 36;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 50);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(574, 414);
            this.flowLayoutPanel1.TabIndex = 38;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // frmUnitAdd
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(574, 518);
            this.ControlBox = false;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.panel_Bottom);
            this.Controls.Add(this.panel_Top);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(580, 550);
            this.MinimizeBox = false;
            this.Name = "frmUnitAdd";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add unit";
            this.Load += new System.EventHandler(this.frmUnitAdd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NumberOfBallasts)).EndInit();
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.panel_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox comboBox_units;
        private System.Windows.Forms.Label label_Unit_Title;
        private System.Windows.Forms.NumericUpDown numericUpDown_NumberOfBallasts;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Panel panel_Top;
        private System.Windows.Forms.Panel panel_Bottom;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;



    }
}
