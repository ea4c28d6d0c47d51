/*
 * Byte flags for addressing protocol detail; ResultAndWarning is 0x03 and All is 0x07.
 */
namespace DaliCommunication
{
	public enum TypeAddressingProtocol : byte
	{
		Nothing		= 0x00,
		OnlyResult	= 0x01,
        BitResult = OnlyResult,
		ResultAndWarning = BitResult | BitWarning,
        BitWarning = 0x02,
        BitInfo  = 0x04,
		All = BitResult | BitWarning | BitInfo
	}
}
