/*
 * Shows the project configuration from data.Cfg as a tree inside a dockable tool window: a Rooms
 * header with rooms, child rooms and optional function lists, an optional Groups header, and a
 * Configuration branch with Units category headers, the units under them and a Controller node.
 * FillTree clears and rebuilds everything through AddNode, which places each node under a parent
 * that FindNode locates by type and data identity, and stores a TreeInfo in the node's Tag. Change
 * notices from data.EventMsg reach ProcessEvent, which moves them onto the UI thread and
 * dispatches to Refresh, Selected, AddRemove, NameChanged, ValueChanged or AssignmentChanged for
 * targeted updates. Selecting a node rebuilds the toolbar from that node's stored menu-builder
 * delegate through the shared controlMenu, and posts selection events back through data. Unit
 * icons are recomputed by SetUnitLedState from whether each unit is used in data.currentRoom or in
 * another room.
 */
namespace DaliProfessional_Common.Panels
{
    #region Using System
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    #endregion Using System

    #region Using Common
    using Common;
    using Common.Controls;
    using Common.Interfaces;
    using Common.Global;
    #endregion Using Common

    #region Using Professional
    using DaliProfessional;
    using DaliProfessional.Controls;
    using Professional.Forms;
    #endregion Using Professional
 
    #region Using LMS
    using SYROVIO.LMS;
    using SYROVIO.LMS.Localization;
    #endregion Using LMS

    using WeifenLuo.WinFormsUI.Docking;

    using Professional;

    /// <summary>
    /// brief description
    /// Tree showing the project and the project content
    /// </summary>
    public class PanelTree : ToolWindow
    {
        #region Properties
        /// <summary>
        /// Selected node
        /// </summary>
        private TreeNode currentSelection = null;
		
        /// <summary>
        /// Access to the tree
        /// </summary>
        public ProfessionalTreeViewEx Tv
        {
            // Returns the same control that the other methods reach through the tv field; FillTree
            // clears the nodes through this property.
            get { return tv; }
        }

        /// <summary>
        /// Access to the Controlmenu
        /// </summary>
        private ControlMenu ControlMenu
        {
            // Menu builders and BuildMenuList add entries through this property; it always returns
            // the single controlMenu instance created with the panel.
            get { return this.controlMenu; }
        }

        /// <summary>
        /// Menu handler
        /// </summary>
        private ControlMenu controlMenu = new ControlMenu();
        #endregion Properties

        #region Constructor, Destructor
        /// <summary>
        /// Constructor
        /// </summary>
        public PanelTree()
        {
            // Every step here sits in one try with an empty catch, so if one throws, the steps
            // after it (event subscription, toolbar binding, BeforeSelect hook) are skipped
            // without any message.
            try
            {
                InitializeComponent();

                // data.EventMsg may be raised on any thread; ProcessEvent checks InvokeRequired
                // and marshals onto the UI thread before it touches the tree.
                data.EventMsg += new EventHandler(ProcessEvent);

                panelTreeTitle.Text = string.Empty;
                // Binds the menu handler to this panel's toolbar, so each FillToolBar call in
                // BuildMenuList shows the entries that the menu builders added.
                controlMenu.UseToolBar(this.toolStrip_Tree);

                // tv_BeforeSelect re-runs the after-select logic when the user clicks a node that
                // is already part of the multi-selection.
                this.tv.BeforeSelect += new TreeViewCancelEventHandler(tv_BeforeSelect);
            }
            catch { }
        }

        /// <summary>
        /// Holds the image list, the tool tip and the tree view created in InitializeComponent;
        /// Dispose releases them together.
        /// </summary>
        private IContainer components = null;
        #endregion Constructor, Destructor

        #region Methods
        #region Methods - ContentMenu
        /// <summary>
        /// Signature of the per-node toolbar builders; AddNode stores one in every node's TreeInfo,
        /// and BuildMenuList calls it with that same TreeInfo after clearing the menu.
        /// </summary>
        public delegate void BuildContentMenue(TreeInfo parTreeInfo);
        #endregion Methods - ContentMenu

        #region Methods AddNode
        /// <summary>
        /// Add a new node to the tree
        /// </summary>
        /// <param name="parType">Type of node</param>
        ///  <param name="parDataParent1">Parent Con</param>
        ///  <param name="parDataParent2">Parent Sub</param>
        /// <param name="parTitle">node name</param>
        /// <param name="parPicture">node picture</param>
        public void AddNode(
            DataType parTypeParent,
            object parDataParent1, object parDataParent2, 
            DataType parType,
            object parData1, object parData2,
            BuildContentMenue parBuildContentMenue, 
            string parTitle, string parPicture,
            System.Drawing.Image parImage, Led parLed)
        {
            // Picture overload: forwards the caller's image key with parUseLed false, a circular
            // LED style, state Off and color Black to the private AddNode.
            this.AddNode(parTypeParent, parDataParent1, parDataParent2, 
                    parType, parData1, parData2, parBuildContentMenue, 
                    parTitle, parPicture, false, Led.LedStyle.Circular, Led.LedState.Off, Color.Black, parImage, parLed);
        }

        /// <summary>
        /// Add a new node to the tree
        /// </summary>
        /// <param name="parType">Type of node</param>
        ///  <param name="parDataParent1">Parent Con</param>
        ///  <param name="parDataParent2">Parent Sub</param>
        /// <param name="parTitle">node name</param>
        public void AddNode(
            DataType parTypeParent,
            object parDataParent1, object parDataParent2,
            DataType parType,
            object parData1, object parData2,
            BuildContentMenue parBuildContentMenue,
            string parTitle,
            Led.LedStyle parLedStyle, Led.LedState parLedState, Color parLedColor, 
            System.Drawing.Image parImage, Led parLed)
        {
            // LED overload: the node's image key is fixed to "Transparent16.png" and parUseLed is
            // passed as true, together with the caller's LED style, state and color.
            this.AddNode(parTypeParent, parDataParent1, parDataParent2,
                    parType, parData1, parData2, parBuildContentMenue,
                    parTitle,
                    "Transparent16.png", true, parLedStyle, parLedState, parLedColor, parImage, parLed);
        }

        /// <summary>
        /// Core insertion used by both public overloads and by FillTree, AddRoom2Tree and
        /// UnitNrChanged. The node is added only if no node with the same type and Data1 exists
        /// anywhere in the tree, so repeated calls add nothing. When the parent type is None and
        /// the parent data is null, the node becomes a root; otherwise the parent is looked up with
        /// FindNode, and if no parent is found the new node is not added at all.
        /// </summary>
        private void AddNode(
            DataType parTypeParent,
            object parDataParent1, object parDataParent2,
            DataType parType,
            object parData1, object parData2,
            BuildContentMenue parBuildContentMenue,
            string parTitle, string parPicture, bool parUseLed, 
            Led.LedStyle parLedStyle, Led.LedState parLedState, Color parLedColor, 
            System.Drawing.Image parImage, Led parLed)
        {
            DataInfo di = null;
            TreeNode tnFind = null;
            TreeNode tn = null;
            TreeNodeEx tnEx = null;
            // The duplicate check scans the whole tree, not only the intended parent. A second
            // AddNode for the same unit object and type under another category header therefore
            // finds the first node and returns without adding anything.
            tnFind = FindNode(parType, parData1, parData2, tv.Nodes);
            if (tnFind == null)
            {
                // -1 marks nodes without an ordering index; only root headers and unit nodes get a
                // sibling position below.
                int sortValue = -1;
                tnEx = new TreeNodeEx();
                tnEx.Text = parTitle;
                tnEx.nodeImage = parImage;
                tnEx.nodeLed = parLed;

                di = new DataInfo();
                di.TypeInfo = parType;
                di.Data1 = parData1;
                di.Data2 = parData2;
                di.SetValue(parData1);

                // Only the headers added by FillTree pass DataType.None with null parent data, so
                // those are the only root nodes.
                if (parDataParent1 == null && parTypeParent == DataType.None)
                {
                    tn = tnEx;

                    // For root headers, sortValue is the number of roots already present. For
                    // example Rooms gets 0, Groups gets 1 when shown, and Configuration gets 1 or
                    // 2 depending on whether the Groups header was added.
                    if (parType != DataType.Room && !Professional.Unit.IsUnit(parType))
                    {
                        sortValue = tv.Nodes.Count;
                    }

                    tv.Nodes.Add(tn);
                }
                else
                {
                    // Callers that pass null parent data match the first node of the parent type,
                    // such as the single Ballasts header. Callers that pass a Room as parent data
                    // match that exact room object by reference.
                    tnFind = FindNode(parTypeParent, parDataParent1, parDataParent2, tv.Nodes);
                    if (tnFind != null)
                    {
                        // Child nodes get a position among their siblings only when they are
                        // units; rooms, groups and function entries keep -1.
                        if (parType != DataType.Room && Professional.Unit.IsUnit(parType))
                        {
                            sortValue = tnFind.Nodes.Count;
                        }
                        tn = tnEx;
                        tnFind.Nodes.Add(tn);
                    }
                }

                if (tn != null)
                {
                    // An existing TreeInfo in the Tag is reused, otherwise a new one is made; the
                    // DataInfo, the menu builder and the sort value are then written into it.
                    TreeInfo ti = tn.Tag as TreeInfo;
                    if (ti == null)
                    {
                        ti = new TreeInfo();
                    }

                    ti.di = di;
                    ti.dlgBuildContentMenue = parBuildContentMenue;
                    ti.sortValue = sortValue;

                    // Both keys are set to the same name, so the icon does not change when the
                    // node is selected; the name must match a key in imglTreeview.
                    tn.SelectedImageKey = parPicture;
                    tn.ImageKey = parPicture;
                    tn.Tag = ti;
                }
            }
        }
        #endregion Methods AddNode

        #region Methods - Refresh
        /// <summary>
        /// Refresh all (DataInfo only)
        /// </summary>
        /// <param name="diPar">DataInfo</param>
        /// <param name="e">EventHandler</param>
        public void Refresh(DataInfo diPar, EventArgs e)
        {
            // Both arguments are ignored; the tree is rebuilt from data.Cfg and the three main
            // branches are then expanded again.
            FillTree();
            this.ExpandTree();
        }
        #endregion Methods - Refresh

        #region Methods - Tree
        /// <summary>
        /// Fill the tree
        /// </summary>
        private void FillTree()
        {
            string title = string.Empty;
            int cnt = 0;

            // Clearing removes every node, so selection and expansion are lost and must be
            // restored afterwards, as Refresh does through ExpandTree.
            this.Tv.Nodes.Clear();

            // Builds a header text such as "Rooms (3)" when the resource text is "Rooms" and three
            // rooms exist. The literal "Rooms" is the header's Data1; FindNode compares Data1 by
            // reference, and identical string literals are interned, so the "Rooms" in
            // RoomNrChanged and ExpandTree matches this node.
            title = Resource.GetString("IDS_Rooms") + " (" + data.Cfg.RoomList.Count.ToString() + ")";
            this.AddNode(DataType.None, null, null, DataType.Rooms, "Rooms", null, new BuildContentMenue(this.BuildMenuList_Rooms), title, "Home16.png", null, null);

            // The masked comparison is true only when every bit of the DisplayGroups flag is set
            // in devFeatures; the Groups header and the group nodes depend on the same test.
            if ((data.devFeatures & data.Features.DisplayGroups) == data.Features.DisplayGroups)
            {
                cnt = data.Cfg.GroupList.Count;
                title = Resource.GetString("IDS_Groups") + " (" + cnt + ")";
                this.AddNode(DataType.None, null, null, DataType.Groups, "Groups", null, new BuildContentMenue(this.BuildMenuList_Groups), title, "Groups16_1.png", null, null);
            }

            // The Configuration root uses the empty menu builder, so selecting it shows copy, add
            // and delete all disabled.
            this.AddNode(DataType.None, null, null, DataType.Config, "Configuration", null, new BuildContentMenue(BuildMenuList_Empty), Resource.GetString("IDS_Configuration"), "DataTable16.png", null, null);
            // The parent is found by type alone because the parent data is null; it must be added
            // after Configuration, or AddNode would find no parent and drop it.
            this.AddNode(DataType.Config, null, null, DataType.UnitsTitle, "Units", null, new BuildContentMenue(BuildMenuList_Empty), Resource.GetString("IDS_Units"), "Units16.png", null, null);

            // Each category header shows its own unit count from GetCount, for example "Ballasts
            // (12)".
            cnt = data.Cfg.UnitList.GetCount(DataType.Ballasts);
            title = Resource.GetString("IDS_Ballasts") + " (" + cnt + ")";
            this.AddNode(DataType.UnitsTitle, null, null, DataType.Ballasts, "Ballasts", null, new BuildContentMenue(this.BuildMenuList_Units), title, "sun16.png", null, null);

            cnt = data.Cfg.UnitList.GetCount(DataType.Couplers);
            title = Resource.GetString("IDS_Couplers") + " (" + cnt + ")";
            this.AddNode(DataType.UnitsTitle, null, null, DataType.Couplers, "Couplers", null, new BuildContentMenue(this.BuildMenuList_Units), title, "coupler16.png", null, null);

            cnt = data.Cfg.UnitList.GetCount(DataType.Timers);
            title = Resource.GetString("IDS_Timers") + " (" + cnt + ")";
            this.AddNode(DataType.UnitsTitle, null, null, DataType.Timers, "Timers", null, new BuildContentMenue(this.BuildMenuList_Units), title, "clock_16.png", null, null);

            // When a feature flag is off, its header is not created; units of that kind are then
            // dropped further down, because AddNode cannot find their parent header.
            if ((data.devFeatures & data.Features.LAN) == data.Features.LAN)
            {
                cnt = data.Cfg.UnitList.GetCount(DataType.LanInputs);
                title = Resource.GetString("IDS_LanInputs") + " (" + cnt + ")";
                this.AddNode(DataType.UnitsTitle, null, null, DataType.LanInputs, "LanInputDevice", null, new BuildContentMenue(this.BuildMenuList_Units), title, "Button_Lan1.png", null, null);
            }
            if ((data.devFeatures & data.Features.LANDevelop) == data.Features.LANDevelop)
            {
                cnt = data.Cfg.UnitList.GetCount(DataType.LanOutputs);
                title = Resource.GetString("IDS_LanOutputs") + " (" + cnt + ")";
                this.AddNode(DataType.UnitsTitle, null, null, DataType.LanOutputs, "LanOutputDevice", null, new BuildContentMenue(this.BuildMenuList_Units), title, "Button_Lan1.png", null, null);
            }

            if ((data.devFeatures & data.Features.KNX) == data.Features.KNX)
            {
                cnt = data.Cfg.UnitList.GetCount(DataType.KnxDevices);
                title = Resource.GetString("IDS_KnxDevices") + " (" + cnt + ")";
                this.AddNode(DataType.UnitsTitle, null, null, DataType.KnxDevices, "XML_KnxDevice", null, new BuildContentMenue(this.BuildMenuList_Units), title, "Button_Lan1.png", null, null);
            }

            cnt = data.Cfg.UnitList.GetCount(DataType.Others);
            title = Resource.GetString("IDS_Others") + " (" + cnt + ")";
            // Others uses the empty menu builder, so this header offers no add action, unlike the
            // other unit categories.
            this.AddNode(DataType.UnitsTitle, null, null, DataType.Others, "Others", null, new BuildContentMenue(this.BuildMenuList_Empty), title, "TreeCode.png", null, null);

            if ((data.devFeatures & data.Features.DisplayGroups) == data.Features.DisplayGroups)
            {
                // Sorting by name orders the group nodes alphabetically. SortedList.Add throws on
                // a repeated key, so every group added here needs a distinct Name; ContainsValue
                // only skips the same Group object seen twice.
                SortedList<string, Group> lstGroups = new SortedList<string, Group>();
                foreach (Group grp in data.Cfg.GroupList)
                {
                    if (!lstGroups.ContainsValue(grp))
                    {
                        lstGroups.Add(grp.Name, grp);
                    }
                }
                foreach (KeyValuePair<string, Group> kvp in lstGroups)
                {
                    // The Group object itself is Data1, so a later FindNode for this group matches
                    // by object identity.
                    this.AddNode(DataType.Groups, null, null, DataType.Group, kvp.Value, null, new BuildContentMenue(this.BuildMenuList_Group), kvp.Value.Name, "Group16.png", null, null);
                }
            }

            // Added after the Units branch, so Controller is the last child of Configuration.
            this.AddNode(DataType.Config, null, null, DataType.Controller, "Controller", null, new BuildContentMenue(BuildMenuList_Empty), Resource.GetString("IDS_Controller"), "DALI_PRO_CONT_4_16.png", null, null);

            // These flags give every unit a provisional icon; SetUnitLedState at the end replaces
            // it with the real room-usage state.
            bool isShowUnitUsable = true;
            bool isShowUnitUsed = false;
            // Units with Display false get no node. The category tests are independent, but a unit
            // that passed more than one would appear only under the first matching header, because
            // AddNode rejects a second node with the same type and object.
            foreach (Unit unit in data.Cfg.UnitList.Units)
            {
                if (unit.Display)
                {
                    if (unit.IsBallast())
                    {
                        this.AddNode(DataType.Ballasts, null, null, unit.type, unit, null, new BuildContentMenue(this.BuildMenuList_Unit), unit.Name, unit.GetLed(isShowUnitUsable, isShowUnitUsed), null, null);
                    }
                    if (unit.IsCoupler())
                    {
                        this.AddNode(DataType.Couplers, null, null, unit.type, unit, null, new BuildContentMenue(this.BuildMenuList_Unit), unit.Name, unit.GetLed(isShowUnitUsable, isShowUnitUsed), null, null);
                    }
                    if (unit.IsTimer())
                    {
                        this.AddNode(DataType.Timers, null, null, unit.type, unit, null, new BuildContentMenue(this.BuildMenuList_Unit), unit.Name, unit.GetLed(isShowUnitUsable, isShowUnitUsed), null, null);
                    }
                    if (unit.IsLanInput())
                    {
                        this.AddNode(DataType.LanInputs, null, null, unit.type, unit, null, new BuildContentMenue(this.BuildMenuList_Unit), unit.Name, unit.GetLed(isShowUnitUsable, isShowUnitUsed), null, null);
                    }
                    if (unit.IsLanOutput())
                    {
                        this.AddNode(DataType.LanOutputs, null, null, unit.type, unit, null, new BuildContentMenue(this.BuildMenuList_Unit), unit.Name, unit.GetLed(isShowUnitUsable, isShowUnitUsed), null, null);
                    }
                    if (unit.IsKnxDevice())
                    {
                        this.AddNode(DataType.KnxDevices, null, null, unit.type, unit, null, new BuildContentMenue(this.BuildMenuList_Unit), unit.Name, unit.GetLed(isShowUnitUsable, isShowUnitUsed), null, null);
                    }
                    if (unit.IsOther())
                    {
                        this.AddNode(DataType.Others, null, null, unit.type, unit, null, new BuildContentMenue(this.BuildMenuList_Unit), unit.Name, unit.GetLed(isShowUnitUsable, isShowUnitUsed), null, null);
                    }
                }
            }
            // Rooms are split into top-level rooms (no condParent) and child rooms, each list
            // sorted by Name; SortedList.Add throws if two rooms in the same list share a name.
            SortedList<string, Room> tmpLstParent = new SortedList<string, Room>();
            SortedList<string, Room> tmpLstChild = new SortedList<string, Room>();
            #region Generate temporary rooms lists
            foreach (Room room in data.Cfg.RoomList)
            {
                if (room.condParent == null)
                {
                    tmpLstParent.Add(room.Name, room);
                }
                else
                {
                    tmpLstChild.Add(room.Name, room);
                }
            }
            #endregion Generate temporary rooms lists

            #region Process Parent Rooms
            // All top-level rooms go in first, directly under the Rooms header, so their nodes
            // exist before any child room looks for its parent.
            foreach (KeyValuePair<string, Room> kvpRoom in tmpLstParent)
            {
                this.AddRoom2Tree(kvpRoom.Value, kvpRoom.Value.condParent);
            }
            #endregion Process Parent Rooms

            #region Process Child Rooms
            // A child room is placed under its condParent's node. If that parent is itself a child
            // room that sorts later, for example child "A" whose parent is child "B", the parent
            // node does not exist yet and AddNode drops "A".
            foreach (KeyValuePair<string, Room> kvpRoom in tmpLstChild)
            {
                this.AddRoom2Tree(kvpRoom.Value, kvpRoom.Value.condParent);
            }
            #endregion Process Child Rooms

            // Runs after all unit nodes exist, because SetUnitLedState can only change icons on
            // nodes it finds.
            SetUnitLedState();
        }

        /// <summary>
        /// Add a Room to the tree
        /// </summary>
        /// <param name="parRoom">the room, to be added</param>
        /// <param name="parParent">parent of this room, or 'null' for the top level child-room</param>
        private void AddRoom2Tree(Room parRoom, Room parParent)
        {
            // A null room adds nothing. A null parent puts the room under the Rooms header; a
            // non-null parent puts it under that parent room's node.
            string title = string.Empty;

            if (parRoom != null)
            {
                if (parParent == null)
                {
                    this.AddNode(DataType.Rooms, null, null, DataType.Room, parRoom, null, new BuildContentMenue(this.BuildMenuList_Room), parRoom.Name, "Room16.png", null, null);
                }
                else
                {
                    // The parent is looked up by type Room and the parent Room object, so the
                    // parent room's node must already be in the tree.
                    this.AddNode(DataType.Room, parParent, null, DataType.Room, parRoom, null, new BuildContentMenue(this.BuildMenuList_Room), parRoom.Name, "Room16.png", null, null);
                }

                // The function sublist and its entries appear only when the DisplayFunction
                // feature bits are set.
                if ((data.devFeatures & data.Features.DisplayFunction) == data.Features.DisplayFunction)
                {
                    SortedList<string, ActionMapping> funcLst = data.Cfg.RoomGetActionMappings(parRoom);
                    title = Resource.GetString("IDS_Functions") + " (" + funcLst.Count.ToString() + ")";
                    // This node has the same Data1 as the room node but type ActionMappings.
                    // FindNode with type Room skips it, while the entries below find it through
                    // the type ActionMappings plus this room.
                    this.AddNode(DataType.Room, parRoom, null, DataType.ActionMappings, parRoom, null, new BuildContentMenue(this.BuildMenuList_ActionMappings), title, "Room16.png", null, null);

                    foreach (KeyValuePair<string, ActionMapping> kvp in funcLst)
                    {
                        // Each mapping is shown by its key in funcLst, and the ActionMapping
                        // object is its Data1. Entries come in key order, because funcLst is a
                        // SortedList.
                        this.AddNode(DataType.ActionMappings, parRoom, null, DataType.ActionMapping, kvp.Value, null, new BuildContentMenue(this.BuildMenuList_ActionMapping), kvp.Key, "ArrowAround16.png", null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Number of rooms changed (DataInfo only)
        /// </summary>
        /// <param name="diPar">DataInfo</param>
        /// <param name="e">EventHandler</param>
        public void RoomNrChanged(DataInfo diPar, EventArgs e)
        {
            // A null diPar throws inside the call, and the empty catch discards the exception.
            try { this.RoomNrChanged(diPar.Room, diPar.EventType); }
            catch { }
        }
        /// <summary>
        /// Updates the Rooms header count, then adds or removes a single room node instead of
        /// rebuilding the tree; a null room changes nothing, not even the count.
        /// </summary>
        public void RoomNrChanged(Room parRoom, DataInfo.Events parEvent)
        {
            try
            {
                string title = string.Empty;
                TreeNode tn = this.FindNode(DataType.Rooms, "Rooms", null, this.tv.Nodes);
                TreeNode tnSelect = null;     //  node of "next nearest" of deleted item
                if (parRoom != null)
                {
                    if (tn != null)
                    {
                        title = Resource.GetString("IDS_Rooms") + " (" + data.Cfg.RoomList.Count.ToString() + ")";
                        tn.Text = title;
                    }
                    // tn now holds the room's own node, or null, for the Added and Removed cases
                    // below.
                    tn = this.FindNode(DataType.Room, parRoom, null, tv.Nodes);

                    switch (parEvent)
                    {
                        case DataInfo.Events.Added:
                            if (tn == null)
                            {
                                // The room is placed directly under the Rooms header, whatever its
                                // condParent, and only if it has no node yet.
                                this.AddRoom2Tree(parRoom, null);
                            }
                            break;
                        case DataInfo.Events.Removed:
                            if (tn != null)
                            {
                                // The neighbour must be found before Remove, because a removed
                                // node no longer has siblings or a parent. For example, removing
                                // the only room under the header selects the Rooms header.
                                tnSelect = this.GetNextNode(tn);
                                // Rooms live under the "Rooms" header: the node leaves its own
                                // collection (under Mono tv.Nodes.Remove only finds root nodes).
                                tn.Remove();

                                //  select next nearest
                                if (tnSelect != null)
                                {
                                    // Besides setting the selection, tv_AfterSelectEx is called
                                    // directly so that the toolbar, data.currentRoom and the
                                    // TreeSelected event follow the new node.
                                    this.tv.SelectedNodeEx = tnSelect;
                                    tv_AfterSelectEx(tnSelect);
                                }
                            }
                            break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Keeps a unit category header's count in step and adds or removes one unit node. The type
        /// checks run in sequence, so if a type passed several of them the last assignment
        /// (LanOutputs) would win. Types in none of them, such as Others, leave datType as None: no
        /// count update and no add, but removal still looks up the node by parUnitType.
        /// </summary>
        public void UnitNrChanged(Unit parUnit, DataType parUnitType, DataInfo.Events parEvent)
        {
            try
            {
                string title = string.Empty;
                int cnt = 0;
                TreeNode tn = null,
                   tnSelect = null;     //  node of "next nearest" of deleted item
                DataType datType = DataType.None;
                string sWording = string.Empty;

                if (Professional.Unit.IsBallast(parUnitType))
                {
                    datType = DataType.Ballasts;
                    sWording = "IDS_Ballasts";
                }
                if (Professional.Unit.IsCoupler(parUnitType))
                {
                    datType = DataType.Couplers;
                    sWording = "IDS_Couplers";
                }
                if (Professional.Unit.IsTimer(parUnitType))
                {
                    datType = DataType.Timers;
                    sWording = "IDS_Timers";
                }
                if (Professional.Unit.IsLanInput(parUnitType))
                {
                    datType = DataType.LanInputs;
                    sWording = "IDS_LanInputs";
                }
                if (Professional.Unit.IsKnxDevice(parUnitType))
                {
                    datType = DataType.KnxDevices;
                    sWording = "IDS_KnxDevices";
                }
                if (Professional.Unit.IsLanOutput(parUnitType))
                {
                    datType = DataType.LanOutputs;
                    sWording = "IDS_LanOutputs";
                }

                if (datType != DataType.None)
                {
                    tn = this.FindNode(datType, null, null, tv.Nodes);
                    if (tn != null)
                    {
                        // The count is read from data.Cfg after the change, so the caller must
                        // already have updated the unit list, as Handler_Delete_Unit does before
                        // calling here.
                        cnt = data.Cfg.UnitList.GetCount(datType);
                        title = Resource.GetString(sWording) + " (" + cnt + ")";
                        tn.Text = title;
                    }
                }

                switch (parEvent)
                {
                    case DataInfo.Events.Added:
                        if (parUnit != null && datType != DataType.None)
                        {
                            // The new node first gets the icon for GetLed(false, false), and
                            // SetUnitLedState then sets the icon that matches the real room usage.
                            AddNode(datType, null, null, parUnit.type, parUnit, null, new BuildContentMenue(this.BuildMenuList_Unit), parUnit.Name, parUnit.GetLed(false, false), null, null);
                            this.SetUnitLedState(parUnit);
                        }
                        break;
                    case DataInfo.Events.Removed:
                        if (parUnit != null)
                        {
                            // The node is found by the unit's own type and object, not through the
                            // header, so the search covers the whole tree.
                            tn = this.FindNode(parUnitType, parUnit, null, tv.Nodes);
                            if (tn != null)
                            {
                                // Picks the next sibling, then the previous sibling, then the
                                // header, as the selection that replaces the removed unit.
                                tnSelect = this.GetNextNode(tn);
                                tn.Remove();

                                //  select next nearest
                                if (tnSelect != null)
                                {
                                    this.tv.SelectedNodeEx = tnSelect;
                                    tv_AfterSelectEx(tnSelect);
                                }
                            }
                            this.SetUnitLedState(parUnit);
                        }
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Recomputes the icon of every unit in data.Cfg; called after FillTree, on assignment
        /// changes, and when a room or the Rooms header is selected.
        /// </summary>
        public void SetUnitLedState()
        {
            foreach (Unit unit in data.Cfg.UnitList.Units)
            {
                this.SetUnitLedState(unit);
            }
        }

        /// <summary>
        /// The icon depends on two flags computed against data.currentRoom. Use in another room is
        /// only checked for couplers, ballasts, KNX devices, LAN inputs and timers; for every other
        /// unit type that flag stays false. A unit without a node changes nothing.
        /// </summary>
        public void SetUnitLedState(Unit parUnit)
        {
            TreeNode tn = null;
            bool IsUsedInCurrentRoom = false;
            bool IsUsedInOtherRoom = false;
            if (parUnit != null)
            {
                IsUsedInCurrentRoom = data.Cfg.UnitAlreadyInRoom(data.currentRoom, parUnit);
                if(parUnit.IsCoupler() || parUnit.IsBallast() || parUnit.IsKnxDevice() || parUnit.IsLanInput() || parUnit.IsTimer())
                {
                    IsUsedInOtherRoom = data.Cfg.UnitUsedInOtherRoom(data.currentRoom, parUnit);
                }
                tn = this.FindNode(parUnit.type, parUnit, null, tv.Nodes);
                if (tn != null)
                {
                    string img = parUnit.GetLed(IsUsedInCurrentRoom, IsUsedInOtherRoom);
                    // Both keys are written if either differs, so a node is only touched when its
                    // icon actually changes.
                    if (img != tn.SelectedImageKey || img != tn.ImageKey)
                    {
                        tn.SelectedImageKey = img;
                        tn.ImageKey = img;
                    }
                }
            }
        }

        /// <summary>
        /// Expands various nodes (cond. to be present) after 'FillTree()'
        /// </summary>
        private void ExpandTree()
        {
            // Expands Rooms, Configuration and the Units header inside Configuration; a branch
            // that is missing is skipped, and its children are not searched.
            try
            {
                TreeNode tn = this.FindNode(DataType.Rooms, "Rooms", null, tv.Nodes);
                if (tn != null)
                {
                    tn.Expand();
                }

                tn = FindNode(DataType.Config, "Configuration", null, tv.Nodes);
                if (tn != null)
                {
                    tn.Expand();

                    tn = this.FindNode(DataType.UnitsTitle, "Units", null, tn.Nodes);
                    if (tn != null)
                    {
                        tn.Expand();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Process events
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventHandler</param>
        private void ProcessEvent(object sender, EventArgs e)
        {
            // Accepts only a sender whose runtime type is exactly DataInfo; subclasses and other
            // senders are ignored. The event data is copied into a new DataInfo with Set, so the
            // handler works on its own copy even if the sender is changed later.
            try
            {
                DataInfo.DataInfoInvokeHandler _dlg = null;
                if (sender != null && sender.GetType() == typeof(DataInfo))
                {
                    DataInfo di = new DataInfo();
                    di.Set(sender as DataInfo);

                    switch (di.EventType)
                    {
                        // Selected produces no handler here; only TreeSelected moves the tree
                        // selection. The tree itself posts TreeSelected in tv_AfterSelectEx, and
                        // Selected stops that round trip because the node already equals
                        // currentSelection.
                        case DataInfo.Events.Selected:
                            break;
                        case DataInfo.Events.TreeSelected:
                            _dlg = new DataInfo.DataInfoInvokeHandler(this.Selected);
                            break;
                        case DataInfo.Events.AssigmentChanged:
                            _dlg = new DataInfo.DataInfoInvokeHandler(this.AssignmentChanged);
                            break;
                        case DataInfo.Events.Added:
                        case DataInfo.Events.Removed:
                            _dlg = new DataInfo.DataInfoInvokeHandler(this.AddRemove);
                            break;
                        case DataInfo.Events.NameChanged:
                            _dlg = new DataInfo.DataInfoInvokeHandler(this.NameChanged);
                            break;
                        case DataInfo.Events.Refresh:
                            _dlg = new DataInfo.DataInfoInvokeHandler(this.Refresh);
                            break;
                        case DataInfo.Events.ValueChanged:
                            _dlg = new DataInfo.DataInfoInvokeHandler(this.ValueChanged);
                            break;
                    }

                    if (_dlg != null)
                    {
                        if (this.InvokeRequired)
                        {
                            // Control.Invoke blocks the raising thread until the handler has run
                            // on the UI thread; the delegate is wrapped so it can be passed to
                            // Invoke together with di and e.
                            DataInfo.DataInfoInvokeHandler _HandleProcessing = new DataInfo.DataInfoInvokeHandler(_dlg.Invoke);
                            this.Invoke(_HandleProcessing, new object[] { di, e });
                        }
                        else
                        {
                            _dlg.Invoke(di, e);
                        }
                    }
                }
            }
            catch (Exception exp)
            { ProtocolCenter.Add(LogbookTypes.RaiseCategory.ERROR, LogbookTypes.Logging.FILE, exp); }
        }

        /// <summary>
        /// Update led status (DataInfo only)
        /// </summary>
        /// <param name="diPar">DataInfo</param>
        /// <param name="e">EventHandler</param>
        public void ValueChanged(DataInfo diPar, EventArgs e)
        {
            try
            {
                TreeNode tn = null;
                TreeInfo ti = null;
                DataInfo di = null;

                // Selects a reaction by the Element name in the event; other element names do
                // nothing.
                switch (diPar.Element)
                {
                    case "Status":
                        if (Professional.Unit.IsUnit(diPar.TypeInfo))
                        {
                            // The node check limits the icon refresh to units that are shown in
                            // the tree.
                            tn = FindNode(diPar.TypeInfo, diPar.Unit, null, tv.Nodes);
                            if (tn != null)
                            {
                                // Refresh Node Led
                                this.SetUnitLedState(diPar.Unit);
                            }
                        }
                        break;
                    case "Switch":
                        if (Professional.Unit.IsCoupler(diPar.TypeInfo))
                        {
                            // With type None, FindNode matches the first node in depth-first order
                            // whose Data1 is this unit object, whatever its type.
                            tn = FindNode(DataType.None, diPar.Unit, null, tv.Nodes);
                            if (tn != null)
                            {
                                ti = tn.Tag as TreeInfo;
                                if (ti != null)
                                {
                                    if (ti.di != null)
                                    {
                                        di = new DataInfo();
                                        di.TypeInfo = ti.di.TypeInfo;
                                        di.Unit = ti.di.Unit;
                                        // Posts a fresh Selected event carrying only the node's
                                        // type and unit, so other listeners re-select the unit
                                        // whose switch value changed.
                                        data.AddEventMsg(di, DataInfo.Events.Selected);
                                    }
                                }
                            }
                        }
                        break;
                    case "ConditionActive":
                        if (diPar.TypeInfo == DataType.Room)
                        {
                            // The room node is found before its ActionMappings child, which has
                            // the same Data1, because FindNode checks a parent before its
                            // children.
                            tn = FindNode(DataType.None, diPar.Room, null, tv.Nodes);
                            if (tn != null)
                            {
                                ti = tn.Tag as TreeInfo;
                                if (ti != null)
                                {
                                    if (ti.di != null)
                                    {
                                        di = new DataInfo();
                                        di.TypeInfo = ti.di.TypeInfo;
                                        di.Room = ti.di.Room;
                                        data.AddEventMsg(di, DataInfo.Events.Selected);
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Assignment was changed (DataInfo only)
        /// </summary>
        /// <param name="diPar">DataInfo</param>
        /// <param name="e">EventHandler</param>
        public void AssignmentChanged(DataInfo diPar, EventArgs e)
        {
            // Any assignment change may change which room uses which unit, so all unit icons are
            // recomputed.
            try
            {
                this.SetUnitLedState();
            }
            catch { }
        }

        /// <summary>
        /// A unit was selected (DataInfo only)
        /// </summary>
        /// <param name="diPar">DataInfo</param>
        /// <param name="e">EventHandler</param>
        public void Selected(DataInfo diPar, EventArgs e)
        {
            // Moves the tree selection to the node for the event's object. The check against
            // currentSelection skips repeat work and stops the TreeSelected round trip. The node
            // is scrolled into view and its toolbar is rebuilt. For a Room or the Rooms header,
            // all unit icons are recomputed, since their state depends on the current room.
            try
            {
                TreeNode tn = FindNode(diPar.TypeInfo, diPar.GetObject(diPar.TypeInfo), null, tv.Nodes);
                if (tn != null)
                {
                    if (tn != currentSelection)
                    {
                        tv.SelectedNodeEx = tn;
                        // The parent is made visible first, then the node itself if it is still
                        // hidden.
                        if (!tn.IsVisible)
                        {
                            if (tn.Parent != null)
                            {
                                if (!tn.Parent.IsVisible)
                                {
                                    tn.Parent.EnsureVisible();
                                }
                            }
                            if (!tn.IsVisible)
                            {
                                tn.EnsureVisible();
                            }
                        }

                        this.BuildMenuList(tn);
                        currentSelection = tn;
                    }
                }
                switch (diPar.TypeInfo)
                {
                    case DataType.Room:
                        this.SetUnitLedState();
                        break;
                    case DataType.Rooms:
                        this.SetUnitLedState();
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// A unit was added or removed (DataInfo only)
        /// </summary>
        /// <param name="diPar">DataInfo</param>
        /// <param name="e">EventHandler</param>
        public void AddRemove(DataInfo diPar, EventArgs e)
        {
            // Rooms are handled by RoomNrChanged. A change to a function or a group changes unit
            // usage, so only icons are recomputed. Other unit types are handled by UnitNrChanged,
            // and all other types are ignored.
            try
            {
                switch (diPar.TypeInfo)
                {
                    case DataType.Room:
                        this.RoomNrChanged(diPar.Room, diPar.EventType);
                        break;
                    case DataType.ActionMapping:
                    case DataType.Group:
                        this.SetUnitLedState();
                        break;
                    default:
                        if (Professional.Unit.IsUnit(diPar.TypeInfo))
                        {
                            this.UnitNrChanged(diPar.Unit, diPar.TypeInfo, diPar.EventType);
                        }
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// A name was changed (DataInfo only)
        /// </summary>
        /// <param name="diPar">DataInfo</param>
        /// <param name="e">EventHandler</param>
        public void NameChanged(DataInfo diPar, EventArgs e)
        {
            try
            {
                TreeNode tn = null;
                // A Switch event first looks for a PushButton node for the switch object. If there
                // is none, the node of the event's own type is used, and the event's ValueString
                // becomes the node text.
                if (diPar.TypeInfo == DataType.Switch)
                {
                    tn = this.FindNode(DataType.PushButton, diPar.GetObject(DataType.Switch), null, this.tv.Nodes);
                }

                if (tn == null)
                {
                    tn = this.FindNode(diPar.TypeInfo, diPar.GetObject(diPar.TypeInfo), null, this.tv.Nodes);
                }

                if (tn != null)
                {
                    tn.Text = diPar.ValueString;
                }
            }
            catch { }
        }

        /// <summary>
        /// Return the next container on the same level or
        /// the preceding node if no node follows
        /// </summary>
        /// <param name="parTn">previous node</param>
        /// <returns>next container</returns>
        public TreeNode GetNextNode(TreeNode parTn)
        {
            // Returns the next sibling, or else the previous sibling, or else the parent; null
            // input returns null. For a first child with no siblings at root level, this returns
            // null.
            TreeNode tn = null;

            if (parTn != null)
            {
                if (parTn.NextNode != null)
                {
                    tn = parTn.NextNode;
                }

                if (tn == null)
                {
                    if (parTn.PrevNode != null)
                    {
                        tn = parTn.PrevNode;
                    }
                    else
                    {
                        tn = parTn.Parent;
                    }
                }
            }

            return tn;
        }

        /// <summary>
        /// Finds a a node within the tree
        /// </summary>
        /// <param name="parType">Type to be found</param>
        /// <param name="parData">Data to be found</param>
        /// <param name="parNodeCollection">Nodes to be searched</param>
        /// <returns>Node found</returns>
        public TreeNode FindNode(DataType parType, object parData1, object parData2, TreeNodeCollection parNodeCollection)
        {
            // Depth-first search in pre-order: each node is tested before its children, siblings
            // in order, and the first match is returned. Data1 and Data2 are compared with object
            // ==, which is reference equality, so string keys rely on interned literals and domain
            // objects on identity. Nodes without a TreeInfo and DataInfo are skipped together with
            // their subtrees. Passing null data and type None returns null at once, since it would
            // match every node.
            TreeNode tnFind = null;
            bool isEqual = false;
            try
            {
                if (parNodeCollection != null && (parData1 != null || parType != DataType.None))
                {
                    foreach (TreeNode tn in parNodeCollection)
                    {
                        TreeInfo ti = tn.Tag as TreeInfo;
                        if (ti != null && ti.di != null)
                        {
                            isEqual = false;
                            if ((parData1 == null || (ti.di.Data1 == parData1)) && (parType == DataType.None || ti.di.TypeInfo == parType))
                            {
                                // Data2 is compared only when a value is given and the node's
                                // Data2 is a string. Every call in this panel passes null here, so
                                // in practice type and Data1 alone decide a match.
                                if (parData2 != null && (ti.di.Data2.GetType() == typeof(string)))
                                {
                                    isEqual = (ti.di.Data2 == parData2);
                                }
                                else
                                {
                                    isEqual = true;
                                }
                            }

                            if (!isEqual)
                            {
                                // Searches this node's subtree only when the node itself did not
                                // match; a hit ends the loop through the break below.
                                tnFind = (FindNode(parType, parData1, parData2, tn.Nodes));
                            }
                            else
                            {
                                tnFind = tn;
                            }
                        }

                        if (tnFind != null)
                        {
                            break;
                        }
                    }
                }
            }
            catch { }

            return tnFind;
        }
        #endregion Methods - Tree
        #endregion Methods

        #region EventHandler - Form
        /// <summary>
        /// Form load event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void PanelTree_Load(object sender, EventArgs e)
        {
            try
            {
                // Sets the window title, the tab title and the six legend labels from resources
                // once the panel loads.
                this.TabText = Resource.GetString("IDS_Panel_Tree");
                this.Text = Resource.GetString("IDS_Panel_Tree");
                this.label_UsedInCurrentRoom.Text = Resource.GetString("IDS_UsedInCurrentRoom");
                this.label_Usable.Text = Resource.GetString("IDS_Usable");
                this.label_UsedInAnotherRoom.Text = Resource.GetString("IDS_UsedInAnotherRoom");
                this.label_Error.Text = Resource.GetString("IDS_Error");
                this.label_Virtual.Text = Resource.GetString("IDS_Virtual");
                this.label_Disabled.Text = Resource.GetString("IDS_Disabled");
            }
            catch { }
        }
        #endregion EventHandler - Form

        #region EventHandler - Tree
        /// <summary>
        /// Node selected event handler
        /// </summary>
        /// <param name="parTn">selected node</param>
        private void tv_AfterSelectEx(TreeNode parTn)
        {
            // Rebuilds the toolbar for the node first. With exactly one selected node, a Room
            // selection updates data.currentRoom and data.currentType, and the node's own DataInfo
            // is posted as TreeSelected. With several nodes selected, the units among them are
            // gathered into a list and posted as one MultiSelect event; nodes that are not units
            // are left out.
            List<Unit> unitLst = new List<Unit>();
            this.BuildMenuList(parTn);
            if (parTn != null)
            {
                TreeInfo ti = null;
                ti = parTn.Tag as TreeInfo;
                if (ti != null && ti.di != null)
                {
                    // The menu builders also require exactly one selected node, so during
                    // multi-selection the toolbar is left without entries.
                    if (tv.SelectedNodeCount == 1)
                    {
                        if (ti.di.TypeInfo == DataType.Room)
                        {
                            if (ti.di.Room != null)
                            {
                                data.currentRoom = ti.di.Room;
                                data.currentType = ti.di.TypeInfo;
                            }
                        }
                        data.AddEventMsg(ti.di, DataInfo.Events.TreeSelected);
                    }
                    else
                    {
                        foreach (TreeNode tn in tv.SelectedNodes)
                        {
                            ti = tn.Tag as TreeInfo;
                            if (ti != null && ti.di != null)
                            {
                                if (Professional.Unit.IsUnit(ti.di.TypeInfo))
                                {
                                    unitLst.Add(ti.di.Unit);
                                }
                            }
                        }

                        DataInfo di = new DataInfo();
                        di.TypeInfo = DataType.MultiSelect;
                        di.Data2 = unitLst;
                        data.AddEventMsg(di, DataInfo.Events.TreeSelectedMultiple);
                    }
                }
            }
        }

        /// <summary>
        /// Before TreeNode-select event function
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TreeViewCancelEventArgs</param>
        void tv_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // The local tv is the sending control. Nodes that are not yet selected pass through
            // here unchanged; only a click on an already selected node re-runs tv_AfterSelectEx.
            ProfessionalTreeViewEx tv = sender as ProfessionalTreeViewEx;
            if (tv != null && e != null && e.Node != null)
            {
                TreeInfo ti = e.Node.Tag as TreeInfo;
                if (ti != null && ti.di != null)
                {
                    if (tv.SelectedNodes.Count > 0 && tv.SelectedNodes.Contains(e.Node))
                    {
                        tv_AfterSelectEx(e.Node);
                    }

                }
            }
        }
        #endregion EventHandler - Tree

        #region EventHandler - Menu
        /// <summary>
        /// Build the menu list for the selected node
        /// </summary>
        /// <param name="parNode">node that is selected</param>
        private void BuildMenuList(TreeNode parNode)
        {
            try
            {
                // Clearing first keeps entries from the previous node from piling up; the node's
                // delegate then adds its entries, and FillToolBar displays them.
                this.ControlMenu.Clear();

                if (parNode != null)
                {
                    TreeInfo ti = parNode.Tag as TreeInfo;
                    if (ti != null && ti.di != null)
                    {
                        if (ti.dlgBuildContentMenue != null)
                        {
                            ti.dlgBuildContentMenue.Invoke(ti);
                        }
                        this.ControlMenu.FillToolBar();
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// The Rooms header offers only Add, bound to Handler_Add_Room with the header's TreeInfo;
        /// Copy and Delete are shown disabled.
        /// </summary>
        public void BuildMenuList_Rooms(TreeInfo parTreeInfo)
        {
            try
            {
                if (parTreeInfo != null && tv.SelectedNodeCount == 1)
                {
                    string title = string.Empty;
                    this.ControlMenu.AddMenuEntryDisabled("Button_Copy1", "", Common.Controls.ControlMenuEntry.Destination.ToolBar);

                    title = string.Format(Resource.GetString("IDS_Add2"), Resource.GetString("IDS_Room"));
                    title = string.Format(Resource.GetString("IDS_Add2"), Resource.GetString("IDS_Room"));
                    this.ControlMenu.AddMenuEntry("Button_ItemAdd", title, title, new ControlMenu.ControlMenuEventHandler(this.Handler_Add_Room), parTreeInfo);

                    this.ControlMenu.AddMenuEntryDisabled("Button_ItemDelete", "", Common.Controls.ControlMenuEntry.Destination.ToolBar);
                }
            }
            catch { }
        }
        /// <summary>
        /// Shows the same three toolbar slots as the other builders, all disabled, for nodes that
        /// offer no actions.
        /// </summary>
        public void BuildMenuList_Empty(TreeInfo parTreeInfo)
        {
            try
            {
                this.ControlMenu.AddMenuEntryDisabled("Button_Copy1", "", Common.Controls.ControlMenuEntry.Destination.ToolBar);
                this.ControlMenu.AddMenuEntryDisabled("Button_ItemAdd", "", Common.Controls.ControlMenuEntry.Destination.ToolBar);
                this.ControlMenu.AddMenuEntryDisabled("Button_ItemDelete", "", Common.Controls.ControlMenuEntry.Destination.ToolBar);
            }
            catch { }
        }
        /// <summary>
        /// Matches BuildMenuList_Room entry for entry. The add entry takes delEn and the delete
        /// entry takes addEn. By default this gives Add disabled and Delete enabled. A top-level
        /// room without an enabled condition, with at least one condition room and with rmc.isValid
        /// reporting the Expert right, gets Add enabled and Delete disabled. A null Room throws,
        /// the catch ends the builder, and fewer entries are added.
        /// </summary>
        public void BuildMenuList_ActionMappings(TreeInfo parTreeInfo)
        {
            try
            {
                if (parTreeInfo != null && tv.SelectedNodeCount == 1)
                {
                    ControlMenuEntry.displayType addEn = ControlMenuEntry.displayType.enabled;
                    ControlMenuEntry.displayType delEn = ControlMenuEntry.displayType.disabled;
                    ControlMenuEntry.displayType copyEn = ControlMenuEntry.displayType.enabled;

                    string question = string.Empty;
                    string title = string.Empty;
                    // The state changes only for a top-level room (no condParent) whose
                    // roomCondition is not enabled.
                    if (!parTreeInfo.di.Room.roomCondition.Enabled && parTreeInfo.di.Room.condParent == null)
                    {
                        if (parTreeInfo.di.Room.condRoomLst.Count > 0)
                        {
                            addEn = ControlMenuEntry.displayType.disabled;
                        }
                        if (rmc.isValid(AccessRight.Expert))
                        {
                            delEn = ControlMenuEntry.displayType.enabled;
                        }
                    }

                    title = Resource.GetString("IDS_Copy");
                    this.ControlMenu.AddMenuEntry("Button_Copy1", title, title, copyEn, new ControlMenu.ControlMenuEventHandler(this.Handler_Copy_Room), parTreeInfo);

                    title = string.Format(Resource.GetString("IDS_Add2"), Resource.GetString("IDS_Room"));
                    this.ControlMenu.AddMenuEntry("Button_ItemAdd", title, title, delEn, new ControlMenu.ControlMenuEventHandler(this.Handler_Add_Room), parTreeInfo);

                    title = string.Format(Resource.GetString("IDS_Delete2"), parTreeInfo.di.Room.Name);
                    question = string.Format(Resource.GetString("IDS_DoYouWantToDelete2"), parTreeInfo.di.Room.Name);
                    this.ControlMenu.AddMenuEntry("Button_ItemDelete", title, title, question, addEn, new ControlMenu.ControlMenuEventHandler(this.Handler_Delete_Room), parTreeInfo);
                }
            }
            catch { }
        }
        /// <summary>
        /// Copy is always enabled. For Add and Delete, the add entry is passed delEn and the delete
        /// entry addEn. Example: a top-level room with an inactive condition, two condition rooms
        /// and Expert rights gets addEn disabled and delEn enabled, so Add shows enabled and Delete
        /// disabled. In every other case Add is disabled and Delete enabled.
        /// </summary>
        public void BuildMenuList_Room(TreeInfo parTreeInfo)
        {
            try
            {
                if (parTreeInfo != null && tv.SelectedNodeCount == 1)
                {
                    ControlMenuEntry.displayType addEn = ControlMenuEntry.displayType.enabled;
                    ControlMenuEntry.displayType delEn = ControlMenuEntry.displayType.disabled;
                    ControlMenuEntry.displayType copyEn = ControlMenuEntry.displayType.enabled;

                    string question = string.Empty;
                    string title = string.Empty;
                    if (!parTreeInfo.di.Room.roomCondition.Enabled && parTreeInfo.di.Room.condParent == null)
                    {
                        if (parTreeInfo.di.Room.condRoomLst.Count > 0)
                        {
                            addEn = ControlMenuEntry.displayType.disabled;
                        }
                        if (rmc.isValid(AccessRight.Expert))
                        {
                            delEn = ControlMenuEntry.displayType.enabled;
                        }
                    }

                    title = Resource.GetString("IDS_Copy");
                    // The Copy handler reads the room from this TreeInfo, so the entry acts on the
                    // node that was selected when the menu was built.
                    this.ControlMenu.AddMenuEntry("Button_Copy1", title, title, copyEn, new ControlMenu.ControlMenuEventHandler(this.Handler_Copy_Room), parTreeInfo);

                    title = string.Format(Resource.GetString("IDS_Add2"), Resource.GetString("IDS_Room"));
                    this.ControlMenu.AddMenuEntry("Button_ItemAdd", title, title, delEn, new ControlMenu.ControlMenuEventHandler(this.Handler_Add_Room), parTreeInfo);

                    // The delete title and the confirmation question both include the room name,
                    // formatted through the resource patterns.
                    title = string.Format(Resource.GetString("IDS_Delete2"), parTreeInfo.di.Room.Name);
                    question = string.Format(Resource.GetString("IDS_DoYouWantToDelete2"), parTreeInfo.di.Room.Name);
                    this.ControlMenu.AddMenuEntry("Button_ItemDelete", title, title, question, addEn, new ControlMenu.ControlMenuEventHandler(this.Handler_Delete_Room), parTreeInfo);
                }
            }
            catch { }
        }
        /// <summary>
        /// The Add text is built from the resource key chosen for the header type, for example
        /// "IDS_Ballast" for the Ballasts header. Copy and Delete are disabled; Add opens
        /// Handler_Add_Unit for this header.
        /// </summary>
        public void BuildMenuList_Units(TreeInfo parTreeInfo)
        {
            try
            {
                if (parTreeInfo != null && tv.SelectedNodeCount == 1 && parTreeInfo.di != null)
                {
                    string title = string.Empty;
                    string wording = string.Empty;
                    switch (parTreeInfo.di.TypeInfo)
                    {
                        case DataType.Ballasts:
                            wording = "IDS_Ballast";
                            break;
                        case DataType.Couplers:
                            wording = "IDS_Coupler";
                            break;
                        case DataType.LanInputs:
                            wording = "IDS_LanInput_Button";
                            break;
                        case DataType.KnxDevices:
                            wording = "IDS_KnxDevice";
                            break;
                        case DataType.Timers:
                            wording = "IDS_Timer";
                            break;
                    }
                    this.ControlMenu.AddMenuEntryDisabled("Button_Copy1", "", Common.Controls.ControlMenuEntry.Destination.ToolBar);

                    title = string.Format(Resource.GetString("IDS_Add2"), Resource.GetString(wording));
                    this.ControlMenu.AddMenuEntry("Button_ItemAdd", title, title, new ControlMenu.ControlMenuEventHandler(this.Handler_Add_Unit), parTreeInfo);

                    this.ControlMenu.AddMenuEntryDisabled("Button_ItemDelete", "", Common.Controls.ControlMenuEntry.Destination.ToolBar);
                }
            }
            catch { }
        }
        /// <summary>
        /// The Groups header offers Add and a delete-all entry, each bound to its handler with the
        /// header's TreeInfo; Copy stays disabled.
        /// </summary>
        public void BuildMenuList_Groups(TreeInfo parTreeInfo)
        {
            try
            {
                if (parTreeInfo != null && tv.SelectedNodeCount == 1)
                {
                    string title = string.Empty;
                    this.ControlMenu.AddMenuEntryDisabled("Button_Copy1", "", Common.Controls.ControlMenuEntry.Destination.ToolBar);

                    title = string.Format(Resource.GetString("IDS_Add2"), Resource.GetString("IDS_Group"));
                    this.ControlMenu.AddMenuEntry("Button_ItemAdd", title, title, new ControlMenu.ControlMenuEventHandler(this.Handler_Add_Group), parTreeInfo);

                    title = string.Format(Resource.GetString("IDS_DeleteAll"), Resource.GetString("IDS_Groups"));
                    this.ControlMenu.AddMenuEntry("Button_ItemDelete", title, title, new ControlMenu.ControlMenuEventHandler(this.Handler_Delete_Groups), parTreeInfo );
                }
            }
            catch { }
        }
        public void BuildMenuList_Group(TreeInfo parTreeInfo)
        {
            try
            {
                if (parTreeInfo != null && tv.SelectedNodeCount == 1)
                {
                }
            }
            catch { }
        }
        public void BuildMenuList_ActionMapping(TreeInfo parTreeInfo)
        {
            try
            {
                if (parTreeInfo != null && tv.SelectedNodeCount == 1)
                {
                }
            }
            catch { }
        }
        /// <summary>
        /// Only unit nodes get a Delete entry, with the unit's name in the title and in the
        /// confirmation question; Copy and Add are disabled.
        /// </summary>
        public void BuildMenuList_Unit(TreeInfo parTreeInfo)
        {
            try
            {
                if (parTreeInfo != null && tv.SelectedNodeCount == 1 && parTreeInfo.di != null && Professional.Unit.IsUnit(parTreeInfo.di.TypeInfo))
                {
                    string title = string.Empty;
                    string question = string.Empty;
                    this.ControlMenu.AddMenuEntryDisabled("Button_Copy1", "", Common.Controls.ControlMenuEntry.Destination.ToolBar);
                    this.ControlMenu.AddMenuEntryDisabled("Button_ItemAdd", "", Common.Controls.ControlMenuEntry.Destination.ToolBar);

                    title = string.Format(Resource.GetString("IDS_Delete2"), parTreeInfo.di.Unit.Name);
                    question = string.Format(Resource.GetString("IDS_DoYouWantToDelete2"), parTreeInfo.di.Unit.Name);
                    this.ControlMenu.AddMenuEntry("Button_ItemDelete", title, title, question, new ControlMenu.ControlMenuEventHandler(this.Handler_Delete_Unit), parTreeInfo);
                }
            }
            catch { }
        }

        /// <summary>
        /// React on the add button Select 
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void Handler_Add_Room(Common.Controls.ControlMenuEntry parControlMenuEntry, object parData, object parSender)
        {
            // Creates a room through data.RoomAdd, with the selected node's Room as parent, and
            // adds it to the tree under that room. When there is a parent room, a Selected event
            // for it is posted afterwards. A failure while updating the tree is caught by the
            // inner catch, after the room has already been created.
            try
            {
                TreeInfo ti = parData as TreeInfo;
                if (ti != null)
                {
                    Room room = data.RoomAdd("", ti.di.Room, true);
                    try
                    {
                        this.AddRoom2Tree(room, ti.di.Room);
                        if (ti.di.Room != null)
                        {
                            DataInfo di = new DataInfo();
                            di.TypeInfo = DataType.Room;
                            di.Room = ti.di.Room;
                            data.AddEventMsg(di, DataInfo.Events.Selected);
                        }
                    }
                    catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// React on the add button Select 
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void Handler_Add_Unit(Common.Controls.ControlMenuEntry parControlMenuEntry, object parData, object parSender)
        {
            // Opens the unit dialog modeless, owned by this panel, only for the Ballasts,
            // Couplers, LanInputs, KnxDevices and Timers headers; for any other node type no
            // dialog appears.
            try
            {
                TreeInfo ti = parData as TreeInfo;
                frmUnitAdd frm = new frmUnitAdd();
                frm.unitType = DataType.None;
                if (ti != null)
                {
                    switch (ti.di.TypeInfo)
                    {
                        case DataType.Ballasts:
                        case DataType.Couplers:
                        case DataType.LanInputs:
                        case DataType.KnxDevices:
                        case DataType.Timers:
                            frm.unitType = ti.di.TypeInfo;
                            break;
                    }

                    if (frm.unitType != DataType.None)
                    {
                        frm.Show(this);
                    }
                }
            }
            catch { }
        }
        private void Handler_Add_Group(Common.Controls.ControlMenuEntry parControlMenuEntry, object parData, object parSender)
        {
            try
            {
                TreeInfo ti = parData as TreeInfo;
                if (ti != null)
                {

                }
            }
            catch { }
        }
        private void Handler_Delete_Rooms(Common.Controls.ControlMenuEntry parControlMenuEntry, object parData, object parSender)
        {
            try
            {

            }
            catch { }
        }
        /// <summary>
        /// Removes the room from the data first, then updates the tree through RoomNrChanged, which
        /// refreshes the header count and selects the nearest neighbour.
        /// </summary>
        private void Handler_Delete_Room(Common.Controls.ControlMenuEntry parControlMenuEntry, object parData, object parSender)
        {
            try
            {
                TreeInfo ti = parData as TreeInfo;
                if (ti != null)
                {
                    if (ti != null && ti.di != null && ti.di.Room != null)
                    {

                        data.RoomRemove(ti.di.Room, true);
                        this.RoomNrChanged(ti.di.Room, DataInfo.Events.Removed);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Removes the unit from the data, posts DaliResourceCalc with the unit's DataInfo, then
        /// updates the header count and removes the node; this order makes the count read in
        /// UnitNrChanged already exclude the unit.
        /// </summary>
        private void Handler_Delete_Unit(Common.Controls.ControlMenuEntry parControlMenuEntry, object parData, object parSender)
        {
            try
            {
                TreeInfo ti = parData as TreeInfo;
                if (ti != null)
                {
                    if (ti != null && ti.di != null && Professional.Unit.IsUnit(ti.di.TypeInfo))
                    {
                        data.UnitRemove(ti.di.Unit, true);
                        data.AddEventMsg(ti.di, DataInfo.Events.DaliResourceCalc);
                        this.UnitNrChanged(ti.di.Unit, ti.di.TypeInfo, DataInfo.Events.Removed);
                    }
                }
            }
            catch { }
        }
        private void Handler_Delete_Groups(Common.Controls.ControlMenuEntry parControlMenuEntry, object parData, object parSender)
        {
            try
            {

            }
            catch { }
        }
        /// <summary>
        /// Only a Room node opens the copy dialog. The amount is limited to 1 through 20 and starts
        /// at 1, and data.RoomCopy runs only when the dialog returns OK.
        /// </summary>
        private void Handler_Copy_Room(Common.Controls.ControlMenuEntry parControlMenuEntry, object parData, object parSender)
        {
            try
            {
                TreeInfo ti = parData as TreeInfo;
                List<Room> rooms = null;
                if (ti != null)
                {
                    if (ti != null && ti.di != null && ti.di.TypeInfo == DataType.Room && ti.di.Room != null)
                    {
                        frmCopy frm = new frmCopy();
                        frm.NumericUpDown_Amount.Minimum = 1;
                        frm.NumericUpDown_Amount.Maximum = 20;
                        frm.NumericUpDown_Amount.Value = 1;
                        frm.Text = Resource.GetString("IDS_CopyRoom") + " (" + ti.di.Room.Name + ")";

                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            rooms = data.RoomCopy(ti.di.Room, (int)frm.NumericUpDown_Amount.Value, true);
                            try
                            {
                                foreach (Room room in rooms)
                                {
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            catch { }
        }
        #endregion EventHandler - Menu

        #region Designer
        /// <summary>
        /// Disposes the container-owned components, the image list and the tool tip among them,
        /// before the base window disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
       
        /// <summary>
        /// Builds the panel layout: the tree view filling the title panel, the toolbar above it,
        /// and a bottom panel with a legend of six icon and label pairs whose texts PanelTree_Load
        /// replaces. The image keys set here are the names that AddNode, SetUnitLedState and
        /// FillTree assign to nodes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelTree));
            this.imglTreeview = new System.Windows.Forms.ImageList(this.components);
            this.panelTreeTitle = new System.Windows.Forms.Panel();
            this.tv = new DaliProfessional.Controls.ProfessionalTreeViewEx(this.components);
            this.toolStrip_Tree = new System.Windows.Forms.ToolStrip();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label_Disabled = new System.Windows.Forms.Label();
            this.label_Virtual = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label_UsedInAnotherRoom = new System.Windows.Forms.Label();
            this.label_UsedInCurrentRoom = new System.Windows.Forms.Label();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label_Error = new System.Windows.Forms.Label();
            this.label_Usable = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelTreeTitle.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // imglTreeview
            // 
            for (int i = 0; i < 39; i++) this.imglTreeview.Images.Add(new System.Drawing.Bitmap(16, 16)); // blank images: the resources hold no image stream
            this.imglTreeview.TransparentColor = System.Drawing.Color.Transparent;
            this.imglTreeview.Images.SetKeyName(0, "TreeLeaf.png");
            this.imglTreeview.Images.SetKeyName(1, "TreeCode.png");
            this.imglTreeview.Images.SetKeyName(2, "TreeRoot.png");
            this.imglTreeview.Images.SetKeyName(3, "DataTable16.png");
            this.imglTreeview.Images.SetKeyName(4, "ok16.png");
            this.imglTreeview.Images.SetKeyName(5, "DataTable16.png");
            this.imglTreeview.Images.SetKeyName(6, "Warning16.png");
            this.imglTreeview.Images.SetKeyName(7, "SeriousWarning16.png");
            this.imglTreeview.Images.SetKeyName(8, "Error16.png");
            this.imglTreeview.Images.SetKeyName(9, "Blocked16.png");
            this.imglTreeview.Images.SetKeyName(10, "Home16.png");
            this.imglTreeview.Images.SetKeyName(11, "Sun16.png");
            this.imglTreeview.Images.SetKeyName(12, "Units16.png");
            this.imglTreeview.Images.SetKeyName(13, "Coupler16.png");
            this.imglTreeview.Images.SetKeyName(14, "Room16.png");
            this.imglTreeview.Images.SetKeyName(15, "Ledgreen16.png");
            this.imglTreeview.Images.SetKeyName(16, "Ledred16.png");
            this.imglTreeview.Images.SetKeyName(17, "Ledorange16.png");
            this.imglTreeview.Images.SetKeyName(18, "Ledblue16.png");
            this.imglTreeview.Images.SetKeyName(19, "Ledlightblue16.png");
            this.imglTreeview.Images.SetKeyName(20, "Ledlightgreen16.png");
            this.imglTreeview.Images.SetKeyName(21, "Ledpurple16.png");
            this.imglTreeview.Images.SetKeyName(22, "Ledyellow16.png");
            this.imglTreeview.Images.SetKeyName(23, "Ledlightgray16.png");
            this.imglTreeview.Images.SetKeyName(24, "LedBlack16.png");
            this.imglTreeview.Images.SetKeyName(25, "LedBlack162.png");
            this.imglTreeview.Images.SetKeyName(26, "Button_PowerOn.png");
            this.imglTreeview.Images.SetKeyName(27, "Transparent16.png");
            this.imglTreeview.Images.SetKeyName(28, "binary.png");
            this.imglTreeview.Images.SetKeyName(29, "binarydiff.png");
            this.imglTreeview.Images.SetKeyName(30, "Clock_16.png");
            this.imglTreeview.Images.SetKeyName(31, "Flash16.png");
            this.imglTreeview.Images.SetKeyName(32, "Button_Lan1.png");
            this.imglTreeview.Images.SetKeyName(33, "MultiplePagesHS.png");
            this.imglTreeview.Images.SetKeyName(34, "DALI_PRO_CONT_4_16.png");
            this.imglTreeview.Images.SetKeyName(35, "ArrowAround16.png");
            this.imglTreeview.Images.SetKeyName(36, "GearWheel16.png");
            this.imglTreeview.Images.SetKeyName(37, "Groups16_1.png");
            this.imglTreeview.Images.SetKeyName(38, "Group16.png");
            // 
            // panelTreeTitle
            // 
            this.panelTreeTitle.BackColor = System.Drawing.Color.Transparent;
            this.panelTreeTitle.Controls.Add(this.tv);
            this.panelTreeTitle.Controls.Add(this.toolStrip_Tree);
            this.panelTreeTitle.Controls.Add(this.panel1);
            this.panelTreeTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTreeTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelTreeTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTreeTitle.MinimumSize = new System.Drawing.Size(27, 27);
            this.panelTreeTitle.Name = "panelTreeTitle";
            this.panelTreeTitle.Size = new System.Drawing.Size(385, 468);
            this.panelTreeTitle.TabIndex = 1;
            this.panelTreeTitle.Text = "TreeTitle";
            // 
            // tv
            // 
            this.tv.BackColor = System.Drawing.Color.White;
            this.tv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv.FullRowSelect = true;
            this.tv.HideSelection = false;
            this.tv.ImageIndex = 0;
            this.tv.ImageList = this.imglTreeview;
            this.tv.Location = new System.Drawing.Point(1, 53);
            this.tv.Name = "tv";
            this.tv.SelectedImageIndex = 0;
            this.tv.SelectedNodeEx = null;
            this.tv.Size = new System.Drawing.Size(383, 317);
            this.tv.TabIndex = 0;
            // 
            // toolStrip_Tree
            // 
            this.toolStrip_Tree.AllowItemReorder = true;
            this.toolStrip_Tree.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip_Tree.Location = new System.Drawing.Point(1, 28);
            this.toolStrip_Tree.Name = "toolStrip_Tree";
            this.toolStrip_Tree.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStrip_Tree.Size = new System.Drawing.Size(383, 25);
            this.toolStrip_Tree.TabIndex = 2;
            this.toolStrip_Tree.Text = "toolStrip1";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(1, 370);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(383, 97);
            this.panel1.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label_Disabled);
            this.groupBox1.Controls.Add(this.label_Virtual);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.pictureBox5);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.label_UsedInAnotherRoom);
            this.groupBox1.Controls.Add(this.label_UsedInCurrentRoom);
            this.groupBox1.Controls.Add(this.pictureBox6);
            this.groupBox1.Controls.Add(this.pictureBox4);
            this.groupBox1.Controls.Add(this.label_Error);
            this.groupBox1.Controls.Add(this.label_Usable);
            this.groupBox1.Controls.Add(this.pictureBox3);
            this.groupBox1.Location = new System.Drawing.Point(3, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(318, 81);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // label_Disabled
            // 
            this.label_Disabled.AutoSize = true;
            this.label_Disabled.Location = new System.Drawing.Point(25, 53);
            this.label_Disabled.Name = "label_Disabled";
            this.label_Disabled.Size = new System.Drawing.Size(48, 13);
            this.label_Disabled.TabIndex = 1;
            this.label_Disabled.Text = "Disabled";
            // 
            // label_Virtual
            // 
            this.label_Virtual.AutoSize = true;
            this.label_Virtual.Location = new System.Drawing.Point(137, 18);
            this.label_Virtual.Name = "label_Virtual";
            this.label_Virtual.Size = new System.Drawing.Size(36, 13);
            this.label_Virtual.TabIndex = 11;
            this.label_Virtual.Text = "Virtual";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(6, 52);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(115, 16);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(16, 16);
            this.pictureBox5.TabIndex = 10;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(115, 34);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 2;
            this.pictureBox2.TabStop = false;
            // 
            // label_UsedInAnotherRoom
            // 
            this.label_UsedInAnotherRoom.AutoSize = true;
            this.label_UsedInAnotherRoom.Location = new System.Drawing.Point(137, 53);
            this.label_UsedInAnotherRoom.Name = "label_UsedInAnotherRoom";
            this.label_UsedInAnotherRoom.Size = new System.Drawing.Size(108, 13);
            this.label_UsedInAnotherRoom.TabIndex = 9;
            this.label_UsedInAnotherRoom.Text = "Used in another room";
            // 
            // label_UsedInCurrentRoom
            // 
            this.label_UsedInCurrentRoom.AutoSize = true;
            this.label_UsedInCurrentRoom.Location = new System.Drawing.Point(137, 34);
            this.label_UsedInCurrentRoom.Name = "label_UsedInCurrentRoom";
            this.label_UsedInCurrentRoom.Size = new System.Drawing.Size(105, 13);
            this.label_UsedInCurrentRoom.TabIndex = 3;
            this.label_UsedInCurrentRoom.Text = "Used in current room";
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(115, 52);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(16, 16);
            this.pictureBox6.TabIndex = 8;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(6, 16);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.TabIndex = 4;
            this.pictureBox4.TabStop = false;
            // 
            // label_Error
            // 
            this.label_Error.AutoSize = true;
            this.label_Error.Location = new System.Drawing.Point(25, 34);
            this.label_Error.Name = "label_Error";
            this.label_Error.Size = new System.Drawing.Size(29, 13);
            this.label_Error.TabIndex = 7;
            this.label_Error.Text = "Error";
            // 
            // label_Usable
            // 
            this.label_Usable.AutoSize = true;
            this.label_Usable.Location = new System.Drawing.Point(25, 18);
            this.label_Usable.Name = "label_Usable";
            this.label_Usable.Size = new System.Drawing.Size(40, 13);
            this.label_Usable.TabIndex = 5;
            this.label_Usable.Text = "Usable";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(6, 34);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.TabIndex = 6;
            this.pictureBox3.TabStop = false;
            // 
            // PanelTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(385, 468);
            this.Controls.Add(this.panelTreeTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PanelTree";
            this.TabText = "Tree";
            this.Text = "Tree";
            this.Load += new System.EventHandler(this.PanelTree_Load);
            this.panelTreeTitle.ResumeLayout(false);
            this.panelTreeTitle.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);

        }

        
        /// <summary>
        /// Die Hauptstruktur des Knotenbaums
        /// </summary>
        private DaliProfessional.Controls.ProfessionalTreeViewEx tv;

        /// <summary>
        /// Bilderliste für den Baum
        /// </summary>
        private ImageList imglTreeview;

        /// <summary>
        /// Hosts the tree, the toolbar and the legend panel, and fills the whole window; the
        /// constructor clears its text.
        /// </summary>
        private Panel panelTreeTitle;
        private PictureBox pictureBox1;
        private Label label_Disabled;
        private Label label_UsedInCurrentRoom;
        private PictureBox pictureBox2;
        private Label label_Error;
        private PictureBox pictureBox3;
        private Label label_Usable;
        private PictureBox pictureBox4;
        private Label label_Virtual;
        private PictureBox pictureBox5;
        private Label label_UsedInAnotherRoom;
        private PictureBox pictureBox6;
        /// <summary>
        /// Legend frame; its labels are filled from resources in PanelTree_Load.
        /// </summary>
        private GroupBox groupBox1;
        /// <summary>
        /// Docked to the bottom with auto-scroll so the legend stays reachable when the window is
        /// short.
        /// </summary>
        private Panel panel1;
        private ToolTip toolTip1;
        /// <summary>
        /// Bound to controlMenu in the constructor; FillToolBar puts the current node's entries
        /// here.
        /// </summary>
        private ToolStrip toolStrip_Tree;
        #endregion Designer
    }
}
