/*
 * Drives one DALI bus port through an adapter, sending single events and multi-step sequences one
 * at a time and routing replies back. AddEvent numbers and queues events, and StartEvent sends the
 * next only while none awaits a reply; SetReceiveDaliEvent matches a reply by number, calls its
 * handler, starts the next event, then updates voltage and supply state and raises item events.
 * Sequences are queued by AddSequence, started by StartSequence, sent in blocks by
 * PrepareStartDataBlock and advanced or finished in SetReceiveDaliSequenceStep. The Sync methods
 * substitute an internal callback and wait on a monitor for its result.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using Common;

namespace DaliCommunication
{
	public class DaliPort : Element
	{

		/// <summary>
		/// Raised for each item built from a received event and for each step replayed by
		/// SequenceSpyOfflineAnalysing.
		/// </summary>
		private event ReceiveDaliItemEventHandler m_OnReceiveDaliItem;
    public event ReceiveDaliItemEventHandler OnReceiveDaliItem
    {
      add { m_OnReceiveDaliItem += value; }
      remove { m_OnReceiveDaliItem -= value; }
    }

    /// <summary>
    /// Raised only for items built from received events, just before OnReceiveDaliItem; replayed
    /// sequence steps do not reach it.
    /// </summary>
    private event ReceiveDaliItemEventHandler m_OnReceiveDaliItemSpy;
    public event ReceiveDaliItemEventHandler OnReceiveDaliItemSpy
    {
      add { m_OnReceiveDaliItemSpy += value; }
      remove { m_OnReceiveDaliItemSpy -= value; }
    }

		/// <summary>
		/// Pending DaliSequence objects; the one being transmitted is moved out into
		/// actualDaliSequence.
		/// </summary>
		private Queue sequenceQueue = new Queue();

		private Object sequenceQueueLocker = new Object();

		/// <summary>
		/// Pending DaliEventBufferItem entries; at most one is in flight at a time, held in
		/// actualBufferItem.
		/// </summary>
		private Queue eventQueue = new Queue();

		private Object eventQueueLocker = new Object();

		static DataItemDiscriptorList dataItemList = null;


		public DaliCommunication.Adapter.Adapter_Base adapter = null;

		private DaliPortContainer daliPortContainer = null;


		public ValidBool daliVoltage;
		public ValidDaliEventType daliSupply;

		/// <summary>
		/// Last number handed out by GetDaliEventNr; a reply completes the in-flight event only if
		/// it carries the same number.
		/// </summary>
		private byte daliEventNr = 0;
		/// <summary>
		/// The event sent and awaiting its reply; null lets StartEvent send the next queued event.
		/// </summary>
		private DaliEventBufferItem actualBufferItem = null;


		private byte sequenceNr = 0;
		/// <summary>
		/// The sequence being transmitted; null lets StartSequence take the next queued one.
		/// </summary>
		private DaliSequence actualDaliSequence = null;

		/// <summary>
		/// Written into outgoing events and sequence steps, and into the flag of replayed events.
		/// </summary>
		public byte port = 0;


		/// <summary>
		/// Hands DlgSequenceEnd results to SendSequenceSync; the locker is also the monitor that
		/// method waits on.
		/// </summary>
		public Queue sequenceWaitQueue = new Queue();
		public object sequenceWaitQueueLocker = new object();

		/// <summary>
		/// Hands DlgEventEnd replies to SendDaliEventSync, with its locker as the wait monitor.
		/// </summary>
		public Queue eventWaitQueue = new Queue();
		public object eventWaitQueueLocker = new object();

		/// <summary>
		/// Index of the next step of actualDaliSequence to pack into a data block.
		/// </summary>
		public byte sendPos = 0;

		private DaliItemGenerator daliItemGenerator = new DaliItemGenerator();


		// -----------------------------
		public static void InitClass()
		{
			// The list is built once and shared by all ports; later calls leave it unchanged.
			if (dataItemList == null)
			{
				dataItemList = new DataItemDiscriptorList();
				dataItemList.list.Add(new DataItemDiscriptor("port"));
				dataItemList.list.Add(new DataItemDiscriptor("daliVoltage"));
				dataItemList.list.Add(new DataItemDiscriptor("daliSupply"));
			}
		}
		// -----------------------------
		public void Construktor()
		{
			// Shared setup for both constructors; a new port starts with voltage off and supply
			// SupplyOff.
			if (dataItemList == null) InitClass();
			xmlName = "DaliPort";
			name = "Port";

			daliVoltage = new ValidBool(dataItemList.GetDataItemByName("daliVoltage"), this);
			daliVoltage.Wert = false;

			daliSupply = new ValidDaliEventType(dataItemList.GetDataItemByName("daliSupply"), this);
			daliSupply.Wert = TypeDaliEventType.SupplyOff;

		}
		// -----------------------------
		public DaliPort()
		{
			Construktor();
		}
		// -----------------------------
		public DaliPort(byte port, DaliPortContainer daliPortContainer)
		{
			Construktor();
			this.port = port;
			this.daliPortContainer = daliPortContainer;
		}
		// -----------------------------
		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			// The port's own descriptors are added only for a depth in 1..deepMax; the base list
			// is asked at every depth.
			if (deep <= deepMax && deep > 0)
			{
				list.AddList(dataItemList);
			}
			base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
		}
		// -----------------------------
		public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
		{
			switch (discriptor.Name)
			{
				case "port":
					return new StringObject(this.port.ToString());


				case "daliVoltage":
					if (daliVoltage.Wert)
					{
						return new StringObject("On");
					}
					else
						return new StringObject("Off");

				case "daliSupply":
					return this.daliSupply.ToStringObject();


			}

			// Names other than the three port items fall through to the base element.
			return base.GetDataItemStringObject(discriptor);
		}
		// -----------------------------
		public override string ToString()
		{
			return "Port: " + port.ToString();
		}
		// ------------------------------
		public void ClearQueue()
		{
			// Queued and in-flight work is dropped without calling any handler or result callback,
			// so a synchronous caller returns only through its timeout.
			if (sequenceQueue != null)
			{
				sequenceQueue.Clear();
				actualDaliSequence = null;
			}
			if (eventQueue != null)
			{
				eventQueue.Clear();
				actualBufferItem = null;
			}

      if (sequenceWaitQueue != null)
      {
        sequenceWaitQueue.Clear();
      }
      if (eventWaitQueue != null)
      {
        eventWaitQueue.Clear();
      }


		}
		// ------------------------------
		public void GoOnline()
		{
			// Local queues are cleared first, then AbortSequence sends a Cancel step to the
			// adapter.
			ClearQueue();
			AbortSequence();
		}
		// ------------------------------
		public void GoOffline()
		{
			daliVoltage.ValidWert = false;
			daliSupply.ValidWert = TypeDaliEventType.SupplyOff;
		}
		// ---------------------------
		public bool SupplyOn()
		{
			// Returns false when the adapter is missing or offline; no handler is attached to the
			// reply.
			DaliEvent daliEvent = new DaliEvent(TypeDaliEventType.SupplyOn);
			daliEvent.FlagPort = port;
			return this.SendDaliEvent(daliEvent, null);

		}
		// ---------------------------
		public bool SupplyOff()
		{
			DaliEvent daliEvent = new DaliEvent(TypeDaliEventType.SupplyOff);
			daliEvent.FlagPort = port;
			return this.SendDaliEvent(daliEvent, null);
		}
		// ---------------------------
		public byte GetDaliEventNr()
		{
			// Numbers run 1..255: after 255 the byte overflows to 0, which is replaced by 1, so 0
			// is never handed out.
			daliEventNr++;
			if (daliEventNr == 0)
			{
				daliEventNr = 1;
			}
			return daliEventNr;
		}
		// ------------------------------
		private void AddEvent(DaliEvent daliEvent, ReceiveDaliEventHandler dlgAnswer, object dlgData)
		{
			lock (eventQueueLocker)
			{
				// Numbering under the same lock as enqueueing keeps numbers in queue order.
				daliEvent.nr = GetDaliEventNr();
				DaliEventBufferItem bufferItem = new DaliEventBufferItem(daliEvent, dlgAnswer, dlgData);
				eventQueue.Enqueue(bufferItem);
			}
		}
		// ------------------------------
		public void FreeBuffer()
		{
			// Frees the in-flight slot without sending anything; queued events wait until the next
			// SendDaliEvent call starts one.
			actualBufferItem = null;
		}
		// ------------------------------
		private void StartEvent()
		{
			DaliEventBufferItem bufferItem = null;
			bool claimed = false;
			// Checked again inside the lock so two callers cannot both claim the slot.
			if (actualBufferItem == null)
			{
				lock (eventQueueLocker)
				{
					if (actualBufferItem == null && eventQueue.Count > 0)
					{
						bufferItem = (DaliEventBufferItem)eventQueue.Dequeue();
						// An item dequeued while the adapter is offline is discarded unsent and
						// its handler is never called.
						if (this.adapter != null && this.adapter.isOnline.Wert)
						{
							actualBufferItem = bufferItem;
							claimed = true;
						}
					}
				}

				// The adapter call runs outside the lock, so eventQueueLocker is not held during
				// transmission.
				if (bufferItem != null && claimed)
				{
					adapter.SendDaliEvent(bufferItem.daliEvent);
				}
			}
		}
		// ------------------------------
		public bool SendDaliEvent(DaliEvent daliEvent, ReceiveDaliEventHandler dlgAnswer)
		{
			// A rejected call queues nothing; an accepted event goes out at once only if no other
			// event is in flight.
			if (daliEvent == null || adapter == null || !adapter.isOnline.Wert)
			{
				return false;
			}
			AddEvent(daliEvent, dlgAnswer, null);
			StartEvent();
			return true;
		}
		// ------------------------------
		public bool SendDaliEvent(DaliEvent daliEvent, ReceiveDaliEventHandler dlgAnswer, object dlgData)
		{
			if (daliEvent == null || adapter == null || !adapter.isOnline.Wert)
			{
				return false;
			}
			AddEvent(daliEvent, dlgAnswer, dlgData);
			StartEvent();
			return true;
		}
		// ------------------------------
		public bool SendDaliEventSync(DaliEvent daliEvent, ReceiveDaliEventHandler dlgAnswer)
		{
			if (daliEvent == null || adapter == null || !adapter.isOnline.Wert)
			{
				return false;
			}

			ReceiveDaliEventHandler dlgDaliEvent = dlgAnswer;

			//free wait buffer
			this.eventWaitQueue.Clear();


			// The caller's handler is replaced by DlgEventEnd, which hands the reply to this
			// thread through eventWaitQueue.
			this.SendDaliEvent(daliEvent, new ReceiveDaliEventHandler(this.DlgEventEnd));

			// Wait until the DlgEventEnd responses
			DaliEvent daliEventResult = null;
			lock (eventWaitQueueLocker)
			{
				// A reply may already be queued before this lock is taken, so the wait is skipped
				// then; otherwise it lasts at most 1000 ms.
				if (eventWaitQueue.Count == 0)
				{
					Monitor.Wait(eventWaitQueueLocker, 1000);
				}

				if (eventWaitQueue.Count > 0)
				{
					daliEventResult = (DaliEvent)eventWaitQueue.Dequeue();
				}

				// The caller's handler runs with null data while the lock is held; on timeout it
				// is not called, yet the method still returns true.
				if (daliEventResult != null)
				{
					dlgDaliEvent(daliEventResult, null);
				}
			}
			return true;
		}
		// ------------------------------
		public void SetReceiveDaliEvent(DaliEvent daliEvent)
		{

			if (actualBufferItem != null)
			{
				// Only a reply with the in-flight number completes it; any event still goes on to
				// the state handling below.
				if (actualBufferItem.daliEvent.nr == daliEvent.nr)
				{
					if (actualBufferItem.dlgAnswer != null)
					{
						actualBufferItem.dlgAnswer(daliEvent, actualBufferItem.dlgData);
					}
					actualBufferItem = null;
					// The handler has already run when the slot is freed, so the next queued event
					// goes out right after it.
					this.StartEvent();
				}
			}


			if (daliEvent != null)
			{
				switch (daliEvent.type)
				{
					case TypeDaliEventType.Version:
					case TypeDaliEventType.Serial:
          case TypeDaliEventType.Feature:
					case TypeDaliEventType.Gtin:
          case TypeDaliEventType.SpyOn:
          case TypeDaliEventType.SpyOff:
					case TypeDaliEventType.SpyOnlySignal:
					case TypeDaliEventType.LineVoltageOn:
					case TypeDaliEventType.LineVoltageOff:

						// Unit-level answers go to the unit properties and return early, so no
						// DaliItem is built or raised for them.
						if (this.adapter != null && this.adapter.daliUnit != null)
						{
							this.adapter.daliUnit.daliUnitProperties.SetReceiveDaliEvent(daliEvent);
						}
						return;


					case TypeDaliEventType.PowerOff:
						daliVoltage.ValidWert = false;
						break;
					case TypeDaliEventType.PowerOn:
            daliVoltage.ValidWert = true;

						break;


					case TypeDaliEventType.SupplyOff:
					case TypeDaliEventType.SupplyOn:
					case TypeDaliEventType.SupplyGoOn:
					case TypeDaliEventType.SupplyOnLow:
					case TypeDaliEventType.SupplyOnHigh:
					case TypeDaliEventType.SupplyShortCircuit:
					case TypeDaliEventType.SupplyOvervoltage:
						// The event type itself becomes the stored supply state.
						daliSupply.ValidWert = daliEvent.type;
						break;


				}


				// Any other event, matched above or not, becomes a DaliItem if the generator
				// builds one; it is added to the unit's item container, then raised to spy
				// handlers and then to regular handlers.
				DaliItem daliItem = daliItemGenerator.MakeDaliItem(daliEvent);
				if (daliItem != null)
				{
          if (daliPortContainer != null && daliPortContainer.daliUnit != null && daliPortContainer.daliUnit.daliItemContainer != null)
					{
            daliPortContainer.daliUnit.daliItemContainer.AddDaliItem(daliItem);
					}

          if (m_OnReceiveDaliItemSpy != null)
          {
            m_OnReceiveDaliItemSpy(daliItem);
          }
          if (m_OnReceiveDaliItem != null)
					{
						m_OnReceiveDaliItem(daliItem);
					}
				}
			}

		}
		// ------------------------------
		public bool CheckSequenceBuffeEmpty()
		{
			// Counts only queued sequences; one already being transmitted is not included.
			if (sequenceQueue.Count == 0)
			{
				return true;
			}
			return false;
		}
		// ------------------------------
		public byte GetSequenceNr()
		{
			// Same 1..255 wrap as GetDaliEventNr; the number identifies the sequence in Start and
			// Finish steps.
			sequenceNr++;
			if (sequenceNr == 0)
			{
				sequenceNr = 1;
			}
			return sequenceNr;
		}

    // ----------------------------------
    public bool SendSequence(DaliSequence sequence)
    {
      if (adapter != null && adapter.isOnline.Wert)
      {
        // An empty sequence is refused with false, like an offline adapter.
        if (sequence.Count != 0)
        {
          AddSequence(sequence);
          StartSequence();
          return true;
        }
      }
      return false;
    }
    // ----------------------------------
    //Achtung - diese Funktion ist kritisch, da synchron gestartet wird und es kann ein Deadlock entstehen
    public TypeSequenceResult SendSequenceSync(DaliSequence sequence)
    {
      // Returned unchanged for an empty sequence, which is never sent.
      TypeSequenceResult sequenceResult = TypeSequenceResult.UnknownError;
      DaliSequenceData sequenceData = null;

      int timeOut = 0;

      if (sequence.Count != 0)
      {
        lock (sequenceWaitQueueLocker)
        {
          // The caller's callback is set aside and replaced so DlgSequenceEnd can hand the result
          // to this thread; the caller's callback then gets that result.
          DaliSequenceResultEventHandler dlgSeqBack = sequence.dlgResult;
          sequence.dlgResult = new DaliSequenceResultEventHandler(this.DlgSequenceEnd);

          //free wait buffer
          this.sequenceWaitQueue.Clear();

          // Timeout in ms grows with the step count, e.g. 2 steps: 2*51*5*1.1*10 = 5610 ms.
          timeOut = (int)Math.Round(sequence.Count * 51 * 5 * 1.1 * 10);

          long startTicks = DateTime.Now.Ticks;

          // If SendSequence refuses, nothing pulses the monitor, so the wait runs its full timeout
          // and NoBusAccess is reported.
          this.SendSequence(sequence);

          // Wait until the DlgSequenceEnd responses
          if (sequenceWaitQueue.Count == 0)
          {
            // Monitor.Wait releases sequenceWaitQueueLocker so DlgSequenceEnd can enter and pulse
            // from another thread; false means the timeout elapsed.
            if (!Monitor.Wait(sequenceWaitQueueLocker, timeOut))
            {
              sequenceData = new DaliSequenceData();
              sequenceData.port = this.port;
              sequenceData.result = TypeSequenceResult.NoBusAccess;
              sequenceData.daliSequence = null;
            }
          }

          // A result queued before this check, even after a timeout, replaces the NoBusAccess
          // data.
          if (sequenceWaitQueue.Count > 0)
          {
            sequenceData = (DaliSequenceData)sequenceWaitQueue.Dequeue();
          }

          // Ticks are 100 ns units; when the per-step average exceeds maxTimeSendSequenceSync, the
          // whole duration is stored there.
          long duration = DateTime.Now.Ticks - startTicks;
          if ((double)duration / (double)sequence.Count > maxTimeSendSequenceSync)
          {
            maxTimeSendSequenceSync = duration;
          }

          if (sequenceData != null)
          {
            sequenceResult = sequenceData.result;
            // After a timeout the caller's callback gets NoBusAccess with a null sequence.
            if (dlgSeqBack != null)
            {
              dlgSeqBack(sequenceData.port, sequenceData.result, sequenceData.daliSequence);
            }
          }
        }
      }
      return sequenceResult;
    }
    // ---------------------------
    private void DlgSequenceEnd(byte port, TypeSequenceResult result, DaliSequence daliSequence)
    {
      // Queues the result and wakes SendSequenceSync waiting on the same object.
      lock (sequenceWaitQueueLocker)
      {
        DaliSequenceData daliSequenceData = new DaliSequenceData();
        daliSequenceData.port = port;
        daliSequenceData.result = result;
        daliSequenceData.daliSequence = daliSequence;

        sequenceWaitQueue.Enqueue(daliSequenceData);
        Monitor.PulseAll(sequenceWaitQueueLocker);
      }
    }
    // ---------------------------
    private void DlgEventEnd(DaliEvent daliEvent, object parData)
    {
      lock (eventWaitQueueLocker)
      {
        eventWaitQueue.Enqueue(daliEvent);
        Monitor.PulseAll(eventWaitQueueLocker);
      }
    }

    // ----------------------------------
    private void AddSequence(DaliSequence sequence)
    {
      lock (sequenceQueueLocker)
      {
        // Numbered inside the lock so numbers follow queue order.
        sequence.Nr = GetSequenceNr();

        sequenceQueue.Enqueue(sequence);
      }

    }
    // ----------------------------------
    private void StartSequence()
    {
      // Rechecked inside the lock so only one caller dequeues and starts a sequence.
      if (actualDaliSequence == null)
      {
        DaliSequence started = null;
        lock (sequenceQueueLocker)
        {
          if (actualDaliSequence == null && sequenceQueue.Count > 0)
          {
            started = (DaliSequence)sequenceQueue.Dequeue();
            actualDaliSequence = started;
          }
        }
        if (started != null)
        {

          // A new sequence starts at its first step with cleared timeout counters, and its first
          // block carries the start parameters.
          sendPos = 0;

          this.sequenceTimeOutCount = 0;
          this.sequenceTimeOutRepeat = 0;

          PrepareStartDataBlock(true);
        }
      }
    }

		private System.Threading.Timer sequenceTimeOutTimer = null;
    /// <summary>
    /// Calls to SequenceTimeOut since the last step arrived; reset by SetReceiveDaliSequenceStep.
    /// </summary>
    private byte sequenceTimeOutCount = 0;
    /// <summary>
    /// Restarts already tried for the current sequence, at most 3.
    /// </summary>
    private byte sequenceTimeOutRepeat = 0;
    public double maxTimeSendSequenceSync = 0;

    // -----------------------------
    public void SequenceTimeOut(object state)
    {
      if (actualDaliSequence != null)
      {
        this.sequenceTimeOutCount++;
        if (sequenceTimeOutCount > 30)
        {
          if (sequenceTimeOutRepeat < 3)
          {
            DaliSequenceStep step = null;
            step = new DaliSequenceStep(port, TypeDaliSequenceStepType.Cancel, 0);
            this.adapter.SendDaliSequenceStep(step);
            if (actualDaliSequence != null)
            {
              sendPos = 0;
              sequenceTimeOutCount = 0;
              sequenceTimeOutRepeat++;
              // The restart sends only a Start step with number and priority; with sendPos at 0,
              // the following Start_Ok sends the data again from the first step.
              step = new DaliSequenceStep(port, TypeDaliSequenceStepType.Start, actualDaliSequence.Nr, (byte)actualDaliSequence.Priority);
              this.adapter.SendDaliSequenceStep(step);
            }
          }
          else
          {
            if (actualDaliSequence != null)
            {
              if (actualDaliSequence.dlgResult != null)
              {
                actualDaliSequence.dlgResult(this.port, TypeSequenceResult.UnknownError, actualDaliSequence);
              }
              actualDaliSequence = null;
              this.StartSequence();
            }
          }
        }
      }
    }


    // -----------------------------
    public void SetReceiveDaliSequenceStep(DaliSequenceStep daliSequenceStep)
    {
			// Any received step resets the timeout count, even when no sequence is active.
			sequenceTimeOutCount = 0;
			if (actualDaliSequence == null)
			{
				return;
			}
      switch (daliSequenceStep.type)
      {
        // The adapter refused the start: Blocked is reported and the next sequence starts.
        case TypeDaliSequenceStepType.Start_Cancel:
					if (actualDaliSequence.dlgResult != null)
					{
						actualDaliSequence.dlgResult(this.port, TypeSequenceResult.Blocked, actualDaliSequence);
					}
					actualDaliSequence = null;
					StartSequence();
					break;

        // Each acknowledgement sends the next block; after the last block PrepareStartDataBlock
        // sends nothing.
        case TypeDaliSequenceStepType.Start_Ok:
        case TypeDaliSequenceStepType.Data_Ack:
          PrepareStartDataBlock(false);
          break;


        case TypeDaliSequenceStepType.Finish:
          // Trials are recorded only when the step names the current sequence number.
          if (actualDaliSequence.Nr == daliSequenceStep.param_0)
          {
            actualDaliSequence.Trials = daliSequenceStep.param_1;
          }
          break;

        // Unlike the other finishing cases, no next sequence is started here.
        case TypeDaliSequenceStepType.Cancel:
					if (actualDaliSequence.dlgResult != null)
					{
						actualDaliSequence.dlgResult(this.port, TypeSequenceResult.UnknownError, actualDaliSequence);
					}
					actualDaliSequence = null;
					break;

        case TypeDaliSequenceStepType.Answer:
        case TypeDaliSequenceStepType.AnswerBlock:

          // SetAnswer returning true ends the sequence; unless spy equals 2 its steps are replayed
          // as items, then the next sequence starts.
          if (actualDaliSequence.SetAnswer(daliSequenceStep))
          {
            if (this.daliPortContainer.daliUnit.daliUnitProperties.spy.Wert != 2)
            {
              this.SequenceSpyOfflineAnalysing(actualDaliSequence);
            }
            actualDaliSequence = null;

            this.StartSequence();
          }
          break;

      }
    }
    // ----------------------------------
    // ----------------------------------
    private void PrepareStartDataBlock(bool flagStart)
    {
      // Nothing is sent once every step has gone out.
      if (sendPos < actualDaliSequence.Count)
      {
        // Steps per block come from the adapter package size, e.g. PackageSize 64 gives (64-6)/4 =
        // 14, so 20 steps go out as 0..13 and 14..19.
        int step = (adapter.PackageSize - 6) / 4;

        DaliSequenceStep daliSequenceDataBlock = new DaliSequenceStep(this.port, TypeDaliSequenceStepType.StartDataBlock, 0);

        byte count = 0;
        if (flagStart)
        {
          // Only the first block carries the sequence number and priority.
          daliSequenceDataBlock.param_0 = actualDaliSequence.Nr;
          daliSequenceDataBlock.param_1 = (byte)(actualDaliSequence.Priority);
        }

        // A step is added before the size check, so every block holds at least one step.
        while (true)
        {
          DaliSequenceStep daliSequenceStep = actualDaliSequence.GetDaliSequenceStep(this.sendPos);
          daliSequenceDataBlock.AddBlockStep(sendPos, daliSequenceStep);
          sendPos++;

          count++;

          if (sendPos >= actualDaliSequence.Count)
          {
            // Bit 0x80 of param_1 marks the final block, e.g. the 14..19 block above.
            daliSequenceDataBlock.param_1 |= 0x80;
            break;
          }
          if (count >= step) break;
        }


        this.adapter.SendDaliSequenceStep(daliSequenceDataBlock);
      }
    }
    // ------------------------------
    public void AbortSequence()
    {
      // Cancel goes to the adapter while queued and current sequences are dropped without calling
      // their result callbacks.
      DaliSequenceStep daliSequenceStep = new DaliSequenceStep(this.port, TypeDaliSequenceStepType.Cancel, 0);
      if (this.adapter != null)
      {
        this.adapter.SendDaliSequenceStep(daliSequenceStep);
      }
      this.sequenceQueue.Clear();
      this.actualDaliSequence = null;
    }
    // ------------------------------
    public void SequenceSpyOfflineAnalysing(DaliSequence daliSequence)
    {
      if (daliSequence != null)
      {
        // Each step becomes an event whose flag gets the port in its upper four bits, e.g. port 2
        // ORs in 0x20; it reaches only OnReceiveDaliItem, not spy handlers or the item container.
        for (byte i = 0; i < daliSequence.Count; i++)
        {
          DaliEvent daliEvent = daliSequence[i].ToDaliEvent();
          if (daliEvent != null)
          {
            daliEvent.flag |= (byte)(this.port << 4); 
            DaliItem daliItem = daliItemGenerator.MakeDaliItem(daliEvent);
            if (daliItem != null)
            {
              if (m_OnReceiveDaliItem != null)
              {
                m_OnReceiveDaliItem(daliItem);
              }
            }
          }
        }
      }
    }


  }
}
