using System;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

namespace Common.Controls
{
    /// <summary>
    /// Extends the base AboutPge by an about page for the EULA
    /// </summary>
    public partial class AboutPage_EULA : AboutPage_Base
    {
        private string eulaFile = string.Empty;
        public string EulaFile
        {
            get { return eulaFile; }
            set { eulaFile = value; }
        }

        public AboutPage_EULA()
        {
            try
            {
                InitializeComponent();
            }
            catch {}
        }
        private void AboutPage_EULA_Load(object sender, EventArgs e)
        {
            try
            {
                bool success = false;
                string FullPath = string.Empty;

                // if the eulaFile was not set a priori we look up the eula file in the Doc directory
                if (eulaFile.Length == 0)
                {
                    FullPath = Path.GetDirectoryName(Application.ExecutablePath);
                    FullPath = Path.Combine(FullPath, "Doc");
                    eulaFile = Path.Combine(FullPath, Resource.GetString("IDS_EulaFileName"));
                    // this is to search by language
                    if (!File.Exists(eulaFile))
                    {
                        // no file by language found, so search by default en-us file
                        CultureInfo ci = new CultureInfo("en-us");
                        // Uses the English file name without checking it exists; the check after
                        // this branch decides whether the page stays.
                        eulaFile = Path.Combine(FullPath, Resource.GetString("IDS_EulaFileName", ci));
                    }
                }

                // eula File must exist
                success = File.Exists(eulaFile);
                if (!success)
                {
                    // Without any file the page removes itself from its host instead of showing an
                    // empty text box.
                    RemovePage();
                }
                else
                {
                    // LoadFile without a stream type expects RTF content, so a plain text file
                    // throws and skips the caption updates below.
                    richTextBox_EULA.LoadFile(eulaFile);
                }
                this.Text = GetTabText();
                printEula.Text = Resource.GetString("IDS_Print");
            }
            catch { }
        }
        private void OnPrintEulaPressed(object sender, EventArgs e)
        {
            try
            {
                // A new PrintDocument is created for each press, so no printer settings carry over
                // between presses.
                PrintDialog dlgPrint = new PrintDialog();

                dlgPrint.Document = new PrintDocument();
                dlgPrint.UseEXDialog = true;

                // Open PrinterSetting Dialog to get Printer name, ... selected by user
                if (DialogResult.OK == dlgPrint.ShowDialog())
                {
                    // Print RichTextBox contents
                    this.richTextBox_EULA.PrintRichTextContents(dlgPrint.Document);
                }
            }
            catch { }
        }

        public override string GetTabText()
        {
            return Resource.GetString("IDS_EULA");
        }
    }
}
