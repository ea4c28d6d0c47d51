/*
 * Supplies the Units part of the property panel: one General expander for the global unit
 * defaults, plus the callbacks that build its grid rows, validate typed values and write them into
 * Cfg.UnitList. Each row is identified by its Id string. The check and set callbacks switch on the
 * same strings, so an Id must match in the grid builder and in both switches.
 * PropertyControlDelegate bundles one callback of each of five kinds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;


using System.Diagnostics;

using WeifenLuo.WinFormsUI.Docking;
using Common;
using Common.Controls;

namespace DaliProfessional_Common.Panels
{
    public partial class PanelProperty2 : ToolWindow
    {


        /// <summary>
        /// Expander and entry kinds. Values are passed around as their ToString names, and
        /// getExpanderType turns such a string back into a value. As GetExpanderData_Units shows,
        /// Units_General is the entry added under the Units expander.
        /// </summary>
        public enum ExpanderType
        {
            None,
            Configuration,
            Configuration_Directories,
            Configuration_General,
            Controller,
            Controller_General,
            Controller_LAN,
            Controller_State,
            Function,
            Function_Event,
            Function_General,
            Function_Regulation,
            Group,
            Group_General,
            Room,
            Room_General,
            Unit,
            Unit_General,
            Unit_Publish,
            Units,
            Units_General,
        }


        ///<summary>
        /// Documentation is not complete.
        /// </summary>
        private void GetExpanderData_Units(Object parData, PropertyExpanderData parExpanderData)
        {
            try
            {
                // Gives the expander the type name "Units" and a single entry named Units_General
                // with the localized "General" caption.
                parExpanderData.Type = ExpanderType.Units.ToString();
                parExpanderData.AddEntry(ExpanderType.Units_General.ToString(), Resource.GetString("IDS_General"), null);

            }
            catch
            { }
        }

        ///<summary>
        /// Documentation is not complete.
        /// </summary>
        private void DlgGetStatusExpander_Units_General(PropertyExpanderDataEntry parExpanderDataEntry, ref System.Drawing.Image parImage, ref string parImageName, ref string parImageResource, ref string parState)
        {
            try
            {
                // Only the image name and its resource library are set; parImage and parState keep
                // whatever the caller passed in.
                parImageName = "Button_DocumentMap";
                parImageResource = "LibrarySyrovio";
            }
            catch { }
        }

        ///<summary>
        /// Documentation is not complete.
        /// </summary>
        private void DlgGetGridData_Units_General(List<PropertyGridData> parGridDataList, PropertyExpanderData parExpanderData, PropertyExpanderDataEntry parCurrentExpander)
        {
            // Builds six rows, each showing the current value of one global Cfg.UnitList setting.
            // Fade times get the sixteen-entry list from AddFadeTime, the fade rate gets fifteen
            // entries, and the two levels use the Level editor.
            try
            {
                PropertyGridData pgd = null;
                int i;
                double dValue;
                string tmp;
                string category = " " + Resource.GetString("IDS_Data");

                // The enum value parsed back from the current expander's type string. It is stored
                // in every row's TagList.
                ExpanderType type = getExpanderType(parCurrentExpander.Type);

                pgd = new PropertyGridData();
                pgd.Id = "FadeInTime";
                pgd.TagList.Add(type);
                pgd.Category = category;
                pgd.HelpTxt = "";
                pgd.Visible = true;
                pgd.Editor = PropertyGridData.EditorType.Value;
                pgd.EditorParam = null;
                pgd.Text = Resource.GetString("IDS_FadeInTime");
                pgd.Val = Cfg.UnitList.FadeInTime;
                AddFadeTime(pgd);
                pgd.ReadOnly = false;
                parGridDataList.Add(pgd);

                pgd = new PropertyGridData();
                pgd.Id = "FadeOutTime";
                pgd.TagList.Add(type);
                pgd.Category = category;
                pgd.HelpTxt = "";
                pgd.Visible = true;
                pgd.Editor = PropertyGridData.EditorType.Value;
                pgd.EditorParam = null;
                pgd.Text = Resource.GetString("IDS_FadeOutTime");
                pgd.Val = Cfg.UnitList.FadeOutTime;
                AddFadeTime(pgd);
                pgd.ReadOnly = false;
                parGridDataList.Add(pgd);

                pgd = new PropertyGridData();
                pgd.Id = "FadeOutTimePir";
                pgd.TagList.Add(type);
                pgd.Category = category;
                pgd.HelpTxt = "";
                pgd.Visible = true;
                pgd.Editor = PropertyGridData.EditorType.Value;
                pgd.EditorParam = null;
                tmp = Resource.GetString("IDS_FadeOutTime") + " " + Resource.GetString("IDS_Pirsensor");
                pgd.Text = tmp;
                pgd.Val = Cfg.UnitList.FadeOutTimePir;
                AddFadeTime(pgd);
                pgd.ReadOnly = false;
                parGridDataList.Add(pgd);

                pgd = new PropertyGridData();
                pgd.Id = "FadeRate";
                pgd.TagList.Add(type);
                pgd.Category = category;
                pgd.HelpTxt = "";
                pgd.Visible = true;
                pgd.Editor = PropertyGridData.EditorType.Value;
                pgd.EditorParam = null;
                tmp = Resource.GetString("IDS_DimmingSpeed") + " (" + Resource.GetString("IDS_DimmingSpeedUnit") + ")";
                pgd.Text = tmp;
                pgd.Val = Cfg.UnitList.FadeRate;
                // Entries run from rate 15 down to 1. Each is labelled with FadeRate2Steps rounded
                // to one decimal and stores the rate number itself, so the list is in descending
                // rate order.
                for (i = 15; i > 0; i--)
                {
                    dValue = DaliUtil.FadeRate2Steps(i);
                    pgd.AddEntry(Math.Round(dValue, 1).ToString("F01"), i);
                }
                pgd.ReadOnly = false;
                parGridDataList.Add(pgd);


                pgd = new PropertyGridData();
                pgd.Id = "LevelFailure";
                pgd.TagList.Add(type);
                pgd.Category = category;
                pgd.HelpTxt = "";
                pgd.Visible = true;
                pgd.Editor = PropertyGridData.EditorType.Level;
                pgd.EditorParam = null;
                pgd.Text = Resource.GetString("IDS_SystemFailureLevel");
                pgd.Val = Cfg.UnitList.SystemFailureLevel;
                // The minimum, maximum and step count give 256 distinct levels, one for each value
                // 0 to 255.
                pgd.ValMin = 0;
                pgd.ValMax = 255;
                pgd.Steps = 256;
                pgd.Decimals = Const.Level_Decimals;
                AddFadeTime(pgd);
                pgd.ReadOnly = false;
                parGridDataList.Add(pgd);

                pgd = new PropertyGridData();
                pgd.Id = "LevelPowerOn";
                pgd.TagList.Add(type);
                pgd.Category = category;
                pgd.HelpTxt = "";
                pgd.Visible = true;
                pgd.Editor = PropertyGridData.EditorType.Level;
                pgd.EditorParam = null;
                pgd.Text = Resource.GetString("IDS_PowerOnLevel");
                pgd.Val = Cfg.UnitList.PowerOnLevel;
                pgd.ValMin = 0;
                pgd.ValMax = 255;
                pgd.Steps = 256;
                pgd.Decimals = Const.Level_Decimals;
                AddFadeTime(pgd);
                pgd.ReadOnly = false;
                parGridDataList.Add(pgd);

            }
            catch { }
        }


        ///<summary>
        /// Documentation is not complete.
        /// </summary>
        private void AddFadeTime(PropertyGridData gridData)
        {
            // Adds sixteen entries whose stored values are 0 to 15. Index 0 is labelled "0.0", and
            // every other index is labelled with its FadeTime2Seconds result formatted to one
            // decimal.
            int i;
            double dValue;
            for (i = 0; i < 16; i++)
            {
                if (i == 0) dValue = 0.0;
                else dValue = DaliUtil.FadeTime2Seconds(i);
                gridData.AddEntry(dValue.ToString("F01"), i);
            }
        }

        ///<summary>
        /// Documentation is not complete.
        /// </summary>
        private bool DlgCheckDataEntry_Units_General(PropertyGridData parPgd, ref string valueString, ref string parError)
        {
            // Validates text typed into a row and rewrites valueString with the clamped number, so
            // the grid shows what will be stored. Non-numeric text makes int.Parse throw, which is
            // caught and returns false. Unknown Ids also return false.
            bool ret = false;
            try
            {
                int val;

                switch (parPgd.Id)
                {
                    case "FadeRate":
                        val = int.Parse(valueString);
                        // The fade rate is kept within 1 to 15: "20" becomes "15" and "0" becomes
                        // "1".
                        if (val < 1) val = 1;
                        if (val > 15) val = 15;
                        valueString = val.ToString();
                        ret = true;
                        break;

                    case "FadeOutTimePir":
                    case "FadeOutTime":
                    case "FadeInTime":
                        val = int.Parse(valueString);
                        if (val < 0) val = 1;
                        // Fade times above 15 are cut down to 15, so "40" becomes "15".
                        if (val > 15) val = 15;
                        valueString = val.ToString();
                        ret = true;
                        break;

                    case "LevelFailure":
                    case "LevelPowerOn":
                        val = int.Parse(valueString);
                        // Levels are kept within 0 to 255, so "-5" becomes "0" and "300" becomes
                        // "255".
                        if (val < 0) val = 0;
                        if (val > 255) val = 255;
                        valueString = val.ToString();
                        ret = true;
                        break;
                }
            }
            catch { }
            return ret;
        }


        ///<summary>
        /// Documentation is not complete.
        /// </summary>
        private bool DlgSetDataEntry_Units_General(PropertyGridData parPgd, string valueString, ref string parError)
        {
            // Writes an already checked value into the matching Cfg.UnitList setting and flags the
            // document as changed through the documentChanged field. An Id not listed here changes
            // nothing.
            bool ret = false;
            try
            {

                switch (parPgd.Id)
                {
                    case "FadeOutTimePir":
                        Cfg.UnitList.FadeOutTimePir = int.Parse(valueString);
                        documentChanged = true;
                        break;

                    case "FadeRate":
                        Cfg.UnitList.FadeRate = int.Parse(valueString);
                        documentChanged = true;
                        break;

                    case "FadeInTime":
                        Cfg.UnitList.FadeInTime = int.Parse(valueString);
                        documentChanged = true;
                        break;

                    case "FadeOutTime":
                        Cfg.UnitList.FadeOutTime = int.Parse(valueString);
                        documentChanged = true;
                        break;

                    case "LevelFailure":
                        Cfg.UnitList.SystemFailureLevel = int.Parse(valueString);
                        documentChanged = true;
                        // After the failure level is stored, a localized warning box is shown.
                        MessageBoxOnTop.Show(Resource.GetString("IDS_Warning_SystemFailureLevelGlobalChanged"), Resource.GetString("IDS_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case "LevelPowerOn":
                        Cfg.UnitList.PowerOnLevel = int.Parse(valueString);
                        documentChanged = true;
                        break;
                }
            }
            catch { }
            return ret;
        }
    }


    /// <summary>
    /// Holds one callback of each of five kinds for a single expander: expander data, status image,
    /// grid rows, value check and value store.
    /// </summary>
    public class PropertyControlDelegate
    {
        public PropertyControl.CheckDataEntry delegateCheckDataEntry = null;
        public PropertyControl.GetExpanderData delegateGetExpanderData = null;
        public PropertyControl.GetGridData delegateGetGridData = null;
        public PropertyControl.GetStatusExpander delegateGetStatusExpander = null;
        public PropertyControl.SetDataEntry delegateSetDataEntry = null;

        /// <summary>
        /// The constructor parameters come in a different order from the fields: expander data,
        /// status, grid data, check, then set. Positional calls must follow this order, or a
        /// delegate type mismatch will not compile.
        /// </summary>
        public PropertyControlDelegate(PropertyControl.GetExpanderData parDelegateGetExpanderData, PropertyControl.GetStatusExpander parDelegateGetStatusExpander, PropertyControl.GetGridData parDelegateGetGridData, PropertyControl.CheckDataEntry parDelegateCheckDataEntry, PropertyControl.SetDataEntry parDelegateSetDataEntry)
        {
            this.delegateCheckDataEntry = parDelegateCheckDataEntry;
            this.delegateGetExpanderData = parDelegateGetExpanderData;
            this.delegateGetGridData = parDelegateGetGridData;
            this.delegateGetStatusExpander = parDelegateGetStatusExpander;
            this.delegateSetDataEntry = parDelegateSetDataEntry;
        }
    }
}
