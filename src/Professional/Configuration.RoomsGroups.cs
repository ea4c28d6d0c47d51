/*
 * Keeps a configuration's rooms, groups, action mappings, conditions, scenes, actions and units
 * consistent as they are named, added, copied, renamed and removed, and reports DALI resource
 * overuse. Generated names come from a counter loop that asks NameCheck, which trims the name and
 * looks for a clash in the list that matches the DataType, until the name is free. RoomCopy maps
 * each source object to a new copy, fills the copies, then routes every reference through those
 * maps before appending them to the shared lists. Several removal methods walk their lists from
 * the end so that RemoveAt leaves the unvisited entries in place. CleanUpRoomUnit drops placed
 * units that no group or action mapping of the room still uses, and ActionMappingRemove and
 * GroupRemove call it afterwards. All state is the configuration's own lists: RoomList, GroupList,
 * AmList, sirList, actionList, CondList and UnitList.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

using Common;
using DaliCommunication;
using Oel;
using Const = Common.Const;

namespace Professional
{
    public partial class Configuration
    {
        #region functions for Access

        // Checks the usage of ressources, existing are even an iteration over Ports and Ballasts
        public void CheckDaliResourceError(List<SyrovioProjectError> resourceErrorList)
        {  

            // The same variable is used for both kinds of error, but each error added to
            // resourceErrorList is a fresh SyrovioProjectError, so earlier entries are never
            // changed by the later one.
            SyrovioProjectError errorMessage = null;

            // One error is raised when the scene manager lists more than 16 used ballast scenes: a
            // count of 17 adds the error, while exactly 16 does not.
            if (daliRes.SceneManager.usedBallastsSceneList.Count > 16)
            {
                errorMessage = new SyrovioProjectError();
                  // Set takes the error code, an empty second argument and the localized message
                  // text.
                  errorMessage.Set(RenteLor.SolrodorProjectError.UnspecifiedError, "", Common.Resource.GetString("IDS_TooManyScenes"));
                resourceErrorList.Add(errorMessage);
            }

            // Collects all over-limit ports into one text. The first offending port adds the
            // localized port word and a space, and each later one adds ", " first. With ports 0
            // and 2 over their limit, the text is the port word, a space, PortName(0), ", " and
            // PortName(2).
            string currentError = string.Empty;
            
            // DaliRes.lstRes is indexed directly from 0 up to Const.Port_Amount - 1, so it must
            // hold at least that many entries or the indexer throws.
            for ( int i = 0; i < Const.Port_Amount; i++)
            {
                // Both values come back as object. A port is only judged when both the used and
                // the maximum current are boxed doubles; any other type skips the port without an
                // error.
                object usedObj = DaliRes.lstRes[i].GetValue(DaliResourceState.ValueType.Current, DaliResourceStateValue.ValueMode.Used);
                object maxObj = DaliRes.lstRes[i].GetValue(DaliResourceState.ValueType.Current, DaliResourceStateValue.ValueMode.Max);
                
                if (usedObj is double &&
                    maxObj is double)
                {
                    double usedValue = (double)usedObj;
                    double maxValue = (double)maxObj;
                    
                    
                    // A maximum of double.MaxValue is read as an unlimited port and is never
                    // reported.
                    if ( maxValue != double.MaxValue )
                    {
                        
                        // The comparison is strict: a used value equal to the maximum is still
                        // accepted, and only one above it marks the port.
                        if ( usedValue > maxValue)
                        {
                            if (currentError.Length != 0)
                            {
                                currentError += ", ";
                            }
                            else
                            {
                                // Define error string text
                                currentError += Resource.GetString("IDS_Port");      // name one port as port + number
                                currentError += " ";
                            }

                            currentError += Unit.PortName(i);
                        }

                    }
                }
            } 
            
            // add current to many errors if any exists

            if ( currentError.Length != 0)
            {
                errorMessage = new SyrovioProjectError();
                // All offending ports share a single error entry, with the port list passed as the
                // extra argument after the localized message.
                errorMessage.Set(RenteLor.SolrodorProjectError.UnspecifiedError, "", Common.Resource.GetString("IDS_DALICurrentToHigh"), currentError);
                resourceErrorList.Add(errorMessage);
            }
        }


        /// <summary>
        /// Passes the text command straight to the unit's adapter. With a null unit or a null
        /// adapter it does nothing and gives no sign of it.
        /// </summary>
        public void SendProfessionalCmd( DaliUnit_Base connectedUnit, string parCmd )
        {
            if (connectedUnit != null &&
                connectedUnit.adapter != null)
            {
                connectedUnit.adapter.SendTextMessage(parCmd);
            }
        }

        /// <summary>
        /// Starts an OelData read on the connected unit's adapter, passing null as the second
        /// argument. Any exception thrown while building or starting it is caught and dropped, so
        /// the caller cannot tell whether the start succeeded.
        /// </summary>
        public void ProfessionalEnable( DaliUnit_Base connectedUnit )
        {
            try
            {
                OelData oelData = new OelData();
                
                if ( oelData != null &&
                    connectedUnit != null &&
                    connectedUnit.adapter != null)
                {
                    oelData.ReadAndStart(connectedUnit.adapter, null);
                }
            }
            catch
            {
                ;
            }
        }

       
        #endregion

        #region functions for Rooms

        /// <summary>
        /// Builds a unique copy name. With parBaseName2 set, the plain "parBaseName parBaseName2"
        /// is tried first and returned if free. Otherwise the counter is appended with no
        /// separator, for example "Lamp @ Room" then "Lamp @ Room1". Without parBaseName2 the base
        /// becomes parBaseName, a space, the localized copy word and "#", and counting always runs,
        /// for example "Kitchen &lt;copy&gt;#1", "#2". The returned name is trimmed by NameCheck.
        /// </summary>
        public string NameCopyCreate( DataType parType, string parBaseName, string parBaseName2, int parCnt)
        {
            string currentName = string.Empty;
            string baseName = string.Empty;
            bool quitCreation = false;
            // A parCnt of -1 means start counting at 1. Any other value, including 0, is used as
            // given as the first counter value.
            int cntUse = parCnt == -1 ? 1 : parCnt;

            baseName += parBaseName;

            if (parBaseName2 != null &&
                parBaseName2.Length != 0)
            {
                baseName += " ";
                baseName += parBaseName2;
                currentName = baseName;
                // NameCheck returns an empty string only when the name is non-empty after trimming
                // and is not already used in the list for parType. Because it takes the name by
                // ref, currentName also comes back trimmed.
                quitCreation = NameCheck(ref currentName, parType).Length == 0;
            }
            else
            {
                baseName += " ";
                baseName += Resource.GetString("IDS_Copy2");
                baseName += "#";
                quitCreation = false;
            }

            // Each try rebuilds the name from baseName and then increments the counter. The loop
            // has no upper bound and ends only when NameCheck finds a free name.
            while (!quitCreation)
            {
                currentName = baseName;
                currentName += cntUse.ToString();
                quitCreation = NameCheck(ref currentName, parType).Length == 0;
                cntUse++;
            }
            return currentName;
        }

        /// <summary>
        /// Shortcut into the six-argument overload: port -1, empty number format, parPreFix as the
        /// prefix, uniqueness checking on and no extra reserved names. For a room with an empty
        /// prefix this yields the localized room word, a space and the first free number, such as
        /// "... 1" or "... 2".
        /// </summary>
        public string NameCreate( DataType parType, string parPreFix)
        {
             string currentName = string.Empty;
            currentName = NameCreate(parType,-1,"",parPreFix,true, null);
            return currentName;
        }

        /// <summary>
        /// Fills the {0} placeholder of parFormat with a numbered suffix until the result is free.
        /// With an empty parDefault the suffixes are "01", "02" and so on. With parDefault "A" the
        /// first try is plain "A", then "A-02", "A-03" and so on. A null parFormat returns an empty
        /// string. parDefault must not be null when parFormat is set, because its Length is read.
        /// </summary>
        public string NameCreate(DataType parType, string parFormat, string parDefault, bool parCheck, List<string> parNameLst)
        {
            string retString = string.Empty;
            int cnt = 1;
            bool quitCreation = false;
            string curNameSuffix = string.Empty;

            quitCreation = false;
            if (parFormat != null)
            {
                while (!quitCreation)
                {
                    curNameSuffix = parDefault;
                    // The counter is left out only on the first try and only when a default text
                    // exists. From the second try on it is always added, two digits wide for
                    // values under 100.
                    if (curNameSuffix.Length == 0 ||
                        cnt > 1)
                    {
                        if (curNameSuffix.Length > 0)
                        {
                            curNameSuffix += "-";
                        }
                        curNameSuffix += cnt.ToString("00");
                    }

                    // parFormat must be a valid composite format string. For example, "Room {0}"
                    // with suffix "01" gives "Room 01".
                    retString = string.Format(parFormat, curNameSuffix);

                    quitCreation = NameCheck(ref retString, parType).Length == 0;

                    // A name that passes NameCheck is still rejected if it matches, ignoring case,
                    // any entry of parNameLst. Callers can use this to reserve names that are not
                    // yet in the configuration.
                    if (quitCreation)
                    {
                        if (parNameLst != null)
                        {
                            foreach (string curName in parNameLst)
                            {
                                if (string.Compare(curName, retString, true) == 0)
                                {
                                    quitCreation = false;
                                    break;
                                }
                            }
                        }
                    }
                    // The counter advances after every try, so the next try uses the next number
                    // even after a rejection by parNameLst.
                    cnt++;
                }
            }
            return retString;
        }

        /// <summary>
        /// Builds "prefix + type word + space + number" and, when parCheck is set, counts up until
        /// the name is free. The type word is the localized text for the known DataTypes. For a
        /// unit type it is the unit type name, plus the port name when parInt1 is not
        /// Const.Port_Invalid. parFormat is a numeric format for the counter, where "" gives plain
        /// digits and "00" gives "01".
        /// </summary>
        public string NameCreate( DataType parType, int parInt1, string parFormat , string parPreFix , bool parCheck, List<string> parNameLst  )
        {
            string retString = string.Empty;
            string currentName = string.Empty;
            bool quitCreation = false;
            int cnt = 1;

            switch (parType)
            {
                case DataType.Copy:
                    // The Copy word is wrapped as " (copy)" with a leading space, so the prefix is
                    // followed directly by it, for example "Name (copy) 1".
                    currentName += " (";
                    currentName += Resource.GetString("IDS_Copy2");
                    currentName += ")";
                    break;
                case DataType.ActionMapping:
                    currentName += Resource.GetString("IDS_Function");
                    break;
                case DataType.Action:
                    currentName += Resource.GetString("IDS_Action");
                    break;
                case DataType.Room:
                    currentName += Resource.GetString("IDS_Room");
                    break;
                case DataType.Group:
                    currentName += Resource.GetString("IDS_Group");
                    break;
                case DataType.Scene:
                    currentName += Resource.GetString("IDS_Scene");
                    break;
                case DataType.Rooms:
                default:
                    // Rooms, and any type that is neither a listed case nor a unit type, leave
                    // currentName empty here and fall back to the localized unknown word below.
                    if (Unit.IsUnit(parType))
                    {
                        currentName += Unit.UnitTypeName(parType);
                        if (parInt1 != Const.Port_Invalid)
                        {
                            currentName += " " + Unit.PortName(parInt1);
                        }
                    }
                    break;
            }

            if (currentName.Length == 0)
            {
                currentName = Resource.GetString("IDS_Unknown");
            }

            // Without checking, the first candidate with counter 1 is returned even if that name
            // is already in use.
            if (!parCheck)
            {
                retString = parPreFix;
                retString += currentName;
                retString += " " + cnt.ToString(parFormat);
            }
            else
            {
                quitCreation = false;
                while (!quitCreation)
                {
                    retString = parPreFix;
                    retString += currentName;
                    retString += " " + cnt.ToString(parFormat);

                    // The uniqueness check uses parType, so Copy and unit types fall into
                    // NameCheck's default branch and are compared against action and unit names.
                    quitCreation = NameCheck(ref retString, parType).Length == 0;

                    if (quitCreation)
                    {
                        if (parNameLst != null)
                        {
                            foreach (string curName in parNameLst)
                            {
                                if (string.Compare(curName, retString, true) == 0)
                                {
                                    quitCreation = false;
                                    break;
                                }
                            }
                        }
                    }
                    // The counter goes up after each rejected or accepted try. Only the try that
                    // leaves quitCreation true ends the loop.
                    cnt++;
                }
            }
            return retString;
        }

        /// <summary>
        /// Returns an empty string for a usable name, or a localized message followed by " (name)".
        /// The name is trimmed in place through ref, and this write-back is how the name builders
        /// above get trimmed results. parName must not be null, since Trim is called on it. A name
        /// that is empty after trimming gives the invalid-name message with no suffix, because the
        /// suffix is only added to non-empty names.
        /// </summary>
        public string NameCheck( ref string parName, DataType parType)
        {
            string result = string.Empty;
            string fmtString = string.Empty;

            parName = parName.Trim();
            if (parName == "")
            {
                fmtString = "IDS_NameInvalid";
            }

            if (fmtString.Length == 0)
            {
                // Rooms and groups are looked up through RoomIndexGet and GroupIndexGet, which
                // ignore case. Scenes go through SceneGetByName, which compares exactly, so "Scene
                // 1" and "scene 1" can both exist. DataType.Rooms and every unlisted type are
                // checked against both actions and units.
                switch (parType)
                {
                    case DataType.Room:
                        if (RoomIndexGet(parName) != -1)
                        {
                            fmtString = "IDS_NameAlreadyExists";
                        }
                        break;
                    case DataType.ActionMapping:
                        if (ActionMappingIndexGet(parName) != -1)
                        {
                            fmtString = "IDS_NameAlreadyExists";
                        }
                        break;
                    case DataType.Group:
                        if (GroupIndexGet(parName) != -1)
                        {
                            fmtString = "IDS_NameAlreadyExists";
                        }
                        break;
                    case DataType.Scene:
                        if (SceneGetByName(parName) != null)
                        {
                            fmtString = "IDS_NameAlreadyExists";
                        }
                        break;
                    case DataType.Rooms:
                    default:
                        if (ActionIndexGet(parName) != -1)
                        {
                            fmtString = "IDS_NameAlreadyExists";
                        }

                        if (UnitIndexGet(parName) != -1)
                        {
                            fmtString = "IDS_NameAlreadyExists";
                        }
                        break;
                }
            }

            if (fmtString.Length != 0)
            {
                result = Resource.GetString(fmtString);
                if (parName.Length != 0)
                {
                    result = result + " (" + parName + ")";
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first condition in condList whose Id equals parId, ignoring case, or null if
        /// there is none.
        /// </summary>
        public Condition ConditionGetById(string parId)
        {
            Condition retCond = null;

            foreach(Condition loopCond in condList)
            {
                if ( string.Compare( loopCond.Id, parId , true) == 0)
                {
                    retCond = loopCond;
                    break;
                }
            }
            return retCond;
        }

        /// <summary>
        /// Copies parRoom2Copy and its direct sub-rooms (condRoomLst) parCnt times, together with
        /// their units, groups, scenes, action mappings, actions and conditions, and returns every
        /// new room. Sub-rooms of sub-rooms are not included. Each source object is first paired
        /// with an empty new object in a dictionary. The pairs are then filled and every internal
        /// reference is replaced through the dictionaries, so copies point at copies wherever one
        /// exists.
        /// </summary>
        public List<Room> RoomCopy(Room parRoom2Copy, int parCnt, Configuration parConfig)
        {
            Room copiedRoom = null;
            List<Room> copiedRooms = new List<Room>();
            string curName;
            // Every dictionary here is keyed by the source object, with the newly built copy as
            // its value. References with no key in a map are dropped or kept as they are,
            // depending on the step.
            Dictionary<Room, Room> roomSrc2DstLst = new Dictionary<Room, Room>();
            Dictionary<Unit, Unit> balasDst2SrcLst = new Dictionary<Unit, Unit>();
            Dictionary<Unit, Unit> couplersDst2SrcLst = new Dictionary<Unit, Unit>();
            Dictionary<ActionMapping, ActionMapping> actionMappingDst2SrcLst = new Dictionary<ActionMapping, ActionMapping>();
            Dictionary<action, action> actionDst2SrcLst = new Dictionary<action, action>();
            Dictionary<SceneInRoom, SceneInRoom> scIRitemSrc2DstLst = new Dictionary<SceneInRoom, SceneInRoom>();
            Dictionary<Group, Group> grpItemSrc2DstLst = new Dictionary<Group, Group>();
            Dictionary<Condition, Condition> condDst2SrcLst = new Dictionary<Condition, Condition>();
            int i = 1;
            List<Room> srcRoomsForCopy = new List<Room>();
            int ks = 0;
            string roomTagName = string.Empty;

            // With a null room the source list stays empty. The counter loop still runs, but
            // nothing is created and an empty list is returned.
            if (parRoom2Copy != null)
            {
                srcRoomsForCopy.Add(parRoom2Copy);
                foreach (Room curRoom in parRoom2Copy.condRoomLst)
                {
                    srcRoomsForCopy.Add(curRoom);
                }
            }

            // A count of zero or less is treated as one copy.
            parCnt = parCnt <= 0 ? 1 : parCnt;
            for (i = 1; i <= parCnt; i++)
            {
                // Room pairs and external couplers are kept across all source rooms of one copy
                // round. This lets sub-rooms find their parent's copy and share the same external
                // coupler copies. They are cleared only between rounds.
                roomSrc2DstLst.Clear();
                couplersDst2SrcLst.Clear();

                foreach (Room src2Copy in srcRoomsForCopy)
                {


                    // process room in room copy
                    
                    balasDst2SrcLst.Clear();
                    // The per-room maps are cleared for each source room, so groups, scenes,
                    // actions and conditions are copied separately for every room.
                    actionMappingDst2SrcLst.Clear();
                    actionDst2SrcLst.Clear();
                    scIRitemSrc2DstLst.Clear();
                    grpItemSrc2DstLst.Clear();
                    condDst2SrcLst.Clear();
                    
                    // Round i asks for "<name> <copy>#i" first. If that name is taken, the counter
                    // keeps rising until a free one is found. RoomAdd with no parent gives the new
                    // room a fresh condition, which is swapped for the copied condition further
                    // down.
                    curName = NameCopyCreate(DataType.Room, src2Copy.Name, "", i);
                    copiedRoom = RoomAdd(curName, null, "");

                    // Every item copied for this room is named "<source name> @ <new room name>".
                    // A number is appended only when that name is already taken.
                    roomTagName = "@ ";
                    roomTagName += curName;

                    // copying of all data base on room
                    if (copiedRoom != null)
                    {
                        // fist add to dictionary for search
                        if (!roomSrc2DstLst.ContainsKey(src2Copy))
                        {
                            // The key check keeps Add from throwing should the same source room
                            // appear twice in the source list.
                            roomSrc2DstLst.Add(src2Copy, copiedRoom);
                        }

                        copiedRoom.picture = src2Copy.picture;
                        
                        
                        // The room's own condition is paired with an empty Condition that is
                        // filled later. roomCondition must not be null here, because Dictionary
                        // rejects null keys. RoomAdd always sets it.
                        if (!condDst2SrcLst.ContainsKey(src2Copy.roomCondition))
                        {
                            condDst2SrcLst.Add(src2Copy.roomCondition, new Condition());
                        }
                        
                        // Every unit placed in the source room gets an empty Unit placeholder. The
                        // placeholders are filled from their sources once all maps are complete.
                        foreach (RoomUnit rooomUnit in src2Copy.Units)
                        {

                            if (!balasDst2SrcLst.ContainsKey(rooomUnit.unit))
                            {
                                balasDst2SrcLst.Add(rooomUnit.unit, new Unit());
                            }

                        }
                        
                        // prepare copy for all SceneInRoom
                        foreach (SceneInRoom loopSceneInRoom in sirList)
                        {
                            // Only scenes whose room is this source room are copied. Their levels
                            // are remapped later.
                            if (loopSceneInRoom.room == src2Copy)
                            {
                                if (!scIRitemSrc2DstLst.ContainsKey(loopSceneInRoom))
                                {
                                    scIRitemSrc2DstLst.Add(loopSceneInRoom, new SceneInRoom());
                                }
                            }
                        }

                        // prepare copy for all Group 
                        foreach (Group loopGrp in  GroupList)
                        {
                            // Groups of the room are paired with new groups. Their ballasts are
                            // added to the unit map even when they are not placed in the room, so
                            // that group membership can be remapped.
                            if (loopGrp.room == src2Copy)
                            {
                                if (!grpItemSrc2DstLst.ContainsKey(loopGrp))
                                {
                                    grpItemSrc2DstLst.Add(loopGrp, new Group());
                                
                                    foreach ( Unit curBallast in loopGrp.Ballasts)
                                    {
                                        
                                        if ( !balasDst2SrcLst.ContainsKey( curBallast ))
                                        {
                                            balasDst2SrcLst.Add( curBallast, new Unit() );
                                        }
                                    }
                                }
                            }
                        }
                        // prepare copy for all ActionMappings
                        foreach (ActionMapping loopAM in AmList)
                        {
                            // For each action mapping of the room, its condition, its couplers and
                            // the actions it uses are queued for copying. Each new action is
                            // created with the source action's CoupEvent.
                            if (loopAM.room == src2Copy)
                            {
                                if (!actionMappingDst2SrcLst.ContainsKey(loopAM))
                                {
                                    actionMappingDst2SrcLst.Add(loopAM, new ActionMapping());
                                }
                                if (!condDst2SrcLst.ContainsKey(loopAM.cond))
                                {
                                    condDst2SrcLst.Add(loopAM.cond, new Condition());
                                }
                                foreach (UnitInRoomCoupler curCoupler in loopAM.Couplers)
                                {
                                    if (!balasDst2SrcLst.ContainsKey(curCoupler.coupler))
                                    {
                                        balasDst2SrcLst.Add(curCoupler.coupler, new Unit());
                                    }
                                }

                                foreach (UnitInRoomAction curAction in loopAM.Actions)
                                {

                                    if (curAction.usedAction != null)
                                    {
                                        if (!actionDst2SrcLst.ContainsKey(curAction.usedAction))
                                        {
                                            actionDst2SrcLst.Add(curAction.usedAction, new action(curAction.usedAction.CoupEvent));
                                        }
                                    }
                                }
                            }
                        }
                        
                         // prepare external device for all otherActionMapping we may need for ballast copy
                       
                        foreach(KeyValuePair<Condition,Condition> loopConds in condDst2SrcLst)
                        {
                            // Switch items of every queued condition point at couplers. When a
                            // single sub-room is copied alone, the original coupler is reused, so
                            // the copy reacts to the same device as its siblings. In every other
                            // case a new unit is named after the coupler with the room tag.
                            foreach (ConditionItem conditionItem in loopConds.Key.condItems)
                            {

                                if (conditionItem.Type == ConditionItem.ConditionType.Switch)
                                {
                                    if (conditionItem.Coupler != null)
                                    {
                                        if (!couplersDst2SrcLst.ContainsKey(conditionItem.Coupler))
                                        {
                                            Unit newUnit = new Unit();
                                            
                                            // for the single room copy we keep our external value otherwise we have to create one new
                                            if (( srcRoomsForCopy.Count == 1) && (src2Copy.condParent != null ))
                                            {
                                                // Reusing the existing unit also means its existing
                                                // id later keeps it out of the refill step, provided
                                                // the unit is registered in parConfig.
                                                newUnit = conditionItem.Coupler;
                                            }
                                            else
                                            {
                                                newUnit.Name = NameCopyCreate(conditionItem.Coupler.type, conditionItem.Coupler.Name, roomTagName, i);
                                            }
                                            couplersDst2SrcLst.Add(conditionItem.Coupler, newUnit);
                                        }
                                    }
                                }
                            }
                        }
                        
                        // combine devices for copy with external devices
                        
                        foreach( KeyValuePair<Unit,Unit> loopExtUnits in couplersDst2SrcLst)
                        {
                            // The coupler decision wins over any placeholder already made for the
                            // same unit. The existing entry is removed first because
                            // Dictionary.Add throws on a duplicate key.
                            if ( balasDst2SrcLst.ContainsKey(loopExtUnits.Key))
                            {
                                balasDst2SrcLst.Remove(loopExtUnits.Key);
                            }
                            balasDst2SrcLst.Add( loopExtUnits.Key, loopExtUnits.Value);
                        }

                        // append prepared balast alre5ady in lists 
                        foreach (KeyValuePair<Unit, Unit> loopSrcDstBallasts in balasDst2SrcLst)
                        {
                            // A placeholder whose id is still unknown to parConfig is filled from
                            // its source. Address and port are set to -1 so the copy starts
                            // unassigned. Only units that are not external couplers are renamed
                            // here, since couplers were named when their copy was made.
                            if ( loopSrcDstBallasts.Key!= null)
                            {
                                // only new unit if ID not known
                                if (parConfig.UnitGetById(loopSrcDstBallasts.Value.id) == null)
                                {
                                    loopSrcDstBallasts.Value.Set(loopSrcDstBallasts.Key);
                                    loopSrcDstBallasts.Value.Address = -1;
                                    loopSrcDstBallasts.Value.Port = -1;
                                    if (!couplersDst2SrcLst.ContainsKey(loopSrcDstBallasts.Key))
                                    {
                                        loopSrcDstBallasts.Value.Name = NameCopyCreate(loopSrcDstBallasts.Key.type, loopSrcDstBallasts.Key.Name, roomTagName, i);
                                    }

                                    // add to list if we have to 
                                    int idx = UnitIndexGet(loopSrcDstBallasts.Value);
                                    // A filled unit is appended to UnitList.Units only when
                                    // UnitIndexGet does not already find it.
                                    if (idx == -1)
                                    {
                                        UnitList.Units.Add(loopSrcDstBallasts.Value);
                                    }
                                }
                            }
                        }
                        
                        // Unit we prepared before to the destination room
                        
                        foreach (RoomUnit curRoomUnit in src2Copy.Units)
                        {
                            // Each copied unit is placed in the new room at the source unit's
                            // position and size.
                            if (curRoomUnit.unit != null)
                            {
                                if (balasDst2SrcLst.ContainsKey(curRoomUnit.unit))
                                {
                                    UnitAdd2Room(balasDst2SrcLst[curRoomUnit.unit], copiedRoom, curRoomUnit.pos.X, curRoomUnit.pos.Y, curRoomUnit.pos.Width, curRoomUnit.pos.Height);
                                }
                            }
                        }
                        
                        // Group to destination Room
                        
                        foreach (KeyValuePair<Group, Group> loopGrp in grpItemSrc2DstLst)
                        {
                            // Copied groups get a tagged name, the new room and the mapped
                            // ballasts. A ballast with no copy is left out. They are appended at
                            // the end of GroupList directly, without GroupAdd2Room's ordering.
                            loopGrp.Value.Name = NameCopyCreate(DataType.Group, loopGrp.Key.Name, roomTagName, i);
                            loopGrp.Value.room = copiedRoom;
                            foreach (Unit curBallast in loopGrp.Key.Ballasts)
                            {
                                if ( balasDst2SrcLst.ContainsKey(curBallast ) )
                                {
                                    loopGrp.Value.Ballasts.Add(balasDst2SrcLst[curBallast]);
                                }
                            }
                            GroupList.Add(loopGrp.Value);
                        }

                        // SceneInRoom which we have to prepare
                        
                        foreach (KeyValuePair<SceneInRoom, SceneInRoom> loopSceneInRooms in scIRitemSrc2DstLst)
                        {
                            // Each scene level is copied into a new SceneData and keyed by the
                            // copied ballast. Levels for ballasts without a copy are dropped.
                            loopSceneInRooms.Value.Name = NameCopyCreate(DataType.Scene, loopSceneInRooms.Key.Name, roomTagName, i);
                            loopSceneInRooms.Value.room = copiedRoom;

                            foreach (KeyValuePair<Unit, SceneData> loopSceneData in loopSceneInRooms.Key.levels)
                            {
                                if (balasDst2SrcLst.ContainsKey(loopSceneData.Key))
                                {
                                  SceneData newSceneData = new SceneData(loopSceneData.Value);
                                  loopSceneInRooms.Value.levels.Add(balasDst2SrcLst[loopSceneData.Key], newSceneData);
                                }
                            }
                            sirList.Add(loopSceneInRooms.Value);
                        }

                        // The action's fields are copied with Set and its item list is then
                        // rebuilt, so the copy holds new ActionItem objects rather than the
                        // source's. A reference ballast or scene with a copy is redirected to that
                        // copy. Any other reference keeps whatever Set copied.
                        foreach (KeyValuePair<action, action> curACT in actionDst2SrcLst)
                        {
                            curACT.Value.Name = NameCopyCreate(DataType.Action, curACT.Key.Name, roomTagName , i);
                            curACT.Value.Set(curACT.Key);
                            curACT.Value.Items.Clear();

                            foreach (ActionItem loopActionItem in curACT.Key.Items)
                            {
                                ActionItem actionItem = new ActionItem();
                                
                                actionItem.Set(loopActionItem);

                                if (loopActionItem.ReferenceBallast != null)
                                {
                                    if (balasDst2SrcLst.ContainsKey(loopActionItem.ReferenceBallast))
                                    {
                                        actionItem.ReferenceBallast = balasDst2SrcLst[loopActionItem.ReferenceBallast];
                                    }
                                }
                                // SceneList is an array. Null slots are skipped, and slots are
                                // only replaced when the scene belongs to the copied room.
                                for (ks = 0; ks < loopActionItem.SceneList.GetLength(0); ks++)
                                {
                                    if (loopActionItem.SceneList[ks] != null)
                                    {
                                        if (scIRitemSrc2DstLst.ContainsKey(loopActionItem.SceneList[ks]))
                                        {
                                            actionItem.SceneList[ks] = scIRitemSrc2DstLst[loopActionItem.SceneList[ks]];
                                        }
                                    }
                                }
                                curACT.Value.Items.Add(actionItem);
                            }
                            actionList.Add(curACT.Value);
                        }

                        // Conditions are copied with Set and their items rebuilt, redirecting each
                        // coupler to its copy, or to the original when it was kept. Every copied
                        // condition is added to condList, including the room's own.
                        foreach (KeyValuePair<Condition, Condition> curCondDstSrc in condDst2SrcLst)
                        {
                            curCondDstSrc.Value.Set(curCondDstSrc.Key);
                            
                            foreach (ConditionItem loopCondItem in curCondDstSrc.Key.CondItems)
                            {
                                ConditionItem cItem = new ConditionItem();
                                
                                cItem.Set(loopCondItem);
                                
                                if (loopCondItem.Coupler != null)
                                {
                                    if (balasDst2SrcLst.ContainsKey(loopCondItem.Coupler))
                                    {
                                        cItem.Coupler = balasDst2SrcLst[loopCondItem.Coupler];
                                    }
                                }
                                curCondDstSrc.Value.CondItems.Add(cItem);
                            }

                            condList.Add(curCondDstSrc.Value);
                        }

                        // Each new ActionMapping may come with its own condition already in
                        // condList. That condition is removed before the copied one is linked, so
                        // condList holds no orphaned condition.
                        foreach (KeyValuePair<ActionMapping, ActionMapping> curAMdstSrc in actionMappingDst2SrcLst)
                        {
                            curAMdstSrc.Value.Name = NameCopyCreate(DataType.ActionMapping, curAMdstSrc.Key.Name, roomTagName, i);
                            curAMdstSrc.Value.room = copiedRoom;

                            if (curAMdstSrc.Key.cond != null)
                            {
                                if (condDst2SrcLst.ContainsKey(curAMdstSrc.Key.cond))
                                {
                                    if (condList.Contains( curAMdstSrc.Value.cond))
                                    {
                                        condList.Remove(curAMdstSrc.Value.cond);
                                    }
                                    curAMdstSrc.Value.cond = condDst2SrcLst[curAMdstSrc.Key.cond];
                                }
                            }


                            // Regulation settings are copied, and then the reference ballast and
                            // the light sensors are pointed at their copies. Light sensors without
                            // a copy are not carried over.
                            curAMdstSrc.Value.RegulationSettings.Set(curAMdstSrc.Key.RegulationSettings);
                            if (curAMdstSrc.Key.RegulationSettings.ReferenceBallast != null)
                            {
                                if (balasDst2SrcLst.ContainsKey(curAMdstSrc.Key.RegulationSettings.ReferenceBallast))
                                {
                                    curAMdstSrc.Value.RegulationSettings.ReferenceBallast = balasDst2SrcLst[curAMdstSrc.Key.RegulationSettings.ReferenceBallast];
                                }
                            }
                            foreach (Unit curUnit in curAMdstSrc.Key.RegulationSettings.LightSensorList)
                            {
                                if (balasDst2SrcLst.ContainsKey(curUnit))
                                {
                                    curAMdstSrc.Value.RegulationSettings.LightSensorList.Add(balasDst2SrcLst[curUnit]);
                                }
                            }
                            foreach (UnitInRoomCoupler curCoupler in curAMdstSrc.Key.Couplers)
                            {
                                if (balasDst2SrcLst.ContainsKey(curCoupler.coupler))
                                {
                                    UnitInRoomCoupler inRoomCoupler = new UnitInRoomCoupler();
                                    inRoomCoupler.coupler = balasDst2SrcLst[curCoupler.coupler];
                                    curAMdstSrc.Value.Couplers.Add(inRoomCoupler);
                                }
                            }

                            foreach (UnitInRoomGroup curGroup in curAMdstSrc.Key.Groups)
                            {
                                if (grpItemSrc2DstLst.ContainsKey(curGroup.grp))
                                {
                                    // Groups are attached with AddGroup and false as its second
                                    // argument. Only groups that were copied for this room are
                                    // linked.
                                    curAMdstSrc.Value.AddGroup(grpItemSrc2DstLst[curGroup.grp],false);
                                }
                            }

                            foreach (UnitInRoomAction curAction in curAMdstSrc.Key.Actions)
                            {
                                if (curAction.usedAction != null && actionDst2SrcLst.ContainsKey(curAction.usedAction))
                                {
                                    UnitInRoomAction newAction = new UnitInRoomAction();
                                    newAction.coupEvent = curAction.coupEvent;
                                    newAction.usedAction = actionDst2SrcLst[curAction.usedAction];
                                    curAMdstSrc.Value.Actions.Add(newAction);
                                }
                            }

                            amList.Add(curAMdstSrc.Value);
                        }
                        // The default condition that RoomAdd created for the copy is dropped from
                        // condList and replaced by the copy of the source room's condition.
                        if (src2Copy.roomCondition != null)
                        {
                            if (condDst2SrcLst.ContainsKey(src2Copy.roomCondition))
                        {
                                if (condList.Contains(copiedRoom.roomCondition))
                                {
                                    condList.Remove(copiedRoom.roomCondition);
                                }

                                copiedRoom.roomCondition = condDst2SrcLst[src2Copy.roomCondition];
                            }
                        }

                        copiedRooms.Add(copiedRoom);
                    }
                }
                // now all room neasted

                foreach (Room curRoom in srcRoomsForCopy)
                {

                    // After all rooms of a round exist, parent links are rebuilt. A sub-room whose
                    // parent was copied in the same round points to that parent's copy.
                    if (curRoom.condParent != null)
                    {
                        if (roomSrc2DstLst.ContainsKey(curRoom))
                        {
                            if (roomSrc2DstLst.ContainsKey(curRoom.condParent))
                            {
                                roomSrc2DstLst[curRoom].condParent = roomSrc2DstLst[curRoom.condParent];
                            }
                            else
                            {
                                // neu erstelltes Zielobjekt auf selbes Parent wie Elternobjekt setzen

                                if (srcRoomsForCopy.Count == 1)
                                {

                                    // When only one sub-room is copied, its copy becomes another
                                    // child of the original parent, linked both ways. A copied
                                    // parent gets the copies of its children through the loop
                                    // below, for example A with child B gives A' with child B'
                                    // whose parent is A'.
                                    roomSrc2DstLst[curRoom].condParent = curRoom.condParent;

                                    curRoom.condParent.condRoomLst.Add(roomSrc2DstLst[curRoom]);
                                }
                            }
                        }
                    }
                    foreach (Room condRoom in curRoom.condRoomLst)
                    {
                        if (roomSrc2DstLst.ContainsKey(curRoom) && roomSrc2DstLst.ContainsKey(condRoom))
                        {
                            roomSrc2DstLst[curRoom].condRoomLst.Add(roomSrc2DstLst[condRoom]);
                        }
                    }
                }
            }
            return copiedRooms;
        }

        #endregion

        #region functions room and units

        /// <summary>
        /// Creates a room, registers its condition in CondList and appends the room to RoomList. A
        /// parent, when given, is linked both ways. parRoomId must not be null, since its Length is
        /// read. When it is empty, the room keeps the id the Room constructor gave it. An empty
        /// name is replaced by the first free generated room name.
        /// </summary>
        public Room RoomAdd(string parRoomName, Room parParent, string parRoomId)
        {
            string curName = string.Empty;

            Room newRoom = new Room();

            if ( parParent != null)
            {
                parParent.condRoomLst.Add(newRoom);
                newRoom.condParent = parParent;
            }

            if (parRoomId.Length != 0)
            {
                newRoom.id = parRoomId;
            }

            if (parRoomName == "")
            {
                newRoom.Name = NameCreate(DataType.Room, curName);
            }
            else
            {
                newRoom.Name = parRoomName;
            }

            // every new room get a new condition
            if (parParent == null)
            {
                // Each top-level room gets its own empty Condition.
                newRoom.roomCondition = new Condition();
            }
            else
            {
                // otherwise copy parent condition  and negate by default
                newRoom.roomCondition = new Condition(parParent.roomCondition);
                // A sub-room starts from a copy of its parent's condition with Enabled and
                // ConditionActive inverted. For example, a parent with Enabled true and
                // ConditionActive false gives a child with Enabled false and ConditionActive true.
                newRoom.roomCondition.Enabled = !parParent.roomCondition.Enabled;
                newRoom.roomCondition.ConditionActive = !parParent.roomCondition.ConditionActive;
            }
            CondList.Add(newRoom.roomCondition);


            RoomList.Add(newRoom);

            return newRoom;
        }
        /// <summary>
        /// Resets the hardware binding of every unit in the configuration: port and address go to
        /// -1, serial and random address are emptied, and the assigned flag is cleared. Units,
        /// rooms and groups themselves are kept.
        /// </summary>
        public void ClearAssignment(DaliUnit_BaseExtended parDaliUnit)
        {
            foreach (Unit unit in unitList.Units)
            {
                unit.Port = -1;
                unit.Address = -1;
                unit.serial = string.Empty;
                unit.randomAddress = string.Empty;
                unit.assigned = false;
            }
            if (parDaliUnit != null)
            {
                // When a DALI unit is given, its control gear and input channel containers are
                // cleared, plus the containers found by their XML names if present. The casts are
                // direct casts, so an element of another type throws.
                parDaliUnit.controlGearContainer.ClearContainer();
                parDaliUnit.inputChannelContainer.ClearContainer();
                DaliInputDevice.InputDeviceContainer inputDeviceContainer = (DaliInputDevice.InputDeviceContainer)parDaliUnit.GetElementByXmlName("InputDeviceContainer");
                if (inputDeviceContainer != null)
                {
                    inputDeviceContainer.ClearContainer();
                }
                DaliControlGear.ControlGearContainer controlGearContainer = (DaliControlGear.ControlGearContainer)parDaliUnit.GetElementByXmlName("ControlGearContainer");
                if (controlGearContainer != null)
                {
                    controlGearContainer.ClearContainer();
                }
            }
        }

  

        #endregion

        #region function for group 

        /// <summary>
        /// Returns the first group whose name equals parName, ignoring case, or null.
        /// </summary>
        public Group GroupGet(string parName)
        {
            Group grp = null;
            foreach(Group loopGrp in GroupList)
            {
                if (string.Compare(loopGrp.Name,parName,true) == 0)
                {
                    grp = loopGrp;
                    break;
                }
            }
            return grp;
        }

        /// <summary>
        /// Looks up a group by id, ignoring case. The first match wins, and null is returned when
        /// none matches.
        /// </summary>
        public Group GroupGetById(string id)
        {
            Group val = null;
            foreach (Group current in this.GroupList)
            {
                if (string.Compare(current.id, id, ignoreCase: true) == 0)
                {
                    val = current;
                    break;
                }
            }
            return val;
        }

        /// <summary>
        /// Returns the index of the first group named parName, ignoring case, or -1. NameCheck uses
        /// this for its group uniqueness test.
        /// </summary>
        public int GroupIndexGet(string parName)
        {
            int retIdx = -1;

            for (int i = 0; i < GroupList.Count; i++)
            {
                if (string.Compare(GroupList[i].Name, parName, true) == 0)
                {
                    retIdx = i;
                    break;
                }
            }
            return retIdx;
        }

        /// <summary>
        /// Groups whose flag contains every bit of Modes.AllBallasts are inserted at the front of
        /// GroupList, and all others are appended. parAdd2End does not change the position.
        /// </summary>
        public void GroupAdd2Room(Group parGrp, bool parAdd2End)
        {
            if ((parGrp.flag & Modes.AllBallasts) == Modes.AllBallasts)
            {
                GroupList.Insert(0, parGrp);
            }
            else
            {
                GroupList.Add(parGrp);
            }
            return;
        }

        /// <summary>
        /// Detaches the group from every action mapping, removes any mapping left with no groups
        /// and no couplers, removes the group from GroupList and then prunes the room's units. It
        /// returns true for any non-null group.
        /// </summary>
        public bool GroupRemove(Group parGroup)
        {
            bool isRemoved = false;
            int c,b;
            Room curRoom = null;

            if (parGroup != null)
            {
                curRoom = parGroup.room;
                // AmList is walked from the end so that removing the mapping at index c leaves the
                // lower, unvisited indices in place. The inner loop walks backwards for the same
                // reason.
                for (c = AmList.Count - 1; c >= 0; c--)
                {
                    for (b = AmList[c].Groups.Count - 1; b >= 0; b--)
                    {
                        if (AmList[c].Groups[b].grp == parGroup)
                        {
                            AmList[c].Groups.RemoveAt(b);
                            isRemoved = true;
                        }
                    }

                    // isRemoved is not reset per mapping, so once a reference has been removed,
                    // CheckReferenceBallast also runs for every mapping visited after it.
                    if (isRemoved)
                    {
                        AmList[c].CheckReferenceBallast(this, null);
                    }

                    if (AmList[c].Groups.Count == 0 && AmList[c].Couplers.Count == 0)
                    {
                        ActionMappingRemove(AmList[c]);
                        isRemoved = true;
                    }
                }

                GroupList.Remove(parGroup);

                // The room is read before the group is removed. Ballasts placed in the room only
                // because of this group are then taken out of it.
                CleanUpRoomUnit(curRoom);
                isRemoved = true;
            }
            return isRemoved;
        }

        /// <summary>
        /// Counts the groups that contain the ballast and stops as soon as a second one is found.
        /// Units that are not ballasts always give false.
        /// </summary>
        private bool isBallastInSeveralGroups(Unit parBallast)
        {
            int anz = 0;

            if (parBallast.IsBallast())
            {
                foreach (Group loopGroup in GroupList)
                {
                    if (loopGroup.Ballasts.Contains(parBallast))
                    {
                        anz++;
                    }

                    if (anz > 1)
                    {
                        break;
                    }
               }
            }
            return anz > 1;
        }

        /// <summary>
        /// Renames only when no group already uses the new name, ignoring case. A case-only rename
        /// such as "hall" to "Hall" finds the group itself and is skipped. A missing old name is
        /// ignored silently.
        /// </summary>
        public void GroupNameChange(string parOldName, string parNewName)
        {
            Group grp = GroupGet(parNewName);

            if (grp == null)
            {
                grp = GroupGet(parOldName);
                if (grp != null)
                {
                    grp.Name = parNewName;
                }
            }
        }

        #endregion

        #region function for rooms

        /// <summary>
        /// Room lookup by name through RoomIndexGet, so case is ignored. Returns null when the room
        /// is not found.
        /// </summary>
        public Room RoomGet(string parName)
        {
            int idx = -1;
            Room ret = null;

            idx = RoomIndexGet(parName);
            if (idx != -1)
            {
                ret = RoomList[idx];
            }
            return ret;
        }

        /// <summary>
        /// Room lookup by id through RoomIndexGetById, where ids are compared exactly.
        /// </summary>
        public Room RoomGetById(string parId)
        {
            int idx = -1;
            Room ret = null;

            idx = RoomIndexGetById(parId);

            if (idx != -1)
            {
                ret = RoomList[idx];
            }

            return ret;
        }

        public int RoomIndexGet(string parRoom)
        {
            int retIdx = -1;
            int i = 0;

            // Names are compared ignoring case, and the first match is returned.
            for (i = 0; i < roomList.Count; i++)
            {
                if (String.Compare(roomList[i].Name, parRoom, true) == 0)
                {
                    retIdx = i;
                    break;
                }
            }
            return retIdx;
        }

        public int RoomIndexGetById(string parId)
        {
            int retIdx = -1;
            int i = 0;

            for (i = 0; i < roomList.Count; i++)
            {
                // The string == operator compares ids exactly and case-sensitively, unlike the
                // name lookup above.
                if (roomList[i].id == parId)
                {
                    retIdx = i;
                    break;
                }
            }
            return retIdx;
        }

        /// <summary>
        /// Removes every action the mapping uses through ActionRemove with false, removes the
        /// mapping from amList and then prunes the units of the mapping's room. Couplers placed in
        /// that room only for this mapping are therefore removed from it too.
        /// </summary>
        public bool ActionMappingRemove(ActionMapping parAm)
        {
            bool isRemoved = false;
            Room curRoom = null;

            if (parAm != null )
            {
                foreach ( UnitInRoomAction loopAction in parAm.Actions )
                {
                    ActionRemove(loopAction.usedAction, false);
                }
                curRoom = parAm.room;
                amList.Remove(parAm);
            }

            if ( curRoom != null)
            {
                CleanUpRoomUnit(curRoom);
            }
            return isRemoved;
        }

        public void RoomRemoveFromActionMapping(Configuration parConfig, Room parRoom)
        {
            // Walks backwards because ActionMappingRemove removes entries while the loop runs.
            for (int i = AmList.Count - 1; i >= 0; i--)
            {
                if (AmList[i].room != null)
                {
                    if (AmList[i].room == parRoom)
                    {
                        ActionMappingRemove(AmList[i]);
                    }
                }
            }
        }

        #endregion

        #region Function for Rooms and Unit

        /// <summary>
        /// Finds the placement record of a unit in a room by reference. A null room, or a unit that
        /// is not placed there, gives null.
        /// </summary>
        public RoomUnit roomUnitGet(Unit parUnit, Room parRoom)
        {
            int i = 0;
            RoomUnit retUnit = null;

            if (parRoom != null)
            {
                for (i = 0; i < parRoom.Units.Count; i++)
                {
                    if (parRoom.Units[i].unit != null)
                    {
                        if (parRoom.Units[i].unit == parUnit)
                        {
                            retUnit = parRoom.Units[i];
                            break;
                        }
                    }
                }
            }
            return retUnit;
        }

        /// <summary>
        /// Keeps in the room only the units still used by one of its groups (ballasts) or one of
        /// its action mappings (couplers). Other placed units are removed, and entries with a null
        /// unit are kept. A unit referenced only as a light sensor or in a scene is also removed.
        /// For example, in a room with U1 in a group and U2 unused, U2 is removed.
        /// </summary>
        public void CleanUpRoomUnit( Room parRoom )
        {
            int i = 0;
            List<Unit> unitLst = new List<Unit>();
            
            // fist iteration add all units in groups or used as couplers until we add all other to remove list 
            if (parRoom != null)
            {
                // The first pass collects each unit at most once into unitList, which is the
                // keep-list.
                foreach (Group loopGroup in GroupList)
                {
                    if (loopGroup.room == parRoom)
                    {
                        foreach (Unit curUnit in loopGroup.Ballasts)
                        {
                            if (curUnit != null)
                            {
                                if (!unitLst.Contains(curUnit))
                                {
                                    unitLst.Add(curUnit);
                                }
                            }
                        }
                    }
                }

                foreach (ActionMapping currentAM in amList)
                {
                    if (currentAM.room != null)
                    {
                        if (currentAM.room == parRoom)
                        {
                            foreach (UnitInRoomCoupler coupler in currentAM.Couplers)
                            {
                                if (coupler.coupler != null)
                                {
                                    if (!unitLst.Contains(coupler.coupler))
                                    {
                                        unitLst.Add(coupler.coupler);
                                    }
                                }
                            }

                        }
                        // The reference ballast check runs for every mapping that has a room, not
                        // only for mappings of parRoom.
                        currentAM.CheckReferenceBallast(this, null);
                    }
                }

                // Walking from the end keeps RemoveAt from skipping the entry that follows a
                // removed one.
                for (i = parRoom.Units.Count - 1; i >= 0; i--)
                {
                    if (parRoom.Units[i].unit != null)
                    {
                        if (!unitLst.Contains(parRoom.Units[i].unit))
                        {
                            parRoom.Units.RemoveAt(i);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Removes every group belonging to the room, walking backwards for safe removal. Action
        /// mappings that still refer to those groups are not touched here.
        /// </summary>
        public void RoomRemoveFromRoomGroups(Room parRoom)
        {
            for (int i = GroupList.Count - 1; i >= 0; i--)
            {
                if (GroupList[i].room != null)
                {
                    if (GroupList[i].room == parRoom)
                    {
                        GroupList.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Places the unit in the room and wires it into an action mapping. Through ref, a caller
        /// passing null receives the mapping created here, so later units of the same room can join
        /// it. Coupler-like units, meaning couplers, KNX devices, LAN inputs and outputs and
        /// timers, are added as couplers, with one action per possible event. Light sensors go into
        /// the regulation sensor list. The unit is always added to the room's scenes at the end.
        /// </summary>
        public string UnitAdd2Room(ref ActionMapping parActionMapping, Unit parUnit, Room parRoom, float parPosX, float parPosY, float parWidth, float parHeigth)
        {
            bool copyOk = false;
            List<int> eventTypes = new List<int>();
            UnitInRoomAction inRoomAction = null;
            UnitInRoomCoupler inRoomCoupler = null;
            
            string retStr = string.Empty;

            if ( parUnit != null && parRoom != null)
            {
                // A unit already in the room is not placed again, while a light sensor is always
                // passed to the placing overload.
                if (!parRoom.isUnitInRoom(parUnit) ||
                    parUnit.IsLightSensor())
                {
                    if (UnitAdd2Room(parUnit, parRoom, parPosX, parPosY, parWidth, parHeigth) ||
                        parUnit.IsLightSensor())
                    {
                        copyOk = true;
                    }
                }

                copyOk = true;

                if (parUnit.IsLightSensor())
                {
                    foreach(ActionMapping loopActionMapping in AmList)
                    {
                        if ( loopActionMapping != parActionMapping)
                        {
                            if ( loopActionMapping.isCouplerUsed(parUnit))
                            {
                                break;
                            }
                        }
                    }
                }
                
                if (copyOk)
                {
                    if (parUnit.IsCoupler() || parUnit.IsKnxDevice() || parUnit.IsLanInput() || parUnit.IsLanOutput() || parUnit.IsTimer())
                    {
                        // A new mapping belongs to the room and shares the room's own condition
                        // object. The default condition it was built with is removed from CondList
                        // so that no unused condition remains.
                        if (parActionMapping == null)
                        {
                            parActionMapping = new ActionMapping();

                            parActionMapping.room = parRoom;

                            if (CondList.Contains(parActionMapping.cond))
                            {
                                CondList.Remove(parActionMapping.cond);
                            }

                            parActionMapping.cond = parRoom.roomCondition;

                            // The mapping name is the first free generated action mapping name
                            // with no prefix.
                            parActionMapping.Name = NameCreate(DataType.ActionMapping, "");

                            AmList.Add(parActionMapping);
                        }

                        if (parUnit.IsCoupler() ||
                            parUnit.IsKnxDevice() ||
                            parUnit.IsLanInput() ||
                            parUnit.IsLanOutput() ||
                            parUnit.IsTimer())
                        {
                            // isCouplerUsed keeps the same unit from being added twice as a
                            // coupler of one mapping.
                            if (!parActionMapping.isCouplerUsed(parUnit))
                            {
                                inRoomCoupler = new UnitInRoomCoupler();
                                inRoomCoupler.coupler = parUnit;
                                parActionMapping.Couplers.Add(inRoomCoupler);
                            }
                        }

                        if (!parUnit.IsLightSensor())
                        {
                            // The description data lists the event types possible for this unit's
                            // type, feature id and GTIN. Each event not yet handled by the mapping
                            // gets a new action, created by ActionAdd with an empty name, so
                            // adding the same device twice creates no duplicate actions.
                            eventTypes = Common.Global.data.Descr.GetPossibleEvents(parUnit.type, parUnit.featureId, parUnit.GTIN, false);
                            foreach (int curType in eventTypes)
                            {
                                descriptionEvent curDescrEvent = Common.Global.data.Descr.Events[curType];
                                
                                if (parActionMapping.ActionEventIndexGet(curDescrEvent.coupEvent) == -1)
                                {
                                    inRoomAction = new UnitInRoomAction();
                                    inRoomAction.usedAction = ActionAdd("", curDescrEvent.coupEvent);
                                    inRoomAction.coupEvent = curDescrEvent.coupEvent;
                                    parActionMapping.Actions.Add(inRoomAction);
                                }
                            }
                        }
                        else
                        {
                            // The sensor list gets the unit only once.
                            if ( !parActionMapping.RegulationSettings.LightSensorList.Contains(parUnit))
                            {
                                parActionMapping.RegulationSettings.LightSensorList.Add(parUnit);
                            }
                        }
                    }
                    // UnitAdd2Scenes runs for every unit type, whether or not a mapping was
                    // involved.
                    UnitAdd2Scenes(parUnit, parRoom);

                }
            }
            return retStr;

        }


        /// <summary>
        /// Detaches the room from the condRoomLst of every room and removes its condition from
        /// condList. Its own condParent link is left as it is.
        /// </summary>
        public void RoomRemoveFromConditions(Room parRoom)
        {
            foreach (Room curRoom in roomList)
            {
                if (curRoom.condRoomLst.Contains(parRoom))
                {
                    curRoom.condRoomLst.Remove(parRoom);
                }
            }

            if (condList.Contains(parRoom.roomCondition))
            {
                condList.Remove(parRoom.roomCondition);
            }
        }

        /// <summary>
        /// Removes all scenes that belong to the room, from the end so that RemoveAt does not skip
        /// entries.
        /// </summary>
        public void RoomRemoveFromScenes(Room parRoom)
        {
            for (int i = sirList.Count - 1; i >= 0; i--)
            {
                if (sirList[i].room != null)
                {
                    if (sirList[i].room == parRoom)
                    {
                        sirList.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Renames the room only if no room is already called parNewName, ignoring case. It returns
        /// true only when a rename happened, so a case-only change such as "Hall" to "hall" returns
        /// false because the room finds itself.
        /// </summary>
        public bool RoomNameChange(string parOldName, string parNewName)
        {
            bool isChanged = false;
            Room room = RoomGet(parNewName);

            if (room == null)
            {
                room = RoomGet(parOldName);
                if (room != null)
                {
                    room.Name = parNewName;
                    isChanged = true;
                }
            }
            return isChanged;
        }

        /// <summary>
        /// Returns the room's action mappings sorted by name with the string default comparer. Two
        /// mappings of the room with the same name make SortedList.Add throw ArgumentException. A
        /// null room gives an empty list.
        /// </summary>
        public SortedList<string, ActionMapping> RoomGetActionMappings(Room parRoom)
        {
            SortedList<string, ActionMapping> actionMappings = new SortedList<string, ActionMapping>();

            if (parRoom != null)
            {
                foreach (ActionMapping currentAM in AmList)
                {
                    if (currentAM.room == parRoom)
                    {
                        actionMappings.Add(currentAM.Name, currentAM);
                    }
                }
            }
            return actionMappings;
        }

        #endregion


        #region scene data functions

        /// <summary>
        /// Returns the first scene whose id equals parId exactly, or null.
        /// </summary>
        public SceneInRoom SceneGetById(string parId)
        {
           SceneInRoom sceneInRoom = null;

            foreach (SceneInRoom currentSceneInRoom in sirList)
            {
                if (currentSceneInRoom.id == parId)
                {
                    sceneInRoom = currentSceneInRoom;
                    break;
                }
            }
            return sceneInRoom;
        }

        /// <summary>
        /// Scene names are compared exactly and case-sensitively. NameCheck relies on this for
        /// scene uniqueness, so names that differ only in case both count as free.
        /// </summary>
        public SceneInRoom SceneGetByName(string parName)
        {
            SceneInRoom sceneInRoom = null;

            foreach (SceneInRoom currentSceneInRoom in sirList)
            {
                if (currentSceneInRoom.Name == parName)
                {
                    sceneInRoom = currentSceneInRoom;
                    break;
                }
            }
            return sceneInRoom;
        }

        #endregion


    }
}
