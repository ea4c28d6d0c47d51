/*
 * Filter settings choosing which change messages a receiver accepts, ranging from none to all.
 */
namespace Common
{
    public enum TypeMessageFilter
    {
        Nothing,
        All,
        OnlyChangeElement,
        ChangeMessageFilterPositiv,
        OnlyChangeMessageFilterPositiv,
        ChangeMessageFilterNegativ,
        OnlyChangeMessageFilterNegativ,
		OnlyAddRemove
    }
}
