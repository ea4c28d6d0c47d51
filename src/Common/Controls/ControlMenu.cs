/*
 * Keeps a tree of menu entries and builds it on demand into a ContextMenuStrip, into buttons and
 * drop-downs on a caller's ToolStrip, or both, according to each entry's Destination flags.
 * Callers add entries with AddMenuEntry, then call CreateContextMenu or UseToolBar and
 * FillToolBar; each build reads the list as it stands at that moment, so later additions appear
 * only after another build. Every built item carries its ControlMenuEntry in Tag, and the shared
 * ClickHandler reads it back, asks the entry's confirmation question if there is one, and calls
 * the entry's handler with its user data. Icons are loaded once per name into a cache that toolbar
 * buttons draw from.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

#endregion

namespace Common.Controls
{
  /// <summary>
  /// Every build and dispatch step sits in an empty catch, so an exception ends that step without
  /// any report and leaves whatever was built up to that point.
  /// </summary>
  public class ControlMenu
  {
    #region <<<<< Delegate >>>>>
    /// <summary>
    /// Receives the entry, its user data (the entry's tag) and the item or control that raised the
    /// event.
    /// </summary>
    public delegate void ControlMenuEventHandler(ControlMenuEntry parControlMenuEntry, object parData, object parSender);
    /// <summary>
    /// Lets the caller adjust an item right after it is built; the control argument is the hosted
    /// CheckBox for toolbar check boxes and null in every other case.
    /// </summary>
    public delegate void ControlMenuInitHandler(ControlMenuEntry parControlMenuEntry, object parData, ToolStripItem parToolStripItem, Control parControl);
    #endregion

    #region <<<<< Variables >>>>>
    /// <summary>
    /// Top-level entries in insertion order; children live in each entry's subList.
    /// </summary>
    private List<ControlMenuEntry> menuList = new List<ControlMenuEntry>();
    private ContextMenuStrip menuContext = null;
    /// <summary>
    /// Icon cache keyed by icon name, filled by AddMenuEntry and read by leaf toolbar buttons; a
    /// name whose load failed is not stored, so a later add with the same name tries to load it
    /// again.
    /// </summary>
    private Dictionary<string, Image> imageList = new Dictionary<string, Image>();
    private string title = string.Empty;
    /// <summary>
    /// Title label, created once and placed again by every FillToolBar call.
    /// </summary>
    private ToolStripLabel tsl = null;
    private ToolStrip toolStrip = null;
    /// <summary>
    /// Items placed on the toolbar by the last fill, kept so that hosted controls can be disposed
    /// on the next fill.
    /// </summary>
    private List<ToolStripItem> itemLstToolStrip = new List<ToolStripItem>();
    /// <summary>
    /// Top-level items of the last built context menu.
    /// </summary>
    private List<ToolStripItem> itemLstContextMenue = new List<ToolStripItem>();
    /// <summary>
    /// Alignment for toolbar buttons; it also decides the order in which FillToolBar adds the
    /// entries.
    /// </summary>
    private ToolStripItemAlignment toolBarButtonsLeft = ToolStripItemAlignment.Left;
    private ToolStripItemAlignment toolBarTitle = ToolStripItemAlignment.Left;
    #endregion

    #region <<<<< -------- >>>>>
    /// <summary>
    /// Sets up the title label's font and colour; the label gets its text later from Title or
    /// FillToolBar.
    /// </summary>
    public ControlMenu()
    {
      try
      {
        this.tsl = new ToolStripLabel();
        this.tsl.Font = new Font("Trebuchet MS", 12.75F, FontStyle.Bold);
        this.tsl.ForeColor = Color.FromArgb(22,65,139);
      }
      catch
      {
      }
    }
    #endregion

    #region <<<<< Methoden >>>>>

    /// <summary>
    /// Empties only the entry tree and icon cache; items already on the toolbar or in the context
    /// menu stay until FillToolBar or CreateContextMenu runs again.
    /// </summary>
    public void Clear()
    {
      this.menuList.Clear();
      this.imageList.Clear();
    }
    /// <summary>
    /// The short overloads all funnel into the full overload with defaults: no parent, empty
    /// question, Destination.All, enabled, Button and no init handler.
    /// </summary>
    public ControlMenuEntry AddMenuEntry(string parIconName, string parTxt, string parTooltip, ControlMenuEventHandler parEventhandler, object parUserData)
    {
      return AddMenuEntry(null, parIconName, parTxt, parTooltip, "", ControlMenuEntry.Destination.All, ControlMenuEntry.displayType.enabled, ControlMenuEntry.controlType.Button, parEventhandler, null, parUserData);
    }
    public ControlMenuEntry AddMenuEntry(string parIconName, string parTxt, string parTooltip, ControlMenuEntry.Destination parDestination, ControlMenuEventHandler parEventhandler, object parUserData)
    {
      return AddMenuEntry(null, parIconName, parTxt, parTooltip, "", parDestination, ControlMenuEntry.displayType.enabled, ControlMenuEntry.controlType.Button, parEventhandler, null, parUserData);
    }
    public ControlMenuEntry AddMenuEntry(string parIconName, string parTxt, string parTooltip, ControlMenuEntry.Destination parDestination, ControlMenuEntry.displayType parDisplayType, ControlMenuEventHandler parEventhandler, object parUserData)
    {
      return AddMenuEntry(null, parIconName, parTxt, parTooltip, "", parDestination, parDisplayType, ControlMenuEntry.controlType.Button, parEventhandler, null, parUserData);
    }
    public ControlMenuEntry AddMenuEntry(string parIconName, string parTxt, string parTooltip, ControlMenuEntry.displayType parDisplay, ControlMenuEventHandler parEventhandler, object parUserData)
    {
      return AddMenuEntry(null, parIconName, parTxt, parTooltip, "", ControlMenuEntry.Destination.All, parDisplay, ControlMenuEntry.controlType.Button, parEventhandler, null, parUserData);
    }
    public ControlMenuEntry AddMenuEntry(string parIconName, string parTxt, string parTooltip, string parQuestion, ControlMenuEventHandler parEventhandler, object parUserData)
    {
      return AddMenuEntry(null, parIconName, parTxt, parTooltip, parQuestion, ControlMenuEntry.Destination.All, ControlMenuEntry.displayType.enabled, ControlMenuEntry.controlType.Button, parEventhandler, null, parUserData);
    }
    public ControlMenuEntry AddMenuEntry(string parIconName, string parTxt, string parTooltip, string parQuestion, ControlMenuEntry.displayType parDisplay, ControlMenuEventHandler parEventhandler, object parUserData)
    {
      return AddMenuEntry(null, parIconName, parTxt, parTooltip, parQuestion, ControlMenuEntry.Destination.All, parDisplay, ControlMenuEntry.controlType.Button, parEventhandler, null, parUserData);
    }
    public ControlMenuEntry AddMenuEntry(string parIconName, string parTxt, string parTooltip, string parQuestion, ControlMenuEntry.Destination parDestination, ControlMenuEventHandler parEventhandler, object parUserData)
    {
      return AddMenuEntry(null, parIconName, parTxt, parTooltip, parQuestion, parDestination, ControlMenuEntry.displayType.enabled, ControlMenuEntry.controlType.Button, parEventhandler, null, parUserData);
    }
    public ControlMenuEntry AddMenuEntry(string parIconName, string parTxt, string parTooltip, string parQuestion, ControlMenuEntry.Destination parDestination, ControlMenuEntry.displayType parDisplay, ControlMenuEventHandler parEventhandler, object parUserData)
    {
      return AddMenuEntry(null, parIconName, parTxt, parTooltip, parQuestion, parDestination, parDisplay, ControlMenuEntry.controlType.Button, parEventhandler, null, parUserData);
    }
    public ControlMenuEntry AddMenuEntry(ControlMenuEntry parParentMenu, string parIconName, string parTxt, string parTooltip, ControlMenuEventHandler parEventhandler, object parUserData)
    {
      return AddMenuEntry(parParentMenu, parIconName, parTxt, parTooltip, "", ControlMenuEntry.Destination.All, ControlMenuEntry.displayType.enabled, ControlMenuEntry.controlType.Button, parEventhandler, null, parUserData);
    }
    public ControlMenuEntry AddMenuEntry(ControlMenuEntry parParentMenu, string parIconName, string parTxt, string parTooltip, string parQuestion, ControlMenuEntry.Destination parDestination, ControlMenuEntry.displayType parDisplayType, ControlMenuEventHandler parEventhandler, object parUserData)
    {
      return AddMenuEntry(parParentMenu, parIconName, parTxt, parTooltip, parQuestion, parDestination, parDisplayType, ControlMenuEntry.controlType.Button, parEventhandler, null, parUserData);
    }
    /// <summary>
    /// Creates the entry, hangs it under parParentMenu or at the top level, and caches its icon the
    /// first time the name is seen. Returns null if the constructor throws, since the catch
    /// swallows it.
    /// </summary>
    public ControlMenuEntry AddMenuEntry(ControlMenuEntry parParentMenu, string parIconName, string parTxt, string parTooltip, string parQuestion, ControlMenuEntry.Destination parDestination, ControlMenuEntry.displayType parDisplayType, ControlMenuEntry.controlType parControlType, ControlMenuEventHandler parEventHandler, ControlMenuInitHandler parInitHandler, object parUserData)
    {
      ControlMenuEntry vRetValue = null;

      try
      {
        vRetValue = new ControlMenuEntry(parIconName, parTxt, parTooltip, parQuestion, parDestination, parDisplayType, parControlType, parEventHandler, parInitHandler, parUserData);
        if (vRetValue != null)
        {
          if (parParentMenu == null)
          {
            this.menuList.Add(vRetValue);
          }
          else
          {
            // A child is built only when its parent is: as a drop-down item of the parent's
            // context menu item or toolbar drop-down button.
            parParentMenu.subList.Add(vRetValue);
          }

          if (parIconName!=null && parIconName.Length>0)
          {
            if (this.imageList.ContainsKey(parIconName) == false)
            {
              Image image = null;

              try
              {
                image = Resource.GetBitmap(parIconName, "LibrarySyrovio");
              }
              catch
              {
              }

              if (image != null)
              {
                this.imageList.Add(parIconName, image);
              }
            }
          }
        }
      }
      catch
      {
      }

      return vRetValue;
    }
    /// <summary>
    /// Adds a greyed-out top-level Button entry with no handler and no question, so it is shown but
    /// never responds.
    /// </summary>
    public ControlMenuEntry AddMenuEntryDisabled(string parIconName, string parTxt, ControlMenuEntry.Destination parDestination)
    {
      return AddMenuEntry(null, parIconName, parTxt, "", "", parDestination, ControlMenuEntry.displayType.disabled, ControlMenuEntry.controlType.Button, null, null, null);
    }

    #region <<<<< ContextMenu >>>>>
    /// <summary>
    /// Builds a new ContextMenuStrip from the top-level entries on every call, replacing the
    /// previous strip. An entry is taken when All or ContextMenu is set: ToolBar (4) alone gives 4
    /// &amp; 1 = 0 and 4 &amp; 2 = 0, so it is skipped. Only Button entries are built; a CheckBox
    /// entry and all its children are left out.
    /// </summary>
    public void CreateContextMenu()
    {
      try
      {
        ToolStripMenuItem menuItem = null;
        this.menuContext = new ContextMenuStrip();
        this.itemLstContextMenue.Clear();

        foreach (ControlMenuEntry ce in this.menuList)
        {
          if ((ce.destination & ControlMenuEntry.Destination.All) == ControlMenuEntry.Destination.All || (ce.destination & ControlMenuEntry.Destination.ContextMenu) == ControlMenuEntry.Destination.ContextMenu)
          {
            if (ce.ctrlType == ControlMenuEntry.controlType.Button)
            {
              menuItem = new ToolStripMenuItem();
              menuItem.Text = ce.txt;
              menuItem.ToolTipText = ce.tooltip;
              menuItem.Tag = ce;
              if (ce.eventHandler != null)
              {
                // The click is wired only when there is a handler, so an entry without one is
                // shown but does nothing when clicked.
                menuItem.Click +=new EventHandler(ClickHandler);
              }
              menuItem.Enabled = (ce.display == ControlMenuEntry.displayType.enabled);
              this.itemLstContextMenue.Add(menuItem);
              // The init handler runs once the item is in the list but before its children are
              // added.
              ce.CallInitHandler(menuItem, null);

              AddContextMenuSubEntry(menuItem, ce.subList);
            }
          }
        }

        this.menuContext.Items.AddRange(this.itemLstContextMenue.ToArray());
      }
      catch 
      {
      }
    }
    /// <summary>
    /// Returns null when there are no entries; otherwise the strip from the last CreateContextMenu,
    /// which is still null if that was never called.
    /// </summary>
    public ContextMenuStrip GetContextMenu()
    {
      ContextMenuStrip vRetvalue = null;

      try
      {
        if (HasMenu() == true)
          return this.menuContext;
      }
      catch
      { 
      }

      return vRetvalue;
    }
    /// <summary>
    /// Mirrors the entry tree recursively under the parent's drop-down, with the same destination
    /// and Button filter as the top level.
    /// </summary>
    private void AddContextMenuSubEntry(ToolStripMenuItem parParent, List<ControlMenuEntry> parList)
    {
      try
      {
        ToolStripMenuItem menuItem = null;

        if (parParent != null && parList != null)
        {
          foreach (ControlMenuEntry ce in parList)
          {
            if ((ce.destination & ControlMenuEntry.Destination.All) == ControlMenuEntry.Destination.All || (ce.destination & ControlMenuEntry.Destination.ContextMenu) == ControlMenuEntry.Destination.ContextMenu)
            {
              if (ce.ctrlType == ControlMenuEntry.controlType.Button)
              {
                menuItem = new ToolStripMenuItem();
                menuItem.Text = ce.txt;
                menuItem.ToolTipText = ce.tooltip;
                menuItem.Tag = ce;
                if (ce.eventHandler != null)
                {
                  menuItem.Click += new EventHandler(ClickHandler);
                }
                menuItem.Enabled = (ce.display == ControlMenuEntry.displayType.enabled);
                parParent.DropDownItems.Add(menuItem);
                ce.CallInitHandler(menuItem, null);

                AddContextMenuSubEntry(menuItem, ce.subList);
              }
            }
          }
        }
      }
      catch
      {
      }
    }
    #endregion

    #region <<<<< ToolBar >>>>>
    /// <summary>
    /// Default layout: buttons on the right, title on the left.
    /// </summary>
    public void UseToolBar(ToolStrip parToolStrip)
    {
      UseToolBar(parToolStrip, ToolStripItemAlignment.Right, ToolStripItemAlignment.Left);
    }
    /// <summary>
    /// Setting it updates the label at once, so the title changes on the toolbar without a refill.
    /// </summary>
    public string Title
    {
      get
      {
        return this.title;
      }

      set
      {
        this.title = value;
        this.tsl.Text = this.title;
      }
    }
    /// <summary>
    /// Stores the strip and alignments, installs the gradient renderer and fills the strip at once;
    /// FillToolBar must be called again after the entries change.
    /// </summary>
    public void UseToolBar(ToolStrip parToolStrip, ToolStripItemAlignment parToolBarButtonsLeft, ToolStripItemAlignment parToolBarTitle)
    {
      this.toolStrip = parToolStrip;
      this.toolBarButtonsLeft = parToolBarButtonsLeft;
      this.toolBarTitle = parToolBarTitle;

      if (this.toolStrip != null)
      {
        this.toolStrip.Renderer = new CustomToolStripRenderer();
      }

      FillToolBar();
    }
    /// <summary>
    /// Rebuilds the strip from scratch: removes all items, puts the title label first, then one
    /// item for each top-level toolbar entry.
    /// </summary>
    public void FillToolBar()
    {
      try
      {
        if (this.toolStrip != null)
        {
          this.toolStrip.Items.Clear();
          // Mono's ToolStripControlHost disposes its control from the finalizer, which fails at exit, so the
          // removed hosts are disposed here
          foreach (ToolStripItem item in this.itemLstToolStrip)
          {
            if (item is ToolStripControlHost)
            {
              item.Dispose();
            }
          }
          this.itemLstToolStrip.Clear();
          this.tsl.Alignment = this.toolBarTitle;
          this.tsl.Text = this.title;
          this.itemLstToolStrip.Add(this.tsl);

          if (this.menuList.Count > 0)
          {
            // Right-aligned items are laid out from the right edge in collection order, so the
            // first one added ends up rightmost; walking the list backwards keeps list order from
            // left to right. With A, B, C right-aligned, adding C, B, A shows A B C.
            if (this.toolBarButtonsLeft == ToolStripItemAlignment.Left)
            {
              for (int i = 0; i < this.menuList.Count; i++)
              {
                FillToolBarEntry(this.menuList[i]);
              }
            }
            else
            {
              for (int i = this.menuList.Count - 1; i >= 0; i--)
              {
                FillToolBarEntry(this.menuList[i]);
              }
            }
          }

          this.toolStrip.Items.AddRange(this.itemLstToolStrip.ToArray());
          // Mono places a right-aligned item by the width it had before the layout sized it, which pushes
          // items added here past the strip's right edge: laid out again once sized, they fit
          this.toolStrip.PerformLayout();
          this.toolStrip.PerformLayout();
        }
      }
      catch
      {
      }
    }
    /// <summary>
    /// Only appends the item for one entry to the list that FillToolBar then adds to the strip; the
    /// strip itself is not touched here. An entry without children becomes a ToolStripButton or a
    /// hosted CheckBox, and one with children becomes a drop-down button.
    /// </summary>
    public void FillToolBarEntry(ControlMenuEntry parControlMenueEntry)
    {
      try
      {
        if (this.toolStrip != null && parControlMenueEntry != null)
        {
          if ((parControlMenueEntry.destination & ControlMenuEntry.Destination.All) == ControlMenuEntry.Destination.All || (parControlMenueEntry.destination & ControlMenuEntry.Destination.ToolBar) == ControlMenuEntry.Destination.ToolBar)
          {
            if (parControlMenueEntry.subList.Count == 0)
            {
              ToolStripButton tsb = new ToolStripButton();

              try
              {
                // Leaf buttons take their image only from the icon cache, so an icon that failed
                // to load leaves the button without an image.
                if (parControlMenueEntry.iconName!=null && parControlMenueEntry.iconName.Length > 0)
                {
                  if (this.imageList.ContainsKey(parControlMenueEntry.iconName))
                  {
                    tsb.Image = this.imageList[parControlMenueEntry.iconName];
                  }
                }
              }
              catch
              { 
              }

              switch (parControlMenueEntry.ctrlType)
              {
                case ControlMenuEntry.controlType.Button:
                  // No Text is set here, so the button shows only its image, with the tooltip on
                  // hover.
                  tsb.Alignment = this.toolBarButtonsLeft;
                  tsb.ToolTipText = parControlMenueEntry.tooltip;
                  tsb.Tag = parControlMenueEntry;
                  tsb.Enabled = (parControlMenueEntry.display == ControlMenuEntry.displayType.enabled);

                  if (parControlMenueEntry.eventHandler != null)
                  {
                    tsb.Click += new EventHandler(ClickHandler);
                  }
                  this.itemLstToolStrip.Add(tsb);
                  parControlMenueEntry.CallInitHandler(tsb, null);
                  break;
                case ControlMenuEntry.controlType.CheckBox:

                  // Both the CheckBox and its ToolStripControlHost carry the entry in Tag;
                  // ClickHandler finds it through the CheckBox, which is the sender.
                  CheckBox cb = new CheckBox();
                  cb.BackColor = Color.Transparent;
                  cb.Text = parControlMenueEntry.txt;
                  cb.Text += "    ";
                  cb.Tag = parControlMenueEntry;
                  cb.Enabled = (parControlMenueEntry.display == ControlMenuEntry.displayType.enabled);

                  if (parControlMenueEntry.eventHandler != null)
                  {
                    // Every check-state change goes through ClickHandler, not only a click; the
                    // box has already changed when the question is asked, and No only skips the
                    // handler.
                    cb.CheckStateChanged += new EventHandler(ClickHandler);
                  }

                  ToolStripControlHost tsch = new ToolStripControlHost(cb);
                  tsch.Alignment = this.toolBarButtonsLeft;
                  tsch.ToolTipText = parControlMenueEntry.tooltip;
                  tsch.Tag = parControlMenueEntry;
                  tsch.Dock = DockStyle.Fill;
                  tsch.Enabled = (parControlMenueEntry.display == ControlMenuEntry.displayType.enabled);


                  this.itemLstToolStrip.Add(tsch);
                  // The init handler gets the CheckBox as well as its host, the only case where
                  // its control argument is not null.
                  parControlMenueEntry.CallInitHandler(tsch, cb);
                  break;
              }
            }
            else
            {
              // Drop-down buttons load their icon straight from resources instead of the cache.
              ToolStripDropDownButton tsb = new ToolStripDropDownButton();

              if (parControlMenueEntry.iconName!=null && parControlMenueEntry.iconName.Length > 0)
              {
                try
                {
                  tsb.Image = Resource.GetBitmap(parControlMenueEntry.iconName, "LibrarySyrovio");
                }
                catch
                {
                }
              }

              switch (parControlMenueEntry.ctrlType)
              {
                case ControlMenuEntry.controlType.Button:
                  tsb.ToolTipText = parControlMenueEntry.tooltip;
                  tsb.Tag = parControlMenueEntry;
                  tsb.Alignment = this.toolBarButtonsLeft;
                  tsb.Enabled = (parControlMenueEntry.display == ControlMenuEntry.displayType.enabled);

                  if (parControlMenueEntry.eventHandler != null)
                  {
                    tsb.Click += new EventHandler(ClickHandler);
                  }
                  this.itemLstToolStrip.Add(tsb);
                  // Children are added once the button is in the list; for a drop-down the init
                  // handler runs once, after its children are built.
                  AddToolbarSubEntry(tsb, parControlMenueEntry.subList);
                  break;
              }
              parControlMenueEntry.CallInitHandler(tsb, null);
            }
          }
        }
      }
      catch
      {
      }
    }
    /// <summary>
    /// Builds drop-down items recursively with the toolbar destination filter; it ignores ctrlType
    /// and never calls the init handler, so every sub-entry becomes a plain menu item.
    /// </summary>
    private void AddToolbarSubEntry(ToolStripDropDownItem parParent, List<ControlMenuEntry> parList)
    {
      try
      {
        ToolStripMenuItem menuItem = null;

        if (parParent != null && parList != null)
        {
          foreach (ControlMenuEntry ce in parList)
          {
            if ((ce.destination & ControlMenuEntry.Destination.All) == ControlMenuEntry.Destination.All || (ce.destination & ControlMenuEntry.Destination.ToolBar) == ControlMenuEntry.Destination.ToolBar)
            {
              menuItem = new ToolStripMenuItem();
              menuItem.Text = ce.txt;
              menuItem.ToolTipText = ce.tooltip;
              menuItem.Tag = ce;
              if (ce.eventHandler != null)
              {
                menuItem.Click += new EventHandler(ClickHandler);
              }
              menuItem.Enabled = (ce.display == ControlMenuEntry.displayType.enabled);
              parParent.DropDownItems.Add(menuItem);
              AddToolbarSubEntry(menuItem, ce.subList);
            }
          }
        }
      }
      catch
      {
      }
    }
    #endregion

    /// <summary>
    /// Shared by every built item and hosted CheckBox. It finds the entry through the Tag of the
    /// ToolStripItem or Control that raised the event, asks the question with a Yes/No box when it
    /// is not empty, and on Yes, or with no question, calls the handler with the entry, its user
    /// data and the sender.
    /// </summary>
    private void ClickHandler(object sender, EventArgs e)
    {
      try
      {
        bool execute = true;
        ControlMenuEntry ce = null;

        ToolStripItem tsi = sender as ToolStripItem;
        if (tsi != null)
        {
          ce = tsi.Tag as ControlMenuEntry;
        }
        Control cnt = sender as Control;
        if(cnt != null)
        {
          ce = cnt.Tag as ControlMenuEntry;
        }
         
        if (ce != null)
        {
          if (ce != null && ce.eventHandler != null)
          {
            // question is never null for entries made by either constructor, since the field
            // starts empty and the full constructor turns null into an empty string.
            if (ce.question.Length > 0)
            {
              execute = (MessageBoxOnTop.Show(ce.question, Resource.GetString("IDS_Confirmation"), MessageBoxButtons.YesNo) == DialogResult.Yes);
            }

            if (execute == true)
            {
              ce.eventHandler(ce, ce.tag, sender);
            }
          }
        }
      }
      catch
      {
      }
    }
    /// <summary>
    /// Does the same dispatch as ClickHandler, but only for senders that are ToolStripItems.
    /// </summary>
    private void CheckChangedHandler(object sender, EventArgs e)
    {
      try
      {
        bool execute = true;

        ToolStripItem tsi = sender as ToolStripItem;
        if (tsi != null)
        {
          ControlMenuEntry ce = tsi.Tag as ControlMenuEntry;

          if (ce != null && ce.eventHandler != null)
          {
            if (ce.question.Length > 0)
            {
              execute = (MessageBoxOnTop.Show(ce.question, Resource.GetString("IDS_Confirmation"), MessageBoxButtons.YesNo) == DialogResult.Yes);
            }

            if (execute == true)
            {
              ce.eventHandler(ce, ce.tag, sender);
            }
          }
        }
      }
      catch
      {
      }
    }
    #endregion

    #region <<<<< Properties >>>>>
    /// <summary>
    /// Counts only top-level entries, whatever their destinations, so it is true even when every
    /// entry targets only the toolbar and the context menu has no items.
    /// </summary>
    public bool HasMenu()
    {
      return (this.menuList.Count > 0);
    }
    #endregion
  }

  /// <summary>
  /// Gives the strip a gradient background, black item text, a gradient behind hovered or pressed
  /// buttons and a white background for idle menu items; every other part is drawn by the
  /// ToolStripRenderer defaults.
  /// </summary>
  internal class CustomToolStripRenderer : ToolStripRenderer
  {
    //For toolStrip background
    protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
    {
      Rectangle rcBounds = e.AffectedBounds;
      Color color1 = Color.FromArgb(223, 237, 255);
      Color color2 = Color.FromArgb(175, 216, 255);

      // An angle of 90 runs the gradient from the top to the bottom of the affected area.
      System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rcBounds, color1, color2, 90);
      e.Graphics.FillRectangle(brush, rcBounds);
    }
    protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
    {
      e.TextColor = Color.Black;
      base.OnRenderItemText(e);
    }

    protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
    {
      if (e.Item.Pressed || e.Item.Selected)
      {
        Color color1 = Color.DarkGray;
        Color color2 = Color.LightSteelBlue;
        System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(e.Item.Bounds, color1, color2, 90);
        e.Graphics.FillRectangle(brush,
           0,
           0,
           e.Item.Width,
           e.Item.Height);
      }
      else
      {
        base.OnRenderButtonBackground (e);
      }
    }
    protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
    {
      if (e.Item.Pressed || e.Item.Selected)
      {
        base.OnRenderMenuItemBackground(e);
      }
      else
      {
        Color color1 = Color.White;
        Color color2 = Color.White;
        System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(e.Item.Bounds, color1, color2, 90);
        e.Graphics.FillRectangle(brush,
           0,
           0,
           e.Item.Width,
           e.Item.Height);
      }
    }
  }

  /// <summary>
  /// One node of the menu tree: display data, routing flags, handlers, user data and children.
  /// ControlMenu reads and writes the public fields directly.
  /// </summary>
  public class ControlMenuEntry
  {
    #region <<<<< Controls >>>>>
    public enum controlType { Button, CheckBox };
    #endregion

    #region <<<<< Display >>>>>
    public enum displayType { enabled, disabled };
    #endregion

    #region <<<<< Destination >>>>>
    /// <summary>
    /// All (1) puts an entry everywhere; without it, ContextMenu (2) and ToolBar (4) pick the
    /// targets. The field default is 6, both targets without All, but every AddMenuEntry overload
    /// passes a destination explicitly.
    /// </summary>
    [Flags]
    public enum Destination
    {
      All=0x0001,
      ContextMenu=0x0002,
      ToolBar=0x0004,
    };
    #endregion

    #region <<<<< Variabel >>>>>
    public string iconName = string.Empty;
    public string txt = string.Empty;
    public string tooltip = string.Empty;
    public string question = string.Empty;
    public object tag = null;
    public displayType display = displayType.enabled;
    public controlType ctrlType = controlType.Button;
    public Destination destination = Destination.ContextMenu | Destination.ToolBar;
    public List<ControlMenuEntry> subList = new List<ControlMenuEntry>();
    public ControlMenu.ControlMenuEventHandler eventHandler = null;
    public ControlMenu.ControlMenuInitHandler initHandler = null;
    #endregion

    #region <<<<< Methoden >>>>>
    public ControlMenuEntry() { }
    /// <summary>
    /// Null strings become empty so the builders and ClickHandler can read Length without null
    /// checks.
    /// </summary>
    public ControlMenuEntry(string parIconName, string parTxt, string parTooltip, string parQuestion, Destination parDestination, displayType parDisplayType, controlType parControlType, ControlMenu.ControlMenuEventHandler parEventHandler, ControlMenu.ControlMenuInitHandler parInitHandler, object parTag)
    {
      this.destination = parDestination;
      this.display = parDisplayType;
      this.ctrlType = parControlType;
      this.eventHandler = parEventHandler;
      this.initHandler = parInitHandler;
      this.iconName = (parIconName == null ? "" : parIconName);
      this.question = (parQuestion == null ? "" : parQuestion);
      this.txt = (parTxt == null ? "" : parTxt);
      this.tag = parTag;
      this.tooltip = (parTooltip == null ? "" : parTooltip);
    }
    /// <summary>
    /// Calls the init handler if one is set and swallows its exceptions, so a failing handler does
    /// not stop the build.
    /// </summary>
    public void CallInitHandler(ToolStripItem parToolStripitem, Control parControl)
    {
      try
      {
        if(this.initHandler!=null)
        {
          this.initHandler(this, this.tag, parToolStripitem, parControl);
        }
      }
      catch
      {
      }
    }
    #endregion
  }
}
