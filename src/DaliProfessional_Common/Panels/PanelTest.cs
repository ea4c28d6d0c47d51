using System.Windows.Forms;

using DaliCommunication;
using DaliProfessional.DaliProfessional.Controls;
using WeifenLuo.WinFormsUI.Docking;

namespace DaliProfessional_Common.Panels
{
    /// <summary>
    /// Panel of the device test. The TestControl follows the selection itself (Global.data.EventMsg);
    /// the panel hands it the unit, the layout reset and the closing of the application.
    /// </summary>
    public class PanelTest : ToolWindow
    {
        private TestControl testControl1;

        public PanelTest()
        {
            testControl1 = new TestControl();
            testControl1.Dock = DockStyle.Fill;
            testControl1.Name = "testControl1";
            Controls.Add(testControl1);
            HideOnClose = true;
            Name = "PanelTest";
        }

        public override void SetDaliUnit(DaliUnit_Base daliUnit)
        {
            testControl1.SetDaliUnit(daliUnit as DaliUnit_BaseExtended);
        }

        public override void ClearLayout()
        {
            testControl1.ClearLayout();
        }

        public override void ApplicationIsClosing()
        {
            testControl1.ApplicationIsClosing();
        }
    }
}
