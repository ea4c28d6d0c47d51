/*
 * Reads identification and configuration data from DALI input devices ("couplers") on a port and
 * fills `FoundUnit` records with it. Each read hands a list of named data items to a
 * `ScanManager_List`, then blocks on `scanWaitQueueLocker` until `ScanEndHandler` queues the
 * result or a timeout expires. Every read method runs under that lock, because the wait needs it.
 * `ScanData` chains channel, memory bank 0 and plug-and-play reads, retrying up to three times. It
 * then expands a multi-channel device into one `FoundUnit` per channel that answered. `ReadData`
 * re-reads the channel data and sends the DALI command sequences that set how each device signals.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DaliCommunication;
using Professional;

namespace Common.FindUnits
{
    /// <summary>
    /// Coupler-specific scan, read-back and configuration steps used by the find-units process.
    /// </summary>
    public class Coupler : DaliControl
    {

        /// <summary>
        /// Hand-off between a running scan and the thread waiting in ReadCouplerData; it holds
        /// boxed bool results that ScanEndHandler enqueues. ReadCouplerData clears it before each
        /// attempt so that a late result from an earlier scan is not taken as the current one.
        /// </summary>
        public System.Collections.Queue scanWaitQueue = new System.Collections.Queue();
        /// <summary>
        /// Monitor object for both the queue and the wait/pulse signalling. Every caller of
        /// ReadCouplerData holds it, because Monitor.Wait throws if the calling thread does not own
        /// the lock.
        /// </summary>
        public object scanWaitQueueLocker = new object();

        /// <summary>
        /// Reads all date of the PIR, Brightness, Switch, Push etc.. .that are connected to the coupler (e.g. Switch) 
        /// </summary>
        private bool ReadCouplerData(Element parElement, DaliPort daliPort, List<FindUnitScanData> scanData)
        {
            // Makes up to three scan attempts. Each attempt starts a scan of all named items,
            // waits for its result, then copies each valid value from dataRead into data2Assign. A
            // further attempt is made only while at least one byte or UInt16 item came back
            // invalid. The return value is the completion flag of the last scan that delivered a
            // result.
            bool ok = false;
            bool doScanRepeaded = false;
            string text=string.Empty;
            int cnt = 3;
            int i = 0;

            // The descriptor list is built once from the item names and reused unchanged by every
            // attempt.
            DataItemDiscriptorList ddList = new DataItemDiscriptorList();
            if ( parElement != null)
            {
                foreach (FindUnitScanData fuScanData in scanData)
                {
                    ddList.AddItem(new DataItemDiscriptor(fuScanData.nameDataItem));
                }

                // scanProgress is an inherited field. It is set to a fresh Progress for the first
                // attempt only and is cleared after each wait, so attempts two and three pass null
                // to the scan manager.
                scanProgress = new Progress();
               for (i = 0; i < cnt; i++)
                {
                    scanWaitQueue.Clear();
                    // The scan runs on another thread and reports through ScanEndHandler. That
                    // handler needs the lock this thread holds, so it blocks until Monitor.Wait
                    // below releases the lock, and the result cannot be lost before the wait
                    // starts.
                    ScanManager_List scanDataManager = new ScanManager_List(ddList,parElement , daliPort , new ScanResultEventHandler(this.ScanEndHandler), scanProgress, (byte)0 );
                    scanDataManager.Start();
                    // The count check skips the wait when the result is already queued, for
                    // example when the handler ran on this thread through the re-entrant lock.
                    while (scanWaitQueue.Count == 0)  
                    {
                        // Waits at most 100000 ms, that is 100 seconds. Monitor.Wait releases the
                        // lock completely, even when the caller entered it more than once, and
                        // takes it back before returning.
                        if (!System.Threading.Monitor.Wait(scanWaitQueueLocker, 100000))
                        {
                            ok = false;
                        }
                        // Leaves after a single wait, whether it was pulsed or timed out. After a
                        // timeout the queue is empty and ok keeps the value from the previous
                        // attempt, which is false on the first one.
                        break;
                    }
                    scanProgress = null;
                    if (scanWaitQueue.Count > 0)
                    {
                        ok = (bool)scanWaitQueue.Dequeue();
                    }

                    doScanRepeaded = false;
                    foreach (FindUnitScanData fuScanData in scanData)
                    {
                        // Items are told apart by the runtime type of their target, not by name.
                        // String targets are read by name from the element, not from dataRead.
                        if (fuScanData.data2Assign.GetType() == typeof(ValidByte))
                        {
                            ValidByte byteAssign = (ValidByte)fuScanData.dataRead;

                            // For memory banks the first entry of the named data array replaces
                            // the value from dataRead. This lets bank reads use nameAssign instead
                            // of a linked field.
                            if (parElement.GetType().IsSubclassOf(typeof(MemoryBank)))
                            {
                                ValidByte[] valArray = null;
                            
                            valArray = ((MemoryBank)parElement).GetDataArray(fuScanData.nameAssign);

                            if (valArray != null)
                            {
                                byteAssign = new ValidByte();
                                byteAssign.SetValidByte = valArray[0];

                            }
                            }
                            
                            // Only a valid value overwrites the target. An invalid or missing
                            // value marks the target invalid and asks for another attempt.
                            if ((byteAssign != null)&&(byteAssign.Valid))
                            {
                                ((ValidByte)fuScanData.data2Assign).SetValidByte = byteAssign;
                            }
                            else
                            {
                                fuScanData.data2Assign.Valid = false;
                                doScanRepeaded = true;
                            }
                        }
                        if (fuScanData.data2Assign.GetType() == typeof(ValidUInt16))
                        {
                            ValidUInt16 uint16Assign = (ValidUInt16)fuScanData.dataRead;
                            // A null UInt16 source is skipped silently and neither marks the
                            // target invalid nor asks for a repeat, unlike the byte branch.
                            if (uint16Assign != null)
                            {
                                if (uint16Assign.Valid)
                                {
                                    ((ValidUInt16)fuScanData.data2Assign).SetValidUInt16 = uint16Assign;
                                }
                                else
                                {
                                    fuScanData.data2Assign.Valid = false;
                                    doScanRepeaded = true;
                                }
                            }
                        }


                        // String items never trigger a repeat. A missing string is stored as an
                        // empty valid text.
                        if (fuScanData.data2Assign.GetType() == typeof(ValidString))
                        {
                            text = parElement.GetDataItemString(fuScanData.nameAssign);
                            ((ValidString)fuScanData.data2Assign).ValidText = ((text != null) ? text : "");
                        }

                    }
                    // Stops early once all byte and UInt16 items are valid, so a clean first read
                    // costs one scan.
                    if (doScanRepeaded == false)
                    {
                        break;
                    }
                }

            }


            return ok;
        }

        /// <summary>
        /// Re-reads version, status, random address and resolution for a unit, then configures how
        /// the device signals. Each DALI sequence is sent only for its side effect, the send result
        /// is ignored, and the method returns true in every case.
        /// </summary>
        public override bool ReadData(ref FoundUnit unit, DaliUnit_BaseExtended connectedUnit)
        {
            List<FindUnitScanData> scanData = new List<FindUnitScanData>();

            int scanCnt = 3;

            bool bDone = false;
            // Up to three attempts of ScanData3; the loop continues past a failure, so later
            // commands are sent even if no read succeeded.
            for (int i = 0; i < scanCnt; i++)
            {
                bDone = ScanData3(ref unit, connectedUnit);
                if (bDone == true)
                {
                    break;
                }
            }




            List<daliCmdEntry> cmdLst = new List<daliCmdEntry>();

            byte dataDeviceSignalAnswerMode; //the switched device uses the BREAK mechnanism to auto-repeat the signal if  key is long pressed
            cmdLst.Clear();
            // The unit type decides the signal mode byte. Encoder, PIR, push button and switch use
            // 39; every other type uses 40, which the log line reports as "Signal disable".
            switch (unit.type)
            {

                case DataType.Encoder:
                    dataDeviceSignalAnswerMode = 39;
                    break;
                case DataType.PirSensor:
                    {
                        // For PIR sensors the configuration id read earlier is also stored as the
                        // lock time.
                        unit.lockTime.Wert = unit.configurationId.Wert;

                        // uid is split into a low byte (uid & 0xFF) and a high byte ((uid &
                        // 0xFF00) >> 8). For uid = 1 these are 1 and 0; for uid = 73 they are 73
                        // and 0.
                        int uid = 1;
                        cmdLst.Add(new daliCmdEntry((byte)(0xA3), (byte)0xFF, (byte)(uid & 0xFF), SendMode.None, (byte)unit.port));
                        cmdLst.Add(new daliCmdEntry((byte)(0xC3), (byte)0xFF, (byte)((uid & 0xFF00) >> 8), SendMode.None, (byte)unit.port));
                        // Addressed commands are queued twice in a row, in the way DALI
                        // configuration commands take effect only when received twice in
                        // succession.
                        cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(0xC5), (byte)0, SendMode.Send2Address, (byte)unit.port));
                        cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(0xC5), (byte)0, SendMode.Send2Address, (byte)unit.port));
                        // cmdLst is not cleared after this send, so for PIR sensors these four
                        // entries are sent again at the head of the signal-mode list below.
                        if (Global.data.SendDaliCmdLst(cmdLst, (byte)unit.port, true, connectedUnit) == null)
                        {
                        }

                        dataDeviceSignalAnswerMode = 39;
                    }
                    break;
                case DataType.PushButton:
                case DataType.Switch:
                    dataDeviceSignalAnswerMode = 39;

                    break;

                default:
                    dataDeviceSignalAnswerMode = 40;
                    break;

            }
            //dss - device signal select => 
            //Only if a signal send command is received, the addressed input device shall trigger
            //a device action according to configuration command ENA_DEVICE (enable device).
            if (unit.multiChannelCommands == false)
            {
                // Single-channel units get the mode byte itself as the data of command 192.
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(192), dataDeviceSignalAnswerMode, SendMode.Send2Address, (byte)unit.port));
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(192), dataDeviceSignalAnswerMode, SendMode.Send2Address, (byte)unit.port));
            }
            else
            {
                // Multi-channel units are addressed per channel instead: the chosen command
                // carries the unit's channel index as its data.
                byte daliCmd = (byte)((dataDeviceSignalAnswerMode != 0) ? 208/*REF_SYS_ON*/ : 209/*REF_SYS_OFF*/);
                cmdLst.Add(new daliCmdEntry((byte)unit.address, daliCmd, unit.channelIndex.Wert , SendMode.Send2Address, (byte)unit.port));
                cmdLst.Add(new daliCmdEntry((byte)unit.address, daliCmd, unit.channelIndex.Wert , SendMode.Send2Address, (byte)unit.port));
            }

            String text = String.Format("Coupler P({0}) A ({1}) Channel({2}) Mode({3})",
                    unit.port.ToString(),
                    unit.address.ToString(),
                    unit.channelIndex.Wert.ToString(),
                    ((dataDeviceSignalAnswerMode == 40) ? "Signal disable" : "Signal Enable"));

            ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, text, "");
            if (Global.data.SendDaliCmdLst(cmdLst, (byte)unit.port, true, connectedUnit) == null)
            {
            }

            // Applies only to multi-channel button channels whose configuration id is 0. The uid
            // byte pair and the channel index are added to the list, which still holds the
            // commands sent just before.
            if ((Unit.IsButton(unit.type)) && (unit.multiChannelCommands == true) && (unit.configurationId.Wert == 0))
            {
                int uid = 73;
                cmdLst.Add(new daliCmdEntry((byte)(0xA3), (byte)0xFF, (byte)(uid & 0xFF), SendMode.None, (byte)unit.port));
                cmdLst.Add(new daliCmdEntry((byte)(0xC3), (byte)0xFF, (byte)((uid & 0xFF00) >> 8), SendMode.None, (byte)unit.port));
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(0xC5), unit.channelIndex.Wert, SendMode.Send2Address, (byte)unit.port , true));
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(0xC5), unit.channelIndex.Wert, SendMode.Send2Address, (byte)unit.port, true));
                if (Global.data.SendDaliCmdLst(cmdLst, (byte)unit.port, true, connectedUnit) == null)
                {
                }
            }

            return true;
        }

        /// <summary>
        /// Completion callback passed to each ScanManager_List. It queues the outcome and wakes
        /// every waiter, and it blocks until the waiting ReadCouplerData thread has released the
        /// lock inside Monitor.Wait.
        /// </summary>
        public void ScanEndHandler(bool ok)
        {
            lock (scanWaitQueueLocker)
            {
                scanWaitQueue.Enqueue(ok);
                System.Threading.Monitor.PulseAll(scanWaitQueueLocker);
            }
        }

        /// <summary>
        /// Reads the multi-channel block from memory bank 2 of the physical device into the unit:
        /// channel count, panel serial number and panel GTIN. The channel count is only logged, and
        /// compared with the channels found by plug-and-play type.
        /// </summary>
        private bool ScanDataMemory2(ref FoundUnit unit, DaliUnit_BaseExtended connectedUnit)
        {
            bool ok = false;

            lock (scanWaitQueueLocker)
            {
                List<FindUnitScanData> scanData = new List<FindUnitScanData>();
                ValidByte panelChannelSizeBuff = new ValidByte();

                DaliInputDevice.MemoryBank_InputDevice bank2 = null;

                DaliInputDevice.InputDevice parClientControl = null;

                // Resolves the input device for this unit's port and address; without one, nothing
                // is read and the method returns false.
                GetCoupler(ref parClientControl, unit, connectedUnit);
                if (parClientControl != null)
                {
                    // The lock is entered again on a thread that already owns it. The Monitor is
                    // re-entrant, so this does not block.
                    lock (scanWaitQueueLocker)
                    {
                        bank2 = parClientControl.GetMemoryBank(2);
                        if (bank2 != null)
                        {
                            scanData.Clear();

                            panelChannelSizeBuff.Wert = 0;
                            panelChannelSizeBuff.Valid = false;
                            // panelChannelSizeBuff is local and starts invalid, so the count
                            // comparison below runs only when the bank actually delivered it.
                            scanData.Add(new FindUnitScanData("panelChannelSize", panelChannelSizeBuff));

                            scanData.Add(new FindUnitScanData("dpPanelSerialNumber", "dpPanelSerialNumber", unit.serial_MultiChannel));
                            scanData.Add(new FindUnitScanData("panelGtin", "panelGtin", unit.GTIN_MultiChannel));

                            ok = ReadCouplerData(bank2, parClientControl.DaliPort , scanData);

                            String text = String.Format("Coupler MultiChannel P({0}) A ({1}) Channels({2}) Serial({3}) GTIN({4}) Success({5})",
                                    Unit.PortName((int)parClientControl.port.Wert),
                                    Unit.AddressName((int)parClientControl.shortAddress.Wert),
                                    panelChannelSizeBuff.ToString(),
                                    unit.serial_MultiChannel.Text,
                                    unit.GTIN_MultiChannel.Text,
                                    ok.ToString());
                            ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, text, "");

                            if (panelChannelSizeBuff.Valid == true)
                            {
                                // A mismatch is only logged. existingChannels, which comes from
                                // the per-channel plug-and-play scan, stays the list used later.
                                if (panelChannelSizeBuff.Wert != unit.existingChannels.Count)
                                {
                                    text = String.Format("Different number of channels via PlugAndPlay({0}) MemBank({1})", unit.existingChannels.Count.ToString(), panelChannelSizeBuff.ToString());
                                    ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, text, "");
                                }
                            }
                        }
                    }
                }

            }
            return ok;
        }

        /// <summary>
        /// Reads consumption, module position, firmware version, GTIN and serial number from memory
        /// bank 0. When this succeeds, it derives the consumption per device.
        /// </summary>
        private bool ScanDataMemory0(ref FoundUnit unit, DaliUnit_BaseExtended connectedUnit)
        {
            bool ok = false;

            lock (scanWaitQueueLocker)
            {
                List<FindUnitScanData> scanData = new List<FindUnitScanData>();

                DaliInputDevice.MemoryBank_InputDevice bank = null;

                DaliInputDevice.InputDevice parClientControl = null;

                GetCoupler(ref parClientControl, unit, connectedUnit);
                if (parClientControl != null)
                {
                    lock (scanWaitQueueLocker)
                    {
                        bank = parClientControl.GetMemoryBank(0);
                        if (bank != null)
                        {
                            scanData.Clear();

                            scanData.Add(new FindUnitScanData("currentConsumption", unit.currentConsumptionWork));
                            scanData.Add(new FindUnitScanData("deviceIndex", unit.deviceIndex));
                            scanData.Add(new FindUnitScanData("deviceCount", unit.devicesInModule));
                            scanData.Add(new FindUnitScanData("versionMajor", unit.versionMajor));
                            scanData.Add(new FindUnitScanData("versionMinor", unit.versionMinor));
                            scanData.Add(new FindUnitScanData("gtin", "gtin", unit.GTIN));
                            scanData.Add(new FindUnitScanData("DPSerialNumber", "DPSerialNumber", unit.serial));

                            ok = ReadCouplerData(bank , parClientControl.DaliPort , scanData);
                            if (ok == true)
                            {
                                if (unit.devicesInModule.Wert != 0)
                                {
                                    // The total consumption is shared evenly over the devices in
                                    // the module. For example, 60 with 4 devices gives 15.0 per
                                    // device, and a device count of 0 keeps the full 60.
                                    unit.currentConsumption = (double)unit.currentConsumptionWork.Wert / (double)unit.devicesInModule.Wert;
                                }
                                else
                                {
                                    unit.currentConsumption = (double)unit.currentConsumptionWork.Wert;

                                }
                            }
                        }
                    }
                }

            }
            return ok;
        }

        /// <summary>
        /// Reads DALI version, status and random address from the device, then the resolution from
        /// the channel. The second read runs only when the first succeeded, and its result decides
        /// the return value.
        /// </summary>
        private bool ScanData3(ref FoundUnit unit, DaliUnit_BaseExtended connectedUnit)
        {
            List<FindUnitScanData> scanData = new List<FindUnitScanData>();
            bool ok = false;
            DaliInputDevice.InputChannel parClientControlChannel;

            lock (scanWaitQueueLocker)
            {
                parClientControlChannel = null;

                GetCouplerChannel(ref parClientControlChannel, unit, connectedUnit);
                if (parClientControlChannel != null)
                {
                    // The three-argument form links the unit field to a field of the device
                    // object, and ReadCouplerData copies the scanned value from there.
                    scanData.Add(new FindUnitScanData("version", unit.daliVersion, parClientControlChannel.inputDevice.version));
                    scanData.Add(new FindUnitScanData("status", unit.status, parClientControlChannel.inputDevice.status));
                    scanData.Add(new FindUnitScanData("randomAddress", "randomAddress", unit.randomAddress));


                    ok = ReadCouplerData(parClientControlChannel.inputDevice, parClientControlChannel.inputDevice.DaliPort, scanData);
                    if (ok == true)
                    {
                        scanData.Clear();
                        scanData.Add(new FindUnitScanData("resolution", unit.resolution, parClientControlChannel.resolution));
                        ok = ReadCouplerData(parClientControlChannel, parClientControlChannel.inputDevice.DaliPort, scanData);
                    }
                }
            }


            return ok;
        }

        /// <summary>
        /// Reads the maximum channel count and the random address from the device. On success it
        /// probes each channel to fill existingChannels.
        /// </summary>
        private bool ScanData1(ref FoundUnit unit, DaliUnit_BaseExtended connectedUnit)
        {
            List<FindUnitScanData> scanData = new List<FindUnitScanData>();
            bool ok = false;
            DaliInputDevice.InputChannel parClientControlChannel = null;

            List<daliCmdEntry> cmdLst = new List<daliCmdEntry>();
            GetCouplerChannel(ref parClientControlChannel, unit, connectedUnit);
            if (parClientControlChannel != null)
            {
                lock (scanWaitQueueLocker)
                {
                    scanData.Add(new FindUnitScanData("channelSize", unit.maxNumberOfChannels, parClientControlChannel.inputDevice.channelSize));
                    scanData.Add(new FindUnitScanData("randomAddress", "DPRandomAddress", unit.randomAddress));

                    ok = ReadCouplerData(parClientControlChannel.inputDevice, parClientControlChannel.inputDevice.DaliPort, scanData);

                    String text = String.Format("Coupler P({0}) A ({1}) Channels({2}) Success({3})",
                    Unit.PortName(unit.port),
                    Unit.AddressName(unit.address),
                    parClientControlChannel.inputDevice.channelSize.ToString(),
                    ok.ToString());
                    ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, text, "");

                    if (ok == true)
                    {
                        // Needs maxNumberOfChannels, which was just read, to know how many
                        // channels to probe.
                        GetNumberOfChannelsByPlugAndPlayType(ref unit, connectedUnit);
                    }
                }
            }


            return ok;
        }

        /// <summary>
        /// Reads the plug-and-play type of the unit's channel. If that succeeds, it also reads the
        /// configuration id and feature id; each step is logged with its success flag.
        /// </summary>
        private bool ScanData2(ref FoundUnit unit, DaliUnit_BaseExtended connectedUnit)
        {

            List<FindUnitScanData> scanData = new List<FindUnitScanData>();
            bool ok = false;
            DaliInputDevice.InputChannel parClientControlChannel = null;

            List<daliCmdEntry> cmdLst = new List<daliCmdEntry>();
            GetCouplerChannel(ref parClientControlChannel, unit, connectedUnit);
            if (parClientControlChannel != null)
            {
                lock (scanWaitQueueLocker)
                {
                    // Marks the type invalid first, so a failed read cannot leave the value from
                    // an earlier channel looking valid to callers that check Valid.
                    unit.plugAndPlayType.Valid = false;
                    scanData.Add(new FindUnitScanData("plugPlayType", unit.plugAndPlayType, parClientControlChannel.plugPlayType));
                    ok = ReadCouplerData(parClientControlChannel, parClientControlChannel.inputDevice.DaliPort, scanData);
                    
                    String text = String.Format("Coupler P({0}) A ({1}) PlugAndPlay({2}) Success({3})",
                        Unit.PortName(unit.port),
                        Unit.AddressName(unit.address),
                        parClientControlChannel.plugPlayType.ToString(),
                        ok.ToString());
                    ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, text, "");

                    if (ok == true)
                    {
                        scanData.Clear();
                        scanData.Add(new FindUnitScanData("configurationId", unit.configurationId, parClientControlChannel.configurationId));
                        scanData.Add(new FindUnitScanData("configurationFeature", unit.featureId, parClientControlChannel.configurationFeature));

                        ok = ReadCouplerData(parClientControlChannel, parClientControlChannel.inputDevice.DaliPort, scanData);

                        text = String.Format("Coupler P({0}) A ({1}) ConfigurationId({2}) ConfigurationFeature({3}) Success({4})",
                            Unit.PortName(unit.port),
                            Unit.AddressName(unit.address),
                            parClientControlChannel.configurationId.ToString(),
                            parClientControlChannel.configurationFeature.ToString(),
                            ok.ToString());
                        ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, text, "");
                    }

                }
            }

            return ok;

        }

        /// <summary>
        /// Probes channels 1 to maxNumberOfChannels and lists the channels with a real
        /// plug-and-play type. Every probe writes into unit.plugAndPlayType, so afterwards that
        /// field holds the value from the last channel probed.
        /// </summary>
        private void GetNumberOfChannelsByPlugAndPlayType(ref FoundUnit unit, DaliUnit_BaseExtended connectedUnit)
        {
            List<FindUnitScanData> scanData = new List<FindUnitScanData>();
            bool ok = false;
            int maxChannels = 0;
            int channelIndex;
            DaliInputDevice.InputChannel parClientControlChannel = null;

            List<daliCmdEntry> cmdLst = new List<daliCmdEntry>();

            maxChannels = unit.maxNumberOfChannels.Wert;
            // existingChannels is rebuilt from scratch on every call. A maximum of 0 leaves it
            // empty.
            unit.existingChannels.Clear();
            for (channelIndex = 1; channelIndex <= maxChannels; channelIndex++)
            {
                GetCouplerChannel(ref parClientControlChannel, (byte )unit.port, (byte)unit.address, (byte)channelIndex , connectedUnit);
                if (parClientControlChannel != null)
                {
                    lock (scanWaitQueueLocker)
                    {
                        unit.plugAndPlayType.Valid = false;
                        scanData.Add(new FindUnitScanData("plugPlayType", unit.plugAndPlayType, parClientControlChannel.plugPlayType));
                        ok = ReadCouplerData(parClientControlChannel, parClientControlChannel.inputDevice.DaliPort, scanData);

                        String text = String.Format("Coupler P({0}) A ({1}) PlugAndPlay({2}) Success({3})",
                            Unit.PortName(unit.port),
                            Unit.AddressName(unit.address),
                            parClientControlChannel.plugPlayType.ToString(),
                            ok.ToString());
                        ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, text, "");

                        if (ok == true)
                        {
                            // 0 and 255 both mean no device on that channel. For example, with 4
                            // channels reading 3, 0, 255 and 5, the list becomes {1, 4}.
                            if ((unit.plugAndPlayType.Wert != 0) && (unit.plugAndPlayType.Wert != 255))
                            {
                                if (unit.existingChannels.Contains(channelIndex) == false)
                                {
                                    unit.existingChannels.Add(channelIndex);
                                }
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Flags gateways whose GTIN and version are not accepted by the description. It sets an
        /// error resource key on the unit and does not change the scan outcome; the return value is
        /// always true.
        /// </summary>
        private bool CheckUnit(ref FoundUnit unit, DaliUnit_BaseExtended connectedUnit)
        {
            bool retVal = true;

            if (unit.type == DataType.EBusDaliGateway)
            {
                if (description.hasValidFirmware(unit.GTIN.Text, unit.versionMajor.Wert, unit.versionMinor.Wert) == false)
                {
                    unit.error = "IDS_E_InvalidFirmwareVersion";
                }
            }


            return retVal;
        }

        /// <summary>
        /// Full scan of one coupler address. It makes up to three attempts of the chained reads and
        /// derives the unit type. It then checks the firmware and, for multi-channel devices, adds
        /// and scans one FoundUnit per existing channel. The method returns false only when a port
        /// delegate answers with something other than Continue.
        /// </summary>
        public override bool ScanData(ref FoundUnit unit, List<FoundUnit> unitList, DaliUnit_BaseExtended connectedUnit, Port port)
        {
            ResultType resultType = ResultType.Continue;
            List<daliCmdEntry> cmdLst = new List<daliCmdEntry>();
            List<FindUnitScanData> scanData = new List<FindUnitScanData>();




            int cnt = 3;
            bool ok=false;
            for (int i = 0; i < cnt; i++)
            {
                try
                {
                    // Each step runs only after the one before it succeeded, so ok reflects the
                    // last step reached. Exceptions in any step are swallowed and count as a
                    // failed attempt.
                    if ((ok = ScanData1(ref unit, connectedUnit)))
                    {
                        if ((ok = ScanDataMemory0(ref unit, connectedUnit)))
                        {
                            if ((ok = ScanData2(ref unit, connectedUnit)) == true)
                            {

                            }
                        }
                    }
                }
                catch
                {
                }

                unit.type = DataType.Unknown;
                // The type is derived on every attempt, even a failed one, from whatever
                // plug-and-play type, GTIN and configuration id have been read so far.
                unit.type = description.getUnitType(unit.plugAndPlayType.Wert, unit.GTIN.Text ,unit.configurationId.Wert);
                // Success needs both the chain result and a valid plug-and-play type.
                if ((unit.plugAndPlayType.Valid) && (ok))
                {
                    break;
                }
                //no success
                DaliPort DaliPortBuff = null; 
                try
                {//в  DALI_led_panels_Editor параметр DALIPORT не передается и == null.
                    if (connectedUnit != null)
                    {
                        DaliPortBuff = connectedUnit.daliPortContainer.container[unit.port] as DaliPort;
                    }
                }
                catch
                {
                }

                // Before the next attempt, any command sequence still pending on this port is
                // aborted. The port is looked up by unit.port, and the lookup is skipped when
                // there is no connected unit.
                if (DaliPortBuff != null)
                {
                    DaliPortBuff.AbortSequence();
                }

                // Short pause before retrying, so the aborted sequence can end.
                System.Threading.Thread.Sleep(50);
            }


            CheckUnit(ref unit, connectedUnit);

            unit.HasChannels = false;
            // Gateways count as multi-channel even with fewer than two channels found. Other types
            // do so only when plug-and-play found more than one channel.
            if ((unit.type == DataType.EBusDaliGateway) || (unit.existingChannels.Count > 1 ))
            {
                unit.HasChannels = true;

                ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "MulticChannel Device found (e.g. EBusDaliGateway)", "");

                ScanDataMemory2(ref unit, connectedUnit);

                // A panel GTIN equal to "MASK", compared case-insensitively, stops the per-channel
                // expansion, as does an empty channel list.
                if ((string.Compare( unit.GTIN_MultiChannel.Text , "MASK"  , true ) != 0 ) && (unit.existingChannels.Count > 0))
                {
                    int unitListIndex;
                    FoundUnit quFoundUnit;
                    int multiI = 0;
                int subChannel;
                    bool scanResult=false;
                    foreach (int channel in unit.existingChannels)
                    {
                        // Once a delegate answers anything other than Continue, the remaining
                        // channels are skipped.
                        if (resultType != ResultType.Continue)
                        {
                            break;
                        }
                        subChannel = channel;

                        // Each channel becomes its own entry at the same port and address, keyed
                        // by the channel number as text. The index returned is used to fetch and,
                        // if needed, remove that entry.
                        unitListIndex = port.AddUnit((byte)unit.port, (byte)unit.address, subChannel.ToString());
                        quFoundUnit = port.Units[DataType.Couplers][unitListIndex];
                        quFoundUnit.multiChannelCommands = true;
                        quFoundUnit.channelIndex.ValidWert = (byte)subChannel;
                        // Up to three attempts per channel. An exception counts as a failed
                        // attempt.
                        for (multiI = 0; multiI < cnt; multiI++)
                        {
                            scanResult = false;
                            try
                            {
                                scanResult = ScanData2(ref quFoundUnit, connectedUnit);
                            }
                            catch
                            {
                                scanResult = false;
                            }
                            if ((quFoundUnit.plugAndPlayType.Valid) && (scanResult))
                            {
                                break;
                            }
                        }

                        // A channel whose type is still 0 gets no delegate calls and is removed
                        // below.
                        if (quFoundUnit.plugAndPlayType.Wert != 0)
                        {
                            resultType = port.DelegateStepChecked(DelegateType.ScanPortAddressOccupied, quFoundUnit);
                            if (resultType == ResultType.Continue)
                            {
                                // Identity, version and random address come from the parent unit.
                                // Consumption and module position are zeroed, because they belong
                                // to the physical device rather than to the channel.
                                quFoundUnit.GTIN.ValidText = unit.GTIN_MultiChannel.Text;
                                quFoundUnit.serial.ValidText = unit.serial_MultiChannel.Text;
                                quFoundUnit.daliVersion.SetValidByte = unit.daliVersion;
                                quFoundUnit.currentConsumption = 0.0;
                                quFoundUnit.deviceIndex.ValidWert = 0;
                                quFoundUnit.devicesInModule.ValidWert = 0;
                                quFoundUnit.versionMajor.SetValidByte = unit.versionMajor;
                                quFoundUnit.versionMinor.SetValidByte = unit.versionMinor;
                                quFoundUnit.randomAddress = unit.randomAddress;
                                quFoundUnit.state = FoundUnit.UnitState.Addressed;
                                quFoundUnit.error = unit.error;

                                quFoundUnit.type = description.getUnitType(quFoundUnit.plugAndPlayType.Wert, quFoundUnit.GTIN.Text , quFoundUnit.configurationId.Wert);

                                if (resultType == ResultType.Continue)
                                {
                                    resultType = port.DelegateStepChecked(DelegateType.ScanPostControllerFound, quFoundUnit);
                                }

                                // Marked scanned even when ScanPostControllerFound answers
                                // something other than Continue. Only channels that never reached
                                // this line are removed below.
                                quFoundUnit.state = FoundUnit.UnitState.Scanned;

                            }
                        }
                        if (quFoundUnit.state != FoundUnit.UnitState.Scanned)
                        {
                            if ((port.Units[DataType.Couplers].Count + 1) >= unitListIndex)
                            {
                                port.Units[DataType.Couplers].RemoveAt(unitListIndex);
                            }
                        }
                    }

                }
            }
            // The parent unit is marked scanned whatever the outcome of the reads.
            unit.state = FoundUnit.UnitState.Scanned;
            return (resultType == ResultType.Continue);
        }

        /// <summary>
        /// No group commands are sent for couplers; group setup is reported as done.
        /// </summary>
        public override bool SetGroups(ref FoundUnit unit, DaliUnit_BaseExtended connectedUnit)
        {
            return true;
        }
    }
    /// <summary>
    /// Groups found units that share a serial number, channel and device index, with fuList holding
    /// the units already matched.
    /// </summary>
    public class FoundSerials
    {
        public bool isEqual(FoundUnit parFu)
        {
            bool compResult=false;
            // Matches when the serial text, channel index and device index all agree and the unit
            // is not yet in fuList, so the same unit is never matched twice.
            compResult=((serial == parFu.serial.Text)&&(channel == parFu.channelIndex.Wert) &&( deviceIndex == parFu.deviceIndex.Wert) && (fuList.Contains(parFu) == false ));
            return compResult;
        }
        public string serial=string.Empty;
        public int channel=0;
        public int deviceIndex=0;
        public List<FoundUnit> fuList = new List<FoundUnit>();
    }
}
