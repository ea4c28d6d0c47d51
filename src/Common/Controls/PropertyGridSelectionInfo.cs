/*
 * Plain record of the selected property's id, category and type, all empty by default.
 */
using System;

namespace Common.Controls
{
  public class PropertyGridSelectionInfo
  {
    public String id = "";
    public String category = "";
    public String type = "";
  }
}
