namespace DaliCommunication.Adapter.USB
{
	/// <summary>
	/// One received input report.
	/// </summary>
	public class UsbInItem
	{
		public byte[] data = null;
	}
}
