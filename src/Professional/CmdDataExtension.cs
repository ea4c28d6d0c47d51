/*
 * Describes one bus command as a 16- or 24-bit telegram with high, low and optional third byte,
 * send mode, port, repeat flag, reply handler and tag, and sends it through the global data
 * object. Every constructor funnels into Init. The three-byte overloads set bitSize to 24 and the
 * two-byte ones to 16. A non-null tag is wrapped together with the send mode. Send turns the entry
 * into a list of one or two fresh copies and hands it to SendDaliCmdLst.
 */
using System;
using System.Collections.Generic;

namespace Professional {
    /// <summary>
    /// Pairs a caller's tag with the entry's send mode. Init creates one only when a non-null tag
    /// is given.
    /// </summary>
    public class daliCmdEntryData { //extended data class for CmdDataEntry.Tag and sendMode
        public SendMode sendMode;
        public object data;
    }

    public class daliCmdEntry { //extended CmdDataEntry class due to the fact that the SYROVIO adapter does not accept the sendMode as parameter
        public byte highByte;
        public byte lowByte;
        public byte thirdByte;
        /// <summary>
        /// Set only by Init, to 16 or 24. Send checks only whether it equals 16, so any other value
        /// sends three bytes.
        /// </summary>
        public byte bitSize;
        public Boolean twice = false;
        /// <summary>
        /// Holds either null or a daliCmdEntryData wrapper, never the caller's raw object.
        /// </summary>
        public object tag;
        public SendMode sendMode;
        public byte port = (byte)Common.Const.Port_A;
        /// <summary>
        /// No constructor sets this field, so it stays Nothing unless a caller assigns it directly.
        /// </summary>
        public DaliCommunication.TypeDaliEventType eventType = DaliCommunication.TypeDaliEventType.Nothing;
        public DaliCommunication.DaliSequenceReplyEventHandler dlgReply;


        /// <summary>
        /// Defaults to a 16-bit command with both bytes zero, SendMode.None, Port_A, no repeat, no
        /// reply handler and no tag.
        /// </summary>
        public daliCmdEntry() {
            Init(0, 0, 0, 16, SendMode.None, (byte)Common.Const.Port_A, false, null, null);
        }

        public daliCmdEntry(byte parHighByte, byte parLowByte, byte parThirdByte, SendMode parSendMode, byte parPort) {
            Init(parHighByte, parLowByte, parThirdByte, 24, parSendMode, parPort, false, null, null);
        }

        public daliCmdEntry(byte parHighByte, byte parLowByte, byte parThirdByte, SendMode parSendMode, byte parPort, Boolean parTwice)
        {
            Init(parHighByte, parLowByte, parThirdByte, 24, parSendMode, parPort, parTwice, null, null);
        }

        public daliCmdEntry(byte parHighByte, byte parLowByte, byte parThirdByte, SendMode parSendMode, byte parPort, DaliCommunication.DaliSequenceReplyEventHandler parDlgReply) {
            Init(parHighByte, parLowByte, parThirdByte, 24, parSendMode, parPort, false, parDlgReply, null);
        }

        public daliCmdEntry(byte parHighByte, byte parLowByte, byte parThirdByte, SendMode parSendMode, byte parPort, DaliCommunication.DaliSequenceReplyEventHandler parDlgReply, object parTag) {
            Init(parHighByte, parLowByte, parThirdByte, 24, parSendMode, parPort, false, parDlgReply, parTag);
        }

        public daliCmdEntry(byte parHighByte, byte parLowByte, SendMode parSendMode, byte parPort) {
            Init(parHighByte, parLowByte, 0, 16, parSendMode, parPort, false, null, null);
        }

        public daliCmdEntry(byte parHighByte, byte parLowByte, SendMode parSendMode, byte parPort, DaliCommunication.DaliSequenceReplyEventHandler parDlgReply) {
            Init(parHighByte, parLowByte, 0, 16, parSendMode, parPort, false, parDlgReply, null);
        }

        public daliCmdEntry(byte parHighByte, byte parLowByte, SendMode parSendMode, byte parPort, DaliCommunication.DaliSequenceReplyEventHandler parDlgReply, object parTag) {
            Init(parHighByte, parLowByte, 0, 16, parSendMode, parPort, false, parDlgReply, parTag);
        }

        private void Init(byte parHighByte, byte parLowByte, byte parThirdByte, byte parBitSize, SendMode parSendMode, byte parPort, Boolean parTwice, DaliCommunication.DaliSequenceReplyEventHandler parDlgReply, object parTag) {
            highByte = parHighByte;
            lowByte = parLowByte;
            thirdByte = parThirdByte;
            bitSize = parBitSize;
            sendMode = parSendMode;
            dlgReply = parDlgReply;
            twice = parTwice;
            port = parPort;

            // The stored tag also keeps a copy of the send mode, so code that reads only the tag
            // still sees the mode.
            if (parTag != null) {
                daliCmdEntryData ext = new daliCmdEntryData();
                ext.data = parTag;
                ext.sendMode = parSendMode;
                this.tag = ext;
            }
            else {
                this.tag = null;
            }
        }


		/// <summary>
		/// This function constructs a simple command list containing 1 to 2 telegrams.
		/// It will send the same daliCmdEntry (as telegram) again only if "twice==true".
		/// </summary>
		/// <param name="daliUnit">(I) Which device should be sent to.</param>
		public void Send(DaliCommunication.DaliUnit_Base daliUnit) {
            //-----------------------------------------------------------
            // Fill data to "lst" for telegram multi-transmission.
            //-----------------------------------------------------------
            List<daliCmdEntry> lst = new List<daliCmdEntry>();

            // Loops twice when twice is set and once otherwise.
            for (int n = 0; n < (this.twice ? 2 : 1); n++)
            {
                if (this.bitSize == 16) {
                    // The copies are built with constructors that take no reply handler, tag or
                    // repeat flag. The sent telegrams therefore carry none of them, and twice is
                    // false on each copy.
                    lst.Add(new daliCmdEntry(this.highByte, this.lowByte, this.sendMode, this.port));
                }
                else {
                    lst.Add(new daliCmdEntry(this.highByte, this.lowByte, this.thirdByte, this.sendMode, this.port));
                }
            }

            // The entry's port is passed again alongside the list that already holds it in each
            // copy.
            Common.Global.data.SendDaliCmdLst(lst, this.port, true, daliUnit);
        }
    }

}
