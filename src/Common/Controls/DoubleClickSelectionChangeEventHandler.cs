/*
 * Delegate taking one Element; handlers return nothing.
 */
namespace Common.Controls
{
    public delegate void DoubleClickSelectionChangeEventHandler(Element element);
}
