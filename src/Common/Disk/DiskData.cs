/*
 * Reads and writes a small on-device disk through a unit's adapter, one request and one reply at a
 * time. Each request has a 7-byte header with a 32-bit address and a 16-bit length, and carries up
 * to 54 data bytes. The adapter's reply arrives in a Dlg* callback, which fills a
 * DiskDataDelegateInfo and sets flashDataDone so that the waiting caller can go on. SendData packs
 * typed entries behind V1 headers and closes them with an end header. It then checks the total
 * against ReadDiskSize and writes the image from address 0, with echo checks and retries. ReadData
 * walks those headers from address 0 to find one entry type and checks its CRC, while progress
 * goes out through DelegateStep.
 */
namespace Common.Disk
{
    using Common;
    using Common.Interfaces;
    using DaliCommunication;
    using DaliCommunication.Adapter;
    using System;
    using System.Collections.Generic;
    using System.Threading;

    public class DiskData
    {
        /// <summary>
        /// Last percentage raised through DelegateStep. Start sets it to -1, so the first Step
        /// after a Start is always raised.
        /// </summary>
        private int lastStep = -1;
        /// <summary>
        /// Package count from the last Start event, used as the divisor for Step percentages.
        /// </summary>
        private int maxSteps = 0;
        /// <summary>
        /// Set by each Dlg* callback and waited on by the request methods. Every request on one
        /// instance shares it, so requests on one instance must follow one another.
        /// </summary>
        private ManualResetEvent flashDataDone = new ManualResetEvent(false);
        /// <summary>
        /// A request is a 7-byte header plus at most 54 (0x36) data bytes, 61 (0x3d) in all. The
        /// methods below use the same values as literals.
        /// </summary>
        private const int packageFullSize = 0x3d;
        private const int packageHeaderSize = 7;
        private const int packageDataSize = 0x36;
        /// <summary>
        /// V1 layout: from address 0, entries of a 7-byte header (version, type, 32-bit
        /// little-endian size, CRC) and their data, closed by a header of type 1. The version byte
        /// at address 0 is that of the first header.
        /// </summary>
        private const int diskDataVersionV1 = 1;
        private const int diskInfoHeaderSizeV1 = 7;
        /// <summary>
        /// Type byte of the closing header. SendData appends it and refuses it as an entry type,
        /// and ReadData must reach it to return data.
        /// </summary>
        private const int diskInfoHeaderEndMark = 1;

        /// <summary>
        /// Raised with progress events: Start carries the package count, Step the number of
        /// packages done so far, and Stop the bool result.
        /// </summary>
        public event Step DelegateStep;

        /// <summary>
        /// Lets Step events through only when the whole percentage changes. With 10 packages, Start
        /// sets maxSteps to 10, and Step 3 gives 3*100/10 = 30; it is raised only if the last
        /// raised Step was not also 30. Other event types always pass. A Step while maxSteps is 0
        /// throws on the division, and the catch drops it, as it drops any exception from a
        /// handler.
        /// </summary>
        private void CallDelegateStep(DiskDataProgress parType, object parData)
        {
            try
            {
                bool flag = true;
                switch (parType)
                {
                    case DiskDataProgress.Start:
                        this.maxSteps = (int) parData;
                        this.lastStep = -1;
                        break;

                    case DiskDataProgress.Step:
                    {
                        int num = (((int) parData) * 100) / this.maxSteps;
                        flag = false;
                        if (num != this.lastStep)
                        {
                            this.lastStep = num;
                            flag = true;
                        }
                        break;
                    }
                }
                if ((this.DelegateStep != null) && flag)
                {
                    this.DelegateStep(parType, parData);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Byte-wise negated sum, so the data bytes and the CRC add up to 0 mod 256. For {1, 2} the
        /// result is 253, and 1 + 2 + 253 = 256. Null or empty data gives 0.
        /// </summary>
        private byte CreateCRC(byte[] parData)
        {
            byte num = 0;
            if (parData != null)
            {
                for (int i = 0; i < parData.GetLength(0); i++)
                {
                    num = (byte) (num - parData[i]);
                }
            }
            return num;
        }

        /// <summary>
        /// Builds one write request. Byte 0 is 0, bytes 1 to 4 hold the target address
        /// little-endian, and bytes 5 and 6 hold the payload length. The payload is the next bytes
        /// of parData from parOffset, at most 54, and parOffset is moved past them. For 130 bytes
        /// at offset 108 the payload is 22 bytes and parOffset ends at 130. At the end of the data
        /// the result is null.
        /// </summary>
        private byte[] CreateData2Send(byte[] parData, int parAddress, ref int parOffset)
        {
            byte[] buffer = null;
            int num = ((parData.GetLength(0) - parOffset) <= 0x36) ? (parData.GetLength(0) - parOffset) : 0x36;
            if ((parData != null) && (num > 0))
            {
                buffer = new byte[7 + num];
                buffer[0] = 0;
                buffer[1] = (byte) (parAddress & 0xff);
                buffer[2] = (byte) ((parAddress & 0xff00) >> 8);
                buffer[3] = (byte) ((parAddress & 0xff0000) >> 0x10);
                buffer[4] = (byte) ((parAddress & -16777216L) >> 0x18);
                buffer[5] = (byte) (num & 0xff);
                buffer[6] = (byte) ((num & 0xff00) >> 8);
                for (int i = 0; i < num; i++)
                {
                    buffer[7 + i] = parData[parOffset];
                    parOffset++;
                }
            }
            return buffer;
        }

        /// <summary>
        /// Disk-size request: 7 bytes with 4 in byte 0 and all other bytes zero. DlgReadDiskSize
        /// accepts a reply that starts with 3.
        /// </summary>
        private byte[] CreateData4DiskSize()
        {
            return new byte[] { 4, 0, 0, 0, 0, 0, 0 };
        }

        /// <summary>
        /// Builds a 7-byte read request with 1 in byte 0. The address is laid out as in
        /// CreateData2Send, and the length is the number of bytes of parData still missing after
        /// parOffset, capped at 54. parData is only measured here. Null is returned once parOffset
        /// reaches its end.
        /// </summary>
        private byte[] CreateData4Receive(byte[] parData, int parAddress, int parOffset)
        {
            byte[] buffer = null;
            int num = ((parData.GetLength(0) - parOffset) <= 0x36) ? (parData.GetLength(0) - parOffset) : 0x36;
            if (num > 0)
            {
                buffer = new byte[7];
                buffer[0] = 1;
                buffer[1] = (byte) (parAddress & 0xff);
                buffer[2] = (byte) ((parAddress & 0xff00) >> 8);
                buffer[3] = (byte) ((parAddress & 0xff0000) >> 0x10);
                buffer[4] = (byte) ((parAddress & -16777216L) >> 0x18);
                buffer[5] = (byte) (num & 0xff);
                buffer[6] = (byte) ((num & 0xff00) >> 8);
            }
            return buffer;
        }

        /// <summary>
        /// Builds a V1 entry header: version 1, the type, the payload size as 32-bit little-endian,
        /// and the CRC from CreateCRC. With size 0, type 1 and CRC 0 it is the end header.
        /// </summary>
        private byte[] CreateHeader2SendV1(int sizeData2Send, byte parType2Send, byte parCRC)
        {
            byte[] buffer = null;
            buffer = new byte[7];
            buffer[0] = 1;
            buffer[1] = parType2Send;
            buffer[2] = (byte) (sizeData2Send & 0xff);
            buffer[3] = (byte) ((sizeData2Send & 0xff00) >> 8);
            buffer[4] = (byte) ((sizeData2Send & 0xff0000) >> 0x10);
            buffer[5] = (byte) ((sizeData2Send & -16777216L) >> 0x18);
            buffer[6] = parCRC;
            return buffer;
        }

        /// <summary>
        /// Reply callback for ReadDiskSize: success needs reply byte 0 to be 3, and the size is
        /// read from byte 1. The finally sets flashDataDone even when parsing throws, so the
        /// caller's wait ends at once instead of timing out.
        /// </summary>
        private void DlgReadDiskSize(byte[] data, object parUserData)
        {
            try
            {
                DiskDataDelegateInfo info = parUserData as DiskDataDelegateInfo;
                if (info != null)
                {
                    info.success = data[0] == 3;
                    if (info.success)
                    {
                        info.diskSize = Binary.GetUInt32(data, 1);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                this.flashDataDone.Set();
            }
        }

        /// <summary>
        /// Copies the 16-bit length at bytes 5 and 6 of the reply and the data after the 7-byte
        /// header. A zero length counts as a failed read, which ends the caller's loop.
        /// </summary>
        private void DlgReceiveDiskData(byte[] data, object parUserData)
        {
            try
            {
                DiskDataDelegateInfo info = parUserData as DiskDataDelegateInfo;
                if (info != null)
                {
                    int length = data[5];
                    length += data[6] << 8;
                    info.success = length != 0;
                    if (length != 0)
                    {
                        info.dataReceived = new byte[length];
                        for (int i = 0; i < length; i++)
                        {
                            info.dataReceived[i] = data[7 + i];
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                this.flashDataDone.Set();
            }
        }

        /// <summary>
        /// Reply callback for a write, where the reply must echo the payload. Its length at bytes 5
        /// and 6 must equal the request's payload length, and each byte from offset 7 must match.
        /// flashDataDone is set either way.
        /// </summary>
        private void DlgSendDiskData(byte[] data, object parUserData)
        {
            try
            {
                DiskDataDelegateInfo info = parUserData as DiskDataDelegateInfo;
                if (info != null)
                {
                    int length = data[5];
                    length += data[6] << 8;
                    info.success = (info.dataSend.GetLength(0) - 7) == length;
                    if (info.success)
                    {
                        for (int i = 0; i < length; i++)
                        {
                            info.success = info.dataSend[7 + i] == data[7 + i];
                            if (!info.success)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                this.flashDataDone.Set();
            }
        }

        /// <summary>
        /// Asks the adapter for the disk size and waits up to 100,000 ms (0x186a0) for
        /// DlgReadDiskSize. It returns 0 when DiskSend refuses, the wait times out, the reply does
        /// not start with 3, or anything throws, so SendData treats 0 as unknown.
        /// </summary>
        public uint ReadDiskSize(DaliUnit_Base parUnit)
        {
            uint num = 0;
            try
            {
                DiskDataDelegateInfo info = new DiskDataDelegateInfo();
                byte[] buffer4Call = null;
                // Resetting before the send keeps a signal left over from an earlier request from
                // ending this wait.
                this.flashDataDone.Reset();
                buffer4Call = this.CreateData4DiskSize();
                info.success = false;
                info.dataReceived = null;
                if (parUnit.adapter.DiskSend(buffer4Call, new DlgSetDiskData(this.DlgReadDiskSize), info))
                {
                    if (!this.flashDataDone.WaitOne(0x186a0, true))
                    {
                        num = 0;
                    }
                    else
                    {
                        num = info.diskSize;
                    }
                }
            }
            catch
            {
            }
            return num;
        }

        /// <summary>
        /// Walks the entry headers from address 0 until it finds parType, and checks its CRC. Null
        /// is returned unless the end header is reached, so a match found earlier is also
        /// discarded.
        /// </summary>
        public byte[] ReadData(DaliUnit_Base parUnit, DiskDataType parType)
        {
            byte[] dataFromDisc = null;
            bool flag = false;
            string parStringToLang = string.Empty;
            string parToSetParam2 = string.Empty;
            LogbookTypes.RaiseCategory catINFO = LogbookTypes.RaiseCategory.INFO;
            try
            {
                int parAddress = 0;
                int parCallProgress = 0;
                bool reading = false;
                byte[] parDataFromDisc = null;
                int entrySize = 0;
                byte crc = 0;
                parDataFromDisc = new byte[1];
                // Reads only the version byte at address 0, without progress events.
                reading = this.ReceiveData(parUnit, parDataFromDisc, parAddress, ref parCallProgress, false);
                if (reading)
                {
                    // 0 and 0xff end the read with null and no log entry. Any version other than 1
                    // is logged with IDS_E_DiskVersionNewer.
                    switch (parDataFromDisc[0])
                    {
                        case 0:
                        case 0xff:
                            reading = false;
                            break;

                        case 1:
                            reading = true;
                            break;

                        default:
                            catINFO = LogbookTypes.RaiseCategory.ERROR;
                            parStringToLang = Resource.GetString("IDS_E_DiskVersionNewer");
                            parToSetParam2 = string.Empty;
                            reading = false;
                            break;
                    }
                }
                if (reading)
                {
                    // The version byte read at address 0 is the first byte of the first header,
                    // so the header walk starts again at address 0.
                    parAddress = 0;
                    // From here parCallProgress holds the next address that ReceiveData hands
                    // back, which after a header read is the first byte after that header.
                    parCallProgress = 0;
                    while (reading)
                    {
                        parDataFromDisc = new byte[7];
                        reading = this.ReceiveData(parUnit, parDataFromDisc, parAddress, ref parCallProgress, false);
                        if (reading)
                        {
                            // Entry size is 32-bit little-endian in bytes 2 to 5, as
                            // CreateHeader2SendV1 writes it.
                            entrySize = parDataFromDisc[2];
                            entrySize += parDataFromDisc[3] << 8;
                            entrySize += parDataFromDisc[4] << 0x10;
                            entrySize += parDataFromDisc[5] << 0x18;
                            // Type 1 is the end header and the only way flag becomes true. Types 0
                            // and 0xff stop the walk without it, so the result is null.
                            switch (parDataFromDisc[1])
                            {
                                case 0:
                                case 0xff:
                                    reading = false;
                                    break;

                                case 1:
                                    reading = false;
                                    flag = true;
                                    break;

                                default:
                                    // A matching entry is read with progress events right after
                                    // its header, and the walk goes on from the end of its data.
                                    // If the type occurs twice, the later entry replaces the
                                    // earlier one. A zero-size match makes ReceiveData return
                                    // false, which ends the walk with null.
                                    if (parDataFromDisc[1] == (int) parType)
                                    {
                                        dataFromDisc = new byte[entrySize];
                                        parAddress = parCallProgress;
                                        reading = this.ReceiveData(parUnit, dataFromDisc, parAddress, ref parCallProgress, true);
                                        parAddress = parCallProgress;
                                        crc = this.CreateCRC(dataFromDisc);
                                        if (crc != parDataFromDisc[6])
                                        {
                                            dataFromDisc = null;
                                            catINFO = LogbookTypes.RaiseCategory.ERROR;
                                            parStringToLang = Resource.GetString("IDS_E_DiskInvalidData");
                                            parToSetParam2 = string.Empty;
                                            reading = false;
                                        }
                                        break;
                                    }
                                    // Skips any other entry: a header at 0 with size 20 puts the
                                    // next header at 7 + 20 = 27.
                                    parAddress = parCallProgress + entrySize;
                                    break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (!flag)
                {
                    dataFromDisc = null;
                }
            }
            // Logging happens after the finally, at most once per call.
            if (parStringToLang.Length != 0)
            {
                ProtocolCenter.Add(catINFO, LogbookTypes.Logging.ALL, parStringToLang, parToSetParam2);
            }
            return dataFromDisc;
        }

        /// <summary>
        /// Fills parDataFromDisc from parAddress in read requests of up to 54 bytes, waiting up to
        /// 10,000 ms (0x2710) for each DlgReceiveDiskData reply. It stops at the first refused
        /// send, timeout or empty reply, without retrying. parNextAddress ends at parAddress plus
        /// the bytes received, and ReadData uses it as the next address. The result is true only if
        /// the last request succeeded. An empty buffer, or a missing unit or adapter, gives false.
        /// </summary>
        private bool ReceiveData(DaliUnit_Base parUnit, byte[] parDataFromDisc, int parAddress, ref int parNextAddress, bool parCallProgress)
        {
            bool flag = false;
            int num = 0;
            int length = parDataFromDisc.GetLength(0);
            int receivedLength = 0;
            byte[] buffer4Call = null;
            DiskDataDelegateInfo parUserData = new DiskDataDelegateInfo();
            int packageIndex = 0;
            try
            {
                if ((parUnit != null) && (parUnit.adapter != null))
                {
                    // Package count for progress: 130 bytes give 130 / 54 = 2, plus 1 for the 22
                    // left over, so 3.
                    num = (length / 0x36) + ((length % 0x36) == 0 ? 0 : 1);
                    parNextAddress = parAddress;
                    if (parCallProgress)
                    {
                        this.CallDelegateStep(DiskDataProgress.Create, 0);
                        this.CallDelegateStep(DiskDataProgress.Start, num);
                    }
                    packageIndex = 0;
                    while ((length - receivedLength) > 0)
                    {
                        if (parCallProgress)
                        {
                            this.CallDelegateStep(DiskDataProgress.Step, packageIndex);
                        }
                        this.flashDataDone.Reset();
                        // The length is based on receivedLength, so each request asks only for the
                        // bytes still missing.
                        buffer4Call = this.CreateData4Receive(parDataFromDisc, parNextAddress, receivedLength);
                        parUserData.success = false;
                        flag = false;
                        parUserData.dataReceived = null;
                        if (parUnit.adapter.DiskSend(buffer4Call, new DlgSetDiskData(this.DlgReceiveDiskData), parUserData))
                        {
                            if (!this.flashDataDone.WaitOne(0x2710, true))
                            {
                                flag = false;
                            }
                            else
                            {
                                flag = parUserData.success;
                                if (parUserData.dataReceived != null)
                                {
                                    for (int i = 0; i < parUserData.dataReceived.GetLength(0); i++)
                                    {
                                        parDataFromDisc[receivedLength] = parUserData.dataReceived[i];
                                        receivedLength++;
                                    }
                                    // packageIndex counts the replies that carried data, and the
                                    // Step events report it.
                                    packageIndex++;
                                }
                            }
                        }
                        parNextAddress = parAddress + receivedLength;
                        if (!flag)
                        {
                            break;
                        }
                    }
                    if (parCallProgress)
                    {
                        this.CallDelegateStep(DiskDataProgress.Step, packageIndex);
                        this.CallDelegateStep(DiskDataProgress.Stop, flag);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (parCallProgress)
                {
                    this.CallDelegateStep(DiskDataProgress.Stop, flag);
                }
            }
            return flag;
        }

        /// <summary>
        /// Writes a whole disk image from address 0: each entry's V1 header and data, then an end
        /// header. One entry of 100 bytes gives 7 + 100 + 7 = 114 bytes, sent as packages of 54, 54
        /// and 6. If ReadDiskSize returns 0, nothing is written. If the image is larger than the
        /// disk, only an end header is written, the two sizes are logged, and the result is false.
        /// Null or empty input returns false, and a Stop event with the result is raised in every
        /// case.
        /// </summary>
        public bool SendData(DaliUnit_Base parUnit, List<DiskData2Send> parDataList)
        {
            bool flag = false;
            byte[] buffer = null;
            int num = 0;
            int parAddress = 0;
            int parNextAddress = 0;
            int copyOffset = 0;
            uint diskSize = 0;
            string parStringToLang = string.Empty;
            string parToSetParam2 = string.Empty;
            LogbookTypes.RaiseCategory catINFO = LogbookTypes.RaiseCategory.INFO;
            try
            {
                if ((parDataList != null) && (parDataList.Count != 0))
                {
                    this.CallDelegateStep(DiskDataProgress.Create, 0);
                    this.CallDelegateStep(DiskDataProgress.Prepare, 0);
                    List<byte[]> list = new List<byte[]>();
                    foreach (DiskData2Send send in parDataList)
                    {
                        switch (send.dataType)
                        {
                            case 0:
                            case 1:
                            case 0xff:
                                parStringToLang = Resource.GetString("IDS_E_DiskInvalidType");
                                parToSetParam2 = string.Empty;
                                catINFO = LogbookTypes.RaiseCategory.ERROR;
                                break;

                            default:
                                buffer = this.CreateHeader2SendV1((send.data != null) ? send.data.GetLength(0) : 0, send.dataType, this.CreateCRC(send.data));
                                list.Add(buffer);
                                num += buffer.GetLength(0);
                                list.Add(send.data);
                                num += send.data.GetLength(0);
                                break;
                        }
                        // An error message drops every part collected so far and leaves the loop,
                        // so nothing is written.
                        if (parStringToLang.Length != 0)
                        {
                            buffer = null;
                            num = 0;
                            list.Clear();
                            break;
                        }
                    }
                    if (parStringToLang.Length == 0)
                    {
                        buffer = this.CreateHeader2SendV1(0, 1, 0);
                        list.Add(buffer);
                        num += buffer.GetLength(0);
                        if (num != 0)
                        {
                            buffer = null;
                            diskSize = this.ReadDiskSize(parUnit);
                            if (diskSize != 0)
                            {
                                if (num > diskSize)
                                {
                                    buffer = this.CreateHeader2SendV1(0, 1, 0);
                                    parStringToLang = Resource.GetString("IDS_E_DiskInvalidSize");
                                    parToSetParam2 = num.ToString() + " <-> " + diskSize.ToString();
                                    catINFO = LogbookTypes.RaiseCategory.INFO;
                                }
                                else
                                {
                                    buffer = new byte[num];
                                    copyOffset = 0;
                                    foreach (byte[] part in list)
                                    {
                                        Array.Copy(part, 0, buffer, copyOffset, part.GetLength(0));
                                        copyOffset += part.GetLength(0);
                                    }
                                }
                            }
                        }
                        if (buffer != null)
                        {
                            // The num <= diskSize check keeps the result false when only the end
                            // header was written.
                            flag = this.SendData(parUnit, buffer, parAddress, ref parNextAddress) && (num <= diskSize);
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                this.CallDelegateStep(DiskDataProgress.Stop, flag);
            }
            if (parStringToLang.Length != 0)
            {
                ProtocolCenter.Add(catINFO, LogbookTypes.Logging.ALL, parStringToLang, parToSetParam2);
            }
            return flag;
        }

        /// <summary>
        /// Writes parData4Disc from parAddress in packages of up to 54 bytes. Each package is sent
        /// up to three times, with a wait of up to 100,000 ms each time for DlgSendDiskData to
        /// confirm the echo. The first package that fails all three tries stops the write, and
        /// parNextAddress stays at the end of the last confirmed package. Start, Step and Stop
        /// events are raised whenever the unit has an adapter.
        /// </summary>
        private bool SendData(DaliUnit_Base parUnit, byte[] parData4Disc, int parAddress, ref int parNextAddress)
        {
            bool flag = false;
            int num = 0;
            int packageIndex = 0;
            int length = parData4Disc.GetLength(0);
            int parOffset = 0;
            byte[] buffer4Call = null;
            DiskDataDelegateInfo parUserData = new DiskDataDelegateInfo();
            int attempt = 0;
            int maxAttempts = 3;
            try
            {
                if ((parUnit != null) && (parUnit.adapter != null))
                {
                    num = (length / 0x36) + ((length % 0x36) == 0 ? 0 : 1);
                    parNextAddress = parAddress;
                    this.CallDelegateStep(DiskDataProgress.Start, num);
                    packageIndex = 0;
                    while ((length - parOffset) > 0)
                    {
                        this.CallDelegateStep(DiskDataProgress.Step, packageIndex);
                        // The event is reset before every try; a late reply from an earlier try
                        // can still end the wait of the next one.
                        this.flashDataDone.Reset();
                        // Building the package moves parOffset at once, so every retry sends the
                        // same bytes, and a success only has to record the new address.
                        buffer4Call = this.CreateData2Send(parData4Disc, parNextAddress, ref parOffset);
                        for (attempt = 0; attempt < maxAttempts; attempt++)
                        {
                            this.flashDataDone.Reset();
                            parUserData.success = false;
                            flag = false;
                            parUserData.dataSend = buffer4Call;
                            if (parUnit.adapter.DiskSend(buffer4Call, new DlgSetDiskData(this.DlgSendDiskData), parUserData))
                            {
                                if (!this.flashDataDone.WaitOne(0x186a0, true))
                                {
                                    flag = false;
                                }
                                else
                                {
                                    flag = parUserData.success;
                                }
                            }
                            if (flag)
                            {
                                parNextAddress = parAddress + parOffset;
                                packageIndex++;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            break;
                        }
                    }
                    this.CallDelegateStep(DiskDataProgress.Step, packageIndex);
                    this.CallDelegateStep(DiskDataProgress.Stop, flag);
                }
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// Progress event kinds for DelegateStep. The data is the package count for Start, the
        /// packages done for Step, the bool result for Stop, and 0 for Create and Prepare.
        /// </summary>
        public enum DiskDataProgress
        {
            Create,
            Start,
            Stop,
            Step,
            Error,
            Prepare
        }

        /// <summary>
        /// Type byte stored in each V1 header. End (1) marks the closing header and is refused as
        /// an entry type.
        /// </summary>
        public enum DiskDataType
        {
            End = 1,
            ProfessionalCfg = 2,
            ProfessionalCfgInfo = 3
        }

        public delegate void Step(DiskData.DiskDataProgress parType, object parData);
    }
}
