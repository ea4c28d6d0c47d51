/*
 * Shows a release-notes tab page that finds a release document and displays it read-only. On Load,
 * if ReleaseFile was not set beforehand, the path is built from the executable's Doc folder and a
 * localized file name, falling back to the en-us name. If the file exists it is loaded into the
 * rich text box; otherwise RemovePage is called. The print button passes the document chosen in a
 * print dialog to PrintRichTextContents. Exceptions in construction, loading and printing are
 * swallowed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Common.Controls
{
    public partial class AboutPage_Release : AboutPage_Base
    {
        #region Constructors (1)

        public AboutPage_Release()
        {
            try
            {
                InitializeComponent();
            }
            catch
            { }
        }

        #endregion Constructors

        #region Properties (1)

        public string ReleaseFile
        {
            get
            {
                return releaseFile;
            }
            set
            {
                releaseFile = value;
            }
        }

        #endregion Properties

        #region Methods (3)

        // Public Methods (1) 

        public override string GetTabText()
        {
            return Resource.GetString("IDS_Release");
        }

        // Private Methods (2) 

        private void AboutPage_Release_Load(object sender, EventArgs e)
        {
            try
            {
                bool bFileValid = false;
                string releaseFileDirectory = string.Empty;
                // An empty path means no ReleaseFile was set before Load, so a default is built; a
                // caller-set path skips this and is checked as is.
                if (releaseFile.Length == 0)
                {
                    // Load default file into richtextbox.
                    releaseFileDirectory = Path.GetDirectoryName(Application.ExecutablePath);
                    releaseFileDirectory = Path.Combine(releaseFileDirectory, "Doc");
                    releaseFile = Path.Combine(releaseFileDirectory, Resource.GetString("IDS_ReleaseFileName"));
                    // When the localized name has no file in Doc, the name is looked up again for
                    // the en-us culture; that result is checked only by the File.Exists below.
                    if (!File.Exists(ReleaseFile))
                    {
                        // Try English version.
                        CultureInfo cInfo = new CultureInfo("en-us");
                        releaseFile = Path.Combine(releaseFileDirectory, Resource.GetString("IDS_ReleaseFileName", cInfo));
                    }
                }

                bFileValid = File.Exists(releaseFile);
                // With no file found, nothing is loaded, but the tab text and button label are
                // still set afterward.
                if (!bFileValid)
                {
                    RemovePage();
                }
                else
                {
                    richTextBox_Release.LoadFile(releaseFile);
                }

                this.Text = GetTabText();
                printRelease.Text = Resource.GetString("IDS_Print");
            }
            catch
            { }
        }

        private void OnPrintReleasePressed(object sender, EventArgs e)
        {
            try
            {
                PrintDialog printDialog = new PrintDialog();
                // A fresh PrintDocument holds the printer settings chosen in the dialog and is
                // then passed on for printing.
                printDialog.Document = new System.Drawing.Printing.PrintDocument();
                printDialog.UseEXDialog = true;
                if (System.Windows.Forms.DialogResult.OK == printDialog.ShowDialog())
                {
                    this.richTextBox_Release.PrintRichTextContents(printDialog.Document);
                }
            }
            catch
            { }
        }

        #endregion Methods
    }
}
