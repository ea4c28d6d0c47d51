/*
 * Writes a root element and then, in the order the items were added, one item element per item
 * carrying its Name and Version; each item's delegate writes the content of its element. Open runs
 * before the try, so its exceptions reach the caller, while an opened writer is closed even when a
 * delegate throws.
 */
namespace Common
{
	using System.Collections.Generic;
	using System.Text;

	/// <summary>
	/// Writes an item file:
	/// &lt;XmlFileSyrovio&gt;&lt;XmlFileItem Name="..." Version="..."&gt;(item)&lt;/XmlFileItem&gt;...&lt;/XmlFileSyrovio&gt;
	/// </summary>
	public class XmlFileSyrovioWrite
	{
		public XmlMode Mode = XmlMode.None;
		public string Password = string.Empty;

		private List<XmlFileItemWrite> items = new List<XmlFileItemWrite>();

		public void AddItem(XmlFileItemWrite item)
		{
			items.Add(item);
		}

		public void WriteFile(string fileName)
		{
			XmlWriter writer = new XmlWriter();

			writer.Open(fileName, Mode, Password, Encoding.UTF8);
			try
			{
				writer.Xml.WriteStartDocument();
				writer.Xml.WriteStartElement(Const.XML_XmlFileSyrovio);

				foreach (XmlFileItemWrite item in items)
				{
					writer.Xml.WriteStartElement(Const.XML_XmlFileItem);
					writer.Xml.WriteAttributeString(Const.XML_Name, item.name);
					writer.Xml.WriteAttributeString(Const.XML_Version, item.version.ToString());
					// The delegate gets the writer and its own item, so it finds its data through
					// item.Data.
					item.dlg(writer, item);
					// never an empty element: the item readers read on until the item's end tag
					writer.Xml.WriteFullEndElement();
				}

				writer.Xml.WriteEndElement();
				writer.Xml.WriteEndDocument();
			}
			finally
			{
				writer.Xml.Close();
			}
		}
	}
}
