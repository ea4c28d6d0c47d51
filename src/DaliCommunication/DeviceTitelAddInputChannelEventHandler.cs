/*
 * Delegate handing over one InputChannel for a device title.
 */
namespace DaliCommunication
{
    public delegate void DeviceTitelAddInputChannelEventHandler(DaliInputDevice.InputChannel inputChannel);
}
