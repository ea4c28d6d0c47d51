/*
 * Tracks an action's progress as a byte percentage, split into one or more channels that each hold
 * a total and a finished step count. Channel updates go through SetStep, which recomputes the
 * percentage from the sums over all channels and passes it to UpdateProgress. UpdateProgress
 * clamps the value at 100 and disposes any pending timeout timer. A value of exactly 100 means
 * free, which is the condition ActionStart needs before it starts a new single-step action.
 * Cancelling notifies the owner and arms a one-second timer; if progress has not reached 100 by
 * then, the timer forces it there and notifies again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SYROVIO.LMS.Localization;

namespace Common
{
    public class Progress : ElementDataItems
    {

        //nested class definition
        private class ProgressChannel
        {
            /// <summary>
            /// ToString prints the total before the finished count, and SetStep keeps step at or
            /// below stepCount.
            /// </summary>
            public UInt32 stepCount = 0; // number of all action
            public UInt32 step = 0; //number of finished action

            public override string ToString()
            {
                return stepCount.ToString() + "/" + step.ToString();
            }
        }

        //list of all progress channels
        private List<ProgressChannel> progressChannel = new List<ProgressChannel>();
        //progresses count(parts);		
        public ValidByte size;

        //number of percentage 
        public ValidByte progressValue;

        //progressStyle: 0 means with splash text; 1 means with splash image
        public ValidByte progressStyle;

        //used for preselected progress style of mini-project
        public ValidByte progressStylePreselect = new ValidByte();

        /// <summary>
        /// When this is non-null it takes precedence, and the OnCancelProgress subscribers are not
        /// called.
        /// </summary>
        public CancelProgressEventHandler cancelProgressEventHandler = null;
        /// <summary>
        /// Armed by CancelAction; both UpdateProgress at 100 and TimeOutAction take it with
        /// Interlocked.Exchange, so whichever runs first disposes it and the other sees null.
        /// </summary>
        public System.Threading.Timer timeOutTimer = null;

        /// <summary>
        /// Shared by all instances; it is built once and then used by Initialize to look up the
        /// three data-item names.
        /// </summary>
        static DataItemDiscriptorList dataItemList = null;

        private event CancelProgressEventHandler onCancelProgress;

        /// <summary>
        /// Builds the list only on the first call; later calls keep the existing list.
        /// </summary>
        public static void InitClass()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();

                dataItemList.list.Add(new DataItemDiscriptor("size"));
                dataItemList.list.Add(new DataItemDiscriptor("progressValue"));
                dataItemList.list.Add(new DataItemDiscriptor("progressStyle"));
            }
        }

        /// <summary>
        /// progressValue must exist before UpdateProgress writes into it. The constructor passes
        /// 100, so a new instance reports free.
        /// </summary>
        private void Initialize(double initialValue)
        {

            if (dataItemList == null)
            {
                InitClass();
            }

            this.xmlName = "Progress";
            this.name = "Progress";

            size = new ValidByte(dataItemList.GetDataItemByName("size"), this);
            size.ValidWert = 1;
            this.dataItems.Add(size);

            progressValue = new ValidByte(dataItemList.GetDataItemByName("progressValue"), this);
            UpdateProgress(initialValue);
            this.dataItems.Add(progressValue);

            progressStyle = new ValidByte(dataItemList.GetDataItemByName("progressStyle"), this);
            progressStyle.ValidWert = 0;
            this.dataItems.Add(progressStyle);

            // Replaces the list with an empty one so that SetSize(1) adds exactly one channel,
            // matching size 1.
            progressChannel = new List<ProgressChannel>();

            SetSize(1);

        }

        public Progress()
        {
            Initialize(100);
        }

        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            // The three descriptors of this class are added only for depths 1 to deepMax, while
            // the base call runs for any depth.
            if (deep <= deepMax && deep > 0)
            {

                list.AddList(dataItemList);
            }

            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(progressValue.ToString());
            sb.Append(" (");
            for (byte i = 0; i < size.Wert; i++)
            {
                if (i > 0)
                {
                    sb.Append(", ");
                }

                sb.Append(progressChannel[i].stepCount.ToString());
                sb.Append("/");
                sb.Append(progressChannel[i].step.ToString());
            }
            sb.Append(")");
            return progressValue.ToString();
        }

        /// <summary>
        /// Any value of 100 or more ends the action by taking and disposing the timeout timer, so a
        /// pending TimeOutAction finds null and does nothing. The cast to byte truncates, so 33.3
        /// is stored as 33.
        /// </summary>
        public virtual void UpdateProgress(double prozent)
        {
            if (prozent >= 100)
            {
                // The exchange makes taking and clearing the timer one atomic step against
                // TimeOutAction running on a timer thread.
                System.Threading.Timer pendingTimer = System.Threading.Interlocked.Exchange(ref timeOutTimer, null);
                if (pendingTimer != null)
                {
                    try
                    {
                        pendingTimer.Dispose();
                    }
                    catch
                    {
                    }
                }

                prozent = 100;
            }

            progressValue.ValidWert = (byte)prozent;
        }


        /// <summary>
        /// Calls the single handler or, if none is set, the event subscribers. A 1000 ms one-shot
        /// timer is armed only if one of them was called, and an already pending timer is kept
        /// rather than restarted.
        /// </summary>
        public virtual void CancelAction()
        {
            bool done = false;
            if (cancelProgressEventHandler != null)
            {
                cancelProgressEventHandler(false);
                done = true;
            }
            else
            {
                if (onCancelProgress != null)
                {
                    onCancelProgress(false);
                    done = true;
                }
            }
            if (done)
            {
                if (timeOutTimer == null)
                {
                    //create time out timer and wait 1s  for exit
                    timeOutTimer = new System.Threading.Timer(new System.Threading.TimerCallback(TimeOutAction), null, 1000, System.Threading.Timeout.Infinite);
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread when the timer fires. A null from the exchange means
        /// UpdateProgress already took the timer, so nothing happens; otherwise progress is forced
        /// to 100 and the owner is notified a second time.
        /// </summary>
        public void TimeOutAction(Object state)
        {
            //dispose time out timer
            System.Threading.Timer ownTimer = System.Threading.Interlocked.Exchange(ref timeOutTimer, null);
            if (ownTimer == null)
            {
                return;
            }
            ownTimer.Dispose();

            //first set progress to end
            UpdateProgress(100);

            if (cancelProgressEventHandler != null)
            {
                cancelProgressEventHandler(false);
            }
            else
            {
                if (onCancelProgress != null)
                {
                    onCancelProgress(false);
                }
            }
        }

        /// <summary>
        /// Grows or shrinks the list to s channels, keeping existing channels and their counts; for
        /// example, going from 3 to 1 removes index 2, then index 1. A value of 0 or an unchanged
        /// count is ignored, and size is written only when the count changes.
        /// </summary>
        public void SetSize(byte s)
        {
            if (progressChannel.Count != s && s > 0)
            {
                if (progressChannel.Count < s)
                {
                    for (byte i = (byte)progressChannel.Count; i < s; i++)
                    {
                        ProgressChannel pc = new ProgressChannel();
                        progressChannel.Add(pc);
                    }
                }
                else
                {
                    for (byte i = (byte)progressChannel.Count; i > s; i--)
                    {
                        progressChannel.RemoveAt(i - 1);
                    }
                }
                size.ValidWert = s;
            }
        }


        /// <summary>
        /// Zeroes every channel but keeps the channels themselves, then sets progress to 100 so the
        /// instance counts as free.
        /// </summary>
        public void Clear()
        {
            for (byte i = 0; i < size.Wert; i++)
            {
                progressChannel[i].stepCount = 0;
                progressChannel[i].step = 0;
            }

            UpdateProgress(100);
        }

        /// <summary>
        /// Channel numbers at or above size are ignored. A running progress is first forced to 100,
        /// which also disposes a pending timeout timer. The new total is not reflected in the
        /// percentage until the next SetStep.
        /// </summary>
        public void SetStepCount(byte channel, UInt32 stepCout)
        {
            if (channel < size.Wert)
            {
                if (progressValue.Wert != 100)
                {
                    UpdateProgress(100);
                }
                progressChannel[channel].stepCount = stepCout;
                progressChannel[channel].step = 0;
            }
        }

        /// <summary>
        /// A step beyond the channel total is clamped; for example, step 7 with stepCount 5 stores
        /// 5.
        /// </summary>
        public void SetStep(byte channel, UInt32 step)
        {

            if (channel < size.Wert)
            {


                if (step <= progressChannel[channel].stepCount)
                {
                    progressChannel[channel].step = step;
                }
                else
                {
                    progressChannel[channel].step = progressChannel[channel].stepCount;
                }

                //first step? then determ progress style
                if (step == 0)
                {
                    // Style 1 is chosen only when every channel's total is 0 or 1, otherwise style
                    // 0; a valid preselect overrides this choice.
                    if (progressStylePreselect.Valid == false)
                    {

                        byte first = 1;
                        for (byte i = 0; i < size.Wert; i++)
                        {
                            if (progressChannel[i].stepCount > 1)
                            {
                                first = 0;
                                break;
                            }
                        }
                        progressStyle.ValidWert = first;
                    }
                    else
                    {
                        progressStyle.ValidWert = progressStylePreselect.Wert;
                    }
                }

                // The sums are UInt32, but the multiplication below is done in double, so step1 *
                // 100 cannot overflow.
                UInt32 step1 = 0;
                UInt32 stepCount1 = 0;
                for (byte i = 0; i < size.Wert; i++)
                {
                    step1 += progressChannel[i].step;
                    stepCount1 += progressChannel[i].stepCount;
                }

                // Percentage is total finished steps over total steps of all channels, e.g.
                // channels 2/4 and 1/6 give 3*100/10 = 30. With every stepCount at 0 there is
                // nothing to do, so the progress reports 100.
                UpdateProgress(stepCount1 == 0 ? 100 : (step1 * 100.0) / stepCount1);
            }
        }


        public void SetCancelEventHandler(CancelProgressEventHandler cancelProgressEventHandler)
        {
            this.cancelProgressEventHandler = cancelProgressEventHandler;
        }


        /// <summary>
        /// Only the single handler is removed; OnCancelProgress subscribers stay attached.
        /// </summary>
        public void ClearCancelEventHandler()
        {
            this.cancelProgressEventHandler = null;
        }

        /// <summary>
        /// Resets the finished counts but keeps the totals, then calls SetStep(last, 0) so the
        /// style is chosen and the percentage drops to 0, or to 100 when every total is 0.
        /// </summary>
        public void Start()
        {
            if (size.Wert == 0)
            {
                //do nothing
            }
            else
            {
                for (byte i = 0; i < size.Wert; i++)
                {
                    progressChannel[i].step = 0;
                }


                SetStep((byte)(size.Wert - 1), 0);
            }
        }

        /// <summary>
        /// When size is 0, the handler is not stored either.
        /// </summary>
        public void Start(CancelProgressEventHandler cancelProgressEventHandler)
        {

            if (size.Wert == 0)
            {
                //do nothing
            }
            else
            {
                this.cancelProgressEventHandler = cancelProgressEventHandler;

                for (byte i = 0; i < size.Wert; i++)
                {
                    progressChannel[i].step = 0;
                }

                SetStep((byte)(size.Wert - 1), 0);
            }
        }

        /// <summary>
        /// Extra calls after the last step change nothing and do not recompute progress.
        /// </summary>
        public void SetStepNext(byte channel)
        {
            //counter increment
            if (channel < size.Wert)
            {
                if (progressChannel[channel].step < progressChannel[channel].stepCount)
                {
                    SetStep(channel, progressChannel[channel].step + 1);
                }
            }

        }

        public void SetStepFinished(byte channel)
        {
            if (channel < size.Wert)
            {
                SetStep(channel, progressChannel[channel].stepCount);
            }
        }


        /// <summary>
        /// Every channel except the last is set directly, and the last goes through SetStep, so the
        /// percentage is computed once and ends at 100.
        /// </summary>
        public void Finished()
        {
            if (size.Wert == 0)
            {
                //do nothing
            }
            else
            {
                for (byte i = 0; i < size.Wert - 1; i++)
                {
                    progressChannel[i].step = progressChannel[i].stepCount;
                }
                SetStep((byte)(size.Wert - 1), progressChannel[size.Wert - 1].stepCount);
            }
        }


        /// <summary>
        /// Progress is 100 after construction, Clear, Finished or a timeout.
        /// </summary>
        public bool IsFree()
        {
            if (progressValue.Wert == 100)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Reshapes to one channel with one step; starting it gives 0 percent and style 1 unless a
        /// style is preselected. IsFree then stays false until ActionFinish or a timeout. When the
        /// instance is busy, it returns false and changes nothing.
        /// </summary>
        public bool ActionStart(CancelProgressEventHandler cancelProgressEventHandler)
        {
            if(IsFree())
            {
                SetSize(1);
                SetStepCount(0, 1);
                Start(cancelProgressEventHandler);
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// True when the single handler or at least one event subscriber is set.
        /// </summary>
        public bool ExistCancelFuntion { get { if (cancelProgressEventHandler != null || onCancelProgress != null) { return true; } else {return false;}}}
        public void ActionFinish()
        {
            Finished();
        }


        /// <summary>
        /// Subscribers are called only while no single handler is set.
        /// </summary>
        public event CancelProgressEventHandler OnCancelProgress
        {
            add
            {
                onCancelProgress += value;
            }
            remove
            {
                onCancelProgress -= value;
            }
        }

        /// <summary>
        /// The setter goes through SetSize, so 0 or the current count is ignored.
        /// </summary>
        public Byte Size
        {
            set
            {
                SetSize(value);
            }
            get
            {
                return size.Wert;
            }
        }
    }
}
