namespace Common
{
	/// <summary>
	/// One item of a file written by XmlFileSyrovioWrite: the delegate writes the item element's
	/// attributes and content.
	/// </summary>
	public class XmlFileItemWrite
	{
		internal XmlFileItemWriteDelegate dlg;
		internal string name;
		internal int version;
		private object data;

		public XmlFileItemWrite(XmlFileItemWriteDelegate dlg, object data, string name, int version)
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
