/*
 * Declares a callback that reports a control gear search outcome as a boolean.
 */
namespace DaliControlGear
{
    public delegate void ControlGearSearchResultEventHandler(bool ok);
}
