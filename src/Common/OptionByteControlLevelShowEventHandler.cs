/*
 * Delegate carrying one byte value named byteControlLevelShow.
 */
namespace Common
{
    public delegate void OptionByteControlLevelShowEventHandler(byte byteControlLevelShow);
}
