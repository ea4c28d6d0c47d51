/*
 * Delegate reporting a sequence result together with its port and sequence.
 */
namespace DaliCommunication
{
	public delegate void DaliSequenceResultEventHandler(byte port, TypeSequenceResult result, DaliSequence sequence);
}
