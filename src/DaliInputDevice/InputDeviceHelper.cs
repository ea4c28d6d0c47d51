/*
 * Static helpers that turn input device values into display text. GetConfigurationText lists the
 * event flags set in a button configuration id. GetPlugPlayTypeText maps the plug-and-play type
 * byte to a type name.
 */
using System;
using System.Text;

using Common;

namespace DaliInputDevice
{
    public class InputDeviceHelper
    {
        /// <summary>
        /// Konfigurationstext des Input-Devices ermitteln.
        /// </summary>
        public static string GetConfigurationText(ValidByte plugPlayType, ValidUInt16 configuraionFeature, UInt16 configurationId)
        {
            // Type checks come first, so a null or invalid type gives empty text even when
            // configurationId is 0.
            if (plugPlayType == null) return "";
            if (!plugPlayType.Valid) return "";

            // An id of 0 gives "disabled" for any valid type, not just buttons.
            if (configurationId == 0)
                return "disabled";

            switch (plugPlayType.Wert)
            {
                case (Byte)InputPlugPlayType.Button:         //Input Device Typ Button
                    {
                        StringBuilder strConfigurationId = new StringBuilder();
                        // Bits 0 to 7 are tested in ascending order and their names are joined
                        // with ", ". For example 0x0009 gives "short press, long press". Bits
                        // above 0x80 are ignored, so 0x0100 gives empty text even though it is not
                        // zero.
                        if ((configurationId & 0x0001) != 0)    //2^0
                            strConfigurationId.Append("short press");
                        if ((configurationId & 0x0002) != 0)    //2^1
                        {
                            if (strConfigurationId.Length != 0) strConfigurationId.Append(", ");
                            strConfigurationId.Append("short press up");
                        }
                        if ((configurationId & 0x0004) != 0)    //2^2
                        {
                            if (strConfigurationId.Length != 0) strConfigurationId.Append(", ");
                            strConfigurationId.Append("short press down");
                        }
                        if ((configurationId & 0x0008) != 0)    //2^3
                        {
                            if (strConfigurationId.Length != 0) strConfigurationId.Append(", ");
                            strConfigurationId.Append("long press");
                        }
                        if ((configurationId & 0x0010) != 0)    //2^4
                        {
                            if (strConfigurationId.Length != 0) strConfigurationId.Append(", ");
                            strConfigurationId.Append("long press up");
                        }
                        if ((configurationId & 0x0020) != 0)    //2^5
                        {
                            if (strConfigurationId.Length != 0) strConfigurationId.Append(", ");
                            strConfigurationId.Append("long press down");
                        }
                        if ((configurationId & 0x0040) != 0)    //2^6
                        {
                            if (strConfigurationId.Length != 0) strConfigurationId.Append(", ");
                            strConfigurationId.Append("double down");
                        }
                        if ((configurationId & 0x0080) != 0)    //2^7
                        {
                            if (strConfigurationId.Length != 0) strConfigurationId.Append(", ");
                            strConfigurationId.Append("switch");
                        }

                        // Every other valid type falls to the default branch and gets empty text.
                        return strConfigurationId.ToString();
                    } 

                default:
                    return "";
            }
        }


        /// <summary>
        /// Unlike GetConfigurationText, there is no null check here, so callers must pass a
        /// non-null instance.
        /// </summary>
        public static string GetPlugPlayTypeText(ValidByte plugPlayType)
        {
            if (plugPlayType.Valid)
            {
                switch (plugPlayType.Wert)
                {
                    case (Byte)InputPlugPlayType.Button:         return "Button";      //Input Device Typ Button
                    case (Byte)InputPlugPlayType.PIR:            return "PIR";         //Input Device Typ PIR
                    case (Byte)InputPlugPlayType.LightLevel:     return "Light Level"; //Input Device Typ Light-Level
                    case (Byte)InputPlugPlayType.Slider:         return "Slider";      //Input Device Typ Slider
                    case (Byte)InputPlugPlayType.Encoder:        return "Encoder";     //Input Device Typ Encoder
                    case (Byte)InputPlugPlayType.Buzzer:         return "Buzzer";      //Input Device Typ Buzzer
                    // A valid but unlisted type gives "Unknown", while an invalid type gives the
                    // empty string below.
                    default:                                    return "Unknown";
                }
            }

            return "";
        }


    }
}
