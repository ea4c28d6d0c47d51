using System;
using System.Windows.Forms;

using Common;

namespace Professional.Forms
{
    /// <summary>
    /// Asks for a number of copies; the caller sets the title and the range of NumericUpDown_Amount.
    /// </summary>
    public partial class frmCopy : Form
    {
        public NumericUpDown NumericUpDown_Amount
        {
            get { return numericUpDown_Amount; }
        }

        public frmCopy()
        {
            InitializeComponent();
        }

        private void frmCopy_Load(object sender, EventArgs e)
        {
            try
            {
                label_Amount.Text = Resource.GetString("IDS_Amount");
                button_Ok.Text = Resource.GetString("IDS_OK");
                button_Cancel.Text = Resource.GetString("IDS_Cancel");
            }
            catch { }
        }
    }
}
