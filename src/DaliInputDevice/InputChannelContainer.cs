/*
 * Keeps the list of InputChannel elements and runs two long bus jobs over it. Search walks every
 * port set in the mask in batches of eight short addresses and, from each reply, creates, resizes
 * or deletes devices in inputDeviceContainer. Scan checks its inputs, runs Search first when no
 * channels exist yet, and then hands off to ScanManagerPorts. Both jobs share one Progress object
 * and the search fields. Search(portMask, handler) and Scan start only while progress.IsFree() is
 * true, and the cancel handler attached in Search is detached in SearchFinished. The Master_
 * methods take a reply for the whole device and copy a usable value into every channel.
 */
using System;
using DaliCommunication;
using Common;

namespace DaliInputDevice
{
    public class InputChannelContainer : Common.Element
    {

        /// <summary>
        /// Owning device when built by the device constructor. Channels added by SetChannelSize are
        /// created for it; it stays null with the other constructors.
        /// </summary>
        InputDevice inputDevice = null;
        public DaliCommunication.DaliPortContainer daliPortContainer = null;
        /// <summary>
        /// Set from outside. Search and Scan refuse to start while it is null, and ClearContainer
        /// clears it as well.
        /// </summary>
        public InputDeviceContainer inputDeviceContainer = null;
        Common.DataChangeLog dataChangeLog = null;
        /// <summary>
        /// Device-wide values. The Master_ methods fill them from replies and push usable values to
        /// each channel.
        /// </summary>
        public Common.ValidByte plugAndPlayType = new ValidByte();
        public Common.ValidByte resolution = new ValidByte();
        public Common.ValidUInt16 configurationFeature = new ValidUInt16();
        public Common.ValidUInt16 configurationId = new ValidUInt16();
        public Common.ValidByte displayValue = new ValidByte();
        public Common.ValidBool signalMode = new ValidBool();
        /// <summary>
        /// Created only by the port-container constructor, so Search and Scan return false on
        /// containers built the other ways.
        /// </summary>
        Progress progress = null;
        /// <summary>
        /// searchCancel asks the next batch result to stop. searchFinished turns later results and
        /// repeated finish calls into no-ops. The two step fields count finished eight-address
        /// batches against eight per selected port.
        /// </summary>
        bool searchCancel = false;
        bool searchFinished = false;
        uint searchActualStep = 0;
        uint searchStepCount = 0;
        /// <summary>
        /// Called once with the outcome from SearchFinished; Scan replaces it with
        /// StartScanAfterSearch to chain the scan.
        /// </summary>
        ScanResultEventHandler searchResult = null;
        /// <summary>
        /// Kept in a field so the same delegate instance can be removed from OnCancelProgress in
        /// SearchFinished.
        /// </summary>
        public CancelProgressEventHandler dlgSearchCancelProgressEventHandler = null;
        public Common.Progress Progress
        {
            get
            {
                return progress;
            }
        }
        /// <summary>
        /// When true, Search keeps the progress slots Scan already set up instead of shrinking
        /// progress to one slot.
        /// </summary>
        bool scanAfterSearch = false;
        uint scanPortMask;
        /// <summary>
        /// Port mask, data items and completion callback stored by Scan for StartScan, which may
        /// run later, after a search.
        /// </summary>
        Common.DataItemDiscriptorList scanDataItemListList = null;
        ScanResultEventHandler scanResult = null;

        public void Init()
        {
            xmlName = "InputChannelContainer";
            name = "Channels";
            isOnlyContainer = true;
            isClearable = true;
            storeContainerInXml = true;

        }


        public InputChannelContainer()
        {
            Init();
        }

        /// <summary>
        /// Used for a single device: it starts with channel 1, matching the minimum of one channel
        /// kept by SetChannelSize.
        /// </summary>
        public InputChannelContainer(InputDevice inputDevice, Common.DataChangeLog dataChangeLog)
        {
            Init();
            this.inputDevice = inputDevice;
            this.dataChangeLog = dataChangeLog;
            InputChannel channel = new InputChannel(inputDevice, 1, dataChangeLog);
            this.Add(channel);
        }


        /// <summary>
        /// Used for the combined list over all ports; it has no owning device but owns the Progress
        /// that Search and Scan need.
        /// </summary>
        public InputChannelContainer(DaliCommunication.DaliPortContainer daliPortContainer)
        {
            Init();
            this.daliPortContainer = daliPortContainer;
            progress = new Progress();
        }

        /// <summary>
        /// Grows or shrinks the list to channelSize channels, keeping at least 1 and at most 127,
        /// with channels numbered from 1. Example: with 3 channels, channelSize 5 adds channels 4
        /// and 5, while channelSize 0 is raised to 1 and deletes the entries at indexes 2 and 1.
        /// </summary>
        public void SetChannelSize(byte channelSize)
        {
            byte i;

            if (channelSize < container.Count)
            {
                if (channelSize == 0)
                    channelSize = 1;

                // Deletes from the end so the remaining entries keep their indexes. channelSize is
                // at least 1 here, so the byte counter cannot wrap below zero.
                for (i = (byte)(container.Count - 1); i >= channelSize; i--)
                {
                    Delete(container[i]);
                }
            }
            if (channelSize > container.Count)
            {
                if (channelSize > 127)
                    channelSize = 127;

                for (i = (byte)(container.Count); i < channelSize; i++)
                {
                    InputChannel channel = new InputChannel(inputDevice, (byte)(i + 1), dataChangeLog);
                    this.Add(channel);
                }
            }
        }


        /// <summary>
        /// Syncs this combined list with one device. First it drops that device's channels whose
        /// number exceeds its channelSize, then it adds any of its channels not already held by
        /// reference. Channels of other devices are left untouched.
        /// </summary>
        public void UpdateChannelSize(InputDevice inputDevice)
        {
            int i;
            InputChannel bi;

            if (this.container != null && this.container.Count > 0)
            {
                int count = this.container.Count;
                // Walks backwards so deleting an entry does not shift the entries still to be
                // checked.
                for (i = count - 1; i >= 0; i--)
                {
                    bi = (InputChannel)this.GetElement(i);
                    if (bi.inputDevice == inputDevice)
                    {
                        if (bi.channel.Wert > inputDevice.channelSize.Wert)
                        {
                            this.Delete(bi);
                        }
                    }
                }
            }
            foreach (Common.Element be in inputDevice.inputChannelContainer.container)
            {
                bi = (InputChannel)be;
                // With no container yet there is nothing to compare against, so the channel is
                // added directly.
                if (this.container != null)
                {
                    if (!this.container.Contains(bi))
                    {
                        this.Add(bi);
                    }
                }
                else
                {
                    this.Add(bi);
                }
            }
        }

        /// <summary>
        /// Clearing also empties the paired inputDeviceContainer, through its ClearContainerBase
        /// rather than its ClearContainer.
        /// </summary>
        public override void ClearContainer()
        {
            base.ClearContainer();
            if (inputDeviceContainer != null)
            {
                inputDeviceContainer.ClearContainerBase();
            }
        }

        /// <summary>
        /// Clears only this list, without the cascade to inputDeviceContainer done by
        /// ClearContainer.
        /// </summary>
        public void ClearContainerBase()
        {
            base.ClearContainer();

        }


        public override string ToString()
        {
            if (container == null || container.Count == 0)
            {
                return "No Channels";
            }
            else
                return "Channel count: " + container.Count.ToString(); 
        }

        /// <summary>
        /// Entry point for a search on its own. It checks the required objects and that progress is
        /// free, clears scanAfterSearch so progress is resized to one slot, and stores the callback
        /// for SearchFinished.
        /// </summary>
        public bool Search(uint portMask, ScanResultEventHandler searchResult)
        {
            if (inputDeviceContainer == null || daliPortContainer == null || progress==null)
                return false;
            if (!progress.IsFree())
                return false;

            this.searchResult = searchResult;
            scanAfterSearch = false;

            return Search(portMask);
        }

        /// <summary>
        /// Starts the address search on all ports in portMask and returns true once the first batch
        /// is sent; DlgSearchDevicesSequenceResult chains the later batches. This overload does no
        /// null or busy checks. Only the lower 16 mask bits are counted, and each selected port
        /// adds 8 steps, so mask 0x5 (ports 0 and 2) gives 16 steps.
        /// </summary>
        public bool Search(uint portMask)
        {
            searchStepCount = 0;
            byte p;
            for (p = 0; p < 16; p++)
            {
                if ((portMask & ((uint)1 << p)) != 0)
                {
                    searchStepCount++;
                }
            }
            if (searchStepCount == 0)
                return false;

            searchStepCount *= 8;
            searchActualStep = 0;

            if (dlgSearchCancelProgressEventHandler == null)
            {
                dlgSearchCancelProgressEventHandler = new CancelProgressEventHandler(this.SearchCancel);
            }
            // The stored delegate is added each time a search starts, and SearchFinished removes
            // it again.
            progress.OnCancelProgress += dlgSearchCancelProgressEventHandler;

            if (!scanAfterSearch)
            {
                progress.SetSize(1);
            }
            // Slot 0 of the progress tracks the search, also when Scan has added per-port slots.
            progress.SetStepCount(0, searchStepCount);
            progress.Start(new CancelProgressEventHandler(this.SearchCancel));
            searchCancel = false;
            searchFinished = false;

            byte addr = 0;

            // The first batch covers short addresses 0 to 7. The tag holds the batch's first
            // address, so the result handler maps reply index r to address tag + r. Each frame
            // uses the addressed form addr << 1 | 1, so address 5 becomes 11.
            DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(this.DlgSearchDevicesSequenceResult));
            sequence.tag = addr;
            for (p = 0; p < 8; p++)
            {
                sequence.AddThreeByteCommand((byte)(addr << 1 | 1), 0xc0, 154, null);
                addr++;
            }


            // On a zero return the progress is marked finished and false is returned without
            // calling searchResult.
            if (daliPortContainer.SendDaliSequence(sequence, portMask) != 0)
                return true;


            progress.Finished();
            return false;
        }

        /// <summary>
        /// inAnyCase true ends the search at once as failed. False only sets a flag, so the search
        /// stops when the next batch result arrives.
        /// </summary>
        public void SearchCancel(bool inAnyCase)
        {
            if (inAnyCase)
            {
                SearchFinished(false);
            }
            else
                searchCancel = true;
        }



        /// <summary>
        /// Handles one eight-address batch on one port. A value reply makes sure the device exists
        /// and sets its channel count from the reply. An Invalid reply only makes sure the device
        /// exists. A timeout or any other reply deletes a known device at that address. After that
        /// it sends the next batch on the same port or, after the last batch, finishes once every
        /// port has reported.
        /// </summary>
        public void DlgSearchDevicesSequenceResult(byte port, TypeSequenceResult result, DaliSequence sequence)
        {
            // Results that arrive after the search has ended, such as batches still running on
            // other ports, are ignored.
            if (searchFinished)
                return;
            if (result !=TypeSequenceResult.Ok ||searchCancel)
            {
                SearchFinished(false);
                return;
            }

            InputDevice device;
            byte k;
            byte addr = 0;
            // A tag that is not a byte drops the batch without counting a step or ending the
            // search.
            try
            {
                addr = (byte)sequence.tag;
            }
            catch
            {
                return;
            }
            searchActualStep++;
            if (progress != null)
            {
                progress.SetStep(0, searchActualStep);
            }
            for (byte r = 0; r < 8; r++)
            {
                switch (sequence.GetReplyType(r))
                {
                    case Common.TypeReply.Value:
                        device = inputDeviceContainer.GetDevice(port, (byte)(addr + r));
                        if (device == null)
                        {
                            device = inputDeviceContainer.GetMakeDevice(port, (byte)(addr + r));
                        }
                        if (device != null)
                            device.SetChannelSize(sequence.GetReplyValue(r));
                        break;
                    case Common.TypeReply.Invalid:
                        device = inputDeviceContainer.GetDevice(port, (byte)(addr + r));
                        if (device == null)
                        {
                            device = inputDeviceContainer.GetMakeDevice(port, (byte)(addr + r));
                        }
                        break;
                    case Common.TypeReply.Timeout:
                    default:
                        device = inputDeviceContainer.GetDevice(port, (byte)(addr + r));
                        if (device != null)
                        {                            
                            inputDeviceContainer.Delete(device);
                        }
                        break;
                }
            }

            // Batch start addresses run 0, 8, …, 56. From 48 the next batch starts at 56, and at
            // 56 this test fails, so 8 batches cover addresses 0 to 63 on each port.
            if (addr < (64 - 9))
            {
                addr += 8;
                DaliSequence sequence2 = new DaliSequence(new DaliSequenceResultEventHandler(this.DlgSearchDevicesSequenceResult));

                sequence2.tag = addr;
                for (byte i = 0; i < 8; i++)
                {
                    sequence2.AddThreeByteCommand((byte)(addr << 1 | 1), 0xc0, 154, null);
                    addr++;
                }


                // Follow-up batches go only to the port that answered, not to the whole mask.
                DaliPort dali = (DaliPort)daliPortContainer.GetElement(port);
                if (dali != null)
                {
                    dali.SendSequence(sequence2);
                }
            }
            else
            {
                // Steps count batches from all ports together, so the search ends only after the
                // last port finishes its final batch.
                if (searchActualStep >= searchStepCount)
                {
                        SearchFinished(true);
                }
            }
        }

        /// <summary>
        /// Runs once per search: it marks progress finished, reports the outcome, then detaches the
        /// cancel handler added in Search.
        /// </summary>
        private void SearchFinished(bool ok)
        {
            if (searchFinished)
                return;
            searchFinished = true;
            progress.Finished();
            if (this.searchResult != null)
            {
                this.searchResult(ok);
            }
            progress.OnCancelProgress -= dlgSearchCancelProgressEventHandler;
        }

        /// <summary>
        /// Installed by Scan as the search callback. A failed or cancelled search releases progress
        /// instead of scanning.
        /// </summary>
        private void StartScanAfterSearch(bool ok)
        {
            if (ok)
            {
                StartScan();
            }
            else
                progress.Finished();
        }


        /// <summary>
        /// Reads the data items in scanDataItemListList from every channel on the ports in
        /// portMask. It returns false before storing anything if progress is busy, a required
        /// object is missing, the adapter is offline or the item list is empty.
        /// </summary>
        public bool Scan(uint portMask, DataItemDiscriptorList scanDataItemListList, ScanResultEventHandler scanResult)
        {
            if ((progress == null) || !progress.IsFree())
            {
                return false;
            }
            if (inputDeviceContainer == null)
            {
                return false;
            }
            if (daliPortContainer == null || daliPortContainer.daliUnit == null || daliPortContainer.daliUnit.adapter == null || !daliPortContainer.daliUnit.adapter.isOnline.Wert)
            {
                return false;
            }

            if (scanDataItemListList == null || scanDataItemListList.Count == 0)
            {
                return false;
            }


            this.scanPortMask = portMask;
            this.scanDataItemListList = scanDataItemListList;
            this.scanResult = scanResult;

            // Progress gets slot 0 for the search plus one slot per port, slot 1 + p for port p,
            // each sized items × 64 steps. With 3 items, port 1 gives slot 2 a count of 192.
            progress.SetSize((byte)(daliPortContainer.Count + 1));
            progress.Clear();

            byte portCount = 0;
            // Unlike Search, only ports below daliPortContainer.Count are checked here, so a mask
            // with no existing port fails.
            for (byte p = 0; p < daliPortContainer.Count; p++)
            {
                if ((portMask & ((uint)1 << p)) != 0)
                {
                    portCount++;
                    progress.SetStepCount((byte)(1 + p), (uint)(this.scanDataItemListList.Count * 64));
                }
            }
            if (portCount == 0)
            {
                progress.Clear();
                return false;
            }

            // With no channels known yet, a search runs first. scanAfterSearch keeps the slots set
            // above, and the callback is switched to StartScanAfterSearch so the scan starts when
            // the search succeeds.
            if (this.Count == 0)
            {
                scanAfterSearch = true;
                if (Search(this.scanPortMask))
                {
                    this.searchResult = new ScanResultEventHandler(this.StartScanAfterSearch);
                    return true;
                }
            }
            else
            {
                scanAfterSearch = false;
                StartScan();
                return true;
            }

            return false;
        }

        

        /// <summary>
        /// With no channels the scan completes at once and reports success. Otherwise
        /// ScanManagerPorts runs it over the stored mask and item list with the shared progress.
        /// </summary>
        public void StartScan()
        {
            if (Count == 0)
            {
                if (scanResult != null)
                {
                    scanResult(true);
                }
                return;
            }

            ScanManagerPorts smp = new ScanManagerPorts(this.scanDataItemListList, this, daliPortContainer, this.scanPortMask, this.scanResult, progress, 1);
            smp.Start();
        }

        /// <summary>
        /// Destroys each channel whose plug-and-play type was read and is 0; channels with an
        /// unread type stay. It iterates from the end so indexes stay valid if Destroy removes the
        /// channel from this list.
        /// </summary>
        public void RemoveChannelsWithoutPlugAndPlayType()
        {
            if (this.container != null)
            {
                for (int i = this.Count - 1; i >= 0; i--)
                {
                    InputChannel channel = this.container[i] as InputChannel;
                    if (channel != null)
                    {
                        if (channel.plugPlayType.Valid && channel.plugPlayType.Wert == 0)
                        {
                           channel.Destroy(); 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// These three methods write one value to every channel through its change log, using the
        /// same time and trigger for all.
        /// </summary>
        public void SetMaster_DisplayValue_SetWertWithChangeLog(uint time, Element triggerElement, byte wert)
        {
            foreach (InputChannel channel in this.container)
            {
                channel.displayValue.SetWertWithChangeLog(time, triggerElement, wert);
            }
        }
        public void SetMaster_ConfigurationId_SetWertWithChangeLog(uint time, Element triggerElement, ushort wert)
        {
            foreach (InputChannel channel in this.container)
            {
                channel.configurationId.SetWertWithChangeLog(time, triggerElement, wert);
            }
        }
        public void SetMaster_SignalEnabled_SetWertWithChangeLog(uint time, Element triggerElement, bool wert)
        {
            foreach (InputChannel channel in this.container)
            {
                channel.signalMode.SetWertWithChangeLog(time, triggerElement, wert);
            }
        }

        /// <summary>
        /// Stores the device-wide reply and copies it into each channel only when it is valid and
        /// not 255. A value of 255 leaves the channels' own values unchanged.
        /// </summary>
        public void Master_PlugAndPlayType_ClearSetReplayWithChangeLog(uint time, Common.Element triggerElement, Common.TypeReply replyType, byte replyValue)
        {
            plugAndPlayType.ClearSetReplayWithChangeLog(time, triggerElement, replyType, replyValue);
            if (plugAndPlayType.Valid && plugAndPlayType.Wert != byte.MaxValue)
            {
                foreach (InputChannel channel in this.container)
                {
                    channel.plugPlayType.ValidWert = plugAndPlayType.Wert;
                }
            }
        }
        public void Master_Resolution_ClearSetReplayWithChangeLog(uint time, Common.Element triggerElement, Common.TypeReply replyType, byte replyValue)
        {
            resolution.ClearSetReplayWithChangeLog(time, triggerElement, replyType, replyValue);
            if (resolution.Valid && resolution.Wert != byte.MaxValue)
            {
                foreach (InputChannel channel in this.container)
                {
                    channel.resolution.ValidWert = resolution.Wert;
                }
            }
        }

        /// <summary>
        /// The 16-bit value arrives in two replies. This call clears and sets the upper byte, and
        /// only the later low-byte call copies the full value to the channels, so call high first,
        /// then low.
        /// </summary>
        public void Master_ConfigurationFeature_ClearSetReplayHighWithChangeLog(uint time, Element triggerElement, TypeReply replyType, byte replyValue)
        {
            configurationFeature.ClearSetReplayHighWithChangeLog(time, triggerElement, replyType, replyValue);
        }
        /// <summary>
        /// Copies to the channels only when the combined value is valid and not 65535.
        /// </summary>
        public void Master_ConfigurationFeature_ClearSetReplayLowWithChangeLog(Element triggerElement, TypeReply replyType, byte replyValue)
        {
            configurationFeature.SetReplayLowWithChangeLog(triggerElement, replyType, replyValue);
            if (configurationFeature.Valid && configurationFeature.Wert != UInt16.MaxValue)
            {
                foreach (InputChannel channel in this.container)
                {
                    channel.configurationFeature.ValidWert = configurationFeature.Wert;
                }
            }
        }

        public void Master_ConfigurationId_ClearSetReplayHighWithChangeLog(uint time, Element triggerElement, TypeReply replyType, byte replyValue)
        {
            configurationId.ClearSetReplayHighWithChangeLog(time, triggerElement, replyType, replyValue);
        }
        public void Master_ConfigurationId_ClearSetReplayLowWithChangeLog(Element triggerElement, TypeReply replyType, byte replyValue)
        {
            configurationId.SetReplayLowWithChangeLog(triggerElement, replyType, replyValue);
            if (configurationId.Valid && configurationId.Wert != UInt16.MaxValue)
            {
                foreach (InputChannel channel in this.container)
                {
                    channel.configurationId.ValidWert = configurationId.Wert;
                }
            }
        }

        public void Master_DisplayValue_ClearSetReplayWithChangeLog(uint time,Element triggerElement, Common.TypeReply replyType, byte replyValue)
        {
            displayValue.ClearSetReplayWithChangeLog(time, triggerElement, replyType, replyValue);
            if (displayValue.Valid && displayValue.Wert != byte.MaxValue)
            {
                foreach (InputChannel channel in this.container)
                {
                    channel.displayValue.ValidWert = displayValue.Wert;
                }
            }
        }

        /// <summary>
        /// A true reply sets each channel's signalMode to true. A false reply calls Clear on each
        /// channel's value instead of writing false.
        /// </summary>
        public void Master_SignalMode_ClearSetReplayWithChangeLog(uint time, Element triggerElement, TypeReply replyType, byte replyValue)
        {
            signalMode.ClearSetReplayWithChangeLog(time, triggerElement, replyType, replyValue);
            if (signalMode.Valid)
            {
                foreach (InputChannel channel in this.container)
                {
                    if (signalMode.Wert)
                        channel.signalMode.ValidWert = true;
                    else
                        channel.signalMode.Clear();
                }
            }
        }

        /// <summary>
        /// Same filtering as the change-log variant above, but the reply is stored with
        /// ClearSetReplay.
        /// </summary>
        public void Master_PlugAndPlayType_ClearSetReplay(Common.TypeReply replyType, byte replyValue)
        {
            plugAndPlayType.ClearSetReplay(replyType, replyValue);
            if (plugAndPlayType.Valid && plugAndPlayType.Wert != byte.MaxValue)
            {
                foreach (InputChannel channel in this.container)
                {
                    channel.plugPlayType.ValidWert = plugAndPlayType.Wert;
                }
            }
        }
        public void Master_Resolution_ClearSetReplay(Common.TypeReply replyType, byte replyValue)
        {
            resolution.ClearSetReplay(replyType, replyValue);
            if (resolution.Valid && resolution.Wert != byte.MaxValue)
            {
                foreach (InputChannel channel in this.container)
                {
                    channel.resolution.ValidWert = resolution.Wert;
                }
            }
        }

        public void Master_ConfigurationFeature_ClearSetReplayHigh(TypeReply replyType, byte replyValue, bool changeMessage)
        {
            configurationFeature.ClearSetReplayHigh(replyType, replyValue, changeMessage);
        }
        /// <summary>
        /// Unlike the change-log variant, this copies the value whenever it is valid, including
        /// 65535.
        /// </summary>
        public void Master_ConfigurationFeature_SetReplayLow(TypeReply replyType, byte replyValue)
        {
            configurationFeature.SetReplayLow(replyType, replyValue);
            if (configurationFeature.Valid)
            {
                foreach (InputChannel channel in this.container)
                {
                    channel.configurationFeature.ValidWert = configurationFeature.Wert;
                }
            }
        }





        /// <summary>
        /// Counts channels whose device sits on the given port; each channel is expected to have an
        /// inputDevice.
        /// </summary>
        public int GetPortInputChannelCount(byte port)
        {
            int count = 0;

            if (this.container != null)
            {
                foreach (InputChannel chan in container)
                {
                    if (chan.inputDevice.port.Wert == port)
                    {
                        count++;
                    }
                }

            }

            return count;
        }

        /// <summary>
        /// An InputChannel element is matched by its 1-based channel attribute to an existing
        /// entry, so channel 3 reads into index 2. No channel is created here, and a missing or
        /// zero attribute skips the element.
        /// </summary>
        public override void ReadXmlElement(XmlReader reader)
        {
            Element e = null;
            switch (reader.Xml.Name)
            {
                case "InputChannel":
                    byte channel = 0;
                    if (reader.Xml.ReadAttrByteX("channel", ref channel))
                    {
                        if (channel > 0)
                        {
                            e = this.GetElement(channel - 1);
                        }
                    }
                    break;
                default:
                    break;
            }

            if (e != null)
            {
                e.ReadXml(reader);
                // Elements with a valid guid are added to the GuidConnectionContainer carried in
                // reader.tag, when the reader carries one.
                if (e.guid != null && e.guid.Valid)
                {
                    GuidConnectionContainer gcc = reader.tag as GuidConnectionContainer;
                    if (gcc != null)
                        gcc.Add(e);
                }
            }
        }

        /// <summary>
        /// Returns null for every name, so reading XML never adds elements by name to this
        /// container.
        /// </summary>
        public override Element GetContainerElement(string xmlName, bool autoTitel, bool makeGuid)
        {
            return null;
        }
    }

}
