/*
 * Holds one addressing outcome; port and short address default to 0xff and the random address to
 * 0.
 */
namespace Common.FindUnits
{
    using DaliCommunication;

    public class AddressingResultEntry
    {
        public byte port = 0xff;
        public TypeAddressingResult result = TypeAddressingResult.Nothing;
        public byte shortAddress = 0xff;
        public uint randomAddress = 0;
    }
}
