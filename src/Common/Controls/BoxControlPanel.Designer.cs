namespace Common.Controls
{
    partial class BoxControlPanel
    {
        private System.ComponentModel.IContainer components = null;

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
            this.SuspendLayout();
            // 
            // BoxControlPanel
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "BoxControlPanel";
            this.Size = new System.Drawing.Size(91, 79);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.BoxControlPanel_DragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.BoxControlPanel_DragOver);
            this.DragLeave += new System.EventHandler(this.BoxControlPanel_DragLeave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BoxControlPanel_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BoxControlPanel_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BoxControlPanel_MouseUp);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
    }
}
