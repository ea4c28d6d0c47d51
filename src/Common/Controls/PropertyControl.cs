/*
 * A user control that shows a stack of collapsible panels, one per entry of a
 * PropertyExpanderData, each holding a categorized property grid, and gets all its data through
 * caller-supplied delegates. InitProperty asks delegateGetExpanderData for the panel layout built
 * from Data. It rebuilds the panels when the layout differs or a rebuild is forced, and reopens
 * the panel last chosen for that layout type. DisplayGridData then asks delegateGetGridData for
 * the rows of the chosen panel and adds them with matching editors. Edits pass through
 * delegateCheckDataEntry and delegateSetDataEntry before the grid is refilled. selectionLst, keyed
 * by the layout's Type, carries the chosen panel and grid row across refills.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using BSE.Windows.Forms;

namespace Common.Controls
{
    public partial class PropertyControl : UserControl
    {
        /// <summary>
        /// Delay handed to ToolTipUtil.SetToolTip when the user hovers over a panel whose entry has
        /// a non-empty State.
        /// </summary>
        private int ToolTip_Delay = 32000;

        // Call Back Function
        public GetExpanderData delegateGetExpanderData = null;
        /// <summary>
        /// These callbacks and the one above are optional. Every call site checks for null and
        /// swallows exceptions, so an unset or throwing callback just leaves its step out.
        /// </summary>
        public GetGridData delegateGetGridData = null;
        public CheckDataEntry delegateCheckDataEntry = null;
        public SetDataEntry delegateSetDataEntry = null;
        public GetStatusExpander delegateGetStatusExpander = null;

        /// <summary>
        /// GetExpanderData receives Data and a fresh, empty PropertyExpanderData to fill with the
        /// panel layout.
        /// </summary>
        public delegate void GetExpanderData(object parData, PropertyExpanderData parExpanderData);
        /// <summary>
        /// GetGridData receives an empty list to fill with rows for parCurrentExpander, the panel
        /// chosen in parExpanderData.
        /// </summary>
        public delegate void GetGridData(List<PropertyGridData> parGridDataList, PropertyExpanderData parExpanderData, PropertyExpanderDataEntry parCurrentExpander);
        /// <summary>
        /// CheckDataEntry returns true to accept an edit and may rewrite parValue; the rewritten
        /// text goes back into the cell and on to SetDataEntry. On false, a non-empty parError is
        /// logged and the cell reverts.
        /// </summary>
        public delegate bool CheckDataEntry(PropertyGridData parGridData, ref string parValue, ref string parError);
        public delegate bool SetDataEntry(PropertyGridData parGridData, string parValue, ref string parError);
        /// <summary>
        /// GetStatusExpander is called once per entry after each grid fill. It either names a
        /// bitmap through parImageName plus parImageResource or hands an Image directly, and
        /// parState becomes the panel's hover text.
        /// </summary>
        public delegate void GetStatusExpander(PropertyExpanderDataEntry parExpanderDataEntry, ref System.Drawing.Image parImage, ref string parImageName, ref string parImageResource, ref string parState);

        // Daten
        private object data = null;
        /// <summary>
        /// Starts as an empty object, so the first InitProperty compares against no entries and an
        /// empty Type. AddAllExpanderControls replaces it with the object it is given.
        /// </summary>
        private PropertyExpanderData currentExpanderData = new PropertyExpanderData();
        /// <summary>
        /// Row data of the grid item currently selected, set in Properties_SelectedGridItemChanged.
        /// Its Id and Category are copied into selectionLst when the selection moves to another
        /// item.
        /// </summary>
        private PropertyGridData gridCurrentSelection = null;

        // Menü
        PropertyGridEx.PropertyGridEx currentPropertyGrid = null;
        private List<ToolStripButton> toolStripButtonList = new List<ToolStripButton>();

        /// <summary>
        /// Keyed by PropertyExpanderData.Type. Each value holds the Type of the chosen panel entry
        /// plus the Id and Category of a grid row, so reopening the same layout type can restore
        /// both panel and row.
        /// </summary>
        private Dictionary<string, PropertyGridSelectionInfo> selectionLst = new Dictionary<string, PropertyGridSelectionInfo>();
        private System.Windows.Forms.GridItem changedSelection = null;

        // Controlmenu
        private ControlMenu controlMenu = new ControlMenu();

        /// <summary>
        /// Hands the outer tool strip to the ControlMenu, whose Title also serves as this control's
        /// Text. Any failure here is swallowed and leaves the control partly set up.
        /// </summary>
        public PropertyControl()
        {
            try
            {
                InitializeComponent();
                this.ControlMenu.UseToolBar(toolStrip_PropertyControl);
            }
            catch
            { }
        }


        private void PropertyControl_Load(object sender, EventArgs e)
        {
            try
            {
            }
            catch
            { }
        }

        /// <summary>
        /// Object passed to delegateGetExpanderData by InitProperty(). Setting it alone redraws
        /// nothing; a following InitProperty() call is what picks it up.
        /// </summary>
        public object Data
        {
            set
            {
                data = value;
            }
            get
            {
                return data;
            }
        }

        public PropertyExpanderData CurrentExpanderData
        {
            get { return currentExpanderData; }
        }

        public ControlMenu ControlMenu
        {
            get
            {
                return controlMenu;
            }
        }

        /// <summary>
        /// Text is kept in the ControlMenu's Title rather than in the base control's Text.
        /// </summary>
        public override string Text
        {
            set
            {
                controlMenu.Title = value;
            }
            get
            {
                return controlMenu.Title;
            }
        }

        #region private AddExpanderControl()
        /// <summary>
        /// Adds one non-closable panel for parEntry. The panel is tagged with the entry so the
        /// event handlers can find it, and it holds a fresh grid whose help pane follows
        /// parExpanderData.ShowHelp. The entry's Parent is set to the panel as a back link.
        /// </summary>
        private void AddSingleExpanderControl(PropertyExpanderData parExpanderData, PropertyExpanderDataEntry parEntry)
        {
            XPanderPanel xPanderPanel = null;

            // AddToolBar works on currentPropertyGrid, which at this point is the grid selected
            // earlier, not the one created below.
            AddToolBar(parEntry);

            xPanderPanel = new XPanderPanel();
            xPanderPanel.IsClosable = false;
            xPanderPanel.PanelStyle = BSE.Windows.Forms.PanelStyle.Office2007;
            xPanderPanel.Text = parEntry.Text;
            xPanderPanel.Tag = parEntry;
            xPanderPanel.MouseHover += new EventHandler(UnitControl_MouseHover);
            xPanderPanel.Click += new EventHandler(xPanderPanel_Click);
            xPanderPanel.Controls.Add(AddProperyGrid(parExpanderData.ShowHelp));
            parEntry.Parent = xPanderPanel;
            xPanderPanelList.Controls.Add(xPanderPanel);
        }

        /// <summary>
        /// Builds a grid with its own toolbar hidden, categorized sorting and custom properties on.
        /// Both event handlers are attached here, so every grid made by this method reports
        /// selection and value changes to this control.
        /// </summary>
        private PropertyGridEx.PropertyGridEx AddProperyGrid(bool parShowHelp)
        {
            PropertyGridEx.PropertyGridEx PropertyGrid = null;

            PropertyGrid = new PropertyGridEx.PropertyGridEx();
            PropertyGrid.HelpVisible = parShowHelp;
            PropertyGrid.PropertySort = PropertySort.Categorized;
            PropertyGrid.ShowCustomProperties = true;
            PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            PropertyGrid.ToolbarVisible = false;
            PropertyGrid.SelectedGridItemChanged += new SelectedGridItemChangedEventHandler(Properties_SelectedGridItemChanged);
            PropertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(Properties_PropertyValueChanged);
            return PropertyGrid;
        }


        /// <summary>
        /// Removes only the first PropertyGridEx child. The break also ends the foreach before the
        /// changed collection is enumerated again.
        /// </summary>
        private void RemoveProperyGrid(XPanderPanel parXPanderPanel)
        {
            foreach (Control control in parXPanderPanel.Controls)
            {
                if (control is PropertyGridEx.PropertyGridEx)
                {
                    parXPanderPanel.Controls.Remove(control);
                    break;
                }
            }
        }

        /// <summary>
        /// On a right click, follows the selected grid item's descriptor to its PropertyGridData.
        /// When that row has a PropertyContextMenu, it is shown at the cursor in this control's
        /// coordinates; a null at any link of the chain just does nothing.
        /// </summary>
        void PropertyGrid_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                    if (currentPropertyGrid != null)
                        if (currentPropertyGrid.SelectedGridItem != null)
                            if (currentPropertyGrid.SelectedGridItem.PropertyDescriptor != null)
                            {
                                PropertyGridEx.CustomProperty.CustomPropertyDescriptor customDesriptor = currentPropertyGrid.SelectedGridItem.PropertyDescriptor as PropertyGridEx.CustomProperty.CustomPropertyDescriptor;
                                if (customDesriptor != null)
                                {
                                    PropertyGridEx.CustomProperty cProp = customDesriptor.CustomProperty;
                                    if (cProp != null)
                                    {
                                        PropertyGridData gridData = cProp.Tag as PropertyGridData;
                                        if (gridData != null)
                                            if (gridData.PropertyContextMenu != null)
                                                gridData.PropertyContextMenu.Show(this, this.PointToClient(Control.MousePosition));
                                    }
                                }
                            }
            }
            catch
            { }
        }

        /// <summary>
        /// Rebuilds the toolbar of the current grid from the entry's buttons. An entry with no
        /// buttons leaves the toolbar as it was. Otherwise the items are cleared first, so repeated
        /// calls do not pile up buttons.
        /// </summary>
        private void AddToolBar(PropertyExpanderDataEntry parEntry)
        {
            if (parEntry == null)
                return;

            try
            {
                if (parEntry.ButtonList.Count > 0)
                    if (currentPropertyGrid.ToolStrip != null)
                    {
                        currentPropertyGrid.ToolbarVisible = true;
                        currentPropertyGrid.ToolStrip.Items.Clear();
                        foreach (PropertyExpanderDataEntryButton button in parEntry.ButtonList)
                        {
                            // A button with no click handler becomes a separator, so ButtonList
                            // order gives the grouping; for example, buttons A, (no handler), B
                            // yield A | B.
                            if (button.BtnClickHandler == null)
                            {
                                ToolStripSeparator toolStripSeparator = new ToolStripSeparator();
                                currentPropertyGrid.ToolStrip.Items.Add(toolStripSeparator);
                            }
                            else
                            {
                                ToolStripButton toolStripButton = new ToolStripButton();
                                toolStripButton.BackColor = System.Drawing.Color.Transparent;
                                toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                                // Falls back to the "Button_Selection" bitmap when the entry gives
                                // no image.
                                if (button.BtnImage == null)
                                    toolStripButton.Image = Resource.GetBitmap("Button_Selection", "LibrarySyrovio");
                                else
                                    toolStripButton.Image = button.BtnImage;
                                toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                                toolStripButton.Name = string.Empty;
                                toolStripButton.Text = string.Empty;
                                toolStripButton.ToolTipText = button.ToolTip;
                                toolStripButton.Click += new EventHandler(button.BtnClickHandler);
                                currentPropertyGrid.ToolStrip.Items.Add(toolStripButton);
                            }
                        }
                    }
            }
            catch
            { }
        }

        /// <summary>
        /// Replaces all panels with one per entry of parExpanderData and makes that object the
        /// current layout. An entry whose Type was already seen is logged as an error but still
        /// gets its panel. A panel that fails to build is skipped without stopping the rest.
        /// </summary>
        private void AddAllExpanderControls(PropertyExpanderData parExpanderData)
        {
            try
            {
                // Removing the old panels also drops their grids; currentPropertyGrid keeps
                // pointing at the old one until SelectPrevioslyUsedExpander finds a panel and
                // picks its grid.
                xPanderPanelList.Controls.Clear();

                List<string> typesList = new List<string>();

                currentExpanderData = parExpanderData;
                if (parExpanderData != null)
                {
                    foreach (PropertyExpanderDataEntry entry in parExpanderData.EntryList)
                    {
                        if (typesList.Contains(entry.Type))
                        {
                            // Problem
                            ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.ALL, Resource.GetString("IDS_IDAlreadyExists"), entry.Type);
                        }
                        else
                            typesList.Add(entry.Type);

                        try
                        {
                            AddSingleExpanderControl(parExpanderData, entry);
                        }
                        catch
                        { }
                    }
                }
            }
            catch
            {
            }
            finally
            { }
        }
        #endregion private AddExpanderControl()

        /// <summary>
        /// Drops Data and every callback but keeps the panels, the grid and selectionLst. The next
        /// InitProperty() therefore gets an empty layout.
        /// </summary>
        public void Clear()
        {
            try
            {
                data = null;
                delegateGetExpanderData = null;
                delegateGetGridData = null;
                delegateCheckDataEntry = null;
                delegateSetDataEntry = null;
                delegateGetStatusExpander = null;
            }
            catch
            {

            }
        }

        /// <summary>
        /// With the callbacks gone, InitProperty passes an empty PropertyExpanderData. If the
        /// current layout had entries or a Tag, isDifferent reports a change and the panel list is
        /// rebuilt with no panels.
        /// </summary>
        public void ClearLayout()
        {
            try
            {
                this.Clear();
                InitProperty();
            }
            catch
            {

            }
        }

        #region private SetSelectionData(string parType)
        /// <summary>
        /// Records parType as the chosen panel for the current layout type and reports whether the
        /// choice changed. The first call for a layout type stores parType and returns false. For
        /// example, for layout "X", clicking "A" first stores A and returns false; clicking "B"
        /// next replaces A with B and returns true.
        /// </summary>
        private bool SetSelectionData(string parType)
        {
            bool resetGridCurrentSelection = false;

            if (!selectionLst.ContainsKey(currentExpanderData.Type))
            {
                PropertyGridSelectionInfo info = new PropertyGridSelectionInfo();
                info.type = parType;
                selectionLst.Add(currentExpanderData.Type, info);
            }
            if (selectionLst[currentExpanderData.Type].type != parType)
            {
                selectionLst[currentExpanderData.Type].type = parType;
                resetGridCurrentSelection = true;
            }
            return resetGridCurrentSelection;
        }
        #endregion private SetSelectionData(string parType)

        #region event UnitControl_MouseHover(object sender, EventArgs e)
        /// <summary>
        /// Shows the entry's State text, filled by UpdateImageAndState, as a tooltip; a null or
        /// empty State sets no tooltip.
        /// </summary>
        void UnitControl_MouseHover(object sender, EventArgs e)
        {
            XPanderPanel xPanderPanel = null;
            PropertyExpanderDataEntry entry = null;

            xPanderPanel = sender as XPanderPanel;
            if (xPanderPanel != null)
            {
                entry = xPanderPanel.Tag as PropertyExpanderDataEntry;
                if (entry != null)
                {
                    if (entry.State != null)
                        if (entry.State.Length > 0)
                            ToolTipUtil.SetToolTip(toolTip1, xPanderPanel, ToolTip_Delay, entry.State);
                }
            }
        }
        #endregion event UnitControl_MouseHover(object sender, EventArgs e)

        #region xPanderPanel_Click(object sender, EventArgs e)
        /*
         * Ein Expander Panel wurde ausgewählt
         */

        void xPanderPanel_Click(object sender, EventArgs e)
        {
            // A click acts only when the layout has a non-empty Type and the clicked entry differs
            // from the stored choice. Then currentPropertyGrid switches to that panel's grid and
            // the grid is refilled; clicking the panel already stored does nothing.
            XPanderPanel xPanderPanel = null;

            if (currentExpanderData.Type.Length > 0)
            {
                xPanderPanel = sender as XPanderPanel;
                if (xPanderPanel != null)
                {
                    PropertyExpanderDataEntry entry = xPanderPanel.Tag as PropertyExpanderDataEntry;
                    if (entry != null)
                        if (SetSelectionData(entry.Type))
                        {
                            currentPropertyGrid = null;
                            toolStripButtonList.Clear();
                            foreach (Control control in xPanderPanel.Controls)
                                if (control.GetType() == typeof(PropertyGridEx.PropertyGridEx))
                                {
                                    currentPropertyGrid = control as PropertyGridEx.PropertyGridEx;
                                    break;
                                }
                            DisplayGridData(true);
                        }
                }
            }
        }
        #endregion xPanderPanel_Click(object sender, EventArgs e)

        #region void SelectPrevioslyUsedExpander()
        /// <summary>
        /// Expands the panel whose entry Type matches the one stored in selectionLst for the
        /// current layout type, then makes the grid inside that panel the current grid. Does
        /// nothing when there are no panels.
        /// </summary>
        void SelectPrevioslyUsedExpander()
        {
            XPanderPanel xPanderPanel = null;
            PropertyExpanderDataEntry entry = null;

            if (xPanderPanelList.Controls.Count > 0)
            {
                // i.d.R. der zuletzt genutzte Expanderpanel und Expanderpanelmenu
                if (currentExpanderData.Type.Length > 0)
                {
                    if (selectionLst.ContainsKey(currentExpanderData.Type))
                    {
                        foreach (object obj in xPanderPanelList.Controls)
                        {
                            Control control = (Control)(obj);
                            xPanderPanel = control as XPanderPanel;
                            if (xPanderPanel != null)
                            {
                                entry = xPanderPanel.Tag as PropertyExpanderDataEntry;
                                if (entry != null)
                                {
                                    // entry is reset to null on a mismatch, so after the loop a
                                    // non-null entry means a matching panel was found.
                                    if (selectionLst[currentExpanderData.Type].type == entry.Type)
                                    {
                                        xPanderPanel = (XPanderPanel)(control);
                                        break;
                                    }
                                    else
                                        entry = null;
                                }
                            }
                        }
                    }
                }
                // If no choice is stored or no panel matches, the first panel that carries an
                // entry wins and is recorded as the choice.
                if (entry == null)
                {
                    foreach (object obj in xPanderPanelList.Controls)
                    {
                        Control control = (Control)(obj);
                        xPanderPanel = control as XPanderPanel;
                        if (xPanderPanel != null)
                        {
                            entry = xPanderPanel.Tag as PropertyExpanderDataEntry;
                            if (entry != null)
                            {
                                SetSelectionData(entry.Type);
                                break;
                            }
                        }
                    }
                }

                if (xPanderPanel != null)
                    xPanderPanel.Expand = true;

                foreach (object obj in xPanderPanel.Controls)
                {
                    Control control = (Control)(obj);
                    // Matches the exact type, so a control derived from PropertyGridEx would not
                    // be taken.
                    if (control.GetType() == typeof(PropertyGridEx.PropertyGridEx))
                    {
                        currentPropertyGrid = (PropertyGridEx.PropertyGridEx)(control);
                        break;
                    }
                }
            }
        }
        #endregion void SelectPrevioslyUsedExpander()

        #region private void DisplayGridData(bool refresh)
        /// <summary>
        /// Refills currentPropertyGrid for the chosen panel. It sets CurrentExpander from the
        /// stored choice, asks delegateGetGridData for rows and rebuilds the toolbar. It adds each
        /// visible row with the editor its EditorType calls for, then tries to reselect the row
        /// last left. Panel images and states are refreshed at the end even when there is no
        /// current grid.
        /// </summary>
        private void DisplayGridData(bool refresh)
        {
            List<PropertyGridData> currentDataList = new List<PropertyGridData>();

            if (currentPropertyGrid != null)
            {
                refresh = false;

                if (refresh)
                {
                    bool showHelp = currentPropertyGrid.HelpVisible;
                    foreach (Control control in xPanderPanelList.Controls)
                    {
                        XPanderPanel xPanderPanel = control as XPanderPanel;
                        if (xPanderPanel != null)
                            if (xPanderPanel.Controls.Contains(currentPropertyGrid))
                            {
                                xPanderPanel.Controls.Remove(currentPropertyGrid);
                                currentPropertyGrid.Dispose();
                                currentPropertyGrid = AddProperyGrid(showHelp);
                                xPanderPanel.Controls.Add(currentPropertyGrid);
                                break;
                            }
                    }
                }
                else
                    currentPropertyGrid.Item.Clear();

                // Looks up the entry whose Type equals the stored choice; if none matches,
                // CurrentExpander keeps its previous value.
                if (currentExpanderData != null)
                    foreach (PropertyExpanderDataEntry entry in currentExpanderData.EntryList)
                        if (selectionLst[currentExpanderData.Type].type == entry.Type)
                        {
                            currentExpanderData.CurrentExpander = entry;
                            break;
                        }

                // The list starts empty, so with no callback, or one that throws before adding,
                // the grid is left with no rows.
                if (delegateGetGridData != null)
                    try
                    {
                        delegateGetGridData(currentDataList, currentExpanderData, currentExpanderData.CurrentExpander);
                    }
                    catch
                    { }

                AddToolBar(currentExpanderData.CurrentExpander);

                // Rows with Visible false are skipped here. A row whose editor type or parameter
                // fits no case below is also left out without notice.
                foreach (PropertyGridData requestData in currentDataList)
                {
                    PropertyGridData currentData = requestData;
                    if (currentData.Visible)
                    {
                        #region switch (requestData.Editor)
                        switch (currentData.Editor)
                        {
                            // Wait times use a fixed range of 0 to 360000 in 256 steps with
                            // Const.Level_Decimals decimals, not the row's own limits.
                            case PropertyGridData.EditorType.WaitTime:
                                currentPropertyGrid.Item.Add(currentData, currentData.Text, currentData.Val, 0, 360000, 256, Const.Level_Decimals, currentData.ReadOnly, currentData.Category, currentData.HelpTxt,currentData.Visible);
                                currentPropertyGrid.Item[currentPropertyGrid.Item.Count - 1].UsedEditor = PropertyGridEx.CustomProperty.usedEditorType.waitTime;
                                break;
                            case PropertyGridData.EditorType.Value:
                                // With choices, the cell shows the DisplayText that list.GetName
                                // finds for Val and gets a list box fed from the same BoxDataList.
                                // Properties_PropertyValueChanged later maps the chosen name back
                                // to its Data. Without choices, the raw Val is shown.
                                if (currentData.EntryList.Count > 0)
                                {
                                    BoxDataList list = new BoxDataList();
                                    list.Clear();
                                    foreach (PropertyGridDataEntry entry in currentData.EntryList)
                                        list.Add(entry.DisplayText, entry.Data);
                                    currentPropertyGrid.Item.Add(currentData, currentData.Text, list.GetName(currentData.Val), currentData.ReadOnly, currentData.Category, currentData.HelpTxt,currentData.Visible);
                                    // Each row is appended, so Item.Count - 1 addresses the row
                                    // just added.
                                    currentPropertyGrid.Item[currentPropertyGrid.Item.Count - 1].Datasource = list.DataSource;
                                    currentPropertyGrid.Item[currentPropertyGrid.Item.Count - 1].UsedEditor = PropertyGridEx.CustomProperty.usedEditorType.listBox;
                                    currentPropertyGrid.Item[currentPropertyGrid.Item.Count - 1].Visible = currentData.Visible;
                                }
                                else
                                    currentPropertyGrid.Item.Add(currentData, currentData.Text, currentData.Val, currentData.ReadOnly, currentData.Category, currentData.HelpTxt,currentData.Visible);
                                break;
                            case PropertyGridData.EditorType.YesNo:
                                // Only a bool Val gets the localized yes/no list; any other value
                                // type leaves the row out.
                                if (currentData.Val is bool)
                                {
                                    BoxDataList list = new BoxDataList();
                                    list.Clear();
                                    list.Add(Resource.GetString("IDS_Yes"), true);
                                    list.Add(Resource.GetString("IDS_No"), false);
                                    currentPropertyGrid.Item.Add(currentData, currentData.Text, list.GetName(currentData.Val), currentData.ReadOnly, currentData.Category, currentData.HelpTxt, currentData.Visible);
                                    currentPropertyGrid.Item[currentPropertyGrid.Item.Count - 1].Datasource = list.DataSource;
                                    currentPropertyGrid.Item[currentPropertyGrid.Item.Count - 1].UsedEditor = PropertyGridEx.CustomProperty.usedEditorType.listBox;
                                    currentPropertyGrid.Item[currentPropertyGrid.Item.Count - 1].Visible = currentData.Visible;
                                }
                                break;
                            case PropertyGridData.EditorType.Level:
                                // Levels take their range, step count and decimals from the row
                                // itself.
                                currentPropertyGrid.Item.Add(currentData, currentData.Text, currentData.Val, currentData.ValMin, currentData.ValMax, currentData.Steps, currentData.Decimals, currentData.ReadOnly, currentData.Category, currentData.HelpTxt, currentData.Visible);
                                currentPropertyGrid.Item[currentPropertyGrid.Item.Count - 1].UsedEditor = PropertyGridEx.CustomProperty.usedEditorType.level;
                                break;
                            case PropertyGridData.EditorType.StartTime:
                                currentPropertyGrid.Item.Add(currentData, currentData.Text, currentData.Val, currentData.ReadOnly, currentData.Category, currentData.HelpTxt, currentData.Visible);
                                currentPropertyGrid.Item[currentPropertyGrid.Item.Count - 1].UsedEditor = PropertyGridEx.CustomProperty.usedEditorType.startTime;
                                break;
                            case PropertyGridData.EditorType.IpAddress:
                                currentPropertyGrid.Item.Add(currentData, currentData.Text, currentData.Val, currentData.ReadOnly, currentData.Category, currentData.HelpTxt, currentData.Visible);
                                currentPropertyGrid.Item[currentPropertyGrid.Item.Count - 1].UsedEditor = PropertyGridEx.CustomProperty.usedEditorType.ipAddress;
                                break;
                            case PropertyGridData.EditorType.ColorTemperature:
                                currentPropertyGrid.Item.Add(currentData, currentData.Text, currentData.Val, currentData.ValMin, currentData.ValMax, currentData.Steps, currentData.Decimals, currentData.ReadOnly, currentData.Category, currentData.HelpTxt, currentData.Visible);
                                currentPropertyGrid.Item[currentPropertyGrid.Item.Count - 1].UsedEditor = PropertyGridEx.CustomProperty.usedEditorType.colorTemperature;
                                break;
                            case PropertyGridData.EditorType.RGB:
                                currentPropertyGrid.Item.Add(currentData, currentData.Text, currentData.Val, currentData.ReadOnly, currentData.Category, currentData.HelpTxt, currentData.Visible);
                                currentPropertyGrid.Item[currentPropertyGrid.Item.Count - 1].UsedEditor = PropertyGridEx.CustomProperty.usedEditorType.RGB;
                                break;
                            case PropertyGridData.EditorType.WeekDay:
                                currentPropertyGrid.Item.Add(currentData, currentData.Text, currentData.Val, currentData.ReadOnly, currentData.Category, currentData.HelpTxt, currentData.Visible);
                                currentPropertyGrid.Item[currentPropertyGrid.Item.Count - 1].UsedEditor = PropertyGridEx.CustomProperty.usedEditorType.weekDay;
                                break;
                            case PropertyGridData.EditorType.FolderBrowser:
                                currentPropertyGrid.Item.Add(currentData, currentData.Text, currentData.Val, currentData.ReadOnly, currentData.Category, currentData.HelpTxt, currentData.Visible);
                                currentPropertyGrid.Item[currentPropertyGrid.Item.Count - 1].UsedEditor = PropertyGridEx.CustomProperty.usedEditorType.folderBrowserEditor;
                                break;
                            case PropertyGridData.EditorType.FilenameLoad:
                                // A load-file row needs its dialog filter string in EditorParam;
                                // without it the row is left out.
                                string filter = currentData.EditorParam as string;
                                if (filter != null)
                                {
                                    currentPropertyGrid.Item.Add(currentData, currentData.Text, currentData.Val, currentData.ReadOnly, currentData.Category, currentData.HelpTxt, currentData.Visible);
                                    currentPropertyGrid.Item[currentPropertyGrid.Item.Count - 1].UsedEditor = PropertyGridEx.CustomProperty.usedEditorType.fileNameEditor;
                                    currentPropertyGrid.Item[currentPropertyGrid.Item.Count - 1].FileNameDialogType = PropertyGridEx.UIFilenameEditor.FileDialogType.LoadFileDialog;
                                    currentPropertyGrid.Item[currentPropertyGrid.Item.Count - 1].FileNameFilter = filter;
                                }
                                break;
                            case PropertyGridData.EditorType.Slider:
                                // Slider limits and precision come from a PropertyGridEditorSlider
                                // in EditorParam. The text of Val goes through
                                // StringUtil.ProzentStringToDouble, and a value that fails to
                                // convert is shown as 0.
                                PropertyGridEditorSlider editorParam = currentData.EditorParam as PropertyGridEditorSlider;
                                if (editorParam != null)
                                {
                                    double doubleValue = 0;
                                    try
                                    {
                                        doubleValue = StringUtil.ProzentStringToDouble(currentData.Val.ToString(), false);
                                    }
                                    catch { }
                                    currentPropertyGrid.Item.Add(currentData, currentData.Text, doubleValue, editorParam.Min, editorParam.Max, 256, editorParam.Precision, currentData.ReadOnly, currentData.Category, currentData.HelpTxt, currentData.Visible);
                                    currentPropertyGrid.Item[currentPropertyGrid.Item.Count - 1].UsedEditor = PropertyGridEx.CustomProperty.usedEditorType.slider;
                                }
                                break;
                        }
                        #endregion switch (requestData.Editor)
                    }
                }

                currentPropertyGrid.Refresh();

                // After refilling, tries to reselect the row stored for this layout type.
                if (gridCurrentSelection != null)
                {
                    GridItemCollection allItems = null;
                    try
                    {
                        // Reads the grid's item collection through the oPropertyGridEntries and
                        // oPropertyGridView members of PropertyGridEx. If that fails, allItems
                        // stays null and no row is reselected.
                        allItems = currentPropertyGrid.oPropertyGridEntries.GetValue(currentPropertyGrid.oPropertyGridView) as GridItemCollection;
                    }
                    catch
                    { }
                    if (allItems != null)
                        if (selectionLst.ContainsKey(currentExpanderData.Type))
                        {
                            System.Windows.Forms.GridItem found = null;
                            System.Windows.Forms.GridItem foundOnlyCategory = null;
                            // Compares each item's PropertyGridData with the Id and Category
                            // stored in selectionLst. The last item matching both ends up
                            // selected.
                            foreach(System.Windows.Forms.GridItem ni in allItems)
                            {
                                PropertyGridEx.CustomProperty.CustomPropertyDescriptor customDesriptor = ni.PropertyDescriptor as PropertyGridEx.CustomProperty.CustomPropertyDescriptor;
                                if (customDesriptor != null)
                                {
                                    PropertyGridEx.CustomProperty cProp = customDesriptor.CustomProperty;
                                    if (cProp != null)
                                    {
                                        PropertyGridData gridData = null;
                                        gridData = cProp.Tag as PropertyGridData;
                                        if (gridData != null)
                                        {
                                            if (selectionLst[currentExpanderData.Type].id == gridData.Id && selectionLst[currentExpanderData.Type].category == gridData.Category)
                                                foundOnlyCategory = ni;

                                            if ((found != null) && (foundOnlyCategory != null))
                                                break;
                                        }
                                    }
                                }
                            }
                            if (found != null)
                                currentPropertyGrid.SelectedGridItem = found;
                            else
                            {
                                if (foundOnlyCategory != null)
                                    currentPropertyGrid.SelectedGridItem = foundOnlyCategory;
                            }
                        }
                }
            }
            UpdateImageAndState();
        }
        #endregion  private void DisplayGridData(bool refresh)

        #region private void UpdateImageAndState()
        /// <summary>
        /// For every entry, asks delegateGetStatusExpander for state text and an image, and pushes
        /// a changed image onto the entry's panel. A named bitmap is loaded only when the name or
        /// resource differs from what the entry already holds. Otherwise a directly given Image
        /// replaces the entry's image when it is a different object, and the stored names are
        /// cleared. For example, a callback returning the same name and resource as last time
        /// causes no reload and no panel update.
        /// </summary>
        private void UpdateImageAndState()
        {
            if (delegateGetStatusExpander != null)
                if (currentExpanderData != null)
                    foreach (PropertyExpanderDataEntry entry in currentExpanderData.EntryList)
                        try
                        {
                            System.Drawing.Image img = null;
                            string imageName = string.Empty;
                            string imageResource = string.Empty;
                            string state = string.Empty;
                            bool updateImage = false;

                            // State is cleared before each call, so an entry whose callback
                            // returns no state loses its hover text.
                            entry.State = string.Empty;
                            delegateGetStatusExpander(entry, ref img, ref imageName, ref imageResource, ref state);

                            // State Text
                            if (state != null)
                                if (state.Length > 0)
                                    entry.State = state;

                            // Both name and resource must be non-empty to take the named path; a
                            // name without a resource falls through to the Image branch.
                            if ((imageName != null) && (imageName.Length > 0) && (imageResource != null) && (imageResource.Length > 0))
                            {
                                if ((imageName != entry.ImageName) || (imageResource != entry.ImageResource))
                                {
                                    entry.Img = Resource.GetBitmap(imageName, imageResource);
                                    entry.ImageName = imageName;
                                    entry.ImageResource = imageResource;
                                    updateImage = true;
                                }
                            }
                            else if (!(img == entry.Img))
                            {
                                // A null img differs from a stored image, so it clears the image
                                // shown on the panel.
                                entry.Img = img;
                                entry.ImageName = string.Empty;
                                entry.ImageResource = string.Empty;
                                updateImage = true;
                            }

                            if (updateImage)
                            {
                                XPanderPanel xPanderPanel = null;
                                PropertyExpanderDataEntry xEntry = null;

                                // Finds the panel by reference to the entry stored in its Tag.
                                foreach (Control control in xPanderPanelList.Controls)
                                {
                                    xPanderPanel = control as XPanderPanel;
                                    if (xPanderPanel != null)
                                    {
                                        xEntry = xPanderPanel.Tag as PropertyExpanderDataEntry;
                                        if (xEntry != null)
                                            if (xEntry == entry)
                                            {
                                                xPanderPanel.Image = entry.Img;
                                                break;
                                            }
                                    }
                                }
                            }
                        }
                        catch { }
            return;
        }
        #endregion private void UpdateImageAndState()

        #region public void InitProperty()
        /*
         *  Expander/Gridlayout läd neu, wenn sich Parameter geändert haben
         */
        public void InitProperty()
        {
            // The layout is built fresh from Data on each call. If the callback throws, the partly
            // filled object is still used. InitProperty(..., false) then rebuilds the panels only
            // when the layout differs, but it always refills the grid.
            PropertyExpanderData expanderData = new PropertyExpanderData();

            if (delegateGetExpanderData != null)
                try
                {
                    delegateGetExpanderData(data, expanderData);
                }
                catch
                { }

            InitProperty(expanderData, false);
        }
        #endregion public void InitProperty()

        // parForce - die Property-Controls neu aufbauen, wenn man ein Create-Dialog im TreeView-Control erstellt hat.
        #region public void InitProperty(PropertyExpanderData newExpanderData, bool parForce)
        public void InitProperty(PropertyExpanderData newExpanderData, bool parForce)
        {
            // A null layout does nothing, not even a grid refill.
            if (newExpanderData == null)
                return;

            // parForce rebuilds even when isDifferent sees no change. Otherwise the existing
            // panels and their grids stay, and only the rows are refreshed.
            if (parForce || currentExpanderData.isDifferent(newExpanderData))
            {
                AddAllExpanderControls(newExpanderData);
                SelectPrevioslyUsedExpander();
            }
            // The grid is refilled on every call, whether or not the panels were rebuilt.
            DisplayGridData(true);
        }
        #endregion public void InitProperty(PropertyExpanderData newExpanderData, bool parForce)


        #region private void Properties_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        /// <summary>
        /// Passes an edited cell through delegateCheckDataEntry. If accepted, it writes the
        /// possibly rewritten text back into the cell, applies it with delegateSetDataEntry and
        /// refills the grid. If rejected, it logs any error text and restores the old value. With
        /// no check callback, every edit counts as rejected and reverts.
        /// </summary>
        private void Properties_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            string sErr = string.Empty;
            int iCount = 0;
            string value = string.Empty;
            bool r = false;
            changedSelection = e.ChangedItem;

            // The descriptor is matched by its type name before the cast below.
            if (e.ChangedItem.PropertyDescriptor.GetType().Name == "CustomPropertyDescriptor")
            {
                PropertyGridEx.CustomProperty.CustomPropertyDescriptor customDesriptor = e.ChangedItem.PropertyDescriptor as PropertyGridEx.CustomProperty.CustomPropertyDescriptor;
                if (customDesriptor != null)
                {
                    PropertyGridEx.CustomProperty cProp = customDesriptor.CustomProperty;
                    if (cProp != null)
                    {
                        if (cProp.Value != null)
                        {
                            PropertyGridData gridData = null;
                            gridData = cProp.Tag as PropertyGridData;
                            if (gridData != null)
                            {
                                value = string.Empty;
                                // For list box cells the value is the Data of the chosen BoxData,
                                // not its display name; for example, picking the entry built from
                                // true gives the text "True".
                                if (cProp.SelectedItem == null)
                                    value = cProp.Value.ToString();
                                else
                                    value = ((BoxData)cProp.SelectedItem).Data.ToString();
                                r = false;
                                if (delegateCheckDataEntry != null)
                                    try
                                    {
                                        r = delegateCheckDataEntry(gridData, ref value, ref sErr);
                                    }
                                    catch
                                    { }
                                if (r)
                                {
                                    if (cProp.SelectedItem == null)
                                        if (cProp.Value.ToString() != value)
                                            cProp.Value = value;
                                        else
                                            { }
                                    else
                                    {
                                        // Finds the choice whose Data text equals the accepted
                                        // value and shows its Name. If the check rewrote the value
                                        // to one with no match, the cell keeps its current text.
                                        List<BoxData> list = (List<BoxData>)(cProp.Datasource);
                                        for (iCount = 0; iCount < list.Count; iCount++)
                                        {
                                            BoxData box = list[iCount];
                                            if (box.Data.ToString() == value)
                                            {
                                                if (cProp.Value.ToString() != box.Name)
                                                    cProp.Value = box.Name;
                                                break;
                                            }
                                        }
                                    }
                                    r = false;
                                    if (delegateSetDataEntry != null)
                                        try
                                        {
                                            // The grid is refilled right after the value is
                                            // applied, so rows that depend on it are rebuilt. This
                                            // happens only when a set callback exists.
                                            r = delegateSetDataEntry(gridData, value, ref sErr); // Wert setzen
                                            DisplayGridData(true);
                                        }
                                        catch
                                        { }
                                }
                                else
                                {
                                    // sErr stays empty unless the callback filled it, so a
                                    // rejection without error text is not logged.
                                    if (sErr.Length > 0)
                                        ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.ALL, sErr, "");
                                    // Restores the value the cell had before the edit.
                                    cProp.Value = e.OldValue;
                                }
                            }
                        }
                        return;
                    }
                }
            }
        }
        #endregion private void Properties_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)

        /// <summary>
        /// Records the row being left. Before gridCurrentSelection takes the new row, the old row's
        /// Category and Id are stored for the current layout type, but only if that type already
        /// has an entry in selectionLst. DisplayGridData reselects from these values. Selecting a
        /// non-custom item, or one with a null value, sets gridCurrentSelection to null.
        /// </summary>
        void Properties_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            PropertyGridData data = null;

            if (e.NewSelection != null)
            {
                PropertyGridEx.CustomProperty.CustomPropertyDescriptor customDesriptor = e.NewSelection.PropertyDescriptor as PropertyGridEx.CustomProperty.CustomPropertyDescriptor;
                if (customDesriptor != null)
                {
                    PropertyGridEx.CustomProperty cProp = customDesriptor.CustomProperty;
                    if (cProp != null)
                        if (cProp.Value != null)
                        {
                            data = cProp.Tag as PropertyGridData;
                        }
                }
            }
            if (selectionLst.ContainsKey(currentExpanderData.Type))
                if (gridCurrentSelection != null)
                {
                    selectionLst[currentExpanderData.Type].category = gridCurrentSelection.Category;
                    selectionLst[currentExpanderData.Type].id = gridCurrentSelection.Id;
                }
            if (data == null)
                gridCurrentSelection = null;
            else
                gridCurrentSelection = data;
        }


    }

    /// <summary>
    /// Describes one panel layout: a Type key under which the control stores its selection, a Tag,
    /// help visibility, the ordered entries that each become a panel, and the entry last chosen.
    /// Instances are filled through delegateGetExpanderData or AddEntry and compared with
    /// isDifferent to decide whether the panels are rebuilt.
    /// </summary>
    public class PropertyExpanderData
    {
        private string type = string.Empty;
        private object tag = null;
        /// <summary>
        /// Defaults to false, so grids built from a layout that never sets it show no help pane.
        /// </summary>
        private bool showHelp = false;
        private PropertyExpanderDataEntry currentExpander = null;
        private List<PropertyExpanderDataEntry> entryList = new List<PropertyExpanderDataEntry>();

        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        public bool ShowHelp
        {
            get { return showHelp; }
            set { showHelp = value; }
        }
        public PropertyExpanderDataEntry CurrentExpander
        {
            get { return currentExpander; }
            set { currentExpander = value; }
        }
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }
        public List<PropertyExpanderDataEntry> EntryList
        {
            get { return entryList; }
        }

        /// <summary>
        /// Resets Type and the entries only; Tag, ShowHelp and CurrentExpander keep their values.
        /// </summary>
        public void Clear()
        {
            Type = string.Empty;
            entryList.Clear();
        }

        /// <summary>
        /// Appends a new entry; a duplicate Type is accepted here and is only logged when the
        /// panels are built.
        /// </summary>
        public void AddEntry(string parType, string parText, object parTag)
        {
            PropertyExpanderDataEntry entry = new PropertyExpanderDataEntry();
            entry.Type = parType;
            entry.Text = parText;
            entry.Tag = parTag;
            entryList.Add(entry);
        }

        /// <summary>
        /// Returns true for a null argument, for different entry counts, or for a Tag that is not
        /// the same object. Otherwise it compares entries pairwise by position and stops at the
        /// first difference. Type, ShowHelp and CurrentExpander are not compared. For example, two
        /// layouts with the same Tag and three entries each differ only if some
        /// entryList[i].isDifferent reports so.
        /// </summary>
        public bool isDifferent(PropertyExpanderData parData)
        {
            bool r = true;

            if (parData != null)
            {
                // != on two fields typed object compares references, so two equal boxed values
                // still count as different.
                r = entryList.Count != parData.EntryList.Count || tag != parData.tag;
                for (int i = 0; i < entryList.Count && r == false; i++)
                    r |= entryList[i].isDifferent(parData.EntryList[i]);    
            }
            return r;
        }
    }
}
