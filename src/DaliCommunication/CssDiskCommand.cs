namespace DaliCommunication
{
    /// <summary>
    /// command parameter of srcIdCss_Disk.
    /// </summary>
    public enum TypeDiskCommand : byte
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
        QuerySize
    }

     /// <summary>
    /// The errors int configuration-communication
    /// </summary>
    public enum TypeDiskError : int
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
        SizeWrongAnswer
    }
}
