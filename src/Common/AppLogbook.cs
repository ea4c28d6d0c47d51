/*
 * Queues log messages from any thread and has one background thread write them to a file and pass
 * them to per-category handlers. Every Log overload builds a Message with its time, category,
 * logging flags, text or object and optional format parameters, and adds it to the queue; adding
 * sets queueEvent, and emptying the queue resets it. ServerRun waits for terminateEvent or
 * queueEvent with a one-second timeout and drains the queue under flushLock through Flush(true);
 * when the wait times out it reopens the file in append mode. Initialize must run before anything
 * reaches the file, because it creates the file, opens the writer and starts the thread. Dispose
 * stops the thread, drains what is left without calling handlers, and flushes and closes the
 * writer.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using Common.Interfaces;
using static Common.Interfaces.LogbookTypes;

namespace Common
{
    public class AppLogbook : IAppLogbook, IDisposable
    {
        /// <summary>
        /// Shared instance, created when the type is first used. Its thread exists from then on but
        /// is started only by Initialize, so messages logged earlier just accumulate in the queue.
        /// </summary>
        public static AppLogbook logbook = new AppLogbook();
        /// <summary>
        /// When a whole interval passes with no signal, ServerRun closes and reopens the writer, so
        /// text written while idle reaches the file at least this often.
        /// </summary>
        private const int TIMEOUT = 1000; // [Millisekunden]
        /// <summary>
        /// Flush indexes raised with (int)message.category, and this constant must stay equal to
        /// the slot of all, the seventh entry of the array at 151.
        /// </summary>
        private const int RAISED_ALL = 6; // Index von "all" in raised

        /// <summary>
        /// ServerRun polls the Terminate flag of this thread once per loop pass, so the thread
        /// stops only after it returns from WaitAny.
        /// </summary>
        private ThreadEx server = null;
        /// <summary>
        /// Only Dispose sets this event, and nothing resets it. Once it is set, every WaitAny
        /// returns 0 at once until the loop sees Terminate.
        /// </summary>
        private ManualResetEvent terminateEvent = new ManualResetEvent(false);
        /// <summary>
        /// A manual-reset event shared with the Queue: it stays signalled for as long as the queue
        /// holds messages, not just for one wake-up.
        /// </summary>
        private ManualResetEvent queueEvent = new ManualResetEvent(false);
        /// <summary>
        /// Null before Initialize and after Dispose. Overloads without a Logging argument check it
        /// to decide whether the FILE flag is included.
        /// </summary>
        private StreamWriter writer = null;
        private string path = null;
        /// <summary>
        /// This is the nested Queue class below, which hides System.Collections.Queue imported by
        /// the using directive.
        /// </summary>
        private Queue queue = null;
        /// <summary>
        /// Makes the draining loops in ServerRun and Dispose exclusive, so the two threads never
        /// dequeue or write to the file at the same time.
        /// </summary>
        private readonly object flushLock = new object();

        /// <summary>
        /// Holds one log call. message is a resource id string, an Exception or any other object;
        /// param is null when no format arguments were given.
        /// </summary>
        private class Message
        {
            public readonly DateTime time;
            public readonly RaiseCategory category;
            public readonly Logging logging;
            public readonly object message;
            public readonly object[] param;

            public Message(DateTime time, RaiseCategory category, Logging logging, object message, object[] param)
            {
                this.time = time;
                this.category = category;
                this.logging = logging;
                this.message = message;
                this.param = param;
            }
        }

        /// <summary>
        /// Enqueue and Dequeue are hidden with new, not overridden, so the locking and event
        /// handling apply only when the methods are called through this type.
        /// </summary>
        private class Queue : Queue<Message>
        {
            private ManualResetEvent queueEvent = null;

            public Queue(ManualResetEvent queueEvent)
            {
                this.queueEvent = queueEvent;
            }

            public new void Enqueue(Message message)
            {
                // The event is set inside the same lock as the add, so a Dequeue that empties the
                // queue and resets the event cannot run between the two steps and leave a message
                // without a signal.
                lock (this)
                {
                    base.Enqueue(message);
                    queueEvent.Set();
                }

                return;
            }

            public new Message Dequeue()
            {
                Message message = null;

                lock (this)
                {
                    // Throws InvalidOperationException on an empty queue, which is why every
                    // caller checks Count first.
                    message = base.Dequeue();
                    // The event is reset only on the last item. With three messages queued it
                    // stays set after the first two dequeues.
                    if (0 == Count)
                    {
                        queueEvent.Reset();
                    }
                }

                return message;
            }
        }

        public AppLogbook()
        {
            queue = new Queue(queueEvent);
            server = new ThreadEx(ServerRun);
        }

        /// <summary>
        /// path is kept because ServerRun reopens the same file on every timeout.
        /// </summary>
        public void Initialize(string path)
        {
            this.path = path;
            // Creates the file or truncates it to zero length, so each run starts with an empty
            // log.
            FileStream stream = new FileStream(path, FileMode.Create);
            stream.Close();

            writer = new StreamWriter(path);
            // 
            // Serverthread starten
            // 
            server.Start();
        }

        /// <summary>
        /// Order matters. Signalling the thread comes first, the remaining messages are drained
        /// next, and the writer is closed last so those messages still reach the file.
        /// </summary>
        public void Dispose()
        {
            // 
            // Gerade laufenden Thread beenden.
            // 
            server.Terminate = true;
            // Wakes the thread from WaitAny at once instead of after up to TIMEOUT.
            terminateEvent.Set();

            // 
            // Restliche Nachrichten rausschreiben
            // 
            lock (flushLock)
            {
                // notify is false, so leftover messages are written to the file but no handler is
                // called during shutdown.
                while (0 < queue.Count)
                {
                    Flush(false);
                }
            }

            // 
            // Dateistream schliessen
            // 
            if (null != writer)
            {
                // writer is cleared before it is closed, so Flush and the Log overloads see null
                // from here on and skip the file.
                StreamWriter writer_tmp = writer;
                writer = null;
                try
                {
                    writer_tmp.Flush();
                }
                finally
                {
                    try
                    {
                        // A failing Close is swallowed so that Dispose does not throw after the
                        // data has been flushed.
                        writer_tmp.Close();
                    }
                    catch (Exception) { /* ignore */ }
                }
            }
        }

        /// <summary>
        /// Culture used to fetch the English text that goes into the file, whatever the current UI
        /// language.
        /// </summary>
        private static CultureInfo english = new CultureInfo("en-us");
        /// <summary>
        /// These fields are null when the array at 151 copies them. Assigning to them later does
        /// not change the array, so handlers take effect only when stored into the raised slots.
        /// </summary>
        private static Raised all = null;
        private static Raised info = null;
        private static Raised warning = null;
        private static Raised error = null;
        private static Raised fatal = null;
        private static Raised none = null;
        private static Raised debug = null;
        /// <summary>
        /// The slots follow the order info 0, warning 1, error 2, fatal 3, none 4, debug 5, all 6,
        /// and a null slot means no handler is called.
        /// </summary>
        public static Raised[] raised = new Raised[] {
            info, warning, error, fatal, none, debug, all };

        /// <summary>
        /// The exception overloads default to ERROR and write only to the file when the writer is
        /// open. The object and string overloads below default to INFO with FILE and LOCALIZE.
        /// </summary>
        public void Log(Exception exc)
        {
            Log(exc, RaiseCategory.ERROR, ((null != writer) ? Logging.FILE : Logging.LOCALIZE));
        }

        public void Log(Exception exc, RaiseCategory category)
        {
            Log(exc, category, ((null != writer) ? Logging.FILE : Logging.LOCALIZE));
        }

        public void Log(Exception exc, Logging logging)
        {
            Log(exc, RaiseCategory.ERROR, logging);
        }

        public void Log(Exception exc, RaiseCategory category, Logging logging)
        {
            // The exception is stored as the message object, and Flush takes its text from
            // Exception.Message.
            queue.Enqueue(new Message(DateTime.Now, category, logging, exc, null));
        }

        public void Log(object obj)
        {
            Log(obj, RaiseCategory.INFO, ((null != writer) ? (Logging.FILE | Logging.LOCALIZE) : Logging.LOCALIZE));
        }

        public void Log(object obj, RaiseCategory category)
        {
            Log(obj, category, ((null != writer) ? (Logging.FILE | Logging.LOCALIZE) : Logging.LOCALIZE));
        }

        public void Log(object obj, Logging logging)
        {
            Log(obj, RaiseCategory.INFO, logging);
        }
        public void Log(object obj, RaiseCategory category, Logging logging)
        {
            queue.Enqueue(new Message(DateTime.Now, category, logging, obj, null));
        }

        public void Log(string id)
        {
            Log(id, RaiseCategory.INFO, ((null != writer) ? (Logging.FILE | Logging.LOCALIZE) : Logging.LOCALIZE));
        }

        public void Log(string id, object[] param)
        {
            Log(id, RaiseCategory.INFO, ((null != writer) ? (Logging.FILE | Logging.LOCALIZE) : Logging.LOCALIZE), param);
        }

        public void Log(string id, RaiseCategory category)
        {
            Log(id, category, ((null != writer) ? (Logging.FILE | Logging.LOCALIZE) : Logging.LOCALIZE));
        }

        public void Log(string id, RaiseCategory category, object[] param)
        {
            Log(id, category, ((null != writer) ? (Logging.FILE | Logging.LOCALIZE) : Logging.LOCALIZE), param);
        }

        public void Log(string id, Logging logging)
        {
            Log(id, RaiseCategory.INFO, logging, null);
        }

        /// <summary>
        /// The caller supplies the timestamp here instead of DateTime.Now, for example for an event
        /// that happened earlier.
        /// </summary>
        public void Log(string id, DateTime time, Logging logging)
        {
            Log(id, time, RaiseCategory.INFO, logging, null);
        }

        public void Log(string id, DateTime time, RaiseCategory category, Logging logging)
        {
            Log(id, time, category, logging, null);
        }

        public void Log(string id, Logging logging, object[] param)
        {
            Log(id, RaiseCategory.INFO, logging, param);
        }

        public void Log(string id, RaiseCategory category, Logging logging)
        {
            queue.Enqueue(new Message(DateTime.Now, category, logging, id, null));
        }

        public void Log(string id, RaiseCategory category, Logging logging, object[] param)
        {
            queue.Enqueue(new Message(DateTime.Now, category, logging, id, param));
        }

        public void Log(string id, DateTime time, RaiseCategory category, Logging logging, object[] param)
        {
            queue.Enqueue(new Message(time, category, logging, id, param));
        }

        /// <summary>
        /// Dequeues one message, so the queue must not be empty. It writes an English line to the
        /// file when FILE is set and, if notify is true, calls the category handler and the all
        /// handler with the English and localized texts.
        /// </summary>
        void Flush(bool notify)
        {
            Message message = queue.Dequeue();
            string prot_file = string.Empty;
            string message_en = string.Empty;
            string message_loc = string.Empty;

            // A string is a resource id, and its localized text comes from Resource.GetString. An
            // exception uses its Message as the English text and the IDS_ExceptionOccurred pattern
            // filled with its type as the localized text. Any other object is used as an id
            // through ToString.
            if (null != message.message as string)
            {
                message_en = message.message as string;
                message_loc = Resource.GetString(message_en);
            }
            else if (null != message.message as Exception)
            {
                message_en = (message.message as Exception).Message;
                message_loc = string.Format(Resource.GetString("IDS_ExceptionOccurred"), message.message.GetType());
            }
            else
            {
                message_en = message.message.ToString();
                message_loc = Resource.GetString(message_en);
            }

            // message_en is looked up in the English resources here, after the localized lookup
            // above.
            message_en = Resource.GetString(message_en, english);

            // Only the FILE bit decides whether a line is written. LOCALIZE does not change
            // anything here and only reaches the handlers.
            if (0 != ((int)message.logging & (int)Logging.FILE))
            {
                // 
                // das Protokoll ist immer in der Druckersprache english
                // 
                string resource_en = message_en;

                if (null != message.param)
                {
                    // The line is the round-trip "o" timestamp, the category name and the text,
                    // separated by semicolons and ended by "\n". For example, text "Port {0} open"
                    // with param {3} ends in ";INFO;Port 3 open".
                    prot_file = string.Format("{0};{1};{2}\n",
                        message.time.ToString("o"),
                        message.category.ToString(),
                        string.Format(resource_en, message.param));
                }
                else
                {
                    prot_file = string.Format("{0};{1};{2}\n",
                        message.time.ToString("o"),
                        message.category.ToString(),
                        resource_en);
                }

                // When the writer is closed, the line is built but dropped.
                if (null != writer)
                {
                    writer.Write(prot_file);
                }
            }

            // Dispose passes false, so handlers run only from the background thread.
            if (notify)
            {
                if (null != raised[(int)message.category])
                {
                    if (null != message.param)
                    {
                        // Parameters are applied only when the English text has a {0}. The
                        // localized text is formatted only if it also has one, so a text with only
                        // {1} stays unformatted.
                        if (message_en.Contains("{0}"))
                        {
                            message_en = string.Format(message_en, message.param);
                            if (message_loc.Contains("{0}"))
                            {
                                message_loc = string.Format(message_loc, message.param);
                            }
                        }
                    }

                    raised[(int)message.category](
                        message.time, message.category, message.logging,
                        message_en,
                        message_loc);
                }

                // The all handler gets the text as left by the category block. Formatting here
                // happens only when that block did not run or left a {0} in the text.
                if (null != raised[RAISED_ALL])
                {
                    if (null != message.param)
                    {
                        if (message_en.Contains("{0}"))
                        {
                            message_en = string.Format(message_en, message.param);
                            if (message_loc.Contains("{0}"))
                            {
                                message_loc = string.Format(message_loc, message.param);
                            }
                        }
                    }

                    raised[RAISED_ALL](
                        message.time, message.category, message.logging, 
                        message_en, 
                        message_loc);
                }
            }
        }

        void ServerRun(object sender)
        {
            while (false == server.Terminate)
            {
                // WaitAny returns the lowest signalled index, so termination wins over pending
                // messages, and Dispose then drains those messages itself.
                WaitHandle[] handle = new WaitHandle[] { terminateEvent, queueEvent };

                switch (WaitHandle.WaitAny(handle, TIMEOUT))
                {
                    case 0: // Signal: terminateEvent
                        {
                        } break;

                    case 1: // Signal: queueEvent
                        {
                            // Drains every message while holding the lock, so Dispose cannot take
                            // messages out in between.
                            lock (flushLock)
                            {
                                while (0 < queue.Count)
                                {
                                    Flush(true);
                                }
                            }
                        } break;

                    case WaitHandle.WaitTimeout:
                        {
                            // Closing flushes the buffered text to disk, and the true argument
                            // reopens the file in append mode so earlier lines are kept.
                            writer.Close();
                            writer = new StreamWriter(path, true);
                        } break;
                }
            }
        }
    }
}
