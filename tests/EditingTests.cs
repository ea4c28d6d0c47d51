using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.Controls;
using DaliProfessional.Controls;
using DaliProfessional_Common.Panels;
using Professional;
using NewLib.Controls;
using Common.Panels;
using Professional.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace DaliProfessional.Tests
{
	public class EditingTests : IClassFixture<EditingTests.MainWindow>, IDisposable
	{
		// one main window for the class, as the program has one: its workers and panels stay for all tests
		public class MainWindow : IDisposable
		{
			public readonly string folder = Path.Combine(Path.GetTempPath(), "EditingTests_" + Guid.NewGuid().ToString("N"));
			public readonly frmMain main;

			public MainWindow()
			{
				Common.Global.data.appDataFolder = folder;
				Common.Global.data.logDataFolder = Path.Combine(folder, "Log");
				Common.Global.data.spyDataFolder = Path.Combine(folder, "Spy");
				Common.Global.data.errorDataFolder = Path.Combine(folder, "Error");
				Common.Global.data.fileNameSettings = Path.Combine(folder, "settings.xml");
				Common.Global.data.fileNameLayout = Path.Combine(folder, "config.layout.xml");
				Common.Global.data.fileNameDescription = Path.Combine(folder, "description.xml");
				Directory.CreateDirectory(Common.Global.data.logDataFolder);

				// as Program.Main starts it
				Common.InitOnLoad.Initialise();
				main = new frmMain();
				main.Show();
				Settle();
			}

			public void Dispose()
			{
				Common.Global.data.Changed = false;
				main.Close();
				main.Dispose();
				if (Directory.Exists(folder))
				{
					Directory.Delete(folder, true);
				}
			}
		}

		private readonly string folder;
		private readonly frmMain main;

		public EditingTests(MainWindow window)
		{
			folder = window.folder;
			main = window.main;
			// a new project (File > New)
			Common.Global.data.Clear(true, Configuration.ConfigType.Professional_v1);
			Settle();
		}

		public void Dispose()
		{
			Common.Global.data.Changed = false;
		}

		// the worker thread hands the data events to the panels through Invoke: let the UI thread run them
		private static void Settle()
		{
			DateTime end = DateTime.Now.AddSeconds(10);
			int quiet = 0;
			while (quiet < 5 && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
				quiet = (Common.Global.data.eventMsgQueue.Count == 0) ? quiet + 1 : 0;
			}
			Application.DoEvents();
		}

		private T Panel<T>()
		{
			DockPanel dockPanel = (DockPanel)main.Controls.Find("dockPanel", true).Single();
			return dockPanel.Contents.OfType<T>().Single();
		}

		private static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
		{
			foreach (TreeNode tn in nodes)
			{
				yield return tn;
				foreach (TreeNode child in All(tn.Nodes))
				{
					yield return child;
				}
			}
		}

		private TreeNode Node(Func<Common.Global.DataInfo, bool> match)
		{
			return All(Panel<PanelTree>().Tv.Nodes).FirstOrDefault(tn => (tn.Tag is TreeInfo) && match(((TreeInfo)tn.Tag).di));
		}

		private TreeNode Node(DataType type)
		{
			return Node(di => di.TypeInfo == type);
		}

		private TreeNode Node(object data)
		{
			return Node(di => di.Data1 == data);
		}

		// a click on a node: pressed, released
		private void Click(TreeNode tn)
		{
			ProfessionalTreeViewEx tv = Panel<PanelTree>().Tv;
			tn.EnsureVisible();
			Application.DoEvents();
			System.Drawing.Point p = new System.Drawing.Point(tn.Bounds.X + 5, tn.Bounds.Y + tn.Bounds.Height / 2);
			foreach (string what in new string[] { "Down", "Up" })
			{
				typeof(Control).GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(tv, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
			}
			Settle();
		}

		// the node's toolbar entry (the tree builds one per node: Button_Copy1, Button_ItemAdd, Button_ItemDelete)
		private ToolStripItem TreeButton(string icon)
		{
			ToolStrip strip = (ToolStrip)Panel<PanelTree>().Controls.Find("toolStrip_Tree", true).Single();
			return strip.Items.Cast<ToolStripItem>().Single(i => (i.Tag is ControlMenuEntry) && ((ControlMenuEntry)i.Tag).iconName == icon);
		}

		// answers the next dialog the program opens (ShowDialog or modeless) once it is shown
		private static void WhenShown<T>(Action<T> act) where T : Form
		{
			WhenShown<T>(f => !(f is frmMain) && !(f is DockContent), act);
		}

		// the question of a toolbar entry (MessageBoxOnTop): Yes
		private static void AnswerYes()
		{
			WhenShown<Form>(f => f.GetType().Name == "MessageBoxForm", box => box.AcceptButton.PerformClick());
		}

		private static void WhenShown<T>(Func<T, bool> which, Action<T> act) where T : Form
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += (s, e) =>
			{
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && which(f));
				if (form != null)
				{
					timer.Stop();
					act(form);
				}
			};
			timer.Start();
		}

		private static T Find<T>(Control parent) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				T found = (c as T) ?? Find<T>(c);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		// the toolbar entry of a control menu by the handler it calls
		private static ToolStripItem MenuButton(Control root, string handler)
		{
			return All<ToolStrip>(root).SelectMany(t => t.Items.Cast<ToolStripItem>())
				.Single(i => (i.Tag is ControlMenuEntry) && ((ControlMenuEntry)i.Tag).eventHandler != null && ((ControlMenuEntry)i.Tag).eventHandler.Method.Name == handler);
		}

		private static IEnumerable<T> All<T>(Control parent) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				if (c is T)
				{
					yield return (T)c;
				}
				foreach (T inner in All<T>(c))
				{
					yield return inner;
				}
			}
		}

		private class Row : GridItem
		{
			private readonly PropertyDescriptor descriptor;
			public Row(PropertyDescriptor descriptor) { this.descriptor = descriptor; }
			public override GridItemCollection GridItems { get { return null; } }
			public override GridItemType GridItemType { get { return GridItemType.Property; } }
			public override string Label { get { return descriptor.DisplayName; } }
			public override GridItem Parent { get { return null; } }
			public override PropertyDescriptor PropertyDescriptor { get { return descriptor; } }
			public override object Value { get { return descriptor.GetValue(null); } }
			public override bool Select() { return true; }
		}

		// a value typed into a row of the Properties panel (the grid raises PropertyValueChanged)
		private void SetProperty(string id, object value)
		{
			foreach (PropertyGridEx.PropertyGridEx grid in All<PropertyGridEx.PropertyGridEx>(Panel<PanelProperty2>()).Where(g => g.SelectedObject != null))
			{
				foreach (PropertyDescriptor pd in ((ICustomTypeDescriptor)grid.SelectedObject).GetProperties())
				{
					PropertyGridData row = ((PropertyGridEx.CustomProperty.CustomPropertyDescriptor)pd).CustomProperty.Tag as PropertyGridData;
					if (row != null && row.Id == id)
					{
						object old = pd.GetValue(grid.SelectedObject);
						pd.SetValue(grid.SelectedObject, value);
						typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.NonPublic | BindingFlags.Instance)
							.Invoke(grid, new object[] { new PropertyValueChangedEventArgs(new Row(pd), old) });
						Settle();
						return;
					}
				}
			}
			throw new InvalidOperationException("no row " + id);
		}

		// File > Save, then File > Open of that file
		private string SaveAndReopen()
		{
			string file = Path.Combine(folder, "project.osrdpc");
			byte[] none = null;
			Common.Global.data.SaveConfiguration_Professional_v1(file, ref none, true, true);
			Common.Global.data.Clear(true, Configuration.ConfigType.Professional_v1);
			Settle();
			Assert.True(Common.Global.data.LoadConfiguration_Professional_v1(file, null, true, true));
			Settle();
			return file;
		}

		private static void Mouse(Control control, string what, System.Drawing.Point p)
		{
			typeof(Control).GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
		}

		private static System.Drawing.Point Center(BoxControl box)
		{
			System.Drawing.RectangleF rc = box.PathAll.GetBounds();
			return new System.Drawing.Point((int)(rc.X + rc.Width / 2), (int)(rc.Y + 8));
		}

		private static Unit AddUnit(DataType type, string name, int port, int address)
		{
			Unit u = new Unit();
			u.type = type;
			u.Name = name;
			u.Port = port;
			u.Address = address;
			Common.Global.data.UnitAdd(u, true);
			return u;
		}

		// a room selected in the tree becomes the current room and is shown in the graph; a ballast goes to the properties
		[Fact]
		public void SelectingRoomAndBallastInTree()
		{
			Room room = Common.Global.data.RoomAdd("Office", null, true);
			Unit lamp = AddUnit(DataType.Ballast, "Lamp 1", 0, 0);
			Settle();

			Click(Node(room));
			Assert.Same(room, Common.Global.data.currentRoom);
			Assert.Contains("(Office)", Find<BoxControlPanel>(Panel<PanelGraph>()).Title);

			Click(Node(lamp));
			Assert.Contains("(Lamp 1)", Find<PropertyControl>(Panel<PanelProperty2>()).Text);
		}
	
		// "+" on the Rooms node adds a room with a generated name
		[Fact]
		public void AddRoomFromRoomsNode()
		{
			Click(Node(DataType.Rooms));
			TreeButton("Button_ItemAdd").PerformClick();
			Settle();

			Room room = Assert.Single(Common.Global.data.Cfg.RoomList);
			Assert.NotEmpty(room.Name);
			Assert.NotNull(Node(room));
			Assert.EndsWith("(1)", Node(DataType.Rooms).Text);
			Assert.True(Common.Global.data.Changed);
		}

		// Copy on a room asks for the number of copies (frmCopy) and adds that many rooms
		[Fact]
		public void CopyRoomTwice()
		{
			Room room = Common.Global.data.RoomAdd("Office", null, true);
			Settle();
			Click(Node(room));
			WhenShown<frmCopy>(frm => { frm.NumericUpDown_Amount.Value = 2; frm.AcceptButton.PerformClick(); });
			TreeButton("Button_Copy1").PerformClick();
			Settle();

			Assert.Equal(3, Common.Global.data.Cfg.RoomList.Count);
			Assert.All(Common.Global.data.Cfg.RoomList, r => Assert.NotNull(Node(r)));
			Assert.EndsWith("(3)", Node(DataType.Rooms).Text);
		}

		// Delete on a room (confirmed) removes it with its groups
		[Fact]
		public void DeleteRoomWithItsGroup()
		{
			Room room = Common.Global.data.RoomAdd("Office", null, true);
			Unit lamp = AddUnit(DataType.Ballast, "Lamp 1", 0, 0);
			Common.Global.data.GroupAdd2Room("", room, Modes.None, lamp, true);
			Settle();
			Click(Node(room));
			ToolStripItem delete = TreeButton("Button_ItemDelete");
			Assert.True(delete.Owner.DisplayRectangle.Contains(delete.Bounds));
			AnswerYes();
			delete.PerformClick();
			Settle();

			Assert.Empty(Common.Global.data.Cfg.RoomList);
			Assert.Empty(Common.Global.data.Cfg.GroupList);
			Assert.Null(Node(room));
			Assert.EndsWith("(0)", Node(DataType.Rooms).Text);
		}
	
		// "+" on Ballasts opens the add dialog (count 3); on Couplers it offers the described devices
		[Fact]
		public void AddThreeBallastsAndASensorCoupler()
		{
			Click(Node(DataType.Ballasts));
			bool fits = false;
			WhenShown<frmUnitAdd>(frm =>
			{
				fits = All<Control>(frm).Where(c => c.Visible).All(c => c.Parent.ClientRectangle.Contains(c.Bounds));
				((NumericUpDown)frm.Controls.Find("numericUpDown_NumberOfBallasts", true).Single()).Value = 3;
				((Button)frm.Controls.Find("button_OK", true).Single()).PerformClick();
			});
			TreeButton("Button_ItemAdd").PerformClick();
			Settle();
			Assert.True(fits);
			Assert.EndsWith("(3)", Node(DataType.Ballasts).Text);
			List<Unit> ballasts = Common.Global.data.Cfg.UnitList.Units.Where(u => u.IsBallast()).ToList();
			Assert.Equal(3, ballasts.Select(u => u.Name).Distinct().Count());
			Assert.All(ballasts, u => Assert.Equal(Node(DataType.Ballasts), Node(u).Parent));

			Click(Node(DataType.Couplers));
			WhenShown<frmUnitAdd>(frm =>
			{
				ComboBox devices = (ComboBox)frm.Controls.Find("comboBox_units", true).Single();
				devices.SelectedIndex = devices.Items.Cast<BoxData>().ToList().FindIndex(b => b.Name == Resource.GetString("IDS_SensorCoupler"));
				((Button)frm.Controls.Find("button_OK", true).Single()).PerformClick();
			});
			TreeButton("Button_ItemAdd").PerformClick();
			Settle();
			Assert.EndsWith("(2)", Node(DataType.Couplers).Text);
			Assert.Equal(new[] { DataType.PirSensor, DataType.BrightnessSensor }, Common.Global.data.Cfg.UnitList.Units.Where(u => u.IsCoupler()).Select(u => u.type).ToArray());
		}

		// a name typed into the add dialog stays when the count is raised afterwards
		[Fact]
		public void TypedBallastNameStaysWhenTheCountChanges()
		{
			Click(Node(DataType.Ballasts));
			WhenShown<frmUnitAdd>(frm =>
			{
				All<Common.Controls.AddUnitControl>(frm).First(c => c.Visible).NameControl = "Desk lamp";
				((NumericUpDown)frm.Controls.Find("numericUpDown_NumberOfBallasts", true).Single()).Value = 2;
				((Button)frm.Controls.Find("button_OK", true).Single()).PerformClick();
			});
			TreeButton("Button_ItemAdd").PerformClick();
			Settle();
			List<string> names = Common.Global.data.Cfg.UnitList.Units.Where(u => u.IsBallast()).Select(u => u.Name).ToList();
			Assert.Equal(2, names.Distinct().Count());
			Assert.Contains("Desk lamp", names);
		}

		// Delete on a unit (confirmed) removes it from the tree and from its group
		[Fact]
		public void DeleteBallastFromTreeAndGroup()
		{
			Room room = Common.Global.data.RoomAdd("Office", null, true);
			Unit lamp1 = AddUnit(DataType.Ballast, "Lamp 1", 0, 0);
			Unit lamp2 = AddUnit(DataType.Ballast, "Lamp 2", 0, 1);
			Group group = Common.Global.data.GroupAdd2Room("", room, Modes.None, lamp1, true);
			Common.Global.data.BallastAdd2Group(lamp2, group, true);
			Settle();
			Click(Node(lamp1));
			AnswerYes();
			TreeButton("Button_ItemDelete").PerformClick();
			Settle();

			Assert.Null(Node(lamp1));
			Assert.EndsWith("(1)", Node(DataType.Ballasts).Text);
			Assert.Equal(new[] { lamp2 }, group.Ballasts);
			Assert.DoesNotContain(room.Units, ru => ru.unit == lamp1);
		}
	
		// units dragged from the tree onto the graph make a group and a function; a line connects them; all of it is saved
		[Fact]
		public void GraphGroupAndFunctionByDragDropAndConnect()
		{
			Room room = Common.Global.data.RoomAdd("Office", null, true);
			Unit lamp1 = AddUnit(DataType.Ballast, "Lamp 1", 0, 0);
			Unit lamp2 = AddUnit(DataType.Ballast, "Lamp 2", 0, 1);
			Unit button = AddUnit(DataType.PushButton, "Button", 0, 10);
			Settle();
			Click(Node(room));
			BoxControlPanel graph = Find<BoxControlPanel>(Panel<PanelGraph>());
			System.Drawing.Point empty = graph.PointToScreen(new System.Drawing.Point(graph.Width - 20, graph.Height - 20));
			Common.Global.DataInfo both = new Common.Global.DataInfo();
			both.TypeInfo = DataType.Units;
			both.Data1 = new List<Unit> { lamp1, lamp2 };
			foreach (Common.Global.DataInfo dragged in new Common.Global.DataInfo[] { both, ((TreeInfo)Node(button).Tag).di })
			{
				typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(graph,
					new object[] { new DragEventArgs(new DataObject(dragged), 0, empty.X, empty.Y, DragDropEffects.Move, DragDropEffects.Move) });
				Settle();
			}

			Group group = Assert.Single(Common.Global.data.Cfg.GroupList);
			Assert.Equal(new[] { lamp1, lamp2 }, group.Ballasts);
			ActionMapping fn = Assert.Single(Common.Global.data.Cfg.AmList);
			Assert.True(fn.isCouplerUsed(button));
			Assert.Equal(2, graph.boxControlList.Count);

			BoxControl fnBox = graph.boxControlList.Single(b => ((Common.Global.DataInfo)b.Data.UserData).TypeInfo == DataType.ActionMapping);
			BoxControl groupBox = graph.boxControlList.Single(b => b != fnBox);
			System.Drawing.Point from = Center(fnBox), to = Center(groupBox);
			Mouse(graph, "Down", from);
			Mouse(graph, "Move", new System.Drawing.Point(from.X + 40, from.Y));
			Mouse(graph, "Move", to);
			Mouse(graph, "Up", to);
			Settle();
			Assert.Contains(fn.Groups, g => g.grp == group);
			int x = group.posX, y = group.posY;

			// the function's Properties: Short Press opened shows step "Action 02" with its own Action row; a section reads "Double press"
			Mouse(graph, "Down", from);
			Mouse(graph, "Up", from);
			Settle();
			BSE.Windows.Forms.XPanderPanel shortPress = All<BSE.Windows.Forms.XPanderPanel>(Panel<PanelProperty2>()).First(p => p.Text == "Short Press");
			Mouse(shortPress, "Down", new System.Drawing.Point(5, 5));
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(shortPress, new object[] { EventArgs.Empty });
			Settle();
			GridItem root = Find<PropertyGridEx.PropertyGridEx>(shortPress).SelectedGridItem;
			while (root.Parent != null) root = root.Parent;
			GridItem step2 = Assert.Single(root.GridItems.Cast<GridItem>(), c => c.Label == "Action 02");
			Assert.Contains(step2.GridItems.Cast<GridItem>(), r => r.Label.Trim() == "Action" && r.PropertyDescriptor.Category == "Action 02");
			Assert.Contains(All<BSE.Windows.Forms.XPanderPanel>(Panel<PanelProperty2>()), p => p.Text == "Double press");

			SaveAndReopen();
			group = Assert.Single(Common.Global.data.Cfg.GroupList);
			Assert.Equal(new[] { "Lamp 1", "Lamp 2" }, group.Ballasts.Select(u => u.Name));
			Assert.Equal(new[] { x, y }, new[] { group.posX, group.posY });
			Assert.Contains(Assert.Single(Common.Global.data.Cfg.AmList).Groups, g => g.grp == group);
		}

		// a picture chosen in the room's properties is the background of the picture panel, with a marker per unit
		[Fact]
		public void RoomPictureWithMarkers()
		{
			Room room = Common.Global.data.RoomAdd("Office", null, true);
			Unit lamp = AddUnit(DataType.Ballast, "Lamp 1", 0, 0);
			Common.Global.data.GroupAdd2Room("", room, Modes.None, lamp, true);
			string png = Path.Combine(folder, "plan.png");
			using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(40, 30))
			{
				bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
			}
			Settle();
			Click(Node(room));
			SetProperty("Picture", png);

			Assert.Equal(png, room.picture);
			// the picture panel reads the picture when the room is selected in the tree
			Click(Node(room));
			BoxControlPanel picture = Find<BoxControlPanel>(Panel<PanelPicture>());
			Assert.Equal(png, picture.BackImageFile);
			BoxControl marker = Assert.Single(picture.boxControlList);

			Common.Global.data.Changed = false;
			RoomUnit placed = room.Units.Single(ru => ru.unit == lamp);
			System.Drawing.RectangleF before = placed.pos;
			picture.Size = new System.Drawing.Size(400, 300);
			picture.RedrawPanel();
			int mx = 0, my = 0;
			picture.GetPos(marker, ref mx, ref my);
			System.Drawing.Point start = new System.Drawing.Point(mx + 3, my + 3);
			Mouse(picture, "Down", start);
			Mouse(picture, "Move", new System.Drawing.Point(start.X + 30, start.Y + 10));
			Mouse(picture, "Move", new System.Drawing.Point(start.X + 60, start.Y + 20));
			Mouse(picture, "Up", new System.Drawing.Point(start.X + 60, start.Y + 20));
			Settle();
			Assert.True(placed.pos.X > before.X && placed.pos.Y > before.Y);
			Assert.True(Common.Global.data.Changed);
		}

		// a ballast renamed and its maximum level set in the Properties panel: the tree and the saved file follow
		[Fact]
		public void RenameBallastAndSetLevelInProperties()
		{
			Unit lamp = AddUnit(DataType.Ballast, "Lamp 1", 0, 0);
			Settle();
			Common.Global.data.Changed = false;
			Click(Node(lamp));

			SetProperty("Name", "Desk lamp");
			Assert.Equal("Desk lamp", lamp.Name);
			Assert.Equal("Desk lamp", Node(lamp).Text);
			Assert.True(Common.Global.data.Changed);

			SetProperty("LevelMax", 200.0);
			Assert.Equal(200, lamp.maxLevel);

			SaveAndReopen();
			Unit read = Assert.Single(Common.Global.data.Cfg.UnitList.Units);
			Assert.Equal("Desk lamp", read.Name);
			Assert.Equal(200, read.maxLevel);
		}

		// a scene added in the scene panel for a function gets the level set for its ballast, and keeps it in the file
		[Fact]
		public void SceneAddedAndLevelSet()
		{
			Unit lamp;
			SceneControl scenes = ScenePanelOfAFunction(out lamp);
			Assert.True(MenuButton(scenes, "Handler_Scene_Add").Enabled);
			SliderEdit brightness = Find<SliderEdit>(scenes);
			Assert.True(scenes.RectangleToClient(brightness.RectangleToScreen(brightness.ClientRectangle)).Bottom <= scenes.ClientSize.Height);
			Slider slider = Find<Slider>(brightness);
			Assert.True(slider.Height > slider.Width); // the vertical slider has room for its thumb

			MenuButton(scenes, "Handler_Scene_Add").PerformClick();
			Settle();
			SceneInRoom scene = Assert.Single(Common.Global.data.Cfg.SirList);
			Assert.Same(scene, scenes.ControlData.currentScene);
			SceneEntryValue value = scenes.ControlData.GetSceneByTag(scene).sceneValues.Values.Single();
			value.level = 50;
			value.ballast.ballastChangedValues = BallastEntry.valueType.level;
			typeof(SceneControl).GetMethod("ChangedSelectedUnitsValue", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(scenes, null);
			Settle();
			Assert.Equal(50, scene.levels[lamp].level);

			SaveAndReopen();
			Assert.Equal(50, Assert.Single(Common.Global.data.Cfg.SirList).levels.Values.Single().level);
		}

		// a room with a ballast in a group of a push-button function; the room is selected in the tree and the
		// function chosen in the scene panel's own combo (after "none")
		SceneControl ScenePanelOfAFunction(out Unit lamp)
		{
			Room room = Common.Global.data.RoomAdd("Office", null, true);
			lamp = AddUnit(DataType.Ballast, "Lamp 1", 0, 0);
			Group group = Common.Global.data.GroupAdd2Room("", room, Modes.None, lamp, true);
			ActionMapping fn = null;
			Common.Global.data.CouplerAdd2Room(ref fn, AddUnit(DataType.PushButton, "Button", 0, 10), room, true);
			fn.AddGroup(group, true);
			Settle();
			Click(Node(room));
			SceneControl scenes = Find<SceneControl>(Panel<PanelScene>());
			((ComboBox)scenes.Controls.Find("comboBox_Function", true).Single()).SelectedIndex = 1;
			Settle();
			return scenes;
		}

		// a level typed into the scene panel's number box goes to the selected ballast, also when the panel has
		// just shown that ballast's level again (without event) and so left the number box as it was
		[Fact]
		public void SceneLevelTypedInTheNumberBox()
		{
			Unit lamp;
			SceneControl scenes = ScenePanelOfAFunction(out lamp);
			MenuButton(scenes, "Handler_Scene_Add").PerformClick();
			Settle();
			SceneInRoom scene = Assert.Single(Common.Global.data.Cfg.SirList);

			// the ballast picked in the scene's tree, twice: the second time the sliders get the level they already show
			TreeViewEx tree = Find<TreeViewEx>(scenes);
			TreeNode tn = tree.Nodes.Cast<TreeNode>().Single(n => n.Tag is SceneEntryValue);
			for (int i = 0; i < 2; i++)
			{
				System.Drawing.Point p = new System.Drawing.Point(tn.Bounds.X + 5, tn.Bounds.Y + tn.Bounds.Height / 2);
				foreach (string what in new string[] { "Down", "Up" })
				{
					typeof(Control).GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance)
						.Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
				}
				Settle();
			}
			Assert.Equal(new[] { tn }, tree.SelectedNodes);

			SliderEdit brightness = Find<SliderEdit>(scenes);
			NumericUpDown box = Find<NumericUpDown>(brightness);
			double typed = (double)box.Value == 70 ? 30 : 70;
			box.Value = (decimal)typed;
			Settle();
			Assert.Equal(typed, brightness.Value);
			Assert.Equal(typed, scene.levels[lamp].level);
		}

		// File > Open of a file that isn't a project, or has the project's crypt header but can't be read:
		// the "file read" error once and the empty project on screen
		[Fact]
		public void OpeningAFileThatIsNotAProject()
		{
			byte[] random = Enumerable.Range(0, 500).Select(i => (byte)(i * 37 + 11)).ToArray();
			byte[] header = (byte[])typeof(Common.XmlWriter).GetField("CryptHeader", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			foreach (byte[] bytes in new[] { random, header.Concat(random).ToArray() })
			{
				Room room = Common.Global.data.RoomAdd("Office", null, true);
				Settle();
				string file = Path.Combine(folder, "random" + bytes.Length + ".osrdpc");
				File.WriteAllBytes(file, bytes);
				// as the menu's open handler calls it once the file is chosen
				typeof(frmMain).GetMethod("OpenFile", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string), typeof(Configuration.ConfigType) }, null)
					.Invoke(main, new object[] { file, Configuration.ConfigType.Professional_v1 });
				Settle();

				Assert.Single(ProtocolCenter.protocolContainer.OfType<ProtocolItem>(), p => p.protocolType == Common.Interfaces.LogbookTypes.RaiseCategory.ERROR
					&& p.text == Resource.GetString("IDS_E_FileRead") && p.textAdditional == file);
				Assert.Null(Node(room));
				Assert.EndsWith("(0)", Node(DataType.Rooms).Text);
			}
		}

		// Developer: Open in the XML panel shows the XML tree of a project file
		[Fact]
		public void XmlPanelShowsTheProjectFile()
		{
			Common.Global.data.RoomAdd("Office", null, true);
			string file = SaveAndReopen();
			XMLControl xml = (XMLControl)main.Controls.Find("XMLControl1", true).Single();
			WhenShown<Form>(f => f.GetType().Name == "DialogForm", dlg =>
			{
				All<ComboBox>(dlg).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
				dlg.AcceptButton.PerformClick();
			});
			All<ToolStrip>(xml).Single().Items["toolStripButton_Open"].PerformClick();
			Assert.StartsWith("Config ", Find<TreeView>(xml).Nodes[0].Text);
		}

		// the resource panel counts the ballasts per port (Used) and what is left (Available)
		[Fact]
		public void ResourceUsagePerPort()
		{
			for (int i = 0; i < 3; i++)
			{
				AddUnit(DataType.Ballast, "Lamp " + i, 0, i);
			}
			Settle();
			PanelDaliStatusResource panel = Panel<PanelDaliStatusResource>();
			ComboBox combo = Find<ComboBox>(panel);
			DataGridView grid = Find<DataGridView>(panel);
			MethodInfo committed = typeof(PanelDaliStatusResource).GetMethod("comboBox_SelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance);

			combo.SelectedIndex = 0;
			committed.Invoke(panel, new object[] { combo, EventArgs.Empty });
			Settle();
			Assert.Equal("3", grid.Rows[0].Cells[1].Value.ToString());
			Assert.Equal("3", grid.Rows[0].Cells[5].Value.ToString());
			Assert.Equal("0", grid.Rows[0].Cells[2].Value.ToString());

			combo.SelectedIndex = 1;
			committed.Invoke(panel, new object[] { combo, EventArgs.Empty });
			Settle();
			Assert.Equal((Const.Address_Max + 1 - 3).ToString(), grid.Rows[0].Cells[1].Value.ToString());
		}

		// Create in the report panel lists the project's ballasts; Save writes that report
		[Fact]
		public void ReportCreatedAndSaved()
		{
			Room room = Common.Global.data.RoomAdd("Office", null, true);
			Common.Global.data.GroupAdd2Room("", room, Modes.None, AddUnit(DataType.Ballast, "Lamp 1", 0, 0), true);
			Common.Global.data.GroupAdd2Room("", room, Modes.None, AddUnit(DataType.Ballast, "Lamp 2", 0, 1), true);
			Settle();
			NewLib.Controls.ReportHTMLControl report = Find<NewLib.Controls.ReportHTMLControl>(Panel<Panel_ReportHtml>());
			MenuButton(report, "Handler_Create").PerformClick();
			Settle();
			Assert.True(MenuButton(report, "Handler_Save").Enabled);

			// Save, the file dialog answered with its proposed name in the test folder
			report.DirectoryReport = folder;
			WhenShown<Form>(f => f.GetType().Name == "DialogForm", dialog => dialog.AcceptButton.PerformClick());
			MenuButton(report, "Handler_Save").PerformClick();
			Settle();
			string html = File.ReadAllText(Assert.Single(Directory.GetFiles(folder, "*.Html")));
			Assert.Contains("Lamp 1", html);
			Assert.Contains("Lamp 2", html);
			Assert.Contains("Office", html);
		}

		// clearing the DALI assignment is a dev feature: hidden as shipped; the button's chain unassigns all units
		[Fact]
		public void ClearAssignmentHiddenAsShipped()
		{
			ToolStrip top = (ToolStrip)main.Controls.Find("toolsMainTop", true).Single();
			Assert.False(top.Items["toolStripButton_ClearAssignment"].Visible);
			Assert.Equal(0, (int)(Common.Global.data.devFeatures & Common.Global.data.Features.AddressRemoveConfig));
		}
	}
}
