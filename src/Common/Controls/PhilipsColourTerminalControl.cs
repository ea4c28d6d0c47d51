/*
 * A user control that pairs a port and address selector with a colour control. The constructor
 * hands the selector to the colour control. Setting DaliPortContainer sizes the selector to the
 * port count and passes the container on. UpdateInfo shows or clears an error text, moving the
 * update to the UI thread with Invoke when needed.
 */
using System;
using System.Windows.Forms;

using Common.Interfaces;
using DaliCommunication;
using DaliCommunication.Controls;

namespace Common.Controls
{
    public partial class PhilipsColourTerminalControl : UserControl
    {
        delegate void TypeDlgUpdateInfo(string s);
        DaliPortContainer daliPortContainer = null;

        public PhilipsColourTerminalControl()
        {
            InitializeComponent();

            // 
            // Console
            // 
            consolePrevaledControl.Selector = this.selector;
        }

        public DaliPortContainer DaliPortContainer
        {
            get
            {
                return daliPortContainer;
            }
            set
            {
                this.daliPortContainer = value;
                if (this.daliPortContainer != null)
                {
                    // The count is cast to byte, so a count of 256 wraps to 0. A null container
                    // leaves PortSize unchanged but is still passed on.
                    selector.PortSize = (byte)daliPortContainer.Count;
                }
                consolePrevaledControl.DaliPortContainer = value;
            }
        }

        void Control_OnUpdateInfo(object sender, bool replyError)
        {
            UpdateInfo(replyError);
        }

        void UpdateInfo(bool replyError)
        {
            string s;
            if (replyError)
                s = "Receive Error";
            else
                s = "";

            // Invoke blocks the calling thread until the UI thread has set the label.
            if (label_Error.InvokeRequired)
            {
                TypeDlgUpdateInfo DlgUpdateInfo = new TypeDlgUpdateInfo(this.DlgUpdateInfo);
                this.Invoke(DlgUpdateInfo, s);
            }
            else
            {
                DlgUpdateInfo(s);
            }
        }

        void DlgUpdateInfo(string s)
        {
            label_Error.Text = s;
        }
    }
}
