/*
 * Send-or-receive direction enum whose zero default is Nothing.
 */
namespace DaliCommunication.Adapter
{
    /// <summary>
    /// CommunicationDirection
    /// </summary>   
    public enum CommunicationDirection : int
    {
        Nothing,Send,Receive
    }
}
