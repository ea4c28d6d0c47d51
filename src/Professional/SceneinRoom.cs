/*
 * Stores one scene's per-unit light settings for a room and converts it to and from two XML
 * layouts. Reading only fills roomId and idLevels, which is keyed by the unit id or name text
 * found in the file. ReadXmlFinalize must then run against the Configuration to resolve room and
 * to move each entry into levels, keyed by the resolved Unit. GetValue and both writers work from
 * levels and room only, so entries that were read but not finalized are not written. Both readers
 * clamp levels to 0–100.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

using Common;


namespace Professional
{
  public class SceneInRoom
  {
    public string Name
    {
      get { return name; }
      set { name = value; }
    }

    private string name = string.Empty;
    public string id = string.Empty;
    public Room room = null;
    public string roomId = string.Empty;
    /// <summary>
    /// levels is what GetValue and both writers use; idLevels is the raw read result, keyed by the
    /// text taken from the file.
    /// </summary>
    public Dictionary<Unit, SceneData> levels = new Dictionary<Unit, SceneData>();
    public Dictionary<string, SceneData> idLevels = new System.Collections.Generic.Dictionary<string, SceneData>();

    public SceneInRoom()
    {
      Common.Global.data.CreateUniqueId(ref id, Const.CLASS_ID_scene);
    }

    /// <summary>
    /// Returns the stored level for parUnit, or -1 when the unit has no entry. -1 lies outside the
    /// 0–100 range the readers store, so it signals that the unit is not in this scene.
    /// </summary>
    public double GetValue(Unit parUnit)
    {
      double            lRet = -1;

      if (levels.ContainsKey(parUnit))
      {
        lRet = levels[parUnit].level;
      }

      return lRet;
    }


    public bool ReadXml_Professional_v1(XmlTextReaderEx reader)
    {
      bool              lRet = true;
      bool              lLoop = false;

      double            lLevel = Const.SceneDefault;
      // Unlike lLevel, the flags, colour temperature and RGB values are declared once for the
      // whole scene and passed as defaults to each Level. A Level that omits one of those
      // attributes therefore inherits the previous Level's value, or the Const default for the
      // first Level.
      bool              lDontChangeLevel = false;

      int               lRed = Const.Color_Red;
      int               lGreen = Const.Color_Green;
      int               lBlue = Const.Color_Blue;
      bool              lDontChangeRGB   = false;

      double            lCt  = Const.Color_Temperature;
      bool              lDontChangeCt   = false;

      string            lTmpId;

      reader.ReadAttrString("Name", ref name, name);
      reader.ReadAttrString("Id", ref id, id);

      roomId = string.Empty;
      reader.ReadAttrString("Room", ref roomId, roomId);

      // Reading stops at the SceneInRoom end tag or at end of input. An empty element skips the
      // loop and leaves both dictionaries as they were.
      lLoop = reader.IsEmptyElement;
      while (!lLoop)
      {
        lLoop = !reader.Read();
        if (!lLoop)
        {
          switch (reader.NodeType)
          {
            // on detecte un item ouvrant ex : <Article> ou <Article attribu="..."/> 
            case XmlNodeType.Element:
              switch (reader.Name)
              {
                case "Levels":
                  // The dictionaries are emptied only when a Levels element appears, so a
                  // SceneInRoom with no Levels child keeps whatever entries it held before.
                  levels.Clear();
                  idLevels.Clear();
                  break;

                case "Level":
                  {
                    // Each Level starts from 255, so a missing Value becomes the maximum after
                    // clamping: 255 → 100. Value="-5" → 0, and Value="42.5" stays 42.5.
                    lLevel = 255;
                    lTmpId = string.Empty;
                    reader.ReadAttrString("Id", ref lTmpId, lTmpId);
                    // When Id is absent, Name is used instead. The text found becomes the idLevels
                    // key, and ReadXmlFinalize later tries it first as an id and then as a name.
                    if (lTmpId.Length == 0)
                    {
                      reader.ReadAttrString("Name", ref lTmpId, lTmpId);
                    }
                    reader.ReadAttrDouble("Value", ref lLevel, lLevel);
                    lLevel = Math.Min(100, lLevel);
                    lLevel = Math.Max(0, lLevel);
                    lDontChangeLevel = reader.ReadAttrBool("DontChangeLevel", lDontChangeLevel);

                    reader.ReadAttrDouble("ColorTemperature", ref lCt, lCt);
                    lDontChangeCt = reader.ReadAttrBool("DontChangeColorTemperature", lDontChangeCt);

                    reader.ReadAttrInt("Red", ref lRed, lRed);
                    reader.ReadAttrInt("Green", ref lGreen, lGreen);
                    reader.ReadAttrInt("Blue", ref lBlue, lBlue);
                    lDontChangeRGB = reader.ReadAttrBool("DontChangeRGB", lDontChangeRGB);

                    // A Level with neither Id nor Name is read but dropped. A repeated key reuses
                    // the same SceneData, so the last Level with that key wins.
                    if (lTmpId.Length != 0)
                    {
                      SceneData lDto = null;

                      if (idLevels.ContainsKey(lTmpId))
                      {
                        lDto = idLevels[lTmpId];
                      }
                      else
                      {
                        lDto = new SceneData();
                        idLevels.Add(lTmpId, lDto);
                      }
                      lDto.level = lLevel;
                      lDto.dontChangeLevel = lDontChangeLevel;
                      lDto.colorTemperature = lCt;
                      lDto.dontChangeColorTemperature = lDontChangeCt;
                      lDto.red = lRed;
                      lDto.green = lGreen;
                      lDto.blue = lBlue;
                      lDto.dontChangeRGB = lDontChangeRGB;
                    }
                  }
                  break;
              }
              break;

            // on detecte un item fermant ex </Article>
            case XmlNodeType.EndElement:
              if (reader.Name == "SceneInRoom")
              {
                lLoop = true;
              }
              break;
          }
        }
      }

      return lRet;
    }


    public void WriteXml_Professional_v1(XmlTextWriterEx writer)
    {
      // Levels and colour temperatures are formatted with the en-US culture and "G" format, so the
      // decimal separator is a dot whatever the current culture.
      CultureInfo lCulture = new CultureInfo("en-us");

      // Only attributes and the Levels child are written, so the caller must already have opened
      // the enclosing element and must close it afterwards.
      writer.WriteAttributeString("Name", name);
      writer.WriteAttributeString("Id", id);
      writer.WriteAttributeString("Room", (null != room) ? room.id : "");
      writer.WriteStartElement("Levels");
      foreach (KeyValuePair<Unit, SceneData> dto in levels)
      {
        if (null != dto.Key)
        {
          writer.WriteStartElement("Level");
          // Both Id and Name are written, so the reader's Id-then-Name handling and the finalize
          // step's name lookup have something to fall back on.
          writer.WriteAttributeString("Id", dto.Key.Id);
          writer.WriteAttributeString("Name", dto.Key.Name);
          writer.WriteAttributeString("Value", dto.Value.level.ToString("G", lCulture));
          writer.WriteAttributeString("DontChangeLevel", dto.Value.dontChangeLevel.ToString());
          writer.WriteAttributeString("ColorTemperature", dto.Value.colorTemperature.ToString("G", lCulture));
          writer.WriteAttributeString("DontChangeColorTemperature", dto.Value.dontChangeColorTemperature.ToString());

          writer.WriteAttributeString("Red", dto.Value.red.ToString());
          writer.WriteAttributeString("Green", dto.Value.green.ToString());
          writer.WriteAttributeString("Blue", dto.Value.blue.ToString());
          writer.WriteAttributeString("DontChangeRGB", dto.Value.dontChangeRGB.ToString());

          writer.WriteEndElement();
        }
      }
      writer.WriteEndElement();
    }

    public void ReadXmlFinalize(Configuration parConfig)
    {
      Unit lUnit = null;

      // Recuperation du groupe a partir de son id
      // ou à défaut de son nom (fonction de comptabilté mais peu de chance que ça joue un jour 
      // car ça implique que les ids soient différents et les noms soient identiques)
      room = parConfig.RoomGetById(roomId);
      if (null == room)
      {
        room = parConfig.RoomGet(roomId);
      }

      // levels is not cleared here, so entries for units that do not appear in idLevels remain as
      // they were.
      SceneData lDto;

      // on récupère les actions issusdu fichier xml
      // on les sotuect en fonction des lampes
      foreach (KeyValuePair<string, SceneData> dto in idLevels)
      {
        if (null != dto.Key)
        {
          // recuperation de la lampe a partir de son id
          // si elle n'existe pas on essait de récupéer par son nom
          lUnit = parConfig.UnitGetById(dto.Key);
          if (null == lUnit)
          {
            lUnit = parConfig.UnitGet(dto.Key);
          }

          // Entries whose key resolves neither as an id nor as a name are left out of levels, so
          // GetValue does not return them and neither writer emits them.
          if (null != lUnit)
          {
            // on ajoute à la liste des actions de la lampe l'action qu'il vient de trouver
            lDto = new SceneData();
            // When two idLevels keys resolve to the same Unit, for example one by id and one by
            // name, they share one SceneData. Whichever is enumerated later overwrites the other's
            // values.
            if (levels.ContainsKey(lUnit))
            {
              lDto = levels[lUnit];
            }
            else
            {
              lDto = new SceneData();
              levels.Add(lUnit, lDto);
            }

            lDto.level = dto.Value.level;
            lDto.dontChangeLevel = dto.Value.dontChangeLevel;
            lDto.colorTemperature = dto.Value.colorTemperature;
            lDto.dontChangeColorTemperature = dto.Value.dontChangeColorTemperature;

            lDto.red = dto.Value.red;
            lDto.green = dto.Value.green;
            lDto.blue = dto.Value.blue;
            lDto.dontChangeRGB = dto.Value.dontChangeRGB;
          }
        }
      }
    }

    // <Scene Id="0" Name="TEST">
    // <Ballast IdRef="2381" Level="254" />
    // </Scene>
    public bool ReadXml_Flexcon(XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
    {
      bool              lRet = true;
      bool              lLoop = false;
      double            lLevel = Const.SceneDefault;
      string            lTmpId;

      reader.ReadAttrString("Id", ref id, id);
      reader.ReadAttrString("Name", ref name, name);

      // Unlike the Professional reader, both dictionaries are cleared at once. roomId is set to
      // the fixed default room id, because this reader takes no room attribute.
      levels.Clear();
      idLevels.Clear();
      roomId = Const.Flexcon_DefaultRoom_Id;

      lLoop = reader.IsEmptyElement;
      while (!lLoop)
      {
        lLoop = !reader.Read();
        if (!lLoop)
        {
          switch (reader.NodeType)
          {
            // on detecte un item ouvrant ex : <Article> ou <Article attribu="..."/> 
            case XmlNodeType.Element:
              switch (reader.Name)
              {
                case "Ballast":
                  // Level is clamped to 0–100 as in the Professional format, so Level="254" in the
                  // sample above is stored as 100. A Ballast without Level also becomes 100, and
                  // one without IdRef is ignored.
                  lLevel = 255; 
                  lTmpId = string.Empty;

                  reader.ReadAttrString("IdRef", ref lTmpId, lTmpId);
                  reader.ReadAttrDouble("Level", ref lLevel, lLevel);
                  lLevel = Math.Min(100, lLevel);
                  lLevel = Math.Max(0, lLevel);
                  if (lTmpId.Length != 0)
                  {
                    SceneData   lDto;

                    if (idLevels.ContainsKey(lTmpId))
                    {
                      // A repeated IdRef only updates the level. A new entry gets dontChangeLevel
                      // false, and its colour fields are not set here.
                      idLevels[lTmpId].level = lLevel;
                    }
                    else
                    {
                      lDto = new SceneData();
                      lDto.level = lLevel;
                      lDto.dontChangeLevel = false;
                      idLevels.Add(lTmpId, lDto);
                    }
                  }
                  break;
              }
              break;

            // on detecte un item fermant ex </Article>
            case XmlNodeType.EndElement:
              if (reader.Name == "Scene")
              {
                lLoop = true;
              }
              break;
          }
        }
      }

      return lRet;
    }


    /// <summary>
    /// Unlike WriteXml_Professional_v1, this opens and closes its own Scene element and writes
    /// Ballast entries directly under it. Each entry carries only IdRef and Level; colour data and
    /// the room are not written.
    /// </summary>
    public void WriteXml_Flexcon(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, Configuration parConfig)
    {
      CultureInfo       lCulture = new CultureInfo("en-us");

      writer.WriteStartElement("Scene");
      writer.WriteAttributeString("Id", id);
      writer.WriteAttributeString("Name", name);

      foreach (KeyValuePair<Unit, SceneData> dto in levels)
      {
        if (null != dto.Key)
        {
          writer.WriteStartElement("Ballast");
          writer.WriteAttributeString("IdRef", dto.Key.id);
          writer.WriteAttributeString("Level", dto.Value.level.ToString("G", lCulture));
          writer.WriteEndElement();
        }
      }
      writer.WriteEndElement();
    }
  }
}
