/*
 * Delegate for handlers notified with the sender and a double value.
 */
namespace Common.Controls
{
    public delegate void DoubleChangeEventHandler(object sender, double wert);
}
