/*
 * Delegate receiving one DaliEvent and returning nothing.
 */
namespace DaliCommunication
{
	public delegate void ReceiveDaliEventEventHandler(DaliEvent daliEvent);
}
