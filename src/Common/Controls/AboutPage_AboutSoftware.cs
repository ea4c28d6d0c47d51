using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Common;
using static Common.Interfaces.LogbookTypes;
using System.Reflection;
using Microsoft.Win32;

namespace Common.Controls
{
    /// <summary>
    /// Extends the base AboutPge by an about page for the software
    /// </summary>
    public partial class AboutPage_AboutSoftware : AboutPage_Base
    {
        /// <summary>
        /// Exposes the picture box image so a host can set the logo; the Load handler overwrites it
        /// when the "syrovio" bitmap loads without throwing.
        /// </summary>
        public Image Image
        {
            get { return pic_AboutSoftwareCompany.Image; }
            set { pic_AboutSoftwareCompany.Image = value; }
        }

        public AboutPage_AboutSoftware()
        {
            try
            {
                InitializeComponent();
            }
            catch { }
        }
        private void AboutPage_AboutSoftware_Load(object sender, EventArgs e)
        {
            try
            {
                string installedDotNetVersion = string.Empty;

                // Values are filled before the titles, so a failing Resource lookup below still
                // leaves the values visible.
                RefreshAboutSoftwareData();
                this.Text = GetTabText();
                label_AboutSoftwareCopyrightTitle.Text          = Resource.GetString("IDS_Copyright");
                label_AboutSoftwareSoftwareVersionTitle.Text    = Resource.GetString("IDS_VersionSoftware");
                label_AboutSoftwareInstalledDotNetVersionTitle.Text = Resource.GetString("IDS_InstalledDotNetVersions");
                label_AboutSoftwareWindowsVersionTitle.Text     = Resource.GetString("IDS_WindowsVersion");
                label_AboutSoftwareHomepageTitle.Text           = Resource.GetString("IDS_Homepage");
                string hp = Resource.GetString("IDS_HomepageSyrovioSoftware");
                label_AboutSoftwareUserNameTitle.Text = Resource.GetString("IDS_UserName");

                label_AboutSoftwareHomepage.Text                = hp;
                // Registers one link spanning the whole text, with the text itself as LinkData for
                // the click handler; a 20-character homepage string gives a link from 0 with
                // length 20.
                label_AboutSoftwareHomepage.Links.Add(0, label_AboutSoftwareHomepage.Text.Length, label_AboutSoftwareHomepage.Text);
                try
                {
                    // A bitmap that cannot be loaded is caught here, so the titles above stay set
                    // and the logo keeps whatever the Image property assigned.
                    pic_AboutSoftwareCompany.Image = Resource.GetBitmap("syrovio", "LibrarySyrovio");
                }
                catch {}
            }
            catch { }
        }
        public override string GetTabText()
        {
            return Resource.GetString("IDS_About");
        }

        private void label_AboutSoftwareHomepage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // LinkData is the homepage string registered in Load; the as cast yields null if
                // it is not a string.
                string targetUrl = e.Link.LinkData as string;
                startProcess(targetUrl);
            }
            catch{}
        }
        private void startProcess(string target)
        {
            try
            {
                // The target is passed to Process.Start as is; any exception is logged together
                // with the target instead of being rethrown.
                System.Diagnostics.Process.Start(target);
            }
            catch (Exception E)
            {
                string message = Resource.GetString("IDS_E_StartingProcess") + " " + target;
                Common.ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, E, message);
            }
        }
        public void RefreshAboutSoftwareData()
        {
            // InvokeRequired is true when the caller runs on a thread other than the one that
            // created the control; Invoke then runs the refresh synchronously on that thread, and
            // any exception from it is swallowed.
            if (this.InvokeRequired)
            {
                try
                {
                    TypeDlgAboutSoftwareUniData d = new TypeDlgAboutSoftwareUniData(DlgRefreshAboutSoftwareData);
                    this.Invoke(d);
                }
                catch { }
            }
            else
            {
                DlgRefreshAboutSoftwareData();
            }
        }
        private delegate void TypeDlgAboutSoftwareUniData();

        private void DlgRefreshAboutSoftwareData()
        {
            try
            {
                string installedDotNetVersion = string.Empty;
                label_AboutSoftwareName.Text = string.Empty;
                
                // The unknown placeholder goes into all three labels first; the .NET label keeps
                // it when the version string comes back empty.
                label_AboutSoftwareCopyright.Text 			= "<"+Resource.GetString("IDS_Unknown")+">";
                label_AboutSoftwareSoftwareVersion.Text     = label_AboutSoftwareCopyright.Text;
                label_AboutSoftwareInstalledDotNetVersion.Text = label_AboutSoftwareCopyright.Text;

                label_AboutSoftwareName.Text = System.Windows.Forms.Application.ProductName;
                label_AboutSoftwareCopyright.Text = System.Windows.Forms.Application.ProductName;
                // Shows as "name ( domain)".
                label_AboutSoftwareUserName.Text = System.Environment.UserName + " ( " + System.Environment.UserDomainName + ")";

                // Copyright
                Assembly assembly = Assembly.GetEntryAssembly();
                if (null != assembly)
                {
                    string copyright = string.Empty;
                    object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                    if ((null != attributes) && (0 < attributes.Length))
                    {
                        copyright = ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
                    }
                    if (!string.IsNullOrEmpty(copyright))
                    {
                        label_AboutSoftwareCopyright.Text = copyright;
                    }
                }

                // Prog version
                label_AboutSoftwareSoftwareVersion.Text = Version.GetProgVersion(true, true);
                installedDotNetVersion = SystemUtil.GetAllInstalledDotNetVersions();
                if (0 != installedDotNetVersion.Length)
                {
                    label_AboutSoftwareInstalledDotNetVersion.Text = installedDotNetVersion;
                }

                // Windows version
                label_AboutSoftwareWindowsVersion.Text = SystemUtil.GetWindowsVersion();
            }
            catch { }
        }

    }
}
