namespace Common.Controls
{
	/// <summary>
	/// Zugelassene Eingabe im Textfeld für Farbtemperatureinheiten
	/// </summary>
	public enum TypColorTempControlInputMode : uint
    {
        /// <summary>
        /// These values reuse bit positions from TypByteFormatInputMode (0x02, 0x40, 0x80), but
        /// with different meanings for FadeRate and FadeTime.
        /// </summary>
        Hex = 0x02,
        ColorTemperature = 0x40,
        Mired = 0x80
    }
}
