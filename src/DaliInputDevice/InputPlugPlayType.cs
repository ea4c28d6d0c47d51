/*
 * Numbers the input plug-and-play kinds from 1, so the zero default is not a member.
 */
using System.Text;

namespace DaliInputDevice
{
    public enum InputPlugPlayType : byte
    {
        Button = 1,
        PIR = 2,
        LightLevel = 3,
        Slider = 4,
        Encoder = 5,
        Buzzer = 6
    }
}
