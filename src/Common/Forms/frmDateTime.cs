/*
 * Dialog that shows the PC clock next to a connected unit's clock and lets the user write either
 * the PC time or a manually chosen date and time to that unit. A one-second timer redraws both
 * displays, but the unit's clock is read only at load, after a write, and once more than 30
 * seconds have passed since the last successful read. Between reads, the unit's time is derived as
 * PC time minus a stored offset. Exit reports whether a write took place.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using DaliCommunication;

using Common.Clock;
using static Common.Interfaces.LogbookTypes;


namespace Common.Forms
{
    public partial class frmDateTime : Form
    {
        /* Description: Form for DALI uhr data
         * Form for DALI uhr data
         */

        private bool dateTimeAutomatic = true;
        /// <summary>
        /// Becomes true after the first call to SetRtc and decides the result Exit returns.
        /// </summary>
        private bool timeSet = false;
        /// <summary>
        /// PC time minus controller time at the last read; each tick subtracts it from the PC time
        /// to show the controller clock.
        /// </summary>
        private TimeSpan timeDiffControllerPc = new TimeSpan();
        /// <summary>
        /// Null means no unit: the daylight-saving box is disabled and Set writes nothing.
        /// </summary>
        private DaliUnit_BaseExtended daliUnit = null;
        private ClockData rtc = new ClockData();
        /// <summary>
        /// MinValue makes the first unforced check read the clock, since the elapsed time is then
        /// far over the limit.
        /// </summary>
        private DateTime lastTimeReadFromRtc = DateTime.MinValue;
        private int timeSecondsReadFromRtc = 30;


        /***********************************************************************
        /* 
        /* PUBLIC
        /* 
        /***********************************************************************/
        // Connect a DaliUnit to the form
        public void SetData(DaliUnit_BaseExtended parDaliUnit)
        {
            // Only stores the unit; call it before the form loads, since Load reads it to enable
            // and fill the daylight-saving box.
            try
            {
                daliUnit = parDaliUnit;
            }
            catch { }
        }


        /***********************************************************************
         * 
         * Auto update mode of the controllers and Pc time updater
         * 
         **********************************************************************/
        private bool DateTimeAutomatic
        {
            get { return dateTimeAutomatic; }
            set
            {
                dateTimeAutomatic = value;
                SetControls();
            }
        }


        public DateTime dt
        {
            get
            {
                DateTime dt;
                if (dateTimeAutomatic)
                {
                    dt = DateTime.Now;
                }
                else
                {
                    // Each picker shows only one part, so year, month and day come from the date
                    // picker and hour and minute from the time picker.
                    dt = new DateTime(dateTimePicker_Date.Value.Year, dateTimePicker_Date.Value.Month, dateTimePicker_Date.Value.Day, dateTimePicker_Time.Value.Hour, dateTimePicker_Time.Value.Minute, dateTimePicker_Date.Value.Second);
                }
                return dt;
            }
            set
            {
                // Both pickers take the same value and show their own part through their formats;
                // a value before the date picker's MinDate, set in Load, throws.
                dateTimePicker_Date.Value = value;
                dateTimePicker_Time.Value = value;
            }
        }


        /***********************************************************************
        /* 
        /* CTOR
        /* 
        /***********************************************************************/
        public frmDateTime()
        {
            InitializeComponent();

            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }


        /***********************************************************************
         * 
         * EVENT
         * 
         **********************************************************************/
        private void frmDateTime_Load(object sender, EventArgs e)
        {
            CenterToParent();

            button_Exit.Text = Resource.GetString("IDS_Exit");
            button_TimeSet.Text = Resource.GetString("IDS_TimeSet");

            Text = (Resource.GetString(Resource.GetString("IDS_ControllerDateTime")));

            radioButton_ManualAdjust.Text = Resource.GetString("IDS_DateTimeManual");
            radioButton_PcTime.Text = Resource.GetString("IDS_DateTimeAutomatic");

            dateTimePicker_DateTimePc.CustomFormat = "dd.MMM.yyyy (ddd)  HH:mm:ss";
            dateTimePicker_DateTimePc.Enabled = false;

            dateTimePicker_DateTimeController.CustomFormat = "dd.MMM.yyyy (ddd)  HH:mm:ss";
            dateTimePicker_DateTimeController.Enabled = false;

            dateTimePicker_Date.CustomFormat = "dd.MMM.yyyy (ddd)";
            dateTimePicker_Date.MinDate = new DateTime(2012, 1, 1, 0, 0, 0, 0);
            dateTimePicker_Time.CustomFormat = "HH:mm";

            label_Date.Text = Resource.GetString(Resource.GetString("IDS_Date"));
            label_Time.Text = Resource.GetString(Resource.GetString("IDS_Time"));
            label_DateTimeController.Text = Resource.GetString("IDS_Controller");
            label_DateTimePc.Text = Resource.GetString("IDS_Computer");

            checkBox_DaylightSaving.Text = Resource.GetString(Resource.GetString("IDS_DaylightSavingTime"));
            checkBox_DaylightSaving.Enabled = daliUnit != null; // Only editable in connection state

            if (daliUnit != null && daliUnit.daliUnitProperties != null)
                checkBox_DaylightSaving.Checked = daliUnit.daliUnitProperties.daylightSavingTimeEnabled.Wert;

            // Forced read so the offset is known before the first display.
            CalcDisplayTime(true);

            timer_TimeControls_Tick(this, EventArgs.Empty);

            // Seeds the manual pickers with the controller time; a controller time before the date
            // picker's MinDate throws at the first assignment, leaving both pickers at their
            // defaults.
            try
            {
                dateTimePicker_Date.Value = dateTimePicker_DateTimeController.Value;
                dateTimePicker_Time.Value = dateTimePicker_DateTimeController.Value;
            }
            catch { }


            // The timer starts only after the first fill, ticking every 1000 ms.
            timer_TimeControls.Enabled = true;
            SetControls();
        }


        /***********************************************************************
         * 
         * Read the controller's clock and compute its offset to the PC time
         * 
         **********************************************************************/
        private void CalcDisplayTime(bool parForceRead)
        {
            try
            {
                // Reads when forced or when more than timeSecondsReadFromRtc seconds have passed;
                // e.g. last read 10:00:00 and now 10:00:31 gives 31 > 30, so it reads.
                if (parForceRead || (DateTime.Now - lastTimeReadFromRtc).TotalSeconds > timeSecondsReadFromRtc)   // read controllers clock...
                {
                    DateTime dtControllerTime = DateTime.MinValue;

                    dtControllerTime = rtc.GetRtc(daliUnit, true);

                    // MinValue means the read failed; returning keeps the old offset and last read
                    // time, so the next tick tries again.
                    if (dtControllerTime == DateTime.MinValue)
                        return;
                    lastTimeReadFromRtc = DateTime.Now;
                    // Example: PC 12:00:10 and controller 12:00:00 give +10 s; a later tick at
                    // 12:05:00 then shows 12:04:50.
                    timeDiffControllerPc = lastTimeReadFromRtc - dtControllerTime;
                    // Offsets under 2 seconds, such as 1.4 s or -1.9 s, become zero so matching
                    // clocks show the same second.
                    if (Math.Abs(timeDiffControllerPc.TotalSeconds) < 2) timeDiffControllerPc = new TimeSpan();
                }
            }
            catch { }
        }


        /***********************************************************************
         * 
         * Setup controls.
         * 
         **********************************************************************/
        private void SetControls()
        {
            try
            {
                // Setting Checked fires CheckedChanged; both handlers return early when the state
                // already matches dateTimeAutomatic, so this does not loop.
                if (radioButton_PcTime.Checked != dateTimeAutomatic) radioButton_PcTime.Checked = dateTimeAutomatic;
                radioButton_ManualAdjust.Checked = !dateTimeAutomatic;
                dateTimePicker_Date.Enabled = !dateTimeAutomatic;
                dateTimePicker_Time.Enabled = !dateTimeAutomatic;
                label_Date.Enabled = !dateTimeAutomatic;
                label_Time.Enabled = !dateTimeAutomatic;
                label_DateTimePc.Enabled = dateTimeAutomatic;
            }
            catch { }
        }


        /***********************************************************************
         * 
         * EVENT
         * 
         **********************************************************************/
        private void timer_TimeControls_Tick(object sender, EventArgs e)
        {
            try
            {
                DateTime dt = DateTime.Now;
                DateTime dtDalyController = dt;
                CalcDisplayTime(false);
                dateTimePicker_DateTimePc.Value = dt;
                // A negative offset, when the controller runs ahead, moves the shown time forward,
                // e.g. -5 s turns 09:00:00 into 09:00:05.
                dtDalyController -= timeDiffControllerPc;
                dateTimePicker_DateTimeController.Value = dtDalyController;
            }
            catch { }
        }


        /***********************************************************************
         * 
         * EVENT
         * 
         **********************************************************************/
        private void radioButton_PcTime_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Switching fires both radio handlers; the second finds the flag already matching
                // and does nothing.
                if (dateTimeAutomatic != radioButton_PcTime.Checked)
                {
                    dateTimeAutomatic = radioButton_PcTime.Checked;
                    SetControls();
                }
            }
            catch { }
        }


        /***********************************************************************
         * 
         * EVENT
         * 
         **********************************************************************/
        private void radioButton_ManualAdjust_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (dateTimeAutomatic != !radioButton_ManualAdjust.Checked)
                {
                    dateTimeAutomatic = !radioButton_ManualAdjust.Checked;
                    SetControls();
                }
            }
            catch { }
        }


        /***********************************************************************
         * 
         * EVENT
         * 
         **********************************************************************/
        private void button_TimeSet_Click(object sender, EventArgs e)
        {
            try
            {
                int err = 0;
                DateTime dt;

                // Automatic mode sends the PC time with seconds; manual mode sends the picked
                // minute with seconds zero, e.g. 14:37 becomes 14:37:00.
                if (dateTimeAutomatic)
                    dt = DateTime.Now;
                else
                    dt = new DateTime(dateTimePicker_Date.Value.Year, dateTimePicker_Date.Value.Month, dateTimePicker_Date.Value.Day, dateTimePicker_Time.Value.Hour, dateTimePicker_Time.Value.Minute, 0);


                // Without a unit or its properties nothing is written, but the clock is still
                // re-read below.
                if (daliUnit != null)
                {
                    if (daliUnit.daliUnitProperties != null)
                    {
                        // The daylight-saving setting is sent only when the box differs from the
                        // unit's stored value.
                        if (checkBox_DaylightSaving.Checked != daliUnit.daliUnitProperties.daylightSavingTimeEnabled.Wert)
                            daliUnit.daliUnitProperties.SetDaylightSavingTime(checkBox_DaylightSaving.Checked);

                        err = rtc.SetRtc(daliUnit, dt, checkBox_DaylightSaving.Checked);
                        // Marks that a write was made so Exit returns OK.
                        timeSet = true;

                        //Logging
                        string text = string.Format("Serial({0}): {1}", daliUnit.daliUnitProperties.serialNumber.Text, dt.ToString());
                        // Logs the serial number and the time sent as an INFO entry to the file
                        // log.
                        ProtocolCenter.Add(RaiseCategory.INFO, Logging.FILE, "Set RTC", text);

                    }
                }
                // The forced read bypasses the 30-second limit so the controller display reflects
                // the new clock at the next tick.
                CalcDisplayTime(true);
            }
            catch { }
        }


        /***********************************************************************
         * 
         * EVENT
         * 
         **********************************************************************/
        private void button_Exit_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it; OK tells the caller that at least
            // one write was made.
            try { DialogResult = timeSet ? DialogResult.OK : DialogResult.Cancel; }
            catch { }
        }
    }
}
