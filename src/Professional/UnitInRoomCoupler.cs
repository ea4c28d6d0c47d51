/*
 * Holds a room's reference to a coupler unit and reads and writes it in the Professional v1 and
 * Flexcon XML formats. Both readers store only the reference string in couplerId; ReadXmlFinalize
 * resolves it to a Unit once the configuration's units are loaded.
 */
namespace Professional
{
	using System;

	using Common;

	public class UnitInRoomCoupler
	{
        public Unit coupler = null;
        public string couplerId = string.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="UnitInRoomCoupler"/> class.
		///   
		/// </summary>
		public UnitInRoomCoupler()
		{
		}

        /// <summary>
        /// Prefers the Id attribute and falls back to Name, so the stored reference may be an id or
        /// a name.
        /// </summary>
        public void ReadXml_Professional_v1(XmlTextReaderEx reader, Configuration parConfig)
        {
            couplerId = string.Empty;
            reader.ReadAttrString("Id", ref couplerId, couplerId);
            if (couplerId.Length == 0)
            {
                reader.ReadAttrString("Name", ref couplerId, couplerId); //1.5.0.60
            }
        }

        public void WriteXml_Professional_v1(XmlTextWriterEx writer)
        {
            writer.WriteAttributeString("Id", coupler != null ? coupler.Id : "");
            writer.WriteAttributeString("Name", coupler != null ? coupler.Name : ""); //1.5.0.60
        }

        /// <summary>
        /// Tries the reference as an id, then through UnitGet; an exception there is swallowed and
        /// coupler stays null.
        /// </summary>
        public void ReadXmlFinalize(Configuration parConfig)
        {
            coupler = parConfig.UnitGetById(couplerId);
            if (coupler == null)
            {
                try
                {
                    coupler = parConfig.UnitGet(couplerId);
                }
                catch (Exception)
                {
                }
            }
        }

        public void ReadXml_Flexcon(XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            couplerId = string.Empty;
            reader.ReadAttrString("IdRef", ref couplerId, couplerId);
        }

        /// <summary>
        /// Always writes a Coupler element; IdRef is empty when no coupler is resolved.
        /// </summary>
        public void WriteXml_Flexcon(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            writer.WriteStartElement("Coupler");
            writer.WriteAttributeString("IdRef", coupler != null ? coupler.id : "");
            writer.WriteEndElement();
        }
    }
}
