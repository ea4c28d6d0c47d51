namespace Common
{
    /// <summary>
    /// Mode for using reader/writer for xml-files and xml-buffers
    /// </summary>
    public enum XmlMode
    {
        /// <summary>
        /// no Mode
        /// </summary>
        None            = 0x00,
        /// <summary>
        /// Use crypt reader/writer
        /// </summary>
        Crypt           = 0x01,
        /// <summary>
        /// use compress reader/writer
        /// </summary>
        Compress        = 0x02,
        /// <summary>
        /// use writer to generate new file in writer, file will be delete if exist
        /// </summary>
        DeleteExisting  = 0x04,
        /// <summary>
        /// use reader to read from byte array
        /// </summary>
        ByteArray       = 0x08
    }
}
