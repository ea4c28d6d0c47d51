using System;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;

using SYROVIO.LMS.Localization;

using Common;
using DaliCommunication;

namespace DaliInputDevice
{
    /// <summary>
    /// Verwaltung der InputDevices<br></br>
    /// </summary>
    public class InputDeviceContainer : Element
    {
        public DeviceTitelContainer deviceTitelContainer = null;               //! <summary>Referenz zum DeviceTitelContainer</summary>
        public DaliPortContainer daliPortContainer = null;                     //! <summary>Referenz zum DaliPortContainer</summary>
        public InputChannelContainer inputChannelContainer = null;              //! <summary>Referenz zum inputChannelContainer</summary>


        private DataChangeLog dataChangeLog = null;                             //! <summary>Referenz zum Change-Log</summary>
        private ReceiveDaliItemEventHandler daliItemEventHandler = null;        //! <summary>EventHandler bei eingehenden Dali-Items</summary>
        private object createLocker = new object();

        private uint addressingPortMaskRunning;
        private uint scanPortMask;


        /// <summary>
        /// Constructor<br></br>
        /// </summary>
        public InputDeviceContainer()
        {
            Init(null, null);
        }
        /// <summary>
        /// Constructor<br></br>
        /// </summary>
        /// <param name="deviceTitelContainer">Referenz zum DeviceTitelContainer</param>
        /// <param name="daliPortContainer">Referenz zum DaliPortContainer</param>
        public InputDeviceContainer(DeviceTitelContainer deviceTitelContainer, DaliPortContainer daliPortContainer)
        {
            Init(deviceTitelContainer, daliPortContainer);
        }
        /// <summary>
        /// Constructor<br></br>
        /// </summary>
        /// <param name="deviceTitelContainer">Referenz zum DeviceTitelContainer</param>
        /// <param name="daliPortContainer">Referenz zum DaliPortContainer</param>
        /// <param name="dataChangeLog">Referenz zum Change-Log</param>
        public InputDeviceContainer(DeviceTitelContainer deviceTitelContainer, DaliPortContainer daliPortContainer, DataChangeLog dataChangeLog)
        {
            this.dataChangeLog = dataChangeLog;
            Init(deviceTitelContainer, daliPortContainer);
        }

        /// <summary>
        /// Constructor<br></br>
        /// </summary>
        /// <param name="deviceTitelContainer">Referenz zum DeviceTitelContainer</param>
        /// <param name="daliPortContainer">Referenz zum DaliPortContainer</param>
        /// <param name="dataChangeLog">Referenz zum Change-Log</param>
        public InputDeviceContainer(DeviceTitelContainer deviceTitelContainer, DaliPortContainer daliPortContainer, InputChannelContainer inputChannelContainer, DataChangeLog dataChangeLog)
        {
            this.inputChannelContainer = inputChannelContainer;
            this.dataChangeLog = dataChangeLog;
            Init(deviceTitelContainer, daliPortContainer);
        }

        #region Überladene virtuelle Basis-Methoden
        /// <summary>
        /// Container entfernen<br></br>
        /// </summary>
        public override void ClearContainer()
        {
            ClearContainerBase();       // Container in InputDeviceContainer aufräumen

            // The channel container is cleared with ClearContainerBase and not ClearContainer, so
            // any override of ClearContainer in that class is not run from here.
            if(inputChannelContainer != null)
            {
                inputChannelContainer.ClearContainerBase();
            }
        }

        /// <summary>
        /// Container entfernen<br></br>
        /// </summary>
        public void ClearContainerBase()
        {
            base.ClearContainer();
        }


        /// <summary>
        /// DataItem-Discriptoren der Daten des Elements und aller "Untercontainer" und "Unterelemente", die dem Filterkriterium entsprechen zur Liste hinzufügen<br></br>
        /// </summary>
        /// <param name="list">DataItem-DiscriptorenListe</param>
        /// <param name="onlyDefault">Parameter < 0, wenn alle DataItem-Discriptoren in die Liste kommen sollen<br></br>
        /// Der Wert wird von allen überladenen Methoden rekursiv weitergegeben<br></br>
        /// bei >= 0 werden nur Default-Elemente eingetragen</param>
        /// <param name="deep">aktuelle Ebene des Eintrags(der Container erzeugt)<br></br>
        /// Basis-Element fängt mit 1 an</param>
        /// <param name="deepMax">maximale Ebene (für die Ableitung) der Einträge in die Liste(deep-1)(der Container erzeugt)<br></br>
        /// ist deep > deepMax, dann die Methode nicht weiter aufrufen oder abbrechen</param>
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            if(Count == 0)
            {
                // An empty container still contributes the InputDevice descriptors. It does this
                // only below the base level and within deepMax, and initializes
                // InputDevice.dataItemList first if it does not exist yet.
                if (deep - 1 <= deepMax  && deep - 1 > 0)               // ohne ist soll keine abgeleitete Klasse und der Base-Container erzeugt werden
                {
                    if(InputDevice.dataItemList == null)
                    {
                        InputDevice.InitClass();
                    }

                    list.AddList(InputDevice.dataItemList);
                }
            }
            else
            {
                base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
            }
        }

        /// <summary>
        /// Überladene ToString-Methode<br />
        /// stellt dar, wie das Element im TreeView dargestellt wird<br />
        /// </summary>
        /// <returns>Darstellung des Containers im TreeView</returns>
        override public string ToString()
        {
            if (container == null || container.Count == 0)
            {
                return "No InputDevice";
            }
            else
            {
                return "InputDevice count: " + container.Count.ToString();
            }
        }
        #endregion

        private Common.StringContainer changeMessageFilterNegative = null;
        /// <summary>
        /// Element in der Container introduzieren<br />
        /// </summary>
        /// <param name="item">Element, welches hinzugefügt werden soll</param>
        /// <returns>Position des hinzugefügten Elements</returns>
        override public int Add(Element item, TypeMessageFilter messageFilter, StringContainer changeMessageFilter)
        {
            // The filter list is built on the first Add and then reused by every later call.
            if (changeMessageFilterNegative == null)
            {
                changeMessageFilterNegative = new StringContainer();
                changeMessageFilterNegative.Add("dtr");
                changeMessageFilterNegative.Add("dtr1");
                changeMessageFilterNegative.Add("dtr2");
                changeMessageFilterNegative.Add("mem");
            }

            // Callers asking for all change messages get the negative filter instead, which passes
            // the names dtr, dtr1, dtr2 and mem. Other filters are passed through unchanged.
            if (messageFilter == TypeMessageFilter.All)
            {
                return base.Add(item, TypeMessageFilter.OnlyChangeMessageFilterNegativ, changeMessageFilterNegative);
            }
            else
            {
                return base.Add(item, messageFilter, changeMessageFilter);
            }
        }



        byte dtr = 0;       //! <summary>gemerkter Wert von Dali Cmd 193 dtr (C10257)</summary>
        byte dtr1 = 0;      //! <summary>gemerkter Wert von Dali Cmd 195 dtr1(C10273)</summary>
        byte dtr2 = 0;      //! <summary>gemerkter Wert von Dali Cmd 196 dtr2(C10274)</summary>
        #region Search

        /// <summary>
        /// suchen ob am Dali-Port Geräte erreichbar sind und welche Kanalanzahl sie haben oder löschen, wenn das Gerät nicht mehr erreichbar ist <br></br>
        /// </summary>
        /// <param name="sport">auf welchen Port soll gesucht werden(Bitweise 0 = FirstPort)</param>
        /// <param name="searchResult">Ergebnis der Such und Scan</param>
        /// <returns>suche gestartet</returns>
        public bool Search(uint portMask, ScanResultEventHandler searchResult)
        {
            if (!progress.IsFree())
            {
                return false;
            }
            this.searchResult = searchResult;
            scanAfterSearch = false;
            return Search(portMask);
        }
        /// <summary>
        /// suchen ob am Dali-Port Geräte erreichbar sind und welche Kanalanzahl sie haben oder löschen, wenn das Gerät nicht mehr erreichbar ist <br></br>
        /// </summary>
        /// <param name="sport">auf welchen Port soll gesucht werden(Bitweise 0 = FirstPort)</param>
        /// <returns>suche gestartet</returns>
        public bool Search(uint portMask)
        {
            // Counts only ports that are set in the mask and also exist in daliPortContainer. Mask
            // bits above 15 are never looked at, so a mask of 0 or one naming only missing ports
            // returns false before the progress display is touched.
            searchStepCount = 0;            // Anzahl der Ports
            byte port = 0;
            for(; port < 16; port++)
            {
                if((portMask & (1 << port)) != 0)
                {
                    if(port < daliPortContainer.Count)
                    {
                        searchStepCount++;
                    }
                }
            }
            if(searchStepCount == 0)
            {
                return false;
            }
            // Each port runs nine sequences: eight queries of eight addresses each cover short
            // addresses 0..63, and one more goes to address 255. With two ports this gives 18
            // progress steps.
            searchStepCount *= 9;

            searchActualStep = 0;

            if(dlgSearchCancelProgressEventHandler == null)
            {
                dlgSearchCancelProgressEventHandler = new CancelProgressEventHandler(SearchCancel);
            }
            progress.OnCancelProgress += dlgSearchCancelProgressEventHandler;
            // When the search runs ahead of a scan, Scan has already sized the progress display
            // for all ports, so it must not be shrunk to one channel here.
            if(!scanAfterSearch)
            {
                progress.SetSize(1);
            }
            progress.SetStepCount(0, searchStepCount);
            progress.Start(new CancelProgressEventHandler(SearchCancel));
            // The flag is reset only after Start, so a cancel request from an earlier run cannot
            // stop the sequence sent below.
            searchCancel = false;
            searchFinished = false;

            // The tag carries the first short address of the batch. The result handler reads it
            // back to know which addresses the replies belong to.
            byte deviceNr = 0;      // next DeviceNr to search, in 0..7 - 8..15 - .. - 64..71 step = 8
            DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(DlgSearchDevicesSequenceResult));       // Dali-Sequence
            sequence.tag = deviceNr;

            for(port = 0; port < 8; port++)
            {
                // The address byte is the short address shifted left one bit with the low bit set,
                // in the form described at the reply handling in GetDaliItem. For example, address
                // 5 gives 0x0B.
                sequence.AddThreeByteCommand((byte)((deviceNr << 1) | 0x01), 0xc0, 0x9a, null);
                deviceNr++;
            }

            // A return of 0 means no port accepted the sequence. The progress display is released
            // so the next Search or Scan is not refused by IsFree.
            if(daliPortContainer.SendDaliSequence(sequence, portMask) == 0)
            {
                progress.Finished();
                return false;
            }
            return true;
        }
        private bool searchCancel = false;
        private bool searchFinished = false;
        private uint searchActualStep = 0;
        private uint searchStepCount = 0;
        private ScanResultEventHandler searchResult = null;
        public void SearchCancel(bool inAnyCase)
        {
            if (inAnyCase)              // Abbruch => von aussen
            {
                SearchFinished(false);
            }
            else  // Abbruch durch user
            {
                searchCancel = true;
            }
        }
        public CancelProgressEventHandler dlgSearchCancelProgressEventHandler = null;
        /// <summary>
        /// Antwort auf die Device-Suche(Query-Control-Gear mit Anrufen für jede Gruppe)
        /// </summary>
        /// <param name="port">auf welchem Port hat die Antwort kommen</param>
        /// <param name="result"><see cref="TypeSequenzResult" />Typ des Sequenzergebnis</param>
        /// <param name="sequence">die Dali-Sequenz</param>
        public void DlgSearchDevicesSequenceResult(byte port, DaliCommunication.TypeSequenceResult result, DaliCommunication.DaliSequence sequence)
        {
            byte deviceNr = 0;
            if (searchFinished)
                return;
            // Any result other than 0, or a cancel request from the user, ends the whole search
            // through SearchFinished(false). Later replies on other ports then find the search
            // already finished and are ignored.
            if((result != 0) || searchCancel)
            {
                SearchFinished(false);
                return;
            }

            InputDevice device;

            byte startDeviceNr = 0;
            try
            {
                startDeviceNr = (byte)sequence.tag;
            }
            catch
            {
                return;
            }

            // One step is counted per answered sequence on any port. The search therefore ends
            // only when every selected port has sent all nine of its sequences.
            lock (createLocker)
            {
                searchActualStep++;
            }
            if(progress != null)
            {
                progress.SetStep(0, searchActualStep);
            }

            for(byte nr = 0; nr < sequence.Count; nr++)
            {
                deviceNr = (byte)(startDeviceNr + nr);
                // Batch entries past 63 stand for the single query sent to address 255, so they
                // are mapped to 255 and handled in the second branch.
                if(deviceNr > 63)
                {
                    deviceNr = 255;
                }

                device = GetDevice(port, deviceNr);
                if (deviceNr < 64)
                {
                    switch (sequence.GetReplyType(nr))         // Type of Reply
                    {
                        // A value reply makes sure the device exists and takes the reply as its
                        // channel count.
                        case TypeReply.Value:           // Devices available
                            if (device == null)
                            {
                                device = GetMakeDevice(port, deviceNr);
                            }

                            if (device != null)
                            {
                                device.SetChannelSize(sequence.GetReplyValue(nr));
                            }
                            break;
                        // An invalid reply still shows that something answered at this address, so
                        // the device is kept or created, but its channel count is left unchanged.
                        case TypeReply.Invalid:         // nothing on dali
                            if (device == null)
                            {
                                device = GetMakeDevice(port, deviceNr);
                            }
                            break;
                        case TypeReply.Timeout:
                        default:
                            // No answer means the device is gone. The DeviceTitel of each of its
                            // channels is first marked as not existing, so the titles do not keep
                            // pointing at channels that are being removed, and only then is the
                            // device destroyed.
                            if (device != null )
                            {
                                for (int j = 0; j < device.inputChannelContainer.Count; j++) 
                                {
                                    InputChannel inputChannel = device.inputChannelContainer.GetElement(j) as InputChannel;
                                    DeviceTitel deviceTitel = inputChannel.DeviceTitel;
                                    if(deviceTitel != null)
                                    {
                                        deviceTitel.existing.ValidWert = false;
                                    }
                                }

                                device.Destroy();
                            }
                            break;
                    }
                }
                else if (deviceNr == 255)
                {
                    switch (sequence.GetReplyType(nr))         // Type of Reply
                    {
                        case TypeReply.Invalid:         // nothing on dali
                        case TypeReply.Value:           // Devices available
                            if (device == null)
                            {
                                device = GetMakeDevice(port, deviceNr);
                            }
                            break;
                        case TypeReply.Timeout:
                        default:
                            if (device != null)
                            {
                                device.Destroy();
                            }
                            break;
                    }
                }
            }

            if (startDeviceNr < 64)
            {
                // The next batch starts right after the last address handled. After 0..7 it is 8,
                // and after 56..63 it is 64, which sends the single query to 255 below with tag
                // 64.
                startDeviceNr = (byte)(deviceNr + 1);

                DaliSequence sequenceNext = new DaliSequence(new DaliSequenceResultEventHandler(DlgSearchDevicesSequenceResult));       // Dali-Sequence
                sequenceNext.tag = startDeviceNr;

                if (startDeviceNr < 63)
                {
                    byte count = 8;      // next DeviceNr to search, in 0..7 - 8..15 - .. - 64..71 step = 8
                    if(startDeviceNr + count >= 64)
                    {
                        count = (byte)(64 - startDeviceNr);
                    }

                    for (byte nr = 0; nr < 8; nr++)
                    {
                        deviceNr = (byte)(startDeviceNr + nr);
                        sequenceNext.AddThreeByteCommand((byte)((deviceNr << 1) | 0x01), 0xc0, 0x9a, null);
                    }
                }
                else
                {
                    // This sequence has only one command, so its result handler sees one entry.
                    // That entry maps to 255 and then reaches the finish check because its tag is
                    // 64.
                    sequenceNext.AddThreeByteCommand(255, 0xc0, 0x96, null);
                }

                // Follow-up sequences go only to the port that answered, so each port walks
                // through its own addresses independently.
                DaliPort daliPort = (DaliPort)daliPortContainer.GetElement(port);
                if(daliPort != null)
                {
                    daliPort.SendSequence(sequenceNext);
                }
            }
            else
            {
                // Only the last port to finish its 255 query completes the search. Ports that
                // finish earlier just return here.
                if (searchActualStep >= searchStepCount)
                {
                    SearchFinished(true);
                }
            }
        }

        /// <summary>
        /// The callback runs before the cancel handler is removed. A handler that starts a new
        /// action from the callback, such as StartScanAfterSearch, therefore runs while this
        /// handler is still attached.
        /// </summary>
        private void SearchFinished(bool ok)
        {
            if (searchFinished)
                return;
            searchFinished = true;
            progress.Finished();

            if (searchResult != null)
            {
                searchResult(ok);
            }
            progress.OnCancelProgress -= dlgSearchCancelProgressEventHandler;
        }

        private bool scanAfterSearch = false;
        /// <summary>
        /// Set as the search callback by Scan when the container was empty, so a successful search
        /// goes straight into the scan. A failed one releases the progress display.
        /// </summary>
        private void StartScanAfterSearch(bool ok)
        {
            if(ok)
            {
                StartScan();
            }
            else
            {
                progress.Finished();
            }
        }
        #endregion

        private DataItemDiscriptorList scanDataItemListList = null;
        private ScanResultEventHandler scanResult = null;
        #region Scan

        /// <summary>
        /// Scannt den Bus<br />
        /// <param name="scanDataItemListList">Liste der zu scannenden Daten</param>
        /// <param name="scanResult">EventHandler zur Weiterleitung des Ergebnis des Scans</param>
        /// <returns>Ergebnis ok, wenn true</returns>
        public bool Scan(uint portMask, DataItemDiscriptorList scanDataItemListList, ScanResultEventHandler scanResult)
        {
            if (!progress.IsFree())
            {
                return false;
            }

            if (daliPortContainer == null || daliPortContainer.daliUnit == null || daliPortContainer.daliUnit.adapter == null || daliPortContainer.daliUnit.adapter.isOnline.Wert == false)
            {
                return false;
            }
            if (scanDataItemListList == null || scanDataItemListList.Count == 0)
            {
                return false;
            }

            scanPortMask = portMask;
            this.scanDataItemListList = scanDataItemListList;
            this.scanResult = scanResult;

            // Channel 0 is left for the search that may run first, and port p reports on channel 1
            // + p. For example, with 3 ports the size is 4.
            progress.SetSize((byte)(daliPortContainer.Count + 1));       // only InputDeviceContainer-Container
            progress.Clear();

            byte count = 0;
            for (byte port = 0; port < daliPortContainer.Count; port++)
            {
                if((portMask & (1 << port)) != 0)
                {
                    count++;
                    // Each selected port needs one step for every data item at each of the 64
                    // short addresses. For example, 5 items give 320 steps.
                    progress.SetStepCount((byte)(1 + port), (uint)(this.scanDataItemListList.Count * 64));
                }
            }

            if(count == 0)
            {
                progress.Clear();
                return false;
            }

        
            // Scanning with no known devices would scan nothing, so the devices are searched first
            // and the scan is chained through the callback.
            if (Count == 0)              // Abfrage ob es auf dem Bus noch Devices gibt, wenn nicht dann vorher search
            {
                scanAfterSearch = true;
                if (Search(scanPortMask))
                {
                    // Set only after Search has started, because the public Search overload would
                    // otherwise be needed to pass it. The first result callback comes from a bus
                    // reply, after this assignment.
                    searchResult = new ScanResultEventHandler(StartScanAfterSearch);
                    return true;
                }
                return false;
            }
            
            scanAfterSearch = false;
            StartScan();
            return true;
        }

        public void StartScan()
        {
            // A search that found nothing leaves the container empty. In that case no scan is
            // started, and scanResult is reported at once.
            if (Count == 0)
            {
                if (scanResult != null)
                {
                    scanResult(true);
                }
                return;
            }

            // The last argument is the offset of the first progress channel for ports, matching
            // the 1 + port layout set up in Scan.
            ScanManagerPorts scanManagerPorts = new ScanManagerPorts(scanDataItemListList, this, daliPortContainer, scanPortMask, scanResult, progress, 1);
            scanManagerPorts.Start();
        }
        #endregion

        public void CancelProgress()
        {
            progress.CancelAction();
        }

        #region property

        #region Addressing
        /// <summary>
        /// Offset, ab wann die Anzeige des Fortschritts am Dali-Addressing starten kann<br></br>
        /// die ersten Progress-Channel sind für die Suche/Scan am Bus benutzt<br></br>
        /// 0 = am Anfang<br></br>
        /// 1 = startet ab dem ersten Channel<br></br>
        /// </summary>
        public byte addressingProgressChannelOffset = 0;

        public Addressing_Coupler[] addressingArray = null;
        private CancelProgressEventHandler dlgAddressingCancel = null;
        private ResultEventHandler dlgAdressingResultEventHandler = null;
        private bool addressingResult = false;

        /// <summary>
        /// Adressierung an den Ports starten<br></br>
        /// </summary>
        /// <param name="portMask">auf welchen Ports soll adressiert werden(Bitweise 0 = FirstPort)</param>
        /// <param name="synchroniseContainer">Container abgleichen</param>
        /// <param name="adressingResultEventHandler">EventHandler für das Ergebnis der Adressierung</param>
        /// <returns>Adressierung gestartet</returns>
        public bool AddressingStart(uint portMask, bool synchroniseContainer, ResultEventHandler adressingResultEventHandler)
        {
            return AddressingStart(portMask, synchroniseContainer, default(TypeAddressingProtocol), false, false, adressingResultEventHandler);
        }

        /// <summary>
        /// Adressierung an den Ports starten<br></br>
        /// </summary>
        public bool AddressingStart(uint portMask, bool synchroniseContainer, TypeAddressingProtocol protocol, bool noRandomise, bool noAddressChange)
        {
            return AddressingStart(portMask, synchroniseContainer, protocol, noRandomise, noAddressChange, null);
        }

        /// <summary>
        /// Adressierung an den Ports starten<br></br>
        /// </summary>
        public bool AddressingStart(uint portMask, bool synchroniseContainer, TypeAddressingProtocol protocol, bool noRandomise, bool noAddressChange, ResultEventHandler adressingResultEventHandler)
        {
            // Addressing is refused while another search, scan or addressing still holds the
            // progress display, or while any port's addressing bit is still set.
            if (progress != null && !progress.IsFree())
            {
                return false;
            }
            if (addressingPortMaskRunning != 0 || portMask == 0)
            {
                return false;
            }

            // The couplers are built once, one per port that exists at this time. Ports added to
            // daliPortContainer later get no coupler.
            if (addressingArray == null)
            {
                addressingArray = new Addressing_Coupler[daliPortContainer.Count];
                for (byte i = 0; i < daliPortContainer.Count; i++)
                {
                    DaliPort daliPort = daliPortContainer.GetElement(i) as DaliPort;
                    addressingArray[i] = new Addressing_Coupler(daliPort);
                }
            }

            if (progress != null)
            {
                // The size is only ever increased here, so progress channels in front of the
                // offset, used by search and scan, are kept.
                if (progress.Size < addressingArray.Length + addressingProgressChannelOffset)
                {
                    progress.SetSize((byte)(addressingArray.Length + addressingProgressChannelOffset));
                }
                progress.Clear();
            }

            dlgAdressingResultEventHandler = adressingResultEventHandler;
            // Starts as true and is only ever lowered by a port that finishes with a result other
            // than Finish. The final callback therefore reports true only if every port succeeded.
            addressingResult = true;

            for (byte port = 0; port < addressingArray.Length; port++)
            {
                if ((portMask & (1 << port)) != 0)
                {
                    addressingArray[port].Start(new AddressingResultsEventHandler(DlgAddressingResults), synchroniseContainer, protocol, noRandomise, noAddressChange);
                    // The bit is set after Start. A coupler that reports completion synchronously
                    // inside Start would clear a bit that is not yet set, and the bit would then
                    // stay set.
                    Binary.SetBit(ref addressingPortMaskRunning, port);
                    if (progress != null)
                    {
                        progress.SetStepCount((byte)(port + addressingProgressChannelOffset), 1);
                    }
                }
                else
                {
                    if (progress != null)
                    {
                        // Ports that are not selected get a step count of 0, so their channels do
                        // not hold the overall progress open.
                        progress.SetStepCount((byte)(port + addressingProgressChannelOffset), 0);
                    }
                }
            }

            if (dlgAddressingCancel == null)
            {
                dlgAddressingCancel = new CancelProgressEventHandler(AddressingAbort);
            }
            if (progress != null)
            {
                progress.Start(new CancelProgressEventHandler(AddressingAbort));
            }
            return true;
        }

        /// <summary>
        /// Adressierung an allen Ports abbrechen<br></br>
        /// </summary>
        public void AddressingAbort(bool inAnyCase)
        {
            if (addressingArray != null)
            {
                foreach (Addressing_Coupler coupler in addressingArray)
                {
                    coupler.Abort(inAnyCase);
                }
            }
            // The running mask is cleared without waiting for the couplers to report. A new
            // AddressingStart is therefore accepted right after the abort.
            addressingPortMaskRunning = 0;
        }

        private void DlgAddressingResults(byte port, TypeAddressingResult result, bool finish, byte shortAddress, uint randomAddress)
        {
            if (finish)
            {
                // Each port reports finish once. The result callback fires when the last running
                // bit is cleared.
                Binary.ClearBit(ref addressingPortMaskRunning, port);
                if (progress != null)
                {
                    progress.SetStepFinished((byte)(port + addressingProgressChannelOffset));
                }
                if (result != TypeAddressingResult.Finish)
                {
                    addressingResult = false;
                }
            }

            // This check also runs for results that are not finished. If the mask is already 0,
            // for example after AddressingAbort, every later report calls the result handler
            // again.
            if (addressingPortMaskRunning == 0)
            {
                if (dlgAdressingResultEventHandler != null)
                {
                    dlgAdressingResultEventHandler(addressingResult);
                }
            }
        }

        #endregion

        /// <summary>
        /// Fortschritt der auszuführenden Aktion<br></br>
        /// </summary>
        public Common.Progress Progress
        {
            get
            {
                return progress;
            }
        }

        private Common.Progress progress = null;                // Fortschrittsanzeige
        #endregion property

        #region private function
        /// <summary>
        /// Initialisieren der internen Devices<br></br>
        /// </summary>
        /// <param name="daliPortContainer">Referenz zu der internen Schnittstelle nach aussen(den Anschlüssen nach aussen)</param>
        public void Init(DeviceTitelContainer deviceTitelContainer, DaliPortContainer daliPortContainer)
        {
            xmlName = "InputDeviceContainer";
            name = "InputDeviceContainer";
            isOnlyContainer = true;                             //! Container enthält nur Elemente, kann durch den User nicht automatisch umbenannt werden
            isClearable = true;                                 //! Container kann entfernt werden
            storeContainerInXml = true;                         //! Container wird mit in die Xml-Datei gespeichert

            // Every constructor goes through Init, so progress is never null after construction.
            // The null checks in the addressing code are therefore always satisfied.
            progress = new Progress();

            this.deviceTitelContainer = deviceTitelContainer;
            this.daliPortContainer = daliPortContainer;

            if(daliPortContainer != null)
            {
                // The handler is kept in a field so the same delegate instance is attached to
                // every port. Only ports present at construction time are subscribed.
                daliItemEventHandler = GetDaliItem;
                for(byte i = 0; i < daliPortContainer.Count; i++)
                {
                    DaliPort port = (DaliPort)daliPortContainer.GetElement(i);
                    if(port != null)
                    {
                        port.OnReceiveDaliItem += daliItemEventHandler;
                    }
                }
            }
        }

        /// <summary>
        /// Antwort auf Dali-Aktion(z.B.:Dali-Reset) bekommen<br></br>
        /// </summary>
        /// <param name="daliItem">Dali-Antwort(command / reply)</param>
        public override void GetDaliItem(DaliItem daliItem)
        {
            switch(daliItem.type)
            {
                case TypDaliItemTyp.ThreeByte:
                    switch (daliItem.cmdAdressTyp)
                    {
                        case TypCmdAdress.All:                  // Broadcast
                            if(daliItem.group == TypDaliItemGroup.Command)
                            {
                                switch(daliItem.cmdNr)
                                {
                                    case TypeCmdNr.Cmd_C10257:      // dtr
                                        // The DTR values are broadcast to every device, so they
                                        // are copied into all known devices. They are also stored
                                        // here so that devices created later by GetMakeDevice
                                        // start with the same values.
                                        dtr = daliItem.thirdByte;
                                        if(container != null)
                                        {
                                            foreach(Element el in container)
                                            {
                                                InputDevice device = (InputDevice)el;
                                                device.dtr.ValidWert = dtr;
                                            }
                                        }
                                        break;
                                    case TypeCmdNr.Cmd_C10273:      // dtr1
                                        dtr1 = daliItem.thirdByte;
                                        if(container != null)
                                        {
                                            foreach(Element el in container)
                                            {
                                                InputDevice device = (InputDevice)el;
                                                device.dtr1.ValidWert = dtr1;
                                            }
                                        }
                                        break;
                                    case TypeCmdNr.Cmd_C10274:      // dtr2
                                        dtr2 = daliItem.thirdByte;
                                        if(container != null)
                                        {
                                            foreach (Element el in container)
                                            {
                                                InputDevice device = (InputDevice)el;
                                                device.dtr2.ValidWert = dtr2;
                                            }
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                if (daliItem.group == TypDaliItemGroup.Reply)                   // Reply
                                {
                                    if (daliItem.ReplyExistOk)
                                    {
                                        if (daliItem.cmdNr == TypeCmdNr.Cmd_C10269)            // Cmd:   YAAA AAA1     -> Can you read from Address AAAAAA?
                                        {
                                            // A reply of 255 means no device. Otherwise the short
                                            // address sits above the low bit, so a reply of 0x0B
                                            // gives address 5.
                                            if (daliItem.reply < 255)                           // AnswerAdr  +  1~[0x00, 0x7F] if OK; [0xFF] if not
                                            {
                                                byte shortAddress = (byte)(daliItem.reply >> 1);
                                                GetMakeDevice(daliItem.port, shortAddress);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case TypCmdAdress.Broadcast:           // Broadcast
                            if(container != null)
                            {
                                 for(int i = 0; i < container.Count; i++)
                                 {
                                     InputDevice device = container[i] as InputDevice;
                                     // The cast with as assumes the container holds only
                                     // InputDevice elements. GetContainerElement and GetMakeDevice
                                     // add only that type.
                                     device.GetDaliItem(daliItem);
                                 }
                            }
                            break;
                        case TypCmdAdress.Address:              // shortAddress
                            InputDevice dDevice = GetDevice(daliItem.port, daliItem.cmdAdressValue);
                            if (dDevice != null)
                            {
                                dDevice.GetDaliItem(daliItem);
                            }
                            else                                    // Device not found => test if reply and device not disabled => make new Device
                            {
                                if (daliItem.group == TypDaliItemGroup.Reply)                  // Cmd is Reply
                                {
                                    // A reply to a single address that did not time out proves a
                                    // device is there. That device is created on the fly even when
                                    // it was not found by a search.
                                    if (!daliItem.replyTimeout)                         // den Timeout für den Search-Adapter rausnehmen!!!!!!!!
                                    {
                                        dDevice = GetMakeDevice(daliItem.port, daliItem.cmdAdressValue);
                                        if(dDevice != null)
                                        {
                                            dDevice.GetDaliItem(daliItem);
                                        }
                                    }
                                }
                            }
                            break;
                    }
                    break;
            }
        }
        #endregion private function

        #region deviceInterface
        /// <summary>
        /// Device in der Liste finden<br></br>
        /// </summary>
        /// <param name="port">Port, an dem das Element hängt<br>255 -> Broadcast</br></param>
        /// <param name="shortAddress">Adresse am Dali-Bus(0 .. 63)</param>
        /// <returns>welche Bauteile an welchem Port sind schon bekannt?</returns>
        public InputDevice GetDevice(byte port, byte shortAddress)
        {
            lock (createLocker)
            {
                if(container != null)
                {
                    foreach(InputDevice item in container)
                    {
                        if(item.port.Wert == port && item.shortAddress.Wert == shortAddress)
                        {
                            return item;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Device anlegen<br></br>
        /// </summary>
        /// <param name="port">Port, an dem das Element hängt<br>255 -> Broadcast</br></param>
        /// <param name="shortAddress">Adresse am Dali-Bus(0 .. 63)</param>
        /// <returns>welche Bauteile an welchem Port sind schon bekannt?</returns>
        public InputDevice GetMakeDevice(byte port, byte shortAddress)
        {
            InputDevice device = null;

            // The lookup and the creation happen under one lock, so replies arriving on several
            // port threads cannot add two devices for the same port and address.
            lock (createLocker)
            {
                if (container != null)
                {
                    foreach (InputDevice item in container)
                    {
                        if (item.port.Wert == port && item.shortAddress.Wert == shortAddress)
                        {
                            device = item;
                            break;
                        }
                    }
                }

                if (device == null)
                {
                    device = new InputDevice(this, dataChangeLog, true);
                    device.port.ValidWert = port;
                    device.shortAddress.ValidWert = shortAddress;
                    device.dtr.Wert = dtr;
                    device.dtr1.Wert = dtr1;
                    device.dtr2.Wert = dtr2;
                    // The instance Add is used, so the default TypeMessageFilter.All is replaced
                    // by the negative filter list for dtr, dtr1, dtr2 and mem.
                    Add(device);
                }
            }
            return device;
        }

        /// <summary>
        /// InputChannel bekommen bzw. erzeugen<br></br>
        /// </summary>
        /// <param name="port">Port in der InputDevice hängt</param>
        /// <param name="shortAddress">Adresse am Dali-Bus(0 .. 63)</param>
        /// <param name="channel">Kanal am Device(1...) => 0 und Kanäle die es am Device nicht gibt werden zurückgewiesen</param>
        /// <returns></returns>
        public InputChannel GetMakeInputDeviceChannel(byte port, byte shortAddress, byte channel)
        {
            InputDevice device = null;
            InputChannel inputChannel = null;
            device = GetDevice(port, shortAddress);
            if (device != null)
            {
                if (device.channelSize.Valid)
                {
                    // Once the channel count is known, requests for channels above it return null
                    // and no channel is created.
                    if (channel > device.channelSize.Wert)
                    {
                        return null;
                    }
                    inputChannel = device.GetInputChannel(channel, false);
                    return inputChannel;
                }
                inputChannel = device.GetInputChannel(channel, true);
            }
            else
            {
                // Unknown devices are created only for an existing port, a short address in 0..63
                // and a channel in 1..127. Anything else returns null.
                if (port < daliPortContainer.Count && shortAddress < 64 && channel > 0 && channel < 128)    // port >= 0 ist immer wahr, wegen byte
                {
                    device = GetMakeDevice(port, shortAddress);
                }
                else
                {
                    return null;
                }
            }
            inputChannel = device.GetInputChannel(channel, true);
            return inputChannel;
        }

        /// <summary>
        /// Anzahl der Geräte am Port bekommen<br></br>
        /// </summary>
        /// <param name="port">Port, an dem das Element hängt<br>255 -> Broadcast</br></param>
        /// <returns>Anzahl der Elemente an dem Port</returns>
        public int GetPortInputDeviceCount(byte port)
        {
            int count = 0;
            if (container != null)
            {
                foreach (InputDevice item in container)
                {
                    if (item.port.Wert == port)
                    {
                        count++;
                    }
                }
            }
            return count;
        }
        #endregion

        /// <summary>
        /// Container-Element anhand des Xml-Strings erzeugen<br></br>
        /// </summary>
        /// <param name="xmlName">String mit dem das Element identifiziert wird</param>
        /// <param name="autoTitel">hier nicht benutzt</param>
        /// <param name="makeGuid">hier nicht benutzt</param>
        /// <returns>das erzeugte Element</returns>
        public override Element GetContainerElement(string xmlName, bool autoTitel, bool makeGuid) 
        {
            Element element = null;
            switch (xmlName)
            {
                case "InputDevice":
                    // Devices read from XML are added through the instance Add, so the same
                    // negative change-message filter applies to them.
                    element = new InputDevice(this, dataChangeLog, makeGuid);
                    break;
            }
            if (element != null)
            {
                Add(element);
            }
            return element;
        }
    }
}
