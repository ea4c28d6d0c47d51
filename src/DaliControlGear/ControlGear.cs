/*
 * Models one DALI control gear as a tree element whose values are ValidByte and ValidBool data
 * items, each built in Init against a static descriptor list that InitClass creates once for all
 * instances. Values reach it three ways: ScanStep sends query sequences for one named item and
 * SetScanStepResult stores the replies; GetDaliItem replays observed bus commands and replies onto
 * the stored state; and ReadXmlElement restores child elements from a project file. SendMessage
 * turns item changes into combined notifications and sends nothing while blockChangeMessage is
 * set. GetDataItemStringObject, CaptureValueRange, ToString and FillReportData turn the stored
 * values into text, reading identity data either from the qti element or from memory bank 0
 * depending on version.
 */
using System;
using System.Text;

using DaliCommunication;
using Common;

namespace DaliControlGear
{
   /// <summary>
   /// Inherits its element tree and the dataItems collection from ElementDataItems; Init adds the
   /// memory bank, the qti element and the eight device-type children as sub-elements and registers
   /// every value below as a data item.
   /// </summary>
   public class ControlGear : ElementDataItems
   {
      #region interface

      /// <summary>
      /// Port number on the DALI unit; DaliPort uses it as the key into the port container, and
      /// ScanStep skips this gear when it differs from the scan manager's port.
      /// </summary>
      public ValidByte port;
      /// <summary>
      /// Short address on the bus; 255 means no address ("MASK"). Init starts it at 255, and
      /// SetInvalid never clears it, so the gear keeps its identity when everything else is
      /// cleared.
      /// </summary>
      public ValidByte shortAddress;

      /// <summary>
      /// Sixteen group memberships indexed 0 to 15; the slots are filled in Init, so the array
      /// holds nulls until Init has run.
      /// </summary>
      public ValidBool[] groups = new ValidBool[16];

      /// <summary>
      /// Current arc level; Init starts it at 254, and GetDaliItem updates it from level commands,
      /// scene recalls and replies.
      /// </summary>
      public ValidByte level;

      /// <summary>
      /// The physical minimum is only read from gear (scan or reply) and serves as the floor for
      /// levelMin under simulateBehavior and in ResetCommand.
      /// </summary>
      public ValidByte levelPhysMin;
      public ValidByte levelMin;
      public ValidByte levelMax;
      public ValidByte levelPowerOn;
      public ValidByte levelSysFailure;

      /// <summary>
      /// Sixteen scene levels; 255 is what GetDaliItem and ResetCommand write for a removed scene,
      /// while Init starts every scene at 254.
      /// </summary>
      public ValidByte[] scenes = new ValidByte[16];

      /// <summary>
      /// fadeTime and fadeRate come from one packed reply: the high four bits are fadeTime and the
      /// low four bits are fadeRate.
      /// </summary>
      public ValidByte fadeTime;
      public ValidByte fadeRate;

      /// <summary>
      /// Raw status byte; with the analyseStatusByte option its bits are also split into the single
      /// flags below when a status reply is seen.
      /// </summary>
      public ValidByte status;

      public ValidBool controlGear;
      public ValidBool lampFailure;
      public ValidBool lampPowerOn;
      public ValidBool limitError;
      public ValidBool resetState;

      public ValidBool missingShortAddress;
      public ValidBool powerFailure;

      /// <summary>
      /// The version value decides where identity data lives: 0 means the qti element holds it, any
      /// other valid value means memory bank 0 holds it.
      /// </summary>
      public ValidByte version;
      /// <summary>
      /// Device type number reported by the gear; CheckDeviceType uses it to find or create the
      /// matching ControlGear201 to ControlGear208 child.
      /// </summary>
      public ValidByte deviceType;

      /// <summary>
      /// Local copies of the gear's data transfer registers; several GetDaliItem cases copy dtr
      /// into a level, scene or fade setting, so a stale dtr gives a stale result.
      /// </summary>
      public ValidByte dtr;
      public ValidByte dtr1;
      public ValidByte dtr2;

      /// <summary>
      /// The three bytes that RandomAddress combines into one 24-bit value.
      /// </summary>
      public ValidByte randomHigh;
      public ValidByte randomMid;
      public ValidByte randomLow;

      /// <summary>
      /// Set to true by CheckInvalidMissingReply when an expected answer never came.
      /// </summary>
      public ValidBool missingReply; // Timeout
      /// <summary>
      /// Set to true by CheckInvalidMissingReply when an addressed query got a reply error.
      /// </summary>
      public ValidBool invalidReply; // Framing Error

      /// <summary>
      /// Memory bank 0, created in Init; identity fields such as gtin and serialNumber are read
      /// from it for gear whose version is not 0.
      /// </summary>
      public MemoryBank_ControlGear memoryBank = null;

      /// <summary>
      /// Owner of this gear; many members walk from it to the port container, the DALI unit, the
      /// title container and the group container, and check for null at different depths.
      /// </summary>
      public ControlGearContainer controlGearContainer = null;

      /// <summary>
      /// Child element holding the qti flag and the cin bytes; Init creates it and ReadXmlElement
      /// reads into the same instance.
      /// </summary>
      public QtiGear qti = null;

      /// <summary>
      /// Address byte with the low bit set, used as the first byte of every query and command this
      /// class sends. Example: short address 5 gives (5 &lt;&lt; 1) | 1 = 11 (0x0B); short address
      /// 255 gives 511, which the byte cast cuts to 0xFF.
      /// </summary>
      public byte HighByteEins
      {
         get
         {
            return (byte)(shortAddress.Wert << 1 | 1);
         }
      }

      /// <summary>
      /// Same address shifted left with the low bit clear; 5 gives 10 (0x0A) and 255 gives 510, cut
      /// to 0xFE.
      /// </summary>
      public byte HighByte
      {
         get
         {
            return (byte)(shortAddress.Wert << 1);
         }
      }

      /// <summary>
      /// Looks up the port element by the port number in the owning port container; returns null
      /// when the gear has no container or the container has no port container, and callers such as
      /// SendSequence and CommunicationAllowed test for that null.
      /// </summary>
      public DaliPort DaliPort
      {
         get
         {
            if (controlGearContainer != null && controlGearContainer.daliPortContainer != null)
            {
               return (DaliPort)controlGearContainer.daliPortContainer.GetElement(port.Wert);
            }
            return null;
         }
      }

      /// <summary>
      /// Reads the serial number of the DALI unit through controlGearContainer, daliPortContainer,
      /// daliUnit and daliUnitProperties without null checks, so the whole chain must be set;
      /// returns null when the serial number is not valid.
      /// </summary>
      public string DaliUnitSerialNumber
      {
         get
         {
            if (controlGearContainer.daliPortContainer.daliUnit.daliUnitProperties.serialNumber.Valid)
            {
               return controlGearContainer.daliPortContainer.daliUnit.daliUnitProperties.serialNumber.Text;
            }
            return null;
         }
      }

      /// <summary>
      /// Finds the child element whose XML name is "DeviceTitel"; null when the gear has no title
      /// child yet.
      /// </summary>
      public DeviceTitel DeviceTitel
      {
         get
         {
            DeviceTitel daliItem = GetElementByXmlName("DeviceTitel") as DeviceTitel;
            return daliItem;
         }
      }

      /// <summary>
      /// Reads the title from the DeviceTitel child, or an empty ValidString when there is none.
      /// </summary>
      public override ValidString Titel
      {
          get
          {
              DeviceTitel titel = DeviceTitel;
              if (titel != null && titel.titel != null)
              {
                  return titel.titel;
              }
              else
                  return new ValidString();
          }

          // Only a valid value is forwarded, and it goes to the title container rather than
          // straight into a child, so the container decides how the title is stored; an invalid
          // value or a missing container leaves everything unchanged.
          set
          {
              if (value.Valid)
              {
                  if (controlGearContainer != null && controlGearContainer.deviceTitelContainer != null)
                  {
                      controlGearContainer.deviceTitelContainer.SetTitel(this, value.Text);
                  }
              }
          }
      }

      #endregion

      #region private Member

      /// <summary>
      /// Built once by InitClass and shared by every instance; Init looks each item's descriptor up
      /// here by name, so each name used in Init must exist in this list.
      /// </summary>
      static public DataItemDiscriptorList dataItemList = null;

      /// <summary>
      /// Passed to the items that record changes; the constructors must set it before calling Init,
      /// which hands it to those items.
      /// </summary>
      private DataChangeLog dataChangeLog = null;

      /// <summary>
      /// Holds the last reply item handled by GetDaliItem; only replies are stored, commands never
      /// are.
      /// </summary>
      private DaliItem lastCommand = null;

      /// <summary>
      /// While true, SendMessage drops every message, including the call to the base class;
      /// GetDaliItem and ResetCommand set it around bulk updates and send one combined message
      /// afterwards.
      /// </summary>
      public bool blockChangeMessage = false;
      #endregion

      #region Konstruktor

      /// <summary>
      /// Creates the gear without a change log, so items that take a log receive null.
      /// </summary>
      public ControlGear(ControlGearContainer controlGearContainer)
      {
         Init(controlGearContainer);
      }

      /// <summary>
      /// Stores the change log first because Init passes this field to the logged items.
      /// </summary>
      public ControlGear(ControlGearContainer controlGearContainer, DataChangeLog dataChangeLog)
      {
         this.dataChangeLog = dataChangeLog;
         Init(controlGearContainer);
      }

      /// <summary>
      /// Init already creates an empty guid item; when makeGuid is true a fresh Guid string is
      /// written into it afterwards, otherwise the guid stays as Init left it.
      /// </summary>
      public ControlGear(ControlGearContainer controlGearContainer, DataChangeLog dataChangeLog, bool makeGuid)
      {
         this.dataChangeLog = dataChangeLog;
         Init(controlGearContainer);
        
         if (makeGuid)
         {
            Guid guid = Guid.NewGuid();
            this.guid.ValidText = guid.ToString();
         }
      }
      #endregion

      #region Member Funktionen

        /// <summary>
        /// Packs groups 0 to 7 into one byte, bit n for group n. Example: groups 0 and 2 set gives
        /// 0x05. If any of the eight is invalid the loop stops and the result is (invalid, 0), so a
        /// partly known mask is never returned.
        /// </summary>
        public ValidByte Group0_7
        {
            get
            {
                Boolean allValid = true;
                Byte tempByte = 0;

                for (Byte bb = 0; bb < 8; bb++)
                {
                    if (groups[bb].Valid == false)
                    {
                        allValid = false;
                        tempByte = 0;
                        break;
                    }

                    if (groups[bb].Wert)
                    {
                        tempByte |= (Byte)(1 << bb);
                    }
                }

                return new ValidByte(allValid, tempByte);
            }
        }

        /// <summary>
        /// Same as Group0_7 for groups 8 to 15, shifting by bb - 8 so group 8 lands in bit 0; group
        /// 8 and 11 set gives 0x09.
        /// </summary>
        public ValidByte Group8_15
        {
            get
            {
                Boolean allValid = true;
                Byte tempByte = 0;

                for (Byte bb = 8; bb < 16; bb++)
                {
                    if (groups[bb].Valid == false)
                    {
                        allValid = false;
                        tempByte = 0;
                        break;
                    }

                    if (groups[bb].Wert)
                    {
                        tempByte |= (Byte)(1 << (bb - 8));
                    }
                }

                return new ValidByte(allValid, tempByte);
            }
        }

        /// <summary>
        /// Combines the three random bytes into a 24-bit value, high byte first. Example: 0x12,
        /// 0x34, 0x56 gives 0x123456. If any byte is invalid the returned ValidUInt32 stays in its
        /// default, invalid state.
        /// </summary>
        public ValidUInt32 RandomAddress
        {
            get
            {
                ValidUInt32 random = new ValidUInt32();

                if (randomHigh.Valid && randomMid.Valid && randomLow.Valid)
                {
                    random.ValidWert = (UInt32)randomHigh.Wert << 16 | (UInt32)randomMid.Wert << 8 | randomLow.Wert;
                }
                return random;
            }
        }

        /// <summary>
        /// Chooses the source by version: version 0 uses the qti element, where a qti flag of false
        /// yields the localized "IDS_Unknown" text and true yields the cin XGtin once cin is valid;
        /// other versions use memory bank 0's "gtin" item. Any missing piece leaves the result
        /// invalid.
        /// </summary>
        public ValidString XGtin
        {
            get
            {
                ValidString xGtin = new ValidString();
                if (version.Valid)
                {
                    if (version.Wert == 0)
                    {
                        if (qti.qti.Valid)
                        {
                            if (qti.qti.Wert == false)
                            {
                                xGtin.ValidText = Resource.GetString("IDS_Unknown");
                            }
                            else
                            {
                                if (qti.cin.Valid)
                                {
                                    xGtin.ValidText = qti.cin.XGtin;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Copies the memory bank text only when its StringObject is marked valid;
                        // otherwise xGtin stays invalid.
                        StringObject gtin = memoryBank.GetDataItemStringObject("gtin");
                        if (gtin.status == TypeStringObjcetState.Valid)
                        {
                            xGtin.ValidText = gtin.text;
                        }
                    }
                }
                return xGtin;
            }
        }

        /// <summary>
        /// Follows the same source choice as XGtin, using the "IDS_NoSerialNumber" resource when
        /// qti is false and the cin serial number when qti is true, and the memory bank
        /// "serialNumber" item for other versions.
        /// </summary>
        public ValidString XSerialNumber
        {
            get
            {
                ValidString xSerialNumber = new ValidString();
                if (version.Valid)
                {
                    if (version.Wert == 0)
                    {
                        if (qti.qti.Valid)
                        {
                            if (qti.qti.Wert == false)
                            {
                                xSerialNumber.ValidText = Resource.GetString("IDS_NoSerialNumber");
                            }
                            else
                            {
                                if (qti.cin.Valid)
                                {
                                    xSerialNumber.ValidText = qti.cin.ToSerialNumber();
                                }
                            }
                        }
                    }
                    else
                    {
                        StringObject serialNumber = memoryBank.GetDataItemStringObject("serialNumber");
                        if (serialNumber.status == TypeStringObjcetState.Valid)
                        {
                            xSerialNumber.ValidText = serialNumber.text;
                        }
                    }
                }
                return xSerialNumber;
            }
        }

        /// <summary>
        /// Reads the unit option "startWithOne"; when it is true, displayed addresses, groups and
        /// scenes count from 1 instead of 0. Any missing link in the container chain gives false.
        /// </summary>
        public Boolean StartWithOne
        {
            get
            {
                if (controlGearContainer != null && controlGearContainer.daliPortContainer != null && controlGearContainer.daliPortContainer.daliUnit != null)
                {
                    return controlGearContainer.daliPortContainer.daliUnit.optionData.GetOptionBool("startWithOne");
                }
                return false;

            }
        }

      #region initialisierung

      /// <summary>
      /// Builds the shared descriptor list on the first call only; later calls find the list set
      /// and return at once. The names here are the keys used by Init, FillDataItemDiscriptorList
      /// and the string and range methods, so renaming one means renaming it everywhere.
      /// </summary>
      static public void InitClass()
      {
         if (dataItemList == null)
         {
            dataItemList = new Common.DataItemDiscriptorList();

            // Each entry takes the item name and a number passed as given; the level and scene
            // entries also get the DaliProcent format and three flags.
            dataItemList.list.Add(new Common.DataItemDiscriptor("guid", 100));

            dataItemList.list.Add(new Common.DataItemDiscriptor("toString", 150));
            dataItemList.list.Add(new Common.DataItemDiscriptor("port"));

            dataItemList.list.Add(new Common.DataItemDiscriptor("shortAddress", 75));

            dataItemList.list.Add(new Common.DataItemDiscriptor("missingReply", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("invalidReply", 75));

            dataItemList.list.Add(new Common.DataItemDiscriptor("level", 75, TypeDataItemFormat.DaliProcent, false, false, true));

            dataItemList.list.Add(new Common.DataItemDiscriptor("group_0", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("group_1", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("group_2", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("group_3", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("group_4", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("group_5", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("group_6", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("group_7", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("group_8", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("group_9", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("group_10", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("group_11", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("group_12", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("group_13", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("group_14", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("group_15", 75));
            // "groups" is not backed by a data item of its own; GetDataItemStringObject builds its
            // text from the sixteen group flags.
            dataItemList.list.Add(new Common.DataItemDiscriptor("groups", 250));

            dataItemList.list.Add(new Common.DataItemDiscriptor("levelPhysMin", 100));
            dataItemList.list.Add(new Common.DataItemDiscriptor("levelMin", 75, TypeDataItemFormat.DaliProcent, false, false, true));
            dataItemList.list.Add(new Common.DataItemDiscriptor("levelMax", 75, TypeDataItemFormat.DaliProcent, false, false, true));
            dataItemList.list.Add(new Common.DataItemDiscriptor("levelPowerOn", 100, TypeDataItemFormat.DaliProcent, false, false, true));
            dataItemList.list.Add(new Common.DataItemDiscriptor("levelSysFailure", 150, TypeDataItemFormat.DaliProcent, false, false, true));

            dataItemList.list.Add(new Common.DataItemDiscriptor("scene_0", 75, TypeDataItemFormat.DaliProcent, false, false, true));
            dataItemList.list.Add(new Common.DataItemDiscriptor("scene_1", 75, TypeDataItemFormat.DaliProcent, false, false, true));
            dataItemList.list.Add(new Common.DataItemDiscriptor("scene_2", 75, TypeDataItemFormat.DaliProcent, false, false, true));
            dataItemList.list.Add(new Common.DataItemDiscriptor("scene_3", 75, TypeDataItemFormat.DaliProcent, false, false, true));
            dataItemList.list.Add(new Common.DataItemDiscriptor("scene_4", 75, TypeDataItemFormat.DaliProcent, false, false, true));
            dataItemList.list.Add(new Common.DataItemDiscriptor("scene_5", 75, TypeDataItemFormat.DaliProcent, false, false, true));
            dataItemList.list.Add(new Common.DataItemDiscriptor("scene_6", 75, TypeDataItemFormat.DaliProcent, false, false, true));
            dataItemList.list.Add(new Common.DataItemDiscriptor("scene_7", 75, TypeDataItemFormat.DaliProcent, false, false, true));
            dataItemList.list.Add(new Common.DataItemDiscriptor("scene_8", 75, TypeDataItemFormat.DaliProcent, false, false, true));
            dataItemList.list.Add(new Common.DataItemDiscriptor("scene_9", 75, TypeDataItemFormat.DaliProcent, false, false, true));
            dataItemList.list.Add(new Common.DataItemDiscriptor("scene_10", 75, TypeDataItemFormat.DaliProcent, false, false, true));
            dataItemList.list.Add(new Common.DataItemDiscriptor("scene_11", 75, TypeDataItemFormat.DaliProcent, false, false, true));
            dataItemList.list.Add(new Common.DataItemDiscriptor("scene_12", 75, TypeDataItemFormat.DaliProcent, false, false, true));
            dataItemList.list.Add(new Common.DataItemDiscriptor("scene_13", 75, TypeDataItemFormat.DaliProcent, false, false, true));
            dataItemList.list.Add(new Common.DataItemDiscriptor("scene_14", 75, TypeDataItemFormat.DaliProcent, false, false, true));
            dataItemList.list.Add(new Common.DataItemDiscriptor("scene_15", 75, TypeDataItemFormat.DaliProcent, false, false, true));

            dataItemList.list.Add(new Common.DataItemDiscriptor("fadeTime", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("fadeRate", 75));

            dataItemList.list.Add(new Common.DataItemDiscriptor("status", 75));

            dataItemList.list.Add(new Common.DataItemDiscriptor("controlGear", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("lampFailure", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("lampPowerOn", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("limitError", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("resetState", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("missingShortAddress", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("powerFailure", 75));

            dataItemList.list.Add(new Common.DataItemDiscriptor("version", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("deviceType", 75));

            dataItemList.list.Add(new Common.DataItemDiscriptor("dtr"));
            dataItemList.list.Add(new Common.DataItemDiscriptor("dtr1"));
            dataItemList.list.Add(new Common.DataItemDiscriptor("dtr2"));

            dataItemList.list.Add(new Common.DataItemDiscriptor("randomHigh", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("randomMid", 75));
            dataItemList.list.Add(new Common.DataItemDiscriptor("randomLow", 75));

         }
      }

      /// <summary>
      /// Sets the element identity, links to the container and builds every data item; the order of
      /// Add calls decides the order of dataItems. Must run after the change log field is set and
      /// before any value is read, since the fields stay null until here.
      /// </summary>
      public void Init(ControlGearContainer controlGearContainer)
      {
         xmlName = "ControlGear";
         name = "Ballast";
         SendChangeMessageUpdateWithAdd = true;
         this.controlGearContainer = controlGearContainer;

         // Makes sure the descriptor list exists before any GetDataItemByName call below.
         if (dataItemList == null)
         {
            InitClass();
         }

         // Memory bank 0 is kept in a field as well as added as a child, so ReadXmlElement can
         // read a saved bank 0 into this same instance.
         memoryBank = new MemoryBank_ControlGear(this, 0);
         Add(memoryBank);

         qti = new QtiGear(this);
         Add(qti);

         // One child per device type 0 to 7 is created up front; CheckDeviceType reuses these
         // instead of creating duplicates.
         Add(new ControlGear201(this));
         Add(new ControlGear202(this));
         Add(new ControlGear203(this));
         Add(new ControlGear204(this));
         Add(new ControlGear205(this));
         Add(new ControlGear206(this));
         Add(new ControlGear207(this));
         Add(new ControlGear208(this));


         guid = new ValidString(dataItemList.GetDataItemByName("guid"), this);
         dataItems.Add(guid);

         port = new ValidByte(dataItemList.GetDataItemByName("port"), this);
         dataItems.Add(port);

         shortAddress = new ValidByte(dataItemList.GetDataItemByName("shortAddress"), this);
         // 255 marks the gear as unaddressed until an address is learned.
         shortAddress.Wert = 255;
         dataItems.Add(shortAddress);

         // Group items get the change log, so joining or leaving a group is recorded.
         for (Byte bb = 0; bb < 16; bb++)
         {
            groups[bb] = new ValidBool(dataItemList.GetDataItemByName("group_" + bb.ToString()), this, dataChangeLog);
            dataItems.Add(groups[bb]);
         }

         // 254 is the starting level, and the same value is used for levelMax, levelPowerOn,
         // levelSysFailure and the scenes.
         level = new ValidByte(dataItemList.GetDataItemByName("level"), this, dataChangeLog);
         level.Wert = 254;
         dataItems.Add(level);

         levelPhysMin = new ValidByte(dataItemList.GetDataItemByName("levelPhysMin"), this);
         // Both the physical minimum and levelMin start from the option "defaultLevelPhysMin"
         // until the gear reports real values.
         levelPhysMin.Wert = Common.Options.GetOptionByte("defaultLevelPhysMin");
         dataItems.Add(levelPhysMin);
         levelMin = new ValidByte(dataItemList.GetDataItemByName("levelMin"), this, dataChangeLog);
         levelMin.Wert = Common.Options.GetOptionByte("defaultLevelPhysMin");
         dataItems.Add(levelMin);
         levelMax = new ValidByte(dataItemList.GetDataItemByName("levelMax"), this, dataChangeLog);
         levelMax.Wert = 254;
         dataItems.Add(levelMax);
         levelPowerOn = new ValidByte(dataItemList.GetDataItemByName("levelPowerOn"), this, dataChangeLog);
         levelPowerOn.Wert = 254;
         dataItems.Add(levelPowerOn);
         levelSysFailure = new ValidByte(dataItemList.GetDataItemByName("levelSysFailure"), this, dataChangeLog);
         levelSysFailure.Wert = 254;
         dataItems.Add(levelSysFailure);


         for (Byte bb = 0; bb < 16; bb++)
         {
            scenes[bb] = new ValidByte(dataItemList.GetDataItemByName("scene_" + bb.ToString()), this, dataChangeLog);
            scenes[bb].Wert = 254;
            dataItems.Add(scenes[bb]);
         }


         // Starting fade values are 0 for fadeTime and 7 for fadeRate, the same values
         // ResetCommand writes.
         fadeTime = new ValidByte(dataItemList.GetDataItemByName("fadeTime"), this, dataChangeLog);
         fadeTime.Wert = 0;
         dataItems.Add(fadeTime);
         fadeRate = new ValidByte(dataItemList.GetDataItemByName("fadeRate"), this, dataChangeLog);
         fadeRate.Wert = 7;
         dataItems.Add(fadeRate);

         status = new ValidByte(dataItemList.GetDataItemByName("status"), this, dataChangeLog);
         dataItems.Add(status);

         controlGear = new ValidBool(dataItemList.GetDataItemByName("controlGear"), this, dataChangeLog);
         dataItems.Add(controlGear);
         lampFailure = new ValidBool(dataItemList.GetDataItemByName("lampFailure"), this, dataChangeLog);
         dataItems.Add(lampFailure);
         lampPowerOn = new ValidBool(dataItemList.GetDataItemByName("lampPowerOn"), this, dataChangeLog);
         dataItems.Add(lampPowerOn);
         limitError = new ValidBool(dataItemList.GetDataItemByName("limitError"), this, dataChangeLog);
         dataItems.Add(limitError);
         resetState = new ValidBool(dataItemList.GetDataItemByName("resetState"), this, dataChangeLog);
         dataItems.Add(resetState);

         missingShortAddress = new ValidBool(dataItemList.GetDataItemByName("missingShortAddress"), this, dataChangeLog);
         dataItems.Add(missingShortAddress);
         powerFailure = new ValidBool(dataItemList.GetDataItemByName("powerFailure"), this, dataChangeLog);
         dataItems.Add(powerFailure);

         // version, deviceType, the dtr registers, the random bytes and the reply flags are
         // created without the change log, so their changes are not recorded there.
         version = new ValidByte(dataItemList.GetDataItemByName("version"), this);
         dataItems.Add(version);
         deviceType = new ValidByte(dataItemList.GetDataItemByName("deviceType"), this);
         dataItems.Add(deviceType);

         dtr = new ValidByte(dataItemList.GetDataItemByName("dtr"), this);
         dataItems.Add(dtr);
         dtr1 = new ValidByte(dataItemList.GetDataItemByName("dtr1"), this);
         dataItems.Add(dtr1);
         dtr2 = new ValidByte(dataItemList.GetDataItemByName("dtr2"), this);
         dataItems.Add(dtr2);

         randomHigh = new ValidByte(dataItemList.GetDataItemByName("randomHigh"), this);
         dataItems.Add(randomHigh);
         randomMid = new ValidByte(dataItemList.GetDataItemByName("randomMid"), this);
         dataItems.Add(randomMid);
         randomLow = new ValidByte(dataItemList.GetDataItemByName("randomLow"), this);
         dataItems.Add(randomLow);

         missingReply = new ValidBool(dataItemList.GetDataItemByName("missingReply"), this);
         dataItems.Add(missingReply);
         invalidReply = new ValidBool(dataItemList.GetDataItemByName("invalidReply"), this);
         dataItems.Add(invalidReply);

      }
      #endregion

      #region EventHandling

      /// <summary>
      /// Ignores every message while blockChangeMessage is set. Otherwise, for value changes of
      /// this gear's own items, it first sends a derived message: any group item raises "groups",
      /// any random byte raises "randomAddress", and version or identity items raise both
      /// "xGtinInfo" and "xSerialNumber". The original message is then passed on to the base class.
      /// </summary>
      public override void SendMessage(ChangeMessage message)
      {
         if (blockChangeMessage)
         { }
         else
         {
            if (message.element == this && message.type == TypeMessage.ChangeValue)
            {
               switch (message.name)
               {
                  case "group_0":
                  case "group_1":
                  case "group_2":
                  case "group_3":
                  case "group_4":
                  case "group_5":
                  case "group_6":
                  case "group_7":
                  case "group_8":
                  case "group_9":
                  case "group_10":
                  case "group_11":
                  case "group_12":
                  case "group_13":
                  case "group_14":
                  case "group_15":
                     SendChangeMessage("groups");
                     break;
                  case "randomHigh":
                  case "randomMid":
                  case "randomLow":
                     SendChangeMessage("randomAddress");
                     break;
                  case "version":
                  case "qti":
                  case "cin":
                  case "gtin":
                  case "serialNumber":
                     {
                        SendChangeMessage("xGtinInfo");
                        SendChangeMessage("xSerialNumber");
                        break;
                     }
               }
            }

            base.SendMessage(message);
         }
      }
      #endregion

      /// <summary>
      /// Adds this gear's descriptors only when deep lies in 1..deepMax: the four default columns
      /// when onlyDefault is set, otherwise the whole shared list. The base call always runs so
      /// inherited descriptors are added whatever the depth.
      /// </summary>
      public override void FillDataItemDiscriptorList(Common.DataItemDiscriptorList list, Boolean onlyDefault, int deep, int deepMax)
      {
         if ((deep <= deepMax) && (deep > 0))
         {
            if (onlyDefault)
            {
               list.AddItem(dataItemList.GetDataItemByName("toString"));
               list.AddItem(dataItemList.GetDataItemByName("port"));
               list.AddItem(dataItemList.GetDataItemByName("shortAddress"));
               list.AddItem(dataItemList.GetDataItemByName("level"));
            }
            else
            {
               list.AddList(dataItemList);
            }
         }
         base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
      }

      /// <summary>
      /// Maps a descriptor name to display text; names not handled here fall through to the base
      /// class. Several cases return null when data is missing instead of an invalid StringObject,
      /// so callers must handle null.
      /// </summary>
      public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
      {
            switch (discriptor.Name)
            {
                case "port":
                    {
                        return new StringObject(DaliHelper.PortToString(port.Wert), true);
                    }
                case "shortAddress":
                    {
                        // 255 shows as "MASK"; otherwise startWithOne shifts the display by one,
                        // so address 5 shows as "6".
                        if (shortAddress.Wert == 255)
                        {
                            return new StringObject("MASK", true);
                        }
                        else
                        {
                            Byte tempAddr;

                            if (StartWithOne)
                            {
                                tempAddr = (byte)(shortAddress.Wert + 1);
                            }
                            else
                            {
                                tempAddr = shortAddress.Wert;
                            }

                            return new StringObject(tempAddr.ToString());
                        }
                    }
                // Lists the set groups separated by ", ". Example: groups 0 and 3 set and
                // startWithOne on gives "1, 4". An empty list shows "-". The text stays marked
                // invalid when any of the sixteen flags is invalid, even if some set groups were
                // listed.
                case "groups":
                    {
                        Boolean startWithOne = this.StartWithOne;

                        Boolean allValid = true;
                        StringBuilder text = new StringBuilder();

                        for (Byte bb = 0; bb < 16; bb++)
                        {
                            if (groups[bb].Valid && groups[bb].Wert)
                            {
                                if (text.Length > 0)
                                {
                                    text.Append(", ");
                                }
                                if (startWithOne)
                                {
                                    text.Append(bb + 1);
                                }
                                else
                                {
                                    text.Append(bb);
                                }
                            }

                            if (groups[bb].Valid == false)
                            {
                                allValid = false;
                            }
                        }

                        if (text.Length == 0)
                        {
                            text.Append("-");
                        }

                        return new StringObject(text.ToString(), allValid);
                    }
                case "randomAddress":
                    {
                        return DaliHelper.RandomAddressToStringObject(randomHigh, randomMid, randomLow);
                    }
                // Mirrors the XGtin property but uses the literal "Unknown" instead of the
                // resource text, and returns memory bank 0's own StringObject for other versions;
                // any missing piece returns null.
                case "xGtin":
                    {
                        if (version.Valid)
                        {
                            if (version.Wert == 0)
                            {
                                if (qti.qti.Valid)
                                {
                                    if (qti.qti.Wert == false)
                                    {
                                        return new StringObject("Unknown", true);
                                    }
                                    else
                                    {
                                        if (qti.cin.Valid)
                                        {
                                            return new StringObject(qti.cin.XGtin, true);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                return memoryBank.GetDataItemStringObject("gtin");
                            }
                        }
                        return null;
                    }
                // Like "xGtin", but the qti branch uses cin.XGtinInfo and the memory bank branch
                // prefixes the "gtin" text with "Info: " and marks it valid whether or not the
                // bank holds data.
                case "xGtinInfo":
                    {
                        if (version.Valid)
                        {
                            if (version.Wert == 0)
                            {
                                if (qti.qti.Valid)
                                {
                                    if (qti.qti.Wert == false)
                                    {
                                        return new StringObject("Unknown", true);
                                    }
                                    else
                                    {
                                        if (qti.cin.Valid)
                                        {
                                            return new StringObject(qti.cin.XGtinInfo, true);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                string text = "Info: " + memoryBank.GetDataItemString("gtin");
                                return new StringObject(text, true);
                            }
                        }
                        return null;
                    }
                // Same source choice again, with "No Serial Number" when qti is false.
                case "xSerialNumber":
                    {
                        if (version.Valid)
                        {
                            if (version.Wert == 0)
                            {
                                if (qti.qti.Valid)
                                {
                                    if (qti.qti.Wert == false)
                                    {
                                        return new StringObject("No Serial Number", true);
                                    }
                                    else
                                    {
                                        if (qti.cin.Valid)
                                        {
                                            return new StringObject(qti.cin.ToSerialNumber(), true);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                StringObject serialNumber = memoryBank.GetDataItemStringObject("serialNumber");
                                return serialNumber;
                            }
                        }
                        return null;
                    }
                // Joins the three random bytes as high-mid-low separated by "-" when all are
                // valid; any exception is caught and null returned.
                case "DPRandomAddress":
                    {
                        try
                        {
                            if (randomLow.Valid && randomMid.Valid && randomHigh.Valid)
                            {
                                return new StringObject(randomHigh.ToString() + "-" + randomMid.ToString() + "-" + randomLow.ToString(), true);
                            }
                        }
                        catch
                        {
                        }
                        return null;
                    }
                // Only gear with a version above 0 gets a GTIN text here, read from memory bank 0;
                // version 0 and any exception give null. version.Wert is used without checking
                // Valid.
                case "DPGTIN":
                    {
                        try
                        {
                            if (version.Wert > 0)
                            {
                                return new StringObject((memoryBank.GetDataItemText(new DataItemDiscriptor("gtin"))), true);
                            }
                            else
                            {
                                return null;
                            }

                        }
                        catch
                        {
                        }
                        return null;
                    }
                // For qti gear the cin is formatted with ToStringDP. For other versions each valid
                // byte of the memory bank "serialNumber" array is written in decimal, joined by
                // "-": bytes 1, 2, 3 give "1-2-3". Invalid bytes are skipped, and a null array
                // gives null.
                case "DPSerialNumber":
                    {
                        try
                        {
                            if (version.Valid)
                            {
                                if (version.Wert == 0)
                                {
                                    if (qti.qti.Valid)
                                    {
                                        if (qti.qti.Wert)
                                        {
                                            if (qti.cin.Valid)
                                            {
                                                return new StringObject(qti.cin.ToStringDP(), true);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    ValidByte[] serial = null;
                                    String serialString = "";
                                    serial = memoryBank.GetDataArray("serialNumber");
                                    if (serial != null)
                                    {
                                        for (int i = 0; i < serial.GetLength(0); i++)

                                        {
                                            if (serial[i].Valid == true)
                                            {

                                                serialString += serial[i].Wert.ToString();
                                                if (i != serial.GetLength(0) - 1)
                                                {

                                                    serialString += "-";
                                                }

                                            }

                                        }
                                        return new StringObject(serialString, true);
                                    }



                                }
                            }
                        }
                        catch
                        {
                        }
                        return null;
                    }
                // Returns the DeviceTitel child's title as a StringObject, or null when the gear
                // has no title child.
                case "titel":
                    {
                        DeviceTitel titel = DeviceTitel;
                        if (titel != null)
                        {

                            return titel.titel.ToStringObject();
                        }
                        return null;
                    }
                default:
                    {
                        return base.GetDataItemStringObject(discriptor);
                    }
            }
         }

        /// <summary>
        /// Builds "title [address]", using "???" without a title child. The port is prefixed only
        /// when the port container holds more than one port. The address shows "MASK" for 255, else
        /// two digits, e.g. short address 5 shows "05", or "06" when the global "startWithOne"
        /// option is on. This reads Common.Options, not the unit option that StartWithOne reads.
        /// </summary>
        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            DeviceTitel deviceTitel = DeviceTitel;
            if (deviceTitel != null)
            {
                text.Append(deviceTitel.titel.Text);
            }
            else
            {
                text.Append("???");
            }

            text.Append(" [");
            if (controlGearContainer != null && controlGearContainer.daliPortContainer != null)
            {
                if (controlGearContainer.daliPortContainer.Count > 1)
                {
                    text.Append(DaliHelper.PortToString(port.Wert));
                }
            }

            if (shortAddress.Wert == 255)
            {
                text.Append("MASK");
            }
            else
            {
                if (Common.Options.GetOptionBool("startWithOne"))
                {
                    Byte addr = (byte)(shortAddress.Wert + 1);
                    text.Append(addr.ToString("00"));
                }
                else
                {
                    text.Append(shortAddress.ToString("00"));
                }
            }
            text.Append("]");

            return text.ToString();
        }

      #region ChangeValue

      /// <summary>
      /// Feeds the current value of the named item into valueRange so that values of several
      /// selected elements can be merged; unknown names go to the base class.
      /// </summary>
      public override void CaptureValueRange(string name, ref ValueRange valueRange)
      {
         switch (name)
         {
            case "group_0":
               {
                  valueRange.CaptureValidBool(groups[0]);
                  break;
               }
            case "group_1":
               {
                  valueRange.CaptureValidBool(groups[1]);
                  break;
               }
            case "group_2":
               {
                  valueRange.CaptureValidBool(groups[2]);
                  break;
               }
            case "group_3":
               {
                  valueRange.CaptureValidBool(groups[3]);
                  break;
               }
            case "group_4":
               {
                  valueRange.CaptureValidBool(groups[4]);
                  break;
               }
            case "group_5":
               {
                  valueRange.CaptureValidBool(groups[5]);
                  break;
               }
            case "group_6":
               {
                  valueRange.CaptureValidBool(groups[6]);
                  break;
               }
            case "group_7":
               {
                  valueRange.CaptureValidBool(groups[7]);
                  break;
               }
            case "group_8":
               {
                  valueRange.CaptureValidBool(groups[8]);
                  break;
               }
            case "group_9":
               {
                  valueRange.CaptureValidBool(groups[9]);
                  break;
               }
            case "group_10":
               {
                  valueRange.CaptureValidBool(groups[10]);
                  break;
               }
            case "group_11":
               {
                  valueRange.CaptureValidBool(groups[11]);
                  break;
               }
            case "group_12":
               {
                  valueRange.CaptureValidBool(groups[12]);
                  break;
               }
            case "group_13":
               {
                  valueRange.CaptureValidBool(groups[13]);
                  break;
               }
            case "group_14":
               {
                  valueRange.CaptureValidBool(groups[14]);
                  break;
               }
            case "group_15":
               {
                  valueRange.CaptureValidBool(groups[15]);
                  break;
               }
            case "level":
               {
                  valueRange.CaptureValidByte(level);
                  break;
               }
            case "levelMin":
               {
                  valueRange.CaptureValidByte(levelMin);
                  break;
               }
            case "levelMax":
               {
                  valueRange.CaptureValidByte(levelMax);
                  break;
               }
            case "levelPhysMin":
               {
                  valueRange.CaptureValidByte(levelPhysMin);
                  break;
               }
            case "levelPowerOn":
               {
                  valueRange.CaptureValidByte(levelPowerOn);
                  break;
               }
            case "levelSysFailure":
               {
                  valueRange.CaptureValidByte(levelSysFailure);
                  break;
               }
            case "fadeRate":
               {
                  valueRange.CaptureValidByte(fadeRate);
                  break;
               }
            case "fadeTime":
               {
                  valueRange.CaptureValidByte(fadeTime);
                  break;
               }

            case "scene_0":
               {
                  valueRange.CaptureValidByte(scenes[0]);
                  break;
               }
            case "scene_1":
               {
                  valueRange.CaptureValidByte(scenes[1]);
                  break;
               }
            case "scene_2":
               {
                  valueRange.CaptureValidByte(scenes[2]);
                  break;
               }
            case "scene_3":
               {
                  valueRange.CaptureValidByte(scenes[3]);
                  break;
               }
            case "scene_4":
               {
                  valueRange.CaptureValidByte(scenes[4]);
                  break;
               }
            case "scene_5":
               {
                  valueRange.CaptureValidByte(scenes[5]);
                  break;
               }
            case "scene_6":
               {
                  valueRange.CaptureValidByte(scenes[6]);
                  break;
               }
            case "scene_7":
               {
                  valueRange.CaptureValidByte(scenes[7]);
                  break;
               }
            case "scene_8":
               {
                  valueRange.CaptureValidByte(scenes[8]);
                  break;
               }
            case "scene_9":
               {
                  valueRange.CaptureValidByte(scenes[9]);
                  break;
               }
            case "scene_10":
               {
                  valueRange.CaptureValidByte(scenes[10]);
                  break;
               }
            case "scene_11":
               {
                  valueRange.CaptureValidByte(scenes[11]);
                  break;
               }
            case "scene_12":
               {
                  valueRange.CaptureValidByte(scenes[12]);
                  break;
               }
            case "scene_13":
               {
                  valueRange.CaptureValidByte(scenes[13]);
                  break;
               }
            case "scene_14":
               {
                  valueRange.CaptureValidByte(scenes[14]);
                  break;
               }
            case "scene_15":
               {
                  valueRange.CaptureValidByte(scenes[15]);
                  break;
               }

            case "status":
               {
                  // The status byte is captured as a bit map rather than a single value.
                  valueRange.CaptureValidByteBitMap(status);
                  break;
               }
            case "controlGear":
               {
                  valueRange.CaptureValidBool(controlGear);
                  break;
               }
            case "lampFailure":
               {
                  valueRange.CaptureValidBool(lampFailure);
                  break;
               }
            case "lampPowerOn":
               {
                  valueRange.CaptureValidBool(lampPowerOn);
                  break;
               }
            case "limitError":
               {
                  valueRange.CaptureValidBool(limitError);
                  break;
               }
            case "resetState":
               {
                  valueRange.CaptureValidBool(resetState);
                  break;
               }
            case "missingShortAddress":
               {
                  valueRange.CaptureValidBool(missingShortAddress);
                  break;
               }
            case "powerFailure":
               {
                  valueRange.CaptureValidBool(powerFailure);
                  break;
               }
                case "randomAddress":
                    {
                        // Uses the combined RandomAddress, which is invalid unless all three bytes
                        // are valid.
                        valueRange.CaptureValidUInt32(RandomAddress);
                        break;
                    }
            case "version":
               {
                  valueRange.CaptureValidByte(version);
                  break;
               }
            case "deviceType":
               {
                  valueRange.CaptureValidByte(deviceType);
                  break;
               }
                // GTIN is captured only for gear that is not qti gear (version invalid or not 0);
                // for qti gear the range is marked invalid.
                case "gtin":
                    {
                        Boolean qtiGear = false;
                        if (version.Valid)
                        {
                            if (version.Wert == 0)
                            {
                                qtiGear = true;
                            }
                        }

                        if (qtiGear == false)
                        {
                            valueRange.CaptureValidString(XGtin);
                        }
                        else
                        {
                            valueRange.SetInvalid();
                        }
                        break;
                    }
                case "serialNumber":
                    {
                        Boolean qtiGear = false;
                        if (version.Valid)
                        {
                            if (version.Wert == 0)
                            {
                                qtiGear = true;
                            }
                        }
                        if (qtiGear == false)
                        {
                            valueRange.CaptureValidString(XSerialNumber);
                        }
                        else
                        {
                            valueRange.SetInvalid();
                        }
                        break;
                    }
            // Reads the "serialNumberSyrovio" item from memory bank 0 and captures it unless the
            // version is valid and 0, in which case the range is marked invalid.
            case "serialNumberSyrovio":
               {
                  ValidString xSerialNumber = new ValidString();
                  StringObject serialNumber = memoryBank.GetDataItemStringObject("serialNumberSyrovio");
                  if (serialNumber.status == TypeStringObjcetState.Valid)
                  {
                     xSerialNumber.ValidText = serialNumber.text;
                  }

                  if (version.Valid == false || version.Wert > 0)
                  {
                     valueRange.CaptureValidString(xSerialNumber);
                  }
                  else
                  {
                     valueRange.SetInvalid();
                  }
                  break;
               }
            case "xGtin":
               {
                  valueRange.CaptureValidString(XGtin);
                  break;
               }
            case "xSerialNumber":
               {
                  valueRange.CaptureValidString(XSerialNumber);
                  break;
               }
            // Firmware version comes from memory bank 0; qti gear marks the range invalid.
            case "firmwareVersion":
               {
                  Boolean qtiGear = false;
                  if (version.Valid)
                  {
                     if (version.Wert == 0)
                     {
                        qtiGear = true;
                     }
                  }

                  if (qtiGear == false)
                  {
                     ValidString tempString = new ValidString();
                     StringObject firmwareVersion = memoryBank.GetDataItemStringObject("firmwareVersion");
                     if (firmwareVersion.status == TypeStringObjcetState.Valid)
                     {
                        tempString.ValidText = firmwareVersion.text;
                     }
                     valueRange.CaptureValidString(tempString);
                  }
                  else
                  {
                     valueRange.SetInvalid();
                  }

                  break;
               }
            // Formats the eight cin bytes as hex from cin[7] down to cin[0], separated by spaces;
            // cin[7] = 0x12 and cin[0] = 0xAB give "12 .. .. .. .. .. .. AB" with the middle bytes
            // filled in the same way. Any invalid byte, or an invalid qti flag, gives an empty
            // invalid string.
            case "cin":
               {
                  ValidString tempString = new ValidString();

                  if (qti.qti.Valid)
                  {
                     if (
                         qti.cin[0].Valid &&
                         qti.cin[1].Valid &&
                         qti.cin[2].Valid &&
                         qti.cin[3].Valid &&
                         qti.cin[4].Valid &&
                         qti.cin[5].Valid &&
                         qti.cin[6].Valid
                         &&
                         qti.cin[7].Valid
                     )
                     {

                        tempString.ValidText = qti.cin[7].Wert.ToString("X2") + " " + qti.cin[6].Wert.ToString("X2") + " " + qti.cin[5].Wert.ToString("X2") + " " +
                            qti.cin[4].Wert.ToString("X2") + " " + qti.cin[3].Wert.ToString("X2") + " " + qti.cin[2].Wert.ToString("X2") + " " +
                            qti.cin[1].Wert.ToString("X2") + " " + qti.cin[0].Wert.ToString("X2");
                     }
                     else
                     {
                        tempString.ValidText = "";
                        tempString.Valid = false;
                     }
                  }
                  else
                  {
                     tempString.ValidText = "";
                     tempString.Valid = false;
                  }

                  valueRange.CaptureValidString(tempString);
                  break;
               }
            default:
               {
                  base.CaptureValueRange(name, ref valueRange);
                  break;
               }
         }
      }
      #endregion

      /// <summary>
      /// Returns the title text only when the DeviceTitel child exists and its CheckTitel passes;
      /// otherwise an empty string, never null.
      /// </summary>
      public String GetTitel()
      {
          DeviceTitel deviceTitel = DeviceTitel;
          if (deviceTitel != null)
          {
              if (deviceTitel.CheckTitel())
              {
                  return deviceTitel.titel.Text;
              }
          }
          return "";
      }

      /// <summary>
      /// Maps device type 0 to 8 onto the child name "ControlGear201" to "ControlGear209" and looks
      /// that child up; any other number leaves the name null for the lookup.
      /// </summary>
      public Element GetDeviceTypeElement(byte deviceTypeNumber)
      {
         String elementName = null;

         switch (deviceTypeNumber)
         {
            case 0: { elementName = "ControlGear201"; break; }
            case 1: { elementName = "ControlGear202"; break; }
            case 2: { elementName = "ControlGear203"; break; }
            case 3: { elementName = "ControlGear204"; break; }
            case 4: { elementName = "ControlGear205"; break; }
            case 5: { elementName = "ControlGear206"; break; }
            case 6: { elementName = "ControlGear207"; break; }
            case 7: { elementName = "ControlGear208"; break; }
            case 8: { elementName = "ControlGear209"; break; }
         }

         Element tempElement = GetElementByXmlName(elementName);
         return tempElement;
      }

      /// <summary>
      /// Allows bus traffic when the gear has a short address, or has no container, or its
      /// container has no addressed devices, and in every case only if the port exists and its
      /// adapter is online. Example: an unaddressed gear (255) next to addressed gear is refused,
      /// so MASK entries are used only on an otherwise unaddressed bus.
      /// </summary>
      public Boolean CommunicationAllowed()
      {
         if ((shortAddress.Wert != 255) || controlGearContainer == null || controlGearContainer.ExistAnyAddressedDevices() == false)
         {
            if (DaliPort != null && DaliPort.adapter.isOnline.Wert == true)
            {
               return true;
            }
         }
         return false;
      }

      #region ScanControlGear
      /// <summary>
      /// Builds the query sequence for the item named by the scan manager, sends it, and returns
      /// Run; returns Ok when nothing needs sending. The replies come back through
      /// SetScanStepResult, which stores them by the same item name and reply index.
      /// </summary>
      public override TypeQueryDataItemResult ScanStep(DaliCommunication.ScanManager_Base scanManager)
      {
         DaliSequence daliSequence = null;

         // Skips gear on other ports, gear that may not communicate, and items the scan manager
         // does not need to rescan; each of these counts as done.
         if (port.Wert != scanManager.Port)
         {
            return TypeQueryDataItemResult.Ok;
         }

         if (CommunicationAllowed() == false)
         {
            return TypeQueryDataItemResult.Ok;
         }

         if (CheckScanOnlyIfInvalid(scanManager, dataItems))
         {
            return TypeQueryDataItemResult.Ok;
         }


         switch (scanManager.GetItemName())
         {
               // Two queries in one sequence, so reply 0 fills groups 0 to 7 and reply 1 fills
               // groups 8 to 15 in SetScanStepResult.
               case "groups":
                    {
                        daliSequence = new DaliSequence(TypePriority.ScanStep);
                        daliSequence.AddTwoByteCommand(HighByteEins, 0xC0, null);
                        daliSequence.AddTwoByteCommand(HighByteEins, 0xC1, null);
                        break;
                    }
             case "level":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xA0);
                  break;
               }
               
             case "levelPhysMin":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0x9A);
                  break;
               }

            case "levelMin":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xA2);
                  break;
               }
            case "levelMax":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xA1);
                  break;
               }
            case "levelPowerOn":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xA3);
                  break;
               }
            case "levelSysFailure":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xA4);
                  break;
               }

            case "scene_0":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xB0);
                  break;
               }
            case "scene_1":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xB1);
                  break;
               }
            case "scene_2":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xB2);
                  break;
               }
            case "scene_3":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xB3);
                  break;
               }
            case "scene_4":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xB4);
                  break;
               }
            case "scene_5":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xB5);
                  break;
               }
            case "scene_6":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xB6);
                  break;
               }
            case "scene_7":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xB7);
                  break;
               }
            case "scene_8":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xB8);
                  break;
               }
            case "scene_9":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xB9);
                  break;
               }
            case "scene_10":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xBA);
                  break;
               }
            case "scene_11":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xBB);
                  break;
               }
            case "scene_12":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xBC);
                  break;
               }
            case "scene_13":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xBD);
                  break;
               }
            case "scene_14":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xBE);
                  break;
               }
            case "scene_15":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xBF);
                  break;
               }


            // Both fade items use the same single query, because one reply holds both values and
            // SetScanStepResult sets both.
            case "fadeRate":
            case "fadeTime":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0xA5);
                  break;
               }

            case "version":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0x97);
                  break;
               }
            case "deviceType":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0x99);
                  break;
               }

            case "status":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0x90);
                  break;
               }
            case "controlGear":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0x91);
                  break;
               }
            case "lampFailure":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0x92);
                  break;
               }
            case "lampPowerOn":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0x93);
                  break;
               }
            case "limitError":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0x94);
                  break;
               }
            case "resetState":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 149);
                  break;
               }
            case "missingShortAddress":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 150);
                  break;
               }
            case "powerFailure":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 155);
                  break;
               }

            case "dtr":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 152);
                  break;
               }
            case "dtr1":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 156);
                  break;
               }
            case "dtr2":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 157);
                  break;
               }

            case "randomHigh":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 194);
                  break;
               }
            case "randomMid":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 195);
                  break;
               }
            case "randomLow":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 196);
                  break;
               }
            // Three queries in one sequence; replies 0, 1 and 2 are stored as high, mid and low
            // bytes.
            case "randomAddress":
               {
                  daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 194);
                  daliSequence.AddTwoByteCommand(HighByteEins, 195, null);
                  daliSequence.AddTwoByteCommand(HighByteEins, 196, null);
                  break;
               }
                // The identity items run as a small state machine kept in scanManager.UserIndex: 0
                // queries version; 1 either reads the memory bank bytes or, for version 0 gear,
                // reads the qti flag; 3 reads the eight cin bytes; 2 and 4 send nothing, so the
                // item then reports Ok. SetScanStepResult stores each stage's replies and moves
                // the index forward.
                case "xGtin":
                case "xGtinInfo":
                case "xSerialNumber":
                {
                    Boolean starten = false;
                    // In scan-only-if-invalid mode the cached data is kept unless this is the
                    // first stage and existing values are mistrusted; in that case version, qti,
                    // cin and memory bytes 0x03 to 0x08 and 0x0b to 0x0e are cleared so they are
                    // read again.
                    if (scanManager.GetItemScanOnlyIfInvalid())
                    {
                        if ((scanManager.UserIndex == 0) && scanManager.mistrustExistingValues)
                        {
                            starten = false;
                        }
                        else
                        {
                            starten = true;
                        }

                        if (starten == false)
                        {
                            version.Clear();
                            qti.qti.Clear();
                            qti.cin.Clear();

                            memoryBank.ClearMemory(0x0b, 0x0e);
                            memoryBank.ClearMemory(0x03, 0x08);
                        }

                        // With a known version this skips straight to stage 1, or returns Ok when
                        // the needed data is already valid. Qti gear with a known qti flag but no
                        // valid cin jumps to stage 3; non-qti gear checks bytes 0x0b to 0x0e for
                        // the serial number and 0x03 to 0x08 for the GTIN.
                        if (version.Valid)
                        {
                            scanManager.UserIndex = 1;
                            if (version.Wert == 0)
                            {
                                if (qti.qti.Valid)
                                {
                                    scanManager.UserIndex = 1;

                                    if (qti.qti.Wert == false)
                                    {
                                        return TypeQueryDataItemResult.Ok;
                                    }
                                    else
                                    {
                                        if (qti.cin.Valid)
                                        {
                                            return TypeQueryDataItemResult.Ok;
                                        }
                                        else
                                        {
                                            scanManager.UserIndex = 3;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (scanManager.GetItemName().Equals("xSerialNumber"))
                                {
                                    if (memoryBank.CheckMemoryValid(0x0b, 0x0e))
                                    {
                                        return TypeQueryDataItemResult.Ok;
                                    }
                                }
                                else
                                {
                                    if (memoryBank.CheckMemoryValid(0x03, 0x08))
                                    {
                                        return TypeQueryDataItemResult.Ok;
                                    }
                                }
                            }
                        }
                    }

                    switch (scanManager.UserIndex)
                    {
                        case 0:
                            {
                                daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 0x97);
                                scanManager.UserIndex = 1;
                                break;
                            }
                        // Stage 1 waits for a valid version; without one no sequence is built and
                        // the step ends with Ok.
                        case 1:
                            {
                                if (version.Valid)
                                {
                                    if (version.Wert == 0)
                                    {
                                        // QTI
                                        daliSequence = new DaliSequence(TypePriority.ScanStep);

                                        // The five commands with address 254 are sent only once
                                        // per scan manager, tracked by its flag. Sending them
                                        // advances UserIndex an extra step, so the result arrives
                                        // at stage 3 with the qti reply at index 5, after those
                                        // five; when they were already sent it arrives at stage 2
                                        // with the reply at index 0.
                                        if (scanManager.syrovioGearFactoryModeEnabled == false)
                                        {
                                            // 0x4F
                                            daliSequence.AddSyrovioCommand(254, 0x4F, false, null);
                                            // 0x53
                                            daliSequence.AddSyrovioCommand(254, 0x53, false, null);
                                            // 0x52
                                            daliSequence.AddSyrovioCommand(254, 0x52, false, null);
                                            // 0x41
                                            daliSequence.AddSyrovioCommand(254, 0x41, false, null);
                                            // 0x4d
                                            daliSequence.AddSyrovioCommand(254, 0x4d, false, null);
                                            scanManager.syrovioGearFactoryModeEnabled = true;
                                            scanManager.UserIndex++;
                                        }

                                        daliSequence.AddSyrovioCommand(HighByteEins, 4, false, null);
                                    }
                                    else
                                    {
                                        daliSequence = new DaliSequence(TypePriority.ScanStep);

                                        // Sets the two transfer registers to choose the start byte
                                        // in bank 0 (11 for the serial number, 3 for the GTIN),
                                        // then repeats query 197 once per byte: four reads cover
                                        // bytes 11 to 14, six cover bytes 3 to 8.
                                        // SetScanStepResult skips replies 0 and 1, which belong to
                                        // the two register writes.
                                        if (scanManager.GetItemName().Equals("xSerialNumber"))
                                        {
                                            daliSequence.AddTwoByteCommand(Const.DALI_Dtr1, 0x00, null);
                                            daliSequence.AddTwoByteCommand(Const.DALI_Dtr, 11, null);

                                            daliSequence.AddTwoByteCommand(HighByteEins, 197, null);
                                            daliSequence.AddTwoByteCommand(HighByteEins, 197, null);
                                            daliSequence.AddTwoByteCommand(HighByteEins, 197, null);
                                            daliSequence.AddTwoByteCommand(HighByteEins, 197, null);
                                        }
                                        else
                                        {
                                            daliSequence.AddTwoByteCommand(Const.DALI_Dtr1, 0x00, null);
                                            daliSequence.AddTwoByteCommand(Const.DALI_Dtr, 3, null);

                                            daliSequence.AddTwoByteCommand(HighByteEins, 197, null);
                                            daliSequence.AddTwoByteCommand(HighByteEins, 197, null);
                                            daliSequence.AddTwoByteCommand(HighByteEins, 197, null);
                                            daliSequence.AddTwoByteCommand(HighByteEins, 197, null);
                                            daliSequence.AddTwoByteCommand(HighByteEins, 197, null);
                                            daliSequence.AddTwoByteCommand(HighByteEins, 197, null);
                                        }
                                    }
                                    scanManager.UserIndex++;
                                }
                                break;
                            }
                            // Eight commands numbered 8 to 15 in one sequence; their replies 0 to
                            // 7 become cin[0] to cin[7] at stage 4.
                            case 3:
                                {
                                    daliSequence = new DaliSequence(TypePriority.ScanStep, HighByteEins, 8, false);
                                    daliSequence.AddSyrovioCommand(HighByteEins, 9, false, null);
                                    daliSequence.AddSyrovioCommand(HighByteEins, 10, false, null);
                                    daliSequence.AddSyrovioCommand(HighByteEins, 11, false, null);
                                    daliSequence.AddSyrovioCommand(HighByteEins, 12, false, null);
                                    daliSequence.AddSyrovioCommand(HighByteEins, 13, false, null);
                                    daliSequence.AddSyrovioCommand(HighByteEins, 14, false, null);
                                    daliSequence.AddSyrovioCommand(HighByteEins, 15, false, null);
                                    scanManager.UserIndex = 4;
                                    break;
                                }
                        }
                    break;
                }
         }

         if (daliSequence != null)
         {
            scanManager.SendSequence(daliSequence);
            return TypeQueryDataItemResult.Run;
         }
         return TypeQueryDataItemResult.Ok;
      }

      /// <summary>
      /// Stores the replies of a sequence sent by ScanStep. Returns true only after storing the
      /// version at stage 1 or the qti flag at stages 2 or 3, the points where ScanStep has a later
      /// stage for the same item; every other path returns false.
      /// </summary>
      public override Boolean SetScanStepResult(DaliCommunication.ScanManager_Base scanManager, DaliSequence sequence)
      {
         Byte bb;
        switch ( scanManager.GetItemName() ) {
            case "xGtin":
            case "xGtinInfo":
            case "xSerialNumber":
                {
                    switch (scanManager.UserIndex)
                    {
                        case 1:
                            {
                                // ScanStep has already moved UserIndex to 1 before sending the
                                // version query, so stage 1 here holds that query's reply.
                                version.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                return true;
                            }
                        case 2:
                        case 3:
                            {
                                if (version.Valid)
                                {
                                    if (version.Wert == 0)
                                    {
                                        // QTI

                                        if (scanManager.UserIndex == 3)
                                        {
                                            // At stage 3 the five extra commands came first, so
                                            // the qti reply sits at index 5; at stage 2 it is the
                                            // only reply. UserIndex is then set to 3 so the next
                                            // ScanStep reads the cin bytes.
                                            qti.qti.ClearSetReplay(sequence.GetReplyType(5), sequence.GetReplyValue(5));
                                        }
                                        else
                                        {
                                            qti.qti.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                        }

                                        scanManager.UserIndex = 3;
                                        return true;
                                    }
                                    else
                                    {
                                        if (scanManager.GetItemName().Equals("xSerialNumber"))
                                        {
                                            // Replies 2 to 5 go to bank bytes 11 to 14, e.g. reply
                                            // 2 to byte 11; the first two replies belong to the
                                            // register writes.
                                            for (bb = 0; bb < 4; bb++)
                                            {
                                                memoryBank.SetMemoryValue((byte)(bb + 11), sequence.GetReplyType((byte)(bb + 2)), sequence.GetReplyValue((byte)(bb + 2)));
                                            }
                                        }
                                        else
                                        {
                                            // Replies 2 to 7 go to bank bytes 3 to 8.
                                            for (bb = 0; bb < 6; bb++)
                                            {
                                                memoryBank.SetMemoryValue((byte)(bb + 3), sequence.GetReplyType((byte)(bb + 2)), sequence.GetReplyValue((byte)(bb + 2)));
                                            }
                                        }

                                    }
                                }
                                break;
                            }
                        case 4:
                            {
                                // Reply n becomes cin[n]; after that the title container is asked
                                // to update this gear, which can use the new cin data.
                                for (bb = 0; bb < 8; bb++)
                                {
                                    qti.cin[bb].ClearSetReplay(sequence.GetReplyType(bb), sequence.GetReplyValue(bb));
                                }

                                if (controlGearContainer != null && controlGearContainer.deviceTitelContainer != null)
                                {
                                    controlGearContainer.deviceTitelContainer.UpdateControlGear(this);
                                }
                                break;
                            }
                    }
                    break;
                }
            default:
                {
                    #region scanManager.Scanning
                    // Results of ordinary items are stored only while scanManager.SpyEnabled is
                    // false.
                    if ( scanManager.SpyEnabled == false ) {
                        switch ( scanManager.GetItemName() ) {
                            case "groups": 
                            {
                                // Each of the two replies is first turned into a ValidByte so a
                                // failed reply clears its eight group flags instead of writing
                                // bits from a bad value. Example: reply 0 = 0x05 sets groups 0 and
                                // 2 and clears groups 1 and 3 to 7. CheckGroup then tells the
                                // group container.
                                ValidByte reply0_7 = new ValidByte(false, 0);
                                reply0_7.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                ValidByte reply8_15 = new ValidByte(false, 0);
                                reply8_15.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                                for (bb = 0; bb < 8; bb++)
                                {
                                    if (reply0_7.Valid)
                                    {
                                        groups[bb].ValidWert = (reply0_7.Wert & (1 << bb)) != 0;
                                    }
                                    else
                                    {
                                        groups[bb].Clear();
                                    }
                                    if (reply8_15.Valid)
                                    {
                                        groups[bb + 8].ValidWert = (reply8_15.Wert & (1 << bb)) != 0;
                                    }
                                    else
                                    {
                                        groups[bb + 8].Clear();
                                    }
                                }
                                CheckGroup();
                                break;
                            }


                        case "level":
                        {
                            level.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "levelPhysMin":
                        {
                            levelPhysMin.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "levelMin":
                        {
                            levelMin.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "levelMax":
                        {
                            levelMax.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "levelPowerOn":
                        {
                            levelPowerOn.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "levelSysFailure":
                        {
                            levelSysFailure.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "scene_0":
                        {
                            scenes[0].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "scene_1":
                        {
                            scenes[1].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "scene_2":
                        {
                            scenes[2].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "scene_3":
                        {
                            scenes[3].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "scene_4":
                        {
                            scenes[4].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "scene_5":
                        {
                            scenes[5].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "scene_6":
                        {
                            scenes[6].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "scene_7":
                        {
                            scenes[7].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "scene_8":
                        {
                            scenes[8].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "scene_9":
                        {
                            scenes[9].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "scene_10":
                        {
                            scenes[10].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "scene_11":
                        {
                            scenes[11].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "scene_12":
                        {
                            scenes[12].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "scene_13":
                        {
                            scenes[13].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "scene_14":
                        {
                            scenes[14].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "scene_15":
                        {
                            scenes[15].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        }
                        case "fadeRate":
                        case "fadeTime":
                        {
                            // The low nibble is fadeRate and the high nibble fadeTime. Example:
                            // 0x27 gives fadeRate 7 and fadeTime 2.
                            fadeRate.ClearSetReplay(sequence.GetReplyType(0), (Byte)(0x0F & sequence.GetReplyValue(0)));
                            fadeTime.ClearSetReplay(sequence.GetReplyType(0), (Byte)(sequence.GetReplyValue(0) >> 4));
                            break;
                        }

                            case "version":
                                {
                                    version.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                    break;
                                }
                            // A new device type also makes sure the matching device-type child
                            // exists and is marked detected.
                            case "deviceType":
                                {
                                    deviceType.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                    CheckDeviceType();
                                    break;
                                }
                            case "status":
                                {
                                    status.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                    break;
                                }
                            case "controlGear":
                                {
                                    controlGear.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                    break;
                                }
                            case "lampFailure":
                                {
                                    lampFailure.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                    break;
                                }
                            case "lampPowerOn":
                                {
                                    lampPowerOn.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                    break;
                                }
                            case "limitError":
                                {
                                    limitError.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                    break;
                                }
                            case "resetState":
                                {
                                    resetState.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                    break;
                                }
                            case "missingShortAddress":
                                {
                                    missingShortAddress.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                    break;
                                }
                            case "powerFailure":
                                {
                                    powerFailure.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                    break;
                                }

                            case "dtr":
                                {
                                    dtr.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                    break;
                                }
                            case "dtr1":
                                {
                                    dtr1.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                    break;
                                }
                            case "dtr2":
                                {
                                    dtr2.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                    break;
                                }

                            case "randomHigh":
                                {
                                    randomHigh.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                    break;
                                }
                            case "randomMid":
                                {
                                    randomMid.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                    break;
                                }
                            case "randomLow":
                                {
                                    randomLow.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                    break;
                                }
                            case "randomAddress":
                                {
                                    randomHigh.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                                    randomMid.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                                    randomLow.ClearSetReplay(sequence.GetReplyType(2), sequence.GetReplyValue(2));
                                    break;
                                }
                        }
                    }
                    #endregion
                    break;
                }
        }
         return false;
      }
      #endregion

      /// <summary>
      /// Sends one command to this gear's own address with command priority; returns false when the
      /// gear has no port.
      /// </summary>
      public Boolean SendCommand(Byte command)
      {

         DaliSequence sequence = new DaliSequence(TypePriority.Command, HighByteEins, command);
         return SendSequence(sequence);
      }

      /// <summary>
      /// Delegates to the port's SendSequence and returns its result, or false when the port cannot
      /// be found.
      /// </summary>
      public Boolean SendSequence(DaliSequence sequence)
      {
         if (DaliPort != null)
         {
            return DaliPort.SendSequence(sequence);
         }
         return false;
      }

      /// <summary>
      /// True only when communication is allowed, the index is below 16 and that group flag is
      /// valid and set; an index of 16 or more gives false.
      /// </summary>
      public Boolean InGroup(byte groupIndex)
      {
         if (CommunicationAllowed() == true)
         {
            if (groupIndex < 16)
            {
               if (groups[groupIndex].Valid)
               {
                  return groups[groupIndex].Wert;
               }
            }
         }
         return false;
      }

      /// <summary>
      /// True when communication is allowed and at least one group flag is valid and set.
      /// </summary>
      public Boolean InAnyGroup()
      {
         if (CommunicationAllowed() == true)
         {
            for (byte bb = 0; bb < 16; bb++)
            {
               if (groups[bb].Valid)
               {
                  if (groups[bb].Wert == true)
                  {
                     return true;
                  }
               }
            }
         }
         return false;
      }

      /// <summary>
      /// Applies a new arc level as observed on the bus. 255 leaves the level unchanged. With the
      /// "simulateBehavior" option, a non-zero level is clamped into levelMin..levelMax (levelMin
      /// 85 turns 40 into 85), while 0 stays 0 so switching off still works.
      /// </summary>
      private void SetLevelWithLimitation(DaliItem daliItem, byte setLevel)
      {
          if (setLevel != 255)
          {
              if (Common.Options.GetOptionBool("simulateBehavior"))
              {
                  if (setLevel > 0)
                  {
                      if (setLevel < levelMin.Wert)
                      {
                          setLevel = levelMin.Wert;
                      }
                      else if (setLevel > levelMax.Wert)
                      {
                          setLevel = levelMax.Wert;
                      }
                  }
              }

              level.ValidUnchangedWertWithChangeLog(daliItem.time, daliItem, setLevel);
          }
      }

        /// <summary>
        /// Replays an observed bus item onto the stored state when communication is allowed: reply
        /// flags are updated first, then commands and replies are handled by command number, and
        /// numbers 224 to 255 are finally passed to the matching device-type child.
        /// </summary>
        public override void GetDaliItem(DaliItem daliItem)
        {
        if (CommunicationAllowed() == false)
         {
            return;
         }

        CheckInvalidMissingReply(daliItem);

        switch ( daliItem.group ) {
            case TypDaliItemGroup.Command: {
               // Commands that must be sent twice are ignored until the item is marked as the
               // second send.
               if ((daliItem.IsTwice) && (daliItem.twice != TypeTwice.Yes))
               {
                  return;
               };

               // The range checks rely on the TypeCmdNr values in each range being consecutive:
               // the scene or group index is the distance from the first value. Example: Cmd_19
               // gives scene 3. Recalling a scene changes the level only when that scene is valid.
               if ((daliItem.cmdNr >= TypeCmdNr.Cmd_16) && (daliItem.cmdNr <= TypeCmdNr.Cmd_31))
               {
                  int sceneIndex = daliItem.cmdNr - TypeCmdNr.Cmd_16;
                  if (scenes[sceneIndex].Valid)
                  {
                     SetLevelWithLimitation(daliItem, scenes[sceneIndex].Wert);
                  }
               }
               else if ((daliItem.cmdNr >= TypeCmdNr.Cmd_64) && (daliItem.cmdNr <= TypeCmdNr.Cmd_79))
               {
                  int sceneIndex = daliItem.cmdNr - TypeCmdNr.Cmd_64;
                  // Stores the current dtr as the scene level.
                  scenes[sceneIndex].SetValidByteWithChangeLog(daliItem.time, daliItem, dtr);
               }
               else if ((daliItem.cmdNr >= TypeCmdNr.Cmd_80) && (daliItem.cmdNr <= TypeCmdNr.Cmd_95))
               {
                  int sceneIndex = daliItem.cmdNr - TypeCmdNr.Cmd_80;
                  // Writes 255 into the scene, the same value ResetCommand uses for every scene.
                  scenes[sceneIndex].SetWertWithChangeLog(daliItem.time, daliItem, 255);
               }
               else if ((daliItem.cmdNr >= TypeCmdNr.Cmd_96) && (daliItem.cmdNr <= TypeCmdNr.Cmd_111))
               {
                  int groupIndex = daliItem.cmdNr - TypeCmdNr.Cmd_96;
                  // Adds the gear to the group; the next range removes it, and both notify the
                  // group container through CheckGroup.
                  groups[groupIndex].SetWertWithChangeLog(daliItem.time, daliItem, true);
                  CheckGroup();
               }
               else if ((daliItem.cmdNr >= TypeCmdNr.Cmd_112) && (daliItem.cmdNr <= TypeCmdNr.Cmd_127))
               {
                  int groupIndex = daliItem.cmdNr - TypeCmdNr.Cmd_112;
                  groups[groupIndex].SetWertWithChangeLog(daliItem.time, daliItem, false);
                  CheckGroup();
               }
               else
               {
                  switch ( daliItem.cmdNr ) {
                        case TypeCmdNr.Cmd_0: {
                           level.SetWertWithChangeLog(daliItem.time, daliItem, 0);
                           break;
                        }
                        // Raises the level by a step derived from fadeRate, 101.2 /
                        // sqrt(2^fadeRate), rounded. Example: fadeRate 7 gives 101.2 / 11.31 =
                        // 8.95, so 9 steps; level 100 becomes 109, capped at levelMax. A level of
                        // 0 is left unchanged.
                        case TypeCmdNr.Cmd_1: {
                           if (level.Wert > 0)
                           {
                              double temp = 101.2 / Math.Sqrt(Math.Pow(2, fadeRate.Wert));

                              Byte steps = (Byte)Math.Round(temp, 0);
                              Byte levelValue = (byte)(((level.Wert + steps) < levelMax.Wert) ? (level.Wert + steps) : levelMax.Wert);
                              level.ValidUnchangedWertWithChangeLog(daliItem.time, daliItem, levelValue);
                           }
                           break;
                        }
                        case TypeCmdNr.Cmd_2: {
                           if (level.Wert > 0)
                           {
                              double temp = 101.2 / Math.Sqrt(Math.Pow(2, fadeRate.Wert));

                              Byte steps = (byte)Math.Round(temp, 0);
                              // Lowers the level by the same step size. If the result is still at
                              // least levelMin it is used, except that 0 becomes 1; otherwise
                              // levelMin is used. Example: level 100 with 9 steps and levelMin 85
                              // gives 91; level 90 gives 85.
                              Byte levelValue = (byte)(((level.Wert - steps) >= levelMin.Wert) ? (level.Wert - steps == 0 ? 1 : level.Wert - steps) : levelMin.Wert);
                              level.ValidUnchangedWertWithChangeLog(daliItem.time, daliItem, levelValue);
                           }
                           break;
                        }
                        // Raises the level by one, capped at levelMax; a level of 0 stays 0.
                        case TypeCmdNr.Cmd_3: {
                           if (level.Wert > 0)
                           {
                              Byte levelValue = (Byte)(((level.Wert + 1) < levelMax.Wert) ? (level.Wert + 1) : levelMax.Wert);
                              level.ValidUnchangedWertWithChangeLog(daliItem.time, daliItem, levelValue);
                           }
                           break;
                        }
                        case TypeCmdNr.Cmd_4: {
                           if (level.Wert > 0)
                           {
                              // Lowers the level by one but not below levelMin, and a result of 0
                              // becomes 1, so this never switches the gear off.
                              Byte levelValue = (Byte)(((level.Wert - 1) >= levelMin.Wert) ? (level.Wert - 1 == 0 ? 1 : (level.Wert - 1)) : levelMin.Wert);
                              level.ValidUnchangedWertWithChangeLog(daliItem.time, daliItem, levelValue);
                           }
                           break;
                        }
                        case TypeCmdNr.Cmd_5: {
                           // Copies levelMax or levelMin, including its validity, into the level.
                           level.SetValidByteWithChangeLog(daliItem.time, daliItem, levelMax);
                           break;
                        }
                        case TypeCmdNr.Cmd_6: {
                           level.SetValidByteWithChangeLog(daliItem.time, daliItem, levelMin);
                           break;
                        }
                        case TypeCmdNr.Cmd_7: {
                           // Unlike the step down above, falling below levelMin switches off:
                           // level 85 with levelMin 85 gives 0.
                           Byte levelValue = (Byte)(((level.Wert - 1) < levelMin.Wert) ? 0 : level.Wert - 1);
                           level.ValidUnchangedWertWithChangeLog(daliItem.time, daliItem, levelValue);
                           break;
                        }
                        // From off this starts at levelMin; otherwise it raises the level by one,
                        // capped at levelMax.
                        case TypeCmdNr.Cmd_8: {
                           if (level.Wert == 0)
                           {
                              Byte levelValue = levelMin.Wert;
                              level.ValidUnchangedWertWithChangeLog(daliItem.time, daliItem, levelValue);
                           }
                           else
                           {
                              Byte levelValue = (Byte)(((level.Wert + 1) < levelMax.Wert) ? (level.Wert + 1) : levelMax.Wert);
                              level.ValidUnchangedWertWithChangeLog(daliItem.time, daliItem, levelValue);
                           }
                           break;
                        }
                        case TypeCmdNr.Cmd_32: {
                           ResetCommand(daliItem);
                           break;
                        }
                        case TypeCmdNr.Cmd_33: {
                           // Copies the current level, with its validity, into the local dtr copy.
                           dtr.SetValidByte = level;
                           break;
                        }
                        // Takes the new address from dtr: for dtr = 0x0B, (0x0B & 0x7F) >> 1 = 5.
                        // 0xFF means MASK (255). The container is asked to apply the change when
                        // there is one; otherwise the field is set directly.
                        case TypeCmdNr.Cmd_128:
                        {
                            if (dtr.Valid)
                            {
                                byte newAddress;

                                if (dtr.Wert != 0xFF)
                                    newAddress = (Byte)((dtr.Wert & 0x7F) >> 1);
                                else
                                    newAddress = 255; // MASK

                                if (newAddress < 64 || newAddress == 255)
                                {
                                    if (controlGearContainer != null)
                                    {
                                        controlGearContainer.UpdateShortAddress(this, newAddress);
                                    }
                                    else
                                    {
                                        shortAddress.ValidWert = newAddress;
                                    }
                                }
                            }

                            break;
                        }

                        case TypeCmdNr.Cmd_ArcPower:
                        {
                            // A direct level of 255 makes the level unknown instead of storing
                            // 255.
                            if (daliItem.lowByte == 255)
                            {
                                level.Clear();
                            }
                            else
                            {
                                level.SetWertWithChangeLog(daliItem.time, daliItem, daliItem.lowByte);
                            }
                            break;
                        }

                        // With "simulateBehavior", dtr 0xFF changes nothing and a new maximum
                        // below levelMin is raised to levelMin; then the current level is clamped
                        // again against the new limits. Without the option dtr is copied as is.
                        case TypeCmdNr.Cmd_42:
                        {
                            if (Common.Options.GetOptionBool("simulateBehavior"))
                            {
                                if (dtr.Wert == 0xFF)
                                {
                                    break;
                                }

                                if (dtr.Wert < levelMin.Wert)
                                {
                                    levelMax.SetValidByteWithChangeLog(daliItem.time, daliItem, levelMin);
                                }
                                else
                                {
                                    levelMax.SetValidByteWithChangeLog(daliItem.time, daliItem, dtr);
                                }
                                SetLevelWithLimitation(daliItem, level.Wert);
                            }
                            else
                            {
                                levelMax.SetValidByteWithChangeLog(daliItem.time, daliItem, dtr);
                            }
                            break;
                        }
                        case TypeCmdNr.Cmd_43:
                        {
                            // The new minimum is kept between levelPhysMin and levelMax under
                            // "simulateBehavior", then the level is clamped again; dtr 0xFF
                            // changes nothing.
                            if (Common.Options.GetOptionBool("simulateBehavior"))
                            {
                                if (dtr.Wert == 0xFF)
                                {
                                    break;
                                }

                                if (dtr.Wert < levelPhysMin.Wert)
                                {
                                    levelMin.SetValidByteWithChangeLog(daliItem.time, daliItem, levelPhysMin);
                                }
                                else if (dtr.Wert > levelMax.Wert)
                                {
                                    levelMin.SetValidByteWithChangeLog(daliItem.time, daliItem, levelMax);
                                }
                                else
                                {
                                    levelMin.SetValidByteWithChangeLog(daliItem.time, daliItem, dtr);
                                }
                                SetLevelWithLimitation(daliItem, level.Wert);
                            }
                            else
                            {
                                levelMin.SetValidByteWithChangeLog(daliItem.time, daliItem, dtr);
                            }
                            break;
                        }
                        case TypeCmdNr.Cmd_44:
                        {
                            levelSysFailure.SetValidByteWithChangeLog(daliItem.time, daliItem, dtr);
                            break;
                        }
                        case TypeCmdNr.Cmd_45:
                        {
                            levelPowerOn.SetValidByteWithChangeLog(daliItem.time, daliItem, dtr);
                            break;
                        }
                        // Under "simulateBehavior" fadeTime is capped at 15; example dtr 20 gives
                        // 15.
                        case TypeCmdNr.Cmd_46:
                        {
                            if (Common.Options.GetOptionBool("simulateBehavior"))
                            {
                                if (dtr.Wert > 15)
                                {
                                    fadeTime.SetWertWithChangeLog(daliItem.time, daliItem, 15);
                                }
                                else
                                {
                                    fadeTime.SetValidByteWithChangeLog(daliItem.time, daliItem, dtr);
                                }
                            }
                            else
                            {
                                fadeTime.SetValidByteWithChangeLog(daliItem.time, daliItem, dtr);
                            }
                            break;
                        }
                        case TypeCmdNr.Cmd_47:
                        {
                            // fadeRate is capped at 15 and 0 becomes 1 under "simulateBehavior",
                            // so it stays within 1 to 15.
                            if (Common.Options.GetOptionBool("simulateBehavior"))
                            {
                                if (dtr.Wert > 15)
                                {
                                    fadeRate.SetWertWithChangeLog(daliItem.time, daliItem, 15);
                                }
                                else
                                {
                                    if (dtr.Wert == 0)
                                    {
                                        fadeRate.SetWertWithChangeLog(daliItem.time, daliItem, 1);
                                    }
                                    else
                                    {
                                        fadeRate.SetValidByteWithChangeLog(daliItem.time, daliItem, dtr);
                                    }
                                }
                            }
                            else
                            {
                                fadeRate.SetValidByteWithChangeLog(daliItem.time, daliItem, dtr);
                            }
                            break;
                        }

                        default: {
                           break;
                        }
                  }
               }
               break;
            }

            case TypDaliItemGroup.Reply: {

               // Scene query replies map by offset from Cmd_176: Cmd_178 fills scene 2.
               if ((daliItem.cmdNr >= TypeCmdNr.Cmd_176) && (daliItem.cmdNr <= TypeCmdNr.Cmd_191))
               {
                  Byte sceneIndex = (byte)daliItem.cmdNr;
                  scenes[sceneIndex - (byte)TypeCmdNr.Cmd_176].ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
               }
               else
               {
                  switch ( daliItem.cmdNr ) {
                        // Stores the raw status and, with "analyseStatusByte", copies bits 1, 2,
                        // 3, 5, 6 and 7 into the matching flags, each with the reply type so a
                        // failed reply invalidates them too.
                        case TypeCmdNr.Cmd_144: {
                           status.ClearSetReplay(daliItem.ReplyType, daliItem.reply);
                           if (Common.Options.GetOptionBool("analyseStatusByte"))
                           {
                              lampFailure.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, Common.Binary.CheckBit(daliItem.reply, 1));
                              lampPowerOn.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, Common.Binary.CheckBit(daliItem.reply, 2));
                              limitError.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, Common.Binary.CheckBit(daliItem.reply, 3));
                              resetState.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, Common.Binary.CheckBit(daliItem.reply, 5));
                              missingShortAddress.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, Common.Binary.CheckBit(daliItem.reply, 6));
                              powerFailure.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, Common.Binary.CheckBit(daliItem.reply, 7));
                           }
                           break;
                        }
                        case TypeCmdNr.Cmd_145: {
                           controlGear.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                           break;
                        }
                        case TypeCmdNr.Cmd_146: {
                           lampFailure.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                           break;
                        }
                        case TypeCmdNr.Cmd_147: {
                           lampPowerOn.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                           break;
                        }
                        case TypeCmdNr.Cmd_148: {
                           limitError.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                           break;
                        }
                        case TypeCmdNr.Cmd_149: {
                           resetState.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                           break;
                        }
                        case TypeCmdNr.Cmd_150: {
                           missingShortAddress.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                           break;
                        }
                        case TypeCmdNr.Cmd_155: {
                           powerFailure.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                           break;
                        }
                        case TypeCmdNr.Cmd_160: {
                           level.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                           break;
                        }
                        case TypeCmdNr.Cmd_161: {
                           levelMax.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                           break;
                        }
                        case TypeCmdNr.Cmd_162: {
                           levelMin.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                           break;
                        }
                        case TypeCmdNr.Cmd_163: {
                           levelPowerOn.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                           break;
                        }
                        case TypeCmdNr.Cmd_164: {
                           levelSysFailure.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
                           break;
                        }
                        // Same packing as in the scan: high nibble fadeTime, low nibble fadeRate.
                        case TypeCmdNr.Cmd_165: {
                           fadeTime.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, (Byte)(daliItem.reply >> 4));
                           fadeRate.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, (Byte)(0x0F & daliItem.reply));
                           break;
                        }
                        // The eight flags are written with messages blocked, so only one "groups"
                        // message goes out after the loop, followed by a single CheckGroup. Bit g
                        // of the reply is group g; Cmd_193 does the same for groups 8 to 15.
                        case TypeCmdNr.Cmd_192: {
                            blockChangeMessage = true;

                            for (Byte g = 0; g < 8; g++)
                           {
                              if ((daliItem.reply & (1 << g)) != 0)
                              {
                                 groups[g].ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, true, true);
                              }
                              else
                              {
                                 groups[g].ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, false, true);
                              }
                           }

                           blockChangeMessage = false;
                           SendChangeMessage("groups");
                           CheckGroup();
                           break;
                        }
                        case TypeCmdNr.Cmd_193: {
                            blockChangeMessage = true;

                            for (Byte g = 0; g < 8; g++)
                           {
                              if ((daliItem.reply & (1 << g)) != 0)
                              {
                                 groups[g + 8].ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, true, true);
                              }
                              else
                              {
                                 groups[g + 8].ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, false, true);
                              }
                           }
                           blockChangeMessage = false;
                           SendChangeMessage("groups");
                           CheckGroup();
                           break;
                        }

                        // These replies need no handling here; the ones with a value are stored
                        // below only when ReplyExistOk holds.
                        case TypeCmdNr.Cmd_151: {
                           break;
                        }
                        case TypeCmdNr.Cmd_152: {
                           break;
                        }
                        case TypeCmdNr.Cmd_153: {
                           break;
                        }
                        case TypeCmdNr.Cmd_154: {
                           break;
                        }

                        case TypeCmdNr.Cmd_156: {
                           break;
                        }
                        case TypeCmdNr.Cmd_157: {
                           break;
                        }

                        case TypeCmdNr.Cmd_158: {
                           break;
                        }
                        case TypeCmdNr.Cmd_159: {
                           break;
                        }
                  }

                  // These values are set only from replies that exist, so a missing answer leaves
                  // the stored value as it was.
                  if (daliItem.ReplyExistOk)
                  {
                     switch ( daliItem.cmdNr ) {
                        case TypeCmdNr.Cmd_150: {
                           break;
                        }
                        case TypeCmdNr.Cmd_151: {
                           version.ValidWert = daliItem.reply;
                           break;
                        }
                        case TypeCmdNr.Cmd_152: {
                           dtr.ValidWert = daliItem.reply;
                           break;
                        }
                        case TypeCmdNr.Cmd_153: {
                           deviceType.ValidWert = daliItem.reply;
                           //Ergibt sich aus Abfrage DeviceType
                           CheckDeviceType();
                           break;
                        }
                        case TypeCmdNr.Cmd_154: {
                           levelPhysMin.ValidWert = daliItem.reply;
                           break;
                        }
                        case TypeCmdNr.Cmd_156: {
                           dtr1.ValidWert = daliItem.reply;
                           break;
                        }
                        case TypeCmdNr.Cmd_157: {
                           dtr2.ValidWert = daliItem.reply;
                           break;
                        }
                        case TypeCmdNr.Cmd_194: {
                           randomHigh.ValidWert = daliItem.reply;
                           break;
                        }
                        case TypeCmdNr.Cmd_195: {
                           randomMid.ValidWert = daliItem.reply;
                           break;
                        }
                        case TypeCmdNr.Cmd_196: {
                           randomLow.ValidWert = daliItem.reply;
                           break;
                        }

                        case TypeCmdNr.Cmd_155: {
                           break;
                        }

                     }
                  }
               }
               // Only replies are remembered in lastCommand; commands leave it unchanged.
               lastCommand = daliItem;
               break;
            }
         }


         // Device-type commands are forwarded to the child chosen by cmdDeviceType 0 to 7; a
         // missing child or another type drops the item.
         if ((daliItem.cmdNr >= TypeCmdNr.Cmd_224) && (daliItem.cmdNr <= TypeCmdNr.Cmd_255))
         {
             switch ( daliItem.cmdDeviceType)
             {
                 case 0: { ControlGear201 device = GetElementByXmlName("ControlGear201") as ControlGear201; if (device != null) { device.GetDaliItem(daliItem); } break; }
                 case 1: { ControlGear202 device = GetElementByXmlName("ControlGear202") as ControlGear202; if (device != null) { device.GetDaliItem(daliItem); } break; }
                 case 2: { ControlGear203 device = GetElementByXmlName("ControlGear203") as ControlGear203; if (device != null) { device.GetDaliItem(daliItem); } break; }
                 case 3: { ControlGear204 device = GetElementByXmlName("ControlGear204") as ControlGear204; if (device != null) { device.GetDaliItem(daliItem); } break; }
                 case 4: { ControlGear205 device = GetElementByXmlName("ControlGear205") as ControlGear205; if (device != null) { device.GetDaliItem(daliItem); } break; }
                 case 5: { ControlGear206 device = GetElementByXmlName("ControlGear206") as ControlGear206; if (device != null) { device.GetDaliItem(daliItem); } break; }
                 case 6: { ControlGear207 device = GetElementByXmlName("ControlGear207") as ControlGear207; if (device != null) { device.GetDaliItem(daliItem); } break; }
                 case 7: { ControlGear208 device = GetElementByXmlName("ControlGear208") as ControlGear208; if (device != null) { device.GetDaliItem(daliItem); } break; }
             }
         }
      }

      /// <summary>
      /// Only reply items whose query expects an answer change the flags. An error sets
      /// invalidReply, but only for addressed queries; a timeout sets missingReply. A good reply
      /// clears both flags only when the container option "autoResetReplayAnalyse" is on, so
      /// otherwise a flag stays set once raised.
      /// </summary>
      public void CheckInvalidMissingReply(DaliItem daliItem)
      {
          if (daliItem.group == TypDaliItemGroup.Reply)
          {
              if (daliItem.QueryNeedsAnswer)
              {
                  if (daliItem.replyError)
                  {
                      if (daliItem.cmdAdressTyp == TypCmdAdress.Address)
                      {
                          invalidReply.ValidWert = true;
                      }
                      return;
                  }
                  else if (daliItem.replyTimeout)
                  {
                      missingReply.ValidWert = true;
                      return;
                  }
                  else if (daliItem.replyError == false && daliItem.replyTimeout == false)
                  {
                      if (controlGearContainer != null && controlGearContainer.OptionData.GetOptionBool("autoResetReplayAnalyse"))
                      {
                          invalidReply.ValidWert = false;
                          missingReply.ValidWert = false;
                      }
                  }
              }
          }
      }

      #region Funktionen für die internen Abrufe

      /// <summary>
      /// Sets every value to the fixed values used after a reset, with messages blocked so each
      /// single change sends nothing; group membership and one full update message are sent once at
      /// the end.
      /// </summary>
      public void ResetCommand(DaliItem daliItem)
      {
         blockChangeMessage = true;

         for (byte bb = 0; bb < 16; bb++)
         {
            groups[bb].SetWertWithChangeLog(daliItem.time, daliItem, false); // false
         }

         level.SetWertWithChangeLog(daliItem.time, daliItem, 254);
         // The minimum is set from levelPhysMin, including its validity.
         levelMin.SetValidByteWithChangeLog(daliItem.time, daliItem, levelPhysMin); // Phys_Min
         levelMax.SetWertWithChangeLog(daliItem.time, daliItem, 254);
         levelPowerOn.SetWertWithChangeLog(daliItem.time, daliItem, 254);
         levelSysFailure.SetWertWithChangeLog(daliItem.time, daliItem, 254);

         for (int bb = 0; bb < 16; bb++)
         {
            scenes[bb].SetWertWithChangeLog(daliItem.time, daliItem, 255);
         }

         fadeTime.SetWertWithChangeLog(daliItem.time, daliItem, 0);
         fadeRate.SetWertWithChangeLog(daliItem.time, daliItem, 7);

         //Status
         Byte status = this.status.Wert;
         // Keeps status bits 7, 5, 4 and 3 (mask 0xB8), then sets 0x04 and 0x20. Example: 0xFF
         // becomes 0xBC and 0x00 becomes 0x24.
         status &= (128 + 32 + 16 + 8);
         status |= (0x04 + 0x20);
         this.status.ValidUnchangedWertWithChangeLog(daliItem.time, daliItem, status);

         limitError.SetWertWithChangeLog(daliItem.time, daliItem, false);
         resetState.SetWertWithChangeLog(daliItem.time, daliItem, true);

         powerFailure.SetWertWithChangeLog(daliItem.time, daliItem, false);

         // The random address bytes become 0xFF each, set directly without the change log.
         randomHigh.ValidWert = 0xFF;
         randomMid.ValidWert = 0xFF;
         randomLow.ValidWert = 0xFF;

         blockChangeMessage = false;
         CheckGroup();
         SendChangeMessageUpdate();
      }

      #endregion

      #region Funktionen f. den CG

        /// <summary>
        /// Tells the group container that this gear's membership may have changed;
        /// controlGearContainer must be set, only the group container may be missing.
        /// </summary>
        private void CheckGroup()
        {
            if (controlGearContainer.controlGearGroupContainer != null)
            {
                controlGearContainer.controlGearGroupContainer.ControlGearUpdateInGroup(this);
            }
        }

        #endregion

        #region ChangeDeviceType

        /// <summary>
        /// For a valid device type 0 to 7, finds the matching child, creates and adds it when
        /// absent, and marks it detected; other types change nothing. Repeated calls reuse the
        /// child, so no duplicates are added.
        /// </summary>
        public void CheckDeviceType()
        {
            if (deviceType.Valid)
            {
                switch (deviceType.Wert)
                {
                    case 0:
                        {
                            ControlGear201 tempControlGear = GetElementByXmlName("ControlGear201") as ControlGear201;
                            if (tempControlGear == null)
                            {
                                tempControlGear = new ControlGear201(this);
                                Add(tempControlGear);
                            }

                            tempControlGear.p201_Detected.ValidWert = true;

                            break;
                        }

                    case 1:
                        {
                            ControlGear202 tempControlGear = GetElementByXmlName("ControlGear202") as ControlGear202;
                            if (tempControlGear == null)
                            {
                                tempControlGear = new ControlGear202(this);
                                Add(tempControlGear);
                            }

                            tempControlGear.p202_Detected.ValidWert = true;

                            break;
                        }
                    case 2:
                        {
                            ControlGear203 tempControlGear = GetElementByXmlName("ControlGear203") as ControlGear203;
                            if (tempControlGear == null)
                            {
                                tempControlGear = new ControlGear203(this);
                                Add(tempControlGear);
                            }

                            tempControlGear.p203_Detected.ValidWert = true;

                            break;
                        }
                    case 3:
                        {
                            ControlGear204 tempControlGear = GetElementByXmlName("ControlGear204") as ControlGear204;
                            if (tempControlGear == null)
                            {
                                tempControlGear = new ControlGear204(this);
                                Add(tempControlGear);
                            }

                            tempControlGear.p204_Detected.ValidWert = true;

                            break;
                        }
                    case 4:
                        {
                            ControlGear205 tempControlGear = GetElementByXmlName("ControlGear205") as ControlGear205;
                            if (tempControlGear == null)
                            {
                                tempControlGear = new ControlGear205(this);
                                Add(tempControlGear);
                            }

                            tempControlGear.p205_Detected.ValidWert = true;

                            break;
                        }
                    case 5:
                    {
                       ControlGear206 tempControlGear = GetElementByXmlName("ControlGear206") as ControlGear206;
                       if (tempControlGear == null)
                       {
                          tempControlGear = new ControlGear206(this);
                          Add(tempControlGear);
                       }

                       tempControlGear.p206_Detected.ValidWert = true;

                       break;
                    }
                    case 6:
                    {
                       ControlGear207 tempControlGear = GetElementByXmlName("ControlGear207") as ControlGear207;
                       if (tempControlGear == null)
                       {
                          tempControlGear = new ControlGear207(this);
                          Add(tempControlGear);
                       }

                       tempControlGear.p207_Detected.ValidWert = true;

                       break;
                    }
                    case 7:
                    {
                       ControlGear208 tempControlGear = GetElementByXmlName("ControlGear208") as ControlGear208;
                       if (tempControlGear == null)
                       {
                          tempControlGear = new ControlGear208(this);
                          Add(tempControlGear);
                       }

                       tempControlGear.p208_Detected.ValidWert = true;

                       break;
                    }
                }
            }
        }
      #endregion

      #region DataManager

      /// <summary>
      /// Clears every data item except shortAddress and port, so the gear can still be found and
      /// addressed, then lets the base class clear the rest.
      /// </summary>
      public override void SetInvalid()
      {
         foreach (ValidBase validBase in dataItems)
         {
            if (validBase.Name != "shortAddress" && validBase.Name != "port")
            {
               validBase.Clear();
            }
         }
         base.SetInvalid();
      }

      #endregion

        #region IO

        /// <summary>
        /// Restores known child elements from XML. Bank 0 is read into the existing memoryBank; any
        /// other or missing bank number creates an extra MemoryBank_ControlGear with number 255.
        /// "QtiGear" reads into the existing qti. Other names leave element null and are not read
        /// here.
        /// </summary>
        public override void ReadXmlElement(Common.XmlReader reader)
        {
            Element element = null;

            switch (reader.Xml.Name)
            {
                case "MemoryBank_ControlGear":
                    {
                        byte bankNumber = 0;
                        if (reader.Xml.ReadAttrByteX("bankNumber", ref bankNumber) && bankNumber == 0)
                        {
                            element = memoryBank;
                        }
                        else
                        {
                            // alt from old projekt
                            element = new MemoryBank_ControlGear(this, 255);
                            Add(element);
                        }
                        break;
                    }
                case "QtiGear":
                    {
                        {
                            element = qti;
                            break;
                        }
                    }
            }

            if (element != null)
            {
                element.ReadXml(reader);
                // A title element that was just read gets its existing flag set to false.
                if (element.XmlName == "DeviceTitel")
                {
                    DeviceTitel.existing.ValidWert = false;
                }
                // Children with a valid guid are registered in the GuidConnectionContainer carried
                // in reader.tag, when one is there.
                if (element.guid != null && element.guid.Valid)
                {
                    GuidConnectionContainer guidConnectionContainer = reader.tag as GuidConnectionContainer;
                    if (guidConnectionContainer != null)
                    {
                        guidConnectionContainer.Add(element);
                    }
                }
            }


        }

        #endregion

        /// <summary>
        /// Creates no container children by name; always null.
        /// </summary>
        public override Common.Element GetContainerElement(string xmlName, Boolean autoTitel, Boolean makeGuid)
        {
            return null;
        }

      /// <summary>
      /// Appends report lines for this gear, starting with a blank line and the ToString text.
      /// Identity lines follow the version rule: cin details when version is 0 and the qti flag is
      /// true, otherwise GTIN and serial number when their text is valid. Each level line gives the
      /// raw value and its percentage from DimmkurveDaliToPercentString; only valid values are
      /// listed.
      /// </summary>
      public override void FillReportData(ReportData reportData)
      {
        if (reportData != null)
        {
            reportData.Add("");
            String text = String.Format("EVG: {0}", this.ToString());
            reportData.Add(text);

            Boolean startWithOne = this.StartWithOne;

            if (version.Valid)
            {
                if (version.Wert == 0)
                {
                    if (qti.qti.Valid && qti.qti.Wert == true)
                    {
                        text = String.Format("Lumina EVG CIN = {0}", qti.cin.ToString());
                        reportData.Add(text);
                        text = String.Format("Typ = {0}; {1}", ValidCin.GetTyp (qti.cin), ValidCin.GetHW (qti.cin));
                        reportData.Add(text);
                        text = String.Format("Produktion = {0}; {1}", ValidCin.GetDate (qti.cin), ValidCin.GetLocation (qti.cin) );
                        reportData.Add(text);
                    }
                }
                else
                {
                    StringObject gtin = GetDataItemStringObject(new DataItemDiscriptor("xGtin"));
                    StringObject serialNumber = GetDataItemStringObject(new DataItemDiscriptor("xSerialNumber"));

                    if (gtin.status == TypeStringObjcetState.Valid)
                    {
                        text = String.Format("GTIN = {0}", gtin.Text);
                        reportData.Add(text);
                    }
                    if (serialNumber.status == TypeStringObjcetState.Valid)
                    {
                        text = String.Format("Seriennummer = {0}", serialNumber.Text);
                        reportData.Add(text);
                    }
                }
            }

            if (deviceType.Valid)
            {
                text = String.Format("Device Type = {0}", deviceType.Wert);
                reportData.Add(text);
            }

            // The groups text is listed only when all sixteen flags are valid, since
            // GetDataItemStringObject marks it invalid otherwise.
            StringObject groups = GetDataItemStringObject("groups");
            if (groups.status == TypeStringObjcetState.Valid)
            {
                text = String.Format("Gruppen = {0}", groups.text);
                reportData.Add(text);
            }


            if (levelPhysMin.Valid)
            {
               text = String.Format("Physical Min Level = {0} ({1})", levelPhysMin.Wert, Common.DaliUtil.DimmkurveDaliToPercentString(levelPhysMin.Wert));
                reportData.Add(text);
            }
            if (levelMin.Valid)
            {
               text = String.Format("Min Level = {0} ({1})", levelMin.Wert, Common.DaliUtil.DimmkurveDaliToPercentString(levelMin.Wert));
                reportData.Add(text);
            }
            if (levelMax.Valid)
            {
               text = String.Format("Max Level = {0} ({1})", levelMax.Wert, Common.DaliUtil.DimmkurveDaliToPercentString(levelMax.Wert));
                reportData.Add(text);
            }
            if (levelPowerOn.Valid)
            {
               text = String.Format("Power On Level = {0} ({1})", levelPowerOn.Wert, Common.DaliUtil.DimmkurveDaliToPercentString(levelPowerOn.Wert));
                reportData.Add(text);
            }
            if (levelSysFailure.Valid)
            {
               text = String.Format("System Failure Level = {0} ({1})", levelSysFailure.Wert, Common.DaliUtil.DimmkurveDaliToPercentString(levelSysFailure.Wert));
                reportData.Add(text);
            }

            // Scene numbers follow startWithOne, so scene 0 is reported as "Scene 1" when it is
            // set.
            for (Byte scene = 0; scene < 16; scene++)
            {
                if (scenes[scene].Valid)
                {
                    Byte tempScene = scene;
                    if (startWithOne)
                    {
                        tempScene++;
                    }
                    text = String.Format("Scene {2} = {0} ({1})", scenes[scene].Wert, Common.DaliUtil.DimmkurveDaliToPercentString(scenes[scene].Wert), tempScene);
                    reportData.Add(text);
                }
            }
        }
      }
      #endregion
   }
}
