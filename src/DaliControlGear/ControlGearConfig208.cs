/*
 * Holds five switching settings for one gear entry and turns them into DALI command sequences. The
 * constructor wraps each setting in a ValidByte whose descriptor comes from a static list that is
 * built once and shared. Capture takes values from a ControlGear208 readout, and Compare then
 * clears every value that already matches the device. GetStepSize and GetSendDiscriptorList both
 * pick the settings still to send; with flagReset they skip values equal to the ResetGear
 * defaults. AddSendSequence builds the frames for one named setting, addressed through the parent
 * ControlGearConfig102, and the static AddSendResetSequence broadcasts the defaults on each
 * selected port.
 */
using System.Text;

using Common;
using DaliCommunication;

namespace DaliControlGear
{
	// ----------------------------------------------------------------------------
	[XmlClassInformation("ControlGearConfig208", typeof(ControlGearConfig208), null)]
	public class ControlGearConfig208 : ElementDataItems
	{		
		/// <summary>
		/// Shared by every instance and built once by Init. The constructor and the send methods
		/// look descriptors up here by name, so each name used in those lookups must also be
		/// registered in Init.
		/// </summary>
		static DataItemDiscriptorList dataItemList = null;

		public ValidByte p208_UpSwitchOnThreshold = null;
		public ValidByte p208_UpSwitchOffThreshold = null;
		public ValidByte p208_DownSwitchOnThreshold = null;
		public ValidByte p208_DownSwitchOffThreshold = null;
		public ValidByte p208_ErrorHoldOffTime = null;

		// --------------------------------------
		public static void Init()
		{
			// Only the first call fills the list. A new setting needs a line here, plus matching
			// lookups in the constructor, GetSendDiscriptorList and AddSendSequence.
			if (dataItemList == null)
			{
				dataItemList = new DataItemDiscriptorList();

				dataItemList.list.Add(new DataItemDiscriptor("p208_UpSwitchOnThreshold", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p208_UpSwitchOffThreshold", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p208_DownSwitchOnThreshold", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p208_DownSwitchOffThreshold", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p208_ErrorHoldOffTime", 75));
			}
		}
		// --------------------------------------
		public ControlGearConfig208()
			: base()
		{
			// The descriptors must exist before the lookups below. Otherwise GetDataItemByName
			// would run on a null list.
			if (dataItemList == null)
				Init();

			xmlName = "ControlGearConfig208";
			name = "Switch";

			// Passing this as owner and adding the value to dataItems makes the value part of the
			// element's base item collection.
			p208_UpSwitchOnThreshold = new ValidByte(dataItemList.GetDataItemByName("p208_UpSwitchOnThreshold"), this);
			dataItems.Add(p208_UpSwitchOnThreshold);

			p208_UpSwitchOffThreshold = new ValidByte(dataItemList.GetDataItemByName("p208_UpSwitchOffThreshold"), this);
			dataItems.Add(p208_UpSwitchOffThreshold);

			p208_DownSwitchOnThreshold = new ValidByte(dataItemList.GetDataItemByName("p208_DownSwitchOnThreshold"), this);
			dataItems.Add(p208_DownSwitchOnThreshold);

			p208_DownSwitchOffThreshold = new ValidByte(dataItemList.GetDataItemByName("p208_DownSwitchOffThreshold"), this);
			dataItems.Add(p208_DownSwitchOffThreshold);

			p208_ErrorHoldOffTime = new ValidByte(dataItemList.GetDataItemByName("p208_ErrorHoldOffTime"), this);
			dataItems.Add(p208_ErrorHoldOffTime);

		}
		// --------------------------------------
		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			// Items are added only when deep lies in 1..deepMax. With onlyDefault the named items
			// are added one by one; otherwise the whole shared list is added. The base call runs
			// at every depth.
			if ((deep <= deepMax) && (deep > 0))
			{
				if (onlyDefault)
				{
					list.AddItem(dataItemList.GetDataItemByName("toString"));
					list.AddItem(dataItemList.GetDataItemByName("p208_UpSwitchOnThreshold"));
					list.AddItem(dataItemList.GetDataItemByName("p208_UpSwitchOffThreshold"));
					list.AddItem(dataItemList.GetDataItemByName("p208_DownSwitchOnThreshold"));
					list.AddItem(dataItemList.GetDataItemByName("p208_DownSwitchOffThreshold"));
					list.AddItem(dataItemList.GetDataItemByName("p208_ErrorHoldOffTime"));
				}
				else
				{
					list.AddList(dataItemList);
				}
			}
			base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
		}
		// --------------------------------------
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("Switch...");

			return sb.ToString();
		}
		// --------------------------------------
		public void ResetGear()
		{
			// These defaults (1, 255, 255, 0, 0) are the same values that GetStepSize and
			// GetSendDiscriptorList treat as reset state with flagReset, and the same values
			// AddSendResetSequence broadcasts. Change all three together.
			p208_UpSwitchOnThreshold.ValidWert = 1;
			p208_UpSwitchOffThreshold.ValidWert = 255;
			p208_DownSwitchOnThreshold.ValidWert = 255;
			p208_DownSwitchOffThreshold.ValidWert = 0;
			p208_ErrorHoldOffTime.ValidWert = 0;
		}
		// --------------------------------------
		public int GetStepSize(bool flagReset)
		{
			// Counts the same cases in which GetSendDiscriptorList adds an item, so the two
			// methods must stay in step. Example: all five values are valid and hold 1, 200, 255,
			// 0, 5. With flagReset only UpSwitchOff and ErrorHoldOff differ from their defaults,
			// giving 2; without flagReset the result is 5.
			int result = 0;

			if (p208_UpSwitchOnThreshold.Valid)
				if ((!flagReset) || (p208_UpSwitchOnThreshold.Wert != 0x01))
					result++;

			if (p208_UpSwitchOffThreshold.Valid)
				if ((!flagReset) || (p208_UpSwitchOffThreshold.Wert != 0xff))
					result++;

			if (p208_DownSwitchOnThreshold.Valid)
				if ((!flagReset) || (p208_DownSwitchOnThreshold.Wert != 0xff))
					result++;

			if (p208_DownSwitchOffThreshold.Valid)
				if ((!flagReset) || (p208_DownSwitchOffThreshold.Wert != 0x00))
					result++;

			if (p208_ErrorHoldOffTime.Valid)
				if ((!flagReset) || (p208_ErrorHoldOffTime.Wert != 0x00))
					result++;

			return result;
		}
		// --------------------------------------
		public override DataItemDiscriptorList GetSendDiscriptorList(DataItemDiscriptorList list, bool flagReset)
		{
			// With a null list a new one is created and returned. Otherwise the items are appended
			// to the caller's list.
			if (list == null)
			{
				list = new DataItemDiscriptorList();
			}

			if (p208_UpSwitchOnThreshold.Valid)
				if ((!flagReset) || (p208_UpSwitchOnThreshold.Wert != 0x01))
					list.AddItem(dataItemList.GetDataItemByName("p208_UpSwitchOnThreshold"));

			if (p208_UpSwitchOffThreshold.Valid)
				if ((!flagReset) || (p208_UpSwitchOffThreshold.Wert != 0xff))
					list.AddItem(dataItemList.GetDataItemByName("p208_UpSwitchOffThreshold"));

			if (p208_DownSwitchOnThreshold.Valid)
				if ((!flagReset) || (p208_DownSwitchOnThreshold.Wert != 0xff))
					list.AddItem(dataItemList.GetDataItemByName("p208_DownSwitchOnThreshold"));

			if (p208_DownSwitchOffThreshold.Valid)
				if ((!flagReset) || (p208_DownSwitchOffThreshold.Wert != 0x00))
					list.AddItem(dataItemList.GetDataItemByName("p208_DownSwitchOffThreshold"));

			if (p208_ErrorHoldOffTime.Valid)
				if ((!flagReset) || (p208_ErrorHoldOffTime.Wert != 0x00))
					list.AddItem(dataItemList.GetDataItemByName("p208_ErrorHoldOffTime"));

			return list;
		}
		// --------------------------------------
		// hier daliSequenceContainer wegen port und shortAddress vom Mutter Container
		public override bool AddSendSequence(DaliSequenceContainer daliSequenceContainer, bool flagReplacePortAddress, byte replacePort, byte replaceAddress)
		{
			// The port and short address come from the parent ControlGearConfig102 entry. Without
			// that parent, or with an invalid or broadcast short address, no sequence is added and
			// the method returns false.
			ControlGearConfig102 cgc = null;
			cgc = (ControlGearConfig102)UserGetElementByXmlName("ControlGearConfig102");
			if (cgc == null)
				return false;

			if (!cgc.shortAddress.Valid)
				return false;
			if (cgc.shortAddress.Wert == DaliCommunication.Constant.addressBroadcast)
				return false;

			// are port and shortAddress in this sequence?
			if (flagReplacePortAddress)
			{
				// With replacement only replacePort has to match the container's port; the
				// parent's port is not checked.
				if (daliSequenceContainer.Port != replacePort)
					return false;
			}
			else
			{
				if (!cgc.port.Valid)
					return false;

				if (daliSequenceContainer.Port != cgc.port.Wert)
					return false;
			}

			byte address;

			if (flagReplacePortAddress)
			{
				// Shifting the short address left and setting bit 0 gives the DALI address byte
				// for a command. Example: short address 5 gives (5 << 1) | 1 = 11.
				if (replaceAddress == DaliCommunication.Constant.addressBroadcast)
					address = DaliCommunication.Constant.addressBroadcast;
				else
					address = (byte)((replaceAddress << 1) | 0x01);
			}
			else
			{
				if (cgc.shortAddress.Wert == DaliCommunication.Constant.addressBroadcast)
					address = DaliCommunication.Constant.addressBroadcast;
				else
					address = (byte)((cgc.shortAddress.Wert << 1) | 0x01);
			}


			// Each setting uses the same order of frames. DTR is loaded with the value,
			// EnableDeviceType is sent right before the extended command it applies to, and the
			// store command is sent twice, as DALI requires for configuration commands.
			DaliSequence sequence = new DaliSequence(TypePriority.Command);

			// The container's item name picks the setting. An unknown name returns false and adds
			// nothing.
			switch (daliSequenceContainer.GetItemName())
			{
				case "p208_UpSwitchOnThreshold":
					sequence.AddTwoByteCommand(Const.DALI_Dtr, p208_UpSwitchOnThreshold.Wert); // direkt senden
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, (byte)GearDeviceType.Switching);
					sequence.AddTwoByteCommand(address, DaliCommunication.Constant.extendedCommand_Up_SwitchOnThreshold);
					sequence.AddTwoByteCommand(address, DaliCommunication.Constant.extendedCommand_Up_SwitchOnThreshold);
					break;
				case "p208_UpSwitchOffThreshold":
					sequence.AddTwoByteCommand(Const.DALI_Dtr, p208_UpSwitchOffThreshold.Wert); // direkt senden
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, (byte)GearDeviceType.Switching);
					sequence.AddTwoByteCommand(address, DaliCommunication.Constant.extendedCommand_Up_SwitchOffThreshold);
					sequence.AddTwoByteCommand(address, DaliCommunication.Constant.extendedCommand_Up_SwitchOffThreshold);
					break;
				case "p208_DownSwitchOnThreshold":
					sequence.AddTwoByteCommand(Const.DALI_Dtr, p208_DownSwitchOnThreshold.Wert); // direkt senden
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, (byte)GearDeviceType.Switching);
					sequence.AddTwoByteCommand(address, DaliCommunication.Constant.extendedCommand_Down_SwitchOnThreshold);
					sequence.AddTwoByteCommand(address, DaliCommunication.Constant.extendedCommand_Down_SwitchOnThreshold);
					break;
				case "p208_DownSwitchOffThreshold":
					sequence.AddTwoByteCommand(Const.DALI_Dtr, p208_DownSwitchOffThreshold.Wert); // direkt senden
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, (byte)GearDeviceType.Switching);
					sequence.AddTwoByteCommand(address, DaliCommunication.Constant.extendedCommand_Down_SwitchOffThreshold);
					sequence.AddTwoByteCommand(address, DaliCommunication.Constant.extendedCommand_Down_SwitchOffThreshold);
					break;
				case "p208_ErrorHoldOffTime":
					sequence.AddTwoByteCommand(Const.DALI_Dtr, p208_ErrorHoldOffTime.Wert); // direkt senden
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, (byte)GearDeviceType.Switching);
					sequence.AddTwoByteCommand(address, DaliCommunication.Constant.extendedCommand_ErrorHoldOffTime);
					sequence.AddTwoByteCommand(address, DaliCommunication.Constant.extendedCommand_ErrorHoldOffTime);
					break;

				default: return false;
			}

			// The result is whatever the container's Add reports.
			return daliSequenceContainer.Add(sequence);
		}

		// --------------------------------------
		// hier daliSequenceContainer wegen port und shortAddress vom Mutter Container
		public static bool AddSendResetSequence(DaliSequenceContainerPorts daliSequenceContainerPorts, uint portMask)
		{
			// Each bit of portMask selects one port index. Example: with portMask 0b101 and Count
			// 3, ports 0 and 2 get sequences. Each selected port gets two sequences.
			for (byte portIndex = 0; portIndex < daliSequenceContainerPorts.Count; portIndex++)
			{
				if ((portMask & (1 << portIndex)) != 0)
				{
					DaliSequence sequence = new DaliSequence(TypePriority.Command);

					// The DTR values 1 and 255 match the defaults set by ResetGear.
					sequence.AddTwoByteCommand(Const.DALI_Dtr, 1); // direkt senden
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, (byte)GearDeviceType.Switching);
					sequence.AddTwoByteCommand(Constant.addressBroadcast, DaliCommunication.Constant.extendedCommand_Up_SwitchOnThreshold);
					sequence.AddTwoByteCommand(Constant.addressBroadcast, DaliCommunication.Constant.extendedCommand_Up_SwitchOnThreshold);

					sequence.AddTwoByteCommand(Const.DALI_Dtr, 255); // direkt senden
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, (byte)GearDeviceType.Switching);
					sequence.AddTwoByteCommand(Constant.addressBroadcast, DaliCommunication.Constant.extendedCommand_Up_SwitchOffThreshold);
					sequence.AddTwoByteCommand(Constant.addressBroadcast, DaliCommunication.Constant.extendedCommand_Up_SwitchOffThreshold);

					// No DTR frame is sent here. The store relies on DTR still holding 255 from
					// above, which is the DownSwitchOnThreshold default.
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, (byte)GearDeviceType.Switching);
					sequence.AddTwoByteCommand(Constant.addressBroadcast, DaliCommunication.Constant.extendedCommand_Down_SwitchOnThreshold);
					sequence.AddTwoByteCommand(Constant.addressBroadcast, DaliCommunication.Constant.extendedCommand_Down_SwitchOnThreshold);

					daliSequenceContainerPorts.AddSequence(sequence, portIndex);

					sequence = new DaliSequence(TypePriority.Command);

					sequence.AddTwoByteCommand(Const.DALI_Dtr, 0); // direkt senden
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, (byte)GearDeviceType.Switching);
					sequence.AddTwoByteCommand(Constant.addressBroadcast, DaliCommunication.Constant.extendedCommand_Down_SwitchOffThreshold);
					sequence.AddTwoByteCommand(Constant.addressBroadcast, DaliCommunication.Constant.extendedCommand_Down_SwitchOffThreshold);

					// This frame likewise relies on DTR still holding 0 from the frame above,
					// which is the ErrorHoldOffTime default.
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, (byte)GearDeviceType.Switching);
					sequence.AddTwoByteCommand(Constant.addressBroadcast, DaliCommunication.Constant.extendedCommand_ErrorHoldOffTime);
					sequence.AddTwoByteCommand(Constant.addressBroadcast, DaliCommunication.Constant.extendedCommand_ErrorHoldOffTime);

					daliSequenceContainerPorts.AddSequence(sequence, portIndex);
				}
			}


			return true;
		}
		// --------------------------------------
		public void Capture(ControlGear208 controlGear208)
		{
			// Each setting takes its value from the device readout of the same name.
			p208_UpSwitchOnThreshold.SetValidByte = controlGear208.p208_UpSwitchOnThreshold;
			p208_UpSwitchOffThreshold.SetValidByte = controlGear208.p208_UpSwitchOffThreshold;
			p208_DownSwitchOnThreshold.SetValidByte = controlGear208.p208_DownSwitchOnThreshold;
			p208_DownSwitchOffThreshold.SetValidByte = controlGear208.p208_DownSwitchOffThreshold;
			p208_ErrorHoldOffTime.SetValidByte = controlGear208.p208_ErrorHoldOffTime;
		}
		// --------------------------------------
		public void Compare(ControlGear208 controlGear208)
		{
			// A setting that is valid on both sides and has equal values is cleared. It stops
			// being Valid, so GetStepSize and GetSendDiscriptorList then skip it, and only the
			// differing settings get sent.
			if ((p208_UpSwitchOnThreshold.Valid) && (controlGear208.p208_UpSwitchOnThreshold.Valid))
				if (p208_UpSwitchOnThreshold.Wert == controlGear208.p208_UpSwitchOnThreshold.Wert)
					p208_UpSwitchOnThreshold.Clear();
			if ((p208_UpSwitchOffThreshold.Valid) && (controlGear208.p208_UpSwitchOffThreshold.Valid))
				if (p208_UpSwitchOffThreshold.Wert == controlGear208.p208_UpSwitchOffThreshold.Wert)
					p208_UpSwitchOffThreshold.Clear();
			if ((p208_DownSwitchOnThreshold.Valid) && (controlGear208.p208_DownSwitchOnThreshold.Valid))
				if (p208_DownSwitchOnThreshold.Wert == controlGear208.p208_DownSwitchOnThreshold.Wert)
					p208_DownSwitchOnThreshold.Clear();
			if ((p208_DownSwitchOffThreshold.Valid) && (controlGear208.p208_DownSwitchOffThreshold.Valid))
				if (p208_DownSwitchOffThreshold.Wert == controlGear208.p208_DownSwitchOffThreshold.Wert)
					p208_DownSwitchOffThreshold.Clear();
			if ((p208_ErrorHoldOffTime.Valid) && (controlGear208.p208_ErrorHoldOffTime.Valid))
				if (p208_ErrorHoldOffTime.Wert == controlGear208.p208_ErrorHoldOffTime.Wert)
					p208_ErrorHoldOffTime.Clear();
		}

	} // class ControlGearConfig208

}
