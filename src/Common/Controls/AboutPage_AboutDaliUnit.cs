using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.Text;

using DaliCommunication;
using DaliCommunication.Adapter;

using static Common.Interfaces.LogbookTypes;

namespace Common.Controls
{
    /// <summary>
    /// Each value label sits in the same row as its matching ...Title label; titles are set once at
    /// Load, values on every refresh.
    /// </summary>
    public class AboutPage_AboutDaliUnit : AboutPage_Base
    {
        #region ComponentData
        private System.Windows.Forms.Label label_AboutDaliUnitUserName;
        private System.Windows.Forms.Label label_AboutDaliUnitUserNameTitle;
        private System.Windows.Forms.Label label_AboutDaliUnitWindowsVersion;
        private System.Windows.Forms.Label label_AboutDaliUnitWindowsVersionTitle;
        private System.Windows.Forms.Label label_AboutDaliUnitGTIN;
        private System.Windows.Forms.Label label_AboutDaliUnitGTIN_Title;
        private System.Windows.Forms.Label label_AboutDaliUnitInstalledDotNetVersion;
        private System.Windows.Forms.Label label_AboutDaliUnitInstalledDotNetVersionTitle;
        private System.Windows.Forms.PictureBox pic_AboutDaliUnitCompany;
        private System.Windows.Forms.Label label_AboutDaliUnitFirmwareVersion;
        private System.Windows.Forms.Label label_AboutDaliUnitFirmwareVersionTitle;
        private System.Windows.Forms.Label label_AboutDaliUnitSoftwareVersion;
        private System.Windows.Forms.Label label_AboutDaliUnitSoftwareVersionTitle;
        private System.Windows.Forms.Label label_AboutDaliUnitCopyright;
        private System.Windows.Forms.Label label_AboutDaliUnitCopyrightTitle;
        private System.Windows.Forms.Label label_AboutDaliUnitHomepageTitle;
        private System.Windows.Forms.Label label_AboutDaliUnitSerial;
        private System.Windows.Forms.Label label_AboutDaliUnitSerialTitle;
        private System.Windows.Forms.Label label_AboutDaliUnitProduct;
        private System.Windows.Forms.Label label_AboutDaliUnitProductTitle;
        private System.Windows.Forms.Label label_AboutDaliUnitHardware;
        private System.Windows.Forms.Label label_AboutDaliUnitName;
        private System.Windows.Forms.LinkLabel label_AboutDaliUnitHomepage;
        private System.Windows.Forms.Label label_AboutDaliUnitHardwareTitle;
        #endregion //ComponentData
        #region ControlData
        /// <summary>
        /// Null means no unit is shown; the refresh then leaves serial, hardware, GTIN, product and
        /// firmware at the unknown placeholder.
        /// </summary>
        private DaliCommunication.DaliUnit_Base daliUnitAboutDaliUnit = null;
        /// <summary>
        /// Picks which firmware string the refresh shows: versionShort when true, version when
        /// false.
        /// </summary>
        private bool useShortFirmwareVersion = false;
        #endregion //ControlData
        #region PublicProperties
        /// <summary>
        /// Write-only and does not refresh by itself; the new unit appears at the next Load or
        /// Enter.
        /// </summary>
        public DaliCommunication.DaliUnit_Base DaliUnitAboutDaliUnit
        {
            set { daliUnitAboutDaliUnit = value; }
        }
        /// <summary>
        /// Write-only, like DaliUnitAboutDaliUnit; it is read only inside
        /// DlgRefreshAboutDaliUnitData.
        /// </summary>
        public bool UseShortFirmwareVersion
        {
            set { useShortFirmwareVersion = value; }
        }
        #endregion //PublicProperties

        #region Constructors
        /// <summary>
        /// Any exception, including a failed bitmap lookup, is swallowed so the control can still
        /// be constructed without its logo.
        /// </summary>
        public AboutPage_AboutDaliUnit()
        {
            try
            {
                InitializeComponent();

                pic_AboutDaliUnitCompany.Image = Resource.GetBitmap("Syrovio", "LibrarySyrovio");
            }
            catch { }
        }
        #endregion //Constructors

        #region FormEvents
        /// <summary>
        /// Fills the values first, then sets the tab text and all localized captions; an exception
        /// in any step silently skips the steps after it.
        /// </summary>
        private void AboutPage_AboutDaliUnit_Load(object sender, EventArgs e)
        {
            try
            {
                string s = string.Empty;

                RefreshAboutDaliUnitData();

                this.Text = GetTabText();

                label_AboutDaliUnitSerialTitle.Text = Resource.GetString("IDS_Serial");
                label_AboutDaliUnitHardwareTitle.Text = Resource.GetString("IDS_Hardware");
                label_AboutDaliUnitProductTitle.Text = Resource.GetString("IDS_Product");
                label_AboutDaliUnitCopyrightTitle.Text = Resource.GetString("IDS_Copyright");
                label_AboutDaliUnitSoftwareVersionTitle.Text = Resource.GetString("IDS_VersionSoftware");
                label_AboutDaliUnitFirmwareVersionTitle.Text = Resource.GetString("IDS_VersionFirmware");
                label_AboutDaliUnitInstalledDotNetVersionTitle.Text = Resource.GetString("IDS_InstalledDotNetVersions");
                label_AboutDaliUnitWindowsVersionTitle.Text = Resource.GetString("IDS_WindowsVersion");
                label_AboutDaliUnitHomepageTitle.Text = Resource.GetString("IDS_Homepage");

                s = Resource.GetString("IDS_HomepageSyrovioSoftware");
                label_AboutDaliUnitUserNameTitle.Text = Resource.GetString("IDS_UserName");
                label_AboutDaliUnitHomepage.Text = s;
                // The link spans the whole text and carries that text as LinkData, which the
                // LinkClicked handler hands to startProcess.
                label_AboutDaliUnitHomepage.Links.Add(0, label_AboutDaliUnitHomepage.Text.Length, label_AboutDaliUnitHomepage.Text);
                label_AboutDaliUnitGTIN_Title.Text = Resource.GetString("IDS_GTIN");

                try
                {
                    // Caught on its own so a missing image does not skip the Parent.Enter hookup
                    // below.
                    pic_AboutDaliUnitCompany.Image = Resource.GetBitmap("syrovio", "LibrarySyrovio");
                }
                catch { }

                // If the control has no parent yet at Load, only its own Enter event triggers
                // later refreshes.
                if (Parent != null)
                {
                    Parent.Enter += new EventHandler(AboutPage_AboutDaliUnit_Enter);
                }
            }
            catch
            { }
        }
        #endregion //FormEvents
        #region ButtonEvents
        /// <summary>
        /// Starts whatever string was stored as LinkData at Load; any failure to start it is logged
        /// by startProcess rather than thrown.
        /// </summary>
        private void label_AboutDaliUnitHomepage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string s = e.Link.LinkData as string;

            startProcess(s);
        }
        #endregion //ButtonEvents

        #region PublicMethods
        /// <summary>
        /// Used at Load as this control's Text.
        /// </summary>
        public override string GetTabText()
        {
            return Resource.GetString("IDS_About");
        }

        /// <summary>
        /// A failure to start the target is not rethrown; it is logged as an error with the
        /// localized message followed by the target string.
        /// </summary>
        private void startProcess(string target)
        {
            try
            {
                Process.Start(target);
            }
            catch (Exception ex)
            {
                string s = Resource.GetString("IDS_E_StartingProcess") + " " + target;
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, ex, s);
            }
        }
        #endregion //PublicMethods
        #region PrivateMethods
        /// <summary>
        /// Parameterless so it matches DlgRefreshAboutDaliUnitData for Control.Invoke.
        /// </summary>
        private delegate void TypeDlgAboutDaliUniData();

        /// <summary>
        /// Safe to call from any thread: off the UI thread it marshals through Invoke, which blocks
        /// until the refresh ends; errors from Invoke, for example when no handle exists, are
        /// swallowed.
        /// </summary>
        public void RefreshAboutDaliUnitData()
        {
            if (InvokeRequired)
            {
                try
                {
                    TypeDlgAboutDaliUniData RfrAboutDaliUnitData = new TypeDlgAboutDaliUniData(DlgRefreshAboutDaliUnitData);
                    this.Invoke(RfrAboutDaliUnitData, null);
                }
                catch { }
            }
            else
            {
                DlgRefreshAboutDaliUnitData();
            }
        }

        /// <summary>
        /// Works in two passes: every value label is first reset to the placeholder, then each is
        /// overwritten only where a usable value exists, so a field with no data never shows stale
        /// text from an earlier unit. An exception stops the method quietly, leaving later labels
        /// at the placeholder.
        /// </summary>
        private void DlgRefreshAboutDaliUnitData()
        {
            try
            {
                string s = string.Empty;

                label_AboutDaliUnitName.Text = string.Empty;
                // Wraps the localized text in angle brackets, e.g. a resource text Unknown becomes
                // <Unknown>; the following labels copy this string.
                label_AboutDaliUnitSerial.Text = '<' + Resource.GetString("IDS_Unknown") + '>';
                label_AboutDaliUnitHardware.Text = label_AboutDaliUnitSerial.Text;
                label_AboutDaliUnitProduct.Text = label_AboutDaliUnitSerial.Text;
                label_AboutDaliUnitCopyright.Text = label_AboutDaliUnitSerial.Text;
                label_AboutDaliUnitSoftwareVersion.Text = label_AboutDaliUnitSerial.Text;
                label_AboutDaliUnitFirmwareVersion.Text = label_AboutDaliUnitSerial.Text;
                label_AboutDaliUnitInstalledDotNetVersion.Text = label_AboutDaliUnitSerial.Text;
                label_AboutDaliUnitGTIN.Text = label_AboutDaliUnitSerial.Text;

                label_AboutDaliUnitName.Text = Application.ProductName;
                label_AboutDaliUnitCopyright.Text = Application.ProductName;
                // Produces, for example, "operator ( WORKGROUP)" for user operator in domain
                // WORKGROUP.
                label_AboutDaliUnitUserName.Text = Environment.UserName + " ( " + Environment.UserDomainName + ")";

                Assembly thisExe;
                thisExe = System.Reflection.Assembly.GetEntryAssembly();

                if (thisExe != null)
                {
                    string copyright = string.Empty;
                    object[] customAttributes = thisExe.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                    if (customAttributes != null && customAttributes.Length > 0)
                    {
                        copyright = ((AssemblyCopyrightAttribute)customAttributes[0]).Copyright;
                    }
                    if (!string.IsNullOrEmpty(copyright))
                    {
                        label_AboutDaliUnitCopyright.Text = copyright;
                    }
                }

                label_AboutDaliUnitSoftwareVersion.Text = Version.GetProgVersion(true, true);

                // Serial, hardware and GTIN are shown only while the unit reports online, and each
                // only when its property is marked valid.
                if (daliUnitAboutDaliUnit != null && daliUnitAboutDaliUnit.IsOnline())
                {
                    if (daliUnitAboutDaliUnit.daliUnitProperties.serialNumber.Valid)
                    {
                        label_AboutDaliUnitSerial.Text = daliUnitAboutDaliUnit.daliUnitProperties.serialNumber.Text;                        
                    }
                    if (daliUnitAboutDaliUnit.daliUnitProperties.hardwareId.Valid)
                    {
                        // The raw hardware number is cast to Firmware.Hardware and converted to a
                        // display name by Firmware.GetNameHW.
                        label_AboutDaliUnitHardware.Text = Firmware.GetNameHW((Firmware.Hardware)daliUnitAboutDaliUnit.daliUnitProperties.hardwareId.Wert);                        
                    }

                    if (daliUnitAboutDaliUnit.daliUnitProperties.gtin.Valid)
                    {
                        label_AboutDaliUnitGTIN.Text = daliUnitAboutDaliUnit.daliUnitProperties.gtin.Text;
                    }
                }

                // Product and firmware need only a non-null unit, so they are shown from stored
                // properties even when the unit is offline.
                if (daliUnitAboutDaliUnit != null)
                {
                    if (daliUnitAboutDaliUnit.daliUnitProperties.productId.Valid)
                    {
                        label_AboutDaliUnitProduct.Text = Firmware.GetNameProduct((Firmware.Product)daliUnitAboutDaliUnit.daliUnitProperties.productId.Wert);
                    }

                    if (useShortFirmwareVersion)
                    {
                        // An empty string keeps the placeholder in place.
                        if (daliUnitAboutDaliUnit.daliUnitProperties.versionShort.Length > 0)
                        {
                            label_AboutDaliUnitFirmwareVersion.Text = daliUnitAboutDaliUnit.daliUnitProperties.versionShort;
                        }
                    }
                    else
                    {
                        if (daliUnitAboutDaliUnit.daliUnitProperties.version.Length > 0)
                        {
                            label_AboutDaliUnitFirmwareVersion.Text = daliUnitAboutDaliUnit.daliUnitProperties.version;
                        }
                    }
                }

                s = SystemUtil.GetAllInstalledDotNetVersions();
                // An empty result keeps the placeholder; the Windows version below is written
                // unconditionally.
                if (s.Length > 0)
                {
                    label_AboutDaliUnitInstalledDotNetVersion.Text = s;
                }

                label_AboutDaliUnitWindowsVersion.Text = SystemUtil.GetWindowsVersion();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Wired to this control's Enter in the designer code and to the parent's Enter at Load, so
        /// entering either refreshes all values.
        /// </summary>
        private void AboutPage_AboutDaliUnit_Enter(object sender, EventArgs e)
        {
            try
            {
                RefreshAboutDaliUnitData();
            }
            catch  { }
        }
        #endregion //PrivateMethods
        #region DesignerCode
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the child labels belong to Controls
            // and are disposed by base.Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            label_AboutDaliUnitUserName = new System.Windows.Forms.Label();
            label_AboutDaliUnitUserNameTitle = new System.Windows.Forms.Label();
            label_AboutDaliUnitWindowsVersion = new System.Windows.Forms.Label();
            label_AboutDaliUnitWindowsVersionTitle = new System.Windows.Forms.Label();
            label_AboutDaliUnitGTIN = new System.Windows.Forms.Label();
            label_AboutDaliUnitGTIN_Title = new System.Windows.Forms.Label();
            label_AboutDaliUnitInstalledDotNetVersion = new System.Windows.Forms.Label();
            label_AboutDaliUnitInstalledDotNetVersionTitle = new System.Windows.Forms.Label();
            pic_AboutDaliUnitCompany = new System.Windows.Forms.PictureBox();
            label_AboutDaliUnitFirmwareVersion = new System.Windows.Forms.Label();
            label_AboutDaliUnitFirmwareVersionTitle = new System.Windows.Forms.Label();
            label_AboutDaliUnitSoftwareVersion = new System.Windows.Forms.Label();
            label_AboutDaliUnitSoftwareVersionTitle = new System.Windows.Forms.Label();
            label_AboutDaliUnitCopyright = new System.Windows.Forms.Label();
            label_AboutDaliUnitCopyrightTitle = new System.Windows.Forms.Label();
            label_AboutDaliUnitHomepageTitle = new System.Windows.Forms.Label();
            label_AboutDaliUnitSerial = new System.Windows.Forms.Label();
            label_AboutDaliUnitSerialTitle = new System.Windows.Forms.Label();
            label_AboutDaliUnitProduct = new System.Windows.Forms.Label();
            label_AboutDaliUnitProductTitle = new System.Windows.Forms.Label();
            label_AboutDaliUnitHardware = new System.Windows.Forms.Label();
            label_AboutDaliUnitName = new System.Windows.Forms.Label();
            label_AboutDaliUnitHomepage = new System.Windows.Forms.LinkLabel();
            label_AboutDaliUnitHardwareTitle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pic_AboutDaliUnitCompany)).BeginInit();
            this.SuspendLayout();
            // 
            // label_AboutDaliUnitUserName
            // 
            this.label_AboutDaliUnitUserName.AutoSize = true;
            this.label_AboutDaliUnitUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitUserName.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitUserName.Location = new System.Drawing.Point(223, 325);
            this.label_AboutDaliUnitUserName.Name = "label_AboutDaliUnitUserName";
            this.label_AboutDaliUnitUserName.Size = new System.Drawing.Size(17, 13);
            this.label_AboutDaliUnitUserName.TabIndex = 64;
            this.label_AboutDaliUnitUserName.Text = "xx";
            // 
            // label_AboutDaliUnitUserNameTitle
            // 
            this.label_AboutDaliUnitUserNameTitle.AutoSize = true;
            this.label_AboutDaliUnitUserNameTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitUserNameTitle.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitUserNameTitle.Location = new System.Drawing.Point(50, 325);
            this.label_AboutDaliUnitUserNameTitle.Name = "label_AboutDaliUnitUserNameTitle";
            this.label_AboutDaliUnitUserNameTitle.Size = new System.Drawing.Size(63, 13);
            this.label_AboutDaliUnitUserNameTitle.TabIndex = 63;
            this.label_AboutDaliUnitUserNameTitle.Text = "Username";
            // 
            // label_AboutDaliUnitWindowsVersion
            // 
            this.label_AboutDaliUnitWindowsVersion.AutoSize = true;
            this.label_AboutDaliUnitWindowsVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitWindowsVersion.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitWindowsVersion.Location = new System.Drawing.Point(223, 281);
            this.label_AboutDaliUnitWindowsVersion.Name = "label_AboutDaliUnitWindowsVersion";
            this.label_AboutDaliUnitWindowsVersion.Size = new System.Drawing.Size(17, 13);
            this.label_AboutDaliUnitWindowsVersion.TabIndex = 62;
            this.label_AboutDaliUnitWindowsVersion.Text = "xx";
            // 
            // label_AboutDaliUnitWindowsVersionTitle
            // 
            this.label_AboutDaliUnitWindowsVersionTitle.AutoSize = true;
            this.label_AboutDaliUnitWindowsVersionTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitWindowsVersionTitle.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitWindowsVersionTitle.Location = new System.Drawing.Point(50, 281);
            this.label_AboutDaliUnitWindowsVersionTitle.Name = "label_AboutDaliUnitWindowsVersionTitle";
            this.label_AboutDaliUnitWindowsVersionTitle.Size = new System.Drawing.Size(103, 13);
            this.label_AboutDaliUnitWindowsVersionTitle.TabIndex = 61;
            this.label_AboutDaliUnitWindowsVersionTitle.Text = "Windows version";
            // 
            // label_AboutDaliUnitGTIN
            // 
            this.label_AboutDaliUnitGTIN.AutoSize = true;
            this.label_AboutDaliUnitGTIN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitGTIN.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitGTIN.Location = new System.Drawing.Point(223, 149);
            this.label_AboutDaliUnitGTIN.Name = "label_AboutDaliUnitGTIN";
            this.label_AboutDaliUnitGTIN.Size = new System.Drawing.Size(17, 13);
            this.label_AboutDaliUnitGTIN.TabIndex = 60;
            this.label_AboutDaliUnitGTIN.Text = "xx";
            // 
            // label_AboutDaliUnitGTIN_Title
            // 
            this.label_AboutDaliUnitGTIN_Title.AutoSize = true;
            this.label_AboutDaliUnitGTIN_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitGTIN_Title.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitGTIN_Title.Location = new System.Drawing.Point(50, 149);
            this.label_AboutDaliUnitGTIN_Title.Name = "label_AboutDaliUnitGTIN_Title";
            this.label_AboutDaliUnitGTIN_Title.Size = new System.Drawing.Size(37, 13);
            this.label_AboutDaliUnitGTIN_Title.TabIndex = 59;
            this.label_AboutDaliUnitGTIN_Title.Text = "GTIN";
            // 
            // label_AboutDaliUnitInstalledDotNetVersion
            // 
            this.label_AboutDaliUnitInstalledDotNetVersion.AutoSize = true;
            this.label_AboutDaliUnitInstalledDotNetVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitInstalledDotNetVersion.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitInstalledDotNetVersion.Location = new System.Drawing.Point(223, 303);
            this.label_AboutDaliUnitInstalledDotNetVersion.Name = "label_AboutDaliUnitInstalledDotNetVersion";
            this.label_AboutDaliUnitInstalledDotNetVersion.Size = new System.Drawing.Size(17, 13);
            this.label_AboutDaliUnitInstalledDotNetVersion.TabIndex = 58;
            this.label_AboutDaliUnitInstalledDotNetVersion.Text = "xx";
            // 
            // label_AboutDaliUnitInstalledDotNetVersionTitle
            // 
            this.label_AboutDaliUnitInstalledDotNetVersionTitle.AutoSize = true;
            this.label_AboutDaliUnitInstalledDotNetVersionTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitInstalledDotNetVersionTitle.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitInstalledDotNetVersionTitle.Location = new System.Drawing.Point(50, 303);
            this.label_AboutDaliUnitInstalledDotNetVersionTitle.Name = "label_AboutDaliUnitInstalledDotNetVersionTitle";
            this.label_AboutDaliUnitInstalledDotNetVersionTitle.Size = new System.Drawing.Size(134, 13);
            this.label_AboutDaliUnitInstalledDotNetVersionTitle.TabIndex = 57;
            this.label_AboutDaliUnitInstalledDotNetVersionTitle.Text = "Installed .Net versions";
            // 
            // pic_AboutDaliUnitCompany
            // 
            this.pic_AboutDaliUnitCompany.Location = new System.Drawing.Point(3, 3);
            this.pic_AboutDaliUnitCompany.Name = "pic_AboutDaliUnitCompany";
            this.pic_AboutDaliUnitCompany.Size = new System.Drawing.Size(70, 84);
            this.pic_AboutDaliUnitCompany.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_AboutDaliUnitCompany.TabIndex = 56;
            this.pic_AboutDaliUnitCompany.TabStop = false;
            // 
            // label_AboutDaliUnitFirmwareVersion
            // 
            this.label_AboutDaliUnitFirmwareVersion.AutoSize = true;
            this.label_AboutDaliUnitFirmwareVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitFirmwareVersion.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitFirmwareVersion.Location = new System.Drawing.Point(223, 193);
            this.label_AboutDaliUnitFirmwareVersion.Name = "label_AboutDaliUnitFirmwareVersion";
            this.label_AboutDaliUnitFirmwareVersion.Size = new System.Drawing.Size(17, 13);
            this.label_AboutDaliUnitFirmwareVersion.TabIndex = 49;
            this.label_AboutDaliUnitFirmwareVersion.Text = "xx";
            // 
            // label_AboutDaliUnitFirmwareVersionTitle
            // 
            this.label_AboutDaliUnitFirmwareVersionTitle.AutoSize = true;
            this.label_AboutDaliUnitFirmwareVersionTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitFirmwareVersionTitle.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitFirmwareVersionTitle.Location = new System.Drawing.Point(50, 193);
            this.label_AboutDaliUnitFirmwareVersionTitle.Name = "label_AboutDaliUnitFirmwareVersionTitle";
            this.label_AboutDaliUnitFirmwareVersionTitle.Size = new System.Drawing.Size(102, 13);
            this.label_AboutDaliUnitFirmwareVersionTitle.TabIndex = 48;
            this.label_AboutDaliUnitFirmwareVersionTitle.Text = "Firmware version";
            // 
            // label_AboutDaliUnitSoftwareVersion
            // 
            this.label_AboutDaliUnitSoftwareVersion.AutoSize = true;
            this.label_AboutDaliUnitSoftwareVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitSoftwareVersion.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitSoftwareVersion.Location = new System.Drawing.Point(223, 105);
            this.label_AboutDaliUnitSoftwareVersion.Name = "label_AboutDaliUnitSoftwareVersion";
            this.label_AboutDaliUnitSoftwareVersion.Size = new System.Drawing.Size(17, 13);
            this.label_AboutDaliUnitSoftwareVersion.TabIndex = 43;
            this.label_AboutDaliUnitSoftwareVersion.Text = "xx";
            // 
            // label_AboutDaliUnitSoftwareVersionTitle
            // 
            this.label_AboutDaliUnitSoftwareVersionTitle.AutoSize = true;
            this.label_AboutDaliUnitSoftwareVersionTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitSoftwareVersionTitle.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitSoftwareVersionTitle.Location = new System.Drawing.Point(50, 105);
            this.label_AboutDaliUnitSoftwareVersionTitle.Name = "label_AboutDaliUnitSoftwareVersionTitle";
            this.label_AboutDaliUnitSoftwareVersionTitle.Size = new System.Drawing.Size(102, 13);
            this.label_AboutDaliUnitSoftwareVersionTitle.TabIndex = 42;
            this.label_AboutDaliUnitSoftwareVersionTitle.Text = "Software version";
            // 
            // label_AboutDaliUnitCopyright
            // 
            this.label_AboutDaliUnitCopyright.AutoSize = true;
            this.label_AboutDaliUnitCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitCopyright.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitCopyright.Location = new System.Drawing.Point(223, 259);
            this.label_AboutDaliUnitCopyright.Name = "label_AboutDaliUnitCopyright";
            this.label_AboutDaliUnitCopyright.Size = new System.Drawing.Size(17, 13);
            this.label_AboutDaliUnitCopyright.TabIndex = 55;
            this.label_AboutDaliUnitCopyright.Text = "xx";
            // 
            // label_AboutDaliUnitCopyrightTitle
            // 
            this.label_AboutDaliUnitCopyrightTitle.AutoSize = true;
            this.label_AboutDaliUnitCopyrightTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitCopyrightTitle.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitCopyrightTitle.Location = new System.Drawing.Point(50, 259);
            this.label_AboutDaliUnitCopyrightTitle.Name = "label_AboutDaliUnitCopyrightTitle";
            this.label_AboutDaliUnitCopyrightTitle.Size = new System.Drawing.Size(60, 13);
            this.label_AboutDaliUnitCopyrightTitle.TabIndex = 54;
            this.label_AboutDaliUnitCopyrightTitle.Text = "Copyright";
            // 
            // label_AboutDaliUnitHomepageTitle
            // 
            this.label_AboutDaliUnitHomepageTitle.AutoSize = true;
            this.label_AboutDaliUnitHomepageTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitHomepageTitle.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitHomepageTitle.Location = new System.Drawing.Point(50, 237);
            this.label_AboutDaliUnitHomepageTitle.Name = "label_AboutDaliUnitHomepageTitle";
            this.label_AboutDaliUnitHomepageTitle.Size = new System.Drawing.Size(67, 13);
            this.label_AboutDaliUnitHomepageTitle.TabIndex = 52;
            this.label_AboutDaliUnitHomepageTitle.Text = "Homepage";
            // 
            // label_AboutDaliUnitSerial
            // 
            this.label_AboutDaliUnitSerial.AutoSize = true;
            this.label_AboutDaliUnitSerial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitSerial.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitSerial.Location = new System.Drawing.Point(223, 215);
            this.label_AboutDaliUnitSerial.Name = "label_AboutDaliUnitSerial";
            this.label_AboutDaliUnitSerial.Size = new System.Drawing.Size(17, 13);
            this.label_AboutDaliUnitSerial.TabIndex = 51;
            this.label_AboutDaliUnitSerial.Text = "xx";
            // 
            // label_AboutDaliUnitSerialTitle
            // 
            this.label_AboutDaliUnitSerialTitle.AutoSize = true;
            this.label_AboutDaliUnitSerialTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitSerialTitle.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitSerialTitle.Location = new System.Drawing.Point(50, 215);
            this.label_AboutDaliUnitSerialTitle.Name = "label_AboutDaliUnitSerialTitle";
            this.label_AboutDaliUnitSerialTitle.Size = new System.Drawing.Size(39, 13);
            this.label_AboutDaliUnitSerialTitle.TabIndex = 50;
            this.label_AboutDaliUnitSerialTitle.Text = "Serial";
            // 
            // label_AboutDaliUnitProduct
            // 
            this.label_AboutDaliUnitProduct.AutoSize = true;
            this.label_AboutDaliUnitProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitProduct.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitProduct.Location = new System.Drawing.Point(223, 127);
            this.label_AboutDaliUnitProduct.Name = "label_AboutDaliUnitProduct";
            this.label_AboutDaliUnitProduct.Size = new System.Drawing.Size(17, 13);
            this.label_AboutDaliUnitProduct.TabIndex = 45;
            this.label_AboutDaliUnitProduct.Text = "xx";
            // 
            // label_AboutDaliUnitProductTitle
            // 
            this.label_AboutDaliUnitProductTitle.AutoSize = true;
            this.label_AboutDaliUnitProductTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitProductTitle.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitProductTitle.Location = new System.Drawing.Point(50, 127);
            this.label_AboutDaliUnitProductTitle.Name = "label_AboutDaliUnitProductTitle";
            this.label_AboutDaliUnitProductTitle.Size = new System.Drawing.Size(51, 13);
            this.label_AboutDaliUnitProductTitle.TabIndex = 44;
            this.label_AboutDaliUnitProductTitle.Text = "Product";
            // 
            // label_AboutDaliUnitHardware
            // 
            this.label_AboutDaliUnitHardware.AutoSize = true;
            this.label_AboutDaliUnitHardware.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitHardware.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitHardware.Location = new System.Drawing.Point(223, 171);
            this.label_AboutDaliUnitHardware.Name = "label_AboutDaliUnitHardware";
            this.label_AboutDaliUnitHardware.Size = new System.Drawing.Size(17, 13);
            this.label_AboutDaliUnitHardware.TabIndex = 47;
            this.label_AboutDaliUnitHardware.Text = "xx";
            // 
            // label_AboutDaliUnitName
            // 
            this.label_AboutDaliUnitName.AutoSize = true;
            this.label_AboutDaliUnitName.Font = new System.Drawing.Font("Arial Black", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitName.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.label_AboutDaliUnitName.Location = new System.Drawing.Point(96, 14);
            this.label_AboutDaliUnitName.Name = "label_AboutDaliUnitName";
            this.label_AboutDaliUnitName.Size = new System.Drawing.Size(386, 38);
            this.label_AboutDaliUnitName.TabIndex = 41;
            this.label_AboutDaliUnitName.Text = "SYROVIO Dali Professional";
            // 
            // label_AboutDaliUnitHomepage
            // 
            this.label_AboutDaliUnitHomepage.AutoSize = true;
            this.label_AboutDaliUnitHomepage.Location = new System.Drawing.Point(223, 237);
            this.label_AboutDaliUnitHomepage.Name = "label_AboutDaliUnitHomepage";
            this.label_AboutDaliUnitHomepage.Size = new System.Drawing.Size(55, 13);
            this.label_AboutDaliUnitHomepage.TabIndex = 53;
            this.label_AboutDaliUnitHomepage.TabStop = true;
            this.label_AboutDaliUnitHomepage.Text = "SYROVIO GmbH";
            this.label_AboutDaliUnitHomepage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_AboutDaliUnitHomepage_LinkClicked);
            // 
            // label_AboutDaliUnitHardwareTitle
            // 
            this.label_AboutDaliUnitHardwareTitle.AutoSize = true;
            this.label_AboutDaliUnitHardwareTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutDaliUnitHardwareTitle.ForeColor = System.Drawing.Color.Black;
            this.label_AboutDaliUnitHardwareTitle.Location = new System.Drawing.Point(50, 171);
            this.label_AboutDaliUnitHardwareTitle.Name = "label_AboutDaliUnitHardwareTitle";
            this.label_AboutDaliUnitHardwareTitle.Size = new System.Drawing.Size(61, 13);
            this.label_AboutDaliUnitHardwareTitle.TabIndex = 46;
            this.label_AboutDaliUnitHardwareTitle.Text = "Hardware";
            // 
            // AboutPage_AboutDaliUnit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label_AboutDaliUnitUserName);
            this.Controls.Add(this.label_AboutDaliUnitUserNameTitle);
            this.Controls.Add(this.label_AboutDaliUnitWindowsVersion);
            this.Controls.Add(this.label_AboutDaliUnitWindowsVersionTitle);
            this.Controls.Add(this.label_AboutDaliUnitGTIN);
            this.Controls.Add(this.label_AboutDaliUnitGTIN_Title);
            this.Controls.Add(this.label_AboutDaliUnitInstalledDotNetVersion);
            this.Controls.Add(this.label_AboutDaliUnitInstalledDotNetVersionTitle);
            this.Controls.Add(this.pic_AboutDaliUnitCompany);
            this.Controls.Add(this.label_AboutDaliUnitFirmwareVersion);
            this.Controls.Add(this.label_AboutDaliUnitFirmwareVersionTitle);
            this.Controls.Add(this.label_AboutDaliUnitSoftwareVersion);
            this.Controls.Add(this.label_AboutDaliUnitSoftwareVersionTitle);
            this.Controls.Add(this.label_AboutDaliUnitCopyright);
            this.Controls.Add(this.label_AboutDaliUnitCopyrightTitle);
            this.Controls.Add(this.label_AboutDaliUnitHomepageTitle);
            this.Controls.Add(this.label_AboutDaliUnitSerial);
            this.Controls.Add(this.label_AboutDaliUnitSerialTitle);
            this.Controls.Add(this.label_AboutDaliUnitProduct);
            this.Controls.Add(this.label_AboutDaliUnitProductTitle);
            this.Controls.Add(this.label_AboutDaliUnitHardware);
            this.Controls.Add(this.label_AboutDaliUnitName);
            this.Controls.Add(this.label_AboutDaliUnitHomepage);
            this.Controls.Add(this.label_AboutDaliUnitHardwareTitle);
            this.Name = "AboutPage_AboutDaliUnit";
            this.Size = new System.Drawing.Size(690, 373);
            this.Load += new System.EventHandler(this.AboutPage_AboutDaliUnit_Load);
            this.Enter += new System.EventHandler(this.AboutPage_AboutDaliUnit_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.pic_AboutDaliUnitCompany)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion //DesignerCode
    }   // AboutPage_AboutDaliUnit
}
