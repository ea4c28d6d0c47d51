/*
 * Collects a controller's LAN address and port in a modal dialog. The caller sets IpAdr and IpPort
 * before showing it, Load copies the address into the text box, and the OK click parses the box
 * and returns the result through IpAdr. Cancel closes through the designer's DialogResult.
 */
using System;
using System.Net;
using System.Windows.Forms;

using Common;

namespace Professional.Forms
{
    /// <summary>
    /// IP address and port of a controller on the LAN. OK is taken only with a valid address;
    /// 0.0.0.0 (no address yet) is shown as an empty box.
    /// </summary>
    public partial class frmConnectLan : Form
    {
        /// <summary>
        /// Stays null until a caller assigns it or OK accepts a parsed address.
        /// </summary>
        private IPAddress ipAdr = null;

        public IPAddress IpAdr
        {
            get { return ipAdr; }
            set { ipAdr = value; }
        }

        public int IpPort
        {
            get { return (int)numericUpDown_Port.Value; }
            // Clamps to the control's 1..65535 range first, because NumericUpDown throws on an
            // out-of-range Value; 70000 becomes 65535 and 0 becomes 1.
            set { numericUpDown_Port.Value = Math.Max(numericUpDown_Port.Minimum, Math.Min(numericUpDown_Port.Maximum, value)); }
        }

        public frmConnectLan()
        {
            InitializeComponent();
        }

        private void frmConnectLan_Load(object sender, EventArgs e)
        {
            try
            {
                Text = Resource.GetString("IDS_Connect") + " (" + Resource.GetString("IDS_LAN") + ")";
                label_IpAddress.Text = Resource.GetString("IDS_Address");
                label_Port.Text = Resource.GetString("IDS_Port");
                button_Ok.Text = Resource.GetString("IDS_OK");
                button_Cancel.Text = Resource.GetString("IDS_Cancel");
                label_Error.Text = string.Empty;
                textBox_IpAddress.Text = (ipAdr == null || ipAdr.Equals(IPAddress.Any)) ? string.Empty : ipAdr.ToString();
            }
            catch { }
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            IPAddress ip;
            if (IPAddress.TryParse(textBox_IpAddress.Text.Trim(), out ip) && !ip.Equals(IPAddress.Any))
            {
                ipAdr = ip;
                // Set here, because the designer gives button_Ok no DialogResult, so only a valid
                // address closes with OK.
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                label_Error.Text = Resource.GetString("IDS_Invalid") + ": " + Resource.GetString("IDS_Address");
                textBox_IpAddress.Focus();
            }
        }
    }
}
