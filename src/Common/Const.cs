/*
 * Collects, in one holder class with no methods, the shared values of a DALI lighting
 * configuration program: XML element and attribute names, file, directory and extension names,
 * short command tokens, access levels, display and composite-format texts for DALI commands and
 * their replies, frame bit layouts, protocol byte values, memory-bank indices, bit masks, numeric
 * limits and two small enums. Nothing here runs or keeps state beyond the fields themselves, so
 * there is no call order to respect. Members declared const are copied into each calling assembly
 * at compile time. The static fields are read at run time, and any code may reassign them, which
 * changes the value for every later reader.
 */
namespace Common
{
    /// <summary>
    /// Every member is static or const, so the class is only ever used as Const.Member and never
    /// needs an instance. The XML_ strings name elements in saved XML, and the Name_ strings give
    /// the matching type labels. Where a pair shares the same text they are still two constants,
    /// and editing one leaves the other as it was. XML names are case-sensitive, so any value that
    /// is written into saved data must keep its exact spelling and case for that data to be read
    /// back.
    /// </summary>
    public class Const
    {
        #region Special Values

        /// <summary>
        /// Decimal places kept for levels, colour temperatures and reductions: with 1 a level reads
        /// like 45.5, and with 0 a colour temperature reads like 3000. These are static ints rather
        /// than const, so assigning a new value at run time changes the precision for every later
        /// use in the process.
        /// </summary>
        public static int Level_Decimals = 1;
        public static int ColorTemperature_Decimals = 0;
        public static int Reduction_Decimals = 1;

        /// <summary>
        /// Allowed reduction range, 20.0 to 99.0. With Reduction_Decimals at 1 the finest step is
        /// 0.1, which gives (99.0 − 20.0) / 0.1 + 1 = 791 distinct values inside the range; values
        /// such as 19.9 or 99.1 lie outside it.
        /// </summary>
        public static double Reduction_Max = 99.0;
        public static double Reduction_Min = 20.0;
        /// <summary>
        /// Bounds for the value kept under the ReductionLimitEcgValue element: 1.0 to 99.0 with one
        /// decimal place. The lower bound is far below Reduction_Min, so a value like 5.0 passes
        /// this range but would fail the reduction range above; keep the two pairs apart when
        /// checking input.
        /// </summary>
        public static double ReductionLimitEcgValue_Max = 99.0;
        public static double ReductionLimitEcgValue_Min = 1.0;
        public static int ReductionLimitEcgValue_Decimals = 1;

        /// <summary>
        /// Relay count, 4. This is the same number as Port_Amount, but it is a separate field, so
        /// changing one does not move the other. WaitTime_Max below caps a wait value paired with
        /// the WaitTime element; anything compared against it must be in the same unit as this
        /// number.
        /// </summary>
        public static int Relay_Amount = 4;
        public static int WaitTime_Max = 360000;
        /// <summary>
        /// Interval value for recovery, and below it the number of recovery files, 5. Both are
        /// static ints, so code that reassigns them alters every later read. The interval is
        /// scheduled or compared in whatever unit its users apply, which this class does not fix.
        /// </summary>
        public static int RecoveryTimerInterval = 300000;
        public static int RecoveryFilesAmount = 5;

        #endregion

        #region XML elements

        /// <summary>
        /// Element and attribute names for the program's settings XML. As const strings they are
        /// compiled into every referencing assembly, so an edit reaches other assemblies only after
        /// those are rebuilt. Spelling and case matter: an element written as 'ActionName' is not
        /// found by a lookup for 'actionname'.
        /// </summary>
        public const string XML_ActionName = "ActionName";
        public const string XML_ApplicationType = "ApplicationType";
        public const string XML_CheckLampFailure = "CheckLampFailure";
        public const string XML_LampFailureReport = "LampFailureReport";
        /// <summary>
        /// The directory section and its entries. XML_Directory names the section,
        /// XML_DirectoryEntry is the short element 'Dir', and the rest name the entries for Bin,
        /// Csv, Dcf, Xml and Ofw. These names are capitalised, while the bare extensions further
        /// down ('bin', 'ofw', 'xml') are lower case, so the two sets cannot be swapped where case
        /// counts.
        /// </summary>
        public const string XML_Directory = "Directory";
        public const string XML_DirectoryBin = "Bin";
        public const string XML_DirectoryCsv = "Csv";
        public const string XML_DirectoryDcf = "Dcf";
        public const string XML_DirectoryXml = "Xml";
        public const string XML_DirectoryEntry = "Dir";
        public const string XML_DirectoryOfw = "Ofw";
        public const string XML_Enable = "Enable";
        /// <summary>
        /// Names for network values: the last used address, and the start and end of an address
        /// search. Further down come the current address, gateway, subnet mask, DHCP flag and port.
        /// IpSearchStart and IpSearchEnd describe the two ends of one search range and belong
        /// together.
        /// </summary>
        public const string XML_IpAddressLast = "IpAddressLast";
        public const string XML_IpSearchStart = "IpSearchStart";
        public const string XML_IpSearchEnd = "IpSearchEnd";
        public const string XML_Language = "Language";
        public const string XML_LastProject = "LastProject";
        public const string XML_LastUnitType = "LastUnitType";
        public const string XML_LevelUnit = "LevelUnit";
        public const string XML_LoadLastProjectAtStartup = "LoadLastProjectAtStartup";
        /// <summary>
        /// Four distinct names for professional settings, dock layout and panel data.
        /// XML_Professional is the common start of the other three, so a lookup that compares whole
        /// names keeps them apart, while one that tests StartsWith would match all four.
        /// </summary>
        public const string XML_Professional = "Professional";
        public const string XML_ProfessionalSettings = "ProfessionalSettings";
        public const string XML_ProfessionalDockPanel = "ProfessionalDockPanel";
        public const string XML_ProfessionalPanelData = "ProfessionalPanelData";
        public const string XML_PublishLan = "PublishLan";
        public const string XML_PublishKnx = "PublishKnx";
        public const string XML_SetLastLevelAtStartup = "SetLastLevelAtStartup";
        public const string XML_Setting = "Setting";
        public const string XML_StatusInfo = "StatusInfo";
        public const string XML_IpAddress = "IpAddress";
        public const string XML_IpAddressCurrent = "IpAddressCurrent";
        public const string XML_Gateway = "Gateway";
        public const string XML_SubnetMask = "SubnetMask";
        public const string XML_DHCP = "DHCP";
        public const string XML_IpPort = "IpPort";

        /// <summary>
        /// 'MASK' is the word the help texts below use for the byte value 255 (1111 1111). For
        /// example, a scene register that holds 255 means the gear does not belong to that scene,
        /// and a DTR of MASK sent with command 128 removes the short address.
        /// </summary>
        public const string T_Mask = "MASK";
        /// <summary>
        /// Base names for the config, layout, description and settings data. 'config.layout'
        /// already contains a dot, so code that cuts a name at its first dot turns it into
        /// 'config', the same result as for the plain config name.
        /// </summary>
        public const string T_File_Config = "config";
        public const string T_File_ConfigLayout = "config.layout";
        public const string T_File_Description = "description";
        public const string T_File_Settings = "settings";

        /// <summary>
        /// Lower-case command and keyword tokens. Several are single letters ('e', 'v', 'x' and 'a'
        /// to 'd'), so any lookup must compare whole tokens: a prefix test on 'e' would also hit
        /// 'echo', 'enable', 'error' and 'eventlist', and one on 'd' would hit 'data', 'delete',
        /// 'detect', 'disable' and 'double'.
        /// </summary>
        public const string T_Cmd_Ballast = "ballast";
        public const string T_Cmd_Clear = "clear";
        public const string T_Cmd_Count = "count";
        public const string T_Cmd_Coupler = "coupler";
        public const string T_Cmd_Data = "data";
        public const string T_Cmd_Delete = "delete";
        public const string T_Cmd_Detect = "detect";
        public const string T_Cmd_Disable = "disable";
        public const string T_Cmd_Double = "double";
        public const string T_Cmd_Echo = "echo";
        public const string T_Cmd_Enable = "enable";
        public const string T_Cmd_Error = "error";
        public const string T_Cmd_EventList = "eventlist";
        public const string T_Cmd_EventListShort = "e";
        public const string T_Cmd_FadeRate = "faderate";
        public const string T_Cmd_FadeTime = "fadetime";
        public const string T_Cmd_FreeSlots = "freeslots";
        public const string T_Cmd_FreeSteps = "freesteps";
        public const string T_Cmd_Group_H = "group_h";
        public const string T_Cmd_Group_L = "group_l";
        public const string T_Cmd_Id = "id";
        public const string T_Cmd_Level = "level";
        public const string T_Cmd_LevelFailure = "levelfailure";
        public const string T_Cmd_LevelMax = "levelmax";
        public const string T_Cmd_LevelMin = "levelmin";
        public const string T_Cmd_LevelPowerOn = "levelpoweron";
        public const string T_Cmd_Mode = "mode";
        public const string T_Cmd_Name = "name";
        public const string T_Cmd_Normal = "normal";
        public const string T_Cmd_PlayPos = "playpos";
        /// <summary>
        /// The four port tokens follow the order of Port_A to Port_D (0 to 3). A letter's index is
        /// its distance from 'a': 'c' − 'a' = 2, which is Port_C, and 'd' − 'a' = 3, which is
        /// Port_Max.
        /// </summary>
        public const string T_Cmd_Port_A = "a";
        public const string T_Cmd_Port_B = "b";
        public const string T_Cmd_Port_C = "c";
        public const string T_Cmd_Port_D = "d";
        public const string T_Cmd_ProcessId = "processid"; // Das NET-DCF-Tool verwendet dieses XML-Element!
        public const string T_Cmd_Progress = "progress";
        public const string T_Cmd_Read = "read";
        public const string T_Cmd_Reset = "reset";
        public const string T_Cmd_Run = "run";
        public const string T_Cmd_Search = "search";
        public const string T_Cmd_Scene = "scene";
        public const string T_Cmd_SearchBallast = "searchballast"; // Das NET-DCF-Tool verwendet dieses XML-Element!
        public const string T_Cmd_SearchCoupler = "searchcoupler"; // Das NET-DCF-Tool verwendet dieses XML-Element!
        public const string T_Cmd_Set = "set";
        public const string T_Cmd_Signal = "signal";
        public const string T_Cmd_Start = "start";
        public const string T_Cmd_UsedSlots = "usedslots";
        public const string T_Cmd_UsedSteps = "usedsteps";
        public const string T_Cmd_Value = "value";
        public const string T_Cmd_Variable = "v";
        public const string T_Cmd_Write = "write";
        public const string T_Cmd_Xml = "x";

        /// <summary>
        /// Access passwords, paired by name with the AccessRight levels used in the AccessLevel_
        /// constants below, for example pw_Expert with AccessRight.Expert and pw_Master with
        /// AccessRight.Master. Each is a const, so its string is compiled into every assembly that
        /// references it, and changing one takes effect there only after a rebuild.
        /// </summary>
        public const string pw_Expert = "<EXPERT_PASSWORD>";
        public const string pw_Service = "<SERVICE_PASSWORD>";
        public const string pw_Project = "<PROJECT_PASSWORD>";
        public const string pw_ProjectAdmin = "<PROJECT_ADMIN_PASSWORD>";
        public const string pw_Evaluation = "<EVALUATION_PASSWORD>";
        public const string pw_Expertimental = "<EXPERIMENTAL_PASSWORD>";
        public const string pw_Developer = "<DEVELOPER_PASSWORD>";
        public const string pw_Master = "<MASTER_PASSWORD>";
        /// <summary>
        /// Key of the XmlMode.Crypt files of settings, dock layout and error info (a file-format key).
        /// </summary>
        public const string PublicTopSecretAccessPassword = "Professional Settings #131226";
        /// <summary>
        /// Key of the XmlMode.Crypt project files (*.osrdpc).
        /// </summary>
        public const string ProjectFilePassword = "NothingToDo #230364";

        #endregion


        #region Constants For Administration - Widgets - UDP

        /// <summary>
        /// Each XML_ and Name_ pair here holds identical text, but they are separate constants.
        /// Changing the XML_ one alters the element name in saved data and leaves the Name_ label
        /// as it was, so saved data then no longer matches the old element name.
        /// </summary>
        public const string XML_UdpMessageConfigContainer = "UdpMessageConfigContainer";
        public const string XML_UdpMessageConfig = "UdpMessageConfig";

        public const string Name_UdpMessageConfigContainer = "UdpMessageConfigContainer";
        public const string Name_UdpMessageConfig = "UdpMessageConfig";

        #endregion

        #region Constants For Administration - Widgets - Professional Configuration

        /// <summary>
        /// Type label for the professional configuration, distinct from the element names used for
        /// its contents.
        /// </summary>
        public const string T_Type_DaliProfessional_Config = "DaliProfessionalConfig";

        /// <summary>
        /// Directory names for error, log, restore, password and spy output. Error, log and spy
        /// each use a sub-directory named 'Old', so those three folders differ only by the parent
        /// directory they sit in, and a path must be built from the parent first.
        /// </summary>
        public const string T_File_EcgList = "Ecg";
        public const string T_Dir_Error = "Error";
        public const string T_Dir_Error_Old = "Old";
        public const string T_Dir_Log = "Log";
        public const string T_Dir_Log_Old = "Old";
        public const string T_Dir_Restore = "Restore";
        public const string T_Dir_Password = "PW";
        public const string T_Dir_Spy = "Spy";
        public const string T_Dir_Spy_Old = "Old";

        public const string T_CompanyName = "SYROVIO";
        /// <summary>
        /// Extensions written without a leading dot, so a caller has to add the dot when building a
        /// name. The v1 and v2 configuration extensions hold the same text, so a name's extension
        /// alone cannot tell which of the two versions it belongs to.
        /// </summary>
        public const string T_Ext_DaliProfessionalLayout = "osrdpl";
        public const string T_Ext_DaliProfessionalConfig_v1 = "osrdpc";
        public const string T_Ext_DaliProfessionalConfig_v2 = "osrdpc";
        /// <summary>
        /// These two are whole name endings that already include a dot and an XML suffix, unlike
        /// the bare extensions above. One ends in '.Xml' and the other in '.xml', which matters
        /// wherever names are compared with case.
        /// </summary>
        public const string T_Ext_DaliProfessionalConfigDebug_v1 = "Debug.Xml";
        public const string T_Ext_FlexConSolrodorConfig = "SolrodorConfig.xml";
        /// <summary>
        /// Keys for library, ECG list, configuration, settings, description and wizard data, with
        /// the _v1 suffix marking them as the first set. If a key is used to encrypt data, anything
        /// saved with the old value cannot be opened with a changed one, so existing saves depend
        /// on these staying as they are.
        /// </summary>
        public const string T_Key_Library_v1 = "<LIBRARY_KEY>";
        public const string T_KeyEcg_List_v1 = "<ECG_LIST_KEY>";
        public const string T_KeyProfessional_Config_v1 = "<PROFESSIONAL_CONFIG_KEY>";
        public const string T_KeyProfessional_Settings_v1 = "<PROFESSIONAL_SETTINGS_KEY>";
        public const string T_KeyProfessional_Description_v1 = "<PROFESSIONAL_DESCRIPTION_KEY>";
        public const string T_KeyWizard_Settings_v1 = "<WIZARD_SETTINGS_KEY>";
        public const string T_Homepage = "www.lighting-vendor.example";
        public const string T_CompanyImage = "syrovio"; //Kein URL, nur der Bilddateiname
        /// <summary>
        /// T_File_Restore 'restore' and T_Dir_Restore 'Restore' differ only in case. On a
        /// case-insensitive file system such as the usual Windows one, a file and a directory with
        /// these names cannot sit side by side in the same folder.
        /// </summary>
        public const string T_File_Restore = "restore";

        #endregion

        #region Constants For Administration - Widgets - SYROVIO Configuration

        /// <summary>
        /// Root element for the unit centre, followed by the wizard's settings, dock panel, global
        /// option and panel data elements. These mirror the professional names above but use a
        /// different prefix, so the two kinds of settings data never share element names.
        /// </summary>
        public const string XML_DaliUnitCenter = "DaliUnitCenter";

        public const string XML_DaliWizardSettings = "DaliWizardSettings";
        public const string XML_DaliWizardDockPanel = "DaliWizardDockPanel";
        public const string XML_DaliWizardGlobalOptionData = "DaliWizardGlobalOptionData";
        public const string XML_DaliWizardPanelData = "DaliWizardPanelData";

        /// <summary>
        /// Generic names for a file entry, its original, error and dump output, a configuration and
        /// an output. XML_Error holds the same text 'Error' as T_Error and T_Dir_Error, but the
        /// three are separate constants and can drift apart if only one is edited.
        /// </summary>
        public const string XML_File = "File";
        public const string XML_FileOrg = "FileOrg";
        public const string XML_Error = "Error";
        public const string XML_Dump = "Dump";
        public const string XML_Cfg = "Cfg";
        public const string XML_Output = "Output";

        /// <summary>
        /// Tooltip delay for the wizard. It is the same 32000 as ToolTip_Delay below but a separate
        /// constant. Both are const ints, so they can appear where the compiler needs a constant,
        /// such as default parameter values or case labels.
        /// </summary>
        public const int DaliWizard_ToolTip_Delay = 32000;

        #endregion


        #region Constants For ToolTip - UI

        public const int ToolTip_Delay = 32000;	//30 Sec!

        #endregion


        #region Constants For Administration - XML-Values - Device

        public const string XML_DeviceDataProviderItem = "DeviceDataProviderItem";  // Building Block ( <DeviceDataProviderItem /> )
        public const string XML_DeviceDataProvider = "DeviceDataProvider";  // Containerelement ( <DeviceDataProvider>)

        public const string Name_DeviceDataProviderItem = "DeviceDataProviderItem";  // Type Definition
        public const string Name_DeviceDataProvider = "DeviceDataProvider";  // Type Definition

        #endregion


        #region Constants For Administration - XML-Values - DaliControlGear

        /// <summary>
        /// Element and type names for the blink feature and for one unit type. The unit pair
        /// differs in text: 'DaliUnitMagic' in saved data against the label 'Magic'. The
        /// TypeProductId and TypeHardwareId enums further down also carry a Magic member.
        /// </summary>
        public const string XML_DaliControlGearBlink = "DaliControlGearBlink"; // Building Block ( <DaliControlGearBlink /> )
        public const string Name_DaliControlGearBlink = "DaliControlGearBlink";  // Type Definition
        public const string XML_DaliUnitMagic = "DaliUnitMagic"; // Building Block ( <DaliUnitMagic /> )
        public const string Name_UnitMagic = "Magic";  // Type Definition

        /// <summary>
        /// Resource identifiers. BSEWindowsForms carries the text 'ResBSEWindows', so the field
        /// name and its value do not match, and searching for one will not find the other.
        /// </summary>
        public const string LibrarySyrovio = "LibrarySyrovio";

        public const string BSEWindowsForms = "ResBSEWindows";

        #endregion


        #region Constants For Administration - Feature - Set allowed user access

        /// <summary>
        /// Required AccessRight for each feature. Two features need Expert and two need Service;
        /// the rest need Developer, Project, ProjectAdmin, Experimental and Master, one each, for
        /// nine entries in all. These are const enum values, so changing a level takes effect in
        /// another assembly only after it is rebuilt.
        /// </summary>
        public const AccessRight AccessLevel_Logic = AccessRight.Expert; //Zeigt das "Logik"-Register des BSEMultiSelection-Dialoges an
        public const AccessRight AccessLevel_RegulationReduction = AccessRight.Expert; //Zeigt das "Regelung und Reduktion"-Register des BSEMultiSelection-Dialoges an
        
        public const AccessRight AccessLevel_PageSelectShow = AccessRight.Service; //Zeigt das Icon, um zur "DALI Weboberfläche"-Seite zu wechseln
        public const AccessRight AccessLevel_SpyShow = AccessRight.Service; //Zeigt das "Spy"-Register der Buttonbox an
        public const AccessRight AccessLevel_ReportShowAllData = AccessRight.Developer;    //Ermöglicht die Anzeige der "erweiterten Rapportliste" mit allen erhaltbaren Daten und Referenzen

        /// <summary>
        /// Levels for password handling (Project) and password administration (ProjectAdmin), plus
        /// two further features at Experimental and Master. Each name lines up with the pw_
        /// constant of the same level above.
        /// </summary>
        public const AccessRight AccessLevel_Password = AccessRight.Project;
        public const AccessRight AccessLevel_PasswordAdmin = AccessRight.ProjectAdmin;
        public const AccessRight AccessLevel_PhilipsLexel = AccessRight.Experimental;
        public const AccessRight AccessLevel_Oel = AccessRight.Master;

        #endregion


        #region Constants For Administration - XML-Values

        /// <summary>
        /// Resource name and the category texts used to label messages. T_Separator is a fixed run
        /// of dashes for dividing plain-text output, so its length stays constant whatever
        /// surrounds it.
        /// </summary>
        public const string ResText = "ResText";

        public const string T_Attention = "Attention";
        public const string T_Info = "Info";
        public const string T_Separator = "------------------------------------------------------------";  //60
        public const string T_Error = "Error";
        public const string T_Warning = "Warning";

        public const string T_ErrorInvalid = "??";
        public const string T_ErrorPorts = "Ports!";

        /// <summary>
        /// Bare lower-case extensions without a dot. The firmware update extension 'ofw' matches
        /// the Ofw directory entry above only when case is ignored.
        /// </summary>
        public const string T_Ext_FirmwareBin = "bin";
        public const string T_Ext_FirmwareUpdate = "ofw";
        public const string T_Ext_Xml = "xml";

        /// <summary>
        /// Names for link lists and, below, the cache-to-file and blink settings. XML_Links and
        /// XML_Link form a container and item pair, with the plural holding the singular entries.
        /// </summary>
        public const string XML_Links = "Links";
        public const string XML_Link = "Link";

        public const string XML_High = "High";  // Cache-to-File
        public const string XML_Low = "Low";  // Cache-to-File
        public const string XML_Interval = "Interval";  // Cache-to-File

        public const string XML_BackLevel = "BackLevel";  // Blink-Feature
        public const string XML_BackLevelActive = "BackLevelActive";	// Blink-Feature
        public const string XML_Blink = "Blink";	// Blink-Feature
        public const string XML_Progress = "Progress";  // Batch-Mode
        public const string XML_DataChangeLog = "DataChangeLog";  // Batch-Mode

        /// <summary>
        /// Names for control info, its container, and the dock panel. XML_ControlInfo and
        /// XML_ControlInfoContainer follow the same item-and-container pattern used throughout this
        /// class.
        /// </summary>
        public const string XML_ControlInfo = "ControlInfo";
        public const string XML_ControlInfoContainer = "ControlInfoContainer";
        public const string XML_DockPanel = "DockPanel";

        /// <summary>
        /// Protocol entries are written as ProtocolItem blocks inside a ProtocolContainer.
        /// OptionData and Category hold option settings, and Source, Text and TextAdditional hold
        /// text fields.
        /// </summary>
        public const string XML_ProtocolItem = "ProtocolItem";	// Building Block ( <ProtocolItem /> )
        public const string XML_ProtocolContainer = "ProtocolContainer";
        public const string XML_OptionData = "OptionData";  // P,W,W+: Optionen

        public const string XML_Source = "Source";
        public const string XML_Text = "Text";

        public const string XML_TextAdditional = "TextAdditional";

        public const string XML_Category = "Category";  // P,W,W+: Optionen

        /// <summary>
        /// XML_AdressingWizard keeps its spelling with a single 'd' in its value. Any code that
        /// reads or writes that element must use this constant rather than a retyped name, or the
        /// spellings will not match.
        /// </summary>
        public const string XML_CrashRecovery = "CrashRecovery";  // P,W
        public const string XML_AdressingWizard = "AdressingWizard"; // P,W
        public const string XML_RandomAddressFixed = "RandomAddressFixed"; // P,W
        public const string XML_ShowSelection = "ShowSelection"; // P,W
        public const string XML_ShortAddressFixed = "ShortAddressFixed"; // P,W

        /// <summary>
        /// Window, filter, column, MRU and report settings. The online and offline variants are
        /// separate names, so filters and column layouts are kept per mode and one does not
        /// overwrite the other.
        /// </summary>
        public const string XML_Window = "Window"; // P,W
        public const string XML_FilterAddressByte = "FilterAddressByte";  // P,W
        public const string XML_FilterCommand = "FilterCommand";  // P,W
        public const string XML_FilterReply = "FilterReply";  // P,W
        public const string XML_FilterReplyValue = "FilterReplyValue";  // P,W
        public const string XML_Special = "Special";  // P,W
        public const string XML_Broadcast = "Broadcast";  // P,W
        public const string XML_Command = "Command";  // P,W
        public const string XML_Max = "Max";  // P,W
        public const string XML_Data = "Data";  // P,W
        public const string XML_MRU = "MRU";  // P,W
        public const string XML_ColumnOffline = "ColumnOffline";  // P,W
        public const string XML_ColumnOnline = "ColumnOnline";  // P,W
        public const string XML_FilterOnline = "FilterOnline";  // P,W
        public const string XML_FilterOffline = "FilterOffline";  // P,W
        public const string XML_ReportSelected = "ReportSelected";  // P,W

        /// <summary>
        /// Building blocks for entries of XML file lists. XmlFileItem and the element after it are
        /// distinct names and each has its own block.
        /// </summary>
        public const string XML_XmlFileItem = "XmlFileItem";	// P,W - Building Block ( <XmlFileItem /> )
        public const string XML_XmlFileSyrovio = "XmlFileSyrovio";	// P,W - Building Block ( <XmlFileSyrovio /> )

        /// <summary>
        /// Common attribute or element names shared by many blocks. XML_Date and XML_Version carry
        /// text only, so the format of their content is fixed by whoever writes them.
        /// </summary>
        public const string XML_Type = "Type";
        public const string XML_Date = "Date";
        public const string XML_Version = "Version";
        public const string XML_Item = "Item";

        public const string XML_Name = "Name";
        public const string XML_Width = "Width";

        /// <summary>
        /// Name_ labels for the batch-mode, protocol and option blocks. Here each holds the same
        /// text as its XML_ partner above.
        /// </summary>
        public const string Name_Progress = "Progress";  // Batch-Mode // Type Definition
        public const string Name_DataChangeLog = "DataChangeLog";  // Batch-Mode // Type Definition
        public const string Name_ProtocolItem = "ProtocolItem";  // Type Definition
        public const string Name_ProtocolContainer = "ProtocolContainer"; // Type Definition
        public const string Name_OptionData = "OptionData";  //P,W, W+: Optionen // Type Definition

        #endregion


        #region Constants For Administration - XML-Values - DaliUnit

        /// <summary>
        /// Unit data nests as unit container, then port container, then port, as the existing
        /// comments show. The matching Name_ labels further down are shorter, such as 'Ports' and
        /// 'Port', so element names and labels must not be mixed when parsing.
        /// </summary>
        public const string XML_DaliUnit_Base = "DaliUnit_Base";	// Building Block ( <DaliUnit_Base /> )

        public const string XML_DaliUnitContainer = "DaliUnitContainer"; // Containerelement ( <daliUint pid="123"><DaliUnitContainer>... )
        public const string XML_DaliUnitProperties = "DaliUnitProperties";

        public const string XML_DaliPortContainer = "DaliPortContainer"; // Containerelement ( <daliUint pid="123"><DaliUnitContainer><DaliPortContainer>... )
        public const string XML_DaliPort = "DaliPort"; // Building Block ( <daliUint pid="123"><DaliUnitContainer><DaliPortContainer><DaliPort /> ... )

        /// <summary>
        /// Items of a unit sit in DaliItemContainer as DaliItem blocks, and MemoryBank holds bank
        /// contents. The matching labels below are 'DaliItems', 'DaliItem' and 'MemoryBank'.
        /// </summary>
        public const string XML_DaliItemContainer = "DaliItemContainer";
        public const string XML_DaliItem = "DaliItem";	// Building Block ( <daliUint pid="123"><DaliUnitContainer><DaliDeviceList><DaliDevice /> ... )
        public const string XML_MemoryBank = "MemoryBank";

        /// <summary>
        /// Device title block and its container. The value keeps the spelling 'Titel', which saved
        /// data relies on.
        /// </summary>
        public const string XML_DeviceTitel = "DeviceTitel";  // Building Block ( <DeviceTitel /> )
        public const string XML_DeviceTitelContainer = "DeviceTitelContainer";  // Containerelement (<DeviceTitelContainer>)

        /// <summary>
        /// XML_ProfessionalUsb stores 'ProfessionalUSB' with an upper-case 'USB', so the value's
        /// case differs from the field name. Because XML lookups are case-sensitive, only the
        /// constant's value matches.
        /// </summary>
        public const string XML_DaliMagic = "DaliMagic";

        public const string XML_ProfessionalUsb = "ProfessionalUSB";

        public const string XML_SwitchInternalPowerSupply = "SwitchInternalPowerSupply";

        #endregion


        #region Constants For Administration - XML-Values - Diagnose

        /// <summary>
        /// XML_Disk uses 'Disk' while the info element uses 'Disc'. Both spellings are fixed texts
        /// and must be kept as they are.
        /// </summary>
        public const string XML_Disk = "Disk";

        public const string XML_ProfessionalDiscInfo = "ProfessionalDiscInfo";

        /// <summary>
        /// Adapter blocks: one base plus USB, LAN, test and file variants. Their Name_ labels
        /// further down are descriptive texts such as 'USB-HID', which differ from these element
        /// names.
        /// </summary>
        public const string XML_Adapter_Base = "Adapter_Base";	// Building Block ( <Adapter_Base /> )
        public const string XML_Adapter_USB = "Adapter_USB";
        public const string XML_Adapter_LAN = "Adapter_LAN";
        public const string XML_Adapter_Test = "Adapter_Test";
        public const string XML_Adapter_File = "Adapter_File";

        /// <summary>
        /// Element names for the kinds of adapter log entries. 'AdapterLog_TextMesssage' is spelled
        /// with three s's, and both the field name and the value keep that spelling, so readers
        /// must use the constant.
        /// </summary>
        public const string XML_AdapterLog_DaliEvent = "AdapterLog_DaliEvent";
        public const string XML_AdapterLog_DaliSequenceStep = "AdapterLog_DaliSequenceStep";
        public const string XML_AdapterLog_TextMesssage = "AdapterLog_TextMesssage";
        public const string XML_AdapterLog_Disk = "AdapterLog_Disk";
        public const string XML_AdapterLog_Updater = "AdapterLog_Updater";
        public const string XML_AdapterLog_Tester = "AdapterLog_Tester";
        public const string XML_AdapterLog_Configuration = "AdapterLog_Configuration";
        public const string XML_AdapterLog_Ping = "AdapterLog_Ping";

        /// <summary>
        /// The two build elements store short texts that do not repeat their field names. A search
        /// for the field name in saved data will not find them; search for the value instead.
        /// </summary>
        public const string XML_BuildSyrovio = "BuildDP";
        public const string XML_BuildOEM = "BuildCT";

        #endregion


        #region Constants For Administration - XML-Values - Addressing

        /// <summary>
        /// Addressing data comes in two generations, each with a device element and a base block.
        /// The second set appends '2' to both names, so the old and new forms can coexist in one
        /// document.
        /// </summary>
        public const string XML_AddressingDeviceTitel = "Device";   // Building Block ( <Device /> )
        public const string XML_AddressingBase = "AddressingBase";  // Building Block ( <AddressingBase /> )

        public const string XML_AddressingDeviceTitel2 = "Device2";   // Building Block ( <Device2 /> )
        public const string XML_AddressingBase2 = "AddressingBase2";  // Building Block ( <AddressingBase2 /> )

        /// <summary>
        /// Names for a checksum and a free-text comment. The content of the checksum element is
        /// produced and checked by the code that writes and reads it.
        /// </summary>
        public const string XML_Checksum = "Checksum";

        public const string XML_Comment = "Comment";

        public const string XML_Creator = "Creator";  // WLAN-NET-DCF-Tool
        public const string XML_User = "User";  // WLAN-NET-DCF-Tool
        public const string XML_Domain = "Domain";  // WLAN-NET-DCF-Tool
        public const string XML_Password = "Password";  // WLAN-NET-DCF-Tool
        public const string XML_Computer = "Computer";  // WLAN-NET-DCF-Tool
        public const string XML_FileName = "FileName";  // WLAN-NET-DCF-Tool
        public const string XML_CreatorName = "CreatorName";  // WLAN-NET-DCF-Tool

        /// <summary>
        /// Firmware data: a firmware section with its entries, and a hardware variant of an entry
        /// marked by the HW suffix.
        /// </summary>
        public const string XML_Firmware = "Firmware";
        public const string XML_FirmwareEntry = "FirmwareEntry";
        public const string XML_FirmwareEntryHW = "FirmwareEntryHW";

        /// <summary>
        /// Product, project, hardware, binary name and number fields.
        /// </summary>
        public const string XML_Product = "Product";
        public const string XML_ProjectName = "ProjectName";  // WLAN-NET-DCF-Tool
        public const string XML_Hardware = "Hardware";
        public const string XML_NameBinary = "NameBinary";
        public const string XML_Number = "Number";

        /// <summary>
        /// Standard XML Schema instance attribute names. 'xmlns:xsi' declares the xsi prefix, which
        /// must be bound to the XML Schema instance namespace for 'xsi:noNamespaceSchemaLocation'
        /// to be understood. A writer that emits Schema1 therefore also needs Schema2 on the same
        /// element or an outer one.
        /// </summary>
        public const string XML_Schema1 = "xsi:noNamespaceSchemaLocation";  // WLAN-NET-DCF-Tool
        public const string XML_Schema2 = "xmlns:xsi";  // WLAN-NET-DCF-Tool

        /// <summary>
        /// Size, updater and the major and minor parts of a version, kept as separate elements. A
        /// combined version has to be assembled from the two.
        /// </summary>
        public const string XML_Size = "Size";

        public const string XML_Updater = "Updater";
        public const string XML_VersionMajor = "VersionMajor";
        public const string XML_VersionMinor = "VersionMinor";


        /// <summary>
        /// Type labels for unit data. Name_DaliUnitProperties is just 'Properties', so it differs
        /// from its element name 'DaliUnitProperties'.
        /// </summary>
        public const string Name_DaliUnit_Base = "DaliUnit_Base";	// Type Definition
        public const string Name_DaliUnitContainer = "DaliUnitContainer"; // Type Definition
        public const string Name_DaliUnitProperties = "Properties";

        public const string Name_DaliPortContainer = "Ports"; // Type Definition, ACHTUNG: identisch mit GUI für "Port" wegen Kompatibiltäsproblemen mit alten Wizards!
        public const string Name_DaliPort = "Port"; // Type Definition

        /// <summary>
        /// Labels for items, memory banks, device titles and disks. Name_Disk and
        /// Name_AdapterLog_Disk both hold 'Disk'.
        /// </summary>
        public const string Name_DaliItemContainer = "DaliItems";
        public const string Name_DaliItem = "DaliItem";	// Type Definition
        public const string Name_MemoryBank = "MemoryBank";  // Type Definition

        public const string Name_DeviceTitel = "DeviceTitel";  // Type Definition
        public const string Name_DeviceTitelContainer = "DeviceTitelContainer";  // Type Definition

        public const string Name_Disk = "Disk";  // Type Definition

        /// <summary>
        /// Adapter labels contain characters such as '-' and '/'. Because '/' is not allowed in XML
        /// names, these labels cannot serve as element names; the XML_Adapter_ constants above fill
        /// that role.
        /// </summary>
        public const string Name_Adapter_LAN = "LAN-TCP/IP"; // Type Definition, AgentName	
        public const string Name_Adapter_USB = "USB-HID";  // Type Definition, AgentName
        public const string Name_Adapter_Test = "Test-Adapter";  // Type Definition
        public const string Name_Adapter_File = "File";  // Type Definition

        /// <summary>
        /// Labels for adapter log entry kinds. These are shorter than the element names, for
        /// example 'SequenceStep' for the sequence-step log, and the three-s spelling carries over
        /// to 'TextMesssage'.
        /// </summary>
        public const string Name_AdapterLog_DaliEvent = "DaliEvent";  // Type Definition
        public const string Name_AdapterLog_DaliSequenceStep = "SequenceStep";  // Type Definition
        public const string Name_AdapterLog_TextMesssage = "TextMesssage";  // Type Definition
        public const string Name_AdapterLog_Disk = "Disk";  // Type Definition
        public const string Name_AdapterLog_Updater = "Updater";  // Type Definition
        public const string Name_AdapterLog_Tester = "Tester";  // Type Definition
        public const string Name_AdapterLog_Configuration = "Configuration";  // Type Definition
        public const string Name_AdapterLog_Ping = "Ping";  // Type Definition

        /// <summary>
        /// Labels for the two addressing generations. They match their element names above exactly.
        /// </summary>
        public const string Name_AddressingDeviceTitel = "Device";   // Type Definition
        public const string Name_AddressingBase = "AddressingBase";  // Type Definition

        public const string Name_AddressingDeviceTitel2 = "Device2";   // Type Definition
        public const string Name_AddressingBase2 = "AddressingBase2";  // Type Definition

        /// <summary>
        /// Lower-case mode words, plus a firmware key kept with the other keys.
        /// </summary>
        public const string T_Offline = "offline";
        public const string T_Online = "online";
        public const string T_KeyFirmware = "<FIRMWARE_KEY>";
        #endregion
        #region Constants For Administration - XML-Values - Cmd Description

        /// <summary>
        /// Display texts for DALI commands, named by command number. Numbers 0 to 255 are the
        /// second byte of a standard frame, as the HelpBitMask strings below show (for example 144
        /// is 1001 0000). Numbers from 256 up stand for special commands, a suffix _N marks a text
        /// that applies to device type N, and the O and C prefixes start separate numberings with
        /// their own texts.
        /// </summary>
        public const string Cmd_Description_000 = "Off";
        public const string Cmd_Description_001 = "Up";
        public const string Cmd_Description_002 = "Down";
        public const string Cmd_Description_003 = "Step Up";
        public const string Cmd_Description_004 = "Step Down";
        public const string Cmd_Description_005 = "Recall Max Level";
        public const string Cmd_Description_006 = "Recall Min Level";
        public const string Cmd_Description_007 = "Step Down And Off";
        public const string Cmd_Description_008 = "On And Step Up";
        /// <summary>
        /// Command 9 opens a DAPC sequence. The ArcPower texts further down describe the arc power
        /// frames that follow it, whose last address bit is 0 instead of the command bit 1.
        /// </summary>
        public const string Cmd_Description_009 = "Enable DAPC Sequence";

        /// <summary>
        /// One template covers commands 16 to 31; the caller supplies the scene number for {0}.
        /// DALI_C_GoToScene_0 is 16, and the bit pattern is 0001 XXXX, so command 21 (0001 0101) is
        /// scene 21 − 16 = 5 and formats as 'Go To Scene 5'.
        /// </summary>
        public const string Cmd_Description_016_031 = "Go To Scene {0}";

        /// <summary>
        /// Reset, DTR storage and the store-DTR commands for max, min, failure and power-on levels,
        /// fade time and fade rate, numbered 32, 33 and 42 to 47.
        /// </summary>
        public const string Cmd_Description_032 = "Reset";
        public const string Cmd_Description_033 = "Store Actual Level In The DTR";
        public const string Cmd_Description_042 = "Store The DTR As Max Level";
        public const string Cmd_Description_043 = "Store The DTR As Min Level";
        public const string Cmd_Description_044 = "Store The DTR As System Failure Level";
        public const string Cmd_Description_045 = "Store The DTR As Power-On Level";
        public const string Cmd_Description_046 = "Store The DTR As Fade Time";
        public const string Cmd_Description_047 = "Store The DTR As Fade Rate";

        /// <summary>
        /// Commands 64 to 79 share this template. The scene is the command minus
        /// DALI_C_StoreTheDtrAsScene_0 (64), so command 70 formats as 'Store The DTR As Scene 6'.
        /// </summary>
        public const string Cmd_Description_064_079 = "Store The DTR As Scene {0}";

        /// <summary>
        /// Commands 80 to 95; the scene is the command minus 80, so command 95 gives 'Remove From
        /// Scene 15'.
        /// </summary>
        public const string Cmd_Description_080_095 = "Remove From Scene {0}";

        /// <summary>
        /// Commands 96 to 111; the group is the command minus DALI_C_AddToGroup_0 (96), so command
        /// 100 gives 'Add To Group 4'.
        /// </summary>
        public const string Cmd_Description_096_111 = "Add To Group {0}";

        /// <summary>
        /// Commands 112 to 127; the group is the command minus 112, so command 112 gives 'Remove
        /// From Group 0'.
        /// </summary>
        public const string Cmd_Description_112_127 = "Remove From Group {0}";

        /// <summary>
        /// Command 128 takes its address from the DTR, and 129 enables writes to memory for the
        /// following write commands.
        /// </summary>
        public const string Cmd_Description_128 = "Store DTR As Short Address";
        public const string Cmd_Description_129 = "Enable Write Memory";

        /// <summary>
        /// Texts for queries 144 to 165. Each number matches the last byte of its HelpBitMask
        /// pattern; for example, 160 is 1010 0000.
        /// </summary>
        public const string Cmd_Description_144 = "Query Status";
        public const string Cmd_Description_145 = "Query Control Gear";
        public const string Cmd_Description_146 = "Query Lamp Failure";
        public const string Cmd_Description_147 = "Query Lamp Power On";
        public const string Cmd_Description_148 = "Query Limit Error";
        public const string Cmd_Description_149 = "Query Reset State";
        public const string Cmd_Description_150 = "Query Missing Short Address";
        public const string Cmd_Description_151 = "Query Version Number";
        public const string Cmd_Description_152 = "Query Content DTR";
        public const string Cmd_Description_153 = "Query Device Type";
        public const string Cmd_Description_154 = "Query Physical Minimum Level";
        public const string Cmd_Description_155 = "Query Power Failure";
        public const string Cmd_Description_156 = "Query Content DTR1";
        public const string Cmd_Description_157 = "Query Content DTR2";
        public const string Cmd_Description_160 = "Query Actual Level";
        public const string Cmd_Description_161 = "Query Max Level";
        public const string Cmd_Description_162 = "Query Min Level";
        public const string Cmd_Description_163 = "Query Power-On Level";
        public const string Cmd_Description_164 = "Query System Failure Level";
        public const string Cmd_Description_165 = "Query Fade Time/Fade Rate";

        /// <summary>
        /// Commands 176 to 191 share this template, with scene = command − 176; command 180 gives
        /// 'Query Scene 4 Level'.
        /// </summary>
        public const string Cmd_Description_176_191 = "Query Scene {0} Level";

        /// <summary>
        /// Two arguments: for command 192 the caller passes 0 and 7, and for 193 it passes 8 and
        /// 15. This gives 'Query Groups 0-7' and 'Query Groups 8-15', the ranges the help texts for
        /// 192 and 193 describe.
        /// </summary>
        public const string Cmd_Description_192_193 = "Query Groups {0}-{1}";

        /// <summary>
        /// The three random-address queries run high, mid and low at 194, 195 and 196. Together
        /// their replies make the 24-bit address, high byte first.
        /// </summary>
        public const string Cmd_Description_194 = "Query Random Address (H)";
        public const string Cmd_Description_195 = "Query Random Address (M)";
        public const string Cmd_Description_196 = "Query Random Address (L)";
        public const string Cmd_Description_197 = "Read Memory Location";

        /// <summary>
        /// Numbers from 256 up are not second bytes; each stands for a special command whose first
        /// byte is given in the HelpBitMask entries below.
        /// </summary>
        public const string Cmd_Description_256 = "Terminate";
        public const string Cmd_Description_257 = "Data Transfer Register (DTR)";

        /// <summary>
        /// Four texts for command 258, chosen by its second byte: 0000 0000 selects all gear, 0AAA
        /// AAA1 selects one short address, and 1111 1111 selects gear without a short address. Any
        /// other byte gets the invalid text. For example, a second byte of 0x0B (0000 1011) selects
        /// address 5.
        /// </summary>
        public const string Cmd_Description_258_All = "Initialise all gear";
        public const string Cmd_Description_258_Address = "Initialise one short address";
        public const string Cmd_Description_258_UnAddress = "Initialise gear without short address";
        public const string Cmd_Description_258_Invalid = "Invalid Initialise!";
        /// <summary>
        /// Randomise, compare and withdraw, then the search-address bytes, programming, verifying
        /// and querying the short address, and physical selection (259 to 270), followed by 272 to
        /// 275.
        /// </summary>
        public const string Cmd_Description_259 = "Randomise";
        public const string Cmd_Description_260 = "Compare";
        public const string Cmd_Description_261 = "Withdraw";
        public const string Cmd_Description_264 = "Search Address (H)";
        public const string Cmd_Description_265 = "Search Address (M)";
        public const string Cmd_Description_266 = "Search Address (L)";
        public const string Cmd_Description_267 = "Program Short Address";
        public const string Cmd_Description_268 = "Verify Short Address";
        public const string Cmd_Description_269 = "Query Short Address";
        public const string Cmd_Description_270 = "Physical Selection";
        public const string Cmd_Description_272 = "Enable Device Type";
        public const string Cmd_Description_273 = "Data Transfer Register 1 (DTR1)";
        public const string Cmd_Description_274 = "Data Transfer Register 2 (DTR2)";
        public const string Cmd_Description_275 = "Write Memory Location";

        /// <summary>
        /// Generic texts for application extended commands 224 to 254, with 255 as the extended
        /// version query. After device type N is enabled with command 272, the entries with suffix
        /// _N below give the meaning of the same numbers. For example, 241 reads 'Emergency: Query
        /// Battery Charge' for type 1 and 'LED: Query Failure Status' for type 6.
        /// </summary>
        public const string Cmd_Description_224 = "Application Extended Command 224";
        public const string Cmd_Description_225 = "Application Extended Command 225";
        public const string Cmd_Description_226 = "Application Extended Command 226";
        public const string Cmd_Description_227 = "Application Extended Command 227";
        public const string Cmd_Description_228 = "Application Extended Command 228";
        public const string Cmd_Description_229 = "Application Extended Command 229";
        public const string Cmd_Description_230 = "Application Extended Command 230";
        public const string Cmd_Description_231 = "Application Extended Command 231";
        public const string Cmd_Description_232 = "Application Extended Command 232";
        public const string Cmd_Description_233 = "Application Extended Command 233";
        public const string Cmd_Description_234 = "Application Extended Command 234";
        public const string Cmd_Description_235 = "Application Extended Command 235";
        public const string Cmd_Description_236 = "Application Extended Command 236";
        public const string Cmd_Description_237 = "Application Extended Command 237";
        public const string Cmd_Description_238 = "Application Extended Command 238";
        public const string Cmd_Description_239 = "Application Extended Command 239";
        public const string Cmd_Description_240 = "Application Extended Command 240";
        public const string Cmd_Description_241 = "Application Extended Command 241";
        public const string Cmd_Description_242 = "Application Extended Command 242";
        public const string Cmd_Description_243 = "Application Extended Command 243";
        public const string Cmd_Description_244 = "Application Extended Command 244";
        public const string Cmd_Description_245 = "Application Extended Command 245";
        public const string Cmd_Description_246 = "Application Extended Command 246";
        public const string Cmd_Description_247 = "Application Extended Command 247";
        public const string Cmd_Description_248 = "Application Extended Command 248";
        public const string Cmd_Description_249 = "Application Extended Command 249";
        public const string Cmd_Description_250 = "Application Extended Command 250";
        public const string Cmd_Description_251 = "Application Extended Command 251";
        public const string Cmd_Description_252 = "Application Extended Command 252";
        public const string Cmd_Description_253 = "Application Extended Command 253";
        public const string Cmd_Description_254 = "Application Extended Command 254";
        public const string Cmd_Description_255 = "Query Extended Version Number";

        /// <summary>
        /// Suffix _0 means device type 0. Its only text here is the extended version query.
        /// </summary>
        public const string Cmd_Description_255_0 = "Fluorescent Lamps: Query Extended Version Number";
        /// <summary>
        /// Suffix _1 means the emergency type. It has an entry for every number from 224 to 255,
        /// plus 272_1 for enabling device type 1.
        /// </summary>
        public const string Cmd_Description_224_1 = "Emergency: Rest";
        public const string Cmd_Description_225_1 = "Emergency: Inhibit";
        public const string Cmd_Description_226_1 = "Emergency: Re-Light/Reset Inhibit";
        public const string Cmd_Description_227_1 = "Emergency: Start Function Test";
        public const string Cmd_Description_228_1 = "Emergency: Start Duration Test";
        public const string Cmd_Description_229_1 = "Emergency: Stop Test";
        public const string Cmd_Description_230_1 = "Emergency: Reset Function Test Done Flag";
        public const string Cmd_Description_231_1 = "Emergency: Reset Duration Test Done Flag";
        public const string Cmd_Description_232_1 = "Emergency: Reset Lamp Time";
        public const string Cmd_Description_233_1 = "Emergency: Store DTR As Emergency Level";
        public const string Cmd_Description_234_1 = "Emergency: Store Test Delay Time High Byte";
        public const string Cmd_Description_235_1 = "Emergency: Store Test Delay Time Low Byte";
        public const string Cmd_Description_236_1 = "Emergency: Store Function Test Interval";
        public const string Cmd_Description_237_1 = "Emergency: Store Duration Test Interval";
        public const string Cmd_Description_238_1 = "Emergency: Store Test Execution Timeout";
        public const string Cmd_Description_239_1 = "Emergency: Store Prolong Time";
        public const string Cmd_Description_240_1 = "Emergency: Start Identification";
        public const string Cmd_Description_241_1 = "Emergency: Query Battery Charge";
        public const string Cmd_Description_242_1 = "Emergency: Query Test Timing";
        public const string Cmd_Description_243_1 = "Emergency: Query Duration Test Result";
        public const string Cmd_Description_244_1 = "Emergency: Query Lamp Emergency Time";
        public const string Cmd_Description_245_1 = "Emergency: Query Lamp Total Operation Time";
        public const string Cmd_Description_246_1 = "Emergency: Query Emergency Level";
        public const string Cmd_Description_247_1 = "Emergency: Query Emergency Min Level";
        public const string Cmd_Description_248_1 = "Emergency: Query Emergency Max Level";
        public const string Cmd_Description_249_1 = "Emergency: Query Rated Duration";
        public const string Cmd_Description_250_1 = "Emergency: Query Emergency Mode";
        public const string Cmd_Description_251_1 = "Emergency: Query Feature";
        public const string Cmd_Description_252_1 = "Emergency: Query Failure Status";
        public const string Cmd_Description_253_1 = "Emergency: Query Emergency Status";
        public const string Cmd_Description_254_1 = "Emergency: Perform DTR selected Function";
        public const string Cmd_Description_255_1 = "Emergency: Query Extended Version Number";
        public const string Cmd_Description_272_1 = "Emergency: Enable Device Type 1";
        /// <summary>
        /// Suffix _2 covers 224, 240 to 243, 250 to 253, 255 and 272. Numbers outside that list
        /// have no HID text here.
        /// </summary>
        public const string Cmd_Description_224_2 = "HID Lamps: Reset Stored HID Failure";
        public const string Cmd_Description_240_2 = "HID Lamps: Start Identification";
        public const string Cmd_Description_241_2 = "HID Lamps: Query Thermal Load";
        public const string Cmd_Description_242_2 = "HID Lamps: Query Thermal Overload Time High Byte";
        public const string Cmd_Description_243_2 = "HID Lamps: Query Thermal Overload Time Low Byte";
        public const string Cmd_Description_250_2 = "HID Lamps: Query HID Features";
        public const string Cmd_Description_251_2 = "HID Lamps: Query Actual HID Failure";
        public const string Cmd_Description_252_2 = "HID Lamps: Query Stored HID Failure";
        public const string Cmd_Description_253_2 = "HID Lamps: Query HID Status";
        public const string Cmd_Description_255_2 = "HID Lamps: Query Extended Version Number";
        public const string Cmd_Description_272_2 = "HID Lamps: Enable Device Type 2";
        /// <summary>
        /// Suffix _3 covers 224 to 226, 240 to 251, 255 and 272.
        /// </summary>
        public const string Cmd_Description_224_3 = "Halogen: Reference System Power";
        public const string Cmd_Description_225_3 = "Halogen: Enable Current Protector";
        public const string Cmd_Description_226_3 = "Halogen: Disable Current Protector";
        public const string Cmd_Description_240_3 = "Halogen: Query Features";
        public const string Cmd_Description_241_3 = "Halogen: Query Failure Status";
        public const string Cmd_Description_242_3 = "Halogen: Query Short Circuit";
        public const string Cmd_Description_243_3 = "Halogen: Query Open Circuit";
        public const string Cmd_Description_244_3 = "Halogen: Query Load Decrease";
        public const string Cmd_Description_245_3 = "Halogen: Query Load Increase";
        public const string Cmd_Description_246_3 = "Halogen: Query Current Protector Active";
        public const string Cmd_Description_247_3 = "Halogen: Query Thermal Shut Down";
        public const string Cmd_Description_248_3 = "Halogen: Query Thermal Overload";
        public const string Cmd_Description_249_3 = "Halogen: Query Reference Running";
        public const string Cmd_Description_250_3 = "Halogen: Query Reference Measurement Failed";
        public const string Cmd_Description_251_3 = "Halogen: Query Current Protector Enabled";
        public const string Cmd_Description_255_3 = "Halogen: Query Extended Version Number";
        public const string Cmd_Description_272_3 = "Halogen: Enable Device Type 3";
        /// <summary>
        /// Suffix _4 covers 224, 225, 238 to 250, 255 and 272.
        /// </summary>
        public const string Cmd_Description_224_4 = "Dimmer: Reference System Power";
        public const string Cmd_Description_225_4 = "Dimmer: Select Dimming Curve";
        public const string Cmd_Description_238_4 = "Dimmer: Query Dimming Curve";
        public const string Cmd_Description_239_4 = "Dimmer: Query Dimmer Status";
        public const string Cmd_Description_240_4 = "Dimmer: Query Features";
        public const string Cmd_Description_241_4 = "Dimmer: Query Failure Status";
        public const string Cmd_Description_242_4 = "Dimmer: Query Dimmer Temperature";
        public const string Cmd_Description_243_4 = "Dimmer: Query RMS Supply Voltage";
        public const string Cmd_Description_244_4 = "Dimmer: Query Supply Frequency";
        public const string Cmd_Description_245_4 = "Dimmer: Query RMS Load Voltage";
        public const string Cmd_Description_246_4 = "Dimmer: Query RMS Load Current";
        public const string Cmd_Description_247_4 = "Dimmer: Query Real Load Power";
        public const string Cmd_Description_248_4 = "Dimmer: Query Load Rating";
        public const string Cmd_Description_249_4 = "Dimmer: Query Reference Running";
        public const string Cmd_Description_250_4 = "Dimmer: Query Reference Measurement Failed";
        public const string Cmd_Description_255_4 = "Dimmer: Query Extended Version Number";
        public const string Cmd_Description_272_4 = "Dimmer: Enable Device Type 4";
        /// <summary>
        /// Suffix _5 covers 224 to 230, 238 to 242, 255 and 272. Commands 224 and 225 choose
        /// between the two output ranges named in their texts.
        /// </summary>
        public const string Cmd_Description_224_5 = "Converter: Set Output Range To 1-10 V";
        public const string Cmd_Description_225_5 = "Converter: Set Output Range To 0-10 V";
        public const string Cmd_Description_226_5 = "Converter: Switch On Internal Pull-Up";
        public const string Cmd_Description_227_5 = "Converter: Switch Off Internal Pull-Up";
        public const string Cmd_Description_228_5 = "Converter: Store DTR As Physical Minimum";
        public const string Cmd_Description_229_5 = "Converter: Select Dimming Curve";
        public const string Cmd_Description_230_5 = "Converter: Reset Converter Settings";
        public const string Cmd_Description_238_5 = "Converter: Query Dimming Curve";
        public const string Cmd_Description_239_5 = "Converter: Query Output Level";
        public const string Cmd_Description_240_5 = "Converter: Query Converter Features";
        public const string Cmd_Description_241_5 = "Converter: Query Failure Status";
        public const string Cmd_Description_242_5 = "Converter: Query Converter Status";
        public const string Cmd_Description_255_5 = "Converter: Query Extended Version Number";
        public const string Cmd_Description_272_5 = "Converter: Enable Device Type 5";
        /// <summary>
        /// Suffix _6 covers 224 to 228, every number from 237 to 255, and 272.
        /// </summary>
        public const string Cmd_Description_224_6 = "LED: Reference System Power";
        public const string Cmd_Description_225_6 = "LED: Enable Current Protector";
        public const string Cmd_Description_226_6 = "LED: Disable Current Protector";
        public const string Cmd_Description_227_6 = "LED: Select Dimming Curve";
        public const string Cmd_Description_228_6 = "LED: Store DTR As Fast Fade Time";
        public const string Cmd_Description_237_6 = "LED: Query Gear Type";
        public const string Cmd_Description_238_6 = "LED: Query Dimming Curve";
        public const string Cmd_Description_239_6 = "LED: Query Possible Operating Modes";
        public const string Cmd_Description_240_6 = "LED: Query Features";
        public const string Cmd_Description_241_6 = "LED: Query Failure Status";
        public const string Cmd_Description_242_6 = "LED: Query Short Circuit";
        public const string Cmd_Description_243_6 = "LED: Query Open Circuit";
        public const string Cmd_Description_244_6 = "LED: Query Load Decrease";
        public const string Cmd_Description_245_6 = "LED: Query Load Increase";
        public const string Cmd_Description_246_6 = "LED: Query Current Protector Active";
        public const string Cmd_Description_247_6 = "LED: Query Thermal Shut Down";
        public const string Cmd_Description_248_6 = "LED: Query Thermal Overload";
        public const string Cmd_Description_249_6 = "LED: Query Reference Running";
        public const string Cmd_Description_250_6 = "LED: Query Reference Measurement Failed";
        public const string Cmd_Description_251_6 = "LED: Query Current Protector Enabled";
        public const string Cmd_Description_252_6 = "LED: Query Operating Mode";
        public const string Cmd_Description_253_6 = "LED: Query Fast Fade Time";
        public const string Cmd_Description_254_6 = "LED: Query Min Fast Fade Time";
        public const string Cmd_Description_255_6 = "LED: Query Extended Version Number";
        public const string Cmd_Description_272_6 = "LED: Enable Device Type 6";
        /// <summary>
        /// Suffix _7 covers 224 to 229, 240 to 247, 249, 250, 255 and 272. The DALI_C_Query…
        /// constants 240 to 247 further down use these same numbers for the switch queries.
        /// </summary>
        public const string Cmd_Description_224_7 = "Switch: Reference System Power";
        public const string Cmd_Description_225_7 = "Switch: Store DTR As Up Switch-On Threshold";
        public const string Cmd_Description_226_7 = "Switch: Store DTR As Up Switch-Off Threshold";
        public const string Cmd_Description_227_7 = "Switch: Store DTR As Down Switch-On Threshold";
        public const string Cmd_Description_228_7 = "Switch: Store DTR As Down Switch-Off Threshold";
        public const string Cmd_Description_229_7 = "Switch: Store DTR As Error Hold-Off Time";
        public const string Cmd_Description_240_7 = "Switch: Query Features";
        public const string Cmd_Description_241_7 = "Switch: Query Switch Status";
        public const string Cmd_Description_242_7 = "Switch: Query Up Switch-On Threshold";
        public const string Cmd_Description_243_7 = "Switch: Query Up Switch-Off Threshold";
        public const string Cmd_Description_244_7 = "Switch: Query Down Switch-On Threshold";
        public const string Cmd_Description_245_7 = "Switch: Query Down Switch-Off Threshold";
        public const string Cmd_Description_246_7 = "Switch: Query Error Hold-Off Time";
        public const string Cmd_Description_247_7 = "Switch: Query Gear Type";
        public const string Cmd_Description_249_7 = "Switch: Query Reference Running";
        public const string Cmd_Description_250_7 = "Switch: Query Reference Measurement Failed";
        public const string Cmd_Description_255_7 = "Switch: Query Extended Version Number";
        public const string Cmd_Description_272_7 = "Switch: Enable Device Type 7";
        /// <summary>
        /// Suffix _8 covers 224 to 238, 240 to 243, 245 to 252, 255 and 272. Numbers 239, 244, 253
        /// and 254 have no text in this set.
        /// </summary>
        public const string Cmd_Description_224_8 = "Colour: Set Temporary x-Coordinate";
        public const string Cmd_Description_225_8 = "Colour: Set Temporary y-Coordinate";
        public const string Cmd_Description_226_8 = "Colour: Activate";
        public const string Cmd_Description_227_8 = "Colour: x-Coordinate Step Up";
        public const string Cmd_Description_228_8 = "Colour: x-Coordinate Step Down";
        public const string Cmd_Description_229_8 = "Colour: y-Coordinate Step Up";
        public const string Cmd_Description_230_8 = "Colour: y-Coordinate Step Down";
        public const string Cmd_Description_231_8 = "Colour: Set Temporary Colour Temperature Tc";
        public const string Cmd_Description_232_8 = "Colour: Colour Temperature Tc Step Cooler";
        public const string Cmd_Description_233_8 = "Colour: Colour Temperature Tc Step Warmer";
        public const string Cmd_Description_234_8 = "Colour: Set Temporary Primary N Dimlevel";
        public const string Cmd_Description_235_8 = "Colour: Set Temporary RGB Dimlevel";
        public const string Cmd_Description_236_8 = "Colour: Set Temporary WAF Dimlevel";
        public const string Cmd_Description_237_8 = "Colour: Set Temporary RGBWAF Control";
        public const string Cmd_Description_238_8 = "Colour: Copy Report To Temporary";
        public const string Cmd_Description_240_8 = "Colour: Store TY Primary N";
        public const string Cmd_Description_241_8 = "Colour: Store xy-Coordinate Primary N";
        public const string Cmd_Description_242_8 = "Colour: Store Colour Temperature Tc Limit";
        public const string Cmd_Description_243_8 = "Colour: Store Gear Features/Status";
        public const string Cmd_Description_245_8 = "Colour: Assign Colour To Linked Channel";
        public const string Cmd_Description_246_8 = "Colour: Start Auto Calibration";
        public const string Cmd_Description_247_8 = "Colour: Query Gear Features/Status";
        public const string Cmd_Description_248_8 = "Colour: Query Colour Status";
        public const string Cmd_Description_249_8 = "Colour: Query Colour Type Features";
        public const string Cmd_Description_250_8 = "Colour: Query Colour Value";
        public const string Cmd_Description_251_8 = "Colour: Query RGBWAF Control";
        public const string Cmd_Description_252_8 = "Colour: Query Assigned Colour";
        public const string Cmd_Description_255_8 = "Colour: Query Extended Version Number";
        public const string Cmd_Description_272_8 = "Colour: Enable Device Type 8";
        /// <summary>
        /// The _9 set repeats the colour texts of the _8 set and marks 239, 244, 253 and 254 as
        /// 'Colour: Reserved'. As a result, every number from 224 to 255 has an entry in this set.
        /// </summary>
        public const string Cmd_Description_224_9 = "Colour: Set Temporary x-Coordinate";
        public const string Cmd_Description_225_9 = "Colour: Set Temporary y-Coordinate";
        public const string Cmd_Description_226_9 = "Colour: Activate";
        public const string Cmd_Description_227_9 = "Colour: x-Coordinate Step Up";
        public const string Cmd_Description_228_9 = "Colour: x-Coordinate Step Down";
        public const string Cmd_Description_229_9 = "Colour: y-Coordinate Step Up";
        public const string Cmd_Description_230_9 = "Colour: y-Coordinate Step Down";
        public const string Cmd_Description_231_9 = "Colour: Set Temporary Colour Temperature Tc";
        public const string Cmd_Description_232_9 = "Colour: Colour Temperature Tc Step Cooler";
        public const string Cmd_Description_233_9 = "Colour: Colour Temperature Tc Step Warmer";
        public const string Cmd_Description_234_9 = "Colour: Set Temporary Primary N Dimlevel";
        public const string Cmd_Description_235_9 = "Colour: Set Temporary RGB Dimlevel";
        public const string Cmd_Description_236_9 = "Colour: Set Temporary WAF Dimlevel";
        public const string Cmd_Description_237_9 = "Colour: Set Temporary RGBWAF Control";
        public const string Cmd_Description_238_9 = "Colour: Copy Report To Temporary";
        public const string Cmd_Description_239_9 = "Colour: Reserved";
        public const string Cmd_Description_240_9 = "Colour: Store TY Primary N";
        public const string Cmd_Description_241_9 = "Colour: Store xy-Coordinate Primary N";
        public const string Cmd_Description_242_9 = "Colour: Store Colour Temperature Tc Limit";
        public const string Cmd_Description_243_9 = "Colour: Store Gear Features/Status";
        public const string Cmd_Description_244_9 = "Colour: Reserved";
        public const string Cmd_Description_245_9 = "Colour: Assign Colour To Linked Channel";
        public const string Cmd_Description_246_9 = "Colour: Start Auto Calibration";
        public const string Cmd_Description_247_9 = "Colour: Query Gear Features/Status";
        public const string Cmd_Description_248_9 = "Colour: Query Colour Status";
        public const string Cmd_Description_249_9 = "Colour: Query Colour Type Features";
        public const string Cmd_Description_250_9 = "Colour: Query Colour Value";
        public const string Cmd_Description_251_9 = "Colour: Query RGBWAF Control";
        public const string Cmd_Description_252_9 = "Colour: Query Assigned Colour";
        public const string Cmd_Description_253_9 = "Colour: Reserved";
        public const string Cmd_Description_254_9 = "Colour: Reserved";
        public const string Cmd_Description_255_9 = "Colour: Query Extended Version Number";
        public const string Cmd_Description_272_9 = "Colour: Enable Device Type 8";

        /// <summary>
        /// Texts for a separate command set numbered by the O suffix rather than by DALI byte
        /// value, all sharing one prefix. The five OInit entries are named by their letter suffixes
        /// and described as the 1st to 5th init characters, in that order.
        /// </summary>
        public const string Cmd_Description_OInit_O = "Syrovio: 1st Init Character";
        public const string Cmd_Description_OInit_S = "Syrovio: 2nd Init Character";
        public const string Cmd_Description_OInit_R = "Syrovio: 3rd Init Character";
        public const string Cmd_Description_OInit_A = "Syrovio: 4th Init Character";
        public const string Cmd_Description_OInit_M = "Syrovio: 5th Init Character";
        public const string Cmd_Description_O1 = "Syrovio: Permanent Heating Off";
        public const string Cmd_Description_O2 = "Syrovio: Permanent Heating On";
        public const string Cmd_Description_O3 = "Syrovio: Exit Factory Mode";
        public const string Cmd_Description_O4 = "Syrovio: Query Factory Mode";
        public const string Cmd_Description_O5 = "Syrovio: Compare CIN Bytes";
        public const string Cmd_Description_O6 = "Syrovio: Force Data Save";
        public const string Cmd_Description_O7 = "Syrovio: Search Physical Min Level";
        /// <summary>
        /// CIN queries and search settings are numbered in parallel: byte k is queried by O(8 + k)
        /// and set for search by O(256 + k). For example, byte 3 is queried by O11 and set by O259.
        /// </summary>
        public const string Cmd_Description_O8 = "Syrovio: Query CIN Byte 0";
        public const string Cmd_Description_O9 = "Syrovio: Query CIN Byte 1";
        public const string Cmd_Description_O10 = "Syrovio: Query CIN Byte 2";
        public const string Cmd_Description_O11 = "Syrovio: Query CIN Byte 3";
        public const string Cmd_Description_O12 = "Syrovio: Query CIN Byte 4";
        public const string Cmd_Description_O13 = "Syrovio: Query CIN Byte 5";
        public const string Cmd_Description_O14 = "Syrovio: Query CIN Byte 6";
        public const string Cmd_Description_O15 = "Syrovio: Query CIN Byte 7";
        public const string Cmd_Description_O256 = "Syrovio: Set Search CIN Byte 0";
        public const string Cmd_Description_O257 = "Syrovio: Set Search CIN Byte 1";
        public const string Cmd_Description_O258 = "Syrovio: Set Search CIN Byte 2";
        public const string Cmd_Description_O259 = "Syrovio: Set Search CIN Byte 3";
        public const string Cmd_Description_O260 = "Syrovio: Set Search CIN Byte 4";
        public const string Cmd_Description_O261 = "Syrovio: Set Search CIN Byte 5";
        public const string Cmd_Description_O262 = "Syrovio: Set Search CIN Byte 6";
        public const string Cmd_Description_O263 = "Syrovio: Set Search CIN Byte 7";
        public const string Cmd_Description_O264 = "Syrovio: Write Short Address";
        /// <summary>
        /// Numbers from 1000 up name controller restart, memory and EEPROM reads and writes,
        /// counters and tests. O1256 to O1258 write the buffer and select a memory page and
        /// address, and their Cmd_Value templates further down show the value chosen.
        /// </summary>
        public const string Cmd_Description_O1000 = "Syrovio: Restart Controller";
        public const string Cmd_Description_O1001 = "Syrovio: Read EEPROM";
        public const string Cmd_Description_O1002 = "Syrovio: Read Memory";
        public const string Cmd_Description_O1003 = "Syrovio: Read Buffer";
        public const string Cmd_Description_O1004 = "Syrovio: Read Memory Page";
        public const string Cmd_Description_O1005 = "Syrovio: Read Memory Address";
        public const string Cmd_Description_O1006 = "Syrovio: Write EEPROM";
        public const string Cmd_Description_O1007 = "Syrovio: Write RAM";
        public const string Cmd_Description_O1008 = "Syrovio: Query Operation Time Counter";
        public const string Cmd_Description_O1016 = "Syrovio: Query Test Value";
        public const string Cmd_Description_O1032 = "Syrovio: Activate Test Step";
        public const string Cmd_Description_O1256 = "Syrovio: Write Buffer";
        public const string Cmd_Description_O1257 = "Syrovio: Select Memory Page";
        public const string Cmd_Description_O1258 = "Syrovio: Select Memory Address";

        /// <summary>
        /// Text for a coupler signal, which has its own entry apart from the numbered coupler
        /// commands.
        /// </summary>
        public const string Cmd_Description_CouplerSignal = "Coupler Signal";

        /// <summary>
        /// Coupler command texts. The displayed number is the suffix minus 10000, matching the
        /// Cmd_Number labels further down: C10012 is labelled 'Coupler 12'.
        /// </summary>
        public const string Cmd_Description_C10012 = "Identify Devices";
        public const string Cmd_Description_C10013 = "Identify Selected Device";
        public const string Cmd_Description_C10032 = "Reset";
        public const string Cmd_Description_C10033 = "Delivery Reset";
        public const string Cmd_Description_C10039 = "Enable Signal";
        public const string Cmd_Description_C10040 = "Disable Signal";
        public const string Cmd_Description_C10041 = "Start Silence Mode";
        public const string Cmd_Description_C10042 = "Stop Silence Mode";
        public const string Cmd_Description_C10128 = "Store Dtr As Short Address";
        public const string Cmd_Description_C10129 = "Enable Write Memory";
        public const string Cmd_Description_C10144 = "Query Status";
        public const string Cmd_Description_C10145 = "Query Input Device";
        public const string Cmd_Description_C10146 = "Query Device Error";
        public const string Cmd_Description_C10147 = "Query Signal Generation Enabled";
        public const string Cmd_Description_C10148 = "Query Quiescent Mode Enabled";
        public const string Cmd_Description_C10149 = "Query In The Loop";
        public const string Cmd_Description_C10150 = "Query Missing Short Address";
        public const string Cmd_Description_C10151 = "Query Version Number";
        public const string Cmd_Description_C10152 = "Query Content Dtr";
        public const string Cmd_Description_C10153 = "Query Plug And Play Type";
        public const string Cmd_Description_C10154 = "Query Channel Size";
        public const string Cmd_Description_C10155 = "Query Resolution";
        public const string Cmd_Description_C10156 = "Query Content DTR1";
        public const string Cmd_Description_C10157 = "Query Content DTR2";
        public const string Cmd_Description_C10158 = "Query Configuration Feature High";
        public const string Cmd_Description_C10159 = "Query Configuration Feature Low";
        public const string Cmd_Description_C10160 = "Query Event High";
        public const string Cmd_Description_C10161 = "Query Event Latch";
        public const string Cmd_Description_C10162 = "Query Event (Only) Low";
        public const string Cmd_Description_C10194 = "Query Random Address (H)";
        public const string Cmd_Description_C10195 = "Query Random Address (M)";
        public const string Cmd_Description_C10196 = "Query Random Address (L)";
        public const string Cmd_Description_C10197 = "Read Memory Location";
        /// <summary>
        /// Special coupler commands C10256 to C10275 use the same numbering as the gear special
        /// commands 256 to 275 plus 10000. Their bit layouts are the three-byte HelpBitMask_10xxx
        /// patterns.
        /// </summary>
        public const string Cmd_Description_C10256 = "Terminate Special Commands";
        public const string Cmd_Description_C10257 = "Set Data Transfer Register (DTR)";
        public const string Cmd_Description_C10258 = "Initialise";
        public const string Cmd_Description_C10259 = "Randomise";
        public const string Cmd_Description_C10260 = "Compare";
        public const string Cmd_Description_C10261 = "Withdraw";
        public const string Cmd_Description_C10264 = "Set Search Address High";
        public const string Cmd_Description_C10265 = "Set Search Address Mid";
        public const string Cmd_Description_C10266 = "Set Search Address Low";
        public const string Cmd_Description_C10267 = "Program Short Address";
        public const string Cmd_Description_C10268 = "Verify Short Address";
        public const string Cmd_Description_C10269 = "Query Short Address";
        public const string Cmd_Description_C10270 = "Physical Selection";
        public const string Cmd_Description_C10273 = "Set Data Transfer Register 1 (DTR1)";
        public const string Cmd_Description_C10274 = "Set Data Transfer Register 2 (DTR2)";
        public const string Cmd_Description_C10275 = "Write Memory Location";

        /// <summary>
        /// Channel commands C11001 to C11017. By name they line up with DALI_C_CHN_ values as
        /// C11000 + k ↔ 192 + k; for example, C11006 'Query Configuration Id' ↔
        /// DALI_C_CHN_QueryConfigurationID 198, and C11017 ↔ 209.
        /// </summary>
        public const string Cmd_Description_C11001 = "Query Actual Input Value High";
        public const string Cmd_Description_C11002 = "Query Actual Input Value Low";
        public const string Cmd_Description_C11003 = "Set Display Value";
        public const string Cmd_Description_C11004 = "Query Display Value";
        public const string Cmd_Description_C11005 = "Store Configuration Id";
        public const string Cmd_Description_C11006 = "Query Configuration Id";
        public const string Cmd_Description_C11007 = "Query Plug and Play Type";
        public const string Cmd_Description_C11008 = "Query Resolution";
        public const string Cmd_Description_C11009 = "Query Configuration Feature";
        public const string Cmd_Description_C11010 = "Query Channel State";
        public const string Cmd_Description_C11011 = "Query Active Mode";
        public const string Cmd_Description_C11012 = "Query Signal Mode";
        public const string Cmd_Description_C11013 = "Query Input in the Loop";
        public const string Cmd_Description_C11014 = "Enable Active Mode";
        public const string Cmd_Description_C11015 = "Disable Active Mode";
        public const string Cmd_Description_C11016 = "Enable Signal Mode";
        public const string Cmd_Description_C11017 = "Disable Signal Mode";

        /// <summary>
        /// Texts for arc power frames, for reserved numbers and for unknown commands, followed by
        /// two further labels.
        /// </summary>
        public const string Cmd_Description_ArcPower = "Direct Arc Power Control";
        public const string Cmd_Description_Reserved = "Reserved";
        public const string Cmd_Description_Unknown = "Unknown command";
        public const string Cmd_Description_Sirius = "Sirius";
        public const string Cmd_Description_SiriusRGB = "SiriusRGB";

        /// <summary>
        /// Short label for command 258. Its four description variants above are chosen by the
        /// second byte.
        /// </summary>
        public const string Cmd_Number_258 = "Cmd 258";

        /// <summary>
        /// Short labels, paired by field name with the descriptions above. The OInit labels are
        /// abbreviated ordinals, and the numbered ones repeat the number from the field name after
        /// a common prefix: the O1257 label ends in '1257'.
        /// </summary>
        public const string Cmd_Number_OInit_O = "1st Init Char.";
        public const string Cmd_Number_OInit_S = "2nd Init Char.";
        public const string Cmd_Number_OInit_R = "3rd Init Char.";
        public const string Cmd_Number_OInit_A = "4th Init Char.";
        public const string Cmd_Number_OInit_M = "5th Init Char.";
        public const string Cmd_Number_O1 = "Syrovio 1";
        public const string Cmd_Number_O2 = "Syrovio 2";
        public const string Cmd_Number_O3 = "Syrovio 3";
        public const string Cmd_Number_O4 = "Syrovio 4";
        public const string Cmd_Number_O5 = "Syrovio 5";
        public const string Cmd_Number_O6 = "Syrovio 6";
        public const string Cmd_Number_O7 = "Syrovio 7";
        public const string Cmd_Number_O8 = "Syrovio 8";
        public const string Cmd_Number_O9 = "Syrovio 9";
        public const string Cmd_Number_O10 = "Syrovio 10";
        public const string Cmd_Number_O11 = "Syrovio 11";
        public const string Cmd_Number_O12 = "Syrovio 12";
        public const string Cmd_Number_O13 = "Syrovio 13";
        public const string Cmd_Number_O14 = "Syrovio 14";
        public const string Cmd_Number_O15 = "Syrovio 15";
        public const string Cmd_Number_O16 = "Syrovio 16";
        public const string Cmd_Number_O256 = "Syrovio 256";
        public const string Cmd_Number_O257 = "Syrovio 257";
        public const string Cmd_Number_O258 = "Syrovio 258";
        public const string Cmd_Number_O259 = "Syrovio 259";
        public const string Cmd_Number_O260 = "Syrovio 260";
        public const string Cmd_Number_O261 = "Syrovio 261";
        public const string Cmd_Number_O262 = "Syrovio 262";
        public const string Cmd_Number_O263 = "Syrovio 263";
        public const string Cmd_Number_O264 = "Syrovio 264";
        public const string Cmd_Number_O1000 = "Syrovio 1000";
        public const string Cmd_Number_O1001 = "Syrovio 1001";
        public const string Cmd_Number_O1002 = "Syrovio 1002";
        public const string Cmd_Number_O1003 = "Syrovio 1003";
        public const string Cmd_Number_O1004 = "Syrovio 1004";
        public const string Cmd_Number_O1005 = "Syrovio 1005";
        public const string Cmd_Number_O1006 = "Syrovio 1006";
        public const string Cmd_Number_O1007 = "Syrovio 1007";
        public const string Cmd_Number_O1008 = "Syrovio 1008";
        public const string Cmd_Number_O1016 = "Syrovio 1016";
        public const string Cmd_Number_O1032 = "Syrovio 1032";
        public const string Cmd_Number_O1256 = "Syrovio 1256";
        public const string Cmd_Number_O1257 = "Syrovio 1257";
        public const string Cmd_Number_O1258 = "Syrovio 1258";

        public const string Cmd_Number_CouplerSignal = "Coupler Signal";

        /// <summary>
        /// Short coupler labels, with the number equal to the suffix minus 10000: C10032 gives
        /// 'Coupler 32' and C11001 gives 'Coupler 1001'.
        /// </summary>
        public const string Cmd_Number_C10012 = "Coupler 12";
        public const string Cmd_Number_C10013 = "Coupler 13";
        public const string Cmd_Number_C10032 = "Coupler 32";
        public const string Cmd_Number_C10033 = "Coupler 33";
        public const string Cmd_Number_C10034 = "Coupler 34";
        public const string Cmd_Number_C10039 = "Coupler 39";
        public const string Cmd_Number_C10040 = "Coupler 40";
        public const string Cmd_Number_C10041 = "Coupler 41";
        public const string Cmd_Number_C10042 = "Coupler 42";
        public const string Cmd_Number_C10128 = "Coupler 128";
        public const string Cmd_Number_C10129 = "Coupler 129";
        public const string Cmd_Number_C10144 = "Coupler 144";
        public const string Cmd_Number_C10145 = "Coupler 145";
        public const string Cmd_Number_C10146 = "Coupler 146";
        public const string Cmd_Number_C10147 = "Coupler 147";
        public const string Cmd_Number_C10148 = "Coupler 148";
        public const string Cmd_Number_C10149 = "Coupler 149";
        public const string Cmd_Number_C10150 = "Coupler 150";
        public const string Cmd_Number_C10151 = "Coupler 151";
        public const string Cmd_Number_C10152 = "Coupler 152";
        public const string Cmd_Number_C10153 = "Coupler 153";
        public const string Cmd_Number_C10154 = "Coupler 154";
        public const string Cmd_Number_C10155 = "Coupler 155";
        public const string Cmd_Number_C10156 = "Coupler 156";
        public const string Cmd_Number_C10157 = "Coupler 157";
        public const string Cmd_Number_C10158 = "Coupler 158";
        public const string Cmd_Number_C10159 = "Coupler 159";
        public const string Cmd_Number_C10160 = "Coupler 160";
        public const string Cmd_Number_C10161 = "Coupler 161";
        public const string Cmd_Number_C10162 = "Coupler 162";
        public const string Cmd_Number_C10194 = "Coupler 194";
        public const string Cmd_Number_C10195 = "Coupler 195";
        public const string Cmd_Number_C10196 = "Coupler 196";
        public const string Cmd_Number_C10197 = "Coupler 197";
        public const string Cmd_Number_C10256 = "Coupler 256";
        public const string Cmd_Number_C10257 = "Coupler 257";
        public const string Cmd_Number_C10258 = "Coupler 258";
        public const string Cmd_Number_C10259 = "Coupler 259";
        public const string Cmd_Number_C10260 = "Coupler 260";
        public const string Cmd_Number_C10261 = "Coupler 261";
        public const string Cmd_Number_C10264 = "Coupler 264";
        public const string Cmd_Number_C10265 = "Coupler 265";
        public const string Cmd_Number_C10266 = "Coupler 266";
        public const string Cmd_Number_C10267 = "Coupler 267";
        public const string Cmd_Number_C10268 = "Coupler 268";
        public const string Cmd_Number_C10269 = "Coupler 269";
        public const string Cmd_Number_C10270 = "Coupler 270";
        public const string Cmd_Number_C10273 = "Coupler 273";
        public const string Cmd_Number_C10274 = "Coupler 274";
        public const string Cmd_Number_C10275 = "Coupler 275";

        public const string Cmd_Number_C11001 = "Coupler 1001";
        public const string Cmd_Number_C11002 = "Coupler 1002";
        public const string Cmd_Number_C11003 = "Coupler 1003";
        public const string Cmd_Number_C11004 = "Coupler 1004";
        public const string Cmd_Number_C11005 = "Coupler 1005";
        public const string Cmd_Number_C11006 = "Coupler 1006";
        public const string Cmd_Number_C11007 = "Coupler 1007";
        public const string Cmd_Number_C11008 = "Coupler 1008";
        public const string Cmd_Number_C11009 = "Coupler 1009";
        public const string Cmd_Number_C11010 = "Coupler 1010";
        public const string Cmd_Number_C11011 = "Coupler 1011";
        public const string Cmd_Number_C11012 = "Coupler 1012";
        public const string Cmd_Number_C11013 = "Coupler 1013";
        public const string Cmd_Number_C11014 = "Coupler 1014";
        public const string Cmd_Number_C11015 = "Coupler 1015";
        public const string Cmd_Number_C11016 = "Coupler 1016";
        public const string Cmd_Number_C11017 = "Coupler 1017";

        /// <summary>
        /// Short labels used where a number cannot be shown as a command.
        /// </summary>
        public const string Cmd_Number_ArcPower = "Arc Power";
        public const string Cmd_Number_Reserved = "Reserved";
        public const string Cmd_Number_Unknown = "Unknown";

        /// <summary>
        /// Name of the value each command touches. 064 to 079 name scenes 0 to 15 (scene = command
        /// − 64), and 080 to 095 name the same scenes again (scene = command − 80). 096 to 111 and
        /// 112 to 127 name groups in the same way, so command 75 gives 'Scene 11' and command 113
        /// gives 'Group 1'.
        /// </summary>
        public const string Cmd_ValueName_033 = "DTR";
        public const string Cmd_ValueName_042 = "Max Level";
        public const string Cmd_ValueName_043 = "Min Level";
        public const string Cmd_ValueName_044 = "Failure Level";
        public const string Cmd_ValueName_045 = "Power-On Level";
        public const string Cmd_ValueName_046 = "Fade Time";
        public const string Cmd_ValueName_047 = "Fade Rate";
        public const string Cmd_ValueName_064 = "Scene 0";
        public const string Cmd_ValueName_065 = "Scene 1";
        public const string Cmd_ValueName_066 = "Scene 2";
        public const string Cmd_ValueName_067 = "Scene 3";
        public const string Cmd_ValueName_068 = "Scene 4";
        public const string Cmd_ValueName_069 = "Scene 5";
        public const string Cmd_ValueName_070 = "Scene 6";
        public const string Cmd_ValueName_071 = "Scene 7";
        public const string Cmd_ValueName_072 = "Scene 8";
        public const string Cmd_ValueName_073 = "Scene 9";
        public const string Cmd_ValueName_074 = "Scene 10";
        public const string Cmd_ValueName_075 = "Scene 11";
        public const string Cmd_ValueName_076 = "Scene 12";
        public const string Cmd_ValueName_077 = "Scene 13";
        public const string Cmd_ValueName_078 = "Scene 14";
        public const string Cmd_ValueName_079 = "Scene 15";
        public const string Cmd_ValueName_080 = "Scene 0";
        public const string Cmd_ValueName_081 = "Scene 1";
        public const string Cmd_ValueName_082 = "Scene 2";
        public const string Cmd_ValueName_083 = "Scene 3";
        public const string Cmd_ValueName_084 = "Scene 4";
        public const string Cmd_ValueName_085 = "Scene 5";
        public const string Cmd_ValueName_086 = "Scene 6";
        public const string Cmd_ValueName_087 = "Scene 7";
        public const string Cmd_ValueName_088 = "Scene 8";
        public const string Cmd_ValueName_089 = "Scene 9";
        public const string Cmd_ValueName_090 = "Scene 10";
        public const string Cmd_ValueName_091 = "Scene 11";
        public const string Cmd_ValueName_092 = "Scene 12";
        public const string Cmd_ValueName_093 = "Scene 13";
        public const string Cmd_ValueName_094 = "Scene 14";
        public const string Cmd_ValueName_095 = "Scene 15";
        public const string Cmd_ValueName_096 = "Group 0";
        public const string Cmd_ValueName_097 = "Group 1";
        public const string Cmd_ValueName_098 = "Group 2";
        public const string Cmd_ValueName_099 = "Group 3";
        public const string Cmd_ValueName_100 = "Group 4";
        public const string Cmd_ValueName_101 = "Group 5";
        public const string Cmd_ValueName_102 = "Group 6";
        public const string Cmd_ValueName_103 = "Group 7";
        public const string Cmd_ValueName_104 = "Group 8";
        public const string Cmd_ValueName_105 = "Group 9";
        public const string Cmd_ValueName_106 = "Group 10";
        public const string Cmd_ValueName_107 = "Group 11";
        public const string Cmd_ValueName_108 = "Group 12";
        public const string Cmd_ValueName_109 = "Group 13";
        public const string Cmd_ValueName_110 = "Group 14";
        public const string Cmd_ValueName_111 = "Group 15";
        public const string Cmd_ValueName_112 = "Group 0";
        public const string Cmd_ValueName_113 = "Group 1";
        public const string Cmd_ValueName_114 = "Group 2";
        public const string Cmd_ValueName_115 = "Group 3";
        public const string Cmd_ValueName_116 = "Group 4";
        public const string Cmd_ValueName_117 = "Group 5";
        public const string Cmd_ValueName_118 = "Group 6";
        public const string Cmd_ValueName_119 = "Group 7";
        public const string Cmd_ValueName_120 = "Group 8";
        public const string Cmd_ValueName_121 = "Group 9";
        public const string Cmd_ValueName_122 = "Group 10";
        public const string Cmd_ValueName_123 = "Group 11";
        public const string Cmd_ValueName_124 = "Group 12";
        public const string Cmd_ValueName_125 = "Group 13";
        public const string Cmd_ValueName_126 = "Group 14";
        public const string Cmd_ValueName_127 = "Group 15";
        public const string Cmd_ValueName_128 = "Address";

        /// <summary>
        /// Composite-format templates that print one argument twice, in decimal and in hex: a value
        /// of 200 gives 'DTR = 200 (0xC8)'. {0:X} pads nothing, so 5 prints as 0x5, and a negative
        /// int such as -1 prints as 0xFFFFFFFF. Cmd_Value_ArcPower needs a second argument for {1}.
        /// </summary>
        public const string Cmd_Value_ArcPower = "Level = {0} (0x{0:X}, {1})";
        public const string Cmd_Value_257 = "DTR = {0} (0x{0:X})";
        public const string Cmd_Value_258_Address = "Address = {0} (0x{0:X})";
        public const string Cmd_Value_264 = "High = {0} (0x{0:X})";
        public const string Cmd_Value_265 = "Mid = {0} (0x{0:X})";
        public const string Cmd_Value_266 = "Low = {0} (0x{0:X})";
        public const string Cmd_Value_267 = "Address = {0}";
        public const string Cmd_Value_268 = "Address = {0}";
        public const string Cmd_Value_272 = "Type = {0}";
        public const string Cmd_Value_273 = "DTR1 = {0} (0x{0:X})";
        public const string Cmd_Value_274 = "DTR2 = {0} (0x{0:X})";
        public const string Cmd_Value_275 = "Byte = {0} (0x{0:X})";

        /// <summary>
        /// {0:X2} sets a minimum of two hex digits: 10 prints as 'Value = 10 (0x0A)'. Wider values
        /// are not cut, so 300 prints as 0x12C.
        /// </summary>
        public const string Cmd_Value_CouplerSignal = "Value = {0} (0x{0:X2})";

        /// <summary>
        /// Templates for setting search CIN bytes 0 to 7 and for the memory address, buffer, page
        /// and address commands. Each prints its single value in decimal and hex.
        /// </summary>
        public const string Cmd_Value_O256 = "SCin0 = {0} (0x{0:X})";
        public const string Cmd_Value_O257 = "SCin1 = {0} (0x{0:X})";
        public const string Cmd_Value_O258 = "SCin2 = {0} (0x{0:X})";
        public const string Cmd_Value_O259 = "SCin3 = {0} (0x{0:X})";
        public const string Cmd_Value_O260 = "SCin4 = {0} (0x{0:X})";
        public const string Cmd_Value_O261 = "SCin5 = {0} (0x{0:X})";
        public const string Cmd_Value_O262 = "SCin6 = {0} (0x{0:X})";
        public const string Cmd_Value_O263 = "SCin7 = {0} (0x{0:X})";
        public const string Cmd_Value_O264 = "Address = {0} (0x{0:X})";
        public const string Cmd_Value_O1256 = "Buffer = {0} (0x{0:X})";
        public const string Cmd_Value_O1257 = "Page = {0} (0x{0:X})";
        public const string Cmd_Value_O1258 = "Addr = {0} (0x{0:X})";

        /// <summary>
        /// Coupler value templates use the same wording as the gear templates for 257 to 275.
        /// </summary>
        public const string Cmd_Value_C10257 = "DTR = {0} (0x{0:X})";
        public const string Cmd_Value_C10264 = "High = {0} (0x{0:X})";
        public const string Cmd_Value_C10265 = "Mid = {0} (0x{0:X})";
        public const string Cmd_Value_C10266 = "Low = {0} (0x{0:X})";
        public const string Cmd_Value_C10267 = "Address = {0}";
        public const string Cmd_Value_C10268 = "Address = {0}";
        public const string Cmd_Value_C10272 = "Type = {0}";
        public const string Cmd_Value_C10273 = "DTR1 = {0} (0x{0:X})";
        public const string Cmd_Value_C10274 = "DTR2 = {0} (0x{0:X})";
        public const string Cmd_Value_C10275 = "Byte = {0} (0x{0:X})";

        /// <summary>
        /// Reply templates. Each takes the reply value as {0}, so a status of 6 prints as 'Status =
        /// 6 (0x6)'. Yes/no queries print whatever the caller passes, such as True or False.
        /// </summary>
        public const string Cmd_Reply_144 = "Status = {0} (0x{0:X})";
        public const string Cmd_Reply_145 = "Control gear (Communication ready) = {0}";
        public const string Cmd_Reply_146 = "Lamp Failure = {0}";
        public const string Cmd_Reply_147 = "Lamp Power On = {0}";
        public const string Cmd_Reply_148 = "Limit Error = {0}";
        public const string Cmd_Reply_149 = "Reset State = {0}";
        /// <summary>
        /// Templates that end with ', {1}' need a second argument. string.Format throws a
        /// FormatException when a placeholder index points past the arguments given, for example if
        /// only the level is passed to Cmd_Reply_160.
        /// </summary>
        public const string Cmd_Reply_150 = "Missing Short Address = {0}";
        public const string Cmd_Reply_151 = "Version Number = {0} (0x{0:X})";
        public const string Cmd_Reply_152 = "DTR = {0} (0x{0:X})";
        public const string Cmd_Reply_153 = "Device Type = {0} (0x{0:X})";
        public const string Cmd_Reply_154 = "Phys. Min Level = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_155 = "Power Failure = {0}";
        public const string Cmd_Reply_156 = "DTR1 = {0} (0x{0:X})";
        public const string Cmd_Reply_157 = "DTR2 = {0} (0x{0:X})";
        public const string Cmd_Reply_160 = "Level = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_161 = "Max Level = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_162 = "Min Level = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_163 = "Power-On Level = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_164 = "System Failure Level = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_165 = "Fade-Time + Fade-Rate = {0} (0x{0:X})";
        /// <summary>
        /// All sixteen scene replies share one text. {2} is the scene index and {1} is an extra
        /// text, so the arguments 128, t and 3 give 'Scene[3] = 128 (0x80, t)'.
        /// </summary>
        public const string Cmd_Reply_176 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_177 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_178 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_179 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_180 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_181 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_182 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_183 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_184 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_185 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_186 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_187 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_188 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_189 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_190 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_191 = "Scene[{2}] = {0} (0x{0:X}, {1})";
        /// <summary>
        /// Group replies print the bit field as {0}, with {2} and {3} as the range ends. {1} is not
        /// used, but an argument must still occupy position 1 so that {2} and {3} line up. The
        /// arguments 5, any, 0, 7 give 'Group 0-7 = 0x5', which means groups 0 and 2.
        /// </summary>
        public const string Cmd_Reply_192 = "Group {2}-{3} = 0x{0:X}";
        public const string Cmd_Reply_193 = "Group {2}-{3} = 0x{0:X}";
        public const string Cmd_Reply_194 = "Random High = {0} (0x{0:X})";
        public const string Cmd_Reply_195 = "Random Mid = {0} (0x{0:X})";
        public const string Cmd_Reply_196 = "Random Low = {0} (0x{0:X})";
        public const string Cmd_Reply_197 = "Value = {0} (0x{0:X})";
        /// <summary>
        /// The compare reply shows the yes/no answer to whether the random address is at most the
        /// search address.
        /// </summary>
        public const string Cmd_Reply_260 = "Compare (less/equal): {0}";
        public const string Cmd_Reply_269 = "Address = {0}";
        public const string Cmd_Reply_275 = "Byte = {0} (0x{0:X})";
        public const string Cmd_Reply_255_0 = "Extended Version Number = {0} (0x{0:X})";
        /// <summary>
        /// Emergency reply templates. Battery charge takes a second argument for {1}; the rest
        /// print one value.
        /// </summary>
        public const string Cmd_Reply_241_1 = "Battery Charge = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_242_1 = "Test Timing (DTR) = {0}";
        public const string Cmd_Reply_243_1 = "Duration Test Result = {0}";
        public const string Cmd_Reply_244_1 = "Lamp Emergency Time = {0}";
        public const string Cmd_Reply_245_1 = "Lamp Total Operation Time = {0}";
        public const string Cmd_Reply_246_1 = "Emergency Level = {0} (0x{0:X})";
        public const string Cmd_Reply_247_1 = "Emergency Min Level = {0} (0x{0:X})";
        public const string Cmd_Reply_248_1 = "Emergency Max Level = {0} (0x{0:X})";
        public const string Cmd_Reply_249_1 = "Rated Duration = {0} (0x{0:X})";
        public const string Cmd_Reply_250_1 = "Emergency Mode = {0} (0x{0:X})";
        public const string Cmd_Reply_251_1 = "Features = {0} (0x{0:X})";
        public const string Cmd_Reply_252_1 = "Failure Status = {0} (0x{0:X})";
        public const string Cmd_Reply_253_1 = "Emergency Status = {0} (0x{0:X})";
        public const string Cmd_Reply_255_1 = "Extended Version Number = {0} (0x{0:X})";
        public const string Cmd_Reply_241_2 = "Thermal Load = {0} (0x{0:X})";
        public const string Cmd_Reply_242_2 = "Thermal Overload Time (H) = {0} (0x{0:X})";
        public const string Cmd_Reply_243_2 = "Thermal Overload Time (L) = {0} (0x{0:X})";
        public const string Cmd_Reply_250_2 = "HID Features = {0} (0x{0:X})";
        public const string Cmd_Reply_251_2 = "Actual HID Failure = {0} (0x{0:X})";
        public const string Cmd_Reply_252_2 = "Stored HID Failure = {0} (0x{0:X})";
        public const string Cmd_Reply_253_2 = "HID Status = {0} (0x{0:X})";
        public const string Cmd_Reply_255_2 = "Extended Version Number = {0} (0x{0:X})";
        public const string Cmd_Reply_240_3 = "Features = {0} (0x{0:X})";
        public const string Cmd_Reply_241_3 = "Failure Status = {0} (0x{0:X})";
        /// <summary>
        /// Halogen and LED yes/no replies print their argument as given. The other replies in these
        /// sets print the byte in decimal and hex.
        /// </summary>
        public const string Cmd_Reply_242_3 = "Short Circuit = {0}";
        public const string Cmd_Reply_243_3 = "Open Circuit = {0}";
        public const string Cmd_Reply_244_3 = "Load Decrease = {0}";
        public const string Cmd_Reply_245_3 = "Load Increase = {0}";
        public const string Cmd_Reply_246_3 = "Current Protector Active = {0}";
        public const string Cmd_Reply_247_3 = "Thermal Shutdown = {0}";
        public const string Cmd_Reply_248_3 = "Thermal Overload = {0}";
        public const string Cmd_Reply_249_3 = "Reference Running = {0}";
        public const string Cmd_Reply_250_3 = "Reference Measurement Failed = {0}";
        public const string Cmd_Reply_251_3 = "Current Protector Enabled = {0}";
        public const string Cmd_Reply_255_3 = "Extended Version Number = {0} (0x{0:X})";
        public const string Cmd_Reply_238_4 = "Dimming Curve = {0} (0x{0:X})";
        public const string Cmd_Reply_239_4 = "Dimmer Status = {0} (0x{0:X})";
        public const string Cmd_Reply_240_4 = "Features (byte 1) = {0} (0x{0:X})";
        public const string Cmd_Reply_241_4 = "Failure Status (byte 1) = {0} (0x{0:X})";
        public const string Cmd_Reply_242_4 = "Dimmer Temperature = {0} (0x{0:X})";
        public const string Cmd_Reply_243_4 = "RMS Supply Voltage = {0} (0x{0:X})";
        public const string Cmd_Reply_244_4 = "Supply Frequency = {0} (0x{0:X})";
        public const string Cmd_Reply_245_4 = "RMS Load Voltage = {0} (0x{0:X})";
        public const string Cmd_Reply_246_4 = "RMS Load Current = {0} (0x{0:X})";
        public const string Cmd_Reply_247_4 = "Real Load Power = {0} (0x{0:X})";
        public const string Cmd_Reply_248_4 = "Load Rating = {0} (0x{0:X})";
        public const string Cmd_Reply_249_4 = "Reference Running = {0}";
        public const string Cmd_Reply_250_4 = "Reference Measurement Failed = {0}";
        public const string Cmd_Reply_255_4 = "Extended Version Number = {0} (0x{0:X})";
        public const string Cmd_Reply_238_5 = "Dimming Curve = {0} (0x{0:X})";
        public const string Cmd_Reply_239_5 = "Output Level = {0} (0x{0:X})";
        public const string Cmd_Reply_240_5 = "Converter Features = {0} (0x{0:X})";
        public const string Cmd_Reply_241_5 = "Failure Status = {0} (0x{0:X})";
        public const string Cmd_Reply_242_5 = "Converter Status = {0} (0x{0:X})";
        public const string Cmd_Reply_255_5 = "Extended Version Number = {0} (0x{0:X})";
        public const string Cmd_Reply_237_6 = "Gear Type = {0} (0x{0:X})";
        public const string Cmd_Reply_238_6 = "Dimming Curve = {0} (0x{0:X})";
        public const string Cmd_Reply_239_6 = "Possible Operating Modes = {0} (0x{0:X})";
        public const string Cmd_Reply_240_6 = "Features = {0} (0x{0:X})";
        public const string Cmd_Reply_241_6 = "Failure Status = {0} (0x{0:X})";
        public const string Cmd_Reply_242_6 = "Short Circuit = {0}";
        public const string Cmd_Reply_243_6 = "Open Circuit = {0}";
        public const string Cmd_Reply_244_6 = "Load Decrease = {0}";
        public const string Cmd_Reply_245_6 = "Load Increase = {0}";
        public const string Cmd_Reply_246_6 = "Current Protector Active = {0}";
        public const string Cmd_Reply_247_6 = "Thermal Shutdown = {0}";
        public const string Cmd_Reply_248_6 = "Thermal Overload = {0}";
        public const string Cmd_Reply_249_6 = "Reference Running = {0}";
        public const string Cmd_Reply_250_6 = "Reference Measurement Failed = {0}";
        public const string Cmd_Reply_251_6 = "Current Protector Enabled = {0}";
        public const string Cmd_Reply_252_6 = "Operating Mode = {0} (0x{0:X})";
        public const string Cmd_Reply_253_6 = "Fast Fade Time = {0} (0x{0:X})";
        public const string Cmd_Reply_254_6 = "Min Fast Fade Time = {0} (0x{0:X})";
        public const string Cmd_Reply_255_6 = "Extended Version Number = {0} (0x{0:X})";
        public const string Cmd_Reply_240_7 = "Features = {0} (0x{0:X})";
        public const string Cmd_Reply_241_7 = "Switch Status = {0} (0x{0:X})";
        public const string Cmd_Reply_242_7 = "Up Switch-On Threshold = {0} (0x{0:X})";
        public const string Cmd_Reply_243_7 = "Up Switch-Off Threshold = {0} (0x{0:X})";
        public const string Cmd_Reply_244_7 = "Down Switch-On Threshold = {0} (0x{0:X})";
        public const string Cmd_Reply_245_7 = "Down Switch-Off Threshold = {0} (0x{0:X})";
        public const string Cmd_Reply_246_7 = "Error Hold-Off Time  = {0} (0x{0:X})";
        public const string Cmd_Reply_247_7 = "Gear Type = {0} (0x{0:X})";
        public const string Cmd_Reply_249_7 = "Reference Running = {0}";
        public const string Cmd_Reply_250_7 = "Reference Measurement Failed = {0}";
        public const string Cmd_Reply_255_7 = "Extended Version Number = {0} (0x{0:X})";
        public const string Cmd_Reply_247_8 = "Features/Status = {0} (0x{0:X})";
        public const string Cmd_Reply_248_8 = "Colour Status = {0} (0x{0:X})";
        public const string Cmd_Reply_249_8 = "Colour Type Features = {0} (0x{0:X})";
        public const string Cmd_Reply_250_8 = "Colour Value [DTR] = {0} (0x{0:X})";
        public const string Cmd_Reply_251_8 = "RGBWAF Control = {0} (0x{0:X})";
        public const string Cmd_Reply_252_8 = "Assigned Colour = {0} (0x{0:X})";
        public const string Cmd_Reply_255_8 = "Extended Version Number = {0} (0x{0:X})";
        /// <summary>
        /// The _9 reply texts describe sequencer values: points, hold and fade times, and channels.
        /// 245_9 needs a second argument for {1}, like the level replies.
        /// </summary>
        public const string Cmd_Reply_240_9 = "Features = {0} (0x{0:X})";
        public const string Cmd_Reply_241_9 = "Sequencer Status = {0} (0x{0:X})";
        public const string Cmd_Reply_242_9 = "Highest Possible Point Number = {0}";
        public const string Cmd_Reply_243_9 = "Supported Channels = {0} (0x{0:X})";
        public const string Cmd_Reply_244_9 = "Actual Point Number = {0}";
        public const string Cmd_Reply_245_9 = "Level Point N = {0} (0x{0:X}, {1})";
        public const string Cmd_Reply_246_9 = "Hold Time Point N = {0}";
        public const string Cmd_Reply_247_9 = "Sequencer Fade Time Point N = {0}";
        public const string Cmd_Reply_248_9 = "Min. Sequencer Fade Time = {0}";
        public const string Cmd_Reply_249_9 = "Faulty Channel = {0} (0x{0:X})";
        public const string Cmd_Reply_250_9 = "Control N = {0} (0x{0:X})";
        public const string Cmd_Reply_251_9 = "Channel Selection = {0} (0x{0:X})";
        public const string Cmd_Reply_255_9 = "Extended Version Number = {0} (0x{0:X})";
        /// <summary>
        /// Replies for the O set. The CIN byte replies follow the same numbering as the queries, O8
        /// + k for byte k.
        /// </summary>
        public const string Cmd_Reply_O4 = "In Factory Mode - {0}";
        public const string Cmd_Reply_O5 = "(Cin = Search)? - {0}";
        public const string Cmd_Reply_O8 = "CIN0 = {0} (0x{0:X})";
        public const string Cmd_Reply_O9 = "CIN1 = {0} (0x{0:X})";
        public const string Cmd_Reply_O10 = "CIN2 = {0} (0x{0:X})";
        public const string Cmd_Reply_O11 = "CIN3 = {0} (0x{0:X})";
        public const string Cmd_Reply_O12 = "CIN4 = {0} (0x{0:X})";
        public const string Cmd_Reply_O13 = "CIN5 = {0} (0x{0:X})";
        public const string Cmd_Reply_O14 = "CIN6 = {0} (0x{0:X})";
        public const string Cmd_Reply_O15 = "CIN7 = {0} (0x{0:X})";
        public const string Cmd_Reply_O16 = "[dtr] = {0} (0x{0:X})";
        public const string Cmd_Reply_O1001 = "Byte = {0} (0x{0:X})";
        public const string Cmd_Reply_O1002 = "Byte = {0} (0x{0:X})";
        public const string Cmd_Reply_O1003 = "Buffer = {0} (0x{0:X})";
        public const string Cmd_Reply_O1004 = "Page = {0} (0x{0:X})";
        public const string Cmd_Reply_O1005 = "Addr = {0} (0x{0:X})";
        public const string Cmd_Reply_O1008 = "Value = {0} (0x{0:X})";
        public const string Cmd_Reply_O1016 = "Value (high byte) = {0} (0x{0:X})";

        /// <summary>
        /// Coupler reply templates. C10161 and C10162 both print 'Event Low'.
        /// </summary>
        public const string Cmd_Reply_C10144 = "Status = {0} (0x{0:X})";
        public const string Cmd_Reply_C10145 = "Coupler (Communication ready) = {0}";
        public const string Cmd_Reply_C10146 = "Device Error = {0}";
        public const string Cmd_Reply_C10147 = "Signal Enabled = {0}";
        public const string Cmd_Reply_C10148 = "Quiescent Mode Enabled = {0}";
        public const string Cmd_Reply_C10149 = "In the Loop = {0}";
        public const string Cmd_Reply_C10150 = "Missing Short Address = {0}";
        public const string Cmd_Reply_C10151 = "Version = {0} (0x{0:X})";
        public const string Cmd_Reply_C10152 = "DTR = {0} (0x{0:X})";
        public const string Cmd_Reply_C10153 = "Plug and Play Type = {0} (0x{0:X})";
        public const string Cmd_Reply_C10154 = "Channel Size = {0} (0x{0:X})";
        public const string Cmd_Reply_C10155 = "Resoultion = {0} (0x{0:X})";
        public const string Cmd_Reply_C10156 = "DTR1 = {0} (0x{0:X})";
        public const string Cmd_Reply_C10157 = "DTR2 = {0} (0x{0:X})";
        public const string Cmd_Reply_C10158 = "Feature High = {0} (0x{0:X})";
        public const string Cmd_Reply_C10159 = "Feature Low = {0} (0x{0:X})";
        public const string Cmd_Reply_C10160 = "Event High = {0} (0x{0:X})";
        public const string Cmd_Reply_C10161 = "Event Low = {0} (0x{0:X})";
        public const string Cmd_Reply_C10162 = "Event Low = {0} (0x{0:X})";
        public const string Cmd_Reply_C10194 = "Random High = {0} (0x{0:X})";
        public const string Cmd_Reply_C10195 = "Random Mid = {0} (0x{0:X})";
        public const string Cmd_Reply_C10196 = "Random Low = {0} (0x{0:X})";
        public const string Cmd_Reply_C10197 = "Memory Location = {0} (0x{0:X})";
        public const string Cmd_Reply_C10260 = "less equal - {0}";
        public const string Cmd_Reply_C10269 = "Address = {0}";
        public const string Cmd_Reply_C10275 = "Byte = {0} (0x{0:X})";

        /// <summary>
        /// Replies for the C11 channel queries, with the same numbering as their descriptions.
        /// </summary>
        public const string Cmd_Reply_C11001 = "Input Value High = {0} (0x{0:X})";
        public const string Cmd_Reply_C11002 = "Input Value Low = {0} (0x{0:X})";
        public const string Cmd_Reply_C11004 = "Display Value = {0} (0x{0:X})";
        public const string Cmd_Reply_C11006 = "Configuration Id = {0} (0x{0:X})";
        public const string Cmd_Reply_C11007 = "Plug and Play Type = {0} (0x{0:X})";
        public const string Cmd_Reply_C11008 = "Resoultion = {0} (0x{0:X})";
        public const string Cmd_Reply_C11009 = "Feature = {0} (0x{0:X})";
        public const string Cmd_Reply_C11010 = "Channel State = {0} (0x{0:X})";
        public const string Cmd_Reply_C11011 = "Axctive Mode Enabled = {0}";
        public const string Cmd_Reply_C11012 = "Signal Enabled = {0}";
        public const string Cmd_Reply_C11013 = "In the Loop = {0}";

        /// <summary>
        /// Bit layout of a 16-bit frame: first byte YAAA AAA1, then the command. Y is the 0x80 bit
        /// set by DALI_Group, AAAAAA is the address and the final 1 is DALI_Cmd. Short address 5
        /// with command 160 gives 0000 1011 1010 0000 = 0x0BA0, and group 3 gives a first byte of
        /// 1000 0111 = 0x87.
        /// </summary>
        public const string Cmd_HelpBitMask_000 = "YAAA AAA1 0000 0000";
        public const string Cmd_HelpBitMask_001 = "YAAA AAA1 0000 0001";
        public const string Cmd_HelpBitMask_002 = "YAAA AAA1 0000 0010";
        public const string Cmd_HelpBitMask_003 = "YAAA AAA1 0000 0011";
        public const string Cmd_HelpBitMask_004 = "YAAA AAA1 0000 0100";
        public const string Cmd_HelpBitMask_005 = "YAAA AAA1 0000 0101";
        public const string Cmd_HelpBitMask_006 = "YAAA AAA1 0000 0110";
        public const string Cmd_HelpBitMask_007 = "YAAA AAA1 0000 0111";
        public const string Cmd_HelpBitMask_008 = "YAAA AAA1 0000 1000";
        public const string Cmd_HelpBitMask_009 = "YAAA AAA1 0000 1001";

        /// <summary>
        /// XXXX stands for the low four bits of the command, which carry the scene number: command
        /// 26 = 0001 1010 means scene 10.
        /// </summary>
        public const string Cmd_HelpBitMask_016_031 = "YAAA AAA1 0001 XXXX";

        public const string Cmd_HelpBitMask_032 = "YAAA AAA1 0010 0000";
        public const string Cmd_HelpBitMask_033 = "YAAA AAA1 0010 0001";
        public const string Cmd_HelpBitMask_042 = "YAAA AAA1 0010 1010";
        public const string Cmd_HelpBitMask_043 = "YAAA AAA1 0010 1011";
        public const string Cmd_HelpBitMask_044 = "YAAA AAA1 0010 1100";
        public const string Cmd_HelpBitMask_045 = "YAAA AAA1 0010 1101";
        public const string Cmd_HelpBitMask_046 = "YAAA AAA1 0010 1110";
        public const string Cmd_HelpBitMask_047 = "YAAA AAA1 0010 1111";

        /// <summary>
        /// The same low-nibble rule applies here: 0100 XXXX spans 64 to 79 (0x40 to 0x4F), 0101
        /// spans 80 to 95, 0110 spans 96 to 111 and 0111 spans 112 to 127.
        /// </summary>
        public const string Cmd_HelpBitMask_064_079 = "YAAA AAA1 0100 XXXX";

        public const string Cmd_HelpBitMask_080_095 = "YAAA AAA1 0101 XXXX";

        public const string Cmd_HelpBitMask_096_111 = "YAAA AAA1 0110 XXXX";

        public const string Cmd_HelpBitMask_112_127 = "YAAA AAA1 0111 XXXX";

        /// <summary>
        /// Commands 128 and 129 are 1000 0000 and 1000 0001.
        /// </summary>
        public const string Cmd_HelpBitMask_128 = "YAAA AAA1 1000 0000";
        public const string Cmd_HelpBitMask_129 = "YAAA AAA1 1000 0001";

        /// <summary>
        /// The query patterns give their numbers in binary: 144 is 1001 0000 = 0x90 and 165 is 1010
        /// 0101 = 0xA5.
        /// </summary>
        public const string Cmd_HelpBitMask_144 = "YAAA AAA1 1001 0000";
        public const string Cmd_HelpBitMask_145 = "YAAA AAA1 1001 0001";
        public const string Cmd_HelpBitMask_146 = "YAAA AAA1 1001 0010";
        public const string Cmd_HelpBitMask_147 = "YAAA AAA1 1001 0011";
        public const string Cmd_HelpBitMask_148 = "YAAA AAA1 1001 0100";
        public const string Cmd_HelpBitMask_149 = "YAAA AAA1 1001 0101";
        public const string Cmd_HelpBitMask_150 = "YAAA AAA1 1001 0110";
        public const string Cmd_HelpBitMask_151 = "YAAA AAA1 1001 0111";
        public const string Cmd_HelpBitMask_152 = "YAAA AAA1 1001 1000";
        public const string Cmd_HelpBitMask_153 = "YAAA AAA1 1001 1001";
        public const string Cmd_HelpBitMask_154 = "YAAA AAA1 1001 1010";
        public const string Cmd_HelpBitMask_155 = "YAAA AAA1 1001 1011";
        public const string Cmd_HelpBitMask_156 = "YAAA AAA1 1001 1100";
        public const string Cmd_HelpBitMask_157 = "YAAA AAA1 1001 1101";
        public const string Cmd_HelpBitMask_160 = "YAAA AAA1 1010 0000";
        public const string Cmd_HelpBitMask_161 = "YAAA AAA1 1010 0001";
        public const string Cmd_HelpBitMask_162 = "YAAA AAA1 1010 0010";
        public const string Cmd_HelpBitMask_163 = "YAAA AAA1 1010 0011";
        public const string Cmd_HelpBitMask_164 = "YAAA AAA1 1010 0100";
        public const string Cmd_HelpBitMask_165 = "YAAA AAA1 1010 0101";

        /// <summary>
        /// Scene queries 176 to 191 are 1011 XXXX; XXXX is the scene, so 1011 0100 is scene 4.
        /// </summary>
        public const string Cmd_HelpBitMask_176_191 = "YAAA AAA1 1011 XXXX";

        /// <summary>
        /// Group queries 192 and 193 differ only in the last bit.
        /// </summary>
        public const string Cmd_HelpBitMask_192 = "YAAA AAA1 1100 0000";
        public const string Cmd_HelpBitMask_193 = "YAAA AAA1 1100 0001";

        public const string Cmd_HelpBitMask_194 = "YAAA AAA1 1100 0010";
        public const string Cmd_HelpBitMask_195 = "YAAA AAA1 1100 0011";
        public const string Cmd_HelpBitMask_196 = "YAAA AAA1 1100 0100";
        public const string Cmd_HelpBitMask_197 = "YAAA AAA1 1100 0101";

        /// <summary>
        /// Command 255 fills the whole command byte with ones.
        /// </summary>
        public const string Cmd_HelpBitMask_255 = "YAAA AAA1 1111 1111";

        /// <summary>
        /// The special frame's first byte follows 0xA1 + 2 × (n − 256): 256 gives 0xA1 (1010 0001),
        /// 258 gives 0xA5 (DALI_Initialize), 270 gives 0xBD (DALI_PhysicalSelection) and 273 gives
        /// 0xC3 (DALI_Dtr1). The numbers 262, 263 and 271 have their own places in that sequence.
        /// </summary>
        public const string Cmd_HelpBitMask_256 = "1010 0001 0000 0000";
        public const string Cmd_HelpBitMask_257 = "1010 0011 XXXX XXXX";
        /// <summary>
        /// The second byte of 258 selects the gear that reacts: 0000 0000 means all, 0AAA AAA1
        /// means one address and 1111 1111 means gear without a short address.
        /// </summary>
        public const string Cmd_HelpBitMask_258 = "1010 0101 XXXX XXXX";
        public const string Cmd_HelpBitMask_259 = "1010 0111 0000 0000";
        public const string Cmd_HelpBitMask_260 = "1010 1001 0000 0000";
        public const string Cmd_HelpBitMask_261 = "1010 1011 0000 0000";
        /// <summary>
        /// The three search bytes fill the whole second byte. Their values join as HHHH HHHH MMMM
        /// MMMM LLLL LLLL to form the 24-bit search address.
        /// </summary>
        public const string Cmd_HelpBitMask_264 = "1011 0001 HHHH HHHH";
        public const string Cmd_HelpBitMask_265 = "1011 0011 MMMM MMMM";
        public const string Cmd_HelpBitMask_266 = "1011 0101 LLLL LLLL";
        /// <summary>
        /// Programming and verifying take the address as 0AAA AAA1: address 10 becomes 0001 0101 =
        /// 0x15. The help text for 267 uses 1111 1111 to delete the address.
        /// </summary>
        public const string Cmd_HelpBitMask_267 = "1011 0111 0AAA AAA1";
        public const string Cmd_HelpBitMask_268 = "1011 1001 0AAA AAA1";
        public const string Cmd_HelpBitMask_269 = "1011 1011 0000 0000";
        public const string Cmd_HelpBitMask_270 = "1011 1101 0000 0000";
        public const string Cmd_HelpBitMask_271 = "1011 1111 XXXX XXXX";
        /// <summary>
        /// The first bytes 0xC1, 0xC3 and 0xC5 equal DALI_EnableDeviceType, DALI_Dtr1 and
        /// DALI_Dtr2, and 275 is 0xC7.
        /// </summary>
        public const string Cmd_HelpBitMask_272 = "1100 0001 XXXX XXXX";
        public const string Cmd_HelpBitMask_273 = "1100 0011 XXXX XXXX";
        public const string Cmd_HelpBitMask_274 = "1100 0101 XXXX XXXX";
        public const string Cmd_HelpBitMask_275 = "1100 0111 XXXX XXXX";

        /// <summary>
        /// Three-byte coupler layouts. Each keeps the first byte of the 16-bit form, inserts an
        /// XXXX XXXX byte in the middle and moves the old second byte to the end; for example,
        /// 10264 carries the high search byte third.
        /// </summary>
        public const string Cmd_HelpBitMask_10257 = "1010 0011 XXXX XXXX XXXX XXXX";
        public const string Cmd_HelpBitMask_10258 = "1010 0101 XXXX XXXX XXXX XXXX";
        public const string Cmd_HelpBitMask_10259 = "1010 0111 XXXX XXXX 0000 0000";
        public const string Cmd_HelpBitMask_10260 = "1010 1001 XXXX XXXX 0000 0000";
        public const string Cmd_HelpBitMask_10261 = "1010 1011 XXXX XXXX 0000 0000";
        public const string Cmd_HelpBitMask_10264 = "1011 0001 XXXX XXXX HHHH HHHH";
        public const string Cmd_HelpBitMask_10265 = "1011 0011 XXXX XXXX MMMM MMMM";
        public const string Cmd_HelpBitMask_10266 = "1011 0101 XXXX XXXX LLLL LLLL";
        public const string Cmd_HelpBitMask_10267 = "1011 0111 XXXX XXXX 0AAA AAA1";
        public const string Cmd_HelpBitMask_10268 = "1011 1001 XXXX XXXX 0AAA AAA1";
        public const string Cmd_HelpBitMask_10269 = "1011 1011 XXXX XXXX 0000 0000";
        public const string Cmd_HelpBitMask_10270 = "1011 1101 XXXX XXXX 0000 0000";
        public const string Cmd_HelpBitMask_10271 = "1011 1111 XXXX XXXX XXXX XXXX";
        public const string Cmd_HelpBitMask_10272 = "1100 0001 XXXX XXXX XXXX XXXX";
        public const string Cmd_HelpBitMask_10273 = "1100 0011 XXXX XXXX XXXX XXXX";
        public const string Cmd_HelpBitMask_10274 = "1100 0101 XXXX XXXX XXXX XXXX";
        public const string Cmd_HelpBitMask_10275 = "1100 0111 XXXX XXXX XXXX XXXX";


        #endregion

        #region Constants For Administration - XML-Values - Cmd Help

        /// <summary>
        /// Long help texts per command number, in the same numbering as the Cmd_Description
        /// entries. Unlike most texts here they are static fields, not const, so code may replace
        /// one at run time and every later reader sees the new text. Paragraphs are split by '\n\n'
        /// and some list items use '\t', so a display must honour newlines and tabs.
        /// </summary>
        public static string Cmd_Help_000 = "Extinguish the lamp immediately without fading.";
        public static string Cmd_Help_001 = "Dim up 200 ms using the selected FADE RATE. During fading bit 4 on the status register shall indicate a “fade is running”.\n\nNo change if the arc power level is already at the \"MAX LEVEL\".\n\nIf this command is received again while it is being executed, the command shall be re-triggered.\n\nThis command shall not cause lamps to be switched on.";
        public static string Cmd_Help_002 = "Dim down 200 ms using the selected FADE RATE. During fading bit 4 on the status register shall indicate a “fade is running”.\n\nNo change if the arc power level is already at the \"MIN LEVEL\".\n\nIf this command is received again while it is being executed, the command shall be re-triggered.\n\nThis command shall not cause lamps to be switched off.";
        public static string Cmd_Help_003 = "Set the actual arc power level one step higher immediately without fading.\n\nNo change if the arc power level is already at the \"MAX LEVEL\".\n\nThis command shall not cause lamps to be switched on.";
        public static string Cmd_Help_004 = "Set the actual arc power level one step lower immediately without fading.\n\nNo change if the arc power level is already at the \"MIN LEVEL\".\n\nThis command shall not cause lamps to be switched off.";
        public static string Cmd_Help_005 = "Set the actual arc power level to the \"MAX LEVEL\" without fading. If the lamp is off it shall be switched on with this command.\n\nDuring initialisation process the control gear shall start or restart an identification procedure defined by the manufacturer after receiving this command. Any other arc power control command shall stop the identification.\n\nNote: \tIdentification can be done optically simply by setting the light output to maximum level.";
        public static string Cmd_Help_006 = "Set the actual arc power level to the \"MIN LEVEL\" without fading. If the lamp is off it shall be switched on with this command.\n\nDuring initialisation process the control gear shall start or restart an identification procedure defined by the manufacturer after receiving this command. Any other arc power control command shall stop the identification.\n\nNote: \tIdentification can be done optically simply by setting the light output to minimum level.\n\nThese identification procedures must be implemented in such a way as to facilitate the unambiguous identification of individual control gear solely by means of commands 5 and 6 during the addressing process.";
        public static string Cmd_Help_007 = "Set the actual arc power level one step lower immediately without fading.\n\nIf the actual arc power level is already at the \"MIN LEVEL\", the lamp shall be switched off by this command.";
        public static string Cmd_Help_008 = "Set the actual arc power level one step higher immediately without fading.\n\nIf the lamp is switched off, the lamp shall be switched on with this command and shall be set to the \"MIN LEVEL\"";
        public static string Cmd_Help_009 = "This command marks the start of a direct arc power control (DAPC) sequence that allows the control device to control the dimming speed dynamically.\n\nA DAPC sequence consists of a \"ENABLE DAPC SEQUENCE\" command, followed by several \"DIRECT ARC POWER CONTROL\" commands separated by no more than 200 ms.\n\nThe DAPC sequence ends if 200 ms elapse without the gear receiving a \"DIRECT ARC POWER CONTROL\" command. The DAPC sequence is aborted on receipt of an indirect arc power control command other than command 9.\n\nDuring a DAPC sequence the ordinary FADE TIME is replaced by a fade time greater than or equal to 200 ms. The speed of changing the arc power level may be limited to a maximum depending on the capability of the control gear; this maximum must be at least 358 steps/s (FADE RATE 1). The ordinary FADE TIME is automatically restored if the DAPC sequence ends.\n\nIf the actual arc power level is zero, the new level is adopted without fading.";
        /// <summary>
        /// XXXX here is the low nibble of the command, as in the HelpBitMask pattern: command 20 is
        /// scene 4.
        /// </summary>
        public static string Cmd_Help_016_031 = "Set the actual arc power level to the value stored for scene XXXX using the actual fade time. During fading bit 4 on the status register shall indicate a “fade is running”.\n\nIf the control gear does not belong to scene XXXX ('255' / 'MASK' is stored), the arc power level shall remain unchanged.";
        public static string Cmd_Help_032 = "After the second reception of the command, the variables in the memory (see clause 10) shall be changed to their reset values. It is not guaranteed that commands are received properly within the next 300 ms.";
        public static string Cmd_Help_033 = "Store actual arc power level in the DTR.\n\nIn case of a lamp failure the “virtual” Arc Power Level shall be stored.";
        public static string Cmd_Help_042 = "Save the value in \"Data Transfer Register\" as new \"MAX LEVEL\".\n\nIf this value is below the \"MIN LEVEL\" of the control gear then the “MIN LEVEL” shall be stored as new “MAX LEVEL”.\n\nIf the “ACTUAL LEVEL” is above the new \"MAX LEVEL\" it should be set to the new “MAX LEVEL” immediately without fading.\n\nIf the content of DTR is MASK then 254 shall be stored as MAX LEVEL.";
        public static string Cmd_Help_043 = "Save the value in \"Data Transfer Register\" as new \"MIN LEVEL\". If this value is less than the \"PHYSICAL MIN LEVEL\" of the control gear, then store the \"PHYSICAL MIN LEVEL\" as new \"MIN LEVEL\".\n\nIf this value is MASK or is above the \"MAX LEVEL\" of the control gear, then store the “MAX LEVEL” as new “MIN LEVEL”.\n\nIf the \"ACTUAL LEVEL\" is below the new \"MIN LEVEL\" it should be set to the new “MIN LEVEL” immediately without fading, but if the \"ACTUAL LEVEL\" is \"0\" (OFF) it should not be affected by \"STORE THE DTR AS MIN LEVEL\".";
        public static string Cmd_Help_044 = "Save the value in \"Data Transfer Register\" as new \"SYSTEM FAILURE LEVEL\".";
        public static string Cmd_Help_045 = "Save the value in \"Data Transfer Register\" as new \"POWER ON LEVEL\".";
        public static string Cmd_Help_064_079 = "Save the value in Data Transfer Register as a new level of the scene XXXX.";
        public static string Cmd_Help_080_095 = "Remove the control gear from scene XXXX.\n\nRemoving the control gear from scene XXXX means storing 1111 1111 (\"MASK\" or \"DON'T CHANGE\") in scene register XXXX.";
        public static string Cmd_Help_096_111 = "Add the control gear to group XXXX.";
        public static string Cmd_Help_112_127 = "Remove the control gear from group XXXX.\n\nRemoving the control gear from group XXXX means storing \"0\" in the corresponding bit of the group register.";
        /// <summary>
        /// A valid DTR for this command is 0AAA AAA1, so address 10 must arrive as 0x15, while 0xFF
        /// (MASK) removes the address.
        /// </summary>
        public static string Cmd_Help_128 = "Save the value in the DTR as new short address.\n\nThe structure of the content of the DTR shall be: XXXX XXXX = 0AAA AAA1 or 1111 1111 (\"MASK\"). MASK shall remove the short address.\n\nIf the values are invalid the command will be ignored.";
        public static string Cmd_Help_129 = "The command shall enable subsequent writes to memory. The write enabled state shall be cancelled by reception of any other command than \"WRITE MEMORY LOCATION\" or \"ENABLE WRITE MEMORY\" addressing the same control gear.";
        /// <summary>
        /// A reply of 0x16 = 0001 0110 sets bits 1, 2 and 4: lamp failure, lamp arc power on and
        /// fade running, with every other bit 0.
        /// </summary>
        public static string Cmd_Help_144 = "Answer is the following \"STATUS INFORMATION\" byte:.\n\nbit 0\tStatus of control gear; \"0\" = OK.\nbit 1\tLamp failure;  \"0\" = OK.\nbit 2\tLamp arc power on; \"0\" = OFF.\nbit 3\tQuery: Limit Error; \"0\" = Last requested arc power level is between MIN and MAX LEVEL or OFF.\nbit 4\tFade running; \"0\" = fade is ready; \"1\" = fade is running.\nbit 5\tQuery: \"RESET STATE\" \"0\" = \"No\".\nbit 6\tQuery: Missing short address \"0\" = \"No\".\nbit 7\tQuery: \"POWER FAILURE\" \"0\" = \"No\"; \"RESET\" or an arc power control command has been received since last power-on.\n\nThe \"STATUS INFORMATION\" shall be available in the RAM of the control gear and shall be updated regularly by the control gear according to the actual situation.";
        public static string Cmd_Help_145 = "Ask if there is a control gear with the given address that is able to communicate. Answer shall be \"Yes\" or \"No\".";
        public static string Cmd_Help_146 = "Ask if there is a lamp problem at the given address. Answer shall be \"Yes\" or \"No\".";
        public static string Cmd_Help_147 = "Ask if there is a lamp operating at the given address. Answer shall be \"Yes\" or \"No\".";
        public static string Cmd_Help_148 = "Ask if the last requested arc power level at the given address could not be met, because it is above the MAX LEVEL or below the MIN LEVEL. Answer shall be \"Yes\" or \"No\".";
        public static string Cmd_Help_149 = "Ask if the control gear is in \"RESET STATE\". Answer shall be \"Yes\" or \"No\".";
        public static string Cmd_Help_150 = "Ask if the control gear has no short address. Answer shall be \"Yes\" or \"No\".\n\nThe answer shall be \"Yes\" if the control gear has no short address.";
        public static string Cmd_Help_151 = "Answer shall be 1.";
        public static string Cmd_Help_152 = "Answer shall be the content of the DTR as an 8 bit number.";
        public static string Cmd_Help_153 = "Answer shall be the device type as an 8 bit number. If the control gear supports more than one device type the answer shall be 255 (\"MASK\").\n\nThe coding of the device types is defined in Annex B of this standard.";
        public static string Cmd_Help_154 = "Answer shall be the \"PHYSICAL MINIMUM LEVEL\" as an 8 bit number.";
        public static string Cmd_Help_155 = "Answer shall be \"YES\" if the control gear has not received a \"RESET\" or one of the following arc power control commands since the last power-on: \"DIRECT ARC POWER CONTROL\", \"OFF\", \"RECALL MAX LEVEL\", \"RECALL MIN LEVEL\", \"STEP DOWN AND OFF\", \"ON AND STEP UP\", \"GO TO SCENE\".";
        public static string Cmd_Help_156 = "Answer shall be the content of the DTR1 as an 8 bit number.";
        public static string Cmd_Help_157 = "Answer shall be the content of the DTR2 as an 8 bit number.";
        public static string Cmd_Help_160 = "Answer shall be the actual arc power level. During preheating and whenever there is a lamp error  the answer shall be \"MASK\".";
        public static string Cmd_Help_161 = "Answer shall be this level as an 8 bit number.";
        public static string Cmd_Help_162 = "Answer shall be this level as an 8 bit number.";
        public static string Cmd_Help_163 = "Answer shall be this level as an 8 bit number.";
        public static string Cmd_Help_164 = "Answer shall be this level as an 8 bit number.";
        /// <summary>
        /// The high nibble is the fade time and the low nibble the fade rate: a reply of 0x73 means
        /// fade time 7 and fade rate 3.
        /// </summary>
        public static string Cmd_Help_165 = "Answer shall be XXXX YYYY, where XXXX is the fade time and YYYY is the fade rate.";
        public static string Cmd_Help_176_191 = "Answer shall be the arc power level of scene XXXX as an 8 bit number.";
        /// <summary>
        /// One bit per group with the least significant bit first: 0x05 means groups 0 and 2, and
        /// the same 0x05 from command 193 means groups 8 and 10.
        /// </summary>
        public static string Cmd_Help_192 = "Answer shall be the membership of groups 0-7 as an 8-bit value.\n\nOne bit for each group. LSB = group 0.\n\n\"0\" = not belonging to group. \"1\" = belonging to group.";
        public static string Cmd_Help_193 = "Answer shall be the membership of groups 8-15 as an 8-bit value.\n\nOne bit for each group. LSB = group 8.\n\n\"0\" = not belonging to group. \"1\" = belonging to group.";
        public static string Cmd_Help_194 = "Answer shall be the 8 high bits of the random address.";
        public static string Cmd_Help_195 = "Answer shall be the 8 mid bits of the random address.";
        public static string Cmd_Help_196 = "Answer shall be the 8 low bits of the random address.";
        public static string Cmd_Help_197 = "Answer shall be the 8-bit content of a memory location. The memory bank is selected by the content of DTR1 and the address is given by the content of DTR.\n\nThe content of the following memory location, if inside the valid address range, shall be automatically transferred to the DTR2.\n\nAfter the content of the memory location is read, the content of DTR shall be incremented. Reading from the last accessible memory location shall cause the internal address to point to an invalid memory location.\n\nIf the address points to an invalid memory location or the selected memory bank is not implemented the command shall be ignored.";
        public static string Cmd_Help_256 = "Special mode processes shall be terminated.";
        public static string Cmd_Help_257 = "Store 8 bit value XXXX XXXX to DTR.";
        public static string Cmd_Help_258 = "This command shall be received a second time within 100 ms (nominal) before it is executed in order to reduce the probability of incorrect reception. No other commands addressing the same control gear shall be sent between these two commands, otherwise the first such command and command 258 shall be ignored.\n\nThe command shall start or re-trigger a 15 minute timer; the addressing commands 259 to 270 shall only be processed whilst this timer is running. The other commands shall still be processed during this period.\n\nThis time period shall be aborted with the \"TERMINATE\" command.\n\nThe reaction of control gear receiving this command depends on the content of the 2nd byte:\nXXXX XXXX = 0000 0000\tAll control gear shall react\nXXXX XXXX = 0AAA AAA1\tControl gear with the address AAAAAAb shall react.\nXXXX XXXX = 1111 1111\tControl gear without short address shall react.";
        public static string Cmd_Help_259 = "This command shall be received a second time within 100 ms (nominal) before it is executed in order to reduce the probability of incorrect reception. No other commands addressing the same control gear shall be sent between these two commands, otherwise the first such command 259 shall be ignored.\n\nThe control gear shall generate a new random address on receipt of this command.\n\nThe new random address shall be available within a time period of 100 ms.";
        public static string Cmd_Help_260 = "The control gear shall compare its random address with the combined search address stored in SEARCHADDRH, SEARCHADDRM and SEARCHADDRL. If its random address is less than or equal to the combined search address stored in SEARCHADDRH, SEARCHADDRM and SEARCHADDRL then the control gear shall answer \"YES\".";
        public static string Cmd_Help_261 = "The control gear whose random address is equal to the combined search address stored in SEARCHADDRH, SEARCHADDRM and SEARCHADDRL shall be excluded from the compare process. This control gear shall not be excluded from the initialisation process.";
        public static string Cmd_Help_264 = "The 8 high bits of the search address.";
        public static string Cmd_Help_265 = "The 8 mid bits of the search address.";
        /// <summary>
        /// The three bytes join high first: H = 0x12, M = 0x34 and L = 0x56 give the search address
        /// 0x123456.
        /// </summary>
        public static string Cmd_Help_266 = "The 8 low bits of the search address.\n\nThe combination of the three addresses from command 264 to 266 shall constitute the 24-bit search address HHHH HHHH MMMM MMMM LLLL LLLL.";
        public static string Cmd_Help_267 = "The control gear shall store the received 6-bit address as its short address if it is selected.\n\n\"Selected\" means:.\n\n- The control gear’s random address is equal to the combined search address stored in SEARCHADDRH, SEARCHADDRM and SEARCHADDRL.\n\n- The control gear is physically selected. Physical selection shall be detected by the control gear if a lamp is electrically disconnected from the control gear after reception of Command 270.\n\nThe short address shall be deleted by receiving the following completion of command 267 in the following form.\n\n1011 0111 1111 1111 \tmeaning \"delete the short address\".";
        public static string Cmd_Help_268 = "The control gear shall answer ”YES” if the received 6-bit short address is equal to its own short address.";
        public static string Cmd_Help_269 = "The control gear shall answer its short address if the random address is equal to the search address or the control gear is physically selected. The format of the answer shall be 0AAA AAA1 or MASK.";
        public static string Cmd_Help_270 = "If a control gear receives this command, it shall cancel its physical selection and shall set the control gear to \"Physical Selection Mode\". In this mode the compare of SEARCH and RANDOM ADDRESS shall be disabled.";
        /// <summary>
        /// After command 272 with X = 6, the application extended numbers read as the _6 texts; for
        /// example, 241 becomes 'LED: Query Failure Status'.
        /// </summary>
        public static string Cmd_Help_272 = "X = 0 to 254. This command shall be received before an application extended command (224 – 255).\n\nThis command shall be processed without the use of the INITIALISE command.\n\nA device must not react to a command which belongs to the application extended commands of a device type different from its own.\n\nAll devices shall be able to respond in an appropriate way to the standard range of commands.\n\nThe coding of the device types is specified in the particular parts 2XX of IEC 62386.\n\nIn Annex B a list of the defined device types is given.\n\nNote 1 \tControl devices should be able to identify individual devices and store the relationship between device's individual address and the device type in a persistent memory.";
        public static string Cmd_Help_273 = "Store 8 bit value XXXX XXXX to DTR1.";
        public static string Cmd_Help_274 = "Store 8 bit value XXXX XXXX to DTR2.";
        public static string Cmd_Help_275 = "If memory is write enabled, the value given by XXXX XXXX shall be stored in a memory location. The memory bank is selected by the content of DTR1 and the address is given by the content of DTR..\n\nAfter the execution of this command, the content of DTR shall be incremented. Writing to the last accessible memory location shall cancel the write enabled state after processing the command.\n\nThis command shall be ignored if the memory is not write enabled, if the address is outside of the valid range or if the selected memory bank is not implemented.\n\nWrites to valid addresses which are designated as read-only by the manufacturer, shall be ignored except that the content of DTR shall be incremented by 1.\n\nIf the memory location can be written to, the command shall cause a back-channel answer containing the value written.\n\nNOTE\tSimultaneous writes to several devices is likely to cause corruption of the back-channel answer.";

        #endregion

        #region Constants For Administration - XML-Values - ControlGears

        /// <summary>
        /// Configuration containers carry numbers in their names: 102, 202 and 206 to 209. Their
        /// labels further down cover 102, 202 and 206 to 208.
        /// </summary>
        public const string XML_ControlGearConfigContainer = "ControlGearConfigContainer";  // Containerelement ( <ControlGearConfigContainer>)
        public const string XML_ControlGearConfig102 = "ControlGearConfig102";  // Containerelement ( <XML_ControlGearConfig102>)
        public const string XML_ControlGearConfig202 = "ControlGearConfig202";  // Containerelement ( <XML_ControlGearConfig202>)
        public const string XML_ControlGearConfig206 = "ControlGearConfig206";  // Containerelement ( <XML_ControlGearConfig206>)
        public const string XML_ControlGearConfig207 = "ControlGearConfig207";  // Containerelement ( <XML_ControlGearConfig207>)
        public const string XML_ControlGearConfig208 = "ControlGearConfig208";  // Containerelement ( <XML_ControlGearConfig208>)
        public const string XML_ControlGearConfig209 = "ControlGearConfig209"; // Containerelement ( <ControlGearConfig209> ) 

        /// <summary>
        /// Building blocks for gear kinds. Judging by their labels, ControlGear201 + N pairs with
        /// device type N: 202 'Emergency light' with the _1 emergency texts, and 207 'LED Modules'
        /// with the _6 LED texts.
        /// </summary>
        public const string XML_ControlGear = "ControlGear";  // Building Block ( <ControlGear /> )
        public const string XML_ControlGearContainer = "ControlGearContainer";  // Containerelement ( <ControlGearContainer>)
        public const string XML_ControlGear201 = "ControlGear201";  // Building Block ( <ControlGear201 /> )
        public const string XML_ControlGear202 = "ControlGear202";  // Building Block ( <ControlGear202 /> )
        public const string XML_ControlGear203 = "ControlGear203";  // Building Block ( <ControlGear203 /> )
        public const string XML_ControlGear204 = "ControlGear204";  // Building Block ( <ControlGear204 /> )
        public const string XML_ControlGear205 = "ControlGear205";  // Building Block ( <ControlGear205 /> )
        public const string XML_ControlGear206 = "ControlGear206";  // Building Block ( <ControlGear206 /> )
        public const string XML_ControlGear207 = "ControlGear207";  // Building Block ( <ControlGear207 /> )
        public const string XML_ControlGear208 = "ControlGear208";  // Building Block ( <ControlGear208 /> )
        public const string XML_ControlGear209 = "ControlGear209";  // Building Block ( <ControlGear209 /> )

        /// <summary>
        /// Group blocks and their container. ControlGearGroupAny is labelled 'Any Group' further
        /// down.
        /// </summary>
        public const string XML_ControlGearGroup = "ControlGearGroup";  // Building Block ( <ControlGearGroup /> )
        public const string XML_ControlGearGroupContainer = "ControlGearGroupContainer";  // Containerelement ( <ControlGearGroupContainer>)
        public const string XML_ControlGearGroupAny = "ControlGearGroupAny";	// Building Block ( <ControlGearGroupAny /> )

        /// <summary>
        /// Blocks for addressing gear, gear memory banks and a further gear kind, and a container
        /// for addressing helper data.
        /// </summary>
        public const string XML_AddressingBallast = "AddressingBallast";  // Building Block ( <AddressingBallast /> )

        public const string XML_MemoryBank_ControlGear = "MemoryBank_ControlGear";  // Building Block ( <MemoryBank_ControlGear /> )
        public const string XML_3DimMemoryBank_ControlGear = "3DimMemoryBank_ControlGear";  // Building Block ( <3DimMemoryBank_ControlGear /> )

        public const string XML_QtiGear = "QtiGear";  // Building Block ( <QtiGear /> )

        public const string XML_ControlGearAddressingHelper = "ControlGearAddressingHelper";	// Containerelement ( <ControlGearAddressingHelper>)

        /// <summary>
        /// Type labels for the blocks above. Most contain spaces, so they serve as labels and never
        /// as element names. Name_ControlGearConfigContainer keeps the spelling 'Confiuration', and
        /// any comparison against it must use that exact text.
        /// </summary>
        public const string Name_ControlGearConfigContainer = "Ballast Confiuration";  // Type Definition
        public const string Name_ControlGearConfig102 = "Ballast"; // Type Definition
        public const string Name_ControlGearConfig202 = "Emergency light"; // Type Definition
        public const string Name_ControlGearConfig206 = "Converter"; // Type Definition
        public const string Name_ControlGearConfig207 = "LED Modules"; // Type Definition
        public const string Name_ControlGearConfig208 = "Switch"; // Type Definition

        public const string Name_ControlGear = "Ballast";  // Type Definition
        public const string Name_ControlGearContainer = "BallastContainer";  // Type Definition
        public const string Name_AddressingBallast = "Addressing Ballast";  // Type Definition
        public const string Name_ControlGear201 = "Fluorescent lamps";  // Type Definition
        public const string Name_ControlGear202 = "Emergency light";  // Type Definition
        public const string Name_ControlGear203 = "Discharge lamps";  // Type Definition
        public const string Name_ControlGear204 = "Halotronic";  // Type Definition
        public const string Name_ControlGear205 = "Dimmer";  // Type Definition
        public const string Name_ControlGear206 = "Converter";  // Type Definition
        public const string Name_ControlGear207 = "LED Modules";  // Type Definition
        public const string Name_ControlGear208 = "Switch";  // Type Definition
        public const string Name_ControlGear209 = "Color";  // Type Definition

        public const string Name_ControlGearGroup = "Group";  // Type Definition
        public const string Name_ControlGearGroupContainer = "GroupContainer";  // Type Definition
        public const string Name_ControlGearGroupAny = "Any Group";  // Type Definition

        /// <summary>
        /// The label ends with a space, so appending the bank number gives 'ControlGear, Bank 2'
        /// directly.
        /// </summary>
        public const string Name_MemoryBank_ControlGear = "ControlGear, Bank ";  // Type Definition

        public const string Name_QtiGear = "Qti";  // Type Definition

        public const string Name_ControlGearAddressingHelper = "ControlGearAddressingHelper";	// Type Definition

        #endregion

        #region Constants For Administration - XML-Values - InputDevice


        /// <summary>
        /// Byte values 0xC0 and 0xFF, the same values as DALI_Coupler_LowByteCmd and
        /// DALI_Coupler_LowByteCmdSpecial further down. They are separate constants, though, so an
        /// edit to one pair does not reach the other.
        /// </summary>
        public const byte MidByteCommand = 0xC0;
        public const byte MidByteSpecial = 0xFF;

        /// <summary>
        /// Element names for input devices, their channels and channel configuration. Each is a
        /// container holding items of the singular name.
        /// </summary>
        public const string XML_InputDeviceContainer = "InputDeviceContainer";  // Containerelement ( <InputDeviceContainer>)
        public const string XML_InputDevice = "InputDevice";  // Building Block ( <InputDevice /> )

        public const string XML_InputChannelContainer = "InputChannelContainer";  // Containerelement ( <InputChannelContainer>)
        public const string XML_InputChannel = "InputChannel";  // Building Block ( <InputChannel /> )
        public const string XML_InputDeviceChannelConfigContainer = "InputDeviceChannelConfigContainer";
        public const string XML_InputDeviceChannelConfig = "InputDeviceChannelConfig";

        /// <summary>
        /// Blocks for addressing a coupler and for input device memory banks.
        /// </summary>
        public const string XML_AddressingCoupler = "AddressingCoupler";  // Building Block ( <AddressingCoupler /> )
        public const string XML_MemoryBank_InputDevice = "MemoryBank_InputDevice";  // Building Block ( <MemoryBank_InputDevice /> )

        /// <summary>
        /// Labels for input devices and channels. The channel container is labelled 'Channels',
        /// which is the same text as XML_Channels further down.
        /// </summary>
        public const string Name_InputDeviceContainer = "InputDeviceContainer";  // Mi: type
        public const string Name_InputDevice = "InputDevice";  // Type Definition

        public const string Name_InputChannelContainer = "Channels";  // Type Definition
        public const string Name_InputChannel = "Channel";  // Type Definition
        public const string Name_InputDeviceChannelConfigContainer = "ChannelConfigContainer";
        public const string Name_InputDeviceChannelConfig = "ChannelConfig";

        public const string Name_AddressingCoupler = "Addressing Coupler";  // Type Definition

        /// <summary>
        /// The label ends with a space, so 'InputDevice, Bank ' + 0 gives 'InputDevice, Bank 0'.
        /// </summary>
        public const string Name_MemoryBank_InputDevice = "InputDevice, Bank ";  // Type Definition

        #endregion


        #region Constants For Administration - XML-Values - Professional

        /// <summary>
        /// Blocks for the two professional unit variants, and for relays and their container.
        /// XML_RelaisNumber stores 'RelaisNumber', while XML_RelayNumber further down stores
        /// 'RelayNumber'; these are two different element names.
        /// </summary>
        public const string XML_DaliUnitProfessional_4P_4R = "DaliUnitProfessional_4P_4R"; // Building Block ( <DaliUnitProfessional_4P_4R /> )
        public const string XML_DaliUnitProfessionalLight_4P_4R = "DaliUnitProfessionalLight_4P_4R"; // Building Block ( <DaliUnitProfessionalLight_4P_4R /> )

        public const string XML_Relay = "Relay"; // Building Block ( <Relay /> )
        public const string XML_RelaisNumber = "RelaisNumber"; // Building Block ( <XML_RelaisNumber /> )
        public const string XML_RelaisContainer = "RelayContainer";  // Containerelement ( <RelayContainer />

        /// <summary>
        /// Labels for the professional unit variants and for relays.
        /// </summary>
        public const string Name_UnitProfessional_4P_4R = "Professional"; // Type Definition
        public const string Name_UnitProfessionalLight_4P_4R = "Professional Light"; // Type Definition

        public const string Name_Relay = "Relay"; // Type Definition
        public const string Name_RelaisContainer = "RelayContainer";  // Type Definition

        #endregion

        #region Constants For Administration - XML-Values - Oel

        /// <summary>
        /// Blocks for data and configuration capture, change management, persistent variables and
        /// configuration info.
        /// </summary>
        public const string XML_OelData = "OelData"; // Building Block ( <OelData />
        public const string XML_ConfigurationCapture = "ConfigurationCapture"; // Building Block ( <ConfigurationCapture />
        public const string XML_ConfigurationChangeManager = "ConfigurationChangeManager"; // Building Block ( <ConfigurationChangeManager />
        public const string XML_PersistentVariablesConfigContainer = "PersistentVariablesConfigContainer";	// Container ( <PersistentVariablesConfigContainer />
        public const string XML_PersistentVariablesConfig = "PersistentVariablesConfig";	// Building Block ( <PersistentVariablesConfig />
        public const string XML_ConfigurationInfo = "ConfigurationInfo"; // Building Block ( <XML_ConfigurationInfo />

        /// <summary>
        /// Labels for those blocks. Name_PersistentVariablesConfigContainer keeps the spelling
        /// 'Confiuration'.
        /// </summary>
        public const string Name_OelData = "Oel Data"; // Type Definition
        public const string Name_ConfigurationCapture = "Configuration Capture"; // Type Definition
        public const string Name_ConfigurationChangeManager = "Configuration Change Manager"; // Type Definition
        public const string Name_PersistentVariablesConfigContainer = "Persistent Variables Confiuration"; // Type Definition
        public const string Name_PersistentVariablesConfig = "Persistent Variable"; // Type Definition
        public const string Name_ConfigurationInfo = "ConfigurationInfo"; // Type Definition

        #endregion


        #region Constants For Administration - XML-Values - XmlFileOrg Keywords

        /// <summary>
        /// Keyword element names for the structured configuration data, mostly as singular and
        /// plural pairs such as Action and Actions. The item names inside a plural container follow
        /// the singular form.
        /// </summary>
        public const string XML_Action = "Action";
        public const string XML_ActionItem = "ActionItem";
        public const string XML_ActionLoop = "ActionLoop";
        public const string XML_ActionMapping = "ActionMapping";
        public const string XML_ActionsMapping = "ActionsMapping";
        public const string XML_ActionNumber = "ActionNumber";
        public const string XML_ActionType = "ActionType";
        public const string XML_Actions = "Actions";

        /// <summary>
        /// Keywords from Address to Current, including the coupler and condition families. In the
        /// field after XML_Config the value does not repeat the field name, so look it up by its
        /// value.
        /// </summary>
        public const string XML_Address = "Address";
        public const string XML_AutoNaming = "AutoNaming";

        public const string XML_Ballast = "Ballast";
        public const string XML_Ballasts = "Ballasts";
        public const string XML_Blue = "Blue";

        public const string XML_Channels = "Channels";
        public const string XML_ChannelIndex = "ChannelIndex";
        public const string XML_ColorTemperature = "ColorTemperature";
        public const string XML_Condition = "Condition";
        public const string XML_ConditionActive = "ConditionActive";
        public const string XML_ConditionPossible = "ConditionPossible";
        public const string XML_ConditionDevice = "ConditionDevice";
        public const string XML_ConditionDeviceEvent = "ConditionDeviceEvent";
        public const string XML_ConditionItem = "ConditionItem";
        public const string XML_ConditionItemEntry = "ConditionItemEntry";
        public const string XML_ConditionValue = "ConditionValue";
        public const string XML_ConditionValues = "ConditionValues";
        public const string XML_Conditions = "Conditions";
        public const string XML_Config = "Config";
        public const string XML_ConfigSyrovio = "SolrodorConfig";
        public const string XML_ConfigurationId = "ConfigurationId";
        public const string XML_Configuration = "Configuration";
        public const string XML_Configurations = "Configurations";
        public const string XML_Controller = "Controller";
        public const string XML_Coupler = "Coupler";
        public const string XML_CouplerDevice = "CouplerDevice";
        public const string XML_CouplerId = "CouplerId";
        public const string XML_CouplerType = "CouplerType";
        public const string XML_CouplerEvent = "CouplerEvent";
        public const string XML_Couplers = "Couplers";
        public const string XML_Current = "Current";

        /// <summary>
        /// DALI, device and display keywords. The DontChange names hold flags that leave a level,
        /// colour temperature or RGB value unchanged.
        /// </summary>
        public const string XML_Dali = "Dali";
        public const string XML_DaliVersion = "DaliVersion";
        public const string XML_DaysOfWeek = "DaysOfWeek";
        public const string XML_DelayBeforeAction = "DelayBeforeAction";
        public const string XML_DescriptionProfessionalUnits = "DescriptionProfessionalUnits";
        public const string XML_DeviceIndex = "DeviceIndex";
        public const string XML_Device = "Device";
        public const string XML_Devices = "Devices";
        public const string XML_DeviceType = "DeviceType";
        public const string XML_DeviceTypeInfo = "DeviceTypeInfo";
        public const string XML_DeviceTypeGeneric = "DeviceTypeGeneric"; //Sirius-Rückgabewert
        public const string XML_Display = "Display";
        public const string XML_DontChangeColorTemperature = "DontChangeColorTemperature";
        public const string XML_DontChangeLevel = "DontChangeLevel";
        public const string XML_DontChangeRGB = "DontChangeRGB";
        public const string XML_DownSwitchOnThreshold = "DownSwitchOnThreshold";
        public const string XML_DownSwitchOffThreshold = "DownSwitchOffThreshold";

        public const string XML_Enabled = "Enabled";
        public const string XML_Endless = "Endless";
        public const string XML_ErrorHoldOffTime = "ErrorHoldOffTime";
        public const string XML_Event = "Event";
        public const string XML_Events = "Events";
        public const string XML_EventStateSet = "EventStateSet";
        /// <summary>
        /// The value starts with a lower-case 'eBus'. This element pairs with the
        /// EBusGatewayDisplayMode masks further down.
        /// </summary>
        public const string XML_eBusDaliGatewayDisplayMode = "eBusDaliGatewayDisplayMode";
        public const string XML_FadeOutTimePir = "FadeOutTimePir";
        public const string XML_FadeTime = "FadeTime";
        public const string XML_FadeInTime = "FadeInTime";
        public const string XML_FadeOutTime = "FadeOutTime";
        public const string XML_FadeRate = "FadeRate";
        public const string XML_Flag = "Flag";
        public const string XML_Found = "Found";
        public const string XML_FeatureId = "FeatureId";
        public const string XML_FeatureMask = "FeatureMask";
        public const string XML_Features = "Features";
        public const string XML_Function = "Function";
        public const string XML_FunctionCondition = "FunctionCondition";

        public const string XML_GearType = "GearType";
        public const string XML_Green = "Green";
        public const string XML_Group = "Group";
        public const string XML_Groups = "Groups";
        public const string XML_GTIN = "GTIN";

        public const string XML_Height = "Height";

        /// <summary>
        /// XML_Id 'Id' and XML_ID 'ID' differ only in case. Because XML is case-sensitive, they are
        /// two distinct element names.
        /// </summary>
        public const string XML_Id = "Id";
        public const string XML_ID = "ID";
        public const string XML_ID1 = "ID1";
        public const string XML_ID2 = "ID2";
        public const string XML_IDHW = "IDHW";
        public const string XML_IdRef = "IdRef";
        public const string XML_IsChannel = "IsChannel";
        public const string XML_Items = "Items";

        /// <summary>
        /// These two values keep the 'XML_' prefix inside the stored text, unlike most names here,
        /// so saved data contains 'XML_KnxDevice' itself.
        /// </summary>
        public const string XML_KnxDevice = "XML_KnxDevice";
        public const string XML_KnxDevices = "XML_KnxDevices";

        public const string XML_LanInputDevice = "LanInputDevice";
        public const string XML_LanInputDevices = "LanInputDevices";
        public const string XML_LanOutputDevice = "LanOutputDevice";
        public const string XML_LanOutputDevices = "LanOutputDevices";
        /// <summary>
        /// Level keywords. LevelMax, LevelMin and LevelPowerOn correspond to the lower-case tokens
        /// 'levelmax', 'levelmin' and 'levelpoweron' in the T_Cmd set, which differ in case.
        /// </summary>
        public const string XML_Level = "Level";
        public const string XML_Levels = "Levels";
        public const string XML_LevelFailure = "LevelFailure";
        public const string XML_LevelFailureGlobal = "LevelFailureGlobal";
        public const string XML_LevelMax = "LevelMax";
        public const string XML_LevelMin = "LevelMin";
        public const string XML_LevelPhysMin = "LevelPhysMin";
        public const string XML_LevelPowerOn = "LevelPowerOn";
        public const string XML_LevelPowerOnGlobal = "LevelPowerOnGlobal";
        public const string XML_LevelType = "LevelType";
        public const string XML_LightLevel = "LightLevel";
        public const string XML_LightSensor = "LightSensor";
        public const string XML_LockTime = "LockTime";
        public const string XML_LogicEvents = "LogicEvents";
        public const string XML_Lux = "Lux";

        public const string XML_Master = "Master";
        public const string XML_MultiChannel = "MultiChannel";

        public const string XML_NameHW = "NameHW";
        public const string XML_NumberOfChannels = "NumberOfChannels";

        public const string XML_Oel = "Oel";
        public const string XML_Offset = "Offset";
        public const string XML_Others = "Others";

        public const string XML_Parent = "Parent";
        public const string XML_Picture = "Picture";
        public const string XML_PlugAndPlayType = "PlugAndPlayType";
        public const string XML_Port = "Port";
        public const string XML_PortNumber = "PortNumber";
        public const string XML_PostFix = "PostFix";
        public const string XML_PreFix = "PreFix";
        public const string XML_ProductName = "ProductName";

        /// <summary>
        /// Keywords for random address, colour channels, reduction and regulation settings.
        /// </summary>
        public const string XML_RandomAddress = "RandomAddress";
        public const string XML_Red = "Red";
        public const string XML_Reduction = "Reduction";
        public const string XML_ReductionLimitEcg = "ReductionLimitEcg";
        public const string XML_ReductionLimitEcgValue = "ReductionLimitEcgValue";
        public const string XML_ReferenceBallast = "ReferenceBallast";
        public const string XML_Regulation = "Regulation";
        public const string XML_RegulationSettings = "RegulationSettings";
        public const string XML_RegulationGeometry = "RegulationGeometry";
        public const string XML_RegulationStart = "RegulationStart";
        public const string XML_RegulationStartCalculate = "RegulationStartCalculate";
        public const string XML_RegulationTolerance = "RegulationTolerance";
        public const string XML_RegulationSwitchLightOff = "RegulationSwitchLightOff";
        public const string XML_RegulationToleranceCount = "RegulationToleranceCount";
        public const string XML_RegulationDaylightCorrection = "RegulationDaylightCorrection";
        public const string XML_RegulationParam1 = "RegulationParam1";
        public const string XML_RegulationParam2 = "RegulationParam2";
        public const string XML_RegulationSetPoint = "RegulationSetPoint";
        public const string XML_RegulationItem = "RegulationItem";
        public const string XML_RegulationSensorResult = "RegulationSensorResult";
        public const string XML_RegulationArcPower255Prozent = "RegulationArcPower255Prozent";
        /// <summary>
        /// Relay number and state keywords. RelayNumber is a separate element from the
        /// 'RelaisNumber' element defined with the professional blocks.
        /// </summary>
        public const string XML_RelayNumber = "RelayNumber";
        public const string XML_RelayState = "RelayState";
        public const string XML_Resolution = "Resolution";
        public const string XML_RGB = "RGB";
        public const string XML_Room = "Room";
        public const string XML_Rooms = "Rooms";
        public const string XML_RoomGroup = "RoomGroup";
        public const string XML_RoomGroups = "RoomGroups";

        public const string XML_Scene = "Scene";
        public const string XML_SceneStepping = "SceneStepping";
        public const string XML_SceneInRoom = "SceneInRoom";
        public const string XML_ScenesInRoom = "ScenesInRoom";
        public const string XML_Sensor = "Sensor";
        public const string XML_Serial = "Serial";
        public const string XML_SerialNumber = "SerialNumber";
        public const string XML_StateMask = "StateMask";
        public const string XML_Status = "Status";
        public const string XML_StoreLightLevel = "StoreLightLevel";
        public const string XML_Switch = "Switch";
        /// <summary>
        /// XML_SwitchLinkage and XML_SwitchStatus both hold 'SwitchStatus', so saved data cannot
        /// tell which of the two wrote an element.
        /// </summary>
        public const string XML_SwitchLinkage = "SwitchStatus";
        public const string XML_SwitchStatus = "SwitchStatus";
        public const string XML_SystemFailureLevel = "SystemFailureLevel";
        public const string XML_SystemEvents = "SystemEvents";

        public const string XML_Time = "Time";
        public const string XML_Timer = "Timer";
        public const string XML_Timers = "Timers";
        public const string XML_TxtId = "TxtId";

        public const string XML_Unit = "Unit";
        public const string XML_UnitInRoom = "UnitInRoom";
        public const string XML_UnitsInRoom = "UnitsInRoom";
        public const string XML_Units = "Units";
        public const string XML_UpSwitchOffThreshold = "UpSwitchOffThreshold";
        public const string XML_UpSwitchOnThreshold = "UpSwitchOnThreshold";
        public const string XML_Usage = "Usage";

        public const string XML_Value = "Value";
        public const string XML_ValueType = "ValueType";

        public const string XML_WaitTime = "WaitTime";

        public const string XML_X = "X";

        public const string XML_Y = "Y";

        /// <summary>
        /// Both values keep the 'XML_' prefix inside the stored text, like the two device names
        /// above.
        /// </summary>
        public const string XML_ProfessionalPwResetRequest = "XML_ProfessionalPwResetRequest";
        public const string XML_ProfessionalPwResetConfirm = "XML_ProfessionalPwResetConfirm";

        /// <summary>
        /// Lock time bounds. As set the two are equal, so a range check against them admits only
        /// 10; both are static, so a change at run time moves the range.
        /// </summary>
        public static int LockTimeMin = 10;
        public static int LockTimeMax = 10;

        #endregion


        #region Constants For Administration - XML-Values - DALI

        /// <summary>
        /// Address byte built from these masks: a short address a becomes (a &lt;&lt; 1) &amp;
        /// 0x7E, with DALI_Cmd added when a command follows, so a = 5 gives 0x0B and a = 63 gives
        /// 0x7F. A group g becomes 0x80 | ((g &lt;&lt; 1) &amp; 0x1E) | 0x01, so g = 3 gives 0x87
        /// and g = 15 gives 0x9F. Broadcast with a command gives 0xFF.
        /// </summary>
        public const int DALI_Broadcast = 0xFE;  // 254 / 1111 1110

        public const int DALI_Cmd = 0x01;  // 1 / 0000 0001
        public const int DALI_Group = 0x80;  // 128 / 1000 0000

        public const int DALI_MaskAddress = 0x7E;  // 126 / 0111 1110
        public const int DALI_MaskGroup = 0x1E;  // 30 / 0001 1110

        /// <summary>
        /// First bytes of the special frames; each matches its HelpBitMask pattern, for example
        /// 0xA1 = 1010 0001 for command 256.
        /// </summary>
        public const int DALI_Terminate = 0xA1;
        public const int DALI_Initialize = 0xA5;
        public const int DALI_PhysicalSelection = 0xBD;
        public const int DALI_Dtr = 0xA3;
        public const int DALI_EnableDeviceType = 0xC1;
        public const int DALI_Dtr1 = 0xC3;
        public const int DALI_Dtr2 = 0xC5;

        /// <summary>
        /// Layout of bank 0 that these indices give: GTIN at indices 3 to 8 (six bytes), firmware
        /// at 9 and 10, serial number at 11 to 14. The minimum last-accessible value 0x0E is 14,
        /// the index of the fourth serial byte, so a bank that meets the minimum still holds every
        /// field listed.
        /// </summary>
        public const int DALI_MemBank0LastAccessibleMin = 0x0E;         // Minimum Wert für Lastaccessible, laut IEC 62386-102, 207, 21.07.2010
        public const int DALI_IndexMemBank0LastAccessible = 0;          // Index des Bytes das den Maximalen Index der Speicherbank beinhaltet
        public const int DALI_IndexMemBank0GTIN0 = 3;                   // Index des ersten Bytes einer GTIN
        public const int DALI_IndexMemBank0GTIN1 = 4;                   // Index des zweiten  Bytes einer GTIN
        public const int DALI_IndexMemBank0GTIN2 = 5;                   // Index des dritten  Bytes einer GTIN
        public const int DALI_IndexMemBank0GTIN3 = 6;                   // Index des vierten  Bytes einer GTIN
        public const int DALI_IndexMemBank0GTIN4 = 7;                   // Index des fünften  Bytes einer GTIN
        public const int DALI_IndexMemBank0GTIN5 = 8;                   // Index des sechsten Bytes einer GTIN
        public const int DALI_IndexMemBank0FirmwareMajor = 9;           // Index des Bytes das den Firmware-Major enthaelt
        public const int DALI_IndexMemBank0FirmwareMinor = 10;          // Index des Bytes das den Firmware-Minor enthaelt
        public const int DALI_IndexMemBank0SerialByte1 = 11;            // Index des ersten Bytes der Seriennummer
        public const int DALI_IndexMemBank0SerialByte2 = 12;            // Index des zweiten Bytes der Seriennummer
        public const int DALI_IndexMemBank0SerialByte3 = 13;            // Index des dritten Bytes der Seriennummer
        public const int DALI_IndexMemBank0SerialByte4 = 14;            // Index des vierten Bytes der Seriennummer

        /// <summary>
        /// The coupler minimum 0x12 is 18, the same as DALI_Coupler_IndexDevice, so a coupler bank
        /// that meets it reaches the first channel byte.
        /// </summary>
        public const int DALI_Coupler_MemBank0LastAccessibleMin = 0x12; // Minimum Wert für Lastaccessible, laut IEC 62386-103, 207, 21.07.2010

        /// <summary>
        /// Coupler command bytes for the low byte, plus three channel commands (0xC3, 0xC4, 0xC5).
        /// </summary>
        public const int DALI_Coupler_LowByteCmd = 0xC0;
        public const int DALI_Coupler_LowByteCmdSpecial = 0xFF;
        public const int DALI_Coupler_SetDisplayValue = 0xC3;
        public const int DALI_Coupler_QueryDisplayValue = 0xC4;
        public const int DALI_Coupler_StoreConfigurationId = 0xC5;

        /// <summary>
        /// Coupler bank 0 uses the same positions as gear bank 0: GTIN at 3 to 8, firmware at 9 and
        /// 10, serial at 11 to 14.
        /// </summary>
        public const int DALI_Coupler_IndexMemBank0LastAccessible = 0;          // Index des Bytes das den Maximalen Index der Speicherbank beinhaltet
        public const int DALI_Coupler_IndexMemBank0GTIN0 = 3;                   // Index des ersten Bytes einer GTIN
        public const int DALI_Coupler_IndexMemBank0GTIN1 = 4;                   // Index des zweiten  Bytes einer GTIN
        public const int DALI_Coupler_IndexMemBank0GTIN2 = 5;                   // Index des dritten  Bytes einer GTIN
        public const int DALI_Coupler_IndexMemBank0GTIN3 = 6;                   // Index des vierten  Bytes einer GTIN
        public const int DALI_Coupler_IndexMemBank0GTIN4 = 7;                   // Index des fünften  Bytes einer GTIN
        public const int DALI_Coupler_IndexMemBank0GTIN5 = 8;                   // Index des sechsten Bytes einer GTIN
        /// <summary>
        /// Bank 2 places the GTIN at 3 to 8 as well, but its serial number spans eight bytes at 9
        /// to 16. These overlap the bank 0 firmware and serial indices, so the bank number must be
        /// known before reading an index.
        /// </summary>
        public const int DALI_Coupler_IndexMemBank2GTIN0 = 3;                   // Index des ersten Bytes einer GTIN
        public const int DALI_Coupler_IndexMemBank2GTIN1 = 4;                   // Index des zweiten  Bytes einer GTIN
        public const int DALI_Coupler_IndexMemBank2GTIN2 = 5;                   // Index des dritten  Bytes einer GTIN
        public const int DALI_Coupler_IndexMemBank2GTIN3 = 6;                   // Index des vierten  Bytes einer GTIN
        public const int DALI_Coupler_IndexMemBank2GTIN4 = 7;                   // Index des fünften  Bytes einer GTIN
        public const int DALI_Coupler_IndexMemBank2GTIN5 = 8;                   // Index des sechsten Bytes einer GTIN
        public const int DALI_Coupler_IndexMemBank0FirmwareMajor = 9;           // Index des Bytes das den Firmware-Major enthaelt
        public const int DALI_Coupler_IndexMemBank0FirmwareMinor = 10;          // Index des Bytes das den Firmware-Minor enthaelt
        public const int DALI_Coupler_IndexMemBank0SerialByte1 = 11;            // Index des ersten Bytes der Seriennummer
        public const int DALI_Coupler_IndexMemBank0SerialByte2 = 12;            // Index des zweiten Bytes der Seriennummer
        public const int DALI_Coupler_IndexMemBank0SerialByte3 = 13;            // Index des dritten Bytes der Seriennummer
        public const int DALI_Coupler_IndexMemBank0SerialByte4 = 14;            // Index des vierten Bytes der Seriennummer
        public const int DALI_Coupler_IndexMemBank2SerialByte1 = 9;            // Index des ersten Bytes der Seriennummer
        public const int DALI_Coupler_IndexMemBank2SerialByte2 = 10;            // Index des zweiten Bytes der Seriennummer
        public const int DALI_Coupler_IndexMemBank2SerialByte3 = 11;            // Index des dritten Bytes der Seriennummer
        public const int DALI_Coupler_IndexMemBank2SerialByte4 = 12;            // Index des vierten Bytes der Seriennummer
        public const int DALI_Coupler_IndexMemBank2SerialByte5 = 13;            // Index des fünften Bytes der Seriennummer
        public const int DALI_Coupler_IndexMemBank2SerialByte6 = 14;            // Index des sechsten Bytes der Seriennummer
        public const int DALI_Coupler_IndexMemBank2SerialByte7 = 15;            // Index des siebten Bytes der Seriennummer
        public const int DALI_Coupler_IndexMemBank2SerialByte8 = 16;            // Index des achten Bytes der Seriennummer
        /// <summary>
        /// Further bank indices: 15 for a current maximum, 17 for the count of inputs and 18 for
        /// the first channel. Index 15 is also bank 2 serial byte 7, so the bank decides which one
        /// applies.
        /// </summary>
        public const int DALI_Coupler_IndexCurrentMaximum = 15;
        public const int DALI_Coupler_IndexDevicesInModule = 17;                // Index des Bytes das die Anzahl der Eingaenge enthaelt
        public const int DALI_Coupler_IndexDevice = 18;                         // Index des Bytes welches den ersten DALI-Kanal enthaelt

        /// <summary>
        /// Status bits 0, 1 and 4. A status of 0x13 has the error, signal generation and silence
        /// mode bits all set, and testing status &amp; mask != 0 reads each one on its own.
        /// </summary>
        public const int DALI_Coupler_Status_Mask_Error = 0x01;
        public const int DALI_Coupler_Status_Mask_SignalGenerationEnabled = 0x02;
        public const int DALI_Coupler_Status_Mask_SilenceModeEnabled = 0x10;

        /// <summary>
        /// Coupler command numbers. The input value queries 193 and 194 equal the DALI_C_CHN_ input
        /// value queries further down.
        /// </summary>
        public const int DALI_Coupler_C_IdentifyDevices = 12;
        public const int DALI_Coupler_C_EnableSignal = 39;
        public const int DALI_Coupler_C_DisableSignal = 40;
        public const int DALI_Coupler_C_StartSilenceMode = 41;
        public const int DALI_Coupler_C_StopSilenceMode = 42;

        public const int DALI_Coupler_C_QueryStatus = 144;
        public const int DALI_Coupler_C_QueryLampFailure = 146;
        public const int DALI_Coupler_C_QueryEnableSignal = 147;
        public const int DALI_Coupler_C_QuerySilenceMode = 148;
        public const int DALI_Coupler_C_QueryDTR = 152;
        public const int DALI_Coupler_C_QueryPlugAndPlayType = 153;
        public const int DALI_Coupler_C_QueryResolution = 155;
        public const int DALI_Coupler_C_QueryContentDtr1 = 156;
        public const int DALI_Coupler_C_QueryContentDtr2 = 157;
        public const int DALI_Coupler_C_QueryLockTime = 159;
        public const int DALI_Coupler_C_QueryShortAddress = 187;
        public const int DALI_Coupler_C_QueryActualInputValueHigh = 193;
        public const int DALI_Coupler_C_QueryActualInputValueLow = 194;
        public const int DALI_Coupler_C_QueryFeatureId = 158;
        public const int DALI_Coupler_C_QueryConfigurationId = 198;

        /// <summary>
        /// Standard command numbers, the same values as the Cmd_Description suffixes, so a number
        /// picks its description directly.
        /// </summary>
        public const int DALI_C_Off = 0;
        public const int DALI_C_Up = 1;
        public const int DALI_C_Down = 2;
        public const int DALI_C_StepUp = 3;
        public const int DALI_C_StepDown = 4;
        public const int DALI_C_RecallMaxLevel = 5;
        public const int DALI_C_RecallMinLevel = 6;
        public const int DALI_C_StepDownAndOff = 7;
        public const int DALI_C_StepUpAndOn = 8;
        public const int DALI_C_EnableDapcSequence = 9;

        /// <summary>
        /// Base of the scene recall range: scene n is 16 + n, so scene 15 is 31.
        /// </summary>
        public const int DALI_C_GoToScene_0 = 16;

        public const int DALI_C_Reset = 32;
        public const int DALI_C_StoreActualLevelInTheDtr = 33;
        public const int DALI_C_StoreTheDtrAsMaxLevel = 42;
        public const int DALI_C_StoreTheDtrAsMinLevel = 43;
        public const int DALI_C_StoreTheDtrAsSystemFailureLevel = 44;
        public const int DALI_C_StoreTheDtrAsPowerOnlevel = 45;
        public const int DALI_C_StoreTheDtrAsFadeTime = 46;
        public const int DALI_C_StoreTheDtrAsFadeRate = 47;

        /// <summary>
        /// Bases of the indexed ranges: store scene 64 + n, remove scene 80 + n, add group 96 + n,
        /// remove group 112 + n. Group 4 added is 100.
        /// </summary>
        public const int DALI_C_StoreTheDtrAsScene_0 = 64;

        public const int DALI_C_RemoveFromScene_0 = 80;

        public const int DALI_C_AddToGroup_0 = 96;

        public const int DALI_C_RemoveFromGroup_0 = 112;

        public const int DALI_C_StoreDtrAsShortAddress = 128;
        public const int DALI_C_EnableWriteMemory = 129;

        /// <summary>
        /// Query numbers, matching the Cmd_Description texts. The field names are kept as they
        /// stand, including the lamp failure one.
        /// </summary>
        public const int DALI_C_QueryStatus = 144;
        public const int DALI_C_QueryLampFaulure = 146;
        public const int DALI_C_QueryVersionNumber = 151;
        public const int DALI_C_QueryDTR = 152;
        public const int DALI_C_QueryDeviceType = 153;
        public const int DALI_C_QueryPhysicalMinimumLevel = 154;
        public const int DALI_C_QueryActualLevel = 160;
        public const int DALI_C_QueryMaxLevel = 161;
        public const int DALI_C_QueryMinLevel = 162;
        public const int DALI_C_QueryPowerOnLevel = 163;
        public const int DALI_C_QuerySystemFailureLevel = 164;
        public const int DALI_C_QueryFadeTimeRate = 165;

        public const int DALI_C_QueryGroups_0_7 = 192;
        public const int DALI_C_QueryGroups_8_15 = 193;
        /// <summary>
        /// Declared low to high, but the values run high 194, mid 195, low 196, so sorting by value
        /// gives the high byte first.
        /// </summary>
        public const int DALI_C_QueryRandomAddressLow = 196;
        public const int DALI_C_QueryRandomAddressMid = 195;
        public const int DALI_C_QueryRandomAddressHigh = 194;
        public const int DALI_C_ReadMemoryLocation = 197;

        /// <summary>
        /// Special command numbers from 256 up. Each maps to a first byte of 0xA1 + 2 × (n − 256).
        /// </summary>
        public const int DALI_C_Terminate = 256;
        public const int DALI_C_DataTransferRegister = 257;
        public const int DALI_C_Initialise = 258;
        public const int DALI_C_Randomize = 259;
        public const int DALI_C_Compare = 260;
        public const int DALI_C_Withdraw = 261;
        public const int DALI_C_SearchAddrH = 264;
        public const int DALI_C_SearchAddrM = 265;
        public const int DALI_C_SearchAddrL = 266;
        public const int DALI_C_ProgramShortAddress = 267;
        public const int DALI_C_VerifyShortAddress = 268;
        public const int DALI_C_PhysicalSelection = 270;
        public const int DALI_C_EnableDeviceTypeX = 272;
        public const int DALI_C_DataTransferRegister1 = 273;
        public const int DALI_C_DataTransferRegister2 = 274;
        public const int DALI_C_WriteMemoryLocation = 275;

        /// <summary>
        /// Switch queries 240 to 247. These numbers are application extended commands, so they take
        /// the switch meaning only after device type 7 is enabled with 272.
        /// </summary>
        public const int DALI_C_QueryFeature = 240;
        public const int DALI_C_QuerySwitchStatus = 241;
        public const int DALI_C_QueryUpSwitchOnThreshold = 242;
        public const int DALI_C_QueryUpSwitchOffThreshold = 243;
        public const int DALI_C_QueryDownSwitchOnThreshold = 244;
        public const int DALI_C_QueryDownSwitchOffThreshold = 245;
        public const int DALI_C_QueryErrorHoldOffTime = 246;
        public const int DALI_C_QueryGearType = 247;

        /// <summary>
        /// Button feature bits 0, 3 and 6, with bit 7 for switch and bit 15 for a valid config. The
        /// mask 0x80C9 is 0x8000 | 0x80 | 0x40 | 0x08 | 0x01; a config of 0x8049 passes unchanged
        /// through &amp; mask, while 0x8149 loses bit 8 (0x100).
        /// </summary>
        public const int DALI_Feature_Flag_ShortPress = 0x00000001;		//Bit0
        public const int DALI_Feature_Flag_LongPress = 0x00000008;		//Bit3
        public const int DALI_Feature_Flag_DoublePress = 0x00000040;	//Bit6

        public const int DALI_Button_Feature_Flag_Switch = 0x00000080;				//Bit7
        public const int DALI_Button_Config_Flag_Valid = 0x8000;					//Bit15
        public const int DALI_Button_Config_Mask_Valid = 0x80C9;	//Bit0, Bit3, Bit6, Bit7 und Bit15

        /// <summary>
        /// Encoder bits 1, 2, 4 and 5. Together with the button bits 0, 3, 6 and 7 they fill bits 0
        /// to 7 without overlap.
        /// </summary>
        public const int DALI_Encoder_Feature_Flag_ShortPressRight = 0x00000002;	//Bit1
        public const int DALI_Encoder_Feature_Flag_ShortPressLeft = 0x00000004;		//Bit2
        public const int DALI_Encoder_Feature_Flag_LongPressRight = 0x00000010;		//Bit4
        public const int DALI_Encoder_Feature_Flag_LongPressleft = 0x00000020;		//Bit5

        /// <summary>
        /// Bit 30, the highest bit that keeps an int positive. Setting bit 31 would make the value
        /// negative.
        /// </summary>
        public const int DALI_Virtual_Feature_Flag = 0x40000000;				//Bit30

        /// <summary>
        /// Channel commands 193 to 209, one per number with no gaps. They pair with the C11001 to
        /// C11017 texts as 192 + k.
        /// </summary>
        public const int DALI_C_CHN_QueryInputValueHigh = 193;
        public const int DALI_C_CHN_QueryInputValueLow = 194;
        public const int DALI_C_CHN_SetDisplayValue = 195;
        public const int DALI_C_CHN_QueryDisplayValue = 196;
        public const int DALI_C_CHN_StoreConfigurationID = 197;
        public const int DALI_C_CHN_QueryConfigurationID = 198;
        public const int DALI_C_CHN_QueryPlugAndPlayType = 199;
        public const int DALI_C_CHN_QueryResolution = 200;
        public const int DALI_C_CHN_QueryConfigurationFeature = 201;
        public const int DALI_C_CHN_QueryChannelState = 202;
        public const int DALI_C_CHN_QueryActiveMode = 203;
        public const int DALI_C_CHN_QuerySignalMode = 204;
        public const int DALI_C_CHN_QueryInputInTheLoop = 205;
        public const int DALI_C_CHN_EnableActiveMode = 206;
        public const int DALI_C_CHN_DisableActiveMode = 207;
        public const int DALI_C_CHN_EnableSignalMode = 208;
        public const int DALI_C_CHN_DisableSignalMode = 209;


        #endregion

        #region Constants For CLASS_ID - XML-Identifier

        /// <summary>
        /// Fourteen two-letter class identifiers, all different from one another. They are static
        /// strings, so they can be reassigned at run time; two equal codes would make those classes
        /// indistinguishable.
        /// </summary>
        public static string CLASS_ID_action = "AC";
        public static string CLASS_ID_actionItem = "AI";
        public static string CLASS_ID_actionMapping = "AM";
        public static string CLASS_ID_ballast2Group = "BG";
        public static string CLASS_ID_condition = "CN";
        public static string CLASS_ID_conditionItem = "CI";
        public static string CLASS_ID_conditionItemValue = "CX";
        public static string CLASS_ID_conditionValue = "CV";
        public static string CLASS_ID_coupler = "CD";
        public static string CLASS_ID_group = "GP";
        public static string CLASS_ID_room = "RM";
        public static string CLASS_ID_scene = "SC";
        public static string CLASS_ID_timerEvent = "TE";
        public static string CLASS_ID_unit = "UT";

        #endregion


        #region Constants For Administration - XML-Values - Alignment

        //----------------------------------------------------------------------
        // NumericChar - Ports

        public static int Port_Invalid = -1;
        /// <summary>
        /// Ports run 0 to 3, four in all. Port_Mask 0x3 keeps the low two bits, so 6 &amp; 3 = 2 =
        /// Port_C; Port_Invalid (-1) &amp; 3 gives 3, which is Port_D, so check for -1 before
        /// masking.
        /// </summary>
        public static int Port_Min = 0;
        public static int Port_Max = 3;

        public static int Port_A = 0;
        public static int Port_B = 1;
        public static int Port_C = 2;
        public static int Port_D = 3;

        public static int Port_Amount = 4;
        public static int Port_Mask = 0x3;

        //----------------------------------------------------------------------
        // NumericChar

        public static int ValueInvalid = -1;

        /// <summary>
        /// Short addresses run 0 to 63, so Ballast_Max is the count 64. Address_Max_Range 255 is
        /// the MASK value (1111 1111), and -1 marks no address.
        /// </summary>
        public static int Address_Invalid = -1;
        public static int Address_Min = 0;
        public static int Address_Max = 63;
        public static int Address_Max_Range = 255;

        public static int Ballast_Max = 64;

        /// <summary>
        /// Groups and scenes each run 0 to 15, sixteen each, matching the sixteen-wide command
        /// ranges above.
        /// </summary>
        public static int Group_Min = 0;
        public static int Group_Max = 15;

        public static int Scene_Min = 0;
        public static int Scene_Max = 15;

        /// <summary>
        /// Entry limit of 12 and a count of 2 logic devices. Both are static and can be changed at
        /// run time.
        /// </summary>
        public static int XML_MaxEntryCnt = 12;

        public static int MaxLogicDevices = 2;

        /// <summary>
        /// Five distinct priorities, numbered 1 to 5 with no duplicates.
        /// </summary>
        public static int Priority_CommandSequence = 1;
        public static int Priority_ManualLightlevel = 2;
        public static int Priority_InputDevice = 3;
        public static int Priority_QueryAndFirstConfiguration = 4;
        public static int Priority_AutomaticLightlevel = 5;

        /// <summary>
        /// These three values fit a packed number with the port above bit 8, a group flag at 0x40
        /// and a six-bit number below it. Port 2 with address 5 gives 0x205, port 2 with group 3
        /// gives 0x243, and v &amp; 0x3F, v &amp; 0x40 and v &gt;&gt; 8 read the parts back.
        /// </summary>
        public static int Oel_Adr_Mask = 0x3F;
        public static int Oel_Group = 0x40;
        public static int Oel_Port_Shift = 8;

        //----------------------------------------------------------------------
        // SYROVIO - From "VisIO.h"

        public static double SceneDefault = 100.0;

        //----------------------------------------------------------------------

        #endregion

        #region Special Values For Colors

        public static int Color_Red = 255;
        /// <summary>
        /// Colour channels default to 255, the top of an 8-bit channel. The default temperature of
        /// 3000 lies inside the 1300 to 8000 bounds below.
        /// </summary>
        public static int Color_Green = 255;
        public static int Color_Blue = 255;
        public static double Color_Temperature = 3000.0;  // A Standardlight
        public static double Color_Temperature_Min = 1300.0; //Start of off-Locus
        public static double Color_Temperature_Max = 8000.0; //End of off-Locus

        #endregion


        #region Constants For Administration - XML-Values - eBus DALI Gateway

        /// <summary>
        /// Display mode bits: 0x1 is LED and 0x2 is buzzer, and the mask 0x3 covers both. A mode of
        /// 3 turns both on, and 7 &amp; 3 = 3 drops any higher bits.
        /// </summary>
        public static int EBusGatewayDisplayModeMask = 0x0003;
        public static int EBusGatewayDisplayModeLed = 0x0001;
        public static int EBusGatewayDisplayModeBuzzer = 0x0002;

        #endregion

        #region UdpMessageConfig

        /// <summary>
        /// Product ids with explicit values. Magic is 1 here but 3 in TypeHardwareId, so casting
        /// one enum to the other does not give the matching member.
        /// </summary>
        public enum TypeProductId
        {
            None = 0,
            Magic = 1,
            Professional = 2
        };
        /// <summary>
        /// Hardware ids: only None and Magic are defined, so any other number cast to this enum has
        /// no name.
        /// </summary>
        public enum TypeHardwareId
        {
            None = 0,
            Magic = 3
        };

        #endregion


        #region Constants For Administration - XML-Values - Files

        /// <summary>
        /// Required version number for saved XML data. The two room ids that follow share one GUID
        /// text and differ only by prefix, which keeps them distinct.
        /// </summary>
        public static int xmlFileVersionRequired = 1;

        //-------------------------------------------------------------
        // FlexCon

        public static string Flexcon_DefaultRoom_Id = "FC_Room_686fdec7-f18f-490c-b1b3-f40be63abf26"; //Simple GUID - Change it with your risk!

        //-------------------------------------------------------------
        // SystemEvents

        public static string SystemEvents_DefaultRoom_Id = "SE_Room_686fdec7-f18f-490c-b1b3-f40be63abf26"; //Simple GUID - Change it with your risk!

        #endregion
    }
}
