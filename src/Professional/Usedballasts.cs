/*
 * Holds the ballasts one function or group drives per port and builds the variable and event names
 * generated for it. A single static GenerationType decides the storage: GroupV1 keeps its own list
 * of UsedBallastsPort, GroupV2 uses the ports of BallastsUsage, and every accessor, AddBallast and
 * Clear switch on it. SetName sets the prefixes that GetVarName and GetEvName extend with a type
 * suffix and an optional postfix. isEqual and isOverlapping compare two instances through their
 * per-port masks.
 */
using System;
using System.Collections.Generic;

namespace Professional
{
    //-------------------------------------------------------------------
    // class Usedballasts
    //-------------------------------------------------------------------
    public class Usedballasts
    {
        /// <summary>
        /// Selects where per-port ballasts are stored; every accessor reads it through OelCreation.
        /// </summary>
        public enum GenerationType
        {
            GroupV1,
            GroupV2
        }

        /// <summary>
        /// Chooses the suffix or full name built by GetVarName and GetEvName. In GetVarName, Timer
        /// and SceneStepping add no suffix. In GetEvName, only Pir, Timer and Regulation add one.
        /// </summary>
        public enum VarType
        {
            BallastList,
            Button,
            Regulation,
            Pir,
            SetPoint,
            GotoLightlevelStore,
            SceneStepping,
            Timer,
            BallastListMultiple
        }

        /// <summary>
        /// No method here adds to this list; Clear empties it, and the getter hands out the list
        /// itself.
        /// </summary>
        private List<string> regFunc2Stop = new List<string>();
        public List<string> RegFunc2Stop { get => regFunc2Stop; }

        /// <summary>
        /// Static, so every instance uses the same storage mode; the property has no setter.
        /// </summary>
        private static Usedballasts.GenerationType oelCreation = Usedballasts.GenerationType.GroupV1;
        public static Usedballasts.GenerationType OelCreation { get => oelCreation; }
        /// <summary>
        /// Must be set before GetEvName is called with VarType.Regulation, which reads its
        /// RegulationType.
        /// </summary>
        public Regulation regSettings = null;
        public string name = string.Empty;
        private string varName = string.Empty;
        private string evName = string.Empty;
        private string postFix = string.Empty;
        public bool pir = false;
        /// <summary>
        /// GroupV1 storage, recreated by Clear with Port_Amount slots.
        /// </summary>
        private List<UsedBallastsPort> ubp = new List<UsedBallastsPort>();
        public List<UsedBallastsPort> Ubp { get => ubp; }

        UsedGroup daliGroup = null;
        public UsedGroup DaliGroup { get => daliGroup; set => daliGroup = value; }

        /// <summary>
        /// GroupV2 storage; Clear replaces it with a fresh BallastUsage.
        /// </summary>
        private BallastUsage ballastsUsage = null;
        public BallastUsage BallastsUsage { get => ballastsUsage; set => ballastsUsage = value; }

        private UsageSplittedActionMapping ballastsUsageSplitted = null;
        public UsageSplittedActionMapping BallastsUsageSplitted { get => ballastsUsageSplitted; set => ballastsUsageSplitted = value; }

        //-------------------------------------------------------------------
        // Usedballasts()
        //-------------------------------------------------------------------
        public Usedballasts()
        {
            // Clear sets up the port storage for the current mode, so a new instance can take
            // ballasts at once.
            Clear();
        }

        /// <summary>
        /// In GroupV2 this reads BallastsUsage, so that property must not have been set to null
        /// through its setter.
        /// </summary>
        public int GetPortCnt()
        {
            int ret = 0;

            switch (OelCreation)
            {
                case Professional.Usedballasts.GenerationType.GroupV1:
                    ret = ubp.Count;
                    break;
                case GenerationType.GroupV2:
                    ret = this.BallastsUsage.Ubp.Count;
                    break;
            }

            return ret;
        }

        public List<Unit> GetUsedBallastsList(int parPort)
        {
            List<Unit> list = null;

            switch (OelCreation)
            {
                case Professional.Usedballasts.GenerationType.GroupV1:
                    list = ubp[parPort].UsedBallastsList;
                    break;
                case GenerationType.GroupV2:
                    list = this.BallastsUsage.Ubp[parPort].UsedBallastsList;
                    break;
            }

            return list;
        }

        /// <summary>
        /// Bit n is set when a ballast with Address n was added on that port.
        /// </summary>
        public UInt64 GetUsedBallastsMask(int parPort)
        {
            UInt64 ret = 0;

            switch (OelCreation)
            {
                case Professional.Usedballasts.GenerationType.GroupV1:
                    ret = ubp[parPort].UsedBallastsMask;
                    break;
                case GenerationType.GroupV2:
                    ret = this.BallastsUsage.Ubp[parPort].UsedBallastsMask;
                    break;
            }

            return ret;
        }

        //-------------------------------------------------------------------
        // AddBallast()
        //-------------------------------------------------------------------
        public bool AddBallast(Unit parUnit)
        {
            bool ret = false;

            if (parUnit != null)
            {
                // Only units in state Enabled or Failure are added. Any other state, a null unit
                // or a Port outside the storage leaves everything unchanged and returns false.
                if (parUnit.GetState() == Unit.unitState.Enabled || parUnit.GetState() == Unit.unitState.Failure)
                {
                    switch (OelCreation)
                    {
                        case Professional.Usedballasts.GenerationType.GroupV1:
                            if (ubp.Count > parUnit.Port)
                            {
                                ret = ubp[parUnit.Port].AddBallast(parUnit);
                            }
                            break;
                        case GenerationType.GroupV2:
                            if (this.BallastsUsage != null && this.BallastsUsage.Ubp.Count > parUnit.Port)
                            {
                                ret = this.BallastsUsage.Ubp[parUnit.Port].AddBallast(parUnit);
                            }
                            break;
                    }
                }
            }

            return ret;
        }

        //-------------------------------------------------------------------
        // Clear()
        //-------------------------------------------------------------------
        public void Clear()
        {
            regSettings = null;
            regFunc2Stop.Clear();
            // Only the storage of the current mode is rebuilt. In GroupV1 the old port objects are
            // dropped rather than cleared, so lists handed out earlier keep their ballasts.
            switch (OelCreation)
            {
                case Professional.Usedballasts.GenerationType.GroupV1:
                    this.ubp.Clear();
                    for (int i = 0; i < Common.Const.Port_Amount; i++)
                    {
                        ubp.Add(new UsedBallastsPort());
                    }
                    break;
                case GenerationType.GroupV2:
                    this.ballastsUsage = new BallastUsage();
                    break;
            }
        }

        //-------------------------------------------------------------------
        // SetName()
        //-------------------------------------------------------------------
        public void SetName(string parPostFix)
        {
            // Example: postfix "7" gives name ub_7 and variable prefix $global_group_7, and the
            // event prefix comes from ConfigGenerator.GetEventListName("group_7"). Call this
            // before GetVarName or GetEvName; otherwise they start from empty prefixes.
            postFix = parPostFix;
            name = "ub_" + parPostFix;
            varName = "$global_group_" + parPostFix;
            evName = ConfigGenerator.GetEventListName("group_" + parPostFix);
        }

        //-------------------------------------------------------------------
        // getEvName()
        //-------------------------------------------------------------------
        public string GetEvName(Usedballasts.VarType parVarType, ActionMapping parAm)
        {
            // The postfix is the id of the mapping's condition, or empty when there is no mapping
            // or no condition, so mappings without a condition share one name.
            string cond = string.Empty;

            if (parAm != null && parAm.cond != null)
            {
                cond = parAm.cond.Id;
            }

            return GetEvName(parVarType, cond);
        }

        private string GetEvName(Usedballasts.VarType parVarType, string parPostFix)
        {
            // Example: event prefix E, VarType.Timer and postfix c1 build E_Timer_c1, which then
            // goes through CleanUpOelName. A null or empty postfix adds nothing, not even the
            // underscore.
            string name = evName + "_";

            switch (parVarType)
            {
                case Professional.Usedballasts.VarType.Pir:
                    name += "Pir";
                    break;
                case Professional.Usedballasts.VarType.Timer:
                    name += "Timer";
                    break;
                case Professional.Usedballasts.VarType.Regulation:
                    // Throws if regSettings is null.
                    name += regSettings.RegulationType;
                    break;
                default:
                    break;
            }

            if (parPostFix != null)
            {
                if (parPostFix.Length > 0)
                {
                    name += "_";
                    name += parPostFix;
                }
            }

            name = ConfigGenerator.CleanUpOelName(name);

            return name;
        }

        //-------------------------------------------------------------------
        // getVarName()
        //-------------------------------------------------------------------
        public string GetVarName(Usedballasts.VarType parVarType, ActionMapping parAm)
        {
            string postFix = string.Empty;

            if (parAm != null && parAm.cond != null)
            {
                postFix = parAm.cond.Id;
            }

            return GetVarName(parVarType, postFix);
        }

        /// <summary>
        /// Same as passing an empty postfix, so neither an underscore nor a postfix is appended.
        /// </summary>
        public string GetVarName(Usedballasts.VarType parVarType)
        {
            return GetVarName(parVarType, "");
        }

        public string GetVarName(Usedballasts.VarType parVarType, string parPostFix)
        {
            // Example: prefix $global_group_7, VarType.BallastList and postfix c1 build
            // $global_group_7_BalLst_c1 before CleanUpOelName. Timer and SceneStepping add no
            // suffix, so their names end in the underscore or go straight on to the postfix.
            string name = varName + "_";

            switch (parVarType)
            {
                // These two cases discard the group prefix. The store name uses the postfix from
                // SetName, and the set-point name is identical for every instance unless a postfix
                // is given.
                case Professional.Usedballasts.VarType.GotoLightlevelStore:
                    name = "$persistent_Level_" + this.postFix + "_";
                    name += "Store";
                    break;
                case Professional.Usedballasts.VarType.SetPoint:
                    name = "$persistent_SetPoint";
                    break;
                case Professional.Usedballasts.VarType.BallastList:
                    name += "BalLst";
                    break;
                case Professional.Usedballasts.VarType.BallastListMultiple:
                    name += "BalLstMul";
                    break;
                case Professional.Usedballasts.VarType.Button:
                    name += "Button";
                    break;
                case Professional.Usedballasts.VarType.Regulation:
                    name += "Regulation";
                    break;
                case Professional.Usedballasts.VarType.Pir:
                    name += "Pir";
                    break;
            }

            if (parPostFix != null)
            {
                if (parPostFix.Length > 0)
                {
                    name += "_";
                    name += parPostFix;
                }
            }

            name = ConfigGenerator.CleanUpOelName(name);

            return name;
        }

        //-------------------------------------------------------------------
        // isEqual()
        //-------------------------------------------------------------------
        /// <summary>
        /// Two Ballast-lists are equal if they have the same number of ports
        /// and the used ballast masks of all ports are identical.
        /// </summary>
        //-------------------------------------------------------------------
        public bool isEqual(Usedballasts parBallastList)
        {
            bool ret = false;
            int i = 0;

            // Compares masks only, so two instances holding different Unit objects with the same
            // addresses count as equal; different port counts never do.
            if (GetPortCnt() == parBallastList.GetPortCnt())
            {
                ret = true;

                for (i = 0; i < GetPortCnt(); i++)
                {
                    if (GetUsedBallastsMask(i) != parBallastList.GetUsedBallastsMask(i))
                    {
                        ret = false;
                        break;
                    }
                }
            }

            return ret;
        }

        //-------------------------------------------------------------------
        // isOverlapping()
        //-------------------------------------------------------------------
        /// <summary>
        /// Overlapping, if at least one bit is the same.
        /// </summary>
        //-------------------------------------------------------------------
        public bool isOverlapping(Usedballasts parBallastList)
        {
            bool ret = false;
            int i = 0;

            // Loops over this instance's port count, so parBallastList needs at least as many
            // ports. An instance with no ballasts never overlaps.
            for (i = 0; i < GetPortCnt(); i++)
            {
                if ((GetUsedBallastsMask(i) & parBallastList.GetUsedBallastsMask(i)) != 0)
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }

    }
}
