using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Common.Message
{
    /// <summary>
    /// A named message queue. Instances are shared through a static registry, so every Create with
    /// the same name returns the same object.
    /// </summary>
    public class Queue
    {
        public class Termination : Exception {
        }

        private static object m_queuesLock = new object();
        private static Dictionary<string, Queue> m_queues = new Dictionary<string, Queue>();



        /// <summary>
        /// An existing name makes Add throw an ArgumentException, which is swallowed; the finally
        /// block then returns the instance already registered.
        /// </summary>
        public static Queue Create(string name)
        { 
            Queue result = null;

            try
            {
                lock (Queue.m_queuesLock)
                {
                    Queue.m_queues.Add(name, new Queue(name));
                }
            }
#pragma warning disable 0168
            catch (ArgumentException eAdd)
            { 
            }
#pragma warning restore 0168
            finally
            {
                // This read happens outside the lock, so it can race with Close or Create on other
                // threads.
                result = Queue.m_queues[name];
            }

            return result;
        }

        /// <summary>
        /// Removes the name from the registry only. Holders of the instance can keep using it, and
        /// a later Create makes a new one.
        /// </summary>
        public static void Close(string name)
        {
            try
            {
                lock (Queue.m_queuesLock)
                {
                    Queue.m_queues.Remove(name);
                }
            }
#pragma warning disable 0168
            catch (KeyNotFoundException eRemove)
            { 
            }
#pragma warning restore 0168
        }


        private object m_qLock = new object();
        private EventWaitHandle m_qReadEvent = null;
        private System.Collections.Queue m_qMessages = null;
        /// <summary>
        /// AutoReset: each Terminate call wakes one waiting ReadMessage.
        /// </summary>
        private EventWaitHandle m_qTerminate = new EventWaitHandle(false, EventResetMode.AutoReset);


        private Queue(string name)
        {
            m_qMessages = new System.Collections.Queue();
            // A named system event is created, so the read event is visible to other processes
            // that open the same name.
            m_qReadEvent = new EventWaitHandle(false, EventResetMode.AutoReset, name);
        }

        public void Clear()
        //: message queue is cleared
        {
            lock (m_qLock)
            {
                // discard queued messages
                m_qMessages.Clear();

                // reset all wait handles
                m_qReadEvent.Reset();
                m_qTerminate.Reset();
            }
        }

        public void PostMessage(object message)
        //: message is added to queue
        {
            lock (m_qLock)
            {
                // append message
                m_qMessages.Enqueue(message);

                // set wait handles
                m_qReadEvent.Set();
            }
        }

        public object PollMessage()
        //: if message queue is not empty, message is returned and removed from queue;
        //: else null.
        {
            object result = null;

            lock (m_qLock)
            {
                if (0 < m_qMessages.Count)
                {
                    // dequeue message
                    result = (object)m_qMessages.Dequeue();
                }
            }

            // return result
            return result;
        }

        /// <summary>
        /// Blocks until a message arrives or Terminate is called; termination is returned as a
        /// Termination instance, not thrown.
        /// </summary>
        public object ReadMessage()
        //: if message queue is empty, wait until terminate or message;
        //: if message queue not empty or terminate -> return result
        //: result = null   
        {
            object result = null;
            bool terminate = false;

            while ((null == result) && (!terminate))
            {
                // initialize dequeued message
                result = null;

                try
                {
                    // The count is read outside the lock. If another reader empties the queue
                    // first, Dequeue throws InvalidOperationException, which is caught below so
                    // the loop waits again.
                    if (0 < m_qMessages.Count)
                    {
                        // virtual alert indicating information in queue
                        lock (m_qLock)
                        {
                            result = (object)m_qMessages.Dequeue();
                        }
                    }
                    else
                    {
                        // wait for terminate or read event
                        int wh_number = WaitHandle.WaitAny(new System.Threading.WaitHandle[2] { m_qTerminate, m_qReadEvent });

                        // first signalized wait handle
                        if (0 == wh_number)
                        {
                            // terminate queue
                            terminate = true;
                        }
                    }
                }
#pragma warning disable 0168
                catch (InvalidOperationException eDeq)
                {
                    // empty queue - next loop wait for read event 
                }
#pragma warning restore 0168
            }

            // read queue termination
            if (terminate == true)
            {
                // The exception object is returned as a value; callers must type-check the result
                // to tell termination apart from a message.
                result = new Termination();
            }

            // return result
            return result;
        }

        public void Terminate()
        {
            m_qTerminate.Set();
        }


  
    }
}
