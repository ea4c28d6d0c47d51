/*
 * Delegate receiving one text message string.
 */
namespace DaliCommunication
{
    public delegate void TextMessageReceiveEventHandler(string text);
}
