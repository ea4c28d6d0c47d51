using System;

namespace Common
{
	/// <summary>
	/// This class is used by the generic data structures to track ranges for
	/// properties.
	/// </summary>
	public class ValueRange
	{
		#region Enums

		/// <summary>
		/// Describes the data state as being Clear, Invalid, A Range, or a Single Value.
		/// </summary>
		public enum TypeValueRangeState
		{
			/// <summary>
			/// No data has been sampled.
			/// </summary>
			Clear,

			/// <summary>
			/// Same samples, no valid data. 0xFF or 0x2FF from DALI.
			/// </summary>
			Invalid,

			/// <summary>
			/// Initial state: In UI just before value
			/// </summary>
			Set,

			/// <summary>
			/// Data samples are different.
			/// </summary>
			Range,

			/// <summary>
			/// All samples are the same.  In UI just after it is set.
			/// </summary>
			Value,

			/// <summary>
			/// Text samples are different.
			/// </summary>
			IndifferentText,

			/// <summary>
			/// Text samples are the same.
			/// </summary>
			ValidText,

			/// <summary>
			/// Initial state: In UI just before value
			/// </summary>
			SetDouble,

			/// <summary>
			/// Data samples are different.
			/// </summary>
			RangeDouble,

			/// <summary>
			/// All samples are the same.  In UI just after it is set.
			/// </summary>
			ValueDouble,

			/// <summary>
			/// Valid as a part of a lamp colour wert.
			/// </summary>
			ValueColour,

			/// <summary>
			/// The value is invalid and the UI should display "Unknown".
			/// </summary>
			Unknown
		}
		#endregion Enums


		#region Public Functions

		/// <summary>
		/// Currrent state of the wert range.
		/// </summary>
		public TypeValueRangeState State
		{
			get
			{
				// Set is the internal accumulating state, and callers see Value or Range depending
				// on whether min and max differ.
				if (state == TypeValueRangeState.Set)
				{
					if (wertMin == wertMax)
					{
						return TypeValueRangeState.Value;
					}
					return TypeValueRangeState.Range;
				}
				else
				{
					if( state == TypeValueRangeState.SetDouble )
					{
						if (wertMinDouble == wertMaxDouble)
						{
							return TypeValueRangeState.ValueDouble;
						}
						return TypeValueRangeState.RangeDouble;
					}
					else
					{
						return state;
					}
				}
			}
		}

		/// <summary>
		/// Number of samples captured.
		/// </summary>
		public int Count
		{
			get
			{
				return count;
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public ValueRange()
		{
		}

		/// <summary>
		/// Obtain copy constructor.  "const".
		/// </summary>
		/// <param name="valueRange"></param>
		public ValueRange(ValueRange valueRange)
		{
			// Text and the double min and max are copied too.
			wertMin = valueRange.wertMin;
			wertMax = valueRange.wertMax;
			wertMinDouble = valueRange.wertMinDouble;
			wertMaxDouble = valueRange.wertMaxDouble;
			text = valueRange.text;
			count = valueRange.Count;

			// A Value or Range source is read through State, so it must be mapped back to Set, or
			// the copy would freeze as Range or Value and stop updating.
			if ( valueRange.State == TypeValueRangeState.Range ||
				valueRange.State == TypeValueRangeState.Value)
			{
				// Sure, this more or less works, but it resides in singleton
				// structures in the Element classes.  We need to
				// fail gracefully.  "Don't chase the negative feedback on
				// the first time.  Good even if lucky."
				state = TypeValueRangeState.Set;
			}
			else
			{
				// Before and after states
				state = valueRange.state;
			}
		}

		/// <summary>
		/// Set clear state.
		/// </summary>
		public void Clear()
		{
			state = TypeValueRangeState.Clear;
			wertMin = 0;
			wertMax = 0;
			count = 0;
		}

		/// <summary>
		/// Something is definitely wrong.  (State = Invalid; Sampled
		/// values have been dicarded).
		/// </summary>
		public void SetInvalid()
		{
			state = TypeValueRangeState.Invalid;
		}


		/// <summary>
		/// Consolodate sampling state with input data.
		/// </summary>
		/// <param name="validBool">New data value to be checked.</param>
		public void CaptureValidBool(ValidBool validBool)
		{
			// The flag is kept as 0 or 1 in the min and max, so mixed samples give min 0 and max
			// 1, which shows as Range.
			if (validBool.Valid)
			{
				if (state == TypeValueRangeState.Clear)
				{
					// Always store validBool * 1 as wertMin and validBool *  1
					// as wertMax.  Stored this way we can use the same "State"
					// state machine for ranges and flags.

					if (validBool.Wert)
					{
						wertMin = 1;
						wertMax = 1;
					}

					state = TypeValueRangeState.Set;
				}
				else if (state != TypeValueRangeState.Invalid)
				{
					// Accumulate the logical AND and logical OR of these
					// two states.
					if (validBool.Wert)
					{
						// AND with 1 keeps a min of 0 at 0, so any false sample ever seen stays
						// visible.
						wertMin &= 1;
						wertMax |= 1;
					}
					else
					{
						wertMin = 0;
					}
				}
			}
			else
			{
				// Once Invalid, the later captures leave it Invalid until Clear, while count still
				// grows.
				SetInvalid();
			}

			count++;
		}

		/// <summary>
		/// Consolodate sampling state with input data.
		/// </summary>
		/// <param name="valiByte">New data value to be checked.</param>
		public void CaptureValidByte(ValidByte valiByte)
		{
			// First case initial
			if (valiByte.Valid)
			{
				if (state == TypeValueRangeState.Clear)
				{
					wertMin = valiByte.Wert;
					wertMax = valiByte.Wert;
					state = TypeValueRangeState.Set;
				}
				else if (state != TypeValueRangeState.Invalid)
				{
					// The byte, UInt16 and UInt32 capture methods share the same uint min and max,
					// so mixing types on one instance merges their ranges.
					if (wertMin > valiByte.Wert)
					{
						wertMin = valiByte.Wert;
					}

					if (wertMax < valiByte.Wert)
					{
						wertMax = valiByte.Wert;
					}
				}
			}
			else
			{
				state = TypeValueRangeState.Invalid;
			}

			count++;
		}

		/// <summary>
		/// Consolodate sampling state with input data.  Used when multiple
		/// devices in a selection contribute mutually exclusive states.
		/// 
		/// Currently, on some bit mask items the data has
		/// to be ANDed rather than ORed to get the intended results.
		/// </summary>
		/// <param name="validByte">New data value to be checked.</param>
		public void CaptureValidByteBitMap(ValidByte validByte)
		{
			// First case initial
			if (validByte.Valid)
			{
				if (state == TypeValueRangeState.Clear)
				{
					wertMin = validByte.Wert;
					wertMax = validByte.Wert;
					state = TypeValueRangeState.Set;
				}
				else if (state != TypeValueRangeState.Invalid)
				{
					// Accumulate the logical AND and logical OR of these
					// two states.
					wertMin &= validByte.Wert;
					wertMax |= validByte.Wert;
				}
			}
			else
			{
				state = TypeValueRangeState.Invalid;
			}

			count++;
		}

		/// <summary>
		/// Consolodate sampling state with input data.  Used when multiple
		/// devices in a selection contribute mutually exclusive states.
		/// </summary>
		/// <param name="validUInt16">New data value to be checked.</param>
		public void CaptureValidUInt16(ValidUInt16 validUInt16)
		{
			// First case initial
			if (validUInt16.Valid)
			{
				if (state == TypeValueRangeState.Clear)
				{
					wertMin = validUInt16.Wert;
					wertMax = validUInt16.Wert;
					state = TypeValueRangeState.Set;
				}
				else if (state != TypeValueRangeState.Invalid)
				{
					if (wertMin > validUInt16.Wert)
					{
						wertMin = validUInt16.Wert;
					}

					if (wertMax < validUInt16.Wert)
					{
						wertMax = validUInt16.Wert;
					}
				}
			}
			else
			{
				state = TypeValueRangeState.Invalid;
			}

			count++;
		}

		/// <summary>
		/// Consolodate sampling state with input data.  Used when multiple
		/// devices in a selection contribute mutually exclusive states.
		/// </summary>
		/// <param name="validUInt16">New data value to be checked.</param>
		public void CaptureValidUInt16BitMap(ValidUInt16 validUInt16)
		{
			// First case initial
			if (validUInt16.Valid)
			{
				if (state == TypeValueRangeState.Clear)
				{
					wertMin = validUInt16.Wert;
					wertMax = validUInt16.Wert;
					state = TypeValueRangeState.Set;
				}
				else if (state != TypeValueRangeState.Invalid)
				{
					// Accumulate the logical AND and logical OR of these
					// two states.
					wertMin &= validUInt16.Wert;
					wertMax |= validUInt16.Wert;
				}
			}
			else
			{
				state = TypeValueRangeState.Invalid;
			}

			count++;
		}

		/// <summary>
		/// Consolodate sampling state with input data.  Used when multiple
		/// devices in a selection contribute mutually exclusive states.
		/// </summary>
		/// <param name="validUInt32">New data value to be checked.</param>
		public void CaptureValidUInt32(ValidUInt32 validUInt32)
		{
			// First case initial
			if (validUInt32.Valid)
			{
				if (state == TypeValueRangeState.Clear)
				{
					wertMin = validUInt32.Wert;
					wertMax = validUInt32.Wert;
					state = TypeValueRangeState.Set;
				}
				else if (state != TypeValueRangeState.Invalid)
				{
					if (wertMin > validUInt32.Wert)
					{
						wertMin = validUInt32.Wert;
					}

					if (wertMax < validUInt32.Wert)
					{
						wertMax = validUInt32.Wert;
					}
				}
			}
			else
			{
				state = TypeValueRangeState.Invalid;
			}

			count++;
		}

		/// <summary>
		/// Consolodate sampling state with input data.  Used when multiple
		/// devices in a selection contribute mutually exclusive states.
		/// </summary>
		/// <param name="validString">New data value to be checked.</param>
		public void CaptureValidString(ValidString validString)
		{
			if (validString.Valid)
			{
				switch (state)
				{
					case TypeValueRangeState.Clear:
						// The text comparison ignores case, so "Lamp" and "lamp" count as the
						// same.
						text = validString.Text;
						state = TypeValueRangeState.ValidText;
						break;

					case TypeValueRangeState.Invalid:
					case TypeValueRangeState.IndifferentText:
					case TypeValueRangeState.Unknown:
						break;

					case TypeValueRangeState.ValidText:
						if (String.Compare(text, validString.Text, true) != 0)
						{
							text = "";
							state = TypeValueRangeState.IndifferentText;
						}
						break;

					// A string sample on a numeric range is counted but does not change its state.
					case TypeValueRangeState.Set:
					case TypeValueRangeState.Range:
					case TypeValueRangeState.Value:
					default:
						break;
				}
			}
			else
			{
				state = TypeValueRangeState.Invalid;
			}

			count++;
		}

		/// <summary>
		/// Consolodate sampling state with input data.
		/// </summary>
		/// <param name="validDouble">new data value to be checked.</param>
		public void CaptureValidDouble(ValidDouble validDouble)
		{

			// First case initial
			if( validDouble.Valid )
			{
				// Doubles use their own Set state and fields, so they do not disturb the uint min
				// and max.
				if( state == TypeValueRangeState.Clear )
				{
					wertMinDouble = validDouble.Wert;
					wertMaxDouble = validDouble.Wert;
					state = TypeValueRangeState.SetDouble;
				}
				else if( state != TypeValueRangeState.Invalid )
				{
					if( wertMinDouble > validDouble.Wert )
					{
						wertMinDouble = validDouble.Wert;
					}

					if( wertMaxDouble < validDouble.Wert )
					{
						wertMaxDouble = validDouble.Wert;
					}
				}
			}
			else
			{
				state = TypeValueRangeState.Invalid;
			}

			count++;
		}

		/// <summary>
		/// Generic for diagnostic and debugging use.
		/// </summary>
		/// <returns>String similar to "100 (15)", "0...255 (16)", "", "Invalid (3)", "Unknown (3)".</returns>
		public override string ToString()
		{
			// ValidText and IndifferentText fall to the default and print "", so text is read
			// through the text field instead.
			switch (State)
			{
				case TypeValueRangeState.Clear:
					return "";

				case TypeValueRangeState.Invalid:
					return  "Invalid (" + count.ToString() + ")";

				case TypeValueRangeState.Unknown:
					return "Unknown (" + count.ToString() + ")";

				case TypeValueRangeState.Value:
					return wertMin.ToString() + " (" + count.ToString() + ")";

				case TypeValueRangeState.Range:
					return wertMin.ToString() + "..." + wertMax.ToString() +
						" (" + count.ToString() + ")";

				case TypeValueRangeState.ValueDouble:
					return wertMinDouble.ToString() + " (" + count.ToString() + ")";

				case TypeValueRangeState.RangeDouble:
					return wertMinDouble.ToString() + "..." + wertMaxDouble.ToString() + 
						" (" + count.ToString() + ")";

				default:
					return "";
			}
		}

		/// <summary>
		/// Generic for diagnostic and debugging use.  The returned flag
		/// counts are almost never desired for the UI and are included
		/// largely for diagnostic report presentation.
		/// </summary>
		/// <param name="flagClearForInvalid">Clear the value if the state is TypeValueRangeState.Invalid or Unknown.</param>
		/// <param name="flagAddCount">Include the object sample count.</param>
		/// <returns>String similar to "100 (15)", "0...255 (16)", "", "Invalid", "Unknown".</returns>
		public string ToString(bool flagClearForInvalid, bool flagAddCount)
		{
			switch (State)
			{
				case TypeValueRangeState.Clear:
					return "";

				case TypeValueRangeState.Invalid:
					if (flagClearForInvalid)
					{
						return "";
					}

					if (flagAddCount)
					{
						return  "Invalid (" + count.ToString() + ")";
					}
					else
					{
						return "Invalid";
					}

				case TypeValueRangeState.Unknown:
					if (flagClearForInvalid)
					{
						return "";
					}

					if (flagAddCount)
					{
						return "Unknown (" + count.ToString() + ")";
					}
					else
					{
						return "Unknown";
					}

				case TypeValueRangeState.Value:
					if (flagAddCount)
					{
						return wertMin.ToString() + " (" + count.ToString() + ")";
					}
					else
					{
						return wertMin.ToString();
					}

				case TypeValueRangeState.Range:
					if (flagAddCount)
					{
						return wertMin.ToString() + "..." + wertMax.ToString() +
							" (" + count.ToString() + ")";
					}
					else
					{
						return wertMin.ToString() + "..." + wertMax.ToString();
					}

				case TypeValueRangeState.ValueDouble:
					if (flagAddCount)
					{
						return wertMinDouble.ToString() + " (" + count.ToString() + ")";
					}
					else
					{
						return wertMinDouble.ToString();
					}

				case TypeValueRangeState.RangeDouble:
					if (flagAddCount)
					{
						return wertMinDouble.ToString() + "..." + wertMaxDouble.ToString() + 
							" (" + count.ToString() + ")";
					}
					else
					{
						return wertMinDouble.ToString() + "..." + wertMaxDouble.ToString();
					}

				default:
					return "";
			}
		}

		/// <summary>
		/// Produce a double string with trailing " %"
		/// </summary>
		/// <returns>"100.00 %"</returns>
		public string ToProzentString()
		{
			switch (State)
			{
				case TypeValueRangeState.ValueDouble:
					// No rounding is applied, so a value prints with all the digits that
					// double.ToString gives.
					return wertMinDouble.ToString() + " %";

				case TypeValueRangeState.RangeDouble:
					return wertMinDouble.ToString() + "..." + wertMaxDouble.ToString() + " %";

				default:
					return "";
			}
		}

		#endregion Public Functions

		#region Data

		/// <summary>
		/// Property accessor for state.
		/// </summary>
		protected TypeValueRangeState state = TypeValueRangeState.Clear;

		/// <summary>
		/// Minimum measured wert for wert range.
		/// </summary>
		public uint wertMin = 0;

		/// <summary>
		/// Maximum measured wert for wert range.
		/// </summary>
		public uint wertMax = 0;

		/// <summary>
		/// Minimum measured wert for double wert range.
		/// </summary>
		public double wertMinDouble = 0;

		/// <summary>
		/// Maximum measured wert for double wert range.
		/// </summary>
		public double wertMaxDouble = 0;

		/// <summary>
		/// How many samples have been captured.
		/// </summary>
		protected int count = 0;

		/// <summary>
		/// Public storage for text
		/// </summary>
		public string text;
		#endregion Data
	}
}
