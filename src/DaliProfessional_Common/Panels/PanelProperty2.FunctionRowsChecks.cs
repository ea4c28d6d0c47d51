/*
 * Builds the property-grid rows for an action mapping's function settings and checks and stores
 * the values a user types into them. Each Add helper reads one action item (or the mapping's
 * regulation settings) and appends PropertyGridData rows to a list supplied by the caller. Each
 * row carries the expander type and the current mapping in TagList, and item rows also carry the
 * action and item index, so an edit can be traced back to its source. Several helpers correct
 * out-of-range model values before showing them, so building the grid can itself change the data.
 * The DlgCheckDataEntry methods round and clamp the edited text by row Id and decide whether it is
 * accepted. DlgSetDataEntry_Function_General then writes accepted general values back to the
 * mapping.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using SYROVIO.LMS.Localization;
using Professional;
using System.Drawing.Drawing2D;
using System.Drawing;



namespace DaliProfessional_Common.Panels
{
    using Common;
    using Common.Controls;
    using Common.Global;
    
    public partial class PanelProperty2 : ToolWindow
    {
        /// <summary>
        /// Appends a "reduce to" level row for one item and, for a ReductionTo item, rows for its
        /// ECG limit. parReduction works in both directions: it comes in as the ceiling inherited
        /// from earlier items and is passed back out as this item's reduction. When the caller
        /// threads one variable through successive items, no later reduction can be set above an
        /// earlier ReductionTo. For example, if an earlier item reduced to 40, a later item's
        /// slider tops out at 40 even when Const.Reduction_Max is higher.
        /// </summary>
        private void AddReduction(List<PropertyGridData> parGridDataList, ExpanderType parExpanderType, action parAction, bool parVisible, int parItemIndex, string parCategory, string parPrefix, ActionMapping parActionMapping, ref double parReduction)
        {
            PropertyGridData gdata = null;
            string text = string.Empty;
            double dnum;
            double rmin = Const.Reduction_Min;
            double rmax = Const.Reduction_Max;
            // The upper bound is the lower of the constant maximum and the inherited ceiling.
            rmax = Math.Min(parReduction, rmax);
            // Lowers the stored reduction to the effective maximum before it is shown, so the
            // model never holds a value the slider cannot display. Only the upper side is
            // corrected here. A value below rmin is left unchanged.
            parAction.items[parItemIndex].Reduction = Math.Min(rmax, parAction.items[parItemIndex].Reduction);
            gdata = new PropertyGridData();
            gdata.Id = "Reduction";
            // The positions in TagList matter: 0 is the expander type, 1 is the panel's current
            // mapping (not parActionMapping), 2 is the action and 3 is the item index. Reduction
            // rows append rmin and rmax at 4 and 5, and DlgCheckDataEntry_Function_Event reads
            // them back from there to clamp the typed value.
            gdata.TagList.Add(parExpanderType);
            gdata.TagList.Add(this.currentData.ActionMapping);
            gdata.TagList.Add(parAction);
            gdata.TagList.Add(parItemIndex);
            gdata.TagList.Add(rmin);
            gdata.TagList.Add(rmax);
            gdata.Category = parCategory;
            gdata.HelpTxt = string.Empty;
            gdata.Visible = parVisible;
            gdata.Editor = PropertyGridData.EditorType.Level;
            gdata.EditorParam = null;
            text = parPrefix;
            text += Resource.GetString("IDS_ReductionTo");
            text += " (%)";
            gdata.Text = text;
            dnum = (double)parAction.items[parItemIndex].Reduction;
            dnum = Math.Round(dnum, Const.Reduction_Decimals);
            gdata.Val = dnum;
            gdata.ValMin = rmin;
            gdata.ValMax = rmax;
            // Gives one slider step per whole unit, with both ends included. For example, a range
            // of 0 to 100 would give 101 steps.
            gdata.Steps = Const.Reduction_Max - Const.Reduction_Min + 1d;
            gdata.Decimals = Const.Reduction_Decimals;
            gdata.ReadOnly = false;
            parGridDataList.Add(gdata);

            // The ECG-limit rows and the update to the shared ceiling apply only when the item is
            // an actual ReductionTo action.
            if (parAction.items[parItemIndex].ItemAction == action.ActionId.ReductionTo)
            {
                // Passes this item's (possibly just lowered) reduction back to the caller as the
                // ceiling for the items that follow.
                parReduction = parAction.items[parItemIndex].Reduction;

                gdata = new PropertyGridData();
                gdata.Id = "ReductionLimitEcg";
                gdata.TagList.Add(parExpanderType);
                gdata.TagList.Add(this.currentData.ActionMapping);
                gdata.TagList.Add(parAction);
                gdata.TagList.Add(parItemIndex);
                gdata.Category = parCategory;
                gdata.HelpTxt = string.Empty;
                gdata.Visible = parVisible;
                gdata.Editor = PropertyGridData.EditorType.YesNo;
                gdata.EditorParam = null;
                text = parPrefix;
                text += Resource.GetString("IDS_LimitEcg");
                gdata.Text = text;
                dnum = parAction.items[parItemIndex].Reduction;
                dnum = Math.Round(dnum, Const.Reduction_Decimals);
                gdata.Val = parAction.items[parItemIndex].LimtEcg;
                gdata.ReadOnly = false;
                parGridDataList.Add(gdata);

                // The value row for the ECG limit is added only when the limit is switched on.
                // Switching it off removes the row the next time the grid is built.
                if (parAction.items[parItemIndex].LimtEcg == true)
                {
                    gdata = new PropertyGridData();
                    gdata.Id = "ReductionLimitEcgValue";
                    gdata.TagList.Add(parExpanderType);
                    gdata.TagList.Add(this.currentData.ActionMapping);
                    gdata.TagList.Add(parAction);
                    gdata.TagList.Add(parItemIndex);
                    // The ECG-limit bounds go into TagList positions 4 and 5, where the check
                    // method reads them, in the same way as the reduction bounds.
                    gdata.TagList.Add(Const.ReductionLimitEcgValue_Min);
                    gdata.TagList.Add(Const.ReductionLimitEcgValue_Max);
                    gdata.Category = parCategory;
                    gdata.HelpTxt = string.Empty;
                    gdata.Visible = parVisible;
                    gdata.Editor = PropertyGridData.EditorType.Level;
                    gdata.EditorParam = null;
                    text = parPrefix;
                    text += Resource.GetString("IDS_LimitEcgValue");
                    text += " (%)";
                    gdata.Text = text;
                    dnum = parAction.items[parItemIndex].LimitEcgValue;
                    dnum = Math.Round(dnum, Const.ReductionLimitEcgValue_Decimals);
                    gdata.Val = dnum;
                    gdata.ValMin = Const.ReductionLimitEcgValue_Min;
                    gdata.ValMax = Const.ReductionLimitEcgValue_Max;
                    // The step count is fixed here rather than derived from the min/max constants
                    // as it is for the reduction row.
                    gdata.Steps = 255;
                    gdata.Decimals = Const.ReductionLimitEcgValue_Decimals;
                    gdata.ReadOnly = false;
                    parGridDataList.Add(gdata);
                }
            }
        }
        /// <summary>
        /// Adds a single combo row for choosing the scene this item jumps to. Its value is the
        /// scene id, or an empty string when no scene is set.
        /// </summary>
        private void AddScene(List<PropertyGridData> parGridDataList, ExpanderType parExpanderType, action parAction, bool parVisible, int parItemIndex, string parCategory, string parPrefix, ActionMapping parActionMapping)
        {
            PropertyGridData gdata = null;
            string text = string.Empty;

            gdata = new PropertyGridData();
            gdata.Id = "Scene";
            gdata.TagList.Add(parExpanderType);
            gdata.TagList.Add(this.currentData.ActionMapping);
            gdata.TagList.Add(parAction);
            gdata.TagList.Add(parItemIndex);
            gdata.Category = parCategory;
            gdata.HelpTxt = string.Empty;
            gdata.Visible = parVisible;
            gdata.Editor = PropertyGridData.EditorType.Value;
            gdata.EditorParam = null;
            text = parPrefix;
            text += Resource.GetString("IDS_Scene");
            gdata.Text = text;
            gdata.Val = (parAction.items[parItemIndex].SceneGoto != null) ? parAction.items[parItemIndex].SceneGoto.id : "";
            // The empty-string entry is the "none" choice. It matches the empty value used when
            // SceneGoto is null.
            gdata.AddEntry(Resource.GetString("IDS_NoneComboBox"), "");
            foreach (SceneInRoom sir in Cfg.SirList)
            {
                // Only scenes whose room is the very same object as the current mapping's room are
                // offered, because the test compares references. Scenes with no room are skipped.
                if ((sir.room != null) && ((object)sir.room == (object)this.currentData.ActionMapping.room))
                {
                    gdata.AddEntry(sir.Name, sir.id);
                }
            }
            gdata.ReadOnly = false;
            parGridDataList.Add(gdata);
        }

        /// <summary>
        /// Adds one combo row for each slot of the item's SceneList, labelled "1. Scene", "2.
        /// Scene" and so on. The rows together stop the same scene from being picked in two slots,
        /// and they show only one empty slot after the last one that is filled in order.
        /// </summary>
        private void AddSceneStepping(List<PropertyGridData> parGridDataList, ExpanderType parExpanderType, action parAction, bool parVisible, int parItemIndex, string parCategory, string parPrefix, ActionMapping parActionMapping)
        {
            PropertyGridData gdata = null;
            string text = string.Empty;
            int i;
            bool visible = true;
            List<string> tmpList = new List<string>();

            // First pass: collects the ids of every filled slot, each id only once, so that the
            // second pass can leave scenes already in use out of the other slots' choices.
            for (i = 0; i < parAction.items[parItemIndex].SceneList.GetLength(0); i++)
            {
                if (parAction.items[parItemIndex].SceneList[i] != null)
                {
                    if (tmpList.Contains(parAction.items[parItemIndex].SceneList[i].id) == false)
                    {
                        tmpList.Add(parAction.items[parItemIndex].SceneList[i].id);
                    }
                }
            }

            // Second pass: builds a row for each slot. The loop bound is the array length, so an
            // empty array produces no rows.
            for (i = 0; i < (parAction.items[parItemIndex].SceneList.GetLength(0)); i++)
            {
                gdata = new PropertyGridData();
                gdata.Id = "SceneStepping";
                gdata.TagList.Add(parExpanderType);
                gdata.TagList.Add(this.currentData.ActionMapping);
                gdata.TagList.Add(parAction);
                gdata.TagList.Add(parItemIndex);
                gdata.TagList.Add(i);
                gdata.Category = parCategory;
                gdata.HelpTxt = string.Empty;
                // The first row follows parVisible. Each later row is shown only if the slot
                // before it holds a scene. For example, slots [A, null, B] give rows 1 and 2 shown
                // and row 3 hidden, even though slot 3 is filled.
                gdata.Visible = visible && parVisible;
                gdata.Editor = PropertyGridData.EditorType.Value;
                gdata.EditorParam = null;
                text = parPrefix;
                text += (i + 1).ToString();
                text += ". ";
                text += Resource.GetString("IDS_Scene");
                gdata.Text = text;
                gdata.Val = (parAction.items[parItemIndex].SceneList[i] != null) ? parAction.items[parItemIndex].SceneList[i].id : "";
                gdata.AddEntry(Resource.GetString("IDS_NoneComboBox"), "");
                foreach (SceneInRoom sir in Cfg.SirList)
                {
                    if ((sir.room != null) && ((object)sir.room == (object)this.currentData.ActionMapping.room))
                    {
                        // A scene is offered in this slot if it is the slot's own current choice
                        // or if no slot uses its id yet. This keeps the current value selectable
                        // while hiding scenes taken by other slots.
                        if (((object)parAction.items[parItemIndex].SceneList[i] == (object)sir) || (tmpList.Contains(sir.id) == false))
                        {
                            gdata.AddEntry(sir.Name, sir.id);
                        }
                    }
                }
                gdata.ReadOnly = false;
                parGridDataList.Add(gdata);

                // Computed after the row is added, so it controls the visibility of the next
                // slot's row, not this one.
                visible = (parAction.items[parItemIndex].SceneList[i] != null);
            }
        }

        /// <summary>
        /// Adds the rows for a jump back to an earlier item: the target, an endless flag and a loop
        /// count.
        /// </summary>
        private void AddGotoAction(List<PropertyGridData> parGridDataList, ExpanderType parExpanderType, action parAction, bool parVisible, int parItemIndex, string parCategory, string parPrefix, ActionMapping parActionMapping)
        {
            PropertyGridData gdata = null;
            string text = string.Empty;
            int tmpInt = 0;

            // Resets the target to 0 unless it points to an item before this one (0 to
            // parItemIndex - 1). For the first item (index 0) every value fails the check and
            // becomes 0.
            if ((parAction.items[parItemIndex].ActionNr < 0) || (parAction.items[parItemIndex].ActionNr > (parItemIndex - 1)))
            {
                parAction.items[parItemIndex].ActionNr = 0;
            }

            gdata = new PropertyGridData();
            gdata.Id = "ActionNumber";
            gdata.TagList.Add(parExpanderType);
            gdata.TagList.Add(this.currentData.ActionMapping);
            gdata.TagList.Add(parAction);
            gdata.TagList.Add(parItemIndex);
            gdata.Category = parCategory;
            gdata.HelpTxt = string.Empty;
            gdata.Visible = parVisible;
            gdata.Editor = PropertyGridData.EditorType.Value;
            gdata.EditorParam = null;
            text = parPrefix;
            text += Resource.GetString("IDS_ActionJump");
            gdata.Text = text;
            gdata.Val = parAction.items[parItemIndex].ActionNr;
            gdata.AddEntry(Resource.GetString("IDS_NoneComboBox"), "");
            // Entries are labelled from 1 but store zero-based indices as strings. For example, at
            // item index 3 the choices are "1", "2" and "3", with stored values "0", "1" and "2".
            for (tmpInt = 0; tmpInt < parItemIndex; tmpInt++)
            {
                gdata.AddEntry((tmpInt + 1).ToString(), tmpInt.ToString());
            }
            gdata.ReadOnly = false;
            parGridDataList.Add(gdata);

            gdata = new PropertyGridData();
            gdata.Id = "Endless";
            gdata.TagList.Add(parExpanderType);
            gdata.TagList.Add(this.currentData.ActionMapping);
            gdata.TagList.Add(parAction);
            gdata.TagList.Add(parItemIndex);
            gdata.Category = parCategory;
            gdata.HelpTxt = string.Empty;
            gdata.Visible = parVisible;
            gdata.Editor = PropertyGridData.EditorType.YesNo;
            gdata.EditorParam = null;
            text = parPrefix;
            text += Resource.GetString("IDS_Endless");
            gdata.Text = text;
            gdata.Val = parAction.items[parItemIndex].ActionEndless;
            gdata.ReadOnly = false;
            parGridDataList.Add(gdata);

            gdata = new PropertyGridData();
            gdata.Id = "ActionLoop";
            gdata.TagList.Add(parExpanderType);
            gdata.TagList.Add(this.currentData.ActionMapping);
            gdata.TagList.Add(parAction);
            gdata.TagList.Add(parItemIndex);
            gdata.Category = parCategory;
            gdata.HelpTxt = string.Empty;
            // The loop count row is hidden while the jump is set to repeat endlessly.
            gdata.Visible = (parVisible == true) && (parAction.items[parItemIndex].ActionEndless == false);
            gdata.Editor = PropertyGridData.EditorType.Value;
            gdata.EditorParam = null;
            text = parPrefix;
            text += Resource.GetString("IDS_LoopCount");
            gdata.Text = text;
            gdata.Val = parAction.items[parItemIndex].ActionLoop;
            gdata.ReadOnly = false;
            parGridDataList.Add(gdata);

        }

        /// <summary>
        /// Adds a combo row for the relay action with three choices: Off, On and Toggle. The stored
        /// values are the action.RelayState enum members.
        /// </summary>
        private void AddRelayState(List<PropertyGridData> parGridDataList, ExpanderType parExpanderType, action parAction, bool parVisible, int parItemIndex, string parCategory, string parPrefix, ActionMapping parActionMapping)
        {
            PropertyGridData gdata = null;
            string text = string.Empty;

            gdata = new PropertyGridData();
            gdata.Id = "RelayState";
            gdata.TagList.Add(parExpanderType);
            gdata.TagList.Add(this.currentData.ActionMapping);
            gdata.TagList.Add(parAction);
            gdata.TagList.Add(parItemIndex);
            gdata.Category = parCategory;
            gdata.HelpTxt = string.Empty;
            gdata.Visible = parVisible;
            gdata.Editor = PropertyGridData.EditorType.Value;
            gdata.EditorParam = null;
            text += parPrefix;
            text += Resource.GetString("IDS_State");
            gdata.Text = text;
            gdata.Val = parAction.items[parItemIndex].RelayState;
            gdata.AddEntry(Resource.GetString("IDS_Off"), action.RelayState.Off);
            gdata.AddEntry(Resource.GetString("IDS_On"), action.RelayState.On);
            gdata.AddEntry(Resource.GetString("IDS_Toggle"), action.RelayState.Toggle);
            gdata.ReadOnly = false;
            parGridDataList.Add(gdata);
        }
        /// <summary>
        /// Adds a combo row for choosing which relay the item switches.
        /// </summary>
        private void AddRelayNumber(List<PropertyGridData> parGridDataList, ExpanderType parExpanderType, action parAction, bool parVisible, int parItemIndex, string parCategory, string parPrefix, ActionMapping parActionMapping)
        {
            PropertyGridData gdata = null;
            int i;
            string text = string.Empty;

            // Any relay number outside 1 to 4 is reset to 1 in the model before the row is built.
            if ((parAction.items[parItemIndex].RelayNr < 1) || (parAction.items[parItemIndex].RelayNr > 4))
            {
                parAction.items[parItemIndex].RelayNr = 1;
            }

            gdata = new PropertyGridData();
            gdata.Id = "RelayNumber";
            gdata.TagList.Add(parExpanderType);
            gdata.TagList.Add(this.currentData.ActionMapping);
            gdata.TagList.Add(parAction);
            gdata.TagList.Add(parItemIndex);
            gdata.Category = parCategory;
            gdata.HelpTxt = string.Empty;
            gdata.Visible = parVisible;
            gdata.Editor = PropertyGridData.EditorType.Value;
            gdata.EditorParam = null;
            text += parPrefix;
            text += Resource.GetString("IDS_Number");
            gdata.Text = text;
            gdata.Val = parAction.items[parItemIndex].RelayNr;

            // Offers "K 1" up to "K n", where n is Common.Global.data.relays, each storing its
            // one-based number as an int. If the relay count is zero, the combo has no entries.
            for (i = 0; i < Common.Global.data.relays; i++)
            {
                gdata.AddEntry("K " + (i + 1).ToString(), i + 1);
            }

            gdata.ReadOnly = false;
            parGridDataList.Add(gdata);
        }
        /// <summary>
        /// Adds the light-level slider for an item, plus colour rows when the device supports
        /// colour and the mapping's ballasts can use them.
        /// </summary>
        private void AddLightLevel(List<PropertyGridData> parGridDataList, ExpanderType parExpanderType, action parAction, bool parVisible, int parItemIndex, string parCategory, string parPrefix, ActionMapping parActionMapping)
        {
            PropertyGridData gdata = null;
            string text = string.Empty;
            double dnum;

            gdata = new PropertyGridData();
            gdata.Id = "LightLevel";
            gdata.TagList.Add(parExpanderType);
            gdata.TagList.Add(this.currentData.ActionMapping);
            gdata.TagList.Add(parAction);
            gdata.TagList.Add(parItemIndex);
            gdata.Category = parCategory;
            gdata.HelpTxt = string.Empty;
            gdata.Visible = parVisible;
            gdata.Editor = PropertyGridData.EditorType.Level;
            gdata.EditorParam = null;
            text = parPrefix;
            text += Resource.GetString("IDS_LightLevel");
            text += " (%)";
            gdata.Text = text;
            dnum = (double)parAction.items[parItemIndex].LightLevel;
            dnum = Math.Round(dnum, Const.Level_Decimals);
            // The row is given the raw stored level. The rounded dnum above is not what the row
            // receives.
            gdata.Val = parAction.items[parItemIndex].LightLevel;
            // The range is 1 to 100 percent in 256 steps. DlgCheckDataEntry_Function_Event clamps
            // typed values to the same range.
            gdata.ValMin = 1d;
            gdata.ValMax = 100d;
            gdata.Steps = 256;
            gdata.Decimals = Const.Level_Decimals;
            gdata.ReadOnly = false;
            parGridDataList.Add(gdata);

            // Colour rows need the Color bit in the device feature flags. Other bits in
            // devFeatures do not affect this test.
            if ((Common.Global.data.devFeatures & Common.Global.data.Features.Color) == Common.Global.data.Features.Color)
            {
                List<Professional.Unit.supportedValueType> typeList = null;
                // The colour rows offered depend on the value types of the ballasts this mapping
                // uses. A row appears only when at least one used ballast type supports it.
                typeList = parActionMapping.getUsedBallastTypes(Cfg);

                if (typeList.Contains(Professional.Unit.supportedValueType.colorTemperature))
                {
                    gdata = new PropertyGridData();
                    gdata.Id = "ColorTemperature";
                    gdata.TagList.Add(parExpanderType);
                    gdata.TagList.Add(this.currentData.ActionMapping);
                    gdata.TagList.Add(parAction);
                    gdata.TagList.Add(parItemIndex);
                    gdata.Category = parCategory;
                    gdata.HelpTxt = string.Empty;
                    gdata.Visible = parVisible;
                    gdata.Editor = PropertyGridData.EditorType.ColorTemperature;
                    gdata.EditorParam = null;
                    text = parPrefix;
                    text += Resource.GetString("IDS_ColourTemperature");
                    text += " (Kelvin)";
                    gdata.Text = text;
                    dnum = (double)parAction.items[parItemIndex].ColorTemperature;
                    dnum = Math.Round(dnum, Const.ColorTemperature_Decimals);
                    gdata.Val = parAction.items[parItemIndex].ColorTemperature;
                    gdata.ValMin = Const.Color_Temperature_Min;
                    gdata.ValMax = Const.Color_Temperature_Max;
                    // One step per kelvin across the configured range, truncated to an int.
                    gdata.Steps = (int)(Const.Color_Temperature_Max - Const.Color_Temperature_Min);
                    gdata.Decimals = Const.ColorTemperature_Decimals;
                    gdata.ReadOnly = false;
                    parGridDataList.Add(gdata);
                }

                if (typeList.Contains(Professional.Unit.supportedValueType.RGB))
                {
                    gdata = new PropertyGridData();
                    gdata.Id = "RGB";
                    gdata.TagList.Add(parExpanderType);
                    gdata.TagList.Add(this.currentData.ActionMapping);
                    gdata.TagList.Add(parAction);
                    gdata.TagList.Add(parItemIndex);
                    gdata.Category = parCategory;
                    gdata.HelpTxt = string.Empty;
                    gdata.Visible = parVisible;
                    gdata.Editor = PropertyGridData.EditorType.RGB;
                    gdata.EditorParam = null;
                    text = parPrefix;
                    text += Resource.GetString("IDS_Color");
                    text += " (RGB)";
                    gdata.Text = text;
                    // Built from the three stored channels with full opacity. Color.FromArgb
                    // throws ArgumentException if any channel is outside 0 to 255.
                    Color col = Color.FromArgb(parAction.items[parItemIndex].ColorRed, parAction.items[parItemIndex].ColorGreen, parAction.items[parItemIndex].ColorBlue);
                    gdata.Val = col;
                    gdata.ReadOnly = false;
                    parGridDataList.Add(gdata);
                }
            }
        }

        /// <summary>
        /// Fills the regulation expander in a fixed order: regulation type, then set-point rows,
        /// then parameter rows. Any exception is swallowed, so rows added before a failure stay in
        /// the list and the grid may be partly filled.
        /// </summary>
        private void DlgGetGridData_Function_Regulation(List<PropertyGridData> parGridDataList, PropertyExpanderData parExpanderData, PropertyExpanderDataEntry parCurrentExpander)
        {
            try
            {
                // The leading space is part of the category text that every regulation row gets.
                string defCategory = " " + Resource.GetString("IDS_Data");
                ExpanderType expanderType = getExpanderType(parCurrentExpander.Type);

                AddRegulation(parGridDataList, expanderType, defCategory);
                AddRegulationSetPoint(parGridDataList, expanderType, defCategory);
                AddRegulationParameters(parGridDataList, expanderType, defCategory);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Adds the rows for the regulation's start level, geometry factor and light switch-off. It
        /// reads RegulationSettings of the panel's current mapping directly instead of any item.
        /// </summary>
        private void AddRegulationParameters(List<PropertyGridData> parGridDataList, ExpanderType parExpanderType, string parCategory)
        {
            PropertyGridData gdata = null;
            string text = string.Empty;

            gdata = new PropertyGridData();
            gdata.Id = "RegulationStartCalculate";
            gdata.TagList.Add(parExpanderType);
            gdata.TagList.Add(this.currentData.ActionMapping);
            gdata.Category = parCategory;
            gdata.HelpTxt = string.Empty;
            gdata.Visible = true;
            gdata.Editor = PropertyGridData.EditorType.YesNo;
            gdata.EditorParam = null;
            gdata.Text = Resource.GetString("IDS_CalculateStartLevel");
            gdata.Val = this.currentData.ActionMapping.RegulationSettings.RegulationStartCalculate;
            gdata.ReadOnly = false;
            parGridDataList.Add(gdata);

            gdata = new PropertyGridData();
            gdata.Id = "RegulationStart";
            gdata.TagList.Add(parExpanderType);
            gdata.TagList.Add(this.currentData.ActionMapping);
            gdata.Category = parCategory;
            gdata.HelpTxt = string.Empty;
            // The manual start level is hidden while the start level is set to be calculated, so
            // toggling the calculate flag shows or hides this row on the next rebuild.
            gdata.Visible = !this.currentData.ActionMapping.RegulationSettings.RegulationStartCalculate;
            gdata.Editor = PropertyGridData.EditorType.Level;
            gdata.EditorParam = null;
            text = Resource.GetString("IDS_StartLevel");
            text += " (%)";
            gdata.Text = text;
            // The start level is shown rounded to two decimals within 1 to 100.
            // DlgCheckDataEntry_Function_Regulation clamps edits to the same range.
            double val = (double)this.currentData.ActionMapping.RegulationSettings.xRegulationStart;
            val = Math.Round(val, 2);
            gdata.Val = val;
            gdata.ValMin = 1d;
            gdata.ValMax = 100d;
            gdata.Steps = 32767;
            gdata.Decimals = Const.Level_Decimals;
            gdata.ReadOnly = false;
            parGridDataList.Add(gdata);

            gdata = new PropertyGridData();
            gdata.Id = "RegulationGeometry";
            gdata.TagList.Add(parExpanderType);
            gdata.TagList.Add(this.currentData.ActionMapping);
            gdata.Category = parCategory;
            gdata.HelpTxt = string.Empty;
            gdata.Visible = true;
            gdata.Editor = PropertyGridData.EditorType.Value;
            gdata.EditorParam = null;
            text = Resource.GetString("IDS_Geometry");
            gdata.Text = text;
            // The stored factor is in sixteenths. For example, a stored value of 40 is shown as 40
            // / 16 = 2.5. The row is read-only here, although the check method still accepts
            // values from 1 to 10 for this Id.
            val = (double)this.currentData.ActionMapping.RegulationSettings.RegulationGeometryFactor / 16d;
            val = Math.Round(val, 1);
            gdata.Val = val;
            gdata.ValMin = 1d;
            gdata.ValMax = 10d;
            gdata.Steps = 32767;
            gdata.Decimals = Const.Level_Decimals;
            gdata.ReadOnly = true; ;
            parGridDataList.Add(gdata);

            gdata = new PropertyGridData();
            gdata.Id = "RegulationSwitchLightOff";
            gdata.TagList.Add(parExpanderType);
            gdata.TagList.Add(this.currentData.ActionMapping);
            gdata.Category = parCategory;
            gdata.HelpTxt = string.Empty;
            gdata.Visible = true;
            gdata.Editor = PropertyGridData.EditorType.YesNo;
            gdata.EditorParam = null;
            text = Resource.GetString("IDS_SwitchLightOff");
            gdata.Text = text;
            gdata.Val = this.currentData.ActionMapping.RegulationSettings.RegulationLightSwitchOff;
            gdata.ReadOnly = false;
            parGridDataList.Add(gdata);
        }

        private void AddRegulationSetPoint(List<PropertyGridData> parGridDataList, ExpanderType parExpanderType, string parCategory)
        {
            PropertyGridData gdata = null;
            string text = string.Empty;

            gdata = new PropertyGridData();
            gdata.Id = "RegulationSetPoint";
            gdata.TagList.Add(parExpanderType);
            gdata.TagList.Add(this.currentData.ActionMapping);
            gdata.Category = parCategory;
            gdata.HelpTxt = string.Empty;
            gdata.Visible = true;
            gdata.Editor = PropertyGridData.EditorType.Value;
            gdata.EditorParam = null;
            text = Resource.GetString("IDS_SensorMeasurementValue");
            text += " (%)";
            gdata.Text = text;
            // The set point is shown for information only (read-only), rounded to three decimals.
            double val = this.currentData.ActionMapping.RegulationSettings.RegulationSetPoint;
            val = Math.Round(val, 3);
            gdata.Val = val;
            gdata.ValMin = 0d;
            gdata.ValMax = 100d;
            gdata.Steps = 32767;
            gdata.Decimals = Const.Level_Decimals;
            gdata.ReadOnly = true;
            parGridDataList.Add(gdata);

            gdata = new PropertyGridData();
            gdata.Id = "RegulationArcPower255Prozent";
            gdata.TagList.Add(parExpanderType);
            gdata.TagList.Add(this.currentData.ActionMapping);
            gdata.Category = parCategory;
            gdata.HelpTxt = string.Empty;
            gdata.Visible = true;
            gdata.Editor = PropertyGridData.EditorType.Value;
            gdata.EditorParam = null;
            text = Resource.GetString("IDS_ReferenceControlValue");
            text += " (%)";
            gdata.Text = text;
            val = this.currentData.ActionMapping.RegulationSettings.RegulationArcPower255Prozent;
            // Converts a 0-255 arc-power value to percent. For example, 255 becomes 100, and 128
            // becomes 50.196, which is then rounded to 50.2.
            val /= 2.55;
            val = Math.Round(val, 1);
            gdata.Val = val;
            gdata.ValMin = 0d;
            gdata.ValMax = 100d;
            gdata.Steps = 32767;
            gdata.Decimals = Const.Level_Decimals;
            gdata.ReadOnly = true;
            parGridDataList.Add(gdata);
        }

        /// <summary>
        /// Adds the regulation-type row. It is always hidden and offers a single entry,
        /// reference-ballast regulation.
        /// </summary>
        private void AddRegulation(List<PropertyGridData> parGridDataList, ExpanderType parExpanderType, string parCategory)
        {
            PropertyGridData gdata = null;

            gdata = new PropertyGridData();
            gdata.Id = "Regulation";
            gdata.TagList.Add(parExpanderType);
            gdata.TagList.Add(this.currentData.ActionMapping);
            gdata.Category = parCategory;
            gdata.HelpTxt = string.Empty;
            gdata.Visible = false;
            gdata.Editor = PropertyGridData.EditorType.Value;
            gdata.EditorParam = null;
            gdata.Text = Resource.GetString("IDS_Regulation");
            gdata.Val = this.currentData.ActionMapping.RegulationSettings.RegulationType;
            gdata.AddEntry(Resource.GetString("IDS_RegulationStandard"), action.ActionId.RegulationByReferenceBallast);
            gdata.ReadOnly = false;
            parGridDataList.Add(gdata);
        }

        /// <summary>
        /// Decides whether a new value for a general row is accepted. It returns false for unknown
        /// Ids, when no mapping is selected, or when an exception occurs.
        /// </summary>
        private bool DlgCheckDataEntry_Function_General(PropertyGridData parPgd, ref string valueString, ref string parError)
        {
            bool retValue = false;

            try
            {
                switch (parPgd.Id)
                {
                    case "Name":
                        if (this.currentData.ActionMapping != null)
                        {
                            // The comparison ignores case, so a new name that differs only in
                            // letter case from the current one counts as unchanged and is
                            // rejected, with no error text set.
                            if (this.currentData.ActionMapping.Name.ToLower() != valueString.ToLower())
                            {
                                // Cfg.NameCheck receives valueString by reference, so it can
                                // rewrite the name. It returns error text, and an empty result
                                // means the name is accepted.
                                parError = Cfg.NameCheck(ref valueString, DataType.ActionMapping);
                                retValue = (parError.Length == 0);
                            }
                            else
                            {
                                retValue = false;
                            }
                        }
                        break;

                    case "SwitchStatus":
                        retValue = true;
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
            }

            return retValue;
        }

        /// <summary>
        /// Normalises an edited event value by row Id through rounding and clamping, rewriting
        /// valueString in place. retValue is never set to false, so the method always returns true.
        /// If parsing throws, the exception is swallowed and valueString stays as typed. The parse
        /// and format calls use the current culture.
        /// </summary>
        private bool DlgCheckDataEntry_Function_Event(PropertyGridData parPgd, ref string valueString, ref string parError)
        {
            bool retValue = true;

            try
            {
                int valInt = 0;
                double valNum = 0;
                double rmin;
                double rmax;
                switch (parPgd.Id)
                {
                    case "ActionLoop":
                        // The loop count is clamped to 1 to 30000. For example, "0" becomes "1"
                        // and "50000" becomes "30000".
                        valInt = int.Parse(valueString);
                        if (valInt < 1)
                        {
                            valInt = 1;
                        }
                        if (valInt > 30000)
                        {
                            valInt = 30000;
                        }
                        valueString = valInt.ToString();
                        break;

                    case "LightLevel":
                        // Rounds to one decimal first and then clamps to 1 to 100. For example,
                        // "0.44" becomes 0.4 and then 1, and "99.96" becomes 100.0 and then 100.
                        valNum = double.Parse(valueString);
                        valNum = Math.Round(valNum, 1);
                        if (valNum < 1)
                        {
                            valNum = 1;
                        }
                        if (valNum > 100)
                        {
                            valNum = 100;
                        }
                        valueString = valNum.ToString();
                        break;
                    case "Reduction":
                        rmin = Const.Reduction_Min;
                        rmax = Const.Reduction_Max;
                        // Uses the bounds that AddReduction stored at TagList positions 4 and 5
                        // when both are doubles, so the clamp matches the ceiling inherited from
                        // earlier items. Otherwise it falls back to the constant range.
                        if ((parPgd.TagList.Count >= 5) && (parPgd.TagList[4] is double) && (parPgd.TagList[5] is double))
                        {
                            rmin = (double)parPgd.TagList[4];
                            rmax = (double)parPgd.TagList[5];
                        }
                        valNum = double.Parse(valueString);
                        valNum = Math.Max(valNum, rmin);
                        valNum = Math.Min(valNum, rmax);
                        valueString = valNum.ToString();
                        break;
                    case "ReductionLimitEcgValue":
                        rmin = Const.ReductionLimitEcgValue_Min;
                        rmax = Const.ReductionLimitEcgValue_Max;
                        if ((parPgd.TagList.Count >= 5) && (parPgd.TagList[4] is double) && (parPgd.TagList[5] is double))
                        {
                            rmin = (double)parPgd.TagList[4];
                            rmax = (double)parPgd.TagList[5];
                        }
                        valNum = double.Parse(valueString);
                        valNum = Math.Max(valNum, rmin);
                        valNum = Math.Min(valNum, rmax);
                        valueString = valNum.ToString();
                        break;

                    case "FadeInTime":
                    case "FadeOutTime":
                        // Values below -1 become -1, and values above 15 also become -1, not 15.
                        // For example, "20" is stored as "-1", while "15" and "-1" are kept.
                        valInt = int.Parse(valueString);
                        if (valInt < -1)
                        {
                            valInt = -1;
                        }
                        if (valInt > 15)
                        {
                            valInt = -1;
                        }
                        valueString = valInt.ToString();
                        break;

                    case "WaitTime":
                        // Rounds to one decimal and replaces negatives with 0. With minvalue at 0,
                        // the following minimum check leaves every value unchanged.
                        valNum = double.Parse(valueString);
                        int minvalue = 0;
                        valNum = Math.Round(valNum, 1);
                        if (valNum < 0)
                        {
                            valNum = 0;
                        }
                        if ((valNum != 0) && (valNum < minvalue))
                        {
                            valNum = minvalue;
                        }
                        // Values up to 2 seconds keep one decimal. Above 2, whole seconds are
                        // used, and the added 0.01 makes halves round up instead of to even. For
                        // example, 2.5 becomes 2.51 and then 3, where Math.Round alone would give
                        // 2.
                        if (valNum > 2d)
                        {
                            // Rounding 3,99 to 4 seconds but 3,98 down to 3 seconds, hm.
                            // Because the result value 3,98 is from pULSE-calc with lots of rounding
                            // invisible for user (primary sec. time *254, then LoopFactor /254 and
                            // compute 1000ms-steps in 1.. 100ms-steps, then next line divide it by 1000....
                            valNum = valNum + 0.01; 
                            valNum = Math.Round(valNum, 0);
                        }
                        // The cap is applied after rounding, so a rounded value above
                        // Const.WaitTime_Max is still pulled back to the maximum.
                        if (valNum > Const.WaitTime_Max)
                        {
                            valNum = Const.WaitTime_Max;
                        }
                        valueString = valNum.ToString();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
            }

            return retValue;
        }

        /// <summary>
        /// Validates regulation edits. The yes/no and choice rows are accepted unchanged, and the
        /// numeric rows are rounded to three decimals and clamped. Unknown Ids and parse failures
        /// return false, because retValue is set only after a successful parse.
        /// </summary>
        private bool DlgCheckDataEntry_Function_Regulation(PropertyGridData parPgd, ref string valueString, ref string parError)
        {
            bool retValue = false;

            try
            {
                double valNum = 0;

                switch (parPgd.Id)
                {
                    case "RegulationSwitchLightOff":
                    case "RegulationStartCalculate":
                    case "ReferenceBallast":
                    case "Regulation":
                        retValue = true;
                        break;

                    case "RegulationStart":
                        valNum = double.Parse(valueString);
                        valNum = Math.Round(valNum, 3);
                        if (valNum < 1)
                        {
                            valNum = 1;
                        }
                        if (valNum > 100)
                        {
                            valNum = 100;
                        }
                        valueString = valNum.ToString();
                        retValue = true;

                        break;

                    case "RegulationTolerance":
                    case "RegulationSetPoint":
                        // The tolerance and the set point share a range of 5 to 30. For example,
                        // "2" becomes "5" and "42.1234" becomes "30".
                        valNum = double.Parse(valueString);
                        valNum = Math.Round(valNum, 3);
                        if (valNum < 5)
                        {
                            valNum = 5;
                        }
                        if (valNum > 30)
                        {
                            valNum = 30;
                        }
                        valueString = valNum.ToString();
                        retValue = true;

                        break;

                    case "RegulationGeometry":
                        valNum = double.Parse(valueString);
                        valNum = Math.Round(valNum, 3);
                        if (valNum < 1)
                        {
                            valNum = 1;
                        }
                        if (valNum > 10)
                        {
                            valNum = 10;
                        }
                        valueString = valNum.ToString();
                        retValue = true;

                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
            }

            return retValue;
        }

        /// <summary>
        /// Writes an accepted general value into the current mapping. It returns false only for an
        /// unknown Id. If no mapping is selected, it does nothing and still returns true.
        /// </summary>
        private bool DlgSetDataEntry_Function_General(PropertyGridData parPgd, string valueString, ref string parError)
        {
            bool retValue = true;

            try
            {
                if (this.currentData.ActionMapping != null)
                {
                    switch (parPgd.Id)
                    {
                        case "Name":
                            // Cfg is given the old name and the new name. The change is then
                            // broadcast as a NameChanged event carrying the mapping and the new
                            // name, so other views can refresh.
                            this.Cfg.ActionMappingNameChange(this.currentData.ActionMapping.Name, valueString);
                            DataInfo di = new DataInfo();
                            di.ActionMapping = this.currentData.ActionMapping;
                            di.TypeInfo = DataType.ActionMapping;
                            di.ValueString = valueString;
                            Common.Global.data.AddEventMsg(di, DataInfo.Events.NameChanged);
                            break;

                        case "SwitchStatus":
                            // The text is matched to a SwitchLinkage member ignoring case. An
                            // unknown name makes Enum.Parse throw, the exception is swallowed, and
                            // the method still returns true without changing SwitchType.
                            this.currentData.ActionMapping.SwitchType = (ActionMapping.SwitchLinkage)Enum.Parse(typeof(ActionMapping.SwitchLinkage), valueString, true);
                            
                            break;

                        default:
                            retValue = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return retValue;
        }
    }
}
