/*
 * Runs a unit search over every port of a connected DALI unit and merges the results into a
 * configuration. SearchBallasts or SearchCouplers stops running worker threads and clears the
 * assigned flags of matching configured units. It then prepares each Port, subscribes port_Step to
 * it and starts that port's search. Ports report through port_Step, which forwards each event to
 * this class's own subscribers and advances the phases: all addressed starts the scan thread, all
 * scanned starts the reader thread, and all read resolves duplicate serials and raises SearchDone.
 * Merge and Copy turn the FoundUnit results into configuration Units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Professional;
using SYROVIO.LMS.Localization;

namespace Common.FindUnits
{
	public class Controller
	{
		private DaliCommunication.DaliUnit_BaseExtended connectedUnit;

		/// <summary>
		/// One Port for each index below Const.Port_Amount. The list stays empty when the
		/// constructor gets a null connectedUnit, and then every PortsFinished property is true
		/// because its loop never runs.
		/// </summary>
		public List<Port> ports = null;

		/// <summary>
		/// A lock-free add and remove: the delegate is rebuilt and swapped in with CompareExchange,
		/// and the loop retries if another thread changed delegateStep in between.
		/// </summary>
		public event Step DelegateStep
		{
			add
			{
				Step oldStep = delegateStep;
				Step currentStep;
				do
				{
					currentStep = oldStep;
					Step newStep = (Step)Delegate.Combine(currentStep, value);
					oldStep = System.Threading.Interlocked.CompareExchange<Step>(ref delegateStep, newStep, currentStep);
				} while (oldStep != currentStep);
			}

			remove
			{
				Step oldStep = delegateStep;
				Step currentStep;
				do
				{
					currentStep = oldStep;
					Step newStep = (Step)Delegate.Remove(currentStep, value);
					oldStep = System.Threading.Interlocked.CompareExchange<Step>(ref delegateStep, newStep, currentStep);
				} while (oldStep != currentStep);
			}
		}
		private Step delegateStep = null;

		public Professional.Configuration config = null;

		/// <summary>
		/// Selects which result lists FindUsingRandomAddress and CheckForDoubleSerial work on; it
		/// is set by whichever search started last.
		/// </summary>
		Professional.DataType unitType = DataType.Ballasts;

		public Controller(DaliCommunication.DaliUnit_BaseExtended connectedUnit, Professional.Configuration parConfig)
		{
			this.connectedUnit = connectedUnit;
			config = parConfig;
			ports = new List<Port>();
			if (null != connectedUnit)
			{
				for (byte i = 0; i < Const.Port_Amount; i++)
				{
					this.ports.Add(new Port(i, connectedUnit, this));
				}
			}
		}

		/// <summary>
		/// Clears assigned on each configured unit of the given kind so the following search can
		/// match it again. Couplers also covers gateways; any other type value resets nothing.
		/// </summary>
		public void ResetAssigned(Professional.DataType type)
		{
			foreach (Professional.Unit u in this.config.UnitList.Units)
			{
				if (
						(u.IsBallast() && (type == Professional.DataType.Ballasts))
					||  (u.IsCoupler() && (type == Professional.DataType.Couplers))
					||  (u.IsGateway() && (Professional.DataType.Couplers == type))
					)
				{
					u.assigned = false;
				}
			}
		}

		/// <summary>
		/// Rebuilt on every access, keyed by type and then by port index. Only the Ballasts and
		/// Couplers keys exist, and Dictionary.Add throws if two ports share an Idx.
		/// </summary>
		public System.Collections.Generic.Dictionary<Professional.DataType, System.Collections.Generic.Dictionary<byte, List<FoundUnit>>> Units
		{
			get
			{
				Dictionary<Professional.DataType, Dictionary<byte, List<FoundUnit>>> retval = new Dictionary<DataType, Dictionary<byte, List<FoundUnit>>>();
				retval.Add(DataType.Ballasts, new Dictionary<byte, List<FoundUnit>>());
				retval.Add(DataType.Couplers, new Dictionary<byte, List<FoundUnit>>());

				foreach (Port port in this.ports)
				{
					retval[DataType.Ballasts].Add(port.Idx, port.Units[DataType.Ballasts]);
					retval[DataType.Couplers].Add(port.Idx, port.Units[DataType.Couplers]);
				}

				return retval;
			}
		}

		/// <summary>
		/// Threads from an earlier run are stopped before the flags are reset and the ports
		/// prepared. Each port is subscribed before its search starts, so its first event reaches
		/// port_Step. Every call adds one more subscription per port, and Finish removes one.
		/// </summary>
		public void SearchBallasts()
		{
			this.unitType = DataType.Ballasts;

			if (null != this.scanThread)
			{
				ThreadEx.StopThread(ref this.scanThread, this.Lock);
			}

			if (null != this.readerThread)
			{
				ThreadEx.StopThread(ref this.readerThread, this.Lock);
			}

			ResetAssigned(DataType.Ballasts);

			this.Prepare();

			foreach (Port port in this.ports)
			{
				port.RandomizeCounter = 0;
				port.DelegateStep += new Step(port_Step);
				port.SearchBallasts();
			}
		}

		public void SearchCouplers()
		{
			this.unitType = DataType.Couplers;

			// Also empties the connected unit's input device container; this dereferences
			// connectedUnit before anything else runs.
			this.connectedUnit.inputDeviceContainer.ClearContainer();

			if (null != this.scanThread)
			{
				ThreadEx.StopThread(ref this.scanThread, this.Lock);
			}

			if (null != this.readerThread)
			{
				ThreadEx.StopThread(ref this.readerThread, this.Lock);
			}

			ResetAssigned(DataType.Couplers);

			this.Prepare();

			foreach (Port port in this.ports)
			{
				port.RandomizeCounter = 0;
				port.DelegateStep += new Step(port_Step);
				port.SearchCouplers();
			}
		}

		/// <summary>
		/// Aborts any running sequence on each port's DALI port before preparing it. A failure
		/// while aborting is swallowed so that port is still prepared, whereas a failure in
		/// port.Prepare silently ends the loop.
		/// </summary>
		private void Prepare()
		{
			try
			{
				foreach (Port port in this.ports)
				{  
					try
					{
						DaliCommunication.DaliPort daliPort = port.GetDaliPort();
						if (null != daliPort)
						{
							daliPort.AbortSequence();
						}
					}
					catch
					{
					}
					port.Prepare();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Each port's flag is combined with &amp;=, so one unfinished port makes the result false;
		/// the scanning and reading properties below work the same way.
		/// </summary>
		public bool PortsFinishedAddressing
		{
			get
			{
				bool finished = true;
				foreach (Port port in this.ports)
				{
					finished &= port.FinishedAddressing;
				}
				return finished;
			}
		}

		public bool PortsFinishedScanning
		{
			get
			{
				bool finished = true;
				foreach (Port port in this.ports)
				{
					finished &= port.FinishedScanning;
				}
				return finished;
			}
		}

		public bool PortsFinishedReading
		{
			get
			{
				bool finished = true;
				foreach (Port port in this.ports)
				{
					finished &= port.FinishedReading;
				}
				return finished;
			}
		}

		/// <summary>
		/// Ports are cleaned up before the worker threads are stopped; any exception ends the
		/// method without being reported.
		/// </summary>
		private void CleanUp()
		{
			try
			{
				foreach (Port port in this.ports)
				{
					port.CleanUp();
				}

				if (null != this.scanThread)
				{
					ThreadEx.StopThread(ref this.scanThread, this.Lock);
				}

				if (null != this.readerThread)
				{
					ThreadEx.StopThread(ref this.readerThread, this.Lock);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Removing a freshly created Step over the same method works because delegate removal
		/// compares target and method. Stop calls this method, and so does port_Step once the
		/// search is done.
		/// </summary>
		public void Finish()
		{
			foreach (Port port in this.ports)
			{
				port.DelegateStep -= new Step(port_Step);
			}

			this.CleanUp();
		}

		/// <summary>
		/// Stops ports and worker threads, then runs Finish, so after Stop the controller no longer
		/// receives port events.
		/// </summary>
		public void Stop()
		{
			foreach (Port port in this.ports)
			{
				port.Stop();
			}

			if (null != this.scanThread)
			{
				ThreadEx.StopThread(ref this.scanThread, this.Lock);
			}

			if (null != this.readerThread)
			{
				ThreadEx.StopThread(ref this.readerThread, this.Lock);
			}

			// Informiert den aufrufenden Dialog
			this.Finish();
		}

		/// <summary>
		/// Returns true only when a new Unit had to be created, so Merge adds only those units
		/// while existing ones are updated in place. States other than Assigned or DataRead give u
		/// null and false. The target is taken from assignedUnit first, then looked up by name in
		/// config, and created only if both fail.
		/// </summary>
		private bool Copy(FoundUnit fu, out Unit u)
		{
			bool create = false;
			u = null;

			if ((FoundUnit.UnitState.Assigned == fu.state) || (FoundUnit.UnitState.DataRead == fu.state))
			{
				u = fu.assignedUnit;
				if (null == u
				&& null != config)
				{
					u = this.config.UnitGet(fu.name);
				}

				if (null == u)
				{
					u = new Unit();
					create = true;
				}

				// Clears only the UsesDefaultName flag; the InvalidFirmwareVersion error below
				// instead replaces the whole state value.
				u.state = u.state & ~Unit.unitState.UsesDefaultName;

				switch(fu.error)
				{
					case "IDS_E_InvalidFirmwareVersion":
						u.state = Unit.unitState.InvalidFirmwareVersion;
						break;
				}

				u.Address = fu.address;
				u.current = fu.currentConsumption;
				u.deviceType = fu.deviceType.Wert;
				u.Name = fu.name;
				u.Port = fu.port;
				u.randomAddress = fu.randomAddress.Valid ? fu.randomAddress.Text :  "";

				bool bIgnDiff;

				// A stored push button or switch keeps its type when the found type is also one of
				// those two; for example, stored Switch with found PushButton stays Switch. Any
				// other pair takes the found type.
				bIgnDiff = ((DataType.PushButton == u.type) || (DataType.Switch == u.type))
						&& ((DataType.PushButton == fu.type) || (DataType.Switch == fu.type));

				if (!bIgnDiff)
				{
					u.type = fu.type;
				}

				u.daliVersion = fu.daliVersion.Wert;
				u.versionMajor = fu.versionMajor.Wert;
				u.versionMinor = fu.versionMinor.Wert;

				u.Display = fu.display;

				u.serial = fu.serial.Valid ? fu.serial.Text : "";
				u.GTIN = fu.GTIN.Valid ? fu.GTIN.Text : "";

				u.resolution = fu.resolution.Wert;
				u.channel = fu.channelIndex.Wert;

				u.IsChannel = fu.multiChannelCommands;
				u.NumberOfChannels = fu.existingChannels.Count;


				// These values are copied only when valid, so a failed read keeps whatever the
				// Unit already stored.
				if (fu.upSwitchOnThreshold.Valid)
				{
					u.upSwitchOnThreshold = fu.upSwitchOnThreshold.Wert;
				}

				if (fu.upSwitchOffThreshold.Valid)
				{
					u.upSwitchOffThreshold = fu.upSwitchOffThreshold.Wert;
				}

				if (fu.downSwitchOnThreshold.Valid)
				{
					u.downSwitchOnThreshold = fu.downSwitchOnThreshold.Wert;
				}

				if (fu.downSwitchOffThreshold.Valid)
				{
					u.downSwitchOffThreshold = fu.downSwitchOffThreshold.Wert;
				}

				if (fu.errorHoldOffTime.Valid)
				{
					u.errorHoldOffTime = fu.errorHoldOffTime.Wert;
				}

				if (fu.features.Valid)
				{
					u.features = fu.features.Wert;
				}

				if (fu.gearType.Valid)
				{
					u.gearType = fu.gearType.Wert;
				}

				if (fu.switchStatus.Valid)
				{
					u.switchStatus = fu.switchStatus.Wert;
				}

				// For ballasts, a stored -1 leaves that level untouched; otherwise the read value
				// is taken. minLevel is raised to at least the physical minimum: with a physical
				// minimum of 85, a minLevel of 50 becomes 85 and a minLevel of 120 stays 120.
				if (DataType.Ballast == fu.type)
				{
					if (-1 != u.physMinlevel)
					{
						u.physMinlevel = fu.physicalMinimumLevel.Wert;
						if (-1 != u.minLevel)
						{
							u.minLevel = Math.Max(fu.physicalMinimumLevel.Wert, u.minLevel);
						}
					}

					if (-1 != u.systemFailureLevel)
					{
						u.systemFailureLevel = fu.systemFailureLevel.Wert;
					}

					if (-1 != u.powerOnLevel)
					{
						u.powerOnLevel = fu.powerOnLevel.Wert;
					}
				}
				else
				{
					// Non-ballast units also take configurationId, featureId and deviceIndex when
					// those were read validly.
					u.GTIN = fu.GTIN.Valid ? fu.GTIN.Text : "" ;

					if (fu.configurationId.Valid)
					{
						u.configurationId = fu.configurationId.Wert;
					}

					if (fu.featureId.Valid)
					{
						u.featureId = fu.featureId.Wert;
					}

					if (fu.deviceIndex.Valid)
					{
						u.deviceIndex = fu.deviceIndex.Wert;
					}
				}
			}
			return create;
		}

		/// <summary>
		/// A null configuration does nothing. The unit list is cleaned up first, then each found
		/// unit is copied, and only the units Copy had to create are added.
		/// </summary>
		public void Merge(List<FoundUnit> unitList, Professional.Configuration parCfg)
		{
			if (null != parCfg)
			{
				parCfg.UnitList.Cleanup(parCfg);

				foreach (FoundUnit fu in unitList)
				{
					Unit u;
					if (Copy(fu, out u))
					{
						parCfg.UnitList.Add(u);
					}
				}
			}
		}

		/// <summary>
		/// Worker threads for the read and scan phases; each StopThread call passes Lock along with
		/// the reference.
		/// </summary>
		private ThreadEx readerThread = null;
		private ThreadEx scanThread = null;
		private object Lock = new object();

		/// <summary>
		/// Runs on readerThread. Nothing is read unless all ports have finished scanning; ports are
		/// read in order, and the first non-Continue result ends the loop. In finally, such a
		/// result stops the whole search, and the reader thread is stopped in every case. An
		/// exception keeps retval at its last value and is otherwise swallowed.
		/// </summary>
		private void ReadThreadStartFunction(object sender)
		{
			ResultType retval = ResultType.Continue;
			try
			{
				ThreadEx thread = (ThreadEx)sender;

				if (!thread.Terminate)
				{
					if (this.PortsFinishedScanning)
					{
						foreach (Port port in this.ports)
						{
							retval = port.ReadThreadFunctionUnit();
							if (ResultType.Continue != retval)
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
				if (ResultType.Continue != retval)
				{
					this.Stop();
				}
				if (null != this.readerThread)
				{
					ThreadEx.StopThread(ref this.readerThread, this.Lock);
				}
			}
		}


		/// <summary>
		/// Same pattern as the read thread, applied to scanning: it requires all ports to have
		/// finished addressing and calls each port's ScanThreadFunctionUnit.
		/// </summary>
		private void ScanThreadStartFunction(object sender)
		{
			ResultType retval = ResultType.Continue;

			try
			{
				ThreadEx thread = (ThreadEx)sender;

				if (!thread.Terminate)
				{
					if (this.PortsFinishedAddressing)
					{
						foreach (Port port in this.ports)
						{
							retval = port.ScanThreadFunctionUnit();
							if (ResultType.Continue != retval)
								break;
						}
					}
				}
			}
			catch
			{
			}
			finally
			{
				if (ResultType.Continue != retval)
				{
					this.Stop();
				}
				if (null != this.scanThread)
				{
					ThreadEx.StopThread(ref this.scanThread, this.Lock);
				}
			}
		}

		/// <summary>
		/// Reads delegateStep once per call. A null delegateStep means no subscribers, and the step continues.
		/// </summary>
		private ResultType DelegateStepChecked(DelegateType type, object data)
		{
			ResultType retval = ResultType.Continue;
			if (null != this.delegateStep)
			{
				retval = this.delegateStep(type, data);
			}
			return retval;
		}

		/// <summary>
		/// Starts the read phase on its own thread; the name is set only if StartThread left a
		/// thread in readerThread.
		/// </summary>
		private void ReadData()
		{
			ThreadEx.StartThread(ref this.readerThread, new ThreadEx.ThreadStartEx(this.ReadThreadStartFunction));

			if (null != this.readerThread)
				this.readerThread.Name = "DaliProfessionalModul.FindUnits.Read";
		}

		/// <summary>
		/// Starts the scan phase the same way, on scanThread.
		/// </summary>
		private void ScanData()
		{
			ThreadEx.StartThread(ref this.scanThread, new ThreadEx.ThreadStartEx(this.ScanThreadStartFunction));

			if (null != this.scanThread)
				this.scanThread.Name = "DaliProfessionalModul.FindUnits.Search";
		}

		/// <summary>
		/// Matches each found unit that has no assigned Unit to the first configured unit of the
		/// searched kind that isEqual(u, true) accepts. Marking the configured unit assigned and
		/// breaking after a match keeps the pairing one-to-one. An exception for one found unit is
		/// swallowed and the next unit is tried.
		/// </summary>
		public void FindUsingRandomAddress()
		{
			try
			{
				Dictionary<byte, List<FoundUnit>> units = null;
				if (this.Units.ContainsKey(unitType))
				{
					units = this.Units[unitType];
				}

				if (null != units)
				{
					foreach (KeyValuePair<byte, List<FoundUnit>> objs in units)
					{
						foreach (FoundUnit fu in objs.Value)
						{
							try
							{
								if (null == fu.assignedUnit)
								{
									foreach (Unit u in this.config.UnitList.Units)
									{
										// !u.assigned applies to the ballast, coupler and
										// "other" branches alike, so only units that are not
										// yet assigned can match.
										if (
													(!u.assigned)
												&&  ((u.IsBallast() && (unitType == DataType.Ballasts))
												||  (u.IsCoupler() && (unitType == DataType.Couplers))
												||  (u.IsOther() && (DataType.Couplers == unitType)))
											)
										{
											if (fu.isEqual(u, true))
											{
												fu.state = FoundUnit.UnitState.Assigned;
												fu.assignedUnit = u;
												u.assigned = true;
												fu.name = u.Name;
												break;
											}
										}
									}
								}
							}
							catch
							{
							}
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Buckets found units that have a valid, non-empty serial, with one bucket for each group
		/// fs.isEqual accepts; a new bucket is seeded with that unit's serial, channel and device
		/// index. In any bucket holding more than one unit, each Assigned unit goes back to
		/// DataRead, its configured Unit is released and its default name restored. For example,
		/// two Assigned units with the same serial both revert and true is returned; all-unique
		/// serials return false.
		/// </summary>
		public bool CheckForDoubleSerial()
		{
			bool retVal = false;

			try
			{
				List<FoundSerials> updateVektor = new List<FoundSerials>();

				Dictionary<byte, List<FoundUnit>> units = null;
				if (this.Units.ContainsKey(unitType))
				{
					units = this.Units[unitType];
				}

				if (null != units)
				{
					foreach (KeyValuePair<byte, List<FoundUnit>> objs in units)
					{
						foreach (FoundUnit fu in objs.Value)
						{
							try
							{
								if ((null != fu.serial.Text) && (fu.serial.Valid) && (0 != fu.serial.Text.Length))
								{
									bool found = false;

									foreach (FoundSerials fs in updateVektor)
									{
										if (fs.isEqual(fu))
										{
											fs.fuList.Add(fu);
											found = true;
											break;
										}
									}

									if (!found)
									{
										FoundSerials fs = new FoundSerials();
										fs.serial = fu.serial.Text;
										fs.channel = fu.channelIndex.Wert;
										fs.deviceIndex = fu.deviceIndex.Wert;
										fs.fuList.Add(fu);
										updateVektor.Add(fs);
									}
								}
							}
							catch
							{
							}
						}
					}
				}

				foreach (FoundSerials fs in updateVektor)
				{
					if (1 < fs.fuList.Count)
					{
						foreach (FoundUnit fu in fs.fuList)
						{
							if (fu.state == FoundUnit.UnitState.Assigned)
							{
								if (null != fu.assignedUnit)
								{
									fu.assignedUnit.assigned = false;
									fu.assignedUnit = null;
									fu.name = fu.defaultName;
								}
								fu.state = FoundUnit.UnitState.DataRead;
								retVal = true;
							}
						}
					}
				}
			}
			catch
			{
			}
			return retVal;
		}

		/// <summary>
		/// Every event is first passed on to this class's subscribers, whose result decides whether
		/// a phase advances. Because each port reports on its own, the PortsFinished checks let
		/// only the event for the last port to finish start the next phase.
		/// </summary>
		private ResultType port_Step(DelegateType type, object obj)
		{
			ResultType retval = ResultType.Continue;

			switch (type)
			{
				case DelegateType.PortError:
				case DelegateType.PortWarning:
					// durchhangeln bis zum Aufrufer
					retval = this.DelegateStepChecked(type, obj);
					break;
				case DelegateType.PortFinished:
					// durchhangeln bis zum Aufrufer
					retval = this.DelegateStepChecked(type, obj);
					if (ResultType.Continue == retval)
					{
						if (this.PortsFinishedAddressing)
						{
							this.ScanData();
						}
					}
					break;
				case DelegateType.PortScanFinished:
					// durchhangeln bis zum Aufrufer
					retval = this.DelegateStepChecked(type, obj);
					if (ResultType.Continue == retval)
					{
						if (this.PortsFinishedScanning)
						{
							if (ResultType.Continue == retval)
							{
								this.ReadData();
							}
						}
					}
					break;

				// Proceeds without checking the forwarded result. Once all ports have read,
				// duplicates are resolved, units freed by that step are matched again, SearchDone
				// carries whether duplicates were found, and Finish unsubscribes from the ports.
				// The SearchDone result replaces the earlier one.
				case DelegateType.PortCompleted:
					bool hasCollectedDoubleSerialNumber = false;
					// durchhangeln bis zum Aufrufer
					retval = this.DelegateStepChecked(type, obj);
					if (this.PortsFinishedReading)
					{
						hasCollectedDoubleSerialNumber = CheckForDoubleSerial();
						if (hasCollectedDoubleSerialNumber)
						{
							FindUsingRandomAddress();
						}

						retval = this.DelegateStepChecked(DelegateType.SearchDone, hasCollectedDoubleSerialNumber);
						this.Finish();
					}
					break;

				case DelegateType.PreControllerFound:
					// durchhangeln bis zum Aufrufer
					retval = this.DelegateStepChecked(type, obj);
					break;
				default:
					// durchhangeln bis zum Aufrufer
					retval = this.DelegateStepChecked(type, obj);
					break;
			}

			// A Cancel from any subscriber stops every port and worker thread.
			if (ResultType.Cancel == retval)
			{
				this.Stop();
			}

			return retval;
		}
	}
}
