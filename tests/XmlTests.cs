/*
 * Round-trips a small XML document through Common.XmlWriter and Common.XmlReader, both in files
 * and in byte arrays, and through the item-based settings writer and reader. WriteConfig and
 * ReadConfig are shared by the round trips: the first writes a Config element with a non-ASCII
 * Name and a Room with a bool attribute, the second flattens every element into "name=value;"
 * text. Further tests check which failures throw and which only leave the reader's State without
 * OsamXmlFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Common;
using Xunit;
using XmlReader = Common.XmlReader;
using XmlWriter = Common.XmlWriter;

namespace DaliProfessional.Tests
{
	public class XmlTests : IDisposable
	{
		/// <summary>
		/// A new folder per test instance, deleted with its files in Dispose.
		/// </summary>
		private readonly string dir = Path.Combine(Path.GetTempPath(), "XmlTests" + Guid.NewGuid().ToString("N"));

		public XmlTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		private static void WriteConfig(XmlWriter writer)
		{
			writer.Xml.WriteStartDocument();
			writer.Xml.WriteStartElement("Config");
			// The "ä" makes the text encoding part of what each round trip checks.
			writer.Xml.WriteAttributeString("Name", "Hall ä");
			writer.Xml.WriteStartElement("Room");
			writer.Xml.WriteAttrBool("Enabled", true);
			writer.Xml.WriteEndElement();
			writer.Xml.WriteEndElement();
			writer.Xml.WriteEndDocument();
			writer.Xml.Close();
		}

		private static string ReadConfig(XmlReader reader)
		{
			string text = "";
			while (reader.Xml.Read())
			{
				if (reader.Xml.NodeType == XmlNodeType.Element)
				{
					// Elements without a Name fall back to Enabled, read with false as default:
					// Config gives "Config=Hall ä;" and Room gives "Room=True;".
					text += reader.Xml.Name + "=" + (reader.Xml.GetAttribute("Name") ?? reader.Xml.ReadAttrBool("Enabled", false).ToString()) + ";";
				}
			}
			reader.Xml.Close();
			return text;
		}

		// project files (Crypt), debug and Flexcon files (None, DeleteExisting)
		[Theory]
		[InlineData(XmlMode.Crypt)]
		[InlineData(XmlMode.None)]
		[InlineData(XmlMode.DeleteExisting)]
		public void FileRoundTrip(XmlMode mode)
		{
			string file = Path.Combine(dir, "t.osrdpc");
			// 5000 characters, more than the written document, so old content left behind would
			// spoil the read-back; the test expects Open to replace the file's content in every
			// mode.
			File.WriteAllText(file, new string('x', 5000));
			XmlWriter writer = new XmlWriter();
			writer.Open(file, mode, "NothingToDo #230364", Encoding.UTF8);
			WriteConfig(writer);

			bool plain = File.ReadAllText(file).Contains("Hall");
			// Only Crypt must hide the Name text; None and DeleteExisting must leave it readable.
			Assert.Equal(mode != XmlMode.Crypt, plain);

			XmlReader reader = new XmlReader();
			reader.Open(file, mode, "NothingToDo #230364");
			Assert.Equal("Config=Hall ä;Room=True;", ReadConfig(reader));
		}

		// project copy for the controller (Crypt | ByteArray) and the error file's project (ByteArray)
		[Theory]
		[InlineData(XmlMode.Crypt | XmlMode.ByteArray)]
		[InlineData(XmlMode.ByteArray)]
		public void ByteArrayRoundTrip(XmlMode mode)
		{
			XmlWriter writer = new XmlWriter();
			writer.OpenInternalMemoryStream(mode, Const.PublicTopSecretAccessPassword, Encoding.UTF8);
			WriteConfig(writer);
			// Taken after WriteConfig closed the writer; the reader decodes it with the same mode
			// and password.
			byte[] data = writer.InternalMemoryStream2ByteArray();

			XmlReader reader = new XmlReader();
			reader.OpenByteArray(data, mode, Const.PublicTopSecretAccessPassword);
			Assert.Equal("Config=Hall ä;Room=True;", ReadConfig(reader));
		}

		// a plain file read as crypted gives InvalidDataException (data.cs leaves it to the plain retry)
		[Fact]
		public void PlainFileReadCryptedIsInvalidData()
		{
			string file = Path.Combine(dir, "t.Debug.Xml");
			XmlWriter writer = new XmlWriter();
			writer.Open(file, XmlMode.None, "", Encoding.UTF8);
			WriteConfig(writer);

			// Open itself throws, before any node is read.
			Assert.Throws<InvalidDataException>(() => new XmlReader().Open(file, XmlMode.Crypt, "NothingToDo #230364"));
		}

		/// <summary>
		/// Logs the item's Data tag and its Language attribute, then each element name until the
		/// input ends or isItemEnd reports the end of the item; a missing attribute concatenates as
		/// empty, which gives "P:".
		/// </summary>
		private static void ReadItem(XmlReader reader, XmlFileItemRead info, List<string> log)
		{
			log.Add(info.Data + ":" + reader.Xml.GetAttribute("Language"));
			bool ready = false;
			while (!ready)
			{
				ready = !reader.Xml.Read();
				if (!ready && reader.Xml.NodeType == XmlNodeType.Element)
				{
					log.Add(reader.Xml.Name);
				}
				// Checked after each Read, so this delegate stops at the end of its own item and
				// leaves the next item to the next delegate.
				ready |= reader.isItemEnd();
			}
		}

		// settings file: items written and read back in Crypt mode, each delegate sees only its item
		[Fact]
		public void SettingsItemFileRoundTrip()
		{
			string file = Path.Combine(dir, "settings.xml");
			XmlFileSyrovioWrite xmlWrite = new XmlFileSyrovioWrite();
			xmlWrite.Mode = XmlMode.Crypt;
			xmlWrite.Password = Const.PublicTopSecretAccessPassword;
			// Language is written as an attribute of the item, so the read delegate finds it
			// before its first Read.
			xmlWrite.AddItem(new XmlFileItemWrite((w, i) => { w.Xml.WriteAttributeString("Language", "de"); w.Xml.WriteStartElement("MRU"); w.Xml.WriteEndElement(); }, null, "ProfessionalSettings", 1));
			xmlWrite.AddItem(new XmlFileItemWrite((w, i) => { }, null, "ProfessionalPanelData", 1));
			xmlWrite.AddItem(new XmlFileItemWrite((w, i) => { w.Xml.WriteStartElement("DockPanel"); w.Xml.WriteEndElement(); }, null, "ProfessionalDockPanel", 1));
			xmlWrite.WriteFile(file);

			List<string> log = new List<string>();
			XmlFileSyrovioRead xmlRead = new XmlFileSyrovioRead();
			xmlRead.Mode = XmlMode.Crypt;
			xmlRead.Password = Const.PublicTopSecretAccessPassword;
			xmlRead.AddItem(new XmlFileItemRead((r, i) => ReadItem(r, i, log), "S", "ProfessionalSettings", 1));
			xmlRead.AddItem(new XmlFileItemRead((r, i) => ReadItem(r, i, log), "P", "ProfessionalPanelData", 1));
			xmlRead.AddItem(new XmlFileItemRead((r, i) => ReadItem(r, i, log), "D", "ProfessionalDockPanel", 1));
			xmlRead.ReadFile(file);

			Assert.Equal(XmlFileSyrovioRead.ReadState.OsamXmlFile, xmlRead.State);
			// The order shows the items read in the order they were written, with no delegate
			// seeing another item's MRU or DockPanel element.
			Assert.Equal(new[] { "S:de", "MRU", "P:", "D:", "DockPanel" }, log);
		}

		// damaged or old-format settings: no exception, State without OsamXmlFile (the caller falls back);
		// a damaged crypted project is no InvalidDataException, so data.cs reports the file read error
		[Fact]
		public void DamagedFileGivesErrorState()
		{
			string file = Path.Combine(dir, "settings.xml");
			XmlFileSyrovioWrite xmlWrite = new XmlFileSyrovioWrite();
			xmlWrite.Mode = XmlMode.Crypt;
			xmlWrite.Password = Const.PublicTopSecretAccessPassword;
			xmlWrite.AddItem(new XmlFileItemWrite((w, i) => { }, null, "ProfessionalSettings", 1));
			xmlWrite.WriteFile(file);
			byte[] data = File.ReadAllBytes(file);
			// Cutting five bytes off the end damages the crypted data.
			Array.Resize(ref data, data.Length - 5);
			File.WriteAllBytes(file, data);

			XmlFileSyrovioRead xmlRead = new XmlFileSyrovioRead();
			xmlRead.Mode = XmlMode.Crypt;
			xmlRead.Password = Const.PublicTopSecretAccessPassword;
			xmlRead.ReadFile(file);
			Assert.Equal(XmlFileSyrovioRead.ReadState.None, xmlRead.State);

			// Plain XML without the item format the reader expects.
			File.WriteAllText(file, "<Professional><Setting /></Professional>");
			xmlRead.Mode = XmlMode.None;
			xmlRead.ReadFile(file);
			Assert.Equal(XmlFileSyrovioRead.ReadState.None, xmlRead.State);

			File.WriteAllBytes(file, data);
			// Record.Exception catches whatever Open throws; the test needs an exception, just not
			// InvalidDataException.
			Exception e = Record.Exception(() => new XmlReader().Open(file, XmlMode.Crypt, Const.PublicTopSecretAccessPassword));
			Assert.NotNull(e);
			Assert.IsNotType<InvalidDataException>(e);
		}
	}
}
