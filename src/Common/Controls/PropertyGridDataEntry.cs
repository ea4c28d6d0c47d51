/*
 * Pairs a display text with the data it stands for; Data starts as an empty string.
 */
using System;

namespace Common.Controls
{
  public class PropertyGridDataEntry
  {
    private String displayText = "";
    private object data = "";

    public String DisplayText { get { return displayText; } set { displayText = value; } }
    public object Data { get { return data; } set { data = value; } }

  }
}
