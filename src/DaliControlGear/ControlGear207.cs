using System.Text;
using Common;
using DaliCommunication;


namespace DaliControlGear
{
    /// <summary>
    /// Holds the LED extension values of one control gear unit. The unit's address and port come
    /// from the owning ControlGear.
    /// </summary>
    public class ControlGear207 : ElementDataItems
    {

        private static DataItemDiscriptorList dataItemList = null;

        public ControlGear controlGear = null;

        private DataChangeLog dataChangeLog = null;

        public ValidBool p207_Detected;

        public ValidByte p207_MinFastFadeTime;

        public ValidByte p207_FastFadeTime;

        public ValidByte p207_GearType;

        public ValidByte p207_PossibleOperatingModes;

        public ValidByte p207_Features;

        public ValidByte p207_FailureStatus;

        public ValidBool p207_ShortCircuit;

        public ValidBool p207_OpenCircuit;

        public ValidBool p207_LoadDecrease;

        public ValidBool p207_LoadIncrease;

        public ValidBool p207_CurrentProtectorActive;

        public ValidBool p207_ThermalShutDown;

        public ValidBool p207_ThermalOverload;

        public ValidBool p207_ReferenceMeasurementFailed;

        public ValidByte p207_OperatingMode;

        public ValidByte p207_DimmingCurve;

        public ValidBool p207_CurrentProtectorEnabled;

        public ValidBool p207_ReferenceRunning;

        public ValidByte p207_ExtendedVersionNumber;

        public byte HighByteEins
        {
            get
            {
                // Shifts the short address into the upper seven bits and sets the lowest bit, so
                // the byte addresses one unit for a command frame. Example: short address 5 gives
                // (5 << 1) | 1 = 11 (0x0B). Addresses above 127 lose their top bit in the byte
                // cast.
                return (byte)((controlGear.shortAddress.Wert << 1) | 1);
            }
        }
    
        public byte HighByte
        {
            get
            {
                // Same shift without the low bit. Example: short address 5 gives 10 (0x0A), which
                // differs from HighByteEins only in bit 0.
                return (byte)(controlGear.shortAddress.Wert << 1);
            }
        }

        public DaliPort DaliPort
        {
            get
            {
                // Returns null when the unit is not yet placed in a container, so callers must
                // handle a missing port.
                if ((controlGear.controlGearContainer != null) && (controlGear.controlGearContainer.daliPortContainer != null))
                {
                    return (DaliPort)controlGear.controlGearContainer.daliPortContainer.GetElement(controlGear.port.Wert);
                }

                return null;
            }
        }

        /// <summary>
        /// Builds the shared descriptor list once for all instances. Every name used by
        /// GetDataItemByName in this class must be added here.
        /// </summary>
        public static void Init()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();

                dataItemList.list.Add(new DataItemDiscriptor("p207_Detected", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p207_MinFastFadeTime", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p207_FastFadeTime", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p207_GearType", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p207_PossibleOperatingModes", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p207_Features", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p207_FailureStatus", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p207_ShortCircuit", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p207_OpenCircuit", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p207_LoadDecrease", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p207_LoadIncrease", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p207_CurrentProtectorActive", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p207_ThermalShutDown", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p207_ThermalOverload", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p207_OperatingMode", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p207_DimmingCurve", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p207_CurrentProtectorEnabled", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p207_ReferenceRunning", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p207_ReferenceMeasurementFailed", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p207_ExtendedVersionNumber", 75));
            }
        }

        public ControlGear207(ControlGear controlGear)
        {
            // The first instance builds the shared list itself, so constructing one does not
            // depend on Init having been called beforehand.
            if (dataItemList == null)
            {
                Init();
            }

            // Every data item needs this owner set before the scan and the address properties can
            // use controlGear.
            this.controlGear = controlGear;

            xmlName = "ControlGear207";
            name = "LED Modules";

            p207_Detected = new ValidBool(dataItemList.GetDataItemByName("p207_Detected"), this);
            dataItems.Add(p207_Detected);

            p207_MinFastFadeTime = new ValidByte(dataItemList.GetDataItemByName("p207_MinFastFadeTime"), this);
            dataItems.Add(p207_MinFastFadeTime);

            p207_FastFadeTime = new ValidByte(dataItemList.GetDataItemByName("p207_FastFadeTime"), this, dataChangeLog);
            dataItems.Add(p207_FastFadeTime);

            p207_GearType = new ValidByte(dataItemList.GetDataItemByName("p207_GearType"), this, dataChangeLog);
            dataItems.Add(p207_GearType);

            p207_PossibleOperatingModes = new ValidByte(dataItemList.GetDataItemByName("p207_PossibleOperatingModes"), this, dataChangeLog);
            dataItems.Add(p207_PossibleOperatingModes);

            p207_Features = new ValidByte(dataItemList.GetDataItemByName("p207_Features"), this, dataChangeLog);
            dataItems.Add(p207_Features);

            p207_FailureStatus = new ValidByte(dataItemList.GetDataItemByName("p207_FailureStatus"), this, dataChangeLog);
            dataItems.Add(p207_FailureStatus);

            p207_ShortCircuit = new ValidBool(dataItemList.GetDataItemByName("p207_ShortCircuit"), this, dataChangeLog);
            dataItems.Add(p207_ShortCircuit);

            p207_OpenCircuit = new ValidBool(dataItemList.GetDataItemByName("p207_OpenCircuit"), this, dataChangeLog);
            dataItems.Add(p207_OpenCircuit);

            p207_LoadDecrease = new ValidBool(dataItemList.GetDataItemByName("p207_LoadDecrease"), this, dataChangeLog);
            dataItems.Add(p207_LoadDecrease);

            p207_LoadIncrease = new ValidBool(dataItemList.GetDataItemByName("p207_LoadIncrease"), this, dataChangeLog);
            dataItems.Add(p207_LoadIncrease);

            p207_CurrentProtectorActive = new ValidBool(dataItemList.GetDataItemByName("p207_CurrentProtectorActive"), this, dataChangeLog);
            dataItems.Add(p207_CurrentProtectorActive);

            p207_ThermalShutDown = new ValidBool(dataItemList.GetDataItemByName("p207_ThermalShutDown"), this, dataChangeLog);
            dataItems.Add(p207_ThermalShutDown);

            p207_ThermalOverload = new ValidBool(dataItemList.GetDataItemByName("p207_ThermalOverload"), this, dataChangeLog);
            dataItems.Add(p207_ThermalOverload);

            p207_ReferenceMeasurementFailed = new ValidBool(dataItemList.GetDataItemByName("p207_ReferenceMeasurementFailed"), this, dataChangeLog);
            dataItems.Add(p207_ReferenceMeasurementFailed);

            p207_OperatingMode = new ValidByte(dataItemList.GetDataItemByName("p207_OperatingMode"), this);
            dataItems.Add(p207_OperatingMode);

            p207_DimmingCurve = new ValidByte(dataItemList.GetDataItemByName("p207_DimmingCurve"), this, dataChangeLog);
            dataItems.Add(p207_DimmingCurve);

            p207_CurrentProtectorEnabled = new ValidBool(dataItemList.GetDataItemByName("p207_CurrentProtectorEnabled"), this, dataChangeLog);
            dataItems.Add(p207_CurrentProtectorEnabled);

            p207_ReferenceRunning = new ValidBool(dataItemList.GetDataItemByName("p207_ReferenceRunning"), this, dataChangeLog);
            dataItems.Add(p207_ReferenceRunning);

            p207_ExtendedVersionNumber = new ValidByte(dataItemList.GetDataItemByName("p207_ExtendedVersionNumber"), this);
            dataItems.Add(p207_ExtendedVersionNumber);
        }

        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            // Descriptors are added only between depth 1 and deepMax. The base class is called on
            // every path.
            if ((deep <= deepMax) && (deep > 0))
            {
                if (onlyDefault)
                {
                    // Looks up "toString", which Init does not add to this class's list.
                    list.AddItem(dataItemList.GetDataItemByName("toString"));
                    list.AddItem(dataItemList.GetDataItemByName("p207_Detected"));

                    list.AddItem(dataItemList.GetDataItemByName("p207_MinFastFadeTime"));
                    list.AddItem(dataItemList.GetDataItemByName("p207_FastFadeTime"));
                    list.AddItem(dataItemList.GetDataItemByName("p207_GearType"));
                    list.AddItem(dataItemList.GetDataItemByName("p207_PossibleOperatingModes"));

                    list.AddItem(dataItemList.GetDataItemByName("p207_Features"));
                    list.AddItem(dataItemList.GetDataItemByName("p207_FailureStatus"));
                    list.AddItem(dataItemList.GetDataItemByName("p207_OperatingMode"));
                    list.AddItem(dataItemList.GetDataItemByName("p207_DimmingCurve"));

                    list.AddItem(dataItemList.GetDataItemByName("p207_ReferenceRunning"));
                    list.AddItem(dataItemList.GetDataItemByName("p207_CurrentProtectorEnabled"));
                    list.AddItem(dataItemList.GetDataItemByName("p207_ExtendedVersionNumber"));
                }
                else
                {
                    list.AddList(dataItemList);
                }
            }

            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("LED Modules...");
            return s.ToString();
        }

        public override void CaptureValueRange(string name, ref ValueRange valueRange)
        {
            // Value ranges are collected only from units where the extension is confirmed. An
            // unknown or false detection adds nothing, so units without it do not widen the range.
            if (!p207_Detected.Valid)
            {
                return;
            }

            if (p207_Detected.Wert == false)
            {
                return;
            }

            switch (name)
            {
                case "p207_MinFastFadeTime":
                    valueRange.CaptureValidByte(p207_MinFastFadeTime);
                    break;
                case "p207_FastFadeTime":
                    valueRange.CaptureValidByte(p207_FastFadeTime);
                    break;
                case "p207_GearType":
                    valueRange.CaptureValidByte(p207_GearType);
                    break;
                case "p207_PossibleOperatingModes":
                    valueRange.CaptureValidByte(p207_PossibleOperatingModes);
                    break;
                case "p207_Features":
                    valueRange.CaptureValidByte(p207_Features);
                    break;
                // These bytes are captured as bitmaps, so each bit is tracked on its own instead
                // of as a numeric minimum and maximum.
                case "p207_FailureStatus":
                    valueRange.CaptureValidByteBitMap(p207_FailureStatus);
                    break;
                case "p207_OperatingMode":
                    valueRange.CaptureValidByteBitMap(p207_OperatingMode);
                    break;
                case "p207_DimmingCurve":
                    valueRange.CaptureValidByteBitMap(p207_DimmingCurve);
                    break;
                case "p207_CurrentProtectorEnabled":
                    valueRange.CaptureValidBool(p207_CurrentProtectorEnabled);
                    break;
                case "p207_ReferenceRunning":
                    valueRange.CaptureValidBool(p207_ReferenceRunning);
                    break;
                case "p207_ShortCircuit":
                    valueRange.CaptureValidBool(p207_ShortCircuit);
                    break;
                case "p207_OpenCircuit":
                    valueRange.CaptureValidBool(p207_OpenCircuit);
                    break;
                case "p207_LoadDecrease":
                    valueRange.CaptureValidBool(p207_LoadDecrease);
                    break;
                case "p207_LoadIncrease":
                    valueRange.CaptureValidBool(p207_LoadIncrease);
                    break;
                case "p207_CurrentProtectorActive":
                    valueRange.CaptureValidBool(p207_CurrentProtectorActive);
                    break;
                case "p207_ThermalShutDown":
                    valueRange.CaptureValidBool(p207_ThermalShutDown);
                    break;
                case "p207_ThermalOverload":
                    valueRange.CaptureValidBool(p207_ThermalOverload);
                    break;
                case "p207_ReferenceMeasurementFailed":
                    valueRange.CaptureValidBool(p207_ReferenceMeasurementFailed);
                    break;
                case "p207_ExtendedVersionNumber":
                    valueRange.CaptureValidByte(p207_ExtendedVersionNumber);
                    break;
            }
        }

        public void ResetGear()
        {
            // Runs only when detection is true. The unit's own reset values are then assumed
            // without querying it again: fast fade time and dimming curve become 0 and bit 4 of
            // the operating mode is cleared. All other bits are kept.
            if (p207_Detected.Wert == true)
            {
                p207_FastFadeTime.ValidWert = 0;
                p207_OperatingMode.ClearBit(4);
                p207_DimmingCurve.ValidWert = 0;
            }
        }

        public override TypeQueryDataItemResult ScanStep(ScanManager_Base scanManager)
        {
            DaliSequence daliSequence = null;

            // Only units on the port being scanned take part. Other units report Ok so the scan
            // moves past them without any bus traffic.
            if (controlGear.port.Wert != scanManager.Port)
            {
                return TypeQueryDataItemResult.Ok;
            }

            if (!controlGear.CommunicationAllowed())
            {
                return TypeQueryDataItemResult.Ok;
            }

            // When the scan is limited to invalid values and this unit has none, nothing is sent.
            if (CheckScanOnlyIfInvalid(scanManager, dataItems))
            {
                return TypeQueryDataItemResult.Ok;
            }

            //exist
            if (scanManager.UserIndex == 0)
            {
                switch (scanManager.GetItemName())
                {
                    case "p207_Detected":
                    case "p207_MinFastFadeTime":
                    case "p207_FastFadeTime":
                    case "p207_GearType":
                    case "p207_PossibleOperatingModes":
                    case "p207_Features":
                    case "p207_FailureStatus":
                    case "p207_ShortCircuit":
                    case "p207_OpenCircuit":
                    case "p207_LoadDecrease":
                    case "p207_LoadIncrease":
                    case "p207_CurrentProtectorActive":
                    case "p207_ThermalShutDown":
                    case "p207_ThermalOverload":
                    case "p207_OperatingMode":
                    case "p207_DimmingCurve":
                    case "p207_CurrentProtectorEnabled":
                    case "p207_ReferenceRunning":
                    case "p207_ReferenceMeasurementFailed":
                    case "p207_ExtendedVersionNumber":
                        {
                            if (p207_Detected.Valid == false)
                            {
                                // The enable command must come directly before the addressed
                                // query, so each sequence carries its own enable and does not rely
                                // on an earlier one still being in effect.
                                daliSequence = new DaliSequence(TypePriority.Medium);
                                daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                                // Sent to the unit's own address with 0xff as the second byte. The
                                // reply is read in SetScanStepResult while UserIndex is still 0.
                                daliSequence.AddTwoByteCommand(HighByteEins, 0xff);
                            }
                            else
                            {
                                if (p207_Detected.Wert == true)
                                {
                                    // Detection is already known to be true, so the scan skips
                                    // straight to the item query below in this same call rather
                                    // than returning.
                                    scanManager.UserIndex = 1;
                                }
                                else
                                {
                                    // Detection is known to be false. Returning Ok ends the step
                                    // for this item without sending anything.
                                    return TypeQueryDataItemResult.Ok;
                                }
                            }
                        }
                        break;
                }
            }

            //valid
            if (scanManager.UserIndex == 1)
            {
                switch (scanManager.GetItemName())
                {
                    case "p207_GearType":
                        daliSequence = new DaliSequence(TypePriority.Medium);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                        daliSequence.AddTwoByteCommand(HighByteEins, (byte)TypeCmdNr.DALI_C_DeviceType_6_QueyGearType, null);
                        break;

                    case "p207_DimmingCurve":
                        daliSequence = new DaliSequence(TypePriority.Medium);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                        daliSequence.AddTwoByteCommand(HighByteEins, (byte)TypeCmdNr.DALI_C_DeviceType_6_QueryDimmingCurve, null);
                        break;

                    case "p207_PossibleOperatingModes":
                        daliSequence = new DaliSequence(TypePriority.Medium);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                        daliSequence.AddTwoByteCommand(HighByteEins, (byte)TypeCmdNr.DALI_C_DeviceType_6_QueryPossibleOpertingModes, null);
                        break;


                    case "p207_Features":
                        daliSequence = new DaliSequence(TypePriority.Medium);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                        daliSequence.AddTwoByteCommand(HighByteEins, (byte)TypeCmdNr.DALI_C_DeviceType_6_QueryFeatures, null);
                        break;

                    case "p207_FailureStatus":
                        daliSequence = new DaliSequence(TypePriority.Medium);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                        daliSequence.AddTwoByteCommand(HighByteEins, (byte)TypeCmdNr.DALI_C_DeviceType_6_QueryFailureStatus, null);
                        break;

                    case "p207_ShortCircuit":
                        daliSequence = new DaliSequence(TypePriority.Medium);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                        daliSequence.AddTwoByteCommand(HighByteEins, (byte)TypeCmdNr.DALI_C_DeviceType_6_QueryShortCircuit, null);
                        break;
                    case "p207_OpenCircuit":
                        daliSequence = new DaliSequence(TypePriority.Medium);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                        daliSequence.AddTwoByteCommand(HighByteEins, (byte)TypeCmdNr.DALI_C_DeviceType_6_QueryOpenCircuit, null);
                        break;

                    case "p207_LoadDecrease":
                        daliSequence = new DaliSequence(TypePriority.Medium);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                        daliSequence.AddTwoByteCommand(HighByteEins, (byte)TypeCmdNr.DALI_C_DeviceType_6_QueryLoadDecrease, null);
                        break;

                    case "p207_LoadIncrease":
                        daliSequence = new DaliSequence(TypePriority.Medium);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                        daliSequence.AddTwoByteCommand(HighByteEins, (byte)TypeCmdNr.DALI_C_DeviceType_6_QueryLoadIncrease, null);
                        break;

                    case "p207_CurrentProtectorActive":
                        daliSequence = new DaliSequence(TypePriority.Medium);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                        daliSequence.AddTwoByteCommand(HighByteEins, (byte)TypeCmdNr.DALI_C_DeviceType_6_QueryCurrentProtectorActive, null);
                        break;

                    case "p207_ThermalShutDown":
                        daliSequence = new DaliSequence(TypePriority.Medium);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                        daliSequence.AddTwoByteCommand(HighByteEins, (byte)TypeCmdNr.DALI_C_DeviceType_6_QueryThermalShutDown, null);
                        break;
                    case "p207_ThermalOverload":
                        daliSequence = new DaliSequence(TypePriority.Medium);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                        daliSequence.AddTwoByteCommand(HighByteEins, (byte)TypeCmdNr.DALI_C_DeviceType_6_QueryThermalOverload, null);
                        break;

                    case "p207_ReferenceRunning":
                        daliSequence = new DaliSequence(TypePriority.Medium);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                        daliSequence.AddTwoByteCommand(HighByteEins, (byte)TypeCmdNr.DALI_C_DeviceType_6_QueryReferenceRunning, null);
                        break;

                    case "p207_ReferenceMeasurementFailed":
                        daliSequence = new DaliSequence(TypePriority.Medium);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                        daliSequence.AddTwoByteCommand(HighByteEins, (byte)TypeCmdNr.DALI_C_DeviceType_6_QueryReferenceMeasurmentFailed, null);
                        break;

                    case "p207_CurrentProtectorEnabled":
                        daliSequence = new DaliSequence(TypePriority.Medium);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                        daliSequence.AddTwoByteCommand(HighByteEins, (byte)TypeCmdNr.DALI_C_DeviceType_6_QueryCurrentProtectorEnabled, null);
                        break;
                    case "p207_OperatingMode":
                        daliSequence = new DaliSequence(TypePriority.Medium);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                        daliSequence.AddTwoByteCommand(HighByteEins, (byte)TypeCmdNr.DALI_C_DeviceType_6_QueryOperationMode, null);
                        break;

                    case "p207_FastFadeTime":
                        daliSequence = new DaliSequence(TypePriority.Medium);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                        daliSequence.AddTwoByteCommand(HighByteEins, (byte)TypeCmdNr.DALI_C_DeviceType_6_QueryFastFadeTime, null);
                        break;
                    case "p207_MinFastFadeTime":
                        daliSequence = new DaliSequence(TypePriority.Medium);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                        daliSequence.AddTwoByteCommand(HighByteEins, (byte)TypeCmdNr.DALI_C_DeviceType_6_QueryMinFastFadeTime, null);
                        break;
                    case "p207_ExtendedVersionNumber":
                        daliSequence = new DaliSequence(TypePriority.Medium);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 6);    //enable device type 6
                        daliSequence.AddTwoByteCommand(HighByteEins, (byte)TypeCmdNr.DALI_C_QueryExtendedVersionNumber, null);
                        break;
                }
            }

            // Run tells the scan manager that a reply is pending. Ok means this item is finished
            // or skipped for this unit.
            if (daliSequence != null)
            {
                scanManager.SendSequence(daliSequence);
                return TypeQueryDataItemResult.Run;
            }

            return TypeQueryDataItemResult.Ok;
        }

        public override bool SetScanStepResult(ScanManager_Base scanManager, DaliSequence sequence)
        {
            //exist?
            if (scanManager.UserIndex == 0)
            {
                switch (sequence.GetReplyType(1))
                {
                    case TypeReply.Value:
                        if (sequence.GetReplyValue(1) >= 1)
                        {
                            p207_Detected.ValidWert = true;
                            scanManager.UserIndex = 1;
                            return true;
                        }
                        p207_Detected.ValidWert = false;
                        return true;

                    // A garbled reply leaves detection unknown rather than false, so the next
                    // ScanStep sends the detection query again.
                    case TypeReply.Invalid:
                        p207_Detected.Clear();
                        return false;

                    // Any other reply type, including no answer, counts as "not present". Once
                    // detection is valid and false, ScanStep returns Ok for every item in this
                    // group, so the unit is not queried again until detection is cleared.
                    default:
                    case TypeReply.Timeout:
                        p207_Detected.ValidWert = false;
                        break;
                }

                return false;
            }

            // While bus monitoring is on, replies are taken from the monitored traffic in
            // GetDaliItem. Writing them here as well would record each value twice.
            if (scanManager.SpyEnabled)
            {
                return false;
            }

            //is valid
            switch (scanManager.GetItemName())
            {
                case "p207_DimmingCurve":
                    p207_DimmingCurve.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p207_CurrentProtectorEnabled":
                    p207_CurrentProtectorEnabled.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p207_ShortCircuit":
                    p207_ShortCircuit.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p207_OpenCircuit":
                    p207_OpenCircuit.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p207_LoadDecrease":
                    p207_LoadDecrease.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p207_LoadIncrease":
                    p207_LoadIncrease.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p207_CurrentProtectorActive":
                    p207_CurrentProtectorActive.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p207_ThermalShutDown":
                    p207_ThermalShutDown.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p207_ThermalOverload":
                    p207_ThermalOverload.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p207_ReferenceRunning":
                    p207_ReferenceRunning.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p207_ReferenceMeasurementFailed":
                    p207_ReferenceMeasurementFailed.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p207_PossibleOperatingModes":
                    p207_PossibleOperatingModes.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p207_FailureStatus":
                    p207_FailureStatus.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p207_OperatingMode":
                    p207_OperatingMode.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p207_FastFadeTime":
                    p207_FastFadeTime.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p207_Features":
                    p207_Features.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p207_GearType":
                    p207_GearType.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p207_MinFastFadeTime":
                    p207_MinFastFadeTime.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p207_ExtendedVersionNumber":
                    p207_ExtendedVersionNumber.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
            }

            return false;
        }


        public override void GetDaliItem(DaliItem daliItem)
        {
            // Bus traffic cannot be matched to a unit before the owner is set, so the item is
            // ignored.
            if (controlGear == null)
            {
                return;
            }

            // The missing-reply check runs only for units known to have the extension. Otherwise
            // units without it would be flagged for every unanswered query in this range.
            if (p207_Detected.Valid == true)
            {
                if (p207_Detected.Wert == true)
                {
                    controlGear.CheckInvalidMissingReply(daliItem);
                }
            }

            switch (daliItem.group)
            {
                case TypDaliItemGroup.Command:
                    // A command that must be sent twice only counts once it has been seen twice. A
                    // single sighting changes nothing.
                    if (daliItem.IsTwice == true)
                    {
                        if (daliItem.twice != TypeTwice.Yes)
                        {
                            break;
                        }
                    }
                    switch (daliItem.cmdNr)
                    {
                        // Setting commands take their new value from the unit's data transfer
                        // register at the time the command is seen. The command numbers here do
                        // not all match the query numbers for the same item, for example fast fade
                        // time is set by 228 and read by 253.
                        case TypeCmdNr.Cmd_228:
                            p207_FastFadeTime.SetValidByteWithChangeLog(daliItem.time, daliItem, controlGear.dtr);
                            break;
                        case TypeCmdNr.Cmd_227:
                            p207_DimmingCurve.SetValidByteWithChangeLog(daliItem.time, daliItem, controlGear.dtr);
                            break;
                    }
                    break;

                // Each reply first goes through ClearSetReplay, so a missing or bad reply clears
                // the stored value. The block below then stores the raw reply again when the reply
                // is known to be good.
                case TypDaliItemGroup.Reply:
                    switch (daliItem.cmdNr)
                    {
                        case TypeCmdNr.Cmd_237:
                            p207_GearType.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_238:
                            p207_DimmingCurve.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_239:
                            p207_PossibleOperatingModes.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_240:
                            p207_Features.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_241:
                            p207_FailureStatus.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_242:
                            p207_ShortCircuit.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_243:
                            p207_OpenCircuit.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_244:
                            p207_LoadDecrease.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_245:
                            p207_LoadIncrease.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_246:
                            p207_CurrentProtectorActive.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_247:
                            p207_ThermalShutDown.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_248:
                            p207_ThermalOverload.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_249:
                            p207_ReferenceRunning.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_250:
                            p207_ReferenceMeasurementFailed.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_251:
                            p207_CurrentProtectorEnabled.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_252:
                            p207_OperatingMode.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_253:
                            p207_FastFadeTime.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case TypeCmdNr.Cmd_254:
                            p207_MinFastFadeTime.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                    }

                    // With a confirmed reply, byte values are stored directly. Flags go through
                    // the change-log path again so that their transitions are recorded.
                    if (daliItem.ReplyExistOk == true)
                    {
                        switch (daliItem.cmdNr)
                        {
                            case TypeCmdNr.Cmd_237:
                                p207_GearType.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_238:
                                p207_DimmingCurve.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_239:
                                p207_PossibleOperatingModes.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_240:
                                p207_Features.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_241:
                                p207_FailureStatus.ValidWert = daliItem.reply;
                                // Optional: when the option is set, bit 7 of the failure status
                                // byte also updates the reference measurement flag. Example: a
                                // reply of 0x80 sets it, and 0x7F clears it.
                                if (Options.GetOptionBool("analyseStatusByte"))
                                {
                                    p207_ReferenceMeasurementFailed.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, Binary.CheckBit(daliItem.reply, 7));
                                }
                                break;
                            case TypeCmdNr.Cmd_242:
                                p207_ShortCircuit.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case TypeCmdNr.Cmd_243:
                                p207_OpenCircuit.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case TypeCmdNr.Cmd_244:
                                p207_LoadDecrease.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case TypeCmdNr.Cmd_245:
                                p207_LoadIncrease.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case TypeCmdNr.Cmd_246:
                                p207_CurrentProtectorActive.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case TypeCmdNr.Cmd_247:
                                p207_ThermalShutDown.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case TypeCmdNr.Cmd_248:
                                p207_ThermalOverload.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case TypeCmdNr.Cmd_249:
                                p207_ReferenceRunning.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case TypeCmdNr.Cmd_250:
                                p207_ReferenceMeasurementFailed.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case TypeCmdNr.Cmd_251:
                                p207_CurrentProtectorEnabled.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                break;
                            case TypeCmdNr.Cmd_252:
                                p207_OperatingMode.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_254:
                                p207_MinFastFadeTime.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_255:
                                p207_ExtendedVersionNumber.ValidWert = daliItem.reply;
                                break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Same reset values as ResetGear, but applied without checking detection, because this is
        /// driven by an observed reset command.
        /// </summary>
        public void ResetCommand(DaliItem daliItem)
        {
            p207_FastFadeTime.ValidWert = 0;
            p207_OperatingMode.ClearBit(4);
            p207_DimmingCurve.ValidWert = 0;
        }
    }
}
