using System;
using System.Xml;

namespace Common
{
	/// <summary>
	/// Zusammenfassung für ValidDouble.
	/// </summary>
	public class ValidDouble : ValidBase
	{
		#region Properties

		private double wert = 0;
		public double Wert
		{
			get
			{
				return wert;
			}
			set { wert = value; }
		}

		/// <summary>
		/// Setzt den gültigen double Wert.
		/// <para>Der Gültigkeitsstatus wird auf <see cref="Common.TypeValidState.Valid"/> gesetzt</para>
		/// </summary>
		public double ValidWert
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
		public ValidDouble SetValidDouble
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
			// "Ports!".
			switch(validState)
			{
				case TypeValidState.Clear:	return "";
				// Uses the current culture, so the decimal separator follows the machine settings.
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
			// Only Valid values are saved; the value is written with the current culture's number
			// format.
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
				double wert = 0.0D;
				// A missing or unreadable attribute leaves the holder untouched; the return is
				// true either way.
				if(reader.Xml.ReadAttrDoubleX(dataItem.Name, ref wert))
				{
					this.ValidWert = wert;
				}
			}
			return true;
		}

		#endregion

		#region Constructors

		public ValidDouble(DataItemDiscriptor dataItem, Element element)
		{
			this.dataItem = dataItem;
			this.element = element;
		}
		public ValidDouble(DataItemDiscriptor dataItem, Element element, DataChangeLog dataChangeLog)
		{
			this.dataItem		= dataItem;
			this.element		= element;
			this.dataChangeLog	= dataChangeLog;
		}
		public ValidDouble(UInt16 parValue)
		{
			// Takes only a 16-bit value, widened to double.
			ValidWert = parValue;
		}
		public ValidDouble()
		{
		}

		#endregion
	}
}
