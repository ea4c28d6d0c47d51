using System;
using System.Collections.Generic;
using Professional;

namespace Common.FindUnits
{
	/// <summary>
	/// One device found on the bus: where it sits (port, address, channel), what was read from it
	/// and which unit of the configuration it was matched with.
	/// </summary>
	public class FoundUnit
	{
		/// <summary>
		/// Distinct bits, so FoundUnitsLst.Count can filter with a mask. Unknown is used there as
		/// "no filter".
		/// </summary>
		[Flags]
		public enum UnitState
		{
			None		= 0x00,
			Unknown		= 0x01,
			Addressed	= 0x02,
			Scanned		= 0x04,
			DataRead	= 0x08,
			Assigned	= 0x10,
			Error		= 0x20
		}

		public string id = string.Empty;
		public string name = string.Empty;
		public string defaultName = string.Empty;
		public string error = string.Empty;
		public int port = Const.Port_Invalid;
		public int address = 255;
		public UnitState state = UnitState.None;
		public DataType type = DataType.Unknown;
		public Unit assignedUnit = null;
		public bool display = true;
		public bool multiChannelCommands = false;
		public bool HasChannels = false;
		public double currentConsumption = 0.0;
		public List<int> existingChannels = new List<int>();

		// channel 1 as Unit.channel: a coupler is read through its first channel (channels count from 1)
		public ValidByte channelIndex = new ValidByte { Wert = 1 };
		public ValidByte deviceType = new ValidByte();
		public ValidByte fadeRate = new ValidByte();
		public ValidByte fadeTime = new ValidByte();
		public ValidByte groupHigh = new ValidByte();
		public ValidByte groupLow = new ValidByte();
		public ValidByte actualLevel = new ValidByte();
		public ValidByte maxLevel = new ValidByte();
		public ValidByte minLevel = new ValidByte();
		public ValidByte physicalMinimumLevel = new ValidByte();
		public ValidByte powerOnLevel = new ValidByte();
		public ValidByte systemFailureLevel = new ValidByte();
		public ValidByte daliVersion = new ValidByte();
		public ValidByte versionMajor = new ValidByte();
		public ValidByte versionMinor = new ValidByte();
		public ValidByte upSwitchOnThreshold = new ValidByte();
		public ValidByte upSwitchOffThreshold = new ValidByte();
		public ValidByte downSwitchOnThreshold = new ValidByte();
		public ValidByte downSwitchOffThreshold = new ValidByte();
		public ValidByte errorHoldOffTime = new ValidByte();
		public ValidByte features = new ValidByte();
		public ValidByte gearType = new ValidByte();
		public ValidByte switchStatus = new ValidByte();
		public ValidByte resolution = new ValidByte();
		public ValidByte status = new ValidByte();
		public ValidByte maxNumberOfChannels = new ValidByte();
		public ValidByte plugAndPlayType = new ValidByte();
		public ValidByte currentConsumptionWork = new ValidByte();
		public ValidByte deviceIndex = new ValidByte();
		public ValidByte devicesInModule = new ValidByte();

		public ValidUInt16 configurationId = new ValidUInt16();
		public ValidUInt16 featureId = new ValidUInt16();
		public ValidUInt16 lockTime = new ValidUInt16();

		public ValidString randomAddress = new ValidString();
		public ValidString serial = new ValidString();
		public ValidString GTIN = new ValidString();
		public ValidString serial_MultiChannel = new ValidString();
		public ValidString GTIN_MultiChannel = new ValidString();

		/// <summary>
		/// Does this device stand for the configured unit? Port, address and the kind of device must
		/// fit (a push button and a switch count as the same kind), and the channel too when either
		/// side works per channel. With strict, serial, GTIN and random address must also be equal
		/// wherever both sides know them.
		/// </summary>
		public bool isEqual(Unit u, bool strict)
		{
			bool equal = false;

			if (u != null)
			{
				equal = (u.Port == port) && (u.Address == address);
				equal &= (u.type == type) || (Unit.IsButton(u.type) && Unit.IsButton(type));

				if (equal && (multiChannelCommands || u.IsChannel))
				{
					equal = (u.channel == channelIndex.Wert);
				}

				if (equal && strict)
				{
					equal = SameText(u.serial, serial)
						&& SameText(u.GTIN, GTIN)
						&& SameText(u.randomAddress, randomAddress);
				}
			}
			return equal;
		}

		/// <summary>
		/// Unknown on either side counts as equal.
		/// </summary>
		private static bool SameText(string unitText, ValidString foundText)
		{
			bool same = true;
			if (!string.IsNullOrEmpty(unitText) && foundText.Valid && !string.IsNullOrEmpty(foundText.Text))
			{
				same = (string.Compare(unitText, foundText.Text, true) == 0);
			}
			return same;
		}

		/// <summary>
		/// Gives the device a name made of its type, port and a number, which is neither in
		/// usedNames nor taken in the configuration. defaultName keeps it as the fall-back name.
		/// </summary>
		public void SetDefaultName(List<string> usedNames, Configuration config)
		{
			string newName = string.Empty;

			if (config != null)
			{
				newName = config.NameCreate(type, port, "", "", true, usedNames);
			}
			else
			{
				int cnt = 1;
				do
				{
					newName = Unit.UnitTypeName(type) + " " + Unit.PortName(port) + " " + cnt.ToString();
					cnt++;
				} while (usedNames != null && usedNames.Exists(n => string.Compare(n, newName, true) == 0));
			}

			defaultName = newName;
			name = newName;
		}

		/// <summary>
		/// Multi-line description of the device (one value a line).
		/// </summary>
		public string Format(DataType dataType, DaliControlGear.ControlGearList controlGearList)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.Append(Unit.UnitTypeName(type));
			sb.Append(Environment.NewLine + Resource.GetString("IDS_Name") + ": " + name);
			sb.Append(Environment.NewLine + Resource.GetString("IDS_Port") + ": " + Unit.PortName(port));
			sb.Append(Environment.NewLine + Resource.GetString("IDS_Address") + ": " + Unit.AddressName(address));
			sb.Append(Environment.NewLine + Resource.GetString("IDS_Channel") + ": " + channelIndex.ToString());
			sb.Append(Environment.NewLine + "State: " + state.ToString());
			sb.Append(Environment.NewLine + "Serial: " + serial.ToString());
			sb.Append(Environment.NewLine + "GTIN: " + GTIN.ToString());
			sb.Append(Environment.NewLine + "RandomAddress: " + randomAddress.ToString());
			sb.Append(Environment.NewLine + "Version: " + daliVersion.ToString() + " (" + versionMajor.ToString() + "." + versionMinor.ToString() + ")");

			if (dataType == DataType.Ballasts)
			{
				sb.Append(Environment.NewLine + "DeviceType: " + deviceType.ToString());
				sb.Append(Environment.NewLine + "Level: " + actualLevel.ToString() + " Min: " + minLevel.ToString() + " Max: " + maxLevel.ToString() + " PhysMin: " + physicalMinimumLevel.ToString());
			}
			else
			{
				sb.Append(Environment.NewLine + "PlugAndPlayType: " + plugAndPlayType.ToString());
				sb.Append(Environment.NewLine + "ConfigurationId: " + configurationId.ToString() + " FeatureId: " + featureId.ToString());
				sb.Append(Environment.NewLine + "Channels: " + string.Join(",", existingChannels));
			}

			if (!string.IsNullOrEmpty(error))
			{
				sb.Append(Environment.NewLine + Resource.GetString(error));
			}
			return sb.ToString();
		}
	}
}
