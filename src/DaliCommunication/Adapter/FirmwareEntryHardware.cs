/*
 * Holds one hardware-specific firmware image together with its size, byte-sum checksum, hardware
 * id, timestamp and source file name. The image comes in through BufferFromData, BufferFromFile or
 * ReadXml, and goes out through Buffer2File or WriteXml. SetBufferData keeps size and checksum in
 * step with the buffer whenever the buffer is replaced. WriteXml and ReadXml form a pair:
 * attributes are written first, then a Firmware child element holds the image as BinHex, and Size
 * must be known before the image so that the receiving array can be allocated.
 */
namespace DaliCommunication.Adapter
{
	using System;
	using System.IO;
	using System.Xml;
	using Common;

	public class FirmwareEntryHardware
	{
		public string fileNameBin = "";
		public uint checksum = 0;
		public int size = 0;
		public byte[] buffer = null;
		public Firmware.Hardware idHw = Firmware.Hardware.None;
		public DateTime dt = System.DateTime.Today;

        public uint Checksum {
            get
            {
                return checksum;
            }
        }

        public FirmwareEntryHardware()
        {
            this.Reset();
        }

        /// <summary>
        /// Records size and checksum without a buffer, so isValid stays false until an image is
        /// loaded.
        /// </summary>
        public FirmwareEntryHardware(int parSize, uint parChecksum)
        {
            this.Reset();
            this.checksum = parChecksum;
            this.size = parSize;
        } // public FirmwareEntryHardware(int size, uint checksum)

        /// <summary>
        /// Reset stamps the current time, so both constructors overwrite the Today initializer on
        /// dt.
        /// </summary>
        public void Reset()
        {
            this.fileNameBin = "";
            this.checksum = 0;
            this.size = 0;
            this.buffer = null;
            this.idHw = Firmware.Hardware.None;
            this.dt = System.DateTime.Now;
        } // public void Reset()

        /// <summary>
        /// DES---------------------
        /// calculates the checksum for loaded firmware
        /// </summary>
        private uint CalcChecksum()
        {
            // Sums every byte into a uint that wraps on overflow, e.g. bytes 0x01, 0xFF, 0x10 give
            // 1 + 255 + 16 = 272; an all-zero image therefore sums to 0 and fails isValid.
            uint result = 0;
            for (int i = 0; i < this.buffer.Length; i++) result += this.buffer[i];
            return result;
        } // public uint CalcChecksum(byte[] data)

        private void ResetBufferData()
        {
            this.buffer = null;
            this.SetBufferData();
        } // private void ResetBufferData()

        private void SetBufferData()
        {
            this.checksum = 0;
            this.size = 0;
            if (this.buffer != null)
            {
                this.size = this.buffer.Length;
                this.checksum = this.CalcChecksum();
            }
        } // private void SetBufferData()

        /// <summary>
        /// Stores the caller's array itself, not a copy, so later changes to that array alter the
        /// image without updating size or checksum.
        /// </summary>
        public void BufferFromData(byte[] parData)
        {
            try
            {
                this.buffer = parData;
                this.SetBufferData();
            }
            catch
            {
            }
        }

        public void BufferFromFile(string fileName) 
        {
			try 
			{
				FileStream pFile = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
				BinaryReader pByteFile = new BinaryReader (pFile);
				// An empty file leaves the previous buffer, size and checksum unchanged.
				if (pFile.Length != 0)
				{
					this.ResetBufferData();
					buffer = new byte[pFile.Length];
					if (this.buffer != null) 
					{
						int pCount = pByteFile.Read(buffer, 0, (int)pFile.Length);
						// A short read discards the image and zeroes size and checksum; any
						// exception does the same through the catch block.
						if (pCount != pFile.Length)
						{
							this.ResetBufferData();
						}
						else
						{
							this.SetBufferData();
							this.dt = File.GetLastWriteTime(fileName);
							// Only the bare name, without directory or extension, is kept.
							this.fileNameBin = Path.GetFileNameWithoutExtension(fileName);
						}
					}
				}
				pByteFile.Close();
			} 
			catch 
			{
                this.ResetBufferData();
			}
		} // public void BufferFromFile(string fileName)

		public void Buffer2File (string fileName) 
		{
			try 
			{
                string pNameDir = Path.GetDirectoryName(fileName);
                if (!Directory.Exists(pNameDir))
                {
                    Directory.CreateDirectory(pNameDir);
                }
				// CreateNew throws when the file already exists, and the catch swallows that, so
				// an existing file is left as it was.
				FileStream pFile = new FileStream (fileName, FileMode.CreateNew, FileAccess.Write, FileShare.Write);
				BinaryWriter pByteFile = new BinaryWriter(pFile);
				pByteFile.Write(this.buffer);
				pByteFile.Flush();
				pByteFile.Close();
			} 
			catch 
			{;}
		} // public void Buffer2File(FileEntry entry)

		

		public bool isValid()
		{
			bool pOk = true;
			pOk = pOk && (this.buffer != null && this.buffer.Length != 0);
			pOk = pOk && this.size != 0;
			pOk = pOk && this.checksum != 0;
			pOk = pOk && this.idHw != Firmware.Hardware.None;
			return pOk;
		} // public bool isValid()


		#region Routinen fuer das Laden und Speichern der XML - Datenstruktur
		public void WriteXml(Common.XmlWriter writer)
		{
			writer.Xml.WriteAttributeString("Checksum", this.checksum.ToString());
			writer.Xml.WriteAttributeString("Size", this.size.ToString());
			writer.Xml.WriteAttributeString("Hardware", this.idHw.ToString());
			// The date uses the current culture's format and ReadXml parses it back the same way,
			// so the round trip depends on matching culture settings.
			writer.Xml.WriteAttributeString("Date", this.dt.ToString());
			writer.Xml.WriteAttributeString("NameBinary", this.fileNameBin);
			writer.Xml.WriteStartElement("Firmware");
			if (this.buffer != null)
			{
				writer.Xml.WriteBinHex(this.buffer, 0, this.buffer.Length);
			}
			writer.Xml.WriteEndElement();
		} // public void WriteXml(Common.XmlWriter writer)

		public void ReadXml(Common.XmlReader reader)
		{
			bool flagFinish = false;
			string pTmpDateString = "";
			this.checksum = reader.Xml.ReadAttrUInt("Checksum", this.checksum);
			reader.Xml.ReadAttrInt("Size", ref this.size, this.size);
			this.idHw = (Firmware.Hardware)reader.Xml.ReadAttrEnum("Hardware", typeof(Firmware.Hardware), (int)(this.idHw));
			reader.Xml.ReadAttrString("Date", ref pTmpDateString, pTmpDateString);
			// A missing or unparseable date leaves dt as it was.
			try
			{
                this.dt = System.DateTime.Parse(pTmpDateString);
			}
			catch
			{;}
			reader.Xml.ReadAttrString("NameBinary", ref this.fileNameBin, this.fileNameBin);
			while (!flagFinish)
			{
				flagFinish = !reader.Xml.Read();
				if (flagFinish) continue;
				switch (reader.Xml.NodeType)
				{
					case XmlNodeType.Element:
						switch (reader.Xml.Name)
						{
							case "Firmware":
								// The array is sized from the Size attribute read above, so one
								// ReadBinHex call fills at most Size bytes; if fewer arrive, the
								// rest stay zero.
								this.buffer = new byte[this.size];
								int pRead =  reader.Xml.ReadBinHex(this.buffer, 0, this.buffer.Length);
								if (pRead != 0)
								{
									uint pCheckSum = this.CalcChecksum();
									if (pCheckSum != this.Checksum)
									{
										;//problem
									}
								}
								break;
						}
						break;
					case XmlNodeType.EndElement:
						// Stops at the closing FirmwareEntryHW tag, which FirmwareEntry writes
						// around each hardware entry.
						if (reader.Xml.Name == "FirmwareEntryHW") flagFinish = true;
						break;
				} // switch
			} //while
			if (reader.Xml.Name == "Firmware" && reader.Xml.NodeType != XmlNodeType.EndElement)
			{
				this.buffer = new byte[this.size];
				int pRead =  reader.Xml.ReadBinHex(this.buffer, 0, this.buffer.Length);
				if (pRead != 0)
				{
					uint pCheckSum = this.CalcChecksum();
					if (pCheckSum != this.Checksum)
					{
						;//problem
					}
				}
			}
		} // public void ReadXml(Common.XmlReader reader)

		#endregion Routinen fuer das Laden und Speichern der XML - Datenstruktur
	}
}
