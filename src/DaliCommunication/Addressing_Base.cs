/*
 * Drives DALI ballast addressing as a state machine: Start clears the device list and sends a
 * first sequence, and each completed sequence passed to DaliSequenceResult advances state and
 * sends the next one. A scan of short addresses 0 to 63 collects random-address bytes. Each
 * address that still needs analysing is then re-randomised or isolated by a 24-bit binary search
 * on random addresses, after which found devices are queried, given free short addresses or
 * withdrawn. The Send methods and the UpdateDevice and ClearDevice hooks do nothing here and are
 * meant for derived classes. Finish closes a run and tallies results.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Common;
namespace DaliCommunication
{
    /// <summary>
    /// Holds all state for one addressing run on one port; a new run can only start once state is
    /// back to Nothing.
    /// </summary>
    public class Addressing_Base
    {
        /// <summary>
        /// Retries that TryStartAgain allows after the number of found devices stops growing.
        /// </summary>
        private const byte conMaxRepeatCount = 3;

        /// <summary>
        /// Port the run talks to; Start and every result event read its port number, so it must be
        /// set through Init or the port constructor before Start.
        /// </summary>
        public DaliPort daliPort = null;
        /// <summary>
        /// DALI unit taken from the port's DaliPortContainer; used as the log source for
        /// ProtocolCenter entries.
        /// </summary>
        protected DaliUnit_Base daliUnit = null;

        /// <summary>
        /// 24-bit random address confirmed by the last compare step of the binary search; once a
        /// device is found it holds that device's random address.
        /// </summary>
        private uint searchAddress;
        /// <summary>
        /// Candidate address for the next compare step; the GetNextSearchAddress getters report
        /// only the bytes that differ from searchAddress.
        /// </summary>
        private uint newSearchAddress;
        /// <summary>
        /// Bit the search decides next; 24 means no compare answer has been applied yet, and 0
        /// means the last bit is being resolved.
        /// </summary>
        private byte bitPos;

        /// <summary>
        /// Binds the port and looks up its unit; a null port leaves both unchanged, and the device
        /// list is created only once, so repeated calls keep existing entries.
        /// </summary>
        public void Init(DaliPort daliPort)
        {
            if (daliPort != null)
            {
                this.daliPort = daliPort;
                DaliPortContainer daliPortContainer = daliPort.UserGetElementByXmlName("DaliPortContainer") as DaliPortContainer;

                if (daliPortContainer != null)
                    daliUnit = daliPortContainer.daliUnit;
            }

            if (container == null)
                container = new List<AddressingDeviceTitel>();
        }

        /// <summary>
        /// One title per short address seen in the scan or assigned during the run; cleared at each
        /// Start and at each retry.
        /// </summary>
        public List<AddressingDeviceTitel> container = null;                       // Liste alle EVGs

        /// <summary>
        /// Current step; DaliSequenceResult uses it to decide what an arriving reply means and
        /// which sequence to send next.
        /// </summary>
        public TypeAddressingState state = TypeAddressingState.Nothing;             // Zustand
        /// <summary>
        /// 255 marks that no address is left to analyse; during the initial scan it can briefly
        /// reach 64 to collect the last address's random bytes.
        /// </summary>
        private byte scanAddress = 0;                                               // Adresse die aktuell während des Addressierens überprüft wird

        /// <summary>
        /// -1 when unset; set from scanAddress when a short-address query collides, so that after
        /// the retry the Initialise step re-randomises that address instead of searching it.
        /// </summary>
        private int scanAddressMultiRandom = -1;                                    // Adresse die nochmals zu untersuchen ist, wenn bei einer Abfrage mehrere Random-Adressen gefuden wurden

        /// <summary>
        /// Device count at the previous retry; a larger count now resets repeatCount, so progress
        /// earns fresh retries.
        /// </summary>
        private int lastEvgCount = 0;

        /// <summary>
        /// Counted by TryStartAgain; a nonzero value also makes QueryShortAddress treat any already
        /// known address as shared.
        /// </summary>
        private byte repeatCount = 0;                                               // Anzahl der Wiederholungen

        /// <summary>
        /// True once an initialise sequence has been sent, so Finish knows that a terminate
        /// sequence is needed to close it.
        /// </summary>
        private bool flagInitialise = false;

        /// <summary>
        /// Receives progress and error events; every call site checks it for null, so a run also
        /// works without one.
        /// </summary>
        private AddressingResultsEventHandler resultEventHandler = null;

        /// <summary>
        /// Stored by Start for derived classes; not read in this class.
        /// </summary>
        protected bool synchroniseContainer = false;

        /// <summary>
        /// Bit flags: BitInfo logs found and assigned addresses, BitWarning logs shared addresses
        /// and BitResult logs the summary in Finish.
        /// </summary>
        protected TypeAddressingProtocol protocol = TypeAddressingProtocol.Nothing;
        /// <summary>
        /// When true and no address needs analysing, the search starts without first re-randomising
        /// all devices.
        /// </summary>
        protected bool noRandomise = false;
        /// <summary>
        /// When true, devices found by the search keep their short address or stay unaddressed and
        /// are only withdrawn.
        /// </summary>
        protected bool noAddressChange = false;
        protected bool useQuiescentMode = false;

        /// <summary>
        /// Read from the unit's options at Start; it only shifts the addresses printed in info logs
        /// up by one, and the addresses sent are unchanged.
        /// </summary>
        private bool optionStartWithOne = false; 

        /// <summary>
        /// State counts: addresses in use and shared addresses after the initial scan, plus devices
        /// the search found without a short address.
        /// </summary>
        public int state_UsedAddressCount         = 0;
        public int state_MultiAddressCount        = 0;
        public int state_UnAddressedDeviceCount   = 0;

        /// <summary>
        /// Final tallies filled in by Finish(true) and reset by Start.
        /// </summary>
        public int result_DeviceCount             = 0;
        public int result_UsedAddressCount        = 0;
        public int result_MultiAddressCount       = 0;
        public int result_UnAddressedDeviceCount  = 0;
        /// <summary>
        /// Set when an unaddressed device was isolated at random address 0xFFFFFF, which may hide
        /// several devices, so the logged device counts are worded as lower bounds.
        /// </summary>
        public bool result_UnknowDeviceCount      = false;

        /// <summary>
        /// Creates an idle instance with no port; Init must be called with a port before Start.
        /// </summary>
        public Addressing_Base() 
        { 
            Init(null);
        }
 
        public Addressing_Base(DaliPort daliPort)
        {
            Init(daliPort);
        }

        /// <summary>
        /// Runs with defaults: no container sync, no logging, and randomising and address
        /// assignment enabled.
        /// </summary>
        public bool Start(AddressingResultsEventHandler resultEventHandler)
        {
           return Start(resultEventHandler, false, TypeAddressingProtocol.Nothing, false, false);

        }

        public bool Start(AddressingResultsEventHandler resultEventHandler, bool synchroniseContainer)
        {
           return Start(resultEventHandler, synchroniseContainer, TypeAddressingProtocol.Nothing, false, false);

        }

        /// <summary>
        /// Returns false and does nothing while a run is active. Otherwise it resets all counters
        /// and the device list and returns what SendAnyExistSequence returns, which is false in
        /// this base class.
        /// </summary>
        public bool Start(AddressingResultsEventHandler resultEventHandler, bool synchroniseContainer, TypeAddressingProtocol protocol, bool noRandomise, bool noAddressChange)
        {
            if (state != TypeAddressingState.Nothing)
                return false;

            this.resultEventHandler     = resultEventHandler;
            this.synchroniseContainer   = synchroniseContainer;
            this.protocol               = protocol;
            this.noRandomise            = noRandomise;
            this.noAddressChange        = noAddressChange;

            state_UsedAddressCount          = 0;
            state_MultiAddressCount         = 0;
            state_UnAddressedDeviceCount    = 0;

            result_DeviceCount             = 0;
            result_UsedAddressCount        = 0;
            result_MultiAddressCount       = 0;
            result_UnAddressedDeviceCount  = 0;
            result_UnknowDeviceCount       = false;

            // If the port container lookup fails, optionStartWithOne keeps its value from the
            // previous run.
            DaliPortContainer daliPortContainer = daliPort.UserGetElementByXmlName("DaliPortContainer") as DaliPortContainer;

            if (daliPortContainer != null)
                optionStartWithOne = daliPortContainer.daliUnit.optionData.GetOptionBool("startWithOne");

            if (container != null)
                container.Clear();

            repeatCount = 0;
            // AnyExist is set before sending so that the reply to the first sequence is handled in
            // that state.
            state = TypeAddressingState.AnyExist;

            return SendAnyExistSequence();
        }

        /// <summary>
        /// inAnyCase drops the run at once, with no terminate sequence and no results; otherwise
        /// Finish(false) sends terminate if needed but skips the tallies.
        /// </summary>
        public virtual void Abort(bool inAnyCase)
        { 
            if(inAnyCase)
                state = TypeAddressingState.Nothing;
            else
                Finish(false);
        }

        /// <summary>
        /// Resets the binary search to the full range and sends its first step.
        /// </summary>
        private bool StartSearch()
        {
            Reset();

            return SendSearchStepSequence();
        }

        /// <summary>
        /// Linear search of the device list; returns null for addresses 64 and above or when no
        /// title matches.
        /// </summary>
        public AddressingDeviceTitel GetDeviceTitelByShortAddress(byte shortAddress)
        { 
            if (container == null || shortAddress >= 64)
                return null;

            foreach (AddressingDeviceTitel deviceTitel in container)
            {
                if (deviceTitel.shortAddress == shortAddress)
                    return deviceTitel;
            }

            return null;
        }

        /// <summary>
        /// Moves scanAddress to the next device after it that still needs analysing, or to 255 when
        /// none is left. Clearing flagSendRandom gives each analysed address one fresh re-randomise
        /// attempt in the search.
        /// </summary>
        public byte GetNextAnalyseAddress()
        {
            byte findAddress = 0;
            flagSendRandom = false;
            
            // A scanAddress of 64 or more, such as 255, restarts at 0. Example: scanAddress 5
            // scans from 6, and scanAddress 63 gives start 64, so the loop is skipped and 255 is
            // returned.
            if (scanAddress < 64)
                findAddress = (byte)(scanAddress + 1);
            
            for (byte shortAddress = findAddress; shortAddress < 64; shortAddress++)
            {
                AddressingDeviceTitel device = GetDeviceTitelByShortAddress(shortAddress);

                if (device != null)
                {
                    if (device.MustByAnalysed())
                    {
                        scanAddress = shortAddress;
                        return scanAddress;
                    }
                }
            }

            scanAddress = 255;
            return scanAddress;
        } 

        /// <summary>
        /// Lowest short address 0 to 63 with no title in the list, or 255 when all 64 are taken.
        /// </summary>
        public byte GetNextFreeShortAddress()
        {
            for (byte shortAddress = 0; shortAddress < 64; shortAddress++)
            {
                AddressingDeviceTitel device = GetDeviceTitelByShortAddress(shortAddress);

                if (device == null)
                    return shortAddress;
            }

            return 255;
        }

        /// <summary>
        /// Restarts the whole run from AnyExist after an inconsistent reply, reporting typeResult
        /// and the attempt number first. Example: a first call with 5 devices and lastEvgCount 0
        /// sets repeatCount to 0. If later scans still find 5, it goes to 1, 2 and 3, and the next
        /// call reports ErrorBrokenBallast and ends the run with results.
        /// </summary>
        public bool TryStartAgain(TypeAddressingResult typeResult)
        {
                if (repeatCount < conMaxRepeatCount)           // wenn noch nicht zu oft versucht wurde
                {
                    if (lastEvgCount < container.Count)
                        repeatCount = 0;                
                    else
                        repeatCount++;

                    // Recorded before the list is cleared, so the next retry compares against this
                    // scan's size.
                    lastEvgCount = container.Count;

                    if (resultEventHandler != null)
                        resultEventHandler(daliPort.port, typeResult, false, scanAddress, 0);

                    if (resultEventHandler != null)
                        resultEventHandler(daliPort.port, TypeAddressingResult.ErrorTryAgain, false, scanAddress, repeatCount);

                    if (container != null)
                        container.Clear();

                    state = TypeAddressingState.AnyExist;

                    SendAnyExistSequence();
                    return true;
                }
                else     
                {
                    if (resultEventHandler != null)
                        resultEventHandler(daliPort.port, TypeAddressingResult.ErrorBrokenBallast, true, scanAddress, 0);                   

                    // Gives up with results, so the counts collected so far are still tallied and
                    // logged.
                    Finish(true);
                    return false;
                }
        }

        /// <summary>
        /// Gives the device isolated by the search the lowest free short address and stores its
        /// search address in a new title. readShortAddress is the device's current address, or 255
        /// if it has none. True means the set-address send succeeded and its result is handled in
        /// the SetShortAddress state; on false the caller withdraws the device itself.
        /// </summary>
        private bool SetNewShortAddress(byte readShortAddress)
        {
            byte shortAddress = 0;

            shortAddress = GetNextFreeShortAddress();
            // Set even when no sequence follows; the caller then overwrites it with Withdraw.
            state = TypeAddressingState.SetShortAddress;

            if (shortAddress == 255)
            {                
                // With all 64 addresses taken, a device that has an address gets it cleared by
                // sending 255, while a device without an address is left as it is.
                if (readShortAddress < 64) 
                {
                    if (resultEventHandler != null)
                        resultEventHandler(daliPort.port, TypeAddressingResult.ErrorMoreThan64BallastClearShortAddress, false, readShortAddress, searchAddress);
                    
                    return SendSetShortAddressSequence(255);
                }
                else 
                {
                    if (resultEventHandler != null)
                        resultEventHandler(daliPort.port, TypeAddressingResult.ErrorMoreThan64Ballast, false, 255, searchAddress);
                    
                    return false;
                }
            }

            // The new title takes the search address as the device's random address.
            AddressingDeviceTitel deviceTitel = new AddressingDeviceTitel(shortAddress, searchAddress);

            container.Add(deviceTitel);
            UpdateDevice(deviceTitel);
            if (resultEventHandler != null)
                resultEventHandler(daliPort.port, TypeAddressingResult.SetAddress, false, shortAddress, searchAddress);

            if ((protocol & TypeAddressingProtocol.BitInfo) != 0)
            {
                // Example: with optionStartWithOne, address 0 is logged as 1.
                byte printAddress = shortAddress;
                if (optionStartWithOne) printAddress++;

                string text = string.Format("Text!! Adresse {0} vergeben an Gerät mit Random Adresse {1}", printAddress, SearchRandomAddressString());
                
                ProtocolCenter.Add(daliUnit, Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Text!! Addressing EVG", text);
            }

            return SendSetShortAddressSequence(shortAddress);

        }

        /// <summary>
        /// Ends an active run once; calls while idle do nothing. A terminate sequence is sent if an
        /// initialise was sent. With flagResultOut the result tallies are computed and, when
        /// BitResult is set, written to the file log and the output window.
        /// </summary>
        public void Finish(bool flagResultOut)
        { 
            if (state != TypeAddressingState.Nothing)
            {
                state = TypeAddressingState.Nothing;

                if (flagInitialise)
                {
                    SendTerminateSequence();
                    flagInitialise = false;
                }

                // Example: two single titles, one shared title with deviceCount 3 and one
                // unaddressed device give result_DeviceCount 2 + 3 + 1 = 6,
                // result_MultiAddressCount 1 and result_UsedAddressCount 3.
                if (flagResultOut)
                {
                    foreach (AddressingDeviceTitel device in container)
                    {
                        if (device.multi)
                        {
                            result_MultiAddressCount++;
                            result_DeviceCount += device.deviceCount;
                        }
                        else
                            result_DeviceCount++;
                    }

                    result_DeviceCount += result_UnAddressedDeviceCount;
                    result_UsedAddressCount = container.Count;

                    if ((protocol & TypeAddressingProtocol.BitResult) != 0)
                    {
                        string addresses;

                        ProtocolCenter.Add(daliUnit, Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Text!! Addressing EVG", "Text!! Zustand - Anzahl der Kurzadressen: " + state_UsedAddressCount.ToString());
                        ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.OUTPUTWINDOW, Common.Resource.GetString("IDS_InitialState", english) + Common.Resource.GetString("IDS_Addressing", english) + ": " +
                                           Common.Resource.GetString("IDS_ShortAddresses", english) + state_UsedAddressCount.ToString());

                        ProtocolCenter.Add(daliUnit, Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Text!! Addressing EVG", "Text!! Zustand - Anzahl der Mehrfach-Adressen: " + state_MultiAddressCount.ToString());
                        ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.OUTPUTWINDOW, Common.Resource.GetString("IDS_InitialState", english) + Common.Resource.GetString("IDS_Addressing", english) + ": " +
                                           Common.Resource.GetString("IDS_MultipleShortAddresses", english) + state_MultiAddressCount.ToString());

                        ProtocolCenter.Add(daliUnit, Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Text!! Addressing EVG", "Text!! Zustand - Anzahl der unadressierten Geräte: " + state_UnAddressedDeviceCount.ToString());
                        ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.OUTPUTWINDOW, Common.Resource.GetString("IDS_InitialState", english) + Common.Resource.GetString("IDS_Addressing", english) + ": " +
                                           Common.Resource.GetString("IDS_NotAddressedDevices", english) + state_UnAddressedDeviceCount.ToString());

                        // The lower-bound wording is chosen when an unaddressed device was found
                        // at random address 0xFFFFFF.
                        if (result_UnknowDeviceCount)
                        {
                        ProtocolCenter.Add(daliUnit, Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Text!! Addressing EVG", "Text!! Ergebnis - Anzahl der Geräte: mindestens " + result_DeviceCount.ToString() + " oder mehr");
                        ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.OUTPUTWINDOW, Common.Resource.GetString("IDS_Result", english) + Common.Resource.GetString("IDS_Addressing", english) + ": " +
                                           Common.Resource.GetString("IDS_AtLeastAvailableDevices", english) + result_DeviceCount.ToString());
                        }
                        else
                        {
                        ProtocolCenter.Add(daliUnit, Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Text!! Addressing EVG", "Text!! Ergebnis - Anzahl der Geräte: " + result_DeviceCount.ToString());
                        ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.OUTPUTWINDOW, Common.Resource.GetString("IDS_Result", english) + Common.Resource.GetString("IDS_Addressing", english) + ": " +
                                           Common.Resource.GetString("IDS_AvailableDevices", english) + result_DeviceCount.ToString());
                        }

                        ProtocolCenter.Add(daliUnit, Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Text!! Addressing EVG", "Text!! Ergebnis - Anzahl der Kurzadressen: " + result_UsedAddressCount.ToString());
                        ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.OUTPUTWINDOW, Common.Resource.GetString("IDS_Result", english) + Common.Resource.GetString("IDS_Addressing", english) + ": " +
                                           Common.Resource.GetString("IDS_UsedShortAddresses", english) + result_UsedAddressCount.ToString());

                        ProtocolCenter.Add(daliUnit, Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Text!! Addressing EVG", "Text!! Ergebnis - Anzahl der Mehrfach-Adressen: " + result_MultiAddressCount.ToString());
                        ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.OUTPUTWINDOW, Common.Resource.GetString("IDS_Result", english) + Common.Resource.GetString("IDS_Addressing", english) + ": " +
                                           Common.Resource.GetString("IDS_MultipleShortAddresses", english) + result_MultiAddressCount.ToString());

                        if (result_UnknowDeviceCount)
                        {
                        ProtocolCenter.Add(daliUnit, Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Text!! Addressing EVG", "Text!! Ergebnis - Anzahl der unadressierten Geräte: mindestens " + result_UnAddressedDeviceCount.ToString() + " oder mehr");
                        ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.OUTPUTWINDOW, Common.Resource.GetString("IDS_Result", english) + Common.Resource.GetString("IDS_Addressing", english) + ": " +
                                           Common.Resource.GetString("IDS_AtLeastNotAddressedDevices", english) + result_UnAddressedDeviceCount.ToString());
                        }
                        else
                        {
                        ProtocolCenter.Add(daliUnit, Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Text!! Addressing EVG", "Text!! Ergebnis - Anzahl der unadressierten Geräte: " + result_UnAddressedDeviceCount.ToString());
                        ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.OUTPUTWINDOW, Common.Resource.GetString("IDS_Result", english) + Common.Resource.GetString("IDS_Addressing", english) + ": " +
                                           Common.Resource.GetString("IDS_NotAddressedDevices", english) + result_UnAddressedDeviceCount.ToString());
                        }

                        // Joins the short addresses in list order, each followed by a comma, e.g.
                        // 0,1,3, for three titles.
                        addresses = string.Empty;
                        for (int i = 0; i < container.Count; i++)
                        {
                            addresses = addresses + container[i].shortAddress.ToString() + ",";
                        }
                        ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.OUTPUTWINDOW, Common.Resource.GetString("IDS_Result", english) + Common.Resource.GetString("IDS_Addressing", english) + ": " +
                                           Common.Resource.GetString("IDS_Addresses", english) + ": " + addresses);
                    }
                }
            }
        }

        /// <summary>
        /// Set when the search ends on 0xFFFFFF and a re-randomise is sent; a second end on
        /// 0xFFFFFF before it is cleared triggers a retry instead. GetNextAnalyseAddress clears it.
        /// </summary>
        private bool flagSendRandom = false;

        /// <summary>
        /// Entry point for each completed sequence. On Ok the replies are read according to state
        /// and the next sequence is sent, so state must match the sequence in flight. Any other
        /// result reports ErrorNoDaliVoltage or ErrorDali and ends the run without tallies.
        /// </summary>
        public void DaliSequenceResult(byte port, TypeSequenceResult result, DaliSequence sequence)
        {
            if (result == TypeSequenceResult.Ok)
            {
                switch (state)
                {
                    case TypeAddressingState.AnyExist:
                        // No answer to the first query means there are no devices on the line, so
                        // the run ends at once.
                        if (sequence.GetReplyType(0) == TypeReply.Timeout)
                        {
                            ClearDevice(0xFFFF);

                            if ((protocol & TypeAddressingProtocol.BitInfo) != 0)
                                ProtocolCenter.Add(daliUnit, Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Text!! Addressing EVG", "Text!! Keine EVG vorhanden");

                            Finish(false);

                            if (resultEventHandler != null)
                                resultEventHandler(daliPort.port, TypeAddressingResult.Finish, true, 255, 0);

                            return;
                        }
                        else 
                        {
                            // Starts the initial scan at short address 0.
                            state = TypeAddressingState.QueryRandomAddress;
                            scanAddress = 0;
                            SendQueryRandomAddressSequence(scanAddress, false);
                        }
                        break;

                    // A reply set can carry two leading replies for the previous address, its mid
                    // and low random bytes, which are requested when that address gave a clean
                    // high byte; the reply for scanAddress follows them.
                    case TypeAddressingState.QueryRandomAddress:
                        byte i = 0;
                        bool sendRandom = false;

                        // Example: address 4 answered with a high byte, so the sequence for
                        // address 5 holds mid and low for 4 at indices 0 and 1, and the reply for
                        // 5 is read at index 2.
                        if (sequence.Count > 1)
                        {
                            AddressingDeviceTitel deviceTitel = GetDeviceTitelByShortAddress((byte)(scanAddress - 1));

                            if (deviceTitel != null)
                            {
                                if (sequence.GetReplyType(0) == TypeReply.Value)         // wird gesetzt, wenn ein EVG geantwortet hat und es handelt sich um die Antwort auf die Random Anfrage ist
                                {
                                    deviceTitel.randomMid = sequence.GetReplyValue(0);
                                    if (sequence.GetReplyType(1) == TypeReply.Value)         // wird gesetzt, wenn ein EVG geantwortet hat und es handelt sich um die Antwort auf die Random Anfrage ist
                                    {
                                        deviceTitel.randomLow = sequence.GetReplyValue(1);

                                        // Only a device that needs no further analysis is reported
                                        // as found with its full random address.
                                        if (!deviceTitel.MustByAnalysed())
                                        {
                                            if (resultEventHandler != null)
                                                resultEventHandler(daliPort.port, TypeAddressingResult.FoundAddress, false, (byte)(scanAddress - 1), deviceTitel.RandomAddress);

                                            if ((protocol & TypeAddressingProtocol.BitInfo) != 0)
                                            {
                                                byte printAddress = (byte)(scanAddress - 1);
                                                if (optionStartWithOne) printAddress++;

                                                string text = string.Format("Text!! An Adresse {0} Gerät mit Random Adresse {1}", printAddress, deviceTitel.RandomAddressString());

                                                ProtocolCenter.Add(daliUnit, Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Text!! Addressing EVG", text);
                                            }
                                       }
                                    }
                                    else
                                    {
                                        // A non-value reply for the low byte marks the previous
                                        // address as shared.
                                        deviceTitel.multi = true;
                                    }
                                }
                                else
                                {
                                    deviceTitel.multi = true;
                                }
                                
                                if (deviceTitel.multi)
                                {
                                    if (resultEventHandler != null)
                                        resultEventHandler(daliPort.port, TypeAddressingResult.SeeMulti, false, (byte)(scanAddress - 1), searchAddress);

                                    if ((protocol & TypeAddressingProtocol.BitWarning) != 0)
                                    {
                                        string text = string.Format("Text!! Mehrere Geräte an Adresse {0}", (byte)(scanAddress - 1));

                                        ProtocolCenter.Add(daliUnit, Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Text!! Addressing EVG", text);
                                    }
                                }

                                UpdateDevice(deviceTitel);
                            }

                            i = 2;
                        }

                        // At 64 only the trailing bytes for 63 were collected, so no new title is
                        // made.
                        if (scanAddress < 64)
                        {
                            // Any answer creates a title. A value supplies the high byte and makes
                            // the next query fetch mid and low; any other answer marks the address
                            // as shared.
                            if (sequence.GetReplyType(i) != TypeReply.Timeout)
                            {
                                AddressingDeviceTitel deviceTitel = new AddressingDeviceTitel(scanAddress);

                                if (sequence.GetReplyType(i) == TypeReply.Value)         // wird gesetzt, wenn ein EVG geantwortet hat und es handelt sich um die Antwort auf die Random Anfrage ist
                                {
                                    deviceTitel.randomHigh = sequence.GetReplyValue(i);
                                    sendRandom = true;
                                }
                                else
                                    deviceTitel.multi = true;

                                container.Add(deviceTitel);

                                if (resultEventHandler != null)
                                    resultEventHandler(daliPort.port, TypeAddressingResult.See, false, scanAddress, 0);

                                if (deviceTitel.multi)
                                {
                                    if (resultEventHandler != null)
                                        resultEventHandler(daliPort.port, TypeAddressingResult.SeeMulti, false, scanAddress, searchAddress);
                                
                                    if ((protocol & TypeAddressingProtocol.BitWarning) != 0)
                                    {
                                        string text = string.Format("Text!! Mehrere Geräte an Adresse {0}", scanAddress);

                                        ProtocolCenter.Add(daliUnit, Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Text!! Addressing EVG", text);
                                    }
                                }

                                UpdateDevice(deviceTitel);
                            }
                            else
                            {
                                // No answer: the hook is told that this address is empty.
                                ClearDevice(scanAddress);
                            }
                        }

                        // Continues up to 63, or one step further when 63 still needs its mid and
                        // low bytes. After that it counts shared addresses and begins analysis
                        // from the first device that needs it.
                        if ((scanAddress < 63) || sendRandom)
                        {
                            scanAddress++;
                            SendQueryRandomAddressSequence(scanAddress, sendRandom);
                        }
                        else
                        {                       

                            foreach (AddressingDeviceTitel deviceTitel in container)
                            {
                                if(deviceTitel.multi)
                                    state_MultiAddressCount++;
                            }

                            state_UsedAddressCount = container.Count;
                            
                            // 255 makes GetNextAnalyseAddress scan from address 0.
                            scanAddress = 255;
                            GetNextAnalyseAddress();

                            // The initialise sequence is sent even when no address needs
                            // analysing, with scanAddress 255.
                            state = TypeAddressingState.Initialise;
                            SendInitialiseSequence(scanAddress);

                            flagInitialise = true;
                        }
                        break;

                    // Chooses how to analyse scanAddress. A shared address is searched, or
                    // re-randomised first if its short-address query collided before the last
                    // retry. A single device gets a sequence whose replies 2 to 4 are read as its
                    // random address. With nothing left to analyse, all devices are randomised
                    // (unless noRandomise) and searched.
                    case TypeAddressingState.Initialise:

                        if (scanAddress < 64)
                        {
                            AddressingDeviceTitel deviceTitel = GetDeviceTitelByShortAddress(scanAddress);              
                            
                            if (deviceTitel != null)
                            {  
                                if (deviceTitel.multi)
                                {
                                    if (scanAddressMultiRandom == scanAddress)
                                    {
                                        scanAddressMultiRandom = -1;

                                        state = TypeAddressingState.Random;
                                        SendRandomSequence();
                                    }
                                    else
                                    {
                                        state = TypeAddressingState.Search;
                                        StartSearch();
                                    }
                                }
                                else
                                {
                                    state = TypeAddressingState.RandomAndQueryRandomAddress;
                                    SendRandomAndQueryRandomAddressSequence(scanAddress);
                                }                                
                            }                                                         
                        }
                        else
                        {
                            if (!noRandomise)
                            {
                                state = TypeAddressingState.Random;
                                SendRandomSequence();
                            }
                            else
                            {
                                state = TypeAddressingState.Search;
                                StartSearch();
                            }                            
                        }
                        break;

                    // After randomising, the search starts over.
                    case TypeAddressingState.Random:

                        state = TypeAddressingState.Search;
                        StartSearch();
                        break;

                    // Replies 2, 3 and 4 must all be values (high, mid, low); any gap falls back
                    // to a search.
                    case TypeAddressingState.RandomAndQueryRandomAddress:
                        byte index = 0;

                        for (; index < 3; index++)
                        {
                            if (sequence.GetReplyType((byte)(index + 2)) != TypeReply.Value)
                            {
                                state = TypeAddressingState.Search;
                                StartSearch();
                                return;
                            }
                        }

                        AddressingDeviceTitel analysedDevice = GetDeviceTitelByShortAddress(scanAddress);

                        if (analysedDevice != null)
                        {
                            analysedDevice.randomHigh = sequence.GetReplyValue(2);
                            analysedDevice.randomMid  = sequence.GetReplyValue(3);
                            analysedDevice.randomLow  = sequence.GetReplyValue(4);

                            if (resultEventHandler != null)
                                resultEventHandler(daliPort.port, TypeAddressingResult.FoundAddress, false, scanAddress, analysedDevice.RandomAddress);

                            UpdateDevice(analysedDevice);
                        }

                        // Moves on to the next address that needs analysis and initialises again
                        // for it.
                        GetNextAnalyseAddress();
                        state = TypeAddressingState.Initialise;
                        SendInitialiseSequence(scanAddress);

                        flagInitialise = true;
                        break;

                    // Each reply is one compare step of the binary search. DeviceFound checks the
                    // address settled by the previous step before this reply's answer is applied.
                    case TypeAddressingState.Search:

                        if (DeviceFound())
                        {
                            // A result of 0xFFFFFF is not taken as a random address: the first
                            // time, the devices are re-randomised and searched again; the second
                            // time, a retry starts with ErrorMultiRandom.
                            if (searchAddress == 0xFFFFFF)
                            {
                                if (!flagSendRandom)
                                {
                                    flagSendRandom = true;
                                    state = TypeAddressingState.Random;
                                    SendRandomSequence();
                                }
                                else
                                {
                                    TryStartAgain(TypeAddressingResult.ErrorMultiRandom);
                                }
                            }
                            else                                                // keine 3-facher Random Address
                            {                               

                                // Once isolated, the device is asked for its short address.
                                SendQueryShortAddressSequence();
                                state = TypeAddressingState.QueryShortAddress;
                            }                            
                        }
                        else
                        {
                            // A value or an invalid reply in the last slot counts as some device
                            // answering the compare.
                            bool answer = false;

                            if (sequence.GetReplyType((byte)(sequence.Count - 1)) == TypeReply.Invalid || sequence.GetReplyType((byte)(sequence.Count - 1)) == TypeReply.Value)
                                answer = true;

                            // SetCompareResult is false only when nothing answered the very first
                            // compare at 0xFFFFFF, meaning no device is left to find.
                            if (SetCompareResult(answer))
                                SendSearchStepSequence();
                            else if (scanAddress == 255) // keine unadressierten EVG
                            {                              
                                // With no address under analysis, the search found nothing more,
                                // so the run terminates.
                                state = TypeAddressingState.Terminate;
                                SendTerminateSequence();
                                flagInitialise = false;
                            }
                            else
                            {
                                // With an address under analysis, finding no more devices ends its
                                // analysis: a count of exactly one clears the shared flag, then
                                // the next address is initialised.
                                AddressingDeviceTitel device = GetDeviceTitelByShortAddress(scanAddress);

                                if (device.deviceCount == 1)
                                    device.multi = false;

                                UpdateDevice(device);
                                GetNextAnalyseAddress();

                                state = TypeAddressingState.Initialise;
                                SendInitialiseSequence(scanAddress);
                                flagInitialise = true;
                            }               
                        }
                        break;

                    case TypeAddressingState.QueryShortAddress:

                        // Reply to the short-address query of the device just isolated.
                        switch (sequence.GetReplyType(0))
                        {
                            // Remembering scanAddress makes the retried run re-randomise this
                            // address in its Initialise step instead of searching it.
                            case TypeReply.Invalid:
                                scanAddressMultiRandom = scanAddress;
                                TryStartAgain(TypeAddressingResult.ErrorMultiRandom);
                                break;                  

                            case TypeReply.Timeout:
                                TryStartAgain(TypeAddressingResult.ErrorMissingDevice);
                                break;

                            case TypeReply.Value:
                                // 255 means the device has no short address.
                                if (sequence.GetReplyValue(0) == 255)            // ballast ohne kurzadresse
                                {
                                    state_UnAddressedDeviceCount++;

                                    // A true return means a set-address sequence is in flight;
                                    // otherwise the device is counted as unaddressed and
                                    // withdrawn.
                                    if (!noAddressChange)
                                    {
                                        if (SetNewShortAddress(255))
                                            break;
                                    }

                                    if(searchAddress == 0xFFFFFF)
                                        result_UnknowDeviceCount = true;

                                    result_UnAddressedDeviceCount++;

                                    SendWithdrawSequence();
                                    state = TypeAddressingState.Withdraw;
                                }
                                else
                                {
                                    // The reply holds the short address shifted left by one bit,
                                    // e.g. 11 gives address 5.
                                    byte value = (byte)(sequence.GetReplyValue(0) >> 1);
                                    AddressingDeviceTitel device = GetDeviceTitelByShortAddress(value);

                                    if (device == null)
                                    {
                                        // A short address with no title from the scan leaves the
                                        // list inconsistent, so the run restarts.
                                        TryStartAgain(TypeAddressingResult.ErrorAppearanceDevice);
                                        break;
                                    }
                                  
                                    

                                    // A second device answering for a known address, or any hit
                                    // after a retry, marks the address as shared and moves this
                                    // device to a free address when allowed.
                                    if (device.deviceCount >= 1 || repeatCount > 0)
                                    {
                                        device.multi = true;

                                        if (!noAddressChange)
                                        {
                                            if (SetNewShortAddress(value))
                                                break;
                                        }

                                        // Reached only when no new address was sent, so the device
                                        // stays on the shared address and is counted there.
                                        device.deviceCount++;                                         

                                        SendWithdrawSequence();
                                        state = TypeAddressingState.Withdraw;
                                    }
                                    else
                                    {
                                        // First device seen at this address: its random address is
                                        // taken from the search result.
                                        device.deviceCount = 1;

                                        device.randomHigh = HighByte;
                                        device.randomMid  = MidByte;
                                        device.randomLow  = LowByte;

                                        if (resultEventHandler != null)
                                            resultEventHandler(daliPort.port, TypeAddressingResult.FoundAddress, false, (byte)(sequence.GetReplyValue(0) >> 1), searchAddress);

                                        SendWithdrawSequence();
                                        state = TypeAddressingState.Withdraw;
                                    }
                                }
                                break;
                        }
                        break;

                    // After an address is assigned, the device is withdrawn so that the next
                    // search skips it.
                    case TypeAddressingState.SetShortAddress:

                        SendWithdrawSequence();
                        state = TypeAddressingState.Withdraw;
                        break;

                    case TypeAddressingState.Withdraw:

                        // Each withdrawn device is followed by a fresh search for the next one.
                        state = TypeAddressingState.Search;
                        StartSearch();
                        break;

                    case TypeAddressingState.Terminate:

                        // ClearDevice(255) runs only when no unaddressed device was counted; then
                        // the tallies are produced and Finish is reported.
                        if (result_UnAddressedDeviceCount == 0)
                            ClearDevice(255);

                        Finish(true);

                        if (resultEventHandler != null)
                            resultEventHandler(daliPort.port, TypeAddressingResult.Finish, true, 255, 0);
                        break;
                }
            }
            else
            {
                if (resultEventHandler != null)
                {
                    if (result == TypeSequenceResult.NoDaliVoltage)
                        resultEventHandler(daliPort.port, TypeAddressingResult.ErrorNoDaliVoltage, true, 255, 0);
                    else
                        resultEventHandler(daliPort.port, TypeAddressingResult.ErrorDali, true, 255, 0);
                }

                    Finish(false);
            }
        }

        /// <summary>
        /// Each Send method is a hook that sends nothing and returns false here. A derived class
        /// builds and sends the sequence for the named step, and its result is expected back
        /// through DaliSequenceResult.
        /// </summary>
        protected virtual bool SendAnyExistSequence()
        {
            return false;
        }

        /// <summary>
        /// With queryMore, the sequence must put the previous address's mid and low replies first,
        /// because the QueryRandomAddress handling reads them at indices 0 and 1.
        /// </summary>
        protected virtual bool SendQueryRandomAddressSequence(byte address, bool queryMore)
        {
            return false;
        }

        protected virtual bool SendInitialiseSequence(byte address)
        {
            return false;
        }

        public virtual bool SendRandomSequence()
        {
            return false;
        }

        /// <summary>
        /// Replies at indices 2 to 4 are read as the device's high, mid and low random bytes.
        /// </summary>
        public virtual bool SendRandomAndQueryRandomAddressSequence(byte address)
        {
            return false;
        }

        /// <summary>
        /// The last reply of the sequence is read as the compare answer; the GetNextSearchAddress
        /// getters supply only the bytes that changed.
        /// </summary>
        protected virtual bool SendSearchStepSequence()
        {
            return false;
        }

        protected virtual bool SendQueryShortAddressSequence()
        {
            // Reply 0 is read as the shifted short address, or 255 for none.
            return false;
        }

        /// <summary>
        /// 255 is passed to clear an address when all 64 are taken.
        /// </summary>
        protected virtual bool SendSetShortAddressSequence(byte shortAddress)
        {
            return false;
        }

        protected virtual bool SendWithdrawSequence()
        {
            return false;
        }

        protected virtual bool SendTerminateSequence()
        {
            return false;
        }

        /// <summary>
        /// Called after a title is created or changed.
        /// </summary>
        protected virtual void UpdateDevice(AddressingDeviceTitel device)
        {
        }

        /// <summary>
        /// Called with a short address found empty, with 0xFFFF when no device answered at all, and
        /// with 255 at terminate when no unaddressed device was counted.
        /// </summary>
        protected virtual void ClearDevice(int shortAddress)
        {
        }

        /// <summary>
        /// Fixed culture for the resource strings in the output window summary.
        /// </summary>
        private CultureInfo english = new CultureInfo("en-us");



        /// <summary>
        /// Split the 24-bit search address, e.g. 0x12AB34 gives 0x12, 0xAB and 0x34.
        /// </summary>
        public byte HighByte
        {
            get { return (byte)((searchAddress & 0xFF0000) >> 16); }
        }

        public byte MidByte
        {
            get { return (byte)((searchAddress & 0x00FF00) >> 8); }
        }

        public byte LowByte
        {
            get { return (byte)((searchAddress & 0x0000FF)); }
        }

        /// <summary>
        /// Starts a search over the full range: searchAddress 0 differs from 0xFFFFFF in every
        /// byte, so the first step reports all three bytes as changed.
        /// </summary>
        public void Reset()
        {
            newSearchAddress = 0xFFFFFF;
            searchAddress = 0;
            bitPos = 24;
        }

        /// <summary>
        /// Returns true with the high byte to send only when it differs from the last confirmed
        /// value; otherwise value is left untouched.
        /// </summary>
        public bool GetNextSearchAddressHigh(ref byte value)
        {
            if ((searchAddress & 0xFF0000) != (newSearchAddress & 0xFF0000))
            {
                value = (byte)((newSearchAddress & 0xFF0000) >> 16);
                return true;
            }
            else
                return false;
        }

        public bool GetNextSearchAddressMid(ref byte value)
        {
            if ((searchAddress & 0x00FF00) != (newSearchAddress & 0x00FF00))
            {
                value = (byte)((newSearchAddress & 0x00FF00) >> 8);
                return true;
            }
            else
                return false;
        }

        public bool GetNextSearchAddressLow(ref byte value)
        {
            if ((searchAddress & 0x0000FF) != (newSearchAddress & 0x0000FF))
            {
                value = (byte)((newSearchAddress & 0x0000FF));
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Applies one compare answer and prepares the next candidate, deciding one bit per step
        /// from bit 23 down. Example: true at the start keeps 0xFFFFFF and tries 0x7FFFFF; a false
        /// answer there sets bit 23 back and tries 0xBFFFFF. Returns false only when the first
        /// compare at 0xFFFFFF got no answer.
        /// </summary>
        public bool SetCompareResult(bool result)
        {
            if (result == false && newSearchAddress == 0xFFFFFF && bitPos == 24)
                return false;

            searchAddress = newSearchAddress;

            if (result == false)
                newSearchAddress |= (((UInt32)(1)) << bitPos);

            // At bit 0 the candidate stops shrinking; a false answer there sets bit 0, so one more
            // step is needed before DeviceFound sees both addresses equal.
            if (bitPos != 0)
            {
                bitPos--;
                newSearchAddress &= ~(((UInt32)(1)) << bitPos);
            }

            return true;
        }

        /// <summary>
        /// True once all bits are decided and the last step left the candidate unchanged, so
        /// searchAddress holds the address the search settled on.
        /// </summary>
        public bool DeviceFound()
        {
            if (bitPos == 0 & searchAddress == newSearchAddress)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Formats the search address as decimal bytes joined by hyphens, e.g. 0x12AB34 gives
        /// 18-171-52.
        /// </summary>
        public string SearchRandomAddressString()
        {
            StringBuilder s = new StringBuilder();

            s.Append((byte)((searchAddress & 0xFF0000) >> 16));
            s.Append("-");
            s.Append((byte)((searchAddress & 0x00FF00) >> 8));
            s.Append("-");
            s.Append((byte)((searchAddress & 0x0000FF)));

            return s.ToString();
        }
    }
}
