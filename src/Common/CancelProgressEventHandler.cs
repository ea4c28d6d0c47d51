/*
 * Delegate for a cancel request carrying one bool, named inAnyCase.
 */
namespace Common
{
    public delegate void CancelProgressEventHandler(bool inAnyCase);
}
