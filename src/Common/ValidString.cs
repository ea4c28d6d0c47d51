using System;
using System.Xml;

namespace Common
{
	/// <summary>
	/// Zusammenfassung für ValidString.
	/// </summary>
	public class ValidString : ValidBase
	{
		#region Properties

		private String text;
		public string Text
		{
			get
			{
				return text;
			}
			set { text = value; }
		}

		/// <summary>
		/// Same text passed through StringUtil.Cleanup; Text itself keeps its raw form.
		/// </summary>
		public string CleanText
		{
			get
			{
				return(StringUtil.Cleanup(text));
			}
		}
		
		/// <summary>
		/// Setzt den gültigen String Wert.
		/// <para>Der Gültigkeitsstatus wird auf <see cref="Common.TypeValidState.Valid"/> gesetzt.</para>
		/// </summary>
		public String ValidText
		{
			set
			{
				// Assigning through this property marks the holder Valid and raises a change
				// notice; the plain Text setter does neither.
				this.text = value;
				this.validState = TypeValidState.Valid;
				this.SendChangeMessage();
			}
		}

		/// <summary>
		/// Diese Eigenschaft dient als Einbahnstraßen-Property zur Zuweisung eines gültigen Wertes.
		/// <para>Das zugewiesene Element benötigt die Inhalte Text und validState.</para>
		/// <para>Beide werden an das aktuelle Objekt übertragen</para>
		/// </summary>
		public ValidString SetValidString
		{
			set
			{
				// Copies both text and state, so an Invalid or Clear source leaves this holder in
				// that state; a null source throws here.
				this.text = value.text;
				this.validState = value.validState;
				this.SendChangeMessage();
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Stellt eine textuelle Repräsentation des aktuellen Objektes zur Verfügung
		/// <para>Der im Validity-Status hinterlegt Wert wird in einem <see cref="Common.StringObject"/> zurüch geliefert</para>
		/// </summary>
		/// <returns><see cref="Common.StringObject"/></returns>
		public override StringObject ToStringObject()
		{
			// Hands over the raw text with its validity, so a Clear holder may give null or an
			// empty string.
			return new StringObject(text, this.Valid);
		}

		/// <summary>
		/// Stellt eine textuelle Repräsentation des aktuellen Objektes zur Verfügung
		/// <para>Der im Validity-Status hinterlegt Wert wird ohne Analyse des Validity-Statuses zurüch geliefert</para>
		/// </summary>
		/// <returns><see cref="String"/></returns>
		public override String ToString()
		{
			// Returns the text whatever the state, and null before any assignment.
			return this.text;
		}

		/// <summary>
		/// Stellt eine textuelle Repräsentation des aktuellen Objektes im angegebenen Format zur Verfügung
		/// </summary>
		/// <returns><see cref="String"/></returns>
		public String ToString(String format)
		{
			// The format is not applied; the text comes back as stored.
			return this.text;
		}

		/// <summary>
		/// Löscht den  im Validity-Status hinterlegten Wert und setzt diesen auf <see cref="Common.TypeValidState.Clear"/> 
		/// </summary>
		public override void Clear()
		{
			base.Clear ();
			// Clear leaves an empty string, not null, unlike a newly built holder.
			text = "";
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
			// Only Valid text is saved, as an attribute named after the data item.
			if(writer != null && dataItem != null && (validState == TypeValidState.Valid))
			{
				writer.Xml.WriteAttributeString(dataItem.Name, this.text);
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
				String wert = String.Empty;
				// Only a found attribute marks the holder Valid; otherwise it stays unchanged and
				// true is still returned.
				if(reader.Xml.ReadAttrString(dataItem.Name, ref wert))
				{
					this.ValidText = wert;
				}
			}
			return true;
		}

		#endregion

		#region Constructors

		public ValidString(DataItemDiscriptor dataItem, Element element)
		{
			this.dataItem = dataItem;
			this.element  = element;
		}
		public ValidString()
		{
		}

		#endregion
	}
}
