/*
 * String constants naming device properties, such as type, short name, category, device and
 * channel sizes; each value is the key text itself, so callers use these instead of literals.
 */
namespace DaliCommunication
{
    public class ConstPropertyId
    {
        public const string Type = "type";
        public const string TitelBase = "titelBase";
        public const string ShortName = "shortName";
        public const string Category = "category";
        public const string DeviceSize = "deviceSize";
        public const string ExistSubGtin = "existSubGtin";
        public const string ChannelSize = "channelSize";
        public const string PlugAndPlayType = "plugAndPlayType";
    }
}
