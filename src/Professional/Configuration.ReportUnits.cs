/*
 * Builds the report chapters for the project's units, for its general settings and for DALI
 * resource use. Most chapter methods work the same way: ReportUnits picks and sorts the units, an
 * empty result returns before anything is built, and the rows go into one table under one chapter
 * that is appended to the caller's section last. ReportFunctionsOf links each unit to the action
 * mappings in AmList that use it, so the same function names show up across chapters.
 * GenerateReportOthers and GenerateReportDaliResourceStatus have no emptiness check and always add
 * their chapter. Each chapter method catches its own exceptions, so one that throws before its
 * last step leaves only that chapter out, and the caller sees no error.
 */
using System;
using System.Collections.Generic;
using Common;
using Oel;

namespace Professional
{
    /// <summary>
    /// The report sections on the project's units, the settings and the DALI resources. Each one
    /// is a titled chapter of tables sorted by name; a chapter with nothing to list is left out.
    /// </summary>
    public partial class Configuration
    {
        /// <summary>
        /// Puts one cell in the row for each text, in argument order, all bold or all plain. The
        /// header rows pass true, and a single "" gives an empty cell.
        /// </summary>
        private static Common.ReportSectionRow ReportRow(bool parBold, params string[] parTexts)
        {
            Common.ReportSectionRow row = new Common.ReportSectionRow();
            foreach (string txt in parTexts)
            {
                row.AddText(txt, parBold);
            }
            return row;
        }

        /// <summary>
        /// A chapter with its title in the table of contents.
        /// </summary>
        private static Common.ReportSection ReportChapter(string parTitleId)
        {
            Common.ReportSection chapter = new Common.ReportSection();
            // Titles are resource ids, not display text, so callers pass keys such as
            // "IDS_Ballasts".
            chapter.Title = Resource.GetString(parTitleId);
            chapter.TableOfContents = true;
            return chapter;
        }

        /// <summary>
        /// A table with its title in the table of contents.
        /// </summary>
        private static Common.ReportSection ReportTable(string parTitleId)
        {
            Common.ReportSection table = new Common.ReportSection(Common.ReportSection.SectionStyle.Table, true);
            table.Title = Resource.GetString(parTitleId);
            table.TableOfContents = true;
            return table;
        }

        /// <summary>
        /// True only for the Enabled and Failure states; every other state of GetState() gives
        /// false.
        /// </summary>
        private static bool IsUsableUnit(Unit parUnit)
        {
            Unit.unitState state = parUnit.GetState();
            return (state == Unit.unitState.Enabled) || (state == Unit.unitState.Failure);
        }

        /// <summary>
        /// Units of a kind sorted by name; a name used twice is listed once.
        /// </summary>
        private SortedDictionary<string, Unit> ReportUnits(Predicate<Unit> parSelect)
        {
            // Keying by name makes iteration alphabetical under the default string comparer. When
            // two units share a name, the first one in UnitList order is kept. For units "B1",
            // "A", "B1" the result is "A" and then the first "B1".
            SortedDictionary<string, Unit> ret = new SortedDictionary<string, Unit>();
            foreach (Unit u in UnitList.Units)
            {
                // The ContainsKey check is required because SortedDictionary.Add throws on a
                // duplicate key.
                if (parSelect(u) && !ret.ContainsKey(u.Name))
                {
                    ret.Add(u.Name, u);
                }
            }
            return ret;
        }

        /// <summary>
        /// Lists the action mappings that use the unit, either directly as a coupler
        /// (isCouplerUsed) or through a room group whose Ballasts contain it. The names come back
        /// sorted and comma-joined, and the result is an empty string when no mapping uses the
        /// unit.
        /// </summary>
        private string ReportFunctionsOf(Unit parUnit)
        {
            List<string> names = new List<string>();
            foreach (ActionMapping am in AmList)
            {
                bool used = am.isCouplerUsed(parUnit);
                if (!used)
                {
                    // The groups are searched only when the coupler test failed. Entries with a
                    // null grp are skipped, and the search stops at the first group holding the
                    // unit.
                    foreach (UnitInRoomGroup g in am.Groups)
                    {
                        if ((g.grp != null) && g.grp.Ballasts.Contains(parUnit))
                        {
                            used = true;
                            break;
                        }
                    }
                }
                // Mappings in AmList that share a name are listed once.
                if (used && !names.Contains(am.Name))
                {
                    names.Add(am.Name);
                }
            }
            // For matches "Stairs" and "Hall", the result is "Hall, Stairs".
            names.Sort();
            return string.Join(", ", names.ToArray());
        }

        /// <summary>
        /// Ballasts: name, port, address, device type and levels; for developers also the DALI
        /// groups the ballast is put into.
        /// </summary>
        private void GenerateReportBallasts(Common.ReportSection parSection, bool parShowDeveloperData, DaliControlGear.ControlGearList parControlGearList)
        {
            try
            {
                SortedDictionary<string, Unit> ballasts = ReportUnits(delegate (Unit u) { return u.IsBallast(); });
                if (ballasts.Count == 0)
                {
                    return;
                }
                Common.ReportSection chapter = ReportChapter("IDS_Ballasts");
                Common.ReportSection table = ReportTable("IDS_Values");
                // The cell order here must match the data row built below. The developer column is
                // added to both the header and the rows under the same flag, so the column counts
                // stay equal.
                Common.ReportSectionRow header = ReportRow(true, Resource.GetString("IDS_Name"), Resource.GetString("IDS_Port"), Resource.GetString("IDS_Address"),
                    Resource.GetString("IDS_Type"), Resource.GetString("IDS_MinLevel"), Resource.GetString("IDS_MaxLevel"), Resource.GetString("IDS_SystemFailureLevel"), Resource.GetString("IDS_Functions"));
                if (parShowDeveloperData)
                {
                    header.AddText(Resource.GetString("IDS_DaliGroup"), true);
                }
                table.AddRow(header);

                foreach (KeyValuePair<string, Unit> b in ballasts)
                {
                    Unit u = b.Value;
                    // deviceType is cast to byte before DaliHelper turns it into text.
                    Common.ReportSectionRow row = ReportRow(false, u.Name, u.PortName(), u.AddressName(), DaliHelper.DeviceTypeToString((byte)u.deviceType),
                        u.minLevel.ToString(), u.maxLevel.ToString(), u.systemFailureLevel.ToString(), ReportFunctionsOf(u));
                    if (parShowDeveloperData)
                    {
                        List<string> groups = new List<string>();
                        // Bits 0 to 15 of u.group each stand for the group with that number, and
                        // higher bits are not shown. For a group value of 5, bits 0 and 2 are set
                        // and the cell reads "0, 2". A ballast with no bits set still gets an
                        // empty cell, so its row stays aligned.
                        for (int g = 0; g < 16; g++)
                        {
                            if ((u.group & (1 << g)) != 0)
                            {
                                groups.Add(g.ToString());
                            }
                        }
                        row.AddText(string.Join(", ", groups.ToArray()));
                    }
                    table.AddRow(row);
                }
                chapter.AddSubSection(table);
                parSection.AddSubSection(chapter);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Couplers (input devices): name, type, port, address, channel and the functions using
        /// them.
        /// </summary>
        private void GenerateReportCouplers(Common.ReportSection parSection)
        {
            try
            {
                // Takes couplers and gateways but leaves out timers and LAN inputs and outputs,
                // which get their own chapters in GenerateReportTimers and
                // GenerateReportLanDevices.
                SortedDictionary<string, Unit> couplers = ReportUnits(delegate (Unit u) { return (u.IsCoupler() || u.IsGateway()) && !u.IsTimer() && !u.IsLanInput() && !u.IsLanOutput(); });
                if (couplers.Count == 0)
                {
                    return;
                }
                Common.ReportSection chapter = ReportChapter("IDS_Couplers");
                Common.ReportSection table = ReportTable("IDS_Values");
                table.AddRow(ReportRow(true, Resource.GetString("IDS_Name"), Resource.GetString("IDS_Type"), Resource.GetString("IDS_Port"),
                    Resource.GetString("IDS_Address"), Resource.GetString("IDS_Channel"), Resource.GetString("IDS_Functions")));
                foreach (KeyValuePair<string, Unit> c in couplers)
                {
                    Unit u = c.Value;
                    table.AddRow(ReportRow(false, u.Name, Unit.UnitTypeName(u.type), u.PortName(), u.AddressName(), u.channel.ToString(), ReportFunctionsOf(u)));
                }
                chapter.AddSubSection(table);
                parSection.AddSubSection(chapter);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The controller's internal relays and the functions switching them.
        /// </summary>
        private void GenerateReportInternalRelais(Common.ReportSection parSection, bool parShowDeveloperData, DaliCommunication.DaliUnit_Base parDaliUnit, DaliControlGear.ControlGearList parControlGearList)
        {
            try
            {
                // Keyed by relay number, so the rows come out in ascending number order, and each
                // list holds each mapping name once. If mapping "A" uses relays 2 and 1 and
                // mapping "B" uses relay 1, the rows are "1 | A, B" and "2 | A".
                SortedDictionary<int, List<string>> relays = new SortedDictionary<int, List<string>>();
                foreach (ActionMapping am in AmList)
                {
                    foreach (int nr in am.usedReleays(this))
                    {
                        if (!relays.ContainsKey(nr))
                        {
                            relays.Add(nr, new List<string>());
                        }
                        if (!relays[nr].Contains(am.Name))
                        {
                            relays[nr].Add(am.Name);
                        }
                    }
                }
                if (relays.Count == 0)
                {
                    return;
                }
                Common.ReportSection chapter = ReportChapter("IDS_RelaysInternal");
                Common.ReportSection table = ReportTable("IDS_Usage");
                table.AddRow(ReportRow(true, Resource.GetString("IDS_Relay"), Resource.GetString("IDS_Functions")));
                foreach (KeyValuePair<int, List<string>> r in relays)
                {
                    // Sorts the names within each row; the order in which the mappings were met
                    // does not matter.
                    r.Value.Sort();
                    table.AddRow(ReportRow(false, r.Key.ToString(), string.Join(", ", r.Value.ToArray())));
                }
                chapter.AddSubSection(table);
                parSection.AddSubSection(chapter);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// LAN inputs and outputs with the functions using them.
        /// </summary>
        private void GenerateReportLanDevices(Common.ReportSection parSection)
        {
            try
            {
                SortedDictionary<string, Unit> inputs = ReportUnits(delegate (Unit u) { return u.IsLanInput(); });
                SortedDictionary<string, Unit> outputs = ReportUnits(delegate (Unit u) { return u.IsLanOutput(); });
                // The chapter is written when either list has entries. An empty list only skips
                // its own table, in the loop below.
                if (inputs.Count + outputs.Count == 0)
                {
                    return;
                }
                Common.ReportSection chapter = ReportChapter("IDS_LAN");

                // titles and lists are paired by index and must stay in the same order.
                string[] titles = { "IDS_LanInputs", "IDS_LanOutputs" };
                SortedDictionary<string, Unit>[] lists = { inputs, outputs };
                for (int i = 0; i < 2; i++)
                {
                    if (lists[i].Count == 0)
                    {
                        continue;
                    }
                    Common.ReportSection table = ReportTable(titles[i]);
                    table.AddRow(ReportRow(true, Resource.GetString("IDS_Name"), Resource.GetString("IDS_Functions")));
                    foreach (KeyValuePair<string, Unit> u in lists[i])
                    {
                        table.AddRow(ReportRow(false, u.Value.Name, ReportFunctionsOf(u.Value)));
                    }
                    chapter.AddSubSection(table);
                }
                parSection.AddSubSection(chapter);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Timers: start time, week days and the functions they start.
        /// </summary>
        private void GenerateReportTimers(Common.ReportSection parSection)
        {
            try
            {
                SortedDictionary<string, Unit> timers = ReportUnits(delegate (Unit u) { return u.IsTimer(); });
                if (timers.Count == 0)
                {
                    return;
                }
                Common.ReportSection chapter = ReportChapter("IDS_Timers");
                Common.ReportSection table = ReportTable("IDS_Values");
                table.AddRow(ReportRow(true, Resource.GetString("IDS_Name"), Resource.GetString("IDS_Start"), Resource.GetString("IDS_Days"), Resource.GetString("IDS_Functions")));
                foreach (KeyValuePair<string, Unit> t in timers)
                {
                    // The start time is shown as two-digit hours and minutes.
                    table.AddRow(ReportRow(false, t.Value.Name, t.Value.start.ToString("HH:mm"), Unit.DaysOfWeekNameFormat(t.Value.daysOfWeek), ReportFunctionsOf(t.Value)));
                }
                chapter.AddSubSection(table);
                parSection.AddSubSection(chapter);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The project's general settings.
        /// </summary>
        private void GenerateReportOthers(Common.ReportSection parSection)
        {
            try
            {
                // There is no emptiness check here: the settings are always reported. All rows are
                // plain label/value pairs, with no bold header.
                Common.ReportSection chapter = ReportChapter("IDS_Others");
                Common.ReportSection table = ReportTable("IDS_Values");
                table.AddRow(ReportRow(false, Resource.GetString("IDS_LevelUnit"), LevelUnit.ToString()));
                table.AddRow(ReportRow(false, Resource.GetString("IDS_CheckLampFailure"), Resource.GetString(CheckLampFailure ? "IDS_Yes" : "IDS_No")));
                // The lamp failure row is shown only when lamp failure checking is on.
                if (CheckLampFailure)
                {
                    table.AddRow(ReportRow(false, Resource.GetString("IDS_LampFailure"), LampFailureReport.ToString()));
                }
                table.AddRow(ReportRow(false, Resource.GetString("IDS_SetLastLevelAtStartup"), Resource.GetString(SetLastLevelAtStartup ? "IDS_Yes" : "IDS_No")));
                table.AddRow(ReportRow(false, Resource.GetString("IDS_CheckBallastLevel"), Resource.GetString(CheckBallastLevel ? "IDS_Yes" : "IDS_No")));
                chapter.AddSubSection(table);
                parSection.AddSubSection(chapter);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The DALI resources used per port and in total, as "used / maximum" (an overrun is marked
        /// with "!"); for developers also the size of the compiled program.
        /// </summary>
        private void GenerateReportDaliResourceStatus(Common.ReportSection parSection, bool parShowDeveloperData, CompileInfo parCompileInfo)
        {
            try
            {
                Common.ReportSection chapter = ReportChapter("IDS_DaliResourcesUsed");
                Common.ReportSection table = ReportTable("IDS_DaliResourcesUsed");

                // The header begins with an empty cell above the row labels, then has one column
                // per port (Port_Amount) and a final Total column.
                Common.ReportSectionRow header = ReportRow(true, "");
                for (int p = 0; p < Common.Const.Port_Amount; p++)
                {
                    header.AddText(Unit.PortName(p), true);
                }
                header.AddText(Resource.GetString("IDS_Total"), true);
                table.AddRow(header);

                // types and names are paired by index, and the loop runs over types.Length. A type
                // added without its name at the same position throws, and the whole chapter is
                // left out.
                DaliResourceState.ValueType[] types = { DaliResourceState.ValueType.Lamp, DaliResourceState.ValueType.Coupler, DaliResourceState.ValueType.Group,
                    DaliResourceState.ValueType.Scene, DaliResourceState.ValueType.Current, DaliResourceState.ValueType.PirInFunction, DaliResourceState.ValueType.LightSensorInRegulation };
                string[] names = { "IDS_Ballasts", "IDS_Couplers", "IDS_Groups", "IDS_Scenes", "IDS_Current", "IDS_PirInFunction", "IDS_LightSensorInRegulation" };
                for (int t = 0; t < types.Length; t++)
                {
                    Common.ReportSectionRow row = ReportRow(false, Resource.GetString(names[t]));
                    // Adds one cell per entry of DaliRes.lstRes. The cells line up with the header
                    // only when lstRes holds one entry per port followed by the total.
                    for (int i = 0; i < DaliRes.lstRes.Count; i++)
                    {
                        DaliResourceState res = DaliRes.lstRes[i];
                        // For 12 used out of a maximum of 64 the cell reads "12 / 64". An
                        // out-of-range use gets a trailing mark, as in "70 / 64 !".
                        string txt = res.GetValueString(types[t], DaliResourceStateValue.ValueMode.Used) + " / " + res.GetValueString(types[t], DaliResourceStateValue.ValueMode.Max);
                        if (res.isOutOfRange(types[t], DaliResourceStateValue.ValueMode.Used))
                        {
                            txt += " !";
                        }
                        row.AddText(txt);
                    }
                    table.AddRow(row);
                }
                chapter.AddSubSection(table);

                // The program-size table appears only for developers and only when compile info is
                // present; a null parCompileInfo just leaves it out.
                if (parShowDeveloperData && (parCompileInfo != null))
                {
                    Common.ReportSection oel = ReportTable("IDS_Steps");
                    // Each row shows the actual count over the maximum, in the same "x / y" form
                    // as the resource table.
                    oel.AddRow(ReportRow(false, Resource.GetString("IDS_EventLists"), parCompileInfo.actEventListCount + " / " + parCompileInfo.maxEventListCount));
                    oel.AddRow(ReportRow(false, Resource.GetString("IDS_Steps"), parCompileInfo.actStepCount + " / " + parCompileInfo.maxStepCount));
                    oel.AddRow(ReportRow(false, Resource.GetString("IDS_Variables"), parCompileInfo.actVolatileVariableCount + " / " + parCompileInfo.maxVolatileVariableCount));
                    oel.AddRow(ReportRow(false, Resource.GetString("IDS_VariablesPersistent"), parCompileInfo.actPersitentVariableCountpublic + " / " + parCompileInfo.maxPersitentVariableCountpublic));
                    chapter.AddSubSection(oel);
                }
                // The chapter is added after both tables, so a failure in either one keeps the
                // whole chapter out.
                parSection.AddSubSection(chapter);
            }
            catch (Exception)
            {
            }
        }
    }
}
