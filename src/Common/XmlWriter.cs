namespace Common
{
	using System;
	using System.IO;
	using System.IO.Compression;
	using System.Security.Cryptography;
	using System.Text;
	using System.Xml;

	/// <summary>
	/// Writer for xml-files and xml-buffers in the XmlMode formats. Closing Xml finishes the file or
	/// buffer (compress and crypt included).
	/// Crypt format: CryptHeader, salt (CryptSaltLength bytes), then the AES-256-CBC (PKCS7) crypted
	/// data; key and IV are derived from the password and the salt (PBKDF2, CryptIterations).
	/// Compress is GZip; with Crypt the compressed data is crypted.
	/// </summary>
	public class XmlWriter
	{
		internal static readonly byte[] CryptHeader = Encoding.ASCII.GetBytes("SYXC");
		internal const int CryptSaltLength = 16;
		internal const int CryptIterations = 1000;

		public XmlTextWriterEx Xml = null;

		private MemoryStream internalMemoryStream = null;

		/// <summary>
		/// Opens a file; an existing file is replaced.
		/// </summary>
		public void Open(string fileName, XmlMode mode, string password, Encoding encoding)
		{
			if ((mode & XmlMode.DeleteExisting) == XmlMode.DeleteExisting && File.Exists(fileName))
			{
				File.Delete(fileName);
			}

			Xml = CreateXml(new FileStream(fileName, FileMode.Create, FileAccess.Write), mode, password, encoding);
		}

		/// <summary>
		/// Plain xml into the caller's stream; the caller owns the stream.
		/// </summary>
		public void Open(Stream stream)
		{
			Xml = CreateXml(stream, XmlMode.None, null, Encoding.UTF8);
		}

		/// <summary>
		/// Writes into a memory buffer, see InternalMemoryStream2ByteArray.
		/// </summary>
		public void OpenInternalMemoryStream(XmlMode mode, string password, Encoding encoding)
		{
			internalMemoryStream = new MemoryStream();
			Xml = CreateXml(internalMemoryStream, mode, password, encoding);
		}

		/// <summary>
		/// The finished buffer, after Xml.Close().
		/// </summary>
		public byte[] InternalMemoryStream2ByteArray()
		{
			if (internalMemoryStream == null)
			{
				return null;
			}
			return internalMemoryStream.ToArray();
		}

		private static XmlTextWriterEx CreateXml(Stream stream, XmlMode mode, string password, Encoding encoding)
		{
			if ((mode & XmlMode.Crypt) == XmlMode.Crypt)
			{
				byte[] salt = new byte[CryptSaltLength];
				using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
				{
					rng.GetBytes(salt);
				}

				stream.Write(CryptHeader, 0, CryptHeader.Length);
				stream.Write(salt, 0, salt.Length);
				stream = new CryptoStream(stream, CreateCrypt(password, salt).CreateEncryptor(), CryptoStreamMode.Write);
			}

			if ((mode & XmlMode.Compress) == XmlMode.Compress)
			{
				stream = new GZipStream(stream, CompressionMode.Compress);
			}

			XmlTextWriterEx xml = new XmlTextWriterEx(stream, encoding);
			xml.Formatting = Formatting.Indented;
			return xml;
		}

		/// <summary>
		/// AES with key and IV from the password and the salt (used by XmlReader too).
		/// </summary>
		internal static SymmetricAlgorithm CreateCrypt(string password, byte[] salt)
		{
			SymmetricAlgorithm crypt = Aes.Create();

			using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(password, salt, CryptIterations))
			{
				crypt.Key = derive.GetBytes(32);
				crypt.IV = derive.GetBytes(16);
			}
			crypt.Mode = CipherMode.CBC;
			crypt.Padding = PaddingMode.PKCS7;
			return crypt;
		}
	}
}
