/*
 * Holds the records a configuration generator works with. ConfigGeneratorStateInfo groups
 * ActionMappings by the Usedballasts set they drive. After all Add calls, Calculate checks every
 * set driven by more than one mapping for pairs whose timers start at the same time on a shared
 * weekday. isValid then names the first set marked as not uniquely used. configGeneratorEntry and
 * configGeneratorSwitchInfo are field holders, and the entry counts as valid once both name and
 * evnt are filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Professional
{
    public class configGeneratorSwitchInfo
    {
        public string varName = String.Empty;
        public int bitMask = 0;
        public int bitMaskFull = 0;
        public ActionMapping am = null;
        public ConditionItem ci = null;
    }

    public class configGeneratorEntry
    {
        public string name = String.Empty;
        public string evnt = String.Empty;
        public string restart = String.Empty;
        public string comment1 = String.Empty;
        public Unit couplerEntry = null;
        public int actionIndex = -1;
        public bool isTemplate = false;

        /// <summary>
        /// Clears every field except comment1, which keeps its text.
        /// </summary>
        public void Reset()
        {
            restart = String.Empty;
            name = String.Empty;
            evnt = String.Empty;
            couplerEntry = null;
            actionIndex = -1;
            isTemplate = false;
        }

        /// <summary>
        /// Both name and evnt must be non-empty; the other fields play no part.
        /// </summary>
        public bool isValid()
        {
            return (name.Length != 0) && (evnt.Length != 0);
        }
    }

    public class ConfigGeneratorStateInfo
    {
        /// <summary>
        /// One entry per Usedballasts set, listing every mapping that drives it.
        /// </summary>
        private Dictionary<Usedballasts, configGeneratorStateInfoEntry> usedLst = new Dictionary<Usedballasts, configGeneratorStateInfoEntry>();
        public Dictionary<Usedballasts, configGeneratorStateInfoEntry> UsedLst
        {
            get { return usedLst; }
        }

        public ConfigGeneratorStateInfo()
        {

        }

        /// <summary>
        /// Returns null when the set has no entry.
        /// </summary>
        public configGeneratorStateInfoEntry Get(Usedballasts parUb)
        {
            configGeneratorStateInfoEntry retval = null;

            if (usedLst.ContainsKey(parUb))
            {
                retval = usedLst[parUb];
            }

            return retval;
        }

        /// <summary>
        /// The first call for a set fixes its type. Later calls append the mapping even if it is
        /// already listed. Any exception, such as from a null ub key, is swallowed, and the mapping
        /// is then not recorded.
        /// </summary>
        public void Add(ActionMapping parAm, DataType parType)
        {
            try
            {
                if (!usedLst.ContainsKey(parAm.ub))
                {
                    usedLst.Add(parAm.ub, new configGeneratorStateInfoEntry(parType));
                }

                usedLst[parAm.ub].amList.Add(parAm);
            }
            catch { }
        }

        /// <summary>
        /// Unlike the other overload, it skips a mapping already listed. The timer unit is stored
        /// only when the entry is created, so later calls cannot change it.
        /// </summary>
        public void Add(ActionMapping parAm, DataType parType, Unit parUnit)
        {
            try
            {
                if (!usedLst.ContainsKey(parAm.ub))
                {
                    usedLst.Add(parAm.ub, new configGeneratorStateInfoEntry(parType, parUnit));
                }

                if (!usedLst[parAm.ub].amList.Contains(parAm))
                {
                    usedLst[parAm.ub].amList.Add(parAm);
                }
            }
            catch { }
        }

        public void Clear()
        {
            try
            {
                usedLst.Clear();
            }
            catch { }
        }

        /// <summary>
        /// Returns an empty string when every set is uniquely used. Otherwise it returns the names
        /// of the first non-unique set's mappings, joined by commas and preceded by the timer name
        /// for Timer entries.
        /// </summary>
        public String isValid()
        {
            String retval = String.Empty;

            foreach (KeyValuePair<Usedballasts, configGeneratorStateInfoEntry> entry in usedLst)
            {
                if (!entry.Value.uniqueUsage)
                {
                    if (entry.Value.type == DataType.Timer)
                    {
                        retval = entry.Value.timer.Name;
                        retval += " - ";
                    }

                    foreach (ActionMapping am in entry.Value.amList)
                    {
                        if (retval.Length != 0)
                        {
                            retval += ", ";
                        }

                        retval += am.Name;
                    }

                    break;
                }
            }

            return retval;
        }

        /// <summary>
        /// Clears uniqueUsage on a set when two of its mappings fire at the same time and their
        /// conditions do not keep them apart. Until this runs, every entry reports unique usage.
        /// </summary>
        public void Calculate()
        {
            try
            {
                foreach (KeyValuePair<Usedballasts, configGeneratorStateInfoEntry> entry in usedLst)
                {
                    if (entry.Value.amList.Count > 1)
                    {
                        // Each pair is compared once, and both loops stop as soon as the set is
                        // marked non-unique.
                        for (int i = 0; i < entry.Value.amList.Count - 1 && entry.Value.uniqueUsage; i++)
                        {
                            for (int j = i + 1; j < entry.Value.amList.Count && entry.Value.uniqueUsage; j++)
                            {
                                if (CheckForSameTime(entry.Value.amList[i], entry.Value.amList[j]))
                                {
                                    // When both conditions are valid, the set stays unique only if
                                    // isSame with false holds and isSame with true does not. A
                                    // missing or invalid condition on either side always marks the
                                    // set.
                                    if (entry.Value.amList[i].cond != null && entry.Value.amList[i].cond.isValid() &&
                                        entry.Value.amList[j].cond != null && entry.Value.amList[j].cond.isValid())
                                    {
                                        if (!(entry.Value.amList[i].cond.isSame(entry.Value.amList[j].cond, false)) ||
                                             (entry.Value.amList[i].cond.isSame(entry.Value.amList[j].cond, true)))
                                        {
                                            entry.Value.uniqueUsage = false;
                                        }
                                    }
                                    else
                                    {
                                        entry.Value.uniqueUsage = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Compares every timer coupler of one mapping with every timer coupler of the other, taken
        /// from the global configuration. A match needs an equal start and at least one shared day
        /// bit.
        /// </summary>
        private bool CheckForSameTime(ActionMapping parActionMapping1, ActionMapping parActionMapping2)
        {
            if ((parActionMapping1 != null) &&
                (parActionMapping2 != null))
            {
                List<Unit> Ul1 = parActionMapping1.GetCouplers(Common.Global.data.Cfg, DataType.Timer);
                List<Unit> Ul2 = parActionMapping2.GetCouplers(Common.Global.data.Cfg, DataType.Timer);

                if ((Ul1 != null) &&
                    (Ul1.Count > 0) &&
                    (Ul2 != null) &&
                    (Ul2.Count > 0))
                {
                    for (int i1 = 0; i1 < Ul1.Count; i1++)
                    {
                        for (int i2 = 0; i2 < Ul2.Count; i2++)
                        {
                            if (Ul1[i1].start.CompareTo(Ul2[i2].start) == 0)
                            {
                                // Day masks overlap when they share a bit: 0x05 & 0x04 = 0x04,
                                // which counts as the same time.
                                if ((Ul1[i1].daysOfWeek & Ul2[i2].daysOfWeek) != 0)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }
    }

    public class configGeneratorStateInfoEntry
    {
        public List<ActionMapping> amList = null;
        /// <summary>
        /// Starts true and is only ever lowered, by Calculate.
        /// </summary>
        public bool uniqueUsage = true;
        public DataType type = DataType.None;
        /// <summary>
        /// Null when the entry was created through the overload without a unit.
        /// </summary>
        public Unit timer;

        public configGeneratorStateInfoEntry(DataType parType)
        {
            Init(parType, null);
        }

        public configGeneratorStateInfoEntry(DataType parType, Unit parUnit)
        {
            Init(parType, parUnit);
        }

        private void Init(DataType parType, Unit parUnit)
        {
            amList = new List<ActionMapping>();
            type = parType;
            timer = parUnit;
        }
    }
}
