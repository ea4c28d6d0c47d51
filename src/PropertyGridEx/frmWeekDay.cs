/*
 * Lets the user pick any set of the seven week days in a drop-down. Each day is a check box, and
 * the matching bool property reads and writes its state directly, with no checks in between.
 * Captions are replaced from the resources on Load. When the form closes by either button, the
 * editor service in _wfes is told to close the drop-down.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace PropertyGridEx
{
    /// <summary>
    /// Drop-down editor of the week days: one check box per day.
    /// </summary>
    public class frmWeekDay : System.Windows.Forms.Form
    {
        /// <summary>
        /// Must be assigned by the opener before the form closes, since frmWeekDay_Closed calls it.
        /// </summary>
        public System.Windows.Forms.Design.IWindowsFormsEditorService _wfes = null;
        private System.Windows.Forms.CheckBox checkBox_Monday;
        private System.Windows.Forms.CheckBox checkBox_Tuesday;
        private System.Windows.Forms.CheckBox checkBox_Wednesday;
        private System.Windows.Forms.CheckBox checkBox_Thursday;
        private System.Windows.Forms.CheckBox checkBox_Friday;
        private System.Windows.Forms.CheckBox checkBox_Saturday;
        private System.Windows.Forms.CheckBox checkBox_Sunday;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmWeekDay()
        {
            InitializeComponent();
            // Not a top-level window, so it can be hosted as a control inside the drop-down.
            TopLevel = false;
            // Shown and made here, where Mono scales it, so the drop-down opens at its (scaled) size
            Visible = true;
            CreateControl();
        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
            this.checkBox_Monday = new System.Windows.Forms.CheckBox();
            this.checkBox_Tuesday = new System.Windows.Forms.CheckBox();
            this.checkBox_Wednesday = new System.Windows.Forms.CheckBox();
            this.checkBox_Thursday = new System.Windows.Forms.CheckBox();
            this.checkBox_Friday = new System.Windows.Forms.CheckBox();
            this.checkBox_Saturday = new System.Windows.Forms.CheckBox();
            this.checkBox_Sunday = new System.Windows.Forms.CheckBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBox_Monday
            // 
            this.checkBox_Monday.Location = new System.Drawing.Point(12, 8);
            this.checkBox_Monday.Name = "checkBox_Monday";
            this.checkBox_Monday.Size = new System.Drawing.Size(150, 20);
            this.checkBox_Monday.TabIndex = 0;
            this.checkBox_Monday.Text = "IDS_Monday";
            // 
            // checkBox_Tuesday
            // 
            this.checkBox_Tuesday.Location = new System.Drawing.Point(12, 30);
            this.checkBox_Tuesday.Name = "checkBox_Tuesday";
            this.checkBox_Tuesday.Size = new System.Drawing.Size(150, 20);
            this.checkBox_Tuesday.TabIndex = 1;
            this.checkBox_Tuesday.Text = "IDS_Tuesday";
            // 
            // checkBox_Wednesday
            // 
            this.checkBox_Wednesday.Location = new System.Drawing.Point(12, 52);
            this.checkBox_Wednesday.Name = "checkBox_Wednesday";
            this.checkBox_Wednesday.Size = new System.Drawing.Size(150, 20);
            this.checkBox_Wednesday.TabIndex = 2;
            this.checkBox_Wednesday.Text = "IDS_Wednesday";
            // 
            // checkBox_Thursday
            // 
            this.checkBox_Thursday.Location = new System.Drawing.Point(12, 74);
            this.checkBox_Thursday.Name = "checkBox_Thursday";
            this.checkBox_Thursday.Size = new System.Drawing.Size(150, 20);
            this.checkBox_Thursday.TabIndex = 3;
            this.checkBox_Thursday.Text = "IDS_Thursday";
            // 
            // checkBox_Friday
            // 
            this.checkBox_Friday.Location = new System.Drawing.Point(12, 96);
            this.checkBox_Friday.Name = "checkBox_Friday";
            this.checkBox_Friday.Size = new System.Drawing.Size(150, 20);
            this.checkBox_Friday.TabIndex = 4;
            this.checkBox_Friday.Text = "IDS_Friday";
            // 
            // checkBox_Saturday
            // 
            this.checkBox_Saturday.Location = new System.Drawing.Point(12, 118);
            this.checkBox_Saturday.Name = "checkBox_Saturday";
            this.checkBox_Saturday.Size = new System.Drawing.Size(150, 20);
            this.checkBox_Saturday.TabIndex = 5;
            this.checkBox_Saturday.Text = "IDS_Saturday";
            // 
            // checkBox_Sunday
            // 
            this.checkBox_Sunday.Location = new System.Drawing.Point(12, 140);
            this.checkBox_Sunday.Name = "checkBox_Sunday";
            this.checkBox_Sunday.Size = new System.Drawing.Size(150, 20);
            this.checkBox_Sunday.TabIndex = 6;
            this.checkBox_Sunday.Text = "IDS_Sunday";
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(12, 168);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(72, 28);
            this.button_OK.TabIndex = 7;
            this.button_OK.Text = "IDS_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(90, 168);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(72, 28);
            this.button_Cancel.TabIndex = 8;
            this.button_Cancel.Text = "IDS_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // frmWeekDay
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(174, 206);
            this.ControlBox = false;
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.checkBox_Sunday);
            this.Controls.Add(this.checkBox_Saturday);
            this.Controls.Add(this.checkBox_Friday);
            this.Controls.Add(this.checkBox_Thursday);
            this.Controls.Add(this.checkBox_Wednesday);
            this.Controls.Add(this.checkBox_Tuesday);
            this.Controls.Add(this.checkBox_Monday);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWeekDay";
            this.ShowInTaskbar = false;
            this.Closed += new System.EventHandler(this.frmWeekDay_Closed);
            this.Load += new System.EventHandler(this.frmWeekDay_Load);
            this.ResumeLayout(false);
        }
		#endregion

        /// <summary>
        /// Each property is the check box state itself: values set before the drop-down opens are
        /// the ones shown, and the caller reads the user's choice back from the same properties.
        /// </summary>
        public bool Monday { get { return checkBox_Monday.Checked; } set { checkBox_Monday.Checked = value; } }
        public bool Tuesday { get { return checkBox_Tuesday.Checked; } set { checkBox_Tuesday.Checked = value; } }
        public bool Wednesday { get { return checkBox_Wednesday.Checked; } set { checkBox_Wednesday.Checked = value; } }
        public bool Thursday { get { return checkBox_Thursday.Checked; } set { checkBox_Thursday.Checked = value; } }
        public bool Friday { get { return checkBox_Friday.Checked; } set { checkBox_Friday.Checked = value; } }
        public bool Saturday { get { return checkBox_Saturday.Checked; } set { checkBox_Saturday.Checked = value; } }
        public bool Sunday { get { return checkBox_Sunday.Checked; } set { checkBox_Sunday.Checked = value; } }

        private void frmWeekDay_Closed(object sender, System.EventArgs e)
        {
            // Runs for OK and Cancel alike.
            _wfes.CloseDropDown();
        }

        private void button_OK_Click(object sender, System.EventArgs e)
        {
            // Neither button writes the day properties; the check boxes already hold the choice,
            // and the buttons differ only in their designer DialogResult.
            Close();
        }

        private void button_Cancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void frmWeekDay_Load(object sender, System.EventArgs e)
        {
            // If resource lookup fails, the designer captions stay.
            try
            {
                // Lookups run in order and stop at the first exception: captions set before it
                // keep their translation, and later ones keep the key text.
                this.checkBox_Monday.Text = Common.Resource.GetString("IDS_Monday");
                this.checkBox_Tuesday.Text = Common.Resource.GetString("IDS_Tuesday");
                this.checkBox_Wednesday.Text = Common.Resource.GetString("IDS_Wednesday");
                this.checkBox_Thursday.Text = Common.Resource.GetString("IDS_Thursday");
                this.checkBox_Friday.Text = Common.Resource.GetString("IDS_Friday");
                this.checkBox_Saturday.Text = Common.Resource.GetString("IDS_Saturday");
                this.checkBox_Sunday.Text = Common.Resource.GetString("IDS_Sunday");
                this.button_OK.Text = Common.Resource.GetString("IDS_OK");
                this.button_Cancel.Text = Common.Resource.GetString("IDS_Cancel");
            }
            catch { }
        }
    }
}
