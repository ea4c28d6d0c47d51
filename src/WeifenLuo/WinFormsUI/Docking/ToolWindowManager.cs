/*
 * Keeps a registry of tool windows, their dock state, menu group and visibility, and drives a
 * single docking panel from it. Windows are registered with AddPanel, the panel is attached with
 * SetPanel, and ShowPanels then places each registered window into the panel, shown or hidden
 * according to its show flag and, optionally, an access check. Menus built by AddMenu list the
 * windows sorted by group and title, and every generated item is remembered on its entry so that
 * later Show, Hide and menu clicks keep all check marks in step. Layout and per-window data are
 * saved to and loaded from XML, with each window's data written under an element named after its
 * id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Common;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary><p>
    ///   Manage tool windows </p>
    ///   This class can be used to display ToolWindows. An application should use one single ToolWindowManager.</summary>
    /// <description>
    ///   Display tool windows. The whole view consists of tool windows, which know how to draw themselves. Tool
    ///   windows can be attached to eachother and dropped everywhere over the screen. They can be dropped as floating
    ///   windows without any docking partner, in various docking arrange modes at the side of another window or also
    ///   in tabs.</description>
    public class ToolWindowManager
    {
        /// <summary>
        /// Holds GetContentFromPersistString wrapped as a deserialization callback, created once in
        /// the constructor.
        /// </summary>
        private DeserializeDockContent m_deserializeDockContent;

        /// <summary>
        /// Create an instance of ToolWindowManager
        /// </summary>
        public ToolWindowManager()
        {
            try
            {
                // Binds the lookup that maps a persisted type name back to a registered window
                // instance.
                m_deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts as null, so the first non-null unit passed to SetDaliUnit is always forwarded.
        /// </summary>
        private DaliCommunication.DaliUnit_Base lastDaliUnit = null;

        public void SetDaliUnit(DaliCommunication.DaliUnit_Base daliUnit)
        {
            // Forwards only on a change of reference; passing the same unit again does nothing,
            // and each window's call is guarded so one failure does not stop the rest.
            if (lastDaliUnit != daliUnit)
            {
                lastDaliUnit = daliUnit;
                foreach (ToolWindowManagerEntry twm in wndLst)
                {
                    try
                    {
                        twm.tw.SetDaliUnit(daliUnit);
                    }
                    catch { }
                }
            }
        }


        /// <summary>Set internally the proper DockPanel object</summary>
        /// <param name="parDockPanel">The DockPanel object to be used</param>
        /// <returns>None</returns>
        public void SetPanel(DockPanelEx parDockPanel)
        {
            try
            {
                // Stays null until this is called; ShowPanels, layout save/load and
                // ApplicationIsClosing do nothing while it is null.
                dockPanel = parDockPanel;

            }
            catch
            {
            }
        }

        /// <summary>Set the current access mode to all ToolWindows</summary>
        /// <param name="parAccessLevel">The current access level</param>
        /// <returns>None</returns>
        public void SetCurrentAccessLevel(AccessRight parAccessLevel)
        {
            // Keeps the level in accessRight as well as pushing it into every registered window,
            // so windows get it now rather than at the next ShowPanels.
            accessRight.Val = parAccessLevel;
            foreach (ToolWindowManagerEntry twm in wndLst)
            {
                try
                {
                    // Entries without a window are skipped instead of throwing inside the loop.
                    if (twm.tw != null)
                    {
                        twm.tw.rmc.CurrentAccessLevel = parAccessLevel;
                        twm.tw.SetCurrentAccessLevelValue(parAccessLevel);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Builds a new list of entries ordered by group, then by window title, using insertion
        /// sort. For example, entries (2,"B"), (1,"Z"), (2,"A") give (1,"Z"), (2,"A"), (2,"B").
        /// Entries with a negative group never appear, and with parUseAccessLevel set, entries
        /// whose isValid check fails are dropped too.
        /// </summary>
        private List<ToolWindowManagerEntry> windowList(bool parUseAccessLevel, AccessRight parCurrentLevel)
        {
            List<ToolWindowManagerEntry> tmpList = new List<ToolWindowManagerEntry>();
            bool inserted;
            bool valid = false;

            foreach (ToolWindowManagerEntry twm in wndLst)
            {
                try
                {
                    inserted = false;
                    valid = true;
                    if (parUseAccessLevel)
                    {
                        // Writes the caller's level into the window's rmc before asking isValid,
                        // so this filter also changes the level stored on each window.
                        twm.tw.rmc.CurrentAccessLevel = parCurrentLevel;
                        valid = twm.tw.rmc.isValid();
                    }
                    if (valid)
                    {
                        if (twm.group >= 0)
                        {
                            // Finds the first position whose entry sorts after this one; equal
                            // group and equal title go after the existing entry, so ties keep
                            // registration order.
                            for (int ii = 0; ii < tmpList.Count; ii++)
                            {
                                // String.Compare here is culture-sensitive, so the title order
                                // follows the current culture.
                                if (((twm.group < tmpList[ii].group)) || ((twm.group == tmpList[ii].group) && (String.Compare(twm.tw.Text, tmpList[ii].tw.Text) < 0)))
                                {
                                    tmpList.Insert(ii, twm);
                                    inserted = true;
                                    break;
                                }
                            }
                            if (!inserted)
                            {
                                tmpList.Add(twm);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            return tmpList;
        }

        /// <summary>
        /// Replaces the collection's contents with one item per listed window, and puts a separator
        /// wherever the group number changes between neighbours. With groups 1,2,2 this gives item,
        /// separator, item, item.
        /// </summary>
        private void addMenu(ToolStripItemCollection tsic, bool parUseAccessLevel, AccessRight parCurrentLevel)
        {
            List<ToolWindowManagerEntry> menuList = null;
            ToolStripMenuItem tsb = null;

            menuList = windowList(parUseAccessLevel, parCurrentLevel);
            tsic.Clear();
            for (int ii = 0; ii < menuList.Count; ii++)
            {
                try
                {
                    if (ii != 0)
                    {
                        if (menuList[ii - 1].group != menuList[ii].group)
                        {
                            tsic.Add(new ToolStripSeparator());
                        }
                    }
                    tsb = new ToolStripMenuItem();
                    tsb.Text = menuList[ii].tw.Text;
                    tsb.Tag = menuList[ii];
                    tsb.Checked = true;
                    // The check mark mirrors current visibility: hidden windows appear unchecked,
                    // whatever was set on the line above.
                    tsb.CheckState = (menuList[ii].tw.IsHidden ? CheckState.Unchecked : CheckState.Checked);
                    tsb.Click += new EventHandler(MenuItem_Click);
                    tsb.MouseUp += new MouseEventHandler(Menuitem_MouseUp);
                    // Registers the item on its entry so notifyControls and the click handlers can
                    // update every menu that lists this window. Each call appends, so items from
                    // earlier calls stay in the list.
                    menuList[ii].controls.Add(tsb);
                    tsic.Add(tsb);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Lists every window with group zero or higher, without any access filtering.
        /// </summary>
        public void AddMenu(ToolStripMenuItem parMenu)
        {
            if (parMenu != null)
            {
                addMenu(parMenu.DropDownItems, false, AccessRight.None);
            }
        }

        /// <summary>
        /// Lists only windows whose access check passes at parCurrentLevel.
        /// </summary>
        public void AddMenu(ToolStripMenuItem parMenu, AccessRight parCurrentLevel)
        {
            if (parMenu != null)
            {
                addMenu(parMenu.DropDownItems, true, parCurrentLevel);
            }
        }

        public void AddMenu(ToolStripDropDownButton parButton, AccessRight parCurrentLevel)
        {
            if (parButton != null)
            {
                addMenu(parButton.DropDownItems, true, parCurrentLevel);
            }
        }

        public void AddMenu(ToolStripDropDownButton parButton)
        {
            if (parButton != null)
            {
                addMenu(parButton.DropDownItems, false, AccessRight.None);
            }
        }

        /// <summary>
        /// Toggles the window: a checked item hides it, and an unchecked one shows and activates
        /// it. Then every menu item tied to the same entry takes its check state from IsHidden, so
        /// duplicates in other menus stay consistent.
        /// </summary>
        private void MenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            try
            {
                if (tsmi != null)
                {
                    ToolWindowManagerEntry twme = tsmi.Tag as ToolWindowManagerEntry;
                    ToolWindow tw = twme.tw;
                    if (tw != null)
                    {
                        if (tsmi.Checked)
                        {
                            tw.Hide();
                        }
                        else
                        {
                            tw.Show();
                            tw.Activate();
                        }
                        foreach (ToolStripMenuItem control in twme.controls)
                        {
                            control.Checked = !tw.IsHidden;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A right-click never hides: it activates a visible window, or shows and activates a
        /// hidden one, and then syncs the check marks like a left click.
        /// </summary>
        private void Menuitem_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
                    if (tsmi != null)
                    {
                        ToolWindowManagerEntry twme = tsmi.Tag as ToolWindowManagerEntry;
                        ToolWindow tw = twme.tw;
                        if (tw != null)
                        {
                            if (tsmi.Checked)
                            {
                                tw.Activate();
                            }
                            else
                            {
                                tw.Show();
                                tw.Activate();
                            }
                            foreach (ToolStripMenuItem control in twme.controls)
                            {
                                control.Checked = !tw.IsHidden;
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
        /// Matches the persisted string against each window's full type name and returns the first
        /// match in registration order. Two windows of the same type therefore resolve to the
        /// earlier one, and an unknown string yields null.
        /// </summary>
        public IDockContent GetContentFromPersistString(string persistString)
        {
            foreach (ToolWindowManagerEntry twm in wndLst)
            {
                if (persistString == twm.tw.GetType().ToString())
                {
                    return twm.tw;
                }
            }
            return null;
        }

        /// <summary>
        /// Add a new panel to the dock panel. This must be called before ShowPanels()
        /// </summary>
        /// <param name="parTw">A tool window</param>
        /// <param name="parName">The panel display name</param>
        /// <param name="parDockState">State of the dock state</param>
        /// <param name="parShow">True, if displayed otherwise not</param>
        public void AddPanel(ToolWindow parTw, string parName, DockState parDockState, bool parShow)
        {
            // Uses the display name as the id and puts the window in group 1, with no access
            // check.
            AddPanel(parTw, parName, parName, parDockState, parShow, false, AccessRight.None, AccessRight.None, 1);
        }

        /// <summary>
        /// Add a new panel to the dock panel. This must be called before ShowPanels()
        /// </summary>
        /// <param name="parTw">A tool window</param>
        /// <param name="parId">The panel internal id</param>
        /// <param name="parName">The panel display name</param>
        /// <param name="parDockState">State of the dock state</param>
        /// <param name="parShow">True, if displayed otherwise not</param>
        public void AddPanel(ToolWindow parTw, string parId, string parName, DockState parDockState, bool parShow, int parGroup)
        {
            // Registers without access checks, so the window's required level becomes None.
            AddPanel(parTw, parId, parName, parDockState, parShow, false, AccessRight.None, AccessRight.None, parGroup);
        }


        /// <summary>
        /// Add a new panel to the dock panel. This must be called before ShowPanels()
        /// </summary>
        /// <param name="parTw">A tool window</param>
        /// <param name="parId">The panel internal id</param>
        /// <param name="parName">The panel display name</param>
        /// <param name="parDockState">State of the dock state</param>
        /// <param name="parShow">True, if displayed otherwise not</param>
        /// <param name="parAccessLevel">The required access rights</param>
        /// <param name="parCurrentLevel">The current access rights</param>
        public void AddPanel(ToolWindow parTw, string parId, string parName, DockState parDockState, bool parShow, AccessRight parAccessLevel, AccessRight parCurrentLevel, int parGroup)
        {
            // Registers with access checks enabled, so visibility also depends on rmc.isValid at
            // parCurrentLevel.
            AddPanel(parTw, parId, parName, parDockState, parShow, true, parAccessLevel, parCurrentLevel, parGroup);
        }

        /// <summary>
        /// Sets the window's title, id and access settings, works out the effective show flag, and
        /// stores everything on an entry keyed by id. Registering an id that already exists updates
        /// that entry in place and replaces its window instead of adding a second one.
        /// </summary>
        private void AddPanel(ToolWindow parTw, string parId, string parName, DockState parDockState, bool parShow, bool parUseAccessLevel, AccessRight parAccessLevel, AccessRight parCurrentLevel, int parGroup)
        {
            try
            {
                bool show = parShow;
                bool newEntry = false;
                ToolWindowManagerEntry twme = null;

                parTw.Text = parName;
                parTw.id = parId;
                parTw.UseAccessLevel = parUseAccessLevel;
                if (!parUseAccessLevel)
                {
                    parTw.rmc.RequiredAccessLevel = AccessRight.None;
                }
                else
                {
                    parTw.rmc.RequiredAccessLevel = parAccessLevel;
                    parTw.rmc.CurrentAccessLevel = parCurrentLevel;
                    // A window is allowed if the check passes or if it requires no level at all.
                    // Example: parShow true, check failing, required level not None gives show
                    // false, so the window starts hidden.
                    bool access = parTw.rmc.isValid();
                    access |= (parAccessLevel == AccessRight.None);
                    show &= access;
                }

                // Looks up by id, so a later registration with the same id overwrites group, dock
                // state and show flag of the earlier one.
                foreach (ToolWindowManagerEntry twm in wndLst)
                {
                    if (twm.tw.id == parId)
                    {
                        twme = twm;
                        break;
                    }
                }

                if (twme == null)
                {
                    twme = new ToolWindowManagerEntry();
                    newEntry = true;
                }
                twme.tw = parTw;
                twme.show = show;
                twme.group = parGroup;
                // IsHidden is set here, before the window is placed in any panel, and ShowPanels
                // reads it to choose between showing and hiding.
                twme.tw.IsHidden = !twme.show;
               
                twme.dockState = parDockState;

                if (newEntry)
                {
                    wndLst.Add(twme);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps the layout snapshot taken by StoreAsDefaultLayout; each new snapshot replaces the
        /// previous one.
        /// </summary>
        private StringBuilder defaultConfig = new StringBuilder();

        public void StoreAsDefaultLayout()
        {
            try
            {
                if (dockPanel != null)
                {
                    // Clears the builder first so the saved XML is not appended to an earlier
                    // snapshot.
                    defaultConfig.Length = 0;
                    dockPanel.SaveAsXml(defaultConfig);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Forwards to the panel's RestoreLayout flag; it reads false and ignores writes while no
        /// panel is set.
        /// </summary>
        public bool RestoreDefaultLayout
        {
            get
            {
                bool ret = false;
                if (dockPanel != null)
                {
                    ret = dockPanel.RestoreLayout;
                }
                return ret;
            }
            set
            {
                if (dockPanel != null)
                {
                    dockPanel.RestoreLayout = value;
                }
            }
        }

        /// <summary>
        /// Reports whether the panel already holds a window of the same runtime type and the same
        /// id. The loop always runs over all contents, and a content that throws during the check
        /// counts as no match.
        /// </summary>
        private bool isInDockPanel(ToolWindow parTw)
        {
            bool found = false;

            foreach (IDockContent dc in dockPanel.Contents)
            {
                try
                {
                    if (dc.GetType() == parTw.GetType())
                    {
                        ToolWindow tw = (ToolWindow)dc;
                        if (tw.id == parTw.id)
                        {
                            found = true;
                        }
                    }
                }
                catch
                {
                }
            }
            return found;
        }

        /// <summary>
        /// Show all panels, which where added previously
        /// </summary>
        public void ShowPanels()
        {
            ShowPanels(false, AccessRight.None);
        }

        /// <summary>
        /// Show all panels with respect to access rights
        /// </summary>
        /// <param name="parCurrentAccessRight">Current access right</param>
        public void ShowPanels(AccessRight parCurrentAccessRight)
        {
            ShowPanels(true, parCurrentAccessRight);
        }

        /// <summary>
        /// Set optional panel data
        /// </summary>
        /// <param name="parId">The id of the panel</param>
        /// <param name="parDataList">The panel specific data</param>
        public void SetPanelPersistentData(string parId, List<object> parDataList)
        {
            try
            {
                ToolWindow tw = null;
                tw = GetPanelById(parId);
                if (tw != null)
                {
                    tw.SetPersitentData(parDataList);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Indicate the closing of the application to all ToolWindows
        /// </summary>
        public void ApplicationIsClosing()
        {
            try
            {
                if (dockPanel != null)
                {
                    foreach (ToolWindowManagerEntry twm in wndLst)
                    {
                        twm.tw.ApplicationIsClosing();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Places each registered window in the panel on the first call and only toggles visibility
        /// on later calls. A window is shown only if its show flag is set, IsHidden is false and,
        /// when checking access, isValid passes at the given level. One window's exception does not
        /// stop the others.
        /// </summary>
        private void ShowPanels(bool parUseAccessLevel, AccessRight parCurrentLevel)
        {
            if (dockPanel != null)
            {
                bool access;
                foreach (ToolWindowManagerEntry twm in wndLst)
                {
                    try
                    {
                        access = true;
                        if (parUseAccessLevel)
                        {
                            // Like windowList, this stores the given level into the window's rmc
                            // before checking it.
                            twm.tw.rmc.CurrentAccessLevel = parCurrentLevel;
                            access = twm.tw.rmc.isValid();
                        }
                        if (!isInDockPanel(twm.tw))
                        {
                            if ((!twm.show) || (twm.tw.IsHidden) || (!access))
                            {
                                // A window that should stay hidden is still added to the panel in
                                // its dock state and then hidden, so it becomes part of the
                                // panel's contents and a later call finds it through
                                // isInDockPanel.
                                twm.tw.Show(dockPanel, twm.dockState, false);
                                twm.tw.Hide();
                            }
                            else
                            {
                                twm.tw.Show(dockPanel, twm.dockState);
                            }
                        }
                        else
                        {
                            if ((!twm.show) || (twm.tw.IsHidden) || (!access))
                            {
                                twm.tw.Hide();
                            }
                            else
                            {
                                // Already docked windows are shown again without passing a dock
                                // state, so they keep their current position in the panel.
                                twm.tw.Show(dockPanel);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Clear the current layout
        /// </summary>
        public void ClearLayout()
        {
            // Passes the request to every window; a failure in one is caught and the loop
            // continues.
            foreach (ToolWindowManagerEntry twm in wndLst)
            {
                try
                {
                    twm.tw.ClearLayout();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Get a reference to the panel
        /// </summary>
        /// <param name="parName">The panel display name</param>
        /// <returns>The desired panel</returns>
        public ToolWindow GetPanel(string parName)
        {
            // Matches on the display title, not the id, and returns the first match in
            // registration order, or null.
            ToolWindow tmpRet = null;
            foreach (ToolWindowManagerEntry twm in wndLst)
            {
                try
                {
                    if (twm.tw.Text == parName)
                    {
                        tmpRet = twm.tw;
                        break;
                    }
                }
                catch
                {
                }
            }
            return tmpRet;
        }

        /// <summary>
        /// Despite its name, matches on the window id and returns the first matching entry, or
        /// null.
        /// </summary>
        private ToolWindowManagerEntry searchByName(string parId)
        {
            ToolWindowManagerEntry twmRet = null;
            foreach (ToolWindowManagerEntry twm in wndLst)
            {
                try
                {
                    if (twm.tw.id == parId)
                    {
                        twmRet = twm;
                        break;
                    }
                }
                catch
                {
                }
            }
            return twmRet;
        }

        /// <summary>
        /// Sets every menu item linked to the entry from the window's IsHidden, so all menus agree
        /// after a change made outside a menu click.
        /// </summary>
        private void notifyControls(ToolWindowManagerEntry twe)
        {
            foreach (ToolStripMenuItem control in twe.controls)
            {
                try
                {
                    control.Checked = !twe.tw.IsHidden;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Hide a window
        /// </summary>
        /// <param name="parId">The panel internal id</param>
        public void Hide(string parId)
        {
            // Unknown ids are ignored; after hiding, the linked menu items are unchecked.
            ToolWindowManagerEntry twme = searchByName(parId);
            if (null != twme)
            {
                try
                {
                    twme.tw.Hide();
                    notifyControls(twme);
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// Show a window
        /// </summary>
        /// <param name="parId">The panel internal id</param>
        public void Show(string parId)
        {
            try
            {
                // Unknown ids are ignored; after showing, the linked menu items are checked.
                ToolWindowManagerEntry twme = searchByName(parId);
                if (null != twme)
                {
                    twme.tw.Show();
                    notifyControls(twme);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Get a reference to a ToolWindow
        /// </summary>
        /// <param name="parId">The internal id</param>
        /// <returns>The ToolWindow</returns>
        public ToolWindow GetPanelById(string parId)
        {
            ToolWindowManagerEntry twm = searchByName(parId);
            // Returns null when no entry has this id.
            return (twm != null) ? twm.tw : null;
        }

        /// <summary>
        /// Activate a panel
        /// </summary>
        /// <param name="parName">Panel display name</param>
        public void ActivatePanel(string parName)
        {
            try
            {
                ToolWindow tw = null;
                // Finds the window by display title, so windows sharing a title resolve to the
                // first registered one.
                tw = GetPanel(parName);
                if (tw != null)
                {
                    tw.Activate();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Activate a panel
        /// </summary>
        /// <param name="parId">Panel internal id</param>
        public void ActivatePanelById(string parId)
        {
            try
            {
                ToolWindow tw = null;
                // Finds the window by id and does nothing when no entry has it.
                tw = GetPanelById(parId);
                if (tw != null)
                {
                    tw.Activate();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves this DockPanel to a file.
        /// </summary>
        /// <param name="parName">The file name.</param>
        public void SaveAsXml(String parName)
        {
            try
            {
                if (dockPanel != null)
                {
                    // Does nothing while no panel is set; errors while writing are caught and not
                    // reported.
                    dockPanel.SaveAsXml(parName);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Load this DockPanel from a layout configuration file
        /// </summary>
        /// <param name="parName">The configuration file name</param>
        public void LoadFromXml(String parName, DeserializeDockContent parDeserializeContent)
        {
            try
            {
                if (dockPanel != null)
                {
                    // Uses the callback passed by the caller, not the one built in the
                    // constructor, to turn persisted strings into windows.
                    dockPanel.LoadFromXml(parName, parDeserializeContent);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Write the panel data to a xml text file
        /// </summary>
        /// <param name="writer">The text file to be written to</param>
        public void WritePanelDataXml(XmlWriter writer)
        {
            // Writes one element per window, named after its id, and lets the window fill it.
            // Windows with a null or empty id are skipped, and any exception, such as an id that
            // is not a valid element name, is caught so the next window is still written.
            foreach (ToolWindowManagerEntry twm in wndLst)
            {
                try
                {
                    if ((twm.tw != null) && (twm.tw.id != null) && (twm.tw.id.Length > 0))
                    {
                        writer.Xml.WriteStartElement(twm.tw.id);
                        twm.tw.WriteXml(writer);
                        writer.Xml.WriteEndElement();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Read the panel data from a xml text file
        /// </summary>
        /// <param name="reader">The text file to be read from</param>
        public void ReadPanelDataXml(XmlReader reader)
        {
            // Reads forward from the current element, whose name is kept in entry, until the
            // reader reports the end of that element through isItemEnd or the input ends. An empty
            // element is not entered at all.
            bool loopFlg = false;
            string entry = reader.Xml.Name;
            try
            {
                loopFlg = reader.Xml.IsEmptyElement;
                while (!loopFlg)
                {
                    // Read returning false means the input has ended, which also ends the loop.
                    loopFlg = !reader.Xml.Read();
                    if (!loopFlg)
                    {
                        try
                        {
                            switch (reader.Xml.NodeType)
                            {
                                case System.Xml.XmlNodeType.Element:
                                    // Every element node is offered to the first window whose id
                                    // equals the element name, which matches the names written by
                                    // WritePanelDataXml. Elements with no matching id are passed
                                    // over node by node.
                                    foreach (ToolWindowManagerEntry twme in wndLst)
                                    {
                                        if (twme.tw != null)
                                        {
                                            if (twme.tw.id == reader.Xml.Name)
                                            {
                                                // The window's ReadXml reads through the shared
                                                // reader, so where it leaves the reader decides
                                                // which node this loop examines next.
                                                twme.tw.ReadXml(reader);
                                                break;
                                            }
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                            loopFlg = loopFlg || reader.isItemEnd(entry);
                        }
                        catch (Exception e)
                        {
                            // A failure on one node is logged and reading goes on with the next
                            // node; only errors outside this inner block end the method silently.
                            ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.ALL, e);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Registration order is kept here and is the order used by every loop over the windows,
        /// including show, hide and the XML writes.
        /// </summary>
        private System.Collections.Generic.List<ToolWindowManagerEntry> wndLst = new List<ToolWindowManagerEntry>(); 

        private DockPanelEx dockPanel = null;
        /// <summary>
        /// Holds the last level passed to SetCurrentAccessLevel.
        /// </summary>
        private RightManagementBase accessRight = new RightManagementBase();

        /// <summary>
        /// Returns the list's own enumerator so callers can walk the entries with foreach. Adding
        /// panels during such a walk makes the enumerator throw InvalidOperationException.
        /// </summary>
        public List<ToolWindowManagerEntry>.Enumerator GetEnumerator()
        {
            return wndLst.GetEnumerator();
        }
    }
}
