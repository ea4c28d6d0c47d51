using System;
using System.Collections.Generic;

namespace Common
{
	/// <summary>
	/// ArrayBuilder uses a List to provide a growing array of bytes.
	/// </summary>
	public class ArrayBuilder
	{
		/// <summary>
		/// Provides access to underlying List in order to provided current length.
		/// </summary>
		public List<Byte> Data
		{
			get { return data; }
		}

		/// <summary>
		/// Write a byte at the specified index.  Grows array if needed.
		/// </summary>
		/// <param name="index">Index in array; Zero based.</param>
		/// <param name="b">Byte value to be stored in array.</param>
		public void SetValue(int index, Byte b)
		{
			if (index < 0)
			{
				// Just ignore a negative index.
				return;
			}

			// Start out as default array.
			if (index >= data.Count)
			{
				// Any gap is padded with zeros, so writing at index 5 into an empty list gives a
				// count of 6.
				for (int i = data.Count; i <= index; i++)
				{
					data.Add((byte)0);
				}
			}

			data[index] = b;
		}

		/// <summary>
		/// Takes a C# string and stores its characters as single bytes
		/// starting at the specified offset.
		/// </summary>
		/// <param name="index">Byte index into the array; Zero based.</param>
		/// <param name="s">C# string.</param>
		public void Append(int index, string s)
		{
			if (index < 0 || s == null || s == String.Empty)
			{
				return;
			}

			char[] cString = s.ToCharArray();

			for (int i = 0; i < cString.Length; i++)
			{
				// Each character is stored as one byte truncated from its char value, and the list
				// grows as needed.
				SetValue(index + i, (Byte)cString[i]);
			}
		}
		private List<Byte> data = new List<byte>();
	}
}
