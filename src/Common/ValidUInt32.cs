using System;
using System.Xml;

namespace Common
{
	/// <summary>
	/// Daten, die vorhanden sein können oder nicht.
	/// </summary>
	public class ValidUInt32 : ValidBase
	{
		#region Data

		// data

		private uint wert;

		#endregion

		#region Properties

		// wert

		/// <summary>
		/// Wert
		/// </summary>
		public uint Wert
		{
			get { return wert; }
			set { wert = value; }
		}

		// validWert

		/// <summary>
		/// ValidWert
		/// </summary>
		public uint ValidWert
		{
			set
			{
				wert = value;
				validState = Common.TypeValidState.Valid;

				// send change message to data display

				SendChangeMessage();
			}
		}	// ValidWert

		// setValidUInt32

		/// <summary>
		/// SetValidUInt32
		/// </summary>
		public ValidUInt32 SetValidUInt32
		{
			set
			{
				wert = value.wert;
				validState = value.validState;

				// send change message to data display

				SendChangeMessage();
			}
		}	// SetValidUInt32

		#endregion

		#region Functions

		/// <summary>
		/// ToStringObject
		/// </summary>
		/// <returns></returns>
		public override StringObject ToStringObject()
		{
			return new StringObject(this.ToString(),Valid);
		}

		/// <summary>
		/// ToString
		/// </summary>
		/// <returns></returns>
		public override String ToString()
		{
			switch (validState)
			{
				case TypeValidState.Clear:
					return "";

				case TypeValidState.Valid:		
					return wert.ToString();

				case TypeValidState.Invalid:
					return ("??");

				case TypeValidState.Port:
					return ("Ports!");
			}

			return "";
		}	// ToString

		/// <summary>
		/// ToString
		/// </summary>
		/// <param name="format"></param>
		/// <returns></returns>
		public string ToString(string format)
		{
			switch (validState)
			{
				case TypeValidState.Clear:
					return "";

				case TypeValidState.Valid:		
					return wert.ToString(format);

				case TypeValidState.Invalid:
					return ("??");

				case TypeValidState.Port:
					return ("Ports!");
			}

			return "";
		}	// ToString

		/// <summary>
		/// Clear
		/// </summary>
		public override void Clear()
		{
			// call base

			base.Clear();

			// clear

			wert = 0;

			// send change message to data display

			SendChangeMessage();
		}	// Clear

		#endregion

		#region Xml-Functions

		// XML write

		/// <summary>
		///  WriteXml
		/// </summary>
		/// <param name="writer"></param>
		/// <returns></returns>
		public override bool WriteXml(XmlWriter writer)
		{
			// Only Valid values are saved; other states write nothing and return false.
			if (writer != null && dataItem != null && validState == TypeValidState.Valid)
			{
				writer.Xml.WriteAttributeString(dataItem.Name, wert.ToString());

				return true;
			}
			return false;
		}

		// XML read

		/// <summary>
		/// ReadXml
		/// </summary>
		/// <param name="reader"></param>
		/// <returns></returns>
		public override bool ReadXml(XmlReader reader)
		{
			if (reader != null && dataItem != null)
			{
				// read attribute

				uint wert = 0;

				// A missing or unreadable attribute leaves the holder as it is, and true is still
				// returned.
				if (reader.Xml.ReadAttrUInt32X(dataItem.Name, ref wert))
				{
					// set dataValue

					ValidWert = wert;
				}
			}

			return true;
		}

		#endregion

		#region Creation an Initialization

		/// <summary>
		/// ValidUInt32
		/// </summary>
		/// <param name="dataItem"></param>
		/// <param name="element"></param>
		public ValidUInt32(DataItemDiscriptor dataItem, Element element)
		{
			this.dataItem = dataItem;
			this.element = element;
		}

		/// <summary>
		/// ValidUInt32
		/// </summary>
		/// <param name="dataItem"></param>
		/// <param name="element"></param>
		/// <param name="dataChangeLog"></param>
		public ValidUInt32(DataItemDiscriptor dataItem, Element element, DataChangeLog dataChangeLog)
		{
			this.dataItem = dataItem;
			this.element = element;
			this.dataChangeLog = dataChangeLog;
		}

		/// <summary>
		/// ValidUInt32
		/// </summary>
		/// <param name="parValue"></param>
		public ValidUInt32(ushort parValue)
		{
			// Starts as Valid with a value limited to the ushort range.
			this.ValidWert = parValue;
		}

		/// <summary>
		/// ValidUInt32
		/// </summary>
		public ValidUInt32()
		{

		}	// ValidUInt32

		#endregion
	}
}
