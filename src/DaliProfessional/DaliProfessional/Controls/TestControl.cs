/*
 * Holds the designer-built half of the TestControl user control: its shared state fields, and
 * InitializeComponent, which creates every tab page, grid, LED, timer and button once at
 * construction. InitDisplay later removes these tab pages from tabControl_Test and adds back the
 * ones that fit the selected type. The Click, Tick, ValueChanged and Load handlers wired here are
 * defined with the rest of the class. Dispose releases the designer container, which owns the
 * three timers.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Common.Controls;
using BSE.Windows.Forms;
using Syrovio.Library.Controls;

using Professional;
using Common;
using DaliCommunication;
using DaliControlGear;
using DaliInputDevice;
using System.Collections.Generic;

namespace DaliProfessional.DaliProfessional.Controls
{
    public partial class TestControl : UserControl
    {
        #region Properties
        /// <summary>
        /// Written only in Selected. Null means no single unit is under test; SetValuesControl then
        /// reports Enabled for a running test.
        /// </summary>
        private Unit selectedUnit = null;
        /// <summary>
        /// None means nothing testable. Selected maps any type missing from type2Test to None, and
        /// InitDisplay then shows no tab pages.
        /// </summary>
        private DataType selectedType = DataType.None;
        /// <summary>
        /// Drives the status LED colour, the state label and whether the start/stop button is
        /// enabled. SetValuesControl recomputes it on each refresh.
        /// </summary>
        private Unit.unitState currentState = Unit.unitState.TestNotStarted;

        private Unit SelectedUnit
        {
            get { return selectedUnit; }
        }

        private Unit.unitState CurrentState
        {
            get { return currentState; }
            // Assigns only on a real change and raises nothing, so the display follows only when
            // SetValuesControlGeneral runs.
            set
            {
                if (currentState != value)
                {
                    currentState = value;
                }
            }
        }
        #endregion Properties

        #region Members
        /// <summary>
        /// Holds only the selected light sensor's input channel, so the scan in timer_Query_Tick
        /// queries that single channel. It is created once and cleared on each StartTest.
        /// </summary>
        private InputDeviceContainer localInputDeviceContainer = null;
        /// <summary>
        /// Change messages are matched against this exact channel object before the light sensor
        /// display is refreshed.
        /// </summary>
        private InputChannel lastInputChannel = null;
        /// <summary>
        /// Created on the first light sensor test and connected to localInputDeviceContainer again
        /// on each start.
        /// </summary>
        private MessageListenerHelper messageListener = null;
        /// <summary>
        /// Single descriptor "realInputValue", built once and reused for every scan.
        /// </summary>
        private DataItemDiscriptorList dataItemList = null;
        #endregion Members
        
        /// <summary>
        /// Filled in the constructor. ProcessEvent drops selected units whose type is not in it,
        /// and Selected drops such types.
        /// </summary>
        private List<DataType> type2Test = new List<DataType>();

        /// <summary>
        /// One instance is kept so ActivateDaliUnit can unsubscribe from the ports exactly the
        /// handler it subscribed.
        /// </summary>
        private ReceiveDaliItemEventHandler eventDaliReceiveHandler = null;

        #region Configuration
        /// <summary>
        /// ActivateDaliUnit reloads this from the global data on every StartTest, replacing
        /// anything set through Cfg.
        /// </summary>
        private Configuration cfg = null;
        public Configuration Cfg
        {
            set { cfg = value;} 
        }
        #endregion Configuration

        /// <summary>
        /// Signal-enable value read by InitCoupler. RestoreCoupler disables the signal again only
        /// when this read 0.
        /// </summary>
        private ValidByte selectedUnitSignalEnable = new ValidByte();

        /// <summary>
        /// PIR lock time read by InitPir before it writes a lock time of 1; RestorePir writes it
        /// back.
        /// </summary>
        private ValidUInt16 selectedUnitLockTime = new ValidUInt16();
        /// <summary>
        /// Button-channel configuration id read by InitCoupler. A value of 0 makes InitCoupler
        /// commit its own id and RestoreCoupler write the saved one back.
        /// </summary>
        private ValidUInt16 selectedUnitConfigurationId = new ValidUInt16();

        /// <summary>
        /// Coupler whose LED the two LED buttons on the light sensor and PIR tabs switch.
        /// cfg.GetSwitchingCoupler chooses it when a test starts.
        /// </summary>
        private Unit ledUnit = null;

        /// <summary>
        /// Delegate types used with Control.Invoke, so display updates triggered on receive and
        /// polling threads run on the UI thread.
        /// </summary>
        private delegate void TypeDlgEvent();
        private delegate void TypeDlgEventBallast(Unit parUnit, ValidUInt16 stateValue);
        private delegate void TypeDlgEventCoupler(Unit parUnit, ValidUInt16 stateValue);
        private delegate void TypeDlgEventUnit(Unit parUnit);

        #region Designer
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Common.Controls.LedColorType ledColorType1 = new Common.Controls.LedColorType();
            Common.Controls.LedColorType ledColorType2 = new Common.Controls.LedColorType();
            Common.Controls.LedColorType ledColorType3 = new Common.Controls.LedColorType();
            Common.Controls.LedColorType ledColorType4 = new Common.Controls.LedColorType();
            this.tabControl_Test = new System.Windows.Forms.TabControl();
            this.tabPage_LightSensor = new System.Windows.Forms.TabPage();
            this.groupBox_LightSensor = new System.Windows.Forms.GroupBox();
            this.label_LightSensorName = new System.Windows.Forms.Label();
            this.label_LightSensorNameTitle = new System.Windows.Forms.Label();
            this.groupBox_LightSensorLevel = new System.Windows.Forms.GroupBox();
            this.progressBar_LightSensorlevel = new BSE.Windows.Forms.ProgressBar();
            this.groupBox_LightLed = new System.Windows.Forms.GroupBox();
            this.button_LightContinousOn = new System.Windows.Forms.Button();
            this.button_LightNormal = new System.Windows.Forms.Button();
            this.tabPage_Ballast = new System.Windows.Forms.TabPage();
            this.groupBox_BallastSingleBlink = new System.Windows.Forms.GroupBox();
            this.numericUpDown_BallastSingleBlink = new System.Windows.Forms.NumericUpDown();
            this.tabPage_PirSensor = new System.Windows.Forms.TabPage();
            this.groupBox_TestPir = new System.Windows.Forms.GroupBox();
            this.buttonControl_TestPir = new Syrovio.Library.Controls.ButtonControl();
            this.groupBox_PirSensor = new System.Windows.Forms.GroupBox();
            this.label_PirTime = new System.Windows.Forms.Label();
            this.label_PirTimeTitle = new System.Windows.Forms.Label();
            this.label_PirSensorName = new System.Windows.Forms.Label();
            this.label_PirSensorNameTitle = new System.Windows.Forms.Label();
            this.groupBox_PirMovement = new System.Windows.Forms.GroupBox();
            this.led_PirMovement = new Common.Controls.Led();
            this.groupBox_PirLed = new System.Windows.Forms.GroupBox();
            this.button_PirContinousOn = new System.Windows.Forms.Button();
            this.button_PirNormal = new System.Windows.Forms.Button();
            this.tabPage_PushButton = new System.Windows.Forms.TabPage();
            this.groupBox_TestPushButton = new System.Windows.Forms.GroupBox();
            this.buttonControl_TestPushButton = new Syrovio.Library.Controls.ButtonControl();
            this.groupBox_ButtonPressed = new System.Windows.Forms.GroupBox();
            this.label_PushButtonName = new System.Windows.Forms.Label();
            this.label_PushButtonNameTitle = new System.Windows.Forms.Label();
            this.label_ButtonTime = new System.Windows.Forms.Label();
            this.label_ButtonTimeTitle = new System.Windows.Forms.Label();
            this.label_ButtonType = new System.Windows.Forms.Label();
            this.label_Button = new System.Windows.Forms.Label();
            this.led_Pushbutton = new Common.Controls.Led();
            this.tabPage_Log = new System.Windows.Forms.TabPage();
            this.groupBox_LogInterval = new System.Windows.Forms.GroupBox();
            this.numericUpDown_LogInterval = new System.Windows.Forms.NumericUpDown();
            this.checkBox_LogActive = new System.Windows.Forms.CheckBox();
            this.groupBox_LogFilePAth = new System.Windows.Forms.GroupBox();
            this.textBox_LogDirectory = new System.Windows.Forms.TextBox();
            this.button_BrowseLogDirectory = new System.Windows.Forms.Button();
            this.tabPage_BallastsOnOff = new System.Windows.Forms.TabPage();
            this.groupBox_Ballasts = new System.Windows.Forms.GroupBox();
            this.button_AllBallastsOn = new System.Windows.Forms.Button();
            this.button_AllBallastsOff = new System.Windows.Forms.Button();
            this.tabPage_PirSensors = new System.Windows.Forms.TabPage();
            this.dataGridView_PirSensors = new System.Windows.Forms.DataGridView();
            this.tabPage_PushButtons = new System.Windows.Forms.TabPage();
            this.dataGridView_PushButtons = new System.Windows.Forms.DataGridView();
            this.tabPage_Ballasts = new System.Windows.Forms.TabPage();
            this.dataGridView_Ballasts = new System.Windows.Forms.DataGridView();
            this.timer_QuerySensorCoupler = new System.Windows.Forms.Timer(this.components);
            this.label_State = new System.Windows.Forms.Label();
            this.panel_Top = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.button_StartStop = new System.Windows.Forms.Button();
            this.led_State = new Common.Controls.Led();
            this.panel1 = new System.Windows.Forms.Panel();
            this.timer_PirMovement = new System.Windows.Forms.Timer(this.components);
            this.timer_PushbuttonPressed = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.led1 = new Common.Controls.Led();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.tabPage_LightSensors = new System.Windows.Forms.TabPage();
            this.dataGridView_LightSensors = new System.Windows.Forms.DataGridView();
            this.tabControl_Test.SuspendLayout();
            this.tabPage_LightSensor.SuspendLayout();
            this.groupBox_LightSensor.SuspendLayout();
            this.groupBox_LightSensorLevel.SuspendLayout();
            this.groupBox_LightLed.SuspendLayout();
            this.tabPage_Ballast.SuspendLayout();
            this.groupBox_BallastSingleBlink.SuspendLayout();
            this.numericUpDown_BallastSingleBlink.BeginInit();
            this.tabPage_PirSensor.SuspendLayout();
            this.groupBox_TestPir.SuspendLayout();
            this.groupBox_PirSensor.SuspendLayout();
            this.groupBox_PirMovement.SuspendLayout();
            this.groupBox_PirLed.SuspendLayout();
            this.tabPage_PushButton.SuspendLayout();
            this.groupBox_TestPushButton.SuspendLayout();
            this.groupBox_ButtonPressed.SuspendLayout();
            this.tabPage_Log.SuspendLayout();
            this.groupBox_LogInterval.SuspendLayout();
            this.numericUpDown_LogInterval.BeginInit();
            this.groupBox_LogFilePAth.SuspendLayout();
            this.tabPage_BallastsOnOff.SuspendLayout();
            this.groupBox_Ballasts.SuspendLayout();
            this.tabPage_PirSensors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_PirSensors)).BeginInit();
            this.tabPage_PushButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_PushButtons)).BeginInit();
            this.tabPage_Ballasts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Ballasts)).BeginInit();
            this.panel_Top.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage_LightSensors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_LightSensors)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl_Test
            // 
            this.tabControl_Test.Controls.Add(this.tabPage_LightSensor);
            this.tabControl_Test.Controls.Add(this.tabPage_Ballast);
            this.tabControl_Test.Controls.Add(this.tabPage_PirSensor);
            this.tabControl_Test.Controls.Add(this.tabPage_PushButton);
            this.tabControl_Test.Controls.Add(this.tabPage_Log);
            this.tabControl_Test.Controls.Add(this.tabPage_BallastsOnOff);
            this.tabControl_Test.Controls.Add(this.tabPage_PirSensors);
            this.tabControl_Test.Controls.Add(this.tabPage_PushButtons);
            this.tabControl_Test.Controls.Add(this.tabPage_Ballasts);
            this.tabControl_Test.Controls.Add(this.tabPage_LightSensors);
            this.tabControl_Test.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_Test.Location = new System.Drawing.Point(0, 0);
            this.tabControl_Test.Name = "tabControl_Test";
            this.tabControl_Test.SelectedIndex = 0;
            this.tabControl_Test.Size = new System.Drawing.Size(389, 473);
            this.tabControl_Test.TabIndex = 0;
            // 
            // tabPage_LightSensor
            // 
            this.tabPage_LightSensor.AutoScroll = true;
            this.tabPage_LightSensor.Controls.Add(this.groupBox_LightSensor);
            this.tabPage_LightSensor.Controls.Add(this.groupBox_LightSensorLevel);
            this.tabPage_LightSensor.Controls.Add(this.groupBox_LightLed);
            this.tabPage_LightSensor.Location = new System.Drawing.Point(4, 22);
            this.tabPage_LightSensor.Name = "tabPage_LightSensor";
            this.tabPage_LightSensor.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_LightSensor.Size = new System.Drawing.Size(381, 426);
            this.tabPage_LightSensor.TabIndex = 0;
            this.tabPage_LightSensor.Text = "Light sensor";
            this.tabPage_LightSensor.UseVisualStyleBackColor = true;
            // 
            // groupBox_LightSensor
            // 
            this.groupBox_LightSensor.Controls.Add(this.label_LightSensorName);
            this.groupBox_LightSensor.Controls.Add(this.label_LightSensorNameTitle);
            this.groupBox_LightSensor.Location = new System.Drawing.Point(6, 6);
            this.groupBox_LightSensor.Name = "groupBox_LightSensor";
            this.groupBox_LightSensor.Size = new System.Drawing.Size(298, 59);
            this.groupBox_LightSensor.TabIndex = 6;
            this.groupBox_LightSensor.TabStop = false;
            this.groupBox_LightSensor.Text = "Light sensor";
            // 
            // label_LightSensorName
            // 
            this.label_LightSensorName.AutoSize = true;
            this.label_LightSensorName.Location = new System.Drawing.Point(92, 25);
            this.label_LightSensorName.Name = "label_LightSensorName";
            this.label_LightSensorName.Size = new System.Drawing.Size(31, 13);
            this.label_LightSensorName.TabIndex = 6;
            this.label_LightSensorName.Text = "none";
            // 
            // label_LightSensorNameTitle
            // 
            this.label_LightSensorNameTitle.AutoSize = true;
            this.label_LightSensorNameTitle.Location = new System.Drawing.Point(9, 25);
            this.label_LightSensorNameTitle.Name = "label_LightSensorNameTitle";
            this.label_LightSensorNameTitle.Size = new System.Drawing.Size(35, 13);
            this.label_LightSensorNameTitle.TabIndex = 5;
            this.label_LightSensorNameTitle.Text = "Name";
            // 
            // groupBox_LightSensorLevel
            // 
            this.groupBox_LightSensorLevel.Controls.Add(this.progressBar_LightSensorlevel);
            this.groupBox_LightSensorLevel.Location = new System.Drawing.Point(6, 165);
            this.groupBox_LightSensorLevel.Name = "groupBox_LightSensorLevel";
            this.groupBox_LightSensorLevel.Size = new System.Drawing.Size(298, 74);
            this.groupBox_LightSensorLevel.TabIndex = 5;
            this.groupBox_LightSensorLevel.TabStop = false;
            this.groupBox_LightSensorLevel.Text = "Sensor level";
            // 
            // progressBar_LightSensorlevel
            // 
            this.progressBar_LightSensorlevel.BackgroundColor = System.Drawing.Color.Gray;
            this.progressBar_LightSensorlevel.BorderColor = System.Drawing.Color.Black;
            this.progressBar_LightSensorlevel.Location = new System.Drawing.Point(6, 19);
            this.progressBar_LightSensorlevel.Maximum = 100;
            this.progressBar_LightSensorlevel.Minimum = 0;
            this.progressBar_LightSensorlevel.Name = "progressBar_LightSensorlevel";
            this.progressBar_LightSensorlevel.Size = new System.Drawing.Size(286, 39);
            this.progressBar_LightSensorlevel.TabIndex = 4;
            this.progressBar_LightSensorlevel.Value = 0;
            this.progressBar_LightSensorlevel.ValueColor = System.Drawing.Color.Yellow;
            // 
            // groupBox_LightLed
            // 
            this.groupBox_LightLed.Controls.Add(this.button_LightContinousOn);
            this.groupBox_LightLed.Controls.Add(this.button_LightNormal);
            this.groupBox_LightLed.Location = new System.Drawing.Point(6, 71);
            this.groupBox_LightLed.Name = "groupBox_LightLed";
            this.groupBox_LightLed.Size = new System.Drawing.Size(298, 88);
            this.groupBox_LightLed.TabIndex = 3;
            this.groupBox_LightLed.TabStop = false;
            this.groupBox_LightLed.Text = "Switch Led";
            // 
            // button_LightContinousOn
            // 
            this.button_LightContinousOn.Location = new System.Drawing.Point(50, 19);
            this.button_LightContinousOn.Name = "button_LightContinousOn";
            this.button_LightContinousOn.Size = new System.Drawing.Size(220, 23);
            this.button_LightContinousOn.TabIndex = 1;
            this.button_LightContinousOn.Text = "Continous light";
            this.button_LightContinousOn.UseVisualStyleBackColor = true;
            this.button_LightContinousOn.Click += new System.EventHandler(this.button_ContinousOn_Click);
            // 
            // button_LightNormal
            // 
            this.button_LightNormal.Location = new System.Drawing.Point(50, 48);
            this.button_LightNormal.Name = "button_LightNormal";
            this.button_LightNormal.Size = new System.Drawing.Size(220, 23);
            this.button_LightNormal.TabIndex = 2;
            this.button_LightNormal.Text = "On when movement";
            this.button_LightNormal.UseVisualStyleBackColor = true;
            this.button_LightNormal.Click += new System.EventHandler(this.button_Normal_Click);
            // 
            // tabPage_Ballast
            // 
            this.tabPage_Ballast.AutoScroll = true;
            this.tabPage_Ballast.Controls.Add(this.groupBox_BallastSingleBlink);
            this.tabPage_Ballast.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Ballast.Name = "tabPage_Ballast";
            this.tabPage_Ballast.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Ballast.Size = new System.Drawing.Size(381, 426);
            this.tabPage_Ballast.TabIndex = 1;
            this.tabPage_Ballast.Text = "Ballast";
            this.tabPage_Ballast.UseVisualStyleBackColor = true;
            // 
            // groupBox_BallastSingleBlink
            // 
            this.groupBox_BallastSingleBlink.Controls.Add(this.numericUpDown_BallastSingleBlink);
            this.groupBox_BallastSingleBlink.Location = new System.Drawing.Point(6, 6);
            this.groupBox_BallastSingleBlink.Name = "groupBox_BallastSingleBlink";
            this.groupBox_BallastSingleBlink.Size = new System.Drawing.Size(166, 59);
            this.groupBox_BallastSingleBlink.TabIndex = 8;
            this.groupBox_BallastSingleBlink.TabStop = false;
            this.groupBox_BallastSingleBlink.Text = "IDS_BlinkInterval";
            // 
            // numericUpDown_BallastSingleBlink
            // 
            this.numericUpDown_BallastSingleBlink.DecimalPlaces = 1;
            this.numericUpDown_BallastSingleBlink.Location = new System.Drawing.Point(7, 20);
            this.numericUpDown_BallastSingleBlink.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDown_BallastSingleBlink.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_BallastSingleBlink.Name = "numericUpDown_BallastSingleBlink";
            this.numericUpDown_BallastSingleBlink.Size = new System.Drawing.Size(153, 20);
            this.numericUpDown_BallastSingleBlink.TabIndex = 0;
            this.numericUpDown_BallastSingleBlink.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_BallastSingleBlink.ValueChanged += new System.EventHandler(this.numericUpDown_BallastBlink_ValueChanged);
            // 
            // tabPage_PirSensor
            // 
            this.tabPage_PirSensor.AutoScroll = true;
            this.tabPage_PirSensor.Controls.Add(this.groupBox_TestPir);
            this.tabPage_PirSensor.Controls.Add(this.groupBox_PirSensor);
            this.tabPage_PirSensor.Controls.Add(this.groupBox_PirMovement);
            this.tabPage_PirSensor.Controls.Add(this.groupBox_PirLed);
            this.tabPage_PirSensor.Location = new System.Drawing.Point(4, 22);
            this.tabPage_PirSensor.Name = "tabPage_PirSensor";
            this.tabPage_PirSensor.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_PirSensor.Size = new System.Drawing.Size(381, 426);
            this.tabPage_PirSensor.TabIndex = 2;
            this.tabPage_PirSensor.Text = "PIR sensor";
            this.tabPage_PirSensor.UseVisualStyleBackColor = true;
            // 
            // groupBox_TestPir
            // 
            this.groupBox_TestPir.Controls.Add(this.buttonControl_TestPir);
            this.groupBox_TestPir.Location = new System.Drawing.Point(6, 266);
            this.groupBox_TestPir.Name = "groupBox_TestPir";
            this.groupBox_TestPir.Size = new System.Drawing.Size(298, 156);
            this.groupBox_TestPir.TabIndex = 9;
            this.groupBox_TestPir.TabStop = false;
            this.groupBox_TestPir.Text = "Test";
            // 
            // buttonControl_TestPir
            // 
            this.buttonControl_TestPir.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonControl_TestPir.BackColor = System.Drawing.Color.Transparent;
            this.buttonControl_TestPir.Data = null;
            this.buttonControl_TestPir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonControl_TestPir.Location = new System.Drawing.Point(3, 16);
            this.buttonControl_TestPir.Margin = new System.Windows.Forms.Padding(0);
            this.buttonControl_TestPir.Name = "buttonControl_TestPir";
            this.buttonControl_TestPir.Size = new System.Drawing.Size(286, 137);
            this.buttonControl_TestPir.TabIndex = 8;
            this.buttonControl_TestPir.Title = "Button";
            // 
            // groupBox_PirSensor
            // 
            this.groupBox_PirSensor.Controls.Add(this.label_PirTime);
            this.groupBox_PirSensor.Controls.Add(this.label_PirTimeTitle);
            this.groupBox_PirSensor.Controls.Add(this.label_PirSensorName);
            this.groupBox_PirSensor.Controls.Add(this.label_PirSensorNameTitle);
            this.groupBox_PirSensor.Location = new System.Drawing.Point(6, 6);
            this.groupBox_PirSensor.Name = "groupBox_PirSensor";
            this.groupBox_PirSensor.Size = new System.Drawing.Size(298, 75);
            this.groupBox_PirSensor.TabIndex = 7;
            this.groupBox_PirSensor.TabStop = false;
            this.groupBox_PirSensor.Text = "Pir sensor";
            // 
            // label_PirTime
            // 
            this.label_PirTime.AutoSize = true;
            this.label_PirTime.Location = new System.Drawing.Point(92, 47);
            this.label_PirTime.Name = "label_PirTime";
            this.label_PirTime.Size = new System.Drawing.Size(31, 13);
            this.label_PirTime.TabIndex = 8;
            this.label_PirTime.Text = "none";
            // 
            // label_PirTimeTitle
            // 
            this.label_PirTimeTitle.AutoSize = true;
            this.label_PirTimeTitle.Location = new System.Drawing.Point(9, 47);
            this.label_PirTimeTitle.Name = "label_PirTimeTitle";
            this.label_PirTimeTitle.Size = new System.Drawing.Size(30, 13);
            this.label_PirTimeTitle.TabIndex = 7;
            this.label_PirTimeTitle.Text = "Time";
            // 
            // label_PirSensorName
            // 
            this.label_PirSensorName.AutoSize = true;
            this.label_PirSensorName.Location = new System.Drawing.Point(92, 25);
            this.label_PirSensorName.Name = "label_PirSensorName";
            this.label_PirSensorName.Size = new System.Drawing.Size(31, 13);
            this.label_PirSensorName.TabIndex = 6;
            this.label_PirSensorName.Text = "none";
            // 
            // label_PirSensorNameTitle
            // 
            this.label_PirSensorNameTitle.AutoSize = true;
            this.label_PirSensorNameTitle.Location = new System.Drawing.Point(9, 25);
            this.label_PirSensorNameTitle.Name = "label_PirSensorNameTitle";
            this.label_PirSensorNameTitle.Size = new System.Drawing.Size(35, 13);
            this.label_PirSensorNameTitle.TabIndex = 5;
            this.label_PirSensorNameTitle.Text = "Name";
            // 
            // groupBox_PirMovement
            // 
            this.groupBox_PirMovement.Controls.Add(this.led_PirMovement);
            this.groupBox_PirMovement.Location = new System.Drawing.Point(3, 182);
            this.groupBox_PirMovement.Name = "groupBox_PirMovement";
            this.groupBox_PirMovement.Size = new System.Drawing.Size(298, 78);
            this.groupBox_PirMovement.TabIndex = 4;
            this.groupBox_PirMovement.TabStop = false;
            this.groupBox_PirMovement.Text = "Movement";
            // 
            // led_PirMovement
            // 
            this.led_PirMovement.BackColor = System.Drawing.Color.Transparent;
            this.led_PirMovement.BlinkColorOff = System.Drawing.Color.Gray;
            this.led_PirMovement.BlinkInterval = 400;
            this.led_PirMovement.ChkState = Common.Controls.Led.CheckState.Unknown;
            this.led_PirMovement.ForeColor = System.Drawing.Color.Lime;
            this.led_PirMovement.LedColor = ledColorType1;
            this.led_PirMovement.LedTxt = "<xxx>";
            this.led_PirMovement.Location = new System.Drawing.Point(6, 23);
            this.led_PirMovement.Name = "led_PirMovement";
            this.led_PirMovement.RightSideColor = System.Drawing.Color.Empty;
            this.led_PirMovement.Size = new System.Drawing.Size(286, 39);
            this.led_PirMovement.State = Common.Controls.Led.LedState.On;
            this.led_PirMovement.Style = Common.Controls.Led.LedStyle.Rectangular;
            this.led_PirMovement.TabIndex = 0;
            this.led_PirMovement.Text = "led1";
            // 
            // groupBox_PirLed
            // 
            this.groupBox_PirLed.Controls.Add(this.button_PirContinousOn);
            this.groupBox_PirLed.Controls.Add(this.button_PirNormal);
            this.groupBox_PirLed.Location = new System.Drawing.Point(6, 88);
            this.groupBox_PirLed.Name = "groupBox_PirLed";
            this.groupBox_PirLed.Size = new System.Drawing.Size(298, 88);
            this.groupBox_PirLed.TabIndex = 3;
            this.groupBox_PirLed.TabStop = false;
            this.groupBox_PirLed.Text = "Switch Led";
            // 
            // button_PirContinousOn
            // 
            this.button_PirContinousOn.Location = new System.Drawing.Point(50, 19);
            this.button_PirContinousOn.Name = "button_PirContinousOn";
            this.button_PirContinousOn.Size = new System.Drawing.Size(220, 23);
            this.button_PirContinousOn.TabIndex = 1;
            this.button_PirContinousOn.Text = "Continous light";
            this.button_PirContinousOn.UseVisualStyleBackColor = true;
            this.button_PirContinousOn.Click += new System.EventHandler(this.button_ContinousOn_Click);
            // 
            // button_PirNormal
            // 
            this.button_PirNormal.Location = new System.Drawing.Point(50, 48);
            this.button_PirNormal.Name = "button_PirNormal";
            this.button_PirNormal.Size = new System.Drawing.Size(220, 23);
            this.button_PirNormal.TabIndex = 2;
            this.button_PirNormal.Text = "On when movement";
            this.button_PirNormal.UseVisualStyleBackColor = true;
            this.button_PirNormal.Click += new System.EventHandler(this.button_Normal_Click);
            // 
            // tabPage_PushButton
            // 
            this.tabPage_PushButton.AutoScroll = true;
            this.tabPage_PushButton.Controls.Add(this.groupBox_TestPushButton);
            this.tabPage_PushButton.Controls.Add(this.groupBox_ButtonPressed);
            this.tabPage_PushButton.Location = new System.Drawing.Point(4, 22);
            this.tabPage_PushButton.Name = "tabPage_PushButton";
            this.tabPage_PushButton.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_PushButton.Size = new System.Drawing.Size(381, 426);
            this.tabPage_PushButton.TabIndex = 3;
            this.tabPage_PushButton.Text = "Pushbutton";
            this.tabPage_PushButton.UseVisualStyleBackColor = true;
            // 
            // groupBox_TestPushButton
            // 
            this.groupBox_TestPushButton.Controls.Add(this.buttonControl_TestPushButton);
            this.groupBox_TestPushButton.Location = new System.Drawing.Point(6, 170);
            this.groupBox_TestPushButton.Name = "groupBox_TestPushButton";
            this.groupBox_TestPushButton.Size = new System.Drawing.Size(298, 156);
            this.groupBox_TestPushButton.TabIndex = 10;
            this.groupBox_TestPushButton.TabStop = false;
            this.groupBox_TestPushButton.Text = "Test";
            // 
            // buttonControl_TestPushButton
            // 
            this.buttonControl_TestPushButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonControl_TestPushButton.BackColor = System.Drawing.Color.Transparent;
            this.buttonControl_TestPushButton.Data = null;
            this.buttonControl_TestPushButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonControl_TestPushButton.Location = new System.Drawing.Point(3, 16);
            this.buttonControl_TestPushButton.Margin = new System.Windows.Forms.Padding(0);
            this.buttonControl_TestPushButton.Name = "buttonControl_TestPushButton";
            this.buttonControl_TestPushButton.Size = new System.Drawing.Size(286, 137);
            this.buttonControl_TestPushButton.TabIndex = 8;
            this.buttonControl_TestPushButton.Title = "Button";
            // 
            // groupBox_ButtonPressed
            // 
            this.groupBox_ButtonPressed.Controls.Add(this.label_PushButtonName);
            this.groupBox_ButtonPressed.Controls.Add(this.label_PushButtonNameTitle);
            this.groupBox_ButtonPressed.Controls.Add(this.label_ButtonTime);
            this.groupBox_ButtonPressed.Controls.Add(this.label_ButtonTimeTitle);
            this.groupBox_ButtonPressed.Controls.Add(this.label_ButtonType);
            this.groupBox_ButtonPressed.Controls.Add(this.label_Button);
            this.groupBox_ButtonPressed.Controls.Add(this.led_Pushbutton);
            this.groupBox_ButtonPressed.Location = new System.Drawing.Point(6, 6);
            this.groupBox_ButtonPressed.Name = "groupBox_ButtonPressed";
            this.groupBox_ButtonPressed.Size = new System.Drawing.Size(298, 158);
            this.groupBox_ButtonPressed.TabIndex = 4;
            this.groupBox_ButtonPressed.TabStop = false;
            this.groupBox_ButtonPressed.Text = "Button pressed";
            // 
            // label_PushButtonName
            // 
            this.label_PushButtonName.AutoSize = true;
            this.label_PushButtonName.Location = new System.Drawing.Point(92, 25);
            this.label_PushButtonName.Name = "label_PushButtonName";
            this.label_PushButtonName.Size = new System.Drawing.Size(31, 13);
            this.label_PushButtonName.TabIndex = 6;
            this.label_PushButtonName.Text = "none";
            // 
            // label_PushButtonNameTitle
            // 
            this.label_PushButtonNameTitle.AutoSize = true;
            this.label_PushButtonNameTitle.Location = new System.Drawing.Point(9, 25);
            this.label_PushButtonNameTitle.Name = "label_PushButtonNameTitle";
            this.label_PushButtonNameTitle.Size = new System.Drawing.Size(35, 13);
            this.label_PushButtonNameTitle.TabIndex = 5;
            this.label_PushButtonNameTitle.Text = "Name";
            // 
            // label_ButtonTime
            // 
            this.label_ButtonTime.AutoSize = true;
            this.label_ButtonTime.Location = new System.Drawing.Point(92, 77);
            this.label_ButtonTime.Name = "label_ButtonTime";
            this.label_ButtonTime.Size = new System.Drawing.Size(31, 13);
            this.label_ButtonTime.TabIndex = 4;
            this.label_ButtonTime.Text = "none";
            // 
            // label_ButtonTimeTitle
            // 
            this.label_ButtonTimeTitle.AutoSize = true;
            this.label_ButtonTimeTitle.Location = new System.Drawing.Point(9, 77);
            this.label_ButtonTimeTitle.Name = "label_ButtonTimeTitle";
            this.label_ButtonTimeTitle.Size = new System.Drawing.Size(30, 13);
            this.label_ButtonTimeTitle.TabIndex = 3;
            this.label_ButtonTimeTitle.Text = "Time";
            // 
            // label_ButtonType
            // 
            this.label_ButtonType.AutoSize = true;
            this.label_ButtonType.Location = new System.Drawing.Point(92, 51);
            this.label_ButtonType.Name = "label_ButtonType";
            this.label_ButtonType.Size = new System.Drawing.Size(31, 13);
            this.label_ButtonType.TabIndex = 2;
            this.label_ButtonType.Text = "none";
            // 
            // label_Button
            // 
            this.label_Button.AutoSize = true;
            this.label_Button.Location = new System.Drawing.Point(9, 51);
            this.label_Button.Name = "label_Button";
            this.label_Button.Size = new System.Drawing.Size(38, 13);
            this.label_Button.TabIndex = 1;
            this.label_Button.Text = "Button";
            // 
            // led_Pushbutton
            // 
            this.led_Pushbutton.BackColor = System.Drawing.Color.Transparent;
            this.led_Pushbutton.BlinkColorOff = System.Drawing.Color.Gray;
            this.led_Pushbutton.BlinkInterval = 400;
            this.led_Pushbutton.ChkState = Common.Controls.Led.CheckState.Unknown;
            this.led_Pushbutton.ForeColor = System.Drawing.Color.Lime;
            this.led_Pushbutton.LedColor = ledColorType2;
            this.led_Pushbutton.LedTxt = "<xxx>";
            this.led_Pushbutton.Location = new System.Drawing.Point(6, 101);
            this.led_Pushbutton.Name = "led_Pushbutton";
            this.led_Pushbutton.RightSideColor = System.Drawing.Color.Empty;
            this.led_Pushbutton.Size = new System.Drawing.Size(286, 39);
            this.led_Pushbutton.State = Common.Controls.Led.LedState.On;
            this.led_Pushbutton.Style = Common.Controls.Led.LedStyle.Rectangular;
            this.led_Pushbutton.TabIndex = 0;
            this.led_Pushbutton.Text = "led1";
            // 
            // tabPage_Log
            // 
            this.tabPage_Log.Controls.Add(this.groupBox_LogInterval);
            this.tabPage_Log.Controls.Add(this.checkBox_LogActive);
            this.tabPage_Log.Controls.Add(this.groupBox_LogFilePAth);
            this.tabPage_Log.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Log.Name = "tabPage_Log";
            this.tabPage_Log.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Log.Size = new System.Drawing.Size(381, 426);
            this.tabPage_Log.TabIndex = 4;
            this.tabPage_Log.Text = "Log";
            this.tabPage_Log.UseVisualStyleBackColor = true;
            // 
            // groupBox_LogInterval
            // 
            this.groupBox_LogInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_LogInterval.Controls.Add(this.numericUpDown_LogInterval);
            this.groupBox_LogInterval.Location = new System.Drawing.Point(16, 49);
            this.groupBox_LogInterval.Name = "groupBox_LogInterval";
            this.groupBox_LogInterval.Size = new System.Drawing.Size(359, 50);
            this.groupBox_LogInterval.TabIndex = 24;
            this.groupBox_LogInterval.TabStop = false;
            this.groupBox_LogInterval.Text = "Interval";
            // 
            // numericUpDown_LogInterval
            // 
            this.numericUpDown_LogInterval.DecimalPlaces = 1;
            this.numericUpDown_LogInterval.Location = new System.Drawing.Point(6, 19);
            this.numericUpDown_LogInterval.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDown_LogInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_LogInterval.Name = "numericUpDown_LogInterval";
            this.numericUpDown_LogInterval.Size = new System.Drawing.Size(153, 20);
            this.numericUpDown_LogInterval.TabIndex = 22;
            this.numericUpDown_LogInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkBox_LogActive
            // 
            this.checkBox_LogActive.AutoSize = true;
            this.checkBox_LogActive.Location = new System.Drawing.Point(16, 26);
            this.checkBox_LogActive.Name = "checkBox_LogActive";
            this.checkBox_LogActive.Size = new System.Drawing.Size(59, 17);
            this.checkBox_LogActive.TabIndex = 23;
            this.checkBox_LogActive.Text = "Enable";
            this.checkBox_LogActive.UseVisualStyleBackColor = true;
            this.checkBox_LogActive.CheckedChanged += new System.EventHandler(this.checkBox_LogActive_CheckedChanged);
            // 
            // groupBox_LogFilePAth
            // 
            this.groupBox_LogFilePAth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_LogFilePAth.Controls.Add(this.textBox_LogDirectory);
            this.groupBox_LogFilePAth.Controls.Add(this.button_BrowseLogDirectory);
            this.groupBox_LogFilePAth.Location = new System.Drawing.Point(16, 105);
            this.groupBox_LogFilePAth.Name = "groupBox_LogFilePAth";
            this.groupBox_LogFilePAth.Size = new System.Drawing.Size(359, 100);
            this.groupBox_LogFilePAth.TabIndex = 21;
            this.groupBox_LogFilePAth.TabStop = false;
            this.groupBox_LogFilePAth.Text = "Path to log file";
            // 
            // textBox_LogDirectory
            // 
            this.textBox_LogDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_LogDirectory.Location = new System.Drawing.Point(6, 19);
            this.textBox_LogDirectory.Name = "textBox_LogDirectory";
            this.textBox_LogDirectory.ReadOnly = true;
            this.textBox_LogDirectory.Size = new System.Drawing.Size(347, 20);
            this.textBox_LogDirectory.TabIndex = 19;
            // 
            // button_BrowseLogDirectory
            // 
            this.button_BrowseLogDirectory.Location = new System.Drawing.Point(6, 54);
            this.button_BrowseLogDirectory.Name = "button_BrowseLogDirectory";
            this.button_BrowseLogDirectory.Size = new System.Drawing.Size(114, 23);
            this.button_BrowseLogDirectory.TabIndex = 20;
            this.button_BrowseLogDirectory.Text = "Browse";
            this.button_BrowseLogDirectory.UseVisualStyleBackColor = true;
            this.button_BrowseLogDirectory.Click += new System.EventHandler(this.button_BrowseLogDirectory_Click);
            // 
            // tabPage_BallastsOnOff
            // 
            this.tabPage_BallastsOnOff.Controls.Add(this.groupBox_Ballasts);
            this.tabPage_BallastsOnOff.Location = new System.Drawing.Point(4, 22);
            this.tabPage_BallastsOnOff.Name = "tabPage_BallastsOnOff";
            this.tabPage_BallastsOnOff.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_BallastsOnOff.Size = new System.Drawing.Size(381, 426);
            this.tabPage_BallastsOnOff.TabIndex = 5;
            this.tabPage_BallastsOnOff.Text = "On/Off";
            this.tabPage_BallastsOnOff.UseVisualStyleBackColor = true;
            // 
            // groupBox_Ballasts
            // 
            this.groupBox_Ballasts.Controls.Add(this.button_AllBallastsOn);
            this.groupBox_Ballasts.Controls.Add(this.button_AllBallastsOff);
            this.groupBox_Ballasts.Location = new System.Drawing.Point(6, 9);
            this.groupBox_Ballasts.Name = "groupBox_Ballasts";
            this.groupBox_Ballasts.Size = new System.Drawing.Size(298, 88);
            this.groupBox_Ballasts.TabIndex = 10;
            this.groupBox_Ballasts.TabStop = false;
            this.groupBox_Ballasts.Text = "All Ballasts";
            // 
            // button_AllBallastsOn
            // 
            this.button_AllBallastsOn.Location = new System.Drawing.Point(50, 19);
            this.button_AllBallastsOn.Name = "button_AllBallastsOn";
            this.button_AllBallastsOn.Size = new System.Drawing.Size(220, 23);
            this.button_AllBallastsOn.TabIndex = 1;
            this.button_AllBallastsOn.Text = "On";
            this.button_AllBallastsOn.UseVisualStyleBackColor = true;
            this.button_AllBallastsOn.Click += new System.EventHandler(this.button_AllBallastsOn_Click);
            // 
            // button_AllBallastsOff
            // 
            this.button_AllBallastsOff.Location = new System.Drawing.Point(50, 48);
            this.button_AllBallastsOff.Name = "button_AllBallastsOff";
            this.button_AllBallastsOff.Size = new System.Drawing.Size(220, 23);
            this.button_AllBallastsOff.TabIndex = 2;
            this.button_AllBallastsOff.Text = "Off";
            this.button_AllBallastsOff.UseVisualStyleBackColor = true;
            this.button_AllBallastsOff.Click += new System.EventHandler(this.button_AllBallastsOff_Click);
            // 
            // tabPage_PirSensors
            // 
            this.tabPage_PirSensors.Controls.Add(this.dataGridView_PirSensors);
            this.tabPage_PirSensors.Location = new System.Drawing.Point(4, 22);
            this.tabPage_PirSensors.Name = "tabPage_PirSensors";
            this.tabPage_PirSensors.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_PirSensors.Size = new System.Drawing.Size(381, 426);
            this.tabPage_PirSensors.TabIndex = 6;
            this.tabPage_PirSensors.Text = "Pir sensors";
            this.tabPage_PirSensors.UseVisualStyleBackColor = true;
            // 
            // dataGridView_PirSensors
            // 
            this.dataGridView_PirSensors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_PirSensors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_PirSensors.Location = new System.Drawing.Point(3, 3);
            this.dataGridView_PirSensors.Name = "dataGridView_PirSensors";
            this.dataGridView_PirSensors.Size = new System.Drawing.Size(375, 420);
            this.dataGridView_PirSensors.TabIndex = 0;
            // 
            // tabPage_PushButtons
            // 
            this.tabPage_PushButtons.Controls.Add(this.dataGridView_PushButtons);
            this.tabPage_PushButtons.Location = new System.Drawing.Point(4, 22);
            this.tabPage_PushButtons.Name = "tabPage_PushButtons";
            this.tabPage_PushButtons.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_PushButtons.Size = new System.Drawing.Size(381, 426);
            this.tabPage_PushButtons.TabIndex = 7;
            this.tabPage_PushButtons.Text = "Pushbuttons";
            this.tabPage_PushButtons.UseVisualStyleBackColor = true;
            // 
            // dataGridView_PushButtons
            // 
            this.dataGridView_PushButtons.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_PushButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_PushButtons.Location = new System.Drawing.Point(3, 3);
            this.dataGridView_PushButtons.Name = "dataGridView_PushButtons";
            this.dataGridView_PushButtons.Size = new System.Drawing.Size(375, 420);
            this.dataGridView_PushButtons.TabIndex = 0;
            // 
            // tabPage_Ballasts
            // 
            this.tabPage_Ballasts.Controls.Add(this.dataGridView_Ballasts);
            this.tabPage_Ballasts.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Ballasts.Name = "tabPage_Ballasts";
            this.tabPage_Ballasts.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Ballasts.Size = new System.Drawing.Size(381, 426);
            this.tabPage_Ballasts.TabIndex = 8;
            this.tabPage_Ballasts.Text = "Ballasts";
            this.tabPage_Ballasts.UseVisualStyleBackColor = true;
            // 
            // dataGridView_Ballasts
            // 
            this.dataGridView_Ballasts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Ballasts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Ballasts.Location = new System.Drawing.Point(3, 3);
            this.dataGridView_Ballasts.Name = "dataGridView_Ballasts";
            this.dataGridView_Ballasts.Size = new System.Drawing.Size(375, 420);
            this.dataGridView_Ballasts.TabIndex = 1;
            // 
            // timer_QuerySensorCoupler
            // 
            this.timer_QuerySensorCoupler.Interval = 500;
            this.timer_QuerySensorCoupler.Tick += new System.EventHandler(this.timer_Query_Tick);
            // 
            // label_State
            // 
            this.label_State.AutoSize = true;
            this.label_State.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_State.ForeColor = System.Drawing.Color.Black;
            this.label_State.Location = new System.Drawing.Point(162, 30);
            this.label_State.Name = "label_State";
            this.label_State.Size = new System.Drawing.Size(37, 13);
            this.label_State.TabIndex = 6;
            this.label_State.Text = "State";
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.progressBar1);
            this.panel_Top.Controls.Add(this.button_StartStop);
            this.panel_Top.Controls.Add(this.label_State);
            this.panel_Top.Controls.Add(this.led_State);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Top.Location = new System.Drawing.Point(0, 0);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(389, 72);
            this.panel_Top.TabIndex = 1;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Enabled = false;
            this.progressBar1.Location = new System.Drawing.Point(103, 19);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(282, 32);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 9;
            this.progressBar1.Visible = false;
            // 
            // button_StartStop
            // 
            this.button_StartStop.Location = new System.Drawing.Point(7, 6);
            this.button_StartStop.Name = "button_StartStop";
            this.button_StartStop.Size = new System.Drawing.Size(83, 57);
            this.button_StartStop.TabIndex = 8;
            this.button_StartStop.Text = "Start";
            this.button_StartStop.UseVisualStyleBackColor = true;
            this.button_StartStop.Click += new System.EventHandler(this.button_StartStop_Click);
            // 
            // led_State
            // 
            this.led_State.BackColor = System.Drawing.Color.Transparent;
            this.led_State.BlinkColorOff = System.Drawing.Color.Gray;
            this.led_State.BlinkInterval = 400;
            this.led_State.ChkState = Common.Controls.Led.CheckState.Unknown;
            this.led_State.ForeColor = System.Drawing.Color.Lime;
            this.led_State.LedColor = ledColorType3;
            this.led_State.LedTxt = "<xxx>";
            this.led_State.Location = new System.Drawing.Point(103, 21);
            this.led_State.Name = "led_State";
            this.led_State.RightSideColor = System.Drawing.Color.Empty;
            this.led_State.Size = new System.Drawing.Size(30, 30);
            this.led_State.State = Common.Controls.Led.LedState.Off;
            this.led_State.Style = Common.Controls.Led.LedStyle.Circular;
            this.led_State.TabIndex = 0;
            this.led_State.Text = "led1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl_Test);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 72);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(389, 473);
            this.panel1.TabIndex = 2;
            // 
            // timer_PirMovement
            // 
            this.timer_PirMovement.Interval = 1000;
            this.timer_PirMovement.Tick += new System.EventHandler(this.timer_PirMovement_Tick);
            // 
            // timer_PushbuttonPressed
            // 
            this.timer_PushbuttonPressed.Interval = 1000;
            this.timer_PushbuttonPressed.Tick += new System.EventHandler(this.timer_PushbuttonPressed_Tick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.led1);
            this.groupBox1.Location = new System.Drawing.Point(16, 110);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(298, 78);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Movement";
            // 
            // led1
            // 
            this.led1.BackColor = System.Drawing.Color.Transparent;
            this.led1.BlinkColorOff = System.Drawing.Color.Gray;
            this.led1.BlinkInterval = 400;
            this.led1.ChkState = Common.Controls.Led.CheckState.Unknown;
            this.led1.ForeColor = System.Drawing.Color.Lime;
            this.led1.LedColor = ledColorType4;
            this.led1.LedTxt = "<xxx>";
            this.led1.Location = new System.Drawing.Point(6, 23);
            this.led1.Name = "led1";
            this.led1.RightSideColor = System.Drawing.Color.Empty;
            this.led1.Size = new System.Drawing.Size(286, 39);
            this.led1.State = Common.Controls.Led.LedState.On;
            this.led1.Style = Common.Controls.Led.LedStyle.Rectangular;
            this.led1.TabIndex = 0;
            this.led1.Text = "led1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Location = new System.Drawing.Point(16, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(298, 88);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Switch Led";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(50, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(220, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Continous light";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(50, 48);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(220, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "On when movement";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // tabPage_LightSensors
            // 
            this.tabPage_LightSensors.Controls.Add(this.dataGridView_LightSensors);
            this.tabPage_LightSensors.Location = new System.Drawing.Point(4, 22);
            this.tabPage_LightSensors.Name = "tabPage_LightSensors";
            this.tabPage_LightSensors.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_LightSensors.Size = new System.Drawing.Size(381, 447);
            this.tabPage_LightSensors.TabIndex = 9;
            this.tabPage_LightSensors.Text = "Light sensors";
            this.tabPage_LightSensors.UseVisualStyleBackColor = true;
            // 
            // dataGridView_LightSensors
            // 
            this.dataGridView_LightSensors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_LightSensors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_LightSensors.Location = new System.Drawing.Point(3, 3);
            this.dataGridView_LightSensors.Name = "dataGridView_LightSensors";
            this.dataGridView_LightSensors.Size = new System.Drawing.Size(375, 441);
            this.dataGridView_LightSensors.TabIndex = 2;
            // 
            // TestControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel_Top);
            this.Name = "TestControl";
            this.Size = new System.Drawing.Size(389, 545);
            this.Load += new System.EventHandler(this.TestControl_Load);
            this.tabControl_Test.ResumeLayout(false);
            this.tabPage_LightSensor.ResumeLayout(false);
            this.groupBox_LightSensor.ResumeLayout(false);
            this.groupBox_LightSensor.PerformLayout();
            this.groupBox_LightSensorLevel.ResumeLayout(false);
            this.groupBox_LightLed.ResumeLayout(false);
            this.tabPage_Ballast.ResumeLayout(false);
            this.groupBox_BallastSingleBlink.ResumeLayout(false);
            this.numericUpDown_BallastSingleBlink.EndInit();
            this.tabPage_PirSensor.ResumeLayout(false);
            this.groupBox_TestPir.ResumeLayout(false);
            this.groupBox_PirSensor.ResumeLayout(false);
            this.groupBox_PirSensor.PerformLayout();
            this.groupBox_PirMovement.ResumeLayout(false);
            this.groupBox_PirLed.ResumeLayout(false);
            this.tabPage_PushButton.ResumeLayout(false);
            this.groupBox_TestPushButton.ResumeLayout(false);
            this.groupBox_ButtonPressed.ResumeLayout(false);
            this.groupBox_ButtonPressed.PerformLayout();
            this.tabPage_Log.ResumeLayout(false);
            this.tabPage_Log.PerformLayout();
            this.groupBox_LogInterval.ResumeLayout(false);
            this.numericUpDown_LogInterval.EndInit();
            this.groupBox_LogFilePAth.ResumeLayout(false);
            this.groupBox_LogFilePAth.PerformLayout();
            this.tabPage_BallastsOnOff.ResumeLayout(false);
            this.groupBox_Ballasts.ResumeLayout(false);
            this.tabPage_PirSensors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_PirSensors)).EndInit();
            this.tabPage_PushButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_PushButtons)).EndInit();
            this.tabPage_Ballasts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Ballasts)).EndInit();
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tabPage_LightSensors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_LightSensors)).EndInit();
            this.ResumeLayout(false);

        }

        private DataGridView dataGridView_PirSensors;
        private DataGridView dataGridView_PushButtons;
        private DataGridView dataGridView_Ballasts;
        private TabPage tabPage_LightSensors;
        private DataGridView dataGridView_LightSensors;
        private TabPage tabPage_Ballasts, tabPage_PirSensors, tabPage_PushButtons;

        private System.Windows.Forms.TabControl tabControl_Test;
        private System.Windows.Forms.TabPage tabPage_LightSensor;
        private System.Windows.Forms.TabPage tabPage_Ballast;
        private System.Windows.Forms.Button button_LightContinousOn;
        private Common.Controls.Led led_State;
        private System.Windows.Forms.Button button_LightNormal;
        private System.Windows.Forms.GroupBox groupBox_LightLed;
        private System.Windows.Forms.GroupBox groupBox_LightSensorLevel;
        private BSE.Windows.Forms.ProgressBar progressBar_LightSensorlevel;
        /// <summary>
        /// The designer sets 500 ms; StartTest changes it to 1500 ms for light sensor polling.
        /// </summary>
        private System.Windows.Forms.Timer timer_QuerySensorCoupler;
        private System.Windows.Forms.Label label_State;
        private System.Windows.Forms.Panel panel_Top;
        private System.Windows.Forms.Panel panel1;
        private TabPage tabPage_PirSensor;
        private GroupBox groupBox_PirLed;
        private Button button_PirContinousOn;
        private Button button_PirNormal;
        private GroupBox groupBox_PirMovement;
        private Common.Controls.Led led_PirMovement;
        private System.Windows.Forms.Timer timer_PirMovement;
        private System.Windows.Forms.Timer timer_PushbuttonPressed;
        private Syrovio.Library.Controls.ButtonControl buttonControl_TestPir;
        private GroupBox groupBox1;
        private Common.Controls.Led led1;
        private GroupBox groupBox2;
        private Button button1;
        private Button button2;
        private GroupBox groupBox_TestPir;
        private TabPage tabPage_PushButton;
        private GroupBox groupBox_ButtonPressed;
        private Common.Controls.Led led_Pushbutton;
        private Label label_Button;
        private Label label_ButtonType;
        private Label label_ButtonTime;
        private Label label_ButtonTimeTitle;
        private GroupBox groupBox_TestPushButton;
        private Button button_StartStop;
        private Syrovio.Library.Controls.ButtonControl buttonControl_TestPushButton;
        private System.Windows.Forms.ProgressBar progressBar1;
        private Label label_PushButtonName;
        private Label label_PushButtonNameTitle;
        private GroupBox groupBox_LightSensor;
        private Label label_LightSensorName;
        private Label label_LightSensorNameTitle;
        private GroupBox groupBox_PirSensor;
        private Label label_PirSensorName;
        private Label label_PirSensorNameTitle;
        private GroupBox groupBox_BallastSingleBlink;
        private NumericUpDown numericUpDown_BallastSingleBlink;

        #region Log fields and functions
        #region Log fields
        private Label label_PirTime;
        private Label label_PirTimeTitle;
        private TabPage tabPage_Log;
        private CheckBox checkBox_LogActive;
        private NumericUpDown numericUpDown_LogInterval;
        private GroupBox groupBox_LogFilePAth;
        private TextBox textBox_LogDirectory;
        private Button button_BrowseLogDirectory;
        private GroupBox groupBox_LogInterval; 
        #endregion Log fields
        #endregion Log fields and functions

        private TabPage tabPage_BallastsOnOff;
        private GroupBox groupBox_Ballasts;
        private Button button_AllBallastsOn;
        private Button button_AllBallastsOff;
        #endregion Designer
    }
}
