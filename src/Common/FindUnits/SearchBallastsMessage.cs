/*
 * Search-for-ballasts message: the constructor fixes the tag and wraps port, addressing result,
 * short address and random address in a Data object. The base class stores it as object, so
 * readers must cast data to SearchBallastsMessage.Data, which is a different type from the
 * couplers message's Data.
 */
namespace Common.FindUnits
{
    using DaliCommunication;

    public class SearchBallastsMessage : DaliMessage
    {
        public SearchBallastsMessage(byte port, TypeAddressingResult result, byte shortAddress, uint randomAddress) : base(DaliMessage.TypeTag.SearchForBallasts, new Data(port, result, shortAddress, randomAddress))
        {
        }

        public class Data
        {
            public byte port;
            public TypeAddressingResult result;
            public byte shortAddress;
            public uint randomAddress;

            public Data(byte port, TypeAddressingResult result, byte shortAddress, uint randomAddress)
            {
                this.port = port;
                this.result = result;
                this.shortAddress = shortAddress;
                this.randomAddress = randomAddress;
            }
        }
    }
}
