using System;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using RenteLor;
using Common;


namespace Professional
{
    //--------------------------------------------------------
    public partial class Configuration
    //--------------------------------------------------------
    {
        public enum ConfigType { Flexcon, Professional_v1, Professional_v1_Debug };

        public delegate void Expander(Configuration cfg, List<Unit> ul);

        public delegate bool Filter(Unit u);

        public enum LampFailureReportType { None, RelaysInternal };

        public enum LevelUnitType { DaliValue, PercentAbsolut, PercentMinMax, PercentRelative };
    }//Configuration

    //------------------------------------------------------------------------------------------
    // Light group.    
    public class Group
    //------------------------------------------------------------------------------------------
    {
        /// <summary>
        /// Reads the attributes of the group element the reader is positioned on, then walks its
        /// child nodes. Unit references are collected only as strings in ballastIds. They become
        /// Unit objects in ReadXmlFinalize, which must run once the configuration can look units
        /// up.
        /// </summary>
        public void ReadXml_Professional_v1(XmlTextReaderEx reader)
        {
            // Seeded with the current flag so that a missing or unreadable Flag attribute leaves
            // flag unchanged.
            int flags = (int)flag;
            string ballastId = string.Empty;
            bool isEmpty = false;

            // The current field value is passed as the default, so a missing attribute keeps what
            // the object already holds, such as the id generated in the constructor.
            reader.ReadAttrString("Id", ref id, id);
            reader.ReadAttrString("Name", ref name, name);

            // Reset before reading so that a room id from an earlier load does not carry over.
            // ReadXmlFinalize resolves it to a Room, first as an id and then as a name.
            roomId = string.Empty;
            reader.ReadAttrString("Room", ref roomId, roomId);

            // If reading or casting the flag throws, the exception is swallowed and flag keeps its
            // previous value.
            try { reader.ReadAttrInt("Flag", ref flags, flags); flag = (Modes)flags; }
            catch { }

            master = reader.ReadAttrBool("Master", master);
            offset = reader.ReadAttrDouble("Offset", offset);
            posX = reader.ReadAttrInt("X", posX);
            posY = reader.ReadAttrInt("Y", posY);
            // A self-closing element has no children and no end tag, so the loop below must not
            // run for it. Otherwise it would read on into the following nodes.
            isEmpty = reader.IsEmptyElement;

            // The loop ends at the end of the stream or at the closing RoomGroup tag. Closing tags
            // of inner elements such as Units do not stop it.
            while (!isEmpty)
            {
                isEmpty = !reader.Read();
                if (!isEmpty)
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (reader.Name)
                            {
                                case "Units":
                                    // Only the resolved Unit list is emptied here. Ids already
                                    // collected in ballastIds stay.
                                    ballasts.Clear();
                                    break;

                                case "Unit":
                                    // The Id attribute is preferred and Name is the fallback. For
                                    // example, Id="" with Name="L1" stores "L1", which
                                    // ReadXmlFinalize then tries as an id and then as a unit name.
                                    // If both attributes are empty, an empty string is stored.
                                    ballastId = string.Empty;
                                    reader.ReadAttrString("Id", ref ballastId, ballastId);
                                    if (ballastId.Length == 0)
                                        reader.ReadAttrString("Name", ref ballastId, ballastId);
                                    ballastIds.Add(ballastId);
                                    break;
                            }//switch
                            break;

                        case XmlNodeType.EndElement:
                            // Only the group's own closing tag ends the loop.
                            if (reader.Name == "RoomGroup")
                                isEmpty = true;
                            break;
                    }//switch
            }//while
        }//ReadXml_Professional_v1


        /// <summary>
        /// Writes attributes onto an element the caller has already opened, and leaves it open.
        /// Only the nested Units element is both opened and closed here.
        /// </summary>
        public void WriteXml_Professional_v1(XmlTextWriterEx writer)
        {
            // The en-us culture fixes the decimal separator for Offset. For example, 0.5 is always
            // written as "0.5", whatever the machine's regional settings.
            System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-us");
            writer.WriteAttributeString("Id", id);
            writer.WriteAttributeString("Name", name);
            // The room is written from the resolved Room object, not from roomId. A group whose
            // room was never resolved writes an empty Room attribute.
            writer.WriteAttributeString("Room", (room != null) ? room.id : "");
            writer.WriteAttributeString("Flag", ((int)flag).ToString());
            // A bool writes as "True" or "False".
            writer.WriteAttributeString("Master", master.ToString());
            writer.WriteAttributeString("Offset", offset.ToString("G", cultureInfo));
            writer.WriteAttributeString("X", posX.ToString());
            writer.WriteAttributeString("Y", posY.ToString());


            writer.WriteStartElement("Units");
            // The ballasts are written in list order, so a list kept sorted by AddBallast stays
            // sorted in the file.
            for (int i = 0; i < ballasts.Count; i++)
            {
                writer.WriteStartElement("Unit");
                // A null entry is written with empty Id and Name instead of being skipped.
                writer.WriteAttributeString("Id", (ballasts[i] != null) ? ballasts[i].Id : "");
                writer.WriteAttributeString("Name", (ballasts[i] != null) ? ballasts[i].Name : "");            
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        public string Name { get { return name; } set { name = value; } }

        public int PowerOnLevel { get { return powerOnLevel; } set { powerOnLevel = value; } }

        public int SystemFailureLevel { get { return systemFailureLevel; } set { systemFailureLevel = value; } }

        /// <summary>
        /// Returns the live list, so changes made by callers act directly on the group.
        /// </summary>
        public List<Unit> Ballasts { get { return ballasts; } }

        /// <summary>
        /// The raw ids collected by the readers. This is also the live list.
        /// </summary>
        public List<string> BallastIds { get { return ballastIds; } }
  
        /// <summary>
        /// Empties only the resolved units. ballastIds and all other settings are kept.
        /// </summary>
        public void Clear()
        {
            ballasts.Clear();
        }
        #region Privte Herein
        string name = string.Empty;
        public string id = string.Empty;
        public Room room = null;
        public string roomId = string.Empty;
        public bool master = false;
        public double offset = 0;
        public int posX = -1;
        public int posY = -1;
        int powerOnLevel = 254;
        int systemFailureLevel = 254;
        public Modes flag = Modes.DisplayOpen;
        List<Unit> ballasts = new List<Unit>();
        List<string> ballastIds = new List<string>();
        #endregion
        /// <summary>
        /// Every new group gets a unique id from the global data with the group class id. A later
        /// XML read replaces it when the file supplies an Id.
        /// </summary>
        public Group()
        {            
            Common.Global.data.CreateUniqueId(ref id, Const.CLASS_ID_group);
        }//Group
  
        /// <summary>
        /// A linear search comparing with ==. It returns the first matching index, or -1 when the
        /// unit is absent or the list is empty.
        /// </summary>
        public int BallastIndexGet(Unit parUnit)
        {
            int index = -1;
            for (int i = 0; i < ballasts.Count; i++)
                if (ballasts[i] == parUnit)
                {
                    index = i;
                    break;
                }
            return index;
        }//BallastIndexGet

        public bool BallastInGroup(Unit parUnit)
        {
            return BallastIndexGet(parUnit) != -1;
        }//BallastInGroup

        /// <summary>
        /// Ignores null units and units already in the group, so no unit is ever added twice. With
        /// sort set, the unit is inserted before the first entry whose Name compares greater.
        /// Otherwise, and when no greater name exists, it is appended.
        /// </summary>
        public void AddBallast(Unit parUnit, bool sort)
        {
            int index;
            bool added = false;
            if (parUnit != null)
            {
                index = BallastIndexGet(parUnit);
                if (index == -1)
                {
                    if (sort)
                    {
                        for (index = 0; index < ballasts.Count; index++)
                        {
                            // For example, with existing names "A" and "C", adding "B" inserts it
                            // at index 1. Adding "A" again by name compares 0, not below 0, so it
                            // goes after the existing "A". String.Compare here is
                            // culture-sensitive.
                            if (String.Compare(parUnit.Name, ballasts[index].Name) < 0)
                            {
                                // Ballasts returns the same list object as ballasts, so this
                                // insert changes the group's own list.
                                Ballasts.Insert(index, parUnit);
                                added = true;
                                break;
                            }
                        }
                    }//if (sort)
                    if (!added)
                    {
                        ballasts.Add(parUnit);
                    }
                }//if (index == -1)
            }//if (parUnit != null)
        }//AddBallast


        /// <summary>
        /// Turns the ids collected while reading into object references. Each id is tried first as
        /// an id and then as a name. Ids that match nothing are skipped without error. Contains
        /// stops duplicates, so running this again adds nothing new.
        /// </summary>
        public void ReadXmlFinalize(Configuration parConfig)
        {
            Unit unit = null;

            room = parConfig.RoomGetById(roomId);
            if (room == null)
            {
                // If neither lookup matches, room stays null and WriteXml_Professional_v1 later
                // writes an empty Room attribute.
                room = parConfig.RoomGet(roomId);
            }

            foreach (string id in ballastIds)
            {
                unit = parConfig.UnitGetById(id);
                if (unit == null)
                {
                    unit = parConfig.UnitGet(id);
                }
                if (unit != null)
                {
                    if (!ballasts.Contains(unit))
                    {
                        ballasts.Add(unit);
                    }
                }
            }
        }


        /// <summary>
        /// Reads a group in the Flexcon format. The element is named Group and its members are
        /// Device children that carry an IdRef. As in the Professional reader, member ids are only
        /// collected and are resolved later by ReadXmlFinalize.
        /// </summary>
        public void ReadXml_Flexcon(XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            int flags = (int)flag;
            bool isEmpty = false;
            string ballastId = string.Empty;

            reader.ReadAttrString("Id", ref id, id);
            reader.ReadAttrString("Name", ref name, name);
            // Flexcon groups carry no room attribute. Every group read this way is assigned the
            // default Flexcon room id, which ReadXmlFinalize resolves.
            roomId = Const.Flexcon_DefaultRoom_Id;
            
            isEmpty = reader.IsEmptyElement;

            while (!isEmpty)
            {
                isEmpty = !reader.Read();
                if (!isEmpty)
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (reader.Name)
                            {
                                case "Units":
                                    ballasts.Clear();
                                    break;

                                // Only IdRef is read. There is no fallback to a name, unlike the
                                // Unit case of the Professional reader.
                                case "Device":
                                    ballastId = string.Empty; 
                                    reader.ReadAttrString("IdRef", ref  ballastId, ballastId);
                                    ballastIds.Add(ballastId);
                                    break;
                            }//switch
                            break;

                        case XmlNodeType.EndElement:
                            // Ends the loop only at the closing Group tag. This mirrors the
                            // RoomGroup check of the Professional reader.
                            if (reader.Name == "Group")
                                isEmpty = true;
                            break;
                    }//switch
            }//while
        }//ReadXml_Flexcon


        /// <summary>
        /// Unlike WriteXml_Professional_v1, this opens and closes its own Group element. It writes
        /// only the id, the name and one Device per ballast. Room, flag, master, offset and
        /// position are not part of this format.
        /// </summary>
        public void WriteXml_Flexcon(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            writer.WriteStartElement("Group");
            writer.WriteAttributeString("Id", id);
            writer.WriteAttributeString("Name", name);

            for (int i = 0; i < ballasts.Count; i++)
            {
                writer.WriteStartElement("Device");
                writer.WriteAttributeString("IdRef", ballasts[i].id);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }//WriteXml_Flexcon        
    }//Group

    //------------------------------------------------------------------------------------------
    // Regulation setting.    
    public class RegulationItem
    //------------------------------------------------------------------------------------------
    {
        public enum ItemType { Value_0, Value_100, Value_MinLevel, Value_SetPoint };

        public void WriteXml_Professional_v1(XmlTextWriterEx writer)
        {
            System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-us");

            // Writes one complete, self-closing element per item.
            writer.WriteStartElement("RegulationItem");
            // The type is written by enum name, for example "Value_SetPoint", which ReadAttrEnum
            // reads back.
            writer.WriteAttributeString("Type", valueType.ToString());
            writer.WriteAttributeString("Dali", valueDali.ToString());
            writer.WriteAttributeString("Sensor", valueSensor.ToString());
            writer.WriteAttributeString("Lux", valueLux.ToString("G", cultureInfo));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads only the attributes of the current element and does not move the reader. The
        /// caller's loop in Regulation.ReadXml_Professional_v1 therefore goes on from the same
        /// node.
        /// </summary>
        public void ReadXml_Professional_v1(XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            // The type falls back to Value_0 when missing, not to the current value. The other
            // fields keep their current values as defaults.
            valueType = (RegulationItem.ItemType)reader.ReadAttrEnum("Type", typeof(RegulationItem.ItemType), (int)RegulationItem.ItemType.Value_0);
            reader.ReadAttrInt("Dali", ref valueDali, valueDali);
            reader.ReadAttrInt("Sensor", ref valueSensor, valueSensor);
            valueLux = reader.ReadAttrDouble("Lux", valueLux);
        }

        public RegulationItem()
        {
        }

        #region Private Herein
        private RegulationItem.ItemType valueType = RegulationItem.ItemType.Value_0;
        private int valueDali = 0;
        private double valueLux = 0;
        private int valueSensor = 0;
        #endregion
        public ItemType ValueType { get { return valueType; } set { valueType = value; } }

        public int ValueDali { get { return valueDali; } set { valueDali = value; } }

        public double ValueLux { get { return valueLux; } set { valueLux = value; } }

        public int ValueSensor { get { return valueSensor; } set { valueSensor = value; } }

    }//RegulationItem    


    public class Regulation
    //------------------------------------------------------------------------------------------
    // Regulation setting.    
    {
        /// <summary>
        /// The tolerance and the switch-off flag share one stored integer. The low 8 bits hold the
        /// tolerance and bit 8 (0x100) holds the flag. For example, a tolerance of 25 with
        /// switch-off on is stored as 25 | 256 = 281.
        /// </summary>
        public static int maskRegulationLightSwitchOff = 0x100;
        public static int maskRegulationTolerance = 0xff;
        /// <summary>
        /// Only the low 16 bits of the geometry factor are kept in the file.
        /// </summary>
        public static int maskRegulationGeometryFactor = 0xffff;

        /// <summary>
        /// Writes the complete RegulationSettings element. Several settings are packed into shared
        /// integer attributes, and ReadXml_Professional_v1 unpacks them with the same masks. Any
        /// change to a packing here must be matched there.
        /// </summary>
        public void WriteXml_Professional_v1(XmlTextWriterEx writer)
        {
            int v = 0;
            System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-us");
            writer.WriteStartElement("RegulationSettings");
            writer.WriteAttributeString("Regulation", regulationType.ToString());
            writer.WriteAttributeString("ReferenceBallast", (referenceBallast != null) ? referenceBallast.id : "");
            writer.WriteAttributeString("RegulationStart", xregulationStart.ToString("G", cultureInfo));
            writer.WriteAttributeString("RegulationStartCalculate", regulationStartCalculate.ToString());
            v = 0;
            // A tolerance above 255 loses its high bits here. For example, 300 is written as 44.
            v = this.RegulationTolerance & Regulation.maskRegulationTolerance;
            v |= (this.RegulationLightSwitchOff ? Regulation.maskRegulationLightSwitchOff : 0);

            writer.WriteAttributeString("RegulationTolerance", v.ToString());

            v = 0;
            // The geometry factor is stored under the attribute name RegulationDaylightCorrection.
            v = this.RegulationGeometryFactor & Regulation.maskRegulationGeometryFactor;
            writer.WriteAttributeString("RegulationDaylightCorrection", v.ToString());
            // RegulationToleranceCount is always written as -1, and the reader does not read it
            // back.
            v = -1;
            writer.WriteAttributeString("RegulationToleranceCount", v.ToString());

    
            v = -1;
            // The sensor result fills the low 16 bits and the arc power the high 16 bits. For
            // example, a sensor result of 500 with an arc power of 80 gives 80 * 65536 + 500 =
            // 5243380. An arc power of 32768 or more sets the sign bit, so the number written is
            // negative.
            v = this.RegulationSensorResult;
            v += this.RegulationArcPower255Prozent << 16;
            writer.WriteAttributeString("RegulationParam1", v.ToString());

            v = -1;
            // Param2 is always written as -1.
            writer.WriteAttributeString("RegulationParam2", v.ToString());
            writer.WriteAttributeString("RegulationSetPoint", RegulationSetPoint.ToString("G", cultureInfo)); 
            // The Sensor attribute holds only the first sensor's id. Every sensor, the first
            // included, is also written below as a LightSensor child.
            if (lightSensorList.Count != 0)
            {
                writer.WriteAttributeString("Sensor", lightSensorList[0].id);
            }
            writer.WriteAttributeString("Comment", comment);

            foreach (Unit unit in lightSensorList)
            {
                writer.WriteStartElement("LightSensor");
                writer.WriteAttributeString("IdRef", unit.id);
                writer.WriteEndElement();
            }

            // Items come after the sensor children. The reader accepts both kinds of child in any
            // order.
            foreach (RegulationItem regulationItem in regulationItems)
            {
                regulationItem.WriteXml_Professional_v1(writer);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Clears the resolved sensor list and the items before reading. lightSensorIdList is not
        /// cleared here, so ids from the Sensor attribute and the LightSensor children are appended
        /// to what it already holds. Only Clear empties it.
        /// </summary>
        public void ReadXml_Professional_v1(XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            string lightSensorId = string.Empty;
            int value = 0;

            lightSensorList.Clear();
            regulationItems.Clear();
            regulationType = (action.ActionId)reader.ReadAttrEnum("Regulation", typeof(action.ActionId), (int)regulationType);
            referenceBallastId = string.Empty;
            reader.ReadAttrString("ReferenceBallast", ref  referenceBallastId, referenceBallastId);
            lightSensorId = string.Empty;
            reader.ReadAttrString("Sensor", ref  lightSensorId, lightSensorId);
            // Added even when the Sensor attribute is missing or empty, so an empty string can
            // enter the id list. The first sensor also appears again as a LightSensor child.
            // Contains in ReadXmlFinalize keeps it from being added twice.
            lightSensorIdList.Add(lightSensorId);
            // Clamped into 0..100. For example, 120 becomes 100 and -5 becomes 0.
            xregulationStart = Math.Min(100, reader.ReadAttrDouble("RegulationStart", xregulationStart));
            xregulationStart = Math.Max(0, xregulationStart);            
            regulationStartCalculate = reader.ReadAttrBool("RegulationStartCalculate", regulationStartCalculate);
            // The set point is clamped into 0..100 in the same way.
            RegulationSetPoint = Math.Min(100, reader.ReadAttrDouble("RegulationSetPoint", RegulationSetPoint));
            RegulationSetPoint = Math.Max(0, RegulationSetPoint);

            // The default is packed from the current values, so a missing attribute keeps both the
            // tolerance and the switch-off flag.
            value = 0;
            value = this.RegulationTolerance & Regulation.maskRegulationTolerance;
            value |= (this.RegulationLightSwitchOff ? Regulation.maskRegulationLightSwitchOff : 0);
            value = reader.ReadAttrInt("RegulationTolerance", value);
            // Unpacking reverses the writer. For example, 281 gives a tolerance of 25 and
            // switch-off true. Bits other than the low 8 and 0x100 are dropped.
            RegulationTolerance = value & Regulation.maskRegulationTolerance;
            RegulationLightSwitchOff = ((value & Regulation.maskRegulationLightSwitchOff) == Regulation.maskRegulationLightSwitchOff) ? true : false;

            value = 0;
            value = this.RegulationGeometryFactor & Regulation.maskRegulationGeometryFactor;
            value = reader.ReadAttrInt("RegulationDaylightCorrection", value);
            // Values wider than 16 bits are cut down. For example, 0x12345 becomes 0x2345.
            RegulationGeometryFactor = value & Regulation.maskRegulationGeometryFactor;

            // value still holds the result of the previous step, and that result serves as the
            // default here.
            value = reader.ReadAttrInt("RegulationParam1", value);
            // Both 0 and -1 decode to zeros. A packed pair of 65535 and 65535 equals -1, so it
            // also reads back as zeros.
            if (value != 0 && value != -1)
            {
                RegulationSensorResult = (ushort)(value & 0xFFFF);
                // The int is widened to long for the & with the uint constant. A negative packed
                // value therefore still yields its high 16 bits. For example, 5243380 gives an arc
                // power of 80 and a sensor result of 500.
                RegulationArcPower255Prozent = (ushort)((value & 0xFFFF0000) >> 16);
            }
            else
            {
                RegulationSensorResult = 0;
                RegulationArcPower255Prozent = 0;
            }


            // The default here is an empty string, not the current comment.
            reader.ReadAttrString("Comment", ref  comment, "");

            bool isEmpty = false;
            isEmpty = reader.IsEmptyElement;

            // The child walk ends at the closing RegulationSettings tag or at the end of the
            // stream. The check before the loop skips it for a self-closing element.
            while (!isEmpty)
            {
                isEmpty = !reader.Read();
                if (!isEmpty)
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (reader.Name)
                            {
                                case "RegulationItem":
                                    RegulationItem regulationItem = new RegulationItem();
                                    // The item reads its attributes from the element the reader is
                                    // on. A fresh instance is used for each child.
                                    regulationItem.ReadXml_Professional_v1(reader, parConfigType, parConfig);
                                    regulationItems.Add(regulationItem);
                                    break;

                                case "LightSensor":
                                    lightSensorId = string.Empty;
                                    // The sensor id is collected as a string, and ReadXmlFinalize
                                    // resolves it later.
                                    reader.ReadAttrString("IdRef", ref  lightSensorId, ""); 
                                    lightSensorIdList.Add(lightSensorId);
                                    break;
                            }//switch
                            break;

                        case XmlNodeType.EndElement:
                            if (reader.Name == "RegulationSettings")
                                isEmpty = true;
                            break;
                    }//switch
            }//while

        }

        #region Privte Herein
        List<Unit> lightSensorList = new List<Unit>();
        List<string> lightSensorIdList = new List<string>();
        /// <summary>
        /// New regulations start as reference-ballast regulation, which is the only type isValid
        /// accepts as configured.
        /// </summary>
        action.ActionId regulationType = action.ActionId.RegulationByReferenceBallast;
        public string referenceBallastId = string.Empty;
        private string comment = string.Empty;
        /// <summary>
        /// Filled by ReadXmlFinalize from referenceBallastId, or set through ReferenceBallast.
        /// </summary>
        Unit referenceBallast = null;
        private bool regulationStartCalculate = true;
        private double xregulationStart = 80;
        bool regulationLightSwitchOff = false;
        /// <summary>
        /// Neither written nor read by the XML methods here. Only Set copies it.
        /// </summary>
        bool xregulationLightDoNotSwitchOn = false;
        int regulationTolerance = 25;
        int regulationGeometryFactor = 0;
        UInt16 regulationSensorResult = 0;
        UInt16 regulationArcPower255Prozent = 0;
        List<RegulationItem> regulationItems = new List<RegulationItem>();
        double regulationSetPoint = 30;
        #endregion

        /// <summary>
        /// The geometry factor is stored as fixed point with 4 fractional bits, the value times 16.
        /// For example, 1.5 would become 24. Math.Round with zero digits rounds a midpoint to even,
        /// so 2.5 becomes 2.
        /// </summary>
        public Regulation()
        {
            regulationGeometryFactor = (int)(System.Math.Round(Common.RegulationSetPoint.geometryDefault * 16, 0));
        }

        /// <summary>
        /// Copies the scalar settings only. Sensor lists, items, the reference ballast and
        /// referenceBallastId are left as they are, so no list is shared between the two objects.
        /// </summary>
        public void Set(Regulation parRegulation)
        {
            regulationType = parRegulation.regulationType;
            regulationStartCalculate = parRegulation.regulationStartCalculate;
            xregulationStart = parRegulation.xregulationStart;
            regulationLightSwitchOff = parRegulation.regulationLightSwitchOff;
            xregulationLightDoNotSwitchOn = parRegulation.xregulationLightDoNotSwitchOn;
            regulationTolerance = parRegulation.regulationTolerance;
            regulationGeometryFactor = parRegulation.regulationGeometryFactor;
            regulationSensorResult = parRegulation.regulationSensorResult;
            regulationArcPower255Prozent = parRegulation.regulationArcPower255Prozent;
            comment = parRegulation.comment;
            regulationSetPoint = parRegulation.regulationSetPoint;
        }

        /// <summary>
        /// This list and the two below return the live lists, not copies.
        /// </summary>
        public List<Unit> LightSensorList { get { return lightSensorList; } }

        public List<string> LightSensorIdList { get { return lightSensorIdList; } }

        public List<RegulationItem> RegulationItems { get { return regulationItems; } }

        public double RegulationSetPoint { get { return regulationSetPoint; } set { regulationSetPoint = value; } }

        public action.ActionId RegulationType { get { return regulationType; } set { regulationType = value; } }

        public Unit ReferenceBallast { get { return referenceBallast; } set { referenceBallast = value; } }

        public bool RegulationStartCalculate { get { return regulationStartCalculate; } set { regulationStartCalculate = value; } }

        public double xRegulationStart { get { return xregulationStart; } set { xregulationStart = value; }}

        public bool RegulationLightSwitchOff { get { return regulationLightSwitchOff; } set { regulationLightSwitchOff = value; } }

        public bool xRegulationLightDoNotSwitchOn { get { return xregulationLightDoNotSwitchOn; } set { xregulationLightDoNotSwitchOn = value; } }

        public int RegulationTolerance { get { return regulationTolerance; } set { regulationTolerance = value; } }

        public int RegulationGeometryFactor { get { return regulationGeometryFactor; } set { regulationGeometryFactor = value; } }

        public UInt16 RegulationSensorResult { get { return regulationSensorResult; } set { regulationSensorResult = value; } }

        public UInt16 RegulationArcPower255Prozent { get { return regulationArcPower255Prozent; } set { regulationArcPower255Prozent = value; } }

        public string Comment { get { return comment; } set { comment = value; } }

        /// <summary>
        /// Empties the three lists, both raw ids and resolved objects. Scalar settings and the
        /// reference ballast are kept.
        /// </summary>
        public void Clear()
        {
            lightSensorList.Clear();
            lightSensorIdList.Clear();
            regulationItems.Clear();
        }//Clear
        

        /// <summary>
        /// Checks this regulation for one action mapping. The error list is cleared and receives
        /// exactly one entry describing the outcome. Checks run in order, and each runs only while
        /// error.Error is still NoError, so the first failure decides the message. With a null
        /// mapping the result stays NotAssigned.
        /// </summary>
        public action.ActionState isValid(List<SyrovioProjectError> errorList, Configuration parCfg, ActionMapping parActionMapping)
        {
            string txt = "IDS_RegulationNotUsed";
            string txtAdditional = string.Empty;
            SyrovioProjectError error = new SyrovioProjectError();
            action.ActionState actionState = action.ActionState.NotAssigned;

            errorList.Clear();
            
            if (parActionMapping != null)
            {
                // A mapping that is not regulated is not an error. The result is NotAssigned and
                // the message says the regulation is unused.
                if (!parActionMapping.isRegulated(parCfg))
                {
                    txt = "IDS_RegulationNotUsed";
                    txtAdditional = Resource.GetString("IDS_Function") + ": (" + parActionMapping.Name + ")";
                    error.Error = RenteLor.SolrodorProjectError.NoError;
                    actionState = action.ActionState.NotAssigned;
                }
                else switch (regulationType)
                {
                        case action.ActionId.RegulationByReferenceBallast:
                            // The number of sensors must be between 1 and 10.
                            if (error.Error == RenteLor.SolrodorProjectError.NoError && LightSensorList.Count == 0)
                            {
                                txt = "IDS_LightSensorNotSelected";
                                error.Error = RenteLor.SolrodorProjectError.LightSensorNotSelected;
                                txtAdditional = Resource.GetString("IDS_Function") + ": (" + parActionMapping.Name + ")";
                                actionState = action.ActionState.NotValid;
                            }
                            if (error.Error == RenteLor.SolrodorProjectError.NoError && LightSensorList.Count > 10)
                            {
                                txt = "IDS_LightSensorTooManyAdded";
                                error.Error = RenteLor.SolrodorProjectError.LightSensorTooManyAdded;
                                txtAdditional = Resource.GetString("IDS_Function") + ": (" + parActionMapping.Name + ")";
                                actionState = action.ActionState.NotValid;
                            }
                            // After this check, the code below can call ReferenceBallast methods
                            // without a null test, because each such call runs only when no error
                            // has been set yet.
                            if (error.Error == RenteLor.SolrodorProjectError.NoError && ReferenceBallast == null)
                            {
                                actionState = action.ActionState.NotValid;

                                txt = "IDS_BallastsDimmableNotInFunction";
                                txtAdditional = Resource.GetString("IDS_Function") + ": (" + parActionMapping.Name + ")";
                                error.Error = RenteLor.SolrodorProjectError.BallastsNotInFunction;
                            }

                            if (error.Error == RenteLor.SolrodorProjectError.NoError)
                            {
                                
                                Unit.unitState unitState = ReferenceBallast.GetState();

                                // Only the Enabled and Failure states count as usable for the
                                // reference ballast.
                                if (unitState != Professional.Unit.unitState.Enabled && unitState != Professional.Unit.unitState.Failure)
                                {
                                    actionState = action.ActionState.NotValid;
                                    txt = "IDS_BallastInvalidState";
                                    txtAdditional = Resource.GetString("IDS_Function") + ": (" + parActionMapping.Name + ")";
                                    txtAdditional += "  " + Resource.GetString("IDS_Ballast") + ": (" + ReferenceBallast.Name + ")";
                                    error.Error = RenteLor.SolrodorProjectError.BallastInvalidState;
                                }

                            }

                            if (error.Error == RenteLor.SolrodorProjectError.NoError)
                            {
                                // The first sensor in any other state stops the loop. Its name is
                                // labelled with the IDS_Ballast string.
                                foreach (Unit lightSensor in lightSensorList)
                                {
                                    Unit.unitState unitState = lightSensor.GetState();
                                    if (unitState != Professional.Unit.unitState.Enabled && unitState != Professional.Unit.unitState.Failure)
                                    {
                                        actionState = action.ActionState.NotValid;
                                        txt = "IDS_LightSensorInvalidState";
                                        txtAdditional = Resource.GetString("IDS_Function") + ": (" + parActionMapping.Name + ")";
                                        txtAdditional += "  " + Resource.GetString("IDS_Ballast") + ": (" + lightSensor.Name + ")";
                                        error.Error = RenteLor.SolrodorProjectError.LightSensorInvalidState;
                                        break;

                                    }
                                }
                            }

                            // When parCfg is null, these checks and the promotion to Valid are
                            // skipped. A regulation that passed everything above then returns
                            // NotAssigned.
                            if (parActionMapping != null && parCfg != null)
                            {

                                if (error.Error == RenteLor.SolrodorProjectError.NoError && !parActionMapping.isUnitUsed(parCfg, ReferenceBallast))
                                {
                                    actionState = action.ActionState.NotValid;
                                    txt = "IDS_BallastNotInFunction";
                                    txtAdditional = Resource.GetString("IDS_Function") + ": (" + parActionMapping.Name + ")";
                                    txtAdditional += "  " + Resource.GetString("IDS_Ballast") + ": (" + ReferenceBallast.Name + ")";
                                    error.Error = RenteLor.SolrodorProjectError.UnspecifiedError;
                                }
                                if (error.Error == RenteLor.SolrodorProjectError.NoError)
                                {
                                    // Looks for other regulated mappings that share a light sensor
                                    // with this one. The loop reads the sensors from the mapping's
                                    // own RegulationSettings, not from this object's list.
                                    foreach (Unit lsu in parActionMapping.RegulationSettings.lightSensorList)
                                        foreach (ActionMapping am in parCfg.AmList)
                                        {
                                            if (parActionMapping != am)
                                                if (am.isRegulated(parCfg))
                                                {
                                                    if (am.RegulationSettings.lightSensorList.Contains(lsu))
                                                    {
                                                        // inRoom starts true, so mappings in different rooms
                                                        // still count as sharing. The exception is two rooms
                                                        // with the same condParent but different
                                                        // roomConditions; then isSame decides.
                                                        bool inRoom = true;
                                                        if (am.room != parActionMapping.room)
                                                        {
                                                            if (am.room.condParent != null && am.room.roomCondition != null && parActionMapping.room.condParent != null && parActionMapping.room.roomCondition != null)
                                                            {
                                                                if ((am.room.condParent == parActionMapping.room.condParent) && (am.room.roomCondition != parActionMapping.room.roomCondition))
                                                                {
                                                                    inRoom = am.room.roomCondition.isSame(parActionMapping.room.roomCondition, true);
                                                                }
                                                            }
                                                        }
                                                        if (inRoom)
                                                            if (!parActionMapping.useSameBallasts(am, parCfg))
                                                            {
                                                                // The first conflict sets the header text, which
                                                                // names that sensor. Each conflicting mapping found
                                                                // afterwards is appended after a comma.
                                                                if (error.Error == RenteLor.SolrodorProjectError.NoError)
                                                                {
                                                                    txt = "IDS_LightSensorInDifferentGroups";
                                                                    error.Error = RenteLor.SolrodorProjectError.LightSensorNotSelected;
                                                                    txtAdditional = Resource.GetString("IDS_Lightsensor") + " (" + lsu.Name + "): " + parActionMapping.Name + " (" + parActionMapping.room.Name + ")";
                                                                    actionState = action.ActionState.NotValid;
                                                                }
                                                                txtAdditional += ", " + am.Name + " (" + am.room.Name + ")";
                                                            }
                                                    }
                                                }
                                            // Once an error exists, the inner loop stops after the
                                            // current mapping. The outer loop still checks later
                                            // sensors, so each sensor adds at most one conflicting
                                            // mapping to txtAdditional.
                                            if (error.Error != RenteLor.SolrodorProjectError.NoError)
                                                break;
                                        }

                                }
                                // Valid is set only when every check in this branch has passed.
                                if (error.Error == RenteLor.SolrodorProjectError.NoError)
                                    actionState = action.ActionState.Valid;
                            }
                            break;

                        default:
                            // Any regulation type other than RegulationByReferenceBallast is
                            // reported as not configured.
                            txt = "IDS_RegulationNotConfigured";
                            error.Error = RenteLor.SolrodorProjectError.UnspecifiedError;
                            txtAdditional = Resource.GetString("IDS_Function") + ": (" + parActionMapping.Name + ")";
                            actionState = action.ActionState.NotValid;
                            break;

                }
            }

            // A valid result replaces the message key and error code, so a Valid entry always
            // carries NoError.
            if (actionState == action.ActionState.Valid)
            {
                txt = "IDS_RegulationValid";
                error.Error = RenteLor.SolrodorProjectError.NoError;

            }

            // txt holds a resource key, and the entry stores its localized text.
            error.Txt = Resource.GetString(txt);
            error.TxtAdditional = txtAdditional;
            errorList.Add(error);

            return actionState;

        }//isValid


        /// <summary>
        /// Resolves the reference ballast and the sensor ids collected while reading, each first as
        /// an id and then as a name. If neither matches, referenceBallast stays null, which isValid
        /// then reports. Unmatched sensor ids are skipped, and duplicates such as the first sensor
        /// read twice are added only once.
        /// </summary>
        public void ReadXmlFinalize(Configuration parConfig)
        {
            Unit unit = null;

            referenceBallast = parConfig.UnitGetById(referenceBallastId);
            if (referenceBallast == null)
            {
                referenceBallast = parConfig.UnitGet(referenceBallastId);
            }

            foreach (string id in lightSensorIdList)
            {
                unit = parConfig.UnitGetById(id);
                if (unit == null)
                {
                    unit = parConfig.UnitGet(id);
                }
                if (unit != null)
                {
                    if (!lightSensorList.Contains(unit))
                    {
                        lightSensorList.Add(unit);
                    }
                }
            }
        }
       
    }//Regulation

    //------------------------------------------------------------------------------------------
    // RoomUnit. 
    public class RoomUnit
    //------------------------------------------------------------------------------------------
    {
        /// <summary>
        /// Reads only the attributes of the current element. There is no child loop, so the caller
        /// keeps control of moving the reader. The position is a rectangle relative to the room, in
        /// the range 0..1.
        /// </summary>
        public void ReadXml_Professional_v1(XmlTextReaderEx reader)
        {
            int flags = (int)flag;
            // Id is preferred and Name is the fallback, in the same way as the Unit children of
            // Group. ReadXmlFinalize resolves the string.
            unitId = string.Empty;
            reader.ReadAttrString("Id", ref unitId, unitId);
            if (unitId.Length == 0)
                reader.ReadAttrString("Name", ref unitId, unitId);


            // A missing width or height defaults to 0.05, not the 0.02 of the field initializer.
            pos.X = reader.ReadAttrFloat("X", 0);
            pos.Y = reader.ReadAttrFloat("Y", 0);
            pos.Width = reader.ReadAttrFloat("Width", 0.05f);
            pos.Height = reader.ReadAttrFloat("Height", 0.05f);
            // Out-of-range values are reset, not clamped. For example, X = 1.3 becomes 0, and
            // Width = 0 or 1.5 becomes 0.05.
            if (pos.X < 0 || pos.X > 1) pos.X = 0;
            if (pos.Y < 0 || pos.Y > 1) pos.Y = 0;
            if (pos.Width <= 0 || pos.Width > 1) pos.Width = 0.05f;
            if (pos.Height <= 0 || pos.Height > 1) pos.Height = 0.05f;

            // As in Group, a failed flag read leaves the previous flag value in place.
            try { reader.ReadAttrInt("Flag", ref flags, flags); flag = (Modes)flags; }
            catch { }
        }//ReadXml_Professional_v1


        /// <summary>
        /// Unlike Group's Professional writer, this opens and closes its own Unit element. Id and
        /// Name come from the resolved unit, so an unresolved entry writes both as empty.
        /// </summary>
        public void WriteXml_Professional_v1(XmlTextWriterEx writer)
        {
            writer.WriteStartElement("Unit");
            writer.WriteAttributeString("Id", (unit != null) ? unit.Id : "");
            writer.WriteAttributeString("Name", (unit != null) ? unit.Name : "");
            writer.WriteAttributeString("X", pos.X.ToString());
            writer.WriteAttributeString("Y", pos.Y.ToString());
            writer.WriteAttributeString("Width", pos.Width.ToString());
            writer.WriteAttributeString("Height", pos.Height.ToString());
            writer.WriteAttributeString("Flag", ((int)flag).ToString());
            writer.WriteEndElement();
        }


        /// <summary>
        /// Tries unitId first as an id and then as a name. If neither matches, unit stays null.
        /// </summary>
        public void ReadXmlFinalize(Configuration parConfig)
        {
            unit = parConfig.UnitGetById(unitId);
            if (unit == null)
            {
                unit = parConfig.UnitGet(unitId);
            }
        }
        

        public System.Drawing.RectangleF pos = new System.Drawing.RectangleF(0.0f, 0.0f, 0.02f, 0.02f); // note: pos in 0..1 - not pixels          
        public Unit unit = null;        
        /// <summary>
        /// Holds the raw string read from the file until ReadXmlFinalize resolves it.
        /// </summary>
        public string unitId = string.Empty;
        public Modes flag = Modes.DisplayOpen;

    }//RoomUnit
}//namespace
