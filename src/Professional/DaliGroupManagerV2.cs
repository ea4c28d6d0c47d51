using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;

namespace Professional
{
    /// <summary>
    // Class for managing groups for Actionmappings based on UnitInRoomGroup
    // This results in usage of DALI groups which are assigned based on
    // the assigned group in the ActionMapping and its corresponding ballasts
    // These ActionMappings may be in different rooms
    /// </summary>
    public class DaliGroupManagerV2
    {
        /// <summary>
        /// Derives ballast groups from the ballasts listed in each action mapping's room groups.
        /// </summary>
        public Ballasts2Group b2g = new Ballasts2Group();

        /// <summary>
        /// Clear dali group information existing in list so far
        /// </summary>
        public void Clear()
        {
            b2g.Clear();
        }

        /// <summary>
        /// Add Groups constituted by ballasts for all ActionMappings
        /// </summary>
        /// <param name="parConfig">Configuration</param>
        public void AddGroups(Configuration parConfig)
        {
            // Rebuilt from scratch on every call; Split must follow every AddUsage before
            // Calculate reads BallastGroupsByPort.
            b2g.Clear();

            List<Unit> ubgl = new List<Unit>();

            // add groups
            foreach (ActionMapping am in parConfig.AmList)
            {
                // The list is reused for every mapping, so AddUsage must not keep a reference to
                // it.
                ubgl.Clear();

                foreach (UnitInRoomGroup uirg in am.Groups)
                {
                    if (uirg.grp != null)
                    {
                        foreach (Unit ub in uirg.grp.Ballasts)
                        {
                            switch (ub.GetState())
                            {
                                // only consider ballasts that are functioning resp. will be connected
                                case Unit.unitState.Enabled:
                                case Unit.unitState.Failure:
                                case Unit.unitState.InvalidFirmwareVersion:
                                    ubgl.Add(ub);
                                    break;
                            }
                        }
                    }
                }

                b2g.AddUsage(am, ubgl);
            }

            // split ballast groups 
            b2g.Split();
        }

        /// <summary>
        /// Calculate the needed DALI groups for all ActionMappings in the
        /// current configuration
        /// </summary>
        /// <param name="parConfig">Configuration</param>
        public void Calculate(Configuration parConfig)
        {
            // Same address and group numbering as DaliGroupManagerV1.Calculate, but driven by the
            // split per-port ballast groups.
            int i, j, k;
            int[] lGroupNr = new int[Const.Port_Amount];

            for (i = 0; i < Const.Port_Amount; i++)
            {
                lGroupNr[i] = Const.Group_Min;
            }

            // Ports below Port_A are skipped.
            for (i = Const.Port_A; i < Const.Port_Amount; i++)
            {
                foreach (BallastUsageData parBallastUsageData in b2g.BallastGroupsByPort[i])
                {
                    j = (i & Const.Port_Mask) << Const.Oel_Port_Shift;

                    switch (parBallastUsageData.NrOfBallasts())
                    {
                        case 0:
                            parBallastUsageData.daliGroupNumber = Const.ValueInvalid;
                            parBallastUsageData.oelAdr.Clear();
                            parBallastUsageData.daliAdr.Clear();
                            break;
                        case 1:
                            parBallastUsageData.daliGroupNumber = Const.ValueInvalid;
                            parBallastUsageData.oelAdr.Clear();
                            parBallastUsageData.daliAdr.Clear();
                            foreach (Unit lUnit in parBallastUsageData.usedBallastsList)
                            {
                                k = lUnit.Address & Const.Oel_Adr_Mask;
                                k |= j;
                                parBallastUsageData.oelAdr.Add(k);
                                parBallastUsageData.daliAdr.Add((lUnit.Address << 1) | 0x01);
                            }
                            break;
                        default:
                            // Each multi-ballast group adds one to the port's group count, even
                            // when no group number is left for it.
                            parConfig.DaliRes.lstRes[i].AddValue(1, DaliResourceState.ValueType.Group);

                            if (lGroupNr[i] <= Const.Group_Max)
                            {

                                parBallastUsageData.daliGroupNumber = lGroupNr[i];

                                k = lGroupNr[i] & Const.Oel_Adr_Mask;
                                k |= j;
                                k |= Const.Oel_Group;
                                parBallastUsageData.oelAdr.Add(k);

                                // Group addressing byte with bit 7 set: group 0 gives 0x81.
                                parBallastUsageData.daliAdr.Add((lGroupNr[i] << 1) | 0x01 | 0x80);

                                foreach (Unit lUnit in parBallastUsageData.usedBallastsList)
                                {
                                    lUnit.group |= (1 << lGroupNr[i]);
                                }

                                lGroupNr[i]++;
                            }
                            else
                            {
                                foreach (Unit lUnit in parBallastUsageData.usedBallastsList)
                                {
                                    k = lUnit.Address & Const.Oel_Adr_Mask;
                                    k |= j;
                                    parBallastUsageData.oelAdr.Add(k);
                                    parBallastUsageData.daliAdr.Add((lUnit.Address << 1) | 0x01);
                                }
                            }
                            break;
                    }
                }
            }

            b2g.Dump(parConfig);
        }

        /// <summary>
        /// Get Groups of Ballasts used by ActionMapping
        /// </summary>
        /// <param name="parActionMapping"></param>
        /// <returns></returns>
        public BallastUsage GetUsage(ActionMapping parActionMapping)
        {
            BallastUsage retVal = null;

            retVal = b2g.GetUsage(parActionMapping);

            return retVal;
        }

        /// <summary>
        /// Get Groups of Ballasts used by ActionMapping
        /// </summary>
        /// <param name="parActionMapping"></param>
        /// <returns></returns>
        public UsageSplittedActionMapping GetUsageSplitted(ActionMapping parActionMapping)
        {
            UsageSplittedActionMapping retVal = null;

            retVal = b2g.GetUsageSplitted(parActionMapping);

            return retVal;
        }
    }
}
