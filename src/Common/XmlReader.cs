namespace Common
{
	using System;
	using System.IO;
	using System.IO.Compression;
	using System.Security.Cryptography;
	using System.Xml;

	/// <summary>
	/// Reader for xml-files and xml-buffers in the XmlMode formats (see XmlWriter). Data that is
	/// not in the crypt format throws InvalidDataException, so callers can try the plain format.
	/// </summary>
	public class XmlReader
	{
		public XmlTextReaderEx Xml = null;

		/// <summary>
		/// Free for the caller (e.g. the GuidConnectionContainer while loading).
		/// </summary>
		public object tag = null;

		/// <summary>
		/// Depth of the item element XmlFileSyrovioRead hands to an item delegate.
		/// </summary>
		internal int itemDepth = 0;

		public void Open(string fileName, XmlMode mode, string password)
		{
			OpenByteArray(File.ReadAllBytes(fileName), mode, password);
		}

		/// <summary>
		/// Plain xml from the caller's stream.
		/// </summary>
		public void Open(Stream stream, string password)
		{
			itemDepth = 0;
			Xml = new XmlTextReaderEx(stream);
		}

		public void OpenByteArray(byte[] data, XmlMode mode, string password)
		{
			Stream stream;

			if ((mode & XmlMode.Crypt) == XmlMode.Crypt)
			{
				stream = new MemoryStream(Decrypt(data, password));
			}
			else
			{
				stream = new MemoryStream(data, false);
			}

			if ((mode & XmlMode.Compress) == XmlMode.Compress)
			{
				stream = new GZipStream(stream, CompressionMode.Decompress);
			}

			itemDepth = 0;
			Xml = new XmlTextReaderEx(stream);
		}

		/// <summary>
		/// True on the end tag of the current item (or outside it, or at the end of the data).
		/// </summary>
		public bool isItemEnd()
		{
			return Xml.EOF || Xml.Depth < itemDepth || (Xml.NodeType == XmlNodeType.EndElement && Xml.Depth == itemDepth);
		}

		/// <summary>
		/// True on the end tag named elementName.
		/// </summary>
		public bool isItemEnd(string elementName)
		{
			return Xml.NodeType == XmlNodeType.EndElement && Xml.Name == elementName;
		}

		private static byte[] Decrypt(byte[] data, string password)
		{
			int headerLength = XmlWriter.CryptHeader.Length + XmlWriter.CryptSaltLength;

			if (data.Length < headerLength)
			{
				throw new InvalidDataException("no crypted xml data");
			}
			for (int i = 0; i < XmlWriter.CryptHeader.Length; i++)
			{
				if (data[i] != XmlWriter.CryptHeader[i])
				{
					throw new InvalidDataException("no crypted xml data");
				}
			}

			byte[] salt = new byte[XmlWriter.CryptSaltLength];
			Array.Copy(data, XmlWriter.CryptHeader.Length, salt, 0, salt.Length);

			using (ICryptoTransform transform = XmlWriter.CreateCrypt(password, salt).CreateDecryptor())
			{
				return transform.TransformFinalBlock(data, headerLength, data.Length - headerLength);
			}
		}
	}
}
