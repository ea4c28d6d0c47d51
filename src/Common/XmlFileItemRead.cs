namespace Common
{
	/// <summary>
	/// One item of a file read by XmlFileSyrovioRead: the delegate reads the item element named name.
	/// </summary>
	public class XmlFileItemRead
	{
		internal XmlFileItemReadDelegate dlg;
		internal string name;
		internal int version;
		private object data;

		public XmlFileItemRead(XmlFileItemReadDelegate dlg, object data, string name, int version)
		{
			this.dlg = dlg;
			this.data = data;
			this.name = name;
			this.version = version;
		}

		public object Data
		{
			get
			{
				return data;
			}
		}
	}
}
