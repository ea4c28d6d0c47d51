using System;

namespace Common
{
	/// <summary>
	/// This class provides convenience functions for DALI 
	/// specific management chores like port names.
	/// </summary>
	public class DaliHelper
	{
		/// <summary>
		/// Provide a clever string for a database port value.
		/// </summary>
		/// <param name="port">DALI application port.  Zero indexed.</param>
		/// <returns>SAM port.  A single upper case character.</returns>
		public static string PortToString(byte port)
		{
			switch (port)
			{
				case 0: return "A";
				case 1: return "B";
				case 2: return "C";
				case 3: return "D";
				default: return "?";
			}
		}

		/// <summary>
		/// Special switch type mapping for device() when
		/// building the treenode hierarchy.
		/// </summary>
		/// <param name="deviceType">The raw device type value.</param>
		/// <returns>String form of device type.</returns>
		public static string DeviceTypeToString(byte deviceType)
		{
			switch (deviceType)
			{
				case 0: return Resource.GetString("IDS_FluorescentLamp");
				case 1: return Resource.GetString("IDS_EmergencyLight");
				case 2: return Resource.GetString("IDS_DischargeLamp");
				case 3: return Resource.GetString("IDS_HalogenLamp");
				case 4: return Resource.GetString("IDS_IncandescentLamp");
				case 5: return Resource.GetString("IDS_Converter");
				case 6: return Resource.GetString("IDS_Led");
				case 7: return Resource.GetString("IDS_Switch");
				case 8: return Resource.GetString("IDS_ColorControl");
				case 9: return Resource.GetString("IDS_Sequencer");

				case 255: return Resource.GetString("IDS_Mix");
			}

			return Resource.GetString("IDS_Unknown");
		}

		/// <summary>
		/// Convert the bitmap form of group into string form.
		/// If Group 0 0x6 then the string form is "1,2".
		/// </summary>
		/// <param name="group0_7">As received from database.  0 for none.</param>
		/// <param name="group8_15">As received from database.  0 for none.</param>
		/// <returns>Comma separated list of groups or "-".</returns>
		/// <remarks>
		/// The generated number should show the user valid DALI group numbers
		/// and NOT provide internal hardware numbers.
		/// </remarks>
		public static string HelperGroupString(byte group0_7, byte group8_15)
		{
			System.Text.StringBuilder ret = new System.Text.StringBuilder();
			byte i;

			for (i = 0; i < 8; i++)
			{
				// Bit i of the low byte is group i, so 0x06 gives groups 1 and 2 before the option
				// offset.
				if ((group0_7 & (1 << i)) != 0 )
				{
					HelperGroupStringAddGroup(ret, i);
				}
			}

			for (i = 0; i < 8; i++)
			{
				if ((group8_15 & (1 << i)) != 0)
				{
					HelperGroupStringAddGroup(ret, (byte)(i+8));
				}
			}

			// Provide dash for nothing in the right column.
			if (ret.Length == 0)
			{
				ret.Append("-");
			}

			return ret.ToString();
		}

		/// <summary>
		/// Generate the comma seperated list of group numbers.
		/// </summary>
		/// <param name="sb">Output StringBuilder.</param>
		/// <param name="group">Internal hardware group number.</param>
		private static void HelperGroupStringAddGroup(System.Text.StringBuilder sb, byte group)
		{
			if (sb.Length != 0)
			{
				sb.Append(", ");
			}

			// The option changes only the displayed number; when it is set, group 0 shows as "1".
			if (Options.GetOptionBool("startWithOne"))
			{
				// What the XLS uses
				sb.Append((group+1).ToString());
			}
			else
			{
				// What the hardware uses internally.
				sb.Append(group.ToString());
			}
		}

		/// <summary>
		/// Formats the random address.
		/// </summary>
		/// <param name="randomHigh">Bits 23..16 of random address.</param>
		/// <param name="randomMid">Bits 15...8 of random address.</param>
		/// <param name="randomLow">Bits 7...0 of random address.</param>
		/// <returns>Random address XX-XX-XX</returns>
		public static StringObject RandomAddressToStringObject(ValidByte randomHigh,
			ValidByte randomMid, ValidByte randomLow)
		{
			// An empty invalid result comes only when all three parts are invalid; otherwise the
			// missing parts show as "??".
			if (!randomHigh.Valid && !randomMid.Valid && !randomLow.Valid)
			{
				return new StringObject("", false);
			}
			else
			{
				System.Text.StringBuilder ret = new System.Text.StringBuilder();

				if (randomHigh.Valid)
				{
					ret.Append(randomHigh.ToString());
				}
				else
				{
					ret.Append("??");
				}
				ret.Append("-");
				if (randomMid.Valid)
				{
					ret.Append(randomMid.ToString());
				}
				else
				{
					ret.Append("??");
				}
				ret.Append("-");
				if (randomLow.Valid)
				{
					ret.Append(randomLow.ToString());
				}
				else
				{
					ret.Append("??");
				}
				return new StringObject(ret.ToString(), true);
			}
		}

		/// <summary>
		/// Format a random address to XX-XX-XX where XX are the values
		/// of bits 23..16, 15..8, and 7..0.
		/// </summary>
		/// <param name="randomAddress">Random address stored as a 24 bit value.</param>
		/// <returns>XX-XX-XX format.</returns>
		/// <remarks>
		/// If we were better DALI firmware programmers we would store the
		/// random address as MSB, 2nd MSB, LSB pieces in the database.
		/// We could then use modern programming tricks to convert to the
		/// byte strings. However, it is stored as a 32 bit integer so
		/// we have to strip out the bit masking gyrations.
		/// </remarks>
		public static StringObject RandomAddressToStringObject(ValidUInt32 randomAddress)
		{
			if (randomAddress.Valid)
			{
				return new StringObject(DaliHelper.RandomAddressToString(randomAddress.Wert), true);
			}
			else
			{
				return new StringObject("", false);
			}
		}
		
		/// <summary>
		/// Format a random address to XX-XX-XX where XX are the values
		/// of bits 23..16, 15..8, and 7..0.
		/// </summary>
		/// <param name="randomAddress">Random address stored as a 24 bit value.</param>
		/// <returns>XX-XX-XX format.</returns>
		/// <remarks>
		/// If we were better DALI firmware programmers we would store the
		/// random address as MSB, 2nd MSB, LSB pieces in the database.
		/// We could then use modern programming tricks to convert to the
		/// byte strings. However, it is stored as a 32 bit integer so
		/// we have to strip out the bit masking gyrations.
		/// </remarks>
		public static string RandomAddressToString(UInt32 randomAddress)
		{
			byte b;
			System.Text.StringBuilder ret = new System.Text.StringBuilder();

			// Bits 31..24 are dropped, and each part prints in decimal, not hex, so 0x0A0B0C gives
			// "10-11-12".
			b = (byte)((randomAddress & 0x00FF0000) >> 16);
			ret.Append(b.ToString());
			ret.Append("-");
			b = (byte)((randomAddress & 0x0000FF00) >> 8);
			ret.Append(b.ToString());
			ret.Append("-");
			b = (byte)(randomAddress & 0x000000FF);
			ret.Append(b.ToString());
			
			return ret.ToString();
		}
	}
}
