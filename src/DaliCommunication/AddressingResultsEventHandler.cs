/*
 * Delegate reporting an addressing result per port, with short and random address.
 */
namespace DaliCommunication
{
    public delegate void AddressingResultsEventHandler(byte port, TypeAddressingResult result, bool finish, byte shortAddress, uint randomAddress);
}
