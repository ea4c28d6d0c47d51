/*
 * Describes one device entry that can be identified by a bus address (port, short address,
 * optional channel) or by a GTIN and serial number, with each value held as a validity-flagged
 * data item. Every constructor runs Init, which registers the items against a static descriptor
 * list that InitClass builds once, and then assigns only the arguments that pass its range checks.
 * GetDescriptionLevel grades how complete an entry is, and CheckUsable, CanBeCleanedUp and Compare
 * build on those same validity checks. Display text comes from ToString, GetDataItemStringObject
 * and the title properties. Only the device class enum is persisted here as an XML attribute, and
 * GetDeviceTitelByDeviceClass finds entries among an element's DeviceTitel children.
 */
namespace DaliCommunication
{
    using Common;
    using System;
    using System.ComponentModel;
    using System.Text;

    public class DeviceTitel : ElementDataItems
    {
        /// <summary>
        /// Shared by all instances and filled once by InitClass; every data item created in Init
        /// takes its descriptor from this list by name.
        /// </summary>
        public static DataItemDiscriptorList dataItemList = null;
        public ValidString xGtin;
        public ValidByte deviceIndex;
        public ValidByte channel;
        /// <summary>
        /// Decides how every other member behaves: the display text, the usability rule (channel is
        /// needed only for InputSubCoupler), and whether Compare and CanBeCleanedUp can succeed.
        /// </summary>
        public TypeDeviceTitelClass deviceTitelClass;
        public ValidByte deviceType;
        public ValidBool existing;
        public ValidByte port;
        public ValidByte shortAddress;
        public ValidString xSerialNumber;

        /// <summary>
        /// Calls Init(false), so unlike every other constructor this one does not generate a new
        /// guid.
        /// </summary>
        public DeviceTitel()
        {
            this.Init(false);
        }

        public DeviceTitel(TypeDeviceTitelClass typeDeviceTitelClass)
        {
            this.Init(true);
            this.deviceTitelClass = typeDeviceTitelClass;
        }

        /// <summary>
        /// A port of 0xff is never assigned. The short address is assigned here without the
        /// below-0x40 check that the other address constructors apply.
        /// </summary>
        public DeviceTitel(TypeDeviceTitelClass typeDeviceTitelClass, byte port, byte shortAddress)
        {
            this.Init(true);
            this.deviceTitelClass = typeDeviceTitelClass;
            if (port < 0xff)
            {
                this.port.ValidWert = port;
            }
            this.shortAddress.ValidWert = shortAddress;
        }

        /// <summary>
        /// Port and channel equal to 0xff, and short addresses of 0x40 or more, are left
        /// unassigned. For example, shortAddress 64 leaves shortAddress unset, so CheckUsable later
        /// returns false.
        /// </summary>
        public DeviceTitel(TypeDeviceTitelClass typeDeviceTitelClass, byte port, byte shortAddress, byte channel, byte deviceType)
        {
            this.Init(true);
            this.deviceTitelClass = typeDeviceTitelClass;
            if (port < 0xff)
            {
                this.port.ValidWert = port;
            }
            if (shortAddress < 0x40)
            {
                this.shortAddress.ValidWert = shortAddress;
            }
            if (channel < 0xff)
            {
                this.channel.ValidWert = channel;
            }
            this.deviceType.ValidWert = deviceType;
        }

        /// <summary>
        /// Builds an entry identified only by GTIN. No serial number is set, so Compare on this
        /// entry returns false until xSerialNumber becomes valid.
        /// </summary>
        public DeviceTitel(TypeDeviceTitelClass typeDeviceTitelClass, string xGtin)
        {
            this.Init(true);
            this.deviceTitelClass = typeDeviceTitelClass;
            this.xGtin.ValidText = xGtin;
        }

        public DeviceTitel(TypeDeviceTitelClass typeDeviceTitelClass, string xGtin, byte deviceIndex, byte channel, byte deviceType)
        {
            this.Init(true);
            this.deviceTitelClass = typeDeviceTitelClass;
            this.xGtin.ValidText = xGtin;
            this.deviceIndex.ValidWert = deviceIndex;
            this.channel.ValidWert = channel;
            this.deviceType.ValidWert = deviceType;
        }

        /// <summary>
        /// A null or empty titel is not assigned, so the inherited titel item keeps the state Init
        /// gave it.
        /// </summary>
        public DeviceTitel(TypeDeviceTitelClass typeDeviceTitelClass, byte port, byte shortAddress, string titel)
        {
            this.Init(true);
            this.deviceTitelClass = typeDeviceTitelClass;
            if (port < 0xff)
            {
                this.port.ValidWert = port;
            }
            if (shortAddress < 0x40)
            {
                this.shortAddress.ValidWert = shortAddress;
            }
            if ((titel != null) && (titel.Length > 0))
            {
                this.titel.ValidText = titel;
            }
        }

        public DeviceTitel(TypeDeviceTitelClass typeDeviceTitelClass, byte port, byte shortAddress, byte channel, string titel)
        {
            this.Init(true);
            this.deviceTitelClass = typeDeviceTitelClass;
            if (port < 0xff)
            {
                this.port.ValidWert = port;
            }
            if (shortAddress < 0x40)
            {
                this.shortAddress.ValidWert = shortAddress;
            }
            if (channel < 0xff)
            {
                this.channel.ValidWert = channel;
            }
            if ((titel != null) && (titel.Length > 0))
            {
                this.titel.ValidText = titel;
            }
        }

        public DeviceTitel(TypeDeviceTitelClass typeDeviceTitelClass, byte port, byte shortAddress, byte channel, byte deviceType, string titel)
        {
            this.Init(true);
            this.deviceTitelClass = typeDeviceTitelClass;
            if (port < 0xff)
            {
                this.port.ValidWert = port;
            }
            if (shortAddress < 0x40)
            {
                this.shortAddress.ValidWert = shortAddress;
            }
            if (channel < 0xff)
            {
                this.channel.ValidWert = channel;
            }
            this.deviceType.ValidWert = deviceType;
            if ((titel != null) && (titel.Length > 0))
            {
                this.titel.ValidText = titel;
            }
        }

        /// <summary>
        /// Delegates the rename to the DeviceTitelContainer found through UserGetElementByXmlName,
        /// and returns false when no such container is found.
        /// </summary>
        public bool ChangeTitel(string newTitel)
        {
            DeviceTitelContainer element = this.UserGetElementByXmlName("DeviceTitelContainer") as DeviceTitelContainer;
			if (element != null)
            {
                return element.ChangeTitel(this, newTitel);
            }
            return false;
        }

        public bool CheckForDestroy_AsInputChannel()
        {
            return false;
        }

        /// <summary>
        /// Requires the titel item to be non-null, valid and non-empty. An empty valid title counts
        /// as no title.
        /// </summary>
        public bool CheckTitel()
        {
            return (((this.titel != null) && this.titel.Valid) && (this.titel.Text.Length > 0));
        }

        /// <summary>
        /// A usable entry needs a valid port and a valid short address below 0x40 (0 to 63).
        /// InputSubCoupler entries also need a valid channel; every other class ignores the
        /// channel.
        /// </summary>
        public bool CheckUsable()
        {
            if (this.port.Valid && (this.shortAddress.Valid && (this.shortAddress.Wert < 0x40)))
            {
                if (this.deviceTitelClass == TypeDeviceTitelClass.InputSubCoupler)
                {
                    return this.channel.Valid;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only for ControlGear whose description level is 0 (no title) or 2 (title plus
        /// address but no GTIN), and only while UserCount is exactly 1. For example, a titled
        /// ballast at a valid address with one user can be cleaned up, but the same ballast with a
        /// GTIN (level 1, 3 or 4) cannot.
        /// </summary>
        public bool CanBeCleanedUp()
        {
            byte descriptionLevel = this.GetDescriptionLevel();
            TypeDeviceTitelClass deviceTitelClass = this.deviceTitelClass;
            return ((deviceTitelClass == TypeDeviceTitelClass.ControlGear) && (((descriptionLevel == 0) || (descriptionLevel == 2)) && (base.UserCount == 1)));
        }

        /// <summary>
        /// Both entries need a valid GTIN and serial number, and both are compared
        /// case-insensitively. Only this entry's class is checked for ControlGear; the other
        /// entry's class is not examined.
        /// </summary>
        public bool Compare(DeviceTitel deviceTitel)
        {
            if (!this.xGtin.Valid || !this.xSerialNumber.Valid)
            {
                return false;
            }
            if (!deviceTitel.xGtin.Valid || !deviceTitel.xSerialNumber.Valid)
            {
                return false;
            }
            if (string.Compare(this.xGtin.Text, deviceTitel.xGtin.Text, true) != 0)
            {
                return false;
            }
            if (string.Compare(this.xSerialNumber.Text, deviceTitel.xSerialNumber.Text, true) != 0)
            {
                return false;
            }
            return (this.deviceTitelClass == TypeDeviceTitelClass.ControlGear);
        }

        /// <summary>
        /// Builds the shared descriptor list only when it is still null, so repeated calls are
        /// harmless. The names registered here are the ones Init and FillDataItemDiscriptorList
        /// look up.
        /// </summary>
        public static void InitClass()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();
                dataItemList.list.Add(new DataItemDiscriptor("guid", 100));
                dataItemList.list.Add(new DataItemDiscriptor("toString", 150));
                dataItemList.list.Add(new DataItemDiscriptor("deviceTitelClass", 120));
                dataItemList.list.Add(new DataItemDiscriptor("port", 70));
                dataItemList.list.Add(new DataItemDiscriptor("shortAddress", 70));
                dataItemList.list.Add(new DataItemDiscriptor("channel", 70));
                dataItemList.list.Add(new DataItemDiscriptor("deviceType", 100));
                dataItemList.list.Add(new DataItemDiscriptor("existing", 100));
                dataItemList.list.Add(new DataItemDiscriptor("titel", 150));
                dataItemList.list.Add(new DataItemDiscriptor("serialNumber", 150));
                dataItemList.list.Add(new DataItemDiscriptor("gtin", 150));
                dataItemList.list.Add(new DataItemDiscriptor("deviceIndex", 150));
            }
        }

        /// <summary>
        /// Sets the xml and display names, makes sure the shared descriptor list exists, then
        /// creates each data item bound to this element and adds it to dataItems in a fixed order
        /// with guid first. When makeGuid is true, a fresh Guid string becomes the guid text.
        /// </summary>
        public void Init(bool makeGuid)
        {
            base.xmlName = "DeviceTitel";
            base.name = "DeviceTitel";
            // Needed because a constructor can run before anything has called InitClass; otherwise
            // GetDataItemByName would be called on null.
            if (dataItemList == null)
            {
                InitClass();
            }
            this.guid = new ValidString(dataItemList.GetDataItemByName("guid"), this);
            this.dataItems.Add(this.guid);
            this.port = new ValidByte(dataItemList.GetDataItemByName("port"), this);
            this.dataItems.Add(this.port);
            this.shortAddress = new ValidByte(dataItemList.GetDataItemByName("shortAddress"), this);
            this.dataItems.Add(this.shortAddress);
            this.channel = new ValidByte(dataItemList.GetDataItemByName("channel"), this);
            this.dataItems.Add(this.channel);
            this.deviceType = new ValidByte(dataItemList.GetDataItemByName("deviceType"), this);
            this.dataItems.Add(this.deviceType);
            this.existing = new ValidBool(dataItemList.GetDataItemByName("existing"), this);
            this.dataItems.Add(this.existing);
            // The titel item is inherited, but it is created and registered here like the items
            // this class declares.
            this.titel = new ValidString(dataItemList.GetDataItemByName("titel"), this);
            this.dataItems.Add(this.titel);
            this.xSerialNumber = new ValidString(dataItemList.GetDataItemByName("serialNumber"), this);
            this.dataItems.Add(this.xSerialNumber);
            this.xGtin = new ValidString(dataItemList.GetDataItemByName("gtin"), this);
            this.dataItems.Add(this.xGtin);
            this.deviceIndex = new ValidByte(dataItemList.GetDataItemByName("deviceIndex"), this);
            this.dataItems.Add(this.deviceIndex);
            if (makeGuid)
            {
                Guid guid = Guid.NewGuid();
                this.guid.ValidText = guid.ToString();
            }
        }

        /// <summary>
        /// Drops address and identity data but keeps the title, device type, class and guid.
        /// existing is set to a valid false, which GetDataItemStringObject shows as "Missing". The
        /// "toString" change message reports that the displayed summary may now differ.
        /// </summary>
        public void ClearDescription()
        {
            this.port.Clear();
            this.shortAddress.Clear();
            this.channel.Clear();
            this.xSerialNumber.Clear();
            this.xGtin.Clear();
            this.deviceIndex.Clear();
            this.existing.ValidWert = false;
            base.SendChangeMessage("toString");
        }

        /// <summary>
        /// Adds this class's descriptors only when deep is in 1..deepMax. The default selection
        /// leaves out guid and toString, and the full selection adds the whole shared list. The
        /// base class is called in every case, including when deep is out of range.
        /// </summary>
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            if ((deep <= deepMax) && (deep > 0))
            {
                if (onlyDefault)
                {
                    list.AddItem(dataItemList.GetDataItemByName("deviceTitelClass"));
                    list.AddItem(dataItemList.GetDataItemByName("daliUnitSerialNumber"));
                    list.AddItem(dataItemList.GetDataItemByName("port"));
                    list.AddItem(dataItemList.GetDataItemByName("shortAddress"));
                    list.AddItem(dataItemList.GetDataItemByName("channel"));
                    list.AddItem(dataItemList.GetDataItemByName("deviceType"));
                    list.AddItem(dataItemList.GetDataItemByName("existing"));
                    list.AddItem(dataItemList.GetDataItemByName("titel"));
                    list.AddItem(dataItemList.GetDataItemByName("serialNumber"));
                    list.AddItem(dataItemList.GetDataItemByName("gtin"));
                    list.AddItem(dataItemList.GetDataItemByName("deviceIndex"));
                }
                else
                {
                    list.AddList(dataItemList);
                }
            }            
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        /// <summary>
        /// Levels from the code: 0 means there is no valid non-empty title, or a title without a
        /// GTIN and without a usable address. 1 means title and GTIN but no serial number. 2 means
        /// title and address but no GTIN. 3 means title, GTIN and serial but no address. 4 means
        /// all of them. For example, a title with GTIN and serial at port valid, short address 12
        /// gives 4, and the same entry with short address 64 gives 3.
        /// </summary>
        public byte GetDescriptionLevel()
        {
            if (this.titel.Valid && (this.titel.Text.Length > 0))
            {
                if (this.xGtin.Valid)
                {
                    if (this.xSerialNumber.Valid)
                    {
                        if (this.port.Valid && (this.shortAddress.Valid && (this.shortAddress.Wert < 0x40)))
                        {
                            return 4;
                        }
                        return 3;
                    }
                    // A GTIN without a serial number returns 1 even when a valid address is
                    // present, because the address check on this branch is reached only after the
                    // serial number check passes.
                    return 1;
                }
                if (this.port.Valid && (this.shortAddress.Valid && (this.shortAddress.Wert < 0x40)))
                {
                    return 2;
                }
                return 0;
            }
            return 0;
        }
        
        
        /// <summary>
        /// Supplies display text for the descriptors that need translating and passes every other
        /// name to the base class.
        /// </summary>
        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            switch (discriptor.Name)
            {
                case "deviceTitelClass":
                    switch (this.deviceTitelClass)
                    {
                        case TypeDeviceTitelClass.InputChannel:
                            return new StringObject("Input Channel");
                        case TypeDeviceTitelClass.InputCoupler:
                            return new StringObject("Coupler");
                        case TypeDeviceTitelClass.InputRemote:
                            return new StringObject("InputRemote");
                        case TypeDeviceTitelClass.InputSubCoupler:
                            return new StringObject("Input Device");
                        case TypeDeviceTitelClass.OutputRemote:
                            return new StringObject("OutputRemote");
                        case TypeDeviceTitelClass.TouchPannel:
                            return new StringObject("TouchPannel");
                        case TypeDeviceTitelClass.DaliUnit:
                            return new StringObject("DaliUnit");
                        case TypeDeviceTitelClass.DaliUnitRemote:
                            return new StringObject("Remote");
                        case TypeDeviceTitelClass.ControlGear:
                            return new StringObject("Ballast");
                    }
                    return new StringObject("Unknown");
                case "port":
                    if (!this.port.Valid)
                    {
                        // An invalid port gives an empty string flagged false, while an invalid
                        // deviceType further down gives null. Callers see these two cases
                        // differently.
                        return new StringObject(string.Empty, false);
                    }
                    return new StringObject(DaliHelper.PortToString(this.port.Wert), true);

                case "deviceType":
                    // Only ControlGear and InputChannel have a type-text lookup; a valid
                    // deviceType in any other class is shown as "Unknown".
                    if (this.deviceType.Valid)
                    {
                        switch (this.deviceTitelClass)
                        {
                            case TypeDeviceTitelClass.ControlGear:
                                return new StringObject(DaliControlGear.ControlGearHelper.GetDeviceTypeText(this.deviceType));

                            case TypeDeviceTitelClass.InputChannel:
                                return new StringObject(DaliInputDevice.InputDeviceHelper.GetPlugPlayTypeText(this.deviceType));
                        }
                        return new StringObject("Unknown");
                    }
                    return null;
                case "existing":
                    // An existing flag that was never set counts the same as false.
                    if (!this.existing.Valid || !this.existing.Wert)
                    {
                        return new StringObject("Missing");
                    }
                    return new StringObject("Found");
            }
            return base.GetDataItemStringObject(discriptor);
        }

        /// <summary>
        /// Produces the class prefix and the title, followed, when CheckUsable holds, by ", ", the
        /// port text and the short address with no separator between them. InputSubCoupler adds "-"
        /// and the channel. For example, a usable ControlGear titled "Lamp" at short address 5
        /// gives "EVG: Lamp, " then the port text then "5".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            switch (this.deviceTitelClass)
            {
                case TypeDeviceTitelClass.ControlGear:
                    builder.Append("EVG: ");
                    break;

                case TypeDeviceTitelClass.InputCoupler:
                    builder.Append("Coupler: ");
                    break;

                case TypeDeviceTitelClass.InputSubCoupler:
                    builder.Append("InputDevice: ");
                    break;

                case TypeDeviceTitelClass.InputChannel:
                    builder.Append("InputChannel: ");
                    break;
                case TypeDeviceTitelClass.InputRemote:
                    builder.Append("InputRemote: ");
                    break;

                case TypeDeviceTitelClass.OutputRemote:
                    builder.Append("OutputRemote: ");
                    break;

                case TypeDeviceTitelClass.TouchPannel:
                    builder.Append("TouchPannel: ");
                    break;

                case TypeDeviceTitelClass.DaliUnit:
                    builder.Append("DaliUnit: ");
                    break;

                case TypeDeviceTitelClass.DaliUnitRemote:
                    builder.Append("DaliUnitRemote: ");
                    break;

                default:
                    builder.Append("Unknown: ");
                    break;
            }
            builder.Append(this.titel.Text);
            if (this.CheckUsable())
            {
                builder.Append(", ");
                builder.Append(DaliHelper.PortToString(this.port.Wert));
                builder.Append(this.shortAddress.Wert.ToString());
                if (this.deviceTitelClass == TypeDeviceTitelClass.InputSubCoupler)
                {
                    builder.Append("-");
                    builder.Append(this.channel.Wert.ToString());
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Writes the device class as its numeric byte value. The returned count is the base count
        /// plus one for this attribute.
        /// </summary>
        public override int WriteAttributeXml(XmlWriter writer)
        {
            byte deviceTitelClassValue = (byte) this.deviceTitelClass;
            writer.Xml.WriteAttributeString("deviceTitelClass", deviceTitelClassValue.ToString());
            return (base.WriteAttributeXml(writer) + 1);
        }

        /// <summary>
        /// The device class is overwritten only when the attribute is present and reads as a byte;
        /// otherwise the value set by the constructor stays. The base attributes are read in either
        /// case, including when reader is null.
        /// </summary>
        public override void ReadAttributeXml(XmlReader reader)
        {
            if (reader != null)
            {
                byte deviceTitelClassValue = 0;
                if (reader.Xml.ReadAttrByteX("deviceTitelClass", ref deviceTitelClassValue))
                {
                    this.deviceTitelClass = (TypeDeviceTitelClass) deviceTitelClassValue;
                }
            }
            base.ReadAttributeXml(reader);
        }

        /// <summary>
        /// For InputChannel and InputRemote, when GetElementByXmlName finds a DeviceTitel, returns
        /// a new unbound ValidString holding that entry's title, a dot and this title. Every other
        /// case returns the titel item itself, so changes to it are seen by the caller.
        /// </summary>
        [Browsable(false)]
        public ValidString TitelFull
        {
            get
            {
                if ((this.deviceTitelClass == TypeDeviceTitelClass.InputChannel) || (this.deviceTitelClass == TypeDeviceTitelClass.InputRemote))
                {
                    DeviceTitel element = this.GetElementByXmlName("DeviceTitel") as DeviceTitel;
                    if (element != null)
                    {
                        ValidString str = new ValidString();
                        str.ValidText = element.Titel.Text + "." + this.titel.Text;
                        return str;
                    }
                }
                return this.titel;
            }
        }

        public override ValidString Titel
        {
            get
            {
                return this.titel;
            }
        }

        /// <summary>
        /// Only four classes have their own base name; couplers, touch panels and the DaliUnit
        /// classes all return "Unknown".
        /// </summary>
        public override string TitelBase
        {
            get
            {
                switch (this.deviceTitelClass)
                {
                    case TypeDeviceTitelClass.ControlGear:
                        return "Gear";

                    case TypeDeviceTitelClass.InputRemote:
                        return "InputRemote";

                    case TypeDeviceTitelClass.OutputRemote:
                        return "OutputRemote";

                    case TypeDeviceTitelClass.InputChannel:
                        return "Input";
                }
                return "Unknown";
            }
        }

        /// <summary>
        /// Assigning a value goes through ChangeTitel and the container, and the bool result is
        /// discarded, so a failed rename leaves Text unchanged without any signal.
        /// </summary>
        public string TitelEdit
        {
            get
            {
                return this.titel.Text;
            }
            set
            {
                this.ChangeTitel(value);
            }
        }

        /// <summary>
        /// Shown only when port is valid and below 0xff and the short address is valid and below
        /// 0x40; otherwise "virtual". With the "startWithOne" option the address is shown one
        /// higher, so short address 0 appears as 1 and 63 as 64.
        /// </summary>
        [Browsable(false)]
        public string PortAddressString
        {
            get
            {
                if ((this.port.Valid && this.shortAddress.Valid) && ((this.port.Wert < 0xff) && (this.shortAddress.Wert < 0x40)))
                {
                    if (Options.GetOptionBool("startWithOne"))
                    {
                        return (DaliHelper.PortToString(this.port.Wert) + (this.shortAddress.Wert + 1).ToString());
                    }
                    return (DaliHelper.PortToString(this.port.Wert) + this.shortAddress.Wert.ToString());
                }
                return "virtual";
            }
        }

        /// <summary>
        /// index is zero-based among matches of deviceClass, so index 1 returns the second matching
        /// DeviceTitel. The scan walks GetElementByXmlName indices from 0 and stops at the first
        /// null, so a gap in the indices ends the search and returns null.
        /// </summary>
        public static DeviceTitel GetDeviceTitelByDeviceClass(TypeDeviceTitelClass deviceClass, Element element, int index)
        {
            int xmlNameIndex = 0;
            int matchCount = 0;
            while (true)
            {
                DeviceTitel deviceTitel = element.GetElementByXmlName("DeviceTitel", xmlNameIndex) as DeviceTitel;
                if (deviceTitel == null)
                {
                    return null;
                }
                if (deviceTitel.deviceTitelClass == deviceClass)
                {
                    if (matchCount == index)
                    {
                        return deviceTitel;
                    }
                    matchCount++;
                }
                xmlNameIndex++;
            }
        }
    }
}
