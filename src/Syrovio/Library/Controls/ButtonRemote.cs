/*
 * Turns raw press and release calls from a button into single-press, double-press and long-press
 * start and end events, using a one-shot System.Threading.Timer and a DeviceMode state. MouseDown
 * cancels any pending timer, reports a double press if a short press is waiting, and always arms a
 * long-press timer. MouseUp cancels the timer and then either ends a long press, arms the
 * double-press wait, or finishes a double press. ButtonTimer resolves whichever wait elapsed, and
 * all three methods take syncLock. A token per timer lets a callback from a replaced timer be
 * ignored.
 */
using System;
using System.Threading;

namespace Syrovio.Library.Controls
{
    // -////////////////////////////////////////////////////////////////////////
    // ButtonRemote
    // provides "Filtering" of Original MouseDown, MouseUp Events
    //
    public class ButtonRemote
    {
        // Event handling
        public delegate void ButtonEventHandler(object parData, DeviceAction parAction);

        // -////////////////////////////////////////////////////////////////////////
        // EVENTS
        //
       // Event definition.
        private event ButtonRemote.ButtonEventHandler m_OnButtonEvent;
        public event ButtonRemote.ButtonEventHandler OnButtonEvent
        {
            add { m_OnButtonEvent += value; }
            remove { m_OnButtonEvent -= value; }
        }


        // Event trigger for all subscribers
        private void CallDeviceAction(DeviceAction parAction)
        {
            try
            {
                // Handlers receive Data as their first argument and run while syncLock is held. If
                // one throws, the rest of the invocation list is skipped and the exception is
                // swallowed.
                if (m_OnButtonEvent != null)
                {
                    // This runs the event handling method on the 
                    // same thread that created the event
                    m_OnButtonEvent(Data, parAction);
                }
            }
            catch { }
        }

        // copy of the MouseUp event
        public void button_Device_MouseUp()
        {
            try
            {
                lock (syncLock)
                {
                // Disposing does not stop a callback that is already queued; clearing timerToken
                // makes such a late callback return without effect.
                if (buttonTimer != null)
                {
                    buttonTimer.Dispose();
                    buttonTimer = null;
                    timerToken = null;
                }

                // Example: a press and release within 400 ms leaves None, so the release arms the
                // 150 ms wait; with no second press, ButtonTimer reports SinglePress 150 ms after
                // the release.
                switch (deviceMode)
                {
                    case DeviceMode.DimmingStarted:
                        deviceMode = DeviceMode.None; 
                        CallDeviceAction(DeviceAction.LongPressEnd);
                        break;

                    case DeviceMode.None: // First Up
                        deviceMode = DeviceMode.PreviousShortPress;
                        timerToken = new object();
                        buttonTimer = new System.Threading.Timer(new TimerCallback(ButtonTimer), timerToken, doublePressDetectionTime, System.Threading.Timeout.Infinite);
                        break;

                    case DeviceMode.PreviousShortPressHandled: // Second UP
                        deviceMode = DeviceMode.None;
                        break;
                }
                }
            }
            catch { }
        }

        private Timer buttonTimer = null; // button filter timer
        private readonly object syncLock = new object();
        private object timerToken = null;
        /// <summary>
        /// Times in milliseconds: a second press within 150 ms of the first release counts as a
        /// double press, and a press held 400 ms starts a long press.
        /// </summary>
        private int doublePressDetectionTime = 150; // wait in ms
        private int longPressDetectionTime = 400; // wait in ms

        // copy of the MouseDown event
        public void button_Device_MouseDown()
        {

            try
            {
                lock (syncLock)
                {
                if (buttonTimer != null)
                {
                    buttonTimer.Dispose();
                    buttonTimer = null;
                    timerToken = null;
                }

                switch (deviceMode)
                {
                    // A press while a short press is still waiting is the second press of a double
                    // press; the release that follows returns the mode to None.
                    case DeviceMode.PreviousShortPress: // Second button press
                        deviceMode = DeviceMode.PreviousShortPressHandled;
                        CallDeviceAction(DeviceAction.DoublePress);
                        break;
                }

                // Armed on every press, so a second press held for 400 ms also turns into a long
                // press.
                timerToken = new object();
                buttonTimer = new System.Threading.Timer(new TimerCallback(ButtonTimer), timerToken, longPressDetectionTime, System.Threading.Timeout.Infinite);
                }
            }
            catch { }
        }


        public enum DeviceAction
        {
            None,
            SinglePress,
            DoublePress,
            LongPressStart,
            LongPressEnd
        }

        public enum DeviceMode
        {
            None,
            DimmingStarted,
            PreviousShortPress,
            PreviousShortPressHandled
        }

        private DeviceMode deviceMode = DeviceMode.None;
        private object data = null;
        public object Data { get { return data; } set { data = value; } }

        // Timertask was elapsed
        public void ButtonTimer(object state)
        {
            try
            {
                lock (syncLock)
                {
                // Runs on a thread-pool thread; a token other than the current one belongs to a
                // disposed or replaced timer.
                if (state != timerToken)
                    return;
                switch (deviceMode)
                {
                    case DeviceMode.PreviousShortPress: // Single Press
                        deviceMode = DeviceMode.None;
                        CallDeviceAction(DeviceAction.SinglePress);
                        break;

                    // Reached only through the 400 ms press timer while the button is still down,
                    // so a long press begins and the next release reports LongPressEnd.
                    case DeviceMode.None: // start of long press (Dimming)
                    case DeviceMode.PreviousShortPressHandled:
                        deviceMode = DeviceMode.DimmingStarted;
                        CallDeviceAction(DeviceAction.LongPressStart);
                        break;
                }
                }

            }
            catch { }
        }
    }
}
