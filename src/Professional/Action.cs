/*
 * Models an action as an ordered list of ActionItem steps, checks those steps for consistency, and
 * reads and writes them in two XML formats. The central routine is the long isValid overload. It
 * walks every step once and collects error entries. Through ref arguments and optional lists it
 * also reports whether regulation, stored light levels, scene stepping, relays and scenes are
 * used. The query helpers such as isRegulated, usesRelays and usedScenes each run that same walk
 * on fresh locals and return just one of its outputs. Both readers clear the item list, rebuild it
 * from XML and then pad it to at least two items.
 */
namespace Professional {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using RenteLor;

    /// <summary>
    /// Holds the steps of one action together with its name, coupler event, display flag and
    /// generated id. The nested enums give the step codes and validation outcomes that the items
    /// and isValid work with.
    /// </summary>
    public class action {

            #region Elementarwerte, Basiselemente
        /**
         * Elementarwerte bzw. Basiselemente
         * 
         **/

        public enum ActionId {
            /// <summary>
            /// Zero means no action was chosen. In isValid, a first step whose code falls to the
            /// innermost default branch, as None does, marks the whole action NotAssigned.
            /// </summary>
            None = 0,
            DimmDown = 1,
            DimmDownStep = 2,
            DimmDownStepSingle = 3,
            DimmUp = 4,
            DimmUpDown = 5,
            DimmUpStep = 6,
            DimmUpStepSingle = 7,
            GotoScene = 8,
            Off = 9,
            On = 10,
            RegulationByReferenceBallast = 11,
            Regulation = 12,
            Relay = 13,
            GotoLightLevel = 14,
            GotoLightLevelByCoupler = 15,
            StepDown = 16,
            StepUp = 17,
            StoreSetPointValue = 18,
            Toggle = 19,
            GotoMaxLevel = 20,
            GotoMinLevel = 21,
            GotoLastLevel = 22,
            StoreScene = 23,
            GotoAction = 24,
            RegulationGroupOffset = 25,
            PirEnable = 26,
            PirDisable = 27,
            ReductionTo = 28,
            StoreLightLevel = 29,
            GotoStoredLightLevel = 30,
            SceneStepping = 31,
            LightLevelFix = 32,
            LightLevelCurrent = 33,

            /// <summary>
            /// Shares the number 33 with LightLevelCurrent, so the two names are one value. No
            /// switch or comparison can tell them apart, and getTxtIdFromActionId gives this value
            /// the LightLevelCurrent text key.
            /// </summary>
            RegulationReduced = LightLevelCurrent,

            };

        /// <summary>
        /// isValid checks only SingleAction steps; Oel steps are passed over with no check, no
        /// delay and no count.
        /// </summary>
        public enum ActionType {
            SingleAction = 1,
            Oel = 2,
            };

        public enum RelayState {
            Off = 0,
            On = 1,
            Toggle = 2,
            };

        /// <summary>
        /// Result of isValid. Valid holds only while no step has failed. NotValid comes from a
        /// broken rule or from an exception. NotAssigned comes from a first step whose action code
        /// the validator does not recognise.
        /// </summary>
        public enum ActionState {
            Valid = 1,
            NotValid = 2,
            NotAssigned = 3
            };

        #endregion

            #region action
        /**
         * 
         * public class action
         * 
         */

        #region Variablen
        public List<ActionItem> items = new List<ActionItem>();
        /// <summary>
        /// Exposed through EventListId; neither XML writer below stores it.
        /// </summary>
        private int eventListId = 0;
        /// <summary>
        /// Written as the Name attribute. ReadXml_Professional_v1 also uses it as a second key,
        /// besides id, when finding the ActionMapping that refers to this action.
        /// </summary>
        private string name = string.Empty;
        /// <summary>
        /// Copied by Set. The constructor's event argument goes to the initial items and not to
        /// this field, which stays None until set.
        /// </summary>
        private CouplerEvent coupEvent = CouplerEvent.None;
        /// <summary>
        /// Starts as DisplayOpen and is copied by Set; neither XML writer stores it.
        /// </summary>
        public Modes flag = Modes.DisplayOpen;
        /// <summary>
        /// Filled with a generated unique id in the constructor and replaced by the stored Id
        /// attribute when ReadXml_Professional_v1 finds one. GetVarNameSceneStepping builds a
        /// variable name from it, so that name follows any change of id.
        /// </summary>
        public string id = string.Empty;
        #endregion

        #region Properties
        /// <summary>
        /// Returns the live list, the same object as the public items field, so callers that add or
        /// remove entries change this action directly.
        /// </summary>
        public List<ActionItem> Items {
            get {
                return items;
            }
        }
        public int EventListId {
            get {
                return eventListId;
            }
            set {
                eventListId = value;
            }
        }
        public string Name {
            get {
                return name;
            }
            set {
                name = value;
            }
        }
        public CouplerEvent CoupEvent {
            get {
                return coupEvent;
            }
            set {
                coupEvent = value;
            }
        }
        #endregion

        #region HelperFunctions
        /// <summary>
        /// Always creates a step with index 0. A second step with index 1 is added only when an
        /// event is given. So an action built with CouplerEvent.None starts with one item, while
        /// one built for Movement starts with two.
        /// </summary>
        public action(CouplerEvent parCouplerEvent) {
            Common.Global.data.CreateUniqueId(ref id, Common.Const.CLASS_ID_action);
            ActionItem aI = new ActionItem(0, parCouplerEvent);
            items.Add(aI);
            if (parCouplerEvent != CouplerEvent.None) {
                aI = new ActionItem(1, parCouplerEvent);
                items.Add(aI);
            }
        }
        private void SetDefaultData(CouplerEvent parCouplerEvent) {
            switch (parCouplerEvent) {
                case CouplerEvent.Movement:
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Copies only the coupler event and the flag. The items, name, id and eventListId of this
        /// action stay as they were.
        /// </summary>
        public void Set(action parAction) {
            coupEvent = parAction.coupEvent;
            flag = parAction.flag;
        }
        /// <summary>
        /// Maps an action code to a resource key for display. Several codes share a key:
        /// DimmDownStep shows as IDS_DimmDown, DimmUpStep as IDS_DimmUp, and
        /// GotoLightLevelByCoupler as IDS_GotoLightLevel. RegulationByReferenceBallast,
        /// RegulationGroupOffset and any cast number outside the enum fall to IDS_ActionUnknown.
        /// </summary>
        public static string getTxtIdFromActionId(action.ActionId parActionId) {
            string txtId = string.Empty;
            switch (parActionId) {
                case action.ActionId.None:
                    txtId = "IDS_None";
                    break;
                case action.ActionId.GotoAction:
                    txtId = "IDS_GotoAction";
                    break;
                case action.ActionId.Regulation:
                    txtId = "IDS_Regulation";
                    break;
                case action.ActionId.ReductionTo:
                    txtId = "IDS_Reduction";
                    break;
                case action.ActionId.GotoScene:
                    txtId = "IDS_GotoScene";
                    break;
                case action.ActionId.SceneStepping:
                    txtId = "IDS_SceneStepping";
                    break;
                case action.ActionId.Off:
                    txtId = "IDS_Off";
                    break;
                case action.ActionId.On:
                    txtId = "IDS_On";
                    break;
                case action.ActionId.Toggle:
                    txtId = "IDS_Toggle";
                    break;
                case action.ActionId.Relay:
                    txtId = "IDS_Relay";
                    break;
                case action.ActionId.PirEnable:
                    txtId = "IDS_PirEnable";
                    break;
                case action.ActionId.PirDisable:
                    txtId = "IDS_PirDisable";
                    break;

                case action.ActionId.DimmDown:
                    txtId = "IDS_DimmDown";
                    break;
                case action.ActionId.DimmDownStep:
                    txtId = "IDS_DimmDown";
                    break;

                case action.ActionId.DimmDownStepSingle:
                    txtId = "IDS_DimmDownStepSingle";
                    break;

                case action.ActionId.DimmUp:
                    txtId = "IDS_DimmUp";
                    break;
                case action.ActionId.DimmUpStep:
                    txtId = "IDS_DimmUp";
                    break;

                case action.ActionId.DimmUpStepSingle:
                    txtId = "IDS_DimmUpStepSingle";
                    break;

                case action.ActionId.DimmUpDown:
                    txtId = "IDS_DimmUpAndDown";
                    break;


                case action.ActionId.StepDown:
                    txtId = "IDS_StepDown";
                    break;
                case action.ActionId.StepUp:
                    txtId = "IDS_StepUp";
                    break;
                case action.ActionId.GotoLightLevelByCoupler:
                    txtId = "IDS_GotoLightLevel";
                    break;
                case action.ActionId.GotoLightLevel:
                    txtId = "IDS_GotoLightLevel";
                    break;
                case action.ActionId.GotoStoredLightLevel:
                    txtId = "IDS_GotoStoredLightLevel";
                    break;

                case action.ActionId.StoreLightLevel:
                    txtId = "IDS_StoreLightLevel";
                    break;
                case action.ActionId.LightLevelCurrent:
                    txtId = "IDS_LightLevelCurrent";
                    break;
                case action.ActionId.LightLevelFix:
                    txtId = "IDS_LightLevelFix";
                    break;

                case action.ActionId.GotoLastLevel:
                    txtId = "IDS_GotoLastLevel";
                    break;
                case action.ActionId.GotoMaxLevel:
                    txtId = "IDS_GotoMaxLevel";
                    break;
                case action.ActionId.GotoMinLevel:
                    txtId = "IDS_GotoMinLevel";
                    break;
                case action.ActionId.StoreScene:
                    txtId = "IDS_StoreScene";
                    break;
                case action.ActionId.StoreSetPointValue:
                    txtId = "IDS_StoreSetPointValue";
                    break;

                default:
                    txtId = "IDS_ActionUnknown";
                    break;
            }
            return txtId;
        }
        /// <summary>
        /// Only None and Movement have their own keys; every other coupler event gives
        /// IDS_EventUnknown.
        /// </summary>
        public static string getTxtIdFromCouplerEvent(CouplerEvent parEvent) {
            string txtId = string.Empty;
            switch (parEvent) {
                case CouplerEvent.None:
                    txtId = "IDS_None";
                    break;
                case CouplerEvent.Movement:
                    txtId = "IDS_Movement";
                    break;
                default:
                    txtId = "IDS_EventUnknown";
                    break;
            }
            return txtId;
        }

        /// <summary>
        /// Builds a name of the form $global_ followed by the id and _SS, then passes it through
        /// ConfigGenerator.CleanUpOelName before returning it.
        /// </summary>
        public string GetVarNameSceneStepping() {
            string varName = string.Empty;
            varName = "$global_";
            varName += id;
            varName += "_SS";
            varName = ConfigGenerator.CleanUpOelName(varName);
            return varName;
        }
        /// <summary>
        /// Runs the full validation with a throw-away error list and returns only its regulation
        /// output. That output turns true as soon as an On or Toggle step of type Regulation is
        /// reached, whatever the overall state. The walk can also rewrite items, as the
        /// StoreLightLevel case inside isValid shows.
        /// </summary>
        public bool isRegulated(CouplerEvent parEvent) {
            List<SyrovioProjectError> errorList = new List<SyrovioProjectError>();
            bool parIsRegulated = false;
            bool parUsesStoredLightlevel = false;
            bool parHasSceneStepping = false;
            int parLightOnCnt = 0;
            isValid(errorList, parEvent, ref parIsRegulated, null, ref parUsesStoredLightlevel, ref parHasSceneStepping, ref parLightOnCnt, null, null, null, null, null);
            return parIsRegulated;
        }
        /// <summary>
        /// True when the walk, up to any exception, meets a top-level StoreLightLevel step or an On
        /// or Toggle step whose type is GotoStoredLightLevel or StoreLightLevel. The local starts
        /// false because isValid only ever sets this output to true.
        /// </summary>
        public bool hasStoredlevel(CouplerEvent parEvent) {
            List<SyrovioProjectError> errorList = new List<SyrovioProjectError>();
            bool parIsRegulated = false;
            bool parUsesStoredLightlevel = false;
            bool parHasSceneStepping = false;
            int parLightOnCnt = 0;
            isValid(errorList, parEvent, ref parIsRegulated, null, ref parUsesStoredLightlevel, ref parHasSceneStepping, ref parLightOnCnt, null, null, null, null, null);
            return parUsesStoredLightlevel;
        }
        /// <summary>
        /// True when an On or Toggle step with type SceneStepping is reached, even if that step
        /// then fails its scene check.
        /// </summary>
        public bool hasSceneStepping(CouplerEvent parEvent) {
            List<SyrovioProjectError> errorList = new List<SyrovioProjectError>();
            bool parIsRegulated = false;
            bool parUsesStoredLightlevel = false;
            bool parHasSceneStepping = false;
            int parLightOnCnt = 0;
            isValid(errorList, parEvent, ref parIsRegulated, null, ref parUsesStoredLightlevel, ref parHasSceneStepping, ref parLightOnCnt, null, null, null, null, null);
            return parHasSceneStepping;
        }
        /// <summary>
        /// Passes a list so the walk can collect relay numbers. Any relay step with a number above
        /// zero makes the result true, even when the lamp-failure settings make that same step
        /// invalid.
        /// </summary>
        public bool usesRelay(CouplerEvent parEvent) {
            List<SyrovioProjectError> errorList = new List<SyrovioProjectError>();
            List<int> usedRelays = new List<int>();

            bool parIsRegulated = false;
            bool parUsesStoredLightlevel = false;
            int parLightOnCnt = 0;
            bool parHasSceneStepping = false;
            isValid(errorList, parEvent, ref parIsRegulated, usedRelays, ref parUsesStoredLightlevel, ref parHasSceneStepping, ref parLightOnCnt, null, null, null, null, null);
            return !(usedRelays.Count == 0);
        }
        /// <summary>
        /// Returns each distinct relay number above zero in order of first appearance. Steps with a
        /// number of zero or less are left out.
        /// </summary>
        public List<int> usesRelays(CouplerEvent parEvent) {
            List<SyrovioProjectError> errorList = new List<SyrovioProjectError>();
            List<int> usedRelays = new List<int>();

            bool parIsRegulated = false;
            bool parUsesStoredLightlevel = false;
            int parLightOnCnt = 0;
            bool parHasSceneStepping = false;
            isValid(errorList, parEvent, ref parIsRegulated, usedRelays, ref parUsesStoredLightlevel, ref parHasSceneStepping, ref parLightOnCnt, null, null, null, null, null);
            return usedRelays;
        }
        /// <summary>
        /// True only when the whole action validates and at least one item whose own isValid holds
        /// has a nonzero DelayBeforeAction. An action that comes out NotValid or NotAssigned always
        /// gives false, whatever its delays.
        /// </summary>
        public bool isLongTimeRunning(CouplerEvent parEvent) {
            bool isLongTimeActive = false;

            List<SyrovioProjectError> errorList = new List<SyrovioProjectError>();
            int i = 0;
            bool parIsRegulated = false;
            bool parUsesStoredLightlevel = false;
            bool parHasSceneStepping = false;
            int parLightOnCnt = 0;
            if (isValid(errorList, parEvent, ref parIsRegulated, null, ref parUsesStoredLightlevel, ref parHasSceneStepping, ref parLightOnCnt, null, null, null, null, null) == ActionState.Valid) {
                for (i = 0; (i < items.Count) && !isLongTimeActive; i++) {
                    if (items[i].isValid()) {
                        if (items[i].DelayBeforeAction != 0) {
                            isLongTimeActive = true;
                            break;
                        }
                    }
                }
            }

            return isLongTimeActive;
        }
        /// <summary>
        /// Collects each distinct scene the steps refer to, compared with List.Contains and kept in
        /// order of first appearance. Sources are StoreScene steps and On or Toggle steps of type
        /// GotoScene or SceneStepping; for scene stepping it is the SceneGoto that is recorded.
        /// </summary>
        public List<SceneInRoom> usedScenes(CouplerEvent parEvent) {
            List<SyrovioProjectError> errorList = new List<SyrovioProjectError>();
            List<SceneInRoom> parUsedScenes = new List<SceneInRoom>();
            bool parIsRegulated = false;
            bool parUsesStoredLightlevel = false;
            bool parHasSceneStepping = false;
            int parLightOnCnt = 0;
            isValid(errorList, parEvent, ref parIsRegulated, null, ref parUsesStoredLightlevel, ref parHasSceneStepping, ref parLightOnCnt, null, null, null, null, parUsedScenes);
            return parUsedScenes;
        }

        /// <summary>
        /// Entry point for checks that have a configuration and a mapping, so the lamp-failure, PIR
        /// and set-point rules that need them can run. The flags computed on the way are dropped,
        /// and no PIR target lists are passed, so only the state and errorList come back.
        /// </summary>
        public ActionState isValid(List<SyrovioProjectError> errorList, CouplerEvent parEvent, Configuration parCfg, ActionMapping parActionMapping) {
            ActionState parActionState = ActionState.NotValid;
            bool parIsRegulated = false;
            bool parUsesStoredLightlevel = false;
            bool parHasSceneStepping = false;
            int parLightOnCnt = 0;

            parActionState = isValid(errorList, parEvent, ref parIsRegulated, null, ref parUsesStoredLightlevel, ref parHasSceneStepping, ref parLightOnCnt, parCfg, parActionMapping, null, null, null);
            return parActionState;
        }
        /// <summary>
        /// Every step is checked and the state only moves away from Valid, never back, so one bad
        /// step marks the whole action. Each bad step adds its own error entry, and a single
        /// "valid" entry is added only at the end when nothing failed. Any exception stops the loop
        /// and marks the action NotValid with an error entry.
        /// </summary>
        public ActionState isValid(List<SyrovioProjectError> errorList, CouplerEvent parEvent, ref bool isRegulated, List<int> usedRelays, ref bool usesStoredLightlevel, ref bool hasSceneStepping, ref int lightOnCnt
                                    , Configuration parCfg, ActionMapping parActionMapping
                                    , List<CouplerEventBallastList> parEventEnableAll
                                    , List<CouplerEventBallastList> parEventDisableAll
                                    , List<SceneInRoom> parUsedScenes) {
            // delayCounter sums, in whole units after the division below, the delays of the steps
            // already visited, and the Off rule reads it. parIsRegulated tracks whether the latest
            // On or Toggle step set up regulation, which ReductionTo needs. strErrorTxt holds the
            // key of the last rule checked and is reused both for entries and in the catch block.
            int i = 0;
            int delayCounter = 0;
            int delay = 0;
            string funcName = string.Empty;
            string unitNames = string.Empty;
            bool parIsRegulated = false;
            bool usesLampFailure = false;
            bool usesRelay = false;
            ActionState parActionState = ActionState.Valid;
            string strErrorTxt = "IDS_ActionNotSelected";
            SyrovioProjectError curError = new SyrovioProjectError();
            // Scratch lists for PIR steps. A PirEnable step adds its mapping to the first and
            // removes it from the second, and a PirDisable step does the opposite, so a mapping
            // ends up in at most one of them. They reach the caller's lists only after the loop
            // finishes without an exception.
            List<CouplerEventBallastList> removeFromEnableAll = new List<CouplerEventBallastList>();
            List<CouplerEventBallastList> insertToDisableAll = new List<CouplerEventBallastList>();

            // Outputs are reset here except usesStoredLightlevel, which this method only ever sets
            // to true. Callers must therefore pass it in as false, as the helpers above do.
            if (errorList != null) {
                errorList.Clear();
            }
            isRegulated = false;
            usesRelay = false;
            if (usedRelays != null) {
                usedRelays.Clear();
            }
            lightOnCnt = 0;
            hasSceneStepping = false;
            // When lamp failure is checked and reported through internal relays, every relay step
            // with a valid number is rejected below. Without a configuration this stays false and
            // relay steps are not checked for lamp failure.
            if (parCfg != null) {
                usesLampFailure = parCfg.CheckLampFailure && (parCfg.LampFailureReport == Configuration.LampFailureReportType.RelaysInternal);
            }
            try {
                for (i = 0; i < items.Count; i++) {
                    // A fresh error entry for each step. delay is reset so that Oel and
                    // unrecognised steps add nothing to delayCounter.
                    curError = new SyrovioProjectError();
                    delay = 0;
                    switch (items[i].Type) {
                        case action.ActionType.Oel:
                            break;

                        case action.ActionType.SingleAction:
                            // Integer division drops the remainder: a DelayBeforeAction of 2500
                            // gives 2, while 999 gives 0 and counts as no wait for the Off rule.
                            delay = items[i].DelayBeforeAction / 1000;
                            // lightOnCnt counts every SingleAction step whose isOn holds, whatever
                            // its action code.
                            if (items[i].isOn()) {
                                lightOnCnt++;
                            }
                            switch (items[i].ItemAction) {
                                case action.ActionId.Relay:
                                    // The key and error code are set before the test so that a
                                    // failure here is reported with them.
                                    strErrorTxt = "IDS_RelayNrNotSelected";
                                    curError.Error = SolrodorProjectError.RelayNrNotSelected;
                                    // A relay number of zero or less means none was chosen. A
                                    // valid number is recorded only once, so two steps that both
                                    // switch relay 3 leave a single entry in usedRelays.
                                    if (items[i].RelayNr <= 0) {
                                        parActionState = ActionState.NotValid;
                                    } else {
                                        usesRelay = true;
                                        if ((usedRelays != null) && (!usedRelays.Contains(items[i].RelayNr))) {
                                            usedRelays.Add(items[i].RelayNr);
                                        }
                                    }
                                    // Once any relay step had a valid number, usesRelay stays true
                                    // for the rest of the walk. With lamp failure on internal
                                    // relays, such a step is rejected even though its number was
                                    // fine.
                                    if (usesRelay) {
                                        if (usesLampFailure) {
                                            strErrorTxt = "IDS_RelayUsedForLampFailure";
                                            curError.Error = SolrodorProjectError.UnspecifiedError;
                                            parActionState = ActionState.NotValid;
                                        }
                                    }
                                    break;

                                case action.ActionId.PirEnable:
                                    // Without a mapping there is nothing to track. With one, the
                                    // later of several PIR steps decides: PirEnable followed by
                                    // PirDisable leaves the mapping only in insertToDisableAll.
                                    if (parActionMapping != null) {
                                        CheckIfInList(removeFromEnableAll, parActionMapping, true, parCfg);
                                        CheckIfInList(insertToDisableAll, parActionMapping, false, parCfg);
                                    }
                                    break;

                                case action.ActionId.PirDisable:
                                    if (parActionMapping != null) {
                                        CheckIfInList(removeFromEnableAll, parActionMapping, false, parCfg);
                                        CheckIfInList(insertToDisableAll, parActionMapping, true, parCfg);
                                    }
                                    break;

                                case action.ActionId.StoreSetPointValue:
                                    if (parActionMapping != null) {
                                        // Storing a set point needs a mapping whose isRegulated
                                        // holds for the configuration. Without a mapping the step
                                        // passes unchecked.
                                        if (!parActionMapping.isRegulated(parCfg)) {
                                            strErrorTxt = "IDS_NoRegulationInFunction";
                                            curError.Error = SolrodorProjectError.UnspecifiedError;
                                            parActionState = ActionState.NotValid;
                                        }
                                    }
                                    break;

                                case action.ActionId.StoreScene:
                                    strErrorTxt = "IDS_SceneNotSelected";
                                    curError.Error = SolrodorProjectError.SceneNotSelected;
                                    // A StoreScene step needs a SceneGoto. When a list was given,
                                    // the scene is recorded in parUsedScenes once.
                                    if (items[i].SceneGoto == null) {
                                        parActionState = ActionState.NotValid;
                                    } else {
                                        if ((parUsedScenes != null) && (!parUsedScenes.Contains(items[i].SceneGoto))) {
                                            parUsedScenes.Add(items[i].SceneGoto);
                                        }
                                    }
                                    break;

                                case action.ActionId.ReductionTo:
                                    // parIsRegulated comes only from earlier steps. The steps On
                                    // with type Regulation, then ReductionTo, pass. ReductionTo as
                                    // the first step fails, and so does a plain On step placed
                                    // between the two, because each On or Toggle step resets the
                                    // flag.
                                    if (!parIsRegulated) {
                                        strErrorTxt = "IDS_ReductionOnlyWithRegulation";
                                        curError.Error = SolrodorProjectError.UnspecifiedError;
                                        parActionState = ActionState.NotValid;
                                    }
                                    break;

                                case action.ActionId.DimmDown:
                                case action.ActionId.DimmDownStep:
                                case action.ActionId.DimmDownStepSingle:
                                case action.ActionId.DimmUp:
                                case action.ActionId.DimmUpDown:
                                case action.ActionId.DimmUpStep:
                                case action.ActionId.DimmUpStepSingle:
                                    List<Unit> nonDimmableUnits = null;
                                    if ((nonDimmableUnits != null) && (nonDimmableUnits.Count > 0)) {
                                        strErrorTxt = "IDS_E_DeviceNotDimmable";
                                        curError.Error = SolrodorProjectError.UnspecifiedError;
                                        parActionState = ActionState.NotValid;
                                        foreach (Unit u in nonDimmableUnits) {
                                            if (unitNames.Length != 0) {
                                                unitNames += ", ";
                                            }
                                            unitNames += u.Name;
                                        }
                                    }
                                    break;
                                case action.ActionId.StoreLightLevel:
                                    // A top-level StoreLightLevel step, including one rewritten by
                                    // the nested case below during an earlier walk, only marks the
                                    // stored-level output.
                                    usesStoredLightlevel = true;
                                    break;
                                default:
                                    // The remaining codes are examined again. On and Toggle look
                                    // at ItemActionType to see what switching on does, and Off is
                                    // checked against the accumulated delay. A group of level and
                                    // step codes passes without checks, and anything else counts
                                    // as no action.
                                    switch (items[i].ItemAction) {
                                        case action.ActionId.On:
                                        case action.ActionId.Toggle:
                                            // Toggle is refused when the event is Movement; On is
                                            // allowed for any event.
                                            if ((items[i].ItemAction == action.ActionId.Toggle) && (parEvent == CouplerEvent.Movement)) {
                                                strErrorTxt = "IDS_ToggleNotAllowedWithPir";
                                                curError.Error = SolrodorProjectError.UnspecifiedError;
                                                parActionState = ActionState.NotValid;
                                            }
                                            // Every On or Toggle step clears the regulation state
                                            // first, so only a Regulation type on the latest such
                                            // step lets a following ReductionTo pass.
                                            parIsRegulated = false;

                                            switch (items[i].ItemActionType) {
                                                case action.ActionId.GotoScene:
                                                    strErrorTxt = "IDS_SceneNotSelected";
                                                    curError.Error = SolrodorProjectError.SceneNotSelected;
                                                    // Same scene rule as StoreScene: the step needs a
                                                    // SceneGoto, which is then recorded once.
                                                    if (items[i].SceneGoto == null) {
                                                        parActionState = ActionState.NotValid;
                                                    } else {
                                                        if ((parUsedScenes != null) && (!parUsedScenes.Contains(items[i].SceneGoto))) {
                                                            parUsedScenes.Add(items[i].SceneGoto);
                                                        }
                                                    }
                                                    break;

                                                case action.ActionId.SceneStepping:
                                                    // The output is set before the scene check, so it is
                                                    // true even when that check fails.
                                                    hasSceneStepping = true;

                                                    strErrorTxt = "IDS_SceneNotSelected";
                                                    curError.Error = SolrodorProjectError.SceneNotSelected;
                                                    // Only the first entry of SceneList is checked, and
                                                    // an empty list throws, which the outer catch turns
                                                    // into a NotValid result. The scene recorded as used
                                                    // is SceneGoto, not the scene-list entry.
                                                    if (items[i].SceneList[0] == null) {
                                                        parActionState = ActionState.NotValid;
                                                    } else {
                                                        if ((parUsedScenes != null) && (!parUsedScenes.Contains(items[i].SceneGoto))) {
                                                            parUsedScenes.Add(items[i].SceneGoto);
                                                        }
                                                    }
                                                    break;

                                                case action.ActionId.GotoStoredLightLevel:
                                                    usesStoredLightlevel = true;
                                                    break;

                                                case action.ActionId.StoreLightLevel:
                                                    // This branch changes the item itself. The step is
                                                    // turned into a top-level StoreLightLevel step, and
                                                    // unless its type is already LightLevelFix or
                                                    // LightLevelCurrent, the type becomes LightLevelFix.
                                                    // Every helper above calls this method, so even a
                                                    // query such as isRegulated can rewrite steps this
                                                    // way.
                                                    items[i].ItemAction = action.ActionId.StoreLightLevel;
                                                    if ((items[i].ItemActionType != action.ActionId.LightLevelFix)
                                                        && (items[i].ItemActionType != action.ActionId.LightLevelCurrent)) {
                                                        items[i].ItemActionType = action.ActionId.LightLevelFix;
                                                    }
                                                    usesStoredLightlevel = true;
                                                    break;

                                                case action.ActionId.Regulation:
                                                    // Both the ref output, which then stays true for the
                                                    // rest of the walk, and the local flag read by
                                                    // ReductionTo are set.
                                                    isRegulated = true;
                                                    parIsRegulated = true;
                                                    break;
                                                default:
                                                    break;
                                            }
                                            break;

                                        case action.ActionId.GotoLightLevel:
                                        case action.ActionId.GotoLightLevelByCoupler:
                                        case action.ActionId.StepDown:
                                        case action.ActionId.StepUp:
                                        case action.ActionId.GotoStoredLightLevel:
                                            // These codes need no checks here.
                                            break;
                                        case action.ActionId.Off:
                                            // With a Movement event, an Off step must come after
                                            // some wait: the earlier delays plus its own must not
                                            // sum to zero. On with delay 0 followed by Off with
                                            // delay 5000 gives 0 + 5 and passes. Both with delay
                                            // 0, or an Off delay of 999, gives 0 and fails.
                                            if ((parEvent == CouplerEvent.Movement) && (delayCounter + delay == 0)) {
                                                strErrorTxt = "IDS_OffWaitTimeZeroPir";
                                                curError.Error = SolrodorProjectError.UnspecifiedError;
                                                parActionState = ActionState.NotValid;
                                            }
                                            break;
                                        default:
                                            // An unrecognised code adds no delay. It marks the
                                            // action NotAssigned only on the first step and is
                                            // ignored on later ones, so an action whose second
                                            // step is empty can still be Valid. A later failing
                                            // step still replaces NotAssigned with NotValid.
                                            delay = 0;
                                            if (i == 0) {
                                                strErrorTxt = "IDS_ActionNotSelected";
                                                parActionState = ActionState.NotAssigned;
                                            }
                                            break;
                                    }
                                    break;
                            }
                            break;

                        default:
                            break;
                    }
                    // Added after the step's checks, so the Off rule of a step sees the delays
                    // before it plus its own.
                    delayCounter += delay;
                    // While nothing has failed, the entry is relabelled as valid. It is added to
                    // errorList only in the branch below, so successful steps leave no entry of
                    // their own.
                    if (parActionState == ActionState.Valid) {
                        strErrorTxt = "IDS_ActionValid";
                        curError.Error = SolrodorProjectError.NoError;
                    }
                    curError.Txt = Common.Resource.GetString(strErrorTxt);
                    if (funcName.Length != 0) {
                        curError.Txt = string.Format(curError.Txt, funcName);
                    }
                    // The state never returns to Valid, so once a step has failed this block runs
                    // for every remaining step too. The additional text names the mapping, the
                    // event and any collected unit names, separated by two spaces.
                    if (parActionState != ActionState.Valid) {
                        if (parActionMapping != null) {
                            curError.TxtAdditional = Common.Resource.GetString("IDS_Function") + ": (" + parActionMapping.Name + ")";
                        }
                        if (curError.TxtAdditional.Length != 0) {
                            curError.TxtAdditional += "  ";
                        }
                        if (parEvent != CouplerEvent.None) {
                            curError.TxtAdditional += Common.Resource.GetString(Common.Global.data.Descr.GetTxtIdFromCouplerEvent(parEvent));
                        }
                        if (unitNames.Length != 0) {
                            curError.TxtAdditional += "  (";
                            curError.TxtAdditional += unitNames;
                            curError.TxtAdditional += ")";
                        }
                        if (errorList != null) {
                            errorList.Add(curError);
                        }
                    }
                }
                // errorList was cleared at the start and got no step entries, so a fully valid
                // action leaves exactly one entry in it.
                if (parActionState == ActionState.Valid) {
                    curError = new SyrovioProjectError();
                    curError.Txt = Common.Resource.GetString("IDS_ActionValid");
                    curError.Error = SolrodorProjectError.NoError;
                    if (errorList != null) {
                        errorList.Add(curError);
                    }
                }
                // The scratch lists are merged last. Each mapping in removeFromEnableAll is added
                // to parEventEnableAll, and each in insertToDisableAll to parEventDisableAll, in
                // both cases only when no entry already matches it through isEqual.
                if (parEventEnableAll != null) {
                    foreach (CouplerEventBallastList cl in removeFromEnableAll) {
                        CheckIfInList(parEventEnableAll, cl.am, true, parCfg);
                    }
                }
                if (parEventDisableAll != null) {
                    foreach (CouplerEventBallastList cl in insertToDisableAll) {
                        CheckIfInList(parEventDisableAll, cl.am, true, parCfg);
                    }
                }
            } catch {
                // Any exception ends the walk. The state becomes NotValid, the current entry gets
                // the text of the last rule key set, and the PIR merge is skipped. Outputs already
                // filled, such as usedRelays or hasSceneStepping, keep what was collected up to
                // that point.
                parActionState = ActionState.NotValid;
                curError.Txt = Common.Resource.GetString(strErrorTxt);
                if (errorList != null) {
                    errorList.Add(curError);
                }
            }

            return parActionState;
        }

        /// <summary>
        /// Looks for an entry whose isEqual matches the mapping under the given configuration. With
        /// parAdd true it appends a new entry for the mapping when none matches; with parAdd false
        /// it removes the first match. The loop stops right after Remove, which keeps the foreach
        /// from stepping on through a list it has just changed.
        /// </summary>
        private void CheckIfInList(List<CouplerEventBallastList> parList, ActionMapping parActionMapping, bool parAdd, Configuration parCfg) {
            bool isInList = false;
            foreach (CouplerEventBallastList c in parList) {
                if (c.isEqual(parActionMapping, parCfg)) {
                    isInList = true;
                    if (!parAdd) {
                        parList.Remove(c);
                    }
                    break;
                }
            }
            if (parAdd && !isInList) {
                CouplerEventBallastList newItem = new CouplerEventBallastList();
                newItem.am = parActionMapping;
                parList.Add(newItem);
            }
        }


        /**
         * 
         * Read/Write Custom Professional v1
         * 
         */
        public void WriteXml_Professional_v1(Common.XmlTextWriterEx writer) {
            // Writes attributes onto the element the caller has already opened, so it has to run
            // right after WriteStartElement and before any content. Only Name and Id are stored
            // with the items; coupEvent, flag and eventListId are not.
            writer.WriteAttributeString("Name", name);
            writer.WriteAttributeString("Id", id);

            // Each step goes into its own Item element inside Items, the element names
            // ReadXml_Professional_v1 looks for.
            writer.WriteStartElement("Items");
            foreach (ActionItem i in items) {
                writer.WriteStartElement("Item");
                i.WriteXml_Professional_v1(writer);
                writer.WriteEndElement(); // </Item>
            }
            writer.WriteEndElement(); // </Items>
        }
        /// <summary>
        /// Expects the reader to be on the Action element itself. It reads Name and Id, then finds
        /// the first ActionMapping whose action entries have a usedActionId equal to this id or
        /// name. That mapping, or null if none matches, is handed to each item's reader.
        /// </summary>
        public void ReadXml_Professional_v1(Common.XmlTextReaderEx reader, Configuration parConfig) {
            bool exitReader = false;
            ActionMapping am = null;

            reader.ReadAttrString("Name", ref name, name);
            reader.ReadAttrString("Id", ref id, id);
            foreach (ActionMapping amItem in parConfig.AmList) {
                foreach (UnitInRoomAction u in amItem.Actions) {
                    if ((id == u.usedActionId) || (name == u.usedActionId)) {
                        am = amItem;
                        // This break leaves only the inner loop; the check after it leaves the
                        // outer one.
                        break;
                    }
                }
                if (am != null) {
                    break;
                }
            }

            // An empty element has no children, so the loop is skipped and only the padding below
            // applies. items is cleared so that the steps made by the constructor do not stay in
            // front of the stored ones.
            exitReader = reader.IsEmptyElement;
            items.Clear();
            // Reads node by node until the closing Action tag or the end of input. Items is only a
            // wrapper, and each Item element becomes one step, indexed by its position in the
            // list.
            while (!exitReader) {
                exitReader = !reader.Read();
                if (!exitReader) {
                    switch (reader.NodeType) {
                        case System.Xml.XmlNodeType.Element:
                            switch (reader.Name) {
                                case "Items":
                                    break;
                                case "Item":
                                    ActionItem i = new ActionItem(this.items.Count, CouplerEvent.None);
                                    i.ReadXml_Professional_v1(reader, parConfig, am);
                                    items.Add(i);
                                    break;
                            }
                            break;
                        case System.Xml.XmlNodeType.EndElement:
                            if (reader.Name == "Action") {
                                exitReader = true;
                            }
                            break;
                    }
                }
            }

            // Pads the list to at least two steps, adding fresh items with event None. An empty
            // action comes back with two such items, and a one-item action with one added.
            while (items.Count < 2) {
                ActionItem i = new ActionItem(this.items.Count, CouplerEvent.None);
                items.Add(i);
            }
        }

        /// <summary>
        /// Same loop as the Professional reader, but for the Flexcon format. Only Name is read, so
        /// the id stays the generated one. Step elements are named ActionItem, and the caller
        /// supplies the mapping directly instead of it being looked up.
        /// </summary>
        public void ReadXml_Flexcon(Common.XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig, ActionMapping parActionMapping) {
            bool exitReader = false;
            reader.ReadAttrString("Name", ref name, name);

            exitReader = reader.IsEmptyElement;
            items.Clear();
            while (!exitReader) {
                exitReader = !reader.Read();
                if (!exitReader) {
                    switch (reader.NodeType) {
                        case System.Xml.XmlNodeType.Element:
                            switch (reader.Name) {
                                case "Items":
                                    break;
                                case "ActionItem":
                                    ActionItem i = new ActionItem(this.items.Count, CouplerEvent.None);
                                    i.ReadXml_Flexcon(reader, parConfigType, parConfig, parActionMapping);
                                    items.Add(i);
                                    break;
                            }
                            break;
                        case System.Xml.XmlNodeType.EndElement:
                            if (reader.Name == "Action") {
                                exitReader = true;
                            }
                            break;
                    }
                }
            }

            // Same padding to at least two steps as in the Professional reader.
            while (items.Count < 2) {
                ActionItem i = new ActionItem(this.items.Count, CouplerEvent.None);
                items.Add(i);
            }
        }

        public void WriteXml_Flexcon(Common.XmlTextWriterEx writer, Configuration.ConfigType parConfigType, Configuration parConfig, ActionMapping parActionMapping) {
            foreach (ActionItem i in items) {
                i.WriteXml_Flexcon(writer, parConfigType, parConfig, parActionMapping);
            }
        }
        #endregion
            #endregion
    }
}
