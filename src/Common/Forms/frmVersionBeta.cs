using System;
using System.Windows.Forms;

namespace Common.Forms
{
    /// <summary>
    /// Notice for a pre-release build. After ExpireDate the build may no longer be used: OK is
    /// disabled, so the dialog cannot return OK.
    /// </summary>
    public partial class frmVersionBeta : Form
    {
        public DateTime? ExpireDate = null;

        public frmVersionBeta()
        {
            InitializeComponent();
        }

        private void frmVersionBeta_Load(object sender, EventArgs e)
        {
            try
            {
                bool expired = (ExpireDate != null) && (DateTime.Now.Date > ExpireDate.Value.Date);

                button_Ok.Text = Resource.GetString("IDS_OK");
                button_Cancel.Text = Resource.GetString("IDS_Cancel");
                label_Info.Text = Resource.GetString(expired ? "IDS_VersionBetaExpired" : "IDS_VersionBeta");
                if (ExpireDate != null)
                {
                    label_Info.Text += Environment.NewLine + Environment.NewLine + ExpireDate.Value.ToShortDateString();
                }
                button_Ok.Enabled = !expired;
            }
            catch
            {
                button_Ok.Enabled = false;
            }
        }
    }
}
