namespace DaliCommunication.Adapter
{
    /// <summary>
    /// Event occures wehn a disk service data is received.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="parTag"></param>
    public delegate void DlgSetDiskData(byte[] data, object parTag);
}
