/*
 * Send results where Ok is 2 and Run follows as 3.
 */
namespace Common
{
    public enum TypeSendDataItemResult
    {
        NotPossible,
        Ok = 2,
        Run
    }
}
