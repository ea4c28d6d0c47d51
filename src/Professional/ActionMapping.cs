/*
 * Holds one room function: the input devices (couplers) that trigger it, the ballast groups it
 * drives, one action per coupler event, and its regulation settings. It also answers configuration
 * checks about these. It loads and saves itself in two XML layouts, Professional v1 and the
 * Flexcon Function element. After loading, ReadXmlFinalize must run so that the room and each
 * child item resolve their references against the Configuration. Most queries first call
 * GetUsedEvents to learn which events the enabled or failed couplers can raise, and then only look
 * at actions bound to one of those events.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Common;
using RenteLor;

namespace Professional
{
    /// <summary>
    /// Each instance receives its id in the constructor. FormatVar turns that id into the name used
    /// in generated code, and the Flexcon layout stores it as the Id attribute.
    /// </summary>
    public class ActionMapping
    {


        /// <summary>
        /// Expects the reader to sit on the mapping's start element. Attributes are read first,
        /// then child elements are consumed until the ActionMapping end tag or the end of input.
        /// The group, action, coupler and regulation contents are cleared before reading, so
        /// calling this on a filled mapping replaces its contents rather than merging. The room is
        /// only stored as an id string here; ReadXmlFinalize turns it into a Room later.
        /// </summary>
        public void ReadXml_Professional_v1(XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            // The current flag value seeds flagTemp, which is then passed as the fallback for the
            // Flag attribute.
            int flagTemp = (int)this.flag;
            // error is also the normal loop exit: it becomes true at end of input or at the
            // closing ActionMapping tag, not only on failure.
            bool error = false;
            string tempString = string.Empty;

            reader.ReadAttrString("Name", ref this.name, this.name);
            // roomId is reset before reading, so a missing Room attribute leaves it empty rather
            // than keeping an id from an earlier load.
            this.roomId = string.Empty;
            reader.ReadAttrString("Room", ref this.roomId, this.roomId);
            this.cond = null;
            // The condition is stored in XML by id only. The lookup below turns it back into the
            // shared Condition object of the configuration.
            tempString = string.Empty;
            reader.ReadAttrString("Condition", ref tempString, tempString);
            this.cond = parConfig.ConditionGetById(tempString);
            // An empty or unknown Condition id yields null from the lookup. It is replaced with a
            // fresh Condition, so cond is never null after a successful read.
            if (this.cond == null)
            {
                this.cond = new Condition();
            }
            // SwitchStatus falls back to the current switchType when the attribute is absent.
            this.switchType = (SwitchLinkage)reader.ReadAttrEnum("SwitchStatus", typeof(SwitchLinkage), (int)this.switchType);
            this.posX = reader.ReadAttrInt("X", this.posX);
            this.posY = reader.ReadAttrInt("Y", this.posY);
            // A Flag value that cannot be read makes the call throw before the cast, so flag keeps
            // its previous value and the read continues.
            try
            {
                reader.ReadAttrInt("Flag", ref flagTemp, flagTemp);
                this.flag = (Modes)flagTemp;
            }
            catch { }
            // All four collections are emptied here, after the attributes and before any child
            // element is read.
            this.groups.Clear();
            this.actions.Clear();
            this.couplers.Clear();
            this.regulationSettings.Clear();
            // A self-closing mapping element has no end tag. Without this check the loop would
            // read on into the following sibling elements.
            error = reader.IsEmptyElement;
            while (!error)
            {
                // Read returning false means the input has ended, which also stops the loop.
                error = !reader.Read();
                if (!error)
                {
                    switch (reader.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element: // <item attr="value">
                            switch (reader.Name)
                            {
                                // The wrapper elements need no handling. The loop visits every
                                // descendant node, so their Group, Action and Coupler children are
                                // matched directly in the cases below.
                                case "Groups":
                                case "Couplers":
                                case "Actions":
                                    break;

                                case "Group":

                                    // Each child object reads its own attributes and content from
                                    // the reader's current position and is then appended in
                                    // document order.
                                    UnitInRoomGroup tempUUG = new UnitInRoomGroup();
                                    tempUUG.ReadXml_Professional_v1(reader);
                                    this.groups.Add(tempUUG);
                                    break;

                                case "Action":

                                    UnitInRoomAction tempUUA = new UnitInRoomAction();
                                    tempUUA.ReadXml_Professional_v1(reader);
                                    this.actions.Add(tempUUA);
                                    break;

                                case "Coupler":

                                    UnitInRoomCoupler tempUUC = new UnitInRoomCoupler();
                                    // Unlike groups and actions, a coupler entry gets the
                                    // configuration while reading.
                                    tempUUC.ReadXml_Professional_v1(reader, parConfig);
                                    this.couplers.Add(tempUUC);
                                    break;

                                case "RegulationSettings":
                                    // Regulation settings are read into the existing object that
                                    // was cleared above, not into a new one.
                                    this.regulationSettings.ReadXml_Professional_v1(reader, parConfigType, parConfig);
                                    break;
                            }
                            break;
                        // End tags other than ActionMapping, such as the one closing Groups, are
                        // passed over without effect.
                        case System.Xml.XmlNodeType.EndElement: //</Groups>
                            {
                                // Only the element name is compared, so the first end tag named
                                // ActionMapping at any depth ends the read.
                                if (reader.Name == "ActionMapping")
                                {
                                    error = true;
                                }
                            }
                            break;


                    }
                }
            }
        }


        /// <summary>
        /// Writes attributes onto the element the caller has already started, so it must be called
        /// before anything else is written into that element. The caller also closes that element
        /// afterwards. The output mirrors what ReadXml_Professional_v1 accepts.
        /// </summary>
        public void WriteXml_Professional_v1(XmlTextWriterEx writer)
        {
            writer.WriteAttributeString("Name", this.name);
            // may be null
            writer.WriteAttributeString("Room", this.room != null ? this.room.id : "");
            // Flag is written as its integer value, which matches the integer parse and cast on
            // reading.
            writer.WriteAttributeString("Flag", ((int)this.flag).ToString());
            // may be null
            writer.WriteAttributeString("Condition", this.cond != null ? this.cond.Id : "");
            writer.WriteAttributeString("X", this.posX.ToString());
            writer.WriteAttributeString("Y", this.posY.ToString());
            // SwitchStatus is written by enum member name, for example "Parallel", not by number.
            writer.WriteAttributeString("SwitchStatus", this.switchType.ToString());

            // Each list is written as a wrapper element holding one child element per entry. The
            // entry writes its content inside the child element opened for it here.
            writer.WriteStartElement("Groups");
            foreach (UnitInRoomGroup tempUUG in this.groups)
            {
                writer.WriteStartElement("Group");
                tempUUG.WriteXml_Professional_v1(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();


            writer.WriteStartElement("Actions");
            foreach (UnitInRoomAction tempUUA in this.actions)
            {
                writer.WriteStartElement("Action");
                tempUUA.WriteXml_Professional_v1(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            // The Couplers element opened here stays open while the regulation settings are
            // written. The end element after them closes it.
            writer.WriteStartElement("Couplers");
            foreach (UnitInRoomCoupler tempUUC in this.couplers)
            {
                writer.WriteStartElement("Coupler");
                tempUUC.WriteXml_Professional_v1(writer);
                writer.WriteEndElement();
            }

            // Regulation settings are written after the last coupler entry while Couplers is still
            // open. The reader matches child elements by name at any depth, so they are still
            // found when loading.
            this.regulationSettings.WriteXml_Professional_v1(writer);

            writer.WriteEndElement();

        }


        /// <summary>
        /// Name des Teilnehmers
        /// </summary>
        public string Name
        {
            // Plain access to the private name field. No validation or change notification takes
            // place.
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Decides how several switches feed one function. For Parallel and Series, isValid allows
        /// at most 16 switch devices per mapping.
        /// </summary>
        public enum SwitchLinkage : int
        {
            Toggle = 0,
            Parallel = 1,
            Series = 2
        }

        /// <summary>
        /// Switch linkage flag
        /// </summary>
        public SwitchLinkage SwitchType
        {
            get { return this.switchType; }
            set { this.switchType = value; }
        }

        /// <summary>
        /// Returns display text for the switch linkage from the resource table. A value outside the
        /// three members keeps the enum's ToString text; for example, a value cast from 5 shows
        /// "5".
        /// </summary>
        public string SwitchTypeName
        {
            get
            {
                // This default text only survives when none of the cases below match.
                string tempTxt = this.switchType.ToString();
                switch (this.switchType)
                {
                    case SwitchLinkage.Parallel:
                        tempTxt = Resource.GetString("IDS_SwitchParallel");
                        break;

                    case SwitchLinkage.Series:
                        tempTxt = Resource.GetString("IDS_SwitchSeries");
                        break;

                    case SwitchLinkage.Toggle:
                        tempTxt = Resource.GetString("IDS_SwitchToggle");
                        break;
                }
                return tempTxt;
            }
        }

        /// <summary>
        /// Backing field for Name. When loading the Flexcon layout without a Name attribute, the id
        /// is used as the fallback value.
        /// </summary>
        private string name = string.Empty;

        /// <summary>
        /// IDString für besser formatierbares C-Code Datei
        /// </summary>
        public string id = string.Empty;

        /// <summary>
        /// verweis auf raum::scenes
        /// nur für XML
        /// </summary>
        public Room room = null;
        /// <summary>
        /// Holds the room id as read from XML until ReadXmlFinalize resolves it into room. It is
        /// not written back; saving uses room instead.
        /// </summary>
        public string roomId = string.Empty;

        /// <summary>
        /// Condition which has to be fulfilled, that function is created
        /// </summary>
        public Condition cond = new Condition();

        /// <summary>
        /// verweis auf Usedballasts
        /// </summary>
        public Usedballasts ub = null;
        /// <summary>
        /// X-Position im Administrator
        /// </summary>
        public int posX = -1;
        /// <summary>
        /// Y-Position im Administrator
        /// </summary>
        public int posY = -1;
        /// <summary>
        /// Switch linkage flag
        /// </summary>
        private SwitchLinkage switchType = SwitchLinkage.Toggle;
        /// <summary>
        /// Flags for displaying previews
        /// </summary>
        public Modes flag = Modes.DisplayOpen;

        /// <summary>
        /// This field is never reassigned within this class. Both readers and Clear work on the
        /// same instance, so a reference obtained through RegulationSettings stays current across
        /// reloads.
        /// </summary>
        private Regulation regulationSettings = new Regulation();

        /// <summary>
        /// Regulation settings
        /// </summary>
        public Regulation RegulationSettings
        {
            // Getter only; callers change the settings through the returned object itself.
            get { return this.regulationSettings; }

        }

        /// <summary>
        /// Liste der zugewiesenen Gruppen
        /// </summary>
        private List<UnitInRoomGroup> groups = new List<UnitInRoomGroup>();

        /// <summary>
        /// Liste der zugewiesenen Gruppen
        /// </summary>
        public List<UnitInRoomGroup> Groups
        {
            get
            {
                // Returns the live list, so callers that add or remove entries change this mapping
                // directly. AddGroup is the path that prevents duplicates and keeps name order.
                return this.groups;
            }
        }

        /// <summary>
        /// event beschreibungsliste
        /// </summary>
        private List<descriptionEvent> validEvents = new List<descriptionEvent>();

        /// <summary>
        /// event beschreibungsliste
        /// </summary>
        public List<descriptionEvent> ValidEvents
        {
            get
            {
                return this.validEvents;
            }
        }

        /// <summary>
        /// Liste des Funktionszuweisung
        /// -> participant.state
        /// -> participant.actionsinlist
        /// 
        /// -> action.state
        /// </summary>
        private List<UnitInRoomAction> actions = new List<UnitInRoomAction>();

        /// <summary>
        /// Liste des Funktionszuweisung
        /// </summary>
        public List<UnitInRoomAction> Actions
        {
            get
            {
                // Returns the live list. Methods that look up actions by event, such as
                // ActionEventIndexGet, use the first matching entry in this order.
                return this.actions;
            }
        }

        /// <summary>
        /// Liste der GeräteEvent Zuweisung
        /// </summary>
        private List<UnitInRoomCoupler> couplers = new List<UnitInRoomCoupler>();

        /// <summary>
        /// Liste der GeräteEvent Zuweisung
        /// </summary>
        public List<UnitInRoomCoupler> Couplers
        {
            get
            {
                // Returns the live list. The coupler queries in this class iterate it in stored
                // order.
                return this.couplers;
            }
        }



        /// <summary>
        /// A fresh unique id is requested from the global data on every construction.
        /// ReadXml_Flexcon may later replace it with the stored Id.
        /// </summary>
        public ActionMapping()
        {
            // The id is written through the ref parameter, and the class id constant is passed to
            // CreateUniqueId.
            Common.Global.data.CreateUniqueId(ref this.id, Const.CLASS_ID_actionMapping);
        }

        /// <summary>
        /// er darf nur ein referencegerät haben
        /// ein muss auf jedenfall ein referencegerät haben
        /// wenn alle disabled dann behole referenz (soll so perfekt sein)
        /// </summary>
        public void CheckReferenceBallast(Configuration parCfg, Unit parUnitIgnore)
        {
            SortedList<string, Unit> tempAllBallasts = null;
            // Candidates come from the merged ballasts of all assigned groups, iterated in key
            // order (by ballast name).
            tempAllBallasts = this.GetBallasts(parCfg);
            // If no ballast is assigned at all, the existing reference is left as it is, even if
            // it is null or disabled.
            if (tempAllBallasts.Count > 0)
            {
                // check if current reference is still assigned to room
                if (this.RegulationSettings.ReferenceBallast == null || this.RegulationSettings.ReferenceBallast == parUnitIgnore || this.RegulationSettings.ReferenceBallast.GetState() == Unit.unitState.Disabled || !tempAllBallasts.ContainsValue(this.RegulationSettings.ReferenceBallast))
                {
                    // The reference is cleared before searching. If no ballast qualifies, it
                    // therefore ends up null rather than stale.
                    this.RegulationSettings.ReferenceBallast = null;

                    // if no reference then use first device in room which is not disabled
                    foreach (KeyValuePair<string, Unit> item in tempAllBallasts)
                    {
                        // parUnitIgnore lets a caller choose a reference as if that unit were
                        // already gone, for example before removing it from the room.
                        if (item.Value != parUnitIgnore)
                        {
                            if (item.Value.GetState() != Unit.unitState.Disabled)
                            {
                                if (item.Value.deviceType != (int)DaliCommunication.GearDeviceType.Switching)
                                {
                                    this.RegulationSettings.ReferenceBallast = item.Value;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// checks if the gives action mapping is used
        /// </summary>
        /// <param name="parConfig">current active configuration</param>
        /// <returns>true if used</returns>
        public bool isUsed(Configuration parConfig)
        {
            // A mapping counts as used only if it has couplers, actions, and no condition or an
            // enabled one. At least one action's event must also be one the couplers can raise.
            List<CouplerEvent> tempList = null;
            bool used = false;

            // The cond != null part inside the parentheses is always true once the first test
            // fails. It does not change the result.
            if (this.Couplers.Count > 0
            && this.Actions.Count > 0
            && (this.cond == null
            || (this.cond != null
            && this.cond.Enabled == true)))
            {
                // check if at least one of the action is defined
                tempList = this.GetUsedEvents(parConfig);
                // The event list is built once, and each action's event is checked against it. The
                // first hit is enough.
                foreach (UnitInRoomAction tempItem in this.Actions)
                {
                    if (tempList.Contains(tempItem.coupEvent) == true)
                    {
                        used = true;
                        break;
                    }
                }


                // if no grop was assigned the also a relay must be assigned, because else LMS will not work
                // the checkValid function performs this check again
                if (this.Groups.Count == 0)
                {
                    // With no groups assigned, the mapping stays used only if some action drives a
                    // relay for its event. This second pass checks every action, without filtering
                    // by the producible events.
                    if (used)
                    {
                        used = false;
                        foreach (UnitInRoomAction tempItem in this.Actions)
                        {
                            // Actions without an assigned action object cannot supply relays and
                            // are skipped.
                            if (tempItem.usedAction != null)
                            {
                                if (tempItem.usedAction.usesRelay(tempItem.coupEvent))
                                {
                                    used = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return used;
        }


        /// <summary>
        /// Returns all evenst the mapping has available
        /// in addition sortest the events
        /// </summary>
        /// <param name="parConfig">Configuration in use</param>
        /// <returns>List with the events</returns>
        public List<CouplerEvent> GetUsedEvents(Configuration parConfig)
        {
            // Collects the events that the mapping's couplers can raise. The result is filled
            // through the description's AddSorted, so callers test membership with Contains rather
            // than relying on coupler order.
            List<CouplerEvent> events = new List<CouplerEvent>();
            List<int> couplerEvents = new List<int>();
            bool addEvent = false;
            descriptionEvent tempEvent;

            // first of all iterate over the couplers
            foreach (UnitInRoomCoupler couplerItem in this.Couplers)
            {
                // Only couplers in the Enabled or Failure state contribute events. Disabled or
                // missing couplers add none, so their actions are ignored by every method built on
                // this list.
                if (couplerItem.coupler != null
                    && (couplerItem.coupler.state == Unit.unitState.Enabled || couplerItem.coupler.state == Unit.unitState.Failure))
                {
                    // The device description supplies the candidate event ids from the coupler's
                    // type, feature id and GTIN.
                    couplerEvents = Common.Global.data.Descr.GetPossibleEvents(couplerItem.coupler.type, couplerItem.coupler.featureId, couplerItem.coupler.GTIN, false);
                    foreach (int eventTypeItem in couplerEvents)
                    {
                        // Event ids returned above are used directly as keys into the
                        // description's event table.
                        tempEvent = Common.Global.data.Descr.Events[eventTypeItem];
                        addEvent = true;
                        // A feature id of 0 means no feature filtering, and every candidate event
                        // is taken.
                        if (couplerItem.coupler.featureId != 0)
                        {
                            // Type rules apply only when every bit of the event's mask is set in
                            // the feature id. Example: featureId 129 with mask 128 gives 129 & 128
                            // = 128, so the rule below is applied.
                            if ((couplerItem.coupler.featureId & tempEvent.featureMask) == tempEvent.featureMask)
                            {
                                // Push buttons and encoders drop the events with mask 128,
                                // switches keep only those, and all other types keep everything.
                                // Example with featureId 129: the mask-1 event stays for a push
                                // button but is dropped for a switch.
                                switch (couplerItem.coupler.type)
                                {
                                    case DataType.Encoder:
                                    case DataType.PushButton:
                                        addEvent = tempEvent.featureMask != 128;
                                        break;

                                    case DataType.Switch:
                                        addEvent = tempEvent.featureMask == 128;
                                        break;

                                    default:
                                        addEvent = true;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            addEvent = true;
                        }
                        if (addEvent)
                        {
                            Common.Global.data.Descr.AddSorted(events, tempEvent.coupEvent);
                        }
                    }
                }
            }
            return events;
        }


        /// <summary>
        /// does an timer is used with at least one coupler
        /// </summary>
        public bool isTimerUsed(Configuration parCfg, Unit parTimer)
        {
            // Only coupler entries that refer to parTimer itself are examined. Another timer in
            // the same mapping does not count.
            bool used = false;
            foreach (UnitInRoomCoupler tempCoupler in this.Couplers)
            {
                if (tempCoupler.coupler == parTimer)
                {
                    if (this.isTimerUsedInternal(parCfg, tempCoupler))
                    {
                        used = true;
                        break;
                    }
                }
            }
            return used;
        }


        /// <summary>
        /// does an timer is used with at least one coupler
        /// </summary>
        private bool isTimerUsedInternal(Configuration parCfg, UnitInRoomCoupler parTimer)
        {
            // The reference flags and error list exist only to satisfy the isValid signature. Only
            // the returned state is used.
            bool used = false;
            List<SyrovioProjectError> tempErrorList = new List<SyrovioProjectError>();
            bool tempUsesDali = false;
            bool tempUsesDaliPsu = false;
            bool twoChannelRGB = false;
            int tempLightOnCnt = 0;

            try
            {
                // The coupler must exist, be Enabled or in Failure, and report itself as a timer.
                if (parTimer.coupler != null
                        && (parTimer.coupler.state == Unit.unitState.Enabled || parTimer.coupler.state == Unit.unitState.Failure)
                        && parTimer.coupler.IsTimer())
                {
                    int timerActionIndex = 0;
                    // Only the first action bound to the Timer event is checked. -1 means no such
                    // action, and the result stays false.
                    timerActionIndex = this.ActionEventIndexGet(CouplerEvent.Timer);
                    if (timerActionIndex != -1)
                    {
                        // A Valid state from the action's own check marks the timer as used. A
                        // missing action object throws, and the catch below turns that into false.
                        if (this.Actions[timerActionIndex].usedAction.isValid(tempErrorList, CouplerEvent.Timer, ref tempUsesDali, null, ref tempUsesDaliPsu, ref twoChannelRGB, ref tempLightOnCnt, parCfg, this, null, null, null) == action.ActionState.Valid)
                        {
                            used = true;
                        }
                    }
                }
            }
            catch
            { }
            return used;
        }

        /// <summary>
        /// checks if device is used in actionMapping
        /// </summary>
        /// <param name="parUnit">device to search</param>
        /// <returns>true,found</returns>
        public bool isUnitUsed(Configuration parConfig, Unit parUnit)
        {
            // Input-type units (couplers, KNX devices, LAN inputs and outputs, timers) are
            // searched among the coupler entries. Any other unit is treated as a ballast and
            // searched inside the assigned groups.
            bool found = false;

            if (parUnit.IsCoupler()
                    || parUnit.IsKnxDevice()
                    || parUnit.IsLanInput()
                    || parUnit.IsLanOutput()
                    || parUnit.IsTimer())
            {
                found = this.isCouplerUsed(parUnit);
            }
            else
            {
                foreach (UnitInRoomGroup tempUnitInRoomGroup in this.groups)
                {
                    // Entries whose group could not be resolved are skipped.
                    if (tempUnitInRoomGroup.grp != null)
                    {
                        // found is overwritten on each group, but the loop stops as soon as one
                        // group contains the unit, so a true result is never lost.
                        found = tempUnitInRoomGroup.grp.BallastInGroup(parUnit);
                        if (found)
                        {
                            break;
                        }
                    }
                }
            }
            return found;
        }

        public bool hasEventEnable(Configuration parCfg, CouplerEvent parEvent)
        {
            bool events = false;
            return events;
        }

        public bool hasTimer(Configuration parCfg)
        {
            // True if any coupler entry passes the timer check, whatever unit it is. In contrast,
            // isTimerUsed asks about one given timer.
            bool usesTimer = false;
            try
            {
                foreach (UnitInRoomCoupler tempCoupler in this.Couplers)
                {
                    if (this.isTimerUsedInternal(parCfg, tempCoupler))
                    {
                        usesTimer = true;
                        break;
                    }
                }
            }
            catch
            { }
            return usesTimer;
        }

        /// <summary>
        /// gets if any action requests a regulation
        /// </summary>
        /// <param name="parCfg">current active configuration</param>
        /// <returns>true, if at least one action requests regulation</returns>
        public bool isRegulated(Configuration parCfg)
        {
            List<SyrovioProjectError> tempErrorList = new List<SyrovioProjectError>();
            bool used = false;
            List<CouplerEvent> usedEvents = null;

            // The producible events are computed once and reused for every action. Only actions
            // bound to one of them are asked whether they need regulation.
            usedEvents = this.GetUsedEvents(parCfg);

            foreach (UnitInRoomAction item in this.actions)
            {
                tempErrorList.Clear();
                if (usedEvents.Contains(item.coupEvent))
                {
                    if (item.usedAction != null)
                    {
                        // The action decides per event. The same action object may answer
                        // differently for different events.
                        if (item.usedAction.isRegulated(item.coupEvent) == true)
                        {
                            used = true;
                            break;
                        }
                    }
                }
            }
            return used;
        }


        /// <summary>
        /// gets if any action uses any relays
        /// </summary>
        /// <param name="parCfg">current active configuration</param>
        /// <returns>List wiht the active relays (not key for key)</returns>
        public List<int> usedReleays(Configuration parCfg)
        {
            // Builds the union of relay numbers that actions on producible events use.
            List<int> resultList = new List<int>();
            List<int> relayList = null;
            List<CouplerEvent> usedEvents = null;

            usedEvents = this.GetUsedEvents(parCfg);

            foreach (UnitInRoomAction item in this.actions)
            {
                if (usedEvents.Contains(item.coupEvent))
                {
                    if (item.usedAction != null)
                    {
                        relayList = item.usedAction.usesRelays(item.coupEvent);
                        // An action that reports no relays returns null here and contributes
                        // nothing.
                        if (relayList != null)
                        {
                            foreach (int tempRelay in relayList)
                            {
                                // Duplicates are dropped, and first-seen order is kept. Example:
                                // relay lists {1,2} and {2,3} give [1,2,3].
                                if (!resultList.Contains(tempRelay))
                                {
                                    resultList.Add(tempRelay);
                                }
                            }
                        }
                    }
                }
            }
            return resultList;
        }


        /// <summary>
        /// gets if any action needs a "store last light level" settings
        /// </summary>
        /// <param name="parCfg">current active configuration</param>
        /// <returns>true, if at least one action needs this setting</returns>
        public bool hasStoredlevel(Configuration parCfg)
        {
            List<SyrovioProjectError> tempErrorList = new List<SyrovioProjectError>();
            bool used = false;
            List<CouplerEvent> usedEvents = null;

            // Same filter as the other queries: only actions whose event the couplers can raise.
            // The first action needing a stored level ends the search.
            usedEvents = this.GetUsedEvents(parCfg);

            foreach (UnitInRoomAction item in this.actions)
            {
                tempErrorList.Clear();
                if (usedEvents.Contains(item.coupEvent))
                {
                    if (item.usedAction != null)
                    {
                        if (item.usedAction.hasStoredlevel(item.coupEvent))
                        {
                            used = true;
                            break;
                        }
                    }
                }
            }
            return used;
        }

        /// <summary>
        /// gets if any action uses scene stepping
        /// </summary>
        /// <param name="parCfg">current active configuration</param>
        /// <returns>true, if at least one action uses scene stepping</returns>
        public bool hasSceneStepping(Configuration parCfg)
        {
            List<SyrovioProjectError> tempErrorList = new List<SyrovioProjectError>();
            bool used = false;
            List<CouplerEvent> usedEvents = null;

            // Same pattern as hasStoredlevel, asking each qualifying action about scene stepping
            // instead.
            usedEvents = this.GetUsedEvents(parCfg);

            foreach (UnitInRoomAction item in this.actions)
            {
                tempErrorList.Clear();
                if (usedEvents.Contains(item.coupEvent))
                {
                    if (item.usedAction != null)
                    {
                        if (item.usedAction.hasSceneStepping(item.coupEvent))
                        {
                            used = true;
                            break;
                        }
                    }
                }
            }
            return used;
        }

        public void CleanUp(Configuration parCfg)
        {
        }

        /// <summary>
        /// gets all used scenes of an actionMapping
        /// </summary>
        /// <param name="parCfg">current active configuration</param>
        public List<SceneInRoom> getUsedScenes(Configuration parCfg)
        {
            // Collects the scenes referenced by actions on producible events into one list.
            List<SceneInRoom> tempList = new List<SceneInRoom>();
            List<SceneInRoom> sceneList = null;
            List<SyrovioProjectError> tempErrorList = new List<SyrovioProjectError>();
            List<CouplerEvent> usedEvents = null;

            usedEvents = this.GetUsedEvents(parCfg);

            foreach (UnitInRoomAction item in this.actions)
            {
                tempErrorList.Clear();
                if (usedEvents.Contains(item.coupEvent))
                {
                    if (item.usedAction != null)
                    {
                        sceneList = item.usedAction.usedScenes(item.coupEvent);
                        if (sceneList.Count > 0)
                        {
                            foreach (SceneInRoom tempScene in sceneList)
                            {
                                // A scene reached from several actions is listed once, at its
                                // first position. Example: lists [S1,S2] and [S2,S3] give
                                // [S1,S2,S3].
                                if (!tempList.Contains(tempScene))
                                {
                                    tempList.Add(tempScene);
                                }
                            }
                        }
                    }
                }
            }
            return tempList;
        }

        /// <summary>
        /// Gets the max number of possible lightsensors according to the type
        /// </summary>
        /// <param name="parCfg">Configuration in use</param>
        /// <returns>Number of possible light sensors</returns>
        public int getLightSensorsMaxPossible(Configuration parCfg)
        {
            int count = 1;

            // The switch has only a default branch, so every regulation type yields 10. The
            // initial value 1 is always overwritten.
            switch (this.regulationSettings.RegulationType)
            {
                default:
                    count = 10;
                    break;
            }
            return count;
        }

        /// <summary>
        /// Checks if the function is valid
        /// </summary>
        /// <param name="parActionCheck">list of summarized function which exist and may have issues according to logic evaluator</param>
        public bool isValid(List<SyrovioProjectError> errorList, Configuration parCfg,
                        List<CouplerEventBallastList> parEventEnableAll, List<CouplerEventBallastList> parEventDisableAll, List<ActionCheck> parActionCheck)
        {
            // subErrorList gathers each single check's messages. Only real errors are copied into
            // errorList.
            List<SyrovioProjectError> subErrorList = new List<SyrovioProjectError>();
            bool valid = true;
            // These reference flags are shared by all action checks and are not reset between
            // actions. Each call sees what earlier calls left, and tempLightOnCnt after a call
            // feeds SetCheckActionData.
            bool tempUsesDali = false;
            bool tempUsesDaliPsu = false;
            bool twoChannelRGB = false;
            int tempLightOnCnt = 0;
            try
            {
                // The caller's list is cleared first, so afterwards it holds only this mapping's
                // errors.
                errorList.Clear();
                List<CouplerEvent> usedEvents = null;

                usedEvents = this.GetUsedEvents(parCfg);
                foreach (UnitInRoomAction item in this.actions)
                {
                    subErrorList.Clear();
                    if (usedEvents.Contains(item.coupEvent))
                    {
                        // Actions without an action object, or bound to events the couplers cannot
                        // raise, are neither validated nor recorded.
                        if (item.usedAction != null)
                        {
                            // is the action valid for the given settings??
                            if (item.usedAction.isValid(subErrorList, item.coupEvent, ref tempUsesDali, null, ref tempUsesDaliPsu, ref twoChannelRGB, ref tempLightOnCnt, parCfg, this, parEventEnableAll, parEventDisableAll, null) == action.ActionState.NotValid)
                            {
                                // Only entries whose Error is not NoError are copied and make the
                                // result false. A NotValid state carrying only NoError entries
                                // leaves valid true.
                                foreach (SyrovioProjectError tempItem in subErrorList)
                                {
                                    if (tempItem.Error != SolrodorProjectError.NoError)
                                    {
                                        errorList.Add(tempItem);
                                        valid = false;
                                    }
                                }
                            }
                            // Light-on data is recorded for every checked action, valid or not.
                            // SetCheckActionData then keeps only Movement and ShortPress.
                            this.SetCheckActionData(parActionCheck, item.coupEvent, this.ub, this, tempLightOnCnt, parCfg);
                        }
                    }
                }
                // Regulation settings are validated only when at least one used action asks for
                // regulation.
                if (this.isRegulated(parCfg))
                {
                    if (RegulationSettings.isValid(subErrorList, parCfg, this) == action.ActionState.NotValid)
                    {
                        foreach (SyrovioProjectError item in subErrorList)
                        {
                            if (item.Error != SolrodorProjectError.NoError)
                            {
                                errorList.Add(item);
                                valid = false;
                            }
                        }
                    }
                }
                // Parallel and Series linkage address each switch separately, so the number of
                // enabled or failed switch devices is limited.
                if (this.switchType == ActionMapping.SwitchLinkage.Parallel || this.switchType == ActionMapping.SwitchLinkage.Series)
                {
                    List<Unit> switchDeviceList = null;
                    switchDeviceList = getUsedSwitchDevices();
                    if (switchDeviceList != null)
                    {
                        // possible addresses are limited to 16
                        if (switchDeviceList.Count > 16)
                        {
                            SyrovioProjectError item = new SyrovioProjectError();
                            item.Error = SolrodorProjectError.UnspecifiedError;
                            item.Txt = String.Format(Resource.GetString("IDS_FunctionMoreThan16"), this.Name);
                            errorList.Add(item);
                            valid = false;

                        }

                    }
                }

            }
            catch { }
            // Any exception ends the checks early. The result and errorList keep whatever was
            // gathered up to that point.
            return valid;
        }

        /// <summary>
        /// Stores summarized data about action which may be checked again my logic evaluator 
        /// </summary>
        private void SetCheckActionData(List<ActionCheck> parList, CouplerEvent parEvent, Usedballasts parUb, ActionMapping parMapping, int parLightOnCnt, Configuration parCfg)
        {
            // Summarises light-on counts per mapping so that a later logic check can compare
            // functions across the configuration.
            ActionCheck tempaction = null;
            // Nothing is recorded without a list or ballast usage data, or for events other than
            // Movement and ShortPress.
            if (parList != null && parUb != null && (parEvent == CouplerEvent.Movement || parEvent == CouplerEvent.ShortPress))
            {
                foreach (ActionCheck item in parList)
                {
                    // An existing entry is reused when isEqual matches this mapping, so each
                    // mapping has at most one entry in the list.
                    if (item.isEqual(parMapping, parCfg))
                    {
                        tempaction = item;
                        break;
                    }
                }
                if (tempaction == null)
                {
                    // A new entry starts with both counts at 0, and the maximum below then sets
                    // the right one.
                    tempaction = new ActionCheck();
                    tempaction.am = parMapping;
                    tempaction.pirLightOnCnt = 0;
                    tempaction.pushButtonLightOnCnt = 0;
                    parList.Add(tempaction);
                }
                switch (parEvent)
                {
                    case CouplerEvent.Movement:
                        // The stored count only grows. Example: a stored PIR count of 2 and a new
                        // value of 3 give 3; a new value of 1 keeps 2.
                        tempaction.pirLightOnCnt = Math.Max(tempaction.pirLightOnCnt, parLightOnCnt);
                        break;
                    case CouplerEvent.ShortPress:
                        tempaction.pushButtonLightOnCnt = Math.Max(tempaction.pushButtonLightOnCnt, parLightOnCnt);
                        break;
                }
            }
        }



        /// <summary>
        /// Gets a formated action mapping string for function playground
        /// </summary>
        /// <returns>Formated action mapping string</returns>
        public string Format(Configuration parConfig)
        {
            // Builds a multi-line text: one line per coupler, then one line per action bound to a
            // producible event.
            string returnValue = string.Empty;
            string actionTxt;
            List<SyrovioProjectError> errorList = new List<SyrovioProjectError>();
            string tempText = string.Empty;
            bool tempUsesDali = false;
            bool tempUsesDaliPsu = false;
            bool twoChannelRGB = false;
            int tempLightOnCnt = 0;

            // Empty lists are passed to isValid, so the check sees no enable or disable events
            // from other functions.
            List<CouplerEventBallastList> eventEnableAll = new List<CouplerEventBallastList>();
            List<CouplerEventBallastList> eventDisableAll = new List<CouplerEventBallastList>();
            // get used bal
            foreach (UnitInRoomCoupler item in this.couplers)
            {
                // A line break goes before every coupler line except the first.
                if (returnValue.Length > 0)
                {
                    returnValue += Environment.NewLine;
                }

                if (item.coupler != null)
                {
                    // The kinds are tested in this order: timer, LAN input, LAN output, KNX
                    // device, then generic coupler. A unit matching several kinds gets the first
                    // label.
                    if (item.coupler.IsTimer())
                    {
                        returnValue = returnValue + Resource.GetString("IDS_Timer") + ": " + item.coupler.Name;
                    }
                    else if (item.coupler.IsLanInput())
                    {
                        returnValue = returnValue + Resource.GetString("IDS_LanInput_Button") + ": " + item.coupler.Name;
                    }
                    else if (item.coupler.IsLanOutput())
                    {
                        returnValue = returnValue + Resource.GetString("IDS_LanOutput_Button") + ": " + item.coupler.Name;
                    }
                    else if (item.coupler.IsKnxDevice())
                    {
                        returnValue = returnValue + Resource.GetString("IDS_KnxDevice") + ": " + item.coupler.Name;
                    }
                    else
                    {
                        // Generic couplers also show their address and port, for example "Coupler:
                        // Name ( Address: a - Port: p )" with localised labels.
                        returnValue = returnValue + Resource.GetString("IDS_Coupler") + ": " + item.coupler.Name;
                        returnValue = returnValue + " (";
                        returnValue = returnValue + Resource.GetString("IDS_Address") + ": " + item.coupler.AddressName();
                        returnValue = returnValue + " - ";
                        returnValue = returnValue + Resource.GetString("IDS_Port") + ": " + item.coupler.PortName();
                        returnValue = returnValue + " )";
                    }
                }
            }

            List<CouplerEvent> usedEvents = null;

            // Action lines are limited to events the enabled or failed couplers can raise,
            // matching isValid.
            usedEvents = this.GetUsedEvents(parConfig);
            foreach (UnitInRoomAction item in this.actions)
            {
                if (usedEvents.Contains(item.coupEvent))
                {
                    // An action without an action object produces an empty text and is skipped
                    // below.
                    actionTxt = string.Empty;
                    if (item.usedAction != null)
                    {
                        // The event's label is looked up by resource id, then ": " and the
                        // action's description follow.
                        tempText = Common.Global.data.Descr.GetTxtIdFromCouplerEvent(item.coupEvent);
                        actionTxt = Resource.GetString(tempText);
                        actionTxt += ": ";
                        errorList.Clear();

                        // check if action is valid
                        tempUsesDali = false;
                        // An action whose first item is None skips validation and shows None's
                        // text. Otherwise an invalid action shows its first error text instead of
                        // its name.
                        if (item.usedAction.items[0].ItemAction != action.ActionId.None
                            && item.usedAction.isValid(errorList, item.coupEvent, ref tempUsesDali, null, ref tempUsesDaliPsu, ref twoChannelRGB, ref tempLightOnCnt, parConfig, this, eventEnableAll, eventDisableAll, null) == action.ActionState.NotValid)
                        {
                            actionTxt += errorList[0].Txt;
                        }
                        else
                        {
                            tempText = action.getTxtIdFromActionId(item.usedAction.items[0].ItemAction);
                            actionTxt += Resource.GetString(tempText);
                        }
                    }
                    // Each action line is preceded by a line break, so with no couplers the text
                    // starts with an empty line.
                    if (actionTxt.Length > 0)
                    {
                        returnValue += Environment.NewLine;
                        returnValue += actionTxt;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the format the element is written to c-file
        /// </summary>
        public string FormatVar()
        {
            // The variable name is the mapping id after StringUtil.Cleanup, not the user-visible
            // Name.
            string returnValue = String.Empty;
            returnValue = this.id;
            returnValue = StringUtil.Cleanup(returnValue);
            return returnValue;
        }

        /// <summary>
        /// gets if any switch is used
        /// </summary>
        /// <returns>true, if at least one switch is used</returns>
        public bool isSwitchUsed()
        {
            // Only switches in the Enabled or Failure state count. The first one found ends the
            // search.
            bool used = false;
            foreach (UnitInRoomCoupler coup in this.Couplers)
            {
                if (coup.coupler != null && coup.coupler.IsSwitch() && (coup.coupler.state == Unit.unitState.Enabled || coup.coupler.state == Unit.unitState.Failure))
                {
                    used = true;
                    break;
                }
            }
            return used;
        }

        /// <summary>
        /// gets switches used in function
        /// </summary>
        /// <returns>the switches used</returns>
        public List<Unit> getUsedSwitchDevices()
        {
            // Every enabled or failed switch entry is added. A switch listed in two coupler
            // entries appears twice, which isValid counts against the limit of 16.
            List<Unit> usedDevices = new List<Unit>();
            {
                foreach (UnitInRoomCoupler coup in this.Couplers)
                {
                    if (coup.coupler != null && coup.coupler.IsSwitch() && (coup.coupler.state == Unit.unitState.Enabled || coup.coupler.state == Unit.unitState.Failure))
                    {
                        usedDevices.Add(coup.coupler);
                    }
                }
            }
            return usedDevices;
        }

        /// <summary>
        /// determines if any configured PIR has a valid movement action
        /// </summary>
        /// <param name="parCfg">configuration which is used</param>
        /// <returns>true, if a pir is used with a valid movement action</returns>
        public bool isPirUsed(Configuration parCfg)
        {
            // First requires at least one enabled or failed PIR coupler. Then at least one
            // Movement action must pass its own validity check.
            bool used = false;
            bool usedValid = false;
            bool tempUsesDali = false;
            bool tempUsesDaliPsu = false;
            bool twoChannelRGB = false;
            int tempLightOnCnt = 0;

            // Empty event lists are passed to isValid, as in Format.
            List<CouplerEventBallastList> eventEnableAll = new List<CouplerEventBallastList>();
            List<CouplerEventBallastList> eventDisableAll = new List<CouplerEventBallastList>();

            foreach (UnitInRoomCoupler coup in this.Couplers)
            {
                if (coup.coupler != null && coup.coupler.IsPir() && (coup.coupler.state == Unit.unitState.Enabled || coup.coupler.state == Unit.unitState.Failure))
                {
                    used = true;
                    break;
                }
            }
            if (used)
            {
                List<SyrovioProjectError> tempErrorList = new List<SyrovioProjectError>();
                // check if action mapping has a limited action for pirs
                foreach (UnitInRoomAction item in this.Actions)
                {
                    // Actions are filtered by the Movement event directly, not through
                    // GetUsedEvents.
                    if (item.coupEvent == CouplerEvent.Movement)
                    {
                        if (item.usedAction != null)
                        {
                            // The light-on counter is reset before each check, so earlier actions
                            // do not influence it.
                            tempLightOnCnt = 0;
                            if (item.usedAction.isValid(tempErrorList, item.coupEvent, ref tempUsesDali, null, ref tempUsesDaliPsu, ref twoChannelRGB, ref tempLightOnCnt, parCfg, this, eventEnableAll, eventDisableAll, null) == action.ActionState.Valid)
                            {
                                usedValid = true;
                                break;
                            }
                        }
                    }
                }
            }
            // Without a usable PIR the result is false regardless of the actions.
            if (!used)
            {
                return false;
            }
            return usedValid;
        }

        /// <summary>
        /// gets the index of the passed groups
        /// </summary>
        public int GroupIndexGet(Group parGroup)
        {
            int index = -1;

            // The first entry whose group compares equal with == to parGroup wins. -1 means the
            // group is not assigned.
            for (int cnt = 0; cnt < this.groups.Count; cnt++)
            {
                if (this.groups[cnt].grp == parGroup)
                {
                    index = cnt;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// is the passed coupler used in current mapping? 
        /// </summary>
        /// <param name="parCoupler">coupler to be searched</param>
        /// <returns>true, if coupler is used</returns>
        public bool isCouplerUsed(Unit parCoupler)
        {
            bool used = false;
            // A null unit is never reported as used.
            if (parCoupler != null)
            {
                foreach (UnitInRoomCoupler coup in this.couplers)
                {
                    if (coup.coupler == parCoupler)
                    {
                        used = true;
                        break;
                    }
                }
            }
            return used;
        }

        /// <summary>
        /// is the passed coupler used in current mapping? 
        /// </summary>
        /// <param name="parCoupler">coupler to be searched</param>
        /// <returns>true, if coupler is used</returns>
        public bool isCouplerUsed(Unit parCoupler, Configuration parCfg)
        {
            // Like the single-argument overload, but a unit also counts as used when it is one of
            // the light sensors of the regulation settings.
            bool used = false;
            if (parCoupler != null)
            {
                foreach (UnitInRoomCoupler coup in this.couplers)
                {
                    if (coup.coupler == parCoupler)
                    {
                        used = true;
                        break;
                    }
                }
                if (!used)
                {
                    // Light sensors only count when some used action actually asks for regulation.
                    if (this.isRegulated(parCfg) == true)
                    {
                        used = RegulationSettings.LightSensorList.Contains(parCoupler);
                    }
                }
            }
            return used;
        }

        /// <summary>
        /// Determines if a coupler type is used in the action mapping
        /// </summary>
        /// <param name="parType">coupler type</param>
        /// <returns>True if coupler is used</returns>
        public bool couplerUsed(DataType parType)
        {
            // Entries with an unresolved coupler are skipped, and the unit's state is not
            // considered.
            bool used = false;
            foreach (UnitInRoomCoupler coup in this.couplers)
            {
                if (coup.coupler != null && coup.coupler.type == parType)
                {
                    used = true;
                    break;
                }
            }
            return used;
        }

        /// <summary>
        /// Determines the numer of used coupler of a given type
        /// </summary>
        /// <param name="parType">coupler type</param>
        /// <returns>Number of used coupler of given type</returns>
        public int couplerUsedCount(DataType parType)
        {
            // Counts entries, not distinct units. The same unit in two entries counts twice.
            int count = 0;
            foreach (UnitInRoomCoupler coup in this.couplers)
            {
                if (coup.coupler != null && coup.coupler.type == parType)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// is a logic device used ??? 
        /// </summary>
        /// <returns>true, if at least one logic device is used</returns>
        public bool isLogicDeviceUsed()
        {
            // Unlike the switch and PIR checks, the device state is not considered here.
            bool used = false;
            foreach (UnitInRoomCoupler coup in this.couplers)
            {
                if (coup.coupler != null && coup.coupler.IsLogicDevice())
                {
                    used = true;
                    break;
                }
            }
            return used;
        }




        /// <summary>
        /// gets the index of the passed action
        /// </summary>
        public int ActionIndexGet(action parAction)
        {
            int index = -1;

            // The first entry whose action object compares equal with == to parAction gives the
            // index. -1 means none.
            for (int cnt = 0; cnt < this.actions.Count; cnt++)
            {
                if (this.actions[cnt].usedAction == parAction)
                {
                    index = cnt;
                    break;
                }
            }
            return index;
        }


        /// <summary>
        /// gets the index of the passed event
        /// </summary>
        public int ActionEventIndexGet(CouplerEvent parEvent)
        {
            int index = -1;

            // The first entry bound to parEvent gives the index. isTimerUsedInternal relies on
            // this to pick the Timer action.
            for (int cnt = 0; cnt < this.actions.Count; cnt++)
            {
                if (this.actions[cnt].coupEvent == parEvent)
                {
                    index = cnt;
                    break;
                }
            }
            return index;
        }


        /// <summary>
        /// adds a group to the actionMapping
        /// </summary>
        /// <param name="parGroup">group to be added </param>
        /// <param name="sort">true, if the group is inserted sorted by name</param>
        public void AddGroup(Group parGroup, bool sort)
        {
            // The new group is ignored when already assigned. Otherwise it is appended, or
            // inserted by name when sort is true.
            int alreadyPresent;
            bool added = false;
            UnitInRoomGroup tempUUG = null;

            alreadyPresent = this.GroupIndexGet(parGroup);
            // A group already present is not added a second time, even with different sort
            // settings.
            if (alreadyPresent == -1)
            {
                tempUUG = new UnitInRoomGroup();
                tempUUG.grp = parGroup;
                if (sort)
                {
                    // alreadyPresent is reused as the insert position and walks the list from the
                    // start.
                    for (alreadyPresent = 0; alreadyPresent < this.groups.Count; alreadyPresent++)
                    {
                        // The group goes before the first existing group whose name sorts after
                        // it. Example: with "A" and "C" assigned, adding "B" inserts at index 1.
                        if (String.Compare(parGroup.Name, this.groups[alreadyPresent].grp.Name) < 0)
                        {
                            this.groups.Insert(alreadyPresent, tempUUG);
                            added = true;
                            break;
                        }
                    }
                }
                // When no larger name exists, or sorting is off, the group is appended at the end.
                if (!added)
                {
                    this.groups.Add(tempUUG);
                }
            }
        }


        /// <summary>
        /// liest nach dem einlesen alle zweifach eingelesenen Referenzen ein
        /// </summary>
        public void ReadXmlFinalize(Configuration parConfig)
        {
            // Must run after reading, because loading only stores ids. The room is looked up by id
            // first.
            this.room = parConfig.RoomGetById(this.roomId);
            if (this.room == null)
            {
                try
                {
                    // If the id lookup fails, roomId is tried with RoomGet instead. A failure
                    // there leaves room null.
                    this.room = parConfig.RoomGet(this.roomId);
                }
                catch
                { }
            }

            // Each item is finalised in its own try block, so one item that fails to resolve does
            // not stop the others.
            foreach (UnitInRoomGroup item in this.groups)
            {
                try
                {
                    item.ReadXmlFinalize(parConfig);
                }
                catch
                { }
            }

            foreach (UnitInRoomCoupler item in this.couplers)
            {
                try
                {
                    item.ReadXmlFinalize(parConfig);
                }
                catch
                { }
            }


            foreach (UnitInRoomAction item in this.actions)
            {
                try
                {
                    item.ReadXmlFinalize(parConfig);
                }
                catch
                { }
            }
            try
            {
                // Regulation settings resolve their own references last, also with failures
                // swallowed.
                this.regulationSettings.ReadXmlFinalize(parConfig);
            }
            catch
            { }
        }

        //LMS19064: Functions to copy config from main to flexcon
        public void ReadXml_Flexcon(XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            int flagTemp = (int)this.flag;
            bool error = false;

            // The stored Id replaces the id created in the constructor when the attribute is
            // present.
            reader.ReadAttrString("Id", ref this.id, this.id);
            // A missing Name falls back to the id just read.
            reader.ReadAttrString("Name", ref this.name, this.id);
            //group proactive V1.0.6 -> it seems that all previous Flex export felt into the room "Default" probably, using this trick to solve the issue
            this.roomId = Const.Flexcon_DefaultRoom_Id;
            this.groups.Clear();
            this.actions.Clear();
            this.couplers.Clear();
            // Regulation settings are cleared but not read from this layout, so a Flexcon load
            // leaves them empty.
            this.regulationSettings.Clear();

            // A self-closing Function element has no children or end tag, so reading stops at
            // once.
            error = reader.IsEmptyElement;
            while (!error)
            {
                error = !reader.Read();
                if (!error)
                {
                    switch (reader.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element: // <item attr="value">

                            // Only Group, Action and Coupler elements are taken. Any other element
                            // is passed over, while its children are still visited by the loop.
                            if (reader.Name == "Group")
                            {
                                UnitInRoomGroup tempUUG = new UnitInRoomGroup();
                                tempUUG.ReadXml_Flexcon(reader, parConfigType, parConfig);
                                this.groups.Add(tempUUG);
                            }
                            else if (reader.Name == "Action")
                            {
                                UnitInRoomAction tempUUA = new UnitInRoomAction();
                                // Actions get this mapping, unlike groups and couplers.
                                tempUUA.ReadXml_Flexcon(reader, parConfigType, parConfig, this);
                                this.actions.Add(tempUUA);

                            }
                            else if (reader.Name == "Coupler")
                            {
                                UnitInRoomCoupler tempUUC = new UnitInRoomCoupler();
                                tempUUC.ReadXml_Flexcon(reader, parConfigType, parConfig);
                                this.couplers.Add(tempUUC);
                            }

                            break;

                        case System.Xml.XmlNodeType.EndElement:
                            // The read ends at the first Function end tag, which is the element
                            // WriteXml_Flexcon writes.
                            if (reader.Name == "Function")
                            {
                                error = true;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the complete Function element, including its start and end, unlike the v1 writer.
        /// Groups come first, then couplers, then actions. Condition, position, switch linkage,
        /// flags and regulation settings are not part of this layout.
        /// </summary>
        public void WriteXml_Flexcon(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            // ReadXml_Flexcon stops at the end tag of this element name.
            writer.WriteStartElement("Function");
            writer.WriteAttributeString("Id", (this.id));
            writer.WriteAttributeString("Name", (this.name));

            foreach (UnitInRoomGroup tempUUG in this.groups)
            {
                tempUUG.WriteXml_Flexcon(writer, parConfigType, parConfig);
            }

            foreach (UnitInRoomCoupler tempUUC in this.couplers)
            {
                tempUUC.WriteXml_Flexcon(writer, parConfigType, parConfig);
            }

            foreach (UnitInRoomAction tempUUA in this.actions)
            {
                tempUUA.WriteXml_Flexcon(writer, parConfigType, parConfig, this);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Gets all possible ballast types
        /// </summary>
        public List<Unit.supportedValueType> getUsedBallastTypes(Configuration parCfg)
        {
            // Lists each distinct supported value type of the assigned ballasts once, in
            // ballast-name key order. An exception returns what was gathered so far.
            List<Unit.supportedValueType> list = new List<Unit.supportedValueType>();
            try
            {
                SortedList<string, Unit> tempAllUnit = null;
                tempAllUnit = this.GetBallasts(parCfg);
                foreach (KeyValuePair<string, Unit> item in tempAllUnit)
                {
                    if (!list.Contains(item.Value.supportedValue))
                    {
                        list.Add(item.Value.supportedValue);
                    }
                }
            }
            catch
            { }
            return list;
        }

        /// <summary>
        /// Liest alle Couplers
        /// </summary>
        /// <param name="parType">Typ</param>
        public List<Unit> GetCouplers(Configuration parCfg, DataType parType)
        {
            // Returns distinct coupler units of one type. DataType.None acts as a wildcard and
            // returns every distinct resolved coupler.
            List<Unit> couplers = new List<Unit>();
            foreach (UnitInRoomCoupler tempUUC in this.Couplers)
            {
                if (tempUUC.coupler != null)
                {
                    // The Contains test keeps a unit listed in several coupler entries from
                    // appearing twice.
                    if ((tempUUC.coupler.type == parType || parType == DataType.None)
                            && !couplers.Contains(tempUUC.coupler))
                    {
                        couplers.Add(tempUUC.coupler);
                    }
                }

            }
            return couplers;
        }

        /// <summary>
        /// Liest alle Geräte aus
        /// </summary>
        public SortedList<string, Unit> GetBallasts(Configuration parCfg)
        {
            // Merges the ballasts of all resolved groups. A SortedList keeps them ordered by key,
            // which fixes the order CheckReferenceBallast tries candidates in. A new list is built
            // on every call.
            SortedList<string, Unit> ballasts = new SortedList<string, Unit>();
            foreach (UnitInRoomGroup tempUUG in this.Groups)
            {
                if (tempUUG.grp != null)
                {
                    foreach (Unit ballast in tempUUG.grp.Ballasts)
                    {
                        // A ballast in several groups is added only once.
                        if (!ballasts.ContainsValue(ballast))
                        {
                            // A second ballast of the same name is keyed by name and id, as Add throws on a duplicate key.
                            ballasts.Add(ballasts.ContainsKey(ballast.Name) ? ballast.Name + ballast.id : ballast.Name, ballast);
                        }
                    }
                }
            }
            return ballasts;
        }



        /// <summary>
        /// gets the ballasts currently used in action mapping which are not dimmable
        /// </summary>
        /// <param name="parCfg">current active configuration</param>
        /// <returns>list with not dimmable ballasts</returns>
        public List<Unit> GetNotDimmableBallasts(Configuration parCfg)
        {
            // Returns the assigned ballasts that cannot be dimmed. A null configuration or an
            // exception gives an empty or partial list.
            List<Unit> ballastList = new List<Unit>();
            try
            {
                SortedList<string, Unit> tempCurrentUnit = new SortedList<string, Unit>();
                if (parCfg != null)
                {
                    tempCurrentUnit = this.GetBallasts(parCfg);
                    foreach (KeyValuePair<string, Unit> item in tempCurrentUnit)
                    {
                        // A ballast counts as not dimmable when its physical minimum level is 254,
                        // or when its minimum and maximum levels are equal.
                        if (item.Value.physMinlevel == 254 || item.Value.minLevel == item.Value.maxLevel)
                        {
                            ballastList.Add(item.Value);
                        }
                    }
                }
            }
            catch
            { }
            return ballastList;
        }

        /// <summary>
        /// jus checks if both mappings use the same ballasts
        /// </summary>
        /// <param name="parActionMapping">compare mapping</param>
        /// <returns>true if same ballasts are used</returns>
        public bool useSameBallasts(ActionMapping parActionMapping, Configuration parCfg)
        {
            // Compares the ballast sets of two mappings, ignoring the groups they come from.
            bool sameBallasts = false;
            SortedList<string, Unit> cmpList = null;
            SortedList<string, Unit> currentList = null;
            if (parActionMapping != null)
            {
                currentList = this.GetBallasts(parCfg);
                // GetBallasts builds a new list, so removing entries from cmpList below does not
                // affect the other mapping.
                cmpList = parActionMapping.GetBallasts(parCfg);
                if (currentList != null && cmpList != null)
                {
                    // ok compare both lists
                    if (currentList.Count == cmpList.Count)
                    {
                        // Any ballast of this mapping missing from the other one ends the loop.
                        // The final count check then decides the result.
                        sameBallasts = true;
                        foreach (KeyValuePair<string, Unit> item in currentList)
                        {
                            if (!cmpList.ContainsValue(item.Value))
                            {
                                sameBallasts = false;
                                break;
                            }
                            // Removal goes by this list's key. If a shared ballast is keyed
                            // differently in the two lists (name versus name plus id), an entry is
                            // left over.
                            cmpList.Remove(item.Key);
                        }
                        // The sets match only if every entry of the other list was removed.
                        // Example: both lists holding the same two ballasts under the same keys
                        // leave 0 entries, so the result is true.
                        sameBallasts = cmpList.Count == 0;
                    }
                }
            }
            return sameBallasts;
        }
    }
}
