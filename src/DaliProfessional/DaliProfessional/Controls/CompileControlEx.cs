/*
 * Hosts an OEL source editor and an output box for compiling OEL programs. Assigning OelData
 * subscribes to its change listener and copies its source lines into the editor, and it copies
 * them again when an oelSourceText change message arrives. Assigning DaliUnit moves the
 * subscription for incoming text messages to the new unit. The Make button reads program limits
 * from the unit and compiles the editor content into OelData. It then prints the compiled data,
 * variables, guid and a byte dump. Calls from other threads are moved to the UI thread with
 * Invoke, and the global event hub is joined when the control loads.
 */
using Oel;

namespace DaliProfessional.DaliProfessional.Controls
{
    using Common.Controls;
    using Common;
    using DaliCommunication;
    using Professional;
    using System;
    using System.Windows.Forms;

    public partial class CompileControl : UserControl
    {
        /// <summary>
        /// Created once and kept, so the same delegate can be removed from a unit when DaliUnit
        /// changes.
        /// </summary>
        DaliCommunication.TextMessageReceiveEventHandler textMessageReceiveEventHandler = null;
        Oel.OelData oelData = null;
        private DaliUnit_Base daliUnit = null;
        private Configuration cfg = null;

        #region Constructors
        public CompileControl()
        {
            try
            {
                InitializeComponent();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Created lazily in the OelData setter and reused, so unsubscribing from the previous
        /// OelData removes the exact delegate that was added.
        /// </summary>
        public Common.ChangeMessageEventHandler on_ChangeMessage = null;
        #endregion Constructors

        #region Register and UnRegister Events
        private void CompileControl_Load(object sender, EventArgs e)
        {
            try
            {
                // Joining the global event hub in Load means device events are only processed once
                // the control has loaded.
                Common.Global.data.EventMsg += new EventHandler(ProcessEvent);

                // Tooltips are looked up by resource key at load time rather than set in the
                // designer.
                toolStripButton_Color.ToolTipText = Resource.GetString("IDS_SyntaxHightlighting");
                toolStripButton_Make.ToolTipText = Resource.GetString("IDS_Compile");
            }
            catch
            {
            }
        }

        public void ApplicationIsClosing()
        {
            try
            {
            }
            catch
            {
            }
        }

        /// <summary>
        /// Get Or Set the Dali Unit
        /// </summary>
        /// <value>
        /// The dali unit.
        /// </value>
        public DaliUnit_Base DaliUnit
        {
            get
            {
                return daliUnit;
            }
            set
            {
                // Detaching from the previous unit first means at most one unit calls back into
                // this control. Reassigning the same unit removes and re-adds the handler, so it
                // stays subscribed exactly once.
                if (daliUnit != null)
                {
                    daliUnit.OnReceiveTextMessage -= textMessageReceiveEventHandler;
                }
                daliUnit = value;

                if (daliUnit != null)
                {
                    if (textMessageReceiveEventHandler == null)
                        textMessageReceiveEventHandler = new TextMessageReceiveEventHandler(DaliUnit_OnReceiveTextMessage);

                    daliUnit.OnReceiveTextMessage += textMessageReceiveEventHandler;
                }
            }
        }

        /// <summary>
        /// Get Or Set the data
        /// </summary>
        /// <value>
        /// The oel data.
        /// </value>
        public Oel.OelData OelData
        {
            get
            {
                return oelData;
            }
            set
            {
                // Assigning an equal value does nothing, so the editor is not reloaded.
                if (oelData == value)
                {
                }
                else
                {
                    if (oelData != null)
                    {
                        oelData.changeMessageListener.OnChangeMessage -= on_ChangeMessage;
                    }

                    oelData = value;

                    if (oelData != null)
                    {
                        if (on_ChangeMessage == null)
                            on_ChangeMessage = new Common.ChangeMessageEventHandler(ChangeMessageEventHandler);

                        oelData.changeMessageListener.OnChangeMessage += on_ChangeMessage;

                        // Fills the editor at once instead of waiting for the first change
                        // message. Assigning null only unsubscribes, and the editor keeps its last
                        // text.
                        UpdateOelSourceText();
                    }
                }
            }
        }

        private void button_SendText_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Send text to dali
        /// </summary>
        /// <param name="text">
        /// The text.
        /// </param>
        public void SendTextMessage(string text)
        {
            // Without a unit or its adapter the text is not sent and no error is reported.
            if (daliUnit != null && daliUnit.adapter != null)
            {
                daliUnit.adapter.SendTextMessage(text);
            }
        }

        public void DaliUnit_OnReceiveTextMessage(string text)
        {
        }

        public void ChangeMessageEventHandler(ChangeMessage message)
        {
            ChangeMessage nextMessage = message;
            // Walks the linked chain from the first message, handling each in order; the first
            // message is handled before chain is read.
            do
            {
                DoChangeMessageEventHandler(nextMessage);
                nextMessage = nextMessage.chain;
            } while (nextMessage != null);
        }

        /// <summary>
        /// Does the change message event handler.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        public void DoChangeMessageEventHandler(ChangeMessage message)
        {
            // Only ChangeValue messages naming oelSourceText have an effect; every other type or
            // name is ignored.
            switch (message.type)
            {
                case TypeMessage.ChangeValue:
                    {
                        if (message.name == "oelSourceText")
                        {
                            UpdateOelSourceText();
                        }
                        
                        break;
                    }
            }

        }

        public void UpdateOelSourceText()
        {
            // Change messages may arrive off the UI thread; Invoke runs the copy synchronously on
            // the thread that owns the editor.
            if (oelEditControl1.InvokeRequired)
            {
                this.Invoke(new TypeDlgUpdateOelSourceText(this.DlgUpdateOelSourceText), new object[] { });
                
            }
            else
            {
                DlgUpdateOelSourceText();
            }
        }

        /// <summary>
        /// Parameterless signature matching DlgUpdateOelSourceText, used for Invoke.
        /// </summary>
        private delegate void TypeDlgUpdateOelSourceText();

        /// <summary>
        /// Updates the oel source text.
        /// </summary>
        public void DlgUpdateOelSourceText()
        {
            // Does nothing when no OelData is set.
            if (oelData != null)
            {
                if (oelData.oelSourceText.Count > 0)
                {
                    // Builds a fresh array of copied strings, so the editor gets its own array
                    // rather than the list held by OelData.
                    string[] lines = new string[oelData.oelSourceText.Count];

                    for (int i = 0; i < oelData.oelSourceText.Count; i++)
                    {
                        string lineCopy = String.Copy(oelData.oelSourceText[i]);
                        lines[i] = lineCopy;
                    }

                    oelEditControl1.OelSourceText = lines;
                }
                else
                {
                    // An empty source list gives the editor null, not an empty array.
                    oelEditControl1.OelSourceText = null;
                }
            }


        }
        #endregion

        #region Evemt handling
        /// <summary>
        /// General event from App
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessEvent(object sender, EventArgs e)
        {
            try
            {
                Common.Global.DataInfo.DataInfoInvokeHandlerEx handler = null;

                // Reacts only when the sender's exact runtime type is DataInfo; subclasses, other
                // senders and event types other than connect and disconnect are ignored.
                if ((sender != null) && (sender.GetType() == typeof(Common.Global.DataInfo)))
                {
                    Common.Global.DataInfo receivedDataInfo = sender as Common.Global.DataInfo;
                    // Handlers receive a copy made with Set, so they work on a snapshot rather
                    // than the sender's object.
                    Common.Global.DataInfo sendingDataInfo = new Common.Global.DataInfo();
                    sendingDataInfo.Set(receivedDataInfo);

                    switch (receivedDataInfo.EventType)
                    {
                        // Both connection events go to the same handler.
                        case Common.Global.DataInfo.Events.DeviceConnected:
                        case Common.Global.DataInfo.Events.DeviceDisconnected:
                            {
                                handler = new Common.Global.DataInfo.DataInfoInvokeHandlerEx(DeviceConnectionChanged);
                                break;
                            }
                    }

                    if (handler != null)
                    {
                        // Invoke blocks the raising thread until the handler has run on the UI
                        // thread.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new Common.Global.DataInfo.DataInfoInvokeHandlerEx(handler.Invoke), new object[] { sendingDataInfo });
                        }
                        else
                        {
                            handler.Invoke(sendingDataInfo);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public void DeviceConnectionChanged(Common.Global.DataInfo diPar)
        {
            try
            {

            }
            catch
            {
            }
        }

        public void ClearLayout()
        {
            try
            {

            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the dali unit
        /// </summary>
        /// <param name="parDaliUnit">Device</param>
        public void SetDaliUnit(DaliUnit_BaseExtended parDaliUnit)
        {
            try
            {

            }
            catch
            {
            }
        }

        private void ShowControls()
        {
            try
            {

            }
            catch
            {
            }
        }

        /// <summary>
        /// Set Configuration
        /// </summary>
        /// <value>
        /// The CFG.
        /// </value>
        public Configuration Cfg
        {
            get
            {
                return cfg;
            }
            set
            {
                // Assignment only stores the reference; no refresh follows.
                if (cfg != value)
                {
                    cfg = value;
                }
            }
        }

        public void InitDisplay(Unit parOldUnit, Unit parNewUnit)
        {
            try
            {

            }
            catch
            {
            }
        }
        #endregion

        private void toolStripButton_Color_Click(object sender, EventArgs e)
        {
            try
            {
                // The tooltip for this button comes from the syntax highlighting resource string
                // set in the Load handler.
                oelEditControl1.ProcessAllLines();
            }
            catch
            {
            }
        }

        private void toolStripButton_Make_Click(object sender, EventArgs e)
        {
            try
            {
                string exceptionString = string.Empty;
                string persVarString = string.Empty;
                string unityString = string.Empty;
                OEL_Mode oelMode = OEL_Mode.None;
                // 10000 is the limit for each count when no unit is set; with a unit, its own
                // counts replace all four.
                int volatileVarCount = 10000;
                int persVarCount = 10000;
                int eventListCount = 10000;
                int stepCount = 10000;

                if (daliUnit != null)
                {
                    volatileVarCount = daliUnit.VolatileVariableCount;
                    persVarCount = daliUnit.PersitentVariableCount;
                    eventListCount = daliUnit.EventListCount;
                    stepCount = daliUnit.StepCount;
                }

                // Output is cleared before each compile, so it only shows the latest run.
                textBox_Output.Text = string.Empty;

                // Compile takes the editor's content together with oelData and the four limits,
                // and fills exceptionString when it fails; the mode passed is None.
                if (!oelEditControl1.Compile(oelData, ref persVarString, ref exceptionString, ref unityString,
                    oelMode, volatileVarCount, persVarCount, eventListCount, stepCount))
                {
                    // The header and the exception text are appended with no separator between
                    // them.
                    textBox_Output.Text += "OEL Compile Error";
                    textBox_Output.Text += exceptionString;
                }
                else
                {
                    // ToBinary is called before the text and byte dumps are written.
                    oelData.ToBinary();
                    AddTextOut(oelData.ToString());
                    AddTextOut(oelData.compileVariableContainer.ToString());
                    AddTextOut(oelData.persistentVariablesConfigContainer.ToStringLines());
                    AddTextOut("Guid: " + oelData.guid.Text);
                    AddTextOut("");

                    byte[] outData = oelData.stream.ToArray();
                    // The dump covers the bytes of oelData.stream starting at offset 0.
                    string outDataText = Common.StringUtil.ByteArrayToStringDump(outData, 0);
                    AddTextOut(outDataText);
                }
            }
            catch
            {
            }
        }

        private void AddTextOut(string parText)
        {
            // Each call rewrites the whole Text with the new part and a line break appended, so
            // every part ends on its own line.
            textBox_Output.Text += parText;
            textBox_Output.Text += Environment.NewLine;
        }
    }
}
