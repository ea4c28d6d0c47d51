/*
 * Collects the string keys of program options and a static access point that forwards lookups by
 * such a key to one shared OptionData instance.
 */
namespace Common
{
    /// <summary>
    /// Constant key strings to pass to Options.GetOptionBool or GetOptionByte instead of literal
    /// text.
    /// </summary>
    public class OptionID
    {
        public const string SendCommandsAllowed = "sendCommandsAllowed";
        public const string SendConfigurationCommandsAllowed = "sendConfigurationCommandsAllowed";
        public const string BroadcastDevice = "broadcastDevice";
        public const string SimulateBehavior = "simulateBehavior";
        public const string AnalyseStatusByte = "analyseStatusByte";
        public const string HighByteSensitive16Bit = "HighByteSensitive16Bit";

        public const string StartWithOne = "startWithOne";
        public const string DeleteChannelWithoutPlugPlayType = "deleteChannelWithoutPlugPlayType";
        public const string GenerateAutoTitel = "generateAutoTitel";
        public const string UseLan = "useLan";
        public const string UseProtocol = "useProtocol";
        public const string AutoResetReplayAnalyse = "autoResetReplayAnalyse";
        public const string DefaultLevelPhysMin = "defaultLevelPhysMin";
        public const string ByteControlLevelShow = "byteControlLevelShow";
    }


    public class Options
    {
        /// <summary>
        /// Created once and shared by every caller; replacing it changes what all later lookups
        /// return.
        /// </summary>
        public static OptionData optionData = new OptionData();

        public static bool GetOptionBool(string name)
        {
            return optionData.GetOptionBool(name);
        }

        public static byte GetOptionByte(string name)
        {
            return optionData.GetOptionByte(name);
        }
    }
}
