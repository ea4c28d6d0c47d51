using System;

namespace Common
{
	/// <summary>
	/// Daten, die vorhanden sein können oder nicht.
	/// </summary>
	public class ValidDateTime : ValidBase
	{
		#region Data

		// data

		private DateTime wert;

		#endregion

		#region Properties

		// wert

		/// <summary>
		/// Wert
		/// </summary>
		public DateTime Wert
		{
			get { return wert; }
			set { wert = value; }
		}

		// validWert

		/// <summary>
		/// ValidWert
		/// </summary>
		public DateTime ValidWert
		{
			set
			{
				// Always sends a message, even when the value has not changed.
				wert = value;
				validState = Common.TypeValidState.Valid;

				// send change message to data display

				SendChangeMessage();
			}
		}	// ValidWert

		// validUnchangedWert

		/// <summary>
		/// ValidUnchangedWert
		/// </summary>
		public DateTime ValidUnchangedWert
		{
			get { return wert; }
			set
			{
				wert = value;
				SendChangeMessage();
			}
		}// ValidUnchangedWert

		// setValidDateTime

		/// <summary>
		/// SetValidDateTime
		/// </summary>
		public ValidDateTime SetValidDateTime
		{
			set
			{
				wert = value.wert;
				validState = value.validState;

				// send change message to data display

				SendChangeMessage();
			}
		}	// SetValidDateTime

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
		/// ClearSetReplay
		/// </summary>
		/// <param name="replyType"></param>
		/// <param name="replyValue"></param>
		public void ClearSetReplay(TypeReply replyType, DateTime replyValue)
		{
			// clear

			validState = Common.TypeValidState.Clear;

			// status

			switch (replyType)
			{
				case TypeReply.Value:
					validState = Common.TypeValidState.Valid;
					wert = replyValue;

					// send change message to data display

					SendChangeMessage();
					break;

				case TypeReply.Timeout:
				case TypeReply.Invalid:
					validState = Common.TypeValidState.Invalid;
					// An invalid reply stores DateTime.MinValue so the old date does not remain.
					wert = DateTime.MinValue;

					// send change message to data display

					SendChangeMessage();
					break;
			}
		}	// ClearSetReplay

		/// <summary>
		/// Clear
		/// </summary>
		public override void Clear()
		{
			// call base

			base.Clear();

			// set value

			wert = DateTime.MinValue;

			// send change message to data display

			SendChangeMessage();
		}	// Clear

		/// <summary>
		/// ClearSetReplayWithChangeLog
		/// </summary>
		/// <param name="time"></param>
		/// <param name="replyType"></param>
		/// <param name="replyValue"></param>
		public void ClearSetReplayWithChangeLog(uint time, TypeReply replyType, DateTime replyValue)
		{
			// Unlike the other types, this method does not write a change log; time is not used.
			TypeDataChange typeDataChange = TypeDataChange.Nothing;

			if (validState != TypeValidState.Valid)
			{
				typeDataChange = TypeDataChange.Set;
			}

			// clear

			validState = Common.TypeValidState.Clear;

			// status

			switch (replyType)
			{
				case TypeReply.Value:
					// Evaluated before wert is overwritten below.
					if (typeDataChange == TypeDataChange.Nothing)
					{
						if (wert != replyValue)
						{
							typeDataChange = TypeDataChange.Change;
						}
						else
						{
							typeDataChange = TypeDataChange.Unchange;
						}
					}

					validState = Common.TypeValidState.Valid;
					wert = replyValue;

					// send change message to data display

					SendChangeMessage();
					break;

				case TypeReply.Timeout:
				case TypeReply.Invalid:
					typeDataChange = TypeDataChange.Invalid;
					validState = Common.TypeValidState.Invalid;
					wert = DateTime.MinValue;

					// send change message to data display

					SendChangeMessage();
					break;
			}
		}	// ClearSetReplayWithChangeLog

		/// <summary>
		/// SetWertWithChangeLog
		/// </summary>
		/// <param name="time"></param>
		/// <param name="wert"></param>
		public TypeDataChange SetWertWithChangeLog(uint time, DateTime wert)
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

			// The change kind is returned to the caller instead of being logged; the time
			// parameter is not used.
			return typeDataChange;
		}	// SetWert

		/// <summary>
		/// SetValidByteWithChangeLog
		/// </summary>
		/// <param name="time"></param>
		/// <param name="validByte"></param>
		public TypeDataChange SetValidByteWithChangeLog(uint time, ValidDateTime validByte)
		{
			// score

			TypeDataChange typeDataChange = TypeDataChange.Nothing;

			if ( validByte.Valid == true )
			{
				if (validState != TypeValidState.Valid)
				{
					typeDataChange = TypeDataChange.Set;
				}
				else
				{
					if (wert != validByte.wert)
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

			// set

			wert = validByte.wert;
			validState = validByte.validState;

			// send change message to data display

			SendChangeMessage();

			// The caller receives the change kind and can log it itself.
			return typeDataChange;
		}	// SetValidByteWithChangeLog

		/// <summary>
		/// ValidUnchangedWertWithChangeLog
		/// </summary>
		/// <param name="time"></param>
		/// <param name="wert"></param>
		public void ValidUnchangedWertWithChangeLog(uint time, DateTime wert)
		{
			// set

			ValidUnchangedWert = wert;
		}	// ValidUnchangedWertWithChangeLog

		#endregion

		#region Creation an Initialization

		/// <summary>
		/// ValidDateTime
		/// </summary>
		/// <param name="dataItem"></param>
		/// <param name="element"></param>
		public ValidDateTime(DataItemDiscriptor dataItem, Element element)
		{
			this.dataItem = dataItem;
			this.element = element;
		}

		/// <summary>
		/// ValidDateTime
		/// </summary>
		public ValidDateTime()
		{

		}	// ValidDateTime

		#endregion
	}
}
