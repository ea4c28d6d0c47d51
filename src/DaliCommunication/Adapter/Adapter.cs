/*
 * Data holders for adapters. Adapter_BaseScan carries name, connection type, serial, port count,
 * unit type and an untyped connect payload. AdapterUsbData pairs a USB vendor and product id with
 * an AdapterDevice value.
 */
namespace DaliCommunication.Adapter
{
	using Common;

	using DaliCommunication;

	public class Adapter_BaseScan
	{
		public string name = string.Empty;

		public string adapter = string.Empty;
		public string connectionType = string.Empty;

		public string serial = string.Empty;
		public int ports = 0;

		public DaliUnit_Base.Unit_Type unitType = DaliUnit_Base.Unit_Type.None;

		public object connectData = null;
	}

	public class AdapterUsbData
	{
		public int vendorId = 0;
		public int productId = 0;

		public AdapterDevice deviceType = AdapterDevice.Simulator;

		public AdapterUsbData(int parVendorId, int parProductId, AdapterDevice parDeviceType)
		{
			vendorId = parVendorId;
			productId = parProductId;
			deviceType = parDeviceType;
		}
	}
}
