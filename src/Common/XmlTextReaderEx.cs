/*
 * Extends XmlTextReader with typed readers for attributes of the element the reader is currently
 * on. Each typed reader goes through ReadAttrString, which treats a null from GetAttribute as an
 * absent attribute, then parses that text and catches every parse exception, so bad input falls
 * back to a default instead of throwing. Overloads that take only a default return the value. The
 * ref-plus-default overloads first set the ref to the default and return a bool whose meaning
 * differs per method. The X-suffixed overloads leave the ref untouched unless a value is read. The
 * float and double readers turn commas into dots and parse with en-US rules.
 */
namespace Common
{
	using System;
	using System.Xml;
	using System.Drawing;
	using System.Net;

	public class XmlTextReaderEx : XmlTextReader
	{
		public XmlTextReaderEx() : base()
		{
		}

		public XmlTextReaderEx(string s)
			: base (s)
		{
		}

		public XmlTextReaderEx(System.IO.Stream s) : base (s)
		{
		}
		
		public XmlTextReaderEx(System.IO.TextReader reader): base (reader)
		{
		}

		public XmlTextReaderEx(string xmlFragment, System.Xml.XmlNodeType fragType, System.Xml.XmlParserContext context) : base (xmlFragment, fragType, context)
		{
		}

		public bool ReadAttrHex(string localName, bool defaultValue)
		{
			return true;
		}

		/// <summary>
		/// Accepts "true" or "false" in any letter case, or "1" or "0". Any other text, such as
		/// "yes" or an empty value, keeps defaultValue, as does a missing attribute.
		/// </summary>
		public bool ReadAttrBool(string localName, bool defaultValue)
		{
			string value = string.Empty;
			bool returnValue;

            returnValue = defaultValue;
			if (ReadAttrString(localName, ref value))
			{
				if(String.Compare(value, "false", true) == 0 || value == "0")
				{
					returnValue = false;
				}
				else
				{
					if(String.Compare(value, "true", true) == 0 || value == "1")
					{
						returnValue = true;
					}
				}
			}
			return returnValue;
		}

        /// <summary>
        /// The ref is set to defaultValue first, and Parse assigns only on success. A missing,
        /// empty or malformed address therefore leaves the default in place.
        /// </summary>
        public void ReadAttrIpAddress(string localName, ref IPAddress value, IPAddress defaultValue)
        {
            string strValue = string.Empty;
            value = defaultValue;
            try
            {
                if (ReadAttrString(localName, ref strValue))
                {
                    if (strValue.Length > 0)
                    {
                        value = System.Net.IPAddress.Parse(strValue);
                    }
                }
            }

            catch
            {

            }
        } 


        /// <summary>
        /// Sets value and returns true only for the four recognised spellings. For a missing
        /// attribute, an empty one or any other text, value keeps what the caller passed in and
        /// false is returned.
        /// </summary>
        public bool ReadAttrBoolX(string localName, ref bool value)
		{
			string strValue = string.Empty;

			if (ReadAttrString(localName, ref strValue))
			{
				if(String.Compare(strValue, "false", true) == 0 || strValue == "0")
				{
					value = false;
                    return true;
				}
				else
				{
					if(String.Compare(strValue, "true", true) == 0 || strValue == "1")
					{
						value = true;
                        return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Discards the bool from the ref overload, so the caller cannot tell a parsed value from
		/// the default.
		/// </summary>
		public short ReadAttrShort(string localName, short defaultValue)
		{
			short value = defaultValue;
			ReadAttrShort(localName, ref value, defaultValue);
			return value;
		}

		/// <summary>
		/// Returns true when the default was kept because the attribute is missing or did not
		/// parse, and false when the attribute was read. Example: "70000" overflows Int16, and the
		/// exception is caught before value is assigned, so value stays defaultValue and true is
		/// returned.
		/// </summary>
		public bool ReadAttrShort(string localName, ref short value, short defaultValue)
		{
			string strValue = string.Empty;

			bool defaultTaken = true;

			value = defaultValue;

			try
			{
				if (ReadAttrString(localName, ref strValue))
				{
					if (strValue.Length > 0)
					{
						value = Int16.Parse(strValue);
					}

					// Also reached for an empty attribute, which keeps defaultValue but still
					// returns false.
					defaultTaken = false;
				}
				else
				{
					value = defaultValue;
				}
			}
			catch
			{

			}

			return defaultTaken;
		}

		public ushort ReadAttrUShort(string localName, ushort defaultValue)
		{
			ushort value = defaultValue;
			ReadAttrUShort(localName, ref value, defaultValue);
			return value;
		}

		/// <summary>
		/// Same contract as the short overload. "-1" or "65536" fails UInt16.Parse, which keeps the
		/// default and returns true.
		/// </summary>
		public bool ReadAttrUShort(string localName, ref ushort value, ushort defaultValue)
		{
			string strValue = string.Empty;

			bool defaultTaken = true;

			value = defaultValue;

			try
			{
				if (ReadAttrString(localName, ref strValue))
				{
					if (strValue.Length > 0)
					{
						value = UInt16.Parse(strValue);
					}

					defaultTaken = false;
				}
				else
				{
					value = defaultValue;
				}
			}
			catch
			{

			}

			return defaultTaken;
		}

		public int ReadAttrInt(string localName, int defaultValue)
		{
			int value = defaultValue;
			ReadAttrInt(localName, ref value, defaultValue);
			return value;
		}

		/// <summary>
		/// Same contract as ReadAttrShort, for Int32. ReadAttrColor relies on a true result meaning
		/// nothing usable was read.
		/// </summary>
		public bool ReadAttrInt(string localName, ref int value, int defaultValue)
		{
			string strValue = string.Empty;

			bool defaultTaken = true;

			value = defaultValue;

			try
			{
				if (ReadAttrString(localName, ref strValue))
				{
					if (strValue.Length > 0)
					{
						value = Int32.Parse(strValue);
					}

					defaultTaken = false;
				}
				else
				{
					value = defaultValue;
				}
			}
			catch
			{

			}

			return defaultTaken;
		}

		public long ReadAttrInt64(string localName, long defaultValue)
		{
			long value = defaultValue;
			ReadAttrInt64(localName, ref value, defaultValue);
			return value;
		}

		/// <summary>
		/// Same contract as ReadAttrShort, for Int64 values.
		/// </summary>
		public bool ReadAttrInt64(string localName, ref long value, long defaultValue)
		{
			string strValue = string.Empty;

			bool defaultTaken = true;

			value = defaultValue;

			try
			{
				if (ReadAttrString(localName, ref strValue))
				{
					if (strValue.Length > 0)
					{
						value = Int64.Parse(strValue);
					}

					defaultTaken = false;
				}
				else
				{
					value = defaultValue;
				}
            }
			catch
			{

			}

			return defaultTaken;
		}

		/// <summary>
		/// The ref is written only after a successful parse. A present but empty attribute returns
		/// true with value unchanged; a missing attribute or unparseable text returns false.
		/// </summary>
		public bool ReadAttrIntX(string localName, ref int value)
		{
			string strValue = string.Empty;

			try
			{
				if (ReadAttrString(localName, ref strValue))
				{
					if (strValue.Length > 0)
					{
						value = Int32.Parse(strValue);
					}

					return true;
				}
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Same as ReadAttrIntX but unsigned, so a leading minus sign fails and returns false.
		/// </summary>
		public bool ReadAttrUInt32X(string localName, ref uint value)
		{
			string strValue = string.Empty;

			try
			{
				if (ReadAttrString(localName, ref strValue))
				{
					if (strValue.Length > 0)
					{
						value = UInt32.Parse(strValue);
					}

					return true;
				}
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Same as ReadAttrIntX, for 64-bit unsigned values.
		/// </summary>
		public bool ReadAttrUInt64X(string localName, ref ulong value)
		{
			string strValue = string.Empty;

			try
			{
				if (ReadAttrString(localName, ref strValue))
				{
					if (strValue.Length > 0)
					{
						value = UInt64.Parse(strValue);
					}

					return true;
				}
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// A missing, empty or non-numeric attribute yields defaultColor. Example: -16776961
		/// (0xFF0000FF) gives A=255, R=0, G=0, B=255.
		/// </summary>
		public Color ReadAttrColor(string localName, Color defaultColor)
		{
			int attrValue = 0;
			Color returnValue = defaultColor;

			try
			{
				// A true result from ReadAttrInt means the attribute is missing or unparseable, so
				// the default is returned. The second test runs only when the attribute exists, so
				// GetAttribute is not null there. It catches the empty value, which ReadAttrInt
				// reports as read while attrValue stays 0.
				if (ReadAttrInt(localName, ref attrValue, 0) || GetAttribute(localName).Length == 0)
				{
					return returnValue;
				}

				// Each byte cast keeps the low eight bits of the shifted value, so the sign bits
				// that shifting a negative int brings in are dropped.
				byte bA = (byte)(attrValue >> 24);
				byte bR = (byte)(attrValue >> 16);
				byte bG = (byte)(attrValue >> 8);
				byte bB = (byte)(attrValue);

				returnValue = Color.FromArgb(bA, bR, bG, bB);

            }
			catch
			{

			}

			return returnValue;

		}

		public float ReadAttrFloat(string localName, float defaultValue)
		{
			float value = defaultValue;
			ReadAttrFloat(localName, ref value, defaultValue);
			return value;
		}

        /// <summary>
        /// Example: "3,5" becomes "3.5" and parses to 3.5f under en-US rules. Text with both
        /// separators, such as "1.234,5", becomes "1.234.5", fails to parse and leaves
        /// defaultValue.
        /// </summary>
        public void ReadAttrFloat(string localName, ref float value, float defaultValue)
		{
			System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-us");

			string strValue = string.Empty;

			value = defaultValue;

			try
			{
				if (ReadAttrString(localName, ref strValue))
				{
					if (strValue.Length > 0)
					{
						strValue = strValue.Replace(",",".");
						value = Single.Parse(strValue, ci);
					}
				}
			}
			catch
			{

			}
		}

		/// <summary>
		/// Uses the same comma-to-dot handling as ReadAttrFloat, with a double-precision result.
		/// </summary>
		public void ReadAttrDouble(string localName, ref double value, double defaultValue)
		{
			System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-us");

			string strValue = string.Empty;

			value = defaultValue;

			try
			{
				if (ReadAttrString(localName, ref strValue))
				{
					if (strValue.Length > 0)
					{
						strValue = strValue.Replace(",",".");
						value = Double.Parse(strValue, ci);
					}
				}
			}
			catch
			{

			}
		}

        /// <summary>
        /// DateTime.Parse is called without a culture, so the current thread culture decides which
        /// formats are accepted. A failed parse restores parTimeDefault, and so does a missing
        /// attribute.
        /// </summary>
        public void ReadAttrDateTime(string localName, ref DateTime parTime, DateTime parTimeDefault)
        {
            string strValue = string.Empty;
            parTime = parTimeDefault;
            try
            {
                if (ReadAttrString(localName, ref strValue))
                {
                    try
                    {

                        parTime = DateTime.Parse(strValue);
                    }
                    catch
                    {
                        parTime = parTimeDefault;
                    }
                }
               
            }
            catch
            {

            }
        }

		/// <summary>
		/// Writes value only after a successful parse. Returns true when the attribute is present,
		/// even if empty, and false when it is missing or unparseable.
		/// </summary>
		public bool ReadAttrDoubleX(string localName, ref double value)
		{
			System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-us");

			string strValue = string.Empty;

			try
			{
				if (ReadAttrString(localName, ref strValue))
				{
					if (strValue.Length > 0)
					{
						strValue = strValue.Replace(",",".");
						value = Double.Parse(strValue, ci);
					}

					return true;
				}
			}
			catch
			{
			}

			return false;
		}

		public double ReadAttrDouble(string localName, double defaultValue)
		{
			double value = defaultValue;
			ReadAttrDouble(localName, ref value, defaultValue);
			return value;
		}

		/// <summary>
		/// Returns defaultValue for a missing, empty or unparseable attribute, with no indication
		/// of which case applied.
		/// </summary>
		public uint ReadAttrUInt(string localName, uint defaultValue)
		{
			string strValue = string.Empty;
			uint returnValue = defaultValue;

			try
			{
				if (ReadAttrString(localName, ref strValue))
				{
					if (strValue.Length > 0)
					{
						returnValue = uint.Parse(strValue);
					}
				}
			}
			catch
			{

			}

			return returnValue;
		}

		/// <summary>
		/// Behaves like the ReadAttrInt64 overload that takes a default, but parses directly
		/// instead of going through the ref overload.
		/// </summary>
		public long ReadAttrLong(string localName, long defaultValue)
		{
			string strValue = string.Empty;
			long returnValue = defaultValue;

			try
			{
				if (ReadAttrString(localName, ref strValue))
				{
					if (strValue.Length > 0)
					{
						returnValue = Int64.Parse(strValue);
					}
				}
			}
			catch
			{

			}

			return returnValue;
		}

		public ulong ReadAttrULong(string localName, ulong defaultValue)
		{
			string strValue = string.Empty;
			UInt64 returnValue = defaultValue;

			try
			{
				if (ReadAttrString(localName, ref strValue))
				{
					if (strValue.Length > 0)
					{
						returnValue = UInt64.Parse(strValue);
					}
				}
			}
			catch
			{

			}

			return returnValue;
		}

		/// <summary>
		/// The result is boxed: an enumType value when parsing succeeds, otherwise the boxed int
		/// defaultValue, so callers must handle both. Name matching ignores case.
		/// </summary>
		public object ReadAttrEnum (string localName, Type enumType, int defaultValue)
		{
			string strValue = string.Empty;
			object returnValue = defaultValue;

			try
			{
				if (ReadAttrString(localName, ref strValue))
				{
					if (strValue.Length > 0)
					{
						returnValue = Enum.Parse(enumType,strValue, true);
					}
				}
				else
				{
					// When the attribute is missing, the default int is parsed through its decimal
					// text. Enum.Parse accepts numeric strings, so 2 yields the enumType value 2
					// even if no member is defined for it.
					strValue = defaultValue.ToString();

					if (strValue.Length > 0)
					{
						returnValue = Enum.Parse(enumType, strValue, true);
					}
				}
			}
			catch
			{

			}

			return returnValue;
		}

		public byte ReadAttrByte(string localName, byte defaultValue)
		{
			byte value = defaultValue;
			ReadAttrByte(localName, ref value, defaultValue);
			return value;
		}

		/// <summary>
		/// Here the bool is true when the attribute is present and its text was empty or parsed,
		/// the opposite sense to ReadAttrShort. A value above 255 fails, keeps the default and
		/// returns false.
		/// </summary>
		public bool ReadAttrByte(string localName, ref byte value, byte defaultValue)
		{
			string strValue = string.Empty;

			bool defaultTaken = false;

			value = defaultValue;

			try
			{
				if (ReadAttrString(localName, ref strValue))
				{
					if (strValue.Length > 0)
					{
						value = byte.Parse(strValue);
					}

					defaultTaken = true;
				}
			}
			catch
			{

			}

			return defaultTaken;
		}

		/// <summary>
		/// Byte version of ReadAttrIntX: value is untouched unless parsing succeeds.
		/// </summary>
		public bool ReadAttrByteX(string localName, ref byte value)
		{
			string strValue = string.Empty;

			try
			{
				if (ReadAttrString(localName, ref strValue))
				{
					if (strValue.Length > 0)
					{
						value = byte.Parse(strValue);
					}

					return true;
				}
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Returns true when a value was stored and parNoValueAllowed otherwise. A string target
		/// takes the raw text even when it is empty. Byte, double and int targets need non-empty
		/// text. Any other type, a null type or a missing attribute stores nothing.
		/// </summary>
		public bool ReadAttrObject(string localName, ref object parValue, Type parValueType, bool parNoValueAllowed)
		{
			string strValue = string.Empty;

			bool defaultTaken = parNoValueAllowed;
			
			try
			{
				if (ReadAttrString(localName, ref strValue))
				{
					//alle Types unterstützen
					if (parValueType != null)
					{
						if (parValueType == typeof(string))
						{
							parValue = strValue;
							defaultTaken = true;
						}
						else if (strValue != String.Empty)
						{
							//Types für strValue prüfen, die im Convert unterstützt werden
							if (parValueType == typeof(Byte))
							{
								parValue = byte.Parse(strValue);
								defaultTaken = true;
							}
							else if (parValueType == typeof(double)) 
							{
								// Unlike ReadAttrDouble, this parses with the current culture and
								// does no comma replacement.
								parValue = double.Parse(strValue);
								defaultTaken = true;
							}
							else if (parValueType == typeof(int)) 
							{
								parValue = int.Parse(strValue);
								defaultTaken = true;
							}
						}
					}

				}
			}
			catch
			{

			}

			return defaultTaken;
		}
        
		/// <summary>
		/// GetAttribute returns null when the current element lacks the attribute, so a present but
		/// empty attribute still gives true and an empty string. value is written only when the
		/// result is true.
		/// </summary>
		public bool ReadAttrString(string localName, ref string value)
		{
			bool defaultTaken = false;

			string strValue = GetAttribute(localName);
			
			if(strValue != null)
			{
				value = strValue;

				defaultTaken = true;
			}

			return defaultTaken;
		}

		/// <summary>
		/// Falls back to defaultValue only for a missing attribute, not for an empty one.
		/// </summary>
		public void ReadAttrString(string localName, ref string value, string defaultValue)
		{
			if (!ReadAttrString(localName, ref value))
			{
				value = defaultValue;
			}
		}

		/// <summary>
		/// Reads BinHex content: four one-byte reads form a little-endian length, and that many
		/// bytes follow. Example: length bytes 10 00 00 00 give 16. Any exception returns null,
		/// except one during the payload read, which returns the array already allocated.
		/// </summary>
		public byte[] ReadAttrByteArray()
		{
			byte[] returnValue = null;
			int length = 0;
			byte[] buffer = new byte[1];

			try
			{
				for (int i = 0; i < 4; i++)
				{
					ReadBinHex(buffer, 0, buffer.Length);

					// A fourth byte of 0x80 or more shifts into the sign bit. That gives a
					// negative length, whose allocation throws and ends in null.
					length += buffer[0] << (i * 8);
				}

				returnValue = new byte[length];

				if (length > 0)
				{
					ReadBinHex(returnValue, 0, returnValue.Length);
				}
			}
			catch
			{
			}

			return returnValue;
		}
	}
}
