namespace DaliCommunication.Adapter
{
    /// <summary>
    /// Event occures when a ping was received.
    /// </summary>
    /// <param name="number"></param>
    public delegate void DlgSetPingData(byte number);
}
