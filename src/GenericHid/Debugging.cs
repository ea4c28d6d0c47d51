using System;
using System.Runtime.InteropServices;

namespace GenericHid
{
	/// <summary>
	/// Some helpful routines for debugging
	/// </summary>
	
	internal sealed class Debugging
	{
		//use FormatMessage to get the text for system error messages returned
		//in GetLastError
		internal const Int16 FORMAT_MESSAGE_FROM_SYSTEM = 0x1000;
		/// <summary>
		/// With FORMAT_MESSAGE_FROM_SYSTEM the source argument is ignored; the string buffer is
		/// filled in place.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError=true, CharSet=CharSet.Auto)] 
		internal static extern int FormatMessage(int dwFlags, ref Int64 lpSource, 
			int dwMessageId, int dwLanguageZId, string lpBuffer, int nSize, int Arguments);
		
        internal string ResultOfAPICall( string functionName )
		{
			
			int bytes = 0;
			int errorCode = 0;
			string message = "";
			
			// 129 zero characters give room for the 128 characters allowed by nSize.
			message = new string( Convert.ToChar( 0 ), 129 );
			// Must be read first, before other calls can change the last error.
			errorCode = Marshal.GetLastWin32Error();
			
			long lpSource = 0;
			bytes = FormatMessage( FORMAT_MESSAGE_FROM_SYSTEM, ref lpSource, 
				errorCode, 0, message, 128, 0);
		
			//remove trailing CR/LF characters
			if (bytes > 2) message = message.Remove( bytes - 2, 2 );
			// When FormatMessage fails, the message stays the zero-filled buffer.
			message = "\r\n" + functionName + "\r\nResult = " + message + "\r\n";
			
			return message;
		}
	}
}
