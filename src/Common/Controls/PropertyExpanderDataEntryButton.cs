/*
 * Describes one button for a PropertyExpanderDataEntry by its tooltip, image and click handler.
 * Instances are plain data filled by PropertyExpanderDataEntry.AddButton; nothing here creates a
 * control or wires the handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BSE.Windows.Forms;

namespace Common.Controls
{
  public class PropertyExpanderDataEntryButton
  {
    private String toolTip = "";
    private Image btnImage = null;
    private EventHandler btnClickHandler = null;
    public String ToolTip { get { return toolTip; } set { toolTip = value; } }
    public Image BtnImage { get { return btnImage; } set { btnImage = value; } }
    public EventHandler BtnClickHandler { get { return btnClickHandler; } set { btnClickHandler = value; } }
  }
}
