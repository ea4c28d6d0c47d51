using System;

namespace Common.Controls
{
    /// <summary>
    /// Zugelassene Eingabe im Textfeld einer Textbox
    /// </summary>
    public enum TypUShortFormatInputMode : uint
    {
        Decimal = 0x01,
        Hex = 0x02
    }
}
