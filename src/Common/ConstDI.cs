/*
 * Gathers the string keys that name data items, as public compile-time constants grouped loosely
 * by topic: general element data, unit and adapter status, DALI addressing and memory, groups and
 * scenes, device-type blocks under the P201 to P208 prefixes, input channels, event lists and
 * configuration-file data. DaliUnit_Base.InitClass builds its column descriptors from two of these
 * keys, ConstDI.ToString with width 350 and ConstDI.Titel with width 150, so the keys travel
 * inside DataItemDiscriptor objects and are later matched against a descriptor's Name. Because
 * they are const, each value is copied into the calling code at compile time, so changing one
 * needs every user rebuilt.
 */
using System;
using System.Resources;

namespace Common
{
	/// <summary>
	/// names of the data items
	/// </summary>
	public class ConstDI
	{
		/// <summary>
		/// Keys are plain strings, and a C# switch on a string, as in
		/// DaliUnit_Base.GetDataItemStringObject on discriptor.Name, matches by exact,
		/// case-sensitive value; "Active" and "active" are different keys, so always refer to a key
		/// through its constant.
		/// </summary>
		public const string Active				= "active";
		public const string IntervalTime		= "intervalTime";
		public const string LevelBack			= "levelBack";
		/// <summary>
		/// Only the key "xmlName"; the element type names that DaliUnit_Base sets, such as
		/// "DaliUnit_Base", are separate strings assigned to its own xmlName field.
		/// </summary>
		public const string XmlName				= "xmlName";
		public const string Name				= "name";
		/// <summary>
		/// A string constant, not a method: it hides the inherited object.ToString by name, so
		/// inside this class ToString means the value "toString", and ConstDI.ToString elsewhere
		/// yields that string. DaliUnit_Base.InitClass uses it for the first descriptor, width 350.
		/// </summary>
		public const string ToString			= "toString";
		public const string ToPicture			= "toPicture";
		/// <summary>
		/// Inside ConstDI the simple names Guid, DateTime and Type resolve to these constants
		/// rather than to System.Guid, System.DateTime and System.Type, so any code added to this
		/// class that needs those types must write them fully qualified.
		/// </summary>
		public const string Guid				= "guid";
		public const string Index				= "index";
		/// <summary>
		/// The stored value is "titel" exactly as written; DaliUnit_Base.InitClass uses it for the
		/// second descriptor, width 150, so a lookup must match that spelling.
		/// </summary>
		public const string Titel				= "titel";
		public const string DateTime			= "dateTime";
		public const string Type				= "type";
		public const string Source				= "source";

		public const string Text				= "text";
		public const string TextAdditional			= "textAdditional";
		public const string Size				= "size";
		public const string ProgressVisible		= "progressVisible";
		public const string ProgressValue		= "progressValue";
		public const string ProgressStyle		= "progressStyle";
		public const string RecordEnabled		= "recordEnabled";

		public const string IsAvailable			= "isAvailable";
		/// <summary>
		/// Only the key "isOnline"; DaliUnit_Base.IsOnline is a method of the same name that
		/// returns true only when an adapter is set and its isOnline value is both valid and true,
		/// and false when no adapter is set.
		/// </summary>
		public const string IsOnline			= "isOnline";

		public const string LogEnable			= "logEnable";
		public const string FileName			= "fileName";
		public const string DaliVoltage			= "daliVoltage";
		public const string DaliSupply			= "daliSupply";
		public const string OverVoltage			= "overVoltage";

		public const string SubGtin				= "subGtin";
		public const string Number				= "number";
		public const string PropertyId			= "propertyId";
		public const string PropertyValue		= "propertyValue";
		public const string DeviceTitelClass    = "deviceTitelClass";

		/// <summary>
		/// DaliUnit_Base exposes a property of the same name that returns the serial number from
		/// its properties object, or a new empty ValidString when that object is null; its Equals
		/// compares this text together with name.
		/// </summary>
		public const string DaliUnitSerialNumber	= "daliUnitSerialNumber";
		public const string Port				= "port";
		public const string ShortAddress		= "shortAddress";
		public const string Group				= "group";
		public const string DeviceType			= "deviceType";
		public const string Channel				= "channel";
		public const string DeviceIndex			= "deviceIndex";
		public const string MissingReply		= "missingReply";
		public const string InvalidReply		= "invalidReply";
		public const string Version				= "version";

		public const string Dtr					= "dtr";
		public const string Dtr1				= "dtr1";
		public const string Dtr2				= "dtr2";
		public const string Status				= "status";
		public const string MissingShortAddress	= "missingShortAddress";
		/// <summary>
		/// High, mid and low parts and the combined random address are four separate keys, so each
		/// part and the whole can be stored and shown under its own name.
		/// </summary>
		public const string RandomHigh			= "randomHigh";
		public const string RandomMid			= "randomMid";
		public const string RandomLow			= "randomLow";
		public const string RandomAddress		= "randomAddress";
		public const string Mem					= "mem";
		public const string BankNumber			= "bankNumber";
		public const string LastMemoryBank		= "lastMemoryBank";
		/// <summary>
		/// DaliUnit_Base.WriteDiagnosticFile reads properties named versionMajor and versionMinor
		/// and prints "major.minor" only when both are valid, e.g. 2 and 5 give "2.5"; if either is
		/// invalid it prints "?".
		/// </summary>
		public const string VersionMinor		= "versionMinor";
		public const string VersionMajor		= "versionMajor";
		public const string FirmwareVersion		= "firmwareVersion";
		public const string SerialNumber		= "serialNumber";
		public const string SerialNumberSyrovio	= "serialNumberSyrovio";
		public const string Feature				= "feature";
		public const string GtinText			= "gtinText";
		public const string Gtin				= "gtin";

		public const string PanelGtin			= "panelGtin";
		public const string PanelSerialNumber	= "panelSerialNumber";
		/// <summary>
		/// Its value starts with lowercase "dp", unlike the DP block further down, whose values
		/// keep uppercase "DP"; values do not follow one case rule, so never rebuild a key from the
		/// member name.
		/// </summary>
		public const string DPPanelSerialNumber = "dpPanelSerialNumber";
		public const string PanelChannelSize	= "panelChannelSize";
		public const string HardwareId			= "hardwareId";
		public const string ProductId			= "productId";
		/// <summary>
		/// WriteDiagnosticFile reads a property named spy and prints 0 as "off", 1 as "only signal"
		/// and 2 as "on"; any other number, or an invalid value, becomes "?".
		/// </summary>
		public const string Spy					= "spy";
		public const string LineVoltage			= "lineVoltage";
		public const string IpAddress			= "ipAddress";
		public const string DaylightSavingTimeEnabled	= "daylightSavingTimeEnabled";

		public const string Existing				= "existing";
		public const string Failure					= "failure";

		/// <summary>
		/// The values drop the ThreeDim prefix of the member names, e.g. ThreeDimLatitude is just
		/// "latitude", so these keys share one flat space with all others; a new key using one of
		/// these plain values could not be told apart from them.
		/// </summary>
		public const string ThreeDimAstroDimEnable	= "astroDimEnable";
		public const string ThreeDimParamsStatus	= "paramsStatus";
		public const string ThreeDimDimLength_1		= "dimLength_1";
		public const string ThreeDimDimLength_2		= "dimLength_2";
		public const string ThreeDimDimShift_1		= "dimShift_1";
		public const string ThreeDimDimShift_2		= "dimShift_2";
		public const string ThreeDimDimLevel_1		= "dimLevel_1";
		public const string ThreeDimDimLevel_2		= "dimLevel_2";
		public const string ThreeDimDimFadeTime		= "dimFadeTime";
		public const string ThreeDimLatitude		= "latitude";
		public const string ThreeDimLongitude		= "longitude";
		public const string ThreeDimTimeShift		= "timeShift";

		public const string XGtin					= "xGtin";
		public const string XGtinInfo				= "xGtinInfo";
		public const string XSerialNumber			= "xSerialNumber";

		/// <summary>
		/// These values begin with uppercase "DP" and DPGTIN is all capitals, while Gtin is "gtin"
		/// and DPPanelSerialNumber is "dpPanelSerialNumber"; with case-sensitive matching, "DPGTIN"
		/// and "dpGtin" are different keys.
		/// </summary>
		public const string DPSerialNumber			= "DPSerialNumber";
		public const string DPRandomAddress			= "DPRandomAddress";
		public const string DPGTIN					= "DPGTIN";
		public const string DPVersionMajor			= "DPVersionMajor";
		public const string DPVersionMinor			= "DPVersionMinor";

		public const string IdRef					= "idRef";
		public const string AbsoluteTime			= "absoluteTime";
		public const string EventTime				= "eventTime";
		public const string SettlingTimeTe			= "settlingTimeTe";
		public const string SettlingTime			= "settlingTime";
		public const string Priority				= "priority";
		public const string AddressType				= "addressType";
		public const string Data					= "data";
		public const string FlagSelf				= "flagSelf";

		public const string Id						= "id";
		public const string Description				= "description";
		public const string Value					= "value";
		public const string Command					= "command";
		public const string CmdGroup				= "cmdGroup";
		public const string CmdSubGroup				= "cmdSubGroup";
		public const string CmdMode					= "cmdMode";
		public const string ValueText				= "valueText";
		public const string ReplyText				= "replyText";
		public const string ReplyFormat				= "replyFormat";
		public const string HelpText				= "helpText";
		public const string HelpBitMask				= "helpBitMask";
		public const string Access					= "access";

		/// <summary>
		/// The value begins with an uppercase G, "GearCount", unlike the neighbouring
		/// "gearShortAddresses" and "gearTitel"; a lookup with "gearCount" would not match it.
		/// </summary>
		public const string GearCount				= "GearCount";
		public const string GearShortAddresses		= "gearShortAddresses";
		public const string GearTitel				= "gearTitel";

		/// <summary>
		/// Prefix for the numbered group keys: Group_ plus 5 gives "group_5", the same string as
		/// Group_5, so a key built from an index 0 to 15 equals the named constant; index 16 would
		/// give "group_16", for which no constant exists here.
		/// </summary>
		public const string Group_					= "group_";
		public const string Group_0					= "group_0";
		public const string Group_1					= "group_1";
		public const string Group_2					= "group_2";
		public const string Group_3					= "group_3";
		public const string Group_4					= "group_4";
		public const string Group_5					= "group_5";
		public const string Group_6					= "group_6";
		public const string Group_7					= "group_7";
		public const string Group_8					= "group_8";
		public const string Group_9					= "group_9";
		public const string Group_10				= "group_10";
		public const string Group_11				= "group_11";
		public const string Group_12				= "group_12";
		public const string Group_13				= "group_13";
		public const string Group_14				= "group_14";
		public const string Group_15				= "group_15";
		/// <summary>
		/// A separate key, not formed from the Group_ prefix: "group_" plus "s" would give
		/// "group_s", not this value.
		/// </summary>
		public const string Groups					= "groups";

		public const string FadeTime				= "fadeTime";
		public const string FadeRate				= "fadeRate";
		public const string Level					= "level";
		public const string LevelPhysMin			= "levelPhysMin";
		public const string LevelMin				= "levelMin";
		public const string LevelMax				= "levelMax";
		public const string LevelPowerOn			= "levelPowerOn";
		public const string LevelSysFailure			= "levelSysFailure";

		/// <summary>
		/// Prefix for the numbered scene keys: Scene_ plus 12 gives "scene_12", the same string as
		/// Scene_12; only indexes 0 to 15 have named constants.
		/// </summary>
		public const string Scene_					= "scene_";
		public const string Scene_0					= "scene_0";
		public const string Scene_1					= "scene_1";
		public const string Scene_2					= "scene_2";
		public const string Scene_3					= "scene_3";
		public const string Scene_4					= "scene_4";
		public const string Scene_5					= "scene_5";
		public const string Scene_6					= "scene_6";
		public const string Scene_7					= "scene_7";
		public const string Scene_8					= "scene_8";
		public const string Scene_9					= "scene_9";
		public const string Scene_10				= "scene_10";
		public const string Scene_11				= "scene_11";
		public const string Scene_12				= "scene_12";
		public const string Scene_13				= "scene_13";
		public const string Scene_14				= "scene_14";
		public const string Scene_15				= "scene_15";

		public const string ControlGear				= "controlGear";
		public const string LampFailure				= "lampFailure";
		public const string LampPowerOn				= "lampPowerOn";
		public const string LimitError				= "limitError";
		public const string ResetState				= "resetState";
		public const string PowerFailure			= "powerFailure";
		public const string RelayIndex				= "relayIndex";
		public const string Qti						= "qti";
		public const string Cin						= "cin";
		/// <summary>
		/// Separate from LevelPowerOn and LevelSysFailure, so a default and a current value can
		/// each be kept under its own key.
		/// </summary>
		public const string DefaultLevelPowerOn		= "defaultLevelPowerOn";
		public const string DefaultLevelSysFailure	= "defaultLevelSysFailure";

		/// <summary>
		/// Each block from P201 to P207 starts with a Detected key and holds ExtendedVersionNumber
		/// and EnableDeviceTypeN, where N is the block number minus 201: P201 gives
		/// EnableDeviceType0, P207 gives EnableDeviceType6. Values repeat the lowercase block
		/// prefix, e.g. "p201_Detected", so the same suffix in two blocks stays distinct.
		/// </summary>
		public const string P201_Detected			= "p201_Detected";
		public const string P201_ExtendedVersionNumber	= "p201_ExtendedVersionNumber";
		public const string P201_EnableDeviceType0		= "p201_EnableDeviceType0";

		public const string P202_Detected			= "p202_Detected";
		public const string P202_ExtendedVersionNumber	= "p202_ExtendedVersionNumber";
		public const string P202_EnableDeviceType1		= "p202_EnableDeviceType1";
		public const string P202_EmergencyLevel		= "p202_EmergencyLevel";
		public const string P202_EmergencyMinLevel	= "p202_EmergencyMinLevel";
		public const string P202_EmergencyMaxLevel	= "p202_EmergencyMaxLevel";
		public const string P202_ProlongTime		= "p202_ProlongTime";
		public const string P202_TestDelayTime		= "p202_TestDelayTime";
		public const string P202_FunctionTestDelayTime	= "p202_FunctionTestDelayTime";
		public const string P202_DurationTestDelayTime	= "p202_DurationTestDelayTime";
		public const string P202_FunctionTestInterval	= "p202_FunctionTestInterval";
		public const string P202_DurationTestInterval	= "p202_DurationTestInterval";
		public const string P202_TestExecutionTimeout	= "p202_TestExecutionTimeout";
		public const string P202_BatteryCharge		= "p202_BatteryCharge";
		public const string P202_DurationTestResult	= "p202_DurationTestResult";
		public const string P202_LampEmergencyTime	= "p202_LampEmergencyTime";
		public const string P202_LampTotalOperationTime	= "p202_LampTotalOperationTime";
		public const string P202_RatedDuration		= "p202_RatedDuration";
		public const string P202_EmergencyMode		= "p202_EmergencyMode";
		public const string P202_Features			= "p202_Features";
		public const string P202_FailureStatus		= "p202_FailureStatus";
		public const string P202_EmergencyStatus	= "p202_EmergencyStatus";
		public const string P202_DeviceType			= "p202_DeviceType";
		public const string P202_TestTiming			= "p202_TestTiming";
		public const string P202_PerformDtrSelectedFunction	= "p202_PerformDtrSelectedFunction";
		public const string P202_SwitchStatus		= "p202_SwitchStatus";
		public const string P202_Rest				= "p202_Rest";
		public const string P202_Inhibit			= "p202_Inhibit";
		public const string P202_ReLightResetInhibit	= "p202_ReLightResetInhibit";
		public const string P202_StartFunctionTest	= "p202_StartFunctionTest";
		public const string P202_StoreDtrAsEmergencyLevel	= "p202_StoreDtrAsEmergencyLevel";
		public const string P202_ResetFunctionTestDoneFlag	= "p202_ResetFunctionTestDoneFlag";
		public const string P202_ResetDurationTestDoneFlag	= "p202_ResetDurationTestDoneFlag";
		public const string P202_StartIdentification	= "p202_StartIdentification";
		public const string P202_TimeToNextFunctionTest	= "p202_TimeToNextFunctionTest";
		public const string P202_TimeToNextDurationTest	= "p202_TimeToNextDurationTest";

		public const string P203_Detected			= "p203_Detected";
		public const string P203_StartIdentification	= "p203_StartIdentification";
		public const string P203_ThermalLoad		= "p203_ThermalLoad";
		/// <summary>
		/// This key has two companions with the HB and LB suffixes; all three are separate values,
		/// so code that sets one by name leaves the other two unchanged.
		/// </summary>
		public const string P203_ThermalOverloadTime= "p203_ThermalOverloadTime";
		public const string P203_ThermalOverloadTimeHB	= "p203_ThermalOverloadTimeHB";
		public const string P203_ThermalOverloadTimeLB	= "p203_ThermalOverloadTimeLB";
		public const string P203_HidFeatures		= "p203_HidFeatures";
		public const string P203_ActualHidFailure	= "p203_ActualHidFailure";
		public const string P203_StoredHidFailure	= "p203_StoredHidFailure";
		public const string P203_ResetStoredHidFailure	= "p203_ResetStoredHidFailure";
		public const string P203_HidStatus			= "p203_HidStatus";
		public const string P203_ExtendedVersionNumber	= "p203_ExtendedVersionNumber";
		public const string P203_EnableDeviceType2		= "p203_EnableDeviceType2";

		public const string P204_Detected			= "p204_Detected";
		/// <summary>
		/// Enable and Disable are two distinct keys, both separate from
		/// P204_CurrentProtectorEnabled.
		/// </summary>
		public const string P204_EnableCurrentProtector	= "p204_EnableCurrentProtector";
		public const string P204_DisableCurrentProtector	= "p204_DisableCurrentProtector";
		public const string P204_CurrentProtectorEnabled	= "p204_CurrentProtectorEnabled";
		public const string P204_ReferenceSystemPower	= "p204_ReferenceSystemPower";
		public const string P204_ReferenceMeasurementFailed	= "p204_ReferenceMeasurementFailed";
		public const string P204_ReferenceRunning	= "p204_ReferenceRunning";
		public const string P204_FeatureByte		= "p204_FeatureByte";
		public const string P204_ShortCircuit		= "p204_ShortCircuit";
		public const string P204_OpenCircuit		= "p204_OpenCircuit";
		public const string P204_LoadDecrease		= "p204_LoadDecrease";
		public const string P204_LoadIncrease		= "p204_LoadIncrease";
		public const string P204_CurrentProtectorActive	= "p204_CurrentProtectorActive";
		public const string P204_ThermalShutDown	= "p204_ThermalShutDown";
		public const string P204_ThermalOverload	= "p204_ThermalOverload";
		public const string P204_FailureStatus		= "p204_FailureStatus";
		public const string P204_ExtendedVersionNumber	= "p204_ExtendedVersionNumber";
		public const string P204_EnableDeviceType3		= "p204_EnableDeviceType3";

		public const string P205_Detected			= "p205_Detected";
		public const string P205_ReferenceSystemPower	= "p205_ReferenceSystemPower";
		public const string P205_ReferenceRunning	= "p205_ReferenceRunning";
		public const string P205_ReferenceMeasurementFailed	= "p205_ReferenceMeasurementFailed";
		public const string P205_DimmingCurve		= "p205_DimmingCurve";
		public const string P205_DimmerStatus		= "p205_DimmerStatus";
		public const string P205_DimmerFeatures		= "p205_DimmerFeatures";
		/// <summary>
		/// The first features key carries no byte suffix and the next ones are Byte2 and Byte3,
		/// while failure status goes on with Byte1 and Byte2; the numbering differs between the two
		/// sets, so pick each key by its constant rather than by counting.
		/// </summary>
		public const string P205_DimmerFeaturesByte2	= "p205_DimmerFeaturesByte2";
		public const string P205_DimmerFeaturesByte3	= "p205_DimmerFeaturesByte3";
		public const string P205_FailureStatus		= "p205_FailureStatus";
		public const string P205_FailureStatusByte1	= "p205_FailureStatusByte1";
		public const string P205_FailureStatusByte2	= "p205_FailureStatusByte2";
		public const string P205_DimmerTemperature	= "p205_DimmerTemperature";
		public const string P205_RmsSupplyVoltage	= "p205_RmsSupplyVoltage";
		public const string P205_SupplyFrequency	= "p205_SupplyFrequency";
		public const string P205_RmsLoadVoltage		= "p205_RmsLoadVoltage";
		public const string P205_RmsLoadCurrent		= "p205_RmsLoadCurrent";
		public const string P205_RealLoadPower		= "p205_RealLoadPower";
		public const string P205_LoadRating			= "p205_LoadRating";
		public const string P205_ExtendedVersionNumber	= "p205_ExtendedVersionNumber";
		public const string P205_EnableDeviceType4		= "p205_EnableDeviceType4";

		public const string P206_Detected			= "p206_Detected";
		public const string P206_PhysicalMinimum	= "p206_PhysicalMinimum";
		public const string P206_DimmingCurve		= "p206_DimmingCurve";
		public const string P206_OutputLevel		= "p206_OutputLevel";
		public const string P206_ConverterFeatures	= "p206_ConverterFeatures";
		public const string P206_FailureStatus		= "p206_FailureStatus";
		public const string P206_ConverterStatus	= "p206_ConverterStatus";
		public const string P206_ExtendedVersionNumber	= "p206_ExtendedVersionNumber";
		public const string P206_EnableDeviceType5		= "p206_EnableDeviceType5";

		public const string P207_Detected			= "p207_Detected";
		public const string P207_FastFadeTime		= "p207_FastFadeTime";
		public const string P207_CurrentProtectorEnabled	= "p207_CurrentProtectorEnabled";
		public const string P207_ReferenceRunning	= "p207_ReferenceRunning";
		public const string P207_ReferenceMeasurementFailed	= "p207_ReferenceMeasurementFailed";
		public const string P207_GearType			= "p207_GearType";
		public const string P207_DimmingCurve		= "p207_DimmingCurve";
		public const string P207_PossibleOperatingModes	= "p207_PossibleOperatingModes";
		public const string P207_Features			= "p207_Features";
		public const string P207_FailureStatus		= "p207_FailureStatus";
		public const string P207_ShortCircuit		= "p207_ShortCircuit";
		public const string P207_OpenCircuit		= "p207_OpenCircuit";
		public const string P207_LoadDecrease		= "p207_LoadDecrease";
		public const string P207_LoadIncrease		= "p207_LoadIncrease";
		public const string P207_CurrentProtectorActive	= "p207_CurrentProtectorActive";
		public const string P207_ThermalShutDown	= "p207_ThermalShutDown";
		public const string P207_ThermalOverload	= "p207_ThermalOverload";
		public const string P207_OperatingMode		= "p207_OperatingMode";
		public const string P207_MinFastFadeTime	= "p207_MinFastFadeTime";
		public const string P207_ExtendedVersionNumber	= "p207_ExtendedVersionNumber";
		public const string P207_EnableDeviceType6		= "p207_EnableDeviceType6";

		/// <summary>
		/// Unlike P201 to P207, this block has P208_Version instead of an ExtendedVersionNumber
		/// key, and no EnableDeviceType key.
		/// </summary>
		public const string P208_Detected			= "p208_Detected";
		public const string P208_UpSwitchOnThreshold	= "p208_UpSwitchOnThreshold";
		public const string P208_UpSwitchOffThreshold	= "p208_UpSwitchOffThreshold";
		public const string P208_DownSwitchOnThreshold	= "p208_DownSwitchOnThreshold";
		public const string P208_DownSwitchOffThreshold	= "p208_DownSwitchOffThreshold";
		public const string P208_ErrorHoldOffTime	= "p208_ErrorHoldOffTime";
		public const string P208_Features			= "p208_Features";
		public const string P208_GearType			= "p208_GearType";
		public const string P208_SwitchStatus		= "p208_SwitchStatus";
		public const string P208_Version			= "p208_Version";
		public const string P208_ReferenceRunning   = "p208_ReferenceRunning";
		public const string P208_ReferenceMeasurementFailed   = "p208_ReferenceMeasurementFailed";

		public const string CurrentConsumption	= "currentConsumption";
		public const string CurrentSupply		= "currentSupply";
		public const string DeviceCount			= "deviceCount";
		public const string ChannelSize			= "channelSize";

		public const string LastEvent			= "lastEvent";
		public const string PlugPlayType		= "plugPlayType";

		public const string Resolution			= "resolution";

		public const string ConfigurationFeature	= "configurationFeature";

		public const string ConfigurationId			= "configurationId";
		public const string MasterConfigurationId	= "masterConfigurationId";
		public const string ChannelStatus			= "channelStatus";
		public const string DeviceError				= "deviceError";
		public const string SignalEnable			= "signalEnable";
		public const string SignalMode				= "signalMode";
		public const string QuiescentMode			= "quiescentMode";
		public const string InTheLoop				= "inTheLoop";
		public const string MasterInputValue		= "masterInputValue";
		public const string MasterRealInputValue	= "masterRealInputValue";
		public const string InputValue				= "inputValue";
		public const string RealInputValue			= "realInputValue";
		public const string RealInputValueProzent	= "realInputValueProzent";
		public const string DisplayValue			= "displayValue";
		public const string MasterDisplayValue		= "masterDisplayValue";

		public const string EventListId			= "eventListId";
		public const string EventListName		= "eventListName";
		public const string OelSourceText		= "oelSourceText";

		public const string Address				= "address";
		/// <summary>
		/// The key "wert" is distinct from Value, whose key is "value"; the two do not alias each
		/// other.
		/// </summary>
		public const string Wert				= "wert";
		public const string IpPort				= "ipPort";
		public const string BinaryFormat		= "binaryFormat";
		public const string Message				= "message";

		// configuration file
		public const string ConfigName			= "configName";
		public const string TimeUpload			= "timeUpload";
		public const string Creator				= "creator";
		public const string User				= "user";
		public const string Computer			= "computer";
		public const string Domain				= "domain";
		public const string FullFileName		= "fullFileName";
		/// <summary>
		/// The value "passWord" has an uppercase W while AppliedPassword is "appliedPassword" with
		/// a lowercase w; with case-sensitive matching each must be used exactly as defined.
		/// </summary>
		public const string PassWord			= "passWord";
		public const string PlayState			= "playState";
		public const string AppliedPassword		= "appliedPassword";
	}
}
