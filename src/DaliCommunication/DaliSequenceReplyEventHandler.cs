namespace DaliCommunication
{
	/// <summary>
	/// Delegatetype for reply-event in class DaliSequence
	/// </summary>
    public delegate void DaliSequenceReplyEventHandler(byte port, Common.TypeReply replyType, byte replyValue, object tag);
}
