/*
 * Drives the About dialog and its pages, either with an in-process controller from
 * ControllerStandIn reached over the loopback address or by opening the whole main window. The
 * constructor points the data, log, spy and error folders and the settings, layout and description
 * files in the static Common.Global.data at a new temp folder, and Dispose deletes that folder.
 * Because that state is shared, every test that connects also disconnects in finally. A dialog
 * opened by a button click is reached through a WinForms timer that ticks while the dialog is
 * open, acts on it and closes it. Any assertion that fails inside is rethrown once the click
 * returns. WaitFor pumps messages while it polls, so UI events and timers keep running on the test
 * thread.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.Controls;
using Common.Forms;
using ControllerStandIn;
using DaliCommunication;
using DaliCommunication.Adapter;
using DaliProfessional_Common.Panels;
using Professional.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace DaliProfessional.Tests
{
	public class AboutTests : IDisposable
	{
		/// <summary>
		/// The GUID suffix gives each test instance its own folder, because xUnit creates a new
		/// class instance for every test, so files written by one test never meet another.
		/// </summary>
		private readonly string folder = Path.Combine(Path.GetTempPath(), "AboutTests_" + Guid.NewGuid().ToString("N"));

		public AboutTests()
		{
			// Global.data is static and shared by all tests in the process, so every path has to
			// be overwritten here before the test or the main window reads any of them.
			Common.Global.data.appDataFolder = folder;
			Common.Global.data.logDataFolder = Path.Combine(folder, "Log");
			Common.Global.data.spyDataFolder = Path.Combine(folder, "Spy");
			Common.Global.data.errorDataFolder = Path.Combine(folder, "Error");
			Common.Global.data.fileNameSettings = Path.Combine(folder, "settings.xml");
			Common.Global.data.fileNameLayout = Path.Combine(folder, "config.layout.xml");
			Common.Global.data.fileNameDescription = Path.Combine(folder, "description.xml");
			// Creating the log folder also creates the temp folder itself, which the tests then
			// write into directly.
			Directory.CreateDirectory(Common.Global.data.logDataFolder);
		}

		public void Dispose()
		{
			if (Directory.Exists(folder))
			{
				// A recursive delete removes everything the test wrote, including logs, .bin and
				// .ofw files and diagnosis archives.
				Directory.Delete(folder, true);
			}
		}

		/// <summary>
		/// Polls condition every 20 ms until it holds or the time runs out. Application.DoEvents
		/// between polls lets timers, control events and anything posted to this thread's queue run
		/// meanwhile. The last call checks once more, so a result that arrives at the deadline
		/// still counts; with 5000 ms the loop makes at most about 250 rounds.
		/// </summary>
		private static bool WaitFor(Func<bool> condition, int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (!condition() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return condition();
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			// Searches the whole control tree below parent. Single throws when the name matches no
			// control or several, and the cast throws on a different type, so a renamed or
			// duplicated control fails the test at once.
			return (T)parent.Controls.Find(name, true).Single();
		}

		private static DaliUnit_BaseExtended ConnectStandIn(Controller controller)
		{
			// The controller is started with 0 and its return value is the TCP port handed to the
			// program's own LAN connect, so the test goes through the same connect path as the
			// application.
			Assert.True(Common.Global.data.Connect2SyrovioProfessional(null, true, IPAddress.Loopback, controller.Start(0)));
			DaliUnit_BaseExtended unit = Common.Global.data.DaliUnit;
			DaliUnitProperties properties = unit.daliUnitProperties;
			// Serial number, hardware id and product id may not be valid yet when the connect
			// returns, and the About pages read all three, so the test waits up to 5 s for them.
			Assert.True(WaitFor(() => properties.serialNumber.Valid && properties.hardwareId.Valid && properties.productId.Valid, 5000));
			return unit;
		}

		/// <summary>
		/// An update file for one hardware, the way the create page hands a chosen binary to the adapter.
		/// </summary>
		private string CreateUpdateFile(Firmware.Product product, Firmware.Hardware hardware, byte[] image)
		{
			Directory.CreateDirectory(folder);
			string bin = Path.Combine(folder, hardware + ".bin");
			File.WriteAllBytes(bin, image);
			FirmwareEntry entry = new FirmwareEntry();
			entry.idProduct = product;
			// Version 4.2 is what CreatedUpdateFileReadsBackForItsHardware expects back from
			// FirmwareUpdateVersion; the file name spells the minor version with two digits, as
			// v4.02.
			entry.versionMajor = 4;
			entry.versionMinor = 2;
			FirmwareEntryHardware entryHW = new FirmwareEntryHardware();
			entryHW.idHw = hardware;
			entryHW.fileNameBin = bin;
			entry.entryHW.Add(entryHW);

			// This adapter only builds the file. FirmwareFileCreateDataIsValid must accept the
			// entry before FirmwareFileCreateStart, and the test takes an empty string returned
			// from that call as success.
			Adapter_Base adapter = new Adapter_Base();
			adapter.FirmwareFileCreateDataSet(entry);
			Assert.True(adapter.FirmwareFileCreateDataIsValid());
			string file = Path.Combine(folder, product + " v4.02.ofw");
			Assert.Equal(string.Empty, adapter.FirmwareFileCreateStart(file));
			return file;
		}

		/// <summary>
		/// Help › About on the main window; inside runs on the open dialog, which is closed after it.
		/// </summary>
		private static void About(frmMain main, Action<AboutForm> inside)
		{
			// Tick runs on the UI thread while the dialog is open, which is how inside reaches the
			// dialog before PerformClick returns.
			Exception failed = null;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			// Every 100 ms the handler looks for a visible AboutForm. It stops the timer before
			// running inside, so the DoEvents calls inside cannot re-enter this handler.
			timer.Tick += delegate
			{
				AboutForm about = Application.OpenForms.OfType<AboutForm>().FirstOrDefault();
				if (about != null && about.Visible)
				{
					timer.Stop();
					try
					{
						inside(about);
					}
					catch (Exception ex)
					{
						// An exception thrown here would surface in the WinForms message loop
						// instead of in the test, so it is kept and rethrown after the dialog is
						// gone.
						failed = ex;
					}
					finally
					{
						// Closing in finally ends the dialog even when an assertion failed, so the
						// click returns and the test does not hang.
						about.Close();
					}
				}
			};
			timer.Start();
			((ToolStrip)main.Controls.Find("toolsMainTop", true).Single()).Items["btnAbout"].PerformClick();
			timer.Dispose();
			if (failed != null)
			{
				// The original assertion stays as the inner exception, with its message and stack.
				throw new Exception("in the About dialog", failed);
			}
		}

		private static T Page<T>(AboutForm about) where T : AboutPage_Base
		{
			// pageList holds the page objects the main window added; Single fails if it holds no
			// page of type T or several.
			return Find<AboutControl>(about, "aboutControl").pageList.OfType<T>().Single();
		}

		private static frmMain Start()
		{
			// Initialise runs before the main window is constructed. The single DoEvents lets the
			// shown window handle its pending messages before the test looks for controls.
			Common.InitOnLoad.Initialise();
			frmMain main = new frmMain();
			main.Show();
			Application.DoEvents();
			return main;
		}

		[Fact]
		public void AboutPageShowsTheConnectedController()
		{
			Controller controller = new Controller(0, 0);
			try
			{
				DaliUnit_BaseExtended unit = ConnectStandIn(controller);
				using (AboutForm about = new AboutForm())
				{
					// as frmMain.About
					AboutPage_AboutDaliUnit page = new AboutPage_AboutDaliUnit();
					page.DaliUnitAboutDaliUnit = unit;
					// With the short firmware version the label shows two parts, here 3.11.
					page.UseShortFirmwareVersion = true;
					about.AddPage(page);
					about.Show();
					Application.DoEvents();

					// These are the serial, hardware, product and version values the connected
					// controller reports; the hardware text matches the Firmware.Hardware member
					// of that name.
					Assert.Equal("0000000102030405", Find<Label>(page, "label_AboutDaliUnitSerial").Text);
					Assert.Equal("Professional_4_Ports_512MB_RTC", Find<Label>(page, "label_AboutDaliUnitHardware").Text);
					Assert.Equal("Professional", Find<Label>(page, "label_AboutDaliUnitProduct").Text);
					Assert.Equal("3.11", Find<Label>(page, "label_AboutDaliUnitFirmwareVersion").Text);
				}
			}
			finally
			{
				// This runs on failure too, so Global.data is left disconnected and the controller
				// is stopped for the next test.
				Common.Global.data.DisconnectFromSyrovioProfessional();
				controller.Stop();
			}
		}

		[Fact]
		public void FirmwareUpdateSendsTheImageAndTheControllerTakesIt()
		{
			Controller controller = new Controller(0, 0);
			try
			{
				DaliUnit_BaseExtended unit = ConnectStandIn(controller);
				// i*7 truncated to a byte repeats only every 256 values (i=37 gives 259, stored as
				// 3), so comparing with FlashedImage checks the order and length of the 1000
				// bytes, not just a constant fill.
				byte[] image = Enumerable.Range(0, 1000).Select(i => (byte)(i * 7)).ToArray();
				// A file for the Magic product and hardware lets the browse step show that a file
				// made for another product and hardware is refused.
				string magic = CreateUpdateFile(Firmware.Product.Magic, Firmware.Hardware.Magic, image);
				string professional = CreateUpdateFile(Firmware.Product.Professional, Firmware.Hardware.Professional_4_Ports_512MB_RTC, image);
				using (AboutForm about = new AboutForm())
				{
					// as frmMain.About
					AboutPage_FirmwareUpdate page = new AboutPage_FirmwareUpdate();
					page.AddFirmwareUpdateDevice("DaliUnitProfessional_4P_4R");
					page.DaliUnitFirmwareUpdate = unit;
					about.AddPage(page);
					about.Show();
					Application.DoEvents();
					// A page with no Parent has been taken off the tab control, so this checks
					// that the update page stayed for this device.
					Assert.NotNull(page.Page.Parent);

					// Browse: the file must be for this product and hardware
					Assert.False(unit.adapter.FirmwareUpdateFileRead(magic, (Firmware.Product)unit.daliUnitProperties.productId.Wert, (Firmware.Hardware)unit.daliUnitProperties.hardwareId.Wert));
					Assert.True(unit.adapter.FirmwareUpdateFileRead(professional, (Firmware.Product)unit.daliUnitProperties.productId.Wert, (Firmware.Hardware)unit.daliUnitProperties.hardwareId.Wert));
					// RefreshUpdateData shows what FirmwareUpdateFileRead stored in the adapter;
					// the update button is expected to be visible once the matching file has been
					// read.
					page.RefreshUpdateData();
					Assert.True(Find<Button>(page, "button_Update").Visible);

					// Update, as button_Update_Click after the warning
					Assert.True(unit.adapter.FirmwareUpdateStart(page.DlgUpdateWrite, string.Empty));
					// The unit is expected to go offline after the image is written, so waiting up
					// to 20 s for that marks the end of the transfer before the flashed bytes are
					// compared.
					Assert.True(WaitFor(() => !unit.IsOnline(), 20000));
					Assert.Equal(image, controller.FlashedImage);
				}
			}
			finally
			{
				Common.Global.data.DisconnectFromSyrovioProfessional();
				controller.Stop();
			}
		}

		[Fact]
		public void CreatedUpdateFileReadsBackForItsHardware()
		{
			byte[] image = new byte[] { 1, 2, 3, 4, 5 };
			// The file is made for the 512MB hardware without RTC. Reading it for the RTC variant
			// must fail, and for its own hardware it reports version 4.2 and the image's 5 bytes.
			string file = CreateUpdateFile(Firmware.Product.Professional, Firmware.Hardware.Professional_4_Ports_512MB, image);
			Adapter_Base adapter = new Adapter_Base();
			Assert.False(adapter.FirmwareUpdateFileRead(file, Firmware.Product.Professional, Firmware.Hardware.Professional_4_Ports_512MB_RTC));
			Assert.True(adapter.FirmwareUpdateFileRead(file, Firmware.Product.Professional, Firmware.Hardware.Professional_4_Ports_512MB));
			Assert.Equal("4.2", adapter.FirmwareUpdateVersion);
			Assert.Equal(image.Length, adapter.FirmwareUpdateSize);
		}

		[Fact]
		public void DiagnosePackageHoldsLogsSettingsInfoAndRecentFiles()
		{
			// One log file and one project in the MRU list give the package something for the log
			// and lastUsed folders. In the archive the project's space becomes an underscore and
			// the entry gets an index prefix.
			File.WriteAllText(Path.Combine(Common.Global.data.logDataFolder, "x_Log.csv"), "a;b");
			string recent = Path.Combine(folder, "recent project.osrdpc");
			File.WriteAllText(recent, "<x/>");
			string zip = Path.Combine(folder, "diag.zip");
			using (frmMain main = Start())
			{
				// Added after the main window has started, so the entry is in the list the package
				// reads.
				Common.Global.data.mruMenu.AddItem(recent, "recent project");
				About(main, about =>
				{
					AboutPage_Diagnose page = Page<AboutPage_Diagnose>(about);
					// The tab is selected first, as a user would reach the page, before its button
					// is clicked.
					Find<TabControl>(about, "tabControl_Info").SelectedTab = page.Page;
					Application.DoEvents();
					page.ZipDiagnose.ZipFullName = zip;
					Find<Button>(page, "button_DiagnoseFileCreate").PerformClick();
					// The package is written while the test keeps pumping messages, and the path
					// box showing the zip path is taken as the sign that it is done.
					Assert.True(WaitFor(() => Find<TextBox>(page, "diagnoseFilePath").Text == zip, 20000));
				});
				// Changed is reset before the main window is disposed, as after every main-window
				// test here, so the window closes without a modified project.
				Common.Global.data.Changed = false;
			}
			using (ZipArchive archive = ZipFile.OpenRead(zip))
			{
				string[] names = archive.Entries.Select(e => e.FullName).ToArray();
				// Entry names use forward slashes under the fixed folders log, settings, info and
				// professional.
				Assert.Contains("log/x_Log.csv", names);
				Assert.Contains("settings/Settings.activ.xml", names);
				Assert.Contains("info/SystemInfo.txt", names);
				Assert.Contains("professional/Professional.activ.osrdpc", names);
				Assert.Contains("professional/lastUsed/01_-_recent_project.osrdpc/recent_project.osrdpc", names);
			}
		}

		[Fact]
		public void DiagnosePackageThatCannotBeWrittenShowsNoPath()
		{
			// the target folder is a file, so the archive cannot be written there
			string notAFolder = Path.Combine(folder, "notAFolder");
			File.WriteAllText(notAFolder, "x");
			string zip = Path.Combine(notAFolder, "diag.zip");
			using (frmMain main = Start())
			{
				About(main, about =>
				{
					AboutPage_Diagnose page = Page<AboutPage_Diagnose>(about);
					Find<TabControl>(about, "tabControl_Info").SelectedTab = page.Page;
					Application.DoEvents();
					page.ZipDiagnose.ZipFullName = zip;
					Find<Button>(page, "button_DiagnoseFileCreate").PerformClick();
					// While the package is being made, the dialog's close box is hidden, so its
					// return marks the end of the attempt, whether it succeeded or failed.
					Assert.False(about.ControlBox);
					Assert.True(WaitFor(() => about.ControlBox, 20000));
					// After the failed write the path box stays empty and the explore button stays
					// disabled, so nothing points at a file that does not exist.
					Assert.Equal(string.Empty, Find<TextBox>(page, "diagnoseFilePath").Text);
					Assert.False(Find<Button>(page, "buttonExplorePath").Enabled);
				});
				Common.Global.data.Changed = false;
			}
			Assert.False(File.Exists(zip));
		}

		[Fact]
		public void ReleaseNotesPageShowsItsDocumentAndGoesAwayWithoutOne()
		{
			Directory.CreateDirectory(folder);
			string notes = Path.Combine(folder, "notes.rtf");
			// Minimal RTF, so the page's RichTextBox can be checked for a plain substring.
			File.WriteAllText(notes, @"{\rtf1\ansi Version 1.2 fixes}");
			using (AboutForm about = new AboutForm())
			{
				AboutPage_Release page = new AboutPage_Release();
				page.ReleaseFile = notes;
				AboutPage_Release missing = new AboutPage_Release();
				missing.ReleaseFile = Path.Combine(folder, "none.rtf");
				about.AddPage(page);
				about.AddPage(missing);
				about.Show();
				TabControl tabs = Find<TabControl>(about, "tabControl_Info");
				// The page with the missing file is shown first; shown without its document, it
				// takes itself off the tabs.
				tabs.SelectedTab = missing.Page;
				Application.DoEvents();
				tabs.SelectedTab = page.Page;
				Application.DoEvents();

				Assert.Contains("Version 1.2 fixes", Find<RichTextBox>(page, "richTextBox_Release").Text);
				Assert.Null(missing.Page.Parent);
			}
		}

		[Fact]
		public void MenuAndResourceGridShowTextsAndTheAboutDocumentsOpen()
		{
			using (frmMain main = Start())
			{
				Func<ToolStripItemCollection, ToolStripMenuItem[]> all = null;
				// all is declared before it is assigned so the lambda can call itself, flattening
				// every menu item at every depth.
				all = items => items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(all(i.DropDownItems))).ToArray();
				// Resource ids such as IDS_EulaFileName begin with IDS, so a menu text containing
				// it shows an id instead of its text.
				Assert.All(all(Find<MenuStrip>(main, "mnusMainTop").Items), item => Assert.DoesNotContain("IDS", item.Text));
				DockPanel dockPanel = Find<DockPanel>(main, "dockPanel");
				DataGridView grid = Find<DataGridView>(dockPanel.Contents.OfType<PanelDaliStatusResource>().Single(), "dataGridView1");
				// Column 0 is skipped; the next four headers must name the four ports A to D.
				Assert.Equal(new[] { "Port A", "Port B", "Port C", "Port D" }, grid.Columns.Cast<DataGridViewColumn>().Skip(1).Take(4).Select(c => c.HeaderText));

				About(main, about =>
				{
					// each page looks in Doc/ beside the program (Application.ExecutablePath, here the test runner) for the file its id names
					string doc = Path.Combine(Path.GetDirectoryName(typeof(frmMain).Assembly.Location), "Doc");
					AboutPage_EULA eula = Page<AboutPage_EULA>(about);
					eula.EulaFile = Path.Combine(doc, Resource.GetString("IDS_EulaFileName"));
					AboutPage_LicenseOss oss = Page<AboutPage_LicenseOss>(about);
					oss.LicenseFile = Path.Combine(doc, Resource.GetString("IDS_OssFileName"));
					AboutPage_Release release = Page<AboutPage_Release>(about);
					release.ReleaseFile = Path.Combine(doc, Resource.GetString("IDS_ReleaseFileName"));
					TabControl tabs = Find<TabControl>(about, "tabControl_Info");
					AboutPage_Base[] pages = { eula, oss, release };
					string[] texts = { "richTextBox_EULA", "richTextBox_Oss", "richTextBox_Release" };
					for (int i = 0; i < pages.Length; i++)
					{
						tabs.SelectedTab = pages[i].Page;
						Application.DoEvents();
						Assert.Same(tabs, pages[i].Page.Parent);
						// Each page must keep its tab when shown, and its text box must hold the
						// word belong, which shows that a document was actually loaded.
						Assert.Contains("belong", Find<RichTextBox>(pages[i], texts[i]).Text);
					}
				});
				Common.Global.data.Changed = false;
			}
		}

		[Fact]
		public void ControllerPasswordPageSetsTheControllerCode()
		{
			Controller controller = new Controller(0, 0);
			try
			{
				DaliUnit_BaseExtended unit = ConnectStandIn(controller);
				using (AboutForm about = new AboutForm())
				{
					// as frmMain.About for ProjectAdmin while online
					AboutPage_ProfessionalPassword page = new AboutPage_ProfessionalPassword();
					page.ShowControllerPasswordAdmin = true;
					page.ShowControllerPasswordRequest = true;
					page.OelData = Common.Global.data.Cfg.OelData;
					page.AppDataFolder = Common.Global.data.appDataFolder;
					page.CurrentAccessLevelProfessionalPassword = AccessRight.ProjectAdmin;
					page.ProfessionalPasswordDaliUnit = unit;
					about.AddPage(page);
					about.Show();
					Find<TabControl>(about, "tabControl_Info").SelectedTab = page.Page;
					Application.DoEvents();

					// As in About, the password form is reached through a timer that ticks while
					// it is open; the timer fills both fields with the same text and presses OK.
					System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
					timer.Interval = 100;
					timer.Tick += delegate
					{
						PasswordForm form = Application.OpenForms.OfType<PasswordForm>().FirstOrDefault();
						if (form != null && form.Visible)
						{
							timer.Stop();
							Find<PasswordControl>(form, "passwordControl_New").Password.Text = "secret";
							Find<PasswordControl>(form, "passwordControl_Repeat").Password.Text = "secret";
							Find<Button>(form, "button_Ok").PerformClick();
						}
					};
					timer.Start();
					Find<Button>(page, "button_Admin").PerformClick();
					timer.Dispose();
					// Global.data is expected to record the protected state and the new password
					// once the controller has taken the code, so the test polls for it.
					Assert.True(WaitFor(() => Common.Global.data.unitIsPasswordProtected, 5000));
					Assert.Equal("secret", Common.Global.data.unitPassword);

					// the controller now asks for it
					TypeCodeState state = TypeCodeState.Unknow;
					// Unknow stays the state until the callback runs; a code other than the one
					// just set must then come back as WrongCode.
					Assert.True(Common.Global.data.Cfg.OelData.ConfigurationBinary.CheckCode(unit.adapter, "other", (ok, codeState, error) => state = codeState));
					Assert.True(WaitFor(() => state != TypeCodeState.Unknow, 5000));
					Assert.Equal(TypeCodeState.WrongCode, state);
				}
			}
			finally
			{
				// The password fields in Global.data are reset even on failure, so later tests do
				// not see a protected unit.
				Common.Global.data.unitIsPasswordProtected = false;
				Common.Global.data.unitPassword = string.Empty;
				Common.Global.data.DisconnectFromSyrovioProfessional();
				controller.Stop();
			}
		}

		[Fact]
		public void ServiceCodeRaisesTheAccessLevelAndAWrongCodeDropsIt()
		{
			using (frmMain main = Start())
			{
				// Both codes go through the same main window, one About session each. After the
				// first session access must be Service plus Expert, checked before the second;
				// after the wrong code it must be back to None.
				foreach (string code in new string[] { "<code-service>", "wrong" })
				{
					if (code == "wrong")
					{
						Assert.Equal(AccessRight.Service | AccessRight.Expert, Common.Global.data.Access.Val);
					}
					About(main, about =>
					{
						// the service tab goes away when first shown; Alt+S on the tabs brings it back
						AboutPage_ServiceMode page = Page<AboutPage_ServiceMode>(about);
						TabControl tabs = Find<TabControl>(about, "tabControl_Info");
						tabs.SelectedTab = page.Page;
						Application.DoEvents();
						Assert.Null(page.Page.Parent);
						// OnKeyDown is protected, so reflection raises Alt+S on the tab control as
						// if it had been typed, which brings the service tab back.
						typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tabs, new object[] { new KeyEventArgs(Keys.Alt | Keys.S) });
						Assert.Same(tabs, page.Page.Parent);
						TextBox password = Find<TextBox>(page, "textBox_Password");
						// The box is focused and messages are pumped before Text is set, so the
						// code is entered the way a user would type it.
						password.Focus();
						Application.DoEvents();
						password.Text = code;
					});
				}
				Assert.Equal(AccessRight.None, Common.Global.data.Access.Val);
				Common.Global.data.Changed = false;
			}
		}
	}
}
