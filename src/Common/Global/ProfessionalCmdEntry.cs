/*
 * Describes one token pattern of a command grammar and tests a single input token against it.
 * IsElement picks a matching rule by entryType. On a match it copies the parsed number or text
 * into the ProfessionalCmd field chosen by entryVar and, if cmdId is set, stamps the command id.
 * Entries are filled through Set, either with all-None values by the parameterless constructor or
 * with given values by the full constructor, and ProfessionalCmdEntryNode holds one entry per tree
 * node.
 */
using System;

namespace Common.Global
{
    public class ProfessionalCmdEntry
    {
        /// <summary>
        /// Selects the matching rule in IsElement; a value not handled in its switch, such as None,
        /// never matches any token.
        /// </summary>
        public ProfessionalCmd.EntryType entryType;
        /// <summary>
        /// Literal for Command entries, compared by exact, case-sensitive string equality.
        /// </summary>
        public string cmd;
        /// <summary>
        /// Names the ProfessionalCmd field written on a match; None writes no field.
        /// </summary>
        public ProfessionalCmd.EntryVar entryVar;
        public Object min;
        public Object max;
        /// <summary>
        /// Written to pc.Id on a match unless it is None, so entries without an id leave an id set
        /// by an earlier token in place.
        /// </summary>
        public ProfessionalCmd.CMD_ID cmdId;

        public ProfessionalCmdEntry()
        {
            Set(ProfessionalCmd.EntryType.None, null, ProfessionalCmd.EntryVar.None, null, null, ProfessionalCmd.CMD_ID.None);
        }


        /// <summary>
        /// Returns true when cmd fits this entry, and only then changes pc. val starts at -1 and
        /// str starts empty, so a Command entry whose entryVar names a numeric field writes -1, and
        /// a non-String entry whose entryVar is Name writes an empty string.
        /// </summary>
        public Boolean IsElement(string cmd, ref ProfessionalCmd pc)
        {
            Boolean rc = false;
            int val = -1;
            string str = string.Empty;

            switch (entryType)
            {
                case ProfessionalCmd.EntryType.Command:
                    {
                        rc = (cmd == this.cmd);
                    }
                    break;
                case ProfessionalCmd.EntryType.Port:
                    {
                        // Only the lower-case single letters a to d match, and the letter becomes
                        // a zero-based number: "c" gives 'c' - 'a' = 2.
                        rc = ((cmd == "a") || (cmd == "b") || (cmd == "c") || (cmd == "d"));
                        if (rc == true) val = cmd[0] - "a"[0];
                    }
                    break;

                case ProfessionalCmd.EntryType.Value:
                    {
                        try
                        {
                            // Text that Int32.Parse rejects, including null, throws here and
                            // leaves rc false, so the entry does not match.
                            val = Int32.Parse(cmd);
                            rc = true;
                        }
                        catch
                        {
                            // ignore Exception
                        }
                    }
                    break;
                case ProfessionalCmd.EntryType.String:
                    {
                        // Every token is accepted, so a String entry tried before its siblings
                        // takes any token.
                        str = cmd;
                        rc = true;
                    }
                    break;
                case ProfessionalCmd.EntryType.Scene:
                    {
                        try
                        {
                            // Compares the first five characters of cmd with "scene"
                            // case-sensitively, then parses exactly the next two characters:
                            // "scene07" gives 7 and "scene123" gives 12, with the rest ignored.
                            // For "scene5", Substring throws because the token is too short; the
                            // outer catch swallows it, so the token does not match.
                            if (0 == string.Compare("scene",0,cmd,0,"scene".Length))
                            {
                                string valstr = cmd.Substring("scene".Length,2);
                                try
                                {
                                    val = Int32.Parse(valstr);
                                    rc = true;
                                }
                                catch
                                {
                                    // ignore Exception
                                }


                            }
                        }
                        catch
                        {
                            // ignore Exception
                        }
                    }
                    break;

            }

            if (rc == true)
            {
                if (this.cmdId != ProfessionalCmd.CMD_ID.None) pc.Id = cmdId;
                // Each match writes at most one field, so a multi-token command is built up by
                // matching successive entries against the same pc.
                switch (entryVar)
                {
                    case ProfessionalCmd.EntryVar.Index:
                        pc.Index = val;
                        break;
                    case ProfessionalCmd.EntryVar.Port:
                        pc.Port = val;
                        break;
                    case ProfessionalCmd.EntryVar.Slot:
                        pc.Slot = val;
                        break;
                    case ProfessionalCmd.EntryVar.Scene:
                        pc.Scene = val;
                        break;
                    case ProfessionalCmd.EntryVar.Name:
                        pc.Name = str;
                        break;
                    case ProfessionalCmd.EntryVar.Value:
                        pc.Value = val;
                        break;
                }
            }

            return (rc);
        }

        public ProfessionalCmdEntry(ProfessionalCmd.EntryType parEntryType,
                                    string parCmd,
                                    ProfessionalCmd.EntryVar parEntryVar,
                                    Object parMin,
                                    Object parMax,
                                    ProfessionalCmd.CMD_ID parCmdId)
        {
            Set(parEntryType, parCmd, parEntryVar, parMin, parMax, parCmdId);

        }
        public void Set(ProfessionalCmd.EntryType parEntryType,
                                    string parCmd,
                                    ProfessionalCmd.EntryVar parEntryVar,
                                    Object parMin,
                                    Object parMax,
                                    ProfessionalCmd.CMD_ID parCmdId)
        {
            this.entryType = parEntryType;
            this.cmd = parCmd;
            this.entryVar = parEntryVar;
            this.min = parMin;
            this.max = parMax;
            this.cmdId = parCmdId;
        }
    }
}
