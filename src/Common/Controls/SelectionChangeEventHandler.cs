/*
 * Delegate taking the Element involved in a selection change.
 */
namespace Common.Controls
{
    public delegate void SelectionChangeEventHandler(Element element);
}
