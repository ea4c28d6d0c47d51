/*
 * Turns a project's functions and couplers into the text of a controller program and fills the
 * device settings sent with it. Generate resets the shared builder and label counter, has the
 * configuration assign DALI resources, then goes through the functions: for a used one it
 * registers its condition's switch statements, writes a function event list per usable event and
 * records restart statements for its couplers' events. Coupler statements collect in a dictionary,
 * with a separate list that keeps the order couplers were first seen. The program is then put
 * together as a header comment, the function lists and the coupler lists, and the ballast and
 * coupler settings are filled last. All text goes through Line into prg, so the writer methods
 * must be called in program order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

using Common;
using DaliControlGear;
using DaliInputDevice;
using RenteLor;

namespace Professional
{
    /// <summary>
    /// Turns a project into the controller program (OEL) and the device settings sent with it.
    /// Each used function gets one event list per used event with an assigned action; each used
    /// coupler channel gets one event list that starts the function lists of the event it
    /// reports. Lights are addressed through the DALI groups and addresses that
    /// Configuration.CalcDaliResource assigns to the function's ballasts.
    /// </summary>
    public class ConfigGenerator
    {
        private const int Channel = 2;                  // last argument of send2byte, as in Oel.Const's templates
        /// <summary>
        /// DALI command bytes, sent as the second byte after an address byte. DaliGoToScene and
        /// DaliStoreDtrAsScene are base values that get a scene number from 0 to 15 added.
        /// </summary>
        private const int DaliOff = 0x00;
        private const int DaliUp = 0x01;
        private const int DaliDown = 0x02;
        private const int DaliStepUp = 0x03;
        private const int DaliStepDown = 0x04;
        private const int DaliRecallMax = 0x05;
        private const int DaliRecallMin = 0x06;
        private const int DaliGoToLastActiveLevel = 0x0A;
        private const int DaliGoToScene = 0x10;
        private const int DaliStoreActualLevelInDtr = 0x21;
        private const int DaliStoreDtrAsScene = 0x40;
        /// <summary>
        /// Program variables: readsignalevent fills VarSignal with the code of the event a coupler
        /// reported, and readsignalvalue fills VarValue with the value it sent.
        /// </summary>
        private const string VarSignal = "$global_SignalEvent";
        private const string VarValue = "$global_SignalValue";

        private AccessRight accessLevel = AccessRight.None;
        public AccessRight AccessLevel
        {
            get { return accessLevel; }
            set { accessLevel = value; }
        }

        /// <summary>
        /// The whole generated program, lines separated by Environment.NewLine.
        /// </summary>
        public string oelPrg = string.Empty;

        /// <summary>
        /// The builder that Line writes to. Generate replaces it twice so the header line can go in
        /// front of the function lists already written.
        /// </summary>
        private StringBuilder prg = new StringBuilder();
        /// <summary>
        /// Counts function lists during one Generate call; each list takes the next number, so its
        /// step labels (L1_..., L2_...) never clash with another list's.
        /// </summary>
        private int labelCnt = 0;
        /// <summary>
        /// The configuration being generated, set at the start of Generate.
        /// </summary>
        private Configuration cfg = null;

        public ConfigGenerator()
        {
        }

        #region names
        /// <summary>
        /// Makes a name valid for the OEL syntax: a leading "$" is kept, every other non-word
        /// character becomes "_" and the part after the prefix is cut to 100 characters.
        /// </summary>
        public static string CleanUpOelName(string parName)
        {
            // A null name is treated as empty, so the result is then "".
            string name = parName ?? string.Empty;
            string lead = string.Empty;

            if (name.StartsWith("$"))
            {
                lead = "$";
                name = name.Substring(1);
            }
            // \w keeps letters, digits and "_", so "$local_my var-1" becomes "$local_my_var_1".
            name = Regex.Replace(name, @"[^\w]", "_");
            string prefix = string.Empty;
            // The prefix is only split off when the name had a leading "$", so the 100-character
            // cut counts only the rest. For "$global_" followed by 120 characters the result keeps
            // "$global_" plus 100 characters; without "$", the prefix counts toward the 100.
            Match m = Regex.Match(name, "^(global_|local_|persistent_|templ_|ev_)");
            if (lead.Length != 0 && m.Success)
            {
                prefix = m.Value;
                name = name.Substring(prefix.Length);
            }
            if (name.Length > 100)
            {
                name = name.Substring(0, 100);
            }
            return lead + prefix + name;
        }

        /// <summary>
        /// The name of an event list: "ev_" and the cleaned name.
        /// </summary>
        public static string GetEventListName(string parName)
        {
            return "ev_" + CleanUpOelName(parName);
        }

        /// <summary>
        /// Combines the function id and the event name, for example id "F1" and LongPress give
        /// "ev_F1_LongPress".
        /// </summary>
        private static string FunctionListName(ActionMapping parAm, CouplerEvent parEvent)
        {
            return GetEventListName(parAm.id + "_" + parEvent.ToString());
        }
        #endregion

        #region output
        private void Line(int parIndent, string parText)
        {
            // Two spaces per level, so indent 2 gives four spaces in front of the text.
            prg.Append(new string(' ', parIndent * 2));
            prg.Append(parText);
            prg.Append(Environment.NewLine);
        }

        private static string PortName(int parPort)
        {
            // Only the bits in Port_Mask pick the letter: a port whose masked value is 1 gives
            // "port_b".
            return "port_" + (char)('a' + (parPort & Const.Port_Mask));
        }

        private static string Num(int parValue)
        {
            // The invariant culture keeps the numbers in the program independent of the machine's
            // culture settings.
            return parValue.ToString(CultureInfo.InvariantCulture);
        }

        private void Send(int parIndent, int parPort, int parHigh, int parLow)
        {
            // Both bytes are cut to 0..255, so a high value of 0x101 is written as 1. Port 0,
            // address 5 and command 0 give "send2byte( port_a, 5, 0, 2 )".
            Line(parIndent, "send2byte( " + PortName(parPort) + ", " + Num(parHigh & 0xFF) + ", " + Num(parLow & 0xFF) + ", " + Num(Channel) + " )");
        }
        #endregion

        /// <summary>
        /// Checks the project and writes the program into oelPrg and the device settings into
        /// cfg.OelData. Project errors are added to parErrors; the program is still written.
        /// </summary>
        public void Generate(List<SyrovioProjectError> parErrors, Configuration parCfg, DaliCommunication.DaliUnit_Base parUnit)
        {
            // Per coupler, the statements its event list will run, with the event each one belongs
            // to. A coupler is added to couplerOrder when its first statement arrives, which fixes
            // the order of the coupler lists in the program.
            Dictionary<Unit, List<KeyValuePair<CouplerEvent, string>>> couplerLists = new Dictionary<Unit, List<KeyValuePair<CouplerEvent, string>>>();
            List<Unit> couplerOrder = new List<Unit>();
            // Conditions whose switch statements are already registered, so a condition shared by
            // several functions is set up once.
            List<Condition> conditions = new List<Condition>();
            StringBuilder functions = new StringBuilder();

            cfg = parCfg;
            // Output and label numbers start fresh on each call, so a second Generate doesn't
            // append to the first program.
            prg = new StringBuilder();
            labelCnt = 0;
            oelPrg = string.Empty;

            // This has to run first: Targets, FirstBallast and the variable names read the groups,
            // addresses and ballast lists it fills.
            parCfg.CalcDaliResource();

            foreach (ActionMapping am in parCfg.AmList)
            {
                // An unused function gets no lists, no coupler statements and no errors.
                if (!am.isUsed(parCfg))
                {
                    continue;
                }
                // Called before the function's lists are written, so its condition's bit
                // statements are registered before the restart statements this function adds to
                // the same coupler.
                string condGuard = ConditionGuard(am, couplerLists, couplerOrder, conditions);

                List<SyrovioProjectError> amErrors = new List<SyrovioProjectError>();
                // Validation errors are passed on, except entries with NoError, but the function
                // is still generated.
                if (!am.isValid(amErrors, parCfg, null, null, null))
                {
                    foreach (SyrovioProjectError err in amErrors)
                    {
                        if (err.Error != SolrodorProjectError.NoError)
                        {
                            parErrors.Add(err);
                        }
                    }
                }

                // Each used event gets at most one list: the first action for that event that has
                // a valid item wins, and later actions for the same event are skipped.
                List<CouplerEvent> usedEvents = am.GetUsedEvents(parCfg);
                Dictionary<CouplerEvent, string> amLists = new Dictionary<CouplerEvent, string>();
                List<UnitInRoomAction> amActions = new List<UnitInRoomAction>();
                foreach (UnitInRoomAction ra in am.Actions)
                {
                    if (!usedEvents.Contains(ra.coupEvent) || (ra.usedAction == null) || amLists.ContainsKey(ra.coupEvent) || !HasAssignedItem(ra.usedAction))
                    {
                        continue;
                    }
                    amLists.Add(ra.coupEvent, FunctionListName(am, ra.coupEvent));
                    amActions.Add(ra);
                }
                foreach (UnitInRoomAction ra in amActions)
                {
                    // The LongPress list name is passed so the LongPressEnd list, if there is one,
                    // can stop the dimming loop first.
                    WriteFunctionList(am, ra, amLists[ra.coupEvent], amLists.ContainsKey(CouplerEvent.LongPress) ? amLists[CouplerEvent.LongPress] : null, condGuard);
                }

                // No list was written for this function, so it gets an error and no coupler
                // statements.
                if (amLists.Count == 0)
                {
                    SyrovioProjectError err = new SyrovioProjectError();
                    err.Set(SolrodorProjectError.ActionNotSelected, am.id, Resource.GetString("IDS_ActionNotSelected"), Resource.GetString("IDS_Function") + ": (" + am.Name + ")");
                    parErrors.Add(err);
                    continue;
                }

                // the long press loop ends with the end of the press
                if (amLists.ContainsKey(CouplerEvent.LongPress) && !amLists.ContainsKey(CouplerEvent.LongPressEnd) && usedEvents.Contains(CouplerEvent.LongPressEnd))
                {
                    // Only when no action covers LongPressEnd; a LongPressEnd action's own list
                    // already starts with the stop, from WriteFunctionList.
                    string listName = FunctionListName(am, CouplerEvent.LongPressEnd);
                    amLists.Add(CouplerEvent.LongPressEnd, listName);
                    Line(0, "eventlist " + listName);
                    Line(1, "stop( " + amLists[CouplerEvent.LongPress] + " )");
                    Line(0, "endlist");
                    Line(0, "");
                }

                // Every coupler of the function gets a restart statement for each event that has a
                // list. AddCouplerStatement drops events the coupler can't send.
                foreach (UnitInRoomCoupler c in am.Couplers)
                {
                    foreach (KeyValuePair<CouplerEvent, string> l in amLists)
                    {
                        AddCouplerStatement(couplerLists, couplerOrder, c.coupler, l.Key, "restart( " + l.Value + " )");
                    }
                }
            }

            // The function lists written so far are moved aside so the header comment can be
            // written first.
            functions.Append(prg.ToString());
            prg = new StringBuilder();

            // Newlines in the project name become spaces so the header stays a single comment
            // line.
            Line(0, "; " + (parCfg.Name ?? string.Empty).Replace(Environment.NewLine, " "));
            prg.Append(functions.ToString());
            // Coupler lists follow the function lists, in the order their couplers were first
            // given a statement.
            foreach (Unit u in couplerOrder)
            {
                WriteCouplerList(u, couplerLists[u]);
            }

            oelPrg = prg.ToString();

            // Runs after the program is built because couplerOrder is complete only then: only
            // couplers that got a list get a channel setting.
            FillDeviceConfiguration(parCfg, couplerOrder);
        }

        private static bool HasAssignedItem(action parAction)
        {
            // True as soon as one item is valid; an action with only invalid items gets no list.
            foreach (ActionItem ai in parAction.items)
            {
                if (ai.isValid())
                {
                    return true;
                }
            }
            return false;
        }

        #region coupler lists
        /// <summary>
        /// Adds a statement for an event to the list of a coupler channel, if the coupler is
        /// usable and sends that event.
        /// </summary>
        private static void AddCouplerStatement(Dictionary<Unit, List<KeyValuePair<CouplerEvent, string>>> parLists, List<Unit> parOrder, Unit parCoupler, CouplerEvent parEvent, string parStatement)
        {
            // Timers, LAN inputs, KNX devices, couplers without a valid address and couplers that
            // are neither Enabled nor Failure get no statements.
            if ((parCoupler == null) || !parCoupler.hasValidAddress() || parCoupler.IsTimer() || parCoupler.IsLanInput() || parCoupler.IsKnxDevice()
                || ((parCoupler.GetState() != Unit.unitState.Enabled) && (parCoupler.GetState() != Unit.unitState.Failure)))
            {
                return;
            }
            // The statement is added only if the coupler's type, feature and GTIN allow the event;
            // otherwise it is dropped and nothing is reported.
            foreach (int i in Common.Global.data.Descr.GetPossibleEvents(parCoupler.type, parCoupler.featureId, parCoupler.GTIN, false))
            {
                if (Common.Global.data.Descr.Events[i].coupEvent == parEvent)
                {
                    if (!parLists.ContainsKey(parCoupler))
                    {
                        parLists.Add(parCoupler, new List<KeyValuePair<CouplerEvent, string>>());
                        // The first statement for a coupler also fixes its place in the order of
                        // coupler lists.
                        parOrder.Add(parCoupler);
                    }
                    parLists[parCoupler].Add(new KeyValuePair<CouplerEvent, string>(parEvent, parStatement));
                    // Returning after the first matching event adds the statement once even if
                    // several possible events carry the same coupEvent.
                    return;
                }
            }
        }

        /// <summary>
        /// The test of a function's valid condition ("variable == value"), null without one. The
        /// condition's variable holds one bit per switch of the condition: its coupler sets the
        /// bit when closed (On) and clears it when open (Off).
        /// </summary>
        private static string ConditionGuard(ActionMapping parAm, Dictionary<Unit, List<KeyValuePair<CouplerEvent, string>>> parLists, List<Unit> parOrder, List<Condition> parDone)
        {
            Condition cond = parAm.cond;
            if ((cond == null) || !cond.isValid())
            {
                return null;
            }
            if (!parDone.Contains(cond))
            {
                parDone.Add(cond);
                // Calculate runs before the masks and ConditionValue are read below.
                cond.Calculate();
                cond.VarId = "$global_" + cond.Id + "_State";
                foreach (ConditionItem ci in cond.CondItems)
                {
                    // Only switch items whose bit is part of the condition's mask get statements.
                    // With an item mask of 4, closing the switch runs "bitsset( var, 4 )" and
                    // opening it runs "bitsclear( var, 4 )".
                    if ((ci.Type == ConditionItem.ConditionType.Switch) && ((cond.ConditionValueMask & ci.ConditionValueMask) != 0))
                    {
                        AddCouplerStatement(parLists, parOrder, ci.Coupler, CouplerEvent.On, "bitsset( " + cond.FormatVar() + ", " + Num(ci.ConditionValueMask) + " )");
                        AddCouplerStatement(parLists, parOrder, ci.Coupler, CouplerEvent.Off, "bitsclear( " + cond.FormatVar() + ", " + Num(ci.ConditionValueMask) + " )");
                    }
                }
            }
            // Built for every function with a valid condition, including ones whose condition was
            // set up by an earlier function; a ConditionValue of 5 gives "<var> == 5".
            return cond.FormatVar() + " == " + Num(cond.ConditionValue);
        }

        /// <summary>
        /// A sensor's list starts its function lists directly; a button's list reads the event
        /// the coupler reported and runs the statements of that event.
        /// </summary>
        private void WriteCouplerList(Unit parCoupler, List<KeyValuePair<CouplerEvent, string>> parLists)
        {
            Line(0, "eventlist " + GetEventListName(parCoupler.id));
            // readsignalevent is needed only if at least one statement depends on the event code;
            // a list with only sensor events runs its statements directly.
            bool dispatch = false;
            foreach (KeyValuePair<CouplerEvent, string> l in parLists)
            {
                switch (l.Key)
                {
                    case CouplerEvent.Movement:
                    case CouplerEvent.LightLevel:
                    case CouplerEvent.Value:
                        break;
                    default:
                        dispatch = true;
                        break;
                }
            }
            if (dispatch)
            {
                Line(1, "readsignalevent( " + VarSignal + " )");
            }
            foreach (KeyValuePair<CouplerEvent, string> l in parLists)
            {
                descriptionEvent de = Common.Global.data.Descr.GetEvent(l.Key);
                switch (l.Key)
                {
                    case CouplerEvent.Movement:
                    case CouplerEvent.LightLevel:
                    case CouplerEvent.Value:
                        Line(1, l.Value);
                        break;
                    default:
                        // A button event with no description has no code to compare with, so its
                        // statement is left out.
                        if (de != null)
                        {
                            // Each statement is wrapped in its own if, so several statements for
                            // the same event each test the signal code again.
                            Line(1, "if( " + VarSignal + " == " + Num(de.eventCode) + " )");
                            Line(2, l.Value);
                            Line(1, "endif");
                        }
                        break;
                }
            }
            Line(0, "endlist");
            Line(0, "");
        }
        #endregion

        #region function lists
        /// <summary>
        /// The steps of one action. Every step gets a label so a GotoAction step can jump back to
        /// it.
        /// </summary>
        private void WriteFunctionList(ActionMapping parAm, UnitInRoomAction parRa, string parListName, string parLongPressList, string parCondGuard)
        {
            action act = parRa.usedAction;
            // Step labels of this list are L<listNr>_<step>, for example L3_0, L3_1 for the third
            // list written.
            int listNr = ++labelCnt;
            // Without used ballasts the PIR variable is named from the function id, the same name
            // the PirEnable and PirDisable steps write to.
            string pirVar = (parAm.ub != null) ? parAm.ub.GetVarName(Usedballasts.VarType.Pir) : "$global_Pir_" + CleanUpOelName(parAm.id);
            bool pirGuard = (parRa.coupEvent == CouplerEvent.Movement);

            Line(0, "; " + parAm.Name + " - " + parRa.coupEvent.ToString());
            Line(0, "eventlist " + parListName);
            int indent = 1;
            if ((parRa.coupEvent == CouplerEvent.LongPressEnd) && (parLongPressList != null))
            {
                // the end of the press ends dimming
                Line(1, "stop( " + parLongPressList + " )");
            }
            if (parCondGuard != null)
            {
                // the function runs only while its condition holds
                Line(1, "if( " + parCondGuard + " )");
                indent++;
            }
            if (pirGuard)
            {
                // a PIR disabled by PirDisable does not switch
                Line(indent, "if( " + pirVar + " == 0 )");
                indent++;
            }
            // Steps are written up to the first invalid item; items after it are not written.
            for (int i = 0; i < act.items.Count; i++)
            {
                ActionItem ai = act.items[i];
                if (!ai.isValid())
                {
                    break;
                }
                // Labels are written without indent, before the step's delay, so a jump back to a
                // step repeats its delay too.
                Line(0, Label(listNr, i) + ":");
                if (ai.DelayBeforeAction > 0)
                {
                    Line(indent, "delay( " + Num(ai.DelayBeforeAction) + " )");
                }
                WriteItem(indent, parAm, act, ai, i, listNr, parRa.coupEvent);
            }
            if (pirGuard)
            {
                // Closing in the reverse order of opening: the PIR endif one level below the
                // steps, then the condition endif at level 1. With both guards the steps sit at
                // indent 3.
                Line(indent - 1, "endif");
                indent--;
            }
            if (parCondGuard != null)
            {
                Line(1, "endif");
            }
            Line(0, "endlist");
            Line(0, "");
        }

        private static string Label(int parList, int parItem)
        {
            // List 3, step 2 gives "L3_2"; WriteDimm adds "_d" for its loop label.
            return "L" + Num(parList) + "_" + Num(parItem);
        }

        /// <summary>
        /// The addresses (DALI address bytes for commands) of the function's lights per port.
        /// </summary>
        private List<KeyValuePair<int, int>> Targets(ActionMapping parAm)
        {
            // Empty when the function has no used ballasts or no DALI group, and then the send
            // helpers write nothing.
            List<KeyValuePair<int, int>> ret = new List<KeyValuePair<int, int>>();
            if ((parAm.ub != null) && (parAm.ub.DaliGroup != null))
            {
                // Ports are visited from 0 upward, so the commands for port A come first.
                for (int p = 0; p < Const.Port_Amount; p++)
                {
                    foreach (int adr in parAm.ub.DaliGroup.UsedBallastsInfoList[p].daliAdr)
                    {
                        ret.Add(new KeyValuePair<int, int>(p, adr));
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// The first ballast on the port is the reference for converting a project level to a DALI
        /// value; null when the port has none.
        /// </summary>
        private Unit FirstBallast(ActionMapping parAm, int parPort)
        {
            if (parAm.ub != null)
            {
                List<Unit> l = parAm.ub.GetUsedBallastsList(parPort);
                if ((l != null) && (l.Count > 0))
                {
                    return l[0];
                }
            }
            return null;
        }

        private void SendAll(int parIndent, ActionMapping parAm, int parCmd)
        {
            foreach (KeyValuePair<int, int> t in Targets(parAm))
            {
                Send(parIndent, t.Key, t.Value, parCmd);
            }
        }

        /// <summary>
        /// Direct arc power: the level in the project's level unit, converted per port.
        /// </summary>
        private void SendLevel(int parIndent, ActionMapping parAm, double parLevel)
        {
            foreach (KeyValuePair<int, int> t in Targets(parAm))
            {
                // Each port converts with its own first ballast, and the result is held within
                // 0..254, so 300.4 is sent as 254 and -1 as 0.
                int level = (int)Math.Round(Common.Global.data.Percent2Value(parLevel, FirstBallast(parAm, t.Key)));
                // Clearing bit 0 of the address byte makes the second byte a direct arc power
                // level under DALI, not a command.
                Send(parIndent, t.Key, t.Value & 0xFE, Math.Max(0, Math.Min(254, level)));
            }
        }

        private void SendScene(int parIndent, ActionMapping parAm, UsedScene parScene)
        {
            // A scene without a number writes only a comment line into the program, so the step
            // sends nothing.
            if ((parScene == null) || (parScene.daliSceneNumber < 0))
            {
                Line(parIndent, "; no scene number");
                return;
            }
            // Only the low four bits of the scene number count: scene 3 gives 0x13 (19), and scene
            // 19 would also give 0x13.
            SendAll(parIndent, parAm, DaliGoToScene + (parScene.daliSceneNumber & 0x0F));
        }

        /// <summary>
        /// The "on" part of an On or Toggle step, by its type.
        /// </summary>
        private void WriteOn(int parIndent, ActionMapping parAm, action parAction, ActionItem parItem)
        {
            switch (parItem.ItemActionType)
            {
                case action.ActionId.SceneStepping:
                    {
                        string v = parAction.GetVarNameSceneStepping();
                        int n = 0;
                        // Scenes are used up to the first null entry or the end of the array.
                        while ((n < parItem.DaliSceneList.Length) && (parItem.DaliSceneList[n] != null))
                        {
                            // All the ifs are tested before the counter moves, so one run sends
                            // only the scene whose index equals the counter.
                            Line(parIndent, "if( " + v + " == " + Num(n) + " )");
                            SendScene(parIndent + 1, parAm, parItem.DaliSceneList[n]);
                            Line(parIndent, "endif");
                            n++;
                        }
                        if (n > 0)
                        {
                            // The counter wraps after the last scene: with three scenes it runs 0,
                            // 1, 2 and after scene 2 it reaches 3 and is reset to 0.
                            Line(parIndent, v + " += 1");
                            Line(parIndent, "if( " + v + " >= " + Num(n) + " )");
                            Line(parIndent + 1, v + " = 0");
                            Line(parIndent, "endif");
                        }
                    }
                    break;
                default:
                    WriteLevel(parIndent, parAm, parItem.ItemActionType, parItem);
                    break;
            }
        }

        /// <summary>
        /// A step (or the "on" part of one) that sends the lights to a scene or a level.
        /// </summary>
        private void WriteLevel(int parIndent, ActionMapping parAm, action.ActionId parId, ActionItem parItem)
        {
            switch (parId)
            {
                case action.ActionId.GotoScene:
                    SendScene(parIndent, parAm, parItem.DaliSceneGoto);
                    break;
                case action.ActionId.GotoLightLevel:
                case action.ActionId.LightLevelFix:
                    SendLevel(parIndent, parAm, parItem.LightLevel);
                    break;
                case action.ActionId.GotoLightLevelByCoupler:
                    // The value the coupler sent is read into VarValue and sent as a direct level
                    // without conversion or range check.
                    Line(parIndent, "readsignalvalue( " + VarValue + " )");
                    SendLevelOf(parIndent, parAm, VarValue);
                    break;
                case action.ActionId.GotoStoredLightLevel:
                    if (parAm.ub != null)
                    {
                        // Sends the value a StoreLightLevel step saved in this variable; without
                        // used ballasts the step writes nothing.
                        SendLevelOf(parIndent, parAm, parAm.ub.GetVarName(Usedballasts.VarType.GotoLightlevelStore));
                    }
                    break;
                case action.ActionId.GotoMaxLevel:
                    SendAll(parIndent, parAm, DaliRecallMax);
                    break;
                case action.ActionId.GotoMinLevel:
                    SendAll(parIndent, parAm, DaliRecallMin);
                    break;
                default:
                    // GotoLastLevel, Regulation and the rest switch on at the last level
                    SendAll(parIndent, parAm, DaliGoToLastActiveLevel);
                    break;
            }
        }

        /// <summary>
        /// Direct arc power from a program variable.
        /// </summary>
        private void SendLevelOf(int parIndent, ActionMapping parAm, string parVar)
        {
            foreach (KeyValuePair<int, int> t in Targets(parAm))
            {
                // The variable is written as the level byte, so its value is taken at run time and
                // bit 0 of the address is cleared for direct arc power.
                Line(parIndent, "send2byte( " + PortName(t.Key) + ", " + Num(t.Value & 0xFE) + ", " + parVar + ", " + Num(Channel) + " )");
            }
        }

        private void WriteItem(int parIndent, ActionMapping parAm, action parAction, ActionItem parItem, int parIndex, int parListNr, CouplerEvent parEvent)
        {
            // The step kind is ItemAction; On and Toggle take the kind of "on" from ItemActionType
            // through WriteOn.
            switch (parItem.ItemAction)
            {
                case action.ActionId.On:
                    WriteOn(parIndent, parAm, parAction, parItem);
                    break;
                case action.ActionId.Off:
                    SendAll(parIndent, parAm, DaliOff);
                    break;
                case action.ActionId.Toggle:
                    {
                        // The button variable is the switching state: 0 means off, so the first
                        // run switches on and sets it to 1, and the next run switches off and sets
                        // it back to 0.
                        string v = (parAm.ub != null) ? parAm.ub.GetVarName(Usedballasts.VarType.Button) : "$global_Button_" + CleanUpOelName(parAm.id);
                        Line(parIndent, "if( " + v + " == 0 )");
                        WriteOn(parIndent + 1, parAm, parAction, parItem);
                        Line(parIndent + 1, v + " = 1");
                        Line(parIndent, "else");
                        SendAll(parIndent + 1, parAm, DaliOff);
                        Line(parIndent + 1, v + " = 0");
                        Line(parIndent, "endif");
                    }
                    break;
                case action.ActionId.SceneStepping:
                    {
                        // A copy with ItemActionType forced to SceneStepping sends WriteOn into
                        // its scene branch without changing the project's item.
                        ActionItem tmp = new ActionItem();
                        tmp.Set(parItem);
                        tmp.ItemActionType = action.ActionId.SceneStepping;
                        tmp.DaliSceneList = parItem.DaliSceneList;
                        WriteOn(parIndent, parAm, parAction, tmp);
                    }
                    break;
                case action.ActionId.GotoScene:
                case action.ActionId.GotoLightLevel:
                case action.ActionId.LightLevelFix:
                case action.ActionId.GotoLightLevelByCoupler:
                case action.ActionId.GotoStoredLightLevel:
                case action.ActionId.GotoMaxLevel:
                case action.ActionId.GotoMinLevel:
                case action.ActionId.GotoLastLevel:
                    WriteLevel(parIndent, parAm, parItem.ItemAction, parItem);
                    break;
                case action.ActionId.StepUp:
                case action.ActionId.DimmUpStepSingle:
                    SendAll(parIndent, parAm, DaliStepUp);
                    break;
                case action.ActionId.StepDown:
                case action.ActionId.DimmDownStepSingle:
                    SendAll(parIndent, parAm, DaliStepDown);
                    break;
                case action.ActionId.DimmUp:
                case action.ActionId.DimmUpStep:
                case action.ActionId.DimmDown:
                case action.ActionId.DimmDownStep:
                case action.ActionId.DimmUpDown:
                    WriteDimm(parIndent, parAm, parItem, parIndex, parListNr, parEvent);
                    break;
                case action.ActionId.Relay:
                    switch (parItem.RelayState)
                    {
                        case action.RelayState.On:
                            Line(parIndent, "relayon( " + Num(parItem.RelayNr) + " )");
                            break;
                        case action.RelayState.Off:
                            Line(parIndent, "relayoff( " + Num(parItem.RelayNr) + " )");
                            break;
                        // Any relay state other than On and Off toggles the relay.
                        default:
                            Line(parIndent, "relaytoggle( " + Num(parItem.RelayNr) + " )");
                            break;
                    }
                    break;
                case action.ActionId.PirEnable:
                case action.ActionId.PirDisable:
                    {
                        string v = (parAm.ub != null) ? parAm.ub.GetVarName(Usedballasts.VarType.Pir) : "$global_Pir_" + CleanUpOelName(parAm.id);
                        // PirDisable sets the variable to 1, and the guard in WriteFunctionList
                        // lets Movement lists switch only while it is 0.
                        Line(parIndent, v + " = " + ((parItem.ItemAction == action.ActionId.PirDisable) ? "1" : "0"));
                    }
                    break;
                case action.ActionId.ReductionTo:
                    // A reduction is a direct level, converted and clamped like a light level.
                    SendLevel(parIndent, parAm, parItem.Reduction);
                    break;
                case action.ActionId.StoreScene:
                    if ((parItem.DaliSceneGoto != null) && (parItem.DaliSceneGoto.daliSceneNumber >= 0))
                    {
                        // configuration commands are sent twice
                        SendAll(parIndent, parAm, DaliStoreActualLevelInDtr);
                        SendAll(parIndent, parAm, DaliStoreActualLevelInDtr);
                        SendAll(parIndent, parAm, DaliStoreDtrAsScene + (parItem.DaliSceneGoto.daliSceneNumber & 0x0F));
                        SendAll(parIndent, parAm, DaliStoreDtrAsScene + (parItem.DaliSceneGoto.daliSceneNumber & 0x0F));
                    }
                    else
                    {
                        Line(parIndent, "; no scene number");
                    }
                    break;
                case action.ActionId.StoreLightLevel:
                    if (parAm.ub != null)
                    {
                        // Converted with the first ballast of port 0 and held within 0..254; the
                        // value is stored in a program variable, not sent, until a
                        // GotoStoredLightLevel step sends it.
                        int level = (int)Math.Round(Common.Global.data.Percent2Value(parItem.LightLevel, FirstBallast(parAm, 0)));
                        Line(parIndent, parAm.ub.GetVarName(Usedballasts.VarType.GotoLightlevelStore) + " = " + Num(Math.Max(0, Math.Min(254, level))));
                    }
                    break;
                case action.ActionId.GotoAction:
                    // Needs this step's index and list number to build the label of the step it
                    // jumps back to.
                    WriteGotoAction(parIndent, parAction, parItem, parIndex, parListNr);
                    break;
                default:
                    // StoreSetPointValue and the regulation kinds have no program of their own
                    Line(parIndent, "; " + parItem.ItemAction.ToString());
                    break;
            }
        }

        /// <summary>
        /// Dimming runs as a loop until the list is stopped (by the end of the long press);
        /// DimmUpDown changes direction with each press.
        /// </summary>
        private void WriteDimm(int parIndent, ActionMapping parAm, ActionItem parItem, int parIndex, int parListNr, CouplerEvent parEvent)
        {
            string loop = Label(parListNr, parIndex) + "_d";
            // Only long press events loop; from other events the step sends one dim command.
            bool looped = (parEvent == CouplerEvent.LongPress) || (parEvent == CouplerEvent.LeftLongPress) || (parEvent == CouplerEvent.RightLongPress);
            string dir = (parAm.ub != null) ? parAm.ub.GetVarName(Usedballasts.VarType.Button, "Dir") : "$global_Dir_" + CleanUpOelName(parAm.id);

            // DimmUpDown flips the direction before the loop label, so it changes once per press
            // and not on each pass: the first press sets 1 and dims up, the next sets 0 and dims
            // down.
            if (parItem.ItemAction == action.ActionId.DimmUpDown)
            {
                Line(parIndent, "if( " + dir + " == 0 )");
                Line(parIndent + 1, dir + " = 1");
                Line(parIndent, "else");
                Line(parIndent + 1, dir + " = 0");
                Line(parIndent, "endif");
            }
            if (looped)
            {
                // The "_d" suffix keeps the loop label apart from the step's own label, so the
                // jump repeats only the dim command and not the step's delay.
                Line(0, loop + ":");
            }
            switch (parItem.ItemAction)
            {
                case action.ActionId.DimmUp:
                case action.ActionId.DimmUpStep:
                    SendAll(parIndent, parAm, DaliUp);
                    break;
                case action.ActionId.DimmDown:
                case action.ActionId.DimmDownStep:
                    SendAll(parIndent, parAm, DaliDown);
                    break;
                default:
                    Line(parIndent, "if( " + dir + " == 1 )");
                    SendAll(parIndent + 1, parAm, DaliUp);
                    Line(parIndent, "else");
                    SendAll(parIndent + 1, parAm, DaliDown);
                    Line(parIndent, "endif");
                    break;
            }
            if (looped)
            {
                // Each pass waits 200 before sending the next dim command.
                Line(parIndent, "delay( 200 )");
                Line(parIndent, "jump( " + loop + " )");
            }
        }

        /// <summary>
        /// Jumps back to step ActionNr: endless, or ActionLoop times (counted in a variable of the
        /// action that is cleared when the loop ends).
        /// </summary>
        private void WriteGotoAction(int parIndent, action parAction, ActionItem parItem, int parIndex, int parListNr)
        {
            int target = parItem.ActionNr;
            // Only an earlier step of the same list can be the target; a jump to this step or a
            // later one writes a comment and no jump.
            if ((target < 0) || (target >= parIndex))
            {
                Line(parIndent, "; no step to go to");
                return;
            }
            if (parItem.ActionEndless)
            {
                Line(parIndent, "jump( " + Label(parListNr, target) + " )");
                return;
            }
            // The counter variable is named from the item id, so each GotoAction step has its own
            // counter.
            string v = CleanUpOelName("$global_" + parItem.Id + "_Loop");
            Line(parIndent, v + " += 1");
            // ActionLoop 3 makes the block run three times: the counter reaches 1 and 2 with a
            // jump, at 3 there is no jump. ActionLoop of 0 or less counts as 1, so there is no
            // repeat.
            Line(parIndent, "if( " + v + " < " + Num(Math.Max(1, parItem.ActionLoop)) + " )");
            Line(parIndent + 1, "jump( " + Label(parListNr, target) + " )");
            Line(parIndent, "endif");
            // Cleared after the loop so the next start of the list counts from 0 again.
            Line(parIndent, v + " = 0");
        }
        #endregion

        #region device configuration
        /// <summary>
        /// The ballasts' groups, levels and scene levels and the coupler channels' event lists,
        /// sent with the program.
        /// </summary>
        private void FillDeviceConfiguration(Configuration parCfg, List<Unit> parCouplers)
        {
            Oel.OelData oel = parCfg.OelData;

            // Both containers are cleared first, so settings from an earlier run don't stay
            // behind.
            oel.controlGearConfigContainer.ClearContainer();
            oel.inputDeviceChannelConfigContainer.ClearContainer();

            foreach (Unit u in parCfg.UnitList.Units)
            {
                // Only ballasts with a valid address that are Enabled or in Failure get settings,
                // the same state rule as for couplers.
                if (!u.IsBallast() || !u.hasValidAddress()
                    || ((u.GetState() != Unit.unitState.Enabled) && (u.GetState() != Unit.unitState.Failure)))
                {
                    continue;
                }
                ControlGearConfig102 gear = oel.controlGearConfigContainer.GetMakeGear((byte)u.Port, (byte)u.Address);
                if (gear == null)
                {
                    continue;
                }
                for (int g = 0; g < 16; g++)
                {
                    // Bit g of the ballast's group value sets membership of DALI group g; a group
                    // value of 5 puts it in groups 0 and 2.
                    gear.groups[g].ValidWert = ((u.group >> g) & 0x01) != 0;
                }
                gear.levelMin.ValidWert = (byte)u.minLevel;
                gear.levelMax.ValidWert = (byte)u.maxLevel;
                gear.levelPowerOn.ValidWert = (byte)u.powerOnLevel;
                gear.levelSysFailure.ValidWert = (byte)u.systemFailureLevel;

                foreach (UsedScene us in parCfg.DaliRes.SceneManager.usedBallastsSceneList)
                {
                    // Scenes without a number, or with a number the gear has no slot for, are
                    // skipped.
                    if ((us.daliSceneNumber < 0) || (us.daliSceneNumber >= gear.scenes.Count))
                    {
                        continue;
                    }
                    foreach (UsedSceneSingle single in us.SceneList)
                    {
                        SceneInRoom sir = parCfg.SceneGetById(single.UsedBySceneId);
                        // The ballast takes the scene's level only if the scene has a level for it
                        // and the usage's mask for its port has its address bit, for example 0x20
                        // for address 5. If several usages match, the last one sets the value.
                        if ((sir != null) && sir.levels.ContainsKey(u) && ((single.UsedBallastsMaskList[u.Port] & ((ulong)1 << u.Address)) != 0))
                        {
                            double level = Common.Global.data.Percent2Value(sir.levels[u].level, u);
                            gear.scenes[us.daliSceneNumber].ValidWert = (byte)Math.Max(0, Math.Min(254, (int)Math.Round(level)));
                        }
                    }
                }
            }

            foreach (Unit u in parCouplers)
            {
                // One channel setting per coupler that got a list, pointing at the list name
                // WriteCouplerList wrote for it.
                InputDeviceChannelConfig ch = new InputDeviceChannelConfig();
                ch.port.ValidWert = (byte)u.Port;
                ch.shortAddress.ValidWert = (byte)u.Address;
                ch.channel.ValidWert = (byte)u.channel;
                ch.eventListName.ValidText = GetEventListName(u.id);
                oel.inputDeviceChannelConfigContainer.Add(ch);
            }
        }
        #endregion
    }
}
