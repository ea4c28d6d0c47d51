/*
 * Reads one DALI control gear's settings into a FoundUnit and manages two marker group memberships
 * used while finding units. ReadData looks up the gear object and fills a list of FindUnitScanData
 * entries. It hands that list to ReadBallastData, which starts a ScanManager_List and blocks until
 * ScanEndHandler queues the scan outcome under scanWaitQueueLocker. The read values are then
 * copied from the gear object into the FoundUnit targets. ReadData also queues commands for marker
 * groups found set, and SetGroups queues one for the group that matches the unit state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYROVIO.LMS.Localization;
using Professional;
using DaliControlGear;

namespace Common.FindUnits
{
	public class Ballast : DaliControl
	{
		/// <summary>
		/// Marker group numbers 15 and 14. They are added to the 0x60 and 0x70 command bases, and,
		/// minus 8, they give bit positions in the group 8-15 byte.
		/// </summary>
		int groupAssigned = 15;
		int groupNotAssigned = 14;
		/// <summary>
		/// Holds boxed bool outcomes that ScanEndHandler enqueues; the handler and the waiting
		/// reader both synchronize on scanWaitQueueLocker.
		/// </summary>
		public System.Collections.Queue scanWaitQueue = new System.Collections.Queue();
		public object scanWaitQueueLocker = new object();

		public void GetBallast(ref ControlGear ballast2Read, FoundUnit unit, DaliCommunication.DaliUnit_BaseExtended connectedUnit)
		{
			// Port and address are cast to byte, so values outside 0-255 wrap before the lookup.
			ballast2Read = connectedUnit.controlGearContainer.GetMakeControlGear((byte)unit.port, (byte)unit.address);
		}

		/// <summary>
		/// Returns the bool the scan handler queued, or false if nothing was queued or ballast2Read
		/// is null. The scanData targets are filled from the gear object whether or not the scan
		/// succeeded.
		/// </summary>
		public bool ReadBallastData(ControlGear ballast2Read, List<FindUnitScanData> scanData)
		{
			bool scanResult = false;
			string unidataString = string.Empty;

			DataItemDiscriptorList dataItemDisList = new DataItemDiscriptorList();
			if (null != ballast2Read)
			{
				foreach (FindUnitScanData fuScanData in scanData)
				{
					DataItemDiscriptor dataItemDiscriptor = new DataItemDiscriptor(fuScanData.nameDataItem);
					dataItemDisList.AddItem(dataItemDiscriptor);
				}

				// Emptied before Start so that an outcome left over from an earlier scan cannot be
				// dequeued as this one's.
				this.scanWaitQueue.Clear();

				scanProgress = new Progress();
				DaliCommunication.ScanManager_List scanMachine;
				// ScanEndHandler is passed as the completion callback; it fills scanWaitQueue and
				// wakes the wait below.
				scanMachine = new DaliCommunication.ScanManager_List(dataItemDisList, ballast2Read, ballast2Read.DaliPort, new DaliCommunication.ScanResultEventHandler(this.ScanEndHandler), scanProgress, (byte)0);
				scanMachine.Start();

				// Count is tested before waiting, so an outcome queued between Start and this
				// point is seen without waiting. Monitor.Wait releases the lock fully, even while
				// ReadData also holds it, so the handler can enter and pulse. The timeout is
				// 100000 ms, which is 100 s.
				lock (scanWaitQueueLocker)
				{
					while (0 == this.scanWaitQueue.Count)
					{
						if (!System.Threading.Monitor.Wait(scanWaitQueueLocker, 100000))
						{
							scanResult = false;
						}
						// The loop body runs at most once: after a pulse or a timeout, control
						// leaves the loop and the queue is checked below.
						break;
					}
				}

				scanProgress = null;

				if (0 != this.scanWaitQueue.Count)
				{
					scanResult = (bool)this.scanWaitQueue.Dequeue();
				}

				// Each target is chosen by its exact runtime type, so a subclass of ValidByte or
				// ValidString matches neither branch.
				foreach (FindUnitScanData unitProperty in scanData)
				{
					if (unitProperty.data2Assign.GetType() == typeof(ValidByte))
					{
						switch (unitProperty.nameDataItem)
						{
							// Firmware bytes are read from the memory bank using the entry's
							// nameAssign key, and only when the gear's version value is above 0.
							// The first element of the returned array is used, and a null array
							// leaves the target unchanged.
							case "firmwareVersion":
								if (0 < ballast2Read.version.Wert)
								{
									ValidByte[] data2;
									data2 = null;
									data2 = ballast2Read.memoryBank.GetDataArray(unitProperty.nameAssign);
									if (null != data2)
									{
										((ValidByte)unitProperty.data2Assign).SetValidByte = data2[0];
									}
								}
								break;
							// Other byte items copy dataRead when it is valid; otherwise the
							// target is marked invalid so that an old value is not taken as
							// freshly read.
							default:
								if (unitProperty.dataRead.Valid)
								{
									((ValidByte)unitProperty.data2Assign).SetValidByte = (ValidByte)unitProperty.dataRead;
								}
								else
								{
									unitProperty.data2Assign.Valid = false;
								}
								break;
						}
					}
					if (unitProperty.data2Assign.GetType() == typeof(ValidString))
					{
						// String targets are filled from the gear's data item named by nameAssign,
						// and null becomes an empty string.
						unidataString = ballast2Read.GetDataItemString(unitProperty.nameAssign);
						((ValidString)unitProperty.data2Assign).ValidText = (null != unidataString) ? unidataString : "";
					}
				}
			}
			return scanResult;
		}

		/// <summary>
		/// Returns true whatever the scan outcome; the FoundUnit fields hold what was read, with
		/// invalid markers where reads failed.
		/// </summary>
		public override bool ReadData(ref FoundUnit unit, DaliCommunication.DaliUnit_BaseExtended connectedUnit)
		{
			ControlGear ballast2Read = null;
			List<FindUnitScanData> scanData = new List<FindUnitScanData>();

            // Set before the gear lookup, so the type and this fixed consumption value are present
            // even if the lookup yields null. Emptying randomAddress text keeps no earlier text
            // after a failed read.
            unit.currentConsumption = 2d;
			unit.type = DataType.Ballast;
			unit.randomAddress.Text = string.Empty;
			GetBallast(ref ballast2Read, unit, connectedUnit);
			if (null != ballast2Read)
			{
				// 3 iterations due to issues with timeout and read data
				int tryCount = 3;
				bool retVal = false;

				for (int i = 0; i < tryCount; ++i)
				{
					// Holding the lock for the whole attempt works because Monitor locks are
					// reentrant: ReadBallastData enters the lock again, and its wait gives the
					// lock up.
					lock (scanWaitQueueLocker)
					{
						scanData.Add(new FindUnitScanData("deviceType", unit.deviceType, ballast2Read.deviceType));
						scanData.Add(new FindUnitScanData("fadeRate", unit.fadeRate, ballast2Read.fadeRate));
						scanData.Add(new FindUnitScanData("fadeTime", unit.fadeTime, ballast2Read.fadeTime));
						// Both group halves use the data item name "group"; the entries differ
						// only in target and source, Group8_15 feeding groupHigh and Group0_7
						// feeding groupLow.
						scanData.Add(new FindUnitScanData("group", unit.groupHigh, ballast2Read.Group8_15));
						scanData.Add(new FindUnitScanData("group", unit.groupLow, ballast2Read.Group0_7));
						scanData.Add(new FindUnitScanData("level", unit.actualLevel, ballast2Read.level));
						scanData.Add(new FindUnitScanData("levelMax", unit.maxLevel, ballast2Read.levelMax));
						scanData.Add(new FindUnitScanData("levelMin", unit.minLevel, ballast2Read.levelMin));
						scanData.Add(new FindUnitScanData("levelPhysMin", unit.physicalMinimumLevel, ballast2Read.levelPhysMin));
						scanData.Add(new FindUnitScanData("levelPowerOn", unit.powerOnLevel, ballast2Read.levelPowerOn));
						scanData.Add(new FindUnitScanData("levelSysFailure", unit.systemFailureLevel, ballast2Read.levelSysFailure));
						scanData.Add(new FindUnitScanData("version", unit.daliVersion, ballast2Read.version));
						// These entries pass a data item name plus a key string. After the scan
						// they are filled by that key: string targets through GetDataItemString,
						// the firmware pair through the memory bank.
						scanData.Add(new FindUnitScanData("randomAddress", "DPRandomAddress", unit.randomAddress));
						scanData.Add(new FindUnitScanData("xGtin", "DPGTIN", unit.GTIN));
						scanData.Add(new FindUnitScanData("xSerialNumber", "DPSerialNumber", unit.serial));
						scanData.Add(new FindUnitScanData("firmwareVersion", "versionMinor", unit.versionMinor));
						scanData.Add(new FindUnitScanData("firmwareVersion", "versionMajor", unit.versionMajor));

						retVal = ReadBallastData(ballast2Read, scanData);
						// Emptied so that the second scan below reads only its own items.
						scanData.Clear();

						// A second scan runs only when deviceType was read validly, its value is 7
						// and the gear exposes a ControlGear208 element; its result then replaces
						// retVal.
						if (unit.deviceType.Valid)
						{
							switch (unit.deviceType.Wert)
							{
								case 7:
									ControlGear208 ballast208;
									ballast208 = ballast2Read.GetElementByXmlName("ControlGear208") as ControlGear208;
									if (null != ballast208)
									{
										scanData.Add(new FindUnitScanData("p208_UpSwitchOnThreshold", unit.upSwitchOnThreshold, ballast208.p208_UpSwitchOnThreshold));
										scanData.Add(new FindUnitScanData("p208_UpSwitchOffThreshold", unit.upSwitchOffThreshold, ballast208.p208_UpSwitchOffThreshold));
										scanData.Add(new FindUnitScanData("p208_DownSwitchOnThreshold", unit.downSwitchOnThreshold, ballast208.p208_DownSwitchOnThreshold));
										scanData.Add(new FindUnitScanData("p208_DownSwitchOffThreshold", unit.downSwitchOffThreshold, ballast208.p208_DownSwitchOffThreshold));
										scanData.Add(new FindUnitScanData("p208_ErrorHoldOffTime", unit.errorHoldOffTime, ballast208.p208_ErrorHoldOffTime));
										scanData.Add(new FindUnitScanData("p208_Features", unit.features, ballast208.p208_Feature));
										scanData.Add(new FindUnitScanData("p208_GearType", unit.gearType, ballast208.p208_GearType));
										scanData.Add(new FindUnitScanData("p208_SwitchStatus", unit.switchStatus, ballast208.p208_SwitchStatus));
										retVal = ReadBallastData(ballast2Read, scanData);
									}
									break;
							}
						}
					}
					// retVal comes from the last scan of the attempt. If a second scan ran and
					// failed, another attempt follows even though the first scan succeeded.
					if (retVal)
						break;

				} // for (int i = 0; i < tryCount; ++i)
			}

			// Runs after all attempts, whether they succeeded or not. If ballast2Read was null,
			// groupHigh is tested with whatever value unit already held.
			List<daliCmdEntry> daliCmdLst = new List<daliCmdEntry>();
			daliCmdLst.Clear();

			// The groupHigh value holds the group 8-15 byte, so the marker group numbers 15 and 14
			// are tested at bits 7 and 6 of that byte.
			if (0 != (unit.groupHigh.Wert & (1 << (groupAssigned - 8))))
			{
				// Command bytes are 0x70 plus the group number, for example 0x70 + 15 = 0x7F and
				// 0x70 + 14 = 0x7E; each entry is listed twice in a row.
				daliCmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(0x70 + groupAssigned), SendMode.Send2Address, (byte)unit.port));
				daliCmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(0x70 + groupAssigned), SendMode.Send2Address, (byte)unit.port));
			}

			if (0 != (unit.groupHigh.Wert & (1 << (groupNotAssigned - 8))))
			{
				daliCmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(0x70 + groupNotAssigned), SendMode.Send2Address, (byte)unit.port));
				daliCmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(0x70 + groupNotAssigned), SendMode.Send2Address, (byte)unit.port));
			}

			if (null == Common.Global.data.SendDaliCmdLst(daliCmdLst, (byte)unit.port, true, connectedUnit))
			{
			}

			return true;
		}

		/// <summary>
		/// Scan completion callback. Enqueueing and pulsing inside the same lock means a waiter
		/// either sees the item on its Count test or is woken by the pulse.
		/// </summary>
		public void ScanEndHandler(bool ok)
		{
			lock (this.scanWaitQueueLocker)
			{
				this.scanWaitQueue.Enqueue(ok);
				System.Threading.Monitor.PulseAll(this.scanWaitQueueLocker);
			}
		}

		/// <summary>
		/// Does no scanning for this type and reports success.
		/// </summary>
		public override bool ScanData(ref FoundUnit unit, List<FoundUnit> unitList, DaliCommunication.DaliUnit_BaseExtended connectedUnit, Port port)
		{
			return true;
		}

		/// <summary>
		/// Picks the marker group from the unit state: Assigned gives group 15, and any other state
		/// gives group 14. The command byte is 0x60 plus the group (0x6F or 0x6E), listed twice and
		/// sent on the unit's port. Returns true whatever the send returns.
		/// </summary>
		public override bool SetGroups(ref FoundUnit unit, DaliCommunication.DaliUnit_BaseExtended connectedUnit)
		{
			List<daliCmdEntry> daliCmdLst = new List<daliCmdEntry>();
			daliCmdLst.Clear();

			if (FoundUnit.UnitState.Assigned == unit.state)
			{
				daliCmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(0x60 + groupAssigned), SendMode.Send2Address, (byte)unit.port));
				daliCmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(0x60 + groupAssigned), SendMode.Send2Address, (byte)unit.port));
			}
			else
			{
				daliCmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(0x60 + groupNotAssigned), SendMode.Send2Address, (byte)unit.port));
				daliCmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(0x60 + groupNotAssigned), SendMode.Send2Address, (byte)unit.port));
			}

			if (null == Common.Global.data.SendDaliCmdLst(daliCmdLst, (byte)unit.port, true, connectedUnit))
			{
			}
			return true;
		}
	}
}
