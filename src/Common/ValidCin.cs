/*
 * Holds an eight-byte identifier as an array of individually validated bytes and turns it into
 * text in several ways: hex, decimal, a serial number, lookup labels, and bit-field decodes done
 * by static helpers. Index 0 holds the first identifier byte. The hex form, read and written
 * through Parse and ToString, lists index 7 first, and it is the form stored in XML. SetValidWert
 * and ClearSetReplay change single bytes and send a change message only when validity or the hex
 * text actually changes.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Common
{
	public class ValidCin : ValidBase
	{
		#region Properties

		/// <summary>
		/// Always eight entries, created in the constructor; every member below indexes 0..7
		/// without checking the length.
		/// </summary>
		ValidByte[] data = null;

		/// <summary>
		/// Gives direct access to one byte; setting it here sends no change message, unlike
		/// SetValidWert.
		/// </summary>
		public ValidByte this[int index]
		{
			get{ return data[index];  }
			set{ 
                data[index] = value; 
            }
        }

		/// <summary>
		/// True only when all eight bytes are valid; setting it forces the same validity onto every
		/// byte at once.
		/// </summary>
		public bool Valid
		{
			get
			{
				foreach(ValidByte vb in data)
					if(!vb.Valid) return false;
                return true;
			}
			set
			{
				foreach(ValidByte vb in data)
					vb.Valid = value;
			}
		}

	    /// <summary>
	    /// Returns "" unless every byte is valid. Bits 3–4 of data[0] are checked first. For
	    /// example 0x08 gives (0x08 &amp; 0x18) &gt;&gt; 3 = 1, a fixed result. Values 0 (unless
	    /// the type bits equal 7) and 2 fall through to the low three bits of data[1].
	    /// </summary>
	    public String XGtin
	    {
				get
				{
					byte CiNPICHigh, CiNPIClow;

					if(this.Valid)
					{
						CiNPICHigh = data[0].Wert;
						CiNPIClow = data[1].Wert;	     
					}
					else return("");

					byte CiNPICHighDIM = System.Convert.ToByte((CiNPICHigh & System.Convert.ToByte(0x18)) >> 3); //PIC Diming bit 4
					byte CiNPICHighTy = System.Convert.ToByte(CiNPICHigh & System.Convert.ToByte(0x07)); //PIC typ bit 3

					switch(CiNPICHighDIM)
					{
						case 0:
                        {
                            switch(CiNPICHighTy)
                            {
                                case 0x07:
                                    return "USxxxxxxx";
                            }
						    break;
                        }
						case 0x01: // HTi Dali 150/0 DIM
							return "4050300807782";
						case 0x03: // OTi engine DALI
							return "4008321061195";
					}
					byte CiNPICLowBase = System.Convert.ToByte(CiNPIClow & System.Convert.ToByte(0x07)); //PIC Base bit 3

                    switch(CiNPICLowBase)
					{
						case 0x01:
						case 0x02:
							return "4050300xxxxxx";
						case 0x03:
						case 0x04:
							return "4008321xxxxxx";
						default:
							return "Unknown Lumivar";
					}
				}
        }

      /// <summary>
      /// Builds a label from the same bit fields as XGtin. Only dimming value 0 with type 1 goes on
      /// to read data[1]. For example data[0]=0x01 and data[1]=0x02 give the type-1 label, then
      /// "2x... ", then "DIM". Any other type, or a base value outside 1–4, returns "".
      /// </summary>
      public String XGtinInfo
      {
            get
            {
                byte CiNPICHigh = 0, CiNPIClow = 0;

                String productInfo = "";
                String gtinReferenzInfo = "";
                String supplyInfo = "DIM";

                if (this.Valid)
                {
                    CiNPICHigh = data[0].Wert;
                    CiNPIClow = data[1].Wert;                   
                }
                else return ("");

                byte CiNPICHighDIM = System.Convert.ToByte((CiNPICHigh & System.Convert.ToByte(0x18)) >> 3); //PIC Diming bit 4
                byte CiNPICHighTy = System.Convert.ToByte(CiNPICHigh & System.Convert.ToByte(0x07)); //PIC typ bit 3

                switch (CiNPICHighDIM)
                {
                    case 0:
                        switch ((int)CiNPICHighTy)
                        {
                            case 1: productInfo = "QTi DALI "; break;
                            case 7: productInfo = "QMS 2x28 T5/UNV 95-TCL"; return productInfo; 
                            default: return "";
                        }
                        break;
                    case 0x01: // HTi Dali 150/0 DIM
                        productInfo = "HTi DALI 150 DIM"; return productInfo;
                    case 2: // other
                        productInfo = "Other"; return productInfo;
                    case 0x03: // OTi engine DALI
                        productInfo = "OTi DALI DIM"; return productInfo;
                }
                byte CiNPICLowBase = System.Convert.ToByte(CiNPIClow & System.Convert.ToByte(0x07)); //PIC Base bit 3

                switch (CiNPICLowBase)
                {
                    case 0x01:
                        gtinReferenzInfo = "1x... "; break;
                    case 0x02:
                        gtinReferenzInfo = "2x... "; break;
                    case 0x03:
                        gtinReferenzInfo = "3x... "; break;
                    case 0x04:
                        gtinReferenzInfo = "4x... "; break;
                    default:
                        return "";
                }
                productInfo = productInfo + gtinReferenzInfo + supplyInfo;
                return productInfo;
            }
        }

		#endregion

        #region Constructors

        /// <summary>
        /// Every byte starts as a fresh ValidByte, so the indexer never returns null.
        /// </summary>
        public ValidCin(DataItemDiscriptor dataItem, Element element)
		{
			this.dataItem = dataItem;
			this.element  = element;

			data = new ValidByte[8];
			for(int i=0;i<8;i++)
				data[i] = new ValidByte();
		}

		#endregion

		#region Methods

		public override StringObject ToStringObject()
		{
			return new StringObject(this.ToString(), this.Valid);
		}

		/// <summary>
		/// Hex, high index first, joined by hyphens, for example "07-06-05-04-03-02-01-00" when
		/// data[i] = i. Returns "" if any byte is invalid.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
            for(int i=7;i>=0;i--)
                if(!data[i].Valid) return "";

            for(int i=7;i>=0;i--)
			{
				if(data[i].Valid)	sb.Append(data[i].Wert.ToString("X2"));
				else				sb.Append("??");
				if(i>0) sb.Append("-");
			}
			return sb.ToString();
        }

		/// <summary>
		/// Decimal form in the opposite order (index 0 first), with no zero padding. Data[i] = i
		/// gives "0-1-2-3-4-5-6-7". Also "" unless all bytes are valid.
		/// </summary>
		public string ToStringDP()
		{
			StringBuilder sb = new StringBuilder();
            for(int i=0;i<=7;i++)
            {
                if(!data[i].Valid) return "";
            }
            for(int i=0;i<=7;i++)
			{
				if(data[i].Valid)	sb.Append(data[i].Wert.ToString());
				else				sb.Append("??");
				if(i<7) sb.Append("-");
			}
			return sb.ToString();
		}

		/// <summary>
		/// Uses bytes 4–7 only. Each byte is ORed in and then shifted left by 8, so data[4] ends up
		/// in the most significant position. Any invalid byte among them gives "".
		/// </summary>
		public string ToSerialNumber()
		{
			// letzte 4 byte als numerische Angabe
            UInt64 CiNnumerisch = 0;
            for(int i=4;i<=7;i++)
            {
                if(!data[i].Valid) return "";
                CiNnumerisch |= data[i].Wert;
                CiNnumerisch <<= 8;
            }
			return CiNnumerisch.ToString();
		}

		/// <summary>
		/// Reverses ToString: the pair at offset 3*i goes to data[7 - i]. Clearing validity first
		/// means a "??" pair, or anything after the point where parsing stops, stays invalid. A
		/// missing hyphen ends parsing early. A short string or bad hex throws inside the try and
		/// is swallowed, which keeps the bytes parsed so far.
		/// </summary>
		public void Parse(string s)
		{
			Valid = false;
			try
			{
				string s1;
				for(int i=0;i<8;i++)
				{
					s1 = s.Substring(3 * i, 2);
					if(String.Compare(s1, "??", true) != 0)
					{
						byte b1 = byte.Parse(s1, NumberStyles.HexNumber);
						data[7 - i].ValidWert = b1;
					}
					if(i < 7)
					{
						s1 = s.Substring(3 * i + 2, 1);
						if(s1.CompareTo("-") != 0)
							return;
					}
				}
			}
			catch{}
		}

        /// <summary>
        /// Looks only at the raw values and ignores validity, so invalid zero bytes also count as
        /// null.
        /// </summary>
        public bool IsNull()
        {
            foreach (ValidByte vb in data)
                if (vb.Wert != 0) return false;
            return true;
        }

		/// <summary>
		/// Captures validity and the hex text before the change so that it can tell whether to
		/// notify. An index of 8 or more changes nothing and therefore sends nothing.
		/// </summary>
		public void ClearSetReplay(byte index, TypeReply replyType, byte replyValue)
		{
			bool   vOld = Valid;
            string sOld = ToString();
            if(index<8)data[index].ClearSetReplay(replyType, replyValue);

            // A flip in overall validity always notifies, even when the text is "" on one side.
            if (vOld != Valid)                                      // Valid-Änderung -> Message
            {
                SendChangeMessage();
                return;
            }

            // If the identifier was invalid before and is still invalid, no message is sent even
            // though a byte changed.
            if (vOld)                                               // Gültig und alter Wert != neuen Wert -> Message
            {
                if (sOld != ToString()) SendChangeMessage();
            }
        }

        /// <summary>
        /// Same notification rules as ClearSetReplay, but marks the byte valid with the given
        /// value.
        /// </summary>
        public void SetValidWert(byte index, byte wert)
		{
			bool   vOld = Valid;
            string sOld = ToString();
            if(index<8)data[index].ValidWert = wert;

            if (vOld != Valid)                                      // Valid-Änderung -> Message
            {
                SendChangeMessage();
                return;
            }

            if (vOld)                                               // Gültig und alter Wert != neuen Wert -> Message
            {
                if (sOld != ToString()) SendChangeMessage();
            }
        }
		
		/// <summary>
		/// Writes the attribute only when all bytes are valid, using the hyphenated hex form that
		/// ReadXml passes back to Parse.
		/// </summary>
		public override bool WriteXml(XmlWriter writer)
		{
			if(writer != null && dataItem != null && this.Valid)
			{
				String s = this.ToString();
				writer.Xml.WriteAttributeString(dataItem.Name, s);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true even when the attribute is missing. In that case Parse is not called and
		/// the current bytes are kept.
		/// </summary>
		public override bool ReadXml(XmlReader reader)
		{
			if(reader != null && dataItem != null)
			{
				String s = String.Empty;
				if(reader.Xml.ReadAttrString(dataItem.Name, ref s))
				{
					Parse(s);
				}
			}
			return true;
		}

		// zum Auspacken
		public static String GetTyp(ValidCin validCin)
		{
			// Decodes data[0] as four bit fields: bits 6–7, bit 5, bits 3–4 and bits 0–2. For
			// example 0x47 gives "1-10V / Power-CTRL / ECG / Universal". Low-bit values 3–6 add no
			// text, which leaves a trailing " / ". No validity check is made.
			StringBuilder typ = new StringBuilder();

			//aus Byte 1:
			switch (validCin[0].Wert >>6)
			{
				case 0:
					typ.Append("Dali");
					break;
				case 1:
					typ.Append("1-10V");
					break;
				case 2:
					typ.Append("Phase cutting");
					break;
				case 3:
					typ.Append("Phase cutting");
					break;
			}
			typ.Append(" / ");
			switch ((0x20 & validCin[0].Wert) >>5)
			{
				case 0:
					typ.Append("Power-CTRL");
					break;
				case 1:
					typ.Append("Current-CTRL");
					break;
			}
            typ.Append(" / ");
			switch ((0x18 & validCin[0].Wert) >>3)
			{
				case 0:
					typ.Append("ECG");
					break;
				case 1:
					typ.Append("HT");
					break;
				case 2:
					typ.Append("EBTY");
					break;
				case 3:
					typ.Append("OT");
					break;
			}
			typ.Append(" / ");
			switch (0x07 & validCin[0].Wert)
			{
				case 0:
					typ.Append("120V");
					break;
				case 1:
					typ.Append("230V");
					break;
				case 2:
					typ.Append("277V");
					break;
				case 7:
					typ.Append("Universal");
					break;
			}

			return typ.ToString();
		}


		public static String GetHW(ValidCin validCin)
		{
			// The upper five bits of data[1] give the hardware number and the lower three give the
			// lamp count. For example 0x1A gives "HW 3 / 2-lamp".
			StringBuilder typ = new StringBuilder();

			//aus Byte 2 -> Wert gefiltert /8:
			int hw = validCin[1].Wert >>3;
			typ.Append("HW "); 
			typ.Append(hw.ToString());
			typ.Append(" / ");
			hw = 0x07 & validCin[1].Wert;
			switch (hw)
			{
				case 0:
					typ.Append("no lamp");
					break;
				case 1:
					typ.Append("1-lamp");
					break;
				case 2:
					typ.Append("2-lamp");
					break;
				case 3:
					typ.Append("3-lamp");
					break;
				case 4:
					typ.Append("4-lamp");
					break;
				case 5:
					typ.Append("5-lamp");
					break;
				case 6:
					typ.Append("6-lamp");
					break;
				case 7:
					typ.Append("variable");
					break;
			}
			return typ.ToString();
		}

		public static String GetDate(ValidCin validCin)
		{
			// Reads time fields from data[4] >> 3, data[5] >> 2 and data[6] >> 2, and date fields
			// from data[3] >> 3 and the two nibbles of data[2]. The high nibble of data[2] is
			// added to 2000. Numbers are not padded, so 5 minutes prints as "5".
			StringBuilder typ = new StringBuilder();
      
			//aus Byte 5 -> Wert gefiltert /8 (Stunde):
			int date = validCin[4].Wert >>3;
			typ.Append(date.ToString());
			typ.Append(":");
			//aus Byte 6 -> Wert gefiltert /4 (Minute):
			date = validCin[5].Wert >>2;
			typ.Append(date.ToString());
			typ.Append(":");
			//aus Byte 7 -> Wert gefiltert /4 (Sekunde):
			date = validCin[6].Wert >>2;
			typ.Append(date.ToString());

			//Datum:
			typ.Append(" / ");
			//aus Byte 4 -> Wert gefiltert /8: (Tag)
			date = validCin[3].Wert >>3;
			typ.Append(date.ToString());
			typ.Append(".");
			//aus Byte 3 -> Wert gefiltert &0xF (Monat)
			date = 0xF & validCin[2].Wert;
			typ.Append(date.ToString());
			typ.Append(".");
			//aus Byte 3 -> Wert gefiltert /16: (Jahreszahl)
			date = validCin[2].Wert >>4;
			date += 2000;
			typ.Append(date.ToString());
			return typ.ToString();
		}


		public static String GetLocation(ValidCin validCin)
		{
			// The high nibble of data[7] picks a site label, and values not listed add nothing.
			// The low nibble adds a suffix: 15 and 14 have fixed text, anything else becomes " -
			// PG" plus the number. For example 0x13 gives the case-1 label followed by " - PG3".
			StringBuilder typ = new StringBuilder();

			//aus Byte 8 -> Wert gefiltert /16: (Fertigungsort)
			int cinlocation = validCin[7].Wert >>4;
			switch (cinlocation)
			{
				case 1:
					typ.Append("CoC-Tr");
					break;
				case 2:
					typ.Append("=-TV");
					break;
				case 4:
					typ.Append("TQ Systems");
					break;
				case 5:
					typ.Append("MTY");
					break;
                case 10:
                    typ.Append("OGZ1");
                    break;
                case 11:
                    typ.Append("OGZ2");
                    break;
                case 12:
                    typ.Append("OGZ3");
                    break;
                case 13:
                    typ.Append("OGZ4");
                    break;
			}
			cinlocation = 0x0F & validCin[7].Wert;
			if (cinlocation == 15) 
                typ.Append(" - development dep");
            else
                if (cinlocation == 14) 
                    typ.Append(" - analysis");
                else
                {
                    typ.Append(" - PG");
                    typ.Append(cinlocation.ToString());
                }
			return typ.ToString();
		}
		#endregion
	}
}
