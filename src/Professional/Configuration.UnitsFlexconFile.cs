using System;
using System.IO;
using System.Xml;
using Common;
using System.Collections.Generic;
using LogbookTypes = Common.Interfaces.LogbookTypes;
using DaliCommunication;
using System.Windows.Forms;

namespace Professional
{
  /// <summary>
  /// Holds a complete configuration (BE) with all elements:
  ///  * BE properties
  ///  * Units (Ballast, Coupler, ..#)
  ///  * Groups (only for DaliUsb configurations)
  ///  * Scenes (only for Flexcon configurations)
  ///  * ActionMapping (only for Flexcon configurations)
  /// </summary>
  public partial class Configuration
  {
    /// <summary>
    /// The type of the application how to use the configuration:
    /// for office zones or for industry zones.
    /// 
    /// Only a hint which kind of application the configuration represents.
    /// </summary>
    public enum ApplicationTypeType
    { 
        /// <summary>
        /// Configuration for office zones.
        /// </summary>
        Office,

        /// <summary>
        /// Configuration for industry zones.
        /// </summary>
        Industry
    }

    #region Functions
    /// <summary>
    /// Removes the unit's level from every scene of the room, or from all scenes when the room is
    /// null. A null unit does nothing.
    /// </summary>
    public void UnitRemoveFromScene(Room parRoom, Unit parUnit)
    {
      foreach (SceneInRoom sir in this.sirList)
      {
        if ((parRoom == null) || ((parRoom != null) && (sir.room == parRoom)) )
        {
          if (parUnit != null)
          {
            if (sir.levels.ContainsKey(parUnit))
            {
              sir.levels.Remove(parUnit);
            }
          } 
        }
      }
    }

    /// <summary>
    /// Removes a scene from all rooms.
    /// </summary>
    /// <param name="parSceneId">Scene ID to remove.</param>
    /// <returns>true, if a configuration was removed.</returns>
    public bool SceneRemoveById(string parSceneId)
    {
      int i, j;
      bool found = false;

      // Runs backwards because RemoveAt shifts later items down; every scene whose id matches
      // without regard to case is removed, not just the first one.
      for (i = sirList.Count - 1; i >= 0; i--)
      {
        // Ids are compared without regard to case, both here and in the action items below.
        if (String.Compare(sirList[i].id, parSceneId, true) == 0)
        {
          sirList.RemoveAt(i);
          found = true;
        }
      }

      foreach (action ac in actionList)
      {
        foreach (ActionItem ai in ac.items)
        {
          // Walks the scene slots from the last index down, so shifting later entries left never
          // moves an unchecked slot into an index the loop has already passed.
          for (i = ai.SceneList.GetLength(0) - 1; i >= 0; i--)
          {
            if (ai.SceneList[i] != null)
            {
              if (String.Compare(ai.SceneList[i].id, parSceneId, true) == 0)
              {
                // Closes the gap by moving every later non-null entry one slot to the left; the
                // last slot becomes null. Example with four slots A, X, B, null and X removed: the
                // result is A, B, null, null. Because a null slot stops nothing, entries after a
                // gap are also moved.
                for (j = i; j < ai.SceneList.GetLength(0); j++)
                {
                  if (j != ai.SceneList.GetLength(0) - 1)
                  {
                    ai.SceneList[j] = ai.SceneList[j + 1];
                  }
                  else
                  {
                    ai.SceneList[j] = null;
                  }
                }
              }
            }
          }
        }
      }
      // The return value reports only removals from the scene list; clearing references in action
      // items does not set it.
      return found;
    }

    /// <summary>
    /// Copy a scene and insert the copy into the configuration.
    /// </summary>
    /// <param name="parSceneId">Id of scene to copy.</param>
    /// <returns>Id of new scene.</returns>
    public string SceneCopyById(string parSceneId)
    {
      // Stays empty when the source scene is not found, so callers get an empty id rather than
      // null.
      string id="";
      SceneInRoom srcSir = SceneGetById(parSceneId);

      if (srcSir != null)
      {
        SceneInRoom newSir = new SceneInRoom();
        id = newSir.id;

        // The copy gets a newly generated name instead of the source name and keeps the same room.
        newSir.Name = NameCreate(DataType.Scene, "");
        newSir.room = srcSir.room;

        SceneData newSiR;
        foreach (KeyValuePair<Unit,SceneData> sd in srcSir.levels)
        {
          // Each level is copied through the SceneData constructor, so changing the copy's levels
          // does not touch the source scene; the unit keys are shared.
          newSiR = new SceneData(sd.Value);
          newSir.levels.Add(sd.Key, newSiR);
        }
        sirList.Add(newSir);
      }
      return id;
    }

    /// <summary>
    /// Only ballasts get scene levels. A unit already present in a scene keeps its level, so
    /// calling this again adds nothing twice.
    /// </summary>
    public void UnitAdd2Scenes(Unit parUnit, Room parRoom)
    {
      if ((parUnit != null) && (parUnit.IsBallast()))
      {
        foreach (SceneInRoom sir in this.sirList)
        {
          if (sir.room == parRoom)
          {
            if (!sir.levels.ContainsKey(parUnit))
            {
              SceneData sd = new SceneData();
              sir.levels.Add(parUnit, sd);
            }
          }
        }
      }
    }

    public void UnitAdd2Group(Group parGroup, Unit parBallast)
    {
      if ((parGroup != null) && (parBallast != null))
      {
        parGroup.AddBallast(parBallast, true);
      }
    }

    /// <summary>
    /// Adds an unit to a room.
    /// </summary>
    /// <param name="parUnit">Unit to add.</param>
    /// <param name="parRoom">Room where to add the unit.</param>
    /// <param name="parPosX">x position in the displayed room.</param>
    /// <param name="parPosY">y position in the displayed room.</param>
    /// <param name="parWidth">Width in the displayed room.</param>
    /// <param name="parHeigth">Height in the displayed room.</param>
    /// <returns>returns true if added.</returns>
    public bool UnitAdd2Room(Unit parUnit, Room parRoom, float parPosX, float parPosY, float parWidth, float parHeigth)
    {
      bool added = false;
      RoomUnit ru = null;

      if ((parRoom != null) && (parUnit != null))
      {
          // A unit is placed in a room at most once; a second call returns false and leaves the
          // existing position alone.
          if (parRoom.isUnitInRoom(parUnit) == false)
        {
          ru = new RoomUnit();
          ru.unit = parUnit;
          ru.pos.Y = parPosY;
          ru.pos.X = parPosX;
          ru.pos.Width = parWidth;
          ru.pos.Height = parHeigth;

          parRoom.Units.Add(ru);
          added = true;
        }
      }
      return added;
    }

    /// <summary>
    /// Adds an unit to a room.
    /// </summary>
    /// <param name="parUnit">Unit to add.</param>
    /// <param name="parRoom">Room where to add the unit.</param>
    /// <returns>returns true if added.</returns>
    public bool UnitAdd2Room(RoomUnit parUnit, Room parRoom)
    {
      bool added = false;
      RoomUnit ru = null;

      if ((parRoom != null) && (parUnit != null))
      {
          if (parRoom.isUnitInRoom(parUnit.unit) == false)
        {
          // Builds a new RoomUnit from the given one so the room never keeps the caller's
          // instance; only the unit reference and the position are taken over.
          ru = new RoomUnit();
          ru.unit = parUnit.unit;
          ru.pos.Y = parUnit.pos.Y;
          ru.pos.X = parUnit.pos.X;
          ru.pos.Width = parUnit.pos.Width;
          ru.pos.Height = parUnit.pos.Height;

          parRoom.Units.Add(ru);
          added = true;
        }
      }
      return added;
    }

    public Unit UnitGet(string parName)
    {
      Unit unit = null;
      int index;

      index = this.UnitIndexGet(parName);
      if (index != -1)
      {
        unit = this.unitList.Units[index];
      }
      return unit;
    }

    /// <summary>
    /// Search for an unit in the complete configuration with unit ID
    /// </summary>
    /// <param name="parId">Id of the unit.</param>
    /// <returns>The found unit or NULL if not found.</returns>
    public Unit UnitGetById(string parId)
    {
      Unit unit = null;

      foreach (Unit u in unitList.Units)
      {
        if (String.Compare(u.id, parId, true) == 0)
        {
          unit = u;
          break;
        }
      }
      return unit;
    }

    /// <summary>
    /// Search for a ballast in the complete configuration with address and port
    /// </summary>
    /// <param name="parAddress">Address of the ballast.</param>
    /// <param name="parPort">Port of the ballast.</param>
    /// <returns>The found unit or NULL if not found.</returns>
    public Unit BallastGetByAddress(int parAddress, int parPort)
    {
      Unit unit = null;

      foreach (Unit u in unitList.Units)
      {
        if ((u.Address == parAddress) && (u.Port == parPort) && (u.IsBallast()))
        {
          unit = u;
          break;
        }
      }
      return unit;
    }

    public Unit CouplerGetByAddress(int parAddress, int parPort, int parChannel)
    {
      Unit unit = null;
      int channel;

      // A channel of 0 or 255 is treated as channel 1. Example: CouplerGetByAddress(5, 0, 255)
      // finds the coupler on channel 1 at address 5.
      channel = (parChannel == 0) || (parChannel == 255) ? 1 : parChannel;
      foreach (Unit u in unitList.Units)
      {
        // Couplers in any state other than Enabled, Failure or Disabled are never matched, even
        // when address, port and channel agree.
        if ((u.Address == parAddress) && 
            (u.Port == parPort) && 
            ((u.state == Unit.unitState.Enabled) || (u.state == Unit.unitState.Failure) || (u.state == Unit.unitState.Disabled)) && 
            (u.channel == channel) && 
            (u.IsCoupler()))
        {
          unit = u;
          break;
        }
      }
      return unit;
    }

    /// <summary>
    /// Names are matched without regard to case, and the first match wins.
    /// </summary>
    public int UnitIndexGet(string name)
    {
      int index = -1;
      for (int i = 0; i < this.unitList.Units.Count; i++)
      {
        if (String.Compare(this.unitList.Units[i].Name, name, true) == 0 )
        {
          index = i;
          break;
        }
      }
      return index;
    }

    public int UnitIndexGet(Unit parUnit)
    {
      int index = -1;

      for (int i = 0; i < unitList.Units.Count; i++)
      {
        if (unitList.Units[i] == parUnit)
        {
          index = i;
          break;
        }
      }
      return index;
    }

    /// <summary>
    /// Searches for a coupler (switching nodes)
    /// 
    /// Searching based on coupler id and serial number; if found the node with index 1 is returned
    /// with the switching mode.
    /// 
    /// This function is only used by Flexcon configurations.
    /// </summary>
    /// <param name="parCouplerId">Coupler ID to search for</param>
    /// <param name="parMode">switching mode; returned</param>
    /// <returns>uni, if found</returns>
    public Unit GetSwitchingCoupler(string parCouplerId, ref Unit.couplerLedSwitchMode parMode)
    {
      Unit unit = null;
      Unit unitBase = null;
      
      // The mode is always set to displayValue before the search; the search never changes it, so
      // callers get displayValue even when a unit is found.
      parMode = Unit.couplerLedSwitchMode.displayValue;

      unitBase = UnitGetById(parCouplerId);
      if (unitBase != null)
      {
        // Device index 0 is returned at once. Otherwise the unit with index 0 that shares serial
        // and GTIN is searched; when none exists the result is null.
        if (unitBase.deviceIndex == 0)
        {
          unit = unitBase;
        }
        else
        {
          foreach (Unit u in unitList.Units)
          {
            if (u.IsCoupler())
            {
              if ((u.serial == unitBase.serial) && (u.GTIN == unitBase.GTIN))
              {
                if (u.deviceIndex == 0)
                {
                  unit = u;
                  break;
                }
              }
            }
          }
        }
      }
      return unit;
    }

    /// <summary>
    /// Search for June type unit with same serial number.
    /// </summary>
    /// <param name="parUnit"></param>
    public Unit FindUnitSameSerial(Unit parUnit)
    {
      Unit fndUnit = null;
      DataType searchType = DataType.None;

      // Only PIR and brightness sensors have a partner type. For any other type searchType stays
      // None, so only a unit of type None can match.
      switch (parUnit.type)
      {
        case DataType.PirSensor: 
          searchType = DataType.BrightnessSensor;
          break;
        case DataType.BrightnessSensor:
          searchType = DataType.PirSensor;
          break;
      }

      foreach (Unit u in unitList.Units)
      {
        // The serial is compared without regard to case but the GTIN exactly; a different device
        // index keeps the unit from matching itself.
        if ((parUnit.GTIN == u.GTIN) && 
            (String.Compare(parUnit.serial, u.serial, true) == 0) &&
            (parUnit.deviceIndex != u.deviceIndex) &&
            (u.type == searchType) )
        {
          fndUnit = u;
          break;
        }
      }
      return fndUnit;
    }


    public void UnitRemove(Unit parUnit)
    {
      // The index is taken before cleanup starts, so the removal at the end uses the unit's
      // position in the list as it was on entry.
      int index = this.UnitIndexGet(parUnit);
      // References in groups, conditions, action mappings and scenes are removed before the unit
      // itself, so nothing still points to a unit that is no longer in the list.
      UnitRemoveFromRoomGroup(parUnit);
      UnitRemoveFromCondition(parUnit);
      UnitRemoveFromActionMapping(parUnit, null);
      UnitRemoveFromScene(null, parUnit);

      // Runs for every room after all references are gone.
      foreach (Room r in RoomList)
      {
        if (r != null)
        {
          CleanUpRoomUnit(r);
        }
      }

      if (index != -1)
      {
        this.UnitList.Units.RemoveAt(index);
      }
    }

    public void CouplerRemoveFromRoom(Unit parUnit, Room parRoom)
    {
      bool unitUsed = false;

      if (parUnit != null)
      {
        unitUsed = UnitRemoveFromActionMapping(parUnit, null);
      }
    }


    public void UnitNameChange(string parOldName, string parNewName)
    {
      foreach (Unit u in UnitList.Units)
      {
        // The old name is compared with case, unlike in UnitIndexGet, and every unit with that
        // name is renamed.
        if (parOldName == u.Name)
        {
          u.Name = parNewName;
        }
      }
    }

    /// <summary>
    /// Checks if an unit is already added to room.
    /// </summary>
    /// <param name="parRoom">Room to check.</param>
    /// <param name="parUnit">Unit to check.</param>
    /// <returns>true if already added.</returns>
    public bool UnitAlreadyInRoom(Room parRoom, Unit parUnit)
    {
      bool result = false;

      if (parRoom != null)
      {
          result = parRoom.isUnitInRoom(parUnit);
      }
      return result;
    }

    /// <summary>
    /// Checks if unit is used in other rooms.
    /// </summary>
    /// <param name="parRoom">Room to skip in check, where unit should be added.</param>
    /// <param name="parUnit">Unit to check.</param>
    /// <returns></returns>
    public bool UnitUsedInOtherRoom(Room parRoom, Unit parUnit)
    {
      bool result = false;

      foreach (Room room in this.RoomList)
      {
        // The room passed in is skipped, so a unit that is only in that room counts as unused. A
        // null room checks all rooms.
        if (room != parRoom)
        {
            if (room.isUnitInRoom(parUnit))
          {
            result = true;
            break;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Runs backwards because groups and ballast entries are removed inside the loop. Every group
    /// left without ballasts is deleted, including groups that were already empty before this call.
    /// </summary>
    public void UnitRemoveFromRoomGroup(Unit parUnit)
    {
      //  make group empty
      for (int item = GroupList.Count - 1; item >= 0; item--)
      {
        for (int ballast = GroupList[item].Ballasts.Count - 1; ballast >= 0; ballast--)
        {
          if (GroupList[item].Ballasts[ballast] == parUnit)
          {
            GroupList[item].Ballasts.RemoveAt(ballast);
          }
        }
        if (GroupList[item].Ballasts.Count == 0)
        {
          GroupRemove(GroupList[item]);
        }
      }
    }

    public bool UnitRemoveFromActionMapping(Unit parUnit, ActionMapping parActionMapping)
    {
      int am, coupler;
      bool found = false;
      List<Room> roomList = new List<Room>();

      if (parUnit != null)
      {
        for (am = AmList.Count - 1; am >= 0; am--)
        {
          for (coupler = AmList[am].Couplers.Count - 1; coupler >= 0; coupler--)
          {
            // A null action mapping removes the coupler from all mappings; otherwise only from the
            // one given.
            if (((parActionMapping == null) || (parActionMapping == AmList[am])) &&
                (AmList[am].Couplers[coupler].coupler == parUnit))
            {
              AmList[am].Couplers.RemoveAt(coupler);
              roomList.Add(AmList[am].room);
              found = true;
            }

            // found stays true once it is set, so every later pass through this loop, including
            // passes for other mappings, runs the sensor and reference ballast cleanup again.
            if (found)
            {
              // #5710
              if (AmList[am].RegulationSettings.LightSensorList.Contains(parUnit))
              {
                AmList[am].RegulationSettings.LightSensorList.Remove(parUnit);
              }
              AmList[am].CheckReferenceBallast(this, null);
            }
          }
          // A mapping with no couplers and no groups left is removed. This also sets found to true
          // when the unit was not in it.
          if ((AmList[am].Couplers.Count == 0) &&
              (AmList[am].Groups.Count == 0))
          {
            ActionMappingRemove(AmList[am]);
            found = true;
          }
          // roomList grows with each removal, so rooms collected for earlier mappings are cleaned
          // up again on later passes.
          foreach (Room r in roomList)
          {
            if (r != null)
            {
              CleanUpRoomUnit(r);
            }
          }
        }
      }
      return found;
    }

    public void UnitRemoveFromCondition(Unit parUnit)
    {
      foreach (Condition cond in CondList)
      {
        foreach (ConditionItem ci in cond.condItems)
        {
          // Only switch conditions hold a coupler. The condition item stays and only the reference
          // is cleared to null.
          if ((ci.Type == ConditionItem.ConditionType.Switch) && (ci.Coupler == parUnit))
          {
            ci.Coupler = null;
          }
        }
      }
    }

    /// <summary>
    /// Sets the actual output level of a ballast to a specified value.
    /// </summary>
    /// <param name="parId">ID of the ballast where to set the actual output level.</param>
    /// <param name="parLevel">level, 0..254 are only allowed setting</param>
    /// <param name="connectedUnit">DALI unit</param>
    public void BallastLevelSet(string parId, int parLevel, DaliUnit_Base connectedUnit)
    {
      Unit u = UnitGetById(parId);
      if (u != null)
      {
        List<daliCmdEntry> cmds = new List<daliCmdEntry>();
        // The level is cast to byte; values above 255 wrap around, for example 300 becomes 44. The
        // summary allows only 0 to 254.
        cmds.Add(new daliCmdEntry((byte)u.Address, (byte)parLevel, SendMode.DirectArcPowerCmd | SendMode.Send2Address, (byte)u.Port));
        // The last argument of SendDaliCmdLst is the connected device the command list is sent
        // through.
        Common.Global.data.SendDaliCmdLst(cmds, u.Port, true, connectedUnit);
      }
    }

    /// <summary>
    /// Reads the actual output level of a ballast.
    /// </summary>
    /// <param name="parId">ID of the ballast where to read the actual output level.</param>
    /// <param name="connectedUnit">DALI unit</param>
    public int BallastLevelGet(string parId, DaliUnit_Base connectedUnit)
    {
      int level = 0;
      Unit u = UnitGetById(parId);
      ValidUInt16 value = new ValidUInt16();
      List<daliCmdEntry> cmds = new List<daliCmdEntry>();

      if (u != null)
      {
        // The answer is written into value through DlgValueSet. Reading value.Valid right after
        // the send only works if SendDaliCmdLst waits for the answer.
        cmds.Add(new daliCmdEntry((byte)u.Address, (byte)160, SendMode.Send2Address, (byte)u.Port, new DaliSequenceReplyEventHandler(Common.Global.data.DlgValueSet), value));
        Common.Global.data.SendDaliCmdLst(cmds, (byte)u.Port, true, connectedUnit);
        //If we received a valid level, we return it. If not we return level "0".
        if (value.Valid)
        {
            // Without a valid answer, or when the unit is not found, the result is 0, which cannot
            // be told apart from a real level of 0.
            level = value.Wert;
        }
      }
      return level;
    }

    /// <summary>
    /// Returns the unit for the Leds on the coupler/juno.
    /// </summary>
    /// <param name="parId">ID of unit being clicked (coupler with 1 channel or sensor)..</param>
    public Unit GetCouplerWithLed(string parId)
    {
      Unit u = UnitGetById(parId);
      Unit res = null;

      if (u != null)
      {
        // A PIR sensor carries the LEDs itself. For a brightness sensor the PIR unit with the same
        // serial is used. Every other type, including couplers, gives null, so the LED methods do
        // nothing for them.
        switch (u.type)
        {
          case DataType.PirSensor:
            res = u;
            break;
          case DataType.BrightnessSensor:
            //search for the device number 0 device to get the led functionality.
            res = FindUnitSameSerial(u);
            break;
        }
      }
      return res;
    }

    /// <summary>
    /// Switch ON/OFF the Led for the coupler/juno.
    /// </summary>
    /// <param name="parId">ID of unit being clicked (coupler with 1 channel or sensor)..</param>
    /// <param name="parEnable">true = ON, false = OFF.</param>
    /// <param name="connectedUnit">DALI unit</param>
    public void CouplerLedSet(string parId, bool parEnable, DaliUnit_Base connectedUnit)
    {
      Unit u = GetCouplerWithLed(parId);
      List<daliCmdEntry> cmds = new List<daliCmdEntry>();
      
      if (u != null)
      {
        // First the on or off value is sent as a command without an address, then a command to the
        // unit's own address. The order must stay as it is.
        cmds.Add(new daliCmdEntry((byte)163, 0xFF, parEnable ? (byte)0x01 : (byte)0x00, SendMode.None, (byte)u.Port));
        cmds.Add(new daliCmdEntry((byte)u.Address, (byte)195, 0x00, SendMode.Send2Address, (byte)u.Port));
        Common.Global.data.SendDaliCmdLst(cmds, u.Port, true, connectedUnit);
      }
    }

    /// <summary>
    /// Get the Led state of the first device (0) on the sensor/juno.
    /// </summary>
    /// <param name="parId">ID of unit for that the command should be sent..</param>
    /// <param name="connectedUnit">DALI unit</param>
    public bool CouplerLedGet(string parId, DaliUnit_Base connectedUnit)
    {
      bool result = false;
      Unit u = GetCouplerWithLed(parId);
      List<daliCmdEntry> cmds = new List<daliCmdEntry>();
      ValidUInt16 value = new ValidUInt16();

      if (u != null)
      { 
        cmds.Add(new daliCmdEntry((byte)u.Address, (byte)196, 0x00, SendMode.Send2Address, (byte)u.Port, new DaliSequenceReplyEventHandler(Common.Global.data.DlgValueSet), value));
        Common.Global.data.SendDaliCmdLst(cmds, (byte)u.Port, true, connectedUnit);
        if (value.Valid)
        {
          // Any value other than zero counts as on. A missing answer counts as off.
          result = value.Wert != 0x00;
        }
      }
      return result;
    }

    /// <summary>
    /// Set coupler/juno to identify mode.
    /// </summary>
    /// <param name="parUnit">Unit to set in identify mode.</param>
    /// <param name="connectedUnit">DALI unit</param>
    public void CouplerSet4Identify(Unit parUnit, DaliUnit_Base connectedUnit)
    {
      List<daliCmdEntry> cmds = new List<daliCmdEntry>();

      if (parUnit != null)
      {
        // Light sensors are skipped even when they count as couplers.
        if ((parUnit.IsCoupler()) && (!(parUnit.IsLightSensor()))) // need to be coupler; especially for backscan where it will also be a pir sensor
        {
          // clear the id / bus number / enable cmd
          parUnit.tmpConfigurationId.ValidWert = 0;
          parUnit.tmpSignalEnable.ValidWert = 0;
          // Devices with version 1 or lower use other command codes than later versions, and they
          // do not get the channel byte.
          if (parUnit.daliVersion <= 1)
          {
            cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)192, (byte)147, SendMode.Send2Address, (byte)parUnit.Port, new DaliSequenceReplyEventHandler(Common.Global.data.DlgValueSet), parUnit.tmpSignalEnable));

            if (parUnit.IsButton())
            {
              cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)198, 0x00, SendMode.Send2Address | SendMode.ValueAdd, (byte)parUnit.Port, new DaliSequenceReplyEventHandler(Common.Global.data.DlgValueSet), parUnit.tmpConfigurationId));
              cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)192, (byte)152, SendMode.Send2Address | SendMode.ValueAdd, (byte)parUnit.Port, new DaliSequenceReplyEventHandler(Common.Global.data.DlgValueSet), parUnit.tmpConfigurationId));
            }
          }
          else
          {
            cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)204, (byte)parUnit.channel, SendMode.Send2Address, (byte)parUnit.Port, new DaliSequenceReplyEventHandler(Common.Global.data.DlgValueSet), parUnit.tmpSignalEnable));
            if (parUnit.IsButton())
            {
              cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)198, (byte)parUnit.channel, SendMode.Send2Address | SendMode.ValueAdd, (byte)parUnit.Port, new DaliSequenceReplyEventHandler(Common.Global.data.DlgValueSet), parUnit.tmpConfigurationId));
              cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)192, (byte)152, SendMode.Send2Address | SendMode.ValueAdd, (byte)parUnit.Port, new DaliSequenceReplyEventHandler(Common.Global.data.DlgValueSet), parUnit.tmpConfigurationId));
            }
          }
          // The first list has to be sent and answered before the second one is built, because the
          // second list depends on the values that were just read.
          Common.Global.data.SendDaliCmdLst(cmds, (byte)parUnit.Port, true, connectedUnit);
          cmds.Clear();

          // 5229 - reg should generally not overwrite enable OFF or ON
          int bmArray = 0x0049;
          if (parUnit.daliVersion <= 1)
          {
            // The commands are sent only when the enable value read back is zero. Each command
            // goes twice, with the last argument set to true.
            if (parUnit.tmpSignalEnable.Wert == 0)
            {
              cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)192, (byte)39, SendMode.Send2Address, (byte)parUnit.Port, true));
              cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)192, (byte)39, SendMode.Send2Address, (byte)parUnit.Port, true));
            }
            if (parUnit.IsButton())
            {
              if (parUnit.tmpConfigurationId.Wert == 0)
              {
                cmds.Add(new daliCmdEntry((byte)163, 0xFF, (byte)((bmArray & 0x00FF)), SendMode.None, (byte)parUnit.Port));
                cmds.Add(new daliCmdEntry((byte)195, 0xFF, (byte)((bmArray & 0xFF00) >> 8), SendMode.None, (byte)parUnit.Port));
                cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)197, 0x00, SendMode.Send2Address, (byte)parUnit.Port, true));
                cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)197, 0x00, SendMode.Send2Address, (byte)parUnit.Port, true));
              }
            }
          }
          else
          {
            if (parUnit.tmpSignalEnable.Wert == 0)
            {
              cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)208, (byte)parUnit.channel, SendMode.Send2Address, (byte)parUnit.Port, true));
              cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)208, (byte)parUnit.channel, SendMode.Send2Address, (byte)parUnit.Port, true));
            }
            if (parUnit.IsButton())
            {
              if (parUnit.tmpConfigurationId.Wert == 0)
              {
                cmds.Add(new daliCmdEntry((byte)163, 0xFF, (byte)((bmArray & 0x00FF)), SendMode.None, (byte)parUnit.Port));
                cmds.Add(new daliCmdEntry((byte)195, 0xFF, (byte)((bmArray & 0xFF00) >> 8), SendMode.None, (byte)parUnit.Port));
                cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)197, (byte)parUnit.channel, SendMode.Send2Address, (byte)parUnit.Port, true));
                cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)197, (byte)parUnit.channel, SendMode.Send2Address, (byte)parUnit.Port, true));
              }
            }
          }
          Common.Global.data.SendDaliCmdLst(cmds, (byte)parUnit.Port, true, connectedUnit);
        }
      }
    }

    /// <summary>
    /// Set coupler/juno back to normal mode.
    /// </summary>
    /// <param name="parUnit">Unit to reset to normal mode.</param>
    /// <param name="connectedUnit">DALI unit</param>
    public void CouplerSetAfterIdentify(Unit parUnit, DaliUnit_Base connectedUnit)
    {
      List<daliCmdEntry> cmds = new List<daliCmdEntry>();

      if (parUnit != null)
      {
        if ((parUnit.IsCoupler()) && (!(parUnit.IsLightSensor()))) // need to be coupler; especially for backscan where it will also be a pir sensor
        {
          // These branches must match CouplerSet4Identify: they use the tmp values read there, so
          // that method has to run on the same unit first.
          if (parUnit.daliVersion <= 1)
          {
            if (parUnit.tmpSignalEnable.Wert == 0)
            {
              cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)192, (byte)40, SendMode.Send2Address, (byte)parUnit.Port, true));
              cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)192, (byte)40, SendMode.Send2Address, (byte)parUnit.Port, true));
            }
            if (parUnit.IsButton())
            {
              if (parUnit.tmpConfigurationId.Wert == 0)
              {
                // This branch only runs when tmpConfigurationId.Wert is 0, so both bytes sent here
                // are always 0.
                cmds.Add(new daliCmdEntry((byte)163, 0xFF, (byte)((parUnit.tmpConfigurationId.Wert & 0x00FF)), SendMode.None, (byte)parUnit.Port));
                cmds.Add(new daliCmdEntry((byte)195, 0xFF, (byte)((parUnit.tmpConfigurationId.Wert & 0xFF00) >> 8), SendMode.None, (byte)parUnit.Port));
                cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)197, 0x00, SendMode.Send2Address, (byte)parUnit.Port, true));
                cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)197, 0x00, SendMode.Send2Address, (byte)parUnit.Port, true));
              }
            }
          }
          else
          {
            if (parUnit.tmpSignalEnable.Wert == 0)
            {
              cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)209, (byte)parUnit.channel, SendMode.Send2Address, (byte)parUnit.Port, true));
              cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)209, (byte)parUnit.channel, SendMode.Send2Address, (byte)parUnit.Port, true));
            }
            if (parUnit.IsButton())
            {
              if (parUnit.tmpConfigurationId.Wert == 0)
              {
                cmds.Add(new daliCmdEntry((byte)163, 0xFF, (byte)((parUnit.tmpConfigurationId.Wert & 0x00FF)), SendMode.None, (byte)parUnit.Port));
                cmds.Add(new daliCmdEntry((byte)195, 0xFF, (byte)((parUnit.tmpConfigurationId.Wert & 0xFF00) >> 8), SendMode.None, (byte)parUnit.Port));
                cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)197, (byte)parUnit.channel, SendMode.Send2Address, (byte)parUnit.Port, true));
                cmds.Add(new daliCmdEntry((byte)parUnit.Address, (byte)197, (byte)parUnit.channel, SendMode.Send2Address, (byte)parUnit.Port, true));
              }
            }
          }
          Common.Global.data.SendDaliCmdLst(cmds, (byte)parUnit.Port, true, connectedUnit);
        }
      }
    }
    #endregion

    #region XML - File functions
    /// <summary>
    /// Saves an FLexcon configuration into a file.
    /// </summary>
    /// <param name="writer">XML writer to use.</param>
    public void WriteXmlFile_Flexcon(XmlTextWriterEx writer, ConfigType parConfigType, DaliUnit_Base daliUnit, Filter filter, Expander expander)
    {
      try
      {
        // Units are written first. The expander is wrapped so it gets this configuration together
        // with each list of units.
        unitList.WriteXml_Flexcon(writer, parConfigType, daliUnit, filter, new UnitContainer.Expander( new Expand(this, expander).Expander ) );

        // The order is groups, then scenes, then action mappings. Any error is only logged, so the
        // file may end up only partly written.
        for (int i = 0; i < GroupList.Count; i++)
        {
          GroupList[i].WriteXml_Flexcon(writer, parConfigType, this);
        }

        for (int i = 0; i < this.SirList.Count; i++)
        {
          this.sirList[i].WriteXml_Flexcon(writer, parConfigType, this);
        }

        for (int i = 0; i < this.AmList.Count; i++)
        {
          this.amList[i].WriteXml_Flexcon(writer, parConfigType, this);
        }
      }
      catch (System.Exception e)
      {
        ProtocolCenter.Add(LogbookTypes.RaiseCategory.ERROR, LogbookTypes.Logging.ALL, e);
      }
    }

    #region XML - Flexcon - reading + expander class

    public class Expand
    {
      private Expander expander = null;
      private Professional.Configuration cfg = null;

      public Expand(Professional.Configuration cfg, Expander expander)
      {
        this.expander = expander;
        this.cfg = cfg;
      }

      /// <summary>
      /// A null expander does nothing.
      /// </summary>
      public void Expander( List<Unit> ul)
      {
        if (null != expander)
        {
          expander.Invoke(cfg, ul);
        }
      }
    }

    /// <summary>
    /// Loads a Flexcon configuration file.
    /// NOTE: This function assumes that is operates on Flexcon device
    /// type. The node with:
    /// <SolrodorConfig FadeRate="100" xsi:noNamespaceSchemaLocation="SolrodorConfig.xsd" 
    ///   CreatorName="Flexcon 3.1.14" ProjectName=""
    ///   BuildCompileTime="" 
    ///   BuildDateTime = "2010-08-12T17:50:20.078"
    /// The node name "SolrodorConfig" determines after that a Flexcon configuration is read.
    /// </summary>
    /// <param name="reader">XML reader instance to read with.</param>
    public void ReadXmlFile_Flexcon(XmlTextReaderEx reader, ConfigType parConfigType)
    {
      bool isReadable = false;

      try
      {
        // An empty SolrodorConfig element has no children, so reading stops right away.
        isReadable = reader.IsEmptyElement; // Skip empty notes
        while (!isReadable)
        {
          // isReadable becomes true at the end of the input or at the closing SolrodorConfig tag; both
          // end the loop.
          isReadable = !reader.Read();

          if (!isReadable)
          {
            // An error in one element is logged and reading goes on with the next node, so one bad
            // element does not stop the load.
            try
            {
              switch (reader.NodeType)
              {
                case XmlNodeType.Element:
                  switch (reader.Name)
                  {
                    case "Devices":
                      break;
                    case "Port":
                      unitList.ReadXml_Flexcon(reader, parConfigType);
                      break;
                    case "Scene":
                      SceneInRoom sir = new SceneInRoom();
                      sir.ReadXml_Flexcon(reader, parConfigType, this);
                      this.SirList.Add(sir);
                      break;
                    case "Group":
                      Professional.Group grp = new Professional.Group();
                      grp.ReadXml_Flexcon(reader, parConfigType, this);
                      GroupList.Add(grp);
                      break;
                    case "Function":
                      ActionMapping amap = new ActionMapping();
                      amap.ReadXml_Flexcon(reader, parConfigType, this);
                      this.AmList.Add(amap);
                      break;
                  }
                  break;
                case XmlNodeType.EndElement: // Display end of element.
                  if (reader.Name == "SolrodorConfig")
                  {
                    isReadable = true;
                  }
                  break;
              }
            }
            catch (System.Exception excep)
            {
              ProtocolCenter.Add(LogbookTypes.RaiseCategory.ERROR, LogbookTypes.Logging.ALL, excep);
            }
          }
        }
      }
      catch (System.Exception e)
      {
        ProtocolCenter.Add(LogbookTypes.RaiseCategory.ERROR, LogbookTypes.Logging.ALL, e);
      }
    }
    #endregion

    /// <summary>
    /// Save configuration into a file.
    /// </summary>
    /// <param name="writer">XML writer to use.</param>
    private void SaveConfiguration_Flexcon(Common.XmlWriter writer, ConfigType parConfigType, DaliUnit_Base daliUnit, Filter filter, Expander expander)
    {
      string devicePropGtin = String.Empty;

      writer.Xml.WriteStartDocument();
      writer.Xml.WriteStartElement("SolrodorConfig");
      writer.Xml.WriteAttributeString("FadeRate", this.UnitList.FadeRate.ToString());
      writer.Xml.WriteAttributeString("FadeInTime", this.UnitList.FadeInTime.ToString());
      writer.Xml.WriteAttributeString("FadeOutTime", this.UnitList.FadeOutTime.ToString());
      writer.Xml.WriteAttributeString("CreatorName", Application.ProductName);
      writer.Xml.WriteAttributeString("BuildCT", "");
      writer.Xml.WriteAttributeString("ProjectName", "");
      writer.Xml.WriteAttributeString("BuildDP", Common.Version.GetProgVersion(true, true));
      writer.Xml.WriteAttributeString("FadeOutTimePir", this.UnitList.FadeOutTimePir.ToString());

      // The time is written as local time with no time zone, followed by fixed zero milliseconds,
      // for example 2024-05-01T10:20:30.000.
      System.DateTime d = System.DateTime.SpecifyKind(System.DateTime.Now, System.DateTimeKind.Unspecified);
      writer.Xml.WriteAttributeString("Date", d.ToString("s") + ".000");
      writer.Xml.WriteAttributeString("xsi:noNamespaceSchemaLocation", "SolrodorConfig01.xsd");
      writer.Xml.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");

      // When no valid GTIN is available the attribute is still written, with an empty value.
      if ((daliUnit != null) && (daliUnit.daliUnitProperties != null) && (daliUnit.daliUnitProperties.gtin.Valid))
      {
        devicePropGtin = daliUnit.daliUnitProperties.gtin.Text;
      }

      writer.Xml.WriteAttributeString("GTIN", devicePropGtin);

      // The content goes inside the SolrodorConfig element, before it is closed.
      this.WriteXmlFile_Flexcon(writer.Xml, parConfigType, daliUnit, filter, expander);
      writer.Xml.WriteEndElement();
      writer.Xml.WriteEndDocument();
    }

    /// <summary>
    /// Saves an FLexcon configuration into a file.
    /// </summary>
    /// <param name="fileName">Name of file.</param>
    public void SaveConfiguration_Flexcon(string fileName, ConfigType parConfigType, DaliUnit_Base daliUnit, Filter filter, Expander expander)
    {
      Common.XmlWriter writer = new Common.XmlWriter();
      // DeleteExisting replaces any file that has the same name.
      writer.Open(fileName, XmlMode.DeleteExisting, "", System.Text.Encoding.UTF8);
      this.SaveConfiguration_Flexcon(writer, parConfigType, daliUnit, filter, expander);
      writer.Xml.Close();
    }

    public void SaveConfiguration_Flexcon(string fileName, ConfigType parConfigType, DaliUnit_Base daliUnit)
    {
        SaveConfiguration_Flexcon(fileName, parConfigType, daliUnit, null, null);
    }

    /// <summary>
    /// Saves a Flexcon configuration to a given file stream.
    /// 
    /// Used for test case implementation
    /// </summary>
    /// <param name="stream">stream for saving</param>
    public void SaveConfiguration_Flexcon(Stream stream, ConfigType parConfigType, DaliUnit_Base daliUnit, Filter filter, Expander expander)
    {
      Common.XmlWriter writer = new Common.XmlWriter();
      writer.Open(stream);
      this.SaveConfiguration_Flexcon(writer, parConfigType, daliUnit, filter, expander);
      // The stream is only flushed and not closed; the caller still owns it.
      writer.Xml.Flush();
    }

    public void SaveConfiguration_Flexcon(Stream stream, ConfigType parConfigType, DaliUnit_Base daliUnit)
    {
        SaveConfiguration_Flexcon(stream, parConfigType, daliUnit, null, null);
    }

    /// <summary>
    /// Reads and parses a Flexcon XML configuration data. 
    /// 
    /// The expected document - start node must be "SolrodorConfig".
    /// </summary>
    /// <param name="reader">XML reader to use.</param>
    /// <returns>true, if read and parse of XML data was succesful</returns>
    private bool LoadConfiguration_Flexcon(Common.XmlReader reader, ConfigType parConfigType)
    {
      bool ok = false;

      // Clearing first means a load that fails does not leave data from the earlier configuration
      // mixed with the new one.
      Clear(parConfigType);
      try
      {
        while (reader.Xml.Read())
        {
          try
          {
            switch (reader.Xml.NodeType)
            {
              case XmlNodeType.Element:
                if (reader.Xml.Name == "SolrodorConfig") // Check for correct element
                {
                  this.ReadXmlFile_Flexcon(reader.Xml, parConfigType);
                  // ok is set to true once an SolrodorConfig element has been read; errors logged
                  // inside ReadXmlFile_Flexcon do not change it.
                  ok = true;

                  // References are resolved before DataCheck runs, so the check sees units that
                  // are linked.
                  FinalizeData(parConfigType);

                  DataCheck(parConfigType);
                }
                break;

              case XmlNodeType.EndElement:
                break;
            }
          }
          catch (System.Exception)
          {
            // Errors other than XML errors are passed on to the caller. Only an XmlException
            // clears the configuration and returns false.
            ok = false;
            throw;
          }
        }
      }
      catch (XmlException)
      {
        Clear(parConfigType);
      }
      return ok;
    }

    /// <summary>
    /// Loads a Flexcon configuration from a specified stream.
    /// NOTE: This function assumes that is operates on Flexcon device
    /// type. The node with:
    /// <SolrodorConfig FadeRate="100" xmlns:xsi="..." xsi:noNamespaceSchemaLocation="SolrodorConfig.xsd" 
    ///   CreatorName="Flexcon 3.1.14" ProjectName=""
    ///   BuildCompiletime="" 
    ///   BuildDateTime = "2010-08-12T17:50:20.078"
    /// The node name "SolrodorConfig" determines that a Flexcon configuration is read.
    /// </summary>
    /// <param name="stream">stream to read configuration data from</param>
    /// <returns>true if read and parse was OK</returns>
    public bool LoadConfiguration_Flexcon(Stream stream, ConfigType parConfigType)
    {
      bool ok = false;

      try
      {
        Common.XmlReader reader = new Common.XmlReader();
        reader.Open(stream, (string)null);
        ok = LoadConfiguration_Flexcon(reader, parConfigType);
        // The reader is not closed if loading throws.
        reader.Xml.Close();
      }
      catch (XmlException e)
      {
        ok = false;
        throw ( e );
      }
      catch (System.Exception excep)
      {
        ok = false;
        throw (excep);
      }
      finally
      {
      }
      return ok;
    }

    /// <summary>
    /// Executes finalizes after load data of a file.
    /// 
    /// 5034 - for Flexcon configuration type
    /// </summary>
    public void FinalizeData(ConfigType parConfigType)
    {
      Room roomDef;
      if (parConfigType == ConfigType.Flexcon)
      {
        // 5034 - search for unit in default room. If not exist add default room
        roomDef = null;
        // The default room is always present after a Flexcon load, whether or not the file
        // contains it.
        roomDef = RoomGetById(Const.Flexcon_DefaultRoom_Id);
        if (roomDef == null)
        {
          this.RoomAdd(Const.Flexcon_DefaultRoom_Id, null, Const.Flexcon_DefaultRoom_Id);
        }
      }

      // Runs after the whole file has been read, so references that point forward to units or
      // scenes later in the file can be resolved.
      foreach (ActionMapping actMapping in this.amList)
      {
        actMapping.ReadXmlFinalize(this);
      }

      foreach (SceneInRoom sir in this.sirList)
      {
        sir.ReadXmlFinalize(this);
      }

      foreach (Group grp in this.GroupList)
      {
        grp.ReadXmlFinalize(this);
      }

      foreach (action defAction in this.actionList)
      {
        foreach (ActionItem ai in defAction.items)
        {
          ai.ReadXmlFinalize(this);
        }
      }

      foreach (Room room in roomList)
      {
        roomDef = room;
        foreach (RoomUnit u in roomDef.Units)
        {
          u.ReadXmlFinalize(this);
        }
      }
    }

    /// <summary>
    /// Loads a Flexcon configuration file.
    /// NOTE: This function assumes that is operates on Flexcon device
    /// type. The node with:
    /// <SolrodorConfig FadeRate="100" xmlns:xsi="..." xsi:noNamespaceSchemaLocation="SolrodorConfig.xsd" 
    ///   CreatorName="Flexcon 3.1.14" ProjectName=""
    ///   BuildCompiletime="" 
    ///   BuildDateTime = "2010-08-12T17:50:20.078"
    /// The node name "SolrodorConfig" determines that a Flexcon configuration is read.
    /// </summary>
    /// <param name="fileName">Name of file.</param>
    public bool LoadConfiguration_Flexcon(string fileName, ConfigType parConfigType)
    {
      bool ok = false;

      try
      {
        Clear(parConfigType);
        Common.XmlReader reader = new Common.XmlReader();
        // A file that does not exist gives false with the configuration already cleared; no
        // exception is thrown.
        if (File.Exists( fileName))
        {
          reader.Open(fileName, XmlMode.None, "");
          ok = LoadConfiguration_Flexcon(reader, parConfigType);
          reader.Xml.Close();
        }
      }
      catch (System.Exception excep)
      {
        ok = false;
        throw (excep);
      }
      finally
      {
      }
      return ok;
    }
    #endregion
  }
}
