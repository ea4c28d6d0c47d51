/*
 * Runs unit discovery on one DALI port of a connected unit and collects what it finds, keeping
 * separate lists for ballasts and couplers. SearchBallasts or SearchCouplers sets unitType, clears
 * that list and starts addressing. Each addressing result is wrapped in a message, fired through
 * EventMsg and routed via messageMap to AddressingHandler, which adds units and calls DelegateStep
 * subscribers. Once addressing finishes, ReadThreadFunctionUnit or the scanning thread walks the
 * list and reads or scans each addressed unit through the matching DaliControl. The finished
 * flags, errorEntry and unitType are shared between these phases, and any callback returning other
 * than Continue stops the current loop.
 */
using System;
using System.Collections.Generic;
using static Common.Interfaces.LogbookTypes;
using DaliCommunication;
using DaliControlGear;
using DaliInputDevice;
using Professional;

///////////////////////////////////////////////////////////////////////
namespace Common.FindUnits
{
   ///////////////////////////////////////////////////////////////////////
   public class Port
   {
      /// <summary>
      /// Holds the scanning thread; it is passed by ref so ThreadEx.StartThread can store the
      /// thread it creates.
      /// </summary>
      private ThreadEx threadScan = null;
      public event System.EventHandler EventMsg;
      /// <summary>
      /// HandleMessages looks up the handler by message tag; a tag with no entry throws
      /// KeyNotFoundException, which HandleMessages swallows, so such messages are silently
      /// dropped.
      /// </summary>
      public Dictionary<DaliMessage.TypeTag, Predicate<object>> messageMap = new Dictionary<DaliMessage.TypeTag, Predicate<object>>();
      /// <summary>
      /// Only the Ballasts and Couplers keys exist, added in the constructor; a unitType other than
      /// these makes every units[unitType] lookup throw.
      /// </summary>
      Dictionary<DataType, List<FoundUnit>> units = new Dictionary<DataType, List<FoundUnit>>();
      /// <summary>
      /// Per-type object that reads, scans and groups found units; chosen by unitType in the read
      /// and scan passes.
      /// </summary>
      Dictionary<DataType, DaliControl> data = new Dictionary<DataType, DaliControl>();
      /// <summary>
      /// Counts SeeMulti and MultiAddress results during addressing; this class only increments it.
      /// </summary>
      int resolvedDoubleAddresses = 0;
      /// <summary>
      /// Index of this port on the connected unit; messages carrying any other port number are
      /// passed over.
      /// </summary>
      byte idx = 255;
      /// <summary>
      /// Hard addressing error; while set, the read and scan passes skip every unit, and the read
      /// pass reports it once as PortError at its end.
      /// </summary>
      AddressingResultEntry errorEntry = null;
      /// <summary>
      /// Remembers an ErrorMultiRandom result; it only becomes the effective errorEntry if
      /// ErrorBrokenBallast follows.
      /// </summary>
      AddressingResultEntry errorEntryDoubleRandom = null;
      bool finishedAddressing = false;
      bool finishedScanning = false;
      bool finishedReading = false;
      /// <summary>
      /// Multicast delegate; when it is invoked, the ResultType of the last subscriber is the one
      /// returned.
      /// </summary>
      Step delegateStep = null;
      int randomizeCounter = 0;
      Addressing_Ballast addressing_Ballast;
      Addressing_Coupler addressing_Coupler;
      DaliUnit_BaseExtended connectedUnit;
      /// <summary>
      /// Selects which list and DaliControl the current phase works on; set by the Search methods
      /// and again by AddressingHandler for each result.
      /// </summary>
      DataType unitType;
      Controller parent;
      ///////////////////////////////////////////////////////////////////////
      public event Step DelegateStep
      {
         add
         {
            delegateStep += value;
         }
         remove
         {
            delegateStep -= value;
         }
      }
      ///////////////////////////////////////////////////////////////////////
      public Port(byte idx, DaliUnit_BaseExtended connectedUnit, Controller parent)
      {
         this.parent = parent;
         this.connectedUnit = connectedUnit;
         // FireEventMsg invokes EventMsg, so every message fired on this port reaches
         // HandleMessages.
         this.EventMsg += HandleMessages;
         messageMap.Add(DaliMessage.TypeTag.SearchForBallasts, OnSearchBallasts);
         messageMap.Add(DaliMessage.TypeTag.SearchForCouplers, OnSearchCouplers);
         //
         data.Add(DataType.Ballasts, new Ballast());
         data.Add(DataType.Couplers, new Coupler());
         //
         units.Add(DataType.Ballasts, new List<FoundUnit>());
         units.Add(DataType.Couplers, new List<FoundUnit>());
         //
         this.idx = idx;
         // If the element is not a DaliPort, port is null and both addressing objects are built
         // with null.
         DaliPort port = connectedUnit.daliPortContainer.GetElement(idx) as DaliPort;
         addressing_Ballast = new Addressing_Ballast(port);
         addressing_Coupler = new Addressing_Coupler(port);
      }
      ///////////////////////////////////////////////////////////////////////
      public int RandomizeCounter
      {
         get
         {
            return randomizeCounter;
         }
         set
         {
            randomizeCounter = value;
         }
      }
      ///////////////////////////////////////////////////////////////////////
      public DataType SearchType
      {
         get
         {
            return unitType;
         }
      }
      ///////////////////////////////////////////////////////////////////////
      public void FireEventMsg(DaliMessage parMsg)
      {
         // The inner catch logs any handler exception. A ThreadAbortException caught there is
         // raised again at the end of that catch block, so it reaches the outer catch, which stops
         // the parent for any other exception but not for an abort.
         try
         {
            try
            {
               EventMsg.Invoke(parMsg, new EventArgs());
            }
            catch (Exception ex)
            {
               ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.FILE, ex);
            }
         }
         catch (Exception exc)
         {
            if (exc.GetType() != typeof(System.Threading.ThreadAbortException))
            {
               parent.Stop();
            }
         }
      }
      ///////////////////////////////////////////////////////////////////////
      private void HandleMessages(object sender, EventArgs e)
      {
         try
         {
            // The message itself arrives as the sender; only its data payload is passed to the
            // mapped handler, and the handler's bool result is dropped here.
            DaliMessage message = sender as DaliMessage;
            if (null != message)
               messageMap[message.Tag](message.data);
         }
         catch
         {
            //
         }
      }
      ///////////////////////////////////////////////////////////////////////
      bool OnSearchBallasts(object sender)
      {
         SearchBallastsMessage.Data message = sender as SearchBallastsMessage.Data;
         // Results for other ports return true so they pass through; for this port the answer is
         // AddressingHandler's, true meaning Continue.
         return idx == message.port ? AddressingHandler(DataType.Ballasts, message.port, message.result, message.shortAddress, message.randomAddress) : true;
      }
      ///////////////////////////////////////////////////////////////////////
      bool OnSearchCouplers(object sender)
      {
         SearchCouplersMessage.Data message = sender as SearchCouplersMessage.Data;
         return idx == message.port ? AddressingHandler(DataType.Couplers, message.port, message.result, message.shortAddress, message.randomAddress) : true;
      }
      ///////////////////////////////////////////////////////////////////////
      int AddUnit(byte parPort, byte parAddress)
      {
         // With no channel the id has three parts only.
         return AddUnit(parPort, parAddress, null);
      }
      ///////////////////////////////////////////////////////////////////////
      public int AddUnit(byte parPort, byte parAddress, string parChannel)
      {
         FoundUnit foundUnit = new FoundUnit();
         foundUnit = new FoundUnit();
         foundUnit.address = parAddress;
         foundUnit.port = parPort;
         // Example: Ballasts, port 1, address 5 gives "Ballasts-1-5"; with channel "A" the id
         // becomes "Ballasts-1-5-A".
         foundUnit.id = unitType.ToString() + "-" + parPort.ToString() + "-" + parAddress.ToString();
         
         if (null != parChannel && 0 != parChannel.Length)
         {
            foundUnit.id += "-" + parChannel;
         }

         foundUnit.state = FoundUnit.UnitState.None;
         // A unit that SearchHelper already finds in the list is not added again; the method
         // returns the index SearchHelper reports for it, either the existing entry or the one
         // just appended.
         SearchHelper searchHelper = new SearchHelper(units[unitType]);
         if (!searchHelper.Contains(foundUnit))
         {
            units[unitType].Add(foundUnit);
         }
         return searchHelper.GetIndex(foundUnit);
      }
      ///////////////////////////////////////////////////////////////////////
      void AssignName(ref FoundUnit parFoundUnit, Configuration parConfig)
      {
         // An unmatched unit gets a default name chosen against every non-empty name already used
         // in the current list; a matched unit takes the assigned unit's name only when it has no
         // name yet.
         if (parFoundUnit.assignedUnit == null)
         {
            List<string> usedNames = new List<string>();
            foreach (FoundUnit tmp in units[unitType])
            {
               if (null != tmp.name && 0 != tmp.name.Length)
               {
                  usedNames.Add(tmp.name);
               }
            }
            parFoundUnit.SetDefaultName(usedNames, parConfig);
         }
         else
         {
            if (null == parFoundUnit.name || 0 == parFoundUnit.name.Length)
            {
               parFoundUnit.name = parFoundUnit.assignedUnit.Name;
            }
         }
      }
      ///////////////////////////////////////////////////////////////////////
      void PrepareSearch()
      {
         // Resets all phase flags and both error entries and empties the list for the current
         // unitType, so callers must set unitType first.
         finishedAddressing = false;
         finishedScanning = false;
         finishedReading = false;
         errorEntry = null;
         errorEntryDoubleRandom = null;
         units[unitType].Clear();
      }
      ///////////////////////////////////////////////////////////////////////
      public void SearchBallasts()
      {
         unitType = DataType.Ballasts;
         // Only the ballast search clears the connected unit's control gear container.
         connectedUnit.controlGearContainer.ClearContainer();
         PrepareSearch();
         // Each addressing result comes back through AddressingBallastsHandler, which fires it as
         // a message into AddressingHandler.
         addressing_Ballast.Start(new AddressingResultsEventHandler(AddressingBallastsHandler));
      }
      ///////////////////////////////////////////////////////////////////////
      public void CancelReadDataScanManager()
      {
         data[DataType.Ballasts].CancelReadDataScanManager();
         data[DataType.Couplers].CancelReadDataScanManager();
      }
      ///////////////////////////////////////////////////////////////////////
      public void SearchCouplers()
      {
         unitType = DataType.Couplers;
         PrepareSearch();
         addressing_Coupler.Start(new AddressingResultsEventHandler(AddressingCouplersHandler));
      }
      ///////////////////////////////////////////////////////////////////////
      public ResultType DelegateStepChecked(DelegateType type, object data)
      {
         // With no subscribers every stage gets Continue, so the whole flow runs without a veto.
         ResultType result = ResultType.Continue;
         if (null != delegateStep)
         {
            result = delegateStep.Invoke(type, data);
         }
         return result;
      }
      ///////////////////////////////////////////////////////////////////////
      bool AddressingHandler(DataType unitType, byte port, TypeAddressingResult daliResult, byte shortAddress, uint randomAddress)
      {
        // The method returns true only when the final result is Continue, which tells the caller
        // to go on with addressing.
        ResultType result = ResultType.Continue;
        // Overwrites the field so AddUnit and the list lookups use the list of the message's type.
        this.unitType = unitType;
        //
        ProtocolCenter.Add((RaiseCategory)0, (Logging)2, daliResult.ToString() + " P(" + port.ToString() + ") A(" + shortAddress.ToString() + ")");
        //
        AddressingResultEntry warningEntry = null;
        try
        {
            switch (daliResult)
            {
                case TypeAddressingResult.See:
                    {
                    // AddUnit's index is narrowed to a byte before it is used to fetch the unit
                    // for the callback.
                    byte newIdx = (byte)AddUnit(port, shortAddress);
                    result = DelegateStepChecked(DelegateType.PortAddressOccupied, units[unitType][newIdx]);
                    break;
                    }
                case TypeAddressingResult.SeeMulti:
                case TypeAddressingResult.MultiAddress:
                    {
                    ++resolvedDoubleAddresses;
                    // Passes the port index rather than a unit, since no single unit is added for
                    // a shared address.
                    result = DelegateStepChecked(DelegateType.PortAddressShared, idx);
                    //
                    break;
                    }
                case TypeAddressingResult.SetAddress:
                case TypeAddressingResult.FoundAddress:
                    //
                    result = DelegateStepChecked(DelegateType.PreControllerFound, null);
                    if (ResultType.Continue == result)
                    {
                        int newIdx = AddUnit(port, shortAddress);
                        // Addressed is the only state the read and scan passes act on.
                        units[unitType][newIdx].state = FoundUnit.UnitState.Addressed;
                        result = DelegateStepChecked(DelegateType.PostControllerFound, units[unitType][newIdx]);
                    }
                    break;
                //
                case TypeAddressingResult.ErrorMultiRandom:
                    //
                    errorEntryDoubleRandom = new AddressingResultEntry();
                    errorEntryDoubleRandom.port = port;
                    errorEntryDoubleRandom.result = daliResult;
                    errorEntryDoubleRandom.shortAddress = shortAddress;
                    errorEntryDoubleRandom.randomAddress = randomAddress;
                    break;
                // Missing and appearing devices change nothing, and the result stays Continue.
                case TypeAddressingResult.ErrorMissingDevice:
                    break;
                case TypeAddressingResult.ErrorAppearanceDevice:
                    break;
                //
                case TypeAddressingResult.ErrorDali:
                    //
                    errorEntry = new AddressingResultEntry();
                    errorEntry.port = port;
                    errorEntry.result = daliResult;
                    errorEntry.shortAddress = shortAddress;
                    errorEntry.randomAddress = randomAddress;
                    DelegateStepChecked(DelegateType.PortError, errorEntry);
                    //
                    break;
                //
                case TypeAddressingResult.ErrorNoDaliVoltage:
                case TypeAddressingResult.ErrorMoreThan64Ballast:
                case TypeAddressingResult.ErrorMoreThan64BallastClearShortAddress:
                    //
                    errorEntry = new AddressingResultEntry();
                    errorEntry.port = port;
                    errorEntry.result = daliResult;
                    errorEntry.shortAddress = shortAddress;
                    errorEntry.randomAddress = randomAddress;
                    // These errors send PortRetry before PortError, and the entry blocks the read
                    // and scan passes like ErrorDali.
                    DelegateStepChecked(DelegateType.PortRetry, idx);
                    DelegateStepChecked(DelegateType.PortError, errorEntry);
                    //
                    break;
                //
               case TypeAddressingResult.ErrorTryAgain:
                    //
                    warningEntry = new AddressingResultEntry();
                    warningEntry.port = port;
                    warningEntry.result = daliResult;
                    warningEntry.shortAddress = shortAddress;
                    warningEntry.randomAddress = randomAddress;
                    //
                    DelegateStepChecked(DelegateType.PortWarning, warningEntry);
                    DelegateStepChecked(DelegateType.PortRetry, idx);
                    break;
                //
                case TypeAddressingResult.ErrorBrokenBallast:
                    //
                    if (null != errorEntryDoubleRandom)
                    {
                        errorEntry = errorEntryDoubleRandom;
                    }
                    //
                    ProtocolCenter.Add((RaiseCategory)2, (Logging)2, daliResult.ToString() + " " + Resource.GetString("IDS_Port") + " " + Unit.PortName(port));
                    //
                    finishedAddressing = true;
                    result = DelegateStepChecked(DelegateType.PortFinished, idx);
                    break;
                //
                case TypeAddressingResult.Finish:
                    //
                    if (null != errorEntry)
                    {
                        // errorEntry is cleared and then restored around setting the flag, so it
                        // ends unchanged and still reaches PortError at the end of the read pass;
                        // PortFinished is sent on every Finish in this case.
                        AddressingResultEntry errorEntryTmp = errorEntry;
                        errorEntry = null;
                        //
                        finishedAddressing = true;
                        errorEntry = errorEntryTmp;
                        result = DelegateStepChecked(DelegateType.PortFinished, idx);
                    }
                    else
                    {
                        // Without an error, PortFinished is sent only on the first Finish; a
                        // repeated Finish just leaves the flag set.
                        bool stateTmp = finishedAddressing;
                        finishedAddressing = true;
                        if (!stateTmp)
                        {
                            result = DelegateStepChecked(DelegateType.PortFinished, idx);
                        }
                    }
                    break;
            }
        }
        catch
        { }
        return (ResultType.Continue == result);
    }
      ///////////////////////////////////////////////////////////////////////
      void AddressingBallastsHandler(byte port, TypeAddressingResult result, bool finish, byte shortAddress, uint randomAddress)
      {
         // The finish flag is not forwarded; the result reaches AddressingHandler through the
         // message map.
         FireEventMsg(new SearchBallastsMessage(port, result, shortAddress, randomAddress));
      }
      ///////////////////////////////////////////////////////////////////////
      void AddressingCouplersHandler(byte port, TypeAddressingResult result, bool finish, byte shortAddress, uint randomAddress)
      {
         // Same routing as the ballast handler, but under the coupler tag, so OnSearchCouplers
         // handles it.
         FireEventMsg(new SearchCouplersMessage(port, result, shortAddress, randomAddress));
      }
      ///////////////////////////////////////////////////////////////////////
      public void StartWorker()
      {
      }
      ///////////////////////////////////////////////////////////////////////
      public void CleanUp()
      {
         try
         {
            List<daliCmdEntry> daliCmdList = new List<daliCmdEntry>();
            daliCmdList.Clear();
            // Each command is queued twice, and the list is sent to this port with false as the
            // third argument, where Prepare passes true.
            daliCmdList.Add(new daliCmdEntry(254, 192, 42, SendMode.Send2Address, idx, false));
            daliCmdList.Add(new daliCmdEntry(254, 192, 42, SendMode.Send2Address, idx, false));
            daliCmdList.Add(new daliCmdEntry(254, 192, 39, SendMode.Send2Address, idx, false));
            daliCmdList.Add(new daliCmdEntry(254, 192, 39, SendMode.Send2Address, idx, false));
            // Any failure while building or sending the list is swallowed.
            Global.data.SendDaliCmdLst(daliCmdList, idx, false, connectedUnit);
         }
         catch
         { }
      }
      ///////////////////////////////////////////////////////////////////////
      public void Prepare()
      {
         try
         {
            List<daliCmdEntry> daliCmdList = new List<daliCmdEntry>();
            daliCmdList.Clear();
            // The same command is queued twice before sending; exceptions are swallowed as in
            // CleanUp.
            daliCmdList.Add(new daliCmdEntry(254, 192, 41, SendMode.Send2Address, idx, false));
            daliCmdList.Add(new daliCmdEntry(254, 192, 41, SendMode.Send2Address, idx, false));
            //
            Global.data.SendDaliCmdLst(daliCmdList, idx, true, connectedUnit);
         }
         catch
         { }
      }
      ///////////////////////////////////////////////////////////////////////
      public void Stop()
      {
         // Both addressing runs and both read/scan managers are stopped whichever type is active,
         // and both lists are emptied.
         addressing_Ballast.Abort(false);
         addressing_Coupler.Abort(false);
         CancelReadDataScanManager();
         foreach (KeyValuePair<DataType, List<FoundUnit>> item in units)
         {
            item.Value.Clear();
         }
         DaliPort port;
         try
         {
            // GetDaliPort returns null when the port cannot be resolved, and then no sequence is
            // aborted.
            port = GetDaliPort();
            if (port != null)
            {
               port.AbortSequence();
            }
         }
         catch
         {
            //
         }
      }
      ///////////////////////////////////////////////////////////////////////
      ResultType ReadThreadFunctionUnit(int index)
      {
         ResultType result = ResultType.Continue;
         // Only Addressed units are processed; any other unit returns Continue without callbacks.
         FoundUnit foundUnit = units[unitType][index];
         if (foundUnit.state == FoundUnit.UnitState.Addressed)
         {
            try
            {
               // StartReadUnitData can skip this unit by returning other than Continue.
               result = DelegateStepChecked(DelegateType.StartReadUnitData, foundUnit);
               //
               if (ResultType.Continue == result)
               {
                  bool res = true;
                  //
                  try
                  {
                     res = data[unitType].ReadData(ref foundUnit, connectedUnit);
                     if (res)
                     {
                        foundUnit.state = FoundUnit.UnitState.DataRead;
                        result = DelegateStepChecked(DelegateType.MergeData, foundUnit);
                     }
                     else
                     {
                        // A failed read marks the unit Error, but since result is still Continue,
                        // naming, logging and SetGroups still run for it.
                        foundUnit.state = FoundUnit.UnitState.Error;
                     }
                     if (ResultType.Continue == result)
                     {
                        // Naming needs the parent's configuration, so it is skipped without a
                        // parent.
                        if (null != parent)
                           AssignName(ref foundUnit, parent.config);
                        //
                        try
                        {
                           if (null == foundUnit.assignedUnit)
                           {
                              // Logged only for units not matched to an existing unit.
                              string headline = "Found new device";
                              string info = string.Format("{0} Name({1}) Address({2}) Port({3}) Channel({4})", foundUnit.type.ToString(), foundUnit.name, Unit.AddressName(foundUnit.address), Unit.PortName(foundUnit.port), foundUnit.channelIndex.ToString());
                              ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, headline, info);
                           }
                        }
                        catch
                        {}
                        data[unitType].SetGroups(ref foundUnit, connectedUnit);
                        result = DelegateStepChecked(DelegateType.ReadUnitData, foundUnit);
                     }
                  }
                  catch (KeyNotFoundException)
                  {
                     //
                  }
               }
            }
            catch
            {}
            finally
            {
               // The finally block overwrites result, so FinishReadUnitData alone decides whether
               // the loop over units goes on, even after an earlier stop.
               result = DelegateStepChecked(DelegateType.FinishReadUnitData, foundUnit);
            }
         }
         return result;
      }
      ///////////////////////////////////////////////////////////////////////
      public ResultType ReadThreadFunctionUnit()
      {
         ResultType result = ResultType.Continue;
         try
         {
            // With a stored addressing error no unit is read, but the finally block still runs.
            if (null == errorEntry)
            {
               // The loop ends at the first unit whose callbacks return other than Continue.
               for (int i = 0; ResultType.Continue == result && units[unitType].Count > i; ++i)
               {
                  // ReadPortData is asked before each unit and can stop the pass.
                  result = DelegateStepChecked(DelegateType.ReadPortData, false);
                  try
                  {
                     if (ResultType.Continue == result)
                     {
                        result = this.ReadThreadFunctionUnit(i);
                     }
                  }
                  catch
                  {}
               }
            }
         }
         catch
         {}
         finally
         {
            // Marks the read phase as the finished one and clears the other two flags.
            finishedAddressing  = false;
            finishedScanning     = false;
            finishedReading      = true;
            //
            if (null != errorEntry)
            {
               AddressingResultEntry errorEntryTmp = errorEntry;
               errorEntry = null;
               DelegateStepChecked(DelegateType.PortError, errorEntryTmp);
            }
            // PortCompleted is sent only when nothing stopped the pass, even if an error was just
            // reported.
            if (ResultType.Continue == result)
            {
               result = DelegateStepChecked(DelegateType.PortCompleted, idx);
            }
         }
         return result;
      }
      ///////////////////////////////////////////////////////////////////////
      public DaliPort GetDaliPort()
      {
         DaliPort port = null;
         try
         {
            if (connectedUnit != null)
            {
               // Indexes the container directly; any failure returns null rather than throwing.
               port = connectedUnit.daliPortContainer.container[idx] as DaliPort;
            }
         }
         catch
         { 
            //
         }
         return port;
      }
      ///////////////////////////////////////////////////////////////////////
      public System.Collections.Generic.Dictionary<DataType, List<FoundUnit>> Units
      {
         get
         {
            // Returns the live dictionary, so changes made by callers affect this port's lists.
            return units;
         }
      }
      ///////////////////////////////////////////////////////////////////////
      public byte Idx
      {
         get
         {
            return idx;
         }
      }
      ///////////////////////////////////////////////////////////////////////
      public bool FinishedAddressing
      {
         get
         {
            return finishedAddressing;
         }
      }
      ///////////////////////////////////////////////////////////////////////
      public bool FinishedReading
      {
         get
         {
            return finishedReading;
         }
      }
      ///////////////////////////////////////////////////////////////////////
      public bool FinishedScanning
      {
         get
         {
            return finishedScanning;
         }
      }
      ///////////////////////////////////////////////////////////////////////
      ResultType ScanThreadFunctionUnit(int index)
      {
         ResultType result = ResultType.Continue;
         // Only Addressed units are scanned; others return Continue without callbacks.
         FoundUnit foundUnit = units[unitType][index];
         if (foundUnit.state == FoundUnit.UnitState.Addressed)
         {
            try
            {
               result = DelegateStepChecked(DelegateType.StartScanUnitData, foundUnit);
               //
               if (ResultType.Continue == result)
               {
                  bool res = true;
                  //
                  try
                  {
                     // ScanData receives the whole list and this port along with the unit.
                     res = data[unitType].ScanData(ref foundUnit, units[unitType], connectedUnit, this);
                     //
                     if (!res)
                     {
                        // A failed scan marks the unit Error, which keeps it out of later read and
                        // scan passes.
                        foundUnit.state = FoundUnit.UnitState.Error;
                     }
                  }
                  catch (KeyNotFoundException)
                  {
                     //
                  }
               }
            }
            catch
            {}
            finally
            {
               // As in the read pass, FinishScanUnitData's answer replaces the result and decides
               // whether scanning goes on.
               result = DelegateStepChecked(DelegateType.FinishScanUnitData, foundUnit);
            }
         }
         return result;
      }
      ///////////////////////////////////////////////////////////////////////
      public ResultType ScanThreadFunctionUnit()
      {
         ResultType result = ResultType.Continue;
         try
         {
            if (null == errorEntry)
            {
               for (int i = 0; ResultType.Continue == result && units[unitType].Count > i; ++i)
               {
                  result = DelegateStepChecked(DelegateType.ScanPortData, false);
                  //
                  try
                  {
                     if (ResultType.Continue == result)
                     {
                        result = this.ScanThreadFunctionUnit(i);
                     }
                  }
                  catch
                  {}
               }
               // Units left Scanned are set back to Addressed so a later read pass picks them up;
               // this runs even when the loop stopped early.
               foreach (FoundUnit unit in units[unitType])
               {
                  unit.state = (FoundUnit.UnitState.Scanned == unit.state) ? FoundUnit.UnitState.Addressed : unit.state;
               }
            }
         }
         catch
         {}
         finally
         {
            finishedAddressing   = false;
            // Marks scanning as the finished phase and clears the addressing and reading flags.
            finishedScanning     = true;
            finishedReading      = false;
            //
            if (ResultType.Continue == result)
            {
               // PortScanFinished is sent only when the scan was not stopped.
               result = DelegateStepChecked(DelegateType.PortScanFinished, idx);
            }
         }
         return result;
      }
      ///////////////////////////////////////////////////////////////////////
      public void StartWorker_Scanning()
      {
         try
         {
            // Scanning runs on its own thread; a failure to start it is swallowed.
            ThreadEx.StartThread(ref threadScan, new ThreadEx.ThreadStartEx(ThreadFunction_Scanning));
         }
         catch
         { }
      }
      ///////////////////////////////////////////////////////////////////////
      private void ThreadFunction_Scanning(object sender)
      {
         ResultType result = ResultType.Continue;
         try
         {
            ThreadEx threadEx = (ThreadEx)sender;
            // Scanning runs only after addressing finished and while the thread is not asked to
            // terminate.
            if (!threadEx.Terminate && FinishedAddressing)
               ScanThreadFunctionUnit();
         }
         catch
         { }
         finally
         {
            // The flags are set again here, because the scan may have been skipped or may have
            // thrown.
            finishedAddressing = false;
            finishedScanning = true;
            finishedReading = false;
            //
            if (null != delegateStep)
            {
               // PortCompleted is sent in every case, even when no scan ran; its result is not
               // used.
               result = delegateStep(DelegateType.PortCompleted, idx);
            }
         }
      }
   }
}
