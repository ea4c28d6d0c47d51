/*
 * Holds the two data items of a control gear's fluorescent-lamp extension: a detection flag and an
 * extended version number. Their descriptors sit in one static list shared by all instances, and
 * each instance registers its own values in dataItems. Active scanning is a two-pass state machine
 * keyed by scanManager.UserIndex. ScanStep builds a command sequence and SetScanStepResult reads
 * the reply, and a positive detection moves UserIndex to 1 so the version number is asked next.
 * GetDaliItem instead updates the version number from observed bus traffic, and all addressing
 * depends on controlGear being set.
 */
namespace DaliControlGear
{
  public class ControlGear201 : Common.ElementDataItems
  {
    #region Variabeln

    public Common.ValidBool p201_Detected;
    public Common.ValidByte p201_ExtendedVersionNumber;

    public ControlGear controlGear = null;

    /// <summary>
    /// Shared by every instance and filled once by Init, so descriptor lookups return the same
    /// objects for all gear.
    /// </summary>
    static private Common.DataItemDiscriptorList dataItemList = null;
    #endregion

    #region Methoden

    /// <summary>
    /// Erstellt die DataItemList, falls diese no nicht existiert.
    /// </summary>
    public static void Init ()
    {
      // The null check makes repeated calls harmless; without it each call would append duplicate
      // descriptors.
      if (dataItemList == null)
      {
        dataItemList = new Common.DataItemDiscriptorList();

        dataItemList.list.Add(new Common.DataItemDiscriptor("p201_Detected", Common.TypeShowProperty.Einfach));
        dataItemList.list.Add(new Common.DataItemDiscriptor("p201_ExtendedVersionNumber", Common.TypeShowProperty.Einfach));
      }
    }

    /// <summary>
    /// Erstellt das Busgerät ControlGear201
    /// </summary>
    /// <param name="controlGear">Zugehöriges ControlGear</param>
    public ControlGear201 (ControlGear controlGear)
    {
      if (dataItemList == null)
      {
        // Must run before the lookups below, otherwise GetDataItemByName would be called on a null
        // list.
        Init();
      }

      this.controlGear = controlGear;

      xmlName = "ControlGear201";
      name = "Fluorescent lamps";

      // Each value is bound to its descriptor and to this owner, and adding it to dataItems is
      // what lets CheckScanOnlyIfInvalid in ScanStep see it.
      p201_Detected = new Common.ValidBool(dataItemList.GetDataItemByName("p201_Detected"), this);
      dataItems.Add(p201_Detected);
      p201_ExtendedVersionNumber = new Common.ValidByte(dataItemList.GetDataItemByName("p201_ExtendedVersionNumber"), this);
      dataItems.Add(p201_ExtendedVersionNumber);
    }

    /// <summary>
    /// Fülle eine speziellen DataItemList
    /// </summary>
    /// <param name="list">Aufzufüllende DataItemList</param>
    /// <param name="onlyDefault">Nur die default DataItems</param>
    /// <param name="deep">Tiefe der Liste (benötigt um Endlos-Listen zu vermeiden)</param>
    public override void FillDataItemDiscriptorList (Common.DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
    {
      // Only depths from 1 to deepMax add entries; with deepMax 2, a deep of 0 or 3 adds nothing
      // here, yet the base call below still runs.
      if (deep <= deepMax && deep > 0)
      {
        if (onlyDefault)
        {
          list.AddItem(dataItemList.GetDataItemByName("toString"));
          list.AddItem(dataItemList.GetDataItemByName("p201_Detected"));
          list.AddItem(dataItemList.GetDataItemByName("p201_ExtendedVersionNumber"));
        }
        else
        {
          // Without onlyDefault, the whole static descriptor list is added at once.
          list.AddList(dataItemList);
        }
      }

      // Wichtig! Die Parent-Methode muss aufgerufen werden.
      base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
    }

    /// <summary>
    /// ToString
    /// </summary>
    public override string ToString ()
    {
      System.Text.StringBuilder str = new System.Text.StringBuilder();
      str.Append("Fluorescent...");
      return str.ToString();
    }

    public override void CaptureValueRange (string name, ref Common.ValueRange valueRange)
    {
      // Values are captured only for gear whose detection is known and true; otherwise valueRange
      // stays unchanged, as it does for unmatched names.
      if (!p201_Detected.Valid)
        return;
      if (!p201_Detected.Wert)
        return;

      switch (name)
      {
        case "p201_Detected":
          valueRange.CaptureValidBool(p201_Detected);
          break;
        case "p201_ExtendedVersionNumber":
          valueRange.CaptureValidByte(p201_ExtendedVersionNumber);
          break;
      }
    }

    /// <summary>
    /// Vorbereitung für das Auslesen der ControlGearDaten (zum Beispiel notwendige Inits)
    /// </summary>
    public void ResetGear ()
    {
    }

    /// <summary>
    /// Diese Methode wird nur aufgerufen, wenn die Methode ScanAdvance auf TypeQueryDataItemResult.RUN gesetzt wurde.
    /// </summary>
    /// <param name="scanManager">Zugehöriger ScanManager</param>
    /// <returns>Ergebnis einer Aktion</returns>
    public override Common.TypeQueryDataItemResult ScanStep (DaliCommunication.ScanManager_Base scanManager)
    {
      DaliCommunication.DaliSequence sequence = null;

      // Returning Ok without a sequence lets the scan move on when the gear is on another port or
      // may not communicate.
      if (controlGear.port.Wert != scanManager.Port)
        return Common.TypeQueryDataItemResult.Ok;
      if (!controlGear.CommunicationAllowed())
        return Common.TypeQueryDataItemResult.Ok;

      if (CheckScanOnlyIfInvalid(scanManager, dataItems))
        return Common.TypeQueryDataItemResult.Ok;

      // ------- erster Durchlauf Exist2Addresses1 -------

      if (scanManager.UserIndex == 0)
      {
        switch (scanManager.GetItemName())
        {
          case "p201_Detected":
          case "p201_ExtendedVersionNumber":
            // If detection is already known and true, UserIndex becomes 1 and the second block
            // below runs in this same call. For p201_Detected it has no case, so nothing is sent.
            // A known false also sends nothing.
            if (p201_Detected.Valid)
            {
              if (p201_Detected.Wert)
              {
                scanManager.UserIndex = 1; // zweite Abfrage
              }
            }
            else
            {
              // The detection reply is read from position 1 of this sequence in SetScanStepResult.
              sequence = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Command);
              sequence.AddTwoByteCommand(Common.Const.DALI_EnableDeviceType, 0x00);
              sequence.AddTwoByteCommand(HighByteEins, 0xFF);
            }
            break;
        }
      }

      // ------- zweiter Durchlauf Exist2Addresses2 -------

      if (scanManager.UserIndex == 1)
      {
        switch (scanManager.GetItemName())
        {
          case "p201_ExtendedVersionNumber":
            sequence = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Command);
            sequence.AddTwoByteCommand(Common.Const.DALI_EnableDeviceType, 0x00);
            sequence.AddTwoByteCommand(HighByteEins, 0xFF);
            break;
        }
      }

      // ------- Befehlsübergabe -------

      if (sequence != null)
      {
        // Run makes the scan manager wait for the answer and pass the filled sequence to
        // SetScanStepResult.
        scanManager.SendSequence(sequence);
        return Common.TypeQueryDataItemResult.Run;
      }
      else
      {
        return Common.TypeQueryDataItemResult.Ok;
      }
    }

    /// <summary>
    /// Diese Methode wird nur aufgerufen, wenn die Methode ScanAdvance auf TypeQueryDataItemResult.Run gesetzt wurde.
    /// Hier werden die Antworten der Geräte eingelesen.
    /// </summary>
    /// <param name="scanManager">Zugehöriger ScanManager</param>
    /// <param name="sequence">Gesendete Sequenz mit den Antworten des Gerätes</param>
    public override bool SetScanStepResult (DaliCommunication.ScanManager_Base scanManager, DaliCommunication.DaliSequence sequence)
    {
      // ------- erster Durchlauf Exist2Addresses1 -------

      if (scanManager.UserIndex == 0)
      {
        switch (sequence.GetReplyType(1))
        {
          case Common.TypeReply.Value:
            // Any reply of 1 or more counts as detected. For example, a reply of 0 stores false
            // and leaves UserIndex at 0.
            if (sequence.GetReplyValue(1) >= 1)
            {
              p201_Detected.ValidWert = true;
              scanManager.UserIndex = 1;
              return true;
            }
            p201_Detected.ValidWert = false;
            return true;
          // Clearing makes Valid false again, so the next ScanStep sends the detection query anew.
          // Other reply types are stored as not detected.
          case Common.TypeReply.Invalid:
            p201_Detected.Clear();
            return false;
          default:
            p201_Detected.ValidWert = false;
            return false;
        }
      }

      // ------- zweiter Durchlauf ExistAddresses2 -------

      if (!scanManager.SpyEnabled)
      {
        // The version number is written only when spy mode is off, storing both reply type and
        // value.
        switch (scanManager.GetItemName())
        {
          case "p201_ExtendedVersionNumber":
            p201_ExtendedVersionNumber.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
            break;
        }
      }

      // Reached after the second pass, whether or not spy mode is on.
      return false;
    }

    public override void GetDaliItem (DaliCommunication.DaliItem daliItem)
    {
      if (controlGear == null)
        return;

      // Only gear known to be detected checks for invalid or missing replies.
      if (p201_Detected.Valid && p201_Detected.Wert)
      {
        controlGear.CheckInvalidMissingReply(daliItem);
      }

      // Commands and other groups stop here; only replies go on to update values.
      switch (daliItem.group)
      {
        case DaliCommunication.TypDaliItemGroup.Command:
          return;
        case DaliCommunication.TypDaliItemGroup.Reply:
          // hier weitermachen
          break;
        default:
          return;
      }

      switch (daliItem.cmdNr)
      {
        case DaliCommunication.TypeCmdNr.Cmd_255:
          // Records the reply type and value with a change log entry, using the item's time.
          p201_ExtendedVersionNumber.ClearSetReplayWithChangeLog(daliItem.time, daliItem, daliItem.ReplyType, daliItem.reply);
          break;
      }

      // The value is stored as valid only when the reply exists and is flagged ok.
      if (daliItem.ReplyExistOk)
      {
        switch (daliItem.cmdNr)
        {
          case DaliCommunication.TypeCmdNr.Cmd_255:
            p201_ExtendedVersionNumber.ValidWert = daliItem.reply;
            break;
        }
      }
    }

    public void ResetCommand (DaliCommunication.DaliItem daliItem)
    {
    }
    #endregion

    #region Properties

    public byte HighByteEins
    {
      get
      {
        // Shifts the short address left and sets the low bit. For example, short address 5 gives
        // 11 (0x0B). The byte cast drops any bit shifted above bit 7.
        return (byte)((controlGear.shortAddress.Wert << 1) | 1);
      }
    }
    public byte HighByte
    {
      get
      {
        // Same shift without the low bit, so short address 5 gives 10 (0x0A).
        return (byte)((controlGear.shortAddress.Wert << 1));
      }
    }
    public DaliCommunication.DaliPort DaliPort
    {
      get
      {
        // Returns null when either container in the chain is missing; otherwise the port is looked
        // up by the gear's port number.
        if (controlGear.controlGearContainer != null && controlGear.controlGearContainer.daliPortContainer != null)
        {
          return (DaliCommunication.DaliPort)controlGear.controlGearContainer.daliPortContainer.GetElement(controlGear.port.Wert);
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
  }
}
