namespace Common.Panels
{
    partial class Panel_PhilipsColourTerminal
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Panel_PhilipsColourTerminal));
            this.prevaledTerminalControl = new Common.Controls.PhilipsColourTerminalControl();
            this.SuspendLayout();
            // 
            // prevaledTerminalControl
            // 
            this.prevaledTerminalControl.DaliPortContainer = null;
            this.prevaledTerminalControl.Location = new System.Drawing.Point(0, 0);
            this.prevaledTerminalControl.Name = "prevaledTerminalControl";
            this.prevaledTerminalControl.Size = new System.Drawing.Size(447, 601);
            this.prevaledTerminalControl.TabIndex = 0;
            // 
            // Panel_PhilipsColourTerminal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(448, 601);
            this.Controls.Add(this.prevaledTerminalControl);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Panel_PhilipsColourTerminal";
            this.TabText = "Philips Colour";
            this.Text = "Vorlage";
            this.ResumeLayout(false);

        }

        #endregion

        private Controls.PhilipsColourTerminalControl prevaledTerminalControl;

    }
}
