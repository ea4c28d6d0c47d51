/*
 * Delegate receiving a DaliEvent plus an extra untyped data object.
 */
namespace DaliCommunication
{
	public delegate void ReceiveDaliEventHandler(DaliEvent daliEvent, object parData);
}
