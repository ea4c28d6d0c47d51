/*
 * Holds the data for one property-expander entry: text, image data, a tag, a state string and a
 * list of button descriptions built by AddButton. The methods ending in Old skip that list and act
 * directly on the Parent control, and only when Parent is a BasePanel; otherwise they do nothing.
 * isDifferent reports whether two entries differ in type, tag or text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BSE.Windows.Forms;

namespace Common.Controls
{
  public class PropertyExpanderDataEntry
  {
    private Control parent = null;
    private String type = "";
    private String text = "";
    private Image image = null;
    private String imageName = "";
    private String imageResource = "";
    private object tag = null;
    private String state = "";

    /// <summary>
    /// Button descriptions collect here in call order; they are only data, and nothing in this
    /// class turns them into controls.
    /// </summary>
    private List<PropertyExpanderDataEntryButton> buttonList = new List<PropertyExpanderDataEntryButton>();

    public List<PropertyExpanderDataEntryButton> ButtonList { get { return buttonList; } }

    public String Type { get { return type; } set { type = value; } }
    public String State { get { return state; } set { state = value; } }
    public object Tag { get { return tag; } set { tag = value; } }
    public Control Parent { get { return parent; } set { parent = value; } }
    public String Text { get { return text; } set { text = value; } }
    public Image Img { get { return image; } set { image = value; } }
    public String ImageName { get { return imageName; } set { imageName = value; } }
    public String ImageResource { get { return imageResource; } set { imageResource = value; } }

    /// <summary>
    /// Empties the button list. Call this before re-adding buttons, because AddButton appends
    /// without checking for duplicates.
    /// </summary>
    public void AddButtonClear()
    {
      buttonList.Clear();
    }

    public void AddButton(String parTooltip, Image parImage, EventHandler parClickHandler)
    {
      PropertyExpanderDataEntryButton btn = new PropertyExpanderDataEntryButton();
      btn.ToolTip = parTooltip;
      btn.BtnImage = parImage;
      btn.BtnClickHandler = parClickHandler;
      buttonList.Add(btn);
    }

    /// <summary>
    /// Any exception from the panel is caught and dropped, so the caller gets no sign of failure.
    /// </summary>
    public void RemoveButtonsOld()
    {
      try
      {
        BasePanel myPanel = parent as BasePanel;
        if (myPanel != null)
        {
          myPanel.RemoveButtons();
        }
      }
      catch (Exception e)
      {
        e.ToString();
      }
    }

    /// <summary>
    /// Returns the button the panel created, or null when Parent is not a BasePanel or the call
    /// throws.
    /// </summary>
    public Button ButtonCreateAndAddOld(object parTag, string parImageId, EventHandler parClickHandler, bool parVisible)
    {
      Button myreturn = null;
      try
      {
        BasePanel myPanel = parent as BasePanel;
        if (myPanel != null)
        {
          myreturn = myPanel.ButtonCreateAndAdd(parTag, parImageId, parClickHandler, parVisible);
        }
      }
      catch (Exception e)
      {
        e.ToString();
      }
      return myreturn;
    }

    /// <summary>
    /// Tag is compared with object ==, so it matches only when both entries hold the same instance,
    /// and two equal boxed values count as different. Img, State and the buttons are ignored.
    /// Example: same type and tag with text changed from "A" to "B" gives true. parEntry must not
    /// be null.
    /// </summary>
    public bool isDifferent(PropertyExpanderDataEntry parEntry)
    {
      bool changed = false;
      changed = !((this.type == parEntry.Type) && (this.tag == parEntry.tag)) || (this.text != parEntry.text);
      return changed;
    }
  }
}
