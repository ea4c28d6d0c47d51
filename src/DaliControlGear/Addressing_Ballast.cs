/*
 * Builds and sends the DALI sequences used to find and address ballasts on one port, each
 * reporting back through DaliSequenceResult. Short addresses are encoded as (address << 1) + 1, so
 * 0 becomes 1 and 63 becomes 127, while 255 is passed on unchanged. UpdateDevice and ClearDevice
 * mirror the addressing outcome into the unit's ControlGearContainer, but only while
 * synchroniseContainer is set.
 */
using DaliCommunication;
using Common;

namespace DaliControlGear
{
    public class Addressing_Ballast : Addressing_Base
    {
        public Addressing_Ballast(DaliPort daliPort)
        {
            Init(daliPort);
        }

        protected override bool SendAnyExistSequence()
        {
            // Every sequence in this class uses middle priority and routes its result to
            // DaliSequenceResult.
            DaliSequence daliSequence
            = new DaliSequence(TypePriority.MIDDLE, new DaliSequenceResultEventHandler(DaliSequenceResult));

            daliSequence.AddTwoByteCommand(0xff, 0x90);
            return daliPort.SendSequence(daliSequence);
        }

        protected override bool SendQueryRandomAddressSequence(byte address, bool queryMore)
        {
            DaliSequence daliSequence
            = new DaliSequence(TypePriority.MIDDLE, new DaliSequenceResultEventHandler(DaliSequenceResult));


            // RANDOM ADDRESS HAVE BEEN USED. We have to initilaize any search address.
            // This is to prevent if more than one device with the same random number has been found.
            // SEARCH ADDRESS SHOULD BE <random device number> - 1.
            if (queryMore)
            {
                // Example: address 10 with queryMore sends these two queries to address 9, encoded
                // as 19, before the query to address 10 itself.
                daliSequence.AddTwoByteCommand((byte)(((address-1) << 1) + 1), 0xC3);
                daliSequence.AddTwoByteCommand((byte)(((address - 1) << 1) + 1), 0xC4);
            }

            // Addresses of 64 and above skip their own query, so with queryMore only the two
            // queries for address - 1 are sent.
            if (address < 64)
            {
                daliSequence.AddTwoByteCommand((byte)((address << 1) + 1), 0xc2);
            }
            return daliPort.SendSequence(daliSequence);
        }

        protected override bool SendInitialiseSequence(byte address)
        {
            DaliSequence daliSequence
            = new DaliSequence(TypePriority.MIDDLE, new DaliSequenceResultEventHandler(DaliSequenceResult));

            // 255 is kept when address is 64 or more; address 3 gives 7.
            byte shortAddr = 255;
            if (address < 64)
            {
                shortAddr = (byte)((address << 1) + 1);
            }
			// Terminate comes first, and the two identical initialise commands follow back to back
			// in the same sequence.
			daliSequence.AddTwoByteCommand(Const.DALI_Terminate, 0x00);
			daliSequence.AddTwoByteCommand(Const.DALI_Initialize, shortAddr);
            daliSequence.AddTwoByteCommand(Const.DALI_Initialize, shortAddr);


            return daliPort.SendSequence(daliSequence);
        }


        public override bool SendRandomSequence()
        {

            DaliSequence daliSequence
            = new DaliSequence(TypePriority.MIDDLE, new DaliSequenceResultEventHandler(DaliSequenceResult));

            // This command is also sent twice within one sequence, like the initialise pair.
            daliSequence.AddTwoByteCommand(0xa7, 0x00);
            daliSequence.AddTwoByteCommand(0xa7, 0x00);

            return daliPort.SendSequence(daliSequence);
        }


        /// <summary>
        /// Combines the repeated command from SendRandomSequence with three queries to one short
        /// address, all in a single sequence.
        /// </summary>
        public override bool SendRandomAndQueryRandomAddressSequence(byte address)
        {
            DaliSequence daliSequence
            = new DaliSequence(TypePriority.MIDDLE, new DaliSequenceResultEventHandler(DaliSequenceResult));

            daliSequence.AddTwoByteCommand(0xa7, 0x00);
            daliSequence.AddTwoByteCommand(0xa7, 0x00);

            daliSequence.AddTwoByteCommand((byte)((address << 1) + 1), 0xC2);
            daliSequence.AddTwoByteCommand((byte)((address << 1) + 1), 0xC3);
            daliSequence.AddTwoByteCommand((byte)((address << 1) + 1), 0xC4);


            return daliPort.SendSequence(daliSequence);
        }

        protected override bool SendSearchStepSequence()
        {
            byte actualAddress = 0;
            DaliSequence daliSequence
            = new DaliSequence(TypePriority.MIDDLE, new DaliSequenceResultEventHandler(DaliSequenceResult));

            // Only the search address bytes that GetNextSearchAddressHigh, Mid and Low report are
            // sent, in that order. The closing command always follows, so a step can consist of
            // that command alone.
            if (GetNextSearchAddressHigh(ref actualAddress))
            {
                daliSequence.AddTwoByteCommand(0xb1,
                   actualAddress);
            }
            if (GetNextSearchAddressMid(ref actualAddress))
            {
                daliSequence.AddTwoByteCommand(0xb3,
                   actualAddress);
            }
            if (GetNextSearchAddressLow(ref actualAddress))
            {
                daliSequence.AddTwoByteCommand(0xb5,
                   actualAddress);
            }
            daliSequence.AddTwoByteCommand(0xa9, 0x00);
            return daliPort.SendSequence(daliSequence);
        }

        protected override bool SendQueryShortAddressSequence()
        {
            DaliSequence daliSequence
            = new DaliSequence(TypePriority.MIDDLE, new DaliSequenceResultEventHandler(DaliSequenceResult));

            daliSequence.AddTwoByteCommand(0xbb, 0x00);
            return daliPort.SendSequence(daliSequence);
        }

        protected override bool SendSetShortAddressSequence(byte shortAddress)
        {
            DaliSequence daliSequence
            = new DaliSequence(TypePriority.MIDDLE, new DaliSequenceResultEventHandler(DaliSequenceResult));

            byte shortAddr = 0;
            // 255 is sent as it is; any other address n is sent as 2n + 1, so 5 goes out as 11.
            if (shortAddress == 255)
            {
                shortAddr = 255;
            }
            else
            {
                shortAddr = (byte)((shortAddress << 1) + 1);
            }
            daliSequence.AddTwoByteCommand(0xb7, shortAddr);
            return daliPort.SendSequence(daliSequence);

        }

        protected override bool SendWithdrawSequence()
        {
            DaliSequence daliSequence
            = new DaliSequence(TypePriority.MIDDLE, new DaliSequenceResultEventHandler(DaliSequenceResult));

            daliSequence.AddTwoByteCommand(0xab, 0x00);
            return daliPort.SendSequence(daliSequence);

        }

        protected override bool SendTerminateSequence()
        {
            DaliSequence daliSequence
            = new DaliSequence(TypePriority.MIDDLE, new DaliSequenceResultEventHandler(DaliSequenceResult));

            daliSequence.AddTwoByteCommand(Const.DALI_Terminate, 0x00);
            return daliPort.SendSequence(daliSequence);
        }

        /// <summary>
        /// Writes a found device into the unit's ControlGearContainer, creating the entry for its
        /// port and short address if needed; only short addresses below 64 are stored. A device
        /// flagged multi is reset to invalid with invalidReply set. Otherwise its three random
        /// address bytes are stored and both reply error flags are cleared.
        /// </summary>
        protected override void UpdateDevice(AddressingDeviceTitel device)
        {
            if (!synchroniseContainer)
                return;
            
            // A missing link anywhere from port to unit ends the call without changes.
            if (device == null || daliPort == null 
                    || daliPort.adapter == null || daliPort.adapter.daliUnit == null)
                return;

            ControlGearContainer gc = daliPort.adapter.daliUnit.GetElementByXmlName("ControlGearContainer") as ControlGearContainer;
            if (gc == null)
                return;


             if (device.shortAddress < 64)
            {
                ControlGear cg = gc.GetMakeControlGear(daliPort.port, device.shortAddress);
                if (device.multi)
                {
                    cg.SetInvalid();
                    cg.missingReply.Clear();
                    cg.invalidReply.ValidWert = true;
                }
                else
                {
                    cg.randomHigh.ValidWert = device.randomHigh;
                    cg.randomMid.ValidWert = device.randomMid;
                    cg.randomLow.ValidWert = device.randomLow;
                    cg.missingReply.Clear();
                    cg.invalidReply.Clear();
                }
            }
        }

        /// <summary>
        /// A short address below 64, or 255, destroys that single gear if present. 0xffff empties
        /// the whole container, and any other value is ignored.
        /// </summary>
        protected override void ClearDevice(int shortAddress)
        {
            if (!synchroniseContainer)
                return;

            if (daliPort == null || daliPort.adapter == null || daliPort.adapter.daliUnit == null)
                return;

            ControlGearContainer gc = daliPort.adapter.daliUnit.GetElementByXmlName("ControlGearContainer") as ControlGearContainer;
            if (gc == null)
                return;

            if (shortAddress < 64 || shortAddress == 255)
            {
                ControlGear cg = gc.GetDevice(daliPort.port, (byte)shortAddress);
                if (cg != null)
                    cg.Destroy();
            }
            else if (shortAddress == 0xffff)
            {
                gc.ClearContainer();
            }
        }
    }
}
