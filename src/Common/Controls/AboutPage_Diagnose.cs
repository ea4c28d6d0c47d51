/*
 * Builds a diagnostic zip archive on a background thread and shows its progress on the page. On
 * load, the page asks ZipFiles whether anything needs archiving, localizes its controls and, in
 * auto-run mode, starts a run at once. The create button picks a target path, raises
 * CreatePostMortemImage, hides the parent form's close box and starts a ThreadEx running zipStart.
 * finishZipStep then restores the controls and puts back the path saved before the run.
 */
using System;
using System.Text;
using System.Windows.Forms;
using SYROVIO.LMS.Localization;
using System.Diagnostics;
using System.IO;

namespace Common.Controls
{
  public class AboutPage_Diagnose : AboutPage_Base
  {
    #region Member

    private const string Explorer = "explorer.exe";

    public delegate void PostMortemImage(ZipFiles zipFiles);

    ThreadEx zipper = null;

    public bool ShowAddProject
    {
      get { return this.showAddProject; }
      set { this.showAddProject = value; }
    }

    private bool showAddProject = false;

    public event PostMortemImage CreatePostMortemImage;

    /// <summary>
    /// Archive builder shared by the UI thread and the worker thread; it is disposed with the page.
    /// </summary>
    public ZipFiles ZipDiagnose
    {
      get { return this.zipDiagnose; }
    }
    private ZipFiles zipDiagnose = new ZipFiles();

    /// <summary>
    /// When set, Load disables the create button, calls RemovePage and triggers a run;
    /// finishZipStep then opens the folder and disposes the parent instead of restoring the
    /// controls.
    /// </summary>
    public bool AutoRunStop
    {
      get { return this.autoRunStop; }
      set { this.autoRunStop = value; }
    }

    private bool autoRunStop = false;

    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.CheckBox checkBox_DiagnoseAddProject;
    private System.Windows.Forms.GroupBox DiagnosticInfoGroupBox;
    private System.Windows.Forms.ListBox listBoxInfo;
    private System.Windows.Forms.ProgressBar progressDiagnose;
    private System.Windows.Forms.Label diagnosePathLabel;
    private System.Windows.Forms.TextBox diagnoseFilePath;
    private System.Windows.Forms.Button button_DiagnoseFileCreate;
    private System.Windows.Forms.Button buttonExplorePath;

    #endregion

    public AboutPage_Diagnose()
    {
      try
      {
        InitializeComponent();
      }
      catch
      {
      }
    }

    private void AboutPage_Diagnose_Load(object sender, EventArgs e)
    {
      try
      {
        bool bResult = false;

        // A false result means there is nothing to archive, so the page asks to be removed, but
        // loading still continues.
        bResult = zipDiagnose.Anything2Zip();

        if (!bResult)
        {
          // raus
          RemovePage();
        }

        if (this.autoRunStop)
        {
          this.button_DiagnoseFileCreate.Enabled = false;
          RemovePage();
        }

        this.Text = this.GetTabText();

        checkBox_DiagnoseAddProject.Visible = this.showAddProject;

        // Setting Checked raises CheckedChanged if the state changes, which writes the same
        // ProjectFile bit back.
        checkBox_DiagnoseAddProject.Checked = zipDiagnose.FileTypesToAddIsSet(ZipFileEntry.EntryType.ProjectFile);

        this.button_DiagnoseFileCreate.Text = Resource.GetString("IDS_CreateDiagnoseFile");
        this.buttonExplorePath.Text = Resource.GetString("IDS_ExploreDiagnoseFilePath");
        this.buttonExplorePath.Enabled = false;
        this.diagnosePathLabel.Text = Resource.GetString("IDS_DiagnoseFilePath");

        this.DiagnosticInfoGroupBox.Text = Resource.GetString("IDS_DiagnoseInfo");

        this.checkBox_DiagnoseAddProject.Text = Resource.GetString("IDS_DiagnoseAddCurrentProject");

        try
        {
          if (this.autoRunStop)
          {
            this.button_DiagnoseFileCreate_Click(this, null);
          }
        }
        catch
        {
        }
      }
      catch
      {
      }
    }

    private void buttonExplorePath_Click(object sender, EventArgs e)
    {
      try
      {
        if (this.diagnoseFilePath.Text != string.Empty)
        {
          if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(this.diagnoseFilePath.Text)))
          {
            Process.Start(Explorer, System.IO.Path.GetDirectoryName(this.diagnoseFilePath.Text));
          }
        }
      }
      catch
      {
      }
    }

    private void checkBox_DiagnoseAddProject_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        // Only the ProjectFile bit changes; other entry types in FileTypesToAdd stay as they are.
        if (checkBox_DiagnoseAddProject.Checked)
        {
          zipDiagnose.FileTypesToAdd |= ZipFileEntry.EntryType.ProjectFile;
        }
        else
        {
          zipDiagnose.FileTypesToAdd &= ~ZipFileEntry.EntryType.ProjectFile;
        }
      }
      catch
      {
      }
    }


    public override string GetTabText()
    {
      return Resource.GetString("IDS_Diagnose");
    }

    /// <summary>
    /// Progress callback for WriteZipFile, which calls itself again on the UI thread when invoked
    /// from the worker. A non-null name adds a line, and a null name appends a dot to the last
    /// line, so "a.log" becomes "a.log." on such a call. Maximum is set before Value, so (x, 3, 10)
    /// shows 3 of 10.
    /// </summary>
    private void writeZipFileStep(string name, int index, int number)
    {
      try
      {
        if (this.InvokeRequired)
        {
          this.Invoke(new ZipFiles.WriteZipFileStep(writeZipFileStep), new object[] { name, index, number });
        }
        else
        {
          this.progressDiagnose.Maximum = number;
          this.progressDiagnose.Value = index;
          if (name != null)
          {
            this.listBoxInfo.Items.Add(name);
          }
          else
          {
            this.listBoxInfo.Items[this.listBoxInfo.Items.Count - 1] = (this.listBoxInfo.Items[this.listBoxInfo.Items.Count - 1] as string) + ".";
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Path that zipDiagnose held before the current run. finishZipStep restores it, so a path
    /// chosen in the save dialog is not kept and the next click asks again.
    /// </summary>
    string diagnosePath = null;

    /// <summary>
    /// Set when WriteZipFile throws; the path box then stays empty and the explore button stays
    /// disabled.
    /// </summary>
    private bool zipFailed = false;

    /// <summary>
    /// Called once per run from zipStart's finally block; it moves itself onto the UI thread
    /// through Invoke.
    /// </summary>
    private void finishZipStep(string name, int index, int number)
    {
      try
      {
        try
        {
          if (this.InvokeRequired)
          {
            this.Invoke(new ZipFiles.WriteZipFileStep(finishZipStep), new object[] {name, index, number});
          }
          else
          {
            if (!this.autoRunStop)
            {
              this.diagnoseFilePath.Text = zipFailed ? string.Empty : zipDiagnose.ZipFullName;

              Form form = this.GetParentForm();
              if (form != null)
                form.ControlBox = true;

              this.progressDiagnose.Value = this.progressDiagnose.Maximum = 0;
              this.buttonExplorePath.Enabled = !zipFailed;
              this.button_DiagnoseFileCreate.Enabled = true;
            }
            else
            {
              this.diagnoseFilePath.Text = zipFailed ? string.Empty : zipDiagnose.ZipFullName;

              // In auto-run mode the archive folder is opened, then the parent control is
              // disposed, taking this page with it.
              buttonExplorePath_Click(this, null);

              this.Parent.Dispose();
            }
          }
        }
        catch
        {
        }
      }
      finally
      {
        // Runs even if the UI update throws, so the stored path always returns to its value from
        // before the click.
        zipDiagnose.ZipFullName = diagnosePath;
      }
    }

    /// <summary>
    /// Body of the worker thread. A failure is shown as a list entry with 0 of 0 progress, and
    /// finishZipStep runs in every case.
    /// </summary>
    private void zipStart(object sender)
    {
      try
      {
        zipDiagnose.WriteZipFile(new ZipFiles.WriteZipFileStep(writeZipFileStep));
      }
      catch (Exception ex)
      {
        zipFailed = true;
        writeZipFileStep(ex.Message, 0, 0);
      }
      finally
      {
        zipper.Terminate = true;
        
        finishZipStep( zipDiagnose.ZipFileName, 0, 0 );
      }
    }

    private void button_DiagnoseFileCreate_Click(object sender, EventArgs e)
    {
      try
      {
        diagnosePath = zipDiagnose.ZipFullName;


        // Only an empty ZipFullName opens the dialog; cancelling leaves it empty, so the check
        // below skips the run.
        if (zipDiagnose.ZipFullName == null || zipDiagnose.ZipFullName == string.Empty)
        {
          SaveFileDialog saveFileDialog = new SaveFileDialog();

          saveFileDialog.AddExtension = true;
          saveFileDialog.CheckPathExists = true;

          saveFileDialog.Title = string.Empty;

          saveFileDialog.Filter = "ZIP Archiv (*.zip)|*.zip";
          saveFileDialog.DefaultExt = "zip";
          saveFileDialog.InitialDirectory = Path.GetTempPath();

          DialogResult dialogResult = saveFileDialog.ShowDialog();

          if (dialogResult == DialogResult.OK)
          {
            zipDiagnose.ZipFullName = saveFileDialog.FileName;
          }
        }
        if (!string.IsNullOrEmpty(zipDiagnose.ZipFullName))
        {
          if (null != CreatePostMortemImage)
          {
            CreatePostMortemImage(this.ZipDiagnose);
          }

          this.buttonExplorePath.Enabled = false;

          diagnoseFilePath.Enabled = true;
          diagnoseFilePath.Text = string.Empty;

          listBoxInfo.Enabled = true;

          progressDiagnose.Enabled = true;

          this.listBoxInfo.Items.Clear();

          // The close box stays hidden until finishZipStep, so the window can't be closed while
          // the worker writes.
          Form form = this.GetParentForm();
          if (form != null)
            form.ControlBox = false;

          zipFailed = false;
          // Keeps a second run from starting while zipper is still working.
          this.button_DiagnoseFileCreate.Enabled = false;

          zipper = new ThreadEx(new ThreadEx.ThreadStartEx(zipStart));
          zipper.Start();
        }
      }
      catch
      {
      }
    }
    #region IDisposable Member

    protected override void Dispose(bool disposing)
    {
      // Released whether or not disposing is true, before the designer components.
      zipDiagnose.Dispose();

      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Lays out the check box and create button at the top, the group box holding the path field,
    /// list and progress bar, and the explore button at the bottom, and wires the Click,
    /// CheckedChanged and Load handlers.
    /// </summary>
    private void InitializeComponent()
    {
      this.checkBox_DiagnoseAddProject = new System.Windows.Forms.CheckBox();
      this.DiagnosticInfoGroupBox = new System.Windows.Forms.GroupBox();
      this.listBoxInfo = new System.Windows.Forms.ListBox();
      this.progressDiagnose = new System.Windows.Forms.ProgressBar();
      this.diagnosePathLabel = new System.Windows.Forms.Label();
      this.diagnoseFilePath = new System.Windows.Forms.TextBox();
      this.button_DiagnoseFileCreate = new System.Windows.Forms.Button();
      this.buttonExplorePath = new System.Windows.Forms.Button();
      this.DiagnosticInfoGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // checkBox_DiagnoseAddProject
      // 
      this.checkBox_DiagnoseAddProject.AutoSize = true;
      this.checkBox_DiagnoseAddProject.Location = new System.Drawing.Point(12, 49);
      this.checkBox_DiagnoseAddProject.Name = "checkBox_DiagnoseAddProject";
      this.checkBox_DiagnoseAddProject.Size = new System.Drawing.Size(116, 17);
      this.checkBox_DiagnoseAddProject.TabIndex = 31;
      this.checkBox_DiagnoseAddProject.Text = "Add current project";
      this.checkBox_DiagnoseAddProject.UseVisualStyleBackColor = true;
      this.checkBox_DiagnoseAddProject.CheckedChanged += new System.EventHandler(this.checkBox_DiagnoseAddProject_CheckedChanged);
      // 
      // DiagnosticInfoGroupBox
      // 
      this.DiagnosticInfoGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.DiagnosticInfoGroupBox.Controls.Add(this.listBoxInfo);
      this.DiagnosticInfoGroupBox.Controls.Add(this.progressDiagnose);
      this.DiagnosticInfoGroupBox.Controls.Add(this.diagnosePathLabel);
      this.DiagnosticInfoGroupBox.Controls.Add(this.diagnoseFilePath);
      this.DiagnosticInfoGroupBox.Location = new System.Drawing.Point(6, 79);
      this.DiagnosticInfoGroupBox.Name = "DiagnosticInfoGroupBox";
      this.DiagnosticInfoGroupBox.Size = new System.Drawing.Size(678, 251);
      this.DiagnosticInfoGroupBox.TabIndex = 30;
      this.DiagnosticInfoGroupBox.TabStop = false;
      this.DiagnosticInfoGroupBox.Text = "Diagnostic info";
      // 
      // listBoxInfo
      // 
      this.listBoxInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.listBoxInfo.Enabled = false;
      this.listBoxInfo.FormattingEnabled = true;
      this.listBoxInfo.Location = new System.Drawing.Point(6, 61);
      this.listBoxInfo.Name = "listBoxInfo";
      this.listBoxInfo.SelectionMode = System.Windows.Forms.SelectionMode.None;
      this.listBoxInfo.Size = new System.Drawing.Size(666, 147);
      this.listBoxInfo.TabIndex = 24;
      // 
      // progressDiagnose
      // 
      this.progressDiagnose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.progressDiagnose.Enabled = false;
      this.progressDiagnose.Location = new System.Drawing.Point(6, 230);
      this.progressDiagnose.Name = "progressDiagnose";
      this.progressDiagnose.Size = new System.Drawing.Size(666, 15);
      this.progressDiagnose.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
      this.progressDiagnose.TabIndex = 23;
      // 
      // diagnosePathLabel
      // 
      this.diagnosePathLabel.AutoSize = true;
      this.diagnosePathLabel.Location = new System.Drawing.Point(3, 22);
      this.diagnosePathLabel.Name = "diagnosePathLabel";
      this.diagnosePathLabel.Size = new System.Drawing.Size(92, 13);
      this.diagnosePathLabel.TabIndex = 22;
      this.diagnosePathLabel.Text = "Diagnose file path";
      // 
      // diagnoseFilePath
      // 
      this.diagnoseFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.diagnoseFilePath.BackColor = System.Drawing.Color.WhiteSmoke;
      this.diagnoseFilePath.Enabled = false;
      this.diagnoseFilePath.Location = new System.Drawing.Point(159, 19);
      this.diagnoseFilePath.Name = "diagnoseFilePath";
      this.diagnoseFilePath.ReadOnly = true;
      this.diagnoseFilePath.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
      this.diagnoseFilePath.Size = new System.Drawing.Size(513, 20);
      this.diagnoseFilePath.TabIndex = 20;
      // 
      // button_DiagnoseFileCreate
      // 
      this.button_DiagnoseFileCreate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.button_DiagnoseFileCreate.Location = new System.Drawing.Point(6, 13);
      this.button_DiagnoseFileCreate.Name = "button_DiagnoseFileCreate";
      this.button_DiagnoseFileCreate.Size = new System.Drawing.Size(678, 23);
      this.button_DiagnoseFileCreate.TabIndex = 28;
      this.button_DiagnoseFileCreate.Text = "Create diagnose file";
      this.button_DiagnoseFileCreate.UseVisualStyleBackColor = true;
      this.button_DiagnoseFileCreate.Click += new System.EventHandler(this.button_DiagnoseFileCreate_Click);
      // 
      // buttonExplorePath
      // 
      this.buttonExplorePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonExplorePath.Location = new System.Drawing.Point(6, 336);
      this.buttonExplorePath.Name = "buttonExplorePath";
      this.buttonExplorePath.Size = new System.Drawing.Size(678, 23);
      this.buttonExplorePath.TabIndex = 29;
      this.buttonExplorePath.Text = "Open diagnose file path";
      this.buttonExplorePath.UseVisualStyleBackColor = true;
      this.buttonExplorePath.Click += new System.EventHandler(this.buttonExplorePath_Click);
      // 
      // AboutPage_Diagnose
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.checkBox_DiagnoseAddProject);
      this.Controls.Add(this.DiagnosticInfoGroupBox);
      this.Controls.Add(this.button_DiagnoseFileCreate);
      this.Controls.Add(this.buttonExplorePath);
      this.Name = "AboutPage_Diagnose";
      this.Size = new System.Drawing.Size(690, 373);
      this.Load += new System.EventHandler(this.AboutPage_Diagnose_Load);
      this.DiagnosticInfoGroupBox.ResumeLayout(false);
      this.DiagnosticInfoGroupBox.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
