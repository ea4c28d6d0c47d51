/*
 * Holds only numeric constants for an event-list language: state and output-mode bit masks, symbol
 * categories, value-action codes, instruction task ids, error codes and symbol-table ids.
 * OEL_State and OEL_Mode use single-bit values so that several fit in one int, though neither
 * carries [Flags]. OEL_EventId gives explicit hex ids in blocks with unassigned gaps. OEL_ID
 * splits its numbers into bands: symbols up to 1500, values 2000 to 3999, variables 4000 to 4008,
 * file formats 4100 to 4104, templates 5000 to 5999 and compiler variables at 6000. The two id
 * enums number same-named instructions differently: Delay is 0x0001, but Cmd_Delay is 220.
 */
using System;
using System.Text;

namespace Oel
{
    /// <summary>
    /// state of interpreter
    /// </summary>
    public enum OEL_State : int
    {
        /// <summary>
        /// Zero is the empty state. The other members are distinct bits, so Fct_Inside | Cond_If is
        /// 0x0006. Test for None with ==, because Enum.HasFlag(None) returns true for every value.
        /// </summary>
        None = 0x0000,
        /// <summary>
        /// event-list-state
        /// </summary>
        Fct_Outside = 0x0001,
        /// <summary>
        /// in event-list-state
        /// </summary>
        Fct_Inside = 0x0002,
        /// <summary>
        /// if-state
        /// </summary>
        Cond_If = 0x0004,
        /// <summary>
        /// else-state
        /// </summary>
        Cond_Else = 0x0008,
        /// <summary>
        /// template-state
        /// </summary>
        Template_Inside = 0x0010
    }

    /// <summary>
    /// mode of output
    /// </summary>
    public enum OEL_Mode : int
    {
        /// <summary>
        /// Zero selects no output. The bits combine, so HexEventData | StructItem is 0x0005.
        /// Without [Flags], ToString on that combination gives "5" rather than the member names.
        /// </summary>
        None = 0x0000,
        /// <summary>
        /// write event-data
        /// </summary>
        HexEventData = 0x0001,
        /// <summary>
        /// write event-text
        /// </summary>
        Dump = 0x0002,
        /// <summary>
        /// write event-data structure
        /// </summary>
        StructItem = 0x0004
    }

    /// <summary>
    /// operator types of symbols
    /// </summary>
    public enum OEL_Type : int
    {
        /// <summary>
        /// not initilaized
        /// </summary>
        None = 0, 
        /// <summary>
        /// unknown
        /// </summary>
        Unknown,
        /// <summary>
        /// oel-instruction
        /// </summary>
        Keyword,
        /// <summary>
        /// variable
        /// </summary>
        Variable,
        /// <summary>
        /// comment
        /// </summary>
        Comment = 5,
        /// <summary>
        /// plain value
        /// </summary>
        Value,
        /// <summary>
        /// dali constant value - dali action
        /// </summary>
        ValueDali,
        /// <summary>
        /// string value
        /// </summary>
        String,
        /// <summary>
        /// event label
        /// </summary>
        Label,
        /// <summary>
        /// operator eg +,=,==
        /// </summary>
        Operator,
        /// <summary>
        /// template parameter
        /// </summary>
        TemplateParameter,
        /// <summary>
        /// template variable
        /// </summary>
        TemplateVariable, 
        /// <summary>
        /// template name
        /// </summary>
        Template,
        /// <summary>
        /// compiler generated variable
        /// </summary>
        Compiler
    }

    /// <summary>
    /// parameter test-state of parser
    /// </summary>
    public enum OEL_ValueAction : int
    {
        /// <summary>
        /// None is 0, the value of an unassigned field of this type.
        /// </summary>
        None=0,
        /// <summary>
        /// These four names repeat the HighByte members of OEL_EventId in the same order but with
        /// different numbers. Adding 0x4F maps 1 to 0x50 and 4 to 0x53, while a plain cast of 1
        /// yields OEL_EventId.Delay.
        /// </summary>
        HighByteLevelAddress=1,
        HighByteCommandAddress=2,
        HighByteLevelGroup,
        HighByteCommandGroup
    }

    /// <summary>
    /// task-id for oel-interpreter instructions
    /// </summary>
    public enum OEL_EventId : int
    {
        /// <summary>
        /// -1 stays clear of every declared id, all of which are positive. A default-initialized
        /// field holds 0, which is neither None nor any declared member.
        /// </summary>
        None = -1,
        Delay = 0x0001,
        Jump = 0x0002,
        Exit = 0x0003,
        StartEventList = 0x0004,
        StopEventList = 0x0005,        
        NoOperation = 0x0006,
        ReStartEventList = 0x0007,
        WaitUntilZero = 0x0008,
        StartBySignal = 0x0009,
        NotStartBySignal = 0x000a,
        SetPriorityLow = 0x000b,
        SetPriorityHigh = 0x000c,
        Break = 0x000d,
        GoOn = 0x000e,
        /// <summary>
        /// Ids 0x000F to 0x0011 are unassigned, so Enum.IsDefined returns false for a value from
        /// that gap.
        /// </summary>
        DelayVariable = 0x0012,
        DelayTrim = 0x0013,
        PrepareGroupSend=0x14,
        WaitForPorts=0x15,

        /// <summary>
        /// Send instructions fill 0x16 to 0x25 without gaps, with constant forms beside
        /// variable-driven ones, for example SendSyrovio 0x1F and SendSyrovioVariable 0x20.
        /// </summary>
        Query = 0x0016,
        SendCommand = 0x0017,
        SendCommandVariableHigh = 0x0018,
        SendCommandVariableLow = 0x0019,
        SendCommandVariable = 0x001a,
        SendCoupler = 0x001b,
        SendCouplerVariableHigh = 0x001c,
        SendCouplerVariableLow = 0x001d,
        SendCouplerVariable = 0x001e,
        SendSyrovio = 0x001f,
        SendSyrovioVariable = 0x0020,
        SendThreeByte = 0x0021,
        SendThreeByteVariable = 0x0022,
        SendCommandByVariableList = 0x0023,
        ArcPowerByVariableList=0x24,
        ArcPowerByVariableListByVariable=0x25,
        
        /// <summary>
        /// 0x26 is unassigned, so ScaleLevel stands alone between the send block and the variable
        /// block.
        /// </summary>
        ScaleLevel = 0x0027,
       
        /// <summary>
        /// Arithmetic comes in pairs. Add, Sub, Mul and Div with a constant take 0x29 to 0x2C, and
        /// the same four with a second variable take 0x2E to 0x31.
        /// </summary>
        VariableSet = 0x0028,
        VariableAddCon = 0x0029,
        VariableSubCon = 0x002a,
        VariableMulCon = 0x002b,
        VariableDivCon = 0x002c,
        VariableCopyVariable = 0x002d,
        VariableAddVariable = 0x002e,
        VariableSubVariable = 0x002f,
        VariableMulVariable = 0x0030,
        VariableDivVariable = 0x0031,
        /// <summary>
        /// 0x33 is skipped between this id and VariableBySignalSource.
        /// </summary>
        VariableByBallastParameter = 0x32,
        VariableBySignalSource = 0x0034,
        VariableBySignalValue = 0x0035,
        VariableByPowerOffLevel=0x36,
        VariableCopySensorReply=0x37,
        VariableBySignalEvent = 0x0038,
        VariableByPowerOffLevelByVariable=0x0039,

        /// <summary>
        /// Comparisons run from 0x3C to 0x4D, after the unassigned 0x3A and 0x3B. Greater and Less
        /// allow the constant on either side, for example VariableGreaterCon 0x42 and
        /// ConGreaterVariable 0x44, while Equal and Unequal have it only on the right.
        /// </summary>
        VariableEqualVariable = 0x003c,
        VariableEqualCon = 0x003d,
        VariableUnequalVariable = 0x003e,
        VariableUnequalCon = 0x003f,
        VariableGreaterVariable = 0x0040,
        VariableGreaterEqualVariable = 0x0041,
        VariableGreaterCon = 0x0042,
        VariableGreaterEqualCon = 0x0043,
        ConGreaterVariable = 0x0044,
        ConGreaterEqualVariable = 0x0045,
        VariableLessVariable = 0x0046,
        VariableLessEqualVariable = 0x0047,
        VariableLessCon = 0x0048,
        VariableLessEqualCon = 0x0049,
        ConLessVariable = 0x004a,
        ConLessEqualVariable = 0x004b,
        /// <summary>
        /// The bitwise AND ids close the comparison block, and 0x4E and 0x4F are unassigned.
        /// </summary>
        VariableAndVariable=0x004c,
        VariableAndCon=0x004d,

        HighByteLevelAddress = 0x0050,
        HighByteCommandAddress = 0x0051,
        HighByteLevelGroup = 0x0052,
        HighByteCommandGroup = 0x0053,
        /// <summary>
        /// ExtractSubAddress takes 0x54, and 0x55 to 0x63 are unassigned.
        /// </summary>
        ExtractSubAddress=0x54,

        /// <summary>
        /// The LED ids 0x64 to 0x67 are 100 to 103 in decimal.
        /// </summary>
        LedOn=0x0064,
        LedOff=0x0065,
        LedToggle=0x0066,
        LedSet = 0x0067,

        /// <summary>
        /// Relay ids pair a relay given by number with one given by a variable: On is 0x6E/0x70,
        /// Off 0x6F/0x71, Toggle 0x72/0x73 and CopyState 0x74/0x75.
        /// </summary>
        RelayNumberOn = 0x006E,
        RelayNumberOff = 0x006F,
        RelayVariableOn = 0x0070,
        RelayVariableOff = 0x0071,
        RelayNumberToggle = 0x0072,
        RelayVariableToggle = 0x0073,
        RelayNumberCopyState = 0x0074,
        RelayVariableCopyState = 0x0075,
        /// <summary>
        /// Test 0x8C and ButtonValueTranslation 0x8D come after the unassigned range 0x76 to 0x8B.
        /// </summary>
        Test = 0x8C,
        ButtonValueTranslation = 0x8D,
        
        /// <summary>
        /// Only the first member of this run has an explicit value, and the rest count up:
        /// CheckLightOnOff is 0x91, Button 0x98 and ButtonWithStateVariable 0xA0. Inserting or
        /// reordering a name here shifts every later id in the run.
        /// </summary>
        VariableByBallastParameter_BL = 0x0090,
        CheckLightOnOff, UpdateLastLevel, RecallLastLevel, CheckFadeTime, CheckFadeRate,
        ButtonBroadcast, ButtonByReference, Button, ButtonUp, ButtonDown, ButtonUpByReference, ButtonDownByReference,
        Encoder, ButtonVariable, CheckToggleState, ButtonWithStateVariable,
        /// <summary>
        /// Another counted run: RegulationOn is 0xAB and LightOffAndPirActivate ends it at 0xB1.
        /// The range 0xA1 to 0xA9 before it is unassigned.
        /// </summary>
        RegulationByReferenceBallast = 0xAA, RegulationOn, RegulationOff, RegulationAndLightOn,
        RegulationUpdateSetPoint, RestoreBallastList, LightOff, LightOffAndPirActivate,

        /// <summary>
        /// This counted run ends with PirStart at 0xBD, and PirActivate is 0xB8.
        /// </summary>
        PirLightOn = 0xB4, PirForceLightOn, PirRecallScene, PirForceRecallScene, PirActivate, PirLightOff,
        PirOn, PirOff, PirWaitForActivation, PirStart,  

        /// <summary>
        /// Every id on this line and the next is explicit. EncoderScene at 0xFE is the last one
        /// that fits in a byte.
        /// </summary>
        TraceNumber = 0xC8, TraceVariable = 0xC9, UdpMessage = 0xE6, UdpMessageVariable = 0xE7, UdpSendSignal = 0xE8, UdpSendSignalVariable = 0xE9, StoreActualLevelAsScene = 0xFA, RecallScene = 0xFB, RecallSceneVariable = 0xFC,
        ButtonScene = 0xFD, EncoderScene = 0xFE, 
        /// <summary>
        /// From here on, ids exceed 0xFF and need more than one byte. BallanceBallastList is 0x118,
        /// which is 280, and WaitUntilBallanceListSend counts on to 0x119.
        /// </summary>
        BallanceBallastList = 0x0118, WaitUntilBallanceListSend,
        ButtonBallance = 0x011d, DisableBallastList = 0x0122, StartBallastListEventListe,
        /// <summary>
        /// RegulationClearSetPoint and RegulationTest count on to 0x12D and 0x12E.
        /// </summary>
        QueryBallastList = 0x0127, RegulationCalculateSetPoint = 0x012c, RegulationClearSetPoint,
        RegulationTest,
        /// <summary>
        /// The Pir2 ids 0x140 to 0x147 are written out explicitly and have no gaps.
        /// </summary>
        Pir2LightOn = 0x0140,
        Pir2RecallScene = 0x0141,
        Pir2LightOnStep = 0x0142,
        Pir2RecallSceneStep = 0x0143,
        Pir2LightOff = 0x0144,
        Pir2ScaleLevelStep = 0x0145,
        Pir2LightOnVariable = 0x0146,
        Pir2LightOnStepVariable = 0x0147,

        EnableRelayEnergieSaver = 0x015e,
        WaitUntilRelaisOn = 0x015f,
        Mirek = 0x0172,
        MirekVariable = 0x0173,
        MirekLevelMix = 0x017c,
        SetPropertyValue=0x0190,
        SetPropertyVariable=0x0191,
        GetProperty=0x0192,
        SetHandleEventList=0x0193,
        CopyHandleEventList=0x0194,
        SetStateVariableAddress=0x0195,
        Random = 0x019a,
        WaitForClock=0x1c2,
        RepairDeviceConfiguration = 0x01D6,
        /// <summary>
        /// Only VariableSetBitsCon is explicit; the other three count on to 0x1F5, 0x1F6 and 0x1F7.
        /// The two members after them, 100001 and 100002, exceed 0xFFFF and do not fit in 16 bits.
        /// </summary>
        VariableSetBitsCon = 0x01F4, VariableSetBitsVariable,VariableClearBitsCon, VariableClearBitsVariable,



        /// <summary>
        /// command id of event command wenn set via variable
        /// </summary>
        SetEventListId = 100001,
        /// <summary>
        /// command id of goto command wenn set via variable
        /// </summary>
        ReStartEventListNr = 100002
    }

    /// <summary>
    /// The oel-interpreter- error
    /// </summary>
    public enum OEL_Error : int
    {
        /// <summary>
        /// no error
        /// </summary>
        None,
        /// <summary>
        /// too many volatile variables int eventlists
        /// </summary>
        TooManyVolatileVariables, 
        /// <summary>
        /// These values are implicit: TooManyEventSteps is 2 and
        /// LocalVariableInMoreThanOneEventList is 5, so reordering changes the number each name
        /// maps to.
        /// </summary>
        TooManyEventSteps, 
        TooManyEventLists,
        TooManyPersitentVariables,
        LocalVariableInMoreThanOneEventList
    }

    /// <summary>
    /// symbol table id's
    /// </summary>
    public enum OEL_ID:int
    {
        /// <summary>
        /// no id
        /// </summary>
        None = 0,
        /// <summary>
        /// event-functions
        /// </summary>
        Cmd_ArcPower = 10, Cmd_BallanceBallastList = 20, Cmd_BitsClear = 30, Cmd_BitsSet = 40, Cmd_Break = 50, Cmd_ButtonBallance = 60, Cmd_ButtonBroadcast = 70,
        /// <summary>
        /// Command ids are mostly multiples of ten in near-alphabetical order, from Cmd_ArcPower 10
        /// to Cmd_WaitForPorts 1210. A few sit between their neighbours: 165, 195, 345, 485, 487,
        /// 915, 945, 1025 and 1155.
        /// </summary>
        Cmd_Button = 80, Cmd_ButtonByReference = 90, Cmd_ButtonDown = 100, Cmd_ButtonDownByReference = 110, Cmd_ButtonScene = 120, Cmd_ButtonUp = 130,
        Cmd_ButtonUpByReference = 140, Cmd_ButtonValueTranslation = 150, Cmd_ButtonVariable = 160, Cmd_ButtonWithStateVariable=165, Cmd_CheckFadeRate = 170, Cmd_CheckFadeTime = 180,
        Cmd_CheckLightOnOff = 190, Cmd_CheckToggleState = 195, Cmd_CopyHandleEventList = 200, Cmd_CopySensorReply = 210, Cmd_Delay = 220,
        Cmd_DelayVariable = 230, Cmd_DisableBallastList = 240, Cmd_Else = 250, Cmd_EnableRelayEnergieSaver = 260, Cmd_Encoder = 270, Cmd_EncoderScene = 280,
        /// <summary>
        /// Cmd_If, Cmd_Else, Cmd_EndIf, Cmd_EventList, Cmd_EndList and Cmd_EndTemplate have no
        /// same-named OEL_EventId member.
        /// </summary>
        Cmd_EndIf = 290, Cmd_EndList = 300, Cmd_EndTemplate = 310, Cmd_EventList = 320, Cmd_Exit = 330, Cmd_ExtractSubAddress = 340, Cmd_GetProperty=345, Cmd_GoOn = 350,
        Cmd_HighByteLevelAddress = 360, Cmd_HighByteLevelGroup = 370, Cmd_HighByteCommandAddress = 380, Cmd_HighByteCommandGroup = 390, Cmd_If = 400,
        Cmd_Jump = 410, Cmd_Label = 420, Cmd_LedOff = 430, Cmd_LedOn = 440, Cmd_LedSet = 450, Cmd_LedToggle = 460, Cmd_LightOff = 470, Cmd_LightOffAndPirActivate = 480,
        Cmd_Mirek = 485, Cmd_MirekLevelMix = 487, Cmd_NoOperation = 490, Cmd_NotStartBySignal = 500, Cmd_QueryBallastList = 510, Cmd_PirActivate = 520,
        Cmd_PirForceLightOn = 530, Cmd_PirForceRecallScene = 540, Cmd_PirLightOff = 550, Cmd_PirLightOn = 560, Cmd_PirOff = 570, Cmd_PirOn = 580, Cmd_PirRecallScene = 590, Cmd_PirStart = 600,
        Cmd_PirWaitForActivation = 610, Cmd_Pir2LightOn=620, Cmd_Pir2RecallScene=630,Cmd_Pir2LightOnStep=640,Cmd_Pir2RecallSceneStep=650,Cmd_Pir2LightOff=660,Cmd_Pir2ScaleLevelStep=670,
        Cmd_PrepareGroupSend=680, Cmd_Query = 690, Cmd_Random = 700, Cmd_ReadBallastParameter = 710, Cmd_ReadCouplerValue = 720, Cmd_ReadPowerOffLevel = 730, Cmd_ReadSignalEvent = 740, Cmd_ReadSignalSource = 750, Cmd_ReadSignalValue = 760,
        Cmd_RecallLastLevel = 770, Cmd_RecallScene = 780, Cmd_RecallSceneVariable = 790, Cmd_RegulationCalculateSetPoint = 800, Cmd_RegulationClearSetPoint = 810,
        Cmd_RegulationTest = 820, Cmd_RegulationByReferenceBallast = 830, Cmd_RegulationOn = 840, Cmd_RegulationOff = 850, Cmd_RegulationAndLightOn = 860,
        Cmd_RegulationUpdateSetPoint = 870, Cmd_RelayOn = 880, Cmd_RelayOff = 890, Cmd_RelayToggle = 900, Cmd_RelayCopyState = 910, Cmd_RepairDeviceConfiguration=915, Cmd_RestoreBallastList = 920, Cmd_ReStart = 930, Cmd_ReStartNr = 940, Cmd_ScaleLevel=945,
        Cmd_Send2Byte = 950, Cmd_Send3Byte = 960, Cmd_SendCoupler = 970, Cmd_SendSyrovio = 980, Cmd_SetEventListId = 990, Cmd_SetHandleEventList = 1000, Cmd_SetPriorityLow = 1010,
        Cmd_SetPriorityHigh = 1020, Cmd_SetProperty = 1025, Cmd_SetStateVariableAddress = 1030, Cmd_SetVariableAddress = 1040, Cmd_Start = 1050, Cmd_StartBallastListEventListe = 1060, Cmd_StartBySignal = 1070,
        Cmd_Stop = 1080, Cmd_StoreActualLevelAsScene = 1090, Cmd_StoreDTR = 1100, Cmd_StoreDTR1 = 1110, Cmd_StoreDTR2 = 1120,
        Cmd_Test = 1130, Cmd_Trace = 1140, Cmd_UdpMessage = 1150, Cmd_UdpSendSignal = 1155, Cmd_UpdateLastLevel = 1160, Cmd_WaitForClock = 1170,
        Cmd_WaitUntilBallanceListSend = 1180, Cmd_WaitUntilRelaisOn = 1190, Cmd_WaitUntilZero = 1200, Cmd_WaitForPorts=1210,
        /// <summary>
        /// Punctuation, event-list and jump symbols continue the numbering in steps of ten from
        /// Comma at 1220.
        /// </summary>
        Comma = 1220, Comment = 1230, Bracket_Close = 1240,
        Bracket_Open=1250, EventList_Name=1260,EventList_ReStart=1270,
        EventList_Start=1280,EventList_Stop=1290,EventList_Wait=1300,Jump_Label=1310,
        /// <summary>
        /// Operators run from 1320 to 1420, with Operator_And inserted at 1325.
        /// </summary>
        Operator_Add=1320, Operator_And=1325, Operator_Assign=1330, Operator_Div=1340,
        Operator_Equal=1350, Operator_Greater=1360,
        Operator_GreaterEqual=1370, Operator_Less=1380, Operator_LessEqual=1390,
        /// <summary>
        /// Template parameters and template variables each come in plain, Array and ArrayPtr forms,
        /// at 1430/1440/1450 and 1470/1480/1490.
        /// </summary>
        Operator_Mult=1400, Operator_Sub=1410, Operator_Unequal=1420, Template_Parameter=1430,
        Template_ParameterArray=1440, Template_ParameterArrayPtr=1450,
        Template_Name=1460,
        Template_Variable=1470, Template_VariableArray=1480,
        /// <summary>
        /// Unknown at 1500 is the highest symbol id below the value band, which starts at 2000.
        /// </summary>
        Template_VariableArrayPtr=1490, Unknown=1500,
        
        /// <summary>
        /// values
        /// </summary>
        Value_First=2000, Value_Binary = 2010, Value_Decimal = 2020, Value_Dtr=2030, Value_Hex = 2040, Value_Level = 2050,
        /// <summary>
        /// Value_First 2000 and Value_Last 3999 bound the value band, and every value member lies
        /// between them. A range test against these two places an id such as Value_Port 2110 or
        /// Value_Dali_Step_Reset 3032 in that band.
        /// </summary>
        Value_LevelMax = 2060, Value_LevelMin = 2070, Value_LevelFailure = 2080, Value_LevelPhysMin = 2090, Value_LevelPowerOn = 2100, Value_Port = 2110,
        Value_SceneX = 2120, Value_SceneXX = 2130, Value_FadeRate = 2140, Value_FadeTime = 2150, Value_Group = 2160, Value_Status = 2170,
        /// <summary>
        /// Only Value_Dali_Off is explicit; the names after it count up to
        /// Value_Dali_EnableDapcSequence at 3009.
        /// </summary>
        Value_Dali_Off = 3000, Value_Dali_Up, Value_Dali_Down, Value_Dali_Step_Up, Value_Dali_Step_Down,
        Value_Dali_RecallMaxLevel, Value_Dali_RecallMinLevel, Value_Dali_StepDownandOff, Value_Dali_OnAndStepUp,Value_Dali_EnableDapcSequence, 
        /// <summary>
        /// Each Value_Dali_ member is 3000 plus an offset. GoToScene_0 takes offset 16, which
        /// leaves 3010 to 3015 unassigned, and Step_Reset takes 32.
        /// </summary>
        Value_Dali_GoToScene_0=3016,
        Value_Dali_Step_Reset = 3032,
        /// <summary>
        /// Value_Dali_Last at 3500 closes the Dali sub-band inside the value band, and Value_Last
        /// at 3999 closes the whole band.
        /// </summary>
        Value_Dali_Last = 3500, Value_Last = 3999,
        /// <summary>
        /// variables
        /// </summary>
        Variable_Global = 4000, Variable_GlobalArray = 4001, Variable_GlobalArrayPtr = 4002,
        /// <summary>
        /// Variables form three scopes, Global, Local and Persistent, each with plain, Array and
        /// ArrayPtr forms, starting at 4000. So (id - 4000) / 3 gives the scope and (id - 4000) % 3
        /// the form: Variable_LocalArrayPtr 4005 gives scope 1, Local, and form 2, ArrayPtr.
        /// </summary>
        Variable_Local = 4003, Variable_LocalArray = 4004, Variable_LocalArrayPtr = 4005, Variable_Persistent = 4006,
        Variable_PersistentArray = 4007, Variable_PersistentArrayPtr = 4008,
        /// <summary>
        /// format for db-files
        /// </summary>
        Value = 4100, Variable = 4101, VariableArrayPtr = 4102, VariableOrValue = 4103, ValueEventListName = 4104,
        /// <summary>
        /// template
        /// </summary>
        Cmd_Template = 5000, Cmd_Template_First = 5001, Cmd_Template_Last = 5999,
        /// <summary>
        /// compiler
        /// </summary>
        Compiler_Variable = 6000
    }
}
