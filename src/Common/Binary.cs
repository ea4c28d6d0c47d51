using System;

namespace Common
{
	/// <summary>
	/// Static utility functions for extracting and storing data in a byte array.
	/// </summary>
	public class Binary
	{
		/// <summary>
		/// Convert four consecutive bytes to a UInt32 integer.
		/// Convention of 4321.
		/// </summary>
		/// <param name="data">Source data array of bytes</param>
		/// <param name="index">Offset to data of zero</param>
		/// <returns>Returns data[0] + data[1]*2^8 + data[2]*2^16 + data[3]*2^24.</returns>
		public static UInt32 GetUInt32(byte[] data, int index)
		{
			uint ret = 0;
			// When the buffer is null, too short or the index is negative, the result is 0 rather
			// than an exception, so a real 0 cannot be told apart from a bad read.
			if (data != null && data.Length > index+3 && index >= 0)
			{
				// The bytes are little endian: {0x78,0x56,0x34,0x12} gives 0x12345678.
				ret = (uint)data[index];
				ret |= (uint)((uint)data[index+1] << 8);
				ret |= (uint)((uint)data[index+2] << 16);
				ret |= (uint)((uint)data[index+3] << 24);
			}
			return ret;
		}

		/// <summary>
		/// Convert two consecutive bytes to a unsigned short integer.
		/// This class is the tool used to extract 16 bit values from
		/// SampleSetConstraintsRequest and SampleSetConstraintsResponse
		/// commands.
		/// </summary>
		/// <param name="data">Source data array of bytes</param>
		/// <param name="index">Offset to data of zero</param>
		/// <returns>Returns data[0] + data[1]*256.</returns>
		public static UInt16 GetUInt16(byte[] data, int index)
		{
			ushort ret = 0;
			if (data != null && data.Length > index+1 && index >= 0)
			{
				ret = (ushort)data[index];
				// The shift promotes to int, and the cast back truncates to 16 bits.
				ret |= (ushort)(data[index+1] << 8);
			}
			return ret;
		}

		/// <summary>
		/// Convert two consecutive bytes to a signed short integer.
		/// This class is the tool used to extract 16 bit values from
		/// SampleSetConstraintsRequest and SampleSetConstraintsResponse
		/// commands.
		/// </summary>
		/// <param name="data">Source data array of bytes</param>
		/// <param name="index">Offset to data of zero</param>
		/// <returns>Returns data[0] + data[1]*256.</returns>
		public static Int16 GetInt16(byte[] data, int index)
		{
			short ret = 0;
			if (data != null && data.Length > index+1 && index >= 0)
			{
				// The low byte is widened without sign extension, and the high byte's bit 7
				// becomes the sign: {0x00,0x80} gives -32768.
				ret = (short)data[index];
				ret |= (short)(data[index+1] << 8);
			}
			return ret;
		}

		/// <summary>
		/// Store UInt32 value in little endian (Intel) data format in a byte array.
		/// </summary>
		/// <param name="data">The target data bye array.</param>
		/// <param name="index">The offset into the target array.</param>
		/// <param name="value">The integer to be stored low to high.</param>
		/// <returns>True for success.</returns>
		public static bool SetUInt32(byte[] data, int index, UInt32 value)
		{
			// Nothing is written unless all four target bytes fit, so a failed call leaves the
			// array untouched.
			if (data != null && data.Length > index+3 && index >= 0)
			{
				data[index] = (byte)(value & 0x000000FF);
				data[index+1] = (byte)((value & 0x0000FF00) >> 8);
				data[index+2] = (byte)((value & 0x00FF0000) >> 16);
				data[index+3] = (byte)((value & 0xFF000000) >> 24);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Store UShort value in little endian (Intel) data format in a byte array.
		/// </summary>
		/// <param name="data">The target data bye array.</param>
		/// <param name="index">The offset into the target array.</param>
		/// <param name="value">The integer to be stored low to high.</param>
		/// <returns>True for success.</returns>
		public static bool SetUInt16(byte[] data, int index, UInt16 value)
		{
			if (data != null && data.Length > index+1 && index >= 0)
			{
				data[index] = (byte)(value & 0x00FF);
				data[index+1] = (byte)((value & 0xFF00) >> 8);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Swap the bit order of the byte passed.
		/// DALI wants you to specify the bits in what
		/// I call a reverse order.  Bit 0 of a four byte
		/// DALI address is shared with bit 7 of the second
		/// byte.  The mapping always confuses me when I try
		/// to fit it into large values and code.
		/// </summary>
		/// <param name="b">The value to be reversed.</param>
		/// <returns>Reversed</returns>
		public static byte ReverseByte(byte b)
		{
			// Bit i moves to bit 7-i, so 0x01 becomes 0x80 and 0x06 becomes 0x60.
			byte ret = 0;
			for (byte i = 0; i < 8; i++)
			{
				if ((b & (1 << i)) != 0)
				{
					ret |= (byte)(1 << (7 - i));
				}
			}
			return ret;
		}

		/// <summary>
		/// Convert a C# string to a Null terminated character array
		/// </summary>
		/// <param name="s">The string</param>
		/// <param name="data">The target array</param>
		/// <param name="offset">The starting position in the array.</param>
		/// <returns>True on success.</returns>
		public static bool StringToBinary(string s, byte[] data, int offset)
		{
			// The string needs one byte more than its length for the terminator, so a string
			// exactly as long as the remaining space is rejected.
			if (s == null || data == null || s.Length >= data.Length-offset)
			{
				return false;
			}

			char[] cArray = s.ToCharArray();

			for (int i = 0; i < s.Length; i++)
			{
				// Each char is truncated to its low byte, so characters above 0xFF are not kept.
				data[i+offset] = (byte)cArray[i];
			}

			if (data.Length > s.Length)
			{
				data[s.Length+offset] = 0;
			}

			return true;
		}

		/// <summary>
		/// Convert a terminated character array to a string.  Will not
		/// convert past an NULL or 0xFF character.
		/// </summary>
		/// <param name="data">The source byte array.</param>
		/// <param name="offset">Starting position in data.</param>
		/// <returns>The string.  Can be "" if offset is out of range.</returns>
		public static string BinaryToString(byte[] data, byte offset)
		{
			System.Text.StringBuilder ret = new System.Text.StringBuilder();
			if (data != null && data.Length > offset)
			{
				for (int i = offset; i < data.Length; i++)
				{
					// Both 0x00 and 0xFF end the string, so erased storage filled with 0xFF reads
					// as an empty string.
					if (data[i] != 0 && data[i] != 0xFF)
					{
						ret.Append((char)data[i]);
					}
					else
					{
						break;
					}
				}
			}
			return ret.ToString();
		}

		/// <summary>
		/// Convert a byte array to a string of XX-XX-XX ... format.
		/// </summary>
		/// <param name="dataArray">The byte array to be converted.</param>
		/// <returns>The XX-XX-XX ... string.</returns>
		public static string BinaryArrayToStringDump(byte[] dataArray)
		{
			System.Text.StringBuilder ret = new System.Text.StringBuilder();

			// A null array throws here, and an empty array gives "".
			for (int i = 0; i < dataArray.Length; i++)
			{
				if (i > 0)
				{
					ret.Append("-");
				}
				ret.Append(dataArray[i].ToString("X2"));
			}
			return ret.ToString();
		}

		/// <summary>
		/// Convert a string of XX-XX-XX ... format to a byte array.
		/// </summary>
		/// <param name="s">The source string of XX-XX-XX ... format</param>
		/// <param name="dataArray">The destination byte array</param>
		/// <returns>True for success.</returns>
		public static bool StringDumpToBinaryArray(string s, byte[] dataArray)
		{
			int x = 0;
			string strRet;
			System.Collections.Generic.List<byte> binList = new System.Collections.Generic.List<byte>();

			if (s == null || s.Length == 0)
			{
				return false;
			}

			try
			{
				// The input is parsed in steps of three characters, "XX-", so "0A-FF" yields
				// {0x0A,0xFF}.
				while( x < s.Length-1 )
				{
					strRet = s.Substring(x,2);
					// A character that is not a hex digit throws, and the catch turns that into
					// false.
					byte bRet = byte.Parse(strRet, System.Globalization.NumberStyles.HexNumber);
					binList.Add(bRet);
					x+=2;
					if (x < s.Length-1)
					{
						strRet = s.Substring(x,1);
						if (strRet.CompareTo("-") != 0)
						{
							return false;
						}
					}
					x++;
				}

				// The parsed bytes are copied into the caller's array, as far as it has room.
				if (dataArray == null)
				{
					dataArray = new byte[binList.Count];
				}
				x = 0;
				for(;x<binList.Count && x<dataArray.Length;x++)
				{
					dataArray[x] = (byte)binList[x];
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Set specified bit in reference.
		/// </summary>
		/// <param name="wert">The byte or UInt32 value with a bit set.</param>
		/// <param name="bit">Which bit. (0 - 31).</param>
		public static void SetBit(ref UInt32 wert, byte bit)
		{
			if (bit < 32)
			{
				// For bit 31, 1 << 31 is negative as an int, and the cast to uint gives
				// 0x80000000.
				wert |= ((uint)(1 << bit));
			}
		}

		/// <summary>
		/// Set specified bit in reference.
		/// </summary>
		/// <param name="wert">The byte or UInt32 value with a bit set.</param>
		/// <param name="bit">Which bit. (0 - 31).</param>
		public static void SetBit(ref byte wert, byte bit)
		{
			if (bit < 32)
			{
				// For bit values 8 to 31 the shifted mask falls outside the byte, so wert stays
				// unchanged.
				wert = (byte)(wert | (byte)(1 << bit));
			}
		}

		/// <summary>
		/// Clear specified bit in reference.
		/// </summary>
		/// <param name="wert">The byte or UInt32 value with a bit to be cleared.</param>
		/// <param name="bit">Which bit. (0 - 31).</param>
		public static void ClearBit(ref UInt32 wert, byte bit)
		{
			if (bit < 32)
			{
				wert = wert & ~((uint)(1 << bit));
			}
		}

		/// <summary>
		/// Clear specified bit in reference.
		/// </summary>
		/// <param name="wert">The byte or UInt32 value with a bit to be cleared.</param>
		/// <param name="bit">Which bit. (0 - 31).</param>
		public static void ClearBit(ref byte wert, byte bit)
		{
			if (bit < 32)
			{
				wert = (byte)(wert & ~((byte)(1 << bit)));
			}
		}

		/// <summary>
		/// Checks spedified bit value.
		/// </summary>
		/// <param name="wert">The byte or UInt32 value to be checked.</param>
		/// <param name="bit">Which bit. (0 - 31).</param>
		/// <returns>True if select bit is set; Otherwise; False.</returns>
		public static bool CheckBit(UInt32 wert, byte bit)
		{
			if (bit < 32)
			{
				// The int mask is widened to long for the comparison, and for bit 31 the sign
				// extension still tests only bit 31 of a uint.
				if ((wert & (1 << bit)) != 0)
				return true;
			}
			return false;
		}
	}
}
