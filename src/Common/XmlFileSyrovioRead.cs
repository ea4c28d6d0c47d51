namespace Common
{
	using System;
	using System.Collections.Generic;
	using System.Xml;

	/// <summary>
	/// Reads an item file written by XmlFileSyrovioWrite: each added item's delegate is called on
	/// its item element. A file that can't be read leaves State without OsamXmlFile.
	/// </summary>
	public class XmlFileSyrovioRead
	{
		[Flags]
		public enum ReadState
		{
			None = 0,
			/// <summary>
			/// the file is an item file
			/// </summary>
			OsamXmlFile = 1
		}

		public XmlMode Mode = XmlMode.None;
		public string Password = string.Empty;
		public ReadState State = ReadState.None;

		private List<XmlFileItemRead> items = new List<XmlFileItemRead>();

		public void AddItem(XmlFileItemRead item)
		{
			items.Add(item);
		}

		public void ReadFile(string fileName)
		{
			XmlReader reader = new XmlReader();

			State = ReadState.None;
			try
			{
				reader.Open(fileName, Mode, Password);

				while (reader.Xml.Read())
				{
					if (reader.Xml.NodeType == XmlNodeType.Element)
					{
						if (reader.Xml.Depth == 0)
						{
							if (reader.Xml.Name != Const.XML_XmlFileSyrovio)
							{
								break;
							}
							State |= ReadState.OsamXmlFile;
						}
						else if (reader.Xml.Depth == 1 && reader.Xml.Name == Const.XML_XmlFileItem && !reader.Xml.IsEmptyElement)
						{
							XmlFileItemRead item = items.Find(x => x.name == reader.Xml.GetAttribute(Const.XML_Name));

							if (item != null)
							{
								reader.itemDepth = 1;
								item.dlg(reader, item);

								// rest of the item, if the delegate stopped inside it
								while (!reader.isItemEnd() && reader.Xml.Read())
								{
								}
							}
						}
					}
				}
			}
			catch
			{
				State = ReadState.None;
			}
			finally
			{
				if (reader.Xml != null)
				{
					reader.Xml.Close();
				}
			}
		}
	}
}
