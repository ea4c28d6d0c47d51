using System;
using System.Windows.Forms;

using Common.Controls;

namespace Common.Forms
{
    /// <summary>
    /// The About dialog: the AboutControl with the pages added before the dialog is shown.
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        public void AddPage(AboutPage_Base parPage)
        {
            aboutControl.AddPage(parPage);
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            try
            {
                Text = Resource.GetString("IDS_About") + " " + Application.ProductName;
                button_Ok.Text = Resource.GetString("IDS_OK");
            }
            catch { }
        }
    }
}
