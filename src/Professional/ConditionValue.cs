/*
 * Holds runtime values for a condition. ConditionValue ties a Condition to a list of
 * ConditionItemValue, each of which pairs a ConditionItem with a CouplerEvent state that starts as
 * None.
 */
using System.Collections.Generic;

namespace Professional
{
    public class ConditionItemValue
    {
        string id = string.Empty;
        ConditionItem ci = null;
        CouplerEvent couplerState = CouplerEvent.None;

        public ConditionItemValue()
        {
            // Common.Global.data must exist before construction; CreateUniqueId fills id through
            // the ref parameter, passing this class's id constant.
            Common.Global.data.CreateUniqueId(ref id, Common.Const.CLASS_ID_conditionItemValue);
        }

        public ConditionItem Ci { get => ci; set => ci = value; }
        public string Id { get => id; }
        public CouplerEvent CouplerState { get => couplerState; set => couplerState = value; }
    }

    public class ConditionValue
    {
        public Condition cond = null;
        public List<ConditionItemValue> condItemValues = new List<ConditionItemValue>();
        string id = string.Empty;

        public ConditionValue()
        {
            Common.Global.data.CreateUniqueId(ref id, Common.Const.CLASS_ID_conditionValue);
        }

        public Condition Cond { get => cond; }
        public List<ConditionItemValue> CondItemValues { get => condItemValues; }
        public string Id { get => id; }
    }
}
