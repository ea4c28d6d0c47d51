/*
 * Models the converter extension of one DALI control gear as seven Valid items: a detection flag
 * and six byte values. These items are registered against a static descriptor list that all
 * instances share. Values arrive by two paths. In the active scan, ScanStep builds a query
 * sequence for the current item and SetScanStepResult stores its reply. In passive monitoring,
 * GetDaliItem takes replies seen on the bus and stores them by command number. Both paths depend
 * on p206_Detected, and the scan also uses scanManager.UserIndex as its phase. The parent
 * ControlGear supplies the short address, the port number and the permission to communicate.
 */
using System;
using System.Text;

using Common;
using DaliCommunication;

namespace DaliControlGear
{
    /// <summary>
    /// Basic Converter-Class.
    /// </summary>
    public class ControlGear206 : ElementDataItems
    {
        /// <summary>
        /// Valid-element for Converter existent.
        /// </summary>
        public ValidBool p206_Detected;
        /// <summary>
        /// Valid-element for querying gears dimming curve.
        /// </summary>
        public ValidByte p206_DimmingCurve;
        /// <summary>
        /// Valid-element for level that correspondes actual lamp power.
        /// </summary>
        public ValidByte p206_OutputLevel;
        /// <summary>
        /// Valid-element for constant light output and non-dimmable controlgear.
        /// </summary>
        public ValidByte p206_ConverterFeatures;
        /// <summary>
        /// Valid-element for failures reported by controlgear.
        /// </summary>
        public ValidByte p206_FailureStatus;
        /// <summary>
        /// Valid-element for memory blocks with fault status records.
        /// </summary>
        public ValidByte p206_ConverterStatus;
        /// <summary>
        /// Valid-element for switching between Standard Command Set and Extended Command Set.
        /// </summary>
        public ValidByte p206_ExtendedVersionNumber;

        /// <summary>
        /// Address byte for the converter queries: the short address shifted left one bit with the
        /// lowest bit set. For example, short address 5 gives (5 &lt;&lt; 1) | 1 = 11 (0x0B). The
        /// byte cast keeps only the low eight bits, so a short address above 127 would lose its top
        /// bit.
        /// </summary>
        public byte HighByteEins
        {
            get
            {
                return (byte)((controlGear.shortAddress.Wert << 1) | 1);
            }
        }
        /// <summary>
        /// Same shift as HighByteEins but with the lowest bit left at 0, so short address 5 gives
        /// 10 (0x0A).
        /// </summary>
        public byte HighByte
        {
            get
            {
                return (byte)(controlGear.shortAddress.Wert << 1);
            }
        }
        /// <summary>
        /// Looks up the port object by the parent's port number through the parent's container
        /// chain. Returns null when the parent has no container or its container has no port
        /// container. The parent controlGear itself must already be set.
        /// </summary>
        public DaliPort DaliPort
        {
            get
            {
                if (controlGear.controlGearContainer != null && controlGear.controlGearContainer.daliPortContainer != null)
                {
                    return (DaliPort)controlGear.controlGearContainer.daliPortContainer.GetElement(controlGear.port.Wert);
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Builds the shared descriptor list once; later calls find a non-null list and do nothing.
        /// Every descriptor is typed BYTE, the detection flag included. The names added here are
        /// the keys that the constructor and FillDataItemDiscriptorList look up, so they must match
        /// exactly.
        /// </summary>
        public static void Init()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();
                dataItemList.list.Add(new DataItemDiscriptor("p206_Detected", TypeDataItem.BYTE));
                dataItemList.list.Add(new DataItemDiscriptor("p206_DimmingCurve", TypeDataItem.BYTE));
                dataItemList.list.Add(new DataItemDiscriptor("p206_OutputLevel", TypeDataItem.BYTE));
                dataItemList.list.Add(new DataItemDiscriptor("p206_ConverterFeatures", TypeDataItem.BYTE));
                dataItemList.list.Add(new DataItemDiscriptor("p206_FailureStatus", TypeDataItem.BYTE));
                dataItemList.list.Add(new DataItemDiscriptor("p206_ConverterStatus", TypeDataItem.BYTE));
                dataItemList.list.Add(new DataItemDiscriptor("p206_ExtendedVersionNumber", TypeDataItem.BYTE));
            }
        }
        /// <summary>
        /// Parent gear. It supplies the short address, port number, port container and
        /// CommunicationAllowed, and GetDaliItem does no work while it is null.
        /// </summary>
        public ControlGear controlGear = null;        // Parent
        DataChangeLog dataChangeLog = null;
        /// <summary>
        /// Creates each Valid item from its shared descriptor with this object as owner. Each item
        /// is then added to dataItems so that base-class helpers such as CheckScanOnlyIfInvalid see
        /// it. Init must run first because every descriptor comes from the static list.
        /// </summary>
        public ControlGear206(ControlGear controlGear)
        {
            if (dataItemList == null)
            {
                Init();
            }
            this.controlGear = controlGear;
            xmlName = "ControlGear206";
            name = "Converter";

            p206_Detected = new ValidBool(dataItemList.GetDataItemByName("p206_Detected"), this);
            dataItems.Add(p206_Detected);
            p206_DimmingCurve = new ValidByte(dataItemList.GetDataItemByName("p206_DimmingCurve"), this);
            dataItems.Add(p206_DimmingCurve);
            p206_OutputLevel = new ValidByte(dataItemList.GetDataItemByName("p206_OutputLevel"), this);
            dataItems.Add(p206_OutputLevel);
            // Only the converter features, failure status and converter status items are handed
            // the change log; the other four are built without it.
            p206_ConverterFeatures = new ValidByte(dataItemList.GetDataItemByName("p206_ConverterFeatures"), this, dataChangeLog);
            dataItems.Add(p206_ConverterFeatures);
            p206_FailureStatus = new ValidByte(dataItemList.GetDataItemByName("p206_FailureStatus"), this, dataChangeLog);
            dataItems.Add(p206_FailureStatus);
            p206_ConverterStatus = new ValidByte(dataItemList.GetDataItemByName("p206_ConverterStatus"), this, dataChangeLog);
            dataItems.Add(p206_ConverterStatus);
            p206_ExtendedVersionNumber = new ValidByte(dataItemList.GetDataItemByName("p206_ExtendedVersionNumber"), this);
            dataItems.Add(p206_ExtendedVersionNumber);
        }
        /// <summary>
        /// Adds this class's descriptors only when deep lies between 1 and deepMax inclusive, so
        /// deep 0, or deep 3 with deepMax 2, adds none. The default set lists output level before
        /// dimming curve, unlike Init, while the full set copies the list in Init order. The base
        /// call runs at every depth.
        /// </summary>
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            if (deep <= deepMax && deep > 0)
            {
                if (onlyDefault)
                {
                    list.AddItem(dataItemList.GetDataItemByName("toString"));
                    list.AddItem(dataItemList.GetDataItemByName("p206_Detected"));
                    list.AddItem(dataItemList.GetDataItemByName("p206_OutputLevel"));
                    list.AddItem(dataItemList.GetDataItemByName("p206_DimmingCurve"));
                    list.AddItem(dataItemList.GetDataItemByName("p206_ConverterFeatures"));
                    list.AddItem(dataItemList.GetDataItemByName("p206_FailureStatus"));
                    list.AddItem(dataItemList.GetDataItemByName("p206_ConverterStatus"));
                    list.AddItem(dataItemList.GetDataItemByName("p206_ExtendedVersionNumber"));
                }
                else
                {
                    list.AddList(dataItemList);
                }
            }

            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }
        /// <summary>
        /// Returns fixed text and does not include any of the item values.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Converter...");
            return sb.ToString();
        }
        /// <summary>
        /// Contributes to a value range only when the detection flag is valid and true; an unknown
        /// or false flag returns without touching valueRange. The dimming curve is captured as a
        /// bit map and the other bytes as plain values. The name p206_Detected, or any name not
        /// listed, is ignored.
        /// </summary>
        public override void CaptureValueRange(string name, ref ValueRange valueRange)
        {
            if (!p206_Detected.Valid)
            {
                return;
            }
            else
                if (!p206_Detected.Wert)
                {
                    return;
                }

            switch (name)
            {
                case "p206_DimmingCurve":
                    valueRange.CaptureValidByteBitMap(p206_DimmingCurve);
                    break;
                case "p206_OutputLevel":
                    valueRange.CaptureValidByte(p206_OutputLevel);
                    break;
                case "p206_ConverterFeatures":
                    valueRange.CaptureValidByte(p206_ConverterFeatures);
                    break;
                case "p206_FailureStatus":
                    valueRange.CaptureValidByte(p206_FailureStatus);
                    break;
                case "p206_ConverterStatus":
                    valueRange.CaptureValidByte(p206_ConverterStatus);
                    break;
                case "p206_ExtendedVersionNumber":
                    valueRange.CaptureValidByte(p206_ExtendedVersionNumber);
                    break;
            }
        }
        #region ======= sequences =======
        /// <summary>
        /// Function to reset gear.
        /// </summary>
        public void ResetGear()
        {
        }
        #endregion
        /// <summary>
        /// Runs one scan step for the item named by scanManager.GetItemName. Returns Run after
        /// handing a sequence to the scan manager. Returns Ok whenever there is nothing to send:
        /// another port, communication not allowed, CheckScanOnlyIfInvalid returning true, a gear
        /// known to be absent, or an item name not listed here.
        /// </summary>
        public override TypeQueryDataItemResult ScanStep(ScanManager_Base scanManager)
        {
            DaliSequence sendSequence = null;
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
            else
            {
                // Phase 0 is detection. If the flag is known true, UserIndex becomes 1 and the
                // phase 1 block below runs in this same call, so the item's own query goes out at
                // once. If the flag is unknown, the detection sequence is sent and
                // SetScanStepResult evaluates its reply.
                if (scanManager.UserIndex == 0)
                {
                    switch (scanManager.GetItemName())
                    {
                        case "p206_Detected":
                        case "p206_DimmingCurve":
                        case "p206_OutputLevel":
                        case "p206_ConverterFeatures":
                        case "p206_FailureStatus":
                        case "p206_ConverterStatus":
                        case "p206_ExtendedVersionNumber":
                            if (p206_Detected.Valid)
                            {
                                if (p206_Detected.Wert)
                                {
                                    scanManager.UserIndex = 1;
                                }
                                else
                                {
                                    return TypeQueryDataItemResult.Ok;
                                }
                            }
                            else
                            {
                                // Every sequence in this class uses the same pattern, in this
                                // order: an enable-device-type command carrying 0x05, then one
                                // query byte sent with HighByteEins as the address byte. Here the
                                // query byte is 255, the same one used for the extended version
                                // number in phase 1.
                                sendSequence = new DaliSequence(TypePriority.TypePriority4);
                                sendSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x05);
                                sendSequence.AddTwoByteCommand(HighByteEins, 255); /*.extended command code / querry extended version number ...*/
                            }
                            break;
                    }
                }
                // Phase 1 gives each value item its own query byte: 238 to 242 and 255. These are
                // the same numbers GetDaliItem matches as Cmd_238 to Cmd_242 and Cmd_255.
                // p206_Detected sends nothing in this phase, so its step ends with Ok.
                if (scanManager.UserIndex == 1)
                {
                    switch (scanManager.GetItemName())
                    {
                        case "p206_Detected":
                            break;
                        case "p206_DimmingCurve":
                            sendSequence = new DaliSequence(TypePriority.TypePriority4);
                            sendSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x05);
                            sendSequence.AddTwoByteCommand(HighByteEins, 238, null);
                            break;
                        case "p206_OutputLevel":
                            sendSequence = new DaliSequence(TypePriority.TypePriority4);
                            sendSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x05);
                            sendSequence.AddTwoByteCommand(HighByteEins, 239, null);
                            break;
                        case "p206_ConverterFeatures":
                            sendSequence = new DaliSequence(TypePriority.TypePriority4);
                            sendSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x05);
                            sendSequence.AddTwoByteCommand(HighByteEins, 240, null);
                            break;
                        case "p206_FailureStatus":
                            sendSequence = new DaliSequence(TypePriority.TypePriority4);
                            sendSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x05);
                            sendSequence.AddTwoByteCommand(HighByteEins, 241, null);
                            break;
                        case "p206_ConverterStatus":
                            sendSequence = new DaliSequence(TypePriority.TypePriority4);
                            sendSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x05);
                            sendSequence.AddTwoByteCommand(HighByteEins, 242, null);
                            break;
                        case "p206_ExtendedVersionNumber":
                            sendSequence = new DaliSequence(TypePriority.TypePriority4);
                            sendSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x05);
                            sendSequence.AddTwoByteCommand(HighByteEins, 255, null); /*.extended command code / querry extended version number ...*/
                            break;
                    }
                }
            }
            if (sendSequence != null)
            {
                scanManager.SendSequence(sendSequence);
                return TypeQueryDataItemResult.Run;
            }
            else
            {
                return TypeQueryDataItemResult.Ok;
            }
        }
        /// <summary>
        /// Stores the reply of the sequence that ScanStep sent, read from reply index 1. In phase 0
        /// only the detection flag is set. For example, a reply value of 3 marks the gear detected
        /// and moves UserIndex to 1. A value of 0 marks the gear absent, so later ScanStep calls
        /// return Ok for every item.
        /// </summary>
        public override bool SetScanStepResult(ScanManager_Base scanManager, DaliSequence sequence)
        {
            if (scanManager.UserIndex == 0)
            {
                switch (sequence.GetReplyType(1))
                {
                    case TypeReply.Value:
                        if (sequence.GetReplyValue(1) >= 1)
                        {
                            p206_Detected.ValidWert = true;
                            scanManager.UserIndex = 1;
                            return true;
                        }
                        else
                        {
                            p206_Detected.ValidWert = false;
                            return true;
                        }
                    // An invalid reply clears the flag and leaves it unknown, so ScanStep sends
                    // the detection query again. A timeout, or any reply type not listed, falls
                    // through and marks the gear absent.
                    case TypeReply.Invalid:
                        p206_Detected.Clear();
                        return false;
                    case TypeReply.Timeout:
                        break;
                }

                p206_Detected.ValidWert = false;
                return false;
            }
            // Phase 1 stores the reply, with its reply type, into the item matching the current
            // name, and does so only when spy mode is off. p206_Detected has no case here. This
            // path returns false for every item.
            if (!scanManager.SpyEnabled)
            {
                switch (scanManager.GetItemName())
                {
                    case "p206_DimmingCurve":
                        p206_DimmingCurve.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p206_OutputLevel":
                        p206_OutputLevel.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p206_ConverterFeatures":
                        p206_ConverterFeatures.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p206_FailureStatus":
                        p206_FailureStatus.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p206_ConverterStatus":
                        p206_ConverterStatus.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p206_ExtendedVersionNumber":
                        p206_ExtendedVersionNumber.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                }
            }

            return false;
        }
        /// <summary>
        /// Takes an entry from bus monitoring and updates values by command number rather than by
        /// scan item. When the gear is known present, the parent first checks the entry for a
        /// missing reply. Only entries in the Reply group go on; Command entries and all other
        /// groups return here.
        /// </summary>
        public override void GetDaliItem(DaliItem daliItem)
        {
            if (controlGear == null)
            {
                return;
            }

            if (p206_Detected.Valid)
            {
                if (p206_Detected.Wert)
                {
                    controlGear.CheckInvalidMissingReply(daliItem);
                }
            }

            switch (daliItem.group)
            {
                case TypDaliItemGroup.Command:
                    if (daliItem.IsTwice && daliItem.twice != TypeTwice.Yes)/*.prevent twice message if no second reply is awaited.*/
                    {
                        return;
                    }

                    return;
                case TypDaliItemGroup.Reply:
                    break;
                default:
                    return;
            }

            // First pass: Cmd_238 to Cmd_242 record the reply type, reply value and time in the
            // matching item with change logging. Cmd_255 has no case in this switch.
            switch (daliItem.cmdNr)
            {
                case TypeCmdNr.Cmd_238:
                    p206_DimmingCurve.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                    break;
                case TypeCmdNr.Cmd_239:
                    p206_OutputLevel.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                    break;
                case TypeCmdNr.Cmd_240:
                    p206_ConverterFeatures.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                    break;
                case TypeCmdNr.Cmd_241:
                    p206_FailureStatus.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                    break;
                case TypeCmdNr.Cmd_242:
                    p206_ConverterStatus.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                    break;
            }

            // Second pass: a value is set only when the reply exists and is ok. Cmd_255 is handled
            // here, so the extended version number changes only through this path during
            // monitoring.
            if (daliItem.ReplyExistOk)
            {
                switch (daliItem.cmdNr)
                {
                    case TypeCmdNr.Cmd_238:
                        p206_DimmingCurve.ValidWert = daliItem.reply;
                        break;

                    case TypeCmdNr.Cmd_239:
                        p206_OutputLevel.ValidWert = daliItem.reply;
                        break;

                    case TypeCmdNr.Cmd_240:
                        p206_ConverterFeatures.ValidWert = daliItem.reply;
                        break;

                    case TypeCmdNr.Cmd_241:
                        p206_FailureStatus.ValidWert = daliItem.reply;
                        break;

                    case TypeCmdNr.Cmd_242:
                        p206_ConverterStatus.ValidWert = daliItem.reply;
                        break;

                    case TypeCmdNr.Cmd_255:
                        p206_ExtendedVersionNumber.ValidWert = daliItem.reply;
                        break;
                }
            }
        }
        public void ResetCommand(DaliItem daliItem)
        {
        }

        /// <summary>
        /// Descriptor list shared by all instances. Init creates it lazily, whether called from the
        /// constructor or from outside.
        /// </summary>
        private static DataItemDiscriptorList dataItemList = null;
    }
}
