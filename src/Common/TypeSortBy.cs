/*
 * Sort keys: number, text, number within text, or time.
 */
namespace Common
{
    public enum TypeSortBy
    {
        Number,
        Text,
        NumberInText,
		Time
    }
}
