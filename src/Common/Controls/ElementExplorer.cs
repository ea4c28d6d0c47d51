/*
 * Displays one element at a time in three lists: the elements that use it at the top, its data
 * items in the middle with its XML name and text in the labels, and the elements it contains at
 * the bottom. SetElement is the single entry point; it discards the old views and subscriptions,
 * moves the shared messageListener to the new element and refills every list, and the Update, Jump
 * Up and Jump Down actions all work by calling it again. Change messages arrive by two routes:
 * messageListener delivers them to DoDataItemEventHandler for the shown element, and each
 * container row subscribes its own handler on its element's changeMessageListener. Those per-row
 * subscriptions live in ContainerItem and have to be removed before their rows are thrown away.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Common.Controls
{
    /// <summary>
    /// Shows an element with its users, data items and contained elements.
    /// </summary>
    public partial class ElementExplorer : UserControl
    {
        #region Data

        /// <summary>
        /// Tag of each container row. It keeps the element together with the exact delegate
        /// instance that was added to its OnChangeMessage, because removing a handler needs that
        /// same instance.
        /// </summary>
        private class ContainerItem
        {
            public ContainerItem(Element element)
            {
                this.element = element;
            }

            public Element element = null;
            public ChangeMessageEventHandler on_ChangeMessage = null;
        }

        /// <summary>
        /// Element currently shown; null when nothing is shown, in which case every view stays
        /// empty.
        /// </summary>
        private Element actualElement = null;
        /// <summary>
        /// First non-null element passed to SetElement, never replaced afterwards; the view falls
        /// back to it when the shown element reports its own removal.
        /// </summary>
        private Element firstElement = null;

        /// <summary>
        /// Connected to at most one element at a time through SingleConnect and Disconnect, and
        /// routes that element's messages to DoDataItemEventHandler.
        /// </summary>
        public MessageListenerHelper messageListener = null;

        #endregion Data

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ElementExplorer()
        {
            // Must run first, since it creates the list views the column setup below writes into.
            InitializeComponent();

            // Columns are built once here; SetElement only clears items, so the headers survive
            // every navigation.
            UserMakeColumnsHeader();
            DataItemMakeColumnsHeader();
            ContainerMakeColumnsHeader();

            messageListener = new MessageListenerHelper(this, new ChangeMessageEventHandler(DoDataItemEventHandler), "ElementExplorer");
        }

        #endregion Constructor

        #region Element

        /// <summary>
        /// Accepts null, which empties the view and leaves the listener disconnected. Calling it
        /// again with the current element is how the view refreshes.
        /// </summary>
        public void SetElement(Element element)
        {
            if (firstElement == null)
            {
                firstElement = element;
            }

            label_XmlName.Text = "";
            label_ElementId.Text = "";
            label_ToString.Text = "";
            listView_User.Items.Clear();
            listView_DataItem.Items.Clear();
            // Unsubscribe every row before clearing, otherwise the previous contained elements
            // would keep calling ContainerChangeMessageEventHandler for rows that no longer exist.
            foreach (ListViewItem viewItem in listView_Container.Items)
            {
                ContainerItem item = viewItem.Tag as ContainerItem;
                if (item != null)
                {
                    item.element.changeMessageListener.OnChangeMessage -= item.on_ChangeMessage;
                }
            }
            listView_Container.Items.Clear();
            // Disabled by default and re-enabled only when the new element is clearable, so a null
            // element leaves it off.
            btn_ContainerClear.Enabled = false;

            // Disconnect only when something was connected before.
            if (actualElement != null)
            {
                messageListener.Disconnect();
            }

            actualElement = element;
            if (actualElement != null)
            {
                messageListener.SingleConnect(actualElement);

                label_XmlName.Text = actualElement.XmlName;
                label_ToString.Text = actualElement.ToString();

                if (actualElement.IsClearable)
                {
                    btn_ContainerClear.Enabled = true;
                }

                UserFill();
                DataItemFill();
                ContainerFill();
            }
        }

        /// <summary>
        /// controls
        /// </summary>
        private void UserMakeColumnsHeader()
        {
            listView_User.Columns.Clear();
            listView_User.Columns.Add("Nr", 40, HorizontalAlignment.Left);
            listView_User.Columns.Add("XmlName", 120, HorizontalAlignment.Left);
            listView_User.Columns.Add("ToString", 400, HorizontalAlignment.Left);
        }

        /// <summary>
        /// controls
        /// </summary>
        private void UserFill()
        {
            // The number column is the index into the user list, so a null user leaves a gap;
            // users 0 and 2 with a null at 1 show as "0" and "2". The Tag is the Element itself,
            // which btn_JumpUp_Click reads back.
            if (actualElement.UserCount != 0)
            {
                for (int index = 0; index < actualElement.UserCount; index++)
                {
                    Element element = actualElement.UserGetElement(index);
                    if (element != null)
                    {
                        ListViewItem viewItem = new ListViewItem(index.ToString());
                        viewItem.Tag = element;
                        viewItem.SubItems.Add(element.XmlName);
                        viewItem.SubItems.Add(element.ToString());
                        listView_User.Items.Add(viewItem);
                    }
                }
            }
        }

        /// <summary>
        /// controls
        /// </summary>
        private void DataItemMakeColumnsHeader()
        {
            listView_DataItem.Columns.Clear();
            listView_DataItem.Columns.Add("Nr", 40, HorizontalAlignment.Left);
            listView_DataItem.Columns.Add("Name", 120, HorizontalAlignment.Left);
            listView_DataItem.Columns.Add("Value", 400, HorizontalAlignment.Left);
        }



        /// <summary>
        /// controls
        /// </summary>
        private void DataItemFill()
        {
            DataItemDiscriptorList dataItemDiscriptorList = new DataItemDiscriptorList();
            // Rows are numbered by their position in the descriptor list this call fills.
            actualElement.FillDataItemDiscriptorList(dataItemDiscriptorList, false, 1, 1);

            if (dataItemDiscriptorList.Count != 0)
            {
                for (int index = 0; index < dataItemDiscriptorList.Count; index++)
                {
                    DataItemDiscriptor epd = dataItemDiscriptorList.GetDataItem(index);
                    if (epd != null)
                    {
                        ListViewItem viewItem = new ListViewItem(index.ToString());
                        viewItem.SubItems.Add(epd.Name);
                        StringObject so = actualElement.GetDataItemStringObject(epd);
                        if (so != null)
                        {
                            viewItem.SubItems.Add(so.text);
                        }
                        else
                        {
                            // An empty value cell keeps every data row at three cells, which
                            // DoDataItemEventHandler relies on when it writes SubItems[2].
                            viewItem.SubItems.Add("");
                        }

                        listView_DataItem.Items.Add(viewItem);
                    }
                }
            }
        }


        /// <summary>
        /// No rows are removed here; the container list is emptied when the element's
        /// ClearContainer message arrives in DoDataItemEventHandler.
        /// </summary>
        private void btn_ContainerClear_Click(object sender, EventArgs e)
        {
            if ((actualElement != null)
                && actualElement.IsClearable)
            {
                actualElement.ClearContainer();
            }
        }
        #endregion Element

        #region Message

        /// <summary>
        /// Handles two kinds of message: those whose element is the shown one, and those whose
        /// source is the shown one, which concern its contained elements. Any other message is
        /// ignored.
        /// </summary>
        private void DoDataItemEventHandler(ChangeMessage message)
        {
            if (object.ReferenceEquals(actualElement, message.element))
            {
                // message from actual element
                switch (message.type)
                {
                    case TypeMessage.ChangeValue:
                        {
                            foreach (ListViewItem viewItem in listView_DataItem.Items)
                            {
                                // Case-insensitive match on the Name column. The new text is
                                // fetched through a descriptor built from the message name, and a
                                // null result leaves the old value showing.
                                if (string.Compare(viewItem.SubItems[1].Text, message.name, true) == 0)
                                {
                                    StringObject so = actualElement.GetDataItemStringObject(new DataItemDiscriptor(message.name));
                                    if (so != null)
                                    {
                                        viewItem.SubItems[2].Text = so.text;
                                    }
                                }
                            }
                        }
                        break;

                    case TypeMessage.ClearContainer:
                        {
                            listView_Container.Items.Clear();
                        }
                        break;

                    case TypeMessage.RemoveElement:
                        {
                            // The shown element is gone, so the view returns to the first element
                            // it was given.
                            SetElement(firstElement);
                        }
                        break;
                }
            }
            else
            {
                // message from contained element
                if (object.ReferenceEquals(actualElement, message.source))
                {
                    switch (message.type)
                    {
                        case TypeMessage.ChangeValue:
                            {
                                // Case-insensitive here, unlike
                                // ContainerDoChangeMessageEventHandler, and the new text comes
                                // from the element's "toString" data item.
                                if (string.Compare(message.name, "toString", true) == 0)
                                {
                                    foreach (ListViewItem viewItem in listView_Container.Items)
                                    {
                                        ContainerItem item = viewItem.Tag as ContainerItem;
                                        if ((item != null)
                                            && object.ReferenceEquals(item.element, message.element))
                                        {
                                            StringObject so = message.element.GetDataItemStringObject(new DataItemDiscriptor("toString"));
                                            // The bounds check matters because ContainerAddElement
                                            // can create a row with only two cells.
                                            if ((so != null) && (2 < viewItem.SubItems.Count))
                                            {
                                                viewItem.SubItems[2].Text = so.text;
                                            }
                                        }
                                    }
                                }
                            }
                            break;

                        case TypeMessage.AddElement:
                            {
                                ContainerAddElement(message.element);
                            }
                            break;

                        case TypeMessage.RemoveElement:
                            {
                                ContainerRemoveElement(message.element);
                            }
                            break;
                    }
                }
            }
        }

        #endregion Message

        #region Container

        /// <summary>
        /// controls
        /// </summary>
        private void ContainerMakeColumnsHeader()
        {
            listView_Container.Columns.Clear();
            listView_Container.Columns.Add("Nr", 40, HorizontalAlignment.Left);
            listView_Container.Columns.Add("Name", 120, HorizontalAlignment.Left);
            listView_Container.Columns.Add("ToString", 400, HorizontalAlignment.Left);
        }

        /// <summary>
        /// controls
        /// </summary>
        private void ContainerFill()
        {
            // Each row subscribes ContainerChangeMessageEventHandler on its element; SetElement
            // and ContainerRemoveElement undo this. The Name column here comes from element.Name,
            // whereas ContainerAddElement reads the "IDS_Name" data item.
            if (actualElement.Count != 0)
            {
                for (int index = 0; index < actualElement.Count; index++)
                {
                    Element element = actualElement.GetElement(index);
                    if (element != null)
                    {
                        ListViewItem viewItem = new ListViewItem(index.ToString());

                        ContainerItem item = new ContainerItem(element);

                        item.on_ChangeMessage = new ChangeMessageEventHandler(ContainerChangeMessageEventHandler);
                        item.element.changeMessageListener.OnChangeMessage += item.on_ChangeMessage;

                        viewItem.Tag = item;

                        viewItem.SubItems.Add(element.Name);
                        viewItem.SubItems.Add(element.ToString());
                        listView_Container.Items.Add(viewItem);
                    }
                }
            }
        }

        private void ContainerAddElement(Element element)
        {
            if (element != null)
            {
                // Numbered by the current row count, so numbers can repeat after removals: with
                // rows 0, 1, 2, removing 1 and then adding gives a second "2".
                ListViewItem viewItem = new ListViewItem(listView_Container.Items.Count.ToString());

                ContainerItem item = new ContainerItem(element);

                item.on_ChangeMessage = new ChangeMessageEventHandler(ContainerChangeMessageEventHandler);
                item.element.changeMessageListener.OnChangeMessage += item.on_ChangeMessage;

                viewItem.Tag = item;

                // If the "IDS_Name" item is null, no Name cell is added, so the ToString text
                // moves into the second column and the row has only two cells.
                StringObject so = element.GetDataItemStringObject(new DataItemDiscriptor("IDS_Name"));
                if (so != null)
                {
                    viewItem.SubItems.Add(so.text);
                }

                viewItem.SubItems.Add(element.ToString());
                listView_Container.Items.Add(viewItem);
            }
        }

        private void ContainerRemoveElement(Element element)
        {
            if (element != null)
            {
                // Only the first matching row is removed. Returning at once also keeps the foreach
                // from continuing over the collection it has just changed.
                foreach (ListViewItem viewItem in listView_Container.Items)
                {
                    ContainerItem item = viewItem.Tag as ContainerItem;
                    if (item != null)
                    {
                        if (object.ReferenceEquals(element, item.element))
                        {
                            listView_Container.Items.Remove(viewItem);
                            item.element.changeMessageListener.OnChangeMessage -= item.on_ChangeMessage;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A message can carry further messages through chain, and each link is handled on its own,
        /// in order.
        /// </summary>
        public void ContainerChangeMessageEventHandler(ChangeMessage message)
        {
            for (ChangeMessage actual = message; actual != null; actual = actual.chain)
                ContainerDoChangeMessageEventHandler(actual);
        }

        public void ContainerDoChangeMessageEventHandler(ChangeMessage message)
        {
            switch (message.type)
            {
                case TypeMessage.ChangeValue:
                    {
                        // Case-sensitive match, and the text is taken from element.ToString()
                        // rather than from a data item. The loop stops at the first row for that
                        // element.
                        if (message.name == "toString")
                        {
                            foreach (ListViewItem viewItem in listView_Container.Items)
                            {

                                ContainerItem item = viewItem.Tag as ContainerItem;
                                if (item != null)
                                {
                                    if (object.ReferenceEquals(message.element, item.element))
                                    {
                                        if (2 < viewItem.SubItems.Count)
                                        {
                                            viewItem.SubItems[2].Text = item.element.ToString();
                                        }
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    break;
            }
        }

        #endregion Container

        #region Controls

        /// <summary>
        /// Rereads everything for the same element; firstElement is not affected because it is
        /// already set.
        /// </summary>
        private void btn_Update_Click(object sender, EventArgs e)
        {
            SetElement(actualElement);
        }

        private void btn_JumpUp_Click(object sender, EventArgs e)
        {
            // A list with exactly one row jumps to it even without a selection. Otherwise a
            // selected row is required; MultiSelect is off, so there is at most one.
            ListViewItem item = null;
            if (listView_User.Items.Count == 1)
            {
                item = listView_User.Items[0];
            }
            else
            {
                if (listView_User.SelectedItems.Count > 0)
                {
                    item = listView_User.SelectedItems[0];
                }
                else
                {
                    return;
                }
            }

            if (   (item != null)
                && (item.Tag != null))
            {
                SetElement(item.Tag as Element);
            }
        }

        private void listView_User_DoubleClick(object sender, EventArgs e)
        {
            // Null sender and arguments are fine, since the click handler does not read them.
            btn_JumpUp_Click(null, null);
        }

        private void btn_JumpToDown_Click(object sender, EventArgs e)
        {
            // Same selection rule as Jump Up, but the Tag is a ContainerItem and the jump goes to
            // its element.
            ListViewItem item = null;
            if (listView_Container.Items.Count == 1)
            {
                item = listView_Container.Items[0];
            }
            else
            {
                if (listView_Container.SelectedItems.Count > 0)
                {
                    item = listView_Container.SelectedItems[0];
                }
                else
                {
                    return;
                }
            }

            if (   (item != null)
                && (item.Tag != null))
            {
                ContainerItem ci = item.Tag as ContainerItem;
                if (ci != null)
                {
                    SetElement(ci.element);
                }
            }
        }

        private void listView_Container_DoubleClick(object sender, EventArgs e)
        {
            // Reuses the Jump Down logic, so a double-click follows the same single-row and
            // selection rules.
            btn_JumpToDown_Click(null, null);
        }

        #endregion Controls

    }
}
