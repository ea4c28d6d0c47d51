/*
 * Runs whole operations of the program against a Controller on loopback, with all worker threads
 * running: uploading a project and loading it back, lamp-failure checks, the clock dialog, the
 * controller password, the installation check, finding units to build or merge a project, and the
 * regulation dialog. Each instance starts a Controller, starts the workers, connects, waits until
 * the version and four ports' supplies are read, and notes where the protocol log stands. Dispose
 * writes the newer log entries to the test output, disconnects, lets the event queue drain, and
 * stops the workers and the Controller. Jobs start by enqueuing into a shared queue and pulsing
 * its lock; several tests then detect the end through Logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common;
using ControllerStandIn;
using Professional;
using Xunit;
using Xunit.Abstractions;

namespace DaliProfessional.Tests
{
	public class OperationsTests : IDisposable
	{
		private Controller controller;
		private ITestOutputHelper output;
		/// <summary>
		/// Static so the static helpers can read it; each constructor sets it after connecting, so
		/// entries from connecting are left out of Logged's search.
		/// </summary>
		private static int logStart;

		public OperationsTests(ITestOutputHelper output)
		{
			this.output = output;
			controller = new Controller(3, 2);
			int tcpPort = controller.Start(0);
			// Workers are started before the connection; Dispose stops them only after
			// disconnecting.
			Common.Global.data.StartWorkerAll();
			Connect(tcpPort);
			logStart = ProtocolCenter.protocolContainer.Count;
		}

		/// <summary>
		/// Connects and waits for the reads the program starts on going online: version, then
		/// power and supply of each port, one reply after the other.
		/// </summary>
		private static void Connect(int tcpPort)
		{
			Assert.True(Common.Global.data.Connect2SyrovioProfessional(null, true, System.Net.IPAddress.Loopback, tcpPort));
			Assert.True(WaitFor(() => Common.Global.data.DaliUnit.daliUnitProperties.versionMajor.Valid, 5000));
			// Ports 0 to 3 are A to D; each wait holds until both voltage and supply are on, so
			// every test starts with all four ports ready.
			for (int i = 0; i < 4; i++)
			{
				// A fresh local on each pass, so each lambda captures its own port rather than the
				// loop variable.
				DaliCommunication.DaliPort port = (DaliCommunication.DaliPort)Common.Global.data.DaliUnit.daliPortContainer[i];
				Assert.True(WaitFor(() => port.daliVoltage.Wert && port.daliSupply.Wert == DaliCommunication.TypeDaliEventType.SupplyOn, 5000));
			}
		}

		public void Dispose()
		{
			// Every entry since logStart goes to the xUnit output, so a failing test shows what
			// the program logged.
			for (int i = logStart; i < ProtocolCenter.protocolContainer.Count; i++)
			{
				ProtocolItem pi = (ProtocolItem)ProtocolCenter.protocolContainer.GetElement(i);
				output.WriteLine(pi.protocolType + ": " + pi.text + " / " + pi.textAdditional);
			}
			Common.Global.data.DisconnectFromSyrovioProfessional();
			// no events of these jobs are left for the next test
			WaitFor(() => Common.Global.data.eventMsgQueue.Count == 0, 5000);
			Common.Global.data.StopWorkerAll();
			controller.Stop();
		}

		/// <summary>
		/// Unlike the UI version in ConnectTests this pumps no messages; it polls every 50 ms and
		/// returns the final reading.
		/// </summary>
		private static bool WaitFor(Func<bool> condition, int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (!condition() && DateTime.Now < end)
			{
				Thread.Sleep(50);
			}
			return condition();
		}

		private static bool Logged(string id)
		{
			// Looks up the resource text for id and returns true on the first entry since logStart
			// whose text contains it; false if there are none.
			string text = Resource.GetString(id);
			for (int i = logStart; i < ProtocolCenter.protocolContainer.Count; i++)
			{
				if (((ProtocolItem)ProtocolCenter.protocolContainer.GetElement(i)).text.Contains(text))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A room whose push button switches a group of two ballasts on port A.
		/// </summary>
		private static ActionMapping NewProject()
		{
			// Clear empties the configuration first, so every call builds the same project from
			// scratch.
			Common.Global.data.Clear(false, Configuration.ConfigType.Professional_v1);
			Room room = Common.Global.data.RoomAdd("Office", null, false);
			Unit[] units = new Unit[3];
			for (int i = 0; i < units.Length; i++)
			{
				units[i] = new Unit();
				units[i].type = i < 2 ? DataType.Ballast : DataType.PushButton;
				units[i].Name = (i < 2 ? "Lamp " : "Button ") + i;
				units[i].Port = 0;
				// Lamp 0 gets address 0, Lamp 1 address 1, and Button 2 address 0, the same number
				// Lamp 0 has.
				units[i].Address = i < 2 ? i : 0;
				Common.Global.data.UnitAdd(units[i], false);
			}
			Group grp = Common.Global.data.GroupAdd2Room("Lights", room, Modes.None, units[0], false);
			Common.Global.data.BallastAdd2Group(units[1], grp, false);
			ActionMapping fn = null;
			// fn is filled by ref with the button's new ActionMapping, which then gets the Lights
			// group.
			Common.Global.data.CouplerAdd2Room(ref fn, units[2], room, false);
			fn.AddGroup(grp, true);
			// The upload stores this name, and the load tests compare it afterwards; Changed false
			// marks the project as saved.
			Common.Global.data.CurrentfileNameConfig = "/tmp/Office.osrdpc";
			Common.Global.data.Changed = false;
			return fn;
		}

		/// <summary>
		/// Waits for the controller-state event that ends storing the project on the controller.
		/// </summary>
		private static bool WaitForStore(int milliseconds)
		{
			// Two stages: the handler first has to see a Progress event whose Data3 is the
			// save-to-controller text; only after that does a ControllerState event set the
			// signal, so an earlier ControllerState is ignored. The handler is removed whether the
			// wait succeeded or timed out.
			bool storing = false;
			ManualResetEvent stored = new ManualResetEvent(false);
			EventHandler handler = (sender, e) =>
			{
				Common.Global.DataInfo di = (Common.Global.DataInfo)sender;
				if (di.EventType == Common.Global.DataInfo.Events.Progress && (di.Data3 as string) == Resource.GetString("IDS_SaveToController"))
				{
					storing = true;
				}
				if (storing && di.EventType == Common.Global.DataInfo.Events.ControllerState)
				{
					stored.Set();
				}
			};
			Common.Global.data.EventMsg += handler;
			bool ok = stored.WaitOne(milliseconds);
			Common.Global.data.EventMsg -= handler;
			return ok;
		}

		private static void Upload()
		{
			// Check has to pass first; then an empty string goes to the send-configuration queue
			// and the pulse wakes its worker. Upload returns at once, and callers wait for the
			// result.
			Assert.True(Common.Global.data.Check(true, true));
			lock (Common.Global.data.sendConfQueueLocker)
			{
				Common.Global.data.sendConfQueue.Enqueue(string.Empty);
				Monitor.PulseAll(Common.Global.data.sendConfQueueLocker);
			}
		}

		[Fact]
		public void UploadStoresTheProjectOnTheController()
		{
			NewProject();
			Upload();
			Assert.True(WaitForStore(60000));
			Assert.True(Logged("IDS_UploadFinishedSuccessful"));
			// pdi holds the project info read back from the controller.
			Common.Global.data.LoadConfigurationInfoFromController();
			Assert.True(Common.Global.data.pdi.isValid());
			Assert.Equal("/tmp/Office.osrdpc", Common.Global.data.pdi.FullFileName);
		}

		[Fact]
		public void ProjectLoadedFromTheControllerIsTheUploadedOne()
		{
			NewProject();
			Upload();
			Assert.True(WaitForStore(60000));
			// With the local project cleared, the room and units checked at the end can only come
			// from the controller.
			Common.Global.data.Clear(false, Configuration.ConfigType.Professional_v1);

			Common.Global.data.LoadConfigurationInfoFromController();
			Assert.True(Common.Global.data.pdi.isValid());
			using (Professional.Forms.frmLoadConfiguration frm = new Professional.Forms.frmLoadConfiguration())
			{
				frm.Show();
				System.Windows.Forms.ListView info = (System.Windows.Forms.ListView)frm.Controls.Find("listView_Info", true)[0];
				// The form lists the stored project info, with the file name in the second column
				// of the first row.
				Assert.Equal("/tmp/Office.osrdpc", info.Items[0].SubItems[1].Text);
			}
			lock (Common.Global.data.flashDataQueueLocker)
			{
				Common.Global.data.flashDataQueue.Enqueue(2);
				Monitor.PulseAll(Common.Global.data.flashDataQueueLocker);
			}

			Assert.True(WaitFor(() => Logged("IDS_LoadFromControllerDone"), 30000));
			Assert.Equal("/tmp/Office.osrdpc", Common.Global.data.CurrentfileNameConfig);
			Assert.Equal("Office", Common.Global.data.Cfg.RoomList[0].Name);
			// Three units: the two lamps and the button.
			Assert.Equal(3, Common.Global.data.Cfg.UnitList.Units.Count);
		}

		[Fact]
		public void LampFailureOfAProjectBallastIsReportedThenResolved()
		{
			NewProject();
			// "fail A1" makes the ballast at port A, address 1, which is Lamp 1, report a lamp
			// failure.
			Assert.True(controller.Command("fail A1"));
			CheckLampFailure();
			Assert.True(WaitFor(() => Logged("IDS_E_LampFailure"), 60000));
			// Only the Failure bit of state is compared, so other bits do not matter; Lamp 0 must
			// stay clear.
			Assert.Equal(Unit.unitState.Failure, Common.Global.data.Cfg.UnitGet("Lamp 1").state & Unit.unitState.Failure);
			Assert.Equal((Unit.unitState)0, Common.Global.data.Cfg.UnitGet("Lamp 0").state & Unit.unitState.Failure);

			Assert.True(controller.Command("ok A1"));
			CheckLampFailure();
			Assert.True(WaitFor(() => Logged("IDS_LampFailureResolved"), 60000));
			Assert.Equal((Unit.unitState)0, Common.Global.data.Cfg.UnitGet("Lamp 1").state & Unit.unitState.Failure);
		}

		// as the toolbar button "Check lamp failure"
		private static void CheckLampFailure()
		{
			// An empty string in this queue plus a pulse wakes the configuration-check worker.
			lock (Common.Global.data.checkConfigurationQueueLocker)
			{
				Common.Global.data.checkConfigurationQueue.Enqueue(string.Empty);
				Monitor.PulseAll(Common.Global.data.checkConfigurationQueueLocker);
			}
		}

		[Fact]
		public void ClockSetInTheDialogIsTheControllerClock()
		{
			using (Common.Forms.frmDateTime frm = new Common.Forms.frmDateTime())
			{
				frm.SetData(Common.Global.data.DaliUnit);
				frm.Show();
				((System.Windows.Forms.RadioButton)frm.Controls.Find("radioButton_ManualAdjust", true)[0]).Checked = true;
				((System.Windows.Forms.DateTimePicker)frm.Controls.Find("dateTimePicker_Date", true)[0]).Value = new DateTime(2030, 5, 6);
				((System.Windows.Forms.DateTimePicker)frm.Controls.Find("dateTimePicker_Time", true)[0]).Value = new DateTime(2030, 5, 6, 7, 8, 0);
				((System.Windows.Forms.Button)frm.Controls.Find("button_TimeSet", true)[0]).PerformClick();
				// the display follows on the next tick of the dialog's 1 s timer
				DateTime end = DateTime.Now.AddMilliseconds(1500);
				while (DateTime.Now < end)
				{
					System.Windows.Forms.Application.DoEvents();
					Thread.Sleep(50);
				}

				DateTime shown = ((System.Windows.Forms.DateTimePicker)frm.Controls.Find("dateTimePicker_DateTimeController", true)[0]).Value;
				// The range allows 5 s for the controller's clock to run on between setting and
				// reading.
				Assert.InRange(shown, new DateTime(2030, 5, 6, 7, 8, 0), new DateTime(2030, 5, 6, 7, 8, 5));
			}
			// Read through ClockData after the dialog is gone, as a check apart from the dialog's
			// display.
			DateTime controllerTime = new Common.Clock.ClockData().GetRtc(Common.Global.data.DaliUnit, true);
			Assert.InRange(controllerTime, new DateTime(2030, 5, 6, 7, 8, 0), new DateTime(2030, 5, 6, 7, 8, 5));
		}

		private static DaliCommunication.TypeCodeState SetCode(string oldCode, string newCode)
		{
			// result starts at Unknow, so a callback that never comes fails on the wait assert,
			// not on the value.
			DaliCommunication.TypeCodeState result = DaliCommunication.TypeCodeState.Unknow;
			ManualResetEvent done = new ManualResetEvent(false);
			Assert.True(Common.Global.data.Cfg.OelData.ConfigurationBinary.SetCode(Common.Global.data.DaliUnit.adapter, oldCode, newCode, (ok, state, error) => { result = state; done.Set(); }));
			Assert.True(done.WaitOne(5000));
			return result;
		}

		[Fact]
		public void PasswordSetOnTheControllerGuardsTheUpload()
		{
			using (Common.Forms.PasswordForm frm = new Common.Forms.PasswordForm())
			{
				frm.PwdMode = Common.Forms.PasswordForm.pwMode.New;
				frm.Show();
				((Common.Controls.PasswordControl)frm.Controls.Find("passwordControl_New", true)[0]).Password.Text = "1234";
				((Common.Controls.PasswordControl)frm.Controls.Find("passwordControl_Repeat", true)[0]).Password.Text = "1234";
				((System.Windows.Forms.Button)frm.Controls.Find("button_Ok", true)[0]).PerformClick();
				Assert.Equal(System.Windows.Forms.DialogResult.OK, frm.DialogResult);
				Assert.Equal(DaliCommunication.TypeCodeState.CodeChanged, SetCode("", frm.PasswordNew));
			}
			// The controller now holds "1234", so an old code of "4321" is refused as WrongCode.
			Assert.Equal(DaliCommunication.TypeCodeState.WrongCode, SetCode("4321", "5678"));

			// the next connection finds the controller protected; a wrong password stops the upload
			int tcpPort = ((DaliCommunication.Adapter.Adapter_LAN)Common.Global.data.DaliUnit.adapter).Port;
			Common.Global.data.DisconnectFromSyrovioProfessional();
			Connect(tcpPort);
			Assert.True(WaitFor(() => Common.Global.data.unitIsPasswordProtected, 5000));
			NewProject();
			Common.Global.data.unitPassword = "4321";
			Upload();
			Assert.True(WaitFor(() => Logged("IDS_PasswordControllerInvalid"), 30000));
			// A refused password is also cleared from unitPassword.
			Assert.Equal(string.Empty, Common.Global.data.unitPassword);

			// with the right password the installation check may stop the controller's program
			Common.Global.data.unitPassword = "1234";
			// With the right password StopEventListPlayer must succeed; the player is started
			// again afterwards.
			Assert.True(Common.Global.data.StopEventListPlayer());
			Common.Global.data.StartEventListPlayer();
		}

		/// <summary>
		/// Like WaitFor, but each 20 ms round also runs ChangeMessageCenter.Action and pumps
		/// Windows messages, so forms opened on this thread get the program's change messages and
		/// their timers tick.
		/// </summary>
		private static bool Pump(Func<bool> condition, int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (!condition() && DateTime.Now < end)
			{
				// as frmMain's message timer
				ChangeMessageCenter.Action();
				System.Windows.Forms.Application.DoEvents();
				Thread.Sleep(20);
			}
			return condition();
		}

		[Fact]
		public void CheckListsTheBallastMissingOnTheBus()
		{
			NewProject();
			Unit missing = new Unit();
			missing.type = DataType.Ballast;
			missing.Name = "Lamp 9";
			missing.Port = 0;
			missing.Address = 9;
			// Lamp 9 at port 0, address 9, exists only in the project, so the installation check
			// cannot find it.
			Common.Global.data.UnitAdd(missing, false);

			Assert.True(Common.Global.data.Check(true, true));
			// The controller's event player is stopped around the check and started again after
			// the form closes.
			Assert.True(Common.Global.data.StopEventListPlayer());
			using (Professional.Forms.CheckDeviceForm check = new Professional.Forms.CheckDeviceForm())
			{
				check.SetData(Common.Global.data.DaliUnit, Common.Global.data.Cfg, false);
				check.Show();
				// Pumps until the search result leaves None, for up to 60 s.
				Assert.True(Pump(() => check.sr != Professional.Forms.CheckDeviceForm.SearchResult.None, 60000));
				Assert.Equal(Professional.Forms.CheckDeviceForm.SearchResult.Error, check.sr);
				Assert.Equal(Resource.GetString("IDS_E_NotAllDevicesFound"), check.error);
			}
			Common.Global.data.StartEventListPlayer();
			List<string> missed = new List<string>();
			for (int i = logStart; i < ProtocolCenter.protocolContainer.Count; i++)
			{
				ProtocolItem pi = (ProtocolItem)ProtocolCenter.protocolContainer.GetElement(i);
				if (pi.text.Contains("Missing"))
				{
					missed.Add(pi.textAdditional);
				}
			}
			// Exactly one log entry mentions Missing, and its extra text names Lamp 9, with port 0
			// shown as A.
			Assert.Contains("Name(Lamp 9) Port(A) Address(9)", Assert.Single(missed));
		}

		/// <summary>
		/// The search dialog as MergeCreateProject opens it: Start, wait for the result, OK.
		/// </summary>
		private static System.Windows.Forms.ListView FindUnits(bool merge)
		{
			// merge selects the merging mode; the OK button enables once the search ends, so Pump
			// waits on it for up to 2 minutes, and pressing OK applies the found units to Cfg
			// before the form is disposed.
			using (Professional.Forms.frmFindUnits frm = new Professional.Forms.frmFindUnits(merge))
			{
				frm.AccessLevel = Common.Global.data.Access.Val;
				frm.DaliUnit = Common.Global.data.DaliUnit;
				frm.Cfg = Common.Global.data.Cfg;
				frm.Show();
				System.Windows.Forms.Button search = (System.Windows.Forms.Button)frm.Controls.Find("button_Search", true)[0];
				System.Windows.Forms.Button ok = (System.Windows.Forms.Button)frm.Controls.Find("button_Ok", true)[0];
				search.PerformClick();
				Assert.True(Pump(() => ok.Enabled, 120000));
				System.Windows.Forms.ListView units = (System.Windows.Forms.ListView)frm.Controls.Find("listView_Units", true)[0];
				ok.PerformClick();
				Assert.Equal(System.Windows.Forms.DialogResult.OK, frm.DialogResult);
				return units;
			}
		}

		[Fact]
		public void ProjectCreatedFromTheInstallationHoldsTheFoundUnits()
		{
			Assert.True(Common.Global.data.Check(true, true));
			// Starts from an empty configuration, so every unit below comes from the bus.
			Common.Global.data.Clear(true, Configuration.ConfigType.Professional_v1);
			FindUnits(false);

			// the couplers come typed from the bus (push-button coupler at 0, sensor coupler at 1), each unit by its own name
			List<Unit> units = Common.Global.data.Cfg.UnitList.Units;
			// Port 3 holds the couplers: address 0 as a push button on channel 4, and address 1 as
			// a presence sensor on channel 1 and a brightness sensor on channel 2.
			Assert.Contains(units, u => u.type == DataType.PushButton && u.Port == 3 && u.Address == 0 && u.channel == 4);
			Assert.Contains(units, u => u.type == DataType.PirSensor && u.Port == 3 && u.Address == 1 && u.channel == 1);
			Assert.Contains(units, u => u.type == DataType.BrightnessSensor && u.Port == 3 && u.Address == 1 && u.channel == 2);
			// Names are unique when the set of names is as large as the list.
			Assert.Equal(units.Count, new HashSet<string>(units.ConvertAll(u => u.Name)).Count);
			Assert.Equal(12, units.FindAll(u => u.IsBallast()).Count);
			Assert.NotNull(units.Find(u => u.IsBallast() && u.Port == 3 && u.Address == 2));
		}

		[Fact]
		public void MergeKeepsTheProjectUnitsFoundOnTheBusAndAddsTheOthers()
		{
			NewProject();
			// Lamp 1 is kept as an object: after merging it must be the very same Unit at port 0,
			// address 1, now carrying a random address, with 12 ballasts in all and the room kept.
			Unit lamp = Common.Global.data.Cfg.UnitGet("Lamp 1");
			Assert.True(Common.Global.data.Check(true, true));
			FindUnits(true);

			List<Unit> units = Common.Global.data.Cfg.UnitList.Units;
			Assert.Same(lamp, units.Find(u => u.IsBallast() && u.Port == 0 && u.Address == 1));
			Assert.NotEqual(string.Empty, lamp.randomAddress);
			Assert.Equal(12, units.FindAll(u => u.IsBallast()).Count);
			Assert.Equal("Office", Common.Global.data.Cfg.RoomList[0].Name);
		}

		[Fact]
		public void RegulationDialogReadsTheReferenceBallastAndTheLightSensor()
		{
			ActionMapping fn = NewProject();
			Unit sensor = new Unit();
			sensor.type = DataType.BrightnessSensor;
			sensor.Name = "Sensor";
			sensor.Port = 0;
			sensor.Address = 1;
			sensor.channel = 2;
			Common.Global.data.UnitAdd(sensor, false);
			fn.RegulationSettings.ReferenceBallast = Common.Global.data.Cfg.UnitGet("Lamp 0");
			fn.RegulationSettings.LightSensorList.Add(sensor);
			// the lights' group also holds a ballast on each other port, so the dialog's restore goes to every port
			for (int p = 1; p < 4; p++)
			{
				Unit lamp = new Unit();
				lamp.type = DataType.Ballast;
				lamp.Name = "Lamp " + p + "/1";
				lamp.Port = p;
				lamp.Address = 1;
				Common.Global.data.UnitAdd(lamp, false);
				Common.Global.data.BallastAdd2Group(lamp, fn.Groups[0].grp, false);
			}

			// action type Regulation for the switching-on items
			foreach (UnitInRoomAction a in fn.Actions)
			{
				// Every switching-on item of each action becomes a Regulation item; actions
				// without a usedAction are skipped by the ?. operator.
				a.usedAction?.items.FindAll(i => i.isOn()).ForEach(i => i.ItemActionType = action.ActionId.Regulation);
			}

			// the function selected in the tree, shown in the Properties panel, its Regulation section opened: the light bulb shows
			using (DaliProfessional_Common.Panels.PanelProperty2 panel = new DaliProfessional_Common.Panels.PanelProperty2(Common.Global.data.Cfg))
			{
				panel.Show();
				panel.SetDaliUnit(Common.Global.data.DaliUnit);
				Common.Global.DataInfo di = new Common.Global.DataInfo();
				di.TypeInfo = DataType.ActionMapping;
				di.ActionMapping = fn;
				Common.Global.data.AddEventMsg(di, Common.Global.DataInfo.Events.TreeSelected);
				// Searches the panel's control tree anew on each call instead of keeping a
				// reference, finding the section by its Tag's Type.
				Func<BSE.Windows.Forms.XPanderPanel> regulation = () => Controls<BSE.Windows.Forms.XPanderPanel>(panel).FirstOrDefault(x => (x.Tag as Common.Controls.PropertyExpanderDataEntry)?.Type == "Function_Regulation");
				Assert.True(Pump(() => regulation() != null, 5000));
				foreach (string what in new string[] { "MouseDown", "Click" })
				{
					// OnMouseDown and OnClick are protected, so reflection calls them on the
					// section to open it as a left click at (5, 5) would.
					typeof(System.Windows.Forms.Control).GetMethod("On" + what, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
						.Invoke(regulation(), new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 5, 5, 0) });
				}
				System.Windows.Forms.Button bulb = null;
				// bulb is assigned inside the condition, so the button that is found is kept for
				// the Visible check.
				Assert.True(Pump(() => (bulb = Controls<System.Windows.Forms.Button>(regulation()).FirstOrDefault(b => b.Name == "LightBulb16")) != null, 5000));
				Assert.True(bulb.Visible);
			}

			// the dialog the light bulb opens, as the Properties panel sets it up (PanelProperty2.ReadCouplerSetPointFct)
			Assert.True(Common.Global.data.Check(true, true));
			Assert.True(Common.Global.data.StopEventListPlayer());
			DaliCommunication.DaliUnit_BaseExtended unit = Common.Global.data.DaliUnit;
			using (DaliApplication.Forms.AppRegulationForm arf = new DaliApplication.Forms.AppRegulationForm())
			{
				arf.DaliUnit = unit;
				arf.ReferenceBallast = unit.controlGearContainer.GetMakeControlGear((byte)fn.RegulationSettings.ReferenceBallast.Port, (byte)fn.RegulationSettings.ReferenceBallast.Address);
				// A separate container with every ballast of the Lights group, five here: Lamp 0,
				// Lamp 1 and one on each of ports 1 to 3.
				DaliControlGear.ControlGearContainer gear = new DaliControlGear.ControlGearContainer(unit.daliPortContainer);
				foreach (Unit u in fn.Groups[0].grp.Ballasts)
				{
					gear.Add(unit.controlGearContainer.GetMakeControlGear((byte)u.Port, (byte)u.Address));
				}
				arf.CollectGearContainerRegulation = gear;
				DaliInputDevice.InputDeviceContainer sensors = new DaliInputDevice.InputDeviceContainer(null, null);
				sensors.Add(((DaliInputDevice.InputDeviceContainer)unit.GetElementByXmlName("InputDeviceContainer")).GetMakeInputDeviceChannel((byte)sensor.Port, (byte)sensor.Address, (byte)sensor.channel));
				arf.LocalInputDeviceContainer = sensors;
				// The factor is kept in sixteenths, so a stored 16 becomes 1.0.
				arf.GeometrieFaktor = fn.RegulationSettings.RegulationGeometryFactor / 16.0;
				arf.Show();

				System.Windows.Forms.Button measure = (System.Windows.Forms.Button)arf.Controls.Find("button_SetPoint", true)[0];
				// Waits up to 20 s until the measure button is usable and a positive average has
				// been measured.
				Assert.True(Pump(() => measure.Enabled && arf.LastAverageValue > 0, 20000));
				// the stand-in's light sensor: daylight 100 plus the arc levels of the 3 lamps of port A, each at
				// the simulator's 254 (the dialog leaves a reference level of 170 or more as it is)
				Assert.Equal(100 + 3 * 254, arf.LastAverageValue);
				Assert.True(arf.ReferenceBallast.level.Valid);

				// Cancel sends back the configuration read at the start. A controller's spy frames let the mirror record the
				// dialog's doubled STORE DTR AS FADE TIME (7); the stand-in's carry no gap to pair them, so it is set here.
				foreach (DaliControlGear.ControlGear g in gear) g.fadeTime.ValidWert = 7;
				System.Windows.Forms.Button cancel = (System.Windows.Forms.Button)arf.Controls.Find("button_Cancel", true)[0];
				// the restore's result comes on the connection's thread while the click waits; a watchdog ends a wait that hangs
				Thread ui = Thread.CurrentThread;
				// The timer fires once after 20 s and interrupts this thread, which makes a
				// blocked wait inside PerformClick throw ThreadInterruptedException; disposing it
				// after the click cancels it.
				using (new Timer(_ => ui.Interrupt(), null, 20000, Timeout.Infinite))
				{
					cancel.PerformClick();
				}
				// the dialog empties its gear list once the restore is done
				Assert.Equal(0, gear.Count);
			}
			// Restarts the event player that was stopped before the dialog.
			Common.Global.data.StartEventListPlayer();
		}

		/// <summary>
		/// Walks the control tree depth first, yielding each match before looking inside it;
		/// because it is lazy, FirstOrDefault stops at the first hit.
		/// </summary>
		private static IEnumerable<T> Controls<T>(System.Windows.Forms.Control parent) where T : System.Windows.Forms.Control
		{
			foreach (System.Windows.Forms.Control c in parent.Controls)
			{
				if (c is T)
				{
					yield return (T)c;
				}
				foreach (T child in Controls<T>(c))
				{
					yield return child;
				}
			}
		}
	}
}
