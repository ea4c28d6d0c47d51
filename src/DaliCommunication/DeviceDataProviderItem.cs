/*
 * A data item that records one property id and value for a device identified by xGtin, optionally
 * narrowed by a device index or a sub-GTIN and a number. Each constructor calls Init before
 * filling in its subset of fields. Init sets the item names and builds the static descriptor list
 * once for all instances. FillDataItemDiscriptorList and GetDataItemStringObject expose the fields
 * by descriptor name, and fields left unset return null. ToString formats the item as "propertyId,
 * propertyValue (xGtin)".
 */
using Common;
using DaliCommunication;
using System.Text;

namespace DaliCommunication
{
    public class DeviceDataProviderItem : ElementDataItems
    {
        public string xGtin = null;
        /// <summary>
        /// 0xff marks "not set", so a real index of 255 cannot be told apart from an unset one;
        /// number uses the same marker.
        /// </summary>
        public byte deviceIndex = 0xff;
        public string subGtin = null;
        public byte number = 0xff;

        public string propertyId = null;
        public string propertyValue = null;


        public DeviceDataProviderItem( string xGtin, string propertyId, string propertyValue)
        {
            Init();
            this.xGtin = xGtin;
            this.propertyId = propertyId;
            this.propertyValue = propertyValue;
        }

        public DeviceDataProviderItem( string xGtin, byte deviceIndex, string propertyId, string propertyValue)
        {
            Init();
            this.xGtin = xGtin;
            this.deviceIndex = deviceIndex;
            this.propertyId = propertyId;
            this.propertyValue = propertyValue;
        }

        public DeviceDataProviderItem( string xGtin, byte deviceIndex, byte number, string propertyId, string propertyValue)
        {
            Init();
            this.xGtin = xGtin;
            this.deviceIndex = deviceIndex;
            this.number = number;
            this.propertyId = propertyId;
            this.propertyValue = propertyValue;
        }

        /// <summary>
        /// Narrows by sub-GTIN string instead of index; deviceIndex keeps its 0xff marker.
        /// </summary>
        public DeviceDataProviderItem(string xGtin, string subGtin, string propertyId, string propertyValue)
        {
            Init();
            this.xGtin = xGtin;
            this.subGtin = subGtin;
            this.propertyId = propertyId;
            this.propertyValue = propertyValue;
        }

        public DeviceDataProviderItem(string xGtin, string subGtin, byte number, string propertyId, string propertyValue)
        {
            Init();
            this.xGtin = xGtin;
            this.subGtin = subGtin;
            this.number = number;
            this.propertyId = propertyId;
            this.propertyValue = propertyValue;
        }

        public DeviceDataProviderItem()
        {
            Init();
        }

        /// <summary>
        /// One list shared by all instances and built lazily by InitClass.
        /// </summary>
        public static DataItemDiscriptorList dataItemList = null;

        /// <summary>
        /// The null check means repeated calls leave the existing list unchanged. The "toString"
        /// descriptor has no case in GetDataItemStringObject here, so it is resolved by the base
        /// class.
        /// </summary>
        public static void InitClass()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();
                dataItemList.list.Add(new DataItemDiscriptor("toString", 150));
                dataItemList.list.Add(new DataItemDiscriptor("xGtin", 150));
                dataItemList.list.Add(new DataItemDiscriptor("subGtin", 150));
                dataItemList.list.Add(new DataItemDiscriptor("deviceIndex", 150));
                dataItemList.list.Add(new DataItemDiscriptor("number", 70));
                dataItemList.list.Add(new DataItemDiscriptor("propertyId", 150));
                dataItemList.list.Add(new DataItemDiscriptor("propertyValue", 150));
            }
        }

        public void Init()
        {
            xmlName = "DeviceDataProviderItem";
            name = "DeviceDataProviderItem";

            if (dataItemList == null)
                InitClass();
        }

        /// <summary>
        /// This class's descriptors are added only when deep is between 1 and deepMax, so deep 0
        /// adds none. The base class is called in every case.
        /// </summary>
        public override void FillDataItemDiscriptorList( DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            if ((deep <= deepMax) && (deep > 0))
            {
                list.AddList(dataItemList);
            }
            base.FillDataItemDiscriptorList( list, onlyDefault, deep, deepMax);
        }

        /// <summary>
        /// A known name whose field is unset returns null rather than the base result; only unknown
        /// names reach the base class.
        /// </summary>
        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            switch (discriptor.Name)
            {
                case "xGtin":
                    if (xGtin != null)
                        return new StringObject(xGtin, true);
                    break;
                case "deviceIndex":
                    if (deviceIndex != 0xff)
                        return new StringObject(deviceIndex.ToString(), true);
                    break;
                case "subGtin":
                    if (subGtin != null)
                        return new StringObject(subGtin, true);
                    break;
                case "number":
                    if (number != 0xff)
                        return new StringObject(number.ToString(), true);
                    break;
                case "propertyId":
                    if (propertyId != null)
                        return new StringObject(propertyId, true);
                    break;
                case "propertyValue":
                    if (propertyValue != null)
                        return new StringObject(propertyValue, true);
                    break;
                default:
                    return base.GetDataItemStringObject(discriptor);
            }
            return null;
        }

        /// <summary>
        /// StringBuilder appends nothing for a null string, so with xGtin null the result is "type,
        /// x ()" for propertyId "type" and propertyValue "x".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append( this.propertyId);
            builder.Append( ", ");
            builder.Append( this.propertyValue);
            builder.Append( " (");
            builder.Append(this.xGtin);
            builder.Append( ")");
            return builder.ToString();
        }
    }
}
