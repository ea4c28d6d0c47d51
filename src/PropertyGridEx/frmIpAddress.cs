/*
 * Lets the user edit an IP address inside a property grid drop-down. The IP address editor puts
 * the form into the drop-down and supplies _wfes. IpAdr loads the current address into the text
 * box. OK parses the text, stores the result and closes the form. Cancel closes it without
 * changing ipAdr. Either way, the Closed handler closes the drop-down through _wfes. The caller
 * can tell which button was used from DialogResult and then read IpAdr.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace PropertyGridEx
{
    /// <summary>
    /// Drop-down editor of an IP address. OK closes only when the text is a valid address.
    /// </summary>
    public class frmIpAddress : System.Windows.Forms.Form
    {
        /// <summary>
        /// Must be set before the form closes, because frmIpAddress_Closed calls CloseDropDown on
        /// it.
        /// </summary>
        public System.Windows.Forms.Design.IWindowsFormsEditorService _wfes = null;
        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.TextBox textBox_IpAddress;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        /// <summary>
        /// Starts as IPAddress.Any; a null assigned through IpAdr also falls back to it.
        /// </summary>
        private IPAddress ipAdr = IPAddress.Any;

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmIpAddress()
        {
            InitializeComponent();
            // A form shown inside a drop-down must not be a top-level window.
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
            // components is only disposed when called from Dispose(), not from the finalizer.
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
            this.label_Title = new System.Windows.Forms.Label();
            this.textBox_IpAddress = new System.Windows.Forms.TextBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.Location = new System.Drawing.Point(12, 9);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(234, 18);
            this.label_Title.TabIndex = 0;
            this.label_Title.Text = "IDS_IpAddress";
            // 
            // textBox_IpAddress
            // 
            this.textBox_IpAddress.Location = new System.Drawing.Point(12, 30);
            this.textBox_IpAddress.Name = "textBox_IpAddress";
            this.textBox_IpAddress.Size = new System.Drawing.Size(234, 20);
            this.textBox_IpAddress.TabIndex = 1;
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(110, 58);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(64, 28);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "IDS_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(182, 58);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(64, 28);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "IDS_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // frmIpAddress
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(258, 96);
            this.ControlBox = false;
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.textBox_IpAddress);
            this.Controls.Add(this.label_Title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIpAddress";
            this.ShowInTaskbar = false;
            this.Closed += new System.EventHandler(this.frmIpAddress_Closed);
            this.Load += new System.EventHandler(this.frmIpAddress_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

        public string Title
        {
            get { return label_Title.Text; }
            set { label_Title.Text = value; }
        }

        public IPAddress IpAdr
        {
            get { return ipAdr; }
            set
            {
                ipAdr = (value == null) ? IPAddress.Any : value;
                textBox_IpAddress.Text = ipAdr.ToString();
            }
        }

        /// <summary>
        /// Runs for both OK and Cancel, closing the drop-down that hosts the form.
        /// </summary>
        private void frmIpAddress_Closed(object sender, System.EventArgs e)
        {
            _wfes.CloseDropDown();
        }

        private void button_OK_Click(object sender, System.EventArgs e)
        {
            IPAddress adr = null;

            // An invalid address keeps the drop-down open.
            if (IPAddress.TryParse(textBox_IpAddress.Text.Trim(), out adr))
            {
                ipAdr = adr;
                // DialogResult OK tells the caller the address was accepted; ipAdr holds the
                // parsed value.
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                textBox_IpAddress.BackColor = Color.LightPink;
                textBox_IpAddress.Focus();
            }
        }

        private void button_Cancel_Click(object sender, System.EventArgs e)
        {
            // ipAdr is left unchanged, so the caller reads back the address that was passed in.
            Close();
        }

        private void frmIpAddress_Load(object sender, System.EventArgs e)
        {
            // If resource lookup fails, the designer captions stay on the buttons.
            try
            {
                // The resource strings replace the IDS_ captions set in InitializeComponent.
                this.button_OK.Text = Common.Resource.GetString("IDS_OK");
                this.button_Cancel.Text = Common.Resource.GetString("IDS_Cancel");
            }
            catch { }
        }
    }
}
