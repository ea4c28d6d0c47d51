using System;

namespace DaliCommunication
{
    /// <summary>
    /// the event-types int dali
    /// </summary>
    public enum TypeDaliEventType : byte
    {
        /// <summary>
        /// no event, no data
        /// </summary>
        Nothing,
        /// <summary>
        /// event with one databyte
        /// </summary>
        OneByte,
        /// <summary>
        /// event with one reply databyte
        /// </summary>
        Reply,
        /// <summary>
        /// reply - ballast was not respond
        /// </summary>
        ReplyTimeOut,
        /// <summary>
        /// reply - was wrong coded )
        /// </summary>
        ReplyError,
        /// <summary>
        /// event with two databytes
        /// </summary>
        TwoByte,
        /// <summary>
        /// event with four databytes
        /// </summary>
        Syrovio,
        /// <summary>
        /// event with three databytes
        /// </summary>
        ThreeByte,
        /// <summary>
        /// event with four databytes
        /// </summary>
        Flexi,
        /// <summary>
        /// event with rs232 databytes
        /// </summary>
        RS232 = 10,
        /// <summary>
        /// rs232-reply
        /// </summary>
        RS232Reply,
        /// <summary>
        /// rs232-timeout
        /// </summary>
        RS232TimeOut,
        /// <summary>
        /// rs232-any
        /// </summary>
        RS232Any,
        /// <summary>
        /// unknown command
        /// </summary>
        Unknown = 20,
        /// <summary>
        /// error in communication
        /// </summary>
        Error,
        /// <summary>
        /// dali-port is not connected
        /// </summary>
        NoPort,
        /// <summary>
        /// query-power 
        /// </summary>
        QueryPower = 30,
        /// <summary>
        /// power-on
        /// </summary>
        PowerOn,
        /// <summary>
        /// power-off
        /// </summary>
        PowerOff,
        /// <summary>
        /// system failure
        /// </summary>
        SystemFailure,
        /// <summary>
        /// over-voltage active
        /// </summary>
        OverVoltage = 40,
        /// <summary>
        /// over-voltage inactive
        /// </summary>
        NoOverVoltage,
        /// <summary>
        /// query version
        /// </summary>
        QueryVersion = 50,
        /// <summary>
        /// event with version-info
        /// </summary>
        Version,
        /// <summary>
        /// query serial
        /// </summary>
        QuerySerial,
        /// <summary>
        /// serial
        /// </summary>
        Serial,
        /// <summary>
        /// set serial
        /// </summary>
        SetSerial,
        /// <summary>
        /// query feature
        /// </summary>
        QueryFeature,
        /// <summary>
        /// feature
        /// </summary>
        Feature,
        /// <summary>
        /// set activate code part one
        /// </summary>
        SetActivateCode1,
        /// <summary>
        /// set activate code part two
        /// </summary>
        SetActivateCode2,
        /// <summary>
        /// clear serial number
        /// </summary>
        ClearSerial,
        /// <summary>
        /// led test
        /// </summary>
        LedTest,
        /// <summary>
        /// query gtin
        /// </summary>
        QueryGtin,
        /// <summary>
        /// gtin
        /// </summary>
        Gtin,
        /// <summary>
        /// reset timer
        /// </summary>
        ResetTimer = 65,
        /// <summary>
        /// query spy-mode
        /// </summary>
        QuerySpy = 70,
        /// <summary>
        /// spy-mode on
        /// </summary>
        SpyOn,
        /// <summary>
        /// spy-mode off
        /// </summary>
        SpyOff,
        /// <summary>
        /// spy-mode only signal
        /// </summary>
        SpyOnlySignal,
        /// <summary>
        /// query-supply
        /// </summary>
        QuerySupply=80,
        /// <summary>
        /// off
        /// </summary>
        SupplyOff,
        /// <summary>
        /// on
        /// </summary>
        SupplyOn,
        /// <summary>
        /// go on
        /// </summary>
        SupplyGoOn,
        /// <summary>
        /// supply on - low voltage
        /// </summary>
        SupplyOnLow,
        /// <summary>
        /// supply on - high voltage
        /// </summary>
        SupplyOnHigh,
        /// <summary>
        /// short-circuit occured
        /// </summary>
        SupplyShortCircuit=90,
        /// <summary>
        /// overload occured
        /// </summary>
        SupplyOverload=92,
        /// <summary>
        /// external voltage occured
        /// </summary>
        SupplyExternalVoltage=94,
        /// <summary>
        /// over voltage occured
        /// </summary>
        SupplyOvervoltage,
        /// <summary>
        /// unknow reason
        /// </summary>
        SupplyUnknown,

        /// <summary>
        /// query-line-voltage
        /// </summary>
        QueryLineVoltage = 100,
        /// <summary>
        /// line-voltage on
        /// </summary>
        LineVoltageOn,
        /// <summary>
        /// line-voltage off
        /// </summary>
        LineVoltageOff,
        /// <summary>
        /// trace number
        /// </summary>
        TraceNumber = 200,
        /// <summary>
        /// trace variable
        /// </summary>
        TraceVariable,
        /// <summary>
        /// udp-signal message
        /// </summary>
        SignalUdp,      
        /// <summary>
        /// test
        /// </summary>
        Test = 240,
        /// <summary>
        /// unknown command
        /// </summary>
        UnknownCommand=255
    }

    /// <summary>
    /// the command types int dali sequences
    /// </summary>
    public enum TypeDaliSequenceCommandType : byte
    {
        /// <summary>
        /// event with no data
        /// </summary>
        Nothing = 0x00,
        /// <summary>
        /// event with data - len = 2byte
        /// </summary>
        TwoByte = 0x30,
        /// <summary>
        /// event with data - len = 3byte
        /// </summary>
        ThreeByte = 0x38,
        /// <summary>
        /// event with data - len = 4byte syrovio
        /// </summary>
        Syrovio = 0x11,
        /// <summary>
        /// event with data - len = rs232 = n
        /// </summary>
        RS232 = 0x48
    }

    /// <summary>
    /// the command parameter int dalisequenceservice
    /// </summary>
    public enum TypeDaliSequenceStepType : byte
    {
        /// <summary>
        /// sequence-step-start
        /// </summary>
        Start=1, 
        /// <summary>
        /// sequence-step-send-data
        /// </summary>
        Data=2, 
        /// <summary>
        /// sequence-step-send-data
        /// </summary>
        Send=3,
        /// <summary>
        /// sequence-step-abort
        /// </summary>
        Abort=4,
        /// <summary>
        /// start block
        /// </summary>
        StartDataBlock=5,
        /// <summary>
        /// event start ok
        /// </summary>
        Start_Ok = 129,
        /// <summary>
        /// event start cancel
        /// </summary>
        Start_Cancel = 130,
        /// <summary>
        /// event data ack
        /// </summary>
        Data_Ack = 131,
        /// <summary>
        /// event finish
        /// </summary>
        Finish = 132,
        /// <summary>
        /// Event replies occupy 129 and up, the request steps with the high bit cleared occupy 1 to
        /// 5; keep new replies above 128 so the two ranges never overlap.
        /// </summary>
        Cancel = 133,
        /// <summary>
        /// answer from device
        /// </summary>
        Answer = 134,         
        /// <summary>
        /// Values continue implicitly after Answer (134), so AbortOk is 135 and AnswerBlock is 136;
        /// the explicit 136 only restates that.
        /// </summary>
        AbortOk = 135,
        AnswerBlock=136
    }

    /// <summary>
    /// The type type int dalieventcommandservice
    /// </summary>
    public enum TypeDeviceTitelClass : byte
    {
        /// <summary>
        /// Values are grouped in decades by device family (control gear 1, input 10 to 12, unit 20,
        /// remote 30 to 33); new members should keep to their family's block.
        /// </summary>
        Nothing=0,                
        ControlGear=1,
        InputCoupler=10,
        InputSubCoupler=11,
        InputChannel=12,
        DaliUnit=20,
        InputRemote=30,
        OutputRemote=31,
        TouchPannel=32,
        DaliUnitRemote=33
    }

    /// <summary>
    /// The result of send a sequence
    /// </summary>
    public enum TypeSequenceResult : int
    {
        /// <summary>
        /// Ok must stay first so that the default value of this enum, 0, means success.
        /// </summary>
        Ok,
        UnknownError,
        NoDaliVoltage,
        NoBusAccess,
        Blocked
    }

    /// <summary>
    /// The two type value int dalisequenceservice
    /// </summary>
    public enum TypeTwice : int
    {
        /// <summary>
        /// set programm but do not use it
        /// </summary>
        No,
        /// <summary>
        /// use the first programm
        /// </summary>
        Yes,
        /// <summary>
        /// use normal or first programm
        /// </summary>
        Type
    }

    /// <summary>
    /// the formats of the memory banks
    /// </summary>
    public enum TypeMemoryBankFormat : int
    {
        /// <summary>
        /// Nothing is 0, so an uninitialised field reads as having no memory bank format.
        /// </summary>
        Nothing,
        Version,
        GtinText,
        Current,
        DPSerial
    }

    /// <summary>
    /// the formats of a value
    /// </summary>
    public enum TypeValueFormat : int
    {
        /// <summary>
        /// Nothing is 0, the default for an unset format.
        /// </summary>
        Nothing,
        Value,
        Address
    }
}
