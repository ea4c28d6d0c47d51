using System;
using System.Xml;

namespace Common
{
	/// <summary>
	/// Daten, die vorhanden sein können oder nicht.
	/// </summary>
	public class ValidInt32 : ValidBase
	{
		#region Data

		// data

		private int wert;

		#endregion

		#region Properties

		// wert

		/// <summary>
		/// Wert
		/// </summary>
		public int Wert
		{
			get { return wert; }
			set { wert = value; }
		}

		// validWert

		/// <summary>
		/// ValidWert
		/// </summary>
		public int ValidWert
		{
			set
			{
				wert = value;
				validState = Common.TypeValidState.Valid;

				// send change message to data display

				SendChangeMessage();
			}
		}	// ValidWert

		// setValidInt32

		/// <summary>
		/// SetValidInt32
		/// </summary>
		public ValidInt32 SetValidInt32
		{
			set
			{
				wert = value.wert;
				validState = value.validState;

				// send change message to data display

				SendChangeMessage();
			}
		}	// SetValidInt32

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
		/// SetReplay
		/// </summary>
		/// <param name="replyType"></param>
		/// <param name="replyValue"></param>
		public override void SetReplay(TypeReply replyType, byte replyValue)
		{		
			switch (validState)
			{
				case TypeValidState.Clear:
					switch (replyType)
					{
						case TypeReply.Value:
							validState = Common.TypeValidState.Valid;
							// The reply byte is stored as the value, e.g. 0x05
							// becomes 5.
							wert = (int)replyValue;

							// send change message to data display

							SendChangeMessage();
							break;

						case TypeReply.Invalid:
							validState = Common.TypeValidState.Invalid;
							wert = 0;

							// send change message to data display

							SendChangeMessage();
							break;
					}
					break;

				case TypeValidState.Valid:
				case TypeValidState.Invalid:
					switch (replyType)
					{
						case TypeReply.Value:
						case TypeReply.Invalid:
							// A further reply after the first one marks the holder Port with the
							// value 0.
							validState = Common.TypeValidState.Port;
							wert = 0;

							// send change message to data display

							SendChangeMessage();
							break;
					}
					break;
			}
		}	// SetReplay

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

		/// <summary>
		/// SetWertWithChangeLog
		/// </summary>
		/// <param name="time"></param>
		/// <param name="triggerElement"></param>
		/// <param name="wert"></param>
		public void SetWertWithChangeLog(uint time, Element triggerElement, int wert)
		{
			// score

			TypeDataChange typeDataChange = TypeDataChange.Nothing;

			if (validState != TypeValidState.Valid)
			{
				typeDataChange = TypeDataChange.Set;
			}
			else
			{
				if (this.wert != wert)
				{
					typeDataChange = TypeDataChange.Change;
				}
				else
				{
					typeDataChange = TypeDataChange.Unchange;
				}
			}

			ValidWert = wert;

			// changeLog

			if (dataChangeLog != null)
			{
				dataChangeLog.AddChange(time, element, dataItem, typeDataChange, wert, triggerElement);
			}
		}	// SetWert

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

				int wert = 0;

				if (reader.Xml.ReadAttrIntX(dataItem.Name, ref wert))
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
		/// ValidInt32
		/// </summary>
		/// <param name="dataItem"></param>
		/// <param name="element"></param>
		public ValidInt32(DataItemDiscriptor dataItem, Element element)
		{
			this.dataItem = dataItem;
			this.element = element;
		}

		/// <summary>
		/// ValidInt32
		/// </summary>
		/// <param name="dataItem"></param>
		/// <param name="element"></param>
		/// <param name="dataChangeLog"></param>
		public ValidInt32(DataItemDiscriptor dataItem, Element element, DataChangeLog dataChangeLog)
		{
			this.dataItem = dataItem;
			this.element = element;
			this.dataChangeLog = dataChangeLog;
		}

		/// <summary>
		/// ValidInt32
		/// </summary>
		/// <param name="parValue"></param>
		public ValidInt32(ushort parValue)
		{
			// The constructor accepts only ushort, so this holder starts Valid with a value in
			// 0..65535.
			this.ValidWert = parValue;
		}

		/// <summary>
		/// ValidInt32
		/// </summary>
		public ValidInt32()
		{

		}	// ValidInt32

		#endregion
	}
}
