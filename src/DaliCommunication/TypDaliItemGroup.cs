/*
 * Byte item groups: Command through Signal are 0 to 4, 5 is skipped, and the last three are 6 to
 * 8.
 */
namespace DaliCommunication
{
	public enum TypDaliItemGroup : byte
	{
		Command,
		Reply,
		Unknown,
		System,
		Signal,
		UnknownCommand = 0x06,
		Updater = 0x07,
		OEL = 0x08
	}
}
