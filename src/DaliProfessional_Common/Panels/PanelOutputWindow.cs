/*
 * Collects protocol messages and shows them as a prefixed, growing text log. The constructor
 * creates a message listener bound to DoChangeEventHandlerControl and connects it to the shared
 * protocol container. Each AddElement message that carries a ProtocolItem is marshalled onto the
 * UI thread. Add then prefixes the text according to its category and appends it to the text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;



namespace DaliProfessional_Common.Panels
{
    public class PanelOutputWindow : ToolWindow
    {
        private System.Windows.Forms.ComboBox comboBox;
        private System.Windows.Forms.TextBox textBox1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Listener that forwards protocol-container changes to DoChangeEventHandlerControl. It is
        /// created and connected once per panel in the constructor.
        /// </summary>
        public Common.MessageListenerHelper messageListener = null;

        #region Constructor
        public PanelOutputWindow()
        {
            InitializeComponent();
            #region Create delegate to process data automatic
            if (messageListener == null)
            {
                messageListener = new Common.MessageListenerHelper(this, new Common.ChangeMessageEventHandler(DoChangeEventHandlerControl), "StatusControl");
            }
            messageListener.SingleConnect(Common.ProtocolCenter.protocolContainer);
            #endregion
        }
        #endregion

        #region OutputWindow
        private delegate void TypeDlgOutputWindow(Common.ProtocolItem parOutput, bool lf);
        /// <summary>
        /// Invoke is synchronous, so the thread that raised the message waits until the line has
        /// been appended.
        /// </summary>
        private void OutputWindow(Common.ProtocolItem parOutput, bool lf)
        {
            if (this.InvokeRequired)
            {
                TypeDlgOutputWindow d = new TypeDlgOutputWindow(Add);
                this.Invoke(d, new object[] { parOutput, lf});
            }
            else
            {
                Add(parOutput, lf);
            }
        }
        /// <summary>
        /// Items with null or empty text are dropped, and so are categories other than the four
        /// handled here. For example, an ERROR item "Port closed" with lf set becomes "Error: Port
        /// closed\r\n".
        /// </summary>
        public void Add(Common.ProtocolItem parOutput, bool lf)
        {
            if (parOutput.text != null && parOutput.text.Length != 0)
            {
                string s = parOutput.text;
                if (lf)
                {
                    s += "\r\n";
                }

                switch (parOutput.protocolType)
                {

                    case Common.Interfaces.LogbookTypes.RaiseCategory.DEBUG:
                        {
                            // Debug lines are written without a prefix.
                            Add2Wnd(s);
                            break;
                        }
                    case Common.Interfaces.LogbookTypes.RaiseCategory.ERROR:
                        {
                            Add2Wnd("Error: " + s);
                            break;
                        }
                    case Common.Interfaces.LogbookTypes.RaiseCategory.INFO:
                        {
                            Add2Wnd("Status: " + s);
                            break;
                        }
                    case Common.Interfaces.LogbookTypes.RaiseCategory.WARNING:
                        {
                            Add2Wnd("Warning: " + s);
                            break;
                        }
                }
            }
        }

        private void Add2Wnd(string parTxt)
        {
            textBox1.Text += parTxt;
            textBox1.SelectionStart = textBox1.Text.Length;
            textBox1.ScrollToCaret();
        }
        /// <summary>
        /// Replaces the whole log instead of appending to it.
        /// </summary>
        private void Write2Wnd(string parTxt)
        {
            textBox1.Text = parTxt;
            textBox1.SelectionStart = textBox1.Text.Length;
            textBox1.ScrollToCaret();
        }
        #endregion

        #region PanelOutputWindow_Load
        private void PanelOutputWindow_Load(object sender, EventArgs e)
        {
            try
            {
                // The localized title replaces the designer's "Output" once the window loads.
                TabText = Common.Resource.GetString("IDS_Panel_Output");
                this.Text = Common.Resource.GetString("IDS_Panel_Output");
            }
            catch { }
        }
        #endregion

        #region DoChagneEventHandlerControl ShowStatus Add
        public void DoChangeEventHandlerControl(Common.ChangeMessage message)
        {
            try
            {
                // Only AddElement is handled; every other message type is ignored.
                switch (message.type)
                {
                    case Common.TypeMessage.AddElement:
                        {
                            if (message.element != null)
                            {
                                Common.ProtocolItem pi = message.element as Common.ProtocolItem;
                                if (pi != null)
                                {
                                    OutputWindow(pi, true);
                                }
                            }
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelOutputWindow));
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // comboBox
            // 
            this.comboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.Enabled = false;
            this.comboBox.Items.AddRange(new object[] {
            "Build"});
            this.comboBox.Location = new System.Drawing.Point(0, 0);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(258, 21);
            this.comboBox.TabIndex = 1;
            this.comboBox.Visible = false;
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(0, 21);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(258, 344);
            this.textBox1.TabIndex = 2;
            this.textBox1.WordWrap = false;
            // 
            // PanelOutputWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(258, 365);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.comboBox);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PanelOutputWindow";
            this.TabText = "Output";
            this.Text = "Output";
            this.Load += new System.EventHandler(this.PanelOutputWindow_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
