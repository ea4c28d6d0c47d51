/*
 * Feeds a docked property panel with editable rows for two areas, the application configuration
 * and the connected controller. For each section, a DlgGetGridData_* method builds
 * PropertyGridData rows with an Id, a localized label, an editor kind, the current value and a
 * read-only flag. The matching DlgCheckDataEntry_* method then validates an edited value by row
 * Id, and DlgSetDataEntry_* writes it into cfg, Common.Global.data or the device, so the Id
 * strings must agree across all three. GetExpanderData_Controller decides which controller
 * sections are offered, and the DlgGetStatusExpander_* methods pick header icons and state text.
 * Each method wraps its work in a try with an empty catch, so a failure leaves the list partly
 * filled or returns whatever value was set before the throw.
 */
using System;
using System.Collections.Generic;
using System.Text;
using WeifenLuo.WinFormsUI.Docking;

using Common;
using Common.Controls;
using DaliCommunication;

namespace DaliProfessional_Common.Panels
{
	public partial class PanelProperty2 : ToolWindow
	{
        #region data Configuration
        /// <summary>
        /// Builds the General configuration rows in list order: Name, LoadLastProjectAtStartup,
        /// CheckLampFailure, LampFailureReport, Language, ApplicationType. The three rows read from
        /// cfg are added only when cfg is non-null. LoadLastProjectAtStartup, Language and
        /// ApplicationType come from global data or Cfg and are added in every case.
        /// </summary>
        void DlgGetGridData_Configuration_General(List<PropertyGridData> parGridDataList, PropertyExpanderData parExpanderData, PropertyExpanderDataEntry parCurrentExpander)
		{
			try
			{
				PropertyGridData pgd = null;
				// Every grid builder in this file forms the category the same way, with a leading
				// space before the localized text, so all rows share one category string.
				string strCategory = " " + Resource.GetString("IDS_Data");
				// et marks each row through its TagList with the section it was built for.
				ExpanderType et = getExpanderType(parCurrentExpander.Type);

				if (cfg!= null)
				{
					pgd = new PropertyGridData();
					pgd.Id = "Name";
					pgd.TagList.Add(et);
					pgd.Category = strCategory;
					pgd.HelpTxt = string.Empty;
					pgd.Visible = true;
					pgd.Editor = PropertyGridData.EditorType.Value;
					pgd.EditorParam = null;
					pgd.Text = Resource.GetString("IDS_Name");
					pgd.Val = cfg.Name;
					// Shown read-only, so the grid offers no edit for the configuration name here.
					pgd.ReadOnly = true;
					parGridDataList.Add(pgd);
				}

				pgd = new PropertyGridData();
				pgd.Id = "LoadLastProjectAtStartup";
				pgd.TagList.Add(et);
				pgd.Category = strCategory;
				pgd.HelpTxt = string.Empty;
				pgd.Visible = true;
				pgd.Editor = PropertyGridData.EditorType.YesNo;
				pgd.EditorParam = null;
				pgd.Text = Resource.GetString("IDS_LoadLastProjectAtStartup");
				// Application-wide setting kept in Common.Global.data rather than in cfg, so
				// changing it does not touch the document.
				pgd.Val = Common.Global.data.loadLastProjectAtStartup;
				pgd.ReadOnly = false;
				parGridDataList.Add(pgd);

				if (cfg != null)
				{
					pgd = new PropertyGridData();
					pgd.Id = "CheckLampFailure";
					pgd.TagList.Add(et);
					pgd.Category = strCategory;
					pgd.HelpTxt = string.Empty;
					pgd.Visible = true;
					pgd.Editor = PropertyGridData.EditorType.YesNo;
					pgd.EditorParam = null;
					pgd.Text = Resource.GetString("IDS_CheckLampFailure");
					pgd.Val = cfg.CheckLampFailure;
					pgd.ReadOnly = false;
					parGridDataList.Add(pgd);

					// The report row exists only while CheckLampFailure is true at the moment the
					// list is built, so toggling the flag changes which rows appear the next time
					// this method runs.
					if (cfg.CheckLampFailure)
					{
						pgd = new PropertyGridData();
						pgd.Id = "LampFailureReport";
						pgd.TagList.Add(et);
						pgd.Category = strCategory;
						pgd.HelpTxt = string.Empty;
						pgd.Visible = true;
						pgd.Editor = PropertyGridData.EditorType.Value;
						pgd.EditorParam = null;
						pgd.Text = Resource.GetString("IDS_LampFailureReport");
						pgd.Val = cfg.LampFailureReport;
						// Each AddEntry pairs a display text with the enum value it stands for, so
						// this row offers exactly two choices, None and RelaysInternal.
						pgd.AddEntry(Resource.GetString("IDS_NoneComboBox"), Professional.Configuration.LampFailureReportType.None);
						pgd.AddEntry(Resource.GetString("IDS_RelaysInternal"), Professional.Configuration.LampFailureReportType.RelaysInternal);
						pgd.ReadOnly = false;
						parGridDataList.Add(pgd);
					}

				}

				pgd = new PropertyGridData();
				pgd.Id = "Language";
				pgd.TagList.Add(et);
				pgd.Category = strCategory;
				pgd.HelpTxt = string.Empty;
				pgd.Visible = true;
				pgd.Editor = PropertyGridData.EditorType.Value;
				pgd.EditorParam = null;
				pgd.Text = Resource.GetString("IDS_Language");
				// Val holds the current language, and each entry pairs a language's display Name
				// with its Culture.
				pgd.Val = Common.Global.data.languageSelection.CurrentLanguage;
				foreach (KeyValuePair<string, LanguageEntry> le in Common.Global.data.languageSelection.LanguageList)
				{
					pgd.AddEntry(le.Value.Name, le.Value.Culture);
				}
				pgd.ReadOnly = false;
				parGridDataList.Add(pgd);

				pgd = new PropertyGridData();
				pgd.Id = "ApplicationType";
				pgd.TagList.Add(et);
				pgd.Category = strCategory;
				pgd.HelpTxt = string.Empty;
				pgd.Visible = true;
				pgd.Editor = PropertyGridData.EditorType.Value;
				pgd.EditorParam = null;
				pgd.Text = Resource.GetString("IDS_ApplicationType");
				// Read from Cfg outside the cfg null check, so this row is added even when the
				// Name and lamp rows were skipped.
				pgd.Val = Cfg.ApplicationType;
				pgd.AddEntry(Resource.GetString("IDS_ApplicationTypeOffice"), Professional.Configuration.ApplicationTypeType.Office);
				pgd.AddEntry(Resource.GetString("IDS_ApplicationTypeIndustry"), Professional.Configuration.ApplicationTypeType.Industry);
				pgd.ReadOnly = false;
				parGridDataList.Add(pgd);
            }
			catch
			{
			}
		}

		/// <summary>
		/// Builds two folder-browser rows, Ofw and Dcf, bound to Common.Global.data.DirectoryOfw
		/// and DirectoryDcf. Neither row depends on cfg or on the connected unit.
		/// </summary>
		void DlgGetGridData_Configuration_Directories(List<PropertyGridData> parGridDataList, PropertyExpanderData parExpanderData, PropertyExpanderDataEntry parCurrentExpander)
		{
			try
			{
				PropertyGridData pgd = null;
				string strCategory = " " + Resource.GetString("IDS_Data");
				ExpanderType et = getExpanderType(parCurrentExpander.Type);

				pgd = new PropertyGridData();
				pgd.Id = "Ofw";
				pgd.TagList.Add(et);
				pgd.Category = strCategory;
				pgd.HelpTxt = string.Empty;
				pgd.Visible = true;
				pgd.Editor = PropertyGridData.EditorType.FolderBrowser;
				pgd.EditorParam = null;
				pgd.Text = Resource.GetString("IDS_DirectoryFirmware");
				pgd.Val = Common.Global.data.DirectoryOfw;
				pgd.ReadOnly = false;
				parGridDataList.Add(pgd);

				pgd = new PropertyGridData();
				pgd.Id = "Dcf";
				pgd.TagList.Add(et);
				pgd.Category = strCategory;
				pgd.HelpTxt = string.Empty;
				pgd.Visible = true;
				pgd.Editor = PropertyGridData.EditorType.FolderBrowser;
				pgd.EditorParam = null;
				pgd.Text = Resource.GetString("IDS_DirectoryConfig");
				pgd.Val = Common.Global.data.DirectoryDcf;
				pgd.ReadOnly = false;
				parGridDataList.Add(pgd);
			}
			catch
			{
			}
		}

		/// <summary>
		/// valueOk starts true, so every Id, including one not listed in the switch, passes. No
		/// General configuration value is rejected here, and parError is never set.
		/// </summary>
		bool DlgCheckDataEntry_Configuration_General(PropertyGridData parPgd, ref string valueString, ref string parError)
		{
			bool valueOk = true;
			try
			{
				switch (parPgd.Id)
				{
					case "Language":
						valueOk = true;
						break;
					case "Name":
						valueOk = true;
						break;
					case "LoadLastProjectAtStartup":
						valueOk = true;
						break;
					case "CheckLampFailure":
						valueOk = true;
						break;
					case "ApplicationType":
						valueOk = true;
						break;
					case "LampFailureReport":
						valueOk = true;
						break;
					case "LevelUnit":
						valueOk = true;
						break;
					default:
						break;
				}
			}
			catch
			{
			}
			return valueOk;
		}

		/// <summary>
		/// valueOk starts false, so only Ofw or Dcf pass, and only when the folder exists on disk.
		/// For example, a path to a deleted folder returns false, and parError gets the localized
		/// IDS_E_DirectoryDoesNotExist text. Any other Id returns false with no message.
		/// </summary>
		bool DlgCheckDataEntry_Configuration_Directories(PropertyGridData parPgd, ref string valueString, ref string parError)
		{
			bool valueOk = false;
			try
			{
				switch (parPgd.Id)
				{
					case "Ofw":
					case "Dcf":
						{
							if (!System.IO.Directory.Exists(valueString))
							{
								parError = Resource.GetString("IDS_E_DirectoryDoesNotExist");
							}
							else
							{
								valueOk = true;
							}
						}
						break;
					default:
						break;
				}
			}
			catch
			{
			}
			return valueOk;
		}

		/// <summary>
		/// Applies an edited General value by Id. bool.Parse accepts "True" or "False" in any
		/// letter case. Enum.Parse is called with ignoreCase true, so "industry" maps to
		/// ApplicationTypeType.Industry. Text that does not parse throws, the empty catch swallows
		/// it, and the method returns false with nothing changed.
		/// </summary>
		bool DlgSetDataEntry_Configuration_General(PropertyGridData parPgd, string valueString, ref string parError)
		{
			bool retVal = false;
			try
			{
				switch (parPgd.Id)
				{
					case "LoadLastProjectAtStartup":
						Common.Global.data.loadLastProjectAtStartup = bool.Parse(valueString);
						retVal = true;
						break;
					case "Name":
						cfg.Name = valueString;
						retVal = true;
						break;
					case "CheckLampFailure":
						cfg.CheckLampFailure = bool.Parse(valueString);
						// CheckLampFailure, ApplicationType and LampFailureReport set
						// documentChanged. LoadLastProjectAtStartup, Name, LevelUnit and Language
						// do not.
						documentChanged = true;
						retVal = true;
						break;
					case "ApplicationType":
						// Written through Cfg, matching the getter, which also reads
						// ApplicationType from Cfg.
						Cfg.ApplicationType = (Professional.Configuration.ApplicationTypeType)Enum.Parse(typeof(Professional.Configuration.ApplicationTypeType), valueString, true);
						retVal = true;
						documentChanged = true;
						break;
					case "LampFailureReport":
						cfg.LampFailureReport = (Professional.Configuration.LampFailureReportType)Enum.Parse(typeof(Professional.Configuration.LampFailureReportType), valueString, true);
						documentChanged = true;
						retVal = true;
						break;
					case "LevelUnit":
						cfg.LevelUnit = (Professional.Configuration.LevelUnitType)Enum.Parse(typeof(Professional.Configuration.LevelUnitType), valueString, true);
						retVal = true;
						break;
					case "Language":
						// The restart notice is logged only when the chosen language differs from
						// the current one. The assignment below runs either way, so choosing the
						// same language again is silent.
						if (Common.Global.data.languageSelection.CurrentLanguage != valueString)
						{
							ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO,
													Common.Interfaces.LogbookTypes.Logging.ALL,
													Resource.GetString("IDS_RestartSoftwareLanguage"),
													"");
						}
						Common.Global.data.languageSelection.CurrentLanguage = valueString;
						retVal = true;
						break;
					default:
						break;
				}
			}
			catch
			{
			}
			return retVal;
		}


		/// <summary>
		/// Returns true only when the stored directory actually changes. Submitting the same path
		/// returns false, and an unknown Id returns false as well. Whether the folder exists is
		/// tested only in DlgCheckDataEntry_Configuration_Directories, not here.
		/// </summary>
		bool DlgSetDataEntry_Configuration_Directories(PropertyGridData parPgd, string valueString, ref string parError)
		{
			bool retVal = false;
			try
			{
				switch (parPgd.Id)
				{
					case "Ofw":
						{
							if (Common.Global.data.DirectoryOfw != valueString)
							{
								Common.Global.data.DirectoryOfw = valueString;
								retVal = true;
							}
						}
						break;
					case "Dcf":
						{
							if (Common.Global.data.DirectoryDcf != valueString)
							{
								Common.Global.data.DirectoryDcf = valueString;
								retVal = true;
							}
						}
						break;
					default:
						break;
				}
			}
			catch
			{
			}
			return retVal;
		}
        #endregion data Configuration

        #region Data Controller
        /// <summary>
        /// Lists the controller sections in this order: General, then State, then LAN. State is
        /// always added. General needs a non-null, online daliUnit. LAN also needs the LAN bit in
        /// devFeatures.
        /// </summary>
        void GetExpanderData_Controller(object parData, PropertyExpanderData parExpanderData)
        {
            try
            {
				parExpanderData.Type = ExpanderType.Controller.ToString();

                if (daliUnit != null)
                {
                    if (daliUnit.IsOnline())
                    {
						parExpanderData.AddEntry(ExpanderType.Controller_General.ToString(), Resource.GetString("IDS_General"), null);
                    }
                }

				parExpanderData.AddEntry(ExpanderType.Controller_State.ToString(), Resource.GetString("IDS_State"), null);

                if (daliUnit != null)
                {
                    if (daliUnit.IsOnline())
                    {
                        // The masked compare is true only when every bit of Features.LAN is
                        // present in devFeatures.
                        if ((Common.Global.data.devFeatures & Common.Global.data.Features.LAN) == Common.Global.data.Features.LAN)
                        {
                            // Refreshes the LAN values in Common.Global.data before the LAN
                            // section is offered, so DlgGetGridData_Controller_LAN shows current
                            // values when it reads them.
                            Common.Global.data.ReadLanData();
							parExpanderData.AddEntry(ExpanderType.Controller_LAN.ToString(), Resource.GetString("IDS_LAN"), null);
                        }
                    }
				}
			}
            catch
            {
            }
		}

        /// <summary>
        /// Sets a fixed header image and leaves parImage and parState untouched.
        /// </summary>
        void DlgGetStatusExpander_Controller_General(PropertyExpanderDataEntry parExpanderDataEntry,
													ref System.Drawing.Image parImage,
													ref string parImageName,
													ref string parImageResource,
													ref string parState)
        {
			try
			{
				parImageName = "Button_DocumentMap";
				parImageResource = "LibrarySyrovio";
			}
            catch
            {
            }
		}

        /// <summary>
        /// Same fixed header image as the General section. The LAN header shows no state text.
        /// </summary>
        void DlgGetStatusExpander_Controller_LAN(PropertyExpanderDataEntry parExpanderDataEntry,
													ref System.Drawing.Image parImage,
													ref string parImageName,
													ref string parImageResource,
													ref string parState)
        {
			try
			{
				parImageName = "Button_DocumentMap";
				parImageResource = "LibrarySyrovio";
			}
            catch
            {
            }
		}

		/// <summary>
		/// Picks the LED icon and state text for the State header. The black LED is set first, so
		/// it stays when daliUnit is null, and parState is then left unchanged.
		/// </summary>
		void DlgGetStatusExpander_Controller_State(PropertyExpanderDataEntry parExpanderDataEntry,
													ref System.Drawing.Image parImage,
													ref string parImageName,
													ref string parImageResource,
													ref string parState)
		{
			try
			{
				Common.Global.data.ControllerState controllerState = Common.Global.data.ControllerState.Unknown;
				Dictionary<int, Common.Global.data.ControllerState> portsState = new Dictionary<int, Common.Global.data.ControllerState>();

				// Define image, if not available for state
				parImageName = "LedBlack16";
				parImageResource = "LibrarySyrovio";

                if (daliUnit != null)
				{
                    {
                        Common.Global.data.GetControllerState(ref controllerState, ref portsState);
						
						// OK gives green and NotConnected gives black. Every other state, such as
						// Unknown, Timeout or PortError, gives red.
						switch (controllerState)
						{
							case Common.Global.data.ControllerState.OK:
								parImageName = "Ledgreen16";
								break;
							case Common.Global.data.ControllerState.NotConnected:
								parImageName = "LedBlack16";
								break;
							default:
								parImageName = "Ledred16";
								break;
						}

						parState = Common.Global.data.FormatControllerState(controllerState);
                    }
				}
			}
            catch
            {
            }
		}

        /// <summary>
        /// Builds the controller's General rows. Only Name is editable, and it is read from
        /// DaliUnit.adapter.titel. Product, hardware, GTIN and serial rows appear only when the
        /// matching property is flagged Valid. The firmware row needs a non-empty versionShort.
        /// </summary>
        void DlgGetGridData_Controller_General(List<PropertyGridData> parGridDataList, PropertyExpanderData parExpanderData, PropertyExpanderDataEntry parCurrentExpander)
		{
			try
			{
				PropertyGridData pgd = null;
				string strCategory = " " + Resource.GetString("IDS_Data");
				ExpanderType et = getExpanderType(parCurrentExpander.Type);


				pgd = new PropertyGridData();
				pgd.Id = "Name";
				pgd.TagList.Add(et);
				pgd.Category = strCategory;
				pgd.HelpTxt = string.Empty;
				pgd.Visible = true;
				pgd.Editor = PropertyGridData.EditorType.Value;
				pgd.EditorParam = null;
				pgd.Text = Resource.GetString("IDS_Name");
				pgd.Val = DaliUnit.adapter.titel.Text;
				pgd.ReadOnly = false;
				parGridDataList.Add(pgd);

				if (daliUnit.daliUnitProperties.productId.Valid)
				{
					pgd = new PropertyGridData();
					pgd.Id = "Product";
					pgd.TagList.Add(et);
					pgd.Category = strCategory;
					pgd.HelpTxt = string.Empty;
					pgd.Visible = true;
					pgd.Editor = PropertyGridData.EditorType.Value;
					pgd.EditorParam = null;
					pgd.Text = Resource.GetString("IDS_Product");
					// Wert is cast to the Firmware.Product enum and turned into a display name.
					// The hardware row below does the same with Firmware.Hardware.
					pgd.Val = DaliCommunication.Adapter.Firmware.GetNameProduct((DaliCommunication.Adapter.Firmware.Product)daliUnit.daliUnitProperties.productId.Wert);
					pgd.ReadOnly = true;
					parGridDataList.Add(pgd);
				}

				if (daliUnit.daliUnitProperties.hardwareId.Valid)
				{
					pgd = new PropertyGridData();
					pgd.Id = "Hardware";
					pgd.TagList.Add(et);
					pgd.Category = strCategory;
					pgd.HelpTxt = string.Empty;
					pgd.Visible = true;
					pgd.Editor = PropertyGridData.EditorType.Value;
					pgd.EditorParam = null;
					pgd.Text = Resource.GetString("IDS_Hardware");
					pgd.Val = DaliCommunication.Adapter.Firmware.GetNameHW((DaliCommunication.Adapter.Firmware.Hardware)daliUnit.daliUnitProperties.hardwareId.Wert);
					pgd.ReadOnly = true;
					parGridDataList.Add(pgd);
				}

				if (daliUnit.daliUnitProperties.gtin.Valid)
				{
					pgd = new PropertyGridData();
					pgd.Id = "GTIN";
					pgd.TagList.Add(et);
					pgd.Category = strCategory;
					pgd.HelpTxt = string.Empty;
					pgd.Visible = true;
					pgd.Editor = PropertyGridData.EditorType.Value;
					pgd.EditorParam = null;
					pgd.Text = Resource.GetString("IDS_GTIN");
					pgd.Val = daliUnit.daliUnitProperties.gtin.Text;
					pgd.ReadOnly = true;
					parGridDataList.Add(pgd);
				}

				if (daliUnit.daliUnitProperties.serialNumber.Valid)
				{
					pgd = new PropertyGridData();
					pgd.Id = "SerialNumber";
					pgd.TagList.Add(et);
					pgd.Category = strCategory;
					pgd.HelpTxt = string.Empty;
					pgd.Visible = true;
					pgd.Editor = PropertyGridData.EditorType.Value;
					pgd.EditorParam = null;
					pgd.Text = Resource.GetString("IDS_Serial");
					pgd.Val = daliUnit.daliUnitProperties.serialNumber.Text;
					pgd.ReadOnly = true;
					parGridDataList.Add(pgd);
				}

				if (daliUnit.daliUnitProperties.versionShort.Length != 0)
				{
					pgd = new PropertyGridData();
					pgd.Id = "Firmware";
					pgd.TagList.Add(et);
					pgd.Category = strCategory;
					pgd.HelpTxt = string.Empty;
					pgd.Visible = true;
					pgd.Editor = PropertyGridData.EditorType.Value;
					pgd.EditorParam = null;
					pgd.Text = Resource.GetString("IDS_VersionFirmware");
					pgd.Val = daliUnit.daliUnitProperties.versionShort;
					pgd.ReadOnly = true;
					parGridDataList.Add(pgd);
				}

				// If the stored configuration info is invalid or has no file name, it is loaded
				// from the controller once. The condition is then tested again, so the six
				// configuration rows appear only if that load produced valid info with a file
				// name.
				if ((!Common.Global.data.pdi.isValid()) || (Common.Global.data.pdi.FullFileName.Length == 0))
				{
					Common.Global.data.LoadConfigurationInfoFromController();
				}

				if (Common.Global.data.pdi.isValid() && (Common.Global.data.pdi.FullFileName.Length != 0))
				{
					pgd = new PropertyGridData();
					pgd.Id = "Configuration";
					pgd.TagList.Add(et);
					pgd.Category = strCategory;
					pgd.HelpTxt = string.Empty;
					pgd.Visible = true;
					pgd.Editor = PropertyGridData.EditorType.Value;
					pgd.EditorParam = null;
					pgd.Text = Resource.GetString("IDS_ConfigurationOnController");
					// Shows the bare file name, so a FullFileName of C:\Plans\Hall.xml is
					// displayed as Hall.
					pgd.Val = System.IO.Path.GetFileNameWithoutExtension(Common.Global.data.pdi.FullFileName);
					pgd.ReadOnly = true;
					parGridDataList.Add(pgd);

					pgd = new PropertyGridData();
					pgd.Id = "Creator";
					pgd.TagList.Add(et);
					pgd.Category = strCategory;
					pgd.HelpTxt = string.Empty;
					pgd.Visible = true;
					pgd.Editor = PropertyGridData.EditorType.Value;
					pgd.EditorParam = null;
					pgd.Text = Resource.GetString("IDS_CreatedBy");
					pgd.Val = Common.Global.data.pdi.Creator;
					pgd.ReadOnly = true;
					parGridDataList.Add(pgd);

					pgd = new PropertyGridData();
					pgd.Id = "Date";
					pgd.TagList.Add(et);
					pgd.Category = strCategory;
					pgd.HelpTxt = string.Empty;
					pgd.Visible = true;
					pgd.Editor = PropertyGridData.EditorType.Value;
					pgd.EditorParam = null;
					pgd.Text = Resource.GetString("IDS_Date");
					pgd.Val = Common.Global.data.pdi.TimeUpload;
					pgd.ReadOnly = true;
					parGridDataList.Add(pgd);

					pgd = new PropertyGridData();
					pgd.Id = "User";
					pgd.TagList.Add(et);
					pgd.Category = strCategory;
					pgd.HelpTxt = string.Empty;
					pgd.Visible = true;
					pgd.Editor = PropertyGridData.EditorType.Value;
					pgd.EditorParam = null;
					pgd.Text = Resource.GetString("IDS_UserName");
					pgd.Val = Common.Global.data.pdi.User;
					pgd.ReadOnly = true;
					parGridDataList.Add(pgd);

					pgd = new PropertyGridData();
					pgd.Id = "Computer";
					pgd.TagList.Add(et);
					pgd.Category = strCategory;
					pgd.HelpTxt = string.Empty;
					pgd.Visible = true;
					pgd.Editor = PropertyGridData.EditorType.Value;
					pgd.EditorParam = null;
					pgd.Text = Resource.GetString("IDS_ComputerName");
					pgd.Val = Common.Global.data.pdi.Computer;
					pgd.ReadOnly = true;
					parGridDataList.Add(pgd);

					pgd = new PropertyGridData();
					pgd.Id = "Domain";
					pgd.TagList.Add(et);
					pgd.Category = strCategory;
					pgd.HelpTxt = string.Empty;
					pgd.Visible = true;
					pgd.Editor = PropertyGridData.EditorType.Value;
					pgd.EditorParam = null;
					pgd.Text = Resource.GetString("IDS_Domain");
					pgd.Val = Common.Global.data.pdi.Domain;
					pgd.ReadOnly = true;
					parGridDataList.Add(pgd);
				}
			}
            catch
            {
            }
		}

        /// <summary>
        /// Returns with no rows unless lastUnitType is "Adapter_USB". With DHCP on, it shows only
        /// the current IP, read-only, from lanIPCurrent. With DHCP off, it shows the editable
        /// configured IP, subnet mask and gateway. The IpPort row is added in both cases.
        /// </summary>
        void DlgGetGridData_Controller_LAN(List<PropertyGridData> parGridDataList, PropertyExpanderData parExpanderData, PropertyExpanderDataEntry parCurrentExpander)
		{
			try
			{
                if (Common.Global.data.lastUnitType != "Adapter_USB")
                {
                    // only adapter USB supports embedded LAN
                    return;
                }

                PropertyGridData pgd = null;
				string strCategory = " " + Resource.GetString("IDS_Data");
				ExpanderType et = getExpanderType(parCurrentExpander.Type);

				pgd = new PropertyGridData();
				pgd.Id = "DHCP";
				pgd.TagList.Add(et);
				pgd.Category = strCategory;
				pgd.HelpTxt = string.Empty;
				pgd.Visible = true;
				pgd.Editor = PropertyGridData.EditorType.YesNo;
				pgd.EditorParam = null;
				pgd.Text = "DHCP";
				pgd.Val = Common.Global.data.useDHCP;
				pgd.ReadOnly = false;
				parGridDataList.Add(pgd);

                // The choice between the two branches uses the useDHCP value as it stands now. The
                // DHCP setter re-reads LAN data after a change, so a rebuilt grid switches rows
                // accordingly.
                if (Common.Global.data.useDHCP)
                {
                    pgd = new PropertyGridData();
                    pgd.Id = "IpAddressCurrent";
                    pgd.TagList.Add(et);
                    pgd.Category = strCategory;
                    pgd.HelpTxt = string.Empty;
                    pgd.Visible = true;
                    pgd.Editor = PropertyGridData.EditorType.IpAddress;
                    pgd.EditorParam = null;
                    pgd.Text = "IP Adresse";
                    pgd.Val = Common.Global.data.lanIPCurrent;
                    pgd.ReadOnly = true;
                    parGridDataList.Add(pgd);
                }
                else
                {
                    pgd = new PropertyGridData();
                    pgd.Id = "IpAddress";
                    pgd.TagList.Add(et);
                    pgd.Category = strCategory;
                    pgd.HelpTxt = string.Empty;
                    pgd.Visible = true;
                    pgd.Editor = PropertyGridData.EditorType.IpAddress;
                    pgd.EditorParam = null;
                    pgd.Text = "IP Adresse";
                    pgd.Val = Common.Global.data.lanIP;
                    // Inside this branch useDHCP is false, so this and the next two ReadOnly
                    // assignments always give false.
                    pgd.ReadOnly = Common.Global.data.useDHCP;
                    parGridDataList.Add(pgd);

                    pgd = new PropertyGridData();
                    pgd.Id = "SubnetMask";
                    pgd.TagList.Add(et);
                    pgd.Category = strCategory;
                    pgd.HelpTxt = string.Empty;
                    pgd.Visible = true;
                    pgd.Editor = PropertyGridData.EditorType.IpAddress;
                    pgd.EditorParam = null;
                    pgd.Text = "Subnet mask";
                    pgd.Val = Common.Global.data.lanSubnetMask;
                    pgd.ReadOnly = Common.Global.data.useDHCP;
                    parGridDataList.Add(pgd);

                    pgd = new PropertyGridData();
                    pgd.Id = "Gateway";
                    pgd.TagList.Add(et);
                    pgd.Category = strCategory;
                    pgd.HelpTxt = string.Empty;
                    pgd.Visible = true;
                    pgd.Editor = PropertyGridData.EditorType.IpAddress;
                    pgd.EditorParam = null;
                    pgd.Text = "Gateway";
                    pgd.Val = Common.Global.data.lanGateway;
                    pgd.ReadOnly = Common.Global.data.useDHCP;
                    parGridDataList.Add(pgd);
                }

				pgd = new PropertyGridData();
				pgd.Id = "IpPort";
				pgd.TagList.Add(et);
				pgd.Category = strCategory;
				pgd.HelpTxt = string.Empty;
				pgd.Visible = true;
				pgd.Editor = PropertyGridData.EditorType.Value;
				pgd.EditorParam = null;
				pgd.Text = "IP Port";
				pgd.Val = Common.Global.data.lanIpPort;
				pgd.ReadOnly = false;
				parGridDataList.Add(pgd);
			}
            catch
            {
            }
		}

        /// <summary>
        /// Builds the State rows. The overall state is fetched first. When it is OK, the play state
        /// replaces it, unless the play state is Unknown or Timeout. For example, overall OK with
        /// play state Timeout stays OK.
        /// </summary>
        void DlgGetGridData_Controller_State(List<PropertyGridData> parGridDataList, PropertyExpanderData parExpanderData, PropertyExpanderDataEntry parCurrentExpander)
		{
			try
			{
				PropertyGridData pgd = null;
				string strCategory = " " + Resource.GetString("IDS_Data");
				ExpanderType et = getExpanderType(parCurrentExpander.Type);
				Common.Global.data.ControllerState controllerState = Common.Global.data.ControllerState.Unknown;
				Common.Global.data.ControllerState controllerPlayState = Common.Global.data.ControllerState.Unknown;
				Dictionary<int, Common.Global.data.ControllerState> portsState = new Dictionary<int, Common.Global.data.ControllerState>();

                Common.Global.data.GetControllerState(ref controllerState, ref portsState);
                if (controllerState == Common.Global.data.ControllerState.OK)
                {
                    Common.Global.data.GetControllerPlayState(ref controllerPlayState);
                    if ((controllerPlayState != Common.Global.data.ControllerState.Unknown) && (controllerPlayState != Common.Global.data.ControllerState.Timeout))
                    {
                        controllerState = controllerPlayState;
                    }
                }
				
				pgd = new PropertyGridData();
				pgd.Id = "Controller";
				pgd.TagList.Add(et);
				pgd.Category = strCategory;
				pgd.HelpTxt = string.Empty;
				pgd.Visible = true;
				pgd.Editor = PropertyGridData.EditorType.Value;
				pgd.EditorParam = null;
				pgd.Text = Resource.GetString("IDS_Controller");
				// PortError is displayed as Error on the controller row, while the unmapped value
				// still decides below whether port rows are listed.
				pgd.Val = Common.Global.data.FormatControllerState((controllerState == Common.Global.data.ControllerState.PortError) ? Common.Global.data.ControllerState.Error : controllerState);
				pgd.ReadOnly = true;
				parGridDataList.Add(pgd);

				if (daliUnit != null)
				{

					if ((daliUnit.IsOnline()) && (daliUnit.daliUnitProperties != null))
					{
						// Port rows appear only when the resulting state is OK or PortError. If
						// the play state has replaced OK with another value, no ports are listed.
						if ((controllerState == Common.Global.data.ControllerState.OK) || (controllerState == Common.Global.data.ControllerState.PortError))
						{
							// Walks ports 0 to Const.Port_Amount - 1. If portsState lacks a port's
							// key, the indexer throws KeyNotFoundException, the catch ends the
							// loop, and the rows added so far remain.
							for (byte port = 0; port < Const.Port_Amount; port++)
							{
								string val;
								pgd = new PropertyGridData();
								string text = Resource.GetString("IDS_Port");
								text += " ";
                                text += Professional.Unit.PortName(port);
								// Ids run Port0, Port1 and so on, and the label is the localized
								// port word plus Professional.Unit.PortName.
								pgd.Id = "Port" + port.ToString();
								pgd.TagList.Add(et);
								pgd.Category = strCategory;
								pgd.HelpTxt = string.Empty;
								pgd.Visible = true;
								pgd.Editor = PropertyGridData.EditorType.Value;
								pgd.EditorParam = null;
								pgd.Text = text;
								val = "Port";
								val += port;
								pgd.Val = Common.Global.data.FormatControllerState(portsState[port]);
								pgd.ReadOnly = true;
								parGridDataList.Add(pgd);
							}
						}
					}
				}

			}
			catch
			{
			}
		}

		/// <summary>
		/// Only the Name row passes. Every other Id returns false.
		/// </summary>
		bool DlgCheckDataEntry_Controller_General(PropertyGridData parPgd, ref string valueString, ref string parError)
		{
			bool retVal = false;
			try
			{
				switch (parPgd.Id)
				{
					case "Name":
						retVal = true;
						break;
					default:
						break;
				}
			}
			catch
			{
			}
			return retVal;
		}

        /// <summary>
        /// All LAN Ids pass unchanged except IpPort. IpPort is parsed and clamped to 1..65535, and
        /// the clamped text is written back through the ref valueString so the setter receives it.
        /// For example, "0" becomes "1" and "70000" becomes "65535". Text such as "abc", or a
        /// number too large for int, makes int.Parse throw, and the inner catch returns false. An
        /// Id not listed returns false.
        /// </summary>
        bool DlgCheckDataEntry_Controller_LAN(PropertyGridData parPgd, ref string valueString, ref string parError)
		{
            bool retVal = false;
            try
            {
                switch (parPgd.Id)
                {
                    case "IpAddress":
                        retVal = true;
                        break;
                    case "IpAddressCurrent":
                        retVal = true;
                        break;
                    case "Gateway":
                        retVal = true;
                        break;
                    case "SubnetMask":
                        retVal = true;
                        break;
					case "DHCP":
						retVal = true;
						break;
                    case "IpPort":
                        {
                            try
                            {
                                int val = int.Parse(valueString);
                                if (val < 1)
                                {
                                    val = 1;
                                }
                                if (val > 65535)
                                {
                                    val = 65535;
                                }
                                valueString = val.ToString();

                                retVal = true;
                            }
                            catch
                            {
                                retVal = false;
                            }
                        }
                        break;
                }

            }
            catch
            {
            }
			return retVal;
		}

		/// <summary>
		/// Writes the new name to the adapter with WriteDeviceTitel only when daliUnit exists and
		/// is online. Otherwise nothing is stored, and the grid keeps reading the title from the
		/// adapter.
		/// </summary>
		bool DlgSetDataEntry_Controller_General(PropertyGridData parPgd, string valueString, ref string parError)
		{
			bool retVal = false;
			try
			{
				switch (parPgd.Id)
				{
					case "Name":
						if (daliUnit != null)
						{
							if (daliUnit.IsOnline())
							{
								daliUnit.adapter.WriteDeviceTitel(valueString, true);
							}
						}
						break;
					default:
						break;
				}
			}
			catch
			{
			}
			return retVal;
		}

        /// <summary>
        /// Each LAN case parses the text, stores the value in Common.Global.data, then sends it to
        /// the device through lanData with daliUnit. IPAddress.Parse throws on malformed text, the
        /// empty catch swallows it, and nothing is stored or sent. IpAddressCurrent is a
        /// display-only row, so its case does nothing.
        /// </summary>
        bool DlgSetDataEntry_Controller_LAN(PropertyGridData parPgd, string valueString, ref string parError)
        {
            bool retVal = false;
            try
            {
                switch (parPgd.Id)
                {
                    case "IpAddress":
                        {
                            System.Net.IPAddress newIp = System.Net.IPAddress.Parse(valueString);
                            if (Common.Global.data.lanIP != newIp)
                            {
                                Common.Global.data.lanIP = newIp;
                                Common.Global.data.lanData.SetIP(daliUnit, newIp);
                            }
                        }
                        break;
                    case "IpAddressCurrent":
                        break;
                    case "Gateway":
                        {
                            System.Net.IPAddress newIp = System.Net.IPAddress.Parse(valueString);
                            if (Common.Global.data.lanGateway != newIp)
                            {
                                Common.Global.data.lanGateway = newIp;
								Common.Global.data.lanData.SetGateway(daliUnit, newIp);
                            }
                        }
                        break;
                    case "SubnetMask":
                        {
                            System.Net.IPAddress newIp = System.Net.IPAddress.Parse(valueString);
                            if (Common.Global.data.lanSubnetMask != newIp)
                            {
                                Common.Global.data.lanSubnetMask = newIp;
								Common.Global.data.lanData.SetSubNetMask(daliUnit, newIp);
                            }
                        }
                        break;
					case "DHCP":
						{
							// Only a real change is stored and sent. ReadLanData runs afterwards
							// so the current IP and the other LAN values reflect the new DHCP
							// mode.
							bool flag = bool.Parse(valueString);
							if (flag != Common.Global.data.useDHCP)
							{
								Common.Global.data.useDHCP = flag;
								Common.Global.data.lanData.SetDHPC(daliUnit, flag);
								Common.Global.data.ReadLanData();
							}
						}
						break;
                    // IpPort is stored and sent on every call, with no change test. It relies on
                    // DlgCheckDataEntry_Controller_LAN having clamped the text to 1..65535 first.
                    case "IpPort":
                        {
                            int newVal = int.Parse(valueString);
                            Common.Global.data.lanIpPort = newVal;
							Common.Global.data.lanData.SetIpPort(daliUnit, Common.Global.data.lanIpPort);
                        }
                        break;
                }

            }
            catch
            {
            }
            return retVal;
        }
        #endregion Data Controller
    }
}
