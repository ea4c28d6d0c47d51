/*
 * Kinds of change message, from adding an element to update.
 */
namespace Common
{
    public enum TypeMessage
    {
        Nothing,
        AddElement,
        RemoveElement,
        ClearContainer,
        ChangeOrder,
        ChangeValue,
        ReplaceElement,
        Update
    }
}
