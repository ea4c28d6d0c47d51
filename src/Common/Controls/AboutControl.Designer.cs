namespace Common.Controls
{
    partial class AboutControl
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
            this.label_Error = new System.Windows.Forms.Label();
            this.tabControl_Info = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // label_Error
            // 
            this.label_Error.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Error.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Error.Location = new System.Drawing.Point(0, 378);
            this.label_Error.Name = "label_Error";
            this.label_Error.Size = new System.Drawing.Size(696, 20);
            this.label_Error.TabIndex = 0;
            this.label_Error.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabControl_Info
            // 
            this.tabControl_Info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_Info.Location = new System.Drawing.Point(0, 0);
            this.tabControl_Info.Name = "tabControl_Info";
            this.tabControl_Info.SelectedIndex = 0;
            this.tabControl_Info.Size = new System.Drawing.Size(698, 399);
            this.tabControl_Info.TabIndex = 0;
            // 
            // AboutControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.tabControl_Info);
            this.Name = "AboutControl";
            this.Size = new System.Drawing.Size(698, 399);
            this.Load += new System.EventHandler(this.ProfessionalInfoControl_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_Error;
        private System.Windows.Forms.TabControl tabControl_Info;
    }
}
