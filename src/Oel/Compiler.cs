/*
 * Turns source lines into event lists. A keyword regex built from a Syntax object tokenizes each
 * line, and a fixed series of passes then expands template calls, sizes arrays, runs the
 * Interpreter's two preprocessing passes, numbers labels and checks variables. A final pass writes
 * steps into OelData and builds the text outputs. The compiler and its interpreter share state
 * across these passes, including the template, array, label and variable tables and the configured
 * limits, so Compile resets both before each run and calls the passes in that order. Problems are
 * gathered as per-line and global messages, and Compile reports success only when none were
 * recorded.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Oel
{
    /// <summary>
    /// Owns one Syntax and one Interpreter for its whole life; Reset clears their state but keeps
    /// the same objects.
    /// </summary>
    public class Compiler
    {
        public Syntax m_Syntax;
        public Interpreter interpreter;
        /// <summary>
        /// Rebuilt by ResetSyntax whenever the keyword list changes; AnalyzeLine relies on its
        /// numbered groups lining up with the Syntax indexes passed to GetIDByIndex.
        /// </summary>
        public Regex regEx;

        /// <summary>
        /// Kept equal to interpreter.Mode by the Mode setter; assigning the field directly skips
        /// that step. DoWriteEventList tests the Dump flag through the property.
        /// </summary>
        public OEL_Mode mode = OEL_Mode.None;
        public OEL_Mode Mode
        {
            get { return mode; }
            set
            {
                mode = value;
                interpreter.Mode = value;
            }
        }

        /// <summary>
        /// These limit properties store nothing themselves: they read and write the interpreter's
        /// fields, which DoPreProcessVariable and DoWriteEventList compare against the counts found
        /// in the source.
        /// </summary>
        public int MaxVolatileVariableCount
        {
            get { return interpreter.maxVolatileVariableCount; }
            set { interpreter.maxVolatileVariableCount = value; }
        }
        public int MaxPersitentVariableCount
        {
            get { return interpreter.maxPersitentVariableCount; }
            set { interpreter.maxPersitentVariableCount = value; }
        }
        public int MaxEventListCount
        {
            get { return interpreter.maxEventListCount; }
            set { interpreter.maxEventListCount = value; }
        }
        public int MaxStepCount
        {
            get { return interpreter.maxStepCount; }
            set { interpreter.maxStepCount = value; }
        }

        /// <summary>
        /// Both objects must exist before Reset, because Reset clears the interpreter and
        /// ResetSyntax builds the regex from the syntax's keyword pattern.
        /// </summary>
        public Compiler()
        {
            m_Syntax = new Syntax();
            interpreter = new Interpreter();

            Reset();
        }

        /// <summary>
        /// Clears the interpreter and rebuilds the syntax with ClearList(true), unlike the partial
        /// rebuild AnalyzeLine does after a template definition; Compile calls this at the start of
        /// every run.
        /// </summary>
        public void Reset()
        {
            interpreter.Reset();
            ResetSyntax(true);
        }

        /// <summary>
        /// The regex reads m_strKeywords only after the three Syntax calls, so it reflects the list
        /// they just rebuilt. ExplicitCapture makes only named groups capture, so groups after 0
        /// are the keyword groups in pattern order. IgnorePatternWhitespace makes unescaped
        /// whitespace in the pattern insignificant and lets # start a pattern comment.
        /// </summary>
        private void ResetSyntax(bool clear)
        {
            m_Syntax.ClearList(clear);
            m_Syntax.CreateList();
            m_Syntax.CompileKeywords();

            regEx = null;
            regEx = new Regex(m_Syntax.m_strKeywords,
                                        RegexOptions.IgnoreCase
                                        | RegexOptions.ExplicitCapture
                                        | RegexOptions.Singleline
                                        | RegexOptions.IgnorePatternWhitespace);
        }

        /// <summary>
        /// Splits one source line into LineResultEntry tokens. Each regex match becomes an entry
        /// whose id comes from the first keyword group that captured. Text the pattern skips
        /// between matches is dropped, and only the trimmed text after the last match is kept, as
        /// an Unknown entry. Values that GetValue accepts are numbered 0, 1, 2 in order through
        /// valueIndex, which template expansion later uses to bind parameters. A line that starts
        /// with a template definition adds the template name to the syntax.
        /// </summary>
        public void AnalyzeLine( string line, ref LineResult result, bool filterTemplate)
        {
            int j;
            string strValue;
            int data = -1;
            Match regExmatch;
            int gIndex = 0;

            // Reset clears messages and events but not the result entries, so the caller passes a
            // LineResult whose result list is empty, as DoAnalyse does by creating a new one per
            // line.
            result.Reset();

            // Only the stored text is end-trimmed; matching runs on the untrimmed line, so match
            // positions stay relative to the original text.
            result.text = line.TrimEnd();

            regExmatch = regEx.Match(line);

            while (regExmatch.Success)
            {
                data = -1;
                if (regExmatch.Value.Length > 0)
                {
                    if (regExmatch.Groups.Count > 1)
                    {
                        // Group 0 is the whole match, so the first later group with a capture
                        // gives a zero-based keyword index: a match captured by group 3 gives data
                        // 2, which GetIDByIndex turns into an id.
                        for (j = 1; j < regExmatch.Groups.Count; j++)
                        {
                            if (regExmatch.Groups[j].Captures.Count > 0)
                            {
                                data = j - 1; break;
                            }
                        }
                    }
                }

                // A match with no capturing group, or an empty match, stays Unknown with value 0
                // and valueIndex -1.
                OEL_ID id = OEL_ID.Unknown;
                int value = 0;

                bool validValue = false;
                if (data != -1)
                {
                    id = m_Syntax.GetIDByIndex(data);
                    validValue = GetValue(id, regExmatch.Value, out value);
                    // Counting before Add lets valueCnt - 1 be this token's own index: for a
                    // command followed by 5 and a hex value, the 5 gets valueIndex 0 and the hex
                    // value gets 1, while the command gets -1 if GetValue rejects its id.
                    result.valueCnt += validValue ? 1 : 0;
                }

                result.Add(regExmatch.Value,
                           regExmatch.Index,
                           regExmatch.Length,
                           value,
                           id,
                           validValue ? result.valueCnt - 1 : -1);

                // gIndex marks the end of the last match, so after the loop it is where unmatched
                // trailing text starts; with no match at all it stays 0, and the whole line
                // becomes one Unknown entry unless it is blank.
                gIndex = regExmatch.Index + regExmatch.Length;
                regExmatch = regExmatch.NextMatch();
            }

            if (gIndex != line.Length)
            {
                strValue = line.Substring(gIndex, line.Length - gIndex);
                strValue = strValue.Trim();
                if (strValue.Length != 0)
                {
                    // Start and length cover the untrimmed tail even though the stored text is
                    // trimmed.
                    result.Add(strValue, gIndex, line.Length - gIndex, 0, OEL_ID.Unknown, -1);
                }
            }
            // A definition needs the keyword and a name as its first two entries. The name is
            // added as a template keyword and the regex is rebuilt without a full clear, so only
            // lines analysed after this one can match the new name.
            if (result.result.Count > 1)
            {
                if (result.result[0].id == OEL_ID.Cmd_Template)
                {
                    m_Syntax.AddTemplate(OEL_Type.Template, OEL_ID.Cmd_Template, result.result[1].strValue, true);
                    ResetSyntax(false);
                }
            }
        }

        /// <summary>
        /// Converts a token's text to an int for its id and returns whether the id takes a value.
        /// Fixed prefixes are skipped by position (5, 2, 6 or 7 characters), so tokens must already
        /// have the shape the keyword regex accepts. Parse failures throw to the caller, except in
        /// the scene and group cases, where they are caught; those cases leave 0 and still return
        /// true.
        /// </summary>
        private bool GetValue(OEL_ID parId, string parStrValue, out int parIntValue)
        {
            bool boolRes = true;
            parIntValue = 0;
            string s;
            int i, j;

            switch (parId)
            {
                case OEL_ID.Value_Decimal:
                    parIntValue = int.Parse(parStrValue);
                    break;

                // Only the first character after the five-character prefix counts, upper-cased
                // first, so B or b gives 1.
                case OEL_ID.Value_Port:
                    s = parStrValue.Substring(5);
                    s = s.ToUpper();
                    parIntValue = s[0] - 'A';
                    break;

                // The two leading characters are skipped and the rest is read as hex, so a token
                // ending in 1F gives 31.
                case OEL_ID.Value_Hex:
                    s = parStrValue.Substring(2);
                    parIntValue = Int32.Parse(s, System.Globalization.NumberStyles.HexNumber);
                    break;

                // These level ids, and the fade, status and dtr ids further down, take nothing
                // from the text; each maps to the fixed code given.
                case OEL_ID.Value_Level:
                    parIntValue = 0;
                    break;
                case OEL_ID.Value_LevelMax:
                    parIntValue = 2;
                    break;
                case OEL_ID.Value_LevelPowerOn:
                    parIntValue = 3;
                    break;
                case OEL_ID.Value_LevelFailure:
                    parIntValue = 4;
                    break;
                case OEL_ID.Value_LevelPhysMin:
                    parIntValue = 5;
                    break;

                // The number after a six-character prefix is offset by 16, so 3 gives 19.
                case OEL_ID.Value_SceneX:
                case OEL_ID.Value_SceneXX:
                    try
                    {
                        s = parStrValue.Substring(6);
                        s = s.ToUpper();
                        parIntValue = int.Parse(s);
                        parIntValue = parIntValue + (16);
                    }
                    catch
                    {
                    }
                    break;

                // Same layout as the scene case with an offset of 24, so 2 gives 26.
                case OEL_ID.Value_Group:
                    try
                    {
                        s = parStrValue.Substring(6);
                        s = s.ToUpper();
                        parIntValue = int.Parse(s);
                        parIntValue = parIntValue + (24);
                    }
                    catch
                    {
                    }
                    break;

                case OEL_ID.Value_FadeRate:
                    parIntValue = 22;
                    break;
                case OEL_ID.Value_FadeTime:
                    parIntValue = 23;
                    break;
                case OEL_ID.Value_Status:
                    parIntValue = (26);
                    break;
                case OEL_ID.Value_Dtr:
                    parIntValue = (27);
                    break;

                // The first character is skipped and each later digit is shifted in from the
                // right: digits 101 give 1, then 2+0=2, then 4+1=5.
                case OEL_ID.Value_Binary:
                    for (i = 1; i < parStrValue.Length; i++)
                    {
                        s = parStrValue.Substring(i, 1);
                        parIntValue = (parIntValue << 1);
                        parIntValue = (parIntValue + int.Parse(s));
                    }
                    break;

                // Variable tokens are accepted as values with number 0; DoPreProcessArray and the
                // interpreter work from their text instead.
                case OEL_ID.Variable_Global:
                case OEL_ID.Variable_Persistent:
                case OEL_ID.Variable_Local:
                case OEL_ID.Template_Variable:
                case OEL_ID.Variable_GlobalArray:
                case OEL_ID.Variable_GlobalArrayPtr:
                case OEL_ID.Variable_PersistentArray:
                case OEL_ID.Variable_PersistentArrayPtr:
                case OEL_ID.Variable_LocalArray:
                case OEL_ID.Variable_LocalArrayPtr:
                case OEL_ID.Template_VariableArray:
                case OEL_ID.Template_VariableArrayPtr:
                    break;

                // The parameter number follows a seven-character prefix, so a suffix of 2 gives 2;
                // DoPreProcessTemplate matches this number against valueIndex on the calling line.
                case OEL_ID.Template_Parameter:
                    s = parStrValue.Substring(7);
                    parIntValue = int.Parse(s);
                    break;

                // For array parameters the number sits between the prefix and the bracket; a token
                // with no [ makes IndexOf return -1 and Substring throw.
                case OEL_ID.Template_ParameterArray:
                case OEL_ID.Template_ParameterArrayPtr:
                    j = parStrValue.IndexOf('[');
                    s = parStrValue.Substring(7, j - 7);
                    parIntValue = int.Parse(s);
                    break;

                // Any other id is not a value, so AnalyzeLine gives it valueIndex -1.
                default:
                    boolRes = false;
                    break;
            }
            // Applied after the switch, so any id numbered 3000 to 3499 gets its offset from 3000
            // as the value (id 3012 gives 12) whatever the case above did, while the returned flag
            // still comes from the switch.
            if (((int)parId >= 3000) && ((int)parId < 3500))
            {
                parIntValue = ((int)parId) - 3000;
            }
            return boolRes;
        }

        /// <summary>
        /// Convenience overloads: this one supplies a fresh AnaylzeResult and no CompileInfo, and
        /// the next keeps the caller's analysis but passes no CompileInfo.
        /// </summary>
        public bool Compile(string[] parText, OelData parOelData, ref string parEventLst, ref string parOutput, ref string parDump)
        {
            AnaylzeResult ar = new AnaylzeResult();
            return Compile(parText, ref ar, parOelData, ref parEventLst, ref parOutput, ref parDump, null);
        }
        public bool Compile(string[] parText, ref AnaylzeResult parAnalyze ,OelData parOelData, ref string parEventLst, ref string parOutput, ref string parDump)
        {
            return Compile(parText, ref parAnalyze, parOelData, ref parEventLst, ref parOutput, ref parDump, null);
        }
        /// <summary>
        /// Runs the full pipeline and returns true only if no line or global error was found.
        /// DoWriteEventList reports true for failure, hence the negation at the end. The analysis
        /// is appended to and never cleared here, so callers pass a new AnaylzeResult for each run.
        /// </summary>
        public bool Compile(string[] parText, ref AnaylzeResult parAnalyze, OelData parOelData, ref string parEventLst, ref string parOutput, ref string parDump, CompileInfo parCompileInfo)
        {
            bool boolRes = false;
            try
            {
                parOutput = "";
                parEventLst = "";
                parDump = "";
                if (parCompileInfo != null)
                {
                    parCompileInfo.Clear();
                }
                // Outputs, CompileInfo and the event list container are emptied first, so results
                // from an earlier run are not mixed into this one.
                parOelData.ClearEventList();

                // Drops the interpreter's tables and any templates added to the syntax by the
                // previous run before analysis starts.
                Reset();
                DoAnalyse(parText, ref parAnalyze);
                // Pass order matters. Templates are expanded before array sizing so that array
                // tokens produced by expansion are counted. The interpreter's first pass runs
                // before label numbering because AnalyzeLine leaves each line's Events empty.
                // DoWriteEventList runs last because it consumes what all the earlier passes
                // stored.
                DoPreProcessTemplate(ref parAnalyze);
                DoPreProcessArray(ref parAnalyze);
                DoPreProcess1(ref parAnalyze);
                DoPreProcessLabel(ref parAnalyze);

                DoPreProcessVariable(ref parAnalyze);
                DoPreProcess2(ref parAnalyze);
                boolRes = DoWriteEventList(ref parAnalyze, ref parOelData, ref parEventLst, ref parOutput, ref parDump, parCompileInfo);
            }
            catch(Exception e)
            {
                // Any exception escaping the passes replaces the output text with its description
                // and counts as failure.
                parOutput = Common.errorOut.ToString(e);
                boolRes = true;
            }

            return !boolRes;
        }

        /// <summary>
        /// Tokenizes every line into its own LineResult with a zero-based lineNr. A line that
        /// throws, for example on a decimal too large for int, is still added, marked as an error
        /// with the message, so at this stage analyze.line holds one entry per source line.
        /// </summary>
        public void DoAnalyse(string[] text, ref AnaylzeResult analyze)
        {
            LineResult lr = null;

            for (int i = 0; i < text.Length; i++)
            {
                try
                {
                    lr = new LineResult();
                    lr.Reset();
                    lr.lineNr = i;
                    AnalyzeLine(text[i], ref lr, true);
                }
                catch (Exception e)
                {
                    if (lr != null)
                    {
                        lr.error = true;
                        lr.outputLst.Add(lr.GetLine() + ": " + Common.errorOut.ToString(e));
                    }
                }
                analyze.line.Add(lr);
            }
        }

        /// <summary>
        /// Records the name and index of every array token and sizes interpreter.allArrays to the
        /// largest index seen. Names are lower-cased, so Buf[3] and buf[7] share one entry of size
        /// 8, and the id stored is the one from the first occurrence. An empty index, as in buf[],
        /// counts as 0, and a token without both brackets is skipped.
        /// </summary>
        public void DoPreProcessArray(ref AnaylzeResult analyze)
        {
            try
            {
                LineResult lr;

                for (int lrIndex = 0; lrIndex < analyze.line.Count; lrIndex++)
                {
                    lr = analyze.line[lrIndex];
                    if (lr.result.Count != 0)
                    {
                        for (int i = 0; i < lr.result.Count; i++)
                        {
                            if(lr.result[i].id == OEL_ID.Variable_GlobalArray ||
                               lr.result[i].id == OEL_ID.Variable_GlobalArrayPtr ||
                               lr.result[i].id == OEL_ID.Variable_PersistentArray ||
                               lr.result[i].id == OEL_ID.Variable_PersistentArrayPtr ||
                               lr.result[i].id == OEL_ID.Template_VariableArray ||
                               lr.result[i].id == OEL_ID.Template_VariableArrayPtr ||
                               lr.result[i].id == OEL_ID.Variable_LocalArray ||
                               lr.result[i].id == OEL_ID.Variable_LocalArrayPtr)
                            {
                                int pos1 = lr.result[i].strValue.IndexOf('[');
                                int pos2 = lr.result[i].strValue.IndexOf(']');
                                if((pos2 != -1)&&(pos1 != -1))
                                {
                                    try
                                    {
                                        string strr = lr.result[i].strValue.Substring(0, pos1);

                                        string strName = strr.ToLower();
                                        strr = lr.result[i].strValue.Substring(pos1 + 1, pos2 - pos1 - 1);
                                        int intIndex = 0;
                                        if (strr.Length != 0)
                                        {
                                            // A non-numeric index throws into the catch below,
                                            // which marks the line with an invalid-index message
                                            // and leaves the array table unchanged for that token.
                                            intIndex = int.Parse(strr);
                                        }
                                        lr.result[i].arrayIndex = intIndex;
                                        lr.result[i].arrayName = strName;
                                        if( interpreter.allArrays.ContainsKey(strName))
                                        {
                                            ArrayEntry ae = interpreter.allArrays[strName];
                                            // Only grows the array; a smaller index seen later
                                            // never shrinks it.
                                            if( ae.size < (intIndex+1))
                                            {
                                                // Only grows the array.
                                                ae.size = intIndex + 1;
                                            }
                                        }else
                                        {
                                            ArrayEntry ae = new ArrayEntry(strName, lr.result[i].id, intIndex + 1);
                                            interpreter.allArrays.Add(strName, ae);
                                        }
                                    }
                                    catch
                                    {
                                        lr.outputLst.Add(lr.GetLine() + ": Variable (" + lr.result[i].strValue + ") with invalid index.");
                                        lr.error = true;
                                    }
                                }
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
        /// Expands each template call in place. interpreter.PreProcessTemplate returns the called
        /// template's index or -1. Each template body line is deep-copied, its parameter tokens are
        /// replaced by the calling line's tokens, it takes the calling line's lineNr, and it is
        /// inserted after the call, which is then removed. Any exception ends the pass without a
        /// line message.
        /// </summary>
        public void DoPreProcessTemplate(ref AnaylzeResult analyze)
        {
            try
            {
                int breakCount = 0;
                int tempIndex = -1;
                LineResult lr;

                for (int lrIndex = 0; lrIndex < analyze.line.Count; lrIndex++)
                {
                    lr = analyze.line[lrIndex];
                    tempIndex = interpreter.PreProcessTemplate(ref lr );
                    if (tempIndex != -1)
                    {
                        breakCount = lrIndex;

                        for (int i = 0; i < interpreter.allTemplates[tempIndex].lineTemplate.Count; i++)
                        {
                            int j;
                            LineResult l = new LineResult();
                            l.Set(interpreter.allTemplates[tempIndex].lineTemplate[i]);

                            for (j = 0; j < l.result.Count; j++)
                            {
                                // A template parameter token's value holds its parameter number
                                // from GetValue; it binds to the calling token whose valueIndex
                                // equals that number, and the first such token wins. A parameter
                                // with no matching token is left as it is.
                                if (l.result[j].id == OEL_ID.Template_Parameter ||
                                    l.result[j].id == OEL_ID.Template_ParameterArray  ||
                                    l.result[j].id == OEL_ID.Template_ParameterArrayPtr)
                                {
                                    for (int index = 0; index < lr.result.Count; index++)
                                    {
                                        if (lr.result[index].valueIndex == l.result[j].value)
                                        {
                                            // Array parameters need a pointer-style array on the
                                            // calling line. The result keeps the caller's name and
                                            // the template's index part, so a template token
                                            // ending in [2] bound to buf[] becomes buf[2].
                                            if ((l.result[j].id == OEL_ID.Template_ParameterArray) ||
                                                (l.result[j].id == OEL_ID.Template_ParameterArrayPtr))
                                            {
                                                if ((lr.result[index].id != OEL_ID.Variable_GlobalArrayPtr) &&
                                                    (lr.result[index].id != OEL_ID.Variable_PersistentArrayPtr) &&
                                                    (lr.result[index].id != OEL_ID.Variable_LocalArrayPtr))
                                                {
                                                    l.outputLst.Add(lr.GetLine() + ": Template \"" +
                                                                           interpreter.allTemplates[tempIndex].name +
                                                                           "\" Parameter " + lr.result[index].valueIndex + " should be an array.");
                                                    l.error = true;
                                                }
                                                else
                                                {
                                                    l.result[j].length = lr.result[index].length;
                                                    l.result[j].value = lr.result[index].value;
                                                    int pos1 = l.result[j].strValue.IndexOf('[');
                                                    String lowerpart = l.result[j].strValue.Substring(pos1);
                                                    pos1 = lr.result[index].strValue.IndexOf('[');
                                                    String upperpart = lr.result[index].strValue.Substring(0, pos1);
                                                    l.result[j].strValue = upperpart + lowerpart;
                                                    // A plain array parameter becomes the matching plain
                                                    // array id, while a pointer parameter keeps the
                                                    // caller's pointer id.
                                                    if (l.result[j].id == OEL_ID.Template_ParameterArray)
                                                    {
                                                        switch (lr.result[index].id)
                                                        {
                                                            case OEL_ID.Variable_GlobalArrayPtr:
                                                                l.result[j].id = OEL_ID.Variable_GlobalArray; break;
                                                            case OEL_ID.Variable_PersistentArrayPtr:
                                                                l.result[j].id = OEL_ID.Variable_PersistentArray; break;
                                                            case OEL_ID.Variable_LocalArrayPtr:
                                                                l.result[j].id = OEL_ID.Variable_LocalArray; break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        l.result[j].id = lr.result[index].id;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A scalar parameter rejects array pointers with a
                                                // message but is still replaced, so later passes see
                                                // the caller's token either way; start is not
                                                // copied, so the template's position remains.
                                                if ((lr.result[index].id == OEL_ID.Variable_GlobalArrayPtr) ||
                                                    (lr.result[index].id == OEL_ID.Variable_PersistentArrayPtr) ||
                                                    (lr.result[index].id == OEL_ID.Variable_LocalArrayPtr))
                                                {
                                                    l.outputLst.Add(lr.GetLine() + ": Template \"" +
                                                                           interpreter.allTemplates[tempIndex].name +
                                                                           "\" Parameter " + lr.result[index].valueIndex + " may not be an array.");
                                                    l.error = true;
                                                }
                                                l.result[j].id = lr.result[index].id;
                                                l.result[j].length = lr.result[index].length;
                                                l.result[j].strValue = lr.result[index].strValue;
                                                l.result[j].value = lr.result[index].value;
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                            // breakCount holds the call line's index, which stays valid while
                            // lines are inserted after it.
                            l.lineNr = analyze.line[breakCount].lineNr;
                            analyze.line.Insert(lrIndex + 1, l);
                            // Advancing lrIndex makes the next body line land after this one,
                            // keeping the template's line order.
                            lrIndex++;
                        }

                        if (tempIndex != -1)
                        {
                            // Removing the call shifts the expanded lines up by one, and the
                            // decrement makes the loop continue after them. For a call at 4 with
                            // three body lines: they go in at 5 to 7, the removal moves them to 4
                            // to 6, lrIndex drops from 7 to 6, and the loop resumes at 7. Expanded
                            // lines are therefore not scanned again for template calls.
                            analyze.line.RemoveAt(breakCount);
                            if (lrIndex != 0) lrIndex--;
                        }
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the interpreter's first pass over every line, turning exceptions into line errors
        /// so one bad line does not stop the rest.
        /// </summary>
        public void DoPreProcess1(ref AnaylzeResult analyze)
        {
            int i;
            LineResult lr = null;

            for (i = 0; i < analyze.line.Count; i++)
            {
                try
                {
                    lr = analyze.line[i];
                    interpreter.PreProcess1(ref lr);
                }
                catch (Exception e)
                {
                    if (lr != null)
                    {
                        lr.error = true;
                        lr.outputLst.Add(lr.GetLine() + ": " + Common.errorOut.ToString(e));
                    }
                }
            }

            if (analyze.line.Count != 0)
            {
                // After the pass the interpreter must be back outside any event list; otherwise
                // the error is attached to the last line.
                if (interpreter.currentState != OEL_State.Fct_Outside)
                {
                    i = analyze.line.Count - 1;
                    lr = analyze.line[i];
                    lr.outputLst.Add(lr.GetLine() + ": Eventlist not closed.");
                    lr.error = true;
                }
            }
        }

        /// <summary>
        /// Gives each label its event position within its event list. The counter restarts at 0 on
        /// each EventList command and rises for every label and every other event with an id, so in
        /// a list with two steps and then a label, the label gets 2. Lines inside template
        /// definitions are skipped.
        /// </summary>
        public void DoPreProcessLabel(ref AnaylzeResult analyze)
        {
            int i;
            LineResult lr = null;
            int labelEventNr = 0;

            for (i = 0; i < analyze.line.Count; i++)
            {
                try
                {
                    lr = analyze.line[i];
                    if (lr.lineState != OEL_State.Template_Inside)
                    {
                        int l;

                        foreach (EventInfo ei in lr.Events)
                        {
                            switch (ei.id)
                            {
                                case OEL_ID.Cmd_Label:
                                    // FindLabelList looks the label up by its name and the line's
                                    // allEventsIndex; a label it cannot find still advances the
                                    // counter.
                                    l = interpreter.FindLabelList(ei.value, lr.allEventsIndex);
                                    if (l != -1)
                                    {
                                        interpreter.allLabels[l].eventline = labelEventNr;
                                    }
                                    labelEventNr++;
                                    break;
                                case OEL_ID.Cmd_EventList:
                                    labelEventNr = 0;
                                    break;
                                default:
                                    if (ei.eventId != OEL_EventId.None)
                                    {
                                        labelEventNr++;
                                    }
                                    break;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    if (lr != null)
                    {
                        lr.error = true;
                        lr.outputLst.Add(lr.GetLine() + ": " + Common.errorOut.ToString(e));
                    }
                }
            }
        }

        /// <summary>
        /// Second interpreter pass, with the same per-line error handling as DoPreProcess1.
        /// </summary>
        public void DoPreProcess2(ref AnaylzeResult analyze)
        {
            int i;
            LineResult lr = null;

            for (i = 0; i < analyze.line.Count; i++)
            {
                try
                {
                    lr = analyze.line[i];
                    interpreter.PreProcess2(ref lr);
                }
                catch (Exception e)
                {
                    if (lr != null)
                    {
                        lr.error = true;
                        lr.outputLst.Add(lr.GetLine() + ": " + Common.errorOut.ToString(e));
                    }
                }
            }
        }

        /// <summary>
        /// Checks the variable counts gathered by the interpreter against the configured maximums.
        /// Only if both fit does it check that each local variable is used within a single event
        /// list. Problems go to the global error list, not to lines.
        /// </summary>
        public void DoPreProcessVariable(ref AnaylzeResult analyze)
        {
            string s;
            int eventList;
            bool warnLocalVariableOverEventList = false;

            if (MaxPersitentVariableCount < interpreter.currentPersitentVariableCount)
            {
                analyze.errorGlobal = true;
                analyze.outputLstGlobal.Add(new CompileError(OEL_Error.TooManyPersitentVariables, "Too many persitent variables! Maximum: " + MaxPersitentVariableCount.ToString() + " Code: " + interpreter.currentPersitentVariableCount.ToString()));
            }
            if (MaxVolatileVariableCount < interpreter.currentVolatileVariableCount)
            {
                analyze.errorGlobal = true;
                analyze.outputLstGlobal.Add(new CompileError(OEL_Error.TooManyVolatileVariables, "Too many volatile variables! Maximum: " + MaxVolatileVariableCount.ToString() + " Code: " + interpreter.currentVolatileVariableCount.ToString()));
            }

            if (!analyze.errorGlobal)
            {
                foreach (KeyValuePair<string, VariableEntry> variableEntry in interpreter.allVariables)
                {
                    s = "";
                    eventList = -1;
                    warnLocalVariableOverEventList = false;
                    if ((variableEntry.Value.id == OEL_ID.Variable_Local) ||
                        (variableEntry.Value.id == OEL_ID.Variable_LocalArray))
                    {
                        foreach (VariableEntryUse veu in variableEntry.Value.use)
                        {
                            if (eventList == -1)
                            {
                                s = veu.lineNr.ToString();
                                eventList = veu.eventList;
                            }
                            else
                            {
                                s = s + "," + veu.lineNr.ToString();
                                if (eventList != veu.eventList)
                                {
                                    warnLocalVariableOverEventList = true;
                                }
                            }
                        }
                    }
                    if (warnLocalVariableOverEventList)
                    {
                        analyze.errorGlobal = true;
                        analyze.outputLstGlobal.Add(new CompileError(OEL_Error.LocalVariableInMoreThanOneEventList,
                            s + ": Local variable \"" + variableEntry.Value.nameFull + "\" is used in more than one EventList."));
                    }
                }
            }
        }

        /// <summary>
        /// Final pass: copies messages to output, builds the event lists in parOelData and the
        /// event text, checks the list and step limits, and fills CompileInfo, the optional dump
        /// and the variable containers. Returns true when any line or global error exists, the
        /// reverse of Compile.
        /// </summary>
        public bool DoWriteEventList(ref AnaylzeResult analyze, ref OelData parOelData, ref string eventLst, ref string output, ref string dump, CompileInfo parCompileInfo)
        {
            int i;
            LineResult lr = null;
            bool boolRes = false;
            Oel_EventList oelEventList = null;
            ushort stepNr = 0;
            OelCompile_Variable oelVar = null;

            for (i = 0; i < analyze.line.Count; i++)
            {
                try
                {
                    lr = analyze.line[i];
                    // Each line's messages are copied at the start of its iteration, so messages
                    // added later in the same iteration are also appended to output directly.
                    foreach (string s in lr.outputLst)
                    {
                        if (s.Length != 0)
                        {
                            output += s;
                            output += Environment.NewLine;
                        }
                    }

                    foreach (EventInfo ei in lr.Events)
                    {
                        // Only events with XML text produce lists or steps; each such event's text
                        // is also appended to eventLst, one per line.
                        if ((ei.eventXML != null) && (ei.eventXML.Length != 0))
                        {
                            switch (ei.id)
                            {
                                case OEL_ID.Cmd_EventList:
                                    // The list name is the second space-separated word of the
                                    // source line, if there is one; lists are numbered from 0 in
                                    // order by nrEventLists.
                                    string[] tags = lr.text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                    if ((tags != null) && (tags.Length >= 2))
                                        oelEventList = new Oel_EventList((UInt16)analyze.nrEventLists, tags[1]);
                                    else
                                        oelEventList = new Oel_EventList((UInt16)analyze.nrEventLists);
                                    stepNr = 0;
                                    analyze.nrEventLists++;
                                    break;
                                case OEL_ID.Cmd_EndList:
                                    // A list object reaches the container only when its end
                                    // command is met.
                                    parOelData.eventListContainer.AddEventList(oelEventList);
                                    break;
                                default:
                                    // Every step counts toward the step limit, even one reported
                                    // as outside a list; stepNr restarts at 0 with each new list.
                                    analyze.nrSteps++;
                                    if (oelEventList != null)
                                    {
                                        oelEventList.AddStep(stepNr, 
                                                             ei.oelStep.stepId, 
                                                             ei.oelStep.data, 
                                                             ei.oelStep.parameter);
                                    }
                                    else
                                    {
                                        lr.outputLst.Add(lr.GetLine() + ": " + "Not inside a Eventlist.");
                                        output += lr.GetLine() + ": " + "Not inside a Eventlist." + Environment.NewLine;
                                        lr.error = true;
                                    }
                                    stepNr++;
                                    break;
                            }
                            eventLst += ei.eventXML;
                            eventLst += Environment.NewLine;
                        }
                    }
                    // Errors set on the line by any earlier pass also make the result fail here.
                    boolRes |= lr.error;
                }
                catch (Exception e)
                {
                    if (lr != null)
                    {
                        lr.error = true;
                        lr.outputLst.Add(lr.GetLine() + ": " + Common.errorOut.ToString(e));
                        output += lr.GetLine() + ": " + Common.errorOut.ToString(e) + Environment.NewLine;
                    }
                    boolRes = true;
                }
            }
            // Limits are checked after all lines, so the message gives the full count.
            if (interpreter.maxEventListCount < analyze.nrEventLists)
            {
                analyze.errorGlobal = true;
                analyze.outputLstGlobal.Add(new CompileError(OEL_Error.TooManyEventLists, "Too many event lists! Maximum: " + interpreter.maxEventListCount.ToString() + " Code: " + analyze.nrEventLists.ToString()));
            }
            if (interpreter.maxStepCount < analyze.nrSteps)
            {
                analyze.errorGlobal = true;
                analyze.outputLstGlobal.Add(new CompileError(OEL_Error.TooManyEventSteps, "Too many event steps! Maximum: " + interpreter.maxStepCount.ToString() + " Code: " + analyze.nrSteps.ToString()));
            }

            foreach (CompileError line in analyze.outputLstGlobal)
            {
                if (line.txt.Length != 0)
                {
                    output += line.txt;
                    output += Environment.NewLine;
                }
            }

            // CompileInfo receives the actual and maximum counts plus each distinct non-None
            // global error code.
            if (parCompileInfo != null)
            {
                parCompileInfo.actVolatileVariableCount = interpreter.currentVolatileVariableCount;
                parCompileInfo.maxVolatileVariableCount = MaxVolatileVariableCount;
                parCompileInfo.actPersitentVariableCountpublic = interpreter.currentPersitentVariableCount;
                parCompileInfo.maxPersitentVariableCountpublic = MaxPersitentVariableCount;
                parCompileInfo.actEventListCount = analyze.nrEventLists;
                parCompileInfo.maxEventListCount = interpreter.maxEventListCount;
                parCompileInfo.actStepCount = analyze.nrSteps;
                parCompileInfo.maxStepCount = interpreter.maxStepCount;
                foreach (CompileError error in analyze.outputLstGlobal)
                {
                    if ((error.error != OEL_Error.None) && (!parCompileInfo.errorList.Contains(error.error)))
                    {
                        parCompileInfo.errorList.Add(error.error);
                    }
                }
            }

            // The dump is built only when the Dump flag is set in Mode: a header, then each
            // variable on its own line.
            if ((Mode & OEL_Mode.Dump) == OEL_Mode.Dump)
            {
                dump = "VariableList:";
                foreach (KeyValuePair<string, VariableEntry> variableEntry in interpreter.allVariables)
                {
                    dump += Environment.NewLine;
                    dump += variableEntry.Value.ToString();
                }
            }

            // The variable container is rebuilt from all variables. Array elements share one name:
            // the base id is varId minus the element index, and the size grows to the highest
            // index plus one. Elements 0 to 4 with ids 20 to 24 give one entry at 20 of size 5, in
            // any order of arrival. A failure for one variable skips only that variable.
            if (parOelData.compileVariableContainer != null)
            {
                parOelData.compileVariableContainer.Clear();

                foreach (KeyValuePair<string, VariableEntry> variableEntry in interpreter.allVariables)
                {
                    try
                    {
                        oelVar = parOelData.compileVariableContainer.Get(variableEntry.Value.nameVariable);
                        if (oelVar != null)
                        {
                            // Math.Max keeps the larger size when an element with a lower index
                            // arrives after a higher one.
                            oelVar.arraySize = Math.Max(oelVar.arraySize, (byte)(variableEntry.Value.index + 1));
                        }
                        else
                        {
                            parOelData.compileVariableContainer.AddVariable(new OelCompile_Variable(variableEntry.Value.nameVariable,
                                                                                                    (UInt16)(variableEntry.Value.varId - variableEntry.Value.index),
                                                                                                    (byte)(variableEntry.Value.index + 1)));
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // Each persistent variable config is given the id of the variable whose key equals its
            // title text; configs whose title matches no variable are left unchanged.
            for (int ind = 0; ind < parOelData.persistentVariablesConfigContainer.Count; ind++)
            {
                PersistentVariablesConfig pvc = (PersistentVariablesConfig)parOelData.persistentVariablesConfigContainer.GetElement(ind);
                if (pvc != null)
                {
                    if (interpreter.allVariables.ContainsKey(pvc.titel.Text))
                    {
                        VariableEntry ve = interpreter.allVariables[pvc.titel.Text];
                        if (ve != null)
                        {
                            pvc.address.ValidWert = (UInt16)ve.varId;
                        }
                    }
                }
            }
            // On error, eventLst and dump are cleared but output keeps the messages, and the
            // containers in parOelData keep whatever was written above.
            boolRes |= analyze.errorGlobal;
            if (boolRes)
            {
                eventLst = "";
                dump = "";
            }

            return boolRes;
        }
    }
}
