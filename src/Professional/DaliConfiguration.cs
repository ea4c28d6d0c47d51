/*
 * Tracks how much DALI capacity a configuration uses. DaliResource owns the scene and group
 * managers, a deduplicated list of used-ballast sets, and one DaliResourceState per port plus a
 * final entry for all ports together. Each DaliResourceState holds seven DaliResourceStateValue
 * slots, indexed by its ValueType enum. Each slot stores boxed used, limit and initial values as
 * int or double, and the limit's type decides how the arithmetic unboxes. Callers add or subtract
 * usage per slot, then read Used, Available or Max values, text colors and out-of-range status for
 * display. UsedGroup and UsedGroupInfo record, per port, a ballast mask, a count and the DALI
 * group and addresses computed for that set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing;

namespace Professional
{
    /// <summary>
    // Class for managing the used dali resources
    // based on the current configuration
    /// </summary>
    public class DaliResource
    {
        /// <summary>
        /// Cleared by Init together with both group managers, so scene data never outlives a
        /// recalculation of the other resources.
        /// </summary>
        private DaliSceneManager sceneManager = new DaliSceneManager();
        public DaliSceneManager SceneManager
        {
            get { return sceneManager; }
        }

        private DaliGroupManagerV1 groupManagerV1 = new DaliGroupManagerV1();
        public DaliGroupManagerV1 GroupManagerV1
        {
            get { return groupManagerV1; }
        }

        private DaliGroupManagerV2 groupManagerV2 = new DaliGroupManagerV2();
        public DaliGroupManagerV2 GroupManagerV2
        {
            get { return groupManagerV2; }
        }

        // List of all used ballasts from all ports
        private List<Usedballasts> usedballastsList = new List<Usedballasts>();
        /// <summary>
        /// The live list is returned, not a copy; an entry's name equals its position only as long
        /// as entries are added solely through addUsedBallastList and none are removed.
        /// </summary>
        public List<Usedballasts> lstUsedBallasts
        {
            get { return usedballastsList; }
        }

        // List of resources<br />
        // first entries: resources used per port<br />
        // last entry: resources used in total
        private List<DaliResourceState> daliResourceState = new List<DaliResourceState>();
        /// <summary>
        /// Holds Port_Amount per-port entries followed by one total entry, so its count is
        /// Port_Amount + 1. Init relies on this order when it passes true only for the last index.
        /// </summary>
        public List<DaliResourceState> lstRes
        {
            get { return daliResourceState; }
        }

        public DaliResource()
        {
            // One state per port, built with per-port limits.
            for (int i = 0; i < Common.Const.Port_Amount; i++)
            {
                DaliResourceState res = new DaliResourceState(false);
                lstRes.Add(res);
            }

            // The last entry is built with limits multiplied by the port count.
            DaliResourceState totalRes = new DaliResourceState(true);
            lstRes.Add(totalRes);

            // The DaliResourceState constructor sets only Init and Max values and leaves Used
            // unset (null). Init's Reset sets Used to 0 or 0.0, without which AddValue would fail
            // when it unboxes null.
            Init();
        }

        /// <summary>
        /// Add Ballast usage entry
        /// </summary>
        /// <param name="parBallastList">Ballast list</param>
        /// <returns></returns>
        public Usedballasts addUsedBallastList(Usedballasts parBallastList)
        {
            // Returns the existing entry that isEqual to the argument, merging the argument's
            // flags into it, or appends the argument as a new entry. Callers should keep the
            // returned instance, because it may not be the one they passed in.
            Usedballasts retval = null;

            for (int i = 0; i < usedballastsList.Count; i++)
            {
                if (usedballastsList[i].isEqual(parBallastList))
                {
                    retval = usedballastsList[i];

                    // A merge can raise pir to true but never clears it.
                    if (parBallastList.pir == true)
                    {
                        usedballastsList[i].pir = parBallastList.pir;
                    }

                    // regSettings is replaced only by a non-null value, so an existing setting
                    // survives a merge with an entry that has none.
                    if (parBallastList.regSettings != null)
                    {
                        usedballastsList[i].regSettings = parBallastList.regSettings;
                    }

                    break;
                }
            }

            if (retval == null)
            {
                // The name is the count before the add, so it equals the new index: with 3 entries
                // present the new one is named "3".
                parBallastList.SetName(usedballastsList.Count.ToString());
                usedballastsList.Add(parBallastList);
                retval = parBallastList;
            }

            return retval;
        }

        /// <summary>
        /// Get index of ballast usage for a given name
        /// </summary>
        /// <param name="parName"></param>
        /// <returns></returns>
        public int usedBallastIndexGet(string parName)
        {
            // Linear search returning the first entry whose name matches, or -1. It does not
            // assume the name encodes the index.
            int retval = -1;

            for (int i = 0; i < usedballastsList.Count; i++)
            {
                if (usedballastsList[i].name == parName)
                {
                    retval = i;
                    break;
                }
            }

            return retval;
        }

        /// <summary>
        /// Get Ballast usage for a given name
        /// </summary>
        /// <param name="parName"></param>
        /// <returns></returns>
        public Usedballasts usedBallastGet(string parName)
        {
            // Returns null when no entry has the name.
            int lIndex;
            Usedballasts retval = null;

            lIndex = usedBallastIndexGet(parName);
            if (lIndex != -1)
            {
                retval = usedballastsList[lIndex];
            }

            return retval;
        }

        /// <summary>
        /// Also runs from the constructor. It empties the ballast list and the managers, then
        /// resets every resource state's Used and Max values.
        /// </summary>
        public void Init()
        {
            usedballastsList.Clear();

            groupManagerV1.Clear();
            groupManagerV2.Clear();

            sceneManager.Clear();

            for (int i = 0; i < lstRes.Count; i++)
            {
                // Only the last entry is reset as the total, so its limits are Port_Amount times
                // the per-port limits.
                lstRes[i].Reset((i == lstRes.Count - 1));
            }
        }
    }

    /// <summary>
    /// Single value for DALI Limit for resource handling
    /// </summary>
    public class DaliResourceStateValue
    {
        /// <summary>
        /// Available is never stored; it is derived from Max and Used. GetValue has no Init case,
        /// so asking for Init returns null.
        /// </summary>
        public enum ValueMode
        {
            Used = 0,       // Currently used
            Available,      // Limit - Current used
            Max,            // Limit
            Init            // Init Value
        }

        /// <summary>
        /// Boxed values whose type must match the limit's: AddValue, SubValue and Available unbox
        /// by max's type, so an int passed to a double slot throws InvalidCastException.
        /// </summary>
        private object value;           // Currently Used
        private object max;             // Userd Limit
        private object init;            // Initial value to be used for Reset

        /// <summary>
        /// Colors reported for a value within range and out of range; the defaults are black and
        /// red.
        /// </summary>
        private Color colValid = Color.Black;
        private Color colNotValid = Color.Red;

        /// <summary>
        /// Acts only for Used mode, and resets the used value to init when init is set and boxed as
        /// the same type as max. Other modes are ignored. max must already be set.
        /// </summary>
        public void ClearValue(ValueMode parValueMode)
        {
            if (parValueMode == ValueMode.Used)
            {
                if ((init != null) && (init.GetType() == max.GetType()))
                {
                    SetValue(init, ValueMode.Used);
                }
            }
        }

        /// <summary>
        /// Set given value to corresponding value struct
        /// </summary>
        /// <param name="v"></param>
        /// <param name="parValueMode"></param>
        public void SetValue(object v, ValueMode parValueMode)
        {
            // Used, Max and Init store the given object as is. Available instead sets the used
            // value from a given free amount.
            switch (parValueMode)
            {
                case ValueMode.Used:
                    value = v;
                    break;
                case ValueMode.Max:
                    max = v;
                    break;
                case ValueMode.Init:
                    init = v;
                    break;
                // Used becomes max minus the free amount: with max 64 and v 10, used becomes 54.
                // An unlimited max (MaxValue) sets used to max itself.
                case ValueMode.Available:
                    if (max.GetType() == typeof(double))
                    {
                        if ((double)max != double.MaxValue)
                        {
                            value = (double)max - (double)v;
                        }
                        else
                        {
                            value = (double)max;
                        }
                    }
                    else
                    {
                        if ((int)max != int.MaxValue)
                        {
                            value = (int)max - (int)v;
                        }
                        else
                        {
                            value = (int)max;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Set initial value
        /// </summary>
        public void InitValue()
        {
            // Same effect as ClearValue(Used): a missing init, or one whose type differs from max,
            // leaves the value untouched.
            if (init != null)
            {
                if (max.GetType() == init.GetType())
                {
                    value = init;
                }
            }
        }

        /// <summary>
        /// Add given value to actual used value
        /// </summary>
        /// <param name="v"></param>
        public void AddValue(object v)
        {
            // The current value must already be boxed with max's type; after Reset it is 0 or 0.0.
            if (max.GetType() == typeof(double))
            {
                value = (double)value + (double)v;
            }
            else
            {
                value = (int)value + (int)v;
            }
        }

        /// <summary>
        /// Subtract given value to actual used value
        /// </summary>
        /// <param name="v"></param>
        public void SubValue(object v)
        {
            // No clamping is applied: subtracting 3 from 2 gives -1, which isOutOfRange then
            // reports.
            if (max.GetType() == typeof(double))
            {
                value = (double)value - (double)v;
            }
            else
            {
                value = (int)value - (int)v;
            }
        }

        /// <summary>
        /// Set Color for textbox of corresponding type
        /// </summary>
        /// <param name="parColor"></param>
        /// <param name="parValid">True - valid value / False - value out of range</param>
        public void SetTextColor(Color parColor, bool parValid)
        {
            // Sets the color for one of the two states only, leaving the other as it was.
            if (parValid)
            {
                colValid = parColor;
            }
            else
            {
                colNotValid = parColor;
            }
        }

        /// <summary>
        /// Get color for textbox of corresponding type
        /// </summary>
        /// <param name="parValid">True - valid value / False - value out of range</param>
        /// <returns></returns>
        public Color GetTextColor(bool parValid)
        {
            if (parValid)
            {
                return colValid;
            }
            else
            {
                return colNotValid;
            }
        }

        /// <summary>
        /// Get value of corrensponding value in struct
        /// </summary>
        /// <param name="parValueMode"></param>
        /// <returns></returns>
        public object GetValue(ValueMode parValueMode)
        {
            // Returns null for Init mode.
            object retval = null;

            switch (parValueMode)
            {
                case ValueMode.Used:
                    retval = value;
                    break;
                case ValueMode.Max:
                    retval = max;
                    break;
                case ValueMode.Available:
                    // Available is max minus used: with max 64 and used 70 it is -6. An unlimited
                    // max returns max itself, which GetValueString shows as ∞.
                    if (max.GetType() == typeof(double))
                    {
                        if ((double)max != double.MaxValue)
                        {
                            retval = (double)max - (double)value;
                        }
                        else
                        {
                            retval = (double)max;
                        }
                    }
                    else
                    {
                        if ((int)max != int.MaxValue)
                        {
                            retval = (int)max - (int)value;
                        }
                        else
                        {
                            retval = (int)max;
                        }
                    }
                    break;
                default:
                    retval = null;
                    break;
            }

            return retval;
        }
    }

    /// <summary>
    /// Class for managing all values of type resourceStateValue
    /// </summary>
    public class DaliResourceState
    {
        /// <summary>
        /// Indexed by (int)ValueType, so listSize must equal the number of ValueType members
        /// (seven) and the enum order defines the slot layout.
        /// </summary>
        List<DaliResourceStateValue> stateValueList = new List<DaliResourceStateValue>();
        int listSize = 7;
        /// <summary>
        /// Per-port limits. The total entry multiplies them by Port_Amount. Group has no limit
        /// here.
        /// </summary>
        int maxBallasts = 64;                           // Max Ballasts per Port
        int maxCouplers = 64;                           // Max Couples per Port
        double maxCurrent = 200.0;                      // Max Current per Port
        int maxScenes = 16;                             // Max Scenes per Port
        int maxPirInFunctions = 64;                     // Max PIR in functions per Port
        int maxLightSensorInRegulation = 8;             // Max Light Sensor in regulation per Port

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parIsTotal">True - Listsize is total, False - Listsize is per Port</param>
        public DaliResourceState(bool parIsTotal)
        {
            for (int i = 0; i < listSize; i++)
            {
                DaliResourceStateValue val = new DaliResourceStateValue();
                stateValueList.Add(val);
            }

            // With Port_Amount ports, the total entry's Lamp limit becomes Port_Amount × 64; with
            // two ports that would be 128.
            int multi = 1;

            if (parIsTotal)
            {
                multi = Common.Const.Port_Amount;
            }

            // The Init values also fix each slot's arithmetic type: int 0 everywhere except
            // Current, whose 0.0 and double limit make it a double slot.
            SetValue(0, ValueType.Lamp, DaliResourceStateValue.ValueMode.Init);
            SetValue(multi * maxBallasts, ValueType.Lamp, DaliResourceStateValue.ValueMode.Max);

            SetValue(0, ValueType.Coupler, DaliResourceStateValue.ValueMode.Init);
            SetValue(multi * maxCouplers, ValueType.Coupler, DaliResourceStateValue.ValueMode.Max);

            SetValue(0.0, ValueType.Current, DaliResourceStateValue.ValueMode.Init);
            SetValue(multi * maxCurrent, ValueType.Current, DaliResourceStateValue.ValueMode.Max);

            SetValue(0, ValueType.Group, DaliResourceStateValue.ValueMode.Init);
            // int.MaxValue marks Group as unlimited: Available returns it unchanged,
            // GetValueString shows ∞, and isOutOfRange never reports it.
            SetValue(int.MaxValue, ValueType.Group, DaliResourceStateValue.ValueMode.Max);

            SetValue(0, ValueType.Scene, DaliResourceStateValue.ValueMode.Init);
            SetValue(multi * maxScenes, ValueType.Scene, DaliResourceStateValue.ValueMode.Max);

            SetValue(0, ValueType.LightSensorInRegulation, DaliResourceStateValue.ValueMode.Init);
            SetValue(multi * maxLightSensorInRegulation, ValueType.LightSensorInRegulation, DaliResourceStateValue.ValueMode.Max);
            // Light sensors over their limit are shown in orange instead of the default red.
            SetTextColor(Color.Orange, ValueType.LightSensorInRegulation, false);

            SetValue(0, ValueType.PirInFunction, DaliResourceStateValue.ValueMode.Init);
            SetValue(multi * maxPirInFunctions, ValueType.PirInFunction, DaliResourceStateValue.ValueMode.Max);
        }

        /// <summary>
        /// Reset all resource state values to default
        /// </summary>
        /// <param name="parIsTotal">True - Listsize is total, False - Listsize is per Port</param>
        public void Reset(bool parIsTotal)
        {
            // Sets Used directly to zero and rebuilds every Max the same way the constructor does;
            // the Init values stay as the constructor left them.
            int multi = 1;

            if (parIsTotal)
            {
                multi = Common.Const.Port_Amount;
            }

            SetValue(0, ValueType.Lamp, DaliResourceStateValue.ValueMode.Used);
            SetValue(multi * maxBallasts, ValueType.Lamp, DaliResourceStateValue.ValueMode.Max);

            SetValue(0, ValueType.Coupler, DaliResourceStateValue.ValueMode.Used);
            SetValue(multi * maxCouplers, ValueType.Coupler, DaliResourceStateValue.ValueMode.Max);

            SetValue(0.0, ValueType.Current, DaliResourceStateValue.ValueMode.Used);
            SetValue(multi * maxCurrent, ValueType.Current, DaliResourceStateValue.ValueMode.Max);

            SetValue(0, ValueType.Group, DaliResourceStateValue.ValueMode.Used);
            SetValue(int.MaxValue, ValueType.Group, DaliResourceStateValue.ValueMode.Max);

            SetValue(0, ValueType.Scene, DaliResourceStateValue.ValueMode.Used);
            SetValue(multi * maxScenes, ValueType.Scene, DaliResourceStateValue.ValueMode.Max);

            SetValue(0, ValueType.LightSensorInRegulation, DaliResourceStateValue.ValueMode.Used);
            SetValue(multi * maxLightSensorInRegulation, ValueType.LightSensorInRegulation, DaliResourceStateValue.ValueMode.Max);
            SetTextColor(Color.Orange, ValueType.LightSensorInRegulation, false);

            SetValue(0, ValueType.PirInFunction, DaliResourceStateValue.ValueMode.Used);
            SetValue(multi * maxPirInFunctions, ValueType.PirInFunction, DaliResourceStateValue.ValueMode.Max);
        }

        /// <summary>
        /// Member values double as indexes into stateValueList, so new members must be appended
        /// together with a larger listSize.
        /// </summary>
        public enum ValueType
        {
            Lamp = 0,
            Coupler,
            Group,
            Scene,
            Current,
            LightSensorInRegulation,
            PirInFunction
        }

        /// <summary>
        /// Get value of a specific type
        /// </summary>
        /// <param name="parValueType"></param>
        /// <param name="parValueMode"></param>
        /// <returns></returns>
        public object GetValue(ValueType parValueType, DaliResourceStateValue.ValueMode parValueMode)
        {
            return stateValueList[(int)parValueType].GetValue(parValueMode);
        }

        /// <summary>
        /// Formats a value for display. In Available or Max mode, a value at int.MaxValue or
        /// double.MaxValue is shown as ∞ instead of the number.
        /// </summary>
        public string GetValueString(ValueType parValueType, DaliResourceStateValue.ValueMode parValueMode)
        {
            object val = stateValueList[(int)parValueType].GetValue(parValueMode);
            string retval = string.Empty;

            retval = val.ToString();

            switch (parValueMode)
            {
                case DaliResourceStateValue.ValueMode.Available:
                case DaliResourceStateValue.ValueMode.Max:
                    if (((val is int) && ((int)val == int.MaxValue)) ||
                        ((val is double) && ((double)val == double.MaxValue)))
                    {
                        retval = "∞";
                    }
                    break;
            }
            return retval;
        }

        /// <summary>
        /// Clear value of given type and mode
        /// </summary>
        /// <param name="parValueType"></param>
        /// <param name="parValueMode"></param>
        public void ClearValue(ValueType parValueType, DaliResourceStateValue.ValueMode parValueMode)
        {
            stateValueList[(int)parValueType].ClearValue(parValueMode);
        }

        /// <summary>
        /// Set value of given type and mode
        /// </summary>
        /// <param name="o"></param>
        /// <param name="parValueType"></param>
        /// <param name="parValueMode"></param>
        public void SetValue(object o, ValueType parValueType, DaliResourceStateValue.ValueMode parValueMode)
        {
            stateValueList[(int)parValueType].SetValue(o, parValueMode);
        }

        /// <summary>
        /// Get text color of given type
        /// </summary>
        /// <param name="parValueType"></param>
        /// <param name="parValueMode"></param>
        /// <returns></returns>
        public Color GetTextColor(ValueType parValueType, DaliResourceStateValue.ValueMode parValueMode)
        {
            // Picks the slot's out-of-range color when isOutOfRange holds for this mode, otherwise
            // its valid color.
            Color retval;

            if (isOutOfRange(parValueType, parValueMode))
            {
                retval = stateValueList[(int)parValueType].GetTextColor(false);
            }
            else
            {
                retval = stateValueList[(int)parValueType].GetTextColor(true);
            }

            return retval;
        }

        /// <summary>
        /// Checking if used resource is out of range
        /// </summary>
        /// <param name="parValueType"></param>
        /// <param name="parValueMode"></param>
        /// <returns></returns>
        public bool isOutOfRange(ValueType parValueType, DaliResourceStateValue.ValueMode parValueMode)
        {
            // Only Used and Available modes are checked; Max and Init always give false. A value
            // is out of range below zero or above the limit: used 70 with limit 64 is out of
            // range, and so is Available -6 from the same slot.
            bool retval = false;

            if ((parValueMode == DaliResourceStateValue.ValueMode.Available) ||
                (parValueMode == DaliResourceStateValue.ValueMode.Used))
            {
                object ret1 = GetValue(parValueType, parValueMode);
                object ret2 = GetValue(parValueType, DaliResourceStateValue.ValueMode.Max);

                if (ret1 is double)
                {
                    double d1 = (double)ret1;
                    double d2 = (double)ret2;

                    // An unlimited slot is never out of range.
                    if (d2 != double.MaxValue)
                    {
                        retval = ((d1 < 0) || (d1 > d2));
                    }
                }
                else if (ret1 is int)
                {
                    int i1 = (int)ret1;
                    int i2 = (int)ret2;

                    if (i2 != int.MaxValue)
                    {
                        retval = ((i1 < 0) || (i1 > i2));
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Add value of given type
        /// </summary>
        /// <param name="o"></param>
        /// <param name="parValueType"></param>
        public void AddValue(object o, ValueType parValueType)
        {
            // o must be boxed as the slot's type, for example 1 for Group or 0.5 for Current;
            // passing 1 to Current would throw.
            stateValueList[(int)parValueType].AddValue(o);
        }

        /// <summary>
        /// Sub value of given type
        /// </summary>
        /// <param name="o"></param>
        /// <param name="parValueType"></param>
        public void SubValue(object o, ValueType parValueType)
        {
            stateValueList[(int)parValueType].SubValue(o);
        }

        /// <summary>
        /// Set text color of given type
        /// </summary>
        /// <param name="parColor"></param>
        /// <param name="parValueType"></param>
        /// <param name="parValid"></param>
        public void SetTextColor(Color parColor, ValueType parValueType, bool parValid)
        {
            stateValueList[(int)parValueType].SetTextColor(parColor, parValid);
        }
    }

    /// <summary>
    /// Per-port result for one ballast set: the mask and count come from UsedGroup.AddBallasts, and
    /// the group number and address lists from a group manager's Calculate.
    /// </summary>
    public class UsedGroupInfo
    {
        public ulong usedBallastsMask = 0;
        public int usedBallastsCnt = 0;
        /// <summary>
        /// Stays ValueInvalid unless Calculate assigns a DALI group, which happens only when the
        /// port holds more than one ballast and a number is left.
        /// </summary>
        public int daliGroupNumber = Common.Const.ValueInvalid;
        public List<int> oelAdr = new List<int>();
        public List<int> daliAdr = new List<int>();

        public void Clear()
        {
            usedBallastsMask = 0;
            usedBallastsCnt = 0;
            daliGroupNumber = Common.Const.ValueInvalid;
            oelAdr.Clear();
            daliAdr.Clear();
        }
    }

    /// <summary>
    /// One ballast set across all ports, with one UsedGroupInfo per port, deduplicated by
    /// DaliGroupManagerV1.AddGroup.
    /// </summary>
    public class UsedGroup
    {
        /// <summary>
        /// The last Usedballasts passed to AddBallasts. Calculate reads its per-port unit lists to
        /// set group bits and addresses.
        /// </summary>
        private Usedballasts ub = null;
        public Usedballasts Ub
        {
            get { return ub; }
        }

        private List<UsedGroupInfo> usedBallastsInfoList = new List<UsedGroupInfo>();
        public List<UsedGroupInfo> UsedBallastsInfoList
        {
            get { return usedBallastsInfoList; }
        }

        public UsedGroup()
        {
            for (int i = 0; i < Common.Const.Port_Amount; i++)
            {
                usedBallastsInfoList.Add(new UsedGroupInfo());
            }
        }

        /// <summary>
        /// Number of ballasts on all ports that need a DALI group
        /// </summary>
        /// <returns></returns>
        public int GetBallastsInGroup()
        {
            // Counts only ports with more than one ballast, because a single ballast is addressed
            // directly. Port counts 3, 1 and 0 give 3.
            int retval = 0;

            for (int i = 0; i < Common.Const.Port_Amount; i++)
            {
                if (UsedBallastsInfoList[i].usedBallastsCnt > 1)
                {
                    retval += UsedBallastsInfoList[i].usedBallastsCnt;
                }
            }

            return retval;
        }

        public bool ContainsGroup(Usedballasts parUsedBallasts)
        {
            // True only when every port's stored mask equals the argument's mask for that port.
            bool retval = true;

            for (int i = 0; i < Common.Const.Port_Amount; i++)
            {
                if (UsedBallastsInfoList[i].usedBallastsMask != parUsedBallasts.GetUsedBallastsMask(i))
                {
                    retval = false;
                    break;
                }
            }

            return retval;
        }

        public void AddBallasts(Usedballasts parUsedBallasts)
        {
            for (int i = 0; i < Common.Const.Port_Amount; i++)
            {
                // Masks are ORed, but the count is replaced by the argument's list size, so
                // repeated calls keep only the last count.
                UsedBallastsInfoList[i].usedBallastsMask |= parUsedBallasts.GetUsedBallastsMask(i);
                UsedBallastsInfoList[i].usedBallastsCnt = parUsedBallasts.GetUsedBallastsList(i).Count;
            }

            ub = parUsedBallasts;
        }

        public void Clear()
        {
            for (int i = 0; i < Common.Const.Port_Amount; i++)
            {
                UsedBallastsInfoList[i].Clear();
            }

            // Resets each port's info and drops the Usedballasts reference.
            ub = null;
        }
    }
}
