namespace DaliCommunication.Adapter
{
    /// <summary>
    /// Event occures wehn an update data is received.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="parTag"></param>
    public delegate void DlgSetUpdateData(byte[] data, object parTag);
}
