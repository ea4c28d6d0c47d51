using System;
using System.Collections.Generic;
using System.Xml;

namespace DaliControlGear
{
	/// <summary>
	/// The list of known control gears (ECG list, Ecg.xml in the start-up folder): one element a
	/// gear with the attributes "gtin" and "name", e.g. &lt;ControlGear gtin="4008321957085" name="..." /&gt;.
	/// </summary>
	public class ControlGearList
	{
		private Dictionary<string, string> names = new Dictionary<string, string>();

		/// <summary>
		/// Replaces the list with the gears of the file; throws when the file cannot be read.
		/// </summary>
		public void ReadXml(string fileName)
		{
			names.Clear();
			using (XmlTextReader reader = new XmlTextReader(fileName))
			{
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						string gtin = reader.GetAttribute("gtin");
						string name = reader.GetAttribute("name");
						if (!string.IsNullOrEmpty(gtin) && name != null)
						{
							names[gtin] = name;
						}
					}
				}
			}
		}
	}
}
