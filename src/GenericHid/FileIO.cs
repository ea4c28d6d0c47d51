/*
 * Declares the kernel32 calls for opening a device path and for overlapped reads and writes that
 * complete through event handles and waits.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace DaliCommunication.Adapter.USB
{
	/// <summary>
	/// Declarations of the Windows file and event API (kernel32.dll) that UsbHid calls.
	/// </summary>
	internal sealed class FileIO
	{
		/// <summary>
		/// With this flag on CreateFile, ReadFile and WriteFile return at once and finish later,
		/// signalled through the overlapped structure's event.
		/// </summary>
		internal const Int32 FILE_FLAG_OVERLAPPED = 0x40000000;
		internal const Int32 FILE_SHARE_READ = 1;
		internal const Int32 FILE_SHARE_WRITE = 2;
		internal const UInt32 GENERIC_READ = 0x80000000;
		internal const UInt32 GENERIC_WRITE = 0x40000000;
		internal const Int32 OPEN_EXISTING = 3;
		/// <summary>
		/// WaitForMultipleObjects returns this when the timeout passes before any handle is
		/// signalled.
		/// </summary>
		internal const Int32 WAIT_TIMEOUT = 0x102;

		/// <summary>
		/// On failure the returned handle's IsInvalid is true.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		internal static extern SafeFileHandle CreateFile(String lpFileName, UInt32 dwDesiredAccess, Int32 dwShareMode, IntPtr lpSecurityAttributes, Int32 dwCreationDisposition, Int32 dwFlagsAndAttributes, Int32 hTemplateFile);

		[DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		internal static extern IntPtr CreateEvent(IntPtr SecurityAttributes, Boolean bManualReset, Boolean bInitialState, String lpName);

		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern Boolean SetEvent(IntPtr hEvent);

		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern Boolean CancelIo(SafeFileHandle hFile);

		/// <summary>
		/// The buffer is unmanaged memory, so it stays valid until an overlapped read completes.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern Boolean ReadFile(SafeFileHandle hFile, IntPtr lpBuffer, Int32 nNumberOfBytesToRead, ref Int32 lpNumberOfBytesRead, IntPtr lpOverlapped);

		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern Boolean WriteFile(SafeFileHandle hFile, Byte[] lpBuffer, Int32 nNumberOfBytesToWrite, ref Int32 lpNumberOfBytesWritten, IntPtr lpOverlapped);

		/// <summary>
		/// Returns the index of a signalled handle, counted from WAIT_OBJECT_0 which is zero, or
		/// WAIT_TIMEOUT.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern Int32 WaitForMultipleObjects(Int32 nCount, IntPtr[] lpHandles, Boolean bWaitAll, Int32 dwMilliseconds);

		/// <summary>
		/// With bWait false it reports the byte count of a finished operation without blocking.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern Boolean GetOverlappedResult(SafeFileHandle hFile, IntPtr lpOverlapped, ref Int32 lpNumberOfBytesTransferred, Boolean bWait);

		[DllImport("kernel32.dll")]
		internal static extern Int32 GetLastError();
	}
}
