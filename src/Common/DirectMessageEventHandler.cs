/*
 * Delegate taking one ChangeMessage; a distinct type from ChangeMessageEventHandler despite the
 * same signature.
 */
namespace Common
{
    public delegate void DirectMessageEventHandler(ChangeMessage message);
}
