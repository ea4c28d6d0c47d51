using System.Collections.Generic;
using Common;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// Base of all panels: a dock content that the ToolWindowManager registers, shows by access
    /// level and hands the unit, the access level and the panel data to.
    /// </summary>
    public class ToolWindow : DockContent
    {
        /// <summary>
        /// Internal id given by ToolWindowManager.AddPanel; also the XML element name of the panel data.
        /// </summary>
        public string id;

        public bool UseAccessLevel;

        public RightManagementChecker rmc = new RightManagementChecker();

        /// <summary>
        /// Dock the panel like Show(dockPanel, dockState); with activate false the panel is docked
        /// without being activated.
        /// </summary>
        public void Show(DockPanel dockPanel, DockState dockState, bool activate)
        {
            if (activate)
            {
                Show(dockPanel, dockState);
            }
            else
            {
                dockPanel.SuspendLayout(true);
                DockHandler.DockPanel = dockPanel;
                if (DockHandler.PanelPane == null)
                {
                    DockPane pane = null;
                    foreach (DockPane p in dockPanel.Panes)
                    {
                        if ((p.DockState == dockState) && ((pane == null) || p.IsActivated))
                        {
                            pane = p;
                        }
                    }
                    DockHandler.Pane = pane ?? dockPanel.Theme.Extender.DockPaneFactory.CreateDockPane(this, dockState, true);
                }
                DockHandler.DockState = dockState;
                dockPanel.ResumeLayout(true, true);
            }
        }

        public virtual void SetDaliUnit(DaliCommunication.DaliUnit_Base daliUnit)
        {
        }

        public virtual void SetCurrentAccessLevelValue(AccessRight level)
        {
        }

        public virtual void SetPersitentData(List<object> dataList)
        {
        }

        public virtual void ApplicationIsClosing()
        {
        }

        public virtual void ClearLayout()
        {
        }

        public virtual void WriteXml(XmlWriter writer)
        {
        }

        public virtual void ReadXml(XmlReader reader)
        {
        }
    }
}
