/*
 * Keeps one ControlGearConfig102 entry for each port and short address (0..63), plus two default
 * levels used when resetting. Entries are found by port and address or by title, and GetMakeGear
 * and GetGearPart208 create missing entries and parts. Capture and Compare walk a
 * ControlGearContainer of live gear and route each gear to its matching entry.
 * AddSendResetSequence collects the reset sequences for all selected ports.
 */
using System;

using Common;
using DaliCommunication;

namespace DaliControlGear
{
	// ----------------------------------------------------------------------------
	[XmlClassInformation("ControlGearConfigContainer", typeof(ControlGearConfigContainer), typeof(ControlGearConfig102))]
	public class ControlGearConfigContainer : Element
	{
		/// <summary>
		/// These two levels are passed to ControlGearConfig102.AddSendResetSequence. They are
		/// exposed by name through FillDataItemDiscriptorList and GetDataItemStringObject.
		/// </summary>
		public ValidByte defaultLevelPowerOn = null;
		public ValidByte defaultLevelSysFailure = null;

		// --------------------------------------
		public ControlGearConfigContainer() : base()
		{
			xmlName = "ControlGearConfigContainer";
			name = "Ballast Confiuration";
			isOnlyContainer = true;
			isClearable = true;

			defaultLevelPowerOn = new ValidByte(new DataItemDiscriptor("defaultLevelPowerOn"), this);
			defaultLevelSysFailure = new ValidByte(new DataItemDiscriptor("defaultLevelSysFailure"), this);

		}

		// --------------------------------------
		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			// The names added here must match the cases in GetDataItemStringObject, which resolves
			// them to values.
			if ((deep <= deepMax) && (deep > 0))
			{
				list.AddItem("defaultLevelPowerOn");
				list.AddItem("defaultLevelSysFailure");

				base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
			}
		}
		// --------------------------------------
		public override StringObject GetDataItemStringObject(Common.DataItemDiscriptor discriptor)
		{
			switch (discriptor.Name)
			{
				case "defaultLevelPowerOn": return defaultLevelPowerOn.ToStringObject();
				case "defaultLevelSysFailure": return defaultLevelSysFailure.ToStringObject();
			}

			return base.GetDataItemStringObject(discriptor);
		}
		// --------------------------------------
		public override string ToString()
		{
			if (container != null)
			{
				// Counts every child element of the container.
				return "Number of ballasts: " + container.Count.ToString();
			}
			else
			{
				return "No ballast existing";
			}
		}
		// --------------------------------------
		public ControlGearConfig102 GetGear(byte port, byte shortAddress)
		{

			// Only short addresses 0..63 can match, so any higher value returns null without
			// searching.
			if (shortAddress >= 64)
				return null;

			if (container != null)
			{
				// Every child is cast to ControlGearConfig102, so a child of another type would
				// throw InvalidCastException. Entries with an invalid port or short address never
				// match. The first match wins, so a later duplicate entry stays hidden.
				foreach (ControlGearConfig102 gear in container)
				{
					if (gear.port.Valid)
						if (gear.shortAddress.Valid)
							if (gear.port.Wert == port)
								if (gear.shortAddress.Wert == shortAddress)
									return gear;
				}
			}

			return null;
		}
		// --------------------------------------
		public ControlGearConfig102 GetMakeGear(byte port, byte shortAddress)
		{

			// Searches like GetGear; on a miss it creates and adds a new entry. Example: port 2,
			// address 10, not yet present, gives a new entry with both values set valid.
			if (shortAddress >= 64)
				return null;

			if (container != null)
			{
				foreach (ControlGearConfig102 gear in container)
				{
					if (gear.port.Valid)
						if (gear.shortAddress.Valid)
							if (gear.port.Wert == port)
								if (gear.shortAddress.Wert == shortAddress)
									return gear;
				}
			}

			// nicht vorhanden-> anlegen
			ControlGearConfig102 gearNew = new ControlGearConfig102();

			gearNew.port.ValidWert = port;
			gearNew.shortAddress.ValidWert = shortAddress;
			Add(gearNew);

			return gearNew;
		}
		// --------------------------------------
		public ControlGearConfig102 GetGearOnly(byte port, byte shortAddress)
		{

			// Matches like GetGear and never creates an entry.
			if (shortAddress >= 64)
				return null;

			if (container != null)
			{
				foreach (ControlGearConfig102 gear in container)
				{
					if (gear.port.Valid)
						if (gear.shortAddress.Valid)
							if (gear.port.Wert == port)
								if (gear.shortAddress.Wert == shortAddress)
									return gear;
				}
			}

			return null;
		}
		// --------------------------------------
		public ControlGearConfig102 GetGearOnly(string titel)
		{

			if (container != null)
			{
				foreach (ControlGearConfig102 gear in container)
				{
					// Titles are compared ignoring case, and entries without a valid title are
					// skipped.
					if (gear.titel.Valid)
						if (String.Compare(gear.titel.Text, titel, true) == 0)
							return gear;
				}
			}

			return null;
		}

		// --------------------------------------
		public ControlGearConfig208 GetGearPart208(byte port, byte shortAddress)
		{
			// Going through GetMakeGear means the call creates a missing gear entry as a side
			// effect. It returns null only for a short address of 64 or above.
			ControlGearConfig102 cgc = GetMakeGear(port, shortAddress);
			if (cgc == null)
				return null;

			// The part is found among the entry's children by its xmlName. When absent, a new part
			// is created and added, so repeated calls return the same part.
			ControlGearConfig208 part208 = (ControlGearConfig208)cgc.GetElementByXmlName("ControlGearConfig208");
			if (part208 == null)
			{
				part208 = new ControlGearConfig208();
				cgc.Add(part208);
			}

			return part208;
		}
		// --------------------------------------
		public bool ExistDeviceTypeConfig(byte deviceType)
		{

			if (container != null)
			{
				foreach (ControlGearConfig102 gear in container)
				{
					if (gear.ExistDeviceTypeConfig(deviceType))
						return true;
				}
			}

			return false;
		}
		// --------------------------------------
		public bool AddSendResetSequence(DaliSequenceContainerPorts daliSequenceContainerPorts, uint portMask)
		{
			
			// The base settings are reset on every selected port. The 208 broadcasts are added
			// only when at least one entry holds device type 7 configuration, and the method
			// returns true in every case.
			ControlGearConfig102.AddSendResetSequence(daliSequenceContainerPorts, portMask, defaultLevelPowerOn, defaultLevelSysFailure);

			if (ExistDeviceTypeConfig(7)) // 0x208
			{
				ControlGearConfig208.AddSendResetSequence(daliSequenceContainerPorts, portMask);
			}

			return true;
		}

		// --------------------------------------
		public void Capture(ControlGearContainer gearContainer)
		{
			if (gearContainer != null)
			{
				// Elements that are not ControlGear are skipped.
				for (int i = 0; i < gearContainer.Count; i++)
				{
					ControlGear gear = gearContainer.GetElement(i) as ControlGear;

					if (gear != null)
						Capture(gear);
				}
			}
		}
		// --------------------------------------
		public void Capture(ControlGear gear)
		{
			if (gear != null)
			{
				// Gear without a valid port or short address, or with an address of 64 or above,
				// is ignored.
				if (gear.port.Valid) if (gear.shortAddress.Valid) if (gear.shortAddress.Wert < 64)
						{
							bool makeNew = false;
							ControlGearConfig102 cgc = GetGear(gear.port.Wert, gear.shortAddress.Wert);
							if (cgc == null)
							{
								cgc = new ControlGearConfig102();
								makeNew = true;
							}

							// A new entry is filled before it is added to the container.
							cgc.Capture(gear);

							if (makeNew) // Config-Feld
								Add(cgc);

							Element deviceTypeElement = gear.GetDeviceTypeElement(1);
						}
			}
		}
		// --------------------------------------
		public void Compare(ControlGearContainer gearContainer)
		{
			if (gearContainer != null)
			{
				for (int i = 0; i < gearContainer.Count; i++)
				{
					ControlGear gear = gearContainer.GetElement(i) as ControlGear;

					if (gear != null)
						Compare(gear);
				}
			}
		}
		// --------------------------------------
		public void Compare(ControlGear gear)
		{
			if (gear != null)
			{
				if (gear.port.Valid) if (gear.shortAddress.Valid) if (gear.shortAddress.Wert < 64)
						{
							// Unlike Capture, Compare never creates entries; gear with no matching
							// entry is left alone.
							ControlGearConfig102 cgc = GetGear(gear.port.Wert, gear.shortAddress.Wert);
							if (cgc != null)
							{
								cgc.Compare(gear);
							}
						}
			}
		}

		// --------------------------------------
		public override Element GetContainerElement(string xmlName, bool autoTitel, bool makeGuid)
		{
			// Only "ControlGearConfig102" creates and adds a child; any other name returns null.
			switch (xmlName)
			{
				case "ControlGearConfig102":
					{
						ControlGearConfig102 cgc = new ControlGearConfig102();

						Add(cgc);

						return cgc;
					}
			}

			return null;
		}

	} // class ControlGearConfigContainer


}
