/*
 * Represents a single protocol entry with time, category, logging flags, source, texts and
 * optional quit handlers. Every constructor sets the element names and ensures the static
 * descriptor list, then assigns the data fields. The descriptor names drive
 * GetDataItemStringObject for display. WriteAttributeXml and ReadAttributeXml persist the entry as
 * XML attributes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Data;
using System.Security.Cryptography.X509Certificates;
using static Common.Interfaces.LogbookTypes;

namespace Common
{
	public class ProtocolItem : Element
	{
		/// <summary>
		/// Set when the object is created and copied by no constructor, so a copy made by
		/// ProtocolItem(ProtocolItem) carries its own creation time.
		/// </summary>
		public DateTime		timeStamp = DateTime.Now;
		public RaiseCategory	protocolType = RaiseCategory.NONE;
		public Logging		loggingType = Logging.NONE;
		public string			source = String.Empty;
		public string			text = String.Empty;
		public string			textAdditional = String.Empty;
		/// <summary>
		/// Stays null unless a quit-notification constructor or the copy constructor assigns it.
		/// </summary>
		public List<EventHandler>	quitNotifications = null;

		//---------------------------------------------
		// Static
		public static DataItemDiscriptorList dataItemList = null;
		/// <summary>
		/// Built once; its five names must match the cases in GetDataItemStringObject.
		/// </summary>
		static public void InitClass()
		{
			if (ProtocolItem.dataItemList == null)
			{
				ProtocolItem.dataItemList = new DataItemDiscriptorList();
				ProtocolItem.dataItemList.list.Add( new DataItemDiscriptor( "dateTime", 120));
				ProtocolItem.dataItemList.list.Add( new DataItemDiscriptor( "type", 120));
				ProtocolItem.dataItemList.list.Add( new DataItemDiscriptor( "source", 120));
				ProtocolItem.dataItemList.list.Add( new DataItemDiscriptor( "text", 500));
				ProtocolItem.dataItemList.list.Add( new DataItemDiscriptor( "textAdditional", 500));
			}
		}

		//---------------------------------------------
		// Construct
		private void SetItemElement()
		{
			xmlName	= "ProtocolItem";
			name	= "ProtocolItem";

			ProtocolItem.InitClass();
		}
		
		/// <summary>
		/// Overwrites the field initializers, so passing null leaves source or texts null rather
		/// than empty.
		/// </summary>
		private void SetItemData(RaiseCategory parType, Logging parLogging, string parSource, string parTxt, string parTxtAdditional)
		{
			source = parSource;
			text = parTxt;
			textAdditional = parTxtAdditional;
			protocolType = parType;
			loggingType = parLogging;
		}

		//---------------------------------------------
		// Public Methods
		//---------------------------------------------
		// Base
		//---------------------------------------------
		public ProtocolItem()
		{
			SetItemElement();
			SetItemData(RaiseCategory.NONE, Logging.NONE, null, null, null);
		}

		//---------------------------------------------
		public ProtocolItem(string source, string text)
		{
			SetItemElement();
			SetItemData(RaiseCategory.NONE, Logging.NONE, source, text, null);
		}

		//---------------------------------------------
		public ProtocolItem(RaiseCategory parType, Logging parLogging, string source, string parTxt)
		{
			SetItemElement();
			SetItemData(parType, parLogging, source, parTxt, null);
		}

		//---------------------------------------------
		public ProtocolItem(RaiseCategory parType, Logging parLogging, string source, string parTxt, EventHandler quitNotification)
		{
			SetItemElement();
			SetItemData(parType, parLogging, source, parTxt, null);
			if (null == this.quitNotifications)
			{
				this.quitNotifications = new List<EventHandler>();
			}
			// The handler is added even when it is null.
			this.quitNotifications.Add(quitNotification);
		}

		//---------------------------------------------
		public ProtocolItem(RaiseCategory parType, Logging parLogging, string source, string parTxt, string parTxtAdditional, EventHandler quitNotification)
		{
			SetItemElement();
			SetItemData(parType, parLogging, source, parTxt, parTxtAdditional);
			if (null == this.quitNotifications)
			{
				this.quitNotifications = new List<EventHandler>();
			}
			this.quitNotifications.Add(quitNotification);
		}

		//---------------------------------------------
		public ProtocolItem(RaiseCategory parType, Logging parLogging, string source, string parTxt, string parTxtAdditional)
		{
			SetItemElement();
			SetItemData(parType, parLogging, source, parTxt, parTxtAdditional);
		}

		//---------------------------------------------
		public ProtocolItem(ProtocolItem pi)
		{
			SetItemElement();
			// Non-null texts go through Resource.GetString; the quit list is shared by reference
			// with the source, so a handler added to one appears in both.
			SetItemData(pi.protocolType, pi.loggingType, pi.source, ((null != pi.text) ? Resource.GetString(pi.text) : pi.text), ((null != pi.textAdditional) ? Resource.GetString(pi.textAdditional) : pi.textAdditional));
			this.quitNotifications = pi.quitNotifications;
		}

		//---------------------------------------------
		// Interfaces
		public override StringObject GetDataItemStringObject( DataItemDiscriptor discriptor)
		{
			// Struktur
			StringObject stringObject = null;
			// Descriptor names not listed here return null.
			switch( discriptor.Name)
			{
				case "dateTime":	stringObject = new StringObject( this.timeStamp.ToString()); break;
				case "type":		stringObject = new StringObject( this.protocolType.ToString()); break;
				case "source":		stringObject = new StringObject( this.source); break;
				case "text":		stringObject = new StringObject( this.text); break;
				case "textAdditional":	stringObject = new StringObject( this.textAdditional); break;
			}
			return stringObject;
		}

		//---------------------------------------------
		public override void FillDataItemDiscriptorList( DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			// Anzeigeelemente
			if (deep <= deepMax && deep > 0)
			{
				// Item columns are added only for 0 < deep <= deepMax, while the base descriptors
				// are always requested.
				list.AddList(ProtocolItem.dataItemList);
			}
			base.FillDataItemDiscriptorList( list, onlyDefault, deep, deepMax);
		}

		//---------------------------------------------
		public override string ToString()
		{
			return Resource.GetString("IDS_Entry") + " [" + timeStamp.ToString() + "]: " + text;
		}

		// Methods / Compare
		//---------------------------------------------
		/// <summary>
		/// Prüft Inhalt des ProtocolItem und gibt true oder false zurück
		/// </summary>
		/// <param name="parPi"></param>
		/// <returns></returns>
		public bool isEqual(ProtocolItem parPi)
		{
			// Texts compare case-insensitively and only when both sides are non-null, so a null
			// text matches anything; time and source are ignored. For example, "Error" and "ERROR"
			// with equal categories give true.
			bool rc = true;
			if (null == (parPi))
			{
				rc = false;
			}
			else
			{
				if (this.text != null && parPi.text != null)
				{
					rc = (rc && (String.Compare(this.text, parPi.text, true) == 0));
				}
				if (this.textAdditional != null && parPi.textAdditional != null)
				{
					rc = (rc && (String.Compare(this.textAdditional, parPi.textAdditional, true) == 0));
				}
				rc = (rc && (this.protocolType == parPi.protocolType));
			}
			return rc;
		}

		// Methods / Xml
		//---------------------------------------------
		public override int WriteAttributeXml(XmlWriter writer)
		{
			// Null strings are written as empty attributes; loggingType and the quit notifications
			// are not written.
			writer.Xml.WriteAttrDateTime("Date", timeStamp);
			writer.Xml.WriteAttributeString("Source", (source != null) ? source : "");
			writer.Xml.WriteAttributeString("Text", (text != null) ? text : "");
			writer.Xml.WriteAttributeString("TextAdditional", (textAdditional != null) ? textAdditional : "");
			writer.Xml.WriteAttributeString("Category", protocolType.ToString());

			return 0;
		}

		//---------------------------------------------
		public override void ReadAttributeXml(XmlReader reader)
		{
			// A missing Date becomes DateTime.MinValue, while missing strings and a missing
			// Category keep their current values.
			reader.Xml.ReadAttrDateTime("Date", ref timeStamp, DateTime.MinValue);
			reader.Xml.ReadAttrString("Source", ref source, source);
			reader.Xml.ReadAttrString("Text", ref text, text);
			reader.Xml.ReadAttrString("TextAdditional", ref textAdditional, textAdditional);
			protocolType = (RaiseCategory)reader.Xml.ReadAttrEnum("Category", typeof(RaiseCategory), (int)protocolType);
		}



	}
}
