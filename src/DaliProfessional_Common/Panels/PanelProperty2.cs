/*
 * Hosts a dockable properties window whose PropertyControl asks for sections, grid rows, status
 * icons, and checks and writes of edited values. Each callback is routed through jumpList, a
 * dictionary from section type to the handlers for that section. Handlers are found by the section
 * type string from the control, or by the first tag of a grid row. Messages from the data source's
 * EventMsg are mapped to Selected, ValueChanged, NameChanged or ConfigLoaded and run on the UI
 * thread. These reset the control and rebuild the title from the shared currentData,
 * currentTitleId and currentTitleName.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Common;
using Common.Controls;
using Common.Global;
using Common.Interfaces;
using WeifenLuo.WinFormsUI.Docking;
using Professional;
using DaliCommunication;
using System.ComponentModel;

namespace DaliProfessional_Common.Panels
{
    public partial class PanelProperty2 : ToolWindow
    {
        #region Private variables

        /// <summary>
        /// Maps each section type to its handlers. Top-level types (Configuration, Controller,
        /// Function, Group, Room, Unit, Units) carry only the handler that fills the section list.
        /// Sub-section types carry the status, grid, check and set handlers. ExpanderType.None is
        /// never added, so a lookup for it finds nothing and the dispatchers do nothing.
        /// </summary>
        private Dictionary<ExpanderType, PropertyControlDelegate> jumpList = new Dictionary<ExpanderType, PropertyControlDelegate>();

        /// <summary>
        /// Configuration given to the constructor or by a ConfigLoaded message; it may be null
        /// after a load message that carries no data.
        /// </summary>
        private Configuration cfg = null;

        /// <summary>
        /// Set only by DlgSetDataEntry, which resets it at the start of each write, so it reflects
        /// just the last write.
        /// </summary>
        private bool documentChanged = false;
        /// <summary>
        /// Selection the panel describes; only Selected updates it, while the other refreshes reuse
        /// it as it stands.
        /// </summary>
        private DataInfo currentData = new DataInfo();
        /// <summary>
        /// Resource key for the title; when empty, SetTitle leaves the current caption alone.
        /// </summary>
        public string currentTitleId = string.Empty;
        /// <summary>
        /// Name of the selected item, shown in brackets after the resolved title text.
        /// </summary>
        public string currentTitleName = string.Empty;
        /// <summary>
        /// Unit handed in through SetDaliUnit or the DaliUnit property.
        /// </summary>
        private DaliUnit_BaseExtended daliUnit = null;

        /// <summary>
        /// Encloses a section id in the form marker+id+marker+index; GetIndex strips it before the
        /// id is parsed as an ExpanderType.
        /// </summary>
        private readonly string idIndexMarker = "-*#$";

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the panel with no configuration; Init errors are swallowed, so the panel can end
        /// up only partly set up.
        /// </summary>
        public PanelProperty2()
        {
            try
            {
                Init();
            }
            catch
            {
            }
        }

        /// <summary>
        /// cfg is assigned after Init, so a throw inside Init leaves it null, because the empty
        /// catch skips the assignment.
        /// </summary>
        public PanelProperty2(Configuration parConfig)
        {
            try
            {
                Init();
                cfg = parConfig;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates the controls, subscribes to data messages and fills jumpList. Because Add throws
        /// on a duplicate key, and the catch is empty, an exception stops the remaining
        /// registrations without notice.
        /// </summary>
        private void Init()
        {
            try
            {
                InitializeComponent();

                // Subscribes before the dispatchers are wired, so a message raised while Init runs
                // could reach a partly filled jumpList.
                data.EventMsg += ProcessEvent;

                jumpList.Add(ExpanderType.Configuration, new PropertyControlDelegate(GetExpanderData_Configuration, null, null, null, null));
                jumpList.Add(ExpanderType.Configuration_Directories, new PropertyControlDelegate(null, DlgGetStatusExpander_Configuration_Directories, DlgGetGridData_Configuration_Directories, DlgCheckDataEntry_Configuration_Directories, DlgSetDataEntry_Configuration_Directories));
                jumpList.Add(ExpanderType.Configuration_General, new PropertyControlDelegate(null, DlgGetStatusExpander_Configuration_General, DlgGetGridData_Configuration_General, DlgCheckDataEntry_Configuration_General, DlgSetDataEntry_Configuration_General));

                jumpList.Add(ExpanderType.Controller, new PropertyControlDelegate(GetExpanderData_Controller, null, null, null, null));
                jumpList.Add(ExpanderType.Controller_General, new PropertyControlDelegate(null, DlgGetStatusExpander_Controller_General, DlgGetGridData_Controller_General, DlgCheckDataEntry_Controller_General, DlgSetDataEntry_Controller_General));
                jumpList.Add(ExpanderType.Controller_LAN, new PropertyControlDelegate(null, DlgGetStatusExpander_Controller_LAN, DlgGetGridData_Controller_LAN, DlgCheckDataEntry_Controller_LAN, DlgSetDataEntry_Controller_LAN));
                // Controller_State has no check or set handler, so its rows can't be written:
                // DlgCheckDataEntry and DlgSetDataEntry return false for it.
                jumpList.Add(ExpanderType.Controller_State, new PropertyControlDelegate(null, DlgGetStatusExpander_Controller_State, DlgGetGridData_Controller_State, null, null));

                jumpList.Add(ExpanderType.Function, new PropertyControlDelegate(GetExpanderData_Function, null, null, null, null));
                jumpList.Add(ExpanderType.Function_Event, new PropertyControlDelegate(null, DlgGetStatusExpander_Function_Event, DlgGetGridData_Function_Event, DlgCheckDataEntry_Function_Event, DlgSetDataEntry_Function_Event));
                jumpList.Add(ExpanderType.Function_General, new PropertyControlDelegate(null, DlgGetStatusExpander_Function_General, DlgGetGridData_Function_General, DlgCheckDataEntry_Function_General, DlgSetDataEntry_Function_General));
                jumpList.Add(ExpanderType.Function_Regulation, new PropertyControlDelegate(null, DlgGetStatusExpander_Function_Regulation, DlgGetGridData_Function_Regulation, DlgCheckDataEntry_Function_Regulation, DlgSetDataEntry_Function_Regulation));

                jumpList.Add(ExpanderType.Group, new PropertyControlDelegate(GetExpanderData_Group, null, null, null, null));
                jumpList.Add(ExpanderType.Group_General, new PropertyControlDelegate(null, DlgGetStatusExpander_Group_General, DlgGetGridData_Group_General, DlgCheckDataEntry_Group_General, DlgSetDataEntry_Group_General));

                jumpList.Add(ExpanderType.Room, new PropertyControlDelegate(GetExpanderData_Room, null, null, null, null));
                jumpList.Add(ExpanderType.Room_General, new PropertyControlDelegate(null, DlgGetStatusExpander_Room_General, DlgGetGridData_Room_General, DlgCheckDataEntry_Room_General, DlgSetDataEntry_Room_General));

                jumpList.Add(ExpanderType.Unit, new PropertyControlDelegate(GetExpanderData_Unit, null, null, null, null));
                jumpList.Add(ExpanderType.Unit_General, new PropertyControlDelegate(null, DlgGetStatusExpander_Unit_General, DlgGetGridData_Unit_General, DlgCheckDataEntry_Unit_General, DlgSetDataEntry_Unit_General));
                jumpList.Add(ExpanderType.Unit_Publish, new PropertyControlDelegate(null, DlgGetStatusExpander_Unit_Publish, DlgGetGridData_Unit_Publish, DlgCheckDataEntry_Unit_Publish, DlgSetDataEntry_Unit_Publish));

                jumpList.Add(ExpanderType.Units, new PropertyControlDelegate(GetExpanderData_Units, null, null, null, null));
                jumpList.Add(ExpanderType.Units_General, new PropertyControlDelegate(null, DlgGetStatusExpander_Units_General, DlgGetGridData_Units_General, DlgCheckDataEntry_Units_General, DlgSetDataEntry_Units_General));

                // From here on, every PropertyControl callback goes through these dispatchers,
                // which look up the handler in jumpList.
                propertyControl1.delegateCheckDataEntry = this.DlgCheckDataEntry;
                propertyControl1.delegateGetExpanderData = this.DlgGetExpanderData;
                propertyControl1.delegateGetGridData = this.DlgGetGridData;
                propertyControl1.delegateGetStatusExpander = this.DlgGetStatusExpander;
                propertyControl1.delegateSetDataEntry = this.DlgSetDataEntry;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only requests a repaint; it changes no data and no title.
        /// </summary>
        public override void ClearLayout()
        {
            try
            {
                Invalidate();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Turns a data message into a handler and runs it on the UI thread. The sender must be
        /// exactly a DataInfo, so a derived type is ignored. Messages that map to no handler are
        /// dropped.
        /// </summary>
        private void ProcessEvent(object sender, EventArgs e)
        {
            try
            {
                DataInfo.DataInfoInvokeHandler invoke = null;

                if ((sender != null) && (sender.GetType() == typeof(DataInfo)))
                {
                    DataInfo diSend = sender as DataInfo;

                    switch (diSend.EventType)
                    {
                        case DataInfo.Events.ValueChanged:
                            invoke = ValueChanged;
                            break;
                        case DataInfo.Events.Added:
                        case DataInfo.Events.Removed:
                            // Adding or removing a scene refreshes the whole view; other added or
                            // removed items are ignored.
                            if (diSend.TypeInfo == Professional.DataType.Scene)
                            {
                                invoke = ValueChanged;
                            }
                            break;
                        case DataInfo.Events.Selected:
                        case DataInfo.Events.TreeSelected:
                        case DataInfo.Events.TreeSelectedMultiple:
                            invoke = Selected;
                            break;
                        case DataInfo.Events.NameChanged:
                            invoke = NameChanged;
                            // A renamed scene gets a full refresh, replacing the title-only update
                            // used for everything else.
                            if (diSend.TypeInfo == Professional.DataType.Scene)
                            {
                                invoke = ValueChanged;
                            }
                            break;
                        case DataInfo.Events.ConfigLoaded:
                            invoke = ConfigLoaded;
                            break;
                        case DataInfo.Events.ControllerState:
                            // Controller state only matters when the Controller section is shown;
                            // it is then treated as a new selection, so the control redraws with
                            // the fresh state.
                            if ((propertyControl1.CurrentExpanderData != null) && (propertyControl1.CurrentExpanderData.Type == ExpanderType.Controller.ToString()))
                            {
                                invoke = Selected;
                            }
                            break;
                    }

                    if (invoke != null)
                    {
                        // Invoke is synchronous, so a message from a worker thread waits until the
                        // handler has run on the UI thread.
                        if (InvokeRequired)
                        {
                            DataInfo.DataInfoInvokeHandler i = new DataInfo.DataInfoInvokeHandler(invoke);

                            Invoke(i, new object[] { diSend, e });
                        }
                        else
                        {
                            invoke(diSend, e);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods in this class, failures here are written to the log
                // file and not dropped.
                ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.FILE, ex);
            }
        }

        /// <summary>
        /// Clears the layout when called with a message, ignoring its content.
        /// </summary>
        private void ProcessEvent_ClearPageLayout(DataInfo diPar, EventArgs e)
        {
            try
            {
                ClearLayout();
            }
            catch
            {
            }
        }


        #endregion

        #region Private methods

        /// <summary>
        /// Replaces the designer's fixed "Properties" caption with the localised text, then applies
        /// any title already computed.
        /// </summary>
        private void PanelProperty_Load(object sender, EventArgs e)
        {
            try
            {
                TabText = Resource.GetString("IDS_Panel_Properties");
                Text = Resource.GetString("IDS_Panel_Properties");

                SetTitle();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Finds the handler by the section's type string, so an indexed id such as
        /// marker+"Room_General"+marker+"2" still reaches the Room_General handler. If the type is
        /// unknown or has no grid handler, parGridDataList is left untouched.
        /// </summary>
        private void DlgGetGridData(List<PropertyGridData> parGridDataList, PropertyExpanderData parExpanderData, PropertyExpanderDataEntry parCurrentExpander)
        {
            try
            {
                if (parCurrentExpander != null)
                {
                    ExpanderType expanderType = getExpanderType(parCurrentExpander.Type);
                    if (jumpList.ContainsKey(expanderType) && (jumpList[expanderType].delegateGetGridData != null))
                    {
                        jumpList[expanderType].delegateGetGridData(parGridDataList, parExpanderData, parCurrentExpander);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The row's first tag, not a type string, selects the handler. A row without an
        /// ExpanderType tag, or with a type that has no check handler, gives false, and valueString
        /// and parError keep the values passed in.
        /// </summary>
        private bool DlgCheckDataEntry(PropertyGridData parPgd, ref string valueString, ref string parError)
        {
            bool changed = false;

            try
            {
                if ((parPgd.TagList.Count > 0) && (parPgd.TagList[0] is ExpanderType))
                {
                    ExpanderType expanderType = (ExpanderType)parPgd.TagList[0];
                    if (jumpList.ContainsKey(expanderType) && (jumpList[expanderType].delegateCheckDataEntry != null))
                    {
                        changed = jumpList[expanderType].delegateCheckDataEntry(parPgd, ref valueString, ref parError);
                    }
                }
            }
            catch
            {
            }

            return changed;
        }

        /// <summary>
        /// Writes the value through the section's set handler. Only a true result raises a
        /// DocumentChanged message, so a rejected or unchanged value doesn't mark the document as
        /// modified.
        /// </summary>
        private bool DlgSetDataEntry(PropertyGridData parPgd, string valueString, ref string parError)
        {
            bool changed = false;

            documentChanged = false;

            try
            {
                if ((parPgd.TagList.Count > 0) && (parPgd.TagList[0] is ExpanderType))
                {
                    ExpanderType expanderType = (ExpanderType)parPgd.TagList[0];
                    if (jumpList.ContainsKey(expanderType) && (jumpList[expanderType].delegateSetDataEntry != null))
                    {
                        changed = jumpList[expanderType].delegateSetDataEntry(parPgd, valueString, ref parError);
                        documentChanged = changed;
                    }
                }

                if (documentChanged)
                {
                    data.AddEventMsg(DataInfo.Events.DocumentChanged, true);
                }
            }
            catch
            {
            }

            return changed;
        }

        /// <summary>
        /// Routes the status request like DlgGetGridData; handlers may set only some of the ref
        /// values and leave the rest as the caller passed them.
        /// </summary>
        private void DlgGetStatusExpander(PropertyExpanderDataEntry parExpanderDataEntry, ref Image parImage, ref string parImageName, ref string parImageResource, ref string parState)
        {
            try
            {
                if (parExpanderDataEntry != null)
                {
                    ExpanderType expanderType = getExpanderType(parExpanderDataEntry.Type);
                    if (jumpList.ContainsKey(expanderType) && (jumpList[expanderType].delegateGetStatusExpander != null))
                    {
                        jumpList[expanderType].delegateGetStatusExpander(parExpanderDataEntry, ref parImage, ref parImageName, ref parImageResource, ref parState);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes any index wrapping and parses the rest as an ExpanderType, ignoring case; an id
        /// that doesn't parse, or a null id that becomes empty, gives ExpanderType.None.
        /// </summary>
        private ExpanderType getExpanderType(string parType)
        {
            ExpanderType type = ExpanderType.None;

            try
            {
                string id = string.Empty;
                int index = 0;

                GetIndex(parType, ref id, ref index);
                type = (ExpanderType)Enum.Parse(typeof(ExpanderType), id, true);
            }
            catch
            {
            }

            return type;
        }

        /// <summary>
        /// Picks the top-level section from the current selection's type and lets its handler fill
        /// parExpanderData. Collection nodes such as Rooms or Timers keep None, so parExpanderData
        /// stays empty and the property view clears.
        /// </summary>
        private void DlgGetExpanderData(object parData, PropertyExpanderData parExpanderData)
        {
            try
            {
                ExpanderType expanderType = PanelProperty2.ExpanderType.None;

                switch (currentData.TypeInfo)
                {
                    case Professional.DataType.Room:
                        expanderType = ExpanderType.Room;
                        break;
                    case Professional.DataType.UnitsTitle:
                        expanderType = ExpanderType.Units;
                        break;

                    case Professional.DataType.ActionMapping:
                        expanderType = ExpanderType.Function;
                        break;
                    case Professional.DataType.Config:
                        expanderType = ExpanderType.Configuration;
                        break;
                    case Professional.DataType.Controller:
                        expanderType = ExpanderType.Controller;
                        break;
                    case Professional.DataType.Group:
                        expanderType = ExpanderType.Group;
                        break;

                    case Professional.DataType.Rooms:
                    case Professional.DataType.Functions:
                    case Professional.DataType.Groups:
                    case Professional.DataType.Ballasts:
                    case Professional.DataType.Couplers:
                    case Professional.DataType.KnxDevices:
                    case Professional.DataType.Others:
                    case Professional.DataType.Timers:
                        // Clear property!
                        break;

                    default:
                        // Every unit type, and actions, share the Unit section; any other type
                        // stays None and shows nothing.
                        if ((Professional.Unit.IsUnit(currentData.TypeInfo)) || (currentData.TypeInfo == Professional.DataType.Action))
                        {
                            expanderType = ExpanderType.Unit;
                        }
                        break;
                }

                if (jumpList.ContainsKey(expanderType) && (jumpList[expanderType].delegateGetExpanderData != null))
                {
                    jumpList[expanderType].delegateGetExpanderData(parData, parExpanderData);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the control for the existing selection; unlike Selected, it leaves currentData
        /// as it is, whatever diPar holds.
        /// </summary>
        public void ValueChanged(DataInfo diPar, EventArgs e)
        {
            try
            {
                propertyControl1.Data = null;
                propertyControl1.InitProperty();

                GetNameTitle(currentData);
                SetTitle();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Takes the new selection, then clears the control's data before InitProperty, so the
        /// sections are asked for again from DlgGetExpanderData.
        /// </summary>
        public void Selected(DataInfo diPar, EventArgs e)
        {
            try
            {
                currentData.Set(diPar);

                propertyControl1.Data = null;
                propertyControl1.InitProperty();

                GetNameTitle(currentData);
                SetTitle();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the title key and name from the event and type of the selection. Both are cleared
        /// first, so any event other than Selected, TreeSelected or TreeSelectedMultiple leaves
        /// them empty, and SetTitle then keeps the old caption.
        /// </summary>
        private void GetNameTitle(DataInfo diPar)
        {
            try
            {
                object o = null;

                currentTitleId = string.Empty;
                currentTitleName = string.Empty;

                switch (diPar.EventType)
                {
                    case DataInfo.Events.TreeSelectedMultiple:
                        // A selection of several items gets a generic title with no name.
                        currentTitleId = "IDS_UnitsMultiple";
                        break;
                    case DataInfo.Events.Selected:
                    case DataInfo.Events.TreeSelected:
                        switch (diPar.TypeInfo)
                        {
                            case Professional.DataType.Group:
                                o = diPar.Group;
                                if (o != null)
                                {
                                    currentTitleName = diPar.Group.Name;
                                }
                                currentTitleId = "IDS_Group";
                                break;
                            case Professional.DataType.ActionMapping:
                                o = diPar.ActionMapping;
                                if (o != null)
                                {
                                    currentTitleName = diPar.ActionMapping.Name;
                                }
                                currentTitleId = "IDS_Function";
                                break;
                            case Professional.DataType.ActionMappings:
                                currentTitleId = "IDS_Functions";
                                break;
                            case Professional.DataType.Groups:
                                currentTitleId = "IDS_Groups";
                                break;
                            case Professional.DataType.Controller:
                                currentTitleId = "IDS_Controller";
                                break;
                            case Professional.DataType.Config:
                                currentTitleId = "IDS_Configuration";
                                break;
                            case Professional.DataType.Ballasts:
                                currentTitleId = "IDS_Ballasts";
                                break;
                            case Professional.DataType.KnxDevices:
                                currentTitleId = "IDS_KnxDevices";
                                break;
                            case Professional.DataType.Couplers:
                                currentTitleId = "IDS_Couplers";
                                break;
                            case Professional.DataType.LanInputs:
                                currentTitleId = "IDS_LanInputs";
                                break;
                            case Professional.DataType.Others:
                                currentTitleId = "IDS_Others";
                                break;

                            case Professional.DataType.Room:
                                o = diPar.Room;
                                if (o != null)
                                {
                                    currentTitleName = diPar.Room.Name;
                                }
                                currentTitleId = "IDS_Room";
                                break;
                            case Professional.DataType.Rooms:
                                currentTitleId = "IDS_Rooms";
                                break;
                            case Professional.DataType.UnitsTitle:
                                currentTitleId = "IDS_Units";
                                break;
                            case Professional.DataType.Timers:
                                currentTitleId = "IDS_Timers";
                                break;
                                
                            default:
                                if ((Professional.Unit.IsUnit(diPar.TypeInfo)) || (diPar.TypeInfo == Professional.DataType.Action))
                                {
                                    o = diPar.Unit;
                                    if (o != null)
                                    {
                                        currentTitleName = diPar.Unit.Name;
                                    }
                                    // An action shows its name but no title key, so SetTitle keeps
                                    // the previous caption.
                                    if (diPar.TypeInfo != Professional.DataType.Action)
                                    {
                                        currentTitleId = Professional.Unit.GetTxtIdByType(diPar.TypeInfo);
                                    }
                                    else
                                    {
                                        currentTitleId = string.Empty;
                                    }
                                }
                                else
                                {
                                    currentTitleId = string.Empty;
                                }
                                break;
                        }
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds "text (name)". For example, a room named Kitchen gives the resolved IDS_Room text
        /// followed by " (Kitchen)". With no name, only the text is shown.
        /// </summary>
        private void SetTitle()
        {
            try
            {
                string s = string.Empty;

                if (currentTitleId.Length > 0)
                {
                    s = Resource.GetString(currentTitleId);

                    if (currentTitleName.Length > 0)
                    {
                        s += " (";
                        s += currentTitleName;
                        s += ")";
                    }

                    propertyControl1.Text = s;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Recomputes the title from the stored selection; the property grid itself is not rebuilt.
        /// </summary>
        public void NameChanged(DataInfo diPar, EventArgs e)
        {
            try
            {
                GetNameTitle(currentData);
                SetTitle();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Accepts a Configuration, or null when no configuration is loaded; any other payload is
        /// ignored and keeps the current cfg.
        /// </summary>
        public void ConfigLoaded(DataInfo diPar, EventArgs e)
        {
            try
            {
                if ((diPar.Data1 == null) || (diPar.Data1 is Configuration))
                {
                    Cfg = diPar.Data1 as Configuration;
                    propertyControl1.InitProperty();
                }
            }
            catch
            {
            }
        }

        public DaliUnit_BaseExtended DaliUnit
        {
            get
            {
                return this.daliUnit;
            }
            set
            {
                this.daliUnit = value;
            }
        }

        /// <summary>
        /// The as cast stores null when the unit is not a DaliUnit_BaseExtended, replacing any unit
        /// set before.
        /// </summary>
        public override void SetDaliUnit(DaliUnit_Base parDaliUnit)
        {
            try
            {
                this.daliUnit = parDaliUnit as DaliUnit_BaseExtended;
            }
            catch
            {
            }
        }


        #endregion

        #region Utility methods

        /// <summary>
        /// For example, AddIdIndex("Unit_General", 3) returns "-*#$Unit_General-*#$3", which
        /// GetIndex turns back into the id and the index.
        /// </summary>
        private string AddIdIndex(string parId, int parIndex)
        {
            string strReturn = this.idIndexMarker;

            strReturn += parId;
            strReturn += this.idIndexMarker;
            strReturn += parIndex.ToString();

            return strReturn;
        }

        /// <summary>
        /// Returns true only for an id that starts with the marker, has a second marker and ends in
        /// an integer. Otherwise parNewId is the input unchanged, or empty for null, and parIndex
        /// is -1.
        /// </summary>
        private bool GetIndex(string parId, ref string parNewId, ref int parIndex)
        {
            bool success = false;
            string stringIndex = string.Empty;
            int preStartIndex = -1;
            int preEndIndex = -1;
            int startIndex = -1;
            int length = -1;

            parNewId = string.Empty;
            parIndex = -1;

            if (parId != null)
            {
                parNewId = parId;
                preStartIndex = parId.IndexOf(idIndexMarker);
                if (preStartIndex == 0)
                {
                    // The search starts right after the leading marker, so it finds the closing
                    // marker and not the leading one again.
                    preEndIndex = parId.IndexOf(idIndexMarker, this.idIndexMarker.Length);
                    if (preEndIndex > 0)
                    {
                        try
                        {
                            // For "-*#$Unit_General-*#$3": the first marker is at 0 and the second
                            // at 16, so startIndex is 4, length is 12, the id is "Unit_General",
                            // and "3" parses to 3.
                            startIndex = preStartIndex + this.idIndexMarker.Length;
                            length = preEndIndex - startIndex;

                            parNewId = parId.Substring(startIndex, length);
                            stringIndex = parId.Substring(preEndIndex + idIndexMarker.Length);
                            // If the tail is not a number, parNewId already holds the stripped id
                            // while parIndex stays -1 and the result is false.
                            parIndex = int.Parse(stringIndex);
                            success = true;
                        }
                        catch
                        {
                        }
                    }
                }
            }

            return success;
        }


        #endregion

        /// <summary>
        /// Can be set from outside but read only within the class.
        /// </summary>
        public Configuration Cfg
        {
            private get { return cfg; }
            set { cfg = value; }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container, then lets the base window release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// propertyControl1 is added to panelProperty and then to the form. A WinForms control has
        /// only one parent, so the second Add moves it onto the form, and the hidden panelProperty
        /// stays empty.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelProperty2));
            this.panelProperty = new System.Windows.Forms.Panel();
            this.propertyControl1 = new Common.Controls.PropertyControl();
            this.panelProperty.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelProperty
            // 
            this.panelProperty.BackColor = System.Drawing.Color.Transparent;
            this.panelProperty.Controls.Add(this.propertyControl1);
            this.panelProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelProperty.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelProperty.Location = new System.Drawing.Point(0, 0);
            this.panelProperty.MinimumSize = new System.Drawing.Size(27, 27);
            this.panelProperty.Name = "panelProperty";
            this.panelProperty.Size = new System.Drawing.Size(896, 610);
            this.panelProperty.TabIndex = 1;
            this.panelProperty.Text = "panelProperty";
            this.panelProperty.Visible = false;
            // 
            // propertyControl1
            // 
            this.propertyControl1.BackColor = System.Drawing.Color.Transparent;
            this.propertyControl1.Data = null;
            this.propertyControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyControl1.Location = new System.Drawing.Point(0, 0);
            this.propertyControl1.Name = "propertyControl1";
            this.propertyControl1.Size = new System.Drawing.Size(896, 610);
            this.propertyControl1.TabIndex = 2;
            // 
            // PanelProperty2
            // 
            this.Controls.Add(this.propertyControl1);
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(896, 610);
            this.Controls.Add(this.panelProperty);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PanelProperty2";
            this.TabText = "Properties";
            this.Text = "Properties";
            this.Load += new System.EventHandler(this.PanelProperty_Load);
            this.panelProperty.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelProperty;
        private Common.Controls.PropertyControl propertyControl1;

        /// <summary>
        /// Declares the two Configuration sub-sections. Their ids are ExpanderType names, so later
        /// grid, status and data callbacks for these entries find their handlers in jumpList.
        /// </summary>
        private void GetExpanderData_Configuration(object parData, PropertyExpanderData parExpanderData)
        {
            try
            {
                parExpanderData.Type = ExpanderType.Configuration.ToString();
                parExpanderData.AddEntry(ExpanderType.Configuration_General.ToString(), Resource.GetString("IDS_General"), null);
                parExpanderData.AddEntry(ExpanderType.Configuration_Directories.ToString(), Resource.GetString("IDS_Directories"), null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets only the icon name and its resource library; parImage and parState keep the values
        /// the caller passed in.
        /// </summary>
        private void DlgGetStatusExpander_Configuration_General(PropertyExpanderDataEntry parExpanderDataEntry, ref System.Drawing.Image parImage, ref string parImageName, ref string parImageResource, ref string parState)
        {
            try
            {
                parImageName = "Button_DocumentMap";
                parImageResource = "LibrarySyrovio";
            }
            catch
            {
            }


        }

        /// <summary>
        /// Uses the same icon and library as the General entry, so both Configuration sub-sections
        /// look alike.
        /// </summary>
        private void DlgGetStatusExpander_Configuration_Directories(PropertyExpanderDataEntry parExpanderDataEntry, ref System.Drawing.Image parImage, ref string parImageName, ref string parImageResource, ref string parState)
        {
            try
            {
                parImageName = "Button_DocumentMap";
                parImageResource = "LibrarySyrovio";
            }
            catch
            {
            }

        }
    }

}
