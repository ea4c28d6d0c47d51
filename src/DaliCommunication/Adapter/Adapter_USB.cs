/*
 * Connects the DALI unit to its bus controller over USB HID: the constructor builds a UsbHid for
 * the given device's vendor and product id and routes its received reports to SetReceivedData.
 * Open opens the HID, sets the online and available flags to the result and then starts the unit's
 * go-online step, TransmitRawData writes frames while the HID is open, and Close shuts it. Without
 * a device at construction no UsbHid exists, so Open and TransmitRawData always fail.
 */
using System;

using Common;

using DaliCommunication.Adapter.USB;

namespace DaliCommunication.Adapter
{
	/// <summary>
	/// Adapter to the bus controller over USB HID. An input report is [report id][running
	/// number][type][payload]; an output report is [report id][type][payload], the report id
	/// being added by UsbHid.
	/// </summary>
	public class Adapter_USB : Adapter_Base
	{
		private UsbHid usbHid = null;
		private UsbDevice usbDevice = null;

		public Adapter_USB(UsbDevice device)
		{
			Init();

			xmlName = Const.XML_Adapter_USB;
			name = Const.Name_Adapter_USB;
			sendOffset = 0;
			receiveOffset = 2;
			packageSize = 63;

			logEnable.Wert = false;

			usbDevice = device;
			if (device != null)
			{
				usbHid = new UsbHid(device.vendorId, device.productId);
				usbHid.OnReceiveReport += new UsbHid.ReceiveReportEventHandler(SetReceivedData);
			}
		}

		public override bool Open()
		{
			return Open(null, false);
		}

		public override bool Open(Adapter_BaseScan parDevice, bool flagNoGoOnlineProcedure)
		{
			base.Open();

			bool back = false;
			if (usbHid != null)
			{
				// A scanned device handed in takes precedence, but the UsbHid stays bound to the
				// ids given at construction.
				UsbDevice device = (parDevice != null && parDevice.connectData is UsbDevice) ? (UsbDevice)parDevice.connectData : usbDevice;
				back = usbHid.OpenDevice(device);
			}

			isOnline.ValidWert = back;
			isAvailable.ValidWert = back;
			if (back && daliUnit != null && !flagNoGoOnlineProcedure)
			{
				daliUnit.GoOnline();
			}

			return isOnline.Wert;
		}

		public override void Close()
		{
			if (usbHid != null && usbHid.IsOpen)
			{
				usbHid.CloseDevice();
			}

			base.Close();
		}

		public override void AdapterTerminate()
		{
			Close();
		}

		public override bool TransmitRawData(byte[] data)
		{
			if (usbHid != null && usbHid.IsOpen)
			{
				return usbHid.Write(data);
			}
			return false;
		}

		public override string ToString()
		{
			return name + (isOnline.Wert ? ": Online" : ": Offline");
		}
	}
}
