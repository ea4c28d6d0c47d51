/*
 * Shows the child elements of a bound Element as rows of a details ListView, with one column per
 * entry of a DataItemDiscriptorList and a leading row-number column. SetContainer connects the
 * MessageListenerHelper, builds the header and fills the list; change messages then arrive at
 * DoChangeMessageEventHandler, which re-renders, adds, removes, clears or rebuilds rows. New rows
 * go through AddListItem and DlgAddListItem, which either add them at once or buffer them in
 * tempItems and start a one-shot timer whose callback, OnUpdateTimer, flushes them later. Public
 * entry points that touch the ListView marshal to its thread with Invoke. The control also offers
 * CSV export, a column chooser, a clear command, selection and double-click events, and dragging a
 * row's element out of the list.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;

using Common;
using static Common.Interfaces.LogbookTypes;

namespace Common.Controls
{
    /// <summary>
    /// Zusammenfassung für BaseListControl.
    /// </summary>
    public class BaseListControl : System.Windows.Forms.UserControl
    {
        #region --------- Felder ---------------
        /// <summary>
        /// Hält die Spaltenbezeichung, Datentyp und Berechnungsvorschrift zum Holen
        /// der darzustellenden Daten
        /// </summary>
        private DataItemDiscriptorList dataItemList = new DataItemDiscriptorList();

        /// <summary>
        /// Enthaelt den Baustein, der for updates lauscht
        /// </summary>
        protected Element container = null;

        /// <summary>
        /// Letztes slektiertes Element merken - um nicht beim Update einen unnötigen Event auszulösen
        /// </summary>
        private Element lastSelectedElement = null;

        /// <summary>
        /// Hier kann ein Filter angegeben werden um bestimmte ELemente nicht anzuzeigen
        /// </summary>
        protected FilterActionHandler dlgFilter = null;

        /// <summary>
        /// Nach diesen Xml-Namen filtern, wenn die Liste nicht leer ist
        /// </summary>
        protected List<string> userXmlNames = null;

        /// <summary>
        /// Listener for all relevant changes
        /// </summary>
        public MessageListenerHelper messageListener = null;

        /// <summary>
        /// Hier sollen kurzfristig die einzufuegenden Items gespeichert werden
        /// diese werden dann alle gemeinsamen bei interbal changedMs per AddRange eingefuegt
        /// </summary>
        private List<ListViewItem> tempItems = new List<ListViewItem>();

        /// <summary>
        /// Zeitpunkt des letzten Updates
        /// </summary>
        private DateTime lastUpdate = DateTime.Now;

        /// <summary>
        /// Minimale AktualisierungsTimeSpan
        /// </summary>
        private TimeSpan minUpdateTimeSpan = new TimeSpan(0, 0, 0, 0, 0);

        /// <summary>
        /// Timer, der bei mindestupdatetime nach einem Update die fehlenden Items einfügt
        /// </summary>
        private System.Threading.Timer timer = null;

        /// <summary>
        /// Lock-Object für den Timer
        /// </summary>
        private object timerLock = new object();

        /// <summary>
        /// Context menu holding Clear, Column and Export; MenuVisible attaches it to or detaches it
        /// from listView.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Column;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Export;

        /// <summary>
        /// Each row's Tag holds the Element it shows. Column 0 holds the row number, and column i
        /// (i &gt;= 1) holds the text for descriptor i-1 of dataItemList.
        /// </summary>
        protected ListViewControl listView;
        /// <summary>
        /// Shown or hidden by SetContainer according to the bound element's IsClearable.
        /// </summary>
        protected System.Windows.Forms.ToolStripMenuItem menuItem_Clear;

        /// <summary>
        /// Cached copy of the startWithOne option; OptionsChanged compares against it so that only
        /// a real change of that option rebuilds the list.
        /// </summary>
        private bool startsWithOne = false;

        /// <summary>
        /// Backing value for MenuVisible; listView.ContextMenuStrip is what actually enables or
        /// disables the menu.
        /// </summary>
        private bool menuVisible = true;

        /// <summary>
        /// Gibt an, ob die Elementenummerierung angezeigt wird
        /// </summary>
        private bool indexVisible = false;

        /// <summary>
        /// Diese Flag stoppt das automatische Auswählen des ersten Elements,
        /// wenn ein neues Element hinzugefügt wird.
        /// </summary>
        private bool blockGoAutoToTheFirstLine = false;

        /// <summary>
        /// Passed to the MessageListenerHelper in the constructor and forwarded to it again by the
        /// DiagnosticName setter.
        /// </summary>
        private string diagnosticName = "BaseListControl";


        /// <summary>
        /// Startindex fuer den ersten Eintrag [0]. klappt nur, wenn der container auch gesetzt ist!!!
        /// </summary>
        private int startIndex = 0;

        /// <summary>
        /// Both treeView_MouseDown and treeView_MouseMove check this flag, so no drag starts while
        /// it is false.
        /// </summary>
        [Browsable(false)]
        private bool dragEnabled = false;

        #endregion
        /// <summary>
        /// Incremented once for each AddElement message that gets past the XML-name filter.
        /// </summary>
        private int addedItemCount = 0;

        /// <summary>
        /// Element of the row pressed in treeView_MouseDown; OnDragGetElementEventHandler may
        /// replace it before the drag starts.
        /// </summary>
        Element elementUnderMouseToDrag = null;
        /// <summary>
        /// Rectangle.Empty means no drag is pending. Otherwise it is a box of the system drag size
        /// centred on the press point, and leaving it starts the drag.
        /// </summary>
        private Rectangle dragBoxFromMouseDown;
        private Point screenOffset;

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region --------- Eigenschaften ---------------
        /// <summary>
        /// Das dargestellte Element
        /// </summary>
        public Element Element
        {
            get { return container; }
            // Routed through SetContainer, so assigning the current element does nothing and
            // assigning null clears the list.
            set 
            {
                SetContainer(value);
            }
        }

        /// <summary>
        /// Anzeige des Konextmenüs an / ausschalten
        /// </summary>
        public bool MenuVisible
        {
            get { return menuVisible; }
            set
            {
                menuVisible = value;
                // Detaching the strip from listView is what hides the menu; menuVisible alone only
                // records the choice.
                if (!value)
                    listView.ContextMenuStrip = null;
                else
                    listView.ContextMenuStrip = contextMenu;
            }
        }

        /// <summary>
        /// Die Liste ist leer
        /// </summary>
        public bool ListEmpty
        {
            get
            {
                // Counts only rows already in listView. Items still buffered in tempItems for the
                // throttled add are not included.
                if (listView.Items.Count == 0)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Anzeige der Elementnummerierung an /aussschalten
        /// </summary>
        public bool IndexVisible
        {
            get { return indexVisible; }
            set { indexVisible = value; }
        }

        /// <summary>
        /// Automatisches Wechseln zur ersten Zeile einer Liste bei neuem Eintrag setzen
        /// </summary>
        public bool BlockGoAutoToTheFirstLine
        {
            get { return blockGoAutoToTheFirstLine; }
            set { blockGoAutoToTheFirstLine = value; }
        }

        /// <summary>
        /// Defintion der darzustellenden relevanten Daten des anzuzeigenden Elements
        /// </summary>
        public DataItemDiscriptorList DataItemList
        {
            get { return dataItemList; }
            set
            {
                // Null or empty lists are ignored and the old descriptors stay. A non-empty list
                // replaces them and rebuilds both the columns and all rows.
                if (value != null && value.Count != 0)
                {
                    dataItemList = value;
                    UpdateColumnsHeader();
                    UpdateList();
                }
            }
        }

        /// <summary>
        /// Das selektierte Element wird gesetzt/ zurückgegeben
        /// </summary>
        public Element SelectElement
        {
            get
            {
                // listView has MultiSelect off, so at most one index is selected and the first one
                // is the selection.
                if (listView.Items.Count == 0)
                    return null;

                if (listView.SelectedIndices.Count == 0)
                    return null;

                int nr = listView.SelectedIndices[0];
                return (Element)listView.Items[nr].Tag;
            }
            set
            {
                // Searches the rows by reference to the Element in each Tag. If the value is not
                // shown, nothing is selected and no event is raised.
                for (int j = 0; j < listView.Items.Count; j++)
                {
                    Element el = listView.Items[j].Tag as Element;

                    if (el == value)
                    {
                        listView.Items[j].Selected = true;

                        // lastSelectedElement is shared with listView_SelectedIndexChanged. Both
                        // compare against it before raising OnSelectionChange, so the same element
                        // is reported only once.
                        if (lastSelectedElement != el)
                        {
                            if (OnSelectionChange != null)
                                OnSelectionChange(el);

                            lastSelectedElement = el;
                        }
                        return;
                    }
                }
            }
        }

        public string DiagnosticName
        {
            get { return diagnosticName; }
            set
            {
                diagnosticName = value;

                // The listener is created in the constructor, so this forwards later renames to
                // it.
                if (messageListener != null)
                    messageListener.diagnosticName = value;
            }
        }

        /// <summary>
        /// Der erste Eintrag wird mit dem angegebenen Startindex[0] angezeigt
        /// funkt. nur, wenn container schon gesetzt ist!!!
        /// </summary>
        public int StartIndex
        {
            // Write-only. Row numbers use it only when the bound element is a DaliItemContainer.
            // It is reset to 0 by DlgClear and advanced when the oldest row is trimmed.
            set { startIndex = value; }
        }

        /// <summary>
        /// With the default zero span every add goes straight to the list. A positive span makes
        /// DlgAddListItem buffer rows and flush them with a timer.
        /// </summary>
        [Browsable(true)]
        [Description("Set minimal update time:\nIncoming values won't be displayed faster than that time.\nSet to 0 for imediate update.")]
        [NotifyParentProperty(true)]
        [DisplayName("Minimal update time")]
        public TimeSpan MinimalUpdateTime
        {
            get { return minUpdateTimeSpan; }
            set { minUpdateTimeSpan = value; }
        }

        public bool DragEnabled
        {
            get { return dragEnabled; }
            set { dragEnabled = value; }
        }
        #endregion

        public event SelectionChangeEventHandler OnSelectionChange;

        public event DoubleClickSelectionChangeEventHandler OnDoubleClickSelectionChange;

        /// <summary>
        /// Wird bei Drag&Drop aufgerufen
        /// </summary>
        public event DragGetElementEventHandler OnDragGetElementEventHandler;

        private delegate void TypeDlgAddListItem(Element item, bool goToEnd);
        protected delegate void TypeDlgClear();
        private delegate void TypeDlgUpdateColumnsHeader();
        protected delegate void TypeDlgUpdateList();
        private delegate void TypeDlgUpdateListeItem(ListViewItem listViewItem, Element item);

        public BaseListControl()
        {
            // Dieser Aufruf ist für den Windows.Forms-Designer erforderlich.
            InitializeComponent();


            // Change messages for the connected element are delivered to
            // DoChangeMessageEventHandler, which keeps the rows in step with the element.
            messageListener = new MessageListenerHelper(this, new ChangeMessageEventHandler(DoChangeMessageEventHandler), diagnosticName);

            // This subscribes to a static options listener; Dispose unsubscribes it again.
            startsWithOne = Options.optionData.startWithOne.Wert;
            Options.optionData.changeMessageListener.OnChangeMessage += new ChangeMessageEventHandler(OptionsChanged);
        }

        #region --------- Methoden ---------------
        /// <summary>
        /// Verknülft die UI mit einem Baustein
        /// </summary>
        /// <param name="container"></param>
        public virtual void SetContainer(Element container)
        {
            // Reference comparison, so reassigning the same element neither reconnects the
            // listener nor rebuilds the list.
            if (this.container != container)
            {
                messageListener.SingleConnect(container);

                if (container != null)
                {
                    this.container = container;
                    // CheckHeader builds columns only when none exist, so switching to another
                    // element keeps the columns already shown.
                    CheckHeader();
                    UpdateList();

                    // The Clear menu entry calls DestroyContainer, so it is offered only for
                    // elements that report IsClearable.
                    if(container.IsClearable)
                        menuItem_Clear.Visible = true;
                    else
                        menuItem_Clear.Visible = false;
                }
                else
                {
                    // The listener was already handed null above, so after this no further
                    // messages update the list.
                    this.container = null;
                    Clear();
                }
            }
        }

        /// <summary>
        /// Im gleichen Container können mehrere Xml-Namen vorkommen.
        /// Fügen Sie den obrigen dazu, der angezeigt werden soll
        /// </summary>
        /// <param name="xmlName"></param>
        public void AddShownXmlName(string xmlName)
        {
            // The list is created lazily. While it is non-null, DoChangeMessageEventHandler
            // accepts added elements only by XML name and only from the bound element.
            if (userXmlNames == null)
                userXmlNames = new List<string>();

            // The comparison is case-insensitive, so "Abc" and "abc" are kept as one entry.
            if (!StringInXmlNamesList(xmlName))
                userXmlNames.Add(xmlName);
        }

        /// <summary>
        /// Feststellen, ob der übergebene XmlName vorhanden ist
        /// </summary>
        /// <param name="xmlName">zu pruefender Xml-Name</param>
        /// <returns></returns>
        protected bool StringInXmlNamesList(string xmlName)
        {
            // Requires userXmlNames to be non-null; both callers check or create it first.
            foreach (string xml in userXmlNames)
            {
                if (string.Compare(xml, xmlName, true) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Liste löschen
        /// </summary>
        public void ClearShownXmlName()
        {
            // Setting the list to null, not just emptying it, is what switches off the XML-name
            // and source checks for AddElement messages.
            if (userXmlNames != null)
            {
                userXmlNames.Clear();
                userXmlNames = null;
            }
        }

        /// <summary>
        /// the state of the flag "indexUpFrom1" has changed - so update the list
        /// </summary>
        /// <param name="msg"></param>
        private void OptionsChanged(ChangeMessage msg)
        {
            // Every option change raises this handler, so the cached value is compared to rebuild
            // only when startWithOne itself changed.
            if (startsWithOne != Options.optionData.startWithOne.Wert)
            {
                startsWithOne = Options.optionData.startWithOne.Wert;
                UpdateList();
            }
        }

        /// <summary>
        /// Sets the filter function
        /// </summary>
        /// <param name="dlgFilter"></param>
        public void SetFilter(FilterActionHandler dlgFilter)
        {
            // Delegate equality check: passing the same filter again skips the full rebuild.
            if (this.dlgFilter != dlgFilter)
            {
                this.dlgFilter = dlgFilter;
                UpdateList();
            }
        }

        /// <summary>
        /// Removes the filter function
        /// </summary>
        public void RemoveFilter()
        {
            // Rebuilds only if a filter was active, so that rows hidden by it become visible
            // again.
            if (dlgFilter != null)
            {
                dlgFilter = null;
                UpdateList();
            }
        }

        /// <summary>
        /// remove the list content
        /// </summary>
        public virtual void Clear()
        {
            // Calls from another thread are run on the ListView's thread through Invoke; any
            // exception raised by Invoke is swallowed.
            if (listView.InvokeRequired)
            {
                try
                {
                    listView.Invoke(new TypeDlgClear(DlgClear), null);
                }
                catch { }
            }
            else
                DlgClear();
        }

        private void DlgClear()
        {
            // Emptying the buffer means a pending timer flush adds nothing stale after the clear.
            // tempItems is locked wherever it is cleared or flushed.
            lock (tempItems)
                tempItems.Clear();
            listView.Items.Clear();
            // Numbering starts again from the beginning for the next rows of a DaliItemContainer.
            startIndex = 0;
        }

        public void UpdateColumnsHeader()
        {
            if (listView.InvokeRequired)
            {
                try
                {
                    listView.Invoke(new TypeDlgUpdateColumnsHeader(DlgUpdateColumnsHeader), null);
                }
                catch { }
            }
            else
                DlgUpdateColumnsHeader();
        }

        /// <summary>
        /// Build the columns header
        /// </summary>
        private void DlgUpdateColumnsHeader()
        {
            // All columns are recreated, so the order always matches dataItemList and the index
            // column stays at position 0.
            listView.Columns.Clear();

            // A hidden index column is still added, with width 0, so that subitem i keeps matching
            // descriptor i-1.
            if (indexVisible)
                listView.Columns.Add("Nr", 50, HorizontalAlignment.Left);
            else
                listView.Columns.Add("", 0, HorizontalAlignment.Left);

            foreach (DataItemDiscriptor item in dataItemList.list)
            {
                listView.Columns.Add(item.Text, item.Width, HorizontalAlignment.Left);
            }
        }

        /// <summary>
        /// Is the column header set.
        /// If not build the columns header.
        /// </summary>
        protected void CheckHeader()
        {
            // Runs only while listView has no columns. Once a header exists, later calls leave it
            // unchanged.
            if (listView.Columns.Count == 0)
            {
                if (container != null)
                {
                    // Descriptors are taken from the bound element only if none were set, so a
                    // list supplied through DataItemList wins.
                    if (dataItemList.list.Count == 0)
                        container.FillDataItemDiscriptorList(dataItemList, true, 2, 1);

                    if (dataItemList.list.Count != 0)
                        UpdateColumnsHeader();
                }
            }
        }

        public virtual void UpdateList()
        {
            if (listView.InvokeRequired)
            {
                try
                {
                    listView.Invoke(new TypeDlgUpdateList(DlgUpdateList), null);
                }
                catch { }
            }
            else
                DlgUpdateList();
        }

        private void DlgUpdateList()
        {
            // Index of the selected row before the rebuild, or -1 if none, used to restore the
            // selection afterwards.
            int selected = -1;

            lock (tempItems)
                tempItems.Clear();

            // With no bound element, or one without a child container, the list is simply emptied.
            if (container == null || container.container == null)
            {
                if (listView.Items.Count > 0)
                    listView.Items.Clear();
            }
            else
            {
                // Read before Items.Clear, because clearing also removes the selection.
                if (listView.SelectedIndices.Count != 0)
                    selected = listView.SelectedIndices[0];

                listView.Items.Clear();

                if (container.container == null)
                    return;

                // Taken before the rows are refilled, so the scroll to the last row happens only
                // if the end was shown beforehand.
                bool end = listView.IsEndShown();

                // Suspends redrawing while every row is re-added, and EndUpdate below repaints
                // once.
                listView.BeginUpdate();
                for (int j = 0; j < container.container.Count; j++)
                {
                    Element elem = container.container[j];

                    // The filter decides per element; a false result skips the row. AddListItem
                    // checks the filter again.
                    if (dlgFilter != null && !dlgFilter(elem))
                        continue;

                    // These adds pass through the same throttle as live additions. With a nonzero
                    // minimal update time, some rows may appear only when the timer fires.
                    AddListItem(elem, false);
                }
                listView.EndUpdate();

                if (listView.Items.Count != 0)
                    if (end)
                    {
                        listView.EnsureVisible(listView.Items.Count - 1);
                        // Erzwingen das Neuzeichnen der sichtbaren Bereiche
                        listView.Invalidate();
                    }

                // Restores the selection by position. Example: row 7 was selected and the rebuilt
                // list has 5 rows, so row 4, the last one, is selected.
                if (selected >= 0)
                {
                    if (listView.Items.Count > selected)
                        listView.Items[selected].Selected = true;
                    else
                        if (listView.Items.Count > 0)
                            listView.Items[listView.Items.Count - 1].Selected = true;
                }
            }
        }

        /// <summary>
        /// Filtered-out elements return before any marshalling. Exceptions from the filter or from
        /// adding are swallowed, so a failing add leaves the list unchanged.
        /// </summary>
        public void AddListItem(Element item, bool goToEnd)
        {
            try
            {
                if (dlgFilter != null)
                {
                    if (!dlgFilter(item))
                        return;
                }

                // Marshals to the ListView's thread so that DlgAddListItem always runs there.
                if (listView.InvokeRequired)
                {
                    try
                    {
                        listView.Invoke(new TypeDlgAddListItem(DlgAddListItem), item, goToEnd);
                    }
                    catch { }
                }
                else
                    DlgAddListItem(item, goToEnd);
            }
            catch { }
        }

        public ListViewItem CreateItem(Element item)
        {
            // Default number is the current row count, so the first row shows 0.
            int index = listView.Items.Count;

            // wenn der AnzeigeContainer ein Succ der DaliItemListe ist
            if (container is DaliCommunication.DaliItemContainer)
                index = startIndex + listView.Items.Count + tempItems.Count + 1;

            return CreateItem(item, index);
        }

        public ListViewItem CreateItem(Element item, int index)
        {
            // The number goes into column 0. Tag links the row back to its Element, which
            // selection, updates, removal and dragging rely on.
            ListViewItem listViewItem = new ListViewItem(index.ToString());
            // Needed so that the per-subitem ForeColor set in DlgUpdateListeItem is drawn instead
            // of the row's style.
            listViewItem.UseItemStyleForSubItems = false;
            listViewItem.Tag = item;

            listViewItem.ForeColor = Color.Black;

            // Fills the subitems immediately, so the row is complete before it is buffered or
            // added.
            UpdateListeItem(listViewItem, item);

            return listViewItem;
        }

        /// <summary>
        /// wird  beim Timer-Update ausgelöst
        /// </summary>
        /// <param name="sender"></param>
        private void OnUpdateTimer(Object sender)
        {
            // Timer callbacks run on a pool thread. This re-enters itself on the control's thread
            // through Invoke and returns.
            if (listView.InvokeRequired)
            {
                TimerCallback timerCallBack = new TimerCallback(OnUpdateTimer);
                object[] args = new object[1];
                args[0] = sender;
                this.Invoke(timerCallBack, args);
                return;
            }


            // Flushes every buffered row in one AddRange under the same lock that DlgAddListItem
            // uses.
            lock (tempItems)
            {
                bool end = listView.IsEndShown();
                // The state object is the goToEnd value given when the timer was created, so a
                // burst scrolls according to its first buffered add.
                bool goToEnd = (bool)sender;
                lastUpdate = DateTime.Now;
                // Resetting lastUpdate here means the next add within the minimal update time is
                // buffered again.
                listView.Items.AddRange(tempItems.ToArray());

                if (goToEnd && listView.Items.Count != 0)
                    if (end)
                    {
                        listView.EnsureVisible(listView.Items.Count - 1);
                        // Erzwingen das Neuzeichnen der sichtbaren Bereiche
                        listView.Invalidate();
                    }

                // Auto-selects the row only when it is the list's single row, that is, the first
                // one added to an empty list.
                if(!blockGoAutoToTheFirstLine)
                    if (listView.Items.Count == 1)
                        listView.Items[0].Selected = true;

                tempItems.Clear();
            }

            // The one-shot timer is disposed and cleared, so the next buffered add creates a fresh
            // one.
            lock (timerLock)
            {
                if (null != timer)
                {
                    timer.Dispose();
                    timer = null;
                }
            }
        }

        public void DlgAddListItem(Element item, bool goToEnd)
        {
            try
            {
                // The row is built before the time check, so its number already counts rows still
                // waiting in tempItems.
                ListViewItem listViewItem = CreateItem(item);

                // Enough time since the last flush: add now. Otherwise buffer and let the timer
                // flush. With a zero span the elapsed time is always large enough.
                if (DateTime.Now - lastUpdate >= minUpdateTimeSpan)
                {
                    lock (tempItems)
                    {
                        lock (timerLock)
                        {
                            // A pending timer is cancelled because its rows are flushed right here
                            // together with the new one.
                            if (null != timer)
                            {
                                timer.Dispose();
                                timer = null;
                            }
                        }

                        bool end = listView.IsEndShown();

                        lastUpdate = DateTime.Now;

                        // The new row is appended after the buffered ones, so one AddRange keeps
                        // arrival order.
                        tempItems.Add(listViewItem);
                        // Example: 3 rows buffered plus this one gives a single AddRange of 4
                        // rows, which then empties the buffer.
                        listView.Items.AddRange(tempItems.ToArray()); 

                        if (goToEnd && listView.Items.Count != 0)
                            if (end)
                            {
                                listView.EnsureVisible(listView.Items.Count - 1);
                                // Erzwingen das Neuzeichnen der sichtbaren Bereiche
                                listView.Invalidate();
                            }

                        if (!blockGoAutoToTheFirstLine)
                            if (listView.Items.Count == 1)
                                listView.Items[0].Selected = true;

                        tempItems.Clear();
                    }
                }
                else
                {
                    // Only the first buffered add creates the timer; later adds join the same
                    // pending flush.
                    tempItems.Add(listViewItem);

                    lock (timerLock)
                    {
                        if (null == timer)
                        {
                            // Due time is the minimal update time plus 20 ms, and a period of -1
                            // fires once. Example: 200 ms gives a flush about 220 ms after the
                            // first buffered add.
                            timer
                                = new System.Threading.Timer(new TimerCallback(OnUpdateTimer),
                                    goToEnd, Math.Max(0L, (long)minUpdateTimeSpan.TotalMilliseconds) + 20,
                                    -1); // nur einmal
                        }
                    }
                }
            }
            catch { }
        }

        public void UpdateListeItem(ListViewItem listViewItem, Element item)
        {
            if (listView.InvokeRequired)
            {
                try
                {
                    listView.Invoke(new TypeDlgUpdateListeItem(DlgUpdateListeItem), listViewItem, item);
                }
                catch { }
            }
            else
                DlgUpdateListeItem(listViewItem, item);
        }

        public void DlgUpdateListeItem(ListViewItem listViewItem, Element item)
        {
            try
            {
                // Pads the row to one subitem per descriptor plus column 0. Example: 3 descriptors
                // need 4 subitems, so a new row with 1 gets 3 blank ones.
                if (listViewItem.SubItems.Count < dataItemList.list.Count + 1)
                {
                    for (int i = listViewItem.SubItems.Count; i <= dataItemList.list.Count; i++)
                    {
                        listViewItem.SubItems.Add("", Color.Red, listViewItem.BackColor, listViewItem.Font);
                    }
                }

                /* Einlesen der Anzeigezeichenkette für die Eigenschaft(en) (p) eines Bausteins,
                 */
                for (int column = 1; column <= dataItemList.list.Count; column++)
                {
                    // Column and descriptor are offset by one because column 0 is the row number.
                    DataItemDiscriptor discriptor = dataItemList.list[column - 1];

                    // lese die Gerätbeschreibung für die Spalte "column"
                    StringObject stringObject = item.GetDataItemStringObject(discriptor);

                    // Missing or empty text, and invalid values unless the descriptor has
                    // ShowInvalid, are shown as a red ".".
                    if (stringObject == null || stringObject.text == null || stringObject.text == "" ||
                        (stringObject.status == TypeStringObjcetState.Invalid && !discriptor.ShowInvalid))
                    {
                        listViewItem.SubItems[column].Text = ".";
                        listViewItem.SubItems[column].ForeColor = Color.Red;
                    }
                    else
                    {
                        // Resource-Texte ersetzen
                        if (discriptor.ContentLanguageSensitive)
                            listViewItem.SubItems[column].Text = Resource.GetString(stringObject.text);
                        else
                            listViewItem.SubItems[column].Text = stringObject.text;

                        // The value status chooses the text colour. A status with no case keeps
                        // the previous colour of that cell.
                        switch (stringObject.status)
                        {
                            case TypeStringObjcetState.Nothing:
                                listViewItem.SubItems[column].ForeColor = Color.Black;
                                break;

                            case TypeStringObjcetState.Invalid:
                                listViewItem.SubItems[column].ForeColor = Color.Red;
                                break;

                            case TypeStringObjcetState.Valid:
                                listViewItem.SubItems[column].ForeColor = Color.Green;
                                break;

                            case TypeStringObjcetState.Color_1:
                                listViewItem.SubItems[column].ForeColor = Color.DeepSkyBlue;
                                break;
                            case TypeStringObjcetState.Color_2:
                                listViewItem.SubItems[column].ForeColor = Color.Blue;
                                break;
                            case TypeStringObjcetState.Color_3:
                                listViewItem.SubItems[column].ForeColor = Color.MediumSeaGreen;
                                break;
                            case TypeStringObjcetState.Color_4:
                                listViewItem.SubItems[column].ForeColor = Color.DarkGreen;
                                break;
                            case TypeStringObjcetState.Color_5:
                                listViewItem.SubItems[column].ForeColor = Color.Brown;
                                break;
                            case TypeStringObjcetState.Color_6:
                                listViewItem.SubItems[column].ForeColor = Color.DarkGray;
                                break;
                            case TypeStringObjcetState.Color_7:
                                listViewItem.SubItems[column].ForeColor = Color.DarkMagenta;
                                break;
                            case TypeStringObjcetState.Color_8:
                                listViewItem.SubItems[column].ForeColor = Color.Orange;
                                break;
                            case TypeStringObjcetState.Color_9:
                                listViewItem.SubItems[column].ForeColor = Color.Red;
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any rendering error is logged and the remaining columns of this row are left as
                // they were.
                ProtocolCenter.Add( RaiseCategory.ERROR, Logging.ALL, e );
            }
        }

        private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                DataItemDiscriptor discriptor = null;

                // Column 0, the row number, and columns beyond the descriptors get no descriptor;
                // ListViewItemComparerUtil then receives null.
                if (e.Column <= dataItemList.Count && e.Column != 0)
                {
                    discriptor = dataItemList[e.Column - 1];
                }

                // Assigning a new comparer makes the ListView sort again by the clicked column.
                listView.ListViewItemSorter = new ListViewItemComparerUtil(e.Column,
                           discriptor);
            }
            catch { }
        }

        public virtual void DoChangeMessageEventHandler(ChangeMessage message)
        {
            // Dispatches on the message type; types without a case are ignored.
            switch (message.type)
            {
                case TypeMessage.ChangeValue:

                    if (message.element == null)
                        break;

                    #region Nachricht: Änderung einer Eigenschaft des Bausteins
                    // Re-renders each row for which IsThisOrChild returns true for the changed
                    // element, without rebuilding the list.
                    foreach (object item in listView.Items)
                    {
                        ListViewItem listViewItem = (ListViewItem)item;

                        Element checkNode = (Element)listViewItem.Tag;

                        if (checkNode != null)
                        {
                            if (checkNode.IsThisOrChild(message.element))
                            {
                                UpdateListeItem(listViewItem,
                                    (Element)listViewItem.Tag);
                            }
                        }
                    }
                    #endregion
                    break;

                case TypeMessage.AddElement:
                    // XML-name and source checks apply only while a name list exists; without one,
                    // every added element is shown.
                    if (userXmlNames != null)
                    {
                        if (!StringInXmlNamesList(message.element.XmlName))
                            return;
                        if (message.source != container)
                            return;
                    }

                    // Builds the header on the first addition if the list has no columns yet.
                    CheckHeader();

                    #region begrenze die Anzahl des Items in der EreignisListe - altme Items rausnehmen
                    // wenn der AnzeigeContainer ein Succ der DaliItemListe ist
                    if (container is DaliCommunication.DaliItemContainer)
                    {
                        int maxNumberItems
                            = (container as DaliCommunication.DaliItemContainer).MaxNumberItems;

                        // A maximum of 0 means no limit. With a limit of 100 the list holds up to
                        // 101 rows, because trimming happens before the add and only when the
                        // count is already greater.
                        if (maxNumberItems != 0)
                        {
                            if (listView.Items.Count > maxNumberItems)
                            {
                                listView.BeginUpdate();
                                listView.Items.RemoveAt(0);
                                listView.EndUpdate();
                                // Shifts numbering so the remaining rows keep counting on after
                                // the oldest row is dropped.
                                startIndex++;
                            }
                        }
                    }
                    #endregion

                    // true asks for a scroll to the new last row, which happens only if the end
                    // was visible.
                    AddListItem(message.element, true);
                    addedItemCount++;
                    break;

                case TypeMessage.RemoveElement:
                    #region Nachricht: Ein Kind wurde entfernt
                    // Removes the first row whose Tag is the removed element and then stops the
                    // loop.
                    foreach (object item in listView.Items)
                    {
                        ListViewItem listViewItem = (ListViewItem)item;

                        try
                        {
                            Element el = (Element)listViewItem.Tag;

                            if (el == message.element)
                            {
                                listView.BeginUpdate();
                                listView.Items.Remove(listViewItem);
                                listView.Invalidate();
                                listView.EndUpdate();
                                break;
                            }
                        }
                        catch { }
                    }
                    #endregion
                    break;

                case TypeMessage.ClearContainer:
                    // Only a clear of the bound element itself empties the list; buffered rows in
                    // tempItems are not touched here.
                    if (message.element == container)
                    {
                        listView.Items.Clear();
                    }
                    break;

                case TypeMessage.ChangeOrder:
                    // A reorder of the bound element rebuilds all rows in its new order.
                    if (message.element == container)
                    {
                        UpdateList();
                    }
                    break;
            }
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Element element = null;

                // Nothing is tracked while no one listens, so lastSelectedElement is updated only
                // while OnSelectionChange has subscribers.
                if (OnSelectionChange != null)
                {
                    if (listView.Items.Count != 0)
                    {
                        if (listView.SelectedIndices.Count != 0)
                        {
                            int nr = listView.SelectedIndices[0];

                            element = (Element)listView.Items[nr].Tag;

                            // Repeated selection of the same element, for example after a rebuild,
                            // does not raise the event again.
                            if (lastSelectedElement != element)
                            {
                                OnSelectionChange(element);
                                lastSelectedElement = element;
                            }
                        }
                    }
                    else
                        if (listView.Items.Count == 0)
                        {
                            // An emptied list reports null once. Rows that simply lose their
                            // selection report nothing.
                            if (lastSelectedElement != null)
                            {
                                OnSelectionChange(null);
                                lastSelectedElement = null;
                            }
                        }
                }
            }
            catch { }
        }

        /// <summary>
        /// Same lookup as the SelectElement getter: the first selected row's element, or null.
        /// </summary>
        private Element GetSelectElement()
        {
            if (listView.Items.Count == 0)
                return null;

            if (listView.SelectedIndices.Count == 0)
                return null;

            int nr = listView.SelectedIndices[0];
            return (Element)listView.Items[nr].Tag;
        }

        private void menuItem_Clear_Click(object sender, EventArgs e)
        {
            // Destroying the bound element's content is expected to arrive back as messages that
            // update the rows.
            if (container != null)
                container.DestroyContainer();
        }

        private void menuItem_Column_Click(object sender, EventArgs e)
        {
            if (container != null)
            {
                // Candidates are filled into a fresh list, so the current descriptors change only
                // if OpenDialog reports acceptance.
                DataItemDiscriptorList newList = new DataItemDiscriptorList();

                container.FillDataItemDiscriptorList(newList, false, 3, 2);

                // On true the header and every row are rebuilt to match the new descriptors.
                if (dataItemList.OpenDialog(newList))
                {
                    UpdateColumnsHeader();
                    UpdateList();
                }
            }
        }

        private void menuItem_Export_Click(object sender, EventArgs e)
        {
            // An empty name leaves the save dialog without a proposed file name.
            ExportContent("");
        }

        public bool ExportContent(string fileName)
        {
            bool ret = false;
            // Returns false if the user cancels the dialog, and true after the file has been
            // written.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel (*.csv)|*.csv";
            saveFileDialog.FileName = fileName;
            saveFileDialog.FilterIndex = 1;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The writer opens the chosen path before the dialog is disposed, so the name is
                // read while the dialog is still alive.
                TextWriter tw = new StreamWriter(saveFileDialog.FileName);
                saveFileDialog.Dispose();

                // Semicolon-separated with a trailing ';' per field. Column 0 is written even when
                // hidden with width 0.
                foreach (ColumnHeader colHeader in listView.Columns)
                {
                    tw.Write(colHeader.Text + ";");
                }
                tw.WriteLine();

                foreach (ListViewItem item in listView.Items)
                {
                    // Writes every subitem of the row in column order, including the row number in
                    // subitem 0.
                    foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
                    {
                        tw.Write(subItem.Text + ";");
                    }
                    tw.WriteLine();
                }

                tw.Close();

                // Set only on the OK path, so a cancelled dialog returns false.
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Löscht das gerade in der Liste selektierte element aus der Liste.
        /// </summary>
        /// <returns>FALSE: Es wurde kein Item selektiert.</returns>
        public bool DeleteSelectItem()
        {
            if (container != null)
            {
                // The selection is resolved before deleting, because the row may disappear once
                // the element is deleted.
                Element selectedElement = SelectElement;

                if (selectedElement != null)
                {
                    // container.Delete is expected to return the index to select next, or -1 on
                    // failure. The new row is selected by list index, and the bound is checked
                    // against the list's item count.
                    int newselect = container.Delete(selectedElement);

                    // Zeile am gleichen ListView Index selektieren.
                    if (newselect != -1)
                        if (newselect < listView.Items.Count)
                            listView.Items[newselect].Selected = true;

                    // Success depends only on Delete not returning -1, even when the returned
                    // index lies beyond the rows and nothing is selected.
                    if (newselect != -1)
                        return true;
                }
            }
            return false;
        }

        private void listView_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The event fires only when a row is selected, and exceptions from subscribers are
                // swallowed.
                Element element = SelectElement;
                if (element != null)
                {
                    if (OnDoubleClickSelectionChange != null)
                        OnDoubleClickSelectionChange(element);
                }
            }
            catch { }
        }

        private void treeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Arms a possible drag only for a left press on a row whose Tag is an Element; every
            // other press clears the pending drag.
            if (dragEnabled && e.Button == MouseButtons.Left)
            {
                ListViewItem hit = listView.GetItemAt(e.X, e.Y);

                if (hit != null)
                {
                    elementUnderMouseToDrag = hit.Tag as Element;

                    if (elementUnderMouseToDrag != null)
                    {
                        Size dragSize = SystemInformation.DragSize;
                        // Centres the drag box on the press point. Example: drag size 4x4 pressed
                        // at (100, 50) gives a box at (98, 48) of 4x4.
                        dragBoxFromMouseDown = new Rectangle(new Point(e.X - dragSize.Width / 2,
                                                                    e.Y - dragSize.Height / 2), dragSize);
                        return;
                    }
                }
            }

            // Reached for a disabled drag, a non-left button, empty space or a row without an
            // Element.
            dragBoxFromMouseDown = Rectangle.Empty;
        }

        private void treeView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Releasing the button cancels a drag that was armed but not started.
            dragBoxFromMouseDown = Rectangle.Empty;
        }

        private void treeView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (dragEnabled && e.Button == MouseButtons.Left)
                if (dragBoxFromMouseDown != Rectangle.Empty && !dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    // Recorded when the drag starts, but not read by the code shown here.
                    screenOffset = SystemInformation.WorkingArea.Location;

                    if (elementUnderMouseToDrag != null)
                    {
                        // A subscriber may replace the element to drag or return null, which
                        // cancels the drag.
                        if (OnDragGetElementEventHandler != null)
                            elementUnderMouseToDrag = OnDragGetElementEventHandler(elementUnderMouseToDrag);

                        if (elementUnderMouseToDrag != null)
                        {
                            DragElemenCarrier dec = null;

                            dec = new DragElemenCarrier(elementUnderMouseToDrag, this);

                            if (dec != null)
                            {
                                // The carrier holds the element and this control; DoDragDrop
                                // blocks until the drop ends, and its result is not used.
                                DragDropEffects dragEffect = listView.DoDragDrop(dec, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link | DragDropEffects.Scroll);
                            }
                        }
                    }
                }
        }
        #endregion

        #region Vom Komponenten-Designer generierter Code
        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // A new delegate built from the same instance and method compares equal, so this
            // removes the subscription made in the constructor.
            if (disposing)
                Options.optionData.changeMessageListener.OnChangeMessage -= new ChangeMessageEventHandler(OptionsChanged);

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem_Clear = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Column = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Export = new System.Windows.Forms.ToolStripMenuItem();
            this.listView = new ListViewControl();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu
            // 
            this.contextMenu.BackColor = System.Drawing.Color.Transparent;
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Clear,
            this.menuItem_Column,
            this.menuItem_Export});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(121, 70);
            // 
            // menuItem_Clear
            // 
            this.menuItem_Clear.Name = "menuItem_Clear";
            this.menuItem_Clear.Size = new System.Drawing.Size(120, 22);
            this.menuItem_Clear.Text = "&Clear";
            this.menuItem_Clear.Click += new System.EventHandler(this.menuItem_Clear_Click);
            // 
            // menuItem_Column
            // 
            this.menuItem_Column.Name = "menuItem_Column";
            this.menuItem_Column.Size = new System.Drawing.Size(120, 22);
            this.menuItem_Column.Text = "&Column";
            this.menuItem_Column.Click += new System.EventHandler(this.menuItem_Column_Click);
            // 
            // menuItem_Export
            // 
            this.menuItem_Export.Name = "menuItem_Export";
            this.menuItem_Export.Size = new System.Drawing.Size(120, 22);
            this.menuItem_Export.Text = "&Export";
            this.menuItem_Export.Click += new System.EventHandler(this.menuItem_Export_Click);
            // 
            // listView
            // 
            this.listView.BackColor = System.Drawing.Color.WhiteSmoke;
            this.listView.ContextMenuStrip = this.contextMenu;
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.listView.FullRowSelect = true;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(550, 413);
            this.listView.TabIndex = 1;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
            this.listView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseUp);
            this.listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);
            this.listView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseMove);
            this.listView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
            // 
            // BaseListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.listView);
            this.Name = "BaseListControl";
            this.Size = new System.Drawing.Size(550, 413);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
