using System;
using System.Windows.Forms;

namespace Common.Controls
{
    public partial class AboutPage_Release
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
            this.tableLayoutPanel_Release = new System.Windows.Forms.TableLayoutPanel();
            this.richTextBox_Release = new Common.Controls.RichTextBoxEx();
            this.printRelease = new System.Windows.Forms.Button();
            this.tableLayoutPanel_Release.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Release
            // 
            this.tableLayoutPanel_Release.ColumnCount = 1;
            this.tableLayoutPanel_Release.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Release.Controls.Add(this.richTextBox_Release, 0, 0);
            this.tableLayoutPanel_Release.Controls.Add(this.printRelease, 0, 1);
            this.tableLayoutPanel_Release.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Release.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Release.Name = "tableLayoutPanel_Release";
            this.tableLayoutPanel_Release.RowCount = 2;
            this.tableLayoutPanel_Release.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Release.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Release.Size = new System.Drawing.Size(690, 373);
            this.tableLayoutPanel_Release.TabIndex = 2;
            // 
            // richTextBox_Release
            // 
            this.richTextBox_Release.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox_Release.Location = new System.Drawing.Point(3, 3);
            this.richTextBox_Release.Name = "richTextBox_Release";
            this.richTextBox_Release.ReadOnly = true;
            this.richTextBox_Release.Size = new System.Drawing.Size(684, 338);
            this.richTextBox_Release.TabIndex = 0;
            this.richTextBox_Release.Text = "";
            // 
            // printRelease
            // 
            this.printRelease.Location = new System.Drawing.Point(3, 347);
            this.printRelease.Name = "printRelease";
            this.printRelease.Size = new System.Drawing.Size(75, 23);
            this.printRelease.TabIndex = 1;
            this.printRelease.Text = "IDS_Print";
            this.printRelease.UseVisualStyleBackColor = true;
            this.printRelease.Click += new System.EventHandler(this.OnPrintReleasePressed);
            // 
            // AboutPage_Release
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel_Release);
            this.Name = "AboutPage_Release";
            this.Size = new System.Drawing.Size(690, 373);
            this.Load += new System.EventHandler(this.AboutPage_Release_Load);
            this.tableLayoutPanel_Release.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private string releaseFile = string.Empty;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Release;
        private RichTextBoxEx richTextBox_Release;
        private System.Windows.Forms.Button printRelease;


    }
}
