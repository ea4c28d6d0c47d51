/*
 * Holds the data passed between the compiler passes. A LineResult keeps one source line's text,
 * its tokens as LineResultEntry items, its messages, its events and indexes into the interpreter's
 * tables. AnaylzeResult collects these lines together with global errors and the event list and
 * step counts, while EventInfo and CompileError carry one event and one global message. The Set
 * methods copy an object so that a template body can be reused for every call.
 */
using System.Collections.Generic;

namespace Oel
{
    /// <summary>
    /// One token: start and length are character positions in the source line; valueIndex is -1
    /// unless the token is a value, and arrayIndex stays -1 until DoPreProcessArray reads an index.
    /// </summary>
    public class LineResultEntry
    {
        public int start;
        public int length;
        public OEL_ID id;
        public string strValue;
        public int value;
        /// <summary>
        /// Zero-based order among the valid values on the same line, used to bind template
        /// parameters.
        /// </summary>
        public int valueIndex;
        public int arrayIndex;
        public string arrayName;

        public LineResultEntry()
        {
            start = 0;
            length = 0;
            id = OEL_ID.None;
            strValue = "";
            valueIndex = -1;

            value = 0;
            arrayIndex = -1;
            arrayName = "";
        }

        public void Dump()
        {
        }
        /// <summary>
        /// Copies every field; the strings can be shared because strings are immutable.
        /// </summary>
        public void Set(LineResultEntry parLRE)
        {
            start = parLRE.start;
            length = parLRE.length;
            id = parLRE.id;
            strValue = parLRE.strValue;
            value = parLRE.value;
            valueIndex = parLRE.valueIndex;

            arrayIndex = parLRE.arrayIndex;
            arrayName = parLRE.arrayName;
        }
    }

    /// <summary>
    /// One source line after analysis. lineNr is zero-based and is shared by all lines expanded
    /// from the same template call.
    /// </summary>
    public class LineResult
    {
        public bool error;
        public int lineNr;
        public int lineInTemplate;
        public int allTemplatesIndex;
        public int allEventsIndex;
        public int allLabelsIndex;
        public OEL_State lineState;
        public int valueCnt;
	    public string text;
        
	    public List<LineResultEntry> result = new List<LineResultEntry>();
        public List<string> outputLst = new List<string>();
        public List<EventInfo> Events = new List<EventInfo>();

        /// <summary>
        /// Reset does not touch lineNr, lineInTemplate or result, so those are set here or by the
        /// caller.
        /// </summary>
        public LineResult()
        {
            Reset();

            lineNr = 0;
            lineInTemplate = -1;
        }


        /// <summary>
        /// Builds the one-based prefix used in messages: lineNr 4 with lineInTemplate 1 gives
        /// Line(5) Template(2).
        /// </summary>
        public string GetLine()
        {
            string s = "Line(" + (lineNr + 1).ToString();
            if (lineInTemplate != -1)
            {
                s = s + ") Template(" + (lineInTemplate + 1).ToString();
            }
            s += ")";
            return s;
        }
        /// <summary>
        /// Copies a line with new entry and event objects, so edits to the copy's tokens during
        /// template expansion leave the template body unchanged.
        /// </summary>
        public void Set(LineResult parLR)
        {
            error = parLR.error;
            lineNr = parLR.lineNr;
            lineInTemplate = parLR.lineInTemplate;
            allTemplatesIndex = parLR.allTemplatesIndex;
            allEventsIndex = parLR.allEventsIndex;
            allLabelsIndex = parLR.allLabelsIndex;
            lineState = parLR.lineState;
            valueCnt = parLR.valueCnt;
            text = parLR.text;
            result.Clear();
            outputLst.Clear();
            Events.Clear();
            for (int i = 0; i < parLR.result.Count; i++)
            {
                LineResultEntry lr = new LineResultEntry();
                lr.Set(parLR.result[i]);
                result.Add(lr);
            }

            for (int i = 0; i < parLR.outputLst.Count; i++)
            {
                string lr = parLR.outputLst[i];
                outputLst.Add(lr);
            }

            for (int i = 0; i < parLR.Events.Count; i++)
            {
                EventInfo lr = new EventInfo();
                lr.Set(parLR.Events[i]);
                Events.Add(lr);
            }
        }
        public void Dump()
        {
        }
        public void DumpLine()
        {
        }

        /// <summary>
        /// Clears messages, events and table indexes but keeps the result entries.
        /// </summary>
        public void Reset()
        {
            outputLst.Clear();
            Events.Clear();
            error = false;
            allEventsIndex = -1;
            allLabelsIndex = -1;
            allTemplatesIndex = -1;
            lineState = OEL_State.None;
            valueCnt = 0;
            text = "";
        }

        /// <summary>
        /// Appends one token entry; arrayIndex and arrayName keep their defaults until
        /// DoPreProcessArray sets them.
        /// </summary>
        public void Add(string parStrValue, int parPosition, int parLength, int parValue, OEL_ID parId, int parValueIndex)
        {
            LineResultEntry lr = new LineResultEntry();
            lr.strValue = parStrValue;
            lr.value = parValue;
            lr.start = parPosition;
            lr.length = parLength;
            lr.id = parId;
            lr.valueIndex = parValueIndex;
            result.Add(lr);
        }
    }

    /// <summary>
    /// Collects all lines of one compile plus global errors and counts. Reset clears the counts and
    /// global errors but not the line list.
    /// </summary>
    public class AnaylzeResult
    {
        public bool errorGlobal;
        public void Dump()
        {
        }

        public List<LineResult> line = new List<LineResult>();
        public List<CompileError> outputLstGlobal = new List<CompileError>();

        public int nrEventLists = 0;
        public int nrSteps = 0;

        public AnaylzeResult()
        {
            Reset();
        }

        public void Reset()
        {
            outputLstGlobal.Clear();
            errorGlobal = false;
            nrEventLists = 0;
            nrSteps = 0;
        }
    }
    
    public class EventInfo
    {
        public string eventXML;
        public ulong eventData;
        public OEL_EventId eventId;
        public string value;
        public OEL_ID id;
        public Oel_Step oelStep = new Oel_Step();

        public EventInfo()
        {
            eventData = 0;
            eventId = OEL_EventId.None;
            value = "";
            id = OEL_ID.None;
            eventXML = "";
            oelStep.Reset();
        }
        /// <summary>
        /// A None event id leaves both the event id and the id as they were.
        /// </summary>
        public void SetEvent(OEL_EventId parEventId, OEL_ID parId)
        {
            if (parEventId != OEL_EventId.None)
            {
                eventId = parEventId;
                id = parId;
            }
        }
        public void Set( EventInfo parEI)
        {
            eventXML = parEI.eventXML;
            eventData = parEI.eventData;
            eventId = parEI.eventId;
            value = parEI.value;
            id = parEI.id;
            oelStep = parEI.oelStep;
        }
        public void Dump()
        {
        }
    }

    /// <summary>
    /// Pairs a global error code with its message; DoWriteEventList prints the message and passes
    /// the code to CompileInfo.
    /// </summary>
    public class CompileError
    {
        public OEL_Error error = OEL_Error.None;
        public string txt = "";

        public CompileError()
        {
        }
        public CompileError(OEL_Error parError, string parTxt)
        {
            txt = parTxt;
            error = parError;
        }
    }
}
