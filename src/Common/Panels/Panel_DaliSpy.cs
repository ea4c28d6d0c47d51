/*
 * Shows the item list of one DALI unit in a docking tool window, hides rows by port through four
 * channel check boxes, and forwards spy commands, record and log-file switches to that unit. Init
 * builds the designer controls, chooses the column list, subscribes to broadcast messages and
 * prepares a change-message listener filtered to "recordEnabled". A broadcast of type
 * "actualDaliUnit" reaches SetDaliUnit, which rebinds the list container, port check boxes, tab
 * text, option data, listener and log label together. The current unit in daliUnit is read by the
 * handlers that act on the unit, and they skip their work while it is null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

using Common.Controls;


namespace Common.Panels
{
    /// <summary>
    /// Summary description for Panel_DaliSpy.
    /// </summary>
    public partial class Panel_DaliSpy : ToolWindow
    {
        /// <summary>
        /// The unit being shown, or null when there is none; only SetDaliUnit assigns it, and it is
        /// compared by reference both there and in DlgBroadcastMessageInvoke.
        /// </summary>
        private DaliCommunication.DaliUnit_Base daliUnit = null;

        /// <summary>
        /// Columns built by FillDefaultList; assigned only when Init runs with useDifferentList set
        /// to true.
        /// </summary>
        private DataItemDiscriptorList dataItemDiscriptorList = null;

        /// <summary>
        /// Receives the unit's optionData in SetDaliUnit; its ChangeStartWithOne event redraws the
        /// list through UpdateOptionStartWithOne.
        /// </summary>
        public OptionControlHelper optionControlHelper = null;

        /// <summary>
        /// Created in Init but bound to a container only in SetDaliUnit through SingleConnect, and
        /// disconnected again when the unit becomes null.
        /// </summary>
        public MessageListenerHelper messageListener = null;
        /// <summary>
        /// Names passed to the listener together with a positive change filter; "recordEnabled" is
        /// the only one added, so it is the only name DoChangeMessageEventHandler checks for.
        /// </summary>
        private StringContainer messageFilterList = null;

        /// <summary>
        /// Columns taken from DaliItemContainer; built when Init runs with useDifferentList set to
        /// false.
        /// </summary>
        private DataItemDiscriptorList seletectdDataItemDiscriptorList = null;

        /// <summary>
        /// Folder tried first when the log file is opened; it stays empty with the parameterless
        /// constructor, which makes labelControl_LogFile_Click ask the user for a path.
        /// </summary>
        private string spyFolder = "";

		/// <summary>
		/// Standard-Konstruktor 
		/// </summary>
		public Panel_DaliSpy()
		{
            try
            {
                this.Init(false);
            }
            catch { }
		}

        /// <summary>
        /// Dieser Konstruktor sollte immer verwendet werden.
        /// Er übernimmt die übergebenen Rechtre (AccessRight) und benutzt das mitgegebene spyFolder (Pfad) für "Save As Dialog".
        /// </summary>
        public Panel_DaliSpy(bool useDifferentList, AccessRight parAccessRight, string parSpyFolder)
        {
            try
            {
                // Both values are stored before Init; spyFolder is not read until the log label is
                // clicked.
                this.rmc.CurrentAccessLevel = parAccessRight;
                spyFolder = parSpyFolder;

                this.Init(useDifferentList);
            }
            catch { }
        }

        /// <summary>
        /// InitializeComponent must run first, because every later step uses controls it creates.
        /// </summary>
        private void Init(bool useDifferentList)
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                DaliCommunication.DaliItemDescriptionCenter.InitClass();

                // All painting happens in WM_PAINT with double buffering, which reduces flicker
                // when the list refreshes often.
                this.SetStyle(
                    //control renders itself
                    ControlStyles.UserPaint
                    //painting occurs in the WmPaint method
                    | ControlStyles.AllPaintingInWmPaint
                    //double buffered to reduce flickering
                    | ControlStyles.DoubleBuffer,
                    //value
                    true);

                this.optionControlHelper = new OptionControlHelper(this);
                // A change of this option only triggers a list redraw; see
                // UpdateOptionStartWithOne.
                this.optionControlHelper.ChangeStartWithOne += new OptionStartWithOneEventHandler(this.UpdateOptionStartWithOne);

                this.messageFilterList = new StringContainer();
                this.messageFilterList.Add("recordEnabled");

                this.messageListener =
                    new MessageListenerHelper(
                    this,
                    new ChangeMessageEventHandler(this.DoChangeMessageEventHandler),
                    TypeMessageFilter.OnlyChangeMessageFilterPositiv,
                    this.messageFilterList,
                    "SpyPanal");

                // The handler receives every broadcast and filters by message type itself.
                BroadcastMessageCenter.ReceiveEventHandler += new System.EventHandler(this.DlgReceiveBroadcastMessage);

                // true uses the ten fixed columns of FillDefaultList; false asks DaliItemContainer
                // to fill a fresh list.
                if (useDifferentList)
                {
                    this.FillDefaultList();
                    this.baseListControl_DataItem.DataItemList = this.dataItemDiscriptorList;
                }
                else
                {
                    this.seletectdDataItemDiscriptorList = new DataItemDiscriptorList();
                    DaliCommunication.DaliItemContainer.FillDataItemDiscriptorListStatic(this.seletectdDataItemDiscriptorList, true);
                    this.baseListControl_DataItem.DataItemList = this.seletectdDataItemDiscriptorList;
                }

                // daliUnit is still null here and SetDaliUnit does nothing for an unchanged unit,
                // so this call keeps the designer state, including the text "DALI Log-File: Off".
                this.SetDaliUnit(null);

                // From here on each row of the list passes through FilterAction before it is
                // shown.
                this.baseListControl_DataItem.SetFilter(new FilterActionHandler(this.FilterAction));

                // Hilfsmaßnahmen zum Testen (ist evtl. im Releasemode hilfreich)
                try
                {
                    // Of these controls only the log label stays visible; the reset buttons, the
                    // record box and the column button are hidden.
                    this.btn_ResetTime.Visible = false;
                    this.btn_ResetCommunikation.Visible = false;
                    this.labelControl_LogFile.Visible = true;
                    this.checkBox_RecordEnabled.Visible = false;

                    this.btn_OpenDataItemDiscriptorListDialog.Visible = false;
                }
                catch { }


            }
            catch { }
        }

        /// <summary>
        /// Adds ten columns in display order; each descriptor takes a field name, an IDS_ key of
        /// the form the Load handler passes to Resource.GetString, a sort type and a number.
        /// </summary>
        private void FillDefaultList()
        {
            this.dataItemDiscriptorList = new DataItemDiscriptorList();
            this.dataItemDiscriptorList.list.Add(new DataItemDiscriptor("eventTime", "IDS_EventTime", TypeSortBy.Time, 100));
            this.dataItemDiscriptorList.list.Add(new DataItemDiscriptor("settlingTimeTe", "IDS_SettlingTimeTe", TypeSortBy.Number, 100));
            this.dataItemDiscriptorList.list.Add(new DataItemDiscriptor("port", "IDS_Port", TypeSortBy.Text, 40));
            this.dataItemDiscriptorList.list.Add(new DataItemDiscriptor("addressType", "IDS_AddressType", TypeSortBy.NumberInText, 80));
            this.dataItemDiscriptorList.list.Add(new DataItemDiscriptor("channel", "IDS_Channel", TypeSortBy.Number, 60));
            this.dataItemDiscriptorList.list.Add(new DataItemDiscriptor("type", "IDS_Type", TypeSortBy.NumberInText, 100));
            this.dataItemDiscriptorList.list.Add(new DataItemDiscriptor("command", "IDS_Command", TypeSortBy.NumberInText, 80));
            this.dataItemDiscriptorList.list.Add(new DataItemDiscriptor("description", "IDS_Description", TypeSortBy.Text, 200));
            this.dataItemDiscriptorList.list.Add(new DataItemDiscriptor("value", "IDS_Value", TypeSortBy.NumberInText, 120));
            this.dataItemDiscriptorList.list.Add(new DataItemDiscriptor("flagSelf", "IDS_CommandFromController", TypeSortBy.Number, 100));
        }

        /// <summary>
        /// Only "actualDaliUnit" and "selectDaliItem" go on to InvokeHelper, with
        /// DlgBroadcastMessageInvoke as the target; other types and senders that are not a
        /// BroadcastMessage are dropped.
        /// </summary>
        public void DlgReceiveBroadcastMessage(object sender, System.EventArgs e)
        {
            BroadcastMessage message = sender as BroadcastMessage;
            if (message != null)
            {
                if ((message.Type == "actualDaliUnit") ||
                     (message.Type == "selectDaliItem"))
                {
                    message.InvokeHelper(this, new BroadcastMessageInvokeHandler(this.DlgBroadcastMessageInvoke), e);
                }
            }
        }

        /// <summary>
        /// Data1 carries the unit for both types; Data2 carries the item only for "selectDaliItem".
        /// </summary>
        public void DlgBroadcastMessageInvoke(BroadcastMessage message, System.EventArgs e)
        {
            DaliCommunication.DaliUnit_Base actualDaliUnit = null;

            if (message.Type == "actualDaliUnit")
            {
                actualDaliUnit = message.Data1 as DaliCommunication.DaliUnit_Base;
                this.SetDaliUnit(actualDaliUnit);
            }
            else if (message.Type == "selectDaliItem")
            {
                actualDaliUnit = message.Data1 as DaliCommunication.DaliUnit_Base;
                DaliCommunication.DaliItem daliItemToSelect = message.Data2 as DaliCommunication.DaliItem;

                // A selection request for another unit is ignored, because its item is not in the
                // container shown here.
                if ((object)actualDaliUnit == (object)this.daliUnit)
                {
                    this.baseListControl_DataItem.SelectElement = daliItemToSelect;
                }
            }
        }

        /// <summary>
        /// Returns true only for a DaliItem whose IsShowAble is set and whose port is 0 to 3 with
        /// the matching box checked: port 2 with C unchecked gives false, and port 5 matches no
        /// case and gives false. Null input or an element that fails the cast also gives false.
        /// </summary>
        public bool FilterAction(Element element)
        {
            DaliCommunication.DaliItem dataItem = null;
            if (element != null)
            {
                try
                {
                    dataItem = (DaliCommunication.DaliItem)element;
                    if (dataItem.IsShowAble)
                    {
                        switch (dataItem.port)
                        {
                            case 0:
                                if (checkBox_A.Checked) return true;
                                break;
                            case 1:
                                if (checkBox_B.Checked) return true;
                                break;
                            case 2:
                                if (checkBox_C.Checked) return true;
                                break;
                            case 3:
                                if (checkBox_D.Checked) return true;
                                break;
                        }
                    }
                }
                catch { }
            }

            return false;
        }

        /// <summary>
        /// Spy On, Spy Signal and Spy Off each call one method on daliUnitProperties and do nothing
        /// when the unit or its properties are null.
        /// </summary>
        private void btn_SpyOn_Click(object sender, System.EventArgs e)
        {
            if (this.daliUnit != null)
            {
                if (this.daliUnit.daliUnitProperties != null)
                {
                    this.daliUnit.daliUnitProperties.SpyOn();
                }
            }
        }

        /// <summary>
        /// Same null checks as Spy On; only the called method differs.
        /// </summary>
        private void btn_SpyOnlySignal_Click(object sender, System.EventArgs e)
        {
            if (this.daliUnit != null)
            {
                if (this.daliUnit.daliUnitProperties != null)
                {
                    this.daliUnit.daliUnitProperties.SpyOnlySignal();
                }
            }
        }

        /// <summary>
        /// Same null checks as Spy On; only the called method differs.
        /// </summary>
        private void btn_SpyOff_Click(object sender, System.EventArgs e)
        {
            if (this.daliUnit != null)
            {
                if (this.daliUnit.daliUnitProperties != null)
                {
                    this.daliUnit.daliUnitProperties.SpyOff();
                }
            }
        }

        /// <summary>
        /// Empties the item list first, then sends a ResetTimer event to port 0 only; without a
        /// port 0 the list is still cleared but no event is sent.
        /// </summary>
        private void btn_ResetTime_Click(object sender, System.EventArgs e)
        {
            if (this.daliUnit != null)
            {
                this.daliUnit.daliItemContainer.ClearContainer();
                // Reset zeit

                // Send DaliEvent to Port 0
                DaliCommunication.DaliPort daliPort = (DaliCommunication.DaliPort)(this.daliUnit.daliPortContainer.GetElement((byte)0));
                if (daliPort != null)
                {
                    DaliCommunication.DaliEvent daliEvent =
                        new DaliCommunication.DaliEvent(DaliCommunication.TypeDaliEventType.ResetTimer);
                    daliPort.SendDaliEvent(daliEvent, null);
                }
            }
        }

        /// <summary>
        /// 0 or 1 hides the whole channel group; 2 to 4 show the first that many boxes. Any value
        /// above 4 changes nothing, and hiding a box keeps its Checked state, which FilterAction
        /// and btn_ResetCommunikation_Click still read.
        /// </summary>
        public void SetPortCount(byte count)
        {
            switch (count)
            {
                case 0:
                case 1:
                    this.groupBox_Channel.Visible = false;
                    break;
                case 2:
                    this.groupBox_Channel.Visible = true;
                    this.checkBox_A.Visible = true;
                    this.checkBox_B.Visible = true;
                    this.checkBox_C.Visible = false;
                    this.checkBox_D.Visible = false;
                    break;
                case 3:
                    this.groupBox_Channel.Visible = true;
                    this.checkBox_A.Visible = true;
                    this.checkBox_B.Visible = true;
                    this.checkBox_C.Visible = true;
                    this.checkBox_D.Visible = false;
                    break;
                case 4:
                    this.groupBox_Channel.Visible = true;
                    this.checkBox_A.Visible = true;
                    this.checkBox_B.Visible = true;
                    this.checkBox_C.Visible = true;
                    this.checkBox_D.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Compared by reference, so passing the unit already shown returns at once without
        /// refreshing anything.
        /// </summary>
        public override void SetDaliUnit(DaliCommunication.DaliUnit_Base daliUnit)
        {
            try
            {
                if ((object)this.daliUnit != (object)daliUnit)
                {

                    this.daliUnit = daliUnit;

                    if (daliUnit == null)
                    {
                        // With no unit the list, port boxes, options, listener and record box are
                        // all reset together.
                        this.baseListControl_DataItem.SetContainer(null);
                        SetPortCount(0);
                        this.TabText = "Spy - No Connection xx";
                        this.optionControlHelper.SetOptionData(null);
                        this.messageListener.Disconnect();

                        this.checkBox_RecordEnabled.Checked = false;
                    }
                    else
                    {
                        this.baseListControl_DataItem.SetContainer(daliUnit.daliItemContainer);

                        // A unit without a port container is treated as zero ports, which hides
                        // the channel group.
                        if (daliUnit.daliPortContainer != null) SetPortCount((byte)daliUnit.daliPortContainer.Count);
                        else SetPortCount(0);

                        // Without a title or title text the tab keeps its previous text, which may
                        // name the unit shown before.
                        if ((daliUnit.titel != null) && (daliUnit.titel.Text != null))
                        {
                            try
                            {
                                this.TabText = "Spy - " + daliUnit.Name + " [" + daliUnit.titel + "]";
                            }
                            catch { }
                        }

                        this.optionControlHelper.SetOptionData(daliUnit.optionData);
                        this.messageListener.SingleConnect(daliUnit.daliItemContainer);

                        // Brings the record box to the container's current value; later changes
                        // arrive through DoChangeMessageEventHandler.
                        this.checkBox_RecordEnabled.Checked = daliUnit.daliItemContainer.recordEnabled.Wert;
                    }

                    // Runs for both branches so the log label always describes the new unit.
                    this.UpdateSpyFileInfo();
                }
            }
            catch { }
        }

        /// <summary>
        /// The flag is not read here; the list is only redrawn.
        /// </summary>
        public void UpdateOptionStartWithOne(bool startWithOne)
        {
            try
            {
                this.baseListControl_DataItem.UpdateList();
            }
            catch { }
        }

        /// <summary>
        /// Only a ChangeValue named "recordEnabled" is handled, and the new value is read from the
        /// current unit's container, not from the message.
        /// </summary>
        public void DoChangeMessageEventHandler(ChangeMessage message)
        {
            try
            {
                TypeMessage messageType = message.type;
                switch (messageType)
                {
                    case TypeMessage.ChangeValue:
                        if (message.name == "recordEnabled")
                        {
                            this.checkBox_RecordEnabled.Checked = this.daliUnit.daliItemContainer.recordEnabled.Wert;
                        }
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes the box state into the container through ValidWert; without a unit the click has
        /// no effect on the data.
        /// </summary>
        private void checkBox_RecordEnabled_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.daliUnit != null)
                {
                    this.daliUnit.daliItemContainer.recordEnabled.ValidWert = this.checkBox_RecordEnabled.Checked;
                }
            }
            catch { }
        }

        /// <summary>
        /// Shared by the four channel boxes; redrawing makes FilterAction run again with the new
        /// box states.
        /// </summary>
        private void checkBox_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.baseListControl_DataItem.UpdateList();
            }
            catch { }
        }

        /// <summary>
        /// Toggles the log writer, creating it on first use. When closed, it tries spyFolder; an
        /// empty path opens a dialog. If a path exists but opening fails, the dialog is shown once
        /// more and opening is retried a single time. The label is refreshed in every case.
        /// </summary>
        private void labelControl_LogFile_Click(object sender, System.EventArgs e)
        {
            try
            {
                // open or close file
                if (this.daliUnit != null)
                {
                    if (this.daliUnit.daliPortContainer.daliEventLogFileWriter == null)
                    {
                        this.daliUnit.daliPortContainer.daliEventLogFileWriter = new DaliCommunication.DaliEventLogFileWriter();
                    }
                    if (this.daliUnit.daliPortContainer.daliEventLogFileWriter.Open)
                    {
                        this.daliUnit.daliPortContainer.daliEventLogFileWriter.Open = false;
                    }
                    else
                    {
                        // Try to open with standard path
                        this.daliUnit.daliPortContainer.daliEventLogFileWriter.Path = this.spyFolder;
                        if (this.daliUnit.daliPortContainer.daliEventLogFileWriter.Path.Length == 0)
                        {
                            // Open only if we have no path --> User has to select a path
                            this.daliUnit.daliPortContainer.daliEventLogFileWriter.OpenPathDialog();
                        }

                        if (this.daliUnit.daliPortContainer.daliEventLogFileWriter.Path.Length > 0)
                        {
                            this.daliUnit.daliPortContainer.daliEventLogFileWriter.Open = true;

                            if (!this.daliUnit.daliPortContainer.daliEventLogFileWriter.Open)
                            {
                                this.daliUnit.daliPortContainer.daliEventLogFileWriter.OpenPathDialog();
                                if (this.daliUnit.daliPortContainer.daliEventLogFileWriter.Path.Length > 0)
                                {
                                    this.daliUnit.daliPortContainer.daliEventLogFileWriter.Open = true;
                                }
                            }
                        }
                    }
                }
                this.UpdateSpyFileInfo();
            }
            catch { }
        }

        /// <summary>
        /// Three texts: the file name while the writer is open, "Off" when the unit has ports but
        /// no open writer, and "No DALI Log-File" without a unit or port container.
        /// </summary>
        private void UpdateSpyFileInfo()
        {
            try
            {
                if ((this.daliUnit != null) &&
                    (this.daliUnit.daliPortContainer != null))
                {
                    if ((this.daliUnit.daliPortContainer.daliEventLogFileWriter != null) &&
                        (this.daliUnit.daliPortContainer.daliEventLogFileWriter.Open))
                    {
                        this.labelControl_LogFile.Text = "DALI Log-File: " + this.daliUnit.daliPortContainer.daliEventLogFileWriter.FileName;
                    }
                    else
                    {
                        this.labelControl_LogFile.Text = "DALI Log-File: Off";
                    }
                }
                else
                {
                    this.labelControl_LogFile.Text = "No DALI Log-File";
                }
            }
            catch { }
        }

        /// <summary>
        /// Calls AbortSequence on each port 0 to 3 whose box is checked, including boxes hidden by
        /// SetPortCount; missing ports are skipped.
        /// </summary>
        private void btn_ResetCommunikation_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.daliUnit != null)
                {
                    DaliCommunication.DaliPort daliPort;
                    if (this.checkBox_A.Checked)
                    {
                        daliPort = (DaliCommunication.DaliPort)(this.daliUnit.daliPortContainer.GetElement((byte)0));
                        if (daliPort != null)
                        {
                            daliPort.AbortSequence();
                        }
                    }
                    if (this.checkBox_B.Checked)
                    {
                        daliPort = (DaliCommunication.DaliPort)(this.daliUnit.daliPortContainer.GetElement((byte)1));
                        if (daliPort != null)
                        {
                            daliPort.AbortSequence();
                        }
                    }
                    if (this.checkBox_C.Checked)
                    {
                        daliPort = (DaliCommunication.DaliPort)(this.daliUnit.daliPortContainer.GetElement((byte)2));
                        if (daliPort != null)
                        {
                            daliPort.AbortSequence();
                        }
                    }
                    if (this.checkBox_D.Checked)
                    {
                        daliPort = (DaliCommunication.DaliPort)(this.daliUnit.daliPortContainer.GetElement((byte)3));
                        if (daliPort != null)
                        {
                            daliPort.AbortSequence();
                        }
                    }
                }
            }
            catch { }
        }

        private void btn_OpenDataItemDiscriptorListDialog_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch { }
        }

        /// <summary>
        /// Replaces the designer texts with looked-up strings in this order; if one lookup throws,
        /// the remaining controls keep their designer text.
        /// </summary>
        private void Panel_DaliSpy_Load(object sender, System.EventArgs e)
        {
            try
            {
                btn_SpyOn.Text = Resource.GetString("IDS_SpyOn");
                btn_SpyOff.Text = Resource.GetString("IDS_SpyOff");
                btn_SpyOnlySignal.Text = Resource.GetString("IDS_SpyOnlyCoupler");
                label_Channel.Text = Resource.GetString("IDS_Channel");
            }
            catch { }

        }
    }
}
