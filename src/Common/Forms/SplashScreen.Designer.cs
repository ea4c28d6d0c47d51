namespace Common.Forms
{
    partial class SplashScreen
    {
        private System.Windows.Forms.PictureBox pictureBox_Splash;
        private System.Windows.Forms.Label label_Product;
        private System.Windows.Forms.Label label_Status;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox_Splash = new System.Windows.Forms.PictureBox();
            this.label_Product = new System.Windows.Forms.Label();
            this.label_Status = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Splash)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_Splash
            // 
            this.pictureBox_Splash.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_Splash.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_Splash.Name = "pictureBox_Splash";
            this.pictureBox_Splash.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_Splash.TabIndex = 0;
            this.pictureBox_Splash.TabStop = false;
            this.pictureBox_Splash.Visible = false;
            // 
            // label_Product
            // 
            this.label_Product.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Product.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Product.Location = new System.Drawing.Point(0, 0);
            this.label_Product.Name = "label_Product";
            this.label_Product.Size = new System.Drawing.Size(420, 90);
            this.label_Product.TabIndex = 1;
            this.label_Product.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Status
            // 
            this.label_Status.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label_Status.Location = new System.Drawing.Point(0, 150);
            this.label_Status.Name = "label_Status";
            this.label_Status.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.label_Status.Size = new System.Drawing.Size(420, 30);
            this.label_Status.TabIndex = 2;
            this.label_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(420, 180);
            this.Controls.Add(this.pictureBox_Splash);
            this.Controls.Add(this.label_Status);
            this.Controls.Add(this.label_Product);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashScreen";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Splash)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
