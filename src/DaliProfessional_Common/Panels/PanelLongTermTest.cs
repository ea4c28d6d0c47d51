/*
 * Runs a repeating gateway scan: each run searches couplers through a Controller and, when it
 * completes, starts the next run. The GateWay button creates a fresh Controller for the current
 * DaliUnit, hooks DelegateStepFunction to its step callback and starts run 1. Each step callback
 * writes the step type and any found unit into the text box. A gateway whose channel count is not
 * one of the listed values cancels the scan and returns the state to idle, as does a port error.
 * SearchDone counts the finished run and starts the next one. currentState is the only state that
 * decides the toolbar: Set enables GateWay when idle and Stop while reading, always on the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DaliCommunication;
using Common.FindUnits;
using Professional;
using Common.Controls;
using Common;
using WeifenLuo.WinFormsUI.Docking;




namespace DaliProfessional_Common.Panels
{
    public class PanelLongTermTest : ToolWindow
    {
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_GateWay;
        private System.Windows.Forms.ToolStripButton toolStripButton_Stop;
        private System.Windows.Forms.TextBox textBox1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Unit handed to each new Controller. It is read when the GateWay button is pressed, so a
        /// change takes effect on the next start.
        /// </summary>
        public DaliUnit_BaseExtended DaliUnit
        {
            get { return daliUnit; }
            set { daliUnit = value; }
        }

        #region SetDaliUnit
        public override void SetDaliUnit(DaliCommunication.DaliUnit_Base parDaliUnit)
        {
            try
            {
                // The as-cast leaves daliUnit null when the given unit is not a
                // DaliUnit_BaseExtended.
                daliUnit = parDaliUnit as DaliUnit_BaseExtended;
            }
            catch { }
        }
        #endregion

        #region TypeDlgOutputWindow
        /// <summary>
        /// Signature used to marshal text output onto the UI thread.
        /// </summary>
        delegate void TypeDlgOutputWindow(string txt, bool lf, bool add);
        #endregion
        #region TypeDlgSet
        delegate void TypeDlgSet();
        #endregion
        #region private member
        Controller controller = null;

        /// <summary>
        /// Number of the current run. It is set to 1 on start, raised on each SearchDone, and shown
        /// in every run header.
        /// </summary>
        int testCnt = 0;

        TestState currentState = TestState.idle;
        DaliUnit_BaseExtended daliUnit = null;
        #endregion
        /// <summary>
        /// idle enables only the GateWay button and readDeviceData enables only Stop; SetDelegate
        /// applies this mapping.
        /// </summary>
        private enum TestState
        {
            idle,
            readDeviceData,
        }

        #region Constructor
        public PanelLongTermTest()
        {
            InitializeComponent();

            TabText = "Long Term Test";
            this.Text = "Long Term Test";
            //
            Set();
        }
        #endregion
        #region PanelPanelLongTermTest_Load
        private void PanelPanelLongTermTest_Load(object sender, EventArgs e)
        {
            try
            {

            }
            catch { }
        }
        #endregion



        /// <summary>
        /// Step callback invoked by the Controller, possibly off the UI thread. It returns Continue
        /// unless a gateway channel check fails, in which case it returns Cancel. Any exception
        /// inside is caught, and the buttons are still resynced afterwards.
        /// </summary>
        private Common.ResultType DelegateStepFunction(DelegateType type, object obj)
        {
            Common.ResultType ret = Common.ResultType.Continue;
            String txt = String.Empty;
            try
            {
                FoundUnit fu = obj as FoundUnit;
                OutputWindow(type.ToString());

                if (fu != null)
                {
                    // The found unit is formatted as couplers and collapsed onto one output line
                    // by replacing line breaks with " - ".
                    txt = fu.Format(DataType.Couplers, Common.Global.data.controlGearList);
                    txt = txt.Replace(Environment.NewLine, "  -  ");
                    OutputWindow(txt);
                }

                switch (type)
                {
                    case DelegateType.PortAddressOccupied:
                    case DelegateType.ScanPortAddressOccupied:
                        if (fu != null)
                        {
                        }
                        break;
                    case DelegateType.PortAddressShared:
                        break;
                    case DelegateType.PreControllerFound:
                    case DelegateType.ScanPreControllerFound:
                        break;
                    case DelegateType.PostControllerFound:
                    case DelegateType.ScanPostControllerFound:
                        if (fu != null)
                        {
                        }
                        break;
                    case DelegateType.PortError:
                        // A port error ends the test only on this panel's side: the state goes
                        // back to idle, and Set below re-enables the GateWay button.
                        currentState = TestState.idle;
                        break;
                    case DelegateType.PortWarning:
                        break;
                    case DelegateType.PortRetry:
                    case DelegateType.PortClearOnRandomize:
                        // The unboxing cast needs obj to be a boxed byte. Anything else throws,
                        // the outer catch handles it, and the step still returns Continue.
                        byte chn = (byte)obj;
                        break;
                    case DelegateType.PortFinished:
                        break;
                    case DelegateType.PortScanFinished:
                        break;
                    case DelegateType.ScanPortData:
                    case DelegateType.ReadPortData:
                        break;
                    case DelegateType.StartScanUnitData:
                    case DelegateType.StartReadUnitData:
                        #region switch case
                        FoundUnit foundUnit = obj as FoundUnit;

                        break;
		                #endregion
                    case DelegateType.MergeData:
                        if (fu != null)
                        {
                        }
                        break;
                    case DelegateType.ReadUnitData:
                        {
                            if (fu != null)
                            {
                            }
                        }
                        break;
                    case DelegateType.FinishScanUnitData:
                    case DelegateType.FinishReadUnitData:
                        {
                            if (fu != null)
                            {
                                string value = string.Empty;
                                // Only EBusDaliGateway units are checked. For any other unit type
                                // value stays empty and the scan continues.
                                if (fu.type == Professional.DataType.EBusDaliGateway)
                                {
                                    if (fu.existingChannels == null)
                                    {
                                        value = "number of channels invalid";
                                    }
                                    else
                                    {
                                        // Counts 0, 4, 7, 13 and 255 pass. Any other count fails:
                                        // 5 channels, for example, gives "number of channels: 5",
                                        // and the scan is cancelled. A null channel list fails as
                                        // well.
                                        switch (fu.existingChannels.Count)
                                        {
                                            case 0:
                                            case 4:
                                            case 7:
                                            case 13:
                                            case 255:
                                                break;
                                            default:
                                                value = "number of channels: " + fu.existingChannels.Count.ToString();
                                                break;
                                        }
                                    }
                                }
                                if (value.Length != 0)
                                {
                                    OutputWindow("Autsch - Scan finished");
                                    OutputWindow(value);
                                    // return abort scan
                                    ret = Common.ResultType.Cancel;
                                    currentState = TestState.idle;
                                }
                            }
                            break;
                        }
                    case DelegateType.SearchDone:
                        {
                            // SearchDone does not check currentState. GateWay_StartTest sets it
                            // back to readDeviceData, so runs repeat until Stop or an error
                            // changes the course. Passing false keeps the earlier runs' output in
                            // the window.
                            testCnt++;
                            // start next run
                            GateWay_StartTest(false);
                            break;
                        }
                }
            }
            catch { }
            // Runs after every step, including one that threw, so the buttons always match
            // currentState when the callback returns.
            Set();
            return ret;
        }


        #region OutputWindow
        private void OutputWindow(string txt)
        {
            OutputWindow(txt, true, true);
        }
        /// <summary>
        /// Invoke is synchronous, so the calling thread waits until the text has been written. lf
        /// appends a line break, and add=false clears the box first.
        /// </summary>
        private void OutputWindow(string txt, bool lf, bool add)
        {
            if (this.InvokeRequired)
            {
                TypeDlgOutputWindow d = new TypeDlgOutputWindow(Write2Wnd);
                this.Invoke(d, new object[] { txt, lf, add });
            }
            else
            {
                Write2Wnd(txt, lf, add);
            }
        }
        private void Write2Wnd(string parTxt, bool newline, bool add)
        {
            if (add == false)
            {
                textBox1.Text = string.Empty;
            }
            // Appending through Text rebuilds the whole string, so each line costs time
            // proportional to the log length.
            textBox1.Text += parTxt;
            if (newline) textBox1.Text += Environment.NewLine;
            // Moving the caret to the end and scrolling to it keeps the newest line in view.
            textBox1.SelectionStart = textBox1.Text.Length;
            textBox1.ScrollToCaret();
        }

        #endregion
        #region Set
        /// <summary>
        /// Marshals the button update onto the UI thread and waits for it to finish.
        /// </summary>
        private void Set()
        {
            if (InvokeRequired)
            {
                TypeDlgSet d = new TypeDlgSet(SetDelegate);
                this.Invoke(d);
            }
            else
            {
                SetDelegate();
            }
        }
        private void SetDelegate()
        {
            try
            {
                switch (currentState)
                {
                    case TestState.idle:
                        toolStripButton_GateWay.Enabled = true;
                        toolStripButton_Stop.Enabled = false;
                        break;
                    case TestState.readDeviceData:
                        toolStripButton_GateWay.Enabled = false;
                        toolStripButton_Stop.Enabled = true;
                        break;
                }
            }
            catch { }
        }
        #endregion

        #region toolStripButton_Stop_Click
        private void toolStripButton_Stop_Click(object sender, EventArgs e)
        {
            try
            {
                // controller is null until the first GateWay press, and the state is still forced
                // to idle then.
                if (controller != null)
                {
                    controller.Stop();
                }
                currentState = TestState.idle;
                Set();
                OutputWindow("Test stopped");
            }
            catch { }
        }
        #endregion

        #region toolStripButton_GateWay_Click

        private void toolStripButton_GateWay_Click(object sender, EventArgs e)
        {
            try
            {
                // Each press builds a new Controller from the current DaliUnit and the global
                // configuration, then subscribes this panel to its steps.
                controller = new Controller(daliUnit, Common.Global.data.Cfg);
                controller.DelegateStep += new Step(DelegateStepFunction);
                testCnt = 1;
                GateWay_StartTest(true);
            }
            catch
            {
                // If creating or starting the controller throws, the buttons are resynced to the
                // unchanged state.
                Set();
            }
        }
        private void GateWay_StartTest(bool ClearWindow)
        {
            try
            {
                // With ClearWindow true, add is false, so the window is cleared before the
                // separator line is written. The first run starts on a clean window and later runs
                // append.
                OutputWindow("------------------------------------------------------", true, (!ClearWindow));
                OutputWindow("Start Test ");
                OutputWindow(String.Format("Test Count ({0})", testCnt));
                // The state changes to readDeviceData only after SearchCouplers returns. If it
                // throws, the state and the buttons stay as they were.
                controller.SearchCouplers();
                currentState = TestState.readDeviceData;
                Set();
            }
            catch { }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelLongTermTest));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_GateWay = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Stop = new System.Windows.Forms.ToolStripButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_GateWay,
            this.toolStripButton_Stop});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(515, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton_GateWay
            // 
            this.toolStripButton_GateWay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_GateWay.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_GateWay.Image")));
            this.toolStripButton_GateWay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_GateWay.Name = "toolStripButton_GateWay";
            this.toolStripButton_GateWay.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_GateWay.Text = "Scan device data (All ports)";
            this.toolStripButton_GateWay.Click += new System.EventHandler(this.toolStripButton_GateWay_Click);
            // 
            // toolStripButton_Stop
            // 
            this.toolStripButton_Stop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Stop.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Stop.Image")));
            this.toolStripButton_Stop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Stop.Name = "toolStripButton_Stop";
            this.toolStripButton_Stop.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Stop.Text = "Stop test";
            this.toolStripButton_Stop.Click += new System.EventHandler(this.toolStripButton_Stop_Click);
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(0, 25);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(515, 364);
            this.textBox1.TabIndex = 3;
            this.textBox1.WordWrap = false;
            // 
            // PanelLongTermTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(515, 389);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.toolStrip1);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PanelLongTermTest";
            this.TabText = "Long Term Test";
            this.Text = "Long Term Test";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
