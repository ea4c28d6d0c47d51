using System;
using System.Xml;

namespace Common
{

	/// <summary>
	/// Daten, die vorhanden sein können oder nicht.
	/// </summary>
	public class ValidByte : ValidBase
	{
		#region Data

		// data

		private byte wert;

		#endregion

		#region Properties

		// wert

		/// <summary>
		/// Wert
		/// </summary>
		public byte Wert
		{
			get { return wert; }
			set { wert = value; }
		}

		// validWert

		/// <summary>
		/// ValidWert
		/// </summary>
		public byte ValidWert
		{
			set
			{
				// check change

				bool changeMessage = false;

				// The check is made before the assignment so that the new value can be compared
				// with the old one.
				if ( wert != value || validState != TypeValidState.Valid )
				{
					changeMessage = true;
				}

				wert = value;
				validState = Common.TypeValidState.Valid;

				// send change message to data display

				if (changeMessage)
				{
					SendChangeMessage();
				}
			}
		}	// ValidWert

		// validUnchangedWert

		/// <summary>
		/// ValidUnchangedWert
		/// </summary>
		public byte ValidUnchangedWert
		{
			get { return wert; }
			set
			{
				// Only a different value triggers a message; the validity state is left as it is.
				if (wert != value)
				{
					wert = value;
					SendChangeMessage();
				}
			}
		}	// ValidUnchangedWert

		// setValidByte

		/// <summary>
		/// SetValidByte
		/// </summary>
		public ValidByte SetValidByte
		{
			set
			{
				wert = value.wert;
				validState = value.validState;

				// send change message to data display

				SendChangeMessage();
			}
		}	// SetValidByte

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
		/// StringObject
		/// </summary>
		/// <param name="discriptor"></param>
		/// <returns></returns>
		public override StringObject ToStringObject(DataItemDiscriptor discriptor)
		{
			// check state

			if (validState == TypeValidState.Valid && discriptor != null)
			{
				// type

				if (discriptor.TypeDataItemFormat == TypeDataItemFormat.Hex)
				{
					// Hex display always has two digits, e.g. 10 gives "0x0A".
					string wertString = "0x" + wert.ToString( "X2" );

					return new StringObject(wertString, Valid);
				}
				else if ( discriptor.TypeDataItemFormat == TypeDataItemFormat.DaliProcent )
				{
					string wertString = DaliUtil.DimmkurveDaliToPercentString( wert );

					return new StringObject( wertString,Valid );
				}
				else if ( discriptor.TypeDataItemFormat == TypeDataItemFormat.DaliFadeRate )
				{
					// A fade rate of 0 or 16 and above cannot be converted and is shown as "??"
					// while still marked valid.
					if ( (wert > 0) && (wert < 16) )
					{
						double fadeStepTime = DaliUtil.FadeRateToSteps( wert );
						string wertString = fadeStepTime.ToString() + " " + Resource.GetString( "IDS_Steps" ) + "/s";

						return new StringObject( wertString,Valid );
					}
					else
					{
						return new StringObject( "??",Valid );
					}
				}
				else if ( discriptor.TypeDataItemFormat == TypeDataItemFormat.DaliFadeTime )
				{
					// Fade times 0..15 are converted to seconds; anything from 16 up is shown as
					// "??".
					if ( wert < 16 )
					{
						double fadeTime = DaliUtil.FadeTimeToSeconds( wert );
						string wertString = fadeTime.ToString() + " s";

						return new StringObject( wertString,Valid );
					}
					else
					{
						return new StringObject( "??",Valid );
					}
				}
			}

			// default

			return new StringObject(this.ToString(),Valid);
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
				case TypeReply.Value:
					validState = Common.TypeValidState.Valid;
					wert = replyValue;

					// send change message to data display

					SendChangeMessage();
					break;

				// Timeout and Invalid are handled alike: the holder becomes Invalid with the value
				// 0.
				case TypeReply.Timeout:
				case TypeReply.Invalid:
					validState = Common.TypeValidState.Invalid;
					wert = 0;

					// send change message to data display

					SendChangeMessage();
					break;
			}
		}	// ClearSetReplay

		/// <summary>
		/// SetReplay
		/// </summary>
		/// <param name="replyType"></param>
		/// <param name="replyValue"></param>
		public override void SetReplay(TypeReply replyType, byte replyValue)
		{		
			// A second reply on a holder that already has a result means more than one answer came
			// back, so it is marked Port.
			switch (validState)
			{
				case TypeValidState.Clear:
					switch (replyType)
					{
						case TypeReply.Value:
							validState = Common.TypeValidState.Valid;
							wert = replyValue;

							// send change message to data display

							SendChangeMessage();
							break;

						// A timeout on a Clear holder is ignored and the holder stays Clear.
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
			// clear wert

			wert = 0;

			// call base

			base.Clear();
		}	// Clear

		/// <summary>
		/// ClearSetReplayWithChangeLog
		/// </summary>
		/// <param name="time"></param>
		/// <param name="triggerElement"></param>
		/// <param name="replyType"></param>
		/// <param name="replyValue"></param>
		public void ClearSetReplayWithChangeLog(uint time, Element triggerElement, TypeReply replyType, byte replyValue)
		{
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
					// Must be evaluated before the assignment below, which overwrites wert.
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

					// validState was just set to Clear, so this condition always holds and the
					// message is always sent.
					if (validState != TypeValidState.Valid || wert != replyValue)
					{
						validState = Common.TypeValidState.Valid;
						wert = replyValue;

						// send change message to data display

						SendChangeMessage();
					}
					break;

				case TypeReply.Timeout:
				case TypeReply.Invalid:
					typeDataChange = TypeDataChange.Invalid;
					validState = Common.TypeValidState.Invalid;
					wert = 0;

					// send change message to data display

					SendChangeMessage();
					break;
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
		public void SetWertWithChangeLog(uint time, Element triggerElement, byte wert)
		{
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

		/// <summary>
		/// SetValidByteWithChangeLog
		/// </summary>
		/// <param name="time"></param>
		/// <param name="triggerElement"></param>
		/// <param name="validByte"></param>
		public void SetValidByteWithChangeLog(uint time, Element triggerElement, ValidByte validByte)
		{
			// score

			TypeDataChange typeDataChange = TypeDataChange.Nothing;

			// The log kind depends on the incoming holder: Invalid if it is not valid, else
			// Set/Change/Unchange against this holder.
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
			// The state is copied too, so an Invalid or Port state from the source is taken over.
			validState = validByte.validState;

			// send change message to data display

			SendChangeMessage();

			// changeLog

			if (dataChangeLog != null)
			{
				dataChangeLog.AddChange(time, element, dataItem, typeDataChange, wert, triggerElement);
			}
		}	// SetValidByteWithChangeLog

		/// <summary>
		/// ValidUnchangedWertWithChangeLog
		/// </summary>
		/// <param name="time"></param>
		/// <param name="triggerElement"></param>
		/// <param name="wert"></param>
		public void ValidUnchangedWertWithChangeLog(uint time, Element triggerElement, byte wert)
		{
			// get old value

			byte oldWert = this.wert;

			// set

			ValidUnchangedWert = wert;

			// changeLog

			if (oldWert != wert)
			{
				// Only a real value change is logged, and it is logged as Simulated.
				if (dataChangeLog != null)
				{
					dataChangeLog.AddChange(time, element, dataItem, TypeDataChange.Simulated, wert, triggerElement);
				}
			}
		}	// ValidUnchangedWertWithChangeLog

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
			if (writer != null && dataItem != null && validState == TypeValidState.Valid )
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

				byte wert = 0;

				if (reader.Xml.ReadAttrByteX(dataItem.Name, ref wert))
				{
					// set dataValue

					ValidWert = wert;
				}
			}

			return true;
		}

		#endregion

		#region GL

		/// <summary>
		/// ValidByte
		/// </summary>
		/// <param name="valid"></param>
		/// <param name="wert"></param>
		public ValidByte(bool valid, byte wert)
		{
			this.Valid = valid;
			this.wert = wert;
		}	// ValidByte

		#endregion

		#region Creation an Initialization

		/// <summary>
		/// ValidByte
		/// </summary>
		/// <param name="dataItem"></param>
		/// <param name="element"></param>
		public ValidByte(DataItemDiscriptor dataItem, Element element)
		{
			this.dataItem = dataItem;
			this.element = element;
		}

		/// <summary>
		/// ValidByte
		/// </summary>
		/// <param name="dataItem"></param>
		/// <param name="element"></param>
		/// <param name="dataChangeLog"></param>
		public ValidByte(DataItemDiscriptor dataItem, Element element, DataChangeLog dataChangeLog)
		{
			this.dataItem = dataItem;
			this.element = element;
			this.dataChangeLog = dataChangeLog;
		}

		/// <summary>
		/// ValidByte
		/// </summary>
		public ValidByte()
		{

		}	// ValidByte

		#endregion

		#region Bit-Functions

		/// <summary>
		/// SetBit
		/// </summary>
		/// <param name="bit"></param>
		public void SetBit(byte bit)
		{
			if (bit < 8)
			{
				// Bits outside 0..7 are ignored; setting a bit also marks the holder Valid.
				ValidWert = (byte)( wert | (1 << bit) );
			}
		}	// SetBit

		/// <summary>
		/// ClearBit
		/// </summary>
		/// <param name="bit"></param>
		public void ClearBit(byte bit)
		{
			if (bit < 8)
			{
				// For example, clearing bit 2 of 0x0F gives 0x0B.
				ValidWert = (byte)( wert & (~(1 << bit)) );
			}
		}	// ClearBit

		/// <summary>
		/// CheckBit
		/// </summary>
		/// <param name="bit"></param>
		/// <returns></returns>
		public bool CheckBit(byte bit)
		{
			if (bit < 8)
			{
				// Returns false for a bit out of range as well as for a cleared bit, so the two
				// cannot be told apart.
				if ((wert & (1 << bit)) != 0)
				{
					return true;
				}
			}

			return false;
		}	// CheckBit

		#endregion
	}
}
