/*
 * Assigns DALI groups to ballast sets shared by ActionMappings. AddGroup stores each distinct set
 * once, identified by its per-port masks, and keeps the list ordered by how many ballasts need a
 * group, largest first. Calculate walks that order and hands out group numbers per port from
 * Group_Min upward, so larger sets get groups before the numbers run out. For each set and port it
 * records the group number and both address forms, sets the group bit on every unit, and counts
 * the group in the port's resource state. Sets with one ballast on a port, or that arrive after
 * Group_Max is used up, are addressed ballast by ballast.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;

namespace Professional
{
    /// <summary>
    // Class for managing groups for Actionmappings based on their used ballasts
    // This results in usage of DALI groups which are assigned based on
    // the assigned group in the ActionMapping and its corresponding ballasts
    // These ActionMappings may be in different rooms
    /// </summary>
    public class DaliGroupManagerV1
    {
        /// <summary>
        /// Kept sorted by GetBallastsInGroup in descending order by AddGroup's insertion, and
        /// Calculate depends on that order.
        /// </summary>
        public List<UsedGroup> usedBallastsGroupList = new List<UsedGroup>();

        /// <summary>
        /// Clear dali group information existing in list so far
        /// </summary>
        public void Clear()
        {
            // Drops all collected sets, so the next Calculate assigns groups only to sets added
            // afterwards.
            usedBallastsGroupList.Clear();
        }

        /// <summary>
        /// Calculate the needed DALI groups for all ActionMappings in the
        /// current configuration
        /// </summary>
        /// <param name="parConfig">Configuration</param>
        public void Calculate(Configuration parConfig)
        {
            int i, j, k;
            // Next free group number for each port. Ports are numbered independently, so the same
            // number can be used on different ports.
            int[] lGroupNr = new int[ Const.Port_Amount ];

            for (i = 0; i < Const.Port_Amount; i++)
            {
                lGroupNr[i] = Const.Group_Min;
            }

            foreach (UsedGroup lUBGL in usedBallastsGroupList)
            {
                for (i = 0; i < Const.Port_Amount; i++)
                {
                    // Places the port number into the port bits of an OEL address, ORed into every
                    // address built for this port.
                    j = (i & Const.Port_Mask) << Const.Oel_Port_Shift;

                    switch (lUBGL.UsedBallastsInfoList[i].usedBallastsCnt)
                    {
                        // No ballasts on this port: no group and no addresses.
                        case 0:
                            lUBGL.UsedBallastsInfoList[i].daliGroupNumber = Const.ValueInvalid;
                            lUBGL.UsedBallastsInfoList[i].oelAdr.Clear();
                            lUBGL.UsedBallastsInfoList[i].daliAdr.Clear();
                            break;
                        // A single ballast needs no group and gets only its own addresses.
                        case 1:
                            lUBGL.UsedBallastsInfoList[i].daliGroupNumber = Const.ValueInvalid;
                            lUBGL.UsedBallastsInfoList[i].oelAdr.Clear();
                            lUBGL.UsedBallastsInfoList[i].daliAdr.Clear();
                            if (lUBGL.Ub != null)
                            {
                                foreach (Unit lUnit in lUBGL.Ub.GetUsedBallastsList(i))
                                {
                                    k = lUnit.Address & Const.Oel_Adr_Mask;
                                    k |= j;
                                    lUBGL.UsedBallastsInfoList[i].oelAdr.Add(k);
                                    // DALI address byte for a short address with the low bit set:
                                    // address 5 gives (5 << 1) | 1 = 0x0B.
                                    lUBGL.UsedBallastsInfoList[i].daliAdr.Add((lUnit.Address << 1) | 0x01);
                                }
                            }
                            break;
                        default:
                            // The group is counted even when no number is left, so the Used count
                            // reflects demand. Group has no limit, so it is never shown as out of
                            // range.
                            parConfig.DaliRes.lstRes[i].AddValue(1, DaliResourceState.ValueType.Group);

                            if (lGroupNr[i] <= Const.Group_Max)
                            {

                                lUBGL.UsedBallastsInfoList[i].daliGroupNumber = lGroupNr[i];

                                // OEL address for the group: group number, port bits and the
                                // Oel_Group flag.
                                k = lGroupNr[i] & Const.Oel_Adr_Mask;
                                k |= j;
                                k |= Const.Oel_Group;
                                lUBGL.UsedBallastsInfoList[i].oelAdr.Add(k);

                                // DALI group address byte with the top bit and low bit set: group
                                // 3 gives (3 << 1) | 1 | 0x80 = 0x87.
                                lUBGL.UsedBallastsInfoList[i].daliAdr.Add((lGroupNr[i] << 1) | 0x01 | 0x80);

                                if (lUBGL.Ub != null)
                                {
                                    foreach (Unit lUnit in lUBGL.Ub.GetUsedBallastsList(i))
                                    {
                                        // Sets the bit for this group in each unit's group mask:
                                        // group 3 sets 1 << 3 = 8.
                                        lUnit.group |= (1 << lGroupNr[i]);
                                    }
                                }

                                lGroupNr[i]++;
                            }
                            else
                            {
                                // Group numbers are used up on this port, so each ballast of the
                                // set is addressed individually, as in the single-ballast case.
                                if (lUBGL.Ub != null)
                                {
                                    foreach (Unit lUnit in lUBGL.Ub.GetUsedBallastsList(i))
                                    {
                                        k = lUnit.Address & Const.Oel_Adr_Mask;
                                        k |= j;
                                        lUBGL.UsedBallastsInfoList[i].oelAdr.Add(k);
                                        lUBGL.UsedBallastsInfoList[i].daliAdr.Add((lUnit.Address << 1) | 0x01);
                                    }
                                }
                            }
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// Add UsedGroup to list to be processed later e.g. the content of an ActionMapping
        /// </summary>
        /// <param name="parUsedBallasts">Usedballasts</param>
        public UsedGroup AddGroup(Usedballasts parUsedBallasts)
        {
            UsedGroup retval = null;
            int i;
            int lInsertPos = 0;
            int lActGroupListCnt = 0;

            // A set with identical masks on every port is reused, so mappings sharing ballasts
            // share one group.
            foreach (UsedGroup lUBGL in usedBallastsGroupList)
            {
                if (lUBGL.ContainsGroup(parUsedBallasts))
                {
                    retval = lUBGL;
                    break;
                }
            }

            if (retval == null)
            {
                retval = new UsedGroup();
                retval.AddBallasts(parUsedBallasts);

                //Insert values in order of list element size
                lInsertPos = 0;
                // The new set is inserted after every set of equal or greater size: with existing
                // sizes 5, 3, 3, 1 and a new 3, it goes to position 3, so equal sizes keep arrival
                // order.
                lActGroupListCnt = retval.GetBallastsInGroup(); 

                for (i = 0; i < usedBallastsGroupList.Count; i++)
                {
                    if (usedBallastsGroupList[i].GetBallastsInGroup() >= lActGroupListCnt)
                    {
                        lInsertPos++;
                    }
                    else
                    {
                        break;
                    }
                }

                usedBallastsGroupList.Insert(lInsertPos, retval);
            }

            return retval;
        }
    }
}
