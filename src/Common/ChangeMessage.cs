/*
 * Describes one change notification (value change, added or removed element, cleared container,
 * new order) for a ChangeMessageListener, and lets messages for the same listener be linked into a
 * chain. Each constructor stamps a fresh index from a shared static counter. ChangeMessageCenter
 * queues these messages, drops duplicates with Compare and links same-listener messages through
 * chain before calling SendToTheListener, and receivers then walk that chain.
 */
using System;
using System.Text;

namespace Common
{
    public class ChangeMessage
    {
        /// <summary>
        /// Target of SendToTheListener and part of what Compare checks; no constructor sets it, so
        /// it must be assigned before the message is sent or printed with ToString.
        /// </summary>
        public ChangeMessageListener changeMessageListener;
        public string name;
        public TypeMessage type = TypeMessage.Nothing;
        public Element element = null;      // Wenn das Element entfernt werden soll, gibt es null vor.
        public Element source = null;       // Im ersten Schritt der ChangeMessage der Sender eintragen.
        /// <summary>
        /// Shown in square brackets by ToString, between the source and the targets.
        /// </summary>
        public byte jumps = 0;

        /// <summary>
        /// Set by ChangeMessageCenter.Action; readers stop at null or at a message that links to
        /// itself.
        /// </summary>
        public ChangeMessage chain = null; // Zeiger auf die nächste ChangeMessage;

        /// <summary>
        /// Set by ChangeMessageCenter.Action on the head message to the number of messages linked
        /// behind it, at most maxChainCount.
        /// </summary>
        public int chainCount = 0;
        

        public int index = 0;
        /// <summary>
        /// Shared by all instances; each constructor takes the current value and then increments
        /// it, so indexes rise in creation order. Action compares indexes so that a message is not
        /// linked to itself.
        /// </summary>
        public static int indexCounter = 0;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ChangeMessage()
        {
            index = indexCounter++;
        }


        public ChangeMessage(Element element, TypeMessage type)
        {
            this.element = element;
            this.type = type;
 
            index = indexCounter++;
        }

        public ChangeMessage(Element element, string name)
        {
            this.element = element;
            this.name = name;

            index = indexCounter++;
        }

        public ChangeMessage(Element element, TypeMessage type, string name)
        {
            this.element = element;
            this.type = type;
            this.name = name;

            index = indexCounter++;
        }

        /// <summary>
        /// Copies type, element, name and source but neither the listener nor the chain, so the
        /// copy needs its own changeMessageListener before it is sent.
        /// </summary>
        public ChangeMessage(ChangeMessage message)
        {
            this.type = message.type;
            this.element = message.element;
            this.name = message.name;
            this.source = message.source;
            this.jumps++;

            index = indexCounter++;
        }



       

        /// <summary>
        /// False when no listener is attached; otherwise true only if that listener has at least
        /// one registered receiver.
        /// </summary>
        public bool ExistListener()
        {
            if (this.changeMessageListener != null)
            {
                return this.changeMessageListener.ExistListener();
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Hands this message, together with any messages linked through chain, to the listener,
        /// which offers it to each registered receiver.
        /// </summary>
        public void SendToTheListener()
        {
            this.changeMessageListener.SendChangeMessage(this);
        }
        


        // Vergleicht, ob die Message einen gleichen Inhalt bzw. einen gleichwertigen Inhalt hat.
        // Zurückgegeben wird ein true, falls diese gleiche Message existiert.
        public bool Compare(ChangeMessage message)
        {
            // Example: two ChangeValue messages for the same listener and element match only if
            // their names are equal, so 'level' and 'fadeTime' stay apart; two AddElement messages
            // for the same listener and element match whatever their names. A null argument never
            // matches.
            if (message != null)
            {
                if (message.changeMessageListener == this.changeMessageListener)
                {
                    if (message.type == type)
                    {
                        if (message.element == element)
                        {
                            if (message.type == TypeMessage.ChangeValue)
                            {
                                if (message.name == name)
                                {
                                    return true;        // gleicher Empfänger + gleicher Type + gleiches Element + gleicher Name -> true
                                }
                            }
                            else
                            {
                                return true;        // gleicher Empfänger + gleicher Type + gleiches Element -> true
                            }
                        }
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Example: source named 'Dev1', jumps 0, one receiver named 'Panel' whose filter accepts
        /// the message, type ChangeValue and name 'level' give "Dev1 -&gt; [0] -&gt; Panel -&gt;
        /// ChangeValue: 'level'".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            if (this.source != null)
            {
                sb.Append(this.source.Name);
                sb.Append(" -> [");
            }
            else
            {
                sb.Append("?? -> [");
            }

            sb.Append(this.jumps.ToString());
            sb.Append("] -> ");
            sb.Append(this.changeMessageListener.GetTargetString(this));
            sb.Append(" -> ");
            sb.Append(this.type.ToString());
            switch (this.type)
            {
                case TypeMessage.ChangeValue:
                    // A null name stands for a change of every value; the listener filters let
                    // such messages through.
                    if (this.name == null)
                    {
                        sb.Append(": 'All'");
                    }
                    else
                    {
                        sb.Append(": '");
                        sb.Append(this.name);
                        sb.Append("'");
                    }
                    break;
                case TypeMessage.AddElement:
                    if (this.element != null)
                    {
                        sb.Append(": ");
                        sb.Append(this.element.ToString());
                    }
                    break;
            }

            return sb.ToString();
        }



        public void DebugOut(string optionInfo)
        {
            StringBuilder sb = new StringBuilder();

            if (optionInfo != null)
            {
                sb.Append(optionInfo);
                sb.Append(" -> ");
      
            }

            switch (this.type)
            { 
                case TypeMessage.ChangeValue:
                    if (element != null)
                        sb.Append("Change: " + name + " (" + element.ToString() + ")");
                    else
                        sb.Append("Change: " + name);
                    break;
                case TypeMessage.AddElement:
                    sb.Append("Add: (" + element.ToString() + ")");
                    break;
                case TypeMessage.RemoveElement:
                    sb.Append("Remove: (" + element.ToString() + ")");
                    break;
                case TypeMessage.ClearContainer:
                    sb.Append("Clear Container");
                    break;
                case TypeMessage.ChangeOrder:
                    sb.Append("Change Order");
                    break;
            }

       }

        
    }
}
