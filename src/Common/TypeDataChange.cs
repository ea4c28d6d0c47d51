/*
 * Enumeration describing how a data value changed or was obtained.
 */
namespace Common
{
	public enum TypeDataChange
	{
		Nothing,
		Set,
		Change,
		Unchange,
		Internal,
        Invalid,
        Simulated,
        ReplyHighByte,
        LostReplyLowByte,
        SingleReplyLowByte
	}
}
