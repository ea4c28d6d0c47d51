namespace Common.Controls
{
    partial class AboutPage_EULA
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel_EULA = new System.Windows.Forms.TableLayoutPanel();
            this.richTextBox_EULA = new Common.Controls.RichTextBoxEx();
            this.printEula = new System.Windows.Forms.Button();
            this.tableLayoutPanel_EULA.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_EULA
            // 
            this.tableLayoutPanel_EULA.ColumnCount = 1;
            this.tableLayoutPanel_EULA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_EULA.Controls.Add(this.richTextBox_EULA, 0, 0);
            this.tableLayoutPanel_EULA.Controls.Add(this.printEula, 0, 1);
            this.tableLayoutPanel_EULA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_EULA.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_EULA.Name = "tableLayoutPanel_EULA";
            this.tableLayoutPanel_EULA.RowCount = 2;
            this.tableLayoutPanel_EULA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_EULA.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_EULA.Size = new System.Drawing.Size(690, 373);
            this.tableLayoutPanel_EULA.TabIndex = 2;
            // 
            // richTextBox_EULA
            // 
            this.richTextBox_EULA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox_EULA.Location = new System.Drawing.Point(3, 3);
            this.richTextBox_EULA.Name = "richTextBox_EULA";
            this.richTextBox_EULA.ReadOnly = true;
            this.richTextBox_EULA.Size = new System.Drawing.Size(684, 338);
            this.richTextBox_EULA.TabIndex = 0;
            this.richTextBox_EULA.Text = "";
            // 
            // printEula
            // 
            this.printEula.Location = new System.Drawing.Point(3, 347);
            this.printEula.Name = "printEula";
            this.printEula.Size = new System.Drawing.Size(75, 23);
            this.printEula.TabIndex = 1;
            this.printEula.Text = "IDS_Print";
            this.printEula.UseVisualStyleBackColor = true;
            this.printEula.Click += new System.EventHandler(this.OnPrintEulaPressed);
            // 
            // AboutPage_EULA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel_EULA);
            this.Name = "AboutPage_EULA";
            this.Size = new System.Drawing.Size(690, 373);
            this.Load += new System.EventHandler(this.AboutPage_EULA_Load);
            this.tableLayoutPanel_EULA.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_EULA;
        private RichTextBoxEx richTextBox_EULA;
        private System.Windows.Forms.Button printEula;
    }
}
