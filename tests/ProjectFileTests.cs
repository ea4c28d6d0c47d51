using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common;
using Common.Global;
using Professional;
using Xunit;

namespace DaliProfessional.Tests
{
	public class ProjectFileTests : IDisposable
	{
		private readonly string dir = Path.Combine(Path.GetTempPath(), "ProjectFileTests" + Guid.NewGuid().ToString("N"));

		public ProjectFileTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			data.Clear(false, Configuration.ConfigType.Professional_v1);
			data.lastfileNameConfig = string.Empty;
			// no worker runs here: drop the queued events so they don't reach a later test's main window
			lock (data.eventMsgQueueLocker)
			{
				data.eventMsgQueue.Clear();
			}
			Directory.Delete(dir, true);
		}

		private static void UnitAdd(DataType type, string name, int port, int address)
		{
			Unit u = new Unit();
			u.type = type;
			u.Name = name;
			u.Port = port;
			u.Address = address;
			data.UnitAdd(u, true);
		}

		// frmMain: New project, then the tree's "+" on Rooms / a room and on Ballasts / Couplers
		private static void NewProject()
		{
			data.Clear(true, Configuration.ConfigType.Professional_v1);
			Room office = data.RoomAdd("Office", null, true);
			data.RoomAdd("Desk", office, true);
			data.RoomAdd("Hall", null, true);
			UnitAdd(DataType.Ballast, "Lamp A0", 0, 0);
			UnitAdd(DataType.Ballast, "Lamp C7", 2, 7);
			UnitAdd(DataType.PushButton, "Button", 1, 3);
		}

		private static string Content()
		{
			return string.Join(";", data.Cfg.RoomList.Select(r => r.Name + "<" + (r.condParent == null ? "" : r.condParent.Name)))
				+ "|" + string.Join(";", data.Cfg.UnitList.Units.Select(u => u.Name + ":" + u.type + ":" + u.Port + "/" + u.Address).OrderBy(u => u));
		}

		// as frmMain.SaveFile once the name is known
		private static void SaveFile(string fileName)
		{
			byte[] xmlData = null;
			data.CurrentfileNameConfig = fileName;
			data.SaveConfiguration_Professional_v1(fileName, ref xmlData, true, true);
		}

		// as frmMain_Load: the crypted project first, then the plain one
		private static bool OpenAtStart(string fileName)
		{
			if (data.LoadConfiguration_Professional_v1(fileName, null, true, true) || data.LoadConfiguration_Professional_v1(fileName, null, false, true))
			{
				data.CurrentfileNameConfig = fileName;
				return true;
			}
			return false;
		}

		private static List<ProtocolItem> Errors(string fileName)
		{
			return ProtocolCenter.protocolContainer.OfType<ProtocolItem>().Where(p => p.protocolType == Common.Interfaces.LogbookTypes.RaiseCategory.ERROR && (p.textAdditional ?? "").Contains(fileName)).ToList();
		}

		// new project with rooms and units, save, close, open: the same project again
		[Fact]
		public void SavedProjectOpensWithTheSameRoomsAndUnits()
		{
			string file = Path.Combine(dir, "Office.osrdpc");
			NewProject();
			string saved = Content();
			SaveFile(file);

			data.Clear(true, Configuration.ConfigType.Professional_v1);
			Assert.Equal("|", Content());
			Assert.Equal("", data.CurrentfileNameConfig);

			Assert.True(data.LoadConfiguration_Professional_v1(file, null, true, true));
			Assert.Equal(saved, Content());
			Assert.Equal("Office", data.Cfg.Name);
		}

		// the project saved last is named in the settings and opened at the next start
		[Fact]
		public void LastProjectOfTheSettingsOpensAtStart()
		{
			string file = Path.Combine(dir, "Hall.osrdpc");
			string settings = Path.Combine(dir, "settings.xml");
			NewProject();
			string saved = Content();
			SaveFile(file);

			// frmMain.SaveSettingsNew / LoadSettingsNew, item ProfessionalSettings
			XmlFileSyrovioWrite write = new XmlFileSyrovioWrite();
			write.Mode = XmlMode.Crypt;
			write.Password = Const.PublicTopSecretAccessPassword;
			write.AddItem(new XmlFileItemWrite(data.WriteSettingFileNew, null, "ProfessionalSettings", 1));
			write.WriteFile(settings);
			data.Clear(false, Configuration.ConfigType.Professional_v1);
			data.lastfileNameConfig = string.Empty;

			XmlFileSyrovioRead read = new XmlFileSyrovioRead();
			read.Mode = XmlMode.Crypt;
			read.Password = Const.PublicTopSecretAccessPassword;
			read.AddItem(new XmlFileItemRead(data.ReadSettingFile, null, "ProfessionalSettings", 1));
			read.ReadFile(settings);

			Assert.True(data.loadLastProjectAtStartup);
			Assert.True(OpenAtStart(data.lastfileNameConfig));
			Assert.Equal(file, data.CurrentfileNameConfig);
			Assert.Equal(saved, Content());
		}

		// a plain *.Debug.Xml project is read by the plain retry, without an error
		[Fact]
		public void PlainDebugProjectOpensThroughThePlainPath()
		{
			string file = Path.Combine(dir, "Office.osrdpc.Debug.Xml");
			NewProject();
			string saved = Content();
			byte[] xmlData = null;
			data.SaveConfiguration_Professional_v1(file, ref xmlData, false, false);
			Assert.Contains("<Config", File.ReadAllText(file));
			data.Clear(false, Configuration.ConfigType.Professional_v1);

			Assert.True(OpenAtStart(file));
			Assert.Equal(saved, Content());
			Assert.Empty(Errors(file));
		}

		// a damaged project gives the "file read" error and an empty project, no exception
		[Fact]
		public void DamagedProjectGivesTheFileReadError()
		{
			string file = Path.Combine(dir, "Damaged.osrdpc");
			NewProject();
			SaveFile(file);
			byte[] bytes = File.ReadAllBytes(file);
			Array.Resize(ref bytes, bytes.Length / 2);
			File.WriteAllBytes(file, bytes);

			Assert.False(data.LoadConfiguration_Professional_v1(file, null, true, true));
			Assert.Contains(Errors(file), p => p.text.Contains(Resource.GetString("IDS_E_FileRead")));
			Assert.Equal("|", Content());
		}
	}
}
