/*
 * Describes one property shown in a property grid. It holds the id, category and help text, the
 * editor kind with an optional editor parameter, and the value with its minimum, maximum, step and
 * decimals. It also carries read-only and visibility flags and an optional context menu. EntryList
 * holds display-text and data pairs added through AddEntry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Common.Controls
{
  public class PropertyGridData
  {
    /// <summary>
    /// Editor kinds a property can request; a new instance starts with Value.
    /// </summary>
    public enum EditorType
    {
      ColorTemperature,
      FilenameLoad,
      FolderBrowser,
      IpAddress,
      Level,
      RGB,
      Slider,
      StartTime,
      Value,
      WaitTime,
      WeekDay,
      YesNo
    };

    private String id = "";
    private object tag = null;
    private List<object> tagList = new List<object>();
    private String category = "";
    private String helpTxt = "";
    private bool visible = true;
    private EditorType editor = EditorType.Value;
    private object editorParam = null;
    private String text = "";
    /// <summary>
    /// Val, ValMin, ValMax and Steps are untyped and start as empty strings rather than null, so
    /// code reading them gets a string until a number is assigned.
    /// </summary>
    private object val = "";
    private object valMin = "";
    private object valMax = "";
    private object steps = "";
    private int decimals = 0;
    private bool readOnly = false;

    private ContextMenuStrip propertyContextMenu = null;


    private List<PropertyGridDataEntry> entryList = new List<PropertyGridDataEntry>();

    public ContextMenuStrip PropertyContextMenu { get { return propertyContextMenu; } set { propertyContextMenu = value; } }


    public String Id { get { return id; } set { id = value; } }

    public bool Visible { get { return visible; } set { visible = value; } }

    public EditorType Editor { get { return editor; } set { editor = value; } }
    public String Category { get { return category; } set { category = value; } }
    public object Tag { get { return tag; } set { tag = value; } }
    /// <summary>
    /// TagList and EntryList have no setters; callers fill the returned lists in place.
    /// </summary>
    public List<object> TagList { get { return tagList; } }
    public object Val { get { return val; } set { val = value; } }
    public object ValMin { get { return valMin; } set { valMin = value; } }
    public object ValMax { get { return valMax; } set { valMax = value; } }
    public int Decimals { get { return decimals; } set { decimals = value; } }


    public object Steps { get { return steps; } set { steps = value; } }
    
    public String Text { get { return text; } set { text = value; } }
    public String HelpTxt { get { return helpTxt; } set { helpTxt = value; } }
    public bool ReadOnly { get { return readOnly; } set { readOnly = value; } }

    public object EditorParam { get { return editorParam; } set { editorParam = value; } }


    public List<PropertyGridDataEntry> EntryList { get { return entryList; } }

    /// <summary>
    /// Resets only Id and the entry list. Category, Val, Editor and the other settings keep their
    /// current values.
    /// </summary>
    public void Clear()
    {
      this.Id = "";
      entryList.Clear();
    }
    /// <summary>
    /// Appends in insertion order without checking for a duplicate display text or data value.
    /// </summary>
    public void AddEntry(String parDisplayText, object parData)
    {
      PropertyGridDataEntry entry = new PropertyGridDataEntry();
      entry.Data = parData;
      entry.DisplayText = parDisplayText;
      entryList.Add(entry);
    }
  }
}
