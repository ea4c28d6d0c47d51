/*
 * Groups the DALI ports of one unit and spreads work across them. On GoOnline every port goes
 * online and a scan chain starts: each answer arrives through ScanReceiveDaliEventHandler and
 * sends the next query, so one scan query is outstanding at a time until the daliUnit
 * read-finished handler is called. Outgoing events and sequences go to every port, or to the ports
 * chosen by a bit mask. The first recipient takes the original object and the others take copies
 * from MakeCopy. Incoming events and sequence steps are routed back to the port whose index they
 * carry. Events are also raised to subscribers and written to the optional log writer. The scan
 * position lives in stateScan and stateScanPort, which all scan calls share.
 */
using System;
using Common;

namespace DaliCommunication
{
	public class DaliPortContainer : Element
	{
		/// <summary>
		/// Steps of the start-up scan; the order ScanSendNext walks them in is set by its switch,
		/// not by the order of the values here.
		/// </summary>
		private enum TypeStateScan
		{
			Nothing = 0,
			Power,
			Supply,
			Serial,
			Gtin,
			Version,
			LineVoltage,
			Feature,
			Spy
		}

		/// <summary>
		/// Optional owner; when set, its properties' read-finished handler is called once the scan
		/// has passed the last port.
		/// </summary>
		public DaliUnit_Base daliUnit = null;
		/// <summary>
		/// When set, every event passed to SetReceivedDaliEvent is serialised with
		/// ToStringSerialise and written here.
		/// </summary>
		public DaliEventLogFileWriter daliEventLogFileWriter = null;

		/// <summary>
		/// Next query the scan will send; stays Nothing until GoOnline starts the scan.
		/// </summary>
		private TypeStateScan stateScan = TypeStateScan.Nothing;
		/// <summary>
		/// Index of the port being scanned; the scan ends once it reaches Count.
		/// </summary>
		private byte stateScanPort = 0;

		public DaliPortContainer()
			: base()
		{
			this.xmlName = "DaliPortContainer";
			this.name = "Ports";
		}
		
		/// <summary>
		/// Creates ports numbered 0 to portSize-1, so a port's position equals its number, which
		/// the routing methods rely on when they index by FlagPort or port.
		/// </summary>
		public DaliPortContainer(byte portSize)
		{
			this.xmlName = "DaliPortContainer";
			this.name = "Ports";

			for (byte i = 0; i < portSize; i++)
			{
				DaliPort daliPort = new DaliPort(i, this);
				this.Add(daliPort, TypeMessageFilter.All);
			}
		}

		/// <summary>
		/// Like the previous constructor, but also keeps daliUnit so the end of the scan can be
		/// reported.
		/// </summary>
		public DaliPortContainer(byte portSize, DaliUnit_Base daliUnit)
		{
			this.xmlName = "DaliPortContainer";
			this.name = "Ports";
			this.daliUnit = daliUnit;

			for (byte i = 0; i < portSize; i++)
			{
				DaliPort daliPort = new DaliPort(i, this);
				this.Add(daliPort, TypeMessageFilter.All);
			}
		}

		private event ReceiveDaliEventEventHandler m_OnReceiveDaliEvent;
		public event ReceiveDaliEventEventHandler OnReceiveDaliEvent
		{
			add
			{
				m_OnReceiveDaliEvent += value;
			}
			remove
			{
				m_OnReceiveDaliEvent -= value;
			}
		}

		public override string ToString()
		{
			if (this.container == null)
			{
				return "DALI-Port size: 0";
			}
			return "DALI-Port size: " + this.container.Count.ToString();
		}


		/// <summary>
		/// All ports share the one adapter; SendDaliEvent later checks only port 0's adapter for
		/// being online.
		/// </summary>
		public void SetAdapter(DaliCommunication.Adapter.Adapter_Base adapter)
		{
			foreach (DaliPort daliPort in this.container)
			{
				daliPort.adapter = adapter;
			}
		}

		public void GoOnline()
		{
			foreach (DaliPort daliPort in this.container)
			{
				daliPort.GoOnline();
			}

			// Starts the scan from port 0 after all ports have been told to go online.
			ScanSendNext(true);
		}

		/// <summary>
		/// Reply callback for each scan query; the reply's content is ignored, and the call only
		/// advances the chain.
		/// </summary>
		public void ScanReceiveDaliEventHandler(DaliEvent daliEvent, object parData)
		{
			ScanSendNext(false);
		}
		
		/// <summary>
		/// Für Initialisieren, wenn on-line
		/// Nacheinander Ports einschalten und Zustand auslesen
		/// Am Ende wird das Ende des Lesens gemeldet
		/// </summary>
		private void ScanSendNext(bool start)
		{
			//ggf. start der Sequenz Initialisieren....
			//bzw. auch nach Power on
			DaliEvent daliEvent = null;
			// Called once with true to reset to port 0 and Power, then with false for each answer.
			// Port 0 gets Power, Supply, Serial, Gtin, Version, Feature, LineVoltage, Spy, and
			// later ports get only Power and Supply. With two ports, that is eight queries for
			// port 0 and two for port 1; the next call then finds stateScanPort at 2 and reports
			// the end.
			if (start)
			{
				//Spannung einschalten
				this.stateScan = TypeStateScan.Power;
				this.stateScanPort = 0;
			}

			// Once every port is done, this branch is skipped and no query is sent, so the chain
			// stops after the finish handler.
			if (this.stateScanPort < this.Count)
			{
				//Nacheinander abarbeiten
				switch (this.stateScan)
				{
					case TypeStateScan.Power:
						daliEvent = new DaliEvent(TypeDaliEventType.QueryPower);
						daliEvent.FlagPort = this.stateScanPort;
						this.stateScan = TypeStateScan.Supply;
						break;
					case TypeStateScan.Supply:
						daliEvent = new DaliEvent(TypeDaliEventType.QuerySupply);
						daliEvent.FlagPort = this.stateScanPort;
						// Only port 0 goes on to the identification queries; other ports move
						// straight to the next port here.
						if (this.stateScanPort > 0)
						{
							//Rückwärts, weil Port A beim Powerchange reseten kann.

							this.stateScan = TypeStateScan.Power;
							this.stateScanPort++;
						}
						else
						{
							this.stateScan = TypeStateScan.Serial;
						}
						break;
					// Reached only while stateScanPort is 0, since only port 0 leaves Supply for
					// Serial; these queries do not set FlagPort.
					case TypeStateScan.Serial:
						daliEvent = new DaliEvent(TypeDaliEventType.QuerySerial);
						this.stateScan = TypeStateScan.Gtin;
						break;
					case TypeStateScan.Gtin:
						daliEvent = new DaliEvent(TypeDaliEventType.QueryGtin);
						this.stateScan = TypeStateScan.Version;
						break;
					case TypeStateScan.Version:
						daliEvent = new DaliEvent(TypeDaliEventType.QueryVersion);
						this.stateScan = TypeStateScan.Feature;
						break;
					case TypeStateScan.Feature:
						daliEvent = new DaliEvent(TypeDaliEventType.QueryFeature);
						this.stateScan = TypeStateScan.LineVoltage;
						break;
					case TypeStateScan.LineVoltage:
						daliEvent = new DaliEvent(TypeDaliEventType.QueryLineVoltage);
						this.stateScan = TypeStateScan.Spy;
						break;
					// Last query for port 0; advancing the port here makes the next call start
					// with Power on port 1.
					case TypeStateScan.Spy:
						daliEvent = new DaliEvent(TypeDaliEventType.QuerySpy);
						this.stateScan = TypeStateScan.Power;
						this.stateScanPort++;
						break;

				}

				// Picks the port by FlagPort and passes ScanReceiveDaliEventHandler, so that
				// port's answer drives the next step.
				DaliPort daliPort = (DaliPort)this.container[daliEvent.FlagPort];
				if (daliPort != null)
				{
					daliPort.SendDaliEvent(daliEvent, ScanReceiveDaliEventHandler);
				}

			}
			else
			{
				//Serienscan abgeschlossen...
				if ((daliUnit != null) && (daliUnit.daliUnitProperties != null))
				{
					if (daliUnit.daliUnitProperties.daliUnitPropertiesReadFinishHandler != null)
					{
						daliUnit.daliUnitProperties.daliUnitPropertiesReadFinishHandler();
					}
				}
			}
		}

		public void GoOffline()
		{
			foreach (DaliPort daliPort in this.container)
			{
				daliPort.GoOffline();
			}
		}

		public void ClearQueue()
		{
			foreach (DaliPort daliPort in this.container)
			{
				daliPort.ClearQueue();
			}
		}

		/// <summary>
		/// Port 0 gets the original event and each other port a fresh copy. Nothing is sent when
		/// there are no ports, or when port 0's adapter is missing or offline; the other ports'
		/// adapters are not checked.
		/// </summary>
		public bool SendDaliEvent(DaliEvent daliEvent, ReceiveDaliEventHandler dlgAnswer)
		{
			if (this.container.Count == 0)
			{
				return false;
			}

			DaliPort daliPort = (DaliPort)this.container[0];
			if ((daliPort.adapter == null) || (!daliPort.adapter.isOnline.Wert))
			{
				return false;
			}

			daliPort.SendDaliEvent(daliEvent, dlgAnswer);

			for (int i = 1; i < this.container.Count; i++)
			{
				DaliEvent daliEventCopy = daliEvent.MakeCopy();
				daliPort = (DaliPort)this.container[i];
				daliPort.SendDaliEvent(daliEventCopy, dlgAnswer);
			}
			return false;
		}

		/// <summary>
		/// Hands the event to the port whose index matches FlagPort, skipping it when FlagPort is
		/// past the last port. The event is raised and logged whether or not a port took it.
		/// </summary>
		public void SetReceivedDaliEvent(DaliEvent daliEvent)
		{
			if (daliEvent != null)
			{
				if (this.container != null)
				{
					if (daliEvent.FlagPort < this.container.Count)
					{
						DaliPort daliPort = (DaliPort)this.container[daliEvent.FlagPort];
						daliPort.SetReceiveDaliEvent(daliEvent);
					}
				}
			}
			if (m_OnReceiveDaliEvent != null)
			{
				m_OnReceiveDaliEvent(daliEvent);
			}

			if (this.daliEventLogFileWriter != null)
			{
				string logLine = daliEvent.ToStringSerialise();
				this.daliEventLogFileWriter.Write(logLine);
			}
		}

		/// <summary>
		/// True only when every port reports an empty buffer; with no ports it is true.
		/// </summary>
		public bool CheckSequenceBuffeEmpty()
		{
			foreach (DaliPort daliPort in this.container)
			{
				if (!daliPort.CheckSequenceBuffeEmpty())
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Die gleiche Sequenz wird an mehrere DaliPorts gesendet
		/// </summary>
		/// <param name="daliSequence">Sequenz</param>
		/// <returns>Anzahl der versendeten Sequenzen</returns>
		public byte SendDaliSequence(DaliSequence daliSequence)
		{
			// Port 0 gets the original sequence and each other port its own copy, so no two ports
			// share one sequence object. The return value is the port count, not a count of
			// accepted sends.
			if (this.container != null)
			{
				if (this.container.Count > 0)
				{
					DaliPort daliPort = (DaliPort)this.container[0];
					daliPort.SendSequence(daliSequence);

					for (int i = 1; i < this.container.Count; i++)
					{
						//Das gleiche mit Kopie
						DaliSequence daliSequenceCopy = daliSequence.MakeCopy();
						daliPort = (DaliPort)this.container[i];
						daliPort.SendSequence(daliSequenceCopy);
					}
				}
			}
			return (byte)this.container.Count;
		}

        /// <summary>
		/// Die Sequenz wird an DaliPorts gesendet
		/// </summary>
		/// <param name="daliSequence">Sequenz</param>
		/// <param name="portMask">Wenn deklariert, wird nur an Ports gesendet, wo Bit gesetzt ist</param>
		/// <returns>Anzahl der versendeten Sequenzen</returns>
		public byte SendDaliSequence(DaliSequence daliSequence, uint portMask)
        {
            DaliPort daliPort;
            byte count = 0;

            // Bit i of portMask selects port i; for example, a mask of 0x5 selects ports 0 and 2.
            // Ports whose SendSequence returns false are not counted. The uncopied original goes
            // to selected ports until one accepts it, and each later port gets a copy.
            for (byte i = 0; i < this.container.Count; i++)
            {
                if ((portMask & ((uint)(1 <<  i))) != 0)
                {
                    daliPort = (DaliPort)this.container[i];
                    if (count == 0)
                    {
                        //Ersten ohne copy senden
                        if (daliPort.SendSequence(daliSequence))
                        {
                            count++;
                        }
                    }
                    else
                    {
                        //Das gleiche mit Kopie
                        DaliSequence daliSequenceCopy = daliSequence.MakeCopy();
                        daliPort = (DaliPort)this.container[i];
                        if (daliPort.SendSequence(daliSequenceCopy))
                        {
                            count++;
                        }
                    }
                }
            }
            return count;
        }

		/// <summary>
		/// Routes a step to the port in its port field; steps naming a port past the last are
		/// dropped.
		/// </summary>
		public void SetReceivedDaliSequenceStep(DaliSequenceStep daliSequenceStep)
		{
			if (daliSequenceStep != null)
			{
				if (this.container != null)
				{
					if (daliSequenceStep.port < this.container.Count)
					{
						DaliPort daliPort = (DaliPort)this.container[daliSequenceStep.port];
                        daliPort.SetReceiveDaliSequenceStep(daliSequenceStep);
					}
				}
			}
		}


	}
}
