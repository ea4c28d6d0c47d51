using System;
using System.Xml;

namespace Common
{

	/// <summary>
	/// Daten, die vorhanden sein können oder nicht.
	/// </summary>
	public class ValidBool : ValidBase
	{
		#region Data

		// data
		private bool wert;

		#endregion

		#region Properties

		// wert

		/// <summary>
		/// Wert
		/// </summary>
		public bool Wert
		{
			get { return wert; }
			set { wert = value; }
		}

		// validWert

		/// <summary>
		/// ValidWert
		/// </summary>
		public bool ValidWert
		{
			set
			{
				// Only a new value or a state that was not Valid yet triggers a change message;
				// writing the same valid value again stays silent.
				if (wert != value || validState != Common.TypeValidState.Valid)
				{
					wert = value;
					validState = Common.TypeValidState.Valid;

					// send change message to data display

					SendChangeMessage();
				}
			}
		}	// ValidWert
		
		// validUnchangedWert

		/// <summary>
		/// ValidUnchangedWert
		/// </summary>
		public bool ValidUnchangedWert
		{
			// Sets the value without touching the validity state, so a Clear or Invalid holder
			// stays in that state but still refreshes the display.
			get { return wert; }
			set
			{
				wert = value;
				SendChangeMessage();
			}
		}	// ValidUnchangedWert

		// setValidBool

		/// <summary>
		/// SetValidBool
		/// </summary>
		public ValidBool SetValidBool
		{
			set
			{
				// Copies both value and state from the other holder; the other holder must not be
				// null.
				wert = value.wert;
				validState = value.validState;

				// send change message to data display

				SendChangeMessage();
			}
		}	// SetValidBool

		// reply

		/// <summary>
		/// Reply
		/// </summary>
		public byte Reply
		{
			set
			{
				// 0xff = true, alles andere = false

				if (value == 0xff)
				{
					// Only the exact reply 0xff counts as true; any other byte, including 0x01,
					// gives false and still marks the holder Valid.
					wert = true;
				}
				else
				{
					wert = false;
				}

				// set valid

				validState = Common.TypeValidState.Valid;

				// send change message to data display

				SendChangeMessage();
			}
		}

		#endregion

		#region Functions

		/// <summary>
		/// StringObject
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
			// Display text per state: empty for Clear, "Yes"/"No" for Valid, "??" for Invalid and
			// "Ports!" for Port.
			switch (validState)
			{
				case TypeValidState.Clear:
					return "";

				case TypeValidState.Valid:
					if (wert) return "Yes"; else return "No";

				case TypeValidState.Invalid:
					return ("??");

				case TypeValidState.Port:
					return ("Ports!");
			}

			return "";
		}	// ToString

		/// <summary>
		/// ClearSetReplay
		/// </summary>
		/// <param name="replyType"></param>
		/// <param name="replyValue"></param>
		public void ClearSetReplay(TypeReply replyType, byte replyValue)
		{
			// clear

			validState = Common.TypeValidState.Clear;

			// status

			switch (replyType)
			{
				// Here a timeout counts as a valid "No", whereas any value other than 0xff is kept
				// as Invalid.
				case TypeReply.Timeout:
					validState = TypeValidState.Valid;
					wert = false;
					// send change message to data display

					SendChangeMessage();
					break;

				case TypeReply.Value:
					if (replyValue == 0xff)
					{
						validState = TypeValidState.Valid;
						wert = true;
					}
					else
					{
						// A reply other than 0xff is treated as a bad answer, so the state is
						// Invalid and the stored value is set to true.
						validState = TypeValidState.Invalid;
						wert = true;
					}
					// send change message to data display

					SendChangeMessage();
					break;

				case TypeReply.Invalid:
					validState = TypeValidState.Invalid;
					wert = true;
					// send change message to data display

					SendChangeMessage();
					break;
			}
		}	// ClearSetReplay

		/// <summary>
		/// ClearSetReplayWithChangeLog
		/// </summary>
		/// <param name="time"></param>
		/// <param name="triggerElement"></param>
		/// <param name="replyType"></param>
		/// <param name="replyValue"></param>
		public void ClearSetReplayWithChangeLog(uint time, Element triggerElement, TypeReply replyType, byte replyValue)
		{
			// old state

			TypeDataChange typeDataChange = TypeDataChange.Nothing;

			// If the previous state was not Valid the entry is logged as Set, whatever the new
			// value is.
			if ( validState != TypeValidState.Valid )
			{
				typeDataChange = TypeDataChange.Set;
			}

			// old wert

			bool oldWert = wert;

			// clear

			validState = Common.TypeValidState.Clear;

			// status

			switch (replyType)
			{
				case TypeReply.Timeout:
					validState = TypeValidState.Valid;
					wert = false;
					break;

				case TypeReply.Value:
					if (replyValue == 0xff)
					{
						validState = TypeValidState.Valid;
						wert = true;
					}
					else
					{
						validState = TypeValidState.Invalid;
						wert = true;
					}
					break;

				case TypeReply.Invalid:
					validState = TypeValidState.Invalid;
					wert = true;
					break;
			}

			// send change message to data display

			SendChangeMessage();

			// score

			if ( validState == TypeValidState.Valid )
			{
				// Change or Unchange is judged only when the old state was already Valid;
				// otherwise Set stands.
				if ( typeDataChange == TypeDataChange.Nothing )
				{
					if ( wert != oldWert )
					{
						typeDataChange = TypeDataChange.Change;
					}
					else
					{
						typeDataChange = TypeDataChange.Unchange;
					}
				}
			}
			else
			{
				// Any non-valid outcome is logged as Invalid, overriding an earlier Set.
				typeDataChange = TypeDataChange.Invalid;
			}

			// changeLog

			if (dataChangeLog != null)
			{
				// The value passed is the value after the reply, not the old one.
				dataChangeLog.AddChange(time, element, dataItem, typeDataChange, wert, triggerElement);
			}
		}

		/// <summary>
		/// ClearSetReplayWithChangeLog
		/// </summary>
		/// <param name="time"></param>
		/// <param name="triggerElement"></param>
		/// <param name="replyType"></param>
		/// <param name="bitState"></param>
		public void ClearSetReplayWithChangeLog(uint time, Element triggerElement, TypeReply replyType, bool bitState)
		{
			ClearSetReplayWithChangeLog(time, triggerElement, replyType, bitState, false);
		}

		/// <summary>
		/// ClearSetReplayWithChangeLog
		/// </summary>
		/// <param name="time"></param>
		/// <param name="triggerElement"></param>
		/// <param name="replyType"></param>
		/// <param name="bitState"></param>
		/// <param name="flagSendNoChangeMessage"></param>
		public void ClearSetReplayWithChangeLog(uint time, Element triggerElement, TypeReply replyType, bool bitState, bool flagSendNoChangeMessage )
		{
			// Kept so the display is told only when the value or the state really moved.
			TypeValidState oldTypeValidState = validState;

			// old state

			TypeDataChange typeDataChange = TypeDataChange.Nothing;

			if (validState != TypeValidState.Valid)
			{
				typeDataChange = TypeDataChange.Set;
			}

			// old wert

			bool oldWert = wert;

			// clear

			validState = Common.TypeValidState.Clear;

			// status

			switch (replyType)
			{
				// Unlike the byte-reply overload, a timeout here gives Invalid and false, not a
				// valid "No".
				case TypeReply.Timeout:
					validState = TypeValidState.Invalid;
					wert = false;
					break;

				case TypeReply.Value:
					// The bit state is taken as it is; the reply byte has already been decoded by
					// the caller.
					validState = TypeValidState.Valid;
					wert	   = bitState;
					break;

				case TypeReply.Invalid:
					validState = TypeValidState.Invalid;
					wert = false;
					break;
			}

			// score

			if (validState == TypeValidState.Valid)
			{
				if (typeDataChange == TypeDataChange.Nothing)
				{
					if (wert != oldWert)
					{
						typeDataChange = TypeDataChange.Change;
					}
					else
					{
						typeDataChange = TypeDataChange.Unchange;
					}
				}
			}
			else
			{
				typeDataChange = TypeDataChange.Invalid;
			}

			// send change message to data display

			if (!flagSendNoChangeMessage)
			{
				// With flagSendNoChangeMessage set the display is never told; the change log below
				// is written in either case.
				if ( (oldWert != wert) || (oldTypeValidState != validState) )
				{
					SendChangeMessage();
				}
			}

			// changeLog

			if (dataChangeLog != null)
			{
				dataChangeLog.AddChange(time, element, dataItem, typeDataChange, wert, triggerElement);
			}
		}

		/// <summary>
		/// SetWertWithChangeLog
		/// </summary>
		/// <param name="time"></param>
		/// <param name="triggerElement"></param>
		/// <param name="wert"></param>
		public void SetWertWithChangeLog(uint time, Element triggerElement, bool wert)
		{
			TypeDataChange typeDataChange = TypeDataChange.Nothing;

			if (validState != TypeValidState.Valid)
			{
				typeDataChange = TypeDataChange.Set;
			}
			else
			{
				// Compared with the value held before ValidWert below overwrites it.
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

		/// <summary>
		/// Clear
		/// </summary>
		public override void Clear()
		{
			// set value

			wert = false;

			// call base

			base.Clear();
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
			// Only Valid values are saved, as "1" or "0"; holders in any other state write no
			// attribute and return false.
			if (writer != null && dataItem != null && validState == TypeValidState.Valid)
			{
				if (wert)
				{
					writer.Xml.WriteAttributeString(dataItem.Name, "1");
				}
				else
				{
					writer.Xml.WriteAttributeString(dataItem.Name, "0");
				}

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

				bool wert = false;

				// A missing or unreadable attribute leaves the holder unchanged, and the method
				// still returns true.
				if (reader.Xml.ReadAttrBoolX(dataItem.Name, ref wert))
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
		/// ValidBool
		/// </summary>
		/// <param name="dataItem"></param>
		/// <param name="element"></param>
		public ValidBool(DataItemDiscriptor dataItem, Element element)
		{
			this.dataItem = dataItem;
			this.element = element;
		}

		/// <summary>
		/// ValidBool
		/// </summary>
		/// <param name="dataItem"></param>
		/// <param name="element"></param>
		/// <param name="dataChangeLog"></param>
		public ValidBool(DataItemDiscriptor dataItem, Element element, DataChangeLog dataChangeLog)
		{
			this.dataItem = dataItem;
			this.element = element;
			this.dataChangeLog = dataChangeLog;
		}

		/// <summary>
		/// ValidBool
		/// </summary>
		public ValidBool()
		{

		}	// ValidBool

		#endregion
	}
}
