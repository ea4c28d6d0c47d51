/*
 * Delegate for handlers notified with the sender and a byte value.
 */
namespace Common.Controls
{
    public delegate void WertByteChangeEventHandler(object sender, byte wert);
}
