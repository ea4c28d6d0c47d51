namespace Common.Panels
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;
    using System.ComponentModel;
    using Common;
    using NewLib.Controls;

    /// <summary>
    /// Panel_ReportHtml is a tool window.  It shows the report about the actually edit project.
    /// </summary>
    public class Panel_ReportHtml : ToolWindow
    {
        /// <summary>
        /// Created in InitializeComponent, so every other member assumes a constructor has already
        /// run.
        /// </summary>
        private ReportHTMLControl reportHTMLControl1;
        private IContainer components = null;

        /// <summary>
        /// Create Panel_ReportHtml.
        /// </summary>
        public Panel_ReportHtml()
        {
            // This leaves the control's report delegate unset. Use the other constructor when the
            // report has to be generated.
            InitializeComponent();
        }

        /// <summary>
        /// Create Panel_ReportHtml with the given parDelegateReportGenerate method to access the report
        /// file as described by the HtmlReport class.
        /// </summary>
        /// <param name="parDelegateReportGenerate">parDelegateReportGenerate method</param>
        public Panel_ReportHtml(ReportHTMLControl.ReportGenerateDelegate parDelegateReportGenerate)
        {
            InitializeComponent();
            // This must follow InitializeComponent, because reportHTMLControl1 is null until the
            // designer code creates it.
            reportHTMLControl1.DelegateReportGenerate = parDelegateReportGenerate;
        }
        
        /// <summary>
        /// Get and set the DirectoryReport directory.
        /// </summary>
        public string DirectoryReport
        {
            set
            {
                reportHTMLControl1.DirectoryReport = value;
            }

            get
            {
                return reportHTMLControl1.DirectoryReport;
            }
        }

        /// <summary>
        /// Get and set the porject file name of DirectoryReport.
        /// </summary>
        public string FileReport
        {
            set
            {
                reportHTMLControl1.FileReport = value;
            }

            get
            {
                return reportHTMLControl1.FileReport;
            }
        }

        /// <summary>
        /// Clear the IE browser.
        /// </summary>
        public void ClearReport()
        {
            // Any exception from the control is swallowed, so clearing never fails for the caller,
            // even when nothing was loaded.
            try
            {
                reportHTMLControl1.ClearReport();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clear the layout of the panel. Nothing is done here.
        /// </summary>
        public override void ClearLayout()
        {
            // The try is empty, so this override does nothing. It exists only to satisfy the
            // ToolWindow contract.
            try
            {
            }
            catch
            {
            }

        }

        private void Panel_Panel_ReportHtml_Load(object sender, EventArgs e)
        {
            // The designer text "Report" is only a fallback. On load it is replaced by the
            // localized resource string.
            TabText = Resource.GetString("IDS_Report");
            Text = Resource.GetString("IDS_Report");
            // The embedded control's load logic is invoked from here, so it runs only when this
            // panel loads.
            reportHTMLControl1.ReportHTMLControl_Load(sender, e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds a component to it, so the check is
            // required.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Panel_ReportHtml));
			this.reportHTMLControl1 = new NewLib.Controls.ReportHTMLControl();
			this.SuspendLayout();
			// 
			// reportHTMLControl1
			// 
			this.reportHTMLControl1.AutoSize = true;
			this.reportHTMLControl1.BackColor = System.Drawing.Color.Transparent;
			this.reportHTMLControl1.DirectoryReport = "";
			this.reportHTMLControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportHTMLControl1.FileReport = "ReportInfo.html";
			this.reportHTMLControl1.Location = new System.Drawing.Point(0, 0);
			this.reportHTMLControl1.Name = "reportHTMLControl1";
			this.reportHTMLControl1.Size = new System.Drawing.Size(515, 389);
			this.reportHTMLControl1.TabIndex = 0;
			// 
			// Panel_ReportHtml
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(515, 389);
			this.Controls.Add(this.reportHTMLControl1);
			this.HideOnClose = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Panel_ReportHtml";
			this.TabText = "Report";
			this.Text = "Report";
			this.Load += new System.EventHandler(this.Panel_Panel_ReportHtml_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

        }
    }
}
