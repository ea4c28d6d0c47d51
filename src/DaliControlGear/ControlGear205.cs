/*
 * Models one control gear's memory bank 205 data items and keeps them current by two routes:
 * active scanning, and decoding of the commands and replies seen on the bus. ScanStep and
 * SetScanStepResult work as a pair for each item. The scan manager's UserIndex carries the stage
 * between them: 0 while presence of the bank is still unknown, 1 once the bank is confirmed.
 * GetDaliItem writes bus traffic into the same items. The dimmerCommand field joins both routes:
 * ScanStep records which multi-byte query it sent, so later replies to the 0x98 and 0x9c follow-up
 * queries land in the right item. A static descriptor list, built once by Init, supplies each
 * item's descriptor by name.
 */
using System;
using System.Text;
using Common;

namespace DaliControlGear
{
    // DimmingInformation
    public class ControlGear205 : ElementDataItems
    {
        /// <summary>
        /// Names the multi-byte query that ScanStep sent last. GetDaliItem reads it to decide which
        /// item a Cmd_152 or Cmd_156 reply belongs to, since those follow-up replies are shared by
        /// several queries.
        /// </summary>
        public enum DimmerCommand
        {
            /// <summary>
            /// Set for the 0xf1 query followed by 0x9c; the Cmd_156 reply then becomes the low byte
            /// of p205_FailureStatus and ends the exchange.
            /// </summary>
            FailureStatus,
            /// <summary>
            /// Set for the 0xf0 query followed by 0x98 and 0x9c; the Cmd_152 reply goes to
            /// p205_DimmerFeaturesByte2 and the Cmd_156 reply goes to p205_DimmerFeaturesByte3,
            /// which ends the exchange.
            /// </summary>
            Features,
            /// <summary>
            /// Set for the 0xf7 query followed by 0x98; the Cmd_152 reply becomes the low byte of
            /// p205_RealLoadPower and ends the exchange.
            /// </summary>
            RealLoadPower,
            /// <summary>
            /// No follow-up reply is expected; Cmd_152 and Cmd_156 replies fall to the default
            /// cases and change nothing.
            /// </summary>
            NoCommand
        }
        /// <summary>
        /// Owning control gear, which supplies the short address, port number, container links and
        /// dtr value. HighByteEins, HighByte, DaliPort and ScanStep dereference it directly; only
        /// GetDaliItem checks it for null.
        /// </summary>
        public ControlGear controlGear = null;
        /// <summary>
        /// Handed to the constructors of the items that take a change log; the shown code does not
        /// assign it after declaration.
        /// </summary>
        DataChangeLog dataChangeLog = null;
        /// <summary>
        /// State shared by the scan route and the capture route. ScanStep sets it before sending a
        /// multi-byte query. GetDaliItem resets it to NoCommand once the last expected follow-up
        /// reply has been stored. It starts at NoCommand, so follow-up replies seen before any such
        /// query are ignored.
        /// </summary>
        DimmerCommand dimmerCommand = DimmerCommand.NoCommand;
        //if the controlgear does not support this Memory Bank then all here modeled DataItems are invalid
        // all Functions of this element is then OK
        // So p205Detected have to be set to TRUE, when ever any data is available 

        /// <summary>
        /// DataItem if Controlgear implemented Memory Bank 205
        /// </summary>
        public ValidBool p205_Detected;

        /// <summary>
        /// DataItem slection of the dimer curve 
        /// </summary>
        public ValidByte p205_DimmingCurve;

        /// <summary>
        /// DataItem report if controlgear is running a automatic routine to measure his reference value 
        /// </summary>
        public ValidByte p205_ReferenceRunning;

        /// <summary>
        /// DataItem report failure of the last automatic measurement of the reference value
        /// </summary>
        public ValidByte p205_ReferenceMeasurementFailed;

        /// <summary>
        /// DataItem calculated informations based up dimmer
        /// </summary>
        public ValidByte p205_DimmerStatus;

        /// <summary>
        /// DataItem different supported Features of the controlgear
        /// </summary>
        public ValidByte p205_DimmerFeatures;
        /// <summary>
        /// Second and third bytes of the features answer. In a scan they come from replies 2 and 3
        /// of the features sequence; on the bus they come from the Cmd_152 and Cmd_156 replies
        /// while dimmerCommand is Features.
        /// </summary>
        public ValidByte p205_DimmerFeaturesByte2;
        public ValidByte p205_DimmerFeaturesByte3;

        /// <summary>
        /// DataItem different failure detections of the controlgear
        /// </summary>
        public ValidUInt16 p205_FailureStatus;
        public ValidByte p205_FailureStatusByte1;
        public ValidByte p205_FailureStatusByte2;

        /// <summary>
        /// DataItem measured Temperature by the controlgear
        /// </summary>
        public ValidByte p205_DimmerTemperature;

        /// <summary>
        /// DataItem measured RMS supply voltage by the controlgear 
        /// </summary>
        public ValidByte p205_RmsSupplyVoltage;

        /// <summary>
        /// DataItem measured supply frequency by the controlgear
        /// </summary>
        public ValidByte p205_SupplyFrequency;

        /// <summary>
        /// DataItem measured RMS load voltage by the controlgear
        /// </summary>
        public ValidByte p205_RmsLoadVoltage;

        /// <summary>
        /// DataItem measured RMS load current by the controlgear
        /// </summary>
        public ValidByte p205_RmsLoadCurrent;

        /// <summary>
        /// DataItem measured RMS Load power by the controlgear
        /// </summary>
        public ValidUInt16 p205_RealLoadPower;

        /// <summary>
        /// DataItem measured maximum load by the controlgear
        /// </summary>
        public ValidByte p205_LoadRating;

        /// <summary>
        /// DataItem unused extended version number of the controlgear
        /// </summary>
        public ValidByte p205_ExtendedVersionNumber;



        // ++++++++++++++++++++++++++++ some additional function to make scanning, capture and sending commands easier
        public byte HighByteEins
        {
            get
            {
                // Shifts the short address up one bit and sets bit 0, giving the first byte of
                // every memory bank query built in ScanStep. For example, short address 5 gives
                // 0x0A | 0x01 = 0x0B. The cast to byte keeps only the low eight bits of the
                // shifted value.
                return (byte)((controlGear.shortAddress.Wert << 1) | 0x01);
            }
        }
        public byte HighByte
        {
            get
            {
                // Same shift without bit 0: short address 5 gives 0x0A. The cast keeps only the
                // low eight bits.
                return (byte)(controlGear.shortAddress.Wert << 1);
            }
        }
        public DaliCommunication.DaliPort DaliPort
        {
            get
            {
                // Both container links must exist before the lookup. Otherwise the property
                // returns null, and callers must handle that case.
                if (controlGear.controlGearContainer != null
                    && controlGear.controlGearContainer.daliPortContainer != null)
                {
                    // Uses the gear's port number as the key into the port container and casts the
                    // element found to DaliPort.
                    return (DaliCommunication.DaliPort)(controlGear.controlGearContainer.daliPortContainer.GetElement(controlGear.port.Wert));
                }
                return null;
            }
        }

        /// <summary>
        /// Builds the descriptor list shared by every instance. The null check makes later calls do
        /// nothing, so the list is filled only once. The constructor, CaptureValueRange and
        /// FillDataItemDiscriptorList all look descriptors up by the names registered here, so a
        /// new item needs its name added both here and at those lookups.
        /// </summary>
        public static void Init()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();

                dataItemList.list.Add(new DataItemDiscriptor("p205_Detected", 75)); // DataItem if Controlgear implemented Memory Bank 205
                dataItemList.list.Add(new DataItemDiscriptor("p205_ReferenceRunning", 75));// DataItem report if controlgear is running a automatic routine to measure his reference value
                dataItemList.list.Add(new DataItemDiscriptor("p205_ReferenceMeasurementFailed", 75));// DataItem report failure of the last automatic measurement of the reference value
                dataItemList.list.Add(new DataItemDiscriptor("p205_DimmingCurve", 75)); // DataItem slection of the dimmer curve    
                dataItemList.list.Add(new DataItemDiscriptor("p205_DimmerStatus", 75)); // DataItem calculated informations based up dimmer
                dataItemList.list.Add(new DataItemDiscriptor("p205_DimmerFeatures", 75)); // DataItem different supported Features of the controlgear
                dataItemList.list.Add(new DataItemDiscriptor("p205_DimmerFeaturesByte2", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p205_DimmerFeaturesByte3", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p205_FailureStatus", 75)); // DataItem different failure detections of the controlgear
                dataItemList.list.Add(new DataItemDiscriptor("p205_FailureStatusByte1", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p205_FailureStatusByte2", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p205_DimmerTemperature", 75));
                    // DataItem measured Temperature by the controlgear
                dataItemList.list.Add(
                    new DataItemDiscriptor("p205_RmsSupplyVoltage", 75));
                // DataItem measured RMS supply voltage by the controlgear
                dataItemList.list.Add(
                    new DataItemDiscriptor("p205_SupplyFrequency", 75));
                // DataItem measured supply frequency by the controlgear
                dataItemList.list.Add(
                    new DataItemDiscriptor("p205_RmsLoadVoltage", 75));
                // DataItem measured RMS load voltage by the controlgear
                dataItemList.list.Add(
                    new DataItemDiscriptor("p205_RmsLoadCurrent", 75));
                // DataItem measured RMS load current by the controlgear
                dataItemList.list.Add(
                    new DataItemDiscriptor("p205_RealLoadPower", 75));
                // DataItem measured RMS Load power by the controlgear
                dataItemList.list.Add(
                    new DataItemDiscriptor("p205_LoadRating", 75));
                // DataItem measured maximum load by the controlgear
                dataItemList.list.Add(
                    new DataItemDiscriptor("p205_ExtendedVersionNumber", 75));
                // DataItem unused extended version number of the controlgear
            }
        }

        /// <summary>
        /// Static, so all ControlGear205 instances share the same descriptors; it stays null until
        /// Init or the first constructor call fills it.
        /// </summary>
        private static DataItemDiscriptorList dataItemList = null;

        public ControlGear205(ControlGear controlGear)
        {
            // Makes sure the descriptors exist before the GetDataItemByName lookups below; Init
            // repeats the same check, so calling it twice does no harm.
            if (dataItemList == null)
            {
                Init();
            }

            this.controlGear = controlGear;

            // Fixed names for every instance; nothing here depends on the owning gear.
            xmlName = "ControlGear205";
            name = "Dimmer";

            // Each item is bound to its descriptor and to this element, then added to dataItems,
            // the collection that ScanStep passes to CheckScanOnlyIfInvalid. An item missing from
            // dataItems would not take part in that check.
            p205_Detected = new ValidBool(dataItemList.GetDataItemByName("p205_Detected"), this);
            dataItems.Add(p205_Detected);

            p205_ReferenceRunning = new ValidByte(dataItemList.GetDataItemByName("p205_ReferenceRunning"), this);
            dataItems.Add(p205_ReferenceRunning);

            p205_ReferenceMeasurementFailed = new ValidByte(dataItemList.GetDataItemByName("p205_ReferenceMeasurementFailed"), this);
            dataItems.Add(p205_ReferenceMeasurementFailed);

            p205_DimmingCurve = new ValidByte(dataItemList.GetDataItemByName("p205_DimmingCurve"), this);
            dataItems.Add(p205_DimmingCurve);

            // From here on, most items also get the change log; the items built without it are
            // p205_Detected, the reference items, the dimming curve, supply frequency and extended
            // version number.
            p205_DimmerStatus = new ValidByte(dataItemList.GetDataItemByName("p205_DimmerStatus"), this, dataChangeLog);
            dataItems.Add(p205_DimmerStatus);

            p205_DimmerFeatures = new ValidByte(dataItemList.GetDataItemByName("p205_DimmerFeatures"), this, dataChangeLog);
            dataItems.Add(p205_DimmerFeatures);
            p205_DimmerFeaturesByte2 = new ValidByte(dataItemList.GetDataItemByName("p205_DimmerFeaturesByte2"), this, dataChangeLog);
            dataItems.Add(p205_DimmerFeaturesByte2);
            p205_DimmerFeaturesByte3 = new ValidByte(dataItemList.GetDataItemByName("p205_DimmerFeaturesByte3"), this, dataChangeLog);
            dataItems.Add(p205_DimmerFeaturesByte3);

            // A 16-bit item built from two replies. The high byte is stored first, and the low
            // byte is then set from a follow-up reply, both in SetScanStepResult and in
            // GetDaliItem.
            p205_FailureStatus = new ValidUInt16(dataItemList.GetDataItemByName("p205_FailureStatus"), this, dataChangeLog);
            dataItems.Add(p205_FailureStatus);
            p205_FailureStatusByte1 = new ValidByte(dataItemList.GetDataItemByName("p205_FailureStatusByte1"), this, dataChangeLog);
            dataItems.Add(p205_FailureStatusByte1);
            p205_FailureStatusByte2 = new ValidByte(dataItemList.GetDataItemByName("p205_FailureStatusByte2"), this, dataChangeLog);
            dataItems.Add(p205_FailureStatusByte2);

            p205_DimmerTemperature = new ValidByte(dataItemList.GetDataItemByName("p205_DimmerTemperature"), this, dataChangeLog);
            dataItems.Add(p205_DimmerTemperature);

            p205_RmsSupplyVoltage = new ValidByte(dataItemList.GetDataItemByName("p205_RmsSupplyVoltage"), this, dataChangeLog);
            dataItems.Add(p205_RmsSupplyVoltage);

            p205_SupplyFrequency = new ValidByte(dataItemList.GetDataItemByName("p205_SupplyFrequency"), this);
            dataItems.Add(p205_SupplyFrequency);

            p205_RmsLoadVoltage = new ValidByte(dataItemList.GetDataItemByName("p205_RmsLoadVoltage"), this, dataChangeLog);
            dataItems.Add(p205_RmsLoadVoltage);

            p205_RmsLoadCurrent = new ValidByte(dataItemList.GetDataItemByName("p205_RmsLoadCurrent"), this, dataChangeLog);
            dataItems.Add(p205_RmsLoadCurrent);

            // Also assembled from two replies: high byte from the 0xf7 query and low byte from the
            // 0x98 follow-up.
            p205_RealLoadPower = new ValidUInt16(dataItemList.GetDataItemByName("p205_RealLoadPower"), this, dataChangeLog);
            dataItems.Add(p205_RealLoadPower);

            p205_LoadRating = new ValidByte(dataItemList.GetDataItemByName("p205_LoadRating"), this, dataChangeLog);
            dataItems.Add(p205_LoadRating);

            p205_ExtendedVersionNumber = new ValidByte(dataItemList.GetDataItemByName("p205_ExtendedVersionNumber"), this);
            dataItems.Add(p205_ExtendedVersionNumber);
        }

        /// <summary>
        /// Fill a list of all DataItemDiscriptor of this class in relation to the
        /// Deep number and the length of the ElementDataItems
        /// </summary>
        /// <param name="list">list where the items shall be placed</param>
        /// <param name="onlyDefault">if true the short list shall be build, other wise the long list</param>
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            // Contributes descriptors only at depths 1 through deepMax. For example, deep 0, or
            // deep 3 with deepMax 2, adds nothing from this class, but the base call below still
            // runs.
            if (deep <= deepMax && deep > 0)
            {
                // The short list names each item one by one; the long list adds the whole shared
                // list in one call.
                if (onlyDefault)
                {
                    // This lookup is by name in the same shared list as the items below.
                    list.AddItem(dataItemList.GetDataItemByName("toString"));

                    list.AddItem(dataItemList.GetDataItemByName("p205_Detected"));

                    list.AddItem(dataItemList.GetDataItemByName("p205_ReferenceRunning"));
                    list.AddItem(dataItemList.GetDataItemByName("p205_ReferenceMeasurementFailed"));
                    list.AddItem(dataItemList.GetDataItemByName("p205_DimmingCurve"));

                    list.AddItem(dataItemList.GetDataItemByName("p205_DimmerStatus"));

                    list.AddItem(dataItemList.GetDataItemByName("p205_DimmerFeatures"));
                    list.AddItem(dataItemList.GetDataItemByName("p205_DimmerFeaturesByte2"));
                    list.AddItem(dataItemList.GetDataItemByName("p205_DimmerFeaturesByte3"));

                    list.AddItem(dataItemList.GetDataItemByName("p205_FailureStatus"));
                    list.AddItem(dataItemList.GetDataItemByName("p205_FailureStatusByte1"));
                    list.AddItem(dataItemList.GetDataItemByName("p205_FailureStatusByte2"));

                    list.AddItem(dataItemList.GetDataItemByName("p205_DimmerTemperature"));

                    list.AddItem(dataItemList.GetDataItemByName("p205_RmsSupplyVoltage"));
                    list.AddItem(dataItemList.GetDataItemByName("p205_SupplyFrequency"));
                    list.AddItem(dataItemList.GetDataItemByName("p205_RmsLoadVoltage"));
                    list.AddItem(dataItemList.GetDataItemByName("p205_RmsLoadCurrent"));
                    list.AddItem(dataItemList.GetDataItemByName("p205_RealLoadPower"));

                    list.AddItem(dataItemList.GetDataItemByName("p205_LoadRating"));

                    list.AddItem(dataItemList.GetDataItemByName("p205_ExtendedVersionNumber"));
                }
                else
                {
                    list.AddList(dataItemList);
                }
            }
            // Runs at every depth, whether or not this class added anything above.
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        /// <summary>
        /// create a short discription for this instance, used for the tree label
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The label is a fixed text and does not reflect the detection result or any measured
            // value.
            StringBuilder sb = new StringBuilder();
            sb.Append("Dimmer...");
            return sb.ToString();
        }
        /// <summary>
        /// Union the range of the instance of specific DataItem with the given ValueRange parameter.
        /// </summary>
        /// <param name="name">DataItem name</param>
        /// <param name="valueRange">reference to the ValueRange class instance</param>
        public override void CaptureValueRange(string name, ref ValueRange valueRange)
        {
            // Three outcomes. If detection is unknown, nothing is captured. If the bank is known
            // to be absent, the method returns at once. Only when the bank is known to be present
            // is the named item captured.
            if (!p205_Detected.Valid)
            { //Detection is Unknown, so it should be scanned
            }
            else
            {
                if (!p205_Detected.Wert)
                    return;
                // Unknown names, and p205_Detected itself, fall to the default case and leave
                // valueRange unchanged.
                switch (name)
                {
                    case "p205_DimmingCurve":
                        valueRange.CaptureValidByte(p205_DimmingCurve);
                        break;
                    case "p205_ReferenceRunning":
                        valueRange.CaptureValidByte(p205_ReferenceRunning);
                        break;
                    case "p205_ReferenceMeasurementFailed":
                        valueRange.CaptureValidByte(p205_ReferenceMeasurementFailed);
                        break;
                    case "p205_DimmerStatus":
                        // Status-like items use the bitmap capture. Measured and single-value
                        // bytes use the plain byte capture.
                        valueRange.CaptureValidByteBitMap(p205_DimmerStatus);
                        break;
                    case "p205_DimmerFeatures":
                        valueRange.CaptureValidByte(p205_DimmerFeatures);
                        break;
                    case "p205_DimmerFeaturesByte2":
                        valueRange.CaptureValidByte(p205_DimmerFeaturesByte2);
                        break;
                    case "p205_DimmerFeaturesByte3":
                        valueRange.CaptureValidByte(p205_DimmerFeaturesByte3);
                        break;
                    case "p205_FailureStatus":
                        // Captured as a 16-bit bitmap from the combined value, not from the two
                        // byte items.
                        valueRange.CaptureValidUInt16BitMap(p205_FailureStatus);
                        break;
                    case "p205_FailureStatusByte1":
                        valueRange.CaptureValidByte(p205_FailureStatusByte1);
                        break;
                    case "p205_FailureStatusByte2":
                        valueRange.CaptureValidByte(p205_FailureStatusByte2);
                        break;
                    case "p205_DimmerTemperature":
                        valueRange.CaptureValidByte(p205_DimmerTemperature);
                        break;
                    case "p205_RmsSupplyVoltage":
                        valueRange.CaptureValidByte(p205_RmsSupplyVoltage);
                        break;
                    case "p205_SupplyFrequency":
                        valueRange.CaptureValidByte(p205_SupplyFrequency);
                        break;
                    case "p205_RmsLoadVoltage":
                        valueRange.CaptureValidByte(p205_RmsLoadVoltage);
                        break;
                    case "p205_RmsLoadCurrent":
                        valueRange.CaptureValidByte(p205_RmsLoadCurrent);
                        break;
                    case "p205_RealLoadPower":
                        // Captured as a plain 16-bit value.
                        valueRange.CaptureValidUInt16(p205_RealLoadPower);
                        break;
                    case "p205_LoadRating":
                        valueRange.CaptureValidByte(p205_LoadRating);
                        break;
                    case "p205_ExtendedVersionNumber":
                        valueRange.CaptureValidByte(p205_ExtendedVersionNumber);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Clears bit 4 of the dimmer status only when the detection item holds true; otherwise it
        /// leaves the status as it is.
        /// </summary>
        public void ResetGear()
        {
            if (p205_Detected.Wert)
            {
                p205_DimmerStatus.ClearBit(4);
            }
        }
        #region Scan
        /// <summary>
        /// Send Command to get the invalid Data 
        /// </summary>
        /// <param name="scanManager">the class to send,wait and receive to the DaliControlGear</param>
        /// <returns>type of scan step</returns>
        public override TypeQueryDataItemResult ScanStep(DaliCommunication.ScanManager_Base scanManager)
        {
            // Stays null unless one of the branches below builds a query. A null sequence at the
            // end means nothing is sent and the step reports Ok.
            DaliCommunication.DaliSequence daliSequence = null;

            // Only gears on the port this scan manager serves are queried; the others report Ok
            // without sending anything.
            if (!(controlGear.port.Wert == scanManager.Port))
            {
                return TypeQueryDataItemResult.Ok;
            }

            // The gear's own permission check comes before any query is built.
            if (!controlGear.CommunicationAllowed())
                return TypeQueryDataItemResult.Ok;

            // Receives every item of this element. When it returns true, the step reports Ok
            // without querying.
            if (CheckScanOnlyIfInvalid(scanManager, dataItems))
                return TypeQueryDataItemResult.Ok;

            //if the controlgear does not support this Memory Bank then all here modeled DataItems are invalid
            // all Functions of this element is then OK

            if (scanManager.UserIndex == 0) // mind very  important !!!! this is shared with the section following
            {
                // Stage 0 applies to every item name of this class: presence of the bank must be
                // settled before any item query is sent.
                switch (scanManager.GetItemName())
                {
                    case "p205_Detected":
                    case "p205_DimmingCurve":
                    case "p205_DimmerStatus":
                    case "p205_ReferenceRunning":
                    case "p205_ReferenceMeasurementFailed":
                    case "p205_DimmerFeatures":
                    case "p205_DimmerFeaturesByte2":
                    case "p205_DimmerFeaturesByte3":
                    case "p205_FailureStatus":
                    case "p205_FailureStatusByte1":
                    case "p205_FailureStatusByte2":
                    case "p205_DimmerTemperature":
                    case "p205_RmsSupplyVoltage":
                    case "p205_SupplyFrequency":
                    case "p205_RmsLoadVoltage":
                    case "p205_RmsLoadCurrent":
                    case "p205_RealLoadPower":
                    case "p205_LoadRating":
                    case "p205_ExtendedVersionNumber":
                        // Presence is unknown, so the detection query is sent whichever item was
                        // requested: EnableDeviceType with 0x04, then the 0xff query to this gear.
                        // SetScanStepResult reads reply 1 of this sequence as the presence answer.
                        // This is the same byte pair that stage 1 sends for
                        // p205_ExtendedVersionNumber.
                        if (!p205_Detected.Valid)
                        {
                            daliSequence = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Queued);
                            daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x04);
                            daliSequence.AddTwoByteCommand(HighByteEins, 0xff); 
                        }
                        else
                        {
                            // Bank present: the stage moves to 1 within this same call, so the
                            // block below queries the requested item at once. Bank absent: every
                            // item of this class reports Ok without any traffic.
                            if (p205_Detected.Wert)
                            {
                                scanManager.UserIndex = 1;
                            }
                            else
                                return TypeQueryDataItemResult.Ok;
                        }
                        break;
                    default:
                        break;
                }
            }
            // Each stage 1 sequence starts with EnableDeviceType 0x04 ahead of its query. The
            // query positions in the sequence match the reply indices SetScanStepResult reads: 1
            // for the first query, 2 and 3 for follow-ups.
            if (scanManager.UserIndex == 1)
            {
                switch (scanManager.GetItemName())
                {
                    // Presence is already known at this stage, so no query is built and the step
                    // reports Ok.
                    case "p205_Detected":
                        break;
                    case "p205_DimmingCurve":
                        // 0xee is 238, the same number GetDaliItem handles as Cmd_238 for the
                        // dimming curve, so both routes fill the item from the same query.
                        daliSequence = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Queued);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x04); // open memory bank adressed by HighByteEins
                        daliSequence.AddTwoByteCommand(HighByteEins, 0xee);
                        break;
                    case "p205_DimmerStatus":
                        daliSequence = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Queued);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x04); // open memory bank adressed by HighByteEins
                        daliSequence.AddTwoByteCommand(HighByteEins, 0xef);
                        break;
                    case "p205_DimmerFeatures":
                        // Set before sending, so when GetDaliItem sees the replies on the bus it
                        // routes the 0x98 reply (152) to Byte2 and the 0x9c reply (156) to Byte3.
                        // Three queries follow the enable: reply 1 is the first byte, reply 2 is
                        // Byte2 and reply 3 is Byte3.
                        dimmerCommand = DimmerCommand.Features;
                        daliSequence = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Queued);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x04); // open memory bank adressed by HighByteEins
                        daliSequence.AddTwoByteCommand(HighByteEins, 0xf0);// answer 3
                        daliSequence.AddTwoByteCommand(HighByteEins, 0x98); //special answer in cmdText
                        daliSequence.AddTwoByteCommand(HighByteEins, 0x9c);//special answer in cmdText
                        break;
                    case "p205_FailureStatus":
                        // Two queries: 0xf1 gives the high byte as reply 1, and 0x9c gives the low
                        // byte as reply 2, stored through the FailureStatus route in GetDaliItem.
                        dimmerCommand = DimmerCommand.FailureStatus;
                        daliSequence = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Queued);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x04); // open memory bank adressed by HighByteEins
                        daliSequence.AddTwoByteCommand(HighByteEins, 0xf1);// answer 2
                        daliSequence.AddTwoByteCommand(HighByteEins, 0x9c); //special answer in cmdText
                        break;
                    case "p205_DimmerTemperature":
                        daliSequence = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Queued);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x04); // open memory bank adressed by HighByteEins
                        daliSequence.AddTwoByteCommand(HighByteEins, 0xf2);
                        break;
                    case "p205_RmsSupplyVoltage":
                        daliSequence = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Queued);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x04); // open memory bank adressed by HighByteEins
                        daliSequence.AddTwoByteCommand(HighByteEins, 0xf3);
                        break;
                    case "p205_SupplyFrequency":
                        daliSequence = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Queued);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x04); // open memory bank adressed by HighByteEins
                        daliSequence.AddTwoByteCommand(HighByteEins, 0xf4);
                        break;
                    case "p205_RmsLoadVoltage":
                        daliSequence = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Queued);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x04); // open memory bank adressed by HighByteEins
                        daliSequence.AddTwoByteCommand(HighByteEins, 0xf5);
                        break;
                    case "p205_RmsLoadCurrent":
                        daliSequence = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Queued);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x04); // open memory bank adressed by HighByteEins
                        daliSequence.AddTwoByteCommand(HighByteEins, 0xf6);
                        break;
                    case "p205_RealLoadPower":
                        // Two queries: 0xf7 gives the high byte as reply 1, and 0x98 gives the low
                        // byte as reply 2. The Cmd_152 reply is routed to p205_RealLoadPower only
                        // while dimmerCommand holds this value.
                        dimmerCommand = DimmerCommand.RealLoadPower;
                        daliSequence = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Queued);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x04); // open memory bank adressed by HighByteEins
                        daliSequence.AddTwoByteCommand(HighByteEins, 0xf7);
                        daliSequence.AddTwoByteCommand(HighByteEins, 0x98); //special answer in cmdText
                        break;
                    case "p205_LoadRating":
                        daliSequence = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Queued);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x04); // open memory bank adressed by HighByteEins
                        daliSequence.AddTwoByteCommand(HighByteEins, 0xf8);
                        break;
                    case "p205_ReferenceRunning":
                        daliSequence = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Queued);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x04); // open memory bank adressed by HighByteEins
                        daliSequence.AddTwoByteCommand(HighByteEins, 0xf9);
                        break;
                    case "p205_ReferenceMeasurementFailed":
                        daliSequence = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Queued);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x04); // open memory bank adressed by HighByteEins
                        daliSequence.AddTwoByteCommand(HighByteEins, 0xfa);
                        break;
                    case "p205_ExtendedVersionNumber":
                        daliSequence = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Queued);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x04); // open memory bank adressed by HighByteEins
                        // Same byte pair as the stage 0 detection query, here stored as the
                        // extended version number.
                        daliSequence.AddTwoByteCommand(HighByteEins, 0xff);
                        break;
                    default:
                        break;
                }
            }

            if (daliSequence != null)
            {
                // The sequence goes out queued. Run reports that replies are pending;
                // SetScanStepResult reads them at the positions built above.
                scanManager.SendSequence(daliSequence);
                return TypeQueryDataItemResult.Run;
            }

            return TypeQueryDataItemResult.Ok;
        }
        /// <summary>
        /// Set the result of the DataItem to the given value if possible, if the Command is atsandAndView Mode the Data Item shall'nt set
        /// </summary>
        /// <param name="scanManager">the class to send,wait and receive to the DaliControlGear</param>
        /// <param name="sequence">DaliSequence to report the result</param>
        /// <returns></returns>
        public override bool SetScanStepResult(DaliCommunication.ScanManager_Base scanManager, DaliCommunication.DaliSequence sequence)
        {
            // Stage 0 handles only the presence answer, whatever item name is being scanned, and
            // always reads reply 1, the query after the enable.
            if (scanManager.UserIndex == 0)
            {
                switch (sequence.GetReplyType(1))
                {
                    case Common.TypeReply.Value:
                        // Any value of 1 or more counts as present. For example, reply 3 records
                        // true and moves the stage to 1, while reply 0 records false, so later
                        // steps skip every item of this class.
                        if (sequence.GetReplyValue(1) >= 1)
                        {
                            p205_Detected.ValidWert = true;
                            scanManager.UserIndex = 1;
                            return true;
                        }
                        p205_Detected.ValidWert = false;
                        return true;
                    // An invalid reply clears the detection item instead of recording absence; the
                    // stage stays 0.
                    case Common.TypeReply.Invalid:
                        p205_Detected.Clear();
                        return false;
                    // A timeout, or any other reply type, records the bank as absent. From then
                    // on, ScanStep's stage 0 branch returns Ok for every item while this value is
                    // held.
                    case Common.TypeReply.Timeout:
                    default:
                        p205_Detected.ValidWert = false;
                        return false;

                }

            }
            else
            {
                // Stage 1 stores the reply by item name. p205_Detected has no case because no
                // stage 1 query is sent for it.
                switch (scanManager.GetItemName())
                {
                    case "p205_DimmingCurve":
                        p205_DimmingCurve.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p205_DimmerStatus":
                        p205_DimmerStatus.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p205_DimmerFeatures":
                        p205_DimmerFeatures.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        
                        // Byte2 and Byte3 are written only when the first byte of the answer is
                        // valid. Otherwise they are cleared, so on this path they are not left
                        // holding an earlier answer.
                        if (p205_DimmerFeatures.Valid)
                        {
                            p205_DimmerFeaturesByte2.ClearSetReplay(sequence.GetReplyType(2),
                                sequence.GetReplyValue(2));
                            p205_DimmerFeaturesByte3.ClearSetReplay(sequence.GetReplyType(3),
                                sequence.GetReplyValue(3));
                        }
                        else
                        {
                            p205_DimmerFeaturesByte2.Clear();
                            p205_DimmerFeaturesByte3.Clear();
                        }
                        break;
                    case "p205_FailureStatus":
                        // The high byte comes from reply 1. The low byte comes from reply 2 and is
                        // applied only while the high byte is valid, so a failed first reply stops
                        // the low byte from being stored.
                        p205_FailureStatus.ClearSetReplayHigh(sequence.GetReplyType(1), sequence.GetReplyValue(1), false);
                        if (p205_FailureStatus.Valid)
                        {
                            p205_FailureStatus.SetReplayLow(sequence.GetReplyType(2), sequence.GetReplyValue(2));
                        }
                        break;
                    case "p205_DimmerTemperature":
                        p205_DimmerTemperature.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p205_RmsSupplyVoltage":
                        p205_RmsSupplyVoltage.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p205_SupplyFrequency":
                        p205_SupplyFrequency.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p205_RmsLoadVoltage":
                        p205_RmsLoadVoltage.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p205_RmsLoadCurrent":
                        p205_RmsLoadCurrent.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p205_RealLoadPower":
                        // Same two-step assembly as the failure status: high byte from reply 1,
                        // low byte from reply 2 only when the high byte is valid.
                        p205_RealLoadPower.ClearSetReplayHigh(sequence.GetReplyType(1), sequence.GetReplyValue(1), false);
                        if (p205_RealLoadPower.Valid)
                        {
                            p205_RealLoadPower.SetReplayLow(sequence.GetReplyType(2), sequence.GetReplyValue(2));
                        }
                        break;
                    case "p205_LoadRating":
                        p205_LoadRating.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p205_ReferenceRunning":
                        p205_ReferenceRunning.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p205_ReferenceMeasurementFailed":
                        p205_ReferenceMeasurementFailed.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "p205_ExtendedVersionNumber":
                        p205_ExtendedVersionNumber.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    default:
                        break;
                }
            }
            // Every stage 1 result, and every item name not handled above, returns false.
            return false;
        }

        #endregion Scan


        /// <summary>
        /// Capture the received on the bus asynchronously and update the DataItems
        /// </summary>
        /// <param name="daliItem">stucked with the group and ReplyValue</param>
        /// 
        public override void GetDaliItem(DaliCommunication.DaliItem daliItem)
        {
            // Without an owning gear there is nothing to check and no dtr to read.
            if (controlGear == null) return;
            // The missing-reply check runs only while the bank is known to be present.
            if (p205_Detected.Valid && p205_Detected.Wert)
            {
                controlGear.CheckInvalidMissingReply(daliItem);
            }
            switch (daliItem.group)
            {
                case DaliCommunication.TypDaliItemGroup.Command:
                    // A command that must be sent twice is accepted only when its repetition was
                    // seen, that is when twice is Yes; a single copy changes nothing.
                    if (daliItem.IsTwice == true && daliItem.twice != DaliCommunication.TypeTwice.Yes)
                        return;
                    switch (daliItem.cmdNr)
                    {
                        case DaliCommunication.TypeCmdNr.Cmd_225:
                            // Cmd_225 takes the gear's dtr value as the new dimming curve and
                            // records the change with the item's time.
                            p205_DimmingCurve.SetValidByteWithChangeLog(daliItem.time, daliItem, controlGear.dtr);
                            break;
                        default:
                            break;
                    }
                    break;
                case DaliCommunication.TypDaliItemGroup.Reply:
                    #region if the controlgear does not support this Memory Bank then all here modeled DataItems are invalid
                    // all Functions of this element is then OK
                    // So p205_Detected have to be set to TRUE, when data read correctly

                    switch (daliItem.cmdNr)
                    {
                        // The Cmd_152 reply is the answer to the 0x98 follow-up and is routed by
                        // dimmerCommand. Features keeps the state, because the 0x9c reply still
                        // follows. RealLoadPower stores the low byte and ends the exchange.
                        case DaliCommunication.TypeCmdNr.Cmd_152: // RQ: Features
                            switch (dimmerCommand)
                            {
                                case DimmerCommand.Features:
                                    p205_DimmerFeaturesByte2.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                    break;
                                case DimmerCommand.RealLoadPower:
                                    p205_RealLoadPower.SetReplayLow(daliItem.ReplyType, daliItem.reply);
                                    dimmerCommand = DimmerCommand.NoCommand;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // The Cmd_156 reply is the answer to the 0x9c follow-up. It ends both the
                        // Features and the FailureStatus exchange, storing Byte3 or the low byte
                        // respectively.
                        case DaliCommunication.TypeCmdNr.Cmd_156: // RQ: FailureStatus 
                            switch (dimmerCommand)
                            {
                                case DimmerCommand.Features:
                                    p205_DimmerFeaturesByte3.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                                    dimmerCommand = DimmerCommand.NoCommand;
                                    break;
                                case DimmerCommand.FailureStatus:
                                    p205_FailureStatus.SetReplayLow(daliItem.ReplyType, daliItem.reply);
                                    dimmerCommand = DimmerCommand.NoCommand;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Single-byte replies are stored with a change log entry in this first
                        // pass.
                        case DaliCommunication.TypeCmdNr.Cmd_238: // RQ: DimmingCurve
                            p205_DimmingCurve.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case DaliCommunication.TypeCmdNr.Cmd_239: // RQ: DimmerStatus
                            p205_DimmerStatus.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case DaliCommunication.TypeCmdNr.Cmd_240: // RQ: DimmerFeatures
                            p205_DimmerFeatures.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        // Only the high byte is stored here; the low byte arrives with the Cmd_156
                        // reply while dimmerCommand is FailureStatus.
                        case DaliCommunication.TypeCmdNr.Cmd_241: // RQ: FailureStatus 
                            p205_FailureStatus.ClearSetReplayHighWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            // more bytes need to be recived
                            break;
                        // The temperature, supply voltage, supply frequency, load voltage, load
                        // current and load rating replies get no change log entry here; they are
                        // written only in the second pass below, when ReplyExistOk holds.
                        case DaliCommunication.TypeCmdNr.Cmd_242: // RQ: DimmerTemperature 
                            break;
                        case DaliCommunication.TypeCmdNr.Cmd_243: // RQ: RmsSupplyVoltage 
                            break;
                        case DaliCommunication.TypeCmdNr.Cmd_244: // RQ: SupplyFrequency 
                            break;
                        case DaliCommunication.TypeCmdNr.Cmd_245: // RQ: RmsLoadVoltage 
                            break;
                        case DaliCommunication.TypeCmdNr.Cmd_246: // RQ: RmsLoadCurrent 
                            break;
                        case DaliCommunication.TypeCmdNr.Cmd_247: // RQ: RealLoadPower 
                            p205_RealLoadPower.ClearSetReplayHighWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            // more bytes need to be recived
                            break;
                        case DaliCommunication.TypeCmdNr.Cmd_248: // RQ: LoadRating 
                            break;
                        case DaliCommunication.TypeCmdNr.Cmd_249: // RQ: DimmRunning
                            p205_ReferenceRunning.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;
                        case DaliCommunication.TypeCmdNr.Cmd_250: // RQ:
                            p205_ReferenceMeasurementFailed.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                            break;


                    }
                    #endregion
                    #region rewrite save values if communication with the controlgear succeded respectively no exception was thrown 

                    // The second pass runs only when a reply exists and is OK. It writes
                    // single-byte values straight through ValidWert, without a change log, which
                    // also fills the items that the first pass skipped.
                    if (daliItem.ReplyExistOk)
                    {
                        switch (daliItem.cmdNr)
                        {
                            case DaliCommunication.TypeCmdNr.Cmd_152: // RQ: Features
                                switch (dimmerCommand)
                                {

                                    case DimmerCommand.Features:
                                        p205_DimmerFeaturesByte2.ClearSetReplayWithChangeLog(daliItem.time,
                                            daliItem, daliItem.ReplyType, daliItem.reply);
                                        break;
                                    case DimmerCommand.RealLoadPower:
                                        p205_RealLoadPower.SetReplayLow(daliItem.ReplyType, daliItem.reply);
                                        dimmerCommand = DimmerCommand.NoCommand;
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            case DaliCommunication.TypeCmdNr.Cmd_156: // RQ: 
                                switch (dimmerCommand)
                                {
                                    case DimmerCommand.Features:
                                        p205_DimmerFeaturesByte3.ClearSetReplayWithChangeLog(daliItem.time,
                                            daliItem, daliItem.ReplyType, daliItem.reply);
                                        dimmerCommand = DimmerCommand.NoCommand;
                                        break;
                                    case DimmerCommand.FailureStatus:
                                        p205_FailureStatus.SetReplayLow(daliItem.ReplyType, daliItem.reply);
                                        dimmerCommand = DimmerCommand.NoCommand;
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            case DaliCommunication.TypeCmdNr.Cmd_238: // RQ: DimmingCurve
                                // Overwrites the value just stored by the first pass with the same
                                // reply byte.
                                p205_DimmingCurve.ValidWert = daliItem.reply;
                                break;
                            case DaliCommunication.TypeCmdNr.Cmd_239: // RQ: DimmerStatus
                                p205_DimmerStatus.ValidWert = daliItem.reply;
                                break;
                            case DaliCommunication.TypeCmdNr.Cmd_240: // RQ: DimmerFeatures
                                p205_DimmerFeatures.ValidWert = daliItem.reply;
                                break;
                            case DaliCommunication.TypeCmdNr.Cmd_241: // RQ: FailureStatus 
                                // The high byte is stored again without a change log. The false
                                // argument matches the call in SetScanStepResult.
                                p205_FailureStatus.ClearSetReplayHigh(daliItem.ReplyType, daliItem.reply, false);
                                // more bytes need to be recived
                                break;
                            case DaliCommunication.TypeCmdNr.Cmd_242: // RQ: 
                                // DimmerTemperature 
                                p205_DimmerTemperature.ValidWert = daliItem.reply;
                                break;
                            case DaliCommunication.TypeCmdNr.Cmd_243: // RQ: 
                                //RmsSupplyVoltage 
                                p205_RmsSupplyVoltage.ValidWert = daliItem.reply;
                                break;
                            case DaliCommunication.TypeCmdNr.Cmd_244: // RQ: 
                                // SupplyFrequency 
                                p205_SupplyFrequency.ValidWert = daliItem.reply;
                                break;
                            case DaliCommunication.TypeCmdNr.Cmd_245: // RQ: 
                                //RmsLoadVoltage 
                                p205_RmsLoadVoltage.ValidWert = daliItem.reply;
                                break;
                            case DaliCommunication.TypeCmdNr.Cmd_246: // RQ: 
                                //RmsLoadCurrent 
                                p205_RmsLoadCurrent.ValidWert = daliItem.reply;

                                break;
                            case DaliCommunication.TypeCmdNr.Cmd_247: // RQ: RealLoadPower 
                                // As with the failure status, only the high byte is stored here;
                                // the low byte arrives with the 0x98 follow-up reply.
                                p205_RealLoadPower.ClearSetReplayHigh(daliItem.ReplyType, daliItem.reply, false);
                                // more bytes need to be recived
                                break;
                            case DaliCommunication.TypeCmdNr.Cmd_248: // RQ: LoadRating 
                                // Stored only in this pass, like the other measured values.
                                p205_LoadRating.ValidWert = daliItem.reply;
                                break;
                            case DaliCommunication.TypeCmdNr.Cmd_249: // RQ: DimmRunning
                                p205_ReferenceRunning.ValidWert = daliItem.reply;
                                break;
                            case DaliCommunication.TypeCmdNr.Cmd_250: // RQ:
                                p205_ReferenceMeasurementFailed.ValidWert = daliItem.reply;
                                break;


                        }
                    }
                    #endregion
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Create appropriate commands to reset the Datatitem during SetBelatdValuesUntilReset() of the DaliControlUnit
        /// </summary>
        /// <param name="daliItem">instance of the command which shall force a reset if needed</param>
        public void ResetCommand(DaliCommunication.DaliItem daliItem)
        {
            // Clears bit 4 of the dimmer status whatever the given item holds. Unlike ResetGear,
            // it does not look at p205_Detected.
            p205_DimmerStatus.ClearBit(4);
        }
    }
}
