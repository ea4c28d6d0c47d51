using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Common.Controls;
using Xunit;

namespace DaliProfessional.Tests
{
	public class ControlsTests
	{
		// The panel's mouse handlers are wired to its MouseDown/Move/Up events; raise them as Windows would.
		private static void Mouse(Control control, string what, MouseButtons button, Point p)
		{
			typeof(Control).GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(control, new object[] { new MouseEventArgs(button, 1, p.X, p.Y, 0) });
		}

		private static Point Center(BoxControl box)
		{
			RectangleF rc = box.PathAll.GetBounds();
			return new Point((int)(rc.X + rc.Width / 2), (int)(rc.Y + 8));
		}

		private static BoxControl GroupBox(string title, object ballast)
		{
			BoxControl box = new BoxControl(BoxControl.BoxType.Expander);
			box.Title = title;
			box.SelectionMode = BoxControl.BoxSelectionMode.WholeBox;
			int cat = box.AddCategory("Ballasts", new object());
			box.AddCategoryItem(cat, "Ballast 1", string.Empty, ballast, null);
			box.StateCurrent = BoxControl.States.Expanded;
			return box;
		}

		// the graph editor (grid, connect from inside a box, as PanelGraph sets it up)
		[Fact]
		public void GraphBoxesAreHitAndConnectedByMouse()
		{
			using (BoxControlPanel panel = new BoxControlPanel())
			{
				panel.Size = new Size(800, 600);
				panel.posType = BoxControlPanel.PositionType.Grid;
				panel.DragBetweenBoxes = false;
				panel.MoveFromInsideBox = false;
				panel.ConnectFromInsideBox = true;
				List<string> asked = new List<string>();
				panel.delegateConnectRequest = (b1, d1, b2, d2) => BoxControlPanel.ConnectionResult.Accepted;
				panel.delegateBoxGuiConnectionFinalRequest = (b1, d1, b2, d2) => { asked.Add(b1.Title + "->" + b2.Title); return true; };

				object ballast = new object();
				BoxControl function = GroupBox("Function", new object());
				BoxControl group = GroupBox("Group", ballast);
				panel.BoxAdd2Panel(function, 0, 0);
				panel.BoxAdd2Panel(group, 1, 0);
				panel.RedrawPanel();

				// hit tests: the box under a point, the item row under a point, the box holding a user object
				Point pFunction = Center(function);
				Point pGroup = Center(group);
				Assert.Same(function, panel.findBox(pFunction, null));
				Assert.Same(group, panel.findBox(pGroup, null));
				Assert.Null(panel.findBox(new Point(2, 2), null));
				Assert.Same(group, panel.findBox(ballast));
				RectangleF rcGroup = group.PathAll.GetBounds();
				BoxControlDataBase item = group.GetData(new Point((int)(rcGroup.X + 20), (int)(rcGroup.Bottom - 12)));
				Assert.Same(ballast, item.UserData);
				Assert.Equal(BoxControl.BoxDataType.Item, item.DataType);

				// a minimized box hides its items
				group.StateCurrent = BoxControl.States.Minimized;
				panel.RedrawPanel();
				Assert.Null(panel.findBox(ballast));
				Assert.True(group.PathAll.GetBounds().Height < rcGroup.Height);
				pGroup = Center(group);

				// drag a line from the function box onto the group box
				Mouse(panel, "Down", MouseButtons.Left, pFunction);
				Mouse(panel, "Move", MouseButtons.Left, new Point(pFunction.X + 40, pFunction.Y));
				Mouse(panel, "Move", MouseButtons.Left, pGroup);
				Mouse(panel, "Up", MouseButtons.Left, pGroup);

				Assert.Equal(new[] { "Function->Group" }, asked);
				Assert.True(panel.hasConnectionUserData(null));
				Assert.Empty(panel.drawReversibleLineList);

				// released on empty space: no connection is asked for
				panel.ConnectionClearAll();
				Mouse(panel, "Down", MouseButtons.Left, pFunction);
				Mouse(panel, "Move", MouseButtons.Left, new Point(790, 590));
				Mouse(panel, "Up", MouseButtons.Left, new Point(790, 590));
				Assert.Single(asked);
				Assert.False(panel.hasConnectionUserData(null));
			}
		}

		// room picture markers are moved by mouse and the new place is reported (PanelPicture)
		[Fact]
		public void MarkerIsMovedByMouseAndReported()
		{
			using (BoxControlPanel panel = new BoxControlPanel())
			{
				panel.Size = new Size(800, 600);
				panel.posType = BoxControlPanel.PositionType.RelativePosManaged;
				panel.DragBetweenBoxes = false;
				panel.ConnectFromInsideBox = false;
				panel.MoveFromInsideBox = true;
				List<BoxControl> moved = new List<BoxControl>();
				panel.delegateBoxPositionChanged = b => moved.Add(b);

				BoxControl led = new BoxControl(BoxControl.BoxType.Led);
				led.Title = "PIR";
				led.Data.LedStyle = BoxControl.LedStyle.Circular;
				panel.BoxAdd2Panel(led, 0.25, 0.5, -1, -1);
				panel.RedrawPanel();
				moved.Clear();

				int x = 0, y = 0;
				panel.GetPos(led, ref x, ref y);
				Assert.Equal(new Point(200, 300), new Point(x, y));

				Point start = new Point(x + 3, y + 3);
				Mouse(panel, "Down", MouseButtons.Left, start);
				Mouse(panel, "Move", MouseButtons.Left, new Point(start.X + 50, start.Y + 10));
				Mouse(panel, "Move", MouseButtons.Left, new Point(start.X + 100, start.Y + 20));
				Mouse(panel, "Up", MouseButtons.Left, new Point(start.X + 100, start.Y + 20));

				panel.GetPos(led, ref x, ref y);
				Assert.Equal(new Point(300, 320), new Point(x, y));
				Assert.Equal(new[] { led }, moved);
				double rx = 0, ry = 0, rw = 0, rh = 0;
				panel.GetPosRel(led, ref rx, ref ry, ref rw, ref rh);
				Assert.Equal(300.0 / 800, rx, 6);
				Assert.Equal(320.0 / 600, ry, 6);

				// a refused place leaves the marker where it was
				panel.delegatePositionRequest = (b, d, px, py) => false;
				start = new Point(x + 3, y + 3);
				Mouse(panel, "Down", MouseButtons.Left, start);
				Mouse(panel, "Move", MouseButtons.Left, new Point(start.X + 60, start.Y));
				Mouse(panel, "Up", MouseButtons.Left, new Point(start.X + 60, start.Y));
				panel.GetPos(led, ref x, ref y);
				Assert.Equal(new Point(300, 320), new Point(x, y));
				Assert.Single(moved);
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

		// a level typed into the property grid goes through the check; a rejected one is not set and the row shows the old value
		[Fact]
		public void PropertyRowRejectsInvalidLevel()
		{
			using (PropertyControl control = new PropertyControl())
			{
				List<string> set = new List<string>();
				control.delegateGetExpanderData = (data, exp) => { exp.Type = "Ballast"; exp.AddEntry("General", "General", null); };
				control.delegateGetGridData = (list, exp, entry) =>
				{
					PropertyGridData row = new PropertyGridData();
					row.Id = "MaxLevel"; row.Text = "Max level"; row.Category = "Levels";
					row.Editor = PropertyGridData.EditorType.Level;
					row.Val = 200.0; row.ValMin = 0.0; row.ValMax = 254.0; row.Steps = 254; row.Decimals = 0;
					list.Add(row);
				};
				control.delegateCheckDataEntry = (PropertyGridData row, ref string value, ref string error) =>
				{
					double v;
					bool ok = double.TryParse(value, out v) && v >= 0 && v <= 254;
					if (!ok) error = "out of range";
					return ok;
				};
				control.delegateSetDataEntry = (PropertyGridData row, string value, ref string error) => { set.Add(value); return true; };
				control.InitProperty();

				PropertyGridEx.PropertyGridEx grid = Find<PropertyGridEx.PropertyGridEx>(control);
				Assert.Single(grid.Item);
				PropertyDescriptor pd = ((ICustomTypeDescriptor)grid.SelectedObject).GetProperties()[0];
				Assert.Equal("Max level", pd.DisplayName);
				Assert.Equal("Levels", pd.Category);
				Assert.NotNull(pd.Attributes[typeof(PropertyGridEx.UILevelEditor.LevelAttribute)]);
				MethodInfo changed = typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.NonPublic | BindingFlags.Instance);

				// rejected: the row goes back to the old value, nothing is set
				pd.SetValue(grid.SelectedObject, 300.0);
				changed.Invoke(grid, new object[] { new PropertyValueChangedEventArgs(new Row(pd), 200.0) });
				Assert.Equal(200.0, pd.GetValue(grid.SelectedObject));
				Assert.Empty(set);

				// accepted: the value is set
				pd = ((ICustomTypeDescriptor)grid.SelectedObject).GetProperties()[0];
				pd.SetValue(grid.SelectedObject, 120.0);
				changed.Invoke(grid, new object[] { new PropertyValueChangedEventArgs(new Row(pd), 200.0) });
				Assert.Equal(new[] { "120" }, set);
			}
		}

		// the grid's drop-down as Mono's: a window the size the editor's form has when handed over, showing that form
		private class DropDown : ITypeDescriptorContext, IWindowsFormsEditorService
		{
			public bool shown;
			public Action<Control> choose = form => { };
			public int Days { get; set; }
			public void DropDownControl(Control form)
			{
				Size size = form.Size;
				using (Form holder = new Form())
				{
					holder.Controls.Add(form);
					holder.Show();
					shown = form.Visible && form.Controls.Cast<Control>().All(c => c.Right <= size.Width && c.Bottom <= size.Height);
					choose(form);
				}
			}
			public void CloseDropDown() { }
			public DialogResult ShowDialog(Form dialog) { return DialogResult.Cancel; }
			public object GetService(Type serviceType) { return this; }
			public IContainer Container { get { return null; } }
			public object Instance { get { return this; } }
			public PropertyDescriptor PropertyDescriptor { get { return TypeDescriptor.GetProperties(this)["Days"]; } }
			public void OnComponentChanged() { }
			public bool OnComponentChanging() { return true; }
		}

		// the level, start time and weekday editors of the Properties grid open showing all their controls; the wait time editor gives back the chosen value
		[Fact]
		public void PropertyEditorsShowTheirControls()
		{
			foreach (System.Drawing.Design.UITypeEditor editor in new System.Drawing.Design.UITypeEditor[] { new PropertyGridEx.UILevelEditor(), new PropertyGridEx.UIStartTimeEditor(), new PropertyGridEx.UIWeekDayEditor() })
			{
				DropDown dropDown = new DropDown();
				editor.EditValue(dropDown, dropDown, editor is PropertyGridEx.UIStartTimeEditor ? (object)DateTime.Today : 100.0);
				Assert.True(dropDown.shown, editor.GetType().Name);
			}

			// the wait time chosen in its drop-down comes back, after OK, as the Double the function's row holds
			DropDown wait = new DropDown { choose = form => { ((NumericUpDown)form.Controls["numericUpDown_Seconds"]).Value = 7; ((Button)form.Controls["button_OK"]).PerformClick(); } };
			Assert.Equal(67.0, Assert.IsType<double>(new PropertyGridEx.UIWaitTimeEditor().EditValue(wait, wait, 100.0)));
		}

		// a byte field showing "Ports!" (the ports answered differently) keeps it when the user enters and leaves it without typing
		[Fact]
		public void ByteFieldShowingPortsKeepsItWhenLeftWithoutTyping()
		{
			using (Form form = new Form())
			{
				ByteControl field = new ByteControl();
				form.Controls.Add(field);
				form.Show();
				field.Wert = 100;
				field.MultiPort();
				TextBox text = (TextBox)field.Controls.Find("text", true).Single();
				Assert.Equal("Ports!", text.Text);

				typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(text, new object[] { EventArgs.Empty });

				Assert.Equal("Ports!", text.Text);
				Assert.Equal(100, field.WertIntern);
			}
		}
	}
}