/*
 * Delegate for handlers notified with the sender and an int value.
 */
namespace Common.Controls
{
    public delegate void WertIntChangeEventHandler(object sender, int wert);
}
