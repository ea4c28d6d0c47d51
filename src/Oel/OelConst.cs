/*
 * Defines the byte sizes and section type tags used when OEL data is serialized into the
 * configuration binary.
 */
namespace Oel
{
    public class OelConst
    {
        public OelConst()
        { }

        /// <summary>
        /// Matches the section header the writers emit: one type byte, a 4-byte length, a 2-byte
        /// element count and a 2-byte element size, 1 + 4 + 2 + 2 = 9.
        /// </summary>
        public const byte HeaderSize = 9;
        public const byte EventListSize = 5;
        public const byte StepSize = 8;
        public const byte BallastSize = 28;
        public const byte CouplerSize = 4;
        public const byte GuidSize = 36;

        public const byte HeaderType_EventList = 0x01;
        public const byte HeaderType_Step = 0x02;
        public const byte HeaderType_Ballast = 0x03;
        public const byte HeaderType_Coupler = 0x04;
        public const byte HeaderType_JumpList = 0x05;
        public const byte HeaderType_UdpMessage = 0x06;
        public const byte HeaderType_Guid = 0x07;
        public const byte HeaderType_UdpXmlDescription = 0x08;
        public const byte HeaderType_End = 0xff;
    }
}
