/*
 * Models the switching-function part of one DALI control gear: it probes the gear for device type
 * 7 support, reads switch thresholds, status and version into validity-tracked items, and updates
 * them from observed bus traffic. The scan manager drives a two-phase exchange through ScanStep
 * and SetScanStepResult, using scanManager.UserIndex as shared state: 0 while detection is still
 * unknown, 1 once the gear has answered the detection query with a nonzero value. GetDaliItem
 * applies commands and replies seen on the bus. ResetGear and ResetCommand force the thresholds
 * back to fixed defaults. All items are looked up by name in one static descriptor list, which
 * must be built before any item is created.
 */
using System.Text;
using Common;
using DaliCommunication;


namespace DaliControlGear
{
    /// <summary>
    /// Every reading lives in a ValidBool or ValidByte registered in the inherited dataItems
    /// collection, so base-class scanning and listing see each of them.
    /// </summary>
    public class ControlGear208 : ElementDataItems
    {
        /// <summary>
        /// Shared by all instances and built once by Init; the constructor looks up each item here
        /// by string name, so every name it asks for must be added in Init.
        /// </summary>
        private static DataItemDiscriptorList dataItemList = null;
        /// <summary>
        /// Gates most behaviour. While invalid, the scan sends only the detection query. When it is
        /// valid and false, scanning, value-range capture and ResetGear do nothing.
        /// </summary>
        public ValidBool               p208_Detected;
        public ValidByte               p208_UpSwitchOnThreshold;
        public ValidByte               p208_UpSwitchOffThreshold;
        public ValidByte               p208_DownSwitchOnThreshold;
        public ValidByte               p208_DownSwitchOffThreshold;
        public ValidByte               p208_ErrorHoldOffTime;
        public ValidByte               p208_ReferenceRunning;
        public ValidByte               p208_ReferenceMeasurementFailed;
        /// <summary>
        /// Registered under the descriptor and scan item name "p208_Features", not the field name,
        /// so switch cases and lookups must use that spelling.
        /// </summary>
        public ValidByte               p208_Feature;
        public ValidByte               p208_GearType;
        public ValidByte               p208_SwitchStatus;
        public ValidByte               p208_Version;

        /// <summary>
        /// Owning gear; supplies the short address for the command address byte, the port number,
        /// the DTR value for threshold writes, and levelMin for ResetCommand.
        /// </summary>
        public ControlGear controlGear = null;

        private DataChangeLog dataChangeLog = null;

        /// <summary>
        /// Builds the DALI address byte with the low bit set, which marks a command frame rather
        /// than an arc level. Example: short address 5 gives 5 &lt;&lt; 1 = 10, then | 1 = 11
        /// (0x0B). Short addresses above 127 lose their top bit in the byte cast, e.g. 200 becomes
        /// 144 or 1 = 145.
        /// </summary>
        public byte HighByteEins
        {
            get
            {
                return (byte)(controlGear.shortAddress.Wert << 1 | 1);
            }
        }

        /// <summary>
        /// Same address byte with the low bit clear; for short address 5 this is 10 (0x0A).
        /// </summary>
        public byte HighByte
        {
            get
            {
                return (byte)(controlGear.shortAddress.Wert << 1);
            }
        }

        /// <summary>
        /// Requires controlGear to be non-null, since its container is read without a check.
        /// Returns null when either container level is missing. Otherwise the element found under
        /// the gear's port number is cast to DaliPort, so an element of another type would make the
        /// cast throw.
        /// </summary>
        public DaliPort DaliPort
        {
            get
            {
                if (controlGear.controlGearContainer != null &&
                    controlGear.controlGearContainer.daliPortContainer != null)
                {
                    return
                        (DaliPort)
                        controlGear.controlGearContainer.daliPortContainer.GetElement(controlGear.port.Wert);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Builds the descriptor list lazily; a second call leaves the existing list untouched.
        /// Each descriptor gets the same second argument, 75.
        /// </summary>
        public static void Init()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();
                dataItemList.list.Add(new DataItemDiscriptor("p208_Detected", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p208_UpSwitchOnThreshold", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p208_UpSwitchOffThreshold", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p208_DownSwitchOnThreshold", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p208_DownSwitchOffThreshold", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p208_ReferenceRunning", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p208_ReferenceMeasurementFailed", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p208_ErrorHoldOffTime", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p208_Features", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p208_GearType", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p208_SwitchStatus", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p208_Version", 75));
            }
        }

        /// <summary>
        /// Init runs first because every item below needs a descriptor from the static list. A name
        /// missing from that list would pass whatever GetDataItemByName returns for it into the
        /// item.
        /// </summary>
        public ControlGear208(ControlGear controlGear)
        {
            if (dataItemList == null)
            {
                Init();
            }

            this.controlGear = controlGear;
            xmlName = "ControlGear208";
            name = "Switch";

            p208_Detected = new ValidBool(dataItemList.GetDataItemByName("p208_Detected"), this);
            dataItems.Add(p208_Detected);

            // Only the four threshold items use the overload that also takes the change-log field.
            // The other bytes are created without it.
            p208_UpSwitchOnThreshold = new ValidByte(dataItemList.GetDataItemByName("p208_UpSwitchOnThreshold"), this, dataChangeLog);
            dataItems.Add(p208_UpSwitchOnThreshold);
            p208_UpSwitchOffThreshold = new ValidByte(dataItemList.GetDataItemByName("p208_UpSwitchOffThreshold"),this, dataChangeLog);
            dataItems.Add(p208_UpSwitchOffThreshold);
            p208_DownSwitchOnThreshold = new ValidByte(dataItemList.GetDataItemByName("p208_DownSwitchOnThreshold"),this, dataChangeLog);
            dataItems.Add(p208_DownSwitchOnThreshold);
            p208_DownSwitchOffThreshold = new ValidByte(dataItemList.GetDataItemByName("p208_DownSwitchOffThreshold"), this, dataChangeLog);
            dataItems.Add(p208_DownSwitchOffThreshold);

            p208_ErrorHoldOffTime = new ValidByte(dataItemList.GetDataItemByName("p208_ErrorHoldOffTime"),this);
            dataItems.Add(p208_ErrorHoldOffTime);

            p208_Feature = new ValidByte(dataItemList.GetDataItemByName("p208_Features"),this);
            dataItems.Add(p208_Feature);

            p208_GearType = new ValidByte(dataItemList.GetDataItemByName("p208_GearType"),this);
            dataItems.Add(p208_GearType);

            p208_SwitchStatus = new ValidByte(dataItemList.GetDataItemByName("p208_SwitchStatus"),this);
            dataItems.Add(p208_SwitchStatus);

            p208_Version = new ValidByte(dataItemList.GetDataItemByName("p208_Version"), this);
            dataItems.Add(p208_Version);

            p208_ReferenceRunning = new ValidByte(dataItemList.GetDataItemByName("p208_ReferenceRunning"), this);
            dataItems.Add(p208_ReferenceRunning);

            p208_ReferenceMeasurementFailed = new ValidByte(dataItemList.GetDataItemByName("p208_ReferenceMeasurementFailed"),this);
            dataItems.Add(p208_ReferenceMeasurementFailed);
        }


        /// <summary>
        /// Items are added only when 0 &lt; deep &lt;= deepMax; for deep 0 none of this class's
        /// descriptors are added. The base method is still called either way. In default mode,
        /// Features, GearType, SwitchStatus and Version are left out; in full mode the whole static
        /// list is added.
        /// </summary>
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            if (deep <= deepMax && deep > 0)
            {
                if (onlyDefault)
                {
                    // Asks for a "toString" entry, which Init never adds to this class's list, so
                    // the result depends on how GetDataItemByName and AddItem handle an unknown
                    // name.
                    list.AddItem(dataItemList.GetDataItemByName("toString"));
                    list.AddItem(dataItemList.GetDataItemByName("p208_Detected"));
                    list.AddItem(dataItemList.GetDataItemByName("p208_UpSwitchOnThreshold"));
                    list.AddItem(dataItemList.GetDataItemByName("p208_UpSwitchOffThreshold"));
                    list.AddItem(dataItemList.GetDataItemByName("p208_DownSwitchOnThreshold"));
                    list.AddItem(dataItemList.GetDataItemByName("p208_DownSwitchOffThreshold"));
                    list.AddItem(dataItemList.GetDataItemByName("p208_ErrorHoldOffTime"));
                    list.AddItem(dataItemList.GetDataItemByName("p208_ReferenceRunning"));
                    list.AddItem(dataItemList.GetDataItemByName("p208_ReferenceMeasurementFailed"));
                }
                else
                {
                    list.AddList(dataItemList);
                }
            }
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        /// <summary>
        /// Returns the fixed text "Switch..." whatever the gear's state.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("Switch...");
            return s.ToString();
        }

        /// <summary>
        /// Captures nothing unless detection is known and true, so a gear without the switch
        /// function adds no values to the range. Names that match no case are ignored.
        /// </summary>
        public override void CaptureValueRange(string name, ref ValueRange valueRange)
        {
            if (p208_Detected.Valid == false)
                return;
            if (p208_Detected.Wert == false)
                return;

            switch (name)
            {
                default:
                    break;

                case "p208_Detected":
                    valueRange.CaptureValidBool(p208_Detected);
                    break;
                case "p208_UpSwitchOnThreshold":
                    valueRange.CaptureValidByte(p208_UpSwitchOnThreshold);
                    break;
                case "p208_UpSwitchOffThreshold":
                    valueRange.CaptureValidByte(p208_UpSwitchOffThreshold);
                    break;
                case "p208_DownSwitchOnThreshold":
                    valueRange.CaptureValidByte(p208_DownSwitchOnThreshold);
                    break;
                case "p208_DownSwitchOffThreshold":
                    valueRange.CaptureValidByte(p208_DownSwitchOffThreshold);
                    break;
                case "p208_ErrorHoldOffTime":
                    valueRange.CaptureValidByte(p208_ErrorHoldOffTime);
                    break;
                // Features, GearType and SwitchStatus are captured as bit maps because each bit is
                // read on its own. The other bytes are captured as plain values.
                case "p208_Features":
                    valueRange.CaptureValidByteBitMap(p208_Feature);
                    break;
                case "p208_GearType":
                    valueRange.CaptureValidByteBitMap(p208_GearType);
                    break;
                case "p208_SwitchStatus":
                    valueRange.CaptureValidByteBitMap(p208_SwitchStatus);
                    break;
                case "p208_Version":
                    valueRange.CaptureValidByte(p208_Version);
                    break;
                case "p208_ReferenceRunning":
                    valueRange.CaptureValidByte(p208_ReferenceRunning);
                    break;
                case "p208_ReferenceMeasurementFailed":
                    valueRange.CaptureValidByte(p208_ReferenceMeasurementFailed);
                    break;
            }
        }

        /// <summary>
        /// Works only on gears with p208_Detected true. It writes up-on 1, up-off 255, down-on 255,
        /// down-off 0 and hold-off 0, and marks each value valid through ValidWert. Unlike
        /// ResetCommand, it leaves levelMin alone.
        /// </summary>
        public void ResetGear()
        {
            if (p208_Detected.Wert == true)
            {
                p208_UpSwitchOnThreshold.ValidWert = 1;
                p208_UpSwitchOffThreshold.ValidWert = 255;
                p208_DownSwitchOnThreshold.ValidWert = 255;
                p208_DownSwitchOffThreshold.ValidWert = 0;
                p208_ErrorHoldOffTime.ValidWert = 0;
            }
        }

        /// <summary>
        /// Called once per item and step. It returns Run after queuing a sequence, so
        /// SetScanStepResult will get the reply. It returns Ok when there is nothing to send: wrong
        /// port, communication not allowed, all items already valid under scan-only-if-invalid,
        /// detection negative, or an item with no query.
        /// </summary>
        public override TypeQueryDataItemResult  ScanStep(ScanManager_Base scanManager)
        {
            DaliSequence sequence = null;
            if (controlGear.port.Wert != scanManager.Port)
            {
                return TypeQueryDataItemResult.Ok;
            }
            if (controlGear.CommunicationAllowed() == false)
            {
                return TypeQueryDataItemResult.Ok;
            }
            if (CheckScanOnlyIfInvalid(scanManager, dataItems))
            {
                return TypeQueryDataItemResult.Ok;
            }

            // Phase 0 handles detection. Any p208 item name triggers it, so the first item scanned
            // does the probing for all items.
            if (scanManager.UserIndex == 0)
            {
                switch (scanManager.GetItemName())
                {
                    case "p208_Detected":
                    case "p208_UpSwitchOnThreshold":
                    case "p208_UpSwitchOffThreshold":
                    case "p208_DownSwitchOnThreshold":
                    case "p208_DownSwitchOffThreshold":
                    case "p208_ErrorHoldOffTime":
                    case "p208_Features":
                    case "p208_GearType":
                    case "p208_SwitchStatus":
                    case "p208_Version":
                    case "p208_ReferenceRunning":
                    case "p208_ReferenceMeasurementFailed":
                        // Detection unknown: the query is sent and the method returns Run with
                        // UserIndex still 0, which skips the phase-1 switch below in this call.
                        if (p208_Detected.Valid == false)
                        {
                            sequence = new DaliSequence(TypePriority.Sub);
                            // The device-type enable has to come right before the query, or the
                            // gear would not read the following byte as a device type 7 extended
                            // command. Its reply is read from index 1, the second command.
                            sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 7);
                            sequence.AddTwoByteCommand(HighByteEins, 0xFF); 
                            break;
                        }
                        else
                        {
                            // Detection already known true: UserIndex moves to 1, and the phase-1
                            // switch below runs in the same call, so the item's own query goes out
                            // at once.
                            if (p208_Detected.Wert == true)
                            {
                                scanManager.UserIndex = 1;
                            }
                            else
                            {
                                return TypeQueryDataItemResult.Ok;
                            }
                        }

                        break;

                    default:
                        break;
                }

            }
            // Phase 1 queries one item per step. Each case sends the same two frames, the
            // device-type enable and then that item's query byte. p208_Detected has no query here
            // and returns Ok.
            if (scanManager.UserIndex == 1)
            {
                switch (scanManager.GetItemName())
                {
                    case "p208_Detected":
                        break;
                    case "p208_UpSwitchOnThreshold":
                        sequence = new DaliSequence(TypePriority.Sub);
                        sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 7);
                        sequence.AddTwoByteCommand(HighByteEins, 0xF2, null);
                        break;
                    case "p208_UpSwitchOffThreshold":
                        sequence = new DaliSequence(TypePriority.Sub);
                        sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 7);
                        sequence.AddTwoByteCommand(HighByteEins, 0xF3, null);
                        break;
                    case "p208_DownSwitchOnThreshold":
                        sequence = new DaliSequence(TypePriority.Sub);
                        sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 7);
                        sequence.AddTwoByteCommand(HighByteEins, 0xF4, null);
                        break;
                    case "p208_DownSwitchOffThreshold":
                        sequence = new DaliSequence(TypePriority.Sub);
                        sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 7);
                        sequence.AddTwoByteCommand(HighByteEins, 0xF5, null);
                        break;
                    case "p208_ErrorHoldOffTime":
                        sequence = new DaliSequence(TypePriority.Sub);
                        sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 7);
                        sequence.AddTwoByteCommand(HighByteEins, 0xF6, null);
                        break;
                    case "p208_Features":
                        sequence = new DaliSequence(TypePriority.Sub);
                        sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 7);
                        sequence.AddTwoByteCommand(HighByteEins, 0xF0, null);
                        break;
                    case "p208_GearType":
                        sequence = new DaliSequence(TypePriority.Sub);
                        sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 7);
                        sequence.AddTwoByteCommand(HighByteEins, 0xF7, null);
                        break;
                    case "p208_SwitchStatus":
                        sequence = new DaliSequence(TypePriority.Sub);
                        sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 7);
                        sequence.AddTwoByteCommand(HighByteEins, 0xF1, null);
                        break;
                    case "p208_ReferenceRunning":
                        sequence = new DaliSequence(TypePriority.Sub);
                        sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 7);
                        sequence.AddTwoByteCommand(HighByteEins, 0xF9, null);
                        break;
                    case "p208_ReferenceMeasurementFailed":
                        sequence = new DaliSequence(TypePriority.Sub);
                        sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 7);
                        sequence.AddTwoByteCommand(HighByteEins, 0xFA, null);
                        break;
                    // Uses the same query byte as the detection probe in phase 0, but here the
                    // reply is stored as the version value.
                    case "p208_Version":
                        sequence = new DaliSequence(TypePriority.Sub);
                        sequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 7);
                        sequence.AddTwoByteCommand(HighByteEins, 0xFF, null);
                        break;
                    default:
                        break;
                }
            }
            if (sequence != null)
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
        /// Reads the reply of the second command in the sequence, index 1. In phase 0 it returns
        /// true only for a value reply. Every phase-1 path returns false.
        /// </summary>
        public override bool SetScanStepResult(ScanManager_Base scanManager, DaliSequence sequence)
        {
            if (scanManager.UserIndex == 0)
            {
                switch (sequence.GetReplyType(1))
                {
                    // A timeout counts as a definite no: detection is set valid and false, so
                    // later scans skip this gear. An invalid reply only clears the item, so
                    // detection is tried again.
                    case TypeReply.Timeout:
                        p208_Detected.ValidWert = false;
                        return false;
                    case TypeReply.Invalid:
                        p208_Detected.Clear();
                        return false;
                    case TypeReply.Value:
                        // Any value of 1 or more counts as detected, and UserIndex moves to 1 for
                        // the item queries. A reply of 0 sets detection to false, yet the method
                        // still returns true.
                        if (sequence.GetReplyValue(1) >= 1)
                        {
                            p208_Detected.ValidWert = true;
                            scanManager.UserIndex = 1;
                            return true;
                        }
                        p208_Detected.ValidWert = false;
                        return true;

                    default:
                        p208_Detected.ValidWert = false;
                        return false;
                }
            }

            // With spying enabled, phase-1 replies are not stored.
            if (scanManager.SpyEnabled == false)
            {
                switch (scanManager.GetItemName())
                {
                    default:
                        break;
                    case "p208_UpSwitchOnThreshold":
                        // ClearSetReplay gets both the reply type and the value, so a timeout or
                        // invalid reply can clear the item instead of storing a stale byte.
                        p208_UpSwitchOnThreshold.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p208_UpSwitchOffThreshold":
                        p208_UpSwitchOffThreshold.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p208_DownSwitchOnThreshold":
                        p208_DownSwitchOnThreshold.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p208_DownSwitchOffThreshold":
                        p208_DownSwitchOffThreshold.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p208_ErrorHoldOffTime":
                        p208_ErrorHoldOffTime.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p208_Features":
                        p208_Feature.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p208_GearType":
                        p208_GearType.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p208_SwitchStatus":
                        p208_SwitchStatus.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p208_Version":
                        p208_Version.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p208_ReferenceRunning":
                        p208_ReferenceRunning.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p208_ReferenceMeasurementFailed":
                        p208_ReferenceMeasurementFailed.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Passive bus monitoring path. It returns at once without an owning gear. The
        /// missing-reply check runs only for gears known to have the switch function.
        /// </summary>
        public override void GetDaliItem(DaliItem daliItem)
        {
            if (controlGear == null) return;
            if (p208_Detected.Valid && p208_Detected.Wert)
            {
                controlGear.CheckInvalidMissingReply(daliItem);
            }

            switch (daliItem.group)
            {
                case TypDaliItemGroup.Command:
                    // For commands that must be sent twice, only the confirmed second frame is
                    // applied. Otherwise a single unconfirmed frame would change the stored
                    // thresholds.
                    if (daliItem.IsTwice && daliItem.twice != TypeTwice.Yes) return;
                    switch (daliItem.cmdNr)
                    {
                        case TypeCmdNr.Cmd_225:
                            // Threshold and hold-off writes take their new value from the gear's
                            // DTR, so a DTR write seen earlier on the bus must already be stored
                            // in controlGear.dtr.
                            p208_UpSwitchOnThreshold.SetValidByteWithChangeLog(
                                daliItem.time,
                                daliItem,
                                controlGear.dtr
                                );
                            break;
                        case TypeCmdNr.Cmd_226:
                            p208_UpSwitchOffThreshold.SetValidByteWithChangeLog(
                               daliItem.time,
                               daliItem,
                               controlGear.dtr
                               );
                            break;
                        case TypeCmdNr.Cmd_227:
                            p208_DownSwitchOnThreshold.SetValidByteWithChangeLog(
                               daliItem.time,
                               daliItem,
                               controlGear.dtr
                               );
                            break;
                        case TypeCmdNr.Cmd_228:
                            p208_DownSwitchOffThreshold.SetValidByteWithChangeLog(
                               daliItem.time,
                               daliItem,
                               controlGear.dtr
                               );
                            break;
                        case TypeCmdNr.Cmd_229:
                            p208_ErrorHoldOffTime.SetValidByteWithChangeLog(
                               daliItem.time,
                               daliItem,
                               controlGear.dtr
                               );
                            break;
                    }
                    break;

                case TypDaliItemGroup.Reply:
                    switch (daliItem.cmdNr)
                    {
                        // Query replies that change a stored value go through the change log.
                        // Features, GearType and Version have no case here and are never logged.
                        case TypeCmdNr.Cmd_241:
                            p208_SwitchStatus.ClearSetReplayWithChangeLog(
                                daliItem.time,
                                daliItem,
                                daliItem.ReplyType,
                                daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_242:
                            p208_UpSwitchOnThreshold.ClearSetReplayWithChangeLog(
                                daliItem.time,
                                daliItem,
                                daliItem.ReplyType,
                                daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_243:
                            p208_UpSwitchOffThreshold.ClearSetReplayWithChangeLog(
                                daliItem.time,
                                daliItem,
                                daliItem.ReplyType,
                                daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_244:
                            p208_DownSwitchOnThreshold.ClearSetReplayWithChangeLog(
                                daliItem.time,
                                daliItem,
                                daliItem.ReplyType,
                                daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_245:
                            p208_DownSwitchOffThreshold.ClearSetReplayWithChangeLog(
                                daliItem.time,
                                daliItem,
                                daliItem.ReplyType,
                                daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_246:
                            p208_ErrorHoldOffTime.ClearSetReplayWithChangeLog(
                                daliItem.time,
                                daliItem,
                                daliItem.ReplyType,
                                daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_249:
                            p208_ReferenceRunning.ClearSetReplayWithChangeLog(
                                daliItem.time,
                                daliItem,
                                daliItem.ReplyType,
                                daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_250:
                            p208_ReferenceMeasurementFailed.ClearSetReplayWithChangeLog(
                                daliItem.time,
                                daliItem,
                                daliItem.ReplyType,
                                daliItem.reply);
                            break;
                    }
                    // Second pass, only for replies that exist and are OK. For 241, 246, 249 and
                    // 250 the value is assigned again after the logged update. 240, 247 and 255
                    // are stored only here, so a missing reply leaves their old value unchanged
                    // rather than clearing it.
                    if (daliItem.ReplyExistOk)
                    {
                        switch (daliItem.cmdNr)
                        {
                            case TypeCmdNr.Cmd_240:
                                p208_Feature.ValidWert = daliItem.reply;
                                break;

                            case TypeCmdNr.Cmd_241:
                                p208_SwitchStatus.ValidWert = daliItem.reply;
                                break;

                            // Thresholds 242 to 245 have already been handled by the logged update
                            // above and need no second assignment; 248 is not stored at all.
                            case TypeCmdNr.Cmd_242:
                            case TypeCmdNr.Cmd_243:
                            case TypeCmdNr.Cmd_244:
                            case TypeCmdNr.Cmd_245:
                                break;

                            case TypeCmdNr.Cmd_246:
                                p208_ErrorHoldOffTime.ValidWert = daliItem.reply;
                                break;

                            case TypeCmdNr.Cmd_247:
                                p208_GearType.ValidWert = daliItem.reply;
                                break;

                            case TypeCmdNr.Cmd_248:
                                break;

                            case TypeCmdNr.Cmd_249:
                                p208_ReferenceRunning.ValidWert = daliItem.reply;
                                break;

                            case TypeCmdNr.Cmd_250:
                                p208_ReferenceMeasurementFailed.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_255:
                                p208_Version.ValidWert = daliItem.reply;
                                break;

                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs whatever the detection state. It writes the same threshold and hold-off defaults as
        /// ResetGear, and also sets the owning gear's levelMin to 254. The daliItem argument is not
        /// read.
        /// </summary>
        public void ResetCommand(DaliItem daliItem)
        {
            p208_UpSwitchOnThreshold.ValidWert = 1;
            p208_UpSwitchOffThreshold.ValidWert = 0xFF;
            p208_DownSwitchOnThreshold.ValidWert = 0xFF;
            p208_DownSwitchOffThreshold.ValidWert = 0;

            p208_ErrorHoldOffTime.ValidWert = 0;

            if (controlGear != null)
            {
                controlGear.levelMin.ValidWert = 254;
            }
        }
    }
}
