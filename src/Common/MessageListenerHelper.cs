/*
 * Connects a handler to the change messages of one or more elements, optionally running it on the
 * thread of a Windows Forms control. Connect registers the helper's own ChangeMessageEventHandler
 * with the element's listener using the helper's filter settings. When a batch arrives, the call
 * is moved to the control's thread if needed and each message of the chain is passed to the
 * wrapped handler, skipping one that equals its predecessor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace Common
{
    public class MessageListenerHelper
    {
        private delegate void TypeDlgChangeMessageEventHandler(ChangeMessage message);
 
        private System.Windows.Forms.Control userControl;
        public string diagnosticName = null;
        private ChangeMessageEventHandler messageHandler = null;
        public bool flagDiagnostic = false;
        /// <summary>
        /// When true, every chained message is handed on, even if it equals the one before it.
        /// </summary>
        public bool flagDisableOptimation = false;

        private Element connectElement = null;
        public TypeMessageFilter messageFilter = TypeMessageFilter.All;
        /// <summary>
        /// Filter mode and name list are read when Connect runs; changing them later does not alter
        /// registrations already made.
        /// </summary>
        public StringContainer messageFilterList = null;

        public MessageListenerHelper(ChangeMessageEventHandler messageHandler)
        { 
            this.messageHandler = messageHandler;
        }

        public MessageListenerHelper(System.Windows.Forms.Control control, ChangeMessageEventHandler messageHandler)
        {
            userControl = control;
            this.messageHandler = messageHandler;
        }

        public MessageListenerHelper(System.Windows.Forms.Control control, ChangeMessageEventHandler messageHandler, string diagnosticName)
        { 
            userControl = control;
            this.messageHandler = messageHandler;

            this.diagnosticName = diagnosticName;
        }

        public MessageListenerHelper(System.Windows.Forms.Control control, ChangeMessageEventHandler messageHandler, string diagnosticName, bool flagDisableOptimation)
        {
            userControl = control;
            this.messageHandler = messageHandler;

            this.diagnosticName = diagnosticName;
            this.flagDisableOptimation = flagDisableOptimation;
        }

        public MessageListenerHelper(System.Windows.Forms.Control control, ChangeMessageEventHandler messageHandler, TypeMessageFilter messageFilter, StringContainer messageFilterList, string diagnosticName)
        {
            userControl = control;
            this.messageHandler = messageHandler;

            this.messageFilter = messageFilter;
            this.messageFilterList = messageFilterList;

            this.diagnosticName = diagnosticName;
        }

        public MessageListenerHelper(System.Windows.Forms.Control control, ChangeMessageEventHandler messageHandler, bool flagDisableOptimation)
        {
            userControl = control;
            this.messageHandler = messageHandler;
            this.flagDisableOptimation = flagDisableOptimation;
        }

        /// <summary>
        /// Keeps at most one element connected: the previous one is disconnected first, and passing
        /// null only disconnects.
        /// </summary>
        public void SingleConnect(Element element)
        {
            if (connectElement != null)
            {
                Disconnect(connectElement);
                connectElement = null;
            }

            if (element != null)
            {
                Connect(element);
                connectElement = element;
            }
        }

        public void Disconnect()
        {
            if (connectElement != null)
            {
                Disconnect(connectElement);
                connectElement = null;
            }
        }

        public void Connect(Element element)
        {
            if (element != null)
            { 
                // Each call adds a new receiver entry, so connecting the same element twice makes
                // the handler run twice per message.
                element.changeMessageListener.Add(new ChangeMessageEventHandler(ChangeMessageEventHandler), messageFilter, messageFilterList, diagnosticName);
            }
        }

        public void Disconnect(Element element)
        {
            if (element != null)
            {
                // A new delegate to the same method of this helper equals the registered one, so
                // the entry added by Connect is found and removed.
                element.changeMessageListener.Remove(new ChangeMessageEventHandler(ChangeMessageEventHandler));
            }
        }


        public void ChangeMessageEventHandler(ChangeMessage message)
        {
            // Without a control, or when already on its thread, the messages are handled directly
            // on the calling thread.
            if (userControl != null && userControl.InvokeRequired == true)
            {
                try
                {
                    TypeDlgChangeMessageEventHandler d = new TypeDlgChangeMessageEventHandler(DlgChangeMessageEventHandler);
        
                    // Invoke waits until the control's thread has run the handler; any exception
                    // raised there is discarded.
                    userControl.Invoke(d, new object[] { message });
                }
                #pragma warning disable 0168
                catch (Exception e)
                {
                    // Do nothing
                }
                #pragma warning restore 0168
            }
            else
            {
                DlgChangeMessageEventHandler(message);
            }
        }


        private void DlgChangeMessageEventHandler(ChangeMessage message)
        {
            ChangeMessage nextMessage = message;
            ChangeMessage lastMessage = null;

            while (true)
            {
                if (flagDiagnostic == true)
                {
                    nextMessage.DebugOut(diagnosticName);
                }

                // Compared with the previous message, null on the first pass, so the first message
                // is always handled and only back-to-back equal ones are skipped: ChangeValue
                // 'level', 'level', 'fadeTime' calls the handler for 'level' and 'fadeTime'.
                // Messages the filter would reject alone can still arrive, because the filter
                // accepted the chain as a whole.
                if (flagDisableOptimation == true || nextMessage.Compare(lastMessage) == false)
                {
                    if (messageHandler != null)
                    {
                        messageHandler(nextMessage);
                    }
                }

                if (nextMessage.chain == null)
                {
                    return;
                }

                lastMessage = nextMessage;

                // Stops on a self-link so that a message chained to itself does not loop forever.
                if (nextMessage == nextMessage.chain)
                {
                    return;
                }

                nextMessage = nextMessage.chain;
            }
        }

        /// <summary>
        /// Diagnostic name first, then the control's text form, else '???'.
        /// </summary>
        public override string ToString()
        {
            if (diagnosticName != null)
            {
                return diagnosticName;
            }
            else
            {
                if (userControl != null)
                { 
                    return userControl.ToString();
                }
            }

            return "???";
        }
    }
}
