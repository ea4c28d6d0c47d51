/*
 * Records data changes as child elements of a log element. DataChangeLog creates one
 * DataChangeItem per change, numbered from a running counter, but only while its recordEnabled
 * flag holds true. That flag starts false, so nothing is recorded until it is switched on. Each
 * item presents its fields as named, colour-coded strings, and both classes add their column
 * descriptors to a list depending on how deep the listing goes. AddLowByteChange inserts an item
 * at a position derived from its number, not at the end.
 */
using System;
using System.Windows.Forms;

namespace Common
{
    public class DataChangeItem : Element
    {
        /// <summary>
        /// Sequence number taken from the log's counter; time is shown through
        /// EventTimeUtil.TimeToString.
        /// </summary>
        public UInt32 nr = 0;
        public UInt32 time = 0;
        public Element element = null;
        public DataItemDiscriptor dataItemDiscriptor = null;
        public TypeDataChange change = TypeDataChange.Nothing;
        public Element triggerElement = null;
        public double wert = 0;

        public DataChangeItem(UInt32 nr, UInt32 time, Element element, DataItemDiscriptor dataItemDiscriptor, TypeDataChange change, double wert, Element triggerElement)
            : base()
        {
            // Ensures the shared column list exists before any item is used, whichever path
            // creates the first item.
            if (dataItemList == null)
            {
                InitClass();
            }
            this.nr = nr;
            this.time = time;
            this.element = element;
            this.dataItemDiscriptor = dataItemDiscriptor;
            this.change = change;
            this.wert = wert;
            this.triggerElement = triggerElement;
        }

        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            // Adds this class's columns only for depths 1 through deepMax; for example deep 1 with
            // deepMax 2 adds them, and deep 0 does not.
            if (deep <= deepMax && deep > 0)
            {
                list.AddList(dataItemList);
            }

            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        /// <summary>
        /// Builds the shared column list once; later calls do nothing. The column names must match
        /// the cases in GetDataItemStringObject, and "name" is flagged as language sensitive.
        /// </summary>
        public static void InitClass()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();
                dataItemList.list.Add(new DataItemDiscriptor("nr", 100));
                dataItemList.list.Add(new DataItemDiscriptor("time", 150));
                dataItemList.list.Add(new DataItemDiscriptor("element", 200));
                DataItemDiscriptor discriptor = new DataItemDiscriptor("name", 200);
                discriptor.ContentLanguageSensitive = true;
                dataItemList.list.Add(discriptor);
                dataItemList.list.Add(new DataItemDiscriptor("change", 150));
                dataItemList.list.Add(new DataItemDiscriptor("wert", 150));
            }
        }

        public static DataItemDiscriptorList dataItemList = null;

        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            StringObject result = null;
            // Chooses the value by column name, with "IDS_Name" answered like "name". Unknown
            // names go to the base class and skip the colouring below.
            switch (discriptor.Name)
            {
                case "nr":
                    result = new StringObject(nr.ToString());
                    break;
                case "time":
                    result = new StringObject(EventTimeUtil.TimeToString(time));
                    break;
                case "element":
                    // Requires a non-null element whenever this column is requested.
                    result = new StringObject(element.ToString());
                    break;
                case "name":
                case "IDS_Name":
                    // Without a recorded descriptor, result stays null and null is returned
                    // uncoloured.
                    if (dataItemDiscriptor != null)
                    {
                        result = new StringObject(dataItemDiscriptor.Name);
                    }
                    break;
                case "change":
                    result = new StringObject(change.ToString());
                    break;
                case "wert":
                    result = new StringObject(wert.ToString());
                    break;
                default:
                    return base.GetDataItemStringObject(discriptor);
            }
            if (result != null)
            {
                // Colours by change kind: Set and Change get Color_4, Invalid and the two low-byte
                // kinds get Color_2, and every other kind gets Color_6.
                switch (change)
                {
                    case TypeDataChange.Set:
                    case TypeDataChange.Change:
                        result.status = TypeStringObjcetState.Color_4;
                        break;
                    case TypeDataChange.Invalid:
                        result.status = TypeStringObjcetState.Color_2;
                        break;
                    case TypeDataChange.SingleReplyLowByte:
                    case TypeDataChange.LostReplyLowByte:
                        result.status = TypeStringObjcetState.Color_2;
                        break;
                    default:
                        result.status = TypeStringObjcetState.Color_6;
                        break;
                }
            }
            return result;
        }
    }

    public class DataChangeLog : Element
    {
        /// <summary>
        /// Separate from the item list and holds only the recordEnabled column; it is built by the
        /// first DataChangeLog constructed.
        /// </summary>
        private static DataItemDiscriptorList dataItemList = null;
        uint counter = 0;

        public DataChangeLog()
            : base()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();
                dataItemList.list.Add(new DataItemDiscriptor("recordEnabled"));
            }

            xmlName = "DataChangeLog";
            name = "DataChangeLog";
            isClearable = true;
            isOnlyContainer = true;
            recordEnabled = new ValidBool(dataItemList.GetDataItemByName("recordEnabled"), this);
            // Recording is off until a caller enables it.
            recordEnabled.ValidWert = false;
        }
        public ValidBool recordEnabled = null;

        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            // The log's own columns appear for depths 1 through deepMax. Item columns appear from
            // depth 2 while deep-1 is still within deepMax. For example, deep 2 with deepMax 1
            // skips the log's columns (2 > 1) but adds the item columns (1 <= 1).
            if (deep <= deepMax && deep > 0)
            {
                list.AddList(dataItemList);
            }
            if (deep > 1 && deep - 1 <= deepMax)
            {
                DataChangeItem.InitClass();
                list.AddList(DataChangeItem.dataItemList);
            }
        }

        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            switch (discriptor.Name)
            {
                case "recordEnabled":
                    return recordEnabled.ToStringObject();
                default:
                    return base.GetDataItemStringObject(discriptor);
            }
        }

        public override string ToString()
        {
            // Reports the number of recorded items, or a fixed text when there are none.
            if (container == null || container.Count == 0)
            {
                return "No Change data";
            }
            else
            {
                return "Change data count: " + container.Count.ToString();
            }
        }

        public uint AddChange(uint time, Element element, DataItemDiscriptor dataItemDiscriptor, TypeDataChange change, double wert, Element triggerElement)
        {
            if (recordEnabled.Wert)
            {
                // The item takes the current counter value, and the counter then advances. A
                // non-null trigger element is also attached as a child of the item.
                DataChangeItem dataChangeItem = new DataChangeItem(counter++, time, element, dataItemDiscriptor, change, wert, triggerElement);
                if (triggerElement != null)
                {
                    dataChangeItem.Add(triggerElement, TypeMessageFilter.Nothing);
                }
                Add(dataChangeItem);

                // ReplyHighByte reserves the next number: with counter 5, the item gets 5, 6 is
                // returned and the counter ends at 7, so later items skip 6. Every other case, and
                // a disabled log, returns 0.
                if ( change == TypeDataChange.ReplyHighByte ) {
                    return counter++;
                }
            }
            return 0;
        }

        public void AddChange(uint time, Element element, DataItemDiscriptor dataItemDiscriptor, TypeDataChange change, bool wert, Element triggerElement)
        {
            if (recordEnabled.Wert)
            {
                // Stores true as 1 and false as 0 and never reserves a number.
                DataChangeItem dataChangeItem = new DataChangeItem(counter++, time, element, dataItemDiscriptor, change, wert ? 1 : 0, triggerElement);
                if (triggerElement != null)
                {
                    dataChangeItem.Add(triggerElement, TypeMessageFilter.Nothing);
                }
                Add(dataChangeItem);
            }
        }

        public void AddLowByteChange(uint nr, uint time, Element element, DataItemDiscriptor dataItemDiscriptor, TypeDataChange change, double wert, Element triggerElement)
        {
            if (recordEnabled.Wert)
            {
                // Nothing is stored when the log is empty, since the position is computed relative
                // to its first item.
                if (container != null && container.Count > 0)
                {
                    DataChangeItem refElement = (DataChangeItem)container[0];
                    // The position is the item's offset from the first stored number. For example,
                    // a first item numbered 0 and nr 6 gives index 6, which matches only if every
                    // number before it already holds an item.
                    uint deltaNr = nr - refElement.nr;
                    DataChangeItem dataChangeItem = new DataChangeItem(nr, time, element, dataItemDiscriptor, change, wert, triggerElement);
                    if (triggerElement != null)
                    {
                        dataChangeItem.Add(triggerElement, TypeMessageFilter.Nothing);
                    }
                    AddAt((int)deltaNr, dataChangeItem);
                }
            }
        }
    }
}
