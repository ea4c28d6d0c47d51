using System.Collections;
using System.Collections.Generic;

namespace Common
{
	/// <summary>
	/// Ordered list of data item descriptors: the columns of a list control, the items of a scan or
	/// the data items an element offers.
	/// </summary>
	public class DataItemDiscriptorList : IEnumerable
	{
		public List<DataItemDiscriptor> list = new List<DataItemDiscriptor>();

		public int Count
		{
			get { return list.Count; }
		}

		public DataItemDiscriptor this[int index]
		{
			get { return GetDataItem(index); }
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		public DataItemDiscriptor GetDataItem(int index)
		{
			if (index < 0 || index >= list.Count)
			{
				return null;
			}
			return list[index];
		}

		public void Clear()
		{
			list.Clear();
		}

		public void AddItem(DataItemDiscriptor item)
		{
			list.Add(item);
		}

		public void AddItem(string name)
		{
			list.Add(new DataItemDiscriptor(name));
		}

		public void AddItem(string name, int width)
		{
			list.Add(new DataItemDiscriptor(name, width));
		}

		public void AddList(DataItemDiscriptorList other)
		{
			if (other != null)
			{
				list.AddRange(other.list);
			}
		}

		/// <summary>
		/// The first item with this name, or null.
		/// </summary>
		public DataItemDiscriptor GetDataItemByName(string name)
		{
			foreach (DataItemDiscriptor item in list)
			{
				if (item != null && item.Name == name)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Lets the user choose and order this list's items out of allItems; the dialog rebuilds
		/// this list in place. True when closed with OK.
		/// </summary>
		public bool OpenDialog(DataItemDiscriptorList allItems)
		{
			return DialogUtil.OpenDataItemDiscriptorListDialog(allItems, this);
		}
	}

	/// <summary>
	/// Kind of a device data item; only tags the descriptor.
	/// </summary>
	public enum TypeDataItem
	{
		BYTE,
		ControlGear203
	}

	/// <summary>
	/// How a data item is shown in the property view; only tags the descriptor.
	/// </summary>
	public enum TypeShowProperty
	{
		Einfach
	}
}
