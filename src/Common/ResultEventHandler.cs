/*
 * Delegate reporting a single bool result named ok.
 */
namespace Common
{
    public delegate void ResultEventHandler(bool ok);
}
