using System;
using System.Text;
using Common;

namespace DaliCommunication
{
	/// <summary>
	/// One data item of a memory bank: the byte range startAddress..endAddress and how it reads as
	/// text.
	/// </summary>
	public class MemoryBankDescriptionItem
	{
		public DataItemDiscriptor dataItem = null;
		public byte startAddress = 0;
		public byte endAddress = 0;
		public TypeMemoryBankFormat format = TypeMemoryBankFormat.Nothing;

		public MemoryBankDescriptionItem(DataItemDiscriptor dataItem, byte address)
			: this(dataItem, address, address, TypeMemoryBankFormat.Nothing)
		{
		}

		public MemoryBankDescriptionItem(DataItemDiscriptor dataItem, byte startAddress, byte endAddress)
			: this(dataItem, startAddress, endAddress, TypeMemoryBankFormat.Nothing)
		{
		}

		public MemoryBankDescriptionItem(DataItemDiscriptor dataItem, byte startAddress, byte endAddress, TypeMemoryBankFormat format)
		{
			this.dataItem = dataItem;
			this.startAddress = startAddress;
			this.endAddress = endAddress;
			this.format = format;
		}

		/// <summary>
		/// The item's bytes of the bank as text; invalid when a byte is missing or not valid.
		/// Nothing and GtinText: the bytes as one unsigned big-endian number, GtinText with the 13
		/// digits of a GTIN; Version: "major.minor"; Current: the byte value; DPSerial: the bytes
		/// in decimal joined by "-".
		/// </summary>
		public StringObject ToStringObject(MemoryBank bank)
		{
			if (bank == null || endAddress < startAddress || endAddress >= bank.dataArray.Count)
			{
				return new StringObject("", false);
			}
			for (int i = startAddress; i <= endAddress; i++)
			{
				if (!bank.dataArray[i].Valid)
				{
					return new StringObject("", false);
				}
			}

			StringBuilder sb = new StringBuilder();
			switch (format)
			{
				case TypeMemoryBankFormat.Version:
					sb.Append(bank.dataArray[startAddress].Wert.ToString());
					if (endAddress > startAddress)
					{
						sb.Append(".");
						sb.Append(bank.dataArray[startAddress + 1].Wert.ToString());
					}
					break;

				case TypeMemoryBankFormat.Current:
					sb.Append(bank.dataArray[startAddress].Wert.ToString());
					break;

				case TypeMemoryBankFormat.DPSerial:
					for (int i = startAddress; i <= endAddress; i++)
					{
						if (i > startAddress)
						{
							sb.Append("-");
						}
						sb.Append(bank.dataArray[i].Wert.ToString());
					}
					break;

				default:
					UInt64 number = 0;
					for (int i = startAddress; i <= endAddress; i++)
					{
						number = (number << 8) | bank.dataArray[i].Wert;
					}
					if (format == TypeMemoryBankFormat.GtinText)
					{
						sb.Append(number.ToString("D13"));
					}
					else
					{
						sb.Append(number.ToString());
					}
					break;
			}
			return new StringObject(sb.ToString(), true);
		}
	}
}
