using System;
using System.Collections.Generic;

namespace Professional
{
    /// <summary>
    /// One set of ballasts on one port that the same functions use (GroupV2 generation): the
    /// ballast mask, the DALI group it gets and the addresses built for it.
    /// </summary>
    public class BallastUsageData
    {
        public ulong mask = 0;
        public int port = 0;
        public int nr = 0;
        public int id = 0;
        public int daliGroupNumber = Common.Const.ValueInvalid;
        public List<int> oelAdr = new List<int>();
        public List<int> daliAdr = new List<int>();
        public List<Unit> usedBallastsList = new List<Unit>();
        public List<ActionMapping> usedBy = new List<ActionMapping>();

        public int NrOfBallasts()
        {
            return usedBallastsList.Count;
        }

        public int NrOfUsage()
        {
            return usedBy.Count;
        }
    }

    /// <summary>
    /// The ballast sets of every function, split per port.
    /// </summary>
    public class UsageSplitted
    {
        public Dictionary<ActionMapping, UsageSplittedActionMapping> lstAm = new Dictionary<ActionMapping, UsageSplittedActionMapping>();
    }

    /// <summary>
    /// The ballast sets of one function; holds an entry for every port.
    /// </summary>
    public class UsageSplittedActionMapping
    {
        public Dictionary<int, UsageSplittedPort> lstPort = new Dictionary<int, UsageSplittedPort>();

        public UsageSplittedActionMapping()
        {
            for (int i = Common.Const.Port_A; i < Common.Const.Port_Amount; i++)
            {
                lstPort.Add(i, new UsageSplittedPort());
            }
        }
    }

    /// <summary>
    /// The ballast sets of one function on one port, keyed by mask.
    /// </summary>
    public class UsageSplittedPort
    {
        public Dictionary<ulong, BallastUsageData> lstGroup = new Dictionary<ulong, BallastUsageData>();
    }
}
