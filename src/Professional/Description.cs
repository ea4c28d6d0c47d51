/*
 * Holds the descriptions of the events each input unit type can send and of the devices that "add
 * units" offers. The constructor fills three lists with built-in defaults. Entries in each unit's
 * event list are indexes into Events, so the order of Events is part of the data. ReadXml clears
 * the lists and rebuilds them from Event, Unit, Device and DeviceUnit elements, attaching each
 * DeviceUnit to the last Device read; WriteXml writes the same element and attribute names in the
 * order Events, Units, Devices. The static helpers look up devices by GTIN, ignoring case, in the
 * shared instance Common.Global.data.Descr. Lookups that find nothing return null, an empty list,
 * DataType.Unknown or, for firmware, true.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Common;

namespace Professional
{
    /// <summary>
    /// One coupler event. featureMask is the event-filter bit the coupler is set to (128 marks the
    /// events of a push button used as switch); eventCode is the event number the coupler sends.
    /// </summary>
    public class descriptionEvent
    {
        /// <summary>
        /// These defaults stay in place when ReadXml finds no matching attribute for FeatureMask or
        /// Code.
        /// </summary>
        public CouplerEvent coupEvent = CouplerEvent.None;
        public int featureMask = 0;
        public int eventCode = 0;

        public descriptionEvent()
        {
        }

        public descriptionEvent(CouplerEvent parEvent, int parFeatureMask, int parEventCode)
        {
            coupEvent = parEvent;
            featureMask = parFeatureMask;
            eventCode = parEventCode;
        }
    }

    /// <summary>
    /// A unit type with the indexes (into description.Events) of the events it sends.
    /// </summary>
    public class descriptionUnit
    {
        public DataType unitType = DataType.Unknown;
        /// <summary>
        /// Holds positions in description.Events, not event codes. GetPossibleEvents drops entries
        /// that fall outside that list.
        /// </summary>
        public List<int> events = new List<int>();
    }

    /// <summary>
    /// One unit (channel) of a device.
    /// </summary>
    public class descriptionDeviceUnit
    {
        public DataType unitType = DataType.Unknown;
        /// <summary>
        /// Channels count from 1: AddDevice numbers them from 1, and ReadXml uses 1 when the
        /// attribute is absent.
        /// </summary>
        public int channel = 1;
        public int deviceIndex = 0;
        public int featureId = 0;

        /// <summary>
        /// The name template of a new unit of this kind: "{0}" is replaced by its number.
        /// </summary>
        public string GetFormatDescription(string parPrefix, string parPostfix, DataType parType)
        {
            // With prefix "Hall " and an empty postfix, a PushButton gives "Hall " + the type name
            // + " {0}". Formatting that with 3 puts 3 in place of the placeholder.
            return parPrefix + Unit.UnitTypeName(parType) + parPostfix + " {0}";
        }
    }

    /// <summary>
    /// A device offered by "add units": its GTIN, the text id of its name and its units.
    /// versionMajorMin/versionMinorMin is the lowest firmware the program works with.
    /// </summary>
    public class descriptionDevice
    {
        /// <summary>
        /// The static helpers match this value without regard to case.
        /// </summary>
        public string GTIN = string.Empty;
        public bool display = true;
        public string txtId = string.Empty;
        /// <summary>
        /// With both minimums at 0, every non-negative firmware version passes hasValidFirmware.
        /// </summary>
        public int versionMajorMin = 0;
        public int versionMinorMin = 0;
        public List<descriptionDeviceUnit> Units = new List<descriptionDeviceUnit>();
    }

    /// <summary>
    /// The device, unit and event descriptions. A new instance holds the built-in descriptions;
    /// description.xml is written from them at the first start and may replace them when read.
    /// </summary>
    public class description
    {
        public List<descriptionDevice> Devices = new List<descriptionDevice>();
        public List<descriptionUnit> Units = new List<descriptionUnit>();
        public List<descriptionEvent> Events = new List<descriptionEvent>();

        public description()
        {
            // Filling the lists in the constructor makes a new instance usable even without
            // reading a file.
            SetDefault();
        }

        private void SetDefault()
        {
            // The lists are cleared first, so the defaults replace any entries already present
            // instead of adding to them.
            Devices.Clear();
            Units.Clear();
            Events.Clear();

            // events (the index is the number units refer to)
            Events.Add(new descriptionEvent(CouplerEvent.ShortPress, 0x04, 0x01));      // 0
            Events.Add(new descriptionEvent(CouplerEvent.DoublePress, 0x08, 0x08));     // 1
            Events.Add(new descriptionEvent(CouplerEvent.LongPress, 0x30, 0x04));       // 2
            Events.Add(new descriptionEvent(CouplerEvent.LongPressEnd, 0x40, 0x07));   // 3
            Events.Add(new descriptionEvent(CouplerEvent.On, 128, 0x02));               // 4
            Events.Add(new descriptionEvent(CouplerEvent.Off, 128, 0x03));              // 5
            Events.Add(new descriptionEvent(CouplerEvent.Movement, 0, 0));           // 6
            Events.Add(new descriptionEvent(CouplerEvent.LightLevel, 0, 0));         // 7
            Events.Add(new descriptionEvent(CouplerEvent.Value, 0, 0));              // 8
            Events.Add(new descriptionEvent(CouplerEvent.Timer, 0, 0));              // 9

            // The numbers are positions in the Events list above. PushButton gets ShortPress,
            // DoublePress, LongPress and LongPressEnd, and Encoder gets ShortPress, LongPress,
            // LongPressEnd and Value. Inserting or reordering events shifts what these numbers
            // mean.
            AddUnit(DataType.PushButton, 0, 1, 2, 3);
            AddUnit(DataType.Switch, 4, 5);
            AddUnit(DataType.PirSensor, 6);
            AddUnit(DataType.BrightnessSensor, 7);
            AddUnit(DataType.Slider, 8);
            AddUnit(DataType.Encoder, 0, 2, 3, 8);
            AddUnit(DataType.Timer, 9);
            AddUnit(DataType.LanInputButton, 0, 2, 3);

            // Each type after the text id becomes one unit, with channels numbered in argument
            // order. The push-button coupler therefore gets four PushButton units on channels 1 to
            // 4.
            AddDevice("0000000000017", "IDS_PushbuttonCoupler", DataType.PushButton, DataType.PushButton, DataType.PushButton, DataType.PushButton);
            AddDevice("0000000000024", "IDS_SensorCoupler", DataType.PirSensor, DataType.BrightnessSensor);
            AddDevice("0000000000031", "IDS_Pirsensor", DataType.PirSensor);
            AddDevice("0000000000048", "IDS_Lightsensor", DataType.BrightnessSensor);
            AddDevice("0000000000055", "IDS_Switch", DataType.Switch);
            AddDevice("0000000000062", "IDS_Slider", DataType.Slider);
            AddDevice("0000000000079", "IDS_Encoder", DataType.Encoder);
        }

        /// <summary>
        /// Indexes are stored as given, duplicates included. GetPossibleEvents removes the
        /// duplicates when reading them.
        /// </summary>
        private void AddUnit(DataType parType, params int[] parEvents)
        {
            descriptionUnit u = new descriptionUnit();
            u.unitType = parType;
            u.events.AddRange(parEvents);
            Units.Add(u);
        }

        private void AddDevice(string parGtin, string parTxtId, params DataType[] parUnits)
        {
            descriptionDevice d = new descriptionDevice();
            d.GTIN = parGtin;
            d.txtId = parTxtId;
            for (int i = 0; i < parUnits.Length; i++)
            {
                descriptionDeviceUnit du = new descriptionDeviceUnit();
                du.unitType = parUnits[i];
                du.channel = i + 1;
                d.Units.Add(du);
            }
            Devices.Add(d);
        }

        #region queries
        /// <summary>
        /// Returns the first unit entry of that type, or null when there is none.
        /// </summary>
        public descriptionUnit GetUnitDesc(DataType parType)
        {
            foreach (descriptionUnit u in Units)
            {
                if (u.unitType == parType)
                {
                    return u;
                }
            }
            return null;
        }

        /// <summary>
        /// Indexes into Events of the events a unit of this type sends. The callers filter them by
        /// the unit's featureId.
        /// </summary>
        public List<int> GetPossibleEvents(DataType parType, int parFeatureId, string parGtin, bool parAll)
        {
            // Results keep the unit's own order. Duplicate indexes, indexes outside Events, and an
            // undescribed type all give nothing, so the result may be empty but never null.
            List<int> ret = new List<int>();
            descriptionUnit u = GetUnitDesc(parType);

            if (u != null)
            {
                foreach (int i in u.events)
                {
                    // With 10 events and the unit list {0, 2, 2, 42}, the result is {0, 2}.
                    if (i >= 0 && i < Events.Count && !ret.Contains(i))
                    {
                        ret.Add(i);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the first entry with that event, or null when none has it. With the built-in
        /// list, ShortPressUp, for example, returns null.
        /// </summary>
        public descriptionEvent GetEvent(CouplerEvent parEvent)
        {
            foreach (descriptionEvent e in Events)
            {
                if (e.coupEvent == parEvent)
                {
                    return e;
                }
            }
            return null;
        }

        public string GetTxtIdFromCouplerEvent(CouplerEvent parEvent)
        {
            // Events without their own case here, LongPressEnd among them, take their text id from
            // action.getTxtIdFromCouplerEvent.
            switch (parEvent)
            {
                case CouplerEvent.ShortPress: return "IDS_EventShortPress";
                case CouplerEvent.ShortPressUp: return "IDS_EventShortPressUp";
                case CouplerEvent.ShortPressDown: return "IDS_EventShortPressDown";
                case CouplerEvent.LongPress: return "IDS_EventLongPress";
                case CouplerEvent.LeftLongPress: return "IDS_EventLeftLongPress";
                case CouplerEvent.RightLongPress: return "IDS_EventRightLongPress";
                case CouplerEvent.DoublePress: return "IDS_EventDoublePress";
                case CouplerEvent.On: return "IDS_EventClose";
                case CouplerEvent.Off: return "IDS_EventOpen";
                case CouplerEvent.LightLevel: return "IDS_EventLightLevel";
                case CouplerEvent.Movement: return "IDS_EventMovement";
                case CouplerEvent.Value: return "IDS_EventValue";
                case CouplerEvent.Timer: return "IDS_EventTimer";
                case CouplerEvent.LampFailureAnyDetected: return "IDS_EventLampFailureAnyDetected";
                case CouplerEvent.LampFailurePortA_Detected: return "IDS_EventLampFailurePortA_Detected";
                case CouplerEvent.LampFailurePortB_Detected: return "IDS_EventLampFailurePortB_Detected";
                case CouplerEvent.LampFailurePortC_Detected: return "IDS_EventLampFailurePortC_Detected";
                case CouplerEvent.LampFailurePortD_Detected: return "IDS_EventLampFailurePortD_Detected";
                case CouplerEvent.LampFailureLast_Disappeared: return "IDS_EventLampFailureLast_Disappeared";
                case CouplerEvent.LampFailurePortA_Disappeared: return "IDS_EventLampFailurePortA_Disappeared";
                case CouplerEvent.LampFailurePortB_Disappeared: return "IDS_EventLampFailurePortB_Disappeared";
                case CouplerEvent.LampFailurePortC_Disappeared: return "IDS_EventLampFailurePortC_Disappeared";
                case CouplerEvent.LampFailurePortD_Disappeared: return "IDS_EventLampFailurePortD_Disappeared";
            }
            return action.getTxtIdFromCouplerEvent(parEvent);
        }

        /// <summary>
        /// Inserts the event in enum order; an event already in the list is not added again.
        /// </summary>
        public void AddSorted(List<CouplerEvent> parList, CouplerEvent parEvent)
        {
            // A duplicate is rejected before the scan, so the list never holds an event twice.
            if (parList.Contains(parEvent))
            {
                return;
            }
            int i = 0;
            // Compares the underlying enum values, which keeps an already sorted list in order. If
            // a < b < c, inserting b into [a, c] places it at index 1.
            while (i < parList.Count && parList[i] < parEvent)
            {
                i++;
            }
            parList.Insert(i, parEvent);
        }

        /// <summary>
        /// A gateway whose device carries a lowest firmware version must have at least that one;
        /// an unknown GTIN is accepted.
        /// </summary>
        public static bool hasValidFirmware(string parGtin, int parMajor, int parMinor)
        {
            foreach (descriptionDevice d in Common.Global.data.Descr.Devices)
            {
                if (string.Compare(d.GTIN, parGtin, true) == 0)
                {
                    // The first device with a matching GTIN decides. With a minimum of 2.5,
                    // firmware 3.0 and 2.5 pass, and 2.4 fails.
                    return (parMajor > d.versionMajorMin) || ((parMajor == d.versionMajorMin) && (parMinor >= d.versionMinorMin));
                }
            }
            // A GTIN that is not described sets no limit.
            return true;
        }

        /// <summary>
        /// The unit type of a found input device from its plug-and-play type; failing that, from
        /// the first unit of the described device with that GTIN.
        /// </summary>
        public static DataType getUnitType(byte parPlugAndPlayType, string parGtin, ushort parConfigurationId)
        {
            // A plug-and-play value with no case here falls through to the lookup by GTIN.
            switch ((DaliInputDevice.InputPlugPlayType)parPlugAndPlayType)
            {
                case DaliInputDevice.InputPlugPlayType.Button: return DataType.PushButton;
                case DaliInputDevice.InputPlugPlayType.PIR: return DataType.PirSensor;
                case DaliInputDevice.InputPlugPlayType.LightLevel: return DataType.BrightnessSensor;
                case DaliInputDevice.InputPlugPlayType.Slider: return DataType.Slider;
                case DaliInputDevice.InputPlugPlayType.Encoder: return DataType.Encoder;
                case DaliInputDevice.InputPlugPlayType.Buzzer: return DataType.Buzzer;
            }
            foreach (descriptionDevice d in Common.Global.data.Descr.Devices)
            {
                // A matching device with no units is skipped, and the search goes on to later
                // devices with the same GTIN.
                if (string.Compare(d.GTIN, parGtin, true) == 0 && d.Units.Count > 0)
                {
                    return d.Units[0].unitType;
                }
            }
            return DataType.Unknown;
        }

        /// <summary>
        /// The actions a step of an event's action may use. The first step (index 0) cannot jump
        /// to another step.
        /// </summary>
        public static List<action.ActionId> GetPossibleActions(CouplerEvent parEvent, int parItemIndex, ActionMapping parActionMapping)
        {
            List<action.ActionId> ret = new List<action.ActionId>();

            // The default branch covers every event without its own case, such as ShortPress, On,
            // Off and Timer.
            switch (parEvent)
            {
                case CouplerEvent.LongPress:
                case CouplerEvent.LeftLongPress:
                case CouplerEvent.RightLongPress:
                    ret.AddRange(new action.ActionId[] { action.ActionId.DimmUpDown, action.ActionId.DimmUp, action.ActionId.DimmDown, action.ActionId.StoreScene, action.ActionId.StoreLightLevel });
                    break;
                case CouplerEvent.LongPressEnd:
                    ret.AddRange(new action.ActionId[] { action.ActionId.StoreLightLevel });
                    break;
                case CouplerEvent.LightLevel:
                case CouplerEvent.Value:
                    ret.AddRange(new action.ActionId[] { action.ActionId.On, action.ActionId.GotoLightLevelByCoupler });
                    break;
                case CouplerEvent.Movement:
                    ret.AddRange(new action.ActionId[] { action.ActionId.On, action.ActionId.Off, action.ActionId.GotoScene, action.ActionId.Relay, action.ActionId.ReductionTo });
                    break;
                default:
                    ret.AddRange(new action.ActionId[] { action.ActionId.On, action.ActionId.Off, action.ActionId.Toggle, action.ActionId.GotoScene, action.ActionId.SceneStepping,
                        action.ActionId.Relay, action.ActionId.PirEnable, action.ActionId.PirDisable, action.ActionId.StepUp, action.ActionId.StepDown,
                        action.ActionId.DimmUpStepSingle, action.ActionId.DimmDownStepSingle, action.ActionId.GotoLightLevel, action.ActionId.GotoStoredLightLevel,
                        action.ActionId.StoreScene, action.ActionId.StoreLightLevel });
                    break;
            }
            // GotoAction is appended last, and only for steps after the first. LongPressEnd gives
            // [StoreLightLevel] at step 0 and [StoreLightLevel, GotoAction] at step 1.
            if (parItemIndex > 0)
            {
                ret.Add(action.ActionId.GotoAction);
            }
            return ret;
        }
        #endregion

        #region xml
        public void WriteXml(Common.XmlWriter writer, XmlFileItemWrite parInfo)
        {
            // The element and attribute names written here must match the ones ReadXml looks for.
            writer.Xml.WriteStartElement("Events");
            foreach (descriptionEvent e in Events)
            {
                writer.Xml.WriteStartElement("Event");
                // Enum names are written as text and read back with Enum.Parse, so renaming a
                // CouplerEvent or DataType member makes older files fail on that entry.
                writer.Xml.WriteAttributeString("Type", e.coupEvent.ToString());
                writer.Xml.WriteAttributeString("FeatureMask", e.featureMask.ToString());
                writer.Xml.WriteAttributeString("Code", e.eventCode.ToString());
                writer.Xml.WriteEndElement();
            }
            writer.Xml.WriteEndElement();

            writer.Xml.WriteStartElement("Units");
            foreach (descriptionUnit u in Units)
            {
                writer.Xml.WriteStartElement("Unit");
                writer.Xml.WriteAttributeString("Type", u.unitType.ToString());
                // Event indexes are written comma-separated with no spaces, for example "0,1,2,3"
                // for the built-in PushButton.
                writer.Xml.WriteAttributeString("Events", string.Join(",", u.events.ConvertAll<string>(delegate (int i) { return i.ToString(); }).ToArray()));
                writer.Xml.WriteEndElement();
            }
            writer.Xml.WriteEndElement();

            writer.Xml.WriteStartElement("Devices");
            foreach (descriptionDevice d in Devices)
            {
                writer.Xml.WriteStartElement("Device");
                writer.Xml.WriteAttributeString("GTIN", d.GTIN);
                writer.Xml.WriteAttributeString("Display", d.display.ToString());
                writer.Xml.WriteAttributeString("TxtId", d.txtId);
                writer.Xml.WriteAttributeString("VersionMajorMin", d.versionMajorMin.ToString());
                writer.Xml.WriteAttributeString("VersionMinorMin", d.versionMinorMin.ToString());
                foreach (descriptionDeviceUnit du in d.Units)
                {
                    writer.Xml.WriteStartElement("DeviceUnit");
                    writer.Xml.WriteAttributeString("Type", du.unitType.ToString());
                    writer.Xml.WriteAttributeString("Channel", du.channel.ToString());
                    writer.Xml.WriteAttributeString("DeviceIndex", du.deviceIndex.ToString());
                    writer.Xml.WriteAttributeString("FeatureId", du.featureId.ToString());
                    writer.Xml.WriteEndElement();
                }
                writer.Xml.WriteEndElement();
            }
            writer.Xml.WriteEndElement();
        }

        /// <summary>
        /// Replaces the descriptions with the ones of the file; an entry of an unknown type is
        /// skipped.
        /// </summary>
        public void ReadXml(Common.XmlReader reader, XmlFileItemRead parInfo)
        {
            bool ready = false;
            descriptionDevice device = null;
            string txt;

            // The built-in defaults are cleared and not restored. A file without Event elements
            // leaves Events empty, and every unit index then falls outside the list.
            Devices.Clear();
            Units.Clear();
            Events.Clear();

            while (!ready)
            {
                // The loop ends when the reader has no more nodes.
                ready = !reader.Xml.Read();
                if (ready)
                {
                    break;
                }
                // Each node is parsed in its own try block. A bad node, such as an unknown type
                // name or a non-numeric index, is logged and skipped, and reading continues with
                // the next node.
                try
                {
                    if (reader.Xml.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Xml.Name)
                        {
                            case "Event":
                                {
                                    // An Event without a Type attribute leaves txt empty;
                                    // Enum.Parse then throws and the event is skipped.
                                    descriptionEvent e = new descriptionEvent();
                                    txt = string.Empty;
                                    reader.Xml.ReadAttrString("Type", ref txt, txt);
                                    e.coupEvent = (CouplerEvent)Enum.Parse(typeof(CouplerEvent), txt);
                                    e.featureMask = reader.Xml.ReadAttrInt("FeatureMask", 0);
                                    e.eventCode = reader.Xml.ReadAttrInt("Code", 0);
                                    Events.Add(e);
                                }
                                break;
                            case "Unit":
                                {
                                    descriptionUnit u = new descriptionUnit();
                                    txt = string.Empty;
                                    reader.Xml.ReadAttrString("Type", ref txt, txt);
                                    u.unitType = (DataType)Enum.Parse(typeof(DataType), txt);
                                    txt = string.Empty;
                                    reader.Xml.ReadAttrString("Events", ref txt, txt);
                                    // Empty entries are dropped and each entry is trimmed, so "0,
                                    // ,2," reads as 0 and 2. An entry that is not a number throws
                                    // before Units.Add, so that whole unit is skipped.
                                    foreach (string s in txt.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                                    {
                                        u.events.Add(int.Parse(s.Trim()));
                                    }
                                    Units.Add(u);
                                }
                                break;
                            case "Device":
                                // This device becomes the parent of the DeviceUnit elements that
                                // follow. It is added to Devices at once, and its units are
                                // appended to the same object afterwards.
                                device = new descriptionDevice();
                                reader.Xml.ReadAttrString("GTIN", ref device.GTIN, device.GTIN);
                                device.display = reader.Xml.ReadAttrBool("Display", true);
                                reader.Xml.ReadAttrString("TxtId", ref device.txtId, device.txtId);
                                device.versionMajorMin = reader.Xml.ReadAttrInt("VersionMajorMin", 0);
                                device.versionMinorMin = reader.Xml.ReadAttrInt("VersionMinorMin", 0);
                                Devices.Add(device);
                                break;
                            case "DeviceUnit":
                                // A DeviceUnit that comes before any Device is dropped.
                                if (device != null)
                                {
                                    descriptionDeviceUnit du = new descriptionDeviceUnit();
                                    txt = string.Empty;
                                    reader.Xml.ReadAttrString("Type", ref txt, txt);
                                    du.unitType = (DataType)Enum.Parse(typeof(DataType), txt);
                                    du.channel = reader.Xml.ReadAttrInt("Channel", 1);
                                    du.deviceIndex = reader.Xml.ReadAttrInt("DeviceIndex", 0);
                                    du.featureId = reader.Xml.ReadAttrInt("FeatureId", 0);
                                    device.Units.Add(du);
                                }
                                break;
                        }
                    }
                }
                catch (Exception e1)
                {
                    ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.ALL, e1);
                }
                // Reading also stops once isItemEnd reports the end of this item.
                ready = ready | reader.isItemEnd();
            }
        }
        #endregion
    }
}
