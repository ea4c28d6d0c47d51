/*
 * A condition is a list of coupler items, each of which expects one logic-device unit to be in an
 * On or Off state. Add builds that list and skips couplers it already holds. Calculate gives each
 * item one bit and adds up a value/mask pair from the item states. isValid gates GetUnits and
 * Contains. The Condition XML element stores only Id, Enabled, ConditionActive and the nested
 * items, so varId, fctId, conditionValue and conditionValueMask are never written and are not
 * touched by a read.
 */
using System;
using System.Collections.Generic;

namespace Professional
{
    public class Condition
    {
        #region Variables
        /// <summary>
        /// Order matters here: the index of an item sets its bit in Calculate, and isSame compares
        /// items by position.
        /// </summary>
        public List<ConditionItem> condItems = new List<ConditionItem>();
        string id = String.Empty;            //Identification
        string varId = String.Empty;         //Only one variable per condition possible
        string fctId = String.Empty;         //Only one impulse per condition possible
        bool enabled = true;                //true: enabled, false: disabled (irrelevant for condition quality)
        bool conditionActive = false;        //true: condition is valid, false: condition is invalid
        int conditionValue = 0;             //Bits represent the state of the coupler (state must be 'on')
        int conditionValueMask = 0;         //Bits represent the relevance of the state in conditionValue
        #endregion

        #region Constructors
        public Condition()
        {
            // The id is filled in from the global unique-id generator under the condition class
            // id.
            Common.Global.data.CreateUniqueId(ref id, Common.Const.CLASS_ID_condition);
        }
        /// <summary>
        /// The copy gets its own new id and deep copies of the items, made with the ConditionItem
        /// copy constructor. varId, fctId, conditionValue and conditionValueMask are not copied, so
        /// they keep their defaults until they are set or Calculate runs.
        /// </summary>
        public Condition(Condition parCondtion)
        {
            Common.Global.data.CreateUniqueId(ref id, Common.Const.CLASS_ID_condition);
            this.enabled = parCondtion.Enabled;
            this.conditionActive = parCondtion.conditionActive;

            ConditionItem cond;
            foreach (ConditionItem condItem in parCondtion.condItems)
            {
                cond = new ConditionItem(condItem);
                condItems.Add(cond);
            }
        }
        /// <summary>
        /// Copies the flags and the computed value/mask, but not the id, varId, fctId or the items
        /// themselves.
        /// </summary>
        public void Set(Condition parCondtion)
        {
            this.enabled = parCondtion.enabled;
            this.conditionActive = parCondtion.conditionActive;
            this.conditionValue = parCondtion.conditionValue;
            this.conditionValueMask = parCondtion.conditionValueMask;
        }
        #endregion

        #region Properties
        public List<ConditionItem> CondItems
        {
            get { return condItems; }
        }
        public String Id
        {
            get { return id; }
        }
        public String VarId
        {
            get { return varId; }
            set { varId = value; }
        }
        public String FctId
        {
            get { return fctId; }
            set { fctId = value; }
        }
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        public bool ConditionActive
        {
            get { return conditionActive; }
            set { conditionActive = value; }
        }
        public Int32 ConditionValue
        {
            get { return conditionValue; }
        }
        public Int32 ConditionValueMask
        {
            get { return conditionValueMask; }
        }
        #endregion

        #region Methods
        #region Data Handling
        #region Read XML Data
        /// <summary>
        /// If the Id attribute is missing, the current id is kept. The item list is cleared first,
        /// so a read replaces the items rather than adding to them.
        /// </summary>
        public void ReadXml_Professional_v1(Common.XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            bool isReaderEnd = false;
            ConditionItem cond;

            reader.ReadAttrString("Id", ref id, id);

            enabled = reader.ReadAttrBool("Enabled", enabled);
            conditionActive = reader.ReadAttrBool("ConditionActive", conditionActive);

            // A self-closing element has no children, so the loop below is skipped.
            isReaderEnd = reader.IsEmptyElement;

            //Read all conditionitems
            condItems.Clear();
            while (!isReaderEnd)
            {
                // A false return from Read means the document has run out, and that also ends the
                // loop.
                isReaderEnd = !reader.Read();
                if (!isReaderEnd)
                {
                    switch (reader.NodeType)
                    {
                        // Only ConditionItem child elements are read; each one reads its own
                        // subtree. Any other element name is ignored.
                        case System.Xml.XmlNodeType.Element:
                            switch (reader.Name)
                            {
                                case "ConditionItem":
                                    cond = new ConditionItem();
                                    cond.ReadXml_Professional_v1(reader, parConfigType, parConfig);
                                    condItems.Add(cond);
                                    break;
                            }
                            break;
                        case System.Xml.XmlNodeType.EndElement:
                            // The loop stops at the first end tag named Condition.
                            if (reader.Name == "Condition")
                            {
                                isReaderEnd = true;
                            }
                            break;
                    }
                }
            }
        }
        #endregion

        #region Write XML Data
        public void WriteXml_Professional_v1(Common.XmlTextWriterEx writer, Configuration.ConfigType parConfigType, Configuration parConfig)
        {

            // Nothing is written for any config type other than Professional_v1.
            switch (parConfigType)
            {
                case Configuration.ConfigType.Professional_v1:

                    writer.WriteStartElement("Condition");

                    //Id (Id is unique)
                    writer.WriteAttributeString("Id", id);

                    // bool.ToString writes "True" or "False", which ReadAttrBool is given back on
                    // the next read.
                    writer.WriteAttributeString("Enabled", enabled.ToString());
                    writer.WriteAttributeString("ConditionActive", conditionActive.ToString());

                    //Save Items of Condition
                    foreach (ConditionItem item in condItems)
                    {
                        item.WriteXml_Professional_v1(writer, parConfigType);
                    }

                    writer.WriteEndElement();
                    break;
            }
            return;
        }
        #endregion
        #endregion

        /// <summary>
        /// Returns fctId after it passes through CleanUpOelName. Calculate clears fctId, so it must
        /// be set again through FctId after a calculation.
        /// </summary>
        public string FormatFct()
        {
            string retString = fctId;
            retString = ConfigGenerator.CleanUpOelName(retString);
            return retString;
        }
        public string FormatVar()
        {
            string retString = varId;
            retString = ConfigGenerator.CleanUpOelName(retString);
            return retString;
        }
        #region Helper
        /// <summary>
        /// Returns an empty list unless isValid holds. Only Switch items add their coupler.
        /// </summary>
        public List<Unit> GetUnits()
        {
            //Collect all associated units
            List<Unit> retList = new List<Unit>();
            if (isValid())
            {
                foreach (ConditionItem condItem in condItems)
                {
                    if (condItem.Type == ConditionItem.ConditionType.Switch)
                    {
                        retList.Add(condItem.Coupler);
                    }
                }
            }
            return retList;
        }
        /// <summary>
        /// Returns false when the condition is inactive or has no items. Otherwise it returns true
        /// only if every item is valid, and it stops at the first invalid one. Enabled plays no
        /// part here.
        /// </summary>
        public bool isValid()
        {
            bool retBool = false;
            if (conditionActive && condItems.Count > 0)
            {
                //Check all condition items of this condition
                foreach (ConditionItem condItem in CondItems)
                {
                    retBool = condItem.isValid();
                    if (!retBool) break;
                }
            }
            return retBool;
        }
        /// <summary>
        /// Matches by reference identity, so an equal but separate Unit object is not found. It is
        /// always false for an invalid condition.
        /// </summary>
        public bool Contains(Unit parCoupler)
        {
            bool retBool = false;
            if (isValid())
            {
                //Check all condition items of this condition
                foreach (ConditionItem condItem in condItems)
                {
                    if (condItem.Type == ConditionItem.ConditionType.Switch &&
                        ReferenceEquals(condItem.Coupler, parCoupler))
                    {
                        retBool = true;
                        break;
                    }
                }
            }
            return retBool;
        }
        /// <summary>
        /// Resets fctId, varId and both computed values before rebuilding them. For example, with
        /// items in states [On, Off, X], where X is neither On nor Off, the item masks are 1, 2 and
        /// 4. That gives conditionValue = 1 and conditionValueMask = 1 + 2 = 3, so the third item
        /// is ignored. Because each item has a distinct bit, adding is the same as OR-ing. The
        /// shift count for an int is taken modulo 32, so item 32 would get the same bit as item 0.
        /// </summary>
        public void Calculate()
        {
            int i = 0;

            FctId = String.Empty;
            VarId = String.Empty;
            conditionValue = 0;
            conditionValueMask = 0;
            //Calculate Condition Values 
            for (i = 0; i < condItems.Count; i++)
            {
                //Appoint mask value to CondItem. One bit of 32 will be the mask for the Coupler
                condItems[i].ConditionValueMask = (1 << i);

                switch (condItems[i].CouplerState)
                {
                    case CouplerEvent.On:
                        conditionValue += condItems[i].ConditionValueMask;
                        conditionValueMask += condItems[i].ConditionValueMask;
                        break;
                    case CouplerEvent.Off:
                        conditionValueMask += condItems[i].ConditionValueMask;
                        break;
                }
            }
        }
        /// <summary>
        /// Checks if parCondition is the same as this Condition
        /// </summary>
        /// <param name="parCheckEvents">true: checks the state of the couplers and their associated zones; false: ignores them</param>
        public bool isSame(Condition parCondition, bool parCheckEvents)
        {
            bool retBool = false;
            if (parCondition != null)
            {
                if (this.Enabled == parCondition.Enabled &&
                    this.conditionActive == parCondition.ConditionActive &&
                    this.condItems.Count == parCondition.condItems.Count)
                {
                    retBool = true;
                    //Check all condition items of this condition
                    for (int i = 0; i < this.condItems.Count; i++)
                    {
                        retBool = this.condItems[i].isSame(parCondition.condItems[i], parCheckEvents);
                        if (!retBool) break;
                    }
                }
            }
            return retBool;
        }
        #endregion

        /// <summary>
        /// Only the items are removed. The id, the flags and the computed values stay as they were
        /// until the next Calculate.
        /// </summary>
        public void Clear()
        {
            condItems.Clear();
        }

        #region Condition Builder
        /// <summary>
        /// A unit that is not a logic device is ignored without any notice. If the same coupler
        /// object is already present, its existing item is kept and parEvent is not applied. A new
        /// item goes at the end of the list, so it takes the next higher bit. Call Calculate
        /// afterwards to refresh the value and mask.
        /// </summary>
        public void Add(Unit parCoupler, CouplerEvent parEvent)
        {
            ConditionItem condItem = null;
            if (parCoupler.IsLogicDevice())
            {
                //Check if Coupler is already in condition
                foreach (ConditionItem conditem in condItems)
                {
                    if (ReferenceEquals(conditem.Coupler, parCoupler))
                    {
                        condItem = conditem;
                        break;
                    }
                }
                if(condItem == null)
                {
                    //Couple is not in condition

                    //Add Coupler
                    condItem = new ConditionItem();
                    condItem.Coupler = parCoupler;
                    condItem.Type = ConditionItem.ConditionType.Switch;
                    condItem.CouplerState = parEvent;

                    //Add conditionitem to condition
                    condItems.Add(condItem);
                }
            }
        }

        #endregion
        #endregion
    }
}
