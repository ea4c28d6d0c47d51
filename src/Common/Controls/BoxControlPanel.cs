using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Drawing.Drawing2D;

namespace Common.Controls
{
    public partial class BoxControlPanel : UserControl
    {

        #region delegates

        /// <summary>
        /// Sets double-buffered user painting, links the drawn tool tip back to this panel,
        /// prepares the auto-scroll timer in a stopped state and hooks Layout so that resizing the
        /// panel recalculates and repaints it.
        /// </summary>
        public BoxControlPanel()
        {
            // Double Buffering
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            InitializeComponent();

            toolTip.BoxControlPanel = this;

            // At 20 ms the timer fires about 50 times a second while enabled, and each tick
            // scrolls 20 pixels in every direction flagged in mousePos, so scrolling runs at
            // roughly 1000 pixels per second per axis.
            scrollTimer.Interval = 20;
            // The timer stays off until ScrollPanel finds the pointer outside the visible area.
            scrollTimer.Enabled = false;
            scrollTimer.Tick += new EventHandler(scrollTimerHandler);

            this.Layout += new LayoutEventHandler(Event_Layout);
        }

        #endregion


        #region private members

        /// <summary>
        /// Hover state from the previous MouseMove; comparing against it lets MouseMove fire leave
        /// and enter handlers only when the object under the pointer actually changes.
        /// </summary>
        BoxControl_GraphicsObject previousMoveGraphicsObject = null;
        BoxControl previousMoveBoxControl = null;

        /// <summary>
        /// The committed selection. MouseUp copies the next* values in here; selectedGraphicsObject
        /// is the exception and is written at MouseDown.
        /// </summary>
        BoxControl selectedControl = null;
        BoxControlDataBase selectedData = null;
        BoxControl_GraphicsObject selectedGraphicsObject = null;

        /// <summary>
        /// Filled by the hit test in MouseDown and read by MouseMove and MouseUp. They are not
        /// cleared on MouseUp, so they keep pointing at the last pressed box until the next press
        /// or BoxClearAll.
        /// </summary>
        BoxControl nextSelectedControl = null;
        BoxControlDataBase nextSelectedData = null;
        BoxControl_GraphicsObject nextSelectedGraphicsObject = null;

        /// <summary>
        /// Connection selection follows the same next/selected pattern, but MouseUp applies it only
        /// when no box, box data or graphics object is selected.
        /// </summary>
        BoxControlConnection selectedConnection = null;
        BoxControl_GraphicsObject selectedConnectionGraphicsObject = null;

        /// <summary>
        /// Result of the connection hit test made at MouseDown.
        /// </summary>
        BoxControlConnection nextSelectedConnection = null;
        BoxControl_GraphicsObject nextSelectedConnectionGraphicsObject = null;

        /// <summary>
        /// Box under the pointer when the button went down, recorded only in drag-between-boxes
        /// mode and reset on every MouseUp. MouseMove starts DoDragDrop only while the pressed box
        /// still equals it.
        /// </summary>
        BoxControl dragStart = null;

        // external subscription to builder
        public BoxControlDataBase.BuildContentMenue dlgBuildContentMenue = null;

        // world connections
        public List<BoxControl> boxControlList = new List<BoxControl>();
        /// <summary>
        /// Drawn in list order by DrawConnectors and hit-tested from the last entry backwards.
        /// </summary>
        private List<BoxControlConnection> boxConnectionList = new List<BoxControlConnection>();

        // draw methods
        private BoxControlToolTip toolTip = new BoxControlToolTip();

        // draftsman Lines - detach and migth be time critical
        public List<BoxControlReversible> drawReversibleLineList = new List<BoxControlReversible>();

        // locks
        public object drawLock = new object();
        /// <summary>
        /// While redrawLocked is set, RedrawPanel and OnPaint only raise redrawRequired;
        /// RedrawUnLock clears the lock and redraws if that flag is set. The lock is a single flag,
        /// so one unlock ends any number of lock calls.
        /// </summary>
        private bool redrawLocked = false;
        private bool redrawRequired = false;

        // Panel
        private Point lastScrollPosition = new Point(0, 0);
        /// <summary>
        /// Reset to 10,10 at the start of every CalculatePositions and grown to the far edge of the
        /// content plus one; MaxWidth and MaxHeight build on it.
        /// </summary>
        private Point maxObjectPosition = new Point(10, 10);
        /// <summary>
        /// Only Y is written by the grid layout: the tallest row plus its margins, added below the
        /// content; X stays 0.
        /// </summary>
        private Point maxGridSize = new Point(0, 0);

        /// <summary>
        /// Pen width used by DrawReversible.
        /// </summary>
        public int reversibleWidth = 1;

        //Parameters
        private bool connectorOnTop = false;
        /// <summary>
        /// Copied into each connection when ConnectionSet creates it, so changing this value later
        /// does not affect connections that already exist.
        /// </summary>
        private BoxConnectorDisplay connectorDisplay = BoxConnectorDisplay.SelectedHighlight;
        public bool showGridLines = true;
        /// <summary>
        /// The three mode flags are tested as exact combinations in the mouse handlers: drag alone,
        /// connect alone, or move alone. Any other mix runs none of those branches and leaves only
        /// the graphics-object handlers active.
        /// </summary>
        private bool dragBetweenBoxes = true;
        private bool connectFromInsideBox = false;
        private bool moveFromInsideBox = false;

        // external subscriptions
        public BoxSelected delegateBoxSelected = null;
        /// <summary>
        /// All public hooks are optional; each Call* wrapper checks for null and swallows
        /// exceptions thrown by the host.
        /// </summary>
        public BoxPositionChanged delegateBoxPositionChanged = null;
        public BoxPositionRequest delegatePositionRequest = null;
        public BoxConnectRequest delegateConnectRequest = null;
        public BoxGuiConnectionFinalRequest delegateBoxGuiConnectionFinalRequest = null;
        public DragAndDropRequest delegateDragAndDropRequest = null;
        public DragAndDroppedDestination delegateDragAndDroppedDestination = null;
        public DragStartRequest delegateDragStartRequest = null;
        public DragAndDroppedSource delegateDragAndDroppedSource = null;
        public BoxToolTip delegateBoxToolTip = null;
        public BoxContextMenue delegateBoxContextMenue = null;

        // DnD
        private BoxControl lastRequest = null;

        // tooltip
        private BoxControl lastToolTipBox = null;
        /// <summary>
        /// Tool tip cache: the box and data of the last query and the strings returned for them.
        /// </summary>
        private object lastToolTipData = null;
        private bool toolTipChecked = false;
        private string lastToolTipTitle = String.Empty;
        private string lastToolTipText = String.Empty;

        // scroll direction
        private enum PntPos
        {
            /// <summary>
            /// Bit flags, so a corner combines two of them, for example Left | Top = 5.
            /// </summary>
            inside = 0,
            Left = 1,
            Right = 2,
            Top = 4,
            Bottom = 8
        }

        /// <summary>
        /// A WinForms timer, so its Tick runs on the UI thread and may touch the scroll bars
        /// directly.
        /// </summary>
        private Timer scrollTimer = new Timer();
        /// <summary>
        /// Last CheckPos result; ScrollPanel writes it and the timer tick reads it.
        /// </summary>
        private PntPos mousePos = PntPos.inside;
        /// <summary>
        /// Box, data and graphics object under the pointer, recomputed on every MouseMove.
        /// </summary>
        private BoxControl_GraphicsObject currentGraphicsObject = null;
        private BoxControl currentBoxControl = null;
        private BoxControlDataBase currentBoxBata = null;

        // Connect GUI
        private BoxControl lastConnectStart = null;
        /// <summary>
        /// Connect-check cache: start box and start user data, target box and target user data, and
        /// the result from the last host query.
        /// </summary>
        private object lastConnectDataStart = null;
        private BoxControl lastConnect = null;
        private object lastConnectData = null;
        private bool connectChecked = false;
        /// <summary>
        /// Reset to None by ConnectCheckReset together with the other cache fields.
        /// </summary>
        private ConnectionResult lastConnectCheck = BoxControlPanel.ConnectionResult.None;

        // BoxDrop
        private BoxControl lastDrop = null;
        /// <summary>
        /// Drop-check cache keyed on the target box and its data's UserData, holding the effect
        /// returned for them.
        /// </summary>
        private object lastDropData = null;
        private bool dropChecked = false;
        private DragDropEffects lastDropCheck = DragDropEffects.None;


        // BackImage
        private Image backImage = null;
        /// <summary>
        /// Holds a path only when the image was loaded from a file; setting an Image directly or
        /// removing it empties the name.
        /// </summary>
        private string backImageName = string.Empty;

        // output delegates
        public delegate void BoxSelected(BoxControl sender, BoxControlSelectionInfo parSelectionInfo);
        /// <summary>
        /// Raised after a box moved or changed size, following a panel redraw.
        /// </summary>
        public delegate void BoxPositionChanged(BoxControl sender);
        /// <summary>
        /// Returning false vetoes a position change; with no subscriber the answer is true.
        /// </summary>
        public delegate bool BoxPositionRequest(BoxControl box, BoxControlDataBase parBoxDataStart, int posX, int posY);

        // Request
        public delegate ConnectionResult BoxConnectRequest(BoxControl boxStart, BoxControlDataBase parBoxDataStart, BoxControl boxConnectTo, BoxControlDataBase parBoxDataConnectTo);
        /// <summary>
        /// Asked once when a connection gesture ends; with no subscriber the connection is allowed.
        /// </summary>
        public delegate bool BoxGuiConnectionFinalRequest(BoxControl boxStart, BoxControlDataBase parBoxDataStart, BoxControl boxConnectTo, BoxControlDataBase parBoxDataConnectTo);

        // Drag After Drop
        #region Drag And Dop
        public delegate DragDropEffects DragAndDropRequest(BoxControl sender, BoxControlDataBase parBoxData, DragEventArgs e, ref BoxControl.BoxSelectionType parSelectionType);
        public delegate void DragAndDroppedDestination(BoxControl sender, BoxControlDataBase parBoxData, DragEventArgs e);
        /// <summary>
        /// Returns the drag payload, with null meaning no drag; the host may narrow the allowed
        /// effects through the ref parameter.
        /// </summary>
        public delegate object DragStartRequest(BoxControl sender, BoxControlDataBase parBoxData, ref DragDropEffects dragDropEffects);
        /// <summary>
        /// Receives the final effect returned by DoDragDrop on the source side.
        /// </summary>
        public delegate void DragAndDroppedSource(BoxControl sender, BoxControlDataBase parBoxData, object parDragData, DragDropEffects dragDropEffects);
        #endregion

        // output delegate
        public delegate void BoxToolTip(BoxControl parBox, BoxControlDataBase parBoxData, ref string parTitle, ref string parText);
        /// <summary>
        /// Returns a menu for the box or empty space, or null to let the panel choose its own.
        /// </summary>
        public delegate ContextMenuStrip BoxContextMenue(BoxControl parBox, BoxControlDataBase parBoxData);
        #endregion


        #region public members

        /// <summary>
        /// Decides which connectors are drawn or highlighted; the value is copied into each new
        /// connection.
        /// </summary>
        public enum BoxConnectorDisplay
        {
            SelectedOnly = 0,
            SelectedHighlight,
            All
        }

        /// <summary>
        /// None also serves as the result when no connect subscriber exists or the pointer is over
        /// no box.
        /// </summary>
        public enum ConnectionResult
        {
            None = 0, Accepted, Refused, AlreadyConnected
        }



        /// <summary>
        /// Maps Accepted to Valid, AlreadyConnected to NoAction and Refused to Invalid; None and
        /// any other value stay at BoxSelectionType.None, which is what the connect target box is
        /// then given.
        /// </summary>
        public BoxControl.BoxSelectionType ConnectionResult2SelectionType(BoxControlPanel.ConnectionResult parConnectionResult)
        {
            BoxControl.BoxSelectionType boxSelectionTyp = BoxControl.BoxSelectionType.None;

            try
            {
                switch (parConnectionResult)
                {
                    case BoxControlPanel.ConnectionResult.Accepted:
                        boxSelectionTyp = BoxControl.BoxSelectionType.Valid;
                        break;
                    case BoxControlPanel.ConnectionResult.AlreadyConnected:
                        boxSelectionTyp = BoxControl.BoxSelectionType.NoAction;
                        break;
                    case BoxControlPanel.ConnectionResult.Refused:
                        boxSelectionTyp = BoxControl.BoxSelectionType.Invalid;
                        break;
                    default:
                        break;
                }
            }
            catch
            {
            }

            return boxSelectionTyp;
        }

        /// <summary>
        /// Panel-level menu builder, used by BuildMenuList when no box data is selected.
        /// </summary>
        public BoxControlDataBase.BuildContentMenue DlgBuildContentMenue
        {
            get { return dlgBuildContentMenue; }
            set { dlgBuildContentMenue = value; }
        }

        /// <summary>
        /// The designer's WinForms ToolTip component, separate from the tool tip the panel draws
        /// itself.
        /// </summary>
        public System.Windows.Forms.ToolTip ToolTip
        {
            get { return toolTip1; }
        }

        /// <summary>
        /// In relative mode the content is laid out in fractions of the control, so the control
        /// width is the extent. Otherwise it is the content's right edge plus the grid margin; for
        /// a grid whose last column ends at 300 this gives 300 + 1 + 0 = 301, because maxGridSize.X
        /// stays 0.
        /// </summary>
        public int MaxWidth
        {
            get
            {
                int width = 0;

                switch (posType)
                {
                    case PositionType.RelativePosManaged:
                        {
                            width = this.Width;
                        }
                        break;
                    default:
                        {
                            width = maxObjectPosition.X + maxGridSize.X;
                        }
                        break;
                }

                return width;
            }
        }

        /// <summary>
        /// Same rule vertically. With the last row ending at 200 and the tallest row 60 high, the
        /// margins 20 + 10 + 10 + 20 make maxGridSize.Y 120, so the height is 201 + 120 = 321,
        /// leaving one spare row of space below the grid.
        /// </summary>
        public int MaxHeight
        {
            get
            {
                int height = 0;

                switch (posType)
                {
                    case PositionType.RelativePosManaged:
                        {
                            height = this.Height;
                        }
                        break;
                    default:
                        {
                            height = maxObjectPosition.Y + maxGridSize.Y;
                        }
                        break;
                }

                return height;
            }
        }

        /// <summary>
        /// Maps onto BackColor, which the designer sets to transparent.
        /// </summary>
        public Color ViewColor
        {
            get { return this.BackColor; }
            set { this.BackColor = value; }
        }

        /// <summary>
        /// Chooses whether OnPaint draws connectors after the boxes or before them. The setter does
        /// not trigger a redraw.
        /// </summary>
        public Boolean ConnectorOnTop
        {
            get
            {
                return connectorOnTop;
            }
            set
            {
                connectorOnTop = value;
            }
        }

        /// <summary>
        /// Only connections created after the change pick up the new value.
        /// </summary>
        public BoxConnectorDisplay ConnectorDisplay
        {
            get
            {
                return connectorDisplay;
            }
            set
            {
                connectorDisplay = value;
            }
        }

        /// <summary>
        /// Read by DrawHelper on the next paint; the setter does not redraw.
        /// </summary>
        public Boolean ShowGridLines
        {
            get
            {
                return showGridLines;
            }
            set
            {
                showGridLines = value;
            }
        }

        /// <summary>
        /// Selects the mode that starts DoDragDrop from a box; it takes effect only while both
        /// inside-box flags are false.
        /// </summary>
        public Boolean DragBetweenBoxes
        {
            get
            {
                return dragBetweenBoxes;
            }
            set
            {
                dragBetweenBoxes = value;
            }
        }

        /// <summary>
        /// Selects the mode that routes mouse events to the box's Connect_* methods; it takes
        /// effect only while the other two flags are false.
        /// </summary>
        public Boolean ConnectFromInsideBox
        {
            get
            {
                return connectFromInsideBox;
            }
            set
            {
                connectFromInsideBox = value;
            }
        }

        /// <summary>
        /// Selects the mode that routes mouse events to the box's Move_* methods; it takes effect
        /// only while the other two flags are false.
        /// </summary>
        public Boolean MoveFromInsideBox
        {
            get
            {
                return moveFromInsideBox;
            }
            set
            {
                moveFromInsideBox = value;
            }
        }
        #endregion


        #region event methods

        // event method for box selected
        private void CallBoxSelected(BoxControl sender, BoxControlDataBase parBoxData, MouseButtons parMouseButtons)
        {
            // Redraws first, then decides which data the selection refers to, rebuilds the control
            // menu and finally notifies the host with button and modifier state packed into
            // keyState.
            try
            {
                RedrawPanel();

                BoxControlSelectionInfo sel = new BoxControlSelectionInfo();
                sel.boxData = parBoxData;
                if (sender != null)
                {
                    // In whole-box selection mode the box's own Data replaces the item that was
                    // clicked.
                    if (sender.SelectionMode == BoxControl.BoxSelectionMode.WholeBox)
                    {
                        sel.boxData = sender.Data;
                    }
                }

                // The menu is rebuilt before the host callback, so ControlMenu already reflects
                // the new selection while the host handles it.
                BuildMenuList(sender, sel.boxData);

                if (delegateBoxSelected != null)
                {
                    // Modifier keys are sampled now, when the call happens, not when the mouse
                    // button was pressed.
                    Keys modif = ModifierKeys;

                    // Bits are left 1, right 2, Shift 4, Alt 8, middle 16, Control 32; for example
                    // a left click with Shift held gives 0x1 | 0x4 = 5.
                    sel.keyState = 0;
                    sel.keyState |= ((parMouseButtons & MouseButtons.Left) == MouseButtons.Left) ? 0x1 : 0;
                    sel.keyState |= ((parMouseButtons & MouseButtons.Right) == MouseButtons.Right) ? 0x2 : 0;
                    sel.keyState |= ((modif & Keys.Shift) == Keys.Shift) ? 0x4 : 0;
                    sel.keyState |= ((modif & Keys.Alt) == Keys.Alt) ? 0x8 : 0;
                    sel.keyState |= ((parMouseButtons & MouseButtons.Middle) == MouseButtons.Middle) ? 0x10 : 0;
                    sel.keyState |= ((modif & Keys.Control) == Keys.Control) ? 0x20 : 0;

                    delegateBoxSelected(sender, sel);
                }
            }
            catch
            {
            }
        }

        // event method for box context menue selected
        private ContextMenuStrip CallBoxContextMenue(BoxControl parBox, BoxControlDataBase parBoxData)
        {
            // Returns null when there is no subscriber or the host throws, which makes MouseUp
            // fall back to the panel's own menus.
            ContextMenuStrip retMenue = null;

            try
            {
                if (delegateBoxContextMenue != null)
                {
                    retMenue = delegateBoxContextMenue(parBox, parBoxData);
                }
            }
            catch
            {
            }

            return retMenue;
        }

        // event method for box moved and changed
        public void CallBoxPositionChanged(BoxControl sender)
        {
            // The redraw comes before the host call, so positions are recalculated by the time the
            // host reacts.
            try
            {
                RedrawPanel();

                if (delegateBoxPositionChanged != null)
                {
                    delegateBoxPositionChanged(sender);
                }
            }
            catch
            {
            }
        }

        // event method for drag and drop request from a box
        private DragDropEffects CallDragAndDropRequest(DragEventArgs e)
        {
            // Runs on every DragOver. It finds the topmost box and its data under the pointer,
            // reuses the cached effect while box and UserData are unchanged, and otherwise asks
            // the host and highlights the box with the selection type the host returns.
            DragDropEffects dragDropEffects = DragDropEffects.None;
            BoxControl.BoxSelectionType parSelectionType = BoxControl.BoxSelectionType.None;
            Boolean preCheck = true;

            try
            {
                // DragEventArgs carries screen coordinates, so they are converted to content
                // coordinates before the hit test.
                Point mpos = PositionScreen2View(e.X, e.Y);

                BoxControl box = null;
                BoxControlDataBase parBoxData = null;

                box = findBox(mpos, null);
                if (box != null)
                {
                    parBoxData = box.GetData(mpos);
                }

                // The cache compares the UserData reference, not the data wrapper.
                object parBoxUserData = (parBoxData != null) ? parBoxData.UserData : null;
                // Without a subscriber the effect stays None, so nothing can be dropped on the
                // panel.
                if (delegateDragAndDropRequest != null)
                {
                    if (dropChecked)
                    {
                        if (lastDrop != null)
                        {
                            // A cache hit requires a box, so while the pointer is over empty space
                            // the host is asked on every DragOver.
                            if ((lastDrop == box) && (lastDropData == parBoxUserData))
                            {
                                dragDropEffects = lastDropCheck;
                                preCheck = false;
                            }
                        }
                    }

                    // When the pointer has moved off the previously highlighted box, that box gets
                    // its saved selection back before any new highlight is applied.
                    if (lastRequest != null)
                    {
                        if (lastRequest != box)
                        {
                            lastRequest.SelectionRestore();
                        }
                    }

                    if (preCheck)
                    {
                        dragDropEffects = delegateDragAndDropRequest(box, parBoxData, e, ref parSelectionType);
                        if (box != null)
                        {
                            // The backup is taken only when the pointer first reaches this box, so
                            // a later restore returns to the state from before the drag and not to
                            // an intermediate highlight.
                            if (lastRequest != box)
                            {
                                box.SelectionBackup();
                            }

                            // Buttons are rebuilt from the KeyState bits 1, 2 and 16; each later
                            // test overwrites the earlier one, so middle outranks right, which
                            // outranks left.
                            MouseButtons parMouseButtons = MouseButtons.None;
                            parMouseButtons = ((e.KeyState & 0x1) == 0x1) ? MouseButtons.Left : parMouseButtons;
                            parMouseButtons = ((e.KeyState & 0x2) == 0x2) ? MouseButtons.Right : parMouseButtons;
                            parMouseButtons = ((e.KeyState & 0x10) == 0x10) ? MouseButtons.Middle : parMouseButtons;

                            box.SelectionSet(parSelectionType, parBoxData, false, false, parMouseButtons);
                        }
                    }

                    // The cache is refreshed even after a cache hit; lastRequest is also updated
                    // to null when the pointer is over empty space.
                    lastRequest = box;
                    lastDrop = box;
                    lastDropData = parBoxUserData;
                    dropChecked = true;
                    lastDropCheck = dragDropEffects;
                }
            }
            catch
            {
            }

            return dragDropEffects;
        }

        /// <summary>
        /// Removes the drag highlight when the pointer leaves the panel. The drop cache is kept, so
        /// re-entering over the same box reuses the cached effect.
        /// </summary>
        private void CallDragAndDropLeave()
        {
            try
            {
                if (lastRequest != null)
                {
                    lastRequest.SelectionRestore();
                    lastRequest = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Restores the highlighted box, passes the drop to the host and clears the drop cache so
        /// that the next drag starts without stale answers.
        /// </summary>
        private void CallDragAndDroppedDestination(BoxControl sender, BoxControlDataBase parBoxData, DragEventArgs e)
        {
            try
            {
                if (lastRequest != null)
                {
                    lastRequest.SelectionRestore();
                    lastRequest = null;
                }

                if (delegateDragAndDroppedDestination != null)
                {
                    delegateDragAndDroppedDestination(sender, parBoxData, e);
                }

                DropCheckReset();
            }
            catch
            {
            }
        }

        // single delegate for NotCompatible oder DispatchOutCome in one call
        private void CallDragAndDroppedSource(BoxControl sender, BoxControlDataBase parBoxData, Object parDragData, DragDropEffects dragDropEffects)
        {
            // Called after DoDragDrop returns with the final effect; it clears the drop cache on
            // the source side as well.
            try
            {
                if (delegateDragAndDroppedSource != null)
                {
                    delegateDragAndDroppedSource(sender, parBoxData, parDragData, dragDropEffects);
                }

                DropCheckReset();
            }
            catch
            {
            }
        }

        /// <summary>
        /// With no subscriber this returns null, so MouseMove never starts a drag.
        /// </summary>
        private object CallDragStartRequest(BoxControl sender, BoxControlDataBase parBoxData, ref DragDropEffects dragDropEffects)
        {
            object ret = null;

            try
            {
                if (delegateDragStartRequest != null)
                {
                    ret = delegateDragStartRequest(sender, parBoxData, ref dragDropEffects);
                }
            }
            catch
            {
            }

            return ret;
        }

        // moved from, compare items and dispatch from calling function
        public Boolean CallBoxPositionRequest(BoxControl parBox, BoxControlDataBase parBoxData, int parX, int parY)
        {
            // Defaults to true, so a position is applied unless a subscriber returns false.
            Boolean applyPosition = true;

            try
            {
                if (delegatePositionRequest != null)
                {
                    applyPosition = delegatePositionRequest(parBox, parBoxData, parX, parY);
                }
            }
            catch
            {
            }

            return applyPosition;
        }

        /// <summary>
        /// Answers whether a connection from a start box and data to a target box and data is
        /// possible, and highlights the target accordingly. Repeated queries with the same four
        /// references return the cached result without calling the host. Without a subscriber the
        /// result is None and nothing is highlighted.
        /// </summary>
        public ConnectionResult CallBoxConnectRequest(BoxControl boxStart, BoxControlDataBase parBoxDataStart, BoxControl boxConnectTo, BoxControlDataBase parBoxDataConnectTo, MouseButtons parMouseButtons)
        {
            ConnectionResult result = ConnectionResult.None;

            result = ConnectionResult.Accepted;
            Boolean preCheck = true;

            try
            {
                result = ConnectionResult.None;

                // The cache keys on UserData references, while the host receives the full data
                // objects.
                object parUserDataStart = (parBoxDataStart != null) ? parBoxDataStart.UserData : null;
                object parUserDataConnect = (parBoxDataConnectTo != null) ? parBoxDataConnectTo.UserData : null;

                if (delegateConnectRequest != null)
                {
                    if (connectChecked)
                    {
                        if (lastConnectStart == boxStart)
                        {
                            if (lastConnectDataStart == parUserDataStart)
                            {
                                if (lastConnect == boxConnectTo)
                                {
                                    // A cached answer is reused only when there is a target box;
                                    // while the pointer is over no box, this branch is skipped.
                                    if (lastConnect != null)
                                    {
                                        if (lastConnectData == parUserDataConnect)
                                        {
                                            result = lastConnectCheck;
                                            preCheck = false;
                                        }
                                    }
                                }
                            }

                        }
                    }

                    if (preCheck)
                    {
                        // Only a real target is sent to the host; over empty space the result
                        // stays None and only the previous target's highlight is undone.
                        if (boxConnectTo != null)
                        {
                            result = delegateConnectRequest(boxStart, parBoxDataStart, boxConnectTo, parBoxDataConnectTo);

                            if (boxConnectTo != null)
                            {
                                // When the target changes, the old target's selection is restored
                                // and the new one backed up, so each box returns to its own state
                                // once the pointer leaves it.
                                if (lastConnect != boxConnectTo)
                                {
                                    if (lastConnect != null)
                                    {
                                        lastConnect.SelectionRestore();
                                    }
                                    if (boxConnectTo != null)
                                    {
                                        boxConnectTo.SelectionBackup();
                                    }
                                }

                                // The lock turns any RedrawPanel calls made during SelectionSet
                                // into a pending flag; RedrawUnLock(true) then draws once, whether
                                // or not a redraw was requested.
                                RedrawLock();
                                BoxControl.BoxSelectionType tmpBoxSelectionType = ConnectionResult2SelectionType(result);
                                boxConnectTo.SelectionSet(tmpBoxSelectionType, parBoxDataConnectTo, false, false, parMouseButtons);
                                RedrawUnLock(true);
                            }
                        }
                        else
                        {
                            if (boxConnectTo == null)
                            {
                                if (lastConnect != null)
                                {
                                    lastConnect.SelectionRestore();
                                }
                            }

                        }
                    }

                    // The cache is written after every query, including queries over empty space,
                    // so a move back onto the same target and data counts as a hit.
                    lastConnectStart = boxStart;
                    lastConnectDataStart = parUserDataStart;
                    lastConnect = boxConnectTo;
                    lastConnectData = parUserDataConnect;
                    connectChecked = true;
                    lastConnectCheck = result;


                }
            }
            catch
            {
            }

            return result;
        }

        // Check, if final connection possible
        public Boolean CallBoxGuiConnectionFinalRequest(BoxControl boxStart, BoxControlDataBase parBoxDataStart, BoxControl boxConnectTo, BoxControlDataBase parBoxDataConnectTo)
        {
            // Defaults to true when there is no subscriber. The connect cache is reset in either
            // case, so the next connection gesture queries the host afresh.
            Boolean finalCheck = true;

            try
            {
                if (delegateBoxGuiConnectionFinalRequest != null)
                {
                    finalCheck = delegateBoxGuiConnectionFinalRequest(boxStart, parBoxDataStart, boxConnectTo, parBoxDataConnectTo);
                }

                ConnectCheckReset();
            }
            catch
            {
            }

            return finalCheck;
        }

        // ask for toolTip
        public void CallBoxToolTip(BoxControl parBox, BoxControlDataBase parBoxData, ref String parTooltipTitle, ref String parTooltipText)
        {
            // Starts with empty title and text. When the same non-null box and the same data
            // object were queried last time, the cached strings are filled in first; the host is
            // then called and may keep or replace them, and the outcome becomes the new cache.
            // Without a subscriber both strings stay empty.
            Boolean callDelegate = true;

            try
            {
                parTooltipTitle = String.Empty;
                parTooltipText = String.Empty;

                object parUserData = (parBoxData != null) ? parBoxData.UserData : null;

                if (delegateBoxToolTip != null)
                {
                    if (toolTipChecked)
                    {
                        if (lastToolTipBox == parBox)
                        {
                            if (lastToolTipBox != null)
                            {
                                if (lastToolTipData == parBoxData)
                                {
                                    parTooltipTitle = lastToolTipTitle;
                                    parTooltipText = lastToolTipText;
                                }
                            }
                        }
                    }

                    if (callDelegate)
                    {
                        delegateBoxToolTip(parBox, parBoxData, ref parTooltipTitle, ref parTooltipText);
                    }

                    lastToolTipBox = parBox;
                    lastToolTipData = parBoxData;
                    toolTipChecked = true;
                    lastToolTipTitle = parTooltipTitle;
                    lastToolTipText = parTooltipText;
                }
            }
            catch
            {
            }

        }

        #endregion


        #region paint

        // redraw System
        public void RedrawLock()
        {
            try
            {
                // Sets the one shared flag; RedrawPanel and OnPaint check it.
                redrawLocked = true;
            }
            catch
            {
            }
        }

        // unlock redraw, draw if requested
        public void RedrawUnLock()
        {
            // Draws only if a redraw was requested while the lock was held.
            RedrawUnLock(false);
        }

        // unlock redraw, draw if requested or parameter
        public void RedrawUnLock(Boolean parRedraw)
        {
            try
            {
                redrawLocked = false;
                // Passing true forces a redraw even when nothing was requested during the lock.
                if ((redrawRequired) || (parRedraw))
                {
                    RedrawPanel();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores copies of both end points; the line is painted black at reversibleWidth on every
        /// paint until ReversibleClear runs. Nothing is repainted until ReversibleDraw or another
        /// redraw.
        /// </summary>
        public void ReversibleAdd(Point parStart, Point parEnd)
        {
            try
            {
                BoxControlReversible refRev = new BoxControlReversible();

                refRev.ptStart = new Point(parStart.X, parStart.Y);
                refRev.ptEnd = new Point(parEnd.X, parEnd.Y);

                drawReversibleLineList.Add(refRev);
            }
            catch
            {
            }
        }

        public void ReversibleClear()
        {
            try
            {
                // Only empties the list; a redraw is needed for the lines to disappear.
                drawReversibleLineList.Clear();
            }
            catch
            {
            }
        }

        public void ReversibleDraw()
        {
            try
            {
                // Redraws the whole panel, which includes the reversible lines.
                RedrawPanel();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Under drawLock, either flags a pending redraw while the panel is locked, or renders the
        /// full content into a bitmap of MaxWidth by MaxHeight and copies it onto the control
        /// shifted by the scroll offset. Exceptions such as a zero-sized bitmap in relative mode
        /// are swallowed, so nothing is painted then.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                lock (drawLock)
                {
                    if (redrawLocked)
                    {
                        redrawRequired = true;
                    }
                    else
                    {
                        redrawRequired = false;

                        // The Graphics overload gives the bitmap the resolution of the control's
                        // drawing surface.
                        Bitmap bmp = new Bitmap(MaxWidth, MaxHeight, e.Graphics);

                        Graphics gph = Graphics.FromImage(bmp);

                        // change scroll size
                        this.AutoScrollMinSize = bmp.Size;

                        // Antialiasing is set on the offscreen graphics, so it applies to every
                        // drawing step below.
                        gph.SmoothingMode = SmoothingMode.AntiAlias;
                        gph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                        // create background
                        DrawBackground(gph);

                        // show helper
                        DrawHelper(gph);

                        // Painting order decides overlap: connectors go either under the boxes or,
                        // when connectorOnTop is set, over them.
                        if (!connectorOnTop)
                        {
                            DrawConnectors(gph);
                        }

                        // draw box controls
                        DrawBoxControls(gph);

                        if (connectorOnTop)
                        {
                            DrawConnectors(gph);
                        }

                        // Reversible lines and the drawn tool tip come last, so they sit above
                        // boxes and connectors.
                        DrawReversible(gph);
                        DrawToolTip(gph);


                        // write all to the forms graphic
                        e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);


                        // AutoScrollPosition is zero or negative, so scrolling 100 pixels right
                        // draws the bitmap at x = -100 and shows content from x = 100 at the left
                        // edge.
                        e.Graphics.DrawImage(bmp, 0, 0);

                        // Both objects are created on each paint and disposed here; an exception
                        // before this point skips the disposal.
                        gph.Dispose();
                        bmp.Dispose();
                    }

                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Reacts only to a Bounds change of this panel, such as a resize, and recalculates and
        /// repaints; layout events from child controls or other properties are ignored.
        /// </summary>
        private void Event_Layout(object sender, LayoutEventArgs e)
        {
            if (e.AffectedControl != null)
            {
                if (e.AffectedProperty != null)
                {
                    if (e.AffectedProperty.ToString() == "Bounds")
                    {
                        if (e.AffectedControl is BoxControlPanel)
                        {
                            RedrawPanel();
                        }
                    }
                }
            }
        }

        // force a new panels drawing, external requests
        public void RedrawPanel()
        {
            // Recalculates geometry and schedules a paint; the drawing itself happens in OnPaint.
            // A throwaway 10x10 bitmap compatible with the control supplies a Graphics object for
            // measuring text and box sizes, and the control graphics is released immediately
            // after.
            try
            {
                if (redrawLocked)
                {
                    redrawRequired = true;
                }
                else
                {
                    // spring feder for the graphics
                    Graphics ctlGph = this.CreateGraphics();
                    Bitmap bmp = new Bitmap(10, 10, ctlGph);
                    ctlGph.Dispose();
                    Graphics gph = Graphics.FromImage(bmp);

                    // antialiasing
                    gph.SmoothingMode = SmoothingMode.AntiAlias;
                    gph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                    // get positions and parameter from boxes only
                    CalculatePositions(gph);

                    // get connection positions
                    CalculateConnectors();

                    // get the tool tip position
                    toolTip.CalculateToolTip(gph);

                    gph.Dispose();
                    bmp.Dispose();

                    // change scroll size
                    this.AutoScrollMinSize = new Size(MaxWidth, MaxHeight);

                    // draw box controls
                    this.Invalidate();
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Boxes paint in list order, so later entries cover earlier ones; BringBoxControlToFront
        /// relies on this and the hit tests search from the end to match.
        /// </summary>
        private void DrawBoxControls(Graphics parGraphics)
        {
            try
            {
                foreach (BoxControl refBox in boxControlList)
                {
                    refBox.Draw(parGraphics);
                }
            }
            catch
            {
            }
        }

        // show backgroud image in view
        private void DrawBackground(Graphics parGraphics)
        {
            // The image is stretched to the control's own size, not to the scrolled content, so on
            // a scrolled panel it covers only the top-left client-sized area of the content.
            try
            {
                if (backImage != null)
                {
                    parGraphics.DrawImage(backImage, 0, 0, this.Width, this.Height);
                }
            }
            catch
            {
            }
        }

        // show poperty helper
        private void DrawHelper(Graphics parGraphics)
        {
            // Draws grid lines only when there is at least one row with columns. The extent comes
            // from the end of the last row and the end of the last column in the last row;
            // horizontal lines are drawn at each row end and vertical lines at the column ends of
            // row 0.
            try
            {
                if (showGridLines)
                {
                    int maxW = 0;
                    int maxH = 0;
                    int txtLen;

                    // Guards the indexing below; an empty grid draws nothing.
                    if ((boxPosList.Count != 0) && (boxPosList[0].boxColumns.Count != 0))
                    {
                        maxH = this.boxPosList[boxPosList.Count - 1].xposYEnd;
                        maxW = this.boxPosList[boxPosList.Count - 1].boxColumns[boxPosList[boxPosList.Count - 1].boxColumns.Count - 1].posXEnd;

                        using (Pen pen = new Pen(Color.DarkGray))
                        {
                            // draw 2 borders
                            parGraphics.DrawLine(pen, new Point(0, 0), new Point(maxW, 0));
                            parGraphics.DrawLine(pen, new Point(0, 0), new Point(0, maxH));

                            // horizontal sections
                            for (txtLen = 0; txtLen < boxPosList.Count; txtLen++)
                            {
                                // The loop variable is reused as a row index and later as a column
                                // index.
                                parGraphics.DrawLine(pen, new Point(0, boxPosList[(txtLen)].xposYEnd), new Point(maxW, boxPosList[(txtLen)].xposYEnd));
                            }

                            // vertical sections use first row
                            for (txtLen = 0; txtLen < boxPosList[0].boxColumns.Count; txtLen++)
                            {
                                parGraphics.DrawLine(pen, new Point(boxPosList[0].boxColumns[(txtLen)].posXEnd, 0), new Point(boxPosList[0].boxColumns[(txtLen)].posXEnd, maxH));
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        // draw substance
        private void DrawConnectors(Graphics parGraphics)
        {
            try
            {
                // Each connection draws itself with the geometry prepared by CalculateConnectors.
                foreach (BoxControlConnection refConnection in boxConnectionList)
                {
                    refConnection.Draw(parGraphics);
                }
            }
            catch
            {
            }
        }

        private void DrawReversible(Graphics parGraphics)
        {
            try
            {
                // One pen is shared by all reversible lines and disposed afterwards.
                using (Pen pen = new Pen(Color.Black, reversibleWidth))
                {
                    foreach (BoxControlReversible refItem in drawReversibleLineList)
                    {
                        parGraphics.DrawLine(pen, refItem.ptStart, refItem.ptEnd);
                    }
                }
            }
            catch
            {
            }
        }

        private void DrawToolTip(Graphics parGraphics)
        {
            try
            {
                // Draws at the position computed by CalculateToolTip during the last RedrawPanel.
                toolTip.Draw(parGraphics);
            }
            catch
            {
            }
        }

        // get positions from boxes
        public void CalculatePositions(Graphics parGraphics)
        {
            // Measures and places every box. In grid modes row heights and one common column width
            // are measured, then boxes are placed cell by cell with border and spacing margins
            // added. In the other modes each box only recalculates itself. Finally the content
            // extent grows to cover each box's own maximum position and gains one pixel.
            try
            {
                maxObjectPosition.X = 10;
                maxObjectPosition.Y = 10;
                maxGridSize.X = 0;
                maxGridSize.Y = 0;


                switch (posType)
                {
                    case PositionType.Grid:
                    case PositionType.GridManaged:
                        {
                            // Coordinate loop names are swapped: PosXColumn walks rows and PosXRow
                            // walks columns.
                            int PosXParam = 0;
                            int PosYParam = 0;
                            int PosXColumn;
                            int PosXRow;
                            int tmpWidth;
                            int maxColumnW = 0;
                            int maxRowH = 0;
                            Size boxSize;
                            BoxControl tmpBox;

                            // clear max with
                            if (boxPosList.Count != 0)
                            {
                                // Column widths are kept only in row 0's columns, which act as the
                                // template for every row.
                                for (PosXRow = 0; PosXRow < boxPosList[0].boxColumns.Count; PosXRow++)
                                {
                                    boxPosList[0].boxColumns[PosXRow].boxMaxWidth = 0;
                                }
                            }

                            // find max row height and column width
                            foreach (BoxControlRow refCurrRow in boxPosList)
                            {
                                // clear max with
                                refCurrRow.boxMaxHeight = 0;
                                for (PosXRow = 0; PosXRow < refCurrRow.boxColumns.Count; PosXRow++)
                                {
                                    foreach (BoxControl refControlObjA in refCurrRow.boxColumns[PosXRow].boxControlList)
                                    {
                                        tmpBox = refControlObjA;

                                        // Rows with more columns than row 0 are not measured
                                        // beyond row 0's column count.
                                        if (boxPosList[0].boxColumns.Count > PosXRow)
                                        {
                                            boxSize = tmpBox.GetSize(parGraphics);
                                            // find max height of this row
                                            refCurrRow.boxMaxHeight = Math.Max(refCurrRow.boxMaxHeight, boxSize.Height);

                                            // find max width in grid
                                            boxPosList[0].boxColumns[PosXRow].boxMaxWidth = Math.Max(boxPosList[0].boxColumns[PosXRow].boxMaxWidth, boxSize.Width);
                                        }
                                    }
                                    // Tracks the widest column across the whole grid.
                                    maxColumnW = Math.Max(maxColumnW, boxPosList[0].boxColumns[PosXRow].boxMaxWidth);
                                }
                                // if no height provided use standards
                                if (refCurrRow.boxMaxHeight == 0)
                                {
                                    // An empty row still takes up 50 pixels, so it stays visible
                                    // in the layout.
                                    refCurrRow.boxMaxHeight = 50;
                                }
                                maxRowH = Math.Max(refCurrRow.boxMaxHeight, maxRowH);
                            }

                            // combine all row to biggest height by using result from above
                            if (boxPosList.Count != 0)
                            {
                                // Every column is set to the widest width, so all columns come out
                                // equally wide.
                                for (PosXRow = 0; PosXRow < boxPosList[0].boxColumns.Count; PosXRow++)
                                {
                                    boxPosList[0].boxColumns[PosXRow].boxMaxWidth = maxColumnW;
                                }
                            }

                            // set new positions
                            for (PosXColumn = 0; PosXColumn < boxPosList.Count; PosXColumn++)
                            {
                                // row start pos
                                boxPosList[PosXColumn].xposYStart = PosYParam;

                                PosXParam = 0;

                                // Box top equals row start + 20 + 10; a row starting at 0 places
                                // its boxes at y = 30.
                                PosYParam += posBoxGridSpaceYTop;
                                PosYParam += posBoxBorderTop;

                                // iterate over all grid columns of current row
                                for (PosXRow = 0; PosXRow < boxPosList[PosXColumn].boxColumns.Count; PosXRow++)
                                {
                                    // column start pos
                                    boxPosList[PosXColumn].boxColumns[PosXRow].posXStart = PosXParam;

                                    // add to next position in horizontal direction
                                    PosXParam += posBoxGridSpaceXLeft;
                                    // With the default margins each column adds 20 + 10 + width +
                                    // 10 + 20. For columns 100 wide, column 0 places boxes at x =
                                    // 30 and ends at 160, and column 1 starts at 160, places boxes
                                    // at 190 and ends at 320.
                                    PosXParam += posBoxBorderLeft;

                                    // set position of the boxes from horizontal grid (column) alligned
                                    foreach (BoxControl refControlObjA in boxPosList[PosXColumn].boxColumns[PosXRow].boxControlList)
                                    {
                                        tmpBox = refControlObjA;
                                        // Every box in one cell gets the same position, so boxes
                                        // sharing a cell are stacked on top of each other.
                                        tmpBox.SetPositionScreen(PosXParam, PosYParam);
                                        tmpBox.CalculateControl(parGraphics);
                                    }
                                    // maximum to existing columns width and to grid maximum
                                    tmpWidth = boxPosList[0].boxColumns[PosXRow].boxMaxWidth;

                                    // calculate in column end position
                                    PosXParam += tmpWidth;
                                    PosXParam += posBoxBorderRight;
                                    PosXParam += posBoxGridSpaceXRight;

                                    // column end pos
                                    boxPosList[PosXColumn].boxColumns[PosXRow].posXEnd = PosXParam;

                                    // find max X
                                    maxObjectPosition.X = Math.Max(maxObjectPosition.X, PosXParam);
                                }

                                // add additional rows width      
                                PosYParam += boxPosList[PosXColumn].boxMaxHeight;
                                // A row with tallest box 50 starting at 0 ends at 30 + 50 + 10 +
                                // 20 = 110, which is also where the next row starts.
                                PosYParam += posBoxBorderBottom;
                                PosYParam += posBoxGridSpaceYBottom;

                                // row end pos
                                boxPosList[PosXColumn].xposYEnd = PosYParam;

                                // find max Y
                                maxObjectPosition.Y = Math.Max(maxObjectPosition.Y, PosYParam);
                            }

                            // save maximum param for growable grid
                            maxGridSize.Y = maxRowH;
                            // The extra height covers one more row of the tallest height with its
                            // margins, so MaxHeight leaves that much space below the grid.
                            maxGridSize.Y += posBoxGridSpaceYTop;
                            maxGridSize.Y += posBoxBorderTop;
                            maxGridSize.Y += posBoxBorderBottom;
                            maxGridSize.Y += posBoxGridSpaceYBottom;
                        }
                        break;

                    case PositionType.ScreenPos:
                    case PositionType.ScreenPosManaged:
                    // Screen and relative modes keep the positions set elsewhere and only let each
                    // box recalculate its internals; the measured size is not used. The inner try
                    // keeps one failing box from stopping the rest.
                    case PositionType.RelativePosManaged:
                        {
                            Size boxSize;
                            foreach (BoxControl refControlObjA in boxControlList)
                            {
                                BoxControl tmpBox = refControlObjA;
                                try
                                {
                                    boxSize = tmpBox.GetSize(parGraphics);
                                    tmpBox.CalculateControl(parGraphics);
                                }
                                catch
                                {
                                }
                            }

                        }
                        break;
                }

                foreach (BoxControl refControlObjA in boxControlList)
                {
                    BoxControl tmpBox = refControlObjA;
                    try
                    {
                        // Each box reports its own far corner, which brings screen-positioned
                        // boxes and boxes wider than their cell into the extent.
                        Point parPos = tmpBox.MaxObjectPosition();
                        maxObjectPosition.X = Math.Max(maxObjectPosition.X, parPos.X);
                        maxObjectPosition.Y = Math.Max(maxObjectPosition.Y, parPos.Y);
                    }
                    catch
                    {
                    }
                }

                // One pixel is added so that the far edge itself stays inside the bitmap and
                // scroll area.
                maxObjectPosition.X += 1;
                maxObjectPosition.Y += 1;
            }
            catch
            {
            }
            finally
            {
            }
        }


        // Calculate line positions
        public void CalculateConnectors()
        {
            // Rebuilds each connection's drawing geometry from the current box positions and
            // updates its selection from the connected boxes; the per-connection try lets the
            // remaining connections proceed after a failure.
            try
            {
                foreach (BoxControlConnection refConnection in boxConnectionList)
                {
                    try
                    {
                        refConnection.GraphicCreate();
                        refConnection.SetSelectionByConnectedBox();
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
            finally
            {
            }
        }

        // swap to ablsolute scroll value, parX and parY is in view screen position
        public Point PositionPanel2View(int parX, int parY)
        {
            // Adds the scroll offset, which is zero or negative, to turn content coordinates into
            // client coordinates: content x 150 with the view scrolled 100 pixels gives client x
            // 50.
            Point tmp = new Point(0, 0);
            try
            {
                tmp.X = parX + this.AutoScrollPosition.X;
                tmp.Y = parY + this.AutoScrollPosition.Y;
            }
            catch
            {
            }
            return tmp;
        }

        /// <summary>
        /// Converts screen coordinates, as carried by DragEventArgs, first to client and then to
        /// content coordinates.
        /// </summary>
        public Point PositionScreen2View(int parX, int parY)
        {
            Point tmp = new Point(0, 0);
            try
            {
                tmp = this.PointToClient(new Point(parX, parY));
                tmp = PositionView2Panel(tmp.X, tmp.Y);
            }
            catch
            {
            }
            return tmp;
        }


        // swap to relative scroll vlue
        public Point PositionView2Panel(int parX, int parY)
        {
            // Subtracts the scroll offset to turn client coordinates into content coordinates:
            // client x 50 with the view scrolled 100 pixels gives content x 150.
            Point tmp = new Point(0, 0);
            try
            {
                tmp.X = parX - this.AutoScrollPosition.X;
                tmp.Y = parY - this.AutoScrollPosition.Y;
            }
            catch
            {
            }
            return tmp;
        }


        private void scrollTimerHandler(object sender, EventArgs e)
        {
            try
            {
                // Scrolls once per tick in the directions recorded by the last ScrollPanel call.
                ScrollWindow(mousePos);
            }
            catch
            {
            }
        }

        // starts a scroll to parameter, parameter is in image coordinates
        public void ScrollPanel(Point parPosMouse)
        {
            // Expects the pointer in content coordinates and expresses the visible client area in
            // the same frame. Scrolled 100 pixels right with a 400 by 300 client area, the
            // rectangle spans x 100 to 500, so a pointer at x 520 yields Right and the timer
            // starts; back inside, the timer stops.
            try
            {
                // resolve to origin, change of vision frame
                Rectangle rcPosClient = new Rectangle(ClientRectangle.Left - this.AutoScrollPosition.X,
                    ClientRectangle.Top - this.AutoScrollPosition.Y,
                    ClientRectangle.Width,
                    ClientRectangle.Height);

                mousePos = CheckPos(rcPosClient, parPosMouse);
                // The timer runs exactly while the pointer lies outside the visible area.
                scrollTimer.Enabled = mousePos != PntPos.inside;
            }
            catch
            {
            }
        }

        // stops automatic scroll
        public void ScrollPanelEnd()
        {
            try
            {
                // Stops auto-scrolling regardless of where the pointer is.
                scrollTimer.Enabled = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Tests each direction flag separately, so a corner value such as Left | Top scrolls both
        /// axes on the same tick. CheckPos never sets Left and Right together, or Top and Bottom
        /// together.
        /// </summary>
        private void ScrollWindow(PntPos parPos)
        {
            try
            {
                if (parPos != PntPos.inside)
                {
                    int scrollDelta = 20;
                    ScrollWnd(this.Handle, parPos & PntPos.Left, -scrollDelta);
                    ScrollWnd(this.Handle, parPos & PntPos.Right, scrollDelta);
                    ScrollWnd(this.Handle, parPos & PntPos.Top, -scrollDelta);
                    ScrollWnd(this.Handle, parPos & PntPos.Bottom, scrollDelta);
                }
            }
            catch
            {
            }
        }

        private void ScrollWindow2Pos(int parPosX, int parPosY)
        {
            try
            {
                HorizontalScroll.Value = Math.Abs(parPosX);
                HorizontalScroll.Value = Math.Abs(parPosX);
                VerticalScroll.Value = Math.Abs(parPosY);
                VerticalScroll.Value = Math.Abs(parPosY);
            }
            catch
            {
            }
        }

        // scrolls the view window of the panel
        private void ScrollWnd(IntPtr handle, PntPos parDirection, int pixels)
        {
            // Moves the matching scroll bar by the given number of pixels, clamped to the bar's
            // Minimum and Maximum; at value 0 a step of -20 stays 0. An axis without a visible
            // scroll bar is left alone.
            try
            {
                switch (parDirection)
                {
                    case PntPos.Left:
                    case PntPos.Right:
                        {
                            if (HorizontalScroll.Visible)
                            {
                                int val = HorizontalScroll.Value + pixels;
                                val = Math.Max(val, HorizontalScroll.Minimum);
                                val = Math.Min(val, HorizontalScroll.Maximum);
                                HorizontalScroll.Value = val;
                            }
                        }
                        break;
                    case PntPos.Top:
                    case PntPos.Bottom:
                        {
                            if (VerticalScroll.Visible)
                            {
                                int val = VerticalScroll.Value + pixels;
                                val = Math.Max(val, VerticalScroll.Minimum);
                                val = Math.Min(val, VerticalScroll.Maximum);
                                VerticalScroll.Value = val;
                            }
                        }
                        break;
                    case PntPos.inside:
                    default:
                        break;
                }
            }
            catch
            {
            }
        }


        // calculate out of panel
        private PntPos CheckPos(Rectangle parRect, Point parPnt)
        {
            // Point and rectangle must use the same coordinates. Rectangle.Right and Bottom lie
            // one past the last pixel, and the comparisons are strict, so points on the edges,
            // including x equal to Right, count as inside.
            PntPos rVal = PntPos.inside;
            try
            {
                if (parRect.Left > parPnt.X)
                    rVal |= PntPos.Left;
                else if (parRect.Right < parPnt.X)
                    rVal |= PntPos.Right;

                if (parRect.Top > parPnt.Y)
                    rVal |= PntPos.Top;
                else if (parRect.Bottom < parPnt.Y)
                    rVal |= PntPos.Bottom;
            }
            catch
            {
            }
            return rVal;
        }
        #endregion


        #region mouse and drag

        /// <summary>
        /// Hit-tests the press position and fills the next* fields: the topmost box, the connection
        /// under the pointer, and the box's data and graphics object. It then starts a connect or
        /// move gesture if that mode is active and finally calls the pressed object's MouseDown
        /// handler.
        /// </summary>
        private void BoxControlPanel_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Mouse event coordinates are client-relative, so they are shifted into content
                // coordinates.
                Point mpos = PositionView2Panel(e.X, e.Y);

                nextSelectedControl = null;
                nextSelectedData = null;
                nextSelectedConnection = null;
                nextSelectedConnectionGraphicsObject = null;
                nextSelectedGraphicsObject = null;

                nextSelectedControl = findBox(mpos, null);

                boxConnectionFindGraphicsObject(mpos, ref nextSelectedConnection, ref nextSelectedConnectionGraphicsObject);

                // When another box is hit on top of the selected one, the selected box still wins
                // if one of its graphics objects lies at the point; it then keeps the previously
                // selected data.
                if (selectedControl != null)
                {
                    if (selectedControl != nextSelectedControl)
                    {
                        nextSelectedGraphicsObject = selectedControl.GetGraphicsObject(mpos);
                        if (nextSelectedGraphicsObject != null)
                        {
                            nextSelectedControl = selectedControl;
                            nextSelectedData = selectedData;
                        }
                    }
                }

                if (nextSelectedControl != null)
                {
                    // Data and graphics object are looked up only when the selected-box override
                    // above did not already supply them.
                    if (nextSelectedGraphicsObject == null)
                    {
                        nextSelectedData = nextSelectedControl.GetData(mpos);
                        nextSelectedGraphicsObject = nextSelectedControl.GetGraphicsObject(mpos);
                    }

                }

                // In drag mode the drag start is recorded even when it is null, which clears any
                // earlier value.
                if ((connectFromInsideBox == false) && (moveFromInsideBox == false) && (dragBetweenBoxes == true))
                {
                    dragStart = nextSelectedControl;
                }

                if ((connectFromInsideBox == true) && (moveFromInsideBox == false) && (dragBetweenBoxes == false))
                {
                    if (nextSelectedControl != null)
                    {
                        if (nextSelectedGraphicsObject != null)
                        {
                            // Only graphics objects active for the box's current selection state
                            // start a connect or move gesture, or get the handler call below.
                            if (nextSelectedGraphicsObject.isActive(nextSelectedControl.HasSelection))
                            {
                                Point dummy = nextSelectedControl.connectionList[nextSelectedControl.moveConnectorPos];
                                nextSelectedControl.Connect_MouseDown(nextSelectedControl, dummy, e, false);
                            }
                        }
                    }
                }

                if ((connectFromInsideBox == false) && (moveFromInsideBox == true) && (dragBetweenBoxes == false))
                {
                    if (nextSelectedControl != null)
                    {
                        if (nextSelectedGraphicsObject != null)
                        {
                            if (nextSelectedGraphicsObject.isActive(nextSelectedControl.HasSelection))
                            {
                                Point dummy = nextSelectedControl.connectionList[nextSelectedControl.moveConnectorPos];
                                nextSelectedControl.Move_MouseDown(nextSelectedControl, null, e);
                            }
                        }
                    }
                }

                // The selected graphics object is committed at the press, while the selected box
                // and data are committed only in MouseUp.
                selectedGraphicsObject = nextSelectedGraphicsObject;

                if (nextSelectedControl != null)
                {
                    if (nextSelectedGraphicsObject != null)
                    {
                        if (nextSelectedGraphicsObject.isActive(nextSelectedControl.HasSelection))
                        {
                            if (nextSelectedGraphicsObject.Handler_MouseDown != null)
                            {
                                nextSelectedGraphicsObject.Handler_MouseDown(nextSelectedControl, nextSelectedGraphicsObject, e);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Tracks hover by firing leave and enter handlers when the graphics object under the
        /// pointer changes, and forwards movement to the object pressed at the last MouseDown. If
        /// that object is not active, a left-button move runs the current mode's drag, connect or
        /// move step. The tool tip is refreshed when the hovered box changes.
        /// </summary>
        private void BoxControlPanel_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                Point mpos = PositionView2Panel(e.X, e.Y);

                currentBoxControl = null;
                currentBoxBata = null;
                currentGraphicsObject = null;

                boxControlFindGraphicsObject(mpos, ref currentBoxControl, ref currentGraphicsObject);

                if (currentBoxControl != null)
                {
                    currentBoxBata = currentBoxControl.GetData(mpos);
                }

                // Leave is sent to the old object before enter is sent to the new one, each only
                // if it is active for its box's selection state.
                if (currentGraphicsObject != previousMoveGraphicsObject)
                {
                    if (previousMoveBoxControl != null)
                    {
                        if (previousMoveGraphicsObject != null)
                        {
                            if (previousMoveGraphicsObject.isActive(previousMoveBoxControl.HasSelection))
                            {
                                if (previousMoveGraphicsObject.Handler_MouseLeave != null)
                                {
                                    previousMoveGraphicsObject.Handler_MouseLeave(previousMoveBoxControl, previousMoveGraphicsObject, e);
                                }
                            }
                        }
                    }

                    if (currentBoxControl != null)
                    {
                        if (currentGraphicsObject != null)
                        {
                            if (currentGraphicsObject.isActive(currentBoxControl.HasSelection))
                            {
                                if (currentGraphicsObject.Handler_MouseEnter != null)
                                {
                                    currentGraphicsObject.Handler_MouseEnter(currentBoxControl, currentGraphicsObject, e);
                                }
                            }
                        }
                    }
                }

                if (nextSelectedControl != null)
                {
                    if (nextSelectedGraphicsObject != null)
                    {
                        if (nextSelectedGraphicsObject.isActive(nextSelectedControl.HasSelection))
                        {
                            if (nextSelectedGraphicsObject.Handler_MouseMove != null)
                            {
                                nextSelectedGraphicsObject.Handler_MouseMove(nextSelectedControl, nextSelectedGraphicsObject, e);
                            }
                        }
                        else
                        {
                            // Mode gestures react only to the left button.
                            switch (e.Button)
                            {
                                case MouseButtons.Left:
                                    {
                                        if ((connectFromInsideBox == false) && (moveFromInsideBox == false) && (dragBetweenBoxes == true))
                                        {
                                            if (dragStart != null)
                                            {
                                                // A drag starts only from the box on which the
                                                // button went down.
                                                if (nextSelectedControl == dragStart)
                                                {
                                                    object dragData = null;
                                                    // All effects, including Scroll, are offered by
                                                    // default; the host may reduce them through the ref
                                                    // argument.
                                                    DragDropEffects dragDropEffects = DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link | DragDropEffects.Scroll;

                                                    dragData = CallDragStartRequest(nextSelectedControl, nextSelectedData, ref dragDropEffects);
                                                    if (dragData != null)
                                                    {
                                                        // DoDragDrop does not return until the drop ends or
                                                        // is cancelled; the source delegate then receives
                                                        // the effect that was applied.
                                                        DragDropEffects dde = DoDragDrop(dragData, dragDropEffects);
                                                        CallDragAndDroppedSource(nextSelectedControl, nextSelectedData, dragData, dde);
                                                    }
                                                }
                                            }
                                        }

                                        if ((connectFromInsideBox == true) && (moveFromInsideBox == false) && (dragBetweenBoxes == false))
                                        {
                                            if (nextSelectedControl != null)
                                            {
                                                if (nextSelectedGraphicsObject != null)
                                                {
                                                    if (nextSelectedGraphicsObject.isActive(nextSelectedControl.HasSelection))
                                                    {
                                                        nextSelectedControl.Connect_MouseMove(nextSelectedControl, e);
                                                    }
                                                }
                                            }
                                        }

                                        if ((connectFromInsideBox == false) && (moveFromInsideBox == true) && (dragBetweenBoxes == false))
                                        {
                                            if (nextSelectedControl != null)
                                            {
                                                if (nextSelectedGraphicsObject != null)
                                                {
                                                    if (nextSelectedGraphicsObject.isActive(nextSelectedControl.HasSelection))
                                                    {
                                                        nextSelectedControl.Move_MouseMove(nextSelectedControl, null, e);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }

                // Tool tip text is asked for only when the hovered box changes, so moving between
                // items inside one box keeps the same text. It is placed at the pointer's content
                // position.
                if (previousMoveBoxControl != currentBoxControl)
                {
                    string tooltipText = string.Empty;
                    string tooltipTitle = string.Empty;

                    CallBoxToolTip(currentBoxControl, currentBoxBata, ref tooltipTitle, ref tooltipText);

                    previousMoveBoxControl = currentBoxControl;
                    toolTip.SetToolTip(tooltipTitle, tooltipText, mpos.X, mpos.Y);
                }

                // Saved last, so the leave and enter checks above still compared against the
                // previous object.
                if (currentGraphicsObject != previousMoveGraphicsObject)
                {
                    previousMoveGraphicsObject = currentGraphicsObject;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Commits the selection from the press, finishes a connect or move gesture or opens a
        /// context menu depending on the button, handles connection selection when nothing is
        /// selected, calls the pressed object's MouseUp handler and clears the drag start.
        /// </summary>
        private void BoxControlPanel_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                Point mpos = PositionView2Panel(e.X, e.Y);

                // The box is re-selected when box or data differ from the committed ones, or when
                // the box's data lost its selection, so clicking a box whose selection was cleared
                // elsewhere selects it again.
                if ((nextSelectedControl != selectedControl) || (nextSelectedData != selectedData) || ((nextSelectedControl != null) && nextSelectedControl.Data.SelectionType == BoxControl.BoxSelectionType.None))
                {
                    selectedControl = nextSelectedControl;
                    selectedData = nextSelectedData;

                    if (nextSelectedControl != null)
                    {
                        nextSelectedControl.SelectionSet(BoxControl.BoxSelectionType.Selected, nextSelectedData, true, true, e.Button);
                    }
                }

                switch (e.Button)
                {
                    case MouseButtons.Left:
                        {
                            if ((connectFromInsideBox == true) && (moveFromInsideBox == false) && (dragBetweenBoxes == false))
                            {
                                if (nextSelectedControl != null)
                                {
                                    if (nextSelectedGraphicsObject != null)
                                    {
                                        if (nextSelectedGraphicsObject.isActive(nextSelectedControl.HasSelection))
                                        {
                                            nextSelectedControl.Connect_MouseUp(nextSelectedControl, e);
                                        }
                                    }
                                }
                            }

                            if ((connectFromInsideBox == false) && (moveFromInsideBox == true) && (dragBetweenBoxes == false))
                            {
                                if (nextSelectedControl != null)
                                {
                                    if (nextSelectedGraphicsObject != null)
                                    {
                                        if (nextSelectedGraphicsObject.isActive(nextSelectedControl.HasSelection))
                                        {
                                            nextSelectedControl.Move_MouseUp(nextSelectedControl, null, e);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case MouseButtons.Right:
                        {
                            ContextMenuStrip cms = null;

                            // Menu lookup: the host's menu first, then the panel menu for empty
                            // space, else the clicked item's menu. It falls back to the panel menu
                            // when the item has none.
                            cms = CallBoxContextMenue(nextSelectedControl, nextSelectedData);
                            if ((cms == null) && (nextSelectedControl == null))
                            {
                                cms = controlMenu.GetContextMenu();
                            }
                            else
                            {
                                if ((cms == null) && (nextSelectedData != null))
                                {
                                    cms = nextSelectedData.ControlMenu.GetContextMenu();
                                }
                            }
                            if (cms == null)
                            {
                                cms = controlMenu.GetContextMenu();
                            }
                            if (cms != null)
                            {
                                // The panel or item menu opens at the click position in client
                                // coordinates.
                                cms.Show(this, new Point(e.X, e.Y));
                            }
                        }
                        break;
                }

                // handling connect item
                if ((selectedGraphicsObject == null) && (selectedControl == null) && (selectedData == null))
                {
                    // Clears all box selections, clears every connection's flag and notifies the
                    // host with no box, then checks whether a connection was hit.
                    SelectionClear();
                    // SelectionClear has just cleared every connection's flag, so a connection
                    // that was already selected fails the hasSelection test here and is flagged
                    // again.
                    if ((nextSelectedConnection != selectedConnection) || ((selectedConnection != null) && (selectedConnection.hasSelection == false)))
                    {
                        selectedConnection = nextSelectedConnection;
                        selectedConnectionGraphicsObject = nextSelectedConnectionGraphicsObject;

                        if (selectedConnection != null)
                        {
                            selectedConnection.hasSelection = true;
                            RedrawPanel();
                        }

                    }

                    if (selectedConnection != null)
                    {
                        switch (e.Button)
                        {
                            case MouseButtons.Right:
                                {
                                    if (selectedConnection.contextMenu != null)
                                    {
                                        // A right click on a selected connection shows that
                                        // connection's own menu, if it has one.
                                        selectedConnection.contextMenu.Show(this, mpos);
                                    }
                                }
                                break;
                        }
                    }
                }

                // rest from mouse down event
                if (nextSelectedControl != null)
                {
                    if (nextSelectedGraphicsObject != null)
                    {
                        if (nextSelectedGraphicsObject.isActive(nextSelectedControl.HasSelection))
                        {
                            if (nextSelectedGraphicsObject.Handler_MouseUp != null)
                            {
                                nextSelectedGraphicsObject.Handler_MouseUp(nextSelectedControl, nextSelectedGraphicsObject, e);
                            }
                        }
                    }
                }

                // Ends any drag gesture; a new press must set the start again.
                dragStart = null;
            }
            catch
            {
            }
        }

        #endregion


        #region BoxControl methods

        /// <summary>
        /// -1 for every coordinate means that no position was given and the current layout mode
        /// picks one.
        /// </summary>
        public void BoxAdd2Panel(BoxControl parBox)
        {
            try
            {
                BoxAdd2Panel(parBox, -1, -1, -1, -1);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Width and height are left unspecified.
        /// </summary>
        public void BoxAdd2Panel(BoxControl parBox, double parPosXCol, double parPosYRow)
        {
            try
            {
                BoxAdd2Panel(parBox, parPosXCol, parPosYRow, -1, -1);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds a box once, placing it according to the layout mode. Coordinates are rounded to
        /// integers, except in relative mode, where they are fractions of the panel size. A box
        /// already in the panel is ignored.
        /// </summary>
        public void BoxAdd2Panel(BoxControl parBox, double parPosXCol, double parPosYRow, double parWidth, double parHeight)
        {
            try
            {
                Boolean dispatchPosition = false;

                int posXCol = (int)Math.Round(parPosXCol);
                int posYRow = (int)Math.Round(parPosYRow);
                int width = (int)Math.Round(parWidth);
                int height = (int)Math.Round(parHeight);

                if (parBox != null)
                {
                    if (!boxControlList.Contains(parBox))
                    {
                        switch (posType)
                        {
                            case BoxControlPanel.PositionType.Grid:
                            case BoxControlPanel.PositionType.GridManaged:
                                {
                                    // With no position, the grid modes open a new row at the end,
                                    // in column 0.
                                    if ((posYRow == -1) && (posXCol == -1))
                                    {
                                        posYRow = boxPosList.Count;
                                        posXCol = 0;
                                    }
                                    else
                                        if (posXCol == -1)
                                        {
                                            posXCol = 0;
                                            // A position filled in by the panel is reported to the
                                            // host through CallBoxPositionChanged.
                                            dispatchPosition = true;
                                        }
                                        else
                                            if (posYRow == -1)
                                            {
                                                // With only a column given, the box goes to the
                                                // first empty cell below the last used cell in that
                                                // column.
                                                posYRow = GetLastFreeRow(posXCol);
                                                dispatchPosition = true;
                                            }
                                }
                                break;
                            case BoxControlPanel.PositionType.RelativePosManaged:
                                {
                                    if (parWidth >= 0)
                                    {
                                        // Casting truncates toward zero, unlike the rounding
                                        // above: width 0.3 of an 801-pixel panel gives 240, not
                                        // 240.3 or 241.
                                        width = (int)(Width * parWidth);
                                        parBox.SetWidthScreen(width);
                                    }

                                    if (parHeight >= 0)
                                    {
                                        height = (int)(Height * parHeight);
                                        parBox.SetHeightScreen(height);
                                    }
                                    // Position fractions scale the same way: on an 800 by 600
                                    // panel, 0.25 and 0.5 give 200, 300.
                                    posXCol = (int)(Width * parPosXCol);
                                    posYRow = (int)(Height * parPosYRow);
                                }
                                break;
                            case BoxControlPanel.PositionType.ScreenPos:
                            case BoxControlPanel.PositionType.ScreenPosManaged:
                                {
                                    // A negative column becomes 0; for the row only exactly -1
                                    // becomes 0.
                                    posXCol = parPosXCol >= 0 ? posXCol : 0;
                                    posYRow = parPosYRow != -1 ? posYRow : 0;
                                }
                                break;
                        }
                        // setup position
                        if ((posXCol != -1) && (posYRow != -1))
                        {
                            // BoxMove runs before the box joins boxControlList and before it gets
                            // its panel reference, and it is skipped when either coordinate is
                            // still -1.
                            dispatchPosition |= BoxMove(parBox, posXCol, posYRow, false);
                        }
                        // add to list
                        boxControlList.Add(parBox);

                        // set reference to panel
                        parBox.BoxControlPanel = this;
                        if (dispatchPosition)
                        {
                            CallBoxPositionChanged(parBox);
                        }

                        // redraw Panel
                        RedrawPanel();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the row of the first empty cell below the last used cell in the given column.
        /// With rows 0 and 1 used and rows 2 and 3 empty, it returns 2. A column beyond row 0's
        /// columns gives 0, and a filled last row or an empty grid gives the row count, meaning a
        /// new row.
        /// </summary>
        private int GetLastFreeRow(int parColumn)
        {
            int lastFree = -1;

            try
            {
                // only if any
                if (boxPosList.Count > 0)
                {
                    if (boxPosList[0].boxColumns.Count <= parColumn)
                    {
                        lastFree = 0;
                    }
                    else
                    {
                        // Scans upwards and stops at the first used cell, so empty cells above
                        // that cell are not considered.
                        for (int i = (boxPosList.Count - 1); i >= 0; i--)
                        {
                            if (boxPosList[i].boxColumns[parColumn].boxControlList.Count != 0)
                            {
                                break;
                            }
                            lastFree = i;
                        }
                    }
                }
            }
            catch
            {
            }

            if (lastFree == -1)
            {
                lastFree = boxPosList.Count;
            }

            return lastFree;
        }

        /// <summary>
        /// Removes the box from the list, from every grid cell and from every connection that
        /// contains it, then redraws. Emptied grid rows and columns stay until GridCleanUp compacts
        /// them.
        /// </summary>
        public void BoxRemove(BoxControl parBox)
        {
            try
            {
                if (parBox != null)
                {
                    if (boxControlList.Contains(parBox))
                    {
                        boxControlList.Remove(parBox);
                        foreach (BoxControlRow refRow in boxPosList)
                        {
                            foreach (BoxControlColumn refColumn in refRow.boxColumns)
                            {
                                refColumn.boxControlList.Remove(parBox);
                            }
                        }
                        ConnectionRemove(parBox);
                        RedrawPanel();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Searches from the end of the list, so the box drawn topmost wins when boxes overlap.
        /// parIgnoreBox is excluded from the search; null excludes nothing.
        /// </summary>
        public BoxControl findBox(Point parPointClient, BoxControl parIgnoreBox)
        {

            BoxControl retObject = null;

            try
            {

                // Entries that are null are skipped.
                for (int i = (boxControlList.Count - 1); i >= 0; i--)
                {
                    if (boxControlList[i] != null)
                    {
                        if (boxControlList[i] != parIgnoreBox)
                        {
                            if (boxControlList[i].IsHit(parPointClient))
                            {
                                retObject = boxControlList[i];
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return retObject;
        }

        /// <summary>
        /// Searches only visible items and returns no data reference.
        /// </summary>
        public BoxControl findBox(object parUserData)
        {

            BoxControl retObject = null;

            try
            {

                BoxControlDataBase parBoxData = null;

                retObject = findBox(parUserData, null, false, ref parBoxData);
            }
            catch
            {
            }

            return retObject;
        }


        // find from userData compare
        public BoxControl findBox(object parUserData, BoxControl parIgnoreBox, Boolean parCompareAllData, ref BoxControlDataBase parBoxData)
        {

            // Returns the topmost box owning the user data and writes the matching data item into
            // parBoxData. When parCompareAllData is set, hidden items are searched as well.
            BoxControl retObject = null;

            try
            {

                for (int i = (boxControlList.Count - 1); i >= 0; i--)
                {
                    if (boxControlList[i] != null)
                    {
                        if (boxControlList[i] != parIgnoreBox)
                        {
                            int resIndex = boxControlList[i].GetDataIndex(parUserData, (parCompareAllData) ? BoxControl.BoxDataType.AllItem : BoxControl.BoxDataType.VisibleItemOnly, ref parBoxData);

                            if (resIndex != -1)
                            {
                                retObject = boxControlList[i];
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return retObject;
        }


        // get graphicObject for mouse position
        private void boxControlFindGraphicsObject(Point parPointClient, ref BoxControl parBox, ref BoxControl_GraphicsObject parGraphicsObject)
        {
            // Returns the topmost box having a graphics object at the point, with that object;
            // both outputs are null when nothing is hit.
            try
            {
                parBox = null;
                parGraphicsObject = null;

                for (int i = (boxControlList.Count - 1); i >= 0; i--)
                {
                    if (boxControlList[i] != null)
                    {
                        parGraphicsObject = boxControlList[i].GetGraphicsObject(parPointClient);
                        if (parGraphicsObject != null)
                        {
                            parBox = boxControlList[i];
                            break;
                        }
                    }
                }

            }
            catch
            {
            }

        }

        // get graphicObject for mouse position
        private void boxConnectionFindGraphicsObject(Point parPointClient, ref BoxControlConnection parConnection, ref BoxControl_GraphicsObject parGraphicsObject)
        {
            // Same search for connections, from the end of the connection list.
            try
            {
                parConnection = null;
                parGraphicsObject = null;

                for (int i = (boxConnectionList.Count - 1); i >= 0; i--)
                {
                    if (boxConnectionList[i] != null)
                    {
                        parGraphicsObject = boxConnectionList[i].GetGraphicsObject(parPointClient);
                        if (parGraphicsObject != null)
                        {
                            parConnection = boxConnectionList[i];
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void SelectionClear()
        {
            try
            {
                // Selecting null clears every box selection and tells the host that nothing is
                // selected.
                SelectBox(null, null, MouseButtons.None);
            }
            catch
            {
            }
        }

        public void SelectBox(BoxControl parBox)
        {
            try
            {
                // Uses the box's main data and notifies the host.
                SelectBox(parBox, (parBox != null) ? parBox.Data : null, true, MouseButtons.None);
            }
            catch
            {
            }
        }

        public void SelectBox(BoxControl parBox, BoxControlDataBase parBoxData)
        {
            SelectBox(parBox, parBoxData, true, MouseButtons.None);
        }

        public void SelectBox(BoxControl parBox, BoxControlDataBase parBoxData, MouseButtons parMouseButtons)
        {
            SelectBox(parBox, parBoxData, true, parMouseButtons);
        }

        /// <summary>
        /// Clears connection selections, restores and deselects every other box, brings the chosen
        /// box to the front and marks it selected. The host is told about the box and the given
        /// data, or the box's Data when no data is given; a null box deselects everything.
        /// </summary>
        public void SelectBox(BoxControl parBox, BoxControlDataBase parBoxData, Boolean parCallDelegate, MouseButtons parMouseButtons)
        {
            try
            {
                ClearConnectorSelection();

                foreach (BoxControl refItem in boxControlList)
                {
                    if (refItem != parBox)
                    {
                        refItem.SelectionRestore();
                        refItem.SelectionSet(BoxControl.BoxSelectionType.None, refItem.Data, false, true, MouseButtons.None);
                    }
                }

                // Moving the box to the end of the list makes it paint last and be found first by
                // the hit tests.
                BringBoxControlToFront(parBox);

                if (parBox != null)
                {
                    parBox.SelectionSet(BoxControl.BoxSelectionType.Selected, parBox.Data, false, true, MouseButtons.None);
                }

                if (parCallDelegate)
                {
                    BoxControlDataBase dummy = parBoxData;
                    if (parBoxData == null)
                    {
                        dummy = (parBox != null) ? parBox.Data : parBoxData;
                    }
                    CallBoxSelected(parBox, dummy, parMouseButtons);
                }
            }
            catch
            {
            }
        }




        /// <summary>
        /// Selects the box owning the user data, hidden items included, by calling SelectionSet on
        /// it directly. Unlike SelectBox it does not reset other boxes or connections and does not
        /// bring the box to the front; null clears everything.
        /// </summary>
        public void SelectBoxByData(object parUserData)
        {
            try
            {
                if (parUserData == null)
                {
                    SelectionClear();
                }
                else
                {

                    BoxControl selectBox = null;
                    BoxControlDataBase selectBoxData = null;

                    selectBox = findBox(parUserData, null, true, ref selectBoxData);

                    if (selectBox != null)
                    {
                        if (selectBoxData != null)
                        {
                            selectBox.SelectionSet(BoxControl.BoxSelectionType.Selected, selectBoxData, true, true, MouseButtons.None);
                        }
                    }
                }
            }
            catch
            {
            }
        }



        #endregion

        #region Connect

        /// <summary>
        /// Forgets the last connect query, so the next CallBoxConnectRequest asks the host again.
        /// </summary>
        public void ConnectCheckReset()
        {
            lastConnectStart = null;
            lastConnectDataStart = null;
            lastConnect = null;
            lastConnectData = null;
            connectChecked = false;
            lastConnectCheck = ConnectionResult.None;

        }

        // clear connector selection
        private void ClearConnectorSelection()
        {
            try
            {
                foreach (BoxControlConnection refConItem in boxConnectionList)
                {
                    // Only the flag is cleared; no redraw happens here.
                    refConItem.hasSelection = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates a connection only when both boxes exist in the panel and differ, and no existing
        /// connection already reports containing the pair. The connection gets the user data, the
        /// menu and the panel's current connector display.
        /// </summary>
        public void ConnectionSet(BoxControl parBox1, BoxControl parBox2, object parUserData, ContextMenuStrip parContextMenu)
        {

            Boolean exists = false;

            try
            {
                if ((parBox1 != null) && (parBox2 != null) && (parBox1 != parBox2) && (boxControlList.Contains(parBox1) && boxControlList.Contains(parBox2)))
                {

                    foreach (BoxControlConnection refConItem in boxConnectionList)
                    {
                        exists = refConItem.Contains(parBox1, parBox2);
                        if (exists)
                        {
                            break;
                        }
                    }

                    if (!exists)
                    {
                        // No Connection found
                        BoxControlConnection newConnection = new BoxControlConnection();
                        newConnection.box1 = parBox1;
                        newConnection.box2 = parBox2;
                        newConnection.userData = parUserData;
                        newConnection.contextMenu = parContextMenu;
                        newConnection.connectorDisplay = connectorDisplay;

                        boxConnectionList.Add(newConnection);

                        RedrawPanel();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes one connection for the pair, searching from the end and stopping at the first
        /// match.
        /// </summary>
        public void ConnectionRemove(BoxControl parBox1, BoxControl parBox2)
        {
            try
            {

                for (int i = (boxConnectionList.Count - 1); i >= 0; i--)
                {
                    if (boxConnectionList[i].Contains(parBox1, parBox2))
                    {
                        boxConnectionList.Remove(boxConnectionList[i]);
                        RedrawPanel();
                        break;
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes every connection involving the box; the backward loop keeps indices valid while
        /// removing, and the panel is redrawn at most once.
        /// </summary>
        public void ConnectionRemove(BoxControl parBox)
        {
            try
            {
                BoxControl retObject = null;
                Boolean redraw = false;

                for (int i = (boxConnectionList.Count - 1); i >= 0; i--)
                {
                    if (boxConnectionList[i].Contains(parBox, ref retObject))
                    {
                        boxConnectionList.Remove(boxConnectionList[i]);
                        redraw = true;
                    }
                }

                if (redraw)
                {
                    RedrawPanel();
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Empties boxes, grid and connections and drops every hover, selection and drag reference,
        /// so none of them points at a removed box; the control menu is cleared as well.
        /// </summary>
        public void BoxClearAll()
        {
            try
            {
                boxControlList.Clear();
                boxPosList.Clear();
                boxConnectionList.Clear();

                previousMoveGraphicsObject = null;
                previousMoveBoxControl = null;

                selectedControl = null;
                selectedData = null;
                selectedGraphicsObject = null;

                nextSelectedControl = null;
                nextSelectedData = null;
                nextSelectedGraphicsObject = null;

                selectedConnection = null;
                selectedConnectionGraphicsObject = null;

                nextSelectedConnection = null;
                nextSelectedConnectionGraphicsObject = null;

                dragStart = null;
                controlMenu.Clear();

                RedrawPanel();
            }
            catch
            {
            }
        }

        public void ConnectionClearAll()
        {
            try
            {
                // Boxes and grid stay; only the connections are dropped.
                boxConnectionList.Clear();
                RedrawPanel();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports whether any connection contains the box.
        /// </summary>
        private Boolean hasConnection(BoxControl parBox)
        {
            Boolean find = false;
            try
            {
                BoxControl refObject = null;
                foreach (BoxControlConnection refConItem in boxConnectionList)
                {
                    if (refConItem.Contains(parBox, ref refObject))
                    {
                        find = true;
                        break;
                    }
                }
            }
            catch
            {
            }
            return find;
        }

        /// <summary>
        /// Reports whether any connection holds the given user data.
        /// </summary>
        public Boolean hasConnectionUserData(object parUserData)
        {
            Boolean found = false;
            try
            {
                foreach (BoxControlConnection refConItem in boxConnectionList)
                {
                    if (refConItem.ContainsUserData(parUserData))
                    {
                        found = true;
                        break;
                    }
                }
            }
            catch
            {
            }
            return found;
        }

        #endregion

        #region Drag And Drop

        /// <summary>
        /// Forgets the last drop check so the next DragOver asks the host again.
        /// </summary>
        private void DropCheckReset()
        {
            lastDrop = null;
            lastDropData = null;
            dropChecked = false;
            lastDropCheck = DragDropEffects.None;
        }

        /// <summary>
        /// Finds the topmost box and its data at the drop point in content coordinates; a drop on
        /// empty space reaches the host with a null box.
        /// </summary>
        private void BoxControlPanel_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                Point mpos = PositionScreen2View(e.X, e.Y);

                BoxControl box = null;
                BoxControlDataBase parBoxData = null;

                box = findBox(mpos, null);
                if (box != null)
                {
                    parBoxData = box.GetData(mpos);
                }

                CallDragAndDroppedDestination(box, parBoxData, e);
            }
            catch
            {
            }
        }

        private void BoxControlPanel_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                // The effect decided by the host, or the cached one, becomes the effect the system
                // shows for this DragOver.
                e.Effect = CallDragAndDropRequest(e);
            }
            catch
            {
            }
        }

        private void BoxControlPanel_DragLeave(object sender, EventArgs e)
        {
            try
            {
                // Restores the highlighted box when the drag leaves the panel.
                CallDragAndDropLeave();
            }
            catch
            {
            }
        }

        #endregion

        #region Backimage

        public Image BackImage
        {
            get { return backImage; }
            // Setting null removes and disposes the current image.
            set { BackImageSet(value); }
        }

        public string BackImageFile
        {
            get { return backImageName; }
            // Setting an empty string or null removes the image.
            set { BackImageSet(value); }
        }

        /// <summary>
        /// A null or empty name removes the current image; a path that does not exist is ignored
        /// and leaves the image unchanged.
        /// </summary>
        private void BackImageSet(string parFileName)
        {
            try
            {
                Image backImage = null;
                if ((parFileName == null) || (parFileName.Length == 0))
                {
                    BackImageRemove();
                }
                else
                {
                    if (System.IO.File.Exists(parFileName))
                    {
                        backImage = Image.FromFile(parFileName);
                        if (backImage != null)
                        {
                            // The local variable shadows the field, so this assignment is what
                            // stores the loaded image.
                            this.backImage = backImage;
                            this.backImageName = parFileName;
                            RedrawPanel();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores the caller's image without copying it and clears the file name; null removes the
        /// image.
        /// </summary>
        private void BackImageSet(Image parImage)
        {
            try
            {
                if (parImage == null)
                {
                    BackImageRemove();
                }
                else
                {
                    backImage = parImage;
                    backImageName = string.Empty;
                    RedrawPanel();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposes the current image, including one passed in through BackImage, and redraws only
        /// if an image was present.
        /// </summary>
        private void BackImageRemove()
        {
            try
            {
                if (backImage != null)
                {
                    backImage.Dispose();
                    backImage = null;
                    backImageName = string.Empty;
                    RedrawPanel();
                }
            }
            catch
            {
            }
        }

        #endregion

        #region Positions

        public int Rows
        {
            get { return rows; }
        }

        /// <summary>
        /// Highest column index created by AddColumn, or the value left by GridCleanUp after
        /// trimming unused columns.
        /// </summary>
        public int ColumnsMaxIndex
        {
            get { return columnsMaxIndex; }
        }

        /// <summary>
        /// ScreenPos and ScreenPosManaged place boxes at absolute coordinates; Grid allows several
        /// boxes per cell; GridManaged inserts a new row when the target cell is occupied and
        /// removes empty rows anywhere in GridCleanUp; RelativePosManaged turns fractions of the
        /// panel size into coordinates when a box is added.
        /// </summary>
        public enum PositionType
        {
            ScreenPos = 0,
            ScreenPosManaged,
            Grid,
            GridManaged,
            RelativePosManaged
        }

        // draw areas
        public int posBoxBorderLeft = 10;
        public int posBoxBorderRight = 10;
        public int posBoxBorderTop = 10;
        public int posBoxBorderBottom = 10;
        public int posBoxGridSpaceXLeft = 20;
        public int posBoxGridSpaceXRight = 20;
        public int posBoxGridSpaceYTop = 20;
        public int posBoxGridSpaceYBottom = 20;

        /// <summary>
        /// A public field; changing it does not move the boxes that were placed under the previous
        /// mode.
        /// </summary>
        public PositionType posType = PositionType.ScreenPosManaged;
        public Boolean columnChangeAllowed = false;

        // grid stuff
        private List<BoxControlRow> boxPosList = new List<BoxControlRow>();
        private int rows = 0;
        private int columnsMaxIndex = 0;


        // find grid row by posY
        public int GetGridRow(int parPosY)
        {
            // Returns the row whose start and end, from the last layout, enclose the y value, with
            // both limits inclusive. A row's end equals the next row's start, so a point on that
            // line belongs to the upper row. No match gives the row count, meaning a new row.
            int row = -1;

            try
            {
                int i = 0;
                for (i = 0; i < boxPosList.Count; i++)
                {
                    if ((boxPosList[i].xposYStart <= parPosY) && (boxPosList[i].xposYEnd >= parPosY))
                    {
                        row = i;
                        break;
                    }
                }

                if (row == -1)
                {
                    row = boxPosList.Count;
                }
            }
            catch
            {
            }

            return row;
        }

        // find grid row and column by posX, posY
        public Point GetGridPos(int parPosX, int parPosY)
        {
            // Finds the row as GetGridRow does and the column from row 0's column limits. A y
            // value beyond the grid gives the row count, and an x value beyond the columns gives
            // columnsMaxIndex + 1, pointing one past the last column.
            Point retPos = new Point(-1, -1);

            try
            {
                int i = 0;
                for (i = 0; i < boxPosList.Count; i++)
                {
                    if ((boxPosList[i].xposYStart <= parPosY) && (boxPosList[i].xposYEnd >= parPosY))
                    {
                        retPos.Y = i;
                        break;
                    }
                }

                if (boxPosList.Count != 0)
                {
                    int j = 0;
                    for (j = 0; j < boxPosList[0].boxColumns.Count; j++)
                    {
                        if ((boxPosList[0].boxColumns[j].posXStart <= parPosX) && (boxPosList[0].boxColumns[j].posXEnd >= parPosX))
                        {
                            retPos.X = j;
                            break;
                        }
                    }
                }

                if (retPos.Y == -1)
                {
                    retPos.Y = boxPosList.Count;
                }

                if (retPos.X == -1)
                {
                    retPos.X = columnsMaxIndex + 1;
                }

            }
            catch
            {
            }

            return retPos;
        }

        /// <summary>
        /// Moves the box to another row in its current column, placing it below an occupant unless
        /// told otherwise, then compacts the grid.
        /// </summary>
        public void BoxMoveRow(BoxControl parBox, int parRow, Boolean parMoveBeforeExisting)
        {
            try
            {
                int actX = 0;
                int actY = 0;

                GetPos(parBox, ref actX, ref actY);

                BoxMove(parBox, actX, parRow, parMoveBeforeExisting);

                GridCleanUp();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Places a box and reports whether its position changed. GridManaged first removes the box
        /// from its old cell, then puts it into an empty target cell or inserts a new row holding
        /// only the box. Grid adds it to the target cell beside any others. The screen modes store
        /// the coordinates on the box. A -1 coordinate does nothing.
        /// </summary>
        public Boolean BoxMove(BoxControl parBox, int posXCol, int posYRow, Boolean parMoveBeforeExisting)
        {
            Boolean retCode = false;

            try
            {

                int oldX = -1;
                int oldY = -1;

                // invalid
                if ((posXCol != -1) && (posYRow != -1))
                {
                    switch (posType)
                    {
                        case PositionType.GridManaged:
                            // box move from unknown source to Positon X, Y
                            GetPos(parBox, ref oldX, ref oldY);
                            // Nothing happens when the box already sits in the target cell.
                            if ((oldY != posYRow) || (oldX != posXCol))
                            {
                                // remove from old
                                if ((oldX != -1) || (oldY != -1))
                                {
                                    if (boxPosList[oldY].boxColumns[oldX].boxControlList.Contains(parBox))
                                    {
                                        boxPosList[oldY].boxColumns[oldX].boxControlList.Remove(parBox);
                                        parBox.SetPositionGrid(-1, -1);
                                    }
                                }

                                // setup new line is needed
                                AddRow(posYRow);
                                AddColumn(posXCol);

                                // add if first item in colomn
                                if (boxPosList[posYRow].boxColumns[posXCol].boxControlList.Count == 0)
                                {
                                    boxPosList[posYRow].boxColumns[posXCol].boxControlList.Add(parBox);
                                    retCode = parBox.SetPositionGrid(posXCol, posYRow);
                                }
                                else
                                {
                                    // setup position before existing element
                                    if (!parMoveBeforeExisting)
                                    {
                                        // When the target cell is occupied and the box goes after
                                        // it, the new row is inserted one below. With row 2
                                        // occupied the box lands in a new row 3, and the old row 3
                                        // moves to row 4. AddRow makes sure the insert index is
                                        // within the list.
                                        posYRow++;
                                        AddRow(posYRow);
                                    }

                                    BoxControlRow refPosRow = new BoxControlRow();

                                    // The inserted row gets columns 0 through columnsMaxIndex, the
                                    // same as the existing rows.
                                    while (columnsMaxIndex >= refPosRow.boxColumns.Count)
                                    {
                                        refPosRow.boxColumns.Add(new BoxControlColumn());
                                    }

                                    refPosRow.boxColumns[posXCol].boxControlList.Add(parBox);

                                    boxPosList.Insert(posYRow, refPosRow);
                                }

                                // GridManaged reports a change whenever the cell changed, even
                                // when the box was placed into an inserted row.
                                retCode = true;
                            }
                            break;

                        case PositionType.Grid:
                            // box move from unknown source to Positon X, Y
                            GetPos(parBox, ref oldX, ref oldY);
                            // In Grid mode the box is removed from its old cell only if the target
                            // differs; the add below then skips it when it is already present.
                            if ((oldY != posYRow) || (oldX != posXCol))
                            {
                                // remove from old
                                if ((oldX != -1) || (oldY != -1))
                                {
                                    if (boxPosList[oldY].boxColumns[oldX].boxControlList.Contains(parBox))
                                    {
                                        boxPosList[oldY].boxColumns[oldX].boxControlList.Remove(parBox);
                                        parBox.SetPositionGrid(-1, -1);
                                    }
                                }
                            }
                            // setup new line is needed
                            AddRow(posYRow);
                            AddColumn(posXCol);

                            // add if not exists 
                            if (!boxPosList[posYRow].boxColumns[posXCol].boxControlList.Contains(parBox))
                            {
                                boxPosList[posYRow].boxColumns[posXCol].boxControlList.Add(parBox);
                                retCode = parBox.SetPositionGrid(posXCol, posYRow);
                            }

                            break;

                        case PositionType.ScreenPos:
                        case PositionType.ScreenPosManaged:
                        case PositionType.RelativePosManaged:
                            // In the screen and relative modes the box itself decides whether the
                            // position changed.
                            retCode = parBox.SetPositionScreen(posXCol, posYRow);
                            break;
                    }
                }

            }
            catch
            {
            }

            return retCode;
        }

        /// <summary>
        /// Returns the first box in the cell; an index outside the grid is swallowed and gives
        /// null.
        /// </summary>
        public BoxControl GetBoxInGrid(int parX, int parY)
        {
            BoxControl retBox = null;

            try
            {
                // invalid
                if ((parX != -1) || (parY != -1))
                {
                    if (boxPosList[parY].boxColumns[parX].boxControlList.Count() != 0)
                    {
                        retBox = boxPosList[parY].boxColumns[parX].boxControlList[0];
                    }
                }

            }
            catch
            {
            }

            return retBox;
        }

        /// <summary>
        /// In grid modes removes empty rows, trims columns that no row uses, renumbers every box's
        /// grid position and reports each box whose position changed. Grid removes only trailing
        /// empty rows; GridManaged removes empty rows anywhere. For example, GridManaged rows [A],
        /// [], [B] become [A], [B], and B is reported at row 1.
        /// </summary>
        public void GridCleanUp()
        {
            try
            {

                int posRow;
                int posColumn;

                Boolean currentRowEmpty = false;
                Boolean posChanged = false;

                // only when grid active
                if ((posType == PositionType.Grid) || (posType == PositionType.GridManaged))
                {

                    // remove last empty rows
                    for (posRow = (boxPosList.Count - 1); posRow >= 0; posRow--)
                    {
                        // regardless of empty lines
                        currentRowEmpty = true;

                        // check, if current row is empty
                        foreach (BoxControlColumn refCurrColumn in boxPosList[posRow].boxColumns)
                        {
                            if (refCurrColumn.boxControlList.Count != 0)
                            {
                                currentRowEmpty = false;
                                break;
                            }
                        }

                        // remove empty row or stop
                        if (currentRowEmpty)
                        {
                            boxPosList.RemoveAt(posRow);
                        }
                        else if (posType == PositionType.Grid)
                        {
                            break;
                        }
                    }



                    // seek maximum used colimns
                    int max = -1;
                    for (posRow = 0; posRow < boxPosList.Count; posRow++)
                    {
                        for (posColumn = 0; posColumn < boxPosList[posRow].boxColumns.Count; posColumn++)
                        {
                            // Columns at or below the current maximum are not checked, since they
                            // cannot raise it.
                            if (max < posColumn)
                            {
                                if (boxPosList[posRow].boxColumns[posColumn].boxControlList.Count != 0)
                                {
                                    max = Math.Max(max, posColumn);
                                }
                            }
                        }
                    }

                    // remove unused columns
                    if (max != columnsMaxIndex)
                    {
                        for (posRow = 0; posRow < boxPosList.Count; posRow++)
                        {
                            int totalToRemove = max + 1;

                            // Keeps columns 0 through max in every row; when no box remains, max
                            // is -1 and every column is removed, and columnsMaxIndex becomes -1.
                            boxPosList[posRow].boxColumns.RemoveRange(max + 1, boxPosList[posRow].boxColumns.Count - totalToRemove);
                        }

                        columnsMaxIndex = max;
                    }

                    // reset grid position for pos X, Y
                    for (posRow = 0; posRow < boxPosList.Count; posRow++)
                    {
                        for (posColumn = 0; posColumn < boxPosList[posRow].boxColumns.Count; posColumn++)
                        {
                            foreach (BoxControl refBoxItem in boxPosList[posRow].boxColumns[posColumn].boxControlList)
                            {
                                // SetPositionGrid reports whether the stored position differed, so
                                // only boxes that actually shifted are reported.
                                posChanged = refBoxItem.SetPositionGrid(posColumn, posRow);
                                if (posChanged)
                                {
                                    CallBoxPositionChanged(refBoxItem);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// True only when the box is in row 0 and no other box shares that row in any column.
        /// </summary>
        public Boolean isFirstInGrid(BoxControl parBox)
        {
            Boolean first = false;

            int actX = 0;
            int actY = 0;

            try
            {
                GetPos(parBox, ref actX, ref actY);
                if (actY == 0)
                {
                    first = true;
                    foreach (BoxControlColumn refItem in boxPosList[actY].boxColumns)
                    {
                        foreach (BoxControl refBox in refItem.boxControlList)
                        {
                            if (refBox != parBox)
                            {
                                first = false;
                                break;
                            }
                        }
                        if (!first)
                        {
                            break;
                        }
                    }
                }
            }
            catch
            {
            }

            return first;
        }

        /// <summary>
        /// True only when the box is in the last row and no other box shares that row.
        /// </summary>
        public Boolean isLastInGrid(BoxControl parBox)
        {
            Boolean last = false;

            int actX = 0;
            int actY = 0;

            try
            {
                GetPos(parBox, ref actX, ref actY);
                if (actY == (boxPosList.Count - 1))
                {
                    last = true;
                    foreach (BoxControlColumn refItem in boxPosList[actY].boxColumns)
                    {
                        foreach (BoxControl refBox in refItem.boxControlList)
                        {
                            if (refBox != parBox)
                            {
                                last = false;
                                break;
                            }
                        }
                        if (!last)
                        {
                            break;
                        }
                    }
                }
            }
            catch
            {
            }

            return last;
        }

        /// <summary>
        /// Pads every row with empty columns up to the given index; existing columns are never
        /// removed here.
        /// </summary>
        private void AddColumn(int parColumIndexMax)
        {
            try
            {

                foreach (BoxControlRow refItem in boxPosList)
                {
                    while (parColumIndexMax >= refItem.boxColumns.Count)
                    {
                        refItem.boxColumns.Add(new BoxControlColumn());
                    }
                }
                columnsMaxIndex = Math.Max(parColumIndexMax, columnsMaxIndex);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Appends empty rows until the index exists, then pads the new rows to the current column
        /// count so that every row has the same columns.
        /// </summary>
        private void AddRow(int parRowIndexMax)
        {
            try
            {

                Boolean columnsResized = false;

                while (parRowIndexMax >= boxPosList.Count)
                {
                    boxPosList.Add(new BoxControlRow());
                    columnsResized = true;
                }

                if (columnsResized)
                {
                    AddColumn(columnsMaxIndex);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads grid or screen coordinates according to the mode. For a null box the outputs keep
        /// the caller's initial values.
        /// </summary>
        public void GetPos(BoxControl parBox, ref int parX, ref int parY)
        {
            {
                try
                {
                    if (parBox != null)
                    {
                        switch (posType)
                        {
                            case PositionType.Grid:
                            case PositionType.GridManaged:
                                parBox.GetPositionGrid(ref parX, ref parY);
                                break;

                            case PositionType.ScreenPos:
                            case PositionType.ScreenPosManaged:
                            case PositionType.RelativePosManaged:
                                parBox.GetPositionScreen(ref parX, ref parY);
                                break;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Fills the outputs only in relative mode; other modes leave them untouched.
        /// </summary>
        public void GetPosRel(BoxControl parBox, ref Double parClientX, ref Double parClientY, ref Double parClientWidth, ref Double parClientHeight)
        {
            {
                try
                {
                    if (parBox != null)
                    {

                        switch (posType)
                        {
                            case PositionType.RelativePosManaged:
                                parBox.GetPositionRelative(ref parClientX, ref parClientY, ref parClientWidth, ref parClientHeight);
                                break;
                        }

                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Moves a box that belongs to the panel and, only when it moved and parRedraw is set,
        /// redraws and notifies the host; otherwise no redraw happens.
        /// </summary>
        public void SetPosition(BoxControl parBox, int parX, int parY, Boolean parRedraw)
        {
            {
                try
                {
                    Boolean dispatch = false;

                    if ((parBox != null) && (boxControlList.Contains(parBox)))
                    {
                        switch (posType)
                        {
                            case PositionType.ScreenPos:
                            case PositionType.ScreenPosManaged:
                            case PositionType.Grid:
                            case PositionType.GridManaged:
                            case PositionType.RelativePosManaged:
                                dispatch = BoxMove(parBox, parX, parY, false);
                                break;
                        }

                        if (dispatch)
                        {
                            if (parRedraw)
                            {
                                CallBoxPositionChanged(parBox);
                            }
                        }


                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same as the other overload, but an occupied GridManaged target can take the new row
        /// before the occupant instead of after it.
        /// </summary>
        public void SetPosition(BoxControl parBox, int parX, int parY, Boolean parRedraw, Boolean parMoveBeforeExisting)
        {
            {
                try
                {
                    Boolean dispatch = false;

                    if ((parBox != null) && (boxControlList.Contains(parBox)))
                    {
                        switch (posType)
                        {
                            case PositionType.ScreenPos:
                            case PositionType.ScreenPosManaged:
                            case PositionType.Grid:
                            case PositionType.GridManaged:
                            case PositionType.RelativePosManaged:
                                dispatch = BoxMove(parBox, parX, parY, parMoveBeforeExisting);
                                break;
                        }

                        if (dispatch)
                        {
                            if (parRedraw)
                            {
                                CallBoxPositionChanged(parBox);
                            }
                        }


                    }
                }
                catch
                {
                }
            }
        }

        private void BringBoxControlToFront(BoxControl parBox)
        {
            {
                try
                {
                    // Moving the box to the end of the list puts it on top in painting and first
                    // in hit testing.
                    if ((parBox != null) && (boxControlList.Contains(parBox)))
                    {
                        boxControlList.Remove(parBox);
                        boxControlList.Add(parBox);
                    }
                }
                catch
                {
                }
            }
        }

        #endregion

        #region Menü

        /// <summary>
        /// The panel's single menu model; BuildMenuList refills it on selection, and MouseUp uses
        /// it as the fallback context menu.
        /// </summary>
        private ControlMenu controlMenu = new ControlMenu();

        public String Title
        {
            get { return controlMenu.Title; }
            set { controlMenu.Title = value; }
        }

        public ControlMenu ControlMenu
        {
            get { return controlMenu; }
        }

        // rebuild Menue
        public void RefreshMenuList()
        {
            // Rebuilds the menu for the committed selection.
            try
            {
                BuildMenuList(selectedControl, selectedData);
            }
            catch
            {
            }
        }

        // collect items to the Controlmenu with sender subscription
        private void BuildMenuList(BoxControl sender, BoxControlDataBase parBoxData)
        {
            // Clears the menu and refills it with the selected data's builder, or with the
            // panel-level builder when no data is given, then creates the toolbar and context
            // menu. A data item without a builder leaves the menu empty.
            try
            {
                BoxControlDataBase.BuildContentMenue builder = null;

                controlMenu.Clear();

                if (parBoxData == null)
                {
                    builder = dlgBuildContentMenue;
                }
                else
                {
                    builder = parBoxData.DlgBuildContentMenue;
                }

                if (builder != null)
                {
                    builder(controlMenu, parBoxData);
                }

                this.ControlMenu.FillToolBar();
                this.ControlMenu.CreateContextMenu();
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// Under the redraw lock, each CallBoxPositionChanged only flags a redraw while the host is
        /// still notified for every box that changed; one forced redraw follows at the end.
        /// </summary>
        public void MinimizeAll()
        {
            try
            {
                RedrawLock();
                foreach (BoxControl currentBox in boxControlList)
                {
                    {
                        try
                        {
                            if (currentBox.StateCurrent != BoxControl.States.Minimized)
                            {
                                currentBox.StateCurrent = BoxControl.States.Minimized;
                                CallBoxPositionChanged(currentBox);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                RedrawUnLock(true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Expands every box with the same lock pattern, notifying the host only for boxes whose
        /// state changed.
        /// </summary>
        public void MaximizeAll()
        {
            try
            {
                RedrawLock();
                foreach (BoxControl currentBox in boxControlList)
                {
                    {
                        try
                        {
                            if (currentBox.StateCurrent != BoxControl.States.Expanded)
                            {
                                currentBox.StateCurrent = BoxControl.States.Expanded;
                                CallBoxPositionChanged(currentBox);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                RedrawUnLock(true);
            }
            catch
            {
            }
        }
    }
}
