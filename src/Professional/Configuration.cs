/*
 * Loads, saves and reports a lighting controller configuration held in XML under a "Config" root
 * element. Loading clears the configuration and opens a file or byte array. It finds "Config" and
 * reads its header attributes, then hands the rest of the stream to ReadXmlFile_Professional_v1,
 * which sends each element name to that object type's reader and appends the result to the
 * matching list. FinalizeData, DataConvert_Professional_v1 and DataCheck then run in that order.
 * Saving writes the header and lets WriteXmlFile_Professional_v1 emit the body from the same
 * lists. GenerateReport may generate and compile OEL code, which decides whether developer data is
 * shown, then appends its sections in a fixed order.
 */
namespace Professional
{
    using System.IO;
    using System.Xml;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System;
    using System.Linq;

    using Common;
    using static Common.Interfaces.LogbookTypes;
    using Oel;

    public partial class Configuration
    {
        /// <summary>
        /// Reads the XML file_ professional_v1.
        /// </summary>
        /// <param name="reader">reader.</param>
        public void ReadXmlFile_Professional_v1(Common.XmlReader reader)
        {
            // Only the Condition reader receives this local; the ActionMapping reader is given the
            // same constant directly.
            ConfigType l_CfgType = ConfigType.Professional_v1;
            // These variables are declared once and reused, but each matching element gets a fresh
            // instance, so no object is shared between two elements.
            action parAction;
            ActionMapping parActionMapping;
            Room parRoom;
            Group parGroup;
            Unit parUnit;
            SceneInRoom parSceneInRoom;

            // The outer catch handles failures of Read itself, such as malformed XML. It logs the
            // error and returns, so loading stops at that point while every object already
            // appended stays in the lists.
            try
            {
                // Reads to the end of the stream rather than to the closing Config tag, so the
                // caller's own Read loop finds nothing left afterwards.
                while (reader.Xml.Read())
                {
                    // Each node has its own try, so an exception from one element's reader is
                    // logged and the loop goes on with the next node. Where the reader ends up
                    // after such a failure depends on how far the failing reader got.
                    try
                    {
                        switch (reader.Xml.NodeType)
                        {
                            case XmlNodeType.Element:
                                // Element names not listed here, including "Config" and "OelData",
                                // fall through without creating anything.
                                switch (reader.Xml.Name)
                                {
                                    // WriteXmlFile_Professional_v1 still emits ActionsMapping,
                                    // Rooms, ScenesInRoom, RoomGroups and Actions as wrappers, so
                                    // these start tags do occur. Skipping them lets the loop reach
                                    // each child element, which its own case then handles.
                                    case "Actions":
                                    case "ActionsMapping":
                                    case "Rooms":
                                    case "RoomGroups":
                                    case "ScenesInRoom":
                                    case "Timers":
                                    case "UnitsInRoom":
                                        /* B A C K W A R D S   C O M P A T I B I L I T Y */
                                        // old tags -> do nothing, as they do not exist in a modern data file -> start-tags shouldn't occur, but who knows...
                                        break;

                                    case "Data":
                                        // Data carries only attributes, so its reader takes them
                                        // from the element the reader is on now.
                                        this.ReadXmlData_Professional_v1(reader.Xml);
                                        break;

                                    case "Units":
                                        // The whole Units element goes to the unit list's own
                                        // reader. Any separate Unit element this loop meets is
                                        // added to the same list by the Unit case below.
                                        this.UnitList.ReadXml_Professional_v1(reader.Xml);
                                        break;

                                    case "Action":
                                        parAction = new action(CouplerEvent.None);
                                        parAction.ReadXml_Professional_v1(reader.Xml, this);
                                        // Objects are appended as soon as they are read, so each
                                        // list keeps the order in which the elements appear in the
                                        // file.
                                        this.ActionList.Add(parAction);
                                        break;

                                    case "ActionMapping":
                                        parActionMapping = new ActionMapping();
                                        parActionMapping.ReadXml_Professional_v1(reader.Xml, ConfigType.Professional_v1, this);
                                        this.AmList.Add(parActionMapping);
                                        break;

                                    case "Room":
                                        parRoom = new Room();
                                        parRoom.ReadXml_Professional_v1(reader.Xml, this);
                                        this.RoomList.Add(parRoom);
                                        break;

                                    case "Condition":
                                        Condition condition = new Condition();
                                        // The writer puts conditions under Config without a
                                        // wrapper, and this case matches them wherever they appear
                                        // in the stream.
                                        condition.ReadXml_Professional_v1(reader.Xml, l_CfgType, this);
                                        this.CondList.Add(condition);
                                        break;

                                    case "RoomGroup":
                                        parGroup = new Group();
                                        parGroup.ReadXml_Professional_v1(reader.Xml);
                                        // Unlike the other element kinds, groups go through
                                        // GroupAdd2Room instead of a direct list append. The
                                        // writer later takes them from GroupList.
                                        GroupAdd2Room(parGroup, false);
                                        break;

                                    case "Unit":
                                        parUnit = new Unit();
                                        parUnit.ReadXml_Professional_v1(reader.Xml);
                                        this.UnitList.Add(parUnit);
                                        break;

                                    case "OelData":
                                        // actual oel-sourcen can be ignored, because ...
                                        // - actual version converts actions/matchings into OEL-sourcen (config.FinalizeData)
                                        // - use OEL-part from of main-window reads not this value
                                        // - generating a report need this value
                                        break;

                                    case "SceneInRoom":
                                        parSceneInRoom = new SceneInRoom();
                                        parSceneInRoom.ReadXml_Professional_v1(reader.Xml);
                                        this.SirList.Add(parSceneInRoom);
                                        break;
                                }

                                break;

                            // End tags and all other node types, such as text and whitespace, are
                            // passed over.
                            case XmlNodeType.EndElement:
                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        // The error goes to every log target, and reading goes on with the next
                        // node.
                        ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, e);
                    }
                }
            }
            catch (Exception e)
            {
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, e);
            }
        }

        /// <summary>
        /// Reads the Data-part from XML-file v1.
        /// </summary>
        /// <param name="reader">reader.</param>
        public void ReadXmlData_Professional_v1(XmlTextReaderEx reader)
        {
            // CheckLampFailure="False" LampFailureReport="0" ApplicationType="0"
            this.checkLampFailure = reader.ReadAttrBool("CheckLampFailure", true);
            // When an attribute is missing, CheckLampFailure falls back to true and both enum
            // attributes fall back to the value 0.
            this.lampFailureReport = (LampFailureReportType)reader.ReadAttrEnum("LampFailureReport", typeof(LampFailureReportType), 0);
            this.applicationType = (ApplicationTypeType)reader.ReadAttrEnum("ApplicationType", typeof(ApplicationTypeType), 0);
        }

        #region Professional v1 Writer XmlStructure
        /// <summary>
        /// Writes XML file Version v1.1.
        /// </summary>
        /// <param name="writer">writer.</param>
        public void WriteXmlFile_Professional_v1(Common.XmlWriter writer)
        {
            try
            {
                // Data gets its attributes right after its start tag, before any child could be
                // written. The other blocks can come in any order, because the loader dispatches
                // on element names, not on position.
                writer.Xml.WriteStartElement("Data");
                WriteXmlData_Professional_v1(writer.Xml, this.CfgType);
                writer.Xml.WriteEndElement();

                writer.Xml.WriteStartElement("Units");
                // The Units start and end tags are written here, so the unit list's writer emits
                // only the contents.
                this.UnitList.WriteXml_Professional_v1(writer.Xml, this.CfgType);
                writer.Xml.WriteEndElement();

                // No wrapper is opened here, so whatever each condition writes sits directly under
                // Config.
                for (int i = 0; i < this.CondList.Count; i++)
                {
                    this.CondList[i].WriteXml_Professional_v1(writer.Xml, this.CfgType, this);
                }

                writer.Xml.WriteStartElement("ActionsMapping");
                for (int i = 0; i < this.AmList.Count; i++)
                {
                    // The ActionMapping element is opened around each mapping here, and the
                    // mapping writes only what goes inside it. The loader matches exactly this
                    // element name.
                    writer.Xml.WriteStartElement("ActionMapping");
                    this.AmList[i].WriteXml_Professional_v1(writer.Xml);
                    writer.Xml.WriteEndElement();
                }

                writer.Xml.WriteEndElement();

                writer.Xml.WriteStartElement("Rooms");
                for (int i = 0; i < this.RoomList.Count; i++)
                {
                    // No Room element is opened here, unlike the loops around it. The loader picks
                    // up only elements named Room, so the room's own writer has to supply that
                    // tag.
                    this.RoomList[i].WriteXml_Professional_v1(writer.Xml);
                }

                writer.Xml.WriteEndElement();

                writer.Xml.WriteStartElement("ScenesInRoom");
                for (int i = 0; i < this.SirList.Count; i++)
                {
                    writer.Xml.WriteStartElement("SceneInRoom");
                    this.SirList[i].WriteXml_Professional_v1(writer.Xml);
                    writer.Xml.WriteEndElement();
                }

                writer.Xml.WriteEndElement();

                writer.Xml.WriteStartElement("RoomGroups");
                // Groups are written from GroupList and come back on load through GroupAdd2Room.
                for (int i = 0; i < this.GroupList.Count; i++)
                {
                    writer.Xml.WriteStartElement("RoomGroup");
                    this.GroupList[i].WriteXml_Professional_v1(writer.Xml);
                    writer.Xml.WriteEndElement();
                }

                writer.Xml.WriteEndElement();

                writer.Xml.WriteStartElement("Actions");
                for (int i = 0; i < this.ActionList.Count; i++)
                {
                    writer.Xml.WriteStartElement("Action");
                    this.ActionList[i].WriteXml_Professional_v1(writer.Xml);
                    writer.Xml.WriteEndElement();
                }

                writer.Xml.WriteEndElement();
            }
            catch
            {
                // The exception passes on unchanged, and SaveConfiguration closes the writer on
                // the way out.
                throw;
            }
        }

        /// <summary>
        /// Writes the Data-part from configuration into XML-file in version v1.1.
        /// </summary>
        /// <param name="writer">writer.</param>
        /// <param name="parConfigType">The configuration-type.</param>
        public void WriteXmlData_Professional_v1(XmlTextWriterEx writer, ConfigType parConfigType)
        {
            // CheckLampFailure="False" LampFailureReport="0" ApplicationType="0"
            writer.WriteAttributeString("CheckLampFailure", this.checkLampFailure.ToString());
            // bool.ToString gives "True" or "False" for the first attribute. The enums are written
            // through their ToString.
            writer.WriteAttributeString("LampFailureReport", this.lampFailureReport.ToString());
            writer.WriteAttributeString("ApplicationType", this.applicationType.ToString());
        }
        #endregion

        #region File Save / Load

        /// <summary>
        /// Saves the configuration to a XML file.
        /// </summary>
        /// <param name="fileName">
        /// The name of the file to save.
        /// </param>
        /// <param name="parMode"></param>
        /// <param name="parPw">
        /// The password.
        /// </param>
        /// <param name="parXmlFileVersionRequired">
        /// The XML file version required.
        /// </param>
        /// <param name="parData"></param>
        /// <returns>
        /// Operation has been carried out or not.
        /// </returns>
        public bool SaveConfiguration_Professional_v1(string fileName, ref byte[] parData, XmlMode parMode, string parPw, int parXmlFileVersionRequired)
        {
            // The writer is created before the try so the catch block can still close it.
            Common.XmlWriter xmlWriter = new Common.XmlWriter();
            bool returnValue = false;

            try
            {
                // A missing or empty name is taken from the file name with only the last extension
                // removed: "plant.cfg.xml" gives "plant.cfg". This also happens in byte-array
                // mode, whenever a file name is passed.
                if ((this.name == null) || (this.name.Length == 0))
                {
                    this.name = string.Empty;
                    this.name = Path.GetFileNameWithoutExtension(fileName);
                }

                // A logging failure is swallowed so it cannot stop the save.
                try
                {
                    ProtocolCenter.Add(RaiseCategory.INFO, Logging.FILE, "Save configuration file", fileName);
                }
                catch
                {
                }

                // Only the ByteArray bit is tested, so other mode bits may be combined with it and
                // are passed on to the writer. The file name is not opened in this mode.
                if ((parMode & XmlMode.ByteArray) == XmlMode.ByteArray)
                {
                    xmlWriter.OpenInternalMemoryStream(parMode, parPw, System.Text.Encoding.UTF8);
                }
                else
                {
                    xmlWriter.Open(fileName, parMode, parPw, System.Text.Encoding.UTF8);
                }

                xmlWriter.Xml.WriteStartDocument();
                xmlWriter.Xml.WriteStartElement("Config");
                xmlWriter.Xml.WriteAttributeString("Type", "DaliProfessionalConfig");
                // The version written is whatever the caller asks for, not a constant of this
                // code.
                xmlWriter.Xml.WriteAttributeString("Version", parXmlFileVersionRequired.ToString());
                xmlWriter.Xml.WriteAttributeString("Name", this.name);
                // DateTime.Now.ToString follows the current culture, so this value's format
                // depends on the machine that saves.
                xmlWriter.Xml.WriteAttributeString("Date", DateTime.Now.ToString());
                xmlWriter.Xml.WriteAttributeString("Creator", Application.ProductName + " v" + Common.Version.GetProgVersion(true, true));
                xmlWriter.Xml.WriteAttributeString("Computer", Environment.MachineName.ToString());
                xmlWriter.Xml.WriteAttributeString("User", Environment.UserName.ToString());
                xmlWriter.Xml.WriteAttributeString("Domain", Environment.UserDomainName.ToString());

                this.WriteXmlFile_Professional_v1(xmlWriter);

                xmlWriter.Xml.WriteEndElement();
                xmlWriter.Xml.WriteEndDocument();
                // The writer is closed before the memory stream is turned into bytes, so all
                // buffered output is in the array.
                xmlWriter.Xml.Close();

                if ((parMode & XmlMode.ByteArray) == XmlMode.ByteArray)
                {
                    // parData is assigned only in byte-array mode. In file mode the caller's array
                    // is left as it was.
                    parData = xmlWriter.InternalMemoryStream2ByteArray();
                }

                returnValue = true;
            }
            catch (Exception e)
            {
                if (xmlWriter != null)
                {
                    // Closes a writer that is still open, so a half-written file is not left held
                    // open, before the exception goes on.
                    if (xmlWriter.Xml.WriteState != WriteState.Closed)
                    {
                        xmlWriter.Xml.Close();
                    }
                }

                // The method therefore either returns true or throws. False is never returned.
                throw e;
            }

            return returnValue;
        }

        /// <summary>
        /// Opens the configuration from a XML file.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="parData"></param>
        /// <param name="parMode"></param>
        /// <param name="parPw"></param>
        /// <param name="parXmlFileVersionRequired">
        /// The XML-file version required.
        /// </param>
        /// 
        /// <returns>
        /// Operation has been carried out or not.
        /// </returns>
        public bool LoadConfiguration_Professional_v1(string fileName, byte[] parData, XmlMode parMode, string parPw, int parXmlFileVersionRequired)
        {
            bool returnValue = false;
            bool fileFound = false;

            ConfigType l_CfgType = ConfigType.Professional_v1;

            try
            {
                Common.XmlReader reader = new Common.XmlReader();
                // The configuration is cleared before anything is opened, so a missing file or a
                // failed open leaves it empty and not in its earlier state.
                Clear(l_CfgType);
                // The first test is also covered by the flag test. In byte-array mode the file
                // name is ignored and parData is used without being checked.
                if ((parMode == XmlMode.ByteArray) || ((parMode & XmlMode.ByteArray) == XmlMode.ByteArray))
                {
                    fileFound = true;
                    reader.OpenByteArray(parData, parMode, parPw);
                }
                else
                {
                    // When the file does not exist, the method returns false without an exception,
                    // and no finalization or check runs on the cleared configuration.
                    if (System.IO.File.Exists(fileName))
                    {
                        try
                        {
                            ProtocolCenter.Add(RaiseCategory.INFO, Logging.FILE, "Load configuration file", fileName);
                        }
                        catch
                        {
                        }
                        fileFound = true;
                        reader.Open(fileName, parMode, parPw);
                    }
                }

                if (fileFound)
                {
                    // Only the Config element starts real parsing. Other elements before it are
                    // skipped, and a document with no Config element returns false.
                    while (reader.Xml.Read())
                    {
                        try
                        {
                            switch (reader.Xml.NodeType)
                            {
                                case XmlNodeType.Element:
                                    if (reader.Xml.Name == "Config")
                                    {
                                        int xmlFileVersion = 0;

                                        string readDate = string.Empty;
                                        string readCreator = string.Empty;

                                        // Header attributes must be read now, because
                                        // ReadXmlFile_Professional_v1 moves the reader off the
                                        // Config element. Name falls back to the current name,
                                        // while Date, Creator and Version go into locals only.
                                        reader.Xml.ReadAttrString("Name", ref this.name, name);
                                        reader.Xml.ReadAttrString("Date", ref readDate, readDate);
                                        reader.Xml.ReadAttrString("Creator", ref readCreator, readCreator);
                                        reader.Xml.ReadAttrInt("Version", ref xmlFileVersion, xmlFileVersion);

                                        // Errors inside the body are logged and swallowed there,
                                        // so this still counts as success even when some elements
                                        // failed to load.
                                        this.ReadXmlFile_Professional_v1(reader);
                                        returnValue = true;
                                    }

                                    break;

                                case XmlNodeType.EndElement:
                                    break;
                            }
                        }
                        catch
                        {
                            // A failure here marks the load as failed, but the loop keeps reading.
                            returnValue = false;
                        }
                    }

                    reader.Xml.Close();

                    try
                    {
                        // Order matters: finalization runs first, then the backwards-compatibility
                        // conversion, then the check. Any exception from these three is swallowed
                        // and does not change the return value.
                        FinalizeData(l_CfgType);
                        DataConvert_Professional_v1();
                        DataCheck(l_CfgType);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from opening or reading the source are passed on to the caller instead of
                // being turned into false.
                returnValue = false;
                throw ex;
            }

            // True means a Config element was found and its body read. False means no file, no
            // Config element, or an error caught in the read loop.
            return returnValue;
        }

        /// <summary>
        /// Execute backward compatibily procedures.
        /// </summary>
        public void DataConvert_Professional_v1()
        {
            bool modified = false;
            int i = 0;
            int j = 0;

            // scene-functions -> delay-subaction H A C K ? (4ms wait within every action-group-change for backward compatibility)
            foreach (action act in this.ActionList)
            {
                // Only the first item of each action is examined, and actions with no items are
                // skipped.
                if (act.items.Count > 0)
                {
                    // Only an exact 30000 is reset: a first item with 30000 becomes 0, while 29999
                    // or a later item with 30000 stays unchanged.
                    if (act.items[0].DelayBeforeAction == 30000)
                    {
                        act.items[0].DelayBeforeAction = 0;
                        modified = true;
                    }
                }
            }

            // Both loops run backwards so RemoveAt shifts only entries already visited. Removing
            // index 2 of four leaves indices 0 and 1 where they were.
            for (i = this.AmList.Count - 1; i >= 0; i--)
            {
                for (j = this.AmList[i].Couplers.Count - 1; j >= 0; j--)
                {
                    // Null couplers are kept, because only non-null entries are tested.
                    if (this.AmList[i].Couplers[j].coupler != null)
                    {
                        // A coupler is kept when at least one of the five type checks is true and
                        // removed when all five are false.
                        if (
                            (this.AmList[i].Couplers[j].coupler.IsCoupler() == false) &&
                            (this.AmList[i].Couplers[j].coupler.IsKnxDevice() == false) &&
                            (this.AmList[i].Couplers[j].coupler.IsLanInput() == false) &&
                            (this.AmList[i].Couplers[j].coupler.IsLanOutput() == false) &&
                            (this.AmList[i].Couplers[j].coupler.IsTimer() == false)
                            )
                        {
                            this.AmList[i].Couplers.RemoveAt(j);
                            modified = true;
                        }
                    }
                }

                // remove action links if no coupler,  actions or groups exist.
                if ((this.AmList[i].Couplers.Count == 0) && (this.AmList[i].Actions.Count == 0) && (this.AmList[i].Groups.Count == 0))
                {
                    // Runs after the coupler pruning, so a mapping whose only couplers were just
                    // removed, with no actions or groups, is dropped as well.
                    this.AmList.RemoveAt(i);
                    modified = true;
                }
            }
        }
        #endregion

        #region Report Generation

        /// <summary>
        /// Generate a report summary of the configuration.
        /// For contents see GenerateReportControlGears()
        /// or GenerateReportLanDevices().
        /// </summary>
        /// <param name="parDaliUnit">The DALI unit with which the configuration is sent to the controller.</param>
        /// <param name="parFileName">File name of the configuration.</param>
        /// <param name="parShowDeveloperData">
        /// Indicates if the OEL-code should be shown or not, and if the OEL-status should be shown or not.
        /// </param>
        /// <param name="parAccessLevel">Indicates if the OEL-code should be shown or not.</param>
        /// <param name="parControlGearList">The control gear list.</param>
        /// <returns>The report section.</returns>
        public ReportSection GenerateReport(DaliCommunication.DaliUnit_Base parDaliUnit, string parFileName, bool parShowDeveloperData, AccessRight parAccessLevel, DaliControlGear.ControlGearList parControlGearList)
        {
            ReportSection result = new ReportSection();
            CompileInfo l_CompileInfo = new CompileInfo();

            // Report Title
            result.Title = Application.ProductName + " " + Resource.GetString("IDS_ConfigurationReport");

            CalcDaliResource();

            // Can only lower the flag: false stays false, an offline unit makes it false, and a
            // finished compile sets it to the compile result. An exception before the compile
            // leaves it as passed in.
            parShowDeveloperData = GenerateReportPrepareOel(parDaliUnit, parShowDeveloperData, parAccessLevel, l_CompileInfo);

            // Sections are appended in this fixed order. The resource status section comes last
            // because it uses the compile info filled by the OEL step above.
            this.GenerateReportHeader(result, parFileName);
            this.GenerateReportController(result, parDaliUnit);
            GenerateReportFunctions(result, parShowDeveloperData);
            GenerateReportGroups(result, parShowDeveloperData, parControlGearList);
            GenerateReportBallasts(result, parShowDeveloperData, parControlGearList);
            GenerateReportCouplers(result);
            GenerateReportInternalRelais(result, parShowDeveloperData, parDaliUnit, parControlGearList);
            GenerateReportLanDevices(result);
            GenerateReportTimers(result);
            this.GenerateReportOthers(result);

            GenerateReportDaliResourceStatus(result, parShowDeveloperData, l_CompileInfo);

            return result;
        }

        private bool GenerateReportPrepareOel(DaliCommunication.DaliUnit_Base parDaliUnit, bool parShowDeveloperData, AccessRight parAccessLevel, CompileInfo parCompileInfo)
        {
            try
            {
                Compiler oelCompiler = null;
                OelData oelData = null;
                AnaylzeResult analyzeResult = null;
                ConfigGenerator configGenerator = null;

                // When developer data is not requested, nothing is generated or compiled and the
                // flag comes back false.
                if (parShowDeveloperData)
                {
                    try
                    {
                        if ((parDaliUnit == null) || !parDaliUnit.IsOnline())
                        {
                            // no management data from controller -> so we have no accurate information about
                            // variables, events, prgsteps and so on... -> show no development data
                            parShowDeveloperData = false;
                        }
                        else
                        {
                            oelCompiler = new Compiler();
                            oelData = new OelData();
                            analyzeResult = new AnaylzeResult();
                            configGenerator = new ConfigGenerator();

                            string sMappingInfo = string.Empty;
                            string sMainObjectsValues = string.Empty;
                            string sCriticalError = string.Empty;
                            bool oelGeneratedAndCompiled = false;
                            System.Collections.Generic.List<SyrovioProjectError> l_Errors = new System.Collections.Generic.List<SyrovioProjectError>();

                            // OelData is cleared before the new sources are stored in it, so the
                            // compile works only on this run's program.
                            OelData.Clear();

                            configGenerator.AccessLevel = parAccessLevel;
                            // The program text is generated from this configuration for the given
                            // unit at the access level set just before. Errors go into the local
                            // list, which is not looked at afterwards.
                            configGenerator.Generate(l_Errors, this, parDaliUnit);

                            // Splitting with StringSplitOptions.None keeps empty lines, so the
                            // array keeps every source line in place: "a", an empty line and "b"
                            // give three entries.
                            string[] oelSourcen = configGenerator.oelPrg.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

                            OelData.SetOelSourcen(oelSourcen);

                            oelCompiler.Mode = OEL_Mode.None;
                            // The compiler limits are taken from the connected unit, so whether
                            // the code compiles depends on the resources of that unit.
                            oelCompiler.MaxVolatileVariableCount = parDaliUnit.VolatileVariableCount;
                            oelCompiler.MaxPersitentVariableCount = parDaliUnit.PersitentVariableCount;
                            oelCompiler.MaxEventListCount = parDaliUnit.EventListCount;
                            oelCompiler.MaxStepCount = parDaliUnit.StepCount;
                            oelGeneratedAndCompiled = oelCompiler.Compile(oelSourcen, ref analyzeResult, OelData, ref sCriticalError, ref sMappingInfo, ref sMainObjectsValues, parCompileInfo);
                            // Developer data is shown only when generating and compiling
                            // succeeded.
                            parShowDeveloperData = oelGeneratedAndCompiled;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }

            return parShowDeveloperData;
        } //private bool GenerateReportPrepareOel...

        /// <summary>
        /// Generates the report controller.
        /// </summary>
        /// <param name="parSection">The par section.</param>
        /// <param name="parDaliUnit">The par dali unit.</param>
        private void GenerateReportController(ReportSection parSection, DaliCommunication.DaliUnit_Base parDaliUnit)
        {
            // Any exception drops the whole controller section, because the section is added to
            // the report only after the last row is built.
            try
            {
                string rowText;
                bool supported = false;

                ReportSection subSection = new ReportSection();
                ReportSection newSection = null;
                ReportSectionRow newRow = null;

                // [Subsection: Controller] Table: Properties of controller
                subSection.Title = Resource.GetString("IDS_Controller");
                subSection.TableOfContents = true;

                newSection = new ReportSection(ReportSection.SectionStyle.Table, true);

                // With no unit or an offline unit, the table holds just one "not connected" row.
                if ((parDaliUnit == null) || !parDaliUnit.IsOnline())
                {
                    newRow = new ReportSectionRow();
                    rowText = Resource.GetString("IDS_NotConnectedTo") + " " + Application.ProductName;
                    newRow.AddText(rowText);
                    newSection.AddRow(newRow);
                }
                else
                {
                    // [Subsection: Controller] Table: Properties of controller
                    if (parDaliUnit.daliUnitProperties.productId.Valid)
                    {
                        // Each property row is added only when the controller reported a valid
                        // value, so rows can be missing in any combination.
                        newRow = new ReportSectionRow();
                        newRow.AddText(Resource.GetString("IDS_Product"), true);
                        newRow.AddText(DaliCommunication.Adapter.Firmware.GetNameProduct((DaliCommunication.Adapter.Firmware.Product)parDaliUnit.daliUnitProperties.productId.Wert));
                        newSection.AddRow(newRow);
                    }

                    if (parDaliUnit.daliUnitProperties.hardwareId.Valid)
                    {
                        newRow = new ReportSectionRow();
                        newRow.AddText(Resource.GetString("IDS_Hardware"), true);
                        newRow.AddText(DaliCommunication.Adapter.Firmware.GetNameHW((DaliCommunication.Adapter.Firmware.Hardware)parDaliUnit.daliUnitProperties.hardwareId.Wert));
                        newSection.AddRow(newRow);
                    }

                    if (parDaliUnit.daliUnitProperties.serialNumber.Valid)
                    {
                        newRow = new ReportSectionRow();
                        newRow.AddText(Resource.GetString("IDS_Serial"), true);
                        newRow.AddText(parDaliUnit.daliUnitProperties.serialNumber.Text);
                        newSection.AddRow(newRow);
                    }

                    if (parDaliUnit.daliUnitProperties.gtin.Valid)
                    {
                        newRow = new ReportSectionRow();
                        newRow.AddText(Resource.GetString("IDS_GTIN"), true);
                        newRow.AddText(parDaliUnit.daliUnitProperties.gtin.Text);
                        newSection.AddRow(newRow);
                    }

                    // An empty firmware version string gives no row. A null one throws, and the
                    // catch then drops the whole section.
                    if (parDaliUnit.daliUnitProperties.version.Length != 0)
                    {
                        newRow = new ReportSectionRow();
                        newRow.AddText(Resource.GetString("IDS_VersionFirmware"), true);
                        newRow.AddText(parDaliUnit.daliUnitProperties.version);
                        newSection.AddRow(newRow);
                    }

                    // The software version row is always present for an online unit, since it
                    // comes from this program and not from the controller.
                    newRow = new ReportSectionRow();
                    newRow.AddText(Resource.GetString("IDS_VersionSoftware"), true);
                    newRow.AddText(Common.Version.GetProgVersion(true, true));
                    newSection.AddRow(newRow);

                    rowText = string.Empty;

                    // Only the LAN and USB adapter names give a connection text. For any other
                    // adapter rowText stays empty and the row is left out.
                    switch (parDaliUnit.adapter.XmlName)
                    {
                        case "Adapter_LAN":
                            if (Common.Global.data.DaliUnit.adapter is DaliCommunication.Adapter.Adapter_LAN)
                            {
                                rowText += string.Format("{0} {1}", Resource.GetString("IDS_LAN"), ((DaliCommunication.Adapter.Adapter_LAN)parDaliUnit.adapter).IpAddress);
                            }
                            break;
                        case "Adapter_USB":
                            rowText += Resource.GetString("IDS_USB");
                            break;
                    }

                    if (!string.IsNullOrEmpty(rowText))
                    {
                        newRow = new ReportSectionRow();
                        newRow.AddText(Resource.GetString("IDS_Connection"), true);
                        newRow.AddText(rowText);
                        newSection.AddRow(newRow);
                    }

                    supported = false;
                    // Both conditions must hold: the query has to succeed, and it has to report
                    // that the controller has a clock.
                    if (Common.Clock.ClockData.RTCSupported(parDaliUnit as DaliCommunication.DaliUnit_BaseExtended, ref supported))
                    {
                        if (supported)
                        {
                            DateTime clockComputer = DateTime.MinValue;
                            DateTime clockController = DateTime.MinValue;
                            Common.Clock.ClockData clockData = new Common.Clock.ClockData();

                            clockComputer = DateTime.Now;

                            clockController = clockData.GetRtc(parDaliUnit as DaliCommunication.DaliUnit_BaseExtended, true); // read RTC from controller
                            // DateTime.MinValue marks a failed clock read. The two date rows are
                            // then left out, but the daylight saving row below can still appear.
                            if (clockController != DateTime.MinValue)
                            {
                                // A controller at 12:00:00.5 against a computer at 12:00:01.8
                                // differs by 1.3 s and is shown with the computer time. A
                                // difference of exactly 2 s is not below the limit, so both times
                                // are shown as read.
                                if (Math.Abs((clockComputer - clockController).TotalSeconds) < 2) // Toleranz von +/- 2 s
                                {
                                    clockController = clockComputer; // falls BaseUnit um Sekunden-Bruchteile gegenüber PC vor geht ist das nicht aussagekräftig...
                                }

                                rowText = Resource.GetString("IDS_Date");
                                rowText += " (";
                                rowText += Resource.GetString("IDS_Computer");
                                rowText += ")";
                                newRow = new ReportSectionRow();
                                newRow.AddText(rowText, true);
                                // The format ends at minutes, and the month and weekday names
                                // follow the current culture.
                                newRow.AddText(clockComputer.ToString("dd.MMM.yyyy (ddd)  HH:mm"));
                                newSection.AddRow(newRow);

                                rowText = Resource.GetString("IDS_Date");
                                rowText += " (";
                                rowText += Resource.GetString("IDS_Controller");
                                rowText += ")";
                                newRow = new ReportSectionRow();
                                newRow.AddText(rowText, true);
                                newRow.AddText(clockController.ToString("dd.MMM.yyyy (ddd)  HH:mm"));
                                newSection.AddRow(newRow);
                            }

                            // This row is reached only when the controller has a clock, even if
                            // reading it failed.
                            if (parDaliUnit.daliUnitProperties.daylightSavingTimeEnabled.Valid)
                            {
                                newRow = new ReportSectionRow();
                                newRow.AddText(Resource.GetString("IDS_DaylightSavingTime"), true);
                                newRow.AddText(Resource.GetString(parDaliUnit.daliUnitProperties.daylightSavingTimeEnabled.Wert ? "IDS_Yes" : "IDS_No"));
                                newSection.AddRow(newRow);
                            }
                        }
                    }
                }

                // The section is attached only here at the end, so nothing from it reaches the
                // report when an earlier step threw.
                subSection.AddSubSection(newSection);
                parSection.AddSubSection(subSection);
            }
            catch
            {
            }
        } //private void GenerateReportController...

        /// <summary>
        /// Generates the report header.
        /// </summary>
        /// <param name="parSection">The par section.</param>
        /// <param name="parFileName">Name of the par file.</param>
        private void GenerateReportHeader(ReportSection parSection, string parFileName)
        {
            // An exception drops the whole General section, because it is attached only after all
            // its rows are built.
            try
            {
                string RowText;

                ReportSection subSection = new ReportSection();
                ReportSection newSection = new ReportSection(ReportSection.SectionStyle.none, true);
                ReportSectionRow newRow = null;

                subSection.Title = Resource.GetString("IDS_General");
                subSection.TableOfContents = true;

                // ### Table
                if (parFileName != null)
                {
                    // The file row is left out only when the name is null. An empty string still
                    // gives a row with an empty value.
                    newRow = new ReportSectionRow();
                    newRow.AddText(Resource.GetString("IDS_File") + ": ", true);
                    newRow.AddText(parFileName);
                    newSection.AddRow(newRow);
                }

                newRow = new ReportSectionRow();
                newRow.AddText(Resource.GetString("IDS_Name") + ": ", true);
                newRow.AddText(this.name);
                newSection.AddRow(newRow);

                newRow = new ReportSectionRow();
                newRow.AddText(Resource.GetString("IDS_Date") + ": ", true);
                // This is the time the report is made, not the date stored in the file.
                newRow.AddText(DateTime.Now.ToString());
                newSection.AddRow(newRow);

                newRow = new ReportSectionRow();
                newRow.AddText(Resource.GetString("IDS_CheckLampFailure") + ": ", true);
                RowText = this.CheckLampFailure ? Resource.GetString("IDS_Yes") : Resource.GetString("IDS_No");
                // The internal-relay note depends only on LampFailureReport, so it is added even
                // when the lamp failure check is off, as in "No (…)".
                if (this.LampFailureReport != LampFailureReportType.None)
                {
                    RowText += " (";
                    RowText += Resource.GetString("IDS_RelaysInternal");
                    RowText += ")";
                }

                newRow.AddText(RowText);
                newSection.AddRow(newRow);

                newRow = new ReportSectionRow();
                newRow.AddText(Resource.GetString("IDS_ApplicationType") + ": ", true);
                // Industry and Office each choose their text from the resources.
                switch (this.ApplicationType)
                {
                    case ApplicationTypeType.Industry:
                        RowText = Resource.GetString("IDS_ApplicationTypeIndustry");
                        break;

                    case ApplicationTypeType.Office:
                        RowText = Resource.GetString("IDS_ApplicationTypeOffice");
                        break;
                }

                newRow.AddText(RowText);
                newSection.AddRow(newRow);

                subSection.AddSubSection(newSection);
                // The header goes in as a titled subsection marked for the table of contents.
                parSection.AddSubSection(subSection);
            }
            catch
            {
            }
        } //private void GenerateReportHeader...
        #endregion
    }
}
