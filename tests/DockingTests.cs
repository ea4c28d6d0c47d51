/*
 * Checks that a dock layout saved to XML and then loaded into a new window keeps a hidden tool
 * panel hidden, and that asking for the default layout leaves the layout out of the saved XML.
 * MainWindow sets up the dock panel and its manager with the same two panels each time. Save wraps
 * the dock panel's XML in an outer element. Load looks for the DockPanel element and rebuilds the
 * layout from it.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Common;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace DaliProfessional.Tests
{
	public class DockingTests
	{
		private class PanelLeft : ToolWindow
		{
		}

		private class PanelRight : ToolWindow
		{
		}

		private class MainWindow : Form
		{
			public DockPanelEx dockPanel = new DockPanelEx();
			public ToolWindowManager twManager = new ToolWindowManager();

			public MainWindow()
			{
				dockPanel.Dock = DockStyle.Fill;
				Controls.Add(dockPanel);
				twManager.SetPanel(dockPanel);
				twManager.AddPanel(new PanelLeft(), "Left", "Left", DockState.DockLeft, true, AccessRight.None, AccessRight.None, 1);
				twManager.AddPanel(new PanelRight(), "Right", "Right", DockState.DockRight, true, AccessRight.None, AccessRight.None, 1);
			}

			// as frmMain.SaveSettingsDockPanel: the layout inside the settings XML
			public string Save()
			{
				StringWriter text = new StringWriter();
				XmlTextWriter writer = new XmlTextWriter(text);
				writer.WriteStartElement("ProfessionalDockPanel");
				dockPanel.SaveAsXml(writer);
				writer.WriteEndElement();
				writer.Close();
				return text.ToString();
			}

			// as frmMain.LoadSettingsDockPanel, before the panels are shown
			public void Load(string settings)
			{
				XmlTextReader reader = new XmlTextReader(new StringReader(settings));
				while (reader.Read())
				{
					if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "DockPanel"))
					{
						// The manager turns each stored persist string back into one of the panels
						// the constructor added, so those panels must exist before this call.
						dockPanel.LoadFromXml(reader, twManager.GetContentFromPersistString);
					}
				}
			}
		}

		[Fact]
		public void HiddenPanelStaysHiddenAfterRestartAndResetDropsLayout()
		{
			string settings;
			using (MainWindow first = new MainWindow())
			{
				first.Show();
				first.twManager.ShowPanels();
				first.twManager.Hide("Right");
				// The layout is saved while Right is hidden, so the XML records that state.
				settings = first.Save();
			}
			Assert.Contains("<DockPanel", settings);

			using (MainWindow second = new MainWindow())
			{
				// The layout is loaded before ShowPanels runs, so the saved state decides how the
				// panels are shown.
				second.Load(settings);
				second.Show();
				second.twManager.ShowPanels();
				Assert.True(second.twManager.GetPanelById("Right").IsHidden);
				Assert.Equal(DockState.DockLeft, second.twManager.GetPanelById("Left").DockState);

				// With this flag set, Save writes only the outer element, which the next line
				// checks.
				second.twManager.RestoreDefaultLayout = true;
				Assert.DoesNotContain("<DockPanel", second.Save());
			}
		}
	}
}
