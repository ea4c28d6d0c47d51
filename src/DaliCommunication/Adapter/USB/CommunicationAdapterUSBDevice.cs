/*
 * Declares the USB change kinds, with None as zero, and a handler that receives one of them.
 */
namespace DaliCommunication.Adapter.USB
{
    public enum TypUsbChangeEvent : int
    {
        None, Open, Remove, Insert, Close
    }

    public delegate void UsbChangeEventHandler(TypUsbChangeEvent usbChangeEvent);
}
