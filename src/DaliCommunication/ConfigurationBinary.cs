using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using DaliCommunication.Adapter;
using Common;

namespace DaliCommunication
{
    /// <summary>
    /// Drives one request/reply exchange at a time with the controller over an adapter. The field
    /// mode records which exchange is open. Every reply handler puts mode back to Nothing before it
    /// reports its result.
    /// </summary>
    public class ConfigurationBinary
    {
        // Addressieung | PackageSize | data
        private const byte locConHeaderOffset = 8;
        // Hier werden die Daten vorgehalten
        public Byte[] data = null;
        // Kanal des Status-Dialoges
        byte progressChannel = 0;

        // Hilfsflags und Variablen
        enum TypeMode
        {
            Nothing,
            Write,
            Read,
            UpdateSize,
            Stop,
            ReadAndStart,
            GoOn,
            QueryGuid,
            LockState,
            CheckCode,
            CodeState,
            PlayState
        }

        /// <summary>
        /// Nothing means idle. CheckState, IsFree and the play-state requests rely on this value to
        /// refuse a second exchange.
        /// </summary>
        TypeMode mode = TypeMode.Nothing;
        DaliCommunication.Adapter.Adapter_Base adapter;
        Common.Progress progress;
        DlgConfigurationResult dlgConfigurationResult = null;
        DlgQueryGuidResult dlgQueryGuidResult = null;
        DlgCodeStateResult dlgCodeStateResult = null;
        PlayStateResultEventHandler dlgPlayStateResult = null;
        /// <summary>
        /// Created once on first use so that the same delegate instance can be unsubscribed again
        /// in Finished.
        /// </summary>
        public Common.CancelProgressEventHandler dlgCancelProgressEventHandler = null;
        /// <summary>
        /// Set by CancelProgress. It is only acted on when the next chunk reply arrives, so the
        /// chunk in flight still completes.
        /// </summary>
        bool flagCancel = false;
        int actualAdressOffset = 0;
        int configurationChangeCount = 0;

        public uint Size                // Konfigurationsgroesse
        {
            // Always derived from the current buffer, so a null buffer reports 0.
            get
            {
                if (data == null)
                    size = 0;
                else
                    size = (uint)data.Length;

                return size;
            }
            set
            {
                // Assigning a different size discards the old contents and allocates a zeroed
                // buffer. Assigning 0 leaves data null. Assigning the same size keeps the existing
                // bytes.
                if (size != value)
                {
                    data = null;
                    size = value;

                    if (size != 0)
                        data = new byte[size];
                }
            }
        }
        uint size = 0;                  // Speicher wird bei der Zuweisung auch angefordert

        public uint Address             // Konfigurationsadresse
        {
            get { return address; }
            set { address      = value; }
        }
        uint address = 0;

        /// <summary>
        /// Filled only by a successful size query reply. It stays 0 until then.
        /// </summary>
        public uint ConfigurationSize
        {
            get { return configurationSize; }
        }
        uint configurationSize = 0;

        public TypeConfigurationState ConfigurationState
        {
            get 
            {
                return configurationState;
            }
        }
        TypeConfigurationState configurationState = TypeConfigurationState.Unknow;

        public ConfigurationBinary()
        {
        }

        public bool IsFree()
        {
            if (mode == TypeMode.Nothing)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Die Funktion setzt den Modus auf Nichts,
        /// fuehrt den finale Statusmeldung im Progress-Element
        /// durch, und fuehrt das Ergebnisdelegat aus.
        /// </summary>
        /// <param name="ok">True oder False (OK oder Fehler)</param>
        /// <param name="error">Fehlertyp</param>
        void Finished(bool ok, TypeConfigurationError error)
        {
            actualAdressOffset = 0;

            mode = TypeMode.Nothing;

            if (progress != null) 
            {
                progress.SetStepFinished(progressChannel);
                progress.OnCancelProgress -= dlgCancelProgressEventHandler;
            }

            if (dlgConfigurationResult != null)
                dlgConfigurationResult(ok, error);
        }

        /// <summary>
        /// Die Funktion wird von dem Progress-Element waehrend des Schreibens,
        /// oder Lesens aus dem Speicher aufgerufen.
        /// </summary>
        public void CancelProgress(bool inAnyCase)
        {
            flagCancel = true;

            if (inAnyCase)
                mode = TypeMode.Nothing;
        }



        public object configurationLocker = new object();
        public Queue configurationQueue = new Queue();


        /// <summary>
        /// Die Funktion sendet die Konfigurationsdaten an den Treiber.
        /// Das Ergebnis der Operation wird ebenfalls an die Funktion geschickt.
        /// </summary>
        /// <param name="data">Konfigurationsdaten</param>
        /// <param name="dlgSetConfigurationData">Delegat, zur Verarbeitung der Daten</param>
        /// <param name="parTag">Parameter, der an die Datenverarbeitung weiter geleitet wird</param>
        /// <returns>Fehlertyp</returns>
        public TypeConfigurationError ConfigurationSendSync(
            byte[] data,
            DaliCommunication.Adapter.DlgSetConfigurationData dlgSetConfigurationData,
            Object parTag,
            bool parCleanUpIfInUse)
        {
            TypeConfigurationError errorResult = TypeConfigurationError.NoError;

            // Pruefe, ob die Funktion nutzbar ist
            errorResult = CheckState();

            // This forces the state back to idle and abandons whatever exchange was open, so that
            // one's later reply is no longer expected.
            if (parCleanUpIfInUse)
            {
                if (errorResult == TypeConfigurationError.InUse)
                {
                    mode = TypeMode.Nothing;
                    errorResult = CheckState();
                }
            }

            if (errorResult == TypeConfigurationError.NoError)
            {
                lock (configurationLocker)
                {
                    // Clearing the queue drops replies left over from earlier calls, so only the
                    // answer to this send can satisfy the wait.
                    configurationQueue.Clear();

                    // The send happens while the lock is held. A reply callback therefore blocks
                    // in DlgConfigurationSync until Monitor.Wait releases the lock, and its pulse
                    // cannot be missed.
                    if (adapter.ConfigurationSend(data, DlgConfigurationSync, null) == false)
                    {
                        errorResult = TypeConfigurationError.OffLine;
                    }
                    else
                    {
                        // Das Erhalten der Antwort-Statusmeldung
                        if (!Monitor.Wait( configurationLocker,
                            1000))
                        {
                            errorResult = TypeConfigurationError.Timeout;
                        }
                        else
                        {
                            // A pulse without a byte[] in the queue is reported as
                            // NoConfigurationData, not as success.
                            errorResult = TypeConfigurationError.NoConfigurationData;

                            if (configurationQueue.Count > 0)
                            {
                                byte[] pDatenBuffer = configurationQueue.Dequeue() as byte[];
                                if (pDatenBuffer != null)
                                {
                                    dlgSetConfigurationData(pDatenBuffer, parTag);
                                    errorResult = TypeConfigurationError.NoError;
                                }
                            }
                        }
                    }
                } //lock
            }

            return errorResult;
        }

        /// <summary>
        /// Runs on the adapter's reply path. Exceptions are swallowed so that a failure here never
        /// reaches the adapter; the waiter then simply times out.
        /// </summary>
        public void DlgConfigurationSync(byte[] package, Object parTag)
        {
            try
            {
                lock (configurationLocker)
                {
                    configurationQueue.Enqueue(package);
                    Monitor.PulseAll( configurationLocker );
                }
            }
            catch
            { }
        }


        /// <summary>
        /// Die Funktion prueft die Konfigurationsfunktionen
        /// auf Nutzbarkeit.
        /// </summary>
        /// <returns>Fehlercode</returns>
        TypeConfigurationError CheckState()
        {
            // Busy takes precedence over offline.
            TypeConfigurationError errorResult = TypeConfigurationError.NoError;

            // Ist der Modus gesetzt, dann kann die
            // Konfiguration nicht genutzt werden
            if (mode != TypeMode.Nothing)
                errorResult = TypeConfigurationError.InUse;
            else 
                // Ist der Online-Status nicht gesetzt
                // oder das Adaptermodul nicht initialisiert,
                // dann kann die Konfiguration nicht genutzt werden
            if (adapter == null || adapter.isOnline.Wert == false)
                errorResult = TypeConfigurationError.OffLine;

            return errorResult;
        }
		

        /// <summary>
        /// Die Funktion schreibt die im Datenfeld enthalenen Daten in den DALI-Subsystem-Speicher per Steps.
        /// Nach Aufgang des Verfahres wird das Delegat in den internen Variablen
        /// nicht mehr gespeichert,
        /// am Ende wird das Delegat in jedem Falle ausgefuehrt.
        /// </summary>
        /// <returns>true - das Verfahren udn Aufgang,
        ///          false ansonsten</returns>
        public bool Write(
            DaliCommunication.Adapter.Adapter_Base adapter,
            Common.Progress progress,
            byte progressChannel,
            DlgConfigurationResult dlgConfigurationResult)
        {
            // An empty or unallocated buffer is refused up front, so WriteStep always has at least
            // one chunk to send.
            if (adapter == null || adapter.isOnline.Wert==false || data == null || data.Length == 0)
                return false;

            if (progress != null)
            {
                this.progress = progress;
                this.progressChannel = progressChannel;

                // Ceiling division gives the step count. For example, 1000 bytes with 56 per chunk
                // gives 17 full chunks (952 bytes), and the remainder adds an 18th.
                int totalStepCount =
                    data.Length / (adapter.PackageSize - locConHeaderOffset);
                if (totalStepCount * (adapter.PackageSize - locConHeaderOffset) < data.Length)
                    ++totalStepCount;

                this.progress.SetStepCount(progressChannel, (uint)totalStepCount);
                this.progress.SetStep(progressChannel, 0);

                if(dlgCancelProgressEventHandler==null)
                        dlgCancelProgressEventHandler = CancelProgress;
                this.progress.OnCancelProgress += dlgCancelProgressEventHandler;
            }

            // The state must be set before WriteStep runs, because WriteStep returns false when
            // the mode is not Write.
            mode                   = TypeMode.Write;
            actualAdressOffset     = 0;
            flagCancel             = false;
            this.adapter           = adapter;
            this.dlgConfigurationResult = dlgConfigurationResult;
            return WriteStep();
        }


        /// <summary>
        /// Die Funktion stellt das Einzelschritt des Schreibverfahrens dar.
        /// Es wird die vorgesehene Datengroesse uebergeben,
        /// nach Ablauf der Uebertragung die Funktion erneut aufgerufen,
        /// bis das vorgesehene Datenvolumen abgearbeitet ist.
        /// </summary>
        /// <returns>true - Verbindung Okay
        ///          false- Verbindung nicht Okay</returns>
        bool WriteStep()
        {
            // Called once at the start and then from each verified reply. Each call sends the next
            // chunk at actualAdressOffset.
            byte[] package = new byte[adapter.PackageSize-1];

            if (mode != TypeMode.Write)
                return false;

            int actualStepSize;
            if(data.Length - actualAdressOffset > adapter.PackageSize - locConHeaderOffset)
                actualStepSize = adapter.PackageSize - locConHeaderOffset;
            else
                actualStepSize = data.Length - actualAdressOffset;

            // Reaching the end of the buffer is the only way a write finishes successfully.
            if (actualStepSize <= 0)
            {
                Finished(true, TypeConfigurationError.NoError);
                return true;
            }
                        
            // Schreibbefehl
            package[0] = 0;
            // Adressieung
            Binary.SetUInt32(package, 1, (uint)(actualAdressOffset + address));
            // Datenmenge
            Binary.SetUInt16(package, 5, (ushort)actualStepSize);
            // Daten
            for (ushort i = 0; i < actualStepSize; i++)
                package[7 + i] = data[actualAdressOffset +i];

            if (progress != null)
                progress.SetStepNext(progressChannel);
            // Returns the adapter's send result only. The outcome of the chunk arrives later in
            // WriteConfigurationResult.
            return adapter.ConfigurationSend(package, WriteConfigurationResult, null);
        }


        /// <summary>
        /// Die Funktion wird aus Sicht der WriteStep-Funktion
        /// aufgerufen, worin auch die Uebertragung stattfindet.
        /// Entschlueselt werden die Ruecklaufdaten,
        /// angezeigt wird das Ergebnis der Operation per Rueckgabewert.
        /// </summary>
        public void WriteConfigurationResult(byte[] package, Object parTag)
        {
            // Durch den Anwender unterbrochen
            if (flagCancel)
            {
                // Cancellation is reported before the reply is examined, so the data of the last
                // chunk is not checked.
                Finished(false, TypeConfigurationError.WriteCancel);
                flagCancel = false;
                mode       = TypeMode.Nothing;
                return;
            }

            if (package[0] != 0)
            {
                // Status reply 2 with code 0x01 is reported as WriteIsRunning. Any other non-zero
                // command byte fails the write.
                if (package[0] == 2 && package[1]==0x01)
                    Finished(false, TypeConfigurationError.WriteIsRunning);
                else
                    Finished(false, TypeConfigurationError.WriteWrongAnswer); // 0x00) Schreibbefehl
                return;
            }

            // Adressieung
            uint address = (uint)(package[1] | package[2] << 8 | package[3] << 16 | package[4] << 24) - this.address;
            // Datenmenge
            ushort actualDataLength = (ushort)(package[5] | package[6] << 8);

            // Daten
            for (int i = 0; i < actualDataLength; i++)
                if (i + address >= data.Length || data[i + address] != package[i + 7])
                {
                    Finished(false, TypeConfigurationError.WriteWrongAnswer);
                    return;
                }


            // The offset advances by the length the controller echoed, not by the length that was
            // sent.
            actualAdressOffset += actualDataLength;

            if (!WriteStep() && mode == TypeMode.Write)
                Finished(false, TypeConfigurationError.OffLine);
        }


        /// <summary>
        /// Die Funktion liest die Daten im Datenfeld aus dem Speicher per Steps.
        /// Bei der Operation wird das Delegat in den internen Variablen
        /// nicht mehr gespeichert,
        /// am Ende wird das Delegat in jedem Falle ausgefuehrt.
        /// </summary>
        /// <returns></returns>
        public bool Read(
            DaliCommunication.Adapter.Adapter_Base adapter,
            Common.Progress progress,
            byte progressChannel,
            DlgConfigurationResult dlgConfigurationResult)
        {
            // Same preconditions as Write. The buffer must already be sized (see Size) to the
            // number of bytes to read.
            if (adapter == null || adapter.isOnline.Wert==false || data == null || data.Length == 0)
                return false;

            if (progress != null)
            {
                this.progress = progress;
                this.progressChannel = progressChannel;

                // Same ceiling step count as in Write.
                int totalStepCount =
                    data.Length / (adapter.PackageSize - locConHeaderOffset);
                if (totalStepCount * (adapter.PackageSize - locConHeaderOffset) < data.Length)
                    ++totalStepCount;

                this.progress.SetStepCount(progressChannel, (uint)totalStepCount);
                this.progress.SetStep(progressChannel, 0);

                if (dlgCancelProgressEventHandler == null)
                    dlgCancelProgressEventHandler = CancelProgress;
                this.progress.OnCancelProgress += dlgCancelProgressEventHandler;
            }

            mode                   = TypeMode.Read;
            actualAdressOffset     = 0;
            flagCancel             = false;
            this.adapter = adapter;
            this.dlgConfigurationResult = dlgConfigurationResult;
            return ReadStep();
        }


        /// <summary>
        /// Die Funktion stellt das Einzelschritt des Leseverfahrens dar.
        /// Es wird die vorgesehene Datengroesse uebergeben,
        /// nach Ablauf der Uebertragung die Funktion erneut aufgerufen,
        /// bis das vorgesehene Datenvolumen abgearbeitet ist.
        /// </summary>
        /// <returns>true - Verbindung Okay
        ///          false- Verbindung nicht Okay</returns>
        bool ReadStep()
        {
            byte[] package = new byte[adapter.PackageSize-1];

            // Returns true when the mode has been dropped, for example by a forced cancel, so a
            // stopped read does not look like a connection fault.
            if (mode != TypeMode.Read)
                return true;

            int actualStepSize;
            if (data.Length - actualAdressOffset > adapter.PackageSize - locConHeaderOffset)
                actualStepSize = adapter.PackageSize - locConHeaderOffset;
            else
                actualStepSize = data.Length - actualAdressOffset;

            if (actualStepSize <= 0)
            {
                Finished(true, TypeConfigurationError.NoError);
                return true;
            }

            // Lesebefehl
            package[0] = 1;
            // Adressieung
            Binary.SetUInt32(package, 1, (uint)(actualAdressOffset + address));
            // Datenmenge
            Binary.SetUInt16(package, 5, (ushort)actualStepSize);

            if (progress != null)
                progress.SetStepNext(progressChannel);

            // Read requests carry only the header. The data comes back in ReadConfigurationResult.
            return adapter.ConfigurationSend(package, ReadConfigurationResult, null);
        }

        /// <summary>
        /// Die Funktion wird aus Sicht der ReadStep-Funktion
        /// aufgerufen, worin auch die Uebertragung stattfindet.
        /// Entschlueselt werden die Ruecklaufdaten,
        /// angezeigt wird das Ergebnis der Operation per Rueckgabewert.
        /// </summary>
        public void ReadConfigurationResult(byte[] package, Object parTag)
        {
            // Durch den Anwender unterbrochen
            if (flagCancel)
            {
                Finished(false, TypeConfigurationError.ReadCancel);
                flagCancel = false;
                mode = TypeMode.Nothing;
                return;
            }

            // A read reply must carry command byte 0.
            if (package[0] != 0)
            {
                Finished(false, TypeConfigurationError.ReadWrongAnswer); // 0x00) Lesebefehl
                return;
            }

            // Adressieung
            uint address = (uint)(package[1] | package[2] << 8 | package[3] << 16 | package[4] << 24) - this.address;
            // Datenmenge
            ushort actualDataLength = (ushort)(package[5] | package[6] << 8);

            // Copies the payload to the position given by the echoed address.
            for (int i = 0; i < actualDataLength; i++)
            {
                if (i + address >= data.Length)
                {
                    Finished(false, TypeConfigurationError.ReadWrongAnswer);
                    return;
                }
                data[i + address] = package[i + 7];
            }

            // The offset advances by the echoed length, so a short reply leads to a request for
            // the remainder.
            actualAdressOffset += actualDataLength;

            if (!ReadStep())
                Finished(false, TypeConfigurationError.OffLine);
        }


        /// <summary>
        /// Die Funktion liest die Groesse der Konfigurationsdaten aus
        /// dem Subsystem.
        /// </summary>
        /// <returns>true - OK,
        ///          false- Verbindung nicht Okay</returns>
        public bool UpdataConfigurationSize(
            DaliCommunication.Adapter.Adapter_Base adapter,
            DlgConfigurationResult dlgConfigurationResult) // Konfigurationsdatengroesse abfragen 
        {
            // Unlike Write or Read, this does not check for an online adapter or an open exchange;
            // it overwrites whatever exchange was open.
            if (adapter == null)
                return false;

            mode = TypeMode.QueryGuid;
            this.adapter = adapter;
            this.dlgConfigurationResult = dlgConfigurationResult;
            byte[] package = new byte[adapter.PackageSize-1];

            // Befehl
            package[0] = 4;

            return adapter.ConfigurationSend(package, UpdataConfigurationSizeResult, null);
        }
        public void UpdataConfigurationSizeResult(byte[] package, Object parTag)
        {
            // The mode is cleared before the reply check, so the size query never leaves the
            // object busy.
            mode = TypeMode.Nothing;

            // 0x03) Speichertyp-Befehl
            if (package[0] != 3) 
            {
                Finished(false, TypeConfigurationError.SizeWrongAnswer);
                return;
            }

            // The size is read from bytes 1..4 of a reply with command byte 3.
            configurationSize = Binary.GetUInt32(package, 1);
            Finished(true, TypeConfigurationError.NoError);
        }


        /// <summary>
        /// Die Funktion liest die DALI-Datenbank-GUID aus
        /// dem Subsystem.
        /// </summary>
        /// <returns>true - OK,
        ///          false- Verbindung nicht Okay</returns>
        public bool QueryGuid(
            DaliCommunication.Adapter.Adapter_Base adapter,
            DlgQueryGuidResult dlgQueryGuidResult)
        {
            // Sends command 11. The reply must carry command byte 10, and the text from byte 1 is
            // passed to the callback.
            if (adapter == null)
                return false;

            mode = TypeMode.UpdateSize;
            this.adapter = adapter;
            this.dlgQueryGuidResult = dlgQueryGuidResult;
            byte[] package = new byte[adapter.PackageSize-1];

            // Befehl
            package[0] = 11;

            return adapter.ConfigurationSend(package, QueryGuidResult, null);
        }
        public void QueryGuidResult(byte[] package, Object parTag)
        {
        
            mode = TypeMode.Nothing;

            // 0x0A) Persistente-Datenbank-GUID
            if (package[0] != 10) 
            {
                if (dlgQueryGuidResult != null)
                    dlgQueryGuidResult(false, null, TypeConfigurationError.SizeWrongAnswer);
                return;
            }

            string guid = Binary.BinaryToString(package, 1);

            if (dlgQueryGuidResult != null)
                dlgQueryGuidResult(true, guid, TypeConfigurationError.NoError);
        }

        /// <summary>
        /// Die Funktion liest die Konfiguration Persistente Variablen aus
        /// dem Subsystem.
        /// </summary>
        /// <returns>true - OK, false- Verbindung nicht Okay</returns>

        public bool QueryPersistenteVariablen(
            DaliCommunication.Adapter.Adapter_Base adapter,
            DlgQueryGuidResult dlgQueryGuidResult)
        {
            // Sends command 9. The reply is routed to QueryGuidResult, so it must also answer with
            // command byte 10.
            if (adapter == null)
                return false;

            mode = TypeMode.UpdateSize;
            this.adapter = adapter;
            this.dlgQueryGuidResult = dlgQueryGuidResult;
            byte[] package = new byte[adapter.PackageSize-1];

            // Befehl
            package[0] = 9;

            return adapter.ConfigurationSend(package, QueryGuidResult, null);
        }

        /// <summary>
        /// Same checks as QueryGuidResult.
        /// </summary>
        public void QueryPersistenteVariablen(byte[] package, Object parTag)
        {
            mode = TypeMode.Nothing;

            // 0x0A) Persistente-Datenbank-GUID
            if (package[0] != 10)
            {
                if (dlgQueryGuidResult != null)
                    dlgQueryGuidResult(false, null, TypeConfigurationError.SizeWrongAnswer);
                return;
            }

            string guid = Binary.BinaryToString(package, 1);

            if (dlgQueryGuidResult != null)
                dlgQueryGuidResult(true, guid, TypeConfigurationError.NoError);
        }

        /// <summary>
        /// Die Funktion stoppt das Konfigurationssubsystem
        /// fuer die Adresseirung der Konfiguration
        /// per Passwortbestaetigung
        /// </summary>
        /// <param name="adapter">Treibemodul</param>
        /// <param name="passwort">Nutzerpasswort</param>
        /// <param name="dlgConfigurationResult">Delegat zur Rueckmeldung
        ///                                      der Operation</param>
        /// <returns>true  - Prozedure kann Starten
        ///          false - Anfang nicht gelungen</returns>
        public bool Stop(
            DaliCommunication.Adapter.Adapter_Base adapter,
            String passwort,
            DlgConfigurationResult dlgConfigurationResult)
        {
            // Sets the mode without checking for an open exchange; a running write or read loses
            // its state.
            if(adapter == null || adapter.isOnline.Wert==false)
                return false;

            mode = TypeMode.Stop;
            this.adapter = adapter;
            this.dlgConfigurationResult = dlgConfigurationResult;
            byte[] package = new byte[adapter.PackageSize-1];

            // Stopbefehl
            package[0] = 5;
            // Passwort
            Binary.StringToBinary(passwort, package, 1);

            return adapter.ConfigurationSend(package, StopResult, null);
        }


        /// <summary>
        /// Die Funktion zeigt die Ergebnisse der Stopfunktion.
        /// Dabei wird das Ergebnis an das Delegat weiter geleitet,
        /// sonst wird das Dialogfenster per Tool geschlossen.
        /// </summary>
        public void StopResult(byte[] package, Object parTag)
        {
            mode = TypeMode.Nothing;

            // 0x05) Stoppbestaetigung
            if (package[0] == 5) 
            {
                Finished(true, TypeConfigurationError.NoError);
                return;
            }

            // 0x02) Fehlermeldung, 0x05) Passwort falsch
            if (package[0] == 2 && package[1] == 0x05)
                Finished(false, TypeConfigurationError.StopWrongPasswort);
            else
                Finished(false, TypeConfigurationError.StopWrongAnswer);
            return;
        }


        /// <summary>
        /// Die Funktion ladet Konfigurationsdatenblock aus dem Subsystem
        /// zurueck und startet die DALI-Bearbeitung
        /// </summary>
        /// <param name="adapter">Treibemodul</param>
        /// <param name="dlgConfigurationResult">Delegat zur Rueckmeldung
        ///                                      der Operation</param>
        /// <returns>true  - Prozedure kann Starten
        ///          false - Anfang nicht gelungen</returns>
        public bool ReadAndStart(
            DaliCommunication.Adapter.Adapter_Base adapter,
            DlgConfigurationResult dlgConfigurationResult)
        {
            // Sends command 6. Only command byte 6 in the reply counts as success.
            if (adapter == null || adapter.isOnline.Wert==false)
                return false;

            mode = TypeMode.ReadAndStart;
            this.adapter = adapter;
            this.dlgConfigurationResult = dlgConfigurationResult;
            byte[] package = new byte[adapter.PackageSize-1];

            // Ladebefehl
            package[0] = 6;

            return adapter.ConfigurationSend(package, ReadAndStartResult, null);
        }


        /// <summary>
        /// Die Funktion zeigt die Ergebnisse der ReadAndStart-Funktion.
        /// Dabei wird das Ergebnis an das Delegat weiter geleitet,
        /// sonst wird das Dialogfenster per Tool geschlossen.
        /// </summary>
        public void ReadAndStartResult(byte[] package, Object parTag)
        {
            mode = TypeMode.Nothing;

            // 0x06) Ladebestaetigung
            if (package[0] != 6)
            {
                Finished(false, TypeConfigurationError.ReadAndStartWrongAnswer);
                return; 
            }

            Finished(true, TypeConfigurationError.NoError);
        }


        /// <summary>
        /// Die Funktion liest den Zustand des Schliesscodes des Subsystems.
        /// </summary>
        /// <param name="adapter">Treibemodul</param>
        /// <param name="dlgCodeStateResult">Delegat zur Zustandsrueckgabe</param>
        /// <returns>true  - Anfang erfogreich
        ///          false - Prozedure kann nicht Starten</returns>
        public bool QueryCodeState(
            DaliCommunication.Adapter.Adapter_Base adapter,
            DlgCodeStateResult dlgCodeStateResult)
        {
            // Sends command 13. Unlike the other code requests, a failed send puts the object back
            // to idle here.
            if (adapter == null || adapter.isOnline.Wert==false)
                return false;

            mode = TypeMode.CodeState;
            this.adapter = adapter;
            this.dlgCodeStateResult = dlgCodeStateResult;
            byte[] package = new byte[adapter.UserPackageSize];

            // Befehl
            package[0] = 13;

            bool result = adapter.ConfigurationSend(package, QueryCodeStateResult, null);
            if (result == false)
                mode = TypeMode.Nothing;

            return result;
        }


        /// <summary>
        /// Die Funktion zeigt die Ergebnisse der QueryCodeState-Funktion.
        /// Dabei wird das Ergebnis an das Delegat weiter geleitet,
        /// sonst wird das Dialogfenster per Tool geschlossen.
        /// </summary>
        public void QueryCodeStateResult(byte[] package, Object parTag)
        {
            mode = TypeMode.Nothing;

            // Without a callback the reply is dropped, after the mode has been cleared.
            if (dlgCodeStateResult == null)
                return;

            // All three code requests answer with command byte 12 and a state in byte 1. A state
            // value outside 0..2 is reported as Unknow, with success still true.
            if (package[0] != 12)
            {
                dlgCodeStateResult(false, TypeCodeState.Unknow, TypeConfigurationError.StopWrongAnswer);
                return;
            }

            TypeCodeState state = TypeCodeState.Unknow;
            switch (package[1])
            {
                case 0: state = TypeCodeState.NoCode; break;
                case 1: state = TypeCodeState.Code; break;
                case 2: state = TypeCodeState.WrongCode; break;
            }

            dlgCodeStateResult(true, state, TypeConfigurationError.NoError);
        }

        /// <summary>
        /// Die Funktion prueft den Schliesscode des Subsystems
        /// gegen das ihr im Argument uebergebene Passwort.
        /// </summary>
        /// <param name="adapter">Treibemodul</param>
        /// <param name="code">Passwort</param>
        /// <param name="dlgCodeStateResult">Delegat zur Zustandsrueckgabe</param>
        /// <returns>true  - Anfang erfogreich
        ///          false - Prozedure kann nicht Starten</returns>
        public bool CheckCode(
            DaliCommunication.Adapter.Adapter_Base adapter,
            String code,
            DlgCodeStateResult dlgCodeStateResult)
        {
            if (adapter == null || adapter.isOnline.Wert==false)
                return false;

            mode = TypeMode.CheckCode;
            this.adapter = adapter;
            this.dlgCodeStateResult = dlgCodeStateResult;
            byte[] package = new byte[adapter.UserPackageSize];

            // Befehl
            package[0] = 14;
            // Passwort
            Binary.StringToBinary(code, package, 1);

            return adapter.ConfigurationSend(package, CheckCodeStateResult, null);
        }


        /// <summary>
        /// Die Funktion zeigt die Ergebnisse der CheckCodeState-Funktion.
        /// Dabei wird das Ergebnis an das Delegat weiter geleitet,
        /// sonst wird das Dialogfenster per Tool geschlossen.
        /// </summary>
        public void CheckCodeStateResult(byte[] package, Object parTag)
        {
            mode = TypeMode.Nothing;

            if (dlgCodeStateResult == null)
                return;

            // Same reply format as QueryCodeStateResult.
            if (package[0] != 12)
            {
                dlgCodeStateResult(false, TypeCodeState.Unknow, TypeConfigurationError.StopWrongAnswer);
                return;
            }

            TypeCodeState state = TypeCodeState.Unknow;
            switch (package[1])
            {
                case 0: state = TypeCodeState.NoCode; break;
                case 1: state = TypeCodeState.Code; break;
                case 2: state = TypeCodeState.WrongCode; break;
            }

            dlgCodeStateResult(true, state, TypeConfigurationError.NoError);
        }

        /// <summary>
        /// Die Funktion setzt den Schliesscode des Subsystems
        /// gegen das ihr im Argument uebergebene neue Passwort.
        /// </summary>
        /// <param name="adapter">Treibemodul</param>
        /// <param name="oldCode">altes Passwort</param>
        /// <param name="newCode">neues Passwort</param>
        /// <param name="dlgCodeStateResult">Delegat zur Zustandsrueckgabe</param>
        /// <returns>true  - Anfang erfogreich
        ///          false - Prozedure kann nicht Starten</returns>
        public bool SetCode(
            DaliCommunication.Adapter.Adapter_Base adapter,
            String oldCode,
            String newCode,
            DlgCodeStateResult dlgCodeStateResult)
        {
            if (adapter == null || adapter.isOnline.Wert==false)
                return false;

            // Sends command 15 with the old code from byte 1 and the new code from byte 17. This
            // leaves sixteen bytes for the old code before the new one begins.
            mode = TypeMode.CodeState;
            this.adapter = adapter;
            this.dlgCodeStateResult = dlgCodeStateResult;
            byte[] package = new byte[adapter.UserPackageSize];

            // Befehl
            package[0] = 15;
            // Passworts
            Binary.StringToBinary(oldCode, package, 1);
            Binary.StringToBinary(newCode, package, 17);

            return adapter.ConfigurationSend(package, SetCodeStateResult, null);
        }


        /// <summary>
        /// Die Funktion zeigt die Ergebnisse der SetCodeState-Funktion.
        /// Dabei wird das Ergebnis an das Delegat weiter geleitet,
        /// sonst wird das Dialogfenster per Tool geschlossen.
        /// </summary>
        public void SetCodeStateResult(byte[] package, Object parTag)
        {
            mode = TypeMode.Nothing;

            if (dlgCodeStateResult == null)
                return;

            // Same as the other code replies, plus state 3, which reports that the code was
            // changed.
            if (package[0] != 12)
            {
                dlgCodeStateResult(false, TypeCodeState.Unknow, TypeConfigurationError.StopWrongAnswer);
                return;
            }

            TypeCodeState state = TypeCodeState.Unknow;
            switch (package[1])
            {
                case 0: state = TypeCodeState.NoCode; break;
                case 1: state = TypeCodeState.Code; break;
                case 2: state = TypeCodeState.WrongCode; break;
                case 3: state = TypeCodeState.CodeChanged; break;
            }
            dlgCodeStateResult(true, state, TypeConfigurationError.NoError);
        }


        /// <summary>
        /// Die Funktion liest den Zustand von
        /// Play-State-Flags aus.
        /// </summary>
        /// <param name="adapter">Treibemodul</param>
        /// <param name="dlgPlayStateResult">Delegat zur Rueckgabe der Flags</param>
        /// <returns>true  - Anfang erfogreich
        ///          false - Prozedure kann nicht Starten</returns>
        public bool QueryPlayState(
            DaliCommunication.Adapter.Adapter_Base adapter,
            PlayStateResultEventHandler dlgPlayStateResult)
        {
            // The play-state requests, unlike the other requests, refuse to start while another
            // exchange is open.
            if (mode != TypeMode.Nothing || adapter == null || adapter.isOnline.Wert==false)
                return false;

            mode = TypeMode.PlayState;
            this.adapter = adapter;
            this.dlgPlayStateResult = dlgPlayStateResult;
            byte[] package = new byte[adapter.UserPackageSize];

            // Befehl
            package[0] = 20;

            return adapter.ConfigurationSend(package, QueryPlayStateResult, null);
        }


        /// <summary>
        /// Die Funktion zeigt die Ergebnisse des QueryPlayState-Funktion.
        /// Dabei wird das Ergebnis an das Delegat weiter geleitet,
        /// sonst wird das Dialogfenster per Tool geschlossen.
        /// </summary>
        public void QueryPlayStateResult(byte[] package, Object parTag)
        {
            mode = TypeMode.Nothing;

            // Commands 20, 21 and 22 all answer here. Replies 19, 21 and 22 are accepted, and
            // anything else reports failure with every flag false.
            if (package[0] != 19 && package[0] != 21 && package[0] != 22)
            {
                if (dlgPlayStateResult != null)
                    dlgPlayStateResult(false, false, false, false, false, TypeConfigurationError.StopWrongAnswer);
                return;
            }

            bool changeAreBlocked = false;
            bool changesAreAccepted = false;
            bool engineRunning = false;
            bool reTryRequestReceived = false;

            // Flag bits in byte 1: bit 0 means changes are blocked, bit 1 changes accepted, bit 4
            // engine running, bit 5 retry request received. Other bits are ignored.
            if (Binary.CheckBit(package[1], 0))
                changeAreBlocked = true;
            if (Binary.CheckBit(package[1], 1))
                changesAreAccepted = true;
            if (Binary.CheckBit(package[1], 4))
                engineRunning = true;
            if (Binary.CheckBit(package[1], 5))
                reTryRequestReceived = true;

            if (dlgPlayStateResult != null)
                dlgPlayStateResult(true, changeAreBlocked, changesAreAccepted,
                                engineRunning, reTryRequestReceived, TypeConfigurationError.NoError);
        }

        /// <summary>
        /// Die Funktion sendet den Befehl zur Konfigurationsaenderung
        /// im Play-State an das Subsystem; die Antwort liefert die Play-State-Flags.
        /// </summary>
        /// <param name="adapter">Treibemodul</param>
        /// <param name="dlgPlayStateResult">Delegat zur Rueckgabe der Flags</param>
        /// <returns>true  - Anfang erfogreich
        ///          false - Prozedure kann nicht Starten</returns>
        public bool PlayStateChangeConfiguration(
            DaliCommunication.Adapter.Adapter_Base adapter,
            PlayStateResultEventHandler dlgPlayStateResult)
        {
            // Sends command 21. The reply uses the same flag layout as QueryPlayState.
            if (mode != TypeMode.Nothing || adapter == null || adapter.isOnline.Wert==false)
                return false;

            mode = TypeMode.PlayState;
            this.adapter = adapter;
            this.dlgPlayStateResult = dlgPlayStateResult;
            byte[] package = new byte[adapter.UserPackageSize];

            // Befehl
            package[0] = 21;

            return adapter.ConfigurationSend(package, QueryPlayStateResult, null);
        }


        /// <summary>
        /// Die Funktion meldet dem Subsystem die wiederhergestellte
        /// Konfiguration; die Antwort liefert die Play-State-Flags.
        /// </summary>
        /// <param name="adapter">Treibemodul</param>
        /// <param name="dlgPlayStateResult">Delegat zur Rueckgabe der Flags</param>
        /// <returns>true  - Anfang erfogreich
        ///          false - Prozedure kann nicht Starten</returns>
        public bool PlayStateConfigurationRestored(
            DaliCommunication.Adapter.Adapter_Base adapter,
            PlayStateResultEventHandler dlgPlayStateResult)
        {
            // Sends command 22. The reply uses the same flag layout as QueryPlayState.
            if (mode != TypeMode.Nothing || adapter == null || adapter.isOnline.Wert==false)
                return false;

            mode = TypeMode.PlayState;
            this.adapter = adapter;
            this.dlgPlayStateResult = dlgPlayStateResult;
            byte[] package = new byte[adapter.UserPackageSize];

            // Befehl
            package[0] = 22;

            return adapter.ConfigurationSend(package, QueryPlayStateResult, null);
        }

        public bool TryToGoDownTo(
            DaliUnit_Base daliUnit,
            TypeConfigurationState state)
        {
            // Relies on the declaration order of TypeConfigurationState. A target at or above the
            // current state counts as already reached.
            if (state >= configurationState)
                return true;

            switch (state)
            {
                case TypeConfigurationState.Stop:
                    // The stop is sent with an empty access code and no callback. The method
                    // returns true as soon as the request is issued, whatever the controller
                    // answers.
                    Stop(
                        daliUnit.adapter,
                        String.Empty,
                        null);

                    configurationState = TypeConfigurationState.Stop;
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Die Funktion prueft, ob eine Aenderung am Geraet zulassig ist,
        /// und setzt ggf. den Konfigurationszustand des Adapters im Host.
        /// Danach wird die interne Konfigurationsaenderungszaehlung erhoeht.
        /// </summary>
        /// <returns>true  - Aenderung zulassig
        ///          false - Aenderung nicht zulassig</returns>
        public bool MakeChange()
        {
            // Wird das erste Mal geaendert?
            if (configurationState == TypeConfigurationState.Stop)
                configurationState = TypeConfigurationState.StopAndChanged;

            if (configurationState == TypeConfigurationState.StopAndChanged)
            {
                configurationChangeCount++;
                return true;
            }
            else
            {
                // Outside the stopped states, changes are refused and the count is reset.
                configurationChangeCount = 0;
                return false;
            }
        }

        /// <summary>
        /// Prueft, ob eine Aenderung am Geraet zuvor zulassig war,
        /// und setzt ggf. den Konfigurationszustand des Adapters im Host.
        /// Danach wird die interne Konfigurationsaenderungszaehlung decrementiert.
        /// </summary>
        /// <returns>true  - meldet, dass eine Aenderung gesetzt war
        ///          false - meldet, dass keine Aenderung gesetzt war</returns>
        public bool RemoveChange()
        {
            // Only a count that drops from 1 to 0 returns the state to Stop and yields true. An
            // earlier decrement returns false.
            if (configurationState == TypeConfigurationState.StopAndChanged)
            {
                if (configurationChangeCount > 0)
                {
                    configurationChangeCount--;

                    if (configurationChangeCount == 0)
                    {
                        configurationState = TypeConfigurationState.Stop;
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
