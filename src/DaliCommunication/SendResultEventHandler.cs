/*
 * Delegate reporting success together with a sequence result.
 */
namespace DaliCommunication
{
	public delegate void SendResultEventHandler(bool ok, TypeSequenceResult error);
}
