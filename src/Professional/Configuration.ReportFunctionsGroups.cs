/*
 * Builds the function and group sections of a configuration report and runs the configuration data
 * checks. GenerateReportFunctions goes through the rooms and, for each action mapping bound to a
 * room, fills one table section with its logic conditions, couplers, timers, LAN inputs and
 * outputs, groups, ballasts with scene levels, per-port DALI scene data, events, regulation
 * settings and, on request, compiled variable addresses. It also collects names for a summary
 * table that is attached after all function sections. GenerateReportGroups lists each group's
 * ballasts and the functions that use the group. DataCheck runs the Flexcon check first, which can
 * throw, and then ORs together three further checks.
 */
using System;
using System.Collections.Generic;
using Common;
using RenteLor;
using Oel;
using Const = Common.Const;

namespace Professional
{
    public partial class Configuration
    {
        /// <summary>
        /// Plain accessor over the cfgType field: the getter and setter read and write it with no
        /// check or side effect.
        /// </summary>
        public Configuration.ConfigType CfgType
        {
            get
            {
                return this.cfgType;
            }
            set
            {
                this.cfgType = value;
            }
        }

        /// <summary>
        /// Adds one "Functions" section to parSection only if at least one action mapping has a
        /// room. Rooms are visited in RoomList order, and within each room the mappings in AmList
        /// order, so every function appears under the room that owns it. The collections declared
        /// here are reused for each function and cleared at the start of each pass.
        /// parShowDeveloperData adds a variable table, but only for mappings that have a
        /// used-ballasts object (amp.ub).
        /// </summary>
        private void GenerateReportFunctions(Common.ReportSection parSection, bool parShowDeveloperData)
        {
            // Parent section for all per-function tables. The summary subsection is added to it
            // only after the loops finish, so the summary comes after every function.
            Common.ReportSection reportSectionFuncs = new Common.ReportSection();
            Common.ReportSection reportSectionFunc = null;
            Common.ReportSection subSection = null;
            Common.ReportSectionRow row = null;
            Common.ReportSectionRow rowFuncs = null;
            string valueString;
            List<SceneInRoom> usedScenes = new List<SceneInRoom>();
            List<CouplerEvent> usedEvents = null;
            string nameFormat;
            // These sorted dictionaries are keyed by unit or group name, so each list prints
            // alphabetically. Because SortedDictionary.Add rejects a key that is already present,
            // two different units with the same name in one list would make Add throw.
            SortedDictionary<string, Unit> ballastsInFunc = new SortedDictionary<string, Unit>();
            SortedDictionary<string, Group> groupsInFunc = new SortedDictionary<string, Group>();
            SortedDictionary<string, Unit> lightSensorsInFunc = new SortedDictionary<string, Unit>();
            SortedDictionary<string, SortedDictionary<string, Unit>> couplers = new SortedDictionary<string, SortedDictionary<string, Unit>>();
            SortedDictionary<string, Unit> Timers = new SortedDictionary<string, Unit>();
            SortedDictionary<string, Unit> LanInputs = new SortedDictionary<string, Unit>();
            SortedDictionary<string, Unit> LanOutputs = new SortedDictionary<string, Unit>();
            // tmp collects the non-sensor couplers, timers and LAN inputs/outputs of the current
            // function, and grps collects its groups. Together they feed the summary row block
            // built after the function's section is finished.
            List<Unit> tmp = new List<Unit>();
            List<Group> grps = new List<Group>();
            bool addGroupsInLogSection = true;
            bool addBallastsInLogSection = true;
            OelCompile_Variable sceneArray;
            double lightVal;
            int maxRow;
            bool addFunctionSection = false;

            reportSectionFuncs.Title = Common.Resource.GetString("IDS_Functions");
            reportSectionFuncs.TableOfContents = true;

            subSection = new Common.ReportSection(Common.ReportSection.SectionStyle.Table, true);
            subSection.Title = Common.Resource.GetString("IDS_Summary");
            subSection.TableOfContents = true;

            rowFuncs = new Common.ReportSectionRow();

            // Raum ausgeben
            rowFuncs.AddText(Common.Resource.GetString("IDS_Room"), true);

            // Funktion ausgeben
            rowFuncs.AddText(Common.Resource.GetString("IDS_Function"), true);

            // Couppler ausgeben
            rowFuncs.AddText(Common.Resource.GetString("IDS_Coupler"), true);

            // Gruppen ausgeben
            rowFuncs.AddText(Common.Resource.GetString("IDS_Group"), true);
            subSection.AddRow(rowFuncs);

            // Each pair of room and mapping is tested, so a mapping whose room is null, or whose
            // room is not in RoomList, never appears in this report.
            foreach (Room rom in this.RoomList)
            {
                foreach (ActionMapping amp in this.AmList)
                {
                    // All per-function collections are cleared on every inner iteration, so
                    // nothing left from the previous mapping can leak into the next function's
                    // tables or summary rows.
                    couplers.Clear();
                    ballastsInFunc.Clear();
                    groupsInFunc.Clear();

                    grps.Clear();
                    lightSensorsInFunc.Clear();
                    Timers.Clear();
                    LanInputs.Clear();
                    LanOutputs.Clear();
                    tmp.Clear();

                    // Reference comparison against the current room; all section building below
                    // happens only for the matching mapping.
                    if (amp.room != null && amp.room == rom)
                    {
                        reportSectionFunc = new Common.ReportSection(Common.ReportSection.SectionStyle.Table, true);
                        reportSectionFunc.Title = amp.Name;
                        reportSectionFunc.TableOfContents = true;

                        // Name
                        row = new Common.ReportSectionRow();
                        row.AddText(Common.Resource.GetString("IDS_Function"), true);
                        row.AddText(amp.Name);
                        reportSectionFunc.AddRow(row);

                        // Raum
                        if (amp.room != null)
                        {
                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_Room"), true);
                            row.AddText(amp.room.Name);
                            reportSectionFunc.AddRow(row);
                        }
                        // The switch linkage row is written only when the mapping reports a switch
                        // in use.
                        if (amp.isSwitchUsed())
                        {
                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_SwitchLinkage"), true);
                            row.AddText(amp.SwitchTypeName);
                            reportSectionFunc.AddRow(row);
                        }
                        // IF LOGIK Beginn
                        if (amp.room.condParent == null && amp.room.roomCondition.Enabled == false)
                        {
                            // Trennlinie
                            row = new Common.ReportSectionRow();
                            row.AddSeperator();
                            reportSectionFunc.AddRow(row);
                            // Gesteuert über Logik
                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_LogicControlled"), true);
                            reportSectionFunc.AddRow(row);

                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_LogicActive"));
                            row.AddText(Common.Resource.GetString("IDS_Yes"));
                            reportSectionFunc.AddRow(row);


                            // Items without a coupler are skipped, but the index i still counts
                            // them, so the printed device numbers can have gaps.
                            for (int i = 0; i < amp.room.roomCondition.condItems.Count; i++)
                            {
                                if (amp.room.roomCondition.condItems[i].Coupler != null)
                                {
                                    row = new Common.ReportSectionRow();
                                    valueString = Common.Resource.GetString("IDS_LogicDevice");
                                    valueString += " ";
                                    valueString += i.ToString();
                                    row.AddText(valueString);
                                    row.AddText(amp.room.roomCondition.condItems[i].Coupler.Name);
                                    reportSectionFunc.AddRow(row);
                                }
                            }
                        }
                        // Second logic case: the room has a condParent and at least one condition
                        // item. Each item that has a coupler gets a row with the coupler name and
                        // its state text.
                        if (amp.room.condParent != null && amp.room.roomCondition.condItems.Count != 0)
                        {
                            // Trennlinie
                            row = new Common.ReportSectionRow();
                            row.AddSeperator();
                            reportSectionFunc.AddRow(row);
                            // Gesteuert über Logik
                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_LogicControlled"), true);
                            reportSectionFunc.AddRow(row);
                            for (int i = 0; i < amp.room.roomCondition.condItems.Count; i++)
                            {
                                if (amp.room.roomCondition.condItems[i].Coupler != null)
                                {
                                    row = new Common.ReportSectionRow();
                                    row.AddText(amp.room.roomCondition.condItems[i].Coupler.Name);
                                }
                                else
                                {
                                    // An item with no coupler gets no row, because the row object
                                    // would not exist for the state text.
                                    continue;
                                }
                                valueString = String.Empty;
                                // Maps the coupler event to a resource key: On gives "closed", Off
                                // gives "open", NotUsed gives "not used". Any other value leaves
                                // valueString empty, and that empty key is then passed to
                                // Resource.GetString.
                                switch (amp.room.roomCondition.condItems[i].CouplerState)
                                {
                                    case CouplerEvent.On:
                                        valueString = "IDS_State_Closed";
                                        break;
                                    case CouplerEvent.Off:
                                        valueString = "IDS_State_Open";
                                        break;
                                    case CouplerEvent.NotUsed:
                                        valueString = "IDS_State_NotUsed";
                                        break;
                                    default:
                                        break;
                                }
                                row.AddText(Common.Resource.GetString(valueString));
                                reportSectionFunc.AddRow(row);
                            }
                        }
                        // ENDE IF LOGIK

                        // Usage - Couplers
                        foreach (UnitInRoomCoupler uirc in amp.Couplers)
                        {
                            if (uirc.coupler != null)
                            {
                                if (uirc.coupler.IsCoupler())
                                {
                                    // Couplers are grouped first by their type name (the outer
                                    // key, from type.ToString()) and then by unit name. For
                                    // example, two couplers of the same type named "B" and "A"
                                    // share one inner dictionary and print as A, then B, under
                                    // that type.
                                    if (couplers.ContainsKey(uirc.coupler.type.ToString()) == false)
                                    {
                                        SortedDictionary<string, Unit> sdic = null;
                                        sdic = new SortedDictionary<string, Unit>();
                                        sdic.Add(uirc.coupler.Name, uirc.coupler);
                                        couplers.Add(uirc.coupler.type.ToString(), sdic);
                                    }
                                    else
                                    {
                                        // ContainsValue keeps a unit that appears twice in
                                        // amp.Couplers from being added twice. It checks the inner
                                        // dictionary of that type only.
                                        if (couplers[uirc.coupler.type.ToString()].ContainsValue(uirc.coupler) == false)
                                        {
                                            couplers[uirc.coupler.type.ToString()].Add(uirc.coupler.Name, uirc.coupler);
                                        }
                                    }
                                }
                                if (uirc.coupler.IsTimer())
                                {
                                    if (Timers.ContainsValue(uirc.coupler) == false)
                                    {
                                        Timers.Add(uirc.coupler.Name, uirc.coupler);
                                    }
                                }

                                if (uirc.coupler.IsLanInput())
                                {
                                    if (LanInputs.ContainsValue(uirc.coupler) == false)
                                    {
                                        LanInputs.Add(uirc.coupler.Name, uirc.coupler);
                                    }
                                }
                                if (uirc.coupler.IsLanOutput())
                                {
                                    if (LanOutputs.ContainsValue(uirc.coupler) == false)
                                    {
                                        LanOutputs.Add(uirc.coupler.Name, uirc.coupler);
                                    }
                                }
                            }
                        }

                        // Couplers
                        if (couplers.Count != 0)
                        {
                            row = new Common.ReportSectionRow();
                            row.AddSeperator();
                            reportSectionFunc.AddRow(row);

                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_Couplers"), true);
                            reportSectionFunc.AddRow(row);

                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_Type"), true);
                            row.AddText(Common.Resource.GetString("IDS_Name"), true);
                            row.AddText(Common.Resource.GetString("IDS_Port"), true);
                            row.AddText(Common.Resource.GetString("IDS_Address"), true);
                            reportSectionFunc.AddRow(row);

                            foreach (KeyValuePair<string, SortedDictionary<string, Unit>> sdn in couplers)
                            {
                                foreach (KeyValuePair<string, Unit> sdic in sdn.Value)
                                {
                                    // Light sensors are still printed in the coupler table, but
                                    // they are left out of tmp, so they never show in the
                                    // summary's coupler column.
                                    if (sdic.Value.IsLightSensor() == false)
                                    {
                                        tmp.Add(sdic.Value);
                                    }
                                    row = new Common.ReportSectionRow();
                                    row.AddText(sdic.Value.type.ToString());
                                    row.AddText(sdic.Value.Name);
                                    row.AddText(sdic.Value.PortName());
                                    row.AddText(sdic.Value.AddressName());
                                    reportSectionFunc.AddRow(row);
                                }
                            }
                        }
                        // Timers
                        if (Timers.Count != 0)
                        {
                            row = new Common.ReportSectionRow();
                            row.AddSeperator();
                            reportSectionFunc.AddRow(row);

                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_Timers"), true);
                            reportSectionFunc.AddRow(row);

                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_Name"), true);
                            nameFormat = Common.Resource.GetString("IDS_TimeStart") + " (hh:mm)";
                            nameFormat += " (";
                            nameFormat += Common.Resource.GetString("IDS_TimeStartUnit");
                            nameFormat += ")";
                            row.AddText(nameFormat, true);
                            row.AddText(Common.Resource.GetString("IDS_DaysOfWeek"), true);
                            reportSectionFunc.AddRow(row);


                            foreach (KeyValuePair<string, Unit> sdic in Timers)
                            {
                                {
                                    // Timers are also added to tmp, so they appear in the
                                    // summary's coupler column next to ordinary couplers.
                                    tmp.Add(sdic.Value);
                                    row = new Common.ReportSectionRow();
                                    row.AddText(sdic.Value.Name);
                                    row.AddText(sdic.Value.start.ToString("HH:mm"));
                                    row.AddText(Unit.DaysOfWeekNameFormat(sdic.Value.daysOfWeek));
                                    reportSectionFunc.AddRow(row);
                                }
                            }
                        }
                        // LanInputs
                        if (LanInputs.Count != 0)
                        {
                            row = new Common.ReportSectionRow();
                            row.AddSeperator();
                            reportSectionFunc.AddRow(row);
                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_LanInputs"), true);
                            reportSectionFunc.AddRow(row);
                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_Name"), true);
                            row.AddText(Common.Resource.GetString("IDS_Category"), true);
                            reportSectionFunc.AddRow(row);
                            foreach (KeyValuePair<string, Unit> sdic in LanInputs)
                            {
                                {
                                    tmp.Add(sdic.Value);
                                    row = new Common.ReportSectionRow();
                                    row.AddText(sdic.Value.Name);
                                    reportSectionFunc.AddRow(row);
                                }
                            }
                        }
                        // LanOutputs
                        if (LanOutputs.Count != 0)
                        {
                            row = new Common.ReportSectionRow();
                            row.AddSeperator();
                            reportSectionFunc.AddRow(row);
                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_LanOutputs"), true);
                            reportSectionFunc.AddRow(row);
                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_Name"), true);
                            row.AddText(Common.Resource.GetString("IDS_Category"), true);
                            reportSectionFunc.AddRow(row);
                            foreach (KeyValuePair<string, Unit> sdic in LanOutputs)
                            {
                                {
                                    tmp.Add(sdic.Value);
                                    row = new Common.ReportSectionRow();
                                    row.AddText(sdic.Value.Name);
                                    reportSectionFunc.AddRow(row);
                                }
                            }
                        }

                        // Usage - Groups & Ballasts
                        ballastsInFunc.Clear();
                        groupsInFunc.Clear();
                        foreach (UnitInRoomGroup uirg in amp.Groups)
                        {
                            if (uirg != null && uirg.grp != null)
                            {
                                if (groupsInFunc.ContainsValue(uirg.grp) == false)
                                {
                                    groupsInFunc.Add(uirg.grp.Name, uirg.grp);
                                }
                                foreach (Unit u in uirg.grp.Ballasts)
                                {
                                    // The pair is built only to hold the unit. The duplicate check
                                    // and Add below use its Value and the unit's Name.
                                    KeyValuePair<string, Unit> sdic = new KeyValuePair<string, Unit>(u.Name, u);
                                    if (ballastsInFunc.ContainsValue(sdic.Value) == false)
                                    {
                                        ballastsInFunc.Add(sdic.Value.Name, sdic.Value);
                                    }
                                }
                            }
                        }
                        // groups
                        if (addGroupsInLogSection == true && groupsInFunc.Count != 0)
                        {
                            row = new Common.ReportSectionRow();
                            row.AddSeperator();
                            reportSectionFunc.AddRow(row);
                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_Groups"), true);
                            reportSectionFunc.AddRow(row);
                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_Name"), true);
                            reportSectionFunc.AddRow(row);
                            foreach (KeyValuePair<string, Group> sdic in groupsInFunc)
                            {
                                if (grps.Contains(sdic.Value) == false)
                                {
                                    grps.Add(sdic.Value);
                                }
                                row = new Common.ReportSectionRow();
                                row.AddText(sdic.Value.Name);
                                reportSectionFunc.AddRow(row);
                            }
                        }
                        // ballasts
                        if (addBallastsInLogSection == true && ballastsInFunc.Count != 0)
                        {
                            row = new Common.ReportSectionRow();
                            row.AddSeperator();
                            reportSectionFunc.AddRow(row);

                            // scenes
                            usedScenes.Clear();
                            // getUsedScenes returns the list of scenes; the assignment replaces
                            // usedScenes, so the Clear above only empties the list left from
                            // before.
                            usedScenes = amp.getUsedScenes(this);

                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_Ballasts"), true);
                            // Two empty cells push the "Scenes" title over the port and address
                            // columns, so it sits above the DALI group and scene columns of the
                            // header row below.
                            if (usedScenes.Count > 0)
                            {
                                row.AddText("");
                                row.AddText("");
                                row.AddText(Common.Resource.GetString("IDS_Scenes"), true);
                            }

                            reportSectionFunc.AddRow(row);
                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_Name"), true);
                            row.AddText(Common.Resource.GetString("IDS_Port"), true);
                            row.AddText(Common.Resource.GetString("IDS_Address"), true);
                            row.AddText(Common.Resource.GetString("IDS_DaliGroup"), true);
                            foreach (SceneInRoom scn in usedScenes)
                            {
                                valueString = scn.Name;
                                row.AddText(valueString, true);
                            }
                            reportSectionFunc.AddRow(row);

                            foreach (KeyValuePair<string, Unit> sdic in ballastsInFunc)
                            {
                                {
                                    row = new Common.ReportSectionRow();
                                    row.AddText(sdic.Value.Name);
                                    row.AddText(sdic.Value.PortName());
                                    row.AddText(sdic.Value.AddressName());
                                    valueString = String.Empty;
                                    // A port of -1 is excluded because the port is used as an
                                    // index into UsedBallastsInfoList. The DALI group cell is
                                    // filled only in GroupV1 generation mode, and only when that
                                    // port's group number is not ValueInvalid; otherwise the cell
                                    // stays empty.
                                    if (sdic.Value.Port != -1)
                                    {
                                        if (amp.ub != null)
                                        {
                                            if (Usedballasts.OelCreation == Usedballasts.GenerationType.GroupV1)
                                            {
                                                if (amp.ub.DaliGroup.UsedBallastsInfoList[sdic.Value.Port].daliGroupNumber != Common.Const.ValueInvalid)
                                                {
                                                    valueString = amp.ub.DaliGroup.UsedBallastsInfoList[sdic.Value.Port].daliGroupNumber.ToString();
                                                }
                                            }
                                        }
                                    }
                                    row.AddText(valueString);

                                    foreach (SceneInRoom scn in usedScenes)
                                    {
                                        // A ballast with no entry in the scene's levels is shown
                                        // at 100 percent. A stored level is rounded to one
                                        // decimal, for example 37.46 becomes "37.5%".
                                        lightVal = 100;
                                        if (scn.levels.ContainsKey(sdic.Value) == true)
                                        {
                                            lightVal = scn.levels[sdic.Value].level;
                                        }
                                        valueString = System.Math.Round(lightVal, 1).ToString() + "%";
                                        valueString += " (";

                                        valueString += ")";
                                        row.AddText(valueString);
                                    }

                                    reportSectionFunc.AddRow(row);
                                }
                            }
                        }
                        // scenes
                        usedScenes.Clear();
                        usedScenes = amp.getUsedScenes(this);
                        if (usedScenes.Count != 0)
                        {
                            row = new Common.ReportSectionRow();
                            row.AddSeperator();
                            reportSectionFunc.AddRow(row);
                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_Scene"), true);
                            reportSectionFunc.AddRow(row);
                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_Name"), true);
                            row.AddText(Common.Resource.GetString("IDS_Port"), true);
                            row.AddText(Common.Resource.GetString("IDS_Address"), true);
                            row.AddText(Common.Resource.GetString("IDS_DaliGroup"), true);
                            row.AddText(Common.Resource.GetString("IDS_DaliScene"), true);
                            reportSectionFunc.AddRow(row);


                            foreach (SceneInRoom scn in usedScenes)
                            {
                                bool NameWrote = false;
                                bool geschrieben = false;

                                // Walks every port from 0 to Const.Port_Amount - 1 for each scene.
                                // A row is added to the section only when the port yields a DALI
                                // group number or a list of used ballast addresses; otherwise the
                                // new row is dropped.
                                for (int __PortCnt = 0; __PortCnt < Const.Port_Amount; __PortCnt++)
                                {
                                    geschrieben = false;
                                    row = new Common.ReportSectionRow();
                                    if (NameWrote == false)
                                    {
                                        // The scene name is written in the first cell of every
                                        // port row, so each row of this table stands on its own.
                                        row.AddText(scn.Name, false);
                                    }
                                    else
                                    {
                                        row.AddText(scn.Name, false);
                                    }
                                    row.AddText(Unit.PortName(__PortCnt));

                                    // Port data is read only when the mapping has a used-ballasts
                                    // object and generation mode is GroupV1. In any other case
                                    // geschrieben stays false and no row is added for this scene.
                                    if (amp.ub != null)
                                    {
                                        if (Usedballasts.OelCreation == Usedballasts.GenerationType.GroupV1)
                                        {
                                            // With a valid group number, the address cell is left
                                            // empty and the group number goes in the DALI group
                                            // column.
                                            if (amp.ub.DaliGroup.UsedBallastsInfoList[__PortCnt].daliGroupNumber != Common.Const.ValueInvalid)
                                            {
                                                row.AddText("");
                                                row.AddText(amp.ub.DaliGroup.UsedBallastsInfoList[__PortCnt].daliGroupNumber.ToString(), false);
                                                geschrieben = true;
                                            }
                                            else
                                            {
                                                // Without a group number, the addresses of that
                                                // port's used ballasts are joined with commas, for
                                                // example addresses 3, 7 and 12 give "3,7,12". The
                                                // DALI group cell then stays empty. A port with a
                                                // used-ballast count of zero adds no row.
                                                if (amp.ub.DaliGroup.UsedBallastsInfoList[__PortCnt].usedBallastsCnt != 0)
                                                {
                                                    valueString = String.Empty;
                                                    foreach (Int32 addr in amp.ub.DaliGroup.UsedBallastsInfoList[__PortCnt].daliAdr)
                                                    {
                                                        if (valueString.Length != 0)
                                                        {
                                                            valueString += ",";
                                                        }
                                                        valueString += addr.ToString();
                                                    }
                                                    row.AddText(valueString);
                                                    row.AddText("");
                                                    geschrieben = true;
                                                }
                                            }
                                        }
                                        // The DALI scene number comes from the scene manager for
                                        // this mapping's ballasts and the scene id. If no scene is
                                        // found, the row is added without that last cell.
                                        if (geschrieben == true)
                                        {
                                            NameWrote = true;
                                            UsedScene sinfo = null;
                                            sinfo = DaliRes.SceneManager.GetScene(amp.ub, scn.id);
                                            if (sinfo != null)
                                            {
                                                row.AddText(sinfo.daliSceneNumber.ToString(), false);
                                            }
                                            reportSectionFunc.AddRow(row);
                                        }
                                    }
                                }
                            }
                        }
                        // events
                        row = new Common.ReportSectionRow();
                        row.AddSeperator();
                        reportSectionFunc.AddRow(row);

                        // Events are reported in the order GetUsedEvents returns them. Each action
                        // whose event matches adds its own rows through ReportAdd, using the
                        // fade-in, fade-out and PIR fade-out times of UnitList, so actions that
                        // share an event appear together.
                        usedEvents = amp.GetUsedEvents(this);
                        foreach (CouplerEvent ude in usedEvents)
                        {
                            foreach (UnitInRoomAction uira in amp.Actions)
                            {
                                if (uira.coupEvent == ude)
                                {
                                    uira.ReportAdd(reportSectionFunc, UnitList.FadeInTime, UnitList.FadeOutTime, UnitList.FadeOutTimePir);
                                }
                            }
                        }
                        // regulation
                        if (amp.isRegulated(this) == true)
                        {
                            row = new Common.ReportSectionRow();
                            row.AddSeperator();
                            reportSectionFunc.AddRow(row);
                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_RegulationSettings"), true);
                            reportSectionFunc.AddRow(row);
                            if (amp.RegulationSettings.ReferenceBallast != null)
                            {
                                row = new Common.ReportSectionRow();
                                row.AddText(Common.Resource.GetString("IDS_ReferenceBallast"), true);
                                row.AddText(amp.RegulationSettings.ReferenceBallast.Name);
                                reportSectionFunc.AddRow(row);
                            }

                            // Sensors are collected into a name-sorted set, so a sensor listed
                            // twice prints once, in alphabetical order.
                            foreach (Unit uls in amp.RegulationSettings.LightSensorList)
                            {
                                if (lightSensorsInFunc.ContainsValue(uls) == false)
                                {
                                    lightSensorsInFunc.Add(uls.Name, uls);
                                }
                            }

                            maxRow = 0;
                            foreach (KeyValuePair<string, Unit> ua in lightSensorsInFunc)
                            {
                                row = new Common.ReportSectionRow();
                                // maxRow serves here as a row counter, so the "Light sensor" label
                                // appears only on the first sensor row and the rows after it leave
                                // that cell empty.
                                row.AddText(maxRow == 0 ? Common.Resource.GetString("IDS_Lightsensor") : "", true);
                                row.AddText(ua.Value.Name);
                                reportSectionFunc.AddRow(row);
                                maxRow++;
                            }

                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_SensorMeasurementValue") + " (%)", true);
                            // The setpoint is printed rounded to three decimals with a "(%)"
                            // label. No scaling is applied.
                            row.AddText(System.Math.Round(amp.RegulationSettings.RegulationSetPoint, 3).ToString());
                            reportSectionFunc.AddRow(row);

                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_ReferenceControlValue") + " (%)", true);
                            // Converts a value on the 0–255 scale to percent by dividing by 2.55.
                            // For example, 255 gives 100 and 128 gives 50.196…, printed as 50.2.
                            lightVal = amp.RegulationSettings.RegulationArcPower255Prozent;
                            lightVal /= 2.55;
                            row.AddText(System.Math.Round(lightVal, 1).ToString());
                            reportSectionFunc.AddRow(row);

                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_CalculateStartLevel"), true);
                            valueString = (amp.RegulationSettings.RegulationStartCalculate == true)
                                ? "IDS_Yes"
                                : "IDS_No";
                            row.AddText(Common.Resource.GetString(valueString));
                            reportSectionFunc.AddRow(row);

                            // The fixed start level is printed only when it is not calculated,
                            // rounded to two decimals.
                            if (amp.RegulationSettings.RegulationStartCalculate == false)
                            {
                                row = new Common.ReportSectionRow();
                                row.AddText(Common.Resource.GetString("IDS_StartLevel") + " (%)", true);
                                row.AddText(System.Math.Round(amp.RegulationSettings.xRegulationStart, 2).ToString());
                                reportSectionFunc.AddRow(row);
                            }

                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_SwitchLightOff"), true);
                            valueString = (amp.RegulationSettings.RegulationLightSwitchOff == true)
                                ? "IDS_Yes"
                                : "IDS_No";
                            row.AddText(Common.Resource.GetString(valueString));
                            reportSectionFunc.AddRow(row);

                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_Geometry"), true);
                            // The geometry factor is divided by 16 and rounded to one decimal, for
                            // example 24 gives 1.5 and 16 gives 1.
                            lightVal = amp.RegulationSettings.RegulationGeometryFactor / 16d;
                            row.AddText(System.Math.Round(lightVal, 1).ToString());
                            reportSectionFunc.AddRow(row);

                            // A comment row appears only when the comment is not empty. Comment is
                            // read for its length, so the block assumes it is not null.
                            if (amp.RegulationSettings.Comment.Length != 0)
                            {
                                row = new Common.ReportSectionRow();
                                row.AddText(Common.Resource.GetString("IDS_Comment"), true);
                                row.AddText(amp.RegulationSettings.Comment);
                                reportSectionFunc.AddRow(row);
                            }
                        }
                        // Developer table of compiled variables. The ballast list variable is
                        // always listed, the PIR variable only when a PIR is used, and the
                        // regulation and setpoint variables only when the function is regulated.
                        if (parShowDeveloperData == true && amp.ub != null)
                        {
                            row = new Common.ReportSectionRow();
                            row.AddSeperator();
                            reportSectionFunc.AddRow(row);

                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_Variables"), true);
                            reportSectionFunc.AddRow(row);

                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_Type"), true);
                            row.AddText(Common.Resource.GetString("IDS_Name"), true);
                            row.AddText(Common.Resource.GetString("IDS_Address"), true);
                            row.AddText(Common.Resource.GetString("IDS_Size"), true);
                            reportSectionFunc.AddRow(row);

                            row = new Common.ReportSectionRow();
                            row.AddText(Common.Resource.GetString("IDS_Ballast"));
                            valueString = amp.ub.GetVarName(Usedballasts.VarType.BallastList);
                            row.AddText(valueString);
                            // The variable name from the used-ballasts object is looked up in the
                            // compiled variable container. The address and array size cells are
                            // filled only when the lookup finds the variable, so a row can show
                            // just type and name.
                            sceneArray = OelData.compileVariableContainer.Get(valueString);
                            if (sceneArray != null)
                            {
                                row.AddText(sceneArray.address.ToString());
                                row.AddText(sceneArray.arraySize.ToString());
                            }
                            reportSectionFunc.AddRow(row);

                            if (amp.isPirUsed(this) == true)
                            {
                                row = new Common.ReportSectionRow();
                                row.AddText("Pir");
                                valueString = amp.ub.GetVarName(Usedballasts.VarType.Pir);
                                row.AddText(valueString);
                                sceneArray = OelData.compileVariableContainer.Get(valueString);
                                if (sceneArray != null)
                                {
                                    row.AddText(sceneArray.address.ToString());
                                    row.AddText(sceneArray.arraySize.ToString());
                                }
                                reportSectionFunc.AddRow(row);
                            }

                            if (amp.isRegulated(this) == true)
                            {
                                row = new Common.ReportSectionRow();
                                row.AddText(Common.Resource.GetString("IDS_Regulation"));
                                valueString = amp.ub.GetVarName(Usedballasts.VarType.Regulation);
                                row.AddText(valueString);
                                sceneArray = OelData.compileVariableContainer.Get(valueString);
                                if (sceneArray != null)
                                {
                                    row.AddText(sceneArray.address.ToString());
                                    row.AddText(sceneArray.arraySize.ToString());
                                }
                                reportSectionFunc.AddRow(row);

                                row = new Common.ReportSectionRow();
                                row.AddText("Setpoint");
                                // The setpoint variable name is also given the mapping itself,
                                // unlike the other GetVarName calls in this block.
                                valueString = amp.ub.GetVarName(Usedballasts.VarType.SetPoint, amp);
                                row.AddText(valueString);
                                sceneArray = OelData.compileVariableContainer.Get(valueString);
                                if (sceneArray != null)
                                {
                                    row.AddText(sceneArray.address.ToString());
                                    row.AddText(sceneArray.arraySize.ToString());
                                }
                                reportSectionFunc.AddRow(row);
                            }
                        }

                        // Each function section is attached as soon as it is complete. The flag
                        // records that at least one function exists, which later decides whether
                        // any of this is added to the report.
                        reportSectionFuncs.AddSubSection(reportSectionFunc);
                        addFunctionSection = true;

                        // Summary block for this function, written only when it has both a
                        // coupler-like unit in tmp and a group in grps. Its row count is the
                        // larger of the two lists. For example, 3 units and 1 group give 3 rows:
                        // the first row holds room, function, first unit and the group, and the
                        // next two hold only a unit name.
                        if (tmp.Count != 0 && grps.Count != 0)
                        {
                            maxRow = System.Math.Max(tmp.Count, grps.Count);
                            rowFuncs = new Common.ReportSectionRow();
                            rowFuncs.AddText(amp.room.Name);
                            rowFuncs.AddText(amp.Name);
                            rowFuncs.AddText(tmp[0].Name);
                            rowFuncs.AddText(grps[0].Name);
                            subSection.AddRow(rowFuncs);

                            // Rows after the first leave room and function empty and fill a
                            // coupler or group cell only while that list still has an entry at
                            // actRow.
                            for (int actRow = 1; actRow < maxRow; actRow++)
                            {
                                rowFuncs = new Common.ReportSectionRow();
                                rowFuncs.AddText("");
                                rowFuncs.AddText("");

                                if (tmp.Count > actRow)
                                {
                                    rowFuncs.AddText(tmp[actRow].Name);
                                }
                                else
                                {
                                    rowFuncs.AddText("");
                                }
                                if (grps.Count > actRow)
                                {
                                    rowFuncs.AddText(grps[actRow].Name);
                                }
                                else
                                {
                                    rowFuncs.AddText("");
                                }
                                subSection.AddRow(rowFuncs);
                            }
                        }
                    }

                }

            }
            // With no function matched, neither the functions section nor the summary is added.
            // When there are functions, the summary is appended after all function subsections.
            if (addFunctionSection == true)
            {
                parSection.AddSubSection(reportSectionFuncs);

                reportSectionFuncs.AddSubSection(subSection);
            }
        }

        /// <summary>
        /// Adds a "Groups" section with a "Values" part, giving each group's ballasts with port and
        /// address, and a "Usage" part, giving the functions that reference each group. Nothing is
        /// added when GroupList is empty. parShowDeveloperData and parControlGearList are not read
        /// by this code.
        /// </summary>
        private void GenerateReportGroups(Common.ReportSection parSection, Boolean parShowDeveloperData, DaliControlGear.ControlGearList parControlGearList)
        {
            // Any exception is caught and dropped. Since parSection receives the groups section
            // only as the last step, a failure leaves parSection without any group data.
            try
            {
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-us");
                Common.ReportSection reportSectionGroups = new Common.ReportSection();
                Common.ReportSection reportSectionGroup = null;
                Common.ReportSection reportSectionGroupSub = null;
                Common.ReportSectionRow row = null;
                SortedDictionary<string, Group> GroupListSorted = new SortedDictionary<string, Group>();
                GroupListSorted.Clear();
                SortedDictionary<string, Unit> ballastsInGroup = new SortedDictionary<string, Unit>();
                ballastsInGroup.Clear();
                SortedDictionary<string, ActionMapping> functionUsed = new SortedDictionary<string, ActionMapping>();
                functionUsed.Clear();
                List<UsageInfo> coppUsed = new List<UsageInfo>();

                reportSectionGroups.Title = Common.Resource.GetString("IDS_Groups");
                reportSectionGroups.TableOfContents = true;

                // Groups are deduplicated by value and sorted by name. Two different groups with
                // the same name would make Add throw, which the catch below then absorbs.
                foreach (Group gp in this.GroupList)
                {
                    if (GroupListSorted.ContainsValue(gp) == false)
                    {
                        GroupListSorted.Add(gp.Name, gp);
                    }
                }

                if (GroupListSorted.Count != 0)
                {
                    // values
                    reportSectionGroup = new Common.ReportSection(Common.ReportSection.SectionStyle.Table, true);
                    reportSectionGroup.Title = Common.Resource.GetString("IDS_Values");
                    reportSectionGroup.TableOfContents = true;
                    reportSectionGroups.AddSubSection(reportSectionGroup);

                    // One subsection per group, titled with the group name, with a ballast table
                    // whose ballasts are deduplicated and sorted by name.
                    foreach (KeyValuePair<string, Group> gp in GroupListSorted)
                    {
                        ballastsInGroup.Clear();
                        functionUsed.Clear();

                        reportSectionGroupSub = new Common.ReportSection(Common.ReportSection.SectionStyle.Table, true);
                        // The subsection is attached before its rows are filled. Rows added
                        // afterwards still appear, since the filled object is the one attached.
                        reportSectionGroup.AddSubSection(reportSectionGroupSub);

                        reportSectionGroupSub.Title = gp.Key;
                        reportSectionGroupSub.TableOfContents = true;

                        row = new Common.ReportSectionRow();
                        row.AddText(Common.Resource.GetString("IDS_Group"), true);
                        row.AddText(gp.Key);
                        reportSectionGroupSub.AddRow(row);

                        row = new Common.ReportSectionRow();
                        row.AddText(Common.Resource.GetString("IDS_Ballasts"), true);
                        reportSectionGroupSub.AddRow(row);
                        row = new Common.ReportSectionRow();
                        row.AddText(Common.Resource.GetString("IDS_Name"), true);
                        row.AddText(Common.Resource.GetString("IDS_Port"), true);
                        row.AddText(Common.Resource.GetString("IDS_Address"), true);
                        reportSectionGroupSub.AddRow(row);


                        foreach (Unit uv in gp.Value.Ballasts)
                        {
                            if (ballastsInGroup.ContainsValue(uv) == false)
                            {
                                ballastsInGroup.Add(uv.Name, uv);
                            }
                        }
                        foreach (KeyValuePair<string, Unit> ba in ballastsInGroup)
                        {
                            row = new Common.ReportSectionRow();
                            row.AddText(ba.Value.Name);
                            row.AddText(ba.Value.PortName());
                            row.AddText(ba.Value.AddressName());
                            reportSectionGroupSub.AddRow(row);
                        }
                    }

                    // Usage
                    reportSectionGroup = new Common.ReportSection(Common.ReportSection.SectionStyle.Table, true);
                    reportSectionGroup.Title = Common.Resource.GetString("IDS_Usage");
                    reportSectionGroup.TableOfContents = true;
                    reportSectionGroups.AddSubSection(reportSectionGroup);

                    row = new Common.ReportSectionRow();
                    row.AddText(Common.Resource.GetString("IDS_Groups"), true);
                    reportSectionGroup.AddRow(row);

                    // For each group, every mapping is checked for a group entry that references
                    // it. The matching functions are deduplicated and sorted by name.
                    foreach (KeyValuePair<string, Group> gp in GroupListSorted)
                    {
                        functionUsed.Clear();
                        foreach (ActionMapping amp in this.AmList)
                        {
                            foreach (UnitInRoomGroup uirg in amp.Groups)
                            {
                                // Unlike the functions report, entries are not checked for null
                                // here. A null entry would throw and end the report through the
                                // catch.
                                if (uirg.grp == gp.Value)
                                {
                                    if (functionUsed.ContainsValue(amp) == false)
                                    {
                                        functionUsed.Add(amp.Name, amp);
                                    }
                                }
                            }
                        }
                        // A Name/Function header row is repeated before each group's usage block.
                        row = new Common.ReportSectionRow();
                        row.AddText(Common.Resource.GetString("IDS_Name"), true);
                        row.AddText(Common.Resource.GetString("IDS_Function"), true);
                        reportSectionGroup.AddRow(row);
                        int __i = 0;
                        foreach (KeyValuePair<string, ActionMapping> am in functionUsed)
                        {
                            row = new Common.ReportSectionRow();
                            // The group name appears only on its first function row, and the
                            // following rows leave that cell empty.
                            if (__i == 0)
                            {
                                row.AddText(gp.Value.Name);
                            }
                            else
                            {
                                row.AddText("");
                            }
                            row.AddText(am.Value.Name);
                            reportSectionGroup.AddRow(row);
                            __i++;
                        }
                        // A group that no function uses still gets one row showing only its name.
                        if (functionUsed.Count == 0)
                        {
                            row = new Common.ReportSectionRow();
                            row.AddText(gp.Value.Name);
                            reportSectionGroup.AddRow(row);
                        }
                    }
                    parSection.AddSubSection(reportSectionGroups);
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs the Flexcon preparation first, which may throw, then the action mapping, room and
        /// unit checks. The |= operator does not short-circuit, so all three checks always run. The
        /// result is true when any of them returns true.
        /// </summary>
        public bool DataCheck(Configuration.ConfigType parConfigType)
        {
            bool retValue = false;
            this.DataCheckFlexcon(parConfigType);

            retValue |= this.DataCheckActionMapping();
            retValue |= this.DataCheckRoom();
            retValue |= this.DataCheckUnits();
            return retValue;
        }
        /// <summary>
        /// Does something only for Flexcon configurations. It makes sure the default Flexcon room
        /// exists, adds every ballast of every function's groups and every function coupler to that
        /// room, and rejects a configuration in which one event-sending coupler is used more than
        /// once.
        /// </summary>
        public void DataCheckFlexcon(Configuration.ConfigType parConfigType)
        {
            List<SyrovioProjectError> retList = new List<SyrovioProjectError>();
            List<Unit> couplers = new List<Unit>();

            Room rom = null;
            if (parConfigType == ConfigType.Flexcon)
            {
                // The default room id also serves as the room's name when the room is created.
                rom = this.RoomGetById(Const.Flexcon_DefaultRoom_Id);
                if (rom == null)
                {
                    rom = this.RoomAdd(Const.Flexcon_DefaultRoom_Id, null, Const.Flexcon_DefaultRoom_Id);
                }
                if (rom != null)
                {
                    foreach (ActionMapping amp in this.AmList)
                    {
                        foreach (UnitInRoomGroup uirg in amp.Groups)
                        {
                            if (uirg.grp != null)
                            {
                                // Each ballast of each group is added through rom.UnitAdd. What
                                // happens when the same ballast comes through two functions
                                // depends on UnitAdd.
                                foreach (Unit ug in uirg.grp.Ballasts)
                                {
                                    rom.UnitAdd(ug);
                                }
                            }
                        }
                        
                        foreach (UnitInRoomCoupler uirc in amp.Couplers)
                        {
                            if (uirc.coupler == null)
                            {
                                continue;
                            }
                            // Every non-null coupler is added to the room whatever its state; only
                            // the uniqueness check below depends on the state.
                            rom.UnitAdd(uirc.coupler);

                            // Only couplers that are Enabled or in Failure state and that send
                            // events take part in the uniqueness check. Disabled or silent
                            // couplers may appear in several functions.
                            if (uirc.coupler.state == Unit.unitState.Enabled || uirc.coupler.state == Unit.unitState.Failure)
                            {
                                if (uirc.coupler.IsSendingEvents() == true)
                                {
                                    // The list covers all functions, so a second occurrence of the
                                    // same coupler, in another function or twice in the same one,
                                    // throws SolrodorExceptions with the coupler id and the "one
                                    // function only" message. Units added to the room before that
                                    // point stay in it.
                                    if (couplers.Contains(uirc.coupler) == false)
                                    {
                                        couplers.Add(uirc.coupler);
                                    }
                                    else
                                    {
                                        throw new SolrodorExceptions(Resource.GetString("IDS_CouplerOnlyOneFunction"), uirc.coupler.id, "", "IDS_CouplerOnlyOneFunction");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


    }

}
