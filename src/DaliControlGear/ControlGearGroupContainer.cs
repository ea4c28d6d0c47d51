using System;

using Common;
using DaliCommunication;

namespace DaliControlGear
{
	/// <summary>
	/// The 16 DALI groups of every port of a unit, each holding its member gears.
	/// </summary>
	public class ControlGearGroupContainer : Element
	{
		public const byte groupCount = 16;

		public ControlGearGroupContainer(byte portCount)
		{
			xmlName = Const.XML_ControlGearGroupContainer;
			name = Const.Name_ControlGearGroupContainer;

			for (byte port = 0; port < portCount; port++)
			{
				for (byte group = 0; group < groupCount; group++)
				{
					Add(new ControlGearGroup(port, group));
				}
			}
		}

		/// <summary>
		/// The unit holding this container.
		/// </summary>
		public DaliUnit_Base DaliUnit
		{
			get
			{
				for (int i = 0; i < UserCount; i++)
				{
					DaliUnit_Base daliUnit = UserGetElement(i) as DaliUnit_Base;
					if (daliUnit != null)
					{
						return daliUnit;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Puts the gear into the groups of its port it is a member of and takes it out of the others.
		/// </summary>
		public void ControlGearUpdateInGroup(ControlGear controlGear)
		{
			foreach (ControlGearGroup controlGearGroup in this)
			{
				if (controlGearGroup.port.Wert != controlGear.port.Wert)
				{
					continue;
				}
				ValidBool member = controlGear.groups[controlGearGroup.group.Wert];
				bool isIn = controlGearGroup.container != null && controlGearGroup.container.Contains(controlGear);
				if (member.Valid && member.Wert)
				{
					if (!isIn)
					{
						controlGearGroup.Add(controlGear);
					}
				}
				else if (isIn)
				{
					controlGearGroup.Delete(controlGear);
				}
			}
		}
	}
}
