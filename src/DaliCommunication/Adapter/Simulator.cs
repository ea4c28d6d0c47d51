/*
 * Simulates a bus of devices that answer two- and three-byte commands, so command sequences can be
 * run and answered without hardware. SequenceSimulator takes each step through Set, passes its
 * bytes to SystemSimulator, and stores the reply beside the step under the same index;
 * GetStepDaliEvent and GetAnswerDaliEvent later turn a stored step or reply into a DaliEvent.
 * SystemSimulator sends two-byte commands to every ballast device and three-byte commands to every
 * coupler device, and merges their replies: a single reply passes on, while none or several become
 * Invalid. Each DeviceTitelSymulator keeps its own address, data registers, level, random and
 * search address and selection flags. It acts on a command only when the command is broadcast,
 * matches its address byte, or falls in the special range, and some commands act only when sent
 * twice in a row.
 */
using System;
using System.Collections.Generic;
using Common;

namespace DaliCommunication.Adapter
{
    /// <summary>
    /// One simulated reply: either a data byte (type Value) or a status such as Invalid with
    /// value 0.
    /// </summary>
    public class SimulatorAnswer
    {
        public TypeReply        type;
        public byte            value;

        public SimulatorAnswer(byte value)
        {
            type = TypeReply.Value;
            this.value = value;
        }

        public SimulatorAnswer(TypeReply type)
        {
            this.type = type;
            this.value = 0;
        }
    }

    /// <summary>
    /// One simulated device. Its address is 0 to 63 when set and 0xff when none; an address byte
    /// shifted right is at most 127, so a device with address 0xff is reached only through
    /// broadcasts and special commands.
    /// </summary>
    public class DeviceTitelSymulator
    {
        /// <summary>
        /// Shared by all devices and created by the first constructor call, so devices built one
        /// after another take successive values from one sequence.
        /// </summary>
        private static Random    random     = null;

        private byte            address    = 0xff;
        private bool            select     = false;
        private bool            withdraw   = false;
        /// <summary>
        /// The 24-bit random address, split into three bytes; random.Next(0xff) yields 0 to 254, so
        /// no byte is ever 0xff.
        /// </summary>
        private byte            randomHigh = 0xff;
        private byte            randomMid  = 0xff;
        private byte            randomLow  = 0xff;
        /// <summary>
        /// The search address compared with the random address; every byte starts at 0xff, so until
        /// search bytes are loaded every selected device compares at or below it.
        /// </summary>
        private byte            searchHigh = 0xff;
        private byte            searchMid  = 0xff;
        private byte            searchLow  = 0xff;
        /// <summary>
        /// Bytes of the previous command this device saw, used to detect a command sent twice in a
        /// row; they are overwritten on every command, so any other command in between breaks the
        /// repeat.
        /// </summary>
        private byte            storeHighByte = 0x00;
        private byte            storeLowByte  = 0x00;
        private byte            storeThirdByte = 0x00;
    
        /// <summary>
        /// Data registers written by special commands and read back by queries; dtr also supplies
        /// the new address when command 0x80 is repeated.
        /// </summary>
        private byte            dtr        = 0x00;
        private byte            dtr1       = 0x00;
        private byte            dtr2       = 0x00;
        /// <summary>
        /// Last value drawn by channel command 0xc1, kept so that 0xc2 can return its low byte.
        /// </summary>
        private UInt16          inputValue = 0;
        /// <summary>
        /// Set by direct level commands and returned by the 0xa0 query.
        /// </summary>
        private byte            level      = 0xfe;


        /// <summary>
        /// Takes the address as given; SystemSimulator passes the list position, 0 to 63.
        /// </summary>
        public DeviceTitelSymulator(byte address)
        {
            if (random == null)
            {
                random = new Random();
            }

            this.address = address;
            randomHigh = (byte)random.Next(0xff);
            randomMid = (byte)random.Next(0xff);
            randomLow = (byte)random.Next(0xff);
        }

        /// <summary>
        /// Dispatches on the first byte and returns the reply, or null when this device does not
        /// answer. Example for address 5: 0x0B (5&lt;&lt;1|1) or broadcast 0xff routes the second
        /// byte to the addressed commands, 0x0A or 0xfe stores it as level, and a first byte whose
        /// upper four bits are A, B or C goes to SpecialCommand. Those special bytes have bit 7
        /// set, so they never pass the address tests.
        /// </summary>
        public SimulatorAnswer TwoByteCommand(byte highByte, byte lowByte)
        {
            bool twice = false;

            // The repeat check runs before the stored bytes are overwritten, so it compares
            // against the previous command.
            if( highByte == storeHighByte && lowByte == storeLowByte)
            {
                twice = true;
            }

            storeHighByte = highByte;
            storeLowByte = lowByte;

            if (highByte == 0xff || ((highByte & 0x81) == 0x01 && (highByte >> 1) == address))
            {
                return TwoByteAddressedCommands(lowByte, twice);
            }
            else if (highByte == 0xfe || ((highByte & 0x81) == 0x00 && (highByte >> 1) == address))
            {
                // Level commands never answer, and control falls through to return null.
                level = lowByte;
            }
            else if ((highByte & 0xF0) == 0xA0 || (highByte & 0xF0) == 0xB0 || (highByte & 0xF0) == 0xC0)
            {
                return SpecialCommand(highByte, lowByte, twice);
            }

            return null;
        }

        /// <summary>
        /// Handles the second byte of an addressed or broadcast two-byte command. Queries return a
        /// register or a fixed byte, unknown bytes give null, and 0x80 changes only the address and
        /// gives no reply.
        /// </summary>
        private SimulatorAnswer TwoByteAddressedCommands(byte lastByte, bool twice)
        {
            switch (lastByte)
            {
                case 0x80:
                    // 0x80 acts only when repeated. A dtr of 0xff clears the address, and an odd
                    // dtr with bit 7 clear sets the address to dtr>>1 (0x0B gives 5); any other
                    // dtr leaves the address unchanged.
                    if( twice)
                    {
                        if (dtr == 0xff)
                        {
                            address = 0xff;
                        }
                        else
                        {
                            if ((dtr & 0x81) == 0x01)
                            {
                                address = (byte)(dtr >> 1);
                            }
                        }
                    }
                    break;

                case 0x90:
                    return new SimulatorAnswer(0x14);

                case 0x92:
                    return new SimulatorAnswer(0xff);

                case 0x98:
                    return new SimulatorAnswer(dtr);

                case 0x9c:
                    return new SimulatorAnswer(dtr1);

                case 0x9d:
                    return new SimulatorAnswer(dtr2);

                case 0xa0:
                    return new SimulatorAnswer(level);

                case 0xa1:
                    return new SimulatorAnswer(0xfa);

                case 0xa2:
                    return new SimulatorAnswer(0x59);

                case 0xa3:
                    return new SimulatorAnswer(0x78);

                case 0xa4:
                    return new SimulatorAnswer(0xdc);

                case 0xa5:
                    return new SimulatorAnswer(0x27);

                case 0xc0:
                    return new SimulatorAnswer(0x13);

                case 0xc1:
                    return new SimulatorAnswer(0x85);

                case 0xc2:
                    return new SimulatorAnswer(0x16);

                case 0xc3:
                    return new SimulatorAnswer(0x21);

                case 0xc4:
                    return new SimulatorAnswer(0x2c);

                default:                    
                    break;
            }

            return null;
        }

        /// <summary>
        /// Three-byte counterpart of TwoByteCommand, where all three bytes count for the repeat
        /// check. An addressed or broadcast first byte goes to ThreeByteAddressedCommands when the
        /// second byte is 0xc0 and to the channel commands otherwise, and there is no level branch.
        /// Special commands use the first and third bytes and ignore the second.
        /// </summary>
        public SimulatorAnswer TreeByteCommand(byte highByte, byte lowByte, byte thirdByte)
        {
            bool twice = false;

            if (highByte == storeHighByte && lowByte == storeLowByte && thirdByte == storeThirdByte)
            {
                twice = true;
            }

            storeHighByte  = highByte;
            storeLowByte   = lowByte;
            storeThirdByte = thirdByte;

            if (highByte == 0xff || ((highByte & 0x81) == 0x01 && (highByte >> 1) == address))
            {
                if (lowByte == 0xc0)
                {
                    return ThreeByteAddressedCommands(thirdByte, twice);
                }
                else
                {
                    return TreeByteCommandChannel(lowByte, thirdByte);
                }
            }
            else if ((highByte & 0xF0) == 0xA0 || (highByte & 0xF0) == 0xB0 || (highByte & 0xF0) == 0xC0)
            {
                return SpecialCommand(highByte, thirdByte, twice);
            }

            return null;
        }

        /// <summary>
        /// Handles the repeated 0x80 the same way as TwoByteAddressedCommands, with the third byte
        /// as the command.
        /// </summary>
        private SimulatorAnswer ThreeByteAddressedCommands(byte lastByte, bool twice)
        {
            switch (lastByte)
            {
                case 0x80:
                    if (twice)
                    {
                        if (dtr == 0xff)
                        {
                            address = 0xff;
                        }
                        else
                        {
                            if ((dtr & 0x81) == 0x01)
                            {
                                address = (byte)(dtr >> 1);
                            }
                        }
                    }
                    break;

                // query status
                case 0x90:
                    return new SimulatorAnswer((byte)0x00);

                case 0x97:
                    return new SimulatorAnswer((byte)0x00);

                case 0x98:
                    return new SimulatorAnswer(dtr);

                case 0x99:
                    return new SimulatorAnswer(0x01);

                case 0x9a:
                    return new SimulatorAnswer(0x02);

                case 0x9b:
                    return new SimulatorAnswer(0x0A);

                case 0x9e:
                    // 0x9e also loads dtr with 0x49, so a following 0x98 query returns that value.
                    dtr = 0x49;
                    return new SimulatorAnswer(0x1);

                // 0x9c and 0x9d give no reply here, unlike the two-byte set, where they return
                // dtr1 and dtr2.
                case 0x9c:
                    break;

                case 0x9d:
                    break;

                // 0xc2 to 0xc4 return the three random-address bytes, high byte first.
                case 0xc2:
                    return new SimulatorAnswer(randomHigh);

                case 0xc3:
                    return new SimulatorAnswer(randomMid);

                case 0xc4:
                    return new SimulatorAnswer(randomLow);

                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Answers only when the third byte is below 0x80; otherwise, and for unlisted second
        /// bytes, it returns null.
        /// </summary>
        private SimulatorAnswer TreeByteCommandChannel(byte lowByte, byte thirdByte)
        {
            if (thirdByte < 0x80)
            {
                switch (lowByte)
                {
                    // 0xc1 draws 0 to 1023, shifts it left by 6 into a 16-bit value and returns
                    // the high byte; 0xc2 then returns the low byte, whose lowest six bits are
                    // always zero. Example: 1023 gives 0xFFC0, so 0xFF and then 0xC0. Before any
                    // 0xc1, 0xc2 returns 0.
                    case 0xc1:
                        inputValue = (UInt16)random.Next(1024);
                        inputValue <<= 6;
                        return new SimulatorAnswer((byte)(inputValue >> 8));

                    case 0xc2:
                        return new SimulatorAnswer((byte)(inputValue & 0xff));

                    // Answers with an Invalid reply rather than null, and SystemSimulator passes
                    // it on like any other reply.
                    case 0xc4:
                        return new SimulatorAnswer(TypeReply.Invalid);

                    case 0xc6:
                        // Sets dtr to 9 as a side effect and answers 1.
                        dtr = 9;
                        return new SimulatorAnswer(0x1);
                }
            }

            return null;
        }

        /// <summary>
        /// Handles special commands chosen by the first byte, with lastByte as data and secondTime
        /// as the repeat flag. There is no address check, so each device on the bus acts on them.
        /// Only the 0xa9 and 0xbb queries can return a reply.
        /// </summary>
        private SimulatorAnswer SpecialCommand(    byte highByte, byte lastByte, bool secondTime)
        {
            switch (highByte)
            {
                // Clears selection and withdrawal on each device.
                case 0xa1:
                    select = false;
                    withdraw = false;
                    break;

                case 0xa3:
                    dtr = lastByte;
                    break;

                // Selection needs the command twice in a row. Data 0x00 selects every device, 0xff
                // only devices without an address, and an address byte only the device with that
                // address.
                case 0xa5:

                    if (secondTime)
                    {
                        switch (lastByte)
                        {
                            case 0x00:
                                select = true;    
                                break;

                            case 0xff:
                                if (address == 0xff)
                                {
                                    select = true;
                                }
                                break;

                            default:
                                if ((lastByte & 0x81) == 0x01 && (lastByte >> 1) == address)
                                {
                                    select = true;
                                }
                                break;
                        }
                    }
                    break;

                // A repeated 0xa7 on a selected device draws a new random address.
                case 0xa7:
                    if (select && secondTime)
                    {
                        randomHigh = (byte) random.Next(0xff);
                        randomMid = (byte)random.Next(0xff);
                        randomLow = (byte)random.Next(0xff);
                    }
                    break;

                case 0xa9:
                    // Only selected devices that are not withdrawn take part. Example: random
                    // 0x123456 against search 0x200000 answers 0xff, while against 0x100000 it
                    // gives null.
                    if (select && !withdraw )
                    {
                        // Answers yes when the 24-bit random address is at or below the 24-bit
                        // search address.
                        if( ((randomHigh << 16) | (randomMid << 8) | randomLow) <= ((searchHigh << 16) | (searchMid << 8) | searchLow))
                        {
                            return new SimulatorAnswer(0xff);
                        }
                    }
                    break;

                // Withdraws the selected device whose random address equals the search address, so
                // later 0xa9 compares skip it.
                case 0xab:
                    if (select)
                    {
                        if (randomHigh == searchHigh && randomMid == searchMid && randomLow == searchLow)
                        {
                            withdraw = true;
                        }
                    }
                    break;

                // 0xb1, 0xb3 and 0xb5 load the high, middle and low search bytes.
                case 0xb1:
                    searchHigh = lastByte;
                    break;

                case 0xb3:
                    searchMid = lastByte;
                    break;

                case 0xb5:
                    searchLow = lastByte;
                    break;

                // On the selected device whose random address equals the search address, sets the
                // address from the data byte by the same rule as command 0x80, without needing a
                // repeat.
                case 0xb7:
                    if (select)
                    {
                        if (randomHigh == searchHigh && randomMid == searchMid && randomLow == searchLow)
                        {
                            if (lastByte == 0xff)
                            {
                                address = 0xff;
                            }
                            else
                            {
                                if ((lastByte & 0x81) == 0x01)
                                {
                                    address = (byte)(lastByte >> 1);
                                }
                            }
                        }
                    }
                    break;

                case 0xb9:
                    break;

                // Returns the address byte of the matched selected device: 0xff when it has no
                // address, otherwise (address<<1)|1, so address 5 gives 0x0B.
                case 0xbb:
                    if (select)
                    {
                        if (randomHigh == searchHigh && randomMid == searchMid && randomLow == searchLow)
                        {
                            if (address == 0xff)
                            {
                                return new SimulatorAnswer(0xff);
                            }

                            return new SimulatorAnswer((byte)((address << 1) | 0x01));
                        }
                    }
                    break;

                case 0xc3:
                    dtr1 = lastByte;
                    break;

                case 0xc5:
                    dtr2 = lastByte;
                    break;


            }

            return null;
        }

    }

    /// <summary>
    /// Holds up to 64 ballast devices for two-byte commands and up to 64 coupler devices for
    /// three-byte commands, addressed from 0 upward by position.
    /// </summary>
    public class SystemSimulator
    {
        public List<DeviceTitelSymulator> couplerContainer = null;
        public List<DeviceTitelSymulator> ballastContainer = null;

        /// <summary>
        /// A count of zero leaves that list null, so commands of that kind answer Invalid; counts
        /// above 64 are cut to 64.
        /// </summary>
        public SystemSimulator(byte numberOfBallast, byte numberOfCoupler)
        {
            byte i;
            DeviceTitelSymulator device;

            if (numberOfBallast > 0)
            {
                ballastContainer = new List<DeviceTitelSymulator>();

                if (numberOfBallast > 64)
                {
                    numberOfBallast = 64;
                }

                for (i = 0; i < numberOfBallast; i++)
                {
                    device = new DeviceTitelSymulator(i);
                    ballastContainer.Add(device);
                }
            }

            if (numberOfCoupler > 0) 
            { 
                couplerContainer = new List<DeviceTitelSymulator>();    
            
                if (numberOfCoupler > 64)
                {
                    numberOfCoupler = 64;
                }

                for (i = 0; i < numberOfCoupler; i++)
                {
                    device = new DeviceTitelSymulator(i);   
                    couplerContainer.Add(device);
                }
            }
        }

        /// <summary>
        /// Each ballast gets the command, even after a collision, so each one updates its repeat
        /// state and registers. The first non-null reply is kept, and any further non-null reply
        /// turns the result into Invalid. No reply at all also gives Invalid, so the method never
        /// returns null.
        /// </summary>
        public SimulatorAnswer TwoByteCommand(byte highByte, byte lowByte)
        {
            SimulatorAnswer anwser = null;
            SimulatorAnswer anwserTemp;

            if (ballastContainer == null)
            {
                return new SimulatorAnswer(TypeReply.Invalid);
            }

            foreach (DeviceTitelSymulator device in ballastContainer)
            {
                anwserTemp = device.TwoByteCommand(highByte, lowByte);
                if (anwser == null)
                {
                    anwser = anwserTemp;
                }
                else
                {
                    // More than one answering device gives Invalid (a collision); no answer at all gives
                    // Invalid too.
                    if (anwserTemp != null)
                    {                          
                        anwser = new SimulatorAnswer(TypeReply.Invalid);
                    }   
                }                
            }

            if (anwser == null)
            {
                anwser = new SimulatorAnswer(TypeReply.Invalid);
            }

            return anwser;
        }

        /// <summary>
        /// Merges coupler replies to three-byte commands the same way as TwoByteCommand does for
        /// ballasts.
        /// </summary>
        public SimulatorAnswer TreeByteCommand(byte highByte, byte lowByte, byte thirdByte)
        {
            SimulatorAnswer anwser = null;
            SimulatorAnswer anwserTemp;

            if (couplerContainer == null)
            {
                return new SimulatorAnswer(TypeReply.Invalid);
            }

            foreach (DeviceTitelSymulator device in couplerContainer)
            {
                anwserTemp = device.TreeByteCommand(highByte, lowByte, thirdByte);
                if (anwser == null)
                {
                    anwser = anwserTemp;
                }
                else
                {
                    if (anwserTemp != null)
                    {
                        anwser = new SimulatorAnswer(TypeReply.Invalid);
                    }
                }
            }

            if (anwser == null)
            {
                anwser = new SimulatorAnswer(TypeReply.Invalid);
            }

            return anwser;
        }
    }

    /// <summary>
    /// Records a command sequence and its simulated replies in two lists kept at matching indices.
    /// </summary>
    public class SequenceSimulator
    {
        public List<DaliSequenceStep>  sequenceBuffer = new List<DaliSequenceStep>();
        public List<DaliSequenceStep>  answerBuffer   = new List<DaliSequenceStep>();
        public SystemSimulator        simulator      = null;

        public SequenceSimulator(SystemSimulator simulator)
        {
            this.simulator = simulator;
        }

        /// <summary>
        /// Call before a new sequence so that indices restart at 0.
        /// </summary>
        public void Start()
        {
            sequenceBuffer.Clear();
            answerBuffer.Clear();
        }
  
        /// <summary>
        /// The reply is computed immediately, so device state changes in the order steps are set,
        /// not when replies are read.
        /// </summary>
        public void Set(DaliSequenceStep step)
        {
            sequenceBuffer.Add(step);
            answerBuffer.Add(MakeAnswer(step, (byte)(sequenceBuffer.Count - 1)));
        }

        /// <summary>
        /// param_0 holds the command type and param_1 to param_3 the command bytes. The answer
        /// stores the step index in param_0, the reply type in param_1 and the data byte in
        /// param_2. Other step types give null, which Set still adds, so the two lists stay
        /// aligned.
        /// </summary>
        private DaliSequenceStep MakeAnswer(DaliSequenceStep step, byte index)
        {
            SimulatorAnswer anwserTemp = null;
            DaliSequenceStep answerStep = new DaliSequenceStep();
            answerStep.port = step.port;

            switch (step.param_0)
            {
                case (byte)TypeDaliSequenceCommandType.TwoByte:

                    anwserTemp = simulator.TwoByteCommand(step.param_1, step.param_2);
                    answerStep.type = TypeDaliSequenceStepType.Answer; 
                    answerStep.param_0 = index;
                    answerStep.param_1 = (byte)anwserTemp.type;
                    answerStep.param_2 = anwserTemp.value;
                    return answerStep;

                case (byte)TypeDaliSequenceCommandType.ThreeByte:

                    anwserTemp = simulator.TreeByteCommand(step.param_1, step.param_2, step.param_3);
                    answerStep.type = TypeDaliSequenceStepType.Answer;
                    answerStep.param_0 = index;
                    answerStep.param_1 = (byte)anwserTemp.type;
                    answerStep.param_2 = anwserTemp.value;
                    return answerStep;

                default:
                    break;

            }

            return null;
        }

        /// <summary>
        /// List indexing throws ArgumentOutOfRangeException for an index past the steps set so far.
        /// </summary>
        public DaliSequenceStep GetAnswer(byte index)
        {
            return answerBuffer[index];
        }

        /// <summary>
        /// Rebuilds the bus event for a recorded command on the given port, with delta 38 for both
        /// command kinds.
        /// </summary>
        public DaliEvent GetStepDaliEvent(byte port, byte index)
        {
            DaliSequenceStep step = sequenceBuffer[index];

            if (step == null)
            {
                return null;
            }

            DaliEvent ev = null;

            switch (step.param_0)
            {
                case (byte)TypeDaliSequenceCommandType.TwoByte:

                    ev = new DaliEvent(step.param_1, step.param_2);
                    ev.FlagPort = port;
                    ev.delta = 38;
                    return ev;

                case (byte)TypeDaliSequenceCommandType.ThreeByte:

                    ev = new DaliEvent(step.param_1, step.param_2, step.param_3);
                    ev.FlagPort = port;
                    ev.delta = 38;
                    return ev;

                default:
                    break;

            }

            return null;
        }

        public DaliEvent GetAnswerDaliEvent(byte port, byte index)
        {
            DaliSequenceStep step = answerBuffer[index];

            if (step == null)
            {
                return null;
            }

            DaliEvent ev = null;

            // Other reply kinds produce no event.
            switch ((TypeReply)step.param_1)
            {
                case TypeReply.Value:
                    ev = new DaliEvent(TypeDaliEventType.Reply);
                    ev.b0 = step.param_2;
                    ev.FlagPort    = port;
                    ev.delta = 15;
                    return ev;

                // Invalid, which also covers collisions and missing answers from SystemSimulator,
                // becomes ReplyTimeOut with delta 15, while Timeout uses delta 20.
                case TypeReply.Invalid:
                    ev = new DaliEvent(TypeDaliEventType.ReplyTimeOut);
                    ev.FlagPort = port;
                    ev.delta = 15;
                    return ev;

                case TypeReply.Timeout:

                    ev = new DaliEvent(TypeDaliEventType.ReplyTimeOut);
                    ev.FlagPort = port;
                    ev.delta = 20;
                    return ev;
                    
                default:
                    break;

            }

            return null;
        }
    }
}
