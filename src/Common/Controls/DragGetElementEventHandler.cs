/*
 * Delegate that takes one Element and returns an Element.
 */
namespace Common.Controls
{
    public delegate Element DragGetElementEventHandler(Element element);
}
