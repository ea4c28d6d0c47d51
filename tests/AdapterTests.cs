/*
 * Exercises the adapter layer in two ways. LoopbackAdapter keeps every outgoing frame and takes in
 * bytes the test chooses, so framing, reassembly, sequences and uploads run without any
 * connection. The last two tests instead connect over LAN to a ControllerStandIn controller on the
 * loopback address. Frames are 100 bytes long: an AdapterCommunicationType byte comes first, and
 * ToBinary writes the payload from offset 1.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ControllerStandIn;
using DaliCommunication;
using DaliCommunication.Adapter;
using Xunit;

namespace DaliProfessional.Tests
{
	public class AdapterTests
	{
		/// <summary>
		/// An adapter whose frames go nowhere; the test hands received bytes to it.
		/// </summary>
		private class LoopbackAdapter : Adapter_Base
		{
			/// <summary>
			/// TransmitRawData keeps each frame in order, so sent[0] is the first frame the test
			/// caused after a Clear.
			/// </summary>
			public List<byte[]> sent = new List<byte[]>();

			public LoopbackAdapter()
			{
				Init();
				// packageSize is set after Init; 100 is the frame length every test here builds
				// and checks.
				packageSize = 100;
			}

			/// <summary>
			/// When set, transmits fail, which lets a test cut the link in the middle of a
			/// transfer.
			/// </summary>
			public bool linkLost = false;

			public override bool TransmitRawData(byte[] data)
			{
				if (linkLost)
				{
					return false;
				}
				sent.Add(data);
				return true;
			}

			public void Receive(byte[] data)
			{
				// Hands the bytes to the base class as if they had arrived, in whatever pieces the
				// test chooses.
				SetReceivedData(data);
			}
		}

		/// <summary>
		/// This version only sleeps, because nothing in these tests needs the WinForms message
		/// loop.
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

		private static Adapter_LAN Connect(DaliUnit_Base unit, int port)
		{
			Adapter_LAN adapter = new Adapter_LAN();
			adapter.IpAddress = "127.0.0.1";
			adapter.Port = port;
			unit.SetAdapter(adapter);
			// The unit holds the adapter before Open, and the test cannot go on unless Open
			// succeeds.
			Assert.True(adapter.Open());
			return adapter;
		}

		[Fact]
		public void EventFrameGoesOutAndItsAnswerComesBackInPieces()
		{
			DaliUnit_Base unit = DaliUnit_Helper.CreateDaliUnit(DaliUnit_Base.Unit_Type.Professional);
			LoopbackAdapter adapter = new LoopbackAdapter();
			unit.SetAdapter(adapter);
			// No peer answers here, so the online flag is set directly, and sent is cleared so
			// that frame 0 is the query.
			adapter.isOnline.ValidWert = true;
			adapter.sent.Clear();
			DaliPort port = (DaliPort)unit.daliPortContainer[2];
			DaliEvent answered = null;

			DaliEvent query = new DaliEvent(TypeDaliEventType.QueryVersion);
			query.FlagPort = 2;
			Assert.True(port.SendDaliEvent(query, (ev, data) => answered = ev));

			byte[] frame = adapter.sent[0];
			// The frame is padded to packageSize, with the type byte first and the event read back
			// from offset 1.
			Assert.Equal(100, frame.Length);
			Assert.Equal((byte)AdapterCommunicationType.DaliEvent, frame[0]);
			DaliEvent sent = new DaliEvent(frame, 1);
			Assert.Equal(TypeDaliEventType.QueryVersion, sent.type);
			Assert.Equal((byte)2, sent.FlagPort);

			// the answer keeps nr and port; it arrives split, the rest together with a ping frame
			sent.type = TypeDaliEventType.Version;
			sent.b0 = 11;
			sent.b2 = 3;
			byte[] answer = new byte[200];
			answer[0] = (byte)AdapterCommunicationType.DaliEvent;
			sent.ToBinary(answer, 1);
			answer[100] = (byte)AdapterCommunicationType.Ping;
			// 37 bytes are too few for a frame, so no answer is delivered yet. The next 150
			// complete the first 100-byte frame and carry the start of the ping frame: 37+150 =
			// 187 of the 200 bytes.
			adapter.Receive(new List<byte>(answer).GetRange(0, 37).ToArray());
			Assert.Null(answered);
			adapter.Receive(new List<byte>(answer).GetRange(37, 150).ToArray());

			Assert.NotNull(answered);
			// The matching nr ties the answer to the query, and the Version answer's b2 and b0
			// become major 3 and minor 11.
			Assert.Equal(query.nr, answered.nr);
			Assert.Equal(3, unit.daliUnitProperties.versionMajor.Wert);
			Assert.Equal(11, unit.daliUnitProperties.versionMinor.Wert);
		}

		[Fact]
		public void SequenceAnsweredInTwoBlocksFinishesWithTheLastBlock()
		{
			DaliUnit_Base unit = DaliUnit_Helper.CreateDaliUnit(DaliUnit_Base.Unit_Type.Professional);
			LoopbackAdapter adapter = new LoopbackAdapter();
			unit.SetAdapter(adapter);
			adapter.isOnline.ValidWert = true;
			DaliPort port = (DaliPort)unit.daliPortContainer[1];

			// five status queries; the controller answers the first four, then the fifth
			int results = 0;
			Common.TypeReply lastReplyAtResult = Common.TypeReply.Nothing;
			DaliSequence sequence = new DaliSequence(TypePriority.Command);
			for (int i = 0; i < 5; i++)
			{
				sequence.AddTwoByteCommand(0x01, 0x90);
			}
			sequence.dlgResult = (p, result, s) =>
			{
				Assert.Equal(TypeSequenceResult.Ok, result);
				results++;
				// GetReplyType(4) reads the fifth step, which only the second block answers, so a
				// Value reply there shows that the result came after the last block.
				lastReplyAtResult = s.GetReplyType(4);
			};
			Assert.True(port.SendSequence(sequence));

			// The first block answers steps 0 to 3; with one step still open, no result is
			// reported.
			adapter.Receive(AnswerBlockFrame(1, 0, 4));
			Assert.Equal(0, results);

			adapter.Receive(AnswerBlockFrame(1, 4, 1));
			Assert.Equal(1, results);
			Assert.Equal(Common.TypeReply.Value, lastReplyAtResult);
		}

		private static byte[] AnswerBlockFrame(byte port, byte first, byte count)
		{
			// param_data holds two bytes per answered step, the reply type and then the value, so
			// count 4 fills 8 of its 76 bytes. The value is the step index, so step 4 gets 4.
			DaliSequenceStep answer = new DaliSequenceStep(port, TypeDaliSequenceStepType.AnswerBlock, count, first);
			answer.param_data = new byte[76];
			for (int i = 0; i < count; i++)
			{
				answer.param_data[i * 2] = (byte)Common.TypeReply.Value;
				answer.param_data[i * 2 + 1] = (byte)(first + i);
			}
			byte[] frame = new byte[100];
			frame[0] = (byte)AdapterCommunicationType.DaliSequence;
			answer.ToBinary(frame, 1);
			return frame;
		}

		[Fact]
		public void UploadWhoseNextChunkCannotBeSentReportsFailure()
		{
			DaliUnit_Base unit = DaliUnit_Helper.CreateDaliUnit(DaliUnit_Base.Unit_Type.Professional);
			LoopbackAdapter adapter = new LoopbackAdapter();
			unit.SetAdapter(adapter);
			adapter.isOnline.ValidWert = true;
			adapter.sent.Clear();

			ConfigurationBinary configuration = new ConfigurationBinary();
			// 200 bytes do not fit in one 100-byte frame, so Write sends a first chunk and waits
			// for its echo before sending the next.
			configuration.data = new byte[200];
			for (int i = 0; i < configuration.data.Length; i++)
			{
				configuration.data[i] = (byte)i;
			}
			int results = 0;
			bool written = true;
			Assert.True(configuration.Write(adapter, null, 0, (ok, error) => { results++; written = ok; }));

			// the controller echoes the first chunk, but the link is gone for the second
			adapter.linkLost = true;
			// Echoing sent[0] stands for the controller's answer. The next chunk's transmit then
			// fails, and the callback must run once with false and leave the configuration free
			// for another transfer.
			adapter.Receive(adapter.sent[0]);

			Assert.Equal(1, results);
			Assert.False(written);
			Assert.True(configuration.IsFree());
		}

		[Fact]
		public void ControllerThatStopsAnsweringGoesOfflineAfterPingTimeout()
		{
			Controller controller = new Controller(3, 1);
			int tcpPort = controller.Start(0);
			DaliUnit_Base unit = DaliUnit_Helper.CreateDaliUnit(DaliUnit_Base.Unit_Type.Professional);
			Adapter_LAN adapter = Connect(unit, tcpPort);
			try
			{
				Assert.True(WaitFor(() => adapter.titel.Text == "Stand-in", 2000));
				Assert.True(WaitFor(() => unit.daliUnitProperties.versionMajor.Valid, 5000));

				// an answered ping keeps the link
				adapter.DlgPingLoop(null);
				Thread.Sleep(5500);
				Assert.True(adapter.isOnline.Wert);

				// the next ping, without answer, closes the link 5 s later
				controller.Stop();
				adapter.PingLoopStart();
				adapter.DlgPingLoop(null);
				// With the controller stopped, the restarted loop and one more ping leave a ping
				// unanswered. 7 s covers the 5 s timeout with some slack.
				Assert.True(WaitFor(() => !adapter.isOnline.Wert, 7000));
				Assert.False(unit.IsOnline());
			}
			finally
			{
				adapter.Close();
				controller.Stop();
			}
		}

		[Fact]
		public void SearchThroughTheStandInFindsTheSimulatedBallasts()
		{
			Controller controller = new Controller(3, 0);
			int tcpPort = controller.Start(0);
			try
			{
				// the program's LAN connect, then the gear search of the installation check
				Assert.True(Common.Global.data.Connect2SyrovioProfessional(null, true, System.Net.IPAddress.Loopback, tcpPort));
				DaliUnit_BaseExtended unit = Common.Global.data.DaliUnit;
				// lastUnitType records which adapter type the connect used.
				Assert.Equal("Adapter_LAN", Common.Global.data.lastUnitType);
				Assert.True(WaitFor(() => unit.daliUnitProperties.versionMajor.Valid, 5000));

				ManualResetEvent done = new ManualResetEvent(false);
				bool found = false;
				// Search reports through its callback, so the event lets the test wait up to 30 s
				// for it; 255 is passed as given.
				Assert.True(unit.controlGearContainer.Search(255, ok => { found = ok; done.Set(); }));
				Assert.True(done.WaitOne(30000));
				Assert.True(found);

				// Each of the four ports must hold devices at addresses 0 to 2 and none at 3.
				for (byte port = 0; port < 4; port++)
				{
					for (byte address = 0; address < 3; address++)
					{
						Assert.NotNull(unit.controlGearContainer.GetDevice(port, address));
					}
					Assert.Null(unit.controlGearContainer.GetDevice(port, 3));
				}
			}
			finally
			{
				// This runs in finally, so a failed test still leaves Global.data disconnected and
				// the controller stopped.
				Common.Global.data.DisconnectFromSyrovioProfessional();
				controller.Stop();
			}
		}
	}
}
