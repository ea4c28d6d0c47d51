namespace DaliCommunication.Adapter
{
	/// <summary>
	/// Product and hardware ids of the controllers, as the controller reports them in its version
	/// event (productId, hardwareId) and as an update file names them.
	/// </summary>
	public class Firmware
	{
		public enum Product
		{
			None = 0,
			Magic = 1,
			Professional = 2
		}

		public enum Hardware
		{
			None = 0,
			Magic = 3,
			Professional_4_Ports_512MB = 5,
			Magic_v2 = 6,
			Professional_4_Ports_512MB_RTC = 7
		}

		/// <summary>
		/// Sending while an update runs; the update page enables its buttons only at None.
		/// </summary>
		public enum UpdaterSendMode
		{
			None,
			Sending
		}

		public static string GetNameHW(Hardware hardware)
		{
			return hardware.ToString();
		}

		public static string GetNameProduct(Product product)
		{
			return product.ToString();
		}
	}
}
