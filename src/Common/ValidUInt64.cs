using System;
using System.Xml;

namespace Common
{
	/// <summary>
	/// Zusammenfassung für ValidUInt64.
	/// </summary>
	public class ValidUInt64 : ValidBase
	{
		#region Properties

		private UInt64 wert = 0;
		public UInt64 Wert
		{
			get
			{
				return wert;
			}
			set { wert = value; }
		}

		/// <summary>
		/// Setzt den gültigen 64bit Wert.
		/// <para>Der Gültigkeitsstatus wird auf <see cref="Common.TypeValidState.Valid"/> gesetzt</para>
		/// </summary>
		public UInt64 ValidWert
		{
			set
			{
				// Assigning through this property marks the holder Valid and raises a change
				// notice; the plain Wert setter does neither.
				this.wert = value;
				this.validState = TypeValidState.Valid;
				this.SendChangeMessage();
			}
		}

		/// <summary>
		/// Diese Eigenschaft dient als Einbahnstraßen-Property zur Zuweisung eines gültigen Wertes.
		/// <para>Das zugewiesene Element benötigt die Inhalte Wert und validState.</para>
		/// <para>Beide werden an das aktuelle Objekt übertragen</para>
		/// </summary>
		public ValidUInt64 SetValidUInt64
		{
			set
			{
				// Copies both value and state, so an Invalid or Clear source leaves this holder in
				// that state; a null source throws here.
				this.wert = value.wert;
				this.validState = value.validState;
				this.SendChangeMessage();
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Stellt eine textuelle Repräsentation des aktuellen Objektes zur Verfügung
		/// </summary>
		/// <returns><see cref="Common.StringObject"/></returns>
		public override StringObject ToStringObject()
		{
			return new StringObject(this.ToString(), this.Valid);
		}

		/// <summary>
		/// Stellt eine textuelle Repräsentation des aktuellen Objektes zur Verfügung
		/// </summary>
		/// <returns><see cref="String"/></returns>
		public override String ToString()
		{
			// Only Valid shows the number; Clear gives an empty string, Invalid "??" and Port
			// "Ports!", so display text never shows a stale value.
			switch(validState)
			{
				case TypeValidState.Clear:	return "";
				case TypeValidState.Valid:	return wert.ToString();
				case TypeValidState.Invalid:return "??";
				case TypeValidState.Port:	return "Ports!";
			}
			return "";
		}

		public String ToString(String format)
		{
			switch(validState)
			{
				case TypeValidState.Clear:	return "";
				case TypeValidState.Valid:	return wert.ToString(format);
				case TypeValidState.Invalid:return "??";
				case TypeValidState.Port:	return "Ports!";
			}
			return "";
		}

		public override void Clear()
		{
			// The base resets the state first, then the value is zeroed and listeners are told
			// once.
			base.Clear ();
			wert = 0;
			this.SendChangeMessage();
		}

		/// <summary>
		/// Schreibt detaillierte Informationen des aktuellen Elementes in den <see cref="XmlWriter"/>
		/// <para>Zum Zeitpunkt des Empfangs des <see cref="Common.Messages.XmlWriteMessage"/></para>
		/// <para>1. Zugeordnetes <see cref="Common.DataItemDiscriptor"/> ist nicht <see langword="null"/> der Gültigkeitsstatus</para>
		/// <para>2. des aktuellen Objektes ist <see cref="Common.TypeValidState.Valid"/></para>
		/// </summary>
		/// <param name="writer"><see cref="XmlWriter"/></param>
		/// <seealso cref="Common.Messages.XmlWriteMessage"/>
		/// <returns><see langword="true"/></returns>
		public override bool WriteXml(XmlWriter writer)
		{
			// Only Valid values are saved; Clear or Invalid values leave no attribute, so a reload
			// keeps whatever state the holder had.
			if(writer != null && dataItem != null && (validState == TypeValidState.Valid))
			{
				writer.Xml.WriteAttributeString(dataItem.Name, this.wert.ToString());
				return true;
			}
			return false;
		}

		/// <summary>
		/// Liest detaillierte Informationen zum aktuellen Element aus einem <see cref="XmlReader"/>
		/// <para>Zum Zeitpunkt des Empfangs des <see cref="Common.Messages.XmlReadMessage"/></para>
		/// <para>Zugeordnetes <see cref="Common.DataItemDiscriptor"/> ist nicht <see langword="null"/></para>
		/// </summary>
		/// <param name="reader"><see cref="XmlReader"/></param>
		/// <seealso cref="Common.Messages.XmlReadMessage"/>
		/// <returns><see langword="true"/></returns>
		public override bool ReadXml(XmlReader reader)
		{
			if(reader != null && dataItem != null)
			{
				UInt64 value = 0;
				// A missing or unreadable attribute leaves the holder untouched; the return is
				// true either way.
				if(reader.Xml.ReadAttrUInt64X(dataItem.Name, ref value))
				{
					this.ValidWert = value;
				}
			}
			return true;
		}

		#endregion

		#region Constructors

		public ValidUInt64(DataItemDiscriptor dataItem, Element element)
		{
			this.dataItem = dataItem;
			this.element = element;
		}
		public ValidUInt64(DataItemDiscriptor dataItem, Element element, DataChangeLog dataChangeLog)
		{
			this.dataItem		= dataItem;
			this.element		= element;
			this.dataChangeLog	= dataChangeLog;
		}
		public ValidUInt64(UInt16 parValue)
		{
			// Takes only a 16-bit value, so this constructor cannot start a holder above 65535.
			ValidWert = parValue;
		}
		public ValidUInt64()
		{
		}

		#endregion
	}
}
