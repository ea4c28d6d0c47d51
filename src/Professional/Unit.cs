/*
 * Models one configured bus device, such as a DALI ballast, a coupler-type input, a gateway, a
 * timer, a KNX device or a LAN input/output, and keeps its levels, address, state flags and timer
 * settings. It reads and writes the device in two XML layouts. ReadXml_Professional_v1 and
 * WriteXml_Professional_v1 use one flat attribute set and mirror each other. The *_Flexcon methods
 * use a Ballast or Coupler element plus separate coupler header attributes. GetState reduces the
 * stored flag set to a single value, which StateColor and GetLed turn into a colour or LED image,
 * while StateName lists every set flag. The static Is* predicates sort a DataType into groups, and
 * the instance versions apply them to the unit's own type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Timers;
using System.Xml;
using Common;
using DaliCommunication;
using Professional;

namespace Professional
{
    //#############################################################################################################################
    public class Unit : UnitBase
    {
        //=====================================================================================================================
        #region Variables ...

        [FlagsAttribute]
        public enum supportedValueType : int
        {
            /// <summary>
            /// Flags for the kind of value the unit can take; the Professional_v1 reader and writer
            /// store a combination under "LevelType" by enum name.
            /// </summary>
            none = 0x00,
            level = 0x01,
            colorTemperature = 0x02,
            RGB = 0x04,
        }

        /// <summary>
        /// Flags for coupler LED modes; this enum has no zero member, so "no mode" can only be
        /// written as a plain 0.
        /// </summary>
        [FlagsAttribute]
        public enum couplerLedSwitchMode : int
        {
            displayValue = 0x01,
            identify     = 0x02,
        }

        /// <summary>
        /// State bits that can be combined in the state field; GetState reduces them to one value
        /// and StateName names them. UsesDefaultName is not among the bits that StateName,
        /// StateColor or GetLed handle.
        /// </summary>
        [FlagsAttribute]
        public enum unitState : int
        {
            None = 0x0000,
            Enabled = 0x0001,
            Disabled = 0x0002,
            InvalidAddress = 0x0004,
            NotAvailable = 0x0008,
            Undefined = 0x0010,
            Failure = 0x0020,
            NoAnswer = 0x0040,
            TestNotAvailable = 0x0080,
            TestNotStarted = 0x0100,
            NotConnected = 0x0200,
            InvalidFirmwareVersion = 0x0400,
            UsesDefaultName = 0x0800,
        }

        /// <summary>
        /// One bit per weekday, with bit 0 for Monday up to bit 6 for Sunday; DaysOfWeekName and
        /// DaysOfWeekNameArray rely on this order for their array indexes 0 to 6.
        /// </summary>
        [FlagsAttribute]
        public enum daysOfWeekType : int
        {
            None = 0x00,
            Monday = 0x01,
            Tuesday = 0x02,
            Wednesday = 0x04,
            Thursday = 0x08,
            Friday = 0x10,
            Saturday = 0x20,
            Sunday = 0x40,
        }

        public string idHW = String.Empty;         // Description Id plus version information if applicable
        public string nameHW = String.Empty;       // Description Name coming from ProjectHeader        
        public string randomAddress = String.Empty;
        public string serial = String.Empty;
        /// <summary>
        /// Current level; Set copies it, but neither XML reader nor writer in this class stores it.
        /// </summary>
        public double level = 100.0;

        public bool publishLAN = false;
        public bool publishKNX = false;

        public bool powerOnLevelGlobal = true;
        /// <summary>
        /// 0xFE (254) is the value the readers treat as "global": a power-on or system-failure
        /// level of 254 with no explicit Global attribute sets the matching *Global flag.
        /// </summary>
        public int powerOnLevel = 0xFE;
        public bool systemFailureLevelGlobal = true;
        public int systemFailureLevel = 0xFE;
        public int minLevel = 1;
        public int maxLevel = 0xFE;
        public int physMinlevel = 1;
        public int deviceType = 0;
        public int daliVersion = 0;
        public int resolution = 10;
        public int channel = 1;
        /// <summary>
        /// Stored in the "IsChannel" attribute; when true, Format adds a channel line.
        /// </summary>
        private bool isChannel = false;
        /// <summary>
        /// -1 is the default when no "Relay" or "RelaisNumber" attribute is present.
        /// </summary>
        public int relay = -1;
        public unitState state = unitState.Enabled;
        public bool assigned = false;
        /// <summary>
        /// Starts at 255 and changes only through the Address setter, which also keeps addressMask
        /// in step.
        /// </summary>
        private int address = 255;
        /// <summary>
        /// Bit n is set when address n was assigned through Address; an out-of-range assignment
        /// clears it to 0.
        /// </summary>
        private UInt64 addressMask = 0;
        public int group = 0;
        public int versionMajor = 0;
        public int versionMinor = 0;
        public string GTIN = String.Empty;
        public int configurationId = 0;     // Configuration information for the coupler (as received from the coupler)
        public int featureId = 0;           // Available control features (as received from the coupler)
        public int lockTime = Common.Const.LockTimeMin;            // Minimum time a DALI device should be controlled in seconds [0..100]
        public int deviceIndex = 0;         // Firmware serial number
        public double current = 0.0;        // Measured DALI current in mA [0..nn]
        public int upSwitchOnThreshold = 1;       // DALI threshold value for switching on from up direction [0..255]
        public int upSwitchOffThreshold = 255;      // DALI threshold value for switching off from up direction [0..255]
        public int downSwitchOnThreshold = 255;    // DALI threshold value for switching on from down direction [0..255]
        public int downSwitchOffThreshold = 0;    // DALI threshold value for switching off from down direction [0..255]
        public int errorHoldOffTime = 0;
        public int features = 0;                // Gear feature information bit 7 support for rounded operation support bit 6 operation above physical minimum level possible bit 5 support for mains voltage interrupt detection, bit 4 support for power consumption measurement bit 3 support for energy measurement bit 2 support for switch-on delay time for transition up 0000->FFFF
        public int gearType = 0;                // Each bit is dali gear identifier
        /// <summary>
        /// Read and written only in the device type 7 part of the ballast Flexcon layout.
        /// </summary>
        public int switchStatus = 0;            // SwitchOff on 1, SwitchOn on 0

        private bool display = true;            // device belongs to a room or a sensormatrix
        private int numberOfChannels = 0;     // number of channels

        /// <summary>
        /// Changed only through the Port setter, which turns out-of-range values into
        /// Const.Port_Invalid.
        /// </summary>
        private int port = Const.Port_A;          // 0 - A, 1 - B, 2 - C, 3 - D
        public DateTime start = new DateTime(2012, 1, 1, 8, 0, 0); // Start time of the device usually used for timer
        /// <summary>
        /// Default is Monday to Friday, that is 0x1F; ReadXml_Professional_v1 resets it to 0 before
        /// reading, so a file without "DaysOfWeek" yields no days at all rather than this default.
        /// </summary>
        public int daysOfWeek = (int)daysOfWeekType.Monday | (int)daysOfWeekType.Tuesday | (int)daysOfWeekType.Wednesday | (int)daysOfWeekType.Thursday | (int)daysOfWeekType.Friday; // days of week while using timer.
        public supportedValueType supportedValue = supportedValueType.level;

        public bool usedMultiple = false; // Used as actor and sensor in the same room.
        private object tag = null;

        // These values are in Flexcon file before version 1.2
        public ValidUInt16 tmpConfigurationId = new ValidUInt16();
        /// <summary>
        /// Both values get their defaults in the constructor.
        /// </summary>
        public ValidUInt16 tmpSignalEnable = new ValidUInt16();
            
        public bool removeIfVirtual = false;    // only if the device is virtual device this flag is used manage deletion
        public int validEventsMask = 0x00;
        // Functions/Variables to manage timer behaviour
        List<UnitEventListStopFct> fctToBeStopped = new List<UnitEventListStopFct>();      // Device events that may lead to a stopping of event list which is refering to another device

        /// <summary>
        /// The three lists are created once and exposed only through getter-only properties, so
        /// callers change their contents but never swap the instances.
        /// </summary>
        List<ActionMapping> longTimeRunningBy = new List<ActionMapping>(); // Timer Event refering to this action        
        List<int> usedOelEventLists = new List<int>();
        string timerFunction = String.Empty;

        #endregion
        //=====================================================================================================================
        #region Constructor ...
        public Unit()
        {
            // New units start as ballasts; the Flexcon ballast reader sets this type again, while
            // the coupler reader keeps whatever type the caller has set.
            type = Professional.DataType.Ballast;
            tmpSignalEnable.ValidWert = 1;
            tmpConfigurationId.ValidWert = 73; // Default for Ballast
        }

        #endregion
        //=====================================================================================================================
        #region Global Functions ...
        public void Set(Unit parUnit)
        {
            // Copies the level, limits, version, threshold, timer and publish settings from
            // parUnit. Name and the other base fields, address, addressMask, port, serial,
            // randomAddress, idHW, nameHW, supportedValue, tag and the lists are left unchanged.
            // The start time is rebuilt from its ticks.
            type = parUnit.type;
            level = parUnit.level;
            powerOnLevel = parUnit.powerOnLevel;
            powerOnLevelGlobal = parUnit.powerOnLevelGlobal;
            systemFailureLevel = parUnit.systemFailureLevel;
            systemFailureLevelGlobal = parUnit.systemFailureLevelGlobal;
            minLevel = parUnit.minLevel;
            maxLevel = parUnit.maxLevel;
            physMinlevel = parUnit.physMinlevel;
            deviceType = parUnit.deviceType;
            daliVersion = parUnit.daliVersion;
            resolution = parUnit.resolution;
            channel = parUnit.channel;
            isChannel = parUnit.isChannel;
            relay = parUnit.relay;
            state = parUnit.state;
            versionMajor = parUnit.versionMajor;
            versionMinor = parUnit.versionMinor;
            assigned = parUnit.assigned;
            GTIN = parUnit.GTIN;
            configurationId = parUnit.configurationId;
            featureId = parUnit.featureId;
            lockTime = parUnit.lockTime;
            deviceIndex = parUnit.deviceIndex;
            current = parUnit.current;
            upSwitchOnThreshold = parUnit.upSwitchOnThreshold;
            upSwitchOffThreshold = parUnit.upSwitchOffThreshold;
            downSwitchOnThreshold = parUnit.downSwitchOnThreshold;
            downSwitchOffThreshold = parUnit.downSwitchOffThreshold;
            errorHoldOffTime = parUnit.errorHoldOffTime;
            features = parUnit.features;
            gearType = parUnit.gearType;
            switchStatus = parUnit.switchStatus;
            display = parUnit.display;
            numberOfChannels = parUnit.numberOfChannels;
            // Building the value from Ticks gives a DateTime with DateTimeKind.Unspecified,
            // whatever the kind of the source.
            start = new DateTime(parUnit.start.Ticks);
            daysOfWeek = parUnit.daysOfWeek;
            publishLAN = parUnit.publishLAN;
            publishKNX = parUnit.publishKNX;
        }

        /// <summary>
        /// Plain wrapper over isChannel with no checks.
        /// </summary>
        public bool IsChannel
        {
            get { return isChannel; }
            set { isChannel = value; }
        }

        /// <summary>
        /// Values outside Const.Address_Min to Const.Address_Max_Range store Const.Address_Invalid
        /// and clear the mask. A valid value ORs its bit into addressMask without clearing earlier
        /// bits, so setting 3 and then 5 leaves bits 3 and 5 both set. This setter accepts up to
        /// Address_Max_Range, but hasValidAddress, CheckAddress and AddressName test against
        /// Const.Address_Max.
        /// </summary>
        public Int32 Address
        {
            get { return address; }
            set
            {
                if (value < Const.Address_Min || value > Const.Address_Max_Range)
                {
                    address = Const.Address_Invalid;
                    addressMask = 0;
                }
                else
                {
                    address = value;
                    addressMask |= (UInt64)1 << value;
                }
            }
        }

        /// <summary>
        /// Read-only; it is built up only by the Address setter.
        /// </summary>
        public UInt64 AddressMask
        {
            get
            {
                return addressMask;
            }
        }

        /// <summary>
        /// Values outside Const.Port_Min to Const.Port_Max become Const.Port_Invalid;
        /// hasValidAddress then compares the stored value with 0 and Const.Port_Amount.
        /// </summary>
        public Int32 Port
        {
            get { return port; }
            set {

                if (value < Const.Port_Min || value > Const.Port_Max)
                {
                    port = Const.Port_Invalid;
                }
                else
                {
                    port = value;
                }   
            }
        }

        /// <summary>
        /// Reads the Professional_v1 attribute set from the current element. Each attribute falls
        /// back to the unit's current value unless a fixed default is passed, as for DaliVersion,
        /// Time and DaysOfWeek.
        /// </summary>
        public void ReadXml_Professional_v1(XmlTextReaderEx reader)
        {
            ReadXmlUnitBase(reader);

            state = (unitState)reader.ReadAttrInt("Status", (int)unitState.Enabled);
            // Failure and InvalidFirmwareVersion are runtime results, so they are cleared right
            // after loading; WriteXml_Professional_v1 strips the same two bits before writing.
            state &= ~unitState.Failure;
            state &= ~unitState.InvalidFirmwareVersion;

            reader.ReadAttrString("RandomAddress", ref randomAddress, randomAddress);
            reader.ReadAttrString("Serial", ref serial, serial);

            // Assigned through the properties, so the range checks run and the address bit is
            // added to addressMask.
            Address = reader.ReadAttrInt("Address", Address);
            Port = reader.ReadAttrInt("Port", port);

            reader.ReadAttrInt("ChannelIndex", ref channel, channel);
            deviceType = reader.ReadAttrInt("DeviceType", deviceType);

            // Any exception in the level block is swallowed. Attributes read before the failing
            // one keep their new values, and the rest keep their old ones.
            try
            {
                Boolean changed = false;
                changed |= reader.ReadAttrInt("LevelMin", ref minLevel, minLevel);
                changed |= reader.ReadAttrInt("LevelMax", ref maxLevel, maxLevel);
                changed |= reader.ReadAttrInt("LevelFailure", ref systemFailureLevel, systemFailureLevel);
                changed |= reader.ReadAttrInt("LevelPowerOn", ref powerOnLevel, powerOnLevel);
                changed |= reader.ReadAttrInt("LevelPhysMin", ref physMinlevel, physMinlevel);
                   Boolean Def = false; // Global values are written for downward compatibility
                   // When "LevelFailureGlobal" is absent, the flag becomes true only if the level
                   // read above is 0xFE; the same rule is applied to the power-on level below.
                   Def = systemFailureLevel == 0xFE;
                   systemFailureLevelGlobal = reader.ReadAttrBool("LevelFailureGlobal", Def);
                   Def = powerOnLevel == 0xFE;
                   powerOnLevelGlobal = reader.ReadAttrBool("LevelPowerOnGlobal", Def);                  
            }
            catch
            {
            }

            reader.ReadAttrInt("VersionMajor", ref versionMajor, versionMajor);
            reader.ReadAttrInt("VersionMinor", ref versionMinor, versionMinor);
            reader.ReadAttrInt("ConfigurationId", ref configurationId, configurationId);
            reader.ReadAttrInt("FeatureId", ref featureId, featureId);
            // A push button with no stored feature id gets 201, the same rule
            // ReadXmlCoupler_Flexcon applies.
            if (type == DataType.PushButton && featureId == 0)
            {
                featureId = 201; 
            }
            reader.ReadAttrInt("LockTime", ref lockTime, lockTime);
            reader.ReadAttrInt("DeviceIndex", ref deviceIndex, deviceIndex);
            reader.ReadAttrString("GTIN", ref GTIN, GTIN);
            reader.ReadAttrDouble("Current", ref current, current);
            reader.ReadAttrInt("Resolution", ref resolution, resolution);
            reader.ReadAttrInt("Relay", ref relay, relay);
            // DaliVersion falls back to 0 here and in the ballast Flexcon reader, but to 1 in the
            // coupler Flexcon reader. isSYROVIO treats 0 specially.
            reader.ReadAttrInt("DaliVersion", ref daliVersion, 0);
            reader.ReadAttrString("NameHW", ref nameHW, nameHW);
            reader.ReadAttrString("IDHW", ref idHW, idHW);
            reader.ReadAttrInt("NumberOfChannels", ref numberOfChannels, numberOfChannels);
            isChannel = reader.ReadAttrBool("IsChannel", isChannel);
            display = reader.ReadAttrBool("Display", display);
            // A missing "Time" attribute gives the fixed default start time, not the unit's
            // current start value.
            reader.ReadAttrDateTime("Time", ref start, new DateTime(2012, 1, 1, 8, 0, 0));
            daysOfWeek = 0;
            reader.ReadAttrInt("DaysOfWeek", ref daysOfWeek, daysOfWeek);
            {
                // "LevelType" is parsed by enum name, matching the supportedValue.ToString()
                // written by WriteXml_Professional_v1; a missing attribute keeps the current
                // value, level by default.
                supportedValue = (supportedValueType)reader.ReadAttrEnum("LevelType", typeof(supportedValueType), (Int32)supportedValue);
            }

            publishLAN = reader.ReadAttrBool("PublishLan", publishLAN);
            publishKNX = reader.ReadAttrBool("PublishKnx", publishKNX);
        }

        /// <summary>
        /// Writes the same attributes that ReadXml_Professional_v1 reads, after the base attributes
        /// from WriteXmlUnitBase. Booleans use bool.ToString, which gives "True" or "False".
        /// </summary>
        public void WriteXml_Professional_v1(XmlTextWriterEx writer, Configuration.ConfigType parConfigType)
        {
            unitState tmpState = state;
            // The en-us culture makes "Current" use a '.' decimal separator whatever the machine's
            // locale; the integers are written with the current culture.
            System.Globalization.CultureInfo cCI = new System.Globalization.CultureInfo("en-us");

            WriteXmlUnitBase(writer, parConfigType);
            
            tmpState &= ~unitState.Failure;
            tmpState &= ~unitState.InvalidFirmwareVersion;
            // The state is written as its integer flag value. For example, Enabled|Failure (0x21)
            // is written as "1" because Failure was cleared above.
            writer.WriteAttributeString("Status", ((Int32)tmpState).ToString());
            writer.WriteAttributeString("Address", Address.ToString());
            writer.WriteAttributeString("ChannelIndex", channel.ToString());
            writer.WriteAttributeString("Port", port.ToString());
            writer.WriteAttributeString("RandomAddress", randomAddress.ToString());
            // serial and GTIN get null checks here; randomAddress, nameHW and idHW are written
            // with ToString, so they are expected not to be null.
            writer.WriteAttributeString("Serial", serial != null ? serial.ToString() : "");
            writer.WriteAttributeString("DeviceType", deviceType.ToString());
            writer.WriteAttributeString("LevelMax", maxLevel.ToString());
            writer.WriteAttributeString("LevelMin", minLevel.ToString());
            writer.WriteAttributeString("LevelFailure", systemFailureLevel.ToString());
            writer.WriteAttributeString("LevelFailureGlobal", systemFailureLevelGlobal.ToString());
            writer.WriteAttributeString("LevelPowerOn", powerOnLevel.ToString());
            writer.WriteAttributeString("LevelPowerOnGlobal", powerOnLevelGlobal.ToString());
            writer.WriteAttributeString("LevelPhysMin", physMinlevel.ToString());
            writer.WriteAttributeString("VersionMajor", versionMajor.ToString());
            writer.WriteAttributeString("VersionMinor", versionMinor.ToString());
            writer.WriteAttributeString("ConfigurationId", configurationId.ToString());
            writer.WriteAttributeString("FeatureId", featureId.ToString());
            writer.WriteAttributeString("LockTime", lockTime.ToString());
            writer.WriteAttributeString("DeviceIndex", deviceIndex.ToString());
            writer.WriteAttributeString("GTIN", GTIN != null ? GTIN : "");
            writer.WriteAttributeString("Current", current.ToString("G", cCI));
            writer.WriteAttributeString("Resolution", resolution.ToString());
            writer.WriteAttributeString("Relay", relay.ToString());
            writer.WriteAttributeString("DaliVersion", daliVersion.ToString());
            writer.WriteAttributeString("NameHW", nameHW.ToString());
            writer.WriteAttributeString("IDHW", idHW.ToString());
            writer.WriteAttributeString("NumberOfChannels", numberOfChannels.ToString());
            writer.WriteAttributeString("IsChannel", isChannel.ToString());
            writer.WriteAttributeString("Display", display.ToString());
            writer.WriteAttrDateTime("Time", start);
            writer.WriteAttributeString("DaysOfWeek", daysOfWeek.ToString());
            writer.WriteAttributeString("LevelType", supportedValue.ToString());
            writer.WriteAttributeString("PublishLan", publishLAN.ToString());
            writer.WriteAttributeString("PublishKnx", publishKNX.ToString());
        }

        #endregion
        //=====================================================================================================================
        #region Functions ...

        public object Tag
        {
            // Holds any object the caller attaches; this class never reads it.
            get { return tag; }
            set
            {
                tag = value;
            }
        }     
        
        /// <summary>
        /// Stored in the "NumberOfChannels" attribute; hasChannels only tests whether it is zero.
        /// </summary>
        public int NumberOfChannels
        {
            get { return numberOfChannels; }
            set { numberOfChannels = value; }
        }
        
        /// <summary>
        /// Settable directly; ReadXml_Professional_v1 loads it from "Display", default true.
        /// </summary>
        public bool Display
        {
            get { return display; }
            set { display = value; }
        }
        
        public List<ActionMapping> LongTimeRunningBy
        {
            get { return longTimeRunningBy; }
        }

        public List<UnitEventListStopFct> FctToBeStopped
        {
            get { return fctToBeStopped; }
        }
        
        public String TimerFunction
        {
            get { return timerFunction; }
            set { timerFunction = value; }
        }

        public List<Int32> UsedOelEventLists
        {
            get { return usedOelEventLists; }
        }        

        /// <summary>
        /// Returns true when the trimmed GTIN starts with one of the two digit prefixes. For
        /// example, " 4050300123 " trims to a string whose IndexOf the prefix is 0. With an empty
        /// GTIN, it instead returns true when a serial is present and daliVersion is 0. With a
        /// non-empty GTIN that matches neither prefix, it returns false whatever the serial.
        /// </summary>
        public Boolean isSYROVIO()
        {
            Boolean ret = false;
            String tmp = String.Empty;
            tmp = GTIN.Trim();
            if (tmp.Length > 0)
            {
                if(tmp.IndexOf("4008321") == 0 || tmp.IndexOf("4050300") == 0)
                {
                    ret = true;
                }
            }
            else
            {
                if(serial.Length != 0 && daliVersion == 0) // DALI V1 ouput of serial number is not always reliable, only consider it when DALIVersion is "original"
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Timer, KNX, LAN output and LAN input units skip the check and always count as valid. All
        /// other types need a port from 0 to Const.Port_Amount - 1 and an address from 0 to
        /// Const.Address_Max. The Flexcon writers use the result as the "Found" attribute.
        /// </summary>
        public bool hasValidAddress()
        {
            bool ret = true;
            if (!IsTimer() && !IsKnxDevice() && !IsLanOutput() && !IsLanInput())
            {
                if (Port < 0 || Port >= Const.Port_Amount)
                {
                    ret = false;
                }
                else
                {
                    if (Address < 0 || Address > Const.Address_Max)
                    {
                        ret = false;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Reduces the flag set to one value by a fixed precedence: Disabled, then InvalidAddress
        /// (from hasValidAddress, not the stored bit), then InvalidFirmwareVersion, Failure,
        /// NotAvailable and finally Enabled. For example, Enabled|Failure|NotAvailable with a valid
        /// address returns Failure. NoAnswer, Undefined and the test flags never show up in the
        /// result.
        /// </summary>
        public unitState GetState()
        {
            unitState ret = unitState.Enabled;          // per default unit is enabled
            if ((state & unitState.Disabled) == unitState.Disabled)
            {
                ret = unitState.Disabled;
            }
            else
            {
                if (!hasValidAddress())
                {
                    ret = unitState.InvalidAddress;
                }
                else
                {
                    if ((state & unitState.InvalidFirmwareVersion) == unitState.InvalidFirmwareVersion)
                    {
                        ret = unitState.InvalidFirmwareVersion;
                    }
                    else
                    {
                        if ((state & unitState.Failure) == unitState.Failure)
                        {
                            ret = unitState.Failure;
                        }
                        else
                        {
                            if ((state & unitState.NotAvailable) == unitState.NotAvailable)
                            {
                                ret = unitState.NotAvailable;
                            }
                            else
                            {
                                ret = unitState.Enabled;
                            }
                        }
                    }
                }
            }
            return ret;
        }

        public bool hasChannels()
        {
            // True for any non-zero count, negative values included.
            return numberOfChannels == 0 ? false : true;
        }

        /// <summary>
        /// Applies the same rule as hasValidAddress but returns None or InvalidAddress, so the
        /// result can be ORed into a unitState.
        /// </summary>
        public unitState CheckAddress()
        {
            unitState ret = unitState.None;

            if (!IsTimer() && !IsKnxDevice() && !IsLanOutput() && !IsLanInput()) // Some units without address will have invalid address (Timer, KNX, LanOutput, LanInput)
            {                
                if (Port < 0 || Port >= Const.Port_Amount)
                {
                    ret = unitState.InvalidAddress;
                }
                else
                {
                    if (Address < 0 || Address > Const.Address_Max)
                    {
                        ret = unitState.InvalidAddress;
                    }
                }
            }

            return ret;
        }

        public string PortName()
        {
            return PortName(Port);
        }

        /// <summary>
        /// Maps ports 0, 1, 2 and so on to 'A', 'B', 'C' by adding the character code of 'A' (65).
        /// Anything outside Const.Port_Min to Const.Port_Max gives the localized "None" text.
        /// </summary>
        public static string PortName(int parPort)
        {
            string ret = string.Empty;

            if (parPort < Const.Port_Min || parPort > Const.Port_Max)
            {
                ret += Resource.GetString("IDS_None");
            }
            else
            {
                ret += (char)(parPort + 65);
            }
            return ret;
        }

        /// <summary>
        /// Lists every set flag, not just the one GetState would pick, in a fixed order, joined by
        /// ", ". For example, Enabled|Failure gives the Enabled text followed by the Failure text.
        /// None or UsesDefaultName alone gives an empty string.
        /// </summary>
        public static string StateName(unitState parState)
        {
            string ret = string.Empty;

            List<string> names = new List<string>();

            if ((parState & unitState.TestNotAvailable) == unitState.TestNotAvailable)
            {
                names.Add("IDS_Status_TestNotAvailable");
            }

            if ((parState & unitState.TestNotStarted) == unitState.TestNotStarted)
            {
                names.Add("IDS_Status_TestNotStarted");
            }

            if ((parState & unitState.NotConnected) == unitState.NotConnected)
            {
                names.Add("IDS_Status_NotConnected");
            }

            if ((parState & unitState.Disabled) == unitState.Disabled)
            {
                names.Add("IDS_Status_Disabled");
            }

            if ((parState & unitState.Enabled) == unitState.Enabled)
            {
                names.Add("IDS_Status_Enabled");
            }

            if ((parState & unitState.InvalidAddress) == unitState.InvalidAddress)
            {
                names.Add("IDS_Status_InvalidAddress");
            }

            if ((parState & unitState.NotAvailable) == unitState.NotAvailable)
            {
                names.Add("IDS_Status_NotAvailable");
            }

            if ((parState & unitState.NoAnswer) == unitState.NoAnswer)
            {
                names.Add("IDS_Status_NoAnswer");
            }

            if ((parState & unitState.Undefined) == unitState.Undefined)
            {
                names.Add("IDS_Status_Undefined");
            }

            if ((parState & unitState.Failure) == unitState.Failure)
            {
                names.Add("IDS_Status_Failure");
            }

            if ((parState & unitState.InvalidFirmwareVersion) == unitState.InvalidFirmwareVersion)
            {
                names.Add("IDS_Status_InvalidFirmwareVersion");
            }

            for (int i = 0; i < names.Count; i++)
            {
                if (i != 0)
                {
                    ret += ", ";
                }
                ret += Resource.GetString(names[i]);
            }

            return ret;
        }

        /// <summary>
        /// Turns the flags into seven booleans, index 0 for Monday to index 6 for Sunday. For
        /// example, 0x41 gives true at indexes 0 and 6 only. This is the inverse of
        /// DaysOfWeekNameArray.
        /// </summary>
        public static bool[] DaysOfWeekName(daysOfWeekType parDaysOfWeek )
        {

            bool[] ret = new bool[7];
            ret[0] = ((parDaysOfWeek & Professional.Unit.daysOfWeekType.Monday) == 0) ? false : true;
            ret[1] = ((parDaysOfWeek & Professional.Unit.daysOfWeekType.Tuesday) == 0) ? false : true;
            ret[2] = ((parDaysOfWeek & Professional.Unit.daysOfWeekType.Wednesday) == 0) ? false : true;
            ret[3] = ((parDaysOfWeek & Professional.Unit.daysOfWeekType.Thursday) == 0) ? false : true;
            ret[4] = ((parDaysOfWeek & Professional.Unit.daysOfWeekType.Friday) == 0) ? false : true;
            ret[5] = ((parDaysOfWeek & Professional.Unit.daysOfWeekType.Saturday) == 0) ? false : true;
            ret[6] = ((parDaysOfWeek & Professional.Unit.daysOfWeekType.Sunday) == 0) ? false : true;
            return ret;
        }

        /// <summary>
        /// A null array or one with fewer than 7 entries returns None, and entries after index 6
        /// are ignored. For example, {true,false,true,false,false,false,false} gives
        /// Monday|Wednesday, which is 0x05.
        /// </summary>
        public static daysOfWeekType DaysOfWeekNameArray(bool[] parWeekDays)
        {
            daysOfWeekType ret = daysOfWeekType.None;
            if (parWeekDays != null && parWeekDays.Length >= 7)
            {
                ret |= (parWeekDays[0]) ? daysOfWeekType.Monday : 0;
                ret |= (parWeekDays[1]) ? daysOfWeekType.Tuesday : 0;
                ret |= (parWeekDays[2]) ? daysOfWeekType.Wednesday : 0;
                ret |= (parWeekDays[3]) ? daysOfWeekType.Thursday : 0;
                ret |= (parWeekDays[4]) ? daysOfWeekType.Friday : 0;
                ret |= (parWeekDays[5]) ? daysOfWeekType.Saturday : 0;
                ret |= (parWeekDays[6]) ? daysOfWeekType.Sunday : 0;
            }
            return ret;
        }

        /// <summary>
        /// Takes the raw int, as stored in daysOfWeek, and appends the short localized name of each
        /// set weekday bit. For example, 0x11 gives the Monday and Friday short names separated by
        /// ", ". Bits above Sunday are ignored, and 0 gives an empty string.
        /// </summary>
        public static string DaysOfWeekNameFormat(Int32 parDaysOfWeek)
        {
            string ret = string.Empty;
            
            Dictionary<Int32, String> values = new Dictionary<int,string>();

            values.Add((Int32)daysOfWeekType.Monday,    "IDS_MondayShort");
            values.Add((Int32)daysOfWeekType.Tuesday,   "IDS_TuesdayShort");
            values.Add((Int32)daysOfWeekType.Wednesday, "IDS_WednesdayShort"); 
            values.Add((Int32)daysOfWeekType.Thursday,  "IDS_ThursdayShort");
            values.Add((Int32)daysOfWeekType.Friday,    "IDS_FridayShort");
            values.Add((Int32)daysOfWeekType.Saturday,  "IDS_SaturdayShort");
            values.Add((Int32)daysOfWeekType.Sunday,    "IDS_SundayShort");

            foreach (KeyValuePair<int, string> element in values)
            {
                if ((parDaysOfWeek & element.Key) != 0)
                {
                    if (ret.Length != 0)
                    {
                        ret += ", ";
                    }
                    ret += Resource.GetString(element.Value); 
                }
            }

            return ret;
        }

        /// <summary>
        /// Matches exact single values only, so a combined value such as Enabled|Failure falls
        /// through every case and stays gray. GetState's result is always a single value and so
        /// always reaches a case.
        /// </summary>
        public static Color StateColor(unitState parState)
        {
            Color ret = Color.Gray;                   // Default color

            switch (parState)
            {
                case unitState.None:
                case unitState.Disabled:
                case unitState.InvalidAddress:
                case unitState.NotAvailable:
                case unitState.Undefined:
                case unitState.TestNotAvailable:
                case unitState.TestNotStarted:
                case unitState.NotConnected:
                    {
                        ret = Color.Gray;
                        break;
                    }
                case unitState.Failure:
                case unitState.NoAnswer:
                case unitState.InvalidFirmwareVersion:                
                    {
                        ret = Color.Red;
                        break;
                    }
                case unitState.Enabled:
                    {
                        ret = Color.Green;
                        break;
                    }
            }
            return ret;
        }

        /// <summary>
        /// Builds a multi-line text with name, type, port and address. A channel line is added for
        /// channel units and a device type line for ballasts. Lines are separated by
        /// Environment.NewLine, with no trailing newline.
        /// </summary>
        public string Format()
        {
            string ret = string.Empty;
            ret =  Resource.GetString("IDS_Name") + ": " + Name;
            ret += Environment.NewLine;
            ret += Resource.GetString("IDS_Type") + ": " + UnitTypeName(type);
            ret += Environment.NewLine;
            ret += Resource.GetString("IDS_Port") + ": " + PortName();
            ret += Environment.NewLine;
            ret += Resource.GetString("IDS_Address") + ": " + AddressName();
            if (IsChannel)
            {
                ret += Environment.NewLine;
                ret += Resource.GetString("IDS_Channel") + ": " + channel.ToString();
            }
            if (IsBallast())
            {
                ret += Environment.NewLine;
                ret += Resource.GetString("IDS_DeviceType") + ": " + deviceType.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Only gateways are checked: the description's firmware check on GTIN and version gives
        /// InvalidFirmwareVersion on failure. Every other type returns None.
        /// </summary>
        public unitState CheckUnit()
        {
            unitState ret = unitState.None;

            if (type == DataType.EBusDaliGateway)
            {
                if(!description.hasValidFirmware(GTIN, versionMajor, versionMinor))
                {
                    ret = unitState.InvalidFirmwareVersion;
                }
            }
            
            return ret;
        }

        public string AddressName()
        {
            return AddressName(Address);
        }

        /// <summary>
        /// Shows the number for addresses from Const.Address_Min to Const.Address_Max and the
        /// localized "None" text otherwise, including Const.Address_Invalid.
        /// </summary>
        public static string AddressName(int parAddress)
        {
            string ret = string.Empty;
            if (parAddress < Const.Address_Min || parAddress > Const.Address_Max)
            {
                ret += Resource.GetString("IDS_None");
            }
            else
            {
                ret += parAddress.ToString();
            }

            return ret;
        }
        
        public static string UnitTypeName(DataType parType)
        {
            string ret = string.Empty;

            ret = Resource.GetString(GetTxtIdByType(parType));

            return ret;
        }

        /// <summary>
        /// Gives the resource id for a type; types without a case, such as None, fall back to
        /// "IDS_Unit". UnitTypeName resolves the id to text.
        /// </summary>
        public static string GetTxtIdByType(DataType parType)
        {
            string ret = string.Empty;

            switch (parType)
            {
                case (DataType.BrightnessSensor):
                    ret = "IDS_Lightsensor";
                    break;
                case (DataType.Buzzer):
                    ret = "IDS_Buzzer";
                    break;
                case (DataType.Encoder):
                    ret = "IDS_Encoder";
                    break;
                case (DataType.Ballast):
                    ret = "IDS_Ballast";
                    break;
                case (DataType.EBusDaliGateway):
                    ret = "IDS_EBusDaliGateway";
                    break;
                case (DataType.LanInputButton):
                    ret = "IDS_LanInput_Button";
                    break;
                case (DataType.KnxDevice):
                    ret = "IDS_KnxDevice";
                    break;
                case (DataType.LanOutputButton):
                    ret = "IDS_LanOutput_Button";
                    break;
                case (DataType.PirSensor):
                    ret = "IDS_Pirsensor";
                    break;
                case (DataType.PushButton):
                    ret = "IDS_Pushbutton";
                    break;
                case (DataType.Switch):
                    ret = "IDS_Switch";
                    break;
                case (DataType.Slider):
                    ret = "IDS_Slider";
                    break;
                case (DataType.Timer):
                    ret = "IDS_Timer";
                    break;
                default:
                    ret = "IDS_Unit";
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Reverse of GetTxtIdByType, but only for the eight sensor, button, slider, buzzer and
        /// ballast ids. Any other id, including "IDS_Timer" or "IDS_Unit", gives DataType.None.
        /// </summary>
        public static DataType GetTypeByTxtId(string parName)
        {
            DataType ret = DataType.None;

            switch (parName)
            {
                case ("IDS_Lightsensor"):
                    ret = DataType.BrightnessSensor;
                    break;
                
                case ("IDS_Pirsensor"):
                    ret = DataType.PirSensor;
                    break;

                case ("IDS_Pushbutton"):
                    ret = DataType.PushButton;
                    break;

                case ("IDS_Switch"):
                    ret = DataType.Switch;
                    break;

                case ("IDS_Slider"):
                    ret = DataType.Slider;
                    break;

                case ("IDS_Encoder"):
                    ret = DataType.Encoder;
                    break;

                case ("IDS_Buzzer"):
                    ret = DataType.Buzzer;
                    break;

                case ("IDS_Ballast"):
                    ret = DataType.Ballast;
                    break;
            }

            return ret;
        }

        public static bool IsSlider(DataType parType)
        {
            bool ret = false;
            if (parType == DataType.Slider)
            {
                ret = true;
            }
            return ret;
        }

        public bool IsGateway()
        {
            return IsGateway(type);
        }

        public bool IsCoupler()
        {
            return IsCoupler(type);
        }

        public bool IsDALI()
        {
            return IsDALI(type);
        }

        public bool IsBallast()
        {
            return IsBallast(type);
        }

        public bool IsTimer()
        {
            return IsTimer(type);
        }

        public bool IsLanInput()
        {
            return IsLanInput(type);
        }

        public bool IsKnxDevice()
        {
            return IsKnxDevice(type);
        }

        public bool IsLanOutput()
        {
            return IsLanOutput(type);
        }

        public bool IsOther()
        {
            return IsOther(type);
        }

        public bool IsButton()
        {
            return IsButton(type);
        }

        public bool IsPushButton()
        {
            return IsPushButton(type);
        }

        public bool IsSwitch()
        {
            return IsSwitch(type);
        }

        public bool IsLogicDevice()
        {
            return IsLogicDevice(type);
        }

        public bool IsPir()
        {
            return IsPir(type);
        }

        public bool IsEncoder()
        {
            return IsEncoder(type);
        }

        public bool IsBuzzer()
        {
            return IsBuzzer(type);
        }

        public bool IsLightSensor()
        {
            return IsLightSensor(type);
        }

        public bool IsSendingEvents()
        {
            return IsSendingEvents(type);
        }

        /// <summary>
        /// True when bit 7 (128) is set together with at least one other bit. For example, 129
        /// gives true, while 128 alone or 64 gives false.
        /// </summary>
        public bool CanBePushButtonOrSwitch()
        {
            bool ret = false; 
            if ((featureId & 128) == 128
                    &&
                featureId != 128)
            {
                ret = true;
            }
            return ret; 
        }

        /// <summary>
        /// Event sources are push buttons, encoders, switches, PIR sensors and sliders; light
        /// sensors and buzzers are couplers but not event sources.
        /// </summary>
        public static bool IsSendingEvents(DataType parType)
        {
            bool ret = false;
            if (IsButton(parType) || IsPir(parType) || IsSlider(parType))
            {
                ret = true;
            }
            return ret;
        }

        public static bool IsBallast(DataType parType)
        {
            bool ret = false;
            if (parType == DataType.Ballast)
            {
                ret = true;
            }
            return ret;
        }

        public static bool IsGateway(DataType parType)
        {
            bool ret = false;
            if (parType == DataType.EBusDaliGateway)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// A unit here is any coupler type, ballast, timer, KNX device, LAN input, LAN output or
        /// gateway.
        /// </summary>
        public static bool IsUnit(DataType parType)
        {
            bool ret = false;
            if (IsCoupler(parType) || IsBallast(parType) || IsTimer(parType) || IsKnxDevice(parType) || IsLanInput(parType) || IsLanOutput(parType) || IsGateway(parType))
            {
                ret = true;
            }
            return ret;
        }

        public bool IsUnit()
        {
            return IsUnit(type);
        }

        /// <summary>
        /// Coupler types are PIR, light sensor, buzzer, slider and the three button types from
        /// IsButton.
        /// </summary>
        public static bool IsCoupler(DataType parType)
        {
            bool ret = false;
            if (IsPir(parType) || IsLightSensor(parType) || IsButton(parType) || IsBuzzer(parType) || IsSlider(parType))
            {
                ret = true;
            }
            return ret;
        }

        public static bool IsPir(DataType parType)
        {
            bool ret = false;
            if (parType == DataType.PirSensor)
            {
                ret = true;
            }
            return ret;
        }

        public static bool IsLightSensor(DataType parType)
        {
            bool ret = false;
            if (parType == DataType.BrightnessSensor)
            {
                ret = true;
            }
            return ret;
        }

        public static bool IsPushButton(DataType parType)
        {
            bool ret = false;
            if (parType == DataType.PushButton)
            {
                ret = true;
            }
            return ret;
        }

        public static bool IsSwitch(DataType parType)
        {
            bool ret = false;
            if (parType == DataType.Switch)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Logic devices are exactly switches.
        /// </summary>
        public static bool IsLogicDevice(DataType parType)
        {
            return IsSwitch(parType);
        }

        public static bool IsButton(DataType parType)
        {
            bool ret = false;
            if (parType == DataType.PushButton || parType == DataType.Encoder || parType == DataType.Switch)
            {
                ret = true;
            }
            return ret;
        }

        public static bool IsEncoder(DataType parType)
        {
            bool ret = false;
            if (parType == DataType.Encoder)
            {
                ret = true;
            }
            return ret;
        }

        public static bool IsBuzzer(DataType parType)
        {
            bool ret = false;
            if (parType == DataType.Buzzer)
            {
                ret = true;
            }
            return ret;
        }

        public static bool IsTimer(DataType parType)
        {
            bool ret = false;
            if (parType == DataType.Timer)
            {
                ret = true;
            }
            return ret;
        }

        public static bool IsLanInput(DataType parType)
        {
            bool ret = false;
            if (parType == DataType.LanInputButton)
            {
                ret = true;
            }
            return ret;
        }

        public static bool IsLanOutput(DataType parType)
        {
            bool ret = false;
            if (parType == DataType.LanOutputButton)
            {
                ret = true;
            }
            return ret;
        }

        public static bool IsLanDevice(DataType parType)
        {
            bool ret = false;
            if (IsLanInput(parType) || IsLanOutput(parType))
            {
                ret = true;
            }
            return ret;    
        }

        public static bool IsKnxDevice(DataType parType)
        {
            bool ret = false;
            if (parType == DataType.KnxDevice)
            {
                ret = true;
            }
            return ret;    
        }

        /// <summary>
        /// True for every type outside coupler, ballast, KNX, LAN input, LAN output and timer.
        /// Gateways and DataType.None are not excluded, so both count as other.
        /// </summary>
        public static bool IsOther(DataType parType)
        {
            bool ret = false;
            if (!IsCoupler(parType) && !IsBallast(parType) && !IsKnxDevice(parType) && !IsLanInput(parType) && !IsLanOutput(parType) && !IsTimer(parType) )
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Covers couplers, ballasts, gateways and anything IsOther accepts, which means every type
        /// except timer, KNX and the two LAN types.
        /// </summary>
        public static bool IsDALI(DataType parType)
        {
            bool ret = false;
            if (IsCoupler(parType) || IsBallast(parType) || IsGateway(parType) || IsOther(parType))
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Returns the image file name of the status LED. Failure and invalid firmware give red
        /// first, whatever the arguments. Otherwise membership in the current room or group gives
        /// yellow, and use in another room gives light gray. Only then does the state choose green,
        /// black, red or purple.
        /// </summary>
        public string GetLed(Boolean parInRoomOrGroup, Boolean parUsedInOtherRoom)
        {
            string ret = string.Empty;

            Unit.unitState unitStatus = GetState();

            if (unitStatus == unitState.Failure || unitStatus == unitState.InvalidFirmwareVersion)
            {
                ret = "Ledred16.png";
            }
            else
            {
                if (parInRoomOrGroup)
                {
                    ret = "ledyellow16.png";
                }
                else
                {

                    if (parUsedInOtherRoom)
                    {
                        ret = "Ledlightgray16.png";
                    }
                    else
                    {
                        // GetState returns only the values listed in this switch, so the
                        // empty-string start value is never returned from this branch.
                        switch (GetState())
                        {
                            case unitState.Enabled:
                                ret = "ledgreen16.png";
                                break;
                            case unitState.Disabled:
                                ret = "LedBlack162.png";
                                break;
                            case unitState.Failure:
                            case unitState.InvalidFirmwareVersion:                            
                                ret = "Ledred16.png";
                                break;
                            case unitState.InvalidAddress:
                            case unitState.NotAvailable:
                                ret = "Ledpurple16.png";
                                break;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads the attributes shared by the Coupler and Ballast elements. Port is not read here,
        /// so it keeps its earlier value. The address goes through the Address setter, so its range
        /// check and mask update apply.
        /// </summary>
        public void ReadXmlBase_Flexcon(XmlTextReaderEx reader, Configuration.ConfigType parConfigType)
        {
            Boolean val = false;
            ReadXmlUnitBase(reader);
            reader.ReadAttrInt("VersionMajor", ref versionMajor, versionMajor);
            reader.ReadAttrInt("VersionMinor", ref versionMinor, versionMinor);
            Address = reader.ReadAttrInt("Address", Address);
            reader.ReadAttrString("RandomAddress", ref randomAddress, randomAddress);
            reader.ReadAttrDouble("Current", ref current, current);

            // Read status dependend on flag Enabled, default is enabled
            val = reader.ReadAttrBool("Enabled", true);
            // Only the Enabled and Disabled bits are swapped; Failure, NotAvailable and other bits
            // set earlier are kept.
            if (val)
            {
                state &= ~unitState.Disabled;
                state |= unitState.Enabled;
            }
            else
            {
                state &= ~unitState.Enabled;
                state |= unitState.Disabled;
            }
        }

        /// <summary>
        /// Reads a Ballast element: the base attributes, the level attributes, the "Found" flag and
        /// the device type. It then walks the child elements up to the matching end element and
        /// finally keeps the levels consistent. The type is set to Ballast before anything else.
        /// </summary>
        public void ReadXmlBallast_Flexcon(XmlTextReaderEx reader, Configuration.ConfigType parConfigType)
        {            
            Boolean ended = false, def = false, val = false;
            Int32 num = 0;

            type = DataType.Ballast;
            ReadXmlBase_Flexcon(reader, parConfigType);
            reader.ReadAttrString("SerialNumber", ref serial, serial);
            reader.ReadAttrString("GTIN", ref GTIN, GTIN);
            reader.ReadAttrInt("LevelMax", ref maxLevel, maxLevel);
            reader.ReadAttrInt("LevelMin", ref minLevel, minLevel);
            reader.ReadAttrInt("SystemFailureLevel", ref systemFailureLevel, systemFailureLevel);
            reader.ReadAttrInt("LevelPowerOn", ref powerOnLevel, powerOnLevel);
            reader.ReadAttrInt("LevelPhysMin", ref physMinlevel, physMinlevel);

            def = true;
            val = reader.ReadAttrBool("Found", def);
            reader.ReadAttrInt("DaliVersion", ref daliVersion, 0);

            {
                // This layout stores no Global attributes, so both flags are derived from the
                // levels: 0xFE (254) sets the flag, any other level clears it.
                systemFailureLevelGlobal = (systemFailureLevel == 0xFE);
                powerOnLevelGlobal = (powerOnLevel == 0xFE);
            }

            // "Found" is true by default. A stored false marks the ballast NotAvailable, which
            // GetState reports when nothing of higher precedence is set.
            if (!val)
            {
                state |= unitState.NotAvailable;
            }
            else
            {
                state &= ~unitState.NotAvailable;
            }

            reader.ReadAttrInt("RelaisNumber", ref relay, relay);

            string tmp = string.Empty;

            // Format: <deviceType>#, where <deviceType> is a number from 0 - 255
            reader.ReadAttrString("DeviceTypeInfo", ref tmp, tmp);
            // Takes the digits before '#'. For example, "6#" gives 6. A string with no '#', or one
            // starting with '#', leaves deviceType unchanged, and a non-numeric prefix is ignored
            // by the empty catch.
            if (tmp.Length > 0)
            {
                Int32 pos = 0;
                pos = tmp.IndexOf('#');
                if (pos > 0)
                {
                    try { deviceType = int.Parse(tmp.Substring(0, pos)); }
                    catch { }
                }
            }

            // An empty element has no children and no end tag, so the loop is skipped; otherwise
            // it reads until the "Ballast" end tag or the end of input.
            ended = reader.IsEmptyElement;
            while (!ended)
            {
                ended = !reader.Read();
                if (!ended)
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // DeviceTypeGeneric is matched without regard to case and gives 65535.
                            // Other names containing "DeviceType" are parsed by their suffix, so
                            // "DeviceType7" gives 7 and an unparsable suffix gives 0.
                            if (0 != String.Compare(reader.Name, "DeviceTypeGeneric", true))
                            {
                                if (reader.Name.Contains("DeviceType"))
                                {                                
                                    tmp = reader.Name.Replace("DeviceType", "");
                                    try { num = int.Parse(tmp); }
                                    catch { num = 0; }
                                }
                            }
                            else
                            {
                                num = 65535;
                            }
                            #region Add devicetype to device xml
                            // Every child element assigns num here, and a name without
                            // "DeviceType" reuses the last num, which is 0 at first. So the last
                            // child element decides deviceType. For example, a "6#" DeviceTypeInfo
                            // followed by a DeviceTypeGeneric child ends as 65535.
                            deviceType = num;
                            switch (deviceType)
                            {
                                case 7:
                                    // Read the type specific data
                                    reader.ReadAttrInt("UpSwitchOnThreshold", ref upSwitchOnThreshold, upSwitchOnThreshold);
                                    // The threshold and switch attributes are read only from a
                                    // type 7 child element and otherwise keep their current
                                    // values.
                                    reader.ReadAttrInt("UpSwitchOffThreshold", ref upSwitchOffThreshold, upSwitchOffThreshold);
                                    reader.ReadAttrInt("DownSwitchOnThreshold", ref downSwitchOnThreshold, downSwitchOnThreshold);
                                    reader.ReadAttrInt("DownSwitchOffThreshold", ref downSwitchOffThreshold, downSwitchOffThreshold);
                                    reader.ReadAttrInt("ErrorHoldOffTime", ref errorHoldOffTime, errorHoldOffTime);
                                    reader.ReadAttrInt("Features", ref features, features);
                                    reader.ReadAttrInt("GearType", ref gearType, gearType);
                                    reader.ReadAttrInt("SwitchStatus", ref switchStatus, switchStatus);
                                    break;
                            }
                            #endregion 
                            break;
                        case XmlNodeType.EndElement:
                            if (reader.Name == "Ballast")
                            {
                                ended = true;
                            }
                            break;
                    }
                }
            }

            // Except for device type 7, the minimum level is raised to the physical minimum. For
            // example, minLevel 1 with physMinlevel 85 becomes 85.
            if (deviceType != 7)
            {
                if (minLevel < physMinlevel)
                {
                    minLevel = physMinlevel;
                }
            }

            // Check level of error Datafile.  Error in Datafile
            if (minLevel > maxLevel)
            {
                // Runs after the physical-minimum adjustment. For example, minLevel 170 with
                // maxLevel 100 sets maxLevel to 170.
                maxLevel = minLevel;
            }
        }

        /// <summary>
        /// Reads a Coupler element on top of the base attributes. The unit's type is not changed
        /// here, so it must be set before the push-button check below can match.
        /// </summary>
        public void ReadXmlCoupler_Flexcon(XmlTextReaderEx reader, Configuration.ConfigType parConfigType)
        {
            Boolean def = false, val = false;
            ReadXmlBase_Flexcon(reader, parConfigType);
            reader.ReadAttrInt("LockTime", ref lockTime, lockTime);
            reader.ReadAttrInt("DeviceIndex", ref deviceIndex, deviceIndex);
            reader.ReadAttrInt("Resolution", ref resolution, resolution);        
            reader.ReadAttrInt("ConfigurationId", ref configurationId, configurationId); // Log parameter
            reader.ReadAttrInt("ChannelIndex", ref channel, channel); // Used in GatewayViewCoupler

            def = true;
            val = reader.ReadAttrBool("Found", def); // This is used for automatic identify at startup and in the internal configtool in TestMenu to do scan of lines (Stopping auto dali line test)
            // DaliVersion defaults to 1 here, unlike the ballast reader's 0.
            reader.ReadAttrInt("DaliVersion", ref daliVersion, 1);
            if (!val)
            {
                state |= unitState.NotAvailable;
            }
            else
            {
                state &= ~unitState.NotAvailable;
            }
          
            reader.ReadAttrInt("FeatureId", ref featureId, featureId); // Control features
            if (type == DataType.PushButton && featureId == 0)  // Coupler does not report the plus/minus feature, but it is needed to be able to increment scene.
            {
                featureId = 201; 
            }
        }

        /// <summary>
        /// Reads only the four header attributes; SetXmlCouplerHeader_Flexcon copies the same four
        /// fields from another unit.
        /// </summary>
        public void ReadXmlCouplerHeader_Flexcon(XmlTextReaderEx reader, Configuration.ConfigType parConfigType)
        {
            reader.ReadAttrString("SerialNumber", ref serial, serial);
            reader.ReadAttrString("GTIN", ref GTIN, GTIN);
           
            reader.ReadAttrString("Id", ref idHW, idHW);
            reader.ReadAttrString("Name", ref nameHW, nameHW);
        }

        /// <summary>
        /// Writes a complete Coupler element with the base attributes and the coupler attributes
        /// that ReadXmlCoupler_Flexcon reads back.
        /// </summary>
        public void WriteXmlCoupler_Flexcon(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, DaliCommunication.DaliUnit_Base unit)
        {// Only Log
            bool val = false;
            unitState tmpState = state;

            writer.WriteStartElement("Coupler");

            WriteXmlBase_Flexcon(writer, parConfigType);
                writer.WriteAttributeString("LockTime", lockTime.ToString());
                writer.WriteAttributeString("DeviceIndex", deviceIndex.ToString()); //Not currently used in Pro, but included in file schema
                writer.WriteAttributeString("Resolution", resolution.ToString()); //Not currently used in Pro, but included in file schema 
                writer.WriteAttributeString("ConfigurationId", configurationId.ToString());
                writer.WriteAttributeString("ChannelIndex", channel.ToString());
                // "Found" is true exactly when hasValidAddress is true, so a coupler with an
                // invalid port or address is read back as NotAvailable.
                val = !hasValidAddress();
                writer.WriteAttrBool("Found", !val);
            writer.WriteAttributeString("DaliVersion", daliVersion.ToString());
            writer.WriteAttributeString("FeatureId", featureId.ToString());

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes attributes onto the element the caller has already opened. The id is passed
        /// through CreateUniqueId as a local copy, so any change made there is written but idHW
        /// keeps its value. "Enabled" is always written as true.
        /// </summary>
        public void WriteXmlCouplerHeader_Flexcon(XmlTextWriterEx writer, Configuration.ConfigType parConfigType)
        {// Only Log

            string lId = idHW;

            Common.Global.data.CreateUniqueId(ref lId, Const.CLASS_ID_coupler);
            writer.WriteAttributeString("Id", lId);
            writer.WriteAttributeString("SerialNumber", serial != null ? serial.ToString() : ""); 
            writer.WriteAttributeString("GTIN", GTIN != null ? GTIN : ""); 
            writer.WriteAttrBool("Enabled", true); // Schema uses Enabled 
            writer.WriteAttributeString("Name", nameHW); // Name of Type of device as received from DALI HW "ID name from file Id.txt"
        }

        /// <summary>
        /// Writes a complete Ballast element whose attributes and child element match what
        /// ReadXmlBallast_Flexcon reads. Unlike the Professional_v1 writer, serial and GTIN are
        /// written without a null check.
        /// </summary>
        public void WriteXmlBallast_Flexcon(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, DaliCommunication.DaliUnit_Base unit)
        {// Only Log
            String tmp = String.Empty;
            bool val = false;
            writer.WriteStartElement("Ballast");

            WriteXmlBase_Flexcon(writer, parConfigType);
                        
            writer.WriteAttributeString("SerialNumber", serial.ToString()); // LogOnly
            writer.WriteAttributeString("GTIN", GTIN); // LogOnly
            writer.WriteAttributeString("LevelMax", maxLevel.ToString()); // Log only
            writer.WriteAttributeString("LevelMin", minLevel.ToString()); // Log only
            writer.WriteAttributeString("SystemFailureLevel", systemFailureLevel.ToString()); // Log Only
            writer.WriteAttributeString("LevelPowerOn", powerOnLevel.ToString()); // Log Only
            writer.WriteAttributeString("LevelPhysMin", physMinlevel.ToString()); // Log Only
            
                // As in the coupler writer, "Found" mirrors hasValidAddress.
                val = !hasValidAddress();
                writer.WriteAttrBool("Found", !val);            
            writer.WriteAttributeString("DaliVersion", daliVersion.ToString());

            writer.WriteAttributeString("RelaisNumber", relay.ToString());
            {
                // Form device type info.
                // Format: <deviceType>#
                // ...where deviceType is a numeric value from 0-255
                tmp = deviceType.ToString();
                // Produces "N#", for example "7#", which is the form the ballast reader splits at
                // '#'.
                tmp += "#";
                writer.WriteAttributeString("DeviceTypeInfo", tmp);

                // Now write the device type specific data
                switch (deviceType)
                {
                    // Types 0 and 7 get a named child element, and only type 7 carries attributes;
                    // every other type gets DeviceTypeGeneric, which the reader turns into 65535.
                    case 0:
                    case 7:
                        tmp = "DeviceType" + deviceType.ToString();
                        writer.WriteStartElement(tmp);
                        if (deviceType == 7)
                        {
                            writer.WriteAttributeString("UpSwitchOnThreshold", upSwitchOnThreshold.ToString());
                            writer.WriteAttributeString("UpSwitchOffThreshold", upSwitchOffThreshold.ToString()); 
                            writer.WriteAttributeString("DownSwitchOnThreshold", downSwitchOnThreshold.ToString()); 
                            writer.WriteAttributeString("DownSwitchOffThreshold", downSwitchOffThreshold.ToString()); 
                            writer.WriteAttributeString("ErrorHoldOffTime", errorHoldOffTime.ToString()); 
                            writer.WriteAttributeString("Features", features.ToString());
                            writer.WriteAttributeString("GearType", gearType.ToString());
                            writer.WriteAttributeString("SwitchStatus", switchStatus.ToString()); 
                        }
                        writer.WriteEndElement(); 
                        break;
                    default:
                        writer.WriteStartElement("DeviceTypeGeneric");
                        writer.WriteEndElement(); 
                        break;
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the attributes that ReadXmlBase_Flexcon reads, after the base attributes.
        /// "Current" uses the en-us culture so its decimal separator is '.'.
        /// </summary>
        public void WriteXmlBase_Flexcon(XmlTextWriterEx writer, Configuration.ConfigType parConfigType)
        {
                System.Globalization.CultureInfo cCI = new System.Globalization.CultureInfo("en-us");
                WriteXmlUnitBase(writer, parConfigType);
                writer.WriteAttributeString("VersionMajor", versionMajor.ToString()); // Log only
                writer.WriteAttributeString("VersionMinor", versionMinor.ToString()); // Log only
                writer.WriteAttributeString("Address", Address.ToString()); // Log & Sende
                writer.WriteAttributeString("RandomAddress", randomAddress.ToString()); // Log SD-Priority check at sende Extended configuration
                writer.WriteAttributeString("Current", current.ToString("G", cCI)); // Log only      
                // "Enabled" is false only when the Disabled bit is set, whatever the other bits.
                writer.WriteAttrBool("Enabled", ((state & unitState.Disabled) == unitState.Disabled) ? false : true); // Schema uses Enabled // Log only             
        }

        /// <summary>
        /// Copies serial, GTIN, idHW and nameHW from u and nothing else.
        /// </summary>
        public void SetXmlCouplerHeader_Flexcon(Unit u)
        {
            serial = u.serial;
            GTIN = u.GTIN;
            idHW = u.idHW;
            nameHW = u.nameHW;
        }
        #endregion
    }
}
