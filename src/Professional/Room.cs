/*
 * Holds a named room with its units, its optional parent room and its condition, and loads and
 * saves it as a Room element. Reading resolves Parent and Condition through the Configuration
 * passed in and registers the room in its parent's condRoomLst. It then rebuilds the unit list
 * from the Unit children. Writing emits the same attributes and wraps each RoomUnit in a Units
 * element. UnitAdd, isUnitInRoom and getUnit share one lookup, so a unit added through UnitAdd is
 * listed at most once.
 */
using System.Collections.Generic;
using System.Xml;

using Common;


namespace Professional
{
  public class Room
  {
    public string Name
    {
      get { return name; }
      set { name = value; }
    }

    public List<RoomUnit> Units
    {
      get { return units; }
    }

    private string name = string.Empty;
    public string id = string.Empty;
    public string picture = string.Empty;
    public Room condParent = null;
    public List<Room> condRoomLst = new System.Collections.Generic.List<Room>();
    public Condition roomCondition = null;
    private List<RoomUnit> units = new System.Collections.Generic.List<RoomUnit>();

    public Room()
    {
      Common.Global.data.CreateUniqueId(ref id, Const.CLASS_ID_room);
    }

    /// <summary>
    /// Returns null when parUnit is already in the room, so callers get a new RoomUnit only on a
    /// first add. getUnit never finds a null parUnit, so a null unit is wrapped and added.
    /// </summary>
    public RoomUnit UnitAdd(Unit parUnit)
    {
      RoomUnit lRou = null;

      if (!isUnitInRoom(parUnit))
      {
        lRou = new RoomUnit();
        lRou.unit = parUnit;
        units.Add(lRou);
      }

      return lRou;
    }

    public bool isUnitInRoom(Unit parUnit)
    {
      return (getUnit(parUnit) == null) ? false : true;
    }

    public RoomUnit getUnit(Unit parUnit)
    {
      RoomUnit          lRet = null;
 
      if (null != parUnit)
      {
        foreach (RoomUnit item in Units)
        {
          // Casting both sides to object forces a reference comparison, so a match means the very
          // same Unit instance, not an equal-looking one.
          if ((object)item.unit == (object)parUnit)
          {
            lRet = item;
            break;
          }
        }
      }

      return lRet;
    }

    public void ReadXml_Professional_v1(XmlTextReaderEx reader, Configuration parConfig)
    {
      bool bLoop = false;
      string lTmp = string.Empty;

      reader.ReadAttrString("Id", ref id, id);
      Common.Global.data.CreateUniqueId(ref id, Const.CLASS_ID_room);

      reader.ReadAttrString("Picture", ref picture, picture);

      lTmp = string.Empty;
      reader.ReadAttrString("Parent", ref lTmp, lTmp);
      // The parent is looked up while this room is read, so it resolves only if that room is
      // already registered in parConfig; otherwise condParent stays null.
      condParent = parConfig.RoomGetById(lTmp);
      if (null != condParent)
      {
        condParent.condRoomLst.Add(this);
      }

      reader.ReadAttrString("Name", ref name, name);

      // Room Condition
      roomCondition = null;
      lTmp = string.Empty;
      reader.ReadAttrString("Condition", ref lTmp, lTmp);
      // An unknown or empty Condition id yields a fresh Condition that is added to
      // parConfig.CondList, so roomCondition is never null after a read.
      roomCondition = parConfig.ConditionGetById(lTmp);
      if (null == roomCondition)
      {
        roomCondition = new Condition();
        parConfig.CondList.Add(roomCondition);
      }


      units.Clear();
      
      // An empty Room element has no children or end tag, so the loop is skipped and the room
      // keeps the cleared, empty unit list.
      bLoop = reader.IsEmptyElement;

      while (!bLoop)
      {
        bLoop = !reader.Read();
        if (!bLoop)
        {
          switch (reader.NodeType)
          {
            case XmlNodeType.Element:
              switch (reader.Name)
              {
                case "Units":
                  break;

                case "Unit":
                  {
                    RoomUnit          lUnit = new RoomUnit();
                    lUnit.ReadXml_Professional_v1(reader);
                    units.Add(lUnit);
                  }
                  break;
              }
              break;

            case XmlNodeType.EndElement:
              // Reading stops at the Room end tag or at end of input. The Units wrapper is passed
              // over, and each Unit element before that tag becomes a new RoomUnit.
              if (reader.Name == "Room")
              {
                bLoop = true;
              }
              break;
          }
        }
      }
    }



    public void WriteXml_Professional_v1(XmlTextWriterEx writer)
    {
      writer.WriteStartElement("Room");              // Room
      writer.WriteAttributeString("Name", name);
      writer.WriteAttributeString("Id", id);
      writer.WriteAttributeString("Picture", picture); 
      // Empty strings stand for no parent and no condition, which the reader's lookups then leave
      // unresolved.
      writer.WriteAttributeString("Parent", (null != condParent) ? condParent.id : "");
      writer.WriteAttributeString("Condition", (null != roomCondition) ? roomCondition.Id : "");

      writer.WriteStartElement("Units");             // Units
      foreach (RoomUnit item in units)
      {
        item.WriteXml_Professional_v1(writer);
      }
      writer.WriteEndElement();                      // Units
      writer.WriteEndElement();                      // Room
    }

  }
}
