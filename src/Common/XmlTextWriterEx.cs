namespace Common
{
	using System;
	using System.IO;
	using System.Text;
	using System.Xml;

	/// <summary>
	/// XmlTextWriter with the attribute helpers that match XmlTextReaderEx.
	/// </summary>
	public class XmlTextWriterEx : XmlTextWriter
	{
		public XmlTextWriterEx(Stream w, Encoding encoding) : base (w, encoding)
		{
		}

		/// <summary>
		/// Writes "true" or "false" (the schema form); ReadAttrBool reads it back.
		/// </summary>
		public void WriteAttrBool(string localName, bool value)
		{
			WriteAttributeString(localName, value ? "true" : "false");
		}

		/// <summary>
		/// Writes the time as xs:dateTime (ISO 8601), which ReadAttrDateTime parses back.
		/// </summary>
		public void WriteAttrDateTime(string localName, DateTime value)
		{
			WriteAttributeString(localName, XmlConvert.ToString(value, XmlDateTimeSerializationMode.RoundtripKind));
		}
	}
}
