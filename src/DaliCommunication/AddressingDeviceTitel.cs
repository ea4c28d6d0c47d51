/*
 * Keeps one DALI short address, valid only from 0 to 63 and otherwise stored as 255, together with
 * a 24-bit random address split into three bytes. Each byte starts at 255, and MustByAnalysed
 * treats that all-255 state, or the multi flag, as needing further analysis.
 */
namespace DaliCommunication
{
	public class AddressingDeviceTitel
	{
		public byte shortAddress;
		public uint RandomAddress
		{
			get
			{
				// Packs the bytes from high to low: for example 0x12, 0x34 and 0x56 give 0x123456,
				// and the default bytes give 0xFFFFFF.
				return (uint)(randomHigh << 16 | randomMid << 8 | randomLow);
			}
		}
		public byte randomHigh = 255;
		public byte randomMid = 255;
		public byte randomLow = 255;
		public byte state;
		public bool multi = false;
		public byte deviceCount = 0;
		public bool unknowDeviceCount = false;

		public AddressingDeviceTitel(byte shortAddress)
		{
			// A short address of 64 or more is stored as 255, and the random bytes stay at 255.
			if (shortAddress < 64)
				this.shortAddress = shortAddress;
			else
				this.shortAddress = 255;//invalid
		}

		public AddressingDeviceTitel(byte shortAddress, uint searchAddress)
		{
			if (shortAddress < 64)
			{
				this.shortAddress = shortAddress;
				// The byte casts keep bits 16 to 23, 8 to 15 and 0 to 7, so any bits above 23 in
				// searchAddress are dropped.
				this.randomHigh = (byte)(searchAddress >> 16);
				this.randomMid = (byte)(searchAddress >> 8);
				this.randomLow = (byte)(searchAddress);
			}
			else
				this.shortAddress = 255;//invalid
		}

		public bool MustByAnalysed()
		{
			if (multi)
				return true;
			else if (randomHigh == 255 && randomMid == 255 && randomLow == 255)
				return true;

			return false;
		}

		/// <summary>
		/// Generate a string with the serial-number.
		/// </summary>
		/// <returns>Serial number for debug or file-create.</returns>
		public string RandomAddressString()
		{
			// A multi entry has no single random address, so it yields an empty string.
			if (!multi)
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(randomHigh);
				sb.Append("-");
				sb.Append(randomMid);
				sb.Append("-");
				sb.Append(randomLow);
				return sb.ToString();
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Debug output of the searh address.
		/// </summary>
		public void DebugOut()
		{
		}

		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("Adresse: ");
			sb.Append(this.shortAddress);
			if (multi)
			{
				sb.Append(", Multi!");
			}
			else
			{
				sb.Append(", ");
				sb.Append(randomHigh);
				sb.Append("-");
				sb.Append(randomMid);
				sb.Append("-");
				sb.Append(randomLow);
			}
			return sb.ToString();
		}
	}
}
