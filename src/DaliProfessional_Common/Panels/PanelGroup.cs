/*
 * Shows the selected group as one expander box listing its ballasts, inside a grid-managed box
 * panel that sits under an empty tool strip. The constructor subscribes ProcessEvent to the global
 * EventMsg. That event may fire off the UI thread, so Selected and TreeSelected events are
 * marshalled onto the UI thread before they reach ProcessEvent_GroupSelected. When the panel holds
 * no box for that group yet, the panel is cleared and AddGroup builds one box with a single
 * category: the group's distinct ballasts, sorted by name. PanelGroup_Load later wires the panel's
 * drag-and-drop, double-click and tooltip callbacks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Common.Controls;
using WeifenLuo.WinFormsUI.Docking;
using Professional;
using DaliCommunication;
using System.Collections;
using Common;

namespace DaliProfessional_Common.Panels
{
    public class PanelGroup : ToolWindow
    {
        /// <summary>
        /// Grid-managed container that holds the group box; it is cleared and refilled each time a
        /// different group is selected.
        /// </summary>
        private Common.Controls.BoxControlPanel boxControlPanel_Group;
        private System.Windows.Forms.ToolStrip toolStrip_Group;
        /// <summary>
        /// Designer container; Dispose releases it only when the designer has created it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public PanelGroup()
        {
            try
            {
                InitializeComponent();

                // Replaces the designer's "Develop" tab and window title with the localized panel
                // name.
                TabText = Resource.GetString("IDS_Panel_Group");
                this.Text = Resource.GetString("IDS_Panel_Group");

                // Every EventMsg raised anywhere is routed to ProcessEvent. Because the event may
                // come from a worker thread, ProcessEvent checks InvokeRequired before it touches
                // controls.
                Common.Global.data.EventMsg +=     new EventHandler(ProcessEvent);
            }
            catch { }
        }
        #region PanelGroup_Load
        private void PanelGroup_Load(object sender, EventArgs e)
        {
            try
            {
                // Grid-managed positioning lets AddGroup place the box by grid cell (0, 0) instead
                // of by pixel position.
                boxControlPanel_Group.posType = Common.Controls.BoxControlPanel.PositionType.GridManaged;

                // add ddd handling
                boxControlPanel_Group.DragBetweenBoxes = false;
                // Moving and connecting from inside a box are switched off, as is dragging between
                // boxes above, so the drag callbacks below only see drops onto the panel's own
                // boxes.
                boxControlPanel_Group.MoveFromInsideBox = false;
                boxControlPanel_Group.ConnectFromInsideBox = false;


                // These callbacks are registered in Load rather than in the constructor, after
                // InitializeComponent has created the panel they are set on.
                boxControlPanel_Group.delegateDragAndDroppedDestination = DragAndDroppedDestination;
                boxControlPanel_Group.delegateDragAndDropRequest = DragAndDropRequest;
                // -------------
                // register delegate: call by BoxControl when double clicked inside a box
                boxControlPanel_Group.delegateBoxSelected = BoxSelected;
                // register delegate: tooltip
                boxControlPanel_Group.delegateBoxToolTip = BoxToolTip;

            }
            catch { }
        }
        #endregion
        #region ProcessEvent
        private void ProcessEvent(object sender, EventArgs e)
        {
            try
            {
                // Selected / TreeSelected => ProcessEvent_GroupSelected
                // --------------
                Common.Global.DataInfo.DataInfoInvokeHandler invoke = null;
                // The exact type test skips senders that derive from DataInfo, as well as null
                // senders.
                if (sender != null && sender.GetType() == typeof(Common.Global.DataInfo))
                {
                    Common.Global.DataInfo dataInfo = sender as Common.Global.DataInfo;
                    // Only Selected and TreeSelected choose a handler; for any other event type
                    // invoke stays null and the event is ignored.
                    switch (dataInfo.EventType)
                    {
                        case Common.Global.DataInfo.Events.Selected:
                        case Common.Global.DataInfo.Events.TreeSelected:
                            invoke =new Common.Global.DataInfo.DataInfoInvokeHandler(ProcessEvent_GroupSelected);
                            break;
                        default:
                            break;
                    }

                    if (invoke != null)
                    {
                        if (InvokeRequired)
                        {
                            Common.Global.DataInfo.DataInfoInvokeHandler threadDelegate = new Common.Global.DataInfo.DataInfoInvokeHandler(invoke);
                            // Invoke blocks the raising thread until the UI thread has run the
                            // handler, so the event source waits for the panel update to finish.
                            this.Invoke(threadDelegate, new object[] { dataInfo, e });
                        }
                        else
                        {
                            invoke(dataInfo, e);
                        }
                    }
                }
            }
            catch { }
        }
        // --------------
        private void ProcessEvent_GroupSelected(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {
                // --------------
                if (diPar.TypeInfo == DataType.Group && diPar.Group != null)
                {
                    BoxControl box = null;
                    BoxControlDataBase box2fill = null;
                    // findBox looks for a box already bound to this group. box2fill is a required
                    // ref argument and its value is not used afterwards.
                    box = boxControlPanel_Group.findBox(diPar.Group, null, false, ref box2fill);
                    // If a box is found, the panel is left as it is, so selecting the group that
                    // is already shown does not rebuild or reorder it.
                    if (box == null)
                    {
                        // clear box control
                        boxControlPanel_Group.BoxClearAll();

                        AddGroup(diPar.Group);
                    }
                }
            }
            catch { }
        }
        #endregion

        #region BoxToolTip
        private void BoxToolTip(BoxControl sender, BoxControlDataBase parBoxData, ref string parTitle, ref string parText)
        {
            try
            {
                // Both outputs are reset first, so a null parBoxData produces an empty title and
                // an empty tooltip.
                parTitle = String.Empty;
                parText = String.Empty;
                if (parBoxData != null)
                {
                    // The text is the current time, a space, then the data type name. For an Item
                    // the tooltip reads like "<current time> Item". The switch below leaves the
                    // text unchanged for every type.
                    parText = DateTime.Now.ToString();
                    parText += " ";
                    parText += parBoxData.DataType.ToString();
                    // --------------
                    switch (parBoxData.DataType)
                    {
                        case Common.Controls.BoxControl.BoxDataType.Box:
                            break;
                        case Common.Controls.BoxControl.BoxDataType.Category:
                            break;
                        case Common.Controls.BoxControl.BoxDataType.Item:
                            break;
                        case Common.Controls.BoxControl.BoxDataType.None:
                            break;
                        default:
                            break;
                    }
                }

            }
            catch { }
        }
        #endregion
        #region BoxSelected() - box selected by dblclick
        private void BoxSelected(BoxControl sender, BoxControlSelectionInfo parSelectionInfo)
        {
            try
            {
                // some data there
                if (parSelectionInfo.boxData != null)
                {
                }
            }
            catch { }
        }
        #endregion


        #region delegate prototype colorScheme
        /// <summary>
        /// Maps the dragged data type to a selection highlight: Box gives Invalid, Category gives
        /// Valid, Item gives Marked. For None, for any other type, or when parBoxData is null,
        /// parSelectionType keeps its incoming value. The effect returned is Move in every case.
        /// </summary>
        public DragDropEffects DragAndDropRequest(BoxControl sender, BoxControlDataBase parBoxData, DragEventArgs e, ref BoxControl.BoxSelectionType parSelectionType)
        {
            // Demo
            // --------------
            if (parBoxData != null)
            {
                switch (parBoxData.DataType)
                {
                    case BoxControl.BoxDataType.Box:
                        parSelectionType = BoxControl.BoxSelectionType.Invalid;
                        break;
                    case BoxControl.BoxDataType.Category:
                        parSelectionType = BoxControl.BoxSelectionType.Valid;
                        break;
                    case BoxControl.BoxDataType.Item:
                        parSelectionType = BoxControl.BoxSelectionType.Marked;
                        break;
                    case BoxControl.BoxDataType.None:
                        break;
                    default:
                        break;
                }
            }

            return DragDropEffects.Move;
        }
        /// <summary>
        /// Runs after a drop. When a target box is given, it appends a category with fixed texts to
        /// that box; with a null sender nothing happens.
        /// </summary>
        public void DragAndDroppedDestination(BoxControl sender, BoxControlDataBase parBoxData, DragEventArgs e)
        {
            // Demo
            if (sender != null)
            {
                // --------------
                sender.AddCategory("xx", "xxx");
            }
        }
        #endregion


        // Add functions prototype
        #region AddGroup

        private void AddGroup(Professional.Group parGroup)
        {
            try
            {
                if (parGroup != null)
                {
                    // RedrawLock holds back repainting while the box is built and added;
                    // RedrawUnLock at the end repaints once.
                    boxControlPanel_Group.RedrawLock();

                    int category;
                    // Expander box forced open, with the expander icon, resizer and extension
                    // hidden, so the group box cannot be collapsed or resized by the user.
                    BoxControl box = new BoxControl(BoxControl.BoxType.Expander);

                    box.StateCurrent = BoxControl.States.Expanded;
                    box.SelectionMode = BoxControl.BoxSelectionMode.WholeBox;
                    box.ShowResizer = false;
                    box.ShowExtension = false;

                    box.Title = parGroup.Name;
                    box.ShowExpanderIcon = false;

                    // The single category is tagged with the group itself, and the ballast items
                    // are added under the index it returns.
                    category = box.AddCategory(Resource.GetString("IDS_Ballasts"), String.Empty, parGroup, Color.Empty, BoxControl.LedStyle.Circular);
                    // add unique pointer par group !!!!!!!!!!!!!!!!!!
                    List<KeyValuePair<string, Unit>> sl = new List<KeyValuePair<string, Unit>>();
                    foreach (Unit u in parGroup.Ballasts)
                    {
                        // A ballast is removed as a duplicate only when
                        // EqualityComparer<Unit>.Default treats it as equal. That is reference
                        // equality unless Unit overrides Equals, so two different units with the
                        // same name are both kept. The linear search makes this quadratic in the
                        // number of ballasts.
                        if (!sl.Exists(delegate(KeyValuePair<string, Unit> p) { return EqualityComparer<Unit>.Default.Equals(p.Value, u); }))
                            sl.Add(new KeyValuePair<string, Unit>(u.Name, u));
                    }
                    // String.Compare uses the current culture. List.Sort is not stable, so units
                    // with equal names can come out in any order.
                    sl.Sort(delegate(KeyValuePair<string, Unit> a, KeyValuePair<string, Unit> b) { return String.Compare(a.Key, b.Key); });
                    int item;
                    foreach (KeyValuePair<string, Unit> kvp in sl)
                    { //But be careful - items are sorted according to the key, not the value.
                        // The item's tag is the whole name/unit pair, not the Unit, so code that
                        // reads the item data gets a KeyValuePair<string, Unit>.
                        item = box.AddCategoryItem(category, kvp.Value.Name, String.Empty, kvp, null);
                    }
                    // Placed at grid cell (0, 0). The panel was cleared before AddGroup was
                    // called, so this is its only box.
                    boxControlPanel_Group.BoxAdd2Panel(box, 0, 0);

                    boxControlPanel_Group.RedrawUnLock();
                    // -------------
                }
            }
            catch { }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Standard designer dispose: it frees designer components on explicit disposal and then
        /// lets the docking base class dispose the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelGroup));
            this.boxControlPanel_Group = new Common.Controls.BoxControlPanel();
            this.toolStrip_Group = new System.Windows.Forms.ToolStrip();
            this.SuspendLayout();
            // 
            // boxControlPanel_Group
            // 
            this.boxControlPanel_Group.AllowDrop = true;
            this.boxControlPanel_Group.AutoScroll = true;
            this.boxControlPanel_Group.BackColor = System.Drawing.Color.Transparent;
            this.boxControlPanel_Group.Dock = System.Windows.Forms.DockStyle.Fill;
            this.boxControlPanel_Group.Location = new System.Drawing.Point(0, 25);
            this.boxControlPanel_Group.Name = "boxControlPanel_Group";
            this.boxControlPanel_Group.ShowGridLines = true;
            this.boxControlPanel_Group.Size = new System.Drawing.Size(515, 364);
            this.boxControlPanel_Group.TabIndex = 0;
            this.boxControlPanel_Group.ViewColor = System.Drawing.Color.Transparent;
            // 
            // toolStrip_Group
            // 
            this.toolStrip_Group.Location = new System.Drawing.Point(0, 0);
            this.toolStrip_Group.Name = "toolStrip_Group";
            this.toolStrip_Group.Size = new System.Drawing.Size(515, 25);
            this.toolStrip_Group.TabIndex = 1;
            this.toolStrip_Group.Text = "toolStrip1";
            // 
            // PanelGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(515, 389);
            this.Controls.Add(this.boxControlPanel_Group);
            this.Controls.Add(this.toolStrip_Group);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PanelGroup";
            this.TabText = "Develop";
            this.Text = "Develop";
            this.Load += new System.EventHandler(this.PanelGroup_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
