/*
 * Runs the DALI device tests of TestControl: it reacts to selection and connection events,
 * prepares the selected device, polls devices, shows the results and puts saved device settings
 * back. Selected stops any running test, rebuilds the tab pages through InitDisplay and stores the
 * new unit and type. StartTest attaches ReceiveDaliItem to the DALI unit's ports, switches spy
 * mode on, saves and changes settings through the Init methods, and starts timers or polling
 * threads; StopTest reverses this through the Restore methods. Bus frames and polling replies
 * reach the grids, LEDs and labels on the UI thread through synchronous Invoke helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;

using Professional;

using Common;

using DaliCommunication;
using DaliControlGear;
using DaliInputDevice;

namespace DaliProfessional.DaliProfessional.Controls
{
    public partial class TestControl : UserControl
    {
        /// <summary>
        /// DALI unit whose ports currently have ReceiveDaliItem attached, and the unit that every
        /// SendDaliCmdLst call here sends through. Only ActivateDaliUnit replaces it.
        /// </summary>
        private DaliUnit_BaseExtended currentDaliUnit = null;
        /// <summary>
        /// Unit passed in by SetDaliUnit. It becomes current only at the next StartTest, but
        /// SetValuesControl already checks it when deciding whether anything is connected.
        /// </summary>
        private DaliUnit_BaseExtended newDaliUnit = null;
        
        /// <summary>
        /// True after button_ContinousOn_Click has switched the coupler LED on. It decides which of
        /// the two LED buttons is enabled and whether the parameterless SwitchLedOff sends
        /// anything.
        /// </summary>
        private bool ledOn = false;
        
        /// <summary>
        /// Set by StartTest and cleared by StopTest. The logbook entries are written only when it
        /// flips, and most enabled states are ANDed with it.
        /// </summary>
        private bool testActive = false;
        /// <summary>
        /// Set only after InitBallast has started blinking, so RestoreBallast stops the blink only
        /// when this test started it.
        /// </summary>
        private bool ballastIsBlinking = false;

        private TestControlLog log = new TestControlLog();

        /// <summary>
        /// Written in ReceiveDaliItem and read by PirStart and PushbuttonStart through a
        /// synchronous Invoke, so the UI shows the event that triggered the call.
        /// </summary>
        private CouplerEvent lastEvent = CouplerEvent.None;
        private DateTime lastEventTime = DateTime.Now;

        /// <summary>
        /// Port pairs that heard each other's probe frame, packed as (higher port &lt;&lt; 8) +
        /// lower port so each pair is stored once. ReceiveDaliItem fills it;
        /// ThreadCheckBallastsState logs and empties it.
        /// </summary>
        private List<int> shortCircuit = new List<int>();

        /// <summary>
        /// Cell indexes of the PIR and pushbutton grids. They follow InitDisplayCouplers, which
        /// first adds three image columns and one text column, then the hidden unit, found, event
        /// and used columns.
        /// </summary>
        private enum ColumnsCoupler 
        { 
              IconFound = 0
            , IconEvent = 1
            , IconConfigured = 2
            , Name = 3
            , Unit=4
            , Found=5 
            , Event=6 
            , Used=7 
        };
        /// <summary>
        /// Cell indexes of the ballast grid, matching InitDisplayBallasts: two image columns, two
        /// text columns, then the hidden unit, found and used columns.
        /// </summary>
        private enum ColumnsBallast 
        {
              IconFound = 0
            , IconConfigured = 1
            , State = 2
            , Name = 3
            , Unit = 4
            , Found = 5
            , Used = 6 
        };
        /// <summary>
        /// Cell indexes of the light sensor grid, matching InitDisplayLightSensors: three image
        /// columns, two text columns, then five hidden columns that CouplerTestLightSensor reads
        /// back.
        /// </summary>
        private enum ColumnsLightSensor
        {
              IconFound = 0
            , IconLightLevel = 1
            , IconConfigured = 2
            , Value = 3
            , Name = 4
            , Unit=5
            , ValueMin=6
            , ValueMax=7
            , Found=8
            , Used=9 
        };

        /// <summary>
        /// Ballasts shown in the ballast grid. ClearDisplayBallasts rebuilds it and
        /// ThreadCheckBallastsState polls the entries one by one.
        /// </summary>
        private List<Unit> ballasts2Test = new List<Unit>();
        /// <summary>
        /// PIR sensors, pushbuttons and light sensors polled by ThreadCheckCouplerState.
        /// InitDisplay clears it, while the ClearDisplay methods only add units not yet in it.
        /// </summary>
        private List<Unit> couplers2Test = new List<Unit>();

        /// <summary>
        /// Passed by reference to cfg.GetSwitchingCoupler, which may change it.
        /// </summary>
        private Unit.couplerLedSwitchMode switchMode = Unit.couplerLedSwitchMode.displayValue;
        /// <summary>
        /// Spy setting of the DALI unit, saved by ActivateDaliUnit before it switches spy on.
        /// StopTest writes it back only while Valid, then clears Valid so it is restored once.
        /// </summary>
        private ValidByte spyMode = new ValidByte();

        /// <summary>
        /// Start tokens for the ballast polling thread, which blocks until InitBallasts enqueues
        /// one.
        /// </summary>
        private System.Collections.Queue ballastTestQueue = new System.Collections.Queue();
        private object ballastTestQueueLocker = new object();
        private ThreadEx thread_BallastsTest = null;

        /// <summary>
        /// Same start-token scheme for the coupler polling thread, fed by InitCouplers.
        /// </summary>
        private System.Collections.Queue couplerTestQueue = new System.Collections.Queue();
        private object couplerTestQueueLocker = new object();
        private ThreadEx thread_CouplersTest = null;

        /// <summary>
        /// Static, so shared by all TestControl instances. ScanEndHandler enqueues a scan result
        /// here and pulses the locker; InitBallast and timer_Query_Tick clear the queue before a
        /// scan and wait on it afterwards.
        /// </summary>
        public static System.Collections.Queue scanWaitQueue = new System.Collections.Queue();
        public static object scanWaitQueueLocker = new object();

        #region Construct and destruct
        /// <summary>
        /// Builds the list of testable types and the single receive delegate. It then sets the
        /// ballast blink interval to 2, within the designer range of 1 to 60, and passes it to
        /// ControlGearContainer, so blinking uses the shown value before the user changes it.
        /// Exceptions are swallowed, which would leave a partly initialised control.
        /// </summary>
        public TestControl()
        {
            try
            {
                // Must come first, because the steps below use numericUpDown_BallastSingleBlink,
                // which exists only after InitializeComponent.
                InitializeComponent();

                type2Test.Add(DataType.PirSensor);
                type2Test.Add(DataType.BrightnessSensor);
                type2Test.Add(DataType.PushButton);
                type2Test.Add(DataType.Switch);
                type2Test.Add(DataType.Ballast);
                type2Test.Add(DataType.Ballasts);
                type2Test.Add(DataType.Couplers);
                
                eventDaliReceiveHandler = new ReceiveDaliItemEventHandler(ReceiveDaliItem);

                numericUpDown_BallastSingleBlink.Value = 2;

                // No spy setting has been saved yet, so StopTest must not write one back.
                spyMode.Valid = false;

                ControlGearContainer.BlinkParamChange(ControlGearBlink.Blinkstate.timeChanged, numericUpDown_BallastSingleBlink.Value);
            }
            catch
            {
            }
        }
        #endregion

        #region Load
        /// <summary>
        /// Subscribes to the global event stream and replaces the designer texts with resource
        /// strings. The PIR and pushbutton test buttons get handlers here that send simulated
        /// coupler events to the selected unit.
        /// </summary>
        private void TestControl_Load(object sender, EventArgs e)
        {
            try
            {
                // ProcessEvent checks InvokeRequired itself, so it also handles events raised off
                // the UI thread.
                Common.Global.data.EventMsg += new EventHandler(ProcessEvent);

                button_StartStop.Text = Resource.GetString("IDS_Start");

                tabPage_Ballast.Text = Resource.GetString("IDS_Ballast");
                groupBox_BallastSingleBlink.Text = Resource.GetString("IDS_BlinkInterval");
                
                tabPage_PirSensor.Text = Resource.GetString("IDS_Pirsensor");

                groupBox_PirLed.Text = Resource.GetString("IDS_SwitchLed");
                
                groupBox_PirMovement.Text = Resource.GetString("IDS_Movement");
                button_PirContinousOn.Text = Resource.GetString("IDS_AlwaysOn");
                button_PirNormal.Text = Resource.GetString("IDS_BlinkAtMovement");
                groupBox_PirMovement.Text = Resource.GetString("IDS_Movement");

                groupBox_PirSensor.Text = Resource.GetString("IDS_Pirsensor");
                label_PirSensorName.Text = Resource.GetString("IDS_UnknownComboBox");
                label_PirSensorNameTitle.Text = Resource.GetString("IDS_Name");

                led_PirMovement.ForeColor = Color.Gray;

                label_PirTimeTitle.Text = Resource.GetString("IDS_Time") + ":";
                label_PirTime.Text = Resource.GetString("IDS_UnknownComboBox");

                groupBox_TestPir.Text = Resource.GetString("IDS_Test");
                // The surrounding group box carries the localised caption, so the button control's
                // own title stays empty.
                buttonControl_TestPir.Title = string.Empty;
                buttonControl_TestPir.OnButtonEvent += new Syrovio.Library.Controls.ButtonRemote.ButtonEventHandler(TestButtonHandler_Pir);

                tabPage_BallastsOnOff.Text = Resource.GetString("IDS_OnOff");
                groupBox_Ballasts.Text = Resource.GetString("IDS_BallastsAll");
                button_AllBallastsOff.Text = Resource.GetString("IDS_Off");
                button_AllBallastsOn.Text = Resource.GetString("IDS_On");

                tabPage_LightSensor.Text = Resource.GetString("IDS_Lightsensor");
                groupBox_LightLed.Text = Resource.GetString("IDS_SwitchLed");

                groupBox_LightSensorLevel.Text = Resource.GetString("IDS_SensorValue");

                button_LightContinousOn.Text = Resource.GetString("IDS_AlwaysOn");
                button_LightNormal.Text = Resource.GetString("IDS_BlinkAtMovement");

                groupBox_LightSensor.Text = Resource.GetString("IDS_Lightsensor");
                label_LightSensorName.Text = Resource.GetString("IDS_UnknownComboBox");
                label_LightSensorNameTitle.Text = Resource.GetString("IDS_Name");

                tabPage_PushButton.Text = Resource.GetString("IDS_Pushbutton");
                groupBox_ButtonPressed.Text = Resource.GetString("IDS_ButtonPressed");
                label_Button.Text = Resource.GetString("IDS_Type") + ":";
                label_PushButtonNameTitle.Text = Resource.GetString("IDS_Name") + ":";
                label_ButtonTimeTitle.Text = Resource.GetString("IDS_Time") + ":";

                led_Pushbutton.ForeColor = Color.Gray;

                tabPage_PirSensors.Text = Resource.GetString("IDS_PirSensors");
                tabPage_PushButtons.Text = Resource.GetString("IDS_Buttons");

                label_ButtonTime.Text = Resource.GetString("IDS_UnknownComboBox");
                label_ButtonType.Text = Resource.GetString("IDS_UnknownComboBox");
                label_PushButtonName.Text = Resource.GetString("IDS_UnknownComboBox");
                groupBox_TestPushButton.Text = Resource.GetString("IDS_Test");
                buttonControl_TestPushButton.Title = string.Empty;
                buttonControl_TestPushButton.OnButtonEvent += new Syrovio.Library.Controls.ButtonRemote.ButtonEventHandler(TestButtonHandler_PushButton);
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Stops a running test before the application exits, so the selected device gets its saved
        /// settings back and the polling threads are stopped.
        /// </summary>
        public void ApplicationIsClosing()
        {
            try
            {
                StopTest();
            }
            catch { }
        }

        /// <summary>
        /// Sends the gesture chosen on the simulated button control to the selected unit as a
        /// coupler event: SinglePress 0x01, DoublePress 0x08, LongPressStart 0x04, LongPressEnd
        /// 0x07. None, and any other action, maps to 0 and sends nothing. Without a selected unit
        /// nothing is sent either.
        /// </summary>
        public void TestButtonHandler_PushButton(object parData, Syrovio.Library.Controls.ButtonRemote.DeviceAction parAction)
        {
            try
            {
                List<daliCmdEntry> list = new List<daliCmdEntry>();

                int value = 0;

                if (SelectedUnit != null)
                {
                    switch (parAction)
                    {
                        case Syrovio.Library.Controls.ButtonRemote.DeviceAction.SinglePress: value = 0x01; break;
                        case Syrovio.Library.Controls.ButtonRemote.DeviceAction.DoublePress: value = 0x08; break;
                        case Syrovio.Library.Controls.ButtonRemote.DeviceAction.LongPressStart: value = 0x04; break;
                        case Syrovio.Library.Controls.ButtonRemote.DeviceAction.LongPressEnd: value = 0x07; break;
                        default:
                        case Syrovio.Library.Controls.ButtonRemote.DeviceAction.None: value = 0x0000; break;
                    }
                    if (value != 0)
                    {
                        // One entry addressed to the unit's address and channel on its own port,
                        // flagged Send2Address and CouplerEvent, with the gesture code as its
                        // value.
                        list.Add(new daliCmdEntry((byte)SelectedUnit.Address, (byte)SelectedUnit.channel, (byte)value, SendMode.Send2Address | SendMode.CouplerEvent, (byte)SelectedUnit.Port));
                        Common.Global.data.SendDaliCmdLst(list,(byte)SelectedUnit.Port, true, currentDaliUnit);
                    }
                }
            }
            catch { }   
        }

        /// <summary>
        /// Simulates PIR movement. Every press start (single, double, long) sends the value 0x01;
        /// LongPressEnd and None send nothing.
        /// </summary>
        public void TestButtonHandler_Pir(object parData, Syrovio.Library.Controls.ButtonRemote.DeviceAction parAction)
        {
            try
            {
                List<daliCmdEntry> list = new List<daliCmdEntry>();

                int value = 0;

                if (SelectedUnit != null)
                {
                    switch (parAction)
                    {
                        case Syrovio.Library.Controls.ButtonRemote.DeviceAction.SinglePress:
                        case Syrovio.Library.Controls.ButtonRemote.DeviceAction.DoublePress:
                        case Syrovio.Library.Controls.ButtonRemote.DeviceAction.LongPressStart:
                            value = 0x01; break;
                        case Syrovio.Library.Controls.ButtonRemote.DeviceAction.LongPressEnd:
                        case Syrovio.Library.Controls.ButtonRemote.DeviceAction.None:
                        default:
                            value = 0x00; break;
                    }
                    if (value != 0)
                    {
                        list.Add(new daliCmdEntry((byte)SelectedUnit.Address, (byte)SelectedUnit.channel, (byte)value, SendMode.Send2Address | SendMode.CouplerEvent, (byte)SelectedUnit.Port));
                        Common.Global.data.SendDaliCmdLst(list, (byte)SelectedUnit.Port, true, currentDaliUnit);
                    }
                }
            }
            catch { }   
        }

        #region Events

        #region ReceiveDali
        /// <summary>
        /// Handler that ActivateDaliUnit attaches to every DALI port of the current unit. Coupler
        /// signals from the selected unit update the PIR or pushbutton display. In Couplers mode, a
        /// coupler signal from any PIR or button marks its grid row. A probe frame seen on a
        /// foreign port records a port pair. UI work goes through the Invoke helpers, and all
        /// exceptions are swallowed.
        /// </summary>
        public void ReceiveDaliItem(DaliItem daliItem)
        {
            try
            {
                TypeCmdNr cmdNr;
                Unit unit;
                int port;
                int channel;

                int port1;
                int port2;
                int port1_2;

                cmdNr = daliItem.cmdNr;
                
                switch (cmdNr)
                {
                    case TypeCmdNr.Cmd_CouplerSignal:
                        if (SelectedUnit != null)
                        {
                            // Channel 0 is treated as channel 1, and the result is passed as the
                            // third argument of CouplerGetByAddress. For example, channel 0 looks
                            // up with 1 and channel 3 with 3.
                            channel = daliItem.channel;
                            if (channel == 0) { channel = 1; }
                            port = channel;

                            unit = cfg.CouplerGetByAddress(daliItem.cmdAdressValue, daliItem.port, port);
                            // Reference comparison: only the exact Unit object under test counts.
                            if (unit == SelectedUnit)
                            {
                                if (SelectedUnit.IsPir())
                                {
                                    // A PIR signal always counts as movement, whatever its
                                    // payload.
                                    lastEvent = CouplerEvent.Movement;
                                    lastEventTime = DateTime.Now;
                                    PirStartInvoke();
                                }
                                if (SelectedUnit.IsButton())
                                {
                                    lastEventTime = DateTime.Now;
                                    // CouplerEventGet decodes the button gesture from thirdByte. A
                                    // signal it maps to None updates the time but leaves the
                                    // display alone.
                                    lastEvent = Common.Global.data.CouplerEventGet(SelectedUnit, daliItem.thirdByte);
                                    if (lastEvent != CouplerEvent.None)
                                    {
                                        PushbuttonStartInvoke();
                                    }
                                }
                            }
                        }
                        // Runs whether or not a unit is selected, since in Couplers mode every PIR
                        // sensor and pushbutton is watched. Light sensors are skipped here; they
                        // are only polled.
                        switch (selectedType)
                        {
                            case DataType.Couplers:
                                channel = daliItem.channel;
                                if (channel == 0) { channel = 1; }
                                port = channel;

                                unit = cfg.CouplerGetByAddress(daliItem.cmdAdressValue, daliItem.port,port);
                                if ((unit != null) && (unit.IsPir() || unit.IsButton()))
                                {
                                    CouplersStartInvoke(unit);
                                }
                                break;

                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }

                // ThreadCheckBallastsState sends one raw probe per port carrying 0xF0 and that
                // port's number. When such a frame arrives on a different port, the pair is stored
                // and later logged under IDS_DaliPortsConnected.
                if (daliItem.highByte == 0xF0)
                {
                    if (daliItem.port != daliItem.lowByte)
                    {
                        // Orders the pair so both directions give the same key. A frame from port
                        // 1 seen on port 3, or from 3 seen on 1, gives port1 3, port2 1 and key
                        // 0x0301 (769), and Contains keeps the pair from being added twice.
                        port1 = Math.Max(daliItem.port, daliItem.lowByte);
                        port2 = Math.Min(daliItem.port, daliItem.lowByte);
                        port1_2 = (port1 << 8) + port2;
                        
                        if (!shortCircuit.Contains(port1_2))
                        {
                            shortCircuit.Add(port1_2);
                        }
                    }
                }
            }
            catch { }
        }
        #endregion ReceibeDali
        #region ProcessEvent, DeviceConnectionChanged, Selected
        /// <summary>
        /// Receives global data events and handles only senders whose exact runtime type is
        /// DataInfo. Connect and disconnect events go to DeviceConnectionChanged and selection
        /// events to Selected. Either handler gets a new DataInfo filled by Set from the event
        /// data, so it can change that object freely. When called off the UI thread, the chosen
        /// handler runs through a synchronous Invoke.
        /// </summary>
        private void ProcessEvent(object sender, EventArgs e)
        {
            try
            {
                Common.Global.DataInfo.DataInfoInvokeHandlerEx methode = null;
                if ((sender != null) && (sender.GetType() == typeof(Common.Global.DataInfo)))
                {
                    Common.Global.DataInfo parInfo = sender as Common.Global.DataInfo;
                    Common.Global.DataInfo diPar = new Common.Global.DataInfo();
                    diPar.Set(parInfo);
                    switch (parInfo.EventType)
                    {
                        case Common.Global.DataInfo.Events.DeviceConnected:
                        case Common.Global.DataInfo.Events.DeviceDisconnected:
                            methode = new Common.Global.DataInfo.DataInfoInvokeHandlerEx(DeviceConnectionChanged);
                            break;
                        case Common.Global.DataInfo.Events.Selected:
                        case Common.Global.DataInfo.Events.TreeSelected:
                        case Common.Global.DataInfo.Events.TreeSelectedMultiple:
                            if (diPar.Unit != null)
                            {
                                // A selected unit whose type cannot be tested is replaced by null,
                                // so Selected treats the selection as having no unit.
                                if (!type2Test.Contains(diPar.Unit.type))
                                {
                                    diPar.Unit = null;
                                }
                            }
                            methode = new Common.Global.DataInfo.DataInfoInvokeHandlerEx(Selected);
                            break;
                        default:
                            break;
                    }
                    if (methode != null)
                    {
                        if (this.InvokeRequired)
                        {
                            // Wraps the handler in a new delegate of the same type for
                            // Control.Invoke, which blocks the calling thread until the UI thread
                            // has run it.
                            Common.Global.DataInfo.DataInfoInvokeHandlerEx se = new Common.Global.DataInfo.DataInfoInvokeHandlerEx(methode.Invoke);
                            this.Invoke(se, new object[] { diPar });
                        }
                        else
                        {
                            methode(diPar);
                        }
                    }
                }
            }
            catch { }
        }
        
        /// <summary>
        /// Forces a full refresh after a device connects or disconnects. Selecting nothing first
        /// makes Selected stop any test and clear the tabs; reselecting the saved unit and type
        /// then rebuilds the tabs and the state. A single Selected call with unchanged values could
        /// be skipped by its change check.
        /// </summary>
        public void DeviceConnectionChanged(Common.Global.DataInfo diPar) 
        {
            try
            {
                Common.Global.DataInfo daten = new Common.Global.DataInfo();
                Unit oldUnit = SelectedUnit;
                DataType oldType = selectedType;
                daten.Unit = null;
                daten.TypeInfo = DataType.None;
                Selected(daten);
                daten.Unit = oldUnit;
                daten.TypeInfo = oldType;
                Selected(daten);
            }
            catch { }
        }

        /// <summary>
        /// Clears the selected unit. Selected acts on this even when no unit was selected before,
        /// as long as tab pages are still shown.
        /// </summary>
        public void ClearLayout()
        {
            try
            {
                Common.Global.DataInfo daten = new Common.Global.DataInfo();
                daten.Unit = null;
                Selected(daten);
            }
            catch { }
        }

        /// <summary>
        /// Entry point for every selection change. It acts when the unit or type differs from the
        /// current one, or when no unit is given but tab pages are still shown. Repeated events for
        /// the same selection are ignored.
        /// </summary>
        public void Selected(Common.Global.DataInfo diPar)
        {
            try
            {
                if ((diPar.Unit != SelectedUnit)
                    || (diPar.TypeInfo != selectedType)
                    || ((diPar.Unit == null) && (tabControl_Test.TabPages.Count != 0))
                    )
                {
                    // Must run while the old unit is still selected, because StopTest and its
                    // Restore methods send the saved settings to SelectedUnit.
                    StopTest();
                    // Types outside type2Test become None, which InitDisplay shows as no tab pages
                    // and SetValuesControl as TestNotAvailable.
                    DataType type = (type2Test.Contains(diPar.TypeInfo)) ? diPar.TypeInfo : DataType.None;

                    // Takes both the old and the new values, so it must be called before the
                    // fields below are overwritten.
                    InitDisplay(SelectedUnit, selectedType, diPar.Unit, type);

                    selectedUnit = diPar.Unit;
                    selectedType = type;

                    SetValuesControl();
                    ShowControls();
                }
            }
            catch { }
        }
        #endregion 

        #endregion Events

        #region Switching
        /// <summary>
        /// Builds the commands that turn the coupler's indicator off for the given mode and sends
        /// them on the coupler's port. identify sends a single 0xa1 entry. displayValue sends an
        /// unaddressed 0xa3 entry with the value 0x00, then the addressed DisplayValue command. The
        /// mode is matched exactly, so any other value adds nothing. A null coupler sends nothing.
        /// </summary>
        public void SwitchLedOff(Unit parCoupler, Unit.couplerLedSwitchMode parMode)
        {
            try
            {
                if (parCoupler != null)
                {
                    List<daliCmdEntry> list = new List<daliCmdEntry>();

                    switch (parMode)
                    {
                        case Unit.couplerLedSwitchMode.identify:
                            list.Add(new daliCmdEntry(0xa1, 0xff, 0x00, SendMode.None, (byte)parCoupler.Port));
                            break;
                        case Unit.couplerLedSwitchMode.displayValue:
                            list.Add(new daliCmdEntry(0xa3, 0xff, 0x00, SendMode.None, (byte)parCoupler.Port));
                            list.Add(new daliCmdEntry((byte)parCoupler.Address, 0xc3 /*DisplayValue*/, 0x00, SendMode.Send2Address, (byte)parCoupler.Port));
                            break;
                        default:
                            break;
                    }
                    Common.Global.data.SendDaliCmdLst(list, (byte)parCoupler.Port, true, currentDaliUnit);
                }
            }
            catch { }
        }
        
        /// <summary>
        /// Counterpart of SwitchLedOff that tests the mode as flags, so a combined mode queues both
        /// parts. identify sends the addressed 0xc0 command with 0x0c. displayValue sends the 0xa3
        /// entry with 0x01 (SwitchLedOff uses 0x00), followed by the same addressed DisplayValue
        /// command.
        /// </summary>
        public void SwitchLedOn(Unit parCoupler, Unit.couplerLedSwitchMode parMode)
        {
            try
            {
                if (parCoupler != null)
                {
                    List<daliCmdEntry> list = new List<daliCmdEntry>();

                    if ((parMode & Unit.couplerLedSwitchMode.identify) == Unit.couplerLedSwitchMode.identify)
                    {
                        list.Add(new daliCmdEntry((byte)parCoupler.Address, 0xc0, 0x0c, SendMode.Send2Address, (byte)parCoupler.Port));
                    }

                    if ((parMode & Unit.couplerLedSwitchMode.displayValue) == Unit.couplerLedSwitchMode.displayValue)
                    {
                        list.Add(new daliCmdEntry(0xa3, 0xff, 0x01, SendMode.None, (byte)parCoupler.Port));
                        list.Add(new daliCmdEntry((byte)parCoupler.Address, 0xc3 /*DisplayValue*/, 0x00, SendMode.Send2Address, (byte)parCoupler.Port));
                    }
                    
                    Common.Global.data.SendDaliCmdLst(list, (byte)parCoupler.Port, true, currentDaliUnit);
                }
            }
            catch { }
        }

        /// <summary>
        /// Parameterless form used when restoring. It acts only if the LED was switched on and
        /// ledUnit is a coupler, always uses displayValue mode, and clears ledOn.
        /// </summary>
        public void SwitchLedOff()
        {
            try
            {
                if ((ledUnit != null) && ledUnit.IsCoupler() && ledOn)
                {
                    SwitchLedOff(ledUnit, Unit.couplerLedSwitchMode.displayValue);
                    ledOn = false;
                }
            }
            catch { }
        }
        #endregion Switching

        #region Restore

        /// <summary>
        /// Runs every restore step. Each step checks the selected unit's kind itself, so steps for
        /// other kinds do nothing.
        /// </summary>
        public void RestoreDevice()
        {
            try
            {
                RestoreCoupler();

                RestorePir();

                RestoreBallast();

                RestoreBallasts();
            }
            catch { }
        }

        /// <summary>
        /// Undoes InitCoupler for a coupler. It switches the signal off again if it was off before
        /// the test, writes back a configuration id that was 0, and finally turns the LED off if
        /// the test left it on.
        /// </summary>
        public void RestoreCoupler()
        {
            try
            {
                List<daliCmdEntry> list = new List<daliCmdEntry>();

                if ((SelectedUnit != null) && SelectedUnit.IsCoupler())
                {
                    list.Clear();
                    // A value of 0 means InitCoupler found the signal off and switched it on. The
                    // disable command is queued twice: 0xc0 with 0x28 for units below DALI version
                    // 2, and Link disable on the unit's channel from version 2.
                    if (selectedUnitSignalEnable.Wert == 0)
                    {
                        if (SelectedUnit.daliVersion < 2)
                        {
                            list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xc0, 0x28, SendMode.Send2Address, (byte)SelectedUnit.Port, true)); 
                            list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xc0, 0x28, SendMode.Send2Address, (byte)SelectedUnit.Port, true)); 
                        }
                        else
                        {
                            list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xd1 /*Link disable*/, (byte)SelectedUnit.channel, SendMode.Send2Address, (byte)SelectedUnit.Port));
                            list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xd1 /*Link disable*/, (byte)SelectedUnit.channel, SendMode.Send2Address, (byte)SelectedUnit.Port));
                        }
                    }
                    // Same condition under which InitCoupler committed its own id. The saved id is
                    // split into a low byte (0xa3 entry) and a high byte (0xc3 entry), and the
                    // addressed Set Commited is queued twice; with a saved value of 0, both bytes
                    // are 0.
                    if (Unit.IsButton(SelectedUnit.type) && SelectedUnit.IsChannel && (selectedUnitConfigurationId.Wert == 0))
                    {
                        list.Add(new daliCmdEntry(0xa3, 0xff, (byte)(selectedUnitConfigurationId.Wert&0x00ff), SendMode.None, (byte)SelectedUnit.Port));
                        list.Add(new daliCmdEntry(0xc3, 0xff, (byte)((selectedUnitConfigurationId.Wert & 0xff00)>>8), SendMode.None, (byte)SelectedUnit.Port));
                        list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xc5 /*Set Commited*/, 0x00, SendMode.Send2Address, (byte)SelectedUnit.Port));
                        list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xc5 /*Set Commited*/, 0x00, SendMode.Send2Address, (byte)SelectedUnit.Port));
                    }
                    Common.Global.data.SendDaliCmdLst(list, (byte)SelectedUnit.Port, true, currentDaliUnit);
                    // Called after the restore list is sent, so the LED change goes out last.
                    SwitchLedOff();
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes the lock time saved by InitPir back to the PIR: low byte in the 0xa3 entry, high
        /// byte in the 0xc3 entry, then the addressed Set Commited twice. For example, a saved
        /// 0x012C is sent as 0x2C and 0x01.
        /// </summary>
        public void RestorePir()
        {
            try
            {
                List<daliCmdEntry> list = new List<daliCmdEntry>();

                if ((SelectedUnit != null) && SelectedUnit.IsPir())
                {
                    list.Clear();
                    list.Add(new daliCmdEntry(0xa3, 0xff, (byte)(selectedUnitLockTime.Wert & 0x00ff), SendMode.None, (byte)SelectedUnit.Port));
                    list.Add(new daliCmdEntry(0xc3, 0xff, (byte)((selectedUnitLockTime.Wert & 0xff00)>>8), SendMode.None, (byte)SelectedUnit.Port));
                    list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xc5 /*Set Commited*/, 0x00, SendMode.Send2Address, (byte)SelectedUnit.Port));
                    list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xc5 /*Set Commited*/, 0x00, SendMode.Send2Address, (byte)SelectedUnit.Port));
                    Common.Global.data.SendDaliCmdLst(list, (byte)SelectedUnit.Port, true, currentDaliUnit);
                }
            }
            catch { }
        }

        public void RestoreBallast()
        {
            try
            {
                // Only the test that started blinking stops it; otherwise the shared
                // ControlGearBlinkCenter blinker is left alone.
                if ((SelectedUnit != null) && SelectedUnit.IsBallast() && ballastIsBlinking)
                {
                    ControlGearBlinkCenter.controlGearBlink.BlinkStop();
                    ballastIsBlinking = false;
                }
            }
            catch { }
        }

        public void RestoreBallasts()
        {
            try
            {
            }
            catch { }
        }
        #endregion Restore

        #region Init
        /// <summary>
        /// Runs every preparation step. Each step checks the selected unit or type, so only the
        /// applicable ones send commands or start threads. StartTest calls this after
        /// ActivateDaliUnit, because every step sends through currentDaliUnit.
        /// </summary>
        private void InitDevice()
        {
            try
            {
                InitCoupler();

                InitPir();

                InitBallast();

                InitCouplers();

                InitBallasts();
            }
            catch { }
        }

        /// <summary>
        /// Prepares a coupler. It turns the signal off, then reads and saves the signal state (and,
        /// for button channels, the configuration id). It then enables the signal if it was off,
        /// and commits a fixed configuration id if the saved one was 0. RestoreCoupler relies on
        /// the saved values to undo exactly these changes.
        /// </summary>
        private void InitCoupler()
        {
            try
            {
                List<daliCmdEntry> list = new List<daliCmdEntry>();

                if ((SelectedUnit != null) && SelectedUnit.IsCoupler())
                {
                    list.Clear();
                    // Queued twice, addressed to 0xfe rather than the unit's own address, with
                    // 0xc0 and 0x2a.
                    list.Add(new daliCmdEntry(0xfe, 0xc0 /*Signal deaktivieren*/, 0x2a, SendMode.Send2Address, (byte)SelectedUnit.Port, true));
                    list.Add(new daliCmdEntry(0xfe, 0xc0 /*Signal deaktivieren*/, 0x2a, SendMode.Send2Address, (byte)SelectedUnit.Port, true));
                    // Reset to a valid 0 before the query, so a value from an earlier test is not
                    // reused.
                    selectedUnitSignalEnable.ValidWert = 0;
                    if (SelectedUnit.daliVersion < 2)
                    {
                        // The query depends on the DALI version. Below version 2 it is 0xc0 with
                        // 0x93; from version 2 it is 0xcc for the unit's channel. The reply goes
                        // through DlgValueSet into selectedUnitSignalEnable.
                        list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xc0 /*Signal Status lesen*/, 0x93, SendMode.Send2Address, (byte)SelectedUnit.Port, new DaliSequenceReplyEventHandler(Common.Global.data.DlgValueSet), selectedUnitSignalEnable));
                    }
                    else
                    {
                        list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xcc, (byte)SelectedUnit.channel, SendMode.Send2Address, (byte)SelectedUnit.Port, new DaliSequenceReplyEventHandler(Common.Global.data.DlgValueSet), selectedUnitSignalEnable));
                    }
                    // Only button channels have a configuration id. Both parts are read into the
                    // same value with ValueAdd set, starting from 0.
                    if (Unit.IsButton(SelectedUnit.type) && SelectedUnit.IsChannel)
                    {
                        selectedUnitConfigurationId.ValidWert = 0;
                        list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xc6 /*Configuration Id*/, (byte)SelectedUnit.channel, SendMode.Send2Address | SendMode.ValueAdd, (byte)SelectedUnit.Port, new DaliSequenceReplyEventHandler(Common.Global.data.DlgValueSet), selectedUnitConfigurationId));
                        list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xc0, 0x98, SendMode.Send2Address| SendMode.ValueAdd, (byte)SelectedUnit.Port, new DaliSequenceReplyEventHandler(Common.Global.data.DlgValueSet), selectedUnitConfigurationId));
                    }
                    // The checks right after this send rely on the replies already being stored in
                    // the saved values when it returns.
                    Common.Global.data.SendDaliCmdLst(list, (byte)SelectedUnit.Port, true, currentDaliUnit);
                    // The signal was off, so it is enabled, queued twice: 0xc0 with 0x27 below
                    // DALI version 2, or Link enable for the channel from version 2.
                    if (selectedUnitSignalEnable.Wert == 0)
                    {
                        list.Clear();
                        if (SelectedUnit.daliVersion < 2)
                        {
                            list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xc0 /*Signal aktivieren*/, 0x27, SendMode.Send2Address, (byte)SelectedUnit.Port, true)); 
                            list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xc0 /*Signal aktivieren*/, 0x27, SendMode.Send2Address, (byte)SelectedUnit.Port, true)); 
                        }
                        else
                        {
                            list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xd0 /*Link enable*/, (byte)SelectedUnit.channel, SendMode.Send2Address, (byte)SelectedUnit.Port));
                            list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xd0 /*Link enable*/, (byte)SelectedUnit.channel, SendMode.Send2Address, (byte)SelectedUnit.Port));
                        }
                        Common.Global.data.SendDaliCmdLst(list, (byte)SelectedUnit.Port, true, currentDaliUnit);
                    }
                    // A configuration id of 0 is replaced by the fixed id 0x49: low byte 0x49 in
                    // the 0xa3 entry, high byte 0x00 in the 0xc3 entry, then Set Commited for the
                    // channel twice.
                    if (Unit.IsButton(SelectedUnit.type) && SelectedUnit.IsChannel && (selectedUnitConfigurationId.Wert==0))
                    {
                        list.Clear();
                        int id = 0x00000049;
                        list.Add(new daliCmdEntry(0xa3, 0xff, (byte)(id & 0x000000ff), SendMode.None, (byte)SelectedUnit.Port));
                        list.Add(new daliCmdEntry(0xc3, 0xff, (byte)((id & 0x0000ff00) >> 8), SendMode.None, (byte)SelectedUnit.Port));
                        list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xc5 /*Set Commited*/, (byte)SelectedUnit.channel, SendMode.Send2Address, (byte)SelectedUnit.Port, true));
                        list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xc5 /*Set Commited*/, (byte)SelectedUnit.channel, SendMode.Send2Address, (byte)SelectedUnit.Port, true));
                        Common.Global.data.SendDaliCmdLst(list, (byte)SelectedUnit.Port, true, currentDaliUnit);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Saves the PIR lock time and then sets it to 1 for the test; RestorePir writes the saved
        /// value back. Both reads add into selectedUnitLockTime, which starts at 0.
        /// </summary>
        private void InitPir()
        {
            try
            {
                int blockLightTime = 1;
                List<daliCmdEntry> list = new List<daliCmdEntry>();

                if ((SelectedUnit != null) && SelectedUnit.IsPir())
                {
                    list.Clear();
                    selectedUnitLockTime.ValidWert = 0;
                    list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xc6 /*Locktime*/, 0x00, SendMode.Send2Address | SendMode.ValueAdd, (byte)SelectedUnit.Port, new DaliSequenceReplyEventHandler(Common.Global.data.DlgValueSet), selectedUnitLockTime));
                    list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xc0, 0x98, SendMode.Send2Address| SendMode.ValueAdd, (byte)SelectedUnit.Port, new DaliSequenceReplyEventHandler(Common.Global.data.DlgValueSet), selectedUnitLockTime));
                    Common.Global.data.SendDaliCmdLst(list, (byte)SelectedUnit.Port, true, currentDaliUnit);

                    //blockLightTime = 1 s
                    list.Clear();
                    // blockLightTime 1 splits into low byte 0x01 and high byte 0x00, which two
                    // addressed Set Commited commands then commit.
                    list.Add(new daliCmdEntry(0xa3, 0xff, (byte)(blockLightTime & 0x00ff), SendMode.None, (byte)SelectedUnit.Port));
                    list.Add(new daliCmdEntry(0xc3, 0xff, (byte)((blockLightTime & 0xff00)>>8), SendMode.None, (byte)SelectedUnit.Port));
                    list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xc5 /*Set Commited*/, 0x00, SendMode.Send2Address, (byte)SelectedUnit.Port));
                    list.Add(new daliCmdEntry((byte)SelectedUnit.Address, 0xc5 /*Set Commited*/, 0x00, SendMode.Send2Address, (byte)SelectedUnit.Port));
                    Common.Global.data.SendDaliCmdLst(list, (byte)SelectedUnit.Port, true, currentDaliUnit);
                }
            }
            catch { }
        }

        /// <summary>
        /// Starts the blink test for a single ballast. It looks up or creates the ControlGear for
        /// the unit's port and address, and scans level, levelMax, levelMin and deviceType from it.
        /// After waiting for the scan result, it sets the blink limits from the device type and
        /// starts the shared blinker.
        /// </summary>
        private void InitBallast()
        {
            try
            {
                ControlGear controlGear = null;

                if ((SelectedUnit != null) && SelectedUnit.IsBallast() && (currentDaliUnit != null))
                {
                    ControlGearContainer controlGearContainer = currentDaliUnit.GetElementByXmlName("ControlGearContainer") as ControlGearContainer;
                    if (controlGearContainer != null)
                    {
                        controlGear = controlGearContainer.GetMakeControlGear((byte)SelectedUnit.Port, (byte)SelectedUnit.Address);
                        if (controlGear != null)
                        {
                            DataItemDiscriptorList list = new DataItemDiscriptorList();
                            list.AddItem(new DataItemDiscriptor("level"));
                            list.AddItem(new DataItemDiscriptor("levelMax"));
                            list.AddItem(new DataItemDiscriptor("levelMin"));
                            list.AddItem(new DataItemDiscriptor("deviceType"));
                            // Clears older results, so a leftover entry cannot end the wait before
                            // this scan reports.
                            scanWaitQueue.Clear();

                            ScanManager_List sc = new ScanManager_List(list, controlGear, controlGear.DaliPort, new ScanResultEventHandler(ScanEndHandler), null, 0);

                            sc.Start();

                            // Blocks the calling thread on scanWaitQueueLocker for up to 1000 ms,
                            // until ScanEndHandler enqueues the scan result and pulses.
                            lock (scanWaitQueueLocker)
                            {
                                while (scanWaitQueue.Count == 0)
                                {
                                    if (!Monitor.Wait(scanWaitQueueLocker, 1000)) ;
                                    break;
                                }
                            }

                            // Read after the wait. If the scan did not report in time, whatever
                            // the ControlGear already held is used.
                            byte deviceType = controlGear.deviceType.Wert;
                            switch (deviceType)
                            {
                                // Device type 7 blinks between 0 and the scanned levelMax, with
                                // sendMinMax 0. Every other type only sets sendMinMax to 1.
                                case 7:
                                    ControlGearContainer.BlinkParamChange(ControlGearBlink.Blinkstate.minChanged, 0);
                                    ControlGearContainer.BlinkParamChange(ControlGearBlink.Blinkstate.maxChanged, controlGear.levelMax.Wert);
                                    ControlGearContainer.BlinkParamChange(ControlGearBlink.Blinkstate.sendMinMax, 0);
                                    break;
                                default:
                                    ControlGearContainer.BlinkParamChange(ControlGearBlink.Blinkstate.sendMinMax, 1);
                                    break;
                            }
                            // ballastIsBlinking is set only after the blinker has started, so
                            // RestoreBallast stops only a blink that actually began.
                            ControlGearBlinkCenter.controlGearBlink.BlinkStart(controlGear, false);

                            ballastIsBlinking = true;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// For the Couplers type, reloads the three grids so every row is back to not found and no
        /// event. It then starts the polling thread and hands it a start token. The thread checks
        /// the queue before waiting, so a token enqueued before the thread reaches its lock is
        /// still seen.
        /// </summary>
        private void InitCouplers()
        {
            try
            {
                if (selectedType == DataType.Couplers)
                {
                    ClearDisplayCouplers(dataGridView_PushButtons, DataType.PushButton);
                    ClearDisplayCouplers(dataGridView_PirSensors, DataType.PirSensor);
                    ClearDisplayLightSensors(dataGridView_LightSensors);
                    ThreadEx.StartThread(ref thread_CouplersTest, new ThreadEx.ThreadStartEx(ThreadCheckCouplerState));
                    lock (couplerTestQueueLocker)
                    {
                        couplerTestQueue.Enqueue("");
                        Monitor.PulseAll(couplerTestQueueLocker);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Same sequence for the Ballasts type: reloads the ballast grid and ballasts2Test, starts
        /// ThreadCheckBallastsState, and enqueues its start token with PulseAll.
        /// </summary>
        private void InitBallasts()
        {
            try
            {
                if (selectedType == DataType.Ballasts)
                {
                    ClearDisplayBallasts(dataGridView_Ballasts);

                    ThreadEx.StartThread(ref thread_BallastsTest, new ThreadEx.ThreadStartEx(ThreadCheckBallastsState));
                    lock (ballastTestQueueLocker)
                    {
                        ballastTestQueue.Enqueue("");
                        Monitor.PulseAll(ballastTestQueueLocker);
                    }
                }
            }
            catch { }
        }
        #endregion Init

        #region Test General
        /// <summary>
        /// Starts the test for the current selection. For a testable type it shows the busy bar,
        /// activates the pending DALI unit, picks the coupler whose LED the test buttons switch,
        /// and prepares the device. For light sensors it also sets up logging and periodic
        /// scanning. testActive is set even when the type is None, and the display is refreshed
        /// last.
        /// </summary>
        public void StartTest()
        {
            try
            {
                if (selectedType != DataType.None)
                {
                    StartProgressBar();

                    // Must come before the rest: it reloads cfg and switches currentDaliUnit,
                    // which GetSwitchingCoupler and every Init step use.
                    ActivateDaliUnit();

                    if (SelectedUnit != null)
                    {
                        // May also update switchMode through the ref argument.
                        ledUnit = cfg.GetSwitchingCoupler(SelectedUnit.id, ref switchMode);
                    }
                    else
                    {
                        ledUnit = null;
                    }

                    InitDevice();

                    if ((SelectedUnit != null) && SelectedUnit.IsLightSensor())
                    {
                        //logfile: Aktivate
                        log.logFileRunning = true;
                        log.setFile(SelectedUnit.Name);

                        // Looks up the sensor's input channel in the DALI unit's own container and
                        // adds only that channel to localInputDeviceContainer, which the timer
                        // scan and SetValuesControl use.
                        InputDeviceContainer inputDeviceContainer = currentDaliUnit.GetElementByXmlName("InputDeviceContainer") as InputDeviceContainer;
                        if (inputDeviceContainer != null)
                        {
                            // Built once with null arguments and cleared on every start, so a
                            // channel from an earlier sensor is not scanned again.
                            if (localInputDeviceContainer == null)
                            {
                                localInputDeviceContainer = new InputDeviceContainer(null, null);
                            }
                            localInputDeviceContainer.ClearContainer();

                            lastInputChannel = inputDeviceContainer.GetMakeInputDeviceChannel((byte)SelectedUnit.Port, (byte)SelectedUnit.Address, (byte)SelectedUnit.channel);
                            if (lastInputChannel != null)
                            {
                                localInputDeviceContainer.Add(lastInputChannel);
                            }
                            else
                            {
                            }
                        }

                        // Created once. Connect attaches it to the local container so that
                        // realInputValue changes reach ChangeMessageEventHandler.
                        if (messageListener == null)
                        {
                            messageListener = new MessageListenerHelper(this, new ChangeMessageEventHandler(ChangeMessageEventHandler));
                        }
                        messageListener.Connect(localInputDeviceContainer);

                        if (dataItemList == null)
                        {
                            dataItemList = new DataItemDiscriptorList();
                            dataItemList.list.Add(new DataItemDiscriptor("realInputValue"));
                        }

                        // The 1500 ms count from the end of one scan to the start of the next,
                        // because timer_Query_Tick stops the timer while it scans.
                        timer_QuerySensorCoupler.Interval = 1500;
                        timer_QuerySensorCoupler.Start();
                    }

                    StopProgressBar();
                }

                // Logged only on the change from inactive, as the type name followed by the unit
                // name in brackets, for example "PirSensor (name)".
                if (!testActive)
                {
                    string testName = selectedType.ToString();
                    if(selectedUnit!=null)
                    {
                        testName += " (";
                        testName += selectedUnit.Name;
                        testName += ")";
                    }
                    Common.ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Test started", testName);
                }

                testActive = true;

                SetValuesControl();
                ShowControls();
            }
            catch { }
        }

        /// <summary>
        /// Ends a test and puts things back. It logs the stop once and restores the saved spy mode.
        /// For a testable type it then stops logging, the three timers and both polling threads
        /// before RestoreDevice sends the saved device settings. Selected calls this before
        /// changing SelectedUnit, so the restore reaches the unit that was tested.
        /// </summary>
        public void StopTest()
        {
            try
            {
                if (testActive)
                {
                    string testName = selectedType.ToString();
                    if (selectedUnit != null)
                    {
                        testName += " (";
                        testName += selectedUnit.Name;
                        testName += ")";
                    }
                    Common.ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Test stopped", testName);
                }
                
                testActive = false;
                // Spy mode is written back only while the value saved by ActivateDaliUnit is still
                // valid. It is then invalidated, so a second StopTest does not write it again.
                if (currentDaliUnit != null)
                {
                    if (spyMode.Valid)
                    {
                        currentDaliUnit.daliUnitProperties.spy.ValidWert = spyMode.Wert;
                        spyMode.Valid = false;
                    }
                }
                if (selectedType != DataType.None)
                {
                    //logfile; Deactivate
                    log.logFileRunning = false;

                    StartProgressBar();

                    timer_QuerySensorCoupler.Stop();
                    timer_PirMovement.Stop();
                    timer_PushbuttonPressed.Stop();
                    // Both threads are stopped even if only one was started, and each call gets
                    // the locker its thread waits on.
                    ThreadEx.StopThread(ref thread_BallastsTest, ballastTestQueueLocker);
                    ThreadEx.StopThread(ref thread_CouplersTest, couplerTestQueueLocker);
                    RestoreDevice();
                    
                    CurrentState = Unit.unitState.TestNotStarted;
                }
                else
                {
                    CurrentState = Unit.unitState.TestNotAvailable;
                }
                StopProgressBar();
                SetValuesControl();
                ShowControls();
            }
            catch { }
        }

        /// <summary>
        /// Receives change notifications from messageListener. Only realInputValue changes of the
        /// light sensor channel under test refresh the display; other elements and values are
        /// ignored.
        /// </summary>
        public void ChangeMessageEventHandler(ChangeMessage message)
        {
            try
            {
                switch (message.type)
                {
                    case TypeMessage.ChangeValue:
                        if (message.element == lastInputChannel)
                        {
                            switch (message.name)
                            {
                                case "realInputValue":
                                    SetValuesControl();
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Swaps the state LED and label for the marquee bar while a start or stop is in progress;
        /// StopProgressBar swaps them back.
        /// </summary>
        private void StartProgressBar()
        {
            try
            {
                progressBar1.Enabled = true;
                progressBar1.Visible = true;
                led_State.Visible = false;
                label_State.Visible = false;
            }
            catch { }
        }

        private void StopProgressBar()
        {
            try
            {
                progressBar1.Enabled = false;
                progressBar1.Visible = false;
                led_State.Visible = true;
                label_State.Visible = true;
            }
            catch { }
        }

        /// <summary>
        /// Completion callback for the scans in InitBallast and timer_Query_Tick. It enqueues the
        /// result and wakes every thread waiting on the shared static locker.
        /// </summary>
        public void ScanEndHandler(bool ok)
        {
            try
            {
                lock (scanWaitQueueLocker)
                {
                    scanWaitQueue.Enqueue(ok);
                    Monitor.PulseAll(scanWaitQueueLocker);
                }
            }
            catch { }
        }
        #endregion Test General

        #region DaliUnit
        /// <summary>
        /// Only stores the unit. It takes effect when the next StartTest calls ActivateDaliUnit, so
        /// a running test keeps its current unit.
        /// </summary>
        public void SetDaliUnit(DaliUnit_BaseExtended parDaliUnit)
        {
            try
            {
                newDaliUnit = parDaliUnit;
                ShowControls();
            }
            catch { }
        }
        
        /// <summary>
        /// Makes the pending DALI unit the current one, moving the receive handler from every port
        /// of the old unit to every port of the new one (ports 0 to Const.Port_Amount - 1). It then
        /// saves the unit's spy setting into spyMode and switches spy on; StopTest restores the
        /// setting.
        /// </summary>
        private void ActivateDaliUnit()
        {
            try
            {
                // cfg is refreshed from the global data on every start, even when the unit has not
                // changed.
                cfg = Common.Global.data.Cfg;

                // Handlers move only on a real change, so repeated starts do not subscribe
                // ReceiveDaliItem twice.
                if (currentDaliUnit != newDaliUnit)
                {
                    if (currentDaliUnit != null)
                    {
                        for (int port = 0; port < Const.Port_Amount; port++)
                        {
                            DaliPort daliPort = currentDaliUnit.daliPortContainer.GetElement(port) as DaliPort;
                            if (daliPort != null)
                            {
                                daliPort.OnReceiveDaliItem -= eventDaliReceiveHandler;
                            }
                        }
                    }
                    currentDaliUnit = newDaliUnit;

                    if (currentDaliUnit != null)
                    {
                        for (int port = 0; port < Const.Port_Amount; port++)
                        {
                            DaliPort daliPort = currentDaliUnit.daliPortContainer.GetElement(port) as DaliPort;
                            if (daliPort != null)
                            {
                                daliPort.OnReceiveDaliItem += eventDaliReceiveHandler;
                            }
                        }
                    }
                }

                if (currentDaliUnit != null)
                {
                    spyMode.ValidWert = currentDaliUnit.daliUnitProperties.spy.Wert;
                    currentDaliUnit.daliUnitProperties.SpyOn();
                }
            }
            catch { }
        }
        #endregion DaliUnit

        #region Display
        /// <summary>
        /// Recomputes the enabled, visible and text state of every tab. Each part checks the
        /// selection itself, and order matters where two parts set the same control.
        /// </summary>
        private void ShowControls()
        {
            try
            {
                ShowControlsGeneral();
                ShowControlsLightSensor();
                ShowControlsPirSensor();
                ShowControlsPushButton();
                ShowControlsBallasts();
                ShowControlsBallast();
                ShowControlsCouplers();
            }
            catch { }
        }

        /// <summary>
        /// Start/stop stays disabled while the state is TestNotAvailable or NotConnected. For light
        /// sensors the LED buttons are set here without regard to testActive, but
        /// ShowControlsLightSensor runs next and sets them again with testActive included.
        /// </summary>
        private void ShowControlsGeneral()
        {
            try
            {
                bool enableTest = false;

                button_StartStop.Enabled = ((CurrentState != Unit.unitState.TestNotAvailable) && (CurrentState != Unit.unitState.NotConnected));

                if (SelectedUnit != null)
                {
                    if (SelectedUnit.IsLightSensor())
                    {
                        if (currentDaliUnit != null)
                        {
                            enableTest = SelectedUnit.GetState() == Unit.unitState.Enabled;
                        }
                        // Exactly one LED button is usable: button_LightContinousOn while the LED
                        // is off, button_LightNormal while it is on.
                        button_LightContinousOn.Enabled = !ledOn && enableTest;
                        button_LightNormal.Enabled = ledOn && enableTest;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Light sensor tab: the LED buttons need a current DALI unit, an enabled sensor and a
        /// running test.
        /// </summary>
        private void ShowControlsLightSensor()
        {
            try
            {
                bool enableTest = false;

                if (SelectedUnit != null)
                {
                    if (SelectedUnit.IsLightSensor())
                    {
                        if (currentDaliUnit != null)
                        {
                            enableTest = SelectedUnit.GetState() == Unit.unitState.Enabled;
                        }
                        enableTest &= testActive;
                        button_LightContinousOn.Enabled = !ledOn && enableTest;
                        button_LightNormal.Enabled = ledOn && enableTest;

                        label_LightSensorName.Text = SelectedUnit.Name;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// PIR tab: the same rule as the light sensor tab, applied also to the simulated button.
        /// The name and time labels return to the unknown text on every refresh.
        /// </summary>
        private void ShowControlsPirSensor()
        {
            try
            {
                bool enableTest = false;

                if (SelectedUnit != null)
                {
                    if (SelectedUnit.IsPir())
                    {
                        if (currentDaliUnit != null)
                        {
                            enableTest = SelectedUnit.GetState() == Unit.unitState.Enabled;
                        }
                        enableTest &= testActive;
                        button_PirContinousOn.Enabled = !ledOn && enableTest;
                        button_PirNormal.Enabled = ledOn && enableTest;

                        buttonControl_TestPir.Enabled = enableTest;

                        label_PirSensorName.Text = Resource.GetString("IDS_UnknownComboBox");
                        label_PirTime.Text = Resource.GetString("IDS_UnknownComboBox");
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Ballast tab: the blink interval can be changed only during a running test on an enabled
        /// ballast, and only while ledOn is false.
        /// </summary>
        private void ShowControlsBallast()
        {
            try
            {
                bool enableTest = false;

                if (SelectedUnit != null)
                {
                    if (SelectedUnit.IsBallast())
                    {
                        if (currentDaliUnit != null)
                        {
                            enableTest = SelectedUnit.GetState() == Unit.unitState.Enabled;
                        }
                        enableTest &= testActive;
                        groupBox_BallastSingleBlink.Enabled = !ledOn && enableTest;
                        numericUpDown_BallastSingleBlink.Enabled = !ledOn && enableTest;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Pushbutton tab: the simulated button is shown only for buttons that are not switches,
        /// and is hidden and disabled for every other selection. The event labels reset on each
        /// refresh.
        /// </summary>
        private void ShowControlsPushButton()
        {
            try
            {
                bool enableTest = false;
                bool visible = false;

                if (SelectedUnit != null)
                {
                    if (SelectedUnit.IsButton() && !SelectedUnit.IsSwitch())
                    {
                        visible = true;
                        if (currentDaliUnit != null)
                        {
                            enableTest = SelectedUnit.GetState() == Unit.unitState.Enabled;
                        }

                        enableTest &= testActive;
                    }
                }
                buttonControl_TestPushButton.Visible = visible;
                groupBox_TestPushButton.Visible = visible;
                buttonControl_TestPushButton.Enabled = enableTest;
                label_ButtonTime.Text = Resource.GetString("IDS_UnknownComboBox");
                label_ButtonType.Text = Resource.GetString("IDS_UnknownComboBox");
                label_PushButtonName.Text = Resource.GetString("IDS_UnknownComboBox");
            }
            catch { }
        }

        /// <summary>
        /// Ballasts tab: All on and All off work only during a running test with a current DALI
        /// unit; its online state is not checked here.
        /// </summary>
        private void ShowControlsBallasts()
        {
            try
            {
                bool enableTest = false;

                button_StartStop.Enabled = ((CurrentState != Unit.unitState.TestNotAvailable) && (CurrentState != Unit.unitState.NotConnected));
                {
                    if (selectedType == DataType.Ballasts)
                    {
                        if (currentDaliUnit != null)
                        {
                            enableTest = true;
                        }
                        button_AllBallastsOn.Enabled = testActive && enableTest;

                        button_AllBallastsOff.Enabled = testActive && enableTest;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Couplers mode needs only the start/stop rule.
        /// </summary>
        private void ShowControlsCouplers()
        {
            try
            {
                button_StartStop.Enabled = ((CurrentState != Unit.unitState.TestNotAvailable) && (CurrentState != Unit.unitState.NotConnected));
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds the tab pages when the tested type changes between types, or from or to None.
        /// It also resets the event labels when the unit changes. parOldUnit and parOldType must
        /// be the values from before the change.
        /// </summary>
        public void InitDisplay(Unit parOldUnit, DataType parOldType, Unit parNewUnit, DataType parNewType)
        {
            try
            {
                bool resetTabs = false;
                bool resetUnit = false;

                // With None on either side, the tabs are rebuilt when the type changes, or when
                // both sides are None but pages are still shown. For example, None to Ballast
                // rebuilds, and None to None with no pages does nothing.
                if ((parOldType == DataType.None) || (parNewType == DataType.None))
                {
                    resetTabs = (parOldType != parNewType)
                             || ((parOldType == parNewType)
                                 && (tabControl_Test.TabPages.Count != 0));
                }
                else
                {
                    // Between two testable types, any change of type rebuilds the tabs.
                    if (type2Test.Contains(parOldType) || type2Test.Contains(parNewType))
                    {
                        if (parOldType != parNewType)
                        {
                            resetTabs = true;
                        }
                    }
                }
                // A unit change resets the event labels even when the tabs stay.
                resetUnit = parOldUnit != parNewUnit;

                if (resetTabs)
                {
                    // Pages are removed but not disposed, so the same designer-built pages and
                    // their grids can be added again later.
                    tabControl_Test.TabPages.Clear();
                    if (parNewType != DataType.None)
                    {
                        // A type may match several of these checks; every matching page is added,
                        // in this order.
                        if (Unit.IsBallast(parNewType))
                        {
                            tabControl_Test.TabPages.Add(tabPage_Ballast);
                        }
                        if (Unit.IsButton(parNewType))
                        {
                            tabControl_Test.TabPages.Add(tabPage_PushButton);
                        }
                        if (Unit.IsLightSensor(parNewType))
                        {
                            tabControl_Test.TabPages.Add(tabPage_LightSensor);
                        }
                        if (Unit.IsPir(parNewType))
                        {
                            tabControl_Test.TabPages.Add(tabPage_PirSensor);
                        }

                        // Ballasts gets the status grid and the On/Off page. The grid is filled
                        // from the configuration now and again when the test starts.
                        if (parNewType == DataType.Ballasts)
                        {
                            tabControl_Test.TabPages.Add(tabPage_Ballasts);
                            InitDisplayBallasts(dataGridView_Ballasts);

                            //toggle
                            tabControl_Test.TabPages.Add(tabPage_BallastsOnOff);
                        }

                        if (parNewType == DataType.Couplers)
                        {
                            // Cleared here because ClearDisplayCouplers and
                            // ClearDisplayLightSensors only add to it. Those calls then fill it
                            // with every matching PIR, pushbutton and light sensor unit.
                            couplers2Test.Clear();
                            tabControl_Test.TabPages.Add(tabPage_PushButtons);
                            InitDisplayCouplers(dataGridView_PushButtons, DataType.PushButton);
                            tabControl_Test.TabPages.Add(tabPage_PirSensors);
                            InitDisplayCouplers(dataGridView_PirSensors, DataType.PirSensor);
                            tabControl_Test.TabPages.Add(tabPage_LightSensors);
                            InitDisplayLightSensors(dataGridView_LightSensors);
                        }
                    }
                }
                if (resetUnit)
                {
                    if (parNewUnit != null)
                    {
                        if (parNewUnit.IsButton())
                        {
                            label_ButtonTime.Text = Resource.GetString("IDS_UnknownComboBox");
                            label_ButtonType.Text = Resource.GetString("IDS_UnknownComboBox");
                            label_PushButtonName.Text = Resource.GetString("IDS_UnknownComboBox");

                            led_Pushbutton.ForeColor = Color.Gray;
                        }
                        if (parNewUnit.IsLightSensor())
                        {
                            progressBar_LightSensorlevel.Text = string.Empty;
                            progressBar_LightSensorlevel.Value = 0;

                            label_LightSensorName.Text = Resource.GetString("IDS_UnknownComboBox");
                        }
                        if (parNewUnit.IsPir())
                        {
                            label_PirSensorName.Text = Resource.GetString("IDS_UnknownComboBox");

                            led_PirMovement.ForeColor = Color.Gray;
                            label_PirTime.Text = Resource.GetString("IDS_UnknownComboBox");
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Recreates the columns of a PIR or pushbutton grid in the order given by ColumnsCoupler,
        /// then fills the grid. The last four columns are hidden and hold the Unit object and the
        /// found, event and used flags, which CouplersStart and CouplerTest read back and cast to
        /// bool.
        /// </summary>
        public void InitDisplayCouplers(DataGridView parGridView, DataType parCoupler2Test)
        {
            parGridView.ReadOnly = true;
            parGridView.AllowUserToAddRows = false;
            parGridView.AllowUserToDeleteRows = false;

            parGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            parGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            parGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            parGridView.Columns.Clear();
            parGridView.Rows.Clear();

            parGridView.Columns.AddRange(
                new DataGridViewColumn[] 
                { 
                      new DataGridViewImageColumn()
                    , new DataGridViewImageColumn()
                    , new DataGridViewImageColumn()
                    , new DataGridViewTextBoxColumn() 
                });

            // Added after the AddRange columns, so these land at indexes 4 to 7.
            parGridView.Columns.Add("unit", "");
            parGridView.Columns.Add("found", "");
            parGridView.Columns.Add("event", "");
            parGridView.Columns.Add("used", "");
    
            parGridView.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Black;
            parGridView.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.WhiteSmoke;
            parGridView.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(parGridView.Font, FontStyle.Bold);
            parGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            parGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            parGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            parGridView.RowHeadersVisible = false;
            parGridView.AllowUserToOrderColumns = false;

            parGridView.Columns[(int)ColumnsCoupler.IconFound].Name = Resource.GetString("IDS_Found");
            parGridView.Columns[(int)ColumnsCoupler.IconConfigured].Name = Resource.GetString("IDS_Used");
            parGridView.Columns[(int)ColumnsCoupler.IconEvent].Name = Resource.GetString("IDS_Event");
            parGridView.Columns[(int)ColumnsCoupler.Name].Name = Resource.GetString("IDS_Name");
            
            parGridView.Columns[(int)ColumnsCoupler.Unit].Visible = false;
            parGridView.Columns[(int)ColumnsCoupler.Found].Visible = false;
            parGridView.Columns[(int)ColumnsCoupler.Event].Visible = false;
            parGridView.Columns[(int)ColumnsCoupler.Used].Visible = false;

            foreach (DataGridViewColumn column in parGridView.Columns)
            {
                column.HeaderCell.Style.BackColor = System.Drawing.Color.WhiteSmoke;
                column.HeaderCell.Style.ForeColor = System.Drawing.Color.Black;
                // Sorting is disabled so the row order chosen by the test code stays as placed.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            parGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            parGridView.MultiSelect = false;

            ClearDisplayCouplers(parGridView, parCoupler2Test);
        }

        /// <summary>
        /// Adds one row per unit in state Enabled or Failure that matches the requested kind. Every
        /// row starts with red found and event icons and both flags false, and matching units are
        /// added to couplers2Test if missing. Units used in the configuration are appended and
        /// unused ones inserted at the top: units A (used), B (unused) and C (unused), in that
        /// order, give the rows C, B, A.
        /// </summary>
        public void ClearDisplayCouplers(DataGridView parGridView, DataType parCoupler2Test)
        {
            object[] cellValues = null;

            parGridView.Rows.Clear();
            foreach (Unit unit in Common.Global.data.Cfg.unitList.Units)
            {
                // Units in other states are neither shown nor polled.
                if (unit.GetState() == Unit.unitState.Enabled
                    || unit.GetState() == Unit.unitState.Failure
                    )
                {
                    bool configured = Common.Global.data.Cfg.isUnitUsed(unit);
                    bool found = false; 
                    switch (parCoupler2Test)
                    {
                        case DataType.BrightnessSensor:
                            found = unit.IsLightSensor();
                            break;
                        case DataType.PirSensor:
                            found = unit.IsPir();
                            break;
                        case DataType.PushButton:
                            found = unit.IsButton();
                            break;
                    }
                    if (found)
                    {
                        if (!couplers2Test.Contains(unit))
                        {
                            couplers2Test.Add(unit);
                        }

                        // Sized to the full column count, so the hidden cells exist for the later
                        // bool casts.
                        cellValues = new object[parGridView.Columns.Count];

                        cellValues[(int)ColumnsCoupler.Name] = unit.Name;
                        cellValues[(int)ColumnsCoupler.IconFound] = Resource.GetBitmap("Ledred16", "LibrarySyrovio");
                        cellValues[(int)ColumnsCoupler.IconEvent] = Resource.GetBitmap("Ledred16", "LibrarySyrovio");
                        cellValues[(int)ColumnsCoupler.IconConfigured] = Resource.GetBitmap(configured ? "Ledgreen16" : "LedBlack16", "LibrarySyrovio");
                        cellValues[(int)ColumnsCoupler.Unit] = unit;
                        cellValues[(int)ColumnsCoupler.Found] = false;
                        cellValues[(int)ColumnsCoupler.Event] = false;
                        cellValues[(int)ColumnsCoupler.Used] = configured;

                        if (configured)
                        {
                            parGridView.Rows.Add(cellValues);
                        }
                        else
                        {
                            parGridView.Rows.Insert(0, cellValues);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Light sensor variant. It has three image columns (found, light level, used) and two text
        /// columns (value, name), followed by five hidden columns for the Unit object, the stored
        /// extremes and the found and used flags. ColumnsLightSensor gives the indexes used to read
        /// them back.
        /// </summary>
        public void InitDisplayLightSensors(DataGridView parGridView)
        {
            parGridView.ReadOnly = true;
            parGridView.AllowUserToAddRows = false;
            parGridView.AllowUserToDeleteRows = false;

            parGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            parGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            parGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            parGridView.Columns.Clear();
            parGridView.Rows.Clear();

            parGridView.Columns.AddRange(
                new DataGridViewColumn[] 
                { 
                      new DataGridViewImageColumn()
                    , new DataGridViewImageColumn()
                    , new DataGridViewImageColumn()
                    , new DataGridViewTextBoxColumn() 
                    , new DataGridViewTextBoxColumn() 
                });

            parGridView.Columns.Add("unit", "");
            parGridView.Columns.Add("valueMax","");
            parGridView.Columns.Add("valueMin","");
            parGridView.Columns.Add("found", "");
            parGridView.Columns.Add("used", "");

            parGridView.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Black;
            parGridView.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.WhiteSmoke;
            parGridView.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(parGridView.Font, FontStyle.Bold);
            parGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            parGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            parGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            parGridView.RowHeadersVisible = false;
            parGridView.AllowUserToOrderColumns = false;

            parGridView.Columns[(int)ColumnsLightSensor.IconFound].Name = Resource.GetString("IDS_Found");
            parGridView.Columns[(int)ColumnsLightSensor.IconLightLevel].Name = Resource.GetString("IDS_LightLevel");
            parGridView.Columns[(int)ColumnsLightSensor.IconConfigured].Name = Resource.GetString("IDS_Used");
            parGridView.Columns[(int)ColumnsLightSensor.Value].Name = Resource.GetString("IDS_Value");
            parGridView.Columns[(int)ColumnsLightSensor.Name].Name = Resource.GetString("IDS_Name");
            
            parGridView.Columns[(int)ColumnsLightSensor.Unit].Visible = false;
            parGridView.Columns[(int)ColumnsLightSensor.ValueMax].Visible = false;
            parGridView.Columns[(int)ColumnsLightSensor.ValueMin].Visible = false;
            parGridView.Columns[(int)ColumnsLightSensor.Used].Visible = false;
            parGridView.Columns[(int)ColumnsLightSensor.Found].Visible = false;

            foreach (DataGridViewColumn column in parGridView.Columns)
            {
                column.HeaderCell.Style.BackColor = System.Drawing.Color.WhiteSmoke;
                column.HeaderCell.Style.ForeColor = System.Drawing.Color.Black;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            parGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            parGridView.MultiSelect = false;

            ClearDisplayLightSensors(parGridView);
        }

        /// <summary>
        /// Same row rules as ClearDisplayCouplers, applied to light sensors.
        /// </summary>
        public void ClearDisplayLightSensors(DataGridView parGridView)
        {
            object[] cellValues = null;

            parGridView.Rows.Clear();
            foreach (Unit unit in Common.Global.data.Cfg.unitList.Units)
            {
                if (unit.GetState() == Unit.unitState.Enabled
                    || unit.GetState() == Unit.unitState.Failure
                    )
                {
                    bool configured = Common.Global.data.Cfg.isUnitUsed(unit);
                    bool found = unit.IsLightSensor();
                    if (found)
                    {
                        if (!couplers2Test.Contains(unit))
                        {
                            couplers2Test.Add(unit);
                        }

                        cellValues = new object[parGridView.Columns.Count];

                        cellValues[(int)ColumnsLightSensor.Name] = unit.Name;
                        cellValues[(int)ColumnsLightSensor.Value] = Resource.GetString("IDS_None");
                        // Max starts at 0.0 and min at 100.0, so the first reading in the 0 to 100
                        // range replaces both; a first level of 40.0 gives min 40.0 and max 40.0.
                        cellValues[(int)ColumnsLightSensor.ValueMax] = 0.0;
                        cellValues[(int)ColumnsLightSensor.ValueMin] = 100.0;

                        cellValues[(int)ColumnsLightSensor.IconFound] = Resource.GetBitmap("Ledred16", "LibrarySyrovio"); ;
                        cellValues[(int)ColumnsLightSensor.IconLightLevel] = Resource.GetBitmap("Ledred16", "LibrarySyrovio");
                        cellValues[(int)ColumnsLightSensor.IconConfigured] = Resource.GetBitmap(configured ? "Ledgreen16" : "LedBlack16", "LibrarySyrovio");
                        cellValues[(int)ColumnsLightSensor.Unit] = unit;
                        cellValues[(int)ColumnsLightSensor.Found] = false;
                        cellValues[(int)ColumnsLightSensor.Used] = configured;

                        if (configured)
                        {
                            parGridView.Rows.Add(cellValues);
                        }
                        else
                        {
                            parGridView.Rows.Insert(0, cellValues);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ballast variant, with a State text column before the name and hidden unit, found and
        /// used columns.
        /// </summary>
        public void InitDisplayBallasts(DataGridView parGridView)
        {
            parGridView.ReadOnly = true;
            parGridView.AllowUserToAddRows = false;
            parGridView.AllowUserToDeleteRows = false;

            parGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            parGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            parGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            parGridView.Columns.Clear();
            parGridView.Rows.Clear();

            parGridView.Columns.AddRange(
                new DataGridViewColumn[] 
                { 
                      new DataGridViewImageColumn()
                    , new DataGridViewImageColumn()
                    , new DataGridViewTextBoxColumn() 
                    , new DataGridViewTextBoxColumn() 
                });

            parGridView.Columns.Add("unit", "");
            parGridView.Columns.Add("found", "");
            parGridView.Columns.Add("used", "");

            parGridView.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Black;
            parGridView.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.WhiteSmoke;
            parGridView.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(parGridView.Font, FontStyle.Bold);
            parGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            parGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            parGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            parGridView.RowHeadersVisible = false;
            parGridView.AllowUserToOrderColumns = false;

            parGridView.Columns[(int)ColumnsBallast.IconFound].Name = Resource.GetString("IDS_Found");
            parGridView.Columns[(int)ColumnsBallast.IconConfigured].Name = Resource.GetString("IDS_Used");
            parGridView.Columns[(int)ColumnsBallast.State].Name = Resource.GetString("IDS_State");
            parGridView.Columns[(int)ColumnsBallast.Name].Name = Resource.GetString("IDS_Name");
            
            parGridView.Columns[(int)ColumnsBallast.Unit].Visible = false;
            parGridView.Columns[(int)ColumnsBallast.Found].Visible = false;
            parGridView.Columns[(int)ColumnsBallast.Used].Visible = false;

            foreach (DataGridViewColumn column in parGridView.Columns)
            {
                column.HeaderCell.Style.BackColor = System.Drawing.Color.WhiteSmoke;
                column.HeaderCell.Style.ForeColor = System.Drawing.Color.Black;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            parGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            parGridView.MultiSelect = false;

            ClearDisplayBallasts(parGridView);
        }

        /// <summary>
        /// Adds one row per enabled or failed ballast, with state text IDS_None and a red found
        /// icon. Used ballasts are appended and unused ones inserted at the top.
        /// </summary>
        public void ClearDisplayBallasts(DataGridView parGridView)
        {
            object[] cellValues = null;

            parGridView.Rows.Clear();
            // Unlike couplers2Test, this list is rebuilt from scratch on every reload, so removed
            // ballasts are no longer polled.
            ballasts2Test.Clear();
            foreach (Unit unit in Common.Global.data.Cfg.unitList.Units)
            {
                if (unit.GetState() == Unit.unitState.Enabled
                    || unit.GetState() == Unit.unitState.Failure
                    )
                {
                    bool configured = Common.Global.data.Cfg.isUnitUsed(unit);
                    bool found = unit.IsBallast();
                    if (found)
                    {
                        if (!ballasts2Test.Contains(unit))
                        {
                            ballasts2Test.Add(unit);
                        }
                        cellValues = new object[parGridView.Columns.Count];
                        cellValues[(int)ColumnsBallast.State] = Resource.GetString("IDS_None");
                        cellValues[(int)ColumnsBallast.Name] = unit.Name;
                        cellValues[(int)ColumnsBallast.IconFound] = Resource.GetBitmap("Ledred16", "LibrarySyrovio");
                        cellValues[(int)ColumnsBallast.IconConfigured] = Resource.GetBitmap(configured?"Ledgreen16":"LedBlack16","LibrarySyrovio");
                        cellValues[(int)ColumnsBallast.Unit] = unit;
                        cellValues[(int)ColumnsBallast.Found] = false;
                        cellValues[(int)ColumnsBallast.Used] = configured;

                        if (configured)
                        {
                            parGridView.Rows.Add(cellValues);
                        }
                        else
                        {
                            parGridView.Rows.Insert(0, cellValues);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes CurrentState and the light sensor reading. Without a testable type the state
        /// is TestNotAvailable. Otherwise a running test with a DALI unit shows the unit's own
        /// state, or Enabled when no single unit is selected, and a stopped test shows
        /// TestNotStarted. NotConnected wins when neither the current nor the pending DALI unit is
        /// online.
        /// </summary>
        private void SetValuesControl()
        {
            try
            {
                CurrentState = Unit.unitState.TestNotAvailable;
                if (selectedType != DataType.None)
                {
                    if ((currentDaliUnit != null) && testActive)
                    {
                        if (SelectedUnit != null)
                        {
                            CurrentState = SelectedUnit.GetState();
                        }
                        else
                        {
                            CurrentState = Unit.unitState.Enabled;
                        }
                    }
                    else
                    {
                        CurrentState = Unit.unitState.TestNotStarted;
                    }
                    if( ((currentDaliUnit == null) || !currentDaliUnit.IsOnline())
                        && ((newDaliUnit==null)  || !newDaliUnit.IsOnline()))
                    {
                        CurrentState = Unit.unitState.NotConnected;
                    }

                    // For a light sensor under test, each channel of the local container (normally
                    // just one) updates the level bar. A value that is not valid during a running
                    // test turns the state into NoAnswer.
                    if ((SelectedUnit != null) && (SelectedUnit.IsLightSensor()) && (localInputDeviceContainer != null))
                    {
                        foreach (InputChannel channel in localInputDeviceContainer)
                        {
                            if (channel.RealInputValue.Valid && testActive)
                            {
                                progressBar_LightSensorlevel.Text = channel.RealInputValueProzent;
                                // The percentage is rounded to a whole number for the bar, so 42.6
                                // becomes 43, while the text keeps the formatted value.
                                progressBar_LightSensorlevel.Value = (int)Math.Round(channel.RealInputValueProzentDouble, 0);

                                label_LightSensorName.Text = SelectedUnit.Name;

                                // A line is written only when logging is enabled by the check box
                                // and running since StartTest. It holds local time, raw value and
                                // percent, separated by semicolons.
                                if (log.logFileEnable && log.logFileRunning)
                                {
                                    try
                                    {
                                        string line = string.Empty;

                                        line = DateTime.Now.ToString();
                                        line += ";";
                                        line += channel.RealInputValue.ToString();
                                        line += ";";
                                        line += channel.RealInputValueProzentDouble.ToString();

                                        log.WriteLine(line);
                                    }
                                    catch { }
                                }
                            }
                            else
                            {
                                progressBar_LightSensorlevel.Text = string.Empty;
                                progressBar_LightSensorlevel.Value = 0;
                                if (testActive)
                                {
                                    CurrentState = Unit.unitState.NoAnswer;
                                }
                            }
                        }
                    }
                    else
                    {
                        progressBar_LightSensorlevel.Text = string.Empty;
                        progressBar_LightSensorlevel.Value = 0;
                    }
                }
                SetValuesControlGeneral();
            }
            catch { }
        }

        /// <summary>
        /// Shows CurrentState: LED colour from Unit.StateColor, label from Unit.StateName, and the
        /// start/stop caption from testActive. The LED is hidden when no testable type is selected.
        /// Each property is written only when it differs from its current value.
        /// </summary>
        private void SetValuesControlGeneral()
        {
            try
            {
                bool stateVisible = false;
                Color textColor;
                string state = string.Empty;

                if (selectedType != DataType.None)
                {
                    stateVisible = true;
                    textColor = Unit.StateColor(CurrentState);
                    if (led_State.ForeColor != textColor)
                    {
                        led_State.ForeColor = textColor;
                    }
                    if (led_State.State != Common.Controls.Led.LedState.On)
                    {
                        led_State.State = Common.Controls.Led.LedState.On;
                    }
                }
                state = Unit.StateName(CurrentState);
                if (label_State.Text != state)
                {
                    label_State.Text = state;
                }
                if (led_State.Visible != stateVisible)
                {
                    led_State.Visible = stateVisible;
                }
                if (testActive)
                {
                    button_StartStop.Text = Resource.GetString("IDS_Stop");
                }
                else
                {
                    button_StartStop.Text = Resource.GetString("IDS_Start");
                }
            }
            catch { }
        }
        #endregion Display

        #region Events
        #region Tests
        /// <summary>
        /// Switches the LED back to normal behaviour in displayValue mode and refreshes the
        /// buttons; without a switching coupler nothing happens.
        /// </summary>
        private void button_Normal_Click(object sender, EventArgs e)
        {
            try
            {
                if (ledUnit != null)
                {
                    SwitchLedOff(ledUnit, Unit.couplerLedSwitchMode.displayValue);
                    ledOn = false;
                    ShowControls();
                }
            }
            catch { }
        }

        /// <summary>
        /// Switches the LED on permanently and sets ledOn, so the parameterless SwitchLedOff undoes
        /// it when the test stops.
        /// </summary>
        private void button_ContinousOn_Click(object sender, EventArgs e)
        {
            try
            {
                if (ledUnit != null)
                {
                    SwitchLedOn(ledUnit, Unit.couplerLedSwitchMode.displayValue);
                    ledOn = true;
                    ShowControls();
                }
            }
            catch { }
        }

        /// <summary>
        /// One button serves both directions, chosen by testActive.
        /// </summary>
        private void button_StartStop_Click(object sender, EventArgs e)
        {
            try
            {
                if (testActive)
                {
                    StopTest();
                }
                else
                {
                    StartTest();
                }
            }
            catch { }
        }

        /// <summary>
        /// Scans realInputValue of the light sensor channel and waits up to 1000 ms for
        /// ScanEndHandler; the new value arrives through ChangeMessageEventHandler. The timer is
        /// stopped while this runs and enabled again at the end, so scans do not overlap.
        /// </summary>
        private void timer_Query_Tick(object sender, EventArgs e)
        {
            try
            {
                timer_QuerySensorCoupler.Stop();
                if (localInputDeviceContainer != null)
                {
                    if (currentDaliUnit != null)
                    {
                        scanWaitQueue.Clear();
                        // Scans only the channels in localInputDeviceContainer, across the ports
                        // of the current DALI unit.
                        ScanManagerPorts sm = new ScanManagerPorts(dataItemList, localInputDeviceContainer, currentDaliUnit.daliPortContainer, 0xff, new ScanResultEventHandler(ScanEndHandler), null, 0);
                        sm.Start();
                        lock (scanWaitQueueLocker)
                        {
                            while (scanWaitQueue.Count == 0)
                            {
                                if (!Monitor.Wait(scanWaitQueueLocker, 1000)) ;
                                break;
                            }
                        }
                    }
                }
                timer_QuerySensorCoupler.Enabled = true;
            }
            catch { }
        }
        #endregion Tests

        #region Pir
        private void PirStartInvoke()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    TypeDlgEvent dlg = new TypeDlgEvent(PirStart);
                    // Control.Invoke blocks the receive thread until PirStart has run on the UI
                    // thread.
                    this.Invoke(dlg);
                }
                else
                {
                    PirStart();
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows a movement: green LED, unit name and event time. It then starts a 600 ms one-shot
        /// that turns the LED grey again. Disabling before enabling restarts the countdown, so
        /// movements 400 ms apart keep the LED green until 600 ms after the last one.
        /// </summary>
        private void PirStart()
        {
            try
            {
                timer_PirMovement.Enabled = false;
                led_PirMovement.ForeColor = Color.Green;
                label_PirSensorName.Text = SelectedUnit.Name;
                label_PirTime.Text = lastEventTime.ToString();
                timer_PirMovement.Interval = 600;
                timer_PirMovement.Enabled = true;
            }
            catch { }
        }

        /// <summary>
        /// Runs CouplersStart on the UI thread, passing the unit as its only argument.
        /// </summary>
        private void CouplersStartInvoke(Unit parUnit)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    TypeDlgEventUnit dlg = new TypeDlgEventUnit(CouplersStart);
                    this.Invoke(dlg, new object[]{parUnit});
                }
                else
                {
                    CouplersStart(parUnit);
                }
            }
            catch { }
        }

        /// <summary>
        /// Marks the first event of a unit in Couplers mode. The unit's row, if its event flag is
        /// still false, is rebuilt with a green event icon and Event true, then moved to the end of
        /// its grid. Rows that already had an event are skipped, so each unit moves once until the
        /// grid is reloaded.
        /// </summary>
        private void CouplersStart(Unit parUnit)
        {
            try
            {
                int i = 0;
                object[] cellValues = null;
                DataGridView gridView = null;
                
                // The grid is chosen by kind; when several checks match, the later one wins.
                if (parUnit.IsPir())
                {
                    gridView = dataGridView_PirSensors;
                }
                if (parUnit.IsButton())
                {
                    gridView = dataGridView_PushButtons;
                }
                if (parUnit.IsLightSensor())
                {
                    gridView = dataGridView_LightSensors;
                }
                if (gridView != null)
                {
                    for (i = 0; i < gridView.Rows.Count; i++)
                    {
                        Unit u = gridView.Rows[i].Cells[(int)ColumnsCoupler.Unit].Value as Unit;
                        bool f = (bool)gridView.Rows[i].Cells[(int)ColumnsCoupler.Found].Value;
                        bool e = (bool)gridView.Rows[i].Cells[(int)ColumnsCoupler.Event].Value;
                        bool c = (bool)gridView.Rows[i].Cells[(int)ColumnsCoupler.Used].Value;

                        if ((!e) && (u != null) && (u == parUnit))
                        {
                            cellValues = new object[gridView.Columns.Count];
                            cellValues[(int)ColumnsCoupler.Name] = gridView.Rows[i].Cells[(int)ColumnsCoupler.Name].Value;
                            cellValues[(int)ColumnsCoupler.IconFound] = gridView.Rows[i].Cells[(int)ColumnsCoupler.IconFound].Value;
                            cellValues[(int)ColumnsCoupler.IconEvent] = Resource.GetBitmap("Ledgreen16", "LibrarySyrovio");
                            cellValues[(int)ColumnsCoupler.IconConfigured] = gridView.Rows[i].Cells[(int)ColumnsCoupler.IconConfigured].Value;
                            cellValues[(int)ColumnsCoupler.Unit] = u;
                            cellValues[(int)ColumnsCoupler.Found] = gridView.Rows[i].Cells[(int)ColumnsCoupler.Found].Value;
                            cellValues[(int)ColumnsCoupler.Event] = true;
                            cellValues[(int)ColumnsCoupler.Used] = gridView.Rows[i].Cells[(int)ColumnsCoupler.Used].Value;

                            // Removing and re-adding moves the row to the bottom, where units that
                            // reported an event collect.
                            gridView.Rows.RemoveAt(i);
                            gridView.Rows.Add(cellValues);
                            break;
                        }
                    }
                }
            }
            catch { }
        }

        #endregion Pir

        #region Coupler
        /// <summary>
        /// Polling thread for Couplers mode. It waits for the start token from InitCouplers or for
        /// termination. Then, if the DALI unit is online, it queries every unit in couplers2Test in
        /// turn with 40 ms pauses: PIR sensors and buttons with 0xc6 on their channel, light
        /// sensors with two reads that form a level.
        /// </summary>
        private void ThreadCheckCouplerState(object sender)
        {
            ThreadEx tx = (ThreadEx)sender;
            object queueEntry = null;
            ValidUInt16 stateValue = new ValidUInt16();
            ValidUInt16 sensorLevel = new ValidUInt16();

            try
            {
                // Waits while no token is queued and termination is not requested. InitCouplers
                // pulses after enqueueing, and StopThread is given the same locker.
                lock (couplerTestQueueLocker)
                {
                    while ((couplerTestQueue.Count == 0) && !tx.Terminate)
                    {
                        Monitor.Wait(couplerTestQueueLocker);
                    }
                }
                if (couplerTestQueue.Count != 0)
                {
                    queueEntry = couplerTestQueue.Dequeue();
                }
                // A wake-up by termination without a token ends the thread without polling.
                if ((queueEntry != null) && !tx.Terminate)
                {
                    if (currentDaliUnit.IsOnline())
                    {
                        List<daliCmdEntry> list = new List<daliCmdEntry>();
                        int noTerminate = 0;
                        // Once polling starts, tx.Terminate is no longer checked; rounds repeat
                        // until an exception leaves the try block.
                        while (noTerminate == 0)
                        {
                            foreach (Unit unit in couplers2Test)
                            {
                                if (unit.IsPir() || unit.IsButton())
                                {
                                    list.Clear();
                                    stateValue.Valid = false;
                                    // stateValue is reset before each query, so a query without a
                                    // reply leaves it invalid and CouplerTest shows the unit as
                                    // not found.
                                    list.Add(new daliCmdEntry((byte)unit.Address, 0xc6, (byte)unit.channel, SendMode.Send2Address, (byte)unit.Port, new DaliSequenceReplyEventHandler(Common.Global.data.DlgValueSet), stateValue));
                                    Common.Global.data.SendDaliCmdLst(list, unit.Port, true, currentDaliUnit);
                                    // The Invoke is synchronous, so the UI has read stateValue
                                    // before the next unit resets it.
                                    CouplerTestInvoke(unit, stateValue);
                                }
                                else
                                {
                                    if(unit.IsLightSensor())
                                    {
                                        list.Clear();
                                        stateValue.Valid = false;
                                        stateValue.Wert = 0x00;
                                        sensorLevel.Valid = false;
                                        sensorLevel.Wert = 0x0000;
                                        // The first reply becomes the high byte of the raw level.
                                        // Only if it arrived is the second value read and added as
                                        // the low byte.
                                        list.Add(new daliCmdEntry((byte)unit.Address, 0xc1, (byte)unit.channel, SendMode.Send2Address, (byte)unit.Port, new DaliSequenceReplyEventHandler(Common.Global.data.DlgValueSet), stateValue));
                                        Common.Global.data.SendDaliCmdLst(list, unit.Port, true, currentDaliUnit);
                                        if (stateValue.Valid)
                                        {
                                            sensorLevel.ValidWert = (ushort)(sensorLevel.Wert + (stateValue.Wert << 8));
                                            stateValue.Valid = false;
                                            stateValue.Wert = 0x00;
                                            list.Add(new daliCmdEntry((byte)unit.Address, 0xc2, (byte)unit.channel, SendMode.Send2Address, (byte)unit.Port, new DaliSequenceReplyEventHandler(Common.Global.data.DlgValueSet), stateValue));
                                            Common.Global.data.SendDaliCmdLst(list, unit.Port, true, currentDaliUnit);
                                            if (stateValue.Valid)
                                            {
                                                sensorLevel.ValidWert = (ushort)(sensorLevel.Wert + stateValue.Wert); 
                                                // Shifts the raw 16-bit value down to the sensor's
                                                // resolution. For resolution 10 with bytes 0x9A and
                                                // 0xC0, 0x9AC0 is 39616, and shifting right by 6
                                                // gives 619.
                                                sensorLevel.ValidWert = (ushort)(sensorLevel.Wert >> (16-unit.resolution));
                                            }
                                            else
                                            {
                                                sensorLevel.Valid = false;
                                            }
                                        }
                                        // Passed as invalid when either read failed;
                                        // CouplerTestLightSensor then shows the sensor as not
                                        // found.
                                        CouplerTestLightSensorInvoke(unit, sensorLevel);
                                    }
                                }
                                // Pause between units.
                                Thread.Sleep(40);
                            }
                        }
                    }
                }
            }
            catch { }
            finally { }
        }

        private void DlgCouplerState(byte port, TypeReply replyType, byte replyValue, object tag)
        {
            if (tag != null)
            {
                switch (replyType)
                {
                    case TypeReply.Timeout:
                        break;
                    default:
                        switch (tag.GetType().Name)
                        {
                            case "daliCmdEntryData":
                                daliCmdEntryData daliCmdEntryData = (daliCmdEntryData)tag;
                                if (daliCmdEntryData.data.GetType().Name == "ValidByte")
                                {
                                    byte pVal = replyValue;
                                    byte vVal = ((ValidByte)daliCmdEntryData.data).Wert;
                                    if ((daliCmdEntryData.sendMode & SendMode.ValueAdd) != 0)
                                    {
                                        ((ValidByte)daliCmdEntryData.data).ValidWert = (byte)(vVal + pVal);
                                    }
                                    else
                                    {
                                        ((ValidByte)daliCmdEntryData.data).ValidWert = pVal;
                                    }
                                }
                                if (daliCmdEntryData.data.GetType().Name == "ValidUInt16")
                                {
                                    ushort pVal = (ushort)replyValue;
                                    ushort vVal = ((ValidUInt16)daliCmdEntryData.data).Wert;
                                    if ((daliCmdEntryData.sendMode & SendMode.ValueShift8) != 0)
                                    {
                                        pVal <<= 8;
                                    }
                                    if ((daliCmdEntryData.sendMode & SendMode.ValueAdd) != 0)
                                    {
                                        ((ValidUInt16)daliCmdEntryData.data).ValidWert = (ushort)(vVal + pVal);
                                    }
                                    else
                                    {
                                        ((ValidUInt16)daliCmdEntryData.data).ValidWert = pVal;
                                    }
                                }
                                if (daliCmdEntryData.data.GetType().Name == "ValidString")
                                {
                                    string pVal = replyValue.ToString();
                                    string vVal = ((ValidString)daliCmdEntryData.data).Text;
                                    if ((daliCmdEntryData.sendMode & SendMode.ValueAdd) != 0)
                                    {
                                        vVal += pVal;
                                    }
                                    else
                                    {
                                        vVal = pVal;
                                    }
                                    if ((daliCmdEntryData.sendMode & SendMode.ValueAddSep) != 0)
                                    {
                                        vVal += "-";
                                    }
                                    ((ValidString)daliCmdEntryData.data).ValidText = vVal;
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                }
            }
        }

        private void CouplerTestInvoke(Unit parUnit, ValidUInt16 stateValue)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    TypeDlgEventCoupler dlg = new TypeDlgEventCoupler(CouplerTest);
                    // Runs CouplerTest on the UI thread and blocks until it has finished.
                    this.Invoke(dlg, new object[] { parUnit, stateValue});
                }
                else
                {
                    CouplerTest(parUnit, stateValue);
                }
            }
            catch { }
        }

        /// <summary>
        /// Updates the PIR or pushbutton row of a unit from a poll result, rebuilding the row only
        /// when its found state changes. A unit that stops answering loses its event mark and moves
        /// to the top. One that starts answering goes just above the first found unit without an
        /// event, or to the end if there is none. A found unit with an event goes to the end.
        /// </summary>
        private void CouplerTest(Unit parUnit, ValidUInt16 stateValue)
        {
            try
            {
                int i = 0;
                int line;
                object[] cellValues = null;
                bool event1 = false;
                DataGridView gridView = null;
                string icon = "Ledgreen16";

                gridView = null;
                // The grid is chosen by kind; when several checks match, the last one (PIR) wins.
                if (parUnit.IsButton())
                {
                    gridView = dataGridView_PushButtons;
                }
                if (parUnit.IsLightSensor())
                {
                    gridView = dataGridView_LightSensors;
                }
                if (parUnit.IsPir())
                {
                    gridView = dataGridView_PirSensors;
                }
                if (gridView != null)
                {
                    for (line = 0; line < gridView.Rows.Count; line++)
                    {
                        Unit u = gridView.Rows[line].Cells[(int)ColumnsCoupler.Unit].Value as Unit;
                        bool f = (bool)gridView.Rows[line].Cells[(int)ColumnsCoupler.Found].Value;
                        event1 = (bool)gridView.Rows[line].Cells[(int)ColumnsCoupler.Event].Value;
                        bool c = (bool)gridView.Rows[line].Cells[(int)ColumnsCoupler.Used].Value;

                        if ((u != null) && (u == parUnit))
                        {
                            icon = "Ledgreen16";

                            // No reply: the found icon turns red and the event mark is dropped.
                            if (!stateValue.Valid)
                            {
                                icon = "Ledred16";
                                event1 = false;
                            }
                            else
                            {
                                icon = "Ledgreen16";
                            }
                            // An unchanged found state leaves the row as it is, so steady polling
                            // does not reorder the grid.
                            if (f != stateValue.Valid)
                            {
                                cellValues = new object[gridView.Columns.Count];
                                cellValues[(int)ColumnsCoupler.Name] = gridView.Rows[line].Cells[(int)ColumnsCoupler.Name].Value;
                                cellValues[(int)ColumnsCoupler.IconFound] = Resource.GetBitmap(icon, "LibrarySyrovio");
                                cellValues[(int)ColumnsCoupler.IconEvent] = stateValue.Valid ? gridView.Rows[line].Cells[(int)ColumnsCoupler.IconEvent].Value : Resource.GetBitmap("Ledred16", "LibrarySyrovio");
                                cellValues[(int)ColumnsCoupler.IconConfigured] = gridView.Rows[line].Cells[(int)ColumnsCoupler.IconConfigured].Value;
                                cellValues[(int)ColumnsCoupler.Unit] = u;
                                cellValues[(int)ColumnsCoupler.Found] = stateValue.Valid;
                                cellValues[(int)ColumnsCoupler.Event] = event1;
                                cellValues[(int)ColumnsCoupler.Used] = c;

                                gridView.Rows.RemoveAt(line);
                                if (!stateValue.Valid)
                                {
                                    gridView.Rows.Insert(0, cellValues);
                                }
                                else
                                {
                                    // Example: rows X (not found), Y (found, no event) and Z
                                    // (found, event). When X answers, it is removed and inserted
                                    // before Y, giving X, Y, Z with X now marked found.
                                    if (!event1)
                                    {
                                        for (i = 0; i < gridView.Rows.Count; i++)
                                        {
                                            bool fx = (bool)gridView.Rows[i].Cells[(int)ColumnsCoupler.Found].Value;
                                            bool cx = (bool)gridView.Rows[i].Cells[(int)ColumnsCoupler.Event].Value;
                                            if (fx && !cx)
                                            {
                                                gridView.Rows.Insert(i, cellValues);
                                                cellValues = null;
                                                break;
                                            }
                                        }
                                        if (cellValues != null)
                                        {
                                            gridView.Rows.Add(cellValues);
                                        }
                                    }
                                    else
                                    {
                                        gridView.Rows.Add(cellValues);
                                    }
                                }
                            }
                            // Only the first row of the unit is handled.
                            break;
                        }
                    }
                }
            }
            catch { }
        }

        private void CouplerTestLightSensorInvoke(Unit parUnit, ValidUInt16 stateValue)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Runs CouplerTestLightSensor on the UI thread and blocks until it has
                    // finished.
                    TypeDlgEventCoupler dlg = new TypeDlgEventCoupler(CouplerTestLightSensor);
                    this.Invoke(dlg, new object[] { parUnit, stateValue});
                }
                else
                {
                    CouplerTestLightSensor(parUnit, stateValue);
                }
            }
            catch { }
        }

        /// <summary>
        /// Updates a light sensor row. It converts the raw level to percent of the sensor's full
        /// scale, widens the stored min and max, and turns the light-level icon green once the span
        /// exceeds 20 points. A change in found state rebuilds and moves the row (not found to the
        /// top, found to the end). Otherwise only the value cells are rewritten, and only when the
        /// shown text changes.
        /// </summary>
        private void CouplerTestLightSensor(Unit parUnit, ValidUInt16 parSensorLevel)
        {
            try
            {
                int line;
                object[] cellValues = null;
                DataGridView gridView = null;
                string icon = "Ledgreen16";
                string iconLightLevel = "Ledred16";

                gridView = null;
                if (parUnit.IsLightSensor())
                {
                    gridView = dataGridView_LightSensors;
                }

                if (gridView != null)
                {
                    for (line = 0; line < gridView.Rows.Count; line++)
                    {
                        Unit u = gridView.Rows[line].Cells[(int)ColumnsLightSensor.Unit].Value as Unit;
                        bool f = (bool)gridView.Rows[line].Cells[(int)ColumnsLightSensor.Found].Value;
                        bool c = (bool)gridView.Rows[line].Cells[(int)ColumnsLightSensor.Used].Value;

                        if ((u != null) && (u == parUnit))
                        {
                            double valueMax = (double)gridView.Rows[line].Cells[(int)ColumnsLightSensor.ValueMax].Value;
                            double valueMin = (double)gridView.Rows[line].Cells[(int)ColumnsLightSensor.ValueMin].Value;

                            icon = "Ledgreen16";
                            iconLightLevel = "Ledred16";


                            // An invalid reading counts as level 0.0, which pulls the stored
                            // minimum down to 0.
                            double level = 0.0;
                            if (!parSensorLevel.Valid)
                            {
                                icon = "Ledred16";
                            }
                            else
                            {
                                icon = "Ledgreen16";

                                // Full scale is 2^resolution - 1. For resolution 10, a raw 619
                                // gives 619 / 1023 * 100 = 60.51 percent.
                                level = ((double)parSensorLevel.Wert / (double)((1<<(int)u.resolution)-1)) * 100.0;

                            }

                            valueMax = Math.Max(level,valueMax);
                            valueMin = Math.Min(level,valueMin);

                            // Example: min 12.0 and max 35.5 span 23.5 points, more than 20, so
                            // the icon turns green. The span only widens until the grid is
                            // reloaded.
                            iconLightLevel = (valueMax - valueMin) > 20.0 ? "Ledgreen16" : "Ledred16";

                            // Example: level 60.508, min 12.3 and max 60.508 give "60.51%
                            // (12.30..60.51%)".
                            string value = string.Format("{0}% ({1}..{2}%)",level.ToString("F02"), valueMin.ToString("F02"), valueMax.ToString("F02"));

                            if (f != parSensorLevel.Valid)
                            {
                                cellValues = new object[gridView.Columns.Count];
                                cellValues[(int)ColumnsLightSensor.Value] = value;
                                cellValues[(int)ColumnsLightSensor.ValueMax] = valueMax;
                                cellValues[(int)ColumnsLightSensor.ValueMin] = valueMin;
                                cellValues[(int)ColumnsLightSensor.Name] = gridView.Rows[line].Cells[(int)ColumnsLightSensor.Name].Value;
                                cellValues[(int)ColumnsLightSensor.IconFound] = Resource.GetBitmap(icon, "LibrarySyrovio");
                                cellValues[(int)ColumnsLightSensor.IconConfigured] = gridView.Rows[line].Cells[(int)ColumnsLightSensor.IconConfigured].Value;
                                cellValues[(int)ColumnsLightSensor.IconLightLevel] = Resource.GetBitmap(iconLightLevel, "LibrarySyrovio");
                                cellValues[(int)ColumnsLightSensor.Unit] = u;
                                cellValues[(int)ColumnsLightSensor.Found] = parSensorLevel.Valid;
                                cellValues[(int)ColumnsLightSensor.Used] = gridView.Rows[line].Cells[(int)ColumnsLightSensor.Used].Value;

                                gridView.Rows.RemoveAt(line);
                                if (!parSensorLevel.Valid)
                                {
                                    gridView.Rows.Insert(0, cellValues);
                                }
                                else
                                {
                                    gridView.Rows.Add(cellValues);
                                }
                            }
                            else
                            {
                                // The text contains min and max, so any widening of the range also
                                // refreshes the hidden min and max cells.
                                string oldValue = "";
                                oldValue = gridView.Rows[line].Cells[(int)ColumnsLightSensor.Value].Value as string;
                                if (oldValue != value)
                                {
                                    gridView.Rows[line].Cells[(int)ColumnsLightSensor.Value].Value = value;
                                    gridView.Rows[line].Cells[(int)ColumnsLightSensor.ValueMax].Value = valueMax;
                                    gridView.Rows[line].Cells[(int)ColumnsLightSensor.ValueMin].Value = valueMin;
                                    gridView.Rows[line].Cells[(int)ColumnsLightSensor.IconLightLevel].Value = Resource.GetBitmap(iconLightLevel, "LibrarySyrovio");
                                }
                            }
                            break;
                        }
                    }
                }
            }
            catch { }
        }
        #endregion Coupler

        #region Light sensor
        private void timer_PirMovement_Tick(object sender, EventArgs e)
        {
            try
            {
                // One-shot: the PIR LED turns grey 600 ms after the last movement.
                timer_PirMovement.Enabled = false;
                led_PirMovement.ForeColor = Color.Gray;
            }
            catch { }
        }
        #endregion Light sensor

        #region Push button
        private void PushbuttonStartInvoke()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    TypeDlgEvent dlg = new TypeDlgEvent(PushbuttonStart);
                    this.Invoke(dlg);
                }
                else
                {
                    PushbuttonStart();
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows a button event: green LED, event time, gesture text from the event's text id, and
        /// unit name. It then starts the same 600 ms one-shot as PirStart.
        /// </summary>
        private void PushbuttonStart()
        {
            try
            {
                timer_PushbuttonPressed.Enabled = false;
                led_Pushbutton.ForeColor = Color.Green;
                label_ButtonTime.Text = lastEventTime.ToString();
                label_ButtonType.Text = Resource.GetString(Common.Global.data.Descr.GetTxtIdFromCouplerEvent(lastEvent));
                label_PushButtonName.Text = SelectedUnit.Name;
                timer_PushbuttonPressed.Interval = 600;
                timer_PushbuttonPressed.Enabled = true;
            }
            catch { }
        }

        private void timer_PushbuttonPressed_Tick(object sender, EventArgs e)
        {
            try
            {
                // Ends the pushbutton LED pulse.
                timer_PushbuttonPressed.Enabled = false;
                led_Pushbutton.ForeColor = Color.Gray;
            }
            catch { }
        }
        #endregion Push button

        #region Log
        private void button_BrowseLogDirectory_Click(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Writing needs both this flag and logFileRunning, which only StartTest sets, and only for
        /// a light sensor. Turning the flag on with a unit selected points the log at a file named
        /// after that unit.
        /// </summary>
        private void checkBox_LogActive_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                CheckBox chk = sender as CheckBox;
                if (chk != null)
                {
                    if (log.logFileEnable != chk.Checked)
                    {
                        log.logFileEnable = chk.Checked;
                        if (log.logFileEnable)
                        {
                            if (SelectedUnit != null)
                            {
                                log.setFile(SelectedUnit.Name);
                            }
                        }
                    }
                }
            }
            catch { }
        }
        #endregion Log

        #region Ballast
        private void numericUpDown_BallastBlink_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Passes the interval, 1 to 60 with one decimal, straight to ControlGearContainer.
                ControlGearContainer.BlinkParamChange(ControlGearBlink.Blinkstate.timeChanged, numericUpDown_BallastSingleBlink.Value);
            }
            catch { }
        }

        private void comboBox_BallastsPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch { }
        }
        #endregion Ballast

        #region Ballasts
        private void button_AllBallastsOn_Click(object sender, EventArgs e)
        {
            try
            {
                // On every port from 0 to Const.Port_Amount - 1, sends two commands to address
                // 0xfe: command 0x09, then 0xfe as a direct arc power command.
                for (int port2Text = 0; port2Text < Const.Port_Amount; port2Text++)
                {
                List<daliCmdEntry> list = new List<daliCmdEntry>();
                    list.Add(new daliCmdEntry(0xfe, 0x09, SendMode.Send2Address, (byte)port2Text));
                    list.Add(new daliCmdEntry(0xfe, 0xfe /*DirectArcPowerCmd*/, SendMode.DirectArcPowerCmd | SendMode.Send2Address, (byte)port2Text));
                    Common.Global.data.SendDaliCmdLst(list, (byte)port2Text, false, currentDaliUnit);
                }
            }
            catch { }
        }

        private void button_AllBallastsOff_Click(object sender, EventArgs e)
        {
             try
            {
                // Sends the Off command to address 0xfe on every port.
                for(int port2Text = 0;port2Text < Const.Port_Amount;port2Text++)
                {
                    List<daliCmdEntry> list = new List<daliCmdEntry>();
                    list.Add(new daliCmdEntry(0xfe, 0x00 /*Off*/, SendMode.Send2Address, (byte)port2Text));
                    Common.Global.data.SendDaliCmdLst(list, (byte)port2Text, false, currentDaliUnit);
                }
           }
           catch { }
        }

        /// <summary>
        /// Polling thread for the Ballasts type. After its start token it sends one probe frame per
        /// port. It then runs repeated rounds: each ballast is queried with 0x90 and its reply
        /// passed to BallastTest, with 40 ms pauses, and any port pairs ReceiveDaliItem recorded
        /// are logged as connected.
        /// </summary>
        private void ThreadCheckBallastsState(object sender)
        {
            ThreadEx tx = (ThreadEx)sender;
            object queueEntry = null;
            ValidUInt16 stateValue = new ValidUInt16();

            try
            {
                lock (ballastTestQueueLocker)
                {
                    while ((ballastTestQueue.Count == 0) && !tx.Terminate)
                    {
                        Monitor.Wait(ballastTestQueueLocker);
                    }
                }
                if (ballastTestQueue.Count != 0)
                {
                    queueEntry = ballastTestQueue.Dequeue();
                }
                if ((queueEntry != null) && !tx.Terminate)
                {
                    if (currentDaliUnit.IsOnline())
                    {
                        List<daliCmdEntry> list = new List<daliCmdEntry>();
                        int noTerminate = 0;

                        // Pairs from a previous run are dropped before the new probes go out.
                        shortCircuit.Clear();
                        // The probe carries 0xF0 plus the port's own number and is sent raw on
                        // that port. ReceiveDaliItem records a copy that shows up on another port.
                        for (int port2Text = (byte)Const.Port_A; port2Text < Const.Port_Amount; port2Text++)
                        {
                            list.Clear();
                            stateValue.Valid = false;
                            byte data = 0xF0;
                            list.Add(new daliCmdEntry(data, (byte)port2Text, SendMode.Raw, (byte)port2Text));
                            Common.Global.data.SendDaliCmdLst(list, port2Text, false, currentDaliUnit);
                        }

                        while (noTerminate == 0)
                        {
                            foreach (Unit unit in ballasts2Test)
                            {
                                list.Clear();
                                stateValue.Valid = false;
                                // DlgBallastState stores the reply in stateValue. The value is
                                // reset before each query, so a missing reply shows as NoAnswer.
                                list.Add(new daliCmdEntry((byte)unit.Address, 0x90, SendMode.Send2Address, (byte)unit.Port, DlgBallastState, stateValue));
                                Common.Global.data.SendDaliCmdLst(list, unit.Port, true, currentDaliUnit);
                                BallstTestInvoke(unit, stateValue);
                                Thread.Sleep(40);
                            }
                            // Unpacks each key: the low byte is the lower port and the high byte
                            // the higher one, so 0x0301 reports ports 1 and 3 in the
                            // IDS_DaliPortsConnected error. The list is cleared after logging, so
                            // a pair is not logged again unless it is recorded again.
                            if ( shortCircuit.Count != 0)
                            {
                                foreach (int port1_2 in shortCircuit)
                                {
                                    int port1 = port1_2 & 0x00ff;
                                    int port2 = (port1_2 >>8) & 0x00ff;

                                    string text = Resource.GetString("IDS_DaliPortsConnected");
                                    text = string.Format(text, Unit.PortName(port1), Unit.PortName(port2));
                                    Common.ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.ALL, text);
                                }
                                shortCircuit.Clear();
                            }
                        }
                    }
                }
            }
            catch { }
            finally { }
        }

        /// <summary>
        /// Reply callback for the ballast queries. A timeout changes nothing, so the target stays
        /// invalid. Otherwise the reply byte is stored in the value object carried by the
        /// daliCmdEntryData tag, chosen by the exact type names of the tag and the value.
        /// </summary>
        private void DlgBallastState(byte port, TypeReply replyType, byte replyValue, object tag)
        {
            if (tag != null)
            {
                switch (replyType)
                {
                    case TypeReply.Timeout:
                        break;
                    default:
                        switch (tag.GetType().Name)
                        {
                            case "daliCmdEntryData":
                                daliCmdEntryData daliCmdEntryData = (daliCmdEntryData)tag;
                                // Byte target: the reply replaces the value, or with ValueAdd is
                                // added to it, wrapping at 256; 0xF0 plus 0x20 becomes 0x10.
                                if (daliCmdEntryData.data.GetType().Name == "ValidByte")
                                {
                                    byte pVal = replyValue;
                                    byte vVal = ((ValidByte)daliCmdEntryData.data).Wert;
                                    if ((daliCmdEntryData.sendMode & SendMode.ValueAdd) != 0)
                                    {
                                        ((ValidByte)daliCmdEntryData.data).ValidWert = (byte)(vVal + pVal);
                                    }
                                    else
                                    {
                                        ((ValidByte)daliCmdEntryData.data).ValidWert = pVal;
                                    }
                                }
                                // 16-bit target: ValueShift8 moves the reply into the high byte
                                // before it is stored or added. An existing 0x0012 plus reply 0x34
                                // with both flags gives 0x3412.
                                if (daliCmdEntryData.data.GetType().Name == "ValidUInt16")
                                {
                                    ushort pVal = (ushort)replyValue;
                                    ushort vVal = ((ValidUInt16)daliCmdEntryData.data).Wert;
                                    if ((daliCmdEntryData.sendMode & SendMode.ValueShift8) != 0)
                                    {
                                        pVal <<= 8;
                                    }
                                    if ((daliCmdEntryData.sendMode & SendMode.ValueAdd) != 0)
                                    {
                                        ((ValidUInt16)daliCmdEntryData.data).ValidWert = (ushort)(vVal + pVal);
                                    }
                                    else
                                    {
                                        ((ValidUInt16)daliCmdEntryData.data).ValidWert = pVal;
                                    }
                                }
                                // String target: the reply becomes decimal text, appended with
                                // ValueAdd and followed by "-" with ValueAddSep; "12" plus reply 7
                                // with both flags gives "127-".
                                if (daliCmdEntryData.data.GetType().Name == "ValidString")
                                {
                                    string pVal = replyValue.ToString();
                                    string vVal = ((ValidString)daliCmdEntryData.data).Text;
                                    if ((daliCmdEntryData.sendMode & SendMode.ValueAdd) != 0)
                                    {
                                        vVal += pVal;
                                    }
                                    else
                                    {
                                        vVal = pVal;
                                    }
                                    if ((daliCmdEntryData.sendMode & SendMode.ValueAddSep) != 0)
                                    {
                                        vVal += "-";
                                    }
                                    ((ValidString)daliCmdEntryData.data).ValidText = vVal;
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                }
            }
        }

        private void BallstTestInvoke(Unit parUnit, ValidUInt16 stateValue)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    TypeDlgEventBallast dlg = new TypeDlgEventBallast(BallastTest);
                    // Runs BallastTest on the UI thread and blocks until it has finished, so
                    // stateValue is read before the next query resets it.
                    this.Invoke(dlg, new object[] { parUnit, stateValue });
                }
                else
                {
                    BallastTest(parUnit, stateValue);
                }
            }
            catch { }
        }

        /// <summary>
        /// Turns a ballast status reply into state text, icon and row position. No reply gives
        /// IDS_NoAnswer. Otherwise bit 0x02 adds IDS_LampFailure, 0x80 adds IDS_PowerFailure2 and
        /// 0x01 adds IDS_BallastError, joined by ", ". Only a status with none of these bits reads
        /// IDS_OK with a green icon. For example, 0x82 gives the lamp failure and power failure
        /// texts with a red icon.
        /// </summary>
        private void BallastTest(Unit parUnit, ValidUInt16 stateValue)
        {
            try
            {
                int line;
                object[] cellValues = null;
                DataGridView gridView = null;
                string icon = "Ledgreen16";

                gridView = dataGridView_Ballasts;

                string text = string.Empty;

                for (line = 0; line < gridView.Rows.Count; line++)
                {
                    Unit u = gridView.Rows[line].Cells[(int)ColumnsBallast.Unit].Value as Unit;
                    bool f = (bool)gridView.Rows[line].Cells[(int)ColumnsBallast.Found].Value;
                    bool c = (bool)gridView.Rows[line].Cells[(int)ColumnsBallast.Used].Value;
                    string state = gridView.Rows[line].Cells[(int)ColumnsBallast.State].Value as string;

                    if ((u != null) && (u == parUnit))
                    {
                        icon = "Ledgreen16";

                        if (!stateValue.Valid)
                        {
                            icon = "Ledred16";
                            text = Resource.GetString("IDS_NoAnswer");
                        }
                        else
                        {
                            if ((stateValue.Wert & 0x02) != 0x00)
                            {
                                icon = "Ledred16";
                                text = Resource.GetString("IDS_LampFailure");
                            }
                            if ((stateValue.Wert & 0x80) != 0x00)
                            {
                                icon = "Ledred16";
                                if (!string.IsNullOrEmpty(text)) { text += ", "; }
                                text += Resource.GetString("IDS_PowerFailure2");
                            }
                            if ((stateValue.Wert & 0x01) != 0x00)
                            {
                                if (!string.IsNullOrEmpty(text)) { text += ", "; }
                                text += Resource.GetString("IDS_BallastError");
                            }

                            if (string.IsNullOrEmpty(text))
                            {
                                text = Resource.GetString("IDS_OK");
                                icon = "Ledgreen16";
                            }
                            else
                            {
                                icon = "Ledred16";
                            }
                        }

                        // The row is rewritten on its first poll or when the state text changes,
                        // so an unchanged state causes no work.
                        if ((!f) || (state != text))
                        {
                            cellValues = new object[gridView.Columns.Count];
                            cellValues[(int)ColumnsBallast.State] = text;
                            cellValues[(int)ColumnsBallast.Name] = gridView.Rows[line].Cells[(int)ColumnsBallast.Name].Value;
                            cellValues[(int)ColumnsBallast.IconFound] = Resource.GetBitmap(icon, "LibrarySyrovio"); ;
                            cellValues[(int)ColumnsBallast.IconConfigured] = gridView.Rows[line].Cells[(int)ColumnsBallast.IconConfigured].Value;
                            cellValues[(int)ColumnsBallast.Unit] = u;
                            cellValues[(int)ColumnsBallast.Found] = true;
                            cellValues[(int)ColumnsBallast.Used] = gridView.Rows[line].Cells[(int)ColumnsBallast.Used].Value;

                            gridView.Rows.RemoveAt(line);
                            // Healthy rows go to the top when unused and to the end when used, and
                            // only these are logged; red rows always go to the top.
                            if (icon != "Ledred16")
                            {
                                if (!c)
                                {
                                    gridView.Rows.Insert(0, cellValues);
                                }
                                else
                                {
                                    gridView.Rows.Add(cellValues);
                                }
                                // The logbook entry carries "Test: " plus the unit name, with the
                                // state text as detail.
                                Common.ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Test: " + u.Name, text);
                            }
                            else
                            {
                                gridView.Rows.Insert(0, cellValues);
                            }
                        }
                        break;
                    }
                }
            }
            catch { }
        }
        #endregion Ballasts
        #endregion Events
    }
}
