/*
 * Docked tool window showing a read-only grid of DALI resource figures, with one row per resource
 * kind and one column per port plus a total column. The first column holds the row labels. A
 * drop-down chooses whether used, available or maximum values are shown. On load the grid and
 * drop-down are built and labelled, then filled by running the selection handler once. The grid is
 * refilled from Common.Global.data.Cfg.DaliRes.lstRes whenever the selection changes or the shared
 * data object raises a DaliResourceChanged event, which is marshalled onto the UI thread first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;
using DaliCommunication;

using Professional;
using Common.Controls;
using Common;

namespace DaliProfessional_Common.Panels
{
    public class PanelDaliStatusResource : ToolWindow
    {
        private DataGridView dataGridView1;
        private ComboBox comboBox;
        /// <summary>
        /// Current value mode passed to every GetValueString and GetTextColor call; it starts as
        /// Used to match combo index 0.
        /// </summary>
        Professional.DaliResourceStateValue.ValueMode vm = DaliResourceStateValue.ValueMode.Used;
        List<BoxData> comboData = new List<BoxData>();

        /// <summary>
        /// Seven rows, one per label written in Load; row index i is cast to
        /// DaliResourceState.ValueType i, so the label order must follow that enum.
        /// </summary>
        private int nrRows = 7;
        /// <summary>
        /// Six columns: labels at index 0, port columns from index 1, and the total column at index
        /// 5 (entryColumnTotal).
        /// </summary>
        private int nrColumnsRows = 6;

        private int entryColumnTotal = 5;

        private System.ComponentModel.IContainer components = null;

        #region constructor

        public PanelDaliStatusResource()
        {
            InitializeComponent();
            dataGridView1.RowHeadersVisible = false;
            // Subscribes to the shared data object's events before the window is loaded;
            // ProcessEvent ignores everything but resource changes.
            Common.Global.data.EventMsg += new EventHandler(ProcessEvent);
        }

        #endregion

        #region "page specified interface implementation"
        public override void ClearLayout()
        {
        }
        #endregion

        private void PanelDaliStatusResource_Load(object sender, EventArgs e)
        {
            try
            {
                CreateDataGridView();
                TabText = Resource.GetString("IDS_Panel_DaliResourceStatus");
                Text = Resource.GetString("IDS_Panel_DaliResourceStatus");

                dataGridView1.Columns[0].Name = Resource.GetString("IDS_Value");
                // Port columns start at index 1 because column 0 holds the row labels.
                for (int i = 0; i < Const.Port_Amount; i++)
                {
                    dataGridView1.Columns[1 + i].Name =string .Format( Resource.GetString("IDS_PortWithNr"),Unit.PortName( i));
                }
                dataGridView1.Columns[entryColumnTotal].Name = Resource.GetString("IDS_Total");

                dataGridView1.Rows[0].Cells[0].Value = Resource.GetString("IDS_Ballasts");
                dataGridView1.Rows[1].Cells[0].Value = Resource.GetString("IDS_Couplers");
                dataGridView1.Rows[2].Cells[0].Value = Resource.GetString("IDS_Groups");
                dataGridView1.Rows[3].Cells[0].Value = Resource.GetString("IDS_Scenes");
                dataGridView1.Rows[4].Cells[0].Value = Resource.GetString("IDS_Current") +
                    " (" + Resource.GetString("IDS_CurrentUnit") + ")";
                dataGridView1.Rows[5].Cells[0].Value = Resource.GetString("IDS_LightSensorInRegulation");
                dataGridView1.Rows[6].Cells[0].Value = Resource.GetString("IDS_PirInFunction");

                // Runs the selection handler once so the grid is filled with the initial mode
                // right after labelling.
                comboBox_SelectionChangeCommitted(sender, e);
            }
            catch { }
        }

        #region "private methods"

        private void CreateDataGridView()
        {
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.RowCount = nrRows;
            dataGridView1.ColumnCount = nrColumnsRows;

            for (int ixRow = 0; ixRow < dataGridView1.Rows.Count; ixRow++)
            {
                for (int ixCol = 0; ixCol < dataGridView1.Columns.Count; ixCol++)
                {
                    try
                    {
                        dataGridView1.Rows[ixRow].Cells[ixCol].ReadOnly = true;
                    }
                    catch { }
                }

            }

            // Entries are added in Used, Available, Max order, so SelectedIndex 0 below selects
            // Used, matching the starting value of vm.
            comboData.Add(new BoxData(Resource.GetString("IDS_ResourcesUsed"), DaliResourceStateValue.ValueMode.Used));
            comboData.Add(new BoxData(Resource.GetString("IDS_ResourcesAvailable"), DaliResourceStateValue.ValueMode.Available));
            comboData.Add(new BoxData(Resource.GetString("IDS_ResourcesMaximum"), DaliResourceStateValue.ValueMode.Max));

            comboBox.DataSource = comboData;
            comboBox.ValueMember = BoxData.ValueMember;
            comboBox.DisplayMember = BoxData.DisplayMember;

            comboBox.SelectedIndex = 0;

        }

        private void SetDataGridView()
        {
            try
            {
                for (int ixRow = 0; ixRow < dataGridView1.Rows.Count; ixRow++)
                {
                    // Columns follow lstRes: entry ixCol fills grid column ixCol + 1, so lstRes[0]
                    // goes to column 1 beside the labels.
                    for (int ixCol = 0; ixCol < Common.Global.data.Cfg.DaliRes.lstRes.Count; ixCol++)
                    {
                        try
                        {
                            if (dataGridView1.ColumnCount > ixCol && dataGridView1.Rows.Count > ixRow)
                            {
                                try
                                {
                                    // The row index doubles as the ValueType, so row 0 asks each
                                    // resource for ValueType 0 in the current mode vm.
                                    dataGridView1.Rows[ixRow].Cells[ixCol + 1].Value =
                                        Common.Global.data.Cfg.DaliRes.lstRes[ixCol].GetValueString((DaliResourceState.ValueType)ixRow, vm);
                                    dataGridView1.Rows[ixRow].Cells[ixCol+1].Style.ForeColor = 
                                        Common.Global.data.Cfg.DaliRes.lstRes[ixCol].GetTextColor((DaliResourceState.ValueType)ixRow, vm);
                                }
                                catch { }
                            }
                        }
                        catch { }

                    }
                }
            }
            catch { }

        }

        #endregion

        #region "eventhandler"
        private void comboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectedItem is the BoxData whose Data holds the ValueMode given when
            // CreateDataGridView built the list.
            BoxData data = (BoxData)comboBox.SelectedItem;
            if (data != null)
            {
                
                vm = (DaliResourceStateValue.ValueMode)data.Data;
                // Posts a DaliResourceCalc event to the shared data object before the grid is
                // refreshed with the new mode.
                Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.DaliResourceCalc);
                SetDataGridView();
            }
        }

        #region "process common events, eg. dataInfo is changed"

        private void ProcessEvent(object sender, EventArgs e)
        {
            try
            {

                Common.Global.DataInfo.DataInfoInvokeHandler daliDataInfoHandler = null;

                if (sender != null)
                {
                    // Exact type comparison: only a sender whose runtime type is DataInfo itself
                    // is handled, not a derived type.
                    if (sender.GetType() == typeof(Common.Global.DataInfo))
                    {
                        Common.Global.DataInfo diSender = sender as Common.Global.DataInfo;

                        switch (diSender.EventType)
                        {
                            case Common.Global.DataInfo.Events.DaliResourceChanged:
                                daliDataInfoHandler = new Common.Global.DataInfo.DataInfoInvokeHandler(DaliResourceIsChanged);
                                break;
                        }


                        if (daliDataInfoHandler != null)
                        {
                            // Events can be raised off the UI thread; Invoke runs the handler
                            // synchronously on the thread that owns this window, because grid
                            // cells must only be touched from there.
                            if (this.InvokeRequired)
                            {
                                Common.Global.DataInfo.DataInfoInvokeHandler d = new Common.Global.DataInfo.DataInfoInvokeHandler(daliDataInfoHandler.Invoke);
                                this.Invoke(d, new object[] { diSender, e });
                            }
                            else
                                daliDataInfoHandler(diSender, e);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures while dispatching are logged to file at ERROR level instead of being
                // passed back to whoever raised the event.
                ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.FILE, ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread; it ignores its arguments and rereads all values for the current
        /// mode.
        /// </summary>
        public void DaliResourceIsChanged(Common.Global.DataInfo diPar, EventArgs e)
        {
            SetDataGridView();
        }

        #endregion

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelDaliStatusResource));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.comboBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(0, 18);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(255, 347);
            this.dataGridView1.TabIndex = 0;
            // 
            // comboBox
            // 
            this.comboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.Items.AddRange(new object[] {
            "Build"});
            this.comboBox.Location = new System.Drawing.Point(0, 0);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(255, 21);
            this.comboBox.TabIndex = 2;
            this.comboBox.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // PanelDaliStatusResource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(255, 365);
            this.Controls.Add(this.comboBox);
            this.Controls.Add(this.dataGridView1);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PanelDaliStatusResource";
            this.TabText = "Dali resource status";
            this.Text = "Dali resource status";
            this.Load += new System.EventHandler(this.PanelDaliStatusResource_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
