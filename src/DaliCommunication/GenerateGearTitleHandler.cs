/*
 * Delegate returning a title string built from port, short address and index.
 */
namespace DaliCommunication
{
	public delegate string GenerateGearTitleHandler(byte port, byte shortAddress, int index);
}
