/*
 * Translates the texts of a control tree by walking the controls depth first. A non-empty control
 * text starting with IDS_ is replaced by the resource for that id, and any other non-empty text
 * goes through GetStringFromText. ToolStrips are handled through their items, including one level
 * of drop-down items. Item texts and tooltips always go through GetString, whatever their prefix.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Common
{
    public class SimpleResourceHelper
    {
        protected const string IdsPrefix = "IDS_";

        public static void RecurseThroughText(Control self)
        {
            SetTextItem(self);

            foreach (Control control in self.Controls)
            {
                // is matches subclasses too, so a MenuStrip or StatusStrip also goes to
                // SetTextToolStrip, and the children of a strip are not walked as controls.
                if (control is ToolStrip)
                {
                    SetTextToolStrip(control as ToolStrip);
                }
                else
                {
                    RecurseThroughText(control);
                }
            }
        }

        protected static void SetTextItem(Control self)
        {
            // Null or empty texts are left untouched.
            if ((self.Text != null)
                && (self.Text.Length != 0))
            {
                // "IDS_Open" is looked up as an id with GetString("IDS_Open"), while "Open" goes
                // to GetStringFromText("Open").
                if ((self.Text.Length >= IdsPrefix.Length)
                    && (IdsPrefix == self.Text.Substring(0, IdsPrefix.Length)))
                {
                    self.Text = Resource.GetString(self.Text);
                }
                else
                {
                    self.Text = Resource.GetStringFromText(self.Text);
                }
            }
        }

        /// <summary>
        /// Items have no prefix check. Text and ToolTipText are both passed to GetString as they
        /// are.
        /// </summary>
        protected static void SetTextItem(ToolStripItem item)
        {
            if ((item.Text != null)
                && (item.Text.Length != 0))
            {
                item.Text = Resource.GetString(item.Text);
            }
            if ((item.ToolTipText != null)
                && (item.ToolTipText.Length != 0))
            {
                item.ToolTipText = Resource.GetString(item.ToolTipText);
            }
        }

        protected static void SetTextToolStrip(ToolStrip toolStrip)
        {
            SetTextItem(toolStrip);

            foreach (ToolStripItem item in toolStrip.Items)
            {
                // The type check is exact, and only the direct drop-down items are translated.
                // Menus nested deeper keep their texts.
                if (item.GetType() == typeof(ToolStripDropDownButton))
                {
                    SetTextItem(item);

                    ToolStripDropDownButton dropDown = item as ToolStripDropDownButton;
                    
                    foreach (ToolStripItem itemDrop in dropDown.DropDownItems)
                    {
                        SetTextItem(itemDrop);
                    }
                }
                else
                {
                    SetTextItem(item);
                }
            }
        }

        /// <summary>
        /// Translates only the strip's own text, not its items.
        /// </summary>
        protected static void SetTextMenuStrip(MenuStrip menuStrip)
        {
            SetTextItem(menuStrip);
        }
    }
}
