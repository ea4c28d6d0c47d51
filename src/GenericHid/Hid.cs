/*
 * Declares the hid.dll calls for finding HID interfaces and reading a device's ids, strings and
 * report sizes, with the two structures they fill.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace GenericHid
{
	/// <summary>
	/// Declarations of the Windows HID API (hid.dll) that UsbHid calls. Where the library is
	/// missing a call throws, and UsbHid takes that as no device.
	/// </summary>
	internal sealed class Hid
	{
		[StructLayout(LayoutKind.Sequential)]
		internal struct HIDD_ATTRIBUTES
		{
			/// <summary>
			/// Must hold the structure's size before HidD_GetAttributes is called.
			/// </summary>
			internal Int32 Size;
			/// <summary>
			/// USB ids are 16-bit unsigned, so ids of 0x8000 and above read as negative here.
			/// </summary>
			internal Int16 VendorID;
			internal Int16 ProductID;
			internal Int16 VersionNumber;
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct HIDP_CAPS
		{
			internal Int16 Usage;
			internal Int16 UsagePage;
			/// <summary>
			/// Report lengths count the report id byte in front of the data.
			/// </summary>
			internal Int16 InputReportByteLength;
			internal Int16 OutputReportByteLength;
			internal Int16 FeatureReportByteLength;
			/// <summary>
			/// Seventeen reserved words keep the later counts at their Windows offsets.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
			internal Int16[] Reserved;
			internal Int16 NumberLinkCollectionNodes;
			internal Int16 NumberInputButtonCaps;
			internal Int16 NumberInputValueCaps;
			internal Int16 NumberInputDataIndices;
			internal Int16 NumberOutputButtonCaps;
			internal Int16 NumberOutputValueCaps;
			internal Int16 NumberOutputDataIndices;
			internal Int16 NumberFeatureButtonCaps;
			internal Int16 NumberFeatureValueCaps;
			internal Int16 NumberFeatureDataIndices;
		}

		/// <summary>
		/// Gives the interface class GUID of HID devices, for SetupDiGetClassDevs.
		/// </summary>
		[DllImport("hid.dll", SetLastError = true)]
		internal static extern void HidD_GetHidGuid(ref Guid HidGuid);

		[DllImport("hid.dll", SetLastError = true)]
		internal static extern bool HidD_GetAttributes(SafeFileHandle HidDeviceObject, ref HIDD_ATTRIBUTES Attributes);

		[DllImport("hid.dll", SetLastError = true)]
		internal static extern bool HidD_SetNumInputBuffers(SafeFileHandle HidDeviceObject, Int32 NumberBuffers);

		/// <summary>
		/// The preparsed data must be released with HidD_FreePreparsedData after HidP_GetCaps.
		/// </summary>
		[DllImport("hid.dll", SetLastError = true)]
		internal static extern bool HidD_GetPreparsedData(SafeFileHandle HidDeviceObject, ref IntPtr PreparsedData);

		[DllImport("hid.dll", SetLastError = true)]
		internal static extern bool HidD_FreePreparsedData(IntPtr PreparsedData);

		/// <summary>
		/// Returns an NTSTATUS code, not a boolean; success is HIDP_STATUS_SUCCESS, not zero.
		/// </summary>
		[DllImport("hid.dll", SetLastError = true)]
		internal static extern Int32 HidP_GetCaps(IntPtr PreparsedData, ref HIDP_CAPS Capabilities);

		/// <summary>
		/// BufferLength counts bytes; the string comes back as null-terminated UTF-16.
		/// </summary>
		[DllImport("hid.dll", SetLastError = true)]
		internal static extern bool HidD_GetProductString(SafeFileHandle HidDeviceObject, IntPtr Buffer, Int32 BufferLength);

		[DllImport("hid.dll", SetLastError = true)]
		internal static extern bool HidD_GetManufacturerString(SafeFileHandle HidDeviceObject, IntPtr Buffer, Int32 BufferLength);

		[DllImport("hid.dll", SetLastError = true)]
		internal static extern bool HidD_GetSerialNumberString(SafeFileHandle HidDeviceObject, IntPtr Buffer, Int32 BufferLength);
	}
}
