using System;
using System.Windows.Forms;

namespace Common
{
	/// <summary>
	/// A message sent to every listener of BroadcastMessageCenter, e.g. "actualDaliUnit" with the
	/// unit in Data1.
	/// </summary>
	public class BroadcastMessage
	{
		public string Type;
		public object Source;
		public object Data1;
		public object Data2;
		public object Data3;

		public BroadcastMessage(object source, string type, object data1, object data2, object data3)
		{
			Source = source;
			Type = type;
			Data1 = data1;
			Data2 = data2;
			Data3 = data3;
		}

		/// <summary>
		/// Calls the handler on the control's thread.
		/// </summary>
		public void InvokeHelper(Control control, BroadcastMessageInvokeHandler handler, EventArgs e)
		{
			if (control.InvokeRequired)
			{
				control.Invoke(handler, this, e);
			}
			else
			{
				handler(this, e);
			}
		}
	}
}
