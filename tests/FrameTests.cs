/*
 * Exercises the application frame through its public surface: crash recovery writing and finding
 * restore files, the recent-files submenu and its round trip through settings XML, and two dialogs
 * driven by finding their controls by name and clicking. Each test instance gets its own temporary
 * folder, which Dispose deletes, so recovery tests never see files from another test. The first
 * recovery test saves, clears and loads projects through the shared Common.Global.data, so it
 * changes process-wide project state.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.Controls;
using Xunit;

namespace DaliProfessional.Tests
{
	public class FrameTests : IDisposable
	{
		/// <summary>
		/// The GUID makes the folder unique per instance. Every CrashRecovery built by NewRecovery
		/// points here, so a second object in the same test sees what the first wrote, as a
		/// restarted program would.
		/// </summary>
		private readonly string folder = Path.Combine(Path.GetTempPath(), "FrameTests_" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			if (Directory.Exists(folder))
			{
				// The recursive delete also removes the restore info file and any restore files
				// left by a test that failed before clearing them.
				Directory.Delete(folder, true);
			}
		}

		/// <summary>
		/// Builds a recovery object set up as at a fresh start. The default delegate writes
		/// placeholder text and reports a fixed original path, so CrashRecoverySaveFile can write
		/// without a real project.
		/// </summary>
		private CrashRecovery NewRecovery()
		{
			// as frmMain sets it up at each start
			CrashRecovery recovery = new CrashRecovery();
			recovery.RecoveryFolder = folder;
			recovery.RecoveryInfo = Path.Combine(folder, "restore.xml");
			recovery.DelegateCrashRecovery = (string fileName, ref string fileNameOrg) =>
			{
				File.WriteAllText(fileName, "unsaved project");
				fileNameOrg = @"C:\Projects\Office.osrdpc";
				return true;
			};
			return recovery;
		}

		[Fact]
		public void UnsavedProjectIsOfferedBackAfterRestartUntilCleared()
		{
			// The delegate is replaced so the restore file holds a real project saved from
			// Global.data, and the reported original name is that project's current file name,
			// which the restarted object must give back.
			CrashRecovery recovery = NewRecovery();
			// frmMain.CrashRestoreSaveConfig
			recovery.DelegateCrashRecovery = (string fileName, ref string fileNameOrg) =>
			{
				byte[] xmlData = null;
				Common.Global.data.SaveConfiguration_Professional_v1(fileName, ref xmlData, true, false);
				fileNameOrg = Common.Global.data.CurrentfileNameConfig;
				return true;
			};
			// Starts from an empty project, names it and adds one room, so the loaded restore file
			// can be recognised by that room.
			Common.Global.data.Clear(false, Professional.Configuration.ConfigType.Professional_v1);
			Common.Global.data.CurrentfileNameConfig = Path.Combine(folder, "Office.osrdpc");
			Common.Global.data.RoomAdd("Room 4.12", null, false);
			recovery.CrashRecoverySaveFile("App_Restore_1.osrdpc");
			// Clearing the in-memory project after the save means the room can only come back from
			// the restore file.
			Common.Global.data.Clear(false, Professional.Configuration.ConfigType.Professional_v1);

			// A second object over the same folder acts as the program after restart.
			// CheckForCrash must find the restore info and expose both the restore file and the
			// original project name.
			CrashRecovery afterCrash = NewRecovery();
			Assert.True(afterCrash.CheckForCrash());
			Assert.Equal(Path.Combine(folder, "Office.osrdpc"), afterCrash.RecoveryLastSavedNameOrg);
			Assert.True(Common.Global.data.LoadConfiguration_Professional_v1(afterCrash.RecoveryLastSaved, null, true, false));
			Assert.NotNull(Common.Global.data.Cfg.RoomGet("Room 4.12"));

			// After clearing, a further fresh object must find nothing to recover, and no file
			// matching the pattern may remain.
			afterCrash.CrashRecoveryClear("App_Restore_*.osrdpc");
			Assert.False(NewRecovery().CheckForCrash());
			Assert.Empty(Directory.GetFiles(folder, "App_Restore_*.osrdpc"));
		}

		[Fact]
		public void OnlyTheNewestRestoreFilesAreKept()
		{
			CrashRecovery recovery = NewRecovery();
			// Seven restore files get increasing write times one day apart, so file 7 is newest
			// whatever order the file system lists them in.
			for (int i = 1; i <= 7; i++)
			{
				recovery.CrashRecoverySaveFile("App_Restore_" + i + ".osrdpc");
				File.SetLastWriteTimeUtc(Path.Combine(folder, "App_Restore_" + i + ".osrdpc"), new DateTime(2020, 1, i));
			}
			// With seven files, the assertion below expects files 3 to 7 to remain, so the test
			// holds only while RecoveryFilesAmount keeps the five newest by write time. Files 1
			// and 2, the oldest, are deleted.
			recovery.DeleteOlderFiles("App_Restore_*.osrdpc", Const.RecoveryFilesAmount);

			string[] left = Directory.GetFiles(folder, "App_Restore_*.osrdpc").Select(Path.GetFileName).OrderBy(n => n).ToArray();
			Assert.Equal(new[] { "App_Restore_3.osrdpc", "App_Restore_4.osrdpc", "App_Restore_5.osrdpc", "App_Restore_6.osrdpc", "App_Restore_7.osrdpc" }, left);
			// A restart offers the last saved restore file, here App_Restore_7.
			CrashRecovery restarted = NewRecovery();
			Assert.True(restarted.CheckForCrash());
			Assert.Equal(Path.Combine(folder, "App_Restore_7.osrdpc"), restarted.RecoveryLastSaved);
		}

		/// <summary>
		/// Reads the file names back from the Tag of each item between IndexStart and IndexEnd, so
		/// entries placed before the list, such as a fixed entry, are skipped. The array length is
		/// IndexEnd minus IndexStart.
		/// </summary>
		private static string[] Files(MenuMostRecentlyUsed mru)
		{
			string[] files = new string[mru.IndexEnd - mru.IndexStart];
			for (int i = mru.IndexStart; i < mru.IndexEnd; i++)
			{
				files[i - mru.IndexStart] = (string)mru.MenuItems[i].Tag;
			}
			return files;
		}

		[Fact]
		public void RecentFilesNewestFirstWithoutDuplicatesAndOpenOnClick()
		{
			ToolStripMenuItem recent = new ToolStripMenuItem();
			// A fixed entry sits first in the submenu, so the test can check that the recent-files
			// block is added after it and does not replace it.
			recent.DropDownItems.Add("fixed entry");
			MenuMostRecentlyUsed mru = new MenuMostRecentlyUsed();
			int clicked = -1;
			object clickedData = null;
			mru.OnClickHandler = (number, data) => { clicked = number; clickedData = data; };
			mru.SetModeSubMenu(recent);
			// With at most three entries, adding a fourth drops the oldest.
			mru.ItemsMax = 3;

			mru.AddItem("a.osrdpc", "a.osrdpc");
			mru.AddItem("b.osrdpc", "b.osrdpc");
			Assert.Equal(new[] { "b.osrdpc", "a.osrdpc" }, Files(mru));

			mru.AddItem("c.osrdpc", "c.osrdpc");
			// A.OSRDPC matches a.osrdpc ignoring case. Trace: after c the list is c,b,a; A
			// replaces a at the front, giving A,c,b; d gives d,A,c, and b falls off the limit.
			mru.AddItem("A.OSRDPC", "A.OSRDPC");
			mru.AddItem("d.osrdpc", "d.osrdpc");
			Assert.Equal(new[] { "d.osrdpc", "A.OSRDPC", "c.osrdpc" }, Files(mru));
			Assert.Equal("fixed entry", recent.DropDownItems[0].Text);

			// Clicking the second recent entry must pass its position within the list (1, not its
			// submenu index) and the data given to AddItem.
			mru.MenuItems[mru.IndexStart + 1].PerformClick();
			Assert.Equal(1, clicked);
			Assert.Equal("A.OSRDPC", clickedData);
		}

		[Fact]
		public void RecentFilesKeepTheirOrderInTheSettings()
		{
			MenuMostRecentlyUsed mru = new MenuMostRecentlyUsed();
			mru.SetModeSubMenu(new ToolStripMenuItem());
			mru.AddItem("a.osrdpc", "a.osrdpc");
			mru.AddItem("b.osrdpc", "b.osrdpc");

			// Writes the list into an in-memory Settings element. A new reader then skips forward
			// to the element named Const.XML_MRU, where ReadXml expects to start.
			XmlWriter writer = new XmlWriter();
			writer.OpenInternalMemoryStream(XmlMode.None, null, System.Text.Encoding.UTF8);
			writer.Xml.WriteStartElement("Settings");
			mru.WriteXml(writer);
			writer.Xml.WriteEndElement();
			writer.Xml.Close();

			XmlReader reader = new XmlReader();
			reader.OpenByteArray(writer.InternalMemoryStream2ByteArray(), XmlMode.None, null);
			while (reader.Xml.Read() && reader.Xml.Name != Const.XML_MRU)
			{
			}
			MenuMostRecentlyUsed restarted = new MenuMostRecentlyUsed();
			restarted.SetModeSubMenu(new ToolStripMenuItem());
			restarted.ReadXml(reader);

			// The restored menu must keep newest first, b before a, as in the menu that was
			// written.
			Assert.Equal(new[] { "b.osrdpc", "a.osrdpc" }, Files(restarted));
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			// Searches all nested controls by name and takes the first match.
			return (T)parent.Controls.Find(name, true)[0];
		}

		[Fact]
		public void NewControllerPasswordNeedsTheSameEntryTwice()
		{
			// Shows the form so its controls are created. The first repeat differs only in letter
			// case, so OK must not give DialogResult.OK.
			using (Common.Forms.PasswordForm frm = new Common.Forms.PasswordForm())
			{
				frm.PwdMode = Common.Forms.PasswordForm.pwMode.New;
				frm.Show();
				Find<PasswordControl>(frm, "passwordControl_New").Password.Text = "secret";
				Find<PasswordControl>(frm, "passwordControl_Repeat").Password.Text = "secreT";
				Find<Button>(frm, "button_Ok").PerformClick();
				Assert.NotEqual(DialogResult.OK, frm.DialogResult);

				// Once both entries match exactly, OK succeeds and PasswordNew holds the entered
				// text.
				Find<PasswordControl>(frm, "passwordControl_Repeat").Password.Text = "secret";
				Find<Button>(frm, "button_Ok").PerformClick();
				Assert.Equal(DialogResult.OK, frm.DialogResult);
				Assert.Equal("secret", frm.PasswordNew);
			}
		}

		[Fact]
		public void ExpiredPreReleaseCannotBeConfirmed()
		{
			using (Common.Forms.frmVersionBeta frm = new Common.Forms.frmVersionBeta())
			{
				// An expiry date of yesterday, taken from the local date, must leave OK disabled
				// once the form is shown.
				frm.ExpireDate = DateTime.Now.Date.AddDays(-1);
				frm.Show();
				Assert.False(Find<Button>(frm, "button_Ok").Enabled);
			}
		}
	}
}
