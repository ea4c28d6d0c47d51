using System;

namespace DaliCommunication
{
	/// <summary>
	/// Address and command bytes for frames built by hand.
	/// </summary>
	public static class Constant
	{
		/// <summary>
		/// Broadcast command address (Const.DALI_Broadcast | Const.DALI_Cmd).
		/// </summary>
		public const byte addressBroadcast = 0xFF;

		/// <summary>
		/// Device type 7 (switching) commands storing the DTR.
		/// </summary>
		public const byte extendedCommand_Up_SwitchOnThreshold = (byte)TypeCmdNr.DALI_C_DeviceType_7_StoreDtrAsUpSwitchOnThreshold;
		public const byte extendedCommand_Up_SwitchOffThreshold = (byte)TypeCmdNr.DALI_C_DeviceType_7_StoreDtrAsUpSwithcOffThreshold;
		public const byte extendedCommand_Down_SwitchOnThreshold = (byte)TypeCmdNr.DALI_C_DeviceType_7_StoreDtrAsDownSwitchOnThreshold;
		public const byte extendedCommand_Down_SwitchOffThreshold = (byte)TypeCmdNr.DALI_C_DeviceType_7_StoreDtrAsDownSwitchOffThreshold;
		public const byte extendedCommand_ErrorHoldOffTime = (byte)TypeCmdNr.DALI_C_DeviceType_7_StoreDtrAsErrorHoldOffTime;
	}
}
