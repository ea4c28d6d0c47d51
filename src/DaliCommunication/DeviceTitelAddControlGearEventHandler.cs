/*
 * Delegate handing over one ControlGear for a device title.
 */
namespace DaliCommunication
{
	public delegate void DeviceTitelAddControlGearEventHandler(DaliControlGear.ControlGear controlGear);
}
