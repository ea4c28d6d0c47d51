/*
 * Byte reply kinds; value 1 is not defined, Value is 0x02.
 */
namespace Common
{
    public enum TypeReply : byte
    {
        Nothing = 0x00,
        Value = 0x02,
        Timeout = 0x03,
        Invalid = 0x04
    }
}
