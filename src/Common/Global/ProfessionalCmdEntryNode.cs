/*
 * Builds and walks a tree of command entries in which each node holds one ProfessionalCmdEntry and
 * an ordered list of children. Insert adds a child only when no child has the same type, literal
 * and target field, and it returns that child either way, so chained Insert calls on returned
 * nodes build shared paths. FindNode with a token asks each child's IsElement in list order and
 * reports the first index that accepts it.
 */
using System;
using System.Collections.Generic;

namespace Common.Global
{
    public class ProfessionalCmdEntryNode
    {
        /// <summary>
        /// Kept in insertion order, which is also the order in which children are tried against a
        /// token.
        /// </summary>
        public List<ProfessionalCmdEntryNode> next;
        public ProfessionalCmdEntry value;
        public ProfessionalCmdEntryNode()
        {
            // A new node holds an all-None entry that IsElement never matches, so only its
            // children match tokens.
            this.value = new ProfessionalCmdEntry();
            this.next = new List<ProfessionalCmdEntryNode>();
            
        }

        public ProfessionalCmdEntryNode Insert(ProfessionalCmdEntry val)
        {
            return (Insert(val.entryType, val.cmd, val.entryVar, val.min, val.max, val.cmdId));
        }
        public ProfessionalCmdEntryNode Insert(ProfessionalCmd.EntryType parEntryType, string parCmd, 
            ProfessionalCmd.EntryVar parEntryVar, Object parMin, Object parMax, ProfessionalCmd.CMD_ID parCmdId)
        {
            ProfessionalCmdEntryNode retNode = null;
            // Duplicates are found without comparing min, max or cmdId, so inserting an existing
            // path with a different cmdId returns the old node unchanged.
            retNode = FindNode(parEntryType, parCmd, parEntryVar);
            if (retNode == null)
            {
                retNode = new ProfessionalCmdEntryNode();
                retNode.value.Set(parEntryType, parCmd, parEntryVar, parMin, parMax, parCmdId);
                next.Add(retNode);
            }
            return retNode;
        }

        public void DumpValue(string outTxt)
        {

          }

        public ProfessionalCmdEntryNode FindNode(ProfessionalCmd.EntryType parEntryType, string parCmd, ProfessionalCmd.EntryVar parEntryVar)
        {
            ProfessionalCmdEntryNode ret = null;

            // Stops at the first hit, so if several children are equal, only the earliest is
            // returned.
            for (int i = 0; i < next.Count && ret == null; i++)
            {
                if (next[i].value.entryType == parEntryType &&
                    next[i].value.cmd == parCmd &&
                    next[i].value.entryVar == parEntryVar)
                {
                    ret = next[i];
                }
            }

            return ret;
        }

       
        /// <summary>
        /// Returns the index of the first child from index start on that accepts the token, or -1
        /// if none does. Child order therefore sets priority, and only the matching child writes
        /// into pc.
        /// </summary>
        public int FindNode(string parCmd, ref ProfessionalCmd pc, int start = 0)
        {
            int ret = -1;

            // Passing start as an earlier result plus one continues the scan past that child.
            for (int i = start; i < next.Count && ret == -1; i++)
            {
                if (next[i].value.IsElement(parCmd,ref pc) == true)
                {
                    ret = i;
                }
            }

            return ret;
        }

    }
}
