/*
 * Links the application to a bus controller through fixed-size framed byte messages. Each send
 * builds a frame of sendOffset bytes, one channel byte and a zero-padded payload, stores the reply
 * handler for that channel and passes the frame to TransmitRawData, which derived adapters
 * override. Received chunks go through SetReceivedData, which cuts whole frames and routes each
 * one by its channel byte, either to the DALI unit or to the handler stored by the last send on
 * that channel. The receive buffer and the pending handlers are shared between the sending code
 * and the code that delivers received data, each under its own lock. Firmware support reads an
 * update file, streams its image in chunks over the Updater channel on a pool thread, and records
 * each updated controller in an XML file so a later check can compare its reported version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

using Common;

using DaliCommunication.Adapter.USB;

namespace DaliCommunication.Adapter
{
	/// <summary>
	/// Base of every adapter to the bus controller. It frames the outgoing messages, takes the
	/// incoming bytes apart and hands them to the unit, and holds the firmware file handling.
	/// A frame is sendOffset (receiveOffset) bytes, one AdapterCommunicationType byte and the
	/// payload, packageSize bytes after the offset, zero-padded.
	/// </summary>
	public class Adapter_Base : ElementDataItems
	{
		/// <summary>
		/// Steps reported to the caller of FirmwareUpdateStart.
		/// </summary>
		public enum UpdateStep
		{
			Start,
			Text,
			PasswordRequired,
			StopController,
			SwitchOffDaliPort,
			ResetCount,
			ResetStep,
			SendCount,
			SendStep,
			Disconnect,
			StartSendFirmware,
			Checksum,
			ChecksumOK,
			Error,
			Finished
		}

		/// <summary>
		/// The int is a count for SendCount and ResetCount, a 1-based index for SendStep and
		/// ResetStep, and 0 for the other steps; text is set only for Error steps, where it holds
		/// the reason or an exception message.
		/// </summary>
		public delegate void DlgUpdateStep(UpdateStep step, int data, string text);

		/// <summary>
		/// USB controllers ScanDevices looks for; the vendor and product ids are not known here,
		/// so the list is empty and a scan finds nothing.
		/// </summary>
		public static List<AdapterUsbData> usbDevices = new List<AdapterUsbData>();

		/// <summary>
		/// Descriptors built in Init; each Valid field below is created from the entry with the
		/// same name.
		/// </summary>
		protected DataItemDiscriptorList dataItemList_base = null;

		/// <summary>
		/// When this turns true, SendMessage queries the device title; Close sets it back to false.
		/// </summary>
		public ValidBool isOnline;
		public ValidBool isAvailable;
		public ValidBool logEnable;

		public DaliUnit_Base daliUnit = null;

		/// <summary>
		/// All three stay 0 until a derived adapter sets them, and while packageSize is 0
		/// SetReceivedData never cuts a frame; the received frame length is receiveOffset +
		/// packageSize.
		/// </summary>
		protected UInt32 packageSize = 0;
		protected UInt32 sendOffset = 0;
		protected UInt32 receiveOffset = 0;

		public int PackageSize
		{
			get { return (int)packageSize; }
		}

		/// <summary>
		/// Payload room after the channel byte: with packageSize 64 it is 63.
		/// </summary>
		public int UserPackageSize
		{
			get { return (int)packageSize - 1; }
		}

		/// <summary>
		/// Holds the bytes of a frame that is not yet complete between calls to SetReceivedData.
		/// </summary>
		private List<byte> receiveBuffer = new List<byte>();
		private object receiveLocker = new object();

		/// <summary>
		/// One reply handler per channel, replaced by every send on it. Option replies carry the
		/// option id, so several option requests may be pending at once.
		/// </summary>
		private class PendingReply
		{
			/// <summary>
			/// Stored as a plain Delegate and cast back to the channel's delegate type in
			/// ReceiveFrame; tag is handed back unchanged, and id is the option id from package[1],
			/// or -1 when the package is shorter.
			/// </summary>
			public Delegate dlg;
			public object tag;
			public int id;

			public PendingReply(Delegate dlg, object tag, int id)
			{
				this.dlg = dlg;
				this.tag = tag;
				this.id = id;
			}
		}
		/// <summary>
		/// When 16 option requests are waiting, a new one drops the oldest, so the oldest can no
		/// longer be matched by id.
		/// </summary>
		private const int optionPendingMax = 16;
		private object pendingLocker = new object();
		private PendingReply pendingConfiguration = null;
		private PendingReply pendingDisk = null;
		private PendingReply pendingUpdater = null;
		/// <summary>
		/// Unlike option handlers, the ping, configuration, disk and updater handlers are not
		/// cleared when a reply arrives, so every later reply on that channel reaches the last
		/// handler set.
		/// </summary>
		private DlgSetPingData pendingPing = null;
		private List<PendingReply> pendingOption = new List<PendingReply>();

		public Adapter_Base()
		{
		}

		/// <summary>
		/// Derived adapters call this before use; until then logEnable and the other Valid fields
		/// are null, which is why Log checks logEnable for null. The title is created here but is
		/// not added to dataItems.
		/// </summary>
		protected void Init()
		{
			xmlName = Const.XML_Adapter_Base;
			name = "Adapter";

			dataItemList_base = new DataItemDiscriptorList();
			dataItemList_base.list.Add(new DataItemDiscriptor(ConstDI.Titel));
			dataItemList_base.list.Add(new DataItemDiscriptor(ConstDI.IsOnline));
			dataItemList_base.list.Add(new DataItemDiscriptor(ConstDI.IsAvailable));
			dataItemList_base.list.Add(new DataItemDiscriptor(ConstDI.LogEnable));

			titel = new ValidString(dataItemList_base.GetDataItemByName(ConstDI.Titel), this);
			isOnline = new ValidBool(dataItemList_base.GetDataItemByName(ConstDI.IsOnline), this);
			dataItems.Add(isOnline);
			isAvailable = new ValidBool(dataItemList_base.GetDataItemByName(ConstDI.IsAvailable), this);
			dataItems.Add(isAvailable);
			logEnable = new ValidBool(dataItemList_base.GetDataItemByName(ConstDI.LogEnable), this);
			dataItems.Add(logEnable);

			AdapterLog_DaliEvent.InitClass();
			AdapterLog_TextMesssage.InitClass();
			AdapterLog_DaliSequenceStep.InitClass();
			AdapterLog_Disk.InitClass();
			AdapterLog_Updater.InitClass();
			AdapterLog_Tester.InitClass();
			AdapterLog_Configuration.InitClass();
			AdapterLog_Ping.InitClass();
		}

		public void SetDaliUnit(DaliUnit_Base unit)
		{
			daliUnit = unit;
		}

		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// Reads the device title from the controller each time the adapter goes online.
		/// </summary>
		public override void SendMessage(ChangeMessage message)
		{
			// Only value changes of this adapter itself are looked at; the name comparison is
			// case-sensitive, and every message is still passed on to the base class.
			if (message.element == this && message.type == TypeMessage.ChangeValue)
			{
				if (String.Compare(message.name, ConstDI.IsOnline, false) == 0 && isOnline.Wert)
				{
					OptionSend(HelperQueryParameterOption((int)OptionId.Name), new DlgSetOptionData(DlgDeviceTitelResult), null);
				}
			}

			base.SendMessage(message);
		}

		#region open, close
		/// <summary>
		/// Drops any partial frame and all handlers, so leftover bytes cannot merge with the first
		/// frame of the new connection; the result is isOnline as it stands, since connecting is
		/// left to derived adapters.
		/// </summary>
		public virtual bool Open()
		{
			lock (receiveLocker)
			{
				receiveBuffer.Clear();
			}
			ClearPending();

			return isOnline.Wert;
		}

		public virtual bool Open(Adapter_BaseScan parDevice, bool flagNoGoOnlineProcedure)
		{
			return Open();
		}

		/// <summary>
		/// Handlers are dropped first, so a late reply reaches no caller; setting isOnline to false
		/// raises its change, and the unit is taken offline afterwards.
		/// </summary>
		public virtual void Close()
		{
			ClearPending();

			if (isOnline.Wert)
			{
				isOnline.ValidWert = false;
			}

			if (daliUnit != null)
			{
				daliUnit.GoOffline();
			}
		}

		public virtual void AdapterTerminate()
		{
		}

		private void ClearPending()
		{
			lock (pendingLocker)
			{
				pendingConfiguration = null;
				pendingDisk = null;
				pendingUpdater = null;
				pendingPing = null;
				pendingOption.Clear();
			}
		}
		#endregion

		#region scan, connect
		/// <summary>
		/// Lists the USB controllers of the given kinds; controllers on the LAN are searched
		/// separately.
		/// </summary>
		public static List<Adapter_BaseScan> ScanDevices(AdapterDevice devices)
		{
			List<Adapter_BaseScan> scanList = new List<Adapter_BaseScan>();

			foreach (AdapterUsbData usbData in usbDevices)
			{
				// An entry is skipped only when the requested kinds share no bit with its device
				// type combined with All.
				if ((devices & (usbData.deviceType | AdapterDevice.All)) == 0)
				{
					continue;
				}

				UsbHid usbHid = new UsbHid((short)usbData.vendorId, (short)usbData.productId);
				foreach (UsbDevice device in usbHid.ScanDevices())
				{
					Adapter_BaseScan scan = new Adapter_BaseScan();
					scan.name = device.product;
					scan.adapter = Const.XML_Adapter_USB;
					scan.connectionType = "USB";
					scan.serial = device.serial;
					scan.connectData = device;
					// Any device type other than Magic is treated as a Professional unit.
					scan.unitType = usbData.deviceType == AdapterDevice.Magic ? DaliUnit_Base.Unit_Type.Magic : DaliUnit_Base.Unit_Type.Professional;
					scanList.Add(scan);
				}
			}

			return scanList;
		}

		/// <summary>
		/// Builds the adapter without opening it. A LAN scan copies address and port only when
		/// connectData is a LanDevice, a USB scan passes connectData as a UsbDevice or null, and
		/// any other adapter name gives null.
		/// </summary>
		public static Adapter_Base ConnectToDevice(Adapter_BaseScan scan)
		{
			if (scan == null)
			{
				return null;
			}

			switch (scan.adapter)
			{
				case Const.XML_Adapter_LAN:
					Adapter_LAN lan = new Adapter_LAN();
					Lan.LanDevice lanDevice = scan.connectData as Lan.LanDevice;
					if (lanDevice != null)
					{
						lan.IpAddress = lanDevice.ipAddress;
						lan.Port = lanDevice.ipPort;
					}
					return lan;

				case Const.XML_Adapter_USB:
					return new Adapter_USB(scan.connectData as UsbDevice);
			}

			return null;
		}
		#endregion

		#region device titel
		/// <summary>
		/// Takes the title a scan found and the availability; the title stored in the controller
		/// is read when the adapter goes online.
		/// </summary>
		public void ReadDeviceTitel(bool available, Adapter_BaseScan scan)
		{
			// A non-empty name from the scan replaces the title; the stored title is queried only
			// when already online, otherwise SendMessage does it once the adapter goes online.
			if (scan != null && scan.name != null && scan.name.Length > 0)
			{
				titel.ValidText = scan.name;
			}
			isAvailable.ValidWert = available;

			if (isOnline.Wert)
			{
				OptionSend(HelperQueryParameterOption((int)OptionId.Name), new DlgSetOptionData(DlgDeviceTitelResult), null);
			}
		}

		public void WriteDeviceTitel(string parTitel, bool toDevice)
		{
			titel.ValidText = parTitel;

			if (toDevice)
			{
				// The buffer is one byte longer than the character count of the title.
				byte[] data = new byte[parTitel.Length + 1];
				Binary.StringToBinary(parTitel, data, 0);
				// The controller's reply goes to the same handler as a query, so the title is set
				// again from whatever the device answers.
				OptionSend(HelperSetParameterOption((int)OptionId.Name, data), new DlgSetOptionData(DlgDeviceTitelResult), null);
			}
		}

		private void DlgDeviceTitelResult(byte[] data, object tag)
		{
			// A null value means an error reply or a reply for another option, and the title is
			// then left unchanged.
			byte[] value = HelperGetParameterOption((int)OptionId.Name, data);
			if (value != null)
			{
				titel.ValidText = Binary.BinaryToString(value, 0);
			}
		}
		#endregion

		#region send
		/// <summary>
		/// Sends the frame to the controller; an adapter without a connection sends nothing.
		/// </summary>
		public virtual bool TransmitRawData(byte[] data)
		{
			return false;
		}

		/// <summary>
		/// Bytes before sendOffset stay zero and the payload is cut to packageSize - 1 bytes. For
		/// example, with sendOffset 1 and packageSize 64 the frame is 65 bytes, the type goes at
		/// index 1, up to 63 payload bytes go at 2..64, and a shorter payload leaves zeros behind
		/// it.
		/// </summary>
		private bool SendFrame(AdapterCommunicationType type, byte[] package)
		{
			byte[] frame = new byte[sendOffset + packageSize];
			frame[sendOffset] = (byte)type;
			if (package != null)
			{
				int count = Math.Min(package.Length, frame.Length - (int)sendOffset - 1);
				Array.Copy(package, 0, frame, sendOffset + 1, count);
			}
			return TransmitRawData(frame);
		}

		private void Log(Element entry)
		{
			// Entries are added as children of this adapter only while logging is switched on.
			if (logEnable != null && logEnable.Wert)
			{
				Add(entry);
			}
		}

		public bool SendDaliEvent(DaliEvent ev)
		{
			// Twelve bytes per event, the same stride ReceiveFrame uses for an event collection.
			byte[] package = new byte[12];
			ev.ToBinary(package, 0);
			Log(new AdapterLog_DaliEvent(ev, CommunicationDirection.Send));
			return SendFrame(AdapterCommunicationType.DaliEvent, package);
		}

		public bool SendDaliSequenceStep(DaliSequenceStep step)
		{
			byte[] package = new byte[UserPackageSize];
			step.ToBinary(package, 0);
			Log(new AdapterLog_DaliSequenceStep(step, CommunicationDirection.Send));
			return SendFrame(AdapterCommunicationType.DaliSequence, package);
		}

		public bool SendTextMessage(string text)
		{
			byte[] package = new byte[UserPackageSize];
			// When the text does not fit, nothing is logged or sent and the result is false.
			if (!Binary.StringToBinary(text, package, 0))
			{
				return false;
			}
			Log(new AdapterLog_TextMesssage(text, CommunicationDirection.Send));
			return SendFrame(AdapterCommunicationType.Terminal, package);
		}

		public bool SendPing(byte number, DlgSetPingData dlg)
		{
			// The handler is stored before sending, so a fast reply already finds it.
			lock (pendingLocker)
			{
				pendingPing = dlg;
			}
			Log(new AdapterLog_Ping(number, CommunicationDirection.Send));
			return SendFrame(AdapterCommunicationType.Ping, new byte[] { number });
		}

		public bool ConfigurationSend(byte[] package, DlgSetConfigurationData dlg, object parTag)
		{
			lock (pendingLocker)
			{
				// Replaces any earlier handler, so only one configuration request can be tracked;
				// a reply meant for an earlier caller reaches the newest one.
				pendingConfiguration = new PendingReply(dlg, parTag, 0);
			}
			Log(new AdapterLog_Configuration(package, CommunicationDirection.Send));
			return SendFrame(AdapterCommunicationType.Configuration, package);
		}

		public bool ConfigurationSendPersistVariable(byte[] package, DlgSetConfigurationData dlg)
		{
			return ConfigurationSend(package, dlg, null);
		}

		public bool DiskSend(byte[] package, DlgSetDiskData dlg, object parTag)
		{
			lock (pendingLocker)
			{
				pendingDisk = new PendingReply(dlg, parTag, 0);
			}
			Log(new AdapterLog_Disk(package, CommunicationDirection.Send));
			return SendFrame(AdapterCommunicationType.Disk, package);
		}

		public bool OptionSend(byte[] package, DlgSetOptionData dlg, object parTag)
		{
			lock (pendingLocker)
			{
				if (pendingOption.Count >= optionPendingMax)
				{
					pendingOption.RemoveAt(0);
				}
				// package[1] is the option id the reply is matched on; a package of one byte gets
				// -1, which no reply id matches.
				pendingOption.Add(new PendingReply(dlg, parTag, package.Length > 1 ? package[1] : -1));
			}
			return SendFrame(AdapterCommunicationType.Option, package);
		}

		private bool UpdaterSend(byte[] package, DlgSetUpdateData dlg)
		{
			lock (pendingLocker)
			{
				pendingUpdater = new PendingReply(dlg, null, 0);
			}
			Log(new AdapterLog_Updater(package[0], CommunicationDirection.Send));
			return SendFrame(AdapterCommunicationType.Updater, package);
		}

		/// <summary>
		/// Layout is command, id, value: id 3 with data { 0x41 } gives { Set, 3, 0x41 }.
		/// </summary>
		public static byte[] HelperSetParameterOption(int id, byte[] data)
		{
			byte[] package = new byte[2 + data.Length];
			package[0] = (byte)OptionCommand.locConCommandSet;
			package[1] = (byte)id;
			Array.Copy(data, 0, package, 2, data.Length);
			return package;
		}

		public static byte[] HelperQueryParameterOption(int id)
		{
			return new byte[] { (byte)OptionCommand.locConCommandQuery, (byte)id };
		}

		/// <summary>
		/// The value of an option reply for the given id, or null when the reply is an error or
		/// for another option.
		/// </summary>
		public static byte[] HelperGetParameterOption(int id, byte[] data)
		{
			// Replies use the same layout, so { command, id, a, b } gives { a, b }; a reply
			// shorter than two bytes, an error command or another id gives null.
			if (data == null || data.Length < 2 || data[1] != id || data[0] == (byte)OptionCommand.locConCommandError)
			{
				return null;
			}
			byte[] value = new byte[data.Length - 2];
			Array.Copy(data, 2, value, 0, value.Length);
			return value;
		}
		#endregion

		#region receive
		/// <summary>
		/// Collects the received bytes and dispatches every complete frame; a chunk may hold part
		/// of a frame or several frames.
		/// </summary>
		protected void SetReceivedData(byte[] data)
		{
			if (data == null)
			{
				return;
			}

			// For example, with receiveOffset 1 and packageSize 64 a frame is 65 bytes; a chunk of
			// 100 bytes yields one frame and keeps 35 bytes for the next call. Frames are cut
			// under the lock but dispatched after it is released, so handlers do not block the
			// buffering of new chunks.
			int frameSize = (int)(receiveOffset + packageSize);
			List<byte[]> frames = new List<byte[]>();
			lock (receiveLocker)
			{
				receiveBuffer.AddRange(data);
				while (frameSize > 0 && receiveBuffer.Count >= frameSize)
				{
					frames.Add(receiveBuffer.GetRange(0, frameSize).ToArray());
					receiveBuffer.RemoveRange(0, frameSize);
				}
			}

			foreach (byte[] frame in frames)
			{
				// Exceptions are swallowed per frame, so one bad frame does not stop the frames
				// after it.
				try
				{
					ReceiveFrame(frame);
				}
				catch
				{
				}
			}
		}

		private void ReceiveFrame(byte[] frame)
		{
			// Index of the first payload byte; it is held in a byte, so receiveOffset must stay
			// below 255.
			byte offset = (byte)(receiveOffset + 1);
			byte[] package = new byte[frame.Length - offset];
			Array.Copy(frame, offset, package, 0, package.Length);
			PendingReply pending = null;

			switch ((AdapterCommunicationType)frame[receiveOffset])
			{
				case AdapterCommunicationType.DaliEvent:
					ReceiveDaliEvent(new DaliEvent(frame, offset));
					break;

				case AdapterCommunicationType.DaliEventCollection:
					// package[0] is the event count, and 12-byte events start one byte after
					// offset; the loop also stops before an event would run past the frame. With
					// offset 2 and a 65-byte frame, events start at 3, 15, 27, 39 and 51, and a
					// sixth would end at 75, so at most five are read.
					for (int i = 0; i < package[0] && offset + 1 + (i + 1) * 12 <= frame.Length; i++)
					{
						ReceiveDaliEvent(new DaliEvent(frame, (byte)(offset + 1 + i * 12)));
					}
					break;

				case AdapterCommunicationType.DaliSequence:
					DaliSequenceStep step = new DaliSequenceStep(frame, offset);
					Log(new AdapterLog_DaliSequenceStep(step, CommunicationDirection.Receive));
					if (daliUnit != null && daliUnit.daliPortContainer != null)
					{
						daliUnit.daliPortContainer.SetReceivedDaliSequenceStep(step);
					}
					break;

				case AdapterCommunicationType.Terminal:
					string text = Binary.BinaryToString(package, 0);
					Log(new AdapterLog_TextMesssage(text, CommunicationDirection.Receive));
					if (daliUnit != null)
					{
						daliUnit.ReceiveTextMessage(text);
					}
					break;

				case AdapterCommunicationType.Ping:
					DlgSetPingData dlgPing;
					lock (pendingLocker)
					{
						// The handler is read under the lock and called outside it, so a handler
						// may send again without waiting on the lock.
						dlgPing = pendingPing;
					}
					Log(new AdapterLog_Ping(package[0], CommunicationDirection.Receive));
					if (dlgPing != null)
					{
						dlgPing(package[0]);
					}
					break;

				case AdapterCommunicationType.Configuration:
					lock (pendingLocker)
					{
						pending = pendingConfiguration;
					}
					Log(new AdapterLog_Configuration(package, CommunicationDirection.Receive));
					if (pending != null && pending.dlg != null)
					{
						((DlgSetConfigurationData)pending.dlg)(package, pending.tag);
					}
					break;

				case AdapterCommunicationType.Disk:
					lock (pendingLocker)
					{
						pending = pendingDisk;
					}
					Log(new AdapterLog_Disk(package, CommunicationDirection.Receive));
					if (pending != null && pending.dlg != null)
					{
						((DlgSetDiskData)pending.dlg)(package, pending.tag);
					}
					break;

				case AdapterCommunicationType.Option:
					lock (pendingLocker)
					{
						// Replies are matched by the option id in package[1]; with no match the
						// oldest waiting request takes the reply. The matched entry is removed, so
						// each request is answered once.
						int index = pendingOption.FindIndex(p => p.id == package[1]);
						if (index < 0 && pendingOption.Count > 0)
						{
							index = 0;
						}
						if (index >= 0)
						{
							pending = pendingOption[index];
							pendingOption.RemoveAt(index);
						}
					}
					if (pending != null && pending.dlg != null)
					{
						((DlgSetOptionData)pending.dlg)(package, pending.tag);
					}
					break;

				case AdapterCommunicationType.Updater:
					lock (pendingLocker)
					{
						pending = pendingUpdater;
					}
					Log(new AdapterLog_Updater(package[0], CommunicationDirection.Receive));
					if (pending != null && pending.dlg != null)
					{
						((DlgSetUpdateData)pending.dlg)(package, pending.tag);
					}
					break;
			}
		}

		private void ReceiveDaliEvent(DaliEvent daliEvent)
		{
			Log(new AdapterLog_DaliEvent(daliEvent, CommunicationDirection.Receive));
			if (daliUnit != null && daliUnit.daliPortContainer != null)
			{
				daliUnit.daliPortContainer.SetReceivedDaliEvent(daliEvent);
			}
		}
		#endregion

		#region firmware
		/// <summary>
		/// Firmware bytes sent in one Updater data frame: command, 32-bit offset, 16-bit length.
		/// </summary>
		private const int firmwareHeader = 7;
		/// <summary>
		/// Milliseconds to wait for each reply during an update; firmwareResetSeconds is the
		/// countdown reported after the final command.
		/// </summary>
		private const int firmwareTimeout = 2000;
		private const int firmwareResetSeconds = 10;

		private FirmwareEntry firmwareUpdateEntry = null;
		private FirmwareEntryHardware firmwareUpdateEntryHW = null;
		private FirmwareEntry firmwareCreateEntry = null;
		private Firmware.UpdaterSendMode firmwareUpdateSendMode = Firmware.UpdaterSendMode.None;
		/// <summary>
		/// Set by FirmwareControllerCheck; while it is null, FirmwareUpdatedWrite records nothing.
		/// </summary>
		private string firmwareFolder = null;

		public string FirmwareUpdateVersion
		{
			// Major and minor joined by a dot, for example "2.5".
			get { return firmwareUpdateEntry == null ? string.Empty : firmwareUpdateEntry.versionMajor.ToString() + "." + firmwareUpdateEntry.versionMinor.ToString(); }
		}

		public string FirmwareUpdateDate
		{
			get { return firmwareUpdateEntryHW == null ? string.Empty : firmwareUpdateEntryHW.dt.ToString(); }
		}

		public Firmware.Hardware FirmwareUpdateHW
		{
			get { return firmwareUpdateEntryHW == null ? Firmware.Hardware.None : firmwareUpdateEntryHW.idHw; }
		}

		public Firmware.Product FirmwareUpdateProduct
		{
			get { return firmwareUpdateEntry == null ? Firmware.Product.None : firmwareUpdateEntry.idProduct; }
		}

		public int FirmwareUpdateSize
		{
			get { return firmwareUpdateEntryHW == null ? 0 : firmwareUpdateEntryHW.size; }
		}

		public Firmware.UpdaterSendMode FirmwareUpdateSendMode
		{
			get { return firmwareUpdateSendMode; }
		}

		public void FirmwareDataReset()
		{
			firmwareUpdateEntry = null;
			firmwareUpdateEntryHW = null;
		}

		/// <summary>
		/// Reads an update file (a FirmwareEntry as written by FirmwareFileCreateStart) and keeps
		/// it when it holds a valid image for the given product and hardware.
		/// </summary>
		public bool FirmwareUpdateFileRead(string file, Firmware.Product product, Firmware.Hardware hardware)
		{
			// The previous image is dropped first, so a failed or non-matching read leaves no
			// valid update.
			FirmwareDataReset();

			FirmwareEntry entry = new FirmwareEntry();
			XmlReader reader = new XmlReader();
			reader.Open(file, XmlMode.None, string.Empty);
			try
			{
				// Only the first FirmwareEntry element is read; the rest of the file is skipped.
				while (reader.Xml.Read())
				{
					if (reader.Xml.NodeType == System.Xml.XmlNodeType.Element && reader.Xml.Name == "FirmwareEntry")
					{
						entry.ReadXml(reader);
						break;
					}
				}
			}
			finally
			{
				reader.Xml.Close();
			}

			if (entry.idProduct != product)
			{
				return false;
			}
			// The first hardware entry with the requested id that passes isValid is kept, together
			// with its parent entry.
			foreach (FirmwareEntryHardware entryHW in entry.entryHW)
			{
				if (entryHW.idHw == hardware && entryHW.isValid())
				{
					firmwareUpdateEntry = entry;
					firmwareUpdateEntryHW = entryHW;
					return true;
				}
			}
			return false;
		}

		public bool FirmwareUpdateFileIsValid()
		{
			return firmwareUpdateEntry != null && firmwareUpdateEntryHW != null;
		}

		/// <summary>
		/// Stops the controller with the password, switches the DALI ports off, sends the image
		/// over the Updater channel, compares the checksum and starts the update. Runs on a worker
		/// thread and reports each step to dlg.
		/// </summary>
		public bool FirmwareUpdateStart(DlgUpdateStep dlg, string password)
		{
			// Refused without a valid file, while offline, or while a run is already active. The
			// mode is set before queueing, so a second call is refused at once, and the finally
			// block resets it even after an error.
			if (!FirmwareUpdateFileIsValid() || !isOnline.Wert || firmwareUpdateSendMode != Firmware.UpdaterSendMode.None)
			{
				return false;
			}

			firmwareUpdateSendMode = Firmware.UpdaterSendMode.Sending;
			ThreadPool.QueueUserWorkItem(delegate(object state)
			{
				try
				{
					FirmwareUpdateRun(dlg, password);
				}
				catch (Exception ex)
				{
					// An exception on the worker thread is reported as an Error step with its
					// message instead of escaping the pool thread.
					dlg(UpdateStep.Error, 0, ex.Message);
				}
				finally
				{
					firmwareUpdateSendMode = Firmware.UpdaterSendMode.None;
				}
			});
			return true;
		}

		private void FirmwareUpdateRun(DlgUpdateStep dlg, string password)
		{
			byte[] reply = null;
			ManualResetEvent done = new ManualResetEvent(false);
			// Both handlers store the reply and signal the same event; the event is reset before
			// every send, so an earlier signal cannot satisfy the next wait.
			DlgSetConfigurationData dlgConfiguration = delegate(byte[] data, object tag) { reply = data; done.Set(); };
			DlgSetUpdateData dlgUpdate = delegate(byte[] data, object tag) { reply = data; done.Set(); };

			dlg(UpdateStep.Start, 0, null);

			// stop the controller, the same request as a configuration upload
			dlg(UpdateStep.StopController, 0, null);
			// Stop request: command byte at 0, password from index 1, zeros after it; a null
			// password is sent as empty text.
			byte[] package = new byte[UserPackageSize];
			package[0] = (byte)TypeConfigurationCommand.Stop;
			Binary.StringToBinary(password == null ? string.Empty : password, package, 1);
			done.Reset();
			if (!ConfigurationSend(package, dlgConfiguration, null) || !done.WaitOne(firmwareTimeout))
			{
				dlg(UpdateStep.Error, 0, "Timeout");
				return;
			}
			// A reply of 2 followed by the Stop command is reported as PasswordRequired and ends
			// the run without an error step; any other reply that does not start with Stop is an
			// error.
			if (reply[0] == 2 && reply[1] == (byte)TypeConfigurationCommand.Stop)
			{
				firmwareUpdateSendMode = Firmware.UpdaterSendMode.None;
				dlg(UpdateStep.PasswordRequired, 0, null);
				return;
			}
			if (reply[0] != (byte)TypeConfigurationCommand.Stop)
			{
				dlg(UpdateStep.Error, 0, "Stop");
				return;
			}

			// The supply of every DALI port is switched off before the image is sent.
			if (daliUnit != null && daliUnit.daliPortContainer != null)
			{
				foreach (DaliPort daliPort in daliUnit.daliPortContainer)
				{
					daliPort.SupplyOff();
				}
			}
			dlg(UpdateStep.SwitchOffDaliPort, 0, null);

			// send the image
			byte[] image = firmwareUpdateEntryHW.buffer;
			// Image bytes per chunk after the 7-byte header. With UserPackageSize 63, step is 56,
			// a 1000-byte image needs (1000 + 55) / 56 = 18 chunks, and the last chunk holds 1000
			// - 17 * 56 = 48 bytes.
			int step = UserPackageSize - firmwareHeader;
			int count = (image.Length + step - 1) / step;
			dlg(UpdateStep.StartSendFirmware, 0, null);
			dlg(UpdateStep.SendCount, count, null);
			for (int i = 0; i < count; i++)
			{
				int length = Math.Min(step, image.Length - i * step);
				package = new byte[firmwareHeader + length];
				package[0] = (byte)Update.Data;
				// Bytes 1..4 carry the chunk's offset in the image and bytes 5..6 its length,
				// followed by the data.
				Binary.SetUInt32(package, 1, (uint)(i * step));
				Binary.SetUInt16(package, 5, (ushort)length);
				Array.Copy(image, i * step, package, firmwareHeader, length);
				done.Reset();
				if (!UpdaterSend(package, dlgUpdate) || !done.WaitOne(firmwareTimeout))
				{
					dlg(UpdateStep.Error, 0, "Timeout");
					return;
				}
				// The controller must echo the Data command and the same offset, or the run stops.
				if (reply[0] != (byte)Update.Data || Binary.GetUInt32(reply, 1) != (uint)(i * step))
				{
					dlg(UpdateStep.Error, 0, "Data");
					return;
				}
				dlg(UpdateStep.SendStep, i + 1, null);
			}

			// checksum
			dlg(UpdateStep.Checksum, 0, null);
			package = new byte[9];
			package[0] = (byte)Update.Checksum;
			// Checksum request: command, 32-bit checksum at 1, 32-bit image length at 5; the reply
			// must repeat the command with 1 in its second byte.
			Binary.SetUInt32(package, 1, firmwareUpdateEntryHW.checksum);
			Binary.SetUInt32(package, 5, (uint)image.Length);
			done.Reset();
			if (!UpdaterSend(package, dlgUpdate) || !done.WaitOne(firmwareTimeout))
			{
				dlg(UpdateStep.Error, 0, "Timeout");
				return;
			}
			if (reply[0] != (byte)Update.Checksum || reply[1] != 1)
			{
				dlg(UpdateStep.Error, 0, "Checksum");
				return;
			}
			dlg(UpdateStep.ChecksumOK, 0, null);

			// the controller writes the image and resets
			UpdaterSend(new byte[] { (byte)Update.Update }, null);
			FirmwareUpdatedWrite();
			dlg(UpdateStep.ResetCount, firmwareResetSeconds, null);
			for (int i = 1; i <= firmwareResetSeconds; i++)
			{
				Thread.Sleep(1000);
				dlg(UpdateStep.ResetStep, i, null);
			}
			dlg(UpdateStep.Disconnect, 0, null);
			dlg(UpdateStep.Finished, 0, null);
		}

		#region updated controllers
		private const string firmwareUpdatedFile = "FirmwareUpdated.xml";

		/// <summary>
		/// Records the image written to this controller in the folder the last check used.
		/// </summary>
		private void FirmwareUpdatedWrite()
		{
			// Nothing is recorded without a folder from a previous check or without unit
			// properties.
			if (firmwareFolder == null || daliUnit == null || daliUnit.daliUnitProperties == null)
			{
				return;
			}

			List<FirmwareUpdatedEntry> entries = FirmwareUpdatedRead(firmwareFolder);
			FirmwareUpdatedEntry entry = new FirmwareUpdatedEntry();
			entry.versionMayor = firmwareUpdateEntry.versionMajor;
			entry.versionMinor = firmwareUpdateEntry.versionMinor;
			entry.checksum = firmwareUpdateEntryHW.checksum;
			entry.size = firmwareUpdateEntryHW.size;
			entry.dt = DateTime.Now;
			// The serial is stored in lower case, and any earlier entry with the same serial is
			// replaced, so the file keeps one entry per controller.
			entry.serial = daliUnit.daliUnitProperties.serialNumber.Text.ToLower();
			entry.gtin = daliUnit.daliUnitProperties.gtin.Text;
			entry.idHw = firmwareUpdateEntryHW.idHw;
			entry.fileNameBin = firmwareUpdateEntryHW.fileNameBin;
			entries.RemoveAll(e => e.serial == entry.serial);
			entries.Add(entry);

			XmlWriter writer = new XmlWriter();
			// The whole file is rewritten with every entry, old ones included.
			writer.Open(Path.Combine(firmwareFolder, firmwareUpdatedFile), XmlMode.None, string.Empty, Encoding.UTF8);
			writer.Xml.WriteStartDocument();
			writer.Xml.WriteStartElement("FirmwareUpdated");
			foreach (FirmwareUpdatedEntry e in entries)
			{
				writer.Xml.WriteStartElement("FirmwareUpdatedEntry");
				e.WriteXml(writer);
				writer.Xml.WriteEndElement();
			}
			writer.Xml.WriteEndElement();
			writer.Xml.WriteEndDocument();
			writer.Xml.Close();
		}

		private static List<FirmwareUpdatedEntry> FirmwareUpdatedRead(string folder)
		{
			List<FirmwareUpdatedEntry> entries = new List<FirmwareUpdatedEntry>();
			// A missing file gives an empty list, so the first record creates the file.
			string file = Path.Combine(folder, firmwareUpdatedFile);
			if (!File.Exists(file))
			{
				return entries;
			}

			XmlReader reader = new XmlReader();
			reader.Open(file, XmlMode.None, string.Empty);
			try
			{
				while (reader.Xml.Read())
				{
					if (reader.Xml.NodeType == System.Xml.XmlNodeType.Element && reader.Xml.Name == "FirmwareUpdatedEntry")
					{
						FirmwareUpdatedEntry entry = new FirmwareUpdatedEntry();
						entry.ReadXml(reader);
						entries.Add(entry);
					}
				}
			}
			finally
			{
				reader.Xml.Close();
			}
			return entries;
		}

		/// <summary>
		/// False when this controller was updated from here and now reports another firmware
		/// version than the one written.
		/// </summary>
		public bool FirmwareControllerCheck(string appDataFolder)
		{
			// The folder is kept for FirmwareUpdatedWrite even when the check returns early.
			firmwareFolder = appDataFolder;
			if (daliUnit == null || daliUnit.daliUnitProperties == null)
			{
				return true;
			}

			DaliUnitProperties properties = daliUnit.daliUnitProperties;
			foreach (FirmwareUpdatedEntry entry in FirmwareUpdatedRead(appDataFolder))
			{
				// The first entry for this serial decides; without such an entry, or while either
				// reported version is not valid, the result is true.
				if (entry.serial == properties.serialNumber.Text.ToLower() && properties.versionMajor.Valid && properties.versionMinor.Valid)
				{
					return entry.versionMayor == properties.versionMajor.Wert && entry.versionMinor == properties.versionMinor.Wert;
				}
			}
			return true;
		}
		#endregion

		#region create update file
		/// <summary>
		/// The create page names a chosen binary by its path; its bytes are read here.
		/// </summary>
		public void FirmwareFileCreateDataSet(FirmwareEntry entry)
		{
			// Hardware entries whose binary file exists get their bytes loaded, and the others
			// keep their buffer; the entry is kept either way, and FirmwareFileCreateDataIsValid
			// decides whether it can be written.
			foreach (FirmwareEntryHardware entryHW in entry.entryHW)
			{
				if (File.Exists(entryHW.fileNameBin))
				{
					entryHW.BufferFromFile(entryHW.fileNameBin);
				}
			}
			firmwareCreateEntry = entry;
		}

		public bool FirmwareFileCreateDataIsValid()
		{
			return firmwareCreateEntry != null && firmwareCreateEntry.isValid();
		}

		/// <summary>
		/// Writes the update file FirmwareUpdateFileRead reads; returns "" or the error text.
		/// </summary>
		public string FirmwareFileCreateStart(string file)
		{
			// Returns the error text instead of throwing; an exception while writing is returned
			// as its message.
			if (!FirmwareFileCreateDataIsValid())
			{
				return "No valid firmware data";
			}

			XmlWriter writer = new XmlWriter();
			try
			{
				writer.Open(file, XmlMode.None, string.Empty, Encoding.UTF8);
				writer.Xml.WriteStartDocument();
				writer.Xml.WriteStartElement("FirmwareEntry");
				firmwareCreateEntry.WriteXml(writer);
				writer.Xml.WriteEndElement();
				writer.Xml.WriteEndDocument();
				writer.Xml.Close();
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
			return string.Empty;
		}
		#endregion
		#endregion
	}
}
