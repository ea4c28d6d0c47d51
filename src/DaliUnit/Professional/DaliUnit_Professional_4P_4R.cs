/*
 * Models a four-port, four-relay DALI unit whose event list player and relays are driven through
 * its adapter. The constructor builds a port container and a relay container sized by PortSize and
 * RelaySize. StartEventListPlayer and StopEventListPlayer hand an operation to
 * Oel.OelData.ConfigurationBinary, then block for up to one second on startStopDone.
 * DlgStartStopEventListPlayer signals that event and passes the error back through startStopError.
 * GoOnline also queries relay states, incoming "R" text is routed to the relay container, and the
 * capacity properties depend on the hardware id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

using Common;
using SYROVIO.LMS.Localization;

using DaliCommunication;

namespace DaliUnit.Professional
{
    public class DaliUnit_Professional_4P_4R : DaliUnit_BaseExtended
    {
        /// <summary>
        /// These fixed sizes are read by the constructor to size the port container and the relay
        /// container.
        /// </summary>
        public override byte PortSize { get { return 4; } }
        public override byte RelaySize { get { return 4; } }

        /// <summary>
        /// Relais-Container für Professional
        /// </summary>
        public RelaisContainer relaisContainer = null;

        /// <summary>
        /// Startet den Eventlistplayer
        /// </summary>
        public override bool StartEventListPlayer()
        {
            // The result is true only when the callback arrives within 1000 ms and reports no
            // error. A timeout, a missing adapter or an exception all give false.
            bool isOk = false;
            try
            {
                Oel.OelData oelData = new Oel.OelData();
                if (oelData != null)
                    if (oelData.ConfigurationBinary != null)
                        if (this.adapter != null)
                        {
                            // The event is reset and the error cleared before the call, so a
                            // signal or error left from an earlier start or stop cannot be read as
                            // this call's result.
                            startStopDone.Reset();
                            startStopError = TypeConfigurationError.NoError;
                            oelData.ConfigurationBinary.ReadAndStart(this.adapter, DlgStartStopEventListPlayer);
                            // WaitOne returns false on timeout, and in that case isOk stays false
                            // whatever the callback reports later.
                            if (startStopDone.WaitOne(1000, true))
                            {
                                isOk = (startStopError == TypeConfigurationError.NoError);
                            }
                        }
            }
            catch { }
            return isOk;
        }

        /// <summary>
        /// Stopt den Eventlistplayer
        /// </summary>
        public override bool StopEventListPlayer(string parPassword, ref bool parPasswordRequired)
        {
            // The flag is cleared first, so it becomes true only when the callback reports
            // StopWrongPasswort within the timeout.
            bool isOk = false;
            parPasswordRequired = false;
            try
            {
                Oel.OelData oelData = new Oel.OelData();
                if (oelData != null)
                    if (oelData.ConfigurationBinary != null)
                        if (this.adapter != null)
                        {
                            startStopDone.Reset();
                            startStopError = TypeConfigurationError.NoError;
                            oelData.ConfigurationBinary.Stop(this.adapter, parPassword, DlgStartStopEventListPlayer);
                            if (startStopDone.WaitOne(1000, true))
                            {
                                if(startStopError == TypeConfigurationError.NoError)
                                    isOk = true;
                                else if(startStopError == TypeConfigurationError.StopWrongPasswort)
                                {
                                    isOk = false;
                                    parPasswordRequired = true;
                                }
                                else
                                    isOk = false;
                            }
                        }
            }
            catch { }
            return isOk;
        }

        /// <summary>
        /// Resukt-Callback für Start und Stop des EventList-Players. Erst nach diesem Callback gilt der Stop- oder Start-Befehl 
        /// als abgeschlossen. Die Hardware meldet "ready" schon vor Start oder Stop der Event-List-Player. Es wäre also keine 
        /// ordentliche Überprüfung für Stopp- oder Start-Fehler ohne den Callback möglich.
        /// </summary>
        public void DlgStartStopEventListPlayer(bool ok, TypeConfigurationError error)
        {
            // A successful callback always stores NoError, whatever error code came with it.
            try
            {
                if (ok)
                    this.startStopError = TypeConfigurationError.NoError;
                else
                    this.startStopError = error;
            }
            catch { }
            finally { startStopDone.Set(); }
        }

        /// <summary>
        /// Shared between the waiting Start or Stop call and the callback. It starts unsignaled and
        /// is reset before each operation.
        /// </summary>
        private System.Threading.ManualResetEvent startStopDone = new System.Threading.ManualResetEvent(false);
        private TypeConfigurationError startStopError = TypeConfigurationError.NoError;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public DaliUnit_Professional_4P_4R()
        {
            // InitClass has to run before dataItemList is read for the title item.
            DaliUnit_Base.InitClass();
            name = "Professional";
            xmlName = "DaliUnitProfessional_4P_4R";
            titel = new ValidString(DaliUnit_Base.dataItemList.GetDataItemByName("titel"), this);
            daliPortContainer = new DaliPortContainer(PortSize, this);
            Add(daliPortContainer, TypeMessageFilter.All);
            BaseInit();

            //Relais-Container anlegen
            relaisContainer = new RelaisContainer(RelaySize);
            // The relay container is created after BaseInit and gets one relay per RelaySize,
            // named K1 to K4.
            Add(relaisContainer, TypeMessageFilter.Nothing);
            
        }

        /// <summary>
        /// ToString-Funktion
        /// </summary>
        public override string ToString()
        {
            // Example outputs: with no adapter and the title "A", the text is "Professional [A]:
            // Virtual". With an available adapter but no valid title it is "Professional [???]: "
            // plus the adapter text. With an adapter that is not available it is "Professional -
            // Not Available".
            StringBuilder strBuilder = new StringBuilder();

            //Professional
            strBuilder.Append("Professional ");

            if (this.adapter != null)
            {
                //Adapter so verfügbar, dass davon auch der Name eingefügt werden kann?
                if (this.adapter.isAvailable.Valid && this.adapter.isAvailable.Wert)
                {
                    if (this.titel.Valid)
                    {
                        strBuilder.Append("[");
                        strBuilder.Append(this.titel.ToString());
                        strBuilder.Append("]: ");
                    }
                    else
                    {
                        strBuilder.Append("[???]: ");
                    }
                    strBuilder.Append(this.adapter.ToString());

                    //Netzspannung anzeigen?
                    if (this.adapter.isOnline.Wert)
                    {
                        if (this.daliUnitProperties.lineVoltage.Wert == true)
                        {
                            strBuilder.Append(" - " + "230V");
                        }
                    }
                }
                else
                {
                    strBuilder.Append("- Not Available");
                }
            }
            else
            {
                if (this.titel.Valid)
                {
                    strBuilder.Append("[");
                    strBuilder.Append(this.titel.ToString());
                    strBuilder.Append("]: ");
                }
                strBuilder.Append("Virtual");
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Key im ImageKeyProvider-ImageList-Cache für dieses Objekt
        /// </summary>
        public override string GetImageKey(string controlTyp, bool isExpanded)
        {
            // The online image is chosen only when isOnline is valid and true. A missing adapter
            // or any other state gives the offline image.
            if (this.adapter != null)
            {
                if (this.adapter.isOnline.Valid && this.adapter.isOnline.Wert)
                {
                    return ImageKeyProvider.GetKey(controlTyp, this.xmlName, "online", isExpanded);
                }
            }

            return ImageKeyProvider.GetKey(controlTyp, this.xmlName, "offline", isExpanded);
        }

        /// <summary>
        /// Aktives Lesen der DALI-Daten des Gerätes
        /// </summary>
        public override void GoOnline()
        {
            // The base class's online reading runs first; after a 10 ms pause a state query is
            // sent for each relay.
            base.GoOnline();
            System.Threading.Thread.Sleep(10);

            //Relais
            this.relaisContainer.QueryActualState();
        }


        /// <summary>
        /// Empfang einer Textnachricht (nach dem die Datenbytes gefiltert wurde)
        /// </summary>
        public override void ReceiveTextMessage(string text)
        {
            // The base class sees the whole text first. StringSpaceCut then removes the first
            // token from text, which is passed by ref, and returns it. For example "R 2 Set State
            // 1" gives the relay container "2 Set State 1".
            base.ReceiveTextMessage(text);

            string strCmd = StringUtil.StringSpaceCut(ref text);

            //Response wird ausgewertet
            if (string.Compare("R", strCmd, true) == 0)
            {
                this.relaisContainer.ProfessionalMessageDecoder(text);
            }
            else if (string.Compare("S", strCmd, true) == 0)
            {
            }
        }

        #region AbstractDaliUnit Members

        /// <summary>
        /// Hardware ids 0x05 and 0x07 give 2000; any other id gives 0. PersitentVariableCount,
        /// EventListCount and StepCount follow the same pattern with 200, 400 and 9000.
        /// </summary>
        public override int VolatileVariableCount
        {
            get
            {
                Int32 size = 0;

                switch (daliUnitProperties.hardwareId.Wert)
                {
                    case 0x05 :
                    case 0x07 :
                        size = 2000;
                        break;
                }
                return size;
            }
        }

        public override int PersitentVariableCount
        {
            get
            {
                Int32 size = 0;

                switch (daliUnitProperties.hardwareId.Wert)
                {
                    case 0x05:
                    case 0x07:
                        size = 200;
                        break;
                }
                return size;
            }
        }

        public override int EventListCount
        {
            get
            {
                Int32 size = 0;

                switch (daliUnitProperties.hardwareId.Wert)
                {
                    case 0x05:
                    case 0x07:
                        size = 400;
                        break;
                }
                return size;
            }
        }

        public override int StepCount
        {
            get
            {
                Int32 size = 0;

                switch (daliUnitProperties.hardwareId.Wert)
                {
                    case 0x05:
                    case 0x07:
                        size = 9000;
                        break;
                }
                return size;
            }
        }

        #endregion
    }
}
