/*
 * Declares a delegate type that passes one string message.
 */
namespace DaliCommunication.Adapter.Lan
{
    public delegate void DelegateMessage(string s);
}
