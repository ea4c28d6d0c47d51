/*
 * Delegate carrying a type string and two untyped data objects.
 */
namespace Common
{
    public delegate void UserSelectionChangeEventHandler(string type, object data1, object data2);
}
