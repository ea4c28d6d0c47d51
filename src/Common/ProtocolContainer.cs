/*
 * Holds ProtocolItem children as a clearable element and creates them by XML name. It describes
 * its own columns at the current depth and the item columns one level below.
 */
using System.Security.Cryptography.X509Certificates;

namespace Common
{
	public class ProtocolContainer: Element
	{
		//---------------------------------------------
		public ProtocolContainer()
		{
			xmlName = "ProtocolContainer";
			name	= "ProtocolContainer";
			isClearable = true;
		}

		//---------------------------------------------
		public override void FillDataItemDiscriptorList( DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			// Own descriptors apply for 0 < deep <= deepMax and item columns one level down, so
			// with deep 2 and deepMax 1 only the item columns are added.
			if (deep <= deepMax && deep > 0)
			{
				base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
			}

			// Select Element Typ
			if( deep > 1 && deep-1 <= deepMax )
			{
				ProtocolItem.InitClass();
				list.AddList( ProtocolItem.dataItemList);
			}
		}

		//---------------------------------------------
		public override string ToString()
		{
			if (this.Count == 0)
			{
				return "No protocol items";
			}
			return "Protocol count: " + this.Count.ToString();
		}

		//---------------------------------------------
		public override Element GetContainerElement(string xmlName, bool autoTitel, bool makeGuid)
		{
			Element element = null;

			// Only the name "ProtocolItem" creates and adds a child; any other name returns null,
			// and autoTitel and makeGuid are not used.
			switch (xmlName)
			{
				case "ProtocolItem":
					element = new ProtocolItem();
					break;
			}

			if (element != null)
			{
				this.Add(element);
			}
			return element;
		}


	}
}
