/*
 * Turns raw bus monitor events into list entries, decodes them, and converts them to and from
 * text. The DaliEvent constructor unpacks the event bytes into highByte, lowByte, thirdByte and a
 * right-aligned data word, and maps the event type onto an item group and type. DailAnalyse then
 * reads the address kind, command number and value from those bytes and looks up a description for
 * them. CreateReplyDaliItem builds the matching Reply entry from a later event by copying the
 * command's decoding. GetDataItemStringObject renders each column named in the shared static
 * descriptor list and colors it by group. ToStringSerialise, ItemLength and ParseSerialise share
 * one fixed-width hex record, so their field order and widths must stay identical.
 */
using System;
using System.Text;

using Common;
using System.Globalization;
using System.Diagnostics;

namespace DaliCommunication
{
    /// <summary>
    /// Dieses Objekt wird vom DaliListDevice in eine liste geschrieben.
    /// </summary>
    public class DaliItem : Element
    {
        //Variablen -----------------------------------------------------
        public uint number; // Nummer

        // Inhalt: wird in DaliCommunication.SerialReadThreadFunc() gesetzt
        public uint time; // Zeit des Events, wenn PC in Mode2 läuft
        /// <summary>
        /// Read by the settlingTime, settlingTimeTe and priority columns. The values 0 and 255 give
        /// no settling time text.
        /// </summary>
        public byte delta;    // Zeitdifferenz zum vorhergehenden Event bei Mode2
        /// <summary>
        /// The port column shows 0 to 3 as A to D. Any other value is shown as "?".
        /// </summary>
        public byte port;     // Port für welche der Event zuständig ist
        /// <summary>
        /// SetCmdAdressTyp reads the address kind from this byte, and the interpreters switch on it
        /// for addressing-all commands. For updater events it holds Binary.ReverseByte of b0
        /// instead of the raw byte.
        /// </summary>
        public byte highByte; // Voher Teil der Daten

        /// <summary>
        /// In two-byte frames where bit 0 of highByte is set, this byte becomes the command number.
        /// Otherwise it is usually the command value.
        /// </summary>
        public byte lowByte;
        /// <summary>
        /// Three-byte frames take their command value from this byte. For Syrovio frames it is only
        /// checked for non-zero.
        /// </summary>
        public byte thirdByte; // Dritter Teil, Erweiterung wegen Syrovio-CMDs
        /// <summary>
        /// Chooses which of the two command sets DaliInterpreterSyrovio decodes. The serialised
        /// record stores it as 01 or 00.
        /// </summary>
        public bool vendorBit; // Syrovio-CMDs
        /// <summary>
        /// Set only by CreateReplyDaliItem, from b0 of a OneByte or Reply event. It stays 0 for
        /// every other event.
        /// </summary>
        public byte reply;     // Antwort
        /// <summary>
        /// Both this flag and replyError can be set on one item. ReplyType checks the timeout
        /// first, while the type, data and description columns check the error first.
        /// </summary>
        public bool replyTimeout; // Antwort überschreitet Timeout-Zeit
        public bool replyError;   // posible coruppted reply
        /// <summary>
        /// The constructor treats this as the number of valid bits and shifts data right by 24
        /// minus this value. TraceVariable items use it as the high byte of the value, and
        /// SignalUdp items show it as "type".
        /// </summary>
        public byte bitSize;  // Vielfache von acht zu der entsprechenden Datenbits
        /// <summary>
        /// Holds the three payload bytes right-aligned to bitSize, except for updater events. For
        /// those it holds just the processed first byte.
        /// </summary>
        public uint data;  // Gesammte Daten als uint32
        /// <summary>
        /// Copied from the event. In this class it is only serialised.
        /// </summary>
        public bool stopBit;
        /// <summary>
        /// Shown as "x" in the flagSelf column and copied onto reply items.
        /// </summary>
        public bool self;

        /// <summary>
        /// Gruppe des Eintrags
        /// </summary>
        public TypDaliItemGroup group = TypDaliItemGroup.Unknown;

        /// <summary>
        /// Typ des Eintrags
        /// </summary>
        public TypDaliItemTyp type = TypDaliItemTyp.Nothing;

        /// <summary>
        /// Flag fuer zweimal sende Befehle
        /// </summary>
        public TypeTwice twice;

        /// <summary>
        /// Flag ob cmd von "Master" oder vom "Test"
        /// </summary>
        public bool trigger = false;

        /// <summary>
        /// Code
        /// </summary>
        public TypeCmdNr cmdNr = TypeCmdNr.Nothing;

        /// <summary>
        /// Typ des CMD-Address
        /// </summary>
        public TypCmdAdress cmdAdressTyp = TypCmdAdress.Nothing;

        /// <summary>
        /// CMD-Address des bus.
        /// (Value 0xAE -> ist relative adresse: AE/2 = 57)
        /// </summary>
        public byte cmdAdressValue;

        /// <summary>
        /// Wert des Befehls
        /// </summary>
        public short cmdValue;

        /// <summary>
        /// Typ des Device für bit -> 0FF auf dem Bus
        /// </summary>
        public byte cmdDeviceType;

        /// <summary>
        /// Beschreibung des Commands
        /// </summary>
        public DaliItemDescriptionItem descriptionItem;

        /// <summary>
        /// Dali master Devicenummer 0~15, 0 = master
        /// </summary>
        public byte channel;  // 255 = Busmonitor

        /// <summary>
        /// Absolute zeit in sec
        /// </summary>
        public DateTime absoluteTime = DateTime.MinValue;

        /// <summary>
        /// Beschreibung der Spalten
        /// </summary>
        public static DataItemDiscriptorList dataItemList = null;

        /// <summary>
        /// Init.
        /// </summary>
        public DaliItem()
        {
            // These names belong to the Element base. All other fields keep their declared
            // defaults: group Unknown, type Nothing, cmdNr Nothing and cmdAdressTyp Nothing.
            xmlName = "DaliItem";
            name = "DaliItem";

            trigger = false;
            // 255 means no channel, so the channel column stays empty until a decoder or the
            // parser sets another value.
            channel = 255;

        }

        /// <summary>
        /// Stellt das COntainer Objekt aus einem eingehenden Event zusammen.
        /// </summary>
        /// <param name="daliEvent"></param>
        public DaliItem(DaliEvent daliEvent)
        {
            // This constructor does not chain to the parameterless one, so it repeats these two
            // defaults itself. It does not set xmlName or name.
            trigger = false;
            channel = 255;

            // Timing and port are copied as received. EventTimeUtil formats time for the eventTime
            // column, and delta feeds the settling time and priority columns.
            time = daliEvent.time;
            delta = daliEvent.delta;
            port = daliEvent.FlagPort; // FlagPort

            // Command is the starting group. Only the TwoByte, Syrovio and ThreeByte cases below
            // keep it; every other case overwrites it.
            group = TypDaliItemGroup.Command;

            // The bytes are copied before the switch, so every item carries them, including system
            // events. The OEL descriptions read them later.
            highByte = daliEvent.b0;
            lowByte = daliEvent.b1;
            thirdByte = daliEvent.b2;

            bitSize = daliEvent.bitSize; //  bit in datafeld

            // The bytes fill a 24-bit word with highByte on top. For example, 0xFE, 0x80 and 0x00
            // give 0xFE8000.
            data = (uint)(highByte << 16 | lowByte << 8 | thirdByte);
            // A 16-bit frame shifts right by 8, so 0xFE8000 becomes 0xFE80. With bitSize 24 or
            // more there is no shift, and with bitSize 0 the shift by 24 leaves 0.
            if (bitSize < 24)
            {
                data >>= (24 - bitSize);
            }

            // short bit
            stopBit = daliEvent.FlagStopBit; //FlagStopBit

            // self DaliEvent
            self = daliEvent.FlagSelf; //FlagPort

            // type bestimmen
            switch (daliEvent.type)
            {
                // default shares the UnknownCommand body, so any event type not listed here
                // becomes an unknown command. Its description column then shows bit size and data.
                default:
                case TypeDaliEventType.UnknownCommand:
                    group = TypDaliItemGroup.UnknownCommand;
                    type = TypDaliItemTyp.UnknownCommand;
                    break;

                // OneByte events are put in the Unknown group, so the data column prints the
                // 24-bit data word with six hex digits.
                case TypeDaliEventType.OneByte:
                    type = TypDaliItemTyp.OneByte;
                    group = TypDaliItemGroup.Unknown;
                    break;

                // Reply events that reach this constructor are listed as unknown commands. Reply
                // group items are built only by CreateReplyDaliItem.
                case TypeDaliEventType.Reply:
                case TypeDaliEventType.ReplyTimeOut:
                case TypeDaliEventType.ReplyError:
                    group = TypDaliItemGroup.UnknownCommand;
                    type = TypDaliItemTyp.UnknownCommand;
                    break;

                // Keeps the Command group. DailGetCmdNr later splits the frame by address kind and
                // bit 0 of highByte.
                case TypeDaliEventType.TwoByte:
                    type = TypDaliItemTyp.TwoByte;
                    break;

                case TypeDaliEventType.Syrovio:
                    // For Syrovio frames the third byte only acts as a flag. Any non-zero value
                    // counts as set.
                    if (daliEvent.b2 != 0) { vendorBit = true; }
                    // The Command group is kept. The data column prints both bytes followed by
                    // "+1" or "+0" for vendorBit.
                    type = TypDaliItemTyp.Syrovio;
                    break;

                // Keeps the Command group. DailGetCmdNr may later switch it to Signal for coupler
                // signals.
                case TypeDaliEventType.ThreeByte:
                    lowByte = daliEvent.b1;
                    thirdByte = daliEvent.b2;
                    type = TypDaliItemTyp.ThreeByte;
                    break;

                // Flexi frames get no decoding and are listed as unknown commands.
                case TypeDaliEventType.Flexi:
                    group = TypDaliItemGroup.UnknownCommand;
                    type = TypDaliItemTyp.UnknownCommand;
                    break;

                // data is replaced by the single processed byte, which discards the
                // bitSize-aligned word. The data column prints it with two hex digits.
                case TypeDaliEventType.RS232:
                    highByte = Binary.ReverseByte(daliEvent.b0);
                    data = highByte;

                    group = TypDaliItemGroup.Updater;
                    type = TypDaliItemTyp.RS232;
                    break;

                case TypeDaliEventType.RS232Reply:
                    highByte = Binary.ReverseByte(daliEvent.b0);
                    data = highByte;

                    group = TypDaliItemGroup.Updater;
                    type = TypDaliItemTyp.RS232Reply;
                    break;

                // No byte is processed here. The data column shows "-" for this type regardless of
                // data.
                case TypeDaliEventType.RS232TimeOut:
                    group = TypDaliItemGroup.Updater;
                    type = TypDaliItemTyp.RS232TimeOut;
                    break;

                case TypeDaliEventType.RS232Any:
                    highByte = Binary.ReverseByte(daliEvent.b0);
                    data = highByte;

                    group = TypDaliItemGroup.Updater;
                    type = TypDaliItemTyp.RS232Any;
                    break;

                // The Unknown group prints data with six hex digits and labels the type column
                // "Unknown (type)".
                case TypeDaliEventType.Unknown:
                    group = TypDaliItemGroup.Unknown;
                    type = TypDaliItemTyp.Unknown;
                    break;

                case TypeDaliEventType.Error:
                    group = TypDaliItemGroup.Unknown;
                    type = TypDaliItemTyp.Error;
                    break;

                // From here to SupplyUnknown, each event maps onto a System group item with the
                // matching type. The description column prints the type name and the cell color is
                // Color_6.
                case TypeDaliEventType.NoPort:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.NoPort;
                    break;

                case TypeDaliEventType.PowerOn:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.PowerOn;
                    break;

                case TypeDaliEventType.PowerOff:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.PowerOff;
                    break;

                case TypeDaliEventType.SystemFailure:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SystemFailure;
                    break;

                case TypeDaliEventType.OverVoltage:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.OverVoltage;
                    break;

                case TypeDaliEventType.NoOverVoltage:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.NoOverVoltage;
                    break;

                case TypeDaliEventType.Version:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.Version;
                    break;

                case TypeDaliEventType.Serial:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.Serial;
                    break;

                case TypeDaliEventType.Feature:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.Feature;
                    break;

                case TypeDaliEventType.ResetTimer:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.ResetTimer;
                    break;

                case TypeDaliEventType.SpyOn:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SpyOn;
                    break;

                case TypeDaliEventType.SpyOff:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SpyOff;
                    break;

                case TypeDaliEventType.SupplyOff:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SupplyOff;
                    break;

                case TypeDaliEventType.SupplyOn:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SupplyOn;
                    break;

                case TypeDaliEventType.SupplyGoOn:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SupplyGoOn;
                    break;

                case TypeDaliEventType.SupplyOnLow:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SupplyOnLow;
                    break;

                // SupplyOnHigh is stored with type SupplyOn. It is therefore listed and serialised
                // exactly like SupplyOn.
                case TypeDaliEventType.SupplyOnHigh:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SupplyOn;
                    break;

                case TypeDaliEventType.SupplyShortCircuit:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SupplyShortCircuit;
                    break;

                case TypeDaliEventType.SupplyOverload:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SupplyOverload;
                    break;

                case TypeDaliEventType.SupplyExternalVoltage:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SupplyExternalVoltage;
                    break;

                case TypeDaliEventType.SupplyOvervoltage:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SupplyOvervoltage;
                    break;

                case TypeDaliEventType.SupplyUnknown:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SupplyUnknown;
                    break;

                // The OEL group gets its own description decoding from highByte, lowByte,
                // thirdByte and bitSize, and color Color_8.
                case TypeDaliEventType.TraceNumber:
                    group = TypDaliItemGroup.OEL;
                    type = TypDaliItemTyp.TraceNumber;
                    break;

                case TypeDaliEventType.TraceVariable:
                    group = TypDaliItemGroup.OEL;
                    type = TypDaliItemTyp.TraceVariable;
                    break;

                case TypeDaliEventType.SignalUdp:
                    group = TypDaliItemGroup.OEL;
                    type = TypDaliItemTyp.SignalUdp;
                    break;

                // QuerySerial events are listed as unknown commands, like Flexi frames.
                case TypeDaliEventType.QuerySerial:
                    group = TypDaliItemGroup.UnknownCommand;
                    type = TypDaliItemTyp.UnknownCommand;
                    break;
            }
        }

        /// <summary>
        /// Creiert eine neue DaliItem für die Antwort auf einen pass. DaliItem.
        /// </summary>
        /// <param name="daliEvent"></param>
        /// <returns></returns>
        public DaliItem CreateReplyDaliItem(DaliEvent daliEvent)
        {
            // The parameterless constructor gives channel 255 and trigger false. number, data,
            // twice, stopBit, channel and absoluteTime are not taken from the command item.
            DaliItem item = new DaliItem();

            // The Reply group selects the reply handling in the type, data and description
            // columns, and color Color_5.
            item.group = TypDaliItemGroup.Reply;
            item.self = this.self;

            // The command's bytes, decoding and descriptionItem are copied. This lets the
            // description column pick the reply format and text that belong to the command that
            // was asked.
            item.highByte = this.highByte;
            item.thirdByte = this.thirdByte;
            item.lowByte = this.lowByte;
            item.vendorBit = this.vendorBit;
            item.type = this.type;
            item.bitSize = this.bitSize;

            item.cmdNr = this.cmdNr;
            item.cmdAdressTyp = this.cmdAdressTyp;
            item.cmdAdressValue = this.cmdAdressValue;
            item.cmdValue = this.cmdValue;
            item.cmdDeviceType = this.cmdDeviceType;
            item.descriptionItem = this.descriptionItem;

            // Timing and port come from the reply event, so the settling time shows the gap before
            // the answer, not before the command.
            item.time = daliEvent.time;
            item.delta = daliEvent.delta;
            item.port = daliEvent.FlagPort;

            // Event types not listed here leave reply at 0 and both flags false. ReplyExistOk is
            // then true and the data column shows 0x00.
            switch (daliEvent.type)
            {
                case TypeDaliEventType.OneByte:
                    item.reply = daliEvent.b0;
                    break;
                case TypeDaliEventType.Reply:
                    item.reply = daliEvent.b0;
                    break;

                case TypeDaliEventType.ReplyTimeOut:
                    item.replyTimeout = true;
                    break;

                case TypeDaliEventType.ReplyError:
                    item.replyError = true;
                    break;

                // An Error event while waiting is recorded like a corrupted reply. The description
                // shows nothing for value formats and "Maybe" for yes/no formats.
                case TypeDaliEventType.Error:
                    item.replyError = true;
                    break;
            }

            return item;
        }

        /// <summary>
        /// Ture wenn Datei keine Start-Reply-Daten sind
        /// </summary>
        public Boolean Real
        {
            get
            {
                // The result is false only when group differs from the enum's zero value and a
                // timeout was recorded. Every other item counts as real.
                if (group != default(TypDaliItemGroup) && replyTimeout == true) return false; else return true;
            }
        }

        public TypeReply ReplyType
        {
            get
            {
                // The timeout is checked before the error, so an item with both flags reports
                // Timeout.
                if (replyTimeout) return TypeReply.Timeout;

                if (replyError) return TypeReply.Invalid;

                return TypeReply.Value;
            }
        }

        /// <summary>
        /// Ture wenn Antwort ohne Fehler gemeldet wurde
        /// </summary>
        public Boolean ReplyExistOk
        {
            get
            {
                // True only when neither flag is set. Items that never went through
                // CreateReplyDaliItem also give true.
                if (replyTimeout || replyError) return false; else return true;
            }
        }

        /// <summary>
        /// Ture wenn Query (Frage senden)
        /// </summary>
        public Boolean IsQuery
        {
            get
            {
                // Without a description the item never counts as a query. Both Query and
                // TwiceQuery modes count.
                if (descriptionItem != null)
                {
                    if (descriptionItem.typeCmdMode == TypeCmdMode.Query | descriptionItem.typeCmdMode == TypeCmdMode.TwiceQuery) return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Ture wenn doppelt sende Befehl
        /// </summary>
        public Boolean IsTwice
        {
            get
            {
                // The coloring in GetDataItemStringObject uses this to tell commands that are sent
                // twice from single ones.
                if (descriptionItem != null)
                {
                    if (descriptionItem.typeCmdMode == TypeCmdMode.Twice | descriptionItem.typeCmdMode == TypeCmdMode.TwiceQuery) return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Kann in einer Liste angezeigt werden.
        /// </summary>
        public Boolean IsShowAble
        {
            get
            {
                // A Reply item with a timeout is hidden unless its command is a query. For a
                // query, the missing answer is itself information; for other commands, the timeout
                // entry is hidden.
                if (group == TypDaliItemGroup.Reply && replyTimeout == true && IsQuery == false) return false; else return true;
            }
        }

        /// <summary>
        /// Ture wenn Query eine Antwort erwartet
        /// </summary>
        public Boolean QueryNeedsAnswer
        {
            get
            {
                // Without a description this is false. Otherwise the description's
                // queryAnswerExpected flag decides.
                if (descriptionItem != null) return descriptionItem.queryAnswerExpected;
                else return false;
            }

        }

        /// <summary>
        /// Ture wenn Adressen und Gruppen ab eins gezaehlt werden
        /// </summary>
        public Boolean StartWithOne
        {
            get
            {
                // The setting of the owning container's unit takes precedence. If no container is
                // found, or it has no DaliUnit, the global Options setting is used.
                DaliItemContainer item = UserGetElementByXmlName("DaliItemContainer") as DaliItemContainer;
                if (item != null)
                {
                    if (item.DaliUnit != null) return item.DaliUnit.optionData.GetOptionBool("startWithOne");
                }

                // This value shifts short addresses, group numbers and scene or group indices by
                // one in the addressType, description and value columns.
                return Options.optionData.GetOptionBool("startWithOne");
            }
        }        

        /// <summary>
        /// Cached length of the serialised record. It stays 0 until ItemLength first computes it.
        /// </summary>
        private static int length = 0;
        /// <summary>
        /// Exposed through Version. Nothing in this class reads it.
        /// </summary>
        private static decimal version = 1.0M;

        public static decimal Version { get { return version; } }

        /// <summary>
        /// Legt die Beschreibung der Spalten an.
        /// </summary>
        public static void InitClass()
        {
            // The shared column list is built only on the first call. Later calls keep the
            // existing list unchanged.
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();
                // Each descriptor gets a column name, a resource key, a sort kind and a width. The
                // names must match the case labels in GetDataItemStringObject, or the column stays
                // empty.
                dataItemList.list.Add(new DataItemDiscriptor("number", "IDS_Number", TypeSortBy.Number, 100));
                dataItemList.list.Add(new DataItemDiscriptor("eventTime", "IDS_EventTime", TypeSortBy.Time, 100));
                dataItemList.list.Add(new DataItemDiscriptor("settlingTimeTe", "IDS_SettlingTimeTe", TypeSortBy.Number, 100));
                dataItemList.list.Add(new DataItemDiscriptor("settlingTime", "IDS_SettlingTime", TypeSortBy.Number, 100));
                dataItemList.list.Add(new DataItemDiscriptor("priority", "IDS_Priority", TypeSortBy.Number, 100));
                dataItemList.list.Add(new DataItemDiscriptor("port", "IDS_Port", TypeSortBy.Text, 60));
                dataItemList.list.Add(new DataItemDiscriptor("addressType", "IDS_AddressType", TypeSortBy.NumberInText, 100));
                dataItemList.list.Add(new DataItemDiscriptor("channel", "IDS_Channel", TypeSortBy.Number, 75));
                dataItemList.list.Add(new DataItemDiscriptor("type", "IDS_Type", TypeSortBy.Text, 100));
                dataItemList.list.Add(new DataItemDiscriptor("data", "IDS_Data", TypeSortBy.NumberInText, 75));
                dataItemList.list.Add(new DataItemDiscriptor("command", "IDS_Command", TypeSortBy.NumberInText, 80));
                dataItemList.list.Add(new DataItemDiscriptor("description", "IDS_Description", TypeSortBy.Text, 200));
                dataItemList.list.Add(new DataItemDiscriptor("value", "IDS_Value", TypeSortBy.NumberInText, 150));
                dataItemList.list.Add(new DataItemDiscriptor("deviceType", "IDS_DeviceType", TypeSortBy.Number, 100));
                dataItemList.list.Add(new DataItemDiscriptor("flagSelf", "IDS_CommandFromController", TypeSortBy.Number, 100));
            }
        }

        /// <summary>
        /// Fuellt die Liste mit den Spalten (nur Standard oder alle).
        /// </summary>
        public static void FillDataItemDiscriptorListStatic(DataItemDiscriptorList list, bool onlyDefault)
        {
            // Makes sure the shared list exists before names are looked up in it.
            InitClass();

            // The default selection takes 13 of the 15 columns and leaves out settlingTime and
            // channel.
            if (onlyDefault)
            {
                list.AddItem(dataItemList.GetDataItemByName("number"));
                list.AddItem(dataItemList.GetDataItemByName("eventTime"));
                list.AddItem(dataItemList.GetDataItemByName("settlingTimeTe"));
                list.AddItem(dataItemList.GetDataItemByName("priority"));
                list.AddItem(dataItemList.GetDataItemByName("port"));
                list.AddItem(dataItemList.GetDataItemByName("addressType"));
                list.AddItem(dataItemList.GetDataItemByName("type"));
                list.AddItem(dataItemList.GetDataItemByName("data"));
                list.AddItem(dataItemList.GetDataItemByName("command"));
                list.AddItem(dataItemList.GetDataItemByName("description"));
                list.AddItem(dataItemList.GetDataItemByName("value"));
                list.AddItem(dataItemList.GetDataItemByName("deviceType"));
                list.AddItem(dataItemList.GetDataItemByName("flagSelf"));
            }
            else
            {
                // The full set adds every descriptor of the shared list, in the order InitClass
                // created them.
                list.AddList(dataItemList);
            }
        }

        /// <summary>
        /// deep and deepMax are ignored, so a nested item offers the same columns as a top-level
        /// one.
        /// </summary>
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            FillDataItemDiscriptorListStatic(list, onlyDefault);
        }

        /// <summary>
        /// Liefert den Text einer Spalte mit passender Farbe.
        /// </summary>
        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            // A null result means an empty cell. The coloring step at the end is skipped for null.
            StringObject result = null;

            switch (discriptor.Name)
            {
                case "flagSelf":
                    result = new StringObject(self ? "x" : "");
                    break;

                case "number":
                    // Number 0 is shown as an empty cell.
                    if (number != 0) result = new StringObject(number.ToString());
                    break;

                case "eventTime":
                    // Version, Serial and Feature items carry no event time, so their time cell
                    // stays empty.
                    if (type != TypDaliItemTyp.Version && type != TypDaliItemTyp.Serial && type != TypDaliItemTyp.Feature)
                    {
                        result = new StringObject(EventTimeUtil.TimeToString(time));
                    }
                    break;

                case "settlingTime":
                    // 0 and 255 give no text. For example, delta 24 gives 24 × 0.416 = 9.984,
                    // which rounds to one decimal place as "10 ms".
                    if (delta < 255 && delta != 0)
                    {
                        double milliseconds = Math.Round(delta * 0.416, 1);
                        result = new StringObject(milliseconds.ToString() + " ms");
                    }
                    break;

                case "settlingTimeTe":
                    // Same rule as settlingTime, but the raw count is shown. For example, delta 24
                    // gives "24 Te".
                    if (delta < 255 && delta != 0) result = new StringObject(delta.ToString() + " Te");
                    break;

                case "priority":
                    // Only Command and Signal items get a priority. For example, delta 34 falls in
                    // the 33 to 35 band and gives "2", and delta 48 or more gives no text.
                    if (group == TypDaliItemGroup.Command || group == TypDaliItemGroup.Signal)
                    {
                        String priority = null;

                        if (delta < 29) priority = "< 1";
                        else if (delta <= 32) priority = "1";
                        else if (delta <= 35) priority = "2";
                        else if (delta <= 38) priority = "3";
                        else if (delta == 39) priority = "3 or 4";
                        else if (delta <= 42) priority = "4";
                        else if (delta == 43) priority = "4 or 5";
                        else if (delta <= 47) priority = "5";

                        if (priority != null) result = new StringObject(priority);
                    }
                    break;

                case "port":
                    switch (port)
                    {
                        case 0: result = new StringObject("A"); break;
                        case 1: result = new StringObject("B"); break;
                        case 2: result = new StringObject("C"); break;
                        case 3: result = new StringObject("D"); break;
                        default: result = new StringObject("?"); break;
                    }
                    break;

                case "addressType":
                    if (group == TypDaliItemGroup.Command || group == TypDaliItemGroup.Signal)
                    {
                        // Only individual addresses and groups are shifted by StartWithOne. For
                        // example, cmdAdressValue 5 gives "Address = 6" with the option on and
                        // "Address = 5" with it off.
                        int addressValue = cmdAdressValue;
                        if (StartWithOne && (cmdAdressTyp == TypCmdAdress.Address || cmdAdressTyp == TypCmdAdress.Group)) addressValue++;

                        // cmdAdressTyp Nothing matches no case, so the cell stays empty. This
                        // includes group numbers above 15, which SetCmdAdressTyp rejects.
                        switch (cmdAdressTyp)
                        {
                            case TypCmdAdress.Broadcast:
                                result = new StringObject("Broadcast");
                                break;
                            case TypCmdAdress.Address:
                                result = new StringObject("Address = " + addressValue.ToString());
                                break;
                            case TypCmdAdress.Group:
                                result = new StringObject("Group = " + addressValue.ToString());
                                break;
                            case TypCmdAdress.All:
                                result = new StringObject("All");
                                break;
                        }
                    }
                    break;

                case "type":
                    // The label depends on the group first and the type second. Signal, System and
                    // OEL items fall to default and show the group name.
                    switch (group)
                    {
                        case TypDaliItemGroup.Command:
                            switch (type)
                            {
                                case TypDaliItemTyp.TwoByte: result = new StringObject("Two Byte"); break;
                                case TypDaliItemTyp.ThreeByte: result = new StringObject("Three Byte"); break;
                                case TypDaliItemTyp.Syrovio: result = new StringObject("Syrovio"); break;
                                default: result = new StringObject(type.ToString()); break;
                            }
                            break;

                        case TypDaliItemGroup.Reply:
                            // The error is checked before the timeout, so an item with both flags
                            // shows "Replay-Error".
                            if (replyError) result = new StringObject("Replay-Error");
                            else if (replyTimeout) result = new StringObject("Timeout");
                            else result = new StringObject("Reply");
                            break;

                        case TypDaliItemGroup.Updater:
                            switch (type)
                            {
                                case TypDaliItemTyp.RS232: result = new StringObject("Updater Data"); break;
                                case TypDaliItemTyp.RS232Reply: result = new StringObject("Updater Answer"); break;
                                case TypDaliItemTyp.RS232TimeOut: result = new StringObject("Updater TimeOut"); break;
                                // Any other type in the Updater group leaves the cell empty.
                                case TypDaliItemTyp.RS232Any: result = new StringObject("Updater Extern"); break;
                            }
                            break;

                        case TypDaliItemGroup.Unknown:
                        case TypDaliItemGroup.UnknownCommand:
                            // Both unknown groups include the type name, so a OneByte event shows
                            // as "Unknown (OneByte)".
                            result = new StringObject("Unknown (" + type.ToString() + ")");
                            break;

                        default:
                            result = new StringObject(group.ToString());
                            break;
                    }
                    break;

                case "data":
                    switch (group)
                    {
                        case TypDaliItemGroup.Command:
                            switch (type)
                            {
                                // Inside the Command group the type selects the layout. Types not
                                // listed leave the cell empty.
                                case TypDaliItemTyp.Nothing:
                                    result = new StringObject("-");
                                    break;
                                case TypDaliItemTyp.OneByte:
                                    result = new StringObject("0x" + reply.ToString("X2"));
                                    break;
                                case TypDaliItemTyp.Reply:
                                    result = new StringObject("0x" + highByte.ToString("X"));
                                    break;
                                case TypDaliItemTyp.TwoByte:
                                    // Each byte is padded to two digits. For example, highByte
                                    // 0xFF and lowByte 0x00 give "0xFF00".
                                    result = new StringObject("0x" + highByte.ToString("X2") + lowByte.ToString("X2"));
                                    break;
                                case TypDaliItemTyp.Syrovio:
                                    // For example, bytes 0x01 and 0x05 with vendorBit set give
                                    // "0x0105+1".
                                    result = new StringObject("0x" + highByte.ToString("X2") + lowByte.ToString("X2") + (vendorBit ? "+1" : "+0"));
                                    break;
                                case TypDaliItemTyp.ThreeByte:
                                    result = new StringObject("0x" + highByte.ToString("X2") + lowByte.ToString("X2") + thirdByte.ToString("X2"));
                                    break;
                                case TypDaliItemTyp.Error:
                                    result = new StringObject("???");
                                    break;
                            }
                            break;

                        case TypDaliItemGroup.Reply:
                            // A corrupted reply shows "??", a timeout "-", and a valid reply its
                            // byte, for example "0xC8".
                            if (replyError) result = new StringObject("??");
                            else if (replyTimeout) result = new StringObject("-");
                            else result = new StringObject("0x" + reply.ToString("X2"));
                            break;

                        case TypDaliItemGroup.Signal:
                            // Signal items show the whole data word with six hex digits, so a
                            // 24-bit coupler frame appears in full.
                            result = new StringObject("0x" + data.ToString("X6"));
                            break;

                        case TypDaliItemGroup.Updater:
                            switch (type)
                            {
                                case TypDaliItemTyp.RS232:
                                case TypDaliItemTyp.RS232Reply:
                                case TypDaliItemTyp.RS232Any:
                                    // Updater items show the single byte the constructor stored in
                                    // data.
                                    result = new StringObject("0x" + data.ToString("X2"));
                                    break;
                                case TypDaliItemTyp.RS232TimeOut:
                                    result = new StringObject("-");
                                    break;
                            }
                            break;

                        case TypDaliItemGroup.Unknown:
                            // The UnknownCommand group has no case here, so its data cell stays
                            // empty. Its description column shows bit size and data instead.
                            result = new StringObject("0x" + data.ToString("X6"));
                            break;
                    }
                    break;

                case "command":
                    if (group == TypDaliItemGroup.Command && descriptionItem != null)
                    {
                        // The command cell text comes from the description object itself, rendered
                        // for the same column.
                        result = descriptionItem.GetDataItemStringObject(discriptor);
                    }
                    break;

                case "description":
                    switch (group)
                    {
                        case TypDaliItemGroup.Command:
                            if (descriptionItem != null)
                            {
                                // groupSceneIndex 255 means the description has no index. Any
                                // other value is filled into the description text.
                                if (descriptionItem.groupSceneIndex == 255)
                                {
                                    result = descriptionItem.GetDataItemStringObject(discriptor);
                                }
                                else
                                {
                                    byte index = descriptionItem.groupSceneIndex;
                                    if (StartWithOne) index++;
                                    // The format gets {0} as the index and {1} as the index plus
                                    // 7. For example, index 3 with StartWithOne gives 4 and 11.
                                    result = new StringObject(String.Format(descriptionItem.description, index, index + 7));
                                }
                            }
                            break;

                        case TypDaliItemGroup.Reply:
                            if (descriptionItem != null)
                            {
                                // The reply is interpreted according to the description of the
                                // command that was asked. Without a description the cell stays
                                // empty.
                                switch (descriptionItem.replyFormat)
                                {
                                    case TypeCmdReplyFormat.Nothing:
                                    case TypeCmdReplyFormat.Value:
                                        // A corrupted or missing answer leaves the cell empty for
                                        // plain value formats.
                                        if (!replyError && !replyTimeout)
                                        {
                                            if (descriptionItem.replyText != null)
                                            {
                                                String percent = DaliUtil.DimmkurveDaliToPercentString(reply);
                                                if (descriptionItem.groupSceneIndex == 255)
                                                {
                                                    // The reply text receives {0} as the raw byte and
                                                    // {1} as DaliUtil's percent text for that byte.
                                                    // Indexed texts also get the index and the index
                                                    // plus 7 as {2} and {3}.
                                                    result = new StringObject(String.Format(descriptionItem.replyText, reply, percent));
                                                }
                                                else
                                                {
                                                    byte index = descriptionItem.groupSceneIndex;
                                                    if (StartWithOne) index++;
                                                    result = new StringObject(String.Format(descriptionItem.replyText, reply, percent, index, index + 7));
                                                }
                                            }
                                            else
                                            {
                                                // Without a reply text the byte is shown in decimal
                                                // and hex. For example, reply 200 gives "Reply = 200
                                                // (0xC8)".
                                                result = new StringObject("Reply = " + reply.ToString() + " (0x" + reply.ToString("X2") + ")");
                                            }
                                        }
                                        break;

                                    case TypeCmdReplyFormat.YesNo:
                                        String answer;
                                        // For yes/no queries a timeout means "No" and a corrupted
                                        // answer "Maybe". Only a clean reply means "Yes".
                                        if (replyError) answer = "Maybe";
                                        else if (replyTimeout) answer = "No";
                                        else answer = "Yes";

                                        if (descriptionItem.replyText != null) result = new StringObject(String.Format(descriptionItem.replyText, answer));
                                        else result = new StringObject("Reply = " + answer);
                                        break;

                                    case TypeCmdReplyFormat.Address:
                                        if (!replyError && !replyTimeout)
                                        {
                                            // 255 means the device has no short address. Any other
                                            // byte must have bit 0 set and bit 7 clear to pass the
                                            // mask test with 129.
                                            if (reply == 255)
                                            {
                                                result = new StringObject("No short address (0xFF)");
                                            }
                                            else if ((reply & 129) != 1)
                                            {
                                                result = new StringObject("Wrong short address format (" + reply.ToString("X2") + ")");
                                            }
                                            else
                                            {
                                                // The address sits in bits 1 to 6. For example,
                                                // reply 0x0B passes the mask, shifts to 5, and is
                                                // shown as 6 with StartWithOne.
                                                byte shortAddress = (byte)(reply >> 1);
                                                if (StartWithOne) shortAddress++;
                                                result = new StringObject("Short address = " + shortAddress.ToString());
                                            }
                                        }
                                        break;
                                }
                            }
                            break;

                        case TypDaliItemGroup.Signal:
                            // When data holds all 24 bits, bit 15 is the top bit of lowByte. This
                            // is the same bit DailGetCmdNr checks when it chooses the channel.
                            if ((data & 0x8000) == 0)
                            {
                                result = new StringObject("Coupler Signal in normal mode");
                            }
                            else
                            {
                                // The remaining seven bits of lowByte select the kind of plug &
                                // play device. Values other than 1 to 3 give the generic text.
                                switch (lowByte & 127)
                                {
                                    case 1: result = new StringObject("Button plug & play device"); break;
                                    case 2: result = new StringObject("PIR plug & play device"); break;
                                    case 3: result = new StringObject("Light-Sensor plug & play device"); break;
                                    default: result = new StringObject("Unknow plug & play device"); break;
                                }
                            }
                            break;

                        case TypDaliItemGroup.Unknown:
                        case TypDaliItemGroup.UnknownCommand:
                            // For example, bitSize 16 with data 0xFE80 gives "Bit size: 16, Data:
                            // 0xFE80".
                            result = new StringObject("Bit size: " + bitSize.ToString() + ", Data: 0x" + data.ToString("X"));
                            break;

                        case TypDaliItemGroup.System:
                            // System items show their type name, for example "PowerOn".
                            result = new StringObject(type.ToString());
                            break;

                        case TypDaliItemGroup.OEL:
                            switch (type)
                            {
                                case TypDaliItemTyp.TraceNumber:
                                    {
                                        // The trace number is highByte and lowByte read as one
                                        // unsigned 16-bit value. For example, 0x01 and 0x02 give
                                        // 258.
                                        ushort traceNumber = (ushort)(highByte << 8 | lowByte);
                                        result = new StringObject("Trace: Number = " + traceNumber.ToString());
                                    }
                                    break;

                                case TypDaliItemTyp.TraceVariable:
                                    {
                                        ushort traceNumber = (ushort)(highByte << 8 | lowByte);
                                        // The value is signed, with bitSize as its high byte. For
                                        // example, bitSize 0xFF and thirdByte 0xFE give -2, shown
                                        // as "(0xFFFE)".
                                        short traceValue = (short)(bitSize << 8 | thirdByte);
                                        result = new StringObject("Trace: Number = " + traceNumber.ToString() + ", Value = " + traceValue.ToString() + " (0x" + traceValue.ToString("X4") + ")");
                                    }
                                    break;

                                case TypDaliItemTyp.SignalUdp:
                                    // All four bytes are printed in decimal. For example, 1, 2, 3
                                    // and type 4 give "SignalUdp: 1-2: 3 (type: 4)".
                                    result = new StringObject("SignalUdp: " + highByte.ToString() + "-" + lowByte.ToString() + ": " + thirdByte.ToString() + " (type: " + bitSize.ToString() + ")");
                                    break;
                            }
                            break;
                    }
                    break;

                case "value":
                    // A value cell appears only when the description has a non-empty value text to
                    // format.
                    if (descriptionItem != null && descriptionItem.valueText != null && descriptionItem.valueText.Length > 0)
                    {
                        short value = cmdValue;
                        String percent;

                        if (descriptionItem.valueFormat == TypeValueFormat.Address)
                        {
                            if (cmdValue != 255)
                            {
                                // For address values, 255 is kept as is. Other values are shifted
                                // right by one and optionally counted from one. For example,
                                // cmdValue 0x0B gives 5, or 6 with StartWithOne.
                                value = (byte)(cmdValue >> 1);
                                if (StartWithOne) value++;
                            }
                            percent = "";
                        }
                        else
                        {
                            // Non-address values are also passed as percent text from DaliUtil's
                            // dimming curve conversion.
                            percent = DaliUtil.DimmkurveDaliToPercentString(cmdValue);
                        }

                        // The value text receives {0} as the value and {1} as the percent text.
                        // For address formats {1} is empty.
                        result = new StringObject(String.Format(descriptionItem.valueText, value, percent));
                    }
                    break;

                case "deviceType":
                    if (group == TypDaliItemGroup.Command && descriptionItem != null)
                    {
                        // Commands valid for every gear type leave the cell empty. Only specific
                        // device types are named.
                        if (descriptionItem.gearDeviceType != GearDeviceType.All)
                        {
                            result = new StringObject(descriptionItem.gearDeviceType.ToString());
                        }
                    }
                    break;

                case "channel":
                    if (channel != 255)
                    {
                        // Channel 255 gives an empty cell and 0 is shown as "Master". Other
                        // numbers are printed as they are.
                        if (channel == 0) result = new StringObject("Master");
                        else result = new StringObject(channel.ToString());
                    }
                    break;
            }

            if (result != null)
            {
                // Every non-empty cell of a row gets the same color status, chosen by group. The
                // Updater group sets no status here.
                switch (group)
                {
                    case TypDaliItemGroup.Command:
                        if (cmdAdressTyp == TypCmdAdress.All)
                        {
                            // Commands addressing all devices use colors 3 and 4, others use 1 and
                            // 2. A twice-sent command whose twice flag is No gets the odd color,
                            // and every other command the even one.
                            if (IsTwice) result.status = (twice != TypeTwice.No) ? TypeStringObjcetState.Color_4 : TypeStringObjcetState.Color_3;
                            else result.status = TypeStringObjcetState.Color_4;
                        }
                        else
                        {
                            if (IsTwice) result.status = (twice != TypeTwice.No) ? TypeStringObjcetState.Color_2 : TypeStringObjcetState.Color_1;
                            else result.status = TypeStringObjcetState.Color_2;
                        }
                        break;

                    case TypDaliItemGroup.Reply:
                        result.status = TypeStringObjcetState.Color_5;
                        break;

                    case TypDaliItemGroup.System:
                        result.status = TypeStringObjcetState.Color_6;
                        break;

                    case TypDaliItemGroup.Signal:
                        result.status = TypeStringObjcetState.Color_7;
                        break;

                    case TypDaliItemGroup.OEL:
                        result.status = TypeStringObjcetState.Color_8;
                        break;

                    case TypDaliItemGroup.Unknown:
                    case TypDaliItemGroup.UnknownCommand:
                        result.status = TypeStringObjcetState.Color_9;
                        break;
                }
            }

            return result;
        }

        public override string ToString()
        {
            // Only Name matters for the lookup, so a new descriptor is built just for the data
            // column. The result is the group name, " 0x" and the data text, or just the group
            // name when that text is null.
            StringObject dataText = GetDataItemStringObject(new DataItemDiscriptor("data"));
            if (dataText != null) return group.ToString() + " 0x" + dataText.text;
            else return group.ToString();
        }

        /// <summary>
        /// In Bytes
        /// </summary>
        public static int ItemLength
        {
            get
            {
                // The first call builds the record for a default item and caches its length. Every
                // field has a fixed hex width (8 for uint, int and enum values, 2 for bytes and
                // flags, 4 for cmdValue, 16 for the time) plus two braces, giving 118 characters.
                if (length == 0)
                {
                    DaliItem item = new DaliItem();
                    StringBuilder Buffer = new StringBuilder("{");
                    Buffer.Append(item.number.ToString("X8"));
                    Buffer.Append(item.time.ToString("X8"));
                    Buffer.Append(item.delta.ToString("X2"));
                    Buffer.Append(item.port.ToString("X2"));
                    Buffer.Append(((int)item.group).ToString("X8"));
                    Buffer.Append(((int)item.type).ToString("X8"));
                    Buffer.Append(item.highByte.ToString("X2"));
                    Buffer.Append(item.lowByte.ToString("X2"));
                    Buffer.Append(item.thirdByte.ToString("X2"));
                    Buffer.Append(((byte)(item.vendorBit == true ? 1 : 0)).ToString("X2"));
                    Buffer.Append(item.reply.ToString("X2"));
                    Buffer.Append(((byte)(item.replyTimeout == true ? 1 : 0)).ToString("X2"));
                    Buffer.Append(((byte)(item.replyError == true ? 1 : 0)).ToString("X2"));
                    Buffer.Append(item.bitSize.ToString("X2"));
                    Buffer.Append(item.data.ToString("X8"));
                    Buffer.Append(((byte)(item.stopBit == true ? 1 : 0)).ToString("X2"));
                    Buffer.Append(((byte)(item.self == true ? 1 : 0)).ToString("X2"));
                    Buffer.Append(((int)item.twice).ToString("X8"));
                    Buffer.Append(((byte)(item.trigger == true ? 1 : 0)).ToString("X2"));
                    Buffer.Append(((int)item.cmdNr).ToString("X8"));
                    Buffer.Append(((int)item.cmdAdressTyp).ToString("X8"));
                    Buffer.Append(item.cmdAdressValue.ToString("X2"));
                    Buffer.Append(item.cmdValue.ToString("X4"));
                    Buffer.Append(item.cmdDeviceType.ToString("X2"));
                    Buffer.Append(item.channel.ToString("X2"));
                    Buffer.Append(item.absoluteTime.ToBinary().ToString("X16"));

                    Buffer.Append("}");
                    // Because every width is fixed, this length holds for every item, not just the
                    // default one.
                    length = Buffer.Length;
                }
                return length;
            }
        }

        public String ToStringSerialise()
        {
            StringBuilder Buffer = new StringBuilder("{");

            // Fields are written in a fixed order and width that ParseSerialise reads back
            // position by position. A field added or resized here must also change there and in
            // ItemLength.
            Buffer.Append(number.ToString("X8"));
            Buffer.Append(time.ToString("X8"));
            Buffer.Append(delta.ToString("X2"));
            Buffer.Append(port.ToString("X2"));
            // Enum values are written as 32-bit numbers with eight hex digits. Negative values
            // come out in two's complement, so the width stays eight.
            Buffer.Append(((int)group).ToString("X8"));
            Buffer.Append(((int)type).ToString("X8"));
            Buffer.Append(highByte.ToString("X2"));
            Buffer.Append(lowByte.ToString("X2"));
            Buffer.Append(thirdByte.ToString("X2"));
            // Each bool is written as one byte, 01 or 00.
            Buffer.Append(((byte)(vendorBit == true ? 1 : 0)).ToString("X2"));
            Buffer.Append(reply.ToString("X2"));
            Buffer.Append(((byte)(replyTimeout == true ? 1 : 0)).ToString("X2"));
            Buffer.Append(((byte)(replyError == true ? 1 : 0)).ToString("X2"));
            Buffer.Append(bitSize.ToString("X2"));
            Buffer.Append(data.ToString("X8"));
            Buffer.Append(((byte)(stopBit == true ? 1 : 0)).ToString("X2"));
            Buffer.Append(((byte)(self == true ? 1 : 0)).ToString("X2"));
            Buffer.Append(((int)twice).ToString("X8"));
            Buffer.Append(((byte)(trigger == true ? 1 : 0)).ToString("X2"));
            Buffer.Append(((int)cmdNr).ToString("X8"));
            Buffer.Append(((int)cmdAdressTyp).ToString("X8"));
            Buffer.Append(cmdAdressValue.ToString("X2"));
            // The short is written with four hex digits. For example, -2 becomes FFFE, which keeps
            // the record at its fixed width.
            Buffer.Append(cmdValue.ToString("X4"));
            Buffer.Append(cmdDeviceType.ToString("X2"));
            Buffer.Append(channel.ToString("X2"));
            // ToBinary keeps the DateTime kind together with the ticks. DateTime.MinValue is
            // written as sixteen zeros.
            Buffer.Append(absoluteTime.ToBinary().ToString("X16"));

            Buffer.Append("}");

            return Buffer.ToString();
        }

        public static DaliItem ParseSerialise(String s)
        {
            // Strings shorter than the record are rejected. Characters after the 118th are
            // ignored, so a longer string is accepted if its first 118 characters form a record.
            if (s.Length < DaliItem.ItemLength) return null;

            // The braces at both ends are the only structure check before parsing.
            if (s[0] != '{' || s[DaliItem.ItemLength - 1] != '}')
            {
                return null;
            }

            DaliItem item = new DaliItem();
            try
            {
                String substring;
                // index starts after the opening brace and advances by each field's width in the
                // same order ToStringSerialise writes them.
                int index = 1;

                substring = s.Substring(index, 8);
                index += substring.Length;
                item.number = uint.Parse(substring, NumberStyles.HexNumber);

                substring = s.Substring(index, 8);
                index += substring.Length;
                item.time = uint.Parse(substring, NumberStyles.HexNumber);

                substring = s.Substring(index, 2);
                index += substring.Length;
                item.delta = byte.Parse(substring, NumberStyles.HexNumber);

                substring = s.Substring(index, 2);
                index += substring.Length;
                item.port = byte.Parse(substring, NumberStyles.HexNumber);

                substring = s.Substring(index, 8);
                index += substring.Length;
                // The group value is cut to its low byte before the cast. Only enum values from 0
                // to 255 round-trip.
                item.group = (TypDaliItemGroup)((byte)int.Parse(substring, NumberStyles.HexNumber));

                substring = s.Substring(index, 8);
                index += substring.Length;
                // The type value is cut to its low byte in the same way as group.
                item.type = (TypDaliItemTyp)((byte)int.Parse(substring, NumberStyles.HexNumber));

                substring = s.Substring(index, 2);
                index += substring.Length;
                item.highByte = byte.Parse(substring, NumberStyles.HexNumber);

                substring = s.Substring(index, 2);
                index += substring.Length;
                item.lowByte = byte.Parse(substring, NumberStyles.HexNumber);

                substring = s.Substring(index, 2);
                index += substring.Length;
                item.thirdByte = byte.Parse(substring, NumberStyles.HexNumber);

                substring = s.Substring(index, 2);
                index += substring.Length;
                // Any non-zero byte reads back as true, not only 01.
                item.vendorBit = (byte.Parse(substring, NumberStyles.HexNumber) != 0 ? true : false);

                substring = s.Substring(index, 2);
                index += substring.Length;
                item.reply = byte.Parse(substring, NumberStyles.HexNumber);

                substring = s.Substring(index, 2);
                index += substring.Length;
                item.replyTimeout = (byte.Parse(substring, NumberStyles.HexNumber) != 0 ? true : false);

                substring = s.Substring(index, 2);
                index += substring.Length;
                item.replyError = (byte.Parse(substring, NumberStyles.HexNumber) != 0 ? true : false);

                substring = s.Substring(index, 2);
                index += substring.Length;
                item.bitSize = byte.Parse(substring, NumberStyles.HexNumber);

                substring = s.Substring(index, 8);
                index += substring.Length;
                item.data = uint.Parse(substring, NumberStyles.HexNumber);

                substring = s.Substring(index, 2);
                index += substring.Length;
                item.stopBit = (byte.Parse(substring, NumberStyles.HexNumber) != 0 ? true : false);

                substring = s.Substring(index, 2);
                index += substring.Length;
                item.self = (byte.Parse(substring, NumberStyles.HexNumber) != 0 ? true : false);

                substring = s.Substring(index, 8);
                index += substring.Length;
                // twice, cmdNr and cmdAdressTyp are cast from the full 32-bit value, without the
                // byte cut used for group and type.
                item.twice = (TypeTwice)int.Parse(substring, NumberStyles.HexNumber);

                substring = s.Substring(index, 2);
                index += substring.Length;
                item.trigger = (byte.Parse(substring, NumberStyles.HexNumber) != 0 ? true : false);

                substring = s.Substring(index, 8);
                index += substring.Length;
                item.cmdNr = (TypeCmdNr)int.Parse(substring, NumberStyles.HexNumber);

                substring = s.Substring(index, 8);
                index += substring.Length;
                item.cmdAdressTyp = (TypCmdAdress)int.Parse(substring, NumberStyles.HexNumber);

                substring = s.Substring(index, 2);
                index += substring.Length;
                item.cmdAdressValue = byte.Parse(substring, NumberStyles.HexNumber);

                substring = s.Substring(index, 4);
                index += substring.Length;
                // Hex parsing of a signed type takes four digits as two's complement, so FFFE
                // reads back as -2. This mirrors how the value was written.
                item.cmdValue = short.Parse(substring, NumberStyles.HexNumber);

                substring = s.Substring(index, 2);
                index += substring.Length;
                item.cmdDeviceType = byte.Parse(substring, NumberStyles.HexNumber);

                substring = s.Substring(index, 2);
                index += substring.Length;
                item.channel = byte.Parse(substring, NumberStyles.HexNumber);

                substring = s.Substring(index, 16);
                index += substring.Length;
                // FromBinary restores both the ticks and the kind that ToBinary packed.
                item.absoluteTime = DateTime.FromBinary(long.Parse(substring, NumberStyles.HexNumber));
            }
            catch
            {
                // Any failing field, such as a non-hex character, rejects the whole record instead
                // of returning a partly filled item.
                return null;
            }

            return item;
        }

        /// <summary>
        /// Bestimmt aus den highByte, lowByte und thirdByte die einen Code cmdNr
        /// </summary>
        public void DailAnalyse()
        {           
            // cmdNr and cmdDeviceType must be final before the description lookup. The lookup's
            // result drives the query, twice and reply-format handling.
            DailGetCmdNr();
            descriptionItem = DaliItemDescriptionCenter.GetDescription(cmdNr, cmdDeviceType);
        }

        /// <summary>
        /// Bestimmt den Code
        /// </summary>
        private void DailGetCmdNr()
        {
            // Error is the result whenever no interpreter below matches the bytes.
            cmdNr = TypeCmdNr.Error;

            // cmdAdressTyp starts as Nothing. SetCmdAdressTyp sets it only for the three frame
            // types below, and every other type keeps Nothing.
            cmdAdressTyp = TypCmdAdress.All;
            cmdAdressTyp = TypCmdAdress.Nothing;
            
            switch (type)
            {
                case TypDaliItemTyp.Syrovio:
                    // The address kind must be known before the interpreter runs, because each
                    // interpreter first branches on whether all devices are addressed.
                    SetCmdAdressTyp();
                    DaliInterpreterSyrovio();
                    break;

                case TypDaliItemTyp.TwoByte:
                    SetCmdAdressTyp();
                    // Frames addressing all devices are decoded from highByte alone. For other
                    // frames, bit 0 of highByte separates direct level frames from command frames.
                    if (cmdAdressTyp == TypCmdAdress.All) DaliInterpreterTwoByteHighByte(); else
                    {
                        if ((highByte & 1) == 0)
                        {
                            // With bit 0 clear, lowByte is the level itself. For example, highByte
                            // 0x02 and lowByte 0x80 give a level of 128 for address 1.
                            cmdNr = TypeCmdNr.Cmd_ArcPower;
                            cmdValue = lowByte;
                        }
                        else
                        {
                            // With bit 0 set, lowByte is the command number. For example, highByte
                            // 0x01 and lowByte 0x05 give command number 5 for address 0.
                            DaliInterpreterTwoByteLowByte();
                        }
                    }
                    break;

                case TypDaliItemTyp.ThreeByte:
                    SetCmdAdressTyp();
                    // Three-byte frames addressing all devices are decoded from highByte, with the
                    // value taken from thirdByte.
                    if (cmdAdressTyp == TypCmdAdress.All) DaliInterpreterThreeByteInputDeviceHighByte(); else
                    {
                        if ((highByte & 1) == 0)
                        {
                            // With bit 0 clear, the frame is a coupler signal carrying its value
                            // in thirdByte. The item moves to the Signal group, which changes its
                            // columns and its color to Color_7.
                            cmdNr = TypeCmdNr.Cmd_CouplerSignal;
                            cmdValue = thirdByte;

                            if ((lowByte & 128) == 0) // DT6 (128) im LowByte gestezt, DT8 (0)
                            {
                                // With bit 7 of lowByte clear, the whole lowByte becomes the
                                // channel. For example, 9 shows as channel 9.
                                channel = lowByte; // DT6 (ergibt im Monitor: "009..127-y")                              
                            }
                            else
                            {
                                channel = 0; // DT8 (ergibt im Monitor: "008-mx")
                            }
                             group = TypDaliItemGroup.Signal;
                        }
                        else
                        {                               
                                // lowByte 192 means thirdByte carries the command number. Other
                                // lowByte values are themselves the command.
                                if (lowByte == 192)
                                {
                                    DaliInterpreterThreeByteInputDeviceThirdByte();
                                }
                                else
                                {
                                    DaliInterpreterThreeByteInputDeviceLowByte();
                                }
                        }
                    }
                    break;

                default:
                    // Every other item type gets Cmd_Unknown. SetCmdAdressTyp is not called for
                    // them, so their address kind stays Nothing.
                    cmdNr = TypeCmdNr.Cmd_Unknown;
                    break;
            }
        }

         /// <summary>
        /// Bestimmt TypCmdAdress
        /// </summary>
        private void SetCmdAdressTyp()
        {
            // Masking with 224 keeps bits 7 to 5. The result lies in 160 to 192 only for bit
            // patterns 101 and 110, so 161 (0xA1) and 199 (0xC7) address all devices.
            if ((highByte & 224) >= 160 && (highByte & 224) <= 192)
            { //Empfänger adressiert alle im Bus befindlichen Empfänger
                cmdAdressTyp = TypCmdAdress.All;
            }
            else if (highByte == 254 || highByte == 255)
            {// Broadcast alle im Bus
                // 254 and 255 have bits 111 at the top, so they fail the first test and are caught
                // here as broadcast.
                cmdAdressTyp = TypCmdAdress.Broadcast;
            }
            else
            {
                // Bits 1 to 6 hold the number. For example, highByte 0x85 gives (0x85 & 126) >> 1
                // = 2.
                byte value = (byte)((highByte & 126) >> 1);

                if ((highByte & 128) == 0)
                {// ist adressiert
                    // With bit 7 clear, the number is an individual address from 0 to 63.
                    cmdAdressTyp = TypCmdAdress.Address;
                    cmdAdressValue = value;
                }
                else
                {// ist eine gruppe
                    // With bit 7 set, only numbers 0 to 15 are groups. A larger number returns
                    // early and leaves cmdAdressTyp as Nothing, so interpreters treat the frame as
                    // not addressing all devices.
                    if (value > 15)
                    {
                        return;
                    }

                    cmdAdressTyp = TypCmdAdress.Group;
                    cmdAdressValue = value;
                }
            }
        }

        /// <summary>
        /// High Byte ist 2 also 16 bit lang;
        /// </summary>
        protected void DaliInterpreterTwoByteHighByte()
        {
            // Only the odd highByte values below are recognised. Any other value leaves cmdNr at
            // Error from DailGetCmdNr. For example, 0xA3 with lowByte 0x80 gives Cmd_257 with
            // value 128.
            switch (highByte) 
            {				    
		        // suche in einem bereich von 0000 0000 (256) bis 0111 1111 (383)
		        case 161:	// 1010 0001 (256)
                    cmdNr = TypeCmdNr.Cmd_256;
                    break;

                // setzt die Lichtstaerke der aktuell ausgewählten Leuchter (ausser Off).
                case 163:	// 1010 0011 (dimmen)
                    cmdNr = TypeCmdNr.Cmd_257;
                    cmdValue = lowByte;
                    break;

		        // Speicherung der konfiguration, gruppenupdate, CW-Befehle und stimulusmode
		        case 165:	// 1010 0101		    
                    // lowByte 0 and 255 have their own codes. Otherwise the byte must have bit 0
                    // set and bit 7 clear to count as an address, and every other pattern is
                    // Invalid.
                    if (lowByte == 0)
                    {
                        cmdNr = TypeCmdNr.Cmd_258;
                    } else if (lowByte == 255)
                    {
                        cmdNr = TypeCmdNr.Cmd_258_UnAddress;
                    }
                    else if ((lowByte & 129) == 1)
                    {
                        // The address is stored in its raw form here, not shifted. An address
                        // value format is what halves it later in the value column.
                        cmdNr = TypeCmdNr.Cmd_258_Address;
                        cmdValue = lowByte;
                    }
                    else cmdNr = TypeCmdNr.Cmd_258_Invalid;
		            break;

		        // Verschiedene -> z.B. Gruppenkonfiguration abfragen
                case 167: // Reset / Select   
                    cmdNr = TypeCmdNr.Cmd_259;
                    break;

		        // Abfrage eines Wertes aus dem Speicher des Leuchtmittelgeraet
		        case 169:  // Query   
                    cmdNr = TypeCmdNr.Cmd_260;
                    break;

		        // Testen das symplizierte Leuchtmittelgeraet
		        case 171: // Test   
                
                    cmdNr = TypeCmdNr.Cmd_261;
                    break;

		        // setzt an allen aktiven Leuchtmittelergeraeten die Lichtstärke von dessen maximal konfigurierten Wert auf den gleichen von im lowBite hinterlegten Vertwenn
		        case 177:	            
                    cmdNr = TypeCmdNr.Cmd_264;
                    cmdValue = lowByte;
                    break;

		        // setzt an allen aktiven rstaerke von dessen maximal konfigurierten Wert auf den gleichen von im lowBite hinterlegten Ver
		        case 179: // go to extended fade time               
                    cmdNr = TypeCmdNr.Cmd_265;
                    cmdValue = lowByte;
                    break;

                    // von 0 bis 48(max) zaehlen
		        case 181: // (sequenz) step up
                    cmdNr = TypeCmdNr.Cmd_266;
                    cmdValue = lowByte;
                    break;

		        // von 48 bis 0 zaehlen
		        case 183: // (sequenz) step down
                    cmdNr = TypeCmdNr.Cmd_267;
                    cmdValue = lowByte;
                    break;

		        // set the maximum level
		        case 185:	// recall max-Level             
                    cmdNr = TypeCmdNr.Cmd_268;
                    // 255 is kept as is, and other values are halved. For example, lowByte 0x0B
                    // gives 5.
                    if (lowByte == 255) cmdValue = lowByte; else {
                        cmdValue = (byte)(lowByte >> 1);
                    }
		            break;

		        // recall min-level
                case 187:
                    cmdNr = TypeCmdNr.Cmd_269;
                    break;

		        // (gruppenweise) derjenige Leucher einschalten welcher als letzter aus dem Netz ausgeschaltet wurde und umgekehrt
		        case 189:	// off and recall on            
                    cmdNr = TypeCmdNr.Cmd_270;
                    break;

		        // dasselbe wie bei 161
		        case 193:      		    
                    cmdNr = TypeCmdNr.Cmd_272;
                    cmdValue = lowByte;
		            break;

		        // dasselbe wie bei 162
		        case 195: // set scene
                    cmdNr = TypeCmdNr.Cmd_273;
                    cmdValue = lowByte;
		            break;

		        // reset scene
		        case 197:    
                    cmdNr = TypeCmdNr.Cmd_274;
                    cmdValue = lowByte;
		            break;

                //set group
                case 199:
                    cmdNr = TypeCmdNr.Cmd_275;
                    cmdValue = lowByte;
                    break;
            }
        }

        protected void DaliInterpreterTwoByteLowByte()
        {
            try
            {             
                // The command number is the numeric value of lowByte, so the TypeCmdNr member with
                // that value is chosen. For example, 5 gives value 5.
                cmdNr = (TypeCmdNr)lowByte;                
            }
            catch // kein bekanter cmd
            {
                cmdNr = TypeCmdNr.Nothing;
            }
        }

        /// <summary>
        /// High Byte ist 2 also 16 bit lang;
        /// </summary>
        protected void DaliInterpreterThreeByteInputDeviceHighByte()
        {
            // These cases mirror the two-byte table but take their values from thirdByte. They use
            // the C10 codes, and 193 has no counterpart here.
            switch (highByte) 
            {				    
		        // suche in einem bereich von 0000 0000 (256) bis 0111 1111 (383)
		        case 161:	// 1010 0001 (256)
                    cmdNr = TypeCmdNr.Cmd_C10256;
                    break;

                // setzt die Lichtstaerke der aktuell ausgewählten Leuchter (ausser Off).
                case 163:	// 1010 0011 (dimmen)
                    cmdNr = TypeCmdNr.Cmd_C10257;
                    cmdValue = thirdByte;
                    break;

		        // Speicherung der konfiguration, gruppenupdate, CW-Befehle und stimulusmode
		        case 165:	// 1010 0101		    
                    cmdNr = TypeCmdNr.Cmd_C10258;
                    break;

		        // Verschiedene -> z.B. Gruppenkonfiguration abfragen
                case 167: // Reset / Select   
                    cmdNr = TypeCmdNr.Cmd_C10259;
                    break;

		        // Abfrage eines Wertes aus dem Speicher des Leuchtmittelgeraet
		        case 169:  // Query   
                    cmdNr = TypeCmdNr.Cmd_C10260;
                    break;

		        // Testen das symplizierte Leuchtmittelgeraet
		        case 171: // Test   
                    cmdNr = TypeCmdNr.Cmd_C10261; 
                    break;

		        // setzt an allen aktiven Leuchtmittelergeraeten die Lichtstärke von dessen maximal konfigurierten Wert auf den gleichen von im lowBite hinterlegten Vertwenn
		        case 177:	            
                    cmdNr = TypeCmdNr.Cmd_C10264;
                    cmdValue = thirdByte;
                    break;

		        // setzt an allen aktiven rstaerke von dessen maximal konfigurierten Wert auf den gleichen von im lowBite hinterlegten Ver
		        case 179: // go to extended fade time               
                    cmdNr = TypeCmdNr.Cmd_C10265;
                    cmdValue = thirdByte;
                    break;

                    // von 0 bis 48(max) zaehlen
		        case 181: // (sequenz) step up
                    cmdNr = TypeCmdNr.Cmd_C10266;
                    cmdValue = thirdByte;
                    break;

		        // von 48 bis 0 zaehlen
		        case 183: // (sequenz) step down
                    cmdNr = TypeCmdNr.Cmd_C10267;
                    // 255 is kept, and other values are halved, the same as for the recall
                    // max-level case below.
                    if (thirdByte == 255) cmdValue = thirdByte; else {
                        cmdValue = (byte)(thirdByte >> 1);
                    }
                    break;

		        // set the maximum level
		        case 185:	// recall max-Level             
                    cmdNr = TypeCmdNr.Cmd_C10268;
                    if (thirdByte == 255) cmdValue = thirdByte; else {
                        cmdValue = (byte)(thirdByte >> 1);
                    }
		            break;

		        // recall min-level
                case 187:	                
                    cmdNr = TypeCmdNr.Cmd_C10269;
                    break;

		        // (gruppenweise) derjenige Leucher einschalten welcher als letzter aus dem Netz ausgeschaltet wurde und umgekehrt
		        case 189:	// off and recall on            
                    cmdNr = TypeCmdNr.Cmd_C10270;
                    break;

		        // dasselbe wie bei 162
		        case 195: // set scene
                    cmdNr = TypeCmdNr.Cmd_C10273;
                    cmdValue = thirdByte;
                    break;

		        // reset scene
		        case 197:    
                    cmdNr = TypeCmdNr.Cmd_C10274;
                    cmdValue = thirdByte;
		            break;

                // set group
                case 199:     
                    cmdNr = TypeCmdNr.Cmd_C10275;
                    cmdValue = thirdByte;
                    break;
            }
        }

        protected void DaliInterpreterThreeByteInputDeviceThirdByte()
        {
            try 
            {
                // The command number is offset by 10000, so thirdByte 5 gives TypeCmdNr value
                // 10005.
                cmdNr = (TypeCmdNr)(thirdByte + 10000);              
            }
            catch // kein bekanter cmd
            {
                cmdNr = TypeCmdNr.Nothing;
            }
        }

         /// <summary>
         /// nach 192 kommt 193 bis 209
         /// </summary>
        protected void DaliInterpreterThreeByteInputDeviceLowByte()
        {
            // lowByte 193 to 209 map in sequence onto Cmd_C11001 to Cmd_C11017.
            switch (lowByte) 
            {				    
                case 193:
                    cmdNr = TypeCmdNr.Cmd_C11001;
                    break;
                case 194:
                    cmdNr = TypeCmdNr.Cmd_C11002;
                    break;
                case 195:
                    cmdNr = TypeCmdNr.Cmd_C11003;
                    break;

                case 196:
                    cmdNr = TypeCmdNr.Cmd_C11004;
                    break;
                case 197:
                    cmdNr = TypeCmdNr.Cmd_C11005;
                    break;
                case 198:
                    cmdNr = TypeCmdNr.Cmd_C11006;
                    break;
                case 199:
                    cmdNr = TypeCmdNr.Cmd_C11007;
                    break;

                case 200:
                    cmdNr = TypeCmdNr.Cmd_C11008;
                    break;
                case 201:
                    cmdNr = TypeCmdNr.Cmd_C11009;
                    break;
                case 202:
                    cmdNr = TypeCmdNr.Cmd_C11010;
                    break;
                case 203:
                    cmdNr = TypeCmdNr.Cmd_C11011;
                    break;

                case 204:
                    cmdNr = TypeCmdNr.Cmd_C11012;
                    break;
                case 205:
                    cmdNr = TypeCmdNr.Cmd_C11013;
                    break;
                case 206:
                    cmdNr = TypeCmdNr.Cmd_C11014;
                    break;
                case 207:
                    cmdNr = TypeCmdNr.Cmd_C11015;
                    break;
                case 208:
                    cmdNr = TypeCmdNr.Cmd_C11016;
                    break;
                case 209:
                    cmdNr = TypeCmdNr.Cmd_C11017;
                    break;

                default:
                    // An unlisted lowByte returns before the channel assignment, so cmdNr stays
                    // Error and channel keeps its previous value.
                    return;                                    
            }
             // For a recognised command, thirdByte becomes the channel, as for coupler signals.
             channel = thirdByte;
        }

        /// <summary>
        /// Der Code der Syrovio-Befehle
        /// </summary>
        protected void DaliInterpreterSyrovio()
        {
            // vendorBit comes from a non-zero third byte in the constructor. It selects the second
            // Syrovio command set.
            if (vendorBit)
            {
                // Frames addressing all devices are decoded from highByte. 161, 163 and 165 carry
                // their value in lowByte, and other values leave cmdNr at Error.
                if (cmdAdressTyp == TypCmdAdress.All) 
                {
                    switch (highByte)
                    { 
                        // step down and return to start level after time-out
                        case 161: 
                            cmdNr = TypeCmdNr.CmdO_1256;
                            cmdValue = lowByte; 
                            break;

                        // slow step up
                        case 163:
                            cmdNr = TypeCmdNr.CmdO_1257;
                            cmdValue = lowByte; 
                            break;

                        // fast step down
                        case 165:
                            cmdNr = TypeCmdNr.CmdO_1258;
                            cmdValue = lowByte; 
                            break;
                    }
                } else
                {
                    // Only frames with bit 0 of highByte set are decoded in this set. With bit 0
                    // clear, cmdNr stays Error.
                    if ((highByte & 1) == 1) // <--- hier sind die sonderbefehle aufgelistet
                    {
                        switch (lowByte)
                        { 
                            // unlimited mixed color => CmdAdress.Tuning=100 brightness changeable                                                        
                            case 0:
                                cmdNr = TypeCmdNr.CmdO_1000;
                                break;

                            // addressable mixed color (DALI LED color type according to DT8).
                            // => CmdAdress.Tuning=200. Brightness NOT changeable.
                            case 1:
                                cmdNr = TypeCmdNr.CmdO_1001;
                                break;

                            // dimming mixed color.
                            // => CmdAdress.Tuning=200. brightness changeable
                            case 2:
                                cmdNr = TypeCmdNr.CmdO_1002;
                                break;

                            // fixed mixed color (DALI LED color type according to DT8)
                            // => CmdAdress.Tuning=200. Brightness NOT changeable
                            case 3:
                                cmdNr = TypeCmdNr.CmdO_1003;
                                break;

                            // fixed mono color
                            // => CmdAdress.Tuning=0. Brightness NOT changeable
                            case 4:
                                cmdNr = TypeCmdNr.CmdO_1004;
                                break;

                            // limited, continuous mixed color
                            // => CmdAdress.Tuning=50. brightness changeable
                            case 5:
                                cmdNr = TypeCmdNr.CmdO_1005;
                                break;

                            // mixed changing color on coupler
                            // => CmdAdress.Tuning=150. brightness changeable
                            case 6:
                                cmdNr = TypeCmdNr.CmdO_1006;
                                break;

                            // programmable mixed color.
                            // => CmdAdress.Tuning=250. brightness changeable
                            case 7:
                                cmdNr = TypeCmdNr.CmdO_1007;
                                break;

                            // simple mixed color.
                            // => CmdAdress.Tuning=255. brightness changeable
                            case 8:
                                cmdNr = TypeCmdNr.CmdO_1008;
                                break;

                            // first start
                            case 16:   
                                cmdNr= TypeCmdNr.CmdO_1016;							
                                break;

                            // has error
                            case 32:     
                                cmdNr = TypeCmdNr.CmdO_1032;
                                break;

                            // lowByte 9 to 15 are accepted but set no command, so cmdNr stays
                            // Error. The same holds for values not listed, such as 17.
                            case 9:                                
                                break;
                            case 10:                                
                                break;
                            case 11:                                
                                break;
                            case 12:                                
                                break;
                            case 13:                                
                                break;
                            case 14:                                
                                break;
                            case 15:                                
                                break;
                        }				           				
                    }
                }
            }
            else
            {                
                // Without the vendor flag, frames addressing all devices map the odd highByte
                // values from 161 to 177, each with lowByte as the value.
                if (cmdAdressTyp == TypCmdAdress.All) 
                {
                    switch (highByte) 
                    {
                        // suche in einem bereich von 0000 0000 (256) bis 0111 1111 (383)		           
                        case 161:	
                            cmdNr = TypeCmdNr.CmdO_256;
                            cmdValue = lowByte;
                            break;

                        // setzt die Lichtstaerke der aktuell ausgewählten Leuchter (ausser Off).   
                        case 163: 
                            cmdNr = TypeCmdNr.CmdO_257;
                            cmdValue = lowByte;
                            break;

                        // Speicherung der konfiguration, gruppenupdate, CW-Befehle und stimulusmode        
                        case 165:	
                            cmdNr = TypeCmdNr.CmdO_258;
                            cmdValue = lowByte;
                            break;

                        // Verschiedene -> z.B. Gruppenkonfiguration abfragen
                        case 167: // Reset / Select   
                            cmdNr = TypeCmdNr.CmdO_259;
                            cmdValue = lowByte;
                            break;

                        // Abfrage eines Wertes aus dem Speicher des Leuchtmittelgeraet
                        case 169:  // Query   
                            cmdNr = TypeCmdNr.CmdO_260;
                            cmdValue = lowByte;
                            break;

                        // Testen das symplizierte Leuchtmittelgeraet
                        case 171: // Test   
                            cmdNr = TypeCmdNr.CmdO_261;
                            cmdValue = lowByte;
                            break;

                        // nur für suche und addressierung
                        case 173:
                            cmdNr = TypeCmdNr.CmdO_262;
                            cmdValue = lowByte;
                            break;

                        // nur für suche und addressierung
                        case 175:
                            cmdNr = TypeCmdNr.CmdO_263;
                            cmdValue = lowByte;
                            break;                       

                        // setzt an allen aktiven Leuchtmittelergeraeten die Lichtstärke von dessen maximal konfigurierten Wert auf den gleichen von im lowBite hinterlegten Vertwenn            
                        case 177:	                        
                            cmdNr = TypeCmdNr.CmdO_264;
                            // 255 is kept, and other values are halved. For example, 0x0B gives 5.
                            if (lowByte == 255) cmdValue = lowByte; else {
                            cmdValue = (byte)(lowByte >> 1);
                            }
                            break;
                    }				    
                }
                else
                {               
                    // With bit 0 clear, only five lowByte values set a command. 78, 80 and 81 are
                    // accepted without setting one, and all other values leave cmdNr at Error.
                    if ((highByte & 1) == 0)
                    {  
                        switch (lowByte)
                        { 
                            case 79:
                                cmdNr = TypeCmdNr.CmdO_Init_O;
                                break;

                            case 83:
                                cmdNr = TypeCmdNr.CmdO_Init_S;
                                break;

                            case 82:
                                cmdNr = TypeCmdNr.CmdO_Init_R;
                                break;

                            case 65:
                                cmdNr = TypeCmdNr.CmdO_Init_A;
                                break;

                            case 77:
                                cmdNr = TypeCmdNr.CmdO_Init_M;
                                break;

                            case 78:                         
                                break;

                            case 80:
                                break;

                            case 81:
                                break;
                        }
                    }
                    else
                    { 
                        // With bit 0 set, lowByte 1 to 6 and 8 to 16 map onto the matching CmdO
                        // codes. lowByte 7 and values above 16 leave cmdNr at Error.
                        switch (lowByte) 
                        {
                            // wirkt erst wenn Select gestartet wird
                            case 1:
                                cmdNr = TypeCmdNr.CmdO_1;
                                break;
                            case 2:
                                cmdNr = TypeCmdNr.CmdO_2;
                                break;
                            case 3:
                                cmdNr = TypeCmdNr.CmdO_3;
                                break;
                            case 4:
                                cmdNr = TypeCmdNr.CmdO_4;
                                break;
                            // dimmen only on red
                            case 5:
                                cmdNr = TypeCmdNr.CmdO_5;
                                break;
                            // dimmen only on green
                            case 6:
                                cmdNr = TypeCmdNr.CmdO_6;
                                break;
                            // dimmen only on blue
                            case 8:
                                cmdNr = TypeCmdNr.CmdO_8;
                                break;
                            case 9:
                                cmdNr = TypeCmdNr.CmdO_9;
                                break;

                            // set dimming mode ALL
                            case 10:
                                cmdNr = TypeCmdNr.CmdO_10;
                                break;

                            // set dimming mode OR
                            case 11:
                                cmdNr = TypeCmdNr.CmdO_11;
                                break;

                            // set dimming mode alternating ON
                            case 12:
                                cmdNr = TypeCmdNr.CmdO_12;
                                break;

                            // mode manual 
                            case 13:
                                cmdNr = TypeCmdNr.CmdO_13;
                                break;
                            case 14:
                                cmdNr = TypeCmdNr.CmdO_14;
                                break;

                            // dimm only on white
                            case 15:
                                cmdNr = TypeCmdNr.CmdO_15;
                                break;

                            // first start
                            case 16:
                                cmdNr = TypeCmdNr.CmdO_16;
                                break;
                        }
                    }
                }
            }
        }
    }
}
