using System;

namespace DaliCommunication
{
    /// <summary>
    /// command parameter of srcIdCss_TerminalData.
    /// </summary>
    public enum TypeConfigurationCommand : byte
    {
        /// <summary>
        /// configuration data
        /// </summary>
        Data,
        /// <summary>
        /// query configuration data
        /// </summary>
        Query,
        /// <summary>
        /// error in communication
        /// </summary>
        Error,
        /// <summary>
        /// configuration data-size
        /// </summary>
        Size,
        /// <summary>
        /// query configuration data-size
        /// </summary>
        QuerySize,
        /// <summary>
        /// stop the oel-interpreter
        /// </summary>
        Stop,       
        /// <summary>
        /// read persistent variable and start oel-interpreter
        /// </summary>
        ReadAndStart,
        /// <summary>
        /// write persistent variable
        /// </summary>
        PersistentVariable,
        /// <summary>
        /// write persistent variable block
        /// </summary>
        PersistentVariableBlock, 
        /// <summary>
        /// query persistent variable
        /// </summary>
        QueryPersistentVariable,
        /// <summary>
        /// read guid from device
        /// </summary>
        Guid,
        /// <summary>
        /// query device guid
        /// </summary>
        QueryGuid,
        /// <summary>
        /// write code
        /// </summary>
        Code,
        /// <summary>
        /// query code
        /// </summary>
        QueryCode,
        /// <summary>
        /// check code
        /// </summary>
        CheckCode,
        /// <summary>
        /// set code
        /// </summary>
        SetCode,
        /// <summary>
        /// lock configuration with password
        /// </summary>
        Lock,
        /// <summary>
        /// query lock state
        /// </summary>
        QueryLock,
        /// <summary>
        /// go on button was pressed
        /// </summary>
        GoOn,
        /// <summary>
        /// play state
        /// </summary>
        PlayState,
        /// <summary>
        /// query play state
        /// </summary>
        QueryPlayState,
        /// <summary>
        /// event if configuration on line has been updated
        /// </summary>
        ChangeConfiguration,
        /// <summary>
        /// lost configuration because of update restart service application
        /// </summary>
        ConfigurationRestored
    }

     /// <summary>
    /// The errors int configuration-communication
    /// </summary>
    public enum TypeConfigurationError : int
    {
        /// <summary>
        /// no error
        /// </summary>
        NoError,
        /// <summary>
        /// (read or write)        
        /// </summary>
        WriteWrongAnswer,
        /// <summary>
        /// Sits between WriteWrongAnswer and WriteCancel, so every later member's value depends on
        /// this position; inserting or removing a member here shifts all following codes.
        /// </summary>
        WriteIsRunning,
        /// <summary>
        /// write aborted
        /// </summary>
        WriteCancel,
        /// <summary>
        /// read error-answer
        /// </summary>
        ReadWrongAnswer,
        /// <summary>
        /// read aborted
        /// </summary>
        ReadCancel,
        /// <summary>
        /// config size error-answer
        /// </summary>
        SizeWrongAnswer,
        /// <summary>
        /// stop error-answer
        /// </summary>
        StopWrongAnswer,
        /// <summary>
        /// stop error-passwort
        /// </summary>
        StopWrongPasswort,
        /// <summary>
        /// read and start erroe-answer
        /// </summary>
        ReadAndStartWrongAnswer,
        /// <summary>
        /// go on error-answer
        /// </summary>
        GoOnWrongAnswer,
        /// <summary>
        /// no configuration to send
        /// </summary>
        NoConfigurationData,
        /// <summary>
        /// send data without acknowledge
        /// </summary>
        NoCommunication,
        /// <summary>
        /// device is in use
        /// </summary>
        InUse,
        /// <summary>
        /// less device memory
        /// </summary>
        ToLessDeviceMemory,
        /// <summary>
        /// time ou from device
        /// </summary>
        Timeout,
        /// <summary>
        /// device is off line (in update mode)
        /// </summary>
        OffLine,
        /// <summary>
        /// unknown error
        /// </summary>
        Unknown
    }

    /// <summary>
    /// The error-id in configuration-communication
    /// </summary>
    public enum TypeConfigurationErrorId : byte
    {
        /// <summary>
        /// error 0
        /// </summary>
        Unknown,
        /// <summary>
        /// oel-interpreter is running
        /// </summary>
        IsRunning,
        /// <summary>
        /// address is outside of range
        /// </summary>
        OutSideOfRange,
        /// <summary>
        /// cannot read the requested value
        /// </summary>
        CanNotRead,
        /// <summary>
        /// cannot write the requested value
        /// </summary>
        CanNotWrite,
        /// <summary>
        /// wrong passwort
        /// </summary>
        WrongPasswort
    }

    /// <summary>
    /// The oel-interpreter play state
    /// </summary>
    public enum TypeConfigurationState : byte
    {
        /// <summary>
        /// the event lists are not stopped
        /// </summary>
        Free,
        /// <summary>
        /// the event lists are not active and the device has been changed
        /// </summary>
        StopAndChanged,
        /// <summary>
        /// the oel-interpreter is stopped
        /// </summary>
        Stop,
        /// <summary>
        /// the event lists are running
        /// </summary>
        Running,
        /// <summary>
        /// unknow state
        /// </summary>
        Unknow
    }

}
