using System;
using System.Collections.Generic;
using Common;

namespace DaliCommunication
{
    /// <summary>
    /// Container for all command sequences for a special interface port
    /// </summary>
    public class DaliSequenceContainer
    {
        #region progress
        private Progress progress;
        private byte progressChannel;
        #endregion

        /// <summary>
        /// Container for all command sequences
        /// </summary>
        public List<DaliSequence> container = new List<DaliSequence>();

        /// <summary>
        /// data to send list
        /// </summary>
        protected DataItemDiscriptorList list = null;

        /// index in data to send list
        private int itemIndex = 0;

        /// <summary>
        /// callback after sending is finished and its result
        /// </summary>
        private SendResultEventHandler dlgResult = null;

        /// <summary>
        /// The connected dali interface-unit which will send the command sequences
        /// </summary>
        private DaliPort daliPort = null;

        /// <summary>
        /// Index of the sequence being sent. It stays 0 until the first sequence succeeds, so a
        /// value above 0 means a send is running. Finished() sets it back to 0.
        /// </summary>
        private int sendIndex = 0;

        /// <summary>
        /// CancelProgress- delegate
        /// </summary>
        public CancelProgressEventHandler dlgCancelProgressEventHandler = null;

        /// <summary>
        /// cancel-flag for sending abort
        /// </summary>
        private bool flagCancel = false;

        /// <summary>
        /// send preparing is ready
        /// </summary>
        private bool sendingIsReady = false;


        /// <summary>
        /// Stored by CaptureSequences. Nothing else in this class reads it.
        /// </summary>
        protected bool flagReset = false;

        /// <summary>
        /// reset-flag = if true container contains reset-command
        /// </summary>
        public bool FlagReset
        {
            get { return flagReset; }
            set { flagReset = value; }
        }

        /// <summary>
        /// sending interface port
        /// </summary>
        protected int port = 0;
        public int Port
        {
            get { return port; }
        }

        /// <summary>
        /// constructor fpr container
        /// </summary>
        /// <param name="port">sending interface port</param>
        public DaliSequenceContainer(byte port)
        {
            this.port = port;
        }

        /// <summary>
        /// add dali command sequence
        /// </summary>
        /// <param name="daliSequence">the sequence</param>
        /// <returns>true = ok</returns>
        public bool Add(DaliSequence daliSequence)
        {
            container.Add(daliSequence);
            return true;
        }

        /// <summary>
        /// Name of the data item at itemIndex, or "" when there is no list or the index is -1 or
        /// past the end. This happens between elements during capture.
        /// </summary>
        public string GetItemName()
        {
            if (list != null && itemIndex >= 0)
            {
                if (itemIndex < list.Count)
                {
                    return list.list[itemIndex].Name;
                }
            }
            return "";
        }


        /// <summary>
        /// capture dali command sequences in actual data-to-send-list of element and its subordinated
        /// </summary>
        /// <param name="element">parent element of which and its subordinated the send-data list is taken</param>
        /// <param name="sendList">dataitems to send, 
        /// if null than the senddata list of element and/or its subordinated elements is taken</param>
        /// <param name="flagReset">true= send a reset-command before sending</param>
        /// <returns></returns>
        public bool CaptureSequences(Element element, DataItemDiscriptorList sendList, bool flagReset)
        {
            return CaptureSequences(element, sendList, flagReset, false, 0, 0);
        }

        /// <summary>
        /// Walks element and all its sub-elements through ElementListChain. Each element appends
        /// its sequences to this container through AddSendSequence. Returns false only when the
        /// root alone has an empty send list. Reaching the end of the chain returns true.
        /// </summary>
        public bool CaptureSequences(Element element, DataItemDiscriptorList sendList, bool flagReset,
            bool flagReplacePortAddress, byte replacePort, byte replaceAddress)
        {
            ElementListChain chain = new ElementListChain(element);
            bool flagOnlyOneElement = false;
            this.flagReset = flagReset;

            // A null sendList means each element's own send list is fetched. flagOnlyOneElement
            // then forces a fresh fetch for every element, not reuse of the first one.
            list = sendList;
            if (list == null)
            {
                flagOnlyOneElement = true;
            }

            // -1 marks "start of a new element": the next loop pass fetches that element's list
            // before adding sequences.
            itemIndex = -1; // reset first Element

            while (true)
            {
                if (itemIndex == -1)
                {
                    // Pure containers carry no data of their own. Step down into them, or back up
                    // when they are empty, without adding anything.
                    if (chain.ActualElement.IsOnlyContainer)
                    {
                        if (!chain.ActualChainItem.Down())
                        {
                            if (!chain.ActualChainItem.Up())
                            {
                                // finish
                                return true; // no error
                            }
                            // The chain moved to another element, so the loop restarts with
                            // itemIndex still -1.
                            continue;
                        }
                    }

                    // next dataitemlist to capture
                    if (flagOnlyOneElement)
                    {
                        list = null; // break chain
                    }
                    if (list == null)
                    {
                        list = chain.ActualElement.GetSendDiscriptorList(null, flagReset);
                        // An empty list on a non-root element is not an error. itemIndex is set to
                        // 0 and the bound check below ends that element after one AddSendSequence
                        // call.
                        if (list == null || list.Count == 0)
                        {
                            if (chain.ActualChainItem.IsOnlyRoot())
                            {
                                return false;
                            }
                        }
                        itemIndex = 0;
                    }
                }

                // The result is ignored, so a failing element does not stop the capture.
                bool ok = chain.ActualElement.AddSendSequence(this, flagReplacePortAddress, replacePort, replaceAddress);

                itemIndex++;

                // Leaving an element: go down to its children first. If there are none, go up.
                // Then go up again when the parent's children are all seen, so no element is
                // visited twice.
                if (list == null || itemIndex >= list.Count)
                {
                    // end of dataitemlist-part
                    if (!chain.ActualChainItem.Down())
                    {
                        if (!chain.ActualChainItem.Up())
                        {
                            // finish
                            return true; // no error
                        }
                        if (chain.ActualChainItem.SeenAllSubElements()) // all subelements are seen?
                        {
                            if (!chain.ActualChainItem.Up())
                            {
                                // finish
                                return true; // no error
                            }
                        }
                    }
                    itemIndex = -1; // reset next Element
                }
            }

        }

        /// <summary>
        /// make preparing to ready-state (no command sequence sent)
        /// </summary>
        /// <param name="daliPortContainer"></param>
        /// <param name="progress">progress window where progress is showed</param>
        /// <param name="progressChannel">number of the progress channel</param>
        /// <param name="dlgResult">callback after sending is finished and its result</param>
        /// <returns></returns>
        public bool MakeSendReady(DaliPortContainer daliPortContainer, Progress progress, byte progressChannel, 
            SendResultEventHandler dlgResult)
        {
            // Refuse while a send is running (sendIndex > 0) and when there is nothing to send.
            // With an empty container no result callback would ever arrive.
            if (sendIndex > 0 || container.Count == 0)
            {
                return false;
            }

            // The port number picks the interface unit. An unknown port returns false and nothing
            // is registered.
            daliPort = (DaliPort)daliPortContainer.GetElement(port);
            if (daliPort != null)
            {
                this.dlgResult = dlgResult;
                this.progress = progress;
                this.progressChannel = progressChannel;
                flagCancel = false;

                if (this.progress != null)
                {
                    // register dlgCancelProgressEventHandler
                    if (dlgCancelProgressEventHandler == null)
                    {
                        // One delegate is created once and reused. Finished() can then unsubscribe
                        // it with -= because the instance is the same one.
                        dlgCancelProgressEventHandler = new CancelProgressEventHandler(this.CancelProgress);
                    }
                    this.progress.OnCancelProgress += dlgCancelProgressEventHandler;

                    // Grow the progress window so that this channel index exists. Example: channel
                    // 3 with Size 2 makes Size 4.
                    if (!(this.progress.Size > this.progressChannel))
                    {
                        this.progress.Size = (byte)(this.progressChannel + 1);
                    }

                    progress.SetStepCount(this.progressChannel, (uint)container.Count);
                }

                // start sending
                sendingIsReady = true;
                return true;
            }
            return false;
        }


        /// <summary>
        /// start preparing
        /// </summary>
        /// <returns>true if o.k.</returns>
        public bool StartReadySending()
        {
            // Sends only the first sequence. Later ones follow from DaliSequenceResultHandler.
            // sendingIsReady is cleared first, so a second call without MakeSendReady returns
            // false.
            if (sendIndex > 0 || container.Count == 0)
            {
                return false;
            }

            if(sendingIsReady)
            {
                sendingIsReady = false;

                DaliSequence sequence = container[sendIndex];
                sequence.dlgResult = new DaliSequenceResultEventHandler(this.DaliSequenceResultHandler);

                return daliPort.SendSequence(sequence);
            }
            return false;
        }

        /// <summary>
        /// Sending all sequences of container on corresponding interface port across
        /// </summary>
        /// <param name="daliPortContainer">all existing interface ports to search for the corresponding port in the container for sending</param>
        /// <param name="progress">progress window where progress is showed; set progress = null if 
        /// no progress reaction is wished</param>
        /// <param name="progressChannel">channel for the use in progress-window</param>
        /// <param name="dlgResult">callback after sending is finished and its result</param>
        /// <returns>true if o.k.</returns>
        public bool Send(DaliPortContainer daliPortContainer, Progress progress, byte progressChannel,
            SendResultEventHandler dlgResult)
        {
            // Same preparation as MakeSendReady, but the first sequence is sent at once. The rest
            // are chained through the result callback.
            if (sendIndex > 0 || container.Count == 0)
            {
                return false;
            }

            // set sendContainer
            daliPort = (DaliPort)daliPortContainer.GetElement(port);
            if (daliPort != null)
            {
                this.dlgResult = dlgResult;
                this.progress = progress;
                this.progressChannel = progressChannel;
                flagCancel = false;

                if (this.progress != null)
                {
                    // register dlgCancelProgressEventHandler
                    if (dlgCancelProgressEventHandler == null)
                    {
                        dlgCancelProgressEventHandler = new CancelProgressEventHandler(this.CancelProgress);
                    }
                    this.progress.OnCancelProgress += dlgCancelProgressEventHandler;

                    if (!(this.progress.Size > this.progressChannel))
                    {
                        this.progress.Size = (byte)(this.progressChannel + 1);
                    }

                    progress.SetStepCount(this.progressChannel, (uint)container.Count);
                }

                // start sending
                DaliSequence sequence = container[sendIndex];
                sequence.dlgResult = new DaliSequenceResultEventHandler(this.DaliSequenceResultHandler);
                // A false return here only reports the first send. Finished() is not called, so
                // the result callback does not fire for this failure.
                return daliPort.SendSequence(sequence);
            }
            return false;
        }


        /// <summary>
        /// call back handler for one sequence-send-result
        /// </summary>
        /// <param name="port">interface port which the sequence is sent to</param>
        /// <param name="result">result of send</param>
        /// <param name="s">sent sequence</param>
        public void DaliSequenceResultHandler(byte port, TypeSequenceResult result, DaliSequence s)
        {
            // Called once per sent sequence. It sends the next one, or reports through Finished():
            // success after the last one, failure on a bad result, on a failed send or after a
            // cancel.
            bool flagSendOk = false;

            // cancel
            if (flagCancel)
            {
                // Cancel by flag takes effect only here, after the running sequence has returned
                // its result.
                Finished(false, TypeSequenceResult.UnknownError);
                return;
            }

            // result check
            if (result == TypeSequenceResult.Ok)
            {
                // next sending
                flagSendOk = true;

                sendIndex++; // next Index

                // progress show
                if (progress != null)
                {
                    // Progress counts finished sequences. Example: 3 of 5 done sets step 3.
                    progress.SetStep(progressChannel, (uint)sendIndex);
                }

                if (sendIndex < container.Count)
                {
                    // next sending
                    DaliSequence sequence = container[sendIndex];
                    sequence.dlgResult = new DaliSequenceResultEventHandler(this.DaliSequenceResultHandler);
                    flagSendOk = daliPort.SendSequence(sequence);
                }
                else
                {
                    // o.k.- ready send
                    Finished(true, TypeSequenceResult.Ok);
                }
            }

            // if several sequences after each other have to sent
            if (!flagSendOk)
            {
                Finished(false, TypeSequenceResult.UnknownError);
            }
        }

        /// <summary>
        /// handling at finish of sending
        /// </summary>
        /// <param name="ok">true = sending o.k</param>
        /// <param name="error">rezult of sending</param>
        private void Finished(bool ok, TypeSequenceResult error)
        {
            // The result callback runs before the progress channel is closed and before sendIndex
            // is reset. During the callback, the container still looks busy.
            if (dlgResult != null)
            {
                dlgResult(ok, error);
            }

            // This undoes the subscription made in Send/MakeSendReady, so repeated sends do not
            // stack handlers on the progress window.
            if (progress != null && dlgCancelProgressEventHandler != null)
            {
                progress.SetStepFinished(progressChannel);
                progress.OnCancelProgress -= dlgCancelProgressEventHandler;
            }

            sendIndex = 0;
        }

        /// <summary>
        /// cancellation of sending
        /// </summary>
        /// <param name="inAnyCase">true = finally break off anyway 
        /// false= break off after actual send</param>
        public void CancelProgress(bool inAnyCase)
        {
            // cancel
            if (inAnyCase)
            {
                // An immediate cancel reports failure right away. A result that arrives later for
                // the running sequence still reaches DaliSequenceResultHandler, which then sends
                // nothing more and, with the callback cleared, reports nothing again.
                flagCancel = true;
                Finished(false, TypeSequenceResult.UnknownError);
                if (flagCancel)
                {
                    dlgResult = null;
                }
            }
            else
            {
                flagCancel = true;
            }
        }
    }
}
