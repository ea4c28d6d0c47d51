using System;
using System.Collections.Generic;
using System.Text;

namespace Common
{
    /// <summary>
    /// ID-only translation keys.
    /// </summary>
    public class TxtId
    {
        #region singleton constants

		/// <summary>
		/// Unlike its neighbours this key has no "IDS_" prefix, so it names a different entry from
		/// IDS_Cancel, and each needs its own entry in the translation table. Every value in this
		/// class is a compile-time constant, so it is copied into each assembly that reads it. A
		/// changed value reaches those assemblies only after they are rebuilt.
		/// </summary>
		public const string Cancel = "Cancel";

        /// <summary>
        /// Abstracted Text Definition: "0-10V Operation"
        /// </summary>
        public const string IDS_0_10VOperation = "IDS_0_10VOperation";

        /// <summary>
        /// Abstracted Text Definition: "0-10V Output Selectable"
        /// </summary>
        public const string IDS_0_10VOutputSelectable = "IDS_0_10VOutputSelectable";

        /// <summary>
        /// Abstracted Text Definition: "50Hz"
        /// </summary>
        public const string IDS_50Hz = "IDS_50Hz";

        /// <summary>
        /// Abstracted Text Definition: "60Hz"
        /// </summary>
        public const string IDS_60Hz = "IDS_60Hz";

        /// <summary>
        /// The value repeats the member name character for character, and the translation entry is
        /// found by that text. Renaming the member without changing the string, or changing the
        /// string alone, splits the code from its translated entry.
        /// </summary>
        public const string IDS_Abort = "IDS_Abort";

        /// <summary>
        /// Abstracted Text Definition: "About..."
        /// </summary>
        public const string IDS_About = "IDS_About";

        /// <summary>
        /// Abstracted Text Definition: "Absolute time"
        /// </summary>
        public const string IDS_AbsoluteTime = "IDS_AbsoluteTime";

        /// <summary>
        /// Abstracted Text Definition: "Access rights"
        /// </summary>
        public const string IDS_AccessRights = "IDS_AccessRights";

        /// <summary>
        /// Abstracted Text Definition: "AC Supply power possible"
        /// </summary>
        public const string IDS_AcSupplyPossible = "IDS_AcSupplyPossible";

        public const string IDS_Action = "IDS_Action";

        /// <summary>
        /// Abstracted Text Definition: "Action mapping"
        /// </summary>
        public const string IDS_ActionMapping = "IDS_ActionMapping";

        /// <summary>
        /// Abstracted Text Definition: "No action selected"
        /// </summary>
        public const string IDS_ActionNotSelected = "IDS_ActionNotSelected";

        /// <summary>
        /// Abstracted Text Definition: "Unknown action"
        /// </summary>
        public const string IDS_ActionUnknown = "IDS_ActionUnknown";

        /// <summary>
        /// Abstracted Text Definition: "Actions are valid within scene"
        /// </summary>
        public const string IDS_ActionValid = "IDS_ActionValid";

        /// <summary>
        /// Abstracted Text Definition: "Active"
        /// </summary>
        public const string IDS_Active = "IDS_Active";

        /// <summary>
        /// Abstracted Text Definition: "Actual access level"
        /// </summary>
        public const string IDS_ActualAccessLevel = "IDS_ActualAccessLevel";

        /// <summary>
        /// Abstracted Text Definition: "Actual level"
        /// </summary>
        public const string IDS_ActualLevel = "IDS_ActualLevel";

        /// <summary>
        /// Abstracted Text Definition: "Actual light level of emergency gear is used for scene"
        /// </summary>
        public const string IDS_ActualLevelOfGearIsUsedForScene = "IDS_ActualLevelOfGearIsUsedForScene";

        /// <summary>
        /// Abstracted Text Definition: "Add"
        /// </summary>
        public const string IDS_Add = "IDS_Add";

        /// <summary>
        /// Abstracted Text Definition: "Add"
        /// </summary>
        public const string IDS_Add2 = "IDS_Add2";

        /// <summary>
        /// Abstracted Text Definition: "Added"
        /// </summary>
        public const string IDS_Added = "IDS_Added";

        /// <summary>
        /// Abstracted Text Definition: "Additional Informations"
        /// </summary>
        public const string IDS_AdditionalInformations = "IDS_AdditionalInformations";

        public const string IDS_Address = "IDS_Address";

        /// <summary>
        /// Abstracted Text Definition: "Sensor addresses"
        /// </summary>
        public const string IDS_Addresses = "IDS_Addresses";

        /// <summary>
        /// Abstracted Text Definition: "Addressing"
        /// </summary>
        public const string IDS_Addressing = "IDS_Addressing";

        /// <summary>
        /// Abstracted Text Definition: "Address Type"
        /// </summary>
        public const string IDS_AddressType = "IDS_AddressType";

        /// <summary>
        /// Abstracted Text Definition: "AddUnit"
        /// </summary>
        public const string IDS_AddUnit = "IDS_AddUnit";

        /// <summary>
        /// Abstracted Text Definition: "Lamp or ballast failure"
        /// </summary>
        public const string IDS_AdjRegState_BallastLampFailure = "IDS_AdjRegState_BallastLampFailure";

        /// <summary>
        /// Abstracted Text Definition: "Ballast or coupler error occurred; replace ballast and restore unit configurations"
        /// </summary>
        public const string IDS_AdjRegState_ChangeBallasts = "IDS_AdjRegState_ChangeBallasts";

        /// <summary>
        /// Abstracted Text Definition: "Reading light levels..."
        /// </summary>
        public const string IDS_AdjRegState_ReadBallastLevel = "IDS_AdjRegState_ReadBallastLevel";

        /// <summary>
        /// Abstracted Text Definition: "Restoring unit configurations..."
        /// </summary>
        public const string IDS_AdjRegState_RestoreBallasts = "IDS_AdjRegState_RestoreBallasts";

        /// <summary>
        /// Abstracted Text Definition: "Searching ballasts..."
        /// </summary>
        public const string IDS_AdjRegState_ScanBallasts = "IDS_AdjRegState_ScanBallasts";

        /// <summary>
        /// Abstracted Text Definition: "Goto 100 percent and wait until system is stabilized"
        /// </summary>
        public const string IDS_AdjRegStateGeometry_GotoMaxAndWait = "IDS_AdjRegStateGeometry_GotoMaxAndWait";

        /// <summary>
        /// Abstracted Text Definition: "While acquiring the reference measurements:\n   -Avoid direct exposure of the sensor from any direct sun light.\n   -Avoid any obstruction of the light source.\n   -Avoid objects near the sensor when the measurement is taken (hand, tools, objects...)\n   -Ensure that no other light source is activated while the measurement is running."
        /// </summary>
        public const string IDS_AdjRegStateGeometry_Hint = "IDS_AdjRegStateGeometry_Hint";

        /// <summary>
        /// Abstracted Text Definition: "No additional light from outside"
        /// </summary>
        public const string IDS_AdjRegStateGeometry_NoAdditionalLight = "IDS_AdjRegStateGeometry_NoAdditionalLight";

        /// <summary>
        /// Abstracted Text Definition: "Position illuminance meter Pos {0} and and enter measured value"
        /// </summary>
        public const string IDS_AdjRegStateGeometry_PositionIlluminanceMeter = "IDS_AdjRegStateGeometry_PositionIlluminanceMeter";

        /// <summary>
        /// Abstracted Text Definition: "Light sensor overload"
        /// </summary>
        public const string IDS_AdjRegStateGeometry_SensorOverload = "IDS_AdjRegStateGeometry_SensorOverload";

        /// <summary>
        /// Abstracted Text Definition: "Set Value"
        /// </summary>
        public const string IDS_AdjRegStateGeometry_SetValue = "IDS_AdjRegStateGeometry_SetValue";

        /// <summary>
        /// Abstracted Text Definition: "Switch off and wait till the lux meter needle is at zero position"
        /// </summary>
        public const string IDS_AdjRegStateGeometry_SwitchOffAndWait = "IDS_AdjRegStateGeometry_SwitchOffAndWait";

        /// <summary>
        /// Abstracted Text Definition: "Wait"
        /// </summary>
        public const string IDS_AdjRegStateGeometry_Wait = "IDS_AdjRegStateGeometry_Wait";

        /// <summary>
        /// Abstracted Text Definition: "Goto minimal light level and wait until lamps do not blink anymore ( > 30sec up to max 60 sec)"
        /// </summary>
        public const string IDS_AdjRegStateLightlevel_GotoMinAndWait = "IDS_AdjRegStateLightlevel_GotoMinAndWait";

        /// <summary>
        /// Abstracted Text Definition: "Goto 30 percent and wait until system is stabilized"
        /// </summary>
        public const string IDS_AdjRegStateLightlevel_GotoReferenceValue = "IDS_AdjRegStateLightlevel_GotoReferenceValue";

        /// <summary>
        /// Abstracted Text Definition: "Adjustable emergency level"
        /// </summary>
        public const string IDS_AdjustableEmergencyLevel = "IDS_AdjustableEmergencyLevel";

        public const string IDS_AdjustRegulation = "IDS_AdjustRegulation";

        /// <summary>
        /// Abstracted Text Definition: "All"
        /// </summary>
        public const string IDS_All = "IDS_All";

        /// <summary>
        /// Abstracted Text Definition: "All"
        /// </summary>
        public const string IDS_AllComboBox = "IDS_AllComboBox";

        /// <summary>
        /// Abstracted Text Definition: "All values"
        /// </summary>
        public const string IDS_AllValues = "IDS_AllValues";

        /// <summary>
        /// Abstracted Text Definition: "Ambiguous"
        /// </summary>
        public const string IDS_Ambiguous = "IDS_Ambiguous";

        /// <summary>
        /// Abstracted Text Definition: "AM mode active"
        /// </summary>
        public const string IDS_AmModeActive = "IDS_AmModeActive";

        /// <summary>
        /// Abstracted Text Definition: "AM mode allowed"
        /// </summary>
        public const string IDS_AmModeIsPossible = "IDS_AmModeIsPossible";

        /// <summary>
        /// Abstracted Text Definition: "amount"
        /// </summary>
        public const string IDS_Amount = "IDS_Amount";

        /// <summary>
        /// Abstracted Text Definition: "amount of PIR functions"
        /// </summary>
        public const string IDS_AmountPirFunctions = "IDS_AmountPirFunctions";

        /// <summary>
        /// Abstracted Text Definition: "amount of regulations"
        /// </summary>
        public const string IDS_AmountRegulations = "IDS_AmountRegulations";

        /// <summary>
        /// Abstracted Text Definition: "Application Extended Commands"
        /// </summary>
        public const string IDS_ApplicationExtendedControlCommands = "IDS_ApplicationExtendedControlCommands";

        /// <summary>
        /// Abstracted Text Definition: "Gear usage"
        /// </summary>
        public const string IDS_ApplicationType = "IDS_ApplicationType";

        /// <summary>
        /// Abstracted Text Definition: "Industry"
        /// </summary>
        public const string IDS_ApplicationTypeIndustry = "IDS_ApplicationTypeIndustry";

        /// <summary>
        /// Abstracted Text Definition: "Office"
        /// </summary>
        public const string IDS_ApplicationTypeOffice = "IDS_ApplicationTypeOffice";

        /// <summary>
        /// Abstracted Text Definition: "Are power at requested value"
        /// </summary>
        public const string IDS_ArcPowerAtRequestedValue = "IDS_ArcPowerAtRequestedValue";

        /// <summary>
        /// Abstracted Text Definition: "Assigned"
        /// </summary>
        public const string IDS_Assigned = "IDS_Assigned";

        /// <summary>
        /// Abstracted Text Definition: "at least %d available controllable devices"
        /// </summary>
        public const string IDS_AtLeastAvailableDevices = "IDS_AtLeastAvailableDevices";

        /// <summary>
        /// Abstracted Text Definition: "at least %d not addressed devices is necessary"
        /// </summary>
        public const string IDS_AtLeastNotAddressedDevices = "IDS_AtLeastNotAddressedDevices";

        /// <summary>
        /// Abstracted Text Definition: "Attention"
        /// </summary>
        public const string IDS_Attention = "IDS_Attention";

        /// <summary>
        /// Abstracted Text Definition: "Automatic"
        /// </summary>
        public const string IDS_Automatic = "IDS_Automatic";

        /// <summary>
        /// Abstracted Text Definition: "Auto test capability"
        /// </summary>
        public const string IDS_AutoTestCapability = "IDS_AutoTestCapability";

        /// <summary>
        /// Abstracted Text Definition: "available devices"
        /// </summary>
        public const string IDS_AvailableDevices = "IDS_AvailableDevices";

        /// <summary>
        /// Abstracted Text Definition: "Average"
        /// </summary>
        public const string IDS_Average = "IDS_Average";

        /// <summary>
        /// Abstracted Text Definition: "backLevel"
        /// </summary>
        public const string IDS_backLevel = "IDS_backLevel";

        /// <summary>
        /// Abstracted Text Definition: "Backward"
        /// </summary>
        public const string IDS_Backward = "IDS_Backward";

        /// <summary>
        /// Abstracted Text Definition: "Ballast"
        /// </summary>
        public const string IDS_Ballast = "IDS_Ballast";

        /// <summary>
        /// Abstracted Text Definition: "%d ballasts found; please assign names to all ballasts"
        /// </summary>
        public const string IDS_BallastAssignName = "IDS_BallastAssignName";

        /// <summary>
        /// Abstracted Text Definition: "broken"
        /// </summary>
        public const string IDS_BallastBroken = "IDS_BallastBroken";

        /// <summary>
        /// Abstracted Text Definition: "failed"
        /// </summary>
        public const string IDS_BallastError = "IDS_BallastError";

        /// <summary>
        /// Abstracted Text Definition: "%d invalid states of ballasts found; please check configuration"
        /// </summary>
        public const string IDS_BallastInvalidState = "IDS_BallastInvalidState";

        /// <summary>
        /// Abstracted Text Definition: "%d ballast levels were not read yet; please wait"
        /// </summary>
        public const string IDS_BallastLevelNotRead = "IDS_BallastLevelNotRead";

        /// <summary>
        /// Abstracted Text Definition: "too high level adjustment would yield > 400W per ballast; graph does not contain all ballasts"
        /// </summary>
        public const string IDS_BallastMissing = "IDS_BallastMissing";

        /// <summary>
        /// Abstracted Text Definition: "did not answer"
        /// </summary>
        public const string IDS_BallastNoAnswer = "IDS_BallastNoAnswer";

        /// <summary>
        /// Abstracted Text Definition: "%d ballasts are in rest mode"
        /// </summary>
        public const string IDS_BallastNotInFunction = "IDS_BallastNotInFunction";

        /// <summary>
        /// Abstracted Text Definition: "Configure ballasts"
        /// </summary>
        public const string IDS_BallastPreparation = "IDS_BallastPreparation";

        /// <summary>
        /// Abstracted Text Definition: "Ballast %s: coupler failed; please remove coupler or power off"
        /// </summary>
        public const string IDS_BallastRemove = "IDS_BallastRemove";

        /// <summary>
        /// Abstracted Text Definition: "Ballasts"
        /// </summary>
        public const string IDS_Ballasts = "IDS_Ballasts";

        /// <summary>
        /// Abstracted Text Definition: "%d ballasts are not turned on; please turn on and wait a few seconds"
        /// </summary>
        public const string IDS_BallastsDimmableNotInFunction = "IDS_BallastsDimmableNotInFunction";

        /// <summary>
        /// Abstracted Text Definition: "%d ballasts are selected"
        /// </summary>
        public const string IDS_BallastSelected = "IDS_BallastSelected";

        /// <summary>
        /// Abstracted Text Definition: "%d ballasts and couplers are named"
        /// </summary>
        public const string IDS_BallastsNamed = "IDS_BallastsNamed";

        /// <summary>
        /// Abstracted Text Definition: "%d ballasts or couplers are in rest or broken mode"
        /// </summary>
        public const string IDS_BallastsNotInFunction = "IDS_BallastsNotInFunction";

        /// <summary>
        /// Abstracted Text Definition: "%d ballasts and couplers are not named; please assign all names to continue"
        /// </summary>
        public const string IDS_BallastsNotNamed = "IDS_BallastsNotNamed";

        /// <summary>
        /// Abstracted Text Definition: "Battery is being charged"
        /// </summary>
        public const string IDS_BatteryCharge = "IDS_BatteryCharge";

        /// <summary>
        /// Abstracted Text Definition: "Battery duration test failure"
        /// </summary>
        public const string IDS_BatteryDurationFailure = "IDS_BatteryDurationFailure";

        /// <summary>
        /// Abstracted Text Definition: "Battery failure"
        /// </summary>
        public const string IDS_BatteryFailure = "IDS_BatteryFailure";

        /// <summary>
        /// Abstracted Text Definition: "Battery is fully charged"
        /// </summary>
        public const string IDS_BatteryFullyCharged = "IDS_BatteryFullyCharged";

        /// <summary>
        /// IDS_Blink and IDS_Blinking below are two separate keys and need two entries; neither is
        /// derived from the other.
        /// </summary>
        public const string IDS_Blink = "IDS_Blink";

        public const string IDS_Blinking = "IDS_Blinking";

        /// <summary>
        /// Abstracted Text Definition: "Blinking chain"
        /// </summary>
        public const string IDS_BlinkingChain = "IDS_BlinkingChain";

        /// <summary>
        /// Abstracted Text Definition: "Blink interval"
        /// </summary>
        public const string IDS_BlinkInterval = "IDS_BlinkInterval";

        /// <summary>
        /// Abstracted Text Definition: "blinkStart"
        /// </summary>
        public const string IDS_blinkStart = "IDS_blinkStart";

        /// <summary>
        /// Abstracted Text Definition: "blinkStop"
        /// </summary>
        public const string IDS_blinkStop = "IDS_blinkStop";

        /// <summary>
        /// Abstracted Text Definition: "blinkValueNew"
        /// </summary>
        public const string IDS_blinkValueNew = "IDS_blinkValueNew";

        /// <summary>
        /// Abstracted Text Definition: "Brightness"
        /// </summary>
        public const string IDS_Brightness = "IDS_Brightness";

        /// <summary>
        /// Abstracted Text Definition: "Browse"
        /// </summary>
        public const string IDS_Browse = "IDS_Browse";

        public const string IDS_Button = "IDS_Button";

        /// <summary>
        /// Abstracted Text Definition: "All button press succeeded"
        /// </summary>
        public const string IDS_ButtonAllPressSucceeded = "IDS_ButtonAllPressSucceeded";

        /// <summary>
        /// Abstracted Text Definition: "Button press failed"
        /// </summary>
        public const string IDS_ButtonPressFailed = "IDS_ButtonPressFailed";

        /// <summary>
        /// Abstracted Text Definition: "Button press succeeded"
        /// </summary>
        public const string IDS_ButtonPressSucceeded = "IDS_ButtonPressSucceeded";

        /// <summary>
        /// Abstracted Text Definition: "Buttons"
        /// </summary>
        public const string IDS_Buttons = "IDS_Buttons";

        /// <summary>
        /// Abstracted Text Definition: "Buzzer"
        /// </summary>
        public const string IDS_Buzzer = "IDS_Buzzer";

        /// <summary>
        /// Abstracted Text Definition: "Calculate start level"
        /// </summary>
        public const string IDS_CalculateStartLevel = "IDS_CalculateStartLevel";

        /// <summary>
        /// Abstracted Text Definition: "Cancel"
        /// </summary>
        public const string IDS_Cancel = "IDS_Cancel";

        /// <summary>
        /// %s could not be read!
        /// </summary>
        public const string IDS_CannotBeRead = "IDS_CannotBeRead";

        /// <summary>
        /// Abstracted Text Definition: "Category"
        /// </summary>
        public const string IDS_Category = "IDS_Category";

        /// <summary>
        /// Abstracted Text Definition: "Change blinking parameter"
        /// </summary>
        public const string IDS_changeBlinkingParam = "IDS_changeBlinkingParam";

        /// <summary>
        /// Abstracted Text Definition: "changeBlinkingSelection"
        /// </summary>
        public const string IDS_changeBlinkingSelection = "IDS_changeBlinkingSelection";

        /// <summary>
        /// Abstracted Text Definition: "Channel"
        /// </summary>
        public const string IDS_Channel = "IDS_Channel";

        /// <summary>
        /// Abstracted Text Definition: "Sensor channels"
        /// </summary>
        public const string IDS_Channels = "IDS_Channels";

        /// <summary>
        /// IDS_Check and the IDS_CheckConfiguration keys that follow are separate entries. The
        /// Canceled, Error and Ok suffixes are part of each key, not values passed in at run time.
        /// </summary>
        public const string IDS_Check = "IDS_Check";

        public const string IDS_CheckConfiguration = "IDS_CheckConfiguration";

        public const string IDS_CheckConfigurationCanceled = "IDS_CheckConfigurationCanceled";

        public const string IDS_CheckConfigurationError = "IDS_CheckConfigurationError";

        public const string IDS_CheckConfigurationOk = "IDS_CheckConfigurationOk";

        /// <summary>
        /// Abstracted Text Definition: "Please switch on your lamps and wait at least 60s"
        /// </summary>
        public const string IDS_CheckLampFailure = "IDS_CheckLampFailure";

        /// <summary>
        /// Abstracted Text Definition: "Checksum of Controller and File are Equal"
        /// </summary>
        public const string IDS_ChecksumOk = "IDS_ChecksumOk";

        /// <summary>
        /// Abstracted Text Definition: "Circuit failure"
        /// </summary>
        public const string IDS_CircuitFailure = "IDS_CircuitFailure";

        /// <summary>
        /// Abstracted Text Definition: "Clear Output"
        /// </summary>
        public const string IDS_ClearOutput = "IDS_ClearOutput";

        /// <summary>
        /// Abstracted Text Definition: "Closed"
        /// </summary>
        public const string IDS_Closed = "IDS_Closed";

        /// <summary>
        /// Abstracted Text Definition: "Close Project..."
        /// </summary>
        public const string IDS_CloseProject = "IDS_CloseProject";

        /// <summary>
        /// Abstracted Text Definition: "Color"
        /// </summary>
        public const string IDS_Color = "IDS_Color";

        public const string IDS_ColorControl = "IDS_ColorControl";

        /// <summary>
        /// Abstracted Text Definition: "Colour temperature"
        /// </summary>
        public const string IDS_ColourTemperature = "IDS_ColourTemperature";

        /// <summary>
        /// Abstracted Text Definition: "Command"
        /// </summary>
        public const string IDS_Command = "IDS_Command";

        /// <summary>
        /// Abstracted Text Definition: "Command from controller"
        /// </summary>
        public const string IDS_CommandFromController = "IDS_CommandFromController";

        /// <summary>
        /// Abstracted Text Definition: "Comment"
        /// </summary>
        public const string IDS_Comment = "IDS_Comment";

        /// <summary>
        /// Abstracted Text Definition: "Communication"
        /// </summary>
        public const string IDS_Communication = "IDS_Communication";

        /// <summary>
        /// Abstracted Text Definition: "Communication already in operation"
        /// </summary>
        public const string IDS_CommunicationAlreadyInOperation = "IDS_CommunicationAlreadyInOperation";

        /// <summary>
        /// IDS_CompareChecksum is a key of its own, apart from IDS_ChecksumOk further up; the
        /// shared word does not link the two lookups.
        /// </summary>
        public const string IDS_CompareChecksum = "IDS_CompareChecksum";

        public const string IDS_CompareDaliInstallation = "IDS_CompareDaliInstallation";

        public const string IDS_Compile = "IDS_Compile";

        /// <summary>
        /// Abstracted Text Definition: "Compilation error: can't compile project. For details refer to the dalilog.txt file."
        /// </summary>
        public const string IDS_CompileError = "IDS_CompileError";

        /// <summary>
        /// Computer
        /// </summary>
        public const string IDS_Computer = "IDS_Computer";

        /// <summary>
        /// Abstracted Text Definition: "Computer name"
        /// </summary>
        public const string IDS_ComputerName = "IDS_ComputerName";

        /// <summary>
        /// Abstracted Text Definition: "Condition"
        /// </summary>
        public const string IDS_Condition = "IDS_Condition";

        /// <summary>
        /// Abstracted Text Definition: "Conditions"
        /// </summary>
        public const string IDS_Conditions = "IDS_Conditions";

        public const string IDS_Configuration = "IDS_Configuration";

        /// <summary>
        /// Abstracted Text Definition: "Configuration data"
        /// </summary>
        public const string IDS_ConfigurationData = "IDS_ConfigurationData";

        /// <summary>
        /// Abstracted Text Definition: "Configuration of the groups"
        /// </summary>
        public const string IDS_ConfigurationGroup = "IDS_ConfigurationGroup";

        /// <summary>
        /// Abstracted Text Definition: "Configuration ID"
        /// </summary>
        public const string IDS_ConfigurationId = "IDS_ConfigurationId";

        /// <summary>
        /// Abstracted Text Definition: "Configuration of controller"
        /// </summary>
        public const string IDS_ConfigurationOnController = "IDS_ConfigurationOnController";

        public const string IDS_ConfigurationReport = "IDS_ConfigurationReport";

        /// <summary>
        /// Abstracted Text Definition: "Your configuration is too complex for one DALI bus only\nConnect, configure and compile on different DALI ports\nto reduce response times"
        /// </summary>
        public const string IDS_ConfigurationTooComplex = "IDS_ConfigurationTooComplex";

        public const string IDS_Confirmation = "IDS_Confirmation";

        public const string IDS_Connect = "IDS_Connect";

        public const string IDS_ConnectBallast2Prepare = "IDS_ConnectBallast2Prepare";

        /// <summary>
        /// Abstracted Text Definition: "Connection"
        /// </summary>
        public const string IDS_Connection = "IDS_Connection";

        public const string IDS_ConnectToDevice = "IDS_ConnectToDevice";

        /// <summary>
        /// Abstracted Text Definition: "Please contact Customer Service"
        /// </summary>
        public const string IDS_ContactService = "IDS_ContactService";

        public const string IDS_Continue = "IDS_Continue";

        public const string IDS_ContinueBlinkingChain = "IDS_ContinueBlinkingChain";

        /// <summary>
        /// Abstracted Text Definition: "Control gear failure"
        /// </summary>
        public const string IDS_ControlGearFailure = "IDS_ControlGearFailure";

        /// <summary>
        /// Abstracted Text Definition: "Control gear ready to communicate"
        /// </summary>
        public const string IDS_ControlGearReadyToCommunicate = "IDS_ControlGearReadyToCommunicate";

        /// <summary>
        /// Abstracted Text Definition: "All devices are addressed"
        /// </summary>
        public const string IDS_ControlGearSelectionInfo_AllDevices = "IDS_ControlGearSelectionInfo_AllDevices";

        /// <summary>
        /// Abstracted Text Definition: "All devices in any group are addressed"
        /// </summary>
        public const string IDS_ControlGearSelectionInfo_AllDevicesAnyGroup = "IDS_ControlGearSelectionInfo_AllDevicesAnyGroup";

        /// <summary>
        /// Abstracted Text Definition: "No information"
        /// </summary>
        public const string IDS_ControlGearSelectionInfo_NoInfo = "IDS_ControlGearSelectionInfo_NoInfo";

        /// <summary>
        /// Abstracted Text Definition: "No devices are selected"
        /// </summary>
        public const string IDS_ControlGearSelectionInfo_NoSelection = "IDS_ControlGearSelectionInfo_NoSelection";

        public const string IDS_Controller = "IDS_Controller";

        /// <summary>
        /// Abstracted Text Definition: "Communication error with controller"
        /// </summary>
        public const string IDS_ControllerCommunicationError = "IDS_ControllerCommunicationError";

        public const string IDS_ControllerDateTime = "IDS_ControllerDateTime";

        /// <summary>
        /// Abstracted Text Definition: "Resource of controller"
        /// </summary>
        public const string IDS_ControllerResource = "IDS_ControllerResource";

        public const string IDS_ControllerRestart = "IDS_ControllerRestart";

        public const string IDS_ControllerStop = "IDS_ControllerStop";

        public const string IDS_Converter = "IDS_Converter";

        /// <summary>
        /// Abstracted Text Definition: "Converter Features"
        /// </summary>
        public const string IDS_ConverterFeatures = "IDS_ConverterFeatures";

        /// <summary>
        /// Abstracted Text Definition: "Converter status"
        /// </summary>
        public const string IDS_ConverterStatus = "IDS_ConverterStatus";

        /// <summary>
        /// Abstracted Text Definition: "Power stage overload time can be queried"
        /// </summary>
        public const string IDS_ConverterThermalLoad_OverloadTimeCanBeQueried = "IDS_ConverterThermalLoad_OverloadTimeCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "Thermal overload"
        /// </summary>
        public const string IDS_ConverterThermalOverload = "IDS_ConverterThermalOverload";

        /// <summary>
        /// IDS_Copy, IDS_Copy2 and IDS_Copy3 are three distinct keys. The trailing digit is part of
        /// the key text, not an index or format argument, so each needs its own entry.
        /// </summary>
        public const string IDS_Copy = "IDS_Copy";

        /// <summary>
        /// Removing this member or merging it with IDS_Copy would break any caller that asks for
        /// this exact key.
        /// </summary>
        public const string IDS_Copy2 = "IDS_Copy2";

        /// <summary>
        /// Abstracted Text Definition: "Copy"
        /// </summary>
        public const string IDS_Copy3 = "IDS_Copy3";

        public const string IDS_Copyright = "IDS_Copyright";

        public const string IDS_Coupler = "IDS_Coupler";

        /// <summary>
        /// Abstracted Text Definition: "%d couplers found; please assign names to all couplers"
        /// </summary>
        public const string IDS_CouplerAssignName = "IDS_CouplerAssignName";

        /// <summary>
        /// Abstracted Text Definition: "not connected"
        /// </summary>
        public const string IDS_CouplerMissing = "IDS_CouplerMissing";

        /// <summary>
        /// Abstracted Text Definition: "Multiple functions of one coupler not supported; please remove second functions"
        /// </summary>
        public const string IDS_CouplerOnlyOneFunction = "IDS_CouplerOnlyOneFunction";

        /// <summary>
        /// Abstracted Text Definition: "Coupler %s: corresponding coupler is missing; please remove"
        /// </summary>
        public const string IDS_CouplerRemove = "IDS_CouplerRemove";

        /// <summary>
        /// Abstracted Text Definition: "Couplers"
        /// </summary>
        public const string IDS_Couplers = "IDS_Couplers";

        public const string IDS_CouplerSignal = "IDS_CouplerSignal";

        /// <summary>
        /// Abstracted Text Definition: "%d couplers are named"
        /// </summary>
        public const string IDS_CouplersNamed = "IDS_CouplersNamed";

        /// <summary>
        /// Abstracted Text Definition: "%d couplers are not named; please assign all names to continue"
        /// </summary>
        public const string IDS_CouplersNotNamed = "IDS_CouplersNotNamed";

        /// <summary>
        /// Abstracted Text Definition: "Create"
        /// </summary>
        public const string IDS_Create = "IDS_Create";

        /// <summary>
        /// Abstracted Text Definition: "Created"
        /// </summary>
        public const string IDS_Created = "IDS_Created";

        /// <summary>
        /// Abstracted Text Definition: "Created by"
        /// </summary>
        public const string IDS_CreatedBy = "IDS_CreatedBy";

        /// <summary>
        /// Abstracted Text Definition: "Create diagnostic file..."
        /// </summary>
        public const string IDS_CreateDiagnoseFile = "IDS_CreateDiagnoseFile";

        /// <summary>
        /// Abstracted Text Definition: "Create new project from controller installation"
        /// </summary>
        public const string IDS_CreateNewProjectFromDaliInstallation = "IDS_CreateNewProjectFromDaliInstallation";

        public const string IDS_CreateProject = "IDS_CreateProject";

        /// <summary>
        /// Abstracted Text Definition: "Create update file..."
        /// </summary>
        public const string IDS_CreateUpdateFile = "IDS_CreateUpdateFile";

        /// <summary>
        /// Abstracted Text Definition: "CSV"
        /// </summary>
        public const string IDS_CSV = "IDS_CSV";

        /// <summary>
        /// Abstracted Text Definition: "Current"
        /// </summary>
        public const string IDS_Current = "IDS_Current";

        public const string IDS_CurrentConsumption = "IDS_CurrentConsumption";

        public const string IDS_CurrentFeatureLevel = "IDS_CurrentFeatureLevel";

        /// <summary>
        /// Abstracted Text Definition: "Current protector"
        /// </summary>
        public const string IDS_CurrentProtector = "IDS_CurrentProtector";

        /// <summary>
        /// Abstracted Text Definition: "Current protector is active"
        /// </summary>
        public const string IDS_CurrentProtectorActive = "IDS_CurrentProtectorActive";

        /// <summary>
        /// Abstracted Text Definition: "Current protector is implemented and can be queried"
        /// </summary>
        public const string IDS_CurrentProtectorIsImplementedAndCanBeQueried = "IDS_CurrentProtectorIsImplementedAndCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "mA"
        /// </summary>
        public const string IDS_CurrentUnit = "IDS_CurrentUnit";

        /// <summary>
        /// Abstracted Text Definition: "External"
        /// </summary>
        public const string IDS_DALI_Voltage_External = "IDS_DALI_Voltage_External";

        /// <summary>
        /// Abstracted Text Definition: "Internal High"
        /// </summary>
        public const string IDS_DALI_Voltage_InternalHi = "IDS_DALI_Voltage_InternalHi";

        /// <summary>
        /// Abstracted Text Definition: "Internal Low"
        /// </summary>
        public const string IDS_DALI_Voltage_InternalLo = "IDS_DALI_Voltage_InternalLo";

        /// <summary>
        /// Abstracted Text Definition: "No"
        /// </summary>
        public const string IDS_DALI_Voltage_No = "IDS_DALI_Voltage_No";

        /// <summary>
        /// Abstracted Text Definition: "DALI current critically high - check address lines"
        /// </summary>
        public const string IDS_DALICurrentToHigh = "IDS_DALICurrentToHigh";

        /// <summary>
        /// IDS_DaliError and IDS_DaliError2 differ only by the trailing "2", and each is looked up
        /// on its own.
        /// </summary>
        public const string IDS_DaliError = "IDS_DaliError";

        public const string IDS_DaliError2 = "IDS_DaliError2";

        /// <summary>
        /// Abstracted Text Definition: "DALI Group"
        /// </summary>
        public const string IDS_DaliGroup = "IDS_DaliGroup";

        /// <summary>
        /// Abstracted Text Definition: "DALI HF LS LI 868 Sensor Coupler"
        /// </summary>
        public const string IDS_DaliHfLsLiSensorCoupler = "IDS_DaliHfLsLiSensorCoupler";

        /// <summary>
        /// Abstracted Text Definition: "DALI Line status"
        /// </summary>
        public const string IDS_DaliLine = "IDS_DaliLine";

        /// <summary>
        /// Abstracted Text Definition: "DALI line failure"
        /// </summary>
        public const string IDS_DaliLineFailure = "IDS_DaliLineFailure";

        /// <summary>
        /// Abstracted Text Definition: "DALI LS PD LI Sensor Coupler"
        /// </summary>
        public const string IDS_DaliLsPdLiSensorCoupler = "IDS_DaliLsPdLiSensorCoupler";

        /// <summary>
        /// The plural "Ports" is part of the key; a singular spelling would name a different,
        /// possibly missing, entry.
        /// </summary>
        public const string IDS_DaliPortsConnected = "IDS_DaliPortsConnected";

        /// <summary>
        /// Abstracted Text Definition: "DALI Pro GlassTouch 12T"
        /// </summary>
        public const string IDS_DaliProGlassTouch12T = "IDS_DaliProGlassTouch12T";

        /// <summary>
        /// Abstracted Text Definition: "DALI Pro GlassTouch 6T"
        /// </summary>
        public const string IDS_DaliProGlassTouch6T = "IDS_DaliProGlassTouch6T";

        /// <summary>
        /// Abstracted Text Definition: "DALI Pro GlassTouch 6TR"
        /// </summary>
        public const string IDS_DaliProGlassTouch6TR = "IDS_DaliProGlassTouch6TR";

        public const string IDS_DaliProPushButtonCoupler = "IDS_DaliProPushButtonCoupler";

        public const string IDS_DaliProSensorCoupler = "IDS_DaliProSensorCoupler";

        /// <summary>
        /// Abstracted Text Definition: "DALI Pro Touchpanel"
        /// </summary>
        public const string IDS_DaliProTouchPanel = "IDS_DaliProTouchPanel";

        /// <summary>
        /// Abstracted Text Definition: "DALI user remote control"
        /// </summary>
        public const string IDS_DaliProUserRemote = "IDS_DaliProUserRemote";

        /// <summary>
        /// Abstracted Text Definition: "DALI resources used"
        /// </summary>
        public const string IDS_DaliResourcesUsed = "IDS_DaliResourcesUsed";

        /// <summary>
        /// Abstracted Text Definition: "DALI scene"
        /// </summary>
        public const string IDS_DaliScene = "IDS_DaliScene";

        /// <summary>
        /// Abstracted Text Definition: "DALI scenes"
        /// </summary>
        public const string IDS_DaliScenes = "IDS_DaliScenes";

        /// <summary>
        /// IDS_DaliVersion is apart from IDS_Version and IDS_VersionFirmware further down; each
        /// looks up its own entry.
        /// </summary>
        public const string IDS_DaliVersion = "IDS_DaliVersion";

        public const string IDS_Data = "IDS_Data";

        /// <summary>
        /// Abstracted Text Definition: "Data changed"
        /// </summary>
        public const string IDS_DataChanged = "IDS_DataChanged";

        public const string IDS_DataRead = "IDS_DataRead";

        /// <summary>
        /// Abstracted Text Definition: "Date"
        /// </summary>
        public const string IDS_Date = "IDS_Date";

        /// <summary>
        /// Abstracted Text Definition: "Automatic"
        /// </summary>
        public const string IDS_DateTimeAutomatic = "IDS_DateTimeAutomatic";

        /// <summary>
        /// Abstracted Text Definition: "Controller"
        /// </summary>
        public const string IDS_DateTimeController = "IDS_DateTimeController";

        /// <summary>
        /// Abstracted Text Definition: "Current"
        /// </summary>
        public const string IDS_DateTimeCurrent = "IDS_DateTimeCurrent";

        /// <summary>
        /// Abstracted Text Definition: "Manual"
        /// </summary>
        public const string IDS_DateTimeManual = "IDS_DateTimeManual";

        /// <summary>
        /// Abstracted Text Definition: "PC Time"
        /// </summary>
        public const string IDS_DateTimePC = "IDS_DateTimePC";

        /// <summary>
        /// Abstracted Text Definition: "Daylight saving time"
        /// </summary>
        public const string IDS_DaylightSavingTime = "IDS_DaylightSavingTime";

        /// <summary>
        /// Abstracted Text Definition: "Days"
        /// </summary>
        public const string IDS_Days = "IDS_Days";

        /// <summary>
        /// IDS_DaysOfWeek is a key of its own, apart from the single-day keys such as IDS_Monday.
        /// </summary>
        public const string IDS_DaysOfWeek = "IDS_DaysOfWeek";

        /// <summary>
        /// Abstracted Text Definition: "DC Supply power possible"
        /// </summary>
        public const string IDS_DcSupplyPossible = "IDS_DcSupplyPossible";

        /// <summary>
        /// Abstracted Text Definition: "Default value"
        /// </summary>
        public const string IDS_DefaultValue = "IDS_DefaultValue";

        /// <summary>
        /// IDS_Delete, IDS_Delete2 and IDS_DeleteAll are three separate entries, and the suffix
        /// selects which one is returned.
        /// </summary>
        public const string IDS_Delete = "IDS_Delete";

        public const string IDS_Delete2 = "IDS_Delete2";

        public const string IDS_DeleteAll = "IDS_DeleteAll";

        /// <summary>
        /// Abstracted Text Definition: "Deleted by"
        /// </summary>
        public const string IDS_DeletedBy = "IDS_DeletedBy";

        /// <summary>
        /// Abstracted Text Definition: "Do you really want to delete this element from the project?"
        /// </summary>
        public const string IDS_DeleteQuestion = "IDS_DeleteQuestion";

        public const string IDS_Description = "IDS_Description";

        /// <summary>
        /// Abstracted Text Definition: "Execute the scene address"
        /// </summary>
        public const string IDS_DescriptionExecuteScene = "IDS_DescriptionExecuteScene";

        /// <summary>
        /// Abstracted Text Definition: "Request all values from a defined controller address"
        /// </summary>
        public const string IDS_DescriptionRequestAllValues = "IDS_DescriptionRequestAllValues";

        /// <summary>
        /// Abstracted Text Definition: "Request value from a defined controller address"
        /// </summary>
        public const string IDS_DescriptionRequestValue = "IDS_DescriptionRequestValue";

        /// <summary>
        /// Abstracted Text Definition: "Reset button press succeeded"
        /// </summary>
        public const string IDS_DescriptionReset = "IDS_DescriptionReset";

        /// <summary>
        /// Abstracted Text Definition: "Enter a value for sending all KNX values"
        /// </summary>
        public const string IDS_DescriptionSendAllValues = "IDS_DescriptionSendAllValues";

        /// <summary>
        /// Abstracted Text Definition: "Enter a value for sending a KNX value"
        /// </summary>
        public const string IDS_DescriptionSendValue = "IDS_DescriptionSendValue";

        /// <summary>
        /// Abstracted Text Definition: "Switch KNX slider to maximum value"
        /// </summary>
        public const string IDS_DescriptionSwitchMask2MaxValue = "IDS_DescriptionSwitchMask2MaxValue";

        public const string IDS_DetectedDifferences = "IDS_DetectedDifferences";

        /// <summary>
        /// Abstracted Text Definition: "Detection of load decrease can be queried"
        /// </summary>
        public const string IDS_DetectionOfLoadDecreaseCanBeQueried = "IDS_DetectionOfLoadDecreaseCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "Detection of load increase can be queried"
        /// </summary>
        public const string IDS_DetectionOfLoadIncreaseCanBeQueried = "IDS_DetectionOfLoadIncreaseCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "Detection of output fault is supported"
        /// </summary>
        public const string IDS_DetectionOfOutputFaultSupported = "IDS_DetectionOfOutputFaultSupported";

        /// <summary>
        /// Abstracted Text Definition: "Developer"
        /// </summary>
        public const string IDS_DeveloperWindow = "IDS_DeveloperWindow";

        /// <summary>
        /// Abstracted Text Definition: "Device"
        /// </summary>
        public const string IDS_Device = "IDS_Device";

        /// <summary>
        /// Abstracted Text Definition: "Device Count"
        /// </summary>
        public const string IDS_Device_Count = "IDS_Device_Count";

        /// <summary>
        /// IDS_DeviceIndex and IDS_Device_Count use different word joins (no underscore here, an
        /// underscore there). The value must keep this exact spelling to match its entry.
        /// </summary>
        public const string IDS_DeviceIndex = "IDS_DeviceIndex";

        /// <summary>
        /// Abstracted Text Definition: "Devices"
        /// </summary>
        public const string IDS_Devices = "IDS_Devices";

        public const string IDS_DeviceType = "IDS_DeviceType";

        public const string IDS_Diagnose = "IDS_Diagnose";

        /// <summary>
        /// Abstracted Text Definition: "Add current project"
        /// </summary>
        public const string IDS_DiagnoseAddCurrentProject = "IDS_DiagnoseAddCurrentProject";

        public const string IDS_DiagnoseFilePath = "IDS_DiagnoseFilePath";

        public const string IDS_DiagnoseFileWritten = "IDS_DiagnoseFileWritten";

        public const string IDS_DiagnoseInfo = "IDS_DiagnoseInfo";

        /// <summary>
        /// Abstracted Text Definition: "Collect diagnose file data..."
        /// </summary>
        public const string IDS_DiagnoseStepAddFiles = "IDS_DiagnoseStepAddFiles";

        /// <summary>
        /// Abstracted Text Definition: "Clean up..."
        /// </summary>
        public const string IDS_DiagnoseStepCleanUp = "IDS_DiagnoseStepCleanUp";

        /// <summary>
        /// Abstracted Text Definition: "Close report archive..."
        /// </summary>
        public const string IDS_DiagnoseStepCloseZip = "IDS_DiagnoseStepCloseZip";

        /// <summary>
        /// Abstracted Text Definition: "Collect system info..."
        /// </summary>
        public const string IDS_DiagnoseStepCollectSystemInfo = "IDS_DiagnoseStepCollectSystemInfo";

        /// <summary>
        /// Abstracted Text Definition: "Create report archive..."
        /// </summary>
        public const string IDS_DiagnoseStepCreateZip = "IDS_DiagnoseStepCreateZip";

        public const string IDS_Difference = "IDS_Difference";

        /// <summary>
        /// Abstracted Text Definition: "Different"
        /// </summary>
        public const string IDS_Different = "IDS_Different";

        /// <summary>
        /// Abstracted Text Definition: "Dim Down"
        /// </summary>
        public const string IDS_DimmDown = "IDS_DimmDown";

        public const string IDS_DimmDownStepSingle = "IDS_DimmDownStepSingle";

        /// <summary>
        /// Abstracted Text Definition: "Temperature Threasholds"
        /// </summary>
        public const string IDS_DimmerTemperature = "IDS_DimmerTemperature";

        /// <summary>
        /// Abstracted Text Definition: "Dimming method"
        /// </summary>
        public const string IDS_DimmingMethod = "IDS_DimmingMethod";

        /// <summary>
        /// Abstracted Text Definition: "Dimming speed"
        /// </summary>
        public const string IDS_DimmingSpeed = "IDS_DimmingSpeed";

        /// <summary>
        /// Abstracted Text Definition: "Steps/s"
        /// </summary>
        public const string IDS_DimmingSpeedUnit = "IDS_DimmingSpeedUnit";

        /// <summary>
        /// Abstracted Text Definition: "Dim Up"
        /// </summary>
        public const string IDS_DimmUp = "IDS_DimmUp";

        /// <summary>
        /// Abstracted Text Definition: "Dim Up and Dim Down"
        /// </summary>
        public const string IDS_DimmUpAndDown = "IDS_DimmUpAndDown";

        public const string IDS_DimmUpStepSingle = "IDS_DimmUpStepSingle";

        /// <summary>
        /// Abstracted Text Definition: "Directories"
        /// </summary>
        public const string IDS_Directories = "IDS_Directories";

        /// <summary>
        /// Abstracted Text Definition: "Directory"
        /// </summary>
        public const string IDS_Directory = "IDS_Directory";

        /// <summary>
        /// Abstracted Text Definition: "Disable current protector"
        /// </summary>
        public const string IDS_DisableCurrentProtector = "IDS_DisableCurrentProtector";

        /// <summary>
        /// Abstracted Text Definition: "Disabled"
        /// </summary>
        public const string IDS_Disabled = "IDS_Disabled";

        /// <summary>
        /// Abstracted Text Definition: "Discharge lamp ceased to function"
        /// </summary>
        public const string IDS_DischargeLamp = "IDS_DischargeLamp";

        public const string IDS_Disconnect = "IDS_Disconnect";

        public const string IDS_DisconnectFromDevice = "IDS_DisconnectFromDevice";

        /// <summary>
        /// Abstracted Text Definition: "Domain"
        /// </summary>
        public const string IDS_Domain = "IDS_Domain";

        public const string IDS_DoNotUnplug = "IDS_DoNotUnplug";

        public const string IDS_DontAskAgain = "IDS_DontAskAgain";

        /// <summary>
        /// Abstracted Text Definition: "Down"
        /// </summary>
        public const string IDS_Down = "IDS_Down";

        /// <summary>
        /// Abstracted Text Definition: "Download"
        /// </summary>
        public const string IDS_Download = "IDS_Download";

        /// <summary>
        /// Abstracted Text Definition: "Down Switch Off"
        /// </summary>
        public const string IDS_DownSwitchOff = "IDS_DownSwitchOff";

        /// <summary>
        /// Abstracted Text Definition: "Down Switch Off Threshold"
        /// </summary>
        public const string IDS_DownSwitchOffThreshold = "IDS_DownSwitchOffThreshold";

        /// <summary>
        /// Abstracted Text Definition: "Down Switch On"
        /// </summary>
        public const string IDS_DownSwitchOn = "IDS_DownSwitchOn";

        /// <summary>
        /// Abstracted Text Definition: "Down Switch On Threshold"
        /// </summary>
        public const string IDS_DownSwitchOnThreshold = "IDS_DownSwitchOnThreshold";

        /// <summary>
        /// The IDS_DoYouReally... and IDS_DoYouWantToDelete... keys are independent entries.
        /// IDS_DoYouWantToDelete2 further down is not a variant formed from this one.
        /// </summary>
        public const string IDS_DoYouReallyWantToReset = "IDS_DoYouReallyWantToReset";

        public const string IDS_DoYouReallyWantToSetAllValues = "IDS_DoYouReallyWantToSetAllValues";

        /// <summary>
        /// IDS_DoYouWantToDelete and IDS_DoYouWantToDelete2 are separate keys, even though
        /// IDS_DeleteQuestion above also exists for a delete prompt.
        /// </summary>
        public const string IDS_DoYouWantToDelete = "IDS_DoYouWantToDelete";

        public const string IDS_DoYouWantToDelete2 = "IDS_DoYouWantToDelete2";

        /// <summary>
        /// IDS_DurationTest is apart from the IDS_DurationTest... status keys that follow; the
        /// longer keys are full keys, not this one plus a suffix.
        /// </summary>
        public const string IDS_DurationTest = "IDS_DurationTest";

        /// <summary>
        /// Abstracted Text Definition: "Battery duration test done and result valid"
        /// </summary>
        public const string IDS_DurationTestDoneAndResultValid = "IDS_DurationTestDoneAndResultValid";

        /// <summary>
        /// Abstracted Text Definition: "Duration test failed"
        /// </summary>
        public const string IDS_DurationTestFailed = "IDS_DurationTestFailed";

        /// <summary>
        /// Abstracted Text Definition: "Duration test interval"
        /// </summary>
        public const string IDS_DurationTestInterval = "IDS_DurationTestInterval";

        /// <summary>
        /// Abstracted Text Definition: "Duration test is in progress"
        /// </summary>
        public const string IDS_DurationTestIsInProgress = "IDS_DurationTestIsInProgress";

        /// <summary>
        /// Abstracted Text Definition: "Duration test Max. delay time exceeded"
        /// </summary>
        public const string IDS_DurationTestMaxDelayExceeded = "IDS_DurationTestMaxDelayExceeded";

        /// <summary>
        /// Abstracted Text Definition: "Duration test request pending"
        /// </summary>
        public const string IDS_DurationTestRequestPending = "IDS_DurationTestRequestPending";

        /// <summary>
        /// Abstracted Text Definition: "Duration test result"
        /// </summary>
        public const string IDS_DurationTestResult = "IDS_DurationTestResult";

        /// <summary>
        /// Abstracted Text Definition: "Plugin: Action can only contain one regulation"
        /// </summary>
        public const string IDS_E_ActionOnlyOneRegulation = "IDS_E_ActionOnlyOneRegulation";

        /// <summary>
        /// Abstracted Text Definition: "Please configure the gear and compile it before sending"
        /// </summary>
        public const string IDS_E_ConfigurationNotSend = "IDS_E_ConfigurationNotSend";

        /// <summary>
        /// Abstracted Text Definition: "Controller start error"
        /// </summary>
        public const string IDS_E_ControllerStart = "IDS_E_ControllerStart";

        /// <summary>
        /// Abstracted Text Definition: "Controller stop error"
        /// </summary>
        public const string IDS_E_ControllerStop = "IDS_E_ControllerStop";

        /// <summary>
        /// Abstracted Text Definition: "Selected gear does not support dimming"
        /// </summary>
        public const string IDS_E_DeviceNotDimmable = "IDS_E_DeviceNotDimmable";

        /// <summary>
        /// Abstracted Text Definition: "Directory does not exist"
        /// </summary>
        public const string IDS_E_DirectoryDoesNotExist = "IDS_E_DirectoryDoesNotExist";

        /// <summary>
        /// Abstracted Text Definition: "Disk error - Invalid data on disk"
        /// </summary>
        public const string IDS_E_DiskInvalidData = "IDS_E_DiskInvalidData";

        /// <summary>
        /// Abstracted Text Definition: "Disk error - Invalid size of data on disk"
        /// </summary>
        public const string IDS_E_DiskInvalidSize = "IDS_E_DiskInvalidSize";

        /// <summary>
        /// Abstracted Text Definition: "Disk error - Invalid disk type"
        /// </summary>
        public const string IDS_E_DiskInvalidType = "IDS_E_DiskInvalidType";

        /// <summary>
        /// Abstracted Text Definition: "Disk error - Version of file is newer than supported"
        /// </summary>
        public const string IDS_E_DiskVersionNewer = "IDS_E_DiskVersionNewer";

        /// <summary>
        /// The IDS_E_ prefix is part of the key text like any other character. These file error
        /// keys must keep it, or they name different entries.
        /// </summary>
        public const string IDS_E_FileNotExist = "IDS_E_FileNotExist";

        public const string IDS_E_FileRead = "IDS_E_FileRead";

        public const string IDS_E_FileWrite = "IDS_E_FileWrite";

        /// <summary>
        /// Abstracted Text Definition: "Plugin: Function can only contain one regulation"
        /// </summary>
        public const string IDS_E_FunctionOnlyOneRegulation = "IDS_E_FunctionOnlyOneRegulation";

        /// <summary>
        /// Abstracted Text Definition: "Hotkey already used"
        /// </summary>
        public const string IDS_E_HotkeyAlreadyUsed = "IDS_E_HotkeyAlreadyUsed";

        /// <summary>
        /// IDS_E_HotkeyUnknown is apart from IDS_E_HotkeyAlreadyUsed above; each is looked up on
        /// its own.
        /// </summary>
        public const string IDS_E_HotkeyUnknown = "IDS_E_HotkeyUnknown";

        public const string IDS_E_InvalidFirmwareVersion = "IDS_E_InvalidFirmwareVersion";

        /// <summary>
        /// Abstracted Text Definition: "Invalid value"
        /// </summary>
        public const string IDS_E_InvalidValue = "IDS_E_InvalidValue";

        /// <summary>
        /// Abstracted Text Definition: "Lamp failure"
        /// </summary>
        public const string IDS_E_LampFailure = "IDS_E_LampFailure";

        /// <summary>
        /// Abstracted Text Definition: "Not all devices were found. Please check running applications."
        /// </summary>
        public const string IDS_E_NotAllDevicesFound = "IDS_E_NotAllDevicesFound";

        /// <summary>
        /// The value is a key like the rest; it holds no file name or path.
        /// </summary>
        public const string IDS_E_NotValidUpdateFile = "IDS_E_NotValidUpdateFile";

        /// <summary>
        /// Abstracted Text Definition: "Password of controller cannot be changed"
        /// </summary>
        public const string IDS_E_PasswordChange = "IDS_E_PasswordChange";

        /// <summary>
        /// Abstracted Text Definition: "Password of controller cannot be set"
        /// </summary>
        public const string IDS_E_PasswordSet = "IDS_E_PasswordSet";

        /// <summary>
        /// Abstracted Text Definition: "PIR action time too small - set value to >= 1sec"
        /// </summary>
        public const string IDS_E_PirActionTimeMin = "IDS_E_PirActionTimeMin";

        /// <summary>
        /// Abstracted Text Definition: "Receive Error"
        /// </summary>
        public const string IDS_E_ReceiveError = "IDS_E_ReceiveError";

        public const string IDS_E_StartingProcess = "IDS_E_StartingProcess";

        /// <summary>
        /// Abstracted Text Definition: "Time out"
        /// </summary>
        public const string IDS_E_Timeout = "IDS_E_Timeout";

        /// <summary>
        /// IDS_EBusDaliGateway is apart from IDS_EBusDaliGatewayDisplay below and
        /// IDS_SyrovioEBusDaliGateWay further down. The last one also spells "GateWay" with a
        /// capital W, so the three keys cannot be used in place of one another.
        /// </summary>
        public const string IDS_EBusDaliGateway = "IDS_EBusDaliGateway";

        /// <summary>
        /// Abstracted Text Definition: "ED165DALIKNX"
        /// </summary>
        public const string IDS_EBusDaliGatewayDisplay = "IDS_EBusDaliGatewayDisplay";

        /// <summary>
        /// Abstracted Text Definition: "ECG"
        /// </summary>
        public const string IDS_ECG = "IDS_ECG";

        /// <summary>
        /// Abstracted Text Definition: "Colour ECG"
        /// </summary>
        public const string IDS_EcgColour = "IDS_EcgColour";

        /// <summary>
        /// Abstracted Text Definition: "ECG with mix colour temperature"
        /// </summary>
        public const string IDS_EcgMixColourTemperature = "IDS_EcgMixColourTemperature";

        /// <summary>
        /// Abstracted Text Definition: "Colour ECGs"
        /// </summary>
        public const string IDS_EcgsColour = "IDS_EcgsColour";

        /// <summary>
        /// Abstracted Text Definition: "ECGs with mix colour temperature"
        /// </summary>
        public const string IDS_EcgsMixColourTemperature = "IDS_EcgsMixColourTemperature";

        /// <summary>
        /// Abstracted Text Definition:"Standard ECGs" 
        /// </summary>
        public const string IDS_EcgsStandard = "IDS_EcgsStandard";

        /// <summary>
        /// Abstracted Text Definition: "Switch ECGs"
        /// </summary>
        public const string IDS_EcgsSwitch = "IDS_EcgsSwitch";

        /// <summary>
        /// Abstracted Text Definition: "Standard ECG"
        /// </summary>
        public const string IDS_EcgStandard = "IDS_EcgStandard";

        /// <summary>
        /// Abstracted Text Definition: "Switch ECG"
        /// </summary>
        public const string IDS_EcgSwitch = "IDS_EcgSwitch";

        public const string IDS_Element = "IDS_Element";

        /// <summary>
        /// Abstracted Text Definition: "Emergency lamp failure"
        /// </summary>
        public const string IDS_EmergencyLampFailure = "IDS_EmergencyLampFailure";

        /// <summary>
        /// Abstracted Text Definition: "Emergency level"
        /// </summary>
        public const string IDS_EmergencyLevel = "IDS_EmergencyLevel";

        /// <summary>
        /// Abstracted Text Definition: "Emergency levels"
        /// </summary>
        public const string IDS_EmergencyLevels = "IDS_EmergencyLevels";

        /// <summary>
        /// Abstracted Text Definition: "Emergency light"
        /// </summary>
        public const string IDS_EmergencyLight = "IDS_EmergencyLight";

        /// <summary>
        /// Abstracted Text Definition: "Max emergency level"
        /// </summary>
        public const string IDS_EmergencyMaxLevel = "IDS_EmergencyMaxLevel";

        /// <summary>
        /// Abstracted Text Definition: "Min emergency level"
        /// </summary>
        public const string IDS_EmergencyMinLevel = "IDS_EmergencyMinLevel";

        /// <summary>
        /// Abstracted Text Definition: "Emergency mode"
        /// </summary>
        public const string IDS_EmergencyMode = "IDS_EmergencyMode";

        /// <summary>
        /// Abstracted Text Definition: "Emergency mode active"
        /// </summary>
        public const string IDS_EmergencyModeActive = "IDS_EmergencyModeActive";

        public const string IDS_EmergencyStatus = "IDS_EmergencyStatus";

        /// <summary>
        /// Abstracted Text Definition: "Enable"
        /// </summary>
        public const string IDS_Enable = "IDS_Enable";

        /// <summary>
        /// Abstracted Text Definition: "Enable current protector"
        /// </summary>
        public const string IDS_EnableCurrentProtector = "IDS_EnableCurrentProtector";

        /// <summary>
        /// Abstracted Text Definition: "Encoder"
        /// </summary>
        public const string IDS_Encoder = "IDS_Encoder";

        /// <summary>
        /// Abstracted Text Definition: "Encoders"
        /// </summary>
        public const string IDS_Encoders = "IDS_Encoders";

        public const string IDS_Endless = "IDS_Endless";

        public const string IDS_EnterNewName = "IDS_EnterNewName";

        /// <summary>
        /// Abstracted Text Definition: "Entry"
        /// </summary>
        public const string IDS_Entry = "IDS_Entry";

        /// <summary>
        /// Abstracted Text Definition: "Error"
        /// </summary>
        public const string IDS_Error = "IDS_Error";

        /// <summary>
        /// Abstracted Text Definition: "Error detection in hold off and reset time is running"
        /// </summary>
        public const string IDS_ErrorDetectionInHoldOff = "IDS_ErrorDetectionInHoldOff";

        /// <summary>
        /// Abstracted Text Definition: "Error hold off time"
        /// </summary>
        public const string IDS_ErrorHoldOffTime = "IDS_ErrorHoldOffTime";

        /// <summary>
        /// Abstracted Text Definition: "End User License Agreement"
        /// </summary>
        public const string IDS_EULA = "IDS_EULA";

        /// <summary>
        /// Despite the "FileName" suffix the value is only a lookup key, the member name itself,
        /// not a path.
        /// </summary>
        public const string IDS_EulaFileName = "IDS_EulaFileName";

        /// <summary>
        /// Abstracted Text Definition: "Event"
        /// </summary>
        public const string IDS_Event = "IDS_Event";

        /// <summary>
        /// Abstracted Text Definition: "Close"
        /// </summary>
        public const string IDS_EventClose = "IDS_EventClose";

        /// <summary>
        /// The event keys that follow each stand alone; the long-press variants with Left and Right
        /// in the name are separate entries.
        /// </summary>
        public const string IDS_EventDoublePress = "IDS_EventDoublePress";

        /// <summary>
        /// Abstracted Text Definition: "Lamp failure any detected"
        /// </summary>
        public const string IDS_EventLampFailureAnyDetected = "IDS_EventLampFailureAnyDetected";

        /// <summary>
        /// Abstracted Text Definition: "Lamp failure last port disappeared"
        /// </summary>
        public const string IDS_EventLampFailureLast_Disappeared = "IDS_EventLampFailureLast_Disappeared";

        /// <summary>
        /// Abstracted Text Definition: "Lamp failure port A detected"
        /// </summary>
        public const string IDS_EventLampFailurePortA_Detected = "IDS_EventLampFailurePortA_Detected";

        /// <summary>
        /// Abstracted Text Definition: "Lamp failure port A disappeared"
        /// </summary>
        public const string IDS_EventLampFailurePortA_Disappeared = "IDS_EventLampFailurePortA_Disappeared";

        /// <summary>
        /// Abstracted Text Definition: "Lamp failure port B detected"
        /// </summary>
        public const string IDS_EventLampFailurePortB_Detected = "IDS_EventLampFailurePortB_Detected";

        /// <summary>
        /// Abstracted Text Definition: "Lamp failure port B disappeared"
        /// </summary>
        public const string IDS_EventLampFailurePortB_Disappeared = "IDS_EventLampFailurePortB_Disappeared";

        /// <summary>
        /// Abstracted Text Definition: "Lamp failure port C detected"
        /// </summary>
        public const string IDS_EventLampFailurePortC_Detected = "IDS_EventLampFailurePortC_Detected";

        /// <summary>
        /// Abstracted Text Definition: "Lamp failure port C disappeared"
        /// </summary>
        public const string IDS_EventLampFailurePortC_Disappeared = "IDS_EventLampFailurePortC_Disappeared";

        /// <summary>
        /// Abstracted Text Definition: "Lamp failure port D detected"
        /// </summary>
        public const string IDS_EventLampFailurePortD_Detected = "IDS_EventLampFailurePortD_Detected";

        /// <summary>
        /// Abstracted Text Definition: "Lamp failure port D disappeared"
        /// </summary>
        public const string IDS_EventLampFailurePortD_Disappeared = "IDS_EventLampFailurePortD_Disappeared";

        public const string IDS_EventLeftLongPress = "IDS_EventLeftLongPress";

        /// <summary>
        /// Abstracted Text Definition: "Light level"
        /// </summary>
        public const string IDS_EventLightLevel = "IDS_EventLightLevel";

        /// <summary>
        /// Abstracted Text Definition: "False"
        /// </summary>
        public const string IDS_EventLogic_False = "IDS_EventLogic_False";

        /// <summary>
        /// Abstracted Text Definition: "True"
        /// </summary>
        public const string IDS_EventLogic_True = "IDS_EventLogic_True";

        /// <summary>
        /// Abstracted Text Definition: "Long press"
        /// </summary>
        public const string IDS_EventLongPress = "IDS_EventLongPress";

        /// <summary>
        /// Abstracted Text Definition: "Movement"
        /// </summary>
        public const string IDS_EventMovement = "IDS_EventMovement";

        /// <summary>
        /// Abstracted Text Definition: "Open"
        /// </summary>
        public const string IDS_EventOpen = "IDS_EventOpen";

        public const string IDS_EventRightLongPress = "IDS_EventRightLongPress";

        public const string IDS_Events = "IDS_Events";

        /// <summary>
        /// Abstracted Text Definition: "Short Press"
        /// </summary>
        public const string IDS_EventShortPress = "IDS_EventShortPress";

        /// <summary>
        /// Abstracted Text Definition: "Short press down"
        /// </summary>
        public const string IDS_EventShortPressDown = "IDS_EventShortPressDown";

        /// <summary>
        /// Abstracted Text Definition: "Short press up"
        /// </summary>
        public const string IDS_EventShortPressUp = "IDS_EventShortPressUp";

        /// <summary>
        /// Abstracted Text Definition: "Time"
        /// </summary>
        public const string IDS_EventTime = "IDS_EventTime";

        /// <summary>
        /// Abstracted Text Definition: "Timer"
        /// </summary>
        public const string IDS_EventTimer = "IDS_EventTimer";

        /// <summary>
        /// Abstracted Text Definition: "Timer switch close"
        /// </summary>
        public const string IDS_EventTimerSwitchClose = "IDS_EventTimerSwitchClose";

        /// <summary>
        /// Abstracted Text Definition: "Timer switch open"
        /// </summary>
        public const string IDS_EventTimerSwitchOpen = "IDS_EventTimerSwitchOpen";

        /// <summary>
        /// Abstracted Text Definition: "Unknown"
        /// </summary>
        public const string IDS_EventUnknown = "IDS_EventUnknown";

        public const string IDS_EventValue = "IDS_EventValue";

        /// <summary>
        /// Abstracted Text Definition: "An error occurred while processing the request."
        /// </summary>
        public const string IDS_ExceptionOccurred = "IDS_ExceptionOccurred";

        /// <summary>
        /// Abstracted Text Definition: "Exit"
        /// </summary>
        public const string IDS_Exit = "IDS_Exit";

        public const string IDS_Expert = "IDS_Expert";

        public const string IDS_ExploreDiagnoseFilePath = "IDS_ExploreDiagnoseFilePath";

        /// <summary>
        /// Abstracted Text Definition: "Extended emergency mode active"
        /// </summary>
        public const string IDS_ExtendedEmergencyModeActive = "IDS_ExtendedEmergencyModeActive";

        public const string IDS_ExtendedSerialNumber = "IDS_ExtendedSerialNumber";

        /// <summary>
        /// Abstracted Text Definition: "Extended Settings"
        /// </summary>
        public const string IDS_ExtendedSettings = "IDS_ExtendedSettings";

        public const string IDS_ExtendedVersionNumber = "IDS_ExtendedVersionNumber";

        /// <summary>
        /// Abstracted Text Definition: "Fade in time"
        /// </summary>
        public const string IDS_FadeInTime = "IDS_FadeInTime";

        /// <summary>
        /// Abstracted Text Definition: "Fade is ready"
        /// </summary>
        public const string IDS_FadeIsReady = "IDS_FadeIsReady";

        /// <summary>
        /// Abstracted Text Definition: "Fade is running"
        /// </summary>
        public const string IDS_FadeIsRunning = "IDS_FadeIsRunning";

        /// <summary>
        /// Abstracted Text Definition: "Fade out time"
        /// </summary>
        public const string IDS_FadeOutTime = "IDS_FadeOutTime";

        /// <summary>
        /// Abstracted Text Definition: "Fade rate"
        /// </summary>
        public const string IDS_FadeRate = "IDS_FadeRate";

        /// <summary>
        /// Abstracted Text Definition: "Fade time"
        /// </summary>
        public const string IDS_FadeTime = "IDS_FadeTime";

        /// <summary>
        /// Abstracted Text Definition: "Fade Time 0"
        /// </summary>
        public const string IDS_FadeTime0 = "IDS_FadeTime0";

        /// <summary>
        /// Abstracted Text Definition: "Fade Time 1"
        /// </summary>
        public const string IDS_FadeTime1 = "IDS_FadeTime1";

        /// <summary>
        /// Abstracted Text Definition: "Fade Time 2"
        /// </summary>
        public const string IDS_FadeTime2 = "IDS_FadeTime2";

        public const string IDS_FailureStatus = "IDS_FailureStatus";

        public const string IDS_FeatureId = "IDS_FeatureId";

        public const string IDS_FeatureLevelKey = "IDS_FeatureLevelKey";

        public const string IDS_Features = "IDS_Features";

        /// <summary>
        /// Abstracted Text Definition: "File"
        /// </summary>
        public const string IDS_File = "IDS_File";

        /// <summary>
        /// The value is a key, not a file-dialog filter pattern. Whatever text it resolves to comes
        /// from the translation entry.
        /// </summary>
        public const string IDS_FileReportFilter = "IDS_FileReportFilter";

        /// <summary>
        /// Abstracted Text Definition: "Firmware (*.bin)|*.bin|All files (*.*)|*.*"
        /// </summary>
        public const string IDS_Filter_FirmwareBin = "IDS_Filter_FirmwareBin";

        /// <summary>
        /// Like IDS_Filter_FirmwareBin above, this holds a key, not the filter string itself.
        /// </summary>
        public const string IDS_Filter_FirmwareUpdate = "IDS_Filter_FirmwareUpdate";

        public const string IDS_FinishUnitAssignment = "IDS_FinishUnitAssignment";

        public const string IDS_Firmware_Open = "IDS_Firmware_Open";

        /// <summary>
        /// IDS_FirmwareActualRequired and IDS_FirmwareNotRequiredVersion further down are separate
        /// entries.
        /// </summary>
        public const string IDS_FirmwareActualRequired = "IDS_FirmwareActualRequired";

        /// <summary>
        /// Abstracted Text Definition: "Firmware File 1"
        /// </summary>
        public const string IDS_FirmwareFile1 = "IDS_FirmwareFile1";

        /// <summary>
        /// Abstracted Text Definition: "Firmware File 2"
        /// </summary>
        public const string IDS_FirmwareFile2 = "IDS_FirmwareFile2";

        /// <summary>
        /// Abstracted Text Definition: "Firmware File 3"
        /// </summary>
        public const string IDS_FirmwareFile3 = "IDS_FirmwareFile3";

        /// <summary>
        /// Abstracted Text Definition: "Firmware File 4"
        /// </summary>
        public const string IDS_FirmwareFile4 = "IDS_FirmwareFile4";

        /// <summary>
        /// Abstracted Text Definition: "Firmware File 5"
        /// </summary>
        public const string IDS_FirmwareFile5 = "IDS_FirmwareFile5";

        /// <summary>
        /// IDS_FirmwareFiles is apart from the numbered IDS_FirmwareFile1..5 keys above; the plural
        /// does not refer to them.
        /// </summary>
        public const string IDS_FirmwareFiles = "IDS_FirmwareFiles";

        public const string IDS_FirmwareNotRequiredVersion = "IDS_FirmwareNotRequiredVersion";

        /// <summary>
        /// Abstracted Text Definition: "Firmware update"
        /// </summary>
        public const string IDS_FirmwareUpdate = "IDS_FirmwareUpdate";

        /// <summary>
        /// The firmware update keys from here to IDS_FirmwareWrongHardware are each independent
        /// entries. The Error, Finished, Info and Warning suffixes are fixed parts of the keys.
        /// </summary>
        public const string IDS_FirmwareUpdateError = "IDS_FirmwareUpdateError";

        public const string IDS_FirmwareUpdateFinished = "IDS_FirmwareUpdateFinished";

        public const string IDS_FirmwareUpdateInfo = "IDS_FirmwareUpdateInfo";

        public const string IDS_FirmwareUpdateWarning = "IDS_FirmwareUpdateWarning";

        public const string IDS_FirmwareVersionTooNew = "IDS_FirmwareVersionTooNew";

        public const string IDS_FirmwareVersionTooOld = "IDS_FirmwareVersionTooOld";

        public const string IDS_FirmwareWrongHardware = "IDS_FirmwareWrongHardware";

        /// <summary>
        /// Abstracted Text Definition: "FLEXCON sensor room"
        /// </summary>
        public const string IDS_FlexconRoom = "IDS_FlexconRoom";

        /// <summary>
        /// Abstracted Text Definition: "Fluorescent lamp"
        /// </summary>
        public const string IDS_FluorescentLamp = "IDS_FluorescentLamp";

        /// <summary>
        /// Abstracted Text Definition: "Forward"
        /// </summary>
        public const string IDS_Forward = "IDS_Forward";

        /// <summary>
        /// Abstracted Text Definition: "Found"
        /// </summary>
        public const string IDS_Found = "IDS_Found";

        /// <summary>
        /// Abstracted Text Definition: "Found %d ballasts"
        /// </summary>
        public const string IDS_FoundBallast = "IDS_FoundBallast";

        /// <summary>
        /// Abstracted Text Definition: "Found %d Ballasts"
        /// </summary>
        public const string IDS_FoundBallasts = "IDS_FoundBallasts";

        /// <summary>
        /// Abstracted Text Definition: "Found %d couplers"
        /// </summary>
        public const string IDS_FoundCoupler = "IDS_FoundCoupler";

        /// <summary>
        /// Abstracted Text Definition: "Found %d Couplers"
        /// </summary>
        public const string IDS_FoundCouplers = "IDS_FoundCouplers";

        /// <summary>
        /// Abstracted Text Definition: "Found %d unit(s)!\nNow you can identify each unit by pushing any button attached to it."
        /// </summary>
        public const string IDS_FoundUnit = "IDS_FoundUnit";

        /// <summary>
        /// Each weekday has a full key and a "Short" key, and both entries must exist when both are
        /// used.
        /// </summary>
        public const string IDS_Friday = "IDS_Friday";

        /// <summary>
        /// The "Short" suffix is part of the key text, not an argument that shortens the IDS_Friday
        /// text at run time.
        /// </summary>
        public const string IDS_FridayShort = "IDS_FridayShort";

        public const string IDS_From = "IDS_From";

        public const string IDS_Function = "IDS_Function";

        /// <summary>
        /// Abstracted Text Definition: "Function with more than 16 gears not supported; please remove gears or create further function"
        /// </summary>
        public const string IDS_FunctionMoreThan16 = "IDS_FunctionMoreThan16";

        /// <summary>
        /// Abstracted Text Definition: "Functions"
        /// </summary>
        public const string IDS_Functions = "IDS_Functions";

        /// <summary>
        /// Abstracted Text Definition: "Function test"
        /// </summary>
        public const string IDS_FunctionTest = "IDS_FunctionTest";

        public const string IDS_FunctionTestDoneAndResultValid = "IDS_FunctionTestDoneAndResultValid";

        /// <summary>
        /// Abstracted Text Definition: "Function test failed"
        /// </summary>
        public const string IDS_FunctionTestFailed = "IDS_FunctionTestFailed";

        /// <summary>
        /// Abstracted Text Definition: "Function test interval"
        /// </summary>
        public const string IDS_FunctionTestInterval = "IDS_FunctionTestInterval";

        /// <summary>
        /// Abstracted Text Definition: "Function test is in progress"
        /// </summary>
        public const string IDS_FunctionTestIsInProgress = "IDS_FunctionTestIsInProgress";

        /// <summary>
        /// Abstracted Text Definition: "Function test max. delay time exceeded"
        /// </summary>
        public const string IDS_FunctionTestMaxDelayExceeded = "IDS_FunctionTestMaxDelayExceeded";

        /// <summary>
        /// Abstracted Text Definition: "Function test request pending"
        /// </summary>
        public const string IDS_FunctionTestRequestPending = "IDS_FunctionTestRequestPending";

        /// <summary>
        /// Abstracted Text Definition: "Firmware Version"
        /// </summary>
        public const string IDS_FWVersion = "IDS_FWVersion";

        /// <summary>
        /// IDS_Gateway is apart from the gateway device keys such as IDS_EBusDaliGateway.
        /// </summary>
        public const string IDS_Gateway = "IDS_Gateway";

        /// <summary>
        /// IDS_GearReadyToCommunicate and IDS_ControlGearReadyToCommunicate are two separate keys;
        /// they are not aliases.
        /// </summary>
        public const string IDS_GearReadyToCommunicate = "IDS_GearReadyToCommunicate";

        /// <summary>
        /// Abstracted Text Definition: "Gear state"
        /// </summary>
        public const string IDS_GearState = "IDS_GearState";

        public const string IDS_General = "IDS_General";

        /// <summary>
        /// Abstracted Text Definition: "Geometry"
        /// </summary>
        public const string IDS_Geometry = "IDS_Geometry";

        /// <summary>
        /// Abstracted Text Definition: "Geometry measurement"
        /// </summary>
        public const string IDS_GeometryMeasurementFinished = "IDS_GeometryMeasurementFinished";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 12T"
        /// </summary>
        public const string IDS_GlassTouch_12T = "IDS_GlassTouch_12T";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 12T bottom"
        /// </summary>
        public const string IDS_GlassTouch_12T_Bottom = "IDS_GlassTouch_12T_Bottom";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 12T left 1"
        /// </summary>
        public const string IDS_GlassTouch_12T_Left_1 = "IDS_GlassTouch_12T_Left_1";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 12T left 2"
        /// </summary>
        public const string IDS_GlassTouch_12T_Left_2 = "IDS_GlassTouch_12T_Left_2";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 12T left 3"
        /// </summary>
        public const string IDS_GlassTouch_12T_Left_3 = "IDS_GlassTouch_12T_Left_3";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 12T left 4"
        /// </summary>
        public const string IDS_GlassTouch_12T_Left_4 = "IDS_GlassTouch_12T_Left_4";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 12T left 5"
        /// </summary>
        public const string IDS_GlassTouch_12T_Left_5 = "IDS_GlassTouch_12T_Left_5";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 12T left 6"
        /// </summary>
        public const string IDS_GlassTouch_12T_Left_6 = "IDS_GlassTouch_12T_Left_6";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 12T right 1"
        /// </summary>
        public const string IDS_GlassTouch_12T_Right_1 = "IDS_GlassTouch_12T_Right_1";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 12T right 2"
        /// </summary>
        public const string IDS_GlassTouch_12T_Right_2 = "IDS_GlassTouch_12T_Right_2";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 12T right 3"
        /// </summary>
        public const string IDS_GlassTouch_12T_Right_3 = "IDS_GlassTouch_12T_Right_3";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 12T right 4"
        /// </summary>
        public const string IDS_GlassTouch_12T_Right_4 = "IDS_GlassTouch_12T_Right_4";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 12T right 5"
        /// </summary>
        public const string IDS_GlassTouch_12T_Right_5 = "IDS_GlassTouch_12T_Right_5";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 12T right 6"
        /// </summary>
        public const string IDS_GlassTouch_12T_Right_6 = "IDS_GlassTouch_12T_Right_6";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 6T"
        /// </summary>
        public const string IDS_GlassTouch_6T = "IDS_GlassTouch_6T";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 6T bottom"
        /// </summary>
        public const string IDS_GlassTouch_6T_Bottom = "IDS_GlassTouch_6T_Bottom";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 6T left 1"
        /// </summary>
        public const string IDS_GlassTouch_6T_Left_1 = "IDS_GlassTouch_6T_Left_1";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 6T left 2"
        /// </summary>
        public const string IDS_GlassTouch_6T_Left_2 = "IDS_GlassTouch_6T_Left_2";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 6T left 3"
        /// </summary>
        public const string IDS_GlassTouch_6T_Left_3 = "IDS_GlassTouch_6T_Left_3";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 6T right 1"
        /// </summary>
        public const string IDS_GlassTouch_6T_Right_1 = "IDS_GlassTouch_6T_Right_1";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 6T right 2"
        /// </summary>
        public const string IDS_GlassTouch_6T_Right_2 = "IDS_GlassTouch_6T_Right_2";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 6T right 3"
        /// </summary>
        public const string IDS_GlassTouch_6T_Right_3 = "IDS_GlassTouch_6T_Right_3";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 6TR"
        /// </summary>
        public const string IDS_GlassTouch_6TR = "IDS_GlassTouch_6TR";

        /// <summary>
        /// Abstracted Text Definition: "GlassTouch 6TR top 1"
        /// </summary>
        public const string IDS_GlassTouch_6TR_Top = "IDS_GlassTouch_6TR_Top";

        /// <summary>
        /// Abstracted Text Definition: "Global Value Marker"
        /// </summary>
        public const string IDS_GloableValueMarker = "IDS_GloableValueMarker";

        /// <summary>
        /// Abstracted Text Definition: "Global Setting"
        /// </summary>
        public const string IDS_GlobalSetting = "IDS_GlobalSetting";

        /// <summary>
        /// Abstracted Text Definition: "Goto Action"
        /// </summary>
        public const string IDS_GotoAction = "IDS_GotoAction";

        /// <summary>
        /// Abstracted Text Definition: "Goto Last Level"
        /// </summary>
        public const string IDS_GotoLastLevel = "IDS_GotoLastLevel";

        /// <summary>
        /// Abstracted Text Definition: "Goto Light Level"
        /// </summary>
        public const string IDS_GotoLightLevel = "IDS_GotoLightLevel";

        /// <summary>
        /// Abstracted Text Definition: "Goto Max Level"
        /// </summary>
        public const string IDS_GotoMaxLevel = "IDS_GotoMaxLevel";

        /// <summary>
        /// Abstracted Text Definition: "Goto Min Level"
        /// </summary>
        public const string IDS_GotoMinLevel = "IDS_GotoMinLevel";

        /// <summary>
        /// Abstracted Text Definition: "Goto Scene"
        /// </summary>
        public const string IDS_GotoScene = "IDS_GotoScene";

        /// <summary>
        /// Abstracted Text Definition: "Goto stored Light Level"
        /// </summary>
        public const string IDS_GotoStoredLightLevel = "IDS_GotoStoredLightLevel";

        /// <summary>
        /// Abstracted Text Definition: "Group"
        /// </summary>
        public const string IDS_Group = "IDS_Group";

        /// <summary>
        /// The IDS_Group... result keys from here to IDS_GroupSelectionFailed are independent
        /// entries.
        /// </summary>
        public const string IDS_GroupAddSucceeded = "IDS_GroupAddSucceeded";

        public const string IDS_GroupMoreThanOnePir = "IDS_GroupMoreThanOnePir";

        public const string IDS_GroupMoreThanOneRegulation = "IDS_GroupMoreThanOneRegulation";

        public const string IDS_GroupRemoveSucceeded = "IDS_GroupRemoveSucceeded";

        /// <summary>
        /// Abstracted Text Definition: "Groups"
        /// </summary>
        public const string IDS_Groups = "IDS_Groups";

        public const string IDS_GroupSelectionFailed = "IDS_GroupSelectionFailed";

        /// <summary>
        /// IDS_GTIN and IDS_GTIN_short form a pair of separate keys.
        /// </summary>
        public const string IDS_GTIN = "IDS_GTIN";

        /// <summary>
        /// This key is written "_short" in lower case, unlike "_Short" in IDS_KnxDevice_Short. The
        /// value must keep this exact spelling to match its entry.
        /// </summary>
        public const string IDS_GTIN_short = "IDS_GTIN_short";

        /// <summary>
        /// Abstracted Text Definition: "Halogen lamp"
        /// </summary>
        public const string IDS_HalogenLamp = "IDS_HalogenLamp";

        /// <summary>
        /// Abstracted Text Definition: "Hardware"
        /// </summary>
        public const string IDS_Hardware = "IDS_Hardware";

        /// <summary>
        /// Abstracted Text Definition: "Magic"
        /// </summary>
        public const string IDS_HardwareMagic = "IDS_HardwareMagic";

        /// <summary>
        /// Abstracted Text Definition: "Magic v2"
        /// </summary>
        public const string IDS_HardwareMagicv2 = "IDS_HardwareMagicv2";

        /// <summary>
        /// Abstracted Text Definition: "Professional 4 Ports with 256MB Memory"
        /// </summary>
        public const string IDS_HardwareProfessional4Ports256MB = "IDS_HardwareProfessional4Ports256MB";

        /// <summary>
        /// Abstracted Text Definition: "Professional 4 Ports with 512MB Memory"
        /// </summary>
        public const string IDS_HardwareProfessional4Ports512MB = "IDS_HardwareProfessional4Ports512MB";

        /// <summary>
        /// Abstracted Text Definition: "Professional 4 Ports with 512MB Memory and real time clock"
        /// </summary>
        public const string IDS_HardwareProfessional4Ports512RTC = "IDS_HardwareProfessional4Ports512RTC";

        /// <summary>
        /// Abstracted Text Definition: "Hardwired Inhibit is active"
        /// </summary>
        public const string IDS_HardwiredInhibitIsActive = "IDS_HardwiredInhibitIsActive";

        /// <summary>
        /// Abstracted Text Definition: "Hardwired Inhibit supported"
        /// </summary>
        public const string IDS_HardwiredInhibitSupported = "IDS_HardwiredInhibitSupported";

        /// <summary>
        /// Abstracted Text Definition: "Hardwired Switch is ON"
        /// </summary>
        public const string IDS_HardwiredSwitchIsOn = "IDS_HardwiredSwitchIsOn";

        /// <summary>
        /// Abstracted Text Definition: "Help"
        /// </summary>
        public const string IDS_Help = "IDS_Help";

        /// <summary>
        /// Abstracted Text Definition: "Hide"
        /// </summary>
        public const string IDS_Hide = "IDS_Hide";

        /// <summary>
        /// Abstracted Text Definition: "High Bay Lightsensor"
        /// </summary>
        public const string IDS_HighBayLightsensor = "IDS_HighBayLightsensor";

        /// <summary>
        /// Abstracted Text Definition: "High Bay PB"
        /// </summary>
        public const string IDS_HighBayPb = "IDS_HighBayPb";

        /// <summary>
        /// Abstracted Text Definition: "High Bay PB A"
        /// </summary>
        public const string IDS_HighBayPB_A = "IDS_HighBayPB_A";

        /// <summary>
        /// Abstracted Text Definition: "High Bay PB B"
        /// </summary>
        public const string IDS_HighBayPB_B = "IDS_HighBayPB_B";

        /// <summary>
        /// Abstracted Text Definition: "High Bay PB C"
        /// </summary>
        public const string IDS_HighBayPB_C = "IDS_HighBayPB_C";

        /// <summary>
        /// Abstracted Text Definition: "High Bay PB D"
        /// </summary>
        public const string IDS_HighBayPB_D = "IDS_HighBayPB_D";

        /// <summary>
        /// Abstracted Text Definition: "High Bay Sensor"
        /// </summary>
        public const string IDS_HighBaySensor = "IDS_HighBaySensor";

        /// <summary>
        /// Abstracted Text Definition: "High Bay Sensor Coupler"
        /// </summary>
        public const string IDS_HighBaySensorCoupler = "IDS_HighBaySensorCoupler";

        /// <summary>
        /// Abstracted Text Definition: "High Bay Sensor PB"
        /// </summary>
        public const string IDS_HighBaySensorPB = "IDS_HighBaySensorPB";

        /// <summary>
        /// Abstracted Text Definition: "High Current Pulse mode"
        /// </summary>
        public const string IDS_HighCurrentPulseMode = "IDS_HighCurrentPulseMode";

        /// <summary>
        /// Abstracted Text Definition: "High Current Pulse mode is active"
        /// </summary>
        public const string IDS_HighCurrentPulseModeIsActive = "IDS_HighCurrentPulseModeIsActive";

        /// <summary>
        /// Abstracted Text Definition: "Hint"
        /// </summary>
        public const string IDS_Hint = "IDS_Hint";

        /// <summary>
        /// Abstracted Text Definition: "Hold Time 0"
        /// </summary>
        public const string IDS_HoldTime0 = "IDS_HoldTime0";

        /// <summary>
        /// Abstracted Text Definition: "Hold Time 1"
        /// </summary>
        public const string IDS_HoldTime1 = "IDS_HoldTime1";

        /// <summary>
        /// Abstracted Text Definition: "Hold Time 2"
        /// </summary>
        public const string IDS_HoldTime2 = "IDS_HoldTime2";

        /// <summary>
        /// Abstracted Text Definition: "Homepage..."
        /// </summary>
        public const string IDS_Homepage = "IDS_Homepage";

        /// <summary>
        /// Abstracted Text Definition: "SYROVIO homepage"
        /// </summary>
        public const string IDS_HomepageSyrovio = "IDS_HomepageSyrovio";

        /// <summary>
        /// Abstracted Text Definition: "SYROVIO Software Download Homepages"
        /// </summary>
        public const string IDS_HomepageSyrovioSoftware = "IDS_HomepageSyrovioSoftware";

        /// <summary>
        /// Abstracted Text Definition: "Hours"
        /// </summary>
        public const string IDS_Hours = "IDS_Hours";

        /// <summary>
        /// Abstracted Text Definition: "ID already exists"
        /// </summary>
        public const string IDS_IDAlreadyExists = "IDS_IDAlreadyExists";

        /// <summary>
        /// Abstracted Text Definition: "Identification active"
        /// </summary>
        public const string IDS_IdentificationActive = "IDS_IdentificationActive";

        /// <summary>
        /// Abstracted Text Definition: "Ignition time out"
        /// </summary>
        public const string IDS_IgnitionTimeOut = "IDS_IgnitionTimeOut";

        /// <summary>
        /// IDS_Ignore sits with IDS_Retry and IDS_Abort as separate keys; each needs its own entry.
        /// </summary>
        public const string IDS_Ignore = "IDS_Ignore";

        /// <summary>
        /// Abstracted Text Definition: "Enter illuminance meter value"
        /// </summary>
        public const string IDS_IlluminancemeterValue = "IDS_IlluminancemeterValue";

        public const string IDS_Import = "IDS_Import";

        /// <summary>
        /// Abstracted Text Definition: "Incandescent lamp"
        /// </summary>
        public const string IDS_IncandescentLamp = "IDS_IncandescentLamp";

        /// <summary>
        /// Abstracted Text Definition: "Individual setting"
        /// </summary>
        public const string IDS_IndividualSetting = "IDS_IndividualSetting";

        /// <summary>
        /// Abstracted Text Definition: "Info available"
        /// </summary>
        public const string IDS_InfoAvailable = "IDS_InfoAvailable";

        /// <summary>
        /// Abstracted Text Definition: "Information"
        /// </summary>
        public const string IDS_Information = "IDS_Information";

        public const string IDS_Inhibit = "IDS_Inhibit";

        /// <summary>
        /// Abstracted Text Definition: "Inhibit mode"
        /// </summary>
        public const string IDS_InhibitMode = "IDS_InhibitMode";

        public const string IDS_InitialState = "IDS_InitialState";

        public const string IDS_InitSearch = "IDS_InitSearch";

        /// <summary>
        /// Abstracted Text Definition: "Inputs"
        /// </summary>
        public const string IDS_Inputs = "IDS_Inputs";

        /// <summary>
        /// Abstracted Text Definition: "Installed .NET versions"
        /// </summary>
        public const string IDS_InstalledDotNetVersions = "IDS_InstalledDotNetVersions";

        /// <summary>
        /// Abstracted Text Definition: "Integral emergency control gear"
        /// </summary>
        public const string IDS_IntegralEmergencyControlGear = "IDS_IntegralEmergencyControlGear";

        /// <summary>
        /// Abstracted Text Definition: "Internal Pull-Up"
        /// </summary>
        public const string IDS_InternalPullUp = "IDS_InternalPullUp";

        /// <summary>
        /// Abstracted Text Definition: "Internal Pull-Up ON"
        /// </summary>
        public const string IDS_InternalPullUpOn = "IDS_InternalPullUpOn";

        /// <summary>
        /// Abstracted Text Definition: "Internal Pull-Up is selectable"
        /// </summary>
        public const string IDS_InternalPullUpSelectable = "IDS_InternalPullUpSelectable";

        /// <summary>
        /// Abstracted Text Definition: "Invalid"
        /// </summary>
        public const string IDS_Invalid = "IDS_Invalid";

        /// <summary>
        /// Abstracted Text Definition: "KNX"
        /// </summary>
        public const string IDS_Knx = "IDS_Knx";

        /// <summary>
        /// IDS_KnxDevice, IDS_KnxDevice_Short and IDS_KnxDevices are three entries. Here the short
        /// form is joined with an underscore and a capital S.
        /// </summary>
        public const string IDS_KnxDevice = "IDS_KnxDevice";

        public const string IDS_KnxDevice_Short = "IDS_KnxDevice_Short";

        public const string IDS_KnxDevices = "IDS_KnxDevices";

        /// <summary>
        /// Abstracted Text Definition: "Lamp emergency time"
        /// </summary>
        public const string IDS_LampEmergencyTime = "IDS_LampEmergencyTime";

        /// <summary>
        /// Abstracted Text Definition: "Lamp failure"
        /// </summary>
        public const string IDS_LampFailure = "IDS_LampFailure";

        /// <summary>
        /// Abstracted Text Definition: "Lamp failure report"
        /// </summary>
        public const string IDS_LampFailureReport = "IDS_LampFailureReport";

        /// <summary>
        /// Abstracted Text Definition: "Lamp failure resolved"
        /// </summary>
        public const string IDS_LampFailureResolved = "IDS_LampFailureResolved";

        /// <summary>
        /// Abstracted Text Definition: "Lamp is ON"
        /// </summary>
        public const string IDS_LampOn = "IDS_LampOn";

        /// <summary>
        /// Abstracted Text Definition: "Lamp Times"
        /// </summary>
        public const string IDS_LampTimes = "IDS_LampTimes";

        /// <summary>
        /// Abstracted Text Definition: "Lamp total operation time"
        /// </summary>
        public const string IDS_LampTotalOperationTime = "IDS_LampTotalOperationTime";

        /// <summary>
        /// Abstracted Text Definition: "Lamp voltage out of specification"
        /// </summary>
        public const string IDS_LampVoltageOutOfSpecification = "IDS_LampVoltageOutOfSpecification";

        /// <summary>
        /// Abstracted Text Definition: "Lamp voltage out of specification can be queried"
        /// </summary>
        public const string IDS_LampVoltageOutOfSpecificationCanBeQueried = "IDS_LampVoltageOutOfSpecificationCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "LAN"
        /// </summary>
        public const string IDS_LAN = "IDS_LAN";

        /// <summary>
        /// Abstracted Text Definition: "LAN channel input"
        /// </summary>
        public const string IDS_LanButton = "IDS_LanButton";

        /// <summary>
        /// Abstracted Text Definition: "LAN channel inputs"
        /// </summary>
        public const string IDS_LanButtons = "IDS_LanButtons";

        /// <summary>
        /// Abstracted Text Definition: "LAN devices shared"
        /// </summary>
        public const string IDS_LanDevicesShared = "IDS_LanDevicesShared";

        /// <summary>
        /// Abstracted Text Definition: "LAN device used"
        /// </summary>
        public const string IDS_LanDevicesUsed = "IDS_LanDevicesUsed";

        public const string IDS_Language = "IDS_Language";

        /// <summary>
        /// Abstracted Text Definition: "LAN Channel Input"
        /// </summary>
        public const string IDS_LanInput_Button = "IDS_LanInput_Button";

        /// <summary>
        /// Abstracted Text Definition: "LAN Input"
        /// </summary>
        public const string IDS_LanInput_Button_Short = "IDS_LanInput_Button_Short";

        /// <summary>
        /// Abstracted Text Definition: "LAN Input - remove all selections"
        /// </summary>
        public const string IDS_LanInputRemove = "IDS_LanInputRemove";

        /// <summary>
        /// Abstracted Text Definition: "LAN Inputs"
        /// </summary>
        public const string IDS_LanInputs = "IDS_LanInputs";

        /// <summary>
        /// Abstracted Text Definition: "LAN inputs shared"
        /// </summary>
        public const string IDS_LanInputsShared = "IDS_LanInputsShared";

        /// <summary>
        /// Abstracted Text Definition: "LAN inputs used"
        /// </summary>
        public const string IDS_LanInputsUsed = "IDS_LanInputsUsed";

        /// <summary>
        /// Abstracted Text Definition: "LAN Channel Output"
        /// </summary>
        public const string IDS_LanOutput_Button = "IDS_LanOutput_Button";

        /// <summary>
        /// Abstracted Text Definition: "LAN Output - remove all selections"
        /// </summary>
        public const string IDS_LanOutputRemove = "IDS_LanOutputRemove";

        /// <summary>
        /// Abstracted Text Definition: "LAN Outputs"
        /// </summary>
        public const string IDS_LanOutputs = "IDS_LanOutputs";

        /// <summary>
        /// Abstracted Text Definition: "Last Threshold Acted Upon"
        /// </summary>
        public const string IDS_LastThresholdActedUpon = "IDS_LastThresholdActedUpon";

        /// <summary>
        /// Abstracted Text Definition: "Leading edge mode is running"
        /// </summary>
        public const string IDS_LeadingEdgeModeRunning = "IDS_LeadingEdgeModeRunning";

        /// <summary>
        /// Abstracted Text Definition: "Leading only"
        /// </summary>
        public const string IDS_LeadingOnly = "IDS_LeadingOnly";

        /// <summary>
        /// Abstracted Text Definition: "Leading &Trailing"
        /// </summary>
        public const string IDS_LeadingTrailing = "IDS_LeadingTrailing";

        /// <summary>
        /// Abstracted Text Definition: "Led"
        /// </summary>
        public const string IDS_Led = "IDS_Led";

        /// <summary>
        /// Abstracted Text Definition: "LED module integrated"
        /// </summary>
        public const string IDS_LedModuleIntegrated = "IDS_LedModuleIntegrated";

        /// <summary>
        /// Abstracted Text Definition: "LED power supply integrated"
        /// </summary>
        public const string IDS_LedPowerSupplyIntegrated = "IDS_LedPowerSupplyIntegrated";

        /// <summary>
        /// Abstracted Text Definition: "Level"
        /// </summary>
        public const string IDS_Level = "IDS_Level";

        /// <summary>
        /// IDS_LevelType is apart from the IDS_LevelType... keys below, which name their own
        /// entries.
        /// </summary>
        public const string IDS_LevelType = "IDS_LevelType";

        /// <summary>
        /// Abstracted Text Definition: "Colour Temperature"
        /// </summary>
        public const string IDS_LevelTypeColorTemperature = "IDS_LevelTypeColorTemperature";

        /// <summary>
        /// Abstracted Text Definition: "RGB"
        /// </summary>
        public const string IDS_LevelTypeRGB = "IDS_LevelTypeRGB";

        /// <summary>
        /// Abstracted Text Definition: "Standard"
        /// </summary>
        public const string IDS_LevelTypeStandard = "IDS_LevelTypeStandard";

        public const string IDS_License = "IDS_License";

        /// <summary>
        /// Abstracted Text Definition: "Automatic by shortaddress"
        /// </summary>
        public const string IDS_LightCmdAutomatic = "IDS_LightCmdAutomatic";

        /// <summary>
        /// Abstracted Text Definition: "Manual by dalicmd file"
        /// </summary>
        public const string IDS_LightCmdManual = "IDS_LightCmdManual";

        /// <summary>
        /// Abstracted Text Definition: "Light Level"
        /// </summary>
        public const string IDS_LightLevel = "IDS_LightLevel";

        /// <summary>
        /// Abstracted Text Definition: "Light Level 0"
        /// </summary>
        public const string IDS_LightLevel0 = "IDS_LightLevel0";

        /// <summary>
        /// Abstracted Text Definition: "Light Level 1"
        /// </summary>
        public const string IDS_LightLevel1 = "IDS_LightLevel1";

        /// <summary>
        /// Abstracted Text Definition: "Light Level 2"
        /// </summary>
        public const string IDS_LightLevel2 = "IDS_LightLevel2";

        /// <summary>
        /// Abstracted Text Definition: "Lightlevel of additional light"
        /// </summary>
        public const string IDS_LightlevelAdditionalLight = "IDS_LightlevelAdditionalLight";

        /// <summary>
        /// Abstracted Text Definition: "Light level current"
        /// </summary>
        public const string IDS_LightLevelCurrent = "IDS_LightLevelCurrent";

        /// <summary>
        /// Abstracted Text Definition: "Light level fix"
        /// </summary>
        public const string IDS_LightLevelFix = "IDS_LightLevelFix";

        /// <summary>
        /// IDS_LightLevelMeasurementError and IDS_LightLevelMeasurementFinished are apart from the
        /// general IDS_Measurement... keys.
        /// </summary>
        public const string IDS_LightLevelMeasurementError = "IDS_LightLevelMeasurementError";

        public const string IDS_LightLevelMeasurementFinished = "IDS_LightLevelMeasurementFinished";

        /// <summary>
        /// Abstracted Text Definition: "Reduction due to over temperature can be queried"
        /// </summary>
        public const string IDS_LightLevelReductionDueToOverTemperatureCanBeQueried = "IDS_LightLevelReductionDueToOverTemperatureCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "Reduction due to thermal overload can be queried"
        /// </summary>
        public const string IDS_LightLevelReductionDueToThermalOverloadCanBeQueried = "IDS_LightLevelReductionDueToThermalOverloadCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "Lightsensor"
        /// </summary>
        public const string IDS_Lightsensor = "IDS_Lightsensor";

        /// <summary>
        /// Abstracted Text Definition: "Light sensor is used in different groups"
        /// </summary>
        public const string IDS_LightSensorInDifferentGroups = "IDS_LightSensorInDifferentGroups";

        /// <summary>
        /// Abstracted Text Definition: "Light sensor is used in regulation of this group or gear"
        /// </summary>
        public const string IDS_LightSensorInRegulation = "IDS_LightSensorInRegulation";

        /// <summary>
        /// Abstracted Text Definition: "Light sensor has an invalid state"
        /// </summary>
        public const string IDS_LightSensorInvalidState = "IDS_LightSensorInvalidState";

        /// <summary>
        /// Abstracted Text Definition: "Light sensor cannot be selected"
        /// </summary>
        public const string IDS_LightSensorNotSelected = "IDS_LightSensorNotSelected";

        /// <summary>
        /// Abstracted Text Definition: "Light sensor has more than one function"
        /// </summary>
        public const string IDS_LightSensorOnlyOneFunction = "IDS_LightSensorOnlyOneFunction";

        /// <summary>
        /// Abstracted Text Definition: "Light sensors"
        /// </summary>
        public const string IDS_LightSensors = "IDS_LightSensors";

        /// <summary>
        /// Abstracted Text Definition: "Light sensors used"
        /// </summary>
        public const string IDS_LightSensorsUsed = "IDS_LightSensorsUsed";

        /// <summary>
        /// IDS_LightSensorTooManyAdded is independent of the other IDS_LightSensor... keys.
        /// </summary>
        public const string IDS_LightSensorTooManyAdded = "IDS_LightSensorTooManyAdded";

        /// <summary>
        /// Abstracted Text Definition: "Limit ECG"
        /// </summary>
        public const string IDS_LimitEcg = "IDS_LimitEcg";

        /// <summary>
        /// Abstracted Text Definition: "Limit ECG Value"
        /// </summary>
        public const string IDS_LimitEcgValue = "IDS_LimitEcgValue";

        public const string IDS_LimitError = "IDS_LimitError";

        /// <summary>
        /// Abstracted Text Definition: "Line status invalid"
        /// </summary>
        public const string IDS_LineStatusInvalid = "IDS_LineStatusInvalid";

        /// <summary>
        /// Abstracted Text Definition: "Live view"
        /// </summary>
        public const string IDS_LiveView = "IDS_LiveView";

        /// <summary>
        /// Abstracted Text Definition: "Load current can be queried"
        /// </summary>
        public const string IDS_LoadCurrentCanBeQueried = "IDS_LoadCurrentCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "Query: Load current overload with output level reduction can be queried"
        /// </summary>
        public const string IDS_LoadCurrentOverloadWithOutputLevelReduction = "IDS_LoadCurrentOverloadWithOutputLevelReduction";

        /// <summary>
        /// The load decrease and increase keys come in pairs (IDS_LoadDecrease /
        /// IDS_LoadDecreaseDetected). Each member of a pair is its own entry.
        /// </summary>
        public const string IDS_LoadDecrease = "IDS_LoadDecrease";

        public const string IDS_LoadDecreaseDetected = "IDS_LoadDecreaseDetected";

        /// <summary>
        /// Abstracted Text Definition: "Load error detected"
        /// </summary>
        public const string IDS_LoadErrorDetected = "IDS_LoadErrorDetected";

        public const string IDS_LoadFromController = "IDS_LoadFromController";

        /// <summary>
        /// Abstracted Text Definition: "Loading configuration from controller done."
        /// </summary>
        public const string IDS_LoadFromControllerDone = "IDS_LoadFromControllerDone";

        /// <summary>
        /// Abstracted Text Definition: "Do you want to open the project or close it and load the configuration from the controller?"
        /// </summary>
        public const string IDS_LoadFromControllerQuestion = "IDS_LoadFromControllerQuestion";

        public const string IDS_LoadIncrease = "IDS_LoadIncrease";

        public const string IDS_LoadIncreaseDetected = "IDS_LoadIncreaseDetected";

        /// <summary>
        /// Abstracted Text Definition: "Load not suitable for selected dimming method caused shutdown"
        /// </summary>
        public const string IDS_LoadNotSuitableForSelectedDimmingMethodCausedShutdown = "IDS_LoadNotSuitableForSelectedDimmingMethodCausedShutdown";

        /// <summary>
        /// Abstracted Text Definition: "Load over current shutdown"
        /// </summary>
        public const string IDS_LoadOverCurrentShutdown = "IDS_LoadOverCurrentShutdown";

        /// <summary>
        /// Abstracted Text Definition: "Load over current shutdown can be queried"
        /// </summary>
        public const string IDS_LoadOverCurrentShutdownCanBeQueried = "IDS_LoadOverCurrentShutdownCanBeQueried";

        public const string IDS_LoadRating = "IDS_LoadRating";

        /// <summary>
        /// Abstracted Text Definition: "Load rating can be queried"
        /// </summary>
        public const string IDS_LoadRatingCanBeQueried = "IDS_LoadRatingCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "Load shed"
        /// </summary>
        public const string IDS_LoadShed = "IDS_LoadShed";

        /// <summary>
        /// Abstracted Text Definition: "Load unsuitable can be queried"
        /// </summary>
        public const string IDS_LoadUnsuitableCanBeQueried = "IDS_LoadUnsuitableCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "Load voltage can be queried"
        /// </summary>
        public const string IDS_LoadVoltageCanBeQueried = "IDS_LoadVoltageCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "Load voltage out of limits"
        /// </summary>
        public const string IDS_LoadVoltageOutOfLimits = "IDS_LoadVoltageOutOfLimits";

        public const string IDS_LockTime = "IDS_LockTime";

        /// <summary>
        /// Abstracted Text Definition: "Logic"
        /// </summary>
        public const string IDS_Logic = "IDS_Logic";

        public const string IDS_LogicActive = "IDS_LogicActive";

        /// <summary>
        /// Abstracted Text Definition: "Logic controlled"
        /// </summary>
        public const string IDS_LogicControlled = "IDS_LogicControlled";

        /// <summary>
        /// IDS_LogicDevice and the two IDS_LogicDevice... keys below are separate lookups.
        /// </summary>
        public const string IDS_LogicDevice = "IDS_LogicDevice";

        public const string IDS_LogicDeviceAtLeastOneUsed = "IDS_LogicDeviceAtLeastOneUsed";

        public const string IDS_LogicDeviceNotSelected = "IDS_LogicDeviceNotSelected";

        public const string IDS_LoopCount = "IDS_LoopCount";

        /// <summary>
        /// IDS_MainsVoltageTooHigh is apart from IDS_MainsVoltageTooHighCanBeQueried below. Here
        /// the "CanBeQueried" suffix is what tells the two keys apart.
        /// </summary>
        public const string IDS_MainsVoltageTooHigh = "IDS_MainsVoltageTooHigh";

        /// <summary>
        /// Abstracted Text Definition: "Mains voltage too high can be queried"
        /// </summary>
        public const string IDS_MainsVoltageTooHighCanBeQueried = "IDS_MainsVoltageTooHighCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "Mains voltage too low"
        /// </summary>
        public const string IDS_MainsVoltageTooLow = "IDS_MainsVoltageTooLow";

        /// <summary>
        /// Abstracted Text Definition: "Mains voltage too low can be queried"
        /// </summary>
        public const string IDS_MainsVoltageTooLowCanBeQueried = "IDS_MainsVoltageTooLowCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "Maintained control gear"
        /// </summary>
        public const string IDS_MaintainedControlGear = "IDS_MaintainedControlGear";

        public const string IDS_Make = "IDS_Make";

        /// <summary>
        /// Abstracted Text Definition: "Manual"
        /// </summary>
        public const string IDS_Manual = "IDS_Manual";

        /// <summary>
        /// Abstracted Text Definition: "Maximize"
        /// </summary>
        public const string IDS_Maximize = "IDS_Maximize";

        /// <summary>
        /// Abstracted Text Definition: "Maximize all..."
        /// </summary>
        public const string IDS_MaximizeAll = "IDS_MaximizeAll";

        /// <summary>
        /// Abstracted Text Definition: "Max Level"
        /// </summary>
        public const string IDS_MaxLevel = "IDS_MaxLevel";

        /// <summary>
        /// Abstracted Text Definition: "Maybe"
        /// </summary>
        public const string IDS_Maybe = "IDS_Maybe";

        /// <summary>
        /// Abstracted Text Definition: "Measure geometry"
        /// </summary>
        public const string IDS_MeasureGeometry = "IDS_MeasureGeometry";

        /// <summary>
        /// Abstracted Text Definition: "Measure Light Level"
        /// </summary>
        public const string IDS_MeasureLightLevel = "IDS_MeasureLightLevel";

        public const string IDS_Measurement = "IDS_Measurement";

        /// <summary>
        /// Abstracted Text Definition: "Measurement Cancel"
        /// </summary>
        public const string IDS_MeasurementCancel = "IDS_MeasurementCancel";

        public const string IDS_MeasurementFinished = "IDS_MeasurementFinished";

        /// <summary>
        /// Abstracted Text Definition: "Measurement NOK"
        /// </summary>
        public const string IDS_MeasurementNotOK = "IDS_MeasurementNotOK";

        /// <summary>
        /// Abstracted Text Definition: "Measurement Start"
        /// </summary>
        public const string IDS_MeasurementStart = "IDS_MeasurementStart";

        /// <summary>
        /// Abstracted Text Definition: "Help"
        /// </summary>
        public const string IDS_MenuHelp = "IDS_MenuHelp";

        /// <summary>
        /// Abstracted Text Definition: "Online Help"
        /// </summary>
        public const string IDS_MenuHelpOnlineHelp = "IDS_MenuHelpOnlineHelp";

        /// <summary>
        /// Abstracted Text Definition: "Merge added"
        /// </summary>
        public const string IDS_MergeAdded = "IDS_MergeAdded";

        /// <summary>
        /// Abstracted Text Definition: "Merge address"
        /// </summary>
        public const string IDS_MergeAddress = "IDS_MergeAddress";

        /// <summary>
        /// Abstracted Text Definition: "Merge name"
        /// </summary>
        public const string IDS_MergeName = "IDS_MergeName";

        /// <summary>
        /// Abstracted Text Definition: "Merge not available"
        /// </summary>
        public const string IDS_MergeNotAvailable = "IDS_MergeNotAvailable";

        /// <summary>
        /// Abstracted Text Definition: "Merge port"
        /// </summary>
        public const string IDS_MergePort = "IDS_MergePort";

        /// <summary>
        /// Abstracted Text Definition: "Merge Project with Controller Installation"
        /// </summary>
        public const string IDS_MergeProjectWithDaliinstallation = "IDS_MergeProjectWithDaliinstallation";

        /// <summary>
        /// Abstracted Text Definition: "Merge removed"
        /// </summary>
        public const string IDS_MergeRemoved = "IDS_MergeRemoved";

        /// <summary>
        /// Abstracted Text Definition: "Merge replaced"
        /// </summary>
        public const string IDS_MergeReplaced = "IDS_MergeReplaced";

        /// <summary>
        /// Abstracted Text Definition: "Merge search skipped"
        /// </summary>
        public const string IDS_MergeSearchSkipped = "IDS_MergeSearchSkipped";

        /// <summary>
        /// Abstracted Text Definition: "Min Fast Fade Time"
        /// </summary>
        public const string IDS_MinFastFadeTime = "IDS_MinFastFadeTime";

        /// <summary>
        /// Abstracted Text Definition: "Minimize"
        /// </summary>
        public const string IDS_Minimize = "IDS_Minimize";

        /// <summary>
        /// Minimize all...
        /// </summary>
        public const string IDS_MinimizeAll = "IDS_MinimizeAll";

        /// <summary>
        /// Abstracted Text Definition: "Min Level"
        /// </summary>
        public const string IDS_MinLevel = "IDS_MinLevel";

        /// <summary>
        /// Abstracted Text Definition: "Minutes"
        /// </summary>
        public const string IDS_Minutes = "IDS_Minutes";

        /// <summary>
        /// Abstracted Text Definition: "Missing short address"
        /// </summary>
        public const string IDS_MissingShortAddress = "IDS_MissingShortAddress";

        /// <summary>
        /// Abstracted Text Definition: "Mix"
        /// </summary>
        public const string IDS_Mix = "IDS_Mix";

        /// <summary>
        /// Abstracted Text Definition: "Mode"
        /// </summary>
        public const string IDS_Mode = "IDS_Mode";

        /// <summary>
        /// IDS_Monday and IDS_MondayShort are two entries, like the other weekday pairs.
        /// </summary>
        public const string IDS_Monday = "IDS_Monday";

        public const string IDS_MondayShort = "IDS_MondayShort";

        /// <summary>
        /// Abstracted Text Definition: "Please assign only one ballast; more than 1 ballast found in function group"
        /// </summary>
        public const string IDS_MoreThan1BallastFound = "IDS_MoreThan1BallastFound";

        /// <summary>
        /// Abstracted Text Definition: "More than 64 devices in bus"
        /// </summary>
        public const string IDS_MoreThan64Devices = "IDS_MoreThan64Devices";

        /// <summary>
        /// Abstracted Text Definition: "Movement"
        /// </summary>
        public const string IDS_Movement = "IDS_Movement";

        public const string IDS_MultiChannel = "IDS_MultiChannel";

        /// <summary>
        /// Abstracted Text Definition: "Multiple DALI controllers have the same DALI interface number connected, please change the interface number of one of the DALI controllers temporally!"
        /// </summary>
        public const string IDS_MultipleDALIController = "IDS_MultipleDALIController";

        /// <summary>
        /// Abstracted Text Definition: "Multiple ballasts with same shortaddress (see labels of addresses); please change"
        /// </summary>
        public const string IDS_MultipleShortAddresses = "IDS_MultipleShortAddresses";

        /// <summary>
        /// Abstracted Text Definition: "Multi Random Address"
        /// </summary>
        public const string IDS_MultiRandomAddress = "IDS_MultiRandomAddress";

        /// <summary>
        /// Abstracted Text Definition: "Name"
        /// </summary>
        public const string IDS_Name = "IDS_Name";

        /// <summary>
        /// Abstracted Text Definition: "Name already exists"
        /// </summary>
        public const string IDS_NameAlreadyExists = "IDS_NameAlreadyExists";

        /// <summary>
        /// Abstracted Text Definition: "Ballast &Name"
        /// </summary>
        public const string IDS_NameBallasts = "IDS_NameBallasts";

        /// <summary>
        /// IDS_NameCouplers is apart from IDS_NameBallasts above; each names its own entry.
        /// </summary>
        public const string IDS_NameCouplers = "IDS_NameCouplers";

        /// <summary>
        /// Abstracted Text Definition: "Name is invalid"
        /// </summary>
        public const string IDS_NameInvalid = "IDS_NameInvalid";

        public const string IDS_NewProject = "IDS_NewProject";

        /// <summary>
        /// Abstracted Text Definition: "Next"
        /// </summary>
        public const string IDS_Next = "IDS_Next";

        /// <summary>
        /// Abstracted Text Definition: "Next duration test"
        /// </summary>
        public const string IDS_NextDurationTest = "IDS_NextDurationTest";

        /// <summary>
        /// Abstracted Text Definition: "Next function test"
        /// </summary>
        public const string IDS_NextFunctionTest = "IDS_NextFunctionTest";

        /// <summary>
        /// IDS_No pairs with IDS_Yes further down; each is a separate key.
        /// </summary>
        public const string IDS_No = "IDS_No";

        /// <summary>
        /// IDS_No_Device uses underscores, unlike most keys. The value must keep them to match its
        /// entry.
        /// </summary>
        public const string IDS_No_Device = "IDS_No_Device";

        /// <summary>
        /// Abstracted Text Definition: "No LAN interface existing"
        /// </summary>
        public const string IDS_No_interface_existing = "IDS_No_interface_existing";

        /// <summary>
        /// Abstracted Text Definition: "No Power Suppy"
        /// </summary>
        public const string IDS_No_Power_Suppy = "IDS_No_Power_Suppy";

        public const string IDS_NoAnswer = "IDS_NoAnswer";

        /// <summary>
        /// Abstracted Text Definition: "No configuration from controller found"
        /// </summary>
        public const string IDS_NoConfigurationOnController = "IDS_NoConfigurationOnController";

        /// <summary>
        /// IDS_None and IDS_NoneComboBox are separate keys. IDS_All and IDS_AllComboBox above carry
        /// the same documented text yet stay two entries, and these two are kept apart the same
        /// way.
        /// </summary>
        public const string IDS_None = "IDS_None";

        public const string IDS_NoneComboBox = "IDS_NoneComboBox";

        /// <summary>
        /// Abstracted Text Definition: "DALI 2.x gear current dimming curve is active"
        /// </summary>
        public const string IDS_NonLogarithmicDimmingCurveActive = "IDS_NonLogarithmicDimmingCurveActive";

        /// <summary>
        /// Abstracted Text Definition: "Switch between non logarithmic and logarithmic dimming curve"
        /// </summary>
        public const string IDS_NonLogarithmicDimmingCurveCanBeSelected = "IDS_NonLogarithmicDimmingCurveCanBeSelected";

        /// <summary>
        /// Abstracted Text Definition: "DALI 2.x non logarithmic dimming curve is supported"
        /// </summary>
        public const string IDS_NonLogarithmicDimmingCurveSupported = "IDS_NonLogarithmicDimmingCurveSupported";

        /// <summary>
        /// Abstracted Text Definition: "%d gear(s) in function without regulation"
        /// </summary>
        public const string IDS_NoRegulationInFunction = "IDS_NoRegulationInFunction";

        /// <summary>
        /// Abstracted Text Definition: "Normal mode active"
        /// </summary>
        public const string IDS_NormalModeActive = "IDS_NormalModeActive";

        /// <summary>
        /// Abstracted Text Definition: "Gear has no serial number"
        /// </summary>
        public const string IDS_NoSerialNumber = "IDS_NoSerialNumber";

        /// <summary>
        /// Abstracted Text Definition: "Not addressed devices"
        /// </summary>
        public const string IDS_NotAddressedDevices = "IDS_NotAddressedDevices";

        /// <summary>
        /// Abstracted Text Definition: "na"
        /// </summary>
        public const string IDS_notAvailable = "IDS_notAvailable";

        /// <summary>
        /// Abstracted Text Definition: "Not changed"
        /// </summary>
        public const string IDS_NotChanged = "IDS_NotChanged";

        /// <summary>
        /// Abstracted Text Definition: "Not connected"
        /// </summary>
        public const string IDS_Notconnected = "IDS_Notconnected";

        /// <summary>
        /// Abstracted Text Definition: "Not connected to"
        /// </summary>
        public const string IDS_NotConnectedTo = "IDS_NotConnectedTo";

        /// <summary>
        /// Abstracted Text Definition: "Not connected to power supply"
        /// </summary>
        public const string IDS_NotConnectedToPowerSupply = "IDS_NotConnectedToPowerSupply";

        /// <summary>
        /// Abstracted Text Definition: "Not created"
        /// </summary>
        public const string IDS_NotCreated = "IDS_NotCreated";

        /// <summary>
        /// Abstracted Text Definition: "Not named"
        /// </summary>
        public const string IDS_NotNamed = "IDS_NotNamed";

        /// <summary>
        /// Abstracted Text Definition: "Not used"
        /// </summary>
        public const string IDS_NotUsed = "IDS_NotUsed";

        /// <summary>
        /// Abstracted Text Definition: "No value"
        /// </summary>
        public const string IDS_NoValue = "IDS_NoValue";

        /// <summary>
        /// Abstracted Text Definition: "Number"
        /// </summary>
        public const string IDS_Number = "IDS_Number";

        /// <summary>
        /// Abstracted Text Definition: "Number of interfaces"
        /// </summary>
        public const string IDS_Number_of_interfaces = "IDS_Number_of_interfaces";

        /// <summary>
        /// Abstracted Text Definition: "Off"
        /// </summary>
        public const string IDS_Off = "IDS_Off";

        /// <summary>
        /// Abstracted Text Definition: "Offline"
        /// </summary>
        public const string IDS_Offline = "IDS_Offline";

        /// <summary>
        /// Abstracted Text Definition: "Please set off wait time of PIR at least to 1s or PIR is in toggle mode"
        /// </summary>
        public const string IDS_OffWaitTimeZeroPir = "IDS_OffWaitTimeZeroPir";

        /// <summary>
        /// Abstracted Text Definition: "OK"
        /// </summary>
        public const string IDS_OK = "IDS_OK";

        /// <summary>
        /// Abstracted Text Definition: "OK"
        /// </summary>
        public const string OK = "OK";

        /// <summary>
        /// Abstracted Text Definition: "On"
        /// </summary>
        public const string IDS_On = "IDS_On";

        /// <summary>
        /// Abstracted Text Definition: "On and Step Up"
        /// </summary>
        public const string IDS_OnAndStepUp = "IDS_OnAndStepUp";

        /// <summary>
        /// Abstracted Text Definition: "Online"
        /// </summary>
        public const string IDS_Online = "IDS_Online";

        /// <summary>
        /// IDS_OnlyConfiguredDevicesTested is independent of the test-status keys.
        /// </summary>
        public const string IDS_OnlyConfiguredDevicesTested = "IDS_OnlyConfiguredDevicesTested";

        /// <summary>
        /// Abstracted Text Definition: "On/Off"
        /// </summary>
        public const string IDS_OnOff = "IDS_OnOff";

        /// <summary>
        /// Abstracted Text Definition: "Open"
        /// </summary>
        public const string IDS_Open = "IDS_Open";

        /// <summary>
        /// IDS_OpenCircuit is apart from IDS_OpenCircuitDetected and the two "CanBeQueried" keys
        /// below.
        /// </summary>
        public const string IDS_OpenCircuit = "IDS_OpenCircuit";

        /// <summary>
        /// Abstracted Text Definition: "Open circuit detected"
        /// </summary>
        public const string IDS_OpenCircuitDetected = "IDS_OpenCircuitDetected";

        /// <summary>
        /// Abstracted Text Definition: "Open circuit detection can be queried"
        /// </summary>
        public const string IDS_OpenCircuitDetectionCanBeQueried = "IDS_OpenCircuitDetectionCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "Open circuit no load detection can be queried"
        /// </summary>
        public const string IDS_OpenCircuitNoLoadDetectionCanBeQueried = "IDS_OpenCircuitNoLoadDetectionCanBeQueried";

        public const string IDS_OpticalControl = "IDS_OpticalControl";

        /// <summary>
        /// Abstracted Text Definition: "Options"
        /// </summary>
        public const string IDS_Options = "IDS_Options";

        /// <summary>
        /// IDS_Syrovio, IDS_SyrovioEBusDaliGateWay and IDS_SYROVIOPushButtonCoupler mix case
        /// differently ("Syrovio" against "SYROVIO"). Each value must match its entry exactly as
        /// written.
        /// </summary>
        public const string IDS_Syrovio = "IDS_Syrovio";

        public const string IDS_SyrovioEBusDaliGateWay = "IDS_SyrovioEBusDaliGateWay";

        /// <summary>
        /// Abstracted Text Definition: "SYROVIO ID"
        /// </summary>
        public const string IDS_SyrovioId = "IDS_SyrovioId";

        /// <summary>
        /// Abstracted Text Definition: "SYROVIO parameter"
        /// </summary>
        public const string IDS_SyrovioParameter = "IDS_SyrovioParameter";

        /// <summary>
        /// This key writes "SYROVIO" in capitals, unlike IDS_SyrovioId and IDS_SyrovioParameter
        /// above.
        /// </summary>
        public const string IDS_SYROVIOPushButtonCoupler = "IDS_SYROVIOPushButtonCoupler";

        /// <summary>
        /// Despite the "FileName" suffix the value is the member name, used as a lookup key like
        /// the rest.
        /// </summary>
        public const string IDS_OssFileName = "IDS_OssFileName";

        /// <summary>
        /// Abstracted Text Definition: "Other"
        /// </summary>
        public const string IDS_Other = "IDS_Other";

        /// <summary>
        /// Abstracted Text Definition: "Others"
        /// </summary>
        public const string IDS_Others = "IDS_Others";

        /// <summary>
        /// IDS_Output, IDS_OutputDirectory and the IDS_Output... keys below are each separate
        /// entries.
        /// </summary>
        public const string IDS_Output = "IDS_Output";

        public const string IDS_OutputDirectory = "IDS_OutputDirectory";

        /// <summary>
        /// Abstracted Text Definition: "Output fault detected"
        /// </summary>
        public const string IDS_OutputFaultDetected = "IDS_OutputFaultDetected";

        /// <summary>
        /// Abstracted Text Definition: "Output is in current controlled operation mode"
        /// </summary>
        public const string IDS_OutputIsCurrentControlled = "IDS_OutputIsCurrentControlled";

        /// <summary>
        /// Abstracted Text Definition: "Output level"
        /// </summary>
        public const string IDS_OutputLevel = "IDS_OutputLevel";

        /// <summary>
        /// Abstracted Text Definition: "ERROR: Can't save. Output level can be queried but was not read. Hint: Please retry."
        /// </summary>
        public const string IDS_OutputLevelCanBeQueried = "IDS_OutputLevelCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "System overloaded"
        /// </summary>
        public const string IDS_Overloaded = "IDS_Overloaded";

        /// <summary>
        /// Abstracted Text Definition: "Overvoltage"
        /// </summary>
        public const string IDS_Overvoltage = "IDS_Overvoltage";

        /// <summary>
        /// Abstracted Text Definition: "Addressing"
        /// </summary>
        public const string IDS_Panel_Addressing = "IDS_Panel_Addressing";

        /// <summary>
        /// Abstracted Text Definition: "Compile"
        /// </summary>
        public const string IDS_Panel_Compile = "IDS_Panel_Compile";

        /// <summary>
        /// Abstracted Text Definition: "Control gear"
        /// </summary>
        public const string IDS_Panel_ControlGear = "IDS_Panel_ControlGear";

        /// <summary>
        /// Abstracted Text Definition: "Configuration"
        /// </summary>
        public const string IDS_Panel_ControlGear_Configuration = "IDS_Panel_ControlGear_Configuration";

        /// <summary>
        /// Abstracted Text Definition: "Overview"
        /// </summary>
        public const string IDS_Panel_ControlGear_Overview = "IDS_Panel_ControlGear_Overview";

        /// <summary>
        /// Abstracted Text Definition: "State"
        /// </summary>
        public const string IDS_Panel_ControlGear_State = "IDS_Panel_ControlGear_State";

        /// <summary>
        /// Abstracted Text Definition: "Control gear terminal"
        /// </summary>
        public const string IDS_Panel_ControlGearTerminal = "IDS_Panel_ControlGearTerminal";

        /// <summary>
        /// Abstracted Text Definition: "Corridor functionality"
        /// </summary>
        public const string IDS_Panel_CorridorFunctionality = "IDS_Panel_CorridorFunctionality";

        /// <summary>
        /// Abstracted Text Definition: "DALI resource usage"
        /// </summary>
        public const string IDS_Panel_DaliResourceStatus = "IDS_Panel_DaliResourceStatus";

        /// <summary>
        /// Abstracted Text Definition: "Compile"
        /// </summary>
        public const string IDS_Panel_Develop = "IDS_Panel_Develop";

        /// <summary>
        /// Abstracted Text Definition: "Device"
        /// </summary>
        public const string IDS_Panel_DeviceTypeBase = "IDS_Panel_DeviceTypeBase";

        /// <summary>
        /// Abstracted Text Definition: "Dummy"
        /// </summary>
        public const string IDS_Panel_Dummy = "IDS_Panel_Dummy";

        /// <summary>
        /// Abstracted Text Definition: "ECG"
        /// </summary>
        public const string IDS_Panel_ECG = "IDS_Panel_ECG";

        /// <summary>
        /// Abstracted Text Definition: "Element"
        /// </summary>
        public const string IDS_Panel_ElementExplorer = "IDS_Panel_ElementExplorer";

        /// <summary>
        /// Abstracted Text Definition: "Emergency power to lamp - available and actual output power"
        /// </summary>
        public const string IDS_Panel_EmergencyPowerToLamp = "IDS_Panel_EmergencyPowerToLamp";

        /// <summary>
        /// Abstracted Text Definition: "Function"
        /// </summary>
        public const string IDS_Panel_Function = "IDS_Panel_Function";

        /// <summary>
        /// Abstracted Text Definition: "Graph"
        /// </summary>
        public const string IDS_Panel_Graph = "IDS_Panel_Graph";

        /// <summary>
        /// IDS_Panel_Graph2 is its own key beside IDS_Panel_Graph; the "2" is part of the key text.
        /// </summary>
        public const string IDS_Panel_Graph2 = "IDS_Panel_Graph2";

        /// <summary>
        /// Abstracted Text Definition: "Group"
        /// </summary>
        public const string IDS_Panel_Group = "IDS_Panel_Group";

        /// <summary>
        /// Abstracted Text Definition: "Information"
        /// </summary>
        public const string IDS_Panel_Information = "IDS_Panel_Information";

        /// <summary>
        /// Abstracted Text Definition: "User remote control"
        /// </summary>
        public const string IDS_Panel_InputDevice = "IDS_Panel_InputDevice";

        /// <summary>
        /// Abstracted Text Definition: "User remote control - channels"
        /// </summary>
        public const string IDS_Panel_InputDeviceChannels = "IDS_Panel_InputDeviceChannels";

        /// <summary>
        /// Abstracted Text Definition: "Input terminal"
        /// </summary>
        public const string IDS_Panel_InputDeviceTerminalv0 = "IDS_Panel_InputDeviceTerminalv0";

        /// <summary>
        /// Abstracted Text Definition: "Input terminal"
        /// </summary>
        public const string IDS_Panel_InputDeviceTerminalv2 = "IDS_Panel_InputDeviceTerminalv2";

        /// <summary>
        /// Abstracted Text Definition: "Level control"
        /// </summary>
        public const string IDS_Panel_LightLevelControl = "IDS_Panel_LightLevelControl";

        /// <summary>
        /// The IDS_Panel_ keys name separate entries. A panel that asks for one of these gets only
        /// the text stored under this exact key.
        /// </summary>
        public const string IDS_Panel_LongTermTest = "IDS_Panel_LongTermTest";

        /// <summary>
        /// Abstracted Text Definition: "Wand"
        /// </summary>
        public const string IDS_Panel_Magic = "IDS_Panel_Magic";

        /// <summary>
        /// Abstracted Text Definition: "Memory bank"
        /// </summary>
        public const string IDS_Panel_MemoryBanks = "IDS_Panel_MemoryBanks";

        /// <summary>
        /// Abstracted Text Definition: "Message Monitor"
        /// </summary>
        public const string IDS_Panel_MessageMonitor = "IDS_Panel_MessageMonitor";

        /// <summary>
        /// IDS_Panel_Monitoring is apart from IDS_Panel_MessageMonitor above.
        /// </summary>
        public const string IDS_Panel_Monitoring = "IDS_Panel_Monitoring";

        /// <summary>
        /// Abstracted Text Definition: "OEM memory bank"
        /// </summary>
        public const string IDS_Panel_Oel = "IDS_Panel_Oel";

        /// <summary>
        /// Abstracted Text Definition: "Output"
        /// </summary>
        public const string IDS_Panel_Output = "IDS_Panel_Output";

        /// <summary>
        /// Abstracted Text Definition: "Philips lexel control"
        /// </summary>
        public const string IDS_Panel_PhilipsLexel = "IDS_Panel_PhilipsLexel";

        /// <summary>
        /// IDS_Panel_Picture is independent of the other panel keys.
        /// </summary>
        public const string IDS_Panel_Picture = "IDS_Panel_Picture";

        /// <summary>
        /// Abstracted Text Definition: "Properties"
        /// </summary>
        public const string IDS_Panel_Properties = "IDS_Panel_Properties";

        /// <summary>
        /// Abstracted Text Definition: "Sensor coupler settings"
        /// </summary>
        public const string IDS_Panel_Propertiesv2 = "IDS_Panel_Propertiesv2";

        /// <summary>
        /// Abstracted Text Definition: "Protocol"
        /// </summary>
        public const string IDS_Panel_Protocol = "IDS_Panel_Protocol";

        /// <summary>
        /// Abstracted Text Definition: "Report"
        /// </summary>
        public const string IDS_Panel_Report = "IDS_Panel_Report";

        /// <summary>
        /// Abstracted Text Definition: "Scene"
        /// </summary>
        public const string IDS_Panel_Scene = "IDS_Panel_Scene";

        /// <summary>
        /// Abstracted Text Definition: "Scene - v1.2 and prior"
        /// </summary>
        public const string IDS_Panel_SceneOld = "IDS_Panel_SceneOld";

        /// <summary>
        /// Abstracted Text Definition: "Serial Line Monitor"
        /// </summary>
        public const string IDS_Panel_Spy = "IDS_Panel_Spy";

        /// <summary>
        /// Abstracted Text Definition: "Test gear"
        /// </summary>
        public const string IDS_Panel_TestDevice = "IDS_Panel_TestDevice";

        /// <summary>
        /// IDS_Panel_TouchDimConfiguration writes "TouchDim" with a capital D.
        /// IDS_ResetTouchdimParameters further down uses a lower-case d, so the two spellings must
        /// stay as they are.
        /// </summary>
        public const string IDS_Panel_TouchDimConfiguration = "IDS_Panel_TouchDimConfiguration";

        /// <summary>
        /// Abstracted Text Definition: "Tree"
        /// </summary>
        public const string IDS_Panel_Tree = "IDS_Panel_Tree";

        /// <summary>
        /// Abstracted Text Definition: "Wizard"
        /// </summary>
        public const string IDS_Panel_Wizard = "IDS_Panel_Wizard";

        /// <summary>
        /// Abstracted Text Definition: "XML-File"
        /// </summary>
        public const string IDS_Panel_XML = "IDS_Panel_XML";

        /// <summary>
        /// Abstracted Text Definition: "Parameter"
        /// </summary>
        public const string IDS_Parameter = "IDS_Parameter";

        /// <summary>
        /// The password keys from here to IDS_PasswordStateSet are each looked up on their own.
        /// Related keys such as IDS_PasswordNew and IDS_PasswordNewRepeat are not built from a
        /// common stem at run time.
        /// </summary>
        public const string IDS_Password = "IDS_Password";

        /// <summary>
        /// The IDS_PasswordController... series splits one dialog's texts across many keys. A
        /// screen that uses several of them needs every entry present.
        /// </summary>
        public const string IDS_PasswordController = "IDS_PasswordController";

        public const string IDS_PasswordControllerChange = "IDS_PasswordControllerChange";

        public const string IDS_PasswordControllerChanged = "IDS_PasswordControllerChanged";

        public const string IDS_PasswordControllerDeleted = "IDS_PasswordControllerDeleted";

        /// <summary>
        /// Abstracted Text Definition: "enter password (plain text):"
        /// </summary>
        public const string IDS_PasswordControllerEnter = "IDS_PasswordControllerEnter";

        public const string IDS_PasswordControllerInvalid = "IDS_PasswordControllerInvalid";

        public const string IDS_PasswordControllerNewEnter = "IDS_PasswordControllerNewEnter";

        /// <summary>
        /// IDS_PasswordControllerResetConfirm and IDS_PasswordControllerResetRequest are apart from
        /// the documented ResetDirect and ResetFile keys.
        /// </summary>
        public const string IDS_PasswordControllerResetConfirm = "IDS_PasswordControllerResetConfirm";

        /// <summary>
        /// Abstracted Text Definition: "reset password (advanced)"
        /// </summary>
        public const string IDS_PasswordControllerResetDirect = "IDS_PasswordControllerResetDirect";

        /// <summary>
        /// Abstracted Text Definition: "create device password reset file"
        /// </summary>
        public const string IDS_PasswordControllerResetFile = "IDS_PasswordControllerResetFile";

        public const string IDS_PasswordControllerResetRequest = "IDS_PasswordControllerResetRequest";

        /// <summary>
        /// Abstracted Text Definition: "Password of controller is set"
        /// </summary>
        public const string IDS_PasswordControllerSet = "IDS_PasswordControllerSet";

        public const string IDS_PasswordCurrent = "IDS_PasswordCurrent";

        public const string IDS_PasswordNew = "IDS_PasswordNew";

        public const string IDS_PasswordNewRepeat = "IDS_PasswordNewRepeat";

        /// <summary>
        /// IDS_PasswordNotEqual is a separate entry from IDS_PasswordControllerInvalid above.
        /// </summary>
        public const string IDS_PasswordNotEqual = "IDS_PasswordNotEqual";

        /// <summary>
        /// Abstracted Text Definition: "Password of controller is not set"
        /// </summary>
        public const string IDS_PasswordStateNotSet = "IDS_PasswordStateNotSet";

        public const string IDS_PasswordStateSet = "IDS_PasswordStateSet";

        /// <summary>
        /// The value keeps the mixed-case "Dtr" exactly as in the member name.
        /// </summary>
        public const string IDS_PerformDtrSelectedFunction = "IDS_PerformDtrSelectedFunction";

        /// <summary>
        /// Abstracted Text Definition: "Physically selected"
        /// </summary>
        public const string IDS_PhysicallySelected = "IDS_PhysicallySelected";

        /// <summary>
        /// Abstracted Text Definition: "Physical Min Level"
        /// </summary>
        public const string IDS_PhysicalMinLevel = "IDS_PhysicalMinLevel";

        /// <summary>
        /// Abstracted Text Definition: "Physical selection of a load for lamp failure detection supported"
        /// </summary>
        public const string IDS_PhysicalSelectionLampFailDetectionByLossOfOutputSupported = "IDS_PhysicalSelectionLampFailDetectionByLossOfOutputSupported";

        /// <summary>
        /// IDS_PhysicalSelectionSupported is apart from the two more specific
        /// IDS_PhysicalSelection... keys around it.
        /// </summary>
        public const string IDS_PhysicalSelectionSupported = "IDS_PhysicalSelectionSupported";

        /// <summary>
        /// Abstracted Text Definition: "Physical selection with switch is supported"
        /// </summary>
        public const string IDS_PhysicalSelectionSwitchSupported = "IDS_PhysicalSelectionSwitchSupported";

        /// <summary>
        /// Abstracted Text Definition: "PIR and Lightsensor"
        /// </summary>
        public const string IDS_PirAndLightsensor = "IDS_PirAndLightsensor";

        /// <summary>
        /// IDS_PirAndPushButtonActionCheck1 and IDS_PirAndPushButtonActionCheck1Function are
        /// separate keys. The "1" is part of both names.
        /// </summary>
        public const string IDS_PirAndPushButtonActionCheck1 = "IDS_PirAndPushButtonActionCheck1";

        public const string IDS_PirAndPushButtonActionCheck1Function = "IDS_PirAndPushButtonActionCheck1Function";

        /// <summary>
        /// Abstracted Text Definition: "PIR Disable"
        /// </summary>
        public const string IDS_PirDisable = "IDS_PirDisable";

        /// <summary>
        /// Abstracted Text Definition: "PIR Enable"
        /// </summary>
        public const string IDS_PirEnable = "IDS_PirEnable";

        /// <summary>
        /// Abstracted Text Definition: "PIR functions"
        /// </summary>
        public const string IDS_PirFunctions = "IDS_PirFunctions";

        /// <summary>
        /// Abstracted Text Definition: "PIR is in function"
        /// </summary>
        public const string IDS_PirInFunction = "IDS_PirInFunction";

        /// <summary>
        /// Abstracted Text Definition: "PIR not enabled?"
        /// </summary>
        public const string IDS_PirNotEnabled = "IDS_PirNotEnabled";

        /// <summary>
        /// Abstracted Text Definition: "%d PIR(s) not enabled and included in functions?"
        /// </summary>
        public const string IDS_PirNotEnabledFunction = "IDS_PirNotEnabledFunction";

        /// <summary>
        /// Abstracted Text Definition: "PIR sensor"
        /// </summary>
        public const string IDS_Pirsensor = "IDS_Pirsensor";

        /// <summary>
        /// Abstracted Text Definition: "PIR sensors"
        /// </summary>
        public const string IDS_PirSensors = "IDS_PirSensors";

        /// <summary>
        /// Abstracted Text Definition: "PIR sensor used"
        /// </summary>
        public const string IDS_PirUsed = "IDS_PirUsed";

        /// <summary>
        /// Abstracted Text Definition: "PlugAndPlay"
        /// </summary>
        public const string IDS_PlugAndPlay = "IDS_PlugAndPlay";

        /// <summary>
        /// IDS_PlugAndPlayType is its own key beside IDS_PlugAndPlay.
        /// </summary>
        public const string IDS_PlugAndPlayType = "IDS_PlugAndPlayType";

        /// <summary>
        /// Abstracted Text Definition: "Port"
        /// </summary>
        public const string IDS_Port = "IDS_Port";

        /// <summary>
        /// Abstracted Text Definition: "Ports"
        /// </summary>
        public const string IDS_Ports = "IDS_Ports";

        /// <summary>
        /// Abstracted Text Definition: "Port: All"
        /// </summary>
        public const string IDS_PortsAll = "IDS_PortsAll";

        /// <summary>
        /// Abstracted Text Definition: "Port %d"
        /// </summary>
        public const string IDS_PortWithNr = "IDS_PortWithNr";

        /// <summary>
        /// IDS_PowerFailure and IDS_PowerFailure2 are two entries; the digit is part of the key.
        /// </summary>
        public const string IDS_PowerFailure = "IDS_PowerFailure";

        public const string IDS_PowerFailure2 = "IDS_PowerFailure2";

        public const string IDS_PowerOnLevel = "IDS_PowerOnLevel";

        /// <summary>
        /// Abstracted Text Definition: "Power On Level Mode"
        /// </summary>
        public const string IDS_PowerOnLevelMode = "IDS_PowerOnLevelMode";

        /// <summary>
        /// IDS_Prepare and IDS_PrepareData are separate keys.
        /// </summary>
        public const string IDS_Prepare = "IDS_Prepare";

        public const string IDS_PrepareData = "IDS_PrepareData";

        public const string IDS_Previous = "IDS_Previous";

        /// <summary>
        /// Abstracted Text Definition: "Print"
        /// </summary>
        public const string IDS_Print = "IDS_Print";

        public const string IDS_Priority = "IDS_Priority";

        /// <summary>
        /// Abstracted Text Definition: "Product"
        /// </summary>
        public const string IDS_Product = "IDS_Product";

        /// <summary>
        /// Abstracted Text Definition: "Product Name"
        /// </summary>
        public const string IDS_ProductName = "IDS_ProductName";

        /// <summary>
        /// Abstracted Text Definition: "Create Project for Controller..."
        /// </summary>
        public const string IDS_ProjectCreate = "IDS_ProjectCreate";

        /// <summary>
        /// IDS_ProjectMerge is independent of IDS_MergeProjectWithDaliinstallation and the
        /// IDS_Merge... keys.
        /// </summary>
        public const string IDS_ProjectMerge = "IDS_ProjectMerge";

        public const string IDS_ProjectNotSend = "IDS_ProjectNotSend";

        /// <summary>
        /// Abstracted Text Definition: "Prolong Time"
        /// </summary>
        public const string IDS_ProlongTime = "IDS_ProlongTime";

        /// <summary>
        /// Abstracted Text Definition: "Property"
        /// </summary>
        public const string IDS_Property = "IDS_Property";

        /// <summary>
        /// Abstracted Text Definition: "Colour temperature - do not change"
        /// </summary>
        public const string IDS_PropertyColourTemperatureDontChange = "IDS_PropertyColourTemperatureDontChange";

        /// <summary>
        /// Abstracted Text Definition: "Level - do not change"
        /// </summary>
        public const string IDS_PropertyLevelDontChange = "IDS_PropertyLevelDontChange";

        public const string IDS_Publish = "IDS_Publish";

        /// <summary>
        /// Abstracted Text Definition: "Pushbutton"
        /// </summary>
        public const string IDS_Pushbutton = "IDS_Pushbutton";

        /// <summary>
        /// Abstracted Text Definition: "Push Button A"
        /// </summary>
        public const string IDS_Pushbutton_A = "IDS_Pushbutton_A";

        /// <summary>
        /// Abstracted Text Definition: "Push Button B"
        /// </summary>
        public const string IDS_Pushbutton_B = "IDS_Pushbutton_B";

        /// <summary>
        /// Abstracted Text Definition: "Push Button C"
        /// </summary>
        public const string IDS_Pushbutton_C = "IDS_Pushbutton_C";

        /// <summary>
        /// Abstracted Text Definition: "Push Button D"
        /// </summary>
        public const string IDS_Pushbutton_D = "IDS_Pushbutton_D";

        /// <summary>
        /// Abstracted Text Definition: "Pushbutton Coupler"
        /// </summary>
        public const string IDS_PushbuttonCoupler = "IDS_PushbuttonCoupler";

        /// <summary>
        /// Abstracted Text Definition: "Pushbutton Ctrl"
        /// </summary>
        public const string IDS_PushbuttonCtrl = "IDS_PushbuttonCtrl";

        /// <summary>
        /// Abstracted Text Definition: "Push Button PB"
        /// </summary>
        public const string IDS_PushbuttonPb = "IDS_PushbuttonPb";

        /// <summary>
        /// Abstracted Text Definition: "PWM mode active"
        /// </summary>
        public const string IDS_PwmModeActive = "IDS_PwmModeActive";

        /// <summary>
        /// Abstracted Text Definition: "PWM mode allowed"
        /// </summary>
        public const string IDS_PwmModeIsPossible = "IDS_PwmModeIsPossible";

        /// <summary>
        /// The value keeps "Query" at the front. It is apart from IDS_CurrentProtectorActive and
        /// the other current-protector keys.
        /// </summary>
        public const string IDS_QueryCurrentProtectorEnabled = "IDS_QueryCurrentProtectorEnabled";

        /// <summary>
        /// Abstracted Text Definition: "Reference measurement failed"
        /// </summary>
        public const string IDS_QueryReferenceMeasurementFailed = "IDS_QueryReferenceMeasurementFailed";

        /// <summary>
        /// Abstracted Text Definition: "Do you want to continue?"
        /// </summary>
        public const string IDS_QuestionContinue = "IDS_QuestionContinue";

        /// <summary>
        /// Abstracted Text Definition: "Random Address"
        /// </summary>
        public const string IDS_RandomAddress = "IDS_RandomAddress";

        /// <summary>
        /// IDS_RatedDuration is apart from the duration-test keys.
        /// </summary>
        public const string IDS_RatedDuration = "IDS_RatedDuration";

        /// <summary>
        /// Abstracted Text Definition: "Reading data..."
        /// </summary>
        public const string IDS_ReadingData = "IDS_ReadingData";

        public const string IDS_ReadUnit = "IDS_ReadUnit";

        public const string IDS_ReadUnitDataFinished = "IDS_ReadUnitDataFinished";

        public const string IDS_RealLoadPower = "IDS_RealLoadPower";

        /// <summary>
        /// Abstracted Text Definition: "Real load power can be queried"
        /// </summary>
        public const string IDS_RealLoadPowerCanBeQueried = "IDS_RealLoadPowerCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "Receive"
        /// </summary>
        public const string IDS_Receive = "IDS_Receive";

        /// <summary>
        /// Abstracted Text Definition: "Recent Files"
        /// </summary>
        public const string IDS_RecentFiles = "IDS_RecentFiles";

        /// <summary>
        /// The reduction and reference keys from here to IDS_ReferenceSystemPower are each separate
        /// entries. Keys such as IDS_ReductionValueInvalid and IDS_ReferenceBallastValueInvalid
        /// pair with IDS_Reduction and IDS_ReferenceBallast but are looked up on their own.
        /// </summary>
        public const string IDS_ReduceConfiguration = "IDS_ReduceConfiguration";

        public const string IDS_Reduction = "IDS_Reduction";

        public const string IDS_ReductionOnlyWithRegulation = "IDS_ReductionOnlyWithRegulation";

        public const string IDS_ReductionTo = "IDS_ReductionTo";

        public const string IDS_ReductionValueInvalid = "IDS_ReductionValueInvalid";

        public const string IDS_ReferenceBallast = "IDS_ReferenceBallast";

        public const string IDS_ReferenceBallastValueInvalid = "IDS_ReferenceBallastValueInvalid";

        public const string IDS_ReferenceControlValue = "IDS_ReferenceControlValue";

        /// <summary>
        /// IDS_ReferenceMeasurementFailed is a separate key from
        /// IDS_QueryReferenceMeasurementFailed above, and the two can hold different texts.
        /// </summary>
        public const string IDS_ReferenceMeasurementFailed = "IDS_ReferenceMeasurementFailed";

        public const string IDS_ReferenceMeasurementRunning = "IDS_ReferenceMeasurementRunning";

        public const string IDS_ReferenceSystemPower = "IDS_ReferenceSystemPower";

        /// <summary>
        /// Abstracted Text Definition: "Floor"
        /// </summary>
        public const string IDS_Region = "IDS_Region";

        /// <summary>
        /// Abstracted Text Definition: "Floors"
        /// </summary>
        public const string IDS_Regions = "IDS_Regions";

        /// <summary>
        /// Abstracted Text Definition: "Regulation"
        /// </summary>
        public const string IDS_Regulation = "IDS_Regulation";

        /// <summary>
        /// Abstracted Text Definition: "Activate regulation"
        /// </summary>
        public const string IDS_RegulationActivate = "IDS_RegulationActivate";

        /// <summary>
        /// IDS_RegulationNotConfigured is apart from IDS_RegulationNotUsed below.
        /// </summary>
        public const string IDS_RegulationNotConfigured = "IDS_RegulationNotConfigured";

        /// <summary>
        /// Abstracted Text Definition: "%d regulations(s) are without sensor"
        /// </summary>
        public const string IDS_RegulationNotUsed = "IDS_RegulationNotUsed";

        /// <summary>
        /// Abstracted Text Definition: "Regulations"
        /// </summary>
        public const string IDS_Regulations = "IDS_Regulations";

        /// <summary>
        /// Abstracted Text Definition: "Regulation settings"
        /// </summary>
        public const string IDS_RegulationSettings = "IDS_RegulationSettings";

        /// <summary>
        /// Abstracted Text Definition: "Regulation is valid"
        /// </summary>
        public const string IDS_RegulationValid = "IDS_RegulationValid";

        /// <summary>
        /// Abstracted Text Definition: "Relay"
        /// </summary>
        public const string IDS_Relay = "IDS_Relay";

        /// <summary>
        /// Abstracted Text Definition: "Relay (internal)"
        /// </summary>
        public const string IDS_RelayInternal = "IDS_RelayInternal";

        /// <summary>
        /// Abstracted Text Definition: "Relay %d not selected"
        /// </summary>
        public const string IDS_RelayNrNotSelected = "IDS_RelayNrNotSelected";

        /// <summary>
        /// Abstracted Text Definition: "Relays (internal)"
        /// </summary>
        public const string IDS_RelaysInternal = "IDS_RelaysInternal";

        /// <summary>
        /// Abstracted Text Definition: "Relay used for lamp failure"
        /// </summary>
        public const string IDS_RelayUsedForLampFailure = "IDS_RelayUsedForLampFailure";

        /// <summary>
        /// IDS_Release and IDS_ReleaseFileName are separate keys.
        /// </summary>
        public const string IDS_Release = "IDS_Release";

        /// <summary>
        /// Despite the "FileName" suffix the value is only the member name.
        /// </summary>
        public const string IDS_ReleaseFileName = "IDS_ReleaseFileName";

        /// <summary>
        /// Abstracted Text Definition: "Re-light in rest mode functionality is supported"
        /// </summary>
        public const string IDS_ReLightInRestModeSupported = "IDS_ReLightInRestModeSupported";

        /// <summary>
        /// IDS_ReLightResetInhibit keeps the capital L of "ReLight", as in
        /// IDS_ReLightInRestModeSupported above.
        /// </summary>
        public const string IDS_ReLightResetInhibit = "IDS_ReLightResetInhibit";

        /// <summary>
        /// Abstracted Text Definition: "Remote input"
        /// </summary>
        public const string IDS_RemoteInput = "IDS_RemoteInput";

        /// <summary>
        /// Abstracted Text Definition: "Remote inputs"
        /// </summary>
        public const string IDS_RemoteInputs = "IDS_RemoteInputs";

        /// <summary>
        /// Abstracted Text Definition: "Remote output"
        /// </summary>
        public const string IDS_RemoteOutput = "IDS_RemoteOutput";

        /// <summary>
        /// Abstracted Text Definition: "Remote outputs"
        /// </summary>
        public const string IDS_RemoteOutputs = "IDS_RemoteOutputs";

        public const string IDS_Remove = "IDS_Remove";

        /// <summary>
        /// Abstracted Text Definition: "Removed"
        /// </summary>
        public const string IDS_Removed = "IDS_Removed";

        /// <summary>
        /// Abstracted Text Definition: "Remove reference table"
        /// </summary>
        public const string IDS_RemoveReferenceTable = "IDS_RemoveReferenceTable";

        /// <summary>
        /// IDS_RemoveVirtualDevices is independent of IDS_Remove.
        /// </summary>
        public const string IDS_RemoveVirtualDevices = "IDS_RemoveVirtualDevices";

        public const string IDS_Repeat = "IDS_Repeat";

        public const string IDS_Replaced = "IDS_Replaced";

        /// <summary>
        /// The report keys from here to IDS_ReportSave are separate entries, apart from
        /// IDS_Panel_Report and IDS_ConfigurationReport.
        /// </summary>
        public const string IDS_Report = "IDS_Report";

        public const string IDS_ReportCreate = "IDS_ReportCreate";

        public const string IDS_ReportGoToTop = "IDS_ReportGoToTop";

        public const string IDS_ReportOptions = "IDS_ReportOptions";

        public const string IDS_ReportSave = "IDS_ReportSave";

        /// <summary>
        /// Abstracted Text Definition: "Request all values"
        /// </summary>
        public const string IDS_RequestAllValues = "IDS_RequestAllValues";

        /// <summary>
        /// IDS_Reset, IDS_ResetConverterSettings and IDS_ResetDevice are three independent lookups.
        /// </summary>
        public const string IDS_Reset = "IDS_Reset";

        public const string IDS_ResetConverterSettings = "IDS_ResetConverterSettings";

        /// <summary>
        /// Abstracted Text Definition: "Reset corridor parameters"
        /// </summary>
        public const string IDS_ResetCorridorParameters = "IDS_ResetCorridorParameters";

        public const string IDS_ResetDevice = "IDS_ResetDevice";

        /// <summary>
        /// Abstracted Text Definition: "Reset duration done flag"
        /// </summary>
        public const string IDS_ResetDurationTestDoneFlag = "IDS_ResetDurationTestDoneFlag";

        /// <summary>
        /// Abstracted Text Definition: "Reset function test done flag"
        /// </summary>
        public const string IDS_ResetFunctionTestDoneFlag = "IDS_ResetFunctionTestDoneFlag";

        /// <summary>
        /// Abstracted Text Definition: "Reset lamp Times"
        /// </summary>
        public const string IDS_ResetLampTimes = "IDS_ResetLampTimes";

        /// <summary>
        /// IDS_ResetLayout is a separate key from IDS_RestartSoftwareRestoreLayout further down.
        /// </summary>
        public const string IDS_ResetLayout = "IDS_ResetLayout";

        /// <summary>
        /// Abstracted Text Definition: "Button press reset touchdim parameter can be queried and was pressed!"
        /// </summary>
        public const string IDS_ResetPressSucceeded = "IDS_ResetPressSucceeded";

        /// <summary>
        /// Abstracted Text Definition: "Reset state"
        /// </summary>
        public const string IDS_ResetState = "IDS_ResetState";

        /// <summary>
        /// Abstracted Text Definition: "Reset Daylight Harvesting parameters"
        /// </summary>
        public const string IDS_ResetTouchdimParameters = "IDS_ResetTouchdimParameters";

        /// <summary>
        /// IDS_ResolvedDoubleAddresses is independent of IDS_MultipleShortAddresses.
        /// </summary>
        public const string IDS_ResolvedDoubleAddresses = "IDS_ResolvedDoubleAddresses";

        /// <summary>
        /// IDS_ResourcesAvailable, IDS_ResourcesMaximum and IDS_ResourcesUsed are three entries,
        /// apart from IDS_DaliResourcesUsed.
        /// </summary>
        public const string IDS_ResourcesAvailable = "IDS_ResourcesAvailable";

        public const string IDS_ResourcesMaximum = "IDS_ResourcesMaximum";

        public const string IDS_ResourcesUsed = "IDS_ResourcesUsed";

        /// <summary>
        /// Abstracted Text Definition: "Rest"
        /// </summary>
        public const string IDS_Rest = "IDS_Rest";

        /// <summary>
        /// IDS_RestartSoftware and its two suffixed variants are separate keys; the suffix is not
        /// supplied at run time.
        /// </summary>
        public const string IDS_RestartSoftware = "IDS_RestartSoftware";

        public const string IDS_RestartSoftwareLanguage = "IDS_RestartSoftwareLanguage";

        public const string IDS_RestartSoftwareRestoreLayout = "IDS_RestartSoftwareRestoreLayout";

        /// <summary>
        /// Abstracted Text Definition: "Rest mode active"
        /// </summary>
        public const string IDS_RestModeActive = "IDS_RestModeActive";

        /// <summary>
        /// IDS_RestoreConfig, IDS_RestoreConfig_Info1 and IDS_RestoreConfig_Info2 are three
        /// entries. The Info number is part of the key text.
        /// </summary>
        public const string IDS_RestoreConfig = "IDS_RestoreConfig";

        public const string IDS_RestoreConfig_Info1 = "IDS_RestoreConfig_Info1";

        public const string IDS_RestoreConfig_Info2 = "IDS_RestoreConfig_Info2";

        public const string IDS_RestoreData = "IDS_RestoreData";

        /// <summary>
        /// IDS_Result is apart from IDS_ResultFromNDevices below.
        /// </summary>
        public const string IDS_Result = "IDS_Result";

        /// <summary>
        /// Abstracted Text Definition: "Result from %i devices"
        /// </summary>
        public const string IDS_ResultFromNDevices = "IDS_ResultFromNDevices";

        /// <summary>
        /// IDS_Retry is apart from IDS_RetrySearch below.
        /// </summary>
        public const string IDS_Retry = "IDS_Retry";

        /// <summary>
        /// Abstracted Text Definition: "Retry search"
        /// </summary>
        public const string IDS_RetrySearch = "IDS_RetrySearch";

        /// <summary>
        /// Abstracted Text Definition: "RGB"
        /// </summary>
        public const string IDS_RGB = "IDS_RGB";

        /// <summary>
        /// The three RMS keys are separate entries, apart from the "CanBeQueried" load and supply
        /// keys.
        /// </summary>
        public const string IDS_RmsLoadCurrent = "IDS_RmsLoadCurrent";

        public const string IDS_RmsLoadVoltage = "IDS_RmsLoadVoltage";

        public const string IDS_RmsSupplyVoltage = "IDS_RmsSupplyVoltage";

        /// <summary>
        /// IDS_Room and IDS_Rooms are separate singular and plural keys.
        /// </summary>
        public const string IDS_Room = "IDS_Room";

        public const string IDS_Rooms = "IDS_Rooms";

        /// <summary>
        /// Abstracted Text Definition: "Error moving sensor; floor not empty; please empty floor first!"
        /// </summary>
        public const string IDS_RoomSuperiorNotEmpty = "IDS_RoomSuperiorNotEmpty";

        /// <summary>
        /// Abstracted Text Definition: "RTC"
        /// </summary>
        public const string IDS_RTC = "IDS_RTC";

        /// <summary>
        /// Abstracted Text Definition: "not set"
        /// </summary>
        public const string IDS_RtcNotSet = "IDS_RtcNotSet";

        /// <summary>
        /// Abstracted Text Definition: "not supported"
        /// </summary>
        public const string IDS_RtcNotSupported = "IDS_RtcNotSupported";

        /// <summary>
        /// Abstracted Text Definition: "The real time clock is not enabled and can't be set by the software!"
        /// </summary>
        public const string IDS_RtcNotSupportedHelp = "IDS_RtcNotSupportedHelp";

        /// <summary>
        /// Abstracted Text Definition: "set"
        /// </summary>
        public const string IDS_RtcSet = "IDS_RtcSet";

        /// <summary>
        /// Abstracted Text Definition: "RTC time"
        /// </summary>
        public const string IDS_RtcTime = "IDS_RtcTime";

        /// <summary>
        /// Abstracted Text Definition: "RTC times"
        /// </summary>
        public const string IDS_RtcTimes = "IDS_RtcTimes";

        /// <summary>
        /// Abstracted Text Definition: "Running"
        /// </summary>
        public const string IDS_Running = "IDS_Running";

        /// <summary>
        /// Abstracted Text Definition: "Same name"
        /// </summary>
        public const string IDS_SameName = "IDS_SameName";

        /// <summary>
        /// Abstracted Text Definition: "Same name exists; please use different names"
        /// </summary>
        public const string IDS_SameNameExists = "IDS_SameNameExists";

        /// <summary>
        /// Abstracted Text Definition: "Same time based event in a group is not allowed"
        /// </summary>
        public const string IDS_SameTimerMultipleInGroup = "IDS_SameTimerMultipleInGroup";

        /// <summary>
        /// IDS_Saturday and IDS_SaturdayShort are two entries, like the other weekday pairs.
        /// </summary>
        public const string IDS_Saturday = "IDS_Saturday";

        public const string IDS_SaturdayShort = "IDS_SaturdayShort";

        /// <summary>
        /// Abstracted Text Definition: "Save"
        /// </summary>
        public const string IDS_Save = "IDS_Save";

        /// <summary>
        /// Abstracted Text Definition: "Save as..."
        /// </summary>
        public const string IDS_SaveAs = "IDS_SaveAs";

        /// <summary>
        /// Abstracted Text Definition: "Write Configuration To Controller"
        /// </summary>
        public const string IDS_SaveToController = "IDS_SaveToController";

        /// <summary>
        /// Abstracted Text Definition: "Save value"
        /// </summary>
        public const string IDS_SaveValue = "IDS_SaveValue";

        /// <summary>
        /// IDS_Scanning is independent of the IDS_Search... keys below.
        /// </summary>
        public const string IDS_Scanning = "IDS_Scanning";

        /// <summary>
        /// Abstracted Text Definition: "Scene"
        /// </summary>
        public const string IDS_Scene = "IDS_Scene";

        /// <summary>
        /// Abstracted Text Definition: "Scene 00"
        /// </summary>
        public const string IDS_Scene_00 = "IDS_Scene_00";

        /// <summary>
        /// Abstracted Text Definition: "Scene 01"
        /// </summary>
        public const string IDS_Scene_01 = "IDS_Scene_01";

        /// <summary>
        /// Abstracted Text Definition: "Scene 02"
        /// </summary>
        public const string IDS_Scene_02 = "IDS_Scene_02";

        /// <summary>
        /// Abstracted Text Definition: "Scene 03"
        /// </summary>
        public const string IDS_Scene_03 = "IDS_Scene_03";

        /// <summary>
        /// Abstracted Text Definition: "Scene 04"
        /// </summary>
        public const string IDS_Scene_04 = "IDS_Scene_04";

        /// <summary>
        /// Abstracted Text Definition: "Scene 05"
        /// </summary>
        public const string IDS_Scene_05 = "IDS_Scene_05";

        /// <summary>
        /// Abstracted Text Definition: "Scene 06"
        /// </summary>
        public const string IDS_Scene_06 = "IDS_Scene_06";

        /// <summary>
        /// Abstracted Text Definition: "Scene 07"
        /// </summary>
        public const string IDS_Scene_07 = "IDS_Scene_07";

        /// <summary>
        /// Abstracted Text Definition: "Scene 08"
        /// </summary>
        public const string IDS_Scene_08 = "IDS_Scene_08";

        /// <summary>
        /// Abstracted Text Definition: "Scene 09"
        /// </summary>
        public const string IDS_Scene_09 = "IDS_Scene_09";

        /// <summary>
        /// Abstracted Text Definition: "Scene 10"
        /// </summary>
        public const string IDS_Scene_10 = "IDS_Scene_10";

        /// <summary>
        /// Abstracted Text Definition: "Scene 11"
        /// </summary>
        public const string IDS_Scene_11 = "IDS_Scene_11";

        /// <summary>
        /// Abstracted Text Definition: "Scene 12"
        /// </summary>
        public const string IDS_Scene_12 = "IDS_Scene_12";

        /// <summary>
        /// Abstracted Text Definition: "Scene 13"
        /// </summary>
        public const string IDS_Scene_13 = "IDS_Scene_13";

        /// <summary>
        /// Abstracted Text Definition: "Scene 14"
        /// </summary>
        public const string IDS_Scene_14 = "IDS_Scene_14";

        /// <summary>
        /// Abstracted Text Definition: "Scene 15"
        /// </summary>
        public const string IDS_Scene_15 = "IDS_Scene_15";

        /// <summary>
        /// Abstracted Text Definition: "Scene not selected"
        /// </summary>
        public const string IDS_SceneNotSelected = "IDS_SceneNotSelected";

        /// <summary>
        /// Abstracted Text Definition: "Scene Remove"
        /// </summary>
        public const string IDS_SceneRemove = "IDS_SceneRemove";

        /// <summary>
        /// Abstracted Text Definition: "Scenes"
        /// </summary>
        public const string IDS_Scenes = "IDS_Scenes";

        /// <summary>
        /// Abstracted Text Definition: "Scene Stepping"
        /// </summary>
        public const string IDS_SceneStepping = "IDS_SceneStepping";

        /// <summary>
        /// The search keys from here to IDS_SearchStarted are each looked up on their own. The
        /// Ballasts and Couplers variants are full keys, not a shared stem plus a word.
        /// </summary>
        public const string IDS_SearchBallasts = "IDS_SearchBallasts";

        public const string IDS_SearchCanceled = "IDS_SearchCanceled";

        public const string IDS_SearchConnectedBallasts = "IDS_SearchConnectedBallasts";

        public const string IDS_SearchConnectedCouplers = "IDS_SearchConnectedCouplers";

        public const string IDS_SearchCouplers = "IDS_SearchCouplers";

        /// <summary>
        /// Abstracted Text Definition: "Search type - Coupler"
        /// </summary>
        public const string IDS_SearchCouplerType = "IDS_SearchCouplerType";

        public const string IDS_SearchFinished = "IDS_SearchFinished";

        public const string IDS_Searching = "IDS_Searching";

        /// <summary>
        /// Abstracted Text Definition: "Searching for %s"
        /// </summary>
        public const string IDS_SearchingFor = "IDS_SearchingFor";

        public const string IDS_SearchOnPort = "IDS_SearchOnPort";

        public const string IDS_SearchStarted = "IDS_SearchStarted";

        /// <summary>
        /// Abstracted Text Definition: "Seconds"
        /// </summary>
        public const string IDS_Seconds = "IDS_Seconds";

        /// <summary>
        /// IDS_SecondsUnit is a separate key from IDS_Seconds above.
        /// </summary>
        public const string IDS_SecondsUnit = "IDS_SecondsUnit";

        /// <summary>
        /// IDS_SelectCoupler is apart from IDS_SelectDevice below.
        /// </summary>
        public const string IDS_SelectCoupler = "IDS_SelectCoupler";

        /// <summary>
        /// Abstracted Text Definition: "Please select a device first; TP selected instead!"
        /// </summary>
        public const string IDS_SelectDevice = "IDS_SelectDevice";

        /// <summary>
        /// Abstracted Text Definition: "Selected"
        /// </summary>
        public const string IDS_Selected = "IDS_Selected";

        /// <summary>
        /// Abstracted Text Definition: "selected blink interval"
        /// </summary>
        public const string IDS_SelectedBlinkInterval = "IDS_SelectedBlinkInterval";

        /// <summary>
        /// IDS_Selection is apart from IDS_Selected and IDS_SelectedBlinkInterval.
        /// </summary>
        public const string IDS_Selection = "IDS_Selection";

        /// <summary>
        /// IDS_Send, IDS_SendFirmwareToDevice and IDS_SendProjectTo are three entries.
        /// </summary>
        public const string IDS_Send = "IDS_Send";

        public const string IDS_SendFirmwareToDevice = "IDS_SendFirmwareToDevice";

        public const string IDS_SendProjectTo = "IDS_SendProjectTo";

        /// <summary>
        /// Abstracted Text Definition: "Sensor"
        /// </summary>
        public const string IDS_Sensor = "IDS_Sensor";

        /// <summary>
        /// Abstracted Text Definition: "Sensor average value"
        /// </summary>
        public const string IDS_SensorAverageValue = "IDS_SensorAverageValue";

        /// <summary>
        /// Abstracted Text Definition: "Sensor Coupler"
        /// </summary>
        public const string IDS_SensorCoupler = "IDS_SensorCoupler";

        /// <summary>
        /// Abstracted Text Definition: "Sensor level difference insufficient"
        /// </summary>
        public const string IDS_SensorLevelDifferenceInsufficient = "IDS_SensorLevelDifferenceInsufficient";

        /// <summary>
        /// Abstracted Text Definition: "Sensor measurement value"
        /// </summary>
        public const string IDS_SensorMeasurementValue = "IDS_SensorMeasurementValue";

        /// <summary>
        /// IDS_Sensors is its own plural key beside IDS_Sensor.
        /// </summary>
        public const string IDS_Sensors = "IDS_Sensors";

        /// <summary>
        /// Abstracted Text Definition: "Sensor value invalid"
        /// </summary>
        public const string IDS_SensorValueInvalid = "IDS_SensorValueInvalid";

        /// <summary>
        /// Abstracted Text Definition: "Sensor values"
        /// </summary>
        public const string IDS_SensorValues = "IDS_SensorValues";

        /// <summary>
        /// IDS_Separate and IDS_Sequence are independent keys.
        /// </summary>
        public const string IDS_Separate = "IDS_Separate";

        public const string IDS_Sequence = "IDS_Sequence";

        /// <summary>
        /// Abstracted Text Definition: "Sequencer"
        /// </summary>
        public const string IDS_Sequencer = "IDS_Sequencer";

        /// <summary>
        /// IDS_Serial, IDS_SerialNumber and IDS_SerialPort are separate entries, apart from
        /// IDS_ExtendedSerialNumber.
        /// </summary>
        public const string IDS_Serial = "IDS_Serial";

        public const string IDS_SerialNumber = "IDS_SerialNumber";

        public const string IDS_SerialPort = "IDS_SerialPort";

        /// <summary>
        /// IDS_ServiceMode is apart from IDS_ServiceWindow below.
        /// </summary>
        public const string IDS_ServiceMode = "IDS_ServiceMode";

        /// <summary>
        /// Abstracted Text Definition: "Service"
        /// </summary>
        public const string IDS_ServiceWindow = "IDS_ServiceWindow";

        /// <summary>
        /// Abstracted Text Definition: "Set ballast levels"
        /// </summary>
        public const string IDS_SetBallastLightLevel = "IDS_SetBallastLightLevel";

        /// <summary>
        /// Abstracted Text Definition: "Set feature level"
        /// </summary>
        public const string IDS_SetFeatureLevel = "IDS_SetFeatureLevel";

        /// <summary>
        /// Abstracted Text Definition: "Set output range to 0..10V"
        /// </summary>
        public const string IDS_SetOutputRangeTo0 = "IDS_SetOutputRangeTo0";

        /// <summary>
        /// Abstracted Text Definition: "Set output range to 1..10V"
        /// </summary>
        public const string IDS_SetOutputRangeTo1 = "IDS_SetOutputRangeTo1";

        /// <summary>
        /// IDS_Settings is apart from IDS_ExtendedSettings and IDS_RegulationSettings.
        /// </summary>
        public const string IDS_Settings = "IDS_Settings";

        /// <summary>
        /// Abstracted Text Definition: "Settling time"
        /// </summary>
        public const string IDS_SettlingTime = "IDS_SettlingTime";

        /// <summary>
        /// Abstracted Text Definition: "Settling time [Te]"
        /// </summary>
        public const string IDS_SettlingTimeTe = "IDS_SettlingTimeTe";

        /// <summary>
        /// Abstracted Text Definition: "Shortaddress"
        /// </summary>
        public const string IDS_Shortaddress = "IDS_Shortaddress";

        /// <summary>
        /// Abstracted Text Definition: "Short Addresses"
        /// </summary>
        public const string IDS_ShortAddresses = "IDS_ShortAddresses";

        /// <summary>
        /// Abstracted Text Definition: "Short circuit"
        /// </summary>
        public const string IDS_ShortCircuit = "IDS_ShortCircuit";

        /// <summary>
        /// Abstracted Text Definition: "Short circuit detection can be queried"
        /// </summary>
        public const string IDS_ShortCircuitDetectionCanBeQueried = "IDS_ShortCircuitDetectionCanBeQueried";

        /// <summary>
        /// IDS_Show pairs with IDS_Hide as a separate key.
        /// </summary>
        public const string IDS_Show = "IDS_Show";

        /// <summary>
        /// These two coupler keys are separate entries, apart from the IDS_DaliPro... and
        /// IDS_PushbuttonCoupler keys.
        /// </summary>
        public const string IDS_SiemensFlexconDaliPushbuttonCoupler = "IDS_SiemensFlexconDaliPushbuttonCoupler";

        public const string IDS_SiemensFlexconDaliSensorCoupler = "IDS_SiemensFlexconDaliSensorCoupler";

        /// <summary>
        /// Abstracted Text Definition: "Sinewave"
        /// </summary>
        public const string IDS_SineWave = "IDS_SineWave";

        /// <summary>
        /// IDS_Size and IDS_SizeBytes are two entries.
        /// </summary>
        public const string IDS_Size = "IDS_Size";

        public const string IDS_SizeBytes = "IDS_SizeBytes";

        /// <summary>
        /// Abstracted Text Definition: "Skipped"
        /// </summary>
        public const string IDS_Skipped = "IDS_Skipped";

        /// <summary>
        /// Abstracted Text Definition: "Slides"
        /// </summary>
        public const string IDS_Slider = "IDS_Slider";

        /// <summary>
        /// IDS_SoftwareBuild is independent of IDS_SoftwareTooOldInfo and IDS_VersionSoftware.
        /// </summary>
        public const string IDS_SoftwareBuild = "IDS_SoftwareBuild";

        public const string IDS_SoftwareTooOldInfo = "IDS_SoftwareTooOldInfo";

        /// <summary>
        /// Abstracted Text Definition: "Spy off"
        /// </summary>
        public const string IDS_SpyOff = "IDS_SpyOff";

        /// <summary>
        /// Abstracted Text Definition: "Spy on, all signals"
        /// </summary>
        public const string IDS_SpyOn = "IDS_SpyOn";

        /// <summary>
        /// Abstracted Text Definition: "Listen only on coupler port"
        /// </summary>
        public const string IDS_SpyOnlyCoupler = "IDS_SpyOnlyCoupler";

        /// <summary>
        /// Abstracted Text Definition: "Standard"
        /// </summary>
        public const string IDS_Standard = "IDS_Standard";

        /// <summary>
        /// Abstracted Text Definition: "Start"
        /// </summary>
        public const string IDS_Start = "IDS_Start";

        /// <summary>
        /// Abstracted Text Definition: "Start Blinking Chain"
        /// </summary>
        public const string IDS_StartBlinkingChain = "IDS_StartBlinkingChain";

        /// <summary>
        /// IDS_StartDurationTest is apart from IDS_StartFunctionTest below.
        /// </summary>
        public const string IDS_StartDurationTest = "IDS_StartDurationTest";

        /// <summary>
        /// Abstracted Text Definition: "Start Function test"
        /// </summary>
        public const string IDS_StartFunctionTest = "IDS_StartFunctionTest";

        /// <summary>
        /// Abstracted Text Definition: "Start identification"
        /// </summary>
        public const string IDS_StartIdentification = "IDS_StartIdentification";

        /// <summary>
        /// Abstracted Text Definition: "Start Level"
        /// </summary>
        public const string IDS_StartLevel = "IDS_StartLevel";

        /// <summary>
        /// IDS_StartUpdate is independent of IDS_Update and IDS_FirmwareUpdate.
        /// </summary>
        public const string IDS_StartUpdate = "IDS_StartUpdate";

        /// <summary>
        /// Abstracted Text Definition: "State"
        /// </summary>
        public const string IDS_State = "IDS_State";

        /// <summary>
        /// Abstracted Text Definition: "Closed"
        /// </summary>
        public const string IDS_State_Closed = "IDS_State_Closed";

        /// <summary>
        /// Abstracted Text Definition: "Not Used"
        /// </summary>
        public const string IDS_State_NotUsed = "IDS_State_NotUsed";

        /// <summary>
        /// Abstracted Text Definition: "Open"
        /// </summary>
        public const string IDS_State_Open = "IDS_State_Open";

        /// <summary>
        /// Abstracted Text Definition: "State Current"
        /// </summary>
        public const string IDS_StateCurrent = "IDS_StateCurrent";

        /// <summary>
        /// IDS_Statistics is its own entry.
        /// </summary>
        public const string IDS_Statistics = "IDS_Statistics";

        /// <summary>
        /// Abstracted Text Definition: "Status"
        /// </summary>
        public const string IDS_Status = "IDS_Status";

        /// <summary>
        /// Abstracted Text Definition: "Disabled"
        /// </summary>
        public const string IDS_Status_Disabled = "IDS_Status_Disabled";

        /// <summary>
        /// Abstracted Text Definition: "Enabled"
        /// </summary>
        public const string IDS_Status_Enabled = "IDS_Status_Enabled";

        /// <summary>
        /// Abstracted Text Definition: "Failure"
        /// </summary>
        public const string IDS_Status_Failure = "IDS_Status_Failure";

        /// <summary>
        /// Abstracted Text Definition: "Invalid Address"
        /// </summary>
        public const string IDS_Status_InvalidAddress = "IDS_Status_InvalidAddress";

        /// <summary>
        /// Abstracted Text Definition: "Invalid Firmware Version"
        /// </summary>
        public const string IDS_Status_InvalidFirmwareVersion = "IDS_Status_InvalidFirmwareVersion";

        /// <summary>
        /// Abstracted Text Definition: "No Answer"
        /// </summary>
        public const string IDS_Status_NoAnswer = "IDS_Status_NoAnswer";

        /// <summary>
        /// Abstracted Text Definition: "Not Available"
        /// </summary>
        public const string IDS_Status_NotAvailable = "IDS_Status_NotAvailable";

        /// <summary>
        /// Abstracted Text Definition: "Not Connected"
        /// </summary>
        public const string IDS_Status_NotConnected = "IDS_Status_NotConnected";

        /// <summary>
        /// Abstracted Text Definition: "Test not available"
        /// </summary>
        public const string IDS_Status_TestNotAvailable = "IDS_Status_TestNotAvailable";

        /// <summary>
        /// Abstracted Text Definition: "Test not started"
        /// </summary>
        public const string IDS_Status_TestNotStarted = "IDS_Status_TestNotStarted";

        /// <summary>
        /// Abstracted Text Definition: "Undefined"
        /// </summary>
        public const string IDS_Status_Undefined = "IDS_Status_Undefined";

        /// <summary>
        /// Abstracted Text Definition: "Step"
        /// </summary>
        public const string IDS_Step = "IDS_Step";

        /// <summary>
        /// Abstracted Text Definition: "Step Down"
        /// </summary>
        public const string IDS_StepDown = "IDS_StepDown";

        /// <summary>
        /// Abstracted Text Definition: "Down and Off"
        /// </summary>
        public const string IDS_StepDownAndOff = "IDS_StepDownAndOff";

        /// <summary>
        /// Abstracted Text Definition: "Steps"
        /// </summary>
        public const string IDS_Steps = "IDS_Steps";

        /// <summary>
        /// Abstracted Text Definition: "Step up"
        /// </summary>
        public const string IDS_StepUp = "IDS_StepUp";

        /// <summary>
        /// IDS_Stop and IDS_Stopped are separate keys, apart from IDS_StopSearching and
        /// IDS_StopTests.
        /// </summary>
        public const string IDS_Stop = "IDS_Stop";

        public const string IDS_Stopped = "IDS_Stopped";

        /// <summary>
        /// Abstracted Text Definition: "Stop is running"
        /// </summary>
        public const string IDS_StopSearching = "IDS_StopSearching";

        /// <summary>
        /// Abstracted Text Definition: "Stop Tests"
        /// </summary>
        public const string IDS_StopTests = "IDS_StopTests";

        /// <summary>
        /// IDS_StoreLightLevel and IDS_StoreScene are separate entries, apart from
        /// IDS_StoreSetPointValue.
        /// </summary>
        public const string IDS_StoreLightLevel = "IDS_StoreLightLevel";

        public const string IDS_StoreScene = "IDS_StoreScene";

        /// <summary>
        /// Abstracted Text Definition: "Store set point value"
        /// </summary>
        public const string IDS_StoreSetPointValue = "IDS_StoreSetPointValue";

        /// <summary>
        /// Abstracted Text Definition: "Success"
        /// </summary>
        public const string IDS_Success = "IDS_Success";

        /// <summary>
        /// Abstracted Text Definition: "Summary"
        /// </summary>
        public const string IDS_Summary = "IDS_Summary";

        /// <summary>
        /// IDS_Sunday and IDS_SundayShort are two entries, like the other weekday pairs.
        /// </summary>
        public const string IDS_Sunday = "IDS_Sunday";

        public const string IDS_SundayShort = "IDS_SundayShort";

        /// <summary>
        /// Abstracted Text Definition: "Supply Frequency"
        /// </summary>
        public const string IDS_SupplyFrequency = "IDS_SupplyFrequency";

        /// <summary>
        /// Abstracted Text Definition: "Supply frequency can be queried"
        /// </summary>
        public const string IDS_SupplyFrequencyCanBeQueried = "IDS_SupplyFrequencyCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "Supply frequency out of limits"
        /// </summary>
        public const string IDS_SupplyFrequencyOutOfLimits = "IDS_SupplyFrequencyOutOfLimits";

        /// <summary>
        /// Abstracted Text Definition: "Supply voltage can be queried"
        /// </summary>
        public const string IDS_SupplyVoltageCanBeQueried = "IDS_SupplyVoltageCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "Supply voltage out of limits"
        /// </summary>
        public const string IDS_SupplyVoltageOutOfLimits = "IDS_SupplyVoltageOutOfLimits";

        /// <summary>
        /// Abstracted Text Definition: "Support"
        /// </summary>
        public const string IDS_Support = "IDS_Support";

        /// <summary>
        /// Abstracted Text Definition: "Switch"
        /// </summary>
        public const string IDS_Switch = "IDS_Switch";

        /// <summary>
        /// Abstracted Text Definition: "Switched maintained control gear"
        /// </summary>
        public const string IDS_SwitchedMaintainedControlGear = "IDS_SwitchedMaintainedControlGear";

        /// <summary>
        /// Abstracted Text Definition: "Not switched DALI ports found"
        /// </summary>
        public const string IDS_SwitchedOffDaliPorts = "IDS_SwitchedOffDaliPorts";

        /// <summary>
        /// Abstracted Text Definition: "Switches"
        /// </summary>
        public const string IDS_Switches = "IDS_Switches";

        /// <summary>
        /// Abstracted Text Definition: "Switch light not on"
        /// </summary>
        public const string IDS_SwitchLightNotOn = "IDS_SwitchLightNotOn";

        /// <summary>
        /// Abstracted Text Definition: "Switch light off"
        /// </summary>
        public const string IDS_SwitchLightOff = "IDS_SwitchLightOff";

        /// <summary>
        /// Abstracted Text Definition: "Switch Linkage"
        /// </summary>
        public const string IDS_SwitchLinkage = "IDS_SwitchLinkage";

        /// <summary>
        /// Abstracted Text Definition: "Switch off Device"
        /// </summary>
        public const string IDS_SwitchOffDevice = "IDS_SwitchOffDevice";

        /// <summary>
        /// Abstracted Text Definition: "Switch off Device(s)"
        /// </summary>
        public const string IDS_SwitchOffDevice2 = "IDS_SwitchOffDevice2";

        /// <summary>
        /// Abstracted Text Definition: "Switch Off Internal Pull-Up"
        /// </summary>
        public const string IDS_SwitchOffInternalPullUp = "IDS_SwitchOffInternalPullUp";

        /// <summary>
        /// Abstracted Text Definition: "Switch On Internal Pull-Up"
        /// </summary>
        public const string IDS_SwitchOnInternalPullUp = "IDS_SwitchOnInternalPullUp";

        /// <summary>
        /// Abstracted Text Definition: "Switch Parallel"
        /// </summary>
        public const string IDS_SwitchParallel = "IDS_SwitchParallel";

        /// <summary>
        /// Abstracted Text Definition: "Switch Series"
        /// </summary>
        public const string IDS_SwitchSeries = "IDS_SwitchSeries";

        /// <summary>
        /// Abstracted Text Definition: "Switch Status"
        /// </summary>
        public const string IDS_SwitchStatus = "IDS_SwitchStatus";

        /// <summary>
        /// Abstracted Text Definition: "Switch Toggle"
        /// </summary>
        public const string IDS_SwitchToggle = "IDS_SwitchToggle";

        /// <summary>
        /// Abstracted Text Definition: "Syntax highlighting"
        /// </summary>
        public const string IDS_SyntaxHightlighting = "IDS_SyntaxHightlighting";

        /// <summary>
        /// Abstracted Text Definition: "Building"
        /// </summary>
        public const string IDS_SystemEventsRoom = "IDS_SystemEventsRoom";

        /// <summary>
        /// Abstracted Text Definition: "System failure level"
        /// </summary>
        public const string IDS_SystemFailureLevel = "IDS_SystemFailureLevel";

        /// <summary>
        /// Abstracted Text Definition: "System Failure Level Mode"
        /// </summary>
        public const string IDS_SystemFailureLevelMode = "IDS_SystemFailureLevelMode";

        /// <summary>
        /// Abstracted Text Definition: "Temperature can be queried"
        /// </summary>
        public const string IDS_TemperatureCanBeQueried = "IDS_TemperatureCanBeQueried";

        /// <summary>
        /// IDS_Test is apart from the IDS_Test... timing keys below.
        /// </summary>
        public const string IDS_Test = "IDS_Test";

        /// <summary>
        /// Abstracted Text Definition: "Test calendar"
        /// </summary>
        public const string IDS_TestCalendar = "IDS_TestCalendar";

        /// <summary>
        /// Abstracted Text Definition: "Test delay time"
        /// </summary>
        public const string IDS_TestDelayTime = "IDS_TestDelayTime";

        /// <summary>
        /// Abstracted Text Definition: "Test execution timeout"
        /// </summary>
        public const string IDS_TestExecutionTimeout = "IDS_TestExecutionTimeout";

        /// <summary>
        /// Abstracted Text Definition: "Test timing"
        /// </summary>
        public const string IDS_TestTiming = "IDS_TestTiming";

        /// <summary>
        /// Abstracted Text Definition: "The Gear contains a Mains Relay for Power Switching"
        /// </summary>
        public const string IDS_TheGearContainsAMainsRelayForPowerSwitching = "IDS_TheGearContainsAMainsRelayForPowerSwitching";

        /// <summary>
        /// Abstracted Text Definition: "Thermal Bytes"
        /// </summary>
        public const string IDS_ThermalBytes = "IDS_ThermalBytes";

        /// <summary>
        /// Abstracted Text Definition: "Thermal Load"
        /// </summary>
        public const string IDS_ThermalLoad = "IDS_ThermalLoad";

        /// <summary>
        /// Abstracted Text Definition: "Thermal Overload Time"
        /// </summary>
        public const string IDS_ThermalOverloadTime = "IDS_ThermalOverloadTime";

        /// <summary>
        /// Abstracted Text Definition: "Thermal overload with light level reduction"
        /// </summary>
        public const string IDS_ThermalOverloadWithLightLevelReduction = "IDS_ThermalOverloadWithLightLevelReduction";

        /// <summary>
        /// Abstracted Text Definition: "Thermal overload with output level reduction"
        /// </summary>
        public const string IDS_ThermalOverloadWithOutputLevelReduction = "IDS_ThermalOverloadWithOutputLevelReduction";

        /// <summary>
        /// Abstracted Text Definition: "Thermal overload with output level reduction can be queried"
        /// </summary>
        public const string IDS_ThermalOverloadWithOutputLevelReductionCanBeQueried = "IDS_ThermalOverloadWithOutputLevelReductionCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "Thermal shut down"
        /// </summary>
        public const string IDS_ThermalShutDown = "IDS_ThermalShutDown";

        /// <summary>
        /// Abstracted Text Definition: "Thermal shutdown can be queried"
        /// </summary>
        public const string IDS_ThermalShutdownCanBeQueried = "IDS_ThermalShutdownCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "Thermal shut down can be queried"
        /// </summary>
        public const string IDS_ThermalShutDownCanBeQueried = "IDS_ThermalShutDownCanBeQueried";

        /// <summary>
        /// Abstracted Text Definition: "Thresholds"
        /// </summary>
        public const string IDS_Thresholds = "IDS_Thresholds";

        /// <summary>
        /// IDS_Thursday and IDS_ThursdayShort are two entries.
        /// </summary>
        public const string IDS_Thursday = "IDS_Thursday";

        public const string IDS_ThursdayShort = "IDS_ThursdayShort";

        /// <summary>
        /// IDS_Time is apart from IDS_TimeNow, IDS_TimeSet and IDS_EventTime.
        /// </summary>
        public const string IDS_Time = "IDS_Time";

        /// <summary>
        /// Abstracted Text Definition: "Current time"
        /// </summary>
        public const string IDS_TimeNow = "IDS_TimeNow";

        /// <summary>
        /// Abstracted Text Definition: "Timer"
        /// </summary>
        public const string IDS_Timer = "IDS_Timer";

        /// <summary>
        /// Abstracted Text Definition: "Timer-Event Remove"
        /// </summary>
        public const string IDS_TimerRemove = "IDS_TimerRemove";

        /// <summary>
        /// Abstracted Text Definition: "Timers"
        /// </summary>
        public const string IDS_Timers = "IDS_Timers";

        /// <summary>
        /// Abstracted Text Definition: "Timer Switch"
        /// </summary>
        public const string IDS_TimerSwitch = "IDS_TimerSwitch";

        /// <summary>
        /// Abstracted Text Definition: "Time set"
        /// </summary>
        public const string IDS_TimeSet = "IDS_TimeSet";

        /// <summary>
        /// Abstracted Text Definition: "Time start"
        /// </summary>
        public const string IDS_TimeStart = "IDS_TimeStart";

        /// <summary>
        /// Abstracted Text Definition: "hh:mm:ss"
        /// </summary>
        public const string IDS_TimeStartUnit = "IDS_TimeStartUnit";

        /// <summary>
        /// Abstracted Text Definition: "Title of test device"
        /// </summary>
        public const string IDS_Title = "IDS_Title";

        /// <summary>
        /// Abstracted Text Definition: "Toggle"
        /// </summary>
        public const string IDS_Toggle = "IDS_Toggle";

        /// <summary>
        /// Abstracted Text Definition: "Light Control by Toggle is not allowed if PIR is configured in one of its groups!"
        /// </summary>
        public const string IDS_ToggleNotAllowedWithPir = "IDS_ToggleNotAllowedWithPir";

        /// <summary>
        /// Abstracted Text Definition: "Too many scenes on gear (%d) - deleted %d scenes!"
        /// </summary>
        public const string IDS_TooManyScenes = "IDS_TooManyScenes";

        /// <summary>
        /// IDS_Total is independent of the count and amount keys.
        /// </summary>
        public const string IDS_Total = "IDS_Total";

        /// <summary>
        /// Abstracted Text Definition: "Touch Panel Button 32"
        /// </summary>
        public const string IDS_TouchPanelButton32 = "IDS_TouchPanelButton32";

        /// <summary>
        /// Abstracted Text Definition: "DALI Touchpanel TP"
        /// </summary>
        public const string IDS_TouchpanelTP = "IDS_TouchpanelTP";

        /// <summary>
        /// Abstracted Text Definition: "Trailing edge mode is running"
        /// </summary>
        public const string IDS_TrailingEdgeModeRunning = "IDS_TrailingEdgeModeRunning";

        /// <summary>
        /// Abstracted Text Definition: "Trailing only"
        /// </summary>
        public const string IDS_TrailingOnly = "IDS_TrailingOnly";

        /// <summary>
        /// Abstracted Text Definition: "Transmit to SYROVIO"
        /// </summary>
        public const string IDS_TransmitToSyrovio = "IDS_TransmitToSyrovio";

        /// <summary>
        /// IDS_Tuesday and IDS_TuesdayShort are two entries.
        /// </summary>
        public const string IDS_Tuesday = "IDS_Tuesday";

        public const string IDS_TuesdayShort = "IDS_TuesdayShort";

        /// <summary>
        /// Abstracted Text Definition: "Type"
        /// </summary>
        public const string IDS_Type = "IDS_Type";

        /// <summary>
        /// Abstracted Text Definition: "Unchanged"
        /// </summary>
        public const string IDS_Unchanged = "IDS_Unchanged";

        /// <summary>
        /// IDS_Undetermined is a separate key from IDS_Unknown and IDS_Status_Undefined.
        /// </summary>
        public const string IDS_Undetermined = "IDS_Undetermined";

        /// <summary>
        /// Abstracted Text Definition: "Unit"
        /// </summary>
        public const string IDS_Unit = "IDS_Unit";

        /// <summary>
        /// IDS_UnitDaliValue is a separate key from IDS_UnitLevel below; the two are not aliases.
        /// </summary>
        public const string IDS_UnitDaliValue = "IDS_UnitDaliValue";

        /// <summary>
        /// Abstracted Text Definition: "Lightlevel in DALI value"
        /// </summary>
        public const string IDS_UnitLevel = "IDS_UnitLevel";

        /// <summary>
        /// Abstracted Text Definition: "Percentage absolute"
        /// </summary>
        public const string IDS_UnitPercentAbsolute = "IDS_UnitPercentAbsolute";

        /// <summary>
        /// Abstracted Text Definition: "Percentage (min...max)"
        /// </summary>
        public const string IDS_UnitPercentMinMax = "IDS_UnitPercentMinMax";

        /// <summary>
        /// Abstracted Text Definition: "Percentage relative"
        /// </summary>
        public const string IDS_UnitPercentRelative = "IDS_UnitPercentRelative";

        /// <summary>
        /// Abstracted Text Definition: "Units"
        /// </summary>
        public const string IDS_Units = "IDS_Units";

        /// <summary>
        /// IDS_UnitSelected is apart from IDS_UnitsMultiple below.
        /// </summary>
        public const string IDS_UnitSelected = "IDS_UnitSelected";

        /// <summary>
        /// Abstracted Text Definition: "%s and %d others"
        /// </summary>
        public const string IDS_UnitsMultiple = "IDS_UnitsMultiple";

        /// <summary>
        /// Abstracted Text Definition: "Unit with invalid address: "
        /// </summary>
        public const string IDS_UnitWithInvalidAddress = "IDS_UnitWithInvalidAddress";

        /// <summary>
        /// IDS_Unknown and IDS_UnknownComboBox are separate keys, in the same pattern as IDS_All /
        /// IDS_AllComboBox.
        /// </summary>
        public const string IDS_Unknown = "IDS_Unknown";

        public const string IDS_UnknownComboBox = "IDS_UnknownComboBox";

        /// <summary>
        /// IDS_Up and IDS_Update are unrelated keys despite the shared prefix.
        /// </summary>
        public const string IDS_Up = "IDS_Up";

        public const string IDS_Update = "IDS_Update";

        /// <summary>
        /// Abstracted Text Definition: "Update canceled potential unstable state"
        /// </summary>
        public const string IDS_UpdateCanceledPotentialUnstable = "IDS_UpdateCanceledPotentialUnstable";

        /// <summary>
        /// IDS_UpdateFile_Directory and IDS_UpdateFile_Open keep the underscore after "UpdateFile".
        /// The value must stay as written to match its entry.
        /// </summary>
        public const string IDS_UpdateFile_Directory = "IDS_UpdateFile_Directory";

        public const string IDS_UpdateFile_Open = "IDS_UpdateFile_Open";

        /// <summary>
        /// Abstracted Text Definition: "Upload"
        /// </summary>
        public const string IDS_Upload = "IDS_Upload";

        /// <summary>
        /// IDS_UploadCanceled is apart from IDS_UploadCanceledUnstable below.
        /// </summary>
        public const string IDS_UploadCanceled = "IDS_UploadCanceled";

        /// <summary>
        /// Abstracted Text Definition: "Upload canceled to potential unstable state"
        /// </summary>
        public const string IDS_UploadCanceledUnstable = "IDS_UploadCanceledUnstable";

        /// <summary>
        /// IDS_UploadedBy is a separate key from IDS_CreatedBy and IDS_DeletedBy.
        /// </summary>
        public const string IDS_UploadedBy = "IDS_UploadedBy";

        /// <summary>
        /// Abstracted Text Definition: "Upload finished successful"
        /// </summary>
        public const string IDS_UploadFinishedSuccessful = "IDS_UploadFinishedSuccessful";

        /// <summary>
        /// IDS_UploadProject and IDS_UploadToSyrovioProfessional are independent entries.
        /// </summary>
        public const string IDS_UploadProject = "IDS_UploadProject";

        public const string IDS_UploadToSyrovioProfessional = "IDS_UploadToSyrovioProfessional";

        /// <summary>
        /// Abstracted Text Definition: "Up Switch Off"
        /// </summary>
        public const string IDS_UpSwitchOff = "IDS_UpSwitchOff";

        /// <summary>
        /// Abstracted Text Definition: "Up Switch Off Threshold"
        /// </summary>
        public const string IDS_UpSwitchOffThreshold = "IDS_UpSwitchOffThreshold";

        /// <summary>
        /// Abstracted Text Definition: "Up Switch On"
        /// </summary>
        public const string IDS_UpSwitchOn = "IDS_UpSwitchOn";

        /// <summary>
        /// Abstracted Text Definition: "Up Switch On Threshold"
        /// </summary>
        public const string IDS_UpSwitchOnThreshold = "IDS_UpSwitchOnThreshold";

        /// <summary>
        /// IDS_Usable and IDS_Used are separate keys, apart from IDS_NotUsed.
        /// </summary>
        public const string IDS_Usable = "IDS_Usable";

        /// <summary>
        /// Abstracted Text Definition: "Usage"
        /// </summary>
        public const string IDS_Usage = "IDS_Usage";

        /// <summary>
        /// IDS_USB is written in capitals, like IDS_LAN.
        /// </summary>
        public const string IDS_USB = "IDS_USB";

        /// <summary>
        /// IDS_UseActualLevel is apart from IDS_ActualLevel and
        /// IDS_ActualLevelOfGearIsUsedForScene.
        /// </summary>
        public const string IDS_UseActualLevel = "IDS_UseActualLevel";

        public const string IDS_Used = "IDS_Used";

        /// <summary>
        /// IDS_UsedShortAddresses is apart from IDS_ShortAddresses.
        /// </summary>
        public const string IDS_UsedShortAddresses = "IDS_UsedShortAddresses";

        /// <summary>
        /// IDS_UseExistingName is independent of IDS_NameAlreadyExists.
        /// </summary>
        public const string IDS_UseExistingName = "IDS_UseExistingName";

        /// <summary>
        /// IDS_UserActionNotExecuted stands alone.
        /// </summary>
        public const string IDS_UserActionNotExecuted = "IDS_UserActionNotExecuted";

        /// <summary>
        /// IDS_UserName is apart from IDS_ComputerName.
        /// </summary>
        public const string IDS_UserName = "IDS_UserName";

        /// <summary>
        /// IDS_UserRemote is apart from the IDS_UserRemote_ button keys that follow and from
        /// IDS_DaliProUserRemote.
        /// </summary>
        public const string IDS_UserRemote = "IDS_UserRemote";

        /// <summary>
        /// Each remote button has its own key, with channel and direction written into the key
        /// text. CH1 and CH2, Up and Down, and F1 to F4 are not formatted in at run time, so each
        /// needs its own entry.
        /// </summary>
        public const string IDS_UserRemote_CH1_Down = "IDS_UserRemote_CH1_Down";

        public const string IDS_UserRemote_CH1_Up = "IDS_UserRemote_CH1_Up";

        public const string IDS_UserRemote_CH2_Down = "IDS_UserRemote_CH2_Down";

        public const string IDS_UserRemote_CH2_Up = "IDS_UserRemote_CH2_Up";

        /// <summary>
        /// The F1..F4 keys are four separate entries; adding a fifth needs a new constant and a new
        /// entry.
        /// </summary>
        public const string IDS_UserRemote_F1 = "IDS_UserRemote_F1";

        public const string IDS_UserRemote_F2 = "IDS_UserRemote_F2";

        public const string IDS_UserRemote_F3 = "IDS_UserRemote_F3";

        public const string IDS_UserRemote_F4 = "IDS_UserRemote_F4";

        /// <summary>
        /// The named button keys from here to IDS_UserRemote_Sensor are independent lookups.
        /// </summary>
        public const string IDS_UserRemote_Holiday = "IDS_UserRemote_Holiday";

        public const string IDS_UserRemote_Lightsensor = "IDS_UserRemote_Lightsensor";

        public const string IDS_UserRemote_OnOff = "IDS_UserRemote_OnOff";

        public const string IDS_UserRemote_Resume = "IDS_UserRemote_Resume";

        public const string IDS_UserRemote_Sensor = "IDS_UserRemote_Sensor";

        /// <summary>
        /// IDS_Value, IDS_Value_Type and IDS_Values are separate keys, and only IDS_Value_Type uses
        /// an underscore.
        /// </summary>
        public const string IDS_Value = "IDS_Value";

        public const string IDS_Value_Type = "IDS_Value_Type";

        public const string IDS_Values = "IDS_Values";

        /// <summary>
        /// IDS_Variables stands alone.
        /// </summary>
        public const string IDS_Variables = "IDS_Variables";

        /// <summary>
        /// IDS_Version is apart from IDS_VersionFirmware, IDS_VersionSoftware, IDS_VersionMajor and
        /// IDS_VersionMinor.
        /// </summary>
        public const string IDS_Version = "IDS_Version";

        /// <summary>
        /// The four numbered beta keys are separate entries. The digit is part of the key text, not
        /// an index supplied by callers.
        /// </summary>
        public const string IDS_VersionBeta1 = "IDS_VersionBeta1";

        public const string IDS_VersionBeta2 = "IDS_VersionBeta2";

        public const string IDS_VersionBeta3 = "IDS_VersionBeta3";

        public const string IDS_VersionBeta4 = "IDS_VersionBeta4";

        /// <summary>
        /// IDS_VersionBetaExpired is independent of the numbered beta keys above.
        /// </summary>
        public const string IDS_VersionBetaExpired = "IDS_VersionBetaExpired";

        /// <summary>
        /// Abstracted Text Definition: "Version firmware"
        /// </summary>
        public const string IDS_VersionFirmware = "IDS_VersionFirmware";

        /// <summary>
        /// IDS_VersionMajor and IDS_VersionMinor are two separate entries.
        /// </summary>
        public const string IDS_VersionMajor = "IDS_VersionMajor";

        public const string IDS_VersionMinor = "IDS_VersionMinor";

        /// <summary>
        /// IDS_VersionSoftware is apart from IDS_SoftwareBuild.
        /// </summary>
        public const string IDS_VersionSoftware = "IDS_VersionSoftware";

        /// <summary>
        /// Abstracted Text Definition: "Virtual"
        /// </summary>
        public const string IDS_Virtual = "IDS_Virtual";

        /// <summary>
        /// Abstracted Text Definition: "WAGO Sensor Coupler"
        /// </summary>
        public const string IDS_WagoSensorCoupler = "IDS_WagoSensorCoupler";

        /// <summary>
        /// Abstracted Text Definition: "Wait time"
        /// </summary>
        public const string IDS_WaitTime = "IDS_WaitTime";

        /// <summary>
        /// IDS_Warning is apart from IDS_WarningDataNotSaved and
        /// IDS_Warning_SystemFailureLevelGlobalChanged.
        /// </summary>
        public const string IDS_Warning = "IDS_Warning";

        /// <summary>
        /// Abstracted Text Definition: "Warning - System failure level global changed from individual settings"
        /// </summary>
        public const string IDS_Warning_SystemFailureLevelGlobalChanged = "IDS_Warning_SystemFailureLevelGlobalChanged";

        /// <summary>
        /// IDS_WarningDataNotSaved is written without the underscore used in
        /// IDS_Warning_SystemFailureLevelGlobalChanged.
        /// </summary>
        public const string IDS_WarningDataNotSaved = "IDS_WarningDataNotSaved";

        /// <summary>
        /// IDS_Wednesday and IDS_WednesdayShort are two entries.
        /// </summary>
        public const string IDS_Wednesday = "IDS_Wednesday";

        public const string IDS_WednesdayShort = "IDS_WednesdayShort";

        /// <summary>
        /// Abstracted Text Definition: "Windows version"
        /// </summary>
        public const string IDS_WindowsVersion = "IDS_WindowsVersion";

        /// <summary>
        /// IDS_Yes pairs with IDS_No as a separate key.
        /// </summary>
        public const string IDS_Yes = "IDS_Yes";

        /// <summary>
        /// Abstracted Text Definition: "Zone"
        /// </summary>
        public const string IDS_Zone = "IDS_Zone";

        /// <summary>
        /// Abstracted Text Definition: "Zones"
        /// </summary>
        public const string IDS_Zones = "IDS_Zones";
    
        #endregion

        #region Run-time Text

        #region RunTime Text related with Builder


        /// <summary>
        /// ARGUMENT EXCEPTION
        /// </summary>
        public const string IDS_ArgumentException = "IDS_ArgumentException";

        /// <summary>
        /// Abstracted Text Definition: "INVALID UPPER BOUND ARGUMENT"
        /// </summary>
        public const string IDS_InvalidBoundArgument = "IDS_InvalidBoundArgument";

        /// <summary>
        /// Abstracted Text Definition: "INVALID LOW BOUND ARGUMENT"
        /// </summary>
        public const string IDS_InvalidLowBoundArgument = "IDS_InvalidLowBoundArgument";

        /// <summary>
        /// This key sits with the exception texts in the builder region but has no documented text.
        /// Like the others, its value is the member name.
        /// </summary>
        public const string IDS_InvalidOperationExceptionInteger = "IDS_InvalidOperationExceptionInteger";

        #endregion

        #region RunTime Text related with DockContainer

        /// <summary>
        /// Abstracted Text Definition: "Docking"
        /// </summary>
        public const string IDS_Category_Docking = "IDS_Category_Docking";

        /// <summary>
        /// Abstracted Text Definition: "Docking Notification"
        /// </summary>
        public const string IDS_Category_DockingNotification = "IDS_Category_DockingNotification";

        /// <summary>
        /// Abstracted Text Definition: "PropertyChanged"
        /// </summary>
        public const string IDS_Category_PropertyChanged = "IDS_Category_PropertyChanged";

        /// <summary>
        /// Abstracted Text Definition: "Float"
        /// </summary>
        public const string IDS_DockAreaEditor_FloatCheckBoxText = "IDS_DockAreaEditor_FloatCheckBoxText";

        /// <summary>
        /// Abstracted Text Definition: "Determines if users should be allowed to dock to this content window."
        /// </summary>
        public const string IDS_DockContent_AllowEndUserDocking_Description = "IDS_DockContent_AllowEndUserDocking_Description";

        /// <summary>
        /// Abstracted Text Definition: "Sets/gets the visibility portion (or width) of an AutoHide window."
        /// </summary>
        public const string IDS_DockContent_AutoHidePortion_Description = "IDS_DockContent_AutoHidePortion_Description";

        /// <summary>
        /// Abstracted Text Definition: "Gets or sets a value determining if this docking window should display a close button when it is selected."
        /// </summary>
        public const string IDS_DockContent_CloseButton_Description = "IDS_DockContent_CloseButton_Description";

        /// <summary>
        /// Abstracted Text Definition: "Gets or sets a value determining if this docking window should display a close button."
        /// </summary>
        public const string IDS_DockContent_CloseButtonVisible_Description = "IDS_DockContent_CloseButtonVisible_Description";

        /// <summary>
        /// Abstracted Text Definition: "DockContent could hold only one Form with FormBorderStyle = FormBorderStyle.None and TopLevel = false."
        /// </summary>
        public const string IDS_DockContent_Constructor_InvalidForm = "IDS_DockContent_Constructor_InvalidForm";

        /// <summary>
        /// Abstracted Text Definition: "Gets/Sets the valid docking area when this panel is reopened."
        /// </summary>
        public const string IDS_DockContent_DockAreas_Description = "IDS_DockContent_DockAreas_Description";

        /// <summary>
        /// Abstracted Text Definition: "DockState property changed."
        /// </summary>
        public const string IDS_DockContent_DockStateChanged_Description = "IDS_DockContent_DockStateChanged_Description";

        /// <summary>
        /// Abstracted Text Definition: "Gets or sets a value determining if this docking window should be hidden rather than closed when the user clicks the window close button."
        /// </summary>
        public const string IDS_DockContent_HideOnClose_Description = "IDS_DockContent_HideOnClose_Description";

        /// <summary>
        /// Abstracted Text Definition: "Gets or sets a value determining if text should be shown as hint."
        /// </summary>
        public const string IDS_DockContent_ShowHint_Description = "IDS_DockContent_ShowHint_Description";

        /// <summary>
        /// Abstracted Text Definition: "Gets or sets the context menu for the tab page."
        /// </summary>
        public const string IDS_DockContent_TabPageContextMenu_Description = "IDS_DockContent_TabPageContextMenu_Description";

        /// <summary>
        /// Abstracted Text Definition: "Gets or sets the tab text."
        /// </summary>
        public const string IDS_DockContent_TabText_Description = "IDS_DockContent_TabText_Description";

        /// <summary>
        /// Abstracted Text Definition: "Gets or sets the tool tip text to display for this tab."
        /// </summary>
        public const string IDS_DockContent_ToolTipText_Description = "IDS_DockContent_ToolTipText_Description";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockContentHandler_AutoHidePortion_OutOfRange = "IDS_DockContentHandler_AutoHidePortion_OutOfRange";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockContentHandler_DockAreas_InvalidValue = "IDS_DockContentHandler_DockAreas_InvalidValue";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockContentHandler_DockPane_InvalidValue = "IDS_DockContentHandler_DockPane_InvalidValue";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockContentHandler_FloatPane_InvalidValue = "IDS_DockContentHandler_FloatPane_InvalidValue";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockContentHandler_IsFloat_InvalidValue = "IDS_DockContentHandler_IsFloat_InvalidValue";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockContentHandler_SetDockState_InvalidState = "IDS_DockContentHandler_SetDockState_InvalidState";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockContentHandler_SetDockState_NullPanel = "IDS_DockContentHandler_SetDockState_NullPanel";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockContentHandler_Show_InvalidBeforeContent = "IDS_DockContentHandler_Show_InvalidBeforeContent";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockContentHandler_Show_InvalidDockState = "IDS_DockContentHandler_Show_InvalidDockState";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockContentHandler_Show_InvalidPrevPane = "IDS_DockContentHandler_Show_InvalidPrevPane";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockContentHandler_Show_NullDockPanel = "IDS_DockContentHandler_Show_NullDockPanel";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockContentHandler_Show_NullPane = "IDS_DockContentHandler_Show_NullPane";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockContentHandler_ShowHint_InvalidValue = "IDS_DockContentHandler_ShowHint_InvalidValue";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockDragSource_DockTo_InvalidPanel = "IDS_DockDragSource_DockTo_InvalidPanel";

        /// <summary>
        /// Abstracted Text Definition: "Gets or sets a context menu associated with the document."
        /// </summary>
        public const string IDS_DockHandler_TabPageContextMenuStrip_Description = "IDS_DockHandler_TabPageContextMenuStrip_Description";

        /// <summary>
        /// Abstracted Text Definition: "Diamond &Pane"
        /// </summary>
        public const string IDS_DockIndicator_PaneDiamond = "IDS_DockIndicator_PaneDiamond";

        /// <summary>
        /// Abstracted Text Definition: "Diamond Pane Bottom"
        /// </summary>
        public const string IDS_DockIndicator_PaneDiamond_Bottom = "IDS_DockIndicator_PaneDiamond_Bottom";

        /// <summary>
        /// Abstracted Text Definition: "Diamond Pane Fill"
        /// </summary>
        public const string IDS_DockIndicator_PaneDiamond_Fill = "IDS_DockIndicator_PaneDiamond_Fill";

        /// <summary>
        /// Abstracted Text Definition: "Diamond Pane HotSpot"
        /// </summary>
        public const string IDS_DockIndicator_PaneDiamond_HotSpot = "IDS_DockIndicator_PaneDiamond_HotSpot";

        /// <summary>
        /// Abstracted Text Definition: "Diamond Pane HotSpot Index"
        /// </summary>
        public const string IDS_DockIndicator_PaneDiamond_HotSpotIndex = "IDS_DockIndicator_PaneDiamond_HotSpotIndex";

        /// <summary>
        /// Abstracted Text Definition: "Diamond Pane Left"
        /// </summary>
        public const string IDS_DockIndicator_PaneDiamond_Left = "IDS_DockIndicator_PaneDiamond_Left";

        /// <summary>
        /// Abstracted Text Definition: "Diamond Pane Right"
        /// </summary>
        public const string IDS_DockIndicator_PaneDiamond_Right = "IDS_DockIndicator_PaneDiamond_Right";

        /// <summary>
        /// Abstracted Text Definition: "Diamond Pane Top"
        /// </summary>
        public const string IDS_DockIndicator_PaneDiamond_Top = "IDS_DockIndicator_PaneDiamond_Top";

        /// <summary>
        /// Abstracted Text Definition: "Panel Bottom"
        /// </summary>
        public const string IDS_DockIndicator_PanelBottom = "IDS_DockIndicator_PanelBottom";

        /// <summary>
        /// Abstracted Text Definition: "Panel Bottom Active"
        /// </summary>
        public const string IDS_DockIndicator_PanelBottom_Active = "IDS_DockIndicator_PanelBottom_Active";

        /// <summary>
        /// Abstracted Text Definition: "Panel Fill"
        /// </summary>
        public const string IDS_DockIndicator_PanelFill = "IDS_DockIndicator_PanelFill";

        /// <summary>
        /// Abstracted Text Definition: "Panel Fill Active"
        /// </summary>
        public const string IDS_DockIndicator_PanelFill_Active = "IDS_DockIndicator_PanelFill_Active";

        /// <summary>
        /// Abstracted Text Definition: "Panel Left"
        /// </summary>
        public const string IDS_DockIndicator_PanelLeft = "IDS_DockIndicator_PanelLeft";

        /// <summary>
        /// Abstracted Text Definition: "Panel Left Active"
        /// </summary>
        public const string IDS_DockIndicator_PanelLeft_Active = "IDS_DockIndicator_PanelLeft_Active";

        /// <summary>
        /// Abstracted Text Definition: "Panel Right"
        /// </summary>
        public const string IDS_DockIndicator_PanelRight = "IDS_DockIndicator_PanelRight";

        /// <summary>
        /// Abstracted Text Definition: "Panel Right Active"
        /// </summary>
        public const string IDS_DockIndicator_PanelRight_Active = "IDS_DockIndicator_PanelRight_Active";

        /// <summary>
        /// Abstracted Text Definition: "Panel Top"
        /// </summary>
        public const string IDS_DockIndicator_PanelTop = "IDS_DockIndicator_PanelTop";

        /// <summary>
        /// Abstracted Text Definition: "Panel Top Active"
        /// </summary>
        public const string IDS_DockIndicator_PanelTop_Active = "IDS_DockIndicator_PanelTop_Active";

        /// <summary>
        /// Abstracted Text Definition: "D"
        /// </summary>
        public const string IDS_DockIndicator_ToolTipText = "IDS_DockIndicator_ToolTipText";

        /// <summary>
        /// Abstracted Text Definition: "Value"
        /// </summary>
        public const string IDS_DockPane_ActiveContent_InvalidValue = "IDS_DockPane_ActiveContent_InvalidValue";

        /// <summary>
        /// Abstracted Text Definition: "A&uto Hide"
        /// </summary>
        public const string IDS_DockPane_AutoHide = "IDS_DockPane_AutoHide";

        /// <summary>
        /// Abstracted Text Definition: "Close"
        /// </summary>
        public const string IDS_DockPane_Close = "IDS_DockPane_Close";

        /// <summary>
        /// Abstracted Text Definition: "Content could not be null"
        /// </summary>
        public const string IDS_DockPane_Constructor_NullContent = "IDS_DockPane_Constructor_NullContent";

        /// <summary>
        /// Abstracted Text Definition: "dockPanel could not be null"
        /// </summary>
        public const string IDS_DockPane_Constructor_NullDockPanel = "IDS_DockPane_Constructor_NullDockPanel";

        /// <summary>
        /// Abstracted Text Definition: "&Dock"
        /// </summary>
        public const string IDS_DockPane_Dock = "IDS_DockPane_Dock";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockPane_DockTo_InvalidContainer = "IDS_DockPane_DockTo_InvalidContainer";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockPane_DockTo_NoPrevPane = "IDS_DockPane_DockTo_NoPrevPane";

        /// <summary>
        /// Abstracted Text Definition: "container"
        /// </summary>
        public const string IDS_DockPane_DockTo_NullContainer = "IDS_DockPane_DockTo_NullContainer";

        /// <summary>
        /// Abstracted Text Definition: "prevPane"
        /// </summary>
        public const string IDS_DockPane_DockTo_NullPrevPane = "IDS_DockPane_DockTo_NullPrevPane";

        /// <summary>
        /// Abstracted Text Definition: "prevPane"
        /// </summary>
        public const string IDS_DockPane_DockTo_SelfPrevPane = "IDS_DockPane_DockTo_SelfPrevPane";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockPane_FloatWindow_InvalidValue = "IDS_DockPane_FloatWindow_InvalidValue";

        /// <summary>
        /// Abstracted Text Definition: "Options"
        /// </summary>
        public const string IDS_DockPane_Option = "IDS_DockPane_Option";

        /// <summary>
        /// Abstracted Text Definition: "Options(Overflow)"
        /// </summary>
        public const string IDS_DockPane_OptionOverflow = "IDS_DockPane_OptionOverflow";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockPane_SetContentIndex_InvalidContent = "IDS_DockPane_SetContentIndex_InvalidContent";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockPane_SetContentIndex_InvalidIndex = "IDS_DockPane_SetContentIndex_InvalidIndex";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockPane_SetDockState_InvalidState = "IDS_DockPane_SetDockState_InvalidState";

        /// <summary>
        /// Abstracted Text Definition: "Auto Hide"
        /// </summary>
        public const string IDS_DockPaneCaption_ToolTipAutoHide = "IDS_DockPaneCaption_ToolTipAutoHide";

        /// <summary>
        /// Abstracted Text Definition: "Close"
        /// </summary>
        public const string IDS_DockPaneCaption_ToolTipClose = "IDS_DockPaneCaption_ToolTipClose";

        /// <summary>
        /// Abstracted Text Definition: "Options"
        /// </summary>
        public const string IDS_DockPaneCaption_ToolTipOptions = "IDS_DockPaneCaption_ToolTipOptions";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockPanel_ActiveAutoHideContent_InvalidValue = "IDS_DockPanel_ActiveAutoHideContent_InvalidValue";

        /// <summary>
        /// Abstracted Text Definition: "The currently active content property changed."
        /// </summary>
        public const string IDS_DockPanel_ActiveContentChanged_Description = "IDS_DockPanel_ActiveContentChanged_Description";

        /// <summary>
        /// Abstracted Text Definition: "The currently active document has been changed."
        /// </summary>
        public const string IDS_DockPanel_ActiveDocumentChanged_Description = "IDS_DockPanel_ActiveDocumentChanged_Description";

        /// <summary>
        /// Abstracted Text Definition: "The currently active pane has been changed."
        /// </summary>
        public const string IDS_DockPanel_ActivePaneChanged_Description = "IDS_DockPanel_ActivePaneChanged_Description";

        /// <summary>
        /// Abstracted Text Definition: "Returns/sets if the end user is allowed to drag a tab page out of the tab strip and dock it as a floating window."
        /// </summary>
        public const string IDS_DockPanel_AllowEndUserDocking_Description = "IDS_DockPanel_AllowEndUserDocking_Description";

        /// <summary>
        /// Abstracted Text Definition: "Determines if users can dock one tool window into another tool window. If true, tool windows can be docked inside each other. If false, tool windows can be docked, but only in a document pane or on the edge of the main window."
        /// </summary>
        public const string IDS_DockPanel_AllowEndUserNestedDocking_Description = "IDS_DockPanel_AllowEndUserNestedDocking_Description";

        /// <summary>
        /// Abstracted Text Definition: "The content has been added."
        /// </summary>
        public const string IDS_DockPanel_ContentAdded_Description = "IDS_DockPanel_ContentAdded_Description";

        /// <summary>
        /// Abstracted Text Definition: "The content has been removed."
        /// </summary>
        public const string IDS_DockPanel_ContentRemoved_Description = "IDS_DockPanel_ContentRemoved_Description";

        /// <summary>
        /// Abstracted Text Definition: "The default size of a floating window."
        /// </summary>
        public const string IDS_DockPanel_DefaultFloatWindowSize_Description = "IDS_DockPanel_DefaultFloatWindowSize_Description";

        /// <summary>
        /// Abstracted Text Definition: "DockPanel provides multiple-document (tabbed document support) and multiple-panel docking capabilities."
        /// </summary>
        public const string IDS_DockPanel_Description = "IDS_DockPanel_Description";

        /// <summary>
        /// Abstracted Text Definition: "Specifies the bottom dock area as a proportion of the client area."
        /// </summary>
        public const string IDS_DockPanel_DockBottomPortion_Description = "IDS_DockPanel_DockBottomPortion_Description";

        /// <summary>
        /// Abstracted Text Definition: "Sets/Gets the specified left dock area as a proportion of the client area."
        /// </summary>
        public const string IDS_DockPanel_DockLeftPortion_Description = "IDS_DockPanel_DockLeftPortion_Description";

        /// <summary>
        /// Abstracted Text Definition: "The skin applies to the dock panel."
        /// </summary>
        public const string IDS_DockPanel_DockPanelSkin = "IDS_DockPanel_DockPanelSkin";

        /// <summary>
        /// Abstracted Text Definition: "Specifies the right dock area as a proportion of the client area."
        /// </summary>
        public const string IDS_DockPanel_DockRightPortion_Description = "IDS_DockPanel_DockRightPortion_Description";

        /// <summary>
        /// Abstracted Text Definition: "Specifies the bottom dock area as a proportion of the client area."
        /// </summary>
        public const string IDS_DockPanel_DockTopPortion_Description = "IDS_DockPanel_DockTopPortion_Description";

        /// <summary>
        /// Abstracted Text Definition: "Specifies whether the document style of the Tabbed documents is DockingMdi or DockingWindow."
        /// </summary>
        public const string IDS_DockPanel_DocumentStyle_Description = "IDS_DockPanel_DocumentStyle_Description";

        /// <summary>
        /// Abstracted Text Definition: "Specifies the position of the tabstrip relative to the content area."
        /// </summary>
        public const string IDS_DockPanel_DocumentTabStripLocation = "IDS_DockPanel_DocumentTabStripLocation";

        /// <summary>
        /// Abstracted Text Definition: "LoadFromXml can only execute when no DockContent instances are loaded."
        /// </summary>
        public const string IDS_DockPanel_LoadFromXml_AlreadyInitialized = "IDS_DockPanel_LoadFromXml_AlreadyInitialized";

        /// <summary>
        /// Abstracted Text Definition: "Version of the layout file is different from the current version."
        /// </summary>
        public const string IDS_DockPanel_LoadFromXml_InvalidFormatVersion = "IDS_DockPanel_LoadFromXml_InvalidFormatVersion";

        /// <summary>
        /// Abstracted Text Definition: "Invalid layout file."
        /// </summary>
        public const string IDS_DockPanel_LoadFromXml_InvalidXmlFormat = "IDS_DockPanel_LoadFromXml_InvalidXmlFormat";

        /// <summary>
        /// Abstracted Text Definition: "ParentForm property in DockPanel could only be set as the type implements IDockableForm"
        /// </summary>
        public const string IDS_DockPanel_ParentForm_Invalid = "IDS_DockPanel_ParentForm_Invalid";

        /// <summary>
        /// Abstracted Text Definition: "The layout file is generated by the Persistor Sample of WinFormsUI Library."
        /// </summary>
        public const string IDS_DockPanel_Persistor_XmlFileComment1 = "IDS_DockPanel_Persistor_XmlFileComment1";

        /// <summary>
        /// Abstracted Text Definition: "Please visit http://www.codeplex.com/DockPanelSuite for details."
        /// </summary>
        public const string IDS_DockPanel_Persistor_XmlFileComment2 = "IDS_DockPanel_Persistor_XmlFileComment2";

        /// <summary>
        /// Abstracted Text Definition: "The form is displayed right-to-left and things that are normally on the left side are on the right side."
        /// </summary>
        public const string IDS_DockPanel_RightToLeftLayout_Description = "IDS_DockPanel_RightToLeftLayout_Description";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockPanel_SetPaneIndex_InvalidIndex = "IDS_DockPanel_SetPaneIndex_InvalidIndex";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_DockPanel_SetPaneIndex_InvalidPane = "IDS_DockPanel_SetPaneIndex_InvalidPane";

        /// <summary>
        /// Abstracted Text Definition: "Indicates if the icon of the document is shown."
        /// </summary>
        public const string IDS_DockPanel_ShowDocumentIcon_Description = "IDS_DockPanel_ShowDocumentIcon_Description";

        /// <summary>
        /// Abstracted Text Definition: "Close"
        /// </summary>
        public const string IDS_DockPaneStrip_ToolTipClose = "IDS_DockPaneStrip_ToolTipClose";

        /// <summary>
        /// Abstracted Text Definition: "Window List"
        /// </summary>
        public const string IDS_DockPaneStrip_ToolTipWindowList = "IDS_DockPaneStrip_ToolTipWindowList";

        #endregion

        #region RunTime Text related with FloatPanel

        /// <summary>
        /// Abstracted Text Definition: "dockPanel could not be null"
        /// </summary>
        public const string IDS_FloatWindow_Constructor_NullDockPanel = "IDS_FloatWindow_Constructor_NullDockPanel";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_FloatWindow_SetPaneIndex_InvalidIndex = "IDS_FloatWindow_SetPaneIndex_InvalidIndex";

        /// <summary>
        /// Abstracted Text Definition: "value"
        /// </summary>
        public const string IDS_FloatWindow_SetPaneIndex_InvalidPane = "IDS_FloatWindow_SetPaneIndex_InvalidPane";

        #endregion

        #endregion
    }

}
