/*
 * Delegate handing over one DaliUnit_Base that was added.
 */
namespace DaliCommunication
{
    public delegate void DaliUnitAddEventHandler(DaliUnit_Base daliUnit);
}
