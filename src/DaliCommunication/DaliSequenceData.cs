/*
 * Carries one sequence result from its completion callback to the synchronous waiter.
 */
namespace DaliCommunication
{
  public class DaliSequenceData
  {
    public byte port = 0;
    public TypeSequenceResult result = TypeSequenceResult.UnknownError;
    public DaliSequence daliSequence = null;
  }
}
