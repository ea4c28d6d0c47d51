using System;

namespace Common.Controls
{
	/// <summary>
	/// Zugelassene Eingabe im Textfeld einer Textbox
	/// </summary>
	public enum TypByteFormatInputMode : uint
	{
		Decimal = 0x01,
		Hex = 0x02,
		Binary = 0x04,
		Address = 0x08,
		/// <summary>
		/// This is the same bit as Address, so the two names are interchangeable and cannot be told
		/// apart in a mask.
		/// </summary>
		Address0_63 = 0x08,
		FadeRate = 0x40,
		FadeTime = 0x80,
		Percent = 0x20
	}
}
