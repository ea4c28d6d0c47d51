/*
 * Tracks one DALI control gear that answers queries sent after DALI_EnableDeviceType with value 3.
 * It holds fourteen validated values (flags, a failure status byte, a feature byte and an extended
 * version number) as items of the inherited data item collection. Values arrive in two ways.
 * ScanStep builds an enable-plus-query sequence for the item the scan manager names and
 * SetScanStepResult stores the reply, while GetDaliItem updates the same items from observed bus
 * replies by command number. Scanning runs in two stages kept in scanManager.UserIndex: stage 0
 * settles detection, and ScanStep enters stage 1, the per-item queries, only once p204_Detected is
 * valid and true.
 */
using System;
using Common;
using DaliCommunication;
using System.Text;

namespace DaliControlGear
{
    /// <summary>
    /// Fills the inherited dataItems, xmlName and name, and overrides the scan, capture and
    /// bus-item hooks of ElementDataItems; each instance belongs to exactly one ControlGear passed
    /// to its constructor.
    /// </summary>
    public class ControlGear204 : ElementDataItems
    {
        /// <summary>
        /// Halogen Electronic lighting controller
        /// </summary>
        public ValidBool p204_Detected;
        /// <summary>
        /// Each item below carries a Valid flag beside its Wert. Only p204_Detected.Wert is read in
        /// this class, and only after its Valid flag is checked, in CaptureValueRange, ScanStep and
        /// GetDaliItem.
        /// </summary>
        public ValidBool p204_ReferenceRunning;
        public ValidBool p204_CurrentProtectorEnabled;
        /// <summary>
        /// Filled by query 241. CaptureValueRange records it as a bitmap, and with the
        /// analyseStatusByte option GetDaliItem also copies its bit 7 into
        /// p204_ReferenceMeasurementFailed.
        /// </summary>
        public ValidByte p204_FailureStatus;
        /// <summary>
        /// Filled by query 240, both in a stage 1 scan and from observed replies.
        /// </summary>
        public ValidByte p204_FeatureByte;
        public ValidBool p204_ShortCircuit;
        public ValidBool p204_OpenCircuit;
        public ValidBool p204_LoadDecrease;
        public ValidBool p204_LoadIncrease;
        public ValidBool p204_CurrentProtectorActive;
        public ValidBool p204_ThermalShutDown;
        public ValidBool p204_ThermalOverload;
        public ValidBool p204_ReferenceMeasurementFailed;
        /// <summary>
        /// Filled by query 255. ScanStep sends the same query in stage 0 to detect the gear, but
        /// there the reply only decides p204_Detected; this item is stored only in stage 1 or from
        /// an observed reply.
        /// </summary>
        public ValidByte p204_ExtendedVersionNumber;

        #region get-Schnittstellen
        /// <summary>
        /// Address byte for every query: the short address shifted left one bit with the low bit
        /// set. For example, short address 5 gives 11 (0x0B) and 63 gives 127 (0x7F); the byte cast
        /// keeps only the low eight bits of the result.
        /// </summary>
        public byte HighByteEins
        {
            get
            {
                return (byte)(controlGear.shortAddress.Wert << 1 | 1);
            }
        }

        /// <summary>
        /// Same shift without setting the low bit. For example, short address 5 gives 10 (0x0A).
        /// </summary>
        public byte HighByte
        {
            get
            {
                return (byte)(controlGear.shortAddress.Wert << 1);
            }
        }

        /// <summary>
        /// Looks up the port element whose key is controlGear.port.Wert. It returns null when the
        /// gear has no container or the container has no port container, so callers must handle
        /// null.
        /// </summary>
        public DaliPort DaliPort
        {
            get 
            {
                if (controlGear.controlGearContainer != null && controlGear.controlGearContainer.daliPortContainer != null)
                {
                    // The explicit reference cast throws InvalidCastException if the element found
                    // is not a DaliPort.
                    return (DaliPort)controlGear.controlGearContainer.daliPortContainer.GetElement(controlGear.port.Wert);
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds the shared static descriptor list once; once dataItemList is set, later calls add
        /// nothing. The constructor, ScanStep, SetScanStepResult and CaptureValueRange refer to
        /// these descriptors by the exact strings registered here.
        /// </summary>
        public static void Init()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();

                // Every descriptor gets the same second argument, 75. The registration order here
                // differs from the field order and the constructor order.
                dataItemList.list.Add(new DataItemDiscriptor("p204_Detected", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p204_ReferenceRunning", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p204_ReferenceMeasurementFailed", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p204_CurrentProtectorEnabled", 75));

                dataItemList.list.Add(new DataItemDiscriptor("p204_FailureStatus", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p204_FeatureByte", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p204_ShortCircuit", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p204_OpenCircuit", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p204_LoadDecrease", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p204_LoadIncrease", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p204_CurrentProtectorActive", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p204_ThermalShutDown", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p204_ThermalOverload", 75));

                dataItemList.list.Add(new DataItemDiscriptor("p204_ExtendedVersionNumber", 75));
            }
        }

        /// <summary>
        /// Owning gear. It supplies the short address for HighByteEins, the port compared in
        /// ScanStep, the container used by DaliPort, and CommunicationAllowed; GetDaliItem does
        /// nothing while it is null.
        /// </summary>
        public ControlGear controlGear = null;
        /// <summary>
        /// Passed to twelve of the items at construction.
        /// </summary>
        DataChangeLog dataChangeLog = null;

        /// <summary>
        /// Runs Init first so that every lookup below finds its descriptor, then stores the owner
        /// and sets the XML and display names. Each item is created bound to its descriptor and to
        /// this instance, then appended to the inherited dataItems collection.
        /// </summary>
        public ControlGear204(ControlGear controlGear)
        {
            if (dataItemList == null)
            {
                Init();
            }

            this.controlGear = controlGear;
            xmlName = "ControlGear204";

            name = "Halotronic";

            // p204_Detected and p204_ExtendedVersionNumber use the constructor without a change
            // log; the other twelve items pass the dataChangeLog field.
            p204_Detected = new ValidBool(dataItemList.GetDataItemByName("p204_Detected"), this);
            dataItems.Add(p204_Detected);

            p204_FailureStatus = new ValidByte(dataItemList.GetDataItemByName("p204_FailureStatus"), this, dataChangeLog);
            dataItems.Add(p204_FailureStatus);

            p204_ReferenceRunning = new ValidBool(dataItemList.GetDataItemByName("p204_ReferenceRunning"), this, dataChangeLog);
            dataItems.Add(p204_ReferenceRunning);

            p204_ReferenceMeasurementFailed = new ValidBool(dataItemList.GetDataItemByName("p204_ReferenceMeasurementFailed"), this, dataChangeLog);
            dataItems.Add(p204_ReferenceMeasurementFailed);

            p204_CurrentProtectorEnabled = new ValidBool(dataItemList.GetDataItemByName("p204_CurrentProtectorEnabled"), this, dataChangeLog);
            dataItems.Add(p204_CurrentProtectorEnabled);

            p204_FeatureByte = new ValidByte(dataItemList.GetDataItemByName("p204_FeatureByte"), this, dataChangeLog);
            dataItems.Add(p204_FeatureByte);

            p204_ShortCircuit = new ValidBool(dataItemList.GetDataItemByName("p204_ShortCircuit"), this, dataChangeLog);
            dataItems.Add(p204_ShortCircuit);

            p204_OpenCircuit = new ValidBool(dataItemList.GetDataItemByName("p204_OpenCircuit"), this, dataChangeLog);
            dataItems.Add(p204_OpenCircuit);

            p204_LoadDecrease = new ValidBool(dataItemList.GetDataItemByName("p204_LoadDecrease"), this, dataChangeLog);
            dataItems.Add(p204_LoadDecrease);

            p204_LoadIncrease = new ValidBool(dataItemList.GetDataItemByName("p204_LoadIncrease"), this, dataChangeLog);
            dataItems.Add(p204_LoadIncrease);

            p204_CurrentProtectorActive = new ValidBool(dataItemList.GetDataItemByName("p204_CurrentProtectorActive"), this, dataChangeLog);
            dataItems.Add(p204_CurrentProtectorActive);

            p204_ThermalShutDown = new ValidBool(dataItemList.GetDataItemByName("p204_ThermalShutDown"), this, dataChangeLog);
            dataItems.Add(p204_ThermalShutDown);

            p204_ThermalOverload = new ValidBool(dataItemList.GetDataItemByName("p204_ThermalOverload"), this, dataChangeLog);
            dataItems.Add(p204_ThermalOverload);

            p204_ExtendedVersionNumber = new ValidByte(dataItemList.GetDataItemByName("p204_ExtendedVersionNumber"), this);
            dataItems.Add(p204_ExtendedVersionNumber);
        }

        /// <summary>
        /// Adds descriptors only when deep lies between 1 and deepMax inclusive. For example, deep
        /// 0 or deep 3 with deepMax 2 adds nothing here. The default view gets toString plus six
        /// items and the full view gets the whole shared list; the base call runs in every case.
        /// </summary>
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            if (deep <= deepMax && deep > 0)
            {
                if (onlyDefault)
                {
                    list.AddItem(dataItemList.GetDataItemByName("toString"));
                    list.AddItem(dataItemList.GetDataItemByName("p204_Detected"));
                    list.AddItem(dataItemList.GetDataItemByName("p204_ReferenceRunning"));
                    list.AddItem(dataItemList.GetDataItemByName("p204_CurrentProtectorEnabled"));
                    list.AddItem(dataItemList.GetDataItemByName("p204_FailureStatus"));
                    list.AddItem(dataItemList.GetDataItemByName("p204_FeatureByte"));
                    list.AddItem(dataItemList.GetDataItemByName("p204_ExtendedVersionNumber"));
                }
                else
                {
                    list.AddList(dataItemList);
                }
            }
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        /// <summary>
        /// Returns fixed text, independent of any item's state.
        /// </summary>
        public override string ToString()
        {
            StringBuilder _str = new StringBuilder();

            _str.Append("Low voltage halogen lamps...");

            return _str.ToString();
        }

        /// <summary>
        /// speichern...
        /// </summary>
        /// <param name="name"></param>
        /// <param name="valueRange"></param>
        public override void CaptureValueRange(String name, ref ValueRange valueRange)
        {
            // Records nothing unless detection is both valid and positive. A name not listed
            // below, including p204_Detected itself, falls to default and leaves valueRange
            // unchanged.
            if (p204_Detected.Valid && p204_Detected.Wert)
            {
                switch (name)
                {
                    case "p204_FeatureByte":
                        valueRange.CaptureValidByte(this.p204_FeatureByte);
                        break;
                    case "p204_ShortCircuit":
                        valueRange.CaptureValidBool(this.p204_ShortCircuit);
                        break;
                    case "p204_OpenCircuit":
                        valueRange.CaptureValidBool(this.p204_OpenCircuit);
                        break;
                    case "p204_LoadDecrease":
                        valueRange.CaptureValidBool(this.p204_LoadDecrease);
                        break;
                    case "p204_LoadIncrease":
                        valueRange.CaptureValidBool(this.p204_LoadIncrease);
                        break;
                    case "p204_CurrentProtectorActive":
                        valueRange.CaptureValidBool(this.p204_CurrentProtectorActive);
                        break;
                    case "p204_ThermalShutDown":
                        valueRange.CaptureValidBool(this.p204_ThermalShutDown);
                        break;
                    case "p204_ThermalOverload":
                        valueRange.CaptureValidBool(this.p204_ThermalOverload);
                        break;
                    case "p204_FailureStatus":
                        // The failure status is the one item captured as a bitmap rather than as a
                        // plain byte.
                        valueRange.CaptureValidByteBitMap(this.p204_FailureStatus);
                        break;
                    case "p204_ReferenceRunning":
                        valueRange.CaptureValidBool(this.p204_ReferenceRunning);
                        break;
                    case "p204_ReferenceMeasurementFailed":
                        valueRange.CaptureValidBool(this.p204_ReferenceMeasurementFailed);
                        break;
                    case "p204_CurrentProtectorEnabled":
                        valueRange.CaptureValidBool(this.p204_CurrentProtectorEnabled);
                        break;
                    case "p204_ExtendedVersionNumber":
                        valueRange.CaptureValidByte(this.p204_ExtendedVersionNumber);
                        break;
                    default:
                        break;
                }
            }
        }

        public void ResetGear()
        {

        }

        /// <summary>
        /// Works on the item named by scanManager.GetItemName(). It returns Run after sending a
        /// query and Ok when this gear has nothing to send for this step.
        /// </summary>
        public override TypeQueryDataItemResult ScanStep(ScanManager_Base scanManager)
        {
            DaliSequence seq = null;

            // A gear on another port, a gear not allowed to communicate, and a step where
            // CheckScanOnlyIfInvalid returns true all end at once with Ok and send nothing on the
            // bus.
            if (controlGear.port.Wert != scanManager.Port)
            {
                return TypeQueryDataItemResult.Ok;
            }

            if (!controlGear.CommunicationAllowed())
            {
                return TypeQueryDataItemResult.Ok;
            }

            if (CheckScanOnlyIfInvalid(scanManager, dataItems))
            {
                return TypeQueryDataItemResult.Ok;
            }

            // Stage 0 handles detection for any of the fourteen names. An unknown detection state
            // builds the detection query. A known positive result moves on to stage 1 within this
            // same call. A known negative result ends with Ok, so no item of an undetected gear is
            // ever queried.
            if (scanManager.UserIndex == 0)
            {
                switch (scanManager.GetItemName())
                {
                    case "p204_Detected":
                    case "p204_ReferenceRunning":
                    case "p204_ReferenceMeasurementFailed":
                    case "p204_CurrentProtectorEnabled":
                    case "p204_ShortCircuit":
                    case "p204_OpenCircuit":
                    case "p204_LoadDecrease":
                    case "p204_LoadIncrease":
                    case "p204_CurrentProtectorActive":
                    case "p204_ThermalShutDown":
                    case "p204_ThermalOverload":
                    case "p204_FeatureByte":
                    case "p204_FailureStatus":
                    case "p204_ExtendedVersionNumber":
                        if (!this.p204_Detected.Valid)
                        {
                            seq = new DaliSequence(TypePriority.Middle);
                            // Every sequence here pairs DALI_EnableDeviceType with value 3 and the
                            // addressed query opcode, and SetScanStepResult reads the answer from
                            // reply slot 1.
                            seq.AddTwoByteCommand(Const.DALI_EnableDeviceType, 3);
                            seq.AddTwoByteCommand(HighByteEins, 255);
                        }
                        else if (this.p204_Detected.Wert)
                        {
                            // Setting UserIndex here lets the stage 1 block below run in the same
                            // call, so a gear already known to be detected gets its item query in
                            // this step.
                            scanManager.UserIndex = 1;
                        }
                        else
                        {
                            return TypeQueryDataItemResult.Ok;
                        }
                        break;
                    default:
                        break;
                }
            }

            // Stage 1 maps each item name to its query opcode: 240 to 251 in the order of the
            // cases, or 255 for the extended version number. p204_Detected and any unknown name
            // leave seq null, so the step ends with Ok.
            if (scanManager.UserIndex == 1)
            {
                switch (scanManager.GetItemName())
                {
                    case "p204_Detected":
                        break;
                    case "p204_FeatureByte":
                        seq = new DaliSequence(TypePriority.Middle);
                        seq.AddTwoByteCommand(Const.DALI_EnableDeviceType, 3);
                        seq.AddTwoByteCommand(HighByteEins, 240);
                        break;
                    case "p204_FailureStatus":
                        seq = new DaliSequence(TypePriority.Middle);
                        seq.AddTwoByteCommand(Const.DALI_EnableDeviceType, 3);
                        seq.AddTwoByteCommand(HighByteEins, 241);
                        break;
                    case "p204_ShortCircuit":
                        seq = new DaliSequence(TypePriority.Middle);
                        seq.AddTwoByteCommand(Const.DALI_EnableDeviceType, 3);
                        seq.AddTwoByteCommand(HighByteEins, 242);
                        break;
                    case "p204_OpenCircuit":
                        seq = new DaliSequence(TypePriority.Middle);
                        seq.AddTwoByteCommand(Const.DALI_EnableDeviceType, 3);
                        seq.AddTwoByteCommand(HighByteEins, 243);
                        break;
                    case "p204_LoadDecrease":
                        seq = new DaliSequence(TypePriority.Middle);
                        seq.AddTwoByteCommand(Const.DALI_EnableDeviceType, 3);
                        seq.AddTwoByteCommand(HighByteEins, 244);
                        break;
                    case "p204_LoadIncrease":
                        seq = new DaliSequence(TypePriority.Middle);
                        seq.AddTwoByteCommand(Const.DALI_EnableDeviceType, 3);
                        seq.AddTwoByteCommand(HighByteEins, 245);
                        break;
                    case "p204_CurrentProtectorActive":
                        seq = new DaliSequence(TypePriority.Middle);
                        seq.AddTwoByteCommand(Const.DALI_EnableDeviceType, 3);
                        seq.AddTwoByteCommand(HighByteEins, 246);
                        break;
                    case "p204_ThermalShutDown":
                        seq = new DaliSequence(TypePriority.Middle);
                        seq.AddTwoByteCommand(Const.DALI_EnableDeviceType, 3);
                        seq.AddTwoByteCommand(HighByteEins, 247);
                        break;
                    case "p204_ThermalOverload":
                        seq = new DaliSequence(TypePriority.Middle);
                        seq.AddTwoByteCommand(Const.DALI_EnableDeviceType, 3);
                        seq.AddTwoByteCommand(HighByteEins, 248);
                        break;
                    case "p204_ReferenceRunning":
                        seq = new DaliSequence(TypePriority.Middle);
                        seq.AddTwoByteCommand(Const.DALI_EnableDeviceType, 3);
                        seq.AddTwoByteCommand(HighByteEins, 249);
                        break;
                    case "p204_ReferenceMeasurementFailed":
                        seq = new DaliSequence(TypePriority.Middle);
                        seq.AddTwoByteCommand(Const.DALI_EnableDeviceType, 3);
                        seq.AddTwoByteCommand(HighByteEins, 250);
                        break;
                    case "p204_CurrentProtectorEnabled":
                        seq = new DaliSequence(TypePriority.Middle);
                        seq.AddTwoByteCommand(Const.DALI_EnableDeviceType, 3);
                        seq.AddTwoByteCommand(HighByteEins, 251);
                        break;
                    case "p204_ExtendedVersionNumber":
                        seq = new DaliSequence(TypePriority.Middle);
                        seq.AddTwoByteCommand(Const.DALI_EnableDeviceType, 3);
                        seq.AddTwoByteCommand(HighByteEins, 255);
                        break;
                }
            }

            // A built sequence is handed to the scan manager and Run is returned;
            // SetScanStepResult later receives that sequence to store its reply.
            if (seq != null)
            {
                scanManager.SendSequence(seq);
                return TypeQueryDataItemResult.Run;
            }

            return TypeQueryDataItemResult.Ok;
        }

        /// <summary>
        /// Stores the reply to the sequence ScanStep built, always taking the reply type and value
        /// from slot 1.
        /// </summary>
        public override bool SetScanStepResult(ScanManager_Base scanManager, DaliSequence sequence)
        {
            // Stage 0 result. A reply value below 1, for example 0, marks the gear not detected
            // and returns true. A value of 1 or more marks it detected, sets UserIndex to 1 and
            // returns true. An Invalid reply clears p204_Detected and a timeout marks it not
            // detected; both return false.
            if (scanManager.UserIndex == 0)
            {
                switch(sequence.GetReplyType(1))
                {
                    case TypeReply.Value:
                        if (sequence.GetReplyValue(1) < 1)
                        {
                            p204_Detected.ValidWert = false;
                            return true;
                        }
                        else
                        {
                            p204_Detected.ValidWert = true;
                            scanManager.UserIndex = 1;
                            return true;
                        }
                    case TypeReply.Invalid:
                        p204_Detected.Clear();
                        return false;
                    case TypeReply.Timeout:
                    default:
                        p204_Detected.ValidWert = false;
                        return false;
                }
            }

            // Stage 1 result. Unless spy mode is on, the reply type and value go through
            // ClearSetReplay to the item named by the scan manager. This path always returns
            // false, and p204_Detected has no case here, so stage 1 never changes detection.
            if (!scanManager.SpyEnabled)
            {
                switch (scanManager.GetItemName())
                {
                    case "p204_FailureStatus":
                        p204_FailureStatus.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p204_FeatureByte":
                        p204_FeatureByte.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p204_ShortCircuit":
                        p204_ShortCircuit.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p204_OpenCircuit":
                        p204_OpenCircuit.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p204_LoadDecrease":
                        p204_LoadDecrease.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p204_LoadIncrease":
                        p204_LoadIncrease.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p204_CurrentProtectorActive":
                        p204_CurrentProtectorActive.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p204_ThermalShutDown":
                        p204_ThermalShutDown.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p204_ThermalOverload":
                        p204_ThermalOverload.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p204_ReferenceRunning":
                        p204_ReferenceRunning.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p204_ReferenceMeasurementFailed":
                        p204_ReferenceMeasurementFailed.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p204_CurrentProtectorEnabled":
                        p204_CurrentProtectorEnabled.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p204_ExtendedVersionNumber":
                        p204_ExtendedVersionNumber.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    default:
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Updates items from traffic observed on the bus, picking the target item by the command
        /// number of each reply, with a change-log entry where ClearSetReplayWithChangeLog is used.
        /// </summary>
        public override void GetDaliItem(DaliItem daliItem)
        {
            #region Controlgear neu detektieren
            // With no owning gear, nothing is done. For a detected gear, the owner's missing-reply
            // check runs on every item before the item is classified.
            if (this.controlGear == null)
                return;

            if (this.p204_Detected.Valid && this.p204_Detected.Wert)
            {
                this.controlGear.CheckInvalidMissingReply(daliItem);
            }
            #endregion
            switch (daliItem.group)
            {
                // A command flagged IsTwice whose twice field is not Yes returns early. Any other
                // command only breaks, so commands change no item here.
                case TypDaliItemGroup.Command:
                    if (daliItem.IsTwice && daliItem.twice != TypeTwice.Yes)
                        return;
                    break;
                case TypDaliItemGroup.Reply:
                    // First pass over replies: for opcodes 240 to 251, the matching item is
                    // cleared or set from the reply type and value, with a change-log entry,
                    // whether or not a reply exists. Opcode 255 has no case in this pass.
                    switch (daliItem.cmdNr)
                    {
                        case (TypeCmdNr.Cmd_240):
                            this.p204_FeatureByte.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case (TypeCmdNr.Cmd_241):
                            this.p204_FailureStatus.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case (TypeCmdNr.Cmd_242):
                            this.p204_ShortCircuit.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case (TypeCmdNr.Cmd_243):
                            this.p204_OpenCircuit.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case (TypeCmdNr.Cmd_244):
                            this.p204_LoadDecrease.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);  
                            break;
                        case (TypeCmdNr.Cmd_245):
                            this.p204_LoadIncrease.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply); 
                            break;
                        case (TypeCmdNr.Cmd_246):
                            this.p204_CurrentProtectorActive.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply); 
                            break;
                        case (TypeCmdNr.Cmd_247):
                            this.p204_ThermalShutDown.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply); 
                            break;
                        case (TypeCmdNr.Cmd_248):
                            this.p204_ThermalOverload.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply); 
                            break;
                        case (TypeCmdNr.Cmd_249):
                            this.p204_ReferenceRunning.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case (TypeCmdNr.Cmd_250):
                            this.p204_ReferenceMeasurementFailed.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case (TypeCmdNr.Cmd_251):
                            this.p204_CurrentProtectorEnabled.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply); 
                            break;
                        default:
                            break;
                    }

                    // Second pass, only when a reply exists. Opcodes 240, 241 and 255 assign the
                    // reply straight to ValidWert, so 240 and 241 are first logged and then
                    // overwritten; opcodes 242 to 251 repeat the first-pass call.
                    if (daliItem.ReplyExistOk)
                    {
                        switch (daliItem.cmdNr)
                        {
                            case (TypeCmdNr.Cmd_240):
                                this.p204_FeatureByte.ValidWert = daliItem.reply;
                                break;
                            case (TypeCmdNr.Cmd_241):
                                this.p204_FailureStatus.ValidWert = daliItem.reply;
                                // With the analyseStatusByte option on, bit 7 of the failure
                                // status reply, as tested by Common.Binary.CheckBit, is also
                                // logged into p204_ReferenceMeasurementFailed. Opcode 250 sets
                                // that same item directly from its own reply.
                                if (Options.GetOptionBool("analyseStatusByte"))
                                {
                                    p204_ReferenceMeasurementFailed.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, Common.Binary.CheckBit(daliItem.reply, 7));
                                }
                                break;
                            case (TypeCmdNr.Cmd_242):
                                this.p204_ShortCircuit.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case (TypeCmdNr.Cmd_243):
                                this.p204_OpenCircuit.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case (TypeCmdNr.Cmd_244):
                                this.p204_LoadDecrease.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case (TypeCmdNr.Cmd_245):
                                this.p204_LoadIncrease.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case (TypeCmdNr.Cmd_246):
                                this.p204_CurrentProtectorActive.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case (TypeCmdNr.Cmd_247):
                                this.p204_ThermalShutDown.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case (TypeCmdNr.Cmd_248):
                                this.p204_ThermalOverload.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case (TypeCmdNr.Cmd_249):
                                this.p204_ReferenceRunning.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case (TypeCmdNr.Cmd_250):
                                this.p204_ReferenceMeasurementFailed.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case (TypeCmdNr.Cmd_251):
                                this.p204_CurrentProtectorEnabled.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case (TypeCmdNr.Cmd_255):
                                this.p204_ExtendedVersionNumber.ValidWert = daliItem.reply;
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        public void ResetCommand(DaliItem daliItem)
        {

        }

        /// <summary>
        /// Shared by every instance and filled once by Init. The constructor,
        /// FillDataItemDiscriptorList and the lazy Init check in the constructor all read this one
        /// static list.
        /// </summary>
        static DataItemDiscriptorList dataItemList = null;
    }
}
