/*
 * Holds UdpMessageConfig elements and numbers each new one by its position. MakeReady sorts the
 * items by that number and broadcasts a ChangeOrder message. ReadXmlElement rebuilds items from
 * XML, keeping the index each one stored.
 */
using System;

// uses the following namespace
using Common;

namespace Udp
{
    public class UdpMessageConfigContainer : Element
    {
        public UdpMessageConfigContainer()
		{
			xmlName = "UdpMessageConfigContainer";
			name = "UdpMessageConfigContainer";
			isOnlyContainer = true;
		}


		public override string ToString()
		{
			if (container != null)
			{
				return "Number of UDP-messages: " + container.Count.ToString();
			}
			else
			{
                return "No UDP-messages existing";
			}
		}

		/// <summary>
		/// The item is added before its position is checked. If the position falls outside 0 to
		/// 999, the item stays in the container with its index unset, and null is returned.
		/// </summary>
		public UdpMessageConfig MakeNewItem()
        {
            UdpMessageConfig back = new UdpMessageConfig();

            int pos = Add(back);
            if (pos >= 0 && pos < 1000)
            {
                back.index.ValidWert = (UInt16)pos;
                return back;
            }
            else
            {
                return null;
            }
        }

        public void MakeReady()
        {
            if (container != null)
            {
                if (container.Count == 0)
                {
                    return;
                }
                container.Sort(CompareByIndex);
                ChangeMessage cm = new ChangeMessage(this, TypeMessage.ChangeOrder);
                this.SendMessage(cm);
            }
        }

        /// <summary>
        /// An element that is not exactly a UdpMessageConfig compares as equal to everything.
        /// </summary>
        private static int CompareByIndex(Element ex, Element ey)
        {
            if (ex.GetType() != typeof(UdpMessageConfig) || ey.GetType() != typeof(UdpMessageConfig))
            {
                return 0;
            }

            UdpMessageConfig x = (UdpMessageConfig)ex;
            UdpMessageConfig y = (UdpMessageConfig)ey;
            if (x.index.Wert < y.index.Wert)
            {
                return -1;
            }
            else if (x.index.Wert > y.index.Wert)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
		/// reads the element from an xml stream
		/// </summary>
		public override void ReadXmlElement(XmlReader reader)
		{
            String node = reader.Xml.Name;

            switch (node)
            {
                // Only UdpMessageConfig nodes are read; nodes with other names are ignored.
                case "UdpMessageConfig":
                    {
                        UdpMessageConfig crl = new UdpMessageConfig();
                        crl.ReadXml(reader);
                        Add(crl);
                        break;
                    }
            }        
		}
    }
}
