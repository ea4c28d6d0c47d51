/*
 * Holds the Relay children of a Professional unit and exchanges text commands for them.
 * SetRelaySize rebuilds the children, named K1 to Kn. Incoming text is routed by its 1-based relay
 * number to the matching relay. Open and Close build "R <n> Off" or "R <n> On" and send it through
 * the adapter of the unit found by xml name.
 */
using System;
using Common;
using DaliCommunication;

namespace DaliUnit.Professional
{
    public class RelaisContainer : Element
    {
        /// <summary>
        /// Shared by both constructors so that the names are set before any relays are added.
        /// </summary>
        public void Init()
        {
            xmlName = "RelayContainer";
            name = "RelayContainer";
        }

        public RelaisContainer()
        {
            Init();
        }

        public RelaisContainer(byte size)
        {
            Init();
            SetRelaySize(size);
        }

        /// <summary>
        /// ToString-Funktion
        /// </summary>
        public override string ToString()
        {
            if (container != null)
            {
                return "Number of relais: " + this.container.Count.ToString();
            }
            else
            {
                return "No relay existing";
            }
        }

        public void SetRelaySize(byte size)
        {
            // Existing relays are cleared first, so a new size replaces the children instead of
            // adding to them.
            if (container != null) ClearContainer();

            for (int i = 0; i < size; i++)
            {
                Relay relay = new Relay();
                // Names are 1-based, so index 0 becomes K1.
                relay.Name = "K" + (i + 1).ToString();
                Add(relay, TypeMessageFilter.All);
            }
        }
        /// <summary>
        /// Aktuellen Zustand erfragen bei der Hardware
        /// </summary>
        public void QueryActualState()
        {
            // container.Count is read without a null check, so the container must already exist.
            for (int i = 0; i < container.Count; i++)
            {
                Relay relay = (Relay)GetElement(i);
                relay.QueryActualState();
            }
        }
        #region Message decoder
        /// <summary>
        /// Gerätemeldungen werden von ausserhalb an das Device bzw. Interface gesendet.
        /// </summary>
        /// <param name="text">Restlicher Nachrichtentext (um die RelaisID von vorn gekürzt)</param>
        public void ProfessionalMessageDecoder(string text)
        {
            // Example: "2 Set State 1" takes "2" as the relay number and hands "Set State 1" to
            // relay K2. A non-numeric first token is ignored.
            string strCmd = StringUtil.StringSpaceCut(ref text);
            if (!StringUtil.IfStringNumericNumber(strCmd)) return;

            byte port = StringUtil.StringToByte(strCmd);
            // Converts the 1-based number to an index. Both 0 and 1 select the first relay, and
            // numbers beyond the relay count are dropped below.
            if (port > 0) port--;

            if (container == null) return;
            if (port >= container.Count) return;

            Relay relay = (Relay)GetElement(port);
            relay.ProfessionalMessageDecoder(text);
        }
        #endregion
        #region Actions
        /// <summary>
        /// Relais öffnen
        /// </summary>
        /// <param name="index">Index des Relais im Container</param>
        public void Open(int index)
        {
            if ((container != null) && (index >= 0) && (index < container.Count))
            {
                // Index 0 sends "R 1 Off". An index outside the container sends nothing.
                SendProfessionalMessage("R " + (index + 1).ToString() + " Off");
            }
        }

        /// <summary>
        /// Relais schliessen
        /// </summary>
        /// <param name="index">Index des Relais im Container</param>
        public void Close(int index)
        {
            if ((container != null) && (index >= 0) && (index < container.Count))
            {
                SendProfessionalMessage("R " + (index + 1).ToString() + " On");
            }
        }
        #endregion
        #region Sende-Funktionen
        /// <summary>
        /// Sendet eine Nachricht an die DALI-Einheit.
        /// </summary>
        public bool SendProfessionalMessage(string text)
        {
            // Returns false in every case, whether or not the text was handed to the adapter, so
            // the result does not show delivery.
            DaliUnit_Professional_4P_4R professional = (DaliUnit_Professional_4P_4R)UserGetElementByXmlName("DaliUnitProfessional_4P_4R");
            if (professional != null)
            {
                if (professional.adapter != null)
                {
                    professional.adapter.SendTextMessage(text);
                }
            }
            return false;
        }
        #endregion
    }
}
