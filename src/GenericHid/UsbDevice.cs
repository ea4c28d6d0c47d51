using System;

namespace DaliCommunication.Adapter.USB
{
	/// <summary>
	/// One HID device found by UsbHid.ScanDevices: its path, ids and strings.
	/// </summary>
	public class UsbDevice
	{
		public string devicePathName = string.Empty;
		public string product = string.Empty;
		public string manufacturer = string.Empty;
		public string serial = string.Empty;
		public short vendorId = 0;
		public short productId = 0;
		public Guid classGuid = Guid.Empty;
	}
}
