/*
 * Scans the bus for control gear, then for input devices, then checks the configured units against
 * what was found. SetData must run before Load, which starts the gear search. Each search callback
 * posts a global event that ProcessEvent marshals onto the UI thread, and each handler starts the
 * next stage until CompareInstallation runs. A failed or cancelled step sets sr to Cancel and
 * skips straight to the final event, which closes the form. When nothing is missing the form
 * closes with DialogResult.OK and sr set to Ok; otherwise it shows the missing units as HTML and
 * waits for OK.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Common;
using DaliCommunication;

namespace Professional.Forms
{
    public partial class CheckDeviceForm : Form
    {

        /// <summary>
        /// Outcome left in sr: None until the compare ends, Ok when every unit was found, Error
        /// when some were missing, Cancel after a failed scan or the Cancel button.
        /// </summary>
        public enum SearchResult
        {
            None,
            Ok,
            Error,
            Continue,
            Cancel,
        }

        /// <summary>
        /// Supplied by SetData; when it is null, StartSearch cancels at once.
        /// </summary>
        private DaliUnit_BaseExtended daliUnit = null;
        /// <summary>
        /// Configuration whose unit list is compared; it is read only in CompareInstallation.
        /// </summary>
        private Configuration cfg = null;

        /// <summary>
        /// Holds the missing-devices message only when CompareInstallation finds gaps; Load clears
        /// it.
        /// </summary>
        public string error = string.Empty;
        /// <summary>
        /// Public so the result can be read after the form closes; Load resets it to None.
        /// </summary>
        public SearchResult sr = SearchResult.None;

        /// <summary>
        /// Chooses the OK caption on Load: IDS_Continue when true, IDS_OK when false.
        /// </summary>
        bool showContinue = true;

        /// <summary>
        /// Delegate shapes passed to Invoke so that UI updates started from search callbacks run on
        /// the UI thread.
        /// </summary>
        private delegate void TypeDlgEnableOkButton();
        private delegate void TypeDlgString(string parText);


        public CheckDeviceForm()
        {
            try
            {
                InitializeComponent();
                // The dialog follows a chain of global events: gear scan, then coupler scan, then
                // the compare. The handler stays subscribed until the form is closed.
                Common.Global.data.EventMsg += new EventHandler(this.ProcessEvent);
            }
            catch
            {
                // Ignore error
            }
        }

        /// <summary>
        /// Receives every global event message and acts only when the sender's exact runtime type
        /// is DataInfo and its EventType is one of the three compare events; subclasses and other
        /// events are ignored.
        /// </summary>
        private void ProcessEvent(object sender, EventArgs e)
        {
            try
            {
                Common.Global.DataInfo.DataInfoInvokeHandler evHandler = null;

                if (sender != null)
                {
                    if (sender.GetType() == typeof(Common.Global.DataInfo))
                    {
                        Common.Global.DataInfo di = sender as Common.Global.DataInfo;
                        switch (di.EventType)
                        {
                            case Common.Global.DataInfo.Events.CompareBallastsScanned: evHandler = new Common.Global.DataInfo.DataInfoInvokeHandler(this.EvCompareBallastsScanned); break;
                            case Common.Global.DataInfo.Events.CompareCouplersScanned: evHandler = new Common.Global.DataInfo.DataInfoInvokeHandler(this.EvCompareCouplersScanned); break;
                            case Common.Global.DataInfo.Events.CompareInstallation: evHandler = new Common.Global.DataInfo.DataInfoInvokeHandler(this.EvCompareInstallation); break;
                        }
                        if (evHandler != null)
                        {
                            // Search callbacks can arrive on other threads, and Invoke runs the
                            // handler synchronously on the UI thread so it can touch controls.
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new Common.Global.DataInfo.DataInfoInvokeHandler(evHandler), new object[] { di, e });
                            }
                            else
                            {
                                evHandler(di, e);
                            }
                        }
                    }

                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Second stage: the gear scan succeeded, so the progress bar is switched to the
        /// input-device container and its search is started, with DlgScanCouplerResult receiving
        /// the outcome.
        /// </summary>
        public void EvCompareBallastsScanned(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {
                progressControl_Search.Progress = daliUnit.inputDeviceContainer.Progress;
                SetProgressTitle(Resource.GetString("IDS_SearchConnectedCouplers"));
                // Emptied before the search, so lookups in CompareInstallation see the results of
                // this scan rather than older entries.
                daliUnit.inputDeviceContainer.ClearContainer();
                daliUnit.inputDeviceContainer.Search(255, new ScanResultEventHandler(this.DlgScanCouplerResult));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Posts the final event instead of comparing directly, so the compare goes through
        /// ProcessEvent just as the failure path does.
        /// </summary>
        public void EvCompareCouplersScanned(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {
                Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.CompareInstallation);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Last stage, reached after both scans or after a cancel; CompareInstallation decides
        /// between closing the form and showing the report.
        /// </summary>
        public void EvCompareInstallation(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {
                CompareInstallation();
            }
            catch
            {
            }
        }



        /// <summary>
        /// Resets the result fields, starts the scan and sets the localized captions. The progress
        /// panel stays visible and the report panel hidden until results exist.
        /// </summary>
        private void CheckDeviceForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.error = string.Empty;
                this.sr = SearchResult.None;
                // Removing before adding keeps exactly one subscription even though the
                // constructor already subscribed. Delegates compare by target and method, so the
                // new instance removes the old one.
                Common.Global.data.EventMsg -= new EventHandler(this.ProcessEvent);
                Common.Global.data.EventMsg += new EventHandler(this.ProcessEvent);
                btn_OK.Enabled = false;
                // Runs before the captions are set; when daliUnit is null, this call already posts
                // the cancel event.
                StartSearch();
                this.Text = Common.Resource.GetString("IDS_CompareDaliInstallation");
                btn_Cancel.Text = Common.Resource.GetString("IDS_Cancel");
                if (showContinue == true)
                {
                    btn_OK.Text = Common.Resource.GetString("IDS_Continue");
                }
                else
                {
                    btn_OK.Text = Common.Resource.GetString("IDS_OK");
                }
                panel_Top.Visible = true;
                // The progress control's own cancel button is hidden, so cancelling goes through
                // btn_Cancel.
                progressControl_Search.HideCancelButton = true;
                panel_Center.Visible = false;  }
            catch
            {
            }
        }

        /// <summary>
        /// Must be called before the form is shown, because Load reads daliUnit and showContinue
        /// and CompareInstallation reads cfg.
        /// </summary>
        public void SetData(DaliUnit_BaseExtended parDaliUnit, Configuration parCfg, bool parShowContinue)
        {
            try
            {
                this.daliUnit = parDaliUnit;
                this.cfg = parCfg;
                this.showContinue = parShowContinue;
            }
            catch
            {
            }
        }

        private void CheckDeviceForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Unsubscribing drops the global event's reference to this form, so later compare
                // events no longer reach a closed form.
                Common.Global.data.EventMsg -= new EventHandler(this.ProcessEvent);
            }
            catch
            {
                // Ignore Error
            }
        }

        /// <summary>
        /// Stops both container searches so that neither keeps scanning after the form closes, then
        /// records Cancel and closes.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (daliUnit != null)
                {
                    daliUnit.controlGearContainer.CancelProgress();
                    daliUnit.inputDeviceContainer.CancelProgress();
                }
                sr = SearchResult.Cancel;
                CloseDialog("");
            }
            catch
            {
            }
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // Leaves sr as CompareInstallation set it, which is Error when OK was enabled through
            // the report path.
            this.DialogResult = DialogResult.OK;
            CloseDialog("");

        }

        /// <summary>
        /// Off the UI thread this runs DlgEnableOkButton, which also switches to the report panel
        /// and hides Cancel; on the UI thread it only enables OK.
        /// </summary>
        private void EnableOkButton()
        {
            try
            {
                if (this.InvokeRequired == true)
                {
                    this.Invoke(new TypeDlgEnableOkButton(this.DlgEnableOkButton));
                }
                else
                {
                    btn_OK.Enabled = true;
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Switches the form from progress view to report view. With Cancel hidden and no control
        /// box, OK is the only way out.
        /// </summary>
        private void DlgEnableOkButton()
        {
            panel_Top.Visible = false;
            panel_Center.Visible = true;
            btn_OK.Enabled = true;
            btn_Cancel.Visible = false;
        }

        /// <summary>
        /// First stage. With no unit it records Cancel and posts the final event, which closes the
        /// form; otherwise it points the progress bar at the gear container, clears that container
        /// and starts the search with DlgScanGearResult as callback.
        /// </summary>
        private void StartSearch()
        {
            try
            {
                if (daliUnit == null)
                {
                    sr = SearchResult.Cancel;
                    Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.CompareInstallation);
                }
                else
                {
                    Common.Options.optionData.generateAutoTitel.ValidWert = false;
                    progressControl_Search.Progress = daliUnit.controlGearContainer.Progress;
                    SetProgressTitle(Resource.GetString("IDS_SearchConnectedBallasts"));
                    daliUnit.controlGearContainer.ClearContainer();
                    daliUnit.controlGearContainer.Search(255, new ScanResultEventHandler(this.DlgScanGearResult));
                }
            }
            catch
            {
                // Ignore Error
            }
        }


        /// <summary>
        /// Receives the gear search outcome: false means failure or cancel and jumps to the final
        /// event with sr set to Cancel, while true advances to the input-device stage.
        /// </summary>
        public void DlgScanGearResult(bool ok)
        {

            try
            {
                if (ok == false)
                {
                    this.sr = SearchResult.Cancel;
                    Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.CompareInstallation);
                }
                else
                {
                    Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.CompareBallastsScanned);
                }
            }
            catch
            {
            }


        }

        /// <summary>
        /// Sets the stage caption from any thread, marshalling through Invoke when needed.
        /// </summary>
        private void SetProgressTitle(string parText)
        {
            try
            {
                if (label_ProgressTitle.InvokeRequired == true)
                {
                    this.Invoke(new TypeDlgString(this.TypeDlgStringDlg), new object[] { parText });
                }
                else
                {
                    TypeDlgStringDlg(parText);
                }
            }
            catch
            {
            }
        }

        private void TypeDlgStringDlg(string parText)
        {
            label_ProgressTitle.Text = parText;
        }

       /// <summary>
       /// Counterpart of DlgScanGearResult for the input-device search: false cancels, and true
       /// posts CompareCouplersScanned.
       /// </summary>
       public void DlgScanCouplerResult(bool ok)
        {
             
            try
            {
                if (ok == false)
                {
                    this.sr = SearchResult.Cancel;
                    Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.CompareInstallation);
                }
                else
                {
                    Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.CompareCouplersScanned);
                }
            }
            catch
            {
            }

        }

       /// <summary>
       /// Runs on the UI thread through ProcessEvent. It collects configured units that are absent
       /// from the scan results into two maps sorted by name, then either closes with OK or builds
       /// and shows a report.
       /// </summary>
       private void CompareInstallation()
       {
           try
           {
               SortedDictionary<string, Unit> missingBallast = new SortedDictionary<string, Unit>();
               SortedDictionary<string, Unit> missingCoupler = new SortedDictionary<string, Unit>();

               SetProgressTitle("");

               // A cancel recorded by any stage ends here: both searches are stopped again and the
               // form closes with sr still set to Cancel.
               if (sr == SearchResult.Cancel)
               {
                   if (daliUnit != null)
                   {
                       daliUnit.controlGearContainer.CancelProgress();
                       daliUnit.inputDeviceContainer.CancelProgress();
                   }
                   CloseDialog("");
               }
               else
               {

                   foreach (Unit u in this.cfg.unitList.Units)
                   {
                       // Only units in the Enabled or Failure state are expected on the bus; all
                       // others are skipped.
                       if (u.state == Unit.unitState.Enabled || u.state == Unit.unitState.Failure)
                       {
                           if (u.IsBallast() == true)
                           {
                               // A unit counts as present when the container holds a device at its
                               // port and address, both narrowed to byte.
                               if (daliUnit.controlGearContainer.GetDevice((byte)u.Port, (byte)u.Address) == null)
                               {
                                   // Keyed by name, so a second unit with the same name is not
                                   // reported, and the report lists units in name order.
                                   if (missingBallast.ContainsKey(u.Name) == false)
                                   {
                                       missingBallast.Add(u.Name, u);
                                   }
                               }
                           }
                           else
                           {
                               // Timers, KNX devices and LAN inputs are not looked up among the
                               // scanned input devices; every other non-ballast unit is.
                               if (u.IsTimer() == false && u.IsKnxDevice() == false && u.IsLanInput() == false)
                               {
                                   if (daliUnit.inputDeviceContainer.GetDevice((byte)u.Port, (byte)u.Address) == null)
                                   {
                                       if (missingCoupler.ContainsKey(u.Name) == false)
                                       {
                                           missingCoupler.Add(u.Name, u);
                                       }
                                   }
                               }
                           }
                       }
                   }

                   // Any missing unit sets the result to Error and keeps the form open on the
                   // report; when none is missing, the form closes with OK.
                   if (missingCoupler.Count != 0 || missingBallast.Count != 0)
                   {
                       try
                       {

                           // Called directly rather than through EnableOkButton because this
                           // method already runs on the UI thread.
                           this.DlgEnableOkButton();

                           this.sr = SearchResult.Error;
                           this.error = Resource.GetString("IDS_E_NotAllDevicesFound");

                           string html = string.Empty;
                           ReportSection rep = new ReportSection();
                           ReportSection repSec = null;
                           ReportSectionRow repSecRow = null;

                           // Each non-empty map adds its own table to rep, with a caption row, a
                           // header row and one row per unit; each unit is also written to the log
                           // file.
                           if (missingBallast.Count != 0)
                           {
                               repSec = new ReportSection(ReportSection.SectionStyle.Table, true);
                               repSec.Title = string.Empty;
                               repSec.TableOfContents = false;
                               rep.AddSubSection(repSec);

                               repSecRow = new ReportSectionRow();
                               repSecRow.AddText(Resource.GetString("IDS_BallastMissing"), true);
                               repSec.AddRow(repSecRow);

                               repSecRow = new ReportSectionRow();
                               repSecRow.AddText(Resource.GetString("IDS_Name"), true);
                               repSecRow.AddText(Resource.GetString("IDS_Port"), true);
                               repSecRow.AddText(Resource.GetString("IDS_Address"), true);
                               repSec.AddRow(repSecRow);

                               foreach (KeyValuePair<string, Unit> kvp in missingBallast)
                               {
                                   try
                                   {
                                       repSecRow = new ReportSectionRow();
                                       repSecRow.AddText(kvp.Value.Name);
                                       repSecRow.AddText(kvp.Value.PortName());
                                       repSecRow.AddText(kvp.Value.AddressName());
                                       repSec.AddRow(repSecRow);
                                       Common.ProtocolCenter.Add( Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Missing ECG",
                                                              string.Format("Name({0}) Port({1}) Address({2})", kvp.Value.Name, kvp.Value.PortName(), kvp.Value.AddressName() ));
                                   }
                                   catch
                                   {
                                   }

                               }
                           }


                           if (missingCoupler.Count != 0)
                           {
                               // Same table layout as the ballast table, plus a channel column.
                               repSec = new ReportSection(ReportSection.SectionStyle.Table, true);
                               repSec.Title = string.Empty;
                               repSec.TableOfContents = false;
                               rep.AddSubSection(repSec);

                               repSecRow = new ReportSectionRow();
                               repSecRow.AddText(Resource.GetString("IDS_CouplerMissing"), true);
                               repSec.AddRow(repSecRow);

                               repSecRow = new ReportSectionRow();
                               repSecRow.AddText(Resource.GetString("IDS_Name"), true);
                               repSecRow.AddText(Resource.GetString("IDS_Port"), true);
                               repSecRow.AddText(Resource.GetString("IDS_Address"), true);
                               repSecRow.AddText(Resource.GetString("IDS_Channel"), true);
                               repSec.AddRow(repSecRow);

                               foreach (KeyValuePair<string, Unit> kvp in missingCoupler)
                               {
                                   try
                                   {
                                       repSecRow = new ReportSectionRow();
                                       repSecRow.AddText(kvp.Value.Name);
                                       repSecRow.AddText(kvp.Value.PortName());
                                       repSecRow.AddText(kvp.Value.AddressName());
                                       repSecRow.AddText(kvp.Value.channel.ToString());
                                       repSec.AddRow(repSecRow);
                                       Common.ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Missing Coupler",
                                                              string.Format("Name({0}) Port({1}) Address({2}) Channel({3})", kvp.Value.Name, kvp.Value.PortName(), kvp.Value.AddressName(), kvp.Value.channel.ToString()));
                                   }
                                   catch
                                   {
                                   }
                               }
                           }
                           
                           // repSec holds the last table added, so it is non-null whenever at
                           // least one table was built.
                           if (repSec != null)
                           {
                               Common.ReportGeneratorHTML parReport = new ReportGeneratorHTML();
                               html = parReport.GenerateHTML(rep);
                           }
                           // Loads the report into webBrowser1, which DlgEnableOkButton has
                           // already made visible.
                           SetHtml(html);
                       }
                       catch
                       {
                           // Ignore Error
                       }
                   }
                   else
                   {
                       // DialogResult is set before closing, so the caller sees OK.
                       this.DialogResult = DialogResult.OK;
                       this.sr = SearchResult.Ok;
                       CloseDialog("");
                   }
               }
           }
           catch
           {
               // Ignore Error
           }
       }

       /// <summary>
       /// Loads HTML into the browser from any thread, marshalling through Invoke when needed.
       /// </summary>
       private void SetHtml(string parHtml)
       {
           try
           {
               if (webBrowser1.InvokeRequired == true)
               {
                   this.Invoke(new TypeDlgString(this.SetHtmlDlg), new object[] { parHtml });
               }
               else
               {
                   SetHtmlDlg(parHtml);
               }
           }
           catch
           {
           }
       }

       private void SetHtmlDlg(string parHtml)
       {
           webBrowser1.DocumentText = parHtml;
       }


       /// <summary>
       /// Closes the form from any thread by invoking CloseDialogDlg on the thread that owns
       /// webBrowser1, which is the form's UI thread.
       /// </summary>
       private void CloseDialog(string parText)
       {
           try
           {
               if (webBrowser1.InvokeRequired == true)
               {
                   webBrowser1.Invoke(new TypeDlgString(CloseDialogDlg), new object[] { parText });
               }
               else
               {
                   CloseDialogDlg(parText);
               }
           }
           catch
           {
               // Ignore Error
           }
       }

       private void CloseDialogDlg(string parText)
       {
           try
           {

               this.Close();
           }
           catch
           {
           }
       }
    }
}
