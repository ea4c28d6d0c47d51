/*
 * User control that shows an HTML report in a WebBrowser under a toolbar with Create, Save and
 * Go-to-top buttons. Create calls the delegate set through DelegateReportGenerate and turns the
 * returned ReportSection into HTML with ReportGeneratorHTML. It hands that HTML to ReportSet,
 * which stores the text, rebuilds the toolbar and loads the browser. Save writes the stored HTML
 * to a file chosen in a dialog and remembers its directory and name. Errors are caught and dropped
 * throughout.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace NewLib.Controls
{
  /********************************************************************************
   *
   * DESCRIPTION : Class for ReportHTML-Controls
   *
   *******************************************************************************/
  public partial class ReportHTMLControl : UserControl
  {
    /// <summary>
    /// The generator returns the root report section and may set fileName to a suggested save name;
    /// a null or empty name keeps the current one.
    /// </summary>
    public delegate Common.ReportSection ReportGenerateDelegate(out string fileName);

    // The directory, where the reports are placed.
    private string directoryReport = string.Empty;
    // The report fileName
    private string fileReport = "ReportInfo.html";
    /// <summary>
    /// Null until a caller sets DelegateReportGenerate; while it is null, Create produces an empty
    /// report.
    /// </summary>
    private ReportGenerateDelegate delegateReportGenerate = null;
    // The report as generated, saved whether or not the browser can show it
    private string reportHtml = string.Empty;

    // Builds the ControlMenu (ToolBar)
    private Common.Controls.ControlMenu controlMenu = new Common.Controls.ControlMenu();

    /********************************************************************************
     *
     * DESCRIPTION : Constructor
     *
     *******************************************************************************/
    public ReportHTMLControl()
    {
      try
      {
        InitializeComponent();
        // Links the menu to the designer's toolbar, which BuildMenuList later fills.
        controlMenu.UseToolBar(this.toolStrip1);
      }
      catch { }
    }
    /********************************************************************************
     *
     * DESCRIPTION : Creates the current ToolBar
     *
     * PARAMETER   : parEnableSave (IN) Enables the Save-Button
     *               parEnableGotoTop (IN) Enables the GotoTop-Button
     *
     *******************************************************************************/
    private void BuildMenuList(bool parEnableSave, bool parEnableGotoTop)
    {
      try
      {
        try
        {
          String text = String.Empty;
          String toolTip = String.Empty;
          // The menu is rebuilt from scratch on every call, so each report change produces a fresh
          // set of three entries with their current enabled states.
          controlMenu.Clear();
          // Create-Button
          text = Common.Resource.GetString("IDS_ReportCreate");
          toolTip = text;
          // Create is always enabled, so a report can be generated even when none is shown.
          ControlMenu.AddMenuEntry("Equal", text, toolTip, Common.Controls.ControlMenuEntry.Destination.ToolBar, Common.Controls.ControlMenuEntry.displayType.enabled, Handler_Create, null);
          // Save-Button
          text = Common.Resource.GetString("IDS_ReportSave");
          toolTip = text;
          ControlMenu.AddMenuEntry("Button_Save", text, toolTip, Common.Controls.ControlMenuEntry.Destination.ToolBar, parEnableSave ? Common.Controls.ControlMenuEntry.displayType.enabled : Common.Controls.ControlMenuEntry.displayType.disabled, Handler_Save, null);
          // GotoTop-Button
          text = Common.Resource.GetString("IDS_ReportGoToTop");
          toolTip = text;
          ControlMenu.AddMenuEntry("Button_MoveFirst", text, toolTip, Common.Controls.ControlMenuEntry.Destination.ToolBar, parEnableGotoTop ? Common.Controls.ControlMenuEntry.displayType.enabled : Common.Controls.ControlMenuEntry.displayType.disabled, Handler_GotoTop, null);
          ControlMenu.FillToolBar();
        }
        catch { }
      }
      catch { }
    }
    /********************************************************************************
     *
     * DESCRIPTION : Handler-event for the create-button
     *
     *******************************************************************************/
    private void Handler_Create(Common.Controls.ControlMenuEntry parControlMenuEntry, object parData, object parSender)
    {
      try
      {
        UpdateReport();
      }
      catch { }
    }

    /********************************************************************************
     *
     * DESCRIPTION : Handler-event for the save-button
     *
     *******************************************************************************/
    private void Handler_Save(Common.Controls.ControlMenuEntry parControlMenuEntry, object parData, object parSender)
    {
      try
      {
        // Saving only happens when a non-empty report was generated.
        if (reportHtml.Length > 0)
        {
          // Save As-Dialog
          string fileName = Path.Combine(directoryReport, fileReport);
          // The dialog opens on the last used directory and file name; after Load these are the
          // temp directory and ReportInfo.html unless the generator supplied a name.
          SaveFileDialog sfd = new SaveFileDialog();
          sfd.Filter = Common.Resource.GetString("IDS_FileReportFilter");
          sfd.InitialDirectory = System.IO.Path.GetDirectoryName(fileName);
          sfd.FileName = System.IO.Path.GetFileName(fileName);
          if (sfd.ShowDialog(this) == DialogResult.OK && sfd.FileName.Length > 0)
          {
            sfd.Dispose();
            fileName = sfd.FileName;
            // The chosen location becomes the default for the next save and is visible through
            // DirectoryReport and FileReport.
            directoryReport = Path.GetDirectoryName(fileName);
            fileReport = Path.GetFileName(fileName);
            try
            {
              if (File.Exists(fileName))
              {
                // Clearing attributes such as read-only first lets the delete succeed. A failed
                // delete is ignored; CreateText below then overwrites the file, and any error it
                // raises is caught by the outer handler.
                File.SetAttributes(fileName, System.IO.FileAttributes.Normal);
                File.Delete(fileName);
              }
            }
            catch { }

            using (TextWriter tw = File.CreateText(fileName))
            {
              // WriteLine adds a line terminator after the stored HTML.
              tw.WriteLine(reportHtml);
            }
          }
        }
      }
      catch { }
    }
    /********************************************************************************
     *
     * DESCRIPTION : Handler-event for the gototop-button
     *
     *******************************************************************************/
    private void Handler_GotoTop(Common.Controls.ControlMenuEntry parControlMenuEntry, object parData, object parSender)
    {
      try
      {
        // Throws when no document is loaded, and the exception is ignored.
        webBrowser1.Document.Window.ScrollTo(0, 0);
      }
      catch { }
    }
    private Common.Controls.ControlMenu ControlMenu { get { return controlMenu; } }

    /// <summary>
    /// A value set before the Load event does not last, because Load replaces it with the temp
    /// directory.
    /// </summary>
    public string DirectoryReport
    {
      get { return directoryReport; }
      set { directoryReport = value; }
    }
    public string FileReport
    {
      get { return fileReport; }
      set { fileReport = value; }
    }
    /// <summary>
    /// Write-only; the control invokes the delegate only from UpdateReport.
    /// </summary>
    public ReportGenerateDelegate DelegateReportGenerate
    {
      set { delegateReportGenerate = value; }
    }

    /********************************************************************************
     *
     * DESCRIPTION : Creates the report
     *
     *******************************************************************************/
    public void UpdateReport()
    {
      Common.ReportSection section = null;
      string reportStr = string.Empty;
      // The cursor is saved so that finally restores it even if generation throws.
      Cursor currentCursor = Cursor.Current;
      try
      {
        if (delegateReportGenerate != null)
        {
          Cursor.Current = Cursors.WaitCursor;
          String fileName = String.Empty;
          section = delegateReportGenerate(out fileName);
          // Example: if the generator sets fileName to "Week.html", later saves default to that
          // name; if it leaves the name empty, the previous name is kept.
          if (!String.IsNullOrEmpty(fileName))
          {
            fileReport = fileName;
          }
        }
        // A null section, from a missing delegate or a generator returning null, leaves reportStr
        // empty. ReportSet then blanks the view and disables Save and Go-to-top.
        if (section != null)
        {
          // Begin with first section
          // Get generated HTML as string
          Common.ReportGeneratorHTML reportGeneratorHTML = new Common.ReportGeneratorHTML();
          reportStr = reportGeneratorHTML.GenerateHTML(section);
        }
        ReportSet(reportStr);
      }
      catch { }
      finally
      {
        Cursor.Current = currentCursor;
      }
    }
    /********************************************************************************
     *
     * DESCRIPTION : Clears the report
     *
     *******************************************************************************/
    public void ClearReport()
    {
      // Clearing goes through ReportSet with an empty string, which blanks the browser and
      // disables Save and Go-to-top.
      String report = String.Empty;
      Cursor currentCursor = Cursor.Current;
      try
      {
        ReportSet(report);
      }
      catch { }
      finally
      {
        Cursor.Current = currentCursor;
      }
    }
    /********************************************************************************
     *
     * DESCRIPTION : Sets the report for displaying and
     *               builds the ControlMenu-Entries
     *
     *******************************************************************************/
    private void ReportSet(String parReport)
    {
      try
      {
        reportHtml = parReport;
        // An empty report disables both Save and Go-to-top; any non-empty text enables both.
        bool enableToolbar = parReport.Length != 0;
        BuildMenuList(enableToolbar, enableToolbar);
        // Assigning DocumentText makes the browser render the string directly; no file is written.
        webBrowser1.DocumentText = parReport;
      }
      catch { }
    }

    public void ReportHTMLControl_Load(object sender, EventArgs e)
    {
      try
      {
        this.Text = Common.Resource.GetString("IDS_Report");
        // The default directory is the temporary directory
        directoryReport = Path.GetTempPath();
        // The first toolbar has only Create enabled, because no report exists yet.
        BuildMenuList(false, false);
      }
      catch { }
    }
  }
}
