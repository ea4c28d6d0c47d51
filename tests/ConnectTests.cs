/*
 * Drives the main window and the shared static Common.Global.data against a Controller listening
 * on a loopback port. The tests cover USB and LAN connecting, disconnecting, a lost link,
 * reconnecting on the next start, window title and toolbar state, port supply states, renaming and
 * LAN settings. Because Global.data outlives each test, the constructor starts a new Controller on
 * its own port and Dispose disconnects, stops it and puts the connection fields back. UI tests
 * open frmMain through Start, poll with WaitFor, which pumps Windows messages between polls, and
 * end through Close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Common;
using ControllerStandIn;
using DaliCommunication;
using DaliCommunication.Adapter;
using Professional.Forms;
using Xunit;

namespace DaliProfessional.Tests
{
	/// <summary>
	/// xUnit builds a new instance for every test and calls Dispose after it, so each test gets its
	/// own Controller and port.
	/// </summary>
	public class ConnectTests : IDisposable
	{
		private readonly Controller controller = new Controller(3, 1);
		private readonly int port;

		public ConnectTests()
		{
			// Start is given 0 and returns the port it listens on; ConnectLan and SlowLink connect
			// to that port.
			port = controller.Start(0);
		}

		public void Dispose()
		{
			// Global.data is static, so every field a test may change is reset here: the link is
			// dropped, Changed is cleared, and the last unit type, last address and port (23) are
			// restored for the next test.
			Common.Global.data.DisconnectFromSyrovioProfessional();
			controller.Stop();
			Common.Global.data.Changed = false;
			Common.Global.data.lastUnitType = string.Empty;
			Common.Global.data.IpAddressLast = new IPAddress(0L);
			Common.Global.data.ipPort = 23;
		}

		/// <summary>
		/// Polls every 10 ms until the condition holds or time runs out, calling DoEvents between
		/// polls so worker threads that Invoke onto this UI thread can finish. It returns the final
		/// reading, so a condition that turns true at the deadline still passes; 5000 ms gives
		/// about 500 polls.
		/// </summary>
		private static bool WaitFor(Func<bool> condition, int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (!condition() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return condition();
		}

		private static frmMain Start()
		{
			// Initialise runs before the form is built; one DoEvents after Show lets the form's
			// load-time work run before the test inspects it.
			Common.InitOnLoad.Initialise();
			frmMain main = new frmMain();
			main.Show();
			Application.DoEvents();
			return main;
		}

		// as the user closes it, which stops the program's worker threads; first the UI thread runs the
		// queued data events, as its message loop does, so no worker is left in an Invoke on the closed form
		private static void Close(frmMain main)
		{
			Common.Global.data.Changed = false;
			int quiet = 0;
			// The queue must read empty on five polls in a row, about 50 ms, because one empty
			// reading can fall between two events; any non-empty reading resets the count to 0.
			// After 15 s the form is closed anyway, since the result is not checked.
			WaitFor(() => (quiet = (Common.Global.data.eventMsgQueue.Count == 0) ? quiet + 1 : 0) >= 5, 15000);
			main.Close();
		}

		private static bool Enabled(frmMain main, string name)
		{
			// Finds toolsMainTop anywhere in the control tree (Single throws if it is absent or
			// found twice) and reads its item's Enabled state by name.
			return ((ToolStrip)main.Controls.Find("toolsMainTop", true).Single()).Items[name].Enabled;
		}

		// btn_ConnectLan_Click after the address dialog
		private bool ConnectLan()
		{
			// The LAN flag true with the loopback address targets this test's Controller; the
			// version assert after it means callers get a unit whose versionMajor is already
			// valid.
			bool ok = Common.Global.data.Connect2SyrovioProfessional(null, true, IPAddress.Loopback, port);
			Assert.True(WaitFor(() => Common.Global.data.DaliUnit.daliUnitProperties.versionMajor.Valid, 5000));
			return ok;
		}

		[Fact]
		public void UsbConnectFindsNoControllerAndStaysOffline()
		{
			// With no Professional device found the USB connect (LAN flag false, no address)
			// fails, yet a DaliUnit still exists and reports offline.
			Assert.Empty(Adapter_Base.ScanDevices(AdapterDevice.Professional));
			Assert.False(Common.Global.data.Connect2SyrovioProfessional(null, false, null));
			Assert.NotNull(Common.Global.data.DaliUnit);
			Assert.False(Common.Global.data.DaliUnit.IsOnline());
		}

		[Fact]
		public void LanConnectShowsTheAddressAndEnablesTheControllerButtons()
		{
			frmMain main = Start();
			try
			{
				Assert.True(ConnectLan());
				Assert.True(WaitFor(() => Enabled(main, "toolStripButton_Disconnect"), 5000));
				Assert.False(Enabled(main, "btn_Connect"));
				Assert.True(Enabled(main, "btn_Upload2Controller"));
				// The title update has its own wait, since it may arrive after the buttons change.
				Assert.True(WaitFor(() => main.Text.Contains("127.0.0.1"), 5000));
			}
			finally
			{
				Close(main);
			}
		}

		[Fact]
		public void LostConnectionTakesTheAddressOutOfTheTitle()
		{
			frmMain main = Start();
			try
			{
				Assert.True(ConnectLan());
				Assert.True(WaitFor(() => main.Text.Contains("127.0.0.1"), 5000));

				// found by the next ping (every 10 s) that gets no answer within 5 s
				controller.Stop();
				// 30 s covers up to 10 s until the next ping plus its 5 s answer timeout, with
				// room to spare.
				Assert.True(WaitFor(() => Enabled(main, "btn_Connect"), 30000));
				Assert.True(WaitFor(() => !main.Text.Contains("127.0.0.1"), 30000));
			}
			finally
			{
				Close(main);
			}
		}

		[Fact]
		public void NextStartConnectsToTheLastLanController()
		{
			frmMain first = Start();
			Assert.True(ConnectLan());
			// These two fields are set as after a user's LAN connect, before the first window
			// closes.
			Common.Global.data.IpAddressLast = IPAddress.Loopback;
			Common.Global.data.ipPort = port;
			Close(first);
			// These are cleared after Close, so the second Start cannot take the controller from
			// values still in memory.
			Common.Global.data.DisconnectFromSyrovioProfessional();
			Common.Global.data.lastUnitType = string.Empty;
			Common.Global.data.IpAddressLast = new IPAddress(0L);
			Common.Global.data.formUtil = new FormUtil();

			frmMain second = Start();
			try
			{
				Assert.True(WaitFor(() => Common.Global.data.DaliUnit.IsOnline(), 5000));
				// The cast to Adapter_LAN also fails the test if the second start connected any
				// other way.
				Assert.Equal("127.0.0.1", ((Adapter_LAN)Common.Global.data.DaliUnit.adapter).IpAddress);
			}
			finally
			{
				Close(second);
			}
		}

		[Fact]
		public void DisconnectReturnsTheButtonsToOffline()
		{
			frmMain main = Start();
			try
			{
				Assert.True(ConnectLan());
				Assert.True(WaitFor(() => Enabled(main, "toolStripButton_Disconnect"), 5000));

				Common.Global.data.DisconnectFromSyrovioProfessional();
				Assert.True(WaitFor(() => Enabled(main, "btn_Connect"), 5000));
				Assert.False(Enabled(main, "toolStripButton_Disconnect"));
				Assert.False(Enabled(main, "btn_Upload2Controller"));
				// Besides the buttons, the adapter's own online flag must be down.
				Assert.False(Common.Global.data.DaliUnit.adapter.isOnline.Wert);
			}
			finally
			{
				Close(main);
			}
		}

		[Fact]
		public void LoadFromTheControllerShowsTheStoredNameInTheTitle()
		{
			frmMain main = Start();
			try
			{
				Assert.True(ConnectLan());
				Assert.True(WaitFor(() => Enabled(main, "toolStripButton_Disconnect"), 5000));
				// a project stored on the controller, as an upload ends
				Common.Global.data.CurrentfileNameConfig = "/tmp/Office.osrdpc";
				Common.Global.data.StoreConfigurationOnController();
				// Clearing the local name means the title can only get it back from the
				// controller.
				Common.Global.data.CurrentfileNameConfig = string.Empty;
				// no title refresh left from connecting
				Assert.True(WaitFor(() => Common.Global.data.eventMsgQueue.Count == 0, 15000));

				// as toolStripButton_LoadConfigFromController_Click after frmLoadConfiguration's OK
				Common.Global.data.LoadConfigurationInfoFromController();
				// Enqueueing 2 under the lock and pulsing it wakes the worker waiting on
				// flashDataQueueLocker.
				lock (Common.Global.data.flashDataQueueLocker)
				{
					Common.Global.data.flashDataQueue.Enqueue(2);
					Monitor.PulseAll(Common.Global.data.flashDataQueueLocker);
				}
				Assert.True(WaitFor(() => main.Text.EndsWith(" - /tmp/Office.osrdpc"), 30000));
			}
			finally
			{
				Close(main);
			}
		}

		/// <summary>
		/// A slow network between the program and the controller: each frame passes 100 ms late.
		/// Returns the port to connect to.
		/// </summary>
		private int SlowLink()
		{
			// Listens on a free loopback port and accepts only the first client, the program, then
			// stops listening. The thread then dials the Controller's port and starts one Forward
			// per direction.
			TcpListener link = new TcpListener(IPAddress.Loopback, 0);
			link.Start();
			new Thread(() =>
			{
				TcpClient program = link.AcceptTcpClient();
				link.Stop();
				TcpClient unit = new TcpClient("127.0.0.1", port);
				Forward(program.GetStream(), unit.GetStream());
				Forward(unit.GetStream(), program.GetStream());
			}) { IsBackground = true }.Start();
			// The port is known as soon as Start returns, so the caller can connect before the
			// accept has run.
			return ((IPEndPoint)link.LocalEndpoint).Port;
		}

		/// <summary>
		/// Copies one stream to the other on a background thread, up to one Controller package per
		/// read, sleeping 100 ms before each write of the n bytes read. The loop ends when Read
		/// returns 0 or any exception, such as a closed socket, is thrown.
		/// </summary>
		private static void Forward(NetworkStream from, NetworkStream to)
		{
			new Thread(() =>
			{
				byte[] frame = new byte[Controller.PackageSize];
				try
				{
					for (int n; (n = from.Read(frame, 0, frame.Length)) > 0; )
					{
						Thread.Sleep(100);
						to.Write(frame, 0, n);
					}
				}
				catch (Exception) { }
			}) { IsBackground = true }.Start();
		}

		[Fact]
		public void ClockButtonFollowsTheVersionReadAfterConnecting()
		{
			frmMain main = Start();
			try
			{
				Assert.True(Common.Global.data.Connect2SyrovioProfessional(null, true, IPAddress.Loopback, SlowLink()));
				Assert.True(WaitFor(() => Enabled(main, "toolStripButton_Disconnect"), 5000));
				Assert.True(WaitFor(() => Common.Global.data.DaliUnit.daliUnitProperties.versionMajor.Valid, 5000));
				// Each frame is 100 ms late in both directions, so the clock button gets a longer
				// 15 s wait.
				Assert.True(WaitFor(() => Enabled(main, "toolStripButton_Clock"), 15000));
			}
			finally
			{
				Close(main);
			}
		}

		[Fact]
		public void ShortCircuitReportedOnPortBShowsInTheControllerState()
		{
			Assert.True(ConnectLan());
			// Element 1 is port B; FlagPort = 1 on the event below names the same port.
			DaliPort portB = (DaliPort)Common.Global.data.DaliUnit.daliPortContainer.GetElement(1);
			// Waiting for the supply reading from connecting lets it arrive before the injected
			// event.
			Assert.True(WaitFor(() => portB.daliSupply.Valid && portB.daliSupply.Wert == TypeDaliEventType.SupplyOn, 5000));
			DaliEvent report = new DaliEvent(TypeDaliEventType.SupplyShortCircuit);
			report.FlagPort = 1;
			// The event is fed in as if received; the Controller never sends it.
			Common.Global.data.DaliUnit.daliPortContainer.SetReceivedDaliEvent(report);

			Common.Global.data.ControllerState state = Common.Global.data.ControllerState.Unknown;
			Dictionary<int, Common.Global.data.ControllerState> ports = new Dictionary<int, Common.Global.data.ControllerState>();
			Common.Global.data.GetControllerState(ref state, ref ports);
			// One port in short circuit makes the overall state PortError, while port A (key 0)
			// stays OK.
			Assert.Equal(Common.Global.data.ControllerState.PortError, state);
			Assert.Equal(Common.Global.data.ControllerState.ShortCircuit, ports[1]);
			Assert.Equal(Common.Global.data.ControllerState.OK, ports[0]);
		}

		[Fact]
		public void SupplySwitchedOffOnPortBShowsInTheStateAndTheUploadIsRefused()
		{
			Assert.True(ConnectLan());
			DaliPort portB = (DaliPort)Common.Global.data.DaliUnit.daliPortContainer.GetElement(1);
			Assert.True(WaitFor(() => portB.daliSupply.Valid && portB.daliSupply.Wert == TypeDaliEventType.SupplyOn, 5000));
			// Command sends text to the Controller; here "off B" switches port B's supply off,
			// which the program sees as supply off and voltage gone.
			Assert.True(controller.Command("off B"));
			Assert.True(WaitFor(() => portB.daliSupply.Wert == TypeDaliEventType.SupplyOff && !portB.daliVoltage.Wert, 5000));

			Common.Global.data.ControllerState state = Common.Global.data.ControllerState.Unknown;
			Dictionary<int, Common.Global.data.ControllerState> ports = new Dictionary<int, Common.Global.data.ControllerState>();
			Common.Global.data.GetControllerState(ref state, ref ports);
			Assert.Equal(Common.Global.data.ControllerState.NoDaliVoltage, ports[1]);
			// the check that comes before every upload
			Assert.False(Common.Global.data.Check(true, true));

			Assert.True(controller.Command("on B"));
			Assert.True(WaitFor(() => portB.daliSupply.Wert == TypeDaliEventType.SupplyOn && portB.daliVoltage.Wert, 5000));
			// the other ports' states may still be on their way from connecting
			Assert.True(WaitFor(() => Common.Global.data.Check(true, true), 5000));
		}

		[Fact]
		public void RenamedControllerShowsTheNameAfterReconnect()
		{
			Assert.True(ConnectLan());
			Common.Global.data.DaliUnit.adapter.WriteDeviceTitel("Hall 7", true);
			// the write leaves from the send queue, which a disconnect clears
			Thread.Sleep(1000);
			Common.Global.data.DisconnectFromSyrovioProfessional();

			Assert.True(ConnectLan());
			// On connecting the title is read back from the controller.
			Assert.True(WaitFor(() => Common.Global.data.DaliUnit.adapter.titel.Text == "Hall 7", 2000));
		}

		[Fact]
		public void LanSettingsWrittenToTheControllerAreReadBack()
		{
			Assert.True(ConnectLan());
			DaliUnit_BaseExtended unit = Common.Global.data.DaliUnit;
			// SetDHPC and SetIP write to the controller; useDHCP is set true first, so the assert
			// only passes if ReadLanData overwrites it.
			Common.Global.data.lanData.SetDHPC(unit, false);
			Common.Global.data.lanData.SetIP(unit, IPAddress.Parse("127.0.0.2"));

			Common.Global.data.useDHCP = true;
			Common.Global.data.ReadLanData();
			Assert.False(Common.Global.data.useDHCP);
			Assert.Equal(IPAddress.Parse("127.0.0.2"), Common.Global.data.lanIP);
		}

		/// <summary>
		/// A LAN adapter whose controller answers a ping at once, before the send returns.
		/// </summary>
		private class QuickAnswerLan : Adapter_LAN
		{
			/// <summary>
			/// Only a frame whose first byte is the Ping type is echoed back through
			/// SetReceivedData on the sending thread, before this returns; other frames are dropped
			/// but still reported as sent.
			/// </summary>
			public override bool TransmitRawData(byte[] data)
			{
				if (data[0] == (byte)AdapterCommunicationType.Ping)
				{
					SetReceivedData(data);
				}
				return true;
			}
		}

		[Fact]
		public void PingAnsweredBeforeTheSendReturnsKeepsTheLink()
		{
			QuickAnswerLan adapter = new QuickAnswerLan();
			// Marks the adapter online with no real connection, then runs the ping loop.
			adapter.isOnline.ValidWert = true;
			adapter.DlgPingLoop(null);
			// 5.5 s is past the 5 s answer timeout, so a ping counted as unanswered would have set
			// the adapter offline by now.
			Thread.Sleep(5500);
			Assert.True(adapter.isOnline.Wert);
		}
	}
}
