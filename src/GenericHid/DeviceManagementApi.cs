/*
 * Declares the setupapi and user32 entry points and structures for listing the device interfaces
 * of a class and for registering a window for device arrival and removal notices.
 */
using System;
using System.Runtime.InteropServices;

namespace DaliCommunication.Adapter.USB
{
	/// <summary>
	/// Declarations of the Windows setup and device notification API (setupapi.dll, user32.dll)
	/// that UsbHid calls.
	/// </summary>
	internal sealed class DeviceManagementApi
	{
		internal const Int32 DBT_DEVTYP_DEVICEINTERFACE = 5;
		/// <summary>
		/// DIGCF_PRESENT limits SetupDiGetClassDevs to devices attached now; DIGCF_INTERFACEDEVICE
		/// makes the class GUID an interface class.
		/// </summary>
		internal const Int32 DIGCF_PRESENT = 2;
		internal const Int32 DIGCF_INTERFACEDEVICE = 0x10;

		[StructLayout(LayoutKind.Sequential)]
		internal class DEV_BROADCAST_DEVICEINTERFACE
		{
			internal Int32 dbcc_size;
			internal Int32 dbcc_devicetype;
			internal Int32 dbcc_reserved;
			internal Guid dbcc_classguid;
			/// <summary>
			/// Holds only the first character of the variable-length name, so the marshalled size
			/// covers the fixed header, as a notification filter needs.
			/// </summary>
			internal Int16 dbcc_name;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		internal class DEV_BROADCAST_DEVICEINTERFACE_1
		{
			internal Int32 dbcc_size;
			internal Int32 dbcc_devicetype;
			internal Int32 dbcc_reserved;
			/// <summary>
			/// Here the GUID arrives as 16 raw bytes and the name as a fixed 255-character Unicode
			/// buffer, for reading a received notification.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.U1, SizeConst = 16)]
			internal Byte[] dbcc_classguid;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
			internal Char[] dbcc_name;
		}

		[StructLayout(LayoutKind.Sequential)]
		internal class DEV_BROADCAST_HDR
		{
			internal Int32 dbch_size;
			internal Int32 dbch_devicetype;
			internal Int32 dbch_reserved;
		}

		internal struct SP_DEVICE_INTERFACE_DATA
		{
			/// <summary>
			/// Windows requires cbSize to hold this structure's size before the call that fills it.
			/// </summary>
			internal Int32 cbSize;
			internal Guid InterfaceClassGuid;
			internal Int32 Flags;
			internal IntPtr Reserved;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		internal struct SP_DEVICE_INTERFACE_DETAIL_DATA
		{
			internal Int32 cbSize;
			internal String DevicePath;
		}

		[DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Auto)]
		internal static extern IntPtr SetupDiGetClassDevs(ref Guid ClassGuid, String Enumerator, Int32 hwndParent, Int32 Flags);

		/// <summary>
		/// Returns non-zero for each MemberIndex from 0 upward until the set runs out, then zero.
		/// </summary>
		[DllImport("setupapi.dll", SetLastError = true)]
		internal static extern Int32 SetupDiEnumDeviceInterfaces(IntPtr DeviceInfoSet, Int32 DeviceInfoData, ref Guid InterfaceClassGuid, Int32 MemberIndex, ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData);

		/// <summary>
		/// Called first with a null buffer, it fails but writes the needed size into RequiredSize.
		/// </summary>
		[DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Auto)]
		internal static extern Boolean SetupDiGetDeviceInterfaceDetail(IntPtr DeviceInfoSet, ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData, IntPtr DeviceInterfaceDetailData, Int32 DeviceInterfaceDetailDataSize, ref Int32 RequiredSize, IntPtr DeviceInfoData);

		[DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		internal static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr NotificationFilter, Int32 Flags);

		[DllImport("user32.dll", SetLastError = true)]
		internal static extern Boolean UnregisterDeviceNotification(IntPtr Handle);
	}
}
