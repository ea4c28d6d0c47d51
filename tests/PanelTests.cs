using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.Forms;
using Common.Panels;
using ControllerStandIn;
using DaliCommunication;
using DaliProfessional.DaliProfessional.Controls;
using DaliProfessional_Common.Panels;
using NewLib.Controls;
using Professional;
using Professional.Forms;
using Xunit;

namespace DaliProfessional.Tests
{
	public class PanelTests : IDisposable
	{
		private readonly Controller controller = new Controller(3, 1);

		public PanelTests()
		{
			// as Program.Main and frmMain start the texts
			Common.InitOnLoad.Initialise();
			Resource.Connect("", "DaliProfessional.Resource.Dali_Text", "ResText");
			Resource.Connect("", "Library.Syrovio.Resource.LibrarySyrovio", "LibrarySyrovio");
			Common.Global.data.StartWorkerAll();
			// Workers are started before connecting, and the texts are connected before that.
			Assert.True(Common.Global.data.Connect2SyrovioProfessional(null, true, System.Net.IPAddress.Loopback, controller.Start(0)));
			Assert.True(WaitFor(() => Common.Global.data.DaliUnit.daliUnitProperties.versionMajor.Valid, 5000));
		}

		public void Dispose()
		{
			Common.Global.data.DaliUnit.daliUnitProperties.SpyOff();
			// The result is ignored, so after 2 s cleanup goes on regardless.
			WaitFor(() => Common.Global.data.DaliUnit.daliUnitProperties.spy.Wert == 0, 2000);
			Common.Global.data.DisconnectFromSyrovioProfessional();
			// as the message timer of frmMain does all along: no change message or event of this test (e.g. a late
			// DeviceConnected, which stops a running device test) is left for the next one
			WaitFor(() => ChangeMessages().Count == 0 && Common.Global.data.eventMsgQueue.Count == 0, 5000);
			// as frmMain stops them on close: no workers of this test are left for the next one
			Common.Global.data.StopWorkerAll();
			controller.Stop();
		}

		/// <summary>
		/// Each round runs the change message center and DoEvents so queued changes and marshalled
		/// calls of panels run on this thread, then sleeps 20 ms. A 3000 ms wait makes at most
		/// about 150 rounds. The condition is checked once more after the deadline. A condition
		/// that is already true returns without pumping.
		/// </summary>
		private static bool WaitFor(Func<bool> condition, int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (!condition() && DateTime.Now < end)
			{
				// as the message timer of frmMain
				ChangeMessageCenter.Action();
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return condition();
		}

		private static MessageQueue ChangeMessages()
		{
			// Reads a private static field, hence GetValue(null). If the field is renamed,
			// GetField returns null and this throws.
			return (MessageQueue)typeof(ChangeMessageCenter).GetField("sendMessageQueue", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		}

		private static T Field<T>(object owner, string name)
		{
			// Searches the owner's runtime type only, so a private field declared in a base class
			// is not found.
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			// Searches all descendants by Name. Single throws when there is no match or more than
			// one, so an ambiguous name fails the test.
			return (T)parent.Controls.Find(name, true).Single();
		}

		private static void Click(Control control)
		{
			// Calls the protected OnClick, which raises Click directly. For a CheckBox this also
			// toggles Checked.
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
		}

		private static Unit Ballast(Configuration cfg, string name, int port, int address)
		{
			// The unit is added only to the unit list, with no room or group.
			Unit u = new Unit();
			u.type = DataType.Ballast;
			u.Name = name;
			u.Port = port;
			u.Address = address;
			cfg.UnitList.Units.Add(u);
			return u;
		}

		/// <summary>
		/// The actual level of a ballast, asked on the bus of the stand-in.
		/// </summary>
		private static byte ActualLevel(Unit u)
		{
			ValidByte level = new ValidByte();
			List<daliCmdEntry> cmds = new List<daliCmdEntry>();
			// The answer is written into level. If none comes, the assert below throws, which
			// inside WaitFor fails the test at once instead of retrying.
			cmds.Add(new daliCmdEntry((byte)u.Address, 0xa0, SendMode.Send2Address, (byte)u.Port, Common.Global.data.DlgValueSet, level));
			Common.Global.data.SendDaliCmdLst(cmds, u.Port, true, Common.Global.data.DaliUnit);
			Assert.True(level.Valid);
			return level.Wert;
		}

		[Fact]
		public void SceneLiveViewSendsTheSceneLevelsToTheLamps()
		{
			// A fresh configuration keeps units of earlier tests out.
			Configuration cfg = Common.Global.data.Cfg = new Configuration();
			Unit lamp = Ballast(cfg, "Lamp A0", 0, 0);
			SceneInRoom scene = new SceneInRoom();
			SceneData value = new SceneData();
			value.level = 50;
			scene.levels.Add(lamp, value);

			using (PanelScene panel = new PanelScene())
			{
				SceneControl control = Field<SceneControl>(panel, "sceneControl1");
				sceneControlData data = new sceneControlData();
				data.AddBallast(lamp.Name, BallastEntry.valueType.level, lamp);
				// Calls the live-view delegate directly with one ballast entry of value type
				// level.
				control.delegateSceneLiveView(data, scene);

				byte expected = (byte)Common.Global.data.Percent2Value(50, lamp);
				Assert.NotEqual(0xfe, expected);
				// Each poll sends a new query on the bus until the lamp reports the converted
				// level.
				Assert.True(WaitFor(() => ActualLevel(lamp) == expected, 3000));
			}
		}

		[Fact]
		public void TestPanelShowsTheAnswerOfEachBallast()
		{
			Configuration cfg = Common.Global.data.Cfg = new Configuration();
			Ballast(cfg, "Lamp A1", 0, 1);
			Ballast(cfg, "Lamp A9", 0, 9);

			using (PanelTest panel = new PanelTest())
			{
				// Showing creates the handle, so calls marshalled to the panel can run while
				// WaitFor pumps messages.
				panel.Show();
				panel.SetDaliUnit(Common.Global.data.DaliUnit);
				Common.Global.DataInfo di = new Common.Global.DataInfo();
				di.TypeInfo = DataType.Ballasts;
				// A TreeSelected event for the ballasts makes the panel fill its grid, one row per
				// ballast in Cfg.
				Common.Global.data.AddEventMsg(di, Common.Global.DataInfo.Events.TreeSelected);
				Button start = Find<Button>(panel, "button_StartStop");
				DataGridView grid = Find<DataGridView>(panel, "dataGridView_Ballasts");
				Assert.True(WaitFor(() => grid.Rows.Count == 2, 3000));

				Click(start);
				// Finds the row whose column 3 holds the name and returns column 2. Single throws
				// if the name is missing or repeated.
				Func<string, string> state = name => grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[3].Value == name).Cells[2].Value as string;
				Assert.True(WaitFor(() => state("Lamp A1") == Resource.GetString("IDS_OK") && state("Lamp A9") == Resource.GetString("IDS_NoAnswer"), 5000));
				// A second click on the start/stop button ends the run before the panel is
				// disposed.
				Click(start);
			}
		}

		[Fact]
		public void SpyPanelListsTheBusTrafficOfTheTickedPorts()
		{
			using (Panel_DaliSpy panel = new Panel_DaliSpy(true, Common.Global.data.Access.Val, Common.Global.data.spyDataFolder))
			{
				panel.Show();
				panel.SetDaliUnit(Common.Global.data.DaliUnit);
				ListView list = Find<ListView>(panel, "listView");
				Click(Find<Button>(panel, "btn_SpyOn"));
				Assert.True(WaitFor(() => Common.Global.data.DaliUnit.daliUnitProperties.spy.Wert == 2, 3000));
				// Clearing after the spy is on means the count below sees only the query that
				// follows.
				list.Items.Clear();

				// a query on port A from a worker thread, as the program's send thread does
				Unit lamp = new Unit();
				lamp.Port = 0;
				lamp.Address = 1;
				// an assertion failing on that thread is handed to the test thread (unhandled there it aborts Mono)
				Exception failure = null;
				Thread query = new Thread(() => { try { ActualLevel(lamp); } catch (Exception e) { failure = e; } });
				query.Start();
				// Counts listed items whose DaliItem tag is on port 0.
				Func<int> portA = () => list.Items.Cast<ListViewItem>().Count(i => ((DaliItem)i.Tag).port == 0);
				Assert.True(WaitFor(() => portA() >= 1, 3000));
				// Join after the wait ensures failure is read only once the thread has finished
				// writing it.
				query.Join();
				Assert.Null(failure);

				CheckBox boxA = Find<CheckBox>(panel, "checkBox_A");
				Click(boxA);
				Assert.False(boxA.Checked);
				// The existing items must vanish, so unticking filters what is already listed, not
				// only new traffic.
				Assert.True(WaitFor(() => portA() == 0, 3000));
			}
		}

		[Fact]
		public void ColourTerminalStoresTheColourTemperatureInTheGear()
		{
			using (Panel_PhilipsColourTerminal panel = new Panel_PhilipsColourTerminal())
			{
				panel.Show();
				panel.SetDaliUnit(Common.Global.data.DaliUnit);
				DaliCommunication.Controls.HighByteControl2 selector = Find<DaliCommunication.Controls.HighByteControl2>(panel, "selector");
				// the colour ballast: port A, address 0
				for (byte i = 1; i < 4; i++)
				{
					selector.SetPort(i, false);
				}
				Find<RadioButton>(selector, "radio_Adresse").Checked = true;
				// the Max T row of the Direct Control tab: "--> Max T" stores the value, "Max T?" reads it back
				Find<TabControl>(panel, "tab").SelectedTab = Find<TabPage>(panel, "tab_DirectControl");
				// A higher colour temperature is a lower mired value (1,000,000 / K), so Max T
				// uses the MinMired controls. 5000 K is 200 mired.
				Common.Controls.ColorTempControl maxT = Find<Common.Controls.ColorTempControl>(panel, "colorTempControl_MinMired");
				maxT.ColorTemperatur = 5000;
				Click(Find<Button>(panel, "btn_StoreMinMired"));

				// the ballast answers the query with the stored value
				maxT.ColorTemperatur = 2500;
				Button query = Find<Button>(panel, "btn_QueryMinMired");
				Assert.True(query.Visible);
				Click(query);
				// each reply (high byte, then low byte) sets the state before its Invoke shows the value
				Assert.True(WaitFor(() => Field<object>(maxT, "state").ToString() == "Value" && Field<TextBox>(maxT, "text").Text == "5000 K", 3000));
				Assert.Equal("5000 K", Field<TextBox>(maxT, "text").Text);
			}
		}

		/// <summary>
		/// The OEL diagnosis button (Master with the dev flag ProfDevelop, which nothing sets) and
		/// the firmware checksum button (always hidden) stay hidden; the diagnosis handler puts the
		/// generated program into the editor of the compile panel.
		/// </summary>
		[Fact]
		public void GeneratedProgramGoesToTheCompilePanel()
		{
			// The N format gives 32 hex digits without hyphens, a name unique per run.
			string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "PanelTests_" + Guid.NewGuid().ToString("N"));
			// The main form's settings, layout, description and log files all go into the
			// temporary folder. CreateDirectory below creates the folder along with Log.
			Common.Global.data.appDataFolder = folder;
			Common.Global.data.logDataFolder = System.IO.Path.Combine(folder, "Log");
			Common.Global.data.fileNameSettings = System.IO.Path.Combine(folder, "settings.xml");
			Common.Global.data.fileNameLayout = System.IO.Path.Combine(folder, "config.layout.xml");
			Common.Global.data.fileNameDescription = System.IO.Path.Combine(folder, "description.xml");
			System.IO.Directory.CreateDirectory(Common.Global.data.logDataFolder);
			try
			{
				using (frmMain main = new frmMain())
				{
					main.Show();
					Application.DoEvents();
					ToolStrip bar = Find<ToolStrip>(main, "toolsMainTop");
					Assert.False(bar.Items["button_OelDiagSetData"].Visible);
					Assert.False(bar.Items["toolStripButton_TestFirmwareChecksum"].Visible);

					Configuration cfg = Common.Global.data.Cfg;
					// Builds a room with a group holding one ballast, plus a push button at
					// address 10 placed in the room. Its ActionMapping comes back through the ref
					// argument and is linked to the group.
					Room room = cfg.RoomAdd("Office", null, "");
					Group grp = new Group();
					grp.room = room;
					cfg.GroupAdd2Room(grp, true);
					cfg.UnitAdd2Group(grp, Ballast(cfg, "Lamp A0", 0, 0));
					Unit button = new Unit();
					button.type = DataType.PushButton;
					button.Port = 0;
					button.Address = 10;
					cfg.UnitList.Units.Add(button);
					ActionMapping fn = null;
					cfg.UnitAdd2Room(ref fn, button, room, 0f, 0f, 0.05f, 0.05f);
					fn.AddGroup(grp, true);
					// The hidden button's private handler is invoked by reflection with a null
					// sender.
					typeof(frmMain).GetMethod("button_OelDiagSetData_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { null, EventArgs.Empty });
					Oel.OelEditControl editor = Find<Oel.OelEditControl>(main, "oelEditControl1");
					// Line endings are normalised and trailing space trimmed because the editor's
					// lines are compared joined with "\n".
					string expected = Common.Global.data.CfgGenerator.oelPrg.Replace(Environment.NewLine, "\n").TrimEnd();
					// This checks that the generated program covers the button's short press.
					Assert.Contains("eventlist ev_" + fn.id + "_ShortPress", expected);
					Assert.True(WaitFor(() => editor.OelSourceText != null && string.Join("\n", editor.OelSourceText).TrimEnd() == expected, 3000));
					Common.Global.data.Changed = false;
				}
			}
			finally
			{
				System.IO.Directory.Delete(folder, true);
			}
		}

		/// <summary>
		/// Every form and panel the main window creates gets its resources.
		/// </summary>
		[Fact]
		public void FormsAndPanelsOfTheMainWindowFindTheirResources()
		{
			List<string> missing = new List<string>();
			// FirstChanceException also sees exceptions that the constructors catch themselves, so
			// a swallowed missing resource is still recorded.
			EventHandler<System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs> handler = (s, e) =>
			{
				if (e.Exception is MissingManifestResourceException)
				{
					missing.Add(e.Exception.Message);
				}
			};
			// Factories defer creation until the handler is attached.
			Func<Control>[] creators =
			{
				() => new PanelGraph(), () => new PanelPicture(), () => new Panel_ReportHtml(null), () => new PanelDaliStatusResource(),
				() => new PanelScene(), () => new Panel_DaliSpy(true, Common.Global.data.Access.Val, Common.Global.data.spyDataFolder),
				() => new PanelTree(), () => new PanelProperty2(Common.Global.data.Cfg), () => new PanelTest(), () => new Panel_PhilipsColourTerminal(),
				() => new PanelGroup(), () => new PanelOutputWindow(), () => new PanelCompile(Common.Global.data.Cfg.OelData),
				() => new Panel_OelData_Professional(Common.Global.data.Cfg.OelData), () => new Panel_XML(), () => new PanelLongTermTest(),
				() => new AboutForm(), () => new Common.Controls.AboutPage_AboutDaliUnit(), () => new Common.Controls.AboutPage_FirmwareUpdate(),
				() => new Common.Controls.AboutPage_FirmwareCreate(), () => new Common.Controls.AboutPage_Diagnose(), () => new Common.Controls.AboutPage_EULA(),
				() => new Common.Controls.AboutPage_LicenseOss(), () => new Common.Controls.AboutPage_Release(), () => new Common.Controls.AboutPage_ProfessionalPassword(),
				() => new Common.Controls.AboutPage_ServiceMode(), () => new frmProgress(), () => new frmDateTime(), () => new PasswordForm(),
				() => new frmFindUnits(false), () => new frmConnectLan(), () => new frmLoadConfiguration(), () => new CheckDeviceForm()
			};

			AppDomain.CurrentDomain.FirstChanceException += handler;
			try
			{
				foreach (Func<Control> create in creators)
				{
					using (Control c = create())
					{
						// Forms are shown and pumped so their Load handlers, which may read
						// resources, run before disposal.
						if (c is Form)
						{
							((Form)c).Show();
							Application.DoEvents();
						}
					}
				}
			}
			finally
			{
				// Detached in finally so the handler never outlives the test.
				AppDomain.CurrentDomain.FirstChanceException -= handler;
			}
			// All missing resources are reported together.
			Assert.Empty(missing);
		}
	}
}
