/*
 * Holds the version, checksum, size, date and identifying strings of one firmware binary, and
 * writes them as XML attributes or reads them back from attributes with the same names.
 */
using System;
using Common;


namespace DaliCommunication.Adapter
{
    public class FirmwareUpdatedEntry
    {
        /// <summary>
        /// Written and read under the attribute name VersionMajor.
        /// </summary>
        public int                      versionMayor = 0;
        public int                      versionMinor = 0;
        public UInt32                   checksum = 0;
        public int                      size = 0;
        /// <summary>
        /// Defaults to today, and keeps its current value when the stored Date cannot be parsed.
        /// </summary>
        public DateTime                 dt = DateTime.Today;

        public string                   serial = String.Empty;
        public string                   gtin = string.Empty;
        public Firmware.Hardware        idHw;
        public string                   fileNameBin;

        public void WriteXml(XmlWriter writer)
        {
            writer.Xml.WriteAttributeString(    "VersionMajor", versionMayor.ToString());
            writer.Xml.WriteAttributeString(    "VersionMinor", versionMinor.ToString());
            writer.Xml.WriteAttributeString(    "Checksum", checksum.ToString());
            // Written in the current culture's format, which DateTime.Parse in ReadXml also uses,
            // so a file read under another culture may fail to parse and leave dt unchanged.
            writer.Xml.WriteAttributeString(    "Date", dt.ToString());
            writer.Xml.WriteAttributeString(    "GTIN", gtin);
            writer.Xml.WriteAttributeString(    "Hardware", idHw.ToString());
            writer.Xml.WriteAttributeString(    "NameBinary", fileNameBin);
            writer.Xml.WriteAttributeString(    "Serial", serial);
            writer.Xml.WriteAttributeString(    "Size", size.ToString());
        }

        public void ReadXml(XmlReader reader)
        {
            string temp = string.Empty;

            reader.Xml.ReadAttrInt(         "VersionMajor", ref versionMayor, versionMayor);
            reader.Xml.ReadAttrInt(         "VersionMinor", ref versionMinor, versionMinor);
            checksum =      reader.Xml.ReadAttrUInt(        "Checksum", checksum);

            reader.Xml.ReadAttrString(      "Date", ref temp, temp);
            try
            {
                dt = DateTime.Parse(temp);
            }
            catch
            {
                // do nothing
            }

            reader.Xml.ReadAttrString(      "GTIN", ref gtin, gtin);
            // The hardware id is written as its enum name and read back through the enum type.
            idHw = (Firmware.Hardware)  reader.Xml.ReadAttrEnum(        "Hardware", typeof(Firmware.Hardware) , (int)idHw);
            reader.Xml.ReadAttrString(      "NameBinary", ref fileNameBin, fileNameBin);
            reader.Xml.ReadAttrString(      "Serial", ref serial, serial);
            // Serial is held in lower case whatever case the XML holds.
            serial = serial.ToLower();
            reader.Xml.ReadAttrInt(         "Size", ref size, size);
        }
    }
}
