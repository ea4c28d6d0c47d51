namespace Common.Controls
{
    partial class PhilipsColourTerminalControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Alle verwendeten Ressourcen bereinigen.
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
            this.consolePrevaledControl = new Common.Controls.PhilipsColourControl();
            this.selector = new DaliCommunication.Controls.HighByteControl2();
            this.SuspendLayout();
            // 
            // label_Error
            // 
            this.label_Error.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Error.Location = new System.Drawing.Point(0, 440);
            this.label_Error.Name = "label_Error";
            this.label_Error.Size = new System.Drawing.Size(440, 20);
            this.label_Error.TabIndex = 60;
            this.label_Error.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // consolePrevaledControl
            // 
            this.consolePrevaledControl.DaliPortContainer = null;
            this.consolePrevaledControl.Location = new System.Drawing.Point(0, 96);
            this.consolePrevaledControl.Name = "consolePrevaledControl";
            this.consolePrevaledControl.Selector = null;
            this.consolePrevaledControl.Size = new System.Drawing.Size(423, 340);
            this.consolePrevaledControl.TabIndex = 62;
            // 
            // selector
            // 
            this.selector.GroupEnabled = true;
            this.selector.HighByte = 254;
            this.selector.HighByteEins = 255;
            this.selector.Location = new System.Drawing.Point(0, 0);
            this.selector.Name = "selector";
            this.selector.PortEnabled = true;
            this.selector.PortMask = 1u;
            this.selector.PortSize = 1;
            this.selector.Priority = DaliCommunication.TypePriority.Command;
            this.selector.PropertyEnabled = true;
            this.selector.Size = new System.Drawing.Size(452, 94);
            this.selector.TabIndex = 61;
            // 
            // PhilipsColourTerminalControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.consolePrevaledControl);
            this.Controls.Add(this.selector);
            this.Controls.Add(this.label_Error);
            this.Name = "PhilipsColourTerminalControl";
            this.Size = new System.Drawing.Size(447, 460);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_Error;
        private DaliCommunication.Controls.HighByteControl2 selector;
        private PhilipsColourControl consolePrevaledControl;
    }
}
