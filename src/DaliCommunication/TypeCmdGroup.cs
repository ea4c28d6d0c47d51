/*
 * Command groups, from arc power control to exchange.
 */
namespace DaliCommunication
{
	public enum TypeCmdGroup
	{
		Nothing,
		ArcPowerControl,
		Configuration,
		Query,
		Special,
		DeviceType,
		Syrovio,
		Coupler,
		Event,
		Control,
        Exchange
	}
}
