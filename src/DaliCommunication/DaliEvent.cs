/*
 * Represents one captured bus event as a set of byte fields plus a 32-bit time, and converts it to
 * and from three other forms. These are a 12-byte binary record (ToBinary/FromUsbBinary), a
 * 26-character hex string in angle brackets (ToStringSerialise/ParseSerialise) and readable text
 * (ToString, GetZeitString). The flag byte packs single-bit markers in its low bits and a port
 * number in its upper nibble, all read and written through the Flag properties. Constructors and
 * the Reply/ReplyYes setters fill in the type and data bytes for frames of one to three bytes, for
 * replies and for timeouts.
 */
using System;
using System.Text;

namespace DaliCommunication
{
    public class DaliEvent
    {
        /// <summary>
        /// Single-bit masks applied to flag by the FlagSelf, FlagTwice, FlagStopBit and FlagFlash
        /// properties.
        /// </summary>
        const byte twiceFlag = 0x02;
        const byte stopFlag = 0x04;
        const byte selfFlag = 0x01;
        const byte flashFlag = 0x10;

        /// <summary>
        /// The type decides which of b0–b2 carry data, both in ToString and in the ReplyYes/Reply
        /// accessors.
        /// </summary>
        public TypeDaliEventType type;
        public byte b0; // 1. byte
        public byte b1; // 2. byte

        /// <summary>
        /// Third data byte for three-byte frames; the vendorBit constructors store 0x01 here
        /// instead.
        /// </summary>
        public byte b2; // 3. byte  

        /// <summary>
        /// Packed markers: low bits through the Flag* bool properties, upper nibble through
        /// FlagPort.
        /// </summary>
        public byte flag; 

        /// <summary>
        /// ToString prints this only when it is non-zero, and CreateSimulatorReply carries it into
        /// the reply.
        /// </summary>
        public byte nr;

        public byte bitSize; // Manchester DALI === 16, Flexi === 24

        public byte delta;

        /// <summary>
        /// GetZeitString reads this as thousandths of a second; the binary record stores it
        /// little-endian.
        /// </summary>
        public uint time;


        public void Dump()
        {
        }

        public bool FlagSelf
        {
            get { if ((flag & selfFlag) != 0) return true; else return false; }
            // Clearing ANDs with the inverted mask, e.g. ~0x01 = 0xFE, so only this bit changes;
            // unchecked stops the cast of the negative int to byte from failing in a checked
            // context.
            set { if (value) flag |= selfFlag; else flag &= unchecked((byte)(~selfFlag)); }
        }

        public bool FlagTwice
        {
            get { if ((flag & twiceFlag) != 0) return true; else return false; }
            set { if (value) flag |= twiceFlag; else flag &= unchecked((byte)(~twiceFlag)); }
        }

        public bool FlagStopBit
        {
            get { if ((flag & stopFlag) != 0) return true; else return false; }
            set { if (value) flag |= stopFlag; else flag &= unchecked((byte)(~stopFlag)); }
        }

        public bool FlagFlash
        {
            get { if ((flag & flashFlag) != 0) return true; else return false; }
            set { if (value) flag |= flashFlag; else flag &= unchecked((byte)(~flashFlag)); }
        }

        public byte FlagPort
        {
            // The port is the upper four bits, so flag 0x25 gives port 2.
            get { return (byte)(flag >> 4); }
            set
            {
                // Keeps the low nibble, then ORs in the shifted port; the byte cast drops bits
                // above the nibble, so port 17 (0x110 after shifting) is stored as port 1.
                flag &= 0x0f;
                flag |= (byte)(value << 4);
            }
        }



        //--------------
        //--> Konstruktoren


        public DaliEvent()
        {
        }

        /// <summary>
        /// Plain two-byte frame; b2 and flag stay 0.
        /// </summary>
        public DaliEvent(byte highByte, byte lowByte)
        {
            type = TypeDaliEventType.TwoByte;
            b0 = highByte;
            b1 = lowByte;
        }

        public DaliEvent(byte highByte, byte lowByte, bool twice)
        {
            type = TypeDaliEventType.TwoByte;
            b0 = highByte;
            b1 = lowByte;
            FlagTwice = twice;
        }

        public DaliEvent(byte highByte, byte lowByte, byte threeByte)
        {
            type = TypeDaliEventType.ThreeByte;
            b0 = highByte;
            b1 = lowByte;
            b2 = threeByte;
        }

        /// <summary>
        /// Builds a Syrovio-type frame; the vendor bit is stored as b2 = 0x01, otherwise b2 stays
        /// 0.
        /// </summary>
        public DaliEvent(byte highByte, byte lowByte, bool vendorBit, bool twice)
        {
            type = TypeDaliEventType.Syrovio;
            b0 = highByte;
            b1 = lowByte;
            if (vendorBit) b2 = 0x01;
            FlagTwice = twice;
        }

        /// <summary>
        /// Builds a timeout reply for the given event rather than copying it. Only the source's
        /// time is used: the reply is placed one unit later (delta 1), is 8 bits wide and is marked
        /// as self-generated.
        /// </summary>
        public DaliEvent(DaliEvent daliEvent)
        {
            delta = 1;
            time = daliEvent.time + delta;
            type = TypeDaliEventType.ReplyTimeOut;
            bitSize = 8;
            FlagSelf = true;
        }

        /// <summary>
        /// Reads a 12-byte record starting at offset; the layout is the one FromUsbBinary decodes.
        /// </summary>
        public DaliEvent(byte[] data, byte offset)
        {
            FromUsbBinary(data, offset);
        }

        public DaliEvent(UInt32 time, byte delta, TypeDaliEventType type, byte highByte, byte lowByte)
        {
            this.time = time;
            this.delta = delta;
            this.type = type;
            b0 = highByte;
            b1 = lowByte;
        }

        public DaliEvent(UInt32 time, byte delta, TypeDaliEventType type, byte highByte, byte lowByte, bool vendorBit)
        {
            this.time = time;
            this.delta = delta;
            this.type = type;
            b0 = highByte;
            b1 = lowByte;
            if (vendorBit) b2 = 0x01;
        }

        /// <summary>
        /// Reply-style event with the single reply byte held in b0.
        /// </summary>
        public DaliEvent(UInt32 time, byte delta, TypeDaliEventType type, byte reply)
        {
            this.time = time;
            this.delta = delta;
            this.type = type;
            b0 = reply;
        }

        public DaliEvent(TypeDaliEventType type)
        {
            this.type = type;
        }

        public DaliEvent(TypeDaliEventType type, byte port)
        {
            this.type = type;
            FlagPort = port;
        }



        //--------------
        //--> Member


        public DaliEvent MakeCopy()
        {
            // Copies all nine fields into a new event; Clone does the same.
            DaliEvent de = new DaliEvent();
            de.type = type;
            de.b0 = b0;
            de.b1 = b1;
            de.b2 = b2;
            de.flag = flag;
            de.nr = nr;
            de.bitSize = bitSize;
            de.delta = delta;
            de.time = time;

            return de;
        }

        public DaliEvent CreateSimulatorReply()
        {
            // Like the copy constructor's timeout reply, but keeps nr and leaves time and delta at
            // 0.
            DaliEvent de = new DaliEvent();
            de.type = TypeDaliEventType.ReplyTimeOut;
            de.bitSize = 8;
            de.nr = nr;
            de.FlagSelf = true;
            return de;
        }

        public DaliEvent Clone()
        {
            DaliEvent de = new DaliEvent();
            de.time = time;
            de.delta = delta;
            de.type = type;
            de.b0 = b0;
            de.b1 = b1;
            de.b2 = b2;
            de.bitSize = bitSize;
            de.nr = nr;
            de.flag = flag;
            return de;
        }

        //--> Testaufruf
        public void TestCommand()
        {
            // Fills in fixed sample values for a two-byte command; TestReply fills in a matching
            // reply 20 units later.
            time = 1000;
            delta = 0;
            b0 = 0xFF;
            b1 = 0xA1;
            b2 = 0x00;
            type = TypeDaliEventType.TwoByte;
            bitSize = 0;
            flag = 0;
            nr = 0;

        }

        public void TestReply()
        {
            time = 1020;
            delta = 20;
            b0 = 0xa5;
            b1 = 0x00;
            b2 = 0x00;
            type = TypeDaliEventType.Reply;
            bitSize = 0;
            flag = 0;
            nr = 0;
        }



        //--> zur Anzeige als Text
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Port prefix: 0–3 print as A–D, anything higher as "?".
            switch (FlagPort)
            {
                case 0:
                    sb.Append("A: ");
                    break;
                case 1:
                    sb.Append("B: ");
                    break;
                case 2:
                    sb.Append("C: ");
                    break;
                case 3:
                    sb.Append("D: ");
                    break;
                default:
                    sb.Append("?: ");
                    break;
            }

            sb.Append(type.ToString());

            // Data bytes are printed only for the types listed. For example, port 1, TwoByte, b0
            // 0xFF, b1 0xA1 and nr 0 give "B: TwoByte 0xFFA1"; other types print only the prefix
            // and the type name.
            switch (type)
            {
                case TypeDaliEventType.OneByte:
                    sb.Append(" 0x");
                    sb.Append(b0.ToString("X2"));
                    break;
                case TypeDaliEventType.TwoByte:
                    sb.Append(" 0x");
                    sb.Append(b0.ToString("X2"));
                    sb.Append(b1.ToString("X2"));
                    break;
                case TypeDaliEventType.ThreeByte:
                    sb.Append(" 0x");
                    sb.Append(b0.ToString("X2"));
                    sb.Append(b1.ToString("X2"));
                    sb.Append(b2.ToString("X2"));
                    break;
                case TypeDaliEventType.Reply:
                    sb.Append(" 0x");
                    sb.Append(b0.ToString("X2"));
                    break;
                case TypeDaliEventType.RS232:
                    sb.Append(" 0x");
                    // RS232 types pass b0 through Common.Binary.ReverseByte before formatting it.
                    sb.Append(Common.Binary.ReverseByte(b0).ToString("X2"));
                    break;
                case TypeDaliEventType.RS232Reply:
                    sb.Append(" 0x");
                    sb.Append(Common.Binary.ReverseByte(b0).ToString("X2"));
                    break;
                case TypeDaliEventType.RS232Any:
                    sb.Append(" 0x");
                    sb.Append(Common.Binary.ReverseByte(b0).ToString("X2"));
                    break;
            }

            if (nr != 0)
            {
                sb.Append(", n=");
                sb.Append(nr.ToString());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Cache for ItemLength; 0 means it has not been computed yet.
        /// </summary>
        static int length = 0;

        public static int ItemLength
        {
            get
            {
                // Builds a serialised string from a default event and measures it: "<", then eight
                // two-digit fields (16 characters), then eight time digits, then ">", giving 26.
                // It is computed once and then reused.
                if (length == 0)
                {
                    DaliEvent x = new DaliEvent();
                    StringBuilder s = new StringBuilder("<");
                    byte b = (byte)x.type;
                    s.Append(b.ToString("X2"));
                    s.Append(x.b0.ToString("X2"));
                    s.Append(x.b1.ToString("X2"));
                    s.Append(x.b2.ToString("X2"));
                    s.Append(x.flag.ToString("X2"));
                    s.Append(x.nr.ToString("X2"));
                    s.Append(x.bitSize.ToString("X2"));
                    s.Append(x.delta.ToString("X2"));
                    s.Append(x.time.ToString("X8"));
                    s.Append(">");
                    length = s.Length;
                }
                return length;
            }
        }

        /// <summary>
        /// The field order and widths here must match the offsets in ParseSerialise and the length
        /// in ItemLength.
        /// </summary>
        public string ToStringSerialise()
        {
            StringBuilder s = new StringBuilder("<");
            byte b = (byte)type;
            s.Append(b.ToString("X2"));
            s.Append(b0.ToString("X2"));
            s.Append(b1.ToString("X2"));
            s.Append(b2.ToString("X2"));
            s.Append(flag.ToString("X2"));
            s.Append(nr.ToString("X2"));
            s.Append(bitSize.ToString("X2"));
            s.Append(delta.ToString("X2"));
            s.Append(time.ToString("X8"));
            s.Append(">");
            return s.ToString();
        }

        public static DaliEvent ParseSerialise(string s)
        {
            // Rejects strings shorter than one record, or without "<" at index 0 and ">" at index
            // 25; any characters after the record are ignored.
            if (s.Length < ItemLength) return null;
            if (s[0] != '<' || s[ItemLength - 1] != '>') return null;

            DaliEvent x = new DaliEvent();
            try
            {
                // Offsets follow ToStringSerialise: two hex digits per byte field from index 1 to
                // 16, then eight digits of time at 17–24.
                string h = s.Substring(1, 2);
                byte b = byte.Parse(h, System.Globalization.NumberStyles.HexNumber);
                // The enum cast accepts any byte value, even one with no named member.
                x.type = (TypeDaliEventType)b;
                h = s.Substring(3, 2);
                x.b0 = byte.Parse(h, System.Globalization.NumberStyles.HexNumber);
                h = s.Substring(5, 2);
                x.b1 = byte.Parse(h, System.Globalization.NumberStyles.HexNumber);
                h = s.Substring(7, 2);
                x.b2 = byte.Parse(h, System.Globalization.NumberStyles.HexNumber);
                h = s.Substring(9, 2);
                x.flag = byte.Parse(h, System.Globalization.NumberStyles.HexNumber);
                h = s.Substring(11, 2);
                x.nr = byte.Parse(h, System.Globalization.NumberStyles.HexNumber);
                h = s.Substring(13, 2);
                x.bitSize = byte.Parse(h, System.Globalization.NumberStyles.HexNumber);
                h = s.Substring(15, 2);
                x.delta = byte.Parse(h, System.Globalization.NumberStyles.HexNumber);
                h = s.Substring(17, 8);
                x.time = uint.Parse(h, System.Globalization.NumberStyles.HexNumber);
            }
            catch
            {
                // Any non-hex digit makes the whole parse return null rather than a partly filled
                // event.
                return null;
            }
            return x;
        }

        public string GetZeitString()
        {
            string h;

            // Splits the time into hours, minutes and seconds with milliseconds; decimal keeps the
            // fraction exact. For example, time 3725500 gives 3725.5 s, so std 1, min 2, zeit 5.5
            // and the text "1:02:05.500".
            decimal zeit = (decimal)time / 1000;

            int std = (int)(zeit / 3600);
            zeit %= 3600;
            int min = (int)(zeit / 60);
            zeit %= 60;

            // Leading parts are dropped when they are zero: time 65250 gives "1:05.250", and time
            // 5250 gives "5.250".
            if (std > 0)
            {
                h = std.ToString() + ":" + min.ToString("00") + ":" + zeit.ToString("00.000");
            }
            else
            {
                if (min > 0)
                    h = min.ToString("0") + ":" + zeit.ToString("00.000");
                else
                    h = zeit.ToString("0.000");
            }

            return h;
        }

        public void FromUsbBinary(byte[] data, byte offset)
        {
            try
            {
                // Record layout of 12 bytes: type, b0, b1, b2, flag, nr, bitSize and delta, then
                // time little-endian in bytes 8–11. This is the same layout ToBinary writes.
                type = type = (TypeDaliEventType)(data[offset]);
            }
            catch
            {
                type = TypeDaliEventType.Nothing;
            }
            b0 = data[offset + 1];
            b1 = data[offset + 2];
            b2 = data[offset + 3];
            flag = data[offset + 4];
            nr = data[offset + 5];
            bitSize = data[offset + 6];
            delta = data[offset + 7];
            // The time is rebuilt from four bytes, lowest first: bytes 10 27 00 00 give 0x2710 =
            // 10000.
            time = data[offset + 8];
            time += (UInt32)data[offset + 9] << 8;
            time += (UInt32)data[offset + 10] << 16;
            time += (UInt32)data[offset + 11] << 24;
        }

        public bool ToBinary(byte[] data, byte offset)
        {
            // Writes nothing and returns false when data is null or holds fewer than offset + 12
            // bytes.
            if (data != null && data.Length >= 12 + offset)
            {
                data[offset] = (byte)type;
                data[1 + offset] = b0;
                data[2 + offset] = b1;
                data[3 + offset] = b2;
                data[4 + offset] = flag;
                data[5 + offset] = nr;
                data[6 + offset] = bitSize;
                data[7 + offset] = delta;
                // Masks and shifts out each byte of time, lowest first, so that FromUsbBinary
                // restores the same value.
                data[8 + offset] = (byte)((0x000000ff & time) >> 0);
                data[9 + offset] = (byte)((0x0000ff00 & time) >> 8);
                data[10 + offset] = (byte)((0x00ff0000 & time) >> 16);
                data[11 + offset] = (byte)((0xff000000 & time) >> 24);
                return true;
            }
            return false;
        }



        /// <summary>
        /// True only for a Reply whose byte is 0xFF.
        /// </summary>
        public bool ReplyYes
        {
            get { if (type == TypeDaliEventType.Reply && b0 == 0xff) return true; else return false; }
            set
            {
                // Setting true on an event that is already a Reply turns it into ReplyError
                // instead of overwriting it; otherwise it becomes a Reply with 0xFF. Setting false
                // always makes it ReplyTimeOut and leaves b0 as it was.
                if (value)
                {
                    if (type == TypeDaliEventType.Reply) type = TypeDaliEventType.ReplyError;
                    else
                    {
                        b0 = 0xff;
                        type = TypeDaliEventType.Reply;
                    }
                }
                else type = TypeDaliEventType.ReplyTimeOut;
            }
        }

        public byte Reply
        {
            // Returns 0 for any type other than Reply, which reads the same as a real reply byte
            // of 0.
            get { if (type == TypeDaliEventType.Reply) return b0; else return 0; }
            set
            {
                // Same rule as ReplyYes: a second value on an existing Reply yields ReplyError,
                // and b0 keeps its first value.
                if (type == TypeDaliEventType.Reply) type = TypeDaliEventType.ReplyError;
                else
                {
                    b0 = value;
                    type = TypeDaliEventType.Reply;
                }
            }
        }

        /// <summary>
        /// Decides "yes" from separate flags: an error without a timeout counts as yes, otherwise
        /// only a received 0xFF does. For example, (false, false, 0xFF) and (false, true, any) give
        /// true, while any call with replyTimeout true gives false.
        /// </summary>
        public static bool QueryReplyYes(bool replyTimeout, bool replyError, byte reply)
        {
            if (replyError)
            {
                if (!replyTimeout) return true;
            }
            else
            {
                if (!replyTimeout && reply == 0xff) return true;
            }
            return false;
        }

    }

}
