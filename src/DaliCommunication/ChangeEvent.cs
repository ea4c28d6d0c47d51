/*
 * Parameterless delegate signalling that something changed.
 */
namespace DaliCommunication
{
    public delegate void ChangeEventHandler();
}
