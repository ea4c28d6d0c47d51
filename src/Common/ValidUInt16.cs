using System;
using System.Xml;

namespace Common
{

	/// <summary>
	/// Daten, die vorhanden sein können oder nicht.
	/// </summary>
	public class ValidUInt16 : ValidBase
	{
		#region Data

		// storedNr

		private uint storedNr = 0;
		/// <summary>
		/// These fields hold the state of a high byte that is waiting for its low byte: time,
		/// previous value and change kind.
		/// </summary>
		private uint storedTime = 0;
		private ushort storedWert = 0;
		private TypeDataChange storedChange = TypeDataChange.Nothing;

		// data

		private ushort wert;

		#endregion

		#region Properties

		// wert

		/// <summary>
		/// Wert
		/// </summary>
		public ushort Wert
		{
			get { return wert; }
			set { wert = value; }
		}

		// validWert

		/// <summary>
		/// ValidWert
		/// </summary>
		public ushort ValidWert
		{
			set
			{
				wert = value;
				validState = Common.TypeValidState.Valid;

				// send change message to data display

				SendChangeMessage();
			}
		}	// ValidWert

		// setValidUInt16

		/// <summary>
		/// SetValidUInt16
		/// </summary>
		public ValidUInt16 SetValidUInt16
		{
			set
			{
				wert = value.wert;
				validState = value.validState;

				// send change message to data display

				SendChangeMessage();
			}
		}	// SetValidUInt16

		#endregion

		#region Functions

		/// <summary>
		/// ToStringObject
		/// </summary>
		/// <returns></returns>
		public override StringObject ToStringObject()
		{
			return new StringObject(ToString(), Valid);
		}

		/// <summary>
		/// ToStringObject
		/// </summary>
		/// <param name="discriptor"></param>
		/// <returns></returns>
		public override StringObject ToStringObject(DataItemDiscriptor discriptor)
		{
			// check state

			if (validState == TypeValidState.Valid && discriptor != null)
			{
				// type

				switch(discriptor.TypeDataItemFormat)
				{
					case TypeDataItemFormat.Hex:
						{
							string wertString = "0x" + wert.ToString("X4");
							return new StringObject(wertString, Valid);
						}
				}
			}

			// default

			return new StringObject(this.ToString(), Valid);
		}	// ToStringObject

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
		/// ClearSetReplayHigh
		/// </summary>
		/// <param name="replyType"></param>
		/// <param name="replyValue"></param>
		/// <param name="changeMessage"></param>
		public void ClearSetReplayHigh(TypeReply replyType, byte replyValue, bool changeMessage)
		{
			// clear

			validState = Common.TypeValidState.Clear;

			// status

			switch (replyType)
			{
				case TypeReply.Value:
					validState = Common.TypeValidState.Valid;
					// For example, a high byte of 0x12 gives 0x1200; the low byte is added by
					// SetReplayLow.
					wert = (ushort)((ushort)replyValue << 8);

					// send change message to data display

					if (changeMessage)
					{
						SendChangeMessage();
					}
					break;

				case TypeReply.Invalid:
					validState = Common.TypeValidState.Invalid;
					wert = 0;

					// send change message to data display

					if (changeMessage)
					{
						SendChangeMessage();
					}
					break;
			}
		}	// ClearSetReplayHigh

		/// <summary>
		/// SetReplayLow
		/// </summary>
		/// <param name="replyType"></param>
		/// <param name="replyValue"></param>
		public void SetReplayLow(TypeReply replyType, byte replyValue)
		{
			switch (validState)
			{
				case TypeValidState.Clear:
				case TypeValidState.Valid:
					switch (replyType)
					{
						case TypeReply.Value:
							validState = Common.TypeValidState.Valid;
							// The low byte is ORed in, so it relies on ClearSetReplayHigh having
							// cleared the low bits first. For example, 0x1200 | 0x34 gives 0x1234.
							wert |= replyValue;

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
			
				// Once Invalid, a low-byte reply is ignored so that half of a value cannot become
				// valid.
				case TypeValidState.Invalid:
					break;
			}
		}	// SetReplayLow

		/// <summary>
		/// Clear
		/// </summary>
		public override void Clear()
		{
			// call base

			base.Clear();

			// set

			wert = 0;

			// send change message to data display

			SendChangeMessage();
		}	// Clear

		/// <summary>
		/// ClearSetReplayHighWithChangeLog
		/// </summary>
		/// <param name="time"></param>
		/// <param name="triggerElement"></param>
		/// <param name="replyType"></param>
		/// <param name="replyValue"></param>
		public void ClearSetReplayHighWithChangeLog(uint time, Element triggerElement, TypeReply replyType, byte replyValue)
		{
			// last value not ready

			if ( storedNr != 0 )
			{
				// A log entry still open from the previous high byte never received its low byte,
				// so it is closed as LostReplyLowByte.
				if (dataChangeLog != null)
				{
					dataChangeLog.AddChange(storedTime, element, dataItem, TypeDataChange.LostReplyLowByte, wert, triggerElement);
				}
				
				storedNr = 0;
			}

			// store old value

			storedTime = time;
			// The value before this high byte is kept so that the finished 16-bit value can be
			// compared with it.
			storedWert = wert;

			// score

			if (validState != TypeValidState.Valid)
			{
				storedChange = TypeDataChange.Set;
			}
			else
			{
				storedChange = TypeDataChange.Nothing;
			}

			// clear

			validState = Common.TypeValidState.Clear;

			// status

			switch (replyType)
			{
				case TypeReply.Value:
					validState = Common.TypeValidState.Valid;
					wert = (ushort)((ushort)replyValue << 8);
					break;

				// Here TypeReply.Nothing also counts as Invalid; a timeout matches no case, so the
				// holder remains Clear.
				case TypeReply.Nothing:
				case TypeReply.Invalid:
					validState = Common.TypeValidState.Invalid;
					wert = 0;
					break;
			}

			// send change message

			if (Options.GetOptionBool("HighByteSensitive16Bit"))
			{
				// By default the display is told only after the low byte, so no half value is
				// shown.
				SendChangeMessage();
			}

			// changeLog

			if (dataChangeLog != null)
			{
				// The entry number is kept so that a missing low byte can be detected on the next
				// high byte.
				storedNr = dataChangeLog.AddChange(time, element, dataItem, TypeDataChange.ReplyHighByte, wert, triggerElement);
			}
		}	// ClearSetReplayHighWithChangeLog

		/// <summary>
		/// SetReplayLowWithChangeLog
		/// </summary>
		/// <param name="triggerElement"></param>
		/// <param name="replyType"></param>
		/// <param name="replyValue"></param>
		public void SetReplayLowWithChangeLog(Element triggerElement, TypeReply replyType, byte replyValue)
		{
			// status

			if (validState == TypeValidState.Clear)
			{
				// A low byte without a preceding valid high byte cannot give a valid value.
				validState = TypeValidState.Invalid;
			}

			switch (replyType)
			{
				case TypeReply.Value:
					if (validState == TypeValidState.Valid)
					{
						wert |= replyValue;
					}
					break;

				case TypeReply.Timeout:
				case TypeReply.Invalid:
					validState = Common.TypeValidState.Invalid;
					wert = 0;
					break;
			}

			// send change message to data display

			SendChangeMessage();

			// score

			if (validState == TypeValidState.Valid)
			{
				if (storedChange == TypeDataChange.Nothing)
				{
					if (wert != storedWert)
					{
						storedChange = TypeDataChange.Change;
					}
					else
					{
						storedChange = TypeDataChange.Unchange;
					}
				}
			}
			else
			{
				storedChange = TypeDataChange.Invalid;
			}

			// changeLog

			if (dataChangeLog != null)
			{
				// The entry uses the time of the high byte, so the full value is logged at the
				// time the request started.
				dataChangeLog.AddChange(storedTime, element, dataItem, storedChange, wert, triggerElement);
			}

			// Reset so that the next high byte does not report this one as lost.
			storedNr = 0;
		}	// SetReplayLowWithChangeLog

		/// <summary>
		/// SetWertWithChangeLog
		/// </summary>
		/// <param name="time"></param>
		/// <param name="triggerElement"></param>
		/// <param name="wert"></param>
		public void SetWertWithChangeLog(uint time, Element triggerElement, ushort wert)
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
		}	// WriteXml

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

				// The value is read as an int and only stored if it is in range 0..65535; anything
				// else is ignored.
				if ( reader.Xml.ReadAttrIntX(dataItem.Name, ref wert) )
				{
					// check range

					if ( wert >= 0 && wert <= UInt16.MaxValue )
					{
						// set dataValue

						ValidWert = (ushort)wert;
					}
				}
			}

			return true;
		}	// ReadXml

		#endregion

		#region Creation an Initialization

		/// <summary>
		/// ValidUInt16
		/// </summary>
		/// <param name="dataItem"></param>
		/// <param name="element"></param>
		public ValidUInt16(DataItemDiscriptor dataItem, Element element)
		{
			this.dataItem = dataItem;
			this.element = element;
		}

		/// <summary>
		/// ValidUInt16
		/// </summary>
		/// <param name="dataItem"></param>
		/// <param name="element"></param>
		/// <param name="dataChangeLog"></param>
		public ValidUInt16(DataItemDiscriptor dataItem, Element element, DataChangeLog dataChangeLog)
		{
			this.dataItem = dataItem;
			this.element = element;
			this.dataChangeLog = dataChangeLog;
		}

		/// <summary>
		/// ValidUInt16
		/// </summary>
		public ValidUInt16(ushort parValue)
		{
			this.ValidWert = parValue;
		}

		/// <summary>
		/// ValidUInt16
		/// </summary>
		public ValidUInt16()
		{

		}	// ValidUInt16

		#endregion
	}
}
