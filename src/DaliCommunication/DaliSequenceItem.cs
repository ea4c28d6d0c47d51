/*
 * Holds one command of a DaliSequence with its reply: the step to send, the callback to notify,
 * and the last reply type and value. SetAnswer fills the reply from a single Answer step or from
 * this item's two-byte slot in an AnswerBlock. It then calls dlgReply with port, type, value and
 * tag, swallowing any exception. ToDaliEvent turns the step into a DaliEvent according to its
 * format code.
 */
using System;
using Common;

namespace DaliCommunication
{
    public class DaliSequenceItem
    {
        public DaliSequenceStep sequenceStep;
        public DaliSequenceReplyEventHandler dlgReply;
        public TypeReply replyType;
        public byte replyValue;
		/// <summary>
		/// Passed back to dlgReply with each answer; MakeCopy does not copy it.
		/// </summary>
		public object tag = null;

        public DaliSequenceItem()
        {
        }
     
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        /// <param name="sequenceStep">Inhalt des Sequenzschritts</param>
        /// <param name="dlgReply">Delegate für Antwort</param>
        public DaliSequenceItem(DaliSequenceStep sequenceStep, DaliSequenceReplyEventHandler dlgReply)
        {
            this.sequenceStep = sequenceStep;
            this.dlgReply = dlgReply;
		    this.tag = null;
        }

		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		/// <param name="sequenceStep">Inhalt des Sequenzschritts</param>
		/// <param name="dlgReply">Delegate für Antwort</param>
		public DaliSequenceItem(DaliSequenceStep sequenceStep, DaliSequenceReplyEventHandler dlgReply, object tag)
		{
			this.sequenceStep = sequenceStep;
			this.dlgReply = dlgReply;
			this.tag = tag;
		}

		public DaliSequenceItem MakeCopy()
		{
			DaliSequenceItem copy = new DaliSequenceItem();
			// The step is copied, so each port's copy can change without touching the original;
			// the callback is shared.
			copy.sequenceStep = this.sequenceStep.MakeCopy();
			copy.dlgReply = this.dlgReply;
			//Der Tag nicht kopieren
			return copy;
		}

        public void SetAnswer(DaliSequenceStep daliSequenceStep)
        {
            // In a single Answer step, param_1 carries the reply type and param_2 the value.
            this.replyType = (TypeReply)daliSequenceStep.param_1;
            this.replyValue = daliSequenceStep.param_2;
            try
            {
                if (this.dlgReply != null)
                {
                    this.dlgReply(daliSequenceStep.port, this.replyType, this.replyValue, this.tag);
                }
            }
            catch
            {
            }
        }

        public void SetAnswer(byte index, DaliSequenceStep daliSequenceStep)
        {
            if (daliSequenceStep.param_data == null)
            {
                return;
            }

            // Ignores indexes outside the block's range, param_1 to param_1 + param_0 - 1.
            if ((daliSequenceStep.param_1 > index) || ((daliSequenceStep.param_1 + daliSequenceStep.param_0) <= index))
            {
                return;
            }

            // Each command has two bytes in the block, a type code and then a value: with param_1
            // = 4, the item at index 6 reads bytes 4 and 5.
            byte indexLocal = (byte)((index - daliSequenceStep.param_1) * 2);
            // Skips the item when its value byte would lie past the end of param_data.
            if (daliSequenceStep.param_data.Length <= indexLocal + 1)
            {
                return;
            }

            // Codes up to 4 are used directly as TypeReply values; 11 and 12 are mapped below, and
            // any other code gives Nothing with value 0.
            if (daliSequenceStep.param_data[indexLocal] <= 4)
            {
                this.replyType = (TypeReply)daliSequenceStep.param_data[indexLocal];
                this.replyValue = daliSequenceStep.param_data[indexLocal + 1];
            }
            else
            {
                switch(daliSequenceStep.param_data[indexLocal])
                {
                    case 11:
                        this.replyType = TypeReply.Value;
                        // For code 11, the value's bits pass through Binary.ReverseByte first.
                        this.replyValue = Binary.ReverseByte(daliSequenceStep.param_data[indexLocal + 1]);
                        break;
                    case 12:
                        this.replyType = TypeReply.Timeout;
                        this.replyValue = 0x00;
                        break;
                    default:
                        this.replyType = TypeReply.Nothing;
                        this.replyValue = 0x00;
                        break;
                }

            }
            try
            {
                if (this.dlgReply != null)
                {
                    this.dlgReply(daliSequenceStep.port, this.replyType, this.replyValue, this.tag);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns null for any step that is not Data. A Data step with a format code other than
        /// 0x30, 0x38 or 0x11, such as the 0x48 one-byte step, gives an event whose type is not set
        /// here.
        /// </summary>
        public DaliEvent ToDaliEvent()
        {
            DaliEvent sendEvent = null;
            if (this.sequenceStep.type == TypeDaliSequenceStepType.Data)
            {
                sendEvent = new DaliEvent();
                sendEvent.delta = 50;

                switch (this.sequenceStep.param_0)
                {
                    case 0x30:      //16Bit Standard
                        sendEvent.type = TypeDaliEventType.TwoByte;
                        sendEvent.b0 = this.sequenceStep.param_1;
                        sendEvent.b1 = this.sequenceStep.param_2;
                        break;
                    case 0x38:      //24Bit Standard
                        sendEvent.type = TypeDaliEventType.ThreeByte;
                        sendEvent.b0 = this.sequenceStep.param_1;
                        sendEvent.b1 = this.sequenceStep.param_2;
                        sendEvent.b2 = this.sequenceStep.param_3;
                        break;
                    case 0x11:      //16Bit herstellerspezifisch
                        // The vendor flag from param_3 is passed on as b2.
                        sendEvent.type = TypeDaliEventType.Syrovio;
                        sendEvent.b0 = this.sequenceStep.param_1;
                        sendEvent.b1 = this.sequenceStep.param_2;
                        sendEvent.b2 = this.sequenceStep.param_3;
                        break;
                }

            }

            return sendEvent;
        }


    }
}
