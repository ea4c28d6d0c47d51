/*
 * Keeps the configuration's list of units together with shared timing and level defaults, and
 * serialises them in two XML layouts. The Professional layout stores the defaults as attributes
 * and each unit as a Unit child. The Flexcon layout groups units by port: the reader takes one
 * Port element per call, while the writer emits all ports inside one Devices element and bundles
 * couplers by GTIN and serial. Add and AddCoupler insert in name order, whereas the Flexcon reader
 * appends units in file order. Cleanup, ResetData and ResetAssigned walk the same list to drop or
 * reset units.
 */
using System.Collections.Generic;
using System.Xml;

using Common;
using DaliCommunication;


namespace Professional
{
  public class UnitContainer
  {
    private List<Unit>    lst = new System.Collections.Generic.List<Unit>();
    /// <summary>
    /// These are the defaults until a file or a setter changes them. Clear restores the first four,
    /// but not powerOnLevel, systemFailureLevel or the display mode.
    /// </summary>
    private int           fadeOutTimePir = 11;
    private int           fadeInTime = 1;
    private int           fadeOutTime = 1;
    private int           fadeRate = 7;
    private int           powerOnLevel = 254;
    private int           systemFailureLevel = 254;
    private int           eBusGatewayDisplayMode = Const.EBusGatewayDisplayModeLed;

    /// <summary>
    /// WriteXml_Flexcon calls this once per coupler group with that group's list, before hardware
    /// ids are aligned. Any change it makes to the list is what gets aligned and written.
    /// </summary>
    public delegate void Expander(List<Unit> ul);

    public int FadeOutTimePir
    {
      get { return fadeOutTimePir; }
      set { fadeOutTimePir = value; }
    }

    public int FadeInTime
    {
      get { return fadeInTime; }
      set { fadeInTime = value; }
    }

    public int FadeOutTime
    {
      get { return fadeOutTime; }
      set { fadeOutTime = value; }
    }

    public int FadeRate
    {
      get { return fadeRate; }
      set { fadeRate = value; }
    }

    public int PowerOnLevel
    {
      get { return powerOnLevel; }
      set { powerOnLevel = value; }
    }

    public int SystemFailureLevel
    {
      get { return systemFailureLevel; }
      set { systemFailureLevel = value; }
    }

    public int EBusGatewayDisplayMode
    {
      get { return eBusGatewayDisplayMode; }
      set { eBusGatewayDisplayMode = value; }
    }


    public UnitContainer()
    {
      Clear();
    }

    public List<Unit> Units
    {
      get { return lst; }
    }

    public void Clear()
    {
      lst.Clear();      
      fadeOutTimePir = 11;
      fadeInTime = 1;
      fadeOutTime = 1;
      fadeRate = 7;
    }

    /// <summary>
    /// Units flagged removeIfVirtual are first collected into a separate list. They are removed
    /// through parCfg.UnitRemove only after the walk over Units ends; with a null parCfg nothing is
    /// removed.
    /// </summary>
    public void Cleanup(Configuration parCfg)
    {
      List<Unit> lLst = new List<Unit>();

      foreach (Unit lUnit in Units)
      {
        if ((null != lUnit) && lUnit.removeIfVirtual)
        {
          lLst.Add(lUnit);
        }
      }

      if (null != parCfg)
      {
        foreach (Unit lUnit in lLst)
        {
          parCfg.UnitRemove(lUnit);
        }
      }
    }

    /// <summary>
    /// Goes through the sorted insert, so the list stays in name order as long as every add uses
    /// this path.
    /// </summary>
    public void Add(Unit db)
    {
      Add2UnitList(db, true);
    }

    public void ResetData()
    {
      foreach (Unit unit in Units)
      {
        unit.assigned = false;
      }
    }

    /// <summary>
    /// The grouped DataType values, Ballasts through Others, are counted with the matching Is…
    /// predicate on each unit. Any other value counts only the units whose type equals it exactly.
    /// </summary>
    public int GetCount(DataType parType)
    {
      int lCount = 0;

      for (int i = 0; i < Units.Count; i++)
      {
        switch (parType)
        {
          case DataType.Ballasts:
            if (Units[i].IsBallast())
            {
              lCount++;
            }
            break;

          case DataType.Couplers:
            if (Units[i].IsCoupler())
            {
              lCount++;
            }
            break;

          case DataType.LanInputs:
            if (Units[i].IsLanInput())
            {
              lCount++;
            }
            break;

          case DataType.Timers:
            if (Units[i].IsTimer())
            {
              lCount++;
            }
            break;

          case DataType.LanOutputs:
            if (Units[i].IsLanOutput())
            {
              lCount++;
            }
            break;

          case DataType.KnxDevices:
            if (Units[i].IsKnxDevice())
            {
              lCount++;
            }
            break;

          case DataType.Others:
            if (Units[i].IsOther())
            {
              lCount++;
            }
            break;

          default:
            if (Units[i].type == parType)
            {
              lCount++;
            }
            break;
        }
      }

      return lCount;
    }

    /// <summary>
    /// With parBallast true, assigned is cleared on ballasts only; with false, it is cleared on
    /// every unit that is not a ballast.
    /// </summary>
    public void ResetAssigned(bool parBallast)
    {
      foreach (Unit obj in Units)
      {
        if (obj.IsBallast() == parBallast)
        {
          obj.assigned = false;
        }
      }
    }

    public Unit AddCoupler(string parName, int address, int port, DataType unitType)
    {
      Unit unit = new Unit();
      unit.Name = parName;
      unit.Address = address;
      unit.Port = port;
      unit.type = unitType;
      Add2UnitList(unit, true);

      return unit;
    }

    /// <summary>
    /// Inserts u before the first unit whose name compares greater under the culture-sensitive
    /// string.Compare, so equal names go after the existing ones. Example: with names [A, C], B
    /// compares less than C at index 1, giving [A, B, C]. With sort false, or when no name is
    /// greater, u is appended.
    /// </summary>
    private void Add2UnitList(Unit u, bool sort)
    {
      int listLength;
      bool inserted = false;

      if (sort)
      {
        // simple sort into the list
        for (listLength = 0; listLength < lst.Count; listLength++)
        {
          if (string.Compare(u.Name, lst[listLength].Name) < 0)
          {
            lst.Insert(listLength, u);
            inserted = true;
            break;
          }
        }
      }

      if (!inserted)
      {
        lst.Add(u);
      }
    }


    public void ReadXml_Professional_v1(XmlTextReaderEx reader)
    {
      // Each attribute falls back to the current value when absent, so missing attributes keep the
      // field defaults or earlier settings.
      fadeInTime = reader.ReadAttrInt("FadeTime", fadeInTime);
      fadeOutTime = reader.ReadAttrInt("FadeOutTime", fadeOutTime);
      fadeRate = reader.ReadAttrInt("FadeRate", fadeRate);
      systemFailureLevel = reader.ReadAttrInt("LevelFailure", systemFailureLevel);
      powerOnLevel = reader.ReadAttrInt("LevelPowerOn", powerOnLevel);
      fadeOutTimePir = reader.ReadAttrInt("FadeOutTimePir", fadeOutTimePir);
      eBusGatewayDisplayMode = reader.ReadAttrInt("eBusDaliGatewayDisplayMode", eBusGatewayDisplayMode);
    }


    public void WriteXml_Professional_v1(XmlTextWriterEx writer, Configuration.ConfigType parConfigType)
    {
      // FadeTime carries fadeInTime, and the attribute names match those read by
      // ReadXml_Professional_v1. All attributes are written before the first Unit child, because
      // an XML writer requires attributes to precede child content.
      writer.WriteAttributeString("FadeTime", fadeInTime.ToString());
      writer.WriteAttributeString("FadeOutTime", fadeOutTime.ToString());
      writer.WriteAttributeString("FadeRate", fadeRate.ToString());
      writer.WriteAttributeString("FadeOutTimePir", fadeOutTimePir.ToString());
      writer.WriteAttributeString("LevelFailure", systemFailureLevel.ToString());
      writer.WriteAttributeString("LevelPowerOn", powerOnLevel.ToString());
      writer.WriteAttributeString("eBusDaliGatewayDisplayMode", eBusGatewayDisplayMode.ToString());

      for (int i = 0; i < Units.Count; i++)
      {
        writer.WriteStartElement("Unit");
        Units[i].WriteXml_Professional_v1(writer, parConfigType);
        writer.WriteEndElement();
      }
    }


    /// <summary>
    /// Parses one Port element. Its PortNumber is stamped on every unit found inside, and reading
    /// stops at the Port end tag or at end of input.
    /// </summary>
    public void ReadXml_Flexcon(XmlTextReaderEx reader, Configuration.ConfigType parConfigType)
    {
      bool              lLoop = false;
      Unit              lCoupler = null;
      Unit              lUnit = null;

      int               lPortNumber = 0;
      lPortNumber = reader.ReadAttrInt("PortNumber", lPortNumber);

      lLoop = reader.IsEmptyElement;
      while (!lLoop)
      {
        lLoop = !reader.Read();
        if (!lLoop)
        {
          switch (reader.NodeType)
          {
            case XmlNodeType.Element:
              switch (reader.Name)
              {
                case "Ballast":
                  lUnit = new Unit();
                  lUnit.ReadXmlBallast_Flexcon(reader, parConfigType);
                  lUnit.Port = lPortNumber;
                  // Appended directly rather than through Add2UnitList, so these units stay in
                  // file order.
                  Units.Add(lUnit);
                  break;

                case "CouplerDevice":
                  lCoupler = new Unit();
                  // A CouplerDevice only supplies a shared header and is not added to the list.
                  // Each following Coupler copies the most recent header, and a Coupler that comes
                  // before any CouplerDevice receives null.
                  lCoupler.ReadXmlCouplerHeader_Flexcon(reader, parConfigType);
                  lCoupler.Port = lPortNumber;
                  break;

                case "Coupler":
                  lUnit = new Unit();
                  lUnit.ReadXmlCoupler_Flexcon(reader, parConfigType);
                  lUnit.SetXmlCouplerHeader_Flexcon(lCoupler);
                  lUnit.Port = lPortNumber;
                  Units.Add(lUnit);
                  break;
              }
              break;

            case XmlNodeType.EndElement:
              if (reader.Name == "Port")
              {
                lLoop = true;
              }
              break;
          }
        }
      }
    }


    /// <summary>
    /// When filter is given, only the units it accepts are exported; a null filter exports every
    /// ballast and coupler. Units that are neither are not written.
    /// </summary>
    public void WriteXml_Flexcon(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, DaliUnit_Base daliUnit, Configuration.Filter filter, Expander expander)
    {
      int lPort = 0;
      int lCpt;
      string lKey = string.Empty;
      bool lTermUnitPresent = false;

      writer.WriteStartElement("Devices");

      Dictionary<string, List<Unit>>  lCouplerLst = new Dictionary<string, List<Unit>>();
      List<Unit>                      lBallastLst = new List<Unit>();

      foreach (Unit unit in Units)
      {
        // An exception raised while classifying one unit, for example by filter, is swallowed and
        // the loop moves on to the next unit.
        try
        {
          if (((null != filter) && filter(unit)) || (null == filter))
          {
            if (unit.IsCoupler())
            {
              // Couplers with the same GTIN and serial form one group, for example GTIN "123" and
              // serial "45" give the key "123-45". Each group is later written as one
              // CouplerDevice.
              lKey = unit.GTIN + "-" + unit.serial;
              if (!lCouplerLst.ContainsKey(lKey))
              {
                lCouplerLst.Add(lKey, new List<Unit>() );
              }
              lCouplerLst[lKey].Add(unit);
            }
            else if (unit.IsBallast())
            {
              lBallastLst.Add(unit);
            }
          }
        }
        catch
        {
        }
      }
      if (null != expander)
      {
        foreach (KeyValuePair<string, List<Unit>> de in lCouplerLst)
        {
          expander(de.Value);
        }
      }

      // Les coupleur doivent tjs avoir le meme Id Hw => si non trouver on prend le 1er
      foreach (KeyValuePair<string, List<Unit>> de in lCouplerLst)
      {
        // After this loop every member of a group shares the first member's idHW, and the first
        // member gets a new unique id if it had none. Example: idHW values ["", "X"] both become
        // the newly created id.
        for (lCpt = 0; lCpt < de.Value.Count; lCpt++)
        {
          if (lCpt == 0)
          {
            if (de.Value[lCpt].idHW.Length == 0)
            {
              Common.Global.data.CreateUniqueId(ref de.Value[lCpt].idHW, Const.CLASS_ID_coupler);
            }
          }
          else
          {
            if ((de.Value[lCpt].idHW.Length == 0) || (de.Value[lCpt].idHW != de.Value[0].idHW))
            {
              de.Value[lCpt].idHW = de.Value[0].idHW;
            }
          }
        }
      }

      // Ports 0 to Const.Port_Amount - 1 are always written, even when empty. The helpers also
      // report whether any exported unit sits on port -1.
      for (lPort = 0; lPort < Const.Port_Amount; lPort++)
      {
        writer.WriteStartElement("Port");
        writer.WriteAttributeString("PortNumber", lPort.ToString());
        lTermUnitPresent |= WriteXmlBallast_Flexcon(writer, parConfigType, lPort, lBallastLst, daliUnit);
        lTermUnitPresent |= WriteXmlCoupler_Flexcon(writer, parConfigType, lPort, lCouplerLst, daliUnit);
        writer.WriteEndElement();
      }

      // Board unit
      if (lTermUnitPresent)
      {
        // A Port -1 element is added only when the pass above saw an exported unit with Port -1.
        // The return values of this second pass are not used.
        writer.WriteStartElement("Port");
        writer.WriteAttributeString("PortNumber", "-1");
        WriteXmlBallast_Flexcon(writer, parConfigType, -1, lBallastLst, daliUnit);
        WriteXmlCoupler_Flexcon(writer, parConfigType, -1, lCouplerLst, daliUnit);
        writer.WriteEndElement();
      }

      writer.WriteEndElement();
    }


    /// <summary>
    /// Writes the ballasts on parPort. The return value is true when any ballast in the list has
    /// Port -1, whatever parPort is, so one pass over the ports is enough to detect such units.
    /// </summary>
    private bool WriteXmlBallast_Flexcon(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, int parPort, List<Unit> ballasts, DaliUnit_Base daliUnit)
    {
      bool lTermUnitPresent = false;

      foreach (Unit unit in ballasts)
      {
        if ((unit.Port == parPort) && unit.IsBallast())
        {
          unit.WriteXmlBallast_Flexcon(writer, parConfigType, daliUnit);
        }

        if (unit.Port == -1)
        {
          lTermUnitPresent = true;
        }
      }

      return lTermUnitPresent;
    }

    /// <summary>
    /// A group is written under the port of its first member, using that member's header, and all
    /// members are written inside it regardless of their own Port. Empty groups are skipped.
    /// </summary>
    private bool WriteXmlCoupler_Flexcon(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, int parPort, Dictionary<string, List<Unit>> parCouplers, DaliUnit_Base daliUnit)
    {
      bool lTermUnitPresent = false;
      foreach (KeyValuePair<string, List<Unit>> pair in parCouplers)
      {
        if (pair.Value.Count != 0)
        {
          if (pair.Value[0].Port == -1)
          {
            lTermUnitPresent = true;
          }
          if (pair.Value[0].Port == parPort)
          {
            writer.WriteStartElement("CouplerDevice");
            pair.Value[0].WriteXmlCouplerHeader_Flexcon(writer, parConfigType);
            foreach (Unit unit in pair.Value)
            {
              unit.WriteXmlCoupler_Flexcon(writer, parConfigType, daliUnit);
              if (unit.Port == -1)
              {
                lTermUnitPresent = true;
              }
            }
            writer.WriteEndElement();
          }
        }
      }

      return lTermUnitPresent;
    }
  }
}
