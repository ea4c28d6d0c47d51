using System;

using Common;
using DaliCommunication;

namespace DaliControlGear
{
	/// <summary>
	/// DALI memory bank of a control gear, read with DTR1 (bank), DTR (address) and READ MEMORY
	/// LOCATION to the gear's short address.
	/// </summary>
	public class MemoryBank_ControlGear : MemoryBank
	{
		/// <summary>
		/// Bank 0 describes the identification bytes; other banks get their items from a derived
		/// class.
		/// </summary>
		public MemoryBank_ControlGear(ControlGear controlGear, byte bankNumber)
			: base(controlGear, bankNumber)
		{
			xmlName = Const.XML_MemoryBank_ControlGear;
			name = Const.Name_MemoryBank_ControlGear + bankNumber.ToString();

			if (bankNumber == 0)
			{
				AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("gtin"), Const.DALI_IndexMemBank0GTIN0, Const.DALI_IndexMemBank0GTIN5));
				AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("versionMajor"), Const.DALI_IndexMemBank0FirmwareMajor));
				AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("versionMinor"), Const.DALI_IndexMemBank0FirmwareMinor));
				AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("firmwareVersion"), Const.DALI_IndexMemBank0FirmwareMajor, Const.DALI_IndexMemBank0FirmwareMinor, TypeMemoryBankFormat.Version));
				AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("serialNumber"), Const.DALI_IndexMemBank0SerialByte1, Const.DALI_IndexMemBank0SerialByte4));
				AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("serialNumberSyrovio"), Const.DALI_IndexMemBank0SerialByte1, Const.DALI_IndexMemBank0SerialByte4, TypeMemoryBankFormat.DPSerial));
			}
		}

		/// <summary>
		/// The gear's port; -2 (never scanned) without a gear.
		/// </summary>
		public override int Port
		{
			get
			{
				ControlGear controlGear = device as ControlGear;
				if (controlGear == null)
					return -2;
				return controlGear.port.Wert;
			}
		}

		public override void AddCommandSetBank(DaliSequence daliSequence)
		{
			daliSequence.AddTwoByteCommand(Const.DALI_Dtr1, bankNumber, null);
		}

		public override void AddCommandSetAddress(DaliSequence daliSequence, byte address)
		{
			daliSequence.AddTwoByteCommand(Const.DALI_Dtr, address, null);
		}

		public override void AddCommandQueryContent(DaliSequence daliSequence)
		{
			ControlGear controlGear = device as ControlGear;
			if (controlGear != null)
			{
				daliSequence.AddTwoByteCommand(controlGear.HighByteEins, 197, null);
			}
		}

		/// <summary>
		/// Bank 0 exists in every control gear; nothing is sent to find out.
		/// </summary>
		public override bool ScanStep_IfBankExisting(ScanManager_Base scanManager)
		{
			if (bankNumber == 0)
				bankExisting.ValidWert = true;
			return false;
		}
	}
}
