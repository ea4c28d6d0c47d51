using System;
using System.Collections.Generic;
// This file contains classes used for displaying binding lists and generic lists
// DataListBox is a derivative of the ListBox with a binding list on the back
// end that is  displayed on the screen.  There's also some methods for moving items
// up and down in the list box.

namespace Common.Controls
{
    /// <summary>
    /// List box control for modifying lists of data that are also displayed.
    /// </summary>
    public class DataListBox : System.Windows.Forms.ListBox
    {
        /// <summary>
        /// Backing list for the box. It becomes the data source only when Bind is called, and the
        /// move methods change it rather than Items.
        /// </summary>
        public DataListBoxEntryList Entries;  // List of entries
        /// <summary>
        /// Default constructor don't use.
        /// </summary>
        public DataListBox()
        {
            Entries = new DataListBoxEntryList();
        }
        /// <summary>
        /// Bind the data to the list.
        /// </summary>
        public void Bind()
        {
            // Binds this control's Name property to the Data of the current entry, then shows each
            // entry's Name with Data as its value.
            this.DataBindings.Add("Name", Entries, "Data");

            this.DataSource = Entries;
            this.ValueMember = "Data";
            this.DisplayMember = "Name";
        }
        /// <summary>
        /// Unbind the list from it's data.
        /// </summary>
        public void Unbind()
        {
            // Only the property binding is removed, and DataSource stays set to Entries.
            this.DataBindings.Clear();
        }
        /// <summary>
        /// Move the currently selected entry up in the list.
        /// </summary>
        public void MoveEntryUp()
        {
            // Only a single selected entry moves, and index 0 cannot go higher.
            int index = this.SelectedIndex;
            if ((SelectedItems.Count == 1) && (index != 0))
            {
                // Items holds the entries themselves only while Bind has set the data source.
                DataListBoxEntry se = (DataListBoxEntry)Items[index];
                // A copy with the same Name, Data and TxtHelp goes in above. The original is
                // pushed to index + 1 and removed by position: moving index 3 inserts at 2 and
                // removes at 4.
                Entries.Insert((index - 1), new DataListBoxEntry(se.Name, se.Data, se.TxtHelp));
                Entries.RemoveAtIndex(index + 1);
                // Selection is reset and placed on the entry's new position.
                SelectedItems.Clear();
                this.SelectedIndex = (index - 1);
            }
        }
        /// <summary>
        /// Move the currently selected entry down in the list.
        /// </summary>
        public void MoveEntryDown()
        {
            int index = this.SelectedIndex;
            if ((SelectedItems.Count == 1) && (index != (Items.Count - 1)))
            {
                DataListBoxEntry se = (DataListBoxEntry)Items[index];
                // Once the entry is removed, its old successor sits at index, so inserting at
                // index + 1 puts it after that one. Example: A, B, C with B moved gives A, C, B.
                Entries.Remove(se);
                Entries.Insert(index + 1, se);
                SelectedItems.Clear();
                this.SelectedIndex = index + 1;
            }
        }
    }

    /// <summary>
    /// List box value.
    /// </summary>
    public class DataListBoxEntry : System.ComponentModel.IEditableObject
    {
        private DataListBoxEntryList parent;
        /// <summary>
        /// Held as a struct so that assigning actData to backupData copies all three fields as a
        /// snapshot.
        /// </summary>
        private struct DataListBoxEntryData
        {
            internal int data;
            internal string name;
            internal string txtHelp;
        }
        private DataListBoxEntryData actData;
        private DataListBoxEntryData backupData;
        private bool inTxn = false;
        /// <summary>
        /// Only the first BeginEdit takes the snapshot. Nested calls before EndEdit or CancelEdit
        /// keep the earlier one.
        /// </summary>
        void System.ComponentModel.IEditableObject.BeginEdit()
        {
            if (!inTxn)
            {
                backupData = actData;
                inTxn = true;
            }
        }
        void System.ComponentModel.IEditableObject.CancelEdit()
        {
            if (inTxn)
            {
                // Restores all three fields to the snapshot taken by BeginEdit.
                actData = backupData;
                inTxn = false;
            }
        }
        void System.ComponentModel.IEditableObject.EndEdit()
        {
            if (inTxn)
            {
                // Commit keeps the edited values and drops the snapshot.
                backupData = new DataListBoxEntryData();
                inTxn = false;
            }
        }
        /// <summary>
        /// Text displayed in the ListBox
        /// </summary>
        public string Name
        {
            get
            {
                return actData.name;
            }
            set
            {
                actData.name = value;
                OnDataListBoxEntryChanged();
            }
        }
        /// <summary>
        /// Help text associated with the entry.
        /// </summary>
        public string TxtHelp
        {
            get
            {
                return actData.txtHelp;
            }
            set
            {
                actData.txtHelp = value;
                OnDataListBoxEntryChanged();
            }
        }
        /// <summary>
        /// Data value associated with the name.
        /// </summary>
        public int Data
        {
            get
            {
                return actData.data;
            }
            set
            {
                actData.data = value;
                OnDataListBoxEntryChanged();
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">ListBox label name.</param>
        /// <param name="data">Associated data value.</param>
        /// <param name="txtHelp">Associated help text.</param>
        public DataListBoxEntry(string name, int data, string txtHelp)
        {
            actData = new DataListBoxEntryData();
            actData.name = name;
            actData.txtHelp = txtHelp;
            actData.data = data;
        }
        /// <summary>
        /// Default constructor.  Don't use.
        /// </summary>
        public DataListBoxEntry()
        {
            // Data -1 and empty strings mark an entry built without values.
            actData = new DataListBoxEntryData();
            actData.name = string.Empty;
            actData.txtHelp = string.Empty;
            actData.data = -1;
        }
        /// <summary>
        /// Parent DataListBoxEntryList.
        /// </summary>
        internal DataListBoxEntryList Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }
        /// <summary>
        /// Internal function, don't use.
        /// </summary>
        private void OnDataListBoxEntryChanged()
        {
            // Changes reach the parent list only outside an edit and only while the entry belongs
            // to a list.
            if (!inTxn && Parent != null)
            {
                Parent.DataListBoxEntryChanged(this);
            }
        }
    }

    /// <summary>
    /// List of value pairs to be displayed in a list box and handled as value pairs.
    /// </summary>
    public class DataListBoxEntryList : System.Collections.CollectionBase, System.ComponentModel.IBindingList
    {
        /// <summary>
        /// Sorting order of the list
        /// </summary>
        public enum DataListBoxEntryListSortOrder
        {
            /// <summary>
            /// No sorting
            /// </summary>
            None,
            /// <summary>
            /// sort by Data values in ascending numerical order
            /// </summary>
            DataAscending,
            /// <summary>
            /// sort by Data values in descending numerical order
            /// </summary>
            DataDescending,
            /// <summary>
            /// sort by name fields in ascending order
            /// </summary>
            NameAscending,
            /// <summary>
            /// sort by name fields in descending order
            /// </summary>
            NameDescending
        }
        // private data
        private System.ComponentModel.ListChangedEventHandler onListChanged;
        /// <summary>
        /// One reset event instance, with index -1, is shared by every Clear.
        /// </summary>
        private System.ComponentModel.ListChangedEventArgs resetEvent = new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.Reset, -1);
        private DataListBoxEntryListSortOrder sortingOrder = DataListBoxEntryListSortOrder.None;
        public DataListBoxEntryList Entries;  // List of entries
        /// <summary>
        /// Get or set the sorting order
        /// </summary>
        public DataListBoxEntryListSortOrder SortingOrder
        {
            get
            {
                return sortingOrder;
            }
            set
            {
                sortingOrder = value;
            }
        }
        /// <summary>
        /// Get or set the item in the collection at the specified zero-based index.
        /// </summary>
        public DataListBoxEntry this[int index]
        {
            get
            {
                return (DataListBoxEntry)List[index];
            }
            set
            {
                List[index] = value;
            }
        }
        /// <summary>
        /// Add a new object to the end of the collection.
        /// </summary>
        /// <param name="value">DataListBoxEntry member</param>
        /// <returns></returns>
        public int Add(DataListBoxEntry value)
        {
            // With no sorting the entry is appended. Otherwise the list is scanned for the first
            // entry whose Data is greater (ascending) or smaller (descending), and the new one
            // goes before it, so equal Data values keep insertion order. Example: with Data 1, 3,
            // 5 ascending, adding 4 returns index 2.
            int index = -1;
            if (sortingOrder == DataListBoxEntryListSortOrder.None)
            {
                index = List.Add(value);
            }
            else
            {
                for (int i = 0; i < List.Count && index == -1; i++)
                {
                    switch (sortingOrder)
                    {
                        case DataListBoxEntryListSortOrder.DataAscending:
                            if (((DataListBoxEntry)List[i]).Data > value.Data)
                            {
                                index = i;
                            }
                            break;
                        case DataListBoxEntryListSortOrder.DataDescending:
                            if (((DataListBoxEntry)List[i]).Data < value.Data)
                            {
                                index = i;
                            }
                            break;
                        // The name orders find no position, so the entry is appended.
                        case DataListBoxEntryListSortOrder.NameAscending:
                            break;
                        case DataListBoxEntryListSortOrder.NameDescending:
                            break;
                    }
                }
                if (index == -1)
                {
                    index = List.Add(value);
                }
                else
                {
                    List.Insert(index, value);
                }
            }
            // The returned index is where the entry now sits.
            return index;
        }
        /// <summary>
        /// Add a new member at the end of the collection.
        /// </summary>
        /// <returns></returns>
        public DataListBoxEntry AddNew()
        {
            // AddNew always appends, whatever SortingOrder says.
            return (DataListBoxEntry)((System.ComponentModel.IBindingList)this).AddNew();
        }
        /// <summary>
        /// Insert a new item into the collection at specified index.
        /// zero-based index.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void Insert(int index, DataListBoxEntry value)
        {
            int olddata= 0;
            bool flag = false;
            // An index equal to Count appends, and only then is there no displaced entry.
            if (index < List.Count)
            {
                olddata = ((DataListBoxEntry)List[index]).Data;
                flag = true;
            }
            List.Insert(index, value);
            if (flag && ((DataListBoxEntry)List[index + 1]).Data != olddata)
            {
                ((DataListBoxEntry)List[index + 1]).Data = olddata;
            }
        }
        /// <summary>
        /// Return item at the indexed location in the collection.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public DataListBoxEntry GetAt(int index)
        {
            return (DataListBoxEntry)List[index];
        }
        /// <summary>
        /// Remove a specific object from the collection.
        /// </summary>
        /// <param name="value"></param>
        public void Remove(DataListBoxEntry value)
        {
            // Removing an entry that is not in the list does nothing.
            if (List.Contains(value))
            {
                List.Remove(value);
            }
        }
        /// <summary>
        /// Remove the item at the index position from the collection.
        /// zero-based index.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAtIndex(int index)
        {
            // An index at or past Count is ignored.
            if (List.Count > index)
            {
                List.RemoveAt(index);
            }
        }
        /// <summary>
        /// Internal function, don't use.
        /// </summary>
        protected virtual void OnListChanged(System.ComponentModel.ListChangedEventArgs ev)
        {
            if (onListChanged != null)
            {
                onListChanged(this, ev);
            }
        }

        /// <summary>
        /// Internal function, don't use.
        /// </summary>
        protected override void OnClear()
        {
            // Entries are detached before the list empties, since Clear runs no per-item removal
            // hook.
            foreach (DataListBoxEntry item in List)
            {
                item.Parent = null;
            }
        }
        /// <summary>
        /// Internal function, don't use.
        /// </summary>
        protected override void OnClearComplete()
        {
            // Binders get a single Reset instead of one ItemDeleted per entry.
            OnListChanged(resetEvent);
        }
        /// <summary>
        /// Internal function, don't use.
        /// </summary>
        protected override void OnInsertComplete(int index, object value)
        {
            // Every insert, including those from Add and AddNew, links the entry back to this list
            // and reports its index to binders.
            DataListBoxEntry item = (DataListBoxEntry)value;
            item.Parent = this;
            OnListChanged(new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.ItemAdded, index));
        }
        /// <summary>
        /// Internal function, don't use.
        /// </summary>
        protected override void OnRemoveComplete(int index, object value)
        {
            DataListBoxEntry item = (DataListBoxEntry)value;
            item.Parent = this;
            OnListChanged(new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.ItemDeleted, index));
        }
        /// <summary>
        /// Internal function, don't use.
        /// </summary>
        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            // This is a reference comparison, so putting the same entry back at its own index
            // raises nothing.
            if (oldValue != newValue)
            {
                DataListBoxEntry d1 = (DataListBoxEntry)oldValue;
                DataListBoxEntry d2 = (DataListBoxEntry)newValue;
                d1.Parent = null;
                d2.Parent = this;
                OnListChanged(new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.ItemAdded, index));
            }
        }
        /// <summary>
        /// Internal function, don't use.
        /// </summary>
        internal void DataListBoxEntryChanged(DataListBoxEntry entry)
        {
            // An entry no longer in the list reports index -1.
            int index = List.IndexOf(entry);
            OnListChanged(new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.ItemChanged, index));
        }

        // *** implementation of the IBindingList interface ***

        /// <summary>
        /// Always returns true.
        /// </summary>
        bool System.ComponentModel.IBindingList.AllowEdit
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Always returns true.
        /// </summary>
        bool System.ComponentModel.IBindingList.AllowNew
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Always returns true.
        /// </summary>
        bool System.ComponentModel.IBindingList.AllowRemove
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Always returns true.
        /// </summary>
        bool System.ComponentModel.IBindingList.SupportsChangeNotification
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Always return false.
        /// </summary>
        bool System.ComponentModel.IBindingList.SupportsSearching
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Always return false.
        /// </summary>
        bool System.ComponentModel.IBindingList.SupportsSorting
        {
            // Ordering comes only from SortingOrder during Add. The IBindingList sort members
            // below throw NotSupportedException.
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Raised when the list changes or an item in the list changes.
        /// </summary>
        public event System.ComponentModel.ListChangedEventHandler ListChanged
        {
            // Kept in a private delegate so OnListChanged can raise it. Raising it with no
            // subscribers does nothing.
            add
            {
                onListChanged += value;
            }
            remove
            {
                onListChanged -= value;
            }
        }
        /// <summary>
        /// Adds a new item to the list.
        /// </summary>
        /// <returns></returns>
        object System.ComponentModel.IBindingList.AddNew()
        {
            // Name and Data both take the current count. On a list of 3 entries the new one is "3"
            // with Data 3 and empty help text.
            DataListBoxEntry e = new DataListBoxEntry((this.Count).ToString(), this.Count, "");
            List.Add(e);
            return e;
        }
        /// <summary>
        /// Always throws an exception when accessed.
        /// </summary>
        bool System.ComponentModel.IBindingList.IsSorted
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Always throws an exception when accessed.
        /// </summary>
        System.ComponentModel.ListSortDirection System.ComponentModel.IBindingList.SortDirection
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Always throws an exception when accessed.
        /// </summary>
        System.ComponentModel.PropertyDescriptor System.ComponentModel.IBindingList.SortProperty
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Unused method.
        /// </summary>
        /// <param name="property"></param>
        void System.ComponentModel.IBindingList.AddIndex(System.ComponentModel.PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Unused method.
        /// </summary>
        /// <param name="property"></param>
        /// <param name="direction"></param>
        void System.ComponentModel.IBindingList.ApplySort(System.ComponentModel.PropertyDescriptor property, System.ComponentModel.ListSortDirection direction)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Unused method
        /// </summary>
        /// <param name="property"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        int System.ComponentModel.IBindingList.Find(System.ComponentModel.PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Unused method
        /// </summary>
        /// <param name="property"></param>
        void System.ComponentModel.IBindingList.RemoveIndex(System.ComponentModel.PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Unused method
        /// </summary>
        void System.ComponentModel.IBindingList.RemoveSort()
        {
            throw new NotSupportedException();
        }
    }
}
