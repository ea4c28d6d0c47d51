/*
 * Models one channel of a DALI input device as a set of validity-tracked data items that bus
 * scanning fills and that are read back as display strings. ScanStep picks the query for the item
 * the scan manager is on, sends it, and records in scanManager.UserIndex which reply layout it
 * asked for. SetScanStepResult reads that index to store the replies on this channel, on the
 * parent InputDevice, or through the device's channel container. Several items depend on the
 * device version: an unknown version is queried first, version 1 or lower uses device-wide values,
 * and higher versions use per-channel values. Item descriptors live in one static list that
 * InitClass builds once for all channels, and change messages for derived or device-level items
 * are relayed so listeners see them on the channel.
 */
using System;
using System.Text;
using System.Xml;
using System.ComponentModel;
using Common;
using DaliCommunication;
using SYROVIO.LMS.Localization;

namespace DaliInputDevice
{
    /// <summary>
    /// Instances are marked serializable, but dataChangeLog is excluded with NonSerialized, so that
    /// field is null on a deserialized channel.
    /// </summary>
    [Serializable]
    public class InputChannel : ElementDataItems
    {
        /// <summary>
        /// The change log handed to each data item that Init creates. It has to be set before Init
        /// runs, which is why the logging constructors assign it first.
        /// </summary>
        [NonSerialized]
        private DataChangeLog dataChangeLog = null;
        /// <summary>
        /// Parent device. SignalMode, InTheLoop and ChangeMessageInformContainerItems dereference
        /// it without a null check, so it has to be set before they are used.
        /// </summary>
        public InputDevice inputDevice = null;

        /// <summary>
        /// Builds the channel without a change log, so every data item that Init creates gets a
        /// null log.
        /// </summary>
        public InputChannel(InputDevice inputDevice, byte channel)
        {
            Init(inputDevice, channel);
        }
        public InputChannel(InputDevice inputDevice, byte channel, DataChangeLog dataChangeLog)
        {
            // Assigned before Init, because Init passes this field to each data item it builds;
            // swapping the order would leave the items without the log.
            this.dataChangeLog = dataChangeLog;
            Init(inputDevice, channel);
        }
        public InputChannel(InputDevice inputDevice, byte channel,
            DataChangeLog dataChangeLog, bool makeGuid)
        {
            this.dataChangeLog = dataChangeLog;
            this.Init(inputDevice, channel);

            // The GUID is written after Init, so it goes onto the already initialized element;
            // without makeGuid the guid item is left as the base class set it.
            if (makeGuid)
            {
                Guid Guid = Guid.NewGuid();
                this.guid.ValidText = Guid.ToString();
            }
        }
        /// <summary>
        /// Adds a derived notification. realInputValue is computed from inputValue and resolution,
        /// so a value change of either one on this channel also announces realInputValue before the
        /// original message goes to the base handler.
        /// </summary>
        public override void SendMessage(ChangeMessage message)
        {
            if (message.element == this && message.type == TypeMessage.ChangeValue)
            {
                switch (message.name)
                {
                    case "resolution":
                    case "inputValue":
                        SendChangeMessage("realInputValue");
                        break;
                }
            }
            base.SendMessage(message);
        }
        /// <summary>
        /// Relays changes from other sources, such as the parent device, as change messages of this
        /// channel that keep the original source, so anything bound to the channel refreshes the
        /// device-level items it shows. Messages whose source is this channel are ignored, which
        /// stops a relayed message from being relayed again.
        /// </summary>
        public override void ChangeMessageInformContainerItems(ChangeMessage message)
        {
            if (message.source == this)
                return;
            switch (message.name)
            {
                case "shortAddress":
                case "port":
                case "channelSize":
                case "quiescentMode":
                case "inTheLoop":
                    SendChangeMessage(message.name, message.source);
                    break;
                // A version change also switches which signalMode the channel exposes (see
                // SignalMode) and how plugPlayType, resolution and configurationFeature are
                // scanned, so each of these is re-announced when it holds a valid value.
                case "version":
                    SendChangeMessage(message.name, message.source);
                    // Same test as in SignalMode, inverted: an unknown version or one above 1
                    // means the channel's own signalMode is in effect; version 1 or lower means
                    // the device's.
                    if (!inputDevice.version.Valid || inputDevice.version.Wert > 1)
                    {
                        if (signalMode.Valid)
                            SendChangeMessage("signalMode", message.source);
                    }
                    else
                    {
                        if (inputDevice.signalMode.Valid)
                            SendChangeMessage("signalMode", message.source);
                    }
                    if (plugPlayType.Valid)
                        SendChangeMessage("plugPlayType", message.source);
                    if (resolution.Valid)
                        SendChangeMessage("resolution", message.source);
                    if (configurationFeature.Valid)
                        SendChangeMessage("configurationFeature", message.source);
                    break;
            }
        }
        /// <summary>
        /// Sets the element's names, links the parent, and creates each per-channel data item from
        /// its descriptor in the shared static list, appending it to dataItems. If no channel has
        /// built that list yet, it is built first.
        /// </summary>
        public void Init(InputDevice inputDevice, byte channel)
        {
            xmlName = "InputChannel";
            name = "Channel";
            SendChangeMessageUpdateWithAdd = true;
            this.inputDevice = inputDevice;

            if (dataItemList == null)
            {
                InitClass();
            }

            // The channel number item is built without dataChangeLog, unlike all the items below
            // it.
            this.channel = new ValidByte(
                dataItemList.GetDataItemByName("channel"), this);
            // Holds the channel number that ScanStep sends as the operand of per-channel queries.
            this.channel.ValidWert = channel;
            dataItems.Add(this.channel);
            inputValue = new ValidUInt16(dataItemList.GetDataItemByName("inputValue"),
                this, dataChangeLog);
            dataItems.Add(inputValue);
            configurationId = new ValidUInt16(dataItemList.GetDataItemByName("configurationId"),
                this, dataChangeLog);
            dataItems.Add(configurationId);
            displayValue = new ValidByte(dataItemList.GetDataItemByName("displayValue"),
                this, dataChangeLog);
            dataItems.Add(displayValue);
            plugPlayType = new ValidByte(dataItemList.GetDataItemByName("plugPlayType"),
                this, dataChangeLog);
            dataItems.Add(plugPlayType);
            resolution = new ValidByte(dataItemList.GetDataItemByName("resolution"),
                this, dataChangeLog);
            dataItems.Add(resolution);
            configurationFeature = new ValidUInt16(dataItemList.GetDataItemByName("configurationFeature"),
                this, dataChangeLog);
            dataItems.Add(configurationFeature);
            signalMode = new ValidBool(dataItemList.GetDataItemByName("signalMode"),
                this, dataChangeLog);
            dataItems.Add(signalMode);
            // No quiescentMode item is created here even though the descriptor list has one; that
            // value is read from and stored on inputDevice.
            inTheLoop = new ValidBool(dataItemList.GetDataItemByName("inTheLoop"),
                this, dataChangeLog);
            dataItems.Add(inTheLoop);
        }

        /// <summary>
        /// Hidden from property grids by Browsable(false). The getter builds the title from up to
        /// three DeviceTitel entries: the coupler and sub-coupler are looked up for the parent
        /// device, the channel entry for this channel. Valid parts are joined with dots. For
        /// example, coupler "A", sub-coupler "B" and channel "3" give "A.B.3". Without a valid
        /// sub-coupler the result is "A.3". Without a valid coupler it is only "3", even if a
        /// sub-coupler exists.
        /// </summary>
        [Browsable(false)]
        public override ValidString Titel
        {
            get
            {
                ValidString retWert;
                DeviceTitel cpl = DeviceTitel.GetDeviceTitelByDeviceClass(TypeDeviceTitelClass.InputCoupler,
                    this.inputDevice, 0);
                DeviceTitel scpl = DeviceTitel.GetDeviceTitelByDeviceClass(TypeDeviceTitelClass.InputSubCoupler,
                    this.inputDevice, 0);
                DeviceTitel chn = DeviceTitel.GetDeviceTitelByDeviceClass(TypeDeviceTitelClass.InputChannel,
                    this, 0);
                // A missing or invalid channel title yields a fresh, empty ValidString, whatever
                // the coupler titles are.
                if (chn != null && chn.Titel.Valid)
                {
                    if (cpl != null && cpl.Titel.Valid)
                    {
                        if (scpl != null && scpl.Titel.Valid)
                        {
                            retWert = new ValidString();
                            retWert.ValidText = cpl.Titel.Text + "." +
                                                scpl.Titel.Text + "." +
                                                chn.Titel.Text;
                        }
                        else
                        {
                            retWert = new ValidString();
                            retWert.ValidText = cpl.Titel.Text + "." + chn.Titel.Text;
                        }
                    }
                    else
                    {
                        retWert = new ValidString();
                        retWert.ValidText = chn.Titel.Text;
                    }
                }
                else
                    retWert = new ValidString();

                return retWert;
            }
            // Assignments are ignored; the title is always derived.
            set
            {
            }
        }

        /// <summary>
        /// Looked up again on every read, so it can be null when no channel title exists; ToString
        /// handles that null case.
        /// </summary>
        public DeviceTitel DeviceTitel
        {
            get
            {
                return DeviceTitel.GetDeviceTitelByDeviceClass(TypeDeviceTitelClass.InputChannel,
                    this, 0);
            }
        }
        
        /// <summary>
        /// Devices reporting version 1 or lower keep the signal mode for the whole device, so the
        /// device's item is returned. With a higher or unknown version, the channel's own item is
        /// returned. GetDataItemStringObject reads the value through this property.
        /// </summary>
        public ValidBool SignalMode
        {
            get
            {
                if (inputDevice.version.Valid && inputDevice.version.Wert <= 1)
                    return inputDevice.signalMode;
                else
                    return signalMode;
            }
        }
        /// <summary>
        /// Same version rule as SignalMode: version 1 or lower returns the device-wide value,
        /// anything else the per-channel one.
        /// </summary>
        public ValidBool InTheLoop
        {
            get
            {
                if (inputDevice.version.Valid && inputDevice.version.Wert <= 1)
                    return inputDevice.inTheLoop;
                else
                    return inTheLoop;
            }
        }
        /// <summary>
        /// Scales the raw 16-bit inputValue down to the channel resolution by keeping its top
        /// resolution bits. Subtraction binds tighter than the shift, so the shift count is 16 -
        /// resolution. For example, inputValue 0xABCD (43981) with resolution 10 shifts right by 6,
        /// giving 687. If either source is invalid, the result is marked invalid.
        /// </summary>
        public ValidUInt16 RealInputValue
        {
            get
            {
                ValidUInt16 retWert = new ValidUInt16();
                if (inputValue.Valid && resolution.Valid)
                {
                    retWert.ValidWert = (ushort)(inputValue.Wert >> 16 - resolution.Wert);
                }
                else
                    retWert.Valid = false;

                return retWert;
            }
        }
        /// <summary>
        /// Reports whether the scaled value is at the top of its range. Int32.MaxValue is 2^31 - 1,
        /// so taking it modulo 2^resolution gives 2^resolution - 1 for resolutions 1 to 31.
        /// Resolution 10 gives 1023, so a RealInputValue of 1023 counts as overloaded. With an
        /// invalid inputValue or resolution, the new ValidBool is returned with no value set.
        /// </summary>
        public ValidBool isOverloaded
        {
            get
            {
                ValidBool retWert = new ValidBool();
                if (inputValue.Valid && resolution.Valid)
                {
                    int maxColonUsed = Int32.MaxValue % (1 << resolution.Wert);
                    ValidUInt16 realWert = RealInputValue;
                    retWert.ValidWert = realWert.Wert >= maxColonUsed;
                }
                return retWert;
            }
        }
        /// <summary>
        /// Expresses RealInputValue as a share of full scale, 2^resolution - 1, rounded to two
        /// decimals and followed by " %". For example, 687 at resolution 10 is 687 / 1023 * 100 =
        /// 67.155..., shown as "67.16 %". The number is formatted with the current culture; an
        /// invalid value gives an empty string.
        /// </summary>
        public string RealInputValueProzent
        {
            get
            {
                ValidUInt16 realWert = RealInputValue;
                if (realWert.Valid)
                {
                    double inputValueProzent = (double)realWert.Wert
                        / ((1 << resolution.Wert) - 1) * 100;
                    return Math.Round(inputValueProzent, 2).ToString() + " %";
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// Same calculation as RealInputValueProzent, but returns the rounded number itself, and 0
        /// when the value is invalid, so callers can't tell 0 % apart from no reading.
        /// </summary>
        public double RealInputValueProzentDouble
        {
            get
            {
                ValidUInt16 realWert = RealInputValue;
                if (realWert.Valid)
                {
                    double inputValueProzent = (double)realWert.Wert / ((1 << resolution.Wert) - 1) * 100;
                    return Math.Round(inputValueProzent, 2);
                }
                else
                    return 0;
            }
        }
        // DataItems
        public const byte constMidByte = 0xc0;
        /// <summary>
        /// Each item is built in Init from the descriptor of the same name. The ValidUInt16 items
        /// are filled in SetScanStepResult from two replies, high byte first.
        /// </summary>
        public ValidByte channel;
        public ValidUInt16 inputValue;
        public ValidUInt16 configurationId;
        public ValidByte displayValue;
        public ValidByte plugPlayType;
        public ValidByte resolution;
        public ValidUInt16 configurationFeature;
        /// <summary>
        /// Per-channel values; SignalMode and InTheLoop expose them only when the device version is
        /// unknown or above 1.
        /// </summary>
        public ValidBool signalMode;
        public ValidBool inTheLoop;

        /// <summary>
        /// Builds the descriptor list shared by all channels once; later calls leave it untouched.
        /// The order of the entries gives the index noted after each one. quiescentMode has a
        /// descriptor but no field on this class, so its value comes from inputDevice.
        /// </summary>
        public static void InitClass()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();

                dataItemList.list.Add(new DataItemDiscriptor("channel",
                    60)); // 0
                // inputValue and displayValue pass extra descriptor flags, which the other entries
                // leave at their defaults.
                dataItemList.list.Add(new DataItemDiscriptor("inputValue",
                    60, TypeDataItemFormat.Nothing,
                    false, false, true)); // 1
                dataItemList.list.Add(new DataItemDiscriptor("configurationId",
                    75)); // 2
                dataItemList.list.Add(new DataItemDiscriptor("displayValue",
                    75, TypeDataItemFormat.Nothing,
                    false, false, true)); // 3
                dataItemList.list.Add(new DataItemDiscriptor("plugPlayType",
                    75)); // 4
                dataItemList.list.Add(new DataItemDiscriptor("resolution",
                    75)); // 5
                dataItemList.list.Add(new DataItemDiscriptor("configurationFeature",
                    75)); // 6
                dataItemList.list.Add(new DataItemDiscriptor("signalMode",
                    75)); // 7
                dataItemList.list.Add(new DataItemDiscriptor("quiescentMode",
                    75)); // 8
                dataItemList.list.Add(new DataItemDiscriptor("inTheLoop",
                    75)); // 9
            }
        }

        /// <summary>
        /// Static, so every InputChannel shares it; Init calls InitClass while it is still null.
        /// </summary>
        public static DataItemDiscriptorList dataItemList = null;

        /// <summary>
        /// Adds this class's descriptors only when deep is between 1 and deepMax. With onlyDefault
        /// it adds the short set of channel, inputValue and displayValue, otherwise the whole
        /// shared list. The base call runs whether or not anything was added here.
        /// </summary>
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list,
            bool onlyDefault, int deep, int deepMax)
        {
            if (deep <= deepMax && deep > 0)
            {
                if (onlyDefault)
                {
                    list.AddItem(dataItemList.GetDataItemByName("channel"));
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
        /// Turns a descriptor into display text. Device-level items are answered by the parent
        /// device, version-dependent ones through SignalMode and InTheLoop, and derived ones from
        /// the computed properties. Names not listed go to the base class, and a null descriptor
        /// gives null.
        /// </summary>
        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            if (discriptor != null)
            {
                switch (discriptor.Name)
                {
                    case "channel":
                        return new StringObject(channel.ToString());
                    case "shortAddress":
                    case "port":
                    case "channelSize":
                    case "version":
                    case "quiescentMode":
                        // With no parent device, the break leaves the switch and the method
                        // returns null for these names.
                        if (this.inputDevice != null)
                            return this.inputDevice.GetDataItemStringObject(discriptor);
                        else
                            break;
                    // Shows the raw number followed by its text from InputDeviceHelper in
                    // parentheses; an invalid value gives an empty, invalid StringObject.
                    case "plugPlayType":
                        if (plugPlayType.Valid)
                            return new StringObject(plugPlayType.ToString() + " (" +
                                InputDeviceHelper.GetPlugPlayTypeText(plugPlayType) + ")",
                                plugPlayType.Valid);
                        else
                            return new StringObject("", false);
                    case "resolution":
                        return resolution.ToStringObject();
                    case "configurationFeature":
                        return configurationFeature.ToStringObject(discriptor);
                    case "signalMode":
                        return SignalMode.ToStringObject();
                    case "inTheLoop":
                        return InTheLoop.ToStringObject();
                    case "realInputValue":
                        return RealInputValue.ToStringObject();
                    case "realInputValueProzent":
                        return new StringObject(RealInputValueProzent);
                    case "titel":
                        return Titel.ToStringObject();
                    default:
                        return base.GetDataItemStringObject(discriptor);
                }
            }
            return null;
        }
        /// <summary>
        /// Formats as "[channel] title: ", with "???" when no channel title exists; the trailing ":
        /// " is always added.
        /// </summary>
        public override string ToString()
        {
            StringBuilder retWert = new StringBuilder();
            retWert.Append("[");
            retWert.Append(channel.ToString());
            retWert.Append("] ");
            DeviceTitel deviceTitel = DeviceTitel;
            if (deviceTitel != null)
                retWert.Append(deviceTitel.titel.Text);
            else
                retWert.Append("???");
            retWert.Append(": ");

            return retWert.ToString();
        }

        /// <summary>
        /// Starts the query for the item the scan manager is currently on. Channels whose device is
        /// missing or sits on a port other than the one being scanned are skipped with Ok, as are
        /// item names not handled here. Otherwise a three-byte command sequence addressed with the
        /// device's HighByteEins is sent at priority high4 and Run is returned. UserIndex is set so
        /// that SetScanStepResult knows which reply layout to expect.
        /// </summary>
        public override TypeQueryDataItemResult ScanStep(ScanManager_Base scanManager)
        {
            DaliSequence seq = null;
            if (this.inputDevice == null ||
                this.inputDevice.port.Wert != scanManager.Port)
                return TypeQueryDataItemResult.Ok;

            switch (scanManager.GetItemName())
            {
                // Two commands whose replies SetScanStepResult stores as the high and low byte of
                // inputValue.
                case "inputValue":
                    seq = new DaliSequence(TypePriority.high4);
                    seq.AddThreeByteCommand(this.inputDevice.HighByteEins,
                        constMidByte | 193, this.channel.Wert, null);
                    seq.AddThreeByteCommand(this.inputDevice.HighByteEins,
                        constMidByte | 194, this.channel.Wert, null);
                    break;
                case "displayValue":
                    seq = new DaliSequence(TypePriority.high4);
                    seq.AddThreeByteCommand(this.inputDevice.HighByteEins,
                        constMidByte | 196, this.channel.Wert, null);
                    break;
                // The second command carries a fixed operand instead of the channel number; its
                // reply becomes the low byte of configurationId.
                case "configurationId":
                    seq = new DaliSequence(TypePriority.high4);
                    seq.AddThreeByteCommand(this.inputDevice.HighByteEins,
                        constMidByte | 198, this.channel.Wert, null);
                    seq.AddThreeByteCommand(this.inputDevice.HighByteEins,
                        constMidByte | 192, 152, null);
                    break;
                // Device-level query without a channel operand; the reply is stored on
                // inputDevice.quiescentMode.
                case "quiescentMode":
                    seq = new DaliSequence(TypePriority.high4,
                        this.inputDevice.HighByteEins, constMidByte | 192, 148);
                    break;
                // Same three-way pattern as the items below. An unknown device version sends the
                // version query (UserIndex 1), version 1 or lower sends a device-wide query
                // (UserIndex 2), and higher versions send a query for this channel (UserIndex 3).
                case "plugPlayType":
                    // The version has to be known first because it decides which query applies.
                    // SetScanStepResult stores the reply and resets UserIndex to 0, so a later
                    // ScanStep for this item takes one of the branches below.
                    if (!this.inputDevice.version.Valid)
                    {
                        seq = new DaliSequence(TypePriority.high4, this.inputDevice.HighByteEins,
                            constMidByte | 192, 151);
                        scanManager.UserIndex = 1;
                    }
                    else
                    {
                        if (this.inputDevice.version.Wert <= 1)
                        {
                            seq = new DaliSequence(TypePriority.high4,
                                this.inputDevice.HighByteEins, constMidByte | 192, 153);
                            scanManager.UserIndex = 2;
                        }
                        else
                        {
                            seq = new DaliSequence(TypePriority.high4,
                                this.inputDevice.HighByteEins,
                                constMidByte | 199, this.channel.Wert);
                            scanManager.UserIndex = 3;
                        }
                    }
                    break;
                case "resolution":
                    if (!this.inputDevice.version.Valid)
                    {
                        seq = new DaliSequence(TypePriority.high4, this.inputDevice.HighByteEins,
                            constMidByte | 192, 151);
                        scanManager.UserIndex = 1;
                    }
                    else
                    {
                        if (this.inputDevice.version.Wert <= 1)
                        {
                            seq = new DaliSequence(TypePriority.high4,
                                this.inputDevice.HighByteEins, constMidByte | 192, 155);
                            scanManager.UserIndex = 2;
                        }
                        else
                        {
                            seq = new DaliSequence(TypePriority.high4,
                                this.inputDevice.HighByteEins,
                                constMidByte | 200, this.channel.Wert);
                            scanManager.UserIndex = 3;
                        }
                    }
                    break;
                case "configurationFeature":
                    if (!this.inputDevice.version.Valid)
                    {
                        seq = new DaliSequence(TypePriority.high4, this.inputDevice.HighByteEins,
                            constMidByte | 192, 151);
                        scanManager.UserIndex = 1;
                    }
                    else
                    {
                        // Both branches add a second command with a fixed operand; its reply
                        // becomes the low byte of configurationFeature.
                        if (this.inputDevice.version.Wert <= 1)
                        {
                            seq = new DaliSequence(TypePriority.high4,
                                this.inputDevice.HighByteEins, constMidByte | 192, 158);
                            seq.AddThreeByteCommand(this.inputDevice.HighByteEins,
                                constMidByte | 192, 152, null);
                            scanManager.UserIndex = 2;
                        }
                        else
                        {
                            seq = new DaliSequence(TypePriority.high4,
                                this.inputDevice.HighByteEins,
                                constMidByte | 201, this.channel.Wert);
                            seq.AddThreeByteCommand(this.inputDevice.HighByteEins,
                                constMidByte | 192, 152, null);
                            scanManager.UserIndex = 3;
                        }
                    }
                    break;
                case "signalMode":
                    if (!this.inputDevice.version.Valid)
                    {
                        seq = new DaliSequence(TypePriority.high4, this.inputDevice.HighByteEins,
                            constMidByte | 192, 151);
                        scanManager.UserIndex = 1;
                    }
                    else
                    {
                        if (this.inputDevice.version.Wert <= 1)
                        {
                            seq = new DaliSequence(TypePriority.high4,
                                this.inputDevice.HighByteEins, constMidByte | 192, 147);
                            scanManager.UserIndex = 2;
                        }
                        else
                        {
                            seq = new DaliSequence(TypePriority.high4,
                                this.inputDevice.HighByteEins,
                                constMidByte | 204, this.channel.Wert);
                            scanManager.UserIndex = 3;
                        }
                    }
                    break;
                case "inTheLoop":
                    if (!this.inputDevice.version.Valid)
                    {
                        seq = new DaliSequence(TypePriority.high4, this.inputDevice.HighByteEins,
                            constMidByte | 192, 151);
                        scanManager.UserIndex = 1;
                    }
                    else
                    {
                        if (this.inputDevice.version.Wert <= 1)
                        {
                            seq = new DaliSequence(TypePriority.high4,
                                this.inputDevice.HighByteEins, constMidByte | 192, 159);
                            scanManager.UserIndex = 2;
                        }
                        else
                        {
                            seq = new DaliSequence(TypePriority.high4,
                                this.inputDevice.HighByteEins,
                                constMidByte | 205, this.channel.Wert);
                            scanManager.UserIndex = 3;
                        }
                    }
                    break;
                // Both names scan the same data, because the percentage is derived from
                // RealInputValue.
                case "realInputValue":
                case "realInputValueProzent":
                    if (!this.inputDevice.version.Valid)
                    {
                        seq = new DaliSequence(TypePriority.high4, this.inputDevice.HighByteEins,
                            constMidByte | 192, 151);
                        scanManager.UserIndex = 1;
                    }
                    else
                    {
                        // The inputValue high and low bytes are always requested. Resolution is
                        // appended as a third command only while it isn't valid, since
                        // RealInputValue needs both values.
                        seq = new DaliSequence(TypePriority.high4, this.inputDevice.HighByteEins,
                            constMidByte | 193, this.channel.Wert);
                        seq.AddThreeByteCommand(this.inputDevice.HighByteEins,
                            constMidByte | 194, this.channel.Wert, null);
                        // If resolution is already valid, UserIndex stays 0 and no resolution
                        // reply is expected.
                        scanManager.UserIndex = 0;
                        if (!this.resolution.Valid)
                        {
                            // The appended resolution query follows the same version rule as the
                            // resolution item: device-wide at version 1 or lower (UserIndex 2),
                            // per channel above that (UserIndex 3).
                            if (this.inputDevice.version.Wert <= 1)
                            {
                                seq.AddThreeByteCommand(this.inputDevice.HighByteEins,
                                    constMidByte | 192, 155, null);
                                scanManager.UserIndex = 2;
                            }
                            else
                            {
                                seq.AddThreeByteCommand(this.inputDevice.HighByteEins,
                                    constMidByte | 200, this.channel.Wert, null);
                                scanManager.UserIndex = 3;
                            }
                        }
                    }
                    break;
                default:
                    return TypeQueryDataItemResult.Ok;
            }
            // seq is non-null here, because every case that reaches this point through break has
            // assigned it.
            scanManager.SendSequence(seq);
            return TypeQueryDataItemResult.Run;
        }

        /// <summary>
        /// Stores the replies to the sequence ScanStep sent; reply 0 answers the first command,
        /// reply 1 the second, and so on. UserIndex 1 means a version query. Otherwise the item
        /// name and UserIndex choose the target: UserIndex 2 writes device-wide values to the
        /// parent or its channel container, and UserIndex 3 writes this channel's own item. Returns
        /// true only after a version reply has made the version valid; every other path returns
        /// false.
        /// </summary>
        public override bool SetScanStepResult(ScanManager_Base scanManager, DaliSequence sequence)
        {
            if (scanManager.UserIndex == 1)
            {
                // In spy mode a version that is already valid is kept, so observed traffic doesn't
                // overwrite it; outside spy mode the reply always replaces it.
                if (!scanManager.SpyEnabled || !this.inputDevice.version.Valid)
                    this.inputDevice.version.ClearSetReplay(sequence.GetReplyType(0),
                        sequence.GetReplyValue(0));
                if (this.inputDevice.version.Valid)
                {
                    // Resetting UserIndex means the next ScanStep for this item uses the now known
                    // version instead of asking again.
                    scanManager.UserIndex = 0;
                    return true;
                }
                else
                    return false;
            }
            else
            {
                switch (scanManager.GetItemName())
                {
                    case "plugPlayType":
                        switch (scanManager.UserIndex)
                        {
                            // The device-wide plug-and-play type goes through the channel
                            // container's master setter, then the title container is told about
                            // this channel; spy mode skips both.
                            case 2:
                                if (!scanManager.SpyEnabled)
                                {
                                    if (this.inputDevice != null &&
                                        this.inputDevice.inputChannelContainer != null)
                                    {
                                        this.inputDevice.inputChannelContainer.Master_PlugAndPlayType_ClearSetReplay(
                                            sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                    }
                                    if (this.inputDevice != null &&
                                        this.inputDevice.inputDeviceContainer != null &&
                                        this.inputDevice.inputDeviceContainer.deviceTitelContainer != null)
                                    {
                                        this.inputDevice.inputDeviceContainer.deviceTitelContainer.UpdateInputDeviceChannel(this);
                                    }
                                }
                                break;
                            case 3:
                                plugPlayType.ClearSetReplay(sequence.GetReplyType(0),
                                    sequence.GetReplyValue(0));
                                break;
                        }
                        // Runs after the inner switch for any UserIndex outside spy mode, so a
                        // per-channel result also refreshes this channel's title.
                        if (!scanManager.SpyEnabled)
                            if (this.inputDevice != null &&
                                this.inputDevice.inputDeviceContainer != null &&
                                this.inputDevice.inputDeviceContainer.deviceTitelContainer != null)
                                this.inputDevice.inputDeviceContainer.deviceTitelContainer.UpdateInputDeviceChannel(this);
                        break;
                    case "resolution":
                        switch (scanManager.UserIndex)
                        {
                            case 2:
                                if (!scanManager.SpyEnabled)
                                {
                                    if (this.inputDevice != null &&
                                        this.inputDevice.inputChannelContainer != null)
                                    {
                                        this.inputDevice.inputChannelContainer.Master_Resolution_ClearSetReplay(
                                            sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                    }
                                }
                                break;
                            case 3:
                                resolution.ClearSetReplay(sequence.GetReplyType(0),
                                    sequence.GetReplyValue(0));
                                break;
                        }
                        break;
                    case "configurationFeature":
                        switch (scanManager.UserIndex)
                        {
                            case 2:
                                if (!scanManager.SpyEnabled)
                                {
                                    if (this.inputDevice != null &&
                                        this.inputDevice.inputChannelContainer != null)
                                    {
                                        // The high byte is set before the low byte, matching the
                                        // order of the two commands ScanStep sent. The false
                                        // argument is passed through unchanged.
                                        this.inputDevice.inputChannelContainer.Master_ConfigurationFeature_ClearSetReplayHigh(
                                            sequence.GetReplyType(0), sequence.GetReplyValue(0), false);
                                        this.inputDevice.inputChannelContainer.Master_ConfigurationFeature_SetReplayLow(
                                            sequence.GetReplyType(1), sequence.GetReplyValue(1));
                                    }
                                }
                                break;
                            case 3:
                                configurationFeature.ClearSetReplayHigh(sequence.GetReplyType(0),
                                    sequence.GetReplyValue(0), false);
                                configurationFeature.SetReplayLow(sequence.GetReplyType(1),
                                    sequence.GetReplyValue(1));
                                break;
                        }
                        break;
                    case "signalMode":
                        switch (scanManager.UserIndex)
                        {
                            case 2:
                                if (!scanManager.SpyEnabled)
                                {
                                    // The device-wide signal mode is stored directly on the
                                    // parent's item and skipped in spy mode, while the per-channel
                                    // case below stores its value even in spy mode.
                                    this.inputDevice.signalMode.ClearSetReplay(
                                        sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                }
                                break;
                            case 3:
                                signalMode.ClearSetReplay(sequence.GetReplyType(0),
                                    sequence.GetReplyValue(0));
                                break;
                        }
                        break;
                    case "inTheLoop":
                        switch (scanManager.UserIndex)
                        {
                            case 2:
                                if (!scanManager.SpyEnabled)
                                {
                                    this.inputDevice.inTheLoop.ClearSetReplay(
                                        sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                }
                                break;
                            case 3:
                                inTheLoop.ClearSetReplay(sequence.GetReplyType(0),
                                    sequence.GetReplyValue(0));
                                break;
                        }
                        break;
                    // inputValue is always taken from replies 0 and 1, even in spy mode. Reply 2
                    // exists only when ScanStep appended the resolution query, which it signalled
                    // with UserIndex 2 or 3; with UserIndex 0 nothing more is stored.
                    case "realInputValue":
                    case "realInputValueProzent":
                        inputValue.ClearSetReplayHigh(sequence.GetReplyType(0),
                            sequence.GetReplyValue(0), false);
                        inputValue.SetReplayLow(sequence.GetReplyType(1),
                            sequence.GetReplyValue(1));
                        switch (scanManager.UserIndex)
                        {
                            case 2:
                                if (!scanManager.SpyEnabled)
                                {
                                    if (this.inputDevice != null &&
                                        this.inputDevice.inputChannelContainer != null)
                                    {
                                        this.inputDevice.inputChannelContainer.Master_Resolution_ClearSetReplay(
                                            sequence.GetReplyType(2), sequence.GetReplyValue(2));
                                    }
                                }
                                break;
                            case 3:
                                resolution.ClearSetReplay(sequence.GetReplyType(2),
                                    sequence.GetReplyValue(2));
                                break;
                        }
                        break;
                }
                // Items that are scanned without a version split are stored only outside spy mode.
                if (!scanManager.SpyEnabled)
                {
                    switch (scanManager.GetItemName())
                    {
                        case "inputValue":
                            inputValue.ClearSetReplayHigh(sequence.GetReplyType(0),
                                sequence.GetReplyValue(0), false);
                            inputValue.SetReplayLow(sequence.GetReplyType(1),
                                sequence.GetReplyValue(1));
                            break;
                        case "displayValue":
                            displayValue.ClearSetReplay(sequence.GetReplyType(0),
                                sequence.GetReplyValue(0));
                            break;
                        case "configurationId":
                            configurationId.ClearSetReplayHigh(sequence.GetReplyType(0),
                                sequence.GetReplyValue(0), false);
                            configurationId.SetReplayLow(sequence.GetReplyType(1),
                                sequence.GetReplyValue(1));
                            break;
                        case "quiescentMode":
                            // quiescentMode is a device-level value, so the reply goes onto the
                            // parent device.
                            inputDevice.quiescentMode.ClearSetReplay(sequence.GetReplyType(0),
                                sequence.GetReplyValue(0));
                            break;
                    }
                }
                // False for every reply other than a version reply, including item names that none
                // of the cases match.
                return false;
            }
        }

        /// <summary>
        /// Reads child XML elements. Only DeviceTitel is recognized; others are ignored. A
        /// recognized element is added to this channel before it reads its own XML. If it then
        /// carries a valid GUID, it is registered with the GuidConnectionContainer passed in
        /// reader.tag, when one is present.
        /// </summary>
        public override void ReadXmlElement(Common.XmlReader reader)
        {
            Element element = null;
            switch (reader.Xml.Name)
            {
                case "DeviceTitel":
                    element = new DeviceTitel();
                    Add(element);
                    break;
            }
            if (element != null)
            {
                element.ReadXml(reader);
                if (element.XmlName == "DeviceTitel")
                {
                    DeviceTitel.existing.ValidWert = false;
                }
                if (element.guid != null && element.guid.Valid)
                {
                    GuidConnectionContainer guidConnectionContainer =
                        reader.tag as GuidConnectionContainer;
                    if (guidConnectionContainer != null)
                        guidConnectionContainer.Add(element);
                }
            }
        }
        /// <summary>
        /// Returns null for every name and flag combination, so no child element is created through
        /// this path.
        /// </summary>
        public override Element GetContainerElement(string xmlName,
            bool autoTitel, bool makeGuid)
        {
            return null;
        }
    }
}
