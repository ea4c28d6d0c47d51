/*
 * Delegate given a FoundUnit by ref and a connected unit; it returns a bool.
 */
namespace Common.FindUnits
{
    public delegate bool ReadData(ref FoundUnit unit, DaliCommunication.DaliUnit_BaseExtended connectedUnit);
}
