/*
 * Collects one or more units of a kind chosen by the caller, lets the user name each one, and adds
 * them to the shared data model when OK is pressed. The constructor builds a fixed pool of slot
 * records (diUnit) and matching row controls (addUnitControl). Load fills the unit combo according
 * to unitType, and choosing a combo entry refills the slots and redraws the rows. The spinner,
 * shown for every kind except couplers, sets how many leading slots are in use; a coupler entry
 * takes its count from the device description instead. DisplayDevices shows the first
 * currentDeviceCnt rows and generates missing names, and button_OK_Click checks the names, builds
 * a Unit per visible slot and closes with DialogResult.OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text;
using System.Management;

using Microsoft.SqlServer.Server;

using SYROVIO.LMS.Localization;

using Common;

namespace Professional.Forms
{
    public partial class frmUnitAdd : Form
    {
        /// <summary>
        /// Size of both pools and the spinner's upper bound; every per-slot loop runs to this bound
        /// and skips slots at or beyond currentDeviceCnt.
        /// </summary>
        private Int32 maxDeviceCnt = 32;
        /// <summary>
        /// Number of leading slots that are shown and turned into units. Load sets it to 0 for
        /// couplers and 1 otherwise, the spinner overwrites it, and a coupler selection sets it to
        /// the device's unit count.
        /// </summary>
        private Int32 currentDeviceCnt = 4;
        /// <summary>
        /// Set by the caller before the dialog is shown. Load uses it to choose which combo entries
        /// to offer, and on OK any kind other than Couplers gives each unit its own serial.
        /// </summary>
        public DataType unitType = DataType.Couplers;
        /// <summary>
        /// Backing list bound to comboBox_units in Load; each entry pairs a localized caption with
        /// a DataInfo whose TypeInfo is the collection kind and whose Data1 is the device GTIN for
        /// couplers or an empty string otherwise.
        /// </summary>
        private Common.Controls.BoxDataList comboDataUnitType = new Common.Controls.BoxDataList();
        /// <summary>
        /// Combo item handled most recently. It stays null until the first selection has filled the
        /// slots, and while it is null the spinner handler stores the count without redrawing.
        /// </summary>
        private object lastSelected = null;
        /// <summary>
        /// For couplers, an input GTIN that Load preselects with a case-insensitive match, and
        /// after OK the GTIN of the chosen device. Other kinds leave it unchanged.
        /// </summary>
        public string selectedUnit = string.Empty;

        /// <summary>
        /// One row control per slot, created once in the constructor and reused; DisplayDevices
        /// re-adds only the first N of them to the panel.
        /// </summary>
        List<Common.Controls.AddUnitControl> addUnitControl = new List<Common.Controls.AddUnitControl>();
        /// <summary>
        /// Per-slot data kept parallel to addUnitControl: TypeInfo is the unit type, Data1 the
        /// GTIN, Data2 a descriptionDeviceUnit or null, Data3 the name template passed to
        /// NameCreate, and Data4 the current name.
        /// </summary>
        List<Common.Global.DataInfo> diUnit = new List<Common.Global.DataInfo>();

        #region Form Events

        public frmUnitAdd()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            Common.Global.data.EventMsg += new EventHandler(ProcessEvent);
            for (int i = 0; i < maxDeviceCnt; i++)
            {
                diUnit.Add(new Common.Global.DataInfo());
                // Data4 must hold a string for DisplayDevices to draw the row, and the empty
                // string also marks the slot as needing a generated name.
                diUnit[i].Data4 = string.Empty;
            }
            Common.Controls.AddUnitControl guiControl = null;
            for (int i = 0; i < maxDeviceCnt; i++)
            {
                guiControl = new Common.Controls.AddUnitControl();
                guiControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                guiControl.BackColor = System.Drawing.Color.WhiteSmoke;
                guiControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                guiControl.Size = new System.Drawing.Size(487, 26);
                guiControl.NameControl = string.Empty;
                // Setting Parent adds the row to the panel at once; DisplayDevices later clears
                // the panel and re-adds rows in slot order.
                guiControl.Parent = flowLayoutPanel1;
                addUnitControl.Add(guiControl);
            }
            // Draws all rows once at construction; the first combo selection redraws them with the
            // real count.
            DisplayDevices(maxDeviceCnt);
        }

        /// <summary>
        /// Shows the first parDeviceCnt row controls and refreshes their labels, types and names
        /// from diUnit. Layout of both the panel and the form is suspended so rows are added
        /// without intermediate layout passes; passing 0 just empties the panel.
        /// </summary>
        private void DisplayDevices(Int32 parDeviceCnt)
        {
            Int32 i;
            Boolean isCoupler = false;
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();

            // Names given to earlier rows in this pass; NameCreate receives them, so each new name
            // is made with the preceding ones known.
            List<string> nameList = new List<string>();
            flowLayoutPanel1.Controls.Clear();
            for (i = 0; i < parDeviceCnt; i++)
            {
                flowLayoutPanel1.Controls.Add(addUnitControl[i]);
            }
            for (i = 0; i < parDeviceCnt; i++)
            {
                // Slots whose Data4 is not a string are skipped and keep whatever their row
                // already shows.
                if ((diUnit[i].Data4 != null) && (diUnit[i].Data4.GetType() == typeof(string)))
                {
                    addUnitControl[i].LabelControl = (i + 1).ToString();
                    // A name is regenerated when Unit.IsCoupler reports the slot's type as a
                    // coupler or the name is empty; other slots keep a name the user typed.
                    // Example: ballast slots 1–3 holding "A", "B", "C" and slot 4 empty get only
                    // slot 4 renamed.
                    isCoupler = (Unit.IsCoupler(diUnit[i].TypeInfo) || (((string)diUnit[i].Data4).Length == 0));
                    if (isCoupler)
                    {
                        // Data3 is the format template, such as the localized ballast caption
                        // followed by " {0}", set by the selection handler.
                        diUnit[i].Data4 = Common.Global.data.Cfg.NameCreate(diUnit[i].TypeInfo, ((string)diUnit[i].Data3), "", true, nameList);
                    }
                    nameList.Add((string)diUnit[i].Data4);
                    // The row shows the localized caption of the slot's own unit type, not of the
                    // collection kind.
                    addUnitControl[i].TypeControl = Common.Resource.GetString(Unit.GetTxtIdByType(diUnit[i].TypeInfo));
                    addUnitControl[i].NameControl = (string)diUnit[i].Data4;
                }
            }
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Handles global data messages: only DataInfo senders are considered, a handler is picked
        /// by EventType, and it is run through Invoke when called off the UI thread.
        /// </summary>
        private void ProcessEvent(object sender, EventArgs e)
        {
            // Any exception is caught and dropped, so a failure here never propagates back to the
            // raiser of EventMsg.
            try
            {
                Common.Global.DataInfo.DataInfoInvokeHandler objHandler = null;
                if ((sender != null) && (sender.GetType() == typeof(Common.Global.DataInfo)))
                {
                    Common.Global.DataInfo diInfo = (sender as Common.Global.DataInfo);
                    switch (diInfo.EventType)
                    {
                        default: break;
                    }
                    if (objHandler != null)
                    {
                        // Invoke blocks until the handler has run on the UI thread, passing it the
                        // DataInfo and the original arguments.
                        if (this.InvokeRequired) this.Invoke(new Common.Global.DataInfo.DataInfoInvokeHandler(objHandler), new object[] { diInfo, e });
                        else objHandler(diInfo, e);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Localizes captions, fills the combo according to unitType and selects an initial entry;
        /// that selection runs comboBox_units_SelectedIndexChanged, which fills the slots and draws
        /// the rows.
        /// </summary>
        private void frmUnitAdd_Load(object sender, EventArgs e)
        {
            CenterToParent();
            Common.Global.DataInfo diInfo = null;
            Common.Global.DataInfo diCurrent = null;
            // Resetting lastSelected makes sure the first selection after binding is processed
            // rather than ignored by the guard.
            lastSelected = null;
            this.Text = Common.Resource.GetString("IDS_AddUnit");
            button_OK.Text = Common.Resource.GetString("IDS_OK");
            button_Cancel.Text = Common.Resource.GetString("IDS_Cancel");
            label_Unit_Title.Text = Common.Resource.GetString("IDS_Unit");
            comboBox_units.Items.Clear();
            switch (unitType)
            {
                case DataType.Couplers:
                    numericUpDown_NumberOfBallasts.Visible = false;
                    // Couplers start with no rows; the count comes from the chosen device's unit
                    // list.
                    currentDeviceCnt = 0;
                    // Only devices marked display are offered; each entry carries its GTIN in
                    // Data1 so the selection handler can find the device again.
                    foreach(descriptionDevice deviceDesc in Common.Global.data.Descr.Devices)
                    {
                        if (deviceDesc.display)
                        {
                            diInfo = new Common.Global.DataInfo();
                            diInfo.TypeInfo = DataType.Couplers;
                            diInfo.Data1 = deviceDesc.GTIN;
                            diInfo.Data2 = null;
                            comboDataUnitType.Add(Common.Resource.GetString(deviceDesc.txtId), diInfo);
                            // Case-insensitive GTIN match; if several entries match, the last one
                            // wins.
                            if (String.Compare(deviceDesc.GTIN, this.selectedUnit, true) == 0)
                            {
                                diCurrent = diInfo;
                            }
                            
                        }
                    }
                    break;
                case DataType.Ballasts:
                    // Every non-coupler kind gets this setup: one combo entry and a spinner from 1
                    // to maxDeviceCnt starting at 1. Because lastSelected is still null, any
                    // ValueChanged raised by these assignments only stores the count.
                    currentDeviceCnt = 1;
                    numericUpDown_NumberOfBallasts.Visible = true;
                    numericUpDown_NumberOfBallasts.Minimum = 1;
                    numericUpDown_NumberOfBallasts.Maximum = (decimal)maxDeviceCnt;
                    numericUpDown_NumberOfBallasts.Value = (decimal)currentDeviceCnt;
                    diInfo = new Common.Global.DataInfo();
                    diInfo.TypeInfo = DataType.Ballasts;
                    diInfo.Data1 = string.Empty;
                    diInfo.Data2 = null;
                    comboDataUnitType.Add(Common.Resource.GetString("IDS_Ballast"), diInfo);
                    break;
                case DataType.Timers:
                    currentDeviceCnt = 1;
                    numericUpDown_NumberOfBallasts.Visible = true;
                    numericUpDown_NumberOfBallasts.Minimum = 1;
                    numericUpDown_NumberOfBallasts.Maximum = (decimal)maxDeviceCnt;
                    numericUpDown_NumberOfBallasts.Value = (decimal)currentDeviceCnt;
                    diInfo = new Common.Global.DataInfo();
                    diInfo.TypeInfo = DataType.Timers;
                    diInfo.Data1 = string.Empty;
                    diInfo.Data2 = null;
                    comboDataUnitType.Add(Common.Resource.GetString("IDS_Timer"), diInfo);
                    break;
                // Both LanInputButtons and LanInputs produce a single LanInputButtons entry, so
                // the selection handler only sees the button kind; the output pair below works the
                // same way.
                case DataType.LanInputButtons:
                case DataType.LanInputs:
                    currentDeviceCnt = 1;
                    numericUpDown_NumberOfBallasts.Visible = true;
                    numericUpDown_NumberOfBallasts.Minimum = 1;
                    numericUpDown_NumberOfBallasts.Maximum = (decimal)maxDeviceCnt;
                    numericUpDown_NumberOfBallasts.Value = (decimal)currentDeviceCnt;
                    diInfo = new Common.Global.DataInfo();
                    diInfo.TypeInfo = DataType.LanInputButtons;
                    diInfo.Data1 = string.Empty;
                    diInfo.Data2 = null;
                    comboDataUnitType.Add(Common.Resource.GetString("IDS_LanInput_Button"), diInfo);
                    break;
                case DataType.LanOutputButtons:
                case DataType.LanOutputs:
                    currentDeviceCnt = 1;
                    numericUpDown_NumberOfBallasts.Visible = true;
                    numericUpDown_NumberOfBallasts.Minimum = 1;
                    numericUpDown_NumberOfBallasts.Maximum = (decimal)maxDeviceCnt;
                    numericUpDown_NumberOfBallasts.Value = (decimal)currentDeviceCnt;
                    diInfo = new Common.Global.DataInfo();
                    diInfo.TypeInfo = DataType.LanOutputButtons;
                    diInfo.Data1 = string.Empty;
                    diInfo.Data2 = null;
                    comboDataUnitType.Add(Common.Resource.GetString("IDS_LanOutput_Button"), diInfo);
                    break;
                case DataType.KnxDevices:
                    currentDeviceCnt = 1;
                    numericUpDown_NumberOfBallasts.Visible = true;
                    numericUpDown_NumberOfBallasts.Minimum = 1;
                    numericUpDown_NumberOfBallasts.Maximum = (decimal)maxDeviceCnt;
                    numericUpDown_NumberOfBallasts.Value = (decimal)currentDeviceCnt;
                    diInfo = new Common.Global.DataInfo();
                    diInfo.TypeInfo = DataType.KnxDevices;
                    diInfo.Data1 = string.Empty;
                    diInfo.Data2 = null;
                    comboDataUnitType.Add(Common.Resource.GetString("IDS_KnxDevice"), diInfo);
                    break;
            }
            // Binding may itself raise SelectedIndexChanged; the lastSelected guard turns a repeat
            // of the same item into a no-op.
            comboBox_units.DataSource = comboDataUnitType.lst;
            comboBox_units.ValueMember = Common.Controls.BoxData.ValueMember;
            comboBox_units.DisplayMember = Common.Controls.BoxData.DisplayMember;
            // With an empty list, such as no displayable coupler devices, nothing is selected and
            // the rows drawn by the constructor stay in place. Otherwise the entry that matched
            // selectedUnit is chosen, or the first entry.
            if (comboDataUnitType.lst.Count > 0)
            {
                if (diCurrent != null)
                {
                    comboBox_units.SelectedValue = diCurrent;
                }
                else
                {
                    comboBox_units.SelectedIndex = 0;
                }
            }
            CenterToParent();
        }

        #endregion Form Events

        /// <summary>
        /// Closes with DialogResult.Cancel; no unit is added.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Rebuilds the slots for the chosen entry and redraws the rows. Non-coupler kinds reset
        /// every slot with an empty GTIN, no device unit, a localized " {0}" template and an empty
        /// name, so DisplayDevices generates fresh names; the count stays as the spinner set it.
        /// </summary>
        private void comboBox_units_SelectedIndexChanged(object sender, EventArgs e)
        {
            Common.Global.DataInfo diInfo = null;
            // The lastSelected guard prevents repeat rebuilds. The spinner handler redraws the
            // rows itself.
            if ((comboBox_units.SelectedItem != null) && (comboBox_units.SelectedItem != lastSelected))
            {
                lastSelected = comboBox_units.SelectedItem;
                if (comboBox_units.SelectedItem.GetType() == typeof(Common.Controls.BoxData))
                {
                    if (((Common.Controls.BoxData)comboBox_units.SelectedItem).Data.GetType() == typeof(Common.Global.DataInfo))
                    {
                        diInfo = (Common.Global.DataInfo)((Common.Controls.BoxData)comboBox_units.SelectedItem).Data;
                        switch (diInfo.TypeInfo)
                        {
                            // Each collection kind maps to its singular per-row type, for example
                            // Timers fills every slot with DataType.Timer.
                            case DataType.Timers:
                                for (int i = 0; i < maxDeviceCnt; i++)
                                {
                                    diUnit[i].TypeInfo = DataType.Timer;
                                    diUnit[i].Data1 = string.Empty;
                                    diUnit[i].Data2 = null;
                                    diUnit[i].Data3 = Common.Resource.GetString("IDS_Timer") + " {0}";
                                    diUnit[i].Data4 = string.Empty;
                                }
                                break;
                            case DataType.LanInputButtons:
                                for (int i = 0; i < maxDeviceCnt; i++)
                                {
                                    diUnit[i].TypeInfo = DataType.LanInputButton;
                                    diUnit[i].Data1 = string.Empty;
                                    diUnit[i].Data2 = null;
                                    diUnit[i].Data3 = Common.Resource.GetString("IDS_LanInput_Button_Short") + " {0}";
                                    diUnit[i].Data4 = string.Empty;
                                }
                                break;
                            case DataType.KnxDevices:
                                for (int i = 0; i < maxDeviceCnt; i++)
                                {
                                    diUnit[i].TypeInfo = DataType.KnxDevice;
                                    diUnit[i].Data1 = string.Empty;
                                    diUnit[i].Data2 = null;
                                    diUnit[i].Data3 = Common.Resource.GetString("IDS_KnxDevice_Short") + " {0}";
                                    diUnit[i].Data4 = string.Empty;
                                }
                                break;
                            case DataType.LanOutputButtons:
                                for (int i = 0; i < maxDeviceCnt; i++)
                                {
                                    diUnit[i].TypeInfo = DataType.LanOutputButton;
                                    diUnit[i].Data1 = string.Empty;
                                    diUnit[i].Data2 = null;
                                    diUnit[i].Data3 = Common.Resource.GetString("IDS_LanOutput_Button") + " {0}";
                                    diUnit[i].Data4 = string.Empty;
                                }
                                break;
                            case DataType.Ballasts:
                                for (int i = 0; i < maxDeviceCnt; i++)
                                {
                                    diUnit[i].TypeInfo = DataType.Ballast;
                                    diUnit[i].Data1 = string.Empty;
                                    diUnit[i].Data2 = null;
                                    diUnit[i].Data3 = Common.Resource.GetString("IDS_Ballast") + " {0}";
                                    diUnit[i].Data4 = string.Empty;
                                }
                                break;
                            case DataType.Couplers:
                                // A coupler entry is matched to its device by exact GTIN, and one
                                // slot is filled per unit in the device's list, with the device
                                // unit kept in Data2 for channel and index on OK.
                                foreach (descriptionDevice deviceDesc in Common.Global.data.Descr.Devices)
                                {
                                    if (deviceDesc.GTIN == (string)diInfo.Data1)
                                    {
                                        currentDeviceCnt = deviceDesc.Units.Count;
                                        descriptionUnit desc;
                                        for (int i = 0; i < deviceDesc.Units.Count; i++)
                                        {
                                            desc = Common.Global.data.Descr.GetUnitDesc(deviceDesc.Units[i].unitType);
                                            // A unit whose description is missing leaves that
                                            // slot's previous contents in place, though it still
                                            // counts toward currentDeviceCnt.
                                            if (desc != null)
                                            {
                                                diUnit[i].TypeInfo = desc.unitType;
                                                diUnit[i].Data1 = deviceDesc.GTIN;
                                                diUnit[i].Data2 = deviceDesc.Units[i];
                                                diUnit[i].Data3 = deviceDesc.Units[i].GetFormatDescription("", "", desc.unitType);
                                                diUnit[i].Data4 = string.Empty;
                                            }
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
                // The first call empties the panel; the second re-adds and renames the first
                // currentDeviceCnt rows.
                DisplayDevices(0);
                DisplayDevices(currentDeviceCnt);
            }
        }

        /// <summary>
        /// Validates the names, then creates one Unit per visible slot. Each validation loop stops
        /// at the first error, so only one message is shown.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            Int32 i;
            Int32 j;
            Unit unit;
            string errMsg = string.Empty;
            for (i = 0; (i < maxDeviceCnt) && (errMsg.Length == 0); i++)
            {
                if (i < currentDeviceCnt)
                {
                    string name = addUnitControl[i].NameControl;
                    // NameCheck may rewrite the name through ref; the adjusted value is stored
                    // back so the duplicate check and the new unit both use it.
                    errMsg = Common.Global.data.Cfg.NameCheck(ref name, DataType.Units);
                    diUnit[i].Data4 = name;
                }
            }
            // Pairwise duplicate check among visible slots, ignoring case. The first pair found
            // has the smaller index first: if rows 2 and 5 both read "Lamp", the message names (2)
            // and (5).
            for (i = 0; (i < maxDeviceCnt) && (errMsg.Length == 0); i++)
            {
                if (i < currentDeviceCnt)
                {
                    for (j = 0; (j < maxDeviceCnt) && (errMsg.Length == 0); j++)
                    {
                        if ((j < currentDeviceCnt) && (i != j))
                        {
                            if (String.Compare((string)diUnit[i].Data4, (string)diUnit[j].Data4, true) == 0)
                            {
                                errMsg = "Same name of unit (" + (i+1).ToString() + ") and (" + (j+1).ToString() + ")";
                            }
                        }
                    }
                }
            }
            if (errMsg.Length > 0)
            {
                Common.Controls.MessageBoxOnTop.Show(errMsg);
            }
            else
            {
                // For couplers this single GUID is kept for every unit, so all units of one device
                // share a serial; other kinds replace it per unit below.
                string serial = System.Guid.NewGuid().ToString();
                Common.Global.DataInfo diInfo = null;
                if (comboBox_units.SelectedItem.GetType() == typeof(Common.Controls.BoxData))
                {
                    if (((Common.Controls.BoxData)comboBox_units.SelectedItem).Data.GetType() == typeof(Common.Global.DataInfo))
                    {
                        diInfo = (Common.Global.DataInfo)((Common.Controls.BoxData)comboBox_units.SelectedItem).Data;
                        if (diInfo.TypeInfo == DataType.Couplers)
                        {
                            // Records the chosen device's GTIN so the caller can read it back
                            // after OK.
                            this.selectedUnit = (string)diInfo.Data1;
                        }
                    }
                }
                for (i = 0; i < maxDeviceCnt; i++)
                {
                    if (i < currentDeviceCnt)
                    {
                        unit = new Unit();
                        if (unitType != DataType.Couplers)
                        {
                            serial = System.Guid.NewGuid().ToString();
                        }
                        // New units start with the invalid address and port constants and a
                        // randomAddress of "0".
                        unit.Address = Common.Const.Address_Invalid;
                        unit.Port = Common.Const.Port_Invalid;
                        unit.Name = (string)diUnit[i].Data4;
                        unit.type = diUnit[i].TypeInfo;
                        unit.GTIN = (string)diUnit[i].Data1;
                        unit.serial = serial;
                        unit.randomAddress = "0";
                        // Slots without a device unit, which covers every non-coupler kind,
                        // default to channel 1 and device index 0; coupler slots take channel,
                        // device index and feature id from the description.
                        if (diUnit[i].Data2 == null)
                        {
                            unit.channel = 1;
                            unit.deviceIndex = 0;
                        }
                        else
                        {
                            descriptionDeviceUnit deviceUnit = (descriptionDeviceUnit)diUnit[i].Data2;
                            unit.channel = deviceUnit.channel;
                            unit.deviceIndex = deviceUnit.deviceIndex;
                            unit.featureId = deviceUnit.featureId;
                        }
                        // Units that Unit.IsLanInput reports as LAN inputs get the fixed version
                        // fields 2, 1 and 0.
                        if (unit.IsLanInput())
                        {
                            unit.daliVersion = 2;
                            unit.versionMajor = 1;
                            unit.versionMinor = 0;
                        }
                        Common.Global.data.UnitAdd(unit, true);
                    }
                }
                // DialogResult.OK is set only after all names passed; on an error the dialog stays
                // open for editing.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Copies the typed names into the slots before the count changes, then redraws the rows
        /// for the new count. Slots beyond the old count are emptied so they get fresh names.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < maxDeviceCnt; i++)
            {
                // Example: going from 3 to 5 keeps the typed names of rows 1–3 and clears slots 4
                // and 5, which DisplayDevices then names; going from 5 to 3 still copies rows 1–5,
                // but only three are shown.
                diUnit[i].Data4 = (i < currentDeviceCnt) ? addUnitControl[i].NameControl : string.Empty;
            }
            currentDeviceCnt = (Int32)numericUpDown_NumberOfBallasts.Value;
            // During Load lastSelected is null, so only the count is stored and the first combo
            // selection draws the rows.
            if (lastSelected != null)
            {
                DisplayDevices(0);
                DisplayDevices(currentDeviceCnt);
            }
        }
    }
}
