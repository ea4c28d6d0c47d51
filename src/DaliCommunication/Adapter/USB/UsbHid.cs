using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using DaliCommunication.Adapter.USB;

namespace DaliCommunication.Adapter.USB
{
	/// <summary>
	/// Kapselt die USB-Kommunikation
	/// </summary>
	public class UsbHid
	{
		short vendorId				 = 0;                          // hexa
		short productId				 = 0;                          // hexa
		string devicePathName;
		internal bool isOpen         = false;                      // Ist das Device geöffnet?
		public string manufacturer   = "";
		public string serial         = "";
		public string product        = "";

		private IntPtr eventCancel   = IntPtr.Zero;
		private SafeFileHandle connectHandle = null;               // Handle zur Verbindung geöffnet
		private SafeFileHandle readHandle    = null;               // Handle zum lesen
		private SafeFileHandle writeHandle   = null;               // Handle zum schreiben
		private Common.ThreadEx threadIn  = null;
		private Queue inBuffer            = null;
		private int lastInNumber          = -1;

		private Common.ThreadEx	threadDelegate = null;            // Startet den Delegatenthread
		private object inBufferLocker = new object();

		public bool IsOpen
		{
			get { return isOpen; }
		}

		public short InputReportByteLength
		{
			get { return inputReportByteLength; }
		}
		
		public short OutputReportByteLength
		{
			get { return outputReportByteLength; }
		}

		public bool CheckNumber
		{
			get { return checkNumber; }
			set { checkNumber = value; }
		}

		private IntPtr deviceNotificationHandle  = IntPtr.Zero;           // Used to unregister for device notifications
		private IntPtr formHandle = IntPtr.Zero;                          // Used for device notification
		private short inputReportByteLength      = 0;                     // Input report length in bytes, including Report ID, from HidD_GetPreparsedData.
		private short outputReportByteLength     = 0;                     // Output report length in bytes, including Report ID, from HidD_GetPreparsedData.
		private bool checkNumber = true;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="vendorId">Connecter of Device</param>
		/// <param name="productId">Device-Number</param>
		/// <param name="formHandle">Handle of the main-window</param>
		public UsbHid(short vendorId, short productId, IntPtr formHandle)
		{
			this.vendorId = vendorId;
			this.productId = productId;
			this.formHandle = formHandle;
			serial = "";
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="serial">SerialNumber of Device</param>
		/// <param name="vendorId">Connecter of Device</param>
		/// <param name="productId">Device-Number</param>
		/// <param name="formHandle">Handle of the main-window</param>
		public UsbHid(string serial, short vendorId, short productId, IntPtr formHandle)
		{
			this.vendorId = vendorId;
			this.productId = productId;
			this.formHandle = formHandle;
			this.serial = serial;
		}

		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="vendorId">Connecter of Device</param>
		/// <param name="productId">Device-Number</param>
		/// <remarks>Cannot receive device notification messages</remarks>
		public UsbHid(short vendorId, short productId)
		{
			this.vendorId = vendorId;
			this.productId = productId;
			this.formHandle = IntPtr.Zero;
			serial = "";
		}

		#region Events
		/// <summary>
		/// The event handler for the <see cref="OnUsbChange"/> event.
		/// </summary>
		public delegate void UsbChangeEventHandler(TypUsbChangeEvent parEvent);
		private event UsbChangeEventHandler m_OnUsbChange;
		/// <summary>
		/// This event occurs on USB-Plug-Event <br/>
		/// (receive devicechange-message)
		/// </summary>
		public event UsbChangeEventHandler OnUsbChange
		{
			add { m_OnUsbChange += value; }
			remove { m_OnUsbChange -= value; }
		}

		/// <summary>
		/// The event handler for the ReceiveReport event.
		/// </summary>
		public delegate void ReceiveReportEventHandler(Byte[] data);
		private event ReceiveReportEventHandler m_OnReceiveReport;
		/// <summary>
		/// This event occurs on USB-Receive-Report <br/>
		/// </summary>
		public event ReceiveReportEventHandler OnReceiveReport
		{
			add { m_OnReceiveReport += value; }
			remove { m_OnReceiveReport -= value; }
		}
		#endregion
		#region Device basic function

		public bool OpenDevice(UsbDevice parDevice)
		{
			// The existing notification registration is dropped first because OpenDevice(true,
			// ...) registers again on success.
			if (deviceNotificationHandle != IntPtr.Zero)			// Notification abmelden
			{
				try
				{
					DeviceManagementApi.UnregisterDeviceNotification(deviceNotificationHandle);
				}
				catch
				{}
				deviceNotificationHandle = IntPtr.Zero;
			}

			return OpenDevice(true,parDevice);
		}

		/// <summary>
		/// Sets and sends the Initialisation-commands and Acknwoledge control transfers to open the device.
		/// </summary>
		/// <param name="changeNotification">Register for device-change-events?</param>
		/// <returns>True if a device was found.</returns>
		public bool OpenDevice(bool changeNotification, UsbDevice parDevice)
		{
			List<UsbDevice> devs = null;
			// Opening while already open closes the current device first, which also raises the
			// Close event.
			if (this.isOpen) { this.CloseDevice(); }
			if (parDevice == null)
			{
				// With no device given, the first scanned adapter with matching vendor and product
				// ID is used; if none is found nothing is opened and false is returned.
				devs = ScanDevices();
				if (devs.Count > 0) { parDevice = devs[0]; }
			}
			if (parDevice != null)
			{
				try
				{
					connectHandle = FileIO.CreateFile(parDevice.devicePathName, 0, FileIO.FILE_SHARE_READ | FileIO.FILE_SHARE_WRITE, System.IntPtr.Zero, FileIO.OPEN_EXISTING, 0, 0);
					if (!connectHandle.IsInvalid)
					{
						manufacturer = parDevice.manufacturer;
						serial = parDevice.serial;
						product = parDevice.product;
						devicePathName = parDevice.devicePathName;
						// Register to receive device notifications. 
						if (this.formHandle != IntPtr.Zero && changeNotification)
						{
							bool test = RegisterForDeviceNotifications(this.formHandle, parDevice.classGuid);
						}
						GenericHid.Hid.HIDP_CAPS capabilities = GetDeviceCapabilities(connectHandle);
						SetNumInputBuffers(connectHandle, 512);
						// The lengths reported by the capabilities include the report ID byte; one
						// is subtracted so these hold payload bytes only, and every buffer adds
						// the ID byte back. Example: a report length of 65 gives 64.
						inputReportByteLength = (byte)(capabilities.InputReportByteLength - 1);
						outputReportByteLength = (byte)(capabilities.OutputReportByteLength - 1);
						eventCancel = FileIO.CreateEvent(System.IntPtr.Zero, false, false, "");

						readHandle = FileIO.CreateFile(devicePathName,
											  FileIO.GENERIC_READ,
											  FileIO.FILE_SHARE_READ | FileIO.FILE_SHARE_WRITE,
											  System.IntPtr.Zero,
											  FileIO.OPEN_EXISTING,
											  FileIO.FILE_FLAG_OVERLAPPED,
											  0);
						if (readHandle.IsInvalid)
						{ throw new Exception(); }

						writeHandle = FileIO.CreateFile(devicePathName,
											  FileIO.GENERIC_WRITE,
											  FileIO.FILE_SHARE_READ,
											  System.IntPtr.Zero,
											  FileIO.OPEN_EXISTING,
											  0,
											  0);
						if (writeHandle.IsInvalid)
						{ throw new Exception(); }
						// The receive threads start before isOpen is set, so Write calls made from
						// them during startup return false.
						StartThreadReceive();
						isOpen = true;
						if (m_OnUsbChange != null)
						{ m_OnUsbChange(TypUsbChangeEvent.Open); }
					}
				}
				catch (Exception exception)
				{
					// Any handle opened before the failure is closed here; a handle never assigned
					// in this attempt is still null and skipped.
					if (connectHandle != null) { connectHandle.Close(); }
					if (readHandle != null) { readHandle.Close(); }
					if (writeHandle != null) { writeHandle.Close(); }
					isOpen = false;
				}
			}
			return isOpen;
		}

		public void CloseDevice()
		{
			manufacturer = "";
			serial = "";
			product = "";
			this.CloseDevice(true);
		}

		/// <summary>
		/// Such alle DALI-HID_USB-Device.
		/// </summary>
		/// <returns></returns>
		public List<UsbDevice> ScanDevices()
		{
			List<UsbDevice> retDevices = new List<UsbDevice>();
			SafeFileHandle connectHandle = null;
			try
			{
				Guid guid = new Guid();
				// Room for at most 128 interface paths; entries left unfilled stay null.
				string[] devDevices = new string[128];
				GenericHid.Hid.HidD_GetHidGuid(ref guid);

				FindDeviceFromGuid(guid, ref devDevices);
				GenericHid.Hid.HIDD_ATTRIBUTES deviceAttributes = new GenericHid.Hid.HIDD_ATTRIBUTES();
				foreach (string dev in devDevices)
				{
					// Access 0 opens the device for attribute and string queries only, so devices
					// held open elsewhere can still be inspected.
					connectHandle = FileIO.CreateFile(dev, 0, FileIO.FILE_SHARE_READ | FileIO.FILE_SHARE_WRITE, IntPtr.Zero, FileIO.OPEN_EXISTING, 0, 0);
					if (!connectHandle.IsInvalid)
					{
						deviceAttributes.Size = Marshal.SizeOf(deviceAttributes);
						if (GenericHid.Hid.HidD_GetAttributes(connectHandle, ref deviceAttributes))
						{
							if (deviceAttributes.VendorID == vendorId & deviceAttributes.ProductID == productId)
							{
								UsbDevice dd = new UsbDevice();
								dd.devicePathName = dev;
								dd.productId = productId;
								dd.vendorId = vendorId;
								dd.classGuid = guid;
								// The buffer of 126 bytes is reused for all three string queries;
								// a string that does not fit makes that query return false and
								// leaves the field unset.
								IntPtr ptrStr = Marshal.AllocHGlobal(126);
								if (true == GenericHid.Hid.HidD_GetProductString(connectHandle, ptrStr, 126))
								{
									dd.product = Marshal.PtrToStringAuto(ptrStr);
								}
								if (true == GenericHid.Hid.HidD_GetManufacturerString(connectHandle, ptrStr, 126))
								{
									dd.manufacturer = Marshal.PtrToStringAuto(ptrStr);
								}
								if (true == GenericHid.Hid.HidD_GetSerialNumberString(connectHandle, ptrStr, 126))
								{
									dd.serial = Marshal.PtrToStringAuto(ptrStr);
								}
								retDevices.Add(dd);
								Marshal.FreeHGlobal(ptrStr);
							}
						}
					}
					connectHandle.Close();
				}
			}
			catch (Exception ex)
			{
				// Any failure during the scan discards all partial results, so callers see either
				// a full list or an empty one.
				retDevices.Clear();
			}
			finally
			{
				if ((connectHandle != null) && (!connectHandle.IsInvalid))
				{
					connectHandle.Close();
				}
			}
			return retDevices;
		}

		/// <summary>
		/// Play Out,Cancel Event, Close-Handles
		/// </summary>
		public void CloseDevice(bool changeNotification)
		{
			try
			{
				// The receive threads are stopped before the cancel event is set and the handles
				// are closed.
				this.StopThreadReceive();
				// Setting the cancel event wakes a read blocked in WaitForMultipleObjects, which
				// then throws CancelException out of GetInReport.
				if (!FileIO.SetEvent(eventCancel))
				{
					int lastError = FileIO.GetLastError();

				}

				if (!readHandle.IsInvalid)
				{
					if (!readHandle.IsClosed)
					{
						FileIO.CancelIo(readHandle);
					}
					readHandle.Close();
				}
				if (!connectHandle.IsInvalid) { connectHandle.Close(); }
				if (!writeHandle.IsInvalid) { writeHandle.Close(); }
				isOpen = false;
				if (m_OnUsbChange != null)
					m_OnUsbChange(TypUsbChangeEvent.Close);
				inputReportByteLength = 0;
				outputReportByteLength = 0;

				// Only with changeNotification true is the plug notification dropped; removal
				// handling passes false so the same registration still reports the adapter coming
				// back.
				if (changeNotification)
				{
					if (deviceNotificationHandle != IntPtr.Zero)			// Notification abmelden
					{
						try
						{
							DeviceManagementApi.UnregisterDeviceNotification(deviceNotificationHandle);
						}
						catch
						{}
						deviceNotificationHandle = IntPtr.Zero;
					}
				}
			}
			catch
			{}
		}

		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern bool CloseHandle(IntPtr hObject);

		internal void PrepareForOverlappedTransfer(ref NativeOverlapped hidOverlapped, ref IntPtr eventObject)
		{
			try
			{
				eventObject = FileIO.CreateEvent(IntPtr.Zero, false, false, "");
				hidOverlapped.OffsetLow = 0;
				hidOverlapped.OffsetHigh = 0;
				hidOverlapped.EventHandle = eventObject;
			}
			catch (Exception exception)
			{
				throw;
			}
		}

		/// <summary>
		/// After a successful operation, the variables and objects associated with an overlapped operation must not be released, if the operation returns true
		/// they should be released when the event (readEvent) is signaled — that is, if WaitForSingleObject returns a nonzero value. After the event is signaled,
		/// it is safe to release these variables and objects. The WaitFormultipleObjects function can be helpful by enabling the application to wait for either
		/// user-input or for the event(receiveBoard) : it can specify two event object handles to the Kernel so that it returns when either one
		/// of the events occurs.
		/// </summary>
		/// <remarks>Sets both the event and the cancel-port, but neither write- nor receive-queue are effeted.</remarks>
		/// <param name="connectHandle">Handle to connect/info-device (device-object)</param>
		/// <param name="readHandle">Handle to read-data</param>
		/// <param name="writeHandle">Handle to write-data</param>
		internal void CancelTransfer(SafeFileHandle connectHandle, SafeFileHandle readHandle, SafeFileHandle writeHandle)
		{
			try
			{
				if (!connectHandle.IsInvalid) { connectHandle.Close(); }	// Get rid of device object handle.
				if (!readHandle.IsInvalid) { if (!readHandle.IsClosed) { FileIO.CancelIo(readHandle); } readHandle.Close(); }
				if (!writeHandle.IsInvalid) { writeHandle.Close(); }
			}
			catch (Exception exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Find out what happened.
		/// </summary>
		/// <param name="parDevice">Message describing the event.</param>
		public TypUsbChangeEvent DeviceChanged(string parDevice, bool parRemove)
		{
			TypUsbChangeEvent typEvent = TypUsbChangeEvent.None;
			if (DeviceNameMatch(parDevice))
			{
				if (parRemove)
				{
					typEvent = TypUsbChangeEvent.Remove;
					// On removal the device is closed but the notification stays registered, so a
					// later insert can reopen it.
					CloseDevice(false);
				}
				else
				{
					typEvent = TypUsbChangeEvent.Insert;
					if (!isOpen)
					{ OpenDevice(false, null); }
				}
			}
			return typEvent;
		}

		// Open the device on arrival and attempt to find it on removal.
		// To open the device on arrival, search for the device path name, which is contained
		// in the message sent to the OnDeviceChange procedure.
		// To set up notifications so that your application receives these messages,
		// see RegisterForDeviceNotification.
		internal void OnDeviceChange(ref Message m)
		{
			// WM_DEVICECHANGE messages are sent for more events than arrival and removal of devices.
			// Ignore other events.
			try
			{
				IntPtr temp = m.WParam;
				const int deviceArrival = 0x8000;     // DBT_DEVICEARRIVAL
				const int deviceRemoveComplete = 0x8004;     // DBT_DEVICEREMOVECOMPLETE

				switch (temp.ToInt32())
				{
					// Called upon device arrival or removal
					case (deviceArrival):
						if (DeviceNameMatch(m))
						{
							if (m_OnUsbChange != null)
								m_OnUsbChange(TypUsbChangeEvent.Insert);

							// The Insert event is raised before the open attempt, so handlers run
							// before the Open event.
							if (!isOpen) OpenDevice(false, null);
						}
						break;
					case (deviceRemoveComplete):
						// A removal is only looked at while a device is open, because the match
						// compares against the path of the opened device.
						if (isOpen)
						{
							if (DeviceNameMatch(m))
							{
								if (m_OnUsbChange != null)
								{ m_OnUsbChange(TypUsbChangeEvent.Remove); }
								CloseDevice(false);
							}
						}
						break;
				}
			}
			catch
			{
			}
		}

		#endregion

		#region write / command
		/// <summary>
		/// Sendet ein OutputReport.
		/// </summary>
		/// <param name="buffer"></param>
		/// <returns>Kommunikationsbytefolge</returns>
		public bool Write(byte[] buffer)
		{
			if (!isOpen)
				return false;

			// The payload is truncated to the output report length and a shorter payload is
			// zero-padded, because the report written is always outputReportByteLength + 1 bytes
			// long.
			byte transferNumber = (byte)((buffer.Length > this.outputReportByteLength) ? this.outputReportByteLength : buffer.Length);
			byte[] commBytes = new byte[this.outputReportByteLength + 1];

			for (int byteNumber = 0; byteNumber < transferNumber; byteNumber++)
			{
				commBytes[byteNumber + 1] = buffer[byteNumber];
			}

			// Byte 0 is the report ID, always 0 here; payload starts at index 1.
			commBytes[0] = 0;

			int bytsNumber = 0;

			if (!writeHandle.IsInvalid && !writeHandle.IsClosed)
			{
				return FileIO.WriteFile(writeHandle, commBytes, commBytes.Length, ref bytsNumber, System.IntPtr.Zero);
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region In-Report
		/// <summary>
		///  Reads an input report from the device.
		/// </summary>
		/// <returns>The received report, or null if the read failed.</returns>
		public byte[] GetInReport()
		{
			byte[] inputReportData = new byte[inputReportByteLength + 1];
			int bytesRead = 0;
			IntPtr eventObject = IntPtr.Zero;
			System.Threading.NativeOverlapped hidOverlapped = new NativeOverlapped();           // overlapped allows you to return immediately.
			IntPtr inputReportBuffer = IntPtr.Zero;
			IntPtr hidOverlappedBuffer = IntPtr.Zero;
			int numEvents = 0;
			try
			{

				// Each read gets a new auto-reset event, which is signalled when the overlapped
				// read finishes.
				PrepareForOverlappedTransfer(ref hidOverlapped, ref eventObject);       // Program event and cancel port in readHandle-async-Call
				// Set up buffers for transfers.
				inputReportBuffer = Marshal.AllocHGlobal(inputReportData.Length);
				hidOverlappedBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(hidOverlapped));
				// The OVERLAPPED structure is copied to unmanaged memory so it stays at a fixed
				// address while the kernel fills it asynchronously.
				Marshal.StructureToPtr(hidOverlapped, hidOverlappedBuffer, false);

				bool success = FileIO.ReadFile(readHandle, inputReportBuffer, inputReportData.Length, ref bytesRead, hidOverlappedBuffer);

				if (!(success))                                                     // Async
				{
					// Wait for one of 2 events: Port Receive or Event (abort)
					IntPtr[] events = { eventObject, eventCancel };
					// Index 0 of the result means the read completed and 1 means the cancel event
					// was set; with an infinite timeout WAIT_TIMEOUT does not occur.
					numEvents = FileIO.WaitForMultipleObjects(events.Length, events, false, System.Threading.Timeout.Infinite);
					int lastError = FileIO.GetLastError();

					switch (numEvents)
					{
						case 0:
							// readHandle buffer received
							success = true;
							FileIO.GetOverlappedResult(readHandle, hidOverlappedBuffer, ref bytesRead, false);
							break;
						case 1:
							// cancel event
							CancelTransfer(connectHandle, readHandle, writeHandle);
							success = false;
							throw new Common.CancelException();
						case FileIO.WAIT_TIMEOUT:
							// timeout
							CancelTransfer(connectHandle, readHandle, writeHandle);
							success = false;
							break;
						default:
							CancelTransfer(connectHandle, readHandle, writeHandle);
							success = false;
							break;
					}
				}

				if (success)
				{
					// Only the bytesRead bytes are copied; the rest of the array stays zero. Byte
					// 0 is the report ID.
					Marshal.Copy(inputReportBuffer, inputReportData, 0, bytesRead);
					return inputReportData;
				}
			}
			catch (Exception exception)
			{
				throw;
			}
			finally
			{
				Marshal.FreeHGlobal(inputReportBuffer);
				Marshal.FreeHGlobal(hidOverlappedBuffer);
				if (eventObject != IntPtr.Zero) { CloseHandle(eventObject); }
			}
			return null;
		}

		public byte[] GetInReportBlock()
		{
			return GetInReport();
		}

		public void StartThreadReceive()
		{
			inBuffer = new Queue();
			threadDelegate = new Common.ThreadEx(new Common.ThreadEx.ThreadStartEx(ThreadDelegate));
			threadDelegate.DoSleep = false;
			threadDelegate.Start();
			threadIn = new Common.ThreadEx(new Common.ThreadEx.ThreadStartEx(ThreadIn));
			threadIn.DoSleep = false;
			threadIn.Start();
		}


		public void StopThreadReceive()
		{
			if (this.threadIn != null)
			{
				this.threadIn.Terminate = true;
				// A one-byte write carrying 255 is sent so the device answers with a report, which
				// releases the blocked read in ThreadIn before the 200 ms stop wait.
				byte[] cancel = new byte[1]; cancel[0] = 255;
				Write(cancel);
				Common.ThreadExUtil.Stop(this.threadIn, 200);
			}
			this.threadIn = null;
			if (threadDelegate != null)
			{
				Common.ThreadEx.StopThread(ref threadDelegate, this.inBufferLocker);
			}
			threadDelegate = null;
			inBuffer = null;
		}

		public void ThreadIn(object sender)
		{
			try
			{
				byte[] buffer = GetInReportBlock();
				if (buffer != null)
				{
					// With checkNumber set, a report whose byte 1 equals that of the previous
					// report is taken as a repeat and dropped.
					if ((lastInNumber != buffer[1]) | (!checkNumber))
					{
						lastInNumber = buffer[1];
						//lokal sperren
						lock (this.inBufferLocker)
						{
							inBuffer.Enqueue(buffer);
							// PulseAll wakes ThreadDelegate waiting on the same locker for a
							// queued report.
							System.Threading.Monitor.PulseAll(this.inBufferLocker);
						}
					}
				}
			}
			catch
			{ }
		}

		public void ThreadDelegate(object sender)
		{
			try
			{
				Common.ThreadEx ctrl = (Common.ThreadEx)sender;
				byte[] buffer = null;
				lock (this.inBufferLocker)
				{
					// The wait ends when a report is queued or termination is requested; after a
					// stop request a queued report is dequeued but not passed on.
					while ((this.inBuffer.Count == 0) & (!ctrl.Terminate))
					{
						System.Threading.Monitor.Wait(this.inBufferLocker);
					}
					if (this.inBuffer.Count > 0)
					{ buffer = (byte[])this.inBuffer.Dequeue(); }
				}
				if ((buffer != null) & (!ctrl.Terminate))
				{
					if (m_OnReceiveReport != null)
					{
						try
						{
							// Exceptions from receive handlers are swallowed so one bad handler
							// does not end the dispatch pass.
							m_OnReceiveReport(buffer);
						}
						catch { }
					}
				}
			}
			catch
			{ }
		}

		public UsbInItem GetInData()
		{
			if (inBuffer != null)
			{
				if (inBuffer.Count > 0)
				{
					// The queue is filled with byte arrays by ThreadIn; the report is handed back
					// in a UsbInItem.
					UsbInItem retValue = new UsbInItem();
					retValue.data = (byte[])inBuffer.Dequeue();
					return retValue;
				}
			}
			return null;
		}


		/// <summary>
		/// Find all devices of a class
		/// </summary>
		/// <param name="guid">Class GUID.</param>
		/// <param name="devicePathName">String representing the path of the device to open.</param>
		/// <returns></returns>
		internal int FindDeviceFromGuid(Guid guid, ref string[] devicePathName)
		{
			IntPtr deviceInfoSet;
			DeviceManagementApi.SP_DEVICE_INTERFACE_DATA deviceInfoData = new DeviceManagementApi.SP_DEVICE_INTERFACE_DATA();
			DeviceManagementApi.SP_DEVICE_INTERFACE_DETAIL_DATA functionClassDeviceData = new DeviceManagementApi.SP_DEVICE_INTERFACE_DETAIL_DATA();
			int result = 0;
			int bufferSize = 0;
			int iSearch = 0;
			int iFound = 0;
			string szDeviceName;
			try
			{
				deviceInfoSet = DeviceManagementApi.SetupDiGetClassDevs(ref guid, null, 0, (DeviceManagementApi.DIGCF_PRESENT | DeviceManagementApi.DIGCF_INTERFACEDEVICE));
				while (true)
				{
					deviceInfoData.cbSize = Marshal.SizeOf(deviceInfoData);
					// Get information about the device interface.
					result = DeviceManagementApi.SetupDiEnumDeviceInterfaces(deviceInfoSet, 0, ref guid, iSearch, ref deviceInfoData);
					if (result == 0) break;

					// Get the interface's path string.
					DeviceManagementApi.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, ref deviceInfoData, IntPtr.Zero, 0, ref bufferSize, IntPtr.Zero);
					functionClassDeviceData.cbSize = Marshal.SizeOf(functionClassDeviceData);
					functionClassDeviceData.DevicePath = "";
					// Allocate memory for the buffer.
					IntPtr detailDataBuffer = Marshal.AllocHGlobal(bufferSize);
					// Store cbSize in the first 4 bytes of the array.
					Marshal.WriteInt32(detailDataBuffer, (IntPtr.Size == 4) ? (4 + Marshal.SystemDefaultCharSize) : 8);
					// Call SetupDiGetDeviceInterfaceDetail again.
					// This time, pass a pointer to DetailDataBuffer
					// and the returned required buffer size.
					DeviceManagementApi.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, ref deviceInfoData, detailDataBuffer, bufferSize, ref bufferSize, IntPtr.Zero);
					// The device path starts right after the 4-byte cbSize field.
					IntPtr pDevicePathName = new IntPtr(detailDataBuffer.ToInt64() + 4);
					// Get a pointer to the  string at the specified address.
					szDeviceName = Marshal.PtrToStringAuto(pDevicePathName);
					// More than 128 interfaces overflows the array; the exception is caught and -1
					// is returned.
					devicePathName[iFound] = szDeviceName;
					iFound++;
					Marshal.FreeHGlobal(detailDataBuffer);
					iSearch = iSearch + 1;
				}
			}
			catch
			{
				// -1 marks a failed enumeration; paths already written remain in the array.
				iFound = -1;
			}


			return iFound;
		}

		/// <summary>
		/// Registers an application to receive notifications when devices are attached 
		///  or removed.
		/// </summary>
		/// <param name="formHandle">Handle to the form that will receive the notifications.</param>
		/// <param name="classGuid">String containing the GUID registered via RegisterDeviceInterfaceClass.</param>
		internal bool RegisterForDeviceNotifications(IntPtr formHandle, Guid classGuid)
		{
			try
			{
				DeviceManagementApi.DEV_BROADCAST_DEVICEINTERFACE DeviceBroadcastHeader = new DeviceManagementApi.DEV_BROADCAST_DEVICEINTERFACE();
				int Size = Marshal.SizeOf(DeviceBroadcastHeader);
				DeviceBroadcastHeader.dbcc_size = Size;
				DeviceBroadcastHeader.dbcc_devicetype = DeviceManagementApi.DBT_DEVTYP_DEVICEINTERFACE;
				DeviceBroadcastHeader.dbcc_reserved = 0;
				DeviceBroadcastHeader.dbcc_classguid = classGuid;
				IntPtr DeviceBroadcastHeaderBuff = Marshal.AllocHGlobal(Size);
				Marshal.StructureToPtr(DeviceBroadcastHeader, DeviceBroadcastHeaderBuff, true);
				deviceNotificationHandle = DeviceManagementApi.RegisterDeviceNotification(formHandle, DeviceBroadcastHeaderBuff, 0);
				// This reads the buffer back into the structure before freeing it; its result is
				// not used.
				Marshal.PtrToStructure(DeviceBroadcastHeaderBuff, DeviceBroadcastHeader);
				Marshal.FreeHGlobal(DeviceBroadcastHeaderBuff);

				// A zero handle means registration failed; an exception during registration still
				// yields true.
				if (((int)deviceNotificationHandle) == IntPtr.Zero.ToInt32())
				{
					return false;
				}
			}
			catch
			{
			}
			return true;
		}

		/// <summary>
		/// Sets the number of input buffers associated with a particular HID class device object.
		/// Setting a smaller number uses less non-paged pool memory but results in the system
		/// being less likely to be able to handle a burst of input.
		/// Setting a larger number uses more non-paged pool memory but results in decreased likelihood 
		/// of lost input.
		/// 
		/// Most apps should not change the default, which for Windows 2000 is 32 and for Windows XP is 512.
		/// </summary>
		/// <param name="handle">Handle to a device.</param>
		/// <param name="numberBuffers">The number of input buffers.</param>
		/// <returns>True on success, False on failure</returns>
		internal bool SetNumInputBuffers(SafeFileHandle handle, int numBuffers)
		{
			bool result = GenericHid.Hid.HidD_SetNumInputBuffers(handle, numBuffers);
			return result;
		}

		/// <summary>
		/// Request the name of a specified usb device and compare it with the device name.
		///        
		/// </summary>
		/// <param name="m">The message that was sent to the form.</param>
		/// <returns>True on a match.</returns>
		internal bool DeviceNameMatch(Message m)
		{
			// ***
			// API function:  RegisterDeviceNotification
			//
			// Purpose: GUID_HID passes attached or removed HID devices to an event listening service.
			//          Queries about the device name, which can be passed to CreateFile(), 
			//          and the  Registry key, which is where configuration information
			//          is stored.
			//
			// Accepts:
			//  The message (a structure containing additional information about the message).
			//
			// Returns:
			//   True on a match, False if no match.
			// ***

			try
			{
				int stringSize;
				DeviceManagementApi.DEV_BROADCAST_DEVICEINTERFACE_1 DevBroadcastDeviceInterface = new DeviceManagementApi.DEV_BROADCAST_DEVICEINTERFACE_1();
				DeviceManagementApi.DEV_BROADCAST_HDR DevBroadcastHeader = new DeviceManagementApi.DEV_BROADCAST_HDR();

				Marshal.PtrToStructure(m.LParam, DevBroadcastHeader);


				// The dbch_devicetype parameter indicates that the event applies to a device interface.
				// So the structure in LParam is actually a DEV_BROADCAST_INTERFACE structure,
				// which begins with a DEV_BROADCAST_HDR.

				if (DevBroadcastHeader.dbch_devicetype == DeviceManagementApi.DBT_DEVTYP_DEVICEINTERFACE)
				{
					// The dbcc_name parameter of DevBroadcastDeviceInterface contains the device name.

					// Get the size of the name string.
					// Subtract the size of the necessary fields.

					stringSize = Convert.ToInt32((DevBroadcastHeader.dbch_size - 32) / 2);

					// The dbcc_name parameter of DevBroadcastDeviceInterface contains the device name.
					DevBroadcastDeviceInterface.dbcc_name = new char[stringSize + 1];

					Marshal.PtrToStructure(m.LParam, DevBroadcastDeviceInterface);

					// Store the device name in a string.
					string Name = new string(DevBroadcastDeviceInterface.dbcc_name, 0, stringSize);
					// The reported name is cut to the stored path length so any trailing
					// characters do not stop a case-insensitive equal compare.
					if (Name.Length > devicePathName.Length)
					{
						Name = Name.Remove(devicePathName.Length);
					}

					if (String.Compare(Name, devicePathName, true).Equals(0))
					{
						return true;
					}

				}
			}
			catch
			{
			}
			return false;
		}

		internal bool DeviceNameMatch(string parName)
		{
			parName = parName.ToLower();

			int ix = -1;
			if (devicePathName != null)
			{
				string serchname = devicePathName.ToLower();
				string deviceidstr = "deviceid";
				ix = parName.IndexOf(deviceidstr);
				// Only the text after "deviceid" is kept, then both names lose separators and
				// quote, question, hash and equals characters so differently formatted device IDs
				// can be compared as substrings.
				if (ix > 0) { ix += deviceidstr.Length; parName = parName.Substring(ix, parName.Length - ix); }
				parName = parName.Replace(@"\", "");
				parName = parName.Replace("\"", "");
				parName = parName.Replace("?", "");
				parName = parName.Replace("#", "");
				parName = parName.Replace("=", "");
				serchname = serchname.Replace(@"\", "");
				serchname = serchname.Replace("\"", "");
				serchname = serchname.Replace("?", "");
				serchname = serchname.Replace("#", "");
				serchname = serchname.Replace("=", "");
				// A match means the cleaned incoming name occurs anywhere in the cleaned stored
				// path; an empty name always matches.
				ix = serchname.IndexOf(parName);
			}
			if (ix != System.Convert.ToInt32(-1))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Retrieves a structure with information about a HID device's capabilities.
		/// </summary>
		/// <param name="hidHandle">Handle for reading.</param>
		internal GenericHid.Hid.HIDP_CAPS GetDeviceCapabilities(SafeFileHandle handle)
		{

			IntPtr preparsedData = new IntPtr();
			GenericHid.Hid.HIDP_CAPS deviceCapabilities = new GenericHid.Hid.HIDP_CAPS();

			try
			{
				// ***
				// API function: HidD_GetPreparsedData
				// Purpose: Retrieves a pointer to a buffer containing the information about the device's capabilities.
				//          Requires a valid open handle.
				// Accepts:
				//   A handle returned by CreateFile.
				//   A pointer to an uninitialized buffer.
				//
				// Returns:
				//   True on success, False on failure.
				// ***

				bool success = GenericHid.Hid.HidD_GetPreparsedData(handle, ref preparsedData);

				// ***
				// API function: HidP_GetCaps
				//
				// Purpose: Retrieves a HIDP_CAPS structure containing the 
				//          information about a top-level collection's capabilities.
				//          To get information about the other collections, if any, use HidP_GetLinkCollectionNodes.
				//
				// Accepts:
				//   A pointer returned by HidD_GetPreparsedData
				//   A pointer to a buffer for the returned HIDP_CAPS structure
				//
				// Returns:
				//   HIDP_STATUS_SUCCESS if the method completed successfully.
				//   Otherwise, an error code.
				// ***

				int result = GenericHid.Hid.HidP_GetCaps(preparsedData, ref deviceCapabilities);

				// ***
				// API function: HidD_FreePreparsedData
				//
				// Purpose:  This routine frees the top-level collection resources 
				//           that HidD_GetPreparsedData allocates.
				//
				// Accepts: A pointer returned by HidD_GetPreparsedData.
				//
				// Returns: True on success, False on failure.
				// ***

				if (result != 0)
				{
					success = GenericHid.Hid.HidD_FreePreparsedData(preparsedData);
				}
			}
			catch
			{
			}
			return deviceCapabilities;
		}

		#endregion

	}
}
