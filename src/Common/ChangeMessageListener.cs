/*
 * Holds the receivers registered for one source of change messages and delivers messages to them
 * through per-receiver filters. Each receiver is stored with its handler, a filter mode, an
 * optional list of value names and a debug name. SendChangeMessage passes a message, with any
 * messages chained behind it, to each receiver whose filter accepts at least one message of the
 * chain. The instance number, taken from a shared static counter, is what ChangeMessageCenter uses
 * to group queued messages by listener.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Common
{
    public class ChangeMessageListener
    {
        /// <summary>
        /// Unique per instance in creation order; ChangeMessageCenter.Action compares it to decide
        /// which queued messages belong in one batch.
        /// </summary>
        public int number;
        public static int counter = 0;


        protected class ChangeMessageListenerItem
        {
            public string debugReceiverName = null;
            public ChangeMessageEventHandler receiverFunction = null;
            public TypeMessageFilter messageFilter = TypeMessageFilter.All;
            public StringContainer messageFilterList = null;

            public ChangeMessageListenerItem(ChangeMessageEventHandler receiverFunction)
            {
                this.receiverFunction = receiverFunction;
            }

            /// <summary>
            /// A non-null name list switches the mode to OnlyChangeMessageFilterPositiv, so only
            /// ChangeValue messages with a listed or null name pass; without a list everything
            /// passes.
            /// </summary>
            public ChangeMessageListenerItem(ChangeMessageEventHandler receiverFunction, StringContainer messageFilterList, string debugReceiverName)
            {
                this.receiverFunction = receiverFunction;

                if (messageFilterList != null)
                { 
                    messageFilter = TypeMessageFilter.OnlyChangeMessageFilterPositiv;
                    this.messageFilterList = messageFilterList;
                }
                else
                { 
                    messageFilter = TypeMessageFilter.All;
                }

                this.debugReceiverName = debugReceiverName;
            }

            public ChangeMessageListenerItem(ChangeMessageEventHandler receiverFunction, TypeMessageFilter messageFilter, StringContainer messageFilterList, string debugReceiverName)
            {
                this.receiverFunction = receiverFunction;
                this.messageFilter = messageFilter;
                this.messageFilterList = messageFilterList;
                this.debugReceiverName = debugReceiverName;
            }


            /// <summary>
            /// The message is dropped without notice when no handler is set or the filter rejects
            /// every message of the chain.
            /// </summary>
            public void SendMessage(ChangeMessage message)
            {
                if (receiverFunction != null)
                {
                    if (CheckFilter(message))
                    {
                        receiverFunction(message);
                    }
                }
            }

            /// <summary>
            /// A chained batch is accepted as a whole if any single message in it passes, so a
            /// receiver can get messages its filter would reject on their own. The walk ends at a
            /// null link or at a message linked to itself.
            /// </summary>
            public bool CheckFilter(ChangeMessage message)
            {
                ChangeMessage nextMessage = message;

                while (true)
                {
                    if (CheckFilterSingleMessage(nextMessage))
                    { 
                        return true;
                    }

                    if (nextMessage.chain == null)
                    {
                        break;
                    }
                    
                    if (nextMessage == nextMessage.chain)
                    {        
                        break;
                    }

                    nextMessage = nextMessage.chain;
                }

                return false;
            }

            /// <summary>
            /// The two modes without Only pass every message that is not ChangeValue, the two Only
            /// modes reject them. Positiv rejects a ChangeValue whose name is non-null and missing
            /// from the list, Negativ rejects one whose name is in the list; a null name or a null
            /// list passes. OnlyAddRemove passes only AddElement, RemoveElement and ClearContainer,
            /// and any other mode, such as All, passes everything.
            /// </summary>
            public bool CheckFilterSingleMessage(ChangeMessage message)
            {
                switch (messageFilter)
                {
                    case TypeMessageFilter.ChangeMessageFilterPositiv:
                        {
                            if (message.type != TypeMessage.ChangeValue)
                            {
                                return true;
                            }

                            if (messageFilterList != null)
                            {
                                if (message.name != null)
                                {
                                    if (messageFilterList.Exist(message.name) == false)
                                    {
                                        return false;
                                    }
                                }
                            }
                            // Leaving the switch through break means the message passed this
                            // mode's checks and reaches the final return true.
                            break;    
                        }

                    case TypeMessageFilter.ChangeMessageFilterNegativ:
                        {
                            if (message.type != TypeMessage.ChangeValue)
                            {
                                return true;
                            }

                            if (messageFilterList!= null)
                            {
                                if (message.name != null)
                                {
                                    if (messageFilterList.Exist(message.name) == true)
                                    {
                                        return false;
                                    }
                                }
                            }
                            break;    
                        }

                    // Example: with list {'level'}, ChangeValue 'level' passes, ChangeValue
                    // 'fadeTime' is rejected, and AddElement is rejected because it is not a value
                    // change.
                    case TypeMessageFilter.OnlyChangeMessageFilterPositiv:
                        {
                            if (message.type != TypeMessage.ChangeValue)
                            {
                                return false;
                            }

                            if (messageFilterList != null)
                            {
                                if (message.name != null)
                                {
                                    if (messageFilterList.Exist(message.name) == false)
                                    {
                                        return false;
                                    }
                                }
                            }
                            break;    
                        }

                    case TypeMessageFilter.OnlyChangeMessageFilterNegativ:
                        {
                            if (message.type != TypeMessage.ChangeValue)
                            {
                                return false;
                            }

                            if (messageFilterList != null)
                            {
                                if (message.name != null)
                                {
                                    if (messageFilterList.Exist(message.name) == true)
                                    {
                                        return false;
                                    }
                                }
                            }
                            break;    
                        }

                    case TypeMessageFilter.OnlyAddRemove:
                        {
                            if (message.type != TypeMessage.AddElement && 
                                message.type != TypeMessage.RemoveElement &&
                                message.type != TypeMessage.ClearContainer)
                            {
                                return false;
                            }
                            break; 
                        }
                }
   


                return true;
            }

            /// <summary>
            /// Debug text of one receiver: its name, or '?', followed by its filter mode.
            /// </summary>
            public string ToString()
            {
                if (this.debugReceiverName != null)
                {
                    return debugReceiverName + " - " + this.messageFilter.ToString();
                }
                else
                {
                    return "? - " + this.messageFilter.ToString();
                }
            }
        }

        /// <summary>
        /// Created on the first Add; null means no receiver was ever registered, and every reader
        /// checks for that before use.
        /// </summary>
        private List<ChangeMessageListenerItem> list = null;

        public ChangeMessageListener()
        {
            number = counter++;
        }

        /// <summary>
        /// Handlers added through the event get filter All, no name list and no debug name; removal
        /// goes through Remove.
        /// </summary>
        public event ChangeMessageEventHandler OnChangeMessage
        {
            add
            { 
                this.Add(value, TypeMessageFilter.All, null, null);
            }

            remove
            {
                this.Remove(value);   
            }
        }

        public void Add(ChangeMessageEventHandler receiverFunction, TypeMessageFilter messageFilter, StringContainer messageFilterList, string debugReceiverName)
        {
            if (list == null)
            {
                list = new List<ChangeMessageListenerItem>();
            }

            // The same handler may be added more than once; each Add creates a separate entry
            // whose handler is called on its own for every accepted message.
            list.Add(new ChangeMessageListenerItem(receiverFunction, messageFilter, messageFilterList, debugReceiverName));
        }


        /// <summary>
        /// Removes only the first entry whose handler equals the given delegate; delegate equality
        /// compares target and method, so a newly created delegate for the same method and object
        /// still matches. The loop ends right after the removal because the list was changed during
        /// enumeration.
        /// </summary>
        public void Remove(ChangeMessageEventHandler receiverFunction)
        {
            if (list != null)
            {
                foreach (ChangeMessageListenerItem item in list)
                {
                    if (item.receiverFunction == receiverFunction)
                    {
                        list.Remove(item);
                        break;
                    }
                }
            }
        }

        public bool ExistListener()
        {
            if (list != null && list.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True as soon as one receiver's filter accepts the message or any message chained behind
        /// it.
        /// </summary>
        public bool ExistListener(ChangeMessage message)
        {
            if (list != null && list.Count > 0)
            {
                foreach (ChangeMessageListenerItem item in list)
                {
                    if (item.CheckFilter(message))
                    {
                        return true;
                    }
                }
            }

            return false;
        }



        /// <summary>
        /// Sendet die ChangeMessage zum Empfänger
        /// </summary>
        public void SendChangeMessage(ChangeMessage message)
        {
            // Receivers are called in registration order; an exception thrown by one is discarded
            // so the remaining receivers still get the message.
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    try
                    {
                        list[i].SendMessage(message);
                    }
                    #pragma warning disable 0168
                    catch (Exception e)
                    {
                    }
                    #pragma warning restore 0168
                }
            }
        }

        /// <summary>
        /// Comma-separated debug names of all receivers, '?' for unnamed ones, empty when there are
        /// none; the overload below lists only those whose filter accepts the message.
        /// </summary>
        public string GetTargetString()
        {
            StringBuilder sb = new StringBuilder();

            if (list != null)
            {
                foreach (ChangeMessageListenerItem item in list)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(", ");
                    }

                    if (item.debugReceiverName != null)
                    {
                        sb.Append(item.debugReceiverName);
                    }
                    else
                    {
                        sb.Append("?");
                    }
                }
            }

            return sb.ToString();
        }


        public string GetTargetString(ChangeMessage message)
        {
            StringBuilder sb = new StringBuilder();

            if (list != null)
            {
                foreach (ChangeMessageListenerItem item in list)
                {
                    if (item.CheckFilter(message))
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(", ");
                        }


                        if (item.debugReceiverName != null)
                        {
                            sb.Append(item.debugReceiverName);
                        }
                        else
                        {
                            sb.Append("?");
                        }
                    }
                }
            }

            return sb.ToString();
        }


        /// <summary>
        /// Shows the instance number that ChangeMessageCenter uses for batching.
        /// </summary>
        public override string ToString()
        {
            return "List: " + number.ToString();
        }
    }
}
