/*
 * Provides a blank about tab whose Load handler does nothing; it only returns the localized about
 * title as its tab text, the same resource key the software page uses.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Common.Controls
{
    /// <summary>
    /// Can be used as an empty about page
    /// </summary>
    public partial class AboutPage_Empty : AboutPage_Base
    {
        public AboutPage_Empty()
        {
            try
            {
                InitializeComponent();
            }
            catch { }
        }
        private void AboutPage_Empty_Load(object sender, EventArgs e)
        {
            try
            {
            }
            catch { }
        }

        public override string GetTabText()
        {
            return Common.Resource.GetString("IDS_About");
        }
    }
}
