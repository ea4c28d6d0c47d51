/*
 * Provides the property-grid callbacks that show and edit action items, regulation settings,
 * groups, rooms and units, plus a button handler that measures regulation reference values. The
 * GetExpanderData_* methods register expander sections, and the DlgGetStatusExpander_* methods
 * pick their icons. The DlgGetGridData_* methods build PropertyGridData rows whose TagList carries
 * the expander type, the edited object and, where needed, an item index. The matching
 * DlgCheckDataEntry_* methods validate an edited string, and the DlgSetDataEntry_* methods write
 * it back to that object and post change events through Common.Global.data.AddEventMsg.
 * ReadCouplerSetPointFct opens AppRegulationForm against the online DaliUnit and stores its
 * results into the current ActionMapping's RegulationSettings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Management;
using System.Text;
using System.Windows.Forms;
using Common;
using Common.Controls;
using Common.Global;
using Common.Interfaces;
using static Common.Interfaces.LogbookTypes;
using DaliControlGear;
using DaliInputDevice;
using DaliApplication.Forms;
using DaliCommunication;
using Professional;
using WeifenLuo.WinFormsUI.Docking;

namespace DaliProfessional_Common.Panels
{
    public partial class PanelProperty2 : ToolWindow
    {

        #region Events

        // Is the required one of hundreds of Controls.PropertyExpander.expanderData.Set_Function
        private bool DlgSetDataEntry_Function_Event(PropertyGridData parPgd, string valueString, ref string parError)
        {
            // ret is never set to false, so this handler reports success on every path, including
            // a conversion that throws and is caught by the empty catch below.
            bool ret = true;
            try
            {
                string str = valueString;

                str = str.Replace("<", "");
                str = str.Replace(">", "");

                Professional.action modAction = null;
                int modIdx = 0;
                // TagList layout for action rows: index 2 holds the action, index 3 the index into
                // its items array, and the optional index 4 is a scene slot used only by
                // SceneStepping. With fewer than four tags, or wrong types at index 2 or 3,
                // nothing is written.
                if (parPgd.TagList.Count >= 4)
                {
                    if ((parPgd.TagList[2] is Professional.action) && (parPgd.TagList[3] is int))
                    {
                        modAction = (parPgd.TagList[2] as Professional.action);
                        modIdx = (int)parPgd.TagList[3];

                        // Each row Id maps to exactly one field of the selected item. An Id with
                        // no case leaves the item unchanged, but the resource event below is still
                        // posted.
                        switch (parPgd.Id)
                        {
                            case "ReferenceBallast":
                                // The string is treated as a unit id. The result is stored as
                                // returned, even when the lookup finds no unit.
                                modAction.items[modIdx].ReferenceBallast = Cfg.UnitGetById(str);
                                break;
                            case "LightLevel":
                                modAction.items[modIdx].LightLevel = Convert.ToDouble(str);
                                break;
                            case "ColorTemperature":
                                modAction.items[modIdx].ColorTemperature = Convert.ToDouble(str);
                                break;
                            case "RGB":
                                // RGB ignores the edited string and takes the colour from
                                // parPgd.Val, splitting it into its red, green and blue bytes. A
                                // Val that is not a Color leaves the item unchanged.
                                if (parPgd.Val is System.Drawing.Color)
                                {
                                    System.Drawing.Color col = ((System.Drawing.Color)parPgd.Val);
                                    modAction.items[modIdx].ColorRed = col.R;
                                    modAction.items[modIdx].ColorGreen = col.G;
                                    modAction.items[modIdx].ColorBlue = col.B;
                                }
                                break;
                            case "Reduction":
                                double redV = Convert.ToDouble(str);
                                modAction.items[modIdx].Reduction = redV;
                                break;
                            case "ReductionLimitEcg":
                                // Convert.ToBoolean accepts only "True" or "False"
                                // (case-insensitive). Any other text throws and is swallowed.
                                modAction.items[modIdx].LimtEcg = Convert.ToBoolean(str);
                                break;
                            case "ReductionLimitEcgValue":
                                modAction.items[modIdx].LimitEcgValue = Convert.ToDouble(str);
                                break;
                            case "ID":
                                // Enum.Parse is case-insensitive here, so "fadein" and "FadeIn"
                                // parse alike. A name that is not in ActionId throws, and the item
                                // keeps its old value.
                                modAction.items[modIdx].ItemAction = (Professional.action.ActionId)Enum.Parse(typeof(Professional.action.ActionId), str, true);
                                break;
                            case "FadeInTime":
                                modAction.items[modIdx].FadeInTime = Convert.ToInt32(str);
                                break;
                            case "FadeOutTime":
                                modAction.items[modIdx].FadeOutTime = Convert.ToInt32(str);
                                break;
                            case "ID2":
                                // ID2 parses the same ActionId enum as ID, but stores it in
                                // ItemActionType instead of ItemAction.
                                modAction.items[modIdx].ItemActionType = (Professional.action.ActionId)Enum.Parse(typeof(Professional.action.ActionId), str, true);
                                break;
                            case "Scene":
                                modAction.items[modIdx].SceneGoto = Cfg.SceneGetById(str);
                                break;
                            case "SceneStepping":
                                // SceneStepping needs a fifth tag holding the slot index into the
                                // item's SceneList. Without it the edit is ignored.
                                if ((parPgd.TagList.Count >= 5) && (parPgd.TagList[4] is int))
                                {
                                    int idxCfgScene = (int)parPgd.TagList[4];

                                    modAction.items[modIdx].SceneList[idxCfgScene] = Cfg.SceneGetById(str);
                                    // Clearing a slot also clears every slot after it, so the list
                                    // never has a gap followed by scenes. Example: with five
                                    // slots, clearing slot 1 nulls slots 2, 3 and 4.
                                    if (modAction.items[modIdx].SceneList[idxCfgScene] == null)
                                    {  // Einträge dahinter löschen
                                        // GetLength(0) is the length of the array's first
                                        // dimension, so the loop runs to the end of SceneList.
                                        for (int j = idxCfgScene + 1; j < modAction.items[modIdx].SceneList.GetLength(0); j++)
                                            modAction.items[modIdx].SceneList[j] = null;
                                    }
                                }
                                break;
                            case "ActionNumber":
                                modAction.items[modIdx].ActionNr = Convert.ToInt32(str);
                                break;
                            case "Endless":
                                modAction.items[modIdx].ActionEndless = Convert.ToBoolean(str);
                                break;
                            case "ActionLoop":
                                modAction.items[modIdx].ActionLoop = Convert.ToInt32(str);
                                break;
                            case "RelayState":
                                // RelayState is parsed case-insensitively from the nested
                                // RelayState enum. An unknown name leaves the old state in place.
                                modAction.items[modIdx].RelayState = (Professional.action.RelayState)Enum.Parse(typeof(Professional.action.RelayState), str, true);
                                break;
                            case "RelayNumber":
                                modAction.items[modIdx].RelayNr = Convert.ToInt32(str);
                                break;
                            case "ActionType":
                                modAction.items[modIdx].Type = (Professional.action.ActionType)Enum.Parse(typeof(Professional.action.ActionType), str, true);
                                break;
                            case "Enable":
                                // Enable writes the same Type field as ActionType, parsing the
                                // edited text as an ActionType name.
                                modAction.items[modIdx].Type = (Professional.action.ActionType)Enum.Parse(typeof(Professional.action.ActionType), str, true);
                                break;
                            case "WaitTime":
                                // The wait time is entered in seconds and stored as whole
                                // milliseconds, truncated: "1.25" becomes 1250 and "0.0004"
                                // becomes 0.
                                double xTime = Convert.ToDouble(str);
                                modAction.items[modIdx].DelayBeforeAction = (int)(xTime * 1000);
                                break;

                        }
                    }
                }
            }
            catch
            {
            }

            // Daten wurden verändert
            Common.Global.data.AddEventMsg(DataInfo.Events.DaliResourceCalc);

            // Always true. The DaliResourceCalc event above is posted whether or not a field
            // actually changed.
            return ret;
        }
        // Is the required one of Controls.PropertyExpander.expanderData.Set_Function
        private bool DlgSetDataEntry_Function_Regulation(PropertyGridData parPgd, string valueString, ref string parError)
        {
            // ret starts true and becomes false only for an Id without a case. A conversion that
            // throws is caught and still returns true.
            bool ret = true;
            try
            {
                // With no action mapping selected, nothing is written and the method still returns
                // true.
                if (this.currentData.ActionMapping != null)
                {
                    switch (parPgd.Id)
                    {
                        case "ReferenceBallast":
                            // The edited string is used directly as the unit id, without the
                            // bracket stripping that the action handler applies.
                            currentData.ActionMapping.RegulationSettings.ReferenceBallast = Cfg.UnitGetById(valueString);
                            break;
                        case "Regulation":
                            currentData.ActionMapping.RegulationSettings.RegulationType = (Professional.action.ActionId)Enum.Parse(typeof(Professional.action.ActionId), valueString, true);
                            break;
                        case "RegulationSetPoint":
                            currentData.ActionMapping.RegulationSettings.RegulationSetPoint = Convert.ToDouble(valueString);
                            break;
                        case "RegulationStart":
                            // The regulation start value is stored as entered, with no scaling,
                            // unlike the tolerance and geometry rows below.
                            currentData.ActionMapping.RegulationSettings.xRegulationStart = Convert.ToDouble(valueString);
                            break;
                        case "RegulationStartCalculate":
                            currentData.ActionMapping.RegulationSettings.RegulationStartCalculate = Convert.ToBoolean(valueString);
                            break;
                        case "RegulationTolerance":
                            // The tolerance is entered in percent and stored on a 0 to 255 scale.
                            // For example, 50 gives 127.5, and Math.Round's default to-even
                            // rounding turns it into 128. 100 gives 255.
                            currentData.ActionMapping.RegulationSettings.RegulationTolerance = (int)Math.Round(Convert.ToDouble(valueString) * 2.55, 0);
                            break;
                        case "RegulationGeometry":
                            // The geometry factor is stored in sixteenths as an integer. For
                            // example, 1.5 becomes 24. ReadCouplerSetPointFct divides by 16.0 to
                            // turn it back into a factor.
                            currentData.ActionMapping.RegulationSettings.RegulationGeometryFactor = (int)Math.Round(Convert.ToDouble(valueString) * 16, 0);
                            break;
                        case "RegulationSwitchLightOff":
                            currentData.ActionMapping.RegulationSettings.RegulationLightSwitchOff = Convert.ToBoolean(valueString);
                            break;

                        default:
                            ret = false;
                            break;
                    }
                }
            }
            catch
            {
            }
            return ret;
        }
        /// <summary>
        /// Click handler for a button whose Tag holds a DataInfo. Only the MeasureSetPoint event
        /// type does anything.
        /// </summary>
        private void ReadCouplerSetPoint(object sender, EventArgs e)
        {
            // This is an exact type comparison, so a control derived from Button does not pass it.
            if (sender.GetType() == typeof(System.Windows.Forms.Button))
            {
                if (((System.Windows.Forms.Button)sender).Tag.GetType() == typeof(Common.Global.DataInfo))
                {
                    Common.Global.DataInfo readEvent = (Common.Global.DataInfo)((System.Windows.Forms.Button)sender).Tag;

                    switch (readEvent.EventType)
                    {
                        case Common.Global.DataInfo.Events.MeasureSetPoint:
                            // Being offline or having no DaliUnit logs an error entry naming the
                            // product and opens no dialog. ReadCouplerSetPointFct repeats this
                            // check itself.
                            if (this.DaliUnit == null || !this.DaliUnit.IsOnline())
                            {
                                ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Logging.ALL,
                                    Resource.GetString("IDS_NotConnectedTo") + " " + Application.ProductName, "");
                            }
                            else
                            {
                                ReadCouplerSetPointFct(readEvent);
                            }
                            break;

                    }
                }
            }
        }
        /// <summary>
        /// Measures regulation reference values for the current ActionMapping. It collects the
        /// mapping's ballasts and light sensors, shows AppRegulationForm modally, and copies the
        /// accepted results back into RegulationSettings.
        /// </summary>
        private void ReadCouplerSetPointFct(Common.Global.DataInfo parDi)
        {
            List<List<Unit>> ballastIndexList = new List<List<Unit>>();
            ValidUInt16 groupAddress = new ValidUInt16();
            List<daliCmdEntry> daliCmdEntryList = new List<daliCmdEntry>();

            try
            {
                if (this.DaliUnit == null || !this.DaliUnit.IsOnline())
                {
                    ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Logging.ALL,
                        Resource.GetString("IDS_NotConnectedTo") + " " + Application.ProductName, "");
                }
                else
                {
                    // Work continues only when Common.Global.data.Check(true, true) returns true.
                    // Otherwise the method just reaches the finally block.
                    if (Common.Global.data.Check(true, true))
                    {
                        if (this.currentData.ActionMapping != null)
                        {
                            ActionMapping am = this.currentData.ActionMapping;
                            if (am != null)
                            {
                                // The event list player must stop before measuring. Whatever
                                // happens, the finally block restarts it on every exit path,
                                // including the ones where it was never stopped.
                                if (Common.Global.data.StopEventListPlayer())
                                {
                                    #region Prepare Window "Adjust user regulation"

                                    AppRegulationForm arf = new AppRegulationForm();

                                    // The form gets the current access level, the stored comment
                                    // and the connected unit. The comment is compared with the
                                    // form's copy later to detect edits.
                                    arf.AccessLevel = Common.Global.data.Access.Val;
                                    arf.Comment = am.RegulationSettings.Comment;
                                    arf.DaliUnit = this.DaliUnit;

                                    // Liste der zu messenden Vorschaltgeräte inkl. ReferenzQG
                                    ControlGearContainer tmpCntlGear = new ControlGearContainer(arf.DaliUnit.daliPortContainer);

                                    if (this.DaliUnit != null)
                                    {
                                        if (tmpCntlGear != null)
                                        {
                                            // The reference ballast is taken from the unit's
                                            // control gear container by the port and address
                                            // stored in RegulationSettings, and it is shown with
                                            // the configured name.
                                            arf.ReferenceBallast = this.DaliUnit.controlGearContainer.GetMakeControlGear((byte)am.RegulationSettings.ReferenceBallast.Port, (byte)am.RegulationSettings.ReferenceBallast.Address);
                                            arf.ReferenceBallast.Titel.Text = am.RegulationSettings.ReferenceBallast.Name;

                                            // Every configured ballast's gear object gets its
                                            // configured name as title, so the dialog shows those
                                            // names instead of raw addresses.
                                            foreach (Professional.Unit tmpUnit in Cfg.unitList.Units)
                                            {
                                                if (tmpUnit.IsBallast())
                                                {
                                                    DaliControlGear.ControlGear cg = this.daliUnit.controlGearContainer.GetMakeControlGear((byte)tmpUnit.Port, (byte)tmpUnit.Address);

                                                    cg.Titel.Text = tmpUnit.Name;
                                                }
                                            }

                                            // The ballasts to measure are collected from every
                                            // group in the mapping. Groups without a grp object
                                            // are skipped.
                                            foreach (Professional.UnitInRoomGroup tmpUnitRoomGrp in am.Groups)
                                            {
                                                if (tmpUnitRoomGrp.grp != null)
                                                {
                                                    foreach (Unit tmpUnit in tmpUnitRoomGrp.grp.Ballasts)
                                                    {
                                                        if (tmpUnit != null)
                                                        {
                                                            switch (tmpUnit.GetState())
                                                            {
                                                                // Only ballasts in the Enabled or Failure state are
                                                                // measured. The Contains check adds a ballast once
                                                                // even when it belongs to several groups.
                                                                case Professional.Unit.unitState.Enabled:
                                                                case Professional.Unit.unitState.Failure:
                                                                    DaliControlGear.ControlGear cg = this.daliUnit.controlGearContainer.GetMakeControlGear((byte)tmpUnit.Port, (byte)tmpUnit.Address);
                                                                    if (!tmpCntlGear.Contains(cg))
                                                                    {
                                                                        tmpCntlGear.Add(cg);
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            arf.CollectGearContainerRegulation = tmpCntlGear;
                                        }
                                    }

                                    // Liste der zu messenden Lichtsensoren
                                    InputDeviceContainer tmpInput;

                                    // The sensor channels are looked up in the unit's element
                                    // named "InputDeviceContainer". If there is none, the form
                                    // gets an empty container.
                                    tmpInput = (InputDeviceContainer)arf.DaliUnit.GetElementByXmlName("InputDeviceContainer");

                                    // A separate container is filled with only the channels
                                    // selected for this regulation, not every channel of the unit.
                                    InputDeviceContainer tmpIdc = new InputDeviceContainer(null, null);

                                    if (tmpInput != null)
                                    {
                                        // Sensors are added only when the list is non-empty and a
                                        // reference ballast is set.
                                        if ((am.RegulationSettings != null) && (am.RegulationSettings.LightSensorList.Count > 0))
                                        {
                                            if (am.RegulationSettings.ReferenceBallast != null)
                                            {
                                                for (int i = 0; i < am.RegulationSettings.LightSensorList.Count; i++)
                                                {
                                                    // Each sensor is addressed by port, address and
                                                    // channel. A channel the container returns as null
                                                    // is skipped, so the form can receive fewer sensors
                                                    // than configured.
                                                    InputChannel idc = tmpInput.GetMakeInputDeviceChannel((byte)am.RegulationSettings.LightSensorList[i].Port, (byte)am.RegulationSettings.LightSensorList[i].Address, (byte)am.RegulationSettings.LightSensorList[i].channel);
                                                    if (idc != null)
                                                    {
                                                        idc.Name = am.RegulationSettings.LightSensorList[i].Name;
                                                        idc.Titel.Text = am.RegulationSettings.LightSensorList[i].Name;
                                                        tmpIdc.Add(idc);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    arf.LocalInputDeviceContainer = tmpIdc;
                                    // The stored sixteenths are converted back into a factor for
                                    // the form: 24 becomes 1.5.
                                    arf.GeometrieFaktor = am.RegulationSettings.RegulationGeometryFactor / 16.0;

                                    #endregion

                                    DialogResult res = DialogResult.Cancel;

                                    // CrashRestoreStop is posted before the modal dialog and
                                    // CrashRestoreStart after it, and the two calls stay paired
                                    // even when ShowDialog throws.
                                    Common.Global.data.AddEventMsg(DataInfo.Events.CrashRestoreStop);

                                    ProtocolCenter.Add(RaiseCategory.INFO, Logging.FILE, "Start adjust regulation", am.Name);

                                    try
                                    {
                                        // If ShowDialog throws, res stays Cancel, so none of the
                                        // form's results are stored.
                                        res = arf.ShowDialog();

                                    }
                                    catch { }
                                    ProtocolCenter.Add(RaiseCategory.INFO, Logging.FILE, "End adjust regulation", res.ToString());

                                    Common.Global.data.AddEventMsg(DataInfo.Events.CrashRestoreStart);
                                    // Results are stored only when the dialog closes with OK.
                                    if (res == DialogResult.OK)
                                    {  // store changed values
                                        bool changed = false;


                                        // A changed comment is saved and marks the document
                                        // changed on its own, independent of the measurement flags
                                        // below.
                                        if (String.Compare(arf.Comment, am.RegulationSettings.Comment) != 0)
                                        {
                                            am.RegulationSettings.Comment = arf.Comment;
                                            Common.Global.data.AddEventMsg(DataInfo.Events.DocumentChanged, true);
                                        }

                                        // Result_referenceOk covers both the sensor reading and
                                        // the ballast arc power, so both are stored together.
                                        if (arf.Result_referenceOk)
                                        {  // Regulation Parameter Sensorwert
                                            am.RegulationSettings.RegulationSensorResult = arf.Result_referenceSensorValue;
                                            am.RegulationSettings.RegulationArcPower255Prozent = arf.Result_referenceBallastValue;

                                            // The sensor's full-scale value is derived from the
                                            // resolution of the first light sensor, so this step
                                            // needs at least one entry in LightSensorList. For
                                            // example, resolution 8 gives 2^8 - 1 = 255.
                                            int MaxWert = (int)(Math.Pow(2, am.RegulationSettings.LightSensorList[0].resolution) - 1);
                                            // The set point becomes the reading as a percentage of
                                            // full scale. For example, a reading of 128 at
                                            // resolution 8 gives 128 / 255 * 100, about 50.2.
                                            am.RegulationSettings.RegulationSetPoint = ((double)am.RegulationSettings.RegulationSensorResult / (double)MaxWert) * 100;

                                            changed = true;
                                        }
                                        if (arf.Result_geometrieFactorOk)
                                        {   // Regulation Parameter Geometriefaktor
                                            changed = true;
                                            // The measured geometry factor is stored in
                                            // sixteenths, the same encoding as the grid row: 1.25
                                            // becomes 20.
                                            am.RegulationSettings.RegulationGeometryFactor = (int)Math.Round(arf.Result_geometrieFactor * 16, 0);
                                        }

                                        // After any stored measurement, a Selected event for the
                                        // current mapping is posted again and the document is
                                        // marked changed.
                                        if (changed)
                                        {
                                            DataInfo di = new DataInfo();
                                            //Mapping Group
                                            di.ActionMapping = null;
                                            if (this.currentData.ActionMapping != null)
                                            {
                                                di.ActionMapping = this.currentData.ActionMapping;
                                            }
                                            di.TypeInfo = DataType.ActionMapping;
                                            di.EventType = DataInfo.Events.Selected;
                                            Common.Global.data.AddEventMsg(di, DataInfo.Events.Selected);
                                            Common.Global.data.AddEventMsg(DataInfo.Events.DocumentChanged, true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the whole sequence is written to the log file instead of being
                // shown as an error entry.
                ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Logging.FILE, ex);
            }
            finally
            {
                // Runs on every exit, so the event list player restarts even after an early return
                // path or a caught exception.
                Common.Global.data.StartEventListPlayer();
            }
        }

        #endregion

        #region Group

        // Is the expander selected
        private void GetExpanderData_Group(object parData, PropertyExpanderData parExpanderData)
        {
            try
            {
                // Groups get a single General section. Its type string is matched against
                // ExpanderType when the grid rows are built.
                parExpanderData.Type = ExpanderType.Group.ToString();
                parExpanderData.AddEntry(ExpanderType.Group_General.ToString(), Resource.GetString("IDS_General"), null);
            }
            catch
            {
            }
        }
        // Is the required one of Controls.PropertyExpander.expanderData.Check_Function
        private void DlgGetStatusExpander_Group_General(PropertyExpanderDataEntry parExpanderDataEntry, ref Image parImage, ref string parImageName, ref string parImageResource, ref string parState)
        {
            try
            {
                // Only the image name and resource library are set. parImage and parState are left
                // as the caller passed them.
                parImageName = "Button_DocumentMap";
                parImageResource = "LibrarySyrovio";
            }
            catch
            {
            }
        }
        // Is the expander selected
        private void DlgGetGridData_Group_General(List<PropertyGridData> parGridDataList,
            PropertyExpanderData parExpanderData, PropertyExpanderDataEntry parCurrentExpander)
        {
            try
            {
                PropertyGridData pgd = null;
                string txtCategoryData = " " + Resource.GetString("IDS_Data");
                ExpanderType expanderType = getExpanderType(parCurrentExpander.Type);
                pgd = new PropertyGridData();
                pgd.Id = "Name";
                // TagList layout for group rows: index 0 is the expander type and index 1 the
                // group. The check and set handlers read the group from index 1.
                pgd.TagList.Add(expanderType);
                pgd.TagList.Add(this.currentData.Group);
                pgd.Category = txtCategoryData;
                pgd.HelpTxt = string.Empty;
                pgd.Visible = true;
                pgd.Editor = PropertyGridData.EditorType.Value;
                pgd.EditorParam = null;
                pgd.Text = Resource.GetString("IDS_Name");
                pgd.Val = this.currentData.Group.Name;
                pgd.ReadOnly = false;
                parGridDataList.Add(pgd);
            }
            catch
            {
            }
        }
        // Is the required one of Controls.PropertyExpander.expanderData.Check_Function
        private bool DlgCheckDataEntry_Group_General(PropertyGridData parPgd, ref string valueString,
            ref string parError)
        {
            // ret starts false, so a row without a group, an unknown Id, or an unchanged name is
            // rejected.
            bool ret = false;
            try
            {
                Group grp = null;
                if (parPgd.TagList.Count > 1)
                {
                    grp = parPgd.TagList[1] as Group;
                }

                if (grp != null)
                {
                    switch (parPgd.Id)
                    {
                        case "Name":
                            // The names are compared case-insensitively, so a rename that only
                            // changes letter case, such as "Hall" to "hall", returns false with no
                            // error text.
                            if (grp.Name.ToLower() != valueString.ToLower())
                            {
                                // NameCheck takes valueString by ref and may rewrite it. An empty
                                // error string means the name is accepted.
                                parError = Cfg.NameCheck(ref valueString, DataType.Group);
                                ret = parError.Length == 0;
                            }
                            break;
                    }
                }
            }
            catch
            {
            }
            return ret;
        }
        // Is the required one of Controls.PropertyExpander.expanderData.Set_Function
        private bool DlgSetDataEntry_Group_General(PropertyGridData parPgd, string valueString, ref string parError)
        {
            bool ret = false;
            try
            {
                Group grp = null;
                if (parPgd.TagList.Count > 1)
                {
                    grp = parPgd.TagList[1] as Group;
                }

                if (grp != null)
                {
                    switch (parPgd.Id)
                    {
                        case "Name":
                            // The configuration rename gets the old name, which is still on grp at
                            // this point. The NameChanged event is also posted before grp.Name is
                            // assigned, so listeners see the old Name on the group and the new one
                            // in ValueString.
                            Cfg.GroupNameChange(grp.Name, valueString);

                            DataInfo chgDi = new DataInfo();
                            chgDi.Group = grp;
                            chgDi.TypeInfo = DataType.Group;
                            chgDi.ValueString = valueString;
                            Common.Global.data.AddEventMsg(chgDi, DataInfo.Events.NameChanged);

                            grp.Name = valueString;
                            ret = true;
                            break;
                    }
                }
            }
            catch
            {
            }
            return ret;
        }

        #endregion

        #region Room

        // Is the expander selected
        private void GetExpanderData_Room(object parData, PropertyExpanderData parExpanderData)
        {
            try
            {
                // Rooms get a single General section, built by DlgGetGridData_Room_General.
                parExpanderData.Type = ExpanderType.Room.ToString();
                parExpanderData.AddEntry(ExpanderType.Room_General.ToString(), Resource.GetString("IDS_General"), null);
            }
            catch
            {
            }
        }
        // Is the required one of Controls.PropertyExpander.expanderData.Check_Function
        private void DlgGetStatusExpander_Room_General(PropertyExpanderDataEntry parExpanderDataEntry, ref Image parImage, ref string parImageName, ref string parImageResource, ref string parState)
        {
            try
            {
                // Like the group icon, this sets only the image name and library and leaves
                // parImage and parState unchanged.
                parImageName = "Button_DocumentMap";
                parImageResource = "LibrarySyrovio";
            }
            catch
            {
            }
        }
        // Is the expander selected
        private void DlgGetGridData_Room_General(List<PropertyGridData> parGridDataList,
            PropertyExpanderData parExpanderData, PropertyExpanderDataEntry parCurrentExpander)
        {
            try
            {
                PropertyGridData pgd = null;
                string txtCategoryData = " " + Resource.GetString("IDS_Data");
                ExpanderType expanderType = getExpanderType(parCurrentExpander.Type);
                pgd = new PropertyGridData();
                pgd.Id = "Name";
                // Room rows use the same layout as group rows: index 0 is the expander type and
                // index 1 the room. Condition device and event rows add an item index at position
                // 2.
                pgd.TagList.Add(expanderType);
                pgd.TagList.Add(this.currentData.Room);
                pgd.Category = txtCategoryData;
                pgd.HelpTxt = string.Empty;
                pgd.Visible = true;
                pgd.Editor = PropertyGridData.EditorType.Value;
                pgd.EditorParam = null;
                pgd.Text = Resource.GetString("IDS_Name");
                pgd.Val = this.currentData.Room.Name;
                pgd.ReadOnly = false;
                parGridDataList.Add(pgd);

                pgd = new PropertyGridData();
                pgd.Id = "Picture";
                pgd.TagList.Add(expanderType);
                pgd.TagList.Add(this.currentData.Room);
                pgd.Category = txtCategoryData;
                pgd.HelpTxt = string.Empty;
                pgd.Visible = true;
                // The picture row opens a file-load editor, and its EditorParam carries the
                // localized file filter.
                pgd.Editor = PropertyGridData.EditorType.FilenameLoad;
                pgd.EditorParam = Resource.GetString("IDS_FilePictureFilter");
                pgd.Text = Resource.GetString("IDS_FilePicture");
                pgd.Val = this.currentData.Room.picture;
                pgd.ReadOnly = false;
                parGridDataList.Add(pgd);

                // The logic-condition rows are built only for users with Expert access.
                if (Common.Global.data.Access.Check(AccessRight.Expert))
                {
                    #region logische Verknüpfung

                    // A room with no condParent owns its condition and can edit devices. A room
                    // with a parent only gets rows for the coupler states of its condition items.
                    if (this.currentData.Room.condParent == null)
                    {
                        pgd = new PropertyGridData();
                        pgd.Id = "ConditionActive";
                        pgd.TagList.Add(expanderType);
                        pgd.TagList.Add(this.currentData.Room);
                        pgd.Category = txtCategoryData;
                        pgd.HelpTxt = string.Empty;
                        pgd.Visible = true;
                        pgd.Editor = PropertyGridData.EditorType.YesNo;
                        pgd.EditorParam = null;
                        pgd.Text = Resource.GetString("IDS_LogicActive");
                        // The row shows the inverse of roomCondition.Enabled: "active" is true
                        // when Enabled is false. DlgSetDataEntry_Room_General inverts the value
                        // again when storing it.
                        bool enbl = !this.currentData.Room.roomCondition.Enabled;
                        pgd.Val = enbl;
                        // While other rooms are linked to this one through condRoomLst, the active
                        // switch is read-only.
                        bool noedit = this.currentData.Room.condRoomLst.Count > 0;
                        pgd.ReadOnly = noedit;
                        parGridDataList.Add(pgd);
                        // The device rows appear only when the condition shows as active, that is
                        // when Enabled is false.
                        if (!this.currentData.Room.roomCondition.Enabled)
                        {
                            SortedList<string, Unit> sl = new SortedList<string, Unit>();

                            List<Unit> lst = new List<Unit>();
                            Unit current = null;
                            bool none = false;

                            // lst gathers the couplers already used by this condition, once each.
                            // Each device row then offers only unused devices plus its own.
                            for (int i = 0; i < currentData.Room.roomCondition.condItems.Count; i++)
                            {
                                if (currentData.Room.roomCondition.condItems[i].Coupler != null)
                                {
                                    if (!lst.Contains(currentData.Room.roomCondition.condItems[i].Coupler))
                                    {
                                        lst.Add(currentData.Room.roomCondition.condItems[i].Coupler);
                                    }
                                }
                            }

                            // One row more than there are items allows a new device to be added,
                            // capped at Const.MaxLogicDevices.
                            int count = currentData.Room.roomCondition.condItems.Count + 1;
                            count = Math.Min(count, Const.MaxLogicDevices);

                            // i is the 1-based row number, and row i edits condItems[i - 1].
                            for (int i = 1; i <= count; i++)
                            {
                                pgd = new PropertyGridData();

                                none = true;
                                sl.Clear();
                                current = null;

                                // The "none" choice is offered on the extra row and on a row whose
                                // following item (condItems[i]) has no coupler. For example, with
                                // two filled items, count is 3: row 1 gets no "none" choice, while
                                // rows 2 and 3 do, so only trailing entries can be cleared.
                                if ((i == count) ||
                                    (i >= currentData.Room.roomCondition.condItems.Count))
                                {
                                    none = true;
                                }
                                else
                                {
                                    none = currentData.Room.roomCondition.condItems[i].Coupler == null;
                                }

                                // leer am Ende der ComboBox erlauben
                                if (none)
                                {
                                    pgd.AddEntry(Resource.GetString("IDS_NoneComboBox"), "");
                                }

                                // For the extra row past the last item, current stays null.
                                if (i <= currentData.Room.roomCondition.condItems.Count)
                                    current = currentData.Room.roomCondition.condItems[i - 1].Coupler;

                                // The candidates are the logic devices that no other row uses,
                                // plus this row's own device. The SortedList orders them by name,
                                // and two devices with the same name would make Add throw, ending
                                // the row building in the outer catch.
                                foreach (Unit u in Cfg.UnitList.Units)
                                {
                                    if (u.IsLogicDevice())
                                    {
                                        if (!lst.Contains(u) || (current == u))
                                        {
                                            sl.Add(u.Name, u);
                                        }
                                    }
                                }
                                pgd.Id = "ConditionDevice";
                                pgd.TagList.Add(expanderType);
                                pgd.TagList.Add(this.currentData.Room);
                                // The zero-based item index goes into TagList index 2, where the
                                // check and set handlers read it as intValue.
                                pgd.TagList.Add(i - 1);
                                pgd.Category = txtCategoryData;
                                pgd.HelpTxt = string.Empty;
                                pgd.Visible = true;
                                pgd.Editor = PropertyGridData.EditorType.Value;
                                pgd.EditorParam = null;
                                string hlp = Resource.GetString("IDS_LogicDevice") + " " + i.ToString();
                                pgd.Text = hlp;
                                // The stored value is the unit id. The entries map display names
                                // to ids, and the "none" entry maps to an empty string.
                                pgd.Val = current != null ? current.id : "";

                                foreach (KeyValuePair<string, Unit> kvp in sl)
                                {
                                    pgd.AddEntry(kvp.Value.Name, kvp.Value.id);
                                }

                                pgd.ReadOnly = false;
                                parGridDataList.Add(pgd);

                                // Building stops after the first row with no device, so at most
                                // one empty device row is shown.
                                if (current == null)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {  // die logische Verknüpfung muss offen sein
                        bool hasNoUsedEntry = false;
                        int countNoUsed = 0;

                        for (int i = 0; i < currentData.Room.roomCondition.condItems.Count; i++)
                        {
                            if (currentData.Room.roomCondition.condItems[i].CouplerState == CouplerEvent.NotUsed)
                            {
                                countNoUsed++;
                            }
                        }
                        // hasNoUsedEntry is true when at least two items are in a state other than
                        // NotUsed. For example, three items with one NotUsed gives 3 > 2, true.
                        // With two NotUsed it gives 3 > 3, false, and then only rows already
                        // NotUsed are offered that choice, so at least one item keeps an On or Off
                        // state.
                        hasNoUsedEntry = currentData.Room.roomCondition.condItems.Count > (countNoUsed + 1);

                        for (int i = 0; i < currentData.Room.roomCondition.condItems.Count; i++)
                        {
                            if (currentData.Room.roomCondition.condItems[i].Coupler != null)
                            {
                                pgd = new PropertyGridData();
                                pgd.Id = "ConditionDeviceEvent";
                                pgd.TagList.Add(expanderType);
                                pgd.TagList.Add(this.currentData.Room);
                                pgd.TagList.Add(i);
                                pgd.Category = txtCategoryData;
                                pgd.HelpTxt = string.Empty;
                                pgd.Visible = true;
                                pgd.Editor = PropertyGridData.EditorType.Value;
                                pgd.EditorParam = null;
                                string hlp = currentData.Room.roomCondition.condItems[i].Coupler.Name;
                                pgd.Text = hlp;
                                pgd.Val = currentData.Room.roomCondition.condItems[i].CouplerState;

                                // The On state is labelled as closed and Off as open.
                                pgd.AddEntry(Resource.GetString("IDS_State_Closed"), CouplerEvent.On);
                                pgd.AddEntry(Resource.GetString("IDS_State_Open"), CouplerEvent.Off);

                                if (hasNoUsedEntry || (currentData.Room.roomCondition.condItems[i].CouplerState == CouplerEvent.NotUsed))
                                    pgd.AddEntry(Resource.GetString("IDS_State_NotUsed"), CouplerEvent.NotUsed);

                                pgd.ReadOnly = false;
                                parGridDataList.Add(pgd);
                            }
                        }
                    }
                    #endregion
                }
            }
            catch
            {
            }
        }
        // Is the required one of Controls.PropertyExpander.expanderData.Check_Function
        private bool DlgCheckDataEntry_Room_General(PropertyGridData parPgd, ref string valueString, ref string parError)
        {
            bool ret = false;
            try
            {
                Room room = null;
                // intValue stays -1 unless the row carries a third tag. The cast needs that tag to
                // be an int, or the call ends in the catch and returns false.
                int intValue = -1;
                if (parPgd.TagList.Count > 1)
                {
                    room = parPgd.TagList[1] as Room;
                }
                if (parPgd.TagList.Count > 2)
                {
                    intValue = (int)parPgd.TagList[2];
                }

                if (room != null)
                {
                    switch (parPgd.Id)
                    {
                        case "Name":
                            if (room.Name.ToLower() != valueString.ToLower())
                            {
                                parError = Cfg.NameCheck(ref valueString, DataType.Room);
                                ret = parError.Length == 0;
                            }
                            break;

                        // The condition rows are accepted without checks. Their choices are
                        // already limited by the entries built with the grid rows.
                        case "ConditionActive":
                            ret = true;
                            break;

                        case "ConditionDevice":
                            ret = true;
                            break;

                        case "ConditionDeviceEvent":
                            ret = true;
                            break;

                        case "Picture":
                            // An empty picture path is accepted and clears the picture. A
                            // non-empty path must name an existing file, or the localized
                            // file-not-exist error is returned.
                            if (valueString.Length > 0)
                            {
                                if (System.IO.File.Exists(valueString))
                                {
                                    ret = true;
                                }
                                else
                                {
                                    parError = Resource.GetString("IDS_E_FileNotExist");
                                }
                            }
                            else
                            {
                                ret = true;
                            }
                            break;
                    }
                }
            }
            catch
            {
            }
            return ret;
        }
        // Is the required one of Controls.PropertyExpander.expanderData.Set_Function
        private bool DlgSetDataEntry_Room_General(PropertyGridData parPgd, string valueString, ref string parError)
        {
            bool ret = false;
            try
            {
                Room room = null;
                int intValue = -1;
                if (parPgd.TagList.Count > 1)
                {
                    room = parPgd.TagList[1] as Room;
                }
                if (parPgd.TagList.Count > 2)
                {
                    intValue = (int)parPgd.TagList[2];
                }

                if (room != null)
                {
                    switch (parPgd.Id)
                    {
                        case "Name":
                            // The rename is passed to the configuration and announced through
                            // NameChanged. Unlike the group handler, this method does not assign
                            // room.Name itself.
                            Cfg.RoomNameChange(room.Name, valueString);

                            DataInfo chgDi = new DataInfo();
                            chgDi.Room = room;
                            chgDi.TypeInfo = DataType.Room;
                            chgDi.ValueString = valueString;
                            Common.Global.data.AddEventMsg(chgDi, DataInfo.Events.NameChanged);

                            ret = true;
                            break;

                        case "ConditionActive":
                            // The stored Enabled flag is the inverse of the grid value. Each
                            // linked room gets the inverse of this room's flag, which is the grid
                            // value itself: choosing "Yes" sets this room to false and every
                            // linked room to true.
                            room.roomCondition.Enabled = !System.Convert.ToBoolean(valueString);
                            foreach (Room rm in room.condRoomLst)
                            {
                                rm.roomCondition.Enabled = !room.roomCondition.Enabled;
                            }
                            ret = true;
                            break;

                        case "ConditionDevice":
                            if (intValue != -1)
                            {
                                // _actUnit is null when the id matches no unit, for example the
                                // empty id of the "none" entry.
                                Unit _actUnit = Cfg.UnitGetById(valueString);

                                // An index past the end adds a new item with the On state to this
                                // room and to every linked room. A null unit adds nothing.
                                if (intValue >= room.roomCondition.condItems.Count)
                                {
                                    // Neuer Eintrag mit Koppler
                                    if (_actUnit != null)
                                    {
                                        room.roomCondition.Add(_actUnit, CouplerEvent.On);

                                        foreach (Room rm in room.condRoomLst)
                                        {
                                            rm.roomCondition.Add(_actUnit, CouplerEvent.On);
                                        }
                                    }
                                }
                                else
                                {
                                    // Ändere Koppler
                                    room.roomCondition.condItems[intValue].Coupler = _actUnit;

                                    foreach (Room rm in room.condRoomLst)
                                    {
                                        rm.roomCondition.condItems[intValue].Coupler = room.roomCondition.condItems[intValue].Coupler;
                                    }
                                }

                                ret = true;
                            }
                            break;

                        case "ConditionDeviceEvent":
                            // The event state is changed only on this room's item, not on linked
                            // rooms. ret is true even when no index was tagged and nothing
                            // changed.
                            if (intValue != -1)
                            {
                                room.roomCondition.condItems[intValue].CouplerState =
                                    (CouplerEvent)Enum.Parse(typeof(CouplerEvent), valueString, true);
                            }

                            ret = true;
                            break;

                        case "Picture":
                            // Only a different path is stored. The change posts a Selected event
                            // for the room, while an unchanged path returns false and posts
                            // nothing.
                            if (room.picture != valueString)
                            {
                                room.picture = valueString;
                                ret = true;

                                DataInfo picDi = new DataInfo();
                                picDi.Room = room;
                                picDi.TypeInfo = DataType.Room;
                                Common.Global.data.AddEventMsg(picDi, DataInfo.Events.Selected);
                            }
                            break;

                    }
                }
            }
            catch
            {
            }
            return ret;
        }

        #endregion

        #region Unit

        // Is the expander selected
        private void GetExpanderData_Unit(object parData, PropertyExpanderData parExpanderData)
        {
            try
            {
                parExpanderData.Type = ExpanderType.Unit.ToString();
                parExpanderData.AddEntry(ExpanderType.Unit_General.ToString(), Resource.GetString("IDS_General"), null);
                // The Publish section is added only for a coupler unit, and only when the
                // LANDevelop or KNX feature flag is set in devFeatures.
                if ((currentData.Unit != null) && currentData.Unit.IsCoupler())
                {
                    if (((Common.Global.data.devFeatures & (Common.Global.data.Features.LANDevelop)) == (Common.Global.data.Features.LANDevelop))
                        || ((Common.Global.data.devFeatures & Common.Global.data.Features.KNX) == Common.Global.data.Features.KNX))
                    {  // Feature für SyrovioTest nicht freigeben
                        parExpanderData.AddEntry(ExpanderType.Unit_Publish.ToString(), Resource.GetString("IDS_Publish"), null);
                    }
                }
            }
            catch
            {
            }
        }
        // Is the required one of Controls.PropertyExpander.expanderData.Check_Function
        private void DlgGetStatusExpander_Unit_General(PropertyExpanderDataEntry parExpanderDataEntry, ref Image parImage, ref string parImageName, ref string parImageResource, ref string parState)
        {
            try
            {
                // The General section uses the same document-map icon as groups and rooms.
                parImageName = "Button_DocumentMap";
                parImageResource = "LibrarySyrovio";
            }
            catch
            {
            }
        }
        // Is the required one of Controls.PropertyExpander.expanderData.Check_Function
        private void DlgGetStatusExpander_Unit_Publish(PropertyExpanderDataEntry parExpanderDataEntry, ref Image parImage, ref string parImageName, ref string parImageResource, ref string parState)
        {
            try
            {
                // The Publish section is told apart by the setup icon from the same library.
                parImageName = "Button_Setup";
                parImageResource = "LibrarySyrovio";
            }
            catch
            {
            }
        }
        #endregion

    }

}
