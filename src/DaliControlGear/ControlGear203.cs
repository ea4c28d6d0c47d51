/*
 * Keeps the data of one DALI control gear for discharge lamps. It sends every query with device
 * type 2 enabled, and stores the answers as values that track whether they are valid: HID status
 * and failures, features, thermal load, overload time and extended version. A static descriptor
 * list, built once, names the items, and each instance wraps them in Valid* objects kept in
 * dataItems. Scanning is a two-phase state machine on scanManager.UserIndex: phase 0 probes for
 * presence and phase 1 queries the requested item, with ScanStep sending and SetScanStepResult
 * storing. GetDaliItem also updates the same values from traffic seen on the bus.
 */
using System;
using System.Text;
using DaliCommunication;
using Common;

/*
----------------------------------------
 Das Bereichsmodul ist mit folgenden Prefix für Komponenten anzulegen
----------------------------------------
p203_Detected                   Anwesenheit meldet das entsprechende Control-Device.
p203_HidStatus                  HID Status.
p203_ActualHidFailure           Actual HID Failure.
p203_StoredHidFailure           Stored HID Failure.
p203_ResetStoredHidFailure      Löschen von Stored HID Failure.
p203_HidFeatures                HID Features.
p203_ThermalOverloadTime        Anzahl der Thermal Überlasten.
p203_ThermalOverloadTimeHB
p203_ThermalOverloadTimeLB
p203_ThermalLoad                Ob das Gerät aktuell durch eine thermische Überlast in den vorgesehenen Sicherheitszustand geschaltet wurde.
p203_StartIdentification        Startet die Identifikationsfunktion (z.B.: LED-Gear blinken lassen).
p203_ExtendedVersionNumber      Extended version number (si_DaliExtVersion)
*/

namespace DaliControlGear
{
	/// <summary>
	/// Discharge Lamp...
	/// </summary>
	public class ControlGear203:ElementDataItems
	{

		/// <summary>
		/// Shared by all instances and null until the first Init call fills it; the constructor and
		/// FillDataItemDiscriptorList both look items up in it by name.
		/// </summary>
		static private DataItemDiscriptorList dataItemList=null;

		/// <summary>
		/// Owning gear; its short address, port and container feed the address bytes, the port
		/// check and the DaliPort lookup below.
		/// </summary>
		public ControlGear controlGear = null;

		public ValidBool p203_Detected;		// Anwesenheit meldet das entsprechende Control-Device.
		public ValidByte p203_HidStatus;	// HID Status.
		public ValidByte p203_ActualHidFailure;	// Actual HID Failure.
		public ValidByte p203_StoredHidFailure;	// Stored HID Failure.
		public ValidByte p203_ResetStoredHidFailure;	// Löschen von Stored HID Failure.
		public ValidByte p203_HidFeatures;	// HID Features.
		public ValidUInt16 p203_ThermalOverloadTime;	// Anzahl der Thermal Überlasten.
		public ValidByte p203_ThermalOverloadTimeHB;
		public ValidByte p203_ThermalOverloadTimeLB;
		public ValidByte p203_ThermalLoad;	// Ob das Gerät aktuell durch eine thermische Überlast in den vorgesehenen Sicherheitszustand geschaltet wurde.
		public ValidByte p203_StartIdentification;	// Startet die Identifikationsfunktion (z.B.: LED-Gear blinken lassen).
		public ValidByte p203_ExtendedVersionNumber;	// Extended version number (si_DaliExtVersion)


		/// <summary>
		/// Forward-frame address byte with the selector bit set, so the next byte is read as a
		/// command; short address 5 gives (5 &lt;&lt; 1) | 1 = 0x0B. Short addresses 0 to 63 stay
		/// within one byte.
		/// </summary>
		public byte HighByteEins
		{
			get
			{
				return (byte) ((controlGear.shortAddress.Wert << 1) | 1);
			}
		}

		/// <summary>
		/// The same address without the selector bit; short address 5 gives 0x0A, which DALI reads
		/// as a direct arc power address.
		/// </summary>
		public byte HighByte
		{
			get
			{
				return (byte) (controlGear.shortAddress.Wert << 1);
			}
		}

		/// <summary>
		/// Finds this gear's port in the port container by its port number; returns null when
		/// either the control gear container or its port container is missing.
		/// </summary>
		public DaliPort DaliPort
		{
			get
			{
				if (controlGear.controlGearContainer != null && controlGear.controlGearContainer.daliPortContainer != null)
				{
					return (DaliPort) controlGear.controlGearContainer.daliPortContainer.GetElement(controlGear.port.Wert);
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Fills the shared list with ten descriptors, all typed ControlGear203; later calls find
		/// the list already set and change nothing.
		/// </summary>
		static public void Init()
		{
			if (dataItemList==null)
			{
				dataItemList=new DataItemDiscriptorList();

				dataItemList.list.Add(new DataItemDiscriptor("p203_Detected",TypeDataItem.ControlGear203));
				dataItemList.list.Add(new DataItemDiscriptor("p203_HidStatus",TypeDataItem.ControlGear203));
				dataItemList.list.Add(new DataItemDiscriptor("p203_ActualHidFailure",TypeDataItem.ControlGear203));
				dataItemList.list.Add(new DataItemDiscriptor("p203_StoredHidFailure",TypeDataItem.ControlGear203));
				dataItemList.list.Add(new DataItemDiscriptor("p203_ResetStoredHidFailure",TypeDataItem.ControlGear203));
				dataItemList.list.Add(new DataItemDiscriptor("p203_HidFeatures",TypeDataItem.ControlGear203));
				dataItemList.list.Add(new DataItemDiscriptor("p203_ThermalOverloadTime",TypeDataItem.ControlGear203));
				dataItemList.list.Add(new DataItemDiscriptor("p203_ThermalLoad",TypeDataItem.ControlGear203));
				dataItemList.list.Add(new DataItemDiscriptor("p203_StartIdentification",TypeDataItem.ControlGear203));
				dataItemList.list.Add(new DataItemDiscriptor("p203_ExtendedVersionNumber",TypeDataItem.ControlGear203));
			}
		}

		/// <summary>
		/// Init runs first so that every GetDataItemByName call below finds its descriptor. Each
		/// value is then added to dataItems, the collection that ScanStep passes to
		/// CheckScanOnlyIfInvalid.
		/// </summary>
		public ControlGear203(ControlGear controlGear)
		{
			if (dataItemList==null)
			{
				Init();
			}

			this.controlGear=controlGear;

			xmlName="ControlGear203";
			name="Discharge lamps";

			p203_Detected=new ValidBool(dataItemList.GetDataItemByName("p203_Detected"),this);
			dataItems.Add(p203_Detected);

			p203_HidStatus=new ValidByte(dataItemList.GetDataItemByName("p203_HidStatus"),this);
			dataItems.Add(p203_HidStatus);

			p203_ActualHidFailure=new ValidByte(dataItemList.GetDataItemByName("p203_ActualHidFailure"),this);
			dataItems.Add(p203_ActualHidFailure);

			p203_StoredHidFailure=new ValidByte(dataItemList.GetDataItemByName("p203_StoredHidFailure"),this);
			dataItems.Add(p203_StoredHidFailure);

			p203_ResetStoredHidFailure=new ValidByte(dataItemList.GetDataItemByName("p203_ResetStoredHidFailure"),this);
			dataItems.Add(p203_ResetStoredHidFailure);

			p203_HidFeatures=new ValidByte(dataItemList.GetDataItemByName("p203_HidFeatures"),this);
			dataItems.Add(p203_HidFeatures);

			p203_ThermalOverloadTime=new ValidUInt16(dataItemList.GetDataItemByName("p203_ThermalOverloadTime"),this);
			dataItems.Add(p203_ThermalOverloadTime);

			p203_ThermalLoad=new ValidByte(dataItemList.GetDataItemByName("p203_ThermalLoad"),this);
			dataItems.Add(p203_ThermalLoad);

			p203_StartIdentification=new ValidByte(dataItemList.GetDataItemByName("p203_StartIdentification"),this);
			dataItems.Add(p203_StartIdentification);

			p203_ExtendedVersionNumber=new ValidByte(dataItemList.GetDataItemByName("p203_ExtendedVersionNumber"),this);
			dataItems.Add(p203_ExtendedVersionNumber);
		}

		/// <summary>
		/// Adds this class's descriptors only when deep is between 1 and deepMax. The base call
		/// runs at every depth.
		/// </summary>
		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			if (deep<=deepMax && deep>0)
			{
				// The default set leaves out ResetStoredHidFailure and StartIdentification, the
				// two items for which ScanStep sends a command but SetScanStepResult stores no
				// reply.
				if (onlyDefault)
				{
					list.AddItem(dataItemList.GetDataItemByName("toString"));

					list.AddItem(dataItemList.GetDataItemByName("p203_Detected"));
					list.AddItem(dataItemList.GetDataItemByName("p203_HidStatus"));
					list.AddItem(dataItemList.GetDataItemByName("p203_ActualHidFailure"));
					list.AddItem(dataItemList.GetDataItemByName("p203_StoredHidFailure"));
					list.AddItem(dataItemList.GetDataItemByName("p203_HidFeatures"));
					list.AddItem(dataItemList.GetDataItemByName("p203_ThermalOverloadTime"));
					list.AddItem(dataItemList.GetDataItemByName("p203_ThermalLoad"));
					list.AddItem(dataItemList.GetDataItemByName("p203_ExtendedVersionNumber"));
				}
				else
				{
					list.AddList(dataItemList);
				}
			}

			base.FillDataItemDiscriptorList(list,onlyDefault,deep,deepMax);
		}

		/// <summary>
		/// Returns the same fixed text for every instance, without reading any state.
		/// </summary>
		public override string ToString()
		{
			StringBuilder str=new StringBuilder();

			str.Append("Discharge lamps...");

			return str.ToString();
		}

		/// <summary>
		/// Adds nothing unless presence is both valid and true, so the ranges of absent gear stay
		/// out.
		/// </summary>
		public override void CaptureValueRange(string name, ref ValueRange valueRange)
		{
			if (!p203_Detected.Valid)
				return;

			if (!p203_Detected.Wert)
				return;

			switch (name)
			{
			case "p203_HidStatus":
				valueRange.CaptureValidByte(p203_HidStatus);
				break;

			case "p203_ActualHidFailure":
				valueRange.CaptureValidByte(p203_ActualHidFailure);
				break;

			case "p203_StoredHidFailure":
				valueRange.CaptureValidByte(p203_StoredHidFailure);
				break;

			case "p203_HidFeatures":
				valueRange.CaptureValidByte(p203_HidFeatures);
				break;

			case "p203_ThermalOverloadTime":
				valueRange.CaptureValidUInt16(p203_ThermalOverloadTime);
				break;

			case "p203_ThermalLoad":
				valueRange.CaptureValidByte(p203_ThermalLoad);
				break;

			// Identification is only a trigger and holds no value to range over;
			// ResetStoredHidFailure and unknown names fall through the switch in the same way.
			case "p203_StartIdentification":
				break;

			case "p203_ExtendedVersionNumber":
				valueRange.CaptureValidByte(p203_ExtendedVersionNumber);
				break;
			}
		}

		/// <summary>
		/// Sets HID status to 0 and marks it valid, but only when the detected flag reads true;
		/// that check reads Wert without looking at Valid.
		/// </summary>
		public void ResetGear()
		{
			if (p203_Detected.Wert)
			{
				p203_HidStatus.ValidWert=0;
			}
		}

		/// <summary>
		/// Returns Run after a sequence has been sent, so SetScanStepResult receives its replies.
		/// Ok means nothing was sent for this item, either because a guard stopped it or because no
		/// query exists.
		/// </summary>
		public override TypeQueryDataItemResult ScanStep(ScanManager_Base scanManager)
		{
			DaliSequence sequence=null;

			// Port abfragen
			if (controlGear.port.Wert!=scanManager.Port)
			{
				return TypeQueryDataItemResult.Ok;
			}

			// Gerät allgemein abfragen?
			if (!controlGear.CommunicationAllowed())
			{
				return TypeQueryDataItemResult.Ok;
			}

			// Scanoption: nur wenn nötig!
			if (CheckScanOnlyIfInvalid(scanManager,dataItems))
			{
				return TypeQueryDataItemResult.Ok;
			}
			// Vorbedingungen

			if (scanManager.UserIndex==0)
			{
				// Every item shares one precondition, presence. When presence is known to be true,
				// the index moves to 1 here, so the phase-1 block below sends the item query in
				// this same call. When it is known to be false, scanning ends with Ok. When it is
				// still unknown, a probe goes out first.
				switch (scanManager.GetItemName())
				{
				case "p203_Detected":
				case "p203_HidStatus":
				case "p203_ActualHidFailure":
				case "p203_StoredHidFailure":
				case "p203_ResetStoredHidFailure":
				case "p203_HidFeatures":
				case "p203_ThermalOverloadTime":
				case "p203_ThermalLoad":
				case "p203_StartIdentification":
				case "p203_ExtendedVersionNumber":
					if (p203_Detected.Valid)
					{
						if (p203_Detected.Wert)
						{
							scanManager.UserIndex=1;
						}
						else
						{
							return TypeQueryDataItemResult.Ok;
						}
					}
					else
					{
						// Vorbedingung: Anwesenheit testen
						sequence=new DaliSequence(TypePriority.Scan);
						// The probe sends command 255, the same one used for the extended version,
						// to this address. SetScanStepResult reads its answer at reply index 1,
						// the frame that follows the enable.
						sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType,2); //0xc1 – ENTER_REFERENCE_SYSTEM_MODE only valid if DALI_370_AVAILABLE
						sequence.AddTwoByteCommand(HighByteEins,0xff); //0xff - Abfrage Einheiten oder Gruppen mit fester Adresse // Byte = Device-Adr (oder 254)
					}
					break;
				}
			}

			// Reached on a later call after SetScanStepResult has set the index to 1, or on this
			// call through the shortcut above.
			if (scanManager.UserIndex==1)
			{
				switch (scanManager.GetItemName())
				{
				// Presence has already been settled in phase 0, so no sequence is built and the
				// method returns Ok.
				case "p203_Detected":
					break;

				case "p203_ResetStoredHidFailure":
					// Reset: ResetStoredHidFailure
					sequence=new DaliSequence(TypePriority.Scan);
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType,2); //0xc1 – ENTER_REFERENCE_SYSTEM_MODE only valid if DALI_370_AVAILABLE
					// SetScanStepResult has no case for this item, so no reply is stored;
					// GetDaliItem clears the stored failure when it sees command 224 on the bus.
					sequence.AddTwoByteCommand(HighByteEins,224,null); //Dir=3 // RESET_STORED_HID_FAILURE (Twice)
					sequence.AddTwoByteCommand(HighByteEins,224,null); //Dir=3 // RESET_STORED_HID_FAILURE (Twice)
					break;

				case "p203_StartIdentification":
					// Abfrage: p203_StartIdentification
					sequence=new DaliSequence(TypePriority.Scan);
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType,2); //0xc1 – ENTER_REFERENCE_SYSTEM_MODE only valid if DALI_370_AVAILABLE
					// No reply is stored for this item either; it only triggers the gear.
					sequence.AddTwoByteCommand(HighByteEins,240,null); //Dir=3 // START_IDENTIFICATION
					break;

				case "p203_ThermalLoad":
					// Abfrage: p203_ThermalLoad
					sequence=new DaliSequence(TypePriority.Scan);
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType,2); //0xc1 – ENTER_REFERENCE_SYSTEM_MODE only valid if DALI_370_AVAILABLE
					sequence.AddTwoByteCommand(HighByteEins,241,null); //Dir=2 // GET_THERMAL_LOAD
					break;

				case "p203_ThermalOverloadTime":
					// Abfrage: p203_ThermalOverloadTime
					sequence=new DaliSequence(TypePriority.Scan);
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType,2); //0xc1 – ENTER_REFERENCE_SYSTEM_MODE only valid if DALI_370_AVAILABLE
					// The enable applies only to the command that follows it, so it is repeated
					// before the low-byte query. The two replies land at sequence indices 1 and 3.
					sequence.AddTwoByteCommand(HighByteEins,242,null); //Dir=2 // GET_THERMAL_OVERLOAD_TIME_HIGH
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType,2); //0xc1 – ENTER_REFERENCE_SYSTEM_MODE only valid if DALI_370_AVAILABLE
					sequence.AddTwoByteCommand(HighByteEins,243,null); //Dir=2 // GET_THERMAL_OVERLOAD_TIME_LOW
					break;

				case "p203_HidFeatures":
					// Abfrage: p203_HidFeatures
					sequence=new DaliSequence(TypePriority.Scan);
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType,2); //0xc1 – ENTER_REFERENCE_SYSTEM_MODE only valid if DALI_370_AVAILABLE
					sequence.AddTwoByteCommand(HighByteEins,250,null); //Dir=2 // GET_HID_FEATURES
					break;

				case "p203_ActualHidFailure":
					// Abfrage: p203_ActualHidFailure
					sequence=new DaliSequence(TypePriority.Scan);
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType,2); //0xc1 – ENTER_REFERENCE_SYSTEM_MODE only valid if DALI_370_AVAILABLE
					sequence.AddTwoByteCommand(HighByteEins,251,null); //Dir=2 // GET_ACTUAL_HID_FAILURE
					break;

				case "p203_StoredHidFailure":
					// Abfrage: p203_StoredHidFailure
					sequence=new DaliSequence(TypePriority.Scan);
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType,2); //0xc1 – ENTER_REFERENCE_SYSTEM_MODE only valid if DALI_370_AVAILABLE
					sequence.AddTwoByteCommand(HighByteEins,252,null); //Dir=2 // GET_STORED_HID_FAILURE
					break;

				case "p203_HidStatus":
					// Abfrage: p203_HidStatus
					sequence=new DaliSequence(TypePriority.Scan);
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType,2); //0xc1 – ENTER_REFERENCE_SYSTEM_MODE only valid if DALI_370_AVAILABLE
					sequence.AddTwoByteCommand(HighByteEins,253,null); //Dir=2 // GET_HID_STATUS
					break;

				case "p203_ExtendedVersionNumber":
					// Abfrage: p203_ExtendedVersionNumber
					sequence=new DaliSequence(TypePriority.Scan);
					sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType,2); //0xc1 – ENTER_REFERENCE_SYSTEM_MODE only valid if DALI_370_AVAILABLE
					sequence.AddTwoByteCommand(HighByteEins,255,null); //Dir=2 // QUERY_EXTENDED_DALI_VERSION_NUMBER
					break;
				}
			}

			// The sequence is still null when UserIndex was neither 0 nor 1, or when the item name
			// matched no case.
			if (sequence!=null)
			{
				scanManager.SendSequence(sequence);
				return TypeQueryDataItemResult.Run;
			}
			else
			{
				return TypeQueryDataItemResult.Ok;
			}
		}

		/// <summary>
		/// Rückgabe true = weitere Anfragen im den Sequence eintragen erlaubt.
		/// Rückgabe false = ControlDevice ist nicht da.
		/// </summary>
		/// <returns></returns>
		public override bool SetScanStepResult(ScanManager_Base scanManager, DaliSequence sequence)
		{
			// Phase 0 reads the probe reply at index 1. Any value of 1 or more marks the gear
			// present, moves it to phase 1 and returns true so that more requests may follow. A
			// value of 0 marks it absent and also returns true.
			if (scanManager.UserIndex==0)
			{
				switch(sequence.GetReplyType(1))
				{
				case TypeReply.Value:
					if (sequence.GetReplyValue(1)>=1)
					{
						p203_Detected.ValidWert=true;
						scanManager.UserIndex=1;
						return true;
					}
					else
					{
						p203_Detected.ValidWert=false;
						return true;
					}

				// A garbled reply leaves presence unknown rather than false, so the next phase-0
				// step probes again.
				case TypeReply.Invalid:
					p203_Detected.Clear();
					return false;

				// Both timeout and any other reply type count as absent and return false.
				case TypeReply.Timeout:
				default:
					p203_Detected.ValidWert=false;
					return false;
				}
			}

			// Phase-1 replies are stored here only while the scan manager's spy is disabled.
			if (!scanManager.SpyEnabled)
			{
				switch(scanManager.GetItemName())
				{
				case "p203_HidStatus":
					p203_HidStatus.ClearSetReplay(sequence.GetReplyType(1),sequence.GetReplyValue(1));
					break;

				case "p203_ActualHidFailure":
					p203_ActualHidFailure.ClearSetReplay(sequence.GetReplyType(1),sequence.GetReplyValue(1));
					break;

				case "p203_StoredHidFailure":
					p203_StoredHidFailure.ClearSetReplay(sequence.GetReplyType(1),sequence.GetReplyValue(1));
					break;

				case "p203_HidFeatures":
					p203_HidFeatures.ClearSetReplay(sequence.GetReplyType(1),sequence.GetReplyValue(1));
					break;

				case "p203_ThermalOverloadTime":
					// Replies 1 and 3 match the four frames built in ScanStep, where frames 0 and
					// 2 are the enables. A high byte of 0x01 and a low byte of 0x2C, read as high
					// and low bytes, give 300.
					p203_ThermalOverloadTime.ClearSetReplayHigh(sequence.GetReplyType(1),sequence.GetReplyValue(1),false);
					p203_ThermalOverloadTime.SetReplayLow(sequence.GetReplyType(3),sequence.GetReplyValue(3));
					break;

				case "p203_ThermalLoad":
					p203_ThermalLoad.ClearSetReplay(sequence.GetReplyType(1),sequence.GetReplyValue(1));
					break;

				case "p203_ExtendedVersionNumber":
					p203_ExtendedVersionNumber.ClearSetReplay(sequence.GetReplyType(1),sequence.GetReplyValue(1));
					break;
				}
			}

			// After phase 0 this method returns false for every item.
			return false;
		}

		/// <summary>
		/// Applies commands and replies seen on the bus to the same values the scan fills. It
		/// returns at once when no owning gear is set.
		/// </summary>
		public override void GetDaliItem(DaliItem daliItem)
		{
			if (controlGear==null)
				return;

			// Missing replies are checked only for gear that is known to be present.
			if (p203_Detected.Valid && p203_Detected.Wert)
			{
				controlGear.CheckInvalidMissingReply(daliItem);
			}

			switch (daliItem.group)
			{
			case TypDaliItemGroup.Command:
				// A command sent twice is counted once, on the frame marked Yes; the Start frame
				// is skipped.
				if (daliItem.IsTwice && daliItem.twice!=TypeTwice.Yes) // nur einmal in die Beurteilung einbeziehen! TypeTwice.Start ist der 1. Befehl des insgesamt 2 maligen Kommandos.
					return;

				switch(daliItem.cmdNr)
				{
				case TypeCmdNr.Cmd_224: // StoredHidFailure reset
					{
						// After an observed reset, the stored failure is set to 0 locally without
						// asking the gear.
						p203_StoredHidFailure.ValidWert=0;
					} break;
				}

				break;

			// The first switch records changes with time and source for every reply type; the
			// second switch, run only when a reply exists and is OK, writes the plain value again.
			case TypDaliItemGroup.Reply:
				switch(daliItem.cmdNr)
				{
				case TypeCmdNr.Cmd_241: // ThermalLoad
					{
						p203_ThermalLoad.ClearSetReplayWithChangeLog(daliItem.time,daliItem,daliItem.ReplyType,daliItem.reply);
					} break;

				case TypeCmdNr.Cmd_242: // ThermalOverloadTime High
					{
						p203_ThermalOverloadTime.ClearSetReplayHighWithChangeLog(daliItem.time,daliItem,daliItem.ReplyType,daliItem.reply);
					} break;

				case TypeCmdNr.Cmd_243: // ThermalOverloadTime Low
					{
						// The low byte, unlike the high byte, goes in without a change log entry.
						p203_ThermalOverloadTime.SetReplayLow(daliItem.ReplyType,daliItem.reply);
					} break;

				case TypeCmdNr.Cmd_250: // HidFeatures
					{
						p203_HidFeatures.ClearSetReplayWithChangeLog(daliItem.time,daliItem,daliItem.ReplyType,daliItem.reply);
					} break;

				case TypeCmdNr.Cmd_251: // ActualHidFailure
					{
						p203_ActualHidFailure.ClearSetReplayWithChangeLog(daliItem.time,daliItem,daliItem.ReplyType,daliItem.reply);
					} break;

				case TypeCmdNr.Cmd_252: // StoredHidFailure
					{
						p203_StoredHidFailure.ClearSetReplayWithChangeLog(daliItem.time,daliItem,daliItem.ReplyType,daliItem.reply);
					} break;

				case TypeCmdNr.Cmd_253: // HidStatus
					{
						p203_HidStatus.ClearSetReplayWithChangeLog(daliItem.time,daliItem,daliItem.ReplyType,daliItem.reply);
					} break;
				}

				if (daliItem.ReplyExistOk)
				{
					switch(daliItem.cmdNr)
					{
					case TypeCmdNr.Cmd_241: // ThermalLoad
						{
							p203_ThermalLoad.ValidWert=daliItem.reply;
						} break;

					case TypeCmdNr.Cmd_242: // ThermalOverloadTime High
						{
							p203_ThermalOverloadTime.ClearSetReplayHigh(daliItem.ReplyType,daliItem.reply,false);
						} break;

					case TypeCmdNr.Cmd_243: // ThermalOverloadTime Low
						{
							p203_ThermalOverloadTime.SetReplayLow(daliItem.ReplyType,daliItem.reply);
						} break;

					case TypeCmdNr.Cmd_250: // HidFeatures
						{
							p203_HidFeatures.ValidWert=daliItem.reply;
						} break;

					case TypeCmdNr.Cmd_251: // ActualHidFailure
						{
							p203_ActualHidFailure.ValidWert=daliItem.reply;
						} break;

					case TypeCmdNr.Cmd_252: // StoredHidFailure
						{
							p203_StoredHidFailure.ValidWert=daliItem.reply;
						} break;

					case TypeCmdNr.Cmd_253: // HidStatus
						{
							p203_HidStatus.ValidWert=daliItem.reply;
						} break;

					// The extended version has no change-log case above, so it is updated only
					// here, and only for a good reply.
					case TypeCmdNr.Cmd_255: // ExtendedVersionNumber
						{
							p203_ExtendedVersionNumber.ValidWert=daliItem.reply;
						} break;
					}
				}
				break;
			}
		}

		/// <summary>
		/// Sets HID status to 0 whether or not the gear was detected, unlike ResetGear.
		/// </summary>
		public void ResetCommand(DaliItem daliItem)
		{
			p203_HidStatus.ValidWert=0;
		}
	}
}
