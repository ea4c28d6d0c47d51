/*
 * A borderless child form for picking a color inside an editor drop-down, using one SliderRGB with
 * red, green and blue channels. The host assigns RGB, and optionally Title, before the form is
 * shown, and reads RGB back afterwards. OK and Cancel both close the form. Closing calls
 * CloseDropDown on the stored editor service, so that service must be assigned before the form can
 * close.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace PropertyGridEx
{
    /// <summary>
    /// Zusammendefinition für frmRGB.
    /// </summary>
    public class frmRGB : System.Windows.Forms.Form
    {
        /// <summary>
        /// Editor service whose drop-down hosts this form; it must be assigned before the form
        /// closes, because the Closed handler calls CloseDropDown on it.
        /// </summary>
        public System.Windows.Forms.Design.IWindowsFormsEditorService _wfes = null;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private NewLib.Controls.SliderRGB SliderRGB_Scene;
        private System.Drawing.Color rgb = Color.Red;

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmRGB()
        {
            InitializeComponent();
            // Not top-level, so the form can be hosted as a child control inside the drop-down.
            TopLevel = false;
            // Shown and made here, where Mono scales it, so the drop-down opens at its (scaled) size
            Visible = true;
            CreateControl();

            SliderRGB_Scene.Title = Common.Resource.GetString("IDS_RGB");
            // The 0 to 255 range with no decimals matches the byte channels that RGB reads back
            // through Color.FromArgb, which throws for values outside that range.
            SliderRGB_Scene.Maximum = 255;
            SliderRGB_Scene.Minimum = 0;
            SliderRGB_Scene.Decimals = 0;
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
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SliderRGB_Scene = new NewLib.Controls.SliderRGB();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(12, 364);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(105, 32);
            this.button_OK.TabIndex = 7;
            this.button_OK.Text = "IDS_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(158, 364);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(105, 32);
            this.button_Cancel.TabIndex = 10;
            this.button_Cancel.Text = "IDS_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // SliderRGB_Scene
            // 
            this.SliderRGB_Scene.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SliderRGB_Scene.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.SliderRGB_Scene.BackColor = System.Drawing.Color.Transparent;
            this.SliderRGB_Scene.DontChange = System.Windows.Forms.CheckState.Unchecked;
            this.SliderRGB_Scene.Location = new System.Drawing.Point(12, 12);
            this.SliderRGB_Scene.MinimumSize = new System.Drawing.Size(200, 100);
            this.SliderRGB_Scene.Name = "SliderRGB_Scene";
            this.SliderRGB_Scene.Selected = false;
            this.SliderRGB_Scene.ShowDontChange = false;
            this.SliderRGB_Scene.Size = new System.Drawing.Size(254, 346);
            this.SliderRGB_Scene.TabIndex = 12;
            this.SliderRGB_Scene.Title = "";
            this.SliderRGB_Scene.ValueBlueNoEvent = 0;
            this.SliderRGB_Scene.ValueGreenNoEvent = 0;
            this.SliderRGB_Scene.ValueRedNoEvent = 0;
            // 
            // frmRGB
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(278, 407);
            this.ControlBox = false;
            this.Controls.Add(this.SliderRGB_Scene);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRGB";
            this.ShowInTaskbar = false;
            this.Closed += new System.EventHandler(this.frmTime_Closed);
            this.Load += new System.EventHandler(this.frmTime_Load);
            this.ResumeLayout(false);
        }
		#endregion

        private void frmTime_Closed(object sender, System.EventArgs e)
        {
            _wfes.CloseDropDown();
        }

        public Color RGB
        {
            get 
            {
                // Each channel is rounded to a whole number, e.g. 200.4 gives 200; the
                // three-argument FromArgb makes the result fully opaque.
                return Color.FromArgb((int)Math.Round(SliderRGB_Scene.ValueRed, 0), (int)Math.Round(SliderRGB_Scene.ValueGreen, 0), (int)Math.Round(SliderRGB_Scene.ValueBlue, 0));
            }
            set 
            {
                // Only R, G and B are passed on; the alpha of the assigned color is dropped, so
                // reading RGB back always yields an opaque color.
                SliderRGB_Scene.ValueRedNoEvent = value.R;
                SliderRGB_Scene.ValueGreenNoEvent = value.G;
                SliderRGB_Scene.ValueBlueNoEvent = value.B;
            }
        }

        public string Title
        {
            get
            {
                return SliderRGB_Scene.Title;
            }
            set
            {
                SliderRGB_Scene.Title = value;
            }
        }

        private void button_OK_Click(object sender, System.EventArgs e) {
            Close();
        }

        private void frmTime_Load(object sender, System.EventArgs e) {
            try {
                // Replaces the designer's IDS_ placeholder captions at load; a failed lookup is
                // swallowed and the placeholders stay.
                this.button_OK.Text = Common.Resource.GetString("IDS_OK");
                this.button_Cancel.Text = Common.Resource.GetString("IDS_Cancel");
            }
            catch { }
        }

        private void button_Cancel_Click(object sender, System.EventArgs e) {
            Close();
        }
    }
}
