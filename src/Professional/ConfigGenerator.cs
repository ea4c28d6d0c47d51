/*
 * Defines three plain data holders with public fields and defaults. ActionLoopInfo has three
 * integers. ConditionFctState has a state and stateMask pair, a variable name and two string
 * lists. ConfigGeneratorRegulation pairs an action id with a list of coupler units and a
 * configGeneratorEntry.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Professional
{
    //-------------------------------------------------------------------
    // class ActionLoopInfo
    //-------------------------------------------------------------------
    public class ActionLoopInfo
    {
        public int action2JumpTo = 0;
        public int actionFrom = 0;
        public int loopCount = 0;

        public ActionLoopInfo()
        {

        }
    }
    //-------------------------------------------------------------------
    // class ConditionFctState
    //-------------------------------------------------------------------
    public class ConditionFctState
    {
        public int state = 0;
        public int stateMask = 0;
        public string var = string.Empty;
        public List<string> lstEqual = new List<string>();
        public List<string> lstNotEqual = new List<string>();

        public ConditionFctState()
        {

        }

    }

    //-------------------------------------------------------------------
    // class ConfigGeneratorRegulation
    //-------------------------------------------------------------------
    public class ConfigGeneratorRegulation
    {
        public action.ActionId regulation = action.ActionId.None;
        public List<Unit> regulationCouplerLst = new List<Unit>();
        public configGeneratorEntry cfe = null;

        /// <summary>
        /// Starts with regulation ActionId.None, an empty coupler list and no entry.
        /// </summary>
        public ConfigGeneratorRegulation()
        {
            regulation = action.ActionId.None;
            regulationCouplerLst.Clear();
            cfe = null;
        }

    }
}
