/*
 * Fills the dialog with localized texts and six rows of project data read from
 * Common.Global.data.pdi; OK and Cancel close it with their DialogResult.
 */
using System;
using System.Windows.Forms;

using Common;

namespace Professional.Forms
{
    /// <summary>
    /// Shows the project information stored on the controller and asks whether to load that
    /// project. OK loads.
    /// </summary>
    public partial class frmLoadConfiguration : Form
    {
        public frmLoadConfiguration()
        {
            InitializeComponent();
        }

        private void frmLoadConfiguration_Load(object sender, EventArgs e)
        {
            try
            {
                Text = Resource.GetString("IDS_LoadFromController");
                label_Title.Text = Resource.GetString("IDS_ConfigurationOnController");
                button_Ok.Text = Resource.GetString("IDS_OK");
                button_Cancel.Text = Resource.GetString("IDS_Cancel");

                // The list is cleared first so it holds exactly these six rows, in this order.
                // Creator, User and Domain use fixed English titles.
                listView_Info.Items.Clear();
                AddInfo(Resource.GetString("IDS_Name"), Common.Global.data.pdi.FullFileName);
                AddInfo(Resource.GetString("IDS_Date"), Common.Global.data.pdi.TimeUpload);
                AddInfo("Creator", Common.Global.data.pdi.Creator);
                AddInfo("User", Common.Global.data.pdi.User);
                AddInfo(Resource.GetString("IDS_Computer"), Common.Global.data.pdi.Computer);
                AddInfo("Domain", Common.Global.data.pdi.Domain);
            }
            catch { }
        }

        /// <summary>
        /// A null value gives an empty second cell; any other value, such as the upload time,
        /// appears through its ToString.
        /// </summary>
        private void AddInfo(string parTitle, object parValue)
        {
            ListViewItem item = new ListViewItem(parTitle);
            item.SubItems.Add(parValue == null ? string.Empty : parValue.ToString());
            listView_Info.Items.Add(item);
        }
    }
}
