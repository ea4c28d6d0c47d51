using System;

using Common;
using SYROVIO.LMS.Localization;

namespace DaliUnit.Professional
{
    public class Relay : ElementDataItems
    {
        public ValidBool state;

        /// <summary>
        /// Einmalige Erstellung der DataItemListe.
        /// </summary>
        public static void InitClass()
        {
            // The descriptor list is shared by all relays and is built only once.
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();
                dataItemList.list.Add(new DataItemDiscriptor("state"));
            }
        }

        static DataItemDiscriptorList dataItemList = null;


        /// <summary>
        /// Konstruktor
        /// </summary>
        public Relay()
        {
            // Liste initialisieren
            if (dataItemList == null)
            {
                InitClass();
            }

            xmlName = "Relay";
            name = "Relay";

            //Variablen
            state = new ValidBool(dataItemList.GetDataItemByName("state"), this);
            dataItems.Add(state);
        }
        
        
        /// <summary>
        /// Fügt die aktuelle Dataitem-Liste zur übergebene übergebene hinzu (Rekursiv)
        /// </summary>
        /// <param name="list">Liste, die erweitert wird</param>
        /// <param name="onlyDefault">Nur Prüfung auf Default-Variablen?</param>
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            //Objekt-Variablen
            if ((deep <= deepMax) && (deep > 0))
            {
                list.AddList(dataItemList);
            }

            //Wichtig: Funktion der Basisklasse aufrufen!!!
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        /// <summary>
        /// Wirklicher Inhalt des Objektes für ein bestimmtes Datenfeld
        /// </summary>
        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            switch (discriptor.Name)
            {
                case "state":
                    return new StringObject(this.ToString());
            } // switch
            return base.GetDataItemStringObject(discriptor);
        }

        /// <summary>
        /// Empfängt Messages
        /// </summary>
        public override void SendMessage(ChangeMessage message)
        {
            // A change of this relay's own "state" also raises a "toString" change, so views
            // showing On/Off refresh. Every message is then passed on.
            if (message.element == this)
            {
                if (message.type == TypeMessage.ChangeValue)
                {
                    if (string.Compare(message.name, "state", true) == 0)
                    {
                        SendChangeMessage("toString");
                    }
                }
            }
            //Wichtig: Message weiterreichen
            base.SendMessage(message);
        }

        /// <summary>
        /// An-/Aus-Zustand auf Text abbilden
        /// </summary>
        public override string ToString()
        {
            if (this.state.Wert)
                return "On";
            else
                return "Off";
        }

        #region Actual Mesage
        /// <summary>
        /// Aktuellen Zustand erfragen bei der Hardware
        /// </summary>
        public void QueryActualState()
        {
            SendRelayMessages("Query State");
        }
        #endregion
        #region Message decoder
        /// <summary>
        /// Gerätemeldungen werden von ausserhalb an das Device bzw. Interface gesendet.
        /// </summary>
        /// <param name="text">Restlicher Nachrichtentext (um die PortID von vorn gekürzt)</param>
        public void ProfessionalMessageDecoder(string text)
        {
            string strCmd = StringUtil.StringSpaceCut(ref text);

            if (String.Compare("Set", strCmd, true) == 0)
            {
                strCmd = StringUtil.StringSpaceCut(ref text);
                if (String.Compare("State", strCmd, true) == 0)
                {
                    strCmd = StringUtil.StringSpaceCut(ref text);
                    // The expected form is "Set State <n>", case-insensitive. Only 0 and 1 change
                    // the state; any other number or text is ignored.
                    if (StringUtil.IfStringNumericNumber(strCmd))
                    {
                        byte state = StringUtil.StringToByte(strCmd);
                        switch (state)
                        {
                            case 0:
                                this.state.ValidWert = false;
                                break;
                            case 1:
                                this.state.ValidWert = true;
                                break;
                        }
                    }
                }
            }
        }
        #endregion
        #region Actions
        /// <summary>
        /// Relais öffnen
        /// </summary>
        public void Open()
        {
            SendRelayMessages("Off");
        }
        /// <summary>
        /// Relais schliessen
        /// </summary>
        public void Close()
        {
            SendRelayMessages("On");
        }
        #endregion
        #region Sende-Funktionen
        /// <summary>
        /// Sendet eine Nachricht an die Professional, aber mit der Prüfung bzw. automatischen setzen des Port-Index
        /// </summary>
        public bool SendRelayMessages(string text)
        {
            // The relay looks up its container by xml name and sends its 1-based position. For
            // example, index 0 gives "R 1 Off".
            RelaisContainer relaisContainer = (RelaisContainer)UserGetElementByXmlName("RelayContainer");
            if (relaisContainer != null)
            {
                int index = relaisContainer.GetIndexOfElement(this);
                if (index >= 0)
                {
                    return relaisContainer.SendProfessionalMessage("R " + (index + 1).ToString() + " " + text);
                }
            }

            return false;
        }
        #endregion
    }
}
