/*
 * Command addressing modes, from none to broadcast, address, group or all.
 */
namespace DaliCommunication
{
	public enum TypCmdAdress
	{
		Nothing,
		Broadcast,
		Address,
		Group,
		All
	}
}
