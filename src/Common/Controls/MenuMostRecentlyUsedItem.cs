/*
 * Menu item for a recently used entry: its data string goes in Tag, its caption in Text, and the
 * caller's handler is attached to Click.
 */
using System;
using System.Windows.Forms;

namespace Common.Controls
{
    /// <summary>
    /// MenuMostRecentlyUsedItem
    /// </summary>
    public class MenuMostRecentlyUsedItem : ToolStripMenuItem
    {
        public MenuMostRecentlyUsedItem()
        {
            this.Tag = null;
            this.Text = "";
        }

        public MenuMostRecentlyUsedItem(string parData, string parText, EventHandler eventHandler)
        {
            this.Tag = parData;
            this.Text = parText;
            this.Click += eventHandler;
        }
    }
}
