using System;

using Common;

namespace DaliControlGear
{
	/// <summary>
	/// Texts for control gear data; counterpart of InputDeviceHelper.
	/// </summary>
	public static class ControlGearHelper
	{
		/// <summary>
		/// The name of the DALI device type, empty while it is unknown.
		/// </summary>
		public static string GetDeviceTypeText(ValidByte deviceType)
		{
			if (deviceType.Valid)
			{
				return DaliHelper.DeviceTypeToString(deviceType.Wert);
			}
			return "";
		}
	}
}
