/*
 * Defines the plain data types a command interpreter builds and searches: command-matching
 * records, a tree of them, and records for events, labels, templates, arrays, variables and
 * conditions. A CmdInterpreterValue holds what identifies one command step (id, allowed and next
 * state, event id, data bit range) plus what it carries (value action, value to set, factor).
 * Every constructor and setter funnels into one Set method, so all unspecified fields get the same
 * defaults: states and event None, bit range -1..-1, value 0, factor 1. CmdInterpreterNode links
 * these values into a decision tree through its next list. Insert uses FindNode to reuse a
 * matching child or append a new one. FindNode also lets generic Value, Variable and
 * VariableArrayPtr children stand for whole families of concrete ids.
 */
using System;
using System.Collections.Generic;

namespace Oel {
    // compile time events data test and value == var
    public class CmdInterpreterValue {
        #region member variables
        // identification of command,  always set
        public OEL_ID id;
        // allowed state in code definition valid values :  OEL_State; All if not set
        public OEL_State stateAllowed;
        // next state to be fixed when found in code definition OEL_State; Unchanged if not set
        public OEL_State stateNext;
        // events to test if a value is greater or lower than a value    OEL_EventId
        public OEL_EventId eventId;
        /// <summary>
        /// Action applied to the value; only the constructor that takes an OEL_ValueAction and the
        /// full Set store anything other than OEL_ValueAction.None.
        /// </summary>
        public OEL_ValueAction valueAction;
        // Syntax int; any value which fits in bits
        public Int32 value2Set;
        // set bits for range or value in data property `
        public Int32 eventDataBitFirst;  // first bit
        public Int32 eventDataBitLast;   //  last bit
        /// <summary>
        /// Multiplier stored with the value; it is 1 on every path except the SetData overload
        /// taking a double, which stores the factor it is given.
        /// </summary>
        public double valueFactor;
        #endregion
        /// <summary>
        /// Starts from the empty state via Reset: id and states None, no event, bit range -1..-1,
        /// value 0, factor 1.
        /// </summary>
        public CmdInterpreterValue() {
            this.Reset();
        }
        #region constructor and setter for compile time testing of events
        // command without value
        public CmdInterpreterValue(OEL_ID parId) {
            // A bit range of -1..-1 is the marker used throughout for a command that carries no
            // data range.
            this.Set(parId, OEL_State.None, OEL_State.None, OEL_EventId.None, -1, -1, OEL_ValueAction.None, 0, 1);
        }
        // command with state only
        public CmdInterpreterValue(OEL_ID parId, OEL_State parStateAllowed, OEL_State parStateNext) {
            this.Set(parId, parStateAllowed, parStateNext, OEL_EventId.None, -1, -1, OEL_ValueAction.None, 0, 1);
        }
        //  command with events which has values to set
        public CmdInterpreterValue(OEL_ID parId, OEL_EventId parEventId, int parEventDataBitFirst, int parEventDataBitLast) {
            this.Set(parId, OEL_State.None, OEL_State.None, parEventId, parEventDataBitFirst, parEventDataBitLast, OEL_ValueAction.None, 0, 1.0);
        }
        //  command with events which has values to set
        public CmdInterpreterValue(OEL_ID parId, OEL_EventId parEventId, int parEventDataBitFirst, int parEventDataBitLast, OEL_ValueAction parValueAction) {
            this.Set(parId, OEL_State.None, OEL_State.None, parEventId, parEventDataBitFirst, parEventDataBitLast, parValueAction, 0, 1.0);
        }
        /// <summary>
        /// Gives the same field values as the four-argument state constructor called with both
        /// states None, but goes through SetId.
        /// </summary>
        public CmdInterpreterValue(OEL_ID parId, OEL_EventId parEventId) {
            this.SetId(parId, parEventId);
        }
        /// <summary>
        /// States and event only; no data range, so the bits stay -1..-1.
        /// </summary>
        public CmdInterpreterValue(OEL_ID parId, OEL_State parStateAllowed, OEL_State parStateNext,
                                                 OEL_EventId parEventId) {
            this.Set(parId, parStateAllowed, parStateNext, parEventId,
                              -1, -1, OEL_ValueAction.None, 0, 1);

        }
        // set event time comparison with new value,  index may follow
        public CmdInterpreterValue(OEL_ID parId,
                                                 OEL_State parStateAllowed, OEL_State parStateNext,
                                                 OEL_EventId parEventId,
                                                 Int32 parEventDataBitFirst, Int32 parEventDataBitLast, Int32 parValue2Set) {
            // Stores a value to set together with the event and bit range; the action stays None
            // and the factor stays 1.
            this.Set(parId, parStateAllowed, parStateNext,
                               parEventId, parEventDataBitFirst, parEventDataBitLast,
                               OEL_ValueAction.None,
                               parValue2Set, 1);
        }
        // set value, no event
        public CmdInterpreterValue(OEL_ID parId,
                                                 OEL_State parStateAllowed, OEL_State parStateNext,
                                                 Int32 parEventDataBitFirst, Int32 parEventDataBitLast) {
            this.Set(parId, parStateAllowed, parStateNext,
                              OEL_EventId.None, parEventDataBitFirst, parEventDataBitLast,
                              OEL_ValueAction.None,
                              0, 1);
        }
        // test and set event data  for timed events test >, <, == or set
        public CmdInterpreterValue(OEL_ID parId,
                                                Int32 parEventDataBitFirst, Int32 parEventDataBitLast) {
            // The literal 0 is an int, so overload resolution picks the Int32 SetData overload:
            // value2Set becomes 0 and valueFactor stays 1, not 0.
            this.SetData(parId, parEventDataBitFirst, parEventDataBitLast, 0);
        }
        /// <summary>
        /// A double argument selects the factor overload of SetData, so value2Set is 0 and
        /// valueFactor takes the given factor, e.g. 0.1.
        /// </summary>
        public CmdInterpreterValue(OEL_ID parId, Int32 parEventDataBitFirst, Int32 parEventDataBitLast, double parValueFactor)
        {
            this.SetData(parId, parEventDataBitFirst, parEventDataBitLast, parValueFactor);
        }
        // test and set event data  for timed events test >, <, == or set

        public CmdInterpreterValue(OEL_ID parId,
                                                Int32 parEventDataBitFirst, Int32 parEventDataBitLast, Int32 parValue2Set) {
            // An Int32 value selects the integer SetData overload: value2Set is stored and
            // valueFactor stays 1.
            this.SetData(parId, parEventDataBitFirst, parEventDataBitLast, parValue2Set);
        }
        /// <summary>
        /// Restores the defaults every other path also uses, so a reused value does not keep fields
        /// from an earlier command.
        /// </summary>
        public void Reset() {
            this.Set(OEL_ID.None, OEL_State.None, OEL_State.None, OEL_EventId.None,
                           -1, -1, OEL_ValueAction.None,
                           0, 1);
        }
        /// <summary>
        /// The only place where fields are written; every constructor and setter of this class, and
        /// CmdInterpreterNode, goes through it. A new field therefore needs a parameter here and a
        /// default at each caller.
        /// </summary>
        public void Set(OEL_ID parId,
                                         OEL_State parStateAllowed, OEL_State parStateNext,
                                         OEL_EventId parEventId,
                                         Int32 parEventDataBitFirst, Int32 parEventDataBitLast,
                                         OEL_ValueAction parValueAction,
                                         Int32 parValue2Set, double parValueFactor) {
            this.id = parId;
            this.eventId = parEventId;
            this.eventDataBitFirst = parEventDataBitFirst;
            this.eventDataBitLast = parEventDataBitLast;
            this.stateNext = parStateNext;
            this.stateAllowed = parStateAllowed;
            this.valueAction = parValueAction;
            this.value2Set = parValue2Set;
            this.valueFactor = parValueFactor;
        }
        /// <summary>
        /// Keeps only the id; every other field is set back to its default.
        /// </summary>
        public void SetId(OEL_ID parId) {
            this.Set(parId, OEL_State.None, OEL_State.None, OEL_EventId.None,
                              -1, -1, OEL_ValueAction.None,
                              0, 1);

        }
        /// <summary>
        /// Keeps the id and event id; states, bit range, action, value and factor go back to their
        /// defaults.
        /// </summary>
        public void SetId(OEL_ID parId, OEL_EventId parEventId) {
            this.Set(parId, OEL_State.None, OEL_State.None, parEventId,
                             -1, -1, OEL_ValueAction.None,
                             0, 1);
        }

        /// <summary>
        /// Integer overload: the last argument becomes value2Set and the factor is forced to 1.
        /// </summary>
        public void SetData(OEL_ID parId,
                                         Int32 parEventDataBitFirst, Int32 parEventDataBitLast, Int32 parValue2Set)
        {
            this.Set(parId, OEL_State.None, OEL_State.None, OEL_EventId.None,
                             parEventDataBitFirst, parEventDataBitLast, OEL_ValueAction.None,
                             parValue2Set, 1);
        }   
        /// <summary>
        /// Factor overload: the last argument becomes valueFactor and value2Set is forced to 0; an
        /// integer literal argument would pick the other overload instead.
        /// </summary>
        public void SetData(OEL_ID parId,
                                        Int32 parEventDataBitFirst, Int32 parEventDataBitLast, double parValueFactor)
        {
            this.Set(parId, OEL_State.None, OEL_State.None, OEL_EventId.None,
                             parEventDataBitFirst, parEventDataBitLast, OEL_ValueAction.None,
                             0, parValueFactor);
        }
        
        #endregion

    }
    // only one parameter in linked list
    public class CmdInterpreterNode {
        #region member variables
        // next possible command identification in decision tree tree
        public List<CmdInterpreterNode> next;
        /// <summary>
        /// Matching criteria and payload of this node; the root made by the default constructor
        /// holds the empty reset value.
        /// </summary>
        public CmdInterpreterValue value;
        #endregion

        /// <summary>
        /// Both fields are created here, so value and next are non-null for every node built
        /// through this constructor.
        /// </summary>
        public CmdInterpreterNode() {
            this.value = new CmdInterpreterValue();
            this.next = new List<CmdInterpreterNode>();
        }
        /// <summary>
        /// Unpacks the value; only id, states, event id and bit range take part in matching, while
        /// action, value2Set and factor are stored only when a new child is created.
        /// </summary>
        public CmdInterpreterNode Insert(CmdInterpreterValue val) {
            return this.Insert(val.id, val.stateAllowed, val.stateNext,
                            val.eventId, val.eventDataBitFirst, val.eventDataBitLast, val.valueAction,
                            val.value2Set, val.valueFactor);
        }
        /// <summary>
        /// Returns the child matching the key fields, creating and appending it if none exists, so
        /// callers can chain Insert calls to build one path of the tree. When a child already
        /// matches, its stored action, value and factor are kept and the new ones are discarded.
        /// </summary>
        public CmdInterpreterNode Insert(OEL_ID parId,
                                                 OEL_State parStateAllowed, OEL_State parStateNext,
                                                 OEL_EventId parEventId, Int32 parEventDataBitFirst, Int32 parEventDataBitLast,
                                                 OEL_ValueAction parValueAction,
                                                 Int32 parValue2Set, double parValueFactor) {
            CmdInterpreterNode entry = null;
            // allValues is false, so the Value wildcard never matches here. The Variable and
            // VariableArrayPtr branches still apply, so inserting e.g. Variable_Global with bits
            // 0..7 reuses an existing Variable child with bits 0..7.
            entry = FindNode(parId, parStateAllowed, parStateNext,
                                         parEventId, parEventDataBitFirst, parEventDataBitLast, false);
            if (entry == null) {
                entry = new CmdInterpreterNode();
                entry.value.Set(parId, parStateAllowed, parStateNext,
                                        parEventId, parEventDataBitFirst, parEventDataBitLast,
                                        parValueAction,
                                        parValue2Set, parValueFactor);
                // Appending keeps children in insertion order, which decides which child FindNode
                // returns when several could match.
                this.next.Add(entry);
            }
            return entry;
        }

        public void DumpValue(string outTxt) {
        }
        // all value only for input events
        public CmdInterpreterNode FindNode(OEL_ID parId,
                                                 OEL_State parStateAllowed, OEL_State parStateNext,
                                                 OEL_EventId parEventId, Int32 parEventDataBitFirst, Int32 parEventDataBitLast,
                                                 bool allValues) {
            CmdInterpreterNode retNode = null;
            for (int i = 0; i < this.next.Count; i++) {
                // Exact key match; action, value2Set and valueFactor are not compared.
                if (this.next[i].value.id == parId
                              && this.next[i].value.stateAllowed == parStateAllowed
                              && this.next[i].value.stateNext == parStateNext
                              && this.next[i].value.eventId == parEventId
                              && this.next[i].value.eventDataBitFirst == parEventDataBitFirst
                              && this.next[i].value.eventDataBitLast == parEventDataBitLast) {
                    retNode = this.next[i];
                    break;
                }
                // all values for data > 2000
                else if (allValues && this.next[i].value.id == OEL_ID.Value
                                && this.next[i].value.eventDataBitFirst == parEventDataBitFirst
                                && this.next[i].value.eventDataBitLast == parEventDataBitLast
                                && (int)parId >= 2000
                                    && (int)parId <= 3999) {
                    retNode = this.next[i];
                    break;
                }
                else if (this.next[i].value.id == OEL_ID.Variable
                                && this.next[i].value.eventDataBitFirst == parEventDataBitFirst
                                && this.next[i].value.eventDataBitLast == parEventDataBitLast
                                && (parId == OEL_ID.Variable_Persistent
                                    || parId == OEL_ID.Variable_PersistentArray
                                    || parId == OEL_ID.Variable_Global
                                    || parId == OEL_ID.Variable_GlobalArray
                                    || parId == OEL_ID.Template_Variable
                                    || parId == OEL_ID.Template_VariableArray
                                    || parId == OEL_ID.Variable_Local
                                    || parId == OEL_ID.Variable_LocalArray)) {
                    retNode = this.next[i];
                    break;
                }
                else if (this.next[i].value.id == OEL_ID.VariableArrayPtr
                             && this.next[i].value.eventDataBitFirst == parEventDataBitFirst
                             && this.next[i].value.eventDataBitLast == parEventDataBitLast
                             && (parId == OEL_ID.Variable_GlobalArrayPtr
                                 || parId == OEL_ID.Variable_LocalArrayPtr
                                 || parId == OEL_ID.Variable_PersistentArrayPtr
                                 || parId == OEL_ID.Template_VariableArrayPtr)) {
                    retNode = this.next[i];
                    break;
                }

            }
            // null when no child matches; Insert relies on this to decide that a new child is
            // needed.
            return retNode;
        }

        /// <summary>
        /// Index-based search that compares only ids and ignores states, event and bit range. It
        /// applies the same Value, Variable and VariableArrayPtr family rules as the other overload
        /// and returns the child index, or -1 if none matches. Passing a previous result plus one
        /// continues the search after it; startIndex must not be negative, since next[-1] throws.
        /// </summary>
        public Int32 FindNode(OEL_ID parId, Int32 startIndex, bool allValues)
        {
            Int32 retNode =  -1;
            for (int i = startIndex; i < this.next.Count; i++) {
                if (this.next[i].value.id == parId) {
                    retNode = i;
                    break;
                }
                // all values for data > 2000
                if (allValues && this.next[i].value.id == OEL_ID.Value
                                    && (int)parId >= 2000
                                        && (int)parId <= 3999) {
                    retNode = i;
                    break;
                }
                if (this.next[i].value.id == OEL_ID.Variable
                            && (parId == OEL_ID.Variable_Global
                                || parId == OEL_ID.Variable_GlobalArray
                                || parId == OEL_ID.Variable_Persistent
                                || parId == OEL_ID.Variable_PersistentArray
                                || parId == OEL_ID.Template_Variable
                                || parId == OEL_ID.Template_VariableArray
                                || parId == OEL_ID.Variable_Local
                                || parId == OEL_ID.Variable_LocalArray)) {
                    retNode = i;
                    break;
                }
                if (this.next[i].value.id == OEL_ID.VariableArrayPtr
                            && (parId == OEL_ID.Variable_GlobalArrayPtr
                                || parId == OEL_ID.Variable_PersistentArrayPtr
                                || parId == OEL_ID.Variable_LocalArrayPtr
                                || parId == OEL_ID.Template_VariableArrayPtr)) {
                    retNode = i;
                    break;
                }
            }

            return retNode;
        }


        #region setter
        /// <summary>
        /// Overwrites this node's own value with the key fields; action becomes None, value2Set 0
        /// and factor 1.
        /// </summary>
        public void Set(OEL_ID parId, OEL_State parStateAllowed, OEL_State parStateNext,
                                                OEL_EventId parEventId, Int32 parEventDataBitFirst, Int32 parEventDataBitLast) {
            this.value.Set(parId, parStateAllowed, parStateNext,
                                  parEventId, parEventDataBitFirst, parEventDataBitLast,
                                  OEL_ValueAction.None, 0, 1);
        }
        public void SetId(OEL_ID parId, OEL_EventId parEventId) {
            this.value.SetId(parId, parEventId);
        }

        public void SetData(OEL_ID parId,
                                                Int32 parEventDataBitFirst, Int32 parEventDataBitLast) {
            // The int literal -1 selects the integer SetData overload, so value2Set becomes -1 and
            // valueFactor stays 1.
            this.value.SetData(parId, parEventDataBitFirst, parEventDataBitLast, -1);
        }
        #endregion

    }
    //  collect event command in Eventlist for every event
    public class EventEntry {
        #region member variables
        public string name;
        public Int32 line;
        #endregion
        public EventEntry() {
            this.name = "";
            this.line = 0;
        }
        public EventEntry(string parName, Int32 parLine) {
            this.name = parName;
            this.line = parLine;
        }
        public void Dump() {
        }

    }
    // collect all works off commands
    public class LabelEntry {
        #region member variables
        public string name;
        public Int32 line;
        /// <summary>
        /// eventList and eventline are -1 in the default constructor, the marker for no event
        /// position.
        /// </summary>
        public int eventList;
        public int eventline;
        #endregion
        public LabelEntry() {
            this.name = "";
            this.line = 0;
            this.eventList = -1;
            this.eventline = -1;
        }
        public LabelEntry(string parName, Int32 parLine, int parEventList, int parEventLine) {
            this.name = parName;
            this.line = parLine;
            this.eventList = parEventList;
            this.eventline = parEventLine;
        }
        public void Dump() {
        }

    }


    // store line template definitions
    public class TemplateEntry {
        #region member variables
        public string name;
        public Int32 codeNameLine;
        /// <summary>
        /// Unsigned count of template parameters; 0 in the default constructor.
        /// </summary>
        public UInt32 templateParamCnt;
        /// <summary>
        /// Initialized at declaration, so the list exists for both constructors, including the one
        /// that does not touch it.
        /// </summary>
        public List<LineResult> lineTemplate = new List<LineResult>();
        #endregion

        public TemplateEntry() {
            this.name = "";
            this.codeNameLine = 0;
            this.templateParamCnt = 0;
            this.lineTemplate.Clear();
        }
        public TemplateEntry(string parName, Int32 parCodeNameLine, UInt32 parTemplateParamCnt) {
            this.name = parName;
            this.codeNameLine = parCodeNameLine;
            this.templateParamCnt = parTemplateParamCnt;
        }
        public void Dump() {
        }
    }

    // index is start index in variable  
    public class ArrayEntry {
        #region member variables
        public string name;
        public Int32 size;
        public OEL_ID id;
        #endregion
        public ArrayEntry() {
            this.name = "";
            this.size = 0;
            this.id = OEL_ID.None;
        }

        public ArrayEntry(string parName, OEL_ID parId, Int32 parSize) {
            this.name = parName;
            this.id = parId;
            this.size = parSize;
        }
        public void Dump() {
        }
        /// <summary>
        /// Formats as, for example, " Name(arr) Id(None) Size(0)"; the enum id prints by its name.
        /// </summary>
        public override string ToString() {
            string retS;
            retS = " Name(" + this.name + ") Id(" + this.id + ") Size(" + this.size + ")";

            return retS;
        }
    }
    // index is start index in variable  
    public class VariableEntry {
        #region member variables
        public string nameFull;
        public OEL_ID id;
        /// <summary>
        /// varId and index both default to 0 in the parameterless constructor.
        /// </summary>
        public int varId;
        public int index;
        public string nameVariable;
        /// <summary>
        /// where the variable is used ( eventList and line)
        /// </summary>
        public List<VariableEntryUse> use;
        #endregion
        public VariableEntry() {
            this.nameFull = "";
            this.nameVariable = "";
            this.id = OEL_ID.None;
            this.varId = 0;
            this.index = 0;
            // Both constructors create an empty use list, so ToString can enumerate it directly.
            this.use = new List<VariableEntryUse>();
        }

        public VariableEntry(string parNameFull, string parNameVariable, OEL_ID parId, int parVarId, int parIndex) {
            this.nameFull = parNameFull;
            this.nameVariable = parNameVariable;
            this.id = parId;
            this.varId = parVarId;
            this.index = parIndex;
            this.use = new List<VariableEntryUse>();
        }
        public void Dump() {
        }
        /// <summary>
        /// Header line followed by one line per use. For example, one use in event list 2 at line
        /// "14" gives the header, a newline, then "  EventList(2) LineNr(14)".
        /// </summary>
        public override string ToString() {
            string retS;
            retS = " Name(" + this.nameFull + ") Id(" + this.id + ") VarId(" + this.varId + ")";
            foreach (VariableEntryUse entry in this.use) {
                retS += Environment.NewLine;
                retS += entry.ToString();
            }
            return retS;
        }
    }
    // where the variable is used ( eventList and line)
    public class VariableEntryUse {
        #region member variables
        public Int32 eventList;
        /// <summary>
        /// Line reference kept as a string, unlike the Int32 line fields of EventEntry and
        /// LabelEntry.
        /// </summary>
        public string lineNr;
        #endregion
        public VariableEntryUse() {
            // -1 marks a use not tied to any event list; lineNr starts as an empty string.
            this.eventList = -1; ;
            this.lineNr = "";
        }
        public VariableEntryUse(Int32 parEventList, string parLineNr) {
            this.eventList = parEventList;
            this.lineNr = parLineNr;
        }
        public void Dump() {
        }
        public override string ToString() {
            string retS;
            retS = "  EventList(" + this.eventList + ") LineNr(" + this.lineNr + ")";
            return retS;
        }
    }

    /// <summary>
    /// Pairs an OEL_State with an index; a reset condition holds None and -1.
    /// </summary>
    public class CmdInterpreterCondition {
        #region member variables
        public OEL_State state;
        public Int32 index;
        #endregion

        public CmdInterpreterCondition() {
            // Same defaults as Reset, so a new condition and a reset one are indistinguishable.
            this.Reset();
        }
        public CmdInterpreterCondition(OEL_State parState, Int32 parIndex) {
            this.state = parState;
            this.index = parIndex;
        }
        public void Reset() {
            this.state = OEL_State.None;
            this.index = -1;
        }
    }
}
