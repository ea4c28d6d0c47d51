using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

namespace Common.Controls
{
    /// <summary>
    /// Extends the base AboutPge by an about page for the Open Source Software licences
    /// </summary>
    public partial class AboutPage_LicenseOss : AboutPage_Base
    {
        private string licenseFile = string.Empty;
        public string LicenseFile
        {
            get { return licenseFile; }
            set { licenseFile = value; }
        }

        public AboutPage_LicenseOss()
        {
            try
            {
                InitializeComponent();
            }
            catch { }
        }
        private void AboutPage_LicenseOss_Load(object sender, EventArgs e)
        {
            try
            {
                bool success = false;
                string FullPath = string.Empty;

                // if the licenseFile was not set a priori we look up the license file in the Doc directory
                try
                {
                    // Unlike the EULA page, path lookup errors are caught here, so the existence
                    // check still runs and the page can still remove itself.
                    if (licenseFile.Length == 0)
                    {
                        FullPath = Path.GetDirectoryName(Application.ExecutablePath);
                        FullPath = Path.Combine(FullPath, "Doc");
                        licenseFile = Path.Combine(FullPath, Resource.GetString("IDS_OssFileName"));
                        // this is to search by language
                        if (!File.Exists(licenseFile))
                        {
                            // no file by language found, so search by default en-us file
                            CultureInfo ci = new CultureInfo("en-us");
                            // If neither the localised nor the English file exists, the page is
                            // removed below.
                            licenseFile = Path.Combine(FullPath, Resource.GetString("IDS_OssFileName", ci));
                        }
                    }
                }
                catch { }
                // License File must exist
                success = File.Exists(licenseFile);
                if (!success)
                {
                    RemovePage();
                }
                else
                {
                    // This loads as RTF like the EULA page, and a load failure leaves the tab
                    // caption and button text unlocalised.
                    richTextBox_Oss.LoadFile(licenseFile);
                }
                this.Text = GetTabText();
                button_PrintOss.Text = Resource.GetString("IDS_Print");
            }
            catch { }
        }

        private void button_PrintOss_Click(object sender, EventArgs e)
        {
            try
            {
                PrintDialog dlgPrint = new PrintDialog();

                dlgPrint.Document = new PrintDocument();
                dlgPrint.UseEXDialog = true;

                // Open PrinterSetting Dialog to get Printer name, ... selected by user
                if (DialogResult.OK == dlgPrint.ShowDialog())
                {
                    // Print RichTextBox contents
                    this.richTextBox_Oss.PrintRichTextContents(dlgPrint.Document);
                }
            }
            catch { }
        }
        public override string GetTabText()
        {
            // The caption key is IDS_License and not an OSS-specific key.
            return Resource.GetString("IDS_License");
        }

    }
}
