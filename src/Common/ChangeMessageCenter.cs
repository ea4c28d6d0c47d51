/*
 * Collects change messages in one static queue and delivers them in batches. SendChangeMessage
 * adds a message under the queue lock unless an equal one, by ChangeMessage.Compare, is already
 * waiting. Action repeatedly takes the head message, moves later queued messages for the same
 * listener into its chain, and sends the head to that listener outside the lock. An exception in
 * either method is passed to ProtocolCenter.Add as an error.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Common
{ 
    // Queue, mit einer spezial Funktion ausgestattet.
    // Falls an der Message Queue 'angeklopft' und nicht Thread-safe gearbeitet wird, 
    // wird falsche Hash-Code der ChangeMessageListener verwendet.
    // Für den Test wurde die der ChangeMessageCenter eine externe Queue hinzugefügt.



    public class MessageQueue
    {
        /// <summary>
        /// A List, so that Action can inspect and remove entries in the middle while building
        /// chains.
        /// </summary>
        public List<ChangeMessage> queue = new List<ChangeMessage>();


        public int Count
        {
            get
            {
                return this.queue.Count;
            }
        }

        public void Enqueue(ChangeMessage message)
        {
            this.queue.Add(message);
        }

        /// <summary>
        /// Removes from the front, giving first-in first-out order; returns null when empty.
        /// </summary>
        public ChangeMessage Dequeue()
        {
            if (this.queue.Count > 0)
            {
                ChangeMessage result = this.queue[0];
                this.queue.RemoveAt(0);

                return result;
            }


            return null;
        }

        /// <summary>
        /// Linear scan; true if any waiting message matches by ChangeMessage.Compare, false for a
        /// null message.
        /// </summary>
        public bool ExistMessageContext(ChangeMessage message)
        {
            if (message != null)
            {
                for (int i = 0; i < this.queue.Count; i++)
                {
                    if (this.queue[i].Compare(message))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }



    public class ChangeMessageCenter
    {      
        /// <summary>
        /// Upper bound on messages linked behind one head per round; further messages for the same
        /// listener stay queued for a later round.
        /// </summary>
        public const int maxChainCount = 30;

        private static bool useThread = false;
        private static MessageQueue sendMessageQueue = new MessageQueue();
        private static object sendMessageQueueLocker = new object();





        public static void Action()
        {
            try
            {
                int chainCount = 0;
                // Each pass of the loop sends one head message, so one call delivers at most 50
                // batches; anything left stays queued for the next call.
                int processCounter = 50;             // Notlösung falls sich das Programm verrennt.
                ChangeMessage message = null;

                while (sendMessageQueue.Count != 0 && processCounter > 0)
                {
                    // Alle Synchrone ChangeMessages in einem Paket zueammenstellen und wegschicken.
                    // -> Die Ursprüngliche Message ist in der message.

                    chainCount = 0;

                    
                    // Aus der Queue die Message holen.
                    // Den Monitor bzw. den Lock wird im Message-Center betreut.
                    lock (sendMessageQueueLocker)
                    {
                        message = sendMessageQueue.Dequeue();

                        if (0 != sendMessageQueue.Count)
                        {
                            int y = 0;
                            ChangeMessage lastMessage = message;
                            // Example: queue [A, B, C, D] where A, C and D share listener 1 and B
                            // has listener 2. A is taken; B is skipped and y becomes 1; C is
                            // linked to A and removed; D is linked to C and removed. A goes out
                            // with chainCount 2 and B heads the next pass.
                            while (y < sendMessageQueue.Count)
                            {
                                // Listeners are matched by number, not by reference; y only
                                // advances when nothing is removed, because RemoveAt shifts the
                                // next entry into position y.
                                if (sendMessageQueue.queue[y].changeMessageListener.number == message.changeMessageListener.number)
                                {
                                    if (lastMessage.index != sendMessageQueue.queue[y].index)
                                    {
                                        lastMessage.chain = sendMessageQueue.queue[y];
                                    }

                                    sendMessageQueue.queue.RemoveAt(y);

                                    if (lastMessage.chain != null)
                                    {
                                        lastMessage = lastMessage.chain;

                                        // Clears any link left on the message just appended, so
                                        // the batch ends with it and does not pick up an older
                                        // chain.
                                        if (lastMessage.chain != null)
                                        {
                                            lastMessage.chain = null;
                                        }

                                        chainCount++;
                                        if (chainCount >= maxChainCount)
                                            break;
                                    }
                                }
                                else
                                {
                                    y++;
                                }
                            }
                        }
                    }

                                    
                    if (message != null)
                    {
                        message.chainCount = chainCount;
                        message.SendToTheListener();
                    }

                    processCounter--;
                }
            }
            #pragma warning disable 0168
            catch (Exception e)
            {
                ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.FILE, e);
            }
            #pragma warning restore 0168
        }

            
        public static void SendChangeMessage(ChangeMessage message)
        {
            try
            {
                lock (sendMessageQueueLocker)
                {
                    if (sendMessageQueue.ExistMessageContext(message) == false)
                    {
                        sendMessageQueue.Enqueue(message);

                        // useThread starts false and, being private, is set nowhere else in this
                        // class, so no waiting thread is pulsed here.
                        if (useThread)
                            Monitor.PulseAll(sendMessageQueueLocker);
                    }
                }
            }
            catch (Exception e) 
            { 
                ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.FILE, e);
            }
        }
    }
}
