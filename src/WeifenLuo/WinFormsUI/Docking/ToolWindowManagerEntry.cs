using System.Collections.Generic;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// A panel registered in the ToolWindowManager, with the menu items that show its state.
    /// </summary>
    public class ToolWindowManagerEntry
    {
        public ToolWindow tw;
        public bool show;
        public int group;
        public DockState dockState;
        public List<ToolStripMenuItem> controls = new List<ToolStripMenuItem>();
    }
}
