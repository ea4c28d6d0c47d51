/*
 * Holds one queued DALI event with the handler to call when its reply arrives and an optional
 * object passed back to that handler; the two-argument constructor leaves that object null.
 */
namespace DaliCommunication
{
	public class DaliEventBufferItem
	{


		public DaliEvent daliEvent;
		public ReceiveDaliEventHandler dlgAnswer;
		public object dlgData;

		// ---------------------------
		public DaliEventBufferItem(DaliEvent daliEvent, ReceiveDaliEventHandler dlgAnswer)
		{
			this.daliEvent = daliEvent;
			this.dlgAnswer = dlgAnswer;
			this.dlgData = null;
		}
		// ---------------------------
		public DaliEventBufferItem(DaliEvent daliEvent, ReceiveDaliEventHandler dlgAnswer, object dlgData)
		{
			this.daliEvent = daliEvent;
			this.dlgAnswer = dlgAnswer;
			this.dlgData = dlgData;
		}
		// ---------------------------

	}

}
