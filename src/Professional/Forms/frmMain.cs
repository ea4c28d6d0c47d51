/*
 * Runs the main window of the configuration tool. The constructor loads resources, settings,
 * panels, crash recovery, logging and workers, then subscribes ProcessEvent to the global data
 * object's events. Load localizes the menus, restores a crash copy or opens a command-line or last
 * project, then connects and starts the timers. ProcessEvent maps each event to a handler on the
 * UI thread, and Set/SetDlg recompute toolbar state from connection, feature bits and access
 * rights. File commands pass through SaveData before replacing the project. Controller requests
 * are queued under a lock and announced with Monitor.PulseAll.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using DaliCommunication;
using DaliCommunication.Adapter;
using RenteLor;
using System.IO;
using System.Threading;
using System.Text;
using Common;
using Common.Controls;
using Common.Panels;
using DaliProfessional_Common.Panels;
using Professional.Forms;
using System.Drawing;
using System.Xml.Serialization;
using DaliProfessional_Common;
using System.Diagnostics;
using Microsoft.Win32;
using Common.Forms;
using static Common.Interfaces.LogbookTypes;
using System.Reflection;
using System.Net;
using System.Security.Cryptography;
using XmlReader = Common.XmlReader;
using XmlWriter = Common.XmlWriter;



namespace Professional.Forms
{
    public partial class frmMain : Form
    {
        //---------------------------------------------------------------------------
        //Data-----------------------------------------------------------------------
        //---------------------------------------------------------------------------

        static WeifenLuo.WinFormsUI.Docking.ToolWindowManager twManager = new WeifenLuo.WinFormsUI.Docking.ToolWindowManager();

        /// <summary>
        /// Created in InitGeneral with a 5000 ms interval. StartCrashRestoreTimer replaces that
        /// interval with Common.Const.RecoveryTimerInterval before starting it. Each tick writes a
        /// restore file when the project has unsaved changes and deletes restore files when it does
        /// not.
        /// </summary>
        private System.Windows.Forms.Timer timer_CrashRestore;
        /// <summary>
        /// Built in the constructor from twManager.GetContentFromPersistString. Both
        /// LoadSettingsDockPanel and LoadSettingsOld pass it to dockPanel.LoadFromXml so saved
        /// layout strings resolve back to panel instances. The constructor sets it after AddPanels
        /// and before the full LoadSettings call, so the panels exist when the layout is read.
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.DeserializeDockContent m_deserializeDockContent;

        string loggingFilePath = string.Empty;

        /// <summary>
        /// Parameterless delegate type that Set uses to marshal SetDlg onto the UI thread through
        /// Control.Invoke.
        /// </summary>
        private delegate void TypeSetToolBar();

        #region "Init"

        //---------------------------------------------------------------------------
        //Constructor----------------------------------------------------------------
        //---------------------------------------------------------------------------

        /// <summary>
        /// Konstructor Mainform
        /// </summary>

        public frmMain()
        {
            // The outer try/finally closes the splash screen however construction ends. The inner
            // catch swallows any failure, so the form is still built with whatever steps completed
            // before the exception.
            try
            {
                try
                {
                    // The login name is lowercased so the case labels below match regardless of
                    // how the name is capitalized.
                    string user = Environment.UserName.ToLower();
                    // Feature bits are added here, before InitializeComponent and the settings
                    // load. That makes them visible to the import-menu check a few lines down and
                    // to SetDlg, which shows the LAN connect button only when the LAN bit is set.
                    switch (user)
                    {
                        // Each case ORs bits into devFeatures with |=, so bits set earlier stay in
                        // place. A name that matches no case changes nothing.
                        case "user.col1":
                            Common.Global.data.devFeatures |= Common.Global.data.Features.LAN;
                            break;
                        // The two names in this case receive both the LAN bit and the KNX bit.
                        case "user.adv1":
                        case "user.adv2":
                            Common.Global.data.devFeatures |= Common.Global.data.Features.LAN;
                            Common.Global.data.devFeatures |= Common.Global.data.Features.KNX;
                            break;
                        case "user.plan4":
                        case "user.plan3":
                        case "user.plan2":
                            Common.Global.data.devFeatures |= Common.Global.data.Features.LAN;
                            break;
                    }


                    // Language resources are connected before InitializeComponent and AddPanels,
                    // because those steps and the panel captions read strings through
                    // Resource.GetString.
                    SplashScreen.SetLabel("Loading languages...");
                    // Registers the application text table under the key "ResText".
                    Resource.Connect("", "DaliProfessional.Resource.Dali_Text", "ResText");
                    // Registers the library text table under the key "LibrarySyrovio".
                    // frmMain_Load later reads a bitmap from it for the status control.
                    Resource.Connect("", "Library.Syrovio.Resource.LibrarySyrovio", "LibrarySyrovio");

                    SplashScreen.SetLabel("Initializing...");
    
                    // initialize the form                    
                    try
                    {
                        // If CommonFormsHelper.Register fails, the error is ignored so start-up
                        // continues with the remaining steps.
                        CommonFormsHelper.Register();
                    }
                    catch { }

                    // InitializeComponent creates the components container. InitGeneral must run
                    // after it because it creates timer_CrashRestore inside that container.
                    InitializeComponent();
                    // Creates timer_CrashRestore and wires its Tick event. The timer is not
                    // started here; frmMain_Load starts it in its finally block.
                    InitGeneral();

                    // set default/startup access right (abhängig vom user)                        
                    SetAccessLevelByUser();

                    // einmalig initialisieren, sonst wird man bei der reference innerhalb der panel liste an dem fehlenden daliunit gehindert
                    Common.Global.data.InitDaliUnit(twManager);

                    // get last selected language, or last used languag
                    try
                    {
                        // First pass over the settings file. parOnlySettings is true, so only the
                        // ProfessionalSettings section is registered and panel and dock sections
                        // are skipped. This lets the stored language be known before any panel is
                        // created. If that read fails and the UI culture's two-letter code is a
                        // known language, the current ResourceManager.Language is kept as the
                        // selection.
                        if (!LoadSettingsNew(Common.Global.data.fileNameSettings, true, true))
                        {
                            // Example: if the two-letter code is not in languageSelection,
                            // CurrentLanguage keeps the value it already had.
                            if (Common.Global.data.languageSelection.Contains(Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName))
                            {
                                Common.Global.data.languageSelection.CurrentLanguage = ResourceManager.Language;
                            }
                        }
                        // Applied here so the captions that AddPanels builds with
                        // Resource.GetString come out in the chosen language.
                        ResourceManager.Language = Common.Global.data.languageSelection.CurrentLanguage;
                    }
                    catch { }


                    // The ImportAllFormats feature bit decides whether the Import submenu and all
                    // four of its entries are visible. Without the bit, the whole submenu is
                    // hidden.
                    bool importAllFormats = (Common.Global.data.devFeatures & Common.Global.data.Features.ImportAllFormats) == Common.Global.data.Features.ImportAllFormats;
                    Mnu_Import.Visible = importAllFormats;
                    Mnu_ImportFlexcon.Visible = importAllFormats;
                    Mnu_ProfessionalDebug.Visible = importAllFormats;
                    Mnu_ProfessionalBefore1_2.Visible = importAllFormats;
                    Mnu_ErrorFile.Visible = importAllFormats;

                    // add panels
                    AddPanels();

                    // create dock content delegates
                    try
                    {
                        // The delegate is wrapped in try so a failure leaves
                        // m_deserializeDockContent null and start-up continues.
                        m_deserializeDockContent = new WeifenLuo.WinFormsUI.Docking.DeserializeDockContent(twManager.GetContentFromPersistString);
                    }
                    catch { }

                    // initialize the recovery on crash,  file handling
                    try
                    {
                        // Restore files go into a Restore subfolder of appDataFolder, and
                        // restore.xml in that folder holds the recovery info. About later zips
                        // every file in this folder into the diagnose archive.
                        crashRecovery.RecoveryFolder = Path.Combine(Common.Global.data.appDataFolder, "Restore");
                        // The path to restore.xml, built inside RecoveryFolder.
                        crashRecovery.RecoveryInfo = Path.Combine(crashRecovery.RecoveryFolder, "restore.xml");
                        // crashRecovery writes the configuration through CrashRestoreSaveConfig.
                        // That method saves the project to the given path and reports the current
                        // project name back through parFileNameOrg.
                        crashRecovery.DelegateCrashRecovery = new CrashRecovery.CrashRecoverySaveDelegate(CrashRestoreSaveConfig);
                        // The folder is created only when it does not exist yet.
                        if (!Directory.Exists(crashRecovery.RecoveryFolder))
                        {
                            // Creates the Restore folder under appDataFolder.
                            Directory.CreateDirectory(crashRecovery.RecoveryFolder);
                        }
                    }
                    catch { }

                    #region "protocol init"

                    // file anlegen
                    string fileName = Path.Combine(Common.Global.data.logDataFolder, string.Format("{0}_{1}_Log.csv", DateTime.Now.ToString("yyyy_MM_dd-HH_mm_ss"), Application.ProductName));
                    // Each start gets its own log file, named from a yyyy_MM_dd-HH_mm_ss
                    // timestamp, the product name and the suffix _Log.csv, inside logDataFolder.
                    // About collects every *.csv file from that folder for diagnosis.
                    ProtocolCenter.LogFile = fileName;
                    // The start-up line logged below is "Starting ", followed by the product name
                    // and the program version.
                    string info = "Starting ";
                    // The version text is appended after " v".
                    info += Application.ProductName + " v" + Common.Version.GetProgVersion(true, true);

                    // erstmal feste werte verwenden, da die db noch nicht initialisiert ist
                    ProtocolCenter.Add(RaiseCategory.INFO, Logging.FILE, info);

                    #endregion

                    // notwendige worker starten
                    Common.Global.data.StartWorkerAll();

                    // event anmelden
                    Common.Global.data.EventMsg += ProcessEvent;

                    // mru menu
                    Common.Global.data.mruMenu.OnClickHandler = OnMruFile;
                    // Recent files become a submenu of the "Recent files" item, with at most 16
                    // entries. Clicking an entry calls OnMruFile with the entry's data, which is
                    // the file path.
                    Common.Global.data.mruMenu.SetModeSubMenu(recentFilesToolStripMenuItem);
                    // Caps the recent-files list at 16 entries.
                    Common.Global.data.mruMenu.ItemsMax = 16;

                    // config laden
                    try
                    {
                        // main form lokation
                        Common.Global.data.formUtil.SetByForm(this);

                        // load settings new and before crypted
                        if (!LoadSettings(Common.Global.data.fileNameSettings, true))
                        {
                            // Second, full pass over the settings file, now including panel data
                            // and dock layout. It first tries the encrypted mode and then plain
                            // mode. Each LoadSettings call also falls back from the new format to
                            // the old one, so up to four reads can happen.
                            LoadSettings(Common.Global.data.fileNameSettings, false);
                        }
                        // The language is applied again because the full settings read may have
                        // replaced CurrentLanguage.
                        ResourceManager.Language = Common.Global.data.languageSelection.CurrentLanguage;
                    }
                    catch { }

                    // eCG Gear Liste laden
                    try
                    {
                        // Reads the ECG list from fileNameEcgList. A read failure is ignored and
                        // the list keeps whatever it held.
                        Common.Global.data.controlGearList.ReadXml(Common.Global.data.fileNameEcgList);
                    }
                    catch { }                    
                }
                catch { }
            }
            finally
            {
                // Runs after every construction path, including ones where an exception was
                // swallowed, so the splash screen never stays open.
                SplashScreen.CloseForm();
            }

            
        }
        
        // öffne ein resent open file
        private void OnMruFile(int parNumber, object parData)
        {
            // Handler for a click on a recent-files entry. parNumber is not used.
            try
            {
                // Result of the unsaved-changes prompt in SaveData.
                DialogResult diSave;
                // parData is the tag stored by mruMenu.AddItem, which is the file path. A
                // non-string tag yields null and the click is ignored.
                string filename = parData as string;
                if (filename != null)
                {
                    // SaveData returns Cancel when the user cancels or a save fails. In that case
                    // the current project stays open.
                    diSave = SaveData();
                    if (diSave == DialogResult.Yes || diSave == DialogResult.No)
                    {
                        // Recent entries are always opened as Professional_v1, the only type that
                        // OpenFile(string, …) adds to the recent list.
                        OpenFile(filename, Configuration.ConfigType.Professional_v1);
                    }
                }
            }
            catch (Exception ex) { ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, ex); }
        }

        #endregion



        #region "menü handler"

        /// <summary>
        /// Exit menu func.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuExit_Click(object sender, EventArgs e)
        {
            // Routes through Exit so the confirmation prompt is shown.
            Exit();
        }


        /// <summary>
        /// Exit btn func.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Same confirmation path as the menu item.
            Exit();
        }


        /// <summary>
        /// Close raises the Closing event, so after this Yes, MainForm_Closing may still prompt for
        /// unsaved changes and cancel the close.
        /// </summary>
        private void Exit()
        {
            // confirmation dialog box
            // sicher, dass die Anwendung geschlossen werden soll?
            if (MessageBoxOnTop.Show(
                    Resource.GetString("IDS_AreYouSureExit"),
                    Resource.GetString("IDS_Confirmation"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Starts the close sequence in MainForm_Closing.
                Close();
            }
        }


        // open config button handler
        private void btnOpenFile_Click(object sender, System.EventArgs e)
        {
            // Opens the file dialog directly, without the unsaved-changes prompt that
            // openToolStripMenuItem_Click shows first.
            OpenFile(Configuration.ConfigType.Professional_v1);
        }

        /// <summary>
        /// Open configuration file.
        /// </summary>
        private void OpenFile(Configuration.ConfigType parConfigType)
        {
            try
            {
                // Shows an open-file dialog whose filter depends on the config type, then hands
                // the chosen path to the string overload.
                OpenFileDialog fileDialog = new OpenFileDialog();
                System.IO.FileInfo fi = null;

                // Every filter is a resource format string filled with the product name and an
                // extension. The Professional_v1 extension is "osrdpc", the debug type uses
                // "Debug.Xml", and the third type uses "osrdpl".
                switch (parConfigType)
                {
                    case Configuration.ConfigType.Professional_v1:
                        fileDialog.Filter = string.Format(Resource.GetString("IDS_FileConfigv1Filter"), Application.ProductName, "osrdpc");
                        break;
                    case Configuration.ConfigType.Professional_v1_Debug:
                        fileDialog.Filter = string.Format(Resource.GetString("IDS_FileConfigv1DebugFilter"), Application.ProductName, "Debug.Xml");
                        break;
                    case Configuration.ConfigType.Flexcon:
                        fileDialog.Filter = string.Format(Resource.GetString("IDS_FileFlexconSolrodorConfigFilter"), Application.ProductName, "osrdpl");
                        break;
                  
                }

                // Starts in DirectoryDcfRunTime, which successful opens and saves update, so the
                // dialog reopens in the last folder used.
                fileDialog.InitialDirectory = Common.Global.data.DirectoryDcfRunTime;
                // Clears the file name field so no previous name is prefilled.
                fileDialog.FileName = string.Empty;

                // Cancelling the dialog leaves the project unchanged.
                if (fileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // An empty file name after OK is ignored.
                    if (!fileDialog.FileName.Equals(string.Empty))
                    {
                        fi = new System.IO.FileInfo(fileDialog.FileName);
                        fileDialog.Dispose();
                        OpenFile(fileDialog.FileName, parConfigType);
                    }
                }
            }
            catch (Exception ex) { ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, ex); }
        }


        /// <summary>
        /// Loads parFilename according to its type. On success only Professional_v1 also records
        /// the file as current and adds it to the recent list; the other types update just the
        /// folder. On failure the project is cleared.
        /// </summary>
        private void OpenFile(string parFilename, Configuration.ConfigType parConfigType)
        {

            // Set by the chosen branch when its load succeeds.
            bool ok = false;
            // Becomes true only in the Professional_v1 branch after a successful load. It decides
            // whether the file is recorded as current and added to the recent list.
            bool lastOpened = false;
          
            switch (parConfigType)
            {
                case Configuration.ConfigType.Professional_v1:
                    // Records how many protocol entries existed before the load, so only entries
                    // added by this load are searched afterwards.
                    int logged = ProtocolCenter.protocolContainer.Count;
                    // Assignment inside the condition: ok receives the loader's result.
                    if (ok = Common.Global.data.LoadConfiguration_Professional_v1(parFilename, null, true, true))
                    {
                        lastOpened = true;
                    }
                    else if (ProtocolCenter.protocolContainer.container.FindIndex(logged, p => ((ProtocolItem)p).text == Resource.GetString("IDS_E_FileRead")) < 0)
                    {
                        // Only if the load has not logged it: the load leaves a file that is not a crypted
                        // project (InvalidDataException), a missing file and a file without "Config" unlogged.
                        ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, Resource.GetString("IDS_E_FileRead"), parFilename);
                    }
                    break;

                case Configuration.ConfigType.Professional_v1_Debug:
                    // Same loader as the Professional_v1 case, with the third argument false. The
                    // startup code in frmMain_Load also uses false for its second attempt. No
                    // extra error message is logged here on failure.
                    ok = Common.Global.data.LoadConfiguration_Professional_v1(parFilename, null, false, true);
                    break;

                case Configuration.ConfigType.Flexcon:
                    // Exceptions from this loader are logged here and leave ok false, so the clear
                    // below runs.
                    try
                    {
                        // Loads through Cfg rather than the global data object. On success
                        // NewConfiguration is posted so the panels refresh.
                        if (ok = Common.Global.data.Cfg.LoadConfiguration_Flexcon(parFilename, parConfigType))
                        {
                            // The path is lowercased before its folder is stored in
                            // DirectoryDcfRunTime below. This branch never adds the file to the
                            // recent list.
                            parFilename = parFilename.ToLower();
                            // Posts NewConfiguration so the room selection and panels refresh for
                            // the imported project.
                            Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.NewConfiguration);
                        }
                    }
                    catch (Exception ex) { ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, ex); }
                    break;
            }


            // Success updates the remembered state; failure clears the project.
            if (ok)
            {
                // True only after a successful Professional_v1 load.
                if (lastOpened)
                {
                    // add to menü mru
                    Common.Global.data.mruMenu.AddItem(parFilename, parFilename);
                    // Sets the name that the title bar, Save and the crash recovery use.
                    Common.Global.data.CurrentfileNameConfig = parFilename;
                }
                // Remembers the folder so the next open and save dialogs start there.
                Common.Global.data.DirectoryDcfRunTime = Path.GetDirectoryName(parFilename);
            }
            else
            {
                // The load has already cleared the project: the panels show it empty.
                Common.Global.data.Clear(true, Configuration.ConfigType.Professional_v1);
            }
        }

        /// <summary>
        /// Returns true when nothing needed saving, which happens when the call is not Save As and
        /// there are no unsaved changes. Save reuses CurrentfileNameConfig when one is set. Save
        /// As, or a missing name, shows a dialog. A cancelled dialog returns false, and SaveData
        /// turns that into Cancel.
        /// </summary>
        private bool SaveFile(bool showDialog)
        {
            // Starts true so the early path, with nothing to save, reports success.
            bool ok = true;
            // Stays empty when no current name applies and the dialog is cancelled, which skips
            // the write below.
            string fileName = string.Empty;
            // Any exception during the save is logged, and the method then returns false.
            try
            {
                // Example: Save with Changed false writes nothing and returns true, while Save As
                // always goes on to the dialog.
                if (showDialog || Common.Global.data.Changed)
                {
                    // Cleared until a write actually completes.
                    ok = false;
                    // With a current name, a plain Save reuses it without asking.
                    if (Common.Global.data.CurrentfileNameConfig.Length != 0 && !showDialog)
                    {
                        fileName = Common.Global.data.CurrentfileNameConfig;
                    }

                    // Only reached when there is no current name or the call is Save As.
                    if (fileName.Length == 0)
                    {
                        // Shows a save dialog with the project file filter.
                        SaveFileDialog saveFile = new SaveFileDialog();
                        System.IO.FileInfo fi = null;

                        // Same filter text and "osrdpc" extension as the open dialog.
                        saveFile.Filter = string.Format(Resource.GetString("IDS_FileConfigv1Filter"), Application.ProductName, "osrdpc");

                        // The dialog is prefilled with the current project's folder and file name
                        // when one exists, and otherwise starts in the last-used folder.
                        if (Common.Global.data.CurrentfileNameConfig.Length != 0)
                        {
                            // The folder of the current project.
                            saveFile.InitialDirectory = Path.GetDirectoryName(Common.Global.data.CurrentfileNameConfig);
                            // The current project's file name.
                            saveFile.FileName = Path.GetFileName(Common.Global.data.CurrentfileNameConfig);
                        }
                        else
                        {
                            // Falls back to the last folder used for opening or saving.
                            saveFile.InitialDirectory = Common.Global.data.DirectoryDcfRunTime;
                            // No name is prefilled.
                            saveFile.FileName = string.Empty;
                        }

                        // Cancelling leaves fileName empty, so nothing is written.
                        if (saveFile.ShowDialog(this) == DialogResult.OK)
                        {
                            // An empty name after OK is treated like a cancel.
                            if (saveFile.FileName.Length != 0)
                            {
                                saveFile.Dispose();
                                fi = new System.IO.FileInfo(saveFile.FileName);
                                // The chosen path becomes the target of the write below.
                                fileName = saveFile.FileName;
                            }
                        }
                    }

                    // Writing happens only with a resolved file name.
                    if (fileName.Length != 0)
                    {
                        // The same buffer is passed by ref to the debug copy below.
                        byte[] xmlData = null;

                        // The current name is set before writing, so the title and later plain
                        // saves use the new path.
                        Common.Global.data.CurrentfileNameConfig = fileName;
                        // Saves the project to fileName with both flags true; the debug companion
                        // below passes false for both.
                        Common.Global.data.SaveConfiguration_Professional_v1(fileName, ref xmlData, true, true);

                        // add to menü mru
                        Common.Global.data.mruMenu.AddItem(fileName, fileName);

                        // store active folder
                        Common.Global.data.DirectoryDcfRunTime = Path.GetDirectoryName(fileName);

                        // With the ConfigNonCrypted feature two companion files are written next
                        // to the project. Example: "plant.osrdpc" also produces
                        // "plant.osrdpc.Debug.Xml" from the same saver with the third argument
                        // false, and "plant.osrdpc.SolrodorConfig.xml" from
                        // Cfg.SaveConfiguration_Flexcon.
                        if ((Common.Global.data.devFeatures & Common.Global.data.Features.ConfigNonCrypted) == Common.Global.data.Features.ConfigNonCrypted)
                        {
                            // Path of the debug companion: the project path plus ".Debug.Xml".
                            string fn = fileName;
                            fn += ".Debug.Xml";
                            // Writes the debug copy with both flags false.
                            Common.Global.data.SaveConfiguration_Professional_v1(fn, ref xmlData, false, false);

                            // Path of the second companion: the project path plus
                            // ".SolrodorConfig.xml".
                            fn = fileName;
                            fn += ".SolrodorConfig.xml";
                            // Writes the second companion through Cfg, passing the DALI unit.
                            Common.Global.data.Cfg.SaveConfiguration_Flexcon(fn, Configuration.ConfigType.Flexcon, Common.Global.data.DaliUnit);
                        }

                        // Reported only after every write above completed without an exception.
                        ok = true;

                        // The settings file is rewritten right after each save, so the new
                        // recent-files entry, folder and window position persist even if the
                        // application later ends abnormally.
                        Common.Global.data.formUtil.SetByForm(this);
                        // Uses the mode stored in fileModeSettings.
                        SaveSettings(Common.Global.data.fileNameSettings, Common.Global.data.fileModeSettings);
                    }
                }
            }
            catch (Exception ex) { ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, ex); }
            // False when the dialog was cancelled, the name was empty or an exception occurred.
            return ok;
        }
      
        private void mnuAboutApp_Click(object sender, System.EventArgs e)
        {
            // About ends by re-querying the controller's password state and may apply a new access
            // level entered on its service page.
            About();
        }

        private void btnAbout_Click(object sender, System.EventArgs e)
        {
            // Same About sequence as the Help menu entry.
            About();
        }

        /// <summary>
        /// Depth-first search by control Name starting at parTsmi. It sets the text of the first
        /// item that matches and returns true, and returns false when no item in the subtree
        /// matches. The search stops as soon as a child reports a match.
        /// </summary>
        private bool ChangeMenuTextItems(ToolStripMenuItem parTsmi, string parName, string parText)
        {
            // Stays false when neither this item nor any descendant matches.
            bool resume = false;
            // The item itself is checked before its children.
            if (parTsmi.Name == parName)
            {
                parTsmi.Text = parText;
                resume = true;
            }
            else
            {
                foreach (ToolStripMenuItem item in parTsmi.DropDownItems)
                {
                    // Recurses into each child's own drop-down items.
                    resume = ChangeMenuTextItems(item, parName, parText);
                    if (resume)
                    {
                        // Stops at the first match, so later items with the same Name keep their
                        // text.
                        break;
                    }
                }
            }
            return resume;
        }

        /// <summary>
        /// Callback that the language drop-down receives in frmMain_Load. It only logs a restart
        /// notice and does not reapply texts to the open window.
        /// </summary>
        private void LanguageSelected(LanguageEntry parLanguageEntry)
        {
            try
            {
                // Logs IDS_RestartSoftwareLanguage.
                ProtocolCenter.Add(RaiseCategory.INFO, Logging.ALL, Resource.GetString("IDS_RestartSoftwareLanguage"), "");
            }
            catch { }
        }

        #endregion

        #region "after form init"

        /// <summary>
        /// Runs after the constructor. It localizes the UI, refreshes the description file, applies
        /// the access level, then restores a crash copy or opens a command-line or last project.
        /// The finally block then refreshes the toolbar, starts crash saving, connects to the
        /// last-used adapter, starts the lamp timer and posts NewConfiguration. It does this even
        /// when earlier steps threw.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // The finally below runs the connect and timer steps even when an earlier step throws.
            try
            {
                // timer start
                try
                {
                    // Starts the 50 ms message timer whose tick calls ChangeMessageCenter.Action.
                    timer_Messages.Enabled = true;

                    // Fills the language drop-down, marks the current language and wires
                    // LanguageSelected as the selection callback.
                    Common.Global.data.languageSelection.ButtonSetMenu(toolStripDropDownButton_Language, Common.Global.data.languageSelection.CurrentLanguage, LanguageSelected);

                    // Every designer text is replaced with a resource string, so the language
                    // chosen in the constructor applies to the menus.
                    mnuFile.Text = Resource.GetString("IDS_File");
                    mnuConnect.Text = Resource.GetString("IDS_Connect");
                    mnuDisconnect.Text = Resource.GetString("IDS_Disconnect");

                    openToolStripMenuItem.Text = Resource.GetString("IDS_Open");
                    Mnu_Import.Text = Resource.GetString("IDS_Import");
                    saveToolStripMenuItem.Text = Resource.GetString("IDS_Save");
                    saveAsToolStripMenuItem.Text = Resource.GetString("IDS_SaveAs");
                    newToolStripMenuItem.Text = Resource.GetString("IDS_NewProject");
                    closeToolStripMenuItem.Text = Resource.GetString("IDS_CloseProject");
                    recentFilesToolStripMenuItem.Text = Resource.GetString("IDS_RecentFiles");
                    mnuExit.Text = Resource.GetString("IDS_Exit");

                    //language ist schon beim start geändert worden         
                    menuSettings.Text = Resource.GetString("IDS_Settings");
                    // Settings menu entries for upload, merge and create.
                    mnuUpload2Controller.Text = Resource.GetString("IDS_UploadToSyrovioProfessional");
                    mergeprojectToolStripMenuItem.Text = Resource.GetString("IDS_MergeProjectWithDaliinstallation");
                    createprojectToolStripMenuItem.Text = Resource.GetString("IDS_CreateNewProjectFromDaliInstallation");

                    // The password buttons get both Text and ToolTipText from the same resource
                    // keys.
                    toolStripButton_PasswordSet.Text = Resource.GetString("IDS_PasswordControllerNewEnter");
                    toolStripButton_PasswordChange.Text = Resource.GetString("IDS_PasswordControllerChange");

                    // The Help menu uses the same IDS_About text as its About entry.
                    helpToolStripMenuItem.Text = Resource.GetString("IDS_About");
                    mnuAboutApp.Text = Resource.GetString("IDS_About");

                    //Toolbar
                    btnOpen.ToolTipText = Resource.GetString("IDS_Open");
                    // Tool-bar buttons show only images, so their localized text goes into
                    // ToolTipText.
                    btnSave.ToolTipText = Resource.GetString("IDS_Save");
                    btnNew.ToolTipText = Resource.GetString("IDS_NewProject");
                    btnClose.ToolTipText = Resource.GetString("IDS_CloseProject");
                    btn_Connect.ToolTipText = Resource.GetString("IDS_Connect");
                    toolStripButton_Disconnect.ToolTipText = Resource.GetString("IDS_Disconnect");
                    toolStripButton_CheckLampFailure.ToolTipText = Resource.GetString("IDS_CheckLampFailure");
                    btn_Upload2Controller.ToolTipText = Resource.GetString("IDS_UploadToSyrovioProfessional");
                    btn_MergeConfiguration.ToolTipText = Resource.GetString("IDS_MergeProjectWithDaliinstallation");
                    btn_CreateNewConfiguration.ToolTipText = Resource.GetString("IDS_CreateNewProjectFromDaliInstallation");
                    btnAbout.ToolTipText = Resource.GetString("IDS_About");
                    toolStripButton_ClearAssignment.ToolTipText = Resource.GetString("IDS_ClearDaliAssignment");
                    // The LAN connect button has its own tooltip key, IDS_ConnectLan.
                    btn_ConnectLan.ToolTipText = Resource.GetString("IDS_ConnectLan");
                    toolStripButton_CompareConfiguration.ToolTipText = Resource.GetString("IDS_CheckConfiguration");
                    button_OelDiagSetData.ToolTipText = Resource.GetString("IDS_SetDataToOelDiagnosticWindow");
                    // The drop-down that lists panels to show or hide.
                    button_PanelsSet.ToolTipText = Resource.GetString("IDS_PanelsEnableDisable");
                    toolStripButton_LoadConfigFromController.ToolTipText = Resource.GetString("IDS_LoadFromController");
                    toolStripButton_ResetPanelLayout.ToolTipText = Resource.GetString("IDS_ResetLayout");
                    toolStripButton_PasswordSet.ToolTipText = Resource.GetString("IDS_PasswordControllerNewEnter");
                    toolStripButton_PasswordChange.ToolTipText = Resource.GetString("IDS_PasswordControllerChange");
                    // The clock button opens the controller date and time dialog.
                    toolStripButton_Clock.ToolTipText = Resource.GetString("IDS_ControllerDateTime");

                    // app titel
                    this.Text = Application.ProductName;
                    // The status control's picture comes from the library table registered as
                    // "LibrarySyrovio" in the constructor.
                    statusControl1.Picture = Common.Resource.GetBitmap("syrovio", "LibrarySyrovio");

                    // log703
                    ProtocolCenter.Add(RaiseCategory.INFO, Logging.DISPLAY, "", "");

                    //Hack start                     
                    #region "Layout"
                    try
                    {
                        // 1.alte layout file löschen
                        try
                        {
                            // Deletes the file at fileNameLayout on every start when it exists.
                            if (File.Exists(Common.Global.data.fileNameLayout))
                            {
                                // Resetting the attributes to Normal clears a read-only flag,
                                // which would otherwise make File.Delete throw.
                                File.SetAttributes(Common.Global.data.fileNameLayout, FileAttributes.Normal);
                                // Deletes the layout file.
                                File.Delete(Common.Global.data.fileNameLayout);
                            }
                        }catch{}
                    }
                    catch { }
                    //Hack end 
                    #endregion

                    #region "Description"
                    try
                    {
                        // nur für debug tests --> für neue files immer neu speichern
                        if ((Common.Global.data.devFeatures & Common.Global.data.Features.ConfigNonCrypted) == Common.Global.data.Features.ConfigNonCrypted)
                        {
                            // With ConfigNonCrypted the description file is deleted and rewritten
                            // on every start.
                            File.Delete(Common.Global.data.fileNameDescription);
                            // Rewrites the description file from current data.
                            Common.Global.data.SaveDescription(Common.Global.data.fileNameDescription);
                        }

                        // only if not exists, nur einmal anlegen, da dateiname genug merkmal fpr unterschidlichkeit ist
                        if (!File.Exists(Common.Global.data.fileNameDescription))
                        {
                            // Without that feature the description file is written once, only when
                            // it is absent.
                            Common.Global.data.SaveDescription(Common.Global.data.fileNameDescription);
                        }
                        else
                        {
                            // When the file exists it is loaded instead of rewritten.
                            Common.Global.data.LoadDescription(Common.Global.data.fileNameDescription);
                        }
                    }
                    catch { }
                    #endregion

                    // A failure here is ignored so the project and connection steps still run.
                    try
                    {
                        // Runs after the settings load so the restored panel data and the access
                        // level decide which panels are shown. It also activates the default
                        // panels and logs the user and level.
                        ActivateAccesslevel();
                    }
                    catch { }

                    // layout anzeigen
                    Common.Global.data.formUtil.SetToForm(this);

                    // crash get last config or from command line
                    bool crashError = crashRecovery.CheckForCrash();
                    // Becomes true when a crash copy is restored, which skips the command-line and
                    // last-file loading below.
                    bool continueCheck = false;
                    // Asks only when CheckForCrash reports a crash and the last restore file still
                    // exists.
                    if (crashError && File.Exists(crashRecovery.RecoveryLastSaved))
                    {
                        // Caption and text of the restore prompt.
                        string caption = Resource.GetString("IDS_RestoreConfig");
                        string msg = string.Format(Resource.GetString("IDS_RestoreConfig_Info1"), Application.ProductName);
                        msg += Environment.NewLine;
                        msg += Environment.NewLine;
                        msg += Resource.GetString("IDS_RestoreConfig_Info2");

                        // Answering No skips the restore and continues with the normal file
                        // loading.
                        if (MessageBoxOnTop.Show(msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            // Example: the restore file is loaded, but the project name shown is
                            // RecoveryLastSavedNameOrg, the name CrashRestoreSaveConfig recorded.
                            // Changed is set so the user is prompted to save, and DocumentChanged
                            // adds the "*" to the title.
                            if (Common.Global.data.LoadConfiguration_Professional_v1(crashRecovery.RecoveryLastSaved, null, true, false))
                            {
                                // The restored project keeps its original name rather than the
                                // restore file's path.
                                Common.Global.data.CurrentfileNameConfig = crashRecovery.RecoveryLastSavedNameOrg;
                                // Marks the restored project as unsaved.
                                Common.Global.data.Changed = true;
                                // Updates the title bar with the "*" marker.
                                Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.DocumentChanged, true);
                                // Skips the command-line and last-file loading.
                                continueCheck = true;
                            }
                        }
                    }

                    // Runs when no crash copy was restored.
                    if (!continueCheck)
                    {
                        // file as comand line argument
                        string[] commandLineArgs = Environment.GetCommandLineArgs();
                        // The default candidate is the last project, loaded only when
                        // loadLastProjectAtStartup is set.
                        string fn = Common.Global.data.lastfileNameConfig;
                        // A command-line file forces loading regardless of this setting.
                        bool loadFile = Common.Global.data.loadLastProjectAtStartup;

                        // Index 0 is the program itself, so it is skipped. The first later
                        // argument that names an existing file replaces the candidate and forces
                        // loading.
                        for (int i = 0; i < commandLineArgs.GetLength(0); i++)
                        {
                            // Skips the program path at index 0.
                            if (i != 0)
                            {
                                // Arguments that are not existing files are ignored.
                                if (File.Exists(commandLineArgs[i]))
                                {
                                    // The first existing file wins.
                                    fn = commandLineArgs[i];
                                    // A command-line file is loaded even if
                                    // loadLastProjectAtStartup is off.
                                    loadFile = true;
                                    // Later arguments are not examined.
                                    break;
                                }
                            }
                        }

                        #region "commandline chech"

                        // Every argument, the program path included, is written to the console.
                        string[] aargs = Environment.GetCommandLineArgs();
                        foreach(string aarg in aargs) {           
                            // Console output only; this loop changes nothing.
                            Console.WriteLine(aarg);
                        }

                        #endregion

                        // last file or command line file will open
                        if (loadFile && fn.Length != 0)
                        {
                            // First attempt with the third argument true, then a second attempt
                            // with false. If both fail, nothing is logged here and
                            // CurrentfileNameConfig keeps its previous value.
                            if (Common.Global.data.LoadConfiguration_Professional_v1(fn, null, true, true))
                            {
                                // The file becomes current but is not added to the recent list.
                                Common.Global.data.CurrentfileNameConfig = fn;
                            }
                            else
                            {
                                // Second attempt with the third argument false.
                                if (Common.Global.data.LoadConfiguration_Professional_v1(fn, null, false, true))
                                {
                                    // Also sets the current name when the second attempt succeeds.
                                    Common.Global.data.CurrentfileNameConfig = fn;
                                }
                            }
                        }


                    }
                }
                catch { }
            }
            finally
            {
                // Refreshes the toolbar and menu state before the connection attempt below.
                Set();
                // Stopping first runs the tick once. With no unsaved changes, existing restore
                // files are cleared.
                StartCrashRestoreTimer();
                // Reconnects through LAN when the last adapter was "Adapter_LAN", using
                // IpAddressLast; otherwise a non-LAN connection is attempted.
                Common.Global.data.Connect2SyrovioProfessional(twManager, Common.Global.data.lastUnitType == "Adapter_LAN", Common.Global.data.IpAddressLast);
                // The lamp timer fires every 60000 ms, one minute, and each tick calls
                // CheckLampFailure without forcing.
                timer_CheckLampFailure.Start();
                // Posted last so the panels select a room for whatever project is now loaded, or
                // for none.
                Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.NewConfiguration);
            }
        }

        #endregion

        #region "File"

        /// <summary>
        /// Save data if changed
        /// </summary>
        /// <returns>DialogResult</returns>
        private DialogResult SaveData()
        {
            // Returns Yes when there are no unsaved changes, so callers go on without asking.
            DialogResult diSave = DialogResult.Yes;
            // The user is asked only when the project has unsaved changes.
            if (Common.Global.data.Changed)
            {
                // Yes saves, No discards, Cancel aborts. Every caller proceeds only on Yes or No.
                diSave = MessageBoxOnTop.Show(
                        Resource.GetString("IDS_SaveData"),
                        Resource.GetString("IDS_Confirmation"),
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question);

                // Cancel and No pass through unchanged.
                switch (diSave)
                {
                    case DialogResult.Cancel:
                    case DialogResult.No:
                        break;

                    // Yes saves through SaveFile(false).
                    case DialogResult.Yes:
                        // try to save, exit if failed
                        if (!SaveFile(false))
                        {
                            // A failed or cancelled save becomes Cancel, so the caller does not
                            // discard the project.
                            diSave = DialogResult.Cancel;
                        }
                        break;
                }
            }

            // Callers proceed on Yes or No and stop on Cancel.
            return diSave;
        }

        #endregion

        #region "Close"

        /// <summary>
        /// Searches for changes... make sure it's ok to get out
        /// </summary>
        private void MainForm_Closing(object sender, CancelEventArgs e)
        {
            // Errors during shutdown are swallowed, and the form still closes unless Cancel was
            // set.
            try
            {
                // The unsaved-changes prompt decides whether the window closes.
                DialogResult diSave = SaveData();
                // A cancelled prompt or failed save keeps the window open.
                e.Cancel = (diSave == DialogResult.Cancel);
                if (!e.Cancel)
                {
                    // save-settings, if enabled
                    twManager.ApplicationIsClosing();
                    // Stores the window position so the settings write below persists it.
                    Common.Global.data.formUtil.SetByForm(this);
                    // Uses the mode stored in fileModeSettings.
                    SaveSettings(Common.Global.data.fileNameSettings, Common.Global.data.fileModeSettings);

                    // nur für debug-versions
                    // debug file
                    if ((Common.Global.data.devFeatures & Common.Global.data.Features.ConfigNonCrypted) == Common.Global.data.Features.ConfigNonCrypted)
                    {
                        // Debug copy of the settings file: the settings path plus ".Debug.Xml".
                        string fn = Common.Global.data.fileNameSettings;
                        fn += ".Debug.Xml";
                        // Written with XmlMode.None.
                        SaveSettings(fn, XmlMode.None);
                    }

                    // Changed is cleared before StopCrashRestoreTimer. That call runs the tick
                    // once, and with Changed false the tick deletes the restore files, so the next
                    // start finds nothing to restore after a normal exit.
                    Common.Global.data.Changed = false;
                    // Runs the tick once after stopping the timer.
                    StopCrashRestoreTimer();

                    // worker stop
                    Common.Global.data.StopWorkerAll();
                    // The protocol center is terminated last, after the status control and DALI
                    // system, so both can still log while shutting down.
                    statusControl1.Terminate();
                    // Terminates the DALI system functions.
                    DaliSystemFunction.Terminate();
                    // Shut down last.
                    ProtocolCenter.Terminate();
                }
            }
            catch { }
        }

        #endregion

        //---------------------------------------------------------------------------
        //setup data-----------------------------------------------------------------
        //---------------------------------------------------------------------------
        #region "setup data"

        /// <summary>
        /// Save an XML file containing the settings info
        /// </summary>*
        /// <param name="fileName">Name of the file to save</param>
        public void SaveSettings(string fileName, XmlMode parMode)
        {
            // The public entry point; it writes the new sectioned format.
            SaveSettingsNew(fileName, parMode);
        }

        /// <summary>
        /// Writes the settings file as three sections, each with version 1: ProfessionalSettings,
        /// ProfessionalPanelData and ProfessionalDockPanel. Each section is produced by its
        /// registered callback. LoadSettingsNew registers readers for the same section names.
        /// </summary>
        public void SaveSettingsNew(string fileName, XmlMode parMode)
        {
            try
            {
                // Collects the sections and writes them in one WriteFile call.
                XmlFileSyrovioWrite xmlFile = new XmlFileSyrovioWrite();

                // generel
                xmlFile.Mode = parMode;
                xmlFile.Password = Const.PublicTopSecretAccessPassword;

                // Settings
                xmlFile.AddItem(new XmlFileItemWrite(Common.Global.data.WriteSettingFileNew, null, "ProfessionalSettings", 1));

                // panels
                xmlFile.AddItem(new XmlFileItemWrite(this.SavePanelData, null, "ProfessionalPanelData", 1));

                // new dock panels
                xmlFile.AddItem(new XmlFileItemWrite(this.SaveSettingsDockPanel, null, "ProfessionalDockPanel", 1));

                // write file
                Common.Global.data.DirectoryDcf = Common.Global.data.DirectoryDcfRunTime;

                // DirectoryDcf is copied from DirectoryDcfRunTime before this WriteFile call, so
                // the settings written carry the folder used in this session.
                xmlFile.WriteFile(fileName);
            }
            catch (Exception ex) { ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, ex); }
        }

        /// <summary>
        /// Callback for the ProfessionalDockPanel section. Its writer is cast to XmlTextWriter
        /// because dockPanel.SaveAsXml takes that type.
        /// </summary>
        public void SaveSettingsDockPanel(XmlWriter writer, XmlFileItemWrite parInfo)
        {
            // Writes nothing when dockPanel is null.
            if (dockPanel != null)
            {
                // Writes the dock layout through the cast writer.
                dockPanel.SaveAsXml((XmlTextWriter)writer.Xml);
            }
        }
        /// <summary>
        /// Callback for the ProfessionalPanelData section. It delegates to twManager and ignores
        /// errors.
        /// </summary>
        public void SavePanelData(XmlWriter writer, XmlFileItemWrite parInfo)
        {
            try
            {
                if (twManager != null)
                {
                    // Writes the panel data.
                    twManager.WritePanelDataXml(writer);
                }
            }
            catch { }
        }

        /// <summary>
        /// Older single-document format. It has a root element "Professional" with a "Setting"
        /// child, followed by the dock layout, which is the structure LoadSettingsOld reads. On an
        /// exception the writer is closed if still open and the error is logged.
        /// </summary>
        public void SaveSettingsOld(string fileName, XmlMode parMode)
        {
            // Wraps an XmlTextWriter, accessed through its Xml property.
            XmlWriter xmlWriter = new XmlWriter();
            try
            {
                // open the writer
                xmlWriter.Open(fileName, parMode, Const.PublicTopSecretAccessPassword, System.Text.Encoding.UTF8);


                // write the processing instruction node
                xmlWriter.Xml.WriteStartDocument();

                // Water Main element
                xmlWriter.Xml.WriteStartElement("Professional");

                // Write the description element
                xmlWriter.Xml.WriteStartElement("Setting");

                // The folder is copied before WriteSettingFile runs.
                Common.Global.data.DirectoryDcf = Common.Global.data.DirectoryDcfRunTime;
                // Writes the settings inside the "Setting" element.
                Common.Global.data.WriteSettingFile(xmlWriter.Xml);

                // Closes the "Setting" element.
                xmlWriter.Xml.WriteEndElement();

                // get the layout from the dock window...
                if (dockPanel != null)
                {
                    // The dock layout is written directly after the "Setting" element, inside
                    // "Professional".
                    dockPanel.SaveAsXml((XmlTextWriter)xmlWriter.Xml);
                }

                // close off the main element
                xmlWriter.Xml.WriteEndElement();

                // and the document...
                xmlWriter.Xml.WriteEndDocument();

                // close the xml text writer
                xmlWriter.Xml.Close();
            }
            catch (Exception ex)
            {
                // On failure the writer is closed if it is still open, then the error is logged.
                if (xmlWriter != null)
                {
                    // Skips Close when the writer is already closed.
                    if (!(xmlWriter.Xml.WriteState == WriteState.Closed))
                    {
                        // Closes the writer left open by the failed write.
                        xmlWriter.Xml.Close();
                    }
                }
                // Logs the exception.
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, ex);
            }
        }

        /// <summary>
        /// Load and restore saved session information
        /// </summary>
        /// <param name="fileName">Name of file to load information from...</param>
        /// <returns></returns>
        public bool LoadSettings(string fileName, bool parCrypt)
        {
            // Returns false for an empty file name. Otherwise the new format is tried first, and
            // if it fails the old reader runs, always in encrypted mode whatever parCrypt says.
            bool loaded = false;
            // An empty file name is not read at all.
            if (fileName.Length != 0)
            {
                // new xmlmethode
                if (!(loaded = LoadSettingsNew(fileName, parCrypt, false)))
                {
                    // old
                    loaded = LoadSettingsOld(fileName, true);
                }
            }
            // True when either format reader succeeded.
            return loaded;
        }

        /// <summary>
        /// Reads the sectioned settings file. Success means the reader's State carries the
        /// OsamXmlFile flag, so a recognized file counts as loaded even if an individual section
        /// handler failed. With parOnlySettings only the settings section is read, which the
        /// constructor uses to get the language early.
        /// </summary>
        public bool LoadSettingsNew(string fileName, bool parCrypt, bool parOnlySettings)
        {
            // Stays false unless the file is recognized.
            bool test = false;
            try
            {
                // parCrypt selects XmlMode.Crypt; otherwise the file is read with XmlMode.None.
                XmlMode mode = XmlMode.None;
                if (parCrypt)
                {
                    mode = XmlMode.Crypt;
                }

                // Reads the file and calls each registered handler for its section.
                XmlFileSyrovioRead xmlFile = new XmlFileSyrovioRead();

                // adapter infos must be first
                xmlFile.AddItem(new XmlFileItemRead(Common.Global.data.ReadSettingFile, null, "ProfessionalSettings", 1));
                // Panel data and dock layout are read only on the full pass, when panels and the
                // deserialize delegate exist.
                if (!parOnlySettings)
                {
                    // Reads the section that SavePanelData wrote.
                    xmlFile.AddItem(new XmlFileItemRead(LoadPanelData, null, "ProfessionalPanelData", 1));
                    // Reads the section that SaveSettingsDockPanel wrote.
                    xmlFile.AddItem(new XmlFileItemRead(this.LoadSettingsDockPanel, null, "ProfessionalDockPanel", 1));

                }
                xmlFile.Password = Const.PublicTopSecretAccessPassword;
                xmlFile.Mode = mode;
                // Reads the file and dispatches each section to its handler.
                xmlFile.ReadFile(fileName);

                // Example: a file from the old single-document writer lacks the flag, so false is
                // returned and LoadSettings falls back to LoadSettingsOld.
                if ((xmlFile.State & XmlFileSyrovioRead.ReadState.OsamXmlFile) == XmlFileSyrovioRead.ReadState.OsamXmlFile)
                {
                    // The file was recognized.
                    test = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception during the read reports failure and is logged.
                test = false;
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, ex);
            }
            return test;
        }

        /// <summary>
        /// Section handler for ProfessionalPanelData; it hands the reader to twManager and ignores
        /// errors.
        /// </summary>
        public void LoadPanelData(XmlReader reader, XmlFileItemRead parItemRead)
        {
            try
            {
                if (twManager != null)
                {
                    // Reads the panel data.
                    twManager.ReadPanelDataXml(reader);
                }
            }
            catch { }
        }

        /// <summary>
        /// Section handler for ProfessionalDockPanel. It reads nodes until the stream ends or
        /// reader.isItemEnd reports the end of the section. A "DockPanel" element hands the reader
        /// to dockPanel.LoadFromXml.
        /// </summary>
        public void LoadSettingsDockPanel(XmlReader reader, XmlFileItemRead parItemRead)
        {
            // Ends the loop at the end of the stream or at the end of the section.
            Boolean resume = false;

            try
            {
                // With a null parItemRead nothing is read.
                if (parItemRead != null)
                {
                    while (!resume)
                    {
                        // A false result from Read means the stream ended.
                        resume = !reader.Xml.Read();
                        if (!resume)
                        {
                            // An exception on one node is swallowed and reading continues with the
                            // next node.
                            try
                            {
                                switch (reader.Xml.NodeType)
                                {
                                    case XmlNodeType.Element:
                                        switch (reader.Xml.Name)
                                        {
                                            case "DockPanel":
                                                if (dockPanel != null)
                                                {
                                                    // Passes m_deserializeDockContent so saved panel
                                                    // identifiers map back to the panels created in
                                                    // AddPanels.
                                                    dockPanel.LoadFromXml((XmlTextReader)reader.Xml, m_deserializeDockContent);
                                                }
                                                break;
                                        }
                                        break;
                                }

                                // Also ends at the section's end element so the next section's
                                // handler starts at the right place.
                                resume |= reader.isItemEnd();
                            }
                            catch { }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Load and restore saved session information
        /// </summary>
        /// <param name="fileName">Name of file to load information from...</param>
        /// <returns></returns>
        public bool LoadSettingsOld(string fileName, bool parCrypt)
        {
            // Reads the older single-document format. It returns true after a "Setting" element
            // was read, a "DockPanel" element was applied, or the closing "Professional" element
            // was reached. A missing file, or any exception while walking the nodes, returns
            // false.
            bool test = false;

            // Ends the loop at end of stream, at the closing "Professional", or on an exception.
            Boolean resume = false;
            // XmlMode.Crypt when parCrypt is set, otherwise None.
            XmlMode mode = XmlMode.None;

            try
            {
                // The reader is opened below only when the file exists.
                XmlReader reader = new XmlReader();

                // Chooses the decryption mode for Open.
                if (parCrypt)
                {
                    mode = XmlMode.Crypt;
                }

                // now go get the data stored with the application...
                if (System.IO.File.Exists(fileName))
                {
                    // in order to read the overview file, the application
                    // must know which version of the overview format was written...
                    reader.Open(fileName, mode, Const.PublicTopSecretAccessPassword);

                    // Walks every node until the closing "Professional" element or the end of the
                    // stream.
                    while (!resume)
                    {
                        // A false result from Read means the stream ended.
                        resume = !reader.Xml.Read();
                        if (!resume)
                        {
                            // Any exception while handling a node makes the whole read fail.
                            try
                            {
                                // Only elements and end elements are handled.
                                switch (reader.Xml.NodeType)
                                {
                                    case XmlNodeType.Element:
                                        // The root element itself carries nothing to read.
                                        if (reader.Xml.Name == "Professional") { }
                                        else if (reader.Xml.Name == "Setting")
                                        {
                                            // Hands the reader to the settings parser at the
                                            // "Setting" element.
                                            Common.Global.data.ReadSettingFile(reader);
                                            // Reading the settings counts as success.
                                            test = true;
                                        }
                                        else if (reader.Xml.Name == "DockPanel")
                                        {
                                            // set dock content
                                            if (dockPanel != null)
                                            {
                                                // Restores the dock layout with the same delegate
                                                // the new format uses.
                                                dockPanel.LoadFromXml((XmlTextReader)reader.Xml, m_deserializeDockContent);
                                                // A restored layout also counts as success.
                                                test = true;
                                            }
                                        }
                                        break;

                                    // The closing root element ends the read.
                                    case XmlNodeType.EndElement:
                                        if (reader.Xml.Name == "Professional")
                                        {
                                            // Stops reading at the root's end.
                                            resume = true;
                                            // Reaching the end of the root counts as success.
                                            test = true;
                                        }
                                        break;
                                }

                            }
                            catch
                            {
                                // Makes the whole read fail.
                                test = false;
                                // Stops reading after the failure.
                                resume = true;
                            }
                        }
                    }

                    // Closes the reader if it is still open.
                    if (reader != null && reader.Xml.ReadState != ReadState.Closed)
                    {
                        // Closes the reader.
                        reader.Xml.Close();
                    }

                }

            }
            catch
            {
                // An exception outside the node loop, such as a failed Open, also returns false.
                test = false;
            }

            // Reports whether any part of the old format was read.
            return test;
        }

        /// <summary>
        /// closes all panels and clears
        /// </summary>
        public void ClearLayout()
        {
            // Delegates to twManager; its overload below is what the ClearLayout event calls.
            twManager.ClearLayout();
        }
        #endregion

        //---------------------------------------------------------------------------
        //data func. (connect etc.)--------------------------------------------------
        //---------------------------------------------------------------------------
        /// <summary>
        /// Connect to a known Syrovio Professional device.
        /// It will function for one of the two devices that are currently tested (USB & LAN).  
        /// The identification of the device is made with VID and PID found in enumeration of those devices.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuConnect_Click(object sender, System.EventArgs e)
        {
            // Connects without LAN and without an address. The toolbar button and the merge and
            // load commands use the same call.
            Common.Global.data.Connect2SyrovioProfessional(twManager, false, null);
        }

        /// <summary>
        /// Process each event that is coming out of library
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessEvent(object sender, EventArgs e)
        {
            // Errors in any handler are swallowed so an event never reaches the worker that raised
            // it.
            try
            {
                // Stays null for events handled inline or ignored, so nothing is invoked for them.
                Common.Global.DataInfo.DataInfoInvokeHandler cmd = null;
                // The sender must be exactly a DataInfo, compared with GetType, so subclasses and
                // other senders are ignored.
                if (sender != null && sender.GetType() == typeof(Common.Global.DataInfo))
                {
                    Common.Global.DataInfo di = sender as Common.Global.DataInfo;
                    // Each event type selects a handler. Some are handled inline by posting
                    // further events instead.
                    switch (di.EventType)
                    {
                        // Set marshals to the UI thread itself, so it is called directly instead
                        // of through cmd.
                        case Common.Global.DataInfo.Events.FirmwareCheck:
                            // the version is read: the buttons follow what it supports (clock)
                            Set();
                            break;

                        case Common.Global.DataInfo.Events.DaliResourceCalc:
                            // Recomputes the DALI resource state.
                            cmd = new Common.Global.DataInfo.DataInfoInvokeHandler(CalcDaliResourceStatus);
                            break;

                        case Common.Global.DataInfo.Events.ReportClear:
                            // Clears the report panel.
                            cmd = new Common.Global.DataInfo.DataInfoInvokeHandler(ReportClear);
                            break;

                        // Example: a change whose Element is "Level" selects nothing. Any other
                        // element recalculates the DALI resource state.
                        case Common.Global.DataInfo.Events.ValueChanged:
                            switch (di.Element)
                            {
                                // Level changes do not trigger a recalculation.
                                case "Level":
                                    break;

                                default:
                                    // Every other element triggers a recalculation.
                                    cmd = new Common.Global.DataInfo.DataInfoInvokeHandler(CalcDaliResourceStatus);
                                    break;
                            }
                            break;

                        case Common.Global.DataInfo.Events.DocumentChanged:
                            // Updates the title bar and may restart crash saving.
                            cmd = new Common.Global.DataInfo.DataInfoInvokeHandler(DocumentChanged);
                            break;
                      

                        case Common.Global.DataInfo.Events.FirmwareVersionInvalid:
                            // Logs the firmware version problem.
                            cmd = new Common.Global.DataInfo.DataInfoInvokeHandler(FirmwareVersionInvalid);
                            break;

                        case Common.Global.DataInfo.Events.ClearLayout:
                            // Closes all panels.
                            cmd = new Common.Global.DataInfo.DataInfoInvokeHandler(ClearLayout);
                            break;

                        case Common.Global.DataInfo.Events.NewConfiguration:
                            // Selects the first room and refreshes the panels.
                            cmd = new Common.Global.DataInfo.DataInfoInvokeHandler(NewConfiguration);
                            break;

                        case Common.Global.DataInfo.Events.AssigmentChanging:
                            // AssigmentChanging ist nur wichtig, wenn sich sachen ändern
                            // also muß markiert werden --> DocumentChanged
                            // da alles andere davon  abhängt wird das CalcDaliResource angestoßen
                            // -->direkter aufruf verkürzt verarbeitung
                            // das AssigmentChanged wird von CalcDaliResource abgesetzt,
                            // wird zur Zeit jedoch NICHT von diesem Menü ausgewertet
                            Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.DocumentChanged, true);
                            // Runs on the thread that raised the event, without marshalling, right
                            // after DocumentChanged is posted.
                            Common.Global.data.CalcDaliResource();
                            // Posted after the resource calculation.
                            Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.AssigmentChanged);
                            break;

                        case Common.Global.DataInfo.Events.Added:
                        case Common.Global.DataInfo.Events.Removed:                            
                            // Adding or removing an element marks the project changed and queues a
                            // resource recalculation. That recalculation comes back through this
                            // method as DaliResourceCalc.
                            Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.DocumentChanged, true);
                            // Queues the recalculation as an event.
                            Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.DaliResourceCalc);                              
                            break;

                        case Common.Global.DataInfo.Events.Progress:
                            // Opens a progress window.
                            cmd = new Common.Global.DataInfo.DataInfoInvokeHandler(Progress);
                            break;

                        case Common.Global.DataInfo.Events.DeviceDisconnected:
                            // Refreshes the toolbar and logs the disconnect.
                            cmd = new Common.Global.DataInfo.DataInfoInvokeHandler(DeviceDisconnected);
                            break;

                        case Common.Global.DataInfo.Events.DeviceConnected:
                            // Refreshes the toolbar, triggers a lamp check and logs the
                            // connection.
                            cmd = new Common.Global.DataInfo.DataInfoInvokeHandler(DeviceConnected);
                            break;

                        case Common.Global.DataInfo.Events.CrashRestoreStop:
                            // Stops crash saving.
                            cmd = new Common.Global.DataInfo.DataInfoInvokeHandler(CrashRestoreStop);
                            break;

                        case Common.Global.DataInfo.Events.CrashRestoreStart:
                            // Starts crash saving.
                            cmd = new Common.Global.DataInfo.DataInfoInvokeHandler(CrashRestoreStart);
                            break;

                        default:
                            break;
                    }


                    // Runs the selected handler, if any.
                    if (cmd != null)
                    {
                        // If this control's Window Handle was created in a different
                        // thread than the calling thread, it needs to use its Invoke 
                        // method to marshal back to its own GUI thread. 
                        if (InvokeRequired)
                        {
                            // Wraps the handler in a new delegate of the same type. Control.Invoke
                            // blocks the calling worker until the UI thread has run it.
                            Common.Global.DataInfo.DataInfoInvokeHandler dlg = cmd.Invoke;
                            // Passes the event's DataInfo and EventArgs.
                            this.Invoke(dlg, new object[] { di, e });
                        }
                        else
                        {
                            // Already on the UI thread: the handler is called directly.
                            cmd(di, e);
                        }
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Add (ie. "recreate") panels
        /// </summary>
        /// <remarks>
        /// This only really works when called from the Main form's constructor.
        /// </remarks>
        private void AddPanels()
        {
            // AddPanel receives 1 for document, left and right panels and 2 for every
            // bottom-docked panel.
            int index1 = 1;
            int index2 = 2;


            // Must come first so every panel added below attaches to this window's dockPanel.
            twManager.SetPanel(dockPanel);

            // class must inherit from System.Windows.Forms.Form and have an empty constructor
            twManager.AddPanel(new PanelGraph(), "IDS_Panel_Graph", Resource.GetString("IDS_Panel_Graph"), WeifenLuo.WinFormsUI.Docking.DockState.Document, true, AccessRight.None, Common.Global.data.Access.Val, index1);
            twManager.AddPanel(new PanelPicture(), "IDS_Panel_Picture", Resource.GetString("IDS_Panel_Picture"), WeifenLuo.WinFormsUI.Docking.DockState.Document, true, AccessRight.None, Common.Global.data.Access.Val, index1);
            // The report panel receives GenerateReport as a delegate and calls it to build its
            // content.
            twManager.AddPanel(new Panel_ReportHtml(GenerateReport), "IDS_Panel_Report", Resource.GetString("IDS_Panel_Report"), WeifenLuo.WinFormsUI.Docking.DockState.Document, true, AccessRight.None, Common.Global.data.Access.Val, index1);

            //DockBottom
            twManager.AddPanel(new PanelDaliStatusResource(), "IDS_Panel_DaliResourceStatus", Resource.GetString("IDS_Panel_DaliResourceStatus"), WeifenLuo.WinFormsUI.Docking.DockState.DockBottom, true, AccessRight.None, Common.Global.data.Access.Val, index2);
            twManager.AddPanel(new PanelScene(), "IDS_Panel_Scene", Resource.GetString("IDS_Panel_Scene"), WeifenLuo.WinFormsUI.Docking.DockState.DockBottom, true, AccessRight.None, Common.Global.data.Access.Val, index2);
            // The spy panel requires AccessRight.Service and writes into spyDataFolder, which
            // About zips for diagnosis.
            twManager.AddPanel(new Panel_DaliSpy(true, Common.Global.data.Access.Val, Common.Global.data.spyDataFolder), "IDS_Panel_Spy", Resource.GetString("IDS_Panel_Spy"), WeifenLuo.WinFormsUI.Docking.DockState.DockBottom, true, AccessRight.Service, Common.Global.data.Access.Val, index2);

            //DockLeft
            twManager.AddPanel(new PanelTree(), "IDS_Panel_Tree", Resource.GetString("IDS_Panel_Tree"), WeifenLuo.WinFormsUI.Docking.DockState.DockLeft, true, AccessRight.None, Common.Global.data.Access.Val, index1);

            //DockRight
            twManager.AddPanel(new PanelProperty2(Common.Global.data.Cfg), "IDS_Panel_Properties", Resource.GetString("IDS_Panel_Properties"), WeifenLuo.WinFormsUI.Docking.DockState.DockRight, true, AccessRight.None, Common.Global.data.Access.Val, index1);
            // Docked on the right, with no access right required.
            twManager.AddPanel(new PanelTest(), "IDS_Panel_TestDevice", Resource.GetString("IDS_Panel_TestDevice"), WeifenLuo.WinFormsUI.Docking.DockState.DockRight, true, AccessRight.None, Common.Global.data.Access.Val, index1);

			// testwise	
            twManager.AddPanel(new Panel_PhilipsColourTerminal(), "IDS_Panel_PhilipsLexel", Resource.GetString("IDS_Panel_PhilipsLexel"), WeifenLuo.WinFormsUI.Docking.DockState.Document, true, AccessRight.Experimental, Common.Global.data.Access.Val, index1);
            // This panel and the previous one require AccessRight.Experimental.
            twManager.AddPanel(new PanelGroup(), "IDS_Panel_Group", Resource.GetString("IDS_Panel_Group"), WeifenLuo.WinFormsUI.Docking.DockState.Document, true, AccessRight.Experimental, Common.Global.data.Access.Val, index1);

            // service and development
            twManager.AddPanel(new PanelOutputWindow(), "IDS_Panel_Output", Resource.GetString("IDS_Panel_Output"), WeifenLuo.WinFormsUI.Docking.DockState.DockBottom, true, AccessRight.Service, Common.Global.data.Access.Val, index2);
            // The compile and Oel panels share Cfg.OelData with button_OelDiagSetData_Click and
            // the password code, and require AccessRight.Developer.
            twManager.AddPanel(new PanelCompile(Common.Global.data.Cfg.OelData), "IDS_Panel_Compile", Resource.GetString("IDS_Panel_Compile"), WeifenLuo.WinFormsUI.Docking.DockState.Document, true, AccessRight.Developer, Common.Global.data.Access.Val, index1);
            // Shares the same Cfg.OelData object as the compile panel.
            twManager.AddPanel(new Panel_OelData_Professional(Common.Global.data.Cfg.OelData), "IDS_Panel_Oel", Resource.GetString("IDS_Panel_Oel"), WeifenLuo.WinFormsUI.Docking.DockState.Document, true, AccessRight.Developer, Common.Global.data.Access.Val, index1);
            Panel_XML panelXml = new Panel_XML();
            // Registers the project file password with Crypt mode on the XML panel.
            panelXml.AddPw(Const.ProjectFilePassword, XmlMode.Crypt);
            // The XML panel requires AccessRight.Developer.
            twManager.AddPanel(panelXml, "IDS_Panel_XML", Resource.GetString("IDS_Panel_XML"), WeifenLuo.WinFormsUI.Docking.DockState.Document, true, AccessRight.Developer, Common.Global.data.Access.Val, index1);
            // This is the last panel added; the layout stored as default right after is what the
            // reset-layout command returns to.
            twManager.AddPanel(new PanelLongTermTest(), "IDS_Panel_LongTermTest", Resource.GetString("IDS_Panel_LongTermTest"), WeifenLuo.WinFormsUI.Docking.DockState.Document, true, AccessRight.Developer, Common.Global.data.Access.Val, index1);

            // set as defaults to restore
            twManager.StoreAsDefaultLayout();
        }

        #region "eventHandler"

        /// <summary>
        /// Processes the clear layout event
        /// </summary>
        /// <param name="diPar"></param>
        /// <param name="e"></param>
        public void ClearLayout(Common.Global.DataInfo diPar, EventArgs e)
        {
            // Event form of ClearLayout, called on the UI thread by ProcessEvent.
            ClearLayout();
        }

        /// <summary>
        /// Processes the firmware version is older as the required
        /// </summary>
        /// <param name="diPar"></param>
        /// <param name="e"></param>
        public void FirmwareVersionInvalid(Common.Global.DataInfo diPar, EventArgs e)
        {
            // Errors are swallowed, including a null Data1 or Data2.
            try
            {
                // Data1 carries a resource key and Data2 the version text.
                string idsLangKey = diPar.Data1 as string;
                string ver = diPar.Data2 as string;

                // Prefix text passed to the log together with the message.
                string prefix = string.Empty;
                string msg = string.Empty;

                // Example: key IDS_FirmwareVersionTooNew with version text v gives the message
                // "<text>. v" with prefix IDS_SoftwareTooOldInfo. Every other key uses
                // IDS_FirmwareUpdateInfo.
                switch (idsLangKey)
                {
                    case "IDS_FirmwareVersionTooOld":                       
                    case "IDS_FirmwareNotRequiredVersion":
                        // The localized key text, then ". ", then the version text.
                        msg = Resource.GetString(idsLangKey) + ". " + ver;
                        // Update advice for a firmware that is too old or not the required
                        // version.
                        prefix = Resource.GetString("IDS_FirmwareUpdateInfo");
                        break;

                    case "IDS_FirmwareVersionTooNew":
                        msg = Resource.GetString(idsLangKey) + ". " + ver;
                        // For firmware newer than this software, the prefix points at the software
                        // instead.
                        prefix = Resource.GetString("IDS_SoftwareTooOldInfo");
                        break;

                    case "IDS_FirmwareVersionValid":  
                    default:
                        // Valid and unknown keys build the same message with the update-info
                        // prefix.
                        msg = Resource.GetString(idsLangKey) + ". " + ver;
                        prefix = Resource.GetString("IDS_FirmwareUpdateInfo");
                        break;
                }

                // Logged in the ERROR category for every key, including IDS_FirmwareVersionValid.
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, msg, prefix);
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds the window title when Data1 is a bool. Data1 true adds a leading "*" for
        /// unsaved changes. Data1 false also restarts crash saving.
        /// </summary>
        public void DocumentChanged(Common.Global.DataInfo parDi, EventArgs e)
        {
            // Errors are swallowed.
            try
            {
                // Example: changed, online over LAN, with a project file gives "*<product>
                // v<version> (LAN <ip>) - <path>".
                string title = string.Empty;
                // The title is rebuilt only when Data1 holds a bool.
                if (parDi.Data1 != null && parDi.Data1.GetType() == typeof(bool))
                {
                    if ((bool)parDi.Data1)
                    {
                        // The leading "*" marks unsaved changes.
                        title += "*";
                    }

                    // Product name and program version.
                    title += Application.ProductName + " v" + Common.Version.GetProgVersion(false, false);

                    // The connection part is added only when a unit is online.
                    if (Common.Global.data.DaliUnit != null && Common.Global.data.DaliUnit.IsOnline())
                    {
                        // Only LAN and USB adapters add text to the title.
                        switch (Common.Global.data.DaliUnit.adapter.XmlName)
                        {
                            case "Adapter_LAN":
                                // The LAN address is shown only when the adapter really is an
                                // Adapter_LAN.
                                if (Common.Global.data.DaliUnit.adapter is Adapter_LAN)
                                {
                                    // Adds " (LAN <address>)".
                                    title += string.Format(" ({0} {1})", Resource.GetString("IDS_LAN"), ((Adapter_LAN)Common.Global.data.DaliUnit.adapter).IpAddress);
                                }
                                break;

                            case "Adapter_USB":
                                // Adds " (USB)".
                                title += string.Format(" ({0})", Resource.GetString("IDS_USB"));
                                break;
                        }
                    }

                    // The project path follows " - " when a file is current.
                    if (Common.Global.data.CurrentfileNameConfig.Length != 0)
                    {
                        title += " - ";
                        title += Common.Global.data.CurrentfileNameConfig;
                    }

                    // The title is assigned only when its text differs.
                    if (this.Text != title)
                    {
                        this.Text = title;
                    }
                }

                // A false Data1, the unchanged state, restarts the timer. Stopping runs one tick
                // first, which deletes restore files because nothing is unsaved.
                if (!(bool)parDi.Data1)
                {
                    // Restarts crash saving.
                    StartCrashRestoreTimer();
                }
            }
            catch { }
        }


        /// <summary>
        /// Errors are swallowed, including a Data1 that is not a ProgressMode.
        /// </summary>
        public void Progress(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {
                bool show;
                // Data1 holds the progress mode. Only Create is handled, and other modes do
                // nothing.
                Common.Global.DataInfo.ProgressMode mode = (Common.Global.DataInfo.ProgressMode)diPar.Data1;

                switch (mode)
                {
                    // Opens a progress window for the Create mode.
                    case Common.Global.DataInfo.ProgressMode.Create:
                        // Defaults to no cancel button.
                        show = false;
                        // Example: an int 1 in Data2 opens the window with a cancel button, while
                        // 0 or a non-int value opens it without.
                        if (diPar.Data2.GetType() == typeof(int))
                        {
                            show = ((int)diPar.Data2 != 0);
                        }

                        if (show)
                        {
                            showProgressCancel();
                        }
                        else
                        {                            
                            showProgress();
                        }
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Opens a modeless progress window owned by this form, with a cancel button. No reference
        /// to it is kept here.
        /// </summary>
        private void showProgressCancel()
        {
            try
            {
                frmProgress frm = new frmProgress();
                frm.showCancelButton = true;              
                // Modeless, owned by this form.
                frm.Show(this);
            }
            catch { }
        }

        /// <summary>
        /// Same as showProgressCancel but without the cancel button.
        /// </summary>
        private void showProgress()
        {
            try
            {
                // The window reference is not kept.
                frmProgress frm = new frmProgress();                
                frm.showCancelButton = false;
                frm.Show(this);
            }
            catch { }
        }

        /// <summary>
        /// Errors are swallowed.
        /// </summary>
        public void DeviceDisconnected(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {
                // Re-enables connect and disables the online-only commands before logging.
                Set();
                // Logs IDS_NotConnectedTo with the product name.
                ProtocolCenter.Add(RaiseCategory.INFO, Logging.ALL, Resource.GetString("IDS_NotConnectedTo")+ " " +Application.ProductName, "");
            }
            catch { }
        }

        /// <summary>
        /// Errors are swallowed.
        /// </summary>
        public void DeviceConnected(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {
                // Not forced, so the lamp check runs only when the configuration enables
                // CheckLampFailure.
                CheckLampFailure(false);

                Set();
                // The localized "connected to" text with the product name.
                string ids = string.Format(Resource.GetString("IDS_ConnectedTo"), Application.ProductName);
                // Receives "LAN <address>" or the USB text, and stays empty for other adapters or
                // when the unit is offline.
                string interf = string.Empty;
                // The interface text is filled only when a unit is online.
                if (Common.Global.data.DaliUnit != null && Common.Global.data.DaliUnit.IsOnline())
                {
                    switch (Common.Global.data.DaliUnit.adapter.XmlName)
                    {
                        case "Adapter_LAN":
                            if (Common.Global.data.DaliUnit.adapter is Adapter_LAN)
                            {
                                // Adds "LAN <address>" only for a real Adapter_LAN.
                                interf += string.Format("{0} {1}", Resource.GetString("IDS_LAN"), ((Adapter_LAN)Common.Global.data.DaliUnit.adapter).IpAddress);
                            }
                            break;

                        case "Adapter_USB":
                            // Adds the USB text.
                            interf += Resource.GetString("IDS_USB");
                            break;
                    }
                }

                // Logs the connection message with the interface text as detail.
                ProtocolCenter.Add(RaiseCategory.INFO, Logging.ALL, string.Format(Resource.GetString("IDS_ConnectedTo"), Application.ProductName), interf);
            }
            catch { }
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it uses Invoke, which blocks until
        /// SetDlg finishes on the UI thread.
        /// </summary>
        private void Set()
        {
            try
            {
                // If this RadioButton was created on a thread other than the
                // the thread the form was created on...
                if (InvokeRequired)
                {
                    // Wraps SetDlg in the TypeSetToolBar delegate.
                    TypeSetToolBar dlg = new TypeSetToolBar(SetDlg);
                    // Runs SetDlg on the UI thread and waits for it.
                    Invoke(dlg);
                }
                else
                {
                    // Already on the UI thread.
                    SetDlg();
                }
            }
            catch { }
        }

        /// <summary>
        /// Recomputes the enabled and visible state of tool-bar buttons and menu items from three
        /// inputs: whether the unit is online, the devFeatures bits, and the access rights. Connect
        /// commands are enabled only while offline; the controller commands only while online.
        /// </summary>
        private void SetDlg()
        {
            // master and isMaster both come from the Master access right.
            bool master = false;
            bool service = false;
            bool goldenProject = false;
            // True only when a unit exists and reports online.
            bool prim485online = false;
            bool dev = false;
            bool lan = false;
            bool devExtended = false;
            bool isMaster = false;
            bool passwordAllowed = false;

            // Errors are swallowed, which can leave the toolbar partly updated.
            try
            {
                // The ProfDevelop feature bit.
                devExtended = (Common.Global.data.devFeatures & Common.Global.data.Features.ProfDevelop) == Common.Global.data.Features.ProfDevelop;
                // The LAN feature bit.
                lan = (Common.Global.data.devFeatures & Common.Global.data.Features.LAN) == Common.Global.data.Features.LAN;
                // The CreateECGList feature bit.
                dev = (Common.Global.data.devFeatures & Common.Global.data.Features.CreateECGList) == Common.Global.data.Features.CreateECGList;

                // The Master access right.
                isMaster = Common.Global.data.Access.Check(AccessRight.Master);
                // The Service access right.
                service = Common.Global.data.Access.Check(AccessRight.Service);
                // The AddressRemoveConfig feature bit, which controls the clear-assignment button.
                goldenProject = (Common.Global.data.devFeatures & Common.Global.data.Features.AddressRemoveConfig) == Common.Global.data.Features.AddressRemoveConfig;
                // Same Master check as isMaster.
                master = Common.Global.data.Access.Check(AccessRight.Master);

                // Decides whether the password buttons are shown at all.
                passwordAllowed = Common.Global.data.CheckPasswordAllowed();

                // Online state of the current unit.
                if (Common.Global.data.DaliUnit != null && Common.Global.data.DaliUnit.IsOnline())
                {
                    prim485online = true;
                }

                // Connect commands are enabled only while offline, so a second connect cannot be
                // started.
                btn_Connect.Enabled = !prim485online;
                // The LAN connect button follows the same rule.
                btn_ConnectLan.Enabled = !prim485online;
                // Menu form of connect.
                mnuConnect.Enabled = !prim485online;

                // Disconnect is enabled only while online.
                toolStripButton_Disconnect.Enabled = prim485online;
                // Menu form of disconnect.
                mnuDisconnect.Enabled = prim485online;

                // Lamp check, upload, merge, compare and load-from-controller need an online unit.
                toolStripButton_CheckLampFailure.Enabled = prim485online;
                btn_Upload2Controller.Enabled = prim485online;
                mnuUpload2Controller.Enabled = prim485online;
                btn_MergeConfiguration.Enabled = prim485online;
                mergeprojectToolStripMenuItem.Enabled = prim485online;
                toolStripButton_CompareConfiguration.Enabled = prim485online;
                // Loading from the controller also requires an online unit.
                toolStripButton_LoadConfigFromController.Enabled = prim485online;

                // Outputs of CheckTimerSupported; they are not used afterwards.
                bool tiOnce = false;
                bool tiCount = false;
                // The clock button is always visible; only its Enabled state varies.
                toolStripButton_Clock.Visible = true;
                // Enabled when online and the connected firmware supports the timer. A
                // FirmwareCheck event reruns this method once the version is known.
                toolStripButton_Clock.Enabled = prim485online && Common.Global.data.CheckTimerSupported(false, false, ref tiOnce, ref tiCount);


                // temp for eCG Gear List
                toolStripButton_CreateDaliECGList.Visible = dev;


                // The computed value is overwritten by the next statement, which hides the button
                // in every case.
                toolStripButton_TestFirmwareChecksum.Visible = isMaster && devExtended;
                
                // temp disabled
                toolStripButton_TestFirmwareChecksum.Visible = false;                

                // Creating a project from the installation also requires an online unit.
                btn_CreateNewConfiguration.Enabled = prim485online;
                // Menu form of create.
                createprojectToolStripMenuItem.Enabled = prim485online;

                // The panel show/hide drop-down requires AccessRight.Service.
                button_PanelsSet.Visible = service;
                // The LAN connect button is shown only with the LAN feature bit.
                btn_ConnectLan.Visible = lan;
                // The Oel diagnostic button and its separator need both the Master right and the
                // ProfDevelop bit.
                button_OelDiagSetData.Visible = master && devExtended;

                // Both password buttons are shown when passwords are allowed.
                toolStripButton_PasswordSet.Visible = passwordAllowed;
                // The change button follows the same visibility.
                toolStripButton_PasswordChange.Visible = passwordAllowed;

                // Example: online, supported and protected gives Set disabled and Change enabled;
                // an unprotected unit gives the reverse. Offline, both are disabled.
                toolStripButton_PasswordSet.Enabled = !Common.Global.data.unitIsPasswordProtected && prim485online && Common.Global.data.CheckPasswordSupported();
                // Change requires the unit to be protected already.
                toolStripButton_PasswordChange.Enabled = Common.Global.data.unitIsPasswordProtected && prim485online && Common.Global.data.CheckPasswordSupported();

                // Separator shown together with the diagnostic button.
                toolStripSeparator_Master.Visible = master && devExtended;

                // The clear-assignment button and its separator follow the AddressRemoveConfig
                // feature bit.
                toolStripSeparator_ClearAssignment.Visible = goldenProject;
                // Button that clears the DALI assignment after a confirmation prompt.
                toolStripButton_ClearAssignment.Visible = goldenProject;
			}
            catch { }
        }

        /// <summary>
        /// Errors are swallowed.
        /// </summary>
        public void NewConfiguration(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {
                // Describes the selection sent with the events below.
                Common.Global.DataInfo di = new Common.Global.DataInfo();

                // Example: with an empty RoomList, currentRoom becomes null and the events carry
                // TypeInfo Rooms instead of a room.
                if (Common.Global.data.Cfg.RoomList.Count != 0)
                {
                    // The first room becomes the current room.
                    Common.Global.data.currentRoom = Common.Global.data.Cfg.RoomList[0];
                    // The event carries that room.
                    di.Room = Common.Global.data.Cfg.RoomList[0];
                    di.TypeInfo = DataType.Room;
                }
                else
                {
                    // No rooms: nothing is selected.
                    Common.Global.data.currentRoom = null;
                    di.TypeInfo = DataType.Rooms;
                }

                // Posts Refresh, ReportClear and DaliResourceCalc, then TreeSelected and Selected
                // for the same selection, in that order.
                Common.Global.data.AddEventMsg(di, Common.Global.DataInfo.Events.Refresh);
                Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.ReportClear);
                Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.DaliResourceCalc);

                Common.Global.data.AddEventMsg(di, Common.Global.DataInfo.Events.TreeSelected);
                Common.Global.data.AddEventMsg(di, Common.Global.DataInfo.Events.Selected);
            }
            catch { }
        }

        /// <summary>
        /// Event form of CalcDaliResource.
        /// </summary>
        public void CalcDaliResourceStatus(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {
                // Errors from the calculation are swallowed.
                Common.Global.data.CalcDaliResource();
            }
            catch { }
        }

        /// <summary>
        /// Errors are swallowed.
        /// </summary>
        public void ReportClear(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {                
                // find existing instances
                WeifenLuo.WinFormsUI.Docking.ToolWindow tw = null;
                // The identifier is the one AddPanels registered for the report panel.
                tw = twManager.GetPanelById("IDS_Panel_Report");
                // Nothing happens when that panel is not found.
                if (tw != null)
                {
                    // reference and set to pnl
                    Panel_ReportHtml panel = tw as Panel_ReportHtml;
                    // ClearReport is called only when the panel really is a Panel_ReportHtml.
                    if (panel != null)
                    {
                        // Clears the report.
                        panel.ClearReport();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Errors are swallowed, including a missing DaliUnit.
        /// </summary>
        public void FirmwareCheck(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {
              // Runs the check only when the unit's serial number is valid.
              if (Common.Global.data.DaliUnit.daliUnitProperties.serialNumber.Valid)
              {
                  // Sets FirmwareUpdateInvalid to the inverse of the adapter's firmware check.
                  Common.Global.data.FirmwareUpdateInvalid = ! Common.Global.data.DaliUnit.adapter.FirmwareControllerCheck(Common.Global.data.appDataFolder); 
              }
            }
            catch { }
        }

        #endregion

        /// <summary>
        /// Open config button handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Cancel or a failed save leaves the current project open.
            DialogResult diSave = SaveData();
            // Proceeds on Yes or No.
            if (diSave == DialogResult.Yes || diSave == DialogResult.No)
            {
                // Opens the Professional_v1 file dialog.
                OpenFile(Configuration.ConfigType.Professional_v1);
            }
        }

        /// <summary>
        /// Save config button handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Plain Save: without unsaved changes nothing is written.
            SaveFile(false);
        }

        /// <summary>
        /// Upload complete config to controller
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuUpload2Controller_Click(object sender, EventArgs e)
        {
            // Menu form of the upload button.
            btn_Upload2Controller_Click(sender, e);
        }

        /// <summary>
        /// Queues an upload of the saved project to the controller. The path requires passing
        /// Check, a set controller timer where the firmware asks for one, a saved project, a
        /// confirmation, and a password when the unit is protected. The request is an entry on
        /// sendConfQueue.
        /// </summary>
        private void btn_Upload2Controller_Click(object sender, EventArgs e)
        {
            // Text of the upload warning.
            string msg;

            // Set to true once Check passes, and cleared if the timer is still unset or no
            // password is given.
            bool ok = false;
            // Exceptions are logged.
            try
            {
                // Logging the serial number must not stop the upload, so its errors are ignored.
                try
                {
                    // The serial number text, logged with "Upload configuration".
                    string data = string.Format("Serial({0})", Common.Global.data.DaliUnit.daliUnitProperties.serialNumber.Text);
                    ProtocolCenter.Add(RaiseCategory.INFO, Logging.FILE, "Upload configuration", data);
                }
                catch { }

                // Check(true, true) must pass before anything else runs.
                if (Common.Global.data.Check(true, true))
                {
                    // Outputs filled by CheckTimerSupported.
                    bool supported = false;
                    bool onece = false;
                    ok = true;

                    // When the firmware supports the timer and the second output is set but the
                    // timer is not, the date/time dialog opens. The check is then repeated, and a
                    // timer still unset stops the upload.
                    if (Common.Global.data.CheckTimerSupported(false, false, ref supported, ref onece))
                    {
                        // Only when the second output is set is the timer required.
                        if (onece)
                        {
                            // Checks whether the controller timer is set.
                            if (!Common.Global.data.CheckTimerSet(false))
                            {
                                // Opens the date/time dialog for the unit.
                                frmDateTime frm = new frmDateTime();
                                // Passes the current DALI unit to the dialog.
                                frm.SetData(Common.Global.data.DaliUnit);
                                // Modal, owned by this form.
                                frm.ShowDialog(this);
                                // noch einmal prüfen
                                ok = Common.Global.data.CheckTimerSet(true);
                            }
                        }
                    }

                    // Continues only when the timer condition passed.
                    if (ok)
                    {
                        // Unsaved changes block the upload: the user is told to save first.
                        if (Common.Global.data.Changed)
                        {
                            // Information box asking to save the project first.
                            MessageBoxOnTop.Show(
                                        Resource.GetString("IDS_SaveProject"),
                                        Resource.GetString("IDS_Information"),
                                        MessageBoxButtons.OK);
                        }
                        else
                        {
                            // Warning text followed by a continue question.
                            msg = Resource.GetString("IDS_UploadWarning") + Environment.NewLine + Resource.GetString("IDS_QuestionContinue");
                            // The default button is No, so pressing Enter does not start the
                            // upload.
                            if (MessageBoxOnTop.Show(
                                            msg,
                                            Resource.GetString("IDS_Warning"),
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                // The generator receives the current access level.
                                Common.Global.data.CfgGenerator.AccessLevel = Common.Global.data.Access.Val;
                                // Example: an unprotected unit passes; a protected unit with a
                                // cached password passes; a protected unit with an empty cached
                                // password opens the password dialog.
                                ok = !Common.Global.data.unitIsPasswordProtected || (Common.Global.data.unitIsPasswordProtected && Common.Global.data.unitPassword.Length != 0);
                                // Prompts for the password when none is cached.
                                if (!ok)
                                {
                                    // Asks for the password in Enter mode.
                                    PasswordForm frm = new PasswordForm();
                                    // Enter mode.
                                    frm.PwdMode = PasswordForm.pwMode.Enter;
                                    // Cancelling leaves ok false, so nothing is queued.
                                    if (frm.ShowDialog(this) == DialogResult.OK)
                                    {
                                        // The password is cached for this and later uploads.
                                        Common.Global.data.unitPassword = frm.Password;
                                        // A password was entered.
                                        ok = true;
                                    }
                                }

                                // Queues the request.
                                if (ok)
                                {
                                    // Monitor.PulseAll may only be called while holding the lock,
                                    // so the enqueue and the pulse share one lock block. The
                                    // enqueued value is an empty string; the entry itself is the
                                    // request.
                                    lock (Common.Global.data.sendConfQueueLocker)
                                    {
                                        // Adds the request.
                                        Common.Global.data.sendConfQueue.Enqueue(string.Empty);
                                        // Wakes every thread waiting on this locker.
                                        Monitor.PulseAll(Common.Global.data.sendConfQueueLocker);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, ex); }
        }



        /// <summary>
        /// Merges the controller's installation into the open project.
        /// </summary>
        private void btn_MergeConfiguration_Click(object sender, EventArgs e)
        {
            // Merge mode.
            MergeCreateProject(true);
        }

        /// <summary>
        /// Creates a new project from the controller's installation.
        /// </summary>
        private void btn_CreateNewConfiguration_Click(object sender, EventArgs e)
        {
            // Create mode.
            MergeCreateProject(false);
        }

        /// <summary>
        /// Shared flow for merge and create. Check must pass. Crash saving and the lamp timer are
        /// paused during the operation and restarted afterwards, even when nothing was done.
        /// Unsaved changes only show an information box. The unit search dialog decides whether the
        /// project is marked changed.
        /// </summary>
        private void MergeCreateProject(bool parMerge)
        {
            // Stays empty when no warning is needed, which makes the operation start without a
            // prompt.
            string msg = string.Empty;
            // Result of the connect call.
            bool connected = false;
            // Starts at No so the unsaved-changes path and exceptions do nothing.
            DialogResult diSave = DialogResult.No;

            // Check(true, true) must pass.
            if (Common.Global.data.Check(true, true))
            {
                // Pausing runs the crash tick once before the dialogs.
                StopCrashRestoreTimer();
                // Stops the periodic lamp check.
                timer_CheckLampFailure.Stop();

                // Exceptions are logged.
                try
                {
                    // Unsaved changes block the operation.
                    if (Common.Global.data.Changed)
                    {
                        // Information box asking to save the project first.
                        MessageBoxOnTop.Show(
                                           Resource.GetString("IDS_SaveProject"),
                                           Resource.GetString("IDS_Information"),
                                           MessageBoxButtons.OK);
                    }
                    else
                    {
                        // logging
                        try
                        {
                            // Logs which of the two operations was chosen.
                            ProtocolCenter.Add(RaiseCategory.INFO, Logging.FILE, parMerge ? "Merge project with DALI installation" : "Create project from DALI installation", "");
                        }
                        catch { }

                        // Merge needs a current project; the warning is built only when one
                        // exists.
                        if (parMerge)
                        {
                            // A current project exists.
                            if (Common.Global.data.CurrentfileNameConfig.Length != 0)
                            {
                                // The merge warning followed by the coupler note.
                                msg = Resource.GetString("IDS_WarningMergeProject");
                                msg += Environment.NewLine;
                                msg += Environment.NewLine;
                                msg += Resource.GetString("IDS_CouplerDisabled");
                            }
                            else
                            {
                                // Example: merge with no current project file switches to create.
                                // msg stays empty, diSave becomes Yes, and the project is cleared
                                // before the search.
                                parMerge = false;
                            }
                        }
                        else
                        {
                            // A create warning is shown only when a project file is open.
                            if (Common.Global.data.CurrentfileNameConfig.Length != 0)
                            {
                                // The create warning followed by the coupler note.
                                msg = Resource.GetString("IDS_WarningNewProject");
                                msg += Environment.NewLine;
                                msg += Environment.NewLine;
                                msg += Resource.GetString("IDS_CouplerDisabled");
                            }
                        }

                        // Asks only when a warning was built.
                        if (msg.Length != 0)
                        {
                            // The default button is No.
                            diSave = MessageBoxOnTop.Show(msg, Resource.GetString("IDS_Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        }
                        else
                        {
                            // No warning needed: proceed directly.
                            diSave = DialogResult.Yes;
                        }
                    }
                }
                catch (Exception ex) { ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, ex); }

                // Proceeds only on Yes.
                if (diSave == DialogResult.Yes)
                {
                    // Errors are swallowed.
                    try
                    {
                        // Connects before searching even when already online. A false result skips
                        // the search.
                        connected = Common.Global.data.Connect2SyrovioProfessional(twManager, false, null);

                        // The search runs only after a successful connect.
                        if (connected)
                        {
                            // Create clears the project first.
                            if (!parMerge)
                            {
                                // Clears the project.
                                Common.Global.data.Clear(true, Configuration.ConfigType.Professional_v1);
                            }

                            // The dialog receives the merge flag, the access level, the unit and
                            // the configuration.
                            frmFindUnits frm = new frmFindUnits(parMerge);
                            // Passes the current access level.
                            frm.AccessLevel = Common.Global.data.Access.Val;
                            // Passes the current unit.
                            frm.DaliUnit = Common.Global.data.DaliUnit;
                            // Passes the configuration being edited.
                            frm.Cfg = Common.Global.data.Cfg;

                            // Only OK marks the project changed and refreshes the panels.
                            if (frm.ShowDialog(this) == DialogResult.OK)
                            {
                                // Marks the project changed.
                                Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.DocumentChanged, true);
                                // Refreshes the room selection and panels.
                                Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.NewConfiguration);
                            }
                        }
                    }
                    catch { }
                }
                // Restarted on every path through the check, including cancels and failures.
                StartCrashRestoreTimer();
                // Restarts the periodic lamp check.
                timer_CheckLampFailure.Start();
            }
        }

        /// <summary>
        /// Save as config button handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveAsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Save As: the dialog opens even without unsaved changes.
            SaveFile(true);
        }

        /// <summary>
        /// New config button handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Clears only after the unsaved-changes prompt allows it.
            DialogResult diSave = SaveData();
            // Proceeds on Yes or No.
            if (diSave == DialogResult.Yes || diSave == DialogResult.No)
            {
                // Clears the project.
                Common.Global.data.Clear(true, Configuration.ConfigType.Professional_v1);
            }
        }

        /// <summary>
        /// Close project handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Same behavior as New.
            DialogResult diSave = SaveData();
            // Proceeds on Yes or No.
            if (diSave == DialogResult.Yes || diSave == DialogResult.No)
            {
                // Clears the project.
                Common.Global.data.Clear(true, Configuration.ConfigType.Professional_v1);
            }
        }

        /// <summary>
        /// Connect to Syrovio Professional
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Connect_Click(object sender, EventArgs e)
        {
            // Same call as the File menu's Connect.
            Common.Global.data.Connect2SyrovioProfessional(twManager, false, null);
        }

        /// <summary>
        /// Disconnect to Syrovio Professional
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_Disconnect_Click(object sender, EventArgs e)
        {
            // Same call as the File menu's Disconnect.
            Common.Global.data.DisconnectFromSyrovioProfessional();
        }
       

        /// <summary>
        /// The button forces a check even when the configuration disables automatic lamp checks.
        /// </summary>
        private void checkLampFailure_Click(object sender, EventArgs e)
        {
            // Forced.
            CheckLampFailure(true);
        }

        /// <summary>
        /// Runs every 60000 ms once frmMain_Load has started the timer. It is not forced, so it
        /// depends on Cfg.CheckLampFailure.
        /// </summary>
        private void timer_CheckLampFailureTick(object sender, EventArgs e)
        {
            // Not forced.
            CheckLampFailure(false);
        }

        /// <summary>
        /// Queues a lamp-failure check when automatic checks are enabled or parForce is set, and
        /// only while a unit is online. The empty-string entry is the request itself.
        /// </summary>
        private void CheckLampFailure(bool parForce)
        {
            // Errors are swallowed.
            try
            {
                // Enabled checks or a forced call.
                if (Common.Global.data.Cfg.CheckLampFailure || parForce)
                {
                    // Does nothing while no unit is online.
                    if (Common.Global.data.DaliUnit != null && Common.Global.data.DaliUnit.IsOnline())
                    {
                        // Same lock-then-pulse pattern as the upload queue.
                        lock (Common.Global.data.checkConfigurationQueueLocker)
                        {
                            // Adds the check request.
                            Common.Global.data.checkConfigurationQueue.Enqueue(string.Empty);
                            // Wakes every thread waiting on this locker.
                            Monitor.PulseAll(Common.Global.data.checkConfigurationQueueLocker);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Menu form of disconnect.
        /// </summary>
        private void mnuDisconnect_Click(object sender, EventArgs e)
        {
            // Same call as the tool-bar disconnect button.
            Common.Global.data.DisconnectFromSyrovioProfessional();
        }

        /// <summary>
        /// Asks for an address and port, prefilled with the last ones. They are stored only when
        /// the connection succeeds, so a failed attempt keeps the previous values for the next
        /// dialog.
        /// </summary>
        private void btn_ConnectLan_Click(object sender, EventArgs e)
        {
            // Address chosen in the dialog.
            IPAddress ip;
            // Port chosen in the dialog.
            int port;

            // The LAN connect dialog.
            frmConnectLan frm = new frmConnectLan();
            // Prefilled with the last address.
            frm.IpAdr = Common.Global.data.IpAddressLast;
            // Prefilled with the last port.
            frm.IpPort = Common.Global.data.ipPort;

            // Cancelling does nothing.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Reads the chosen address.
                ip = frm.IpAdr;
                // Reads the chosen port.
                port = frm.IpPort;
                // Connects over LAN with the chosen address and port.
                if (Common.Global.data.Connect2SyrovioProfessional(twManager, true, ip, port))
                {
                    // Stored only after a successful connect.
                    Common.Global.data.IpAddressLast = ip;
                    // Stored together with the address.
                    Common.Global.data.ipPort = port;
                }
            }
        }

        /// <summary>
        /// Regenerates the Oel program from the current configuration and loads it as sources into
        /// Cfg.OelData. Errors collected in list are not shown.
        /// </summary>
        private void button_OelDiagSetData_Click(object sender, EventArgs e)
        {
            // Collects generator errors.
            List<SyrovioProjectError> list = new List<SyrovioProjectError>();

            // OelData is cleared before generating.
            Common.Global.data.Cfg.OelData.Clear();
            // The generator receives the current access level.
            Common.Global.data.CfgGenerator.AccessLevel = Common.Global.data.Access.Val;
            // Generates from the configuration and the unit.
            Common.Global.data.CfgGenerator.Generate(list, Common.Global.data.Cfg, Common.Global.data.DaliUnit);

            // The generated program as one string.
            string s = Common.Global.data.CfgGenerator.oelPrg;
            // Separator used for splitting.
            string[] seps = { Environment.NewLine };
            // Splits on Environment.NewLine and keeps empty entries. Example: "a\r\nb\r\n" on
            // Windows gives three lines, "a", "b" and "".
            string[] tempOelCode = s.Split(seps, StringSplitOptions.None);

            // Loads the lines as sources.
            Common.Global.data.Cfg.OelData.SetOelSourcen(tempOelCode);
        }


        /// <summary>
        /// Imports after the unsaved-changes prompt allows it.
        /// </summary>
        private void Mnu_ImportFlexcon_Click(object sender, EventArgs e)
        {
            // Cancel keeps the current project.
            DialogResult diSave = SaveData();
            // Proceeds on Yes or No.
            if (diSave == DialogResult.Yes || diSave == DialogResult.No)
            {
                // Opens the import file dialog.
                OpenFile(Configuration.ConfigType.Flexcon);
            }

        }

        /// <summary>
        /// Uses the same Professional_v1 dialog and loader as the normal Open command.
        /// </summary>
        private void Mnu_ProfessionalBefore1_2_Click(object sender, EventArgs e)
        {
            // Cancel keeps the current project.
            DialogResult diSave = SaveData();
            // Proceeds on Yes or No.
            if (diSave == DialogResult.Yes || diSave == DialogResult.No)
            {
                // Normal Professional_v1 open.
                OpenFile(Configuration.ConfigType.Professional_v1);
            }
        }

        /// <summary>
        /// Opens a debug configuration file with the debug loader.
        /// </summary>
        private void Mnu_ProfessionalDebug_Click(object sender, EventArgs e)
        {
            // Cancel keeps the current project.
            DialogResult diSave = SaveData();
            // Proceeds on Yes or No.
            if (diSave == DialogResult.Yes || diSave == DialogResult.No)
            {
                // Debug file type.
                OpenFile(Configuration.ConfigType.Professional_v1_Debug);
            }
        }

        /// <summary>
        /// Runs every 50 ms after frmMain_Load enables the timer.
        /// </summary>
        private void timer_Messages_Tick(object sender, EventArgs e)
        {
            // Called on the UI thread by the Windows Forms timer.
            ChangeMessageCenter.Action();
        }

        /// <summary>
        /// Reads the configuration info from the controller and, after confirmation in
        /// frmLoadConfiguration, queues the value 2 on flashDataQueue. Unsaved changes block it,
        /// like upload and merge.
        /// </summary>
        private void toolStripButton_LoadConfigFromController_Click(object sender, EventArgs e)
        {
            // Result of the connect call.
            bool connected = false;
            // Errors are swallowed.
            try
            {
                // Called with false, false, unlike the upload and merge paths, which pass true,
                // true.
                if (Common.Global.data.Check(false, false))
                {
                    // Unsaved changes block the load.
                    if (Common.Global.data.Changed)
                    {
                        // Information box asking to save the project first.
                        MessageBoxOnTop.Show(
                                            Resource.GetString("IDS_SaveProject"),
                                            Resource.GetString("IDS_Information"),
                                            MessageBoxButtons.OK);
                    }
                    else
                    {
                        // Connects first, even when already online.
                        connected = Common.Global.data.Connect2SyrovioProfessional(twManager, false, null);

                        // The load runs only after a successful connect.
                        if (connected)
                        {
                            // Fills pdi with the controller's configuration info.
                            Common.Global.data.LoadConfigurationInfoFromController();

                            // An invalid pdi logs the no-configuration notice and stops.
                            if (!Common.Global.data.pdi.isValid())
                            {
                                // Logs IDS_NoConfigurationOnController.
                                ProtocolCenter.Add(RaiseCategory.INFO, Logging.ALL, Resource.GetString("IDS_NoConfigurationOnController"));
                            }
                            else
                            {
                                // wurde keine config gefunden?
                                if (Common.Global.data.pdi.FullFileName.Length == 0)
                                {
                                    // A valid pdi with an empty file name logs the same notice,
                                    // yet the dialog still opens.
                                    ProtocolCenter.Add(RaiseCategory.INFO, Logging.ALL, Resource.GetString("IDS_NoConfigurationOnController"));
                                }

                                // Confirmation dialog for loading from the controller.
                                frmLoadConfiguration frm = new frmLoadConfiguration();
                                // Shown without an owner; only OK queues the request.
                                if (frm.ShowDialog() == DialogResult.OK)
                                {
                                    // Same lock-then-pulse pattern as the other queues.
                                    lock (Common.Global.data.flashDataQueueLocker)
                                    {
                                        // Queues the value 2.
                                        Common.Global.data.flashDataQueue.Enqueue(2);
                                        // Wakes every thread waiting on this locker.
                                        Monitor.PulseAll(Common.Global.data.flashDataQueueLocker);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows an open dialog limited to .xls files. Exceptions are logged.
        /// </summary>
        private void toolStripButton_CreateDaliECGList_Click(object sender, EventArgs e)
        {
            try
            {
                // Open dialog with an .xls filter.
                OpenFileDialog fileDialog = new OpenFileDialog();
                // Filter for .xls files only.
                string filter = "Microsoft Excel Datei (*.xls)|*.xls";

                fileDialog.Filter = filter;
                fileDialog.FileName = string.Empty;

                if (fileDialog.ShowDialog(this) == DialogResult.OK)
                {
                }
            }
            catch (Exception ex) { ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, ex); }
        }

        /// <summary>
        /// Reads a chosen error file with XmlMode.Crypt. Its single "Error" section goes to
        /// ReadErrorInfo, which writes the texts to a temporary file and loads any embedded
        /// configuration. Errors are swallowed.
        /// </summary>
        private void Mnu_ErrorFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Open dialog with an .xml filter.
                OpenFileDialog fileDialog = new OpenFileDialog();
                string filter = "Error file (*.xml)|*.xml";

                fileDialog.Filter = filter;
                fileDialog.FileName = string.Empty;

                if (fileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    XmlMode mode = XmlMode.None;
                    // The mode ends as Crypt, replacing the None set just before.
                    mode = XmlMode.Crypt;

                    // Reads sections and dispatches them to handlers.
                    XmlFileSyrovioRead xmlFile = new XmlFileSyrovioRead();

                    // The "Error" section goes to ReadErrorInfo.
                    xmlFile.AddItem(new XmlFileItemRead(ReadErrorInfo, null, "Error", 1));
                    
                    xmlFile.Password = Const.PublicTopSecretAccessPassword;
                    xmlFile.Mode = mode;
                    // Reads the file and calls ReadErrorInfo for the section.
                    xmlFile.ReadFile(fileDialog.FileName);

                    if ((xmlFile.State & XmlFileSyrovioRead.ReadState.OsamXmlFile) == XmlFileSyrovioRead.ReadState.OsamXmlFile)
                    {
                    }
                }
            }
            catch{}
        }

        

        /// <summary>
        /// Handler for the "Error" section that WriteErrorInfo produces. It recreates
        /// CompileError.txt in the temp folder and writes the OelData attribute of each "Oel"
        /// element and the Data attribute of each "Output" element as one line each. A "Config"
        /// element goes to ReadXmlErrorConfiguration.
        /// </summary>
        public void ReadErrorInfo(XmlReader reader, XmlFileItemRead parItemRead)
        {
            // Ends at the end of the stream or the end of the section.
            bool resume = false;         
            
            // Failures outside the node loop, such as creating the file, are logged.
            try
            {
                // delete existing file
                string txtFileName = Path.Combine(Path.GetTempPath(), "CompileError.txt");
                // An earlier CompileError.txt is deleted before the new one is created.
                if (File.Exists(txtFileName))
                {
                    // Deletes the earlier file.
                    File.Delete(txtFileName);
                }
                
                // The using block closes the text file even when reading throws.
                using (TextWriter writer = File.CreateText(txtFileName))
                {
                    // With a null parItemRead the file is created but left empty.
                    if (parItemRead != null)
                    {
                        while (!resume)
                        {
                            // A false result from Read means the stream ended.
                            resume = !reader.Xml.Read();
                            if (!resume)
                            {
                                // A failure on one node is logged and reading continues with the
                                // next.
                                try
                                {
                                    // Only elements are handled.
                                    switch (reader.Xml.NodeType)
                                    {
                                        case XmlNodeType.Element:
                                            // Dispatches by element name.
                                            switch (reader.Xml.Name)
                                            {
                                                case "Oel":
                                                    string val = string.Empty;
                                                    // The Oel text is stored in the OelData attribute.
                                                    reader.Xml.ReadAttrString("OelData", ref val);
                                                    // Written as one line.
                                                    writer.WriteLine(val);
                                                    break;


                                                // Output text comes from the Data attribute.
                                                case "Output":
                                                    val = string.Empty;
                                                    // Reads the Data attribute.
                                                    reader.Xml.ReadAttrString("Data", ref val);
                                                    // Written as one line.
                                                    writer.WriteLine(val);
                                                    break;

                                                case "Config":
                                                    // Loads the configuration embedded in this element.
                                                    ReadXmlErrorConfiguration(reader);
                                                    break;
                                            }
                                            break;
                                    }

                                    // Stops at the section's end element.
                                    resume |= reader.isItemEnd();
                                }
                                catch (Exception ex1)
                                {
                                    // Logs the node failure.
                                    ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, ex1);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex2)
            {
                // Logs the outer failure.
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, ex2);
            }
        }

        /// <summary>
        /// Reads a "Config" element. Its Size attribute sets the buffer length, and its "Data"
        /// child holds the configuration as hex text. A non-empty read is loaded into the global
        /// data without a file name. Errors are swallowed.
        /// </summary>
        public void ReadXmlErrorConfiguration(XmlReader reader)
        {
            try
            {
                // Ends at the end of the stream or at the end element "FirmwareEntryHW".
                Boolean resume = false;
                // Keeps 0 when the Size attribute is absent.
                int val = 0;
                // Receives the decoded configuration bytes.
                byte[] dataBin = null;
                // Reads Size; 0 is the fallback.
                reader.Xml.ReadAttrInt("Size", ref val, val);

                // read all other stuff, ALWAYS!
                while (!resume)
                {
                    // A false result from Read means the stream ended.
                    resume = !reader.Xml.Read();
                    if (!resume)
                    {
                        // Handles elements and end elements.
                        switch (reader.Xml.NodeType)
                        {
                            case XmlNodeType.Element:
                                // Only "Data" elements are decoded.
                                switch (reader.Xml.Name)
                                {
                                    case "Data":
                                        // Example: Size "1024" allocates 1024 bytes, and 2048 hex
                                        // characters fill it. WriteErrorInfo writes Size as the
                                        // byte array's length, so the buffer matches what was
                                        // written.
                                        dataBin = new byte[val];
                                        // recs is the number of bytes decoded.
                                        int recs = reader.Xml.ReadBinHex(dataBin, 0, dataBin.Length);
                                        // Nothing is loaded when no bytes were decoded, for
                                        // example with Size 0.
                                        if (recs != 0)
                                        {
                                            // Loads only when a buffer exists.
                                            if (dataBin != null)
                                            {
                                                // only for debug, will not be written, only configuration which will be compiled not the configuration for saving project
                                                Common.Global.data.LoadConfiguration_Professional_v1(null, dataBin, false, false);
                                            }
                                        }
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                // Reading ends at this end element.
                                if (reader.Xml.Name == "FirmwareEntryHW")
                                {
                                    // Stops the loop.
                                    resume = true;
                                }
                                break;
                        }
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Writes the "Error" section from a dictionary in parInfo.Data. The keys "Oel", "Output"
        /// and "Config" are each optional. An entry is written only when it holds the expected
        /// type, and ReadErrorInfo reads back the same element and attribute names.
        /// </summary>
        public static void WriteErrorInfo(XmlWriter writer, XmlFileItemWrite parInfo)
        {
            // Errors are swallowed, so a failing entry ends the section early.
            try
            {
                // Writes nothing when Data is not a Dictionary<string, object>.
                Dictionary<string, object> dict = parInfo.Data as Dictionary<string, object>;
                if (dict != null)
                {
                    #region "OelData"

                    // all file informations
                    if (dict.ContainsKey("Oel"))
                    {
                        // Skipped when the value is not a string.
                        string data = dict["Oel"] as string;

                        if (data != null)
                        {
                            // Writes the Oel text into the OelData attribute.
                            writer.Xml.WriteStartElement("Oel");
                            // Attribute that ReadErrorInfo reads back.
                            writer.Xml.WriteAttributeString("OelData", data);
                            // Closes "Oel".
                            writer.Xml.WriteEndElement();
                        }
                    }

                    #endregion
                    #region "Output"

                    // all file informations
                    if (dict.ContainsKey("Output"))
                    {
                        // Skipped when the value is not a string.
                        string data = dict["Output"] as string;

                        if (data != null)
                        {
                            // Writes the output text into the Data attribute.
                            writer.Xml.WriteStartElement("Output");
                            // Attribute that ReadErrorInfo reads back.
                            writer.Xml.WriteAttributeString("Data", data);
                            // Closes "Output".
                            writer.Xml.WriteEndElement();
                        }
                    }

                    #endregion
                    #region "Configuration"

                    // all file informations
                    if (dict.ContainsKey("Config"))
                    {
                        // Skipped when the value is not a Configuration.
                        Configuration config = dict["Config"] as Configuration;
                        // Receives the serialized bytes.
                        byte[] data = null;

                        if (config != null)
                        {
                            // Serialized into a byte array rather than a file, then written as hex
                            // below.
                            config.SaveConfiguration_Professional_v1(null, ref data, XmlMode.ByteArray, Const.PublicTopSecretAccessPassword, Const.xmlFileVersionRequired);
                            // Nothing is written when no bytes came back.
                            if (data != null)
                            {
                                // Writes a "Config" element.
                                writer.Xml.WriteStartElement("Config");
                                // Size holds the byte count, which the reader uses to allocate its
                                // buffer.
                                writer.Xml.WriteAttributeString("Size", data.Length.ToString());

                                // The bytes go into a "Data" child.
                                writer.Xml.WriteStartElement("Data");
                                // Writes the bytes as hex text.
                                writer.Xml.WriteBinHex(data, 0, data.Length);
                                // Closes "Data".
                                writer.Xml.WriteEndElement();

                                // Closes "Config".
                                writer.Xml.WriteEndElement();
                            }
                        }
                    }
                    #endregion
                }
            }
            catch { }
        }


        /// <summary>
        /// Compares the configuration with the connected installation in CheckDeviceForm and logs
        /// the outcome. The finally block restarts the event list player on every path, including
        /// paths where it was never stopped.
        /// </summary>
        private void toolStripButton_CompareConfiguration_Click(object sender, EventArgs e)
        {
            // The finally below restarts the event list player.
            try
            {
                #region "abfrage"

                // Library exceptions are logged with their user message; all others are swallowed.
                try
                {
                    // Text logged for the check result.
                    string msg = string.Empty;
                    // Nothing happens without a unit.
                    if (Common.Global.data.DaliUnit != null)
                    {
                        // Checks the data before the general Check.
                        Common.Global.data.Cfg.DataCheck(Configuration.ConfigType.Professional_v1);

                        // kommt nach dem mergen, prüfung der Tree-View!
                        if (Common.Global.data.Check(true, true))
                        {
                            // Logs a not-connected notice when the unit is offline.
                            if (Common.Global.data.DaliUnit.IsOnline())
                            {
                                // The check starts only if the event list player could be stopped.
                                if (Common.Global.data.StopEventListPlayer())
                                {
                                    // The device check dialog.
                                    CheckDeviceForm check = new CheckDeviceForm();

                                    // Passes the unit and the configuration.
                                    check.SetData(Common.Global.data.DaliUnit, Common.Global.data.Cfg, false);
                                    // Modal, shown without an owner.
                                    check.ShowDialog();
                                    
                                    // Example: SearchResult.Error logs IDS_CheckConfigurationError
                                    // with check.error as detail. None and Cancel both log the
                                    // canceled notice, and Continue logs nothing.
                                    switch (check.sr)
                                    {                                        
                                        case CheckDeviceForm.SearchResult.None:
                                        case CheckDeviceForm.SearchResult.Cancel:
                                            // Canceled text, logged as INFO.
                                            msg = Resource.GetString("IDS_CheckConfigurationCanceled");
                                            ProtocolCenter.Add(RaiseCategory.INFO, Logging.ALL, msg);
                                            break;
                                        case CheckDeviceForm.SearchResult.Error:
                                            // Error text, logged as ERROR.
                                            msg = Resource.GetString("IDS_CheckConfigurationError");
                                            // check.error supplies the detail.
                                            ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, msg, check.error);
                                            break;

                                        case CheckDeviceForm.SearchResult.Continue:
                                            // should not occur anymore
                                            break;

                                        case CheckDeviceForm.SearchResult.Ok:
                                            // Success text, logged as INFO.
                                            msg = Resource.GetString("IDS_CheckConfigurationOk");
                                            ProtocolCenter.Add(RaiseCategory.INFO, Logging.ALL, msg);
                                            break;
                                        default:
                                            break;
                                    }
                                }                                
                            }
                            else
                            {
                                // Not connected to Dali Professional.
                                ProtocolCenter.Add(RaiseCategory.INFO, Logging.ALL, Resource.GetString("IDS_NotConnectedTo") + " " + System.Windows.Forms.Application.ProductName, "");
                            }
                        }
                    }
                }
                catch (SolrodorExceptions ex) { ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, ex.UserMessage, ex.AdditionalText); }
                catch { }
                #endregion
            }
            finally
            {
                // Runs on every path out of the method.
                Common.Global.data.StartEventListPlayer();
            }
        }


        /// <summary>
        /// Sets a new controller password after Check(true, true) passes. The new password is
        /// cached before the controller confirms, and DlgSetPassword updates the protection state
        /// or clears the cache. With no OelData the password is cached but nothing is sent.
        /// </summary>
        private void toolStripButton_PasswordSet_Click(object sender, EventArgs e)
        {
            // Errors are swallowed.
            try
            {
                // Check(true, true) must pass.
                if (Common.Global.data.Check(true, true))
                {
                    // Asks for a new password.
                    PasswordForm frm = new PasswordForm();
                    // New mode.
                    frm.PwdMode = PasswordForm.pwMode.New;

                    // Cancelling does nothing.
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        // verschlüsseln und in klasse speichern
                        Common.Global.data.unitPassword = frm.PasswordNew;

                        // Nothing is sent without OelData.
                        if (Common.Global.data.Cfg.OelData != null)
                        {
                            // The old code is passed as an empty string. DlgSetPassword receives
                            // the result.
                            Common.Global.data.Cfg.OelData.ConfigurationBinary.SetCode(Common.Global.data.DaliUnit.adapter, "", Common.Global.data.unitPassword, DlgSetPassword);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Called after the About dialog closes. It asks the controller for its code state, and the
        /// answer arrives in DlgCodeStateResult.
        /// </summary>
        private void GetPasswordState()
        {
            // Errors are swallowed.
            try
            {
                // Only asks while a unit is online.
                if (Common.Global.data.DaliUnit != null && Common.Global.data.DaliUnit.IsOnline())
                {
                    // Only asks when OelData exists.
                    if (Common.Global.data.Cfg.OelData != null)
                    {
                        // The answer arrives in DlgCodeStateResult.
                        Common.Global.data.Cfg.OelData.ConfigurationBinary.QueryCodeState(Common.Global.data.DaliUnit.adapter, DlgCodeStateResult);
                    }
                }
            }
            catch { }
        }

        /// <param name="ok"></param>
        /// <param name="codeState"></param>
        /// <param name="error"></param>
        private void DlgCodeStateResult(bool ok, TypeCodeState codeState, TypeConfigurationError error)
        {
            // Errors are swallowed.
            try
            {
                // A failed query changes nothing.
                if (ok)
                {
                    // The unit counts as protected only when the state is Code.
                    Common.Global.data.unitIsPasswordProtected = (codeState == TypeCodeState.Code);
                    if (!Common.Global.data.unitIsPasswordProtected)
                    {
                        // An unprotected unit clears the cached password, so no stale value is
                        // sent.
                        Common.Global.data.unitPassword = string.Empty;
                    }

                    // Refreshes the password buttons.
                    Set();
                }
            }
            catch { }
        }

        /// <summary>
        /// Result callback for setting a password. Success with a non-empty cached password marks
        /// the unit protected; success with an empty one marks it unprotected. Failure clears the
        /// cached password and logs IDS_E_PasswordSet.
        /// </summary>
        private void DlgSetPassword(bool ok, TypeCodeState codeState, TypeConfigurationError error)
        {
            // Errors are swallowed.
            try
            {
                string msg = string.Empty;
                // Success branch.
                if (ok)
                {
                    // A non-empty password means the unit is now protected.
                    if (Common.Global.data.unitPassword.Length != 0)
                    {
                        // Set text.
                        msg = Resource.GetString("IDS_PasswordControllerSet");
                        // The unit is now protected.
                        Common.Global.data.unitIsPasswordProtected = true;
                    }
                    else
                    {
                        // An empty password counts as deleted.
                        msg = Resource.GetString("IDS_PasswordControllerDeleted");
                        // The unit is no longer protected.
                        Common.Global.data.unitIsPasswordProtected = false;
                    }
                    // Logs the set or deleted message.
                    ProtocolCenter.Add(RaiseCategory.INFO, Logging.ALL, msg, "");
                }
                else
                {
                    // A failure drops the cached password.
                    Common.Global.data.unitPassword = string.Empty;
                    // Error text.
                    msg = Resource.GetString("IDS_E_PasswordSet");
                    // Logs the error.
                    ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, msg, "");
                }

                // Refreshes the password buttons after success or failure.
                Set();
            }
            catch { }
        }

        /// <summary>
        /// Changes the controller password. frm.Password is sent as the old code and PasswordNew is
        /// cached and sent as the new one. An empty new password is reported as deleted by
        /// DlgChangePassword.
        /// </summary>
        private void toolStripButton_PasswordChange_Click(object sender, EventArgs e)
        {
            // Errors are swallowed.
            try
            {
                // Check(true, true) must pass.
                if (Common.Global.data.Check(true, true))
                {
                    // Asks for the old and new passwords.
                    PasswordForm frm = new PasswordForm();
                    // Change mode.
                    frm.PwdMode = PasswordForm.pwMode.Change;

                    // Cancelling does nothing.
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        // verschlüsseln und in klasse speichern
                        Common.Global.data.unitPassword = frm.PasswordNew;

                        // Nothing is sent without OelData.
                        if (Common.Global.data.Cfg.OelData != null)
                        {
                            // The old code comes from frm.Password; DlgChangePassword receives the
                            // result.
                            Common.Global.data.Cfg.OelData.ConfigurationBinary.SetCode(Common.Global.data.DaliUnit.adapter, frm.Password, Common.Global.data.unitPassword, DlgChangePassword);
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Result callback for a password change. The reported code state sets the protection flag.
        /// WrongCode, Unknow and a failed call clear the cached password, so the next upload
        /// prompts for it again.
        /// </summary>
        private void DlgChangePassword(bool ok, TypeCodeState codeState, TypeConfigurationError error)
        {
            // Errors are swallowed.
            try
            {
                string msg = string.Empty;

                // Success branch.
                if (ok)
                {
                    // Acts on the reported code state.
                    switch (codeState)
                    {
                        case TypeCodeState.Code:
                            // Code means the unit is protected.
                            Common.Global.data.unitIsPasswordProtected = true;
                            break;
                        case TypeCodeState.CodeChanged:

                            // Example: CodeChanged with a non-empty cached password logs "changed"
                            // and keeps the unit protected; with an empty one it logs "deleted"
                            // and clears the flag.
                            if (Common.Global.data.unitPassword.Length != 0)
                            {
                                // Changed text.
                                msg = Resource.GetString("IDS_PasswordControllerChanged");
                                // Stays protected.
                                Common.Global.data.unitIsPasswordProtected = true;
                            }
                            else
                            {
                                // Deleted text.
                                msg = Resource.GetString("IDS_PasswordControllerDeleted");
                                // No longer protected.
                                Common.Global.data.unitIsPasswordProtected = false;
                            }
                            // Logs the changed or deleted message.
                            ProtocolCenter.Add(RaiseCategory.INFO, Logging.ALL, msg, "");
                            break;

                        case TypeCodeState.NoCode:
                            // NoCode means the unit is unprotected.
                            Common.Global.data.unitIsPasswordProtected = false;
                            break;
                        case TypeCodeState.WrongCode:
                            // A wrong old password drops the cached one.
                            Common.Global.data.unitPassword = string.Empty;

                            // Error text.
                            msg = Resource.GetString("IDS_E_PasswordChange");
                            // Logs the error.
                            ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, msg, "");
                            break;
                        case TypeCodeState.Unknow:
                            // Unknow is logged as a timeout.
                            Common.Global.data.unitPassword = string.Empty;
                            // Timeout text.
                            msg = Resource.GetString("IDS_E_Timeout");
                            // Logs the timeout.
                            ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, msg, "");
                            break;
                    }
                }
                else
                {
                    // A failed call drops the cached password.
                    Common.Global.data.unitPassword = string.Empty;

                    // Error text.
                    msg = Resource.GetString("IDS_E_PasswordChange");
                    // Logs the error.
                    ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, msg, "");
                }

                // Refreshes the password buttons.
                Set();
            }
            catch { }
        }

        /// <summary>
        /// Opens the controller date and time dialog. Its result is not acted on here.
        /// </summary>
        private void toolStripButton_Clock_Click(object sender, EventArgs e)
        {
            // Errors are swallowed.
            try
            {
                // The date/time dialog.
                frmDateTime frm = new frmDateTime();
                // Passes the current unit.
                frm.SetData(Common.Global.data.DaliUnit);
                // Modal, owned by this form.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // nichts tun
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs the adapter's firmware check, the same call FirmwareCheck uses. It requires an
        /// online unit with an adapter. Exceptions are swallowed.
        /// </summary>
        private void toolStripButton_TestFirmwareChecksum_Click(object sender, EventArgs e)
        {
            // Errors are swallowed.
            try
            {
                // Holds the check result.
                bool ok = false;
                // Requires a unit that is online and has an adapter.
                if (Common.Global.data.DaliUnit != null && Common.Global.data.DaliUnit.IsOnline() && Common.Global.data.DaliUnit.adapter != null)
                {
                    // The same check FirmwareCheck uses.
                    ok = Common.Global.data.DaliUnit.adapter.FirmwareControllerCheck(Common.Global.data.appDataFolder);
                }
            }
            catch { }
        }        
    }
}
