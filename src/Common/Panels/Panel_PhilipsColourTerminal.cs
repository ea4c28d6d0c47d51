/*
 * A dockable tool window that hosts the terminal control and keeps its port container in line with
 * the current DALI unit. The unit arrives either through SetDaliUnit or through an
 * "actualDaliUnit" broadcast. The constructor starts with no unit and subscribes to the static
 * BroadcastMessageCenter event. The handler passes matching messages to InvokeHelper, which runs
 * DlgBroadcastMessageInvoke.
 */
using System;
using System.Windows.Forms;

using DaliCommunication;
using Common;
using Common.Interfaces;
using WeifenLuo.WinFormsUI.Docking;
using Common.Controls;

using SYROVIO.LMS.Localization;

namespace Common.Panels
{
    public partial class Panel_PhilipsColourTerminal : ToolWindow 
    {
        public Panel_PhilipsColourTerminal()
        {
            InitializeComponent();

            // control painting
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // Starts with the terminal control's container set to null, so it shows no ports until
            // a unit arrives.
            SetDaliUnitIntern(null);
            BroadcastMessageCenter.ReceiveEventHandler += new EventHandler(this.DlgReceiveBroadcastMessage);
        }

        public void DlgReceiveBroadcastMessage(object sender, EventArgs e)
        {
            // The message travels as sender, not in EventArgs. Senders of any other type are
            // ignored.
            BroadcastMessage message = sender as BroadcastMessage;
            if (null != message)
            {
                if (message.Type == "actualDaliUnit")
                {
                    message.InvokeHelper(this, new BroadcastMessageInvokeHandler(DlgBroadcastMessageInvoke), e);
                }
            }
        }

        public void DlgBroadcastMessageInvoke(BroadcastMessage message, EventArgs e)
        {
            if (message.Type == "actualDaliUnit")
            {
                // If Data1 is not a DaliUnit_Base, the cast yields null and the container is
                // cleared.
                DaliUnit_Base unit = message.Data1 as DaliUnit_Base;

                SetDaliUnitIntern(unit);
            }
        }

        public override void SetDaliUnit(DaliUnit_Base daliUnit)
        {
            SetDaliUnitIntern(daliUnit);
        }

        private void SetDaliUnitIntern(DaliUnit_Base daliUnit)
        {
            if (null == daliUnit)
            {
                prevaledTerminalControl.DaliPortContainer = null;
            }
            else
            {
                prevaledTerminalControl.DaliPortContainer = daliUnit.daliPortContainer;
            }
        }
     }
}
