/*
 * Builds the token table for this script language: each entry ties an id and a category to a
 * regular expression. CompileKeywords then joins all entries into one alternation of named groups
 * GR0, GR1, … and stores it in m_strKeywords. A caller matching that pattern can turn a group
 * number back into an id with GetIDByIndex, and a category into a colour with GetColor. The
 * constructor runs ClearList, CreateList and CompileKeywords in that order. Because Add and
 * AddColor use Dictionary.Add, any rebuild must clear first, and templates queued with AddTemplate
 * only take effect after ClearList(false), CreateList and CompileKeywords run again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Oel
{
    /// <summary>
    /// Holds four public pieces of shared state: the id-keyed entries, the colour table, the queued
    /// templates and the compiled pattern, which the methods below fill in a fixed order.
    /// </summary>
    public class Syntax
    {
        /// <summary>
        /// Liste der Syntaxelemente. Dictionary um gleichzeitig den Schlüssel zur Laufzeit suchen zu können!
        /// </summary>
        public Dictionary<OEL_ID, SyntaxEntry> syntaxList = new Dictionary<OEL_ID, SyntaxEntry>();
        /// <summary>
        /// Zuordnung der Farben zu OEL_Type
        /// </summary>
        public Dictionary<OEL_Type, Color> m_Color = new Dictionary<OEL_Type, Color>();
        /// <summary>
        /// Liste der Syntaxelemente für Templates
        /// </summary>
        public List<SyntaxEntry> templateList = new List<SyntaxEntry>();
        /// <summary>
        /// String mit allen Keywords für die Syntax.
        /// </summary>
        public string m_strKeywords = "";


        /// <summary>
        /// Konstruktor
        /// </summary>
        public Syntax()
        {
            // Clears templates too, so a new instance starts with an empty templateList and
            // AddTemplateList adds nothing during this first build.
            ClearList(true);
            CreateList();
            // Must follow CreateList; until it runs, m_strKeywords stays empty.
            CompileKeywords();
        }

        /// <summary>
        /// Liste löschen
        /// </summary>
        /// <param name="clearTemplate">True, wenn auch die Template Elemente gelöscht werden sollen.</param>
        public void ClearList(bool clearTemplate)
        {
            // Both dictionaries must be emptied before CreateList runs again, because Add and
            // AddColor use Dictionary.Add, which throws ArgumentException on the first key already
            // present.
            syntaxList.Clear();
            m_Color.Clear();
            m_strKeywords = "";
            // Passing false keeps the entries queued by AddTemplate so the next CreateList adds
            // them back.
            if (clearTemplate)
            {
                ClearListTemplate();
            }
        }

        /// <summary>
        /// Template Liste löschen
        /// </summary>
        public void ClearListTemplate()
        {
            templateList.Clear();
        }

        /// <summary>
        /// Erzeugen der Syntaxliste.
        /// </summary>
        public void CreateList()
        {
             // CompileKeywords enumerates syntaxList, which for a Dictionary that is only ever
             // added to yields entries in this insertion order. These calls therefore fix the
             // order of the alternatives: brackets, comma, comment and label first, then
             // operators, keywords, values, templates, variables, event list names, and Unknown
             // last. The .NET regex engine takes the leftmost alternative that matches at a
             // position, so moving a call changes which token is reported.
             AddColor();
             AddCompilerCommands();
             AddSyntaxList();
             AddOperatorList();
             AddKeywordList();
             AddValueList();
             // Template entries land after the values and before the variables, so a template
             // pattern beats any variable pattern that matches at the same spot.
             AddTemplateList();            
             AddVariableList();
            // Matches a bare name starting with ev_, such as ev_main at the end of a line. The
            // lookahead admits whitespace, the end of the text, a comma, ")" or an operator
            // character after it.
            Add(OEL_Type.Variable, OEL_ID.ValueEventListName, @"(?<=^|\W)ev_[\w_\d]{1,100}(?=[^$\w\S]|$|[,\+/=><\*\-\)])",false);
            // The empty pattern is skipped by both CompileKeywords and GetIDByIndex. The entry has
            // to remain the last one, or the group numbers and the indexes stop agreeing.
            Add(OEL_Type.Unknown, OEL_ID.Unknown,"",false);
        }

        /// <summary>
        /// Adds nothing, so GR0 goes to the closing bracket added next.
        /// </summary>
        private void AddCompilerCommands()
        {
        }

        private void AddSyntaxList()
        {
            // As the first entry, ")" becomes group GR0, "(" becomes GR1 and the comma becomes
            // GR2.
            Add(OEL_Type.Keyword, OEL_ID.Bracket_Close, @"\)", false);
            Add(OEL_Type.Keyword, OEL_ID.Bracket_Open, @"\(", false);
            Add(OEL_Type.Keyword, OEL_ID.Comma, @"[,]", false);
            // Everything from a semicolon, or from two or more slashes, to the end becomes one
            // comment token. Because this alternative precedes the keywords and variables, their
            // patterns are never tried inside it.
            Add(OEL_Type.Comment, OEL_ID.Comment, @"[;].*$|[/]{2,}.*$", false);
            // Matches a run of word characters followed by a colon. It comes before the keywords,
            // so in "start:" the whole text is reported as a label rather than as the start
            // keyword.
            Add(OEL_Type.Label, OEL_ID.Cmd_Label, @"[\b\w]{1,}[:\b]", false);
        }

        private void AddOperatorList()
        {
            // Two-character operators come before one-character ones: ">=" before ">", "<=" before
            // "<", and "==", "+=", "-=", "*=" and "/=" before "=". For example, "a>=b" yields one
            // Operator_GreaterEqual token instead of ">" followed by "=".
            Add(OEL_Type.Operator, OEL_ID.Operator_Add, @"\+=", false);
            Add(OEL_Type.Operator, OEL_ID.Operator_And, "&", false);
            Add(OEL_Type.Operator, OEL_ID.Operator_Div, "/=", false);
            Add(OEL_Type.Operator, OEL_ID.Operator_Equal, "==", false);
            Add(OEL_Type.Operator, OEL_ID.Operator_Unequal, "!=", false);
            Add(OEL_Type.Operator, OEL_ID.Operator_GreaterEqual, ">=", false);
            Add(OEL_Type.Operator, OEL_ID.Operator_Greater, ">", false);
            Add(OEL_Type.Operator, OEL_ID.Operator_LessEqual, "<=", false);
            Add(OEL_Type.Operator, OEL_ID.Operator_Less, "<", false);
            Add(OEL_Type.Operator, OEL_ID.Operator_Mult, @"\*=", false);
            Add(OEL_Type.Operator, OEL_ID.Operator_Sub, "-=", false);
            // Assignment must stay after every operator containing "="; moved up, it would split
            // "==" into two assignment tokens.
            Add(OEL_Type.Operator, OEL_ID.Operator_Assign, "=", false);


        }

        private void AddKeywordList()
        {
            // Keyword entries pass wholeWord true, so CompileKeywords wraps each in \b on both
            // sides. That is what stops "button", listed before "buttonup", from matching the
            // front of "buttonup": after "button" the next character is "u", so there is no word
            // boundary.
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ArcPower, "arcpower", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_BallanceBallastList, "ballanceballastlist", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_BitsClear, "bitsclear", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_BitsSet, "bitsset", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Break, "break", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ButtonBallance, "buttonballance", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ButtonBroadcast, "buttonbroadcast", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Button, "button", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ButtonByReference, "buttonbyreference", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ButtonDown, "buttondown", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ButtonDownByReference, "buttondownbyreference", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ButtonScene, "buttonScene", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ButtonUp, "buttonup", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ButtonUpByReference, "buttonupbyreference", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ButtonValueTranslation, "buttonvaluetranslation", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ButtonVariable, "buttonvariable", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ButtonWithStateVariable, "buttonwithstatevariable", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_CheckFadeRate, "checkfaderate", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_CheckFadeTime, "checkfadetime", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_CheckLightOnOff, "checklightonoff", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_CheckToggleState, "checktogglestate", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_CopyHandleEventList, "copyhandleeventlist", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_CopySensorReply, "copysensorreply", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Delay, "delay", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_DelayVariable, "delayvariable", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_DisableBallastList, "disableballastlist", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Else, "else", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_EnableRelayEnergieSaver, "enablerelayenergiesaver", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_EncoderScene, "encoderscene", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Encoder, "encoder", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_EndIf, "endif", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_EndList, "endlist", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_EndTemplate, "endtemplate", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_EventList, "eventlist", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Exit, "exit", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ExtractSubAddress, "extractsubaddress", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_GetProperty, "getproperty", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_GoOn, "goon", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_HighByteLevelAddress, "highbyteleveladdress", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_HighByteCommandAddress, "highbytecommandaddress", true);
            
            Add(OEL_Type.Keyword, OEL_ID.Cmd_HighByteLevelGroup, "highbytelevelgroup", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_HighByteCommandGroup, "highbytecommandgroup", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_If, "if", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Jump, "jump", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_LedOff, "ledoff", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_LedOn, "ledon", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_LedSet, "ledset", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_LedToggle, "ledtoggle", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_LightOff, "lightoff", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_LightOffAndPirActivate, "lightoffandpiractivate", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Mirek, "mirek", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_MirekLevelMix, "mirekLevelMix", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_NotStartBySignal, "notstartbysignal", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_QueryBallastList, "queryballastlist", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_PirActivate, "piractivate", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_PirForceLightOn, "pirforcelighton", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_PirForceRecallScene, "pirforcerecallscene", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_PirLightOff, "pirlightoff", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_PirLightOn, "pirlighton", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_PirOff, "piroff", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_PirOn, "piron", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_PirRecallScene, "pirrecallscene", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_PirStart, "pirstart", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_PirWaitForActivation, "pirwaitforactivation", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Pir2LightOn, "pir2lighton", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Pir2RecallScene, "pir2recallscene", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Pir2LightOnStep, "pir2lightonstep", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Pir2RecallSceneStep, "pir2recallscenestep", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Pir2LightOff, "pir2lightoff", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Pir2ScaleLevelStep, "pir2scalelevelstep", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_PrepareGroupSend, "preparegroupsend", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Query, "query", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Random, "random", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ReadBallastParameter, "readballastparameter", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ReadCouplerValue, "readcouplervalue", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ReadPowerOffLevel, "readpowerofflevel", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ReadSignalEvent, "readsignalevent", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ReadSignalSource, "readsignalsource", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ReadSignalValue, "readsignalvalue", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_RecallLastLevel, "recalllastlevel", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_RecallScene, "recallscene", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_RecallSceneVariable, "recallscenevariable", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_RegulationCalculateSetPoint, "regulationcalculatesetpoint", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_RegulationClearSetPoint, "regulationclearsetpoint", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_RegulationAndLightOn, "regulationandlighton", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_RegulationOn, "regulationon", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_RegulationOff, "regulationoff", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_RegulationTest, "regulationtest", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_RegulationByReferenceBallast, "regulationbyreferenceballast", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_RegulationUpdateSetPoint, "regulationupdatesetpoint", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_RelayOn, "relayon", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_RelayOff, "relayoff", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_RelayToggle, "relaytoggle", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_RelayCopyState, "relaycopystate", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_RepairDeviceConfiguration, "repairdeviceconfiguration", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ReStart, "restart", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ReStartNr, "restartnr", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_RestoreBallastList, "restoreballastlist", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_ScaleLevel, "scalelevel", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Send2Byte, "send2byte", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Send3Byte, "send3byte", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_SendCoupler, "sendcoupler", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_SendSyrovio, "sendosram", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_SetVariableAddress, "setvariableaddress", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_SetHandleEventList, "sethandleeventlist", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_SetEventListId, "seteventlistid", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_SetPriorityLow, "setprioritylow", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_SetPriorityHigh, "setpriorityhigh", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_SetProperty, "setproperty", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_SetStateVariableAddress, "setstatevariableaddress", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Start, "start", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_StartBallastListEventListe, "startballastlisteventlist", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_StartBySignal, "startbysignal", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Stop, "stop", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_StoreActualLevelAsScene, "storeactuallevelasscene", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_StoreDTR, "storedtr", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_StoreDTR1, "storedtr1", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_StoreDTR2, "storedtr2", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Template, "template", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Test, "testfunction", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_Trace, "trace", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_UdpMessage, "udpmessage", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_UdpSendSignal, "udpsendsignal", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_UpdateLastLevel, "updatelastlevel", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_WaitForClock, "waitforclock", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_WaitUntilBallanceListSend, "waituntilballancelistsend", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_WaitUntilRelaisOn, "waituntilrelaison", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_WaitForPorts, "waitforports", true);
            Add(OEL_Type.Keyword, OEL_ID.Cmd_WaitUntilZero, "waituntilzero", true);


            //(?<= Hier kommt der Ausdruck hin der unmittelbar vor dem Laufzeitwert steht

            Add(OEL_Type.Keyword, OEL_ID.EventList_Stop, @"(?<=\bstop([(]|\s[(]|\s[(]\s|[(]\s))\w{1,200}\b",false);
            // These entries match only the name after a keyword. That means the name following
            // stop, start, restart or jump plus "(" with at most one space on either side of the
            // bracket, or following eventlist or template plus one or more spaces. For example,
            // "jump (loop1)" gives "loop1" as Jump_Label. A name that is itself a keyword, such as
            // delay in "start(delay)", is still reported as the keyword, because the keyword
            // groups come first.
            Add(OEL_Type.Keyword, OEL_ID.EventList_Name, @"(?<=\beventlist\s{1,})\w{1,200}\b",false);
            // The \b before start keeps "restart(" from satisfying this lookbehind, since "e" and
            // "s" are both word characters. A name after restart( is therefore caught only by the
            // EventList_ReStart entry.
            Add(OEL_Type.Keyword, OEL_ID.EventList_Start, @"(?<=\bstart([(]|\s[(]|\s[(]\s|[(]\s))\w{1,200}\b",false);
            Add(OEL_Type.Keyword, OEL_ID.EventList_ReStart, @"(?<=\brestart([(]|\s[(]|\s[(]\s|[(]\s))\w{1,200}\b", false);
            Add(OEL_Type.Keyword, OEL_ID.Template_Name, @"(?<=\btemplate\s{1,})\w{1,200}\b",false);
            Add(OEL_Type.Keyword, OEL_ID.Jump_Label, @"(?<=\bjump([(]|\s[(]|\s[(]\s|[(]\s))\w{1,200}\b",false);


        }

        private void AddValueList()
        {
            // A value must start the text or follow a non-word character. It must be followed by
            // whitespace (the class [^$\w\S] leaves only whitespace characters), the end, a comma
            // or ")". In "delay(250)", "250" follows "(" and precedes ")", so it becomes
            // Value_Decimal; a binary value is "b" followed by 0s and 1s, such as "b0101".
            Add(OEL_Type.Value, OEL_ID.Value_Binary, @"(?<=^|\W)[b][01]{1,}(?=[^$\w\S]|$|[,)])", false);
            // Hex is tried before decimal. In "0x1f" the decimal pattern could not take "0"
            // anyway, because its lookahead fails on "x". As written, the hex digits are lowercase
            // a to f.
            Add(OEL_Type.Value, OEL_ID.Value_Hex, @"(?<=^|\W)[0][x][0-9a-f]{1,}(?=[^$\w\S]|$|[,)])", false);
            Add(OEL_Type.Value, OEL_ID.Value_Decimal, @"(?<=^|\W)[+-]?(\d+)(?=[^$\w\S]|$|[,)])", false);

            // The same lookahead keeps short names from matching the front of longer ones. In
            // "levelmin" the level entry fails because "m" follows, and the later levelmin entry
            // matches.
            Add(OEL_Type.Value, OEL_ID.Value_Port, @"(?<=^|\W)port_[abcd](?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_Level, @"(?<=^|\W)level(?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_LevelMin, @"(?<=^|\W)levelmin(?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_LevelMax, @"(?<=^|\W)levelmax(?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_LevelPowerOn, @"(?<=^|\W)levelpoweron(?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_LevelFailure, @"(?<=^|\W)levelfailure(?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_LevelPhysMin, @"(?<=^|\W)levelphysmin(?=[^$\w\S]|$|,|\))", false);
            // For "scene_12" this entry matches "scene_1", but its lookahead then sees "2" and
            // fails, so the next entry reports Value_SceneXX. Only scene_10 to scene_15 reach that
            // form.
            Add(OEL_Type.Value, OEL_ID.Value_SceneX, @"(?<=^|\W)scene_[0-9](?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_SceneXX, @"(?<=^|\W)scene_1[0-5](?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_FadeTime, @"(?<=^|\W)fadetime(?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_FadeRate, @"(?<=^|\W)faderate(?=[^$\w\S]|$|,|\))", false);
            // Only group_0 and group_1 are accepted, and likewise only port_a to port_d.
            Add(OEL_Type.Value, OEL_ID.Value_Group, @"(?<=^|\W)group_[01](?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_Status, @"(?<=^|\W)status(?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_Dtr, @"(?<=^|\W)dtr(?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_Dali_Off, @"(?<=^|\W)dali_off(?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_Dali_Up, @"(?<=^|\W)dali_up(?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_Dali_Down, @"(?<=^|\W)dali_down(?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_Dali_Step_Up, @"(?<=^|\W)dali_stepup(?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_Dali_Step_Down, @"(?<=^|\W)dali_stepdown(?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_Dali_RecallMaxLevel, @"(?<=^|\W)dali_recallmaxlevel(?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_Dali_RecallMinLevel, @"(?<=^|\W)dali_recallminlevel(?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_Dali_StepDownandOff, @"(?<=^|\W)dali_stepdownandoff(?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_Dali_OnAndStepUp, @"(?<=^|\W)dali_onandstepup(?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_Dali_EnableDapcSequence, @"(?<=^|\W)dali_enabledapcsequence(?=[^$\w\S]|$|,|\))", false);
            Add(OEL_Type.Value, OEL_ID.Value_Dali_Step_Reset, @"(?<=^|\W)dali_reset(?=[^$\w\S]|$|,|\))", false);
        }

        private void AddVariableList()
        {
            // A template parameter is "$param_" plus one or two digits, so "$param_7" and
            // "$param_12" match but "$param_123" does not. The lookahead also admits operator
            // characters, so "$param_1=5" still matches. It rejects "[" after the name, so a plain
            // form can never match the front of an indexed form, and the order of the three forms
            // within each kind does not change the result.
            Add(OEL_Type.TemplateParameter, OEL_ID.Template_ParameterArray, @"(?<=^|\W)[$]param_[0-9]{1,2}[\[][\w_\d]{1,100}[\]](?=[^$\w\S]|$|[,\+/=><\*\-\)])", false);
            Add(OEL_Type.TemplateParameter, OEL_ID.Template_ParameterArrayPtr, @"(?<=^|\W)[$]param_[0-9]{1,2}[\[][\]](?=[^$\w\S]|$|[,\+/=><\*\-\)])", false);
            Add(OEL_Type.TemplateParameter, OEL_ID.Template_Parameter, @"(?<=^|\W)[$]param_[0-9]{1,2}(?=[^$\w\S]|$|[,\+/=><\*\-\)])", false);
            // Local, global, persistent and templ variables share one shape: "$", the prefix and 1
            // to 100 word characters. The name is optionally followed by "[index]" or by empty
            // "[]", and these pick the Array and ArrayPtr ids. For example, "$local_a[]" fails the
            // plain local entry at "[" and is reported as Variable_LocalArrayPtr.
            Add(OEL_Type.Variable, OEL_ID.Variable_LocalArray, @"(?<=^|\W)[$]local_[\w_\d]{1,100}[\[][\w_\d]{1,100}[\]](?=[^$\w\S]|$|[,\+/=><\*\-\)])", false);
            Add(OEL_Type.Variable, OEL_ID.Variable_Local, @"(?<=^|\W)[$]local_[\w_\d]{1,100}(?=[^$\w\S]|$|[,\+/=><\*\-\)])", false);
            Add(OEL_Type.Variable, OEL_ID.Variable_LocalArrayPtr, @"(?<=^|\W)[$]local_[\w_\d]{1,100}[\[][\]](?=[^$\w\S]|$|[,\+/=><\*\-\)])", false);
            Add(OEL_Type.Variable, OEL_ID.Variable_GlobalArray, @"(?<=^|\W)[$]global_[\w_\d]{1,100}[\[][\w_\d]{1,100}[\]](?=[^$\w\S]|$|[,\+/=><\*\-\)])", false);
            Add(OEL_Type.Variable, OEL_ID.Variable_GlobalArrayPtr, @"(?<=^|\W)[$]global_[\w_\d]{1,100}[\[][\]](?=[^$\w\S]|$|[,\+/=><\*\-\)])", false);
            Add(OEL_Type.Variable, OEL_ID.Variable_Global, @"(?<=^|\W)[$]global_[\w_\d]{1,100}(?=[^$\w\S]|$|[,\+/=><\*\-\)])", false);
            Add(OEL_Type.Variable, OEL_ID.Variable_PersistentArray, @"(?<=^|\W)[$]persistent_[\w_\d]{1,100}[\[][\w_\d]{1,100}[\]](?=[^$\w\S]|$|[,\+/=><\*\-\)])", false);
            Add(OEL_Type.Variable, OEL_ID.Variable_PersistentArrayPtr, @"(?<=^|\W)[$]persistent_[\w_\d]{1,100}[\[][\]](?=[^$\w\S]|$|[,\+/=><\*\-\)])", false);
            Add(OEL_Type.Variable, OEL_ID.Variable_Persistent, @"(?<=^|\W)[$]persistent_[\w_\d]{1,100}(?=[^$\w\S]|$|[,\+/=><\*\-\)])", false);
            Add(OEL_Type.TemplateVariable, OEL_ID.Template_VariableArray, @"(?<=^|\W)[$]templ_[\w_\d]{1,100}[\[][\w_\d]{1,100}[\]](?=[^$\w\S]|$|[,\+/=><\*\-\)])", false);
            Add(OEL_Type.TemplateVariable, OEL_ID.Template_Variable, @"(?<=^|\W)[$]templ_[\w_\d]{1,100}(?=[^$\w\S]|$|[,\+/=><\*\-\)])", false);
            Add(OEL_Type.TemplateVariable, OEL_ID.Template_VariableArrayPtr, @"(?<=^|\W)[$]templ_[\w_\d]{1,100}[\[][\]](?=[^$\w\S]|$|[,\+/=><\*\-\)])", false);
        }

        private void AddColor()
        {
            // Each category gets one colour. A second AddColor call without ClearList would throw
            // on the first duplicate key.
            m_Color.Add(OEL_Type.None, Color.Red);
            m_Color.Add(OEL_Type.Unknown, Color.Red);
            m_Color.Add(OEL_Type.Keyword, Color.Blue);
            m_Color.Add(OEL_Type.Variable, Color.Purple);
            m_Color.Add(OEL_Type.Comment, Color.Green);
            m_Color.Add(OEL_Type.Value, Color.Black);
            m_Color.Add(OEL_Type.String, Color.Gray);
            m_Color.Add(OEL_Type.Label, Color.DarkOliveGreen);
            m_Color.Add(OEL_Type.Operator, Color.Black);
            m_Color.Add(OEL_Type.TemplateParameter, Color.Purple);
            m_Color.Add(OEL_Type.TemplateVariable, Color.Purple);
            m_Color.Add(OEL_Type.Template, Color.Blue);
            m_Color.Add(OEL_Type.Compiler, Color.FromArgb(43,145,175));
        }

        private void AddTemplateList()
        {
            // Reads the queue without changing it, so each rebuild shifts the ids by the same
            // amounts instead of adding to earlier shifts.
            for (int i = 0; i < templateList.Count; ++i)
            {
                // Adding an int to an OEL_ID shifts the id, so entry i is stored under its queued
                // id plus i+1. For example, two templates both queued with id T get the keys T+1
                // and T+2, and those shifted ids are also what GetIDByIndex returns. A shifted key
                // that is already in syntaxList makes Dictionary.Add throw ArgumentException.
                Add(templateList[i].type, templateList[i].id + i + 1, templateList[i].regExpression, templateList[i].wholeWord);
            }
        }

        /// <summary>
        /// Only queues the entry, with no duplicate check; it becomes a pattern at the next
        /// CreateList and CompileKeywords.
        /// </summary>
        public void AddTemplate(OEL_Type parType, OEL_ID parID, string parRegExpression, bool parWholeWord)
        {
            SyntaxEntry elem = new SyntaxEntry();
            elem.type = parType;
            elem.id = parID;
            elem.regExpression = parRegExpression;
            elem.wholeWord = parWholeWord;

            templateList.Add(elem);
        }

        /// <summary>
        /// Each id can be added once per CreateList, because Dictionary.Add throws
        /// ArgumentException on an existing key. The entry's id always equals its key.
        /// </summary>
        private void Add(OEL_Type parType, OEL_ID parID, string parRegExpression, bool parWholeWord)
        {
            SyntaxEntry newElem = new SyntaxEntry();
            newElem.type = parType;
            newElem.id = parID;
            newElem.regExpression = parRegExpression;
            newElem.wholeWord = parWholeWord;

            syntaxList.Add(parID, newElem);
        }

        /// <summary>
        /// Maps a group number GRn from a match back to its id by walking syntaxList in the same
        /// order CompileKeywords used. Each call is a linear scan.
        /// </summary>
        public OEL_ID GetIDByIndex(int index)
        {
            // Returned when no position equals index, for example a negative index or one beyond
            // the last entry.
            OEL_ID ret = OEL_ID.None;
            int i = 0;

            foreach (KeyValuePair<OEL_ID, SyntaxEntry> entry in syntaxList) // lese alle Keywords aus der Liste!
            {
                // Compared before counting, so index 0 yields the first entry (Bracket_Close after
                // the constructor), 1 yields Bracket_Open and 2 yields Comma.
                if (i == index)
                {
                    ret = entry.Value.id;
                    break;
                }

                // Unknown is not counted. With Unknown last, an index equal to the number of
                // pattern entries lands on Unknown and returns it, and any larger index returns
                // None.
                if (entry.Value.id != OEL_ID.Unknown)
                {
                    i++;
                }
            }

            return ret;
        }

        public Color GetColor(OEL_Type t)
        {
            // Red is the fallback for a category without an entry, which is the case for every
            // category between ClearList and the next CreateList.
            Color col = Color.Red;
            if (m_Color.ContainsKey(t))
            {
                col = m_Color[t];
            }
            return col;
        }

        /// <summary>
        /// Builds the pattern as one group per entry, joined by "|". After the constructor it
        /// begins "(?&lt;GR0&gt;\))|(?&lt;GR1&gt;\()|(?&lt;GR2&gt;[,])|", and a whole-word entry
        /// becomes, for example, "(?&lt;GRk&gt;\barcpower\b)".
        /// </summary>
        public void CompileKeywords()
        {
            string expAssign;
            string temp;
            int groupId = 0;
            // Reset so a repeated call replaces the pattern instead of appending to the old one.
            m_strKeywords = "";

            foreach (KeyValuePair<OEL_ID, SyntaxEntry> entry in syntaxList)
            {
                // Unknown's empty pattern would form an alternative that matches the empty string
                // at every position, so it is left out.
                if (entry.Value.id != OEL_ID.Unknown)
                {
                    // Joined after the opening bracket, this gives the .NET named group syntax
                    // "(?<GRk>".
                    expAssign = "?<GR" + groupId + ">";
                    temp = "";

                    // The bar goes only between groups, so the pattern never starts with an empty
                    // alternative.
                    if (m_strKeywords.Length != 0)
                        temp += "|";

                    temp += "(";
                    temp += expAssign;

                    if (entry.Value.wholeWord == true)
                        temp += @"\b";

                    temp += entry.Value.regExpression;

                    if (entry.Value.wholeWord == true)
                        temp += @"\b";

                    temp += ")";

                    m_strKeywords += temp;
                }
                // Advances for every entry, skipped ones included, so GRk names the k-th entry in
                // enumeration order. This equals the index GetIDByIndex counts only while Unknown
                // is the last entry.
                groupId++;
            }
        }
    }

    /// <summary>
    /// Klasse für einen Eintrag der Syntaxliste.
    /// </summary>
    public class SyntaxEntry
    {
        /// <summary>
        /// Regulärer Ausdruck
        /// </summary>
        public string regExpression;
        /// <summary>
        /// Chooses the colour through GetColor; the default None maps to red.
        /// </summary>
        public OEL_Type type = OEL_Type.None;
        /// <summary>
        /// Inside syntaxList this equals the dictionary key, including the shifted ids of template
        /// entries.
        /// </summary>
        public OEL_ID id = OEL_ID.None;
        /// <summary>
        /// When true, CompileKeywords puts \b before and after regExpression.
        /// </summary>
        public bool  wholeWord = false;

        /// <summary>
        /// Konstruktor 
        /// </summary>
        public SyntaxEntry()
        {

        }
    }

}
