/*
 * Holds a configuration's units, rooms, groups, action mappings, actions, scenes and conditions,
 * and runs the consistency checks and the resource calculation over them. CalcDaliResource starts
 * by calling Reset, which clears the shared resource summary, the three usage trackers and the
 * per-port sensor lists. It then rebuilds them from every counted unit and every used action
 * mapping. DataCheckActionMapping runs that calculation before it reads the trackers' isValid
 * results. The check methods report problems by throwing SolrodorExceptions built from resource
 * string keys, and return true when they changed data. The lookup helpers scan their lists in
 * order and compare names or ids without regard to letter case.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using Common.Interfaces;
using static Common.Interfaces.LogbookTypes;

using RenteLor;
using System.Linq;

namespace Professional
{
    public partial class Configuration
    {
        #region Variable

        /// <summary>
        /// Configuration type; in the code here only Clear replaces it.
        /// </summary>
        private ConfigType cfgType = ConfigType.Professional_v1;
        /// <summary>
        /// Usage trackers that CalcDaliResource fills for each used mapping that has a ballast set:
        /// regulated mappings, PIR mappings and validated timer couplers. Reset clears them, and
        /// DataCheckActionMapping throws when one of their isValid calls returns non-empty text.
        /// </summary>
        public ConfigGeneratorStateInfo usedRegulationList = new ConfigGeneratorStateInfo();
        public ConfigGeneratorStateInfo usedPirList = new ConfigGeneratorStateInfo();
        public ConfigGeneratorStateInfo usedTimerList = new ConfigGeneratorStateInfo();


        /// <summary>
        /// Per-port lists of light-sensor and PIR couplers, keyed 0 to Port_Amount-1 by the
        /// constructor. Reset empties the lists but keeps the keys, so indexing by a unit's Port
        /// depends on the constructor having added that key. CalcDaliResource writes each list's
        /// count into the port's resource summary.
        /// </summary>
        public Dictionary<Int32, List<Unit>> regSensorLst = new Dictionary<Int32, List<Unit>>();
        public Dictionary<Int32, List<Unit>> pirFunctionLst = new Dictionary<Int32, List<Unit>>();

        /// <summary>
        /// Name of the configuration should be always the name of the file
        /// </summary>
        private String name = string.Empty;

        /// <summary>
        /// Wanted Unit how to represent the level to the user
        /// </summary>
        public Configuration.LevelUnitType levelUnit = LevelUnitType.PercentAbsolut;

        /// <summary>
        /// Applicaiton
        /// </summary>
        private ApplicationTypeType applicationType = ApplicationTypeType.Office;

        /// <summary>
        /// Perform in regular intervals the check for lamp failure
        /// </summary>
        private Boolean checkLampFailure = true;

        /// <summary>
        /// How a lamp failure is reported
        /// </summary>
        private LampFailureReportType lampFailureReport = LampFailureReportType.None;

        /// <summary>
        /// allow testing, which is a special function for a certain customer
        /// </summary>
        private Boolean enableTestMode = false;

        /// <summary>
        /// Set last known level at startup of the KNX2DALI-Gateway or goto min
        /// </summary>
        private bool setLastLevelAtStartup = true;

        /// <summary>
        /// Check the ballast on every level change to correct possible level ist != level soll
        /// </summary>
        private bool checkBallastLevel = true;

        /// <summary>
        /// Check the ballast on every level change to correct possible level ist != level soll
        /// in limited mode (after last successful finished fade), continoues the checking
        /// </summary>
        private bool checkBallastLevelContinous = true;

        /// <summary>
        /// Summary of DALI resource usage (units of ballast, couplers, groups, ...)
        /// </summary>
        private DaliResource daliRes = new DaliResource();

        /// <summary>
        /// Summary used for OEL creation
        /// </summary>
        private Oel.OelData oelData = new Oel.OelData();

        /// <summary>
        /// ActionsMapping
        /// </summary>
        private List<ActionMapping> amList = new List<ActionMapping>();     // amList = ActionMappingList / action mapping

        /// <summary>
        /// Scenes in room
        /// </summary>
        private List<SceneInRoom> sirList = new List<SceneInRoom>();        // sirList = scene in room list

        /// <summary>
        /// Condition list
        /// </summary>
        private List<Condition> condList = new List<Condition>();           // condList = conditionList

        /// <summary>
        /// Actions list
        /// </summary>
        private List<action> actionList = new List<action>();               // actonList = actionList

        /// <summary>
        /// Room list
        /// </summary>
        private List<Room> roomList = new List<Room>();                     // roomList = roomList

        /// <summary>
        /// Group list
        /// </summary>
        private List<Group> groupList = new List<Group>();                  // groupList = groupList

        /// <summary>
        /// UnitList
        /// </summary>
        public UnitContainer unitList = new UnitContainer();                // unitList = unitList

        #endregion

        #region Properties

        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        public Configuration.LevelUnitType LevelUnit
        {
            get { return levelUnit; }
            set { levelUnit = value; }
        }

        public Configuration.ApplicationTypeType ApplicationType
        {
            get { return applicationType; }
            set { applicationType = value; }
        }

        public Boolean CheckLampFailure
        {
            get { return checkLampFailure; }
            set { checkLampFailure = value; }
        }

        public Configuration.LampFailureReportType LampFailureReport
        {
            get { return lampFailureReport; }
            set { lampFailureReport = value; }
        }

        public Boolean EnableTestMode
        {
            get { return enableTestMode; }
            set { enableTestMode = value; }
        }

        public bool SetLastLevelAtStartup
        {
            get { return setLastLevelAtStartup; }
            set { setLastLevelAtStartup = value; }
        }

        public bool CheckBallastLevel
        {
            get { return checkBallastLevel; }
            set { checkBallastLevel = value; }
        }

        public bool CheckBallastLevelContinous
        {
            get { return checkBallastLevelContinous; }
            set { checkBallastLevelContinous = value; }
        }

        /// <summary>
        /// These getters return the live objects, so callers that add to or remove from the
        /// returned lists change this configuration directly.
        /// </summary>
        public DaliResource DaliRes
        {
            get { return daliRes; }
        }

        public Oel.OelData OelData
        {
            get { return oelData; }
        }

        public List<ActionMapping> AmList
        {
            get { return amList; }
        }

        public List<SceneInRoom> SirList
        {
            get { return sirList; }
        }

        public List<Condition> CondList
        {
            get { return condList; }
        }

        public List<action> ActionList
        {
            get { return actionList; }
        }

        public List<Room> RoomList
        {
            get { return roomList; }
        }

        public List<Group> GroupList
        {
            get { return groupList; }
        }

        /// <summary>
        /// UnitList is the only collection property with a setter; replacing it swaps the container
        /// that every unit loop in this class iterates.
        /// </summary>
        public UnitContainer UnitList
        {
            get { return unitList; }
            set { unitList = value; }
        }

        #endregion

        #region Functions create & init

        /// <summary>
        /// Adds one empty list per port to both sensor dictionaries; if Port_Amount were 4, the
        /// keys would be 0 through 3. Any exception is swallowed, which can leave the dictionaries
        /// only partly filled.
        /// </summary>
        public Configuration()
        {
            try
            {
                for (Int32 i = 0; i < Common.Const.Port_Amount; i++)
                {
                    regSensorLst.Add(i, new List<Unit>());
                    pirFunctionLst.Add(i, new List<Unit>());
                }
            }
            catch { }
        }
        #endregion

        #region Functions DataCheck & Calculation
        /// <summary>
        /// Complete data check to make sure that all data is still available.
        /// This function can be called after saving (datacleanup) to check if there
        /// are still inconsistencies in the data structure
        /// </summary>
        /// <returns>True: Something is changed</returns>
        public bool DataCheckActionMapping()
        {
            List<SyrovioProjectError> lstError = new List<SyrovioProjectError>();
            bool ret = false;
            List<CouplerEventBallastList> lstEventBallastList = new List<CouplerEventBallastList>();
            List<CouplerEventBallastList> lstEventBallastListDisabledButNotEnabled = new List<CouplerEventBallastList>();
            List<ActionCheck> lstActionCheck = new List<ActionCheck>();
            int i = 0;

            // Recalculating first means the regulation, PIR and timer trackers describe the
            // current mappings before their isValid results are read below.
            this.CalcDaliResource();

            foreach (ActionMapping am in AmList)
            {
                // lstError is reused, so it is cleared to hold only this mapping's errors. The
                // event-ballast lists and lstActionCheck are never cleared and build up across all
                // mappings.
                lstError.Clear();

                // check for Unit in ActionMapping
                am.CheckReferenceBallast(this, null);


                // When isValid reports the mapping invalid, the first error that is not NoError
                // aborts the whole check, and later mappings are not examined. An invalid result
                // whose errors are all NoError does not throw.
                if (am.isValid(lstError, this, lstEventBallastList,lstEventBallastListDisabledButNotEnabled, lstActionCheck) == false)
                {
                    foreach (SyrovioProjectError err in lstError)
                    {
                        if (err.Error != SolrodorProjectError.NoError)
                        {
                            throw new SolrodorExceptions(err.Txt, err.Txt, err.TxtAdditional, "IDS_Error");
                        }
                    }
                }

                // check if coupler & groups are added in the room -> if not added it
                if (am.room != null)
                {
                    // Puts each coupler of the mapping, and each ballast of each of its groups,
                    // into the mapping's room. ret becomes true when any UnitAdd2Room call returns
                    // true, and the caller reads that as a change. Every call passes the same four
                    // numbers.
                    foreach (UnitInRoomCoupler c in am.Couplers)
                    {
                        if (c.coupler != null)
                            ret |= UnitAdd2Room(c.coupler, am.room, 0.0f, 0.0f, 0.05f, 0.05f);
                    }


                    foreach (UnitInRoomGroup g in am.Groups)
                    {
                        if (g.grp != null)
                        {
                            foreach (Unit bal in g.grp.Ballasts)
                            {
                                ret |= UnitAdd2Room(bal, am.room, 0.0f, 0.0f, 0.05f, 0.05f);
                            }
                        }
                    }
                }
            }

            //remove wrong disabled eventList if event is enabled in ActionMapping with an other PIR for the same ballasts
            for (i = lstEventBallastListDisabledButNotEnabled.Count - 1;i >= 0; i--)
            {
                // The disabled list is walked from the end so RemoveAt(i) does not shift entries
                // still to be visited. An entry is dropped once any enabled entry matches its
                // mapping through isEqual, and the break is needed because index i no longer
                // exists.
                foreach (CouplerEventBallastList disableList in lstEventBallastList)
                {
                    if (lstEventBallastListDisabledButNotEnabled[i].isEqual(disableList.am, this))
                    {
                        lstEventBallastListDisabledButNotEnabled.RemoveAt(i);
                        break;
                    }
                }
            }

            // Any disabled entry left over is an error; only the first one's mapping name goes
            // into the message.
            if (lstEventBallastListDisabledButNotEnabled.Count != 0)
            {
                String txt = String.Format(Common.Resource.GetString("IDS_PirNotEnabledFunction"), lstEventBallastListDisabledButNotEnabled[0].am.Name);
                throw new SolrodorExceptions(txt, txt, "", "IDS_Error");
            }

            foreach (ActionCheck actionCheck in lstActionCheck)
            {
                // A mapping is rejected only when both counts exceed one. For example, 2 PIR
                // light-on actions with 2 push-button light-on actions throws, while 2 with 1
                // passes. The first offending entry throws.
                if (actionCheck.pirLightOnCnt > 1 && actionCheck.pushButtonLightOnCnt > 1)
                {
                    String txt = String.Format(Common.Resource.GetString("IDS_PirAndPushButtonActionCheck1Function"), actionCheck.am.Name);
                    throw new SolrodorExceptions(txt, txt, "", "IDS_Error");
                }
            }

            String UsageError = String.Empty;
            // An empty string means no conflict; otherwise the returned text becomes the
            // exception's additional text.
            UsageError = usedRegulationList.isValid();
            if (UsageError.Length != 0)
            {
                String TxtError = Common.Resource.GetString("IDS_GroupMoreThanOneRegulation");
                throw new SolrodorExceptions(TxtError, TxtError, UsageError, "IDS_Error");
            }

            UsageError = usedPirList.isValid();
            if (UsageError.Length != 0)
            {
                String TxtError = Common.Resource.GetString("IDS_GroupMoreThanOnePir");
                throw new SolrodorExceptions(TxtError, TxtError, UsageError, "IDS_Error");
            }

            // The timer tracker is calculated again right before its check. The regulation and PIR
            // trackers rely on the Calculate calls at the end of CalcDaliResource.
            usedTimerList.Calculate();
            UsageError = usedTimerList.isValid();
            if (UsageError.Length != 0)
            {
                String TxtError = Common.Resource.GetString("IDS_SameTimerMultipleInGroup");
                throw new SolrodorExceptions(TxtError, TxtError, UsageError, "IDS_Error");
            }

            // Reached only when nothing threw; true means at least one UnitAdd2Room call reported
            // a change.
            return ret;
        }


        /// <summary>
        /// Runs isValid again on every mapping to fill the caller's disabled-but-not-enabled list
        /// and action-check list, then prunes disabled entries that an enabled entry matches.
        /// Validity results and errors are discarded, and nothing happens when
        /// parEventDisabledAndNotEnabled is null.
        /// </summary>
        public void DataCheckActionsEventDisable(List<CouplerEventBallastList> parEventDisabledAndNotEnabled, List<ActionCheck> parActionCheckList)
        {
            List<SyrovioProjectError> lstError = new List<SyrovioProjectError>();
            Int32 i = 0;
            Boolean found = false;
            List<CouplerEventBallastList> lstEventBallastList = new List<CouplerEventBallastList>();

            if (parEventDisabledAndNotEnabled != null)
            {
                foreach (ActionMapping am in AmList)
                {
                    lstError.Clear();

                    // check for Unit in ActionMapping
                    am.CheckReferenceBallast(this, null);

                    am.isValid(lstError, this, lstEventBallastList, parEventDisabledAndNotEnabled, parActionCheckList);

                    //remove wrong disabled eventList if event is enabled in ActionMapping with an other PIR for the same ballasts
                    for (i = parEventDisabledAndNotEnabled.Count - 1; i >= 0; i--)
                    {
                        // Pruning runs after each mapping instead of once at the end. Because
                        // lstEventBallastList keeps growing, each pass sees all enabled entries
                        // collected so far. Walking backwards keeps RemoveAt from skipping
                        // entries.
                        foreach (CouplerEventBallastList disableList in lstEventBallastList)
                        {
                            found = disableList.isEqual(parEventDisabledAndNotEnabled[i].am, this);
                            if (found == true)
                            {
                                parEventDisabledAndNotEnabled.RemoveAt(i);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the message for the first parEventDisabled entry that isEqual matches in
        /// parEventDisabledAndNotEnabled. Returns an empty string when the second list is null or
        /// empty or when nothing matches. addActionMapping selects the variant that contains the
        /// matching mapping's name.
        /// </summary>
        public String DataCheckActionsEventDisableFormatError(List<CouplerEventBallastList> parEventDisabled, List<CouplerEventBallastList> parEventDisabledAndNotEnabled, bool addActionMapping)
        {
            String txt = String.Empty;

            if (parEventDisabledAndNotEnabled != null)
            {
                if (parEventDisabledAndNotEnabled.Count != 0)
                {
                    foreach (CouplerEventBallastList disableList in parEventDisabled)
                    {
                        foreach (CouplerEventBallastList found in parEventDisabledAndNotEnabled)
                        {
                            if (disableList.isEqual(found.am, this))
                            {
                                if (addActionMapping == true)
                                {
                                    txt = String.Format(Common.Resource.GetString("IDS_PirNotEnabledFunction"), disableList.am.Name);
                                }
                                else
                                {
                                    txt = Common.Resource.GetString("IDS_PirNotEnabled");
                                }
                                break;
                            }
                        }
                        // Non-empty text means the inner loop found a match, so the outer loop
                        // stops too and the first match's message is kept.
                        if (txt.Length != 0) break;
                    }
                }
            }
            return txt;
        }

        /// <summary>
        /// Check all ballasts and search for invalid firmware versions. Dependent on the version, the last known
        /// ballast name will be set if ballast name will be changed by the user later the new name will be used.
        /// If the ballast is not used for removing, the actual name is used
        /// </summary>
        /// <returns></returns>
        public bool DataCheckUnits()
        {
            bool retChg = false;
            String TxtError = string.Empty;
            String TxtAdditional = string.Empty;
            Unit.unitState unitCheck;

            foreach (Unit u in unitList.Units)
            {
                // reset dali address if not valid any more
                if ((unitCheck = u.CheckUnit()) != Unit.unitState.None)
                {
                    u.state = unitCheck;
                    retChg = true;
                }
                // The state is tested as a bit flag, so InvalidFirmwareVersion is found even when
                // combined with other flags. Only the first such unit's name is kept. The throw
                // comes after the loop, so every unit's state has been updated before the
                // exception leaves.
                if ((u.state & Unit.unitState.InvalidFirmwareVersion) == Unit.unitState.InvalidFirmwareVersion)
                {
                    if (TxtError.Length == 0)
                    {
                        TxtError = Common.Resource.GetString("IDS_E_InvalidFirmwareVersion");
                        TxtAdditional = u.Name;
                    }
                }
            }
            if (TxtError.Length != 0)
                throw new SolrodorExceptions(TxtError, TxtError, TxtAdditional, "IDS_Error");

            return retChg;
        }

        public bool isUnitUsed(Unit parUnit)
        {
            // Returns true at the first mapping that reports the unit as used; returns false for
            // null or when no mapping uses it.
            bool valRet = false;
            if (parUnit != null)
            {
                foreach (ActionMapping am in AmList)
                {
                    valRet = am.isUnitUsed(this, parUnit);
                    if (valRet == true)
                        break;
                }
            }
            return valRet;
        }

        /// <summary>
        /// Check if room is used by action mapping, group or with hierarical parent (if not used it will be removed)
        /// Check if ballast is used in action mapping (if not used it will be removed)
        /// </summary>
        /// <returns></returns>
        public bool DataCheckRoom()
        {
            bool retChg = false;
            bool isUsed = false;
            Int32 i = 0;
            Int32 j = 0;
            ActionMapping amDel;
            Group grpDel;
            String TxtError;

            // A room whose condition is disabled and that has no parent condition is checked
            // closely. It throws if any mapping or group refers to it. It also throws if its
            // condition has no items, if an item has no coupler, or if every item is NotUsed.
            foreach (Room room in RoomList)
            {
                if (room.roomCondition.Enabled == false)
                {
                    if (room.condParent == null)
                    {
                        isUsed = false;
                        foreach (ActionMapping am in AmList)
                        {
                            amDel = am;
                            if (amDel.room == room)
                            {
                                isUsed = true;
                                break;
                            }
                        }

                        if (isUsed == false)
                        {
                            foreach (Group grp in GroupList)
                            {
                                grpDel = grp;
                                if (grpDel.room == room)
                                {
                                    isUsed = true;
                                    break;
                                }
                            }
                        }

                        if (isUsed == true)
                        {
                            TxtError = Common.Resource.GetString("IDS_RoomSuperiorNotEmpty");
                            throw new SolrodorExceptions(TxtError, TxtError, room.Name, "IDS_Error");
                        }

                        if (room.roomCondition.condItems.Count == 0)
                        {
                            TxtError = Common.Resource.GetString("IDS_LogicDeviceNotSelected");
                            throw new SolrodorExceptions(TxtError, TxtError, room.Name, "IDS_Error");
                        }

                        // j counts NotUsed items; with 3 items and j equal to 3, no item is in use
                        // and the room is rejected.
                        j = 0;
                        foreach (ConditionItem item in room.roomCondition.condItems)
                        {
                            if (item.Coupler == null)
                            {
                                TxtError = Common.Resource.GetString("IDS_LogicDeviceNotSelected");
                                throw new SolrodorExceptions(TxtError, TxtError, room.Name, "IDS_Error");
                            }
                            if (item.CouplerState == CouplerEvent.NotUsed)
                                j++;
                        }

                        if (j == room.roomCondition.condItems.Count)
                        {
                            TxtError = Common.Resource.GetString("IDS_LogicDeviceAtLeastOneUsed");
                            throw new SolrodorExceptions(TxtError, TxtError, room.Name, "IDS_Error");
                        }
                    }
                }

                // The room's unit entries are walked from the end, so removing entry i does not
                // shift entries that are still to be visited. Entries with a null unit are left
                // alone.
                for (i = room.Units.Count - 1; i >= 0; i--)
                {
                    isUsed = false;
                    if (room.Units[i].unit != null)
                    {
                        // Only mappings placed in this room are asked whether they use the unit.
                        foreach (ActionMapping am in AmList)
                        {
                            amDel = am;
                            if (amDel.room == room)
                            {
                                isUsed = amDel.isUnitUsed(this, room.Units[i].unit);
                                if (isUsed == true)
                                {
                                    break;
                                }
                            }
                        }

                        if (isUsed == false)
                        {
                            foreach (RoomUnit ru in room.Units)
                            {
                                if (ru.unit == room.Units[i].unit)
                                {
                                    isUsed = true;
                                    break;
                                }
                            }
                        }
                        if (isUsed == false)
                        {
                            room.Units.RemoveAt(i);
                            retChg = true;
                        }
                    }
                }
            }

            // Mappings without a room are collected first and removed in a second loop, which
            // keeps the enumeration of amList apart from the removals. Each removal counts as a
            // change.
            List<ActionMapping> amRemove = new List<ActionMapping>();
            foreach (ActionMapping am in amList)
            {
                if (am.room == null)
                    amRemove.Add(am);
            }
            foreach (ActionMapping am in amRemove)
            {
                amDel = am;
                this.ActionMappingRemove(amDel);
                retChg = true;
            }


            // Groups without a room are removed in the same two steps, and each removal counts as
            // a change.
            List<Group> grpRemove = new List<Group>();
            foreach (Group grp in groupList)
            {
                if (grp.room == null)
                    grpRemove.Add(grp);
            }
            foreach (Group grp in grpRemove)
            {
                grpDel = grp;
                this.GroupRemove(grpDel);
                retChg = true;
            }
            return retChg;
        }

        /// <summary>
        ///  boolean indicates if a timer is used in the configuration or not
        /// </summary>
        /// <returns></returns>
        public Boolean UsesTimer()
        {
            Boolean retVal = false;
            // Stops at the first mapping whose hasTimer is true. An exception thrown during the
            // scan is swallowed and the method returns false.
            try
            {
                foreach (ActionMapping am in AmList)
                {
                    if (am.hasTimer(this))
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            catch { }
            return retVal;
        }

        /// <summary>
        /// calculates the needed resources.
        /// </summary>
        public void CalcDaliResource()
        {
            int i;                                                          // counter

            int j = 0;                                                      // counter
            List<SyrovioProjectError> lstError = new List<SyrovioProjectError>();     // list of errors
            List<Unit> couplerList = new List<Unit>();
            Regulation couplerReg = null;                                                     // var to store the actions used regulation
            Usedballasts ub = null;                                            // temp variable for storing current Ballast settings
            Usedballasts ubAlt = null;
            List<CouplerEvent> couplerEvents = null;                // List of CouplerEvents to iterate through
            bool isTimerUsed = false;                                // Is the _Timer_ CouplerEvent used?
            bool isInterValUsed = false;                             //is the Interlock  CouplerEvent used?
            Int32 index = -1;
            bool pirNeeded = false;
            bool hasSamePir = false;                                // new PIR function
            int hasPirProducts = 0;                                 // new PIR function
            List<CouplerEventBallastList> lstEventBallastList = new List<CouplerEventBallastList>();
            List<CouplerEventBallastList> lstEventBallastListDisabledButNotEnabled = new List<CouplerEventBallastList>();
            descriptionEvent descEvent = null;
            int ix1 = 0;
            bool pirSensorInRegulation = false;
            bool LsSensorInRegulation = false;
            Object obj;

            // Reset empties the resource summary, trackers and sensor lists so the code below
            // rebuilds them from scratch; without it, each call would add onto the previous
            // results.
            this.Reset();

            // Every per-unit result this method produces is cleared first. usedMultiple is then
            // set: for couplers, from whether they sit in more than one mapping; for ballasts,
            // from isBallastInSeveralGroups.
            foreach (Unit u in UnitList.Units)
            {
                u.group = 0;
                u.LongTimeRunningBy.Clear();
                u.FctToBeStopped.Clear();
                u.UsedOelEventLists.Clear();
                u.validEventsMask = 0;
                u.TimerFunction = String.Empty;
                u.usedMultiple = false;

                if (u.IsCoupler())
                {
                    u.usedMultiple = isCouplerInSeveralActionMappings(u);
                }
                if (u.IsBallast())
                {
                    u.usedMultiple = isBallastInSeveralGroups(u);
                }

                // Ballasts and Sensor
                if (u.hasValidAddress()                                         // Unit must have valid address
                    && !u.IsTimer()                                             // Timer will count for Sensor                                    
                    && !u.IsKnxDevice()
                    && !u.IsLanOutput()
                    && !u.IsLanInput())
                {
                    // Only units with a valid address that are not timers, KNX devices or LAN
                    // inputs/outputs are counted, and only in the four listed states. A
                    // non-channel coupler or gateway adds one coupler and a ballast adds one lamp.
                    // Every counted unit adds its current, so a ballast on port 1 with current 2
                    // adds lamp 1 and current 2 to lstRes[1].
                    switch (u.GetState())
                    {
                        case Unit.unitState.Enabled:
                        case Unit.unitState.Disabled:
                        case Unit.unitState.Failure:
                        case Unit.unitState.InvalidFirmwareVersion:
                            if (u.IsCoupler() || u.IsGateway())
                            {
                                if (!u.IsChannel)
                                    DaliRes.lstRes[u.Port].AddValue(1, DaliResourceState.ValueType.Coupler);
                            }
                            else
                                if (u.IsBallast())
                                {
                                    DaliRes.lstRes[u.Port].AddValue(1, DaliResourceState.ValueType.Lamp);
                                }
                            DaliRes.lstRes[u.Port].AddValue(u.current, DaliResourceState.ValueType.Current);
                            break;
                    }
                }
            }

            // calc group structure
            if (Usedballasts.OelCreation == Usedballasts.GenerationType.GroupV2)
            {
                // With GroupV2, the group manager first receives the whole configuration; the
                // mapping loop below then asks it for GetUsage and GetUsageSplitted.
                DaliRes.GroupManagerV2.AddGroups(this);
            }

            // Iterate through our action mapping list
            foreach (ActionMapping am in AmList)
            {
                // Reset current Ballast settings
                ub = null;
                // A fresh candidate set is built for each mapping; ub becomes whatever
                // addUsedBallastList returns for it. When that is null, the mapping gets no group,
                // usage or sensor tracking in this pass.
                ubAlt = new Usedballasts();
                couplerReg = null;
                pirNeeded = false;
                couplerList.Clear();

                // Mappings that isUsed rejects are skipped entirely and add nothing to groups,
                // scenes, trackers or sensor lists.
                if (am.isUsed(this) == true)
                {
                    // get a list of all CouplerEvents
                    couplerEvents = am.GetUsedEvents(this);

                    // iterate through the events
                    foreach (UnitInRoomAction roomAction in am.Actions)
                    {
                        // Only actions for events the mapping actually uses are considered. Any
                        // regulated one sets couplerReg to the mapping's RegulationSettings,
                        // whichever action it is.
                        if (couplerEvents.Contains(roomAction.coupEvent))
                        {
                            // if the current action is not null
                            if (roomAction.usedAction != null)
                            {
                                // check if this action is regulated
                                if (roomAction.usedAction.isRegulated(roomAction.coupEvent))
                                {
                                    // if yes, save the regulations settings of the action mapping
                                    couplerReg = am.RegulationSettings;
                                }
                            }
                        }
                    }

                    // Get all couplers used by this action mapping
                    foreach (UnitInRoomCoupler item in am.Couplers)
                    {
                        if (item.coupler != null)
                        {
                            // Only enabled or failed couplers go into couplerList, and that list
                            // decides whether the mapping's ballasts enter the candidate set.
                            if ((item.coupler.GetState() == Unit.unitState.Enabled)
                                || (item.coupler.GetState() == Unit.unitState.Failure))
                            {
                                // we'll need the couplerList for DALI Group generation
                                couplerList.Add(item.coupler);
                            }
                        }
                    }

                    // does the whole action mapping use PIR
                    pirNeeded = am.isPirUsed(this);

                    // copy Couplers to Ballast for later generation of DALI Groups
                    if (couplerList.Count != 0)
                    {
                        // Group ballasts enter the candidate set only when at least one enabled or
                        // failed coupler exists. Otherwise ubAlt has no ballasts but still carries
                        // the PIR flag and the regulation settings.
                        foreach (UnitInRoomGroup item in am.Groups)
                        {
                            if (item.grp != null)
                            {
                                foreach (Unit bal in item.grp.Ballasts)
                                {
                                    ubAlt.AddBallast(bal);
                                }
                            }
                        }
                    }

                    ubAlt.pir = pirNeeded;
                    ubAlt.regSettings = couplerReg;
                    // The returned set, not ubAlt, is stored in am.ub and used for group
                    // generation and scene registration.
                    ub = DaliRes.addUsedBallastList(ubAlt);

                    if (ub != null)
                    {
                        am.ub = ub;
                        // For a regulated mapping, every ballast of its set on every port records
                        // the mapping once in LongTimeRunningBy; the Contains check stops
                        // duplicates.
                        for (j = 0; j < Common.Const.Port_Amount; j++)
                        {
                            foreach (Unit currBallast in ub.GetUsedBallastsList(j))
                            {
                                if (couplerReg != null)
                                {
                                    if (!currBallast.LongTimeRunningBy.Contains(am))
                                    {
                                        currBallast.LongTimeRunningBy.Add(am);
                                    }
                                }
                            }
                        }

                        // GroupV1 assigns one DALI group to the ballast set, while GroupV2 stores
                        // the usage computed for the mapping. Any other generation type sets
                        // neither.
                        switch (Usedballasts.OelCreation)
                        {
                            case Usedballasts.GenerationType.GroupV1:
                                ub.DaliGroup = DaliRes.GroupManagerV1.AddGroup(ub);
                                break;
                            case Usedballasts.GenerationType.GroupV2:
                                ub.BallastsUsage = DaliRes.GroupManagerV2.GetUsage(am);
                                ub.BallastsUsageSplitted = DaliRes.GroupManagerV2.GetUsageSplitted(am);
                                break;
                        }
                    }





                    // clear all shown events
                    am.ValidEvents.Clear();

                    // Iterate through all action event combinations that are used by a coupler
                    foreach (UnitInRoomAction roomAction in am.Actions)
                    {
                        if (couplerEvents.Contains(roomAction.coupEvent))
                        {
                            if (roomAction.usedAction != null)
                            {
                                // An action that validates for its event adds the event's
                                // description to ValidEvents, when one exists, and registers its
                                // scenes with the scene manager against ub. Actions that do not
                                // validate get no DALI scenes.
                                if (roomAction.usedAction.isValid(lstError, roomAction.coupEvent, ref isTimerUsed, null, ref isInterValUsed,ref hasSamePir, ref hasPirProducts, this, am, lstEventBallastList, lstEventBallastListDisabledButNotEnabled, null) == action.ActionState.Valid)
                                {
                                    // add current action to the list to show it later in the "couplers used" dialog
                                    descEvent = Common.Global.data.Descr.GetEvent(roomAction.coupEvent);
                                    if (descEvent != null)
                                    {
                                        am.ValidEvents.Add(descEvent);
                                    }

                                    // loop through the action items so that the required scenes can be added to the sceneManager

                                    for (i = 0; i < roomAction.usedAction.items.Count; i++)
                                    {
                                        // ResetDaliScene runs on every item before any new scene
                                        // is assigned, so an item that no longer goes to or stores
                                        // a scene is left without one.
                                        roomAction.usedAction.items[i].ResetDaliScene();
                                        // GotoScene or StoreScene ? then add the scene to the scene manager
                                        if (roomAction.usedAction.items[i].isOn() && roomAction.usedAction.items[i].ItemActionType == action.ActionId.GotoScene || roomAction.usedAction.items[i].ItemAction == action.ActionId.StoreScene)
                                        {
                                            if (roomAction.usedAction.items[i].SceneGoto != null)
                                            {
                                                roomAction.usedAction.items[i].DaliSceneGoto = DaliRes.SceneManager.AddScene(ub, roomAction.usedAction.items[i].SceneGoto.id);
                                            }
                                        }

                                        // Store SceneList in ActionMapping to ballast
                                        if (roomAction.usedAction.items[i].isOn() && roomAction.usedAction.items[i].ItemActionType == action.ActionId.SceneStepping)
                                        {
                                            // Scene stepping registers SceneList entries in order
                                            // and stops at the first null. With scenes at 0 and 1
                                            // and null at 2, two scenes are registered even if
                                            // index 3 holds one.
                                            for (ix1 = 0; ix1 < roomAction.usedAction.items[i].SceneList.GetLength(0); ix1++)
                                            {
                                                if (roomAction.usedAction.items[i].SceneList[ix1] != null)
                                                {
                                                    roomAction.usedAction.items[i].DaliSceneList[ix1] = DaliRes.SceneManager.AddScene(ub, roomAction.usedAction.items[i].SceneList[ix1].id);
                                                }
                                                else
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }


                        }
                    }

                    // now let's see which events we can display
                    foreach (UnitInRoomCoupler item in am.Couplers)
                    {
                        // Enabled or failed button couplers get every valid event's featureMask
                        // ORed into validEventsMask, which was zeroed earlier; a button in two
                        // mappings collects the masks of both.
                        if (item.coupler != null)
                        {
                            if ((item.coupler.GetState() == Unit.unitState.Enabled)
                                || (item.coupler.GetState() == Unit.unitState.Failure))
                            {
                                // update the state of the coupler to SetEventFilterOnUnit
                                if (item.coupler.IsButton())
                                {
                                    foreach (descriptionEvent event1 in am.ValidEvents)
                                    {
                                        descEvent = event1;
                                        item.coupler.validEventsMask |= descEvent.featureMask;
                                    }
                                }
                            }
                        }
                    }

                    // Tracker entries and sensor lists need a ballast set. A regulated mapping
                    // goes into the regulation tracker and a PIR mapping into the PIR tracker, and
                    // each flag controls which sensor kind is listed below.
                    if (am.ub != null)
                    {
                        LsSensorInRegulation = false;
                        pirSensorInRegulation = false;
                        if (am.isRegulated(this))
                        {
                            usedRegulationList.Add(am, DataType.BrightnessSensor);
                            LsSensorInRegulation = true;
                        }

                        if (am.isPirUsed(this))
                        {
                            usedPirList.Add(am, DataType.PirSensor);
                            pirSensorInRegulation = true;
                        }


                        foreach (UnitInRoomCoupler item in am.Couplers)
                        {
                            if (item.coupler != null)
                            {
                                if ((item.coupler.state == Unit.unitState.Enabled) || (item.coupler.state == Unit.unitState.Failure))
                                {
                                    if (item.coupler.hasValidAddress())
                                    {
                                        // Enabled or failed couplers with a valid address are
                                        // listed on their port: PIR couplers only when the mapping
                                        // uses PIR, light sensors only when it is regulated. A
                                        // sensor used in two mappings still counts once on its
                                        // port.
                                        if (((pirSensorInRegulation == true)) &&
                                            item.coupler.IsPir())
                                        {
                                            if (!pirFunctionLst[item.coupler.Port].Contains(item.coupler))
                                            {
                                                pirFunctionLst[item.coupler.Port].Add(item.coupler);
                                            }
                                        }

                                        if (((LsSensorInRegulation == true)) &&
                                            item.coupler.IsLightSensor())
                                        {
                                            if (!regSensorLst[item.coupler.Port].Contains(item.coupler))
                                            {
                                                regSensorLst[item.coupler.Port].Add(item.coupler);
                                            }
                                        }
                                    }

                                    // Timer couplers need no valid address. One enters the timer
                                    // tracker only when the mapping has a Timer action whose
                                    // isValid returns Valid, checked without event lists.
                                    if (item.coupler.IsTimer())
                                    {
                                        index = 0;
                                        index = am.ActionEventIndexGet(CouplerEvent.Timer);
                                        if (index != -1 && am.Actions[index].usedAction != null)
                                        {
                                            if (am.Actions[index].usedAction.isValid(lstError, CouplerEvent.Timer, ref isTimerUsed, null, ref isInterValUsed, ref hasSamePir, ref hasPirProducts, this, am, null, null, null) == action.ActionState.Valid)
                                            {
                                                usedTimerList.Add(am, DataType.Timer, item.coupler);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // lstRes has a slot at index Port_Amount after the per-port slots, which serves as the
            // total. Its Used values are cleared here, and it then receives every port's Used
            // value through AddValue in the loop below.
            Int32 resTot = Common.Const.Port_Amount;

            DaliRes.lstRes[resTot].ClearValue(DaliResourceState.ValueType.Lamp, DaliResourceStateValue.ValueMode.Used);
            DaliRes.lstRes[resTot].ClearValue(DaliResourceState.ValueType.Coupler, DaliResourceStateValue.ValueMode.Used);
            DaliRes.lstRes[resTot].ClearValue(DaliResourceState.ValueType.Group, DaliResourceStateValue.ValueMode.Used);
            DaliRes.lstRes[resTot].ClearValue(DaliResourceState.ValueType.Scene, DaliResourceStateValue.ValueMode.Used);
            DaliRes.lstRes[resTot].ClearValue(DaliResourceState.ValueType.Current, DaliResourceStateValue.ValueMode.Used);
            DaliRes.lstRes[resTot].ClearValue(DaliResourceState.ValueType.LightSensorInRegulation, DaliResourceStateValue.ValueMode.Used);
            DaliRes.lstRes[resTot].ClearValue(DaliResourceState.ValueType.PirInFunction, DaliResourceStateValue.ValueMode.Used);

            // The group and scene managers run after the mapping loop, once every ballast set
            // exists, and before the totals loop, which reads the per-port Group and Scene values.
            switch (Usedballasts.OelCreation)
            {
                case Usedballasts.GenerationType.GroupV1:
                    daliRes.GroupManagerV1.Calculate(this);
                    break;
                case Usedballasts.GenerationType.GroupV2:
                    daliRes.GroupManagerV2.Calculate(this);
                    break;
            }
            daliRes.SceneManager.Calculate(this);

            // The trackers are calculated only now, after every mapping has been added.
            usedRegulationList.Calculate();
            usedPirList.Calculate();
            usedTimerList.Calculate();

            // Each port's sensor-list counts become its Used values first, so they are included
            // when the port's seven Used values are passed on to the totals slot.
            for (i = 0; i < Common.Const.Port_Amount; i++)
            {
                DaliRes.lstRes[i].SetValue(regSensorLst[i].Count, DaliResourceState.ValueType.LightSensorInRegulation, DaliResourceStateValue.ValueMode.Used);
                DaliRes.lstRes[i].SetValue(pirFunctionLst[i].Count, DaliResourceState.ValueType.PirInFunction, DaliResourceStateValue.ValueMode.Used);

                obj = DaliRes.lstRes[i].GetValue(DaliResourceState.ValueType.Coupler, DaliResourceStateValue.ValueMode.Used);
                DaliRes.lstRes[resTot].AddValue(obj, DaliResourceState.ValueType.Coupler);
                
                obj = DaliRes.lstRes[i].GetValue(DaliResourceState.ValueType.Current, DaliResourceStateValue.ValueMode.Used);
                DaliRes.lstRes[resTot].AddValue(obj, DaliResourceState.ValueType.Current);

                obj = DaliRes.lstRes[i].GetValue(DaliResourceState.ValueType.Group, DaliResourceStateValue.ValueMode.Used);
                DaliRes.lstRes[resTot].AddValue(obj, DaliResourceState.ValueType.Group);

                obj = DaliRes.lstRes[i].GetValue(DaliResourceState.ValueType.Lamp, DaliResourceStateValue.ValueMode.Used);
                DaliRes.lstRes[resTot].AddValue(obj, DaliResourceState.ValueType.Lamp);

                obj = DaliRes.lstRes[i].GetValue(DaliResourceState.ValueType.LightSensorInRegulation, DaliResourceStateValue.ValueMode.Used);
                DaliRes.lstRes[resTot].AddValue(obj, DaliResourceState.ValueType.LightSensorInRegulation);
                
                obj = DaliRes.lstRes[i].GetValue(DaliResourceState.ValueType.PirInFunction, DaliResourceStateValue.ValueMode.Used);
                DaliRes.lstRes[resTot].AddValue(obj, DaliResourceState.ValueType.PirInFunction);
                
                obj = DaliRes.lstRes[i].GetValue(DaliResourceState.ValueType.Scene, DaliResourceStateValue.ValueMode.Used);
                DaliRes.lstRes[resTot].AddValue(obj, DaliResourceState.ValueType.Scene);
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// reset the configuration to an empty one of the given type
        /// </summary>
        /// <param name="parCfgType"></param>
        public void Clear(ConfigType parCfgType)
        {
            try
            {
                // A logging failure is ignored so that the reset still happens.
                Common.ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Reset configuration", "");
            }
            catch { }

            // Resets the name and type and empties every list and oelData. The settings flags, the
            // resource summary, the usage trackers and the sensor lists are left as they are.
            name = string.Empty;
            cfgType = parCfgType;
            ActionList.Clear();
            amList.Clear();
            GroupList.Clear();
            roomList.Clear();
            sirList.Clear();
            unitList.Clear();
            condList.Clear();
            oelData.Clear();
        }

        /// <summary>
        /// perform some kind of cleanup after configuration opening
        /// </summary> 
        private void Reset()
        {
            try
            {
                // An exception silently stops the remaining clears. The port loop relies on the
                // keys the constructor added.
                DaliRes.Init();
                usedRegulationList.Clear();
                usedPirList.Clear();
                usedTimerList.Clear();
                for (Int32 i = 0; i < Common.Const.Port_Amount; i++)
                {
                    regSensorLst[i].Clear();
                    pirFunctionLst[i].Clear();
                }
            }
            catch { }
        }


        /// <summary>
        /// gets an action from the action list by id. returns null, if no action with the given id is found
        /// </summary>
        /// <param name="parId"></param>
        /// <returns>null, if id was not found</returns>
        public action ActionGetById(String parId)
        {
            action retVal = null;
            // Returns null when no action's id matches, ignoring letter case.
            int i = ActionIndexGetById(parId);
            if (i != -1)
            {
                retVal = ActionList[i];
            }
            return retVal;
        }

        /// <summary>
        /// get an action from the action list by name  returns null, if no action with the given name is found
        /// </summary>
        /// <param name="name"></param>
        /// <returns>null, if name was not found</returns>
        public action xActionGet(string name)
        {
            action retVal = null;
            // Returns null when no action's name matches, ignoring letter case.
            int i = this.ActionIndexGet(name);
            if (i != -1)
            {
                retVal = this.ActionList[i];
            }
            return retVal;
        }

        /// <summary>
        /// search action in action list by name. returns index of action in action list. returns -1 if action is not inside it.
        /// </summary>
        /// <param name="name">name of action</param>
        /// <returns></returns>
        public int ActionIndexGet(string name)
        {
            int retVal = -1;
            // A case-insensitive linear scan where the first match wins, so with duplicate names
            // only the lowest index is returned.
            for (int i = 0; i < actionList.Count; i++)
            {
                if (String.Compare(actionList[i].Name, name, true) == 0)
                {
                    retVal = i;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// search action in action list by id. returns index of action in action list. returns -1 if action is not inside it.
        /// </summary>
        /// <param name="parId">id of action</param>
        /// <returns></returns>
        public int ActionIndexGetById(string parId)
        {
            int retVal = -1;
            // The same scan as ActionIndexGet, but on id; -1 when no id matches.
            for (int i = 0; i < actionList.Count; i++)
            {
                if (String.Compare(actionList[i].id, parId, true) == 0)
                {
                    retVal = i;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// delete action from configuration.
        /// </summary>
        /// <param name="parAction"></param>
        public void ActionRemove(action parAction, Boolean deleteFromActionMappping)
        {
            // Null is ignored. With deleteFromActionMappping, the action's entries are removed
            // from every mapping before it leaves ActionList; without it, the mappings are left
            // untouched.
            if (parAction != null)
            {
                if (deleteFromActionMappping == true)
                {
                    ActionRemoveFromActionMapping(parAction);
                }
                ActionList.Remove(parAction);
            }
        }

        public void ActionRemoveFromActionMapping(action parAction)
        {
            int i = 0;
            foreach (ActionMapping am in amList)
            {
                // Removes at most one entry per mapping, at the index the mapping's ActionIndexGet
                // reports; -1 means that mapping does not hold the action.
                i = am.ActionIndexGet(parAction);
                if (i != -1)
                {
                    am.Actions.RemoveAt(i);
                }
            }
        }


        /// <summary>
        /// Add a new action to the action list.
        /// if empty or existing action name will get generated
        /// </summary>
        /// <param name="parAction"></param>
        public action ActionAdd(string parAction, CouplerEvent parCouplerEvent)
        {
            int i;
            action retVal = null;
            // An empty name is replaced by a generated one. A null name throws here, because
            // Length is read.
            if (parAction.Length == 0)
            {
                parAction = NameCreate(DataType.Action, "");
            }

            // Returns null when the name already exists, ignoring letter case, so callers must
            // check the result. Otherwise the new action for parCouplerEvent is appended and
            // returned.
            i = this.ActionIndexGet(parAction);
            if (i == -1)
            {
                retVal = new action(parCouplerEvent);
                retVal.Name = parAction;
                this.ActionList.Add(retVal);
            }


            return retVal;
        }

        /// <summary>
        /// get action mapping by name (returns null if there is no data in the configuration).
        /// </summary>
        /// <returns></returns>
        public ActionMapping ActionMappingGet(String parName)
        {
            ActionMapping retVal = null;

            // Returns the first mapping whose name matches ignoring letter case, or null.
            foreach (ActionMapping actionMapping in amList)
            {
                if (String.Compare(actionMapping.Name,parName,true) == 0)
                {
                    retVal = actionMapping;
                    break;
                }
            }

            return retVal;
        }


        /// <summary>
        /// get action mapping by id (returns null if there is no data in the configuration).
        /// </summary>
        /// <returns></returns>
        public ActionMapping ActionMappingGetById(String parId)
        {
            ActionMapping retVal = null;

            // Returns the first mapping whose id matches ignoring letter case, or null.
            foreach (ActionMapping actionMapping in amList)
            {
                if (String.Compare(actionMapping.id, parId, true) == 0)
                {
                    retVal = actionMapping;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// gets an action mapping by room name & coupler name
        /// </summary>
        /// <param name="parRoom"></param>
        /// <param name="parCoupler"></param>
        /// <returns></returns>
        public ActionMapping ActionMappingGet(Room parRoom, Unit parCoupler)
        {
            ActionMapping retVal = null;

            // Returns the first mapping in parRoom that lists parCoupler, comparing room and
            // coupler by reference. The inner break only leaves the coupler loop, so the retVal
            // check ends the outer one.
            foreach (ActionMapping actionMapping in amList)
            {
                if (actionMapping.room != null)
                {
                    if (actionMapping.room == parRoom)
                    {
                        foreach (UnitInRoomCoupler c in actionMapping.Couplers)
                        {
                            if (c.coupler != null)
                            {
                                if (c.coupler == parCoupler)
                                {
                                    retVal = actionMapping;
                                    break;
                                }
                            }
                        }
                        if (retVal != null) break;
                    }
                }
            }

            return retVal;
        }


        /// <summary>
        /// Check if coupler is inside several ActionMappings
        /// </summary>
        /// <param name="parCoupler">Coupler</param>
        /// <returns>True: Coupler is inside several action mapping</returns>
        private bool isCouplerInSeveralActionMappings(Unit parCoupler)
        {
            int cnt = 0;

            // Counts mappings, not entries: the inner break counts a mapping once even if it lists
            // the coupler twice. Light sensors never count. The scan stops at two, so a button
            // held by mappings A and B gives cnt 2 and returns true.
            if (parCoupler.IsCoupler())
            {
                foreach (ActionMapping actionMapping in amList)
                {
                    foreach (UnitInRoomCoupler c in actionMapping.Couplers)
                    {
                        if ((c.coupler == parCoupler) && !c.coupler.IsLightSensor())
                        {
                            cnt++;
                            break;
                        }
                    }
                    if (cnt > 1)
                        break;
                }
            }
            return cnt > 1;
        }


        /// <summary>
        /// gets an action mapping coupler index by room name & coupler name
        /// </summary>
        /// <param name="parRoom"></param>
        /// <param name="parCoupler"></param>
        /// <returns></returns>
        public UnitInRoomCoupler ActionMappingCouplerGet(Room parRoom, Unit parCoupler)
        {
            UnitInRoomCoupler retVal = null;

            // The same search as ActionMappingGet by room and coupler, but it returns the matching
            // coupler entry itself.
            foreach (ActionMapping actionMapping in amList)
            {
                if (actionMapping.room != null)
                {
                    if (actionMapping.room == parRoom)
                    {
                        foreach (UnitInRoomCoupler c in actionMapping.Couplers)
                        {
                            if (c.coupler != null)
                            {
                                if (c.coupler == parCoupler)
                                {
                                    retVal = c;
                                    break;
                                }
                            }
                        }
                        if (retVal != null) break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// get action mapping index by name (returns -1  if there is no data in the configuration)
        /// </summary>
        /// <returns></returns>
        public int ActionMappingIndexGet(string parName)
        {
            int retVal = -1;

            // Returns the index of the first mapping whose name matches ignoring letter case, or
            // -1.
            for (int i = 0; i < amList.Count; i++)
                if (String.Compare(amList[i].Name, parName, true) == 0)
                {
                    retVal = i;
                    break;
                }

            return retVal;
        }

        /// <summary>
        /// change name of action mapping in configuration. ignored if nname is already taken or oldname is not available
        /// </summary>
        /// <param name="parOldName"></param>
        /// <param name="parNewName"></param>
        public void ActionMappingNameChange(string parOldName, string parNewName)
        {
            // The new name is looked up first, and any existing mapping with it, ignoring letter
            // case, cancels the change. So renaming "Hall" to "HALL" is ignored, and an unknown
            // old name changes nothing.
            ActionMapping tmpAm = ActionMappingGet(parNewName);
            ActionMapping am = null;
            if (tmpAm == null)
            {
                am = ActionMappingGet(parOldName);
                if (am != null)
                {
                    am.Name = parNewName;
                }
            }
        }

        #endregion
    }
}
