/*
 * A docked tool window shows the units of one room as boxes over that room's picture, and writes
 * any box moves back into the room's configuration. Events from the global data object arrive in
 * ProcessEvent, which moves them onto the UI thread and sends them to handlers. Those handlers
 * either retitle the panel, select a box, or rebuild every box from the room's RoomUnit list. Each
 * rebuild then links ballast boxes to coupler boxes using the action mappings. The currentRoom
 * field is set on each rebuild and read by SavePosition, AddConnectorsLines and the rename
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Professional;
using Common;
using Common.Controls;
using DataInfo = Common.Global.DataInfo;

namespace DaliProfessional_Common.Panels
{
	public class PanelPicture : WeifenLuo.WinFormsUI.Docking.ToolWindow
	{
		private System.ComponentModel.IContainer components = null;
		private Panel panelPicture1;
		/// <summary>
		/// Null until the first rebuild. It is the room whose RoomUnit entries receive saved
		/// positions and whose action mappings supply connectors, and it is compared by reference.
		/// </summary>
		private Professional.Room currentRoom = null;
		private Common.Controls.BoxControlPanel boxControlPanel1;
		private System.Windows.Forms.ToolStrip toolStrip_Picture;

		public PanelPicture()
		{
			try
			{
				InitializeComponent();

				// The global event may be raised from another thread, which is why ProcessEvent
				// checks InvokeRequired before calling a handler.
				Common.Global.data.EventMsg += new EventHandler(ProcessEvent);
				boxControlPanel1.ControlMenu.UseToolBar(toolStrip_Picture);


				// These settings run after InitializeComponent, so they override the designer's
				// values. For example, DragBetweenBoxes ends up false here even though the
				// designer sets it to true. Relative positions from GetPosRel are what get stored
				// in RoomUnit.pos and passed back to BoxAdd2Panel.
				boxControlPanel1.posType = BoxControlPanel.PositionType.RelativePosManaged;
				boxControlPanel1.DragBetweenBoxes = false;
				boxControlPanel1.ConnectFromInsideBox = false;
				boxControlPanel1.MoveFromInsideBox = true;
				boxControlPanel1.ConnectorDisplay = BoxControlPanel.BoxConnectorDisplay.SelectedOnly;
				boxControlPanel1.ConnectorOnTop = false;
				boxControlPanel1.delegateBoxSelected = new BoxControlPanel.BoxSelected(BoxSelected);
				boxControlPanel1.delegateBoxToolTip = new BoxControlPanel.BoxToolTip(BoxToolTip);
				boxControlPanel1.delegateBoxPositionChanged = new BoxControlPanel.BoxPositionChanged(BoxPositionChanged);

			}
			catch { }
		}


		/// <summary>
		/// Removes the boxes and clears the title, but leaves currentRoom and the background image
		/// as they were.
		/// </summary>
		public override void ClearLayout()
		{
			try
			{
				boxControlPanel1.BoxClearAll();
				SetRoomName(null);
				this.Invalidate();
			}
			catch { }
		}

		/// <summary>
		/// The panel calls this after a box is moved or resized; a null sender is ignored.
		/// </summary>
		private void BoxPositionChanged(BoxControl sender)
		{
			try
			{
				if (sender != null)
				{
					SavePosition(sender);
				}
			}
			catch { }
		}
		/// <summary>
		/// Saves only boxes whose UserData is a DataInfo, as AddUnitBox sets it. Boxes holding a
		/// plain string, as from AddTextBox, are skipped. The RoomUnit is looked up by unit within
		/// currentRoom.
		/// </summary>
		private void SavePosition(BoxControl parBox)
		{
			try
			{
				double x = 0, y = 0, width = 0, heigth = 0;
				bool bModified = false;
				Modes modeBox = (parBox.StateCurrent == BoxControl.States.Expanded) ? Modes.Extended : Modes.Standard;

				// Position abfragen...
				boxControlPanel1.GetPosRel(parBox, ref x, ref y, ref width, ref heigth);

				// Position in der Liste der Boxen auf dieser Page speichern...
				DataInfo di = parBox.Data.UserData as DataInfo;
				if (di != null)
				{
					RoomUnit entry = Common.Global.data.Cfg.roomUnitGet(di.Unit, this.currentRoom);
					if (entry != null)
					{
						entry.pos.Height = (float)heigth;
						entry.pos.Width = (float)width;
						entry.pos.X = (float)x;
						entry.pos.Y = (float)y;
						bModified = true;
					}
				}

				// DocumentChanged is raised only when a RoomUnit was actually updated, so a box
				// with no matching entry changes nothing.
				if (bModified)
				{
					Common.Global.data.AddEventMsg(DataInfo.Events.DocumentChanged, true);
				}
			}
			catch { }
		}
		/// <summary>
		/// Builds a new DataInfo instead of forwarding the box's own. The box's UserData may be
		/// either a DataInfo or a bare Unit. If there is no unit, or the selection was cleared, no
		/// Selected event is sent.
		/// </summary>
		private void BoxSelected(BoxControl sender, BoxControlSelectionInfo parSelectionInfo)
		{
			try
			{
				if (parSelectionInfo.boxData != null)
				{
					DataInfo di = new DataInfo();
					DataInfo diBox = parSelectionInfo.boxData.UserData as DataInfo;
					di.Unit = (diBox != null) ? diBox.Unit : parSelectionInfo.boxData.UserData as Unit;
					if (di.Unit != null)
					{
						di.TypeInfo = di.Unit.type;
						Common.Global.data.AddEventMsg(di, DataInfo.Events.Selected);
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Only DataInfo senders with the event types below are handled; any other sender or event
		/// type is ignored. Invoke is synchronous, so whoever raised the event waits until the UI
		/// thread has finished the handler.
		/// </summary>
		private void ProcessEvent(object sender, EventArgs e)
		{
			try
			{
				DataInfo.DataInfoInvokeHandler myInvoke = null;
				if ((sender != null) && (sender.GetType() == typeof(DataInfo)))
				{
					DataInfo diPar = (DataInfo)sender;

					switch (diPar.EventType)
					{
						case DataInfo.Events.TreeSelected:
							myInvoke = new DataInfo.DataInfoInvokeHandler(ProcessEvent_TreeSelected);
							break;

						// All three events rebuild the whole layout from the event's room.
						case DataInfo.Events.AssigmentChanged:
						case DataInfo.Events.Added:
						case DataInfo.Events.Removed:
							myInvoke = new DataInfo.DataInfoInvokeHandler(ProcessEvent_Added);
							break;

						case DataInfo.Events.NameChanged:
							myInvoke = new DataInfo.DataInfoInvokeHandler(ProcessEvent_RoomNameChanged);
							break;
					}

					if (myInvoke != null)
					{
						if (this.InvokeRequired)
						{
							DataInfo.DataInfoInvokeHandler di = new DataInfo.DataInfoInvokeHandler(myInvoke);
							this.Invoke(di, new object[] { diPar, e });
						}
						else
						{
							myInvoke(diPar, e);
						}
					}
				}
			}
			catch { }
		}



		/// <summary>
		/// Renames of other rooms, or of anything that is not a room, leave the title alone.
		/// </summary>
		private void ProcessEvent_RoomNameChanged(DataInfo diPar, EventArgs e)
		{
			try
			{
				if ((diPar.TypeInfo == DataType.Room) && (this.currentRoom == diPar.Room))
				{
					SetRoomName(this.currentRoom);
				}
			}
			catch { }
		}
		/// <summary>
		/// The title has the form "&lt;resource text&gt; (&lt;room name&gt;)", and a null room
		/// gives an empty title.
		/// </summary>
		private void SetRoomName(Room parRoom)
		{
			try
			{
				string strName = string.Empty;
				if (parRoom != null)
				{
					strName = Resource.GetString("IDS_Room") + " (" + parRoom.Name + ")";
				}
				boxControlPanel1.Title = strName;
			}
			catch { }
		}

		private void ProcessEvent_TreeSelected(DataInfo diPar, EventArgs e)
		{
			try
			{
				switch (diPar.TypeInfo)
				{
					// Selecting the rooms node clears the view only when no rooms exist at all;
					// otherwise the current layout stays.
					case DataType.Rooms:
						if (Common.Global.data.Cfg.RoomList.Count == 0)
						{
							boxControlPanel1.BackImageFile = null;
							ProcessEvent_RoomRefresh(diPar, e);
						}
						break;
					case DataType.Room:
						// The background comes from the global current room, while the boxes come
						// from diPar.Room in the refresh.
						boxControlPanel1.BackImageFile = Common.Global.data.currentRoom.picture;
						ProcessEvent_RoomRefresh(diPar, e);
						break;
					default:
						// For a unit node the matching box is located and selected, so a tree
						// selection is mirrored on the picture.
						if (Unit.IsUnit(diPar.TypeInfo))
						{
							BoxControl boxUnit = boxControlPanel1.findBox(diPar.Unit);
							boxControlPanel1.SelectBox(boxUnit);
						}
						break;
				}



			}
			catch { }
		}

		/// <summary>
		/// The event's room becomes the displayed room, so an add, remove or assignment change
		/// switches the view to that room.
		/// </summary>
		private void ProcessEvent_Added(DataInfo diPar, EventArgs e)
		{
			try
			{
				ClearLayout();
				ProcessEvent_RoomRefresh(diPar, e);
			}
			catch { }
		}

		private void ProcessEvent_RoomRefresh(DataInfo diPar, EventArgs e)
		{
			try
			{
				// The lock keeps the panel from redrawing once per box while the layout is
				// rebuilt; it is released at the end.
				boxControlPanel1.RedrawLock();
				boxControlPanel1.BoxClearAll();

				List<Group> groupList = new List<Group>();
				// currentRoom must be updated before AddConnectorsLines runs, because that method
				// filters action mappings by it.
				currentRoom = diPar.Room;
				SetRoomName(currentRoom);
				if (diPar.Room != null)
				{
					foreach (RoomUnit ru in diPar.Room.Units)
					{
                        if (ru.unit != null)
                        { 
                    	    AddUnitBox(ru.unit, ru.pos.X, ru.pos.Y, ru.pos.Width, ru.pos.Height);
                        }
                    }
				}

				// Connectors are added only after all boxes exist, because findBox must be able to
				// locate both ends.
				AddConnectorsLines();
				boxControlPanel1.RefreshMenuList();
				boxControlPanel1.RedrawUnLock();
			}
			catch { }
		}

		private void ProcessEvent_ClearPageLayout(DataInfo diPar, EventArgs e)
		{
			try
			{
				ClearLayout();
			}
			catch { }
		}

		/// <summary>
		/// The localized captions replace the designer's "Picture" text.
		/// </summary>
		private void PanelPicture_Load(object sender, EventArgs e)
		{
			try
			{
				this.TabText = Resource.GetString("IDS_Panel_Picture");
				this.Text = Resource.GetString("IDS_Panel_Picture");
				SetRoomName(null);
				boxControlPanel1.SelectBox(null);
			}
			catch { }
		}

		/// <summary>
		/// Both strings are cleared first, so a box without a unit shows an empty tooltip.
		/// Otherwise the title is the unit's name and the text is unit.Format().
		/// </summary>
		private void BoxToolTip(BoxControl sender, BoxControlDataBase parBoxData, ref string parTitle, ref string parText)
		{
			try
			{
				parTitle = string.Empty;
				parText = string.Empty;
				if (parBoxData != null)
				{
					DataInfo diBox = parBoxData.UserData as DataInfo;
					Unit unit = (diBox != null) ? diBox.Unit : parBoxData.UserData as Unit;
					if (unit != null)
					{
						parTitle = unit.Name;
						parText = unit.Format();
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// For each action mapping of the current room that has at least one ballast and at least
		/// one coupler, every ballast box is connected to every coupler box. For example, 2
		/// ballasts and 3 couplers give up to 6 connections. Units without a box are skipped, and
		/// with ConnectorDisplay set to SelectedOnly only the selected box's lines are drawn.
		/// </summary>
		private void AddConnectorsLines()
		{
			try
			{
				BoxControl ledMaster = null;
				BoxControl ledOn = null;
				SortedList<string, Unit> ballasts = null;
				List<Unit> others = null;

				foreach (ActionMapping am in Common.Global.data.Cfg.AmList)
				{
					// Ziel-ActionMapping muss für den gerade angezeigten Raum sein...
					if ((am.room != null) && (am.room == this.currentRoom))
					{
						ballasts = am.GetBallasts(Common.Global.data.Cfg);
						others = am.GetCouplers(Common.Global.data.Cfg, DataType.None);

						if ((ballasts.Count != 0) && (others.Count != 0))
						{
							foreach (KeyValuePair<string, Unit> kvp in ballasts)
							{
								ledMaster = boxControlPanel1.findBox(kvp.Value);
								if (ledMaster != null)
								{
									foreach (Unit unit in others)
									{
										ledOn = boxControlPanel1.findBox(unit);
										if (ledOn != null)
										{
											// LedOn an Ballast mit urspr gewählter ConnectPosition anhängen 
											boxControlPanel1.ConnectionSet(ledMaster, ledOn, null, null);
										}
									}
								}
							}
						}
					}
				}
			}
			catch { }
		}


		/// <summary>
		/// The category checks run in sequence, so a later match overwrites an earlier one. For
		/// example, a unit that is both a button and a PIR ends up red and circular. A unit
		/// matching no category gets no box.
		/// </summary>
		private void AddUnitBox(Unit parUnit, double parPosX, double parPosY, double parWidth, double parHeight)
		{
			try
			{
				SortedList<string, Unit> mBallasts = new SortedList<string, Unit>();

				if (parUnit != null)
				{
					bool bAdd = false;
					BoxControl lb = new BoxControl(BoxControl.BoxType.Led);
					lb.ShowExtension = false;
					lb.MoveConnectorPos = BoxControl.BoxConnectionPosition.Left;

					// Ballast-Color
					if (parUnit.IsBallast())
					{
						lb.Data.LedColor = System.Drawing.Color.Yellow;
						lb.Data.LedStyle = BoxControl.LedStyle.Rectangular;
						bAdd = true;
					}

					// Button-Color
					if (parUnit.IsButton())
					{
						lb.Data.LedColor = System.Drawing.Color.Green;
						lb.Data.LedStyle = BoxControl.LedStyle.Triangular;
						bAdd = true;
					}


					// PIR-Color
					if (parUnit.IsPir() || parUnit.IsLightSensor())
					{
						lb.Data.LedColor = System.Drawing.Color.Red;
						lb.Data.LedStyle = BoxControl.LedStyle.Circular;
						bAdd = true;
					}

					// Coupler, Hintergrund-Color
					if (parUnit.IsOther())
					{
						lb.Data.LedColor = System.Drawing.Color.Cyan;
						lb.Data.LedStyle = BoxControl.LedStyle.Diamond;
						bAdd = true;
					}

					if (bAdd)
					{
						// This DataInfo is what SavePosition, BoxSelected, BoxToolTip and BoxGet
						// read back from the box.
						DataInfo diUnit = new DataInfo();
						diUnit.Unit = parUnit;
						diUnit.TypeInfo = parUnit.type;
						lb.Data.UserData = diUnit;
						lb.SelectionMode = BoxControl.BoxSelectionMode.WholeBox;
						lb.Title = parUnit.Name;

						try
						{
							// An error while placing the box is logged through ProtocolCenter
							// rather than silently swallowed by the outer catch.
							boxControlPanel1.BoxAdd2Panel(lb, parPosX, parPosY, parWidth, parHeight);
						}
						catch (Exception e)
						{
							ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.ALL, e);
						}
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// The raw text is stored as UserData, so the position, selection and tooltip handlers find
		/// no unit and ignore this box.
		/// </summary>
		private void AddTextBox(string txt, double parPosX, double parPosY, double parWidth, double parHeight)
		{
			try
			{
				SortedList<string, Unit> mBallasts = new SortedList<string, Unit>();

				{
					bool bAdd = true;
					BoxControl lb = new BoxControl(BoxControl.BoxType.Textbox);
					lb.ShowExtension = false;
					lb.MoveConnectorPos = BoxControl.BoxConnectionPosition.Left;

					if (bAdd)
					{
						lb.Data.UserData = txt;
						lb.SelectionMode = BoxControl.BoxSelectionMode.WholeBox;
						lb.Title = txt;

						try
						{
							boxControlPanel1.BoxAdd2Panel(lb, parPosX, parPosY, parWidth, parHeight);
						}
						catch (Exception e)
						{
							ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.ALL, e);
						}
					}
				}
			}
			catch { }
		}


		/// <summary>
		/// Searches the boxes in order and returns the first match, or null. An ActionMapping
		/// argument matches an action-mapping box holding the same reference. A Group argument
		/// matches a group box with that group, and if parAm is given, the same action mapping as
		/// well. Any other argument type returns null.
		/// </summary>
		private BoxControl BoxGet(object parData, ActionMapping parAm)
		{
			BoxControl bcFound = null;

			ActionMapping am = parData as ActionMapping;
			Group gr = parData as Group;

			if (boxControlPanel1.boxControlList != null)
			{
				foreach (BoxControl bc in boxControlPanel1.boxControlList)
				{
					DataInfo diFound = bc.Data.UserData as DataInfo;
					if (diFound != null)
					{
						// ActionMap suchen...
						if ((am != null) && (diFound.TypeInfo == DataType.ActionMapping))
						{
							if (diFound.ActionMapping == am)
							{
								bcFound = bc;
								break;
							}
						}
						else if ((gr != null) && (diFound.TypeInfo == DataType.Group))
						{
							if (diFound.Group == gr)
							{
								if (parAm == null)
								{
									bcFound = bc;
									break;
								}
								else
								{
									if (diFound.ActionMapping == parAm)
									{
										bcFound = bc;
										break;
									}
								}
							}
						}
					}
				}
			}
			return bcFound;
		}


		/// <summary>
		/// Releases the designer components before the base window is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}



		/// <summary>
		/// The designer sets DragBetweenBoxes to true here, but the constructor later sets it back
		/// to false.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelPicture));
            this.panelPicture1 = new System.Windows.Forms.Panel();
            this.boxControlPanel1 = new Common.Controls.BoxControlPanel();
            this.toolStrip_Picture = new System.Windows.Forms.ToolStrip();
            this.panelPicture1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPicture1
            // 
            this.panelPicture1.BackColor = System.Drawing.Color.Transparent;
            this.panelPicture1.Controls.Add(this.boxControlPanel1);
            this.panelPicture1.Controls.Add(this.toolStrip_Picture);
            this.panelPicture1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPicture1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelPicture1.Location = new System.Drawing.Point(0, 0);
            this.panelPicture1.MinimumSize = new System.Drawing.Size(27, 27);
            this.panelPicture1.Name = "panelPicture1";
            this.panelPicture1.Size = new System.Drawing.Size(836, 630);
            this.panelPicture1.TabIndex = 1;
            this.panelPicture1.Text = "PictureTitle";
            // 
            // boxControlPanel1
            // 
            this.boxControlPanel1.AllowDrop = true;
            this.boxControlPanel1.BackColor = System.Drawing.Color.Transparent;
            this.boxControlPanel1.ConnectFromInsideBox = false;
            this.boxControlPanel1.DlgBuildContentMenue = null;
            this.boxControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.boxControlPanel1.DragBetweenBoxes = true;
            this.boxControlPanel1.Location = new System.Drawing.Point(0, 25);
            this.boxControlPanel1.Name = "boxControlPanel1";
            this.boxControlPanel1.ShowGridLines = true;
            this.boxControlPanel1.Size = new System.Drawing.Size(836, 605);
            this.boxControlPanel1.TabIndex = 0;
            this.boxControlPanel1.ViewColor = System.Drawing.Color.Transparent;
            // 
            // toolStrip_Picture
            // 
            this.toolStrip_Picture.Location = new System.Drawing.Point(0, 0);
            this.toolStrip_Picture.Name = "toolStrip_Picture";
            this.toolStrip_Picture.Size = new System.Drawing.Size(836, 25);
            this.toolStrip_Picture.TabIndex = 1;
            this.toolStrip_Picture.Text = "toolStrip1";
            // 
            // PanelPicture
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(836, 630);
            this.Controls.Add(this.panelPicture1);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PanelPicture";
            this.TabText = "Picture";
            this.Text = "Picture";
            this.Load += new System.EventHandler(this.PanelPicture_Load);
            this.panelPicture1.ResumeLayout(false);
            this.panelPicture1.PerformLayout();
            this.ResumeLayout(false);

		}
	}
}
