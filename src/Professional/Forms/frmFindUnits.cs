/*
 * Runs a two-phase device search through a Controller, ballasts first and then couplers on the
 * same controller, and lets the user name or reassign the found devices before OK merges them into
 * the configuration. The Controller calls DelegateStepFunction from its worker threads. That
 * callback matches devices to configured units and reports progress through ShowStatus and
 * ShowError, which hand the text to the UI thread. On SearchDone it either starts the coupler
 * phase or posts SearchFinished. searchPhase and stopRequested are shared between those threads
 * and the UI handlers, and Set derives the enabled state of the buttons and the naming control
 * from them. DaliUnit and Cfg must be set before Load, because Set is first evaluated there and
 * Search stays disabled while either is null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Common;
using Common.Controls;
using Common.FindUnits;
using DaliCommunication;

namespace Professional.Forms
{
    /// <summary>
    /// Searches the ballasts and then the couplers on all ports of the controller (Common.FindUnits
    /// Controller), lets the user name the found devices or, when merging, give them the name of an
    /// existing unit, and on OK takes them into Cfg. Found devices that fit a configured unit
    /// (SearchUnit) are assigned to it while their data is read.
    /// </summary>
    public partial class frmFindUnits : Form
    {
        private AccessRight accessLevel = AccessRight.None;
        private DaliUnit_BaseExtended daliUnit = null;
        private Configuration cfg = null;

        public AccessRight AccessLevel
        {
            get { return accessLevel; }
            set { accessLevel = value; }
        }

        public DaliUnit_BaseExtended DaliUnit
        {
            get { return daliUnit; }
            set { daliUnit = value; }
        }

        public Configuration Cfg
        {
            get { return cfg; }
            set { cfg = value; }
        }

        /// <summary>
        /// Only forwarded to assignNameControl in Load.
        /// </summary>
        private bool merge = false;
        /// <summary>
        /// Created anew by each Search click and kept afterwards, because SearchFinished reads its
        /// Units and OK calls its Merge.
        /// </summary>
        private Controller controller = null;
        private FoundUnitsLst foundUnits = new FoundUnitsLst();
        /// <summary>
        /// None while idle, and Ballasts or Couplers while that phase runs; it is written both by
        /// UI handlers and by the controller's callback.
        /// </summary>
        private DataType searchPhase = DataType.None;
        /// <summary>
        /// Set by StopSearch and reset by each new search; the callback reads it to return Cancel
        /// and to skip the coupler phase.
        /// </summary>
        private bool stopRequested = false;

        public frmFindUnits(bool parMerge)
        {
            merge = parMerge;
            InitializeComponent();
        }

        private void frmFindUnits_Load(object sender, EventArgs e)
        {
            try
            {
                Text = Resource.GetString("IDS_Search");
                button_Search.Text = Resource.GetString("IDS_Start");
                button_Stop.Text = Resource.GetString("IDS_Stop");
                button_Assign.Text = Resource.GetString("IDS_Name");
                button_Ok.Text = Resource.GetString("IDS_OK");
                button_Cancel.Text = Resource.GetString("IDS_Cancel");
                columnHeader_Type.Text = Resource.GetString("IDS_Type");
                columnHeader_Port.Text = Resource.GetString("IDS_Port");
                columnHeader_Address.Text = Resource.GetString("IDS_Address");
                columnHeader_Channel.Text = Resource.GetString("IDS_Channel");
                columnHeader_Name.Text = Resource.GetString("IDS_Name");
                columnHeader_State.Text = Resource.GetString("IDS_State");
                label_Status.Text = string.Empty;
                label_Error.Text = string.Empty;
                assignNameControl.Merge = merge;
            }
            catch { }
            // Runs after the try, so the buttons get their state even if a resource lookup throws.
            Set();
        }

        private void Set()
        {
            // Search needs DaliUnit, Cfg and no running search; OK needs at least one listed
            // device; naming needs one selected device while idle.
            bool searching = (searchPhase != DataType.None);
            bool selected = !searching && (foundUnits.CurUnit != null);
            button_Search.Enabled = !searching && (daliUnit != null) && (cfg != null);
            button_Stop.Enabled = searching;
            button_Ok.Enabled = !searching && (foundUnits.lst.Count != 0);
            assignNameControl.Enabled = selected;
            button_Assign.Enabled = selected;
        }

        #region search
        private void button_Search_Click(object sender, EventArgs e)
        {
            try
            {
                // Earlier results are dropped so the new search starts from an empty list, and the
                // old controller is replaced rather than reused.
                foundUnits.Clear();
                listView_Units.Items.Clear();
                label_Error.Text = string.Empty;
                stopRequested = false;

                controller = new Controller(daliUnit, cfg);
                controller.DelegateStep += new Step(DelegateStepFunction);
                searchPhase = DataType.Ballasts;
                ShowStatus(Resource.GetString("IDS_SearchBallasts"));
                // Set runs before SearchBallasts so the buttons already show the searching state
                // while the controller works.
                Set();
                controller.SearchBallasts();
            }
            catch (Exception ex)
            {
                // A failure to start puts the form back to idle, so Search is enabled again.
                searchPhase = DataType.None;
                ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.ALL, ex);
                Set();
            }
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            StopSearch();
        }

        private void StopSearch()
        {
            try
            {
                // With no search running, the method only forces the phase to None and refreshes
                // the buttons; closing an idle form takes this path.
                if (searchPhase != DataType.None && controller != null)
                {
                    // Set before Stop so any callback arriving meanwhile returns Cancel, and
                    // SearchDone does not start the coupler phase.
                    stopRequested = true;
                    ShowStatus(Resource.GetString("IDS_StopSearching"));
                    controller.Stop();
                }
            }
            catch { }
            searchPhase = DataType.None;
            Set();
        }

        /// <summary>
        /// Called by the controller on its worker threads.
        /// </summary>
        private ResultType DelegateStepFunction(DelegateType type, object obj)
        {
            try
            {
                // obj is a FoundUnit for unit events and an AddressingResultEntry for PortError;
                // each as cast yields null for the other kind.
                FoundUnit fu = obj as FoundUnit;
                switch (type)
                {
                    case DelegateType.MergeData:
                        // match the device with a configured unit that is not assigned yet
                        if (fu != null && fu.assignedUnit == null && cfg != null)
                        {
                            // Only unassigned devices are matched. A matched unit gets the
                            // assigned flag, the same flag the naming code sets and clears, and
                            // the device takes over that unit's name.
                            Unit u = new SearchUnit().Search(fu, cfg.UnitList.Units);
                            if (u != null)
                            {
                                u.assigned = true;
                                fu.assignedUnit = u;
                                fu.name = u.Name;
                                fu.state = FoundUnit.UnitState.Assigned;
                            }
                        }
                        break;
                    case DelegateType.PostControllerFound:
                    case DelegateType.ReadUnitData:
                        if (fu != null)
                        {
                            // The text is built on the worker thread; ShowStatus posts it to the
                            // UI thread.
                            ShowStatus(Unit.UnitTypeName(fu.type) + "  " + Resource.GetString("IDS_Port") + ": " + Unit.PortName(fu.port) + "  " + Resource.GetString("IDS_Address") + ": " + Unit.AddressName(fu.address));
                        }
                        break;
                    case DelegateType.PortError:
                        AddressingResultEntry entry = obj as AddressingResultEntry;
                        if (entry != null)
                        {
                            string msg = entry.result.ToString() + " " + Resource.GetString("IDS_Port") + " " + Unit.PortName(entry.port);
                            ShowError(msg);
                            // The port error is shown and logged, but the search goes on, since
                            // the method still returns Continue.
                            ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.ALL, msg, "");
                        }
                        break;
                    case DelegateType.SearchDone:
                        // After a stop the coupler phase is skipped; if SearchDone still arrives,
                        // the else branch runs and SearchFinished lists the devices found so far.
                        if (searchPhase == DataType.Ballasts && !stopRequested)
                        {
                            // the couplers follow the ballasts with the same controller
                            searchPhase = DataType.Couplers;
                            ShowStatus(Resource.GetString("IDS_SearchCouplers"));
                            controller.SearchCouplers();
                        }
                        else
                        {
                            searchPhase = DataType.None;
                            // BeginInvoke posts SearchFinished to the UI thread without blocking
                            // the worker, because it fills the list view.
                            BeginInvoke(new MethodInvoker(SearchFinished));
                        }
                        break;
                }
            }
            catch { }
            // This is how a stop reaches the controller between steps: Cancel once stopRequested
            // is set, otherwise Continue, even after a swallowed exception.
            return stopRequested ? ResultType.Cancel : ResultType.Continue;
        }

        private void SearchFinished()
        {
            try
            {
                // The list is rebuilt from the controller's per-port tables, ballasts before
                // couplers, and the two counters feed the status line.
                int ballasts = 0;
                int couplers = 0;
                foundUnits.Clear();
                foreach (KeyValuePair<byte, List<FoundUnit>> port in controller.Units[DataType.Ballasts])
                {
                    foundUnits.lst.AddRange(port.Value);
                    ballasts += port.Value.Count;
                }
                foreach (KeyValuePair<byte, List<FoundUnit>> port in controller.Units[DataType.Couplers])
                {
                    foundUnits.lst.AddRange(port.Value);
                    couplers += port.Value.Count;
                }

                listView_Units.Items.Clear();
                foreach (FoundUnit fu in foundUnits.lst)
                {
                    ListViewItem item = new ListViewItem();
                    item.Tag = fu;
                    // The item's own text is subitem 0, so five more give the six columns that
                    // FillItem writes at indexes 0 to 5.
                    item.SubItems.AddRange(new string[] { "", "", "", "", "" });
                    FillItem(item);
                    listView_Units.Items.Add(item);
                }
                // Each %d is replaced by its count; for example, 4 ballasts and 2 couplers give
                // the two texts with 4 and 2, three spaces apart.
                label_Status.Text = Resource.GetString("IDS_FoundBallasts").Replace("%d", ballasts.ToString()) + "   " +
                                    Resource.GetString("IDS_FoundCouplers").Replace("%d", couplers.ToString());
            }
            catch { }
            Set();
        }

        private void FillItem(ListViewItem parItem)
        {
            FoundUnit fu = parItem.Tag as FoundUnit;
            parItem.SubItems[0].Text = Unit.UnitTypeName(fu.type);
            parItem.SubItems[1].Text = Unit.PortName(fu.port);
            parItem.SubItems[2].Text = Unit.AddressName(fu.address);
            // The channel column is filled only for devices with multi-channel commands.
            parItem.SubItems[3].Text = fu.multiChannelCommands ? fu.channelIndex.ToString() : string.Empty;
            parItem.SubItems[4].Text = fu.name;
            // Assigned shows the localized text; any other state shows its enum name unchanged.
            parItem.SubItems[5].Text = (fu.state == FoundUnit.UnitState.Assigned) ? Resource.GetString("IDS_Assigned") : fu.state.ToString();
        }

        private void ShowStatus(string parText)
        {
            try
            {
                // Called from the worker callback as well as from the UI. Off the UI thread it
                // re-posts itself with BeginInvoke and returns at once.
                if (InvokeRequired)
                {
                    BeginInvoke(new Action<string>(ShowStatus), parText);
                }
                else
                {
                    label_Status.Text = parText;
                }
            }
            catch { }
        }

        private void ShowError(string parText)
        {
            try
            {
                // Same hand-off as ShowStatus, for the error label.
                if (InvokeRequired)
                {
                    BeginInvoke(new Action<string>(ShowError), parText);
                }
                else
                {
                    label_Error.Text = parText;
                }
            }
            catch { }
        }
        #endregion

        #region names
        private void listView_Units_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A device becomes current only when exactly one row is selected; none or several
                // leave CurUnit null, and Set then disables naming.
                foundUnits.CurUnit = (listView_Units.SelectedItems.Count == 1) ? listView_Units.SelectedItems[0].Tag as FoundUnit : null;
                if (foundUnits.CurUnit != null)
                {
                    assignNameControl.Fu = foundUnits.CurUnit;
                    assignNameControl.SetExistingName();
                    assignNameControl.Set();
                }
                // An error left from an earlier naming attempt is cleared when the selection
                // changes.
                label_Error.Text = string.Empty;
            }
            catch { }
            Set();
        }

        /// <summary>
        /// A new name must be free in the configuration and among the found devices; an existing
        /// name assigns the device to that unit.
        /// </summary>
        private void button_Assign_Click(object sender, EventArgs e)
        {
            try
            {
                FoundUnit fu = foundUnits.CurUnit;
                string unitName = string.Empty;
                string errorMessage = string.Empty;

                // GetUnitName fills the name and may already fill errorMessage; without a current
                // device or an OK result, only the error label changes.
                if (fu != null && assignNameControl.GetUnitName(ref unitName, ref errorMessage) == DialogResult.OK)
                {
                    if (assignNameControl.RadioButton_NameExisting.Checked)
                    {
                        Unit u = cfg.UnitGet(unitName);
                        // Only a different unit is taken: the old unit's flag is cleared, then the
                        // chosen one is claimed. An unknown name or the same unit keeps the
                        // assignment, but the name is still applied below.
                        if (u != null && u != fu.assignedUnit)
                        {
                            if (fu.assignedUnit != null)
                            {
                                fu.assignedUnit.assigned = false;
                            }
                            u.assigned = true;
                            fu.assignedUnit = u;
                            fu.state = FoundUnit.UnitState.Assigned;
                        }
                    }
                    else
                    {
                        foreach (FoundUnit other in foundUnits.lst)
                        {
                            // Other found devices are compared ignoring case, so a rename to
                            // "hall" fails while another device is named "Hall". Keeping a
                            // device's own name passes.
                            if (other != fu && string.Compare(other.name, unitName, true) == 0)
                            {
                                errorMessage = Resource.GetString("IDS_NameAlreadyExists") + " (" + unitName + ")";
                            }
                        }
                        // A free new name detaches the device from its configured unit and puts it
                        // back to the DataRead state.
                        if (errorMessage.Length == 0 && fu.assignedUnit != null)
                        {
                            fu.assignedUnit.assigned = false;
                            fu.assignedUnit = null;
                            fu.state = FoundUnit.UnitState.DataRead;
                        }
                    }

                    if (errorMessage.Length == 0)
                    {
                        fu.name = unitName;
                        // Only the row tagged with this device is redrawn.
                        foreach (ListViewItem item in listView_Units.Items)
                        {
                            if (item.Tag == fu)
                            {
                                FillItem(item);
                            }
                        }
                        assignNameControl.SetExistingName();
                    }
                }
                // Written on every path, so a success clears an earlier message.
                label_Error.Text = errorMessage;
            }
            catch { }
        }
        #endregion

        private void button_Ok_Click(object sender, EventArgs e)
        {
            try
            {
                // controller is set here, because OK is enabled only after SearchFinished has
                // filled the list from it. If Merge throws, the error is logged and the form stays
                // open.
                controller.Merge(foundUnits.lst, cfg);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.ALL, ex);
            }
        }

        private void frmFindUnits_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing, by Cancel or otherwise, first stops any running search.
            StopSearch();
        }
    }
}
