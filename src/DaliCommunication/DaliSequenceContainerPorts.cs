using System;
using System.Collections.Generic;
using Common;

namespace DaliCommunication
{
    /// <summary>
    /// container for many DaliSequenceConntainer for all interface ports which are availiable
    /// </summary>
    public class DaliSequenceContainerPorts
    {

        /// <summary>
        /// number of dali-interface-ports
        /// </summary>
        public byte Count
        {
            // Truncated to byte. More than 255 ports would wrap around.
            get { return (byte)list.Count; }
        }

        /// <summary>
        /// list for DaliSequenceConntainer
        /// </summary>
        public List<DaliSequenceContainer> list = new List<DaliSequenceContainer>();

        /// <summary>
        /// AND over all channel results. It starts true per send, and any failing channel clears
        /// it.
        /// </summary>
        private bool flagSendResult = false;
        private SendResultEventHandler dlgResult = null;

        /// <summary>
        /// all existing interface ports
        /// </summary>
        private DaliPortContainer daliPortContainer = null;

        /// <summary>
        /// number of started channels for send
        /// </summary>
        private byte startSendChannels = 0;


        /// <summary>
        /// constructor of container for all command sequences 
        /// for all corresponding interface port numbers 0 .. portCount-1
        /// </summary>
        /// <param name="portCount">number of interface ports</param>
        public DaliSequenceContainerPorts(byte portCount)
        {
            // add DaliSequenceContainer
            for (byte i=0; i<portCount; i++)
            {
                // The list index equals the port number. AddSequence depends on this to find the
                // container by port.
                DaliSequenceContainer containerPort = new DaliSequenceContainer(i);
                list.Add(containerPort);
            }
        }

        /// <summary>
        /// add an dali command sequence to the container
        /// </summary>
        /// <param name="sequence">the sequence</param>
        /// <param name="port">corresponding number of that interface port which to send to</param>
        /// <returns>true= o.k.</returns>
        public bool AddSequence(DaliSequence sequence, byte port)
        {
            // Ports outside 0 .. Count-1 are rejected with false.
            if (port < list.Count)
            {
                return list[port].Add(sequence);
            }
            return false;
        }


        /// <summary>
        /// capture dali command sequences in actual data-to-send-list of element and its subordinated
        /// </summary>
        /// <param name="element">parent element of which and its subordinated the send-data list is taken</param>
        /// <param name="sendList">dataitems to send, 
        /// if null than the senddata list of element and/or its subordinated elements is taken</param>
        /// <param name="flagReset">true= send a reset-command before sending</param>
        /// <returns></returns>
        /// <summary>
        /// The element's own send lists, with no reset; a reset sequence is added separately.
        /// </summary>
        public bool CaptureSequences(Element element)
        {
            return CaptureSequences(element, null, false);
        }

        public bool CaptureSequences(Element element, DataItemDiscriptorList sendList, bool flagReset)
        {
            // Every port container gets the whole element tree. Each element decides which
            // sequences go to this container.
            bool ok = true;

            foreach(DaliSequenceContainer container in list)
            {
                if (!container.CaptureSequences(element, sendList, flagReset))
                {
                    ok = false;
                }
            }
            return ok;
        }

        public bool CaptureSequences(Element element, DataItemDiscriptorList sendList, bool flagReset,
            bool flagReplacePortAddress, byte replacePort, byte replaceAddress)
        {
            bool ok = true;

            foreach (DaliSequenceContainer container in list)
            {
                if (!container.CaptureSequences(element, sendList, 
                    flagReset, flagReplacePortAddress, replacePort, replaceAddress))
                {
                    ok = false;
                }
            }
            return ok;
        }

        /// <summary>
        /// mske preparing to ready-state (no command sequence sent)
        /// </summary>
        /// <param name="daliPortContainer">all existing interface ports</param>
        /// <param name="progress">progress window where progress is showed</param>
        /// <param name="progressChannel">lowest number of the progress channel, 
        /// every send channel needs an own increasing number</param>
        /// <param name="dlgResult">callback after sending has finished</param>
        /// <returns>true if o.k.</returns>
        public bool MakeSendReady(DaliPortContainer daliPortContainer, Progress progress, byte progressChannel,
            SendResultEventHandler dlgResult)
        {
            bool ok = true;

            // set sendContainer
            this.daliPortContainer = daliPortContainer;

            // test
            if (this.daliPortContainer == null ||
                startSendChannels > 0) // no protection against sending twice
            {
                return false;
            }

            // return callback handler
            this.dlgResult = dlgResult;
            flagSendResult = true; // true = send o.k.

            byte i = 0; // counter for send channels
            
            // start sending
            foreach (DaliSequenceContainer container in list)
            {
                // Only successful channels take a progress number, so the numbers stay gapless.
                // Example: base 2 with ports 0 and 2 ready gives 2 and 3.
                if (container.MakeSendReady(daliPortContainer, progress, (byte)(progressChannel + i), 
                    new SendResultEventHandler(this.SendResult)))
                {
                    i++;
                }
                else
                {
                    ok = false;
                }
            }

            return ok;
        }


        /// <summary>
        /// start send preparing
        /// </summary>
        /// <returns>true if o.k.</returns>
        public bool StartReadySending()
        {
            // Call after MakeSendReady. Ports with nothing to send report false here, so the
            // method returns false even if the others started.
            bool flagError = false; // flag for error while sending over channels

            foreach (DaliSequenceContainer container in list)
            {
                if(container.StartReadySending())
                {
                    // Counted only when the first send starts. The combined result waits for
                    // exactly this many SendResult calls.
                    startSendChannels++;
                }
                else
                {
                    flagError = true;
                }
            }

            return !flagError;
        }

        /// <summary>
        /// send all dali command sequences in list of all corresponding interface ports
        /// </summary>
        /// <param name="daliPortContainer">all existing interface ports</param>
        /// <param name="progress">progress window where progress is showed</param>
        /// <param name="progressChannel">lowest number of the progress channel, 
        /// every send channel needs an own increasing number</param>
        /// <param name="dlgResult">callback after sending has finished</param>
        /// <returns>true if o.k.</returns>
        public bool Send(DaliPortContainer daliPortContainer, Progress progress, byte progressChannel,
            SendResultEventHandler dlgResult)
        {
            bool ok = true;

            // set sendContainer
            this.daliPortContainer = daliPortContainer;

            // test
            if (this.daliPortContainer == null ||
                startSendChannels > 0) // no protection against sending twice
            {
                return false;
            }

            // return callback handler
            this.dlgResult = dlgResult;
            flagSendResult = true; // true = send o.k.

            // start sending
            foreach (DaliSequenceContainer container in list)
            {
                // The channel number is base plus the channels already started, so each started
                // port gets its own progress row.
                if (container.Send(daliPortContainer, progress, (byte)(progressChannel + startSendChannels),
                    new SendResultEventHandler(this.SendResult)))
                {
                    startSendChannels++;
                }
                else
                {
                    ok = false;
                }
            }

            return ok;
        }

        /// <summary>
        /// send all dali command sequences in list of all corresponding interface ports
        /// </summary>
        /// <param name="daliPortContainer">all existing interface ports</param>
        /// <returns>true if o.k.</returns>
        public bool Send(DaliPortContainer daliPortContainer)
        {
            return Send(daliPortContainer, null, 0, null);
        }


        /// <summary>
        /// evaluate return of single sending channels
        /// </summary>
        /// <param name="ok">true = sending o.k.</param>
        /// <param name="error">reason for failure</param>
        public void SendResult(bool ok, TypeSequenceResult error)
        {
            // Calls when no channel is counted are ignored, so a stray result cannot underflow the
            // counter.
            if (startSendChannels > 0)
            {
                // count successfully returned sending channels
                startSendChannels--;

                // if one error occurrs with one channel
                if (!ok)
                {
                    flagSendResult = false; // no return true at whole sending
                }

                // If a channel reports before the other channels are started, the counter can
                // reach 0 early. The combined result would then be sent too soon.
                if (startSendChannels == 0) // at last channel
                {
                    // return at last
                    if (dlgResult != null)
                    {
                        if (flagSendResult)
                        {
                            dlgResult(true, TypeSequenceResult.Ok);
                        }
                        else
                        {
                            dlgResult(false, TypeSequenceResult.UnknownError);
                        }
                    }
                }
            }
        }
    }
}
