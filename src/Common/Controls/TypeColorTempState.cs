/*
 * Enumeration of states for a color temperature value, including cleared and invalid.
 */
namespace Common.Controls
{
    public enum TypeColorTempState
	{
        Clear,
        Invalid,
        MultiPort,
        SetHigh,
        Value
    }
}
