/*
 * Collects, for each action mapping, the ballasts it drives on every port, then splits those
 * per-port address bitmasks into disjoint groups of ballasts that are always switched together.
 * AddUsage fills the usage dictionary. Split then clears and rebuilds the per-port group lists by
 * feeding each nonzero port mask to Add2List, numbers the resulting groups and indexes them back
 * by action mapping through AddUsageSplitted. GetUsage and GetUsageSplitted read the results, so
 * Split must run after the last AddUsage for the split view to be current. BallastUsage and
 * UsedBallastsPort hold the per-port ballast lists and masks, one bit per ballast address.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Professional
{
    //-------------------------------------------------------------------
    // class Ballasts2Group
    //-------------------------------------------------------------------
    public class Ballasts2Group
    {
        /// <summary>
        /// Keyed by action mapping; each value holds that mapping's ballasts per port. Entries are
        /// created only by AddUsage and removed only by Clear.
        /// </summary>
        private Dictionary<ActionMapping, BallastUsage> usage = new Dictionary<ActionMapping, BallastUsage>();
        /// <summary>
        /// Per-function view of the split groups. Rebuilt by each Split; within one Split a mask key
        /// already present is not replaced.
        /// </summary>
        private UsageSplitted usageSplittedData = new UsageSplitted();
        /// <summary>
        /// Returns the live dictionary rather than a copy, so entries changed through it are what
        /// Split sees.
        /// </summary>
        public Dictionary<ActionMapping, BallastUsage> Usage { get => usage; }

        public UsageSplitted UsageSplittedData { get => usageSplittedData; }

        /// <remarks>
        /// The key of the list represents the port
        /// The item of the list represents all found unique ballast groups
        /// with same assignment to aMs.
        /// Bst that are always coupled together.
        /// </remarks>
        private Dictionary<int, List<BallastUsageData>> ballastGroupsByPort = new Dictionary<int, List<BallastUsageData>>();
        /// <summary>
        /// Returns the live per-port lists; their order, nr and daliGroupNumber values reflect the
        /// last Split.
        /// </summary>
        public Dictionary<int, List<BallastUsageData>> BallastGroupsByPort { get => ballastGroupsByPort; }

        //-------------------------------------------------------------------
        // Ballasts2Group()
        //-------------------------------------------------------------------
        public Ballasts2Group()
        {
            int i;

            // One empty list per port is created up front so Split and Add2List can index
            // ballastGroupsByPort[port] directly; Clear empties these lists but keeps the keys.
            for (i = Common.Const.Port_A; i < Common.Const.Port_Amount; i++)
            {
                ballastGroupsByPort.Add(i, new List<BallastUsageData>());
            }
        }

        /// <summary>
        /// Empties the usage entries and every per-port group list, but leaves usageSplittedData as
        /// it is until the next Split replaces it.
        /// </summary>
        public void Clear()
        {
	        usage.Clear();
	        ClearBallastGroupsByPort();
        }

        private void ClearBallastGroupsByPort()
        {
            foreach (KeyValuePair<int, List<BallastUsageData>> entry in ballastGroupsByPort)
            {
                entry.Value.Clear();
            }
        }

        /// <summary>
        /// Files group parUsageData under the function and port in the split view, creating the
        /// function's entry on first use. A null group adds nothing, not even the function entry,
        /// and lstPort is indexed by parPort without a range check.
        /// </summary>
        public void AddUsageSplitted(ActionMapping parActionMapping, int parPort, BallastUsageData parUsageData)
        {
            UsageSplittedActionMapping lastRelevantActionMapping = null;

            // Add BallastUsage to the actual action mapping
            if (parUsageData != null)
            {
                if (!usageSplittedData.lstAm.ContainsKey(parActionMapping))
                {
                    lastRelevantActionMapping = new UsageSplittedActionMapping();
                    usageSplittedData.lstAm.Add(parActionMapping, lastRelevantActionMapping);
                }
                else
                {
                    lastRelevantActionMapping = usageSplittedData.lstAm[parActionMapping];
                }

                if (!lastRelevantActionMapping.lstPort[parPort].lstGroup.ContainsKey(parUsageData.mask))
                {
                    lastRelevantActionMapping.lstPort[parPort].lstGroup.Add(parUsageData.mask, parUsageData);
                }
            }
        }

        /// <summary>
        /// Get-or-create: returns the stored BallastUsage for the mapping, or stores a new one
        /// whose am is that mapping, so repeated calls accumulate into one entry. A null mapping
        /// returns null and stores nothing.
        /// </summary>
        public BallastUsage AddUsage(ActionMapping parActionMapping)
        {
            BallastUsage usage = null;

            if (parActionMapping != null)
            {
                if (this.usage.ContainsKey(parActionMapping))
                {
                    usage = this.usage[parActionMapping];
                }
                else
                {
                    usage = new BallastUsage();
                    usage.am = parActionMapping;
                    this.usage.Add(parActionMapping, usage);
                }
            }

            return usage;
        }

        /// <summary>
        /// Each ballast goes into the port slot given by its own Port, so one call can fill several
        /// ports. A unit added twice is kept once by UsedBallastsPort.AddBallast, and a null
        /// mapping adds nothing.
        /// </summary>
        public void AddUsage(ActionMapping parActionMapping, List<Unit> parBallasts)
        {
            BallastUsage usage = null;

            if (parActionMapping != null)
            {
                usage = AddUsage(parActionMapping);

                if (usage != null)
                {
                    foreach (Unit ballast in parBallasts)
                    {
                        usage.Ubp[ballast.Port].AddBallast(ballast);
                    }
                }
            }
        }

        /// <summary>
        /// Lookup only: returns null for a null or unknown mapping and never creates an entry,
        /// unlike AddUsage.
        /// </summary>
        public BallastUsage GetUsage(ActionMapping parActionMapping)
        {
            BallastUsage usage = null;

            if (parActionMapping != null)
            {
                if (this.usage.ContainsKey(parActionMapping))
                {
                    usage = this.usage[parActionMapping];
                }
            }

            return usage;
        }

        /// <summary>
        /// Reads the split view built by the last Split; returns null for a null mapping or for one
        /// that used no group containing ballasts.
        /// </summary>
        public UsageSplittedActionMapping GetUsageSplitted( ActionMapping parActionMapping )
        {
            UsageSplittedActionMapping lastRelevantActionMapping = null;

            if (parActionMapping != null)
            { 
                if (UsageSplittedData.lstAm.ContainsKey(parActionMapping))
                {
                    lastRelevantActionMapping = UsageSplittedData.lstAm[parActionMapping];
                }
            }

            return lastRelevantActionMapping;
        }

        /// <summary>
        /// Rebuilds everything in three passes. It resets the per-port lists and the split view,
        /// runs Add2List for every function's nonzero port mask, then walks the groups port by port
        /// to number them and file each one under every function in its usedBy.
        /// </summary>
        public void Split()
        {
            int i;
            int j;
            int group;
            int ballastGroupNumber = 0;

            ClearBallastGroupsByPort();
            usageSplittedData = new UsageSplitted();
            foreach (KeyValuePair<ActionMapping, BallastUsage> entry in usage)
            {
                for (i = Common.Const.Port_A; i < Common.Const.Port_Amount; i++)
                {
                    // A zero mask means the function has no ballasts on that port, so it takes
                    // part in no group there.
                    if (entry.Value.Ubp[i].UsedBallastsMask != 0)
                    {
                        Add2List(i, entry.Value.Ubp[i].UsedBallastsMask, entry.Value);
                    }
                }
            }

            ballastGroupNumber = 0;

            for (i = Common.Const.Port_A; i < Common.Const.Port_Amount; i++)
            {
                // daliGroupNumber restarts at 0 on every port, while nr keeps counting across all
                // ports.
                group = 0;
                for (j = 0; j < ballastGroupsByPort[i].Count; j++)
                {
                    // Groups that hold no ballasts get neither an nr nor a split-view entry.
                    if (ballastGroupsByPort[i][j].NrOfBallasts() != 0)
                    {
                        ballastGroupsByPort[i][j].nr = ballastGroupNumber;
                        ballastGroupNumber++;

                        // Only groups of two or more ballasts get a daliGroupNumber, and only the
                        // first 16 such groups per port (values 0 to 15). Because Add2List keeps
                        // each list ordered largest first, a port with groups of 4, 2, 2 and 1
                        // ballasts assigns 0, 1 and 2 to the first three and none to the last.
                        if (ballastGroupsByPort[i][j].NrOfBallasts() > 1 && group <= 15)
                        {
                            ballastGroupsByPort[i][j].daliGroupNumber = group;
                            group++;
                        }

                        foreach (ActionMapping usedFunction in ballastGroupsByPort[i][j].usedBy)
                        {
                            AddUsageSplitted(usedFunction, i, ballastGroupsByPort[i][j]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Assembles text for every ballast in the configuration, every function's ballasts, every
        /// group per port and the split view. Ballasts use the format Name P(port) A(address)
        /// M(mask) B(binary), and groups use P(port) M(mask) B(binary) Id(id).
        /// </summary>
        public void Dump(Configuration parCfg)
        {
            int i; 
            int port; 
            string info;

            foreach (Unit ballast in parCfg.unitList.Units)
            {
                if (ballast.IsBallast())
                {
                    info = ballast.Name;
                    info += " P(";
                    info += ballast.Port;
                    info += ") A(";
                    info += ballast.Address;
                    info += ") M(";
                    info += ballast.AddressMask;
                    info += ") B(";
                    info += UInt64ToBinary(ballast.AddressMask);
                    info += ")";
                }
            }

            foreach (KeyValuePair<ActionMapping, BallastUsage> entry in usage)
            {
                info = string.Empty;
                info = entry.Key.Name;
                info += " ";

                for (port = Common.Const.Port_A; port < Common.Const.Port_Amount; port++)
                {
                    {
                        foreach (Unit ballast in entry.Value.Ubp[port].UsedBallastsList)
                        {
                            info += ballast.Name;
                            info += ", ";
                        }
                    }
                }
            }

            for (port = Common.Const.Port_A; port < Common.Const.Port_Amount; port++)
            {
                i = 0;

                for (i = 0; i < ballastGroupsByPort[port].Count; i++)
                {
                    info = "P(";
                    info += port.ToString();
                    info += ") M(";
                    info += ballastGroupsByPort[port][i].mask.ToString();
                    info += ") B(";
                    info += UInt64ToBinary(ballastGroupsByPort[port][i].mask);
                    info += ") Id(";
                    info += ballastGroupsByPort[port][i].id;
                    info += ")";
                    info = " Group(";
                    info += ballastGroupsByPort[port][i].daliGroupNumber;
                    info += ")";
                    info = " oelAdr(Cnt:";
                    info += ballastGroupsByPort[port][i].oelAdr.Count;
                    info += ")";
                    foreach (int adr in ballastGroupsByPort[port][i].oelAdr)
                    {
                        info = "  ";
                        info += adr;
                    }
                    info = " daliAdr(Cnt:";
                    info += ballastGroupsByPort[port][i].daliAdr.Count;
                    info += ")";
                    foreach (int daliAdr in ballastGroupsByPort[port][i].daliAdr)
                    {
                        info = "  ";
                        info += daliAdr;

                    }
                    info = " Ballasts(";
                    info += ballastGroupsByPort[port][i].NrOfBallasts();
                    info += ")";
                    foreach (Unit ballast in ballastGroupsByPort[port][i].usedBallastsList)
                    {
                        info = "  ";
                        info += ballast.Name;
                    }
                    info = " Functions(";
                    info += ballastGroupsByPort[port][i].NrOfUsage();
                    info += ")";
                    foreach (ActionMapping usedFunction in ballastGroupsByPort[port][i].usedBy)
                    {
                        info = "  ";
                        info += usedFunction.Name;
                    }
                }
            }

            foreach (KeyValuePair<ActionMapping, UsageSplittedActionMapping> entryUsageSplitted in usageSplittedData.lstAm)
            {
                info = string.Empty;
                info = entryUsageSplitted.Key.Name;

                foreach (KeyValuePair<int, UsageSplittedPort> entryPorts in entryUsageSplitted.Value.lstPort)
                {
                    foreach (KeyValuePair<ulong, BallastUsageData> entryGroups in entryPorts.Value.lstGroup)
                    {
                        info = " P(";
                        info += entryPorts.Key.ToString();
                        info += ")";
                        if (entryGroups.Value != null)
                        {
                            info = " M(";
                            info += entryGroups.Value.mask.ToString();
                            info += ") B(";
                            info += UInt64ToBinary(entryGroups.Value.mask);
                            info += ")";
                            info = "  Ballasts(";
                            info += entryGroups.Value.NrOfBallasts();
                            info += ")";
                            foreach (Unit u in entryGroups.Value.usedBallastsList)
                            {
                                info = "   ";
                                info += u.Name;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the mask's bits in base 2 without leading zeros, so 5 gives "101". The cast to
        /// long keeps the bit pattern, so a mask with bit 63 set yields all 64 digits.
        /// </summary>
        private string UInt64ToBinary(ulong parValue)
        {
            string ret = string.Empty;

            ret = Convert.ToString((long)parValue, 2);

            return ret;
        }

        /// <summary>
        /// Merges one function's mask for a port into that port's groups so that group masks stay
        /// disjoint and every bit of a group is used by the same set of functions. An existing
        /// group that overlaps the mask is either fully covered, in which case the function joins
        /// its usedBy, or split into the uncovered part with its old users and the covered part
        /// with those users plus the function. Bits that match no group become one new group for
        /// the function alone. Example: group 1110 used by F1 plus mask 0011 from F2 gives 1100
        /// (F1), 0010 (F1, F2) and 0001 (F2).
        /// </summary>
        public void Add2List(int parPort, ulong parMask, BallastUsage parUb2g)
        {
            int i = 0;
            ulong mask2Set = 0;
            ulong restMask = 0;
            List<BallastUsageData> newGroups = new List<BallastUsageData>();
            List<BallastUsageData> delGroups = new List<BallastUsageData>();
            BallastUsageData newBallastUsageData = null;

            // A zero mask or port -1 changes nothing, and a port at or beyond the list count is
            // ignored as well.
            if ((parMask != 0) && (parPort != -1))
            {
                if (ballastGroupsByPort.Count > parPort)
                {
                    for (i = 0; i < ballastGroupsByPort[parPort].Count; i++)
                    {
                        // Takes the bits this group shares with the still-unplaced mask and
                        // removes them from parMask at once, so later groups only see bits not yet
                        // placed.
                        mask2Set = ballastGroupsByPort[parPort][i].mask & parMask;
                        restMask = parMask & ~mask2Set;
                        parMask = restMask;
                        if (mask2Set != 0)
                        {
                            // New entry has full match to existing mask
                            if (ballastGroupsByPort[parPort][i].mask == mask2Set)
                            {
                                // Add function to mask list
                                if (!ballastGroupsByPort[parPort][i].usedBy.Contains(parUb2g.am))
                                {
                                    ballastGroupsByPort[parPort][i].usedBy.Add(parUb2g.am);
                                }
                            }
                            else
                            {
                                // Creation of new ballastusageset for the match bits
                                ballastGroupsByPort[parPort][i].mask = ballastGroupsByPort[parPort][i].mask & ~mask2Set;

                                // The shrunk group is removed and reinserted after the loop
                                // because its ballast count drops and the list is kept sorted by
                                // size. It is not moved during the loop because the loop is still
                                // indexing the list.
                                delGroups.Add(ballastGroupsByPort[parPort][i]);
                                newGroups.Add(ballastGroupsByPort[parPort][i]);
                                // The split-off group starts with every user of the old group,
                                // since those functions used these bits too, plus the current
                                // function if it is not already there.
                                newBallastUsageData = new BallastUsageData();
                                newBallastUsageData.mask = mask2Set;
                                newBallastUsageData.port = parPort;
                                foreach (ActionMapping usedFunction in ballastGroupsByPort[parPort][i].usedBy)
                                {
                                    newBallastUsageData.usedBy.Add(usedFunction);
                                }

                                if (!newBallastUsageData.usedBy.Contains(parUb2g.am))
                                {
                                    newBallastUsageData.usedBy.Add(parUb2g.am);
                                }
                                newGroups.Add(newBallastUsageData);
                                // The loop runs backwards so that RemoveAt does not shift entries
                                // not yet checked. A ballast moves to the new group when its
                                // AddressMask shares a bit with the split-off part.
                                for (int j = ballastGroupsByPort[parPort][i].usedBallastsList.Count - 1; j >= 0; j--)
                                {
                                    if ((ballastGroupsByPort[parPort][i].usedBallastsList[j].AddressMask & mask2Set) != 0)
                                    {
                                        newBallastUsageData.usedBallastsList.Add(ballastGroupsByPort[parPort][i].usedBallastsList[j]);
                                        ballastGroupsByPort[parPort][i].usedBallastsList.RemoveAt(j);
                                    }
                                }

                            }
                        }

                        // if there are no more ballast insert, leave the loop.
                        // otherwise create a new BallastUsageSet and add it to array
                        parMask = restMask;
                        // Once every bit is placed, no further group can overlap, so the scan
                        // stops early.
                        if (parMask == 0)
                        {
                            break;
                        }
                    }

                    // Leftover bits belong to no existing group. The new group takes its ballasts
                    // from the function's own list for this port, matched by AddressMask.
                    if (parMask != 0)
                    {
                        newBallastUsageData = new BallastUsageData();
                        newBallastUsageData.mask = parMask;
                        newBallastUsageData.port = parPort;
                        newBallastUsageData.usedBy.Add(parUb2g.am);
                        newGroups.Add(newBallastUsageData);
                        foreach (Unit ballast in parUb2g.Ubp[parPort].UsedBallastsList)
                        {
                            if ((ballast.AddressMask & parMask) != 0)
                            {
                                newBallastUsageData.usedBallastsList.Add(ballast);
                            }
                        }
                    }

                    // Removal comes before insertion, so a shrunk group, which sits in both lists,
                    // ends up present exactly once in its new sorted place.
                    foreach (BallastUsageData dg in delGroups)
                    {
                        ballastGroupsByPort[parPort].Remove(dg);
                    }

                    // Sort to insert at right position
                    int position;
                    foreach (BallastUsageData ng in newGroups)
                    {
                        // Inserts before the first group with fewer ballasts, which keeps the list
                        // ordered largest first and places a new group after existing ones of
                        // equal size. Example: sizes 5, 3, 3, 1 and a new group of 3 give position
                        // 3.
                        position = 0;
                        foreach (BallastUsageData usageData in ballastGroupsByPort[parPort])
                        {
                            if (ng.NrOfBallasts() > usageData.NrOfBallasts())
                            {
                                break;
                            }
                            else
                            {
                                position++;
                            }
                        }

                        ballastGroupsByPort[parPort].Insert(position, ng);
                    }
                }
            }
        }
    }
    //-------------------------------------------------------------------
    // class BallastUsage
    //-------------------------------------------------------------------
    /// <summary>
    /// For each port there is a instance of UsedBallastsPort.
    /// </summary>
    public class BallastUsage
    {
        /// <summary>
        /// The mapping this usage belongs to; Add2List records it in the usedBy list of each group
        /// it touches.
        /// </summary>
        public ActionMapping am = null;
        private List<UsedBallastsPort> ubp = new List<UsedBallastsPort>();
        public List<UsedBallastsPort> Ubp { get => ubp; }
        //-------------------------------------------------------------------
        // BallastUsage()
        //-------------------------------------------------------------------
        public BallastUsage()
        {
            // Adds Port_Amount minus Port_A slots; callers index them by Unit.Port.
            for (int i = Common.Const.Port_A; i < Common.Const.Port_Amount; i++)
            {
                ubp.Add(new UsedBallastsPort());
            }
        }
    }
    //-------------------------------------------------------------------
    // class UsedBallastsPort
    //-------------------------------------------------------------------
    public class UsedBallastsPort
    {
        /// <summary>
        /// One bit per added unit, at bit number Unit.Address; units sharing an Address share a
        /// bit, so the mask can have fewer set bits than the list has units.
        /// </summary>
        private ulong usedBallastsMask = 0;
        private List<Unit> usedBallastsList = new List<Unit>();
        public ulong UsedBallastsMask { get => usedBallastsMask; }
        
        public List<Unit> UsedBallastsList { get => usedBallastsList; }

        /// <summary>
        /// Resets mask and list together so both keep describing the same units.
        /// </summary>
        public void Clear()
        {
            usedBallastsMask = 0;
            usedBallastsList.Clear();
        }

        public int Count()
        {
            return usedBallastsList.Count;
        }

        /// <summary>
        /// Uses List.Contains, so a unit already present leaves both the list and the mask
        /// unchanged.
        /// </summary>
        public bool AddBallast(Unit parUnit)
        {
            bool ret = false;

            // Ballast of ConfigurationInit are already added, so after including a region they would be double
            if (!usedBallastsList.Contains(parUnit))
            {
                usedBallastsList.Add(parUnit);
                usedBallastsMask |= 1ul << parUnit.Address;
            }

            return ret;
        }


    }
}
