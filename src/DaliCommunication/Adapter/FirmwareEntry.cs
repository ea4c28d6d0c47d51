namespace DaliCommunication.Adapter
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Xml;
	using Common;

	public class FirmwareEntry
	{
		/// <summary>
		/// die Version des Eintrages
		/// </summary>
		public int versionMajor = 0;
		/// <summary>
		/// die subversion des Eintrages
		/// </summary>
		public int versionMinor = 0;
		/// <summary>
		/// id des betroffenen Produktes
		/// </summary>
		public Firmware.Product idProduct = Firmware.Product.None;
		/// <summary>
		/// zugehoerige Firmware-Hardwares
		/// </summary>
		public List<FirmwareEntryHardware> entryHW = null;
		/// <summary>
		/// Beschreibung
		/// </summary>
		public string comment = "";

        public FirmwareEntry()
        {
            // The list must exist before Reset runs, because Reset clears it rather than creating
            // it.
            this.entryHW = new List<FirmwareEntryHardware>();
            this.Reset();
        }

        /// <summary>
        /// setzt alle Member wieder auf den NULLZUSTAND
        /// </summary>
        public void Reset()
        {
            this.entryHW.Clear();
            this.comment = "";
            this.versionMajor = 0;
            this.versionMinor = 0;
            this.idProduct = Firmware.Product.None;
        } // public void Reset()

        /// <summary>
        /// stellt fest, ob alle Member gueltig sind
        /// </summary>
        public bool isValid()
        {
            bool pOk = true;
            bool pEntryOk = false;
            // An entry counts as valid only with a product, a version other than 0.0 (0.1 passes),
            // and at least one valid hardware entry; an empty hardware list makes it invalid.
            pOk = pOk && this.idProduct != Firmware.Product.None;
            pOk = pOk && (this.versionMajor != 0 || this.versionMinor != 0);
            foreach (FirmwareEntryHardware pEntryHw in this.entryHW)
            {
                pEntryOk = pEntryOk || pEntryHw.isValid();
            }
            pOk = pOk && pEntryOk;
            return pOk;
        } // public bool isValid()


        #region Routinen fuer das Laden und Speichern der XML - Datenstruktur

        /// <summary>
        /// schreibt den FileEntry und die zugeordneten FileEntryHardwaren in den uebergebenen XmlWriter
        /// </summary>
        public void WriteXml(Common.XmlWriter writer)
        {
            // Only attributes and child elements are written here. The caller opens and closes the
            // surrounding element, and it must be named "FirmwareEntry" because ReadXml stops at
            // that end tag.
            writer.Xml.WriteAttributeString("Product", this.idProduct.ToString());
            writer.Xml.WriteAttributeString("VersionMajor", this.versionMajor.ToString());
            writer.Xml.WriteAttributeString("VersionMinor", this.versionMinor.ToString());
            writer.Xml.WriteAttributeString("Comment", this.comment);
            foreach (FirmwareEntryHardware pEntry in this.entryHW)
            {
                // This element name must match the case ReadXml looks for, or the hardware is
                // skipped on load.
                writer.Xml.WriteStartElement("FirmwareEntryHW");
                pEntry.WriteXml(writer);
                writer.Xml.WriteEndElement();
            }
        } // public void WriteXml(Common.XmlWriter writer)

        /// <summary>
        /// liest den FileEntry und die zugeordneten FileEntryHardwaren aus dem XmlReader
        /// </summary>
        public void ReadXml(Common.XmlReader reader)
        {
            bool flagFinish = false;
            // The attributes are read before the loop, while the reader still sits on the entry's
            // start element.
            reader.Xml.ReadAttrInt("VersionMinor", ref this.versionMinor, this.versionMinor);
            reader.Xml.ReadAttrInt("VersionMajor", ref this.versionMajor, this.versionMajor);
            this.idProduct = (Firmware.Product)reader.Xml.ReadAttrEnum("Product", typeof(Firmware.Product), (int)(this.idProduct));
            reader.Xml.ReadAttrString("Comment", ref this.comment, this.comment);
            while (!flagFinish)
            {
                // If Read returns false, the stream has ended, so the loop stops even without a
                // closing tag.
                flagFinish = !reader.Xml.Read();
                if (flagFinish) continue;
                switch (reader.Xml.NodeType)
                {
                    case XmlNodeType.Element:
                        switch (reader.Xml.Name)
                        {
                            case "FirmwareEntryHW":
                                FirmwareEntryHardware pEntryHw = new FirmwareEntryHardware();
                                pEntryHw.ReadXml(reader);
                                // The entry is appended without clearing the list first, so
                                // reading into an entry that was not reset adds to its existing
                                // hardware.
                                this.entryHW.Add(pEntryHw);
                                break;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // Nested hardware end tags are named differently, so only this entry's own
                        // end tag stops the loop.
                        if (reader.Xml.Name == "FirmwareEntry") flagFinish = true;
                        break;
                } // switch
            } //while
        } // public void ReadXml(Common.XmlReader reader)

        #endregion Routinen fuer das Laden und Speichern der XML - Datenstruktur
    } // public class FirmwareEntry
}
