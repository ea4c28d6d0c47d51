namespace Common.Controls
{
    partial class PropertyControl
    {
        private System.ComponentModel.IContainer components = null;

        private BSE.Windows.Forms.XPanderPanelList xPanderPanelList;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStrip toolStrip_PropertyControl;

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
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.xPanderPanelList = new BSE.Windows.Forms.XPanderPanelList();
            this.toolStrip_PropertyControl = new System.Windows.Forms.ToolStrip();
            this.SuspendLayout();
            // 
            // xPanderPanelList
            // 
            this.xPanderPanelList.CaptionStyle = BSE.Windows.Forms.CaptionStyle.Normal;
            this.xPanderPanelList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xPanderPanelList.GradientBackground = System.Drawing.Color.Empty;
            this.xPanderPanelList.Location = new System.Drawing.Point(0, 25);
            this.xPanderPanelList.Name = "xPanderPanelList";
            this.xPanderPanelList.PanelColors = null;
            this.xPanderPanelList.PanelStyle = BSE.Windows.Forms.PanelStyle.Office2007;
            this.xPanderPanelList.Size = new System.Drawing.Size(456, 280);
            this.xPanderPanelList.TabIndex = 4;
            this.xPanderPanelList.Text = "xPanderPanelList1";
            // 
            // toolStrip_PropertyControl
            // 
            this.toolStrip_PropertyControl.Location = new System.Drawing.Point(0, 0);
            this.toolStrip_PropertyControl.Name = "toolStrip_PropertyControl";
            this.toolStrip_PropertyControl.Size = new System.Drawing.Size(456, 25);
            this.toolStrip_PropertyControl.TabIndex = 1;
            this.toolStrip_PropertyControl.Text = "toolStrip_PropertyControl";
            // 
            // PropertyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.xPanderPanelList);
            this.Controls.Add(this.toolStrip_PropertyControl);
            this.Name = "PropertyControl";
            this.Size = new System.Drawing.Size(456, 305);
            this.Load += new System.EventHandler(this.PropertyControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
