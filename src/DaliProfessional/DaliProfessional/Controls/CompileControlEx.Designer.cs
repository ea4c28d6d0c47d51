namespace DaliProfessional.DaliProfessional.Controls
{
    partial class CompileControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TabControl tabControl_Compile;

        private System.Windows.Forms.TabPage tabPage_Oel;
        private System.Windows.Forms.TabPage tabPage_Output;
        private Oel.OelEditControl oelEditControl1;
        private System.Windows.Forms.TextBox textBox_Output;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_Color;
        private System.Windows.Forms.ToolStripButton toolStripButton_Make;

        #region Dispose

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode muss nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompileControl));
            this.tabControl_Compile = new System.Windows.Forms.TabControl();
            this.tabPage_Oel = new System.Windows.Forms.TabPage();
            this.oelEditControl1 = new Oel.OelEditControl();
            this.tabPage_Output = new System.Windows.Forms.TabPage();
            this.textBox_Output = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Color = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Make = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.tabControl_Compile.SuspendLayout();
            this.tabPage_Oel.SuspendLayout();
            this.tabPage_Output.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_Compile
            // 
            this.tabControl_Compile.Controls.Add(this.tabPage_Oel);
            this.tabControl_Compile.Controls.Add(this.tabPage_Output);
            this.tabControl_Compile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_Compile.Location = new System.Drawing.Point(0, 25);
            this.tabControl_Compile.Name = "tabControl_Compile";
            this.tabControl_Compile.SelectedIndex = 0;
            this.tabControl_Compile.Size = new System.Drawing.Size(389, 520);
            this.tabControl_Compile.TabIndex = 0;
            // 
            // tabPage_Oel
            // 
            this.tabPage_Oel.AutoScroll = true;
            this.tabPage_Oel.Controls.Add(this.oelEditControl1);
            this.tabPage_Oel.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Oel.Name = "tabPage_Oel";
            this.tabPage_Oel.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Oel.Size = new System.Drawing.Size(381, 494);
            this.tabPage_Oel.TabIndex = 0;
            this.tabPage_Oel.Text = "Oel";
            this.tabPage_Oel.UseVisualStyleBackColor = true;
            // 
            // oelEditControl1
            // 
            this.oelEditControl1.AutoScroll = true;
            this.oelEditControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oelEditControl1.Location = new System.Drawing.Point(3, 3);
            this.oelEditControl1.Name = "oelEditControl1";
            this.oelEditControl1.OelSourceText = new string[0];
            this.oelEditControl1.Size = new System.Drawing.Size(375, 488);
            this.oelEditControl1.TabIndex = 0;
            // 
            // tabPage_Output
            // 
            this.tabPage_Output.AutoScroll = true;
            this.tabPage_Output.Controls.Add(this.textBox_Output);
            this.tabPage_Output.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Output.Name = "tabPage_Output";
            this.tabPage_Output.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Output.Size = new System.Drawing.Size(381, 494);
            this.tabPage_Output.TabIndex = 1;
            this.tabPage_Output.Text = "Output";
            this.tabPage_Output.UseVisualStyleBackColor = true;
            // 
            // textBox_Output
            // 
            this.textBox_Output.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_Output.Location = new System.Drawing.Point(3, 3);
            this.textBox_Output.Multiline = true;
            this.textBox_Output.Name = "textBox_Output";
            this.textBox_Output.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_Output.Size = new System.Drawing.Size(375, 488);
            this.textBox_Output.TabIndex = 34;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl_Compile);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(389, 545);
            this.panel1.TabIndex = 2;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Color,
            this.toolStripButton_Make});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(389, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton_Color
            // 
            this.toolStripButton_Color.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Color.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Color.Image")));
            this.toolStripButton_Color.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Color.Name = "toolStripButton_Color";
            this.toolStripButton_Color.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Color.Text = "Color";
            this.toolStripButton_Color.Click += new System.EventHandler(this.toolStripButton_Color_Click);
            // 
            // toolStripButton_Make
            // 
            this.toolStripButton_Make.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Make.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Make.Image")));
            this.toolStripButton_Make.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Make.Name = "toolStripButton_Make";
            this.toolStripButton_Make.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Make.Text = "Make";
            this.toolStripButton_Make.Click += new System.EventHandler(this.toolStripButton_Make_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(16, 110);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(298, 78);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Movement";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Location = new System.Drawing.Point(16, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(298, 88);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Switch Led";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(50, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(220, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Continous light";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(50, 48);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(220, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "On when movement";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // CompileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panel1);
            this.Name = "CompileControl";
            this.Size = new System.Drawing.Size(389, 545);
            this.Load += new System.EventHandler(this.CompileControl_Load);
            this.tabControl_Compile.ResumeLayout(false);
            this.tabPage_Oel.ResumeLayout(false);
            this.tabPage_Output.ResumeLayout(false);
            this.tabPage_Output.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
    }
}
