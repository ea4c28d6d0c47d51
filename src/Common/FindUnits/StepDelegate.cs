/*
 * Delegate Step receives a DelegateType and an object and answers Continue or Cancel.
 */
namespace Common.FindUnits
{
    public delegate ResultType Step(DelegateType type, object obj);
}
