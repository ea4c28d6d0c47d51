using System;

using Common;
using DaliCommunication;

namespace DaliControlGear
{
	/// <summary>
	/// The control gears of one port that are members of one DALI group (0-15).
	/// </summary>
	public class ControlGearGroup : ElementDataItems
	{
		public ValidByte port;
		public ValidByte group;

		public ControlGearGroup(byte port, byte group)
		{
			xmlName = Const.XML_ControlGearGroup;
			name = Const.Name_ControlGearGroup;

			this.port = new ValidByte(new DataItemDiscriptor("port"), this);
			this.port.ValidWert = port;
			dataItems.Add(this.port);

			this.group = new ValidByte(new DataItemDiscriptor("group"), this);
			this.group.ValidWert = group;
			dataItems.Add(this.group);
		}

		/// <summary>
		/// The container holding this group.
		/// </summary>
		public ControlGearGroupContainer ControlGearGroupContainer
		{
			get
			{
				for (int i = 0; i < UserCount; i++)
				{
					ControlGearGroupContainer container = UserGetElement(i) as ControlGearGroupContainer;
					if (container != null)
					{
						return container;
					}
				}
				return null;
			}
		}

		public override string ToString()
		{
			return name + " " + group.Wert.ToString();
		}
	}
}
