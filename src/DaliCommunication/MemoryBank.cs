/*
 * Holds the bytes of one numbered memory bank of a device and reads them over a DALI port during a
 * scan. The same file also holds the scan managers that walk an element tree and the per-port
 * wrapper that runs them together. A list scan calls ScanStep on the current element, which
 * returns Ok or Run. Run means the element has sent a DaliSequence; the reply comes back through
 * the manager's DaliSequenceResultHandler into SetScanStepResult before the walk moves on.
 * UserIndex carries an element's phase between ScanStep and SetScanStepResult and is reset to 0
 * whenever the walk advances. Bank bytes are ValidByte entries indexed by address, stored in XML
 * as hyphen-separated hex text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Common;

namespace DaliCommunication
{
    /// <summary>
    /// Byte store for one bank. Each description item names an inclusive startAddress..endAddress
    /// range inside dataArray and exposes it as a data item. The bank-select, address and query
    /// commands and the existence check are empty virtuals here, so subclasses supply the bus
    /// traffic.
    /// </summary>
    public class MemoryBank : Element
    {
        /// <summary>
        /// Written to and read from the bankNumber XML attribute and shown by ToString.
        /// </summary>
        public byte bankNumber = 0;
        /// <summary>
        /// Stays null until AddDescriptionItem is first called. ScanStep and SetScanStepResult
        /// return early on null, while the data-item lookups enumerate it directly.
        /// </summary>
        public List<MemoryBankDescriptionItem> descriptionItemContainer = null;
        /// <summary>
        /// The index equals the address inside the bank. Entries are appended up to the highest
        /// address written, so any gaps hold entries that are not valid.
        /// </summary>
        public List<ValidByte> dataArray = new List<ValidByte>();

        //bank existing ist in der Zuverlässigkeit der anderen Bytes untergeordnet
        //Wert gibt an ob die Bank vom Gerät gelesen werden kann d.h. sie existiert
        public ValidBool bankExisting = new ValidBool();
        /// <summary>
        /// ScanStep does nothing while this is null.
        /// </summary>
        public Element device = null;  //das zugehörige Gerät DaliShortAddress, DaliDevice, MainDevice
        public string gtin = null;

		/// <summary>
		/// Leaves device null, so ScanStep skips this bank until a device is assigned.
		/// </summary>
		public MemoryBank()
		{
            xmlName = "MemoryBank";
            name = "MemoryBank";
		}

        public MemoryBank(Element device, byte bankNumber)
        {
            xmlName = "MemoryBank";
            name = "MemoryBank";
            this.device = device;
            this.bankNumber = bankNumber;
        }

        public MemoryBank(Element device, byte bankNumber, string gtin)
        {
            xmlName = "MemoryBank";
            name = "MemoryBank";
            this.device = device;
            this.bankNumber = bankNumber;
            this.gtin = gtin;
        }

        //neue Datenpunkte in List einfügen
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            // The bank's own data items are listed only when deep lies in 1..deepMax; the base
            // call runs at any depth.
            if (deep <= deepMax && deep > 0)
            {
                foreach (MemoryBankDescriptionItem mbdi in descriptionItemContainer)
                {
                    list.AddItem(mbdi.dataItem);
                }
            }
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        //DataItem-Wert zurückgeben
        public override Common.StringObject GetDataItemStringObject(Common.DataItemDiscriptor discriptor)
        {
            // The name match ignores case and the first matching description item wins; its value
            // is formatted from this bank's bytes.
            foreach (MemoryBankDescriptionItem mbdi in descriptionItemContainer)
            {
                if (string.Compare(mbdi.dataItem.Name, discriptor.Name, true) == 0)
                {
                    return mbdi.ToStringObject(this);
                }
            }
            return base.GetDataItemStringObject(discriptor);
        }

        //DataItem als Text zurückgeben
        public string GetDataItemText(Common.DataItemDiscriptor discriptor)
        {
            Common.StringObject so = GetDataItemStringObject(discriptor);
            // Only a Valid status yields the text; a null object or any other status gives an
            // empty string.
            if (so != null && so.status == TypeStringObjcetState.Valid)
            {
                return so.text;
            }
            return "";
        }

        public override string ToString()
        {
            // Example: bank 2 holding 0x12, an unread byte and 0xFF gives "Bank 2: 12-??-FF".
            return "Bank " + bankNumber.ToString() + ": " + HelperDataArrayToString();
        }

        public void AddDescriptionItem(MemoryBankDescriptionItem descriptionItem)
        {
            // The list is created lazily, so a bank that never gets a description item keeps a
            // null container.
            if (descriptionItemContainer == null)
            {
                descriptionItemContainer = new List<MemoryBankDescriptionItem>();
            }
            descriptionItemContainer.Add(descriptionItem);
        }

        #region Daten

        public ValidByte[] GetDataArray(Common.DataItemDiscriptor discriptor)
        {
            return GetDataArray(discriptor.Name);
        }

        public ValidByte[] GetDataArray(string parameterName)
        {
            // Finds the range by case-insensitive name and returns fresh ValidByte copies of its
            // bytes, so changing the result does not touch dataArray. The result is null when the
            // name is unknown or the range ends beyond the bytes read so far.
            foreach (MemoryBankDescriptionItem mbdi in descriptionItemContainer)
            {
                if (string.Compare(mbdi.dataItem.Name, parameterName, true) == 0)
                {
                    if (mbdi.endAddress < dataArray.Count)
                    {
                        byte length;
                        // The range is inclusive: start 3 and end 5 give length 3 and copy
                        // dataArray[3], [4] and [5].
                        length = (byte)(mbdi.endAddress - mbdi.startAddress + 1);
                        if (length > 0 )
                        {
                            ValidByte[] result;
                            result = new ValidByte[length];
                            for (byte i = 0; i < length; i++)
                            {
                                result[i] = new ValidByte();
                                result[i].SetValidByte = dataArray[mbdi.startAddress + i];
                            }
                            return result;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            return null;
        }
        #endregion

        #region ScanDevice
        /// <summary>
        /// Called repeatedly by a scan manager for the data item named by GetItemName. It returns
        /// Ok to let the manager move on, and Run after a sequence has been sent. UserIndex tracks
        /// the phase: 0 on the first entry for this element, 1 while the existence query is
        /// pending, and 2 when the existence check sent nothing.
        /// </summary>
        public override TypeQueryDataItemResult ScanStep(ScanManager_Base scanManager)
        {
            DaliSequence ds = null;

            // A bank on a port other than the one being scanned is passed over without any bus
            // traffic.
            if (Port != scanManager.Port) return TypeQueryDataItemResult.Ok;

            if (descriptionItemContainer == null || device == null) return TypeQueryDataItemResult.Ok;

            //einen gültigen Bereich suchen in der Liste suchen
            bool ok = false;
            // Only data items belonging to this bank are scanned. This match is case-sensitive,
            // unlike the case-insensitive lookup further down.
            foreach (MemoryBankDescriptionItem mbdi in descriptionItemContainer)
            {
                if (mbdi.dataItem != null)
                {
                    if (mbdi.dataItem.Name == scanManager.GetItemName())
                    {
                        ok = true;
                        break;
                    }
                }
            }
            if (!ok)
            {
                return TypeQueryDataItemResult.Ok;
            }

            // UserIndex is 0 only on the first call for this element and item. The stored
            // existence result is therefore dropped once per item, not again when ScanStep is
            // re-entered after the existence reply.
            if (scanManager.UserIndex == 0 && scanManager.mistrustExistingValues)
            {
                //die bereits gelesenen Werte sollen verworfen werden
                bankExisting.Clear();
            }

            //bank 0 lesen um existenz herauszufinden
            if (!bankExisting.Valid)
            {
                // When the existence check has sent a sequence, UserIndex 1 routes its reply to
                // SetScanStepResult_IfBankExisting. The manager then calls ScanStep again, and
                // this time the content is read.
                if (ScanStep_IfBankExisting(scanManager))
                {
                    scanManager.UserIndex = 1;
                    return TypeQueryDataItemResult.Run;
                }
                else
                {
                    scanManager.UserIndex = 2;
                }
            }

            //der Wert wird sofort als OK zurückgegeben falls
            // - die Bank nicht vorhanden ist

            foreach (MemoryBankDescriptionItem mbdi in descriptionItemContainer)
            {
                if (string.Compare(scanManager.GetItemName(), mbdi.dataItem.Name, true) == 0)
                {
                    // A bank known not to exist sends nothing. Its range is cleared so readers see
                    // invalid bytes rather than old values.
                    if (!bankExisting.Wert)
                    {
                        // wenn Bank nicht existiert ist, dann wird sie erzeugt und mit ungültien Werten gefüllt
                        ClearMemory(mbdi.startAddress, mbdi.endAddress);
                        return TypeQueryDataItemResult.Ok;
                    }
                    // Order matters: bank select and start address come first, then one content
                    // query per byte. SetScanStepResult reads the replies from index 2 on, so the
                    // first two entries must be those two commands. Example: range 4..6 adds three
                    // queries whose replies sit at indices 2, 3 and 4.
                    ds = new DaliSequence(TypePriority.MIDDLE);
                    AddCommandSetBank(ds);
                    AddCommandSetAddress(ds, mbdi.startAddress);
                    for (byte i = 0; i <= mbdi.endAddress - mbdi.startAddress; i++)
                    {
                        AddCommandQueryContent(ds);
                    }
                    scanManager.SendSequence(ds);
                    return TypeQueryDataItemResult.Run;
                }
            }
            return TypeQueryDataItemResult.Ok;
        }

        /// <summary>
        /// Stores the replies of the sequence sent by ScanStep. With UserIndex 1, the existence
        /// handler's answer is returned. Otherwise every byte of the matching range is written and
        /// false is returned, which makes a list manager advance to the next element.
        /// </summary>
        public override bool SetScanStepResult(ScanManager_Base scanManager, DaliSequence sequence)
        {
            if (descriptionItemContainer != null)
            {
                if (scanManager.UserIndex == 1)
                {
                    return SetScanStepResult_IfBankExisting(scanManager, sequence);
                }

                foreach (MemoryBankDescriptionItem mbdi in descriptionItemContainer)
                {
                    if (string.Compare(scanManager.GetItemName(), mbdi.dataItem.Name, true) == 0)
                    {
                        for (byte i = 0; i <= (mbdi.endAddress - mbdi.startAddress); i++)
                        {
                            // das byte setzen Wert und Reply
                            SetMemoryValue((byte)(mbdi.startAddress + i), sequence.GetReplyType((byte)(2 + i)), sequence.GetReplyValue((byte)(2 + i)));
                        }
                    }
                }
            }
            return false;
        }

        //ein Byte setzen Wert und Reply
        public void SetMemoryValue(byte address, TypeReply replyType, byte replyValue)
        {
            // Grows the array with placeholder entries up to address. For an empty array and
            // address 4, five entries are added and indices 0 to 3 stay unread.
            while (dataArray.Count <= address)
            {
                dataArray.Add(new ValidByte(new Common.DataItemDiscriptor("mem"), this));
            }
            dataArray[address].ClearSetReplay(replyType, replyValue);

            //ChangeMessage absenden
            foreach (MemoryBankDescriptionItem mbdi in descriptionItemContainer)
            {
                // Every description item whose inclusive range holds the address is handled, so
                // overlapping items each get their own change message and CheckForDeviceData call.
                if (address >= mbdi.startAddress && address <= mbdi.endAddress)
                {
                    SendChangeMessage(mbdi.dataItem.Name);

                    // falls die MemoryBank nicht Teil eines Devices ist dann werden die aktuellen Daten
                    // auf das Device übernommen
                    CheckForDeviceData(mbdi, address);
                }
            }
        }

        /// <summary>
        /// Hook run after each stored byte for each description item containing it; it does nothing
        /// here.
        /// </summary>
        public virtual void CheckForDeviceData(MemoryBankDescriptionItem descriptionItem, byte address)
        {
        }

        /// <summary>
        /// True only when startAddress &lt;= endAddress, the whole inclusive range has been stored
        /// and every entry in it is valid. Example: with 4 stored bytes, range 2..4 gives false
        /// because address 4 is past the end.
        /// </summary>
        public bool CheckMemoryValid(byte startAddress, byte endAddress)
        {
            if (startAddress > endAddress)
            {
                return false;
            }
            if (endAddress < dataArray.Count)
            {
                int i;
                for (i = startAddress; i <= endAddress; i++)
                {
                    if (!dataArray[i].Valid)
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Marks stored bytes in the inclusive range invalid. Addresses beyond the stored bytes are
        /// skipped, so the array never grows here.
        /// </summary>
        public void ClearMemory(byte startAddress, byte endAddress)
        {
            if (endAddress < startAddress)
            {
                return;
            }
            bool first = false;
            int i;
            for (i = startAddress; i <= endAddress; i++)
            {
                if (i < dataArray.Count)
                {
                    if (dataArray[i].Valid)
                    {
                        first = true;
                    }
                    dataArray[i].Clear();
                }
            }
            // Change messages go out only if at least one cleared byte had been valid, so clearing
            // an already-invalid range stays silent. Each description item with a non-empty range
            // then gets one message.
            if (first)
            {
                //ChangeMessage absenden
                foreach (MemoryBankDescriptionItem mbdi in descriptionItemContainer)
                {
                    for (i = mbdi.startAddress; i <= mbdi.endAddress; i++)
                    {
                        if (i >= mbdi.startAddress && i <= mbdi.endAddress)
                        {
                            SendChangeMessage(mbdi.dataItem.Name);
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region Virtual

        /// <summary>
        /// Never equals ScanManager_Base.Port, whose fallback for a missing port is -1. A bank
        /// without an overriding subclass therefore answers Ok to every scan step.
        /// </summary>
        public virtual int Port
        {
            get { return -2; }
        }

        /// <summary>
        /// Subclass hooks for the bank-select, address-set and content-query commands. Together,
        /// bank select and address set must fill the first two sequence entries, and each query
        /// must fill one, for the reply indexing in SetScanStepResult to line up.
        /// </summary>
        public virtual void AddCommandSetBank(DaliSequence daliSequence)
        {
        }

        public virtual void AddCommandSetAddress(DaliSequence daliSequence, byte address)
        {
        }

        public virtual void AddCommandQueryContent(DaliSequence daliSequence)
        {
        }

        /// <summary>
        /// Returns true when it sent an existence query. False means nothing was sent, and ScanStep
        /// goes on to read or clear using the current bankExisting.
        /// </summary>
        public virtual bool ScanStep_IfBankExisting(ScanManager_Base scanManager)
        {
            return false;
        }

        /// <summary>
        /// Its result is passed back as SetScanStepResult's return value; true makes the list
        /// manager call ScanStep again on this bank.
        /// </summary>
        public virtual bool SetScanStepResult_IfBankExisting(ScanManager_Base scanManager, DaliSequence sequence)
        {
            return false;
        }

        #endregion

        #region Xml

        public override bool WriteCheckAttributeXmlExisting()
        {
            return true;
        }

        /// <summary>
        /// Writes bankNumber as an attribute and the bytes as element text in the
        /// HelperDataArrayToString format; an empty bank writes no text.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.Xml.WriteStartElement(xmlName);
            writer.Xml.WriteAttributeString("bankNumber", bankNumber.ToString());
            if (dataArray.Count > 0)
            {
                string s = HelperDataArrayToString();
                writer.Xml.WriteString(s);
            }
            writer.Xml.WriteEndElement();
        }

        public override void ReadAttributeXml(XmlReader reader)
        {
            byte x = 0;
            // bankNumber keeps its previous value when the attribute is missing or cannot be read.
            if (reader.Xml.ReadAttrByteX("bankNumber", ref x))
            {
                bankNumber = x;
            }
        }

        //fürs Lesen von Xml Daten (private)
        public override void ReadTextXml(XmlReader reader)
        {
            // Empty text leaves dataArray untouched; otherwise the parsed bytes are appended to
            // whatever the array already holds.
            string s = reader.Xml.ReadString();
            if (s != null && s.Length > 0)
            {
                HelperStringToDataArray(s);
            }
        }

        /// <summary>
        /// Each byte becomes two uppercase hex digits, or "??" when not valid, joined with '-'.
        /// Example: 0x0A, an unread byte and 0xFF give "0A-??-FF".
        /// </summary>
        public string HelperDataArrayToString()
        {
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < dataArray.Count; i++)
            {
                if (i > 0)
                {
                    s.Append("-");
                }
                if (dataArray[i].Valid)
                {
                    s.Append(dataArray[i].Wert.ToString("X2"));
                }
                else
                {
                    s.Append("??");
                }
            }
            return (s.ToString());
        }

        /// <summary>
        /// Reverses HelperDataArrayToString by reading two characters per byte and expecting a '-'
        /// after each pair. "12-??-FF" appends 0x12, an invalid entry and 0xFF. Parsing stops
        /// quietly at any other separator, at a trailing single character, or at a pair that is not
        /// hex, and keeps the entries added so far.
        /// </summary>
        public void HelperStringToDataArray(string s)
        {
            int i = 0;
            try
            {
                while (i < s.Length - 1)
                {
                    string ss = s.Substring(i, 2);
                    ValidByte vWert = new ValidByte();
                    // "??" is matched case-insensitively and leaves the new entry invalid.
                    if (string.Compare(ss, "??", true) != 0)
                    {
                        byte bWert = byte.Parse(ss, System.Globalization.NumberStyles.HexNumber);
                        vWert.ValidWert = bWert;
                    }
                    dataArray.Add(vWert);
                    i+=2;
                    if (i < s.Length - 1)
                    {
                        ss = s.Substring(i, 1);
                        if (ss.CompareTo("-") != 0)
                        {
                            //wenn kein trenner kommt dann Ende
                            return;
                        }
                    }
                    i++;
                }
            }
            catch
            {
            }
        }
        #endregion
    }

    /// <summary>
    /// One node of the path from the scan's root element down to the element now being scanned; the
    /// deepest node is the current one. containerIndex is the position of the child being visited
    /// within this node's element, and -1 means none yet.
    /// </summary>
    public class ScanManager_ListChain
    {
        public Element element = null;        //das Element an das DaliSequenceHandling geschickt werden soll
        public int containerIndex = -1;       //die Interation des Containers (eigener Counter, nicht die Enumeratorfunktion verwenden)
        public ScanManager_ListChain chainDown = null;
        public ScanManager_ListChain chainUp = null;
        
        public ScanManager_ListChain(Element element) 
        { 
            this.element = element; 
        }

        /// <summary>
        /// Links chain as the only child, replacing any earlier child link.
        /// </summary>
        public void Add(ScanManager_ListChain chain)
        {
            chainDown = chain;
            chain.chainUp = this;
        }

        /// <summary>
        /// Unlinks this node from its parent and returns the parent. A parent is required, so
        /// NextElement calls this only when chainUp is set.
        /// </summary>
        public ScanManager_ListChain Delete()
        {
            ScanManager_ListChain prev = chainUp;
            chainUp.chainDown = null;
            chainUp = null;
            return prev;
        }
    }
    

	/// <summary>
	/// Scans one data item on a single element. Start calls ScanStep; the reply to a sent sequence
	/// comes back through DaliSequenceResultHandler to SetScanStepResult, and a true result there
	/// runs Start again.
	/// </summary>
	public class ScanManager_Base
    {
        public bool SpyEnabled
        {
            get
            {
                // Each link is checked, so a port without adapter or unit reports false.
                if (daliPort != null && daliPort.adapter != null && daliPort.adapter.daliUnit != null)
                {
                    return daliPort.adapter.daliUnit.daliUnitProperties.SpyEnabled;
                }
                return false;
            }
        }

        public byte UserIndex
        {
            get { return userIndex; }
            set { userIndex = value; }
        }

        public int Port
        {
            get 
            {
                if (daliPort == null)
                {
                    return -1;
                }
                else
                {
                    return daliPort.port;
                }
            }
        }

        //dient Element.ScanStep als Nachricht was zu tun ist und wie es weiter geht
        //zurückgegeben werden soll
        private byte userIndex = 0;

        //bei List ist das der STANDARD Port
        protected DaliPort daliPort = null;

        protected Element element = null;
        protected string dataItemName = null;
        protected bool scanOnlyIfInvalid = false;

        public bool mistrustExistingValues = false;

        public bool syrovioGearFactoryModeEnabled = false;

        #region Construktor

        public ScanManager_Base() { }

        public ScanManager_Base(Element element, DaliPort daliPort, string dataItemName)
        {
            this.element = element;
            this.daliPort = daliPort;
            this.dataItemName = dataItemName;
        }

        public ScanManager_Base(Element element, DaliPort daliPort, string dataItemName, bool scanOnlyIfInvalid)
        {
            this.element = element;
            this.daliPort = daliPort;
            this.dataItemName = dataItemName;
            this.scanOnlyIfInvalid = scanOnlyIfInvalid;
        }

        public ScanManager_Base(Element element, DaliPort daliPort, string dataItemName, bool scanOnlyIfInvalid, bool mistrustExistingValues)
        {
            this.element = element;
            this.daliPort = daliPort;
            this.dataItemName = dataItemName;
            this.scanOnlyIfInvalid = scanOnlyIfInvalid;
            this.mistrustExistingValues = mistrustExistingValues;
        }
        #endregion

        #region PUBLIC

        public virtual string GetItemName()
        {
            return dataItemName;
        }

        public virtual bool GetItemScanOnlyIfInvalid()
        {
            return scanOnlyIfInvalid;
        }

        /// <summary>
        /// True when the element either finished at once (Ok) or sent a sequence (Run). False when
        /// there is no element or for any other result.
        /// </summary>
        public virtual bool Start()
        {
            if (element != null)
            {
                TypeQueryDataItemResult result = element.ScanStep(this);
                if (result == TypeQueryDataItemResult.Ok || result == TypeQueryDataItemResult.Run)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        //PROTECTED
        #region PROTECTED

        public virtual void DaliSequenceResultHandler(byte port, TypeSequenceResult result, DaliSequence sequence)
        {
            // A failed sequence is dropped without any callback; on success, a true
            // SetScanStepResult triggers the next step.
            if (result == TypeSequenceResult.Ok)
            {
                if (element.SetScanStepResult(this, sequence))
                {
                    Start();
                }
            }
        }

        //muss auch von abgeleiteten Klassen erzeugt werden (bzw eigenen Dali... zur Überprüfung verwenden
        public bool SendSequence(DaliSequence sequence)
        {
            if (daliPort != null)
            {
                // The result handler is attached here so the reply returns to this manager. Being
                // virtual, the call reaches ScanManager_List's override for list scans.
                sequence.dlgResult = new DaliSequenceResultEventHandler(DaliSequenceResultHandler);
                return daliPort.SendSequence(sequence);
            }
            return false;
        }

        

        //nur einmalige Ausführung einer Sequence (flag)
        public bool IfGearFactoryModeEnabled()
        {

            //wenn noch nicht überprüft (oder die Überprüfung lief ohne Fehler durch) dann Sequence senden und den Rückgabewert 
            //den Gerätefeatures entnehmen
            if (syrovioGearFactoryModeEnabled == false)
            {
                // The first call sends this five-command sequence and returns false; every later
                // call returns true without sending. The flag is set right after SendSequence
                // whatever it returned, so the sequence goes out at most once per manager.
                DaliSequence ds = null;
                ds = new DaliSequence(TypePriority.MIDDLE);

                ds.AddSyrovioCommand(0xfe, 0x4f, false);
                ds.AddSyrovioCommand(0xfe, 0x53, false);
                ds.AddSyrovioCommand(0xfe, 0x52, false);
                ds.AddSyrovioCommand(0xfe, 0x41, false);
                ds.AddSyrovioCommand(0xfe, 0x4d, false);  //casual use mode


                SendSequence(ds);

                //auf true setzen damit es nur einmal ausgeführt wird
                syrovioGearFactoryModeEnabled = true;
            }
            else
            {
                return true;
            }

            return false;
        }

        #endregion

        public override string ToString()
        {
            return "Aktuell: " + GetItemName();
        }
    }


	/// <summary>
	/// Scans every data item in the list over the whole element tree on one port. For each item it
	/// visits the root element and then each descendant depth first, calling ScanStep on each until
	/// it returns Ok. The scan ends through Finished with one result for the whole run.
	/// </summary>
	public class ScanManager_List : ScanManager_Base
	{
        public int ItemIndex
        {
            get { return itemIndex; }
            set { itemIndex = value; }
        }

        public Element ActualElement
        {
            get { return ActualChainItem.element; }
        }

        public int ContainerIndex
        {
            get { return ActualChainItem.containerIndex; }
            set { ActualChainItem.containerIndex = value; }
        }

        /// <summary>
        /// Follows chainDown links from the root to the last node; the result is null only when no
        /// root node was created.
        /// </summary>
        public ScanManager_ListChain ActualChainItem
        {
            get
            {
                if (chain == null)
                {
                    return null;
                }
                else
                {
                    ScanManager_ListChain prev = chain;
                    while (true)
                    {
                        if (prev.chainDown == null)
                        {
                            return prev;
                        }
                        prev = prev.chainDown;
                    }
                }
            }
        }

        #region Daten
        //Die Liste an zu lesenden Durchen
        private DataItemDiscriptorList list = null;

        //die Handlerfunktion für das Ergebnis
        private ScanResultEventHandler dlgResult = null;


        //das aktuelle Item im dataItemList
        private int itemIndex = 0;

        //wird synchron zur Iteration des Containers aufgebaut und wieder abgebaut
        private ScanManager_ListChain chain = null;

        private Common.Progress progress = null;
        private byte progressChannel = 0;

        //Flag zum Abbrechen
        private bool flagCancel = false;

        public Common.CancelProgressEventHandler dlgCancelProgressEventHandler = null;

        public byte port = 0;
        public ScanManager_List subScan = null;
        #endregion

        #region Construktor

        /// <summary>
        /// Leaves chain and daliPort null, so Start returns false for a manager built this way.
        /// </summary>
        public ScanManager_List(DataItemDiscriptorList list)
        {
            this.list = list;
        }

		public ScanManager_List(DataItemDiscriptorList list, Element element, DaliPort daliPort, ScanResultEventHandler dlgResult)
		{
            this.list = list;
			chain = new ScanManager_ListChain(element);
			this.daliPort = daliPort;
			this.dlgResult = dlgResult;
            this.progress = null;
            this.progressChannel = 0;
		}

		public ScanManager_List(DataItemDiscriptorList list, Element element, DaliPort daliPort, ScanResultEventHandler dlgResult, Common.Progress progress, byte progressChannel)
		{
			this.list = list;
			chain = new ScanManager_ListChain(element);
			this.daliPort = daliPort;
            this.dlgResult = dlgResult;
            this.progress = progress;
            this.progressChannel = progressChannel;

            if (this.progress != null && list != null)
            {
                if (dlgCancelProgressEventHandler == null)
                {
                    dlgCancelProgressEventHandler = new Common.CancelProgressEventHandler(DlgCancelProgress);
                }
                // The cancel handler is detached again in Finished.
                this.progress.OnCancelProgress += dlgCancelProgressEventHandler;
                // One step per data item and root child, plus one: 3 data items over an element
                // with 4 children give 13 steps.
                this.progress.SetStepCount(this.progressChannel, (uint)(list.Count * element.Count + 1));
            }
		}
		#endregion

        #region override public

		public override string GetItemName()
		{
            if (list != null)
            {
                // Once itemIndex has passed the end, an empty name is returned, which matches no
                // description item.
                if (itemIndex < list.Count)
                {
                    return list.list[itemIndex].Name;
                }
            }
            return "";
		}

        public override bool GetItemScanOnlyIfInvalid()
        {
            if (list != null)
            {
                if (itemIndex < list.Count)
                {
                    return list.list[itemIndex].ScanOnlyIfInvalid;
                }
            }
            return false;
        }

        public override void DaliSequenceResultHandler(byte port, TypeSequenceResult result, DaliSequence sequence)
		{
            // On success, a true SetScanStepResult re-enters ScanStep on the same element. If that
            // sends another sequence the manager waits again; otherwise NextStep(true) advances.
            // Any failed sequence ends the whole scan with false.
            if (result == TypeSequenceResult.Ok)
            {
                if (ActualElement.SetScanStepResult(this, sequence))
                {
                    if (ActualElement.ScanStep(this) == TypeQueryDataItemResult.Run)
                    {
                        return;
                    }
                }
                NextStep(true);
            }
			else
			{
                Finished(false);
			}
		}
		#endregion

		#region public

        public override bool Start()
		{
            // Needs a list, a root element and a port. The progress channel is reset to 0 before
            // the first step.
            if (list != null && chain != null && daliPort != null)
			{
                if (progress != null)
                {
                    progress.SetStep(progressChannel, 0);
                }
				return NextStep(false);
			}
			return false;
		}
		#endregion

		#region private
		//automomatisch weiter
        private bool NextStep(bool search)
		{
			// Main loop of the scan: each pass runs ScanStep on the current element and, while the
			// answer is Ok, moves to the next element or data item. It returns true while a
			// sequence is pending and false once the scan has ended, either finished or aborted.
			// search=true skips ScanStep on the first pass because the caller has already handled
			// the current element.
			TypeQueryDataItemResult dataItemResult = TypeQueryDataItemResult.Ok;

            //abbrechen Flag wurde gesetzt
            if (flagCancel)
            {
                // Cancellation is noticed only here, so a sequence already sent is still answered
                // before the scan stops.
                Finished(false);
                return false;
            }
            //erst nachfragen ob es Elements gibt (von Device bis Device-Parameter)
            //dann nachfragen ob es Datapoints zu behandeln gibt

            while (true)
            {
                if (!search)
                {
                    //ist die Behandlung des Elements beendet kommt Ok bzw. DatapointList.Ok heraus
                    //es kommt Run heraus wenn eine DaliSequnenece losgeschickt wurde
                    //es kommt immer Ok wenn der Port nicht der für die Liste gewünschte ist
                    dataItemResult = ActualElement.ScanStep(this);
                }
                search = false;
                if (dataItemResult == TypeQueryDataItemResult.NotPossible)
                {
                    Finished(false);
                    return false;
                }
                else
                {
                    if (dataItemResult == TypeQueryDataItemResult.Run)
                    {
                        return true;
                    }
                    else
                    {
                        if (dataItemResult == TypeQueryDataItemResult.Ok)
                        {
                            // Reset before moving on, so the next element starts its ScanStep
                            // phases from 0.
                            UserIndex = 0;
                            // NextElement returns false only after it has already moved itemIndex
                            // to the end. The extra increment keeps itemIndex past the end, so
                            // Finished(true) follows.
                            if (!NextElement())
                            {
                                itemIndex++;
                                if (list.Count <= itemIndex)
                                {
                                    Finished(true);
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Advances the depth-first walk by one element. Example: a root with two children that
		/// have no children of their own. First call: index -1 becomes 0 and child 0 is pushed.
		/// When child 0 is done it is popped and root moves to child 1. When child 1 is popped,
		/// root index 2 &gt;= 2, so the index resets to -1, itemIndex advances, and the walk
		/// restarts at the root for the next data item.
		/// </summary>
		private bool NextElement()
		{
            ScanManager_ListChain item = ActualChainItem;
			while (true)
			{
				item.containerIndex++;

                //wenn Element nicht chain.element ist wird angenommen dass es ein childElement ist,
                //ein Progress für ein Subelement wird noch nicht berücksichtigt
                if (item.element == chain.element)
                {
                    if (progress != null)
                    {
                        progress.SetStepNext(progressChannel);
                    }
                }

                if (item.containerIndex >= item.element.Count)
				{
					if (item.chainUp == null)
					{
						//Element.Count->Finished
						item.containerIndex = -1;
						itemIndex++;
						if (list.Count <= itemIndex)
						{
							return false;
						}
						return true;
					}
					else
					{
						//nächsten Element.Count->Finished
                        item = item.Delete();
					}
				}
				else
				{
					//ein Element tiefer (bis Element.Count->Finished)
					item.Add(new ScanManager_ListChain(item.element.GetElement(item.containerIndex)));
					return true;
				}
			}
		}

        /// <summary>
        /// Reports the result first, then releases the progress channel and detaches the cancel
        /// handler; both of those are skipped when no progress was given.
        /// </summary>
        private void Finished(bool ok)
        {
            if (dlgResult != null)
            {
                dlgResult(ok);
            }
            if (this.progress != null)
            {
                if (this.dlgCancelProgressEventHandler != null)
                {
                    progress.SetStepFinished(progressChannel);
                    this.progress.OnCancelProgress -= dlgCancelProgressEventHandler;
                }
            }
        }

        //wird aufgerufen wenn der Progressyon abgebrochen wird
        //muss von der überlebenden Liste zerstört oder so behandelt werden dass die Rückkehrfunktion (Result) nicht mehr 
        //benutzt wird.
        public void DlgCancelProgress(bool inAnyCase)
        {
            // Only sets the flag; the scan stops the next time NextStep runs.
            this.flagCancel = true;
        }
		#endregion
    }

    /// <summary>
    /// Starts one ScanManager_List per port selected in portMask, all over the same list and
    /// element, and merges their results into one callback.
    /// </summary>
    public class ScanManagerPorts
    {
        List<ScanManager_List> scanManagerListContainer = new List<ScanManager_List>();
        ScanResultEventHandler dlgResult = null;
        /// <summary>
        /// Logical AND of all port results in the current run; Start resets it to true.
        /// </summary>
        bool resultOk = false;
        /// <summary>
        /// Number of port scans still running. It is a byte, so at most 255 ports can be counted.
        /// </summary>
        byte scanCount = 0;

        public ScanManagerPorts(DataItemDiscriptorList list, Element element, DaliPortContainer daliPortContainer, uint portMask, ScanResultEventHandler dlgResult)
            : this(list, element, daliPortContainer, portMask, dlgResult, null, 0)
        {
        }

        public ScanManagerPorts(DataItemDiscriptorList list, Element element, DaliPortContainer daliPortContainer, uint portMask, ScanResultEventHandler dlgResult, Common.Progress progress, byte progressChannelOffset)
        {
            if (daliPortContainer != null)
            {
                this.dlgResult = dlgResult;

                if (progress != null)
                {
                    // Progress gets one channel per port after the offset, including ports that
                    // are not scanned.
                    progress.SetSize((byte)(progressChannelOffset + daliPortContainer.Count));
                }

                for (byte i = 0; i < daliPortContainer.Count; i++)
                {
                    // Bit i of portMask selects port i. Example: mask 5 (binary 101) over three
                    // ports scans ports 0 and 2, and port 1's channel gets zero steps.
                    if ((portMask & (1 << i)) != 0)
                    {
                        DaliPort daliPort = (DaliPort)daliPortContainer.GetElement(i);
                        ScanManager_List scanManagerList = new ScanManager_List(list, element, daliPort, new ScanResultEventHandler(DlgScanResultEventHandler), progress, (byte)(progressChannelOffset + i));
                        scanManagerListContainer.Add(scanManagerList);
                    }
                    else
                    {
                        if (progress != null)
                        {
                            progress.SetStepCount((byte)(progressChannelOffset + i), 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each port scan calls this once when it finishes. The final callback fires when the last
        /// one reports, with false if any port failed. Calls that arrive while no run is counted
        /// are ignored.
        /// </summary>
        public void DlgScanResultEventHandler(bool ok)
        {
            if (!ok)
            {
                resultOk = false;
            }

            if (scanCount > 0)
            {
                scanCount--;
                if (scanCount == 0)
                {
                    //endgültiger Ok Aufruf
                    if (dlgResult != null)
                    {
                        dlgResult(resultOk);
                    }
                }
            }
        }

        public bool Start()
        {
            // A run already in progress is not restarted.
            if (scanCount > 0)
            {
                return false;
            }

            resultOk = true;
            // The count is set before any scan starts, so a port finishing inside its own Start
            // cannot bring it to zero early.
            scanCount = (byte)scanManagerListContainer.Count;

            foreach (ScanManager_List sml in scanManagerListContainer)
            {
                sml.Start();
            }
            // True only when at least one port was selected.
            if (scanCount > 0)
            {
                return true;
            }
            return false;
        }
    }

    //Der Datentyp der DaliEvents gibt Auskunft ob es sich um ein Element eines Events handelt.
    //Sowohl Rücknahme als auch Button DOWN sowie Button UP werden als DaliEvents konstruiert.
    //Bei mehreren Mastern werden die Events auch von Master zu Master übertragen.
    //Um die Blockade einer Weiterführung von einem Event zu einem anderen zu verhindern kann der
    //Button UP ohne Button DOWN gesendet werden.

    public class ValidDaliEventType : ValidBase
    {
        private TypeDaliEventType wert;

        /// <summary>
        /// Plain access to the value; it changes neither validity nor sends a change message.
        /// </summary>
        public TypeDaliEventType Wert
        {
            get {return wert;}
            set {wert = value;}
        }

        /// <summary>
        /// Sets the value, marks it valid and notifies listeners.
        /// </summary>
        public TypeDaliEventType ValidWert
        {
            set
            {
                wert = value;
                validState = TypeValidState.Valid;
                SendChangeMessage();
            }
        }

        /// <summary>
        /// Changes the value and notifies listeners but keeps the current validity state.
        /// </summary>
        public TypeDaliEventType ValidUnchangedWert
        {
            get { return wert; }
            set {
                wert = value;
                SendChangeMessage();
            }
        }

        /// <summary>
        /// Copies both value and validity from another instance, then notifies listeners.
        /// </summary>
        public ValidDaliEventType SetValidDaliEventType
        {
            set
            {
                wert = value.wert;
                validState = value.validState;
                SendChangeMessage();
            }
        }

        /// <summary>
        /// The string form travels with the Valid flag, so callers can tell an unset value from a
        /// set one.
        /// </summary>
        public override StringObject ToStringObject()
        {
            return new StringObject(this.ToString(), Valid);
        }

        public override string ToString()
        {
            return wert.ToString();
        }

        public ValidDaliEventType(DataItemDiscriptor dataItem, Element element)
        {
            this.dataItem = dataItem;
            this.element = element;
        }
        public ValidDaliEventType()
        {
        }

    }

}
