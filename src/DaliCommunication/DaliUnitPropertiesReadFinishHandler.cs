/*
 * Parameterless delegate signalling that reading unit properties has finished.
 */
namespace DaliCommunication
{
	public delegate void DaliUnitPropertiesReadFinishHandler();
}
