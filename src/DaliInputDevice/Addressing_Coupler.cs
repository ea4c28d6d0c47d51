/*
 * Runs the addressing steps of Addressing_Base for input devices as three-byte DALI commands. Each
 * Send method builds one sequence at Middel priority, routes its result to DaliSequenceResult,
 * hands it to the port and returns what SendSequence returns. A short address from 0 to 63 is
 * encoded in the first byte as (address << 1) + 1, and most commands carry locConMidByte as their
 * middle byte. UpdateDevice and ClearDevice copy addressing results into the unit's
 * InputDeviceContainer, but only while synchroniseContainer is set.
 */
using DaliCommunication;

namespace DaliInputDevice
{
    /// <summary>
    /// Addressing Input Devices 2 //0..255
    /// </summary>
    public class Addressing_Coupler : DaliCommunication.Addressing_Base
    {
        /// <summary>
        /// This is the middle byte of the addressing commands below, except in
        /// SendAnyExistSequence, which puts it in the first byte.
        /// </summary>
        private const byte locConMidByte = 0xFF;

        public Addressing_Coupler(DaliPort daliPort)
            : base()
        {
            Init(daliPort);
        }

        protected override bool SendAnyExistSequence()
        {
            DaliSequence sequence = new DaliSequence(TypePriority.Middel, new DaliSequenceResultEventHandler(DaliSequenceResult));

            // This is a single command whose first byte is the constant rather than an encoded
            // short address.
            sequence.AddThreeByteCommand(locConMidByte, 0xC0, 0x90, null);

            return daliPort.SendSequence(sequence);
        }

        /// <summary>
        /// Sends the query random address sequence.
        /// </summary>
        /// <param name="address">Die höchste vergebene Adresse. (###0-###63)</param>
        protected override bool SendQueryRandomAddressSequence(byte address, bool queryMore)
        {
            DaliSequence sequence = new DaliSequence(TypePriority.Middel, new DaliSequenceResultEventHandler(DaliSequenceResult));

            // With queryMore, the 0xC3 and 0xC4 queries go to the previous address. For address 10
            // their first byte is ((10 - 1) << 1) + 1 = 19, while the 0xC2 query below uses (10 <<
            // 1) + 1 = 21.
            if (queryMore)
            {
                sequence.AddThreeByteCommand((byte)(((address - 1) << 1) + 1), 0xC0, 0xC3, null);
                sequence.AddThreeByteCommand((byte)(((address - 1) << 1) + 1), 0xC0, 0xC4, null);
            }

            // Address 64 gets no 0xC2 query, so with queryMore the sequence holds only the two
            // queries for address 63, whose first byte is 127.
            if (address < 64)
            {
                sequence.AddThreeByteCommand((byte)((address << 1) + 1), 0xC0, 0xC2, null);
            }

            return daliPort.SendSequence(sequence);
        }

        /// <summary>
        /// Sends the initialise sequence.
        /// </summary>
        /// <param name="address">The address (0..63: short address, other: all)</param>
        protected override bool SendInitialiseSequence(byte address)
        {
            DaliSequence sequence = new DaliSequence(TypePriority.Middel, new DaliSequenceResultEventHandler(DaliSequenceResult));

            // addr keeps 255 for any address of 64 or more; address 5 gives (5 << 1) + 1 = 11.
            byte addr = 255;
            if (address < 64)
            {
                addr = (byte)((address << 1) + 1);
            }

            // Starts with the same command that SendTerminateSequence sends, followed by 0xA5
            // twice with the encoded address.
            sequence.AddThreeByteCommand(0xA1, locConMidByte, 0x00, null);
            sequence.AddThreeByteCommand(0xA5, locConMidByte, addr, null);
            sequence.AddThreeByteCommand(0xA5, locConMidByte, addr, null);

            return daliPort.SendSequence(sequence);
        }

        /// <summary>
        /// Sends the random sequence.
        /// </summary>
        public override bool SendRandomSequence()
        {
            DaliSequence sequence = new DaliSequence(TypePriority.Middel, new DaliSequenceResultEventHandler(DaliSequenceResult));

            // The command is sent twice in a row; SendRandomAndQueryRandomAddressSequence starts
            // with the same pair.
            sequence.AddThreeByteCommand(0xA7, locConMidByte, 0x00, null);
            sequence.AddThreeByteCommand(0xA7, locConMidByte, 0x00, null);

            return daliPort.SendSequence(sequence);
        }

        /// <summary>
        /// Sends the random sequence and queries the random address.
        /// </summary>
        public override bool SendRandomAndQueryRandomAddressSequence(byte address)
        {
            DaliSequence sequence = new DaliSequence(TypePriority.Middel, new DaliSequenceResultEventHandler(DaliSequenceResult));

            sequence.AddThreeByteCommand(0xA7, locConMidByte, 0x00, null);
            sequence.AddThreeByteCommand(0xA7, locConMidByte, 0x00, null);

            // All three queries, 0xC2, 0xC3 and 0xC4, go to the same address here, whereas
            // SendQueryRandomAddressSequence splits them between two addresses.
            sequence.AddThreeByteCommand((byte)((address << 1) + 1), 0xC0, 0xC2, null);
            sequence.AddThreeByteCommand((byte)((address << 1) + 1), 0xC0, 0xC3, null);
            sequence.AddThreeByteCommand((byte)((address << 1) + 1), 0xC0, 0xC4, null);

            return daliPort.SendSequence(sequence);
        }

        /// <summary>
        /// Sends the search step sequence.
        /// </summary>
        protected override bool SendSearchStepSequence()
        {
            // Shared by the three calls below; each GetNextSearchAddress call writes into it
            // through ref.
            byte searchAddressByte = 0;

            DaliSequence sequence = new DaliSequence(TypePriority.Middel, new DaliSequenceResultEventHandler(DaliSequenceResult));

            // Each search byte is added only when its GetNextSearchAddress call returns true, so a
            // step carries zero to three of them. The 0xA9 command is always added last.
            if (GetNextSearchAddressHigh(ref searchAddressByte))
            {
                sequence.AddThreeByteCommand(0xB1, locConMidByte, searchAddressByte, null);
            }
            if (GetNextSearchAddressMid(ref searchAddressByte))
            {
                sequence.AddThreeByteCommand(0xB3, locConMidByte, searchAddressByte, null);
            }
            if (GetNextSearchAddressLow(ref searchAddressByte))
            {
                sequence.AddThreeByteCommand(0xB5, locConMidByte, searchAddressByte, null);
            }

            sequence.AddThreeByteCommand(0xA9, locConMidByte, 0x00, null);

            return daliPort.SendSequence(sequence);
        }

        /// <summary>
        /// Sends the query short address sequence.
        /// </summary>
        protected override bool SendQueryShortAddressSequence()
        {
            DaliSequence sequence = new DaliSequence(TypePriority.Middel, new DaliSequenceResultEventHandler(DaliSequenceResult));

            sequence.AddThreeByteCommand(0xBB, locConMidByte, 0x00, null);

            return daliPort.SendSequence(sequence);
        }

        /// <summary>
        /// Sends the set short address sequence.
        /// </summary>
        /// <param name="shortAddress">Die Kurzadresse welche gesetzt werden soll.(0..63, 255)</param>
        protected override bool SendSetShortAddressSequence(byte shortAddress)
        {
            DaliSequence sequence = new DaliSequence(TypePriority.Middel, new DaliSequenceResultEventHandler(DaliSequenceResult));

            byte addr = 0;

            // 255 passes through unchanged as 0xFF; any other value is encoded, so 12 becomes (12
            // << 1) + 1 = 25.
            if (shortAddress == 255)
            {
                addr = 0xFF;
            }
            else
            {
                addr = (byte)((shortAddress << 1) + 1);
            }
            sequence.AddThreeByteCommand(0xB7, locConMidByte, addr, null);

            return daliPort.SendSequence(sequence);
        }

        /// <summary>
        /// Sends the withdraw sequence.
        /// </summary>
        protected override bool SendWithdrawSequence()
        {
            DaliSequence sequence = new DaliSequence(TypePriority.Middel, new DaliSequenceResultEventHandler(DaliSequenceResult));

            sequence.AddThreeByteCommand(0xAB, locConMidByte, 0x00, null);

            return daliPort.SendSequence(sequence);
        }

        /// <summary>
        /// Sends the terminate sequence.
        /// </summary>
        protected override bool SendTerminateSequence()
        {
            DaliSequence sequence = new DaliSequence(TypePriority.Middel, new DaliSequenceResultEventHandler(DaliSequenceResult));

            sequence.AddThreeByteCommand(0xA1, locConMidByte, 0x00, null);

            return daliPort.SendSequence(sequence);
        }

        /// <summary>
        /// Updates the device.
        /// </summary>
        /// <param name="device">The device.</param>
        protected override void UpdateDevice(AddressingDeviceTitel device)
        {
            //update container

            InputDeviceContainer deviceContainer = null;

            // Without synchroniseContainer, or with any link from device to daliUnit missing, the
            // container is left untouched.
            if (!synchroniseContainer)
            {
                return;
            }

            if (device == null || daliPort == null || daliPort.adapter == null || daliPort.adapter.daliUnit == null)
            {
                return;
            }

            // The container is looked up by its XML name; if the element is missing or of another
            // type, the result is null and the method returns.
            deviceContainer = daliPort.adapter.daliUnit.GetElementByXmlName("InputDeviceContainer") as InputDeviceContainer;

            if (deviceContainer == null)
            {
                return;
            }

            // Addresses of 64 and above get no container entry.
            if (device.shortAddress < 64)
            {
                InputDevice dev = deviceContainer.GetMakeDevice(daliPort.port, device.shortAddress);
                // When device.multi is set, the device is marked invalid and invalidReply is
                // raised, and no random bytes are stored. Otherwise the found random address is
                // stored and both reply flags are cleared.
                if (device.multi)
                {
                    dev.SetInvalid();
                    dev.missingReply.Clear();
                    dev.invalidReply.ValidWert = true;
                }
                else
                {
                    dev.randomHigh.ValidWert = device.randomHigh;
                    dev.randomMid.ValidWert = device.randomMid;
                    dev.randomLow.ValidWert = device.randomLow;
                    dev.missingReply.Clear();
                    dev.invalidReply.Clear();
                }
            }
        }

        /// <summary>
        /// Clears the device.
        /// </summary>
        /// <param name="shortAddress">The short address.</param>
        protected override void ClearDevice(int shortAddress)
        {
            //update container

            InputDeviceContainer deviceContainer = null;

            // Uses the same guards as UpdateDevice, minus the device check.
            if (!synchroniseContainer)
            {
                return;
            }

            if (daliPort == null || daliPort.adapter == null || daliPort.adapter.daliUnit == null)
            {
                return;
            }

            deviceContainer = daliPort.adapter.daliUnit.GetElementByXmlName("InputDeviceContainer") as InputDeviceContainer;

            if (deviceContainer == null)
            {
                return;
            }

            // 0 to 63 or 255 removes that one device for this port, if it exists, and 0xFFFF
            // empties the whole container. Any other value does nothing.
            if ((shortAddress < 64) || (shortAddress == 255))
            {
                InputDevice dev = deviceContainer.GetDevice(daliPort.port, (byte)shortAddress);
                if (dev != null)
                {
                    dev.Destroy();
                }
            }
            else if (shortAddress == 0xFFFF)
            {
                deviceContainer.ClearContainer();
            }
        }
    }
}
