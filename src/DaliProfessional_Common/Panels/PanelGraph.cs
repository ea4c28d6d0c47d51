/*
 * Draws the functions (action mappings) and groups of the current room as expandable, connected
 * boxes in a dockable window, and turns drag and drop, connection lines and menu commands on that
 * graph into changes of the shared configuration in Common.Global.data. The panel subscribes to
 * the global EventMsg stream. Tree selections set currentRoom, currentActionMapping and viewType,
 * and added, removed, renamed or reassigned items make ProcessEvent_Refresh rebuild the whole
 * graph from Cfg.AmList and Cfg.GroupList. Every box stores a DataInfo in its UserData, and the
 * callbacks registered on the BoxControlPanel read it back to find the function or group behind a
 * box. Edits are written through Common.Global.data and announced with AddEventMsg, while
 * redrawing happens only when ProcessEvent receives one of the events it handles. Functions sit in
 * grid column 0, their groups beside them in column 1, and connector lines join each function to
 * its groups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DaliProfessional_Common.Panels
{
    using Common;
    using Common.Controls;

    /// <summary>
    /// Tool window whose client area is a BoxControlPanel plus a toolbar; the fields below hold the
    /// current view (room, single function or single group), and HideOnClose set in
    /// InitializeComponent keeps the window alive when the user closes it.
    /// </summary>
    public class PanelGraph : ToolWindow
    {
        #region Desingner

        private System.Windows.Forms.Panel panelGraphTitle;

        #region Windows Form Designer
#pragma warning disable 0169
        /// <summary>
        /// Frees the designer container only on an explicit dispose (disposing true) and only when
        /// the container exists, then lets the base window release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: panelGraphTitle fills the window and holds the BoxControlPanel and the
        /// toolbar that the constructor later hands to the canvas menu; it also wires the window's
        /// Load, DragDrop and DragOver events to the handlers further down.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelGraph));
            this.panelGraphTitle = new System.Windows.Forms.Panel();
            this.boxControlPanel1 = new Common.Controls.BoxControlPanel();
            this.toolStrip_Graph = new System.Windows.Forms.ToolStrip();
            this.panelGraphTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGraphTitle
            // 
            this.panelGraphTitle.BackColor = System.Drawing.Color.Transparent;
            this.panelGraphTitle.Controls.Add(this.boxControlPanel1);
            this.panelGraphTitle.Controls.Add(this.toolStrip_Graph);
            this.panelGraphTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGraphTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelGraphTitle.Location = new System.Drawing.Point(0, 0);
            this.panelGraphTitle.MinimumSize = new System.Drawing.Size(27, 27);
            this.panelGraphTitle.Name = "panelGraphTitle";
            this.panelGraphTitle.Size = new System.Drawing.Size(836, 630);
            this.panelGraphTitle.TabIndex = 1;
            this.panelGraphTitle.Text = "GraphTitle";
            // 
            // boxControlPanel1
            // 
            this.boxControlPanel1.AllowDrop = true;
            this.boxControlPanel1.AutoScroll = true;
            this.boxControlPanel1.BackColor = System.Drawing.Color.Transparent;
            this.boxControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.boxControlPanel1.Location = new System.Drawing.Point(1, 28);
            this.boxControlPanel1.Name = "boxControlPanel1";
            this.boxControlPanel1.ShowGridLines = true;
            this.boxControlPanel1.Size = new System.Drawing.Size(834, 601);
            this.boxControlPanel1.TabIndex = 0;
            this.boxControlPanel1.ViewColor = System.Drawing.Color.Transparent;
            // 
            // toolStrip_Graph
            // 
            this.toolStrip_Graph.Location = new System.Drawing.Point(1, 28);
            this.toolStrip_Graph.Name = "toolStrip_Graph";
            this.toolStrip_Graph.Size = new System.Drawing.Size(834, 25);
            this.toolStrip_Graph.TabIndex = 1;
            this.toolStrip_Graph.Text = "toolStrip1";
            // 
            // PanelGraph
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(836, 630);
            this.Controls.Add(this.panelGraphTitle);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PanelGraph";
            this.TabText = "Graph";
            this.Text = "Graph";
            this.Load += new System.EventHandler(this.PanelGraph_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.PanelGraph_DragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.PanelGraph_DragOver);
            this.panelGraphTitle.ResumeLayout(false);
            this.panelGraphTitle.PerformLayout();
            this.ResumeLayout(false);
        }
#pragma warning restore 0169

        #endregion Windows Form Designer
        /// <summary>
        /// Grid canvas that holds the function and group boxes and their connector lines; the
        /// callbacks assigned in the constructor are invoked by it.
        /// </summary>
        private BoxControlPanel boxControlPanel1;
        /// <summary>
        /// Toolbar that receives the menu entries whose destination is the toolbar, such as the
        /// expand-all and collapse-all buttons.
        /// </summary>
        private ToolStrip toolStrip_Graph;

        #endregion Desingner
        /// <summary>
        /// Box last chosen through SelectBox, or null after the selection has been cleared.
        /// </summary>
        private BoxControl selectedBox = null;
        /// <summary>
        /// Object returned by the selected box's DataInfo for its own type via GetObject; SelectBox
        /// sets it to an empty string when the selection is cleared, so it does not always hold a
        /// configuration object.
        /// </summary>
        private Object selectedType = null;
        /// <summary>
        /// Room whose functions and groups the room view draws; drops onto empty canvas, the panel
        /// menu and the connection notices all refer to this room.
        /// </summary>
        private Professional.Room currentRoom = null;
        /// <summary>
        /// Function shown in the single-function view; it is null in the room view, and
        /// DragAndDropRequest and AddConnectorsLines use that null to tell the two views apart.
        /// </summary>
        private Professional.ActionMapping currentActionMapping = null;
        /// <summary>
        /// Group drawn by Group_Refresh and named by SetTitle while the group view is active.
        /// </summary>
        private Professional.Group currentGroup = null;
        /// <summary>
        /// Selects which redraw ProcessEvent_Refresh runs and which heading SetTitle builds; it
        /// starts as None, which sends refreshes to the default branch of ProcessEvent_Refresh.
        /// </summary>
        private Professional.DataType viewType = Professional.DataType.None;
        /// <summary>
        /// Designer container released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Builds the layout, subscribes to the global event stream, then configures the canvas and
        /// registers every callback it needs; an exception at any step skips the remaining setup
        /// because the catch is empty.
        /// </summary>
        public PanelGraph()
        {
            try
            {
                this.InitializeComponent();
                // Subscribed before the canvas is configured so that selection and change events
                // from the rest of the program reach ProcessEvent for the whole life of the
                // window.
                Common.Global.data.EventMsg += new EventHandler(this.ProcessEvent);
                this.SetTitle();
                // Menu entries with the toolbar as destination are placed into toolStrip_Graph.
                boxControlPanel1.ControlMenu.UseToolBar(toolStrip_Graph);
                boxControlPanel1.posType = BoxControlPanel.PositionType.GridManaged;
                // The later assignment is the one in effect, so the canvas ends up in Grid
                // positioning.
                boxControlPanel1.posType = BoxControlPanel.PositionType.Grid;
                // Menu builder for a click on empty canvas; boxes get their own builders in
                // AddFunctionBox and AddGroupBox.
                boxControlPanel1.DlgBuildContentMenue = new BoxControlDataBase.BuildContentMenue(BuildMenuList_Panel);
                // Boxes cannot be dragged onto each other or moved by grabbing their contents, but
                // a connection line may start from inside a box, which is what feeds
                // BoxConnectRequest and BoxGuiConnectionFinalRequest.
                boxControlPanel1.DragBetweenBoxes = false;
                boxControlPanel1.MoveFromInsideBox = false;
                boxControlPanel1.ConnectFromInsideBox = true;

                // Connections are checked in two stages: BoxConnectRequest answers while the line
                // is being drawn, and BoxGuiConnectionFinalRequest applies the link once it is
                // confirmed.
                boxControlPanel1.delegateConnectRequest = new BoxControlPanel.BoxConnectRequest(BoxConnectRequest);
                boxControlPanel1.delegateBoxGuiConnectionFinalRequest = new BoxControlPanel.BoxGuiConnectionFinalRequest(BoxGuiConnectionFinalRequest);
                boxControlPanel1.delegateDragStartRequest = new BoxControlPanel.DragStartRequest(BoxDragStartRequest);
                // DragAndDropRequest decides the effect while hovering and
                // DragAndDroppedDestination applies the drop; both read the same DataInfo from the
                // drag data and turn it into units through GetDragDropUnits.
                boxControlPanel1.delegateDragAndDroppedDestination = new BoxControlPanel.DragAndDroppedDestination(DragAndDroppedDestination);
                boxControlPanel1.delegateDragAndDropRequest = new BoxControlPanel.DragAndDropRequest(DragAndDropRequest);
                boxControlPanel1.delegateBoxSelected = new BoxControlPanel.BoxSelected(BoxSelected);
                boxControlPanel1.delegateBoxToolTip = new BoxControlPanel.BoxToolTip(BoxToolTip);
                // Called by the canvas with the box whose position changed; it leads to
                // SavePosition, which also stores whether the box is expanded.
                boxControlPanel1.delegateBoxPositionChanged = new BoxControlPanel.BoxPositionChanged(BoxPositionChanged);
            }
            catch { }
        }

        /// <summary>
        /// do the clear of this dockable window (needed by WeiFeng library if memory is deactivated for TabPanel)
        /// </summary>
        public override void ClearLayout()
        {
            try
            {
                // Removes all boxes and connectors; every redraw calls this first and then
                // rebuilds the graph from the configuration, so nothing drawn survives a refresh
                // except what the data itself describes.
                boxControlPanel1.BoxClearAll();
                // The heading is recomputed from viewType and the current objects, so every redraw
                // also refreshes the title.
                this.SetTitle();
                this.Invalidate();
            }
            catch { }
        }
        private void BoxPositionChanged(BoxControl sender)
        {
            try
            {
                // Notifications without a box are ignored.
                if (sender != null)
                {
                    SavePosition(sender);
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes a box's grid cell and its expanded state back into the function or group it
        /// shows, and posts DocumentChanged only if at least one of the three stored values
        /// actually differs.
        /// </summary>
        private void SavePosition(BoxControl parBox)
        {
            try
            {
                int posy = 0;
                int posx = 0;
                bool save = false;

                /// get the positions
                boxControlPanel1.GetPos(parBox, ref posx, ref posy);

                // A box without a DataInfo leaves save false, so nothing is posted.
                Common.Global.DataInfo di = parBox.Data.UserData as Common.Global.DataInfo;
                if (di != null)
                {
                    // Bit 0 of the stored flags carries the expanded state; every other bit is
                    // kept exactly as stored.
                    int mask = 1;
                    int curFlags = 0;
                    int compFlags = 0;

                    /// get current flags
                    switch (di.TypeInfo)
                    {
                        // Only functions and groups carry flags and positions; any other type
                        // leaves curFlags at 0 and is not written back below.
                        case Professional.DataType.ActionMapping:
                            curFlags = (int)di.ActionMapping.flag; break;
                        case Professional.DataType.Group:
                            curFlags = (int)di.Group.flag; break;
                    }

                    // Example: stored flags 6 with the box expanded give 1 | (6 & ~1) = 7; the
                    // same box collapsed gives 0 | 6 = 6, so only bit 0 follows the box.
                    compFlags = (parBox.StateCurrent == BoxControl.States.Expanded ? 1 : 0);

                    /// add old flags without mask
                    compFlags |= (curFlags & ~mask);

                    /// check if somethings changed
                    switch (di.TypeInfo)
                    {
                        case Professional.DataType.ActionMapping:
                            // Comparing before writing avoids marking the document changed when
                            // the canvas reports a position and state that are already stored.
                            if (di.ActionMapping.posX != posx || di.ActionMapping.posY != posy || di.ActionMapping.flag != (Professional.Modes)compFlags)
                            {
                                di.ActionMapping.posX = posx; di.ActionMapping.posY = posy; di.ActionMapping.flag = (Professional.Modes)compFlags; save = true;
                            }
                            break;
                        case Professional.DataType.Group:
                            if (di.Group.posX != posx || di.Group.posY != posy || di.Group.flag != (Professional.Modes)compFlags)
                            {
                                di.Group.posX = posx; di.Group.posY = posy; di.Group.flag = (Professional.Modes)compFlags; save = true;
                            }
                            break;
                    }
                }
                /// last step save
                if (save)
                    Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.DocumentChanged, true);
            }
            catch { }
        }

        /// <summary>
        /// Supplies no drag payload for drags that start on a box: it returns null and leaves
        /// dragDropEffects as the canvas passed it.
        /// </summary>
        private Object BoxDragStartRequest(BoxControl sender, BoxControlDataBase parBoxData, ref DragDropEffects dragDropEffects)
        {
            Object ret = null;
            try
            {
            }
            catch { }

            return ret;
        }
        /// <summary>
        /// Flattens the DataInfo carried by a drag into a list of units; a null argument, an
        /// unknown type or an exception yields an empty list, and the result is never null because
        /// the list is created before the try.
        /// </summary>
        private System.Collections.Generic.List<Professional.Unit> GetDragDropUnits(Common.Global.DataInfo parDiDragDrop)
        {
            System.Collections.Generic.List<Professional.Unit> unitList = new System.Collections.Generic.List<Professional.Unit>();
            try
            {
                if (parDiDragDrop != null)
                {
                    switch (parDiDragDrop.TypeInfo)
                    {
                        case Professional.DataType.Ballast:
                            // A single dragged ballast arrives in the Unit property.
                            unitList.Add(parDiDragDrop.Unit);
                            break;
                        case Professional.DataType.Units:
                            {
                                // A multi-selection arrives as a List<Unit> in Data1; any other
                                // object there yields no units.
                                System.Collections.Generic.List<Professional.Unit> units = parDiDragDrop.Data1 as System.Collections.Generic.List<Professional.Unit>;
                                if (units != null)
                                {
                                    foreach (Professional.Unit unit in units)
                                    {
                                        // From a multi-selection only ballasts, KNX devices,
                                        // timers, lan inputs and couplers are taken; a single
                                        // dragged lan output is accepted by the default branch
                                        // below.
                                        if (unit.IsBallast() || unit.IsKnxDevice() || unit.IsTimer() || unit.IsLanInput() || unit.IsCoupler())
                                        {
                                            unitList.Add(unit);
                                        }
                                    }
                                }
                            } break;
                        default:
                            // Single devices are recognized by the DataType of the drag rather
                            // than by testing the unit itself.
                            if (Professional.Unit.IsCoupler(parDiDragDrop.TypeInfo) ||
                                Professional.Unit.IsKnxDevice(parDiDragDrop.TypeInfo) ||
                                Professional.Unit.IsLanInput(parDiDragDrop.TypeInfo) ||
                                Professional.Unit.IsLanOutput(parDiDragDrop.TypeInfo) ||
                                Professional.Unit.IsTimer(parDiDragDrop.TypeInfo))
                            {
                                unitList.Add(parDiDragDrop.Unit);
                            }
                            break;
                    }
                }
            }
            catch { }
            return unitList;
        }
        /// <summary>
        /// BoxControlPanel on DragOver
        /// </summary>
        /// <param name="parBoxData">data with providet via BoxDragStartRequest</param>
        /// <param name="e">DragOver</param>
        /// <param name="parSelectionType">what must clicked</param>
        /// <returns></returns>
        private DragDropEffects DragAndDropRequest(BoxControl sender, BoxControlDataBase parBoxData, DragEventArgs e, ref BoxControl.BoxSelectionType parSelectionType)
        {
            try
            {
                // Starts from None so that every path that finds no acceptable unit reports the
                // drop as refused; the first acceptable unit switches the effect to Move and ends
                // the scan.
                e.Effect = DragDropEffects.None;
                System.Collections.Generic.List<Professional.Unit> unitList = new System.Collections.Generic.List<Professional.Unit>();
                Common.Global.DataInfo di = (Common.Global.DataInfo)(e.Data.GetData(typeof(Common.Global.DataInfo)));
                Common.Global.DataInfo diTo = null;
                // A drag without a DataInfo payload leaves the effect at None.
                if (di != null)
                {
                    unitList = GetDragDropUnits(di);

                    bool handleGroup = false;
                    bool handleFunction = false;
                    // A null sender means the pointer is over empty canvas: ballasts may go there
                    // to form a new group, and couplers only in the room view, where
                    // currentActionMapping is null.
                    if (sender == null)
                    {
                        /// move units into empty area -- if group is active
                        handleGroup = true;
                        if (this.currentActionMapping == null)
                        {
                            handleFunction = true;
                        }
                    }
                    else
                    {
                        // Over a box, its DataInfo decides: a group box accepts ballasts, a
                        // function box accepts couplers, KNX devices, lan inputs and timers, and
                        // any other box accepts nothing.
                        diTo = sender.Data.UserData as Common.Global.DataInfo;
                        if (diTo != null)
                        {
                            /// move units into group
                            if (diTo.TypeInfo == Professional.DataType.Group)
                            {
                                handleGroup = true;
                            }
                            /// move units into function
                            if (diTo.TypeInfo == Professional.DataType.ActionMapping)
                            {
                                handleFunction = true;
                            }
                        }
                    }
                    if (handleGroup || handleFunction)
                    {
                        foreach (Professional.Unit unit in unitList)
                        {
                            // Example: dragging two ballasts over a group that already holds the
                            // first checks the second, finds it missing and returns Move; if both
                            // are already members the effect stays None.
                            if (handleGroup && unit.IsBallast())
                            {
                                if (sender == null)
                                {
                                    e.Effect = DragDropEffects.Move;
                                    break;
                                }
                                else if (!diTo.Group.BallastInGroup(unit))
                                {
                                    e.Effect = DragDropEffects.Move;
                                    break;
                                }
                            }
                            else if (handleFunction && (unit.IsCoupler() || unit.IsKnxDevice() || unit.IsLanInput() || unit.IsTimer()))
                            {
                                if (sender == null)
                                {
                                    // Repeats the view check made above, since handleFunction is
                                    // set for empty canvas only while no single function is shown.
                                    if (this.currentActionMapping == null)
                                    {
                                        e.Effect = DragDropEffects.Move;
                                        break;
                                    }
                                }
                                else if (!diTo.ActionMapping.isCouplerUsed(unit))
                                {
                                    e.Effect = DragDropEffects.Move;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch { }
            // Returned so the canvas sees the same effect that has just been stored in e.Effect.
            return e.Effect;
        }

        private void DragAndDroppedDestination(BoxControl sender, BoxControlDataBase parBoxData, DragEventArgs e)
        {
            try
            {
                // Applies a drop the hover check allowed: empty canvas adds structure to the
                // current room, a group box receives ballasts and a function box receives
                // couplers; doRefresh records whether anything changed so that one notice is
                // posted at the end.
                bool doRefresh = false;
                Professional.Room room = null;
                System.Collections.Generic.List<Professional.Unit> unitList = new System.Collections.Generic.List<Professional.Unit>();
                Common.Global.DataInfo diFrom = (Common.Global.DataInfo)(e.Data.GetData(typeof(Common.Global.DataInfo)));
                Common.Global.DataInfo diTo = null;
                if (diFrom != null)
                {
                    unitList = GetDragDropUnits(diFrom);
                    if (sender == null)
                    {
                        /// move units into empty area -- if group is active)
                        if (Common.Global.data.Cfg.RoomList.Count == 0)
                        {
                            // create default room
                            room = Common.Global.data.RoomAdd("", null, false);
                            // With no rooms at all a default room is created first and becomes the
                            // current room in the room view; if RoomAdd returns null, room stays
                            // null and the drop adds nothing.
                            viewType = Professional.DataType.Room;
                            if (room != null)
                            {
                                Common.Global.DataInfo diadd = new Common.Global.DataInfo();
                                diadd.Room = room; diadd.TypeInfo = Professional.DataType.Room;
                                // Added and then Selected are posted for the same DataInfo object,
                                // announcing the new room before it is chosen.
                                Common.Global.data.AddEventMsg(diadd, Common.Global.DataInfo.Events.Added);

                                this.currentRoom = room;
                                this.currentActionMapping = null;

                                // The fields are set again to the same values before the second
                                // event is posted.
                                diadd.Room = room; diadd.TypeInfo = Professional.DataType.Room;
                                Common.Global.data.AddEventMsg(diadd, Common.Global.DataInfo.Events.Selected);
                            }
                        }
                        else
                        {
                            // With rooms present the drop goes into currentRoom; if no room is
                            // current, room stays null and nothing is added.
                            room = this.currentRoom;
                        }

                        if (room != null)
                        {
                            Professional.Group group = null;
                            Professional.ActionMapping am = null;

                            foreach (Professional.Unit unit in unitList)
                            {
                                if (unit.IsBallast())
                                {
                                    // All ballasts of one drop end up in a single new group: the
                                    // first one creates it through GroupAdd2Room and every later
                                    // one joins it with BallastAdd2Group.
                                    if (group == null)
                                    {
                                        /// add ballast in new group
                                        group = Common.Global.data.GroupAdd2Room("", room, Professional.Modes.None, unit, false);
                                        doRefresh = true;
                                    }
                                    else
                                    {
                                        /// add ballast into current added group
                                        Common.Global.data.BallastAdd2Group(unit, group, false);
                                        doRefresh = true;
                                    }
                                }
                                // The same am variable is passed by reference to every AddCoupler
                                // call of this drop, so whatever CouplerAdd2Room stores in it is
                                // handed on to the next coupler.
                                if (unit.IsTimer() || unit.IsKnxDevice() || unit.IsLanInput() || unit.IsCoupler())
                                {
                                    /// add couplers into current selected functionlist
                                    AddCoupler(ref am, unit, room, false, false);
                                    doRefresh = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Over a box, units already present are skipped: BallastInGroup and
                        // isCouplerUsed keep a unit from being added twice to the same group or
                        // function.
                        diTo = sender.Data.UserData as Common.Global.DataInfo;
                        if (diTo != null)
                        {
                            foreach (Professional.Unit unit in unitList)
                            {
                                /// move units into group
                                if (diTo.TypeInfo == Professional.DataType.Group)
                                {
                                    if (unit.IsBallast())
                                    {
                                        if (!diTo.Group.BallastInGroup(unit))
                                        {
                                            Common.Global.data.BallastAdd2Group(unit, diTo.Group, false);
                                            doRefresh = true;
                                        }
                                    }

                                }

                                /// move units into function
                                if (diTo.TypeInfo == Professional.DataType.ActionMapping)
                                {
                                    if (unit.IsCoupler() || unit.IsLanInput() || unit.IsKnxDevice() || unit.IsTimer())
                                    {
                                        if (!diTo.ActionMapping.isCouplerUsed(unit))
                                        {
                                            // AddCoupler takes the mapping by reference, so it
                                            // receives a local copy of the reference held by the
                                            // box's DataInfo; reassigning it inside would not
                                            // change that DataInfo.
                                            Professional.ActionMapping am = diTo.ActionMapping;
                                            AddCoupler(ref am, unit, this.currentRoom, false, false);
                                            doRefresh = true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    /// last step
                    if (doRefresh)
                    {
                        // One AssigmentChanging notice covers the whole drop; it carries the
                        // current room and the Group of the dragged DataInfo.
                        Common.Global.DataInfo dinfo = new Common.Global.DataInfo(); dinfo.Room = this.currentRoom; dinfo.Group = diFrom.Group; dinfo.TypeInfo = Professional.DataType.Group;
                        Common.Global.data.AddEventMsg(dinfo, Common.Global.DataInfo.Events.AssigmentChanging);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Window-level drop handler wired in InitializeComponent: it puts ballasts into new groups
        /// and devices into functions of the current room, creating a default room when the
        /// configuration has none.
        /// </summary>
        public void PanelGraph_DragDrop(Object sender, DragEventArgs e)
        {
            try
            {
                Professional.Room room = null;
                Professional.Group group = null;
                Professional.ActionMapping am = null;
                Common.Global.DataInfo di = (Common.Global.DataInfo)(e.Data.GetData(typeof(Common.Global.DataInfo)));
                if (di != null)
                {
                    // Here the default room is created with its last argument true, while
                    // DragAndDroppedDestination passes false and posts the Added and Selected
                    // events itself.
                    if (Common.Global.data.Cfg.RoomList.Count == 0)
                    {
                        // create default room
                        room = Common.Global.data.RoomAdd("", null, true);
                    }
                    else
                    {
                        room = this.currentRoom;
                    }
                    if (room != null)
                    {
                        switch (di.TypeInfo)
                        {
                            case Professional.DataType.Ballast:
                                /// from products panel also from part list
                                Common.Global.data.GroupAdd2Room("", room, Professional.Modes.None, di.Unit, true);
                                break;
                            case Professional.DataType.Units:
                                System.Collections.Generic.List<Professional.Unit> unitList = null;
                                // Only an exact List<Unit> in Data1 is handled; any other type
                                // leaves the drop without effect.
                                if (di.Data1.GetType() == typeof(System.Collections.Generic.List<Professional.Unit>))
                                {
                                    /// from project tree
                                    unitList = (System.Collections.Generic.List<Professional.Unit>)di.Data1;
                                    foreach (Professional.Unit unit in unitList)
                                    {
                                        if (unit != null)
                                        {
                                            if (unit.IsBallast())
                                            {
                                                // As in DragAndDroppedDestination, the first ballast
                                                // creates one group and all further ballasts of the
                                                // list join it; null entries in the list are
                                                // skipped.
                                                if (group == null)
                                                {
                                                    group = Common.Global.data.GroupAdd2Room("", room, Professional.Modes.None, unit, false);
                                                }
                                                else
                                                {
                                                    Common.Global.data.BallastAdd2Group(unit, group, false);
                                                }
                                            }
                                            if (unit.IsCoupler() || unit.IsKnxDevice() || unit.IsLanInput() || unit.IsTimer())
                                            {
                                                AddCoupler(ref am, unit, room, false, false);
                                            }
                                        }
                                    }
                                    /// last step
                                    Common.Global.DataInfo dinfo = new Common.Global.DataInfo(); dinfo.Room = room; dinfo.Group = group; dinfo.TypeInfo = Professional.DataType.Group;
                                    Common.Global.data.AddEventMsg(dinfo, Common.Global.DataInfo.Events.AssigmentChanging);
                                }
                                break;
                            default:
                                /// from project tree
                                if (Professional.Unit.IsCoupler(di.TypeInfo) ||
                                    Professional.Unit.IsKnxDevice(di.TypeInfo) ||
                                    Professional.Unit.IsLanInput(di.TypeInfo) ||
                                    Professional.Unit.IsLanOutput(di.TypeInfo) ||
                                    Professional.Unit.IsTimer(di.TypeInfo))
                                {
                                    // A single device starts without a mapping; with both flags
                                    // true, a non-empty error from CouplerAdd2Room is logged and
                                    // the message flag is passed on.
                                    am = null;
                                    AddCoupler(ref am, di.Unit, room, true, true);
                                }
                                break;
                        }
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// BoxControlPanel on DragOver
        /// </summary>
        /// <param name="sender">PanelGraph</param>
        /// <param name="e">is data for drag&drop</param>
        public void PanelGraph_DragOver(Object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Sets the effect for drags over the window itself: ballasts and unit lists are always
            // accepted, a single device when a room is current or the unit has no room entry for
            // currentRoom; anything else leaves e.Effect unchanged here.
            try
            {
                if (e.Data.GetDataPresent(typeof(Common.Global.DataInfo)))
                {
                    Common.Global.DataInfo di = (Common.Global.DataInfo)
                        (e.Data.GetData(typeof(Common.Global.DataInfo)));

                    switch (di.TypeInfo)
                    {
                        case Professional.DataType.Ballast:
                            e.Effect = System.Windows.Forms.DragDropEffects.Move;
                            break;
                        case Professional.DataType.Units:
                            e.Effect = System.Windows.Forms.DragDropEffects.Move;
                            break;
                        default:
                            if (Professional.Unit.IsCoupler(di.TypeInfo) ||
                                Professional.Unit.IsKnxDevice(di.TypeInfo) ||
                                Professional.Unit.IsLanInput(di.TypeInfo) ||
                                Professional.Unit.IsLanOutput(di.TypeInfo) ||
                                Professional.Unit.IsTimer(di.TypeInfo))
                            {
                                /// check couplers is assigned
                                if ((this.currentRoom != null) || // this is needed because the unit are show in room and function overview
                                    (Common.Global.data.Cfg.roomUnitGet(di.Unit, this.currentRoom) == null))
                                {
                                    e.Effect = System.Windows.Forms.DragDropEffects.Move;
                                }
                            }
                            break;
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// A Box is selected
        /// </summary>
        /// <param name="parSelectionInfo">provides the selected Box</param>
        private void BoxSelected(BoxControl sender, BoxControlSelectionInfo parSelectionInfo)
        {
            // Remembers the box and posts Selected with the box's own DataInfo through the global
            // event queue; a selection that carries no box data changes nothing.
            try
            {
                if (parSelectionInfo.boxData != null)
                {
                    this.SelectBox(sender);

                    /// Box information provided
                    Common.Global.DataInfo datainfo = parSelectionInfo.boxData.UserData as Common.Global.DataInfo;
                    if (datainfo != null)
                    {
                        Common.Global.data.AddEventMsg(datainfo, Common.Global.DataInfo.Events.Selected);
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Remember the selected Box and its data object
        /// </summary>
        /// <param name="parBox">selected box, null to clear the selection</param>
        private void SelectBox(BoxControl parBox)
        {
            // A null box clears the selection; a box without a DataInfo leaves the previous
            // selection as it was.
            try
            {
                Common.Global.DataInfo datainfo = null;

                if (parBox == null)
                {
                    selectedBox = null;
                    selectedType = string.Empty;
                    return;
                }

                /// get the data information
                datainfo = parBox.Data.UserData as Common.Global.DataInfo;
                if (datainfo != null)
                {
                    selectedBox = parBox;
                    // GetObject is asked for the object matching the DataInfo's own TypeInfo.
                    selectedType = datainfo.GetObject(datainfo.TypeInfo);
                }

            }
            catch { }
        }

        /// <summary>
        /// ProcessEvent(): e.g. must redraw when room selected will changed
        /// </summary>
        private void ProcessEvent(Object sender, EventArgs e)
        {
            // Entry point for every global event: it picks a handler from the event and data type,
            // then runs it on the UI thread, because the event may be raised on another thread and
            // WinForms controls may only be touched from the thread that created them.
            try
            {
                Common.Global.DataInfo.DataInfoInvokeHandler d = null;
                // Only senders whose runtime type is exactly DataInfo are handled; other senders,
                // subclasses included, are ignored.
                if ((sender != null) && (sender.GetType() == typeof(Common.Global.DataInfo)))
                {
                    Common.Global.DataInfo di = sender as Common.Global.DataInfo;
                    switch (di.EventType)
                    {
                        // A tree selection can change the view itself, so it goes to
                        // ProcessEvent_TreeSelected instead of a plain redraw.
                        case Common.Global.DataInfo.Events.TreeSelected:
                            d = new Common.Global.DataInfo.DataInfoInvokeHandler(this.ProcessEvent_TreeSelected);
                            break;
                        case Common.Global.DataInfo.Events.Added:
                        // Additions, removals and changed assignments rebuild whichever view is
                        // active.
                        case Common.Global.DataInfo.Events.AssigmentChanged:
                        case Common.Global.DataInfo.Events.Removed:
                            d = new Common.Global.DataInfo.DataInfoInvokeHandler(this.ProcessEvent_Refresh);
                            break;
                        case Common.Global.DataInfo.Events.NameChanged:
                            switch (di.TypeInfo)
                            {
                                // A renamed room needs only a new heading; any other rename
                                // redraws because box titles and category items show names.
                                case Professional.DataType.Room:
                                    d = new Common.Global.DataInfo.DataInfoInvokeHandler(this.ProcessEvent_RoomNameChanged);
                                    break;
                                default:
                                    d = new Common.Global.DataInfo.DataInfoInvokeHandler(this.ProcessEvent_Refresh);
                                    break;
                            }
                            break;
                    }

                    /// some events has to be redirected
                    if (d != null)
                    {
                        // Invoke blocks until the handler has finished on the UI thread.
                        if (this.InvokeRequired)
                        {
                            Common.Global.DataInfo.DataInfoInvokeHandler s = new Common.Global.DataInfo.DataInfoInvokeHandler(d);
                            this.Invoke(s, new object[] { di, e });
                        }
                        else
                        {
                            d(di, e);
                        }
                    }
                }
            }
            catch { }
        }
        private void ProcessEvent_RoomNameChanged(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {
                // Retitles only when the renamed room is the one currently shown.
                if ((diPar.TypeInfo == Professional.DataType.Room) && (this.currentRoom == diPar.Room))
                {
                    SetTitle();
                }
            }
            catch { }
        }

        private void SetTitle()
        {
            // Builds the heading as a localized kind followed by the name in parentheses, for
            // example the IDS_Room text then "(Kitchen)"; an empty list for the shown kind, or a
            // view type other than room, function or group, gives an empty heading.
            try
            {
                string tmp = string.Empty;
                switch (viewType)
                {
                    case Professional.DataType.Room:
                        if (Common.Global.data.Cfg.RoomList.Count != 0)
                        {
                            tmp = Resource.GetString("IDS_Room") + " (" + currentRoom.Name + ")";
                        }
                        break;
                    case Professional.DataType.ActionMapping:
                        if (Common.Global.data.Cfg.AmList.Count != 0)
                        {
                            tmp = Resource.GetString("IDS_Function") + " (" + currentActionMapping.Name + ")";
                        }
                        break;
                    case Professional.DataType.Group:
                        if (Common.Global.data.Cfg.GroupList.Count != 0)
                        {
                            tmp = Resource.GetString("IDS_Group") + " (" + currentGroup.Name + ")";
                        }
                        break;
                }
                boxControlPanel1.Title = tmp;
            }
            catch { }
        }

        /// <summary>
        /// ProcessEvent(): e.g. must redraw when room selected will changed
        /// </summary>
        private void ProcessEvent_TreeSelected(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {
                // Room selections always redraw, function selections only when they differ from
                // the function already shown, and a Rooms selection lets ProcessEvent_Refresh
                // decide; all other types are ignored.
                switch (diPar.TypeInfo)
                {
                    /// if no Room is created group can be created
                    case Professional.DataType.Rooms:
                        ProcessEvent_Refresh(diPar, e);
                        break;
                    case Professional.DataType.Room:
                        currentActionMapping = null;
                        currentGroup = null;
                        currentRoom = diPar.Room;
                        viewType = Professional.DataType.Room;
                        ProcessEvent_Refresh(diPar, e);
                        break;
                    case Professional.DataType.ActionMapping:
                        if (currentActionMapping != diPar.ActionMapping)
                        {
                            currentGroup = null;
                            currentActionMapping = diPar.ActionMapping;
                            // The room follows the selected function, so connectors and menus
                            // refer to that function's room; a null function clears the room as
                            // well.
                            currentRoom = diPar.ActionMapping != null ? diPar.ActionMapping.room : null;
                            viewType = Professional.DataType.ActionMapping;
                            ProcessEvent_Refresh(diPar, e);
                        }
                        break;
                }
            }
            catch { }
        }

        private void ProcessEvent_Refresh(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {
                // Dispatches on viewType rather than on the event: Room rebuilds the room graph,
                // ActionMapping the single function and Group the single group.
                switch (viewType)
                {
                    case Professional.DataType.Room:
                        ProcessEvent_RoomRedraw(diPar, e);
                        break;
                    case Professional.DataType.ActionMapping:
                        ActionMapping_Redraw();
                        break;
                    case Professional.DataType.Group:
                        Group_Refresh();
                        break;

                    case Professional.DataType.Rooms:
                        /// the first Room is created select the room panel
                        if (Common.Global.data.Cfg.RoomList.Count == 0)
                        {
                            // When no room exists yet, the view switches to the room view with
                            // nothing current; the recursive call then takes the Room branch, so
                            // it recurses only once. With rooms present this branch does nothing.
                            this.currentActionMapping = null;
                            this.currentGroup = null;
                            this.currentRoom = null;
                            viewType = Professional.DataType.Room;
                            ProcessEvent_Refresh(diPar, e);
                        }
                        break;
                    default:
                        // With no view chosen yet (None at start), a room redraw happens only for
                        // events that name a room or a unit.
                        if ((diPar.Room != null) ||
                            Professional.Unit.IsUnit(diPar.TypeInfo))
                        {
                            ProcessEvent_RoomRedraw(diPar, e);
                        }
                        break;
                }
            }
            catch { }
        }

        private void ProcessEvent_RoomRedraw(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {
                // Drawing is locked while all boxes are removed and rebuilt and unlocked once the
                // grid, connectors and menu are done.
                boxControlPanel1.RedrawLock();
                List<Professional.Group> grpList = new List<Professional.Group>();
                int col = 0;
                int row = 0;
                int maxRow = 0;
                this.ClearLayout();

                /// functions has to be displayed in first column
                foreach (Professional.ActionMapping am in Common.Global.data.Cfg.AmList)
                {
                    // A function is drawn when it belongs either to the room named by the event or
                    // to currentRoom.
                    if ((am.room == diPar.Room) || (am.room == currentRoom))
                    {
                        // Functions go in column 0 and their groups in column 1, one row per group
                        // starting at the function's own row. Example: a function with two groups
                        // uses rows 0 and 1 and maxRow becomes 2; a next function without groups
                        // sits at row 2 and row moves to 3 while maxRow stays 2.
                        col = 0;
                        AddFunctionBox(am, col, row, false);

                        col = 1;
                        foreach (Professional.UnitInRoomGroup gr in am.Groups)
                        {
                            if (gr.grp != null)
                            {
                                AddGroupBox(gr.grp, am, col, row, false);
                                // grpList records groups already drawn beside a function; a group
                                // shared by two functions is still drawn once for each function.
                                row++; maxRow = row; if (!grpList.Contains(gr.grp)) grpList.Add(gr.grp);
                            }
                        }
                        if (am.Groups.Count == 0) row++;
                    }
                }

                col = 1;
                // Groups linked to no function start at maxRow in column 1, and any group already
                // drawn beside a function is skipped.
                row = maxRow;
                foreach (Professional.Group gr in Common.Global.data.Cfg.GroupList)
                {
                    if ((gr.room == diPar.Room) || (gr.room == currentRoom))
                    {
                        if (!grpList.Contains(gr))
                        {
                            AddGroupBox(gr, null, col, row, false);
                            row++;
                        }
                    }
                }

                // Connectors are added only after all boxes exist, because AddConnectorsLines
                // finds both ends by searching the drawn boxes.
                AddConnectorsLines();
                boxControlPanel1.GridCleanUp();
                // The menu list is refreshed here, as the panel menu lists couplers, functions and
                // groups of the current room.
                boxControlPanel1.RefreshMenuList();
                boxControlPanel1.RedrawUnLock();
            }
            catch { }
        }

        private void ActionMapping_Redraw()
        {
            try
            {
                // Draws only currentActionMapping, forced open, with its groups in column 1;
                // without a current function the canvas stays empty.
                boxControlPanel1.RedrawLock();
                int col = 0;
                int row = 0;
                this.ClearLayout();
                if (currentActionMapping != null)
                {
                    col = 0;
                    AddFunctionBox(currentActionMapping, col, row, true);

                    col = 1;
                    foreach (Professional.UnitInRoomGroup gr in currentActionMapping.Groups)
                    {
                        if (gr.grp != null)
                        {
                            AddGroupBox(gr.grp, currentActionMapping, col, row, true);
                            row++;
                        }
                    }
                    if (currentActionMapping.Groups.Count == 0) row++;
                }
                AddConnectorsLines();
                boxControlPanel1.GridCleanUp();
                boxControlPanel1.RedrawUnLock();
            }
            catch { }
        }

        private void Group_Refresh()
        {
            try
            {
                // Draws currentGroup alone at column 0, row 0, forced open and without a function;
                // since no function box exists, AddConnectorsLines draws no line.
                boxControlPanel1.RedrawLock();
                int col = 0;
                int row = 0;
                this.ClearLayout();

                if (currentGroup != null)
                {
                    AddGroupBox(currentGroup, null, col, row, true);
                    row++;
                }
                AddConnectorsLines();
                boxControlPanel1.GridCleanUp();
                boxControlPanel1.RedrawUnLock();
            }
            catch { }
        }
        /// <summary>
        /// PanelGraph is loaded
        /// </summary>
        private void PanelGraph_Load(object sender, EventArgs e)
        {
            try
            {
                // Tab text and window text use the same localized string once the window has
                // loaded; the heading is rebuilt and the canvas selection cleared.
                this.TabText = Resource.GetString("IDS_Panel_Graph");
                this.Text = Resource.GetString("IDS_Panel_Graph");
                this.SetTitle();
                boxControlPanel1.SelectBox(null);
            }
            catch { }
        }

        /// <summary>
        /// on Guid connection checking BoxStart connection is checked
        /// </summary>
        /// <param name="boxStart">box of connecting line from</param>
        /// <param name="parTagBoxStart">tag used in connection</param>
        /// <param name="boxConnectTo">box of connecting line to</param>
        /// <param name="parTagBoxConnectTo">tag used in connection</param>
        /// <returns></returns>
        BoxControlPanel.ConnectionResult BoxConnectRequest(BoxControl boxStart, Object parTagBoxStart, BoxControl boxConnectTo, Object parTagBoxConnectTo)
        {
            // Answers while a connection line is drawn: None for the same box, a missing DataInfo
            // or any pair that is not one function and one group; Refused for two boxes of the
            // same type; AlreadyConnected if the function already lists the group; otherwise
            // Accepted.
            BoxControlPanel.ConnectionResult ret = BoxControlPanel.ConnectionResult.None;
            Professional.ActionMapping am = null;
            Professional.Group grp = null;
            Common.Global.DataInfo diStart = null;
            Common.Global.DataInfo diConnectTo = null;

            /// connect to themself is senseless
            if (boxStart != boxConnectTo)
            {
                if (boxStart != null)
                {
                    diStart = boxStart.Data.UserData as Common.Global.DataInfo;
                }
                if (boxConnectTo != null)
                {
                    diConnectTo = boxConnectTo.Data.UserData as Common.Global.DataInfo;
                }

                if (diStart != null && diConnectTo != null)
                {
                    /// e.g. connecting couplers to each other not allowed
                    if (diStart.TypeInfo == diConnectTo.TypeInfo)
                    {
                        ret = BoxControlPanel.ConnectionResult.Refused;
                    }
                    else
                    {
                        /// get the data
                        switch (diStart.TypeInfo)
                        {
                            case Professional.DataType.Group:
                                grp = diStart.Group; break;
                            case Professional.DataType.ActionMapping:
                                am = diStart.ActionMapping; break;
                        }
                        switch (diConnectTo.TypeInfo)
                        {
                            case Professional.DataType.Group:
                                grp = diConnectTo.Group; break;
                            case Professional.DataType.ActionMapping:
                                am = diConnectTo.ActionMapping; break;
                        }
                        /// connection request is valid
                        if (am != null && grp != null)
                        {
                            /// check if group is assigned
                            if (am.GroupIndexGet(grp) != -1)
                            {
                                ret = BoxControlPanel.ConnectionResult.AlreadyConnected;
                            }
                            else
                            {
                                ret = BoxControlPanel.ConnectionResult.Accepted;
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// on confirm Guid connection checking BoxStart connection is checked
        /// </summary>
        /// <param name="boxStart">box of connecting line from</param>
        /// <param name="parBoxDataStart">data assigned to graph box</param>
        /// <param name="boxConnectTo">box of connecting line to</param>
        /// <param name="parBoxDataConnectTo">data assigned to graph box</param>
        /// <returns></returns>
        bool BoxGuiConnectionFinalRequest(BoxControl boxStart, BoxControlDataBase parBoxDataStart, BoxControl boxConnectTo, BoxControlDataBase parBoxDataConnectTo)
        {
            // Returns true in every case; the assignment happens only when one end is a function
            // and the other a group it does not list yet.
            bool ret = true;
            Professional.ActionMapping am = null;
            Professional.Group grp = null;
            Common.Global.DataInfo diStart = null;
            Common.Global.DataInfo diConnectTo = null;

            if (boxStart != null)
            {
                diStart = boxStart.Data.UserData as Common.Global.DataInfo;
            }
            if (boxConnectTo != null)
            {
                diConnectTo = boxConnectTo.Data.UserData as Common.Global.DataInfo;
            }

            /// if some DB is missing do nothing
            if (diStart != null && diConnectTo != null)
            {
                switch (diStart.TypeInfo)
                {
                    case Professional.DataType.Group:
                        grp = diStart.Group; break;
                    case Professional.DataType.ActionMapping:
                        am = diStart.ActionMapping; break;
                }
                switch (diConnectTo.TypeInfo)
                {
                    case Professional.DataType.Group:
                        grp = diConnectTo.Group; break;
                    case Professional.DataType.ActionMapping:
                        am = diConnectTo.ActionMapping; break;
                }

                /// connect group with function
                if (am != null && grp != null)
                {
                    /// check if group is assigned
                    if (am.GroupIndexGet(grp) == -1)
                    {
                        am.AddGroup(grp, true);

                        /// update and changed have to be signed again (databasepanel currently refreshed panel not the group positions are overwritten)
                        /// datapanels
                        Common.Global.DataInfo dinfo = new Common.Global.DataInfo(); dinfo.Room = this.currentRoom; dinfo.TypeInfo = Professional.DataType.Room;
                        // The notice carries currentRoom with type Room, so it refers to the shown
                        // room rather than to the function or group that were joined.
                        Common.Global.data.AddEventMsg(dinfo, Common.Global.DataInfo.Events.AssigmentChanging);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// # Start of Tooltip at Function block
        /// </summary>
        /// <param name="sender">BoxControl</param>
        /// <param name="parBoxData">BoxData of the Box</param>
        /// <param name="parTitle">ToolTip Title Text</param>
        /// <param name="parText">ToolTip Text</param>
        private void BoxToolTip(BoxControl sender, BoxControlDataBase parBoxData, ref string parTitle, ref string parText)
        {
            try
            {
                // Both texts are cleared first, so every box other than a function shows empty
                // texts; a function shows its name as title and its Format output for the
                // configuration as text.
                parTitle = string.Empty;
                parText = string.Empty;
                Professional.ActionMapping am = null;

                if (parBoxData != null)
                {
                    Common.Global.DataInfo di = parBoxData.UserData as Common.Global.DataInfo;
                    if (di != null)
                    {
                        /// only on function Mappings
                        if (di.TypeInfo == Professional.DataType.ActionMapping)
                        {
                            am = di.ActionMapping;
                            if (am != null)
                            {
                                parTitle = am.Name;
                                parText = am.Format(Common.Global.data.Cfg);
                            }
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// get box of a function or group
        /// </summary>
        /// <param name="parData">Group or Function</param>
        /// <param name="parAm">only if parData is Group if is set</param>
        /// <returns>Graph element found</returns>
        private BoxControl BoxGet(Object parData, Professional.ActionMapping parAm)
        {
            // Returns the first box whose DataInfo matches: functions by reference, groups by
            // reference and, when parAm is given, also by the function the box was drawn beside,
            // which tells apart the copies of a group drawn next to several functions; null when
            // nothing matches.
            BoxControl box = null;
            Professional.ActionMapping am = parData as Professional.ActionMapping;
            Professional.Group grp = parData as Professional.Group;
            if (boxControlPanel1.boxControlList != null)
            {
                foreach (BoxControl bc in boxControlPanel1.boxControlList)
                {
                    Common.Global.DataInfo datainfo = bc.Data.UserData as Common.Global.DataInfo;
                    if (datainfo != null)
                    {
                        if (am != null && datainfo.TypeInfo == Professional.DataType.ActionMapping && datainfo.ActionMapping == am)
                        {
                            box = bc;
                            break;
                        }
                        if (grp != null && datainfo.TypeInfo == Professional.DataType.Group && datainfo.Group == grp)
                        {
                            if (parAm == null)
                            {
                                box = bc;
                                break;
                            }
                            else
                            {
                                if (datainfo.ActionMapping == parAm)
                                {
                                    box = bc;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return box;
        }
        /// <summary>
        /// add _ box connectors to panel
        /// </summary>
        private void AddConnectorsLines()
        {
            try
            {
                // Joins each function box of the current room to the boxes of its own groups; both
                // ends are found with BoxGet, so a function or group that is not drawn produces no
                // line.
                BoxControl boxFunction = null;
                BoxControl boxGroup = null;
                foreach (Professional.ActionMapping am in Common.Global.data.Cfg.AmList)
                {
                    if (am.room != null)
                    {
                        if (am.room == currentRoom)
                        {
                            /// get function box
                            boxFunction = BoxGet(am, null);
                            if (boxFunction != null)
                            {
                                foreach (Professional.UnitInRoomGroup gr in am.Groups)
                                {
                                    if (gr.grp != null)
                                    {
                                        /// get group box
                                        boxGroup = BoxGet(gr.grp, am);
                                        if (boxGroup != null)
                                        {
                                            boxControlPanel1.ConnectionSet(boxFunction, boxGroup, null, null);
                                        }
                                    }
                                }
                                // In the single-function view only one function box exists, so the
                                // scan stops after the first function of the room whose box was
                                // found.
                                if (currentActionMapping != null) break;
                            }
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// add a group into Graph Panel
        /// </summary>
        private void AddGroupBox(Professional.Group parGroup, Professional.ActionMapping parActionMapping, int parPosX, int parPosY, bool forceExpanded)
        {
            try
            {
                // Builds a collapsible group box whose DataInfo records the group, its room and
                // the function it sits beside, then places it at the given cell; a null group or a
                // group without a room is not drawn.
                string name = string.Empty;
                bool tagsEnabled = false;
                SortedList<string, Professional.Unit> lstSortBallasts = new SortedList<string, Professional.Unit>();
                if (parGroup != null)
                {
                    if (parGroup.room != null)
                    {
                        /// box for group
                        BoxControl boxGr = new BoxControl(BoxControl.BoxType.Expander);
                        boxGr.ShowExtension = false;
                        // Group boxes connect on their left side and function boxes on their
                        // right, matching the function column to the left of the group column.
                        boxGr.MoveConnectorPos = BoxControl.BoxConnectionPosition.Left;
                        boxGr.Data.DlgBuildContentMenue = new BoxControlDataBase.BuildContentMenue(BuildMenueList_Group);
                        Common.Global.DataInfo diGr = new Common.Global.DataInfo();
                        diGr.Group = parGroup;
                        diGr.Room = parGroup.room;
                        diGr.ActionMapping = parActionMapping;
                        diGr.TypeInfo = Professional.DataType.Group;
                        boxGr.HasShadow = true;
                        boxGr.Data.UserData = diGr;
                        boxGr.SelectionMode = BoxControl.BoxSelectionMode.WholeBox;
                        // Only when every bit of AllBallasts is set does the box show the
                        // localized all-ballasts title instead of the group's name.
                        if ((parGroup.flag & Professional.Modes.AllBallasts) != Professional.Modes.AllBallasts)
                            name = parGroup.Name;
                        else
                            name = Resource.GetString("IDS_BallastsAll");
                        boxGr.Title = name;
                        try
                        {
                            // tagsEnabled is false here, so the ballast list is always filled.
                            if (!tagsEnabled)
                            {
                                foreach (Professional.Unit ball in parGroup.Ballasts)
                                {
                                    // SortedList orders the ballasts by name; two ballasts with
                                    // the same name make Add throw, and the inner catch logs the
                                    // exception and skips placing the box.
                                    lstSortBallasts.Add(ball.Name, ball);
                                }
                            }
                            AddCategory(boxGr, Resource.GetString("IDS_Ballasts"), lstSortBallasts);

                            // forceExpanded from the single-function or single-group view
                            // overrides the stored DisplayOpen flag.
                            if (((parGroup.flag & (Professional.Modes.DisplayOpen)) == (Professional.Modes.DisplayOpen)) || forceExpanded)
                                boxGr.StateCurrent = BoxControl.States.Expanded;
                            else
                                boxGr.StateCurrent = BoxControl.States.Minimized;

                            boxControlPanel1.BoxAdd2Panel(boxGr, parPosX, parPosY);
                        }
                        catch (System.Exception exc)
                        {
                            ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.ALL, exc);
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// add a function into Graph Panel
        /// </summary>
        /// <param name="parActionMapping">actionmapping to add</param>
        /// <param name="parPosX">graph position in column</param>
        /// <param name="parPosY">graph position in row</param>
        private void AddFunctionBox(Professional.ActionMapping parActionMapping, int parPosX, int parPosY, bool forceExpanded)
        {
            try
            {
                // Builds a collapsible function box that lists the function's couplers grouped by
                // kind, each kind sorted by name, and places it at the given cell; a null function
                // draws nothing.
                if (parActionMapping != null)
                {
                    /// box for function
                    BoxControl boxFunc = new BoxControl(BoxControl.BoxType.Expander);
                    boxFunc.ShowExtension = false;
                    boxFunc.MoveConnectorPos = BoxControl.BoxConnectionPosition.Right;
                    boxFunc.Data.DlgBuildContentMenue = new BoxControlDataBase.BuildContentMenue(this.BuildMenueList_Function);
                    Common.Global.DataInfo diFunc = new Common.Global.DataInfo();
                    diFunc.ActionMapping = parActionMapping;
                    diFunc.Room = parActionMapping.room;
                    diFunc.TypeInfo = Professional.DataType.ActionMapping;
                    boxFunc.Data.UserData = diFunc;
                    boxFunc.Title = parActionMapping.Name;
                    boxFunc.HasShadow = true;
                    boxFunc.SelectionMode = BoxControl.BoxSelectionMode.WholeBox;

                    try
                    {
                        /// fill pushbuttons
                        SortedList<string, Professional.Unit> lstSortPushButtons = new SortedList<string, Professional.Unit>();
                        SortedList<string, Professional.Unit> lstSortSwitches = new SortedList<string, Professional.Unit>();
                        SortedList<string, Professional.Unit> lstSortPirSensors = new SortedList<string, Professional.Unit>();
                        SortedList<string, Professional.Unit> lstSortLightSensors = new SortedList<string, Professional.Unit>();
                        SortedList<string, Professional.Unit> lstSortEncoders = new SortedList<string, Professional.Unit>();
                        SortedList<string, Professional.Unit> lstSortTimers = new SortedList<string, Professional.Unit>();
                        SortedList<string, Professional.Unit> lstSortLanInput = new SortedList<string, Professional.Unit>();
                        SortedList<string, Professional.Unit> lstSortLanOutput = new SortedList<string, Professional.Unit>();
                        SortedList<string, Professional.Unit> lstSortKnxDevice = new SortedList<string, Professional.Unit>();
                        foreach (Professional.UnitInRoomCoupler coupler in parActionMapping.Couplers)
                        {
                            // Each test is independent, so a coupler that matches several kinds
                            // appears in every matching category, and couplers whose entry is null
                            // are skipped.
                            if (coupler.coupler != null)
                            {
                                if (coupler.coupler.IsPir())
                                {
                                    lstSortPirSensors.Add(coupler.coupler.Name, coupler.coupler);
                                }
                                if (coupler.coupler.IsLightSensor())
                                {
                                    lstSortLightSensors.Add(coupler.coupler.Name, coupler.coupler);
                                }
                                if (coupler.coupler.IsPushButton())
                                {
                                    lstSortPushButtons.Add(coupler.coupler.Name, coupler.coupler);
                                }
                                if (coupler.coupler.IsSwitch())
                                {
                                    lstSortSwitches.Add(coupler.coupler.Name, coupler.coupler);
                                }
                                if (coupler.coupler.IsEncoder())
                                {
                                    lstSortEncoders.Add(coupler.coupler.Name, coupler.coupler);
                                }
                                if (coupler.coupler.IsTimer())
                                {
                                    lstSortTimers.Add(coupler.coupler.Name, coupler.coupler);
                                }
                                if (coupler.coupler.IsLanInput())
                                {
                                    lstSortLanInput.Add(coupler.coupler.Name, coupler.coupler);
                                }
                                if (coupler.coupler.IsLanOutput())
                                {
                                    lstSortLanOutput.Add(coupler.coupler.Name, coupler.coupler);
                                }
                                if (coupler.coupler.IsKnxDevice())
                                {
                                    lstSortKnxDevice.Add(coupler.coupler.Name, coupler.coupler);
                                }
                            }
                        }

                        // Categories appear in this fixed order; AddCategory skips empty lists, so
                        // only kinds present in the function get a heading.
                        AddCategory(boxFunc, Resource.GetString("IDS_Pushbutton"), lstSortPushButtons);
                        AddCategory(boxFunc, Resource.GetString("IDS_Switch"), lstSortSwitches);
                        AddCategory(boxFunc, Resource.GetString("IDS_Pirsensor"), lstSortPirSensors);
                        AddCategory(boxFunc, Resource.GetString("IDS_Lightsensor"), lstSortLightSensors);
                        AddCategory(boxFunc, Resource.GetString("IDS_Encoder"), lstSortEncoders);
                        AddCategory(boxFunc, Resource.GetString("IDS_Timer"), lstSortTimers);
                        AddCategory(boxFunc, Resource.GetString("IDS_LanInput_Button"), lstSortLanInput);
                        AddCategory(boxFunc, Resource.GetString("IDS_LanOutput_Button"), lstSortLanOutput);
                        AddCategory(boxFunc, Resource.GetString("IDS_KnxDevice"), lstSortKnxDevice);

                        // As for groups, forceExpanded overrides the stored DisplayOpen flag.
                        if (((parActionMapping.flag & (Professional.Modes.DisplayOpen)) == (Professional.Modes.DisplayOpen)) || forceExpanded)
                            boxFunc.StateCurrent = BoxControl.States.Expanded;
                        else
                            boxFunc.StateCurrent = BoxControl.States.Minimized;

                        boxControlPanel1.BoxAdd2Panel(boxFunc, parPosX, parPosY);
                    }
                    catch (System.Exception exc)
                    {
                        ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.ALL, exc);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// add a category with its items to a box
        /// </summary>
        /// <param name="parBox">elemt to add category and values</param>
        /// <param name="parTitle">title</param>
        /// <param name="parLst">items of the category</param>
        private void AddCategory(BoxControl parBox, string parTitle, SortedList<string, Professional.UnitInRoomCoupler> parLst)
        {
            try
            {
                // Adds one heading and then one item per entry in key order, using the coupler's
                // name as item text; the heading and every item each get a fresh, empty DataInfo.
                // A null or empty list adds nothing.
                int CatID = -1;
                Common.Global.DataInfo di = null;
                if (parLst != null && parLst.Count != 0)
                {
                    di = new Common.Global.DataInfo();
                    CatID = parBox.AddCategory(parTitle, di);
                    foreach (KeyValuePair<string, Professional.UnitInRoomCoupler> sr in parLst)
                    {
                        di = new Common.Global.DataInfo();
                        parBox.AddCategoryItem(CatID, sr.Value.coupler.Name, string.Empty, di, null);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// add a category with its items to a box
        /// </summary>
        /// <param name="parBox">elemt to add category and values</param>
        /// <param name="parTitle">title</param>
        /// <param name="parLst">items of the category</param>
        private void AddCategory(BoxControl parBox, string parTitle, SortedList<string, Professional.Unit> parLst)
        {
            try
            {
                // Same steps as the overload above, but for units; items for units marked
                // usedMultiple get the Crown16 icon, all others no icon.
                int CatID = -1;
                Common.Global.DataInfo di = null;
                if (parLst != null && parLst.Count != 0)
                {
                    di = new Common.Global.DataInfo();
                    CatID = parBox.AddCategory(parTitle, di);
                    Image img;
                    foreach (KeyValuePair<string, Professional.Unit> sr in parLst)
                    {
                        di = new Common.Global.DataInfo();
                        img = null;
                        if (sr.Value.usedMultiple)
                            img = Resource.GetBitmap("Crown16", "LibrarySyrovio");
                        parBox.AddCategoryItem(CatID, sr.Value.Name, string.Empty, di, img);
                    }
                }
            }
            catch { }
        }
        private void AddCoupler(ref Professional.ActionMapping parActionMapping, Professional.Unit parCoupler, Professional.Room parRoom, bool parShowError, bool parMessage)
        {
            try
            {
                // CouplerAdd2Room returns an error text; a non-empty text is logged together with
                // the coupler's name only when parShowError is true. A null coupler does nothing.
                string str = string.Empty;
                if (parCoupler != null)
                {
                    str = Common.Global.data.CouplerAdd2Room(ref parActionMapping, parCoupler, parRoom, parMessage);
                    if (str.Length != 0) if (parShowError) ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.ALL, str, parCoupler.Name);
                }
            }
            catch { }
        }

        /// <summary>
        /// executed by menu item; move box contents down or up
        /// </summary>
        /// <param name="parBox">box to move</param>
        /// <param name="parRows">rows to move, negative = up</param>
        /// <param name="parMoveBeforeExisting">place before an existing box at the destination</param>
        private void BoxMoveRows(BoxControl parBox, int parRows, bool parMoveBeforeExisting)
        {
            try
            {
                // Example: a box at column 0, row 3 moved with parRows -1 is asked to go to row 2,
                // placed before a box already there when parMoveBeforeExisting is true, and the
                // grid is tidied afterwards.
                if (parBox != null)
                {
                    int col = 0;
                    int row = 0;
                    boxControlPanel1.GetPos(parBox, ref col, ref row);
                    boxControlPanel1.BoxMove(parBox, col, row + parRows, parMoveBeforeExisting);
                    boxControlPanel1.GridCleanUp();
                }
            }
            catch { }
        }

        public void BuildMenueList_BoxControlUpDown(ControlMenu parControlMenu, BoxControlDataBase parDataBase, bool parEnableUp, bool parEnableDown)
        {
            try
            {
            }
            catch { }
        }

        /// <summary>
        /// Adds expand-all and collapse-all buttons to the toolbar; each of the three menu builders
        /// below calls this first.
        /// </summary>
        public void BuildMenueList_BoxControlMinMax(ControlMenu parControlMenu, BoxControlDataBase parDataBase)
        {
            try
            {
                string tmp = string.Empty;
                tmp = Resource.GetString("IDS_MaximizeAll");
                parControlMenu.AddMenuEntry(@"MainExpand13", tmp, tmp, "", ControlMenuEntry.Destination.ToolBar, this.Handler_Box_Maximize, null);
                tmp = Resource.GetString("IDS_MinimizeAll");
                parControlMenu.AddMenuEntry(@"MainCollapse13", tmp, tmp, "", ControlMenuEntry.Destination.ToolBar, this.Handler_Box_Minimize, null);
            }
            catch { }
        }

        public void BuildMenuList_Panel(ControlMenu parControlMenu, BoxControlDataBase parDataBase)
        {
            try
            {
                // Menu for empty canvas: an Add entry offering couplers not yet used in the
                // current room, and a Remove entry listing the room's functions and groups, each
                // with a confirmation text.
                string tmp = string.Empty;
                string str = string.Empty;
                ControlMenuEntry CME_Add = null;
                ControlMenuEntry CME_Sub = null;

                Common.Global.DataInfo datainfo = null;

                BuildMenueList_BoxControlMinMax(parControlMenu, parDataBase);
                BuildMenueList_BoxControlUpDown(parControlMenu, parDataBase, false, false);

                /// Menuentry Add
                tmp = Resource.GetString("IDS_Add2Room");
                CME_Add = parControlMenu.AddMenuEntry(@"Button_ItemAdd", tmp, tmp, null, null);
                tmp = Resource.GetString("IDS_Coupler");
                CME_Sub = parControlMenu.AddMenuEntry(CME_Add, null, tmp, tmp, null, null);
                foreach (Professional.Unit cp in Common.Global.data.Cfg.UnitList.Units)
                {
                    if (cp.IsCoupler())
                    {
                        // A coupler is offered only when no function of the current room uses it
                        // yet.
                        if (Common.Global.data.Cfg.ActionMappingCouplerGet(currentRoom, cp) == null)
                        {
                            datainfo = new Common.Global.DataInfo();
                            datainfo.Unit = cp; datainfo.Room = this.currentRoom;
                            tmp = cp.Name;
                            parControlMenu.AddMenuEntry(CME_Sub, null, tmp, tmp, this.Handler_Room_Coupler_Add, datainfo);
                        }
                    }
                }
                tmp = Resource.GetString("IDS_Group");
                CME_Sub = parControlMenu.AddMenuEntry(CME_Add, null, tmp, tmp, null, null);

                /// functions
                tmp = Resource.GetString("IDS_RemoveFromRoom");
                CME_Add = parControlMenu.AddMenuEntry(@"Button_ItemDelete", tmp, tmp, null, null);

                tmp = Resource.GetString("IDS_Function");
                CME_Sub = parControlMenu.AddMenuEntry(CME_Add, null, tmp, tmp, null, null);
                foreach (Professional.ActionMapping am in Common.Global.data.Cfg.AmList)
                {
                    if (am.room != null)
                    {
                        // Requiring am.room to be non-null and equal to currentRoom means
                        // currentRoom is non-null when its Name is read for the confirmation text;
                        // the group loop below relies on the same pair of checks.
                        if (am.room == currentRoom)
                        {
                            datainfo = new Common.Global.DataInfo();
                            datainfo.ActionMapping = am; datainfo.Room = this.currentRoom;
                            tmp = am.Name;
                            str = string.Format(Resource.GetString("IDS_DeleteFromRoom"), am.Name, this.currentRoom.Name);
                            parControlMenu.AddMenuEntry(CME_Sub, null, tmp, tmp, str, ControlMenuEntry.Destination.All, ControlMenuEntry.displayType.enabled, this.Handler_Function_Remove, datainfo);
                        }
                    }
                }

                tmp = Resource.GetString("IDS_Group");
                CME_Sub = parControlMenu.AddMenuEntry(CME_Add, null, tmp, tmp, null, null);
                foreach (Professional.Group gr in Common.Global.data.Cfg.GroupList)
                {
                    if (gr.room != null)
                    {
                        if (gr.room == currentRoom)
                        {
                            datainfo = new Common.Global.DataInfo();
                            datainfo.Group = gr; datainfo.Room = this.currentRoom;
                            tmp = gr.Name;
                            str = string.Format(Resource.GetString("IDS_DeleteFromRoom"), gr.Name, this.currentRoom.Name);
                            parControlMenu.AddMenuEntry(CME_Sub, null, tmp, tmp, str, ControlMenuEntry.Destination.All, ControlMenuEntry.displayType.enabled, this.Handler_Group_Remove, datainfo);
                        }
                    }
                }
            }
            catch { }
        }

        public void BuildMenueList_Function(ControlMenu parControlMenu, BoxControlDataBase parDataBase)
        {
            try
            {
                string tmp = string.Empty;
                string str = string.Empty;
                Common.Global.DataInfo datainfo = null;
                Common.Global.DataInfo di = null;
                ControlMenuEntry CME_Add = null;
                ControlMenuEntry CME_Sub = null;
                BoxControl bcl = null;
                bool bMoveUpEnable = false;
                bool bMoveDownEnable = false;

                BuildMenueList_BoxControlMinMax(parControlMenu, parDataBase);
                // Without box data only the expand and collapse buttons are added.
                if (parDataBase != null)
                {
                    bcl = parDataBase.RootControl;
                    di = parDataBase.UserData as Common.Global.DataInfo;
                    if (di != null)
                    {
                        // Moving up is enabled only if the box is not first in the grid, moving
                        // down only if it is not last.
                        if (bcl != null && !this.boxControlPanel1.isFirstInGrid(bcl))
                        {
                            bMoveUpEnable = true;
                        }
                        if (bcl != null && !this.boxControlPanel1.isLastInGrid(bcl))
                        {
                            bMoveDownEnable = true;
                        }
                        BuildMenueList_BoxControlUpDown(parControlMenu, parDataBase, bMoveUpEnable, bMoveDownEnable);

                        /// Menuentry Add
                        tmp = Resource.GetString("IDS_Add");
                        // Add is shown on the toolbar but disabled.
                        parControlMenu.AddMenuEntryDisabled(@"Button_ItemAdd", tmp, ControlMenuEntry.Destination.ToolBar);

                        /// Menuentry Remove
                        tmp = Resource.GetString("IDS_Remove");
                        datainfo = new Common.Global.DataInfo();
                        datainfo.ActionMapping = di.ActionMapping;
                        CME_Add = parControlMenu.AddMenuEntry(@"Button_ItemDelete", tmp, tmp, null, null);

                        datainfo = new Common.Global.DataInfo();
                        datainfo.ActionMapping = di.ActionMapping; datainfo.Room = this.currentRoom;
                        tmp = Resource.GetString("IDS_RemoveFromRoom");
                        str = string.Format(Resource.GetString("IDS_DeleteFromRoom"), datainfo.ActionMapping.Name, datainfo.Room);
                        parControlMenu.AddMenuEntry(CME_Add, null, tmp, tmp, str, ControlMenuEntry.Destination.All, ControlMenuEntry.displayType.enabled, this.Handler_Function_Remove, datainfo);

                        tmp = Resource.GetString("IDS_RemoveCoupler");
                        CME_Sub = parControlMenu.AddMenuEntry(CME_Add, null, tmp, tmp, string.Empty, ControlMenuEntry.Destination.All, ControlMenuEntry.displayType.enabled, null, null);
                        // Every new datainfo copies di.ActionMapping, so after this loop
                        // datainfo.ActionMapping still names the same function for the group loop
                        // below.
                        foreach (Professional.UnitInRoomCoupler cc in datainfo.ActionMapping.Couplers)
                        {
                            if (cc.coupler != null)
                            {
                                datainfo = new Common.Global.DataInfo();
                                datainfo.ActionMapping = di.ActionMapping;
                                datainfo.Unit = cc.coupler;
                                datainfo.Room = this.currentRoom;
                                tmp = cc.coupler.Name;
                                str = string.Format(Resource.GetString("IDS_DoYouWantToRemove"), datainfo.Unit.Name, datainfo.ActionMapping.Name);
                                parControlMenu.AddMenuEntry(CME_Sub, null, tmp, tmp, str, ControlMenuEntry.Destination.All, ControlMenuEntry.displayType.enabled, this.Handler_Function_Coupler_Remove, datainfo);
                            }
                        }

                        tmp = Resource.GetString("IDS_DisconnectFromGroup");
                        CME_Sub = parControlMenu.AddMenuEntry(CME_Add, null, tmp, tmp, string.Empty, ControlMenuEntry.Destination.All, ControlMenuEntry.displayType.enabled, null, null);
                        // One disconnect entry per linked group; choosing it calls
                        // Handler_Function_Group_Disconnect with the function and that group.
                        foreach (Professional.UnitInRoomGroup ggr in datainfo.ActionMapping.Groups)
                        {
                            if (ggr.grp != null)
                            {
                                datainfo = new Common.Global.DataInfo();
                                datainfo.ActionMapping = di.ActionMapping;
                                datainfo.Group = ggr.grp;
                                datainfo.Room = this.currentRoom;
                                tmp = ggr.grp.Name;
                                str = string.Format(Resource.GetString("IDS_DoYouWantToDisconnect"), datainfo.ActionMapping.Name, datainfo.Group.Name);
                                parControlMenu.AddMenuEntry(CME_Sub, null, tmp, tmp, str, ControlMenuEntry.Destination.All, ControlMenuEntry.displayType.enabled, this.Handler_Function_Group_Disconnect, datainfo);
                            }
                        }
                    }
                }
            }
            catch { }
        }

        public void BuildMenueList_Group(ControlMenu parControlMenu, BoxControlDataBase parDataBase)
        {
            try
            {
                string tmp = string.Empty;
                string str = string.Empty;
                Common.Global.DataInfo datainfo = null;
                Common.Global.DataInfo di = null;
                ControlMenuEntry CME_Add = null;
                ControlMenuEntry CME_Sub = null;
                ControlMenuEntry CME_Sub2 = null;

                BuildMenueList_BoxControlMinMax(parControlMenu, parDataBase);
                BuildMenueList_BoxControlUpDown(parControlMenu, parDataBase, false, false);

                if (parDataBase != null)
                {
                    di = parDataBase.UserData as Common.Global.DataInfo;
                    if (di != null)
                    {
                        /// Menuentry Add
                        tmp = Resource.GetString("IDS_Add");
                        CME_Add = parControlMenu.AddMenuEntry(@"Button_ItemAdd", tmp, tmp, null, null);

                        tmp = Resource.GetString("IDS_AddBallast");
                        CME_Sub = parControlMenu.AddMenuEntry(CME_Add, null, tmp, tmp, string.Empty, ControlMenuEntry.Destination.All, ControlMenuEntry.displayType.enabled, null, null);

                        /// Menuentry Remove
                        tmp = Resource.GetString("IDS_Remove");
                        CME_Add = parControlMenu.AddMenuEntry(@"Button_ItemDelete", tmp, tmp, null, null);
                        datainfo = new Common.Global.DataInfo();
                        datainfo.Group = di.Group; datainfo.Room = this.currentRoom;
                        tmp = Resource.GetString("IDS_RemoveFromRoom");
                        str = string.Format(Resource.GetString("IDS_DeleteFromRoom"), datainfo.Group, datainfo.Room);
                        parControlMenu.AddMenuEntry(CME_Add, null, tmp, tmp, str, ControlMenuEntry.Destination.All, ControlMenuEntry.displayType.enabled, this.Handler_Group_Remove, datainfo);
                        tmp = Resource.GetString("IDS_RemoveBallast");
                        CME_Sub2 = parControlMenu.AddMenuEntry(CME_Add, null, tmp, tmp, string.Empty, ControlMenuEntry.Destination.All, ControlMenuEntry.displayType.enabled, null, null);

                        // Every ballast of the whole configuration is checked: members of the
                        // group go under Remove ballast with a confirmation text, the rest under
                        // Add ballast; if the box has no group, neither submenu gets entries.
                        foreach (Professional.Unit bal in Common.Global.data.Cfg.UnitList.Units)
                        {
                            /// all Ballasts
                            if (bal != null)
                            {
                                if (bal.IsBallast())
                                {
                                    datainfo = new Common.Global.DataInfo();
                                    datainfo.Unit = bal;
                                    datainfo.Group = di.Group;
                                    datainfo.Room = this.currentRoom;
                                    tmp = bal.Name;
                                    if (di.Group != null)
                                    {
                                        if (di.Group.BallastIndexGet(bal) != -1)
                                        {
                                            /// remove from group
                                            str = string.Format(Resource.GetString("IDS_DoYouWantToRemove"), datainfo.Unit.Name, datainfo.Group.Name);
                                            parControlMenu.AddMenuEntry(CME_Sub2, null, tmp, tmp, str, ControlMenuEntry.Destination.All, ControlMenuEntry.displayType.enabled, this.Handler_Group_Ballast_Remove, datainfo);
                                        }
                                        else
                                        {
                                            /// add to group
                                            parControlMenu.AddMenuEntry(CME_Sub, null, tmp, tmp, string.Empty, ControlMenuEntry.Destination.All, ControlMenuEntry.displayType.enabled, this.Handler_Group_Ballast_Add, datainfo);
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
        /// collapse all boxes
        /// </summary>
        private void Handler_Box_Minimize(ControlMenuEntry parControlMenuEntry, Object parData, Object parSender)
        {
            try
            {
                this.boxControlPanel1.MinimizeAll();
            }
            catch { }
        }

        /// <summary>
        /// expand all boxes
        /// </summary>
        private void Handler_Box_Maximize(ControlMenuEntry parControlMenuEntry, Object parData, Object parSender)
        {
            try
            {
                this.boxControlPanel1.MaximizeAll();
            }
            catch { }
        }

        private void Handler_Room_Coupler_Add(ControlMenuEntry parControlMenuEntry, Object parData, Object parSender)
        {
            try
            {
                Common.Global.DataInfo di = parData as Common.Global.DataInfo;
                if (di != null)
                {
                    Professional.ActionMapping am = null;
                    // Starts with no mapping and passes true as the message flag; the returned
                    // error text is not used here.
                    Common.Global.data.CouplerAdd2Room(ref am, di.Unit, di.Room, true);
                }
            }
            catch { }
        }
        /// <summary>
        /// remove selected function from currently selected room
        /// </summary>
        private void Handler_Function_Remove(ControlMenuEntry parControlMenuEntry, Object parData, Object parSender)
        {
            try
            {
                Common.Global.DataInfo datainfo = parData as Common.Global.DataInfo;
                // Entries built in the menu builders carry the function and the room; an entry
                // missing either does nothing.
                if (datainfo != null && datainfo.ActionMapping != null && datainfo.Room != null)
                {
                    /// last step datainfo.Room is currentroom
                    Common.Global.data.ActionMappingRemove(datainfo.ActionMapping, true);
                }
            }
            catch { }
        }
        /// <summary>
        /// move box up
        /// </summary>
        private void Handler_Function_Up(ControlMenuEntry parControlMenuEntry, Object parData, Object parSender)
        {
            try
            {
                // Negative rows move up, and true asks for placement before a box already in the
                // target row, while Handler_Function_Down moves one row down and passes false.
                this.BoxMoveRows(parData as BoxControl, -1, true);
            }
            catch { }
        }
        /// <summary>
        /// move box down
        /// </summary>
        private void Handler_Function_Down(ControlMenuEntry parControlMenuEntry, Object parData, Object parSender)
        {
            try
            {
                this.BoxMoveRows(parData as BoxControl, 1, false);
            }
            catch { }
        }
        /// <summary>
        /// remove selected coupler from selected function
        /// </summary>
        private void Handler_Function_Coupler_Remove(ControlMenuEntry parControlMenuEntry, Object parData, Object parSender)
        {
            try
            {
                Common.Global.DataInfo datainfo = parData as Common.Global.DataInfo;
                // Entries from the Remove coupler submenu carry the coupler as Unit and its
                // function; without both nothing is removed.
                if (datainfo != null && datainfo.Unit != null && datainfo.ActionMapping != null)
                {
                    Common.Global.data.UnitRemoveFromActionMapping(datainfo.Unit, datainfo.ActionMapping, true);
                }
            }
            catch { }
        }
        private void Handler_Function_Group_Disconnect(ControlMenuEntry parControlMenuEntry, Object parData, Object parSender)
        {
            try
            {
                Common.Global.DataInfo datainfo = parData as Common.Global.DataInfo;
                // Entries from the Disconnect from group submenu carry both the function and the
                // group; without both nothing changes.
                if (datainfo != null && datainfo.Group != null && datainfo.ActionMapping != null)
                {
                    Common.Global.data.GroupRemoveFromActionMapping(datainfo.Group, datainfo.ActionMapping, true);
                }
            }
            catch { }
        }
        private void Handler_Group_Remove(ControlMenuEntry parControlMenuEntry, Object parData, Object parSender)
        {
            try
            {
                Common.Global.DataInfo datainfo = parData as Common.Global.DataInfo;
                // Entries from both Remove from room lists carry the group and the room; only the
                // group is passed on.
                if (datainfo != null && datainfo.Group != null && datainfo.Room != null)
                {
                    Common.Global.data.GroupRemove(datainfo.Group, true);
                }
            }
            catch { }
        }
        private void Handler_Group_Ballast_Add(ControlMenuEntry parControlMenuEntry, Object parData, Object parSender)
        {
            try
            {
                Common.Global.DataInfo datainfo = parData as Common.Global.DataInfo;
                // Entries from the Add ballast submenu carry the ballast and the group; an entry
                // missing either does nothing.
                if (datainfo != null && datainfo.Group != null && datainfo.Unit != null)
                {
                    Common.Global.data.BallastAdd2Group(datainfo.Unit, datainfo.Group, true);
                }
            }
            catch { }
        }
        private void Handler_Group_Ballast_Remove(ControlMenuEntry parControlMenuEntry, Object parData, Object parSender)
        {
            try
            {
                Common.Global.DataInfo datainfo = parData as Common.Global.DataInfo;
                // Entries from the Remove ballast submenu carry the group and the ballast; note
                // that UnitRemoveFromGroup takes the group first.
                if (datainfo != null && datainfo.Group != null && datainfo.Unit != null)
                {
                    Common.Global.data.UnitRemoveFromGroup(datainfo.Group, datainfo.Unit, true);
                }
            }
            catch { }
        }
    }
}
