/*
 * Describes one channel of an input device as a set of data items and turns the sendable ones into
 * command sequences. A static descriptor list is built once and shared by all instances, and each
 * instance binds its data items to those descriptors in the constructor. GetStepSize and
 * GetSendDiscriptorList apply the same filter to pick configurationId and signalEnable.
 * AddSendSequence builds the frames for the item named by the sequence container. A port or short
 * address of 255 is shown as UDP or MASK.
 */
using System.Text;
using Common;
using DaliCommunication;

namespace DaliInputDevice
{
    public class InputDeviceChannelConfig : ElementDataItems
    {
        public ValidByte port;
        public ValidByte shortAddress;
        public ValidByte channel;
        public ValidByte version;
        public ValidUInt16 configurationId;
        public ValidBool signalEnable;
        public ValidUInt16 eventListId;
        public ValidString eventListName;
        public ValidString idRef;

        /// <summary>
        /// Shared by every instance; Init fills it once, and the constructor calls Init when it is
        /// still null.
        /// </summary>
        static DataItemDiscriptorList dataItemList = null;
        public static void Init()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();

                // titel and toString are listed as descriptors, but toString has no data item of
                // its own here.
                dataItemList.list.Add(new DataItemDiscriptor("titel", 150));

                dataItemList.list.Add(new DataItemDiscriptor("toString", 150));

                dataItemList.list.Add(new DataItemDiscriptor("port"));
                dataItemList.list.Add(new DataItemDiscriptor("shortAddress", 75));
                dataItemList.list.Add(new DataItemDiscriptor("channel", 75));
                dataItemList.list.Add(new DataItemDiscriptor("version", 75));
                dataItemList.list.Add(new DataItemDiscriptor("configurationId", 100));
                dataItemList.list.Add(new DataItemDiscriptor("signalEnable", 75));
                dataItemList.list.Add(new DataItemDiscriptor("eventListId", 75));
                dataItemList.list.Add(new DataItemDiscriptor("eventListName", 150));
                dataItemList.list.Add(new DataItemDiscriptor("idRef", 75));

            }
        }

        /// <summary>
        /// Items are added to dataItems in a fixed order. shortAddress starts at 255, which is
        /// shown as MASK and refused by AddSendSequence until a real address is set. eventListId
        /// starts at 65535.
        /// </summary>
        public InputDeviceChannelConfig()
            : base()
        {
            if (dataItemList == null)
            {
                Init();
            }
            this.xmlName = "InputDeviceChannelConfig";
            this.name = "ChannelConfig";

            titel = new ValidString(dataItemList.GetDataItemByName("titel"), this);
            this.dataItems.Add(titel);

            port = new ValidByte(dataItemList.GetDataItemByName("port"), this);
            this.dataItems.Add(port);
            shortAddress = new ValidByte(dataItemList.GetDataItemByName("shortAddress"), this);
            shortAddress.Wert = 255;
            this.dataItems.Add(shortAddress);

            channel = new ValidByte(dataItemList.GetDataItemByName("channel"), this);
            this.dataItems.Add(channel);

            version = new ValidByte(dataItemList.GetDataItemByName("version"), this);
            this.dataItems.Add(version);

            configurationId = new ValidUInt16(dataItemList.GetDataItemByName("configurationId"), this);
            this.dataItems.Add(configurationId);

            signalEnable = new ValidBool(dataItemList.GetDataItemByName("signalEnable"), this);
            this.dataItems.Add(signalEnable);

            eventListId = new ValidUInt16(dataItemList.GetDataItemByName("eventListId"), this);
            eventListId.Wert = 65535;
            this.dataItems.Add(eventListId);

            eventListName = new ValidString(dataItemList.GetDataItemByName("eventListName"), this);
            this.dataItems.Add(eventListName);

            idRef = new ValidString(dataItemList.GetDataItemByName("idRef"), this);
            this.dataItems.Add(idRef);
        }


        /// <summary>
        /// Adds descriptors only for depths from 1 to deepMax: either the short default set
        /// (toString, port, shortAddress) or the whole list. The base class is asked in every case.
        /// </summary>
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            if (deep <= deepMax && deep > 0)
            {
                if (onlyDefault)
                {
                    list.AddItem(dataItemList.GetDataItemByName("toString"));
                    list.AddItem(dataItemList.GetDataItemByName("port"));
                    list.AddItem(dataItemList.GetDataItemByName("shortAddress"));
                }
                else
                {
                    list.AddList(dataItemList);
                }

            }
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        /// <summary>
        /// Port 255 is shown as UDP and short address 255 as MASK. With the startWithOne option an
        /// address is shown one higher, so a stored 0 appears as 1. Other items fall back to the
        /// base class.
        /// </summary>
        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            byte addr;

            switch (discriptor.Name)
            {
                case "port":
                    if (port.Wert == byte.MaxValue)
                    {
                        return new StringObject("UDP", true);
                    }
                    else
                        return new StringObject(DaliHelper.PortToString(port.Wert), true);
                case "shortAddress":
                    if (shortAddress.Wert == byte.MaxValue)
                    {
                        return new StringObject("MASK", true);
                    }
                    else
                    {
                        if (Options.GetOptionBool("startWithOne"))
                        {
                            addr = (byte)(shortAddress.Wert + 1);
                        }
                        else
                            addr = shortAddress.Wert;

                        return new StringObject(addr.ToString());
                    }
                default:
                    break;
            }

            return base.GetDataItemStringObject(discriptor);
        }


        /// <summary>
        /// Uses the same 255 rules for port and address as GetDataItemStringObject and appends the
        /// channel last.
        /// </summary>
        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();

            ret.Append("Port ");
            if (port.Wert == byte.MaxValue)
            {
                ret.Append("UDP");
            }
            else
            {
                ret.Append(DaliHelper.PortToString(port.Wert));
            }
            ret.Append(", Address "); 
            if (shortAddress.Wert == byte.MaxValue)
            {
                ret.Append("MASK");
            }
            else
            {
                ret.Append(shortAddress.ToString());
            }
            ret.Append(", Channel ");
            ret.Append(channel.ToString());


            return ret.ToString();
        }

        /// <summary>
        /// Tells whether both configs point at the same device. Port and short address must be
        /// valid on both sides and equal, and the channel is not compared, so two channels of one
        /// device match. Null gives false.
        /// </summary>
        public bool IsInputDeviceEqual(InputDeviceChannelConfig channelConfig)
        {
            if (channelConfig != null)
            {
                if (shortAddress.Valid && port.Valid && channelConfig.shortAddress.Valid && channelConfig.port.Valid)
                {
                    if (this.shortAddress.Wert == channelConfig.shortAddress.Wert
                        && this.port.Wert == channelConfig.port.Wert)
                    {
                        return true;
                    }
                }

            }

            return false;
        }


        /// <summary>
        /// Restores the defaults: configurationId 0 and signalEnable false become valid, while
        /// version 1 and eventListId 65535 are stored but marked invalid.
        /// </summary>
        public void ResetInputDeviceChannel()
        {
            this.configurationId.ValidWert = 0;
            this.signalEnable.ValidWert = false;

            this.version.Wert = 1;
            this.version.Valid = false;

            eventListId.Wert = 65535;
            eventListId.Valid = false;
        }
        /// <summary>
        /// Counts the items GetSendDiscriptorList would list. With flagReset only values that
        /// differ from the reset defaults count (id not 0, signal enabled). Example: a valid id 0
        /// and a valid true give 1 with flagReset and 2 without.
        /// </summary>
        public int GetStepSize(bool flagReset)
        {
            int stepsize = 0;

            if (configurationId.Valid && (!flagReset || configurationId.Wert != 0))
                stepsize++;

            if (signalEnable.Valid && (!flagReset || signalEnable.Wert))
                stepsize++;

            return stepsize;
        }

        /// <summary>
        /// Creates the list when null and appends the same items GetStepSize counts,
        /// configurationId before signalEnable.
        /// </summary>
        public override DataItemDiscriptorList GetSendDiscriptorList(DataItemDiscriptorList list, bool flagReset)
        {

            if (list == null)
            {
                list = new DataItemDiscriptorList();
            }
            if (configurationId.Valid && (!flagReset || configurationId.Wert != 0))
            {
                list.AddItem(dataItemList.GetDataItemByName("configurationId"));
            }

            if (signalEnable.Valid && (!flagReset || signalEnable.Wert))
            {
                list.AddItem(dataItemList.GetDataItemByName("signalEnable"));
            }

            return list;
        }

        /// <summary>
        /// Appends the frames for the item named by daliSequenceContainer and returns the
        /// container's Add result. It returns false when the short address is unset or 255, the
        /// port does not match, or the item is not handled. With flagReplacePortAddress the port
        /// check uses replacePort and the frames target replaceAddress.
        /// </summary>
        public override bool AddSendSequence(DaliSequenceContainer daliSequenceContainer, bool flagReplacePortAddress, byte replacePort, byte replaceAddress)
        {
            if (!shortAddress.Valid || shortAddress.Wert == byte.MaxValue)
                return false;
            byte portAddr;

            if (flagReplacePortAddress)
            {
                if (daliSequenceContainer.Port != replacePort)
                    return false;
            }
            else
            {
                if (!port.Valid || daliSequenceContainer.Port != port.Wert)
                    return false;
            }

            if (flagReplacePortAddress)
            {
                if (replaceAddress == byte.MaxValue)
                {
                    portAddr = byte.MaxValue;
                }
                else
                {
                    // The address byte is the short address shifted left with the low bit set, so
                    // 5 gives 11; a replaceAddress of 255 is passed through unchanged.
                    portAddr = (byte)(replaceAddress << 1 | 1);
                }
            }
            else
            {
                if (shortAddress.Wert == byte.MaxValue)
                {
                    portAddr = byte.MaxValue;
                }
                else
                {
                    portAddr = (byte)(shortAddress.Wert << 1 | 1);
                }
            }

            

            DaliSequence command = new DaliSequence(TypePriority.Command);


            // For configurationId, two frames carry the high and then the low byte of the id,
            // followed by the same channel-addressed frame added twice.
            switch (daliSequenceContainer.GetItemName())
            {
                case "configurationId":
                    command.AddThreeByteCommand(195, byte.MaxValue, (byte)(this.configurationId.Wert >> 8), null);
                    command.AddThreeByteCommand(163, byte.MaxValue, (byte)(this.configurationId.Wert & 0xff), null);
                    command.AddThreeByteCommand(portAddr, 197, this.channel.Wert, null);
                    command.AddThreeByteCommand(portAddr, 197, this.channel.Wert, null);
                    break;
                case "signalEnable":
                    // Devices with a valid version 2 get a frame carrying the channel number.
                    // Other or unknown versions get a frame with fixed data and no channel. Each
                    // frame is added twice.
                    if (signalEnable.Wert)
                    {
                        if (version.Valid && version.Wert == 2)
                        {
                            command.AddThreeByteCommand(portAddr, 208, this.channel.Wert, null);
                            command.AddThreeByteCommand(portAddr, 208, this.channel.Wert, null);
                        }
                        else
                        {
                            command.AddThreeByteCommand(portAddr, 0xc0, 39, null);
                            command.AddThreeByteCommand(portAddr, 0xc0, 39, null);
                        }
                    }
                    else
                    {
                        if (version.Valid && version.Wert == 2)
                        {
                            command.AddThreeByteCommand(portAddr, 209, this.channel.Wert, null);
                            command.AddThreeByteCommand(portAddr, 209, this.channel.Wert, null);
                        }
                        else
                        {
                            command.AddThreeByteCommand(portAddr, 0xc0, 40, null);
                            command.AddThreeByteCommand(portAddr, 0xc0, 40, null);
                        }

                    }
                    break;
                // Any other item name is not sent from here, and false is returned.
                default:
                    return false;
            }

            return daliSequenceContainer.Add(command);
        }
    }
}
