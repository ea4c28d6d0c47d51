/*
 * Extends the base walk that replaces control texts with resource strings. It also skips
 * DateTimePicker, translates DockContent tab texts and descends into the menu items of a
 * MenuStrip. The base methods are hidden with new, and the base recursion calls only base methods,
 * so callers must use this class's RecurseThroughText to get these additions. Texts starting with
 * IDS_ are looked up as ids, and other texts go through GetStringFromText.
 */
using System;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;
using WeifenLuo.WinFormsUI.Docking;

namespace Common
{
    public class ResourceHelper : SimpleResourceHelper
    {
        new public static void RecurseThroughText(Control self)
        {
            SetTextItem(self);

            foreach (Control control in self.Controls)
            {
                Type type = control.GetType();
                // The type check is exact, so only a plain ToolStrip goes to SetTextToolStrip.
                // MenuStrip and other subclasses recurse as controls instead and reach the
                // MenuStrip block below.
                if (type == typeof(ToolStrip))
                {
                    SetTextToolStrip(control as ToolStrip);
                }
                else
                {
                    RecurseThroughText(control);
                }
            }

            // The MenuStrip's own text was already handled at 990. Here its ToolStripMenuItem and
            // ToolStripDropDownButton items are walked, and errors are logged to the file instead
            // of thrown.
            if (null != (self as MenuStrip))
            {
                try
                {
                    foreach (object item in (self as MenuStrip).Items)
                    {
                        if (item is ToolStripMenuItem)
                        {
                            RecurseThroughText(item as ToolStripMenuItem);
                        }
                        else if (item is ToolStripDropDownButton)
                        {
                            RecurseThroughText(item as ToolStripDropDownButton);
                        }
                    }
                }
                catch (Exception exc)
                {
                    ProtocolCenter.Add(Interfaces.LogbookTypes.RaiseCategory.ERROR, Interfaces.LogbookTypes.Logging.FILE, exc.Message);
                }
            }
        }

        private static void SetTextItem(Control self)
        {
            // The check is exact. A DateTimePicker's Text holds its displayed date, so it is left
            // alone.
            if (typeof(DateTimePicker) == self.GetType())
            {
                return;
            }

            SimpleResourceHelper.SetTextItem(self);

            DockContent dockContent = self as DockContent;
            if (null != dockContent)
            {
                // Tab texts follow the same IDS_ rule as control texts.
                if ((dockContent.TabText.Length >= IdsPrefix.Length)
                    && (IdsPrefix == dockContent.TabText.Substring(0, IdsPrefix.Length)))
                {
                    dockContent.TabText = Resource.GetString(dockContent.TabText);
                }
                else
                {
                    dockContent.TabText = Resource.GetStringFromText(dockContent.TabText);
                }
            }
        }

        private static void RecurseThroughText(ToolStripDropDownItem self)
        {
            SimpleResourceHelper.SetTextItem(self);

            foreach (ToolStripItem item in self.DropDownItems)
            {
                // Only items that can drop down are translated. Separators, labels and text boxes
                // inside a drop-down are skipped entirely.
                if (null != (item as ToolStripDropDownItem))
                {
                    RecurseThroughText(item as ToolStripDropDownItem);
                }
            }
        }

        private static void RecurseThroughText(ToolStripMenuItem self)
        {
            SimpleResourceHelper.SetTextItem(self);

            foreach (ToolStripItem item in self.DropDownItems)
            {
                if (null != (item as ToolStripDropDownItem))
                {
                    RecurseThroughText(item as ToolStripDropDownItem);
                }
            }
        }
    }
}
