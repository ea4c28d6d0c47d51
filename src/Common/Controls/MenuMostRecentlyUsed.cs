using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Common.Controls
{
    /// <summary>
    /// Recent files as MenuMostRecentlyUsedItem entries (Tag = file name) in the drop-down of a
    /// menu item, newest first, at most ItemsMax. Entries already in the drop-down stay in front of
    /// them (IndexStart); IndexEnd is the index behind the last entry.
    /// </summary>
    public class MenuMostRecentlyUsed
    {
        public delegate void ClickHandler(int parNumber, object parData);

        public ClickHandler OnClickHandler = null;

        private int itemsMax = 10;
        private ToolStripItemCollection menuItems = null;
        private int indexStart = 0;
        private int indexEnd = 0;

        public int ItemsMax
        {
            get { return itemsMax; }
            set
            {
                itemsMax = value;
                Trim();
            }
        }

        public ToolStripItemCollection MenuItems
        {
            get { return menuItems; }
        }

        public int IndexStart
        {
            get { return indexStart; }
        }

        public int IndexEnd
        {
            get { return indexEnd; }
        }

        /// <summary>
        /// The entries become drop-down items of parParent, behind the items it already has.
        /// </summary>
        public void SetModeSubMenu(ToolStripMenuItem parParent)
        {
            menuItems = parParent.DropDownItems;
            indexStart = menuItems.Count;
            indexEnd = indexStart;
        }

        /// <summary>
        /// Puts the file at the top; an entry for the same file is removed first.
        /// </summary>
        public void AddItem(string parFileName, string parText)
        {
            if (menuItems == null || string.IsNullOrEmpty(parFileName))
            {
                return;
            }
            for (int i = indexEnd - 1; i >= indexStart; i--)
            {
                string tag = menuItems[i].Tag as string;
                if (tag != null && string.Compare(tag, parFileName, true) == 0)
                {
                    menuItems.RemoveAt(i);
                    indexEnd--;
                }
            }
            menuItems.Insert(indexStart, new MenuMostRecentlyUsedItem(parFileName, parText, OnItemClick));
            indexEnd++;
            Trim();
        }

        private void Trim()
        {
            while (menuItems != null && indexEnd - indexStart > Math.Max(itemsMax, 0))
            {
                menuItems.RemoveAt(indexEnd - 1);
                indexEnd--;
            }
        }

        private void OnItemClick(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item != null && menuItems != null && OnClickHandler != null)
            {
                OnClickHandler(menuItems.IndexOf(item) - indexStart, item.Tag);
            }
        }

        /// <summary>
        /// Element MRU with one File element per entry, newest first.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.Xml.WriteStartElement(Const.XML_MRU);
            for (int i = indexStart; menuItems != null && i < indexEnd; i++)
            {
                writer.Xml.WriteStartElement("File");
                writer.Xml.WriteAttributeString("Name", menuItems[i].Tag as string);
                writer.Xml.WriteAttributeString("Text", menuItems[i].Text);
                writer.Xml.WriteEndElement();
            }
            writer.Xml.WriteEndElement();
        }

        /// <summary>
        /// Called on the MRU element; reads up to its end and keeps the stored order.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            List<string[]> entries = new List<string[]>();

            if (!reader.Xml.IsEmptyElement)
            {
                while (reader.Xml.Read())
                {
                    if (reader.Xml.NodeType == System.Xml.XmlNodeType.EndElement && reader.Xml.Name == Const.XML_MRU)
                    {
                        break;
                    }
                    if (reader.Xml.NodeType == System.Xml.XmlNodeType.Element && reader.Xml.Name == "File")
                    {
                        string name = string.Empty;
                        string text = string.Empty;
                        reader.Xml.ReadAttrString("Name", ref name, string.Empty);
                        reader.Xml.ReadAttrString("Text", ref text, name);
                        if (name.Length != 0)
                        {
                            entries.Add(new string[] { name, text });
                        }
                    }
                }
            }

            for (int i = entries.Count - 1; i >= 0; i--)
            {
                AddItem(entries[i][0], entries[i][1]);
            }
        }
    }
}
