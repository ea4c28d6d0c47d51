using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

namespace Common.Controls
{
    /// <summary>
    /// Comparer For BoxData, sorts after Data or Name
    /// </summary>
    class ListBoxDataComparerName : IComparer<BoxData>
    {
        /// <summary>
        /// Define Sorting OPrder
        /// </summary>
        public enum SortingOrder
        {
            /// <summary>
            /// Sort after Data
            /// </summary>
            Data,
            /// <summary>
            /// Sort after Name
            /// </summary>
            Name
        }
        /// <summary>
        /// SortOrder
        /// </summary>
        private SortingOrder sortOrder = SortingOrder.Name;

        /// <summary>
        /// Propertie irfor Sor order
        /// </summary>
        public SortingOrder SortOrder
        {
            get { return sortOrder; }
            set { sortOrder = value;  }
        }

        /// <summary>
        /// Sorts after sortOrder
        /// </summary>
        /// <param name="data1">Data 1 in Sorting</param>
        /// <param name="data2">Data 2 in Sorting</param>
        /// <returns></returns>
        public int Compare(BoxData data1, BoxData data2)
        {
            // Stays 0 for a sort order not handled below.
            int compare = 0;
            switch (sortOrder)
            {
                case SortingOrder.Data:
                    compare = CompareData(data1, data2);
                    break;
                case SortingOrder.Name:
                    compare = CompareName(data1, data2);
                    break;
            }
            return compare;
        }

        /// <summary>
        /// Sorts after Data
        /// </summary>
        /// <param name="data1">Data 1 in Sorting</param>
        /// <param name="data2">Data 2 in Sorting</param>
        /// <returns></returns>
        public int CompareData(BoxData data1, BoxData data2)
        {
            int compare = 0;
            // The type of data2 alone picks the cast; if data1 holds another type the unboxing
            // cast throws.
            if (data2.Data.GetType() == typeof(int))
            {
                compare = ((int)data1.Data).CompareTo((int)data2.Data);
            }
            else
            {
                // Data that is neither int nor double compares as equal.
                if (data2.Data.GetType() == typeof(double))
                {
                    compare = ((double)data1.Data).CompareTo((double)data2.Data);
                }
            }
            return compare;
        }

        /// <summary>
        /// Sorts after Name
        /// </summary>
        /// <param name="data1">Data 1 in Sorting</param>
        /// <param name="data2">Data 2 in Sorting</param>
        /// <returns></returns>
        public int CompareName(BoxData data1, BoxData data2)
        {
            // Throws when data1 has a null Name.
            return data1.Name.CompareTo(data2.Name);
        }
    }

	/// <summary>
	/// BoxData Used in Combobox, Listbox etc..
	/// </summary>
	public class BoxData
	{
		private string name;
		private object data;
		/// <summary>
		/// Static, so changing it through any BoxDataList changes it for every list and every
		/// BoxData.
		/// </summary>
		private static string displayMember = "Name";
		public static string DisplayMember
		{
			get { return displayMember; }
			set { displayMember = value; }
		}
		private static string valueMember = "Data";
		public static string ValueMember
		{
			get { return valueMember; }
			set { valueMember = value; }
		}
		/// <summary>
		/// Properties
		/// </summary>
		public string Name
		{
			get { return name; }
		}
		public object Data
		{
			get { return data; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">Name of Data</param>
		/// <param name="dataVal">Data Content</param>
		public BoxData(string name, object dataVal)
		{
			data = dataVal;
			this.name = name;
		}

	}
    /// <summary>
    /// List of Data, which can Worked with in ListBox, ComboBox
    /// </summary>
    public class BoxDataList
    {
        /// <summary>
        /// Public field; DataSource swaps this same reference, so callers may hold the list that
        /// Add and Clear change.
        /// </summary>
        public List<BoxData> lst = new List<BoxData>();
        /// <summary>
        /// Clear List
        /// </summary>
        public void Clear()
        {
            lst.Clear();
        }
        /// <summary>
        /// Add one Data Elemnt to List
        /// </summary>
        /// <param name="name">Name of Data, will be displayed</param>
        /// <param name="dataVal">Data Inpt for additional Data</param>
        public void Add(string name, object dataVal)
        {
            lst.Add(new BoxData(name, dataVal));
        }
        /// <summary>
        /// Get Data Element in List by Name
        /// </summary>
        /// <param name="name">Name of Requested Element</param>
        /// <returns></returns>
        public BoxData Get(string name)
        {
            // Returns the first entry with that name; later duplicates are never found.
            int i = GetNameIndex(name);
            if (i != -1)
                return lst[i];
            return null;
        }
        /// <summary>
        /// Get Data Element in List by DataValue
        /// </summary>
        /// <param name="dataVal">DataValue of Requested Element</param>
        /// <returns></returns>
        public BoxData Get(object dataVal)
        {
            // Match is by ToString text, so the int 5 and the string "5" find the same entry.
            int i = GetDataIndex(dataVal);
            if (i != -1)
                return lst[i];
            return null;
        }
        /// <summary>
        /// Get Index in List by Name
        /// </summary>
        /// <param name="name">Name in List</param>
        /// <returns>Index or -1 for Error</returns>
        public int GetNameIndex(string name)
        {
            // A failure during the scan is swallowed and reported as -1, the same as not found.
            try
            {
                for (int i = 0; i < lst.Count; i++)
                {
                    if (lst[i].Name == name)
                        return i;
                }
            }
            catch { }
            return -1;
        }
        /// <summary>
        /// Get Index in List by DataValue
        /// </summary>
        /// <param name="dataVal">Datavalue in List</param>
        /// <returns>Index or -1 for Error</returns>
        public int GetDataIndex(object dataVal)
        {
            try
            {
                for (int i = 0; i < lst.Count; i++)
                {
                    // Compares the two values by their ToString text only; a null dataVal or a
                    // null entry Data throws and ends in -1.
                    if (dataVal.GetType() == dataVal.GetType() && lst[i].Data.ToString() == dataVal.ToString())
                        return i;
                }
            }
            catch (Exception) { };
            return -1;
        }

        /// <summary>
        /// Get Name in List by Datavalue
        /// </summary>
        /// <param name="dataVal">Datavalue in List</param>
        /// <returns>Name (or empty 'string.Empty') for Error</returns>
        public string GetName(object dataVal)
        {
            // Empty string means not found, which callers cannot tell from an entry whose name is
            // empty.
            int i = GetDataIndex(dataVal);
            if (i != -1)
                return lst[i].Name;
            return string.Empty;
        }

        /// <summary>
        /// Get DataValue in List by Name
        /// </summary>
        /// <param name="name">Name in List</param>
        /// <returns>DataValue or Null for Error</returns>
        public object xGetData(string name)
        {
            // Looks the name up among the entry names; the first match is used.
            int i = GetNameIndex(name);
            if (i != -1)
                return lst[i].Data;
            return null;
        }



	/// <summary>
	/// Properties
	/// </summary>
	public string DisplayMember
	{
		get { return BoxData.DisplayMember; }
		set { BoxData.DisplayMember = value; }
	}
	public string ValueMember
	{
		get { return BoxData.ValueMember; }
		set { BoxData.ValueMember = value; }

	}
	public List<BoxData> DataSource
	{
		get { return lst; }
		// Replaces the list held by this object; a null value makes later calls throw.
		set { lst = value; }
	}

    }
}
