/*
 * Holds a DALI unit's firmware version, serial number, feature word, GTIN, ids, spy mode, line
 * voltage and daylight-saving state as validated data items, and checks the firmware against a
 * required version. The constructor makes sure the shared static descriptor list exists, then
 * creates every item and registers it in dataItems. SetReceiveDaliEvent decodes the bytes of
 * incoming DALI events into these items. The spy and daylight-saving methods send requests through
 * the unit's first port or its adapter. Daylight-saving replies come back through
 * DlgDaylightSavingTimeResult. The two subclasses change only the required firmware version.
 */
using System;
using System.Text;
using System.Globalization;
using Common;
using DaliCommunication.Adapter;

namespace DaliCommunication
{
    public class DaliUnitProperties : ElementDataItems
    {
        public ValidUInt16 versionMinor;					// Firmware	(minor)
        public ValidUInt16 versionMajor;					// Firmware	(major)
        public ValidString serialNumber;					// Seriennummer
        public ValidUInt64 feature;						// Features
        public ValidString gtin;							// GTIN
        public ValidUInt16 hardwareId;					// Kunden-ID
        public ValidUInt16 productId;						// Produkt-ID
        public ValidByte spy;							// DALI-Spy
        public ValidBool lineVoltage;                    // Line Voltage
        public ValidBool daylightSavingTimeEnabled;      // DST
        public ValidString ipAddress;                    // IP Address

        public DaliUnit_Base daliUnit = null;
        public DaliUnitPropertiesReadFinishHandler daliUnitPropertiesReadFinishHandler = null;

        #region Variable required version
        /// <summary>
        /// The base class demands 999.999. Because of that, any unit reporting a nonzero version
        /// with a major below 999 fails isRequiredVersion as too old, unless a subclass overrides
        /// both properties.
        /// </summary>
        public virtual int VersionMajorRequired
        {
            get
            {
                return (999);
            }
        }

        public virtual int VersionMinorRequired
        {
            get
            {
                return (999);
            }
        }

        /// <summary>
        /// Wraps the three-output overload and discards the log text. The ref arguments are
        /// overwritten, so values passed in are never read.
        /// </summary>
        public bool isRequiredVersion(ref string parErrorTxtId, ref string parVersion)
        {
            string trash;
            return isRequiredVersion(out parErrorTxtId, out parVersion, out trash);
        }
        /// <summary>
        /// Packs each version as major*100000+minor and compares the two. Later checks overwrite
        /// earlier error ids, so a differing major wins over the packed comparison. Example with
        /// required 3.11: firmware 3.05 packs to 300005, below 300011, so the id is
        /// NotRequiredVersion; firmware 4.00 becomes TooNew; firmware 2.20 becomes TooOld. Firmware
        /// 0.0 skips every check and returns true.
        /// </summary>
        public bool isRequiredVersion(out string parErrorTxtId, out string parVersion, out string parLogVersion)
        {
            parErrorTxtId = string.Empty;
            parVersion = string.Empty;
            parLogVersion = string.Empty;
            int version = 0;
            int required = 0;

            if ((versionMajor.Wert != 0) || (versionMinor.Wert != 0))
            {
                if ((VersionMajorRequired != 0) || (VersionMinorRequired != 0))
                {
                    version = (versionMajor.Wert * 100000) + versionMinor.Wert;
                    required = (VersionMajorRequired * 100000) + VersionMinorRequired;

                    if (version < required)
                    {
                        parErrorTxtId = "IDS_FirmwareNotRequiredVersion";
                    }

                    if (versionMajor.Wert > VersionMajorRequired)
                    {
                        parErrorTxtId = "IDS_FirmwareVersionTooNew";
                    }

                    if (versionMajor.Wert < VersionMajorRequired)
                    {
                        parErrorTxtId = "IDS_FirmwareVersionTooOld";
                    }
                }
            }
            // Error?
            if (parErrorTxtId.Length != 0)
            {
                // Minor parts are padded to two digits, so 3.5 shows as "3.05". parVersion uses
                // the current UI culture; parLogVersion forces en-US so log text stays in one
                // language.
                parVersion = string.Format(Resource.GetString("IDS_FirmwareActualRequired"),
                                            versionMajor.Wert.ToString() + "." + versionMinor.Wert.ToString("00"),
                                            VersionMajorRequired.ToString() + "." + VersionMinorRequired.ToString("00"));
                parLogVersion = string.Format(Resource.GetString("IDS_FirmwareActualRequired",new CultureInfo("en-US")),
                                            versionMajor.Wert.ToString() + "." + versionMinor.Wert.ToString("00"),
                                            VersionMajorRequired.ToString() + "." + VersionMinorRequired.ToString("00"));
            }

            return parErrorTxtId.Length == 0;
        }
        #endregion

        public AccessRight FeatureAccessRight
        {
            get
            {
                AccessRight ar = AccessRight.None;

                // The 64-bit feature word is converted to int and then reinterpreted as
                // AccessRight flags.
                ar = (AccessRight)(int)feature.Wert;

                return ar;
            }
        }

        public ValidUInt64 Feature
        {
            get
            {
                return (feature);
            }
        }

        public bool SpyEnabled
        {
            get
            {
                // Only mode 2 (full spy on) counts as enabled. Mode 1, signal only, returns false.
                if (spy.Wert == 2)
                {
                    return (true);
                }
                return (false);
            }
        }

        /// <summary>
        /// Builds the static descriptor list once, shared by every instance and subclass. The order
        /// here sets the order of descriptors. GetField returns null for a name that does not match
        /// a field, so renaming a field without updating its string throws NullReferenceException
        /// here and in the constructor.
        /// </summary>
        public void InitClass()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();
                dataItemList.AddItem(typeof(DaliUnitProperties).GetField("versionMinor").Name);
                dataItemList.AddItem(typeof(DaliUnitProperties).GetField("versionMajor").Name);
                dataItemList.AddItem(typeof(DaliUnitProperties).GetField("serialNumber").Name);
                dataItemList.AddItem(typeof(DaliUnitProperties).GetField("feature").Name);
                dataItemList.AddItem(typeof(DaliUnitProperties).GetField("gtin").Name);
                dataItemList.AddItem(typeof(DaliUnitProperties).GetField("hardwareId").Name);
                dataItemList.AddItem(typeof(DaliUnitProperties).GetField("productId").Name);
                dataItemList.AddItem(typeof(DaliUnitProperties).GetField("spy").Name);
                dataItemList.AddItem(typeof(DaliUnitProperties).GetField("lineVoltage").Name);
                dataItemList.AddItem(typeof(DaliUnitProperties).GetField("ipAddress").Name);
                dataItemList.AddItem(typeof(DaliUnitProperties).GetField("daylightSavingTimeEnabled").Name);
            }
        }

        #region Constructor, destructor
        /// <summary>
        /// Every item is bound to a descriptor named after its field and to this owner, then added
        /// to dataItems so the base class can enumerate it.
        /// </summary>
        public DaliUnitProperties(DaliUnit_Base daliUnit)
        {
            this.daliUnit = daliUnit;

            xmlName = "DaliUnitProperties";
            name = "Properties";

            if (dataItemList == null)
            {
                InitClass();
            }

            versionMinor = new ValidUInt16(new DataItemDiscriptor(typeof(DaliUnitProperties).GetField("versionMinor").Name), this);
            dataItems.Add(versionMinor);
            versionMajor = new ValidUInt16(new DataItemDiscriptor(typeof(DaliUnitProperties).GetField("versionMajor").Name), this);
            dataItems.Add(versionMajor);
            serialNumber = new ValidString(new DataItemDiscriptor(typeof(DaliUnitProperties).GetField("serialNumber").Name), this);
            dataItems.Add(serialNumber);
            feature = new ValidUInt64(new DataItemDiscriptor(typeof(DaliUnitProperties).GetField("feature").Name), this);
            dataItems.Add(feature);
            gtin = new ValidString(new DataItemDiscriptor(typeof(DaliUnitProperties).GetField("gtin").Name), this);
            dataItems.Add(gtin);
            hardwareId = new ValidUInt16(new DataItemDiscriptor(typeof(DaliUnitProperties).GetField("hardwareId").Name), this);
            dataItems.Add(hardwareId);
            productId = new ValidUInt16(new DataItemDiscriptor(typeof(DaliUnitProperties).GetField("productId").Name), this);
            dataItems.Add(productId);
            spy = new ValidByte(new DataItemDiscriptor(typeof(DaliUnitProperties).GetField("spy").Name), this);
            dataItems.Add(spy);
            lineVoltage = new ValidBool(new DataItemDiscriptor(typeof(DaliUnitProperties).GetField("lineVoltage").Name), this);
            dataItems.Add(lineVoltage);
            ipAddress = new ValidString(new DataItemDiscriptor(typeof(DaliUnitProperties).GetField("ipAddress").Name), this);
            dataItems.Add(ipAddress);
            daylightSavingTimeEnabled = new ValidBool(new DataItemDiscriptor(typeof(DaliUnitProperties).GetField("daylightSavingTimeEnabled").Name), this);
            dataItems.Add(daylightSavingTimeEnabled);
        }
        #endregion

        #region DataItems
        /// <summary>
        /// Static, so FillDataItemDiscriptorList hands the same list to all instances.
        /// </summary>
        public static DataItemDiscriptorList dataItemList = null;
        /// <summary>
        /// Adds this level's descriptors only while deep lies in 1..deepMax. A depth of 0, or one
        /// past the limit, adds nothing and does not recurse into the base.
        /// </summary>
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            if ((deep <= deepMax) && (deep > 0))
            {
                list.AddList(dataItemList);
                base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
            }
        }
        #endregion

        #region Version
        public string version
        {
            get
            {
                string str = string.Empty;

                if(versionMajor.Valid && versionMinor.Valid)
                {
                    str = versionMajor.ToString() + "." + versionMinor.ToString() +".0.0";
                }

                return (str);
            }
        }
        /// <summary>
        /// Pads the minor to two digits, so 3 and 5 yield "3.05". It is empty unless both parts are
        /// valid.
        /// </summary>
        public string versionShort
        {
            get
            {
                string str = string.Empty;

                if (versionMajor.Valid && versionMinor.Valid)
                {
                    str = versionMajor.ToString() + "." + versionMinor.ToString("00");
                }

                return (str);
            }
        }
        #endregion

        #region interface IDataItem
        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            string temp = discriptor.Name;

            switch (temp)
            {
                // Any spy value other than 1 or 2, including 0, is shown as "Off".
                case "spy":
                    switch (spy.Wert)
                    {
                        case 1:         // only DALI-Signal
                            return (new StringObject("Only Signal"));
                        case 2:         // On
                            return (new StringObject("On"));
                        default:        // Off
                            return (new StringObject("Off"));
                    }
                case "feature":
                    // Shows the feature as hex with at least eight digits, for example 0x0000001F.
                    // An invalid feature yields null instead of falling back to the base
                    // formatting.
                    if (feature.Valid)
                    {
                        return (new StringObject("0x" + feature.ToString("X8")));
                    }
                    else
                    {
                        return (null);
                    }
            }

            return (base.GetDataItemStringObject(discriptor));
        }
        #endregion

        #region interface IDataItem
        /// <summary>
        /// Sends the request to the port at index 0 and returns its send result. It returns false
        /// when there is no unit or no port. The spy field is not changed here; SetReceiveDaliEvent
        /// sets it when a SpyOn event is received.
        /// </summary>
        public bool SpyOn()
        {
            if (daliUnit != null)
            {
                DaliPort daliPort = (DaliPort)daliUnit.daliPortContainer.GetElement(0);
                if (daliPort != null)
                {
                    DaliEvent daliEvent = new DaliEvent(TypeDaliEventType.SpyOn);
                    return (daliPort.SendDaliEvent(daliEvent, null));
                }
            }
            return (false);
        }
        /// <summary>
        /// Same path as SpyOn, but requests signal-only monitoring. A received SpyOnlySignal event
        /// sets spy to 1.
        /// </summary>
        public bool SpyOnlySignal()
        {
            if (daliUnit != null)
            {
                DaliPort daliPort = (DaliPort)daliUnit.daliPortContainer.GetElement(0);
                if (daliPort != null)
                {
                    DaliEvent daliEvent = new DaliEvent(TypeDaliEventType.SpyOnlySignal);
                    return (daliPort.SendDaliEvent(daliEvent, null));
                }
            }
            return (false);
        }
        /// <summary>
        /// Same path as SpyOn, but requests spy off. A received SpyOff event sets spy to 0.
        /// </summary>
        public bool SpyOff()
        {
            if (daliUnit != null)
            {
                DaliPort daliPort = (DaliPort)daliUnit.daliPortContainer.GetElement(0);
                if (daliPort != null)
                {
                    DaliEvent daliEvent = new DaliEvent(TypeDaliEventType.SpyOff);
                    return (daliPort.SendDaliEvent(daliEvent, null));
                }
            }
            return (false);
        }
        /// <summary>
        /// Maps 0, 1 and 2 to off, signal only and on. An invalid mode, or any other value, sends
        /// nothing, and the send results are not passed back.
        /// </summary>
        public void SetSpyMode(ValidByte parMode)
        {
            if (parMode.Valid)
            {
                switch (parMode.Wert)
                {
                    case 0:
                        SpyOff();
                        break;
                    case 1:
                        SpyOnlySignal();
                        break;
                    case 2:
                        SpyOn();
                        break;
                }
            }
        }

        /// <summary>
        /// The option byte is inverted: enabling sends 0 and disabling sends 1. The adapter's reply
        /// is decoded by DlgDaylightSavingTimeResult with the same mapping.
        /// </summary>
        public bool SetDaylightSavingTime(bool parEnable)
        {
            if (daliUnit != null)
                if (daliUnit.adapter != null)
                {
                    byte[] data = new byte[1];
                    if (parEnable)
                        data[0] = 0;
                    else
                        data[0] = 1;

                    byte[] buffer = Adapter_Base.HelperSetParameterOption(
                        (int)OptionId.DaylightSavingTime, data);

                    daliUnit.adapter.OptionSend(buffer,
                        new DlgSetOptionData(DlgDaylightSavingTimeResult), null);
                }

            return false;
        }

        /// <summary>
        /// Shared callback for both setting and querying the option. A reply byte of 1 means
        /// disabled and any other byte means enabled. An unreadable reply clears the item so it
        /// reads as unknown.
        /// </summary>
        private void DlgDaylightSavingTimeResult(byte[] data, object tag)
        {
            byte[] rcvData = Adapter.Adapter_Base.HelperGetParameterOption((int)OptionId.DaylightSavingTime, data);
            if (rcvData != null)
                if (rcvData[0] == 1)
                    daylightSavingTimeEnabled.ValidWert = false;
                else
                    daylightSavingTimeEnabled.ValidWert = true;
            else
                daylightSavingTimeEnabled.Clear();
        }

        /// <summary>
        /// Queries the current daylight-saving option. The answer arrives asynchronously in
        /// DlgDaylightSavingTimeResult; nothing is set before it returns.
        /// </summary>
        public void GoOnline()
        {
            byte[] buffer = null;
            if (daliUnit != null)
                if (daliUnit.adapter != null)
                {
                    buffer = Adapter.Adapter_Base.HelperQueryParameterOption(
                        (int)OptionId.DaylightSavingTime);

                    daliUnit.adapter.OptionSend(buffer,
                        new DlgSetOptionData(DlgDaylightSavingTimeResult), null);
                }
        }

        /// <summary>
        /// Clears the version, ids, GTIN and line-voltage items.
        /// </summary>
        public void GoOffline()
        {
            versionMinor.Clear();
            versionMajor.Clear();
            gtin.Clear();
            hardwareId.Clear();
            productId.Clear();
            lineVoltage.Clear();
        }
        #endregion

        #region DALI events
        //---------------------------------------------------------
        // Async property prog. Received DALI-event
        // - Version
        // - QuerySeriell
        // - Seriell
        // - Feature
        // - SpyOn
        // - SpyOnlySignal
        // - SpyOff
        // - LineVoltageOn
        // - LineVoltageOff
        //---------------------------------------------------------
        public void SetReceiveDaliEvent(DaliEvent daliEvent)
        {
            // Exceptions from decoding are swallowed, so a malformed event leaves the items partly
            // updated. Event types without a case are ignored.
            try
            {
                string str = "";
                uint val;
                bool valid;
                ulong g;
                uint gl;
                ulong gh, featureValue;
                DaliUnitContainer daliUnitContainer;

                switch (daliEvent.type)
                {
                    #region case TypeDaliEventType.Version
                    case TypeDaliEventType.Version:
                        #region Async get versions (HardwareId and ProductId)
                        // Zeroing first means a zero hardware or product id in the event leaves
                        // the item at 0 rather than a value from an earlier read.
                        versionMinor.Wert = 0;
                        versionMajor.Wert = 0;
                        hardwareId.Wert = 0;
                        productId.Wert = 0;

                        // Minor is b0 plus b1 as the high byte, and major is b2 plus bitSize as
                        // the high byte. For example, b0=0x0B, b1=0, b2=3, bitSize=0 gives version
                        // 3.11.
                        versionMinor.ValidWert = (UInt16)((daliEvent.b0 << 0) + (daliEvent.b1 << 8));
                        versionMajor.ValidWert = (UInt16)((daliEvent.b2 << 0) + (daliEvent.bitSize << 8));
                        try
                        {
                            // Adding the masked low byte and second byte yields the low 16 bits of
                            // time, which become the hardware id. A value of 0 is left unset.
                            val = ((daliEvent.time & 0x000000ff) << 0) + ((daliEvent.time & 0x0000ff00) >> 0);
                            if (val != 0)
                            {
                                hardwareId.ValidWert = (UInt16)(val);
                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            // Moves bits 16..31 of time down into a 16-bit product id. For
                            // example, time 0x12340000 gives 0x1234. A value of 0 is left unset.
                            val = ((daliEvent.time & 0x00ff0000) >> 16) + ((daliEvent.time & 0xff000000) >> 16);
                            if (val != 0)
                            {
                                productId.ValidWert = (UInt16)(val);
                            }
                        }
                        catch
                        {
                        }
                        #endregion
                        break;
                    #endregion

                    #region case TypeDaliEventType.Serial
                    case TypeDaliEventType.Serial:
                        // Builds a 16-hex-digit serial with the most significant byte first: the
                        // four bytes of time from the top down, then bitSize, b2, b1 and b0. It is
                        // marked valid only if at least one byte is neither 0x00 nor 0xFF.
                        valid = false;

                        str += FormatByte((byte)((daliEvent.time & 0xff000000) >> 24), ref valid);
                        str += FormatByte((byte)((daliEvent.time & 0x00ff0000) >> 16), ref valid);
                        str += FormatByte((byte)((daliEvent.time & 0x0000ff00) >> 8), ref valid);
                        str += FormatByte((byte)((daliEvent.time & 0x000000ff) >> 0), ref valid);
                        str += FormatByte((byte)((daliEvent.bitSize & 0x000000ff) >> 0), ref valid);
                        str += FormatByte((byte)((daliEvent.b2 & 0x000000ff) >> 0), ref valid);
                        str += FormatByte((byte)((daliEvent.b1 & 0x000000ff) >> 0), ref valid);
                        str += FormatByte((byte)((daliEvent.b0 & 0x000000ff) >> 0), ref valid);

                        serialNumber.Text = str;
                        serialNumber.Valid = valid;
                        break;
                    #endregion

                    #region case TypeDaliEventType.Feature
                    case TypeDaliEventType.Feature:
                        // Assembles a 64-bit feature word: time fills the upper 32 bits, then
                        // bitSize, b2, b1 and b0 fill bytes 3 down to 0.
                        featureValue = (ulong)daliEvent.time << 32;
                        featureValue |= (ulong)daliEvent.bitSize << 24;
                        featureValue |= (ulong)daliEvent.b2 << 16;
                        featureValue |= (ulong)daliEvent.b1 << 8;
                        featureValue |= daliEvent.b0;
                        feature.ValidWert = featureValue;
                        if (daliUnit != null)
                        {
                            // Passes the new feature word to the container found by its type name,
                            // if the unit has one.
                            daliUnitContainer = daliUnit.UserGetElementByXmlName(
                                typeof(DaliUnitContainer).Name) as DaliUnitContainer;
                            if (daliUnitContainer != null)
                            {
                                daliUnitContainer.UpdateFeature(daliUnit, featureValue);
                            }
                        }
                        break;
                    #endregion

                    #region case TypeDaliEventType.SpyOn
                    case TypeDaliEventType.SpyOn:
                        spy.ValidWert = 2;
                        break;
                    #endregion

                    #region case TypeDaliEventType.SpyOnlySignal
                    case TypeDaliEventType.SpyOnlySignal:
                        spy.ValidWert = 1;
                        break;
                    #endregion

                    #region case TypeDaliEventType.SpyOff
                    case TypeDaliEventType.SpyOff:
                        spy.ValidWert = 0;
                        break;
                    #endregion

                    #region case TypeDaliEventType.LineVoltageOn
                    case TypeDaliEventType.LineVoltageOn:
                        lineVoltage.ValidWert = true;
                        break;
                    #endregion

                    #region case TypeDaliEventType.LineVoltageOff
                    case TypeDaliEventType.LineVoltageOff:
                        lineVoltage.ValidWert = false;
                        break;
                    #endregion

                    #region case TypeDaliEventType.Gtin
                    case TypeDaliEventType.Gtin:
                        g = 0;
                        gl = 0;
                        gh = 0;

                        // The GTIN is 48 bits. The low 32 come from b0, b1, b2 and bitSize, lowest
                        // byte first, and the high 16 from the low half of time. It is stored as a
                        // decimal string.
                        gl = daliEvent.b0;
                        gl |= (uint)daliEvent.b1 << 8;
                        gl |= (uint)daliEvent.b2 << 16;
                        gl |= (uint)daliEvent.bitSize << 24;

                        gh = (daliEvent.time & 0x0000ffff);

                        g = (gh << 32) | gl;
                        gtin.ValidText = g.ToString();

                        break;
                    #endregion
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the byte as two uppercase hex digits. valid is only ever OR-ed to true, so one
        /// byte other than 0x00 or 0xFF is enough to mark the whole serial valid.
        /// </summary>
        private string FormatByte(byte val, ref bool valid)
        {
            string str = "";

            valid |= (val != 0) && (val != 0xff);
            str = val.ToString("X2");

            return (str);
        }
        #endregion
    }

    /// <summary>
    /// Requires firmware 2.17 for isRequiredVersion.
    /// </summary>
    public class DaliMagicProperties : DaliUnitProperties
    {
        protected int versionMajorRequired = 2;
        protected int versionMinorRequired = 17;

        public DaliMagicProperties(DaliUnit_Base daliUnit) : base(daliUnit)
        {
        }

        #region Version requuired
        public override int VersionMajorRequired
        {
            get
            {
                return (versionMajorRequired);
            }
        }
        public override int VersionMinorRequired
        {
            get
            {
                return (versionMinorRequired);
            }
        }
        #endregion
    }

    /// <summary>
    /// Requires firmware 3.11 for isRequiredVersion. The constants are 13-digit GTIN strings in the
    /// same decimal form that the Gtin event writes to gtin.
    /// </summary>
    public class DaliProfessional_4P_4RProperties : DaliUnitProperties
    {
        public const string ConGtinProfessional = "4008321478948";
        public const string ConGtinProfessionalRtc = "4008321710871";

        protected int versionMajorRequired = 3;
        protected int versionMinorRequired = 11;

        public DaliProfessional_4P_4RProperties(DaliUnit_Base daliUnit)
            : base(daliUnit)
        {
        }

        #region Version requuired
        public override int VersionMajorRequired
        {
            get
            {
                return (versionMajorRequired);
            }
        }
        public override int VersionMinorRequired
        {
            get
            {
                return (versionMinorRequired);
            }
        }
        #endregion
    }
}
