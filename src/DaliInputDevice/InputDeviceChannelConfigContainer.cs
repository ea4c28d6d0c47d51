/*
 * Keeps the channel configuration entries of input devices and builds command sequences that are
 * sent to selected DALI ports. Each entry is identified by the triple port, short address and
 * channel. GetInputDeviceChannel works as find-or-create: it returns the matching entry or appends
 * a new one, so callers never get a duplicate for a valid triple. MakeReady puts the list in
 * ascending triple order through CompareByIndex and then notifies listeners with a ChangeOrder
 * message. The two AddSend methods walk a port bit mask and queue fixed command sequences for each
 * selected port.
 */
using System;
using System.Collections.Generic;

using Common;
using DaliCommunication;

namespace DaliInputDevice
{
    /// <summary>
    /// Container für alle Eep der inputDevice.
    /// </summary>
    public class InputDeviceChannelConfigContainer : Element
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public InputDeviceChannelConfigContainer()
        {
            xmlName = "InputDeviceChannelConfigContainer";
            name = "ChannelConfigContainer";
            isOnlyContainer = true;
        }

        /// <summary>
        /// Reports how many entries the container holds; container can still be null when nothing
        /// has been added, and the fallback text covers that case.
        /// </summary>
        public override string ToString()
        {
            if (container != null)
            {
                return "Number of Coupler Channel: " + container.Count.ToString();
            }
            else
            {
                return "No Coupler Channel existing";
            }
        }

        /// <summary>
        /// Short addresses outside 0..63 and channels above 127 return null and create nothing;
        /// port has no range check. For a valid triple the first matching entry is returned,
        /// otherwise a new one is created, added and returned.
        /// </summary>
        public InputDeviceChannelConfig GetInputDeviceChannel(byte port, byte shortAddress, byte channel)
        {
            if ((shortAddress >= 64) || (channel > 127))
            {
                return null;
            }
            else
            {
                //In der Container-Liste suchen, nach bereits vorhandene Elemente
                if (container != null)
                {
                    foreach (InputDeviceChannelConfig channelConfig in container)
                    {
                        // An entry matches only when all three fields are valid and equal, so an
                        // entry with an invalid field is never returned and a fresh one is added
                        // beside it.
                        if ((channelConfig.port.Valid) &&
                            (channelConfig.shortAddress.Valid) &&
                            (channelConfig.channel.Valid) &&
                            (channelConfig.port.Wert == port) &&
                            (channelConfig.shortAddress.Wert == shortAddress) &&
                            (channelConfig.channel.Wert == channel)
                          )
                        {
                            return channelConfig;
                        }
                    }
                }

                //Neues Devicechannel-Element erzeugen und in Container einfügen
                InputDeviceChannelConfig deviceChannel = new InputDeviceChannelConfig();
                // The new entry receives exactly the requested triple, so a later call with the
                // same arguments finds it in the loop above instead of adding a second one.
                deviceChannel.port.ValidWert = port;
                deviceChannel.shortAddress.ValidWert = shortAddress;
                deviceChannel.channel.ValidWert = channel;
                // Appending puts the entry into the same list that later lookups, counts and
                // MakeReady work on.
                Add(deviceChannel);
                return deviceChannel;
            }
        }

        /// <summary>
        /// Counts the entries for one port and short address over all channels, and ignores the
        /// channel value. With entries (0,5,0), (0,5,1) and (1,5,0), the call (0,5) returns 2.
        /// </summary>
        public int GetInputDeviceChannelCount(byte port, byte shortAddress)
        {
            int count = 0;
            
            if (container != null)
            {
                foreach (InputDeviceChannelConfig channelConfig in container)
                {
                    if ((channelConfig.port.Valid) &&
                        (channelConfig.shortAddress.Valid) &&
                        (channelConfig.port.Wert == port) &&
                        (channelConfig.shortAddress.Wert == shortAddress)
                      )
                    {
                        count++;
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Sortierung der Channel von innen heraus
        /// </summary>
        public void MakeReady()
        {
            // With a null or empty container nothing is sorted and no message is sent.
            if (container != null)
            {
                if (container.Count == 0) return;
                
                // The order is port first, then short address, then channel, so (0,63,127) comes
                // before (1,0,0).
                container.Sort(CompareByIndex);
                // Listeners are told only after the list has really been reordered.
                SendMessage(new ChangeMessage(this, TypeMessage.ChangeOrder));
                return;
            }
        }

        /// <summary>
        /// Callback für die Sortierunasfunktion in List.Sort
        /// </summary>
        /// <param name="ex">First Element</param>
        /// <param name="ey">Second Element, which will be compared with first</param>
        /// <returns>0 = equal, 1 = greater, -1 = smaller Element</returns>
        private static int CompareByIndex(Element ex, Element ey)
        {
            // The check uses the exact runtime type, so any element that is not exactly
            // InputDeviceChannelConfig counts as equal to everything and its position after
            // sorting is not defined.
            if ((ex.GetType() != typeof(InputDeviceChannelConfig)) || (ey.GetType() != typeof(InputDeviceChannelConfig)))
                return 0;

            InputDeviceChannelConfig deviceChannelConfig_ex = (InputDeviceChannelConfig)ex;
            InputDeviceChannelConfig deviceChannelConfig_ey = (InputDeviceChannelConfig)ey;

            //Check if element is smaller
            if (
                 ((deviceChannelConfig_ex.port.Wert < deviceChannelConfig_ey.port.Wert)) ||
                 ((deviceChannelConfig_ex.port.Wert == deviceChannelConfig_ey.port.Wert) &&
                  (deviceChannelConfig_ex.shortAddress.Wert < deviceChannelConfig_ey.shortAddress.Wert)) ||
                 ((deviceChannelConfig_ex.port.Wert == deviceChannelConfig_ey.port.Wert) &&
                  (deviceChannelConfig_ex.shortAddress.Wert == deviceChannelConfig_ey.shortAddress.Wert) &&
                  (deviceChannelConfig_ex.channel.Wert < deviceChannelConfig_ey.channel.Wert)
                )
               )
            {
                // Example: ex (0,5,2) and ey (0,5,7) differ only in channel, so the result is -1.
                return -1;
            }

            //Check if element is bigger
            if (
                 ((deviceChannelConfig_ex.port.Wert > deviceChannelConfig_ey.port.Wert)) ||
                 ((deviceChannelConfig_ex.port.Wert == deviceChannelConfig_ey.port.Wert) &&
                  (deviceChannelConfig_ex.shortAddress.Wert > deviceChannelConfig_ey.shortAddress.Wert)) ||
                 ((deviceChannelConfig_ex.port.Wert == deviceChannelConfig_ey.port.Wert) &&
                  (deviceChannelConfig_ex.shortAddress.Wert == deviceChannelConfig_ey.shortAddress.Wert) &&
                  (deviceChannelConfig_ex.channel.Wert > deviceChannelConfig_ey.channel.Wert)
                )
               )
            {
                return 1;
            }

            // Reached only when port, short address and channel are all equal.
            return 0;
        }




        /// <summary>
        /// Adds the reset sequence to the given sequence container for every port selected in the port mask
        /// </summary>
        /// <param name="daliSequenceContainerPorts">The container where to add the sequence</param>
        /// <param name="portMask">Bit mask of the ports</param>
        /// <returns>True when the sequence has been added</returns>
        public bool AddSendResetSequence(DaliSequenceContainerPorts daliSequenceContainerPorts, uint portMask)
        {
            DaliSequence daliSequence;

            // Bit n of portMask selects port n, and the loop stops at the container's port count.
            // With mask 0b0101 and four ports, ports 0 and 2 get sequences and higher mask bits
            // are ignored.
            for (byte index = 0; index < daliSequenceContainerPorts.Count; index++)
            {
                if ((((portMask) & ((uint)1 << index)) != 0))
                {
                    // Each selected port gets two separate sequences: first one with four
                    // commands, then one with two.
                    daliSequence = new DaliSequence(TypePriority.Command);
                    // These first two commands use the same byte pattern that
                    // MemoryBank_InputDevice writes in AddCommandSetBank and AddCommandSetAddress,
                    // here with the value 0.
                    daliSequence.AddThreeByteCommand(0xC3, 0xFF, 0, null);
                    daliSequence.AddThreeByteCommand(0xA3, 0xFF, 0, null);
                    daliSequence.AddThreeByteCommand(0xFF, 0xC5, 0, null);
                    daliSequence.AddThreeByteCommand(0xFF, 0xC5, 0, null);
                    daliSequenceContainerPorts.AddSequence(daliSequence, index);

                    daliSequence = new DaliSequence(TypePriority.Command);
                    daliSequence.AddThreeByteCommand(0xFF, 0xC0, 40, null);
                    daliSequence.AddThreeByteCommand(0xFF, 0xC0, 40, null);
                    daliSequenceContainerPorts.AddSequence(daliSequence, index);
                }
            }

            // Returns true in every case, including a zero mask that adds nothing.
            return true;
        }

        /// <summary>
        /// Uses the same mask walk as AddSendResetSequence but queues one sequence per selected
        /// port. It holds the same command twice, with third byte 41 when quiescentMode is true and
        /// 42 when it is false.
        /// </summary>
        public bool AddSendQuiescentModeSequence(DaliSequenceContainerPorts daliSequenceContainerPorts, uint portMask, bool quiescentMode)
        {
            DaliSequence daliSequence;

            for (byte index = 0; index < daliSequenceContainerPorts.Count; index++)
            {
                if ((((portMask) & ((uint)1 << index)) != 0))
                {
                    daliSequence = new DaliSequence(TypePriority.Command);
                    if (quiescentMode)
                    {
                        daliSequence.AddThreeByteCommand(0xFF, 0xC0, 41, null);
                        daliSequence.AddThreeByteCommand(0xFF, 0xC0, 41, null);
                    }
                    else
                    {
                        daliSequence.AddThreeByteCommand(0xFF, 0xC0, 42, null);
                        daliSequence.AddThreeByteCommand(0xFF, 0xC0, 42, null);
                    }
                    daliSequenceContainerPorts.AddSequence(daliSequence, index);
                }
            }

            return true;
        }

        /// <summary>
        /// Container-Objekt mit bestimmten Xml-Namen erzeugen
        /// </summary>
        /// <param name="xmlName">XmlName des Elementes</param>
        /// <param name="autoTitel">Sollen die Titel-Variablen des neuen Elementes automatisch gefüllt werden?</param>
        /// <param name="makeGuid">Sollen für das neue Objekt gleich eine neue GUID erzeugt werden?</param>
        public override Element GetContainerElement(string xmlName, bool autoTitel, bool makeGuid)
        {
            // Only the name "InputDeviceChannelConfig" creates a child; the new entry is added
            // empty, with no port, address or channel set.
            switch (xmlName)
            {
                case "InputDeviceChannelConfig":
                    InputDeviceChannelConfig channelConfig = new InputDeviceChannelConfig();
                    Add(channelConfig);
                    return channelConfig;
            }

            // An unknown name adds nothing and returns null. autoTitel and makeGuid are not read
            // here.
            return null;
        }
    }
}
