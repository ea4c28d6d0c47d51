namespace Common
{
	/// <summary>
	/// Base class for ValidX values; notifies the owning Element when a value is changed.
	/// </summary>
	public class ValidBase
	{
		/// <summary>
		/// The discriptor is where the meta data for a ValidBase data item is stored.  With
		/// the exception of the classes that store descriptor fake data (ValidLightRange and
		/// ValidColourWert), bad things happen when this field is not properly set.
		/// </summary>
		protected DataItemDiscriptor dataItem;

		/// <summary>
		/// Property accessor
		/// </summary>
		public DataItemDiscriptor DataItem
		{
			get
			{
				return dataItem;
			}
		}

		/// <summary>
		/// This is a pocket version of DataItem.Name.  It returns "Unknown"
		/// if dataItem is null.
		/// </summary>
		public string Name
		{
			get
			{
				if (dataItem != null)
				{
					return dataItem.Name;
				}
				else
				{
					return "Unknown";
				}
			}
		}

		/// <summary>
		/// Property accessor.  True if this dataItem has some flavor of meaningful validity.
		/// </summary>
		public bool Valid
		{
			get
			{
				// Only the Valid state counts; any other TypeValidState reads as false.
				if (validState == TypeValidState.Valid)
				{
					return true;
				}
				else
				{
					return false;
				}
			}

			set
			{
				// Setting false always goes to Clear, and the notice is sent even when the value
				// did not change, unlike ValidState.
				if (value)
				{
					validState = TypeValidState.Valid;
				}
				else
				{
					validState = TypeValidState.Clear;
				}

				SendChangeMessage();
			}
		}

		/// <summary>
		/// Property accessor validState.
		/// </summary>
		public TypeValidState ValidState
		{
			get
			{
				return validState;
			}

			set
			{
				if (validState != value)
				{
					validState = value;
					SendChangeMessage();
				}
			}
		}

		public Element Element
		{
			set
			{
				element = value;
			}
		}

		/// <summary>
		/// Current validity of the data item.
		/// </summary>
		protected TypeValidState validState = TypeValidState.Clear;

		/// <summary>
		/// The database element that owns this data item.
		/// </summary>
		protected Element element = null;

		/// <summary>
		/// Change log for this data item.
		/// </summary>
		protected DataChangeLog dataChangeLog = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public ValidBase(DataItemDiscriptor dataItem, Element element)
		{
			this.dataItem = dataItem;
			this.element = element;
		}

		/// <summary>
		/// An item made without a descriptor or element never sends change messages.
		/// </summary>
		public ValidBase()
		{
		}

		/// <summary>
		/// Veridfy state vidState and convert data to printable string.
		/// </summary>
		/// <returns>A string object with displayable data.</returns>
		public virtual StringObject ToStringObject()
		{
			// Head up for derived classes
			return null;
		}

		/// <summary>
		/// Static conversions that know how to convert themselves using the variables stored in a descriptor.  This is used for
		/// walking a DataStandardItems collection displaying each individually.
		/// </summary>
		/// <param name="discriptor">The datailed information that controls how and if the data is converted.</param>
		/// <returns>A string and a bool that the attached text is valid.</returns>
		virtual public StringObject ToStringObject(DataItemDiscriptor discriptor)
		{
			return ToStringObject();
		}

		/// <summary>
		/// Reply command implementations.
		/// </summary>
		/// <param name="replyType"></param>
		/// <param name="replyValue"></param>
		virtual public void SetReplay(TypeReply replyType, byte replyValue)
		{
			// Nothing to do.
		}

		virtual public void Clear()
		{
			if (validState != TypeValidState.Clear)
			{
				validState  = TypeValidState.Clear;
				SendChangeMessage();
			}
		}

		/// <summary>
		/// Provide callback mechanism when this data item has changed.  Resides in Base level of
		/// class data management.
		/// </summary>
		protected void SendChangeMessage()
		{
			// Both the owner and the descriptor must be set, because the notice is keyed by the
			// descriptor's Name.
			if( element != null && dataItem != null )
			{
				element.SendChangeMessage(dataItem.Name);
			}
		}

		/// <summary>
		/// Place holder for writing this item as XML.
		/// </summary>
		public virtual bool WriteXml(XmlWriter writer)
		{
			return false;
		}

		/// <summary>
		/// As above.
		/// </summary>
		public virtual bool ReadXml(XmlReader reader)
		{
			return false;
		}
	}
}
