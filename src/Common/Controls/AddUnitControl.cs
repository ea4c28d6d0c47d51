/*
 * Shows one row with a number label, a name box that stretches with the control's width and a type
 * box pinned to the right; callers read and write all three through string properties that pass
 * straight through to the child controls' Text.
 */
using System.Windows.Forms;
using System.IO.Ports;
using Professional;
using Common;
using Common.FindUnits;
using Common.Controls;
			   

namespace Common.Controls
{
	/// <summary>
	/// Description of AddUnitControl.
	/// </summary>
	public class AddUnitControl : UserControl
	{
		private TextBox textBox_Name;
		private Label label_Unit;
		private System.ComponentModel.IContainer components = null;
        private TextBox textBox_Type;
        
		public AddUnitControl()
		{
			this.SetStyle(
				ControlStyles.UserPaint |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer,
				true);

			InitializeComponent();
		}
		
        /// <summary>
        /// The type box is disabled in the designer, so this setter is the only way its text
        /// changes.
        /// </summary>
        public string TypeControl
        {
            get { return textBox_Type.Text; }
            set { textBox_Type.Text = value; }
        }
        
        public string NameControl
        {
            get { return textBox_Name.Text; }
            set { textBox_Name.Text = value; }
        }
        
		public string LabelControl
		{
			get { return label_Unit.Text; }
			set { label_Unit.Text = value; }
		}
        
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
            this.textBox_Name = new System.Windows.Forms.TextBox();
            this.label_Unit = new System.Windows.Forms.Label();
            this.textBox_Type = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox_Name
            // 
            this.textBox_Name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Name.Location = new System.Drawing.Point(55, 2);
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.Size = new System.Drawing.Size(315, 20);
            this.textBox_Name.TabIndex = 25;
            // 
            // label_Unit
            // 
            this.label_Unit.AutoSize = true;
            this.label_Unit.Location = new System.Drawing.Point(10, 5);
            this.label_Unit.Name = "label_Unit";
            this.label_Unit.Size = new System.Drawing.Size(13, 13);
            this.label_Unit.TabIndex = 26;
            this.label_Unit.Text = "1";
            // 
            // textBox_Type
            // 
            this.textBox_Type.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Type.Enabled = false;
            this.textBox_Type.Location = new System.Drawing.Point(376, 2);
            this.textBox_Type.Name = "textBox_Type";
            this.textBox_Type.Size = new System.Drawing.Size(109, 20);
            this.textBox_Type.TabIndex = 27;
            // 
            // AddUnitControl
            // 
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.textBox_Name);
            this.Controls.Add(this.label_Unit);
            this.Controls.Add(this.textBox_Type);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AddUnitControl";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(526, 26);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion
	}
}
