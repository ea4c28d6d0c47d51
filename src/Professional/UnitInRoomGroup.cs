/*
 * Holds a room's reference to a group and reads and writes it in the Professional v1 and Flexcon
 * XML formats. The readers keep only grpId, and ReadXmlFinalize resolves it to a Group after the
 * configuration's groups are loaded.
 */
namespace Professional
{
	using Common;

	public class UnitInRoomGroup
	{
        public Group grp = null;
        public string grpId = string.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="UnitInRoomGroup"/> class.
		///   
		/// </summary>
		public UnitInRoomGroup()
		{
		}

        /// <summary>
        /// The Group attribute carries the group id; when it is empty the group name is read
        /// instead.
        /// </summary>
        public void ReadXml_Professional_v1(XmlTextReaderEx reader)
        {
            grpId = string.Empty;
            reader.ReadAttrString("Group", ref grpId, grpId);
            if (grpId.Length == 0)
            {
                reader.ReadAttrString("Name", ref grpId, grpId);
            }
        }

        public void WriteXml_Professional_v1(XmlTextWriterEx writer)
        {
            writer.WriteAttributeString("Group", grp != null ? grp.id : "");
            writer.WriteAttributeString("Name", grp != null ? grp.Name : "");
        }

        public void ReadXml_Flexcon(XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            grpId = string.Empty;
            reader.ReadAttrString("IdRef", ref grpId, grpId);
        }

        /// <summary>
        /// Always writes a Group element; IdRef is empty when no group is resolved.
        /// </summary>
        public void WriteXml_Flexcon(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            writer.WriteStartElement("Group");
            writer.WriteAttributeString("IdRef", grp != null ? grp.id : "");
            writer.WriteEndElement();
        }

        /// <summary>
        /// Tries the reference as an id, then through GroupGet; unlike the other finalizers,
        /// nothing here catches an exception from GroupGet.
        /// </summary>
        public void ReadXmlFinalize(Configuration parConfig)
        {
            grp = parConfig.GroupGetById(grpId);
            if (grp == null)
            {
                grp = parConfig.GroupGet(grpId);
            }
        }
    }
}
