/*
 * Delegate for handlers that receive one ChangeMessage and return nothing.
 */
namespace Common
{
    public delegate void ChangeMessageEventHandler(ChangeMessage message);
}
