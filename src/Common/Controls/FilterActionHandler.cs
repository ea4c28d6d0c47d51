/*
 * Predicate delegate over Element: returns true or false for each element passed.
 */
namespace Common.Controls
{
    public delegate bool FilterActionHandler(Element element);
}
