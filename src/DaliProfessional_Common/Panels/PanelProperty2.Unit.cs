/*
 * Builds, validates and applies the property-grid rows for one unit in this tool window, split
 * into a general group and a publish group. The DlgGetGridData methods read currentData.Unit and
 * append PropertyGridData rows, each tagged with the expander type at TagList[0] and the unit at
 * TagList[1]. The DlgCheckDataEntry and DlgSetDataEntry methods later take the unit back from
 * TagList[1] and switch on the row Id, so an Id string must match across all three stages. A check
 * method may rewrite the entered text through its ref parameter, for example clamping a level,
 * before the set method parses it and stores it on the unit. Each method ends in an empty catch,
 * so an exception ends its work quietly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Common;
using Common.Controls;
using Common.Global;
using Common.Win32;
using Professional;
using unitState = Professional.Unit.unitState;

namespace DaliProfessional_Common.Panels
{
    public partial class PanelProperty2 : ToolWindow
    {
        #region DlgGetGridData

        #region General

        /// <summary>
        /// Appends the general rows for currentData.Unit to parGridDataList in display order. The
        /// order is name, then DALI firmware and product data, status, timer fields, DALI
        /// addressing details, and finally editors chosen by unit.type. Nothing is added when no
        /// unit is selected. parExpanderData is not read; parCurrentExpander only supplies the
        /// expander type that is tagged onto every row.
        /// </summary>
        private void DlgGetGridData_Unit_General(List<PropertyGridData> parGridDataList, PropertyExpanderData parExpanderData, PropertyExpanderDataEntry parCurrentExpander)
        {
            // An exception stops the building, but any rows appended before it stay in
            // parGridDataList.
            try
            {
                #region Init

                PropertyGridData pgd = null;
                // Every row built by this method shares this localized category, so they all group
                // under one heading.
                string category = " " + Common.Resource.GetString("IDS_Data");
                // Stored as the first tag of each row. The unit is always the second tag, which is
                // the position the check and set methods read.
                ExpanderType et = getExpanderType(parCurrentExpander.Type);
                string txt;
                List<int> level = new List<int>();
                string prefix = string.Empty;
                string product;

                #endregion

                if (currentData.Unit != null)
                {
                    #region Name

                    // Name is the only editable row in this opening block. A new value passes
                    // through the "Name" case of the check method and then the set method.
                    pgd = new PropertyGridData();
                    pgd.Id = "Name";
                    pgd.TagList.Add(et);
                    pgd.TagList.Add(currentData.Unit);                    
                    pgd.Category = category;
                    pgd.HelpTxt = string.Empty;          
                    pgd.Visible = true;
                    pgd.Editor = PropertyGridData.EditorType.Value;
                    pgd.EditorParam = null;
                    pgd.Text = Common.Resource.GetString("IDS_Name");
                    pgd.Val = currentData.Unit.Name;
                    pgd.ReadOnly = false;
                    parGridDataList.Add(pgd);

                    #endregion

                    #region Firmware

                    // Firmware, GTIN and product rows are shown only for DALI units.
                    if (currentData.Unit.IsDALI())
                    {
                        // Reset so that a unit without a version shows an empty cell rather than
                        // text from an earlier use of txt.
                        txt = string.Empty;

                        #region Version

                        pgd = new PropertyGridData();
                        pgd.Id = "Version";
                        pgd.TagList.Add(et);
                        pgd.TagList.Add(currentData.Unit);
                        pgd.Category = category;
                        pgd.HelpTxt = string.Empty;
                        pgd.Visible = true;
                        pgd.Editor = PropertyGridData.EditorType.Value;
                        pgd.EditorParam = null;
                        pgd.Text = Common.Resource.GetString("IDS_VersionFirmware");

                        // A version of 0.0 is treated as unknown and left blank. For example,
                        // major 2 and minor 5 give "2.5", while major 0 and minor 0 give an empty
                        // string.
                        if ((currentData.Unit.versionMajor != 0) || (currentData.Unit.versionMinor != 0))
                        {
                            txt = currentData.Unit.versionMajor.ToString() + "." + currentData.Unit.versionMinor.ToString();
                        }

                        pgd.Val = txt;                        
                        pgd.ReadOnly = true;
                        parGridDataList.Add(pgd);

                        #endregion

                        #region GTIN

                        // An empty GTIN suppresses both the GTIN row and the product lookup.
                        if (currentData.Unit.GTIN.Length > 0)
                        {
                            pgd = new PropertyGridData();
                            pgd.Id = "GTIN";
                            pgd.TagList.Add(et);
                            pgd.TagList.Add(currentData.Unit);
                            pgd.Category = category;
                            pgd.HelpTxt = string.Empty;
                            pgd.Visible = true;
                            pgd.Editor = PropertyGridData.EditorType.Value;
                            pgd.EditorParam = null;
                            pgd.Text = Common.Resource.GetString("IDS_GTIN");
                            pgd.Val = currentData.Unit.GTIN;
                            pgd.ReadOnly = true;
                            parGridDataList.Add(pgd);

                            // The product name is looked up from the GTIN. An empty result means
                            // no product row is added.
                            product = Common.Global.data.GetProductName(currentData.Unit.GTIN);

                            if (product.Length > 0)
                            {
                                pgd = new PropertyGridData();
                                pgd.Id = "ProductName";
                                pgd.TagList.Add(et);
                                pgd.TagList.Add(currentData.Unit);
                                pgd.Category = category;
                                pgd.HelpTxt = string.Empty;
                                pgd.Visible = true;
                                pgd.Editor = PropertyGridData.EditorType.Value;
                                pgd.EditorParam = null;
                                pgd.Text = Common.Resource.GetString("IDS_ProductName");
                                pgd.Val = product;
                                pgd.ReadOnly = true;
                                parGridDataList.Add(pgd);
                            }
                        }

                        #endregion
                    }

                    #endregion

                    #region Status

                    // Adds the enable selector and, for DALI units, a read-only status text.
                    // prefix is empty, so the labels appear without a prefix. Because the unit is
                    // passed, AddStatus reads unit.state and ignores the unitState.None argument.
                    AddStatus(parGridDataList, et, true, category, prefix, currentData.Unit, null, unitState.None);

                    #endregion

                    #region Time

                    // Only timer units get the start-time and weekday rows.
                    if (currentData.Unit.IsTimer())
                    {
                        AddTimer(parGridDataList, et, true, category, prefix, currentData.Unit, null, unitState.None);
                    }

                    if (currentData.Unit.IsLanInput())
                    {

                    }

                    if (currentData.Unit.IsLanOutput())
                    {
                    }

                    #endregion

                    #region Dali

                    // This block lists read-only addressing and identification values taken
                    // directly from the unit.
                    if (currentData.Unit.IsDALI())
                    {
                        #region DALI-Version

                        pgd = new PropertyGridData();
                        pgd.Id = "DaliVersion";
                        pgd.TagList.Add(et);
                        pgd.TagList.Add(currentData.Unit);
                        pgd.Category = category;
                        pgd.HelpTxt = string.Empty;
                        pgd.Visible = true;
                        pgd.Editor = PropertyGridData.EditorType.Value;
                        pgd.EditorParam = null;
                        pgd.Text = Common.Resource.GetString("IDS_DaliVersion");
                        // Read-only. No check or set case exists for "DaliVersion", so the row
                        // only displays the unit's field.
                        pgd.Val = currentData.Unit.daliVersion;
                        pgd.ReadOnly = true;
                        parGridDataList.Add(pgd);

                        #endregion

                        #region Port

                        pgd = new PropertyGridData();
                        pgd.Id = "Port";
                        pgd.TagList.Add(et);
                        pgd.TagList.Add(currentData.Unit);
                        pgd.Category = category;
                        pgd.HelpTxt = string.Empty;
                        pgd.Visible = true;
                        pgd.Editor = PropertyGridData.EditorType.Value;
                        pgd.EditorParam = null;
                        pgd.Text = Common.Resource.GetString("IDS_Port");
                        // PortName and AddressName supply display text here. The "Port" and
                        // "Address" set cases instead write the parsed integers to unit.Port and
                        // unit.Address.
                        pgd.Val = currentData.Unit.PortName();
                        pgd.ReadOnly = true;
                        parGridDataList.Add(pgd);

                        #endregion

                        #region Address

                        pgd = new PropertyGridData();
                        pgd.Id = "Address";
                        pgd.TagList.Add(et);
                        pgd.TagList.Add(currentData.Unit);
                        pgd.Category = category;
                        pgd.HelpTxt = string.Empty;
                        pgd.Visible = true;
                        pgd.Editor = PropertyGridData.EditorType.Value;
                        pgd.EditorParam = null;
                        pgd.Text = Common.Resource.GetString("IDS_Address");
                        pgd.Val = currentData.Unit.AddressName();
                        pgd.ReadOnly = true;
                        parGridDataList.Add(pgd);

                        #endregion

                        #region Channel

                        // The Channels row appears only for gateways. A count of 0 shows "0"; any
                        // other count shows a range starting at 1, so 4 channels appear as "1..4".
                        if (currentData.Unit.IsGateway())
                        {
                            if (currentData.Unit.NumberOfChannels == 0)
                            {
                                txt = "0";
                            }
                            else
                            {
                                txt = "1.." + currentData.Unit.NumberOfChannels.ToString();
                            }

                            pgd = new PropertyGridData();
                            pgd.Id = "Channels";
                            pgd.TagList.Add(et);
                            pgd.TagList.Add(currentData.Unit);
                            pgd.Category = category;
                            pgd.HelpTxt = string.Empty;
                            pgd.Visible = true;
                            pgd.Editor = PropertyGridData.EditorType.Value;
                            pgd.EditorParam = null;
                            pgd.Text = Common.Resource.GetString("IDS_Channels");
                            pgd.Val = txt;
                            pgd.ReadOnly = true;
                            parGridDataList.Add(pgd);
                        }

                        // Every DALI unit except a ballast shows its own channel index.
                        if (!currentData.Unit.IsBallast())
                        {
                            pgd = new PropertyGridData();
                            pgd.Id = "ChannelIndex";
                            pgd.TagList.Add(et);
                            pgd.TagList.Add(currentData.Unit);
                            pgd.Category = category;
                            pgd.HelpTxt = string.Empty;
                            pgd.Visible = true;
                            pgd.Editor = PropertyGridData.EditorType.Value;
                            pgd.EditorParam = null;
                            pgd.Text = Common.Resource.GetString("IDS_Channel");
                            pgd.Val = currentData.Unit.channel.ToString();
                            pgd.ReadOnly = true;
                            parGridDataList.Add(pgd);
                        }

                        #endregion

                        #region RandomAddress

                        pgd = new PropertyGridData();
                        pgd.Id = "RandomAddress";
                        pgd.TagList.Add(et);
                        pgd.TagList.Add(currentData.Unit);
                        pgd.Category = category;
                        pgd.HelpTxt = string.Empty;
                        pgd.Visible = true;
                        pgd.Editor = PropertyGridData.EditorType.Value;
                        pgd.EditorParam = null;
                        pgd.Text = Common.Resource.GetString("IDS_RandomAddress");
                        // Random address and serial are shown as stored on the unit and cannot be
                        // edited.
                        pgd.Val = currentData.Unit.randomAddress;
                        pgd.ReadOnly = true;
                        parGridDataList.Add(pgd);

                        #endregion

                        #region Serial

                        pgd = new PropertyGridData();
                        pgd.Id = "Serial";
                        pgd.TagList.Add(et);
                        pgd.TagList.Add(currentData.Unit);
                        pgd.Category = category;
                        pgd.HelpTxt = string.Empty;
                        pgd.Visible = true;
                        pgd.Editor = PropertyGridData.EditorType.Value;
                        pgd.EditorParam = null;
                        pgd.Text = Common.Resource.GetString("IDS_Serial");
                        pgd.Val = currentData.Unit.serial;
                        pgd.ReadOnly = true;
                        parGridDataList.Add(pgd);

                        #endregion

                        #region Current

                        // The current reading is omitted only when GetState returns exactly
                        // InvalidAddress.
                        if (currentData.Unit.GetState() != unitState.InvalidAddress)
                        {
                            pgd = new PropertyGridData();
                            pgd.Id = "Current";
                            pgd.TagList.Add(et);
                            pgd.TagList.Add(currentData.Unit);
                            pgd.Category = category;
                            pgd.HelpTxt = string.Empty;
                            pgd.Visible = true;
                            pgd.Editor = PropertyGridData.EditorType.Value;
                            pgd.EditorParam = null;
                            // The label joins the current caption with its measuring-unit caption
                            // in parentheses.
                            txt = Common.Resource.GetString("IDS_Current") + " (" + Common.Resource.GetString("IDS_CurrentUnit") + ")";
                            pgd.Text = txt;

                            pgd.Val = currentData.Unit.current;
                            pgd.ReadOnly = true;
                            parGridDataList.Add(pgd);
                        }

                        #endregion
                    }

                    #endregion

                    #region Editors

                    // Editable rows specific to the unit type follow. Types other than ballast,
                    // push button and switch add nothing here.
                    switch (currentData.Unit.type)
                    {
                        case DataType.Ballast:
                            #region Device-Type

                            // Device type is shown as text through ToString and is read-only.
                            pgd = new PropertyGridData();
                            pgd.Id = "DeviceType";
                            pgd.TagList.Add(et);
                            pgd.TagList.Add(currentData.Unit);
                            pgd.Category = category;
                            pgd.HelpTxt = string.Empty;
                            pgd.Visible = true;
                            pgd.Editor = PropertyGridData.EditorType.Value;
                            pgd.EditorParam = null;
                            pgd.Text = Common.Resource.GetString("IDS_DeviceType");
                            pgd.Val = currentData.Unit.deviceType.ToString();
                            pgd.ReadOnly = true;
                            parGridDataList.Add(pgd);

                            #endregion

                            #region Levelphysmin
                            
                            // The physical minimum is read-only. It also serves as the lower bound
                            // of the minimum-level slider below.
                            pgd = new PropertyGridData();
                            pgd.Id = "LevelPhysMin";
                            pgd.TagList.Add(et);
                            pgd.TagList.Add(currentData.Unit);
                            pgd.Category = category;
                            pgd.HelpTxt = string.Empty;
                            pgd.Visible = true;
                            pgd.Editor = PropertyGridData.EditorType.Value;
                            pgd.EditorParam = null;
                            pgd.Text = Common.Resource.GetString("IDS_PhysicalMinLevel");
                            pgd.Val = currentData.Unit.physMinlevel;
                            pgd.ReadOnly = true;
                            parGridDataList.Add(pgd);

                            #endregion

                            #region Slider-MinLevel

                            // The minimum-level slider runs from the physical minimum up to the
                            // current maximum level, so the two sliders do not overlap when the
                            // grid is built. The check method enforces similar bounds on typed
                            // input.
                            pgd = new PropertyGridData();
                            pgd.Id = "LevelMin";
                            pgd.TagList.Add(et);
                            pgd.TagList.Add(currentData.Unit);
                            pgd.Category = category;
                            pgd.HelpTxt = string.Empty;
                            pgd.Visible = true;
                            pgd.Editor = PropertyGridData.EditorType.Level;
                            pgd.EditorParam = null;
                            pgd.Text = Common.Resource.GetString("IDS_MinLevel");
                            pgd.Val = currentData.Unit.minLevel;
                            pgd.ValMin = currentData.Unit.physMinlevel;
                            pgd.ValMax = currentData.Unit.maxLevel;                            
                            // 256 steps cover the level values 0 to 255.
                            pgd.Steps = 256;
                            pgd.Decimals = Common.Const.Level_Decimals;
                            pgd.ReadOnly = false;
                            parGridDataList.Add(pgd);

                            #endregion

                            #region Slider-MaxLevel

                            // The maximum slider runs from the current minimum level up to 254,
                            // which matches the upper clamp in the check method.
                            pgd = new PropertyGridData();
                            pgd.Id = "LevelMax";
                            pgd.TagList.Add(et);
                            pgd.TagList.Add(currentData.Unit);
                            pgd.Category = category;
                            pgd.HelpTxt = string.Empty;
                            pgd.Visible = true;
                            pgd.Editor = PropertyGridData.EditorType.Level;
                            pgd.EditorParam = null;
                            pgd.Text = Common.Resource.GetString("IDS_MaxLevel");
                            pgd.Val = currentData.Unit.maxLevel;
                            pgd.ValMin = currentData.Unit.minLevel;
                            pgd.ValMax = 254;
                            pgd.Steps = 256;
                            pgd.Decimals = Common.Const.Level_Decimals;
                            pgd.ReadOnly = false;
                            parGridDataList.Add(pgd);

                            #endregion

                            #region LevelFailure - global

                            // Choice row: true selects the global setting and false the individual
                            // one. Its value is stored by the "LevelFailureGlobal" set case; no
                            // check case exists for it.
                            pgd = new PropertyGridData();
                            pgd.Id = "LevelFailureGlobal";
                            pgd.TagList.Add(et);
                            pgd.TagList.Add(currentData.Unit);
                            pgd.Category = category;
                            pgd.HelpTxt = string.Empty;
                            pgd.Visible = true;
                            pgd.Editor = PropertyGridData.EditorType.Value;
                            pgd.EditorParam = null;
                            pgd.Text = Common.Resource.GetString("IDS_SystemFailureLevelMode");
                            pgd.Val = currentData.Unit.systemFailureLevelGlobal;
                            pgd.AddEntry(Common.Resource.GetString("IDS_GlobalSetting"), true);
                            pgd.AddEntry(Common.Resource.GetString("IDS_IndividualSetting"), false);
                            pgd.ReadOnly = false;
                            parGridDataList.Add(pgd);

                            // The individual failure-level row exists only while the global
                            // setting is off. Changing the mode does not add or remove the row
                            // within this method; only a later rebuild of the rows does.
                            if (!currentData.Unit.systemFailureLevelGlobal)
                            {
                                #region LevelFailure - individual

                                pgd = new PropertyGridData();
                                pgd.Id = "LevelFailure";
                                pgd.TagList.Add(et);
                                pgd.TagList.Add(currentData.Unit);
                                pgd.Category = category;
                                pgd.HelpTxt = string.Empty;
                                pgd.Visible = true;
                                pgd.Editor = PropertyGridData.EditorType.Level;
                                pgd.EditorParam = null;
                                pgd.Text = Common.Resource.GetString("IDS_SystemFailureLevel");
                                pgd.Val = currentData.Unit.systemFailureLevel;
                                // Unlike the min and max sliders, the failure level spans the full
                                // 0..255 range, which matches its clamp in the check method.
                                pgd.ValMin = 0;
                                pgd.ValMax = 255;
                                pgd.Steps = 256;
                                pgd.Decimals = Common.Const.Level_Decimals;
                                pgd.ReadOnly = false;
                                parGridDataList.Add(pgd);

                                #endregion
                            }

                            #endregion

                            #region LevelPowerOn - global

                            // Same global/individual pattern as the failure level, applied to the
                            // power-on level.
                            pgd = new PropertyGridData();
                            pgd.Id = "LevelPowerOnGlobal";
                            pgd.TagList.Add(et);
                            pgd.TagList.Add(currentData.Unit);
                            pgd.Category = category;
                            pgd.HelpTxt = string.Empty;
                            pgd.Visible = true;
                            pgd.Editor = PropertyGridData.EditorType.Value;
                            pgd.EditorParam = null;
                            pgd.Text = Common.Resource.GetString("IDS_PowerOnLevelMode");
                            pgd.Val = currentData.Unit.powerOnLevelGlobal;
                            pgd.AddEntry(Common.Resource.GetString("IDS_GlobalSetting"), true);
                            pgd.AddEntry(Common.Resource.GetString("IDS_IndividualSetting"), false);
                            pgd.ReadOnly = false;
                            parGridDataList.Add(pgd);

                            // The individual power-on row appears only while the global setting is
                            // off.
                            if (!currentData.Unit.powerOnLevelGlobal)
                            {
                                #region LevelPowerOn - individual

                                pgd = new PropertyGridData();
                                pgd.Id = "LevelPowerOn";
                                pgd.TagList.Add(et);
                                pgd.TagList.Add(currentData.Unit);
                                pgd.Category = category;
                                pgd.HelpTxt = string.Empty;
                                pgd.Visible = true;
                                pgd.Editor = PropertyGridData.EditorType.Level;
                                pgd.EditorParam = null;
                                pgd.Text = Common.Resource.GetString("IDS_PowerOnLevel");
                                pgd.Val = currentData.Unit.powerOnLevel;
                                pgd.ValMin = 0;
                                pgd.ValMax = 255;
                                pgd.Steps = 256;
                                pgd.Decimals = Common.Const.Level_Decimals;
                                pgd.ReadOnly = false;
                                parGridDataList.Add(pgd);

                                #endregion
                            }

                            #endregion

                            #region LevelType

                            // Level type is offered only when the Color bit is set in the device
                            // feature flags. The bitwise AND test allows other feature bits to be
                            // set at the same time.
                            if ((Common.Global.data.devFeatures & Common.Global.data.Features.Color) == Common.Global.data.Features.Color)
                            {
                                pgd = new PropertyGridData();
                                pgd.Id = "LevelType";
                                pgd.TagList.Add(et);
                                pgd.TagList.Add(currentData.Unit);
                                pgd.Category = category;
                                pgd.HelpTxt = string.Empty;
                                pgd.Visible = true;
                                pgd.Editor = PropertyGridData.EditorType.Value;
                                pgd.EditorParam = null;
                                pgd.Text = Common.Resource.GetString("IDS_LevelType");
                                // The current supportedValue selects one of three entries. The set
                                // method turns the edited text back into the enum with Enum.Parse.
                                pgd.Val = currentData.Unit.supportedValue;
                                pgd.AddEntry(Common.Resource.GetString("IDS_LevelTypeStandard"), Unit.supportedValueType.level);
                                pgd.AddEntry(Common.Resource.GetString("IDS_LevelTypeColorTemperature"), Unit.supportedValueType.colorTemperature);
                                pgd.AddEntry(Common.Resource.GetString("IDS_LevelTypeRGB"), Unit.supportedValueType.RGB);
                                pgd.ReadOnly = false;
                                parGridDataList.Add(pgd);
                            }

                            #endregion

                            break;

                        // Push buttons and switches share one row whose value is the unit type
                        // itself, so choosing the other entry changes unit.type.
                        case DataType.PushButton:
                        case DataType.Switch:
                            #region PushButton - Switch

                            // Units that cannot take both roles show no mode selector.
                            if (currentData.Unit.CanBePushButtonOrSwitch())
                            {
                                pgd = new PropertyGridData();
                                pgd.Id = "Switch";
                                pgd.TagList.Add(et);
                                pgd.TagList.Add(currentData.Unit);
                                pgd.Category = category;
                                pgd.HelpTxt = string.Empty;
                                pgd.Visible = true;
                                pgd.Editor = PropertyGridData.EditorType.Value;
                                pgd.EditorParam = null;
                                pgd.Text = Common.Resource.GetString("IDS_Mode");
                                pgd.Val = currentData.Unit.type;
                                pgd.AddEntry(Common.Resource.GetString("IDS_Pushbutton"), DataType.PushButton);
                                pgd.AddEntry(Common.Resource.GetString("IDS_Switch"), DataType.Switch);
                                pgd.ReadOnly = false;
                                parGridDataList.Add(pgd);
                            }

                            #endregion
                            break;

                        default:

                            break;
                    }

                    #endregion
                }
            }
            catch { }
        }

        #endregion

        #region Publish

        /// <summary>
        /// Appends publish toggles, but only for couplers. Each toggle also depends on a feature
        /// flag, so a coupler with neither LANDevelop nor KNX set produces no rows. parExpanderData
        /// is not read.
        /// </summary>
        private void DlgGetGridData_Unit_Publish(List<PropertyGridData> parGridDataList, PropertyExpanderData parExpanderData, PropertyExpanderDataEntry parCurrentExpander)
        {
            try
            {
                #region Init

                PropertyGridData pgd = null;
                string category = " " + Common.Resource.GetString("IDS_Data");
                ExpanderType et = getExpanderType(parCurrentExpander.Type);

                #endregion

                if ((currentData.Unit != null) && (currentData.Unit.IsCoupler()))
                {
                    #region Lan

                    // The LAN toggle requires the LANDevelop bit in the device feature flags.
                    if ((Common.Global.data.devFeatures & Common.Global.data.Features.LANDevelop) == Common.Global.data.Features.LANDevelop)
                    {
                        pgd = new PropertyGridData();
                        pgd.Id = "PublishLan";
                        pgd.TagList.Add(et);
                        pgd.TagList.Add(currentData.Unit);
                        pgd.Category = category;
                        pgd.HelpTxt = string.Empty;
                        pgd.Visible = true;
                        // YesNo editor. Its text is parsed with bool.Parse in both the check and
                        // set methods.
                        pgd.Editor = PropertyGridData.EditorType.YesNo;
                        pgd.EditorParam = null;
                        pgd.Text = Common.Resource.GetString("IDS_LAN");
                        pgd.Val = currentData.Unit.publishLAN;
                        pgd.ReadOnly = false;
                        parGridDataList.Add(pgd);
                    }
                    
                    #endregion

                    #region KNX

                    // The KNX toggle requires the KNX bit and is independent of the LAN toggle.
                    if ((Common.Global.data.devFeatures & Common.Global.data.Features.KNX) == Common.Global.data.Features.KNX)
                    {
                        pgd = new PropertyGridData();
                        pgd.Id = "PublishKnx";
                        pgd.TagList.Add(et);
                        pgd.TagList.Add(currentData.Unit);
                        pgd.Category = category;
                        pgd.HelpTxt = string.Empty;
                        pgd.Visible = true;
                        pgd.Editor = PropertyGridData.EditorType.YesNo;
                        pgd.EditorParam = null;
                        pgd.Text = Common.Resource.GetString("IDS_Knx");
                        pgd.Val = currentData.Unit.publishKNX;
                        pgd.ReadOnly = false;
                        parGridDataList.Add(pgd);
                    }
                    
                    #endregion
                }
            }
            catch { }
        }

        #endregion

        #region helper methods

        /// <summary>
        /// Adds a selectable enabled/disabled row and, for DALI units, a read-only status text.
        /// parState takes the place of the unit state only when parUnit is null; parData is not
        /// read. Both rows use the Id "Status", but only the first is editable, so only that one
        /// reaches the set method's "Status" case.
        /// </summary>
        private void AddStatus(List<PropertyGridData> parGridDataList, ExpanderType parExpanderType, bool parVisible, string parCategory, string parPrefix, Unit parUnit, object parData, unitState parState)
        {
            PropertyGridData pgd = null;
            string name = string.Empty;
            string ack = string.Empty;
            unitState state;

            if (parUnit != null)
            {
                state = parUnit.state;
            }
            else
            {
                state = parState;
            }

            // Reduces the flag set to a single choice: any state containing the Enabled bit shows
            // Yes, and every other state shows No. For example, Enabled combined with Failure
            // still shows Yes.
            if ((state & unitState.Enabled) == unitState.Enabled)
            {
                state = unitState.Enabled;
            }
            else
            {
                state = unitState.Disabled;
            }


            #region Status - Select

            pgd = new PropertyGridData();
            pgd.Id = "Status";
            pgd.TagList.Add(parExpanderType);
            pgd.TagList.Add(parUnit);
            pgd.Category = parCategory;
            pgd.HelpTxt = string.Empty;
            pgd.Visible = parVisible;
            pgd.Editor = PropertyGridData.EditorType.Value;
            pgd.EditorParam = null;

            name = parPrefix;
            name += Common.Resource.GetString("IDS_Enable");

            pgd.Text = name;
            pgd.Val = state;
            // The entry values are unitState members. The set method's "Status" case parses the
            // edited text back as a unitState.
            pgd.AddEntry(Common.Resource.GetString("IDS_No"), unitState.Disabled);
            pgd.AddEntry(Common.Resource.GetString("IDS_Yes"), unitState.Enabled);                        

            pgd.ReadOnly = false;
            parGridDataList.Add(pgd);

            #endregion

            if (parUnit.IsDALI())
            {
                #region Status - Readonly

                // The state is read again because the first block overwrote it with only Enabled
                // or Disabled.
                if (parUnit != null)
                {
                    state = parUnit.state;
                }
                else
                {
                    state = parState;
                }

                // Merges the result of the unit's address check into the flags. An address problem
                // found now is therefore reported even when it is not stored in unit.state.
                state |= parUnit.CheckAddress();

                // Only one message is shown, chosen in a fixed priority: invalid address, not
                // available, failure, invalid firmware version, disabled, then active. A state
                // holding both Failure and Disabled therefore shows the failure text.
                if ((state & unitState.InvalidAddress) == unitState.InvalidAddress)
                {
                    ack = Unit.StateName(unitState.InvalidAddress);                    
                }        
                else if ((state & unitState.NotAvailable) == unitState.NotAvailable)
                {
                    ack = Unit.StateName(unitState.NotAvailable);
                }                        
                else if ((state & unitState.Failure) == unitState.Failure)
                {
                    ack = Unit.StateName(unitState.Failure);
                }              
                else if ((state & unitState.InvalidFirmwareVersion) == unitState.InvalidFirmwareVersion)
                {
                    ack = Unit.StateName(unitState.InvalidFirmwareVersion);
                }
                else if ((state & unitState.Disabled) == unitState.Disabled)
                {
                    ack = Unit.StateName(unitState.Disabled);
                }              
                else
                {
                    // Active is a resource string rather than a state name, because none of the
                    // tested flags matched.
                    ack = Common.Resource.GetString("IDS_Active");                    
                }

                pgd = new PropertyGridData();
                pgd.Id = "Status";
                pgd.TagList.Add(parExpanderType);
                pgd.TagList.Add(parUnit);
                pgd.Category = parCategory;
                pgd.HelpTxt = string.Empty;
                pgd.Visible = parVisible;
                pgd.Editor = PropertyGridData.EditorType.Value;
                pgd.EditorParam = null;

                name = parPrefix;
                name += Common.Resource.GetString("IDS_Status");

                pgd.Text = name;
                pgd.Val = ack;
                pgd.ReadOnly = true;
                parGridDataList.Add(pgd);
                
                #endregion
            }
        }

        /// <summary>
        /// Adds the start-time and weekday rows for a timer unit, each editable with its own
        /// editor. parUnit must not be null, since its start and daysOfWeek fields are read
        /// directly; parData and parState are not used.
        /// </summary>
        private void AddTimer(List<PropertyGridData> parGridDataList, ExpanderType parExpanderType, bool parVisible, string parCategory, string parPrefix, Unit parUnit, object parData, unitState parState)
        {
            PropertyGridData pgd = null;
            string name = string.Empty;

            #region Time

            pgd = new PropertyGridData();
            pgd.Id = "Time";
            pgd.TagList.Add(parExpanderType);
            pgd.TagList.Add(parUnit);
            pgd.Category = parCategory;
            pgd.HelpTxt = string.Empty;
            pgd.Visible = parVisible;
            pgd.Editor = PropertyGridData.EditorType.StartTime;
            pgd.EditorParam = null;

            // The label is built as prefix, start caption, then the time-unit caption in
            // parentheses.
            name = parPrefix;
            name += Common.Resource.GetString("IDS_TimeStart");
            name += " (";
            name += Common.Resource.GetString("IDS_TimeStartUnit");
            name += ")";

            pgd.Text = name;
            // The stored start value is shown as is. The "Time" set case stores edits with
            // DateTime.Parse.
            pgd.Val = parUnit.start;
            pgd.ReadOnly = false;
            parGridDataList.Add(pgd);

            #endregion

            #region Days of Week

            pgd = new PropertyGridData();
            pgd.Id = "DaysOfWeek";
            pgd.TagList.Add(parExpanderType);
            pgd.TagList.Add(parUnit);
            pgd.Category = parCategory;
            pgd.HelpTxt = string.Empty;
            pgd.Visible = parVisible;
            pgd.Editor = PropertyGridData.EditorType.WeekDay;
            pgd.EditorParam = null;

            name = parPrefix;
            name += Common.Resource.GetString("IDS_DaysOfWeek");

            pgd.Text = name;
            // daysOfWeek is an integer. The "DaysOfWeek" set case stores the edited text with
            // int.Parse.
            pgd.Val = parUnit.daysOfWeek;
            pgd.ReadOnly = false;
            parGridDataList.Add(pgd);

            #endregion
        }

        #endregion

        #endregion

        #region DlgCheckDataEntry

        #region General

        /// <summary>
        /// Validates text typed into a general row before it is stored: it takes the unit from
        /// TagList[1] and switches on the row Id. Returns false to reject the entry. The level
        /// cases never reject; instead they rewrite valueString to a clamped value that the caller
        /// receives through the ref parameter. parError is filled only by the name case. Ids with
        /// no case, and rows without a unit, are accepted.
        /// </summary>
        private bool DlgCheckDataEntry_Unit_General(PropertyGridData parPgd, ref string valueString, ref string parError)
        {
            bool ret = true;

            try
            {
                Unit unit = null;

                // Rows built in this file carry the unit as their second tag. A row with fewer
                // tags, or with a second tag that is not a Unit, skips every check and returns
                // true.
                if (parPgd.TagList.Count > 1)
                {
                    unit = parPgd.TagList[1] as Unit;
                }

                if (unit != null)
                {
                    switch (parPgd.Id)
                    {
                        case "Name":
                            #region Name

                            // Starts as rejected. A name equal to the current one when case is
                            // ignored, such as "Lamp" entered for "lamp", returns false without
                            // calling the name check.
                            ret = false;

                            if (unit.Name.ToLower() != valueString.ToLower())
                            {
                                // NameCheck receives valueString by reference, so it may adjust
                                // the text. It returns an error text, and an empty text means the
                                // name is accepted.
                                parError = Cfg.NameCheck(ref valueString, unit.type);
                                ret = parError.Length == 0;
                            }
                            break;

                        #endregion

                        #region Port

                        case "Port":
                            int port;

                            // Any integer outside Const.Port_Min..Const.Port_Max rejects the
                            // entry; the bounds themselves are accepted.
                            port = int.Parse(valueString);

                            if (port < Const.Port_Min) { ret = false; }
                            if (port > Const.Port_Max) { ret = false; }
                            break;

                        #endregion

                        #region Address

                        case "Address":
                            int address;

                            // Same inclusive range test as for the port, using the address limits.
                            address = int.Parse(valueString);

                            if (address < Const.Address_Min) { ret = false; }
                            if (address > Const.Address_Max) { ret = false; }
                            break;

                        #endregion

                        #region Enable

                        case "Enable":
                            bool enable;

                            // The text is only parsed; the result is not stored, and this case
                            // does not reject the entry.
                            enable = bool.Parse(valueString);
                            break;

                        #endregion
                        
                        #region Level

                        // Clamps in this order: to 0..254, then down to maxLevel, then up to
                        // physMinlevel. With maxLevel 200 and physMinlevel 50, an entry of 300
                        // becomes 254 and then 200, while an entry of 10 becomes 50. The
                        // physical-minimum step runs last, so it wins when it is above maxLevel.
                        case "LevelMin":
                            int levelMin;

                            levelMin = int.Parse(valueString);
                            
                            if (levelMin < 0) { levelMin = 0; }      // not allowed as a minimum value
                            if (levelMin > 254) { levelMin = 254; }  // not allowed as a minimum value
                            
                            if (levelMin > unit.maxLevel) { levelMin = unit.maxLevel; }
                            if (levelMin < unit.physMinlevel) { levelMin = unit.physMinlevel; }

                            valueString = levelMin.ToString();
                            break;

                        // Clamps to 0..254, then raises the value to at least minLevel and at
                        // least physMinlevel. With minLevel 100, an entry of 20 becomes 100 and an
                        // entry of 300 becomes 254.
                        case "LevelMax":
                            int levelMax;

                            levelMax = int.Parse(valueString);

                            if (levelMax < 0) { levelMax = 0; }      // not allowed as a maximum value
                            if (levelMax > 254) { levelMax = 254; }  // not allowed as a maximum value

                            if (levelMax < unit.minLevel) { levelMax = unit.minLevel; }
                            if (levelMax < unit.physMinlevel) { levelMax = unit.physMinlevel; }

                            valueString = levelMax.ToString();
                            break;

                        #endregion

                        #region LevelPowerOn/LevelFailure

                        case "LevelFailure":
                        case "LevelPowerOn":
                            int level;

                            // Individual power-on and failure levels are clamped to 0..255. For
                            // example, -3 becomes 0 and 400 becomes 255.
                            level = int.Parse(valueString);

                            if (level < 0) { level = 0; }
                            if (level > 255) { level = 255; }

                            valueString = level.ToString();
                            break;

                        #endregion

                        #region DaysOfWeek/Time

                        // These cases accept any text here; the text is parsed only in the set
                        // method.
                        case "DaysOfWeek":
                            ret = true;
                            break;

                        case "Time":
                            ret = true;
                            break;

                        #endregion

                        #region Category

                        case "Category":
                            ret = true;
                            break;

                        #endregion

                        default:
                            break;
                    }
                }
            }
            catch { }

            return ret;
        }

        #endregion

        #region Publish

        /// <summary>
        /// Checks the publish toggles the same way as the general method finds its unit. The bool
        /// is parsed but not used, and the method returns true for each row.
        /// </summary>
        private bool DlgCheckDataEntry_Unit_Publish(PropertyGridData parPgd, ref string valueString, ref string parError)
        {
            bool ret = true;

            try
            {
                Unit unit = null;

                if (parPgd.TagList.Count > 1)
                {
                    unit = parPgd.TagList[1] as Unit;
                }

                if (unit != null)
                {
                    switch (parPgd.Id)
                    {
                        case "PublishKnx":                            
                        case "PublishLan":
                            bool published;

                            published = bool.Parse(valueString);
                            break;

                        default:
                            break;
                    }
                }
            }
            catch { }

            return ret;
        }

        #endregion

        #endregion

        #region DlgSetDataEntry

        #region General

        /// <summary>
        /// Writes an accepted general-row value back to the unit found at TagList[1], converting
        /// valueString according to the row Id. The values are parsed again here, so the text must
        /// be in the form the check method left it. The method returns true on every path and does
        /// not write parError.
        /// </summary>
        private bool DlgSetDataEntry_Unit_General(PropertyGridData parPgd, string valueString, ref string parError)
        {
            bool ret = true;

            try
            {
                Unit unit = null;

                if (parPgd.TagList.Count > 1)
                {
                    unit = parPgd.TagList[1] as Unit;
                }

                if (unit != null)
                {
                    switch (parPgd.Id)
                    {
                        #region Name

                        case "Name":
                            // The rename goes through Cfg with the old and new names. Then an
                            // event message of kind NameChanged, carrying the unit, its type and
                            // the new text, is added to the global data.
                            Cfg.UnitNameChange(unit.Name, valueString);

                            DataInfo di = new DataInfo();
                            di.Unit = unit;
                            di.TypeInfo = unit.type;
                            di.ValueString = valueString;
                            Common.Global.data.AddEventMsg(di, DataInfo.Events.NameChanged);

                            break;

                        #endregion

                        #region Port

                        case "Port":
                            unit.Port = int.Parse(valueString);
                            break;

                        #endregion

                        #region Address

                        case "Address":
                            // The address integer is stored directly; the range test happened in
                            // the "Address" check case.
                            unit.Address = int.Parse(valueString);

                            break;

                        #endregion

                        #region LevelMin/LevelMax

                        case "LevelMin":
                            // Stores the value the check method clamped, so the minimum stays
                            // between the physical minimum and the maximum when it was checked
                            // first.
                            unit.minLevel = int.Parse(valueString);
                            break;

                        case "LevelMax":
                            unit.maxLevel = int.Parse(valueString);
                            break;

                        #endregion

                        #region LevelPowerOn/LevelFailure

                        case "LevelPowerOn":
                            unit.powerOnLevel = int.Parse(valueString);
                            break;

                        // The global flags arrive as the text of a bool entry, and bool.Parse
                        // accepts "True" or "False" in any letter case.
                        case "LevelPowerOnGlobal":
                            unit.powerOnLevelGlobal = bool.Parse(valueString);
                            break;

                        case "LevelFailure":
                            unit.systemFailureLevel = int.Parse(valueString);
                            break;

                        case "LevelFailureGlobal":
                            unit.systemFailureLevelGlobal = bool.Parse(valueString);
                            break;

                        #endregion

                        #region LevelType

                        case "LevelType":
                            // Enum.Parse with ignoreCase set to true maps the edited text back to
                            // supportedValueType.
                            unit.supportedValue = (Unit.supportedValueType)Enum.Parse(typeof(Unit.supportedValueType), valueString, true);
                            break;

                        #endregion

                        #region PushButton/Switch

                        case "Switch":
                            // Converts the chosen mode text to a DataType. Only a real change
                            // reassigns unit.type and passes the unit to
                            // Common.Global.data.CheckFunctionEvents.
                            DataType dataType = (DataType)Enum.Parse(typeof(DataType), valueString, true);

                            if (dataType != unit.type)
                            {
                                unit.type = dataType;
                                Common.Global.data.CheckFunctionEvents(unit);
                            }
                            break;

                        #endregion

                        #region DaysOfWeek

                        case "DaysOfWeek":
                            // The weekday value is stored as the integer parsed from the editor
                            // text.
                            unit.daysOfWeek = int.Parse(valueString);
                            break;

                        #endregion

                        #region Category

                        case "Category":
                            break;

                        #endregion

                        #region Time

                        case "Time":
                            // DateTime.Parse uses the current culture, so the start-time text must
                            // be in that culture's format.
                            unit.start = DateTime.Parse(valueString);
                            break;

                        #endregion      

                        #region Status

                        case "Status":
                            unitState state = unitState.Enabled;
                            // The initial Enabled value is replaced at once by the parsed state.
                            state = (unitState)Enum.Parse(typeof(unitState), valueString, true);

                            // Only Enabled and Disabled are handled; any other parsed state leaves
                            // unit.state unchanged.
                            switch (state)
                            {
                                // Enabling clears the Disabled bit and sets Enabled while keeping
                                // all other flags, so Disabled|Failure becomes Enabled|Failure.
                                // Disabling below does the reverse.
                                case unitState.Enabled:   
                                    // enabled
                                    unit.state = unit.state & ~unitState.Disabled;
                                    unit.state = unit.state | unitState.Enabled;
                                    break;

                                case unitState.Disabled:                                    
                                    // disabled
                                    unit.state = unit.state & ~unitState.Enabled;
                                    unit.state = unit.state | unitState.Disabled;
                                    break;
                            }
                            break;

                        #endregion

                        default:
                            break;
                    }
                }
            }
            catch { }

            return ret;
        }

        #endregion

        #region Publish

        /// <summary>
        /// Stores the LAN or KNX publish toggle on the unit found at TagList[1]. Other Ids are
        /// ignored, and the method returns true.
        /// </summary>
        private bool DlgSetDataEntry_Unit_Publish(PropertyGridData parPgd, string valueString, ref string parError)
        {
            bool ret = true;

            try
            {
                Unit unit = null;

                if (parPgd.TagList.Count > 1)
                {
                    unit = parPgd.TagList[1] as Unit;
                }

                if (unit != null)
                {
                    switch (parPgd.Id)
                    {
                        case "PublishLan":
                            unit.publishLAN = bool.Parse(valueString);
                            break;

                        case "PublishKnx":
                            unit.publishKNX = bool.Parse(valueString);
                            break;

                        default:
                            break;
                    }
                }
            }
            catch { }

            return ret;
        }

        #endregion

        #endregion
    }
}
