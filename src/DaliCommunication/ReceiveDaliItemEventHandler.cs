/*
 * Delegate receiving one DaliItem and returning nothing.
 */
namespace DaliCommunication
{
	public delegate void ReceiveDaliItemEventHandler(DaliItem daliItem);
}
