using System;

namespace Common
{
	/// <summary>
	/// Hands a BroadcastMessage, as sender, to every registered handler.
	/// </summary>
	public static class BroadcastMessageCenter
	{
		public static event EventHandler ReceiveEventHandler;

		public static void Send(object source, string type, object data1, object data2, object data3)
		{
			EventHandler handler = ReceiveEventHandler;
			if (handler != null)
			{
				handler(new BroadcastMessage(source, type, data1, data2, data3), EventArgs.Empty);
			}
		}
	}
}
