/*
 * Models one input device on a DALI bus. The device's queried state lives in validity-tracked data
 * items. ScanStep builds query sequences for a scan, and GetDaliItem updates the state from
 * commands and replies seen on the bus. Init creates the data items, a bank-0 memory bank and a
 * per-device channel container, then reports the device's channel count to the container-level
 * channel view it belongs to. SetScanStepResult stores scan replies by index in the order the
 * frames were sent, while GetDaliItem routes low-byte-only replies by the previous reply item kept
 * in lastCommand. The channel count links these paths: SetChannelSize resizes the device's own
 * channels and refreshes the container view, and Destructor sets it to zero for the same view.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DaliCommunication;
using Common;

namespace DaliInputDevice
{
    /// <summary>
    /// Every value is a Valid* item registered in dataItems, so it can be marked invalid as well as
    /// hold a value. Child elements such as memory banks and the channel container are attached
    /// with Add and found again by their XML name.
    /// </summary>
    public class InputDevice : ElementDataItems
    {
        /// <summary>
        /// Owner of this device; gives access to the port list, the container-level channel view
        /// and the title container. It may be null, in which case those lookups and updates are
        /// skipped.
        /// </summary>
        public InputDeviceContainer inputDeviceContainer = null;
        /// <summary>
        /// Handed to most data items and to the channel container when Init builds them, so it must
        /// be assigned before Init runs; the single-argument constructor leaves it null.
        /// </summary>
        public DataChangeLog dataChangeLog = null;
        /// <summary>
        /// This device's own channels, with channel number n at container index n - 1. It is a
        /// different object from inputDeviceContainer.inputChannelContainer, which is only told to
        /// update through UpdateChannelSize.
        /// </summary>
        public InputChannelContainer inputChannelContainer = null;
        /// <summary>
        /// The previous reply-group item handled by GetDaliItem. It is replaced after each reply
        /// and decides where the DTR byte of a following Cmd_C10152 reply is stored as a low byte.
        /// </summary>
        private DaliItem lastCommand = null;
        /// <summary>
        /// The bank-0 memory bank created by Init; ReadXmlElement reuses it for an XML bank with
        /// bankNumber 0 instead of adding a second bank 0.
        /// </summary>
        public MemoryBank_InputDevice memoryBank = null;
        /// <summary>
        /// Accumulates the two halves of the last-event reply: Cmd_C10160 writes the high byte,
        /// then Cmd_C10161 ORs in the low byte, stores the result and resets the accumulator.
        /// </summary>
        private UInt16 queryLastEvent = 0;

        /// <summary>
        /// Equals the middle byte used by most single-frame queries in ScanStep.
        /// </summary>
        public const byte constMidByte = 0xC0;
        /// <summary>
        /// Port des Gerätes
        /// </summary>
        public ValidByte port;
        /// <summary>
        /// 0..63 Adresse, 255 bedeutet Maske (FF)
        /// </summary>
        public ValidByte shortAddress;
        /// <summary>
        /// 0..255
        /// </summary>
        public ValidByte version;
        /// <summary>
        /// 0..127
        /// </summary>
        public ValidByte channelSize;
        /// <summary>
        /// 0..255
        /// </summary>
        public ValidByte dtr;
        /// <summary>
        /// 0..255
        /// </summary>
        public ValidByte dtr1;
        /// <summary>
        /// 0..255
        /// </summary>
        public ValidByte dtr2;
        /// <summary>
        /// Status Bitmap
        /// </summary>
        public ValidByte status;
        /// <summary>
        /// These flags and the three random-address bytes are created with the change log, so
        /// GetDaliItem can record their changes with the time of the bus item.
        /// </summary>
        public ValidBool deviceError;
        public ValidBool signalMode;
        public ValidBool quiescentMode;
        public ValidBool inTheLoop;
        public ValidBool missingShortAddress;
        /// <summary>
        /// The three bytes of the random address; a change to any one of them also raises a change
        /// for the combined item randomAddress in SendMessage.
        /// </summary>
        public ValidByte randomHigh;
        public ValidByte randomMid;
        public ValidByte randomLow;
        /// <summary>
        /// Built from two reply bytes in GetDaliItem; only a non-zero result is stored.
        /// </summary>
        public ValidUInt16 lastEvent;
        // QueryReply() missing
        public ValidBool missingReply;
        // QueryReply() invalid
        public ValidBool invalidReply;

        /// <summary>
        /// Hidden from property grids; the value is computed on every read from the device title
        /// elements and is not stored in this object.
        /// </summary>
        [Browsable(false)]
        public override ValidString Titel
        {
            get
            {
                // Returns the coupler title alone when the subcoupler title is missing or invalid,
                // and both joined with a dot when both are valid, e.g. "3" and "7" give "3.7".
                // When the coupler title is missing or invalid, the result is a new ValidString
                // with no text set, even if a subcoupler title exists.
                ValidString titel;
                // Both lookups pass this device and 0 to the title helper; a null result or an
                // invalid title counts as missing.
                DeviceTitel deviceTitel_Coupler = DeviceTitel.GetDeviceTitelByDeviceClass(TypeDeviceTitelClass.InputCoupler, this, 0);
                DeviceTitel deviceTitel_Subcoupler = DeviceTitel.GetDeviceTitelByDeviceClass(TypeDeviceTitelClass.InputSubCoupler, this, 0);
                if ((deviceTitel_Coupler != null) && (deviceTitel_Coupler.Titel.Valid))
                {
                    if ((deviceTitel_Subcoupler != null) && (deviceTitel_Subcoupler.Titel.Valid))
                    {
                        titel = new ValidString();
                        titel.ValidText = deviceTitel_Coupler.Titel.Text + "." + deviceTitel_Subcoupler.Titel.Text;
                    }
                    else
                    {
                        return deviceTitel_Coupler.Titel;
                    }
                }
                else
                {
                    titel = new ValidString();
                }
                return titel;
            }
        }

        /// <summary>
        /// First byte of a frame addressed to this device: the short address shifted left with bit
        /// 0 set, e.g. address 5 gives 0x0B. ScanStep sends every query with this byte.
        /// </summary>
        public byte HighByteEins
        {
            get
            {
                // For the mask value 255 the shift gives 511, and the byte cast keeps 0xFF.
                return (byte)((shortAddress.Wert << 1) | 0x01);
            }
        }

        /// <summary>
        /// Same shift with bit 0 clear, e.g. address 5 gives 0x0A and 255 gives 0xFE.
        /// </summary>
        public byte HighByte
        {
            get
            {
                return (byte)((shortAddress.Wert << 1));
            }
        }

        /// <summary>
        /// Resolves the port object from the device's port number through the owner's port
        /// container. The result is null when the owner or its port container is missing, and
        /// SendSequence then returns false.
        /// </summary>
        public DaliPort DaliPort
        {
            get
            {
                if ((inputDeviceContainer != null) && (inputDeviceContainer.daliPortContainer != null))
                {
                    return (DaliPort)inputDeviceContainer.daliPortContainer.GetElement(port.Wert);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The child element named DeviceTitel, or null when there is none or it is not a
        /// DeviceTitel.
        /// </summary>
        public DeviceTitel DeviceTitel
        {
            get
            {
                DeviceTitel deviceTitel = GetElementByXmlName("DeviceTitel") as DeviceTitel;
                return deviceTitel;
            }
        }

        /// <summary>
        /// Shared by all instances. Descriptors are looked up by name, so the trailing index
        /// comments in InitClass only document the list order.
        /// </summary>
        public static DataItemDiscriptorList dataItemList = null;
        /// <summary>
        /// Builds the descriptor list once; later calls find it set and do nothing. The names
        /// plugPlayType, resolution, configurationFeature, inputValue and displayValue have no
        /// field in this class, so string requests for them fall through to the base in
        /// GetDataItemStringObject.
        /// </summary>
        public static void InitClass()
        {
            if (dataItemList == null)
            { // build DataItemList
                dataItemList = new DataItemDiscriptorList();
                // The names here must match those passed to GetDataItemByName in Init and used in
                // FillDataItemDiscriptorList, because descriptors are found by name only.
                dataItemList.list.Add(new DataItemDiscriptor("guid", 100)); // 0
                dataItemList.list.Add(new DataItemDiscriptor("toString", 150)); // 1
                dataItemList.list.Add(new DataItemDiscriptor("port")); // 2
                dataItemList.list.Add(new DataItemDiscriptor("shortAddress", 75)); // 3
                dataItemList.list.Add(new DataItemDiscriptor("version", 75)); // 4
                dataItemList.list.Add(new DataItemDiscriptor("plugPlayType", 75)); // 5
                dataItemList.list.Add(new DataItemDiscriptor("channelSize", 75)); // 6
                dataItemList.list.Add(new DataItemDiscriptor("resolution", 75)); // 7
                dataItemList.list.Add(new DataItemDiscriptor("configurationFeature", 75)); // 8
                dataItemList.list.Add(new DataItemDiscriptor("lastEvent", 75)); // 9
                dataItemList.list.Add(new DataItemDiscriptor("dtr")); // 10
                dataItemList.list.Add(new DataItemDiscriptor("dtr1")); // 11
                dataItemList.list.Add(new DataItemDiscriptor("dtr2")); // 12
                dataItemList.list.Add(new DataItemDiscriptor("status")); // 13
                dataItemList.list.Add(new DataItemDiscriptor("deviceError")); // 14
                dataItemList.list.Add(new DataItemDiscriptor("signalMode")); // 15
                dataItemList.list.Add(new DataItemDiscriptor("quiescentMode")); // 16
                dataItemList.list.Add(new DataItemDiscriptor("inTheLoop")); // 17
                dataItemList.list.Add(new DataItemDiscriptor("missingShortAddress")); // 18
                dataItemList.list.Add(new DataItemDiscriptor("randomHigh", 75)); // 19
                dataItemList.list.Add(new DataItemDiscriptor("randomMid", 75)); // 20
                dataItemList.list.Add(new DataItemDiscriptor("randomLow", 75)); // 21
                dataItemList.list.Add(new DataItemDiscriptor("inputValue", 75)); // 22
                dataItemList.list.Add(new DataItemDiscriptor("displayValue", 75)); // 23
                dataItemList.list.Add(new DataItemDiscriptor("missingReply", 75)); // 24
                dataItemList.list.Add(new DataItemDiscriptor("invalidReply", 75)); // 25
            }
        }

        /// <summary>
        /// Shared setup for all constructors. It sets the names, makes sure the descriptor list
        /// exists and attaches bank 0. It then creates every data item with its descriptor and this
        /// device as owner, and finally builds the channel container, which receives the same
        /// change log.
        /// </summary>
        public void Init(InputDeviceContainer inputDeviceContainer)
        {
            xmlName = "InputDevice";
            name = "InputDevice";
            this.inputDeviceContainer = inputDeviceContainer;

            if (dataItemList == null)
            {
                InitClass();
            }

            memoryBank = new MemoryBank_InputDevice(this, 0);
            Add(memoryBank);

            // guid is not declared in this class, but it is registered in dataItems like the other
            // items.
            guid = new ValidString(dataItemList.GetDataItemByName("guid"), this); dataItems.Add(guid);
            port = new ValidByte(dataItemList.GetDataItemByName("port"), this); dataItems.Add(port);
            // A new device starts at 255, the mask value. ToString and the string lookup show it
            // as MASK, and HighByteEins turns it into 0xFF.
            shortAddress = new ValidByte(dataItemList.GetDataItemByName("shortAddress"), this); shortAddress.Wert = 0xFF; dataItems.Add(shortAddress);
            version = new ValidByte(dataItemList.GetDataItemByName("version"), this); dataItems.Add(version);
            channelSize = new ValidByte(dataItemList.GetDataItemByName("channelSize"), this); dataItems.Add(channelSize);
            // Items created with dataChangeLog depend on the constructor having assigned it before
            // this call; with the single-argument constructor they receive null.
            lastEvent = new ValidUInt16(dataItemList.GetDataItemByName("lastEvent"), this, dataChangeLog); dataItems.Add(lastEvent);
            dtr = new ValidByte(dataItemList.GetDataItemByName("dtr"), this); dataItems.Add(dtr);
            dtr1 = new ValidByte(dataItemList.GetDataItemByName("dtr1"), this); dataItems.Add(dtr1);
            dtr2 = new ValidByte(dataItemList.GetDataItemByName("dtr2"), this); dataItems.Add(dtr2);
            status = new ValidByte(dataItemList.GetDataItemByName("status"), this, dataChangeLog); dataItems.Add(status);
            deviceError = new ValidBool(dataItemList.GetDataItemByName("deviceError"), this, dataChangeLog); dataItems.Add(deviceError);
            signalMode = new ValidBool(dataItemList.GetDataItemByName("signalMode"), this, dataChangeLog); dataItems.Add(signalMode);
            quiescentMode = new ValidBool(dataItemList.GetDataItemByName("quiescentMode"), this, dataChangeLog); dataItems.Add(quiescentMode);
            inTheLoop = new ValidBool(dataItemList.GetDataItemByName("inTheLoop"), this, dataChangeLog); dataItems.Add(inTheLoop);
            missingShortAddress = new ValidBool(dataItemList.GetDataItemByName("missingShortAddress"), this, dataChangeLog); dataItems.Add(missingShortAddress);
            randomHigh = new ValidByte(dataItemList.GetDataItemByName("randomHigh"), this, dataChangeLog); dataItems.Add(randomHigh);
            randomMid = new ValidByte(dataItemList.GetDataItemByName("randomMid"), this, dataChangeLog); dataItems.Add(randomMid);
            randomLow = new ValidByte(dataItemList.GetDataItemByName("randomLow"), this, dataChangeLog); dataItems.Add(randomLow);
            // The two reply-error flags are created without the change log.
            missingReply = new ValidBool(dataItemList.GetDataItemByName("missingReply"), this); dataItems.Add(missingReply);
            invalidReply = new ValidBool(dataItemList.GetDataItemByName("invalidReply"), this); dataItems.Add(invalidReply);

            // Created after the data items, so the channel container exists before the owner's
            // view is asked to update for this device.
            inputChannelContainer = new InputChannelContainer(this, dataChangeLog);
            Add(inputChannelContainer);

            // Tells the container-level channel view about this device's current channel count;
            // with no owner this step is skipped.
            if ((inputDeviceContainer != null) && (inputDeviceContainer.inputChannelContainer != null))
            {
                inputDeviceContainer.inputChannelContainer.UpdateChannelSize(this);
            }
        }

        /// <summary>
        /// Creates a device without a change log, with the guid item left as Init created it.
        /// </summary>
        public InputDevice(InputDeviceContainer inputDeviceContainer)
        {
            Init(inputDeviceContainer);
        }

        /// <summary>
        /// Assigns the log before Init, because Init hands it to the data items and the channel
        /// container.
        /// </summary>
        public InputDevice(InputDeviceContainer inputDeviceContainer, DataChangeLog dataChangeLog)
        {
            this.dataChangeLog = dataChangeLog;
            Init(inputDeviceContainer);
        }

        /// <summary>
        /// Same as the two-argument form, except that makeGuid true gives the guid item a new
        /// random GUID string as valid text. All other items keep their Init values.
        /// </summary>
        public InputDevice(InputDeviceContainer inputDeviceContainer, DataChangeLog dataChangeLog, bool makeGuid)
        {
            this.dataChangeLog = dataChangeLog;
            Init(inputDeviceContainer);

            if (makeGuid)
            {
                Guid guid_hlp = Guid.NewGuid();
                guid.ValidText = (guid_hlp.ToString());
            }
        }

        /// <summary>
        /// Sets the channel count to zero and lets the container-level view update for this device,
        /// so the view sees a device with no channels. The device's own channel container is not
        /// resized here.
        /// </summary>
        public override void Destructor()
        {
            channelSize.Wert = 0;
            if ((inputDeviceContainer != null) && (inputDeviceContainer.inputChannelContainer != null))
            {
                inputDeviceContainer.inputChannelContainer.UpdateChannelSize(this);
            }
        }

        /// <summary>
        /// Raises an extra change for randomAddress when one of this device's three random bytes
        /// changes, so views of the combined address refresh. Every message, matching or not, is
        /// then passed to the base.
        /// </summary>
        public override void SendMessage(ChangeMessage message)
        {
            if ((message.element == this) && (message.type == TypeMessage.ChangeValue))
            {
                switch (message.name)
                {
                    case "randomHigh":
                    case "randomMid":
                    case "randomLow":
                        SendChangeMessage("randomAddress");
                        break;
                }
            }
            base.SendMessage(message);
        }

        /// <summary>
        /// Adds descriptors only when deep is in 1..deepMax. With onlyDefault it adds five columns
        /// (toString, port, shortAddress, inputValue, displayValue); otherwise it adds the whole
        /// shared list. The base call runs at every depth.
        /// </summary>
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            if ((deep <= deepMax) && (deep > 0))
            {
                if (onlyDefault)
                {
                    list.AddItem(dataItemList.GetDataItemByName("toString"));
                    list.AddItem(dataItemList.GetDataItemByName("port"));
                    list.AddItem(dataItemList.GetDataItemByName("shortAddress"));
                    list.AddItem(dataItemList.GetDataItemByName("inputValue"));
                    list.AddItem(dataItemList.GetDataItemByName("displayValue"));
                }
                else
                {
                    list.AddList(dataItemList);
                }
            }
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        /// <summary>
        /// Formats the items that need more than their stored value; every other name goes to the
        /// base. The shortAddress mask value 255 becomes MASK, and randomAddress is built from the
        /// three random bytes by DaliHelper.
        /// </summary>
        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            switch (discriptor.Name)
            {
                case "port":
                    // Port text comes from DaliHelper here and in ToString, so both show the port
                    // the same way.
                    return new StringObject(DaliHelper.PortToString(port.Wert), true);
                case "shortAddress":
                    if (shortAddress.Wert == 255)
                    {
                        return new StringObject("MASK", true);
                    }
                    else
                    {
                        return new StringObject(shortAddress.ToString());
                    }
                case "randomAddress":
                    return DaliHelper.RandomAddressToStringObject(randomHigh, randomMid, randomLow);
                case "titel":
                    // Titel is recomputed from the title elements on each call.
                    return Titel.ToStringObject();
                case "toString":
                    return new StringObject(ToString(), true);
            }
            return base.GetDataItemStringObject(discriptor);
        }

        /// <summary>
        /// Writes the port text followed directly by the address with no separator, or by -MASK for
        /// 255. For example, address 12 gives "InputDevice: " + port text + "12".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("InputDevice");
            builder.Append(": ");
            builder.Append(DaliHelper.PortToString(port.Wert));
            if (shortAddress.Wert == 255)
            {
                builder.Append("-MASK");
            }
            else
            {
                builder.Append(shortAddress.ToString());
            }
            return builder.ToString();
        }

        /// <summary>
        /// Walks the children named MemoryBank_InputDevice by increasing index and returns the
        /// first one whose bankNumber matches. When the lookup returns null the walk ends and the
        /// method returns null. With banks 0 and 2 attached, a request for bank 1 checks both and
        /// returns null.
        /// </summary>
        public MemoryBank_InputDevice GetMemoryBank(byte bankNumber)
        {
            int i = 0;
            while (true)
            {
                MemoryBank_InputDevice bank = GetElementByXmlName("MemoryBank_InputDevice",i++) as MemoryBank_InputDevice;
                if (bank != null)
                {
                    if (bank.bankNumber == bankNumber)
                    {
                        return bank;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Sizes of 128 or more are ignored with no change. Otherwise the value is stored as valid,
        /// the device's own channel container is resized to it, and the container-level view is
        /// refreshed. For example, 4 gives channels 1 to 4.
        /// </summary>
        public void SetChannelSize(byte size)
        {
            if (size < 128)
            {
                channelSize.ValidWert = size;
                // Reads the value back from channelSize, so the container gets exactly what the
                // item now holds.
                inputChannelContainer.SetChannelSize(channelSize.Wert);

                // update control element
                if ((inputDeviceContainer != null) && (inputDeviceContainer.inputChannelContainer != null))
                {
                    inputDeviceContainer.inputChannelContainer.UpdateChannelSize(this);
                }
            }
        }

        /// <summary>
        /// Channel numbers are 1-based and map to container index channel - 1. Number 0, a number
        /// above 127, or a missing container gives null. When the number exceeds the current count,
        /// makeNew grows the device to that many channels (count 2 and channel 5 lead to
        /// SetChannelSize(5) and index 4); without makeNew the result is null.
        /// </summary>
        public InputChannel GetInputChannel(byte channel, bool makeNew)
        {
            if ((inputChannelContainer == null) || (channel == 0) || (channel > 127))
            {
                return null;
            }

            if (inputChannelContainer.Count < channel)
            {
                if (makeNew)
                {
                    SetChannelSize(channel);
                }
                else
                {
                    return null;
                }
            }
            return (InputChannel)inputChannelContainer.GetElement(channel - 1);
        }

        /// <summary>
        /// Builds the query for the scan item the scan manager currently names, addressed with
        /// HighByteEins and sent at low application priority. A device on another port, or an item
        /// name without a case, returns Ok without sending anything. A sent query returns Run, and
        /// its replies come back later through SetScanStepResult.
        /// </summary>
        public override TypeQueryDataItemResult ScanStep(ScanManager_Base scanManager)
        {
            DaliSequence sequence = null;
            // The scan manager works on one port at a time, so this device only takes part in
            // steps for its own port.
            if (port.Wert != scanManager.Port)
            {
                return TypeQueryDataItemResult.Ok;
            }

            switch (scanManager.GetItemName())
            {
                case "plugPlayType":
                    sequence = new DaliSequence(TypePriority.ApplicationLow, HighByteEins, 0xC0, 0x99);
                    break;

                // The reply is stored in SetScanStepResult, where a valid count resizes the
                // channels at once.
                case "channelSize":
                    sequence = new DaliSequence(TypePriority.ApplicationLow, HighByteEins, 0xC0, 0x9A);
                    break;

                case "resolution":
                    sequence = new DaliSequence(TypePriority.ApplicationLow, HighByteEins, 0xC0, 0x9B);
                    break;

                // Two frames in one sequence. Replies are read back by index in the order the
                // frames were added, as the randomAddress case in SetScanStepResult does.
                case "masterInputValue":
                    sequence = new DaliSequence(TypePriority.ApplicationLow, HighByteEins, 0xC1, 0x00);
                    sequence.AddThreeByteCommand(HighByteEins, 0xC2, 0x00);
                    break;

                // Three frames: the same first frame as the resolution query, followed by the two
                // frames of masterInputValue.
                case "masterRealInputValue":
                    sequence = new DaliSequence(TypePriority.ApplicationLow, HighByteEins, 0xC0, 0x9B);
                    sequence.AddThreeByteCommand(HighByteEins, 0xC1, 0x00);
                    sequence.AddThreeByteCommand(HighByteEins, 0xC2, 0x00);
                    break;

                case "masterDisplayValue":
                    sequence = new DaliSequence(TypePriority.ApplicationLow, HighByteEins, 0xC4, 0x00);
                    break;

                // Two frames with different middle bytes, 0xC6 first and then 0xC0.
                case "masterConfigurationId":
                    sequence = new DaliSequence(TypePriority.ApplicationLow, HighByteEins, 0xC6, 0x00);
                    sequence.AddThreeByteCommand(HighByteEins, 0xC0, 0x98);
                    break;

                // Each single-frame query from here on pairs with a case of the same name in
                // SetScanStepResult that stores reply 0 into the matching item.
                case "status":
                    sequence = new DaliSequence(TypePriority.ApplicationLow, HighByteEins, 0xC0, 0x90);
                    break;

                case "deviceError":
                    sequence = new DaliSequence(TypePriority.ApplicationLow, HighByteEins, 0xC0, 0x91);
                    break;

                case "signalMode":
                    sequence = new DaliSequence(TypePriority.ApplicationLow, HighByteEins, 0xC0, 0x93);
                    break;

                case "quiescentMode":
                    sequence = new DaliSequence(TypePriority.ApplicationLow, HighByteEins, 0xC0, 0x94);
                    break;

                case "inTheLoop":
                    sequence = new DaliSequence(TypePriority.ApplicationLow, HighByteEins, 0xC0, 0x95);
                    break;

                case "missingShortAddress":
                    sequence = new DaliSequence(TypePriority.ApplicationLow, HighByteEins, 0xC0, 0x96);
                    break;

                case "version":
                    sequence = new DaliSequence(TypePriority.ApplicationLow, HighByteEins, 0xC0, 0x97);
                    break;

                case "randomHigh":
                    sequence = new DaliSequence(TypePriority.ApplicationLow, HighByteEins, 0xC0, 0xC2);
                    break;

                case "randomMid":
                    sequence = new DaliSequence(TypePriority.ApplicationLow, HighByteEins, 0xC0, 0xC3);
                    break;

                case "randomLow":
                    sequence = new DaliSequence(TypePriority.ApplicationLow, HighByteEins, 0xC0, 0xC4);
                    break;

                // The three random-byte queries in one sequence, in the order high, mid, low,
                // which matches reply indexes 0, 1 and 2 in SetScanStepResult.
                case "randomAddress":
                    sequence = new DaliSequence(TypePriority.ApplicationLow, HighByteEins, 0xC0, 0xC2);
                    sequence.AddThreeByteCommand(HighByteEins, 0xC0, 0xC3);
                    sequence.AddThreeByteCommand(HighByteEins, 0xC0, 0xC4);
                    break;
                default:
                    return TypeQueryDataItemResult.Ok;
            }

            scanManager.SendSequence(sequence);
            return TypeQueryDataItemResult.Run;
        }

        /// <summary>
        /// Stores the replies of the sequence ScanStep sent into the item the scan manager names.
        /// Each ClearSetReplay call gets the reply type and value at one index, so the item itself
        /// decides what a non-value reply means. Nothing is stored while the scan manager's spy
        /// mode is on, and the method returns false in every case.
        /// </summary>
        public override bool SetScanStepResult(ScanManager_Base scanManager, DaliSequence sequence)
        {
            if (!(scanManager.SpyEnabled))
            {
                switch (scanManager.GetItemName())
                {
                    case "plugPlayType":
                        if (inputChannelContainer != null)
                        {
                            // The plug-and-play type is kept per channel, so this reply goes to
                            // the channel container's master setting, not to a field of this
                            // device.
                            inputChannelContainer.Master_PlugAndPlayType_ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            if (sequence.GetReplyType(0) == TypeReply.Value)
                            {
                            }
                        }
                        break;
                    case "channelSize":
                        // A valid channel count resizes the channels at once, so later per-channel
                        // replies find their channel.
                        channelSize.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        if (channelSize.Valid)
                        {
                            SetChannelSize(channelSize.Wert);
                        }
                        break;

                    case "resolution":
                        if (inputChannelContainer != null)
                        {
                            inputChannelContainer.Master_Resolution_ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        }
                        break;
                    case "status":
                        status.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "deviceError":
                        deviceError.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "signalMode":
                        signalMode.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "quiescentMode":
                        quiescentMode.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "inTheLoop":
                        inTheLoop.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "missingShortAddress":
                        missingShortAddress.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "version":
                        version.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "randomHigh":
                        randomHigh.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "randomMid":
                        randomMid.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "randomLow":
                        randomLow.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    // Reply 0 goes to high, 1 to mid and 2 to low, matching the frame order in
                    // ScanStep.
                    case "randomAddress":
                        randomHigh.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        randomMid.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        randomLow.ClearSetReplay(sequence.GetReplyType(2), sequence.GetReplyValue(2));
                        break;
                }
            }
            return false;
        }

        #region Logging
        /// <summary>
        /// Applies one logged bus item to this device. Commands set flags and channel values from
        /// their number and the current DTR contents, and replies overwrite the value they answer.
        /// In per-channel cases the third byte is the channel number, and 0 selects the master
        /// setting in the channel container. Commands look channels up without creating them;
        /// replies create a missing channel through GetInputChannel with makeNew true.
        /// </summary>
        public override void GetDaliItem(DaliItem daliItem)
        {
            switch (daliItem.group)
            {
                case TypDaliItemGroup.Command:
                    // A command that only counts when repeated is ignored until the repetition is
                    // confirmed (twice is Yes); commands sent once pass this check.
                    if ((daliItem.IsTwice) && (daliItem.twice != TypeTwice.Yes))
                    {
                        break;
                    }
                    switch (daliItem.cmdNr)
                    {
                        case TypeCmdNr.Cmd_C10039:
                            // The item is also skipped when it is marked as not repeated.
                            if (daliItem.twice != DaliCommunication.TypeTwice.No)
                            {
                                // Turning the device signal mode on also sets the master
                                // signal-enabled setting of the channel container; the next case
                                // does the same with false.
                                signalMode.SetWertWithChangeLog(daliItem.time, daliItem, true);
                                if (inputChannelContainer != null)
                                {
                                    inputChannelContainer.SetMaster_SignalEnabled_SetWertWithChangeLog(daliItem.time, daliItem, true);
                                }
                            }
                            break;
                        case TypeCmdNr.Cmd_C10040:
                            if (daliItem.twice != DaliCommunication.TypeTwice.No)
                            {
                                signalMode.SetWertWithChangeLog(daliItem.time, daliItem, false);
                                if (inputChannelContainer != null)
                                {
                                    inputChannelContainer.SetMaster_SignalEnabled_SetWertWithChangeLog(daliItem.time, daliItem, false);
                                }
                            }
                            break;
                        case TypeCmdNr.Cmd_C10041:
                            if (daliItem.twice != DaliCommunication.TypeTwice.No)
                            {
                                quiescentMode.SetWertWithChangeLog(daliItem.time, daliItem, true);
                            }
                            break;
                        case TypeCmdNr.Cmd_C10042:
                            if (daliItem.twice != DaliCommunication.TypeTwice.No)
                            {
                                quiescentMode.SetWertWithChangeLog(daliItem.time, daliItem, false);
                            }
                            break;
                        case TypeCmdNr.Cmd_C11003:
                            // Third byte 0 sets the master display value from DTR. A channel
                            // number writes to an existing channel only, and only when DTR holds a
                            // valid value.
                            if (daliItem.thirdByte == 0)
                            {
                                if (inputChannelContainer != null)
                                {
                                    inputChannelContainer.SetMaster_DisplayValue_SetWertWithChangeLog(daliItem.time, daliItem, dtr.Wert);
                                }
                            }
                            else
                            {
                                InputChannel inputChannel = GetInputChannel(daliItem.thirdByte, false);
                                if (inputChannel != null)
                                {
                                    if (dtr.Valid)
                                    {
                                        inputChannel.displayValue.SetWertWithChangeLog(daliItem.time, daliItem, dtr.Wert);
                                    }
                                }
                            }
                            break;

                        case TypeCmdNr.Cmd_C11005:
                            if (daliItem.thirdByte == 0)
                            {
                                if (inputChannelContainer != null)
                                {
                                    // The 16-bit configuration id is DTR1 as high byte and DTR as
                                    // low byte, e.g. DTR1 0x12 and DTR 0x34 give 0x1234.
                                    inputChannelContainer.SetMaster_ConfigurationId_SetWertWithChangeLog(daliItem.time, daliItem,
                                      (UInt16)((dtr1.Wert << 8) | (dtr.Wert)));
                                }
                            }
                            else
                            {
                                InputChannel inputChannel = GetInputChannel(daliItem.thirdByte, false);
                                if (inputChannel != null)
                                {
                                    // The channel's id is written when at least one of the two DTR
                                    // bytes is valid.
                                    if ((dtr1.Valid) || (dtr.Valid))
                                    {
                                        inputChannel.configurationId.SetWertWithChangeLog(daliItem.time, daliItem, (UInt16)((dtr1.Wert << 8) | (dtr.Wert)));
                                    }
                                }
                            }
                            break;

                        case TypeCmdNr.Cmd_C11016:
                            if (daliItem.thirdByte == 0)
                            {
                            }
                            else
                            {
                                InputChannel inputChannel = GetInputChannel(daliItem.thirdByte, false);
                                if (inputChannel != null)
                                {
                                    inputChannel.SignalMode.SetWertWithChangeLog(daliItem.time, daliItem, true);
                                }
                            }
                            break;
                        case TypeCmdNr.Cmd_C11017:
                            if (daliItem.thirdByte == 0)
                            {
                                if (inputChannelContainer != null)
                                {
                                }
                            }
                            else
                            {
                                InputChannel inputChannel = GetInputChannel(daliItem.thirdByte, false);
                                if (inputChannel != null)
                                {
                                    inputChannel.signalMode.SetWertWithChangeLog(daliItem.time, daliItem, false);
                                }
                            }
                            break;
                        case TypeCmdNr.Cmd_C11004:
                            break;
                    }
                    break;
                // Replies overwrite the value they answer. Most cases clear the item and set it
                // from the reply type and value, recording the change with the item's time.
                case TypDaliItemGroup.Reply:
                    switch (daliItem.cmdNr)
                    {
                        case TypeCmdNr.Cmd_C10144:
                            status.ClearSetReplayWithChangeLog(daliItem.time, daliItem,
                              daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_C10145:
                            deviceError.ClearSetReplay(daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_C10147:
                            {
                                signalMode.ClearSetReplayWithChangeLog(daliItem.time, daliItem,
                                  daliItem.ReplyType, daliItem.reply);
                                // For a valid version of 1 or lower with at least one channel, the
                                // device signal-mode reply is also copied to channel 1 (index 0).
                                if (version.Valid && (version.Wert <= 1))
                                {
                                    if (inputChannelContainer.Count >= 1)
                                    {
                                        InputChannel channel0 = inputChannelContainer[0] as InputChannel;
                                        if (channel0 != null)
                                        {
                                            channel0.signalMode.ClearSetReplayWithChangeLog(daliItem.time, daliItem,
                                              daliItem.ReplyType, daliItem.reply);
                                        }
                                    }
                                }
                                break;
                            }
                        case TypeCmdNr.Cmd_C10148:
                            quiescentMode.ClearSetReplay(daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_C10149:
                            inTheLoop.ClearSetReplay(daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_C10150:
                            missingShortAddress.ClearSetReplay(daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_C10151:
                            version.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        // The reply holds DTR, which is always stored in dtr; the previous reply
                        // item then decides whether it also completes a two-part value as its low
                        // byte. After a Cmd_C11006 reply for channel 3, for example, this byte
                        // becomes the low byte of channel 3's configuration id. After Cmd_C10158,
                        // or Cmd_C11009 with third byte 0, it becomes the low byte of the master
                        // configuration feature.
                        case TypeCmdNr.Cmd_C10152:
                            //always clear it!
                            dtr.ValidWert = daliItem.reply;
                            if (lastCommand != null)
                            {
                                switch (lastCommand.cmdNr)
                                {
                                    // Unlike the two cases below, this one does not check the
                                    // third byte of the previous item.
                                    case TypeCmdNr.Cmd_C10158:
                                        if (inputChannelContainer != null)
                                        {
                                            inputChannelContainer.Master_ConfigurationFeature_ClearSetReplayLowWithChangeLog(daliItem,
                                              daliItem.ReplyType, daliItem.reply);
                                        }
                                        break;
                                    case TypeCmdNr.Cmd_C11006:
                                        if (lastCommand.thirdByte == 0)
                                        {
                                            if (inputChannelContainer != null)
                                            {
                                                inputChannelContainer.Master_ConfigurationId_ClearSetReplayLowWithChangeLog(daliItem,
                                                  daliItem.ReplyType, daliItem.reply);
                                            }
                                        }
                                        else
                                        {
                                            // makeNew is true, so a channel number above the
                                            // current count grows the device before the low byte
                                            // is stored.
                                            InputChannel inputChannel = GetInputChannel(lastCommand.thirdByte, true);
                                            if (inputChannel != null)
                                            {
                                                inputChannel.configurationId.SetReplayLowWithChangeLog(daliItem,
                                                  daliItem.ReplyType, daliItem.reply);
                                            }
                                        }
                                        break;
                                    case TypeCmdNr.Cmd_C11009:
                                        if (lastCommand.thirdByte == 0)
                                        {
                                            if (inputChannelContainer != null)
                                            {
                                                inputChannelContainer.Master_ConfigurationFeature_ClearSetReplayLowWithChangeLog(daliItem,
                                                  daliItem.ReplyType, daliItem.reply);
                                            }
                                        }
                                        else
                                        {
                                            InputChannel inputChannel = GetInputChannel(lastCommand.thirdByte, true);
                                            if (inputChannel != null)
                                            {
                                                inputChannel.configurationFeature.SetReplayLowWithChangeLog(daliItem,
                                                  daliItem.ReplyType, daliItem.reply);
                                            }
                                        }
                                        break;
                                }
                            }
                            break;
                        case TypeCmdNr.Cmd_C10153:
                            if (inputChannelContainer != null)
                            {
                                inputChannelContainer.Master_PlugAndPlayType_ClearSetReplayWithChangeLog(daliItem.time, daliItem,
                                  daliItem.ReplyType, daliItem.reply);
                            }
                            break;
                        // A valid channel count resizes the device's channels, as in
                        // SetScanStepResult.
                        case TypeCmdNr.Cmd_C10154:
                            channelSize.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            if (channelSize.Valid)
                            {
                                SetChannelSize(channelSize.Wert);
                            }
                            break;
                        case TypeCmdNr.Cmd_C10155:
                            if (inputChannelContainer != null)
                            {
                                inputChannelContainer.Master_Resolution_ClearSetReplayWithChangeLog(daliItem.time, daliItem,
                                  daliItem.ReplyType, daliItem.reply);
                            }
                            break;
                        case TypeCmdNr.Cmd_C10156:
                            dtr1.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_C10157:
                            dtr2.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_C10158:
                            if (inputChannelContainer != null)
                            {
                                inputChannelContainer.Master_ConfigurationFeature_ClearSetReplayHighWithChangeLog(daliItem.time, daliItem,
                                  daliItem.ReplyType, daliItem.reply);
                            }
                            break;
                        case TypeCmdNr.Cmd_C10194:
                            randomHigh.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_C10195:
                            randomMid.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_C10196:
                            randomLow.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_C10160:
                            // High byte first; e.g. 0x01 here and 0x23 in the next case give
                            // 0x0123.
                            queryLastEvent = (UInt16)(daliItem.reply << 8);
                            break;
                        case TypeCmdNr.Cmd_C10161:
                            // A combined value of 0 is not stored and leaves lastEvent as it was.
                            // After a value is stored the accumulator is reset, so the next pair
                            // starts from 0.
                            queryLastEvent |= daliItem.reply;
                            if (queryLastEvent != 0)
                            {
                                lastEvent.ValidWert = queryLastEvent;
                                queryLastEvent = 0;
                            }
                            break;

                        //Reply Cmd_C11001: Input value query
                        case TypeCmdNr.Cmd_C11001:
                            if (daliItem.thirdByte == 0)
                            {
                            }
                            else
                            {
                                // The channel's input value is split over two replies: this one
                                // clears it and sets the high part, and Cmd_C11002 then sets the
                                // low part.
                                InputChannel inputChannel = GetInputChannel(daliItem.thirdByte, true);
                                if (inputChannel != null)
                                {
                                    inputChannel.inputValue.ClearSetReplayHighWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                }
                            }
                            break;
                        //Reply Cmd_C11002: Input value query
                        case TypeCmdNr.Cmd_C11002:
                            if (daliItem.thirdByte == 0)
                            {
                            }
                            else
                            {
                                InputChannel inputChannel = GetInputChannel(daliItem.thirdByte, true);
                                if (inputChannel != null)
                                {
                                    inputChannel.inputValue.SetReplayLowWithChangeLog(daliItem, daliItem.ReplyType, daliItem.reply);
                                }
                            }
                            break;
                        case TypeCmdNr.Cmd_C11004:
                            if (daliItem.thirdByte == 0)
                            {
                                if (inputChannelContainer != null)
                                {
                                    inputChannelContainer.Master_DisplayValue_ClearSetReplayWithChangeLog(daliItem.time,
                                      daliItem, daliItem.ReplyType, daliItem.reply);
                                }
                            }
                            else
                            {
                                InputChannel inputChannel = GetInputChannel(daliItem.thirdByte, true);
                                if (inputChannel != null)
                                {
                                    inputChannel.displayValue.ClearSetReplayWithChangeLog(daliItem.time,
                                      daliItem, daliItem.ReplyType, daliItem.reply);
                                }
                            }
                            break;
                        case TypeCmdNr.Cmd_C11006:
                            if (daliItem.thirdByte == 0)
                            {
                                if (inputChannelContainer != null)
                                {
                                    inputChannelContainer.Master_ConfigurationId_ClearSetReplayHighWithChangeLog(daliItem.time,
                                      daliItem, daliItem.ReplyType, daliItem.reply);
                                }
                            }
                            else
                            {
                                InputChannel inputChannel = GetInputChannel(daliItem.thirdByte, true);
                                if (inputChannel != null)
                                {
                                    inputChannel.configurationId.ClearSetReplayHighWithChangeLog(daliItem.time,
                                      daliItem, daliItem.ReplyType, daliItem.reply);
                                }
                            }
                            break;
                        case TypeCmdNr.Cmd_C11007:
                            if (daliItem.thirdByte == 0)
                            {
                                if (inputChannelContainer != null)
                                {
                                    inputChannelContainer.Master_PlugAndPlayType_ClearSetReplayWithChangeLog(daliItem.time,
                                      daliItem, daliItem.ReplyType, daliItem.reply);
                                }
                            }
                            else
                            {
                                InputChannel inputChannel = GetInputChannel(daliItem.thirdByte, true);
                                if (inputChannel != null)
                                {
                                    inputChannel.plugPlayType.ClearSetReplayWithChangeLog(daliItem.time,
                                      daliItem, daliItem.ReplyType, daliItem.reply);
                                }
                                // After a channel's plug-and-play type is set, the owner's title
                                // container updates that channel's title, when owner and container
                                // both exist.
                                if ((inputChannel != null) && (inputDeviceContainer != null) && (inputDeviceContainer.deviceTitelContainer != null))
                                {
                                    inputDeviceContainer.deviceTitelContainer.UpdateInputDeviceChannel(inputChannel);
                                }
                            }
                            break;
                        case TypeCmdNr.Cmd_C11008:
                            if (daliItem.thirdByte == 0)
                            {
                                if (inputChannelContainer != null)
                                {
                                    inputChannelContainer.Master_Resolution_ClearSetReplayWithChangeLog(daliItem.time,
                                      daliItem, daliItem.ReplyType, daliItem.reply);
                                }
                            }
                            else
                            {
                                InputChannel inputChannel = GetInputChannel(daliItem.thirdByte, true);
                                if (inputChannel != null)
                                {
                                    inputChannel.resolution.ClearSetReplayWithChangeLog(daliItem.time,
                                      daliItem, daliItem.ReplyType, daliItem.reply);
                                }
                            }
                            break;
                        case TypeCmdNr.Cmd_C11009:
                            if (daliItem.thirdByte == 0)
                            {
                                if (inputChannelContainer != null)
                                {
                                    inputChannelContainer.Master_ConfigurationFeature_ClearSetReplayHighWithChangeLog(daliItem.time,
                                      daliItem, daliItem.ReplyType, daliItem.reply);
                                }
                            }
                            else
                            {
                                InputChannel inputChannel = GetInputChannel(daliItem.thirdByte, true);
                                if (inputChannel != null)
                                {
                                    inputChannel.configurationFeature.ClearSetReplayHighWithChangeLog(daliItem.time,
                                      daliItem, daliItem.ReplyType, daliItem.reply);
                                }
                            }
                            break;
                        case TypeCmdNr.Cmd_C11010:
                            // Δ abfrage Eventkanal
                            if (daliItem.thirdByte == 0)
                            {
                            }
                            else
                            {
                                InputChannel inputChannel = GetInputChannel(daliItem.thirdByte, true);
                                if (inputChannel != null)
                                {
                                }
                            }
                            break;


                        case TypeCmdNr.Cmd_C11012:
                            if (daliItem.thirdByte == 0)
                            {
                                if (inputChannelContainer != null)
                                {
                                    inputChannelContainer.Master_SignalMode_ClearSetReplayWithChangeLog(daliItem.time,
                                      daliItem, daliItem.ReplyType, daliItem.reply);
                                }
                            }
                            else
                            {
                                InputChannel inputChannel = GetInputChannel(daliItem.thirdByte, true);
                                if (inputChannel != null)
                                {
                                    inputChannel.signalMode.ClearSetReplayWithChangeLog(daliItem.time, daliItem,
                                      daliItem.ReplyType, daliItem.reply);
                                }
                            }
                            break;

                        case TypeCmdNr.Cmd_C11013:
                            if (daliItem.thirdByte == 0)
                            {
                            }
                            else
                            {
                                InputChannel inputChannel = GetInputChannel(daliItem.thirdByte, true);
                                if (inputChannel != null)
                                {
                                    inputChannel.inTheLoop.ClearSetReplayWithChangeLog(daliItem.time, daliItem,
                                      daliItem.ReplyType, daliItem.reply);
                                }
                            }
                            break;
                        // for the future  
                        //===========================
                        case TypeCmdNr.Cmd_C10146:
                            break;
                        case TypeCmdNr.Cmd_C10159:
                            break;
                        case TypeCmdNr.Cmd_C11003:
                            break;
                        case TypeCmdNr.Cmd_C11005:
                            break;
                        case TypeCmdNr.Cmd_C11011:
                            break;
                        //===========================
                    }
                    // Set after every reply, whether or not a case matched, so the next Cmd_C10152
                    // reply is read against it; command items never change it.
                    lastCommand = daliItem;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Sends through the port resolved by DaliPort and returns its result, or false when no
        /// port object can be found.
        /// </summary>
        public bool SendSequence(DaliSequence daliSequence)
        {
            if (DaliPort != null)
            {
                return DaliPort.SendSequence(daliSequence);
            }
            else return false;
        }

        #region XML-Import/Export
        /// <summary>
        /// Connects XML child elements to existing or new children. A bank with bankNumber 0 reuses
        /// memoryBank; any other bank, or one whose bankNumber attribute cannot be read, becomes a
        /// new bank created with 255 and added before it is read. InputChannelContainer reuses the
        /// existing container, and any other element name is ignored.
        /// </summary>
        public override void ReadXmlElement(XmlReader reader)
        {
            Element element = null;
            switch (reader.Xml.Name)
            {
                case "MemoryBank_InputDevice":
                    {
                        byte bankNumber = 0;
                        if (reader.Xml.ReadAttrByteX("bankNumber", ref bankNumber) && (bankNumber == 0))
                        {
                            element = memoryBank;
                        }
                        else
                        {
                            element = new MemoryBank_InputDevice(this, 255);
                            Add(element);
                        }
                        break;
                    }
                case "InputChannelContainer":
                    {
                        element = inputChannelContainer;
                        break;
                    }
            }
            if (element != null)
            {
                // After reading, an element with a valid guid is registered with the
                // GuidConnectionContainer passed in reader.tag, when there is one.
                element.ReadXml(reader);

                if (element.guid != null)
                {
                    if (element.guid.Valid)
                    {
                        GuidConnectionContainer guidConnectionContainer = reader.tag as GuidConnectionContainer;
                        if (guidConnectionContainer != null)
                        {
                            guidConnectionContainer.Add(element);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for every name, so no child elements are created through this path.
        /// </summary>
        public override Element GetContainerElement(string xmlName, bool autoTitel, bool makeGuid)
        {
            return null;
        }
        #endregion
    }
}
