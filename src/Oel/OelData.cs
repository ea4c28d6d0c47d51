/*
 * Holds an OEL program's source lines, the containers for compiled data and device configuration,
 * and the logic that turns them into a binary image and sends it to a device. Compile feeds the
 * source to Compiler with limits taken from the target unit. ToBinary then prepares the containers
 * and serializes them into stream as type-tagged sections closed by an end tag. Send first queries
 * the device's configuration size asynchronously and writes the stream from the callback. The
 * persistent-variable and all-data transfers are callback chains whose progress lives in private
 * fields, so Send and the persistent-variable transfer refuse to start while an earlier run is
 * pending.
 */
using System;
using System.Collections.Generic;
using Common;
using DaliControlGear;
using DaliInputDevice;
using DaliCommunication;
using Udp;

namespace Oel
{
    public class OelData : Common.Element
    {
        /// <summary>
        /// Shared by all instances and built by the first constructor call; it supplies the
        /// descriptor for the guid field.
        /// </summary>
        private static DataItemDiscriptorList dataItemList = null;

        /// <summary>
        /// Source lines of the OEL program; Compile reads them, WriteXml saves them and
        /// ReadXmlElement restores them.
        /// </summary>
        public List<string> oelSourceText = new List<string>();

        public Oel_EventListContainer eventListContainer = null;
        public Oel_BallastContainer ballastContainer = null;
        public Oel_CouplerContainer couplerContainer = null;
        public Oel_JumpListContainer jumpListContainer = null;
        public Oel_UdpMesageContainer udpMesageContainer = null;
        public UdpXmlDescription udpXmlDescription = null;

        public ControlGearConfigContainer controlGearConfigContainer = null;
        public InputDeviceChannelConfigContainer inputDeviceChannelConfigContainer = null;
        public PersistentVariablesConfigContainer persistentVariablesConfigContainer = null;
        public UdpMessageConfigContainer udpMessageConfigContainer = null;

        public OelCompile_VariableContainer compileVariableContainer = null;
        /// <summary>
        /// Serialized image built by ToBinary; Send returns NoConfigurationData while it is null.
        /// </summary>
        public System.IO.MemoryStream stream = null;

        public DaliCommunication.ConfigurationBinary configurationBinary = null;
        /// <summary>
        /// Callback of the Send in progress; while it is non-null another Send returns InUse, until
        /// ConfigurationSizeResult clears it.
        /// </summary>
        private DlgConfigurationResult dlgConfigResult = null;
        /// <summary>
        /// Adapter and progress settings kept by Send for ConfigurationSizeResult, which performs
        /// the actual write later.
        /// </summary>
        private DaliCommunication.Adapter.Adapter_Base sendAdapter = null;
        private Progress sendConfigProgress = null;
        private byte sendConfigProgressChannel = 0;

        /// <summary>
        /// State of SendAllData: the caller's callback, the number of partial results still awaited
        /// and whether all of them have succeeded so far.
        /// </summary>
        private DlgConfigurationResult dlgSendAllResult = null;
        private byte sendAllResultCounter = 0;
        private bool sendAllResult = false;

        private DaliCommunication.Adapter.Adapter_Base sendPersistentVariablesAdapter = null;
        /// <summary>
        /// Position of the next persistent variable to send; a non-zero value marks a transfer in
        /// progress, and SendPersistVariableFinished resets it to 0.
        /// </summary>
        private UInt16 sendPersistentVariablesIndex = 0;
        private DlgConfigurationResult dlgPersistentVariablesResult = null;
        private Progress sendPersistentVariablesProgress = null;
        private byte sendPersistentVariablesProgressChannel = 0;

        public OelData()
        {
            xmlName = "OelData";
            name = "Oel Data";

            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();
                dataItemList.list.Add(new DataItemDiscriptor("guid", 150));
            }
            guid = new ValidString(dataItemList.GetDataItemByName("guid"), this);

            eventListContainer = new Oel_EventListContainer();
            ballastContainer = new Oel_BallastContainer();
            couplerContainer = new Oel_CouplerContainer();
            jumpListContainer = new Oel_JumpListContainer();
            udpMesageContainer = new Oel_UdpMesageContainer();
            udpXmlDescription = new UdpXmlDescription();

            controlGearConfigContainer = new ControlGearConfigContainer();
            inputDeviceChannelConfigContainer = new InputDeviceChannelConfigContainer();
            persistentVariablesConfigContainer = new PersistentVariablesConfigContainer();
            udpMessageConfigContainer = new UdpMessageConfigContainer();

            compileVariableContainer = new OelCompile_VariableContainer();
        }

        /// <summary>
        /// Creates the binary on first access, so this property never returns null.
        /// </summary>
        public DaliCommunication.ConfigurationBinary ConfigurationBinary
        {
            get
            {
                if (configurationBinary == null)
                {
                    configurationBinary = new DaliCommunication.ConfigurationBinary();
                }
                return configurationBinary;
            }
        }

        /// <summary>
        /// Replaces the source with copies of the given lines and raises the change notification
        /// once for the whole set.
        /// </summary>
        public void SetOelSourcen(string[] lines)
        {
            oelSourceText.Clear();
            for (int i = 0; i < lines.Length; i++)
            {
                string temp = string.Copy(lines[i]);
                oelSourceText.Add(temp);
            }
            this.SendChangeMessage("oelSourceText");
        }
        public void UpdateOelSource()
        {
            this.SendChangeMessage("oelSourceText");
        }
        /// <summary>
        /// Appends one line indented by tab spaces, with tab clamped to 0..100, so -3 becomes 0 and
        /// 250 becomes 100. No change notification is raised here; UpdateOelSource does that after
        /// a batch of lines.
        /// </summary>
        public void AddOelSourceLine(int tab, string text)
        {
            if (tab < 0)
            {
                tab = 0;
            }
            if (tab > 100)
            {
                tab = 100;
            }
            oelSourceText.Add(StringUtil.MakeSpace((byte)tab) + text);
        }

        /// <summary>
        /// Compiles the current source against the limits of daliUnit and returns the compiler's
        /// result. This object is handed to the compiler along with the lines, while the analysis
        /// result and the generated, error and status texts are discarded. Returns false without
        /// compiling when daliUnit is null or there are no source lines.
        /// </summary>
        public bool Compile(DaliCommunication.DaliUnit_BaseExtended daliUnit)
        {
            if (daliUnit == null)
            {
                return false;
            }

            bool ok = false;
            Compiler compiler = new Compiler();
            AnaylzeResult erg = new AnaylzeResult();
            string generatetOut = "";
            string tempErrorText = "";
            string tempStatusText = "";
            string[] lines = null;

            if (oelSourceText == null)
            {
                return false;
            }

            if (oelSourceText.Count == 0)
            {
                return false;
            }
            // The compiler takes an array, so the list is copied line by line.
            lines = new string[oelSourceText.Count];
            for (int i = 0; i < oelSourceText.Count; i++)
            {
                lines[i] = oelSourceText[i];
            }

            // The compiler receives the unit's counts of volatile and persistent variables, event
            // lists and steps as its maxima.
            compiler.Mode = OEL_Mode.None;
            compiler.MaxVolatileVariableCount = daliUnit.VolatileVariableCount;
            compiler.MaxPersitentVariableCount = daliUnit.PersitentVariableCount;
            compiler.MaxEventListCount = daliUnit.EventListCount;
            compiler.MaxStepCount = daliUnit.StepCount;

            ok = compiler.Compile(lines, ref erg, this, ref generatetOut, ref tempErrorText, ref tempStatusText);
            return ok;
        }

        public void ClearEventList()
        {
            eventListContainer.Clear();
        }

        /// <summary>
        /// Empties the source (with notification), the coupler container and the four configuration
        /// containers; event lists, ballasts, jump lists and UDP messages are left as they are.
        /// </summary>
        public void Clear()
        {
            oelSourceText.Clear();
            this.UpdateOelSource();
            couplerContainer.Clear();
            controlGearConfigContainer.ClearContainer();
            inputDeviceChannelConfigContainer.ClearContainer();
            persistentVariablesConfigContainer.ClearContainer();
            udpMessageConfigContainer.ClearContainer();
        }

        public override string ToString()
        {
            return "Oel";
        }

        /// <summary>
        /// Builds the binary image. Ballast, coupler and UDP message containers are cleared before
        /// MakeReady runs on them with the matching configuration containers. Event lists are made
        /// ready first, and the coupler receives the jump list and event list containers before the
        /// jump list itself is made ready. Sections are written in a fixed order: event lists,
        /// steps, ballasts, couplers, jump list, UDP messages, UDP XML description and GUID,
        /// followed by the end tag.
        /// </summary>
        public void ToBinary()
        {
            ballastContainer.Clear();
            couplerContainer.Clear();
            udpMesageContainer.Clear();

            eventListContainer.MakeReady();
            ballastContainer.MakeReady(controlGearConfigContainer);
            couplerContainer.MakeReady(jumpListContainer, inputDeviceChannelConfigContainer, eventListContainer);
            jumpListContainer.MakeReady();
            udpMesageContainer.MakeReady(udpMessageConfigContainer);
            persistentVariablesConfigContainer.UpdateAddress(compileVariableContainer);

            stream = new System.IO.MemoryStream();

            // A fresh GUID is generated on every build and stored in guid before WriteGuid emits
            // it.
            Guid guid1 = Guid.NewGuid();
            guid.ValidText = guid1.ToString();

            eventListContainer.WriteToMemoryStream(stream);
            eventListContainer.WriteStepsToMemoryStream(stream);

            ballastContainer.WriteToMemoryStream(stream);
            couplerContainer.WriteToMemoryStream(stream);
            jumpListContainer.WriteToMemoryStream(stream);
            udpMesageContainer.WriteToMemoryStream(stream);
            udpXmlDescription.WriteToMemoryStream(stream);
            WriteGuid(stream);

            // The end tag terminates the section sequence.
            stream.WriteByte(OelConst.HeaderType_End);
        }

        /// <summary>
        /// Writes the GUID section with the same header layout as the other sections: tag, length
        /// 36, element count 1, element size 36, then 36 bytes of guid.Text. The default Guid
        /// string format is exactly 36 characters, so only 36 of the 37 buffer bytes are written.
        /// </summary>
        public void WriteGuid(System.IO.MemoryStream stream)
        {
            byte[] temp = new byte[4];

            stream.WriteByte(OelConst.HeaderType_Guid);
            Common.Binary.SetUInt32(temp, 0, OelConst.GuidSize);
            stream.Write(temp, 0, 4);

            // The 4-byte buffer is reused for the two 16-bit header fields, and only its first 2
            // bytes are written each time.
            Common.Binary.SetUInt16(temp, 0, 1);
            stream.Write(temp, 0, 2);
            Common.Binary.SetUInt16(temp, 0, OelConst.GuidSize);
            stream.Write(temp, 0, 2);
            byte[] t2 = new byte[37];
            Common.Binary.StringToBinary(guid.Text, t2, 0);
            stream.Write(t2, 0, 36);
        }

        /// <summary>
        /// Stops with an empty password by delegating to Stop.
        /// </summary>
        public bool xStop(DaliCommunication.Adapter.Adapter_Base adapter,
            DlgConfigurationResult dlgConfigResult)
        {
            return this.Stop(adapter, string.Empty, dlgConfigResult);
        }

        /// <summary>
        /// Creates the configuration binary if needed and forwards the stop request to it, passing
        /// the result callback through unchanged.
        /// </summary>
        public bool Stop(DaliCommunication.Adapter.Adapter_Base adapter,
            string passwort, DlgConfigurationResult dlgConfigResult)
        {
            if (this.configurationBinary == null)
            {
                this.configurationBinary = new ConfigurationBinary();
            }
            return this.configurationBinary.Stop(adapter, passwort, dlgConfigResult);
        }

        /// <summary>
        /// Starts sending stream to the device in two asynchronous stages: first the device's
        /// configuration size is queried, then ConfigurationSizeResult writes the data if it fits.
        /// The returned value covers only the start; the final outcome arrives through
        /// dlgConfigResult. Returns NoConfigurationData before ToBinary has run, InUse while the
        /// binary is busy or another Send is pending, and NoCommunication when the size query
        /// cannot be started.
        /// </summary>
        public TypeConfigurationError Send(DaliCommunication.Adapter.Adapter_Base adapter,
            Progress progress, byte progressChannel, DlgConfigurationResult dlgConfigResult)
        {
            if (stream == null)
            {
                return TypeConfigurationError.NoConfigurationData;
            }

            if (configurationBinary == null)
            {
                configurationBinary = new ConfigurationBinary();
            }

            if (!this.configurationBinary.IsFree() || this.dlgConfigResult != null)
            {
                return TypeConfigurationError.InUse;
            }

            // Stored before the query starts because ConfigurationSizeResult reports through this
            // field.
            this.dlgConfigResult = dlgConfigResult;
            if (this.configurationBinary.UpdataConfigurationSize(adapter,
                new DlgConfigurationResult(this.ConfigurationSizeResult)))
            {
                sendAdapter = adapter;
                sendConfigProgress = progress;
                sendConfigProgressChannel = progressChannel;
                return TypeConfigurationError.NoError;
            }
            else
            {
                // Cleared again on failure so the next Send is not blocked with InUse.
                this.dlgConfigResult = null;
                return TypeConfigurationError.NoCommunication;
            }
        }
        /// <summary>
        /// Callback for the size query. If the query succeeded and the image fits, for example 800
        /// bytes into a 1024-byte area, the image is written using the adapter and progress saved
        /// by Send and the original callback. If it does not fit, for example 1200 bytes into 1024,
        /// ToLessDeviceMemory is reported instead. A failed query passes its error on. In every
        /// case the stored callback is cleared at the end, which frees Send for the next call.
        /// </summary>
        public void ConfigurationSizeResult(bool ok, TypeConfigurationError error)
        {
            byte[] temp = null;

            if (ok)
            {
                UInt32 len = (UInt32)this.stream.Length;
                UInt32 configSize = configurationBinary.ConfigurationSize;
                if (len <= configSize)
                {
                    // An empty stream is replaced by a 10-byte buffer whose first byte is the end
                    // tag and whose other bytes are 0.
                    if (len == 0)
                    {
                        temp = new byte[10];
                        temp[0] = OelConst.HeaderType_End;
                    }
                    else
                    {
                        temp = stream.ToArray();
                    }

                    this.configurationBinary.data = temp;

                    // NoCommunication is reported here only when Write cannot be started;
                    // otherwise Write reports through the callback it was given.
                    if (!this.configurationBinary.Write(this.sendAdapter, this.sendConfigProgress,
                        sendConfigProgressChannel, this.dlgConfigResult))
                    {
                        if (this.dlgConfigResult != null)
                        {
                            this.dlgConfigResult(false, TypeConfigurationError.NoCommunication);
                        }
                    }
                }
                else
                {
                    if (this.dlgConfigResult != null)
                    {
                        this.dlgConfigResult(false, TypeConfigurationError.ToLessDeviceMemory);
                    }
                }
            }
            else
            {
                if (dlgConfigResult != null)
                {
                    dlgConfigResult(false, error);
                }
            }
            dlgConfigResult = null;
        }

        /// <summary>
        /// Creates the configuration binary if needed and forwards the read-and-start request.
        /// </summary>
        public bool ReadAndStart(DaliCommunication.Adapter.Adapter_Base adapter, DlgConfigurationResult dlgConfigResult)
        {
            if (configurationBinary == null)
            {
                configurationBinary = new ConfigurationBinary();
            }
            return configurationBinary.ReadAndStart(adapter, dlgConfigResult);
        }

        /// <summary>
        /// Creates the configuration binary if needed and forwards the GUID query, whose result
        /// arrives through dlgQueryGuidResult.
        /// </summary>
        public bool QueryGuid(DaliCommunication.Adapter.Adapter_Base adapter, DlgQueryGuidResult dlgQueryGuidResult)
        {
            if (configurationBinary == null)
            {
                configurationBinary = new ConfigurationBinary();
            }
            return configurationBinary.QueryGuid(adapter, dlgQueryGuidResult);
        }

        /// <summary>
        /// Sends each valid persistent variable as its own package, and each package goes out only
        /// after the reply to the previous one arrives in SendPersistVariableResult. Returns false
        /// while a transfer is running or when there is no adapter. Otherwise it returns true, and
        /// SendPersistVariableFinished reports the outcome once through
        /// dlgPersistentVariablesResult. An empty container finishes at once with success.
        /// </summary>
        public bool SendPersistenVariablen(DaliCommunication.Adapter.Adapter_Base adapter, Progress progress, byte progressChannel, DlgConfigurationResult dlgPersistentVariablesResult)
        {
            if (sendPersistentVariablesIndex != 0 || adapter == null)
            {
                return false;
            }
            sendPersistentVariablesAdapter = adapter;
            sendPersistentVariablesProgress = progress;
            sendPersistentVariablesProgressChannel = progressChannel;
            this.dlgPersistentVariablesResult = dlgPersistentVariablesResult;
            if (this.persistentVariablesConfigContainer.Count == 0)
            {
                SendPersistVariableFinished(true);
                return true;
            }

            // One progress step is set up per container entry, including entries later skipped for
            // invalid data.
            if (sendPersistentVariablesProgress != null)
            {
                sendPersistentVariablesProgress.SetStepCount(sendPersistentVariablesProgressChannel, (UInt32)this.persistentVariablesConfigContainer.Count);
            }
            // True means the end was reached with no package left waiting for a reply, so the run
            // is finished here.
            if (SendPersistVariableNext())
            {
                SendPersistVariableFinished(true);
            }
            return true;
        }

        /// <summary>
        /// Advances sendPersistentVariablesIndex past entries whose address or value is invalid and
        /// sends the next valid one. Returns true when a null element is reached, meaning no
        /// entries remain. Returns false once a package has been handed to the adapter, which
        /// continues the chain in SendPersistVariableResult. It also returns false when sending
        /// failed, after SendPersistVariableFinished(false) has already reported that.
        /// </summary>
        public bool SendPersistVariableNext()
        {
            while (true)
            {
                PersistentVariablesConfig config
                    = (PersistentVariablesConfig)this.persistentVariablesConfigContainer.GetElement(sendPersistentVariablesIndex);
                // Incremented before the checks, so the progress step shown is the 1-based
                // position of the entry.
                sendPersistentVariablesIndex++;

                if (config == null)
                {
                    return true;
                }
                if (config.address.Valid && config.wert.Valid)
                {
                    // The package buffer is one byte shorter than the adapter's package size, and
                    // bytes after index 4 stay 0.
                    byte[] temp = new byte[sendPersistentVariablesAdapter.PackageSize - 1];

                    temp[0] = 7;
                    // Address and value are stored low byte first: address 0x1234 gives 0x34 then
                    // 0x12.
                    temp[1] = (byte)(config.address.Wert & 0xff);
                    temp[2] = (byte)((config.address.Wert & 0xff00) >> 8);
                    temp[3] = (byte)(config.wert.Wert & 0xff);
                    temp[4] = (byte)((config.wert.Wert & 0xff00) >> 8);
                    if (sendPersistentVariablesProgress != null)
                    {
                        sendPersistentVariablesProgress.SetStep(sendPersistentVariablesProgressChannel, sendPersistentVariablesIndex);
                    }
                    if (sendPersistentVariablesAdapter.ConfigurationSendPersistVariable(temp, new DaliCommunication.Adapter.DlgSetConfigurationData(SendPersistVariableResult)))
                    {
                        return false;
                    }
                    SendPersistVariableFinished(false);
                    return false;
                }
            }
        }

        /// <summary>
        /// Reply handler for one persistent-variable package. A reply whose first byte is not the 7
        /// sent in the request ends the run with failure; otherwise the next entry is sent, and
        /// reaching the end reports success.
        /// </summary>
        public void SendPersistVariableResult(byte[] package, object parTag)
        {
            if (package[0] != 7)
            {
                SendPersistVariableFinished(false);
                return;
            }
            if (SendPersistVariableNext())
            {
                SendPersistVariableFinished(true);
            }
        }

        /// <summary>
        /// Closes the progress channel, reports ok together with error code Unknown, and resets the
        /// index to 0 so a new transfer can start.
        /// </summary>
        public void SendPersistVariableFinished(bool ok)
        {
            if (sendPersistentVariablesProgress != null)
            {
                sendPersistentVariablesProgress.SetStepFinished(sendPersistentVariablesProgressChannel);
            }
            if (this.dlgPersistentVariablesResult != null)
            {
                this.dlgPersistentVariablesResult(ok, TypeConfigurationError.Unknown);
            }
            sendPersistentVariablesIndex = 0;
        }

        /// <summary>
        /// Builds and starts one sequence for all ports. Input devices are put into quiescent mode,
        /// control gear is reset and its configuration captured, input devices are reset and
        /// captured, and quiescent mode is switched off again. The result arrives through
        /// dlgResult; the returned true only means the sequence was started.
        /// </summary>
        public bool SendDeviceConfiguration(DaliCommunication.DaliPortContainer daliPortContainer, 
            Progress progress, byte progressChannel, DaliCommunication.SendResultEventHandler dlgResult)
        {
            if (daliPortContainer == null)
            {
                return false;
            }

            DaliCommunication.DaliSequenceContainerPorts sequence
                    = new DaliCommunication.DaliSequenceContainerPorts((byte)daliPortContainer.Count);
            // One bit per port: three ports give 0b111, which is 7.
            UInt32 channelMask = 0;
            for (byte i = 0; i < daliPortContainer.Count; i++)
            {
                channelMask = channelMask | ((UInt32)0x00000001 << i);
            }

            inputDeviceChannelConfigContainer.AddSendQuiescentModeSequence(sequence, channelMask, true);

            controlGearConfigContainer.AddSendResetSequence(sequence, channelMask);
            sequence.CaptureSequences(controlGearConfigContainer);

            inputDeviceChannelConfigContainer.AddSendResetSequence(sequence, channelMask);
            sequence.CaptureSequences(inputDeviceChannelConfigContainer);

            inputDeviceChannelConfigContainer.AddSendQuiescentModeSequence(sequence, channelMask, false);

            sequence.Send(daliPortContainer, progress, progressChannel, dlgResult);
            return true;
        }

        /// <summary>
        /// Builds the same sequence as SendDeviceConfiguration but only prepares it;
        /// StartSendReadyDeviceConfiguration starts it later.
        /// </summary>
        public bool MakeSendDeviceConfigurationReady(DaliCommunication.DaliPortContainer daliPortContainer,
            Progress progress, byte progressChannel, DaliCommunication.SendResultEventHandler dlgResult)
        {
            if (daliPortContainer == null)
            {
                return false;
            }

            DaliCommunication.DaliSequenceContainerPorts sequence
                    = new DaliCommunication.DaliSequenceContainerPorts((byte)daliPortContainer.Count);
            UInt32 channelMask = 0;
            for (byte i = 0; i < daliPortContainer.Count; i++)
            {
                channelMask = channelMask | ((UInt32)0x00000001 << i);
            }

            inputDeviceChannelConfigContainer.AddSendQuiescentModeSequence(sequence, channelMask, true);

            controlGearConfigContainer.AddSendResetSequence(sequence, channelMask);
            sequence.CaptureSequences(controlGearConfigContainer);

            inputDeviceChannelConfigContainer.AddSendResetSequence(sequence, channelMask);
            sequence.CaptureSequences(inputDeviceChannelConfigContainer);

            inputDeviceChannelConfigContainer.AddSendQuiescentModeSequence(sequence, channelMask, false);

            sequence.MakeSendReady(daliPortContainer, progress, progressChannel, dlgResult);
            // Kept until StartSendReadyDeviceConfiguration consumes it.
            temp_daliSequenceContainerPorts = sequence;
            return true;
        }

        private DaliCommunication.DaliSequenceContainerPorts temp_daliSequenceContainerPorts = null;

        /// <summary>
        /// Starts the prepared sequence once and then drops it, so a second call, or a call without
        /// preparation, returns false.
        /// </summary>
        public bool StartSendReadyDeviceConfiguration()
        {
            bool result = false;
            if (temp_daliSequenceContainerPorts != null)
            {
                result = temp_daliSequenceContainerPorts.StartReadySending();
                temp_daliSequenceContainerPorts = null;
            }
            return result;
        }

        /// <summary>
        /// Starts the binary transfer and the device configuration one after the other without
        /// waiting, and reports one combined result. The counter starts at 2 and each part's
        /// callback decrements it; the caller's callback runs when it reaches 0, with success only
        /// if both parts succeeded. Returns false if the unit, its adapter or its ports are
        /// missing, if the adapter is offline, or if Send cannot start.
        /// </summary>
        public bool SendAllData(DaliCommunication.DaliUnit_Base daliUnit, Progress progress, DlgConfigurationResult dlgResult)
        {
            if (daliUnit == null)
            {
                return false;
            }
            if (daliUnit.adapter == null || daliUnit.daliPortContainer == null || daliUnit.adapter.isOnline.Wert == false)
            {
                return false;
            }

            dlgSendAllResult = dlgResult;
            sendAllResult = true;
            sendAllResultCounter = 2;
            if (Send(daliUnit.adapter, progress, 0, new DlgConfigurationResult(SendAllResult1)) != TypeConfigurationError.NoError)
            {
                return false;
            }
            // The port side reports progress on channel 2, while the binary transfer uses channel
            // 0.
            SendDeviceConfiguration(daliUnit.daliPortContainer, progress, 2, new DaliCommunication.SendResultEventHandler(SendAllResult3));
            return true;
        }

        /// <summary>
        /// Result of the binary part of SendAllData; calls that arrive after the counter reached 0
        /// are ignored.
        /// </summary>
        public void SendAllResult1(bool ok, TypeConfigurationError error)
        {
            if (sendAllResultCounter > 0)
            {
                sendAllResultCounter--;
                if (ok == false)
                {
                    sendAllResult = false;
                }

                if (sendAllResultCounter == 0)
                {
                    if (dlgSendAllResult != null)
                    {
                        if (sendAllResult == true)
                        {
                            dlgSendAllResult(true, TypeConfigurationError.NoError);
                        }
                        else
                        {
                            dlgSendAllResult(false, TypeConfigurationError.Unknown);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Result of the device-configuration part; it follows the same counting rule as
        /// SendAllResult1.
        /// </summary>
        public void SendAllResult3(bool ok, TypeSequenceResult error)
        {
            if (sendAllResultCounter > 0)
            {
                sendAllResultCounter--;
                if (ok == false)
                {
                    sendAllResult = false;
                }

                if (sendAllResultCounter == 0)
                {
                    if (dlgSendAllResult != null)
                    {
                        if (sendAllResult == true)
                        {
                            dlgSendAllResult(true, TypeConfigurationError.NoError);
                        }
                        else
                        {
                            dlgSendAllResult(false, TypeConfigurationError.Unknown);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the control gear, input device channel and UDP message configuration containers.
        /// When there are source lines, each one is written as a Line element inside OelSourceText.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.Xml.WriteStartElement(xmlName);

            controlGearConfigContainer.WriteXml(writer);
            inputDeviceChannelConfigContainer.WriteXml(writer);
            udpMessageConfigContainer.WriteXml(writer);

            if (oelSourceText != null && oelSourceText.Count > 0)
            {
                writer.Xml.WriteStartElement("OelSourceText");
                for (int i = 0; i < oelSourceText.Count; i++)
                {
                    writer.Xml.WriteStartElement("Line");
                    writer.Xml.WriteString(oelSourceText[i]);
                    writer.Xml.WriteEndElement();
                }
                writer.Xml.WriteEndElement();
            }

            writer.Xml.WriteEndElement();
        }

        /// <summary>
        /// Writes only the control gear and input device channel configurations, under the same
        /// element name.
        /// </summary>
        public void WriteXmlOnlyDeviceConfiguration(XmlWriter writer)
        {
            writer.Xml.WriteStartElement(xmlName);

            controlGearConfigContainer.WriteXml(writer);
            inputDeviceChannelConfigContainer.WriteXml(writer);

            writer.Xml.WriteEndElement();
        }

        /// <summary>
        /// Each known child element replaces the content of the matching container: a missing
        /// container is created and an existing one is cleared before reading. Unknown element
        /// names are ignored.
        /// </summary>
        public override void ReadXmlElement(XmlReader reader)
        {
            switch (reader.Xml.Name)
            {
                case "ControlGearConfigContainer":
                    if (controlGearConfigContainer == null)
                    {
                        controlGearConfigContainer = new ControlGearConfigContainer();
                    }
                    else
                    {
                        controlGearConfigContainer.ClearContainer();
                    }
                    controlGearConfigContainer.ReadXml(reader);
                    break;

                case "InputDeviceChannelConfigContainer":
                    if (inputDeviceChannelConfigContainer == null)
                    {
                        inputDeviceChannelConfigContainer = new InputDeviceChannelConfigContainer();
                    }
                    else
                    {
                        inputDeviceChannelConfigContainer.ClearContainer();
                    }
                    inputDeviceChannelConfigContainer.ReadXml(reader);
                    break;

                case "UdpMessageConfigContainer":
                    if (udpMessageConfigContainer == null)
                    {
                        udpMessageConfigContainer = new UdpMessageConfigContainer();
                    }
                    else
                    {
                        udpMessageConfigContainer.ClearContainer();
                    }
                    udpMessageConfigContainer.ReadXml(reader);
                    break;

                case "OelSourceText":
                    oelSourceText.Clear();
                    ReadXml_OelSourceText(reader);
                    break;
            }
        }

        /// <summary>
        /// Reads Line elements up to the closing OelSourceText tag or the end of input, appending
        /// each line's text in order. An empty OelSourceText element adds nothing. Always returns
        /// true.
        /// </summary>
        private bool ReadXml_OelSourceText(XmlReader reader)
        {
            bool end = false;

            end = reader.Xml.IsEmptyElement;
            while (end == false)
            {
                end = !reader.Xml.Read();
                if (end == false)
                {
                    switch (reader.Xml.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element:
                            switch (reader.Xml.Name)
                            {
                                case "Line":
                                    string s = reader.Xml.ReadString();
                                    oelSourceText.Add(s);
                                    break;
                            }
                            break;

                        case System.Xml.XmlNodeType.EndElement:
                            if (reader.Xml.Name == "OelSourceText")
                            {
                                end = true;
                            }
                            break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Sequential variant of SendAllData: the device configuration sequence is prepared first
        /// and started only after the binary transfer succeeds, so SendAllResult_Ballast delivers
        /// the final result. If the binary transfer fails, failure is reported and the prepared
        /// sequence is not started. Input checks and return values are the same as in SendAllData.
        /// </summary>
        public bool SendAllData_2(DaliCommunication.DaliUnit_Base daliUnit,
            Progress progress, DlgConfigurationResult dlgResult)
        {
            if (daliUnit == null)
            {
                return false;
            }
            if (daliUnit.adapter == null || daliUnit.daliPortContainer == null || daliUnit.adapter.isOnline.Wert == false)
            {
                return false;
            }

            dlgSendAllResult = dlgResult;
            sendAllResult = true;
            sendAllResultCounter = 2;
                
            if (Send(daliUnit.adapter, progress, 0, new DlgConfigurationResult(SendAllResult_Binary)) 
                != TypeConfigurationError.NoError)
            {
                return false;
            }

            MakeSendDeviceConfigurationReady(daliUnit.daliPortContainer, progress, 2, 
                new SendResultEventHandler(SendAllResult_Ballast));
            return true;
        }

        /// <summary>
        /// On success, starts the prepared device configuration; on failure, reports Unknown to the
        /// caller.
        /// </summary>
        public void SendAllResult_Binary(bool ok, TypeConfigurationError error)
        {
            if (ok)
            {
                StartSendReadyDeviceConfiguration();
            }
            else
            {
                if (dlgSendAllResult != null)
                {
                    dlgSendAllResult(false, TypeConfigurationError.Unknown);
                }
            }
        }

        /// <summary>
        /// Final result of SendAllData_2, mapped to NoError or Unknown.
        /// </summary>
        public void SendAllResult_Ballast(bool ok, TypeSequenceResult error)
        {
            if (dlgSendAllResult != null)
            {
                if (ok)
                {
                    dlgSendAllResult(true, TypeConfigurationError.NoError);
                }
                else
                {
                    dlgSendAllResult(false, TypeConfigurationError.Unknown);
                }
            }
        }
    }
}
