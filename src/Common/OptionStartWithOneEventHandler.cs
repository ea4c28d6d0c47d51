/*
 * Delegate carrying one bool named startWithOne.
 */
namespace Common
{
    public delegate void OptionStartWithOneEventHandler(bool startWithOne);
}
