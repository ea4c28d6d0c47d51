/*
 * Forward frame formats: two-byte, three-byte, or the Syrovio format.
 */
namespace DaliCommunication
{
    public enum ForwardFrameType
    {
        DaliTwoByte,
        DaliThreeByte,
        Syrovio
    }
}
