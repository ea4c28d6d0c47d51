/*
 * Provides a tab page where the user picks a firmware file, sees its details checked against the
 * connected unit, and starts and follows the firmware update. On load the adapter's firmware data
 * is reset, the view is refreshed, and the page removes itself unless the unit is online and its
 * XmlName is in the device list. Browse hands the chosen file to the adapter, which reads and
 * validates it; RefreshUpdateData then reads the adapter's state to fill the detail boxes and to
 * show or enable the buttons. The Update button logs the start and calls FirmwareUpdateStart with
 * DlgUpdateWrite as its callback. The adapter reports each step through DlgUpdateWrite, which
 * moves it to the UI thread, where DlgUpdateWriteInvoke writes text and progress and refreshes the
 * view. The spy value is backed up when the update starts and written back on error or finish.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Common.Controls
{
    /// <summary>
    /// Page for updating the firmware of a dali unit
    /// </summary>
    public class AboutPage_FirmwareUpdate : AboutPage_Base
    {
        /// <summary>
        /// Password passed to FirmwareUpdateStart. It is set from outside through
        /// ControllerPassword and replaced by what the user types when the adapter reports
        /// PasswordRequired.
        /// </summary>
        private string controllerPassword = String.Empty;
        /// <summary>
        /// Starting folder of the Browse dialog. It is replaced by the folder of each chosen file,
        /// but only when a unit with an adapter is set.
        /// </summary>
        private string directoryOfwUpdate = String.Empty;
        private string directoryOfwu = String.Empty;
        private bool writeUpdateInfo = false;
        private string directoryBinUpdate = String.Empty;
        /// <summary>
        /// XmlName values for which the page is kept. With an empty list, Load always removes the
        /// page.
        /// </summary>
        private List<string> deviceList = new List<string>();
        private string fileUpdate = String.Empty;
        /// <summary>
        /// Holds the unit's spy value taken by SetSpy(true) at the Start step, so that
        /// SetSpy(false) can write it back on Error or Finished.
        /// </summary>
        private ValidByte spyMode = new ValidByte();
        /// <summary>
        /// Counts passwords the user confirmed in the dialog. It is only ever incremented, so the
        /// limit of three applies over the life of the page and not per update.
        /// </summary>
        private int passwordRetryCount = 0;
        /// <summary>
        /// Cleared when the user confirms an update and never set back to true here. From then on
        /// RefreshUpdateData keeps Browse and Update disabled.
        /// </summary>
        private bool firmwareUpdateToDo = true;

        private string GTIN = string.Empty;

        private string serial = string.Empty;

        /// <summary>
        /// Set the controller password. 
        /// </summary>
        public string ControllerPassword
        {
            set
            {
                this.controllerPassword = value;
            }
        }

        /// <summary>
        /// Last update directory
        /// </summary>
        public string DirectoryOfwUpdate
        {
            get { return this.directoryOfwUpdate; }
            set { this.directoryOfwUpdate = value; }
        }

        /// <summary>
        /// Directory of last updated file (*.ofwu)
        /// </summary>
        public string DirectoryOfwu
        {
            get { return this.directoryOfwu; }
            set { this.directoryOfwu = value; }
        }

        /// <summary>
        /// Flag for writing update info after a successful update
        /// </summary>
        public bool WriteUpdateInfo
        {
            get { return this.writeUpdateInfo; }
            set { this.writeUpdateInfo = value; }
        }

        /// <summary>
        /// Bin image directory
        /// </summary>
        public string DirectoryBinUpdate
        {
            get { return this.directoryBinUpdate; }
            set { this.directoryBinUpdate = value; }
        }

        /// <summary>
        /// Add a valid xml name of a device, which can be updateted
        /// </summary>
        /// <param name="parDevice"></param>
        public void AddFirmwareUpdateDevice(string parDevice)
        {
            // Ignores duplicate names. Any exception is swallowed.
            try
            {
                if (!this.deviceList.Contains(parDevice))
                {
                    this.deviceList.Add(parDevice);
                }
            }
            catch { ; }
        }

        /// <summary>
        /// Unit whose adapter reads the file and performs the update. Most methods do nothing when
        /// it or its adapter is null.
        /// </summary>
        private DaliCommunication.DaliUnit_Base daliUnitFirmwareUpdate = null;
        /// <summary>
        /// Setter
        /// </summary>
        public DaliCommunication.DaliUnit_Base DaliUnitFirmwareUpdate
        {
            set
            {
                this.daliUnitFirmwareUpdate = value;
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public AboutPage_FirmwareUpdate()
        {
            // Exceptions from building the controls are swallowed.
            try
            {
                InitializeComponent();
            }
            catch { }
        }

        /// <summary>
        /// Form load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AboutPage_FirmwareUpdate_Load(object sender, EventArgs e)
        {
            try
            {
                bool show = false;
                if (this.daliUnitFirmwareUpdate != null &&
                    this.daliUnitFirmwareUpdate.adapter != null)
                {
                    // Runs before the first RefreshUpdateData, which reads its file details and
                    // validity from this adapter data.
                    this.daliUnitFirmwareUpdate.adapter.FirmwareDataReset();
                }

                this.RefreshUpdateData();
                // The page is kept only when all three conditions hold: the list is not empty, the
                // unit is online, and its XmlName is listed. For example, with the list {"A","B"}
                // and an online unit named "B", show becomes true. With an offline unit, the page
                // is removed.
                if (this.deviceList.Count > 0)
                {
                    if (this.daliUnitFirmwareUpdate != null &&
                        this.daliUnitFirmwareUpdate.IsOnline())
                    {
                        show = this.deviceList.Contains(this.daliUnitFirmwareUpdate.XmlName);
                    }
                }
                if (!show)
                {
                    this.RemovePage();
                }

                // The texts are set even after RemovePage has been called.
                this.Text = GetTabText();
                this.button_UpdateBrowse.Text = Resource.GetString("IDS_Browse");
                this.Label_UpdateVersion.Text = Resource.GetString("IDS_Version");
                this.label_UpdateDate.Text = Resource.GetString("IDS_Date");
                this.label_UpdateHardware.Text = Resource.GetString("IDS_Hardware");
                this.label_UpdateProduct.Text = Resource.GetString("IDS_Product");
                this.label_UpdateSize.Text = Resource.GetString("IDS_SizeBytes");
                this.button_Update.Text = Resource.GetString("IDS_Update");
            }
            catch { ; }
        }

        /// <summary>
        /// Get title name of this page
        /// </summary>
        /// <returns></returns>
        public override string GetTabText()
        {
           return Resource.GetString("IDS_FirmwareUpdate");
        }

        /// <summary>
        /// call select file for update
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Browse_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = Resource.GetString("IDS_UpdateFile_Open");
                dlg.Filter = Resource.GetString("IDS_Filter_FirmwareUpdate");
                dlg.DefaultExt = "ofw";
                // Opens in the folder remembered from the last valid selection with a unit set.
                dlg.InitialDirectory = this.directoryOfwUpdate;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Without a unit and adapter, the chosen file is dropped and the folder is not
                    // remembered.
                    if (this.daliUnitFirmwareUpdate != null &&
                        this.daliUnitFirmwareUpdate.adapter != null)
                    {
                        this.directoryOfwUpdate = System.IO.Path.GetDirectoryName(dlg.FileName);

                        try
                        {
                            // The adapter reads the file, given the unit's product and hardware
                            // ids converted to the firmware enums. Only a true result records the
                            // file name and shows it in the box.
                            if (this.daliUnitFirmwareUpdate.adapter.FirmwareUpdateFileRead(dlg.FileName,
                                                                                          (DaliCommunication.Adapter.Firmware.Product)daliUnitFirmwareUpdate.daliUnitProperties.productId.Wert,
                                                                                          (DaliCommunication.Adapter.Firmware.Hardware)daliUnitFirmwareUpdate.daliUnitProperties.hardwareId.Wert))
                            {
                                this.fileUpdate = dlg.FileName;
                                this.textBox_UpdateFilename.Text = dlg.FileName;
                            }
                            else
                            {
                                string text = dlg.FileName + " " + Resource.GetString("IDS_E_NotValidUpdateFile");
                                this.textOutControl_Update.TextOut(text);
                            }
                        }
                        catch
                        {
                            // An exception while reading gives the same message as a false result.
                            string text = dlg.FileName + " " + Resource.GetString("IDS_E_NotValidUpdateFile");
                            this.textOutControl_Update.TextOut(text);
                        }
                    }
                }
            }
            catch { ; }
            finally
            {
                // Runs in every case, including a cancelled dialog or an error, so the view always
                // matches the adapter's current file state.
                this.RefreshUpdateData();
            }
        }

        /// <summary>
        /// Refersh the form data
        /// </summary>
        public void RefreshUpdateData()
        {
            // Callers may be on a worker thread, such as the adapter's update callback. Invoke
            // blocks until the UI thread has run the refresh.
            if (this.InvokeRequired)
            {
                try
                {
                    TypeDlgFirmwareUpdateData del = new TypeDlgFirmwareUpdateData(DlgRefreshUpdateData);
                    this.Invoke(del, null);
                }
                catch { ; }
            }
            else
            {
                this.DlgRefreshUpdateData();
            }
        }
        /// <summary>
        /// Parameterless delegate used to marshal DlgRefreshUpdateData through Invoke.
        /// </summary>
        private delegate void TypeDlgFirmwareUpdateData();
        private void DlgRefreshUpdateData()
        {
            try
            {
                // correct shows the file details, update shows the Update button and the progress
                // bar, and send enables both buttons. checkHW is always true here.
                bool correct = false;
                bool update = false;
                bool send = false;
                bool checkHW = true;
                if (this.daliUnitFirmwareUpdate != null && this.daliUnitFirmwareUpdate.adapter != null)
                {
                    // Without a valid file, correct and update stay false, so the details, the
                    // Update button and the progress bar are hidden.
                    if (this.daliUnitFirmwareUpdate.adapter.FirmwareUpdateFileIsValid())
                    {
                        correct = true;
                        update = true;
                        textBox_UpdateVersion.Text = this.daliUnitFirmwareUpdate.adapter.FirmwareUpdateVersion;
                        textBox_UpdateDate.Text = this.daliUnitFirmwareUpdate.adapter.FirmwareUpdateDate;
                        textBox_UpdateHardware.Text = DaliCommunication.Adapter.Firmware.GetNameHW(this.daliUnitFirmwareUpdate.adapter.FirmwareUpdateHW);
                        textBox_UpdateProduct.Text = DaliCommunication.Adapter.Firmware.GetNameProduct(this.daliUnitFirmwareUpdate.adapter.FirmwareUpdateProduct);
                        textBox_UpdateSize.Text = this.daliUnitFirmwareUpdate.adapter.FirmwareUpdateSize.ToString();

                        if (checkHW)
                        {
                            // The hardware check runs only for an online unit. For an offline
                            // unit, a valid file keeps update true.
                            if (this.daliUnitFirmwareUpdate != null && this.daliUnitFirmwareUpdate.IsOnline())
                            {
                                // Ids that are not valid block the update, just as a mismatch
                                // does. For example, a file for hardware 5 and a unit with
                                // hardwareId.Wert 7 sets update to false. The details still show,
                                // but the Update button is hidden.
                                if (!this.daliUnitFirmwareUpdate.daliUnitProperties.hardwareId.Valid ||
                                    !this.daliUnitFirmwareUpdate.daliUnitProperties.productId.Valid)
                                {
                                    update = false;
                                }
                                else
                                {
                                    if (((int)this.daliUnitFirmwareUpdate.adapter.FirmwareUpdateHW != this.daliUnitFirmwareUpdate.daliUnitProperties.hardwareId.Wert) ||
                                        ((int)this.daliUnitFirmwareUpdate.adapter.FirmwareUpdateProduct != this.daliUnitFirmwareUpdate.daliUnitProperties.productId.Wert))
                                    {
                                        update = false;
                                    }
                                }
                                if (!update)
                                {
                                    // The message is written on each refresh in which the check
                                    // fails.
                                    this.textOutControl_Update.TextOut(Resource.GetString("IDS_FirmwareWrongHardware"));
                                }
                            }
                        }
                    }
                    // Buttons are enabled only when the adapter's send mode is None and no update
                    // has been started from this page. This line runs even without a valid file,
                    // so Browse can then still be used.
                    send = (this.daliUnitFirmwareUpdate.adapter.FirmwareUpdateSendMode == DaliCommunication.Adapter.Firmware.UpdaterSendMode.None);
                    send &= this.firmwareUpdateToDo;
                    this.textOutControl_Update.Visible = true;
                    this.Label_UpdateVersion.Visible = correct;
                    this.textBox_UpdateVersion.Visible = correct;
                    this.label_UpdateDate.Visible = correct;
                    this.textBox_UpdateDate.Visible = correct;
                    this.label_UpdateHardware.Visible = correct;
                    this.textBox_UpdateHardware.Visible = correct;
                    this.label_UpdateProduct.Visible = correct;
                    this.textBox_UpdateProduct.Visible = correct;
                    this.label_UpdateSize.Visible = correct;
                    this.textBox_UpdateSize.Visible = correct;
                    this.button_UpdateBrowse.Visible = true;
                    this.button_UpdateBrowse.Enabled = send;
                    // The Update button is only visible when the file is valid and matches the
                    // unit. Its enabled state follows send, like Browse.
                    this.button_Update.Visible = update;
                    this.button_Update.Enabled = send;
                    this.progressBar_Update.Visible = update;
                }
            }
            catch { ; }
        }

        /// <summary>
        /// Dialog for update firmware
        /// </summary>
        /// <param name="parUpdateStep"></param>
        /// <param name="parData"></param>
        /// <param name="parTxt"></param>
        public void DlgUpdateWriteInvoke(DaliCommunication.Adapter.Adapter_Base.UpdateStep parUpdateStep, int parData, string parTxt)
        {
            // Handles one update step on the UI thread; DlgUpdateWrite routes steps here. After
            // any step, RefreshUpdateData updates the buttons, unless an exception skips it.
            try
            {
                switch (parUpdateStep)
                {
                    case DaliCommunication.Adapter.Adapter_Base.UpdateStep.PasswordRequired:
                        Common.Forms.PasswordForm dlg = new Common.Forms.PasswordForm();
                        dlg.PwdMode = Common.Forms.PasswordForm.pwMode.Enter;

                        // Each confirmed password restarts the update with the same callback. When
                        // the dialog is cancelled, or when a fourth password is requested, an
                        // Error step is reported instead. For example, with passwordRetryCount at
                        // 3 the dialog is not shown.
                        if (this.passwordRetryCount < 3)
                        {
                            if (dlg.ShowDialog(this) == DialogResult.OK)
                            {
                                this.controllerPassword = dlg.Password;
                                this.passwordRetryCount++;
                                this.daliUnitFirmwareUpdate.adapter.FirmwareUpdateStart(DlgUpdateWrite,
                                                                                        this.controllerPassword);
                            }
                            else
                            {
                                // Goes through DlgUpdateWrite, which on the UI thread calls this
                                // method again with Error. That nested call restores the spy value
                                // and refreshes before this call refreshes too.
                                this.DlgUpdateWrite(DaliCommunication.Adapter.Adapter_Base.UpdateStep.Error,
                                                    0,
                                                    Resource.GetString("IDS_PasswordControllerInvalid"));
                            }

                        }
                        else
                        {
                            this.DlgUpdateWrite(DaliCommunication.Adapter.Adapter_Base.UpdateStep.Error,
                                                0,
                                                Resource.GetString("IDS_PasswordControllerInvalid"));
                        }

                        break;

                    case DaliCommunication.Adapter.Adapter_Base.UpdateStep.Text:
                        this.textOutControl_Update.TextOut(parTxt);
                        break;

                    case DaliCommunication.Adapter.Adapter_Base.UpdateStep.StopController:
                        this.textOutControl_Update.TextOut(Resource.GetString("IDS_ControllerStop"));
                        break;

                    case DaliCommunication.Adapter.Adapter_Base.UpdateStep.ResetCount:
                        this.textOutControl_Update.TextOut(Resource.GetString("IDS_ResetDevice"));
                        // The count steps set the maximum that the following ResetStep and
                        // SendStep values are measured against.
                        this.progressBar_Update.Maximum = parData;
                        break;

                    case DaliCommunication.Adapter.Adapter_Base.UpdateStep.SendCount:
                        this.progressBar_Update.Maximum = parData;
                        break;

                    case DaliCommunication.Adapter.Adapter_Base.UpdateStep.Disconnect:
                        break;

                    case DaliCommunication.Adapter.Adapter_Base.UpdateStep.ResetStep:
                        // Unlike DlgSetProgressBar, there is no range check here. A value outside
                        // Minimum to Maximum makes the ProgressBar throw, and the outer catch then
                        // also skips RefreshUpdateData.
                        this.progressBar_Update.Value = parData;
                        break;

                    case DaliCommunication.Adapter.Adapter_Base.UpdateStep.SendStep:
                        this.progressBar_Update.Value = parData;
                        break;

                    case DaliCommunication.Adapter.Adapter_Base.UpdateStep.Error:
                        this.textOutControl_Update.TextOut(Resource.GetString("IDS_Error") + ": " + parTxt);
                        // Writes back the spy value saved at Start.
                        this.SetSpy(false);
                        break;

                    case DaliCommunication.Adapter.Adapter_Base.UpdateStep.Checksum:
                        this.textOutControl_Update.TextOut(Resource.GetString("IDS_CompareChecksum"));
                        break;

                    case DaliCommunication.Adapter.Adapter_Base.UpdateStep.SwitchOffDaliPort:
                        this.textOutControl_Update.TextOut(Resource.GetString("IDS_SwitchedOffDaliPorts"));
                        break;

                    case DaliCommunication.Adapter.Adapter_Base.UpdateStep.ChecksumOK:
                        this.textOutControl_Update.TextOut(Resource.GetString("IDS_ChecksumOk"));
                        this.textOutControl_Update.TextOut(Resource.GetString("IDS_StartUpdate"));
                        this.textOutControl_Update.TextOut(Resource.GetString("IDS_DoNotUnplug"));
                        break;

                    case DaliCommunication.Adapter.Adapter_Base.UpdateStep.Start:
                        // Backs up the spy value before the update changes anything, then clears
                        // the output and the progress for the new run.
                        this.SetSpy(true);
                        // Remember the GTIN and serial number
                        if ((daliUnitFirmwareUpdate != null) && (daliUnitFirmwareUpdate.daliUnitProperties != null))
                        {
                            GTIN = daliUnitFirmwareUpdate.daliUnitProperties.gtin.Text;
                            serial = daliUnitFirmwareUpdate.daliUnitProperties.serialNumber.Text;
                        }
                        this.textOutControl_Update.Clear();
                        this.progressBar_Update.Value = 0;
                        break;

                    case DaliCommunication.Adapter.Adapter_Base.UpdateStep.StartSendFirmware:
                        this.textOutControl_Update.TextOut(Resource.GetString("IDS_SendFirmwareToDevice"));
                        break;

                    case DaliCommunication.Adapter.Adapter_Base.UpdateStep.Finished:
                        // Restores the spy value, then closes the adapter, so the unit is offline
                        // for the refresh that follows.
                        this.SetSpy(false);
                        this.GoOffline();
                        this.textOutControl_Update.TextOut(Resource.GetString("IDS_FirmwareUpdateFinished"));
                        this.textOutControl_Update.TextOut("");
                        this.textOutControl_Update.TextOut(Resource.GetString("IDS_SwitchOffDevice"));
                        this.textOutControl_Update.TextOut(Resource.GetString("IDS_RestartSoftware"));

                        try
                        {
                            ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO,
                                               Common.Interfaces.LogbookTypes.Logging.FILE,
                                               "End firmware update",
                                               "");
                        }
                        catch { ; }
                        break;
                }
                // Refreshing after every step lets the button state follow the adapter's send
                // mode.
                this.RefreshUpdateData();
            }
            catch { ; }
        }

        /// <summary>
        /// Back up and restore the spy mode for the update process
        /// </summary>
        /// <param name="parBeforeBackup"></param>
        private void SetSpy(bool parBeforeBackup)
        {
            // With true, the unit's current spy value is copied into spyMode. With false, the
            // backup is written to the unit through ValidWert. Nothing happens when the unit, its
            // properties, or a valid spy value are missing.
            try
            {
                if (this.daliUnitFirmwareUpdate != null &&
                    this.daliUnitFirmwareUpdate.daliUnitProperties != null &&
                    this.daliUnitFirmwareUpdate.daliUnitProperties.spy.Valid)
                {
                    if (parBeforeBackup)
                    {
                        this.spyMode.ValidWert = this.daliUnitFirmwareUpdate.daliUnitProperties.spy.Wert;
                    }
                    else
                    {
                        this.daliUnitFirmwareUpdate.daliUnitProperties.spy.ValidWert = this.spyMode.Wert;
                    }

                }
            }
            catch { ; }
        }

        /// <summary>
        /// Go offline by closing the adapter
        /// </summary>
        private void GoOffline()
        {
            try
            {
                // With a null unit, the resulting exception is swallowed.
                if (this.daliUnitFirmwareUpdate.IsOnline())
                {
                    this.daliUnitFirmwareUpdate.adapter.Close();
                }
            }
            catch { ; }
        }

        /// <summary>
        /// Button for firmware update
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Update_Click(object sender, EventArgs e)
        {
            try
            {
                string text = Resource.GetString("IDS_FirmwareUpdateWarning");
                // Nothing starts unless the user answers Yes to the warning.
                if (MessageBox.Show(this, text, Resource.GetString("IDS_Warning"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (this.daliUnitFirmwareUpdate != null && this.daliUnitFirmwareUpdate.adapter != null)
                    {
                        // Add Log entry to logfile
                        try
                        {
                            // For example, hardware name "X", serial "1234", current version "2"
                            // and update version "3" give "X  Serial(1234): 2 -> v3.0.0".
                            string msg = "{0}  Serial({1}): {2} -> v{3}.0.0";
                            string message = string.Format(msg, DaliCommunication.Adapter.Firmware.GetNameHW(this.daliUnitFirmwareUpdate.adapter.FirmwareUpdateHW),
                                                                daliUnitFirmwareUpdate.daliUnitProperties.serialNumber.Text,
                                                                daliUnitFirmwareUpdate.daliUnitProperties.version,
                                                                daliUnitFirmwareUpdate.adapter.FirmwareUpdateVersion);
                            // A failure to log is swallowed and does not stop the update.
                            ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO,
                                               Common.Interfaces.LogbookTypes.Logging.FILE,
                                               "Start firmware update",
                                               message);
                        }
                        catch { ; }

                        // Cleared before the start, so every refresh caused by the adapter's steps
                        // already keeps Browse and Update disabled.
                        this.firmwareUpdateToDo = false;
                        this.daliUnitFirmwareUpdate.adapter.FirmwareUpdateStart(DlgUpdateWrite,
                                                                                controllerPassword);
                    }

                }
            }
            catch { ; }
        }

        /// <summary>
        /// Set or refresh the progress bar value
        /// </summary>
        /// <param name="value"></param>
        public void SetProgressBar(int value)
        {
            // Marshals to the progress bar's thread. Unlike SetProgressBarMaximum, exceptions from
            // Invoke reach the caller.
            if (this.progressBar_Update.InvokeRequired)
            {
                TypeSetProgressBar del = new TypeSetProgressBar(DlgSetProgressBar);
                this.progressBar_Update.Invoke(del, value);
            }
            else
            {
                this.DlgSetProgressBar(value);
            }
        }
        /// <summary>
        /// Single-int delegate shared by the value and maximum setters.
        /// </summary>
        private delegate void TypeSetProgressBar(int value);
        private void DlgSetProgressBar(int value)
        {
            try
            {
                // Values above Maximum are ignored. For example, with Maximum 100 a value of 120
                // leaves the bar unchanged. A value below Minimum throws, and the exception is
                // swallowed.
                if (value <= this.progressBar_Update.Maximum)
                {
                    this.progressBar_Update.Value = value;
                }
            }
            catch { ; }
        }

        /// <summary>
        /// Set or refresh the progress bar maximum
        /// </summary>
        /// <param name="value"></param>
        public void SetProgressBarMaximum(int value)
        {
            try
            {
                if (this.progressBar_Update.InvokeRequired)
                {
                    TypeSetProgressBar del = new TypeSetProgressBar(DlgSetProgressBarMaximum);
                    this.progressBar_Update.Invoke(del, value);
                }
                else
                {
                    this.DlgSetProgressBarMaximum(value);
                }
            }
            catch { ; }
        }
        private void DlgSetProgressBarMaximum(int value)
        {
            try
            {
                // A maximum below the current value also lowers the ProgressBar's value to the new
                // maximum.
                this.progressBar_Update.Maximum = value;
            }
            catch { ; }
        }

        /// <summary>
        ///  Write the data of the firmware update
        /// </summary>
        /// <param name="parUpdateStep">Update step</param>
        /// <param name="parData">Data of update step</param>
        /// <param name="parTxt">Message</param>
        public delegate void UpdateWriteHandler(DaliCommunication.Adapter.Adapter_Base.UpdateStep parUpdateStep, int parData, string parTxt);
        /// <summary>
        /// Callback handed to FirmwareUpdateStart. Invoke is synchronous, so the adapter's thread
        /// waits until the step is handled, including any password dialog.
        /// </summary>
        public void DlgUpdateWrite(DaliCommunication.Adapter.Adapter_Base.UpdateStep parUpdateStep, int parData, string parTxt)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    UpdateWriteHandler del = new UpdateWriteHandler(DlgUpdateWriteInvoke);
                    this.Invoke(del, parUpdateStep, parData, parTxt);
                }
                else
                {
                    this.DlgUpdateWriteInvoke(parUpdateStep, parData, parTxt);
                }
            }
            catch { ; }
        }

        /// <summary>
        /// Not assigned by InitializeComponent, so Dispose only reaches base.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TextOutControl textOutControl_Update;
        private ProgressBar progressBar_Update;
        private Label label_UpdateSize;
        private TextBox textBox_UpdateSize;
        private TextBox textBox_UpdateProduct;
        private TextBox textBox_UpdateHardware;
        private TextBox textBox_UpdateDate;
        private TextBox textBox_UpdateVersion;
        private TextBox textBox_UpdateFilename;
        private Label label_UpdateProduct;
        private Label label_UpdateHardware;
        private Button button_Update;
        private Label label_UpdateDate;
        private Label Label_UpdateVersion;
        private Button button_UpdateBrowse;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires Browse, Update and Load. The texts set here are
        /// replaced by resource strings in the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.textOutControl_Update = new TextOutControl();
            this.progressBar_Update = new ProgressBar();
            this.label_UpdateSize = new Label();
            this.textBox_UpdateSize = new TextBox();
            this.textBox_UpdateProduct = new TextBox();
            this.textBox_UpdateHardware = new TextBox();
            this.textBox_UpdateDate = new TextBox();
            this.textBox_UpdateVersion = new TextBox();
            this.textBox_UpdateFilename = new TextBox();
            this.label_UpdateProduct = new Label();
            this.label_UpdateHardware = new Label();
            this.button_Update = new Button();
            this.label_UpdateDate = new Label();
            this.Label_UpdateVersion = new Label();
            this.button_UpdateBrowse = new Button();
            this.SuspendLayout();
            // 
            // textOutControl_Update
            // 
            this.textOutControl_Update.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.textOutControl_Update.BackColor = SystemColors.Control;
            this.textOutControl_Update.ClearByClick = true;
            this.textOutControl_Update.Location = new Point(21, 193);
            this.textOutControl_Update.MaxCharakter = 32000;
            this.textOutControl_Update.Name = "textOutControl_Update";
            this.textOutControl_Update.Size = new Size(652, 94);
            this.textOutControl_Update.TabIndex = 31;
            // 
            // progressBar_Update
            // 
            this.progressBar_Update.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.progressBar_Update.Location = new Point(21, 164);
            this.progressBar_Update.Name = "progressBar_Update";
            this.progressBar_Update.Size = new Size(652, 23);
            this.progressBar_Update.TabIndex = 30;
            // 
            // label_UpdateSize
            // 
            this.label_UpdateSize.AutoSize = true;
            this.label_UpdateSize.Location = new Point(18, 95);
            this.label_UpdateSize.Name = "label_UpdateSize";
            this.label_UpdateSize.Size = new Size(62, 13);
            this.label_UpdateSize.TabIndex = 23;
            this.label_UpdateSize.Text = "Size (Bytes)";
            // 
            // textBox_UpdateSize
            // 
            this.textBox_UpdateSize.Location = new Point(109, 92);
            this.textBox_UpdateSize.Name = "textBox_UpdateSize";
            this.textBox_UpdateSize.ReadOnly = true;
            this.textBox_UpdateSize.Size = new Size(270, 20);
            this.textBox_UpdateSize.TabIndex = 24;
            // 
            // textBox_UpdateProduct
            // 
            this.textBox_UpdateProduct.Location = new Point(478, 66);
            this.textBox_UpdateProduct.Name = "textBox_UpdateProduct";
            this.textBox_UpdateProduct.ReadOnly = true;
            this.textBox_UpdateProduct.Size = new Size(195, 20);
            this.textBox_UpdateProduct.TabIndex = 28;
            // 
            // textBox_UpdateHardware
            // 
            this.textBox_UpdateHardware.Location = new Point(109, 66);
            this.textBox_UpdateHardware.Name = "textBox_UpdateHardware";
            this.textBox_UpdateHardware.ReadOnly = true;
            this.textBox_UpdateHardware.Size = new Size(270, 20);
            this.textBox_UpdateHardware.TabIndex = 26;
            // 
            // textBox_UpdateDate
            // 
            this.textBox_UpdateDate.Location = new Point(478, 40);
            this.textBox_UpdateDate.Name = "textBox_UpdateDate";
            this.textBox_UpdateDate.ReadOnly = true;
            this.textBox_UpdateDate.Size = new Size(195, 20);
            this.textBox_UpdateDate.TabIndex = 22;
            // 
            // textBox_UpdateVersion
            // 
            this.textBox_UpdateVersion.Location = new Point(109, 40);
            this.textBox_UpdateVersion.Name = "textBox_UpdateVersion";
            this.textBox_UpdateVersion.ReadOnly = true;
            this.textBox_UpdateVersion.Size = new Size(270, 20);
            this.textBox_UpdateVersion.TabIndex = 20;
            // 
            // textBox_UpdateFilename
            // 
            this.textBox_UpdateFilename.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.textBox_UpdateFilename.Location = new Point(21, 14);
            this.textBox_UpdateFilename.Name = "textBox_UpdateFilename";
            this.textBox_UpdateFilename.ReadOnly = true;
            this.textBox_UpdateFilename.Size = new Size(532, 20);
            this.textBox_UpdateFilename.TabIndex = 17;
            // 
            // label_UpdateProduct
            // 
            this.label_UpdateProduct.AutoSize = true;
            this.label_UpdateProduct.Location = new Point(402, 69);
            this.label_UpdateProduct.Name = "label_UpdateProduct";
            this.label_UpdateProduct.Size = new Size(44, 13);
            this.label_UpdateProduct.TabIndex = 27;
            this.label_UpdateProduct.Text = "Product";
            // 
            // label_UpdateHardware
            // 
            this.label_UpdateHardware.AutoSize = true;
            this.label_UpdateHardware.Location = new Point(18, 69);
            this.label_UpdateHardware.Name = "label_UpdateHardware";
            this.label_UpdateHardware.Size = new Size(53, 13);
            this.label_UpdateHardware.TabIndex = 25;
            this.label_UpdateHardware.Text = "Hardware";
            // 
            // button_Update
            // 
            this.button_Update.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.button_Update.Location = new Point(19, 121);
            this.button_Update.Name = "button_Update";
            this.button_Update.Size = new Size(654, 23);
            this.button_Update.TabIndex = 29;
            this.button_Update.Text = "Update";
            this.button_Update.UseVisualStyleBackColor = true;
            this.button_Update.Click += new EventHandler(this.button_Update_Click);
            // 
            // label_UpdateDate
            // 
            this.label_UpdateDate.AutoSize = true;
            this.label_UpdateDate.Location = new Point(402, 43);
            this.label_UpdateDate.Name = "label_UpdateDate";
            this.label_UpdateDate.Size = new Size(30, 13);
            this.label_UpdateDate.TabIndex = 21;
            this.label_UpdateDate.Text = "Date";
            // 
            // Label_UpdateVersion
            // 
            this.Label_UpdateVersion.AutoSize = true;
            this.Label_UpdateVersion.Location = new Point(18, 43);
            this.Label_UpdateVersion.Name = "Label_UpdateVersion";
            this.Label_UpdateVersion.Size = new Size(42, 13);
            this.Label_UpdateVersion.TabIndex = 19;
            this.Label_UpdateVersion.Text = "Version";
            // 
            // button_UpdateBrowse
            // 
            this.button_UpdateBrowse.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.button_UpdateBrowse.Location = new Point(559, 12);
            this.button_UpdateBrowse.Name = "button_UpdateBrowse";
            this.button_UpdateBrowse.Size = new Size(114, 23);
            this.button_UpdateBrowse.TabIndex = 18;
            this.button_UpdateBrowse.Text = "Browse";
            this.button_UpdateBrowse.UseVisualStyleBackColor = true;
            this.button_UpdateBrowse.Click += new EventHandler(this.button_Browse_Click);
            // 
            // AboutPage_FirmwareUpdate
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.textOutControl_Update);
            this.Controls.Add(this.progressBar_Update);
            this.Controls.Add(this.label_UpdateSize);
            this.Controls.Add(this.textBox_UpdateSize);
            this.Controls.Add(this.textBox_UpdateProduct);
            this.Controls.Add(this.textBox_UpdateHardware);
            this.Controls.Add(this.textBox_UpdateDate);
            this.Controls.Add(this.textBox_UpdateVersion);
            this.Controls.Add(this.textBox_UpdateFilename);
            this.Controls.Add(this.label_UpdateProduct);
            this.Controls.Add(this.label_UpdateHardware);
            this.Controls.Add(this.button_Update);
            this.Controls.Add(this.label_UpdateDate);
            this.Controls.Add(this.Label_UpdateVersion);
            this.Controls.Add(this.button_UpdateBrowse);
            this.Name = "AboutPage_FirmwareUpdate";
            this.Size = new Size(690, 373);
            this.Load += new EventHandler(this.AboutPage_FirmwareUpdate_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
