/*
 * Assigns numbers to the commands that the DALI communication code works with, as one int-based
 * enum. Each Cmd_N member takes its value implicitly from the member written before it. The
 * descriptive DALI_C_ aliases beside it are set explicitly to the same number, so both names
 * compare equal. Values 0 to 328 form one running sequence whose only gap is 207 and 208: commands
 * up to 275, special and status members at 276 to 284, and a positional CmdO_ block from 285.
 * Explicitly numbered Cmd_C members follow from 10012 upward. Because most values are implicit,
 * the order of the members is part of their meaning.
 */
namespace DaliCommunication
{
    // The types of commands
    public enum TypeCmdNr
    {
        /// <summary>
        /// As the first member, Cmd_0 gets 0 implicitly, so default(TypeCmdNr) and any unset field
        /// of this type equal Cmd_0 and DALI_C_Off, not Nothing (279).
        /// </summary>
        Cmd_0,  DALI_C_Off = 0,

        /// <summary>
        /// Cmd_1 is 1 only because the alias before it is 0. Every Cmd_N here is one more than the
        /// last member written before it, so changing an alias value or reordering members
        /// renumbers the Cmd_N that follows.
        /// </summary>
        Cmd_1,  DALI_C_Up = 1,

        Cmd_2,  DALI_C_Down = 2,

        Cmd_3,  DALI_C_StepUp = 3,

        Cmd_4,  DALI_C_StepDown = 4,

        Cmd_5,  DALI_C_RecallMaxLevel = 5,

        Cmd_6,  DALI_C_RecallMinLevel = 6,

        Cmd_7,  DALI_C_StepDownAndOff = 7,

        Cmd_8,  DALI_C_StepUpAndOn = 8,

        Cmd_9,  DALI_C_EnableDapcSequence = 9,

        /// <summary>
        /// Cmd_10 to Cmd_15 have no alias and count on from DALI_C_EnableDapcSequence (9). An alias
        /// added after Cmd_10 without an explicit value would take 11 and push Cmd_15 to 16 and
        /// Cmd_16 to 17. Cmd_16 would then equal Cmd_17, while DALI_C_GoToScene_0 stays 16.
        /// </summary>
        Cmd_10,

        Cmd_11,

        Cmd_12,

        Cmd_13,

        Cmd_14,

        Cmd_15,

        /// <summary>
        /// The sixteen scene members run consecutively, so scene n is DALI_C_GoToScene_0 plus n:
        /// for scene 5, 16 + 5 = 21. An index above 15 lands in the next command: 16 + 16 = 32,
        /// which is DALI_C_Reset.
        /// </summary>
        Cmd_16, DALI_C_GoToScene_0 = 16,

        Cmd_17, DALI_C_GoToScene_1 = 17,

        Cmd_18, DALI_C_GoToScene_2 = 18,

        Cmd_19, DALI_C_GoToScene_3 = 19,

        Cmd_20, DALI_C_GoToScene_4 = 20,

        Cmd_21, DALI_C_GoToScene_5 = 21,

        Cmd_22, DALI_C_GoToScene_6 = 22,

        Cmd_23, DALI_C_GoToScene_7 = 23,

        Cmd_24, DALI_C_GoToScene_8 = 24,

        Cmd_25, DALI_C_GoToScene_9 = 25,

        Cmd_26, DALI_C_GoToScene_10 = 26,

        Cmd_27, DALI_C_GoToScene_11 = 27,

        Cmd_28, DALI_C_GoToScene_12 = 28,

        Cmd_29, DALI_C_GoToScene_13 = 29,

        Cmd_30, DALI_C_GoToScene_14 = 30,

        Cmd_31, DALI_C_GoToScene_15 = 31,

        Cmd_32, DALI_C_Reset = 32,

        Cmd_33, DALI_C_StoreActualLevelInTheDtr = 33,

        Cmd_34,

        Cmd_35,

        Cmd_36,

        Cmd_37,

        Cmd_38,

        Cmd_39,

        Cmd_40,

        Cmd_41,

        Cmd_42, DALI_C_StoreTheDtrAsMaxLevel = 42,

        Cmd_43, DALI_C_StoreTheDtrAsMinLevel = 43,

        Cmd_44, DALI_C_StoreTheDtrAsSystemFailureLevel = 44,

        Cmd_45, DALI_C_StoreTheDtrAsPowerOnlevel = 45,

        Cmd_46, DALI_C_StoreTheDtrAsFadeTime = 46,

        Cmd_47, DALI_C_StoreTheDtrAsFadeRate = 47,

        Cmd_48,

        Cmd_49,

        Cmd_50,

        Cmd_51,

        Cmd_52,

        Cmd_53,

        Cmd_54,

        Cmd_55,

        Cmd_56,

        Cmd_57,

        Cmd_58,

        Cmd_59,

        Cmd_60,

        Cmd_61,

        Cmd_62,

        Cmd_63,

        /// <summary>
        /// The store-as-scene block follows the same layout, from 64 for scene 0 to 79 for scene
        /// 15. Its neighbour DALI_C_RemoveFromScene_0 starts directly at 80, so 64 + 16 already
        /// names a different command.
        /// </summary>
        Cmd_64, DALI_C_StoreTheDtrAsScene_0 = 64,

        Cmd_65, DALI_C_StoreTheDtrAsScene_1 = 65,

        Cmd_66, DALI_C_StoreTheDtrAsScene_2 = 66,

        Cmd_67, DALI_C_StoreTheDtrAsScene_3 = 67,

        Cmd_68, DALI_C_StoreTheDtrAsScene_4 = 68,

        Cmd_69, DALI_C_StoreTheDtrAsScene_5 = 69,

        Cmd_70, DALI_C_StoreTheDtrAsScene_6 = 70,

        Cmd_71, DALI_C_StoreTheDtrAsScene_7 = 71,

        Cmd_72, DALI_C_StoreTheDtrAsScene_8 = 72,

        Cmd_73, DALI_C_StoreTheDtrAsScene_9 = 73,

        Cmd_74, DALI_C_StoreTheDtrAsScene_10 = 74,

        Cmd_75, DALI_C_StoreTheDtrAsScene_11 = 75,

        Cmd_76, DALI_C_StoreTheDtrAsScene_12 = 76,

        Cmd_77, DALI_C_StoreTheDtrAsScene_13 = 77,

        Cmd_78, DALI_C_StoreTheDtrAsScene_14 = 78,

        Cmd_79, DALI_C_StoreTheDtrAsScene_15 = 79,

        Cmd_80, DALI_C_RemoveFromScene_0 = 80,

        Cmd_81, DALI_C_RemoveFromScene_1 = 81,

        Cmd_82, DALI_C_RemoveFromScene_2 = 82,

        Cmd_83, DALI_C_RemoveFromScene_3 = 83,

        Cmd_84, DALI_C_RemoveFromScene_4 = 84,

        Cmd_85, DALI_C_RemoveFromScene_5 = 85,

        Cmd_86, DALI_C_RemoveFromScene_6 = 86,

        Cmd_87, DALI_C_RemoveFromScene_7 = 87,

        Cmd_88, DALI_C_RemoveFromScene_8 = 88,

        Cmd_89, DALI_C_RemoveFromScene_9 = 89,

        Cmd_90, DALI_C_RemoveFromScene_10 = 90,

        Cmd_91, DALI_C_RemoveFromScene_11 = 91,

        Cmd_92, DALI_C_RemoveFromScene_12 = 92,

        Cmd_93, DALI_C_RemoveFromScene_13 = 93,

        Cmd_94, DALI_C_RemoveFromScene_14 = 94,

        Cmd_95, DALI_C_RemoveFromScene_15 = 95,

        /// <summary>
        /// The group blocks are also sixteen consecutive values. DALI_C_AddToGroup_0 plus 15 gives
        /// 111, but plus 16 gives 112, which is DALI_C_RemoveFromGroup_0.
        /// </summary>
        Cmd_96, DALI_C_AddToGroup_0 = 96,

        Cmd_97, DALI_C_AddToGroup_1 = 97,

        Cmd_98, DALI_C_AddToGroup_2 = 98,

        Cmd_99, DALI_C_AddToGroup_3 = 99,

        Cmd_100, DALI_C_AddToGroup_4 = 100,

        Cmd_101, DALI_C_AddToGroup_5 = 101,

        Cmd_102, DALI_C_AddToGroup_6 = 102,

        Cmd_103, DALI_C_AddToGroup_7 = 103,

        Cmd_104, DALI_C_AddToGroup_8 = 104,

        Cmd_105, DALI_C_AddToGroup_9 = 105,

        Cmd_106, DALI_C_AddToGroup_10 = 106,

        Cmd_107, DALI_C_AddToGroup_11 = 107,

        Cmd_108, DALI_C_AddToGroup_12 = 108,

        Cmd_109, DALI_C_AddToGroup_13 = 109,

        Cmd_110, DALI_C_AddToGroup_14 = 110,

        Cmd_111, DALI_C_AddToGroup_15 = 111,

        Cmd_112, DALI_C_RemoveFromGroup_0 = 112,

        Cmd_113, DALI_C_RemoveFromGroup_1 = 113,

        Cmd_114, DALI_C_RemoveFromGroup_2 = 114,

        Cmd_115, DALI_C_RemoveFromGroup_3 = 115,

        Cmd_116, DALI_C_RemoveFromGroup_4 = 116,

        Cmd_117, DALI_C_RemoveFromGroup_5 = 117,

        Cmd_118, DALI_C_RemoveFromGroup_6 = 118,

        Cmd_119, DALI_C_RemoveFromGroup_7 = 119,

        Cmd_120, DALI_C_RemoveFromGroup_8 = 120,

        Cmd_121, DALI_C_RemoveFromGroup_9 = 121,

        Cmd_122, DALI_C_RemoveFromGroup_10 = 122,

        Cmd_123, DALI_C_RemoveFromGroup_11 = 123,

        Cmd_124, DALI_C_RemoveFromGroup_12 = 124,

        Cmd_125, DALI_C_RemoveFromGroup_13 = 125,

        Cmd_126, DALI_C_RemoveFromGroup_14 = 126,

        Cmd_127, DALI_C_RemoveFromGroup_15 = 127,

        Cmd_128, DALI_C_StoreDtrAsShortAddress = 128,

        Cmd_129, DALI_C_EnableWriteMemory = 129,

        Cmd_130,

        Cmd_131,

        Cmd_132,

        Cmd_133,

        Cmd_134,

        Cmd_135,

        Cmd_136,

        Cmd_137,

        Cmd_138,

        Cmd_139,

        Cmd_140,

        Cmd_141,

        Cmd_142,

        Cmd_143,

        Cmd_144, DALI_C_QueryStatus = 144,

        Cmd_145, DALI_C_QueryControlGear = 145,

        Cmd_146, DALI_C_QueryLampFaulure = 146,

        Cmd_147, DALI_C_QueryLampPowerOn = 147,

        Cmd_148, DALI_C_QueryLimitError = 148,

        Cmd_149, DALI_C_QueryResetState = 149,

        Cmd_150, DALI_C_QueryMissingShortAddress = 150,

        Cmd_151, DALI_C_QueryVersionNumber = 151,

        Cmd_152, DALI_C_QueryDTR = 152,

        Cmd_153, DALI_C_QueryDeviceType = 153,

        Cmd_154, DALI_C_QueryPhysicalMinimumLevel = 154,

        Cmd_155, DALI_C_QueryPowerFailure = 155,

        Cmd_156, DALI_C_QueryDTR1 = 156,

        Cmd_157, DALI_C_QueryDTR2 = 157,

        Cmd_158,

        Cmd_159,

        Cmd_160, DALI_C_QueryActualLevel = 160,

        Cmd_161, DALI_C_QueryMaxLevel = 161,

        Cmd_162, DALI_C_QueryMinLevel = 162,

        Cmd_163, DALI_C_QueryPowerOnLevel = 163,

        Cmd_164, DALI_C_QuerySystemFailureLevel = 164,

        Cmd_165, DALI_C_QueryFadeTimeRate = 165,

        Cmd_166,

        Cmd_167,

        Cmd_168,

        Cmd_169,

        Cmd_170,

        Cmd_171,

        Cmd_172,

        Cmd_173,

        Cmd_174,

        Cmd_175,

        /// <summary>
        /// Scene level queries run from 176 for scene 0 to 191 for scene 15. The next value, 192,
        /// is the first of the two group queries.
        /// </summary>
        Cmd_176, DALI_C_QuerySceneLevel_0 = 176,

        Cmd_177, DALI_C_QuerySceneLevel_1 = 177,

        Cmd_178, DALI_C_QuerySceneLevel_2 = 178,

        Cmd_179, DALI_C_QuerySceneLevel_3 = 179,

        Cmd_180, DALI_C_QuerySceneLevel_4 = 180,

        Cmd_181, DALI_C_QuerySceneLevel_5 = 181,

        Cmd_182, DALI_C_QuerySceneLevel_6 = 182,

        Cmd_183, DALI_C_QuerySceneLevel_7 = 183,

        Cmd_184, DALI_C_QuerySceneLevel_8 = 184,

        Cmd_185, DALI_C_QuerySceneLevel_9 = 185,

        Cmd_186, DALI_C_QuerySceneLevel_10 = 186,

        Cmd_187, DALI_C_QuerySceneLevel_11 = 187,

        Cmd_188, DALI_C_QuerySceneLevel_12 = 188,

        Cmd_189, DALI_C_QuerySceneLevel_13 = 189,

        Cmd_190, DALI_C_QuerySceneLevel_14 = 190,

        Cmd_191, DALI_C_QuerySceneLevel_15 = 191,

        Cmd_192, DALI_C_QueryGroups_0_7 = 192,

        Cmd_193, DALI_C_QueryGroups_8_15 = 193,

        Cmd_194, DALI_C_QueryRandomAddressLow = 194,

        Cmd_195, DALI_C_QueryRandomAddressMid = 195,

        Cmd_196, DALI_C_QueryRandomAddressHigh = 196,

        Cmd_197, DALI_C_ReadMemoryLocation = 197,

        Cmd_198,

        Cmd_199,

        Cmd_200,

        Cmd_201,

        Cmd_202,

        Cmd_203,

        Cmd_204,

        Cmd_205,

        Cmd_206,

        /// <summary>
        /// Cmd_206 ends the implicit run and Cmd_209 is set explicitly, so 207 and 208 have no
        /// name. For those values Enum.IsDefined returns false and ToString gives only the digits.
        /// Cmd_210 to Cmd_223 then count on from 209.
        /// </summary>
        Cmd_209 = 209,
        Cmd_210,
        Cmd_211,
        Cmd_212,
        Cmd_213,
        Cmd_214,
        Cmd_215,
        Cmd_216,
        Cmd_217,
        Cmd_218,
        Cmd_219,
        Cmd_220,
        Cmd_221,
        Cmd_222,
        Cmd_223,

        /// <summary>
        /// From 224 to 254 each value carries aliases for several device types, so a TypeCmdNr
        /// value alone cannot tell which device type's command is meant. Enum.ToString or
        /// Enum.GetName may return any one of the names that share the value. A switch can hold
        /// only one case label per value, and a second label with the same value does not compile.
        /// </summary>
        Cmd_224, DALI_C_DeviceType_1_Rest = 224, 
            DALI_C_DeviceType_2_ResetStoredHidFailure = 224,
            DALI_C_DeviceType_3_ReferenceSystemPower = 224,
            DALI_C_DeviceType_4_ReferenceSystemPower = 224,
            DALI_C_DeviceType_5_SetOutputRangeTo1V_10V = 224,
            DALI_C_DeviceType_6_ReferenceSystemPower = 224,
            DALI_C_DeviceType_7_ReferenceSystemPower = 224,

        /// <summary>
        /// Cmd_225 is 225 because the last alias in the group before it is 224. Each group must end
        /// with an alias equal to its own Cmd_N, whatever order its device types are listed in;
        /// under Cmd_248, for example, device type 4 comes last.
        /// </summary>
        Cmd_225, DALI_C_DeviceType_1_Inhibit = 225,
            DALI_C_DeviceType_3_EnableCurrentProtector = 225,
            DALI_C_DeviceType_4_SelectDimmingCurve = 225,
            DALI_C_DeviceType_5_SetOutputRangeTo0V_10V = 225,
            DALI_C_DeviceType_6_EnableCurrentProtector = 225,
            DALI_C_DeviceType_7_StoreDtrAsUpSwitchOnThreshold = 225,

        Cmd_226, DALI_C_DeviceType_1_ReLLight_ResetInhibit = 226,
            DALI_C_DeviceType_3_DisableCurrentProtector = 226,
            DALI_C_DeviceType_5_SwitchOnInternalPull_Up = 226,
            DALI_C_DeviceType_6_DisableCurrentProtector = 226,
            DALI_C_DeviceType_7_StoreDtrAsUpSwithcOffThreshold = 226,

        Cmd_227, DALI_C_DeviceType_1_StartFunctionTest = 227,
            DALI_C_DeviceType_5_SwitchOffInternalPull_Up = 227,
            DALI_C_DeviceType_6_SelectDimmingCurve = 227,
            DALI_C_DeviceType_7_StoreDtrAsDownSwitchOnThreshold = 227,

        Cmd_228, DALI_C_DeviceType_1_StartDurationTest = 228, 
            DALI_C_DeviceType_5_StoreDtrAsPhysicalMinimum = 228,
            DALI_C_DeviceType_6_StoreDtrAsFastFadeTime = 228,
            DALI_C_DeviceType_7_StoreDtrAsDownSwitchOffThreshold = 228,

        Cmd_229, DALI_C_DeviceType_1_StopTest = 229,
            DALI_C_DeviceType_5_SelectDimmingCurve = 229,
            DALI_C_DeviceType_7_StoreDtrAsErrorHoldOffTime = 229,

        Cmd_230, DALI_C_DeviceType_1_ResetFunctionTestDoneFlag = 230,
            DALI_C_DeviceType_5_ResetConverterSettings = 230,


        /// <summary>
        /// Cmd_231 takes its value from DALI_C_DeviceType_5_ResetConverterSettings (230). From here
        /// down to Cmd_255, each Cmd_N again relies on the explicit alias written just before it.
        /// </summary>
        Cmd_231, DALI_C_DeviceType_1_ResetDurationTestDoneFlag = 231,

        Cmd_232, DALI_C_DeviceType_1_ResetLampTime = 232,

        Cmd_233, DALI_C_DeviceType_1_StoreDtrAsEmergencyLevel = 233,

        Cmd_234, DALI_C_DeviceType_1_StoreTestDelayTimeHighByte = 234,

        Cmd_235, DALI_C_DeviceType_1_StoreTestDelayTimeLowByte = 235,

        Cmd_236, DALI_C_DeviceType_1_StoreFunctionTestInterval = 236,

        Cmd_237, DALI_C_DeviceType_1_StoreDurationTestInterval = 237,
            DALI_C_DeviceType_6_QueyGearType = 237,

        Cmd_238, DALI_C_DeviceType_1_StoreTestExecutionTimeout = 238,
                        DALI_C_DeviceType_4_QueryDimmingCurve = 238,
                        DALI_C_DeviceType_5_QueryDimmingCurve = 238,
                        DALI_C_DeviceType_6_QueryDimmingCurve = 238,

        Cmd_239, DALI_C_DeviceType_1_StorePrologTime = 239,
                        DALI_C_DeviceType_4_QueryDimmingStatus = 239,
                        DALI_C_DeviceType_5_QueryOutputLevel = 239,
                        DALI_C_DeviceType_6_QueryPossibleOpertingModes = 239,

        Cmd_240, DALI_C_DeviceType_1_StartIdentification = 240,
                        DALI_C_DeviceType_2_StartIdentification = 240,
                        DALI_C_DeviceType_3_QueryFeatures = 240,
                        DALI_C_DeviceType_4_QueryFeatures = 240,
                        DALI_C_DeviceType_5_QueryConverterFeatures = 240,
                        DALI_C_DeviceType_6_QueryFeatures = 240,
                        DALI_C_DeviceType_7_QueryFeatures = 240,

        Cmd_241, DALI_C_DeviceType_1_QueryBatteryCharge = 241,
                        DALI_C_DeviceType_2_QueryThermalLoad = 241,
                        DALI_C_DeviceType_3_QueryThermalLoad = 241,
                        DALI_C_DeviceType_4_QueryFailureStatus = 241,
                        DALI_C_DeviceType_5_QueryFailureStatus = 241,
                        DALI_C_DeviceType_6_QueryFailureStatus = 241,
                        DALI_C_DeviceType_7_QuerySwitchStatus = 241,

        Cmd_242, DALI_C_DeviceType_1_QueryTestTiming = 242,
                        DALI_C_DeviceType_2_QueryThermalOverloadTimeHB = 242,
                        DALI_C_DeviceType_3_QueryShortCircuit = 242,
                        DALI_C_DeviceType_4_QueryDimmerTemperature = 242,
                        DALI_C_DeviceType_5_QueryConverterStatus = 242,
                        DALI_C_DeviceType_6_QueryShortCircuit = 242,
                        DALI_C_DeviceType_7_QueryUpSwitchOnThreshold = 242,

        Cmd_243, DALI_C_DeviceType_1_QueryDurationTestResult = 243,
                        DALI_C_DeviceType_2_QueryThermalOverloadTimeLB = 243,
                        DALI_C_DeviceType_3_QueryOpenCircuit = 243,
                        DALI_C_DeviceType_4_QueryRmsSupplyVoltage = 243,
                        DALI_C_DeviceType_6_QueryOpenCircuit = 243,
                        DALI_C_DeviceType_7_QueryUpSwitchOffThreshold = 243,

        Cmd_244, DALI_C_DeviceType_1_QueryLampEmergencyTime = 244,
                        DALI_C_DeviceType_3_QueryLoadDecrease = 244,
                        DALI_C_DeviceType_4_QuerySupplyFrequency = 244,
                        DALI_C_DeviceType_6_QueryLoadDecrease = 244,
                        DALI_C_DeviceType_7_QueryDownSwitchOnThreshold = 244,

        Cmd_245, DALI_C_DeviceType_1_QueryLampTotalOperationTime = 245,
                        DALI_C_DeviceType_3_QueryLoadIncrease = 245,
                        DALI_C_DeviceType_4_QueryRmsLoadVoltage = 245,
                        DALI_C_DeviceType_6_QueryLoadIncrease = 245,
                        DALI_C_DeviceType_7_QueryDownSwitchOffThreshold = 245,

        Cmd_246, DALI_C_DeviceType_1_QueryEmergencyLevel = 246,
                        DALI_C_DeviceType_3_QueryCurrentProtectorActive = 246,
                        DALI_C_DeviceType_4_QueryRmsLoadCurrent = 246,
                        DALI_C_DeviceType_6_QueryCurrentProtectorActive = 246,
                        DALI_C_DeviceType_7_QueryErrorHoldOffTime = 246,

        Cmd_247, DALI_C_DeviceType_1_QueryEmergencyMinLevel = 247,
                        DALI_C_DeviceType_3_QueryThermalShutDown = 247,
                        DALI_C_DeviceType_4_QueryRealLoadPower = 247,
                        DALI_C_DeviceType_6_QueryThermalShutDown = 247,
                        DALI_C_DeviceType_7_QueryGearType = 247,

        Cmd_248, DALI_C_DeviceType_1_QueryEmergencyMaxLevel = 248,
                        DALI_C_DeviceType_3_QueryThermalOverload = 248,
                        DALI_C_DeviceType_6_QueryThermalOverload = 248,
                        DALI_C_DeviceType_4_QueryLoadRating = 248,

        Cmd_249, DALI_C_DeviceType_1_QueyRatedDuration = 249,
                        DALI_C_DeviceType_3_QueryReferenceRunning = 249,
                        DALI_C_DeviceType_4_QueryReferenceRunning = 249,
                        DALI_C_DeviceType_6_QueryReferenceRunning = 249,
                        DALI_C_DeviceType_7_QueryReferenceRunning = 249,

        Cmd_250, DALI_C_DeviceType_1_QueryEmergencyMode = 250,
                        DALI_C_DeviceType_2_QueryHidFeatures = 250,
                        DALI_C_DeviceType_3_QueryReferenceMeasurmentFailed = 250,
                        DALI_C_DeviceType_4_QueryReferenceMeasurmentFailed = 250,
                        DALI_C_DeviceType_6_QueryReferenceMeasurmentFailed = 250,
                        DALI_C_DeviceType_7_QueryReferenceMeasurmentFailed = 250,

        Cmd_251, DALI_C_DeviceType_1_QueryFeatures = 251,
                        DALI_C_DeviceType_2_QueryActualHidFailure = 251,
                        DALI_C_DeviceType_3_QueryCurrentProtectorEnabled = 251,
                        DALI_C_DeviceType_6_QueryCurrentProtectorEnabled = 251,

        Cmd_252, DALI_C_DeviceType_1_QueryFailureState = 252,
                        DALI_C_DeviceType_2_QueryStoredHidFailure = 252,
                        DALI_C_DeviceType_6_QueryOperationMode = 252,

        Cmd_253, DALI_C_DeviceType_1_QueryEmergencyStatus = 253,  
            DALI_C_DeviceType_2_QueryHidStatus = 253,
            DALI_C_DeviceType_6_QueryFastFadeTime = 253,

        Cmd_254, DALI_C_DeviceType_1_PerformDtrSelectedFunction = 254,
        DALI_C_DeviceType_6_QueryMinFastFadeTime = 254,

        /// <summary>
        /// At 255, DALI_C_QueryExtendedVersionNumber is the last value that fits in one byte.
        /// </summary>
        Cmd_255, DALI_C_QueryExtendedVersionNumber = 255,


        /// <summary>
        /// From here on, values exceed a byte. An unchecked cast of DALI_C_Terminate (256) to byte
        /// yields 0, the value of DALI_C_Off, so these members cannot be reduced to a byte without
        /// colliding with 0 to 255.
        /// </summary>
        Cmd_256, DALI_C_Terminate = 256,

        Cmd_257, DALI_C_DataTransferRegister = 257,

        /// <summary>
        /// Three names share 258. Cmd_258_Address, Cmd_258_UnAddress and Cmd_258_Invalid sit at 276
        /// to 278 instead, so none of them equals Cmd_258 and a comparison with Cmd_258 does not
        /// match them.
        /// </summary>
        Cmd_258, Cmd_258_All = 258, DALI_C_Initialise = 258,

        Cmd_259, DALI_C_Randomize = 259,

        Cmd_260, DALI_C_Compare = 260,

        Cmd_261, DALI_C_Withdraw = 261,

        /// <summary>
        /// Cmd_262 and Cmd_263 have no alias. They count on from DALI_C_Withdraw (261), which keeps
        /// Cmd_264 at 264 so that it equals DALI_C_SearchAddrH.
        /// </summary>
        Cmd_262,

        Cmd_263,

        Cmd_264, DALI_C_SearchAddrH = 264,

        Cmd_265, DALI_C_SearchAddrM = 265,

        Cmd_266, DALI_C_SearchAddrL = 266,

        Cmd_267, DALI_C_ProgramShortAddress = 267,

        Cmd_268, DALI_C_VerifyShortAddress = 268,

        Cmd_269, DALI_C_QueryShortAddress = 269,

        Cmd_270, DALI_C_PhysicalSelection = 270,

        Cmd_271,  

        /// <summary>
        /// All seven enable aliases equal 272, so the value does not hold the device type number 1
        /// to 7.
        /// </summary>
        Cmd_272, DALI_C_EnableDeviceType1 = 272,   
                    DALI_C_EnableDeviceType2 = 272, 
                    DALI_C_EnableDeviceType3 = 272,
                    DALI_C_EnableDeviceType4 = 272,
                    DALI_C_EnableDeviceType5 = 272,   
                    DALI_C_EnableDeviceType6 = 272,
                    DALI_C_EnableDeviceType7 = 272,

        Cmd_273, DALI_C_DataTransferRegister1 = 273,

        Cmd_274, DALI_C_DataTransferRegister2 = 274,

        Cmd_275, DALI_C_WriteMemoryLocation = 275,

        /// <summary>
        /// These three members continue straight after Cmd_275 with explicit values. A new implicit
        /// member added after DALI_C_WriteMemoryLocation would take 276 and equal Cmd_258_Address.
        /// </summary>
        Cmd_258_Address = 276,
        Cmd_258_UnAddress = 277,
        Cmd_258_Invalid =278,

        /// <summary>
        /// Nothing, Error and Cmd_Unknown lie at 279 to 281, above every command value from 0 to
        /// 278, so none of them equals a command.
        /// </summary>
        Nothing = 279,
        Error = 280,
        Cmd_Unknown = 281,

        Cmd_ArcPower = 282,
        Cmd_Sirius = 283,
        Cmd_CouplerSignal = 284,

        // Command Opal
        CmdO_Init_O = 285, CmdO_Init_S, CmdO_Init_R, CmdO_Init_A, CmdO_Init_M,
        /// <summary>
        /// Only CmdO_Init_O is numbered explicitly, and every later CmdO_ member counts on from
        /// 285. The number in a name is therefore not its value: CmdO_1 is 290, CmdO_16 is 305,
        /// CmdO_256 is 306, CmdO_1000 is 315 and CmdO_1258 is 328. Inserting or removing one member
        /// here shifts every CmdO_ member after it.
        /// </summary>
        CmdO_1, CmdO_2, CmdO_3, CmdO_4, CmdO_5, CmdO_6, CmdO_7, CmdO_8, CmdO_9, CmdO_10, CmdO_11, CmdO_12, CmdO_13, CmdO_14, CmdO_15, CmdO_16,
        CmdO_256, CmdO_257, CmdO_258, CmdO_259, CmdO_260, CmdO_261, CmdO_262, CmdO_263, CmdO_264,
        CmdO_1000, CmdO_1001, CmdO_1002, CmdO_1003, CmdO_1004, CmdO_1005, CmdO_1006, CmdO_1007, CmdO_1008,
        CmdO_1016, CmdO_1032, CmdO_1256, CmdO_1257, CmdO_1258,

        /// <summary>
        /// Each run of Cmd_C members starts with an explicit value and continues by one, so every
        /// value equals the number in its name; Cmd_C10144 to Cmd_C10162, for instance, take 10144
        /// to 10162. For the 10xxx members the value is 10000 above the Cmd_ member with the same
        /// trailing number: Cmd_C10258 is 10000 + 258.
        /// </summary>
        Cmd_C10012 = 10012,
        Cmd_C10013,
        Cmd_C10032 = 10032,
        Cmd_C10033,
        Cmd_C10039 = 10039,
        Cmd_C10040,
        Cmd_C10041,
        Cmd_C10042,
        Cmd_C10128 = 10128,
        Cmd_C10129,
        Cmd_C10144 = 10144,
        Cmd_C10145,
        Cmd_C10146,
        Cmd_C10147,
        Cmd_C10148,
        Cmd_C10149,
        Cmd_C10150,
        Cmd_C10151,
        Cmd_C10152,
        Cmd_C10153,
        Cmd_C10154,
        Cmd_C10155,
        Cmd_C10156,
        Cmd_C10157,
        Cmd_C10158,
        Cmd_C10159,
        Cmd_C10160,
        Cmd_C10161,
        Cmd_C10162,
        Cmd_C10194 = 10194,
        Cmd_C10195,
        Cmd_C10196,
        Cmd_C10197,
        Cmd_C10256 = 10256,
        Cmd_C10257,
        Cmd_C10258,
        Cmd_C10259,
        Cmd_C10260,
        Cmd_C10261,
        Cmd_C10264 = 10264,
        Cmd_C10265,
        Cmd_C10266,
        Cmd_C10267,
        Cmd_C10268,
        Cmd_C10269,
        Cmd_C10270,
        Cmd_C10273 = 10273,
        Cmd_C10274,
        Cmd_C10275,
        /// <summary>
        /// Cmd_C11001 to Cmd_C11017 take 11001 to 11017, and no member lies between 10276 and
        /// 11000. Cmd_C11017 is the highest value in the enum.
        /// </summary>
        Cmd_C11001 = 11001,
        Cmd_C11002,
        Cmd_C11003,
        Cmd_C11004,
        Cmd_C11005,
        Cmd_C11006,
        Cmd_C11007,
        Cmd_C11008,
        Cmd_C11009,
        Cmd_C11010,
        Cmd_C11011,
        Cmd_C11012,
        Cmd_C11013,
        Cmd_C11014,
        Cmd_C11015,
        Cmd_C11016,
        Cmd_C11017,
    }
}
