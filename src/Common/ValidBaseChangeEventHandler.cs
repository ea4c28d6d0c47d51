/*
 * Delegate carrying one name string.
 */
namespace Common
{
    public delegate void ValidBaseChangeEventHandler(string name);
}
