/*
 * Parses a text command line against a tree of command patterns and writes the result into a
 * ProfessionalCmd. The constructor builds the tree by passing ordered entry lists to
 * Insert2CmdList. Insert2CmdList chains each entry under the node returned for the previous one,
 * so each list becomes a path that starts at the root cmdList. Interprete trims, lowercases and
 * splits the input on spaces, then walks the tree one word at a time with a depth-first search
 * that records, for each word, which child index matched, and it backs up to try the next sibling
 * when a later word finds nothing. GetNode rebuilds the current node from those recorded indices,
 * and a walk that matches no full path or sets no command id ends with Id set to Invalid.
 */
using System;
using System.Collections.Generic;

namespace Common.Global
{
    /// <summary>
    /// Holds one command tree per instance. The constructor fills the tree, and Interprete reads it
    /// through FindNode and GetNode. The public Insert2CmdList can still add paths after
    /// construction.
    /// </summary>
    public class ProfessionalCmdInterpreter
    {
        /// <summary>
        /// Root of the command tree. The root is never compared with a word itself; its next list
        /// holds the first entries of the inserted paths. GetNode starts every walk here and
        /// returns the root directly when asked for depth -1.
        /// </summary>
        private ProfessionalCmdEntryNode cmdList = new ProfessionalCmdEntryNode();

        /// <summary>
        /// Registers every command shape as one path of entries. The entries are given in the order
        /// the words must appear, and each list ends with the entry whose CMD_ID names the command.
        /// Changing a keyword string here changes the accepted input directly. Keep keywords
        /// lowercase, because Interprete lowercases the input before matching.
        /// </summary>
        public ProfessionalCmdInterpreter()
        {
            // One list is reused for every path: each block clears it, adds one command's entries
            // in word order, then inserts it. Without the Clear before a block, the next path
            // would begin with the previous command's entries instead of starting fresh at the
            // root.
            List<ProfessionalCmdEntry> insertLst = new List<ProfessionalCmdEntry>();

            insertLst.Clear();
            // The error command is a single keyword directly under the root, so the one word
            // "error" is a complete command carrying CMD_ID.Error.
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "error", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.Error));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            // Port entries have no keyword but EntryVar.Port, so FindNode takes the first word of
            // these commands as a port variable instead of comparing it with fixed text. The
            // intermediate entries use CMD_ID.None, and only the last entry of every list names a
            // command. Interprete maps a final Id of None to Invalid, which is how an input that
            // stops short, such as a port followed by "mode" alone, can be rejected.
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "mode", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "normal", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.ModeNormal));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "mode", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "searchballast", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.ModeSearchBallast));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "mode", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "searchcoupler", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.ModeSearchCoupler));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            // "ballast clear" takes no slot, while the other ballast commands put a Slot value
            // after "ballast". The word after "ballast" can therefore be tried against both a
            // fixed keyword and a value entry. The backtracking in Interprete retries other
            // children when a choice fails on a later word.
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "ballast", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "clear", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.BallastClear));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "ballast", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            // The Slot value sits between the object keyword and the action. A ballast command
            // therefore reads: port, "ballast", slot number, the action keywords, then a final
            // Value entry that carries the command id.
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "enable", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.BallastSetEnable));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "ballast", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            // detect and double end on a keyword with no trailing value, so the command id sits on
            // the keyword entry itself.
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "detect", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.BallastDetect));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "ballast", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "double", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.BallastDouble));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            // processid and this first progress path attach "set" directly to the port, with no
            // "ballast" keyword and no slot.
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "processid", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.ProcessIdSet));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "progress", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.ProgressSet));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "ballast", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "progress", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            // This path ends in the same ProgressSet id as the port-level progress path above.
            // Both word shapes yield one command id, and only the longer shape supplies a slot.
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.ProgressSet));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "ballast", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            // The level, levelmin, levelmax, levelpoweron, levelfailure, faderate, fadetime,
            // group_l and group_h paths share the same prefix. They differ only in the keyword
            // before the final Value and in their CMD_ID.
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "level", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.BallastSetLevel));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "ballast", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "levelmin", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.BallastSetLevelMin));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "ballast", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "levelmax", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.BallastSetLevelMax));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "ballast", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "levelpoweron", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.BallastSetLevelPowerOn));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "ballast", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "levelfailure", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.BallastSetLevelFailure));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "ballast", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "faderate", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.BallastSetFadeRate));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "ballast", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "fadetime", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.BallastSetFadeTime));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "ballast", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "group_l", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.BallastSetGroup_L));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "ballast", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "group_h", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.BallastSetGroup_H));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "ballast", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            // This is the one entry that has both a keyword ("scene") and a variable
            // (EntryVar.Scene), with EntryType.Scene. How it splits or matches the word is decided
            // by FindNode. The final Value follows it as usual.
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Scene, "scene", ProfessionalCmd.EntryVar.Scene, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.BallastSetScene));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            // Coupler paths mirror the ballast ones. "clear" comes without a slot; detect, double
            // and the set commands come after a Slot value. The set keywords here are enable,
            // eventlist, value and signal.
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "coupler", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "clear", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.CouplerClear));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "coupler", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "detect", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.CouplerDetect));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "coupler", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "double", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.CouplerDouble));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "coupler", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "enable", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.CouplerSetEnable));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "coupler", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "eventlist", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.CouplerSetEventList));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "coupler", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "value", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.CouplerSetValue));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Port, null, ProfessionalCmd.EntryVar.Port, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "coupler", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "signal", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.CouplerSetSignal));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            // The "e" paths start with a fixed keyword and have no Port entry, so their first word
            // is compared as text at the root.
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "e", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "disable", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.EventListDisable));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "e", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "enable", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.EventListEnable));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "e", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "start", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            // A String entry with EntryVar.Name takes the last word as a name. The input is split
            // on spaces and lowercased, so a name arrives in lowercase. A name containing spaces
            // becomes several words, and this path has no entries for the extra ones.
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.String, null, ProfessionalCmd.EntryVar.Name, null, null, ProfessionalCmd.CMD_ID.EventListStart));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "e", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "clear", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            // "e clear" ends on a Slot value, so the command id is carried by that value entry
            // rather than by a keyword.
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.EventListClear));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "e", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "freeslots", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            // The freeslots, freesteps, usedslots and usedsteps paths end with a Value entry typed
            // EntryVar.Slot, not EntryVar.Value. The number is therefore stored as a slot, not as
            // a value.
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.EventListSetFreeSlots));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "e", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "freesteps", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.EventListSetFreeSteps));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "e", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "usedslots", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.EventListSetUsedSlots));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "e", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "usedsteps", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.EventListSetUsedSteps));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "e", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            // Here the word after "e" is a slot number instead of a keyword, so the children of
            // "e" include both fixed keywords and a Slot value. FindNode's start index decides
            // which child is tried first for a word. A branch that fails later is undone by
            // backtracking.
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "name", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.String, null, ProfessionalCmd.EntryVar.Name, null, null, ProfessionalCmd.CMD_ID.EventListName));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "e", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "count", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.EventListSetCount));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "e", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "playpos", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.EventListSetPlayPos));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "e", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            // These paths take two numbers, Slot then Index, and end on the "id" or "data" keyword
            // with no trailing value.
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Index, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "id", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.EventListSetId));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "e", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Slot, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Index, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "data", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.EventListSetData));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            // The "v" paths: "clear" stands alone. "set" comes after an Index value and is
            // followed by the Value to assign.
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "v", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "clear", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.VariablesClear));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "v", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Index, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "set", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.VariablesSet));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            // The "x" paths are keyword pairs. Only "read" takes an extra Value after the keyword.
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "x", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "reset", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.XmlReset));
            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "x", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "read", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Value, null, ProfessionalCmd.EntryVar.Value, null, null, ProfessionalCmd.CMD_ID.XmlRead));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "x", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "delete", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.XmlDelete));

            Insert2CmdList(insertLst);

            insertLst.Clear();
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "x", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "write", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.XmlWrite));

            Insert2CmdList(insertLst);
            insertLst.Clear();

            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "x", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None));
            insertLst.Add(new ProfessionalCmdEntry(ProfessionalCmd.EntryType.Command, "run", ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.XmlRun));

            Insert2CmdList(insertLst);
        }

        /// <summary>
        /// Adds one path to the tree, starting at the root each time. The list must not be null; an
        /// empty list inserts nothing. How equal entries along a path are shared between commands
        /// is decided by the node's Insert.
        /// </summary>
        public void Insert2CmdList(List<ProfessionalCmdEntry> insertLst)
        {
            int i;
            ProfessionalCmdEntryNode cmdNode = cmdList;
            for (i = 0; i < insertLst.Count; i++)
            {
                // Insert returns the node for this entry, and that node becomes the parent of the
                // next entry in the list.
                cmdNode = cmdNode.Insert(insertLst[i]);
            }
        }

        /// <summary>
        /// Follows nodePath from the root through indices 0 to nodeDeepth and returns the node
        /// reached. A depth of -1 returns the root, which Interprete relies on after backing up to
        /// word 0. An entry of -1 keeps the walk on the current node, and an index at or beyond
        /// next.Count yields null. Example: nodePath [2,0,5] with depth 1 returns
        /// root.next[2].next[0].
        /// </summary>
        private ProfessionalCmdEntryNode GetNode(List<int> nodePath, int nodeDeepth)
        {
            ProfessionalCmdEntryNode pNode = cmdList;

            // The walk also stops once it has used every index in nodePath or has hit null, so a
            // null result passes through to the caller unchanged.
            for (int i = 0; i <= nodeDeepth && (i < nodePath.Count) && (pNode != null); i++)
            {
                if (nodePath[i] != -1)
                {
                    if (pNode.next.Count > nodePath[i])
                        pNode = pNode.next[nodePath[i]];
                    else
                        pNode = null;
                }
            }

            return pNode;
        }

        /// <summary>
        /// Fills profCmd from one text line. The tree search keeps one child index per word: it
        /// advances on a match and backs up on a miss, so the first full path found for the word
        /// sequence wins. parCmd must not be null, since Trim is called on it directly.
        /// </summary>
        public void Interprete(string parCmd, ref ProfessionalCmd profCmd)
        {
            bool invalCmd = false;
            // True once every word has been matched. It is also true from the start when the input
            // has no words, which skips the loop.
            bool rootNodeEnd = true;
            ProfessionalCmdEntryNode pNode = null;
            int i;
            // For each word position, this holds the child index matched at that depth, or the
            // index to resume from after a backtrack. GetNode turns a prefix of this list back
            // into a node.
            List<int> LookAheadNodeLst = new List<int>();

            // profCmd is reset before any of its fields are written, so nothing from an earlier
            // call leaks into this result.
            profCmd.Init();
            // The caller's Cmd ends up holding the trimmed, lowercased text. Lowercasing makes
            // matching case-insensitive against the lowercase keywords; ToLower uses the current
            // culture.
            profCmd.Cmd = parCmd.Trim();
            profCmd.Cmd = profCmd.Cmd.ToLower();
            // Only the space character separates words. RemoveEmptyEntries collapses runs of
            // spaces, while tabs stay inside words. Example: " X  Reset" becomes Cmd "x  reset"
            // and the words ["x","reset"].
            string[] cmdLst = (profCmd.Cmd).Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

            // Empty or all-space input gives zero words. The loop then never runs and i stays 0,
            // which later makes the command Invalid.
            rootNodeEnd = (cmdLst.Length == 0);
            pNode = cmdList;

            // One slot per word, each starting at 0 so that FindNode begins with the first child
            // at every depth.
            for (int j = 0; j < cmdLst.Length; j++)
            {
                LookAheadNodeLst.Add(0);
            }

            pNode = cmdList;
            i = 0;

            // The loop ends either when all words are matched or when word 0 has no remaining
            // child to try.
            while (rootNodeEnd == false && invalCmd == false)
            {
                // pNode is the node reached by words 0 through i-1, and its children are the
                // candidates for word i.
                if (pNode != null)
                {
                    // FindNode matches the word at depth i and returns a child index, or -1. It
                    // starts at the index held for depth i (0, or the next one after a step back).
                    // It receives profCmd by reference, so matching may also store values and the Id.
                    LookAheadNodeLst[i] = pNode.FindNode(cmdLst[i], ref profCmd, LookAheadNodeLst[i]);
                }
                else
                {
                    // A missing node counts as no match at this depth, which forces a backtrack
                    // below.
                    LookAheadNodeLst[i] = -1;
                }
                if (LookAheadNodeLst[i] == -1)
                {
                    // Failing at word 0 means the root has no further child for the first word, so
                    // the input matches no path.
                    if (i == 0)
                    {
                        invalCmd = true;
                    }
                    else
                    {
                        // Back up one word. Example with "x reset extra": "x" and "reset" match,
                        // then "extra" finds no child at i=2. i becomes 1, "reset" is retried from
                        // the next index, and when that fails i becomes 0. "x" is then retried
                        // after its first match, and a final -1 there marks the command invalid.
                        i--;
                        // GetNode at depth i-1 gives the parent of word i. When i is now 0, the
                        // depth is -1 and GetNode returns the root.
                        pNode = GetNode(LookAheadNodeLst, i - 1);
                        // Move past the child that led to the failure, so FindNode resumes at the
                        // next sibling instead of repeating the same choice.
                        LookAheadNodeLst[i] = LookAheadNodeLst[i] + 1;

                        // Deeper positions start again from the first child when the search
                        // descends along the new branch. Without this reset, stale indices would
                        // skip valid children.
                        for (int j = i + 1; j < LookAheadNodeLst.Count; j++)
                        {
                            LookAheadNodeLst[j] = 0;
                        }
                    }
                }
                else
                {
                    // Descend into the matched child. GetNode uses indices 0 through i, which now
                    // include this word's match.
                    pNode = GetNode(LookAheadNodeLst, i);
                    i++;
                    // The walk succeeds as soon as the words run out, even if the path continues
                    // deeper. Such a short input is caught by the Id check after the loop.
                    rootNodeEnd = (cmdLst.Length <= i);
                }
            }

            // i is 0 here only when there were no words or when word 0 failed. In both cases
            // nothing was matched.
            if (i == 0)
            {
                invalCmd = true;
            }

            // A walk can end on an intermediate entry whose id is None, for example after "x"
            // alone. That case, and any failed search, leaves the caller with CMD_ID.Invalid.
            if (invalCmd || profCmd.Id == ProfessionalCmd.CMD_ID.None)
            {
                profCmd.Id = ProfessionalCmd.CMD_ID.Invalid;
            }
        }
    }
}
