/*
 * Results of a data item query, including not possible and in use.
 */
namespace Common
{
    public enum TypeQueryDataItemResult
    {
        NotPossible,
        InUse,
        Ok,
        Run
    }
}
