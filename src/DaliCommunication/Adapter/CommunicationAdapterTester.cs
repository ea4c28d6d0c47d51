namespace DaliCommunication.Adapter
{
    /// <summary>
    /// Event occures when test data is received.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="parTag"></param>
    public delegate void DlgSetTesterData(byte[] data, object parTag);   
}
