/*
 * Holds up to 19 commands that go to a port as one sequence, together with the reply each command
 * gets back. The Add... methods wrap a DaliSequenceStep in a DaliSequenceItem with an optional
 * reply callback, and they return false once the sequence is full. Answers come back through
 * SetAnswer, either one per command or as a block covering a range of commands. Each answered item
 * calls its own reply callback. When the last command is answered, the sequence calls dlgResult
 * with Ok. MakeCopy builds a separate sequence with copied steps, so the same commands can be sent
 * to several ports.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Common;

namespace DaliCommunication
{
    public class DaliSequence : IEnumerable 
    {
        /// <summary>
        /// Items in send order; an item's position is the index that Answer and AnswerBlock steps
        /// refer to.
        /// </summary>
        public List<DaliSequenceItem> sequence = new List<DaliSequenceItem>();
		/// <summary>
		/// Called when the last command is answered, with the port, the result and this sequence;
		/// exceptions it throws are caught and ignored.
		/// </summary>
		public DaliSequenceResultEventHandler dlgResult = null;
        /// <summary>
        /// Copied by MakeCopy, unlike the tag of each item.
        /// </summary>
        public object tag = null;

        public TypePriority Priority
        {
            get
            {
                return this.priority;
            }
            set
            {
                this.priority = value;
            }
        }
        /// <summary>
        /// Truncated to a byte, which is enough because Add stops at MaxCount.
        /// </summary>
        public byte Count
        {
            get
            {
                return (byte)this.sequence.Count;
            }
        }

        /// <summary>
        /// Matches the 19 steps that DaliSequenceStep.AddBlockStep fits into its 76-byte block at
        /// four bytes each.
        /// </summary>
        public byte MaxCount
        {
            get
            {
                return 19;
            }
        }
        /// <summary>
        /// Only stored and read here; MakeCopy does not copy it, so a copy starts at 0.
        /// </summary>
        public byte Nr
        {
            get
            {
                return this.nr;
            }
            set
            {
                this.nr = value;
            }
        }

        /// <summary>
        /// Also left at 0 in copies made by MakeCopy.
        /// </summary>
        public byte Trials
        {
            get
            {
                return this.trials;
            }
            set
            {
                this.trials = value;
            }
        }

        private byte nr;
        /// <summary>
        /// Public field behind Priority; writing either has the same effect.
        /// </summary>
        public TypePriority priority = TypePriority.Command;
        private byte trials = 0;


        #region Konstruktor
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public DaliSequence()
        {
        }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public DaliSequence(TypePriority priority)
        {
            this.Priority = priority;
        }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public DaliSequence(TypePriority priority, DaliSequenceResultEventHandler dlgResult)
        {
            this.Priority = priority;
            this.dlgResult = dlgResult;
        }

        public DaliSequence(DaliSequenceResultEventHandler dlgResult)
        {
            this.Priority = TypePriority.Command;
            this.dlgResult = dlgResult;
        }

        /// <summary>
        /// Standardkonstruktor, 16Bit-Kommando, Standard
        /// </summary>
        public DaliSequence(TypePriority priority, byte highByte, byte lowByte)
        {
            // The item gets no reply callback, so the answer is seen only through dlgResult or
            // GetReplyType and GetReplyValue.
            this.Priority = priority;
            this.AddTwoByteCommand(highByte, lowByte, null);
        }

        /// <summary>
        /// Standardkonstruktor, 24Bit-Kommando, Standard
        /// </summary>
        public DaliSequence(TypePriority priority, byte highByte, byte lowByte, byte thirdByte)
        {
            this.Priority = priority;
            this.AddThreeByteCommand(highByte, lowByte, thirdByte, null);
        }

        /// <summary>
        /// Standardkonstruktor, 16Bit-Kommando, herstellerspezifisch
        /// </summary>
        public DaliSequence(TypePriority priority, byte highByte, byte lowByte, bool vendor)
        {
            this.Priority = priority;
            // The vendor flag ends up as 0x80 or 0x00 in the step's param_3.
            this.AddSyrovioCommand(highByte, lowByte, vendor, null);
        }

        #endregion

        private bool Add(DaliSequenceItem item)
        {
            // A 20th command is refused with false, and every Add... method passes this result on
            // to its caller.
            if (this.sequence.Count < this.MaxCount)
            {
                this.sequence.Add(item);
                return true;
            }
            return false;
        }

        #region AddTwoByteCommands

        /// <summary>
        /// 2-Byte-Kommando zufügen
        /// </summary>
        public bool AddTwoByteCommand(byte highByte, byte lowByte)
        {
            // Builds a 0x30 data step; without a callback, the reply can be read later through
            // GetReplyType and GetReplyValue.
            return Add(new DaliSequenceItem(new DaliSequenceStep(highByte, lowByte), null));
        }

        /// <summary>
        /// 2-Byte-Kommando zufügen
        /// </summary>
        public bool AddTwoByteCommand(byte highByte, byte lowByte, DaliSequenceReplyEventHandler dlgReply)
        {
            return Add(new DaliSequenceItem(new DaliSequenceStep(highByte, lowByte), dlgReply));
        }

		/// <summary>
		/// 2-Byte-Kommando zufügen
		/// </summary>
		public bool AddTwoByteCommand(byte highByte, byte lowByte, DaliSequenceReplyEventHandler dlgReply, object tag)
		{
			// The tag is handed back to dlgReply with each answer to this command.
			return Add(new DaliSequenceItem(new DaliSequenceStep(highByte, lowByte), dlgReply, tag));
		}
        #endregion


        #region AddThreeByteCommands

        /// <summary>
        /// 3-Byte-Kommando zufügen
        /// </summary>
        public bool AddThreeByteCommand(byte highByte, byte lowByte, byte thirdByte)
        {
            // Builds a 0x38 data step holding three command bytes.
            return Add(new DaliSequenceItem(
                new DaliSequenceStep(highByte, lowByte, thirdByte), null));
        }

        /// <summary>
        /// 3-Byte-Kommando zufügen
        /// </summary>
        public bool AddThreeByteCommand(byte highByte, byte lowByte, byte thirdByte, DaliSequenceReplyEventHandler dlgReply)
        {
            return Add(new DaliSequenceItem(
                new DaliSequenceStep(highByte, lowByte, thirdByte), dlgReply));
        }

		/// <summary>
		/// 3-Byte-Kommando zufügen
		/// </summary>
		public bool AddThreeByteCommand(byte highByte, byte lowByte, byte thirdByte, DaliSequenceReplyEventHandler dlgReply, object tag)
		{
			return Add(new DaliSequenceItem(
				new DaliSequenceStep(highByte, lowByte, thirdByte), dlgReply, tag));
		}
        #endregion


        #region AddVendorCommands

        /// <summary>
        /// Herstellerspezifisches 16Bit-Kommando zufügen
        /// </summary>
        public bool AddSyrovioCommand(byte highByte, byte lowByte, bool vendor)
        {
            // Builds a 0x11 data step; the bool picks the flag value in param_3.
            return Add(new DaliSequenceItem(
                new DaliSequenceStep(highByte, lowByte, vendor), null));
        }

        /// <summary>
        /// Herstellerspezifisches 16Bit-Kommando zufügen
        /// </summary>
        public bool AddSyrovioCommand(byte highByte, byte lowByte, bool vendor, DaliSequenceReplyEventHandler dlgReply)
        {
            return Add(new DaliSequenceItem(
                new DaliSequenceStep(highByte, lowByte, vendor), dlgReply));
        }

		/// <summary>
		/// Herstellerspezifisches 16Bit-Kommando zufügen
		/// </summary>
		public bool AddSyrovioCommand(byte highByte, byte lowByte, bool vendor, DaliSequenceReplyEventHandler dlgReply, object tag)
		{
			return Add(new DaliSequenceItem(
				new DaliSequenceStep(highByte, lowByte, vendor), dlgReply, tag));
		}
        #endregion

        #region AddRs232Commmands

        /// <summary>
        /// 8-Bit-Kommando zufügen
        /// </summary>
        public bool AddRS232Command(byte dataByte)
        {
            // Builds a 0x48 data step holding the byte after Binary.ReverseByte.
            return Add(new DaliSequenceItem(
                new DaliSequenceStep(dataByte), null));
        }


        #endregion



        #region Antworten

        /// <summary>
        /// Type der Antwort
        /// </summary>
        /// <param name="index">Index der Antwort</param>
        /// <returns>Typ TypeReply</returns>
        public TypeReply GetReplyType(byte index)
        {
            // An index past the end gives Nothing instead of an exception.
            if (this.sequence.Count > index)
            {
                return sequence[index].replyType;
            }
            return TypeReply.Nothing;
        }

        /// <summary>
        /// Wert der Antwort, bei ungültigem Index 0
        /// </summary>
        /// <param name="index">Index der Antwort</param>
        /// <returns>Wert</returns>
        public byte GetReplyValue(byte index)
        {
            // An index past the end gives 0, which looks like a real reply of 0; check
            // GetReplyType to tell them apart.
            if (this.sequence.Count > index)
            {
                return sequence[index].replyValue;
            }
            return 0x00;
        }

        /// <summary>
        /// Ladet 16-Bit-Kommando aus einen der Schritte
        /// </summary>
        /// <param name="index">Index des Schritts</param>
        /// <param name="highByte">oberes Byte</param>
        /// <param name="lowByte">unteres Byte</param>
        /// <returns>false, wenn Kommando nicht 16-Bit</returns>
        public bool GetTwoByteCommand(byte index, ref byte highByte, ref byte lowByte)
        {
            if (this.sequence.Count > index)
            {
                // Only plain two-byte commands match; three-byte, vendor and one-byte steps return
                // false and leave the ref arguments unchanged.
                if (sequence[index].sequenceStep.type == TypeDaliSequenceStepType.Data &&
                    sequence[index].sequenceStep.param_0 == 0x30)
                {
                    highByte = sequence[index].sequenceStep.param_1;
                    lowByte = sequence[index].sequenceStep.param_2;
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region IEnumerable Members
        public IEnumerator GetEnumerator()
        {
            // Recreates the list if it was set to null, since the field is public.
            if (this.sequence == null)
            {
                this.sequence = new List<DaliSequenceItem>();
            }
            return this.sequence.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Erstellt eine zweite Kopie der Sequenz, mit Schritten
        /// </summary>
        /// <returns></returns>
        public DaliSequence MakeCopy()
        {
            // The copy gets the same dlgResult and tag but new items. Each new item has a copied
            // step, and its reply fields and item tag are not carried over. Items go through Add,
            // so the MaxCount limit still holds.
            DaliSequence copy = new DaliSequence();
            copy.priority = this.priority;
            copy.dlgResult = this.dlgResult;
            copy.tag = this.tag;
			DaliSequenceItem copyItem;
			foreach (DaliSequenceItem item in this.sequence)
			{
				copyItem = item.MakeCopy();
				copy.Add(copyItem);
			}
            return copy;
        }

        /// <summary>
        /// Schritt aus der Sequenz ermitteln
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public DaliSequenceStep GetDaliSequenceStep(byte index)
        {
            // Returns null for an index past the end.
            if (index >= this.sequence.Count)
            {
                return null;
            }
            return this.sequence[index].sequenceStep;
        }

        public DaliSequenceItem this[int i]
        {
            get
            {
                // Negative or out-of-range indexes give null rather than an exception.
                if (i < 0)
                {
                    return null;
                }
                if (this.sequence == null)
                {
                    return null;
                }
                if (i >= this.sequence.Count)
                {
                    return null;
                }
                return this.sequence[i];
            }
        }

        /// <summary>
        /// Eine Antwort bekommen.
        /// </summary>
        /// <param name="daliSequenceStep">Einzelne Antwort oder block</param>
        /// <returns>Sequenz zu Ende</returns>
        public bool SetAnswer(DaliSequenceStep daliSequenceStep)
        {
            // Steps of any other type are ignored and give false.
            switch (daliSequenceStep.type)
            {
                case TypeDaliSequenceStepType.Answer:
                    // param_0 holds the index of the answered command; an index past the end is
                    // ignored.
                    if (daliSequenceStep.param_0 < this.sequence.Count)
                    {
                        this.sequence[daliSequenceStep.param_0].SetAnswer(daliSequenceStep);
                        // With three commands, answering index 2 gives 3 >= 3, which fires
                        // dlgResult and returns true. Answers to earlier indexes only fire that
                        // item's callback.
                        if ((daliSequenceStep.param_0+1) >= this.sequence.Count)
                        {
                            try
                            {
                                if (this.dlgResult != null)
                                {
                                    this.dlgResult(daliSequenceStep.port, TypeSequenceResult.Ok, this);
                                }
                            }
                            catch
                            {
                            }
                            return true;
                        }
                    }
                    break;
                case TypeDaliSequenceStepType.AnswerBlock:
                    // param_1 is the first command index and param_0 the number of commands. With
                    // param_1 = 4 and param_0 = 3, items 4, 5 and 6 are set, and each reads its
                    // own two bytes from param_data.
                    for (byte i = daliSequenceStep.param_1; i < (daliSequenceStep.param_1 + daliSequenceStep.param_0); i++)
                    {
                        // Indexes past the last item are skipped.
                        if (i < this.sequence.Count)
                        {
                            this.sequence[i].SetAnswer(i, daliSequenceStep);
                        }
                    }
                    // The sequence counts as finished only once the block reaches the last item.
                    if ((daliSequenceStep.param_1 + daliSequenceStep.param_0) >= this.sequence.Count)
                    {
                        // Exceptions from dlgResult are swallowed, so true still reaches the
                        // caller.
                        try
                        {
                            if (this.dlgResult != null)
                            {
                                this.dlgResult(daliSequenceStep.port, TypeSequenceResult.Ok, this);
                            }
                        }
                        catch
                        {
                        }
                        return true;
                    }
                    break;
            }
            // False means more answers are awaited or the step did not apply to this sequence.
            return false;
        }
    }
}
