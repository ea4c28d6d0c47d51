using System;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using Common;
using Common.Controls;
using static Common.Interfaces.LogbookTypes;
using Microsoft.Win32;
using RenteLor;
using DaliProfessional_Common.Panels;

namespace Professional.Forms
{
	public partial class frmMain : System.Windows.Forms.Form
	{

		#region Designer generated code

        private System.ComponentModel.IContainer components = null;

        
        private System.Windows.Forms.StatusStrip sbMainBottom;
        private System.Windows.Forms.MenuStrip mnusMainTop;        
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ToolStrip toolsMainTop;       
        private System.Windows.Forms.Panel pnlContents;
        private System.Windows.Forms.Panel pnl_Status;
        private System.Windows.Forms.ToolStripButton btnAbout;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuAboutApp;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.ToolStripProgressBar pb_Status;
        private System.Windows.Forms.ToolStripMenuItem menuSettings;        
        private ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private ToolTip toolTip1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem mnuConnect;
        private WeifenLuo.WinFormsUI.Docking.DockPanelEx dockPanel;
        private ToolStripMenuItem menuItemView;
        private ToolStripSeparator menuItem1;
        private ToolStripMenuItem menuItemToolBar;
        private ToolStripMenuItem menuItemStatusBar;
        private ToolStripSeparator menuItem2;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem mnuUpload2Controller;
        private ToolStripButton btn_Upload2Controller;
        private ToolStripButton toolStripButton1;
        private ToolStripButton btn_Connect;
        private ToolStripMenuItem createprojectToolStripMenuItem;
        private ToolStripButton btn_CreateNewConfiguration;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripButton btnNew;
        private ToolStripButton btnSave;
        private ToolStripButton btnClose;
        private ToolStripButton btnOpen;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btn_MergeConfiguration;
        private ToolStripMenuItem mergeprojectToolStripMenuItem;
        private ToolStripMenuItem recentFilesToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButton_Disconnect;
        private ToolStripMenuItem mnuDisconnect;               
        private System.Windows.Forms.ToolStripButton toolStripButton_CheckLampFailure;
        private System.Windows.Forms.Timer timer_CheckLampFailure;
        private ToolStripButton btn_ConnectLan;
        private ToolStripButton button_OelDiagSetData;
        private ToolStripSeparator toolStripSeparator_Master;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripDropDownButton button_PanelsSet;
        private ToolStripMenuItem Mnu_Import;        
        private ToolStripMenuItem Mnu_ImportFlexcon;
        private ToolStripMenuItem Mnu_ProfessionalBefore1_2;
        private ToolStripMenuItem Mnu_ProfessionalDebug;   

        private System.Windows.Forms.Timer timer_Messages;
        private Common.Controls.StatusControl statusControl1;
        private ToolStripButton toolStripButton_ResetPanelLayout;
        private ToolStripMenuItem resetPanelLayoutToolStripMenuItem;

        private ToolStripButton toolStripButton_ClearAssignment;
        private ToolStripSeparator toolStripSeparator_ClearAssignment;
        private ToolStripButton toolStripButton_LoadConfigFromController;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton toolStripButton_CreateDaliECGList;
        private ToolStripMenuItem Mnu_ErrorFile;
        private ToolStripButton toolStripButton_CompareConfiguration;
        private ToolStripButton toolStripButton_PasswordSet;
        private ToolStripButton toolStripButton_PasswordChange;
        private ToolStripButton toolStripButton_Clock;
        private ToolStripDropDownButton toolStripDropDownButton_Language;
        private ToolStripButton toolStripButton_TestFirmwareChecksum;        

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradientEx dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradientEx();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradientEx dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradientEx();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient8 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient9 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            this.sbMainBottom = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.pb_Status = new System.Windows.Forms.ToolStripProgressBar();
            this.mnusMainTop = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Mnu_Import = new System.Windows.Forms.ToolStripMenuItem();
            this.Mnu_ImportFlexcon = new System.Windows.Forms.ToolStripMenuItem();
            this.Mnu_ProfessionalBefore1_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.Mnu_ProfessionalDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.Mnu_ErrorFile = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.recentFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUpload2Controller = new System.Windows.Forms.ToolStripMenuItem();
            this.mergeprojectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createprojectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemToolBar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.resetPanelLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAboutApp = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlContents = new System.Windows.Forms.Panel();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanelEx();
            this.pnl_Status = new System.Windows.Forms.Panel();
            this.statusControl1 = new Common.Controls.StatusControl();
            this.toolsMainTop = new System.Windows.Forms.ToolStrip();
            this.btnOpen = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_LoadConfigFromController = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Clock = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_Connect = new System.Windows.Forms.ToolStripButton();
            this.btn_ConnectLan = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Disconnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_CheckLampFailure = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_CompareConfiguration = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_PasswordSet = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_PasswordChange = new System.Windows.Forms.ToolStripButton();
            this.btn_Upload2Controller = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_MergeConfiguration = new System.Windows.Forms.ToolStripButton();
            this.btn_CreateNewConfiguration = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_ClearAssignment = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator_ClearAssignment = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_ResetPanelLayout = new System.Windows.Forms.ToolStripButton();
            this.button_PanelsSet = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripDropDownButton_Language = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnAbout = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator_Master = new System.Windows.Forms.ToolStripSeparator();
            this.button_OelDiagSetData = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_CreateDaliECGList = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_TestFirmwareChecksum = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.timer_CheckLampFailure = new System.Windows.Forms.Timer(this.components);
            this.timer_Messages = new System.Windows.Forms.Timer(this.components);
            this.sbMainBottom.SuspendLayout();
            this.mnusMainTop.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlContents.SuspendLayout();
            this.pnl_Status.SuspendLayout();
            this.toolsMainTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // sbMainBottom
            // 
            this.sbMainBottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.sbMainBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.pb_Status});
            this.sbMainBottom.Location = new System.Drawing.Point(0, 724);
            this.sbMainBottom.Name = "sbMainBottom";
            this.sbMainBottom.Size = new System.Drawing.Size(1028, 22);
            this.sbMainBottom.TabIndex = 3;
            this.sbMainBottom.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = false;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Overflow = System.Windows.Forms.ToolStripItemOverflow.Always;
            this.lblStatus.Size = new System.Drawing.Size(500, 17);
            this.lblStatus.Text = "toolStripStatusLabel1";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStatus.Visible = false;
            // 
            // pb_Status
            // 
            this.pb_Status.Name = "pb_Status";
            this.pb_Status.Size = new System.Drawing.Size(200, 16);
            this.pb_Status.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pb_Status.Visible = false;
            // 
            // mnusMainTop
            // 
            this.mnusMainTop.BackColor = System.Drawing.Color.Transparent;
            this.mnusMainTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.menuSettings,
            this.menuItemView,
            this.helpToolStripMenuItem});
            this.mnusMainTop.Location = new System.Drawing.Point(0, 0);
            this.mnusMainTop.Name = "mnusMainTop";
            this.mnusMainTop.Size = new System.Drawing.Size(1028, 24);
            this.mnusMainTop.TabIndex = 4;
            this.mnusMainTop.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConnect,
            this.mnuDisconnect,
            this.toolStripSeparator5,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.Mnu_Import,
            this.newToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.toolStripSeparator3,
            this.recentFilesToolStripMenuItem,
            this.toolStripSeparator7,
            this.mnuExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F)));
            this.mnuFile.Size = new System.Drawing.Size(37, 20);
            this.mnuFile.Text = "File";
            // 
            // mnuConnect
            // 
            this.mnuConnect.Name = "mnuConnect";
            this.mnuConnect.Size = new System.Drawing.Size(143, 22);
            this.mnuConnect.Text = "Connect";
            this.mnuConnect.Click += new System.EventHandler(this.mnuConnect_Click);
            // 
            // mnuDisconnect
            // 
            this.mnuDisconnect.Name = "mnuDisconnect";
            this.mnuDisconnect.Size = new System.Drawing.Size(143, 22);
            this.mnuDisconnect.Text = "Disconnect";
            this.mnuDisconnect.Click += new System.EventHandler(this.mnuDisconnect_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(140, 6);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.openToolStripMenuItem.Text = "Open ";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.saveAsToolStripMenuItem.Text = "Save as";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // Mnu_Import
            // 
            this.Mnu_Import.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Mnu_ImportFlexcon,
            this.Mnu_ProfessionalBefore1_2,
            this.Mnu_ProfessionalDebug,
            this.Mnu_ErrorFile});
            this.Mnu_Import.Name = "Mnu_Import";
            this.Mnu_Import.Size = new System.Drawing.Size(143, 22);
            this.Mnu_Import.Text = "Import";
            // 
            // Mnu_ImportFlexcon
            // 
            this.Mnu_ImportFlexcon.Name = "Mnu_ImportFlexcon";
            this.Mnu_ImportFlexcon.Size = new System.Drawing.Size(350, 22);
            this.Mnu_ImportFlexcon.Text = "Flexcon SolrodorConfig";
            this.Mnu_ImportFlexcon.Click += new System.EventHandler(this.Mnu_ImportFlexcon_Click);
            // 
            // Mnu_ProfessionalBefore1_2
            // 
            this.Mnu_ProfessionalBefore1_2.Name = "Mnu_ProfessionalBefore1_2";
            this.Mnu_ProfessionalBefore1_2.Size = new System.Drawing.Size(350, 22);
            this.Mnu_ProfessionalBefore1_2.Text = "Dali Professional v1.1.x.x and lower configuration file";
            this.Mnu_ProfessionalBefore1_2.Click += new System.EventHandler(this.Mnu_ProfessionalBefore1_2_Click);
            // 
            // Mnu_ProfessionalDebug
            // 
            this.Mnu_ProfessionalDebug.Name = "Mnu_ProfessionalDebug";
            this.Mnu_ProfessionalDebug.Size = new System.Drawing.Size(350, 22);
            this.Mnu_ProfessionalDebug.Text = "Dali Professional debug configuration file";
            this.Mnu_ProfessionalDebug.Click += new System.EventHandler(this.Mnu_ProfessionalDebug_Click);
            // 
            // Mnu_ErrorFile
            // 
            this.Mnu_ErrorFile.Name = "Mnu_ErrorFile";
            this.Mnu_ErrorFile.Size = new System.Drawing.Size(350, 22);
            this.Mnu_ErrorFile.Text = "Error file";
            this.Mnu_ErrorFile.Click += new System.EventHandler(this.Mnu_ErrorFile_Click);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.newToolStripMenuItem.Text = "New Project";
            this.newToolStripMenuItem.ToolTipText = "New project";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.closeToolStripMenuItem.Text = "Close Project";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(140, 6);
            // 
            // recentFilesToolStripMenuItem
            // 
            this.recentFilesToolStripMenuItem.Name = "recentFilesToolStripMenuItem";
            this.recentFilesToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.recentFilesToolStripMenuItem.Text = "Recent files";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(140, 6);
            // 
            // mnuExit
            // 
            this.mnuExit.Image = ((System.Drawing.Image)(resources.GetObject("mnuExit.Image")));
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.mnuExit.Size = new System.Drawing.Size(143, 22);
            this.mnuExit.Text = "E&xit";
            this.mnuExit.ToolTipText = "Exit application";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // menuSettings
            // 
            this.menuSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUpload2Controller,
            this.mergeprojectToolStripMenuItem,
            this.createprojectToolStripMenuItem});
            this.menuSettings.Name = "menuSettings";
            this.menuSettings.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S)));
            this.menuSettings.Size = new System.Drawing.Size(61, 20);
            this.menuSettings.Text = "&Settings";
            // 
            // mnuUpload2Controller
            // 
            this.mnuUpload2Controller.Name = "mnuUpload2Controller";
            this.mnuUpload2Controller.Size = new System.Drawing.Size(291, 22);
            this.mnuUpload2Controller.Text = "Upload to SYROVIO professional";
            this.mnuUpload2Controller.Click += new System.EventHandler(this.mnuUpload2Controller_Click);
            // 
            // mergeprojectToolStripMenuItem
            // 
            this.mergeprojectToolStripMenuItem.Name = "mergeprojectToolStripMenuItem";
            this.mergeprojectToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.mergeprojectToolStripMenuItem.Text = "Merge project with DALI installation";
            this.mergeprojectToolStripMenuItem.ToolTipText = "Merge project with DALI installation";
            this.mergeprojectToolStripMenuItem.Click += new System.EventHandler(this.btn_MergeConfiguration_Click);
            // 
            // createprojectToolStripMenuItem
            // 
            this.createprojectToolStripMenuItem.Name = "createprojectToolStripMenuItem";
            this.createprojectToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.createprojectToolStripMenuItem.Text = "Create new project from DALI installation";
            this.createprojectToolStripMenuItem.Click += new System.EventHandler(this.btn_CreateNewConfiguration_Click);
            // 
            // menuItemView
            // 
            this.menuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem1,
            this.menuItemToolBar,
            this.menuItemStatusBar,
            this.menuItem2,
            this.resetPanelLayoutToolStripMenuItem});
            this.menuItemView.MergeIndex = 1;
            this.menuItemView.Name = "menuItemView";
            this.menuItemView.Size = new System.Drawing.Size(44, 20);
            this.menuItemView.Text = "&View";
            this.menuItemView.Visible = false;
            // 
            // menuItem1
            // 
            this.menuItem1.Name = "menuItem1";
            this.menuItem1.Size = new System.Drawing.Size(170, 6);
            // 
            // menuItemToolBar
            // 
            this.menuItemToolBar.Checked = true;
            this.menuItemToolBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuItemToolBar.Name = "menuItemToolBar";
            this.menuItemToolBar.Size = new System.Drawing.Size(173, 22);
            this.menuItemToolBar.Text = "Tool &Bar";
            // 
            // menuItemStatusBar
            // 
            this.menuItemStatusBar.Checked = true;
            this.menuItemStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuItemStatusBar.Name = "menuItemStatusBar";
            this.menuItemStatusBar.Size = new System.Drawing.Size(173, 22);
            this.menuItemStatusBar.Text = "Status B&ar";
            // 
            // menuItem2
            // 
            this.menuItem2.Name = "menuItem2";
            this.menuItem2.Size = new System.Drawing.Size(170, 6);
            // 
            // resetPanelLayoutToolStripMenuItem
            // 
            this.resetPanelLayoutToolStripMenuItem.Name = "resetPanelLayoutToolStripMenuItem";
            this.resetPanelLayoutToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.resetPanelLayoutToolStripMenuItem.Text = "Reset Panel Layout";
            this.resetPanelLayoutToolStripMenuItem.Visible = false;
            this.resetPanelLayoutToolStripMenuItem.Click += new System.EventHandler(this.toolStripButton_ResetPanelLayout_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAboutApp});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.H)));
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // mnuAboutApp
            // 
            this.mnuAboutApp.Image = ((System.Drawing.Image)(resources.GetObject("mnuAboutApp.Image")));
            this.mnuAboutApp.Name = "mnuAboutApp";
            this.mnuAboutApp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.mnuAboutApp.Size = new System.Drawing.Size(233, 22);
            this.mnuAboutApp.Text = "About the application";
            this.mnuAboutApp.ToolTipText = "About the application";
            this.mnuAboutApp.Click += new System.EventHandler(this.mnuAboutApp_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlContents);
            this.pnlMain.Controls.Add(this.toolsMainTop);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 24);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1028, 700);
            this.pnlMain.TabIndex = 5;
            // 
            // pnlContents
            // 
            this.pnlContents.Controls.Add(this.dockPanel);
            this.pnlContents.Controls.Add(this.pnl_Status);
            this.pnlContents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContents.Location = new System.Drawing.Point(0, 23);
            this.pnlContents.Name = "pnlContents";
            this.pnlContents.Size = new System.Drawing.Size(1028, 677);
            this.pnlContents.TabIndex = 3;
            // 
            // dockPanel
            // 
            this.dockPanel.ActiveAutoHideContent = null;
            this.dockPanel.BackColor = System.Drawing.Color.Transparent;
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DockBackColor = System.Drawing.Color.White;
            this.dockPanel.DockBottomPortion = 320D;
            this.dockPanel.DockLeftPortion = 200D;
            this.dockPanel.DockRightPortion = 200D;
            this.dockPanel.DockTopPortion = 150D;
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingSdi;
            this.dockPanel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
            this.dockPanel.Location = new System.Drawing.Point(0, 48);
            this.dockPanel.MinimumFloatWindowSize = new System.Drawing.Size(100, 100);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.RestoreLayout = false;
            this.dockPanel.RightToLeftLayout = true;
            this.dockPanel.Size = new System.Drawing.Size(1028, 629);
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.Control;
            tabGradient3.StartColor = System.Drawing.SystemColors.Control;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabInactiveCaptionGradient = tabGradient3;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient4.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient4.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient4.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient4;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            tabGradient5.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient5.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient5.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient5.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient5;
            tabGradient6.EndColor = System.Drawing.SystemColors.Control;
            tabGradient6.StartColor = System.Drawing.SystemColors.Control;
            tabGradient6.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.SystemColors.Control;
            tabGradient7.StartColor = System.Drawing.SystemColors.Control;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabInactiveCaptionGradient = tabGradient7;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient8.EndColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient8.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient8.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient8.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient8;
            tabGradient9.EndColor = System.Drawing.Color.Transparent;
            tabGradient9.StartColor = System.Drawing.Color.Transparent;
            tabGradient9.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient9;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            this.dockPanel.Skin = dockPanelSkin1;
            this.dockPanel.TabIndex = 0;
            // 
            // pnl_Status
            // 
            this.pnl_Status.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnl_Status.Controls.Add(this.statusControl1);
            this.pnl_Status.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Status.Location = new System.Drawing.Point(0, 0);
            this.pnl_Status.Name = "pnl_Status";
            this.pnl_Status.Size = new System.Drawing.Size(1028, 48);
            this.pnl_Status.TabIndex = 2;
            // 
            // statusControl1
            // 
            this.statusControl1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.statusControl1.ColorAdditionalTxt = System.Drawing.Color.Red;
            this.statusControl1.ColorErrorTxt = System.Drawing.Color.Red;
            this.statusControl1.ColorStatusTxt = System.Drawing.Color.CornflowerBlue;
            this.statusControl1.ColorWarningTxt = System.Drawing.Color.Orange;
            this.statusControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusControl1.Location = new System.Drawing.Point(0, 0);
            this.statusControl1.Name = "statusControl1";
            this.statusControl1.Size = new System.Drawing.Size(1028, 48);
            this.statusControl1.Static = true;
            this.statusControl1.TabIndex = 0;
            // 
            // toolsMainTop
            // 
            this.toolsMainTop.BackColor = System.Drawing.Color.Transparent;
            this.toolsMainTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOpen,
            this.btnSave,
            this.btnNew,
            this.btnClose,
            this.toolStripSeparator6,
            this.toolStripButton_LoadConfigFromController,
            this.toolStripButton_Clock,
            this.toolStripSeparator2,
            this.btn_Connect,
            this.btn_ConnectLan,
            this.toolStripButton_Disconnect,
            this.toolStripSeparator8,
            this.toolStripButton_CheckLampFailure,
            this.toolStripButton_CompareConfiguration,
            this.toolStripButton_PasswordSet,
            this.toolStripButton_PasswordChange,
            this.btn_Upload2Controller,
            this.toolStripSeparator1,
            this.btn_MergeConfiguration,
            this.btn_CreateNewConfiguration,
            this.toolStripSeparator4,
            this.toolStripButton_ClearAssignment,
            this.toolStripSeparator_ClearAssignment,
            this.toolStripButton_ResetPanelLayout,
            this.button_PanelsSet,
            this.toolStripDropDownButton_Language,
            this.btnAbout,
            this.toolStripSeparator_Master,
            this.button_OelDiagSetData,
            this.toolStripButton_CreateDaliECGList,
            this.toolStripButton_TestFirmwareChecksum});
            this.toolsMainTop.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolsMainTop.Location = new System.Drawing.Point(0, 0);
            this.toolsMainTop.Name = "toolsMainTop";
            this.toolsMainTop.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolsMainTop.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolsMainTop.Size = new System.Drawing.Size(1028, 23);
            this.toolsMainTop.TabIndex = 1;
            this.toolsMainTop.Text = "toolStrip1";
            // 
            // btnOpen
            // 
            this.btnOpen.BackColor = System.Drawing.Color.Transparent;
            this.btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOpen.Image = ((System.Drawing.Image)(resources.GetObject("btnOpen.Image")));
            this.btnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(23, 20);
            this.btnOpen.Text = "Open";
            this.btnOpen.ToolTipText = "Open";
            this.btnOpen.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(23, 20);
            this.btnSave.Text = "Save";
            this.btnSave.ToolTipText = "Save";
            this.btnSave.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // btnNew
            // 
            this.btnNew.BackColor = System.Drawing.Color.Transparent;
            this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 20);
            this.btnNew.Text = "New";
            this.btnNew.ToolTipText = "New project";
            this.btnNew.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(23, 20);
            this.btnClose.Text = "Close";
            this.btnClose.ToolTipText = "Close project";
            this.btnClose.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripButton_LoadConfigFromController
            // 
            this.toolStripButton_LoadConfigFromController.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_LoadConfigFromController.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_LoadConfigFromController.Image")));
            this.toolStripButton_LoadConfigFromController.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_LoadConfigFromController.Name = "toolStripButton_LoadConfigFromController";
            this.toolStripButton_LoadConfigFromController.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_LoadConfigFromController.Text = "toolStripButton3";
            this.toolStripButton_LoadConfigFromController.Click += new System.EventHandler(this.toolStripButton_LoadConfigFromController_Click);
            // 
            // toolStripButton_Clock
            // 
            this.toolStripButton_Clock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Clock.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Clock.Image")));
            this.toolStripButton_Clock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Clock.Name = "toolStripButton_Clock";
            this.toolStripButton_Clock.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_Clock.Text = "toolStripButton2";
            this.toolStripButton_Clock.Click += new System.EventHandler(this.toolStripButton_Clock_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.BackColor = System.Drawing.Color.Transparent;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // btn_Connect
            // 
            this.btn_Connect.BackColor = System.Drawing.Color.Transparent;
            this.btn_Connect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_Connect.Image = ((System.Drawing.Image)(resources.GetObject("btn_Connect.Image")));
            this.btn_Connect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Connect.Name = "btn_Connect";
            this.btn_Connect.Size = new System.Drawing.Size(23, 20);
            this.btn_Connect.Text = "Connect";
            this.btn_Connect.Click += new System.EventHandler(this.btn_Connect_Click);
            // 
            // btn_ConnectLan
            // 
            this.btn_ConnectLan.BackColor = System.Drawing.Color.Transparent;
            this.btn_ConnectLan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_ConnectLan.Image = ((System.Drawing.Image)(resources.GetObject("btn_ConnectLan.Image")));
            this.btn_ConnectLan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_ConnectLan.Name = "btn_ConnectLan";
            this.btn_ConnectLan.Size = new System.Drawing.Size(23, 20);
            this.btn_ConnectLan.Text = "Connect";
            this.btn_ConnectLan.Click += new System.EventHandler(this.btn_ConnectLan_Click);
            // 
            // toolStripButton_Disconnect
            // 
            this.toolStripButton_Disconnect.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButton_Disconnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Disconnect.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Disconnect.Image")));
            this.toolStripButton_Disconnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Disconnect.Name = "toolStripButton_Disconnect";
            this.toolStripButton_Disconnect.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_Disconnect.Text = "Disconnect";
            this.toolStripButton_Disconnect.Click += new System.EventHandler(this.toolStripButton_Disconnect_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.BackColor = System.Drawing.Color.Transparent;
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripButton_CheckLampFailure
            // 
            this.toolStripButton_CheckLampFailure.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButton_CheckLampFailure.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_CheckLampFailure.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_CheckLampFailure.Image")));
            this.toolStripButton_CheckLampFailure.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_CheckLampFailure.Name = "toolStripButton_CheckLampFailure";
            this.toolStripButton_CheckLampFailure.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_CheckLampFailure.Text = "Check lamp failure";
            this.toolStripButton_CheckLampFailure.Click += new System.EventHandler(this.checkLampFailure_Click);
            // 
            // toolStripButton_CompareConfiguration
            // 
            this.toolStripButton_CompareConfiguration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_CompareConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_CompareConfiguration.Image")));
            this.toolStripButton_CompareConfiguration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_CompareConfiguration.Name = "toolStripButton_CompareConfiguration";
            this.toolStripButton_CompareConfiguration.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_CompareConfiguration.Text = "Check configuration";
            this.toolStripButton_CompareConfiguration.Click += new System.EventHandler(this.toolStripButton_CompareConfiguration_Click);
            // 
            // toolStripButton_PasswordSet
            // 
            this.toolStripButton_PasswordSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_PasswordSet.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_PasswordSet.Image")));
            this.toolStripButton_PasswordSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_PasswordSet.Name = "toolStripButton_PasswordSet";
            this.toolStripButton_PasswordSet.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_PasswordSet.Text = "toolStripButton2";
            this.toolStripButton_PasswordSet.Click += new System.EventHandler(this.toolStripButton_PasswordSet_Click);
            // 
            // toolStripButton_PasswordChange
            // 
            this.toolStripButton_PasswordChange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_PasswordChange.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_PasswordChange.Image")));
            this.toolStripButton_PasswordChange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_PasswordChange.Name = "toolStripButton_PasswordChange";
            this.toolStripButton_PasswordChange.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_PasswordChange.Text = "toolStripButton3";
            this.toolStripButton_PasswordChange.Click += new System.EventHandler(this.toolStripButton_PasswordChange_Click);
            // 
            // btn_Upload2Controller
            // 
            this.btn_Upload2Controller.BackColor = System.Drawing.Color.Transparent;
            this.btn_Upload2Controller.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_Upload2Controller.Image = ((System.Drawing.Image)(resources.GetObject("btn_Upload2Controller.Image")));
            this.btn_Upload2Controller.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Upload2Controller.Name = "btn_Upload2Controller";
            this.btn_Upload2Controller.Size = new System.Drawing.Size(23, 20);
            this.btn_Upload2Controller.Text = "Upload to SYROVIO Professional";
            this.btn_Upload2Controller.Click += new System.EventHandler(this.btn_Upload2Controller_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.BackColor = System.Drawing.Color.Transparent;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // btn_MergeConfiguration
            // 
            this.btn_MergeConfiguration.BackColor = System.Drawing.Color.Transparent;
            this.btn_MergeConfiguration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_MergeConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("btn_MergeConfiguration.Image")));
            this.btn_MergeConfiguration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_MergeConfiguration.Name = "btn_MergeConfiguration";
            this.btn_MergeConfiguration.Size = new System.Drawing.Size(23, 20);
            this.btn_MergeConfiguration.Text = "Merge project with DALI installation";
            this.btn_MergeConfiguration.Click += new System.EventHandler(this.btn_MergeConfiguration_Click);
            // 
            // btn_CreateNewConfiguration
            // 
            this.btn_CreateNewConfiguration.BackColor = System.Drawing.Color.Transparent;
            this.btn_CreateNewConfiguration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_CreateNewConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("btn_CreateNewConfiguration.Image")));
            this.btn_CreateNewConfiguration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_CreateNewConfiguration.Name = "btn_CreateNewConfiguration";
            this.btn_CreateNewConfiguration.Size = new System.Drawing.Size(23, 20);
            this.btn_CreateNewConfiguration.Text = "Create new project from DALI installation";
            this.btn_CreateNewConfiguration.Click += new System.EventHandler(this.btn_CreateNewConfiguration_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.BackColor = System.Drawing.Color.Transparent;
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripButton_ClearAssignment
            // 
            this.toolStripButton_ClearAssignment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_ClearAssignment.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_ClearAssignment.Image")));
            this.toolStripButton_ClearAssignment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_ClearAssignment.Name = "toolStripButton_ClearAssignment";
            this.toolStripButton_ClearAssignment.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_ClearAssignment.Text = "toolStripButton2";
            this.toolStripButton_ClearAssignment.Click += new System.EventHandler(this.toolStripButton_ClearAssignment_Click);
            // 
            // toolStripSeparator_ClearAssignment
            // 
            this.toolStripSeparator_ClearAssignment.Name = "toolStripSeparator_ClearAssignment";
            this.toolStripSeparator_ClearAssignment.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripButton_ResetPanelLayout
            // 
            this.toolStripButton_ResetPanelLayout.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButton_ResetPanelLayout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_ResetPanelLayout.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_ResetPanelLayout.Image")));
            this.toolStripButton_ResetPanelLayout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_ResetPanelLayout.Name = "toolStripButton_ResetPanelLayout";
            this.toolStripButton_ResetPanelLayout.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_ResetPanelLayout.Text = "Reset panel layout";
            this.toolStripButton_ResetPanelLayout.Click += new System.EventHandler(this.toolStripButton_ResetPanelLayout_Click);
            // 
            // button_PanelsSet
            // 
            this.button_PanelsSet.BackColor = System.Drawing.Color.Transparent;
            this.button_PanelsSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.button_PanelsSet.Image = ((System.Drawing.Image)(resources.GetObject("button_PanelsSet.Image")));
            this.button_PanelsSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_PanelsSet.Name = "button_PanelsSet";
            this.button_PanelsSet.Size = new System.Drawing.Size(29, 20);
            this.button_PanelsSet.Text = "button_PanelsSet";
            // 
            // toolStripDropDownButton_Language
            // 
            this.toolStripDropDownButton_Language.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton_Language.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton_Language.Image")));
            this.toolStripDropDownButton_Language.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton_Language.Name = "toolStripDropDownButton_Language";
            this.toolStripDropDownButton_Language.Size = new System.Drawing.Size(29, 20);
            this.toolStripDropDownButton_Language.Text = "toolStripDropDownButton1";
            // 
            // btnAbout
            // 
            this.btnAbout.BackColor = System.Drawing.Color.Transparent;
            this.btnAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAbout.Image = ((System.Drawing.Image)(resources.GetObject("btnAbout.Image")));
            this.btnAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(23, 20);
            this.btnAbout.Text = "toolStripButton1";
            this.btnAbout.ToolTipText = "About the application";
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // toolStripSeparator_Master
            // 
            this.toolStripSeparator_Master.BackColor = System.Drawing.Color.Transparent;
            this.toolStripSeparator_Master.Name = "toolStripSeparator_Master";
            this.toolStripSeparator_Master.Size = new System.Drawing.Size(6, 23);
            // 
            // button_OelDiagSetData
            // 
            this.button_OelDiagSetData.BackColor = System.Drawing.Color.Transparent;
            this.button_OelDiagSetData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.button_OelDiagSetData.Image = ((System.Drawing.Image)(resources.GetObject("button_OelDiagSetData.Image")));
            this.button_OelDiagSetData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_OelDiagSetData.Name = "button_OelDiagSetData";
            this.button_OelDiagSetData.Size = new System.Drawing.Size(23, 20);
            this.button_OelDiagSetData.Text = "toolStripButton4";
            this.button_OelDiagSetData.Click += new System.EventHandler(this.button_OelDiagSetData_Click);
            // 
            // toolStripButton_CreateDaliECGList
            // 
            this.toolStripButton_CreateDaliECGList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_CreateDaliECGList.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_CreateDaliECGList.Image")));
            this.toolStripButton_CreateDaliECGList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_CreateDaliECGList.Name = "toolStripButton_CreateDaliECGList";
            this.toolStripButton_CreateDaliECGList.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_CreateDaliECGList.Text = "Create DALI ECG list";
            this.toolStripButton_CreateDaliECGList.Click += new System.EventHandler(this.toolStripButton_CreateDaliECGList_Click);
            // 
            // toolStripButton_TestFirmwareChecksum
            // 
            this.toolStripButton_TestFirmwareChecksum.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_TestFirmwareChecksum.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_TestFirmwareChecksum.Image")));
            this.toolStripButton_TestFirmwareChecksum.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_TestFirmwareChecksum.Name = "toolStripButton_TestFirmwareChecksum";
            this.toolStripButton_TestFirmwareChecksum.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_TestFirmwareChecksum.Text = "toolStripButton3";
            this.toolStripButton_TestFirmwareChecksum.Click += new System.EventHandler(this.toolStripButton_TestFirmwareChecksum_Click);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(32, 19);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 23);
            // 
            // timer_CheckLampFailure
            // 
            this.timer_CheckLampFailure.Interval = 60000;
            this.timer_CheckLampFailure.Tick += new System.EventHandler(this.timer_CheckLampFailureTick);
            // 
            // timer_Messages
            // 
            this.timer_Messages.Interval = 50;
            this.timer_Messages.Tick += new System.EventHandler(this.timer_Messages_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1028, 746);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.sbMainBottom);
            this.Controls.Add(this.mnusMainTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnusMainTop;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SYROVIO Dali Professional";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.sbMainBottom.ResumeLayout(false);
            this.sbMainBottom.PerformLayout();
            this.mnusMainTop.ResumeLayout(false);
            this.mnusMainTop.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlContents.ResumeLayout(false);
            this.pnl_Status.ResumeLayout(false);
            this.toolsMainTop.ResumeLayout(false);
            this.toolsMainTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region "init general"
        
        private void InitGeneral()
        {
            //---------------------------------------------------------------------------
            //---------------------------------------------------------------------------

            // start crash detection timer
            timer_CrashRestore = new Timer(components);
            timer_CrashRestore.Interval = 5000;
            timer_CrashRestore.Tick += new System.EventHandler(timer_CrashRestore_Tick);
        }

        private Common.ReportSection GenerateReport(out string fileName)
        {
            Common.ReportSection report = null;
            fileName = string.Empty;
            try
            {
                report = Common.Global.data.Cfg.GenerateReport(Common.Global.data.DaliUnit, Common.Global.data.CurrentfileNameConfig, Common.Global.data.Access.Check(AccessRight.Developer), Common.Global.data.Access.Val, Common.Global.data.controlGearList);
                string filenameConfig = System.IO.Path.GetFileNameWithoutExtension(Common.Global.data.CurrentfileNameConfig);
                fileName = string.Format("Report_{0}_{1}.Html", filenameConfig, System.DateTime.Now.ToString("yyyy_MM_dd-HH_mm_ss"));
            }
            catch { }
            return report;
        }
        private void toolStripButton_ResetPanelLayout_Click(object sender, EventArgs e)
        {
            try
            {
                // nächster start ohne layout lesen
                twManager.RestoreDefaultLayout = true;
                ProtocolCenter.Add(RaiseCategory.INFO, Logging.ALL, Resource.GetString("IDS_RestartSoftwareRestoreLayout"));
            }
            catch { }
        }

        private void toolStripButton_ClearAssignment_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBoxOnTop.Show(
                        Resource.GetString("IDS_ClearDaliAssignmentConfirm"),
                        Resource.GetString("IDS_Warning"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    Common.Global.data.Cfg.ClearAssignment(Common.Global.data.DaliUnit);

                    // änderung gemacht
                    Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.DocumentChanged, true);
                    Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.NewConfiguration);
                }
            }
            catch { }
        }

        public static void frmMainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                Exception error = (Exception)e.ExceptionObject;
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.FILE, error.Message, "frmMainUnhandledException");
                // No further code added here, frm is in Panic!!!
            }
            finally
            {
                // No further code added here, frm is in Panic!!!
            }
        }

        
        public static void frmMainExceptionHandling(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            try
            {
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, e.Exception.Message, "frmMainUnhandledException");
                // No further code added here, frm is in Panic!!!
            }
            finally
            {
                // No further code added here, frm is in Panic!!!
            }
        }

        private void AssociateExtension()
        {
            // Associate the extension with the registry
            String strExt = ".osrdpc";
            String strFileTypeName = "DP.Cfg";
            String strFileTypeDescription = "Syrovio DALI Professional";
            String strIconPath = null;
            String strAppPath = null;

            Registry.ClassesRoot.CreateSubKey(strExt).SetValue("", strFileTypeName);
            
            // Set the Filetype (extension)
            if ((strFileTypeName != null) && (strFileTypeName.Length > 0))
            {
                using (RegistryKey fileAssociation = Registry.ClassesRoot.CreateSubKey(strFileTypeName))
                {
                    // Set the description of the filetype
                    if (strFileTypeDescription != null)
                        fileAssociation.SetValue("", strFileTypeDescription);

                    // Set the icon to use for this filetype
                    if (strIconPath != null)
                    {
                    }
                    // Set the program to launch for this filetype
                    if (strAppPath != null)
                    {
                        fileAssociation.CreateSubKey(@"Shell\Open\Command").SetValue("", strAppPath + " \"%1\"");
                    }
                }
            }
        }

        /// <summary>
        /// Set the access level for certain users.
        /// This is a back door to set a certain access level.
        /// This access level has a limited usage (till end od application is closed).
        /// </summary>
        private void SetAccessLevelByUser()
        {
            try
            {
                // default access
                Common.Global.data.Access.Val = AccessRight.None;

                string user = Environment.UserName.ToLower();
                string domain = Environment.UserDomainName.ToLower();
                string selection = string.Empty;

                bool privileg = false;
                privileg |= domain.Contains("syrovio");
                privileg |= domain.Contains("radium");

                if (privileg)
                {
                    switch (user)
                    {
                        // management
                        case "user.mgmt1":
                        case "user.mgmt2":
                        case "user.mgmt3":
                            selection = "<code-service>";
                            break;

                        // R&D
                        case "user.rnd1":
                        case "user.rnd2":
                            selection = "<code-service>";
                            break;


                        // Test
                        case "user.test1":
                        case "user.test2":
                        case "user.test3":
                        case "user.test4":
                        case "user.test5":
                            selection = "<code-service>";
                            break;

                        // HW /SW DEV
                        case "user.dev1":
                        case "user.dev2":
                        case "user.dev3":
                        case "user.dev4":
                        case "user.dev5":
                            selection = "<code-service>";
                            break;

                        // COL
                        case "user.col1":
                            selection = "<code-evaluation>";
                            break;

                        // null line /project planning
                        case "user.plan1":
                        case "user.plan2":
                        case "user.plan3":
                        case "user.plan4":
                        case "user.plan5":
                        case "user.plan6":
                        case "user.plan7":
                            selection = "<code-project-admin>";
                            break;

                        // Head of Parter Management
                        case "user.partner1":
                        case "user.partner2":
                            selection = "<code-project-admin>";
                            break;

                        // Advanced SW Dev / SW Trainee
                        case "user.adv1":
                        case "user.adv2":
                            selection = "<code-master>";
                            break;
                    }
                }

                SetAccessLevel(selection);
            }
            catch { }
        }

        private void SetAccessLevel(string parPw)
        {
            // default access
            Common.Global.data.Access.Val = AccessRight.None;

            // init access-level
            switch (parPw)
            {
                case "<code-expert>":
                    Common.Global.data.Access.Val |= AccessRight.Expert;
                    break;
                case "<code-service>":
                    Common.Global.data.Access.Val |= AccessRight.Service;
                    break;
                case "<code-project>":
                    Common.Global.data.Access.Val |= AccessRight.Project;
                    break;
                case "<code-project-admin>":
                    Common.Global.data.Access.Val |= AccessRight.ProjectAdmin;
                    break;
                case "<code-evaluation>":
                    Common.Global.data.Access.Val |= AccessRight.Evaluation;
                    break;
                case "<code-experimental>":
                    Common.Global.data.Access.Val |= AccessRight.Experimental;
                    break;
                case "<code-developer>":
                    Common.Global.data.Access.Val |= AccessRight.Developer;
                    break;
                case "<code-master>":
                    Common.Global.data.Access.Val |= AccessRight.Master;
                    break;
            }

            // chained access level
            switch (Common.Global.data.Access.Val)
            {
                case AccessRight.Expert:
                    break;

                case AccessRight.Service:
                    Common.Global.data.Access.Val |= AccessRight.Expert;
                    break;

                case AccessRight.Project:
                    Common.Global.data.Access.Val |= AccessRight.Service;
                    Common.Global.data.Access.Val |= AccessRight.Expert;
                    break;

                case AccessRight.ProjectAdmin:
                    Common.Global.data.Access.Val |= AccessRight.Service;
                    Common.Global.data.Access.Val |= AccessRight.Expert;
                    break;

                case AccessRight.Evaluation:
                    Common.Global.data.Access.Val |= AccessRight.Service;
                    Common.Global.data.Access.Val |= AccessRight.Expert;
                    Common.Global.data.Access.Val |= AccessRight.Project;
                    Common.Global.data.Access.Val |= AccessRight.ProjectAdmin;
                    break;

                case AccessRight.Experimental:
                    Common.Global.data.Access.Val |= AccessRight.Service;
                    Common.Global.data.Access.Val |= AccessRight.Expert;
                    Common.Global.data.Access.Val |= AccessRight.Experimental;
                    Common.Global.data.Access.Val |= AccessRight.Project;
                    Common.Global.data.Access.Val |= AccessRight.ProjectAdmin;
                    break;

                case AccessRight.Developer:
                    Common.Global.data.Access.Val |= AccessRight.Service;
                    Common.Global.data.Access.Val |= AccessRight.Expert;
                    Common.Global.data.Access.Val |= AccessRight.Project;
                    Common.Global.data.Access.Val |= AccessRight.ProjectAdmin;
                    break;

                case AccessRight.Master:
                    Common.Global.data.Access.Val |= AccessRight.Service;
                    Common.Global.data.Access.Val |= AccessRight.Expert;
                    Common.Global.data.Access.Val |= AccessRight.Developer;
                    Common.Global.data.Access.Val |= AccessRight.Project;
                    Common.Global.data.Access.Val |= AccessRight.ProjectAdmin;
                    Common.Global.data.Access.Val |= AccessRight.Evaluation;
                    Common.Global.data.Access.Val |= AccessRight.Experimental;
                    break;
            }
        }

        private void ActivateAccesslevel()
        {
            twManager.ShowPanels(Common.Global.data.Access.Val);
            twManager.AddMenu(button_PanelsSet, Common.Global.data.Access.Val);

            twManager.SetCurrentAccessLevel(Common.Global.data.Access.Val);

            twManager.ActivatePanelById("IDS_Panel_DaliResourceStatus");
            twManager.ActivatePanelById("IDS_Panel_Properties"); 
            twManager.ActivatePanelById("IDS_Panel_Graph");
            twManager.ActivatePanelById("IDS_Panel_Tree");

            // log level
            try
            {
                string msg = string.Format("User({0}) Level({1})", Environment.UserName, Common.Global.data.Access.Val.ToString());
                ProtocolCenter.Add(RaiseCategory.INFO, Logging.FILE, msg, "");
            }
            catch { }
        }

        private void About()
        {
            try
            {
                string testFolder = string.Empty;
                string testFtpFolder = string.Empty;
                bool isOnline = false;
                bool isMaster = false;
                string passwordAccessModeSecretForDiagnose = string.Empty;

                Common.Forms.AboutForm frm = new Common.Forms.AboutForm();

                #region "About"
                Common.Controls.AboutPage_AboutDaliUnit pageAbout = new Common.Controls.AboutPage_AboutDaliUnit();
                pageAbout.DaliUnitAboutDaliUnit = Common.Global.data.DaliUnit;
                pageAbout.UseShortFirmwareVersion = true;
                frm.AddPage(pageAbout);
                #endregion

                #region "Flash Firmware"

                Common.Controls.AboutPage_FirmwareUpdate pageFirmware = new Common.Controls.AboutPage_FirmwareUpdate();
                pageFirmware.DirectoryBinUpdate = Common.Global.data.DirectoryBin;
                pageFirmware.DirectoryOfwUpdate = Common.Global.data.DirectoryOfw;
                pageFirmware.DirectoryOfwu = Common.Global.data.appDataFolder;

                pageFirmware.WriteUpdateInfo = true;

                pageFirmware.AddFirmwareUpdateDevice("DaliUnitProfessional_4P_4R");
                pageFirmware.DaliUnitFirmwareUpdate = Common.Global.data.DaliUnit;
                frm.AddPage(pageFirmware);


                #endregion

                #region "Create firmware image data"

                if ((Common.Global.data.devFeatures & Common.Global.data.Features.FirmwareCreateFile) == Common.Global.data.Features.FirmwareCreateFile)               
                {
                    Common.Controls.AboutPage_FirmwareCreate pageFirmwareCreate = new Common.Controls.AboutPage_FirmwareCreate();
                    pageFirmwareCreate.DirectoryBinCreate = Common.Global.data.DirectoryBin;
                    pageFirmwareCreate.DirectoryOfwCreate = Common.Global.data.DirectoryOfw;
                    frm.AddPage(pageFirmwareCreate);
                }
                #endregion

                #region "diagnose"
                {
                    Common.Controls.AboutPage_Diagnose pageDiagnose = new Common.Controls.AboutPage_Diagnose();

                    pageDiagnose.ShowAddProject = true;
                    pageDiagnose.ZipDiagnose.ConvertFileName = true;
                    // configuration will be stored
                    pageDiagnose.ZipDiagnose.FileTypesToAdd = ZipFileEntry.EntryType.Normal | ZipFileEntry.EntryType.ProjectFile | ZipFileEntry.EntryType.SystemInfo;
                    pageDiagnose.ZipDiagnose.AddFile(Path.Combine(Common.Global.data.logDataFolder, "*.csv"), "log", false, true);
                    pageDiagnose.ZipDiagnose.AddFile(Path.Combine(Common.Global.data.spyDataFolder, "*.spy"), "spy", false, true);
                    pageDiagnose.ZipDiagnose.AddFile(Path.Combine(Common.Global.data.errorDataFolder, "*.xml"), "error", false, true);
                    pageDiagnose.ZipDiagnose.AddFile(Path.Combine(crashRecovery.RecoveryFolder, "*.*"), "restore", false, true);

                    #region "set decrypted Settings-File for customer use"

                    try
                    {
                        testFolder = "settings";
                        pageDiagnose.ZipDiagnose.AddFile(Common.Global.data.fileNameSettings, testFolder, false, false); // encrypted
                        testFtpFolder = Path.Combine(Path.GetTempPath(), "Settings.activ.xml");
                        SaveSettings(testFtpFolder, XmlMode.Crypt);
                        pageDiagnose.ZipDiagnose.AddFile(testFtpFolder, testFolder, true, false);
                    }
                    catch { }
                    #endregion

                    #region "addField Infotext OBJ Controller"

                    // OBJ Datei
                    try
                    {
                        if (Common.Global.data.DaliUnit != null)
                        {
                            testFtpFolder = Path.Combine(Path.GetTempPath(), "DaliUnitInfo.txt");
                            Common.Global.data.DaliUnit.WriteDiagnosticFile(testFtpFolder);
                            testFolder = "info";
                            pageDiagnose.ZipDiagnose.AddFile(testFtpFolder, testFolder, true, false);
                        }
                    }
                    catch { }
                    #endregion

                    #region "IDS_Diag_Professional"
                    byte[] xmlData;
                    try
                    {
                        testFolder = "professional";
                        testFtpFolder = Path.Combine(Path.GetTempPath(), "Professional.activ.osrdpc");
                        xmlData = null;
                        Common.Global.data.SaveConfiguration_Professional_v1(testFtpFolder, ref xmlData, true, false);
                        pageDiagnose.ZipDiagnose.AddFile(testFtpFolder, testFolder, true, false, ZipFileEntry.EntryType.ProjectFile);
                    }
                    catch { }
                    #endregion

                    #region "IDS_Diag_LAST_SAVED"

                    // temporary, dcf die letze wurde gespeichert, diese datei aus der speicherung holem
                    try
                    {
                        string last = Path.Combine(Path.GetTempPath(), "EBMJQSP_MBTU");
                        string resolved = Path.Combine(Path.GetTempPath(), "Professional.lastuploaded.osrdpc");
                        if (System.IO.File.Exists(last))
                        {
                            System.IO.File.Copy(last, resolved, true);
                            pageDiagnose.ZipDiagnose.AddFile(resolved, testFolder, true, false, ZipFileEntry.EntryType.ProjectFile);
                        }
                    }
                    catch { }
                    #endregion

                    #region "IDS_Diag_RECENT"

                    // grab the recent files
                    try
                    {
                        testFolder = Path.Combine("professional", "lastUsed");
                        // position of first samesion files (relative to the end of "fixes" entires)
                        int index = Common.Global.data.mruMenu.IndexStart;

                        while (index < Common.Global.data.mruMenu.IndexEnd)
                        {                            
                            string test = Common.Global.data.mruMenu.MenuItems[index].Tag as string;
                            if (test != null)
                            {
                                string dateiname = string.Format("{0} - {1}", (index + 1).ToString("00"), Path.GetFileName(test));                                
                                pageDiagnose.ZipDiagnose.AddFile(test, Path.Combine(testFolder, dateiname), false, false);
                            }
                            index++;
                        }
                    }
                    catch { }
                    #endregion

                    #region "IDS_Diag_CONTROLLER"

                    // controller current configuration
                    try
                    {
                        if (!Common.Global.data.pdi.isValid() || Common.Global.data.pdi.FullFileName.Length == 0)
                        {
                            Common.Global.data.LoadConfigurationInfoFromController();
                        }

                        if (Common.Global.data.pdi.isValid())
                        {
                            testFtpFolder = Path.Combine(Path.GetTempPath(), "ConfigurationOnController.txt");
                            Common.Global.data.pdi.WriteDiagnosticFile(testFtpFolder);
                            testFolder = "info";
                            pageDiagnose.ZipDiagnose.AddFile(testFtpFolder, testFolder, true, false);
                        }
                    }
                    catch { }
                    #endregion

                    frm.AddPage(pageDiagnose);
                }
                #endregion

                #region "license"
                Common.Controls.AboutPage_EULA pageEula = new Common.Controls.AboutPage_EULA();
                frm.AddPage(pageEula);               
                #endregion

                #region "license-os"
                Common.Controls.AboutPage_LicenseOss pageEulaOs = new Common.Controls.AboutPage_LicenseOss();
                frm.AddPage(pageEulaOs);
                #endregion

                #region "release notes"
                Common.Controls.AboutPage_Release pageRelease = new Common.Controls.AboutPage_Release();
                frm.AddPage(pageRelease);
                #endregion

                Common.Controls.AboutPage_ProfessionalPassword pagePassword;

                #region "Professional Passwort"                
                if (Common.Global.data.DaliUnit != null && Common.Global.data.DaliUnit.IsOnline())
                {
                    isMaster = Common.Global.data.Access.Check(AccessRight.ProjectAdmin);
                    isOnline = Common.Global.data.Access.Check(AccessRight.Project);
                    isOnline |= isMaster;

                    if (isOnline)
                    {
                        pagePassword = new Common.Controls.AboutPage_ProfessionalPassword();
                        pagePassword.ShowControllerPasswordAdmin = isMaster;
                        pagePassword.ShowControllerPasswordRequest = isOnline;
                                                   
                        pagePassword.OelData = Common.Global.data.Cfg.OelData;
                        pagePassword.AppDataFolder = Common.Global.data.appDataFolder;
                        pagePassword.CurrentAccessLevelProfessionalPassword = Common.Global.data.Access.Val;
                        pagePassword.ProfessionalPasswordDaliUnit = Common.Global.data.DaliUnit;

                        frm.AddPage(pagePassword);
                    }
                }
                #endregion

                Common.Controls.AboutPage_ServiceMode pageService = new Common.Controls.AboutPage_ServiceMode();
                pageService.CurrentAccessLevelServiceMode = Common.Global.data.Access.Val;
                frm.AddPage(pageService);


                // data
                frm.ShowDialog(this);
                Common.Global.data.DirectoryBin = pageFirmware.DirectoryBinUpdate;
                Common.Global.data.DirectoryOfw = pageFirmware.DirectoryOfwUpdate;

                GetPasswordState();

                if (pageService.PasswordServiceMode.Length != 0)
                {
                    // setting er access level
                    SetAccessLevel(pageService.PasswordServiceMode);
                    ActivateAccesslevel();
                    Set();
                }
            }
            catch { }
        }

        #endregion
        #region "Crash handling"

        #region "common functions"
        private Common.CrashRecovery crashRecovery = new Common.CrashRecovery();        

        private void StartCrashRestoreTimer()
        {
            try
            {
                StopCrashRestoreTimer();
                timer_CrashRestore.Interval = Common.Const.RecoveryTimerInterval;
                timer_CrashRestore.Start();
            }
            catch { }
        }

        private void StopCrashRestoreTimer()
        {
            try
            {
                timer_CrashRestore.Stop();
                timer_CrashRestore_Tick(this, EventArgs.Empty);
            }
            catch { }

        }

        private void timer_CrashRestore_Tick(object sender, EventArgs e)
        {
            try
            {
                string fileName = string.Format("{0}_Restore_{1}.{2}", Application.ProductName, System.DateTime.Now.ToString("yyyy_MM_dd-HH_mm_ss"), "osrdpc");                
                string filter = string.Format("{0}_Restore_*.{1}", Application.ProductName, "osrdpc");

                // only save if changed
                
                // 1. write only if changed
                // 2. clear only if not changed
                if (Common.Global.data.Changed)
                {                    
                    crashRecovery.CrashRecoverySaveFile(fileName);
                    crashRecovery.DeleteOlderFiles(filter, Const.RecoveryFilesAmount);
                }
                else
                {
                    fileName = string.Format("{0}_Restore_*.{1}", Application.ProductName, "osrdpc");
                    crashRecovery.CrashRecoveryClear(fileName);
                }
            }
            catch { }
        }

        public void CrashRestoreStart(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {
                StartCrashRestoreTimer();
            }
            catch { }
        }
        public void CrashRestoreStop(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {
                StopCrashRestoreTimer();
            }
            catch { }
        }

        private bool CrashRestoreSaveConfig(string parFileName, ref string parFileNameOrg)
        {            
            try
            {
                parFileNameOrg = string.Empty;
                byte[] xmlData = null;
                Common.Global.data.SaveConfiguration_Professional_v1(parFileName, ref xmlData, true, false);
                parFileNameOrg = Common.Global.data.CurrentfileNameConfig;
            }
            catch { }
            return true;
        }
        #endregion
        #endregion
		#endregion

	}
}
