// Stand-in for the 4-port DALI bus controller, which is a device and not here. A small console
// program listening on 127.0.0.1 that speaks the frames of Adapter_Base / Adapter_LAN: 100-byte
// frames [channel byte][payload]. It answers ping, DALI events (power, supply, serial, GTIN,
// version, feature, line voltage, spy, DALI frames) and DALI sequences on 4 ports (with spy on,
// reporting each frame it puts on the bus and its reply as events), the bus
// devices being the program's own simulator (SystemSimulator / DeviceTitelSymulator, given
// ballasts and couplers per port) for addressing, and a Device each for what the simulator
// doesn't answer: couplers of the program's description table (push-button coupler, sensor
// coupler with PIR and light sensor, by turns; the light sensor sees a daylight base plus the
// arc levels of the lamps of its port), the lamp state and groups of each ballast, and the first
// ballast of a port as a colour-temperature ballast (device type 8). A port's power and DALI
// supply can be switched off and on from the console; configuration (memory, stop, start, code state, password),
// disk, options (title, LAN data, clock) and relay texts are kept in memory. A firmware update
// (Updater channel) is collected, its checksum compared, and on Update kept as the written image.
//
//   mono ControllerStandIn.exe <port> [ballasts per port] [couplers per port] [fail=A2,B0]
//
// Console lines: "fail A2" / "ok A2" (lamp of the ballast at port A address 2), "off B" / "on B"
// (power and DALI supply of port B).
// Point the program at it with the LAN connection to 127.0.0.1 and that port.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;

using Common;
using DaliCommunication;
using DaliCommunication.Adapter;

namespace ControllerStandIn
{
	public class Controller
	{
		public const int PackageSize = 100;
		public const int Ports = 4;

		private const string gtin = DaliProfessional_4P_4RProperties.ConGtinProfessionalRtc;
		private const byte versionMajor = 3;
		private const byte versionMinor = 11;

		private object locker = new object();
		private SystemSimulator[] bus = new SystemSimulator[Ports];
		private List<Device>[] ballasts = new List<Device>[Ports];
		private List<Device>[] couplers = new List<Device>[Ports];
		private bool[] portOn = new bool[] { true, true, true, true };
		private List<byte>[] sequenceSteps = new List<byte>[Ports];
		private byte spy = (byte)TypeDaliEventType.SpyOff;

		private byte[] configuration = new byte[0x10000];
		private Guid configurationGuid = Guid.Empty;
		private string code = string.Empty;
		private bool running = true;
		private byte[] disk = new byte[0x100000];
		private Dictionary<byte, byte[]> options = new Dictionary<byte, byte[]>();
		private TimeSpan clockOffset = TimeSpan.Zero;
		private bool[] relays = new bool[4];
		private Dictionary<int, int> variables = new Dictionary<int, int>();
		private byte[] updateImage = new byte[0];
		private bool updateChecksumOk = false;

		/// <summary>
		/// The image of the last completed firmware update, null before one.
		/// </summary>
		public byte[] FlashedImage = null;

		private TcpListener listener = null;
		private List<TcpClient> clients = new List<TcpClient>();

		/// <summary>
		/// failing: ballasts with a failed lamp, as "A2,B0" (port letter and short address).
		/// </summary>
		public Controller(byte ballasts, byte couplers, string failing = "")
		{
			for (int i = 0; i < Ports; i++)
			{
				bus[i] = new SystemSimulator(ballasts, couplers);
				sequenceSteps[i] = new List<byte>();
				this.ballasts[i] = new List<Device>();
				this.couplers[i] = new List<Device>();
				for (int j = 0; bus[i].ballastContainer != null && j < bus[i].ballastContainer.Count; j++)
				{
					this.ballasts[i].Add(new Device(bus[i].ballastContainer[j], j == 0));
				}
				for (int j = 0; bus[i].couplerContainer != null && j < bus[i].couplerContainer.Count; j++)
				{
					this.couplers[i].Add(new Device(bus[i].couplerContainer[j], i, j, this.ballasts[i]));
				}
			}
			foreach (string ballast in failing.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				Command("fail " + ballast);
			}

			options[(byte)OptionId.Name] = Encoding.ASCII.GetBytes("Stand-in\0");
			options[(byte)OptionId.DhcpEnabled] = new byte[] { 0 };
			options[(byte)OptionId.IpAddress] = new byte[] { 127, 0, 0, 1 };
			options[(byte)OptionId.IpSubnetMask] = new byte[] { 255, 0, 0, 0 };
			options[(byte)OptionId.IpGateway] = new byte[] { 127, 0, 0, 1 };
			options[(byte)OptionId.IpTelnetPort] = new byte[] { 23, 0 };
			options[(byte)OptionId.DaylightSavingTime] = new byte[] { 0 };
		}

		#region network
		/// <summary>
		/// Listens on 127.0.0.1; port 0 takes a free one. Returns the port.
		/// </summary>
		public int Start(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Thread thread = new Thread(AcceptLoop);
			thread.IsBackground = true;
			thread.Start();
			return ((IPEndPoint)listener.LocalEndpoint).Port;
		}

		/// <summary>
		/// Stops listening and drops every connection, as a controller that is switched off.
		/// </summary>
		public void Stop()
		{
			listener.Stop();
			lock (clients)
			{
				foreach (TcpClient client in clients)
				{
					client.Close();
				}
				clients.Clear();
			}
		}

		private void AcceptLoop()
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					lock (clients)
					{
						clients.Add(client);
					}
					Thread thread = new Thread(Serve);
					thread.IsBackground = true;
					thread.Start(client);
				}
			}
			catch
			{
			}
		}

		private void Serve(object state)
		{
			TcpClient client = (TcpClient)state;
			try
			{
				NetworkStream stream = client.GetStream();
				byte[] frame = new byte[PackageSize];
				while (true)
				{
					int count = 0;
					while (count < PackageSize)
					{
						int read = stream.Read(frame, count, PackageSize - count);
						if (read <= 0)
						{
							return;
						}
						count += read;
					}
					foreach (byte[] reply in Handle(frame))
					{
						lock (client)
						{
							stream.Write(reply, 0, reply.Length);
						}
					}
				}
			}
			catch
			{
			}
			finally
			{
				client.Close();
			}
		}
		#endregion

		/// <summary>
		/// The frames that answer one received frame.
		/// </summary>
		public List<byte[]> Handle(byte[] frame)
		{
			List<byte[]> replies = new List<byte[]>();
			byte[] package = new byte[PackageSize - 1];
			Array.Copy(frame, 1, package, 0, package.Length);

			lock (locker)
			{
				switch ((AdapterCommunicationType)frame[0])
				{
					case AdapterCommunicationType.Ping:
						replies.Add(Frame(AdapterCommunicationType.Ping, new byte[] { package[0] }));
						break;
					case AdapterCommunicationType.DaliEvent:
						replies.Add(Frame(AdapterCommunicationType.DaliEvent, DaliEventAnswer(new DaliEvent(frame, 1))));
						break;
					case AdapterCommunicationType.DaliSequence:
						DaliSequenceAnswer(new DaliSequenceStep(frame, 1), frame, replies);
						break;
					case AdapterCommunicationType.Configuration:
						replies.Add(Frame(AdapterCommunicationType.Configuration, ConfigurationAnswer(package)));
						break;
					case AdapterCommunicationType.Disk:
						replies.Add(Frame(AdapterCommunicationType.Disk, MemoryAnswer(disk, (uint)disk.Length, package)));
						break;
					case AdapterCommunicationType.Option:
						replies.Add(Frame(AdapterCommunicationType.Option, OptionAnswer(package)));
						break;
					case AdapterCommunicationType.Updater:
						byte[] updateAnswer = UpdaterAnswer(package);
						if (updateAnswer != null)
						{
							replies.Add(Frame(AdapterCommunicationType.Updater, updateAnswer));
						}
						break;
					case AdapterCommunicationType.Terminal:
						string text = TerminalAnswer(Binary.BinaryToString(package, 0));
						byte[] answer = new byte[PackageSize - 1];
						Binary.StringToBinary(text, answer, 0);
						replies.Add(Frame(AdapterCommunicationType.Terminal, answer));
						break;
				}
			}
			return replies;
		}

		private static byte[] Frame(AdapterCommunicationType type, byte[] package)
		{
			byte[] frame = new byte[PackageSize];
			frame[0] = (byte)type;
			Array.Copy(package, 0, frame, 1, Math.Min(package.Length, PackageSize - 1));
			return frame;
		}

		#region DALI
		/// <summary>
		/// The answer keeps nr and port of the request, which is how the program pairs them.
		/// </summary>
		private byte[] DaliEventAnswer(DaliEvent request)
		{
			DaliEvent answer = request.MakeCopy();
			int port = request.FlagPort < Ports ? request.FlagPort : 0;

			switch (request.type)
			{
				case TypeDaliEventType.QueryPower:
					answer.type = portOn[port] ? TypeDaliEventType.PowerOn : TypeDaliEventType.PowerOff;
					break;
				case TypeDaliEventType.QuerySupply:
					answer.type = portOn[port] ? TypeDaliEventType.SupplyOn : TypeDaliEventType.SupplyOff;
					break;
				case TypeDaliEventType.QuerySerial:
					answer.type = TypeDaliEventType.Serial;
					answer.time = 0x00000001;
					answer.bitSize = 0x02;
					answer.b2 = 0x03;
					answer.b1 = 0x04;
					answer.b0 = 0x05;
					break;
				case TypeDaliEventType.QueryGtin:
					ulong g = UInt64.Parse(gtin);
					answer.type = TypeDaliEventType.Gtin;
					answer.b0 = (byte)g;
					answer.b1 = (byte)(g >> 8);
					answer.b2 = (byte)(g >> 16);
					answer.bitSize = (byte)(g >> 24);
					answer.time = (uint)(g >> 32) & 0xffff;
					break;
				case TypeDaliEventType.QueryVersion:
					answer.type = TypeDaliEventType.Version;
					answer.b0 = versionMinor;
					answer.b1 = 0;
					answer.b2 = versionMajor;
					answer.bitSize = 0;
					answer.time = (uint)Firmware.Hardware.Professional_4_Ports_512MB_RTC | ((uint)Firmware.Product.Professional << 16);
					break;
				case TypeDaliEventType.QueryFeature:
					answer.type = TypeDaliEventType.Feature;
					answer.b0 = answer.b1 = answer.b2 = answer.bitSize = 0;
					answer.time = 0;
					break;
				case TypeDaliEventType.QueryLineVoltage:
					answer.type = TypeDaliEventType.LineVoltageOn;
					break;
				case TypeDaliEventType.QuerySpy:
					answer.type = (TypeDaliEventType)spy;
					break;
				case TypeDaliEventType.SpyOn:
				case TypeDaliEventType.SpyOff:
				case TypeDaliEventType.SpyOnlySignal:
					spy = (byte)request.type;
					break;
				case TypeDaliEventType.TwoByte:
					SetReply(answer, Bus(port, 0x30, request.b0, request.b1, 0));
					break;
				case TypeDaliEventType.ThreeByte:
					SetReply(answer, Bus(port, 0x38, request.b0, request.b1, request.b2));
					break;
			}

			byte[] package = new byte[12];
			answer.ToBinary(package, 0);
			return package;
		}

		private static void SetReply(DaliEvent answer, byte[] reply)
		{
			answer.b0 = reply[1];
			switch ((TypeReply)reply[0])
			{
				case TypeReply.Value:
					answer.type = TypeDaliEventType.Reply;
					break;
				case TypeReply.Timeout:
					answer.type = TypeDaliEventType.ReplyTimeOut;
					break;
				default:
					answer.type = TypeDaliEventType.ReplyError;
					break;
			}
		}

		/// <summary>
		/// One frame on the bus of a port: reply kind (TypeReply) and value. No device answering
		/// is Timeout, one device its value, several devices the same value as one frame (the
		/// frames overlap bit for bit), differing values a garbled answer (Invalid).
		/// </summary>
		private byte[] Bus(int port, byte kind, byte b1, byte b2, byte b3)
		{
			List<Device> devices = null;
			switch (kind)
			{
				case 0x30:
					devices = ballasts[port];
					break;
				case 0x38:
					devices = couplers[port];
					break;
			}

			int count = 0;
			bool same = true;
			SimulatorAnswer answer = null;
			if (devices != null)
			{
				foreach (Device device in devices)
				{
					SimulatorAnswer deviceAnswer = kind == 0x30 ? device.TwoByteCommand(b1, b2) : device.ThreeByteCommand(b1, b2, b3);
					if (deviceAnswer != null)
					{
						count++;
						same = same && deviceAnswer.type == TypeReply.Value && (answer == null || answer.value == deviceAnswer.value);
						answer = deviceAnswer;
					}
				}
			}

			if (count == 0)
			{
				return new byte[] { (byte)TypeReply.Timeout, 0 };
			}
			if (same)
			{
				return new byte[] { (byte)TypeReply.Value, answer.value };
			}
			return new byte[] { (byte)TypeReply.Invalid, 0 };
		}

		/// <summary>
		/// Collects the data blocks of a sequence and, after the last one, runs its steps on the
		/// bus and answers with AnswerBlock steps (2 bytes a step).
		/// </summary>
		private void DaliSequenceAnswer(DaliSequenceStep step, byte[] frame, List<byte[]> replies)
		{
			int port = step.port < Ports ? step.port : 0;
			switch (step.type)
			{
				case TypeDaliSequenceStepType.StartDataBlock:
					if (step.param_3 == 0)
					{
						sequenceSteps[port].Clear();
					}
					// the steps follow the 6-byte step header, 4 bytes each
					byte[] data = new byte[Math.Min(step.param_2 * 4, frame.Length - 7)];
					Array.Copy(frame, 7, data, 0, data.Length);
					sequenceSteps[port].AddRange(data);
					if ((step.param_1 & 0x80) == 0)
					{
						replies.Add(SequenceFrame(new DaliSequenceStep((byte)port, TypeDaliSequenceStepType.Data_Ack, 0)));
						break;
					}

					List<byte> answers = new List<byte>();
					for (int i = 0; i + 3 < sequenceSteps[port].Count; i += 4)
					{
						byte[] reply = Bus(port, sequenceSteps[port][i], sequenceSteps[port][i + 1], sequenceSteps[port][i + 2], sequenceSteps[port][i + 3]);
						answers.AddRange(reply);
						if (spy == (byte)TypeDaliEventType.SpyOn && (sequenceSteps[port][i] == 0x30 || sequenceSteps[port][i] == 0x38))
						{
							Spy(port, sequenceSteps[port].GetRange(i, 4).ToArray(), reply, replies);
						}
					}
					sequenceSteps[port].Clear();

					int first = 0;
					do
					{
						int count = Math.Min(38, answers.Count / 2 - first);
						DaliSequenceStep answer = new DaliSequenceStep((byte)port, TypeDaliSequenceStepType.AnswerBlock, (byte)count, (byte)first);
						answer.param_data = new byte[76];
						answers.CopyTo(first * 2, answer.param_data, 0, count * 2);
						replies.Add(SequenceFrame(answer));
						first += count;
					}
					while (first < answers.Count / 2);
					break;

				case TypeDaliSequenceStepType.Cancel:
				case TypeDaliSequenceStepType.Abort:
					sequenceSteps[port].Clear();
					replies.Add(SequenceFrame(new DaliSequenceStep((byte)port, TypeDaliSequenceStepType.AbortOk, 0)));
					break;

				case TypeDaliSequenceStepType.Start:
					replies.Add(SequenceFrame(new DaliSequenceStep((byte)port, TypeDaliSequenceStepType.Start_Ok, step.param_0)));
					break;
			}
		}

		/// <summary>
		/// With spy on, a frame the controller put on the bus is reported as an event of its port
		/// (sent by the controller itself), followed by the reply event.
		/// </summary>
		private static void Spy(int port, byte[] step, byte[] reply, List<byte[]> replies)
		{
			DaliEvent frame = step[0] == 0x38 ? new DaliEvent(step[1], step[2], step[3]) : new DaliEvent(step[1], step[2], false);
			frame.bitSize = (byte)(step[0] == 0x38 ? 24 : 16);
			frame.FlagPort = (byte)port;
			frame.FlagSelf = true;
			frame.time = (uint)Environment.TickCount;
			DaliEvent answer = new DaliEvent(frame);
			SetReply(answer, reply);
			answer.FlagPort = (byte)port;
			foreach (DaliEvent daliEvent in new DaliEvent[] { frame, answer })
			{
				byte[] package = new byte[12];
				daliEvent.ToBinary(package, 0);
				replies.Add(Frame(AdapterCommunicationType.DaliEvent, package));
			}
		}

		private static byte[] SequenceFrame(DaliSequenceStep step)
		{
			byte[] package = new byte[PackageSize - 1];
			step.ToBinary(package, 0);
			return Frame(AdapterCommunicationType.DaliSequence, package);
		}
		#endregion

		#region console
		/// <summary>
		/// A console line: "fail A2" / "ok A2" sets the lamp state of the ballast at port A,
		/// short address 2; "off B" / "on B" switches power and DALI supply of port B, which the
		/// controller reports as events. Returns false for a line it doesn't know.
		/// </summary>
		public bool Command(string line)
		{
			string[] words = line.Trim().Split(' ');
			if (words.Length != 2 || words[1].Length < 1)
			{
				return false;
			}
			int port = char.ToUpper(words[1][0]) - 'A';
			if (port < 0 || port >= Ports)
			{
				return false;
			}
			byte address;
			lock (locker)
			{
				switch (words[0])
				{
					case "fail":
					case "ok":
						if (!byte.TryParse(words[1].Substring(1), out address))
						{
							return false;
						}
						Device ballast = ballasts[port].Find(b => b.Address == address);
						if (ballast == null)
						{
							return false;
						}
						ballast.lampFailure = words[0] == "fail";
						return true;
					case "off":
					case "on":
						if (words[1].Length != 1)
						{
							return false;
						}
						portOn[port] = words[0] == "on";
						foreach (TypeDaliEventType type in new TypeDaliEventType[] { portOn[port] ? TypeDaliEventType.PowerOn : TypeDaliEventType.PowerOff, portOn[port] ? TypeDaliEventType.SupplyOn : TypeDaliEventType.SupplyOff })
						{
							DaliEvent daliEvent = new DaliEvent(type);
							daliEvent.FlagPort = (byte)port;
							byte[] package = new byte[12];
							daliEvent.ToBinary(package, 0);
							Push(Frame(AdapterCommunicationType.DaliEvent, package));
						}
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sends a frame the controller reports by itself to every connection.
		/// </summary>
		private void Push(byte[] frame)
		{
			lock (clients)
			{
				foreach (TcpClient client in clients)
				{
					try
					{
						lock (client)
						{
							client.GetStream().Write(frame, 0, frame.Length);
						}
					}
					catch
					{
					}
				}
			}
		}
		#endregion

		#region configuration, disk
		/// <summary>
		/// Requests are [command][address u32][length u16][data]; see TypeConfigurationCommand.
		/// </summary>
		private byte[] ConfigurationAnswer(byte[] package)
		{
			switch (package[0])
			{
				case 0:
				case 1:
				case 4:
					if (package[0] == 0 && running)
					{
						return new byte[] { 2, 0x01 };
					}
					return MemoryAnswer(configuration, (uint)configuration.Length, package);
				case 5:
					if (code.Length > 0 && Binary.BinaryToString(package, 1) != code)
					{
						return new byte[] { 2, 5 };
					}
					running = false;
					return new byte[] { 5 };
				case 6:
					if (!running)
					{
						configurationGuid = Guid.NewGuid();
					}
					running = true;
					return new byte[] { 6 };
				case 7:
					variables[Binary.GetUInt16(package, 1)] = Binary.GetUInt16(package, 3);
					return package;
				case 9:
				case 11:
					byte[] guid = new byte[PackageSize - 1];
					guid[0] = 10;
					Binary.StringToBinary(configurationGuid.ToString(), guid, 1);
					return guid;
				case 13:
					return new byte[] { 12, (byte)(code.Length > 0 ? 1 : 0) };
				case 14:
					if (code.Length == 0)
					{
						return new byte[] { 12, 0 };
					}
					return new byte[] { 12, (byte)(Binary.BinaryToString(package, 1) == code ? 1 : 2) };
				case 15:
					if (code.Length > 0 && Binary.BinaryToString(package, 1) != code)
					{
						return new byte[] { 12, 2 };
					}
					code = Binary.BinaryToString(package, 17);
					return new byte[] { 12, 3 };
				case 20:
				case 21:
				case 22:
					return new byte[] { (byte)(package[0] == 20 ? 19 : package[0]), (byte)(running ? 0x12 : 0x02) };
			}
			return new byte[] { 2, package[0] };
		}

		/// <summary>
		/// Write (0) is echoed, read (1) answered as [0][address][length][data], size query (4)
		/// as [3][memory size u32].
		/// </summary>
		private static byte[] MemoryAnswer(byte[] memory, uint size, byte[] package)
		{
			uint address = Binary.GetUInt32(package, 1);
			ushort length = Binary.GetUInt16(package, 5);
			switch (package[0])
			{
				case 0:
					if (address + length > memory.Length || 7 + length > package.Length)
					{
						return new byte[] { 2, 0 };
					}
					Array.Copy(package, 7, memory, address, length);
					return package;
				case 1:
					if (address + length > memory.Length || 7 + length > PackageSize - 1)
					{
						return new byte[] { 2, 1 };
					}
					byte[] answer = new byte[7 + length];
					Array.Copy(package, 1, answer, 1, 6);
					Array.Copy(memory, address, answer, 7, length);
					return answer;
				case 4:
					byte[] sizeAnswer = new byte[5];
					sizeAnswer[0] = 3;
					Binary.SetUInt32(sizeAnswer, 1, size);
					return sizeAnswer;
			}
			return new byte[] { 2, package[0] };
		}
		#endregion

		#region firmware update
		/// <summary>
		/// Data [offset u32][length u16][bytes] is stored and its header echoed; Checksum
		/// [sum u32][size u32] answers [Checksum][1] when the sum of the received bytes matches;
		/// Update keeps the image as written and restarts the interpreter, without answer.
		/// </summary>
		private byte[] UpdaterAnswer(byte[] package)
		{
			switch ((Update)package[0])
			{
				case Update.Data:
					uint offset = Binary.GetUInt32(package, 1);
					ushort length = Binary.GetUInt16(package, 5);
					if (7 + length > package.Length || offset + length > 0x1000000)
					{
						return new byte[] { (byte)Update.Error };
					}
					if (offset == 0)
					{
						updateImage = new byte[0];
						updateChecksumOk = false;
					}
					if (offset + length > updateImage.Length)
					{
						Array.Resize(ref updateImage, (int)(offset + length));
					}
					Array.Copy(package, 7, updateImage, offset, length);
					byte[] echo = new byte[7];
					Array.Copy(package, 0, echo, 0, 7);
					return echo;
				case Update.Checksum:
					uint sum = 0;
					foreach (byte b in updateImage)
					{
						sum += b;
					}
					updateChecksumOk = sum == Binary.GetUInt32(package, 1) && updateImage.Length == Binary.GetUInt32(package, 5);
					return new byte[] { (byte)Update.Checksum, (byte)(updateChecksumOk ? 1 : 0) };
				case Update.Update:
					if (updateChecksumOk)
					{
						FlashedImage = updateImage;
						running = true;
					}
					return null;
			}
			return new byte[] { (byte)Update.Error };
		}
		#endregion

		#region options, terminal
		/// <summary>
		/// Query and set answer [Set][id][value]; an unknown id [Error][id]; 0x05 the current
		/// address [0x06][ip].
		/// </summary>
		private byte[] OptionAnswer(byte[] package)
		{
			byte id = package[1];
			switch ((OptionCommand)package[0])
			{
				case OptionCommand.locConCommandSet:
					if (id == (byte)OptionId.RealTimeClock)
					{
						DateTime set = new DateTime(Binary.GetUInt16(package, 2), package[4], package[5], package[6], package[7], package[8]);
						clockOffset = set - DateTime.Now;
						break;
					}
					if (!options.ContainsKey(id))
					{
						return new byte[] { (byte)OptionCommand.locConCommandError, id };
					}
					byte[] value = new byte[id == (byte)OptionId.Name ? Binary.BinaryToString(package, 2).Length + 1 : options[id].Length];
					Array.Copy(package, 2, value, 0, value.Length);
					options[id] = value;
					break;
				case OptionCommand.locConCommandQuery:
					break;
				case OptionCommand.locConCommandUpdateLan:
				case OptionCommand.locConCommandSetToDefault:
					return new byte[] { package[0] };
				default:
					if (package[0] == 0x05)
					{
						return new byte[] { 0x06, 127, 0, 0, 1 };
					}
					return new byte[] { (byte)OptionCommand.locConCommandError, id };
			}

			byte[] current;
			if (id == (byte)OptionId.RealTimeClock)
			{
				DateTime now = DateTime.Now + clockOffset;
				current = new byte[8];
				Binary.SetUInt16(current, 0, (ushort)now.Year);
				current[2] = (byte)now.Month;
				current[3] = (byte)now.Day;
				current[4] = (byte)now.Hour;
				current[5] = (byte)now.Minute;
				current[6] = (byte)now.Second;
			}
			else if (!options.TryGetValue(id, out current))
			{
				return new byte[] { (byte)OptionCommand.locConCommandError, id };
			}

			byte[] answer = new byte[2 + current.Length];
			answer[0] = (byte)OptionCommand.locConCommandSet;
			answer[1] = id;
			Array.Copy(current, 0, answer, 2, current.Length);
			return answer;
		}

		/// <summary>
		/// "R n On|Off|Query State" answers "R n Set State 0|1", "V n Set v" and "V n Query"
		/// answer "V n Set v"; other texts are echoed.
		/// </summary>
		private string TerminalAnswer(string text)
		{
			string[] words = text.Split(' ');
			int index;
			if (words.Length >= 3 && int.TryParse(words[1], out index))
			{
				if (words[0] == "R" && index >= 1 && index <= relays.Length)
				{
					if (words[2] == "On" || words[2] == "Off")
					{
						relays[index - 1] = words[2] == "On";
					}
					return "R " + index + " Set State " + (relays[index - 1] ? "1" : "0");
				}
				if (words[0] == "V")
				{
					int value;
					if (words[2] == "Set" && words.Length >= 4 && int.TryParse(words[3], out value))
					{
						variables[index] = value;
					}
					variables.TryGetValue(index, out value);
					return "V " + index + " Set " + value;
				}
			}
			return text;
		}
		#endregion
	}

	/// <summary>
	/// One bus device: the program's simulator device, which keeps addressing, random and search
	/// address, and what the stand-in adds to it. The data transfer registers (DTR, DTR1, DTR2)
	/// are kept here as every device takes them. A coupler (input device, three-byte frames)
	/// answers version, channel count, memory bank 0 (GTIN, version, serial) and per channel the
	/// plug-and-play type, resolution, configuration id and feature, and input value. A ballast
	/// answers its lamp state (QUERY STATUS, QUERY LAMP FAILURE), keeps its groups (ADD TO / REMOVE FROM GROUP)
	/// and takes a group's direct level and OFF into the simulator's arc level, and, if it is a
	/// colour ballast, the device type 8 commands of colour temperature.
	/// </summary>
	public class Device
	{
		// the simulator keeps the short address to itself; the stand-in routes by it
		private static readonly FieldInfo shortAddress = typeof(DeviceTitelSymulator).GetField("address", BindingFlags.NonPublic | BindingFlags.Instance);
		// and its arc level, which the stand-in sets for group commands and the light sensor reads
		private static readonly FieldInfo arcLevel = typeof(DeviceTitelSymulator).GetField("level", BindingFlags.NonPublic | BindingFlags.Instance);
		// the light a sensor sees without the lamps
		private const int daylight = 100;

		private const byte resolution = 10;
		// mired values by the selector of QUERY COLOUR VALUE: colour temperature, coolest,
		// physical coolest, warmest, physical warmest
		private const byte selectorTc = 2;
		private static readonly byte[] limitSelectors = { 128, 130, 129, 131 };

		private DeviceTitelSymulator simulator;
		private byte dtr, dtr1, dtr2;
		public bool lampFailure = false;
		private ushort groups = 0;
		private List<Device> lamps = null;

		private Dictionary<byte, ushort> mired = null;
		private bool enabled = false;
		private byte lastHigh, lastLow;
		private bool lastExtended = false;

		private byte[] types = new byte[0];
		private ushort[] values;
		private byte[] bank0;
		private ushort inputValue = 0;

		public Device(DeviceTitelSymulator simulator, bool colour)
		{
			this.simulator = simulator;
			if (colour)
			{
				mired = new Dictionary<byte, ushort> { { selectorTc, 250 }, { 128, 153 }, { 129, 153 }, { 130, 370 }, { 131, 370 } };
			}
		}

		/// <summary>
		/// A coupler of the description table, by turns a push-button coupler (4 buttons) and a
		/// sensor coupler (PIR, light sensor seeing the lamps of its port); the serial number is
		/// port and index.
		/// </summary>
		public Device(DeviceTitelSymulator simulator, int port, int index, List<Device> lamps)
		{
			this.simulator = simulator;
			this.lamps = lamps;
			bool buttons = index % 2 == 0;
			types = buttons ? new byte[] { 1, 1, 1, 1 } : new byte[] { 2, 3 };
			values = buttons ? new ushort[] { 0, 0, 0, 0 } : new ushort[] { 0, 0 };
			byte gtin = (byte)(buttons ? 17 : 24);
			bank0 = new byte[] { 0x12, 0, 0, 0, 0, 0, 0, 0, gtin, 1, 0, 0, 0, (byte)port, (byte)(index + 1), 4, 0, 1, 0 };
		}

		public byte Address
		{
			get { return (byte)shortAddress.GetValue(simulator); }
		}

		private bool Addressed(byte high)
		{
			return high == 0xff || ((high & 0x81) == 0x01 && (high >> 1) == Address) || InGroup(high);
		}

		// a group address 100GGGGS of a group of this device
		private bool InGroup(byte high)
		{
			return (high & 0xe0) == 0x80 && (groups & (1 << ((high >> 1) & 0x0f))) != 0;
		}

		/// <summary>
		/// The light a sensor sees: daylight plus the arc level of each working lamp of its port,
		/// within the range of its resolution.
		/// </summary>
		private ushort Light()
		{
			int light = daylight;
			foreach (Device lamp in lamps)
			{
				light += lamp.lampFailure ? 0 : (byte)arcLevel.GetValue(lamp.simulator);
			}
			return (ushort)Math.Min(light, (1 << resolution) - 1);
		}

		private void SetDtr(byte high, byte data)
		{
			switch (high)
			{
				case 0xa3:
					dtr = data;
					break;
				case 0xc3:
					dtr1 = data;
					break;
				case 0xc5:
					dtr2 = data;
					break;
			}
		}

		private static SimulatorAnswer Value(int value)
		{
			return new SimulatorAnswer((byte)value);
		}

		public SimulatorAnswer TwoByteCommand(byte high, byte low)
		{
			SimulatorAnswer answer = simulator.TwoByteCommand(high, low);
			SetDtr(high, low);
			// ENABLE DEVICE TYPE 8 applies to the next command, and to its repeat
			bool extended = enabled || (lastExtended && high == lastHigh && low == lastLow);
			enabled = high == 0xc1 && low == 8;
			lastHigh = high;
			lastLow = low;
			lastExtended = extended;
			if (InGroup(high) && (high & 0x01) == 0)
			{
				// DIRECT ARC POWER CONTROL to a group
				arcLevel.SetValue(simulator, low);
				return answer;
			}
			if (!Addressed(high))
			{
				return answer;
			}

			switch (low)
			{
				case 0x00:
					// OFF
					arcLevel.SetValue(simulator, (byte)0);
					return answer;
				case 0x90:
					// QUERY STATUS: the simulator's status, with bit 1 while the lamp is failed
					return answer == null ? null : Value(lampFailure ? answer.value | 0x02 : answer.value & ~0x02);
				case 0x92:
					return lampFailure ? Value(0xff) : null;
				case 0x98:
					return Value(dtr);
			}
			if (low >= 0x60 && low < 0x80)
			{
				// ADD TO GROUP, REMOVE FROM GROUP
				groups = (ushort)(low < 0x70 ? groups | (1 << (low & 0x0f)) : groups & ~(1 << (low & 0x0f)));
			}
			if (mired == null || !extended)
			{
				return answer;
			}

			ushort value = (ushort)(dtr1 << 8 | dtr);
			switch (low)
			{
				case 231:
					// SET TEMPORARY COLOUR TEMPERATURE, taken at once
					mired[selectorTc] = Math.Min(Math.Max(value, mired[128]), mired[130]);
					break;
				case 232:
					// STEP COOLER
					mired[selectorTc] = (ushort)Math.Max(mired[selectorTc] - 1, mired[128]);
					break;
				case 233:
					// STEP WARMER
					mired[selectorTc] = (ushort)Math.Min(mired[selectorTc] + 1, mired[130]);
					break;
				case 242:
					// STORE COLOUR TEMPERATURE LIMIT, DTR2 0..3: coolest, warmest, physical coolest, physical warmest
					if (dtr2 < limitSelectors.Length)
					{
						mired[limitSelectors[dtr2]] = value;
					}
					break;
				case 248:
					// QUERY COLOUR STATUS: colour temperature active
					return Value(0x20);
				case 250:
					// QUERY COLOUR VALUE: high byte, the low byte into DTR; 0xffff for one it hasn't
					ushort reported;
					if (!mired.TryGetValue(dtr == 0xe2 ? selectorTc : dtr, out reported))
					{
						reported = 0xffff;
					}
					dtr = (byte)reported;
					return Value(reported >> 8);
			}
			return answer;
		}

		public SimulatorAnswer ThreeByteCommand(byte high, byte middle, byte low)
		{
			SimulatorAnswer answer = simulator.TreeByteCommand(high, middle, low);
			SetDtr(high, low);
			if (types.Length == 0 || !Addressed(high))
			{
				return answer;
			}

			if (middle == 0xc0)
			{
				switch (low)
				{
					case 0x97:
						// version 2: the type and resolution are read per channel
						return Value(2);
					case 0x98:
						return Value(dtr);
					case 0x9a:
						return Value(types.Length);
					case 0xc5:
						// READ MEMORY LOCATION (bank DTR1, location DTR), then the next location
						if (dtr1 != 0 || dtr >= bank0.Length)
						{
							return null;
						}
						return Value(bank0[dtr++]);
				}
				return answer;
			}

			// channel commands: the third byte is the channel, 1..n
			if (low < 1 || low > types.Length)
			{
				return null;
			}
			switch (middle)
			{
				case 0xc1:
					inputValue = (ushort)((types[low - 1] == 3 ? Light() : values[low - 1]) << (16 - resolution));
					return Value(inputValue >> 8);
				case 0xc2:
					return Value(inputValue);
				case 0xc6:
				case 0xc9:
					// configuration id, feature: high byte, the low byte into DTR
					dtr = 0;
					return Value(0);
				case 0xc7:
					return Value(types[low - 1]);
				case 0xc8:
					return Value(resolution);
			}
			return answer;
		}
	}

	public static class Program
	{
		public static int Main(string[] args)
		{
			int port;
			byte ballasts = 3;
			byte couplers = 2;
			string failing = args.Length > 3 && args[3].StartsWith("fail=") ? args[3].Substring(5) : "";
			if (args.Length < 1 || !int.TryParse(args[0], out port)
				|| (args.Length > 1 && !byte.TryParse(args[1], out ballasts))
				|| (args.Length > 2 && !byte.TryParse(args[2], out couplers))
				|| (args.Length > 3 && failing.Length == 0))
			{
				Console.Error.WriteLine("usage: ControllerStandIn <port> [ballasts per port] [couplers per port] [fail=A2,B0]");
				return 1;
			}

			Controller controller = new Controller(ballasts, couplers, failing);
			port = controller.Start(port);
			Console.WriteLine("Controller stand-in on 127.0.0.1:{0}, {1} ballasts and {2} couplers per port", port, ballasts, couplers);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				Console.WriteLine(controller.Command(line) ? "done: " + line : "lines: fail A2 | ok A2 | off B | on B");
			}
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
