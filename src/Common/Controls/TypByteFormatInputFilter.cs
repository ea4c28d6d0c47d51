/*
 * Filters are bitwise unions of TypByteFormatInputMode flags, so one mode is tested with a mask,
 * e.g. (filter & Hex) != 0; the single-mode members below serve as those masks.
 */
using System;

namespace Common.Controls
{
    public enum TypByteFormatInputFilter : uint
	{
		Decimal = (uint)TypByteFormatInputMode.Decimal,
		/// <summary>
		/// Decimal 0x01 | Hex 0x02 gives 0x03; adding Binary 0x04 on the next line gives 0x07.
		/// </summary>
		DecimalHex = (uint)(TypByteFormatInputMode.Decimal | TypByteFormatInputMode.Hex),
		DecimalHexBinary = (uint)(TypByteFormatInputMode.Decimal | TypByteFormatInputMode.Hex | TypByteFormatInputMode.Binary),
		DecimalHexBinaryAddress = 0x1F,
        /// <summary>
        /// Decimal 0x01 | Percent 0x20 gives 0x21.
        /// </summary>
        DecimalPercent = (uint)(TypByteFormatInputMode.Decimal| TypByteFormatInputMode.Percent),
        DecimalHexPercent = (uint)(TypByteFormatInputMode.Decimal | TypByteFormatInputMode.Hex | TypByteFormatInputMode.Percent),
        DecimalFadeRate = (uint)(TypByteFormatInputMode.Decimal | TypByteFormatInputMode.FadeRate),
        DecimalFadeTime = (uint)(TypByteFormatInputMode.Decimal | TypByteFormatInputMode.FadeTime),
        /// <summary>
        /// Single mode bits, for testing one mode in a filter.
        /// </summary>
        Hex = (uint)TypByteFormatInputMode.Hex,
        Binary = (uint)TypByteFormatInputMode.Binary,
        Address = (uint)TypByteFormatInputMode.Address,
        Percent = (uint)TypByteFormatInputMode.Percent,
        FadeRate = (uint)TypByteFormatInputMode.FadeRate,
        FadeTime = (uint)TypByteFormatInputMode.FadeTime
	}
}
