/*
 * Native declarations for loading a DLL and resolving and freeing its exports, for locking,
 * unlocking and freeing local memory handles, and for reading and setting GDI character spacing. A
 * handle from LoadLibrary is what GetProcAddress and FreeLibrary expect. The kernel32 entries set
 * SetLastError, so after a failure Marshal.GetLastWin32Error gives the cause;
 * SuppressUnmanagedCodeSecurity removes the runtime security stack walk on each call.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Common
{
	internal static class Win32Api
	{
		private const string KERNEL32 = "kernel32";

		/// <summary>
		/// With ExactSpelling false and the Ansi charset, the runtime binds the ANSI export
		/// LoadLibraryA.
		/// </summary>
		[DllImport(KERNEL32, ExactSpelling=false, CharSet=CharSet.Ansi, SetLastError=true, PreserveSig=true), SuppressUnmanagedCodeSecurity]
		public static extern IntPtr LoadLibrary(string lpFileName);

		[DllImport(KERNEL32, ExactSpelling=false, CharSet=CharSet.Ansi, SetLastError=true, PreserveSig=true), SuppressUnmanagedCodeSecurity]
		public extern static bool FreeLibrary (IntPtr hModule);

		/// <summary>
		/// ExactSpelling is true because kernel32 exports GetProcAddress only under that exact,
		/// suffix-free name.
		/// </summary>
		[DllImport(KERNEL32, ExactSpelling=true, CharSet=CharSet.Ansi, SetLastError=true, PreserveSig=true), SuppressUnmanagedCodeSecurity]
		public extern static IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

		[DllImport("kernel32", CharSet=CharSet.Auto, ExactSpelling=true, SetLastError=true), SuppressUnmanagedCodeSecurity]
		public static extern IntPtr LocalLock(IntPtr hMem);
		[DllImport("kernel32", ExactSpelling=true, SetLastError=true), SuppressUnmanagedCodeSecurity]
		public static extern bool LocalUnlock(IntPtr hMem);
		[DllImport("kernel32", ExactSpelling=true, SetLastError=true), SuppressUnmanagedCodeSecurity]
		public static extern IntPtr LocalFree(IntPtr hMem);

		[DllImport("gdi32.dll", CharSet=CharSet.Auto, ExactSpelling=true), SuppressUnmanagedCodeSecurity]
		public static extern int SetTextCharacterExtra(IntPtr hdc, int nCharExtra);

		[DllImport("gdi32.dll", CharSet=CharSet.Auto, ExactSpelling=true), SuppressUnmanagedCodeSecurity]
		public static extern int GetTextCharacterExtra(IntPtr hdc);
	}
}
