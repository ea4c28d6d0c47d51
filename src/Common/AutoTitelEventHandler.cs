/*
 * Delegate that compares two Element values and returns a bool.
 */
namespace Common
{
    public delegate bool AutoTitelCompareEventHandler(Element e1, Element e2);
}
