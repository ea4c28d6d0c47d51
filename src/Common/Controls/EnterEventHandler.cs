/*
 * Delegate for handlers that receive only the sending object.
 */
namespace Common.Controls
{
    public delegate void EnterEventHandler(object sender);
}
