/*
 * Holds the emergency-lighting data of one DALI control gear and keeps it current in two ways: an
 * active scan and the evaluation of replies seen on the bus. ScanStep builds a query sequence for
 * the data item the scan manager names. While p202_Detected is unknown it first probes for device
 * type 1, and SetScanStepResult stores each reply into the matching field. GetDaliItem takes
 * replies observed on the bus and writes them into the same fields by command number. All
 * instances share one static descriptor list built by Init, looked up by name. The owning
 * ControlGear supplies the short address, the port and the permission to communicate.
 */
using System.Text;
using Common;
using DaliCommunication;

namespace DaliControlGear
{
    /// <summary>
    /// Every value lives in a Valid* wrapper that the constructor registers in the inherited
    /// dataItems collection, so inherited code can walk the values generically while the methods
    /// here address them by field.
    /// </summary>
    public class ControlGear202 : ElementDataItems
    {
        /// <summary>
        /// Pointer auf unser ControlGear
        /// </summary>
        public ControlGear controlGear = null;

        /// <summary>
        /// EMR
        /// </summary>
        public ValidBool p202_Detected;
        /// <summary>
        /// Byte-sized values of the emergency gear, each read through its Valid flag and Wert.
        /// Those with a query in ScanStep are filled from the reply at position 1 or 2 of that
        /// sequence.
        /// </summary>
        public ValidByte p202_EmergencyLevel;
        public ValidByte p202_EmergencyMinLevel;
        public ValidByte p202_EmergencyMaxLevel;
        /// <summary>
        /// Read indirectly: ScanStep loads 7 into DTR before query 0xF2, and SetScanStepResult
        /// takes the reply at position 2.
        /// </summary>
        public ValidByte p202_ProlongTime;
        public ValidByte p202_TestDelayTime;
        public ValidByte p202_FunctionTestDelayTime;
        public ValidByte p202_DurationTestDelayTime;
        /// <summary>
        /// Read with DTR 4 and query 0xF2; CaptureValueRange records it with the bitmap variant.
        /// </summary>
        public ValidByte p202_FunctionTestInterval;
        /// <summary>
        /// Read with DTR 5 and query 0xF2, unlike the function-test interval it is captured as a
        /// plain byte.
        /// </summary>
        public ValidByte p202_DurationTestInterval;
        /// <summary>
        /// Read with DTR 6 and query 0xF2, reply at position 2.
        /// </summary>
        public ValidByte p202_TestExecutionTimeout;
        /// <summary>
        /// Filled by the 0xF1 scan query and also by bus replies that GetDaliItem sees for Cmd_241.
        /// </summary>
        public ValidByte p202_BatteryCharge;
        public ValidByte p202_DurationTestResult;
        public ValidByte p202_LampEmergencyTime;
        public ValidByte p202_LampTotalOperationTime;
        public ValidByte p202_RatedDuration;
        public ValidByte p202_EmergencyMode;
        /// <summary>
        /// Features, failure status and emergency status, together with the emergency mode above,
        /// are captured by CaptureValueRange with the bitmap variant.
        /// </summary>
        public ValidByte p202_Features;
        public ValidByte p202_FailureStatus;
        public ValidByte p202_EmergencyStatus;
        public ValidByte p202_DeviceType;
        public ValidByte p202_ExtendedVersionNumber;
        /// <summary>
        /// Sixteen-bit value built from two 0xF2 queries in one sequence: the reply after DTR 0
        /// goes to ClearSetReplayHigh and the reply after DTR 1 to SetReplayLow.
        /// </summary>
        public ValidUInt16 p202_TimeToNextFunctionTest;
        /// <summary>
        /// Same two-query scheme as p202_TimeToNextFunctionTest, with DTR 2 for the high part and
        /// DTR 3 for the low part.
        /// </summary>
        public ValidUInt16 p202_TimeToNextDurationTest;

        /// <summary>
        /// Has no scan query of its own, because its ScanStep case builds nothing. GetDaliItem sets
        /// it from any confirmed reply to command 242, the number of the 0xF2 query used by the
        /// DTR-selected reads.
        /// </summary>
        public ValidByte p202_TestTiming;

        /// <summary>
        /// Named like commands; of these only p202_PerformDtrSelectedFunction has a branch in
        /// SetScanStepResult, and none has a query case in ScanStep's second stage.
        /// </summary>
        public ValidByte p202_PerformDtrSelectedFunction;
        public ValidByte p202_Rest;
        public ValidByte p202_Inhibit;
        public ValidByte p202_ReLightResetInhibit;
        public ValidByte p202_StartFunctionTest;
        public ValidByte p202_StartDurationTest;
        public ValidByte p202_StopTest;
        public ValidByte p202_ResetFunctionTestDoneFlag;
        public ValidByte p202_ResetDurationTestDoneFlag;
        public ValidByte p202_ResetLampTime;
        public ValidByte p202_StoreDtrAsEmergencyLevel;
        public ValidByte p202_StoreTestDelayTimeHighByte;
        public ValidByte p202_StoreTestDelayTimeLowByte;
        public ValidByte p202_StoreFunctionTestInterval;
        public ValidByte p202_StoreDurationTestInterval;
        public ValidByte p202_StoreTestExecutionTimeout;
        public ValidByte p202_StoreProlongTime;
        public ValidByte p202_StartIdentification;

        /// <summary>
        /// for selecting Device 0..63 with dali command bit0=1
        /// </summary>
        public byte HighByteEins
        {
            get
            {
                // Shifts the short address left one bit and sets bit 0, giving the address byte
                // placed before every query opcode in ScanStep. For example, short address 5 gives
                // (5<<1)+1 = 11 (0x0B), and address 63 gives 127 (0x7F).
                return (byte)((this.controlGear.shortAddress.Wert << 1) + 1);
            }
        }

        public byte HighByte
        {
            get
            {
                // Same shift with bit 0 clear: short address 5 gives 10 (0x0A), address 0 gives 0.
                return (byte)((this.controlGear.shortAddress.Wert << 1) + 0);
            }
        }

        /// <summary>
        /// Pointer auf die DaliPort-Klasse
        /// </summary>
        public DaliPort DaliPort
        {
            get
            {
                // The port is reached through the ControlGear's container chain. When either link
                // is missing the getter yields null rather than failing on a null reference, so
                // callers must handle null.
                if ((controlGear.controlGearContainer != null) &&
                    (controlGear.controlGearContainer.daliPortContainer != null))
                    return (DaliPort)controlGear.controlGearContainer.daliPortContainer.GetElement(controlGear.port.Wert);
                return null;
            }
        }

        #region ElementDataItems-Initialisierung

        /// <summary>
        /// general ControlGear-DataItemDiscriptorList
        /// </summary>
        static DataItemDiscriptorList dataItemList = null;

        /// <summary>
        /// Builds the descriptor list shared by all instances. The null check turns repeated calls
        /// into no-ops. Every name used in the constructor, FillDataItemDiscriptorList and
        /// CaptureValueRange is looked up here, so a new item needs its descriptor registered below
        /// with exactly the same spelling.
        /// </summary>
        public static void Init()
        {
            if (dataItemList == null)
            {
                // Thirty descriptors are registered, and each of the thirty fields the constructor
                // creates takes one of them by name.
                dataItemList = new DataItemDiscriptorList();
                dataItemList.list.Add(new DataItemDiscriptor("p202_Detected", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_EmergencyLevel", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_EmergencyMinLevel", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_EmergencyMaxLevel", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_ProlongTime", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_TestDelayTime", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_FunctionTestDelayTime", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_DurationTestDelayTime", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_FunctionTestInterval", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_DurationTestInterval", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_ResetFunctionTestDoneFlag", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_ResetDurationTestDoneFlag", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_TestExecutionTimeout", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_BatteryCharge", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_DurationTestResult", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_LampEmergencyTime", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_LampTotalOperationTime", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_StartIdentification", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_RatedDuration", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_EmergencyMode", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_Features", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_FailureStatus", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_EmergencyStatus", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_DeviceType", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_TestTiming", 75));
                // The only entry built with the one-argument constructor; all others pass 75 as
                // second argument.
                dataItemList.list.Add(new DataItemDiscriptor("p202_PerformDtrSelectedFunction"));
                dataItemList.list.Add(new DataItemDiscriptor("p202_ExtendedVersionNumber", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_TimeToNextFunctionTest", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_TimeToNextDurationTest", 75));
                dataItemList.list.Add(new DataItemDiscriptor("p202_StoreDtrAsEmergencyLevel", 75));
            }
        }

        /// <summary>
        /// Handed to the items from p202_EmergencyLevel through p202_TestExecutionTimeout as the
        /// constructor creates them; the other items use the overload without a change log.
        /// </summary>
        DataChangeLog dataChangeLog = null;

        /// <summary>
        /// Erstellen und initialisieren der erforderlichen Klassenvariablen
        /// </summary>
        public ControlGear202(ControlGear controlGear)
        {
            // Calls Init here as well, so constructing an instance works even when nobody called
            // Init before.
            if (dataItemList == null)
                Init();
            this.controlGear = controlGear;
            xmlName = "ControlGear202";
            name = "Emergency light";
            // Each item is built from its named descriptor with this instance as owner and then
            // added to dataItems. An item not added here is not in the collection ScanStep hands
            // to CheckScanOnlyIfInvalid.
            p202_Detected = new ValidBool(dataItemList.GetDataItemByName("p202_Detected"), this);
            dataItems.Add(this.p202_Detected);
            // From here through p202_TestExecutionTimeout the dataChangeLog field is passed as
            // third argument; from p202_BatteryCharge on it is not.
            p202_EmergencyLevel = new ValidByte(dataItemList.GetDataItemByName("p202_EmergencyLevel"), this, dataChangeLog);
            dataItems.Add(this.p202_EmergencyLevel);
            p202_EmergencyMinLevel = new ValidByte(dataItemList.GetDataItemByName("p202_EmergencyMinLevel"), this, dataChangeLog);
            dataItems.Add(this.p202_EmergencyMinLevel);
            p202_EmergencyMaxLevel = new ValidByte(dataItemList.GetDataItemByName("p202_EmergencyMaxLevel"), this, dataChangeLog);
            dataItems.Add(this.p202_EmergencyMaxLevel);
            p202_ProlongTime = new ValidByte(dataItemList.GetDataItemByName("p202_ProlongTime"), this, dataChangeLog);
            dataItems.Add(this.p202_ProlongTime);
            p202_TestDelayTime = new ValidByte(dataItemList.GetDataItemByName("p202_TestDelayTime"), this, dataChangeLog);
            dataItems.Add(this.p202_TestDelayTime);
            p202_FunctionTestDelayTime = new ValidByte(dataItemList.GetDataItemByName("p202_FunctionTestDelayTime"), this, dataChangeLog);
            dataItems.Add(this.p202_FunctionTestDelayTime);
            p202_DurationTestDelayTime = new ValidByte(dataItemList.GetDataItemByName("p202_DurationTestDelayTime"), this, dataChangeLog);
            dataItems.Add(this.p202_DurationTestDelayTime);
            p202_FunctionTestInterval = new ValidByte(dataItemList.GetDataItemByName("p202_FunctionTestInterval"), this, dataChangeLog);
            dataItems.Add(this.p202_FunctionTestInterval);
            p202_DurationTestInterval = new ValidByte(dataItemList.GetDataItemByName("p202_DurationTestInterval"), this, dataChangeLog);
            dataItems.Add(this.p202_DurationTestInterval);
            p202_ResetFunctionTestDoneFlag = new ValidByte(dataItemList.GetDataItemByName("p202_ResetFunctionTestDoneFlag"), this, dataChangeLog);
            dataItems.Add(this.p202_ResetFunctionTestDoneFlag);
            p202_ResetDurationTestDoneFlag = new ValidByte(dataItemList.GetDataItemByName("p202_ResetDurationTestDoneFlag"), this, dataChangeLog);
            dataItems.Add(this.p202_ResetDurationTestDoneFlag);
            p202_TestExecutionTimeout = new ValidByte(dataItemList.GetDataItemByName("p202_TestExecutionTimeout"), this, dataChangeLog);
            dataItems.Add(this.p202_TestExecutionTimeout);
            p202_BatteryCharge = new ValidByte(dataItemList.GetDataItemByName("p202_BatteryCharge"), this);
            dataItems.Add(this.p202_BatteryCharge);
            p202_DurationTestResult = new ValidByte(dataItemList.GetDataItemByName("p202_DurationTestResult"), this);
            dataItems.Add(this.p202_DurationTestResult);
            p202_LampEmergencyTime = new ValidByte(dataItemList.GetDataItemByName("p202_LampEmergencyTime"), this);
            dataItems.Add(this.p202_LampEmergencyTime);
            p202_LampTotalOperationTime = new ValidByte(dataItemList.GetDataItemByName("p202_LampTotalOperationTime"), this);
            dataItems.Add(this.p202_LampTotalOperationTime);
            p202_StartIdentification = new ValidByte(dataItemList.GetDataItemByName("p202_StartIdentification"), this);
            dataItems.Add(this.p202_StartIdentification);
            p202_RatedDuration = new ValidByte(dataItemList.GetDataItemByName("p202_RatedDuration"), this);
            dataItems.Add(this.p202_RatedDuration);
            p202_EmergencyMode = new ValidByte(dataItemList.GetDataItemByName("p202_EmergencyMode"), this);
            dataItems.Add(this.p202_EmergencyMode);
            p202_Features = new ValidByte(dataItemList.GetDataItemByName("p202_Features"), this);
            dataItems.Add(this.p202_Features);
            p202_FailureStatus = new ValidByte(dataItemList.GetDataItemByName("p202_FailureStatus"), this);
            dataItems.Add(this.p202_FailureStatus);
            p202_EmergencyStatus = new ValidByte(dataItemList.GetDataItemByName("p202_EmergencyStatus"), this);
            dataItems.Add(this.p202_EmergencyStatus);
            p202_DeviceType = new ValidByte(dataItemList.GetDataItemByName("p202_DeviceType"), this);
            dataItems.Add(this.p202_DeviceType);
            p202_TestTiming = new ValidByte(dataItemList.GetDataItemByName("p202_TestTiming"), this);
            dataItems.Add(this.p202_TestTiming);
            p202_PerformDtrSelectedFunction = new ValidByte(dataItemList.GetDataItemByName("p202_PerformDtrSelectedFunction"), this);
            dataItems.Add(this.p202_PerformDtrSelectedFunction);
            p202_ExtendedVersionNumber = new ValidByte(dataItemList.GetDataItemByName("p202_ExtendedVersionNumber"), this);
            dataItems.Add(this.p202_ExtendedVersionNumber);
            // The two time-to-next-test values use ValidUInt16 because SetScanStepResult fills
            // them from two separate byte replies.
            p202_TimeToNextFunctionTest = new ValidUInt16(dataItemList.GetDataItemByName("p202_TimeToNextFunctionTest"), this);
            dataItems.Add(this.p202_TimeToNextFunctionTest);
            p202_TimeToNextDurationTest = new ValidUInt16(dataItemList.GetDataItemByName("p202_TimeToNextDurationTest"), this);
            dataItems.Add(this.p202_TimeToNextDurationTest);
            p202_StoreDtrAsEmergencyLevel = new ValidByte(dataItemList.GetDataItemByName("p202_StoreDtrAsEmergencyLevel"), this);
            dataItems.Add(this.p202_StoreDtrAsEmergencyLevel);
        }

        /// <summary>
        /// Diese Methode wird aufgerufen durch SetAllValidFlag(bool) innerhalb von ElementDataItems.
        /// </summary> 
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            // Descriptors from this class are added only when deep lies in 1..deepMax. With deep
            // 0, or deep 3 and deepMax 2, nothing is added here, but the base call at the end
            // still runs.
            if (deep <= deepMax && deep > 0)
            {
                if (onlyDefault)
                {
                    // Names, one by one, the same thirty descriptors Init registers and in the
                    // same order, so both branches currently add the same set; editing one list
                    // without the other makes them differ.
                    list.AddItem(dataItemList.GetDataItemByName("p202_Detected"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_EmergencyLevel"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_EmergencyMinLevel"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_EmergencyMaxLevel"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_ProlongTime"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_TestDelayTime"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_FunctionTestDelayTime"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_DurationTestDelayTime"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_FunctionTestInterval"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_DurationTestInterval"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_ResetFunctionTestDoneFlag"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_ResetDurationTestDoneFlag"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_TestExecutionTimeout"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_BatteryCharge"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_DurationTestResult"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_LampEmergencyTime"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_LampTotalOperationTime"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_StartIdentification"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_RatedDuration"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_EmergencyMode"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_Features"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_FailureStatus"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_EmergencyStatus"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_DeviceType"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_TestTiming"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_PerformDtrSelectedFunction"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_ExtendedVersionNumber"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_TimeToNextFunctionTest"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_TimeToNextDurationTest"));
                    list.AddItem(dataItemList.GetDataItemByName("p202_StoreDtrAsEmergencyLevel"));
                }
                else
                {
                    // Adds the whole shared list in one call.
                    list.AddList(dataItemList);
                }
            }
            // Runs whatever deep is, so the base class can contribute its own descriptors.
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        #endregion

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            // Returns a fixed label; no field values appear in it.
            b.Append("Emergency light...");
            return b.ToString();
        }

        public override void CaptureValueRange(string name, ref ValueRange valueRange)
        {
            // Nothing is captured until detection is known and positive. An invalid or false
            // p202_Detected returns before the switch, so the p202_Detected case below only ever
            // captures a true value.
            if (!this.p202_Detected.Valid)
                return;
            if (!p202_Detected.Wert)
                return;
            // Names without a case here, such as p202_ResetFunctionTestDoneFlag and
            // p202_ResetDurationTestDoneFlag, are ignored. Each other name routes its wrapper to
            // the bool, byte, bitmap or UInt16 capture method.
            switch (name)
            {
                case "p202_Detected":
                    valueRange.CaptureValidBool(p202_Detected);
                    break;
                case "p202_EmergencyLevel":
                    valueRange.CaptureValidByte(this.p202_EmergencyLevel);
                    break;
                case "p202_EmergencyMinLevel":
                    valueRange.CaptureValidByte(this.p202_EmergencyMinLevel);
                    break;
                case "p202_EmergencyMaxLevel":
                    valueRange.CaptureValidByte(this.p202_EmergencyMaxLevel);
                    break;
                case "p202_FunctionTestDelayTime":
                    // The two test delay times and the function-test interval use the bitmap
                    // capture, while the duration-test interval and timeout use the plain byte
                    // capture.
                    valueRange.CaptureValidByteBitMap(this.p202_FunctionTestDelayTime);
                    break;
                case "p202_DurationTestDelayTime":
                    valueRange.CaptureValidByteBitMap(this.p202_DurationTestDelayTime);
                    break;
                case "p202_FunctionTestInterval":
                    valueRange.CaptureValidByteBitMap(this.p202_FunctionTestInterval);
                    break;
                case "p202_DurationTestInterval":
                    valueRange.CaptureValidByte(this.p202_DurationTestInterval);
                    break;
                case "p202_TestExecutionTimeout":
                    valueRange.CaptureValidByte(this.p202_TestExecutionTimeout);
                    break;
                case "p202_BatteryCharge":
                    valueRange.CaptureValidByte(this.p202_BatteryCharge);
                    break;
                case "p202_DurationTestResult":
                    valueRange.CaptureValidByte(this.p202_DurationTestResult);
                    break;
                case "p202_LampEmergencyTime":
                    valueRange.CaptureValidByte(this.p202_LampEmergencyTime);
                    break;
                case "p202_LampTotalOperationTime":
                    valueRange.CaptureValidByte(this.p202_LampTotalOperationTime);
                    break;
                case "p202_StartIdentification":
                    valueRange.CaptureValidByte(this.p202_StartIdentification);
                    break;
                case "p202_RatedDuration":
                    valueRange.CaptureValidByte(this.p202_RatedDuration);
                    break;
                case "p202_EmergencyMode":
                    valueRange.CaptureValidByteBitMap(this.p202_EmergencyMode);
                    break;
                case "p202_Features":
                    valueRange.CaptureValidByteBitMap(this.p202_Features);
                    break;
                case "p202_FailureStatus":
                    valueRange.CaptureValidByteBitMap(this.p202_FailureStatus);
                    break;
                case "p202_EmergencyStatus":
                    valueRange.CaptureValidByteBitMap(this.p202_EmergencyStatus);
                    break;
                case "p202_DeviceType":
                    valueRange.CaptureValidByte(this.p202_DeviceType);
                    break;
                case "p202_PerformDtrSelectedFunction":
                    valueRange.CaptureValidByte(this.p202_PerformDtrSelectedFunction);
                    break;
                case "p202_TestTiming":
                    valueRange.CaptureValidByte(this.p202_TestTiming);
                    break;
                case "p202_TimeToNextFunctionTest":
                    // The sixteen-bit values go through CaptureValidUInt16, matching their
                    // ValidUInt16 type.
                    valueRange.CaptureValidUInt16(this.p202_TimeToNextFunctionTest);
                    break;
                case "p202_TimeToNextDurationTest":
                    valueRange.CaptureValidUInt16(this.p202_TimeToNextDurationTest);
                    break;
                case "p202_TestDelayTime":
                    valueRange.CaptureValidByte(this.p202_TestDelayTime);
                    break;
                case "p202_ProlongTime":
                    valueRange.CaptureValidByte(this.p202_ProlongTime);
                    break;
                case "p202_ExtendedVersionNumber":
                    valueRange.CaptureValidByte(this.p202_ExtendedVersionNumber);
                    break;
                case "p202_StoreDtrAsEmergencyLevel":
                    valueRange.CaptureValidByte(this.p202_StoreDtrAsEmergencyLevel);
                    break;
            }
        }

        /// <summary>
        /// Sets some values to 0 because of no answer from light
        /// </summary>
        public void ResetGear()
        {
            // Acts only when p202_Detected.Wert is true, and reads Wert without consulting Valid.
            // The delay time is then assigned 0 through ValidWert, the same setter used for
            // confirmed replies in GetDaliItem.
            if (p202_Detected.Wert == true)
            {
                this.p202_TestDelayTime.ValidWert = 0;
            }
        }

        /// <summary>
        /// Scan-Step, Emergency-Light-Daten holen
        /// </summary>
        /// <param name="scanManager">Pointer auf den ScanManager</param>
        /// <returns>Ok=Nachfrage beendet; Run=noch nicht beendet.
        /// Für die weitere Abfrage auf die nächste Step setzen!</returns>
        public override TypeQueryDataItemResult ScanStep(ScanManager_Base scanManager)
        {
            // Stays null unless one of the switches below needs a bus query. A null sequence at
            // the end means the current item finishes with Ok.
            DaliSequence daliSequence = null;

            // Three early exits finish the item with Ok without bus traffic: the gear sits on
            // another port than the one being scanned, the owning ControlGear forbids
            // communication, or CheckScanOnlyIfInvalid reports that no scan is needed.
            if (controlGear.port.Wert != scanManager.Port)
                return TypeQueryDataItemResult.Ok;

            if (!controlGear.CommunicationAllowed())
                return TypeQueryDataItemResult.Ok;

            if (this.CheckScanOnlyIfInvalid(scanManager, this.dataItems))
                return TypeQueryDataItemResult.Ok;

            // ---------------------------------------------
            // Anwendungs-spezifische Abfragen werden hier vorbereitet.
            // Sobald eine daliSequence erstellt wird erfolgt die Abfrage durch
            // den ScanManager und die Kontrolle geht an SetScanStepResult zurück.
            // ---------------------------------------------

            if (scanManager.UserIndex == 0)
            {
                // Stage 0 (UserIndex 0) settles whether this is emergency gear before any of its
                // values are read. If p202_Detected is valid and true, the stage moves to 1 and
                // falls straight into the second switch in the same call. Valid and false ends the
                // item with Ok, and unknown sends the probe below.
                switch (scanManager.GetItemName())
                {
                    case "p202_Detected":
                    case "p202_EmergencyLevel":
                    case "p202_EmergencyMinLevel":
                    case "p202_EmergencyMaxLevel":
                    case "p202_ProlongTime":
                    case "p202_TestDelayTime":
                    case "p202_FunctionTestDelayTime":
                    case "p202_DurationTestDelayTime":
                    case "p202_FunctionTestInterval":
                    case "p202_DurationTestInterval":
                    case "p202_TestExecutionTimeout":
                    case "p202_BatteryCharge":
                    case "p202_DurationTestResult":
                    case "p202_LampEmergencyTime":
                    case "p202_LampTotalOperationTime":
                    case "p202_RatedDuration":
                    case "p202_EmergencyMode":
                    case "p202_Features":
                    case "p202_FailureStatus":
                    case "p202_EmergencyStatus":
                    case "p202_DeviceType":
                    case "p202_ExtendedVersionNumber":
                    case "p202_StoreDtrAsEmergencyLevel":
                    case "p202_TestTiming":
                    case "p202_TimeToNextFunctionTest":
                    case "p202_TimeToNextDurationTest":
                        if (this.p202_Detected.Valid)
                        {
                            if (this.p202_Detected.Wert)
                                scanManager.UserIndex = 1;
                            else
                                return TypeQueryDataItemResult.Ok;
                        }
                        else
                        {
                            // The probe is EnableDeviceType 1 followed by command 255 (0xFF) to
                            // this gear, the same pair used for p202_ExtendedVersionNumber. Its
                            // reply at position 1 is judged in the UserIndex 0 branch of
                            // SetScanStepResult.
                            daliSequence = new DaliSequence(TypePriority.Query);
                            daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                            daliSequence.AddTwoByteCommand(this.HighByteEins, 255);
                        }
                        break;
                    // Names not listed above, such as p202_PerformDtrSelectedFunction, leave
                    // UserIndex at 0, so the second stage is skipped and the call returns Ok.
                    default:
                        break;
                }
            }
            if (scanManager.UserIndex == 1)
            {
                // Stage 1 maps each item to a query. Most sequences are EnableDeviceType 1
                // followed by an opcode sent to HighByteEins; commands are counted from 0, so the
                // reply sits at position 1. Items without a case, plus p202_Detected and
                // p202_TestTiming, build nothing and end with Ok.
                switch (scanManager.GetItemName())
                {
                    case "p202_Detected":
                        break;
                    case "p202_BatteryCharge":
                        // 0xF1 is 241, the number of the Cmd_241 case that GetDaliItem maps to
                        // p202_BatteryCharge, so scanned and observed replies land in one field.
                        daliSequence = new DaliSequence(TypePriority.Query);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xF1, null);
                        break;
                    case "p202_DurationTestResult":
                        // The opcodes 0xF3 to 0xFD follow the same rule: 243 to 253 match the Cmd_
                        // cases in GetDaliItem that fill the same fields, with 0xF9 (249) going to
                        // p202_RatedDuration.
                        daliSequence = new DaliSequence(TypePriority.Query);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xF3, null);
                        break;
                    case "p202_LampEmergencyTime":
                        daliSequence = new DaliSequence(TypePriority.Query);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xF4, null);
                        break;
                    case "p202_LampTotalOperationTime":
                        daliSequence = new DaliSequence(TypePriority.Query);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xF5, null);
                        break;
                    case "p202_EmergencyLevel":
                        daliSequence = new DaliSequence(TypePriority.Query);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xF6, null);
                        break;
                    case "p202_EmergencyMinLevel":
                        daliSequence = new DaliSequence(TypePriority.Query);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xF7, null);
                        break;
                    case "p202_EmergencyMaxLevel":
                        daliSequence = new DaliSequence(TypePriority.Query);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xF8, null);
                        break;
                    case "p202_RatedDuration":
                        daliSequence = new DaliSequence(TypePriority.Query);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xF9, null);
                        break;
                    case "p202_EmergencyMode":
                        daliSequence = new DaliSequence(TypePriority.Query);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xFA, null);
                        break;
                    case "p202_Features":
                        daliSequence = new DaliSequence(TypePriority.Query);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xFB, null);
                        break;
                    case "p202_FailureStatus":
                        daliSequence = new DaliSequence(TypePriority.Query);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xFC, null);
                        break;
                    case "p202_EmergencyStatus":
                        daliSequence = new DaliSequence(TypePriority.Query);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xFD, null);
                        break;
                    case "p202_TestTiming":
                        break;
                    case "p202_TimeToNextFunctionTest":
                        // Six commands: DTR is loaded with 0, device type 1 is enabled and 0xF2
                        // sent, then the same is repeated with DTR 1. Counting from 0, the two
                        // replies sit at positions 2 and 5, which SetScanStepResult reads as the
                        // high and the low part.
                        daliSequence = new DaliSequence(TypePriority.Query);
                        daliSequence.AddTwoByteCommand(Const.DALI_Dtr, 0x00);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xF2, null);
                        daliSequence.AddTwoByteCommand(Const.DALI_Dtr, 0x01);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xF2, null);
                        break;
                    case "p202_TimeToNextDurationTest":
                        // Same layout with DTR 2 selecting the high part and DTR 3 the low part;
                        // the replies again land at positions 2 and 5.
                        daliSequence = new DaliSequence(TypePriority.Query);
                        daliSequence.AddTwoByteCommand(Const.DALI_Dtr, 0x02);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xF2, null);
                        daliSequence.AddTwoByteCommand(Const.DALI_Dtr, 0x03);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xF2, null);
                        break;
                    case "p202_FunctionTestInterval":
                        // A single DTR-selected read: DTR 4, enable, 0xF2. With three commands the
                        // reply is at position 2 rather than 1, which is why SetScanStepResult
                        // reads index 2 for this item and for the DTR 5, 6 and 7 reads below.
                        daliSequence = new DaliSequence(TypePriority.Query);
                        daliSequence.AddTwoByteCommand(Const.DALI_Dtr, 0x04);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xF2, null);
                        break;
                    case "p202_DurationTestInterval":
                        daliSequence = new DaliSequence(TypePriority.Query);
                        daliSequence.AddTwoByteCommand(Const.DALI_Dtr, 0x05);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xF2, null);
                        break;
                    case "p202_TestExecutionTimeout":
                        daliSequence = new DaliSequence(TypePriority.Query);
                        daliSequence.AddTwoByteCommand(Const.DALI_Dtr, 0x06);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xF2, null);
                        break;
                    case "p202_ProlongTime":
                        daliSequence = new DaliSequence(TypePriority.Query);
                        daliSequence.AddTwoByteCommand(Const.DALI_Dtr, 0x07);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xF2, null);
                        break;
                    case "p202_ExtendedVersionNumber":
                        // Uses 0xFF (255), the opcode of the detection probe, and stores the reply
                        // at position 1.
                        daliSequence = new DaliSequence(TypePriority.Query);
                        daliSequence.AddTwoByteCommand(Const.DALI_EnableDeviceType, 0x01);
                        daliSequence.AddTwoByteCommand(this.HighByteEins, 0xFF, null);
                        break;
                }
            }
            // Giving the sequence to the scan manager and returning Run keeps the item open; the
            // replies come back through SetScanStepResult.
            if (daliSequence != null)
            {
                scanManager.SendSequence(daliSequence);
                return TypeQueryDataItemResult.Run;
            }
            return TypeQueryDataItemResult.Ok;
        }

        /// <summary>
        /// Ergebnis der von Scan-Step gesetzten Dali-Sequencen auswerten
        /// </summary>
        /// <param name="scanManager"></param>
        /// <returns>false=noch nichts auszuwerten; true=empfangen und ausgewertet</returns>
        public override bool SetScanStepResult(ScanManager_Base scanManager, DaliSequence sequence)
        {
            #region p202_Detected
            // UserIndex 0 means the sequence was the detection probe from ScanStep, whose reply is
            // at position 1.
            if (scanManager.UserIndex == 0)
            {
                switch (sequence.GetReplyType(1))
                {
                    case TypeReply.Value:
                        // Any value from 1 to 255 counts as detected. A reply of 3 sets
                        // p202_Detected true and moves the scan to stage 1, while a reply of 0
                        // stores false; both paths return true.
                        if (sequence.GetReplyValue(1) >= 1) // not 0xFF aber auch nicht 0 -> 303
                        {
                            this.p202_Detected.ValidWert = true;
                            scanManager.UserIndex = 1;
                            return true;
                        }

                        this.p202_Detected.ValidWert = false;
                        return true;
                    // An invalid reply clears p202_Detected back to unknown, so the next ScanStep
                    // for a listed item sends the probe again. A timeout stores false instead,
                    // after which ScanStep ends those items with Ok without querying.
                    case TypeReply.Invalid:
                        this.p202_Detected.Clear();
                        return false;
                    case TypeReply.Timeout:
                    default:
                        this.p202_Detected.ValidWert = false;
                        return false;
                }
            }
            #endregion
            // Stage-1 results: each case reads the reply at the position where ScanStep placed the
            // query. That is position 1 for two-command sequences and 2 (and 5) for DTR-selected
            // ones. The method then returns false in every case.
            switch (scanManager.GetItemName())
            {
                case "p202_BatteryCharge":
                    // The reply type travels with the value, so the wrapper receives timeouts and
                    // invalid replies as well as values.
                    this.p202_BatteryCharge.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p202_TestTiming":
                    this.p202_TestTiming.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p202_DurationTestResult":
                    this.p202_DurationTestResult.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p202_LampEmergencyTime":
                    this.p202_LampEmergencyTime.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p202_LampTotalOperationTime":
                    this.p202_LampTotalOperationTime.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p202_EmergencyLevel":
                    this.p202_EmergencyLevel.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p202_EmergencyMinLevel":
                    this.p202_EmergencyMinLevel.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p202_EmergencyMaxLevel":
                    this.p202_EmergencyMaxLevel.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p202_RatedDuration":
                    this.p202_RatedDuration.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p202_EmergencyMode":
                    this.p202_EmergencyMode.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p202_Features":
                    this.p202_Features.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p202_FailureStatus":
                    this.p202_FailureStatus.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p202_EmergencyStatus":
                    this.p202_EmergencyStatus.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p202_PerformDtrSelectedFunction":
                    this.p202_PerformDtrSelectedFunction.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p202_ExtendedVersionNumber":
                    this.p202_ExtendedVersionNumber.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    break;
                case "p202_TimeToNextFunctionTest":
                    // The high part is written first through ClearSetReplayHigh and the low part
                    // afterwards through SetReplayLow. The replies come from positions 2 and 5,
                    // matching the two 0xF2 queries in ScanStep.
                    this.p202_TimeToNextFunctionTest.ClearSetReplayHigh(sequence.GetReplyType(2), sequence.GetReplyValue(2), false);
                    this.p202_TimeToNextFunctionTest.SetReplayLow(sequence.GetReplyType(5), sequence.GetReplyValue(5));
                    break;
                case "p202_TimeToNextDurationTest":
                    this.p202_TimeToNextDurationTest.ClearSetReplayHigh(sequence.GetReplyType(2), sequence.GetReplyValue(2), false);
                    this.p202_TimeToNextDurationTest.SetReplayLow(sequence.GetReplyType(5), sequence.GetReplyValue(5));
                    break;
                case "p202_FunctionTestInterval":
                    // Index 2, not 1, because the DTR load comes before the enable and the query
                    // in this sequence.
                    this.p202_FunctionTestInterval.ClearSetReplay(sequence.GetReplyType(2), sequence.GetReplyValue(2));
                    break;
                case "p202_DurationTestInterval":
                    this.p202_DurationTestInterval.ClearSetReplay(sequence.GetReplyType(2), sequence.GetReplyValue(2));
                    break;
                case "p202_TestExecutionTimeout":
                    this.p202_TestExecutionTimeout.ClearSetReplay(sequence.GetReplyType(2), sequence.GetReplyValue(2));
                    break;
                case "p202_ProlongTime":
                    this.p202_ProlongTime.ClearSetReplay(sequence.GetReplyType(2), sequence.GetReplyValue(2));
                    break;
            }
            return false;
        }

        /// <summary>
        /// This method should be called from SetReplyInterpreterResult within SessionComSequencer for each daliItem.
        /// The ControlGear can handle the given item or pass it to the included ControlGearXXX classes.
        /// The DataChangeLog is already locked while this method was called.
        /// The DataChangeEvents have to be registrated with the addEvent() method of the DataChangeLog.
        /// </summary>

        public override void GetDaliItem(DaliItem daliItem)
        {
            // Without an owning ControlGear there is no address or port context, so the item is
            // ignored.
            if (controlGear == null)
            {
                return;
            }

            //check for missing or invalid replies. Als Invalid erkannte Antworten wurden bereits in ControlGear.GetDaliItem ausgewertet, d.h missing einträge wurden eingefügt
            if (p202_Detected.Valid && p202_Detected.Wert)
            {
                // Only gear already known to be emergency gear has missing or invalid replies
                // checked by the owning ControlGear.
                controlGear.CheckInvalidMissingReply(daliItem);
            }

            // Command items return here whatever their twice state, and unknown groups return too,
            // so only replies reach the field updates below.
            switch (daliItem.group)
            {
                case TypDaliItemGroup.Command:
                    if (daliItem.IsTwice && daliItem.twice != TypeTwice.Yes)
                    {
                        return;
                    }
                    return;
                case TypDaliItemGroup.Reply:
                    break;
                default:
                    return;
            }
            // First pass: for the listed reply numbers the field goes through
            // ClearSetReplayWithChangeLog with the item's time, the item itself and its reply type
            // and value. Cmd_242 and Cmd_249 are left out of this pass.
            switch (daliItem.cmdNr)
            {
                case TypeCmdNr.Cmd_241:
                    // Each update passes the reply type together with the reply, so a missing or
                    // invalid reply also reaches the wrapper.
                    this.p202_BatteryCharge.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                    break;

                case TypeCmdNr.Cmd_242:
                    break;

                case TypeCmdNr.Cmd_243:
                    this.p202_DurationTestResult.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                    break;

                case TypeCmdNr.Cmd_244:
                    this.p202_LampEmergencyTime.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                    break;

                case TypeCmdNr.Cmd_245:
                    this.p202_LampTotalOperationTime.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                    break;

                case TypeCmdNr.Cmd_246:
                    this.p202_EmergencyLevel.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                    break;

                case TypeCmdNr.Cmd_247:
                    this.p202_EmergencyMinLevel.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                    break;

                case TypeCmdNr.Cmd_248:
                    this.p202_EmergencyMaxLevel.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                    break;

                case TypeCmdNr.Cmd_249:
                    break;

                case TypeCmdNr.Cmd_250:
                    this.p202_EmergencyMode.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                    break;

                case TypeCmdNr.Cmd_251:
                    this.p202_Features.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                    break;

                case TypeCmdNr.Cmd_252:
                    this.p202_FailureStatus.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                    break;

                case TypeCmdNr.Cmd_253:
                    this.p202_EmergencyStatus.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                    break;

                case TypeCmdNr.Cmd_255:
                    this.p202_ExtendedVersionNumber.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                    break;
            }
            // Second pass, only for replies flagged ReplyExistOk: the raw reply is assigned
            // through ValidWert. Cmd_242 goes to p202_TestTiming and Cmd_249 to p202_RatedDuration
            // only here, so those two change only on a confirmed reply, while the other numbers
            // write the same field a second time.
            if (daliItem.ReplyExistOk)
            {
                switch (daliItem.cmdNr)
                {
                    case TypeCmdNr.Cmd_241:
                        this.p202_BatteryCharge.ValidWert = daliItem.reply;
                        break;

                    case TypeCmdNr.Cmd_242:
                        this.p202_TestTiming.ValidWert = daliItem.reply;
                        break;

                    case TypeCmdNr.Cmd_243:
                        this.p202_DurationTestResult.ValidWert = daliItem.reply;
                        break;

                    case TypeCmdNr.Cmd_244:
                        this.p202_LampEmergencyTime.ValidWert = daliItem.reply;
                        break;

                    case TypeCmdNr.Cmd_245:
                        this.p202_LampTotalOperationTime.ValidWert = daliItem.reply;
                        break;

                    case TypeCmdNr.Cmd_246:
                        this.p202_EmergencyLevel.ValidWert = daliItem.reply;
                        break;

                    case TypeCmdNr.Cmd_247:
                        this.p202_EmergencyMinLevel.ValidWert = daliItem.reply;
                        break;

                    case TypeCmdNr.Cmd_248:
                        this.p202_EmergencyMaxLevel.ValidWert = daliItem.reply;
                        break;

                    case TypeCmdNr.Cmd_249:
                        this.p202_RatedDuration.ValidWert = daliItem.reply;
                        break;

                    case TypeCmdNr.Cmd_250:
                        this.p202_EmergencyMode.ValidWert = daliItem.reply;
                        break;

                    case TypeCmdNr.Cmd_251:
                        this.p202_Features.ValidWert = daliItem.reply;
                        break;

                    case TypeCmdNr.Cmd_252:
                        this.p202_FailureStatus.ValidWert = daliItem.reply;
                        break;

                    case TypeCmdNr.Cmd_253:
                        this.p202_EmergencyStatus.ValidWert = daliItem.reply;
                        break;

                    case TypeCmdNr.Cmd_255:
                        this.p202_ExtendedVersionNumber.ValidWert = daliItem.reply;
                        break;
                }
            }
        }

        public void ResetCommand(DaliItem daliItem)
        {
            // Sets p202_TestDelayTime to 0 for any item. Unlike ResetGear it does not look at
            // p202_Detected and does not read daliItem.
            this.p202_TestDelayTime.ValidWert = 0;
        }

    }
}
