/*
 * Compiles OEL source lines, already split into tokens in a LineResult, into numbered 64-bit steps
 * grouped into event lists. The constructor builds a tree of the token sequences a line may
 * consist of. PreProcessTemplate and PreProcess1 walk each line's tokens down that tree with
 * backtracking, then pass the matched nodes to CheckState, Work, WorkTemplate and SetData. Those
 * methods keep track of event lists, labels, templates, variables and if/else nesting, and pack
 * argument values into each step's eventData. A small state machine in currentState (Fct_Outside,
 * Fct_Inside, Template_Inside) decides which commands may start a line; WriteEventLine advances it
 * and formats finished steps through OelEventInfoToString. PreProcess2 resolves label and
 * event-list names to indexes, and Reset clears all shared state before a new run.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace Oel
{
    /// <summary>
    /// class Interpreter
    /// </summary>
    public class Interpreter
    {
        #region init variables
        // all created eventlists
        public List<EventEntry> allEvents;
        // all created labels
        public List<LabelEntry> allLabels;
        // all Templates
        public List<TemplateEntry> allTemplates;
        // all created variables
        public Dictionary<string, VariableEntry> allVariables;
        // all created arrays
        public Dictionary<string, ArrayEntry> allArrays;

        /// <summary>
        /// The output mode of the step strings
        /// </summary>
        public OEL_Mode Mode
        {
            // The property and the public mode field share the same storage, so code may set
            // either one; OelEventInfoToString reads the field to choose its text format.
            get
            {
                return mode;
            }
            // Any combination of OEL_Mode flags is stored as given. OelEventInfoToString tests
            // StructItem before HexEventData, so StructItem decides the format when both flags are
            // set; with neither flag set, the decimal XML form is written.
            set
            {
                mode = value;
            }
        }

        public void DumpCmdList(CmdInterpreterNode nodeNext, string outTxt)
        {
        }

        // The temporary label ID
        public string temporaryLabelPrefix = "_Temporary_Label_";

        /// <summary>
        /// Counter behind the temporary labels made for if/else. Work increments it once for each
        /// If and once for each Else and builds names such as _Temporary_Label_3 from it. Reset
        /// sets it back to 0, and so does WriteEventLine for every written line while outside an
        /// event list, so numbering restarts in each list. FindLabelList matches labels only within
        /// one event list, so equal temporary names in different lists do not clash.
        /// </summary>
        public int temporaryLabelCnt = 0;
        // The Command List to interpret line infos!
        private CmdInterpreterNode cmdList = new CmdInterpreterNode();
        // The last Conditions, needed for ifElse/EndIf construction!
        private List<CmdInterpreterCondition> lastCond = new List<CmdInterpreterCondition>();
        #endregion

        // First and last id of the template commands
        private const int templateIdFirst = 5001;
        /// <summary>
        /// PreProcessTemplate treats a line whose first token id lies in
        /// templateIdFirst..templateIdLast as a template call, and id minus templateIdFirst indexes
        /// allTemplates. For example, id 5003 selects allTemplates[2]. The range leaves room for
        /// 999 templates.
        /// </summary>
        private const int templateIdLast = 5999;

        /// <summary>
        /// Apart from its name as a limit, this value is the base of persistent variable ids in
        /// getNextVarId. Volatile ids count up from 0 and persistent ids from 254, so the first
        /// persistent variable gets id 254 and the second gets 255.
        /// </summary>
        public int maxVolatileVariableCount = 254;
        // The maximum amount of variables: sizeSmallVariables
        public int maxPersitentVariableCount = 100;
        /// <summary>
        /// The maximum amount of eventLists: sizeEvents
        /// </summary>
        public int maxEventListCount = 200;
        /// <summary>
        /// The maximum amount of events: NumEvents
        /// </summary>
        public int maxStepCount = 3000;
        /// <summary>
        /// The maximum amount of bits for event data
        /// </summary>
        private int maxBitSize = 64;
        /// <summary>
        /// The current amount of variables
        /// </summary>
        public int currentVolatileVariableCount = 0;
        /// <summary>
        /// currentVolatileVariableCount and this counter are the next free offsets that
        /// getNextVarId hands out and then increments. Reset sets both back to zero, so variable
        /// ids restart with every run.
        /// </summary>
        public int currentPersitentVariableCount = 0;
        /// <summary>
        /// The current state of the state machine
        /// </summary>
        public OEL_State currentState = OEL_State.None;
        /// <summary>
        /// the current index of the eventlist
        /// </summary>
        public int currentEventList = -1;
        /// <summary>
        /// the current index of the templatelist
        /// </summary>
        public int currentTemplateList = -1;
        /// <summary>
        /// the current write index of the eventlist events
        /// </summary>
        public int eventWriteCnt = -1;
        /// <summary>
        /// The allowed state for the current event
        /// </summary>
        private OEL_State lrStateAllowed = OEL_State.None;
        /// <summary>
        /// The next state for the current event
        /// </summary>
        private OEL_State lrStateNext = OEL_State.None;
        /// <summary>
        /// The output mode of the step strings
        /// </summary>
        public OEL_Mode mode = OEL_Mode.None;

        /// <summary>
        /// Fills the command tree cmdList. Each block below lists, in order, the tokens of one
        /// accepted line form. Command tokens carry two OEL_State values that CheckState and
        /// WriteEventLine act on: the state the line must start in, and the state it moves to,
        /// where None means no move. So Fct_Inside, None marks a command that is valid only inside
        /// an event list. Number pairs after a token id are the first and last eventData bits that
        /// SetData fills from that token.
        /// </summary>
        public Interpreter()
        {
            // A single list is reused for every form and cleared before each block; Insert2CmdList
            // consumes it right away, so reusing it does not mix two forms.
            List<CmdInterpreterValue> lstVals = new List<CmdInterpreterValue>(); ;
            // Creates all not user relevant or general state settings
            allEvents = new List<EventEntry>();
            // Reset empties these collections instead of creating new ones. An Interpreter can
            // therefore be reused for another source after Reset without rebuilding the command
            // tree, and references to these lists stay valid.
            allLabels = new List<LabelEntry>();
            allVariables = new Dictionary<string, VariableEntry>();
            allArrays = new Dictionary<string, ArrayEntry>();
            allTemplates = new List<TemplateEntry>();
            // The constructor leaves the state at None. Reset sets Fct_Outside, which is the state
            // EventList lines require; CheckState gives no message for a state its switch does not
            // list, so Reset must run before the first line.
            currentState = OEL_State.None;

            //----------------------------------
            // Programs start here!
            //----------------------------------
            // StoreDTR
            lstVals.Clear();
            // StoreDTR, StoreDTR1 and StoreDTR2 share the same argument shape and the same event
            // id, SendCommandVariableLow. They differ only in the command id and in the last
            // constant on the command token. That token also carries a bit range, so SetData packs
            // a value for the command token itself as well as for its arguments.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_StoreDTR, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SendCommandVariableLow, 16, 23, 0xA3));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            // The field is four bits wide: SetData masks the value to 0xF before shifting it left
            // by 28. Group 5 therefore becomes 0x50000000 in eventData, and a written 17 would be
            // cut to 1 without any error.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31)); //Groupadress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            // For a Variable operand, SetData registers the name in allVariables on first use. It
            // then packs the variable's numeric id into bits 0..15, not the variable's value.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            // Argument order in the line and bit order in eventData are independent. This last
            // argument lands in bits 24..27, between the variable id (0..15) and the group address
            // (28..31).
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // StoreDTR1
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_StoreDTR1, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SendCommandVariableLow, 16, 23, 0xC3));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31)); //Groupadress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // StoreDTR2
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_StoreDTR2, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SendCommandVariableLow, 16, 23, 0xC5));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31)); //Groupadress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Trasition to PowerLevel
            lstVals.Clear();
            // Cmd_ArcPower is registered with three different argument shapes: this group-address
            // form, and two forms below that begin with an array element. PreProcess1 backtracks
            // when a token matches no child, so the kind and number of written arguments decide
            // which block matches and which event id the step gets.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ArcPower, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SendCommandVariableLow));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31)); //Groupadress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            // Here bits 16..23 hold a level. In the two ArcPower forms below the same bits hold a
            // fade value, so the meaning of a bit range is fixed per block, not per command name.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //Level
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // step interpolation between level
            lstVals.Clear();
            // A VariableArrayPtr operand names one element of an array. On first use SetData
            // registers every element of that array, then looks up the key arrayName[index] and
            // packs that element's id.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ScaleLevel, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ScaleLevel));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            // The array element id (0..15), the delay (16..23) and the step number (24..31)
            // together fill the whole low 32-bit half. That half becomes the step's data field.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31)); //stepnumber
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //delay into next slope
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            // Bit 32 is in the upper half of eventData, which OelEventInfoToString writes as the
            // parameter field. A one-bit field keeps only the lowest bit, so a written 3 is stored
            // as 1.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 32, 32)); //stepsize 1/4 or 1/8
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // step interpolation between level
            lstVals.Clear();
            // This is the same form as the block above plus a fifth argument. A line with four
            // arguments matches the first block and one with five matches this one; both produce
            // the ScaleLevel event id.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ScaleLevel, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ScaleLevel));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31)); //stepnumber
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //delay into next slope
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 32, 32)); //stepsize 1/4 or 1/8
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            // Bits 40..47 become bits 8..15 of the parameter half. A start index of 7 therefore
            // shows up as 0x0700 in the parameter, ORed with the step-size bit at parameter bit 0.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 40, 47)); //start index
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Toggel between directions by level variables
            lstVals.Clear();
            // An array element as the first argument selects this block rather than the
            // group-address form above, whose first argument is a plain Value. This block produces
            // ArcPowerByVariableList.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ArcPower, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ArcPowerByVariableList));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); // var ptr direction selector
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //fadetime + fadetime factor
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31)); // grp address + Fadetime enable bit
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Toggel between directions by level variables with selecction variable
            lstVals.Clear();
            // This form differs from the one above only in its second argument, a plain Variable.
            // Its id goes to bits 32..48, a 17-bit field; the mask width always follows last −
            // first + 1.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ArcPower, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ArcPowerByVariableListByVariable));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); // var ptr direction selector
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 32, 48)); // var direction selector
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31)); // grp address + Fadetime enable bit
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Query Control Gear
            lstVals.Clear();
            // Only the group address and a variable id are packed; the step id comes from
            // OEL_EventId.Query.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Query, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Query));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31)); //Groupadress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Waits for ports readyness
            lstVals.Clear();
            // The whole argument must fit into bits 0..3. A written 18 is masked to 2 without an
            // error, because SetData checks ranges only for its valueAction cases.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_WaitForPorts, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.WaitForPorts));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 3));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Waits until the variable is zero
            lstVals.Clear();
            // Both arguments are Value tokens. If a token's text matches a known variable, SetData
            // still packs that variable's id; otherwise it packs the literal number.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_WaitUntilZero, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.WaitUntilZero));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 15)); //Variable Wait for it!
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 31)); //Variable SendByte Storage
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Stores the address in a variable
            lstVals.Clear();
            // The second argument fills only bits 0..7. If it names a variable whose id is above
            // 255, the mask keeps only the low byte of that id.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_PrepareGroupSend, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.PrepareGroupSend));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31)); //Groupadress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 7)); //Variable SendByte Storage
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            //Send answer as 2Byte
            lstVals.Clear();
            // The fields are packed side by side: bit 0, bits 1..8, bits 9..16, then the channel
            // and group nibbles. SetData ORs each field into eventData, so these ranges must not
            // overlap, and they do not.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_SendSyrovio, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SendSyrovio));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31)); //Groupadress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 9, 16)); //Variable Response1
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 1, 8)); //Variable Response0
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            // A one-bit field at bit 0. Only the lowest bit survives the mask, so a written 2 is
            // stored as 0 and a written 3 as 1.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 0)); //AnswerReceived?
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27)); //Channel
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // StoreActualLevelAsScene
            lstVals.Clear();
            // StoreActualLevelAsScene is registered with three arguments here and with four below,
            // where a mask bit 16 comes between group and channel. The number of written arguments
            // picks the block.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_StoreActualLevelAsScene, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.StoreActualLevelAsScene));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31)); //Groupadress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27)); //Channel
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // StoreActualLevelAsScene
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_StoreActualLevelAsScene, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.StoreActualLevelAsScene));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31)); //Groupadress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            // Single bit 16. It sits between the array element id (0..15) and the channel
            // (24..27), leaving bits 17..23 zero.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 16)); //DTR Mask
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27)); //Channel
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // LightLevelOff
            lstVals.Clear();
            // In this form the group address takes eight bits (16..23), while the Send and Store
            // forms give it only four bits at 28..31. The same name comment therefore does not
            // mean the same encoding.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_LightOff, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.LightOff));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //Groupadress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // LightLevelOff and Activate PIR
            lstVals.Clear();
            // Same shape and bit layout as LightOff; only the command id and the event id
            // LightOffAndPirActivate differ.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_LightOffAndPirActivate, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.LightOffAndPirActivate));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //Groupadress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Recallscene first button
            lstVals.Clear();
            // The scene takes four bits (16..19) and the group address eight bits (24..31). Bits
            // 20..23 stay zero.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RecallScene, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RecallScene));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 19)); //Scene
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31)); //Groupadress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Recall Scene by Variable
            lstVals.Clear();
            // Replacing the scene number with a Variable selects RecallSceneVariable. The
            // variable's id is placed in the parameter half (bits 32..48), not in the 4-bit scene
            // field.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RecallSceneVariable, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RecallSceneVariable));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 32, 48)); //VariableName
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31)); //Groupadress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            //Send Variable as Answer
            lstVals.Clear();
            // This uses the same command id as the 2-byte answer above. An array element in second
            // place, and only three arguments, select the SendSyrovioVariable event instead.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_SendSyrovio, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SendSyrovioVariable));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31)); //Groupadress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27)); //Channel
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Send 2Byte Command, Directvalues
            lstVals.Clear();
            // With four plain values the step is SendCommand. For example, arguments 1, 0x12,
            // 0x34, 2 put 0x34 in bits 0..7, 0x12 in 8..15, channel 2 in 24..27 and group 1 in
            // 28..31, giving data 0x12001234.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Send2Byte, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SendCommand));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 8, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 7));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Send 2Byte Command, Highbyte Variable
            lstVals.Clear();
            // A Variable where the direct form has its second Value selects
            // SendCommandVariableHigh. The variable id fills bits 0..15, so the remaining byte
            // value moves up to bits 16..23.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Send2Byte, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SendCommandVariableHigh));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31)); //Groupadress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //Lowbyte-Value
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27)); //Channel
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Send 2Byte Command, Highbyte Variable
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Send2Byte, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SendCommandVariableHigh));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31)); //Groupadress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //Lowbyte-Value
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27)); //Channel
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Send 2Byte Command, Lowbyte Variable
            lstVals.Clear();
            // Here the variable is the third argument and the command byte the second. The bit
            // layout is the same as in the high-byte form (byte in 16..23, variable id in 0..15);
            // only the event id tells the two steps apart.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Send2Byte, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SendCommandVariableLow));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31)); //Groupadress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //Commandbyte
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27)); //Channel
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Send 2Byte Command, Combined Variable
            lstVals.Clear();
            // A single array element stands for both bytes. Only its id is packed, into bits
            // 0..15, together with the channel and group nibbles.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Send2Byte, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SendCommandVariable));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31)); //Groupadress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27)); //Channel
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Send 2Byte Command, by variable list
            lstVals.Clear();
            // This form has no group address: an array element followed by two values, placed at
            // 16..23 and 24..27.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Send2Byte, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SendCommandByVariableList));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // SendCoupler, Directvalues
            lstVals.Clear();
            // The SendCoupler blocks mirror the four Send2Byte shapes one for one, with the same
            // bit layouts. Only the event ids differ (SendCoupler, ...VariableHigh,
            // ...VariableLow, ...Variable).
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_SendCoupler, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SendCoupler));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 8, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 7));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // SendCoupler, Highbyte Variable
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_SendCoupler, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SendCouplerVariableHigh));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // SendCoupler, Lowbyte Variable
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_SendCoupler, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SendCouplerVariableLow));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // SendCoupler, Combined Variable
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_SendCoupler, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SendCouplerVariable));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Send 3Byte Command, Directvalues
            lstVals.Clear();
            // The three data bytes fill bits 0..23, with the first written byte highest. Values
            // 0xAA, 0xBB, 0xCC give 0x00AABBCC below the channel and group nibbles.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Send3Byte, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SendThreeByte));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 8, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 7));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Send 3Byte Command, Combined Variable
            lstVals.Clear();
            // One array element replaces all three data bytes; its id goes into bits 0..15.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Send3Byte, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SendThreeByteVariable));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 28, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 27));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Copies a Variable
            lstVals.Clear();
            // Two Variable operands: the target id goes in bits 16..31 and the source id in 0..15.
            // Both names are registered on first use, so an unknown name here creates a new
            // variable instead of raising an error.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_SetVariableAddress, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.VariableSet));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Copies one System Variable to another System Variable
            lstVals.Clear();
            // The first operand is a plain variable (16..31), the second an array element (0..15).
            // A byte value goes into bits 32..39 of the parameter half.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_CopySensorReply, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.VariableCopySensorReply));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 32, 39));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Read Powerlevel of Channel to Variable
            lstVals.Clear();
            // The channel has only two bits (8..9), so channels 0..3 are encoded directly and 4
            // wraps to 0. The ballast fills bits 0..7 and the storage variable's id fills 16..31.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ReadPowerOffLevel, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.VariableByPowerOffLevel));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31)); //Storage
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 8, 9)); //Channel
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 7)); //Ballast
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
          
            // Set Variable = Variable AND Value
            lstVals.Clear();
            // The same command name takes either a constant or a variable as its second operand.
            // The kind of token after the comma selects VariableClearBitsCon or
            // VariableClearBitsVariable.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_BitsClear, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.VariableClearBitsCon));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Set Variable1 = Variable1 AND Variable2
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_BitsClear, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.VariableClearBitsVariable));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Set Variable = Variable OR Value
            lstVals.Clear();
            // Mirrors the two BitsClear blocks: a constant selects VariableSetBitsCon and a
            // variable selects VariableSetBitsVariable, with the same 16..31 / 0..15 split.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_BitsSet, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.VariableSetBitsCon));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Set Variable1 = Variable1 OR Variable2
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_BitsSet, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.VariableSetBitsVariable));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Generates a Random-Value
            lstVals.Clear();
            // Unlike most reads, the storage variable's id goes in the low half (0..15) here and
            // the modulus in 16..31.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Random, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Random));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15)); //Storage
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 31)); //Rndmod
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Read Powerlevel of Channel to Variable defined by other Variable
            lstVals.Clear();
            // Giving the ballast as a Variable moves the channel up to bits 32..35, because the
            // ballast variable's id now needs 0..15.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ReadPowerOffLevel, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.VariableByPowerOffLevelByVariable));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31)); //Storage
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 32, 35)); //Channel
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15)); //Ballast
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Read Ballast-Paramter
            lstVals.Clear();
            // Device (14..15), memory bank (8..13, six bits, so at most 63) and position (0..7)
            // together form bits 0..15. The storage id sits above them.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ReadBallastParameter, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.VariableByBallastParameter));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31)); //Storage
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 14, 15)); //Device
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 8, 13)); //Memory Bank
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 7)); //Position
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Read Ballast-Paramter
            lstVals.Clear();
            // The _BL variant replaces device and bank with an array element. Position and bank
            // selector move into the parameter half (32..39 and 40..41).
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ReadBallastParameter, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.VariableByBallastParameter_BL));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31)); //Storage
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); // Vary ptr LocalPersistant
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 32, 39)); //Position
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 40, 41)); //bankorg
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Reads the triggering event
            lstVals.Clear();
            // Only the storage variable is packed (bits 16..31); the low half stays zero.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ReadSignalEvent, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.VariableBySignalEvent));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Sets the ID of current Eventlist
            lstVals.Clear();
            // SetData packs the storage id and the ValueEventListName token. PreProcess2 later
            // looks up that token's text as an event-list name and adds the list's index to
            // eventData.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_SetEventListId, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SetEventListId));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            // This token's text is used as an event-list name only in PreProcess2. Here in the
            // tree it is matched like any other token of its id.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.ValueEventListName, 0, 15)); //Value/,Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Reads the triggering value
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ReadSignalValue, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.VariableBySignalValue));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Reads the triggering source
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ReadSignalSource, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.VariableBySignalSource));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Wait
            lstVals.Clear();
            // The 0.100 factor scales the written number before packing. A written 1234 becomes
            // Math.Round(123.4) = 123 in bits 0..31. Factors of 0 and 1 are treated by SetData as
            // no scaling.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Delay, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Delay));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 31, 0.100)); //Timevalue
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Wait trimmed
            lstVals.Clear();
            // A second operand turns the delay into DelayTrim. The variable's id goes into 32..47,
            // in the parameter half, while the scaled time fills the data half.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Delay, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.DelayTrim));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 31, 0.100)); //Timevalue
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 32, 47));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Wait Variable
            lstVals.Clear();
            // Only the variable's id is packed, not a time value, so no factor is given.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_DelayVariable, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.DelayVariable));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15)); //Timevalue
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Load Highbyte Level Address into Variable
            lstVals.Clear();
            // With a Variable argument the step is HighByteLevelAddress, so the conversion is left
            // to the step itself. With a constant argument, the next block computes the result
            // here instead.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Assign));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_HighByteLevelAddress, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.HighByteLevelAddress));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Load Highbyte Level Address into Variable
            lstVals.Clear();
            // The command token carries no event id here; the step comes from the Value token,
            // which is VariableSet with valueAction HighByteLevelAddress. SetData shifts the
            // constant left by one, so x = HighByteLevelAddress(5) stores 10. A value above 63 is
            // reported as an error.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Assign));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_HighByteLevelAddress));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_EventId.VariableSet, 0, 15, OEL_ValueAction.HighByteLevelAddress));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Load Highbyte Command Address into Variable
            lstVals.Clear();
            // Same pair of forms as above. The variable form emits HighByteCommandAddress; the
            // constant form computes (n << 1) | 1, so 5 becomes 11.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Assign));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_HighByteCommandAddress, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.HighByteCommandAddress));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Load Highbyte Command Address into Variable
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Assign));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_HighByteCommandAddress));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_EventId.VariableSet, 0, 15, OEL_ValueAction.HighByteCommandAddress));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Loads the Highbyte Leveladress of a Group into a Variable
            lstVals.Clear();
            // Group forms accept 0..15. For a constant, SetData computes (n << 1) | 0x80, so group
            // 3 becomes 0x86 (134).
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Assign));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_HighByteLevelGroup, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.HighByteLevelGroup));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Loads the Highbyte Leveladress of a Group into a Variable
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Assign));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_HighByteLevelGroup));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_EventId.VariableSet, 0, 15, OEL_ValueAction.HighByteLevelGroup));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Loads the Highbyte Commandaddress of a Group into a Variable
            lstVals.Clear();
            // For a constant, the command-group form computes (n << 1) | 0x81, so group 3 becomes
            // 0x87 (135). Values outside 0..15 are reported but still encoded.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Assign));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_HighByteCommandGroup, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.HighByteCommandGroup));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Loads the Highbyte Commandaddress of a Group into a Variable
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Assign));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_HighByteCommandGroup));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_EventId.VariableSet, 0, 15, OEL_ValueAction.HighByteCommandGroup));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Led off
            lstVals.Clear();
            // The LED number fills bits 0..7. Off, On and Toggle share this shape and differ only
            // in their event ids.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_LedOff, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.LedOff));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 7)); //ledNr
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Led on
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_LedOn, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.LedOn));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 7)); //ledNr
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Led Toggle
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_LedToggle, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.LedToggle));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 7)); //ledNr
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Led Set Via Variable
            lstVals.Clear();
            // Taking a Variable instead of a number selects LedSet; the variable's id fills bits
            // 0..15.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_LedSet, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.LedSet));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15)); //ledNr
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Relay On
            lstVals.Clear();
            // Each relay action is registered twice. A number argument selects the RelayNumber...
            // event and a Variable selects RelayVariable..., so the token kind decides whether the
            // relay is fixed at compile time.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RelayOn, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RelayNumberOn));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 7));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Relay Off
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RelayOff, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RelayNumberOff));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 7));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Relay On With Variable
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RelayOn, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RelayVariableOn));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Relay Off With Variable
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RelayOff, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RelayVariableOff));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Relay Toggle
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RelayToggle, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RelayNumberToggle));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 7));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Relay Toggle with Variable
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RelayToggle, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RelayVariableToggle));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Relay Copy State
            lstVals.Clear();
            // The relay (number or variable) is in the low bits and the storage variable's id in
            // 16..31. The kind of the first argument selects RelayNumberCopyState or
            // RelayVariableCopyState.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RelayCopyState, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RelayNumberCopyState));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 7));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Relay Copy State with Variable
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RelayCopyState, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RelayVariableCopyState));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
           
            // Energiesaver-InitRelay On
            lstVals.Clear();
            // The relay number takes bits 0..7 and a one-bit flag takes bit 8.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_EnableRelayEnergieSaver, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.EnableRelayEnergieSaver));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 7));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 8, 8));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Waits for confirmation of the given relay
            lstVals.Clear();
            // This command and the next few take only an array element. The step carries just that
            // element's id in bits 0..15.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_WaitUntilRelaisOn, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.WaitUntilRelaisOn));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Waits until output variable is one/zero
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_WaitForClock, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.WaitForClock));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // test option
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Test, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Test));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Repairs the Devicedata
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RepairDeviceConfiguration, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RepairDeviceConfiguration));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Regulation - CalculateSetPoint
            lstVals.Clear();
            // Two array elements fill both 16-bit halves of the data field. The second block adds
            // an 8-bit factor in 32..39; the argument count picks the block, and both produce
            // RegulationCalculateSetPoint.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RegulationCalculateSetPoint, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RegulationCalculateSetPoint));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Regulation - CalculateSetPoint
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RegulationCalculateSetPoint, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RegulationCalculateSetPoint));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 32, 39)); // Value factor
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Regulation - ClearSetPoint
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RegulationClearSetPoint, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RegulationClearSetPoint));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Regulation - Test
            lstVals.Clear();
            // Two array elements and a plain variable; the variable's id lands in the parameter
            // half at 32..47.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RegulationTest, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RegulationTest));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 16, 31)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 32, 47));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Regulation - Off
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RegulationOff, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RegulationOff));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Regulation - On
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RegulationOn, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RegulationOn));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Regulation - On and align light
            lstVals.Clear();
            // The two RegulationAndLightOn blocks differ only in the optional align bit 32, and
            // both produce the same event id.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RegulationAndLightOn, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RegulationAndLightOn));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //fadetime + fadetime factor
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31)); // grp address + Fadetime enable bit
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RegulationAndLightOn, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RegulationAndLightOn));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //fadetime + fadetime factor
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31)); // grp address + Fadetime enable bit
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 32, 32)); //Align set
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Regulation - Updates the set point
            lstVals.Clear();
            // The regulation, ballast-list and PIR commands below take only one array element,
            // whose id fills bits 0..15.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RegulationUpdateSetPoint, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RegulationUpdateSetPoint));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Restores the supply voltage structur
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RestoreBallastList, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RestoreBallastList));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Disables the functional block
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_DisableBallastList, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.DisableBallastList));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Start the given functional block event
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_StartBallastListEventListe, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.StartBallastListEventListe));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // PIR Activate
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_PirActivate, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.PirActivate));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // PIR Force Light On
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_PirForceLightOn, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.PirForceLightOn));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // PIR Force Light On
            lstVals.Clear();
            // An optional one-bit flag at bit 16. Omitting it leaves the bit at zero, since the
            // first block has no range there.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_PirForceLightOn, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.PirForceLightOn));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 16)); //Force Light On active/inactive
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            //force PIR Recall Scene
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_PirForceRecallScene, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.PirForceRecallScene));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // PIR Light Off
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_PirLightOff, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.PirLightOff));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // PIR Light On
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_PirLightOn, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.PirLightOn));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // PIR Light On
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_PirLightOn, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.PirLightOn));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 16)); //PIR Light On available
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // PIR off
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_PirOff, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.PirOff));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // PIR on
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_PirOn, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.PirOn));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // PIR Recall Scene
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_PirRecallScene, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.PirRecallScene));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // PIR Start
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_PirStart, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.PirStart));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Wait for PIR Activation
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_PirWaitForActivation, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.PirWaitForActivation));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // PIR2 Light On
            lstVals.Clear();
            // Fade value in 24..31, level in 16..23, and two flag bits at 32 and 33 in the
            // parameter half.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Pir2LightOn, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Pir2LightOn));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31)); //fadeTime fadeTimeFactor time
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //level or pwmValue0
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 32, 32)); //use transition
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 33, 33)); //ceck alignment
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // PIR2 Light On
            lstVals.Clear();
            // Giving the fade as a Variable moves it to 32..47 and shifts the two flags down to
            // bits 24 and 25. The bit layout of this form therefore differs from the constant form
            // above.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Pir2LightOn, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Pir2LightOnVariable));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 32, 47)); //fadeTime using variable fadeTimeFactor time
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //level or pwmValue0
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 24)); //use transition
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 25, 25)); //ceck alignment
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // PIR2 Recall Scene
            lstVals.Clear();
            // Only the alignment flag is present, at bit 33; bit 32 stays zero in this form.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Pir2RecallScene, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Pir2RecallScene));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31)); //fadeTime fadeTimeFactor time
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //scene
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 33, 33)); //ceck alignment
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // PIR2 Light On Step
            lstVals.Clear();
            // The constant fade form selects Pir2LightOnStep. The next block puts a variable's id
            // in 32..47 and selects Pir2LightOnStepVariable.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Pir2LightOnStep, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Pir2LightOnStep));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31)); //fadeTime fadeTimeFactor time
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //scene
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // PIR2 Light On Step
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Pir2LightOnStep, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Pir2LightOnStepVariable));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 32, 47)); //fadeTime fadeTimeFactor time
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //scene
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // PIR2 Recall Scene Step
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Pir2RecallSceneStep, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Pir2RecallSceneStep));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31)); //fadeTime fadeTimeFactor time
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //scene
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // PIR2 Scale Level Step
            lstVals.Clear();
            // Both Pir2ScaleLevelStep blocks produce the same event id. The one with a start index
            // also fills bits 40..47.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Pir2ScaleLevelStep, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Pir2ScaleLevelStep));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31)); //stepnumber
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //delay into next slope
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 32, 32)); //stepsize 1/4 or 1/8
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 40, 47)); //startindex
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // PIR2 Scale Level Step
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Pir2ScaleLevelStep, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Pir2ScaleLevelStep));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31)); //stepnumber
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //delay into next slope
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 32, 32)); //stepsize 1/4 or 1/8
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // PIR2 Light Off
            lstVals.Clear();
            // The fade value fills 16..23. RecallLastLevel below uses the same layout with its own
            // event id.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Pir2LightOff, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Pir2LightOff));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //fadeTime fadeTimeFactor time
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Recall last light level
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RecallLastLevel, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RecallLastLevel));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23)); //fadeTime fadeTimeFactor time
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Update last light level
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_UpdateLastLevel, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.UpdateLastLevel));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Balance a black- or whitelist balllast
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_BallanceBallastList, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.BallanceBallastList));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31)); //Sequence Nr = 0 aligns whole balast list
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Balance a black- or whitelist balllast with feedback (fastBallancing, (re-)start position and known ballasts used)
            lstVals.Clear();
            // Same event id as the previous block. The optional timeout (32..47) and mode bit 16
            // are zero when the shorter form is used.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_BallanceBallastList, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.BallanceBallastList));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31)); //Sequence Nr = 0 aligns whole balast list
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 32, 47)); //end of intial timeout
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 16)); //enable special mode [Bit16] 0 = normal, 1 = ignore, fast balancing
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            //Waits until the sending is finished
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_WaitUntilBallanceListSend, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.WaitUntilBallanceListSend));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Press a button triggered by the functional block
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ButtonBallance, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ButtonBallance));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31)); //Sequence Nr
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Driver Mix
            lstVals.Clear();
            // The 16-bit value goes into 32..47 and becomes the whole parameter field. Bytes at
            // 16..23 and 24..31 complete the data half.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Mirek, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Mirek));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 32, 47));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            lstVals.Clear();
            // A Variable in place of the 16-bit constant selects MirekVariable; the variable's id
            // is packed into the same 32..47 range.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Mirek, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.MirekVariable));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 32, 47));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            lstVals.Clear();
            // Written order is 24..31, then 32..47, then 16..23. As elsewhere, the bit ranges, not
            // the positions in the line, fix the layout.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_MirekLevelMix, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.MirekLevelMix));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 32, 47));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 23));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Query Ballast-/BallastFeedback-Data
            lstVals.Clear();
            // The storage variable goes in 16..31 and a block start byte in the parameter half.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_QueryBallastList, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.QueryBallastList));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 32, 39)); //Blockstart
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Trace
            lstVals.Clear();
            // A constant selects TraceNumber; adding a Variable selects TraceVariable and puts the
            // variable's id in 16..31.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Trace, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.TraceNumber));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 15)); //Details
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            //Trace with variable
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Trace, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.TraceVariable));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 15)); //Details
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31)); //VarName
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Sends an UDP Message over network
            lstVals.Clear();
            // Like Trace, the UDP message has a constant-only form and a form whose second
            // argument is an array element.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_UdpMessage, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.UdpMessage));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 15)); //Details
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Sends an UDP Message over network including Variable
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_UdpMessage, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.UdpMessageVariable));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 15)); //Details Index 1
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 16, 31)); //VarName
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Sends an UDP Cmd_SendUdpSignal
            lstVals.Clear();
            // Two bytes and a 16-bit field fill the data half. The Variable variant below puts a
            // variable's id into the 16-bit field instead.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_UdpSendSignal, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.UdpSendSignal));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 7)); //Details sourceValue
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 8, 15)); //Details sourceAddress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 31)); //Details
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Sends an UDP Cmd_SendUdpSignal
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_UdpSendSignal, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.UdpSendSignalVariable));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 7)); //Details sourceValue
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 8, 15)); //Details sourceAddress
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31)); //Details
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Programs For Testing!
            //------------------------------
            // Send Broadcast Button
            lstVals.Clear();
            // Test commands that take only an array element, plus optional small fields in the
            // bits above it.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ButtonBroadcast, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ButtonBroadcast));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //VarName
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Press Button Normal
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Button, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Button));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //VarName
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Press Button Normal li/sl
            lstVals.Clear();
            // Same event id as the one-argument Button block. The extra argument only sets bit 16.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Button, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Button));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //VarName
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 16)); //iType
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Press Button
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Button, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Button));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //VarName
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 16)); //iType - momentary press
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            // The Button fields are interleaved: type at bit 16, iB at 17..18, iA at 20..23 and iC
            // at 24..25, with bit 19 left zero. The written order iA, iB, iC does not follow the
            // bit order.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 20, 23)); //iA
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 17, 18)); //iB
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 24, 25)); //iC
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Release Button Normal
            lstVals.Clear();
            // Each Up/Down/ByReference command has a one-argument and a two-argument form. Both
            // forms produce the same event id, and the second only adds the type bit 16.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ButtonUp, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ButtonUp));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //VarName
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Release Button
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ButtonUp, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ButtonUp));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //VarName
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 16)); //iType - momentary press
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Trigger Button Up
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ButtonUpByReference, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ButtonUpByReference));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //VarName
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Trigger Button Up Including Variables
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ButtonUpByReference, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ButtonUpByReference));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //VarName
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 16)); //iType - momentary press
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Trigger Button Down
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ButtonDown, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ButtonDown));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //VarName
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Trigger Button Down Including Variables
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ButtonDown, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ButtonDown));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //VarName
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 16)); //iType - momentary press
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Trigger Button Down
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ButtonDownByReference, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ButtonDownByReference));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //VarName
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Trigger Button Down Including Variables
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ButtonDownByReference, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ButtonDownByReference));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //VarName
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 16)); //iType - momentary press
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Trigger Button
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ButtonByReference, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ButtonByReference));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //VarName
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Trigger Button Including Variables
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ButtonByReference, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ButtonByReference));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //VarName
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 16)); //iType - momentary press
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Press Button Scene
            lstVals.Clear();
            // Scene buttons reuse the Button bit layout without the iC field.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ButtonScene, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ButtonScene));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //Variablename Scene
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 16)); //iType - momentary press
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 20, 23)); //iA
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 17, 18)); //iB
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Press Button Variable
            lstVals.Clear();
            // The first argument is a plain variable (0..15) and the second an array element
            // (16..31). A two-bit value is placed in bits 32..33.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ButtonVariable, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ButtonVariable));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 16, 31)); //Variablename Value
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 32, 33)); //iC
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Press Button with extended Value and Scene
            lstVals.Clear();
            // Like the full Button form, but the last argument is a variable whose id lands in
            // 32..47.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ButtonWithStateVariable, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ButtonWithStateVariable));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //VarName
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 16)); //iType - momentary press
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 20, 23)); //iA
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 17, 18)); //iB
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 32, 47)); //Sensorvalue
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Send Encoder Steps
            lstVals.Clear();
            // The step count takes two bits (17..18), so values above 3 wrap.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Encoder, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Encoder));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 16)); //iType - momentary press
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 17, 18)); //iSteps
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Send Encoder Scene
            lstVals.Clear();
            // The scene takes three bits (17..19); scene 9 would be stored as 1.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_EncoderScene, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.EncoderScene));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 16)); //iType - momentary press
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 17, 19)); //Scene
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Align for a given value according the current driver type
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_RegulationByReferenceBallast, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.RegulationByReferenceBallast));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //Variablename ur_objvarblk
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Load vendor and device type and determ application controller ballast
            lstVals.Clear();
            // The storage variable is in the low half and the source array element in the high
            // half, the opposite of most read commands.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ExtractSubAddress, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ExtractSubAddress));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 0, 15)); //Variablename Storage
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 16, 31)); //Variablename sourceAldressDataBlock ur_objvarblk
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Translates a button value into a variable
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ButtonValueTranslation, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ButtonValueTranslation));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //Sourceblockname ur_objvarblk
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31)); // Variablename storage ur_targValue
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            //Check light on/off by variable
            lstVals.Clear();
            // The storage variable takes 16..31 and the array element 0..15.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_CheckLightOnOff, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.CheckLightOnOff));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //Variablename
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            //Check toggle-state (On<->Off)
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_CheckToggleState, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.CheckToggleState));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //Statebits grpaddr + state
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31)); //Storage
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            //Check fade-rate state
            lstVals.Clear();
            // Fade rate and fade time each take four bits at 16..19 after the array element.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_CheckFadeRate, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.CheckFadeRate));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //Statebits grpaddr + state
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 19)); //fadeRate +1 - do not changes if value 0
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            //Check fadetime state
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_CheckFadeTime, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.CheckFadeTime));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.VariableArrayPtr, 0, 15)); //Statebits grpaddr + state
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 19)); //fadeTime + fadeTimeFactor - do not changes if value 0
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Set given Objectoptions
            lstVals.Clear();
            // Property name and value are both numbers here. A value token whose text matches a
            // known variable would still be packed as that variable's id.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_SetProperty, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SetPropertyValue));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 15)); //Propertyname
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 16, 31)); //Value
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Set property object option by variable
            lstVals.Clear();
            // A Variable value selects SetPropertyVariable. GetProperty below uses the same shape
            // but stores into the variable.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_SetProperty, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SetPropertyVariable));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 15)); //Propertyname
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31)); //Value
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Get Object-Option value
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_GetProperty, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.GetProperty));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 15)); //Propertyname
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31)); //Value
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            //Set handles eventlist trigger variable
            lstVals.Clear();
            // An event-list number (0..15) and a variable's id (16..31). The number is packed as
            // written and not checked against allEvents.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_SetHandleEventList, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SetHandleEventList));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 15)); //Eventlistnumber
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31)); //Variable ModusID
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            //Copy handles eventlist trigger variable
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_CopyHandleEventList, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.CopyHandleEventList));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 15)); //Eventlistnumber
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31)); //Variable ModusID
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_SetStateVariableAddress, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SetStateVariableAddress));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 15)); //Eventlistnumber
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Comma));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, 16, 31)); //Variable ModusID
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // List
            //-------------
            // Eventlist
            lstVals.Clear();
            // This form has no brackets: the command is followed directly by the list name. It is
            // allowed only outside a list and moves into Fct_Inside. Work registers the name and
            // WriteEventLine writes the opening <EL N=...> text.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_EventList, OEL_State.Fct_Outside, OEL_State.Fct_Inside));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.EventList_Name));
            Insert2CmdList(lstVals);
            // EndList
            lstVals.Clear();
            // This is the only form that leaves Fct_Inside. Work rejects it while if/else blocks
            // are still open, and WriteEventLine writes the closing </EL> text.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_EndList, OEL_State.Fct_Inside, OEL_State.Fct_Outside));
            Insert2CmdList(lstVals);

            // Set Low priority
            lstVals.Clear();
            // Empty brackets mean no argument ranges, so the step consists of the event id alone.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_SetPriorityLow, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SetPriorityLow));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Set High priority
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_SetPriorityHigh, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.SetPriorityHigh));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Start EventList
            lstVals.Clear();
            // The list name is not known to be valid yet. Work copies it into the event's value,
            // and PreProcess2 replaces eventData with the named list's index.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Start, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.StartEventList));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.EventList_Start));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Restart EventList
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ReStart, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ReStartEventList));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.EventList_ReStart));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Restart EventList by number
            lstVals.Clear();
            // The list number is packed as written into bits 0..31. PreProcess2 only checks that
            // it is below allEvents.Count.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_ReStartNr, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.ReStartEventListNr));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            //Break
            lstVals.Clear();
            // Break and GoOn take a 16-bit number in bits 0..15.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Break, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Break));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            //GoOn
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_GoOn, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.GoOn));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            //Jump
            lstVals.Clear();
            // Work copies the label name into the event's value. PreProcess2 finds the label in
            // the same event list and stores its step index as eventData.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Jump, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Jump));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Jump_Label));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Exit
            lstVals.Clear();
            // Exit takes empty brackets; PreProcess2 leaves it unchanged.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Exit, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.Exit));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Label
            lstVals.Clear();
            // The bare label token becomes a NoOperation step, and Work registers its text through
            // AddLabel.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Label, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.NoOperation));
            Insert2CmdList(lstVals);

            // Stop Eventlist (maybe with following list)
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Stop, OEL_State.Fct_Inside, OEL_State.None, OEL_EventId.StopEventList));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.EventList_Stop));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Else
            lstVals.Clear();
            // Else and EndIf carry no event id. Work rewrites their events into jumps and label
            // markers using the condition stack lastCond.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Else, OEL_State.Fct_Inside, OEL_State.None));
            Insert2CmdList(lstVals);
            // End Condition
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_EndIf, OEL_State.Fct_Inside, OEL_State.None));
            Insert2CmdList(lstVals);
            //--------
            // Template
            lstVals.Clear();
            // Opens a template from outside any list; WorkTemplate stores the following lines
            // until EndTemplate.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_Template, OEL_State.Fct_Outside, OEL_State.Template_Inside));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Template_Name));
            Insert2CmdList(lstVals);
            // End template
            lstVals.Clear();
            // Closes the template and returns to Fct_Outside.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_EndTemplate, OEL_State.Template_Inside, OEL_State.Fct_Outside));
            Insert2CmdList(lstVals);
            //--------
            // Variable = Value, Condition
            lstVals.Clear();
            // For every comparison, the only event id sits on the final operand, so the operand
            // kinds choose the event. The left operand's id goes to 16..31 and the right one to
            // 0..15. Work also adds a jump to a temporary label after each if line.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Equal));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_EventId.VariableEqualVariable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Equal));
            // x == 5 selects VariableEqualCon with 5 in bits 0..15 and x's id in 16..31.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_EventId.VariableEqualCon, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            // The constant-first order 5 == x produces the same event and layout as x == 5,
            // because the constant again lands in 0..15 and the variable in 16..31.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_State.Fct_Inside, OEL_State.None, 0,15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Equal));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_EventId.VariableEqualCon, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            // Variable = Value, Condition Logic Operators
            lstVals.Clear();
            // The And forms follow the same pattern as equality: variable/variable,
            // variable/constant, and constant/variable mapped onto the same VariableAndCon layout.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_And));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_EventId.VariableAndVariable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_And));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_EventId.VariableAndCon, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_State.Fct_Inside, OEL_State.None, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_And));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_EventId.VariableAndCon, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            // Variable = Value, Condition
            lstVals.Clear();
            // The Unequal forms follow the equality pattern as well, including the constant-first
            // form mapped to VariableUnequalCon.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Unequal));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_EventId.VariableUnequalVariable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Unequal));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_EventId.VariableUnequalCon, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_State.Fct_Inside, OEL_State.None, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Unequal));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_EventId.VariableUnequalCon, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            // For Greater, the operand order matters. Variable > variable and variable > constant
            // keep the left operand in 16..31.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Greater));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_EventId.VariableGreaterVariable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Greater));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_EventId.VariableGreaterCon, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            // A constant on the left selects a distinct event, ConGreaterVariable. The constant
            // stays in 16..31 and the variable's id in 0..15, so 5 > x is not rewritten as x < 5.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Greater));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_EventId.ConGreaterVariable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            // Less mirrors Greater, including its own ConLessVariable for a constant on the left.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Less));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_EventId.VariableLessVariable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Less));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_EventId.VariableLessCon, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Less));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_EventId.ConLessVariable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            // LessEqual has the same three forms, with ConLessEqualVariable for a constant on the
            // left.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_LessEqual));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_EventId.VariableLessEqualVariable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_LessEqual));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_EventId.VariableLessEqualCon, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_LessEqual));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_EventId.ConLessEqualVariable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            // GreaterEqual completes the set, with ConGreaterEqualVariable for the constant-first
            // form.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16,31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_GreaterEqual));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_EventId.VariableGreaterEqualVariable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_GreaterEqual));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_EventId.VariableGreaterEqualCon, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_State.Fct_Inside, OEL_State.None, 16,31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_GreaterEqual));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_EventId.ConGreaterEqualVariable, 0, 15));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            // Conditions without operands: the token inside the brackets carries the event id
            // directly.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_NotStartBySignal, OEL_EventId.NotStartBySignal));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_If, OEL_State.Fct_Inside, OEL_State.None));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Open));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Cmd_StartBySignal, OEL_EventId.StartBySignal));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Bracket_Close));
            Insert2CmdList(lstVals);

            //---------
            // Assign Variable
            lstVals.Clear();
            // Assignments have no command keyword; the line starts with a Variable token. For
            // example, if a and b are the first two volatile variables, b = a gives
            // VariableCopyVariable with 1 in bits 16..31 and 0 in bits 0..15.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Assign));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_EventId.VariableCopyVariable, 0, 15));
            Insert2CmdList(lstVals);
            // Assign Value
            lstVals.Clear();
            // Assigning a constant produces VariableSet, the same event the constant HighByte...
            // forms produce after SetData has converted their value.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Assign));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_EventId.VariableSet, 0, 15));
            Insert2CmdList(lstVals);
            //---------
            // Add Variable
            lstVals.Clear();
            // Each arithmetic operator has a variable form and a constant form. x + 3 gives
            // VariableAddCon with 3 in 0..15; a constant wider than 16 bits is masked, so 70000
            // would be stored as 4464.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Add));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_EventId.VariableAddVariable, 0, 15));
            Insert2CmdList(lstVals);
            // Add Value
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Add));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_EventId.VariableAddCon, 0, 15));
            Insert2CmdList(lstVals);
            //--------
            // Sub Variable
            lstVals.Clear();
            // Sub, Mul and Div below follow the same two-form pattern as Add, with their own
            // Variable...Variable and Variable...Con event ids.
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Sub));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_EventId.VariableSubVariable, 0, 15));
            Insert2CmdList(lstVals);
            // Sub Value
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Sub));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_EventId.VariableSubCon, 0, 15));
            Insert2CmdList(lstVals);
            //---------
            // Mul Variable
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Mult));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_EventId.VariableMulVariable, 0, 15));
            Insert2CmdList(lstVals);
            // Mul Value
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Mult));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_EventId.VariableMulCon, 0, 15));
            Insert2CmdList(lstVals);
            //---------
            // Div Variable
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Div));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_EventId.VariableDivVariable, 0, 15));
            Insert2CmdList(lstVals);
            // Div Value
            lstVals.Clear();
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Variable, OEL_State.Fct_Inside, OEL_State.None, 16, 31));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Operator_Div));
            lstVals.Add(new CmdInterpreterValue(OEL_ID.Value, OEL_EventId.VariableDivCon, 0, 15));
            Insert2CmdList(lstVals);
        }

        public void Dump()
        {
        }

        /// <summary>
        /// Resets all interprets infos for the next use!
        /// </summary>
        public void Reset()
        {
            // Clears every registry, and the if/else stack, so label, list and template indexes
            // start again from 0 for the next source. The command tree built by the constructor is
            // kept.
            allEvents.Clear();
            allLabels.Clear();
            allTemplates.Clear();
            allVariables.Clear();
            allArrays.Clear();
            lastCond.Clear();
            temporaryLabelCnt = 0;
            // Sets Fct_Outside, the state in which an EventList line is accepted.
            currentState = OEL_State.Fct_Outside;
            lrStateAllowed = OEL_State.None;
            lrStateNext = OEL_State.None;
            // -1 means no step has been written yet, so the first counted step gets index 0.
            // AddLabel uses eventWriteCnt + 1 as a label's step index.
            eventWriteCnt = -1;
            currentEventList = -1;
            currentTemplateList = -1;
            currentVolatileVariableCount = 0;
            currentPersitentVariableCount = 0;
        }
        /// <summary>
        /// Inserts a command into the command structur, new variables are inserted as well!
        /// </summary>
        /// <param name="insertLst">the command with prerequisites</param>
        public void Insert2CmdList(List<CmdInterpreterValue> insertLst)
        {
            uint loop;
            // Every list is inserted starting at the root, so each list describes a whole line
            // from its first token.
            CmdInterpreterNode insertPnt = cmdList;
            for (loop = 0; loop < insertLst.Count; loop++)
                {
                    // Insert returns the node to continue from, so element n becomes a child of
                    // the node returned for element n − 1.
                    insertPnt = insertPnt.Insert(insertLst[(int)loop]);
                }
        }

        /// <summary>
        /// Handles one matched token. If the token names a variable, SetData records the use and
        /// creates variable or array-element entries with fresh ids. Then, if the matched tree node
        /// has a bit range, it computes the token's number (scaled, overridden, replaced by a
        /// variable id or converted by valueAction) and ORs it into that range of
        /// lr.Events[eventInfoIndex].eventData.
        /// </summary>
        private void SetData(ref LineResult lr, CmdInterpreterNode node, int resultIndex, int eventInfoIndex)
        {
            int loop;
            string tString, s;
            VariableEntry var;
            VariableEntryUse varUse;
            ArrayEntry arr;
            int val;
            ulong mask, target;

            // Only variable-kind tokens are registered in allVariables; every other token goes
            // straight to the packing step below.
            OEL_ID resultId = lr.result[resultIndex].id;
            switch (resultId)
            {
                case OEL_ID.Variable_Local:
                case OEL_ID.Variable_LocalArray:
                case OEL_ID.Variable_LocalArrayPtr:
                case OEL_ID.Variable_Persistent:
                case OEL_ID.Variable_PersistentArray:
                case OEL_ID.Variable_PersistentArrayPtr:
                case OEL_ID.Variable_Global:
                case OEL_ID.Variable_GlobalArray:
                case OEL_ID.Variable_GlobalArrayPtr:
                case OEL_ID.Template_Variable:
                case OEL_ID.Template_VariableArray:
                case OEL_ID.Template_VariableArrayPtr:
                    #region EventList Variables
                    // One use record is made per token and holds the event-list index and the
                    // source line; it is attached to every entry this token touches.
                    varUse = new VariableEntryUse(lr.allEventsIndex, lr.GetLine());
                    // The array name is captured before the template renaming below, so the
                    // allArrays lookup uses the name as written in the line.
                    s = lr.result[resultIndex].arrayName;
                    if (lr.result[resultIndex].id == OEL_ID.Template_Variable)
                    {
                        if (lr.allEventsIndex != -1)
                        {
                            // Template variables get the event-list index appended, so each list
                            // that uses a template gets its own copy. For example, cnt used in
                            // list 3 becomes cnt_3. With no current list (-1) the name is left
                            // unchanged.
                            lr.result[resultIndex].strValue = lr.result[resultIndex].strValue + "_" + lr.allEventsIndex.ToString();

                        }
                    }
                    // Template arrays are renamed the same way, and strValue is rebuilt as
                    // name_N[index] so that the lookups below use the per-list name.
                    if (lr.result[resultIndex].id == OEL_ID.Template_VariableArray
                    || lr.result[resultIndex].id == OEL_ID.Template_VariableArrayPtr)
                    {
                        if (lr.allEventsIndex != -1)
                        {
                            lr.result[resultIndex].arrayName = lr.result[resultIndex].arrayName + "_" + lr.allEventsIndex.ToString();
                            lr.result[resultIndex].strValue = lr.result[resultIndex].arrayName + "[" + lr.result[resultIndex].arrayIndex + "]";
                        }
                    }
                    // Keys are lowercased, so Cnt and cnt refer to the same variable.
                    tString = lr.result[resultIndex].strValue.ToLower();
                    // A name seen before only gets another use record; its id stays the one
                    // assigned on first use.
                    if (allVariables.ContainsKey(tString))
                    {
                        var = allVariables[tString];
                        var.use.Add(varUse);
                    }
                    else
                    {
                        // For array tokens, a name not yet in allVariables makes SetData register
                        // all elements of the array at once. If the array name is not in
                        // allArrays, nothing is registered.
                        if (lr.result[resultIndex].id == OEL_ID.Variable_LocalArray
                        || lr.result[resultIndex].id == OEL_ID.Variable_LocalArrayPtr
                        || lr.result[resultIndex].id == OEL_ID.Variable_PersistentArray
                        || lr.result[resultIndex].id == OEL_ID.Variable_PersistentArrayPtr
                        || lr.result[resultIndex].id == OEL_ID.Variable_GlobalArray
                        || lr.result[resultIndex].id == OEL_ID.Variable_GlobalArrayPtr
                        || lr.result[resultIndex].id == OEL_ID.Template_VariableArray
                        || lr.result[resultIndex].id == OEL_ID.Template_VariableArrayPtr)
                        {
                            // Test Array der Variablen
                            if (allArrays.ContainsKey(s))
                            {
                                arr = allArrays[s];
                                // For example, array buf of size 4 accessed as buf[2] creates
                                // buf[0]..buf[3] with consecutive ids, and only buf[2] records
                                // this use. Elements that already exist get the use added,
                                // whatever index was named.
                                for (loop = 0; loop < arr.size; loop++)
                                {
                                    tString = lr.result[resultIndex].arrayName + "[" + loop + "]";
                                    if (allVariables.ContainsKey(tString))
                                    {
                                        var = allVariables[tString];
                                        var.use.Add(varUse);
                                    }
                                    else
                                    {
                                        // The array's own id decides through getNextVarId whether
                                        // the element ids come from the volatile or the persistent
                                        // range.
                                        var = new VariableEntry(tString, lr.result[resultIndex].arrayName, arr.id, getNextVarId(arr.id), loop);
                                        if (loop == lr.result[resultIndex].arrayIndex)
                                        {
                                            var.use.Add(varUse);
                                        }
                                        allVariables.Add(tString, var);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Test Variable der Variablen
                            if (allArrays.ContainsKey(tString))
                            {
                                // A plain variable may not reuse the name of a declared array;
                                // this is reported and the variable is not created.
                                lr.outputLst.Add(lr.GetLine() + ": Variable " + tString + " already used as array.");
                                lr.error = true;
                            }
                            else
                            {
                                // The name is stored as written, while the dictionary key is
                                // lowercased.
                                var = new VariableEntry(lr.result[resultIndex].strValue, lr.result[resultIndex].strValue, lr.result[resultIndex].id, getNextVarId(lr.result[resultIndex].id), 0);
                                var.use.Add(varUse);
                                allVariables.Add(tString, var);
                            }
                        }
                    }
                    break;
                    #endregion
                // EventList Infos
                default:
                    break;
            }
            #region EvntListDatas
            // A bit-range start of -1 marks a tree node that contributes no bits, such as
            // brackets, commas and operators.
            if (node.value.eventDataBitFirst != -1)
            {
                val = lr.result[resultIndex].value;
                // Factors of 0 and 1 both mean no scaling; otherwise the value is rounded to a
                // whole number, so 1234 × 0.1 gives 123.
                if (node.value.valueFactor != 0f && node.value.valueFactor != 1)
                {
                    val = (int)Math.Round(val * node.value.valueFactor, 0);
                }
                // A non-zero value2Set replaces the token's own number, and this happens after
                // scaling.
                if (node.value.value2Set != 0)
                {
                    val = node.value.value2Set;
                }
                // For array-pointer tokens the lookup key is arrayName[index]. All other tokens,
                // including template arrays whose strValue was rebuilt above, use their text.
                switch (lr.result[resultIndex].id)
                {
                    case OEL_ID.Variable_LocalArrayPtr:
                    case OEL_ID.Variable_PersistentArrayPtr:
                    case OEL_ID.Variable_GlobalArrayPtr:
                        s = lr.result[resultIndex].arrayName + "[" + lr.result[resultIndex].arrayIndex + "]";
                        break;
                    default:
                        s = lr.result[resultIndex].strValue;
                        break;
                }
                s = s.ToLower();
                if (allVariables.ContainsKey(s))
                {
                    // If the token's text is a known variable, its id replaces the computed
                    // number. This also applies to Value tokens whose text matches a variable.
                    val = allVariables[s].varId;
                }
                switch (node.value.valueAction)
                {
                    case OEL_ValueAction.HighByteLevelAddress:
                        // The range error is reported, but the value is still shifted and packed,
                        // so the output remains formed while lr.error marks the line.
                        if (val < 0 || val > 63)
                        {
                            lr.outputLst.Add(lr.GetLine() + ": Value (" + val.ToString() + ") out of range (0..63).");
                            lr.error = true;
                        }
                        val <<= 1;
                        break;
                    case OEL_ValueAction.HighByteCommandAddress:
                        if (val < 0 || val > 63)
                        {
                            lr.outputLst.Add(lr.GetLine() + ": Value (" + val.ToString() + ") out of range (0..63).");
                            lr.error = true;
                        }
                        // For a command address the low bit is set: 5 becomes (5 << 1) | 1 = 11.
                        val = (val << 1) | 0x01;
                        break;
                    case OEL_ValueAction.HighByteLevelGroup:
                        if (val < 0 || val > 15)
                        {
                            lr.outputLst.Add(lr.GetLine() + ": Value (" + val.ToString() + ") out of range (0..15).");
                            lr.error = true;
                        }
                        // For group forms the value is shifted and ORed with 0x80: group 3 becomes
                        // 0x86.
                        val = (val << 1) | 0x80;
                        break;
                    case OEL_ValueAction.HighByteCommandGroup:
                        if (val < 0 || val > 15)
                        {
                            lr.outputLst.Add(lr.GetLine() + ": Value (" + val.ToString() + ") out of range (0..15).");
                            lr.error = true;
                        }
                        // For command groups, 0x81 sets both the group bit and the low bit: group
                        // 3 becomes 0x87.
                        val = (val << 1) | 0x81;
                        break;
                    case OEL_ValueAction.None:

                        break;
                }
                // The mask is built by shifting all ones left and then right by 64 minus the field
                // width. For bits 28..31 the width is 4, so the shift is 60 and the mask is 0xF.
                mask = UInt64.MaxValue;
                loop = maxBitSize - (node.value.eventDataBitLast - node.value.eventDataBitFirst + 1);
                mask <<= loop;
                mask >>= loop;
                // The value is cut to the field width before shifting, so an out-of-range number
                // cannot spill into neighbouring fields. For example, 20 in a 4-bit field keeps
                // only 4.
                target = (ulong)val;
                target = target & mask;
                target <<= node.value.eventDataBitFirst;
                // Fields from all tokens of a line are ORed into the same eventData, so their bit
                // ranges must not overlap for the values to stay apart.
                lr.Events[eventInfoIndex].eventData |= target;
            }
            #endregion
        }

        /// <summary>
        /// Returns the next id in the volatile or persistent range and advances that counter. Only
        /// the three Persistent ids use the persistent range; locals, globals and template
        /// variables all take volatile ids from 0.
        /// </summary>
        private int getNextVarId(OEL_ID id)
        {
            int result = 0;
            switch(id)
            {
                case OEL_ID.Variable_Persistent:
                case OEL_ID.Variable_PersistentArray:
                case OEL_ID.Variable_PersistentArrayPtr:
                    // Persistent ids are offset by maxVolatileVariableCount, so with the default
                    // of 254 the two ranges cannot overlap as long as volatile ids stay below 254.
                    result = currentPersitentVariableCount + maxVolatileVariableCount;
                    currentPersitentVariableCount++;
                    break;
                default:
                    result = currentVolatileVariableCount;
                    currentVolatileVariableCount++;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Walks from the root through the first nodeDeepth stored child indexes. For example, path
        /// [2, 0, 1] at depth 2 returns root.next[2].next[0]. For depth 0 it returns the root.
        /// </summary>
        private CmdInterpreterNode GetNode(List<int> nodePath, int nodeDeepth)
        {
            CmdInterpreterNode ret = cmdList;
            for (int loop = 0; loop < nodeDeepth && loop < nodePath.Count && ret != null; loop++ )
            {
                // A -1 entry, left for a comment token, is passed over and the walk stays at the
                // current node.
                if (nodePath[loop] != -1)
                {
                    if (ret.next.Count > nodePath[loop])
                    {
                        ret = ret.next[nodePath[loop]];
                    }
                    else
                    {
                        // An index past the node's children returns null, which the caller treats
                        // as no match at this depth.
                        ret = null;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Matches a line against the command tree in the same way as PreProcess1, but stops
        /// silently on unknown or comment tokens. It then lets WorkTemplate collect template lines
        /// and check template keywords, and validates template calls. It returns the called
        /// template's index, or -1 if the line is not a valid template call.
        /// </summary>
        public int PreProcessTemplate(ref LineResult lr)
        {
            int retVal = -1;
            int loop;
            CmdInterpreterNode node = null;
            int resultInd = 0;
            List<int> nodeIndexes = new List<int>();
            bool finished = true;

            nodeIndexes = new List<int>();
            lrStateNext = OEL_State.None;
            lrStateAllowed = OEL_State.None;
            node = cmdList;
            // Adds the EventInfo entry at index 0 that PreProcess1 later writes to without adding
            // one itself, so this method must run on a line before PreProcess1.
            lr.Events.Add(new EventInfo());
            // One stored child index per token, all starting at 0. A line with no tokens skips
            // matching entirely.
            if (lr.result.Count != 0)
            {
                finished = false;
                for (loop = 0; loop < lr.result.Count; loop++)
                {
                    nodeIndexes.Add(0);
                }
            }
            loop = 0;
            while (!finished && !lr.error)
            {
                // An unknown or comment token ends matching here without an error; PreProcess1
                // reports unknown tokens later.
                if (lr.result[loop].id == OEL_ID.Unknown
                    || lr.result[loop].id == OEL_ID.Comment)
                {
                    finished = true;
                    nodeIndexes[loop] = -1;
                }
                else
                {
                    // The node for this depth is found again from the root by the path chosen so
                    // far, so changing an earlier index automatically changes where later tokens
                    // are searched.
                    node = GetNode(nodeIndexes, loop);
                    if (node != null)
                    {
                        // FindNode searches the node's children, starting at the stored index, for
                        // one whose id matches the token, and returns its index or -1.
                        nodeIndexes[loop] = node.FindNode(lr.result[loop].id, nodeIndexes[loop], true);
                    }
                    else
                    {
                        nodeIndexes[loop] = -1;
                    }
                    // ERROR?
                    if (nodeIndexes[loop] == -1)
                    {
                        // If the first token fits no command, nothing can be retried, so matching
                        // ends.
                        if (loop == 0)
                        {
                            // ERROR! First command is not valid within current interpreter state  
                            finished = true;
                            nodeIndexes[loop] = -1;
                        }
                        else
                        {
                            // Backtracking: go back one token, try its next sibling, and reset all
                            // deeper indexes to 0. This lets a later token, such as a Variable
                            // instead of a Value, select a different block registered under the
                            // same command.
                            loop--;
                            nodeIndexes[loop] = nodeIndexes[loop] + 1;
                            for (resultInd = loop + 1; resultInd < nodeIndexes.Count; resultInd++)
                            {
                                nodeIndexes[resultInd] = 0;
                            }
                        }
                    }
                    else
                    {
                        // When the token matches, move to the next one; matching ends once every
                        // token has a child index.
                        loop++;
                        finished = lr.result.Count <= loop;
                    }
                }
            }
            node = cmdList;
            finished = false;
            if (nodeIndexes.Count == 0)
            {
                WorkTemplate(ref lr, 0, resultInd);
            }
            else
            {
                // Each position is passed to WorkTemplate. The loop stops at the first position
                // whose stored index is not below node.next.Count; node stays at the root here.
                for (loop = 0; loop < nodeIndexes.Count && !finished; loop++)
                {
                    if ((node.next == null) || (node.next.Count <= nodeIndexes[loop]))
                    {
                        finished = true;
                    }
                    else
                    {
                        WorkTemplate(ref lr, loop, resultInd);
                    }
                }
            }
            int params1 = 0;
            // A template call needs at least a name and two brackets.
            if (lr.result.Count >= 3)
            {
                // param count
                if ((int)lr.result[0].id >= templateIdFirst && (int)lr.result[0].id <= templateIdLast)
                {
                    for (loop = 1; loop < lr.result.Count && !lr.error; loop++)
                    {
                        // Position 1 must be the opening bracket. Because the loop stops on the
                        // first error, at most one such message is added.
                        if (lr.result[1].id != OEL_ID.Bracket_Open)
                        {
                            lr.outputLst.Add(lr.GetLine() + ": Unexpected keyword \"" + lr.result[loop].strValue + "\"");
                            lr.error = true;
                        }
                        // The last token must close the bracket; for example, T ( a , b ) has six
                        // tokens with ')' at position 5.
                        if (loop == lr.result.Count - 1)
                        {
                            if (lr.result[loop].id != OEL_ID.Bracket_Close)
                            {
                                lr.outputLst.Add(lr.GetLine() + ": Unexpected keyword \"" + lr.result[loop].strValue + "\"");
                                lr.error = true;
                            }
                        }
                        else
                        {
                            // param
                            if (loop % 2 == 0)
                            {
                                // check variable
                                if (lr.result[loop].valueIndex == -1)
                                {
                                    // Even positions are arguments and must carry a valueIndex; in
                                    // T ( a , b ) positions 2 and 4 count, giving two parameters.
                                    lr.outputLst.Add(lr.GetLine() + ": Unexpected keyword \"" + lr.result[loop].strValue + "\"");
                                    lr.error = true;
                                }
                                else
                                {
                                    params1++;
                                }
                            }
                            else
                            {
                                // Odd positions are separators and must not carry a valueIndex, so
                                // two adjacent arguments without a comma are rejected.
                                if (lr.result[loop].valueIndex != -1)
                                {
                                    lr.outputLst.Add(lr.GetLine() + ": Unexpected keyword \"" + lr.result[loop].strValue + "\"");
                                    lr.error = true;
                                }
                            }
                        }
                    }
                    // The template index is the token id minus templateIdFirst.
                    retVal = (int)lr.result[0].id - templateIdFirst;
                    // check param count
                    if (allTemplates.Count > 0)
                    {
                        // Passing fewer arguments than the highest parameter index the template
                        // body uses is an error; extra arguments are accepted.
                        if (params1 < allTemplates[retVal].templateParamCnt)
                        {
                            lr.outputLst.Add(lr.GetLine() + ": Template \"" + allTemplates[retVal].name + "\" needs " + allTemplates[retVal].templateParamCnt + " Parameters.");
                            lr.error = true;
                        }
                    }
                    if (lr.error)
                    {
                        // Any error found here makes the method report the line as not being a
                        // template call.
                        retVal = -1;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Preprocessing a line 1.: Test Keywords, Eventlist + Label Management
        /// </summary>
        /// <param name="lr">the line result result from the lexer</param>
        public void PreProcess1(ref LineResult lr)
        {
            int loop;
            CmdInterpreterNode node = null;
            bool cmdListFound = false;
            int resultInd = 0;
            int eventIndex = 0;
            List<int> nodeIndexes = new List<int>();
            bool finished = true;
            string errCmd = "";

            nodeIndexes = new List<int>();
            lrStateNext = OEL_State.None;
            lrStateAllowed = OEL_State.None;
            node = cmdList;

            #region Preprocess1
            // Lines that WorkTemplate marked as template body are skipped; they are handled when
            // the template is used, not where it is defined.
            if (lr.lineState != OEL_State.Template_Inside)
            {
                if (lr.result.Count != 0)
                {
                    finished = false;
                    for (loop = 0; loop < lr.result.Count; loop++)
                    {
                        nodeIndexes.Add(0);
                    }
                }
                loop = 0;
                while (!finished && !lr.error)
                {
                    // Unlike PreProcessTemplate, an unknown token is an error here, and the loop
                    // ends on that error.
                    if (lr.result[loop].id == OEL_ID.Unknown)
                    {
                        lr.outputLst.Add(lr.GetLine() + ": Unknown keyword \"" + lr.result[loop].strValue + "\"");
                        nodeIndexes[loop] = -1;
                        lr.error = true;
                    }
                    else
                    {
                        // A comment ends the line; tokens after it are ignored.
                        if (lr.result[loop].id == OEL_ID.Comment)
                        {
                            finished = true;
                            nodeIndexes[loop] = -1;
                        }
                        else
                        {
                            // Same backtracking search as in PreProcessTemplate: rebuild the node
                            // from the chosen path, look for a child matching this token, and on
                            // failure retry the previous token's next sibling.
                            node = GetNode(nodeIndexes, loop);
                            if (node != null)
                            {
                                nodeIndexes[loop] = node.FindNode(lr.result[loop].id, nodeIndexes[loop], true);
                            }
                            else
                            {
                                nodeIndexes[loop] = -1;
                            }
                            // ERROR?
                            if (nodeIndexes[loop] == -1)
                            {
                                // Only the first mismatch is remembered. If backtracking later
                                // fails at the first token, that earliest unexpected keyword is
                                // the one reported.
                                if (errCmd.Length == 0)
                                {
                                    errCmd = lr.GetLine() + ": Unexpected keyword \"" + lr.result[loop].strValue + "\"";
                                }
                                if (loop == 0)
                                {
                                    // ERROR! First command is not valid within current interpreter state
                                    lr.outputLst.Add(errCmd);
                                    lr.error = true;
                                }
                                else
                                {
                                    // Stepping back lets an earlier token try its next
                                    // alternative, with all deeper choices reset to their first
                                    // child.
                                    loop--;
                                    nodeIndexes[loop] = nodeIndexes[loop] + 1;
                                    for (resultInd = loop + 1; resultInd < nodeIndexes.Count; resultInd++)
                                    {
                                        nodeIndexes[resultInd] = 0;
                                    }
                                }
                            }
                            else
                            {
                                loop++;
                                finished = lr.result.Count <= loop;
                            }
                        }
                    }
                }
                node = cmdList;
                cmdListFound = false;
                // loop is still 0 when the line was empty or began with a comment, and no steps
                // are built for it.
                if (loop != 0)
                {
                    for (loop = 0; loop < nodeIndexes.Count && !lr.error; loop++)
                    {
                        // A stored index outside the current node's children is reported as an
                        // incomplete command, and the error then ends the loop.
                        if ((node.next == null) || (node.next.Count <= nodeIndexes[loop]))
                        {
                            //ERROR! Incomplete Command!
                            lr.outputLst.Add(lr.GetLine() + ": Incomplete command");
                            lr.error = true;
                        }
                        else
                        {
                            try
                            {
                                // -1 entries belong to comments; the walk stays on the current
                                // node and does not advance for them.
                                if (nodeIndexes[loop] != -1)
                                {
                                    node = node.next[nodeIndexes[loop]];
                                    // Only the first token is checked against the interpreter
                                    // state, and this call also records the line's allowed and
                                    // next states.
                                    CheckState(ref lr, node, loop);
                                    // eventIndex stays 0, so every matched node writes into
                                    // lr.Events[0]. The extra entries Work adds for if/else are
                                    // not touched by SetEvent or SetData.
                                    lr.Events[eventIndex].SetEvent(node.value.eventId, node.value.id);
                                    // Work may register a new event list, change the if/else stack
                                    // or append events, so it runs before SetData.
                                    Work(ref lr, node, loop, eventIndex);
                                    // SetData uses lr.allEventsIndex to suffix template variables,
                                    // so it is refreshed from currentEventList after Work, which
                                    // may just have set it for an EventList line.
                                    lr.allEventsIndex = currentEventList;
                                    SetData(ref lr, node, loop, eventIndex);
                                    // Records whether the last matched node still has children;
                                    // after the loop this shows whether the line stopped before a
                                    // complete form.
                                    cmdListFound = node.next.Count != 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                // An exception is logged and the walk continues with the next
                                // token; the catch itself does not set lr.error.
                                Common.ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.ALL, ex);
                            }

                        }
                    }
                }
                if (!lr.error)
                {
                    if (cmdListFound)
                    {
                        // A line that stops early, for example after an argument without its
                        // closing bracket, ends on a node that still has children and is reported
                        // as incomplete.
                        if (node.next.Count != 0)
                        {
                            lr.outputLst.Add(lr.GetLine() + ": Incomplete command");
                            lr.error = true;
                        }
                    }
                }
                // Runs even when the line has an error, because WriteEventLine also moves the
                // state machine on so that later lines are checked in the intended state.
                WriteEventLine(ref lr);
            }
            #endregion
        }
        /// <summary>
        /// Preprocessing a line 2.: Test Used label- and eventlist names
        /// </summary>
        /// <param name="lr">the line result result from the lexer</param>
        public void PreProcess2(ref LineResult lr)
        {
            #region Preprocess2
            // Resolves names to indexes for each event of one line. It looks them up in allLabels
            // and allEvents, which PreProcess1 fills, so a forward reference resolves only if
            // PreProcess1 has already processed the defining line.
            lrStateNext = OEL_State.None;
            lrStateAllowed = OEL_State.None;
            // Lines with errors and template body lines are skipped, so their steps keep the text
            // written by WriteEventLine.
            if (!lr.error && lr.lineState != OEL_State.Template_Inside)
            {
                int foundInd;
                string errorInfoString;
                foreach (EventInfo eventInfo in lr.Events)
                {
                    // Entries without an event id produce no step and need no resolution.
                    if (eventInfo.eventId != OEL_EventId.None)
                    {
                        switch (eventInfo.eventId)
                        {
                            case OEL_EventId.Jump:
                                // Labels are searched only within the line's own event list. This
                                // also covers the jumps to temporary labels that Work added for
                                // if/else.
                                foundInd = FindLabelList(eventInfo.value, lr.allEventsIndex);
                                if (foundInd == -1)
                                {
                                    lr.outputLst.Add(lr.GetLine() + ": Label \"" + eventInfo.value + "\" not found.");
                                    lr.error = true;
                                }
                                else
                                {
                                    // Jump to label position
                                    eventInfo.eventData = (ulong)allLabels[foundInd].eventline;
                                    // eventData is replaced, not ORed, with the label's step
                                    // index, and the step text is regenerated so that it shows the
                                    // resolved target.
                                    OelEventInfoToString(eventInfo, (int)eventInfo.eventId);
                                }
                                break;
                            case OEL_EventId.ReStartEventList:
                            case OEL_EventId.StartEventList:
                            case OEL_EventId.StopEventList:
                                {
                                    // Start, ReStart and Stop store the index of the named list as
                                    // their whole eventData.
                                    foundInd = FindEventList(eventInfo.value);
                                    if (foundInd == -1)
                                    {
                                        lr.outputLst.Add(lr.GetLine() + ": Eventlist \"" + eventInfo.value + "\" not found.");
                                        lr.error = true;
                                    }
                                    else
                                    {
                                        // Index of the eventlist
                                        eventInfo.eventData = (ulong)foundInd;
                                        OelEventInfoToString(eventInfo, (int)eventInfo.eventId);
                                    }
                                    break;
                                }
                            case OEL_EventId.ReStartEventListNr:
                                {
                                    // A number-based restart is checked only for range: it must be
                                    // 0 up to allEvents.Count − 1.
                                    if ((int)eventInfo.eventData >= 0 && (int)eventInfo.eventData < allEvents.Count)
                                    {
                                        OelEventInfoToString(eventInfo, (int)OEL_EventId.ReStartEventListNr);
                                    }
                                    else
                                    {
                                        lr.outputLst.Add(lr.GetLine() + ": Eventlist with number\"" + eventInfo.value + "\" not found.");
                                        lr.error = true;
                                    }
                                    break;
                                }
                            case OEL_EventId.SetEventListId:
                                errorInfoString = "";
                                // The list name comes from the first ValueEventListName token of
                                // the line. If there is none, nothing is changed.
                                foreach (LineResultEntry entry in lr.result)
                                {
                                    if (entry.id == OEL_ID.ValueEventListName)
                                    {
                                        errorInfoString = entry.strValue;
                                        break;
                                    }
                                }
                                if (errorInfoString.Length > 0)
                                {
                                    foundInd = FindEventList(errorInfoString);
                                    if (foundInd == -1)
                                    {
                                        lr.outputLst.Add(lr.GetLine() + ": Eventlist \"" + errorInfoString + "\" not found.");
                                        lr.error = true;
                                    }
                                    else
                                    {
                                        // Add index of the eventlist
                                        eventInfo.eventData = eventInfo.eventData + (ulong)foundInd;
                                        // The index is added to what SetData already packed. For
                                        // example, with the storage id 3 at bits 16..31 and list
                                        // index 2, eventData becomes 0x00030002 if the low bits
                                        // were 0.
                                        OelEventInfoToString(eventInfo, (int)OEL_EventId.SetEventListId);
                                    }
                                }
                                break;
                            case OEL_EventId.Exit:
                                break;
                            case OEL_EventId.NoOperation:
                                break;
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Returns the index of the first label with this name in the given event list, ignoring
        /// case, or -1. Labels are scoped per list, so the same name may appear in different lists.
        /// </summary>
        public int FindLabelList(string name, int eventLstIndex)
        {
            int loop;
            int retVal = -1;
            for (loop = 0; loop < allLabels.Count && retVal == -1; loop++)
            {
                // Both the list index and the case-insensitive name must match; the loop condition
                // stops at the first hit.
                if ((eventLstIndex == allLabels[loop].eventList) && (0 == String.Compare(name, allLabels[loop].name, true)))
                {
                    retVal = loop;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Case-insensitive search over all event lists; the returned index is the list number used
        /// in steps and in &lt;EL N=...&gt;.
        /// </summary>
        private int FindEventList(string name)
        {
            int loop;
            int retVal = -1;
            for (loop = 0; loop < allEvents.Count && retVal == -1; loop++)
            {
                if ( 0 == String.Compare(name, allEvents[loop].name, true))
                {
                    retVal = loop;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Case-insensitive search used to reject a second template with the same name.
        /// </summary>
        private int FindTemplateName(string name)
        {
            int loop;
            int retVal = -1;
            for (loop = 0; loop < allTemplates.Count && retVal == -1; loop++)
            {
                if (0 == String.Compare(name, allTemplates[loop].name, true))
                {
                    retVal = loop;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Just get datas that maybe be necessary for OEL creation like Eventlist names, label names etc.
        /// </summary>
        /// <param name="lr">the line result result from the lexer</param>
        /// <param name="node">the command list</param>
        /// <param name="resultIndex">the current index for lrResult</param>
        public void Work(ref LineResult lr, CmdInterpreterNode node, int resultIndex, int eventInfoIndex)
        {
            // Handles one matched token for bookkeeping: it registers event lists and labels,
            // keeps the if/else stack, and adds or rewrites EventInfo entries so that conditions
            // become jumps to temporary labels. It also copies names that PreProcess2 resolves
            // later.
            int foundInd;
            int condLstInd;
            string temporaryLabel;

            #region switch(lr.result[resultIndex].id)
            switch (lr.result[resultIndex].id)
            {
                #region Eventlist
                case OEL_ID.EventList_Name:
                    #region EventList_Name
                    // A repeated list name is an error; the message quotes the 1-based line where
                    // the list was first declared.
                    foundInd = FindEventList(lr.result[resultIndex].strValue);
                    if (foundInd != -1)
                    {
                        lr.outputLst.Add(lr.GetLine() + ": Eventlist \"" + lr.result[resultIndex].strValue + "\" already exists in line " + allEvents[foundInd].line + ".");
                        lr.error = true;
                    }
                    else
                    {
                        // The new list's index is its position in allEvents, so currentEventList
                        // is set before the entry is added.
                        currentEventList = allEvents.Count;
                        lr.allEventsIndex = allEvents.Count;
                        allEvents.Add(new EventEntry(lr.result[resultIndex].strValue, lr.lineNr + 1));
                    }
                    break;
                    #endregion
                #endregion
                #region Conditions
                // If starts Condtion
                case OEL_ID.Cmd_If:
                    // An If pushes a condition record and appends a Jump event to a new temporary
                    // label. An if line therefore produces its comparison step followed by that
                    // jump.
                    condLstInd = lr.Events.Count;
                    temporaryLabelCnt++;
                    lastCond.Add(new CmdInterpreterCondition(OEL_State.Cond_If, temporaryLabelCnt));
                    temporaryLabel = temporaryLabelPrefix + temporaryLabelCnt;
                    lr.Events.Add(new EventInfo());
                    lr.Events[condLstInd].value = temporaryLabel;
                    lr.Events[condLstInd].eventId = OEL_EventId.Jump;
                    lr.Events[condLstInd].id = OEL_ID.Jump_Label;
                    break;
                // If Else
                case OEL_ID.Cmd_Else:
                    // Else is valid only directly after an If on the stack; a second Else on the
                    // same If finds Cond_Else on top and is rejected.
                    if (lastCond.Count == 0 || lastCond[lastCond.Count - 1].state != OEL_State.Cond_If)
                    {
                        lr.outputLst.Add(lr.GetLine() + ": No matching if found.");
                        lr.error = true;
                    }
                    else
                    {
                        // Change data
                        temporaryLabel = temporaryLabelPrefix + lastCond[lastCond.Count - 1].index;
                        // Else needs a second label for the end of the else branch; it is pushed
                        // as Cond_Else on top of the If's record.
                        temporaryLabelCnt++;
                        string temporaryLabel2 = temporaryLabelPrefix + temporaryLabelCnt;
                        lastCond.Add(new CmdInterpreterCondition(OEL_State.Cond_Else, temporaryLabelCnt));
                        // The Else line's own event becomes a jump to that end label.
                        condLstInd = lr.Events.Count - 1;
                        lr.Events[condLstInd].value = temporaryLabel2;
                        lr.Events[condLstInd].eventId = OEL_EventId.Jump;
                        lr.Events[condLstInd].id = OEL_ID.Jump_Label;
                        condLstInd = lr.Events.Count;
                        // A NoOperation marker for the If's label is appended, and the label is
                        // registered here, so the If's jump resolves to this point.
                        lr.Events.Add(new EventInfo());
                        lr.Events[condLstInd].value = temporaryLabel;
                        lr.Events[condLstInd].eventId = OEL_EventId.NoOperation;
                        lr.Events[condLstInd].id = OEL_ID.Cmd_Label;
                        // AddLabel drops the final character of its argument, so ':' is appended
                        // to match the form of written label tokens.
                        temporaryLabel += ":";
                        AddLabel(ref lr, temporaryLabel, lr.lineNr);
                    }
                    break;
                // Closing a list with open if/else blocks is an error; the stack is cleared so
                // that the next list starts with no open conditions.
                case OEL_ID.Cmd_EndList:
                    // Test End Of LIst Conditions
                    if (lastCond.Count != 0)
                    {
                        lr.outputLst.Add(lr.GetLine() + ": No endif for if/else found.");
                        lr.error = true; 
                        lastCond.Clear();
                    }
                    break;
                // EndIf
                case OEL_ID.Cmd_EndIf:
                    // EndIf needs at least one open If or Else; its own event becomes the label
                    // marker for the innermost open condition.
                    if (lastCond.Count == 0)
                    {
                        lr.outputLst.Add(lr.GetLine() + ": No matching if/else found.");
                        lr.error = true;
                    }
                    else
                    {
                        // Change data
                        temporaryLabel = temporaryLabelPrefix + lastCond[lastCond.Count - 1].index;
                        // The label used is the top record's, meaning the Else's end label after
                        // an Else, or the If's label when there was no Else.
                        condLstInd = lr.Events.Count - 1;
                        lr.Events[condLstInd].value = temporaryLabel;
                        lr.Events[condLstInd].eventId = OEL_EventId.NoOperation;
                        lr.Events[condLstInd].id = OEL_ID.Cmd_Label;
                        temporaryLabel += ":";
                        AddLabel(ref lr, temporaryLabel, lr.lineNr);
                        // After an Else, both the Else record and the If beneath it are removed;
                        // otherwise only the If is removed. For example, the stack [If1, Else2]
                        // becomes empty and [If1] becomes empty.
                        if (lastCond[lastCond.Count - 1].state == OEL_State.Cond_Else)
                        {
                            lastCond.RemoveAt(lastCond.Count - 1);
                        }
                        lastCond.RemoveAt(lastCond.Count - 1);
                    }
                    break;
                #endregion
                case OEL_ID.Cmd_Label:
                    #region OEL_ID.Cmd_Label
                    // The label token's text is registered at the current step position; AddLabel
                    // removes its final character.
                    AddLabel(ref lr, lr.result[resultIndex].strValue, lr.lineNr);
                    break;
                    #endregion
                case OEL_ID.EventList_ReStart:
                case OEL_ID.EventList_Start:
                case OEL_ID.EventList_Stop:
                case OEL_ID.EventList_Wait:
                case OEL_ID.Jump_Label:
                    // These names cannot be checked yet, so they are kept in the event's value for
                    // PreProcess2 to resolve.
                    lr.Events[eventInfoIndex].value = lr.result[resultIndex].strValue;
                    break;

            }
            #endregion switch(lr.result[resultIndex].id)
        }
        /// <summary>
        /// Collects the template lines and checks the template keywords of a line
        /// </summary>
        /// <param name="lr">the line result result from the lexer</param>
        /// <param name="resultIndex">the current index for lrResult</param>
        /// <param name="eventInfoIndex">the current index of the event info</param>
        public void WorkTemplate(ref LineResult lr, int resultIndex, int eventInfoIndex)
        {
            // Keeps template state for one token. While a template is open it stores each new line
            // (at its first token) in the template's line list and marks the line as template
            // body. It also checks where template parameters, template variables and local
            // variables may appear.
            if (lr.result.Count > 0)
            {
                // currentTemplateList is -1 outside a template; once set, every later line belongs
                // to that template until EndTemplate.
                if (currentTemplateList != -1)
                {
                    LineResult lrTemp = new LineResult();
                    // The EndTemplate line itself is not stored. The Template line is not stored
                    // either, because currentTemplateList is set only when its name token is
                    // processed.
                    if (lr.result[resultIndex].id != OEL_ID.Cmd_EndTemplate) // name will be skipped
                    {
                        // Only the call for the first token stores the line, so a line with
                        // several tokens is added only once.
                        if (resultIndex == 0)
                        {
                            lrTemp.Set(lr);
                            // The copy remembers the line it came from, so later messages from the
                            // template body can refer to it.
                            lrTemp.lineInTemplate = lrTemp.lineNr;
                            allTemplates[currentTemplateList].lineTemplate.Add(lrTemp);
                        }
                    }
                    // Every line inside a template, including the EndTemplate line, is marked as
                    // template body; PreProcess1 and PreProcess2 then skip it.
                    lr.lineState = OEL_State.Template_Inside;
                }
                switch (lr.result[resultIndex].id)
                {
                    case OEL_ID.Template_Name:
                        // A duplicate template name is rejected, and the message quotes where the
                        // first template was declared.
                        int foundInd = FindTemplateName(lr.result[resultIndex].strValue);
                        lr.lineState = OEL_State.Template_Inside;
                        if (foundInd != -1)
                        {
                            lr.outputLst.Add(lr.GetLine() + ": Template \"" + lr.result[resultIndex].strValue 
                                + "\" already exists in line " + allTemplates[foundInd].codeNameLine + ".");
                            lr.error = true;
                        }
                        else
                        {
                            // The new template's index is taken before Add, so it matches its
                            // position in allTemplates.
                            currentTemplateList = allTemplates.Count;
                            lr.allTemplatesIndex = allEvents.Count;
                            allTemplates.Add(new TemplateEntry(lr.result[resultIndex].strValue, lr.lineNr + 1, 0));
                        }
                        break;
                    case OEL_ID.Cmd_EndTemplate:
                        // Ends template collection; lines after this one are interpreted normally
                        // again.
                        if (currentTemplateList != -1)
                        {
                            currentTemplateList = -1;
                        }
                        break;
                    case OEL_ID.Template_Variable:
                        // Outside a template only a message is added; lr.error is left unchanged,
                        // so the line continues to be processed.
                        if (lr.lineState != OEL_State.Template_Inside)
                        {
                            lr.outputLst.Add(lr.GetLine() + ": Template Variable \"" + lr.result[resultIndex].strValue
                                + "\" not allowed outside a template.");

                        }
                        else
                        {}
                        break;
                    case OEL_ID.Template_Parameter:
                        if (lr.lineState != OEL_State.Template_Inside)
                        {
                            lr.outputLst.Add(lr.GetLine() + ": Template Parameter \"" + lr.result[resultIndex].strValue
                                + "\" not allowed outside a template.");
                            lr.error = true;

                        }
                        else
                        {
                            if (currentTemplateList != -1)
                            {
                                // The parameter count is the highest parameter index plus one, so
                                // a body that uses parameter 2 needs at least 3 arguments, even if
                                // 0 and 1 are never used.
                                allTemplates[currentTemplateList].templateParamCnt = Math.Max(allTemplates[currentTemplateList].templateParamCnt, (uint)(lr.result[resultIndex].value + 1));
                            }
                        }
                        break;
                    case OEL_ID.Variable_Local:
                    case OEL_ID.Variable_LocalArray:
                        // Local variables are rejected inside templates; template variables are
                        // used there instead and get a per-list name in SetData.
                        if (lr.lineState == OEL_State.Template_Inside)
                        {
                            lr.outputLst.Add(lr.GetLine() + ": Local Variable \"" + lr.result[resultIndex].strValue
                                + "\" not allowed inside a template.");
                            lr.error = true;

                        }
                        else
                        { }
                        break;
                    case OEL_ID.Variable_Global:
                        break;
                    case OEL_ID.Variable_Persistent:
                        break;
                }
            }
        }

        /// <summary>
        /// Registers a label for the current event list at the next step index. The final character
        /// of the label text is removed first, and a label already present in the same list is an
        /// error.
        /// </summary>
        public void AddLabel(ref LineResult lr, string parLabel, int parLine)
        {
            int foundInd;
            string parLabelTemp = parLabel;
            // A one-character label text is ignored, since nothing would remain after removing its
            // final character.
            if (parLabelTemp.Length != 1)
            {
                parLabelTemp = parLabelTemp.Trim();
                // Surrounding spaces are trimmed first and then the last character is dropped, so
                // "loop1:" becomes "loop1".
                parLabelTemp = parLabelTemp.Substring(0, parLabelTemp.Length - 1);
                // Duplicates are searched only in currentEventList, matching the scope
                // FindLabelList uses when resolving jumps.
                foundInd = FindLabelList(parLabelTemp, currentEventList);
                if (foundInd != -1)
                {
                    lr.outputLst.Add("Line(" + (parLine + 1).ToString() + "): Label \"" + parLabelTemp + "\" already exists in line " + allLabels[foundInd].line + ".");
                    lr.error = true;
                }
                else
                {
                    lr.allLabelsIndex = allLabels.Count;
                    // The step index is eventWriteCnt + 1, which is the index the next counted
                    // step will receive; WriteEventLine increases eventWriteCnt after Work has run
                    // for the line.
                    allLabels.Add(new LabelEntry(parLabelTemp, parLine + 1, currentEventList, eventWriteCnt + 1));
                }
            }
        }

        /// <summary>
        /// Checks whether the first token's command may start a line in the current state, and
        /// stores that command's allowed and next states for WriteEventLine.
        /// </summary>
        private void CheckState(ref LineResult lr, CmdInterpreterNode node, int index)
        {
            // Later tokens are arguments and do not affect state, so only index 0 is checked.
            if (index == 0)
            {
                lrStateAllowed = node.value.stateAllowed;
                lrStateNext = node.value.stateNext;
                // The message depends on where the interpreter is. Outside a list any list command
                // means the list declaration is missing; inside a list, an outside-only command
                // such as EventList is an invalid keyword. Other states produce no message.
                if (node.value.stateAllowed != currentState)
                {
                    switch (currentState)
                    {
                        case OEL_State.Fct_Outside:
                            lr.outputLst.Add(lr.GetLine() + ": EventList declaration missing");
                            lr.error = true;
                            break;
                        case OEL_State.Fct_Inside:
                            lr.outputLst.Add(lr.GetLine() + ": Invalid keyword inside EventList \"" + lr.result[index].strValue + "\"");
                            lr.error = true;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Formats this line's steps and then moves the state machine on. An EventList line gets
        /// the opening &lt;EL&gt; text, the EndList line gets &lt;/EL&gt;, and every other event
        /// inside a list takes the next step index and its formatted text.
        /// </summary>
        private void WriteEventLine(ref LineResult lr)
        {
            #region Write Events
            // Steps are formatted only for error-free, non-empty lines; the state update below
            // runs in both cases.
            if (!lr.error && lr.result.Count != 0)
            {
                foreach (EventInfo eventInfo in lr.Events)
                {
                    // The switch uses the state before this line, so the EventList line is
                    // formatted as an outside line and the EndList line as an inside line.
                    switch (currentState)
                    {
                        case OEL_State.Fct_Outside:
                            // Each new list starts counting steps at 0 and temporary labels at 1
                            // again.
                            eventWriteCnt = -1;
                            temporaryLabelCnt = 0;
                            // Only a line that changes state and has a list index, which is an
                            // EventList line, writes the opening text.
                            if (lrStateNext != OEL_State.None && lr.allEventsIndex != -1)
                            {
                                eventInfo.eventXML = ("<EL N=\"" + lr.allEventsIndex + "\">");
                                eventInfo.id = OEL_ID.Cmd_EventList;
                                // The list start and the list end each get their own fixed step
                                // id, since they are markers rather than commands.
                                eventInfo.oelStep.stepId = 0x0004;
                            }
                            break;
                        case OEL_State.Fct_Inside:
                            if (lrStateNext != OEL_State.None)
                            {
                                // Inside a list, a state-changing line is EndList and writes the
                                // closing text instead of a step.
                                eventInfo.eventXML = ("</EL>");
                                eventInfo.id = OEL_ID.Cmd_EndList;
                                eventInfo.oelStep.stepId = 0x005;
                            }
                            else
                            {
                                if (eventInfo.eventId != OEL_EventId.None)
                                {
                                    // Every event with an id takes the next step index, including
                                    // NoOperation label markers, so label positions computed by
                                    // AddLabel count them as well.
                                    eventWriteCnt++;
                                    lr.allEventsIndex = currentEventList;
                                    OelEventInfoToString(eventInfo, (int)eventInfo.eventId);
                                }
                            }
                            break;
                    }
                }
            }
            #endregion
            #region Correct in case of Error
            // State correction runs for any non-empty line, with or without errors.
            if (lr.result.Count != 0)
            {
                if (lr.error)
                {
                    // last line was bust, so targeted state has to be changed again!
                    if (lrStateNext != OEL_State.None)
                    {
                        // A failed line still moves to the state it was meant to reach. For
                        // example, a duplicate EventList still enters Fct_Inside, so its body is
                        // checked as list content instead of each line reporting a missing
                        // declaration.
                        currentState = lrStateNext;
                    }
                    else
                    {
                        // A failed line that does not change state sets the state to the one its
                        // command requires, as long as CheckState recorded it.
                        if (lrStateAllowed != OEL_State.None)
                        {
                            currentState = lrStateAllowed;
                        }
                    }
                }
                else
                {
                    // A correct line changes state only if its command defines a next state.
                    if (lrStateNext != OEL_State.None)
                    {
                        currentState = lrStateNext;
                    }
                }
            }
            // Leaving a list clears the current list index, so later labels and variable uses are
            // not attached to the closed list.
            if (currentState == OEL_State.Fct_Outside)
            {
                currentEventList = -1;
            }
            #endregion
        }

        /// <summary>
        /// Splits eventData into its two 32-bit halves, stores them with the step id in oelStep,
        /// and writes the step's text according to mode. PreProcess2 calls it again after resolving
        /// a target, which overwrites the text WriteEventLine produced.
        /// </summary>
        public void OelEventInfoToString(EventInfo parEventInfo, int parId)
        {
            uint dataL;
            uint dataH;

            // The low half becomes the data field, for example 0x50000000 from eventData
            // 0x0000000150000000.
            dataL = (uint)(parEventInfo.eventData & 0x00000000FFFFFFFF);
            // The high half becomes the parameter; in the example above it is 1.
            dataH = (uint)((parEventInfo.eventData >> 32) & 0x00000000FFFFFFFF);

            parEventInfo.oelStep.stepId = (ushort)parId;
            // oelStep.parameter keeps only the low 16 bits of the high half (0x12345 becomes
            // 0x2345), while the text forms below print the full 32-bit value.
            parEventInfo.oelStep.parameter = (ushort)dataH;
            parEventInfo.oelStep.data = dataL;
            // The struct form writes "{ id, parameter, data }," with decimal numbers and takes
            // precedence over the hex flag.
            if ((mode & OEL_Mode.StructItem) == OEL_Mode.StructItem)
            {
                parEventInfo.eventXML = ("                                  { " + parId + ", " + dataH + ", " + dataL + " },");
            }
            else
            if ((mode & OEL_Mode.HexEventData) == OEL_Mode.HexEventData)
            {
                // The hex form prints both halves with a 0x prefix, for example P="0x1"
                // D="0x50000000".
                parEventInfo.eventXML = ("<S N=\"" + parId + "\" P=\"0x" + dataH.ToString("X") + "\" D=\"0x" + dataL.ToString("X") + "\" />");
            }
            else
            {
                // The default form prints the same XML element with decimal numbers.
                parEventInfo.eventXML = ("<S N=\"" + parId + "\" P=\"" + dataH + "\" D=\"" + dataL + "\" />");
            }

        }

    }
}
