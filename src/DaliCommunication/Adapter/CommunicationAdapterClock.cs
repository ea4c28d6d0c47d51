namespace DaliCommunication.Adapter
{
    /// <summary>
    /// Event occures when a clock-value is received.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="parTag"></param>
    public delegate void DlgSetClockData(byte[] data, object parTag);
}
