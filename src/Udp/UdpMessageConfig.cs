/*
 * Data element describing one UDP message: its position index, target port and address, a
 * binary-format flag and the message text. The field descriptors are built once into a static list
 * shared by every instance. Each constructor binds new values to those descriptors and registers
 * them in dataItems.
 */
using Common;

namespace Udp
{
    public class UdpMessageConfig : ElementDataItems
	{
        public ValidUInt16 index;
		public ValidUInt16 ipPort;
        public ValidString ipAddress;
        public ValidBool   binaryFormat;
        public ValidString message;

		private static DataItemDiscriptorList dataItemList = null;
		/// <summary>
		/// Builds the list only while it is still null; the constructor calls this itself, so
		/// callers need not.
		/// </summary>
		public static void Init()
		{
			if (dataItemList == null)
			{
				dataItemList = new DataItemDiscriptorList();
                dataItemList.list.Add(new DataItemDiscriptor("index", 75));
                dataItemList.list.Add(new DataItemDiscriptor("ipPort", 75));
                dataItemList.list.Add(new DataItemDiscriptor("ipAddress", 100));
                dataItemList.list.Add(new DataItemDiscriptor("binaryFormat", 75));
                dataItemList.list.Add(new DataItemDiscriptor("message", 300));
            }
		}

        public UdpMessageConfig()
		{
			if (dataItemList == null)
			{
				Init();
			}

			xmlName = "UdpMessageConfig";
			name = "UdpMessageConfig";

            
            index       = new ValidUInt16(dataItemList.GetDataItemByName("index"), this);
            dataItems.Add(index);
            ipPort      = new ValidUInt16(dataItemList.GetDataItemByName("ipPort"), this);
			dataItems.Add(ipPort);
            ipAddress   = new ValidString(dataItemList.GetDataItemByName("ipAddress"), this);
            dataItems.Add(ipAddress);
            binaryFormat = new ValidBool(dataItemList.GetDataItemByName("binaryFormat"), this);
            dataItems.Add(binaryFormat);
            message     = new ValidString(dataItemList.GetDataItemByName("message"), this);
            dataItems.Add(message);
        }


		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			// Adds descriptors only for depths from 1 to deepMax, and the default set leaves out
			// index. The base class is called in every case.
			if (deep <= deepMax && deep > 0)
			{
				if (onlyDefault)
				{
					list.AddItem(dataItemList.GetDataItemByName("toString"));
                    list.AddItem(dataItemList.GetDataItemByName("ipPort"));
                    list.AddItem(dataItemList.GetDataItemByName("ipAddress"));
                    list.AddItem(dataItemList.GetDataItemByName("binaryFormat"));
                    list.AddItem(dataItemList.GetDataItemByName("message"));
				}
				else
				{
					list.AddList(dataItemList);
				}
			}
			base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
		}

		/// <summary>
		/// Port 5000 with binary on yields "IpPort 5000, Address ", then the address, then "
		/// [binary]: " and the message; with binary off, the separator is just ": ".
		/// </summary>
		public override string ToString()
		{
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("IpPort " + ipPort.Wert.ToString());
            sb.Append(", Address " + ipAddress);
            if (binaryFormat.Wert)
            {
                sb.Append(" [binary]: ");
            }
            else
            {
                sb.Append(": ");
            }
            sb.Append(message);

			return sb.ToString();
		}
    }
}
