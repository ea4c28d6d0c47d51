/*
 * Starts the main form the way the program does, with the data, log, spy, error, settings, layout
 * and description paths moved into a temporary folder for each test, and checks what the user sees
 * at an offline start. Two tests start the form twice: the first form is closed with Changed
 * cleared, and the second start must then show what the first one left in the settings. Each
 * started form is kept in a list so Dispose can close those still open before deleting the folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common;
using DaliProfessional_Common.Panels;
using Professional.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace DaliProfessional.Tests
{
	public class StartTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so each test gets its own folder and
		/// settings file.
		/// </summary>
		private readonly string folder = Path.Combine(Path.GetTempPath(), "StartTests_" + Guid.NewGuid().ToString("N"));
		private readonly List<frmMain> started = new List<frmMain>();

		public StartTests()
		{
			// the data folder (Documents\SYROVIO\<Product>) and the files beside the program point at a temp folder
			Common.Global.data.appDataFolder = folder;
			Common.Global.data.logDataFolder = Path.Combine(folder, "Log");
			Common.Global.data.spyDataFolder = Path.Combine(folder, "Spy");
			Common.Global.data.errorDataFolder = Path.Combine(folder, "Error");
			Common.Global.data.fileNameSettings = Path.Combine(folder, "settings.xml");
			Common.Global.data.fileNameLayout = Path.Combine(folder, "config.layout.xml");
			Common.Global.data.fileNameDescription = Path.Combine(folder, "description.xml");
			Directory.CreateDirectory(Common.Global.data.logDataFolder);
		}

		public void Dispose()
		{
			// closed as the user closes it (this also stops the worker threads)
			foreach (frmMain main in started.Where(m => !m.IsDisposed))
			{
				Common.Global.data.Changed = false;
				main.Close();
			}
			// Directory.Delete throws if the folder does not exist, hence the check.
			if (Directory.Exists(folder))
			{
				Directory.Delete(folder, true);
			}
		}

		// as Program.Main starts it
		private frmMain Start()
		{
			// Runs before every form, so the second start in a restart test initialises again as a
			// new program run would.
			Common.InitOnLoad.Initialise();
			frmMain main = new frmMain();
			started.Add(main);
			main.Show();
			// Handles pending window messages so the shown form has settled before the test
			// asserts.
			Application.DoEvents();
			return main;
		}

		private static bool Enabled(frmMain main, string name)
		{
			// Single fails unless exactly one control is named toolsMainTop; an unknown item name
			// gives a null item and a NullReferenceException rather than false.
			return ((ToolStrip)main.Controls.Find("toolsMainTop", true).Single()).Items[name].Enabled;
		}

		private static DockContentHandler Panel<T>(frmMain main)
		{
			DockPanel dockPanel = (DockPanel)main.Controls.Find("dockPanel", true).Single();
			return dockPanel.Contents.OfType<T>().Cast<IDockContent>().Single().DockHandler;
		}

		[Fact]
		public void StartsOfflineWithPanelsDockedAndLogWritten()
		{
			frmMain main = Start();
			// The title must start with the product name, a space, v and three dot-separated
			// numbers; anything may follow.
			Assert.Matches(@"^DaliProfessional v\d+\.\d+\.\d+", main.Text);
			Assert.True(Enabled(main, "btn_Connect"));
			foreach (string name in new string[] { "toolStripButton_Disconnect", "btn_Upload2Controller", "btn_MergeConfiguration", "btn_CreateNewConfiguration",
				"toolStripButton_CompareConfiguration", "toolStripButton_CheckLampFailure", "toolStripButton_Clock", "toolStripButton_LoadConfigFromController" })
			{
				// The name is passed as the failure message, so a failing run names the button.
				Assert.False(Enabled(main, name), name);
			}
			Assert.Equal(DockState.DockLeft, Panel<PanelTree>(main).DockState);
			Assert.Equal(DockState.Document, Panel<PanelGraph>(main).DockState);
			Assert.Equal(DockState.DockRight, Panel<PanelProperty2>(main).DockState);
			Assert.Equal(DockState.DockBottom, Panel<PanelDaliStatusResource>(main).DockState);
			Assert.NotEmpty(Directory.GetFiles(Common.Global.data.logDataFolder, "*_Log.csv"));
		}

		[Fact]
		public void CloseSavesSettingsAndNextStartRestoresThem()
		{
			frmMain first = Start();
			// Set before Close so the saved settings carry them; the second start must show the
			// same size and dock state.
			first.Size = new Size(912, 687);
			Panel<PanelScene>(first).DockState = DockState.DockLeft;
			Common.Global.data.Changed = false;
			first.Close();
			Assert.True(File.Exists(Common.Global.data.fileNameSettings));
			Common.Global.data.formUtil = new FormUtil();

			frmMain second = Start();
			Assert.Equal(new Size(912, 687), second.Size);
			Assert.Equal(DockState.DockLeft, Panel<PanelScene>(second).DockState);
		}

		[Fact]
		public void ChosenLanguageIsAppliedAtTheNextStartAndTextsFallBackToEnglish()
		{
			frmMain first = Start();
			ToolStripDropDownButton button = (ToolStripDropDownButton)((ToolStrip)first.Controls.Find("toolsMainTop", true).Single()).Items["toolStripDropDownButton_Language"];
			// Clicks the menu item whose LanguageEntry tag holds the German culture, as the user
			// would; its effect is checked only after the restart.
			button.DropDownItems.Cast<ToolStripItem>().Single(i => ((LanguageEntry)i.Tag).Culture == Languages.T_Culture_German).PerformClick();
			Common.Global.data.Changed = false;
			first.Close();

			Start();
			Assert.Equal(Languages.T_Culture_German, ResourceManager.Language, true);
			Assert.Equal("Cancel", Resource.GetString(TxtId.IDS_Cancel));
			Assert.Equal("IDS_InvalidOperationExceptionInteger", Resource.GetString(TxtId.IDS_InvalidOperationExceptionInteger));
		}
	}
}
